// Stand-in for the Unity engine: UnityEngine.AssetBundle (Unity 4 API). A bundle file here is a zip archive; each entry is a named asset
// (.txt/.bytes/.csv -> TextAsset, anything else a blank placeholder of the kind its name suggests); the first entry is the main asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly List<Object> m_assets = new List<Object>();

		internal static AssetBundle FromBytes(byte[] data, string source)
		{
			try
			{
				var b = new AssetBundle { name = Path.GetFileNameWithoutExtension(source ?? "") };
				using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
					foreach (var e in zip.Entries.Where(e => e.Name != ""))
					{
						string n = Path.GetFileNameWithoutExtension(e.Name), ext = Path.GetExtension(e.Name).ToLowerInvariant();
						if (ext == ".txt" || ext == ".bytes" || ext == ".csv")
						{
							var ms = new MemoryStream();
							using (var s = e.Open()) s.CopyTo(ms);
							b.m_assets.Add(new TextAsset(ms.ToArray()) { name = n });
						}
						else b.m_assets.Add(Resources.Placeholder(e.FullName, n));
					}
				return b;
			}
			catch (InvalidDataException) { Debug.LogError("The asset bundle '" + source + "' can't be loaded: not a valid bundle."); return null; }
		}

		public static AssetBundle CreateFromFile(string path) => File.Exists(path) ? FromBytes(File.ReadAllBytes(path), path) : null;
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) => new AssetBundleCreateRequest(FromBytes(binary, "memory"));

		public Object mainAsset => m_assets.FirstOrDefault();
		public Object Load(string name) => m_assets.FirstOrDefault(a => a.name == name);
		public Object[] LoadAll() => m_assets.ToArray();
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (var a in m_assets) Object.DestroyImmediate(a);
			m_assets.Clear();
		}
	}
}
