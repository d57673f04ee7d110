// Stand-in for the Unity engine: UnityEngine.Time, driven by EngineHost.Frame (fixed step per frame, scaled by timeScale).
namespace UnityEngine
{
	public static class Time
	{
		static float s_time, s_delta, s_real, s_levelStart;
		public static float timeScale { get; set; } = 1f;
		public static float time => s_time;
		public static float deltaTime => s_delta;
		public static float smoothDeltaTime => s_delta;
		public static float realtimeSinceStartup => s_real;
		public static float timeSinceLevelLoad => s_time - s_levelStart;
		public static int frameCount => EngineHost.FrameCount;

		internal static void Advance(float step) { s_delta = step * timeScale; s_time += s_delta; s_real += step; }
		internal static void LevelLoaded() => s_levelStart = s_time;
		internal static void Reset() { s_time = s_delta = s_real = s_levelStart = 0f; timeScale = 1f; }
	}
}
