// Stands in for the NGUI UI kit (customised 3.x): UILabel, a text widget. The text and its style are kept, not drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	[SerializeField] string mText = "";
	[SerializeField] Effect mEffect = Effect.None;
	[SerializeField] Object mFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] bool mApplyGradient;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Effect effectStyle { get { return mEffect; } set { mEffect = value; } }
	public Object ambigiousFont { get { return mFont; } set { mFont = value; } }
	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); } }
	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }
	public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
	public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }
}
