// Stands in for the NGUI UI kit (customised 3.x): UIGrid, which places its children in rows and columns of fixed cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;

	bool mReposition;

	// Lays the children out on the next Update.
	public bool repositionNow { get { return mReposition; } set { if (value) mReposition = true; } }

	void Start() { Reposition(); }
	void Update() { if (mReposition) Reposition(); }

	// Children in layout order: active ones only (when hideInactive), sorted as set.
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i);
			if (!hideInactive || (c != null && c.gameObject.activeSelf)) list.Add(c);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index >= 0 && index < list.Count ? list[index] : null;
	}

	public void AddChild(Transform t)
	{
		if (t == null) return;
		t.parent = transform;
		Reposition();
	}

	// Takes the child out of the layout; the others close up.
	public bool RemoveChild(Transform t)
	{
		List<Transform> list = GetChildList();
		if (!list.Remove(t)) return false;
		Place(list);
		return true;
	}

	public void Reposition() { Place(GetChildList()); }

	void Place(List<Transform> list)
	{
		mReposition = false;
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}
