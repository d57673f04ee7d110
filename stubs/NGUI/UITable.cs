// Stands in for the NGUI UI kit (customised 3.x): UITable, which places its children in columns sized by their widgets.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic }

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;

	bool mReposition;

	public bool repositionNow { get { return mReposition; } set { if (value) mReposition = true; } }

	void Start() { Reposition(); }
	void Update() { if (mReposition) Reposition(); }

	// A new list of the children in layout order; changing it leaves the table alone.
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform c = transform.GetChild(i);
			if (!hideInactive || (c != null && c.gameObject.activeSelf)) list.Add(c);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}

	// Bounds {min x, min y, max x, max y} of the widgets under t, in t's space.
	static float[] Bounds(Transform t)
	{
		float[] b = null;
		foreach (UIWidget w in t.gameObject.GetComponentsInChildren<UIWidget>())
		{
			Vector3 p = t.InverseTransformPoint(w.transform.position);
			float hw = w.width * 0.5f, hh = w.height * 0.5f;
			if (b == null) { b = new float[] { p.x - hw, p.y - hh, p.x + hw, p.y + hh }; continue; }
			b[0] = Mathf.Min(b[0], p.x - hw); b[1] = Mathf.Min(b[1], p.y - hh);
			b[2] = Mathf.Max(b[2], p.x + hw); b[3] = Mathf.Max(b[3], p.y + hh);
		}
		return b ?? new float[4];
	}

	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
		int rows = (list.Count + cols - 1) / cols;
		float[][] b = new float[list.Count][];
		float[] cw = new float[cols], rh = new float[Mathf.Max(1, rows)];
		for (int i = 0; i < list.Count; i++)
		{
			b[i] = Bounds(list[i]);
			cw[i % cols] = Mathf.Max(cw[i % cols], b[i][2] - b[i][0]);
			rh[i / cols] = Mathf.Max(rh[i / cols], b[i][3] - b[i][1]);
		}
		for (int i = 0; i < list.Count; i++)
		{
			int c = i % cols, r = i / cols;
			float x = padding.x * (2 * c + 1), y = padding.y * (2 * r + 1);
			for (int k = 0; k < c; k++) x += cw[k];
			for (int k = 0; k < r; k++) y += rh[k];
			Vector3 p = list[i].localPosition;
			list[i].localPosition = direction == Direction.Down
				? new Vector3(x - b[i][0], -y - b[i][3], p.z)
				: new Vector3(x - b[i][0], y - b[i][1], p.z);
		}
	}
}
