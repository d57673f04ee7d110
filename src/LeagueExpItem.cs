/*
 * Shows one player's line on an experience result: batting order, position, two-digit year, name,
 * and two progress bars for experience before and after the gain.
 */
using UnityEngine;

public class LeagueExpItem : MonoBehaviour
{
	[SerializeField]
	private UILabel uiLabelOrder;
	[SerializeField]
	private UILabel uiLabelPosition;
	[SerializeField]
	private UILabel uiLabelBackNO;
	[SerializeField]
	private UILabel uiLabelName;
	[SerializeField]
	private UIProgressBar uiProgressCurr;
	[SerializeField]
	private UIProgressBar uiProgressIncrease;
	[SerializeField]
	private UISprite uiSprExpMax;

	public void SetPlayerInfo(int nIndex, int nKind, string szPosition, int nYear, string szname, int nCurrentExp, int nIncExp, int nMaxExp, bool bMax, bool bMaxEnchant)
	{
		uiLabelOrder.text = (nIndex+1).ToString();
		uiLabelPosition.text = szPosition;
		// Keeps the last two digits of the year, so 1995 becomes "95".
		uiLabelBackNO.text = nYear.ToString().Substring(2);
		uiLabelName.text = szname;
		uiProgressCurr.value = (float)nCurrentExp/(float)nMaxExp;
		// Both bars are fractions of the maximum: current 30, gain 20 and max 100 give 0.3 and
		// 0.5.
		uiProgressIncrease.value = (float)(nCurrentExp+nIncExp)/(float)nMaxExp;
		uiSprExpMax.gameObject.SetActive(bMax);

		Debug.Log(string.Format("이름:{0}/현재경험치:{1}/획득경험치:{2}/최대경험치:{3}", szname, nCurrentExp, nIncExp, nMaxExp));
	}
}
