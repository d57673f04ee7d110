// Part of the start (stubs/Player): the device's touch screen and keys, typed. Standard input gives one command
// a line (README lists them); the frame loop carries out one before each frame, as a finger on the phone would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Touches
{
	static readonly ConcurrentQueue<string> s_lines = new ConcurrentQueue<string>();
	static int s_hold;
	static IEnumerator<bool> s_drag;	// a drag under way: one step a frame

	// EngineHost.Run's loop, with the typed command and Input.BeginFrame before each frame.
	public static int Run(int maxFrames)
	{
		Thread reader = new Thread(() => { string line; while ((line = Console.In.ReadLine()) != null) s_lines.Enqueue(line); });
		reader.IsBackground = true;
		reader.Start();
		int n = 0;
		var sw = System.Diagnostics.Stopwatch.StartNew();
		while (n < maxFrames && !EngineHost.QuitRequested)
		{
			Step();
			Input.BeginFrame();
			EngineHost.Frame(); n++;
			long wait = (long)(n * EngineHost.FixedDeltaTime * 1000) - sw.ElapsedMilliseconds;
			if (EngineHost.RealTime && wait > 0) Thread.Sleep((int)wait);
		}
		EngineHost.Run(0);	// runs no frame; calls OnApplicationQuit when the game asked to quit
		return n;
	}

	static void Step()
	{
		if (s_drag != null) { if (s_drag.MoveNext()) return; s_drag = null; }
		if (s_hold > 0) { s_hold--; return; }
		string line;
		do { if (!s_lines.TryDequeue(out line)) return; } while (line.Trim().Length == 0);
		line = line.Trim();
		Console.WriteLine("[Player] > " + line);
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try { Do(w, line); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		catch (Exception e) { Debug.LogException(e); }
	}

	static void Do(string[] w, string line)
	{
		KeyCode key;
		int frames;
		if (w[0] == "tap" && w.Length == 1) { Input.Tap(); s_hold = 1; }
		else if (w[0] == "tap" && w.Length <= 3) TapName(w[1], w.Length == 3 ? w[2] : null);
		else if (w[0] == "drag" && w.Length == 3) Drag(w[1], w[2]);
		else if (w[0] == "tap") { if (!TapEnum(w[1], w.Skip(2).ToArray())) Console.WriteLine("[Player] no live script method " + w[1] + " taking " + string.Join(" ", w.Skip(2))); }
		else if (w[0] == "type" && w.Length >= 3) TypeText(w[1], line.Substring(line.IndexOf(w[1], 4) + w[1].Length).Trim());
		else if (w[0] == "back" && w.Length == 1) { Input.PressKey(KeyCode.Escape); s_hold = 1; }
		else if (w[0] == "key" && w.Length == 2 && !char.IsDigit(w[1][0]) && Enum.TryParse(w[1], out key) && Enum.IsDefined(typeof(KeyCode), key)) { Input.PressKey(key); s_hold = 1; }
		else if (w[0] == "key" && w.Length == 2) Console.WriteLine("[Player] no key " + w[1]);
		else if (w[0] == "wait" && w.Length == 2 && int.TryParse(w[1], out frames) && frames >= 0) s_hold = frames;
		else Console.WriteLine("[Player] unknown command: " + line);
	}

	// The live active object of that name or path "a/b" (GameObject.Find over live objects, without placeholders; a path under a blank object gives its blank child).
	// NAME#n is the n-th (from 1) of the live objects of that name or path in the order their list shows them: top to bottom, then left
	// to right, by where they stand; those at one place in the order they were made.
	static GameObject Live(string name)
	{
		int hash = name.LastIndexOf('#'), nth = 0;
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth) && nth > 0) name = name.Substring(0, hash);
		else nth = 0;
		string[] parts = name.Trim('/').Split('/');
		List<Transform> found = new List<Transform>();
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform p = t;
			int i = parts.Length - 1;
			for (; i >= 0 && p != null && p.name == parts[i]; i--) p = p.parent;
			if (i < 0) found.Add(t);
		}
		if (nth == 0 && found.Count > 0) return found[0].gameObject;
		if (nth > 0) return found.OrderByDescending(t => Mathf.Round(t.position.y * 1000f)).ThenBy(t => Mathf.Round(t.position.x * 1000f)).ElementAtOrDefault(nth - 1)?.gameObject;
		// A path under a live blank object: what the blank stands for holds that child (a blank one, as Transform.Find answers).
		GameObject blank = parts.Length > 1 ? Live(parts[0]) : null;
		return blank != null && EngineHost.IsBlank(blank) ? blank.transform.Find(string.Join("/", parts.Skip(1))).gameObject : null;
	}

	// A click on the object, as NGUI's camera sends it; with no such object, what the scene's button would do:
	// the public method of that name on the named object's own script, else on the newest live game script, given the named object (or its component) if it takes one
	// (or, for a method that takes an enum, as a developer tool's inspector button does, the value of that name; for one that
	// takes an int, as the pitcher's stick hands its direction, that number).
	static void TapName(string name, string objName)
	{
		GameObject obj = objName == null ? null : Live(objName);
		if (objName != null && obj == null && TapEnum(name, objName)) return;
		if (objName != null && obj == null) { Console.WriteLine("[Player] no live object " + objName); return; }
		GameObject go = Live(name);
		// A blank item of a centred list stands for a prefab item, which takes the click as NGUI's UICenterOnClick does.
		if (go != null && EngineHost.IsBlank(go) && go.transform.parent != null && go.transform.parent.gameObject.GetComponents<UICenterOnChild>().Length > 0 && go.GetComponents<UICenterOnClick>().Length == 0)
			go.AddComponent<UICenterOnClick>();
		if (go != null) { UICamera.Click(go); return; }
		foreach (MonoBehaviour mb in GameScripts(obj))
		{
			MethodInfo m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.Where(x => x.Name == name && (x.GetParameters().Length == 0 || (x.GetParameters().Length == 1 && Takes(x.GetParameters()[0].ParameterType))))
				.OrderBy(x => x.GetParameters().Length == (obj == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
			if (m == null) continue;
			Type t = m.GetParameters().Length == 0 ? null : m.GetParameters()[0].ParameterType;
			m.Invoke(mb, t == null ? null : new object[] { t == typeof(GameObject) || obj == null ? (object)obj : obj.GetComponent(t) });
			return;
		}
		if (GUI.Shows(name)) { GUI.Pressed = name; return; }	// a GUI button showing that text
		Console.WriteLine("[Player] no live object, script method or GUI button " + name);
	}

	// A button's handler takes the tapped object, or its widget (a UIToggle, ...).
	static bool Takes(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

	// The live game scripts a tap can reach: the tapped object's own first (the item the user touched), then the newest.
	static IEnumerable<MonoBehaviour> GameScripts(GameObject tapped) => Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Reverse()
		.Where(mb => mb.GetType().Assembly != typeof(Object).Assembly).OrderBy(mb => tapped != null && mb.gameObject == tapped ? 0 : 1);

	// The public method of that name on the newest live game script that takes these values, one a parameter, as an inspector
	// button hands its parameters: an enum value by name, an int as a number; the optional parameters after them take their defaults.
	static bool TapEnum(string name, params string[] values)
	{
		foreach (MonoBehaviour mb in GameScripts(null))
		{
			MethodInfo m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length >= values.Length && x.GetParameters().Skip(values.Length).All(p => p.IsOptional)
					&& x.GetParameters().Take(values.Length).Select((p, i) => Value(p.ParameterType, values[i])).All(v => v != null));
			if (m == null) continue;
			m.Invoke(mb, m.GetParameters().Select((p, i) => i < values.Length ? Value(p.ParameterType, values[i]) : p.DefaultValue).ToArray());
			return true;
		}
		return false;
	}

	// A finger pressed on FROM (a live object, or the screen point x,y), moved over four frames and lifted over TO, as NGUI's
	// camera and Input see it: the pressed object gets the press, the drag's start, each move's delta and, with the object under
	// the finger (TO, else none) as the drop surface, the drag's end and the release; touch 0 and the mouse follow the finger.
	// An item dragged onto the object TO meets it there (a trigger contact) until it is let go.
	static void Drag(string from, string to)
	{
		GameObject a, b;
		Vector2 p0, p1;
		if (!Point(from, out a, out p0) || !Point(to, out b, out p1)) return;
		s_drag = DragSteps(a, p0, b, p1);
		s_drag.MoveNext();
	}

	static IEnumerator<bool> DragSteps(GameObject a, Vector2 p0, GameObject b, Vector2 p1)
	{
		Input.Finger(p0, true);
		if (a != null) UICamera.Press(a);
		yield return true;
		for (int i = 1; i <= 4; i++)
		{
			Input.Finger(p0 + (p1 - p0) * (i / 4f), true);
			if (a != null) UICamera.Move((p1 - p0) * 0.25f, i == 4 ? b : null);
			if (a != null && b != null && i == 4) Physics.Contact(a, b, true);
			yield return true;
		}
		Input.Finger(p1, false);
		if (a != null) UICamera.Release();
		if (a != null && b != null && a.activeInHierarchy && b.activeInHierarchy) Physics.Contact(a, b, false);
		yield return true;
	}

	// A screen point "x,y", or a live object and where the UI camera shows it (the screen's centre where it can't tell).
	static bool Point(string name, out GameObject go, out Vector2 p)
	{
		string[] xy = name.Split(',');
		go = null;
		if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y)) { p = new Vector2(x, y); return true; }
		go = Live(name);
		Camera cam = go != null && UICamera.current != null ? UICamera.current.GetComponent<Camera>() : null;
		Vector3 s = cam != null ? cam.WorldToScreenPoint(go.transform.position) : new Vector3(float.NaN, 0f, 0f);
		p = float.IsFinite(s.x) && float.IsFinite(s.y) ? new Vector2(s.x, s.y) : new Vector2(Screen.width / 2f, Screen.height / 2f);
		if (go == null) Console.WriteLine("[Player] no live object " + name);
		return go != null;
	}
	static object Value(Type t, string v) => t.IsEnum ? (Enum.IsDefined(t, v) ? Enum.Parse(t, v) : null) : t == typeof(int) && int.TryParse(v, out int n) ? n : null;

	// Sets the text of the object's UIInput (its onChange runs), then submits it to the object's OnSubmit receivers.
	static void TypeText(string name, string text)
	{
		GameObject go = Live(name);
		UIInput input = go != null ? go.GetComponent<UIInput>() : null;
		if (input == null) { Console.WriteLine("[Player] no live UIInput " + name); return; }
		input.value = text;
		UICamera.Notify(go, "OnSubmit", text);
	}
}
