/*
 * Drives one fielder through a defensive play as a state machine keyed on AI_ACTION_STATUS, while
 * a second status, AI_STATUS2, picks the trace and catch strategy the handlers branch on. Public
 * Init methods and ActiveAIStatus choose a state. SetActionStatus runs the old state's exit
 * handler and the new state's enter handler, and enter handlers often chain straight into another
 * state. Each frame UpdateWithMotion advances m_Timer and runs the current state's update, which
 * moves the player along a straight line, sweeps the ball's path for a catch, or waits. Animation
 * callbacks release the throw in OnThrow and pick follow-up motions, and most effects go through
 * the owning AIPlayer, its AIPlayerManager and the ball objects held in GlobalData.
 */
using UnityEngine;

//! 수비수   AI
public class AIDefender : GameAI
{
    /// <summary>
    /// The player this AI controls. Nearly every method dereferences it without a check, so
    /// SetAIPlayer has to be called before any state is entered or any Init method is used.
    /// </summary>
    private AIPlayer m_AIPlayer;    //!< AIPlayer 포인터

    /// <summary>
    /// Selects which trace and catch flavour (fly, ground, middle, diving, jump, position, hustle)
    /// the enter and update handlers follow. ActiveAIStatus and InitMove write it, and
    /// OnEnterInitialize resets it to eAS2_NONE.
    /// </summary>
    private AI_STATUS2 m_AIStatus2; //!< AI 상태 2
    /// <summary>
    /// Current state. It is written only inside SetActionStatus, so the exit handler of the old
    /// state and the enter handler of the new state run on every change.
    /// </summary>
    private AI_ACTION_STATUS m_ActionStatus; //!< AI 액션 상태
    /// <summary>
    /// One-slot store: PushActionSTatus fills it and PopActionSttaus empties it back to eAAS_NONE.
    /// </summary>
    private AI_ACTION_STATUS m_NextActionStatus; //!< AI 다음 액션  상태

    /// <summary>
    /// The other player in the current action: the receiver while throwing, the thrower while
    /// receiving, or the runner while tagging or holding a runner.
    /// </summary>
    private AIPlayer m_TargetPlayer;     //!< 타겟 플레어

    /// <summary>
    /// Goal of the current run or throw. SetTargetPos drops its height, but several methods assign
    /// it directly and keep a height, such as the receiver's position in InitThrow or the ball
    /// meeting point in OnEnterGMStart.
    /// </summary>
    private Vector3 m_v3TargetPos = Vector3.zero;   //!< 타겟 위치
    /// <summary>
    /// Origin of straight-line movement, where position = start + direction * speed * elapsed time.
    /// OnThrow reuses it as the ball's release point, and OnEnterGMStart stores the ball's current
    /// position in it.
    /// </summary>
    private Vector3 m_v3StartPos = Vector3.zero;    //!< 시작 위치
    
    /// <summary>
    /// Shared clock for all states. UpdateWithMotion adds Time.deltaTime every frame, and
    /// individual states reset Time to 0 when they need a fresh count.
    /// </summary>
    private CustomTimer m_Timer = new CustomTimer();         //!< 사용자 타이머

    /// <summary>
    /// Small integer whose meaning depends on the state. GM and diving catches read it as a
    /// BALL_GM_TYPE, and eAAS_RUN reads it as an AI_RUN_TYPE.
    /// </summary>
    private int m_iEnumParam;    //!< Enum 파라메터
    /// <summary>
    /// Units per second, derived as distance over m_fReachTime. With the reach-time formula it
    /// works out to 100 / m_fMoveSpeedTime for any nonzero distance.
    /// </summary>
    private float m_fRunSpeed;   //!< 달리기 속도
    /// <summary>
    /// Seconds needed to cover 100 units. Every reach time is this value scaled linearly by
    /// distance.
    /// </summary>
    private float m_fMoveSpeedTime; //!< 위치이동 스피드 타입
    /// <summary>
    /// Seconds the current run should take. Jump, diving and GM diving paths reuse it as the
    /// m_Timer.Time value at which the catch is resolved.
    /// </summary>
    private float m_fReachTime; //!< 도착시간
    private float m_fReactionTime; //!< 반응속도
    private float m_fThrowPower; //!< 던지는 파워    
    /// <summary>
    /// Wait length that eAAS_READY_START and eAAS_GM_START compare against m_Timer.Time before they
    /// move on.
    /// </summary>
    private float m_fRandomTime; //!< 랜덤시간

    /// <summary>
    /// Reaction delay latched from m_fReactionTime when a move begins. UpdateMoveWait holds still
    /// until m_Timer.Time reaches it.
    /// </summary>
    private float m_fCalcReactionTime; //!< 계산된 반응속도

    /// <summary>
    /// Set on entering MoveWait when GameRule reports a ball trace. It decides whether MoveWait
    /// leads to eAAS_TRACE_MOVE or to eAAS_POS_MOVE.
    /// </summary>
    private bool m_bBallTrace = false;  //!< 볼트레이스
           
    /// <summary>
    /// Marks that the ball has already been seen impacted while this player waits to catch. Later
    /// frames then count toward the 8-second skip instead of resetting the timer again.
    /// </summary>
    private bool m_bCatchReady = false; //!< 캐치준비 여부
    /// <summary>
    /// Ball flight time after which UpdateHCatch forces a catch. Only SetBallCatchTime writes it.
    /// </summary>
    private float m_fBallCatchTime;     //!< 강제 캐치 시간    
    /// <summary>
    /// Ball from a missed throw that this player chases. It is handed to OnPrepareRecieve once the
    /// chase run ends.
    /// </summary>
    private BallPhysics3 m_ThrowErrorBall;   //!< 송구 미스 공
    /// <summary>
    /// While true, UpdateTraceMove watches for the ball passing the player and then swaps the
    /// look-back run animation for a plain run.
    /// </summary>
    private bool m_bCheckTurnFace = false; //!< 방향전환 여부

    /// <summary>
    /// Ball position from the previous frame. Catch checks sweep the segment from it to the current
    /// position, so a fast ball cannot skip past the glove between two frames.
    /// </summary>
    private Vector3 m_v3PrevBallPos = Vector3.zero; //!< 이전 공 위치
    private bool m_bSlowRun = false;

    ~AIDefender()
    {
    }

    /**
    \brief
    Target 위치 설정
    \param 
    v3Pos Target 위치
    \return void
    */
    public void SetTargetPos(Vector3 v3Pos)
    {
        // The height is dropped so the target lies on the ground plane. SetStartPos keeps the
        // height it is given.
        m_v3TargetPos = new Vector3(v3Pos.x, 0f, v3Pos.z);
    }

    /**
    \brief
    Start 위치 설정
    \param
    v3Pos Start 위치
    \return void
    */
    public void SetStartPos(Vector3 v3Pos)
    {
        m_v3StartPos = v3Pos;
    }

    /**
    \brief
    TargetPos 얻어오기
    \return Vector3
    */
    public Vector3 GetTargetPos()
    {
        return m_v3TargetPos;
    }

    /**
    \brief
    수비수 AIPlayer 설정
    \param
    aiPlayer Defender AIPlayer
    \return void
    */
    public void SetAIPlayer(AIPlayer aiPlayer)
    {
        m_AIPlayer = aiPlayer;
    }

    /**
    \brief
    Move Speed Time 설정
    \param
    fTime Time
    \return void
    */
    public void SetMoveSpeedTime(float fTime)
    {
        m_fMoveSpeedTime = fTime;
    }

    /**
    \brief
    반응 속도를 설정한다
    \param
    fTime Time
    \return void
    */
    public void SetReactionTime(float fTime)
    {
        m_fReactionTime = fTime;
    }

    /**
    \brief
    타겟하는 플레이어를 설정
    \param
    aiPlayer Target AIPlayer
    \return void
    */
    public void SetTargetPlayer(AIPlayer aiPlayer)
    {
        m_TargetPlayer = aiPlayer;
    }

    //! AIPlayer 얻어오기
    public AIPlayer GetTargetPlayer()
    {
        return m_TargetPlayer;
    }    

    /**
    \brief
    수비수 AI 상태2를 얻어온다
    \return void
    */
    public AI_STATUS2 GetAIStatus2()
    {
        return m_AIStatus2;
    }

    //! AI 타입 얻기
    public override int GetAIType()
    {
        return 14;
    }

    //! AI 진입
    /*!
    \return   상태값
    */
    public override int EnterAI()
    {        
        return 0;
    }

    //! AI 리브
    /*!
    \return   상태값
    */
    public override int LeaveAI()
    {
        return 0;
    }

    //! AI 주기별 수행
    /*!
    \return   성공여부  
    */
    public override bool Update()
    {
        return false;
    }

    //! AI 완료 여부
    /*!
    \return   성공여부
    */
    public override bool isComplete()
    {
        return false;
    }

    //! On GUI Draw
    public override void OnDrawGizmos()
    {
    }
      
    /**
    \brief
    액션 상태를 설정
    \param
    aiAction AI 액션 상태
    \return void
    */
    public void SetActionStatus(AI_ACTION_STATUS aiAction)
    {
        // Exit runs before the assignment and enter runs after it. An enter handler that calls
        // SetActionStatus therefore nests a second full transition, and when it returns
        // m_ActionStatus already holds the inner state. Setting the same state again re-runs both
        // handlers.
        OnExitAIStatus(m_ActionStatus);
        m_ActionStatus = aiAction;
        OnEnterAIStatus(m_ActionStatus);
    }

    /**
    \brief
    액션 상태를 넣기
    \param
    aiAction AI 액션 상태
    \return void
    */
    private void PushActionSTatus(AI_ACTION_STATUS aiAction)
    {
        // Overwrites any pending value; only one next state is kept.
        m_NextActionStatus = aiAction;
    }

    /**
    \brief
    액션 상태 빼서 되돌려 줌
    \return AI_ACTION_STATUS
    */
    private AI_ACTION_STATUS PopActionSttaus()
    {
        // Reading clears the slot, so a second pop without a push yields eAAS_NONE.
        AI_ACTION_STATUS aas = m_NextActionStatus;
        m_NextActionStatus = AI_ACTION_STATUS.eAAS_NONE;
        return aas;
    }

    /**
    \brief
    액션 상태 되돌려 줌
    \return AI_ACTION_STATUS
    */
    public AI_ACTION_STATUS GetActionStatus()
    {
        return m_ActionStatus;
    }

    /**
    \brief
    Enum 파라메터 설정
    \param
    iEnumParam Enum 파라메터
    \return void
    */
    public void SetEnumParameter(int iEnumParam)
    {
        m_iEnumParam = iEnumParam;
    }

    /**
    \brief
    Enum 파라메터 되돌림
    \return void
    */
    public int GetEnumParameter()
    {
        return m_iEnumParam;
    }

    /**
    \brief
    AI 상태 진입시
    \param
    aiStatus AI 상태
    \return void
    */
    private void OnEnterAIStatus(AI_ACTION_STATUS aiStatus)
    {
        // States with no case here, such as eAAS_DIVINGCATCH, eAAS_JUMPCATCH, eAAS_READY_START or
        // eAAS_THROWERROR_TRACE, change m_ActionStatus without any entry work.
        switch (aiStatus)
        {
            case AI_ACTION_STATUS.eAAS_INITIALIZE:
                OnEnterInitialize();
                break;
            case AI_ACTION_STATUS.eAAS_REPOSITION:
                OnEnterReposition();
                break;
            case AI_ACTION_STATUS.eAAS_CATCHER_WAIT:
                OnEnterCatcherWait();
                break;
            case AI_ACTION_STATUS.eAAS_PITCHER_WAIT:
                OnEnterPitcherWait();
                break;
            case AI_ACTION_STATUS.eAAS_MOVE_WAIT:
                OnEnterMoveWait();
                break;
            case AI_ACTION_STATUS.eAAS_TRACE_MOVE:
                OnEnterTraceMove();
                break;
            case AI_ACTION_STATUS.eAAS_POS_MOVE:
                OnEnterPosMove();
                break;
            case AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION:
                OnEnterPosReachAction();
                break;
            case AI_ACTION_STATUS.eAAS_MOVE_STOP:
                OnEnterMoveStop();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_CALC:
                OnEnterHCatchCalc();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_WAIT:
                OnEnterHCatchWait();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_CAST:
                OnEnterHCatchCast();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH:
                OnEnterHCatch();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_DE:
                OnEnterHCatchDE();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
                OnEnterHCatchMove();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_CA:
                OnEnterHCatchMoveCA();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
                OnEnterHCatchMoveAC();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_DE:
                OnEnterHCatchMoveDE();
                break;           
            case AI_ACTION_STATUS.eAAS_THROW_CALC:
                OnEnterThrowCalc();
                break;
            case AI_ACTION_STATUS.eAAS_THROW:
                break;
            case AI_ACTION_STATUS.eAAS_POSITION_REACH:
                OnEnterPositionReach();
                break;
            case AI_ACTION_STATUS.eAAS_WAIT:
                OnEnterWait();
                break;
            case AI_ACTION_STATUS.eAAS_RUN_THROW_START:
                OnEnterRunThrowStart();
                break;
            case AI_ACTION_STATUS.eAAS_RUN_THROW:
                OnEnterRunThrow();
                break;
            case AI_ACTION_STATUS.eAAS_TCATCH_WAIT:
                OnEnterTCatchWait();
                break;
            case AI_ACTION_STATUS.eAAS_TCATCH_CAST:
                OnEnterTCatchCast();
                break;
            case AI_ACTION_STATUS.eAAS_TCATCH:
                OnEnterTCatch();
                break;
            case AI_ACTION_STATUS.eAAS_TAG_CAST:
                OnEnterTagCast();
                break;
            case AI_ACTION_STATUS.eAAS_TAG:
                OnEnterTag();
                break;
            case AI_ACTION_STATUS.eAAS_TAG_END:
                OnEnterTagEnd();
                break;
            case AI_ACTION_STATUS.eAAS_RUN:
                OnEnterRun();
                break;
            case AI_ACTION_STATUS.eAAS_RUNNER_HOLD:
                OnEnterRunnerHold();
                break;
            case AI_ACTION_STATUS.eAAS_BY_HOMERUN:
                OnEnterByHomeRun();
                break;
            case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY:
                OnEnterHustlePlay();
                break;
            case AI_ACTION_STATUS.eAAS_GM_START:
                OnEnterGMStart();
                break;
            case AI_ACTION_STATUS.eAAS_GM_ACTION:
                OnEnterGMAction();
                break;
            case AI_ACTION_STATUS.eAAS_DIVINGCATCH_CAST:
                OnEnterDivingCatchCast();
                break;
            case AI_ACTION_STATUS.eAAS_JUMPCATCH_CAST:
                OnEnterJumpCatchCast();
                break;
        }
    }

    //! AI Initialize 상태 진입시
    private void OnEnterInitialize()
    {
        // Clears movement, target, timing and trace state for a new play. m_iEnumParam,
        // m_bCatchReady, m_fBallCatchTime, m_bCheckTurnFace, m_fRandomTime and m_ThrowErrorBall
        // keep their values.
        m_AIStatus2 = AI_STATUS2.eAS2_NONE;
        m_v3TargetPos = Vector3.zero;
        m_v3StartPos = Vector3.zero;
        m_TargetPlayer = null;
        m_fMoveSpeedTime = 0f;
        m_fRunSpeed = 0f;
        m_fReachTime = 0f;
        m_fReactionTime = 0f;
        m_fThrowPower = 0f;
        m_fCalcReactionTime = 0f;
        m_Timer.Time = 0f;
        m_v3PrevBallPos = Vector3.zero;
        m_bBallTrace = false;
    }

    void OnEnterReposition()
    {
        // Teleports to the stored target, whose height SetTargetPos already zeroed, and turns to
        // face the world origin.
        m_AIPlayer.SetPosition(GetTargetPos());
        m_AIPlayer.LookAt(Vector3.zero, false);
    }
    //! AI CatcherWait 상태 진입시
    private void OnEnterCatcherWait()
    {
        MotionEvent me = m_AIPlayer.GetMotionEvent();

        m_Timer.Active = true;
        // Maps the catcher's last catch motion CATCHn_AC to its matching CATCHn_DE follow-up. Any
        // other last motion plays nothing, and only the timer is activated.
        switch (me.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH10_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH11_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH12_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH13_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH14_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH15_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH16_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH17_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE);
                break;
        }
    }

    //! AI PitcherWait 상태 진입시    
    private void OnEnterPitcherWait()
    {
        MotionEvent me = m_AIPlayer.GetMotionEvent();
        PLAYER_MOTION_TYPE lastMotionType = me.GetLastMotionType();
        switch (lastMotionType)
        {
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
            case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1:
            case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2:
            case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3:
                break;
            default:

                break;
        }
        // Only the timer is activated for a pitcher; no branch of the motion switch above does
        // anything.
        m_Timer.Active = true;
    }

    

    //! AI MoveWait 상태 진입시
    private void OnEnterMoveWait()
    {
        m_Timer.Active = true;

        // The reaction delay is latched here, so a later SetReactionTime call does not change a
        // wait that is already running.
        m_fCalcReactionTime = m_fReactionTime;

        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        // Reach time scales with distance, with m_fMoveSpeedTime as seconds per 100 units.
        // Example: 25 units with m_fMoveSpeedTime 4 gives 0.25 * 4 = 1.0 s, and m_fRunSpeed
        // becomes 25 / 1.0 = 25 units per second.
        m_fReachTime = (fDist / 100f) * m_fMoveSpeedTime;
        m_fRunSpeed = fDist / m_fReachTime;

        if (GameRule.IsBallTrace(m_AIStatus2))
        {
            // Diving-fail and jump-fail traces still chase the ball but do not register this
            // player as the catching player with the manager.
            if (m_AIStatus2 != AI_STATUS2.eAS2_DIVING_FAIL_TRACE && m_AIStatus2 != AI_STATUS2.eAS2_JUMP_FAIL_TRACE)
            {
                m_AIPlayer.GetAIManager().SetCatchingPlayer(m_AIPlayer);
            }
            m_bBallTrace = true;
        }

        // Called once right away, so a reaction delay already reached moves on in this same frame
        // instead of the next update.
        UpdateMoveWait();
    }

    /*!
    \brief
    AI MoveStop 상태 진입시
    \return;
    */
    void OnEnterMoveStop()
    {
        // A catcher plays the stop only when CheckFoulBall reports false. On a foul the catcher
        // keeps its current pose and position, while every other role always stops.
        if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            bool bFault = GameRule.CheckFoulBall();
            if (bFault == false)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
                // Moves the player 2.8 units along its current facing as the run-stop animation
                // starts.
                m_AIPlayer.SetPosition(m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2.8f);
            }
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
            m_AIPlayer.SetPosition(m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2.8f);
        }
    }

    //! AI TraceMove 상태 진입시
    void OnEnterTraceMove()
    {
        m_Timer.Active = true;
        m_AIPlayer.LookAt(m_v3TargetPos, false);

        Vector3 v3PlayerPos = m_AIPlayer.GetGameObject().transform.position;
        // Both distances are measured from the world origin. When the target is farther out than
        // the player, the player is running away from the origin and may need to look back at the
        // ball.
        float fPlayerDist = Vector3.Distance(Vector3.zero, v3PlayerPos);
        
        float fBallDist = Vector3.Distance(Vector3.zero, m_v3TargetPos);

        if (fBallDist > fPlayerDist)
        {
            float HitPos_LH = m_AIPlayer.GetAIManager().m_HDLSceneManager.HitPos_LH;

            // Look-back animations are used only when HitPos_LH is at least 10. Lower values fall
            // through to a plain fast run with the turn check off.
            if(HitPos_LH >= 10f)
            {
                Vector2 pPos = new Vector2(m_AIPlayer.GetPosition().x, m_AIPlayer.GetPosition().z);
                Vector2 tPos = new Vector2(m_v3TargetPos.x, m_v3TargetPos.z);
                Vector2 g_SMBallPointPos = new Vector2(GlobalData.g_SMBallPhysic.gameObject.transform.position.x, GlobalData.g_SMBallPhysic.gameObject.transform.position.z);

                // 2D cross product of player-to-target with player-to-ball, giving which side of
                // the running line the ball is on. Example: player (0,0), target (0,10) and ball
                // (5,5) give 0*5 - 10*5 = -50, so the ball is on the negative side and LOOK_R
                // plays.
                float whichSide = (tPos.x - pPos.x) * (g_SMBallPointPos.y - pPos.y) - (tPos.y - pPos.y) * (g_SMBallPointPos.x - pPos.x);

                // On the negative side m_bCheckTurnFace is set only for non-fly balls. On the
                // positive side it ends up true for every ball status, because it is set again
                // after the animation.
                if (whichSide < 0)
                {
                    if (m_AIPlayer.m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS)
                    {

                    }
                    else
                    {
                        m_bCheckTurnFace = true;
                    }

                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_L_MOVE_FAST_LOOK_R);
                }
                else if (whichSide > 0)
                {
                    if (m_AIPlayer.m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS)
                    {

                    }
                    else
                    {
                        m_bCheckTurnFace = true;
                    }

                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_L_MOVE_FAST_LOOK_L);

                    m_bCheckTurnFace = true;
                }
                else
                {
                    // The ball lies exactly on the running line, so no look-back is needed and the
                    // turn check stays off.
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);

                    m_bCheckTurnFace = false;
                }
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);

                m_bCheckTurnFace = false;
            }
           
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);

            m_bCheckTurnFace = false;
        }

        // Runs once immediately so the player is placed and the trace checks apply on the entry
        // frame.
        UpdateTraceMove();
    }
    
       
    //! AI PosMove 상태 진입시
    private void OnEnterPosMove()
    {
        m_Timer.Active = true;
        m_AIPlayer.LookAt(m_v3TargetPos, false);
        // The throw stat is only shown as attribute text over the biped; it has no effect on the
        // move.
        int iResult = (int)m_AIPlayer.m_AIPlayerData.CommonThrow(true);
        string strLog = string.Format("송구 {0}", iResult);
        m_AIPlayer.GetBipedLinker().SetAttrText(strLog);
        UpdatePosMove();
    }    

    //! AI PosReachAction 상태 진입시    
    private void OnEnterPosReachAction()
    {
    }

    //! AI HCatchCalc 상태 진입시
    private void OnEnterHCatchCalc()
    {
        // Fly, middle and follow traces wait for the ball where they stand, and only ground traces
        // choose between waiting and a second run. Any other status leaves the state at
        // eAAS_HCATCH_CALC with no per-frame update.
        switch (m_AIStatus2)
        {
            case AI_STATUS2.eAS2_FLY_OVER_TRACE:                                
            case AI_STATUS2.eAS2_FLY_MIDDLE_TRACE:
            case AI_STATUS2.eAS2_FLY_UNDER_TRACE:
            case AI_STATUS2.eAS2_MIDDLE_TRACE:
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                break;
            case AI_STATUS2.eAS2_FOLLOW_TRACE:
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                break;
            case AI_STATUS2.eAS2_GROUND_TRACE:
                BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
                Vector3 ballPos = ballPhy.gameObject.transform.position;
                
                BallRollItem2 roll = null;                
                // A rolling ball more than 3.5 units away triggers a fresh run from the current
                // position to the ball's ground point, using the same reach-time formula as
                // MoveWait. Within 3.5 units the player waits for it.
                if (ballPhy.CheckBallisRoll(out roll))
                {
                    float dist = Vector3.Distance(ballPos, m_AIPlayer.GetGameObject().transform.position);
                    if (dist > 3.5f)
                    {
                        m_v3StartPos = m_AIPlayer.GetGameObject().transform.position;
                        m_v3TargetPos = new Vector3(ballPos.x, 0f, ballPos.z);
                        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
                        m_fReachTime = (fDist / 100f) * m_fMoveSpeedTime;
                        m_fRunSpeed = fDist / m_fReachTime;
                        m_Timer.Active = true;
                        m_AIPlayer.LookAt(m_v3TargetPos, false);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE);
                    }
                    else
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                    }
                }
                else if (m_AIPlayer.IsInFielder())
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                }
                else
                {
                    // Outfielders run in on a bounce whose peak from GetMaxY is at most 2.5 and
                    // wait for a higher one. Example: a peak of 2.0 starts eAAS_HCATCH_MOVE toward
                    // the ball's ground point, while a peak of 3.0 goes to eAAS_HCATCH_WAIT.
                    BallBounceItem2 bound = null;
                    ballPhy.CheckBallisBound(out bound);
                    float maxH = bound.GetMaxY();
                    if (  maxH  <= 2.5f)                        
                    {
                        m_v3StartPos = m_AIPlayer.GetGameObject().transform.position;
                        m_v3TargetPos = new Vector3(ballPos.x, 0f, ballPos.z);
                        float f1stReachTime = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
                        m_fReachTime = (f1stReachTime / 100f) * m_fMoveSpeedTime;
                        m_fRunSpeed = f1stReachTime / m_fReachTime;
                        m_Timer.Active = true;
                        m_AIPlayer.LookAt(m_v3TargetPos, false);

                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE);
                    }
                    else
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                    }
                }
                break;
        }
    }

    //! AI HCatchWait 상태 진입시
    private void OnEnterHCatchWait()
    {
        // Fly balls get the raised-glove wait pose, and every other ball gets the standard
        // defensive wait.
        if (m_AIPlayer.m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS)
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_L_CATCH_NORMAL7_WAIT);
        else
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);

        BallPhysics3 ballPhy = GlobalData.GetBallPhysic();

        // In fence play the player faces the point where the ball physics reports a collision, if
        // there is one. Otherwise it faces the hit ball directly.
        if (m_AIPlayer.IsFensePlay())
        {
            Vector3 v3CollisionPos = Vector3.zero;
            BALL_PHYSICS_STATUS eBPS = BALL_PHYSICS_STATUS.eBPS_NONE;
            if (ballPhy.IsCollision(out v3CollisionPos, out eBPS))
            {
                m_AIPlayer.LookAt(v3CollisionPos, false);
            }
        }
        else
        {
            m_AIPlayer.LookAt(GlobalData.GetSMHitBall().transform.position, false);
        }

        // Clears the stall flag so the 8-second skip count starts fresh for this wait.
        m_bCatchReady = false;
        // The immediate update lets a ball that is already in range start the catch pose on the
        // same frame.
        UpdateHCatchWait();
    }

    //! AI HCatchCast 상태 진입시
    private void OnEnterHCatchCast()
    {
        // Cast does no work of its own and chains straight into eAAS_HCATCH.
        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH);
    }

    //! AI HCatch 상태 진입시
    private void OnEnterHCatch()
    {
        GameObject go = GlobalData.GetSMHitBall();
        // Seeds the previous ball position, so the first UpdateHCatch sweep starts from the ball's
        // current position rather than a stale one.
        if (go != null)
            m_v3PrevBallPos = go.transform.position;

        m_bCatchReady = false;
        UpdateHCatch();
    }

    //! AI HCatchMove 상태 진입시
    private void OnEnterHCatchMove()
    {
        UpdateHCatchMove();
    }

    //! AI HCatchMoveCA 상태 진입시
    private void OnEnterHCatchMoveCA()
    {
        UpdateHCatchMove();  
    }

    //! AI HCatchMoveAC 상태 진입시
    private void OnEnterHCatchMoveAC()
    {
        // Same seeding as OnEnterHCatch, needed because UpdateHCatchMoveAC sweeps from
        // m_v3PrevBallPos.
        GameObject go = GlobalData.GetSMHitBall();
        if (go != null)
            m_v3PrevBallPos = go.transform.position;

        UpdateHCatchMove();
    }

    //! AI HCatchMoveDE 상태 진입시
    private void OnEnterHCatchMoveDE()
    {
        UpdateHCatchMove();
    }

    //! AI CatchDE 상태 진입시
    private void OnEnterHCatchDE()
    {
    }

    //! AI CatchMove 상태 진입시
    private void OnEnterCatchMove()
    {
    }

    //! AI ThrowCalc 상태 진입시
    private void OnEnterThrowCalc()
    {
        PLAY_SCENE_TYPE type = m_AIPlayer.GetAIManager().m_HDLSceneManager.m_PlayType;
        // In a batter scene ProcessAIThrowCalc picks the receiver itself. In other scenes
        // ProcessUserThrowCalc takes the throw target from the manager.
        if (type == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            ProcessAIThrowCalc();
        }
        else
        {
            ProcessUserThrowCalc();
        }
    }

    //! AI Throw 상태 진입시 
    private void OnEnterThrow()
    {   
    }    

    //! AI PositionReach 진입시
    private void OnEnterPositionReach()
    {   
        // Reaching a position plays the defensive wait and drops through to eAAS_WAIT at once.
        // ProcessPositionReach may then replace that wait with a tag, a receive or a throw state.
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
        SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
    }        
    
    //! AI Wait 상태 진입시
    private void OnEnterWait()
    {
        // 유저가 제어한다.
    }

    //! AI RunThrowStart 상태 진입시
    private void OnEnterRunThrowStart()
    {
        // Faces the base and starts running. The immediate update may already throw if the
        // receiver is near that base.
        m_AIPlayer.LookAt(m_v3TargetPos, false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
        UpdateRunThrowStart();
    }

    //! AI RunThrow 상태 진입시
    private void OnEnterRunThrow()
    {
    }

    private void OnEnterTCatchWait()
    {
        // The thrower may be unset here, so turning toward it is guarded.
        if (m_TargetPlayer != null)
            m_AIPlayer.LookAt(m_TargetPlayer, false);
    }
    //! AI TrownCatch 상태 진입시
    private void OnEnterTCatchCast()
    {
        if (m_TargetPlayer != null)
          m_AIPlayer.LookAt(m_TargetPlayer, false);

        // After turning toward the thrower, the cast chains straight into eAAS_TCATCH.
        SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
    }

    //! AI ThrowCatch 상태 진입시
    private void OnEnterTCatch()
    {
        if (m_TargetPlayer != null)
            m_AIPlayer.LookAt(m_TargetPlayer, false);

        // Seeds the sweep from the thrown ball's position, and clears the manager's to-throw
        // player because the throw is now in flight toward this player.
        GameObject go = GlobalData.GetThrowBall2();
        if (go != null)
            m_v3PrevBallPos = go.transform.position;

        m_AIPlayer.GetAIManager().ClearToThrowPlayer();

        m_bCatchReady = false;
        UpdateTCatch();
    }

    //! AI TagCast 상태 진입시
    private void OnEnterTagCast()
    {
        // GetTargetPlayer must be set, which InitTagCast does. Catchers use the blocking motion
        // and other fielders use the base tag.
        m_AIPlayer.LookAt(GetTargetPlayer().GetGameObject().transform.position, false);
        if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA);
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA);
        }
    }

    //! AI Tag 상태 진입시
    private void OnEnterTag()
    {
        UpdateTag();
    }

    //! AI TagEnd 상태 진입시
    private void OnEnterTagEnd()
    {
    }

    //! AI Run 상태 진입시
    private void OnEnterRun()
    {
    }

    //! 러너 홀드할 경우 진입시
    private void OnEnterRunnerHold()
    {
        // The hold motion is picked by the runner's base role; a role other than first, second or
        // third plays nothing.
        switch (GetTargetPlayer().GetBaseRole())
        {
            case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B);
                break;
            case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B);
                break;
            case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B);
                break;
        }
    }

    //! 홈런경우 
    private void OnEnterByHomeRun()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
        m_AIPlayer.LookAt(Vector3.zero, false);
    }

    private void OnEnterHustlePlay()
    {
        // Shifts the player 2 units along its facing, then slides toward the side given by the
        // sign of the start-to-target angle, the same rule UpdatePosMove uses to time the slide.
        m_AIPlayer.SetPosition(m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2f);

        if (PhysicsUtil.XZNormalAngle(m_v3StartPos, m_v3TargetPos) > 0)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA);
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA);
        }
    }

    //! GM Start 상태 진입시
    private void OnEnterGMStart()
    {
        m_Timer.Active = true;       

        BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
        Vector3 collisionPos = Vector3.zero;
        Vector3 fixCollisionPos = Vector3.zero;
        float time = 0f;
        float timing = 0f;

        // Asks the player whether a ground ball can be met mid-path. timing is the ball's time at
        // that meeting point, and m_fRandomTime becomes how long to wait before acting.
        DEFENDER_CATCH_TYPE eType = m_AIPlayer.CheckMiddleCatchingGroundBall(ballPhy, out fixCollisionPos, out collisionPos, out time, out timing);
        if(eType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE)
        {
            Vector3 v3GroundBallCollisionPos = ballPhy.GetPosition(timing);
            Vector3 v3PlayerPos = m_AIPlayer.GetPosition();
            float fDist = Vector3.Distance(v3GroundBallCollisionPos, v3PlayerPos);
            // Within 1 unit of the meeting point the enum is 0 with a 0.16 s lead. Farther away
            // the angle's sign picks enum 1 or 2 with a 0.3 s lead. Example: timing 1.0 with the
            // ball 2 units to one side waits 0.7 s.
            if (fDist < 1f)
            {
                SetEnumParameter(0);
                m_fRandomTime = timing - 0.16f;
            }
            else
            {
                float fAngle = PhysicsUtil.XZNormalAngle(v3PlayerPos, v3GroundBallCollisionPos);
                if(fAngle > 0)
                {
                    SetEnumParameter(1);
                    m_fRandomTime = timing - 0.3f;
                }
                else
                {
                    SetEnumParameter(2);
                    m_fRandomTime = timing - 0.3f;
                }       
            }            
        }
        else if(eType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH || eType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL)
        {
            Vector3 v3GroundBallCollisionPos = ballPhy.GetPosition(timing);
            Vector3 v3PlayerPos = m_AIPlayer.GetPosition();
            float fAngle = PhysicsUtil.XZNormalAngle(v3PlayerPos, v3GroundBallCollisionPos);
            if (fAngle > 0)
            {
                SetEnumParameter(1);
            }
            else
            {
                SetEnumParameter(2);
            }

            m_v3TargetPos = v3GroundBallCollisionPos;
            m_v3StartPos = ballPhy.GetPosition();
            m_fRandomTime = timing - 0.4f;
        }        
        else
        {
            // Any other catch type acts on the first update, because a zero wait is already
            // reached.
            m_fRandomTime = 0f;
        }
    }

    //! GM Action 상태 진입시
    private void OnEnterGMAction()
    {
        GameObject go = GlobalData.GetSMHitBall();
        if (go != null)
            m_v3PrevBallPos = go.transform.position;

        // The stored enum picks the line-drive motion, and diving statuses reuse the diving cast
        // instead. An enum with no case plays nothing.
        BALL_GM_TYPE eType = (BALL_GM_TYPE)m_iEnumParam;
        if (m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE)
        {
            switch (eType)
            {
                case BALL_GM_TYPE.eBGT_CENTER:
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_CA);
                    break;
                case BALL_GM_TYPE.eBGT_LEFT:
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_CA);
                    break;
                case BALL_GM_TYPE.eBGT_RIGHT:
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_CA);
                    break;
            }
        }
        else if (m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING || m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING_FAIL)
        {
            // m_fReachTime becomes the 0.35 s diving window that UpdateDivingCatch compares
            // against m_Timer.Time.
            m_fReachTime = 0.35f;
            m_Timer.Active = true;
            OnEnterDivingCatchCast();
        }
    }

    /**
    \brief
    SliderCatchCast 상태 진입시
    \return void
    */
    private void OnEnterDivingCatchCast()
    {
        // Clears the catch error flag before the catch is resolved. UpdateDivingCatch sets it from
        // the catch result.
        m_AIPlayer.m_bCatchError = false;
        BALL_GM_TYPE eType = (BALL_GM_TYPE)m_iEnumParam;
        switch (eType)
        {
            case BALL_GM_TYPE.eBGT_CENTER:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_CA);
                break;
            case BALL_GM_TYPE.eBGT_LEFT:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA);
                break;
            case BALL_GM_TYPE.eBGT_RIGHT:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA);
                break;
        }
        // The diving state has no entry handler. UpdateDivingCatch resolves the catch once the
        // window has passed.
        SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH);
    }

    /**
    \brief
    JUMPCatchCast 상태 진입시
    \return void
    */
    private void OnEnterJumpCatchCast()
    {
        m_AIPlayer.m_bCatchError = false;
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_CA);
        SetActionStatus(AI_ACTION_STATUS.eAAS_JUMPCATCH);
    }

    /**
    \brief
    AI 상태 나가기
    \param
    aiStatus AIStatus
    \return void
    */
    private void OnExitAIStatus(AI_ACTION_STATUS aiStatus)
    {
        // Only leaving MoveWait dispatches a handler, and that handler is empty, so leaving any
        // state has no side effects.
        switch (aiStatus)
        {
            case AI_ACTION_STATUS.eAAS_MOVE_WAIT:
                OnExitMoveWait();
                break;
            case AI_ACTION_STATUS.eAAS_TRACE_MOVE:
                break;
            case AI_ACTION_STATUS.eAAS_POS_MOVE:
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_CAST:
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH:
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_WAIT:
                break;            
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
                break;
            case AI_ACTION_STATUS.eAAS_THROW_CALC:
                break;
            case AI_ACTION_STATUS.eAAS_THROW:
                break;
            case AI_ACTION_STATUS.eAAS_POSITION_REACH:
                break;
            case AI_ACTION_STATUS.eAAS_WAIT:
                break;                
        }
    }

    //! AI MoveWait 상태 나갈시
    private void OnExitMoveWait()
    {
    }

    //! AI Move 상태 나갈시
    private void OnExitMove()
    {
    }

    //! AI CatchCast 상태 나갈시
    private void OnExitCatchCast()
    {        
    }

    //! AI Catch 상태 나갈시
    private void OnExitCatch()
    {
    }

    //! AI CatchWait 상태 나갈시
    private void OnExitCatchWait()
    {
    }

    //! AI Catchmove 상태 나갈시
    private void OnExitCatchMove()
    {
    }

    //! AI ThrowCalc 상태 나갈시
    private void OnExitThrowCalc()
    {
    }

    //! AI Throw 상태 나갈시
    private void OnExitThrow()
    {
    }

    //! AI OnExitPositionReach 상태 나갈시
    private void OnExitPositionReach()
    {   
    }

    //! AI OnExitWait 상태 나갈시
    private void OnExitWait()
    {
    }

    /**
    \brief
    수비수 AI 상태2를 설정한다
    \param
    aiStatus AI 상태2
    \return void
    */
    public void ActiveAIStatus(AI_STATUS2 aiStatus)
    {
        // Ground-middle, hustle-defence and ground-diving statuses start the GM sequence.
        // Everything else is routed by fielding role, and a catcher during a steal goes straight
        // to MoveWait.
        m_AIStatus2 = aiStatus;        
       
        if (m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE || m_AIStatus2 == AI_STATUS2.eAS2_HUSTLE_DEFENSE || m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING || m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING_FAIL)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_GM_START);
        }
        else
        {            
            switch (m_AIPlayer.GetAIRole())
            {
                case AIPLAYER_ROLE.eAPR_CATCHER:
                    if (m_AIPlayer.GetAIManager().GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS)
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
                    }
                    else
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_CATCHER_WAIT);
                    }
                    break;
                case AIPLAYER_ROLE.eAPR_PITCHER:
                    SetActionStatus(AI_ACTION_STATUS.eAAS_PITCHER_WAIT);
                    break;
                default:
                    SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
                    break;
            }
        }
    }

    public override void UpdateWithMotion()
    {
        // The timer advances before dispatch, so each update sees elapsed time including this
        // frame. States not listed, such as eAAS_THROW or eAAS_TCATCH_WAIT, do no per-frame work
        // and change only through callbacks or outside calls.
        m_Timer.Time += Time.deltaTime;

        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_READY_START)
        {
            UpdateDefenseReadyStart();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_CATCHER_WAIT)
        {
            UpdateCatcherWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_PITCHER_WAIT)
        {
            UpdatePitcherWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_MOVE_WAIT)
        {
            UpdateMoveWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TRACE_MOVE)
        {
            UpdateTraceMove();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_POS_MOVE)
        {
            UpdatePosMove();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_WAIT)
        {
            UpdateHCatchWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH)
        {
            UpdateHCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_DIVINGCATCH)
        {
            UpdateDivingCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_JUMPCATCH)
        {
            UpdateJumpCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE ||
            m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_CA ||
            m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC ||
            m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_DE)
        {
            UpdateHCatchMove();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TCATCH)
        {
            UpdateTCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_RUN_THROW_START)
        {
            UpdateRunThrowStart();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_WAIT)
        {
            UpateWait();
        } 
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TAG)
        {
            UpdateTag();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_RUN)
        {
             UpdateRun();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_START)
        {
            UpdateGMStart();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_ACTION)
        {
            UpdateGMAction();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_THROWERROR_TRACE)
        {
            UpdateThrowErrorTraceRun();
        }
    }

    /**
    \brief
    캐릭터 모션이 Complete되어 불림
    \param
    motion 모션
    \return void
    */
    public override void OnMotionCompelete(PLAYER_MOTION_TYPE motion)
    {
    }

    /**
    \brief
    캐릭터가 송구 모션을 했을때 호출됨
    \param
    motionType 모션
    \return void
    */
    public void PCMotionThrow(PLAYER_MOTION_TYPE motionType)
    {
        // The ball is released before the return animation is picked, so OnThrow runs while the
        // throwing motion is still current. Throw motions not listed get no return animation.
        OnThrow();
        switch (motionType)
        {
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN);
                break;
        }
    }    

    /// <summary>
    /// Called when a catch motion reaches its accept point. The current state decides whether to
    /// only turn, to play the DE follow-up, or also to start the throw decision.
    /// </summary>
    public void PCMotionCatchAC(PLAYER_MOTION_TYPE motionType)
    {        
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_TAG_CAST:
                break;
            case AI_ACTION_STATUS.eAAS_THROW:
                // During a throw the callback only turns the player toward the throw target.
                m_AIPlayer.LookAt(GetTargetPos(), true);
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_DE:
                CalcDelayMotion(motionType);
                // After a held catch the DE motion starts and the throw decision begins at once.
                InitThrowCalc();
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
                CalcDelayMotion(motionType);
                break;
            default:
                AIPlayerManager mgr = m_AIPlayer.GetAIManager();
                // In any state not listed, the DE follow-up plays only outside batter scenes.
                if (mgr.m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER)
                {
                    CalcDelayMotion(motionType);
                }
                break;
        }
    }

    /// <summary>
    /// Maps each fielder catch AC motion to its DE counterpart. Unlisted motions play nothing, so
    /// the caller's pose stays as it is.
    /// </summary>
    private void CalcDelayMotion(PLAYER_MOTION_TYPE motion)
    {
        switch (motion)
        {
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                break;
            
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE);
                break;
        }
    }

    /// <summary>
    /// Called when a catch motion finishes its DE part. Every call first sets the throw-wait pose,
    /// and the current state then decides whether a throw motion, a cancel or the throw decision
    /// replaces it.
    /// </summary>
    public void PCMotionCatchDE(PLAYER_MOTION_TYPE motionType)
    {        
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT);
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_THROW:
            case AI_ACTION_STATUS.eAAS_RUN_THROW:
                // Distance is measured to the target on the ground plane and picks the throw band
                // in CalcThrowMotion.
                Vector3 v3TargetPos = new Vector3(m_v3TargetPos.x, 0f, m_v3TargetPos.z);
                float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, v3TargetPos);
                MotionEvent me = m_AIPlayer.GetMotionEvent();
                CalcThrowMotion(me, fDist);
                break;
            case AI_ACTION_STATUS.eAAS_WAIT:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT_CANCEL);
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
            case AI_ACTION_STATUS.eAAS_HCATCH_DE:
                InitThrowCalc();
                break;
        }
    }

    //! AI MoveWait 상태 업데이트    
    private void UpdateMoveWait()
    {
        // Waits out the reaction delay, then runs after the ball or to a position depending on
        // m_bBallTrace.
        if (m_Timer.Time >= m_fCalcReactionTime)
        {
            if (m_bBallTrace)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_TRACE_MOVE);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
                SetActionStatus(AI_ACTION_STATUS.eAAS_POS_MOVE);
            }
        }
    }

    //! 땅볼 타입 갱신 체크
    private void UpdateGroundBallTraceCheck()
    {
        // Used by ground-style traces while they run: the catch starts only once the ball is close
        // and has landed.
        BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;

        Vector3 v3BallPos = ballPhy.gameObject.transform.position;
        float distance = Vector3.Distance(playerPos, v3BallPos);
        // The catch begins when the ball is within jump-catch height plus 0.5 of the player and
        // the ball physics reports an impact. CatchRun_CheckAngle picks the run catch motion
        // first.
        float fJumbCatchH = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
        if (fJumbCatchH > distance && ballPhy.IsImpacted())
        {
            CatchRun_CheckAngle();
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
        }
    }

    //! JUMP 캐치 트레이스 여부 판단
    private void UpdateJumpTraceCheck()
    {
        // Time left before arrival; the jump starts once fewer than 0.35 s remain. Example: reach
        // 2.0 with the timer at 1.7 leaves 0.3, so the jump cast begins and m_fReachTime is reused
        // as a 0.1 s catch window.
        float time = m_fReachTime - m_Timer.Time;
        if (0.35f > time)
        {
            m_fReachTime = 0.1f;
            m_Timer.Active = true;
            m_AIPlayer.LookAt(Vector3.zero, true);
            SetActionStatus(AI_ACTION_STATUS.eAAS_JUMPCATCH_CAST);
        }
    }

    //! 다이빙 캐치 트레이스 여부 판단
    private void UpdateDivingTraceCheck()
    {
        // The dive starts once fewer than 0.55 s remain to arrival. Fly balls dive straight (enum
        // 0) when the angle to the target is beyond ±150 degrees, and otherwise the angle's sign
        // picks the side. OnEnterDivingCatchCast later reads the enum as a BALL_GM_TYPE.
        Vector3 v3StartPos = m_AIPlayer.GetGameObject().transform.position;
        float time = m_fReachTime - m_Timer.Time;
        if (0.55f > time)
        {
            float fAngle = PhysicsUtil.XZNormalAngle(v3StartPos, m_v3TargetPos);
            if (m_AIPlayer.m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS)
            {

                if (fAngle > 150f || fAngle < -150f)
                {
                    SetEnumParameter(0);
                }
                else if (fAngle > 0f)
                {
                    SetEnumParameter(1);
                }
                else
                {
                    SetEnumParameter(2);
                }                
            }
            else
            {
                if (fAngle > 0f)
                {
                    SetEnumParameter(1);
                }
                else
                {
                    SetEnumParameter(2);
                }
            }
            
            // m_fReachTime becomes the 0.4 s window that UpdateDivingCatch compares against the
            // timer.
            m_fReachTime = 0.4f;
            m_Timer.Active = true;
            SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH_CAST);
        }
    }

    //! 플라이볼 아래로의 이동인경우
    private void UpdateFlyBallUnderTraceCheck()
    {
        // Fly middle and fly under traces slow into the catch-move state once they are close to
        // the landing point.
        Vector3 v3PlayerPos = m_AIPlayer.GetGameObject().transform.position;
        float fDist = Vector3.Distance(v3PlayerPos, m_v3TargetPos);
        // Within 5 units of the target the state switches to eAAS_HCATCH_MOVE without touching
        // start, target or timer, so UpdateHCatchMove continues along the same line.
        if (fDist < 5f)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE);            
        } 
    }

    //! AI TraceMove 상태 업데이트
    private void UpdateTraceMove()
    {
        // Movement is a closed-form interpolation from the start rather than an accumulated step.
        // Example: start (0,0,0), target (0,0,20), speed 10 and timer 0.5 put the player at
        // (0,0,5).
        if (m_fReachTime >= m_Timer.Time)
        {
            Vector3 dir = m_v3TargetPos - m_v3StartPos;
            dir.Normalize();
            Vector3 playerPos = m_v3StartPos + dir * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(playerPos);


            if (m_bCheckTurnFace == true)
            {
                Vector3 v3PlayerPosition = m_AIPlayer.GetGameObject().transform.position;
                float fPlayerDist = Vector3.Distance(m_v3TargetPos, v3PlayerPosition);

                // Once the player is farther from the target than the ball is, the look-back run
                // is swapped for the matching plain run, slow or fast, and the check stops.
                float fBallDist = Vector3.Distance(m_v3TargetPos, GlobalData.GetSMHitBall().transform.position);

                if (fPlayerDist > fBallDist)
                {
                    if (m_AIPlayer.Player_Motion_Type == PLAYER_MOTION_TYPE.ePMT_D_L_MOVE_SLOW_LOOK_L ||
                        m_AIPlayer.Player_Motion_Type == PLAYER_MOTION_TYPE.ePMT_D_L_MOVE_SLOW_LOOK_R)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_SLOW);
                    }
                    else if (m_AIPlayer.Player_Motion_Type == PLAYER_MOTION_TYPE.ePMT_D_L_MOVE_FAST_LOOK_L ||
                        m_AIPlayer.Player_Motion_Type == PLAYER_MOTION_TYPE.ePMT_D_L_MOVE_FAST_LOOK_R)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
                    }


                    m_bCheckTurnFace = false;
                }
            }



            // Each trace status has its own early exit from the run. Ground-style traces start
            // catching near a landed ball, diving and jump traces start their cast near arrival,
            // and fly middle and under traces slow into HCATCH_MOVE.
            switch (m_AIStatus2)
            {
                case AI_STATUS2.eAS2_FLY_OVER_TRACE:                
                case AI_STATUS2.eAS2_MIDDLE_TRACE:
                case AI_STATUS2.eAS2_GROUND_TRACE:
                case AI_STATUS2.eAS2_FOLLOW_TRACE:
                    UpdateGroundBallTraceCheck();
                    break;                
                case AI_STATUS2.eAS2_DIVING_TRACE:
                case AI_STATUS2.eAS2_DIVING_FAIL_TRACE:
                    UpdateDivingTraceCheck();
                    break;
                case AI_STATUS2.eAS2_JUMP_TRACE:
                case AI_STATUS2.eAS2_JUMP_FAIL_TRACE:
                    UpdateJumpTraceCheck();
                    break;
                case AI_STATUS2.eAS2_FLY_MIDDLE_TRACE:
                case AI_STATUS2.eAS2_FLY_UNDER_TRACE:
                    UpdateFlyBallUnderTraceCheck();
                    break;
            }
        }
        else
        {
            // After the reach time the player snaps to the target. Without ball physics it stays
            // in TRACE_MOVE and retries on the next frame.
            m_AIPlayer.SetPosition(m_v3TargetPos);
            
            BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
            if (ballPhy == null)
            {
                return;
            }
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CALC);
        }
    }

    //! AI Run 상태 업데이트
    private void UpdateRun()
    {
        // Same straight-line interpolation as TraceMove. On arrival a walk ends in the plain wait
        // motion, and every run type settles into eAAS_WAIT.
        if(m_fReachTime >m_Timer.Time)
        {
            Vector3 dir = m_v3TargetPos - m_v3StartPos;
            dir.Normalize();
            Vector3 playerPos = m_v3StartPos + dir * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(playerPos);
        }
        else
        {
            AI_RUN_TYPE runType = (AI_RUN_TYPE)m_iEnumParam;
            if (runType == AI_RUN_TYPE.eART_WALK)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
            }

            m_AIPlayer.SetPosition(m_v3TargetPos);
            SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
        }
    }

    //! AI ThrowError 상태 업데이트
    private void UpdateThrowErrorTraceRun()
    {
        // Chases the point a missed throw was aimed at, along the line set up by
        // InitTraceThrowErrorBall.
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 dir = m_v3TargetPos - m_v3StartPos;
            dir.Normalize();
            Vector3 playerPos = m_v3StartPos + dir * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(playerPos);
        }
        else
        {
            // TCATCH_WAIT is set first because OnPrepareRecieve only moves into TCATCH from
            // TCATCH_WAIT.
            SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
            OnPrepareRecieve(m_ThrowErrorBall);
        }
    }

    //! AI Tag 상태 업데이트
    private void UpdateTag()
    {
        Vector3 runnerPos = m_AIPlayer.GetGameObject().transform.position;
        // With a tag possible within 0.2, a runner who already reached base is safe and the tag
        // motion closes; otherwise the runner is tagged out. Outside tag range a runner reaching
        // base is also safe, and while neither holds the state stays in eAAS_TAG.
        if (m_AIPlayer.m_AIManager.GetTagOutPossibleRunner(runnerPos, m_TargetPlayer, 0.2f))
        {
            if (m_TargetPlayer.IsBaseReach())
            {
                // A safe call holds user control for 1.4 s, and a tag out holds it for 2.1 s.
                m_AIPlayer.m_AIManager.m_HDLSceneManager.OnEnterUserControlWait(1.4f); 
                
                MotionEvent me = m_AIPlayer.GetMotionEvent();
                if (me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
                }

                m_AIPlayer.m_AIManager.m_HDLSceneManager.ShowSafeUI();
                m_AIPlayer.m_AIManager.JudgePlay(m_AIPlayer);
                SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_END);
            }
            else
            {
                m_TargetPlayer.SetTag(true);
                m_AIPlayer.m_AIManager.m_HDLSceneManager.OnEnterUserControlWait(2.1f);
                m_AIPlayer.ReportJudge(AI_REPORT.eAR_RUNNER_TAG);                                
                SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_END);
            }
        }
        else if (m_TargetPlayer.IsBaseReach())
        {
            m_AIPlayer.m_AIManager.m_HDLSceneManager.OnEnterUserControlWait(1.4f);

            MotionEvent me = m_AIPlayer.GetMotionEvent();
            if (me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
            }

            m_AIPlayer.m_AIManager.m_HDLSceneManager.ShowSafeUI();
            m_AIPlayer.m_AIManager.JudgePlay(m_AIPlayer);
            SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_END);
        }
    }

    bool BasePlayerReach()
    {        
        // Marks the base as covered for every caller, but only the player holding the ball reports
        // a base reach and changes state. Others return false, and ProcessPositionReach carries
        // on.
        m_AIPlayer.SetBaseReach(true);
        if (GlobalData.GetAttachedPlayer() == m_AIPlayer)
        {
            m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_REACH);
            AIPlayerManager mgr = m_AIPlayer.GetAIManager();
            PLAY_SCENE_TYPE ePlayType = mgr.m_HDLSceneManager.m_PlayType;
            // In batter scenes the AI looks for the next throw and, with no receiver, plays the
            // force tag and waits; this path returns before the input request. In other scenes the
            // player waits with a force-tag pose chosen by whether runners remain.
            if (ePlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                bool bR = SearchThrowPlayer();
                if (bR == false)
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG_1);
                }
                return true;
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);

                if (mgr.m_BaseRunnerManager.IsEmptyRunner())
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG_1);
                else
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG);

            }

            // Reached only outside batter scenes. User input is requested once, guarded by the
            // input-wait flag.
            if (m_AIPlayer.IsInputWait() == false)
            {
                mgr.m_HDLSceneManager.OnEnterUserControlWait(0);
                m_AIPlayer.SetInputWait(true);
            }

            return true;
        }
        return false;
    }

    /**
    \brief
    위치 도착시 처리
    \return void
    */
    public void ProcessPositionReach()
    {
        // Base players come first. The ball holder with a runner heading to this base starts a
        // tag, and otherwise BasePlayerReach may settle the play.
        if (GameRule.IsBasePlayer(m_AIPlayer.GetBaseRole()))
        {
            AIPlayer aiRunner = null;
            AIPlayerManager mgr = m_AIPlayer.GetAIManager();
            if (GlobalData.GetAttachedPlayer() == m_AIPlayer && mgr.m_BaseRunnerManager.IsRunningPlayer(m_AIPlayer.GetBaseRole(), out aiRunner))
            {                                
                InitTagCast(aiRunner);
                return;
            }
            else if(BasePlayerReach())
            {
                return;
            }
        }

        // A pending receive turns toward the thrower and waits for the ball, or goes straight to
        // catching if a thrown ball already exists.
        if (m_AIPlayer.IsReceivePlayer())
        {
            Vector3 v3ThrowPosition = m_AIPlayer.GetThrowPlayer().GetGameObject().transform.position;
            // The thrower's position is read before the receive flag is cleared, and
            // GetThrowPlayer is read again below to set the target player.
            m_AIPlayer.SetReceivePlayer(false, null);
            m_AIPlayer.LookAt(v3ThrowPosition, false);
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
            SetTargetPlayer(m_AIPlayer.GetThrowPlayer());

            if (GlobalData.GetThrowBall2() == null)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
            }
        }
        else
        {
            AIPlayer aiRunner = null;
            AIPlayerManager mgr = m_AIPlayer.GetAIManager();
            if (GlobalData.GetAttachedPlayer() == m_AIPlayer && mgr.m_BaseRunnerManager.IsRunningPlayer(m_AIPlayer.GetBaseRole(), out aiRunner))
            {               
                InitTagCast(aiRunner);
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
            }
        }
    }
    
    /**
    \brief
    일반 공을 캐치처리
    \param
    catchRange 캐치 거리
    \param 
    ballDist 공간의 거리
    \param
    ballPos 공 위치
    \return bool
    */
    private bool ProcessHCatch(float catchRange, float ballDist, Vector3 ballPos, bool bForce = false, float fBallSpeed = 0f)
    {
        // Catches when the ball is in range or bForce is set. Fly and middle-fly balls report a
        // fly catch. Ground balls caught in a dive, outside a follow trace, roll for a dive error
        // against the fielder's defence stat, using the under-speed or over-speed table by ball
        // speed.
        if (catchRange > ballDist || bForce == true)
        {
            AIPlayerManager mgr = m_AIPlayer.GetAIManager();
            if (mgr.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS || 
                mgr.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
                m_AIPlayer.ReportJudge(AI_REPORT.eAR_FLY_CATCH);
            else if (mgr.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS
                && m_AIStatus2 != AI_STATUS2.eAS2_FOLLOW_TRACE
                && m_ActionStatus == AI_ACTION_STATUS.eAAS_DIVINGCATCH)
            {
                AIErrorDataReader aed = GlobalData.GetLevelManager().m_AIErrorData;
                AIConstantsDataReader acd = GlobalData.GetLevelManager().m_AIConstantsData;

                bool bForDiveCatchError = fBallSpeed < acd.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_BALL_SPEED) ? aed.isSuccess(m_AIPlayer.m_AIPlayerData.CommonDefence(false), AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE0_MIN, AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE1_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE2_MIN, AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE3_MIN, AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE4_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE0_YES, AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE1_YES, AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE2_YES, AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE3_YES,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE4_YES)
                    : aed.isSuccess(m_AIPlayer.m_AIPlayerData.CommonDefence(false), AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE0_MIN, AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE1_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE2_MIN, AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE3_MIN, AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE4_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE0_YES, AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE1_YES, AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE2_YES, AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE3_YES,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE4_YES);

                // On a dive error the ball is replaced. A new ball starts at the position 0.05 s
                // ahead on the old path, with its left-right angle pushed further the same way by
                // up to 10 degrees. Example: -20 gives fPlus -1 and a new angle between -30 and
                // -20. Returning false makes the caller record a catch error.
                if (bForDiveCatchError)
                {
                    BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
                    Vector3 v3Pos = ballPhy.GetPosition(ballPhy.GetActionTime() + 0.05f);
                    float fLRDegree = ballPhy.GetLRDegree();
                    float fPlus = fLRDegree == 0 ? 0 : fLRDegree / Mathf.Abs(fLRDegree); // +- 판단 식
                    fLRDegree = fLRDegree + fPlus * Random.Range(0f, 10f);
                    GlobalData.DestroyAllBall();
                    GlobalData.MakeSMBall(v3Pos, Random.Range(10f, 40f), fLRDegree, Random.Range(10f, 100f), m_AIPlayer.m_AIManager.m_HDLSceneManager);

                    return false;
                }
            }

            // Diving and jump catches get the hustle commentary, and all other catches get the
            // normal catch call.
            if (m_ActionStatus == AI_ACTION_STATUS.eAAS_DIVINGCATCH || m_ActionStatus == AI_ACTION_STATUS.eAAS_JUMPCATCH)
                mgr.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HUSTLE_DEF, false, null);
            else
                mgr.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BALL_CATCH_BY_DEF, false, null);

            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_DEFENCECATCH);
            // The catch ends with the ball attached to the glove on the hand chosen by
            // IsLeftDepender.
            m_AIPlayer.CatchHitBall();
            GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());            
            return true;
        }
        return false;
    }

    private void ProcessAfterCatch(Vector3 ballPos)
    {
        MotionEvent me = m_AIPlayer.GetMotionEvent();
        
        // Run catches keep their motion, the three catch-cast poses advance to their AC motions,
        // and anything else picks an AC by ball height. Every path then enters eAAS_HCATCH_DE.
        switch (me.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:                
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC:            
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC:
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC);
                break;
            default:
                m_AIPlayer.PlayAnimation(CalcCatchMotion(ballPos));
                break;
        }        
        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_DE);
    }

    //! AI JumpCatch 상태 업데이트
    private void UpdateJumpCatch()
    {
        // 타임 넘어가면 공 체크
        if (m_fReachTime < m_Timer.Time)
        {
            // After the jump window, a jump trace forces a catch at the last known ball position
            // and a fail trace only lands. Both end in the stand-up state.
            if (m_AIStatus2 == AI_STATUS2.eAS2_JUMP_TRACE)
            {
                Vector3 ballPos = m_v3PrevBallPos;
                ProcessHCatch(0, 0, ballPos, true);
                SetActionStatus(AI_ACTION_STATUS.eAAS_JUMPCATCH_STAND);
            }
            else if (m_AIStatus2 == AI_STATUS2.eAS2_JUMP_FAIL_TRACE)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_JUMPCATCH_STAND);
            }
        }
        
    }

    //! AI DivingCatch 상태 업데이트
    private void UpdateDivingCatch()
    {
        // 타임 넘어가면 공 체크
        if (m_fReachTime < m_Timer.Time)
        {
            if (m_AIStatus2 == AI_STATUS2.eAS2_DIVING_TRACE || m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING)
            {
                BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
                Vector3 pos = ballPhy.GetPosition();
                // Average ball speed since the hit: straight-line distance from the start over
                // elapsed action time, or 0 when no time has passed. Example: 30 units after 1.5 s
                // gives 20.
                float fDist = Vector3.Distance(ballPhy.GetStartPos(), pos);
                float fTime = ballPhy.GetActionTime();
                float fSpeed = fTime > 0 ? fDist / fTime : 0;

                Vector3 ballPos = m_v3PrevBallPos;
                // The forced catch returns false only on a dive error, so m_bCatchError records
                // that error.
                m_AIPlayer.m_bCatchError = !ProcessHCatch(0, 0, ballPos, true, fSpeed);

                SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND);
            }
            else if (m_AIStatus2 == AI_STATUS2.eAS2_DIVING_FAIL_TRACE || m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING_FAIL)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND);
            }
        }
    }

    //! AI HCatch 상태 업데이트
    private void UpdateHCatch()
    {
        // Nothing happens until a hit ball exists.
        GameObject ballObj = GlobalData.GetSMHitBall();
        if (ballObj == null)
        {
            return;
        }

        BallPhysics3 ballPhy = GlobalData.GetBallPhysic();

        Vector3 ballPos = ballObj.transform.position;
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        
        float fJumpCatchH = m_AIPlayer.GetJumpCatchHeight();
        float fDist = Vector3.Distance(m_v3PrevBallPos, ballPos);
        float fFlyTime = ballPhy.GetActionTime();
        
        // If the ball moved farther this frame than the jump height, points every 0.1 units along
        // the segment from the previous position are tested. Example: a 3-unit move with jump
        // height 2 tests about 29 points. A shorter move tests only the current position, with the
        // range widened by 0.5.
        if (fJumpCatchH < fDist)
        {
            Vector3 dir = ballPos - m_v3PrevBallPos;
            for (float f = 0.1f; f < fDist; f += 0.1f)
            {
                Vector3 v3ChackPos = m_v3PrevBallPos + Vector3.Normalize(dir) * f;
                float fBallDist = Vector3.Distance(playerPos, v3ChackPos);
                if (ProcessHCatch(fJumpCatchH, fBallDist, v3ChackPos))
                {
                    ProcessAfterCatch(v3ChackPos);
                    return;
                }
            }
        }
        else
        {
            float fBallDist = Vector3.Distance(playerPos, ballPos);
            fJumpCatchH = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
            if (ProcessHCatch(fJumpCatchH, fBallDist, ballPos))
            {
                ProcessAfterCatch(ballPos);
                return;
            }
        }
        // Stored only when no catch happened, because every catch returns above.
        m_v3PrevBallPos = ballPos;

        // Past the time set by SetBallCatchTime the catch is forced at this frame's ball position,
        // and that position also picks the catch motion.
        if (fFlyTime > m_fBallCatchTime)
        {
            Debug.LogWarning("강제 캐치!" + fFlyTime.ToString());
            Vector3 destPos = m_v3PrevBallPos;
            float fBallDist = Vector3.Distance(playerPos, destPos);
            if (ProcessHCatch(fJumpCatchH, fBallDist, destPos, true))
            {
                ProcessAfterCatch(destPos);
                return;
            }
        } 

        // Stall guard: the first frame the ball is seen impacted starts the count. Every 8 s after
        // that without a catch, the manager forces the runners on and the count restarts.
        if (ballPhy.IsImpacted())
        {
            if (m_bCatchReady == true)
            {
                if (m_Timer.Time > 8f)
                {
                    m_Timer.Time = 0f;
                    Debug.LogWarning(" 잡을수가 없어서 스킵~");
                    m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();
                }
            }
            else
            {
                m_bCatchReady = true;
                m_Timer.Time = 0f;
            }

        }
    }

    /**
    \brief
    AI HCatchMoveCA 상태 업데이트
    \return void
    */
    void CheckHCatchMoveCA()
    {
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;

        // fBallDist starts as the distance to the target; ground traces replace it with the
        // distance to the live ball.
        float fBallDist = Vector3.Distance(m_v3TargetPos, playerPos);
        switch (m_AIStatus2)
        {
            case AI_STATUS2.eAS2_GROUND_TRACE:
                BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
                fBallDist = Vector3.Distance(ballPhy.gameObject.transform.position, playerPos);
                // Within 2.38 of a ground ball, a rolling ball picks a run catch by angle. For a
                // bouncing ball, ballZ holds its height: above 1.2 it plays RUN6_AC, lower it
                // picks by angle. Both enter HCATCH_MOVE_AC, whose sweep makes the actual catch.
                if (fBallDist <= 2.38f)
                {
                    BallRollItem2 roll = null;
                    if (ballPhy.CheckBallisRoll(out roll))
                    {
                        CatchRun_CheckAngle();                                                
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                    }
                    else
                    {
                        float ballZ = ballPhy.gameObject.transform.position.y;
                        if (ballZ > 1.2f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC);
                        }
                        else
                        {
                            CatchRun_CheckAngle();
                        }
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                    }
                }
                break;
            case AI_STATUS2.eAS2_FLY_UNDER_TRACE:
                // A point 5 units ahead gives the player's facing angle. Beyond ±30 degrees the
                // RUN6_AC timing is used, and otherwise RUN4_AC.
                Vector3 dest = playerPos + m_AIPlayer.GetGameObject().transform.forward * 5f;
                BallPhysics3 flyBallPhy = GlobalData.GetBallPhysic();

                float fAngle = PhysicsUtil.XZNormalAngle(playerPos, dest);

                float fAnimationTime = 0f;
                float fArriveTimeRemain = 0f;

                if (fAngle > 30f || fAngle < -30f)
                {
                    fAnimationTime = m_AIPlayer.GetMotionTime(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC);
                    // Time left before the catch motion must begin: impact time minus motion
                    // length minus elapsed flight. Example: impact at 3.0 s, a 0.8 s motion and
                    // 2.3 s of flight give -0.1, so the motion starts now and the player snaps to
                    // the target.
                    fArriveTimeRemain = flyBallPhy.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) -
                        fAnimationTime - flyBallPhy.GetActionTime();

                    if (fArriveTimeRemain <= 0.0f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                    }
                    else if (fBallDist <= 1.64f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                    }
                }
                else
                {
                    fAnimationTime = m_AIPlayer.GetMotionTime(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC);
                    fArriveTimeRemain = flyBallPhy.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) -
                        fAnimationTime - flyBallPhy.GetActionTime();

                    if (fArriveTimeRemain <= 0.0f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                    }
                }
                break;
            case AI_STATUS2.eAS2_FLY_MIDDLE_TRACE:
                // A fly middle trace starts RUN5_AC and snaps to the target once within 1.67 of
                // it.
                if (fBallDist <= 1.67f)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC);
                    m_AIPlayer.SetPosition(m_v3TargetPos);
                    SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                }
                break;
        } 
    }

    //! AI HCatchMoveAC 상태 업데이트
    private void UpdateHCatchMoveAC()
    {
        // Same segment sweep as UpdateHCatch, but a catch here leaves the follow-up to motion
        // callbacks, and there is no forced catch or stall guard.
        if (GlobalData.GetSMHitBall() == null)
        {
            return;
        }

        Vector3 ballPos = GlobalData.GetSMHitBall().transform.position;
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;

        float fJumpCatchH = m_AIPlayer.GetJumpCatchHeight();
        float fDist = Vector3.Distance(m_v3PrevBallPos, ballPos);
        if (fJumpCatchH < fDist)
        {
            Vector3 dir = ballPos - m_v3PrevBallPos;
           
            for (float f = 0.1f; f < fDist; f += 0.1f)
            {
                Vector3 v3ChackPos = m_v3PrevBallPos + Vector3.Normalize(dir) * f;
                float fBallDist = Vector3.Distance(playerPos, v3ChackPos);
                if (ProcessHCatch(fJumpCatchH, fBallDist, v3ChackPos))
                {
                    return;
                }
            }
        }
        else
        {
            float fBallDist = Vector3.Distance(playerPos, ballPos);
            fJumpCatchH = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
            if (ProcessHCatch(fJumpCatchH, fBallDist, ballPos))
            {
                return;
            }
        }
        m_v3PrevBallPos = ballPos;
    }

    /**
    \brief
    AI HCatchMove 상태 업데이트
    \return void
    */
    void UpdateHCatchMove()
    {
        // The plain move runs along the line and checks every frame whether to start the catch
        // motion. After the reach time the player holds at the target and keeps checking. CA and
        // DE substates do nothing here.
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
                if (m_fReachTime >= m_Timer.Time)
                {
                    Vector3 distance = m_v3TargetPos - m_v3StartPos;
                    distance.Normalize();
                    Vector3 playerPos = m_v3StartPos + distance * m_fRunSpeed * m_Timer.Time;
                    m_AIPlayer.SetPosition(playerPos);
                    CheckHCatchMoveCA();
                }
                else
                {
                    m_AIPlayer.SetPosition(m_v3TargetPos);
                    CheckHCatchMoveCA();
                }
                break;
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:                
                UpdateHCatchMoveAC();
                break;
        }
    }

    /// <summary>
    /// Returns 0 when the ball is out of range, 1 when it is caught and play can continue, and 2
    /// when a base player caught it away from the base and has been sent to that base.
    /// </summary>
    public int ProcessThrowBallCatch(float catchRange, float ballDist, Vector3 ballPos)
    {
        if (catchRange > ballDist)
        {
            if (m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
            {
                // The catch pose comes from ball height against the player's height. Example with
                // height 1.8: a ball at 2.0 gives the high pose, 1.2 the middle pose, and 0.5 the
                // low pose.
                if (m_AIPlayer.m_fHeigth < ballPos.y)
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC);
                else if (m_AIPlayer.m_fHeigth * 0.5f < ballPos.y)
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC);
                else
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC);
            }
            else
            {
                if (m_AIPlayer.m_fHeigth < ballPos.y)
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC);
                else if (m_AIPlayer.m_fHeigth * 0.5f < ballPos.y)
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_AC);
                else
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_AC);
            }
            GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());

            // A catch made on the base, or by a non-base player, reports a base catch with sound.
            // A base player off the base is sent to its base through InitMove.
            if (m_AIPlayer.IsBaseReach() || m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
            {                
                GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_DEFENCECATCH);
                m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_CATCH);
            }
            else
            {
                Vector3 v3MovePos = new Vector3();
                switch (m_AIPlayer.GetBaseRole())
                {
                    case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                        v3MovePos = m_AIPlayer.m_AIManager.m_Base1st.transform.position;
                        InitMove(v3MovePos);
                        return 2;
                    case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                        v3MovePos = m_AIPlayer.m_AIManager.m_Base2st.transform.position;
                        InitMove(v3MovePos);
                        return 2;
                    case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                        v3MovePos = m_AIPlayer.m_AIManager.m_Base3st.transform.position;
                        InitMove(v3MovePos);
                        return 2;
                    case AIBASE_PLAYER_ROLE.eABPR_HOME:
                        v3MovePos = m_AIPlayer.m_AIManager.m_BaseHome.transform.position;
                        InitMove(v3MovePos);
                        return 2;
                }
            }

            return 1;
        }
        return 0;
    }

    //! AI TCatch 상태 업데이트
    private void UpdateTCatch()
    {
        // Nothing happens until a thrown ball exists.
        if (GlobalData.GetThrowBall2() == null)
        {
            return;
        }
        Vector3 ballPos = GlobalData.GetThrowBall2().transform.position;
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        
        float fDist = Vector3.Distance(m_v3PrevBallPos, ballPos);
       
        // Thrown balls use a fixed 2-unit range. The distance ignores height because each check
        // point is moved to the player's height.
        if (2f < fDist)
        {
            Vector3 dir = ballPos - m_v3PrevBallPos;

            for (float f = 0.1f; f < fDist; f += 0.1f)
            {
                Vector3 v3ChackPos = m_v3PrevBallPos + Vector3.Normalize(dir) * f;
                Vector3 v3newChackPos = new Vector3(v3ChackPos.x, playerPos.y, v3ChackPos.z);
                float fBallDist = Vector3.Distance(playerPos, v3newChackPos);
                int iResult = ProcessThrowBallCatch(2f, fBallDist, v3ChackPos);
                if (iResult == 1)
                {
                    // A catch moves on to the throw decision unless the player is already casting
                    // a tag.
                    if (m_ActionStatus != AI_ACTION_STATUS.eAAS_TAG_CAST)
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
                    }
                    return;
                }
                else if (iResult == 2)
                {
                    return;
                }
            }
        }
        else
        {
            Vector3 v3BallPos = new Vector3(ballPos.x, playerPos.y, ballPos.z);
            float fBallDist = Vector3.Distance(playerPos, v3BallPos);
            int iResult = ProcessThrowBallCatch(2f, fBallDist, ballPos);
            if (iResult == 1)
            {
                if (m_ActionStatus != AI_ACTION_STATUS.eAAS_TAG_CAST)
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
                }
                return;
            }
            else if (iResult == 2)
            {
                return;
            }
        }

        // Same 8-second stall guard as UpdateHCatch, applied to the thrown ball. The previous
        // position is stored last, after the guard.
        BallPhysics3 ballPhy = GlobalData.GetThrowBall2().GetComponent<BallPhysics3>();
        if (ballPhy.IsImpacted())
        {
            if (m_bCatchReady == true)
            {
                 if (m_Timer.Time > 8f)
                 {
                     m_Timer.Time = 0f;
                     Debug.LogWarning(" 잡을수가 없어서 스킵~");
                     m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();
                 }
            }
            else
            {
                m_bCatchReady = true;
                m_Timer.Time = 0f;
            }
        }

        m_v3PrevBallPos = ballPos;       
    }
    
    /**
    \brief
    이동하면서 송구 모션 계산
    \param
    me 모션 이벤트
    \param
    fDist 총 이동 거리
    \return void
    */
    private void CalcRunThrowMotion(MotionEvent me, float fDist)
    {
        // Power is always the normal throw power, whichever band is picked.
        m_fThrowPower = m_AIPlayer.GetThrowPower();

        // Bands: over 0 and under 5 gives STAND2, 5 up to 12 gives RUN3, and exactly 0 or 12 and
        // above gives STAND3.
        if (fDist > 0f && fDist < 5f)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
        }
        else if (fDist >= 5f && fDist < 12f)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3);
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
        }
    }

    /**
    \brief
    모션에 따른 방향 계산
    \param
    me 모션 이벤트
    \return void
    */
    private void CalcMotionDirection(MotionEvent me)
    {
        // Run catch AC motions look at the receiver with false, and all other motions with true.
        switch (me.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:                
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC:            
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC:
                m_AIPlayer.LookAt(m_TargetPlayer, false);
                break;
            default:
                m_AIPlayer.LookAt(m_TargetPlayer, true);
                break;
        }
    }

    /**
    \brief
    송구인 RUN1_AC 계산
    \return void
    */
    private void CalcThrowRun1AC()
    {
        AIPLAYER_ROLE eRole = m_AIPlayer.GetAIRole();

        // A third baseman throwing to short, second or first throws on the run. Other targets make
        // it turn and queue the move throw.
        if (eRole == AIPLAYER_ROLE.eAPR_TBMAN)
        {
            // 3루수는 예외~
            if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN ||
                m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN ||
                m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
            {
                m_AIPlayer.LookAt(m_TargetPlayer, false);
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
            }
            else
            {
                m_AIPlayer.LookAt(m_TargetPlayer, true);
                m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
            }
        }
        else if (eRole == AIPLAYER_ROLE.eAPR_SSMAN)
        {
            if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
            {
                // The facing angle comes from a point 5 units ahead. Beyond ±160 degrees the
                // shortstop throws to first on the run.
                Vector3 v3MPos = m_AIPlayer.GetGameObject().transform.position;
                Vector3 v3Dir = v3MPos + m_AIPlayer.GetGameObject().transform.forward * 5f;
                float fAngle = PhysicsUtil.XZNormalAngle(v3MPos, v3Dir);

                if (fAngle > 160f || fAngle < -160f)
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                }
                else
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                }
            }
            else
            {
                m_AIPlayer.LookAt(m_TargetPlayer, true);
                m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
            }
        }
        else
        {
            m_AIPlayer.LookAt(m_TargetPlayer, true);
            m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
        }
    }

    /**
    \brief
    송구인 RUN1_DE 계산
    \return void
    */
    private void CalcThrowRun1DE(MotionEvent me, PLAYER_MOTION_TYPE motionType)
    {         
        AIPLAYER_ROLE eRole = m_AIPlayer.GetAIRole();

        // Progress of the last motion from 0 to 1. Example: 0.3 s into a 1.5 s motion gives 0.2,
        // which is not below 0.2, so the band's motion plays instead of the run throw.
        string strLastMotionName = me.GetLastMotion().ToString();
        AnimationState animState = m_AIPlayer.GetGameObject().animation[strLastMotionName];
        float fFreventRate = animState.time / animState.length;

        // When the last motion is no longer playing, the player turns and throws with the band's
        // motion.
        if (me.IsPlaying())
        {
            if (eRole == AIPLAYER_ROLE.eAPR_TBMAN)
            {
                if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN ||
                    m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN ||
                    m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
                {
                    if (fFreventRate < 0.2f )
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(motionType);
                    }
                }
                else
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(motionType);
                }
            }
            else if (eRole == AIPLAYER_ROLE.eAPR_SSMAN)
            {
                if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
                {
                    if (fFreventRate < 0.2f)
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);                        
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(motionType);
                    }
                }
                else
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(motionType);
                }
            }
            else
            {
                m_AIPlayer.LookAt(m_TargetPlayer, false);
                m_AIPlayer.PlayAnimation(motionType);
            }
        }
        else
        {
            m_AIPlayer.LookAt(m_TargetPlayer, true);
            m_AIPlayer.PlayAnimation(motionType);
        }        
    }

    /// <summary>
    /// Plain 3D distance from the player to the stored target, height included.
    /// </summary>
    public float CalcTargetDist()
    {
        return Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
    }

    //! 송구 타입 계산
    /*!
    \param   me 모션 이벤트
    \param   fDist 타겟과의 거리
    \return   void
    */    
    private void CalcThrowMotion(MotionEvent me, float fDist)
    {
        // Four distance bands taken from AI constants, tested from the step-throw limit down. The
        // farthest band uses step-throw power and the others normal power, with MOVE1, STAND3,
        // STAND2 and STAND1 as band motions. The last catch motion decides between a run throw,
        // finishing the catch DE first, or throwing at once.
        if (fDist >= GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_STEPTHROWLIMIT))
        {
            m_fThrowPower = m_AIPlayer.GetStepThrowPower();
            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC:
                    CalcThrowRun1AC();
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_DE:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_DE:
                    CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    break;  
                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);

                    // Catchers in the far band throw with STAND3 instead of the move throw.
                    if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    }
                    break;
            }            
        }
        else if (fDist >= GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_STRONGTHROWLIMIT))
        {
            m_fThrowPower = m_AIPlayer.GetThrowPower();
            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC:
                    CalcThrowRun1AC();
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_DE:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_DE:
                    CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    break;  
                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    break;
            }
        }
        else if(fDist >= GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_WEAKTHROWLIMIT))
        {
            m_fThrowPower = m_AIPlayer.GetThrowPower();
            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC:
                    CalcThrowRun1AC();
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_DE:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_DE:
                    CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    break;
                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    break;
            }    
        }
        else
        {            
            m_fThrowPower = m_AIPlayer.GetThrowPower();            
            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC:
                    CalcThrowRun1AC();
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:                
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_DE:            
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_DE:
                    CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    }
                    break;
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    // The nearest band looks at the target with false, unlike the other bands.
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    break;  
                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    break;
            }            
        }
    }

    //! AI 홈으로부터 1루까지 MoveWait 상태 업데이트
    private void UpdatePosMove()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 dir = m_v3TargetPos - m_v3StartPos;
            dir.Normalize();
            Vector3 playerPos = m_v3StartPos + dir * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(playerPos);

            float fDist = 0f;

            // A hustle trace starts its slide once the ball's remaining time to the target's z is
            // no more than 70% of the slide motion length. Example: a 1.0 s motion gives 0.7 s, so
            // a ball 0.6 s away starts HUSTLE_PLAY.
            if (m_AIStatus2 == AI_STATUS2.eAS2_HUSTLE_TRACE)
            {
                BallPhysics3 hitBall = GlobalData.GetBallPhysic();
                float fAfterTime = hitBall.GetZPosTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, m_v3TargetPos.z);

                PLAYER_MOTION_TYPE eMotion = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA;
                if (PhysicsUtil.XZNormalAngle(m_v3StartPos, m_v3TargetPos) > 0)
                {
                    eMotion = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA;
                }
                else
                {
                    eMotion = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA;
                }
                float fBeforeTime = m_AIPlayer.GetMotionTime(eMotion) * 0.7f;
                if (fAfterTime - hitBall.GetActionTime() <= fBeforeTime)
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_HUSTLE_PLAY);
                }
            }
            else if (m_AIStatus2 == AI_STATUS2.eAS2_POSITION_TRACE || m_AIStatus2 == AI_STATUS2.eAS2_BACKUP_TRACE || m_AIStatus2 == AI_STATUS2.eAS2_RELAY_TRACE)
            {
                // Non-base players not holding the ball stop early when 1.5 to 3.16 units short,
                // snapping to the target. They wait in POSITION_REACH_ACTION until
                // CheckBaseManReachAction completes the reach.
                if(GlobalData.GetAttachedPlayer() != m_AIPlayer && m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
                {
                    fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
                    if(fDist >1.5f && fDist < 3.16f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION);
                    }
                }
            }
        }
        else
        {
            // POSITION_REACH drops straight to WAIT in its entry handler, and ProcessPositionReach
            // then decides the real next state.
            m_AIPlayer.SetPosition(m_v3TargetPos);
            SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
            ProcessPositionReach();
        }
    }
           
    /**
    \brief
    캐치 모션 계산
    \param
    v3CatchPos 캐치 포지션
    \return PLAYER_MOTION_TYPE
    */
    private PLAYER_MOTION_TYPE CalcCatchMotion(Vector3 v3CatchPos)
    {
        // Example with height 1.8: a catch point at 2.0 gives NORMAL7, at 1.2 NORMAL4, and at 0.5
        // NORMAL1.
        if(m_AIPlayer.m_fHeigth < v3CatchPos.y)
        {                         
            return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC;
        }
        else if(m_AIPlayer.m_fHeigth*0.5f < v3CatchPos.y)
        {
            return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC;
        }
        else
        {
            return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC;
        }        
    }

    void UpdateHCatchWait()
    {
       
        BallPhysics3 ballPhy = GlobalData.GetBallPhysic();
        if(ballPhy == null)
        {
            return;
        }

        // A fly over trace raises the glove once the ball is within 15 units.
        if(m_AIStatus2 == AI_STATUS2.eAS2_FLY_OVER_TRACE)
        {
            float fBallDist = Vector3.Distance(ballPhy.gameObject.transform.position, m_AIPlayer.GetGameObject().transform.position);
            if (fBallDist < 15f)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
            }
        }
        else if(m_AIStatus2 == AI_STATUS2.eAS2_FLY_MIDDLE_TRACE)
        {   
            // A fly middle trace picks the catch pose from GetCatchBallPos at once, without a
            // distance check.
            Vector3 catchPos = m_AIPlayer.GetCatchBallPos();
            if (m_AIPlayer.m_fHeigth < catchPos.y)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
            }
            else if (m_AIPlayer.m_fHeigth * 0.5f < catchPos.y)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
            }
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
        }
        else if (m_AIStatus2 == AI_STATUS2.eAS2_FLY_UNDER_TRACE)
        {
            // The pose height is sampled slightly before impact, one thirtieth of the impact time
            // earlier. Example: impact at 3.0 s samples the ball at 2.9 s.
            float fAnimationTime =  ballPhy.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) / 30f;
            Vector3 catchPos = ballPhy.GetPosition(ballPhy.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) - fAnimationTime);

            if (m_AIPlayer.m_fHeigth < catchPos.y)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
            }
            else if (m_AIPlayer.m_fHeigth * 0.5f < catchPos.y)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
            }
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
        }
        else if (m_AIStatus2 == AI_STATUS2.eAS2_MIDDLE_TRACE)
        {
            // The player's distance from the origin is passed to GetZPosTime, and the pose starts
            // once under 0.3 s remain before that time.
            float fPlayerPos = Vector3.Distance(Vector3.zero, m_AIPlayer.GetGameObject().transform.position);
            float fArriveTime = ballPhy.GetZPosTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fPlayerPos);
            float fRemainTime = fArriveTime - ballPhy.GetActionTime();
            if (fRemainTime < 0.3f)
            {
                Vector3 catchPos = ballPhy.GetPosition(fArriveTime);

                if (m_AIPlayer.m_fHeigth < catchPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
                }
                else if (m_AIPlayer.m_fHeigth * 0.5f < catchPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
                }
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
            }
        }
        else if (m_AIStatus2 == AI_STATUS2.eAS2_GROUND_TRACE || m_AIStatus2 == AI_STATUS2.eAS2_FOLLOW_TRACE)
        {
            Vector3 ballPos = ballPhy.gameObject.transform.position;
            float fBallDist = Vector3.Distance(ballPos, m_AIPlayer.GetGameObject().transform.position);
            // Ground and follow traces cast within 5 units, with the pose picked by the ball's
            // current height.
            if(fBallDist < 5f)
            {
                if (m_AIPlayer.m_fHeigth < ballPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
                }
                else if (m_AIPlayer.m_fHeigth / 2f < ballPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
                }
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
            }
        }

        // Same 8-second stall guard as the catch updates. It runs even on a frame that just
        // switched to the cast state.
        if (ballPhy != null && ballPhy.IsImpacted())
        {
            if (m_bCatchReady == true)
            {
                if (m_Timer.Time > 8f)
                {
                    m_Timer.Time = 0f;
                    Debug.LogWarning(" 잡을수가 없어서 스킵~");
                    m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();
                }
            }
            else
            {
                m_bCatchReady = true;
                m_Timer.Time = 0f;
            }

        }
    }

    void UpdateTCatchWait()
    {
    }

    void UpdateRunThrowStart()
    {
        // Runs toward the receiver's base, and throws at once if the receiver gets within 3 units
        // of that base. At the end the player is placed along its facing at the full run distance
        // and throws.
        if (m_fReachTime - m_Timer.Time >= 0)
        {
            Vector3 dir = m_v3TargetPos - m_v3StartPos;
            dir.Normalize();
            Vector3 playerPos = m_v3StartPos + dir * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(playerPos);
            float fDist = Vector3.Distance(m_TargetPlayer.GetGameObject().transform.position, m_v3TargetPos);
            if (fDist < 3f)
            {
                InitThrowWithPos(m_TargetPlayer, m_v3TargetPos);
            }
        }
        else
        {
            Vector3 playerPos = m_v3StartPos + m_AIPlayer.GetGameObject().transform.forward * m_fRunSpeed * m_fReachTime;
            m_AIPlayer.SetPosition(playerPos);
            InitThrowWithPos(m_TargetPlayer, m_v3TargetPos);
        }
    }

    /**
    \brief
    PitcherWait 상태를 업데이트
    \return void
    */
    private void UpdatePitcherWait()
    {
    }

    /**
    \brief
    CatcherWait 상태를 업데이트
    \return void
    */
    private void UpdateCatcherWait()
    {
        // The catcher waits its own reaction time, resets its foot placement, then starts moving
        // toward the stored target through MoveWait.
        if (m_Timer.Time > m_AIPlayer.GetReactionTime())
        {
            MotionUtil.RepositionFootStep(m_AIPlayer, PLAYER_MOTION_TYPE.ePMT_NONE);
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
            SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
        }
    }

    /**
    \brief
    AIState를 인트로 Move 상태로 이동시킴
    \param
    v3TargetPos 이동위치
    \return 성공여부
    */
    public void InitMove(Vector3 v3TargetPos)
    {
        // During hustle or GM actions only the target is stored and a NEXT state is set; the move
        // itself is left for later.
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HUSTLE_PLAY)
        {
            SetTargetPos(v3TargetPos);
            SetActionStatus(AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT);
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_ACTION)
        {
            SetTargetPos(v3TargetPos);
            SetActionStatus(AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT);
        }
        else
        {
            // Resets the clock and the reaction delay so POS_MOVE starts moving from the current
            // position at once.
            m_Timer.Time = 0f;
            SetReactionTime(0f);
            m_fCalcReactionTime = m_fReactionTime; 
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
            SetStartPos(m_AIPlayer.GetGameObject().transform.position);
            SetTargetPos(v3TargetPos);

            float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
            m_fReachTime = (fDist / 100f) * m_fMoveSpeedTime;
            m_fRunSpeed = fDist / m_fReachTime;

            m_AIPlayer.LookAt(v3TargetPos, false);
            m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
            m_AIStatus2 = AI_STATUS2.eAS2_POSITION_TRACE;
            SetActionStatus(AI_ACTION_STATUS.eAAS_POS_MOVE);
        }
    }

    /// <summary>
    /// Like InitMove, but with caller-given speed and run type, and m_AIStatus2 is left as it is.
    /// </summary>
    public void InitRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        m_Timer.Time = 0f;
        SetReactionTime(0f);
        m_fCalcReactionTime = m_fReactionTime;
        SetStartPos(m_AIPlayer.GetGameObject().transform.position);
        SetTargetPos(v3TargetPos);
        SetMoveSpeedTime(fSpeed);
        SetEnumParameter((int)runType);

        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        m_fReachTime = (fDist / 100f) * m_fMoveSpeedTime;
        m_fRunSpeed = fDist / m_fReachTime;

        m_AIPlayer.LookAt(v3TargetPos, false);
        m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN);
    }

    /**
    \brief
    AI를 RunThrowStart 상태로 이동시킴
    \param 
    targetPlayer Target AIPlayer
    \return void
    */
    public void InitRunThrowStart(AIPlayer targetPlayer)
    {
        AIPlayerManager mgr = m_AIPlayer.GetAIManager();

        // The run goes to the receiver's base position rather than to the receiver.
        Vector3 v3TargetPos = mgr.GetBaseRolePos(targetPlayer.GetBaseRole());

        m_Timer.Active = true;
        SetTargetPlayer(targetPlayer);
        targetPlayer.SetThrowPlayer(m_AIPlayer);
        SetStartPos(m_AIPlayer.GetGameObject().transform.position);
        SetTargetPos(v3TargetPos);

        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        m_fReachTime = (fDist / 100f) * m_fMoveSpeedTime;
        m_fRunSpeed = fDist / m_fReachTime;

        m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN_THROW_START);
        // In pitcher scenes the runner manager is also told about this throw through
        // ActiveBackBaseRun.
        if (mgr.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            mgr.m_BaseRunnerManager.ActiveBackBaseRun(m_AIPlayer, targetPlayer);
        }
    }

    /**
    \brief
    AI를 Throw 상태로 이동시킴
    \param 
    targetPlayer Target AIPlayer
    \return void
    */
    public void InitThrow(AIPlayer targetPlayer)
    {       
        // 다이빙 캐치 후 일어서는 동작 중에는 송구하지 않는다
        if (GetActionStatus() == AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
        {
            // No throw starts while the player is standing up after a diving catch.
            return;
        }

        m_TargetPlayer = targetPlayer;
        MotionEvent me = m_TargetPlayer.GetMotionEvent();
        // Receivers still in a run stop, a line-drive recovery or a failed-catch motion are reset
        // to waiting before the throw.
        if (me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL)
        {
            m_TargetPlayer.InitWaitAI();
        }

        // The target is the receiver's current position, height included.
        m_v3TargetPos = targetPlayer.GetGameObject().transform.position;
        m_fThrowPower = m_AIPlayer.GetThrowPower();        

        targetPlayer.SetReceivePlayer(m_AIPlayer);
        m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);

        float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
        MotionEvent eme = m_AIPlayer.GetMotionEvent();
        CalcThrowMotion(eme, fDist);

        // Entering THROW only records the state. The ball leaves later in OnThrow, from the throw
        // motion callback.
        SetActionStatus(AI_ACTION_STATUS.eAAS_THROW);

        m_AIPlayer.GetAIManager().ClearToThrowPlayer();
    }

    /**
    \brief
    AI를 ThrowCalc 상태로 이동시킴
    \return void
    */
    public void InitThrowCalc()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
    }

    /**
    \brief
    태그하는 중인지
    \return bool
    */
    public bool IsTag()
    {
        // Covers the cast, the tag itself and its end.
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_TAG_CAST:
            case AI_ACTION_STATUS.eAAS_TAG:
            case AI_ACTION_STATUS.eAAS_TAG_END:
                return true;
            default:
                return false;
        }
    }

    //! AI 송구를 할 수 있는지 여부 체크
    public bool IsPossibleThrow()
    {
        // No throw during GM actions, diving or jump catches and their stand-ups, or while a throw
        // is already underway.
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_GM_ACTION:
            case AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT:
            case AI_ACTION_STATUS.eAAS_DIVINGCATCH_CAST:
            case AI_ACTION_STATUS.eAAS_DIVINGCATCH:
            case AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND:
            case AI_ACTION_STATUS.eAAS_JUMPCATCH_CAST:
            case AI_ACTION_STATUS.eAAS_JUMPCATCH:
            case AI_ACTION_STATUS.eAAS_JUMPCATCH_STAND:
                return false;

            case AI_ACTION_STATUS.eAAS_THROW:
                return false;
            default:
                return true;
        }
    }

    public bool IsTraceMove()
    {
        // True only while chasing the ball in TRACE_MOVE.
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_TRACE_MOVE:
                return true;
        }
        return false;
    }

    /**
    \brief
    조이스틱으로 캐릭터 송구 명령시
    \param
    targetPlayer Target AIPlayer
    \return 송구 성공여부
    */
    public bool InitThowByStick(AIPlayer targetPlayer)
    {
        // Stick throws are refused while throwing or during a GM action. Otherwise this matches
        // InitThrow without the receiver reset, and returns true.
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_THROW:
            case AI_ACTION_STATUS.eAAS_GM_ACTION:
                return false;
            default:
                m_TargetPlayer = targetPlayer;
                m_v3TargetPos = targetPlayer.GetGameObject().transform.position;
                m_fThrowPower = m_AIPlayer.GetThrowPower();

                targetPlayer.SetReceivePlayer(m_AIPlayer);
                m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);

                float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
                MotionEvent eme = m_AIPlayer.GetMotionEvent();
                CalcThrowMotion(eme, fDist);

                SetActionStatus(AI_ACTION_STATUS.eAAS_THROW);

                AIPlayerManager mgr = m_AIPlayer.GetAIManager();
                if (mgr.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
                {
                    mgr.m_BaseRunnerManager.ActiveBackBaseRun(m_AIPlayer, targetPlayer);
                }

                return true;
        }
    }

    /**
    \brief
    RUNTHROWSTART 송구 중에 키 입력 방향이 바뀌어서 송구 목표가 바뀜 
    \param
    targetPlayer Target AIPlayer
    \param
    v3TargetPos target 위치
    \return void
    */
    private void InitThrowWithPos(AIPlayer targetPlayer, Vector3 v3TargetPos)
    {
        m_TargetPlayer = targetPlayer;
        m_v3TargetPos = v3TargetPos;        
        // Distance to the base is measured on the ground. Infielders use the short run-throw
        // bands, and others use the full CalcThrowMotion.
        Vector3 v3NewTargetPos = new Vector3(m_v3TargetPos.x, 0f, m_v3TargetPos.z);
        float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, v3NewTargetPos);
        MotionEvent me = m_AIPlayer.GetMotionEvent();
        m_fThrowPower = m_AIPlayer.GetThrowPower();


        m_AIPlayer.LookAt(m_v3TargetPos, false);
        if (m_AIPlayer.IsInFielder())
        {
            CalcRunThrowMotion(me, fDist);
        }
        else
        {
            CalcThrowMotion(me, fDist);
        }

        targetPlayer.SetReceivePlayer(m_AIPlayer);
        m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN_THROW);
    }

    /**
    \brief
    AI를 Stop 상태로 이동시킴
    \return void
    */
    public void InitStop()
    {
        // Players already waiting or stopped early are left alone. Pitchers in a pitching motion
        // and players in a hustle slide keep their current action.
        if (m_ActionStatus != AI_ACTION_STATUS.eAAS_WAIT && m_ActionStatus != AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
        {
            if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
            {
                MotionEvent me = m_AIPlayer.GetMotionEvent();
                switch (me.GetLastMotionType())
                {
                    case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
                    case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
                    case PLAYER_MOTION_TYPE.ePMT_P_THROW_2:
                    case PLAYER_MOTION_TYPE.ePMT_P_WAIT_1:
                    case PLAYER_MOTION_TYPE.ePMT_P_WAIT_2:
                    case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
                        break;
                    default:
                        SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_STOP);
                        break;
                }
            }
            else
            {
                switch (m_ActionStatus)
                {
                    case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY:
                    case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT:
                        break;
                    default:
                        SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_STOP);
                        break;
                }
            }
        }
    }

    /**
    \brief
    AI를 Wait 상태로 이동시킴. PlayerControl_Idle
    \return void
    */
    public void InitWait()
    {
        // Plays the plain wait motion before entering WAIT, so the pose matches the state.
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
        SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
    }

    /**
    \brief
    홈 런일 경우
    \return void
    */
    public void InitByHomeRunAI()
    {
        // Entry faces the origin in the plain wait pose.
        SetActionStatus(AI_ACTION_STATUS.eAAS_BY_HOMERUN);
    }

    /**
    \brief
    AI를 TagCast 상태로 이동시킴
    \param
    targetPlayer Target AIPlayer
    \return void
    */
    public void InitTagCast(AIPlayer aiRunner)
    {
        SetTargetPlayer(aiRunner);
        // The runner is stored first because OnEnterTagCast reads it.
        SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_CAST);
    }

    /**
    \brief
    AI 초기화
    \return void
    */

    public void InitializeAI()
    {
        // Entry clears the play state; see OnEnterInitialize for what is kept.
        SetActionStatus(AI_ACTION_STATUS.eAAS_INITIALIZE);
    }

    public void InitReposition(Vector3 v3Pos)
    {
        // The target is stored first because OnEnterReposition teleports to it.
        SetTargetPos(v3Pos);
        SetActionStatus(AI_ACTION_STATUS.eAAS_REPOSITION);
    }

    //! AI를 번트 상태로 이동시킴
    public void InitRunnerHold(Vector3 v3TargetPos, AIPlayer targetPlayer)
    {
        // The receiver is told this player is its thrower before the hold motion starts.
        SetTargetPlayer(targetPlayer);
        SetTargetPos(v3TargetPos);
        targetPlayer.SetReceivePlayer(m_AIPlayer);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUNNER_HOLD);
    }

    public void InitDefenseReady()
    {        
        m_Timer.Active = true;
        // Random wait of 0.3 to 1 s before the ready motion.
        m_fRandomTime = Random.Range(0.3f, 1f);
        SetActionStatus(AI_ACTION_STATUS.eAAS_READY_START);
    }

    public void InitDefenseWait()
    {
        // Only plays the motion; the action state does not change.
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT_READY);
    }


    public void CheckBaseManReachAction()
    {
        // Completes an early stop from UpdatePosMove by snapping to the target and then running
        // the normal reach logic.
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
            m_AIPlayer.SetPosition(m_v3TargetPos);
            SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
            ProcessPositionReach();
        }
    }

    //! On Throw 처리
    private void OnThrow()
    {
        // The release point is the throwing-hand dummy, with its height fixed at 1.5. It is stored
        // for every caller, but only the ball holder creates and launches a ball.
        GameObject goRight_Dummy = m_AIPlayer.GetBipedLinker().FindBiped(MotionUtil.GetPitcherHDummy(!m_AIPlayer.IsLeftDepender()));
        m_v3StartPos = goRight_Dummy.transform.position; 
       
        m_v3StartPos.y = 1.5f;

        if(GlobalData.GetAttachedPlayer() != m_AIPlayer)
        {
            return;
        }

        AIPlayerManager mgr = m_AIPlayer.GetAIManager();
        mgr.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL, true);

        GlobalData.DestroyAttachBall();
        Transform newBallTransform = GlobalData.MakeThrowBall();

        newBallTransform.position = m_v3StartPos;

        BallPhysics3 newBallPhysicis = newBallTransform.GetComponent<BallPhysics3>();

        // 받는 선수가 멈추는 중이면 바로 자세를 잡는다
        if (m_TargetPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)
        {
            // If the receiver is pulling up from a run, its animation stops and it takes its
            // stance now: base players complete their reach, and others reset their footing.
            if (m_TargetPlayer.IsBasePlayer())
            {
                m_TargetPlayer.StopAnimation();
                m_TargetPlayer.CheckBaseManReachAction();
            }
            else
            {
                m_TargetPlayer.StopAnimation();
                MotionUtil.RepositionFootStep(m_TargetPlayer, PLAYER_MOTION_TYPE.ePMT_NONE);
            }
        }

        Vector3 v3TargetPos = Vector3.zero;
        Vector3 v3BasePos = Vector3.zero;
        bool bThrowError = false;
        // fStartDist is the release point's distance from the world origin and only feeds the
        // random target height below.
        float fStartDist = Vector3.Distance(m_v3StartPos, v3TargetPos);
        // Non-base receivers get the ball at their body. Base receivers get it at the base unless
        // the error roll sends it off line.
        if (m_TargetPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            v3TargetPos = m_TargetPlayer.GetGameObject().transform.position;
            v3BasePos = v3TargetPos;
        }
        else
        {
            AIConstantsDataReader acd = GlobalData.GetLevelManager().m_AIConstantsData;
            AIErrorDataReader aed = GlobalData.GetLevelManager().m_AIErrorData;
            // The throw stat averages scaled defence and throw, minus the running stat of the
            // runner heading to that base. Example: defence 80, position stat 50 and throw 70 give
            // (40 + 70) / 2 = 55, and a runner stat of 20 leaves 35.
            float fThrowStat = (m_AIPlayer.m_AIPlayerData.CommonDefence(false) * m_AIPlayer.GetPositionStat() / 100f + m_AIPlayer.m_AIPlayerData.CommonThrow(false)) / 2f;

            // 송구 베이스로 달려오는 주자
            AIPlayer aiRunner = null;
            switch (m_TargetPlayer.GetBaseRole())
            {
                case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                    aiRunner = m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                    aiRunner = m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                    aiRunner = m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_HOME:
                    aiRunner = m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
                    break;
            }

            if (aiRunner != null)
            {
                fThrowStat -= aiRunner.m_AIPlayerData.GetBaseRunningStat();
            }

            bool bError = aed.isSuccess(fThrowStat, AI_ERROR_DATA.THROW_BALL_ERROR_RANGE_CASE0_MIN, AI_ERROR_DATA.THROW_BALL_ERROR_RANGE_CASE1_MIN,
                AI_ERROR_DATA.THROW_BALL_ERROR_RANGE_CASE2_MIN, AI_ERROR_DATA.THROW_BALL_ERROR_RANGE_CASE3_MIN, AI_ERROR_DATA.THROW_BALL_ERROR_RANGE_CASE4_MIN,
                AI_ERROR_DATA.THROW_BALL_ERROR_CASE0_YES, AI_ERROR_DATA.THROW_BALL_ERROR_CASE1_YES, AI_ERROR_DATA.THROW_BALL_ERROR_CASE2_YES, AI_ERROR_DATA.THROW_BALL_ERROR_CASE3_YES,
                AI_ERROR_DATA.THROW_BALL_ERROR_CASE4_YES);

            v3TargetPos = m_TargetPlayer.GetAIManager().GetBaseRolePos(m_TargetPlayer.GetBaseRole());
            if (bError)
            {
                // 송구 미스 : 베이스에서 벗어난 위치로 던진다
                v3TargetPos = m_TargetPlayer.GetAIManager().GetBaseRolePos(m_TargetPlayer.GetBaseRole());
                v3BasePos = v3TargetPos;
                // The error target keeps the thrower's ground distance to the base, but its
                // direction comes from fAngle + 180 shifted by a random width between the two AI
                // constants.
                float fAngle = PhysicsUtil.XZNormalAngle(v3TargetPos, m_v3StartPos);
                float fChangeWidth = Random.Range(acd.GetData(AI_CONSTATNTS.eAIC_THROW_BALL_ERROR_CHANGE_WIDTH_MIN), acd.GetData(AI_CONSTATNTS.eAIC_THROW_BALL_ERROR_CHANGE_WIDTH_MAX));
                Debug.LogError(fChangeWidth);
                Vector3 v3ErrorPos = PhysicsUtil.AngleToXZNormal(fAngle + 180f + fChangeWidth);
                Vector3 v3GroundStartPos = m_v3StartPos;
                v3GroundStartPos.y = 0f;
                float fDist = Vector3.Distance(v3GroundStartPos, v3TargetPos);
                v3ErrorPos *= fDist;
                v3ErrorPos += v3GroundStartPos;
                Debug.LogError(v3TargetPos);
                Debug.LogError(v3ErrorPos);
                v3TargetPos = v3ErrorPos;
                bThrowError = true;
            }
        }

        float fTargetHeight = Utility.CalcRandYValue(fStartDist);
        v3TargetPos.y = fTargetHeight;
        // Launch angle for the fixed throw power and a 0.149 mass to reach the target point.
        float tmpAngle = PhysicsUtil.CalcThrowAngle(m_v3StartPos, v3TargetPos, m_fThrowPower, 0.149f);
        float modifiedPower = m_fThrowPower;

        Vector3 v3Dir = v3TargetPos - m_v3StartPos;
        v3Dir.Normalize();
        newBallPhysicis.SetRotation(Quaternion.LookRotation(v3Dir));
        newBallPhysicis.SetLHDegree(tmpAngle);
        newBallPhysicis.SetMass(0.149f);
        newBallPhysicis.SetStartPos(m_v3StartPos);
        newBallPhysicis.AddForce(modifiedPower, true);

        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_DEFENCETHROW);
        GlobalData.SetThrowBall2(newBallPhysicis.gameObject);

        // On an error the receiver chases to the off-line point and the thrower shows an error
        // icon. Otherwise the receiver gets ready to catch.
        if (bThrowError)
        {
            m_AIPlayer.PlayErrorIcon();
            float fNearestTime = 0f;
            PhysicsUtil.GetNearestPosition(newBallPhysicis, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, v3BasePos, out fNearestTime);
            m_TargetPlayer.InitTraceThrowErrorBall(v3TargetPos, newBallPhysicis);
        }
        else
        {
            m_TargetPlayer.OnPrepareRecieve(newBallPhysicis);
        }

        // After each throw the camera is chosen by the receiver's role.
        if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
        {
			//인필드 수비시 송구 이후 2D동선_홈 송구 시 홈플레이트 밖으로 이탈하는 현상 수정
            m_TargetPlayer.RepositionHomeJudge();

            HDLSceneManager hdlSceneMgr = GlobalData.GetGameManager() as HDLSceneManager;
            if (null != hdlSceneMgr && hdlSceneMgr.m_HDLHitScene.m_CameraManager.m_bUse1BCamera)
            {
                hdlSceneMgr.Invoke("ActiveBroadCastCamera", 0.3f);
            }
            else
            {
                    m_AIPlayer.CheckActiveBroadCastCamera();
            }
        }
        else if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
        {
            float fArriveTime = newBallPhysicis.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

            HDLSceneManager hdlSceneMgr = GlobalData.GetGameManager() as HDLSceneManager;
            if (null != hdlSceneMgr && hdlSceneMgr.m_AIPlayerManager.GetHitter() != null)
            {
                   
                AIAttacker attacker = hdlSceneMgr.m_AIPlayerManager.GetHitter().GetGameAI() as AIAttacker;

                if (attacker != null)
                {
                    // When the ball's arrival time and the hitter's time to first differ by more
                    // than 0 and under 0.5 s, the first-base camera is used; otherwise the
                    // broadcast camera. Example: ball 1.2 s, runner 1.5 s gives 0.3, so the
                    // first-base camera.
                    float b = Mathf.Abs(attacker.GetCurrPosToBaseReachTime() - fArriveTime);

                    if (0f < b && b < 0.5f)
                    {
                        hdlSceneMgr.Invoke("Active1BaseCamera", 0.3f);
                    }
                    else
                    {
                        hdlSceneMgr.Invoke("ActiveBroadCastCamera", 0.3f);
                    }

                    Debug.LogWarning("ReachTime = " + fArriveTime + " / " + attacker.GetCurrPosToBaseReachTime() + " = " + b);
                }
                else
                {
                    hdlSceneMgr.Invoke("ActiveBroadCastCamera", 0.3f); 
                    Debug.Log("HDLScene.m_AIPlayerManager.GetHitter().GetGameAI() is NULL");
                }
            }
        }
        else if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN ||
            m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_TBMAN ||
            m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN ||
            m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
        {
            HDLSceneManager hdlSceneMgr = GlobalData.GetGameManager() as HDLSceneManager;
            if (null != hdlSceneMgr && hdlSceneMgr.m_HDLHitScene.m_CameraManager.GetCurrCameraType() != eCameraType.eCT_BROADCASTCAMERA)
            {
                hdlSceneMgr.Invoke("ActiveBroadCastCamera", 0.3f);
            }
        }
        
    }

    public void OnThrowByRunnerHold()
    {
        // Pickoff throw to the stored target at height 0.5, using full throw power and the angle
        // computed for it. The ball's heading is taken on the ground plane from this player to
        // m_v3TargetPos.
        GameObject goRight_Dummy = m_AIPlayer.GetBipedLinker().FindBiped(MotionUtil.GetPitcherHDummy(m_AIPlayer.IsLeftDepender()));
        m_v3StartPos = goRight_Dummy.transform.position;
        GlobalData.DestroyAttachBall();
        Transform newBallTransform = GlobalData.MakeThrowBall();

        newBallTransform.position = m_v3StartPos;

        BallPhysics3 newBallPhysicis = newBallTransform.GetComponent<BallPhysics3>();

        Vector3 v3TargetPos = GetTargetPos();
        float tmpAngle = 10f;
        v3TargetPos.y = 0.5f;

        float modifiedPower = PhysicsUtil.CalcForce(m_v3StartPos, v3TargetPos, tmpAngle, 0.149f);
        modifiedPower = m_AIPlayer.GetThrowPower();
        tmpAngle = PhysicsUtil.CalcThrowAngle(m_v3StartPos, v3TargetPos, modifiedPower, 0.149f);

        Vector3 v3TargetPos2 = new Vector3(m_v3TargetPos.x, 0f, m_v3TargetPos.z);
        Vector3 v3MyPos = new Vector3(m_AIPlayer.GetGameObject().transform.position.x, 0f, m_AIPlayer.GetGameObject().transform.position.z);
        newBallPhysicis.SetRotation(Quaternion.LookRotation(v3TargetPos2 - v3MyPos));
        newBallPhysicis.SetLHDegree(tmpAngle);
        newBallPhysicis.SetMass(0.149f);
        newBallPhysicis.SetStartPos(m_v3StartPos);
        newBallPhysicis.AddForce(modifiedPower, true);     // 원래의 power를 넣어줌.      

        GlobalData.SetThrowBall2(newBallPhysicis.gameObject);
        m_TargetPlayer.OnPrepareRecieve(newBallPhysicis);

        // 송구 볼의 카메라 주시
        AIPlayerManager mgr = m_AIPlayer.GetAIManager();
        mgr.m_HDLSceneManager.OnRunnerHoldActiveCamera(v3TargetPos2);
    }

    /**
    \brief
    Runner를 인식해 좌 우 던지는지 수정(베이스 송구 완료시)
    \return void
    */
    public void CheckAndReplaceThowPlayer()
    {       
        AIPlayer aiReceiver = null;
        // While throwing, the throw is redirected only when the manager now picks a different
        // receiver. In any other state a receiver is searched for directly.
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_THROW)
        {
            AIPlayerManager mgr = m_AIPlayer.GetAIManager();
            if (mgr.CalcDefPosition2Throw(m_AIPlayer, out aiReceiver))
            {                
                if (GetTargetPlayer() != aiReceiver)
                    SearchThrowPlayer();
            }
        }
        else
        {
            SearchThrowPlayer();
        }
    }

    /**
    \brief
    AI Base role에 따른 던질 선수를 찾아서 송구 모션
    \return 성공여부
    */
    public bool SearchThrowPlayer()
    {
        AIPlayer aiReceiver = null;
        AIPlayerManager mgr = m_AIPlayer.GetAIManager();

        // A chosen receiver already on its base gets the throw. One not yet there may swap places
        // when the base-man check allows, gets a stand throw within 2.5 of its target, or is run
        // at. Non-base receivers get a plain throw.
        if (mgr.CalcDefPosition2Throw(m_AIPlayer, out aiReceiver) && aiReceiver != null)
        {
            Vector3 v3MoveTargetPos = Vector3.zero;
            if (aiReceiver.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
            {
                if (aiReceiver.IsBaseReach())
                {
                    InitThrow(aiReceiver);
                }
                else if (m_AIPlayer.RequestCheckAndChangeBaseMan(aiReceiver, m_AIPlayer, out v3MoveTargetPos))
                {
                    InitMove(v3MoveTargetPos);                        
                }
                else
                {
                    float fTargetDist = aiReceiver.CalcDefenderTargetDist();
                    if (fTargetDist <= 2.5f)
                    {
                        InitThrow(aiReceiver);
                    }
                    else
                    {
                        InitRunThrowStart(aiReceiver);
                    }
                }
            }
            else
            {
                InitThrow(aiReceiver);
            }
            return true;
        }

        // With no receiver: tag a runner coming to this base unless already tagging, or return to
        // the ready stance if already on the base. Returns true only when a throw, a move or a tag
        // began.
        AIPlayer aiRunner = null;
        if (mgr.m_BaseRunnerManager.IsRunningPlayer(m_AIPlayer.GetBaseRole(), out aiRunner))
        {
            if (IsTag() == false)
            {
                InitTagCast(aiRunner);
                return true;
            }
        }
        else if(m_AIPlayer.IsBaseReach())
        {
            InitDefenseReady();
        }

        return false;
    }

    /**
    \brief
    AI 수비측 던지기 계산
    \return void
    */
    private void ProcessAIThrowCalc()
    {
        // No throw or tag: non-base players face the origin and either finish the catch motion
        // when no runners remain or cancel the throw. Base players finish the catch motion. All of
        // them then wait.
        if (SearchThrowPlayer() == false)
        {
            MotionEvent me = m_AIPlayer.GetMotionEvent();
            if (m_AIPlayer.IsBasePlayer() == false)
            {
                m_AIPlayer.LookAt(Vector3.zero, true);
                if (m_AIPlayer.GetAIManager().m_BaseRunnerManager.IsEmptyRunner())
                {
                    CalcDelayMotion(me.GetLastMotionType());
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_CANCEL_1);
                }
            }
            else
            {
                CalcDelayMotion(me.GetLastMotionType());
            }
            
            SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
        }
    }    

    /**
    \brief
    유저 수비측 던지기 계산
    \return void
    */
    private void ProcessUserThrowCalc()
    {
        AIPlayerManager mgr = m_AIPlayer.GetAIManager();

        // With no runners the user defence just waits. Otherwise the manager's chosen throw player
        // is used, unless it is missing, is the relay man or is this player.
        if (mgr.m_BaseRunnerManager.IsEmptyRunner())
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
            mgr.m_HDLSceneManager.OnEnterUserControlWait(0);
        }        
        else
        {
            bool bThrow = false;
            AIPlayer aiRunner = mgr.GetToThrowPlayer();
            if (aiRunner != null && aiRunner != mgr.GetDefRelayMan() && aiRunner != m_AIPlayer)
            {
                Vector3 v3MoveTargetPos = Vector3.zero;
                if (aiRunner.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
                {
                    if (aiRunner.IsBaseReach())
                    {
                        if (aiRunner != m_AIPlayer)
                        {
                            bThrow = true;
                            InitThrow(aiRunner);
                        }                            
                    }
                    else if (m_AIPlayer.RequestCheckAndChangeBaseMan(aiRunner, m_AIPlayer, out v3MoveTargetPos))
                    {
                        bThrow = true;
                        InitMove(v3MoveTargetPos);
                    }
                    else
                    {
                        bThrow = true;
                        InitRunThrowStart(aiRunner);
                    }
                }
                else
                {
                    bThrow = true;
                    InitThrow(aiRunner);
                }
            }
            
            // Input is requested once. A relay man with no throw faces the origin and cancels the
            // throw.
            if(m_AIPlayer.IsInputWait() == false)
            {
                if (bThrow == false && m_AIPlayer == mgr.GetDefRelayMan())
                {
                    m_AIPlayer.LookAt(Vector3.zero, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_CANCEL_1);
                }

                mgr.m_HDLSceneManager.OnEnterUserControlWait(0);
                m_AIPlayer.SetInputWait(true);
            }
        }
    }    

    /**
    \brief
    AI 송구 준비
    \param
    throwBall 송구하는 공 객체
    \return void
    */
    public void OnPrepareRecieve(BallPhysics3 throwBall)
    {
        // Only a receiver in TCATCH_WAIT reacts; in other states the call is ignored.
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TCATCH_WAIT)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_CA);
            SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
        }        
    }

    //! Trace 하여 송구 미스난 공을 캐치한다
    public void InitTraceThrowErrorBall(Vector3 DestPos, BallPhysics3 throwBall)
    {
        m_ThrowErrorBall = throwBall;

        m_Timer.Time = 0f;
        SetReactionTime(0f);
        m_fCalcReactionTime = m_fReactionTime;
        SetStartPos(m_AIPlayer.GetGameObject().transform.position);
        SetTargetPos(DestPos);
        SetMoveSpeedTime(m_AIPlayer.GetMoveSpeedTime());
        SetEnumParameter(0);

        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        m_fReachTime = (fDist / 100f) * m_fMoveSpeedTime;
        m_fRunSpeed = fDist / m_fReachTime;

        m_AIPlayer.LookAt(DestPos, false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);

        // The chaser is no longer on its base. After the run, UpdateThrowErrorTraceRun waits for
        // the ball.
        m_AIPlayer.SetBaseReach(false);

        SetActionStatus(AI_ACTION_STATUS.eAAS_THROWERROR_TRACE);
    }

    /**
    \brief
    Target AIPlayer 설정
    \param
    throwPlayer AIPlayer
    \return void
    */
    public void SetReceivePlayer(AIPlayer throwPlayer)
    {
        // Base players on the base wait for the throw. Off the base they record the pending
        // receive, and ProcessPositionReach takes it up on arrival. Non-base players wait or catch
        // at once depending on whether a thrown ball already exists.
        if (m_AIPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            if (m_AIPlayer.IsBaseReach())
            {
                SetTargetPlayer(throwPlayer);
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
                m_AIPlayer.SetThrowPlayer(throwPlayer);
            }
            else
            {
                m_AIPlayer.SetReceivePlayer(true, throwPlayer);
            }
        }
        else
        {
            m_AIPlayer.SetThrowPlayer(throwPlayer);
            SetTargetPlayer(throwPlayer);

            if (GlobalData.GetThrowBall2() == null)
            {
                MotionEvent me = m_AIPlayer.GetMotionEvent();
                PLAYER_MOTION_TYPE eCurType = me.GetLastMotionType();
                if (eCurType == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST || eCurType == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
                }
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
            }
        }       
    }

    private bool UpdateLook(Vector3 ballPos, Vector3 myPos, Quaternion myRot)
    {
        ballPos.y = myPos.y;
        Vector3 dir = ballPos - myPos;
        dir.Normalize();
        // True when the facing is more than 15 degrees away from the ball on the horizontal plane,
        // so LookAt is called only when the turn is noticeable.
        float fAngle = Quaternion.Angle(myRot, Quaternion.LookRotation(dir));
        if (Utility.FABS(fAngle) > 15f)
        {
            return true;
        }

        return false;
    }

    /**
    \brief
    대기상태 업데이트
    \return void
    */
    void UpateWait()
    {        
        // Looks at the hit ball first, then a thrown ball, then the held ball when someone else
        // holds it; the first one that exists wins.
        GameObject goBall = GlobalData.GetSMHitBall();

        // 타격 후 힛드볼을 응시 함.
        if (goBall != null)
        {
            Transform trasformMy = m_AIPlayer.GetGameObject().transform;
            if (UpdateLook(goBall.transform.position, trasformMy.position, trasformMy.rotation))
            {
                m_AIPlayer.LookAt(goBall.transform.position, false);
            }
            return;
        }

        goBall = GlobalData.GetThrowBall2();

        // 송구 볼을 응시 함.
        if (goBall != null)
        {
            Transform trasformMy = m_AIPlayer.GetGameObject().transform;
            if (UpdateLook(goBall.transform.position, trasformMy.position, trasformMy.rotation))
            {
                m_AIPlayer.LookAt(goBall.transform.position, false);
            }
            return;
        }

        goBall = GlobalData.GetAttachBall();

        // 캣쳐를 응시 함.
        if (goBall != null && GlobalData.GetAttachedPlayer() != m_AIPlayer)
        {
            Transform trasformMy = m_AIPlayer.GetGameObject().transform;
            if (UpdateLook(goBall.transform.position, trasformMy.position, trasformMy.rotation))
            {
                m_AIPlayer.LookAt(goBall.transform.position, false);
            }
            return;
        }
    }

    /**
    \brief
    DefensReadyStart 상태 업데이트
    \return void
    */
    private void UpdateDefenseReadyStart()
    {
        // After the random wait from InitDefenseReady, plays the ready motion and enters
        // eAAS_READY.
        if (m_fRandomTime <= m_Timer.Time)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY);
            SetActionStatus(AI_ACTION_STATUS.eAAS_READY);
        }
    }

    /**
    \brief
    GMStart 상태 업데이트
    \return void
    */
    void UpdateGMStart()
    {
        if(m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING || m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING_FAIL)
        {
            // A diving GM turns the player along the line from the ball's current position to the
            // meeting point, in proportion to elapsed time over the wait. Example: at half the
            // wait it faces the midpoint.
            Vector3 distance = m_v3TargetPos - m_v3StartPos;
            m_AIPlayer.LookAt(m_v3StartPos + distance * (m_Timer.Time / m_fRandomTime), false);
        }

        if (m_fRandomTime <= m_Timer.Time)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_GM_ACTION);
        }
    }

    /**
    \brief
    GMAction 캐치 처리
    \param
    catchRange 캐치 거리
    \param 
    ballDist 공간의 거리
    \param
    ballPos 공 위치
    \return bool
    */
    private bool ProcessGMCatch(float catchRange, float ballDist, Vector3 ballPos)
    {
        // Range-only catch with the hustle commentary and no error roll.
        if (catchRange > ballDist)
        {
            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_DEFENCECATCH);
            m_AIPlayer.CatchHitBall();
            GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());

            AIPlayerManager mgr = m_AIPlayer.GetAIManager();
            mgr.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HUSTLE_DEF, false);

            return true;
        }
        return false;
    }

    /**
    \brief
    GMAction 상태 업데이트
    \return void
    */
    private void UpdateGMAction()
    {
        if (GlobalData.GetSMHitBall() == null)
        {
            return;
        }

        // Hustle defence uses the GM action state but catches nothing here.
        if (m_AIStatus2 == AI_STATUS2.eAS2_HUSTLE_DEFENSE)
        {
            return;
        }

        Vector3 ballPos = GlobalData.GetSMHitBall().transform.position;
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;

        float fJumpCatchH = m_AIPlayer.GetJumpCatchHeight();
        float fDist = Vector3.Distance(m_v3PrevBallPos, ballPos);
        if (fJumpCatchH < fDist)
        {
            Vector3 dir = ballPos - m_v3PrevBallPos;
            for (float f = 0.1f; f < fDist; f += 0.1f)
            {
                Vector3 v3ChackPos = m_v3PrevBallPos + Vector3.Normalize(dir) * f;
                float fBallDist = Vector3.Distance(playerPos, v3ChackPos);
                if (ProcessGMCatch(fJumpCatchH, fBallDist, v3ChackPos))
                {
                    return;
                }
            }
        }
        else
        {
            float fBallDist = Vector3.Distance(playerPos, ballPos);
            fJumpCatchH = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
            if (ProcessGMCatch(fJumpCatchH, fBallDist, ballPos))
            {
                return;
            }
        }
        m_v3PrevBallPos = ballPos;
    }

    //! 캐치로 가능한 공간을 갱신 ,캐치할 공의 시간계산
    public void SetBallCatchTime(float fTime, AI_BALL_STATUS eStatus)
    {
        // eStatus is ignored; only the time is kept.
        m_fBallCatchTime = fTime;
    }


    public PLAYER_MOTION_TYPE GetDir2ReadyMotion(Vector3 vSrcPos, Vector3 vDstPos)
    {
        // Picks a ready run motion by the dominant horizontal axis. Example: from (0,0,0) to
        // (3,0,1) the x gap wins and x rises, giving READY_1; to (1,0,-4) the z gap wins and z
        // falls, giving READY_3.
        if (Mathf.Abs(vSrcPos.x - vDstPos.x) > Mathf.Abs(vSrcPos.z - vDstPos.z))
        {
            if (vSrcPos.x < vDstPos.x)
            {
                return PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST_READY_1;
            }
            else
            {
                return PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST_READY_2;
            }
        }
        else
        {
            if (vSrcPos.z < vDstPos.z)
            {
                return PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST_READY_4;
            }
            else
            {
                return PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST_READY_3;
            }
        }
    }

    void CatchRun_CheckAngle()
    {
        Vector3 v3MySetPos = m_AIPlayer.GetGameObject().transform.position;
        Vector3 v3FromMeToLoc1 = m_v3TargetPos - v3MySetPos;
        Vector3 v3FromMeToLoc2 = Vector3.zero - v3MySetPos;
        // Unsigned angle between the directions to the target and to the origin, made negative
        // when the target lies toward +x. Example: player (10,0,10) and target (12,0,10) give
        // (2,0,0) and (-10,0,-10) at 135 degrees, negated to -135, so RUN2_AC plays.
        float fAngle = Vector3.Angle(v3FromMeToLoc1, v3FromMeToLoc2);
        if(v3FromMeToLoc1.x > 0)
        {
            fAngle = -fAngle;
        }
       
        if (fAngle <= -45f)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC);
        }
        else if (fAngle >= 45f)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC);
        } 
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC);
        }
    }
}
