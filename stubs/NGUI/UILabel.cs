// Stands in for the NGUI UI kit (customised 3.x): UILabel, a text widget. The text and its style are kept, not drawn;
// the screen is the text written out, `[UILabel] Root/Child/Label: text`, each time it changes on an active object.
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

	public string text
	{
		get { return mText; }
		set
		{
			string v = value ?? "";
			if (mText == v) return;
			mText = v;
			if (!gameObject.IsLive || !gameObject.activeInHierarchy) return;
			string path = name;
			for (Transform t = transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			System.Console.WriteLine("[UILabel] " + path + ": " + v.Replace("\n", "\\n"));
		}
	}
	public Effect effectStyle { get { return mEffect; } set { mEffect = value; } }
	public Object ambigiousFont { get { return mFont; } set { mFont = value; } }
	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); } }
	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }
	public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
	public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }
}
