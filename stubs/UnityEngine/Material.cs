// Stand-in for the Unity engine (UnityEngine.Material, UnityEngine.Shader): keeps shader and named properties; draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			// Any non-empty name yields a shader, made once and cached so the same name always
			// gives the same instance, whereas Unity returns null for a shader it cannot find.
			if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
		public Shader shader { get; set; }

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

		T Get<T>(string key, T def) => m_Props.TryGetValue(key, out object v) && v is T t ? t : def;
		public void SetTexture(string name, Texture t) { m_Props[name] = t; }
		public Texture GetTexture(string name) => Get<Texture>(name, null);
		public void SetColor(string name, Color c) { m_Props[name] = c; }
		public Color GetColor(string name) => Get(name, Color.white);
		public void SetFloat(string name, float f) { m_Props[name] = f; }
		public float GetFloat(string name) => Get(name, 0f);
		// scale in xy, offset in zw
		Vector4 ST(string name) => Get(name + "@st", new Vector4(1, 1, 0, 0));
		public void SetTextureOffset(string name, Vector2 o) { Vector4 s = ST(name); m_Props[name + "@st"] = new Vector4(s.x, s.y, o.x, o.y); }
		public void SetTextureScale(string name, Vector2 c) { Vector4 s = ST(name); m_Props[name + "@st"] = new Vector4(c.x, c.y, s.z, s.w); }
		public Vector2 GetTextureOffset(string name) { Vector4 s = ST(name); return new Vector2(s.z, s.w); }
		public Vector2 GetTextureScale(string name) { Vector4 s = ST(name); return new Vector2(s.x, s.y); }
	}
}
