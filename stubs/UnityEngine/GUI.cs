// Stand-in for the Unity engine (immediate-mode GUI: GUI, GUILayout, GUIStyle, GUIContent, GUIUtility, TextEditor, GUITexture, Gizmos).
// Headless: nothing is drawn; a button is pressed only by a typed `tap TEXT`; colours and texts are kept. Like UILabel, a control's text is the
// screen: `[GUI] Button (x,y): text` is written when a control first shows at that place or its text there changes.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static bool Button(Rect position, string text)
		{
			Show("Button (" + position.x + "," + position.y + ")", text);
			if (text != Pressed || Pressed == null) return false;
			Pressed = null;
			return true;
		}
		// The text of a button the typed touch screen tapped: the next Button call with that text answers true.
		public static string Pressed;
		public static bool Shows(string text) { foreach (var v in s_shown.Values) if (v.text == text && v.frame >= Time.frameCount - 1) return true; return false; }
		public static void Label(Rect position, string text) => Label(position, text, null);
		public static void Label(Rect position, string text, GUIStyle style) => Show("Label (" + position.x + "," + position.y + ")", text);

		// place -> (text, frame) last drawn there; a place not drawn in the frame before shows anew
		static readonly Dictionary<string, (string text, int frame)> s_shown = new Dictionary<string, (string, int)>();
		static int s_layoutFrame, s_layoutCount;
		internal static void Show(string place, string text)
		{
			int f = Time.frameCount;
			if (!s_shown.TryGetValue(place, out var was) || was.text != text || was.frame < f - 1 || was.frame > f) System.Console.WriteLine("[GUI] " + place + ": " + text);
			s_shown[place] = (text, f);
		}
		internal static string LayoutPlace()
		{
			if (s_layoutFrame != Time.frameCount) { s_layoutFrame = Time.frameCount; s_layoutCount = 0; }
			return "Label #" + (++s_layoutCount);
		}
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Label(string text, params GUILayoutOption[] options) => GUI.Show(GUI.LayoutPlace(), text);
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; } = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public string name;
		public static implicit operator GUIStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}

	public class GUIContent
	{
		public string text { get; set; } = "";
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}

	public class TextEditor
	{
		string m_Selected;
		public GUIContent content = new GUIContent();
		// focusing selects the whole text, as Unity does
		public void OnFocus() { m_Selected = content.text; }
		public void Copy() { if (!string.IsNullOrEmpty(m_Selected)) GUIUtility.systemCopyBuffer = m_Selected; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture { get; set; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawIcon(Vector3 center, string name) { }
	}
}
