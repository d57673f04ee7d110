// Stands in for the NGUI UI kit (customised 3.x): RealTime, time that ignores Time.timeScale.
using UnityEngine;

public static class RealTime
{
	static int sFrame = -1;
	static float sLast, sDelta;

	public static float time { get { return Time.realtimeSinceStartup; } }

	// Unscaled time since the previous frame (0 on the first frame it is asked for after a gap).
	public static float deltaTime
	{
		get
		{
			int f = Time.frameCount;
			if (f != sFrame)
			{
				float t = Time.realtimeSinceStartup;
				sDelta = f == sFrame + 1 ? Mathf.Max(0f, t - sLast) : 0f;
				sLast = t;
				sFrame = f;
			}
			return sDelta;
		}
	}
}
