// Stands in for the NGUI UI kit (customised 3.x): UIScrollView, which moves its content under a clipped panel, with the game's ResetScrollPosotion/StopScrolling/SetScrollPosotionRelative/OnItemListEnd.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }
	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public float momentumAmount = 35f;
	public OnDragNotification onDragStarted, onDragFinished, onMomentumMove, onStoppedMoving;
	// The game's addition: called when the end of the content comes into view.
	public OnDragNotification OnItemListEnd;

	Vector3 mHome, mMomentum;
	bool mHomeSet, mPressed, mDragging, mMoving, mAtEnd;
	UIPanel mPanel;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	public bool isDragging { get { return mPressed && mDragging; } }

	void Awake() { Home(); }
	void Home() { if (!mHomeSet) { mHome = transform.localPosition; mHomeSet = true; } }

	public void MoveRelative(Vector3 rel)
	{
		Home();
		transform.localPosition += rel;
		UIPanel p = panel;
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - rel.x, p.clipOffset.y - rel.y);
		CheckEnd();
	}

	// Back to the start position.
	public void ResetPosition()
	{
		StopScrolling();
		Home();
		MoveRelative(mHome - transform.localPosition);
	}

	// Brings the clip offset back in line with where the content is.
	public void UpdatePosition()
	{
		Home();
		if (panel == null) return;
		Vector3 d = transform.localPosition - mHome;
		panel.clipOffset = new Vector2(-d.x, -d.y);
	}

	// The game's addition: (x, y) becomes the start position, with the clip region at its origin.
	public void ResetScrollPosotion(float x, float y)
	{
		StopScrolling();
		mHome = new Vector3(x, y, transform.localPosition.z);
		mHomeSet = true;
		mAtEnd = false;
		transform.localPosition = mHome;
		if (panel != null) panel.clipOffset = Vector2.zero;
	}

	// The game's addition: moves the content by (x, y).
	public void SetScrollPosotionRelative(float x, float y) { MoveRelative(new Vector3(x, y, 0f)); }

	// The game's addition: drops momentum, drag and any spring.
	public void StopScrolling()
	{
		mMomentum = Vector3.zero;
		mPressed = mDragging = mMoving = false;
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	// Press and drag come from UIDragScrollView on the items.
	public void Press(bool pressed)
	{
		if (pressed)
		{
			mMomentum = Vector3.zero;
			SpringPanel sp = GetComponent<SpringPanel>();
			if (sp != null) sp.enabled = false;
		}
		mPressed = pressed;
		if (!pressed && mDragging)
		{
			mDragging = false;
			if (onDragFinished != null) onDragFinished();
		}
	}

	public void Drag(Vector2 delta)
	{
		if (!mPressed) return;
		if (!mDragging) { mDragging = true; if (onDragStarted != null) onDragStarted(); }
		Vector3 d = movement == Movement.Horizontal ? new Vector3(delta.x, 0f, 0f)
			: movement == Movement.Vertical ? new Vector3(0f, delta.y, 0f) : new Vector3(delta.x, delta.y, 0f);
		mMomentum = Vector3.Lerp(mMomentum, mMomentum + d * (0.01f * momentumAmount), 0.67f);
		MoveRelative(d);
	}

	// After release the content coasts; mMomentum is the distance still to go.
	void LateUpdate()
	{
		if (mPressed) return;
		if (mMomentum.sqrMagnitude > 0.0001f)
		{
			mMoving = true;
			Vector3 step = mMomentum * Mathf.Min(1f, 9f * RealTime.deltaTime);
			mMomentum -= step;
			MoveRelative(step);
			if (onMomentumMove != null) onMomentumMove();
		}
		else if (mMoving)
		{
			mMoving = false;
			mMomentum = Vector3.zero;
			if (onStoppedMoving != null) onStoppedMoving();
		}
	}

	void CheckEnd()
	{
		UIPanel p = panel;
		if (OnItemListEnd == null || p == null) return;
		bool any = false;
		float lo = float.MaxValue, hi = float.MinValue;
		foreach (UIWidget w in gameObject.GetComponentsInChildren<UIWidget>())
		{
			Vector3 q = transform.InverseTransformPoint(w.transform.position);
			lo = Mathf.Min(lo, q.y - w.height * 0.5f);
			hi = Mathf.Max(hi, q.x + w.width * 0.5f);
			any = true;
		}
		if (!any) return;
		Vector2 c = p.viewCenter;
		bool end = movement == Movement.Horizontal ? hi <= c.x + p.clipSize.x * 0.5f : lo >= c.y - p.clipSize.y * 0.5f;
		if (end && !mAtEnd) { mAtEnd = true; OnItemListEnd(); }
		else if (!end) mAtEnd = false;
	}
}
