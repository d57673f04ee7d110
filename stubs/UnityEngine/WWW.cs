// Stand-in for the Unity engine: UnityEngine.WWW (file:// read from disk, http(s):// through HttpClient on a background task; URLs pass through EngineHost.UrlRewriter).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient();
		readonly Task m_task;
		byte[] m_bytes;
		string m_error;
		AssetBundle m_bundle;
		Texture2D m_texture;

		public WWW(string url)
		{
			this.url = url = EngineHost.UrlRewriter?.Invoke(url) ?? url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring(7));
				try { m_bytes = File.ReadAllBytes(path); } catch (Exception) { m_error = "Couldn't open file " + path; }
				m_task = Task.CompletedTask;
			}
			else m_task = Task.Run(async () =>
			{
				try
				{
					using (var r = await s_http.GetAsync(url))
					{
						m_bytes = await r.Content.ReadAsByteArrayAsync();
						if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e) { m_error = e.InnerException?.Message ?? e.Message; }
			});
		}

		/// <summary>
		/// This stub ignores version and caches nothing, so it makes a fresh request each time.
		/// Unity keeps downloads in its cache keyed by version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

		public string url { get; }
		public bool isDone => m_task.IsCompleted;
		public float progress => isDone ? 1f : 0f;
		// as in Unity 4, reading the result of an unfinished download waits for it
		public string error { get { m_task.Wait(); return m_error; } }
		public byte[] bytes { get { m_task.Wait(); return m_bytes ?? new byte[0]; } }
		public string text => Encoding.UTF8.GetString(bytes);
		public AssetBundle assetBundle => m_bundle ?? (m_bundle = AssetBundle.FromBytes(bytes, url));
		public Texture2D texture
		{
			get
			{
				if (m_texture != null) return m_texture;
				var b = bytes;
				bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				// This stub reads only the width and height from a PNG header, and it gives an 8
				// by 8 texture for any other data. Unity decodes PNG and JPG images.
				return m_texture = png ? new Texture2D(BE(b, 16), BE(b, 20)) : new Texture2D(8, 8);
			}
		}
		static int BE(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];

		public void Dispose() { m_bytes = null; m_bundle = null; m_texture = null; }
	}
}
