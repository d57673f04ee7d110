/*
 * Handles the batting scene's in-game buttons, AI substitutions, game buffs and server answers.
 * Base buttons go to the hit scene as runs, holds or throws, depending on whether the player bats
 * or fields. PitcherChange and PromotionChangePitcher pick a relief slot from inning, score and
 * fatigue and hand it to ChangePitcher, which falls back to the freshest unused pitcher.
 * BatterChange swaps a stronger bench hitter into the lineup. A buff purchase sets
 * m_bBuffPacketLock, which stays set until the A_GAME_BUFF answer arrives or UpdateBuffPaketWait
 * times it out.
 */
using System;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;

/// <summary>
/// 타격 시뮬레이터 씬을 관리하는 매니져.
/// </summary>

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    #region 대주자 기용(2,3,홈) / 송구
	/// <summary>
    /// 대주자 기용(2루주자)
    /// </summary>
	public void On2BButton()
	{
        // Ignored while the home-run scene is running, so no run, hold or throw can start then.
        if( m_HDLHitScene.m_SceneState.GetSceneState() == (byte)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE ) {
            return;
        }

		// In batter play the press sends the runner toward second. In fielding play the same press
		// holds or throws to the second-base fielder.
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnRunButton( AI_BASE_RUNNING.eABR_TO_2B );
		}
		else
		{
            // While a throw motion is under way, the press becomes a hold on the second-base
            // fielder instead of a new throw.
            if( m_HDLHitScene.m_SceneState.GetSceneState() == (byte)PITCHER_SCENESTATE.ePS_THROWMOTION )
            {
                m_HDLHitScene.OnHoldButton( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            }
            else
            {
                m_HDLHitScene.OnThrowButton( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            }
		}
	}
	
    /// <summary>
    /// 대주자 기용(3루주자)
    /// </summary>
	public void On3BButton()
	{
        if( m_HDLHitScene.m_SceneState.GetSceneState() == (byte)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE ) {
            return;
        }

		// Same routing as On2BButton, with third base as the target.
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnRunButton( AI_BASE_RUNNING.eABR_TO_3B );
		}
		else
		{
            if( m_HDLHitScene.m_SceneState.GetSceneState() == (byte)PITCHER_SCENESTATE.ePS_THROWMOTION )
            {
                m_HDLHitScene.OnHoldButton( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
            }
            else
            {
                m_HDLHitScene.OnThrowButton( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
            }
		}
	}
	
    /// <summary>
    /// 대주자 기용(홈)
    /// </summary>
	public void OnHomeButton()
	{
        if( m_HDLHitScene.m_SceneState.GetSceneState() == (byte)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE ) {
            return;
        }

		// There is no hold branch here. Outside the home-run scene, a fielding-play press throws
		// home even during a throw motion.
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnRunButton( AI_BASE_RUNNING.eABR_TO_HOME );
		}
		else
		{
			m_HDLHitScene.OnThrowButton( AIBASE_PLAYER_ROLE.eABPR_HOME );
		}
	}

    /// <summary>
    /// 투수에서 타자 중계(송구) 버튼
    /// </summary>
	public void OnThrowRelayButton()
	{
		// Only fielding play reacts; the batter branch does nothing.
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{

		}
		else
		{
			// Throws with no target role; the hit scene decides what a NONE throw means.
			m_HDLHitScene.OnThrowButton( AIBASE_PLAYER_ROLE.eABPR_NONE );
		}
	}

    /// <summary>
    /// 타자의 경우는 전진 버튼에 해당
    /// </summary>
	public void OnAllNextBaseRunButton()
	{
		// Only batter play reacts; in fielding play the press is ignored.
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnAllNextBaseRunButton();
		}
		else
		{

		}
	}

    /// <summary>
    /// 타자의 경우는 귀루 버튼에 해당
    /// </summary>
	public void OnAllBackBaseRunButton()
	{
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnAllBackBaseRunButton();
		}
		else
		{
			
		}
	}

    /// <summary>
    /// 1루로 귀루
    /// </summary>
	public void OnReturn1BButton()
	{
		// The return-to-base buttons act only in batter play and send the runner back to the named
		// base.
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnBackRunButton( AI_BASE_RUNNING.eABR_BACK_TO_1B );
		}
		else
		{
			
		}
	}

    /// <summary>
    /// 2루로 귀루
    /// </summary>
	public void OnReturn2BButton()
	{
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnBackRunButton( AI_BASE_RUNNING.eABR_BACK_TO_2B );
		}
		else
		{
			
		}
	}

    /// <summary>
    /// 3루로 귀루
    /// </summary>
	public void OnReturn3BButton()
	{
		if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			m_HDLHitScene.OnBackRunButton( AI_BASE_RUNNING.eABR_BACK_TO_3B );
		}
		else
		{
			
		}
	}

    /// <summary>
    /// 미니맵 오브젝트들 비활성
    /// </summary>
    public void CelarMinimap()
    {
    }

    #endregion

	#region 투수/타자 교체

    /// <summary>
    /// AI 투수 교체 판단
    /// </summary>
	private bool PitcherChange()
	{
		// In Challenge mode the challenge manager can forbid pitcher changes, and then none of the
		// fatigue or slot rules run.
		if( GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge && !GlobalData.m_PlayData.challengeMgr.IsEnableChangePitcher() )
		{
			return false;
		}

		AISimulationDataReader simData = GlobalData.GetLevelManager().m_AISimulationData;
		AISimulationManager simulator = GlobalData.m_PlayData.AIsimulator;
		AIPlayer currentPitcher = m_AIPlayerManager.GetPitcher();
		AIPlayer startPitcher = null;
		// In the bottom half the sign is flipped and the away starter is compared instead, so the
		// thresholds below read the score from the other side.
		int scoreDiff = simulator.CompareScore();

		if( simulator.m_InningType == INNING_TYPE.eIT_TOP )
		{
			startPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher;
		}
		else
		{
			scoreDiff *= -1;
			startPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher;
		}

		bool bStarterTired = false;
		bool bReliefTired = false;

		// The starter counts as tired if today's runs allowed reach the starter run limit, or his
		// stamina rate falls to the change threshold.
		if( currentPitcher == startPitcher )
		{
			if( currentPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) >= simData.GetDataInt( AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN ) )
			{
				bStarterTired = true;
			}
			// The threshold is read as a percentage. A table value of 30 gives 0.3, so a starter
			// at 0.25 counts as tired.
			if( currentPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate( false ) <= simData.GetData( AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA ) / 100f )
			{
				bStarterTired = true;
			}
			// A starter who isn't tired is never replaced, not even by the late-inning slot rules
			// further down.
			if( !bStarterTired )
			{
				return false;
			}
		}
		else
		{
			bool bCheckRelief = true;

			// From the sixth inning, a lead of 1 to 3 skips the reliever's fatigue check. From the
			// eleventh inning it is skipped at any score. For example, inning 7 with scoreDiff 5
			// still checks, but inning 11 with scoreDiff 5 does not.
			if( simulator.m_Inning >= 6 )
			{
				if( scoreDiff <= 3 && scoreDiff > 0 )
				{
					bCheckRelief = false;
				}
				else if( simulator.m_Inning >= 11 )
				{
					bCheckRelief = false;
				}
			}

			if( bCheckRelief )
			{
				// Relievers use their own run limit but share the starter's stamina threshold.
				if( currentPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) >= simData.GetDataInt( AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN ) )
				{
					bReliefTired = true;
				}
				if( currentPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate( false ) <= simData.GetData( AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA ) / 100f )
				{
					bReliefTired = true;
				}
			}
		}

		if( bReliefTired || bStarterTired )
		{
			// 구원투수는 1/4 확률로 교체하지 않는다
			if( bReliefTired && UnityEngine.Random.Range( 0, 4 ) == 0 )
			{
				return false;
			}

			// The score rules are tried in order, and the first ChangePitcher that succeeds ends
			// the method; a failed change falls through to the next rule. A scoreDiff of exactly
			// -3 matches none of them.
			if( simulator.m_Inning <= 5 && scoreDiff > 0 && ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN ) )
				return true;
			if( simulator.m_Inning == 10 && scoreDiff == 0 && ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN ) )
				return true;
			if( scoreDiff > 3 && ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN ) )
				return true;
			if( scoreDiff <= 0 && scoreDiff >= -2 && ChangePitcher( BPLAYER_RP_SLOT.eBRPS_CHASE ) )
				return true;
			if( scoreDiff < -3 && ChangePitcher( BPLAYER_RP_SLOT.eBRPS_LOSE ) )
				return true;
		}

		// Entered when the starter is tired, or when a reliever is not tired (including when his
		// check was skipped). A tired reliever who found no slot above ends with false.
		if( !bReliefTired || bStarterTired )
		{
			if( simulator.m_Inning >= 9 )
			{
				// Gets how many outs are still needed for the hold condition, from both teams'
				// scores.
				int holdOutCount = m_AIPlayerManager.GetHoldConditionOutCount( simulator.m_Team[1].m_Score, simulator.m_Team[0].m_Score );

				// Example: with one out, 3-1=2 outs remain. A holdOutCount of 2 qualifies for the
				// closer, 3 does not. The change is skipped if the current pitcher already is the
				// closer.
				if( 3 - simulator.m_OutCount >= holdOutCount
					&& currentPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER
					&& ChangePitcher( BPLAYER_RP_SLOT.eBRPS_CLOSER ) )
				{
					return true;
				}
			}

			// Like the closer rule, each of these skips the change when the current pitcher
			// already holds the target slot.
			if( simulator.m_Inning == 8 && scoreDiff <= 3 && scoreDiff > 0
				&& currentPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP
				&& ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) )
			{
				return true;
			}

			if( simulator.m_Inning == 12 && scoreDiff == 0
				&& currentPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP
				&& ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) )
			{
				return true;
			}

			if( simulator.m_Inning == 6 || simulator.m_Inning == 7 )
			{
				if( scoreDiff <= 3 && scoreDiff > 0
					&& currentPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC
					&& ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN_AC ) )
				{
					return true;
				}
			}

			if( simulator.m_Inning == 11 && scoreDiff == 0
				&& currentPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC
				&& ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN_AC ) )
			{
				return true;
			}
		}

		// No rule fired or every ChangePitcher failed; the current pitcher stays.
		return false;
	}

    /// <summary>
    /// 상황에 맞는 구원 슬롯을 골라 투수 교체
    /// </summary>
	public bool PromotionChangePitcher()
	{
		// Unlike PitcherChange there is no Challenge gate, no fatigue test and no check of the
		// current pitcher's slot. A slot is always chosen and passed to ChangePitcher.
		AISimulationManager simulator = GlobalData.m_PlayData.AIsimulator;
		BPLAYER_RP_SLOT slot = BPLAYER_RP_SLOT.eBRPS_CHASE;
		int scoreDiff = simulator.CompareScore();

		if( simulator.m_InningType != INNING_TYPE.eIT_TOP )
		{
			scoreDiff *= -1;
		}

		// Mirrors the slot order in PitcherChange, but each later match overwrites the earlier
		// one, so the last rule that applies decides the slot. When nothing applies, CHASE is
		// used. As in PitcherChange, scoreDiff is flipped in the bottom half.
		if( simulator.m_Inning <= 5 && scoreDiff > 0 )
			slot = BPLAYER_RP_SLOT.eBRPS_WIN;
		if( simulator.m_Inning == 10 && scoreDiff == 0 )
			slot = BPLAYER_RP_SLOT.eBRPS_WIN;
		if( scoreDiff > 3 )
			slot = BPLAYER_RP_SLOT.eBRPS_WIN;
		if( scoreDiff <= 0 && scoreDiff >= -2 )
			slot = BPLAYER_RP_SLOT.eBRPS_CHASE;
		if( scoreDiff < -3 )
			slot = BPLAYER_RP_SLOT.eBRPS_LOSE;

		// Example: inning 9, one out, holdOutCount 2. Then 3-1=2 ≥ 2 sets CLOSER, and none of the
		// later inning rules match inning 9, so CLOSER stands. In an eleventh-inning tie, CLOSER
		// can be set here and then replaced by WIN_AC below.
		if( simulator.m_Inning >= 9 )
		{
			int holdOutCount = m_AIPlayerManager.GetHoldConditionOutCount( simulator.m_Team[1].m_Score, simulator.m_Team[0].m_Score );

			if( 3 - simulator.m_OutCount >= holdOutCount )
				slot = BPLAYER_RP_SLOT.eBRPS_CLOSER;
		}

		// Example: inning 8 with scoreDiff 2. None of the score rules above match, so CHASE is
		// still set, and this rule changes it to SETTUP.
		if( simulator.m_Inning == 8 && scoreDiff <= 3 && scoreDiff > 0 )
			slot = BPLAYER_RP_SLOT.eBRPS_SETTUP;
		if( simulator.m_Inning == 12 && scoreDiff == 0 )
			slot = BPLAYER_RP_SLOT.eBRPS_SETTUP;
		if( simulator.m_Inning == 6 || simulator.m_Inning == 7 )
		{
			if( scoreDiff <= 3 && scoreDiff > 0 )
				slot = BPLAYER_RP_SLOT.eBRPS_WIN_AC;
		}
		if( simulator.m_Inning == 11 && scoreDiff == 0 )
			slot = BPLAYER_RP_SLOT.eBRPS_WIN_AC;

		return ChangePitcher( slot );
	}

    /// <summary>
    /// 해당 구원 슬롯(없으면 가장 체력이 많은 투수)으로 투수 교체
    /// </summary>
    /// <param name="slot">구원 슬롯</param>
	private bool ChangePitcher( BPLAYER_RP_SLOT slot )
	{
		bool bFound = false;
		int nSubIndex = 0;
		AIPlayer subPitcher = null;
		AIPlayer currentPitcher = m_AIPlayerManager.GetPitcher();

		// The sub pitcher stored at the slot's index is tried first.
		subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( (int)slot );

		if( subPitcher != null )
		{
			// The slot pitcher is used only if he hasn't appeared today (GAMES is 0) and has at
			// least 30% stamina.
			if( subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) == 0
				&& subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate( false ) >= 0.3f )
			{
				bFound = true;
				nSubIndex = (int)slot;
			}

			// If the slot pitcher can't go but the current pitcher already holds this slot with
			// any stamina left, he stays and nobody else is searched.
			if( !bFound
				&& currentPitcher.m_AIPlayerData.m_ReliefSlot == slot
				&& currentPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate( false ) > 0f )
			{
				return false;
			}
		}

		if( !bFound )
		{
			AIPlayer bestPitcher = null;
			float fBestStamina = 0f;
			int nBestIndex = 0;

			// Fallback: among sub indices 0 to 4, the unused pitcher with a real card and the most
			// stamina is picked.
			for( int i = 0; i <= 4; i++ )
			{
				// The requested slot is skipped only after a candidate has been found, so an
				// earlier index can win before it is reached.
				if( i == (int)slot && bestPitcher != null )
					continue;

				subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( i );

				if( subPitcher != null
					&& subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0u
					&& subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) == 0 )
				{
					float fStamina = 0f;

					// Season mode compares league stamina; other modes compare current stamina.
					if( GlobalData.m_PlayData.mode == E_GAME_MODE.Season )
						fStamina = subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina();
					else
						fStamina = subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStamina();

					// Because fBestStamina starts at 0 and the test is strict, a candidate with
					// zero stamina is never picked. On ties the lower index wins.
					if( fStamina > fBestStamina )
					{
						bestPitcher = subPitcher;
						fBestStamina = fStamina;
						nBestIndex = i;
					}
				}
			}

			// Index 5 is tried only when indices 0 to 4 gave nobody, and its stamina isn't
			// compared.
			if( bestPitcher == null )
			{
				subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( 5 );

				if( subPitcher != null
					&& subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0u
					&& subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) == 0 )
				{
					bestPitcher = subPitcher;
					nBestIndex = 5;
				}
			}

			if( bestPitcher != null )
			{
				bFound = true;
				nSubIndex = nBestIndex;
			}
		}

		if( bFound )
		{
			// The pitcher is fetched again by index, because subPitcher may still hold the last
			// one the loop looked at.
			subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( nSubIndex );
			// Cleared before completing the change, so the change is not handled as a button
			// change.
			m_bChangePitcherByBtn = false;
			OnPitcherChangeComplateButton( subPitcher );
			// The requested slot is stored even when the pitcher came from the fallback. Later
			// "already in this slot" tests in PitcherChange then see it.
			subPitcher.m_AIPlayerData.m_ReliefSlot = slot;

			// Sets the tired-pitcher motion flag that matches the current play type.
			if( m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
			{
				m_HDLHitScene.m_bEnablePitcherTiredMotion = true;
			}
			else if( m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
			{
				m_HDLHitScene.m_bEnablePitcherTiredMotionAI = true;
			}
			return true;
		}

		return false;
	}

    /// <summary>
    /// AI 대타 기용 판단
    /// </summary>
	private bool BatterChange()
	{
		// In Challenge mode the challenge manager can forbid pinch hitters.
		if( GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge && !GlobalData.m_PlayData.challengeMgr.IsEnableChangeBatter() )
		{
			return false;
		}

		AISimulationDataReader simData = GlobalData.GetLevelManager().m_AISimulationData;

		// No pinch hitter before the inning given in the simulation data.
		if( GlobalData.m_PlayData.AIsimulator.m_Inning < simData.GetData( AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING ) )
		{
			return false;
		}

		AIPlayer pitcher = m_AIPlayerManager.GetPitcher();
		AIPlayer hitter = m_AIPlayerManager.GetHitter();
		bool bNeedChange = false;

		// A change is wanted with runners in scoring position, or from the eighth inning when the
		// current hitter already has a hit today.
		if( m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() )
		{
			bNeedChange = true;
		}
		else if( hitter.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits() > 0 && GlobalData.m_PlayData.AIsimulator.m_Inning >= 8 )
		{
			bNeedChange = true;
		}

		if( !bNeedChange )
		{
			return false;
		}

		bool bLeftPitcher = false;
		// Both the LTLH and LTRH hands count as a left-handed pitcher here; that choice decides
		// whether the LP or RP stats are compared.
		if( pitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH
			|| pitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH )
		{
			bLeftPitcher = true;
		}

		float fHitterStat = 0f;
		float fCandidateStat = 0f;
		// A candidate must be able to play the hitter's current defensive position, so the field
		// stays covered after the swap.
		BPLAYER_DEF_POSITION defensePosition = (BPLAYER_DEF_POSITION)hitter.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
		AIPlayer bestBatter = null;
		float fBestStat = 0f;
		int nBestIndex = 0;

		for( int i = 0; i < 6; i++ )
		{
			AIPlayer candidate = m_AIPlayerManager.m_AttackTeam.GetSubBatter( i );

			// Bench players who already played today, or can't play that position, are skipped.
			if( candidate == null
				|| candidate.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) != 0
				|| !Utility.CheckPositionDefence( defensePosition, candidate.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterPositionID() ) )
			{
				continue;
			}

			if( bLeftPitcher )
			{
				fHitterStat = hitter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
				fCandidateStat = candidate.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
			}
			else
			{
				fHitterStat = hitter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();
				fCandidateStat = candidate.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();
			}

			// The candidate must beat the hitter's stat times the revision factor and the best so
			// far. Example: hitter 60 with factor 1.1 needs above 66; candidates at 70 and 68
			// leave 70 as the pick.
			if( fCandidateStat > fHitterStat * GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION )
				&& fCandidateStat > fBestStat )
			{
				bestBatter = candidate;
				fBestStat = fCandidateStat;
				nBestIndex = i;
			}
		}

		if( bestBatter == null )
		{
			return false;
		}

		m_bChangeBatterByBtn = false;

		// IDs are captured before ChangeBatter, because GetHitter returns the new batter
		// afterwards.
		uint outUniqueID = m_AIPlayerManager.GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
		uint outCardID = m_AIPlayerManager.GetHitter().GetCardID();
		uint inUniqueID = bestBatter.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
		uint inCardID = bestBatter.GetCardID();

		try
		{
			if( m_AIPlayerManager.ChangeBatter( bestBatter ) )
			{
				m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
				m_AIPlayerManager.InitilaizeResetHitter();
				m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

				AISimulationTeam teamData = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();
				// The incoming batter's lineup index locates the team-data entry of the player he
				// replaces.
				int lineupIndex = m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( bestBatter );
				AISimulationPlayer outPlayer = teamData.m_BatterLineup[ lineupIndex ];

				// 라인업과 후보를 맞바꾸고 기록/수비위치/타순을 이어받는다
				teamData.m_BatterLineup[ lineupIndex ] = teamData.m_BatterSub[ nBestIndex ];
				AISimulationPlayer inPlayer = teamData.m_BatterLineup[ lineupIndex ];

				// GAMES is set to 1, so the candidate filter above won't offer this player again.
				inPlayer.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
				// The newcomer's play order follows the replaced player's. He also inherits that
				// player's defensive position and batting order.
				inPlayer.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = outPlayer.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
				inPlayer.GetPlayerCardInfo().SetCurrGameDefensePosition( outPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition() );
				inPlayer.GetPlayerCardInfo().SetCurrGameBattingOrder( outPlayer.GetPlayerCardInfo().GetCurrGameBattingOrder() );
				inPlayer.m_DefensePosition = outPlayer.m_DefensePosition;
				// The replaced player takes the bench slot the newcomer left, so the lineup and
				// bench keep the same sizes.
				teamData.m_BatterSub[ nBestIndex ] = outPlayer;

				m_HDLHitScene.m_PlayerBatter.CalcAIStat();
				Debug.Log( "HDLSceneManager BatterChange Success" );
				// Saves the game, then starts the new batter's entry scene.
				SaveOnGameData();
				m_HDLHitScene.StartBatterAdmission();

				// In league play the server gets the change, then fresh records for both teams.
				if( m_LevelManager.m_bDevelopNetLeague )
				{
					_REQ_LEAGUE_ONGAME_CHANGE_PLAYER( eLEAGUE_NOTIFY_PLAYERCHANGE.eLEAGUE_NOTIFY_PLAYERCHANGE_TYPE_LINEUP, outUniqueID, outCardID, inUniqueID, inCardID );
					_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_VISITOR );
					_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_HOME );
				}
			}
		}
		catch( Exception ex )
		{
			GlobalData.GetLevelManager().ReportLogFile( "---- HDLSceneManager BatterChange ---" );
			GlobalData.GetLevelManager().ReportLogFile( ex );
		}

		// Returns true whenever a candidate was picked. The result of ChangeBatter and a logged
		// exception don't change it.
		return true;
	}

	#endregion

	#region 타자버프아이템
	
	//------타자,투수 버프 아이템------

	/// <summary>
    /// 타율 버프 버튼 클릭(exec)
    /// </summary>
	private void OnBatterBuff1Button()
	{
		// Each buff button passes one fixed buff type; all checks and the request happen in
		// OnBuffButton.
		OnBuffButton( eBUFF_TYPE.eBT_BATTER_CONTACT );
	}

    /// <summary>
    /// 파워 버프 버튼 클릭(exec)
    /// </summary>
	private void OnBatterBuff2Button()
	{
		OnBuffButton( eBUFF_TYPE.eBT_BATTER_POWER );
	}

    /// <summary>
    /// 스피드 버프 버튼 클릭(exec)
    /// </summary>
	private void OnBatterBuff3Button()
	{
		OnBuffButton( eBUFF_TYPE.eBT_BATTER_SPEED );
	}

    /// <summary>
    /// 첫루 진루 버프 버튼 클릭(exec)
    /// </summary>
	private void OnBatterBuff4Button()
	{
		OnBuffButton( eBUFF_TYPE.eBT_RUNNER_SPEED );
	}

    /// <summary>
    /// 투수 스피드 버프 버튼 클릭(exec)
    /// </summary>
	private void OnPitcherBuff1Button()
	{
		OnBuffButton( eBUFF_TYPE.eBT_PITCHER_SPEED );
	}

    /// <summary>
    /// 투수 제구 버프 버튼 클릭(exec)
    /// </summary>
	private void OnPitcherBuff2Button()
	{
		OnBuffButton( eBUFF_TYPE.eBT_PITCHER_CONTROL );
	}

    /// <summary>
    /// 투수 정신력 버프 버튼 클릭(exec)
    /// </summary>
	private void OnPitcherBuff3Button()
	{
		OnBuffButton( eBUFF_TYPE.eBT_PITCHER_SPIRIT );
	}


    /// <summary>
    /// 투수 수비력 버프 버튼 클릭(exec)
    /// </summary>
	private void OnPitcherBuff4Button()
	{
		OnBuffButton( eBUFF_TYPE.eBT_DEFENDER_STAT );
	}

    /// <summary>
    /// 버프 버튼 입력
    /// </summary>
    /// <param name="type">버프의 타입</param>
	private void OnBuffButton( eBUFF_TYPE type )
	{
        // Buffs can only be bought while a batter or pitcher is entering.
        if( m_HDLHitScene.m_SceneState.GetSceneState() != (byte)PITCHER_SCENESTATE.ePS_BATTER_ADMISSION
            && m_HDLHitScene.m_SceneState.GetSceneState() != (byte)PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION
            ) return;

		
		// A buff request is already waiting for its answer, so a second press is dropped.
		if( m_bBuffPacketLock.Active )
		{
			return;
		}


        AISimulationManager simulator = GlobalData.m_PlayData.AIsimulator;

        // A buff type already active for the player's team can't be bought again.
        if( simulator.GetMyTeamBuffValue( type ) > 0 )
            return;

        BGameBuffTBL pGameBuffTBL = m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_GAME_BUFF_TBL ) as BGameBuffTBL;
        BGameBuff buffTable = null;

        
        // A buff type missing from the table is ignored. If cash is below the cost, the charge
        // offer opens and no request is sent.
        if (pGameBuffTBL.FindFromTBL((uint)type, out buffTable))
        {
            if (m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash < buffTable.m_Cost)
            {
                // The player's current cash fills the message; OK opens the star charge, Cancel
                // calls CloseStarChargePopup.
                string desc = String.Format(BCommonStringTBL.GetStringG(220548u), m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash);

                GameUI.ActiveOKCancelPopup(true, string.Empty, desc, this, "OpenStarChargePopup",
                "CloseStarChargePopup",
                string.Empty, string.Empty, false, false);

                return;
            }
        }
        else
            return;
        
		
		// Season games on the league network use the league buff request with a uint ID. Every
		// other case sends the plain game-buff request with a byte ID.
		if( m_LevelManager.m_bDevelopNetLeague )
        {
			if( GlobalData.m_PlayData.mode == E_GAME_MODE.Season )
            {
                _REQ_LEAGUE_ONGAME_BUFF( (uint)type );
            }
			else 
            {
                _REQ_GAME_BUFF( (byte)type );
            }
		}
        else
        {
            _REQ_GAME_BUFF( (byte)type );
        }
	}

    #endregion


	#region 경기 버프 예외처리
	public void OpenStarChargePopup()
	{
		// Closes the open OK/Cancel popup before opening the star charge screen.
		GameUI.ActiveOKCancelPopup(false, 
		                            string.Empty, 
		                            string.Empty, 
		                            null,
		                            string.Empty,
		                            string.Empty,
		                            string.Empty, 
		                            string.Empty, false, false);

		m_LevelManager.OnStarChargePopup( true );
	}

    public void OpenGoldChargePopup()
    {
        GameUI.ActiveOKCancelPopup( false,
                                    string.Empty,
                                    string.Empty,
                                    null,
                                    string.Empty,
                                    string.Empty,
                                    string.Empty,
                                    string.Empty, false, false );

        m_LevelManager.OnGoldChargePopup( true );
    }

    public void PaymentEnd()
    {
        // Only Battle mode follows payment with the gold charge screen.
        switch( GlobalData.m_PlayData.mode )
        {
            case E_GAME_MODE.Battle:
                {
                    OpenGoldChargePopup();
                }
                break;
        }
    }

    public void CloseStarChargePopup()
    {
        GameUI.ActiveOKCancelPopup(  false, 
                                    string.Empty, 
                                    string.Empty, 
                                    null,
                                    string.Empty,
                                    string.Empty,
                                    string.Empty, 
                                    string.Empty, false, false);

        // After the offer is declined in Battle mode, the inning alarm shows under network auto
        // intervention; otherwise intervention is triggered.
        switch( GlobalData.m_PlayData.mode )
        {
            case E_GAME_MODE.Battle:
                {
                    if (m_bNetworkAutoIntervention)
                    {
                        if( m_UITextBroadCast != null )
                        {
                            m_UITextBroadCast.ShowNetworkInningAlarmMsgBox(true);
                        }
                    }
                    else if( m_UITextBroadCast != null )
                    {
                        m_UITextBroadCast.Button_Intervention();
                    }
                }
                break;
        }
    }
	#endregion

	
	// 버프 패킷락
	
	public bool UpdateBuffPaketWait()
	{
		// Adds frame time to the lock's timer while the lock is active.
		if( m_bBuffPacketLock != null && m_bBuffPacketLock.Active )
		{
			m_bBuffPacketLock.Time += Time.smoothDeltaTime;
			
			// After five seconds without an answer, the lock and loading UI are cleared and a
			// failure popup appears whose OK calls CancelBuff.
			if( m_bBuffPacketLock.Time > 5.0f )
			{
				m_bBuffPacketLock.Active = false;
				GameUI.ActiveLoadingUI(false, string.Empty);
						
				GameUI.ActiveOKPopup( true, 
				                  BCommonStringTBL.GetStringG(220738u), 
				                  this, 
				                  "CancelBuff", 
				                  40u,
				                  string.Empty,
				                  false);
				m_bBuffFailMessage = true;

			}
	
			// True means a buff request was still pending when this call began, including the call
			// that times it out.
			return true;
		}
		
		return false;
	}

    /// <summary>
    /// 버프실패 팝업 확인버튼 클릭
    /// </summary>
	public void CancelBuff()
	{
		// Closes the failure popup and clears the failure-message flag set by the timeout.
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40u, string.Empty, false);
		m_bBuffFailMessage = false;
	}

	// 버프 패킷락

    void OnDrawGizmos()
    {
        // Editor gizmos: player manager first, then the strike zone, then the hit scene.
        if (m_AIPlayerManager != null)
        {
            m_AIPlayerManager.OnDrawGizmos();
        }
        
        if( m_LevelManager != null )
        {
            float width = m_LevelManager.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
            float heigth = m_LevelManager.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
            // X starts at minus half the zone width. Y is zone width plus zone height. The four
            // lines join that corner to the opposite corner at x plus width and y at zone height.
            width = m_LevelManager.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH ) * 0.5f * -1; 
            heigth += m_LevelManager.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );

            Vector2 pos = new Vector2(width,heigth);

            Vector2 end = new Vector2( pos.x + m_LevelManager.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH ), m_LevelManager.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT ));

            Gizmos.color = Color.blue;
            Gizmos.DrawLine(    new Vector3(pos.x, pos.y, -0.05f),
	                            new Vector3(end.x, pos.y, -0.05f));
            Gizmos.DrawLine(    new Vector3(pos.x, pos.y, -0.05f),
                                new Vector3(pos.x, end.y, -0.05f));
            Gizmos.DrawLine(    new Vector3(pos.x, end.y, -0.05f),
                                new Vector3(end.x, end.y, -0.05f));
            Gizmos.DrawLine(    new Vector3(end.x, pos.y, -0.05f),
                                new Vector3(end.x, end.y, -0.05f));
        }

        if (m_HDLHitScene != null)
        {
            Gizmos.color = Color.red;
            // Marks the pitch's final position with a small red sphere on the same z plane as the
            // zone lines.
            Vector3 v = m_HDLHitScene.m_PitchFinalPos;
            v.z = -0.05f;
            Gizmos.DrawSphere(v, 0.01f);

            m_HDLHitScene.OnDrawGizmos();
        }
    }



    /// <summary>
    /// 홈런 연출
    /// 타이밍 체크.
    /// </summary>

    public void PlayHDAnmation()
    {
        m_HDLHitScene.PlayHDAnmation();
    }

    public void PlayHDAnmation(float fInvokeTime)
    {
        // A positive delay schedules the animation by method name; zero or less plays it right
        // away.
        if (fInvokeTime > 0.0f)
        {
            Invoke("PlayHDAnmation",fInvokeTime);
        }
        else
        {
            PlayHDAnmation();
        }
        
    }

    public void OnEnterHomeRunScene()
    {
        m_AIPlayerManager.HomeRunScenePreWork();
    }

    void OnGUI() {
    }
	#region 네트워크
	private void _REQ_GAME_BUFF( byte btBuffUID )
	{
		// The lock is set before sending. The A_GAME_BUFF answer or the five-second timeout in
		// UpdateBuffPaketWait clears it.
		m_bBuffPacketLock.Active = true;
		
		GameUI.ActiveLoadingUI( true, string.Empty );
		// The protocol ID, one buff byte and the end marker are written in that order to frame the
		// packet.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_GAME_BUFF );
		NETMANAGER.Write.Serialize( btBuffUID );
		NETMANAGER.Write.SerializeEnd();
	}
    public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
    {
        switch( pType )
        {
            case PROTOCAL_TYPE.A_BATTLE_ENTER_GAME:
                {
                    GameUI.ActiveLoadingUI(false, string.Empty);

                    // Fields must be read in packet order: the result byte, then on success the
                    // point value and the invention gold.
                    byte res = NETMANAGER.Read.ReadByte();

                    if( res == 0 )
                    {
                        int nPoint = NETMANAGER.Read.ReadInt32();
                        // The server's point value is applied only when it is lower than the local
                        // one.
                        if( m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint > nPoint ) {
                            m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
                        }
						GlobalData.m_PlayData.inventionGold = NETMANAGER.Read.ReadInt32();

						if( m_UITextBroadCast != null ) 
						{
							m_UITextBroadCast.UpdateNextEnterPoint();
						}	

                        TBCToPlay();
                    }
                    else if( res == 1 )
                    {
                    }
                }

                break;

			case PROTOCAL_TYPE.A_GAME_BUFF:
				{
					// All four fields are read before the result is checked, so the same bytes are
					// consumed on success and failure.
					byte res = NETMANAGER.Read.ReadByte();
					byte index = NETMANAGER.Read.ReadByte();
	                int cash = NETMANAGER.Read.ReadInt32();
                    int point = NETMANAGER.Read.ReadInt32();

                    if (res == 0)
					{
						m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash = cash;
                        m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint = point;

                        BGameBuffTBL pGameBuffTBL = m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_GAME_BUFF_TBL ) as BGameBuffTBL;  

                        BGameBuff buffTable = null;
                        eBUFF_TYPE type = (eBUFF_TYPE)index;
                        AISimulationManager simulator = GlobalData.m_PlayData.AIsimulator; 
                        
                        if (pGameBuffTBL.FindFromTBL( (uint)type, out buffTable ))
                        {
                            // On success the buff value is stored on the team, then player info,
                            // team AI stats and the saved game are refreshed.
                            simulator.SetMyTeamBuffValue(type, buffTable.m_ValueType, buffTable.m_Value);

                            m_HDLHitScene.SetPlayerInfo();
                            m_AIPlayerManager.UpdateTeamCalcAIStat();
                            SaveOnGameData();
                        }
					}
					else if( res == 1 )
					{
						// Result 1 shows the cash shortage offer with the updated cash figure.
						string body = String.Format( BCommonStringTBL.GetStringG(220548u), m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash );

                        GameUI.ActiveOKCancelPopup(true, string.Empty, body, this, "OpenStarChargePopup",
                                                                        string.Empty,
                                                                        string.Empty, 
                                                                        string.Empty, false, false);
					}

					// The lock and loading UI are released after any result, so buff buttons work
					// again.
					m_bBuffPacketLock.Active = false;
					GameUI.ActiveLoadingUI(false, string.Empty);
				}
				break;

            case PROTOCAL_TYPE.A_LEAGUE_ONGAME_INNING:
                {
                    // League and promotion answers go to their own handlers, which read the rest
                    // of the packet.
                    _ANS_LEAGUE_ONGAME_INNING();
                }
                break;

            case PROTOCAL_TYPE.A_LEAGUE_ONGAME_CHANGE_PLAYER:
                {
                    _ANS_LEAGUE_ONGAME_CHANGE_PLAYER();
                }
                break;

            case PROTOCAL_TYPE.A_LEAGUE_ONGAME_PLAYTYPE_CHANGE:
                {
                    _ANS_LEAGUE_ONGAME_PLAYTYPE_CHANGE();
                }
                break;

            case PROTOCAL_TYPE.A_LEAGUE_ONGAME_ENTER:
                {
                    _ANS_LEAGUE_ONGAME_ENTER();
                }
                break;

			case PROTOCAL_TYPE.A_LEAGUE_ONGAME_BUFF:
				{
					_ANS_LEAGUE_ONGAME_BUFF();
				}
				break;

            case PROTOCAL_TYPE.A_PROMOTION_PLAY_END:
                {
                    ANS_PROMOTION_PLAY_END();
                }
                break;

        }
    }

    public void OnConnectServer() 
    {

    }
	
    public void OnDisconnectServer() 
    {
        // Disconnects are only logged here; the scene's state is left as it is.
        GlobalData.GetLevelManager().ReportLogFile("---- HDLSceneManager OnDisconnectServer ---");
    }
	#endregion
}
