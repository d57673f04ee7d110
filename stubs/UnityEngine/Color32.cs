// Stand-in for the Unity engine (UnityEngine.Color32): RGBA byte color.
namespace UnityEngine
{
	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		static byte B(float f) => (byte)(Mathf.Clamp01(f) * 255f + 0.5f);
		public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}
}
