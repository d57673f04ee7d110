/*
 * Shows a before-and-after pair of player cards after an upgrade. SetOldGrade must be called
 * before ShowWindow(true), because the left card is drawn with that grade.
 */
using UnityEngine;


public class PromotionUpgradeResultUI : MonoBehaviour {
	[SerializeField]
	UISprite		uiSprGrade;
	[SerializeField]
	UILabel			uiLabelDesc;
	
	int				m_nOldGrade;

	public void SetOldGrade(int nOldGrade)
	{
		m_nOldGrade = nOldGrade;
	}

	public void ShowWindow(bool bShow)
	{
		if(bShow)
		{
			// Each call with true instantiates two new cards. They sit at x -235 and 235 at panel
			// depth 54.
			GameObject go1 = (GameObject)Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front"));
			GameObject go2 = (GameObject)Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front"));
			if(null != go1)
			{
				go1.transform.parent = transform;
				go1.transform.localScale = Vector3.one;
				go1.transform.localPosition = new Vector3(-235, 0, 0);
				go1.GetComponent<UIPanel>().depth = 54;
			}
			
			if(null != go2)
			{
				go2.transform.parent = transform;
				go2.transform.localScale = Vector3.one;
				go2.transform.localPosition = new Vector3(235, 0, 0);
				go2.GetComponent<UIPanel>().depth = 54;
			}

			PromotionCharacterData data = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
			if(data != null)
			{
				// The left card passes the old grade and its kind from Utility.GetGrade2Kind; the
				// right card passes -1, -1.
				PlayerCardDisplay2015.DisplayPlayerCard_Large(go1, data.GetPlayerCard(), m_nOldGrade, (int)Utility.GetGrade2Kind(m_nOldGrade));
				PlayerCardDisplay2015.DisplayPlayerCard_Large(go2, data.GetPlayerCard(), -1, -1);
			}
		}
		gameObject.SetActive(bShow);
	}

	public void OnClickOK()
	{
		ShowWindow(false);
	}
}
