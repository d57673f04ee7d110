// Stands in for the NGUI UI kit (customised 3.x): UISpriteAnimation, which steps a sprite through frames, with the game's onAniEnd.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public delegate void OnAnimationEnd(UISprite sprite);

	// Sprite names in play order (NGUI takes them from the atlas by name prefix).
	public List<string> frameNames = new List<string>();
	public bool loop = true;
	public bool snap = true;
	// The game's addition: called when a non-looping animation has shown its last frame.
	public OnAnimationEnd onAniEnd;

	[SerializeField] int mFPS = 30;
	UISprite mSprite;
	float mDelta;
	int mIndex;
	bool mActive = true;

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }
	public int frames { get { return Mathf.Max(1, frameNames.Count); } }

	UISprite sprite { get { if (mSprite == null) mSprite = GetComponent<UISprite>(); return mSprite; } }

	void Update()
	{
		if (!mActive || mFPS <= 0) return;
		mDelta += RealTime.deltaTime;
		float rate = 1f / mFPS;
		while (mActive && mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= frames)
			{
				mIndex = 0;
				if (!loop)
				{
					mActive = false;
					if (onAniEnd != null) onAniEnd(sprite);
					return;
				}
			}
			Show();
		}
	}

	void Show()
	{
		if (sprite == null || frameNames.Count == 0) return;
		sprite.spriteName = frameNames[mIndex];
		if (snap) sprite.MakePixelPerfect();
	}

	public void Pause() { mActive = false; }

	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		Show();
	}
}
