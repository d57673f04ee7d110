// Stand-in for the Unity engine: UnityEngine.Resources (files under EngineHost.ResourcesRoot; other asset kinds become blank placeholders) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (s_cache.TryGetValue(path, out var o) && Object.Alive(o)) return o;
			string name = Path.GetFileName(path);
			foreach (var ext in new[] { ".txt", ".bytes", ".xml", ".csv", ".json" })
			{
				var f = Path.Combine(EngineHost.ResourcesRoot, path + ext);
				if (File.Exists(f)) return s_cache[path] = new TextAsset(File.ReadAllBytes(f)) { name = name };
			}
			return s_cache[path] = Placeholder(path, name);
		}

		// No art is shipped: the kind of a missing asset is judged from its folder, as the callers' casts show (UITexture/.., Sound/.., *_mat); anything else is a prefab, a blank placeholder.
		internal static Object Placeholder(string path, string name)
		{
			string p = path.ToLowerInvariant();
			if (p.Contains("material") || p.EndsWith("_mat")) return new Material(Shader.Find("Diffuse")) { name = name };
			if (p.Contains("texture") || p.Contains("logo") || p.Contains("icon") || p.Contains("image")) return new Texture2D(2, 2) { name = name };
			var dirs = p.Split('/');
			bool folderPrefab = dirs.Length > 1 && dirs[dirs.Length - 2] == dirs[dirs.Length - 1];	// a folder's own prefab ("Sound/BGM/BGM")
			if (!folderPrefab && (p.StartsWith("sound") || p.Contains("/sound") || p.Contains("audio") || p.Contains("bgm"))) return new AudioClip { name = name };
			return EngineHost.MakeAsset(EngineHost.HostObject(name));
		}

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation(true);
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;
		public TextAsset(byte[] bytes) { m_bytes = bytes ?? new byte[0]; }
		public byte[] bytes => m_bytes;
		public string text => Encoding.UTF8.GetString(m_bytes);
	}
}
