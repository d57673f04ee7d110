/*
 * Shows a titled popup. Button_JumpShop pushes the shop scene without closing the popup, and
 * Button_Close destroys it.
 */
using UnityEngine;

public class UISmartPopup : MonoBehaviour
{
	[SerializeField]
	UILabel SmartPopup_Title;

	public void InitUISmartPopup(string szTitle)
	{
		SmartPopup_Title.text = szTitle;
	}

	public void Button_JumpShop()
	{
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	public void Button_Close()
	{
		Destroy(gameObject);
	}
}
