// Stands in for the NGUI UI kit (customised 3.x): UIPlayTween, which plays the tweens of a target when its object is clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }

	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool includeChildren = false;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	int mActive;
	bool mForward = true;

	void OnClick() { if (enabled) Play(true); }

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		// In this stub an inactive target is always switched on and played, whereas NGUI by
		// default plays nothing when the target is inactive.
		if (!go.activeSelf) go.SetActive(true);
		if (playDirection == Direction.Toggle) { forward = mForward; mForward = !mForward; }
		else if (playDirection == Direction.Reverse) forward = !forward;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		mActive = 0;
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;
			if (resetOnPlay) tw.ResetToBeginning();
			EventDelegate.Add(tw.onFinished, new EventDelegate(OnTweenFinished), true);
			tw.Play(forward);
		}
	}

	void OnTweenFinished()
	{
		if (--mActive == 0) EventDelegate.Execute(onFinished);
	}
}
