/*
 * Sets up the defence when a ball is hit toward the left, center or right fielder, and handles the
 * events that follow. Each formation method sends the catcher home and, unless the ball went over
 * the fence with eBPS_ZERO_IMPACT status, sends the pitcher to a backup spot. It then assigns base
 * coverers to m_BasePlayerList slots (0 first, 1 second, 2 third, 3 home) and sends one or two
 * infielders toward the ball as relays. A neighbouring outfielder backs up 3 m short of the
 * fielder's target. The matching InFielderOver methods later reposition one infielder and may set
 * the shared m_DefRelayMan, and the HitBallCatch methods stop the backup players.
 */
using UnityEngine;

public partial class AIPlayerManager
{
	public void TBMANReturn()
	{
		// The player is looked up by the shortstop role, so the base-role test below decides
		// whether this is the player a formation put on third.
		AIPlayer aiTBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);

		if (aiTBMan.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_3STBASE)
		{
			// The shortstop (TBMANFormation's cover at third) is stopped only while he holds that role.
			aiTBMan.InitStopAI();
		}
	}

	// 내야 진형 계산 중계 위치 Center Field
	private Vector3 CalcCFRelayPos(AIPlayer aiPlayer)
	{
		// Halves the x and z of the fielder's trace target and sets y to 0, giving the ground
		// point midway between that target and the world origin; e.g. target (20, 1, 80) gives
		// (10, 0, 40).
		Vector3 vAITargetPos = Vector3.zero;

		// A failed lookup only logs an error; the method still returns a point built from whatever
		// the call wrote into the out parameter.
		if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vAITargetPos))
		{
			Debug.LogError(" Can not Find Pos!!!!");
		}

		// 방향이 홈쪽
		Vector3 vHomePos = new Vector3(vAITargetPos.x / 2, 0, vAITargetPos.z / 2);

		return vHomePos;
	}

	// 내야 진형 계산 중계 위치 Left Field
	private Vector3 CalcLFRelayPos(AIPlayer aiPlayer)
	{
		Vector3 vAITargetPos = Vector3.zero;

		if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vAITargetPos))
		{
			Debug.LogError(" Can not Find Pos!!!!");
		}

		// 방향이 1루쪽
		Vector3 vTo1STPos = m_Base1st.transform.position;
		// Ground-plane midpoint between the trace target and first base; e.g. target (-30, 0, 70)
		// and base (20, 0, 20) give (-5, 0, 45).
		Vector3 vPitchPos = new Vector3((vAITargetPos.x + vTo1STPos.x) * 0.5f, 0, (vAITargetPos.z + vTo1STPos.z) * 0.5f);

		return vPitchPos;
	}

	// 내야 진형 계산 중계 위치 Right Field
	private Vector3 CalcRFRelayPos(AIPlayer aiPlayer)
	{
		Vector3 vAITargetPos = Vector3.zero;

		if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vAITargetPos))
		{
			Debug.LogError(" Can not Find Pos!!!!");
		}

		// 방향이 3루쪽
		Vector3 vTo3STPos = m_Base3st.transform.position;
		// Same midpoint rule as the first-base version, but toward third base.
		Vector3 vPitchPos = new Vector3((vAITargetPos.x + vTo3STPos.x) * 0.5f, 0, (vAITargetPos.z + vTo3STPos.z) * 0.5f);

		return vPitchPos;
	}

	// 중간지점구하기
	private Vector3 CalcMiddlePos(Vector3 Pos1, Vector3 Pos2, float fPosValue)
	{
		// Sums the two points and scales the sum by fPosValue, so the result is a true midpoint
		// only when fPosValue is 0.5; e.g. x/z (2, 4) and (6, 8) give (4, 6) with 0.5 and (2, 3)
		// with 0.25. y is always 0.
		Vector3 vMiddlePos = new Vector3((Pos1.x + Pos2.x) * fPosValue, 0, (Pos1.z + Pos2.z) * fPosValue);

		return vMiddlePos;
	}

	// 진형 보정 위치 구해오기
	private Vector3 CalcBackUpPosition()
	{
		BallPhysics3 cBallPhysics = GlobalData.GetBallPhysic();
		// Samples the ball's simulated position at the time GetLiveTime returns.
		Vector3 vBackUpPosition = cBallPhysics.GetPosition(cBallPhysics.GetLiveTime());

		return vBackUpPosition;
	}

	// Pos1 -> Pos2 Meter approach pos (AI/Field)
	private Vector3 CalcMeterApproachPos(AIPlayer aiPlayer, Vector3 TargetPos, float fMeter)
	{
		Vector3 vStart = aiPlayer.GetGameObject().transform.position;
		// vDir keeps the y difference, so the result is not flattened to the ground like the other
		// helpers.
		Vector3 vDir = TargetPos - vStart;
		
		float fTargetPosDist = Vector3.Distance(TargetPos, vStart);
		// The distance left to run when the player stops fMeter short of the target. Example:
		// target 10 m away with fMeter 3 gives a gap of 7, so the point lies 3 m before the
		// target. If the player is closer than fMeter, the gap is negative and the point lies
		// behind him, away from the target. If start equals target, the direction normalizes to
		// zero and the start is returned.
		float fPosGap = (fTargetPosDist - fMeter);
		
		Vector3 vPos = vStart + vDir.normalized * fPosGap;
		
		return vPos;
	}

	// Left MAN Formation Function
	private void LFMANFormation(AIPlayer aiPlayer)
	{
		// Find Pos
		Vector3 vAITargetPos = Vector3.zero;
		Vector3 vFormPos = Vector3.zero;

		// This is the fielding player's current target, used at the end to place the center
		// fielder's backup spot.
		aiPlayer.GetCurrAITargetPos(out vAITargetPos);

		// 포수
		AIPlayer aiPitcherMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		// At this point aiPitcherMan holds the catcher. He runs to home plate and takes slot 3,
		// the home slot.
		aiPitcherMan.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[3] = aiPitcherMan;
		m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);

		// 장외로 넘어 갔으면 투수 움직이지 않는다 하지만 안타일경우에는 움직임.
		BALL_PHYSICS_STATUS eBallStatus;
		BallPhysics3 cBallPhysics = GlobalData.GetBallPhysic();
		bool bOverFence = false;
		// Both conditions must hold. An over-the-fence result with any other status still sends
		// the pitcher to back up.
		if (cBallPhysics.IsOverFence(out eBallStatus) && eBallStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
		{
			bOverFence = true;	// 안타
		}

		// 투수
		if (bOverFence == false)
		{
			aiPitcherMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
			// The pitcher's spot comes from m_FormFuncManager, and he moves in backup mode rather
			// than position mode.
			Vector3 vPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiPitcherMan);

			aiPitcherMan.BuildInfieldAI(vPitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE);
		}

		// 1루수
		AIPlayer aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		// The first and second basemen take slots 0 and 1. Slot 2 (third) is left for
		// LFMANFormationInFielderOver to fill.
		aiFBMan.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[0] = aiFBMan;
		m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

		// 2루수
		AIPlayer aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		aiSBMan.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[1] = aiSBMan;
		m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

		// 가까운 사람
		float fCheckDist = 0;
		// Which infielder, if any, is already chasing the ball decides who goes out as a relay.
		// Each relay runs to the position PhysicsUtil.GetNearestPosition returns for the ball's
		// eBPS_ZERO_IMPACT state and his own current position.
		AIPlayer aiCatchingHustlePlayer = GetCatchingHustlePlayer();
		if (aiCatchingHustlePlayer != null)										// 빠른볼 처리
		{
			if (aiCatchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN)	// 전송볼 처리
			{
				// 3루수
				aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
				aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiFBMan.SetInFielderBallTrace(true);

				// 전송볼 잡은 사람 설정
				m_DefRelayMan = aiCatchingHustlePlayer;
			}
			else if (aiCatchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_TBMAN)	// 전송볼 처리
			{
				// 유격수
				aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				// When the third baseman is the hustle player, the shortstop goes out and is
				// recorded as the relay.
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
				aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiSBMan.SetInFielderBallTrace(true);

				// 중계 플레이어 설정
				m_DefRelayMan = aiSBMan;
			}
			else
			{
				// 유격수
				aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				// Any other hustle player sends both the shortstop and the third baseman out, with
				// the shortstop as relay.
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
				aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiSBMan.SetInFielderBallTrace(true);

				// 전송볼 잡은 사람 설정
				m_DefRelayMan = aiSBMan;		// 좀더 자연스러운 진행을 위한 체크

				// 3루수
				aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
				aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiFBMan.SetInFielderBallTrace(true);
			}
		}
		else
		{
			// 유격수
			aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			// With no hustle player, both go out, but m_DefRelayMan is not assigned, so it keeps
			// whatever value it already had.
			vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
			aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
			aiFBMan.SetInFielderBallTrace(true);

			// 3루수
			aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
			vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
			aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
			aiSBMan.SetInFielderBallTrace(true);
		}

		// 중견수
		AIPlayer aiLFMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		// aiLFMan holds the center fielder here. He heads for the point 3 m short of the fielder's
		// target, measured along the line from where he stands now.
		Vector3 vCFPos = CalcMeterApproachPos(aiLFMan, vAITargetPos, 3.0f);
		aiLFMan.BuildInfieldAI(vCFPos, AI_STATUS2.eAS2_BACKUP_TRACE);
	}

	// Left MAN Hit Ball Catch
	public void LFMANHitBallCatch()
	{
		// 중견수(Center Field)
		AIPlayer aiCFMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		// After the catch, the backing-up center fielder stops. The relay is stopped only if one
		// has been recorded.
		aiCFMan.InitStopAI();

		// 중계플레이어 중지
		if (m_DefRelayMan != null)
		{
			m_DefRelayMan.InitStopAI();
		}
	}

	// Left MAN Formation Inflider Move Over Function
	public void LFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer)
	{
		Vector3 vAITargetPos = Vector3.zero;
		// Only the shortstop case uses this target. The first- and second-base cases do nothing
		// for a left-field ball.
		aiPlayer.GetCurrAITargetPos(out vAITargetPos);

		AIPlayer aiInFielder = null;
		
		switch(aiInFielderRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:
			break;

		case AIPLAYER_ROLE.eAPR_SBMAN:
			break;
			
		case AIPLAYER_ROLE.eAPR_SSMAN:
			// Lerp at 0.67 puts the relay two thirds of the way from the fielder's target toward
			// second base; e.g. target z 90 and base z 40 give z 56.5. Unlike the helper methods,
			// y is interpolated too and not zeroed.
			Vector3 vSSTo2STPos = Vector3.Lerp(vAITargetPos, m_Base2st.transform.position, 0.67f);
			aiInFielder = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			// The shortstop is reset to the new relay point and replaces any relay recorded by
			// LFMANFormation.
			aiInFielder.InFielderResetAI(vSSTo2STPos, AI_STATUS2.eAS2_RELAY_TRACE);
			m_DefRelayMan = aiInFielder;
			break;
			
		case AIPLAYER_ROLE.eAPR_TBMAN:
			aiInFielder = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
			// The third baseman covers third and fills slot 2, which LFMANFormation left
			// unassigned.
			aiInFielder.InFielderResetAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			m_BasePlayerList[2] = aiInFielder;
			m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
			break;
		}
	}

	// Center MAN Formation Function
	private void CFMANFormation(AIPlayer aiPlayer)
	{
		// Find Pos
		Vector3 vAITargetPos = Vector3.zero;
		Vector3 vFormPos = Vector3.zero;
		
		// The fielder's target is used later for the backup outfielder on whichever side is
		// chosen.
		aiPlayer.GetCurrAITargetPos(out vAITargetPos);
		
		// 포수
		AIPlayer aiPitcherMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		// As in the other formations, the catcher covers home in slot 3.
		aiPitcherMan.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[3] = aiPitcherMan;
		m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);

		// 장외로 넘어 갔으면 투수 움직이지 않는다 하지만 안타일경우에는 움직임.
		BALL_PHYSICS_STATUS eBallStatus;
		BallPhysics3 cBallPhysics = GlobalData.GetBallPhysic();
		bool bOverFence = false;
		if (cBallPhysics.IsOverFence(out eBallStatus) && eBallStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
		{
			bOverFence = true;	// 안타
		}
		
		// 투수
		if (bOverFence == false)
		{
			aiPitcherMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
			Vector3 vPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiPitcherMan);
			
			aiPitcherMan.BuildInfieldAI(vPitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
		
		// 1루수
		AIPlayer aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		aiFBMan.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[0] = aiFBMan;
		m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		
		// 3루수
		AIPlayer aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		// For a center-field ball, the first baseman covers first (slot 0) and the third baseman
		// (held in aiSBMan) covers third (slot 2). Second base is assigned per side below.
		aiSBMan.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[2] = aiSBMan;
		m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		
		// Line 3루선 좌익방향 우익방향으로 나뉨.
		Vector3 vDir = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
		if (vDir.y >= 0 && vDir.y < 180)   // 각도는 보정시에 문제가 될수도 있을듯하니.
		{
			// 가까운 사람
			float fCheckDist = 0;
			AIPlayer aiCatchingHustlePlayer = GetCatchingHustlePlayer();
			if (aiCatchingHustlePlayer != null)									// 빠른볼 처리
			{
				// If the second baseman is already the hustle player, he gets no new order here.
				// Any other hustle player, or none, sends him toward the ball. This method sets no
				// m_DefRelayMan; CFMANFormationInFielderOver does.
				if (aiCatchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN)	// 전송볼 처리
				{
					
				}
				else
				{
					// 2루수
					aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
					vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
					aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
					aiFBMan.SetInFielderBallTrace(true);
				}
			}
			else
			{
				// 2루수
				aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
				aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiFBMan.SetInFielderBallTrace(true);
			}
			
			// 유격수
			aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			// On this side, the shortstop covers second (slot 1) and the right fielder backs up 3
			// m short of the target.
			aiSBMan.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			m_BasePlayerList[1] = aiSBMan;
			m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			
			// 우익수
			AIPlayer aiRFMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
			Vector3 vCFPos = CalcMeterApproachPos(aiRFMan, vAITargetPos, 3.0f);
			aiRFMan.BuildInfieldAI(vCFPos, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
		else
		{
			// 가까운 사람
			float fCheckDist = 0;
			AIPlayer aiCatchingHustlePlayer = GetCatchingHustlePlayer();
			if (aiCatchingHustlePlayer != null)									// 빠른볼 처리
			{
				// Mirror of the first branch: the shortstop goes toward the ball unless he is the
				// hustle player, the second baseman covers second, and the left fielder backs up.
				if (aiCatchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN)	// 전송볼 처리
				{
					
				}
				else
				{
					// 유격수
					aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
					vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
					aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
					aiSBMan.SetInFielderBallTrace(true);
				}
			}
			else
			{
				// 유격수
				aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
				aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiSBMan.SetInFielderBallTrace(true);
			}
			
			// 2루수
			aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			aiFBMan.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			m_BasePlayerList[1] = aiFBMan;
			m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			
			// 좌익수
			AIPlayer aiLFMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
			Vector3 vCFPos = CalcMeterApproachPos(aiLFMan, vAITargetPos, 3.0f);
			aiLFMan.BuildInfieldAI(vCFPos, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
	}

	// Center MAN Hit Ball Catch
	public void CFMANHitBallCatch()
	{
		// Uses the same yaw split as CFMANFormation to stop whichever outfielder that method sent
		// to back up.
		Vector3 vDir = GlobalData.GetBallPhysic().GetRotation().eulerAngles;

		// Line 3루선 좌익방향 우익방향으로 나뉨.
		AIPlayer aiManPlayer = null;
		
		if (vDir.y >= 0 && vDir.y < 180)   // 각도는 보정시에 문제가 될수도 있을듯하니.
		{
			// 우익수(Right Field)
			aiManPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
			aiManPlayer.InitStopAI();
		}
		else
		{
			// 좌익수(Left Field)
			aiManPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
			aiManPlayer.InitStopAI();
		}
	}

	// Center MAN Formation Inflider Move Over Function
	public void CFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer)
	{
		Vector3 vAITargetPos = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vAITargetPos);
		
		AIPlayer aiInFielder = null;
		Vector3 vDir = Vector3.zero;
		
		// The second-base case acts only on the 0–180 side and the shortstop case only on the
		// other, matching which of them CFMANFormation sent out. The first- and third-base cases
		// do nothing.
		switch(aiInFielderRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:
			break;
			
		case AIPLAYER_ROLE.eAPR_SBMAN:
			// Line 3루선 좌익방향 우익방향으로 나뉨.
			vDir = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
			if (vDir.y >= 0 && vDir.y < 180)   // 각도는 보정시에 문제가 될수도 있을듯하니.
			{
				// The second baseman is reset two thirds of the way from the fielder's target
				// toward second base and becomes the relay.
				Vector3 vSBTo2STPos = Vector3.Lerp(vAITargetPos, m_Base2st.transform.position, 0.67f);
				aiInFielder = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				aiInFielder.InFielderResetAI(vSBTo2STPos, AI_STATUS2.eAS2_RELAY_TRACE);
				m_DefRelayMan = aiInFielder;
			}
			else
			{
				
			}
			break;
			
		case AIPLAYER_ROLE.eAPR_SSMAN:
			// Line 3루선 좌익방향 우익방향으로 나뉨.
			vDir = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
			if (vDir.y >= 0 && vDir.y < 180)   // 각도는 보정시에 문제가 될수도 있을듯하니.
			{
				
			}
			else
			{
				// The shortstop gets the same two-thirds point and becomes the relay on the
				// 180–360 side.
				Vector3 vSSTo2STPos = Vector3.Lerp(vAITargetPos, m_Base2st.transform.position, 0.67f);
				aiInFielder = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				aiInFielder.InFielderResetAI(vSSTo2STPos, AI_STATUS2.eAS2_RELAY_TRACE);
				m_DefRelayMan = aiInFielder;
			}
			break;
			
		case AIPLAYER_ROLE.eAPR_TBMAN:
			break;
		}
	}

	// Right MAN Formation Function
	private void RFMANFormation(AIPlayer aiPlayer)
	{
		// Find Pos
		Vector3 vAITargetPos = Vector3.zero;
		Vector3 vFormPos = Vector3.zero;
		
		// The fielding player's target places the center fielder's backup spot at the end.
		aiPlayer.GetCurrAITargetPos(out vAITargetPos);

		// 포수
		AIPlayer aiPitcherMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		aiPitcherMan.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[3] = aiPitcherMan;
		m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);

		// 장외로 넘어 갔으면 투수 움직이지 않는다 하지만 안타일경우에는 움직임.
		BALL_PHYSICS_STATUS eBallStatus;
		BallPhysics3 cBallPhysics = GlobalData.GetBallPhysic();
		bool bOverFence = false;
		if (cBallPhysics.IsOverFence(out eBallStatus) && eBallStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
		{
			bOverFence = true;	// 안타
		}
		
		// 투수
		if (bOverFence == false)
		{
			aiPitcherMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
			Vector3 vPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiPitcherMan);

			aiPitcherMan.BuildInfieldAI(vPitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE);
		}

		// 가까운 사람
		float fCheckDist = 0;
		// A first baseman as hustle player sends the second baseman out. A second baseman as
		// hustle player sends the first baseman out and records the second baseman as relay. Any
		// other hustle player, or none, sends both out.
		AIPlayer aiCatchingHustlePlayer = GetCatchingHustlePlayer();
		if (aiCatchingHustlePlayer != null)										// 빠른볼 처리
		{
			if (aiCatchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)	// 전송볼 처리
			{
				// 2루수
				AIPlayer aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
				aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				// In this branch m_DefRelayMan is not assigned.
				aiSBMan.SetInFielderBallTrace(true);
			}
			else if (aiCatchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN)// 전송볼 처리
			{
				// 1루수
				AIPlayer aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
				aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiFBMan.SetInFielderBallTrace(true);
				
				// 중계 플레이어 설정
				AIPlayer aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
				// The second baseman becomes the relay here even though this branch gives him no
				// new move order.
				m_DefRelayMan = aiSBMan;	// 좀더 자연스러운 진행을 위한 체크
			}
			else
			{
				// 1루수
				AIPlayer aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
				aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiFBMan.SetInFielderBallTrace(true);

				// 2루수
				AIPlayer aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
				aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
				aiSBMan.SetInFielderBallTrace(true);
			}
		}
		else
		{
			// 1루수
			AIPlayer aiFBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
			vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiFBMan.GetGameObject().transform.position, out fCheckDist);
			aiFBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
			aiFBMan.SetInFielderBallTrace(true);
			
			// 2루수
			AIPlayer aiSBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			vFormPos = PhysicsUtil.GetNearestPosition(cBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSBMan.GetGameObject().transform.position, out fCheckDist);
			aiSBMan.BuildInfieldAI(vFormPos, AI_STATUS2.eAS2_RELAY_TRACE);
			aiSBMan.SetInFielderBallTrace(true);
		}
		
		// 유격수
		AIPlayer aiSSMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		// The shortstop covers second (slot 1) and the third baseman covers third (slot 2). Slot 0
		// is filled only by RFMANFormationInFielderOver.
		aiSSMan.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[1] = aiSSMan;
		m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		
		// 3루수
		AIPlayer aiTBMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		aiTBMan.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		m_BasePlayerList[2] = aiTBMan;
		m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		
		// 중견수
		AIPlayer aiCFMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		// The center fielder backs up 3 m short of the right fielder's target.
		Vector3 vCFPos = CalcMeterApproachPos(aiCFMan, vAITargetPos, 3.0f);
		aiCFMan.BuildInfieldAI(vCFPos, AI_STATUS2.eAS2_BACKUP_TRACE);
	}

	// Right MAN Hit Ball Catch
	public void RFMANHitBallCatch()
	{
		// 중견수(Center Field)
		AIPlayer aiCFMan = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		// Only the center fielder is stopped for a right-field catch. Any recorded relay keeps
		// running.
		aiCFMan.InitStopAI();
	}

	// Right MAN Formation Inflider Move Over Function
	public void RFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiCatchingPlayer)
	{
		Vector3 vAITargetPos = Vector3.zero;
		aiCatchingPlayer.GetCurrAITargetPos(out vAITargetPos);

		AIPlayer aiInFielder = null;

		// The first baseman returns to first and takes slot 0. The second baseman goes two thirds
		// of the way toward second as relay. The shortstop and third-base cases do nothing.
		switch(aiInFielderRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:
			aiInFielder = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
			aiInFielder.InFielderResetAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			m_BasePlayerList[0] = aiInFielder;
			m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
			break;
			
		case AIPLAYER_ROLE.eAPR_SBMAN:
			Vector3 vSBTo2STPos = Vector3.Lerp(vAITargetPos, m_Base2st.transform.position, 0.67f);
			aiInFielder = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			aiInFielder.InFielderResetAI(vSBTo2STPos, AI_STATUS2.eAS2_RELAY_TRACE);
			m_DefRelayMan = aiInFielder;
			break;
			
		case AIPLAYER_ROLE.eAPR_SSMAN:
			break;
			
		case AIPLAYER_ROLE.eAPR_TBMAN:
			break;
		}
	}
}
