// Stands in for the NGUI UI kit (customised 3.x): UICenterOnChild (springs the scroll view so the child nearest the middle is centred) and UICenterOnClick (public OnClick, as in the game's copy).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public OnCenterCallback onCenter;

	bool mPending;

	// The first centring waits for the end of the first frame, when the list has been filled.
	void Start()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(transform);
		if (sv != null) sv.onDragFinished += Recenter;
		mPending = true;
	}

	void LateUpdate() { if (mPending) Recenter(); }

	// Centres on the active child closest to the middle of the view.
	public void Recenter()
	{
		UIPanel panel = UIPanel.Find(transform);
		if (panel == null) { mPending = false; return; }
		Vector2 vc = panel.viewCenter;
		Transform best = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 p = panel.transform.InverseTransformPoint(t.position);
			float d = (new Vector2(p.x, p.y) - vc).sqrMagnitude;
			if (d < min) { min = d; best = t; }
		}
		mPending = best == null;
		if (best != null) CenterOn(best);
	}

	public void CenterOn(Transform target)
	{
		UIPanel panel = UIPanel.Find(transform);
		if (target == null) return;
		if (panel != null) Spring(panel, target, springStrength);	// with no panel there is nothing to move; the child is centred all the same
		if (onCenter != null) onCenter(target.gameObject);
	}

	// Springs the panel so that target sits in the middle of its view.
	public static void Spring(UIPanel panel, Transform target, float strength)
	{
		Vector3 p = panel.transform.InverseTransformPoint(target.position);
		Vector2 vc = panel.viewCenter;
		Vector3 offset = new Vector3(p.x - vc.x, p.y - vc.y, 0f);
		UIScrollView sv = panel.GetComponent<UIScrollView>();
		if (sv != null)
		{
			sv.StopScrolling();
			if (sv.movement == UIScrollView.Movement.Horizontal) offset.y = 0f;
			else if (sv.movement == UIScrollView.Movement.Vertical) offset.x = 0f;
		}
		SpringPanel.Begin(panel.gameObject, panel.transform.localPosition - offset, strength);
	}
}

public class UICenterOnClick : MonoBehaviour
{
	// Centres the scroll view on this item, through the UICenterOnChild above it if there is one.
	public void OnClick()
	{
		UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(transform);
		UIPanel panel = UIPanel.Find(transform);
		if (center != null) { if (center.enabled) center.CenterOn(transform); }
		else if (panel != null && panel.clipping != UIPanel.Clipping.None) UICenterOnChild.Spring(panel, transform, 10f);
	}
}
