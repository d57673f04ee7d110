// Stands in for the NGUI UI kit (customised 3.x): UIPanel, which groups widgets and clips them to a region. Nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
	public delegate void OnClippingMoved(UIPanel panel);

	public Clipping clipping = Clipping.None;
	// Centre and size of the clip region in the panel's own space, before clipOffset.
	public Vector2 clipCenter = Vector2.zero;
	public Vector2 clipSize = new Vector2(300f, 200f);
	public OnClippingMoved onClipMove;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	Vector2 mClipOffset = Vector2.zero;

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	// Centre of the visible region in the panel's space.
	public Vector2 viewCenter { get { return new Vector2(clipCenter.x + mClipOffset.x, clipCenter.y + mClipOffset.y); } }

	public static UIPanel Find(Transform t) { return NGUITools.FindInParents<UIPanel>(t); }
}
