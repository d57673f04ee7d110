/*
 * Builds the post-match experience screen for a league game from the finished AI simulation. It
 * reads the player's VIP tier and the current season's match-result table, then picks the player's
 * side of the simulation. For each equipped batter and pitcher it computes the experience gained
 * and adds one row to the batter or pitcher grid through _SetList. Each gain is a per-stat table
 * rate times a win multiplier, a key-player multiplier from GetKeyPlayerAddExp and a VIP
 * multiplier. Cards are matched to their simulated players by unique ID through FindBatterPlayer
 * or FindPitcherPlayer.
 */
using UnityEngine;

public class LeagueExpUI : MonoBehaviour {

	[SerializeField]
	private UIGrid gridBatter;
	[SerializeField]
	private UIGrid gridPitcher;

	[SerializeField]
	private GameObject VIP_Group = null;
	[SerializeField]
	private UISprite VIP_Class_Number_Batter = null;
	[SerializeField]
	private UISprite VIP_Class_Number_Pitcher = null;

	public bool m_bProcess;

	/// <summary>
	/// Reads scores, starting pitchers and today's records from GlobalData.m_PlayData, so it only
	/// gives meaningful rows once the match simulation has finished. It adds rows without clearing
	/// the grids, so a second call appends more rows.
	/// </summary>
	public void Initialize(){
		m_bProcess = true;

		int nVIPPoint = GlobalData.g_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint;
		BLeagueMatchResultTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL) as BLeagueMatchResultTBL;
		BLeagueMatchResult matchResult = null;

		BCommonVipTBL tbl_vip = GlobalData.GetTable(TBL_NAME.eTN_COMMON_VIP_TBL) as BCommonVipTBL;
		BCommonVipData vipData = tbl_vip.FindFromTBLFromUID(nVIPPoint);
		
		// Starts at 1 so that a VIP tier with no experience benefit leaves every gain unchanged.
		float vipExpBonus = 1f;
		if(tbl_vip != null)
		{
			// Scans the tier's five benefit slots. The first experience-up slot adds its value as
			// a percentage, so a value of 20 makes the bonus 1.2, and it shows a badge sprite
			// named "vip_" plus the tier UID. Each non-matching slot hides the group, so the badge
			// stays visible only when a match breaks the loop.
			for(int i = 0; i < 5; i++)
			{
				if(vipData.m_nBenefitType[i] == (int)BENEFIT_TYPE_LIST.eBT_NAVI_EXP_UP_RATIO)
				{
					vipExpBonus += (float)vipData.m_nBenefitValue[i] * 0.01f;
					VIP_Group.SetActive(true);
					VIP_Class_Number_Batter.GetComponent<UISprite>().spriteName = "vip_" + vipData.m_nUID;
					VIP_Class_Number_Pitcher.GetComponent<UISprite>().spriteName = "vip_" + vipData.m_nUID;
					break;
				}
				else
				{
					VIP_Group.SetActive(false);
				}
			}
		}

		

		// Without a result row for the current season there is no rate, so the method logs and
		// returns before any row is built.
		if( tbl.FindFromTBL( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason , out matchResult ) == false ) 
		{
			Debug.LogError("Not Find TBL : "+GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason);
			return;
		}

		// The player's team is m_Team[1] at home and m_Team[0] away; the same side rule picks the
		// starting pitcher below.
		AISimulationTeam aiTeam;
		if(GlobalData.m_PlayData.IsMyHome)
		{
			aiTeam = GlobalData.m_PlayData.AIsimulator.m_Team[1];
		}
		else
		{
			aiTeam = GlobalData.m_PlayData.AIsimulator.m_Team[0];
		}

		// CompareScore is read from the home side: a positive result is a win at home, and the
		// test is inverted for an away game.
		bool bWin;
		if(GlobalData.m_PlayData.IsMyHome)
		{
			bWin = (0 < GlobalData.m_PlayData.AIsimulator.CompareScore()) ? true : false;
		}
		else
		{
			bWin = (0 < GlobalData.m_PlayData.AIsimulator.CompareScore()) ? false : true;
		}

		// Table multiplier is 1 for a loss; a win adds the bonus as a percentage, so a bonus of 50
		// gives 1.5.
		float fTotTableExp = 1.0f;
		if(bWin)
		{
			fTotTableExp += matchResult.m_fExpGamePlay_WinBonus/100f;
		}
			
		// The slot number doubles as the row index for _SetList. Empty slots, or cards missing
		// from the simulated team, produce no row.
		for(int i = 0;i < 15; i++)
		{
			bool bReserve = (i > 9) ? true : false;

			PlayerCard card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER,i);
			if(card != null)
			{
				AISimulationPlayer aiPlayer = FindBatterPlayer(aiTeam,card.GetUniqueID());
				if(aiPlayer != null)
				{
					float keyPlayerAddExpRate = GetKeyPlayerAddExp(aiPlayer.GetPlayerCardInfo().GetUniqueID());
					// Example: 4 plate appearances at rate 10, with a win multiplier of 1.5, no
					// key bonus and a VIP bonus of 1.2, gives 72. The value is truncated to int
					// when shown.
					float fIncExp = aiPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) * matchResult.m_fExpGamePlay_Pa * fTotTableExp * keyPlayerAddExpRate * vipExpBonus;
					bool bMax = ((card.GetCurrentExp()+fIncExp) >= card.GetMaxExp()) ? true : false;
					// A max experience of zero cancels the gain and the max flag, so such a card
					// never shows as capped.
					if(card.GetMaxExp() == 0f)
					{
						fIncExp = 0f;
						bMax = false;
					}

					bool bMaxEnchant = (card.GetCurrentEnchant() == aiPlayer.GetPlayerCardBaseInfo().GetMaxEnchant()) ? true : false;

					_SetList(gridBatter.transform, i, (int)aiPlayer.GetPlayerCardBaseInfo().GetKind(), Utility.GetCardPositionCompactName(aiPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition()),
					         aiPlayer.GetPlayerCardBaseInfo().GetYear(), aiPlayer.GetPlayerCardBaseInfo().GetName(),
					         (int)card.GetCurrentExp(), (int)fIncExp, (int)card.GetMaxExp(), bMax, bMaxEnchant);
					gridBatter.Reposition();
				}
			}
		}

		// startPitcher holds a one-based slot, hence the minus one.
		int nPitcher = (int)((GlobalData.m_PlayData.IsMyHome)?GlobalData.m_PlayData.startPitcher[1]:GlobalData.m_PlayData.startPitcher[0]);

		PlayerCard pitcherCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,nPitcher-1);
		if(pitcherCard != null)
		{
			float fIncExp = 0f;
			bool bMax = false;
			bool bMaxEnchant = false;
			
			AISimulationPlayer aiPlayer = FindPitcherPlayer(aiTeam,pitcherCard.GetUniqueID());
			if(aiPlayer != null)
			{
				float keyPlayerAddExpRate = GetKeyPlayerAddExp(aiPlayer.GetPlayerCardInfo().GetUniqueID());
				
				// Pitchers earn per inning, counted as outs divided by three; for example, 7 outs
				// count as about 2.33 innings.
				fIncExp = (aiPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) / 3f) * matchResult.m_fExpGamePlay_Inning * fTotTableExp * keyPlayerAddExpRate * vipExpBonus;
				bMax = ((pitcherCard.GetCurrentExp()+fIncExp) >=  pitcherCard.GetMaxExp()) ? true : false;
				if(pitcherCard.GetMaxExp() == 0f)
				{
					fIncExp = 0f;
					bMax = false;
				}
				
				bMaxEnchant = (pitcherCard.GetCurrentEnchant() == aiPlayer.GetPlayerCardBaseInfo().GetMaxEnchant()) ? true : false;
				
				_SetList(gridPitcher.transform, 0, (int)aiPlayer.GetPlayerCardBaseInfo().GetKind(), "SP",
				         aiPlayer.GetPlayerCardBaseInfo().GetYear(), aiPlayer.GetPlayerCardBaseInfo().GetName(),
				         (int)pitcherCard.GetCurrentExp(), (int)fIncExp, (int)pitcherCard.GetMaxExp(), bMax, bMaxEnchant, false);
				gridPitcher.Reposition();
			}
			else
			{
				// Runs when the starter is not found in the simulated team. Name, kind, year and
				// max enchant come from base info built from the card ID, and the gain uses the
				// card's own record with no key-player multiplier.
				BPlayerCardBaseInfo bPlayerCardBase = new BPlayerCardBaseInfo();
				bPlayerCardBase.initialize(pitcherCard.GetCardID(),true);

				fIncExp = (pitcherCard.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) / 3f) * matchResult.m_fExpGamePlay_Inning * fTotTableExp * vipExpBonus;
				bMax = ((pitcherCard.GetCurrentExp()+fIncExp) >=  pitcherCard.GetMaxExp()) ? true : false;
				bMaxEnchant = (pitcherCard.GetCurrentEnchant() == bPlayerCardBase.GetMaxEnchant()) ? true : false;
				if(pitcherCard.GetMaxExp() == 0f)
				{
					bMax = false;
					fIncExp = 0f;
				}

				_SetList(gridPitcher.transform, 0, (int)bPlayerCardBase.GetKind(), "SP",
				         bPlayerCardBase.GetYear(), bPlayerCardBase.GetName(),
				         (int)pitcherCard.GetCurrentExp(), (int)fIncExp, (int)pitcherCard.GetMaxExp(), bMax, bMaxEnchant, false);
				gridPitcher.Reposition();
			}
		}

		// Relief pitchers sit in pitcher slots 5 to 10 and take rows 1 to 6, after the starter's
		// row 0.
		for(int i = 0;i < 6; i++)
		{
			PlayerCard pitcher = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,i+5);
			if(pitcher != null)
			{
				AISimulationPlayer aiPlayer = FindPitcherPlayer(aiTeam,pitcher.GetUniqueID());
				if(aiPlayer != null)
				{
					float keyPlayerAddExpRate = GetKeyPlayerAddExp(aiPlayer.GetPlayerCardInfo().GetUniqueID());
					float fIncExp = (aiPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) / 3f) * matchResult.m_fExpGamePlay_Inning * fTotTableExp * keyPlayerAddExpRate * vipExpBonus;
					bool bMax = (pitcher.GetCurrentExp()+fIncExp >= pitcher.GetMaxExp()) ? true : false;
					bool bMaxEnchant = (pitcher.GetCurrentEnchant() == aiPlayer.GetPlayerCardBaseInfo().GetMaxEnchant() ) ? true : false;
					if(pitcher.GetMaxExp() == 0f)
					{
						bMax = false;
						fIncExp = 0f;
					}

					_SetList(gridPitcher.transform, i+1, (int)aiPlayer.GetPlayerCardBaseInfo().GetKind(), Utility.GetPitcherPositionString(aiPlayer.GetPlayerCardInfo().GetPitcherSlot()),
					         aiPlayer.GetPlayerCardBaseInfo().GetYear(), aiPlayer.GetPlayerCardBaseInfo().GetName(),
					         (int)pitcher.GetCurrentExp(), (int)fIncExp, (int)pitcher.GetMaxExp(), bMax, bMaxEnchant, false);
					gridPitcher.Reposition();
				}
			}
		}
	}

	public void OnClickOK()
	{
		GlobalData.GetPlayerCacheManager().ClearAll();
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, true);
	}
	
	/// <summary>
	/// Spawns one LeagueExpItem prefab per call under the given grid, at zero local offset and unit
	/// scale. The box collider is enabled only when bBatter is true, so pitcher rows, which pass
	/// false, take no clicks.
	/// </summary>
	void _SetList(Transform tmParent, int nIndex , int nKind, string szPosition,int nYear, string szName, int nCurrExp, int nIncExp, int nMaxExp, bool bMax, bool bMaxEnchant, bool bBatter = true)
	{
		GameObject goList = Instantiate( Resources.Load("UI/League/LeagueExpItem")) as GameObject;
		
		if(null != goList)
		{
			goList.transform.parent = tmParent;
			goList.transform.localPosition = Vector3.zero;
			goList.transform.localScale = Vector2.one;
			
			LeagueExpItem pItem = goList.GetComponent<LeagueExpItem>();
			if(null != pItem)
				pItem.SetPlayerInfo(nIndex, nKind, szPosition, nYear, szName, nCurrExp, nIncExp , nMaxExp , bMax,bMaxEnchant);

			BoxCollider pCol = goList.GetComponent<BoxCollider>() as BoxCollider;
			if(null != pCol)
				pCol.enabled = bBatter;
		}
	}

	/// <summary>
	/// Searches the batting lineup first, then the substitutes. It returns null when the ID is in
	/// neither, and the caller then skips the card.
	/// </summary>
	AISimulationPlayer FindBatterPlayer(AISimulationTeam aiTeam, uint nUID)
	{
		for(int j = 0;j < aiTeam.m_BatterLineup.Length; j++)
		{
			if(aiTeam.m_BatterLineup[j].GetPlayerCardInfo().GetUniqueID() == nUID)
			{ 
				return aiTeam.m_BatterLineup[j];
			}
		}
		
		for(int j = 0;j < aiTeam.m_BatterSub.Length; j++)
		{
			if(aiTeam.m_BatterSub[j].GetPlayerCardInfo().GetUniqueID() == nUID )
			{
				return aiTeam.m_BatterSub[j];
			}
		}
		
		return null;
	}
	
	
	/// <summary>
	/// Checks the starter first, then the first six relief entries.
	/// </summary>
	AISimulationPlayer FindPitcherPlayer(AISimulationTeam aiTeam, uint nUID)
	{
		if(aiTeam.m_Pitcher.GetPlayerCardInfo().GetUniqueID() == nUID ) return aiTeam.m_Pitcher;
		
		for(int j = 0;j < 6; j++)
		{
			if(aiTeam.m_PitcherSub[j].GetPlayerCardInfo().GetUniqueID() == nUID)
			{
				return aiTeam.m_PitcherSub[j];
			}
		}
		
		return null;
	}

	/// <summary>
	/// Returns 1 for ordinary cards and the game-common table value for key players, so callers can
	/// multiply it into every gain unconditionally.
	/// </summary>
	float GetKeyPlayerAddExp(uint cardID)
	{
		float resultBonus = 1f;
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(cardID))
		{
			BGameCommonTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
			resultBonus = tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_EXP_GAMEPLAY_MAINFORCE);
		}
		
		return resultBonus;
	}
}
