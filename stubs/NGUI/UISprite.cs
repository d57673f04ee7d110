// Stands in for the NGUI UI kit (customised 3.x): UIBasicSprite and UISprite (an atlas sprite named by spriteName).
using UnityEngine;

public class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	[SerializeField] string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}
