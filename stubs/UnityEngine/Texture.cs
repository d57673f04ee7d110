// Stand-in for the Unity engine (UnityEngine.Texture, Texture2D): size and a real pixel array; shows nothing.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		protected int m_Width, m_Height;
		public int width => m_Width;
		public int height => m_Height;
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width; m_Height = height; this.format = format;
			m_Pixels = new Color[width * height];
		}

		// only the top mip level is kept; lower levels are made from it on request
		public Color[] GetPixels(int miplevel)
		{
			if (miplevel == 0) return (Color[])m_Pixels.Clone();
			int w = Math.Max(1, m_Width >> miplevel), h = Math.Max(1, m_Height >> miplevel);
			Color[] r = new Color[w * h];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++) r[y * w + x] = GetPixel(x * m_Width / w, y * m_Height / h);
			return r;
		}
		public void SetPixels(Color[] colors) => SetPixels(colors, 0);
		public void SetPixels(Color[] colors, int miplevel)
		{
			if (miplevel != 0) return;
			if (colors == null || colors.Length < m_Pixels.Length) throw new ArgumentException("Texture2D.SetPixels: array size too small");
			Array.Copy(colors, m_Pixels, m_Pixels.Length);
		}
		// coordinates wrap around (repeat), Unity's default
		public Color GetPixel(int x, int y) => m_Width == 0 || m_Height == 0 ? new Color() : m_Pixels[(y % m_Height + m_Height) % m_Height * m_Width + (x % m_Width + m_Width) % m_Width];
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * m_Width - 0.5f, fy = v * m_Height - 0.5f;
			int x = (int)Math.Floor(fx), y = (int)Math.Floor(fy);
			float tx = fx - x, ty = fy - y;
			Color a = Color.Lerp(GetPixel(x, y), GetPixel(x + 1, y), tx), b = Color.Lerp(GetPixel(x, y + 1), GetPixel(x + 1, y + 1), tx);
			return Color.Lerp(a, b, ty);
		}
		// pixels live only in this array; there is no GPU copy to upload
		public void Apply() { }
	}
}
