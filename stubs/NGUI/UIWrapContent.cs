// Stands in for the NGUI UI kit (customised 3.x): UIWrapContent, which reuses a few rows for a long scrolled list and reports each row's real index, with the game's ClearChildList.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;
	// Bounds of the real index; equal values mean no bound.
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	List<Transform> mChildren = new List<Transform>();
	UIPanel mPanel;
	UIScrollView mScroll;
	bool mHorizontal;

	void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
	}

	bool Init()
	{
		if (mPanel == null)
		{
			mPanel = UIPanel.Find(transform);
			if (mPanel == null) return false;
			mPanel.onClipMove += OnMove;
			mScroll = mPanel.GetComponent<UIScrollView>();
		}
		mHorizontal = mScroll != null && mScroll.movement == UIScrollView.Movement.Horizontal;
		return true;
	}

	void OnMove(UIPanel panel) { WrapContent(); }

	void Collect()
	{
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; i++) mChildren.Add(transform.GetChild(i));
	}

	// The game's addition: forget the cached rows (after they were destroyed) so the next wrap looks again.
	public void ClearChildList() { mChildren.Clear(); }

	public void SortBasedOnScrollMovement()
	{
		if (!Init()) return;
		Collect();
		if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		ResetChildPositions();
	}

	public void SortAlphabetically()
	{
		if (!Init()) return;
		Collect();
		mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		ResetChildPositions();
	}

	// Rows one itemSize apart: rightwards when horizontal, downwards when vertical.
	void ResetChildPositions()
	{
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	int RealIndex(Transform t)
	{
		return mHorizontal ? Mathf.RoundToInt(t.localPosition.x / itemSize) : Mathf.RoundToInt(t.localPosition.y / itemSize);
	}

	bool InRange(int real) { return minIndex == maxIndex || (minIndex <= real && real <= maxIndex); }

	// Moves rows that left the view by the whole list's length to the other side, within minIndex..maxIndex.
	public void WrapContent()
	{
		if (!Init()) return;
		if (mChildren.Count == 0) Collect();
		mChildren.RemoveAll(t => t == null);
		if (mChildren.Count == 0) return;
		float ext = itemSize * mChildren.Count * 0.5f;
		Vector2 vc = mPanel.viewCenter;
		Vector3 c = new Vector3(vc.x, vc.y, 0f);
		if (mPanel.transform != transform) c = transform.InverseTransformPoint(mPanel.transform.TransformPoint(c));
		float half = (mHorizontal ? mPanel.clipSize.x : mPanel.clipSize.y) * 0.5f;
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			Vector3 p = t.localPosition;
			float d = mHorizontal ? p.x - c.x : p.y - c.y;
			float shift = d < -ext ? ext * 2f : d > ext ? -ext * 2f : 0f;
			bool moved = false;
			while (shift != 0f && (shift > 0f ? d < -ext : d > ext))
			{
				p = mHorizontal ? new Vector3(p.x + shift, p.y, p.z) : new Vector3(p.x, p.y + shift, p.z);
				if (!InRange(mHorizontal ? Mathf.RoundToInt(p.x / itemSize) : Mathf.RoundToInt(p.y / itemSize))) break;
				t.localPosition = p;
				d += shift;
				moved = true;
			}
			if (moved) UpdateItem(t, i);
			if (cullContent && mPanel.clipping != UIPanel.Clipping.None)
			{
				bool show = Mathf.Abs(d) < half + itemSize && InRange(RealIndex(t));
				if (t.gameObject.activeSelf != show) t.gameObject.SetActive(show);
			}
		}
	}

	void UpdateItem(Transform t, int index)
	{
		if (onInitializeItem == null) return;
		onInitializeItem(t.gameObject, index, RealIndex(t));
	}
}
