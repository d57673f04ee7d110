/*
 * Shows one batter card in the selection list with its contact and power stats. Its toggle is
 * disabled when the promotion manager finds a character for the card. HLSelectBatterUI reads the
 * toggle and the card UID to decide which batter is sent to the scene manager.
 */
using UnityEngine;

public class HLSelectBatterItem : MonoBehaviour 
{
	[SerializeField] public UILabel		uiLabelLContact;
	[SerializeField] public UILabel		uiLabelRContact;
	[SerializeField] public UILabel		uiLabelPower;
	[SerializeField] GameObject			goDisable;
	
	[SerializeField] public GameObject	goCard;
	[SerializeField] public UIToggle	uiToggle;

	int				m_nBatterOrder;
	uint			m_nPlayerCardUID;

	public uint GetCardUID()
	{
		return m_nPlayerCardUID;
	}

	/// <summary>
	/// Each stat combines the table base value with the card's added status through
	/// GameRule.CalcStat, then is cut to an int. If the table has no record, the labels keep their
	/// prefab text.
	/// </summary>
	public void Initialize( int nOrder, PlayerCard card )
	{
		m_nBatterOrder = nOrder;
		
		m_nPlayerCardUID = card.GetCardID();

		PlayerCardDisplay2015.DisplayPlayerCard_Small( goCard, card );
		
		BPlayerCardTBL tbl = GlobalData.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
		BPlayerCard record;
		if( tbl.FindFromTBL( m_nPlayerCardUID, out record ) )
		{
			uiLabelLContact.text	= ((int)GameRule.CalcStat( record.m_StatBatter[0], card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5 )).ToString();
			uiLabelRContact.text	= ((int)GameRule.CalcStat( record.m_StatBatter[1], card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5 )).ToString();
			uiLabelPower.text		= ((int)GameRule.CalcStat( record.m_StatBatter[2], card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5 )).ToString();
		}

		// 사용가능 설정함.
		bool bUseCheck = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( false, m_nPlayerCardUID, true ) == null ? true : false;

		// The card is usable only when FindCardCharacter returns null. Otherwise the overlay
		// shows, the toggle is disabled and its check sprite is hidden.
		goDisable.SetActive(!bUseCheck);
		uiToggle.enabled = bUseCheck;

		if(!bUseCheck)
			uiToggle.activeSprite.gameObject.SetActive(false);
	}

	public void SelectItem()
	{
		// The sound plays only when the toggle ends up checked.
		if( uiToggle.value )
		{
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );
		}
	}
}
