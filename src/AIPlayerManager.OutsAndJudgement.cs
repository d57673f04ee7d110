/*
 * Resolves what happens to runners when AI fielders and runners report events: forced advances on
 * a walk, force outs, tag outs, tag-up returns, umpire safe and out calls, and runs scored.
 * ReportJudgePlayer is the entry point; it sends each report to AttackerForceOut,
 * RunnerBoundenReturnOut, JudgePlay or the scoring path. m_BaseRunnerManager holds the attackers
 * by role, and the loops cast indices 0 to 3 to AIATK_PLAYER_ROLE. m_BattingInfo collects the hit
 * result, RBI and force-out data. m_AIBallStatus and m_bRunnerHoldThrow decide whether a base
 * event is a ground-ball force play or a pickoff or steal play. Each out runs the same steps:
 * RunnerOut, OutProcess, RemoveFromMinimap, an umpire call through m_JudgeManager, then
 * AddOutCount and commentary.
 */
using UnityEngine;

public partial class AIPlayerManager
{
	//////////////////////////////////////////////////////////////////////////
	public void AdjustRunnerPosBaseOnBalls()
	{
		// Walks the forced-advance chain from the hitter outward. curAIBase holds the base the
		// previous runner was pushed to, and a runner moves only if that base is his own. Example:
		// with a hitter and only a second runner, the hitter goes to 1B and curAIBase stays TO_1B.
		// The second runner is then not forced, so he stays put.
		AIPlayer tmpPlayer = null;
		AI_BASE_RUNNING curAIBase = AI_BASE_RUNNING.eABR_NONE;
		
		tmpPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		if (tmpPlayer != null)
		{
			// The hitter is placed directly at the first-base position; no run animation is
			// started here.
			curAIBase = AI_BASE_RUNNING.eABR_TO_1B;
			tmpPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
			tmpPlayer.SetPosition(m_Base1st.transform.position);
		}
		
		tmpPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		// The first runner moves only when the hitter was pushed onto first. curAIBase is TO_1B
		// only if a hitter exists.
		if ((tmpPlayer != null) && 
			(curAIBase == AI_BASE_RUNNING.eABR_TO_1B))
		{
			curAIBase = AI_BASE_RUNNING.eABR_TO_2B;
			tmpPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			tmpPlayer.SetPosition(m_Base2st.transform.position);
		}
		
		tmpPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
		if (tmpPlayer != null)
		{
			if (curAIBase == AI_BASE_RUNNING.eABR_TO_2B)
			{
				curAIBase = AI_BASE_RUNNING.eABR_TO_3B;
				tmpPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
				tmpPlayer.SetPosition (m_Base3st.transform.position);
			}
			else
			{
				// An unforced second runner keeps his position. On a dead ball only his state is
				// set to TO_2B, the base he already occupies.
				bool bDeadBall = m_HDLSceneManager.CheckDeadBall();
				if (bDeadBall == true)
				{
					tmpPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
				}
			}
		}
		
		tmpPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		if (tmpPlayer != null)
		{
			if (curAIBase == AI_BASE_RUNNING.eABR_TO_3B)
			{
				// Reaching this branch means the bases are loaded, so the third runner is forced
				// home. He is credited with an RBI and a run, sent home and given a game point.
				AddRBI();
				
				AddRuns(tmpPlayer);
				
				tmpPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);

				m_HDLSceneManager.RemoveFromMinimap(tmpPlayer);

				if (m_HDLSceneManager != null)
				{
					m_HDLSceneManager.AddGamePoint(true);
				}
			}
			else
			{
				// As for the second runner, an unforced third runner on a dead ball only gets his
				// state set to his own base.
				bool bDeadBall = m_HDLSceneManager.CheckDeadBall();
				if (bDeadBall == true)
				{
					tmpPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
				}
			}
		}
		
		// Runs after every runner has been repositioned, so it sees the final base layout.
		m_BaseRunnerManager.CalcAdvance(false);
	}

	public void SetNextBatterOrder()
	{
		m_AttackTeam.SetNextBatterOrder();
	}


	/// <summary>
	/// Linear search of m_BasePlayerList. The found index is cast straight to AIBASE_PLAYER_ROLE,
	/// so the list order must match that enum. If the player is not found, aiBaseRole becomes
	/// eABPR_NONE and the method returns false.
	/// </summary>
	private bool CheckBaseMan(AIPlayer aiPlayer, out AIBASE_PLAYER_ROLE aiBaseRole)
	{
		for (int i = 0; i < m_BasePlayerList.Length; i++)
		{
			if (m_BasePlayerList[i] == aiPlayer)
			{
				aiBaseRole = (AIBASE_PLAYER_ROLE)i;
				return true;
			}
		}
		
		aiBaseRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
		return false;
	}

	public void HitterOut()
	{
		m_BaseRunnerManager.RunnerOut(AIATK_PLAYER_ROLE.eAAPR_HITTER);
	}

	/// <summary>
	/// Returns false only when no attacker holds aiRole; every other path returns true, whether the
	/// runner is out, safe or left alone. Callers use false to fall back to JudgePlay. aiBaseMan is
	/// the fielder who covers the base and decides the umpire and return routine.
	/// </summary>
	public bool AttackerForceOut(AIATK_PLAYER_ROLE aiRole, AIPlayer aiBaseMan)
	{
		AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(aiRole);
		if (aiPlayer == null)
		{
			return false;
		}
		
		bool bIsToBase = false;
		
		// bIsToBase is true when the runner's current target is the next base for his role.
		// Example: the first runner is on target only while running TO_2B.
		switch (aiRole)
		{
		case AIATK_PLAYER_ROLE.eAAPR_HITTER:
			if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
			{
				bIsToBase = true;
			}
			break;
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
			{
				bIsToBase = true;
			}
			break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
			{
				bIsToBase = true;
			}
			break;
		case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
			if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
			{
				bIsToBase = true;
			}
			break;
		}
		
		// The runner is a candidate for an out if he has not reached the base or is not heading
		// there. If he is not in force-out state, nothing happens and the method still returns
		// true.
		if ((aiPlayer.IsBaseReach() == false) || 
			(bIsToBase == false))
		{
			if (aiPlayer.IsForceOutState())
			{
				if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
				{
					// A sacrifice bunt result is kept. Any other hitter result becomes OUT. A
					// hitter out does not go through AddRunnerOut.
					if (m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_BUNT)
					{
						m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
					}
				}
				else
				{
					// Only non-hitter runners are counted through AddRunnerOut and the force-out
					// counters.
					AddRunnerOut();
					m_BattingInfo.m_PrecedenceRunnerForceOut = true;
					++m_BattingInfo.m_nForceOutCount;	// 연속 진루 실패 횟수.
				}
				
				m_BaseRunnerManager.RunnerOut(aiRole);
				aiPlayer.OutProcess();
				m_HDLSceneManager.RemoveFromMinimap(aiPlayer);
				// The call comes from the umpire at the covering fielder's base. The switch has no
				// home-base case, so a force at home gets no umpire out call here.
				switch (aiBaseMan.GetBaseRole())
				{
				case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
					{
						m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer);
					}
					break;
				case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
					{
						m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer);
					}
					break;
				case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
					{
						m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer);
					}
					break;
				}
				
				// Only the four infield base men have a return routine; any other fielder keeps
				// his current action.
				switch (aiBaseMan.GetAIRole())
				{
				case AIPLAYER_ROLE.eAPR_FBMAN:
					FBMANReturn();
					break;
				case AIPLAYER_ROLE.eAPR_SBMAN:
					SBMANReturn();
					break;
				case AIPLAYER_ROLE.eAPR_SSMAN:
					SSMANReturn();
					break;
				case AIPLAYER_ROLE.eAPR_TBMAN:
					TBMANReturn();
					break;
				}
				m_BaseRunnerManager.ChangeRunnerInfo(aiRole);
				if (m_HDLSceneManager != null)
				{
					m_HDLSceneManager.AddOutCount();
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true);
				}
			}
		}
		else if (aiPlayer.IsBaseReach())
		{
			// The runner reached the base he was forced to, so that base's umpire signals safe and
			// the safe UI is shown.
			switch (aiBaseMan.GetBaseRole())
			{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
				break;
			}
			
			if (m_HDLSceneManager != null)
			{
				m_HDLSceneManager.ShowSafeUI();
				m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, false);
			}
		}
		
		return true;
	}

	/// <summary>
	/// Judges runners who must return to base aiBase after a catch. Callers pass BACK_TO_1B,
	/// BACK_TO_2B or BACK_TO_3B. The loop does not stop at the first match, so one throw can retire
	/// several runners who owe the same base.
	/// </summary>
	public void RunnerBoundenReturnOut(AI_BASE_RUNNING aiBase, AIPlayer aiBaseMan)
	{
		for (int i = 0; i < 4; ++i)
		{
			AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(i);
			if (aiPlayer != null)
			{
				if (aiPlayer.m_BoundenReturn == aiBase)
				{
					// A runner is out if he has not reached a base or is not in the running state
					// his obligation demands.
					if ((aiPlayer.IsBaseReach() == false) || 
						(aiPlayer.m_CurrRunningState != aiBase))
					{
						switch (aiBase)
						{
						case AI_BASE_RUNNING.eABR_TO_1B:
						case AI_BASE_RUNNING.eABR_BACK_TO_1B:
							{
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer);
							}
							break;
						case AI_BASE_RUNNING.eABR_TO_2B:
						case AI_BASE_RUNNING.eABR_BACK_TO_2B:
							{
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer);
							}
							break;
						case AI_BASE_RUNNING.eABR_TO_3B:
						case AI_BASE_RUNNING.eABR_BACK_TO_3B:
							{
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer);
							}
							break;
						}
						
						AddRunnerOut();
						
						// The loop index doubles as the attack role, so index i and role
						// (AIATK_PLAYER_ROLE)i refer to the same runner.
						m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)i);
						aiPlayer.OutProcess();
						m_HDLSceneManager.RemoveFromMinimap(aiPlayer);
						switch (aiBaseMan.GetAIRole())
						{
						case AIPLAYER_ROLE.eAPR_FBMAN:
							FBMANReturn();
							break;
						case AIPLAYER_ROLE.eAPR_SBMAN:
							SBMANReturn();
							break;
						case AIPLAYER_ROLE.eAPR_SSMAN:
							SSMANReturn();
							break;
						case AIPLAYER_ROLE.eAPR_TBMAN:
							TBMANReturn();
							break;
						}

						m_BaseRunnerManager.ChangeRunnerInfo((AIATK_PLAYER_ROLE)i);
						if (m_HDLSceneManager != null)
						{
							m_HDLSceneManager.AddOutCount();
							m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true);
						}
					}
					else if (aiPlayer.IsBaseReach())
					{
						if (m_HDLSceneManager != null)
						{
							m_HDLSceneManager.ShowSafeUI();
							m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, false);
						}
						switch(aiPlayer.m_CurrRunningState)
						{
						case AI_BASE_RUNNING.eABR_TO_1B:
							m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer);
							break;
						case AI_BASE_RUNNING.eABR_TO_2B:
							m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer);
							break;
						case AI_BASE_RUNNING.eABR_TO_3B:
							m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer);
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only a home run report has an effect: it adjusts the defending pitcher's strength. Other
	/// ball reports are ignored.
	/// </summary>
	public void ReportJudgeBall(AI_REPORT aiReport)
	{
		if (aiReport == AI_REPORT.eAR_HOME_RUN)
		{
			m_DefenseTeam.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN);
		}
	}

	/// <summary>
	/// Maps the covering fielder's base to the matching TO_ running state. It shows a safe call
	/// only when CheckBaseRunner reports a runner for that state. A home-base fielder maps to NONE
	/// and gets no call from this part.
	/// </summary>
	public void JudgePlay(AIPlayer aiBaseMan)
	{
		AI_BASE_RUNNING eAIBaseRunning = AI_BASE_RUNNING.eABR_NONE;
		switch (aiBaseMan.GetBaseRole())
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			eAIBaseRunning = AI_BASE_RUNNING.eABR_TO_1B;
			break;
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			eAIBaseRunning = AI_BASE_RUNNING.eABR_TO_2B;
			break;
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			eAIBaseRunning = AI_BASE_RUNNING.eABR_TO_3B;
			break;
		}

		if (eAIBaseRunning != AI_BASE_RUNNING.eABR_NONE)
		{
			if (m_BaseRunnerManager.CheckBaseRunner(eAIBaseRunning) == true)
			{
				switch (aiBaseMan.GetBaseRole())
				{
				case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
					m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
					break;
				case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
					m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
					break;
				case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
					m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
					break;
				}

				m_HDLSceneManager.ShowSafeUI();
			}
		}

		// Separate from the base check: a pitcher receiving the ball always produces a safe call
		// from the home umpire.
		if (aiBaseMan.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
		{
			m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
		}
	}

	public void ReportJudgePlayer(AI_REPORT aiReport, AIPlayer aiPlayer)
	{
		switch (aiReport)
		{
		case AI_REPORT.eAR_FLY_CATCH:
			{
				// Fly catch: the hitter is retired. A sacrifice fly result is kept; any other
				// result becomes OUT.
				m_BaseRunnerManager.ChangeRunnerInfo(AIATK_PLAYER_ROLE.eAAPR_HITTER);

				if (m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_FLY)
				{
					m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
				}

				if (GameRule.CheckFoulBall() == true)
				{
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_FOUL_FLY_OUT, false);
				}

				// The hitter reference is taken before RunnerOut and reused for OutProcess and
				// minimap removal.
				AIPlayer tmpPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);

				m_BaseRunnerManager.RunnerOut(AIATK_PLAYER_ROLE.eAAPR_HITTER);
				tmpPlayer.OutProcess();
				m_HDLSceneManager.RemoveFromMinimap(tmpPlayer);

				if (m_HDLSceneManager != null)
				{
					m_HDLSceneManager.AddOutCount();
				}
				m_BattingInfo.m_FlyCatch = true;

				// An infielder's catch with no runners aboard ends the play, so the defense AI is
				// stopped through the catcher.
				if (aiPlayer.IsInFielder())
				{
					if (m_BaseRunnerManager.IsEmptyRunner())
					{
						m_DefenseTeam.InitStopAI(aiPlayer);
					}
				}

				// In both scene types, runners are marked to tag up and return. Only the pitcher
				// scene also activates retouch handling, with the catcher passed in.
				switch (m_HDLSceneManager.m_PlayType)
				{
				case PLAY_SCENE_TYPE.ePST_BATTER:
					{
						m_BaseRunnerManager.SetBoundenReturnRunner();
					}
					break;
				case PLAY_SCENE_TYPE.ePST_PITCHER:
					{
						m_BaseRunnerManager.SetBoundenReturnRunner();
						m_BaseRunnerManager.ActiveReTouch(aiPlayer);
					}
					break;
				}
			}
			break;
		case AI_REPORT.eAR_BASE_CATCH:
		case AI_REPORT.eAR_BASE_REACH:
			{
				AIBASE_PLAYER_ROLE aiBaseRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
				// Ground ball: a catch by a base man at an occupied base is a force play on the
				// runner forced to that base. 1B forces the hitter, 2B the first runner, 3B the
				// second runner and home the third runner. If no runner holds that role, JudgePlay
				// decides safe instead; home has no such fallback.
				if (GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS)
				{
					if (CheckBaseMan(aiPlayer, out aiBaseRole) && 
						m_BaseRunnerManager.CheckRunnerInBase(aiBaseRole))
					{
						switch (aiBaseRole)
						{
						case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
							{
								if (AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer) == false)
								{
									JudgePlay(aiPlayer);
								}
							}
							break;
						case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
							{
								if (AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER, aiPlayer) == false)
								{
									JudgePlay(aiPlayer);
								}
							}
							break;
						case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
							{
								if (AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER, aiPlayer) == false)
								{
									JudgePlay(aiPlayer);
								}
							}
							break;
						case AIBASE_PLAYER_ROLE.eABPR_HOME:
							AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER, aiPlayer);
							break;
						}
					}
				}
				else
				{
					// On other balls, a base man's catch can start a pickoff tag. This needs
					// runner-hold status, a pending hold throw, and both other runners standing
					// still. Otherwise it judges the tag-up returns owed to that base.
					if (CheckBaseMan(aiPlayer, out aiBaseRole))
					{
						switch (aiBaseRole)
						{
						case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
							{
								if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) &&
									(m_bRunnerHoldThrow == true) &&
									(!m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER)) &&
									(!m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER)))
								{
									AIPlayer tmp1stPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
									// The tag starts only on a runner who has not chosen to steal
									// and is standing still (running state NONE).
									if (tmp1stPlayer.m_bSelectSteal == false)
									{
										if ((tmp1stPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE))
										{
											aiPlayer.InitTagAI(tmp1stPlayer);
										}
									}
								}
								else
								{
									RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_1B, aiPlayer);
								}
								// The hold-throw flag is cleared on both paths, so the next catch
								// needs a new throw to count as a pickoff.
								m_bRunnerHoldThrow = false;
							}
							break;
						case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
							{
								if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) &&
									(m_bRunnerHoldThrow == true) &&
									(!m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER)) &&
									(!m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER)))
								{
									AIPlayer tmp2ndPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
									if (tmp2ndPlayer.m_bSelectSteal == false)
									{
										if ((tmp2ndPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE))
										{
											aiPlayer.InitTagAI(tmp2ndPlayer);
										}
									}
								}
								else
								{
									RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_2B, aiPlayer);
								}
								m_bRunnerHoldThrow = false;
							}
							break;
						case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
							{
								if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) &&
									(m_bRunnerHoldThrow == true) &&
									(!m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER)) &&
									(!m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER)))
								{
									AIPlayer tmp3rdPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
									if (tmp3rdPlayer.m_bSelectSteal == false)
									{
										if (tmp3rdPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE)
										{
											aiPlayer.InitTagAI(tmp3rdPlayer);
										}
									}
								}
								else
								{
									RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_3B, aiPlayer);
								}
								m_bRunnerHoldThrow = false;
							}
							break;
						}
					}
				}

				AIPlayer tmpPlayer = null;
				// After either path, a runner still running to this fielder's base is tagged if
				// the fielder has no throw target.
				if (m_BaseRunnerManager.IsRunningPlayer(aiPlayer.GetBaseRole(), out tmpPlayer))
				{
					if (aiPlayer.SearchThrowPlayer() == false)
					{
						aiPlayer.InitTagAI(tmpPlayer);
					}
				}

				// During runner-hold play the camera is released once the ball reaches a base.
				if (GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
				{
					m_HDLSceneManager.SetCameraPositionFix(false);
				}
			}
			break;
		case AI_REPORT.eAR_RUNNER_TAG:
			{
				// Finds the first tagged attacker. The break inside the if ends the loop, so one
				// tag report retires at most one runner.
				for (int i = 0; i < 4; ++i)
				{
					AIPlayer tmpPlayer = m_BaseRunnerManager.GetPlayer(i);
					if (tmpPlayer != null)
					{
						if (tmpPlayer.IsTag())
						{
							// A tagged hitter only has his hit result set to OUT. Other runners
							// are counted as runner outs, and also as failed steals when the ball
							// is in hold or steal status.
							if (tmpPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
							{
								m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
							}
							else
							{
								if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) ||
									(m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
								{
									AddStealFail(tmpPlayer);
								}
								
								AddRunnerOut();
							}
							AddRunningOut(tmpPlayer);
							m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)i);
							tmpPlayer.OutProcess();
							switch (aiPlayer.GetBaseRole())
							{
							case AIBASE_PLAYER_ROLE.eABPR_HOME:
								{
									m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_HOME, tmpPlayer);
								}
								break;
							case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
								{
									m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, tmpPlayer);
								}
								break;
							case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
								{
									m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, tmpPlayer);
								}
								break;
							case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
								{
									m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, tmpPlayer);
								}
								break;
							}
							m_HDLSceneManager.RemoveFromMinimap(tmpPlayer);

							// The fielder's finishing animation depends on his last motion. A
							// catcher who was blocking plays the blocking end; any other fielder
							// plays the base-tag end.
							MotionEvent eEvent = aiPlayer.GetMotionEvent();
							if (eEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
							{
								aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
							}
							else
							{
								aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
							}

							if (m_HDLSceneManager != null)
							{
								m_HDLSceneManager.AddOutCount();
								m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true);
							}
							break;
						}
					}
				}
			}
			break;
		case AI_REPORT.eAR_BASE_RUN:
			{
				// After the third out, base arrivals are ignored.
				if (m_HDLSceneManager.GetOutCount() == 3)
				{
					return;
				}

				switch (aiPlayer.m_CurrRunningState)
				{
				case AI_BASE_RUNNING.eABR_TO_1B:
					{
						// On a ground ball, a hitter's arrival records the base he passed. In hold
						// or steal status, the arrival is a successful steal with a safe call.
						// Arriving at 1B also clears an obligation to return to 1B.
						if (m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
						{
							if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
							{
								aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
							}
						}
						else if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) ||
								(m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
						{
							m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
							AddStealSuccess(aiPlayer);
						}

						if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_1B)
						{
							aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
						}
					}
					break;
				case AI_BASE_RUNNING.eABR_TO_2B:
					{
						if (m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
						{
							if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
							{
								aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
							}
						}
						else if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) ||
								(m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
						{
							m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
							AddStealSuccess(aiPlayer);
						}

						if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_2B)
						{
							aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
						}
					}
					break;
				case AI_BASE_RUNNING.eABR_TO_3B:
					{
						if (m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
						{
							if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
							{
								aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
							}
						}
						else if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) ||
								(m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
						{
							m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
							AddStealSuccess(aiPlayer);
						}

						if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_3B)
						{
							aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
						}
					}
					break;
				// Home arrival. Foul and bunt-out statuses never score. The loop finds the
				// arriving runner's attack role; the last matching index wins.
				case AI_BASE_RUNNING.eABR_TO_HOME:
					{
						if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) ||
							(m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
						{
							m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
							AddStealSuccess(aiPlayer);
						}

						if ((m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS) &&
							(m_AIBallStatus != AI_BALL_STATUS.eABS_BUNT_OUT_STATUS))
						{
							{
								AIPlayer tmpPlayer = null;
								AIATK_PLAYER_ROLE eAAPR_ROLE = AIATK_PLAYER_ROLE.eAAPR_NONE;
								
								for (int i = 0; i < 4; ++i)
								{
									if (aiPlayer == m_BaseRunnerManager.GetPlayer(i))
									{
										tmpPlayer = m_BaseRunnerManager.GetPlayer(i); 
										eAAPR_ROLE = (AIATK_PLAYER_ROLE)i;
									}
								}
								
								bool bDeadBall = m_HDLSceneManager.CheckDeadBall();
								if (bDeadBall == false)
								{
									if (tmpPlayer != null)
									{
										// Only runners with no tag-up obligation can score, and
										// never on a dead ball.
										if (tmpPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_NONE)
										{
											m_BaseRunnerManager.RunnerHomeIn(eAAPR_ROLE);
											// A runner who has not retouched while the manager
											// waits on the score is held with SetWaitRun instead
											// of scoring. He still goes through HomeInProcess
											// below.
											if (tmpPlayer.m_bReTouch == false && m_BaseRunnerManager.IsWaitScore() == true)
											{
												tmpPlayer.SetWaitRun(true);
											}
											else
											{
												if (m_HDLSceneManager != null)
												{
													if (tmpPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
													{
														m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;
													}
													
													// An RBI is credited only when the run did not come
													// from a steal or runner-hold play.
													if ((m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS) &&
														(m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS))
													{
														m_BattingInfo.m_RBI++;
													}
													
													AddRuns(tmpPlayer);

													bool bHomerun = false;
													BALL_PHYSICS_STATUS eBallPhysicsStatus;
													// AddGamePoint gets true only when ball physics
													// reports the ball over the fence with the
													// FENCEOVER_INFIELD status. Every other run gets
													// false.
													if ((GlobalData.g_SMBallPhysic != null) &&
														(GlobalData.g_SMBallPhysic.IsOverFence(out eBallPhysicsStatus) == true) &&
														(eBallPhysicsStatus == BALL_PHYSICS_STATUS.eBPS_STATUS_FENCEOVER_INFIELD))
													{
														bHomerun = true;
													}

													if (bHomerun == true)
													{
														m_HDLSceneManager.AddGamePoint(true);
													}
													else
													{
														m_HDLSceneManager.AddGamePoint(false);
													}
												}
											}
											
											Vector3 vStartPos = Vector3.zero;
											// The runner walks off toward his team's dugout: the
											// first-base-side dugout for the home team, the
											// third-base side for the visitors.
											if (m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTT_HOME)
											{
												vStartPos = m_1stDugBase.transform.position;
											}
											else
											{
												vStartPos = m_3stDugBase.transform.position;
											}
											tmpPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_HOME_RUNNER);
											tmpPlayer.HomeInProcess(vStartPos);
											m_HDLSceneManager.RemoveFromMinimap(tmpPlayer);
										}
									}
								}
							}
						}
					}
					break;
				}

				AIATK_PLAYER_ROLE eAAPR_ROLE1 = AIATK_PLAYER_ROLE.eAAPR_NONE;
				AIATK_PLAYER_ROLE eAAPR_ROLE2 = AIATK_PLAYER_ROLE.eAAPR_NONE;

				// Two runners on one base: the runner returned as the second role is retired. A
				// hitter only has his result set to OUT; any other runner is counted through
				// AddRunnerOut. The runner returned as the first role is then put in force-out
				// state.
				if (m_BaseRunnerManager.CheckOneBaseTwoRunner(out eAAPR_ROLE1, out eAAPR_ROLE2))
				{
					AIPlayer tmpPlayer2 = m_BaseRunnerManager.GetPlayer(eAAPR_ROLE2);
					if (tmpPlayer2.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
					{
						m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
					}
					else
					{
						AddRunnerOut();
					}
					m_BaseRunnerManager.RunnerOut(eAAPR_ROLE2);
					tmpPlayer2.OutProcess();
					m_HDLSceneManager.RemoveFromMinimap(tmpPlayer2);
					if (m_HDLSceneManager != null)
					{
						m_HDLSceneManager.AddOutCount();
					}

					AIPlayer tmpPlayer1 = m_BaseRunnerManager.GetPlayer(eAAPR_ROLE1);
					m_BaseRunnerManager.SetRunnerForceOutState(tmpPlayer1);
				}

				// The general case: any tag-up obligation that matches the runner's current
				// running state is cleared.
				if (aiPlayer.m_CurrRunningState == aiPlayer.m_BoundenReturn)
				{
					aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				}

				// The score for runners who came home is computed only once every runner in
				// force-out state is safe.
				if (m_BaseRunnerManager.IsForceOutRunnerAllSafe())
				{
					m_BaseRunnerManager.CalcHomeInScore();
				}
			}
			break;
		}
	}
}
