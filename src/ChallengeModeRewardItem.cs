/*
 * Fills one row of a reward list: the value label, an item line with the name and formatted
 * amount, a status label chosen by nGetState, and the background's alpha.
 */
using UnityEngine;

public class ChallengeModeRewardItem : MonoBehaviour
{
	[SerializeField] private UILabel uiLabelValue;
	[SerializeField] private UILabel uiLabelItem;
	[SerializeField] private UILabel uiLabelGet;
	[SerializeField] private UISprite uiSprBG;
	
	public void Initialize( int nValue, string szItemName, int nGetState, bool bLowAlpha, int nItemAmount )
	{
		uiLabelValue.text = nValue.ToString();
		uiLabelItem.text = string.Format("[{0}]   X   {1}", szItemName, Utility.BuildMoneyText( nItemAmount ));

		// State 0 shows its text in blue, state 1 a white dash, and any other value its own text
		// in white.
		if( nGetState == 0 )
		{
			uiLabelGet.text = "진행중";
			uiLabelGet.color = new Color32(82, 112, 204, 255);
		}
		else if( nGetState == 1 )
		{
			uiLabelGet.text = "-";
			uiLabelGet.color = new Color32(255, 255, 255, 255);
		}
		else
		{
			uiLabelGet.text = "획득 ";
			uiLabelGet.color = new Color32(255, 255, 255, 255);
		}

		// A low-alpha row fades to 0.25; otherwise it is fully opaque.
		uiSprBG.alpha = (bLowAlpha == true) ? 0.25f : 1.0f;
	}
}
