/*
 * Shows the created player's name, role, position and hand text; on confirm it saves the build
 * character and rebuilds the player card before hiding the popup.
 */
using UnityEngine;

public class PromotionConfirmPopup : MonoBehaviour 
{
	[SerializeField]
	UILabel uiLabelName;
	[SerializeField]
	UILabel uiLabelPos1;
	[SerializeField]
	UILabel uiLabelPos2;
	[SerializeField]
	UILabel uiLabelPos3;

	public void Initialize(string szName, bool bBatter, int nPosition, int nHand)
	{
		uiLabelName.text = szName;

		// 좌 우 타자 투수 " 타자 투수 "
		uiLabelPos1.text = bBatter ? "타자" : "투수";

		// 포수 ~ 9번
		string[] DefPosition = { "포수", "1루수", "2루수", "3루수", "유격수", "좌익수", "중견수", "우익수" };
		// Batter positions run from 2 to 9, with 2 mapping to the first entry and 9 to the last;
		// other values fall outside the array.
		uiLabelPos2.text = bBatter ? DefPosition[nPosition - 2] : "선발투수";

		// 핸드로 바꾸자 
		string szHandTemp = string.Empty;
		// Hand codes 0 to 5 read differently for batters and pitchers; any other code leaves the
		// label empty.
		switch (nHand)
		{
			case 0: szHandTemp = (bBatter == true) ? "우투 우타" : "우투 오버"; break;
			case 1: szHandTemp = (bBatter == true) ? "우투 좌타" : "우투 사이드"; break;
			case 2: szHandTemp = (bBatter == true) ? "좌투 우타" : "우투 언더"; break;
			case 3: szHandTemp = (bBatter == true) ? "좌투 좌타" : "좌투 오버"; break;
			case 4: szHandTemp = (bBatter == true) ? "우투 양타" : "좌투 사이드"; break;
			case 5: szHandTemp = (bBatter == true) ? "좌투 양타" : "좌투 언더"; break;
		}
		
		uiLabelPos3.text = szHandTemp;
	}

	public void OnClickConfirm()
	{
		PromotionCharacterData data = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (data != null)
		{
			data.m_CreateCharacter.Save();
			data.BuildPlayerCard();
		}

		gameObject.SetActive(false);
	}

	public void OnClickCancle()
	{
		gameObject.SetActive(false);
	}
}
