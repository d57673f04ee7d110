// Stand-in for the Unity engine: Screen and Handheld (device state only; nothing is shown).
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width => EngineHost.ScreenWidth;
		public static int height => EngineHost.ScreenHeight;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("[Handheld] Vibrate");
	}
}
