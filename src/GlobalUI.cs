/*
 * Plain holders for the shared top-bar interface: ChargeGroup groups the objects of one charge
 * entry, and GlobalUI caches the top-bar labels, event sprites and help objects it finds by path
 * under a root object. Init must run before SetTitleText, which reads the cached title label.
 * InitHelpUI separately sets the help panel's mode from the screen type and shows the advice
 * button only for the five listed types.
 */
using UnityEngine;

public class ChargeGroup
{
	public uint					m_UID;
	public GameObject			m_Star;
	public GameObject			m_Bonus;
	public GameObject			m_Button;
	public GameObject			m_BonusAddIcon;
	public GameObject			m_BonusAddValue;
}

public class GlobalUI
{
	public GameObject			m_TopBar_TitleText;
	
	public GameObject			m_PaymentGroup;
	public GameObject			m_PaymentGoldGroup;
	public GameObject			m_PaymentStarGroup;
	
	public GameObject			m_UITop_GoldValue;
	public GameObject			m_UITop_StarValue;	
	
	public GameObject			m_UITop_StarEvent_First;
	public GameObject			m_UITop_StarEvent_Month;
	
	public ChargeGroup[]		m_Gold;
	public ChargeGroup[]		m_Star;
	
	public GameObject			m_BroadCastGroup;
	
	public GameObject			m_HelpGroup;
	public GameObject			m_HelpButton;
	
	/// <summary>
	/// Each FindChild path must exist under the given root; a missing child returns null, and
	/// reading .gameObject from it throws, so these strings follow the prefab layout.
	/// </summary>
	public void Init(GameObject globalUIObject)
	{
		m_UITop_GoldValue	= globalUIObject.transform.FindChild("TopRight/Gold/UITop_GoldValue").gameObject;
		m_UITop_StarValue	= globalUIObject.transform.FindChild("TopRight/Star/UITop_StarValue").gameObject;
		
		m_TopBar_TitleText	= globalUIObject.transform.FindChild("TopLeft/TopBar_TitleText").gameObject;
		
		m_UITop_StarEvent_First		= globalUIObject.transform.FindChild("TopRight/Star/UITop_SpriteEvent_First").gameObject;
		m_UITop_StarEvent_Month		= globalUIObject.transform.FindChild("TopRight/Star/UITop_SpriteEvent_Month").gameObject;
	}
	
	public void InitPaymentGroup()
	{
	}
	
	public void InitHelpUI(GameObject globalUIObject, GLOBALUI_TYPE eType)
	{
		m_HelpGroup		= globalUIObject.transform.FindChild("Center/UI_Advice_Group").gameObject;
		
		// Each handled type maps to one AdviceUI mode, with HIT using the home-run mode; any other
		// type, DEFAULT included, hides the advice button and returns without setting up the help
		// panel.
		switch(eType)
		{
		case GLOBALUI_TYPE.SEASON:
			m_HelpGroup.GetComponent<AdviceUI>().InitailizeAdvice( AdviceUI.E_MODETYPE.eMT_SEASON);
			break;
		case GLOBALUI_TYPE.BATTLE:
			m_HelpGroup.GetComponent<AdviceUI>().InitailizeAdvice( AdviceUI.E_MODETYPE.eMT_BATTLE);
			break;
		case GLOBALUI_TYPE.CHALLENGE:
			m_HelpGroup.GetComponent<AdviceUI>().InitailizeAdvice( AdviceUI.E_MODETYPE.eMT_CHALLENGE);
			break;
		case GLOBALUI_TYPE.PROMOTION:
			m_HelpGroup.GetComponent<AdviceUI>().InitailizeAdvice( AdviceUI.E_MODETYPE.eMT_PROMOTION);
			break;
		case GLOBALUI_TYPE.HIT:
			m_HelpGroup.GetComponent<AdviceUI>().InitailizeAdvice( AdviceUI.E_MODETYPE.eMT_HOMERUN);
			break;
		default:
			m_HelpButton		= globalUIObject.transform.FindChild("TopLeft/Advice_Button").gameObject;
			m_HelpButton.SetActive(false);
			return;
		}
		
		m_HelpButton		= globalUIObject.transform.FindChild("TopLeft/Advice_Button").gameObject;
		m_HelpButton.SetActive(true);
	}
	
	public void SetTitleText(string text)
	{
		m_TopBar_TitleText.GetComponent<UILabel>().text = text;
	}
}
