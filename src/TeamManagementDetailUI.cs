using UnityEngine;

/* 팀관리 선수 상세 팝업 : 카드, 이름, 능력치(기본 + 추가), 체력 */
public class TeamManagementDetailUI : MonoBehaviour
{
	public GameObject	m_goPlayerCard;
	public UILabel		m_uiLabelName;
	public UILabel[]	m_uiLabelStatName;
	public UILabel[]	m_uiLabelStat;
	public UISprite		m_uiSprStamina;
	public GameObject	m_goLineupButton;		// 컨디션/체력 아이템 : 라인업 선수만
	public GameObject	m_goInvenButton;		// 인벤토리 탭에서 열었을 때

	// 다시 열 때( 강화 연출 후 ) 그대로 쓰는 선택 정보
	public GameObject	m_SelectObject;
	public bool			m_bInvenPlayer;

	/// <summary>
	/// Shows the card with batter (6) or pitcher (5) stats, each the card's base stat plus its added
	/// stats, as the enchant list counts them. Without a manager (tutorial) no buttons show.
	/// </summary>
	public void InitDatailUI(TeamManagementSceneManager manager, PlayerCard pCard, GameObject selectObject, bool bInvenPlayer, bool bInvenTab)
	{
		m_SelectObject = selectObject;
		m_bInvenPlayer = bInvenPlayer;

		PlayerCardDisplay2015.DisplayPlayerCard_Large(m_goPlayerCard, pCard);

		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		baseInfo.initialize(pCard.GetCardID(), true);
		m_uiLabelName.text = baseInfo.GetName();

		PLAYERCARD_SLOT_TYPE eType = (PLAYERCARD_SLOT_TYPE)pCard.GetCardType();
		bool bBatter = (eType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER || eType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		uint[] nNameID;
		PLAYERCARD_ADD_STAT[] eStat;
		int[] nBase;
		if (bBatter)
		{
			nNameID	= new uint[] { 220003, 220004, 220005, 220006, 220007, 220001 };
			eStat	= new PLAYERCARD_ADD_STAT[] { PLAYERCARD_ADD_STAT.B_LCONTACT, PLAYERCARD_ADD_STAT.B_RCONTACT, PLAYERCARD_ADD_STAT.B_POWER, PLAYERCARD_ADD_STAT.C_SPEED, PLAYERCARD_ADD_STAT.C_THROW, PLAYERCARD_ADD_STAT.B_DEFENCE };
			nBase	= new int[] { baseInfo.GetBatterContactL(), baseInfo.GetBatterContactR(), baseInfo.GetBatterPower(), baseInfo.GetCommonSpeed(), baseInfo.GetCommonThrow(), baseInfo.GetCommonDefence() };
		}
		else
		{
			nNameID	= new uint[] { 220008, 220009, 220010, 220011, 220012 };
			eStat	= new PLAYERCARD_ADD_STAT[] { PLAYERCARD_ADD_STAT.P_CONTROL, PLAYERCARD_ADD_STAT.P_SPEED, PLAYERCARD_ADD_STAT.C_STAMINA, PLAYERCARD_ADD_STAT.C_RECOVERY, PLAYERCARD_ADD_STAT.C_MENTAL };
			nBase	= new int[] { (int)baseInfo.GetPitcherControl(), (int)baseInfo.GetPitcherSpeed(), baseInfo.GetCommonStamina(), baseInfo.GetCommonRecovery(), baseInfo.GetCommonMental() };
		}

		// 남는 줄은 숨긴다
		for (int i = 0; null != m_uiLabelStat && i < m_uiLabelStat.Length; ++i)
		{
			m_uiLabelStat[i].gameObject.SetActive(i < eStat.Length);
			if (i < eStat.Length)
			{
				m_uiLabelStat[i].text = (nBase[i] + pCard.GetTotalAddStatus(eStat[i])).ToString();
				if (null != m_uiLabelStatName && i < m_uiLabelStatName.Length)
				{
					m_uiLabelStatName[i].text = BCommonStringTBL.GetStringG(nNameID[i]);
				}
			}
		}

		m_uiSprStamina.fillAmount = pCard.GetLeagueStaminaRate();
		m_goLineupButton.SetActive(null != manager && false == bInvenPlayer);
		m_goInvenButton.SetActive(null != manager && bInvenTab);
	}

	public void CloseDetailPopup()
	{
		m_SelectObject = null;
		gameObject.SetActive(false);
	}
}
