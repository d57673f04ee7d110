/*
 * Partial scene-manager code that shows or hides stadium objects, runs skill checks for the
 * current batter and pitcher, moves the pitcher scene to turn end, stops a running text broadcast,
 * and reorders a team's batting lineup for promotion/relegation games. The reorder reads promotion
 * state from the level manager's game data storage. It moves the promotion character's card to the
 * stored slot, shifts the cards between its old and new positions by one, then rebuilds
 * m_BatterLineup in batting-order sequence.
 */
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Each of the three objects is toggled only when it is assigned, so missing scene objects are
	/// skipped.
	/// </summary>
	private void OnOffGamePlayerStadiumObject(bool bActive)
	{

		if (Attacker_Object != null)
		{
			Attacker_Object.SetActive(bActive);
		}

		if (Judgement_Object != null)
		{
			Judgement_Object.SetActive(bActive);
		}

		if (Stadium_Object != null)
		{
			Stadium_Object.SetActive(bActive);
		}
	}
	/// <summary>
	/// In the top half team 0 bats and is checked as visitor while team 1's pitcher is checked as
	/// home; the bottom half swaps both. Any other inning type does nothing.
	/// </summary>
	public void CheckSkill()
	{
		AISimulationPlayer batter = null;
		AISimulationPlayer pitcher = null;
		if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP)
		{
			batter = GlobalData.m_PlayData.AIsimulator.m_Team[0].GetCurrBatter();
			pitcher = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Pitcher;

			if (batter.GetPlayerCardInfo().GetSkillManager() != null)
			{
				batter.GetPlayerCardInfo().GetSkillManager().CheckSkill(TEAM_TYPE.eTT_VISITOR);
			}

			if (pitcher.GetPlayerCardInfo().GetSkillManager() != null)
			{
				pitcher.GetPlayerCardInfo().GetSkillManager().CheckSkill(TEAM_TYPE.eTT_HOME);
			}
		}
		else if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			batter = GlobalData.m_PlayData.AIsimulator.m_Team[1].GetCurrBatter();
			pitcher = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Pitcher;

			if (batter.GetPlayerCardInfo().GetSkillManager() != null)
			{
				batter.GetPlayerCardInfo().GetSkillManager().CheckSkill(TEAM_TYPE.eTT_HOME);
			}

			if (pitcher.GetPlayerCardInfo().GetSkillManager() != null)
			{
				pitcher.GetPlayerCardInfo().GetSkillManager().CheckSkill(TEAM_TYPE.eTT_VISITOR);
			}
		}
	}
	public void StartTurnEnd()
	{
		m_HDLHitScene.m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_TURN_END);
	}

	public void UITextBroadCastStop()
	{
		// Stop is called only when the panel exists and its simulation manager is in
		// text-broadcast mode.
		if (m_UITextBroadCast != null
			&& m_UITextBroadCast.m_SimulationManager.m_TextBroadCast)
		{
			m_UITextBroadCast.Button_Stop();
		}
	}
	//승진/강등전
	private void _ReSortBatOrder(TEAM_TYPE teamType, AISimulationTeam team, bool bMyTeam)
	{
		#region 구단 번갈아가면 만들어졌는지 체크 하는 부분...
		bool bRotationTeam = false;
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0)
		{
			//두팀 같은구단이며
			if (Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[1]) == Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[0]))
			{
				// Round 0 gives (0+1)%2 = 1, so false; round 1 gives true, so the side treated as
				// mine alternates each round.
				bRotationTeam = (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber + 1) % 2 == 0 ? true : false;
				// When both lineups share a team UID at season level 0, the caller's bMyTeam is
				// ignored and recomputed here.
				bMyTeam = false;

				//홀수 어웨이팀 또는 짝수 홈팀
				if ((bRotationTeam == true && teamType == TEAM_TYPE.eTT_HOME)
					|| (bRotationTeam == false && teamType == TEAM_TYPE.eTT_VISITOR))
				{
					bMyTeam = true;
				}

			}
		}
		#endregion
		if (bMyTeam == true)
		{
			PromotionCharacterData promotionChrData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
			if (promotionChrData == null)
				return;
			bool bBatter = promotionChrData.GetCurrentCharacterData().bBatter;
			if (bBatter == true)
			{
				// Starts from the stored original order and is replaced by the promotion card's
				// current order if that card sits in the first nine entries.
				int nInsertIndex = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nOrignalBatOrder;
				for (int i = 0; i < team.m_BatterLineup.Length; i++)
				{
					if (i < 9)
					{
						PlayerCard playerCard = team.m_BatterLineup[i].GetPlayerCardInfo();
						if (promotionChrData.IsPromotionCharacterCardUID(playerCard.GetCardID()))
						{
							nInsertIndex = playerCard.GetBattingOrder();
						}
					}
				}

				int[] sortbatorder = new int[team.m_BatterLineup.Length];  //아래에서 사용.
				for (int i = 0; i < team.m_BatterLineup.Length; i++)
				{
					bool bBreak = false;
					PlayerCard selectPCInfo = team.m_BatterLineup[i].GetPlayerCardInfo();
					int nSlotIndex = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex;
					int PlayerBatOrder = selectPCInfo.GetBattingOrder();
					if (promotionChrData.IsPromotionCharacterCardUID(selectPCInfo.GetCardID()))
					{
						selectPCInfo.SetBattingOrder(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex);
						bBreak = true;
					}
					if (bBreak == false)
					{
						// Example: insert 2, slot 5 moves orders 3..5 up to 2..4; insert 6, slot 2
						// moves orders 2..5 down to 3..6. The promotion card takes the slot.
						if (nInsertIndex < nSlotIndex)
						{
							if (nInsertIndex < PlayerBatOrder && PlayerBatOrder <= nSlotIndex)
							{
								selectPCInfo.SetBattingOrder(PlayerBatOrder - 1);
							}
						}
						else if (nSlotIndex <= PlayerBatOrder && PlayerBatOrder < nInsertIndex)
						{
							selectPCInfo.SetBattingOrder(PlayerBatOrder + 1);
						}
					}
					// Orders are 1-based and must form a permutation of 1..Length so every
					// position receives exactly one lineup index.
					sortbatorder[selectPCInfo.GetBattingOrder() - 1] = i;  //기억함.
				}
				// After the copy, entry k holds the player batting (k+1)th.
				AISimulationPlayer[] SortAISimulationPlayer = new AISimulationPlayer[team.m_BatterLineup.Length];
				for (int i = 0; i < team.m_BatterLineup.Length; i++)
				{
					SortAISimulationPlayer[i] = team.m_BatterLineup[sortbatorder[i]];
				}
				team.m_BatterLineup = SortAISimulationPlayer;
			}
		}
	}
}
