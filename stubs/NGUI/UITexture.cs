// Stands in for the NGUI UI kit (customised 3.x): UITexture, a widget showing any Texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	// Sizes the widget to its texture.
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mTexture == null) return;
		width = mTexture.width;
		height = mTexture.height;
	}
}
