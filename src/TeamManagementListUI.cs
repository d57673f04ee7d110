/*
 * Fills one row of the team-management card list from a PlayerCard and relays clicks on that row
 * to the scene manager. Init must run first: it stores the manager and card that GetPlayerCard and
 * ClickInvenList use later. It also looks up the card's base data and sets the row's background,
 * condition, key-player and mastery badges, name, grade, position, year and team logo.
 */
using UnityEngine;

public class TeamManagementListUI : MonoBehaviour
{
	[SerializeField] private UISprite	List_BG;
	[SerializeField] private UISprite	List_Select;
	[SerializeField] private UISprite	List_Condition;
	[SerializeField] private UISprite	List_Grade;
	[SerializeField] private GameObject	List_KeyPlayer;
	[SerializeField] private UILabel	List_Name;
	[SerializeField] private GameObject	List_Master;
	[SerializeField] private UILabel	List_Position;
	[SerializeField] private UISprite	List_TeamLogo;
	[SerializeField] private UILabel	List_Year;
	[SerializeField] private UIProgressBar	List_Progress;
	
	/// <summary>
	/// Both are set only by Init; until then ClickInvenList has no manager to call.
	/// </summary>
	private TeamManagementSceneManager	m_Manager = null;
	private PlayerCard					m_pCard = null;

	void Update()
	{
	
	}
	
	public void Init(TeamManagementSceneManager manager, PlayerCard pCard)
	{
		m_Manager = manager;
		m_pCard = pCard;
		
		BPlayerCardBaseInfo pCardInfo = new BPlayerCardBaseInfo();
		
		// When the base-info lookup fails, the row keeps whatever sprites and texts it already
		// had.
		if( pCardInfo.initialize( pCard.GetCardID(), true ) )
		{
			// A kind with no case here leaves the background sprite unchanged.
			switch( (PLAYERCARD_KIND)pCardInfo.GetKind() )
			{
			case PLAYERCARD_KIND.BASIC:
				List_BG.spriteName		= "SLOT_BASIC";
				break;
			case PLAYERCARD_KIND.REGULAR:
				List_BG.spriteName		= "SLOT_REGULAR";
				break;
			case PLAYERCARD_KIND.STAR:
				List_BG.spriteName		= "SLOT_STAR";
				break;
			case PLAYERCARD_KIND.GOLDEN:
				List_BG.spriteName		= "SLOT_GOLDEN";
				break;
			case PLAYERCARD_KIND.LEGEND:
				List_BG.spriteName		= "SLOT_LEGEND";
				break;
			case PLAYERCARD_KIND.ELITE:
				List_BG.spriteName		= "SLOT_ELITE";
				break;
			case PLAYERCARD_KIND.PLATINUM:
				List_BG.spriteName		= "SLOT_PLATINUM";
				break;
			case PLAYERCARD_KIND.LIMITED:
				List_BG.spriteName		= "SLOT_LIMITED";
				break;
			case PLAYERCARD_KIND.SUPERSTAR:
				List_BG.spriteName		= "SLOT_SUPERSTAR";
				break;
			}
			
			switch( (BPLAYER_CONDITION_STATE)pCard.GetCondition() )
			{
			case BPLAYER_CONDITION_STATE.eBPCS_WORST:
				List_Condition.spriteName	= "S_condition01";
				break;
			case BPLAYER_CONDITION_STATE.eBPCS_BAD:
				List_Condition.spriteName	= "S_condition02";
				break;
			case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:
				List_Condition.spriteName	= "S_condition03";
				break;
			case BPLAYER_CONDITION_STATE.eBPCS_GOOD:
				List_Condition.spriteName	= "S_condition04";
				break;
			case BPLAYER_CONDITION_STATE.eBPCS_BEST:
				List_Condition.spriteName	= "S_condition05";
				break;
			}
			
			// Badges are hidden by scaling them to zero rather than by deactivating the object.
			if( !GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer( pCard.GetUniqueID() ) )
			{
				List_KeyPlayer.transform.localScale = Vector3.zero;
			}
			else
			{
				List_KeyPlayer.transform.localScale = Vector3.one;
			}
			
			int	maxEnchantLv = pCardInfo.GetMaxEnchant();
			int currentEnchantLv = pCard.GetCurrentEnchant();
			
			// The mastery badge shows only when the current enchant level is at or above the
			// card's maximum, and never for kind value 1.
			if( currentEnchantLv < maxEnchantLv || pCardInfo.GetKind() == 1 )
			{
				List_Master.transform.localScale	= Vector3.zero;
			}
			else
			{
				List_Master.transform.localScale	= Vector3.one;
			}
			
			List_Name.text		= pCardInfo.GetName();
			// For example, grade 3 gives the sprite name S_Grade_3.
			List_Grade.spriteName	= "S_Grade_" + pCardInfo.GetGrade().ToString();
			// Pitchers show their sub position instead of their main one.
			if( pCardInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER )
			{
				List_Position.text	= Utility.GetCardPositionCompactName( (int)pCardInfo.GetSubPosition() );
			}
			else
			{
				List_Position.text	= Utility.GetCardPositionCompactName( (int)pCardInfo.GetMainPosition() );
			}
			// Drops the first two characters, so a year of 2015 shows as 15.
			List_Year.text		= pCardInfo.GetYear().ToString().Substring( 2 );

			List_TeamLogo.spriteName	= Utility.GetTeamLogoInitial( pCardInfo.GetCardLogo(), TEAM_LOGO_SIZE.eTLS_I );
		}
		
	}
	
	public PlayerCard	GetPlayerCard()
	{
		return m_pCard;
	}
	
	public void ClickInvenList( GameObject list )
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_OPEN_POPUP );
		// Plays the popup sound first, then passes this row and its card to the manager.
		m_Manager.InvenListClick( list, m_pCard );
	}
}
