/*
 * Keeps the batting and pitching records of a simulated game and works out its win, loss and hold
 * pitchers. CalcHitterRecord reads the hitter's m_hitResult and sends it to the matching Add*
 * recorder. After each result that makes an out, it runs PitcherStateCheckOutCount, then resets
 * the result to none. AddRuns and AddRBI store the scoring runner and the run-driving batter in
 * m_PitcherInfo, and PitcherStateCheckScore uses them to assign the loss, win, blown save and
 * winning-hit batter. CheckHoldCondition sets an out threshold on the current pitcher, and both
 * checkers read it when deciding holds. The rest are thin wrappers that add runners and reach the
 * judge, camera and name-card managers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public partial class AIPlayerManager
{
	/// <summary>
	/// Advances the batting order first so that GetBatterNextLineUP returns the new lineup slot.
	/// The new runner's m_OnBasePitcher is set to the current pitcher so that AddRuns charges a
	/// later run to this pitcher.
	/// </summary>
	public void TOOLAddRunner(AIATK_PLAYER_ROLE aiPlayerRole)
	{
		m_AttackTeam.SetNextBatterOrder();
		CreateAtkPlayer((int)m_AttackTeam.GetBatterNextLineUP(), aiPlayerRole);
		
		AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(aiPlayerRole);
		if (aiPlayer != null)
			aiPlayer.m_OnBasePitcher = GetPitcher();
		
		AdjustRunnerPos(false);
		m_BaseRunnerManager.m_isCalc = false;
	}
	
	/// <summary>
	/// Places the lineup player with this UID on the given base role. A UID of zero is ignored.
	/// </summary>
	public void AddRunner(uint playerUID, AIATK_PLAYER_ROLE aiPlayerRole)
	{
		if ( playerUID == 0 ) 		//Tool에서 Action단위로 들어오기 때문에
			return;
		
		int nIndex = m_AttackTeam.GetBatterCurrLineUP(playerUID);		
		CreateAtkPlayer(nIndex, aiPlayerRole);

		AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(aiPlayerRole);
		if (aiPlayer != null) {
			aiPlayer.ActivePersonalEquip(false);
			// The shadow is applied unless the ball is in foul status.
			if (m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
			{
				aiPlayer.ApplyPJShadow();
			}
			// aiPlayer is initialized only when the role lookup above found it.
			aiPlayer.Initialize(this);
		}
		AdjustRunnerPos(false);
	}
	
	////  AI Calc ////
	
	// hit singles
	public void AddHitSingles()
	{
		// During base-on-balls status the hit recorders do nothing, because the walk is recorded
		// by AddBalls.
		if (m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
			return;
		
		SetNextBatterOrder();
		
		// When the preceding runner was forced out, the batter gets an at-bat but no hit, and the
		// pitcher's strength and hit count are left unchanged.
		if (m_BattingInfo.m_PrecedenceRunnerForceOut)	//Runner 선출
		{
			m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			
			BatterLog();
			
			return;
		}
		
		// The pitcher's strength is adjusted for the hit before the team, batter and pitcher hit
		// totals are raised.
		GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, true);
		m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter1B();
		GetPitcher().m_AIPlayerData.AddPitcherHit();
		
		BatterLog();
	}
	
	// hit doubles
	public void AddHitDoubles()
	{
		// Same flow as AddHitSingles, but it credits the batter with a double.
		if (m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
			return;
		
		SetNextBatterOrder();
		
		if (m_BattingInfo.m_PrecedenceRunnerForceOut)	//Runner 선출
		{
			m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			
			BatterLog();
			
			return;
		}
		
		GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, true);
		m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter2B();
		GetPitcher().m_AIPlayerData.AddPitcherHit();
		
		BatterLog();
	}

	// hit triples
	public void AddHitTriples()
	{
		// Same flow as AddHitSingles, but it credits the batter with a triple.
		if (m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
			return;
		
		SetNextBatterOrder();
		
		if (m_BattingInfo.m_PrecedenceRunnerForceOut)	//Runner 선출
		{
			m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			
			BatterLog();
			
			return;
		}
		
		GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, true);
		m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter3B();
		GetPitcher().m_AIPlayerData.AddPitcherHit();
		
		BatterLog();
	}
	
	// hit home run
	public void AddHitHomerun()
	{
		// Unlike the other hits, a home run has no walk-status or forced-runner check and always
		// counts as a hit.
		SetNextBatterOrder();
		
		GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN, true);
		m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterHR();
		GetPitcher().m_AIPlayerData.AddPitcherHR();
		
		BatterLog();
	}

	// Sacrifice Fly
	public void AddSacrificeFly()
	{
		// A sacrifice fly gives the batter an at-bat and a sacrifice-fly mark, and the pitcher an
		// out.
		SetNextBatterOrder();
		
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSFly();
		
		GetPitcher().m_AIPlayerData.AddPitcherOut();
		BatterLog();
	}

	// Sacrifice Bunt
	public void AddSacrificeBunt()
	{
		SetNextBatterOrder();
		
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSBunt();
		
		GetPitcher().m_AIPlayerData.AddPitcherOut();
		BatterLog();
	}
	
	// base on balls(four balls)
	public void AddBalls()
	{
		SetNextBatterOrder();
		
		// Storing the pitcher on the walked batter lets AddRuns charge a later run by this batter
		// to the pitcher who issued the walk.
		m_BattingInfo.m_Hitter.m_OnBasePitcher = GetPitcher();
		m_BattingInfo.m_Hitter.m_TeamManager.AddBall();
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBB();
		GetPitcher().m_AIPlayerData.AddPitcherBB();
		
		BatterLog();
	}
	
	// strikeout
	public void AddStrikeOut()
	{
		SetNextBatterOrder();
		
		// The pitcher is credited with both a strikeout and an out.
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSO();
		
		GetPitcher().m_AIPlayerData.AddPitcherSO();
		GetPitcher().m_AIPlayerData.AddPitcherOut();
		BatterLog();
	}
	// hitter's out
	public void AddHitterOut()
	{
		if (m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
			return;

		// If the hitter passed a base before being put out, that base is recorded as a hit and the
		// pitcher gets an out. For example, reaching second and then being put out calls
		// AddHitDoubles and then AddRunnerOut. The hit recorder can still return early in the
		// forced-out case.
		switch (m_BattingInfo.m_Hitter.m_HitterPassBase)
		{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			{
				AddHitSingles();
				AddRunnerOut();
			}
			break;
			
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			{
				AddHitDoubles();
				AddRunnerOut();
			}
			break;
			
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			{
				AddHitTriples();
				AddRunnerOut();
			}
			break;
			
			default: 
			{
				// A forced-out preceding runner makes this a double play, which is recorded for
				// both batter and pitcher.
				if (m_BattingInfo.m_PrecedenceRunnerForceOut) 
				{
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_DOUBLE_PLAY, false, null);
					m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterDoublePlay(GetPitcher().m_AIPlayerData);
				}
				
				// Three forced outs on one play count toward the triple-play challenge, but only
				// in Challenge mode.
				if (m_BattingInfo.m_nForceOutCount == 3)
				{
					if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
					{
						GlobalData.m_PlayData.challengeMgr.UpdateChallenge(E_CHALLENGE_TYPE.eCT_TriplePlay, 1);
					}
				}                               
				
				SetNextBatterOrder();
				
				m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
				
				GetPitcher().m_AIPlayerData.AddPitcherOut();
				
				BatterLog();
			}
			break;
		}
		
	}

	//runner is out
	public void AddRunnerOut()
	{
		GetPitcher().m_AIPlayerData.AddPitcherOut();
	}
	
	public void AddRBI()
	{
		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterRBI();
	}
	
	/// <summary>
	/// If the ball was caught on the fly, the hitter's result is rewritten to sacrifice fly. A
	/// later CalcHitterRecord then records it through AddSacrificeFly, so this must run before that
	/// call.
	/// </summary>
	public void AddRBI(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterRBI();
		
		if (m_BattingInfo.m_FlyCatch)
			m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
	}
	
	public void AddError()
	{
		m_DefenseTeam.GetSimulationTeamData().AddError();
	}
	
	//Run
	public void AddRuns(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterR();
		// The run is charged to the pitcher stored on the runner when he reached base, not to the
		// current pitcher.
		aiPlayer.m_OnBasePitcher.m_AIPlayerData.AddPitcherR();
		
		// On a steal or runner-hold play the current batter did not drive the run in, so the
		// stored RBI batter is left as it was.
		if (m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS && 
				m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
			m_PitcherInfo.m_currRBIBatter = m_AttackTeam.GetBatter();
		m_PitcherInfo.m_currRunRunner = aiPlayer;
		
		// A runner who had to retouch after a catch turns the hitter's result into a sacrifice
		// fly.
		if (aiPlayer.m_bReTouch)
			m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
	}
	
	//Pitching
	public void AddPitchingCount()
	{
		GetPitcher().m_AIPlayerData.AddPitchingCount();
	}
	
	//Steal
	public void AddStealSuccess(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterTrySB();
		aiPlayer.m_AIPlayerData.AddBatterSB();
		
		// In Season mode the updated record is also sent to the league notify manager.
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
		{
			GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(aiPlayer.m_AIPlayerData.GetPlayerCardInfo());
		}
		
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_STEAL_SUCCESS, false, aiPlayer);			
	}
	
	public void AddStealFail(AIPlayer aiPlayer)
	{
		// A failed steal counts as an attempt but not as a stolen base.
		aiPlayer.m_AIPlayerData.AddBatterTrySB();
		
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
		{
			GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(aiPlayer.m_AIPlayerData.GetPlayerCardInfo());
		}
		
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_STEAL_FAIL, false, aiPlayer);
	}

	//Running
	public void AddRunningOut(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddRunningOut();
	}
	
	/// <summary>
	/// Call this once per finished plate appearance. A null hitter records nothing.
	/// </summary>
	public void CalcHitterRecord()
	{
		if (null == m_BattingInfo.m_Hitter)
			return;
		
		// The play count rises only when there is an actual result.
		if (m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_NONE)
			m_HDLSceneManager.AddPlayCount();
		
		switch (m_BattingInfo.m_Hitter.m_hitResult)
		{
			case AI_HIT_RESULT.eAHR_SINGLE :
				AddHitSingles();
				break;
				
			case AI_HIT_RESULT.eAHR_DOUBLE :
				AddHitDoubles();
				break;
				
			case AI_HIT_RESULT.eAHR_TRIPLE :
				AddHitTriples();
				break;
				
			case AI_HIT_RESULT.eAHR_HOMERUN :
				AddHitHomerun();
				break;
				
			case AI_HIT_RESULT.eAHR_BALLS :
				AddBalls();
				break;
				
			case AI_HIT_RESULT.eAHR_STRIKEOUT :
				AddStrikeOut();
				
				PitcherStateCheckOutCount();
				break;
			
			case AI_HIT_RESULT.eAHR_OUT :
				AddHitterOut();
				
				PitcherStateCheckOutCount();
				break;

			case AI_HIT_RESULT.eAHR_SACRIFICE_FLY : 
				AddSacrificeFly();
				
				PitcherStateCheckOutCount();
				break;

			case AI_HIT_RESULT.eAHR_SACRIFICE_BUNT :
				AddSacrificeBunt();
				
				PitcherStateCheckOutCount();
				break;
		}
		
		// Clearing the result means a second call records nothing more for the same plate
		// appearance.
		m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_NONE;
	}
	
	public void BatterLog()
	{
	}
	
	// 아웃카운트가 발생했을 때 체크
	public void PitcherStateCheckOutCount()
	{
		// The starter compared is the home starter in the top half and the away starter in the
		// bottom half, so the defending team's starter is the one checked. The sign of nScore is
		// flipped in the bottom half.
		int nScore = GlobalData.m_PlayData.AIsimulator.CompareScore();
		AIPlayer StartOnPitcher = 
			(GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP) ? 
			m_PitcherInfo.m_HomeStartPitcher : m_PitcherInfo.m_AwayStartPitcher;
		AIPlayer CurrPitcher = m_DefenseTeam.GetPitcher();
		
		if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM)
			nScore *= -1;
		
		// A pitcher who already holds the win needs no further check.
		if (m_PitcherInfo.m_WinPitcher == CurrPitcher)
			return;
				
		if (StartOnPitcher == CurrPitcher) 
		{
			// A starter earns the win only with nScore above zero and at least 15 outs recorded
			// today.
			if (nScore > 0 && CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15) 
				m_PitcherInfo.m_WinPitcher = CurrPitcher;
	    } 
		else 
		{
			// A reliever with at least one out and nScore above zero takes the win if there is
			// none yet, or if the current win belongs to the other team. Otherwise he is added
			// once to the hold list when his outs reach his threshold. For example, a threshold of
			// 3 and 3 outs today gives a hold.
			if (CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 &&
				nScore > 0) 
			{
				if (m_PitcherInfo.m_WinPitcher == null)
				{
					m_PitcherInfo.m_WinPitcher = CurrPitcher;
				}
				else if (m_PitcherInfo.m_WinPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() != CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
				{
					m_PitcherInfo.m_WinPitcher = CurrPitcher;
				}
				else if (CurrPitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && 
							CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= CurrPitcher.m_AIPlayerData.m_HoldConditionOutCount
							&& m_PitcherInfo.m_HoldPitcher.IndexOf(CurrPitcher) == -1)
				{
					m_PitcherInfo.m_HoldPitcher.Add(CurrPitcher);
				}		
			}
		}		
	}
	
	// 득점이나 무승부 상황이 발생했을 때 체크
	public void PitcherStateCheckScore()
	{
		// Nothing is done until AddRuns has recorded a scoring runner.
		if (m_PitcherInfo.m_currRunRunner == null)
			return;
			
		int nScore = GlobalData.m_PlayData.AIsimulator.CompareScore();
		
		// A tie clears win, loss and winning-hit batter. The pitcher who let the runner on gets a
		// blown save if he had a hold threshold, and both he and the current pitcher lose any
		// hold.
		if (nScore == 0) 
		{
			m_PitcherInfo.m_WinPitcher = null;
			m_PitcherInfo.m_LosePitcher = null;
			
			if (m_PitcherInfo.m_currRunRunner.m_OnBasePitcher != null)
			{
				if (m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.m_HoldConditionOutCount > 0)
					m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.AddPitchingBS();
					
				m_PitcherInfo.m_HoldPitcher.Remove(m_PitcherInfo.m_currRunRunner.m_OnBasePitcher);
				m_PitcherInfo.m_HoldPitcher.Remove(GetPitcher());
			}
			
			m_WinningHitBatter = null;
			return;
		}

		AIPlayer StartOnPitcher = null;
		AIPlayer CurrPitcher = null;
		
		// Unlike PitcherStateCheckOutCount, this uses the batting team's starter and current
		// pitcher: team 0 in the top half and team 1 in the bottom. nScore above zero therefore
		// means the scoring side leads.
		if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP) 
		{
			nScore *= -1;
			StartOnPitcher = m_PitcherInfo.m_AwayStartPitcher;
			CurrPitcher = m_TeamManager[0].GetPitcher();
		} 
		else if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			StartOnPitcher = m_PitcherInfo.m_HomeStartPitcher;
			CurrPitcher = m_TeamManager[1].GetPitcher();
		}
		
		
		if (nScore > 0) 
		{
			// The pitcher who let the scoring runner reach base takes the loss, through
			// SetLosePitcher's team rule.
			SetLosePitcher(m_PitcherInfo.m_currRunRunner.m_OnBasePitcher);
		}
		
		// The first RBI batter after the last tie is kept as the winning-hit batter until the next
		// tie clears it.
		if (m_WinningHitBatter == null && m_PitcherInfo.m_currRBIBatter != null)
		{
			m_WinningHitBatter = m_PitcherInfo.m_currRBIBatter;
		}
				
		if (m_PitcherInfo.m_WinPitcher == CurrPitcher)
			return;
				
		// Same starter and reliever rules as PitcherStateCheckOutCount, applied here to the
		// batting team's pitchers.
		if (StartOnPitcher == CurrPitcher) 
		{
			if (nScore > 0 && CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15) 
				m_PitcherInfo.m_WinPitcher = CurrPitcher;
	    } 
		else 
		{
			if (CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 &&
				nScore > 0) 
			{
				if (m_PitcherInfo.m_WinPitcher == null)
				{
					m_PitcherInfo.m_WinPitcher = CurrPitcher;
				}
				else if (m_PitcherInfo.m_WinPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() != CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
				{
					m_PitcherInfo.m_WinPitcher = CurrPitcher;
				}
				else if (CurrPitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && 
						CurrPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= CurrPitcher.m_AIPlayerData.m_HoldConditionOutCount
						&& m_PitcherInfo.m_HoldPitcher.IndexOf(CurrPitcher) == -1)
				{
					m_PitcherInfo.m_HoldPitcher.Add(CurrPitcher);
				}
			}
		}		
	}
	
	/// <summary>
	/// A null pitcher is ignored. An existing loser is replaced only by a pitcher from the other
	/// team, so runs by the same team keep the first pitcher charged.
	/// </summary>
	public void SetLosePitcher(AIPlayer runPitcher)
	{
		if (runPitcher == null)
			return;
		
		if (m_PitcherInfo.m_LosePitcher == null)
		{
			m_PitcherInfo.m_LosePitcher = runPitcher;
		}
		else if (m_PitcherInfo.m_LosePitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() != runPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
		{
			m_PitcherInfo.m_LosePitcher = runPitcher;
		}
	}

	// judge motion.
	public void InitializeJudgeMotion(PLAYER_MOTION_TYPE ePMType)
	{
		m_JudgeManager.JudgeMotionforAll(ePMType);
	}
	
	#region player
	public void ActiveNameCard(bool bActive)
	{
		m_AttackTeam.ActiveNameCard(bActive);
		m_DefenseTeam.ActiveNameCard(bActive);
	}
	
	public void ClearAttrText()
	{
		m_AttackTeam.ClearAttrText2Attack();
		m_DefenseTeam.ClearAttrText2Defense();
	}
	#endregion // player

	#region judge
	
	//홈런일 때 홈심판 다시 메인 카메라 밑 대각선 위치로 가게 함.
	public void RepositionHomeJudge()
	{
		m_JudgeManager.RepositionHomeJudge();
	}
	#endregion // judge

	#region Camera related process
	public void ActiveHomeInCamera(AIPlayer aiPlayer)
	{
		m_HDLSceneManager.ActiveHomeInCamera(aiPlayer);
	}
	
	public void CheckActiveBroadCastCamera(AIPlayer aiPlayer)
	{
		m_HDLSceneManager.CheckActiveBroadCastCamera(aiPlayer);
	}
	#endregion // broadcast camera
		
	#region hold
	public void CheckHoldCondition(int homeTeamScore, int awayTeamScore)
	{
		// The threshold is stored on the current pitcher, where both state checkers read it.
		GetPitcher().m_AIPlayerData.m_HoldConditionOutCount = GetHoldConditionOutCount(homeTeamScore, awayTeamScore);
	}
	
	/// <summary>
	/// Returns the outs a pitcher needs for a hold, with the lead taken from the defending team's
	/// side in each half. A lead within base runners plus 2 needs 1 out, a lead up to 3 needs 3,
	/// and a larger lead needs 9. For example, a lead of 4 with 2 runners gives 1, a lead of 3 with
	/// none gives 3, and a lead of 5 with none gives 9. No lead gives 0, so no hold is tracked.
	/// </summary>
	public int GetHoldConditionOutCount(int homeTeamScore, int awayTeamScore)
	{
		int leadScore = 0;
		
		switch (GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			case INNING_TYPE.eIT_BOTTOM :
				leadScore = awayTeamScore - homeTeamScore;
				break;
		
			case INNING_TYPE.eIT_TOP :
				leadScore = homeTeamScore - awayTeamScore;
				break;
		}
		
		if (leadScore > 0)
		{
			int runnerCount = m_BaseRunnerManager.GetBaseRunnerCount();
			
			if (runnerCount+2 >= leadScore)
				return 1;
			
			if (leadScore <= 3)
				return 3;
			else 
				return 9;
		
		}
		
		return 0;
	}
	#endregion
}
