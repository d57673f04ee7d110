// Stand-in for the native bridge UnityToApp: the app's private data folder.
public static class UnityToApp
{
	public static string getLocalDataPath() { return UnityEngine.Application.persistentDataPath; }
}
