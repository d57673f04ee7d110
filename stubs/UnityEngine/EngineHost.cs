// Stand-in for the Unity engine: the player loop and scene handling Unity runs behind the scripts (not a Unity API; used by stubs/Player).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		public static bool QuitRequested;
		public static Action<string> SceneLoader;
		public static string ResourcesRoot = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
		public static Func<string, string> UrlRewriter;
		public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity_persistent");
		public static int FrameCount;
		public static float FixedDeltaTime = 1 / 30f;
		public static int ScreenWidth = 1280, ScreenHeight = 720;

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour mb, string name, float time)> s_invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Object> s_destroyQueue = new List<Object>();
		static readonly Queue<Action> s_posted = new Queue<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
		static string s_level;
		static AsyncOperation s_levelOp;

		// ---- host API
		public static void Post(Action a) { lock (s_posted) s_posted.Enqueue(a); }

		// RealTime: Run keeps to one frame per FixedDeltaTime of wall-clock time, as a device does (network waits then last as long as on a phone).
		public static bool RealTime;

		public static int Run(int maxFrames)
		{
			int n = 0;
			var sw = System.Diagnostics.Stopwatch.StartNew();
			while (n < maxFrames && !QuitRequested)
			{
				Frame(); n++;
				long wait = (long)(n * FixedDeltaTime * 1000) - sw.ElapsedMilliseconds;
				if (RealTime && wait > 0) System.Threading.Thread.Sleep((int)wait);
			}
			if (QuitRequested) foreach (var mb in s_behaviours.ToArray()) if (Alive(mb)) Call(mb, "OnApplicationQuit");
			return n;
		}

		public static void Frame()
		{
			FrameCount++;
			Time.Advance(FixedDeltaTime);
			while (true)
			{
				Action a;
				lock (s_posted) { if (s_posted.Count == 0) break; a = s_posted.Dequeue(); }
				try { a(); } catch (Exception e) { Debug.LogException(e); }
			}
			// A script added by another's Start is started in the same pass and updated this frame, as Unity's startup calls do.
			MonoBehaviour[] list;
			do { list = s_behaviours.ToArray(); foreach (var mb in list) if (Runs(mb) && !mb.m_started) { mb.m_started = true; Call(mb, "Start"); } }
			while (s_behaviours.Count != list.Length);
			foreach (var mb in list) if (Runs(mb) && mb.m_started) Call(mb, "FixedUpdate");
			foreach (var mb in list) if (Runs(mb) && mb.m_started) Call(mb, "Update");
			foreach (var mb in list) if (Runs(mb) && mb.m_started) Call(mb, "LateUpdate");
			foreach (var c in s_coroutines.ToArray())
				if (!c.m_done && c.m_last < FrameCount && Ready(c.m_wait)) Step(c);
			foreach (var inv in s_invokes.ToArray())
				if (inv.time <= Time.time && s_invokes.Remove(inv) && Alive(inv.mb)) Call(inv.mb, inv.name);
			foreach (var mb in s_behaviours.ToArray()) if (Runs(mb)) Call(mb, "OnGUI");
			EndOfFrame();
		}

		// Marks a GameObject (and what is later added under it) as a prefab asset: not live, no messages, not found by Find, until Instantiate copies it.
		// Call it right after `new GameObject(name)`, before AddComponent, so the asset's scripts never get Awake.
		public static GameObject MakeAsset(GameObject go)
		{
			go.m_transform.root.m_go.m_asset = true;
			foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true)) s_behaviours.Remove(mb);
			return go;
		}

		// Each inspector-wired field (public or [SerializeField], of a Component or GameObject type) left null gets a blank placeholder named after the field; arrays stay as they are.
		// An inspector array of objects that the script leaves null or empty gets BlankArrayLength blank entries, and a null entry a blank one,
		// named after the field and numbered from 1 (EntryName: StarCharge_Button1.., a toggle's Advice_Button_1..); an array the
		// game's code indexes with a higher constant (also in a method it hands the array to), or with an enum argument, gets entries
		// up to it; one the code walks with a loop variable it hands on as an enum gets one entry per value of that enum, and one it
		// walks to its Length with a loop variable that also indexes an array the code makes of a fixed length gets that length.
		public const int BlankArrayLength = 15;	// the team's equipped batter slots, the longest list a screen fills from the team
		public static void FillInspectorFields(MonoBehaviour mb) { s_hosting++; try { Fill(mb, new List<MonoBehaviour>()); } finally { s_hosting--; } }
		static void Fill(MonoBehaviour mb, List<MonoBehaviour> chain)
		{
			chain.Add(mb);
			foreach (var f in Cloner.SerializedFields(mb.GetType()))
			{
				if (f.IsDefined(typeof(HideInInspector))) continue;
				if (f.FieldType.IsArray && Blankable(f.FieldType.GetElementType()))
				{
					var a = f.GetValue(mb) as Array;
					int reach = CodeIndexes(f, out int perValue);
					if (a == null || a.Length == 0) a = Array.CreateInstance(f.FieldType.GetElementType(), Math.Max(perValue > 0 ? perValue : BlankArrayLength, reach));
					for (int i = 0; i < a.Length; i++)
						if (!Object.Alive(a.GetValue(i) as Object)) a.SetValue(Blank(mb, EntryName(f, i + 1), f.FieldType.GetElementType(), chain, true), i);
					f.SetValue(mb, a);
				}
				else if (Blankable(f.FieldType) && !Object.Alive(f.GetValue(mb) as Object) && !((typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(GameObject)) && CodeMakesLazily(f))) f.SetValue(mb, Blank(mb, f.Name, f.FieldType, chain, false, f.FieldType == typeof(GameObject) && !CodeShowsOrHides(f)));
				else if (f.FieldType == typeof(MonoBehaviour) && !Object.Alive(f.GetValue(mb) as Object)) f.SetValue(mb, ScriptAbove(mb.m_go));
			}
			chain.Remove(mb);
		}
		// A field of any script (a list item's manager) points at the nearest game script above the object, as the scene wires it
		// (above a blank copy's original for a copy not yet placed: the template of a list's items sits under its screen).
		static MonoBehaviour ScriptAbove(GameObject go)
		{
			for (var t = go.m_transform.m_parent ?? go.m_from; t != null; t = t.m_parent ?? t.m_go.m_from)
				foreach (var c in t.m_go.m_comps)
					if (c is MonoBehaviour s && !s.m_destroyed && s.GetType().Assembly != typeof(EngineHost).Assembly) return s;
			return null;
		}
		static bool Blankable(Type ft) => ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour));
		// A single GameObject that the code shows or hides starts hidden (a popup or panel the script shows), one it never shows or hides
		// stands shown (a card the user drags, a row the code copies); an array's entries are shown (slots, tabs, cards).
		// A script field of a type that the scene's root or the chain of scripts above holds points at that script, as the scene wires it.
		internal static bool Scripted(Type t) => typeof(MonoBehaviour).IsAssignableFrom(t) && t.Namespace != "UnityEngine";
		// The scripts at a scene's root or on the boot's prefabs (the Player names them): never scene content of another
		// object. A field of such a type is the loaded scene's own one, else stays null, as in Unity across scenes.
		public static readonly HashSet<string> SceneScripts = new HashSet<string>();
		internal static bool IsSceneScript(Type t) => SceneScripts.Contains(t.Name);
		static Object Blank(MonoBehaviour mb, string name, Type ft, List<MonoBehaviour> chain, bool entry, bool shown = false)
		{
			if (IsSceneScript(ft)) return Object.Alive(SceneRoot) ? SceneRoot.FindComponent(ft) : null;
			if (CodeAdds(ft)) return null;
			if (ft == typeof(GameObject))
			{
				var go = new GameObject(name) { m_placeholder = true };
				if (name.IndexOf("pref", StringComparison.OrdinalIgnoreCase) >= 0) MakeAsset(go);
				else { go.m_activeSelf = entry || shown; go.m_transform.SetParent(BlankParent(mb, name, entry), false); }
				return go;
			}
			var up = typeof(MonoBehaviour).IsAssignableFrom(ft) ? chain.Select(c => c.m_go.FindComponent(ft)).FirstOrDefault(c => c != null) ?? (Object.Alive(SceneRoot) ? SceneRoot.FindComponent(ft) : null) : null;
			if (up != null) return up;
			var g = new GameObject(name) { m_placeholder = true };
			g.m_activeSelf = false;
			g.m_transform.SetParent(BlankParent(mb, name, entry), false);
			var comp = g.AddComponent(ft);
			if (comp is MonoBehaviour m && Scripted(m.GetType()) && chain.Count < 4) Fill(m, chain);
			g.SetActive(true);
			return comp;
		}

		public static void Reset()
		{
			foreach (var go in s_objects.ToArray()) if (go.m_transform.m_parent == null) DestroyNow(go);
			s_objects.Clear(); s_behaviours.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroyQueue.Clear();
			lock (s_posted) s_posted.Clear();
			s_level = null; s_levelOp = null; QuitRequested = false; FrameCount = 0; SceneRoot = null; s_madeNames.Clear();
			Time.Reset(); Resources.s_cache.Clear();
		}

		// ---- internals used by the other stand-in types
		static bool Alive(Object o) => Object.Alive(o);
		static bool Runs(MonoBehaviour mb) => !mb.m_destroyed && mb.enabled && mb.m_go.activeInHierarchy && mb.m_go.IsLive;
		internal static void Register(GameObject go) => s_objects.Add(go);
		internal static IEnumerable<GameObject> LiveObjects() => s_objects.ToArray().Where(g => g.IsLive);

		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			lock (s_types)
			{
				if (s_types.TryGetValue(name, out var best)) return best;
				var entry = Assembly.GetEntryAssembly();
				if (entry != null) foreach (var r in entry.GetReferencedAssemblies()) try { Assembly.Load(r); } catch (IOException) { }
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
					foreach (var t in types)
						if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && (best == null || t.Namespace == "UnityEngine")) best = t;
				}
				if (best != null) s_types[name] = best;
				return best;
			}
		}

		// A message method may be static too (Unity calls those as well, as DetectLeaks.OnGUI expects).
		internal static MethodInfo FindMethod(Type type, string name)
		{
			lock (s_methods)
			{
				if (s_methods.TryGetValue((type, name), out var m)) return m;
				for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				return s_methods[(type, name)] = m;
			}
		}

		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			var m = FindMethod(mb.GetType(), name);
			if (m == null) return;
			try
			{
				var r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator e && name == "Start") StartCoroutine(mb, e, null);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_awoken) { mb.m_awoken = true; s_behaviours.Add(mb); Call(mb, "Awake"); }
			if (mb.enabled && !mb.m_onEnabled && !mb.m_destroyed && mb.m_go.activeInHierarchy) { mb.m_onEnabled = true; Call(mb, "OnEnable"); }
		}
		static void Disable(MonoBehaviour mb)
		{
			if (mb.m_onEnabled) { mb.m_onEnabled = false; Call(mb, "OnDisable"); }
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb && c.m_go.activeInHierarchy && c.m_go.IsLive) Wake(mb);
		}

		internal static void ActivationChanged(GameObject go, bool on)
		{
			if (!go.IsLive) return;
			foreach (var c in go.m_comps.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed)
				{
					if (on) Wake(mb);
					else { Disable(mb); StopCoroutines(mb, k => true); }
				}
			foreach (var ch in go.m_transform.m_children.ToArray()) if (ch.m_go.m_activeSelf) ActivationChanged(ch.m_go, on);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !mb.m_awoken || mb.m_destroyed || !mb.m_go.activeInHierarchy || !mb.m_go.IsLive) return;
			if (mb.enabled) Wake(mb); else Disable(mb);
		}

		// ---- destroy
		internal static void QueueDestroy(Object o)
		{
			if (o.m_destroyQueued) return;
			o.m_destroyQueued = true;
			if (o is GameObject g) NameMade(g.name);
			s_destroyQueue.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.m_destroyed) return;
			if (o is GameObject go)
			{
				go.m_transform.m_parent?.m_children.Remove(go.m_transform);
				DestroyTree(go);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
			else if (o is Component c) { DestroyComp(c); c.m_go.m_comps.Remove(c); }
			else o.m_destroyed = true;
		}
		static void DestroyTree(GameObject go)
		{
			foreach (var c in go.m_comps.ToArray()) if (c is MonoBehaviour mb) Disable(mb);
			foreach (var ch in go.m_transform.m_children.ToArray()) DestroyTree(ch.m_go);
			foreach (var c in go.m_comps.ToArray()) DestroyComp(c);
			go.m_destroyed = true;
			s_objects.Remove(go);
		}
		static void DestroyComp(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Disable(mb);
				if (mb.m_awoken) Call(mb, "OnDestroy");
				s_behaviours.Remove(mb);
				StopCoroutines(mb, k => true);
				s_invokes.RemoveAll(i => i.mb == (object)mb);
			}
			c.m_destroyed = true;
		}

		static void EndOfFrame()
		{
			while (s_destroyQueue.Count > 0)
			{
				var q = s_destroyQueue.ToArray();
				s_destroyQueue.Clear();
				foreach (var o in q) DestroyNow(o);
			}
			if (s_levelOp != null && !s_levelOp.isDone && (s_levelOp.m_progress += 0.3f) < 0.9f) return;
			if (s_level == null) return;
			string name = s_level;
			var op = s_levelOp;
			s_level = null; s_levelOp = null;
			foreach (var go in LiveObjects().ToArray()) if (go.m_transform.m_parent == null && !go.m_keep) DestroyNow(go);
			Time.LevelLoaded();
			try { SceneLoader?.Invoke(name); } catch (Exception e) { Debug.LogException(e); }
			op?.Complete();
		}

		internal static AsyncOperation LoadLevel(string name, bool async)
		{
			s_level = name;
			s_levelOp = async ? new AsyncOperation(false) : null;
			return s_levelOp;
		}

		// ---- invokes and coroutines
		internal static void AddInvoke(MonoBehaviour mb, string name, float delay)
		{
			if (FindMethod(mb.GetType(), name) == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
			s_invokes.Add((mb, name, Time.time + delay));
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name) => s_invokes.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name));

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!mb.m_go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!"); return null; }
			var c = new Coroutine { m_owner = mb, m_method = method };
			c.m_stack.Push(routine);
			s_coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> match)
		{
			foreach (var c in s_coroutines.ToArray()) if (c.m_owner == (object)mb && match(c)) { c.m_done = true; s_coroutines.Remove(c); }
		}
		static bool Ready(object w) => w is WWW www ? www.isDone : w is AsyncOperation op ? op.isDone : !(w is Coroutine c) || c.m_done;
		static void Step(Coroutine c)
		{
			c.m_last = FrameCount;
			while (!c.m_done)
			{
				var e = c.m_stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; c.m_stack.Clear(); }
				if (c.m_done) return;
				if (!more)
				{
					if (c.m_stack.Count > 0) c.m_stack.Pop();
					if (c.m_stack.Count == 0) { c.m_done = true; s_coroutines.Remove(c); }
					continue;
				}
				if (e.Current is IEnumerator n) { c.m_stack.Push(n); continue; }
				c.m_wait = e.Current;
				return;
			}
		}
	}
}
