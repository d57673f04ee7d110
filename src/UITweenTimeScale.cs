using UnityEngine;

/// <summary>
/// Tweens the game speed (Time.timeScale) from 'from' to 'to', for the slow-motion home run
/// cameras. It runs on real time, since it changes the scaled clock itself.
/// </summary>
public class UITweenTimeScale : UITweener
{
	public float	from	= 1.0f;
	public float	to		= 1.0f;

	/// <summary>
	/// Starts again from 'from', so each camera cut replays the same slow-down.
	/// </summary>
	public void Begin()
	{
		ignoreTimeScale = true;
		ResetToBeginning();
		PlayForward();
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		Time.timeScale = Mathf.Lerp(from, to, factor);
	}
}
