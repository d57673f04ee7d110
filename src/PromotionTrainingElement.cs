/*
 * Displays one training option row and reports clicks on it to PromotionMainSceneManager.
 * InitTrainingElement fills the stat label, name, level, gold, time and icon from the type, the
 * levels and the training info. Button_ClickElement forwards the stored values to the manager.
 */
using UnityEngine;


public class PromotionTrainingElement : MonoBehaviour {
	public int		nType;
	public int		nLevel;
	public int		nMaxLevel;
	public int		nGold;
	private	PromotionMainSceneManager manager;
	[SerializeField]
	UILabel			Element_Gold;
	[SerializeField]
	UISprite		Element_GoldIcon;
	[SerializeField]
	UIGrid			Element_Grid;
	[SerializeField]
	UISprite		Element_Icon;
	[SerializeField]
	GameObject		Element_Label_Stat;
	[SerializeField]
	UILabel			Element_Name;
	[SerializeField]
	UILabel			Element_Time;
	[SerializeField]
	UIToggle		Element_Toggle;


	public void InitTrainingElement(PromotionMainSceneManager mgr, int _nType, int _nLevel, int _nMaxLevel,string szName,  BPromotionTrainingInfo info)
	{
		manager = mgr;
		nType = _nType;
		nLevel = _nLevel;
		nMaxLevel = _nMaxLevel;
		// Stat names are indexed by _nType, so the type must be 0 to 10 or the lookup below
		// throws.
		string[] nameStat = new string[11];
		nameStat[0] = BCommonStringTBL.GetStringG(230234);
		nameStat[1] = BCommonStringTBL.GetStringG(230235);
		nameStat[2] = BCommonStringTBL.GetStringG(230230);
		nameStat[3] = BCommonStringTBL.GetStringG(230229);
		nameStat[4] = BCommonStringTBL.GetStringG(230236);
		nameStat[5] = BCommonStringTBL.GetStringG(230226);
		nameStat[6] = BCommonStringTBL.GetStringG(230227);
		nameStat[7] = BCommonStringTBL.GetStringG(230228);
		nameStat[8] = BCommonStringTBL.GetStringG(230232);
		nameStat[9] = BCommonStringTBL.GetStringG(230233);
		nameStat[10] = BCommonStringTBL.GetStringG(230231);
		//stattxt
		Element_Label_Stat.GetComponent<UILabel>().text =  nameStat[_nType];



		// Shows the next level capped at the maximum. For example, level 3 of 5 shows Lv.4, and
		// level 5 of 5 stays Lv.5.
		int nGradeCode = _nLevel + 1;

		if(_nMaxLevel < nGradeCode)
		{
			nGradeCode = _nMaxLevel;
		}
		Element_Name.text = string.Format("{0} - Lv.{1}",szName, nGradeCode);
		nGold = info.m_nGold;
		Element_Gold.text = Utility.BuildMoneyText(info.m_nGold);
		Element_Time.text = string.Format("{0}분",info.m_nTime);
		// Icon names are one-based; type 0 uses "icon_1".
		Element_Icon.spriteName = string.Format("icon_{0}", (_nType+1));
	}

	public void Button_ClickElement(UIToggle toggle)
	{
		// Clicking a row that is already on switches its toggle back on and returns, so a row
		// cannot be deselected and only selections reach the manager.
		if(!toggle.value)
		{
			toggle.value = true;
			return;
		}
		Debug.Log(Element_Name.text + " Type : " + nType + " Level " + nLevel);
		manager.SelectTrainingList(nType, nLevel, nMaxLevel, nGold);
	}

}
