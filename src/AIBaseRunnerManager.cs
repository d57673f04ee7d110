/*
 * Keeps the attacking side's four runner slots (1st, 2nd and 3rd runner, then the batter at index
 * 3), plus lists of runners put out or scored, and drives their base running during a play. The
 * scene calls in to create runners, start automatic advances or returns by batted-ball type, and
 * arm per-slot steal timers. It also chains force-out flags from the batter forward. When the play
 * ends, CalcAdvance moves runners into their new slots once, guarded by m_isCalc, and puts them
 * back on their bags. Update must run every frame so runner motions play and steal timers count
 * down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AIBaseRunnerManager
{
	/// <summary>
	/// Owning manager, reached for base transforms, ball status, the scene manager with out count
	/// and play type, batting info and the fielder catching the ball.
	/// </summary>
	private AIPlayerManager m_aiPlayerManager;

	// 주자 관리 배열
	private AIPlayer[] m_RunnerList;

	// 도루 사인 후 출발 딜레이 타이머
	private CustomTimer[] m_StealDelay;

	// AI 추가(도루, 타구관련은 다시 제거될 수 있음.)
	private List<AIPlayer> m_OutATkPlayerList;
	/// <summary>
	/// Runners taken out of the slots by RunnerOut and RunnerHomeIn land in these two lists. They
	/// keep getting motion updates, shadows and gizmos until ClearOutPlayer or ClearHomeInPlayer
	/// runs, and the home-in list is what CalcHomeInScore and ForceCalcHomeInScore score from.
	/// </summary>
	private List<AIPlayer> m_HomeInATkPlayerList;

	// 계산유무
	public bool m_isCalc;

	/// <summary>
	/// Global constant table read by both steal probability checks for the catcher margins and
	/// per-tier percentages; it is loaded in Initilaize, so those checks depend on that call.
	/// </summary>
	private BGlobalConstTBL m_GlobalConstTBL;

	/* 현재 홈팀/날팀 리드 레벨
	 * 이 정보는 타격 상황을 받아 갱신되고 각 RunnerAI 안에서 
	 * 리드 타입이 바뀌었는지 계산하는데 사용된다
	 */
	private int m_CurrentHomeTeamLeadLevel;
	/// <summary>
	/// Only one of the two levels is read or written at a time, chosen by the current inning half
	/// in GetLeadLevel and SetLeadLevel.
	/// </summary>
	private int m_CurrentAwayTeamLeadLevel;

	/// <summary>
	/// Leaves every field unset, so Initilaize must run before any other member; nearly all of them
	/// index m_RunnerList.
	/// </summary>
	public AIBaseRunnerManager()
	{
	}

	/// <summary>
	/// Allocates the four slots indexed by AIATK_PLAYER_ROLE, the out and home-in lists and one
	/// steal timer per slot. Calling it again drops any runners the old arrays held.
	/// </summary>
	public void Initilaize(AIPlayerManager aiPlayerManager)
	{
		m_aiPlayerManager = aiPlayerManager;

		m_RunnerList = new AIPlayer[4];
		m_OutATkPlayerList = new List<AIPlayer>();
		m_HomeInATkPlayerList = new List<AIPlayer>();

		// One timer per slot; this class arms only those of slots 0 to 2, and CalcAdvance disarms
		// all four.
		m_StealDelay = new CustomTimer[4];
		for (int i = 0; i < 4; ++i)
		{
			m_StealDelay[i] = new CustomTimer();
		}

		m_GlobalConstTBL = GlobalData.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL ) as BGlobalConstTBL;
	}

	// 플레이어 획득
	public AIPlayer GetPlayer(AIATK_PLAYER_ROLE aiRole)
	{
		// The enum value is used directly as the index, so callers must pass a role from 0 to 3;
		// an empty slot returns null.
		return m_RunnerList[(int)aiRole];
	}

	public AIPlayer GetPlayer(int index)
	{
		return m_RunnerList[index];
	}

	/// <summary>
	/// The player object stays alive and keeps animating through Update until ClearOutPlayer
	/// releases it.
	/// </summary>
	public void RunnerOut(AIATK_PLAYER_ROLE aiRole)
	{
		AIPlayer aiPlayer = m_RunnerList[(int)aiRole];
		m_RunnerList[(int)aiRole] = null;

		m_OutATkPlayerList.Add(aiPlayer);
	}

	/// <summary>
	/// The runner is not scored here; CalcHomeInScore or ForceCalcHomeInScore later adds the run
	/// from the home-in list.
	/// </summary>
	public void RunnerHomeIn(AIATK_PLAYER_ROLE aiRole)
	{
		AIPlayer aiPlayer = m_RunnerList[(int)aiRole];
		m_RunnerList[(int)aiRole] = null;

		m_HomeInATkPlayerList.Add(aiPlayer);
	}

	public int GetHomeInRunnerCount()
	{
		return m_HomeInATkPlayerList.Count;
	}

	// 주자 숫자 얻기 (타자주자 제외)
	public int GetBaseRunnerCount()
	{
		// The loop stops before eAAPR_HITTER, so only slots 0 to 2 count and the batter never
		// does.
		int nCount = 0;
		for (AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
			 role < AIATK_PLAYER_ROLE.eAAPR_HITTER;
			 role++)
		{
			if (m_RunnerList[(int)role] != null)
			{
				nCount++;
			}
		}

		return nCount;
	}

	// 첫번째 주자 반환
	public AIATK_PLAYER_ROLE GetFirstBaseRunner(out AIPlayer aiRunner)
	{
		// Scans from the 1st runner upward, so the trailing runner is returned; with no base
		// runners it yields eAAPR_NONE and a null runner.
		for (AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
			 role < AIATK_PLAYER_ROLE.eAAPR_HITTER;
			 role++)
		{
			if (m_RunnerList[(int)role] != null)
			{
				aiRunner = m_RunnerList[(int)role];
				return role;
			}
		}

		aiRunner = null;
		return AIATK_PLAYER_ROLE.eAAPR_NONE;
	}

	// 제일 리드한 주자 반환
	public AIPlayer GetLeadBaseRunner()
	{
		// Scans from 3rd down to 1st so the runner furthest along wins; the batter slot is never
		// returned.
		for (AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
			role >= AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
			role--)
		{
			if (m_RunnerList[(int)role] != null)
			{
				return m_RunnerList[(int)role];
			}
		}

		return null;
	}

	// 득점권인지 체크 (타자주자포함)
	public bool IsScoringPosition()
	{
		// True when slot 2 (3rd) or slot 1 (2nd) is filled; the batter and 1st runner slots are
		// not checked.
		if (m_RunnerList[2] != null) { return true; }
		if (m_RunnerList[1] != null) { return true; }

		return false;
	}

	// 주자 생성
	public void CreatePlayer(PLAY_SCENE_TYPE playType, AIPlayer aiPlayer)
	{
		// 카운트 증가
		AIATK_PLAYER_ROLE aiRole = AIATK_PLAYER_ROLE.eAAPR_NONE;
		// The player's own AIPLAYER_ROLE picks the slot, so the role must be set before this call.
		switch (aiPlayer.GetAIRole())
		{
			case AIPLAYER_ROLE.eAPR_HITTER:
				aiRole = AIATK_PLAYER_ROLE.eAAPR_HITTER;
				break;
			case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
				aiRole = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
				break;
			case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
				aiRole = AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
				break;
			case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
				aiRole = AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
				break;
		}

		// The slot is simply assigned; ChangePlayer nulls it first when one runner replaces
		// another.
		m_RunnerList[(int)aiRole] = aiPlayer;
		switch (aiPlayer.GetAIRole())
		{
			case AIPLAYER_ROLE.eAPR_HITTER:
				// The batter gets a different shadow call when the user is batting, is registered
				// with the batting info, and starts with no running state because he has not left
				// the box yet.
				if(playType == PLAY_SCENE_TYPE.ePST_BATTER)
				{
					m_RunnerList[3].ApplyRTPJShadow();
				}
				else
				{
					m_RunnerList[3].ApplyPJShadow();
				}
				m_aiPlayerManager.m_BattingInfo.Init(m_RunnerList[3]);
				m_RunnerList[3].m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;				// RUNNING 필요없는 배터
				break;
			case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
				m_RunnerList[0].ApplyPJShadow();
				m_RunnerList[0].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;			// RUNNING 체크를 안 돌려도 되니 강제지정
				break;
			case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
				m_RunnerList[1].ApplyPJShadow();
				m_RunnerList[1].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;			// RUNNING 체크를 안 돌려도 되니 강제지정
				break;
			case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
				m_RunnerList[2].ApplyPJShadow();
				m_RunnerList[2].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;			// RUNNING 체크를 안 돌려도 되니 강제지정
				break;
		}

		// 포스아웃 초기화
		SetRunnerForceOutStateHit();
	}

	// 주자 변경
	public void ChangePlayer(PLAY_SCENE_TYPE playType, AIATK_PLAYER_ROLE aiRole, AIPlayer aiPlayer)
	{
		// 기존 주자 객체해제
		m_RunnerList[(int)aiRole] = null;

		// 주자 생성
		CreatePlayer(playType, aiPlayer);
	}

	// 주자 객체 제거
	public void ClearRunnerObject()
	{
	}

	public void ClearHomeInPlayer()
	{
		// Destroys the GameObject of each scored runner except home-run dummies, then empties the
		// list; dummies leave the list but their objects stay in the scene.
		foreach (AIPlayer aiPlayer in m_HomeInATkPlayerList)
		{
			if(false == aiPlayer.m_HRDummy)
			{
				aiPlayer.GetGameObject();
				UnityEngine.Object.Destroy(aiPlayer.GetGameObject());
			}
		}
		m_HomeInATkPlayerList.Clear();
	}

	public void ClearOutPlayer()
	{
		// Out runners are released through their own Clear rather than destroyed here.
		foreach (AIPlayer aiPlayer in m_OutATkPlayerList)
		{
			aiPlayer.Clear();
		}
		m_OutATkPlayerList.Clear();
	}

	public void InitializeRunner(AIPlayerManager aiPlayerManager)
	{
		// 수비 배열에 있는 인스턴스들을 재초기화 한다
		for (int i = 0; i < 4; ++i)
		{
			// Only filled slots are re-initialised with the given manager; empty slots stay null.
			if (null != m_RunnerList[i])
			{
				m_RunnerList[i].Initialize(aiPlayerManager);
			}
		}
	}

	// 모든 주자 해제
	public void ClearAllPlayer()
	{
		// Clears every slot including the batter, but leaves the out and home-in lists alone;
		// those have their own clear methods.
		for (int i = 0; i < m_RunnerList.Length; i++)
		{
			if (m_RunnerList[i] != null)
			{
				m_RunnerList[i].Clear();
				m_RunnerList[i] = null;
			}
		}

		ClearRunnerObject();
	}

	// 주자 다음베이스 진행 취소
	public void SetCancelRunNextBase()
	{
		// Cancels any queued move to the next base for all four slots, the batter included.
		for (int i = 0; i < 4; i++)
		{
			if (m_RunnerList[i] != null)
			{
				m_RunnerList[i].SetRunNextBase(false);
			}
		}
	}

	// 타구 위치에 따른 주자 컨트롤
	public void ChangeRunnerInfo(AIATK_PLAYER_ROLE outRunner)
	{
		// 타자주자가 아웃났다면 풀포스아웃 상황 
		if (outRunner == AIATK_PLAYER_ROLE.eAAPR_HITTER)
		{
			// With the batter out nobody is pushed from behind, so all three base runners lose
			// their force state.
			if (m_RunnerList[0] != null)
			{
				m_RunnerList[0].SetForceOutState(false);
			}

			if (m_RunnerList[1] != null)
			{
				m_RunnerList[1].SetForceOutState(false);
			}

			if (m_RunnerList[2] != null)
			{
				m_RunnerList[2].SetForceOutState(false);
			}
		}
		else
		{
			// 처음 아웃난 주자 다음것은 포스아웃 컷트
			for (AIATK_PLAYER_ROLE role = (outRunner + 1);
				role <= AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
				role++)
			{
				// Example: an out by the 1st runner (index 0) starts the loop at the 2nd runner
				// and unforces the 2nd and 3rd runners; an out by the 3rd runner leaves nothing to
				// unforce.
				if (m_RunnerList[(int)role] != null)
				{
					m_RunnerList[(int)role].SetForceOutState(false);
				}
			}
		}
	}

	// 자동 주자 움직임 설정
	public void SetBallStatus()
	{
		// 2아웃일때
		if (2 == m_aiPlayerManager.m_HDLSceneManager.GetOutCount())
		{
			// 모든 주자는 진루
			AutoRunnerStart(true);
		}
		else
		{
			// 2아웃이 아니면 타구타입에 따라 움직임 변경
			switch (m_aiPlayerManager.GetAIBallStatus())
			{
				// Fly and middle fly balls go to AutoRunnerFlyLead, which decides per runner from
				// the predicted landing distance.
				case AI_BALL_STATUS.eABS_FLY_STATUS:
				case AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS:
					// 비거리로 체크
					AutoRunnerFlyLead();
					break;
				case AI_BALL_STATUS.eABS_FOUL_STATUS:
					// 모든 주자 진루
					AutoRunnerStart(true);
					break;
				case AI_BALL_STATUS.eABS_GROUND_STATUS:
					// On a ground ball a user batter lets AutoRunnerStart judge each runner, while
					// a user pitcher sees every runner sent; other play types, and ball statuses
					// not listed here, start no automatic running.
					switch (m_aiPlayerManager.m_HDLSceneManager.m_PlayType)
					{
						case PLAY_SCENE_TYPE.ePST_BATTER:
							// 타자일때 2루주자부터 자동 주루시작
							AutoRunnerStart(false);
							break;
						case PLAY_SCENE_TYPE.ePST_PITCHER:
							// 투수일때 모두 홈으로 달림
							AutoRunnerStart(true);
							break;
					}

					break;
			}
		}
	}

	// 주자 자동 진루 수행
	// bAll = true -> 모든 주자 진루 / bAll = false 3루주자부터 일정범위내 진루 
	private void AutoRunnerStart(bool bAll)
	{
		// The catching fielder is read once and shared by all three runner checks below.
		AIPlayer aiFrontPlayer = m_aiPlayerManager.GetBallCatchPlayer();

		// 1루주자 옵션 체크 ( Wait - 귀환모션 추가 / Run - 진루 / else - 정지 )
		if (m_RunnerList[0] != null && m_RunnerList[0].m_bSelectSteal == false)
		{
			// A runner goes when every runner is being sent, when no fielder is catching the ball,
			// when the catcher is not an infielder, or when the runner is forced; otherwise he
			// does a lead return. Runners who chose to steal are left alone by every branch.
			bool bRun = false;
			if (bAll)
			{
				bRun = true;
			}
			else
			{
				if (aiFrontPlayer == null)
				{
					bRun = true;
				}
				else if (aiFrontPlayer.IsInFielder() == false)
				{
					bRun = true;
				}
				else if (m_RunnerList[0].IsForceOutState())
				{
					bRun = true;
				}
			}

			if (bRun)
			{
				m_RunnerList[0].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
				m_RunnerList[0].InitAttackerCastRunAI(m_aiPlayerManager.m_Base2st.transform.position);
			}
			else
			{
				// Unlike the 2nd and 3rd runner branches, this return leaves m_CurrRunningState as
				// it was for the 1st runner.
				m_RunnerList[0].InitLeadReturnAI();
			}
		}
		// 2루주자 옵션 체크 ( Wait - 귀환모션 추가 / Run - 진루 / else - 정지 )
		if (m_RunnerList[1] != null && m_RunnerList[1].m_bSelectSteal == false)
		{
			bool bRun = false;
			if (bAll)
			{
				bRun = true;
			}
			else
			{
				if (aiFrontPlayer == null)
				{
					bRun = true;
				}
				else if (aiFrontPlayer.IsInFielder() == false)
				{
					bRun = true;
				}
				else if (m_RunnerList[1].IsForceOutState())
				{
					bRun = true;
				}
			}

			if (bRun)
			{
				m_RunnerList[1].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
				m_RunnerList[1].InitAttackerCastRunAI(m_aiPlayerManager.m_Base3st.transform.position);
			}
			else
			{
				m_RunnerList[1].m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_2B;
				m_RunnerList[1].InitLeadReturnAI();
			}
		}
		// 3루주자 옵션 체크 ( Wait - 귀환모션 추가 / Run - 진루 / else - 정지 )
		if (m_RunnerList[2] != null && m_RunnerList[2].m_bSelectSteal == false)
		{
			bool bRun = false;
			if (bAll)
			{
				bRun = true;
			}
			else
			{
				if (aiFrontPlayer == null)
				{
					bRun = true;
				}
				else if (aiFrontPlayer.IsInFielder() == false)
				{
					bRun = true;
				}
				else if (m_RunnerList[2].IsForceOutState())
				{
					bRun = true;
				}
			}

			if (bRun)
			{
				// The 3rd runner's advance targets home plate, a state CalcAdvance can later turn
				// into a scored run.
				m_RunnerList[2].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				m_RunnerList[2].InitAttackerCastRunAI(m_aiPlayerManager.m_BaseHome.transform.position);
			}
			else
			{
				m_RunnerList[2].m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_3B;
				m_RunnerList[2].InitLeadReturnAI();
			}
		}
	}

	public void AutoRunnerFlyLead()
	{
		// Distance runs from the world origin to the ball's predicted zero-height impact point.
		// For example, a landing at (60, 0, 50) gives about 78.1, past the 70 threshold, so the
		// 1st runner advances.
		BallPhysics3 physics = GlobalData.GetBallPhysic();

		// 체공중 가상거리 계산
		Vector3 impactPos = physics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		float fDist = Vector3.Distance(Vector3.zero, impactPos);

		Debug.Log("fDist = " + fDist);

		// 1루 주자
		AIPlayer aiRunner = m_RunnerList[0];
		if (aiRunner != null)
		{
			// A stealing runner keeps going to the next base on a deep fly or turns back with a
			// turn motion on a short one; a non-stealing runner takes a cast lead on a deep fly or
			// does a plain lead return.
			if (aiRunner.GetRunnerCaseType() == RUNNER_CASE_TYPE.eRCT_STEAL)
			{
				if (fDist > 70f)
				{
					aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
					aiRunner.InitFlyLeadAI(m_aiPlayerManager.m_Base2st.transform.position);
				}
				else
				{
					aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_1B;
					aiRunner.InitAttackerTurnAI(m_aiPlayerManager.m_Base1st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
				}
			}
			else
			{
				if (fDist > 70f)
				{
					aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
					aiRunner.InitCastFlyLeadAI(m_aiPlayerManager.m_Base2st.transform.position, m_aiPlayerManager.m_Base2st.transform.position);
				}
				else
				{
					aiRunner.InitLeadReturnAI();
				}
			}
		}

		// 2루 주자
		aiRunner = m_RunnerList[1];
		if (aiRunner != null)
		{
			if (aiRunner.GetRunnerCaseType() == RUNNER_CASE_TYPE.eRCT_STEAL)
			{
				if (fDist > 70f)
				{
					// For the stealing 2nd runner the distance is measured again, from 2nd base to
					// the landing point, and he goes on to 3rd only if that exceeds 40. fDist is
					// overwritten here, and nothing after this block reads it.
					fDist = Vector3.Distance(m_aiPlayerManager.m_Base2st.transform.position, impactPos);

					if (fDist > 40f)
					{
						aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
						aiRunner.InitFlyLeadAI(m_aiPlayerManager.m_Base3st.transform.position);
					}
					else
					{
						aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_2B;
						aiRunner.InitAttackerTurnAI(m_aiPlayerManager.m_Base2st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
					}
				}
				else
				{
					aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_2B;
					aiRunner.InitAttackerTurnAI(m_aiPlayerManager.m_Base2st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
				}
			}
			else
			{
				if (fDist > 70f)
				{
					aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
					// The cast lead gets 3rd as its target and 2nd as its second position, whereas
					// the 1st runner's cast lead above gets 2nd base for both.
					aiRunner.InitCastFlyLeadAI(m_aiPlayerManager.m_Base3st.transform.position, m_aiPlayerManager.m_Base2st.transform.position);
				}
				else
				{
					aiRunner.InitLeadReturnAI();
				}
			}
		}

		// 3루 주자
		aiRunner = m_RunnerList[2];
		if (aiRunner != null)
		{
			if (aiRunner.GetRunnerCaseType() == RUNNER_CASE_TYPE.eRCT_STEAL)
			{
				// The 3rd runner never advances on a fly here: a stealing one turns back to 3rd,
				// and a non-stealing one does a lead return unless he is already heading home.
				aiRunner.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_3B;
				aiRunner.InitAttackerTurnAI(m_aiPlayerManager.m_Base3st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
			}
			else
			{
				if (aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME) 
				{
					aiRunner.InitLeadReturnAI();
				}
			}
		}
	}

	// 바운드공 호출시 베이스 가까운 주자들 리턴 체크
	public void SetBoundenReturnRunner()
	{
		// Records for each runner the base he should go back to on a bounce (m_BoundenReturn);
		// IsRunningPlayer compares it with the running state to decide whether the play is still
		// live.
		AIPlayer aiRunner = m_RunnerList[0];
		if (aiRunner != null)
		{
			// Off the base, the return base is always recorded, and on a fly with at most two outs
			// a runner not already returning is turned with ActiveBaseTurnRunAI. On the base, it
			// is recorded only if he is neither going to nor returning to that same base.
			if (false == aiRunner.IsBaseReach())
			{
				aiRunner.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_1B;
				if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS
				||	m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
				{
					if (aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_1B
					&&	m_aiPlayerManager.m_HDLSceneManager.GetOutCount() <= 2)
					{ 
						aiRunner.ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_1B);
					}
				}

			}
			else 
			{
				if (aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_1B
				&&	aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_1B)
				{
					aiRunner.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_1B;
				}
			}
		}

		aiRunner = m_RunnerList[1];
		if (aiRunner != null)
		{
			if (false == aiRunner.IsBaseReach())
			{
				aiRunner.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_2B;
				if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS
				||	m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
				{
					if (aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_2B
					&&	m_aiPlayerManager.m_HDLSceneManager.GetOutCount() <= 2)
					{
						aiRunner.ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_2B);
					}
				}
			}
			else 
			{
				if (aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_2B
				&&	aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_2B)
				{
					aiRunner.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_2B;
				}
			}
		}

		aiRunner = m_RunnerList[2];
		if (aiRunner != null)
		{
			if (false == aiRunner.IsBaseReach())
			{
				// The 3rd runner gets no fly-ball turn, only the recorded return base.
				aiRunner.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_3B;
			}
			else 
			{
				if (aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_3B
				&&	aiRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_3B)
				{
					aiRunner.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_3B;
				}
			}
		}
	}

	// 1루주자 위치 초기화
	public void Set1stBaseRunnerPosReset(bool bStealStateReset = true)
	{
		// Puts the 1st runner back on the bag facing the origin and marks him forced
		// unconditionally, which seeds the chain the 2nd and 3rd resets copy from; an eAPR_OUTER
		// role is left as it is.
		if (m_RunnerList[0] != null)
		{
			if( m_RunnerList[0].GetAIRole() != AIPLAYER_ROLE.eAPR_OUTER )
			{
				m_RunnerList[0].SetPosition(m_aiPlayerManager.m_Base1st.transform.position);
				m_RunnerList[0].LookAt(new Vector3(0f, 0f, 0f), false);
				MotionUtil.RepositionFootStep(m_RunnerList[0], PLAYER_MOTION_TYPE.ePMT_NONE);
				m_RunnerList[0].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
				// SetRunnerStealReady passes false here, so a chosen steal survives the
				// reposition.
				if (bStealStateReset)
				{
					m_RunnerList[0].m_bSelectSteal = false;
				}
				m_RunnerList[0].SetForceOutState(true);
			}
		}
	}

	// 2루주자 위치 초기화
	public void Set2stBaseRunnerPosReset(bool bStealStateReset = true)
	{
		if (m_RunnerList[1] != null)
		{
			m_RunnerList[1].SetPosition(m_aiPlayerManager.m_Base2st.transform.position);
			m_RunnerList[1].LookAt(new Vector3(19.27f, 0f, 19.27f), false);
			MotionUtil.RepositionFootStep(m_RunnerList[1], PLAYER_MOTION_TYPE.ePMT_NONE);
			m_RunnerList[1].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			if (bStealStateReset)
			{
				m_RunnerList[1].m_bSelectSteal = false;
			}

			// The 2nd runner is forced only when a 1st runner exists and is forced, so this reset
			// must follow the 1st-runner reset.
			if (m_RunnerList[0] != null)
			{
				m_RunnerList[1].SetForceOutState(m_RunnerList[0].IsForceOutState());
			}
			else
			{
				m_RunnerList[1].SetForceOutState(false);
			}
		}
	}

	// 3루주자 위치 초기화
	public void Set3stBaseRunnerPosReset(bool bStealStateReset = true)
	{
		if (m_RunnerList[2] != null)
		{
			m_RunnerList[2].SetPosition(m_aiPlayerManager.m_Base3st.transform.position);
			m_RunnerList[2].LookAt(new Vector3(0f, 0f, 38.96f), false);
			MotionUtil.RepositionFootStep(m_RunnerList[2], PLAYER_MOTION_TYPE.ePMT_NONE);
			m_RunnerList[2].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			if (bStealStateReset)
			{
				m_RunnerList[2].m_bSelectSteal = false;
			}

			if (m_RunnerList[1] != null)
			{
				m_RunnerList[2].SetForceOutState(m_RunnerList[1].IsForceOutState());
			}
			else
			{
				m_RunnerList[2].SetForceOutState(false);
			}
		}
	}

	// 주자 위치 초기화
	public void SetRunnerPositionReset()
	{
		// Order matters: each later reset copies the force flag of the runner directly behind it.
		Set1stBaseRunnerPosReset( true );
		Set2stBaseRunnerPosReset( true );
		Set3stBaseRunnerPosReset( true );
	}

	// 주자 리드모션시 초기화 위치조정
	public void SetRunnerStealReady()
	{
		if (m_RunnerList[0] != null)
		{
			// Runners already in the steal-run action are skipped, so the bag placement below
			// doesn't pull a running stealer back.
			if( m_RunnerList[0].GetAttackerActionStatus() != AI_ACTION_STATUS.eAAS_A_STEALRUN )
			{
				m_RunnerList[0].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY);
				Set1stBaseRunnerPosReset( false );
				// Sequence: play the steal-ready motion, snap to the base, then move out to the
				// lead length and call RepositionObjectRootDummy for the new position.
				m_RunnerList[0].MoveToLeadLength();
				m_RunnerList[0].RepositionObjectRootDummy();
			}
		}

		if (m_RunnerList[1] != null)
		{
			if( m_RunnerList[1].GetAttackerActionStatus() != AI_ACTION_STATUS.eAAS_A_STEALRUN )
			{
				m_RunnerList[1].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY);
				Set2stBaseRunnerPosReset( false );
				m_RunnerList[1].MoveToLeadLength();
				m_RunnerList[1].RepositionObjectRootDummy();
			}
		}

		if (m_RunnerList[2] != null)
		{
			if( m_RunnerList[2].GetAttackerActionStatus() != AI_ACTION_STATUS.eAAS_A_STEALRUN )
			{
				m_RunnerList[2].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY);
				Set3stBaseRunnerPosReset( false );
				m_RunnerList[2].MoveToLeadLength();
				m_RunnerList[2].RepositionObjectRootDummy();
			}
		}
	}

	// 다음 베이스로 진루중인지 체크
	public bool IsRunningNextBase(AIATK_PLAYER_ROLE runnerRole, AIPlayer aiRunner)
	{
		// True when the runner is going past the next base after his starting one: the batter
		// beyond 1st, the 1st runner beyond 2nd, the 2nd runner home. The 3rd runner and any other
		// role always give false, and aiRunner must not be null.
		switch (runnerRole)
		{
			case AIATK_PLAYER_ROLE.eAAPR_HITTER:
				if (aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B
				||	aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B
				||	aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
				{
					return true;
				}
				break;
			case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
				if (aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B
				||	aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
				{
					return true;
				}
				break;
			case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
				if (aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
				{
					return true;
				}
				break;
		}

		return false;
	}

	// 뒷베이스 진행
	public void ActiveBackBaseRun(AIPlayer aiThrowPlayer, AIPlayer aiTargetPlayer)
	{
		// Walks runners from 3rd down to the batter (slots 2, 1, 0, 3) and sends back any
		// unforced, non-stealing runner off his base who cannot beat the throw. aiRunnerReq
		// collects bases already claimed by a runner ahead, so a trailing runner aiming at one of
		// them goes back without the timing check.
		List<AI_BASE_RUNNING> aiRunnerReq = new List<AI_BASE_RUNNING>();
		float fBallSpeed	= GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
		float fRunSpeed		= GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );
		float fMotionTime	= GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_BACKRUNTHROWMOTIONTIME );

		for ( int i = ( int )AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1;
			  i = DescendRunnerIndex( i ))
		{
			if (m_RunnerList[i] != null
			&&	m_RunnerList[i].m_bSelectSteal == false
			&&	m_RunnerList[i].IsForceOutState() == false
			&&	m_RunnerList[i].IsBackBaseRunning() == false
			&&	m_RunnerList[i].IsBaseReach() == false)
			{
				// 이미 된 베이스는 체크안함 / 리드중인 베이스도 체크안함
				bool bActive = false;
				if (aiRunnerReq.Contains(m_RunnerList[i].m_CurrRunningState) == false
				&&	aiRunnerReq.Contains(Utility.GetAsLookBase(m_RunnerList[i].m_CurrRunningState)) == false)
				{
					// 송구 시간
					float fThrowTime	= 0.0f;	// 최종 송구 시간
					float fThrowSecTime	= 0.0f;	// 주자 주루 거리
					float fThrowDist	= 0.0f;	// 송구 볼 이동 거리
					// On a throw to a base fielder, only the runner heading to that fielder's base
					// is checked, and the ball is timed from the thrower straight to the base.
					if (aiTargetPlayer.IsBasePlayer())      // 베이스맨은 정해진 베이스 에서만 
					{
						if (m_aiPlayerManager.ConverterTargetBase(m_RunnerList[i].m_CurrRunningState) == aiTargetPlayer.GetBaseRole())
						{
							Vector3 aiTargetPos = m_aiPlayerManager.GetBaseRolePos(aiTargetPlayer.GetBaseRole());
							fThrowSecTime = Vector3.Distance(aiTargetPos, m_RunnerList[i].GetObjectRootDummyPos());
							fThrowDist = Vector3.Distance(aiTargetPos, aiThrowPlayer.GetGameObject().transform.position);
							// The /3600*1000 factor turns a km/h figure into m/s. For example, 120
							// gives 33.3 m/s, so a 30 m throw takes 0.9 s plus the motion time.
							fThrowTime = fThrowDist / (fBallSpeed / 3600.0f * 1000.0f) + fMotionTime;
						}
						else
						{ // 타겟이 아니라면 다음 주자 확인
							continue;
						}
					}
					else
					{
						// 베이스 이외는 원래 베이스에서 뒷베이스해서 다른 베이스 진행하는 시간 계산
						Vector3 runningTargetPos = m_aiPlayerManager.GetBaseRunningTargetPos(m_RunnerList[i].m_CurrRunningState);
						// On a throw to a non-base fielder the ball travels from the thrower to
						// that fielder, then on to the runner's target base, and two throwing
						// motions are added.
						fThrowSecTime = Vector3.Distance(runningTargetPos, m_RunnerList[i].GetObjectRootDummyPos());
						float fThrowFirstDist = Vector3.Distance(aiTargetPlayer.GetGameObject().transform.position, aiThrowPlayer.GetGameObject().transform.position);
						float fThrowSecondDist = Vector3.Distance(runningTargetPos, aiTargetPlayer.GetGameObject().transform.position);
						fThrowDist = fThrowFirstDist + fThrowSecondDist;
						fThrowTime = fThrowDist / (fBallSpeed / 3600.0f * 1000.0f) + fMotionTime * 2.0f; // 인필더 포구후 송구는 2번 동작 체크
					}

					// 주자 주루속도 보정
					float fCorrectSpeed = fThrowTime * (100.0f / fRunSpeed);
			
					// 송구 완료시간이 주루 시간보다 걸린다면 뒷베이스실행
					if (fCorrectSpeed < fThrowSecTime)
					{
						// fCorrectSpeed is the distance the runner covers during the throw,
						// reading the run constant as seconds per 100 m. For example, a 1.4 s
						// throw with a 14 s constant gives 1.4 × 100 / 14 = 10 m, so a runner
						// still 15 m from his target is sent back.
						bActive = true;
					}
				}
				else 
				{
					bActive = true; // 이미 뒷베이스 주루를 했다면 무조건 진행
				}

				if (bActive)
				{
					// A runner already turning toward the next base only gets m_bReturnBase set;
					// otherwise ActiveReturnBase starts the return through ActiveBackRun.
					if (m_RunnerList[i].IsNextBaseTurn())
					{
						m_RunnerList[i].m_bReturnBase = true;		// 베이스 진행중이라면 단순 전환만 체크
					}
					else
					{
						ActiveReturnBase(m_RunnerList[i], true);	// 베이스 진행중이 아니라면 베이스 전환
					}
					// 현재 이후 추가된 베이스 모두 추가하여 중복실행 금지
					aiRunnerReq.Add(m_RunnerList[i].m_CurrRunningState);
					// Three forms are stored: the current state, its look-base form and its
					// back-base form. This lets the Contains checks catch any trailing runner
					// aiming at the same base.
					aiRunnerReq.Add(Utility.GetAsLookBase(m_RunnerList[i].m_CurrRunningState));
					aiRunnerReq.Add(Utility.ConvertBackBase(m_RunnerList[i].m_CurrRunningState));
				}
			}
		}
	}

	// 베이스 귀환 진행
	public bool ActiveReturnBase(AIPlayer aiRunner, bool IgnoreKeyLimit)
	{
		// m_bTurnLock is set before delegating, so ActiveRun and ActiveAllNextBaseRun refuse to
		// turn this runner forward again; it is cleared only when the state has no back-run
		// mapping. ActiveBackRun picks its runner by scanning the slots, not from the aiRunner
		// passed here.
		aiRunner.m_bTurnLock = true;
		switch (aiRunner.m_CurrRunningState)
		{
			case AI_BASE_RUNNING.eABR_TO_2B:
				return ActiveBackRun(AI_BASE_RUNNING.eABR_BACK_TO_1B, IgnoreKeyLimit);
			case AI_BASE_RUNNING.eABR_TO_3B:
				return ActiveBackRun(AI_BASE_RUNNING.eABR_BACK_TO_2B, IgnoreKeyLimit);
			case AI_BASE_RUNNING.eABR_TO_HOME:
				return ActiveBackRun(AI_BASE_RUNNING.eABR_BACK_TO_3B, IgnoreKeyLimit);
		}

		aiRunner.m_bTurnLock = false;
		return false;
	}

	public void ActiveReTouch(AIPlayer aiPlayer)
	{
		// Only runners standing on a base are considered. For each, the player manager decides,
		// against aiPlayer, whether and toward which base he may go; if so, the runner starts that
		// run unforced and flagged as a re-touch.
		for (int i = 0; i <= ( int ) AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i++)
		{
			if (m_RunnerList[i] != null)
			{
				if (m_RunnerList[i].IsBaseReach())
				{
					AI_BASE_RUNNING aiActiveRun = AI_BASE_RUNNING.eABR_NONE; 
					if( m_aiPlayerManager.IsPossibleNextBaseRun( m_RunnerList[i], aiPlayer , out aiActiveRun) )
					{
						m_RunnerList[i].ActiveBaseRunAI( aiActiveRun, false );
						m_RunnerList[i].SetForceOutState( false );
						m_RunnerList[i].m_bReTouch = true;
					}
				}
			}
		}
	}

	// 주루 진루처리
	public void CalcAdvance(bool bNotReposition = false)
	{
		// 계산 카운트 체크
		if (m_isCalc) return;

		// m_isCalc makes this body run once; it is set at the end and nothing in this class sets
		// it back, so the owner must clear it before the next play.
		bool bReposition = false;
		bool bPlayHit = false;


		// 타구가 파울이거나 번트 인필드 아웃일 경우
		if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			bPlayHit = true;					// 해당포지션 처리
		}

		if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
		{
			bPlayHit = true;					// 해당포지션 처리
		}

		// 3아웃
		if (m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 3)
		{
			bPlayHit = true;					// 해당포지션 처리
			// On a third out from a ground ball the batter's hit result follows how far he got. A
			// reached target base counts in full and an unreached one counts a base less, so TO_2B
			// not reached gives a single. Unreached 1st is an out and clears the preceding-runner
			// force flag.
			if (AI_BALL_STATUS.eABS_GROUND_STATUS == m_aiPlayerManager.GetAIBallStatus())
			{
				AIPlayer batter = m_RunnerList[3];
				if (null != batter)
				{
					switch (batter.m_CurrRunningState)
					{
						case AI_BASE_RUNNING.eABR_TO_1B:
							if (batter.IsBaseReach())
							{
								batter.m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
							}
							else
							{
								m_aiPlayerManager.m_BattingInfo.m_PrecedenceRunnerForceOut = false;
								batter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
							}
							break;
						case AI_BASE_RUNNING.eABR_BACK_TO_1B:
							batter.m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
							break;
						case AI_BASE_RUNNING.eABR_TO_2B:
							if (batter.IsBaseReach())
							{
								batter.m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
							}
							else
							{
								batter.m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
							}
							break;
						case AI_BASE_RUNNING.eABR_BACK_TO_2B:
							batter.m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
							break;
						case AI_BASE_RUNNING.eABR_TO_3B:
							if (batter.IsBaseReach())
							{
								batter.m_hitResult = AI_HIT_RESULT.eAHR_TRIPLE;
							}
							else
							{
								batter.m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
							}
							break;
						case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						case AI_BASE_RUNNING.eABR_TO_HOME:
							batter.m_hitResult = AI_HIT_RESULT.eAHR_TRIPLE;
							break;
					}
				}
			}
			
		}

		// 노 아웃 && 노 파울일때 진행
		if (bPlayHit == false)
		{
			// Slots are handled 3rd, 2nd, 1st, batter, so a scoring lead runner's slot is emptied
			// before a trailing runner moves into it; when bPlayHit is set (foul, bunt out, third
			// out) nobody moves.
			if (m_RunnerList[2] != null)
			{

				AI_BASE_RUNNING currRun = m_RunnerList[2].m_CurrRunningState;

				switch (currRun)
				{
					case AI_BASE_RUNNING.eABR_TO_HOME:
						if (m_RunnerList[2] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
							bReposition = true;
						}
						break;
				}
			}

			if (m_RunnerList[1] != null)
			{
				switch (m_RunnerList[1].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						// A runner on his way to or back to 3rd takes slot 2 and frees slot 1 for
						// the 1st runner or batter handled next.
						m_RunnerList[2] = m_RunnerList[1];
						m_RunnerList[1] = null;
						bReposition = true;
						break;

					case AI_BASE_RUNNING.eABR_TO_HOME:
						if (m_RunnerList[1] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
							bReposition = true;
						}
						break;
				}
			}

			if (m_RunnerList[0] != null)
			{
				switch (m_RunnerList[0].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_2B:
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						m_RunnerList[1] = m_RunnerList[0];
						m_RunnerList[0] = null;
						bReposition = true;
						break;

					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						m_RunnerList[2] = m_RunnerList[0];
						m_RunnerList[0] = null;
						bReposition = true;
						break;

					case AI_BASE_RUNNING.eABR_TO_HOME:
						if (m_RunnerList[0] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
							bReposition = true;
						}
						break;
				}
			}

			if (m_RunnerList[3] != null)
			{
				switch (m_RunnerList[3].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_1B:
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						// A batter reaching 1st turns off his personal equipment; on a walk the
						// stored hit result is kept instead of being set to a single.
						m_RunnerList[3].ActivePersonalEquip(false);
						if( m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
						{
							m_RunnerList[3].m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
						}
						m_RunnerList[0] = m_RunnerList[3];
						m_RunnerList[3] = null;
						break;
					case AI_BASE_RUNNING.eABR_TO_2B:
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						if( m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
						{
							m_RunnerList[3].m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
						}
						m_RunnerList[1] = m_RunnerList[3];
						m_RunnerList[3] = null;
						break;
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						if( m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
						{
							m_RunnerList[3].m_hitResult = AI_HIT_RESULT.eAHR_TRIPLE;
						}
						m_RunnerList[2] = m_RunnerList[3];
						m_RunnerList[3] = null;
						break;

					case AI_BASE_RUNNING.eABR_TO_HOME:
						if (m_RunnerList[3] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_HITTER);
							bReposition = true;
							// A batter who scores on his own hit also advances the batting order
							// here.
							m_aiPlayerManager.m_AttackTeam.SetNextBatterOrder();
						}
						break;

				}
			}
		}

		// 진행기록 초기화
		for (int i = 0; i < 4; i++)
		{
			// Pending steal timers are disarmed so none fires after runners have changed slots.
			m_StealDelay[i].Active = false;
		}

		// bNotReposition skips only the bag placement below; the slot moves above have already
		// happened.
		if (bNotReposition == false)
		{
			//위치조정
			// 1루주자
			AIPlayer run_1St = m_RunnerList[0];
			if (run_1St != null)
			{
				// Each runner takes the role and object name of his new slot and is snapped to the
				// bag with his return target and steal choice cleared. The force chain is rebuilt
				// at the same time: the 1st runner is forced, and the 2nd and 3rd copy the runner
				// behind.
				run_1St.SetAIRole(AIPLAYER_ROLE.eAPR_1ST_RUNNER);

				run_1St.GetGameObject().name = AIPLAYER_ROLE.eAPR_1ST_RUNNER.ToString();
				run_1St.SetForceOutState(true);
				run_1St.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
				run_1St.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				run_1St.m_bSelectSteal = false;

				// 위치조정
				MotionUtil.RepositionFootStep(run_1St, PLAYER_MOTION_TYPE.ePMT_NONE);
				run_1St.SetPosition(m_aiPlayerManager.m_Base1st.transform.position);

				run_1St.LookAt(new Vector3(0f, 0f, 0f), false);
			}

			// 2루주자
			AIPlayer run_2St = m_RunnerList[1];
			if (run_2St != null)
			{
				run_2St.SetAIRole(AIPLAYER_ROLE.eAPR_2ST_RUNNER);

				run_2St.GetGameObject().name = AIPLAYER_ROLE.eAPR_2ST_RUNNER.ToString();
				if (m_RunnerList[0] != null)
				{
					// Reads the 1st slot after it has been repositioned above, so the chain uses
					// the freshly set flag.
					run_2St.SetForceOutState(m_RunnerList[0].IsForceOutState());
				}
				else
				{
					run_2St.SetForceOutState(false);
				}
				run_2St.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
				run_2St.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				run_2St.m_bSelectSteal = false;

				// 위치조정
				MotionUtil.RepositionFootStep(run_2St, PLAYER_MOTION_TYPE.ePMT_NONE);
				run_2St.SetPosition(m_aiPlayerManager.m_Base2st.transform.position);

				run_2St.LookAt(new Vector3(19.27f, 0f, 19.27f), false);
			}

			// 3루주자
			AIPlayer run_3St = m_RunnerList[2];
			if (run_3St != null)
			{
				run_3St.SetAIRole(AIPLAYER_ROLE.eAPR_3ST_RUNNER);

				run_3St.GetGameObject().name = AIPLAYER_ROLE.eAPR_3ST_RUNNER.ToString();
				if (m_RunnerList[1] != null)
				{
					run_3St.SetForceOutState(m_RunnerList[1].IsForceOutState());
				}
				else
				{
					run_3St.SetForceOutState(false);
				}
				run_3St.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
				run_3St.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				run_3St.m_bSelectSteal = false;

				// 위치조정
				MotionUtil.RepositionFootStep(run_3St, PLAYER_MOTION_TYPE.ePMT_NONE);
				run_3St.SetPosition(m_aiPlayerManager.m_Base3st.transform.position);

				run_3St.LookAt(new Vector3(0f, 0f, 38.96f), false);
			}
		}

		// 타자주자 히트연출
		if (bReposition 
		&&	m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_STEAL_STATUS 
		&&	true == m_aiPlayerManager.m_HDLSceneManager.IsBunt())
		{
			// The recorded hitter is marked as a sacrifice bunt when runners moved on a bunt that
			// was not a steal and no preceding runner was forced out.
			if (m_aiPlayerManager.m_BattingInfo.m_PrecedenceRunnerForceOut == false)
			{
				m_aiPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_BUNT;
			}
		}

		// 기초기록 계산
		m_aiPlayerManager.CalcHitterRecord();

		// 1회만 실행
		m_isCalc = true;
	}

	/// <summary>
	/// Steps from the batter forward: 3 → 0 → 1 → 2, then -1 to stop, so a loop started at the
	/// batter visits batter, 1st, 2nd, 3rd. Any other input returns 0.
	/// </summary>
	public int AscendRunnerIndex(int i)
	{
		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		0			 HIT
		//		1			1HIT
		//		2		2HIT
		//		3	3HIT

		Debug.Log("AscendRunnerIndex.. index :"+i);
		switch (i)
		{
			//	1루주자의 order는 hit주자
			case 0:
				return 1;
			//	2루주자의 order는 1루주자
			case 1:
				return 2;
			//	3루주자의 order는 2루주자
			case 2:
				// 현재 루틴 탈출
				return -1;
			//	hit주자의 order는 3루주자
			case 3:
				return 0;
		}
		return 0;
	}

	/// <summary>
	/// Steps from the lead runner back: 2 → 1 → 0 → 3, then -1, so a loop started at the 3rd runner
	/// visits 3rd, 2nd, 1st, batter. Any other input returns 0.
	/// </summary>
	public int DescendRunnerIndex(int i)
	{
		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		0		  1HIT
		//		1		2HIT
		//		2	3HIT
		//		3	   HIT

		switch (i)
		{
			case 0:
				return 3;
			case 1:
				return 0;
			case 2:
				return 1;
			case 3:
				// 현재 루틴 탈출
				return -1;
		}
		return 0;
	}

	// 베이스 진행 활성화 - 현재까지 주풀모션으로움직이지않는 주자 전부 진루
	public bool ActiveRun(AI_BASE_RUNNING aiBase)
	{
		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		0			 HIT
		//		1			1HIT
		//		2		2HIT
		//		3	3HIT
		
		for (int i = ( int ) AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1;
			 i = DescendRunnerIndex( i ))
		{
			// Sends forward the first eligible runner, lead runner first, and stops there, so one
			// call moves at most one runner. A runner already going to or back to aiBase ends the
			// call with false, so nobody behind him is sent to that base.
			if (m_RunnerList[i] != null)
			{
				switch (aiBase)
				{
					case AI_BASE_RUNNING.eABR_TO_2B:
						{
							if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B
							 || m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B)
							{
								return false;
							}

							// Runners under a running key limit are passed over; a turn-locked
							// runner, set by ActiveReturnBase, ends the whole call with false.
							if (false == m_RunnerList[i].IsRunningKeyLimit())
							{
								if( m_RunnerList[i].m_bTurnLock )
								{
									return false;
								}

								// 귀환중 주자 -> 진루중 주자로 변경 (checkbase 2b)
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_1B)
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
									return true;
								}

								// 다음 베이스로 진루 중이라면 진행
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
								{
									// A runner standing on his base starts running at once,
									// flagged for re-touch after a caught infield fly; one still
									// on the way only queues the next base.
									if (m_RunnerList[i].IsBaseReach())
									{
										m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
										// 인필드 플라이 잡힌상황
										if (m_aiPlayerManager.m_BattingInfo.m_FlyCatch == true)
										{
											m_RunnerList[i].m_bReTouch = true;
										}
									}
									else
									{
										m_RunnerList[i].SetRunNextBase(true);
									}
									return true;
								}
							}
							break;
						}
					case AI_BASE_RUNNING.eABR_TO_3B:
						{
							if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B
							||	m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B)
							{
								return false;
							}

							if (false == m_RunnerList[i].IsRunningKeyLimit())
							{
								if( m_RunnerList[i].m_bTurnLock )
								{
									return false;
								}

								// 귀환중 주자 -> 진루중 주자로 변경 (checkbase 3b)
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B)
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
									return true;
								}

								// 다음 베이스로 진루 중이라면 진행
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
								{
									if (m_RunnerList[i].IsBaseReach())
									{
										m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
										// 인필드 플라이 잡힌상황
										if (m_aiPlayerManager.m_BattingInfo.m_FlyCatch == true)
										{
											m_RunnerList[i].m_bReTouch = true;
										}
									}
									else
									{
										m_RunnerList[i].SetRunNextBase(true);
									}
									return true;
								}
							}
							break;
						}
					case AI_BASE_RUNNING.eABR_TO_HOME:
						{
							if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
							{
								return false;
							}

							if (false == m_RunnerList[i].IsRunningKeyLimit())
							{
								if( m_RunnerList[i].m_bTurnLock )
								{
									return false;
								}

								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B)
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
									return true;
								}

								// 다음 베이스로 진루 중이라면 진행
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
								{
									if (m_RunnerList[i].IsBaseReach())
									{
										m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
										// 인필드 플라이 잡힌상황
										if (m_aiPlayerManager.m_BattingInfo.m_FlyCatch == true)
										{
											m_RunnerList[i].m_bReTouch = true;
										}
									}
									else
									{
										m_RunnerList[i].SetRunNextBase(true);
									}

									return true;
								}
							}
							break;
						}
				}
			}
		}

		return false;
	}

	// 베이스 귀환 실행
	public bool ActiveBackRun(AI_BASE_RUNNING aiBase, bool IgnoreKeyLimit)
	{
		Debug.Log("ActiveBackRun.. AI_BASE_RUNNING :" + aiBase);
		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		3			 HitP
		//		2		2B  2B
		//		1			 1B
		//		0	3B

		for (int i = ( int ) AIATK_PLAYER_ROLE.eAAPR_HITTER; i != -1; )
		{
			// Walks batter, 1st, 2nd, 3rd through AscendRunnerIndex. The step sits both in the
			// skip branches and at the loop end, so every path advances i.
			if (m_RunnerList[i] != null)
			{
				// On ground, steal and hold plays, a runner already on a base or forced cannot go
				// back, so the search moves to the next runner.
				if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS
				||	m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS
				||	m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
				{
					if (m_RunnerList[i].IsBaseReach())
					{
						i = AscendRunnerIndex(i);
						continue;
					}
					if (m_RunnerList[i].IsForceOutState())
					{
						i = AscendRunnerIndex(i);
						continue;
					}
				}

				switch (aiBase)
				{
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						{
							if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B
							||	m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_1B)
							{
								// A runner already going to or back to 1st ends the search with
								// false, so a second runner is not sent to that base.
								return false;
							}

							if (false == m_RunnerList[i].m_bSelectSteal)
							{
								// IgnoreKey = WaitScore 또는 Foul과 같이 3번째 인자가 정해질때까지 뒷베이스를 가야할떈 무조건 무시 
								if (false == m_RunnerList[i].IsRunningKeyLimit() || IgnoreKeyLimit)
								{
									// The check compares AIPLAYER_ROLE values by order, so which
									// runners pass depends on the enum's ordering.
									if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_1ST_RUNNER )
									{
										// A runner heading to 2nd turns back at once. One whose
										// state is BACK_TO_2B starts the run back to 1st if
										// standing on his base, and otherwise only queues it.
										if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
										{
											m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
											return true;
										}

										if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B)
										{
											if (m_RunnerList[i].IsBaseReach())
											{
												m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
											}
											else
											{
												m_RunnerList[i].SetRunNextBase(true);
											}
											return true;
										}
									}
								}
							}
							break;
						}
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						{
							if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B
							||	m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B)
							{
								return false;
							}

							if (false == m_RunnerList[i].m_bSelectSteal)
							{
								// IgnoreKey = WaitScore 또는 Foul과 같이 3번째 인자가 정해질때까지 뒷베이스를 가야할떈 무조건 무시
								if (false == m_RunnerList[i].IsRunningKeyLimit() || IgnoreKeyLimit)
								{
									if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_2ST_RUNNER )
									{
										if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
										{
											m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
											return true;
										}

										if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B)
										{
											if (m_RunnerList[i].IsBaseReach())
											{
												m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
											}
											else
											{
												m_RunnerList[i].SetRunNextBase(true);
											}
											return true;
										}

										// A runner heading to 2nd ends the search for a return to
										// 2nd with false instead of letting a later runner be
										// tried.
										if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
										{
											return false;
										}
									}
								}
							}
							break;
						}
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						{
							if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B
							||	m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B)
							{
								return false;
							}

							if (false == m_RunnerList[i].m_bSelectSteal)
							{
								// IgnoreKey = WaitScore 또는 Foul과 같이 3번째 인자가 정해질때까지 뒷베이스를 가야할떈 무조건 무시
								if (false == m_RunnerList[i].IsRunningKeyLimit() || IgnoreKeyLimit)
								{
									if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_3ST_RUNNER )
									{
										if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
										{
											m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
											return true;
										}
									}
								}
							}
							break;
						}
				}
			}

			i = AscendRunnerIndex( i );
		}

		return false;
	}

	public bool ActiveAllNextBaseRun()
	{
		// priority holds the target just claimed or held by the runner ahead, and a trailing
		// runner is sent only when that is not his next base. For example, a held 3rd runner
		// (TO_3B) blocks the 2nd runner, whose own state then becomes priority and blocks the 1st
		// runner too. The method always returns false.
		AI_BASE_RUNNING priority = AI_BASE_RUNNING.eABR_NONE;
		for (int i = ( int ) AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1;
			 i = DescendRunnerIndex( i ))
		{
			if (m_RunnerList[i] != null)
			{
				switch (m_RunnerList[i].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_1B:
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						bool bActive = false;
						if (priority != AI_BASE_RUNNING.eABR_TO_2B && 
							priority != AI_BASE_RUNNING.eABR_BACK_TO_2B &&
							m_RunnerList[i].m_bTurnLock == false &&
							m_RunnerList[i].IsRunningKeyLimit() == false)
						{
							// A runner on his base is sent on, flagged for re-touch after a caught
							// fly; one still heading to his base only queues the advance, while
							// one going back is turned around.
							if (m_RunnerList[i].IsBaseReach())
							{
								m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_2B, false);
								// 인필드 플라이 잡힌상황
								if (m_aiPlayerManager.m_BattingInfo.m_FlyCatch == true)
								{
									m_RunnerList[i].m_bReTouch = true;
								}
							}
							else
							{
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
								{
									m_RunnerList[i].SetRunNextBase(true);
								}
								else
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_2B);
								}
							}

							bActive = true;
							priority = AI_BASE_RUNNING.eABR_TO_2B;
						}

						if ( bActive == false )
						{
							// When this runner stays, his own state becomes the block for the
							// runner behind.
							priority = m_RunnerList[i].m_CurrRunningState;
						}
						break;
					case AI_BASE_RUNNING.eABR_TO_2B:
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						bool bActive2 = false;
						if (priority != AI_BASE_RUNNING.eABR_TO_3B &&
							priority != AI_BASE_RUNNING.eABR_BACK_TO_3B &&
							m_RunnerList[i].m_bTurnLock == false &&
							m_RunnerList[i].IsRunningKeyLimit() == false)
						{
							if (m_RunnerList[i].IsBaseReach())
							{
								m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_3B, false);
								// 인필드 플라이 잡힌상황
								if (m_aiPlayerManager.m_BattingInfo.m_FlyCatch == true)
								{
									m_RunnerList[i].m_bReTouch = true;
								}
							}
							else
							{
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
								{
									m_RunnerList[i].SetRunNextBase(true);
								}
								else
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_3B);
								}
							}

							bActive2 = true;
							priority = AI_BASE_RUNNING.eABR_TO_3B;
						}

						if (bActive2 == false)
						{
							priority = m_RunnerList[i].m_CurrRunningState;
						}
						break;
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						bool bActive3 = false;
						if (priority != AI_BASE_RUNNING.eABR_TO_HOME &&
							m_RunnerList[i].m_bTurnLock == false &&
							m_RunnerList[i].IsRunningKeyLimit() == false)
						{
							if (m_RunnerList[i].IsBaseReach())
							{
								m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_HOME, false);
								// 인필드 플라이 잡힌상황
								if (m_aiPlayerManager.m_BattingInfo.m_FlyCatch == true)
								{
									m_RunnerList[i].m_bReTouch = true;
								}
							}
							else
							{
								if (m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
								{
									m_RunnerList[i].SetRunNextBase(true);
								}
								else
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_HOME);
								}
							}

							bActive3 = true;
							priority = AI_BASE_RUNNING.eABR_TO_HOME;
						}

						if (bActive3 == false)
						{
							priority = m_RunnerList[i].m_CurrRunningState;
						}
						break;
				}
			}
		}

		return false;
	}

	// 모든 주자 뒷베이스 액션 발미동
	public bool ActiveAllBackBaseRun()
	{
		Debug.Log("ActiveAllBackBaseRun.. ");
		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		3			 HitP
		//		2		2B  2B
		//		1			 1B
		//		0	3B

		AI_BASE_RUNNING priority = AI_BASE_RUNNING.eABR_NONE;	// 배열 우선순위는 3(h)->2(c)->1->0	(뒤로 갈수록 우선)
		// Walks from the batter toward the 3rd runner, cancelling queued advances. priority
		// carries the base the runner behind is using, so a lead runner goes back only to a base
		// nobody behind has taken. For example, a batter heading to 1st blocks the 1st runner from
		// returning there. The method always returns false.
		for (int i = ( int ) AIATK_PLAYER_ROLE.eAAPR_HITTER; i != -1;
			 i = AscendRunnerIndex( i ))
		{
			if (m_RunnerList[i] != null)
			{
				m_RunnerList[i].SetRunNextBase(false);
				if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS
				||	m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS
				||	m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
				{
					if (m_RunnerList[i].IsBaseReach())
					{
						// On ground, steal and hold plays, runners on a base or forced stay put
						// but still pass their state on as priority.
						priority = m_RunnerList[i].m_CurrRunningState;
						continue;
					}
					if (m_RunnerList[i].IsForceOutState())
					{
						priority = m_RunnerList[i].m_CurrRunningState;
						continue;
					}
				}

				switch (m_RunnerList[i].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_1B:
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						{
							if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_1ST_RUNNER )
							{
								priority = m_RunnerList[i].m_CurrRunningState;
							}
						}
						break;
					case AI_BASE_RUNNING.eABR_TO_2B:
						if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_1ST_RUNNER )	// 번트여도 뒷베이스는 금지
						{
							bool bActive = false;
							if (m_RunnerList[i].m_bSelectSteal == false
							&&	priority != AI_BASE_RUNNING.eABR_TO_1B
							&&	priority != AI_BASE_RUNNING.eABR_BACK_TO_1B
							&&	false == m_RunnerList[i].IsRunningKeyLimit())
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_BACK_TO_1B);
								bActive = true;
								priority = AI_BASE_RUNNING.eABR_BACK_TO_1B;
							}

							if (bActive == false)
							{
								priority = m_RunnerList[i].m_CurrRunningState;
							}
						}

						break;
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_2ST_RUNNER )	// 번트여도 뒷베이스는 금지
						{
							bool bActive = false;
							if (m_RunnerList[i].m_bSelectSteal == false
							&&	priority != AI_BASE_RUNNING.eABR_TO_2B
							&&	priority != AI_BASE_RUNNING.eABR_BACK_TO_2B
							&&	false == m_RunnerList[i].IsRunningKeyLimit())
							{
								// A runner in the BACK_TO_2B state is sent back to 1st only if
								// standing on his base, yet priority becomes BACK_TO_1B either
								// way.
								if (m_RunnerList[i].IsBaseReach())
								{
									m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_BACK_TO_1B, false);
								}

								bActive = true;
								priority = AI_BASE_RUNNING.eABR_BACK_TO_1B;
							}

							if (bActive == false)
							{
								priority = m_RunnerList[i].m_CurrRunningState;
							}
						}

						break;
					case AI_BASE_RUNNING.eABR_TO_3B:
						if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_2ST_RUNNER )	// 번트여도 뒷베이스는 금지
						{
							bool bActive = false;
							if (m_RunnerList[i].m_bSelectSteal == false
							&&	priority != AI_BASE_RUNNING.eABR_TO_2B
							&&	priority != AI_BASE_RUNNING.eABR_BACK_TO_2B
							&&	false == m_RunnerList[i].IsRunningKeyLimit())
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_BACK_TO_2B);
								bActive = true;
								priority = AI_BASE_RUNNING.eABR_BACK_TO_2B;
							}

							if (bActive == false)
							{
								priority = m_RunnerList[i].m_CurrRunningState;
							}
						}

						break;
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_3ST_RUNNER )	// 번트여도 뒷베이스는 금지
						{
							bool bActive = false;
							if (m_RunnerList[i].m_bSelectSteal == false
							&&	priority != AI_BASE_RUNNING.eABR_TO_3B
							&&	priority != AI_BASE_RUNNING.eABR_BACK_TO_3B
							&&	false == m_RunnerList[i].IsRunningKeyLimit())
							{
								if (m_RunnerList[i].IsBaseReach())
								{
									m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_BACK_TO_2B, false);
								}

								bActive = true;
								priority = AI_BASE_RUNNING.eABR_BACK_TO_2B;
							}

							if (bActive == false)
							{
								priority = m_RunnerList[i].m_CurrRunningState;
							}
						}

						break;
					case AI_BASE_RUNNING.eABR_TO_HOME:
						if( m_RunnerList[i].GetAIRole() <= AIPLAYER_ROLE.eAPR_3ST_RUNNER )	// 번트여도 뒷베이스는 금지
						{
							bool bActive = false;
							// A runner heading home is turned back to 3rd only while he has not
							// yet reached his target.
							if (m_RunnerList[i].m_bSelectSteal == false
							&&	priority != AI_BASE_RUNNING.eABR_TO_3B
							&&	priority != AI_BASE_RUNNING.eABR_BACK_TO_3B
							&&	false == m_RunnerList[i].IsRunningKeyLimit()
							&&  false == m_RunnerList[i].IsBaseReach() )
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_BACK_TO_3B);
								bActive = true;
								priority = AI_BASE_RUNNING.eABR_BACK_TO_3B;
							}

							if (bActive == false)
							{
								priority = m_RunnerList[i].m_CurrRunningState;
							}
						}

						break;
				}
			}
		}

		return false;
	}

	// 도루진행 3루주자
	private void ActiveSteal3BRunner()
	{
		// Unlike the 1st and 2nd runner versions, no steal sign is sent to the scene for a steal
		// of home.
		m_RunnerList[2].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_HOME, true);
		m_RunnerList[2].SetForceOutState(false);
	}

	// 도루진행 2루주
	private void ActiveSteal2BRunner()
	{
		m_RunnerList[1].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_3B, true);
		m_RunnerList[1].SetForceOutState(false);
		m_aiPlayerManager.m_HDLSceneManager.SetStealSign(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
	}

	// 도루진행 1루주자
	private void ActiveSteal1BRunner()
	{
		m_RunnerList[0].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_2B, true);
		m_RunnerList[0].SetForceOutState(false);
		m_aiPlayerManager.m_HDLSceneManager.SetStealSign(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
	}

	// 도루타이머 업데이트
	private void UpdateStealDelay()
	{
		// Each active timer loses the frame time and fires once it drops below zero, then disarms.
		// For example, a 0.26 s delay at a steady 60 fps fires on the 16th frame. A timer whose
		// slot is empty is neither counted down nor disarmed.
		if (m_RunnerList[2] != null)
		{
			if (m_StealDelay[2].Active)
			{
				m_StealDelay[2].Time -= Time.deltaTime;
				if (m_StealDelay[2].Time < 0.0f)
				{
					m_StealDelay[2].Time = 0.0f;
					m_StealDelay[2].Active = false;
					ActiveSteal3BRunner();
				}
			}
		}
		if (m_RunnerList[1] != null)
		{
			if (m_StealDelay[1].Active)
			{
				m_StealDelay[1].Time -= Time.deltaTime;
				if (m_StealDelay[1].Time < 0.0f)
				{
					m_StealDelay[1].Time = 0.0f;
					m_StealDelay[1].Active = false;
					ActiveSteal2BRunner();
				}
			}
		}
		if (m_RunnerList[0] != null)
		{
			if (m_StealDelay[0].Active)
			{
				m_StealDelay[0].Time -= Time.deltaTime;
				if (m_StealDelay[0].Time < 0.0f)
				{
					m_StealDelay[0].Time = 0.0f;
					m_StealDelay[0].Active = false;
					ActiveSteal1BRunner();
				}
			}
		}
	}

	// 도루 진행 활성화 - 리드로 마운드에서 떨어진 모든 주자 
	public void ActiveSteal()
	{
		// Walking 3rd, 2nd, 1st, each chosen steal arms a random delay between the configured
		// minimum and maximum. A runner whose next base is held by a non-stealing runner ahead has
		// his choice cancelled.
		float fActiveDelayMax = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_STEAL_STARTTIME_MAX );
		float fActiveDelayMin = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_STEAL_STARTTIME_MIN );

		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		2		2B
		//		1		down 1B
		//		0	down 3B
		AI_BASE_RUNNING priority = AI_BASE_RUNNING.eABR_NONE;	// 배열 우선순위는 2(h)->1(2)->0(3) (뒤로 갈수록 우선)

		// 체크할 필요 없는데 체크된 것들은 모두 로직에서 빼주기
		bool bStealReal = false;
		if (m_RunnerList[2] != null)
		{
			if (m_RunnerList[2].m_bSelectSteal)
			{ 
				bStealReal = true;
				m_StealDelay[2].Active = true;
				m_StealDelay[2].Time = UnityEngine.Random.Range(fActiveDelayMin, fActiveDelayMax);
			}
			else
			{ 
				priority = AI_BASE_RUNNING.eABR_TO_3B;
			}
		}
		// Example: runners on 1st and 2nd both chose to steal with 3rd empty, so priority stays
		// NONE and both timers start. With a non-stealer on 3rd, priority becomes TO_3B, the 2nd
		// runner's choice is dropped and priority becomes TO_2B, which drops the 1st runner's
		// choice too.
		if (m_RunnerList[1] != null)
		{
			if (m_RunnerList[1].m_bSelectSteal)
			{
				if (priority == AI_BASE_RUNNING.eABR_TO_3B)
				{
					priority = AI_BASE_RUNNING.eABR_TO_2B;
					m_RunnerList[1].m_bSelectSteal = false;
				}
				else
				{
					bStealReal = true;
					m_StealDelay[1].Active = true;
					m_StealDelay[1].Time = UnityEngine.Random.Range(fActiveDelayMin, fActiveDelayMax);
				}
			}
			else
			{ 
				priority = AI_BASE_RUNNING.eABR_TO_2B;
			}
		}
		if (m_RunnerList[0] != null)
		{
			if (m_RunnerList[0].m_bSelectSteal)
			{
				if (priority == AI_BASE_RUNNING.eABR_TO_2B)
				{
					m_RunnerList[0].m_bSelectSteal = false;
				}
				else
				{
					bStealReal = true;
					m_StealDelay[0].Active = true;
					m_StealDelay[0].Time = UnityEngine.Random.Range(fActiveDelayMin, fActiveDelayMax);
				}
			}
		}

		// 실제 도루 Active 인정시 커멘터리
		if (bStealReal)
		{
			// The steal-attempt commentary plays only when at least one timer was armed.
			m_aiPlayerManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_STEAL_ATTEMPT, false, null);
		}
	}

	public void SelectStealToggle(AI_BASE_RUNNING aiBase)
	{
		Debug.Log("SelectStealToggle.. AI_BASE_RUNNING : " + aiBase);
		// aiBase names the base being stolen, so TO_2B toggles the 1st runner, TO_3B the 2nd and
		// TO_HOME the 3rd; an empty slot is ignored.
		switch (aiBase)
		{
			case AI_BASE_RUNNING.eABR_TO_2B:
				if (m_RunnerList[0] != null)
				{
					_StealToggle(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
				}
				break;
			case AI_BASE_RUNNING.eABR_TO_3B:
				if (m_RunnerList[1] != null)
				{
					_StealToggle(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
				}
				break;
			case AI_BASE_RUNNING.eABR_TO_HOME:
				if (m_RunnerList[2] != null)
				{
					_StealToggle(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				}
				break;
		}
	}

	private void _StealToggle(AIATK_PLAYER_ROLE eRole)
	{
		// Nothing changes unless the game manager is an HDLSceneManager and the UI entry has a
		// UIToggle.
		HDLSceneManager manager =  GlobalData.GetGameManager() as HDLSceneManager;
		if(null != manager) 
		{
			// goStealBase is indexed one above the runner role, so the 1st runner (role 0) uses
			// entry 1.
			UIToggle steal_toggle = manager.m_SceneUI.BatterUI.goStealBase[(int)(eRole+1)].GetComponent<UIToggle>();
			if(null != steal_toggle)
			{
	            // 도루 사인 내부값 체크
				UISprite toggle_img = steal_toggle.gameObject.GetComponent<UISprite>();
				if( null != toggle_img )
				{
					// Selected toggles show at full alpha and unselected ones at half, and the
					// runner's steal choice mirrors the toggle value.
					toggle_img.alpha = (true==steal_toggle.value)? 1.0f:0.5f;
				}
				m_RunnerList[(int)(eRole)].m_bSelectSteal = steal_toggle.value;
			}
		}
	}

	// 포수, 주자 도루확률 체크
	private bool StealAICheck2STRunner(AIPlayer aiRunner, float fRunnerSpeed, float fCatcherTHPower)
	{
		// Compares runner speed with the catcher's throw value and two table margins. Below throw
		// minus the lower margin is case 1, inside the inclusive band is case 2, above throw plus
		// the upper margin is case 3. Each case rolls a table percentage chosen by speed tier: 130
		// and up, 110 to 130, 90 to 110, under 90. For example, throw 120 with both margins 10 and
		// speed 105 (under 110) is case 1, tier 90 to 110. A value matching no case, such as NaN,
		// returns false.
		if( fRunnerSpeed < (float)(fCatcherTHPower - m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue )) )
		{
			if( fRunnerSpeed >= 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_2STRunner90RandValue ) );
			}
			else if( fRunnerSpeed >= 110.0f && fRunnerSpeed < 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_2STRunner80RandValue ) );
			}
			else if( fRunnerSpeed >= 90.0f && fRunnerSpeed < 110.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_2STRunner71RandValue ) );
			}
			else if( fRunnerSpeed < 90.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_2STRunner70RandValue ) );
			}
		}
		else if( (float)(fCatcherTHPower-m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue ) ) <= fRunnerSpeed &&
		 ( float )( fCatcherTHPower + m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue ) ) >= fRunnerSpeed )
		{
			if( fRunnerSpeed >= 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_2STRunner90RandValue ) );
			}
			else if( fRunnerSpeed >= 110.0f && fRunnerSpeed < 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_2STRunner80RandValue ) );
			}
			else if( fRunnerSpeed >= 90.0f && fRunnerSpeed < 110.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_2STRunner71RandValue ) );
			}
			else if( fRunnerSpeed < 90.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_2STRunner70RandValue ) );
			}
		}
		else if( ( float )( fCatcherTHPower + m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue ) ) < fRunnerSpeed )
		{
			if( fRunnerSpeed >= 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_2STRunner90RandValue ) );
			}
			else if( fRunnerSpeed >= 110.0f && fRunnerSpeed < 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_2STRunner80RandValue ) );
			}
			else if( fRunnerSpeed >= 90.0f && fRunnerSpeed < 110.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_2STRunner71RandValue ) );
			}
			else if( fRunnerSpeed < 90.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_2STRunner70RandValue ) );
			}
		}

		return false;
	}

	private bool StealAICheck1STRunner(AIPlayer aiRunner, float fRunnerSpeed, float fCatcherTHPower)
	{
		// Same band and tier layout as the 2nd-runner check, with the 1st-runner percentages read
		// from the table.
		if( fRunnerSpeed < (float)( fCatcherTHPower -  m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue ) ) )
		{
			if( fRunnerSpeed >= 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_1STRunner90RandValue ) );
			}
			else if( fRunnerSpeed >= 110.0f && fRunnerSpeed < 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_1STRunner80RandValue ) );
			}
			else if( fRunnerSpeed >= 90.0f && fRunnerSpeed < 110.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_1STRunner71RandValue ) );
			}
			else if( fRunnerSpeed < 90.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase1_1STRunner70RandValue ) );
			}
		}
		else if( (float)(fCatcherTHPower-m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue ) ) <= fRunnerSpeed &&
		         ( float )( fCatcherTHPower + m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue ) ) >= fRunnerSpeed )
		{
			if( fRunnerSpeed >= 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_1STRunner90RandValue ) );
			}
			else if( fRunnerSpeed >= 110.0f && fRunnerSpeed < 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_1STRunner80RandValue ) );
			}
			else if( fRunnerSpeed >= 90.0f && fRunnerSpeed < 110.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_1STRunner71RandValue ) );
			}
			else if( fRunnerSpeed < 90.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase2_1STRunner70RandValue ) );
			}
		}
		else if( ( float )( fCatcherTHPower + m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue ) ) < fRunnerSpeed )
		{
			if( fRunnerSpeed >= 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_1STRunner90RandValue ) );
			}
			else if( fRunnerSpeed >= 110.0f && fRunnerSpeed < 130.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_1STRunner80RandValue ) );
			}
			else if( fRunnerSpeed >= 90.0f && fRunnerSpeed < 110.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_1STRunner71RandValue ) );
			}
			else if( fRunnerSpeed < 90.0f )
			{
				// 도루
				return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSCase3_1STRunner70RandValue ) );
			}
		}

		return false;
	}

	// 도루진행 활성화
	public void ActiveStealAI()
	{
		// The 2nd runner is considered only with 3rd empty. The 1st runner is considered only when
		// 2nd is empty or the 2nd runner is set to steal, so the 2nd runner must be decided first.
		// A successful roll arms the slot's timer with a random delay from the AI config and sets
		// the steal flag, and UpdateStealDelay starts the run.
		float fActiveDelayMax = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STEAL_STARTTIME_MAX_AI);
		float fActiveDelayMin = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STEAL_STARTTIME_MIN_AI);

		// 2,3루 주자 도루 체크
		AIPlayer aiRunner = m_RunnerList[1];
		AIPlayer aiFrontRunner = null;
		if (aiRunner != null)
		{
			aiFrontRunner = m_RunnerList[2]; 
			if (aiFrontRunner == null)
			{
				// 도루 체크 로직 추가 - 도루 성공 
				float fRunnerSpeed		= aiRunner.m_AIPlayerData.CommonSpeed(aiRunner.GetAIRole());
				
				// Speed comes from the runner's data for his current role, and the throw value
				// from the defending catcher.
				AIPlayer aiCatcher = m_aiPlayerManager.m_DefenseTeam.GetCatcher();
				float fCatcherTHPower	= aiCatcher.m_AIPlayerData.CommonThrow();
	
				bool bStealCheck = StealAICheck2STRunner( aiRunner, fRunnerSpeed, fCatcherTHPower );
				if( bStealCheck )
				{
					m_StealDelay[1].Active = true;
					m_StealDelay[1].Time = UnityEngine.Random.Range(fActiveDelayMin, fActiveDelayMax);
					aiRunner.m_bSelectSteal = true;
				}
			}
		}

		// 1루 주자 체크
		aiRunner = m_RunnerList[0];
		if (aiRunner != null)
		{
			aiFrontRunner = m_RunnerList[1];
			bool bStealCheck_1st = false;
			if (aiFrontRunner == null) 
			{
				bStealCheck_1st = true;
			}
			else if (aiFrontRunner.m_bSelectSteal) 
			{
				bStealCheck_1st = true;
			}
			// Tutorial
			if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
			{
				// In the tutorial at the pitch-off throw step, the 1st runner is always considered
				// and his roll is forced to succeed.
				if (m_aiPlayerManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW)
				{
					bStealCheck_1st = true;
				}
			}


			if( bStealCheck_1st )
			{
				// 도루 체크 로직 추가 - 도루 성공 
				float fRunnerSpeed		= aiRunner.m_AIPlayerData.CommonSpeed(aiRunner.GetAIRole());

				AIPlayer aiCatcher = m_aiPlayerManager.m_DefenseTeam.GetCatcher();
				float fCatcherTHPower	= aiCatcher.m_AIPlayerData.CommonThrow();

				bool bStealCheck = StealAICheck1STRunner( aiRunner, fRunnerSpeed, fCatcherTHPower );
				// Tutorial
				if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
				{
					if (m_aiPlayerManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW)
					{
						bStealCheck = true;
					}
				}
				if (bStealCheck)
				{
					m_StealDelay[0].Active = true;
					m_StealDelay[0].Time = UnityEngine.Random.Range(fActiveDelayMin, fActiveDelayMax);
					aiRunner.m_bSelectSteal = true;
				}
			}
		}
	}

	// 도루진행 활성화 (선발주자)
	public void ActiveStealAIByBunt()
	{
		// 2,3루 주자 도루 체크
		AIPlayer aiRunner = m_RunnerList[1];
		AIPlayer aiFrontRunner = null;
		if (aiRunner != null)
		{
			aiFrontRunner = m_RunnerList[2];
			if (aiFrontRunner == null)
			{
				// Same eligibility as ActiveStealAI but with no roll and no delay: each eligible
				// runner starts the steal run at once and loses his force state.
				aiRunner.ActiveStealBaseRunAI(AI_BASE_RUNNING.eABR_TO_3B);
				aiRunner.SetForceOutState(false);
				aiRunner.m_bSelectSteal = true;
			}
		}

		// 1루 주자 체크
		aiRunner = m_RunnerList[0];
		if (aiRunner != null)
		{
			aiFrontRunner = m_RunnerList[1];
			bool bStealCheck_1st = false;
			if (aiFrontRunner == null) 
			{
				bStealCheck_1st = true;
			}
			else if (aiFrontRunner.m_bSelectSteal) 
			{
				bStealCheck_1st = true;
			}

			if (bStealCheck_1st)
			{

				// 도루 체크 로직 추가 - 도루 성공 
				aiRunner.ActiveStealBaseRunAI(AI_BASE_RUNNING.eABR_TO_2B);
				aiRunner.SetForceOutState(false);
				aiRunner.m_bSelectSteal = true;
			}
		}
	}
	
	// 주자의 도루 상태 취소시키기
	public void CancelSelectStealState()
	{
		// Clears the steal choice for slots 0 to 2; the batter slot is skipped.
		for (int i = (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER; i <= (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i++)
		{
			if (m_RunnerList[i] != null)
			{
				m_RunnerList[i].m_bSelectSteal = false;
			}
		}
	}

	// 리드 리턴 명령 
	public void ActiveLeadReturn1()
	{
		for (int i = (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER; i <= (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i++)
		{
			if (m_RunnerList[i] != null)
			{
				// Only non-stealing base runners return; ActiveLeadReturn2 differs only in calling
				// the delayed lead return.
				if (m_RunnerList[i].m_bSelectSteal == false)
				{
					m_RunnerList[i].InitLeadReturnAI();
				}
			}
		}
	}

	// 리드 리턴 명령 
	public void ActiveLeadReturn2()
	{
		for (int i = (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER; i <= (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i++)
		{
			if (m_RunnerList[i] != null)
			{
				if (m_RunnerList[i].m_bSelectSteal == false)
				{
					m_RunnerList[i].InitLeadReturnDelayAI();
				}
			}
		}
	}

	public void SetRunnerForceOutState()
	{
		// 타자주자 포스아웃 설정
		if (m_RunnerList[3] != null)
		{
			// The batter is set first because the 1st runner's case below reads the batter's force
			// flag.
			SetRunnerForceOutState(m_RunnerList[3]);
		}

		for (int i = ( int ) AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
			 i <= ( int ) AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i++)
		{
			if (m_RunnerList[i] != null)
			{
				SetRunnerForceOutState(m_RunnerList[i]);
			}
		}
	}

	public void SetRunnerForceOutState(AIPlayer aiRunner)
	{
		// Sets one runner's force flag from his role and state. A batter is forced only while
		// going to 1st, which also rebuilds the chain through SetRunnerForceOutStateHit. A base
		// runner going back to his own base or on to the next one copies the flag of the runner
		// directly behind, and is unforced when that runner is absent or when he is further along.
		// States not listed, such as eABR_NONE, leave the flag unchanged.
		switch (aiRunner.m_CurrRunningState)
		{
			case AI_BASE_RUNNING.eABR_TO_1B:
				if (aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
				{
					aiRunner.SetForceOutState(true);
					SetRunnerForceOutStateHit();
				}
				else if (aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_1ST_RUNNER)
				{
					if (m_RunnerList[3] != null)	// 타자주자
					{
						aiRunner.SetForceOutState(true);
					}
					else
					{
						aiRunner.SetForceOutState(false);
					}
				}
				break;
			case AI_BASE_RUNNING.eABR_BACK_TO_1B:
			case AI_BASE_RUNNING.eABR_TO_2B:
			case AI_BASE_RUNNING.eABR_BACK_TO_2B:
			case AI_BASE_RUNNING.eABR_TO_3B:
			case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			case AI_BASE_RUNNING.eABR_TO_HOME:
				if (aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
				{
					aiRunner.SetForceOutState(false);
				}
				else if (aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_1ST_RUNNER)
				{
					if (m_RunnerList[3] != null)	// 타자주자
					{
						// Example: with the batter forced toward 1st, a 1st runner heading to 2nd
						// is forced too, while one who has gone on toward 3rd is unforced.
						if (   aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_1B
							|| aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
						{	// 1루주자가 0 또는 1이면 타자주자의 포스아웃상태 체크
							aiRunner.SetForceOutState(m_RunnerList[3].IsForceOutState());
						}
						else
						{	// 그렇지 않다면 포스 상태 해제(플라이 상황 및 2루로 달리는 상황)
							aiRunner.SetForceOutState(false);
						}
					}
					else
					{
						aiRunner.SetForceOutState(false);
					}
				}
				else if (aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_2ST_RUNNER)
				{
					if (m_RunnerList[0] != null)	// 1루주자
					{
						if (   aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B
							|| aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
						{	// 2루주자가 0 또는 1이면 1루주자의 포스아웃상태 체크
							aiRunner.SetForceOutState(m_RunnerList[0].IsForceOutState());
						}
						else
						{	// 그렇지 않다면 포스 상태 해제(플라이 상황 및 3루로 달리는 상황)
							aiRunner.SetForceOutState(false);
						}
					}
					else
					{
						aiRunner.SetForceOutState(false);
					}
				}
				else if (aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
				{
					if (m_RunnerList[1] != null)	// 2루주자
					{
						if (   aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B
							|| aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
						{	// 3루주자가 0 또는 1이면 2루주자의 포스아웃상태 체크
							aiRunner.SetForceOutState(m_RunnerList[1].IsForceOutState());
						}
						else
						{	// 그렇지 않다면 포스 상태 해제(플라이 상황 및 홈으로 달리는 상황)
							aiRunner.SetForceOutState(false);
						}
					}
					else
					{
						aiRunner.SetForceOutState(false);
					}
				}
				break;
		}
	}

	// 타자 연출 시 포스아웃 설정값
	public void SetRunnerForceOutStateHit()
	{
		// The 1st runner is always forced, and the 2nd and 3rd copy the runner directly behind
		// them. A gap breaks the chain, and the runner beyond it keeps his previous flag.
		if (m_RunnerList[0] != null)
		{
			m_RunnerList[0].SetForceOutState(true);
		}

		// 더블, 트리플 히트 체크
		if (m_RunnerList[0] != null && m_RunnerList[1] != null)
		{
			m_RunnerList[1].SetForceOutState(m_RunnerList[0].IsForceOutState());
		}
		if (m_RunnerList[1] != null && m_RunnerList[2] != null)
		{
			m_RunnerList[2].SetForceOutState(m_RunnerList[1].IsForceOutState());
		}
	}

	// 1베이스로 둘이 찍혔는지 체크
	public bool CheckOneBaseTwoRunner(out AIATK_PLAYER_ROLE aiSafePlayerRole, out AIATK_PLAYER_ROLE aiOutPlayerRole)
	{
		// Walks the lead runner first and groups runners standing on a base by that base. The
		// first one found is reported safe and the second out. TO_1B only counts on a ground ball,
		// and TO_HOME is not grouped. For example, if the 2nd runner returned to 2nd and the 1st
		// runner also reached 2nd, slot 1 is visited first and is safe, while slot 0 is out.
		AIATK_PLAYER_ROLE aiRightPlayerRole		= AIATK_PLAYER_ROLE.eAAPR_NONE;
		AIATK_PLAYER_ROLE aiMiddlePlayerRole	= AIATK_PLAYER_ROLE.eAAPR_NONE;
		AIATK_PLAYER_ROLE aiLeftPlayerRole		= AIATK_PLAYER_ROLE.eAAPR_NONE;
		for (int i = ( int ) AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1;
			 i = DescendRunnerIndex( i ))
		{
			if (m_RunnerList[i] != null)
			{
				// base선수 찾아서 1베이스에서 찍혔는지 체크
				if (m_RunnerList[i].IsBaseReach() == true)
				{
					switch (m_RunnerList[i].m_CurrRunningState)
					{
						case AI_BASE_RUNNING.eABR_TO_3B:
						case AI_BASE_RUNNING.eABR_BACK_TO_3B:
							if( aiLeftPlayerRole == AIATK_PLAYER_ROLE.eAAPR_NONE )
							{
								aiLeftPlayerRole = ( AIATK_PLAYER_ROLE)i;
							}
							else
							{
								aiSafePlayerRole = aiLeftPlayerRole;
								aiOutPlayerRole = ( AIATK_PLAYER_ROLE ) i;
								return true;
							}
							break;
						case AI_BASE_RUNNING.eABR_TO_2B:
						case AI_BASE_RUNNING.eABR_BACK_TO_2B:
							if (aiMiddlePlayerRole == AIATK_PLAYER_ROLE.eAAPR_NONE)
							{
								aiMiddlePlayerRole = (AIATK_PLAYER_ROLE)i;
							}
							else
							{
								aiSafePlayerRole = aiMiddlePlayerRole;
								aiOutPlayerRole = ( AIATK_PLAYER_ROLE ) i;
								return true;
							}
							break;
						case AI_BASE_RUNNING.eABR_BACK_TO_1B:
							if (aiRightPlayerRole == AIATK_PLAYER_ROLE.eAAPR_NONE)
							{
								aiRightPlayerRole = (AIATK_PLAYER_ROLE)i;
							}
							else
							{
								aiSafePlayerRole = aiRightPlayerRole;
								aiOutPlayerRole = (AIATK_PLAYER_ROLE)i;
								return true;
							}
							break;
						case AI_BASE_RUNNING.eABR_TO_1B:
							if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS)
							{
								if (aiRightPlayerRole == AIATK_PLAYER_ROLE.eAAPR_NONE)
								{
									aiRightPlayerRole = (AIATK_PLAYER_ROLE)i;
								}
								else
								{
									aiSafePlayerRole = aiRightPlayerRole;
									aiOutPlayerRole = (AIATK_PLAYER_ROLE)i;
									return true;
								}
							}
							break;
					}
				}
			}
		}

		aiSafePlayerRole = AIATK_PLAYER_ROLE.eAAPR_NONE;
		aiOutPlayerRole = AIATK_PLAYER_ROLE.eAAPR_NONE;
		return false;
	}

	// BO 볼넷 상황일때 만루, 도루 등 상황
	public bool IsBaseOnBallsStealState()
	{
		Debug.Log("IsBaseOnBallsStealState.. ");
		// With 3rd occupied, it is true only when the bases are loaded and the 3rd runner chose to
		// steal; with 3rd empty, any runner on 1st makes it true.
		if (m_RunnerList[2] != null)
		{
			// 만루인 경우 도루 체크
			if (m_RunnerList[2].m_bSelectSteal == true)
			{
				if (m_RunnerList[1] != null && m_RunnerList[0] != null)
				{
					return true;
				}
			}
		}
		else
		{
			if( m_RunnerList[1] != null && m_RunnerList[1].m_bSelectSteal == true && m_RunnerList[0] != null )
			{
				return true;
			}

			if( m_RunnerList[0] != null )
			{
				return true;
			}
		}

		return false;
	}

	// 주자가 베이스에 닿았는지? 아직 본배이스가 아니라면 true
	public bool IsRunningPlayer()
	{
		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		0			 HIT
		//		1			1HIT
		//		2		2HIT
		//		3	3HIT
		for (int i = 0; i < 4; i++)
		{
			// True while any slot, batter included, is off his base or stands on one other than
			// his recorded bounce return target; the play counts as running until every runner
			// settles.
			if (m_RunnerList[i] != null)
			{
				if (false == m_RunnerList[i].IsBaseReach())
				{
					return true;
				}
				else if( AI_BASE_RUNNING.eABR_NONE != m_RunnerList[i].m_BoundenReturn &&
						 m_RunnerList[i].m_BoundenReturn != m_RunnerList[i].m_CurrRunningState )
				{                 //  리턴 상태가 다르다면 다시 리턴하기위해 플래그 on
					return true;
				}
			}
		}

		return false;
	}

	// 특정 베이스 정보 확인
	public bool IsRunningPlayer(AIBASE_PLAYER_ROLE runBase, out AIPlayer runPlayer)
	{
		//==================================
		//	현재 진행중인 주자 목록 확인
		//					주자
		//	Index	3루	2루	 1루
		//		0			 HitP
		//		1			1HitP
		//		2		2HitP
		//		3	3HitP

		for (int i = 0; i < 4; i++)
		{
			// Returns the first unforced runner, in slot order 1st, 2nd, 3rd, batter, who is
			// heading to or back to runBase and hasn't reached it.
			if( m_RunnerList[i] != null)
			{
				if( GetRunningToBaseRole( m_RunnerList[i].m_CurrRunningState ) == runBase
				&&	m_RunnerList[i].IsForceOutState()==false 
				&&	false == m_RunnerList[i].IsBaseReach() )
				{
					runPlayer = m_RunnerList[i];
					return true;
				}
			}
		}
		runPlayer = null;
		return false;
	}

	// 귀환을 Hold하므로서 리턴이 된상황
	public bool IsHoldReturnPlayer(AIBASE_PLAYER_ROLE runBase, out AIPlayer runPlayer)
	{
		runPlayer = null;
		bool isHold = false;

		// runPlayer is set whenever that base's slot is filled, even if the result is false; home
		// or any other value gives null and false.
		switch (runBase)
		{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				if (m_RunnerList[0] != null)
				{
					runPlayer = m_RunnerList[0];
					isHold = m_RunnerList[0].IsHoldReturn();
				}
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				if (m_RunnerList[1] != null)
				{
					runPlayer = m_RunnerList[1];
					isHold = m_RunnerList[1].IsHoldReturn();
				}
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				if (m_RunnerList[2] != null)
				{
					runPlayer = m_RunnerList[2];
					isHold = m_RunnerList[2].IsHoldReturn();
				}
				break;
		}

		return isHold;
	}

	// 해당 주자에 대하여 베이스 진루 중인지
	public bool IsRunningPlayer(AIATK_PLAYER_ROLE atkPlayerRole)
	{
		// True only when the runner hasn't reached his base and is heading to the base after his
		// starting one; returning runners give false.
		if( m_RunnerList[(int)atkPlayerRole] == null )
		{
			return false;
		}
		if (m_RunnerList[(int)atkPlayerRole].IsBaseReach() == false)
		{
			if (atkPlayerRole == AIATK_PLAYER_ROLE.eAAPR_HITTER)
			{
				if (m_RunnerList[(int)atkPlayerRole].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
				{
					return true;
				}
			}
			else if (atkPlayerRole == AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER)
			{
				if (m_RunnerList[(int)atkPlayerRole].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
				{
					return true;
				}
			}
			else if (atkPlayerRole == AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER)
			{
				if (m_RunnerList[(int)atkPlayerRole].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
				{
					return true;
				}
			}
			else if (atkPlayerRole == AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER)
			{
				if (m_RunnerList[(int)atkPlayerRole].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
				{
					return true;
				}
			}
		}

		return false;
	}

	// 전체 주자가 없는지?
	public bool IsEmptyRunner()
	{
		// Includes the batter slot; IsEmptyBaseRunner checks only slots 0 to 2.
		for (int i = 0; i < 4; i++)
		{
			if (m_RunnerList[i] != null)
			{
				return false;
			}
		}

		return true;
	}

	// base에는 아무도 없는지?
	public bool IsEmptyBaseRunner()
	{
		for (AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
			 role < AIATK_PLAYER_ROLE.eAAPR_HITTER;
			 role++)
		{
			if (m_RunnerList[(int)role] != null)
			{
				return false;
			}
		}

		return true;
	}

	// 그 다음 베이스에 다른 주자가 3명 모두 있는지?
	public bool IsOtherRunner(AIBASE_PLAYER_ROLE aiBaseRole)
	{
		// True when at least one of the two other base slots is empty, false only when both are
		// filled; home and other values give false.
		switch (aiBaseRole)
		{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				if (m_RunnerList[1] == null || m_RunnerList[2] == null) 
				{
					return true;
				}
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				if (m_RunnerList[0] == null || m_RunnerList[2] == null) 
				{
					return true;
				}
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				if (m_RunnerList[0] == null || m_RunnerList[1] == null) 
				{
					return true;
				}
				break;
		}

		return false;
	}
		
	// 귀환대기 상황인지
	public bool IsWaitScore()
	{
		Debug.Log("IsWaitScore.. ");
		// 3아웃이다
		if (m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 3)
		{
			return true;
		}
		else if (m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 2)
		{
			// 3아웃 타구상황들
			switch (m_aiPlayerManager.GetAIBallStatus())
			{
				case AI_BALL_STATUS.eABS_FLY_STATUS:
				case AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS:
				case AI_BALL_STATUS.eABS_FOUL_STATUS:
					return true;
			}
		}

		// Otherwise compares the outs left with the forced runners. For example, one out leaves
		// two, so a forced batter and forced 1st runner already make this true; with no outs,
		// three forced runners are needed.
		int ForceOutRunCount = 0;
		for (int i = 0; i < 4; i++)
		{
			if (m_RunnerList[i] != null && m_RunnerList[i].IsForceOutState())
			{
				ForceOutRunCount++;
			}
		}

		int LeftOut = 3 - m_aiPlayerManager.m_HDLSceneManager.GetOutCount();
		if (LeftOut <= ForceOutRunCount)
		{
			return true;
		}

		return false;
	}

	// 포스아웃 선수들 모두 안전한지 체크
	public bool IsForceOutRunnerAllSafe()
	{
		// 3아웃이다
		if (m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 3)
		{
			return false;
		}
		else if (m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 2)
		{
			// 3아웃 타구상황들
			if (m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS
				|| m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
			{
				return false;
			}
		}

		// True only when every forced runner, batter included, has reached his base; with three
		// outs, or two outs on a fly, it is false outright.
		for (int i = 0; i < 4; i++)
		{
			if (m_RunnerList[i] != null && m_RunnerList[i].IsForceOutState() && false == m_RunnerList[i].IsBaseReach())
			{
				return false;
			}
		}

		return true;
	}

	// 홈인볼 득점 
	public void CalcHomeInScore()
	{
		// Scores only runners flagged as waiting to run and clears the flag, so repeated calls
		// don't count a runner twice. Each score adds an RBI, the runner's run and one game point.
		if (null == m_HomeInATkPlayerList || m_HomeInATkPlayerList.Count == 0) 
		{ 
			return; 
		}

		foreach( AIPlayer runner in m_HomeInATkPlayerList )
		{
			if( true == runner.IsWaitRun() )
			{
				if( null != m_aiPlayerManager.m_HDLSceneManager )
				{
					m_aiPlayerManager.m_BattingInfo.m_RBI++;
					m_aiPlayerManager.AddRuns( runner );
					m_aiPlayerManager.m_HDLSceneManager.AddGamePoint( false );
					runner.SetWaitRun( false );
				}
			}
		}
	}

	public void ForceCalcHomeInScore()
	{
		// Counts every runner in the list on each call and leaves the wait flag as is, so a second
		// call, or a call after CalcHomeInScore, scores the same runners again.
		if (null == m_HomeInATkPlayerList || m_HomeInATkPlayerList.Count == 0) 
		{ 
			return; 
		}

		foreach( AIPlayer runner in m_HomeInATkPlayerList )
		{
			if( null != m_aiPlayerManager.m_HDLSceneManager )
			{
				m_aiPlayerManager.m_BattingInfo.m_RBI++;
				m_aiPlayerManager.AddRuns( runner );
				m_aiPlayerManager.m_HDLSceneManager.AddGamePoint( false );
			}
		}
	}

	// 베이스 타겟 얻기
	public AIBASE_PLAYER_ROLE GetRunningToBaseRole(AI_BASE_RUNNING targetBase)
	{
		// Going to a base and going back to it map to the same base; any other state, such as
		// eABR_NONE, gives eABPR_NONE.
		switch (targetBase)
		{
			case AI_BASE_RUNNING.eABR_TO_1B:
			case AI_BASE_RUNNING.eABR_BACK_TO_1B:
				return AIBASE_PLAYER_ROLE.eABPR_1STBASE;

			case AI_BASE_RUNNING.eABR_TO_2B:
			case AI_BASE_RUNNING.eABR_BACK_TO_2B:
				return AIBASE_PLAYER_ROLE.eABPR_2STBASE;

			case AI_BASE_RUNNING.eABR_TO_3B:
			case AI_BASE_RUNNING.eABR_BACK_TO_3B:
				return AIBASE_PLAYER_ROLE.eABPR_3STBASE;

			case AI_BASE_RUNNING.eABR_TO_HOME:
				return AIBASE_PLAYER_ROLE.eABPR_HOME;
		}

		return AIBASE_PLAYER_ROLE.eABPR_NONE;
	}

	// 태그아웃할 주자 찾기
	public AIPlayer GetTagOutPossibleRunner(Vector3 CatchPlayerPos, float fRange)
	{
		// fRange shrinks to each closer match, so the nearest off-base runner inside the starting
		// range is returned, or null if none. Ties keep the earlier slot because the test is
		// strict.
		AIPlayer aiRunningPlayer = null;

		for (int i = 0; i < 4; i++)
		{
			if (m_RunnerList[i] != null)
			{
				if (m_RunnerList[i].IsBaseReach() == false)
				{
					Vector3 CurPlayerPos = m_RunnerList[i].GetGameObject().transform.position;

					// 거리체크
					float fSearchRange = Vector3.Distance(CatchPlayerPos, CurPlayerPos);
					if (fSearchRange < fRange)
					{
						fRange = fSearchRange;
						aiRunningPlayer = m_RunnerList[i];
					}
				}
			}
		}

		return aiRunningPlayer;
	}

	public bool GetTagOutPossibleRunner(Vector3 CatchPlayerPos, AIPlayer runPlayer, float fRange)
	{
		// Tests a single runner: true when he is off his base and strictly closer than fRange.
		if (runPlayer != null)
		{
			if (runPlayer.IsBaseReach() == false)
			{
				Vector3 CurPlayerPos = runPlayer.GetGameObject().transform.position;

				// 거리체크
				float fSearchRange = Vector3.Distance(CatchPlayerPos, CurPlayerPos);
				if (fSearchRange < fRange)
				{
					fRange = fSearchRange;

					return true;
				}
			}
		}

		return false;
	}

	// 투구모션 시작할때 상황 정리
	public void OnEnterPitching_RunnerAction()
	{
		// Base runners start their lead when the pitch motion begins; the role check leaves the
		// batter out.
		foreach( AIPlayer aiRunner in m_RunnerList )
		{
			if( aiRunner != null )
			{
				if( aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_1ST_RUNNER
				||  aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_2ST_RUNNER
				||  aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_3ST_RUNNER )
				{
					aiRunner.InitLead();
				}
			}
		}
	}

	// 투구모션 진행하고 있는 상황 정리
	public void OnExitPitching_RunnerAction()
	{

	}

	// 업데이트
	public void Update()
	{
		// 모션 체크
		int i = 0;
		// The slots, the out list and the home-in list all get motion updates first, and the steal
		// timers advance last, so a steal fired this frame starts after the motion pass.
		for (; i < m_RunnerList.Length; i++)
		{
			if (m_RunnerList[i] != null)
			{
				m_RunnerList[i].UpdateWithMotion();
			}
		}

		// OUT처리된 선수 업데이트
		i = 0;
		for (; i < m_OutATkPlayerList.Count; i++)
		{
			m_OutATkPlayerList[i].UpdateWithMotion();
		}

		// Home in처리된 선수 업데이트
		i = 0;
		for (; i < m_HomeInATkPlayerList.Count; i++)
		{
			m_HomeInATkPlayerList[i].UpdateWithMotion();
		}

		// 도루 타이밍
		UpdateStealDelay();
	}

	// 그림자 활성화
	public void ApplyShadow(SHADOW_OPTION shOption)
	{
		// eSHO_NONE disables shadows on every held player. Any other option calls ApplyPJShadow on
		// all of them, even a batter who got ApplyRTPJShadow in CreatePlayer.
		if (shOption == SHADOW_OPTION.eSHO_NONE)
		{
			foreach (AIPlayer aiPlayer in m_RunnerList)
			{
				if (aiPlayer != null)
				{
					aiPlayer.DisableShadow();
				}
			}

			foreach (AIPlayer aiPlayer in m_OutATkPlayerList)
			{
				aiPlayer.DisableShadow();
			}

			foreach (AIPlayer aiPlayer in m_HomeInATkPlayerList)
			{
				aiPlayer.DisableShadow();
			}
		}
		else
		{
			foreach (AIPlayer aiPlayer in m_RunnerList)
			{
				if (aiPlayer != null)
				{
					aiPlayer.ApplyPJShadow();
				}
			}

			foreach (AIPlayer aiPlayer in m_OutATkPlayerList)
			{
				aiPlayer.ApplyPJShadow();
			}

			foreach (AIPlayer aiPlayer in m_HomeInATkPlayerList)
			{
				aiPlayer.ApplyPJShadow();
			}
		}
	}

	// 해당 베이스에 주자가 있는지?
	public bool CheckBaseRunner(AI_BASE_RUNNING aiBase)
	{
		// Only runners who have reached their target count, matched by their state or its
		// look-base form.
		for (int i = 0; i < 4; i++)
		{
			if (m_RunnerList[i] != null)
			{
				if (m_RunnerList[i].IsBaseReach())
				{
					if (m_RunnerList[i].m_CurrRunningState == aiBase || Utility.GetAsLookBase(m_RunnerList[i].m_CurrRunningState) == aiBase)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	public int GetLeadLevel()
	{
		// The top of the inning reads the away team's level and the bottom the home team's; any
		// other inning type gives 0.
		if (INNING_TYPE.eIT_TOP == GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			return m_CurrentAwayTeamLeadLevel;
		}
		else if (INNING_TYPE.eIT_BOTTOM == GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			return m_CurrentHomeTeamLeadLevel;
		}

		return 0;
	}

	public void SetLeadLevel( int Level )
	{
		// Stores by inning half like GetLeadLevel, then calls LeadEnd on base runners in slots 0
		// to 2 whose last motion was the steal-ready pose.
		if (INNING_TYPE.eIT_TOP == GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			m_CurrentAwayTeamLeadLevel = Level;
		}
		else if (INNING_TYPE.eIT_BOTTOM == GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			m_CurrentHomeTeamLeadLevel = Level;
		}

		for( int i = 0; i < 3; ++i )
		{
			if( null != m_RunnerList[i]
				&& m_RunnerList[i].GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY )
			{
				m_RunnerList[i].LeadEnd();
			}
		}
	}

	public bool CheckRunnerInBase(AIBASE_PLAYER_ROLE role)
	{
		// Matches by state alone, whether or not the runner has reached the base, unlike
		// CheckBaseRunner. Home maps both states to TO_HOME, and an unlisted role leaves both as
		// eABR_NONE, which matches runners whose state is eABR_NONE.
		AI_BASE_RUNNING aiBaseAll	= AI_BASE_RUNNING.eABR_NONE;
		AI_BASE_RUNNING aiBase		= AI_BASE_RUNNING.eABR_NONE;
		switch( role )
		{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				aiBaseAll	= AI_BASE_RUNNING.eABR_BACK_TO_1B;
				aiBase		= AI_BASE_RUNNING.eABR_TO_1B;
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				aiBaseAll	= AI_BASE_RUNNING.eABR_BACK_TO_2B;
				aiBase		= AI_BASE_RUNNING.eABR_TO_2B;
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				aiBaseAll	= AI_BASE_RUNNING.eABR_BACK_TO_3B;
				aiBase		= AI_BASE_RUNNING.eABR_TO_3B;
				break;
			case AIBASE_PLAYER_ROLE.eABPR_HOME:
				aiBaseAll	= AI_BASE_RUNNING.eABR_TO_HOME;
				aiBase		= AI_BASE_RUNNING.eABR_TO_HOME;
				break;
		}

		foreach( AIPlayer aiRunner in m_RunnerList )
		{
			if( aiRunner != null )
			{
				if( aiRunner.m_CurrRunningState == aiBaseAll 
				||  aiRunner.m_CurrRunningState == aiBase )
				{
					return true;
				}
			}
		}

		return false;
	}

	public void OnDrawGizmos()
	{
		// Forwards gizmo drawing to every held player, including out and scored ones.
		foreach (AIPlayer aiPlayer in m_RunnerList)
		{
			if (aiPlayer != null)
			{
				aiPlayer.OnDrawGizmos();
			}
		}

		foreach (AIPlayer aiPlayer in m_OutATkPlayerList)
		{
			aiPlayer.OnDrawGizmos();
		}

		foreach (AIPlayer aiPlayer in m_HomeInATkPlayerList)
		{
			aiPlayer.OnDrawGizmos();
		}
	}
}
