// Stand-in for the Unity engine: UnityEngine.Application and RuntimePlatform (isEditor is set by the host and picks the data source; the device is an Android phone, so its back key works).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor { get; set; } = true;
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string persistentDataPath { get { Directory.CreateDirectory(EngineHost.PersistentDataPath); return EngineHost.PersistentDataPath; } }
		public static bool runInBackground { get; set; }
		public static void LoadLevel(string name) => EngineHost.LoadLevel(name, false);
		public static AsyncOperation LoadLevelAsync(string name) => EngineHost.LoadLevel(name, true);
		public static void Quit() { Debug.Log("Application.Quit"); EngineHost.QuitRequested = true; }
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
	}

	public enum RuntimePlatform { Android = 11 }
}
