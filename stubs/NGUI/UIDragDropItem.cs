// Stands in for the NGUI UI kit (customised 3.x): UIDragDropItem, an item that can be dragged (or a copy of it) and dropped back into its grid or table.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical }

	public Restriction restriction = Restriction.None;
	public bool cloneOnDrag = false;

	protected Transform mTrans, mParent;
	protected UIGrid mGrid;
	protected UITable mTable;
	protected bool mPressed, mDragging;

	protected virtual void Start() { mTrans = transform; }

	protected virtual void OnPress(bool isPressed) { mPressed = isPressed && enabled; }

	protected virtual void OnDragStart()
	{
		if (!enabled || !mPressed || mDragging) return;
		if (mTrans == null) mTrans = transform;
		if (cloneOnDrag)
		{
			GameObject clone = (GameObject)Instantiate(gameObject);
			clone.transform.parent = mTrans.parent;
			clone.transform.localPosition = mTrans.localPosition;
			clone.transform.localRotation = mTrans.localRotation;
			clone.transform.localScale = mTrans.localScale;
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			item.cloneOnDrag = false;
			item.mTrans = clone.transform;
			item.mPressed = true;
			item.mDragging = true;
			item.OnDragDropStart();
			mPressed = false;
			return;
		}
		mDragging = true;
		OnDragDropStart();
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		if (!mDragging || !enabled) return;
		if (restriction == Restriction.Horizontal) delta.y = 0f;
		else if (restriction == Restriction.Vertical) delta.x = 0f;
		OnDragDropMove(delta);
	}

	protected virtual void OnDragEnd()
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(UICamera.hoveredObject);
	}

	// Lifts the item out of its grid or table and stops the scroll view under it from taking the drag.
	protected virtual void OnDragDropStart()
	{
		mDragging = true;
		if (mTrans == null) mTrans = transform;
		mParent = mTrans.parent;
		mGrid = NGUITools.FindInParents<UIGrid>(mParent);
		mTable = NGUITools.FindInParents<UITable>(mParent);
		UIDragScrollView dsv = GetComponent<UIDragScrollView>();
		if (dsv != null) dsv.enabled = false;
		if (mGrid != null) mGrid.repositionNow = true;
		if (mTable != null) mTable.repositionNow = true;
	}

	protected virtual void OnDragDropMove(Vector2 delta)
	{
		mTrans.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	// A drop on a surface under a grid or table joins it; otherwise the item goes back where it was. A clone is destroyed.
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		mDragging = false;
		if (cloneOnDrag) { Destroy(gameObject); return; }
		UIDragScrollView dsv = GetComponent<UIDragScrollView>();
		if (dsv != null) dsv.enabled = true;
		Transform target = mParent;
		if (surface != null)
		{
			UIGrid g = NGUITools.FindInParents<UIGrid>(surface.transform);
			UITable t = NGUITools.FindInParents<UITable>(surface.transform);
			if (g != null) target = g.transform;
			else if (t != null) target = t.transform;
		}
		mTrans.parent = target;
		mParent = target;
		mGrid = NGUITools.FindInParents<UIGrid>(target);
		mTable = NGUITools.FindInParents<UITable>(target);
		if (mGrid != null) mGrid.Reposition();
		if (mTable != null) mTable.Reposition();
	}
}
