// Stands in for the NGUI UI kit (customised 3.x): UITweener, the base of the Tween* components, with the game's ping-pong count limit.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Advances a factor over duration after delay, following style, shapes it by method and
/// animationCurve, and passes it to OnUpdate; once done, it disables itself and runs onFinished
/// with current set.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	// The game's addition: a PingPong tween stops at its start after nPingpongCount round trips.
	public bool bPingpongCountLimit = false;
	public int nPingpongCount = 0;

	bool mStarted;
	float mStartTime, mFactor, mDir = 1f;
	int mTrips;

	float amountPerDelta { get { return (duration > 0f ? 1f / duration : 1000f) * mDir; } }

	void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;
		if (!mStarted) { mStarted = true; mStartTime = time + delay; }
		if (time < mStartTime) return;
		mFactor += amountPerDelta * delta;
		bool done = false;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mDir = -mDir; }
			else if (mFactor < 0f)
			{
				mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mDir = -mDir;
				if (bPingpongCountLimit && ++mTrips >= nPingpongCount) { mFactor = 0f; done = true; }
			}
		}
		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f)) { mFactor = Mathf.Clamp01(mFactor); done = true; }
		Sample(mFactor, done);
		if (!done) return;
		enabled = false;
		if (current == null)
		{
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = null; }
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		float v = Mathf.Clamp01(factor);
		const float pi2 = Mathf.PI * 2f;
		if (method == Method.EaseIn) v = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - v));
		else if (method == Method.EaseOut) v = Mathf.Sin(0.5f * Mathf.PI * v);
		else if (method == Method.EaseInOut) v = v - Mathf.Sin(v * pi2) / pi2;
		else if (method == Method.BounceIn) v = Bounce(v);
		else if (method == Method.BounceOut) v = 1f - Bounce(1f - v);
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(v) : v, isFinished);
	}

	static float Bounce(float v)
	{
		if (v < 0.363636f) return 7.5685f * v * v;
		if (v < 0.727272f) { v -= 0.545454f; return 7.5625f * v * v + 0.75f; }
		if (v < 0.90909f) { v -= 0.818181f; return 7.5625f * v * v + 0.9375f; }
		v -= 0.9545454f;
		return 7.5625f * v * v + 0.984375f;
	}

	/// <summary>
	/// This stub only arms the tween: unlike NGUI, which also calls Update at once, nothing is
	/// sampled until the next frame.
	/// </summary>
	public void Play(bool forward)
	{
		mDir = forward ? 1f : -1f;
		mTrips = 0;
		enabled = true;
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	// Back to the start of the current direction, waiting for the delay again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mTrips = 0;
		mFactor = mDir < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
