// Stand-in for the Unity engine: UnityEngine.Debug, writing the log to stdout.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
		public static void LogError(object message) => Console.WriteLine("[Error] " + message);
		public static void LogException(Exception exception) => Console.WriteLine("[Exception] " + exception);
		// scene-view lines are drawn only in the editor window, which a console run has not got
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}
}
