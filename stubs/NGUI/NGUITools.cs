// Stands in for the NGUI UI kit (customised 3.x): NGUITools, the kit's shared helpers (only what the kit itself needs here).
using UnityEngine;

public static class NGUITools
{
	// The component on t or its nearest parent that has one. A blank answers only when no object in the chain holds one, and
	// then only for t itself, as asking t for its own component would (a blank item of a list finds the list's own script).
	public static T FindInParents<T>(Transform t) where T : Component
	{
		for (Transform p = t; p != null; p = p.parent)
		{
			T c = (T)p.gameObject.FindComponent(typeof(T));
			if (c != null) return c;
		}
		return t != null ? t.GetComponent<T>() : null;
	}

	// Moves a scrolled panel's content by rel while its clip region stays put on screen.
	public static void MovePanel(Transform t, Vector3 rel)
	{
		UIScrollView sv = t.GetComponent<UIScrollView>();
		if (sv != null) { sv.MoveRelative(rel); return; }
		t.localPosition += rel;
		UIPanel p = t.GetComponent<UIPanel>();
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - rel.x, p.clipOffset.y - rel.y);
	}
}
