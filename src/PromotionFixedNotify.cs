/*
 * Popup that shows the current promotion card. OK asks the scene UI to build the card unless
 * SetFixed(true) was called first, and both OK and Cancel then hide it.
 */
using UnityEngine;

public class PromotionFixedNotify : MonoBehaviour {
	[SerializeField] UILabel	uiLabelDesc;
	[SerializeField] GameObject	goCurrCard;

	public PromotionSelectCharacterScene m_mgr = null;
	public bool				m_bFixed;

	void Start()
	{
		uiLabelDesc.text = BCommonStringTBL.GetStringG(230329u);
	}

	public void ShowWindow(bool bShow)
	{
		if(bShow)
		{
			// FindCardCharacter(true) may return null; goCurrCard then keeps whatever it showed
			// before.
			PromotionCharacterData	stData	= GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true);
			if(stData != null)
				PlayerCardDisplay2015.DisplayPlayerCard_Large(goCurrCard, stData.GetPlayerCard());
		}

		gameObject.SetActive(bShow);
	}

	public void SetFixed(bool bFixed)
	{
		m_bFixed = bFixed;
	}

	public void OnClickOK()
	{
		if(!m_bFixed)
			m_mgr.m_SceneUI.BuildCard();

		gameObject.SetActive(false);
	}

	public void OnClickCancel()
	{
		gameObject.SetActive(false);
	}
}
