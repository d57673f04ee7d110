/*
 * Handles the scene's baseball play states: it reacts to scoring and game end, settles each pitch
 * or out, checks user base-running and throwing input, and passes display requests on to the scene
 * UI and camera manager. OnEnterCalcPitching and OnEnterCalcOut read the counts in
 * GlobalData.m_PlayData.AIsimulator and do one of three things: keep the half-inning going, close
 * it and advance the inning, or call GameResult. Most action methods follow the same steps: refuse
 * input while the ball is foul, during a dead-ball advance or at three outs, then delegate to
 * m_AIPlayerManager and restart the user-control wait when the delegate returns true. BuildTeam
 * turns a simulator team into card-ID arrays for the league and network layers.
 */
using System;
using UnityEngine;


public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// 득점 상황
	/// </summary>
	public void OnEnterScore()
	{
		// The batting half picks the line. In the top half, a player with IsMyHome true hears the
		// enemy-score commentary; the bottom half mirrors this. Any other inning type plays no
		// commentary, but the score sound below still plays.
		if( GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP)
		{	// 초
			if( GlobalData.m_PlayData.IsMyHome == true)
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_ENEMY_SCORE);
			}
			else
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_MY_SCORE);
			}
		}
		else if( GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM)
		{	// 말
			if( GlobalData.m_PlayData.IsMyHome == false)
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_ENEMY_SCORE);
			}
			else
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_MY_SCORE);
			}	
		}
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SCORE);
	}
	
	/// <summary>
	/// 게임 결과 연출
	/// </summary>
	public void OnEnterGameResult()
	{
		SaveOnGameData();

        // 게임 끝, 수비 선수들 글러브 위치 플레이팅 발사 위치로 원상복귀
        m_AIPlayerManager.m_DefenseTeam.SetDefencePullOut();
		
		// 마지막 타자 정보를 토대로 방송 연출(게임 결과에 필요한 정보 때문)
		PlayToTBCPitcherInfo();
		
        // 결과 기록 구하기(리그)
        uint nWinUID = 0;
        uint nLoseUID = 0;
        uint nSaveUID = 0;

        // 리그 투구중 기록 남기기
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
        {
            // 리그 게임 결과(득점 남기기)
            m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_END_GAME( (ushort)GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score,
                    (ushort)GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score,
                    GlobalData.m_PlayData.AIsimulator.m_winPitcher.m_PlayerUID,
                    GlobalData.m_PlayData.AIsimulator.m_losePitcher.m_PlayerUID);
        }
		
		// 자동경기면 미션매니저 리셋되며 넘어가지 않는다. 일단 체크해제
		bool isAutoPlay = m_LevelManager.m_MissionManager.AutoPlay;
		// The saved flag is written back only after ResultUI is initialized and activated, so
		// AutoPlay is false for exactly that stretch.
		m_LevelManager.m_MissionManager.AutoPlay = false;
		
		int nMyScore, nEnemyScore;
		// The BGM choice below combines these scores with IsMyHome. With nMyScore 5 and
		// nEnemyScore 3, the win theme plays when IsMyHome is true and the lose theme plays
		// otherwise; a lower nMyScore reverses this.
		GlobalData.m_PlayData.AIsimulator.GameResult( out nMyScore, out nEnemyScore);
		nWinUID = GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
		nLoseUID = GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
		nSaveUID = GlobalData.m_PlayData.AIsimulator.GetSavePitcher();

        // 리그 투구중 기록 남기기
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
        {
            // 타격, 타자 기록
            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_HOME);
            // Records for both sides are sent, home first and then visitor, and only in Season
            // mode. The ball-count notification follows them.
            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_VISITOR);
            // 볼/원톨 
            _NOTIFY_LEAGUE_ONGAME_BALLCOUNT();
        }
		// 결과UI 활성화
		if( GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
		{	// 챌린지 상태 UI 활성화
			// In Challenge mode the challenge state panel is shown alongside the result UI, not
			// instead of it.
			m_SceneUI.ChallengeStateUI.ShowInfoUI(true);
		}
		// Initialize runs before the object is activated, so the result panel is filled in before
		// it is shown.
		m_SceneUI.ResultUI.Initialize();
        GameObject obj = m_SceneUI.ResultUI.gameObject;
		obj.SetActive( true);
		
		// 자동경기였으면 복구
		m_LevelManager.m_MissionManager.AutoPlay = isAutoPlay;
		
		// 승패에 따른 BGM
		if( nMyScore > nEnemyScore)
		{
			if( GlobalData.m_PlayData.IsMyHome == true)
			{
				GlobalData.GetSoundManager().PlayBGM( GAME_BGM.eGBGM_RESULT_WIN);
			}
			else
			{
				GlobalData.GetSoundManager().PlayBGM( GAME_BGM.eGBGM_RESULT_LOSE);
			}
		}
		else if( nMyScore < nEnemyScore)
		{
			if( GlobalData.m_PlayData.IsMyHome == true)
			{
				GlobalData.GetSoundManager().PlayBGM( GAME_BGM.eGBGM_RESULT_LOSE);
			}
			else
			{
				GlobalData.GetSoundManager().PlayBGM( GAME_BGM.eGBGM_RESULT_WIN);
			}
		}
		else
		{	// 무승부
			// A tie plays the same BGM as a loss.
			GlobalData.GetSoundManager().PlayBGM( GAME_BGM.eGBGM_RESULT_LOSE);	
		}

        // 마지막 마무리 멘트(아직 방송 연출 부족함)
		m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_CLOSING, true, null);
	}
	
	/// <summary>
	/// This handler, OnEnterPrepare and OnEnterPredict all start the same runner pitching action;
	/// OnEnterThrowEnd is the matching exit.
	/// </summary>
	public void OnEnterStealBase()
	{
		m_AIPlayerManager.OnEnterPitching_RunnerAction();
	}
	
	public void OnEnterPrepare()
	{	
		m_AIPlayerManager.OnEnterPitching_RunnerAction();
	}
	
	public void OnEnterPredict()
	{
		m_AIPlayerManager.OnEnterPitching_RunnerAction();
	}
	   	
	public void OnEnterThrowEnd()
	{
		// Closes the runner action opened by the three pitching-phase handlers above.
		m_AIPlayerManager.OnExitPitching_RunnerAction();
	}
	
	public void OnEnterCalcPitching()
	{
        // A strike count above 2 is the third strike. AddOutCount(true) runs first, so the out
        // check below already includes this strikeout.
        if( GlobalData.m_PlayData.AIsimulator.m_StrikeCount > 2)
        {   // 아웃 상황일 경우
            AddOutCount( true);
            if( GlobalData.m_PlayData.AIsimulator.m_OutCount > 2)
            {   // 이닝이 종료 됐는지 확인
                // With three outs and the game still going, runners are adjusted, the inning
                // advances, and the ball and out counts are both cleared for the next half-inning.
                if( IsGameEnd() == false)
                {	// 게임이 끝나지 않은 경우
                    m_AIPlayerManager.AdjustRunnerPos(false);
                    AddInnigCount();
                    StartEndTurn( true);
                    ClearBallCount();
                    ClearOutCount();
                    
                }
                else
                {	
                    m_AIPlayerManager.AdjustRunnerPos(false);
					// At the end of the game, runners are still adjusted before GameResult, the
					// same as on the inning-change path.
					GameResult();
                }	
            }   
            else
            {	// 아님
                // Fewer than three outs: the next batter starts with a cleared ball count, and the
                // out count carries over.
                StartEndTurn( false);					
                ClearBallCount();
            }
            
        }   
        else if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {   // 파울 상황
            // A foul shows the foul result, puts runners back to their positions and restarts the
            // scene without touching the counts. Any ball status other than foul or steal below
            // that is not a third strike does nothing here.
            m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL, false);
            m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset();
            StartScene();
        }
        else if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS)
        {	// 도루 실패 상황, 아직 없음..
        	StartScene();
        }
	}
		
	public void OnEnterCalcOut()
	{
        // 이닝 체크
        if( GlobalData.m_PlayData.AIsimulator.m_OutCount > 2)
        {	// 이닝 종료
            // Unlike OnEnterCalcPitching, this adds no out itself; it expects m_OutCount to be
            // updated already. A third out that does not end the game adjusts runners with true
            // and updates the hitter's batting record before the inning advances.
            if( IsGameEnd() == false)
            {	// 게임이 끝나지 않은 경우
                m_AIPlayerManager.AdjustRunnerPos(true);
                
                // 나온 결과들을 판단하여 타자의 타격 기록 업데이트
                m_AIPlayerManager.CalcHitterRecord();
                
                AddInnigCount();
                StartEndTurn( true);
                ClearBallCount();
                ClearOutCount();
            }
            else
            {	
                m_AIPlayerManager.AdjustRunnerPos(true);
				GameResult();
            }
        }
        else
        {   // 이닝 종료되지 않은 경우
            // Below three outs only the turn ends. The ball count is not cleared here, unlike the
            // strikeout path.
            StartEndTurn( false);
        }
	}
	/// <summary>
	///  사용자 컨트롤 기다리는 상태
	/// </summary> 
	public void OnEnterUserControlWait( float fTime = 0)
	{
		// Zero means use the default: every caller here that passes 0.0f gets
		// GlobalData.g_UserControlWaitTime, while ActiveHold passes an explicit 5 seconds.
		if( fTime == 0)
		{
			fTime = GlobalData.g_UserControlWaitTime;
		}
		m_HDLHitScene.StartUserControlWait( fTime);
	}
	
	public void OnEnterFoulBall()
	{
		m_HDLHitScene.StartFoulBall();
	}
	
	public void OnEnterBuntOut()
	{
		m_HDLHitScene.StartBuntOut();
	}
	
	public void ActiveFoul()
	{
		m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL, false);
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_FOUL);
	}
		
	public void ActiveHold( AIBASE_PLAYER_ROLE aiBase)
	{
		// The runner-hold window gets a fixed 5-second user wait rather than the global default.
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD3);
		
		/// 볼을 잡아라, UI Action 제어
		m_AIPlayerManager.ActiveRunnerHold( aiBase);
		OnEnterUserControlWait( 5.0f);
	}
	
	public void ActiveStealThrow()
	{
		 // 본인 또는 AI를 위한 분기
		if( m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{	// 본인인 경우
			 m_AIPlayerManager.ActiveStealThrowAI();
		}
		else
		{	// AI인 경우
			 m_AIPlayerManager.ActiveStealThrowReady();  
		}
		OnEnterUserControlWait( 0.0f);
	}
	
	public void ActiveThrow( AIBASE_PLAYER_ROLE aiBase)
	{
		// Input is refused on a foul ball, at exactly three outs, or with no runners on base.
		// During runner hold, a throw with no target base is also refused.
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		   return;
		if( GlobalData.m_PlayData.AIsimulator.m_OutCount == 3)
			return;
		if( m_AIPlayerManager.m_BaseRunnerManager.IsEmptyRunner() == true)
			return;
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
		{
			if( aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE)
				return;
		}

        // Action 인터페이스에 활성화, 불가능하다면 throw만 바로 실행 시도
		if( m_AIPlayerManager.ActiveThrow( aiBase) == true)
		{
			OnEnterUserControlWait( 0.0f);	
		}
		else
		{
			m_AIPlayerManager.SetToThrowThrow(aiBase);	
		}
	}
	
	public void ActiveRun( AI_BASE_RUNNING aiBase)
	{
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		    return;
		// On top of the foul and three-out guards, running is refused while a dead-ball advance
		// type is set. The wait restarts only when the run is accepted.
		if( m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
			return;
		if( GlobalData.m_PlayData.AIsimulator.m_OutCount == 3)
			return;
		// Run에 성공하면 Action을 다시 불러주어야 할 수도 있다. UI에서 제어됨.
		if( m_AIPlayerManager.ActiveRun( aiBase) == true)
		{	
			OnEnterUserControlWait( 0.0f);
		}
	}
			
	public void ActiveBackRun( AI_BASE_RUNNING aiBase)
	{
		// Same guards as ActiveRun, applied to sending a runner back.
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		    return;
		if( m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
			return;
		if( GlobalData.m_PlayData.AIsimulator.m_OutCount == 3)
			return;
		// Run에 성공하면 Action을 다시 불러주어야 할 수도 있다. UI에서 제어됨.
		if( m_AIPlayerManager.ActiveBackRun( aiBase) == true)
		{	
			OnEnterUserControlWait( 0.0f);	
		}
	}
	
	public void ActiveAllNextBaseRun()
	{
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		    return;
		if( m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
			return;
		if( GlobalData.m_PlayData.AIsimulator.m_OutCount == 3)
			return;
		// Advances every runner at once under the same guards. The wait restarts only when the
		// manager accepts the move.
		if( m_AIPlayerManager.ActiveAllNextBaseRun() == true)
		{	
			OnEnterUserControlWait( 0.0f);	
		}
	}
		
	public void ActiveAllBackBaseRun()
	{
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		    return;
		if( m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
			return;
		
		// Sends every runner back under the same guards as the single-runner version.
		if( GlobalData.m_PlayData.AIsimulator.m_OutCount == 3)
			return;
		if( m_AIPlayerManager.ActiveAllBackBaseRun() == true)
		{	
			OnEnterUserControlWait( 0.0f);	
		}
	}
	
	public void SelectStealToggle( AI_BASE_RUNNING aiBase)
	{
		// Unlike the run methods, only a foul ball blocks the toggle; out count and dead-ball
		// state are not checked.
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		    return;
		m_AIPlayerManager.SelectStealToggle( aiBase);
	}
	
	public void ActiveSteal( bool bAIBunt)
	{
		// 뛰는 주루에 도루 부분
		if( m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)                  
		{	// 본인인 경우
			m_AIPlayerManager.m_BaseRunnerManager.ActiveSteal();
		}
		else
		{	// AI인 경우
			// bAIBunt matters only when the user is not the batter; the batter branch ignores it.
			if( bAIBunt)
			{
				m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAIByBunt();
			}
			else
			{
				m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAI();
			}
			
		}
	}
	
	public void ActiveReadReturn()
	{
		m_AIPlayerManager.m_BaseRunnerManager.ActiveLeadReturn1();
	}
	
	public bool IsRunningPlayer()
	{
		return m_AIPlayerManager.m_BaseRunnerManager.IsRunningPlayer();
	}
	
	public bool IsUserControlTimeReset()
	{
		// A foul or bunt-out never resets the user control timer.
		if( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS ||
			m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
		{
			return false;	
		}
				
		// The reset conditions below apply only while one of these broadcast, home-in, score or
		// first-base cameras is active; with any other camera the method returns true.
		if( m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_BROADCASTCAMERA ||
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_BROADCASTCAM1 ||
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_BROADCASTCAM2 ||
			
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA1 ||
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA2 ||
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_SCORE_CAMERA ||
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_SCORE_CAMERA2 ||
			
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_1BASECAMERA ||
			m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_1BASECAM2)
		{
			// Checks run in order: three outs blocks the reset, a live hit ball allows it, and
			// otherwise it depends on a runner still moving.
			if( GetOutCount() == 3)
			{
				return false;
			}
			
			if( GlobalData.GetSMHitBall() != null)
			{
				return true;
			}
			
			if( IsRunningPlayer() == false)
			{
				return false;
			}			
		}
		return true;
	}
	
	public int GetHomeInRunnerCount()
	{
		return m_AIPlayerManager.m_BaseRunnerManager.GetHomeInRunnerCount();
	}
	
	public bool IsStealThrowState( bool swing)
	{
		// A swing counts as in-zone, so swinging can never trigger the ball-four block in the else
		// branch.
		bool inZone = m_HDLHitScene.IsBallInStrikeZone();
		// 스윙한 경우에는 무조건 도루를 사용할 수 있다
		if( swing == true)
		{
			inZone = true;	
		}
		if( inZone == true)
		{
			// In-zone with 2 strikes and 2 outs, the pitch can end the inning, so no steal throw
			// is allowed.
			if( GetStrikeCount() == 2 && GetOutCount() == 2)
			{	// 아웃상황이면 도루 불가능
				return false;
			}
		}
		else
		{
			// Out of zone with 3 balls, this pitch is ball four. When the runner manager reports
			// the walk steal state, the steal is blocked. For example, a 3-1 count with an outside
			// pitch and no swing returns false here.
			if( GetBallCount() == 3 && m_AIPlayerManager.m_BaseRunnerManager.IsBaseOnBallsStealState() == true)
			{	// 볼넷 상황에서는 도루 불가능
				return false;
			}	
		}
		// Past those count checks, a steal throw still needs a running player.
		if( IsRunningPlayer() == false)
		{
			return false;
		}
		return true;
	}
	
	public bool IsBuntOut()
	{
		// Needs exactly 2 strikes in bunt mode; any other strike count returns false.
		if( GlobalData.m_PlayData.AIsimulator.m_StrikeCount == 2 &&
			m_HDLHitScene.m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_BUNT)
		{	// 번트 삼진아웃
			return true;
		}
		return false;
	}
	
	public bool IsBunt()
	{
		if( m_HDLHitScene.m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_BUNT)
		{	// 번트
			return true;
		}
		return false;	
	}
	
	/// <summary>
	/// A walk hides the batter's equipment, pushes runners forward and, if anyone reaches home,
	/// goes to the score scene instead of the next turn.
	/// </summary>
	public void SetBaseOnBalls()
	{
		AIPlayer player = m_AIPlayerManager.GetHitter();
		if( player != null)
		{
			player.ActivePersonalEquip( false);	// 장비 오브젝트 끄기
		}
		
		m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();	// 주자 위치 조절하기
		// 주자가 있으면 득점 상황으로 넘기기용.
		if( GetHomeInRunnerCount() != 0)
		{
			m_HDLHitScene.StartScore();
		}
		else
		{
			StartTurn( false, true);
		}
	}
	
	public void SetDeadBall()
	{
		AIPlayer player = m_AIPlayerManager.GetHitter();
		if( player != null)
		{
			player.ActivePersonalEquip( false);	// 장비 오브젝트 끄기
		}
		// 타자가 출루하는 데드볼 관련 처리
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_BALLS;
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();		// 현재 투수는 출루 허용 투수이다
		m_AIPlayerManager.SetAIBallStatus( AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS);
						
		m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();	// 주자 위치 조절하기
		// 주자가 있으면 득점 상황으로 넘기기용.
		if( GetHomeInRunnerCount() != 0)
		{
			m_HDLHitScene.StartScore();
		}
		else
		{
			StartTurn( false, true);
		}	
	}
	
	public void SetPlayType( PLAY_SCENE_TYPE type)
	{
		// The manager and the hit scene each keep the play type; setting both here keeps them in
		// step.
		m_PlayType = type;
		m_HDLHitScene.SetPlayType( type);
	}
	
	// 이펙트 하고 같이...
	public void OnHitActiveCamera()
	{
		m_HDLHitScene.OnHitActiveCamera();
	}
	
	
	// 삼진 헛스윙 아웃카메라 활성화
	public void ActiveSwingOutCamera()
	{
		// Handedness picks the L or R camera set, and each set chooses camera 1 or 2 with a 50/50
		// roll.
		if( m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false) == true)
		{
			if( Utility.CheckRandomPer100( 50) == true)
			{
				m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1L, m_HDLHitScene.m_PlayerPitcher.GetGameObject(), true);
			}
			else
			{
				m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2L, m_HDLHitScene.m_PlayerPitcher.GetGameObject(), true);
			}	
		}
		else
		{
			if( Utility.CheckRandomPer100( 50) == true)
			{
				m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1R, m_HDLHitScene.m_PlayerPitcher.GetGameObject(), true);
			}
			else
			{
				m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2R, m_HDLHitScene.m_PlayerPitcher.GetGameObject(), true);
			}
		}				
	}
	
	 // 땅볼 카메라 활성화 , 중복으로 사용할 수 없는 카메라 유의할 것	
	public void Active1BaseCamera()
	{	
		// Even odds between the two first-base cameras, with no target object.
		if( Utility.CheckRandomPer100( 50) == true)
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_1BASECAM2, null, true);
		}
		else
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_1BASECAMERA, null, true);	
		}
	}
	
    public void OnHitActiveHomeRunCamera()
	{
		m_HDLHitScene.OnHitActiveHomeRunCamera();
	}
	
	/// <summary> 
	/// 주루 서스펜스 카메라 활성화
	/// </summary> 
	public void OnRunnerHoldActiveCamera( Vector3 targetPos)
	{
		// The target position is written after OnHitActiveCamera runs, and the camera is then
		// fixed in place. Runner-hold commentary plays last.
		m_HDLHitScene.OnHitActiveCamera();
		m_HDLHitScene.m_CameraManager.m_targetPos = targetPos;
		SetCameraPositionFix( true);
		m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_RUNNER_HOLD);
	}
	
	/// <summary>
	/// 왼쪽 타자 카드 정보 보여주기
	/// </summary>
	public void DisplayPlayerRecordCard(PlayerCard cardinfo)
	{
		m_SceneUI.DisplayPlayerRecordCard(cardinfo);
	}
	
	/// <summary>
	/// 오른쪽 투수 카드 정보 보여주기
	/// </summary>
	public void DisplayPitcherRecordCard(PlayerCard cardinfo)
	{
		m_SceneUI.DisplayPitcherRecordCard(cardinfo);
    }

    /// <summary>
    /// This and the overloads below only forward to m_SceneUI; the baseInfo overload passes through
    /// a null cardData by default.
    /// </summary>
    public void SetBatterRecord(PlayerCard cardData)
    {
        m_SceneUI.SetBatterRecord(cardData);
    }

    public void SetBatterRecord(BPlayerCardBaseInfo baseInfo, PlayerCard cardData = null)
    {
        m_SceneUI.SetBatterRecord(baseInfo, cardData);
    }
	
	public void SetPitcherRecord(PlayerCard cardData)
    {
        m_SceneUI.SetPitcherRecord(cardData);
    }

	public void SetPitcherRecord(BPlayerCardBaseInfo baseInfo)
    {
        m_SceneUI.SetPitcherRecord(baseInfo);
    }

	// 타자 기본 정보 보여줌
	public void SetBatterInfoText( int LineUp, AISimulationPlayer player, bool pitcherLHand)
    {
        m_SceneUI.SetBatterInfoText( LineUp,player, pitcherLHand);
    }
	
	// 투수 기본 정보 보여줌
	public void SetPitcherInfoText( int BackNum, AISimulationPlayer player)
    {
        m_SceneUI.SetPitcherInfoText( BackNum, player);
    }
	
	public void SetBatterRecordText( float avg, int hit, int ab, int homerun, int rbi)
    {
        m_SceneUI.SetBatterRecordText( avg, hit, ab, homerun, rbi);
    }
	
	public void SetPitcherRecordText( int pitchingCount, int strikeOut, int outCount, int runs, float era)
    {
        m_SceneUI.SetPitcherRecordText( pitchingCount, strikeOut, outCount, runs, era);
    }
	
	/// <summary>
	/// 현재 타자에 맞는 수비 포메이션 주기
	/// </summary>
	public void DefaultDefenceFormation( AIPlayer batter)
	{	
		// 타자가 변경됬는지 확인
		if( batter == m_DefenceFormation.m_Batter)
		{	// 변경 없으면 넘어간다
			return;
		}
		// 타자가 변경되었다
		m_DefenceFormation.m_Batter = batter;		
		// 포메이션 초기화 시키기
		SetDefenceFormation( DEF_FORMATION.eMMDF_NORMAL);
	}
	
	/// <summary>
	/// 주자 행동버튼 보이기
	/// </summary>
	public void SetRunnerStateButton()
	{
		// 플레이 형태에 따른 버튼 활성화
		AIPlayer player = null;
		// Only batter and pitcher play types update buttons; any other type leaves the UI
		// unchanged.
		switch( m_PlayType)
		{
			case PLAY_SCENE_TYPE.ePST_BATTER :	// 타자
				// 주루 버튼 활성화 제어
				int nHasNullRunner = 0;
				// In batter mode each button is keyed to the target base: Base_1 is always off,
				// Base_2 needs a runner on first, and so on.
				m_SceneUI.BatterUI.SetEnableStealRunButton( E_BASE_TYPE.Base_1, false);
				player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
				m_SceneUI.BatterUI.SetEnableStealRunButton( E_BASE_TYPE.Base_2, (player != null)? true:false);
				if( player == null)
				{
					nHasNullRunner++;
				}
				player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
				m_SceneUI.BatterUI.SetEnableStealRunButton( E_BASE_TYPE.Base_3, (player != null) ? true:false);
				if( player == null)
				{
					nHasNullRunner++;
				}
				player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				m_SceneUI.BatterUI.SetEnableStealRunButton( E_BASE_TYPE.Home, (player != null)? true:false);
				if( player == null)
				{
					nHasNullRunner++;	
				}
				// nHasNullRunner counts empty bases, so the steal frame is hidden only when first,
				// second and third are all empty.
				m_SceneUI.BatterUI.goStealFrame.SetActive( (nHasNullRunner == 3)? false:true);
				break;
			case PLAY_SCENE_TYPE.ePST_PITCHER :	// 투수
				// In pitcher mode each button matches an occupied base, and Home is always
				// disabled.
				player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
				m_SceneUI.PitcherUI.SetEnableBaseButton( E_BASE_TYPE.Base_1, (player != null)? true:false);
				player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
				m_SceneUI.PitcherUI.SetEnableBaseButton( E_BASE_TYPE.Base_2, (player != null)? true:false);
				player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				m_SceneUI.PitcherUI.SetEnableBaseButton( E_BASE_TYPE.Base_3, (player != null)? true:false);
				m_SceneUI.PitcherUI.SetEnableBaseButton( E_BASE_TYPE.Home, false);
				break;		
		}
	}
	
	/// <summary>
	/// 중앙 화면 고정
	/// </summary>
	public void SetCameraPositionFix( bool bFix)
	{
		m_HDLHitScene.m_CameraManager.m_bPositionFix = bFix;
	}
	
		/// <summary>
	/// Team 스탯 배열 만들어 주기
	/// </summary>
	private void BuildTeam( TEAM_TYPE teamType, BTeam teamData, int pitcherRot, 
		out uint[] allPlayerList, out uint[] defencePlayerList, out uint[] batterList, out uint[] subBatterList, out uint[] subPitcherList)
	{
		// out 팀 스탯 배열 데이터 정의
		allPlayerList = new uint[26];		// 라인업(9) + 선발투수(1) + 교체타자(6) + 교체투수(6)
		// The arrays start zeroed, so any slot not written below stays 0.
		defencePlayerList = new uint[9];	// 수비 인원 - 투수 등 포함
		batterList = new uint[9];			// 라인업				
		subBatterList = new uint[6];		// 교체타자
		subPitcherList = new uint[6];		// 교체투수
		
		int index = 0;

		AISimulationTeam team = GlobalData.m_PlayData.AIsimulator.m_Team[(int)teamType];
		// TeamPlayerSetting runs before any lineup is read, so the IDs below reflect this pitcher
		// rotation.
		team.TeamPlayerSetting( pitcherRot);

        // 프로모션 모드이면 기록에 따라 배팅순서를 설정
		if( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
		{
			// HOME팀이 로컬컴 정보와 같은 타입인지 체크
			bool bMyHomeTeam = (Utility.GetTeamUID(teamData.m_UID) == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID));
			// Promotion mode re-sorts the batting order before the arrays are filled. bMyHomeTeam
			// is true when the team's UID matches the local player's team UID.
			_ReSortBatOrder(teamType, team, bMyHomeTeam);
		}
		
		// 전체 팀 선수 리스트, 라인업 + 투수 + 교체타자 + 교체투수
		for( int i=0; i<9; i++)
		{
			// Indexes 0 to 8 hold the lineup and index 9 the starting pitcher; substitutes then
			// follow in packed order.
			allPlayerList[index++] = team.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
		}
		allPlayerList[index++] = team.m_Pitcher.GetPlayerCardInfo().GetCardID();
		for( int i=0; i<6; i++)
		{
			// Only nonzero substitute IDs are appended, so the packed part has no gaps. For subs
			// [0,12,0,7,0,0], 12 goes to index 10 and 7 to index 11.
			if( team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0)
			{
				allPlayerList[index++] = team.m_BatterSub[i].GetPlayerCardInfo().GetCardID();				
			}
		}
		for( int i=0; i<6; i++)
		{
			// 선발 투수는 Sub 투수에 들어가면 안된다, 5회부터는 SubPitcher 에 포함되므로 deplication(중복) 검사!!
			if( pitcherRot > 5)	// 5회룰은 5회부터
			{
				// When pitcherRot is above 5, a sub pitcher entry equal to the starter's ID is
				// skipped so the starter isn't listed twice.
				if( team.m_Pitcher.GetPlayerCardInfo().GetCardID() == team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID())
					continue;
			}
			if( team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0)
			{
				allPlayerList[index++] = team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID();				
			}
		}
		
		// 수비 인원
		defencePlayerList[1] = team.m_Pitcher.GetPlayerCardInfo().GetCardID();
		for( int i=0; i<9; i++)
		{
			batterList[i] = team.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
			
			AIPLAYER_ROLE roleType = Utility.ConvertAIPlayerRole( (BPLAYER_DEF_POSITION)team.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition());
			if( roleType != AIPLAYER_ROLE.eAPR_NONE)
			{
				defencePlayerList[(int)roleType] = team.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
			}
		}

        // 서브 타자의 경우 비워줘야 함.
		for( int i=0; i<6; i++)
		{
			// Unlike allPlayerList, these keep each sub's own slot index. Subs [0,12,0,7,0,0] stay
			// exactly as given, with the zeros in place.
			if( team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0)
			{
				subBatterList[i] = team.m_BatterSub[i].GetPlayerCardInfo().GetCardID();
			}
		}
		// 서브 투수
		for( int i=0; i<6; i++)
		{
			if( team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0)
			{
				subPitcherList[i] = team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID();				
			}
		}
	}	
	
	private void InitializeDirtyManager( BCommonGround ground)
	{
		// 낮밤 시점에 따른 변경
		CheckAndChangeDayLight();
	}
	
	/// <summary>
	/// 홈, 원정 팀 정보 넘겨서 배경 변경 시도
	/// </summary>
	private void InitializeBGManager( BTeam homeTeam, uint homeUniform, BTeam awayTeam, uint awayUniform)
	{
		// The StadiumBGManager is taken from this same GameObject and initialized before any
		// dugout, gallery or flag is applied.
		m_StadiumBGManager = gameObject.GetComponent< StadiumBGManager>();
		m_StadiumBGManager.Initialize();
		m_StadiumBGManager.ApplyDugOut( TEAM_TYPE.eTT_HOME, homeUniform);
		m_StadiumBGManager.ApplyDugOut( TEAM_TYPE.eTT_VISITOR, awayUniform);
		// 야구 갤러리 변경
		m_StadiumBGManager.ApplyGallery( TEAM_TYPE.eTT_HOME, homeTeam);
		m_StadiumBGManager.ApplyGallery( TEAM_TYPE.eTT_VISITOR, awayTeam);
		// 팀들의 깃발 변경
		m_StadiumBGManager.ApplyFlag( TEAM_TYPE.eTT_HOME, homeTeam);
		m_StadiumBGManager.ApplyFlag( TEAM_TYPE.eTT_VISITOR, awayTeam);
		
		// The three texture bundles are unloaded only after all six Apply calls. An Apply moved
		// below these lines would run after the unload.
		AssetBundleManager.UnloadBundle( "AssetBundle_Texture_GALLERY");
		AssetBundleManager.UnloadBundle( "AssetBundle_Texture_DUGOUT");
		AssetBundleManager.UnloadBundle( "AssetBundle_Texture_FLAG");
	}
}
