// Stands in for the NGUI UI kit (customised 3.x): UIWidget, the base of every drawn element. Nothing is drawn; the state is kept.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public void SetDimensions(int w, int h) { width = w; height = h; }

	// Snaps the position to whole units and the scale to one.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(s.x < 0f ? -1f : 1f, s.y < 0f ? -1f : 1f, 1f);
	}
}
