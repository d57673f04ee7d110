/*
 * Drives one batting-side player, the batter or a base runner, through a state machine of runs,
 * lead-offs, slides, overruns and home-in runs. Init* methods set up a move and call
 * SetActionStatus, whose OnEnter handlers play animations and can chain straight into another
 * status. UpdateWithMotion then advances m_Timer on each call and moves the player in a straight
 * line from m_v3StartPos toward m_v3TargetPos at m_fRunSpeed until m_fReachTime has passed.
 * OnMotionCompelete reacts to finished animations and starts the next step. Near a base,
 * ProcessMotionAI picks a run type that decides which slide, overrun or finish motion plays.
 */
using UnityEngine;

public class AIAttacker : GameAI
{
    /// <summary>
    /// Must be set through SetAIPlayer before any Init* or update call, since every method
    /// dereferences it.
    /// </summary>
    private AIPlayer m_AIPlayer;
    /// <summary>
    /// Only SetActionStatus writes this; UpdateWithMotion and OnMotionCompelete branch on it.
    /// </summary>
    private AI_ACTION_STATUS m_ActionStatus;
    /// <summary>
    /// AI_RUN_TYPE stored as an int by CalcRun and InitOutRun; OnEnterOutRun casts it back when the
    /// deferred out run starts.
    /// </summary>
    private int m_iEnumParam;
    /// <summary>
    /// Seconds per 100 units of distance; CalcRun scales it by the overrun revision and derives
    /// m_fReachTime from it.
    /// </summary>
    private float m_fMoveSpeedTime;
    /// <summary>
    /// Units per second used by every Update* interpolation: position = start + direction *
    /// m_fRunSpeed * m_Timer.Time.
    /// </summary>
    private float m_fRunSpeed;

    /// <summary>
    /// SetTargetPos always stores this with y = 0.
    /// </summary>
    private Vector3 m_v3TargetPos = Vector3.zero;
    /// <summary>
    /// Unlike the target, this keeps its y value; CheckFlyLead and InitFlyLeadAI use that y for the
    /// foot position.
    /// </summary>
    private Vector3 m_v3StartPos = Vector3.zero;

    /// <summary>
    /// Time grows by Time.smoothDeltaTime on every UpdateWithMotion call, in every status; the
    /// movement code compares it with m_fReachTime.
    /// </summary>
    private CustomTimer m_Timer = new CustomTimer();
    /// <summary>
    /// Update* methods interpolate while this exceeds m_Timer.Time and take their end-of-move
    /// branch after that.
    /// </summary>
    private float m_fReachTime;

    /// <summary>
    /// Chosen by ProcessMotionAI; it selects which motion CheckStartMotionAction starts and how
    /// UpdateMotionAction detects arrival.
    /// </summary>
    private RUNNER_RUNTYPE m_RunType;
    /// <summary>
    /// Set to eRCT_NORMAL or eRCT_STEAL when a cast motion completes, and read back through
    /// GetRunCaseType.
    /// </summary>
    private RUNNER_CASE_TYPE m_RunCaseType;
    /// <summary>
    /// Filled by IsPossibleNextBaseRun through its out parameter; an overrun copies it into the
    /// player's running state, and IsNextBaseRun tests it against eABR_TO_NONE.
    /// </summary>
    public AI_BASE_RUNNING m_NextBasee;
    /// <summary>
    /// Consecutive overruns counted by ProcessReach; CalcRun picks a speed revision constant for
    /// the values 0 to 3 and applies none above that.
    /// </summary>
    public byte m_OverRunCount;
    /// <summary>
    /// Lead steps already taken; OnEnterLead resets it to 0 and LeadEnd moves it one step at a time
    /// toward the manager's lead level.
    /// </summary>
    public int m_CurrentLeadLevel;

    /*
     * public function
     */

    public AIAttacker()
    {
    }

    ~AIAttacker()
    {

    }

    public override int GetAIType()
    {
        return 15;
    }

    public override int EnterAI()
    {
        return 0;
    }

    public override int LeaveAI()
    {
        return 0;
    }

    /// <summary>
    /// Does no work; the per-frame movement for this AI runs in UpdateWithMotion.
    /// </summary>
    public override bool Update()
    {
        return true;
    }

    /// <summary>
    /// Always returns false, so a caller relying on it never sees this AI finish.
    /// </summary>
    public override bool isComplete()
    {
        return false;
    }

    public void SetAIPlayer(AIPlayer aiPlayer)
    {
        m_AIPlayer = aiPlayer;
    }

    public void SetStartPos( Vector3 v3Pos)
    {
        m_v3StartPos = v3Pos;
    }

    public void SetTargetPos(Vector3 v3Pos)
    {
        // Dropping y keeps the target on the ground plane; the start is not flattened, so a start
        // with a nonzero y gives a path that slopes toward y = 0.
        m_v3TargetPos = new Vector3(v3Pos.x, 0f, v3Pos.z);
    }

    public void SetMoveSpeedTime(float fTime)
    {
        m_fMoveSpeedTime = fTime;
    }

    public void SetEnumParameter(int iEnumParam )
    {
        m_iEnumParam = iEnumParam;
    }

    public AI_ACTION_STATUS GetActionStatus()
    {
        return m_ActionStatus;
    }

    public void SetRunCaseType(RUNNER_CASE_TYPE runCaseType)
    {
        m_RunCaseType = runCaseType;
    }

    public RUNNER_CASE_TYPE GetRunCaseType()
    {
        return m_RunCaseType;
    }

    public float GetCurrPosToBaseReachTime()
    {
        // Scales the full move time by the fraction of distance still left, measured from the live
        // transform position. Example: start to target 20, current to target 5 and m_fReachTime
        // 2.4 give 2.4 * 0.25 = 0.6 s.
        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        float fCurrDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
        // A player already at the target gets the large value 999 rather than 0.
        if (fCurrDist == 0)
        {
            return 999f;
        }
        return m_fReachTime * (fCurrDist / fDist);
    }

    /////////////////////////////
    //state set init
    /////////////////////////////

    public void InitializeAI()
    {
        // INITIALIZE's enter handler switches straight to A_READY, so after this call the status
        // is A_READY with the wait animation playing.
        SetActionStatus(AI_ACTION_STATUS.eAAS_INITIALIZE);
        // Outside Hit mode the minimap run indicator is switched off; in Hit mode it is not
        // touched here.
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Hit)
        {
            m_AIPlayer.m_AIManager.m_HDLSceneManager.m_SceneUI.MiniMapUI.SetEnableRunState(false, AIATK_PLAYER_ROLE.eAAPR_NONE);
        }
    }

    public void InitAready()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_READY);
    }

    public void CalcRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // Picks the locomotion animation; any run type other than these three leaves the current
        // animation playing.
        switch (runType)
        {
            case AI_RUN_TYPE.eART_FULL_RUN:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
                break;
            case AI_RUN_TYPE.eART_SLOW_RUN:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_2);
                break;
            case AI_RUN_TYPE.eART_WALK:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK);
                break;
        }
        m_Timer.Active = true;

        // The move always starts from where the player stands now, not from any previously stored
        // start.
        Vector3 v3StartPos = m_AIPlayer.GetPosition();

        SetStartPos(v3StartPos);
        SetTargetPos(v3TargetPos);
        SetMoveSpeedTime( fSpeed );
        // Storing the type as well lets OnEnterOutRun replay the same kind of run later.
        SetEnumParameter((int)runType);

        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);

        AIConstantsDataReader aiConstData = GlobalData.GetLevelManager().m_AIConstantsData;
        float fSpeedRate = 1.0f;
        // Repeated overruns select later revision constants; a count of 4 or more keeps fSpeedRate
        // at 1.0, so no revision is applied.
        switch (m_OverRunCount)
        {

            case 0:
                fSpeedRate = aiConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_1);
                break;
            case 1:
                fSpeedRate = aiConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_2);
                break;
            case 2:
                fSpeedRate = aiConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_3);
                break;
            case 3:
                fSpeedRate = aiConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_4);
                break;
        }

        // Adds (1 - rate) of the time back on, so time becomes time * (2 - rate). Example: rate
        // 0.9 and time 10 give 10 + 10 * 0.1 = 11; a rate above 1 would shorten the time.
        float fSpeedRateRevision = 1.0f - fSpeedRate;
        m_fMoveSpeedTime += m_fMoveSpeedTime * fSpeedRateRevision;

        // Move time is per 100 units, so 25 units at 11 give 0.25 * 11 = 2.75 s and m_fRunSpeed =
        // 25 / 2.75 ≈ 9.09 units/s. A zero distance gives a zero reach time, so the update methods
        // go straight to their end-of-move branch.
        m_fReachTime = (fDist / 100.0f) * m_fMoveSpeedTime;
        m_fRunSpeed = fDist / m_fReachTime;


        // Faces the caller's target, not the flattened copy stored above.
        m_AIPlayer.LookAt(v3TargetPos, false);
    }

    public void InitRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // The move data is computed before the status change; OnEnterRun only activates the timer
        // again.
        CalcRun(v3TargetPos, fSpeed, runType);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN);

        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Hit)
        {
            // Only forward runs to a base turn the minimap indicator on, labelled with the runner
            // slot that _GetAIRunnerRole finds for this player.
            if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B ||
                    m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B ||
                    m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B ||
                    m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
            {
                m_AIPlayer.m_AIManager.m_HDLSceneManager.m_SceneUI.MiniMapUI.SetEnableRunState(true, _GetAIRunnerRole());
            }
        }
    }

    public void InitCastRun(Vector3 v3TargetPos, float fSpeed)
    {
        // Only stores the target and plays the cast-off motion; the run itself begins in
        // OnMotionCompelete when ePMT_R_RUN_CAST finishes, through InitRun with the player's own
        // move speed time.
        SetTargetPos(v3TargetPos);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_CAST_RUN);
    }

    public void InitStealRun(Vector3 v3TargetPos, float fSpeed, AI_BASE_RUNNING baseRunning)
    {
        // Same deferred start as InitCastRun, but the cast's completion marks the run case as a
        // steal; the minimap indicator below is enabled now, before the runner moves.
        SetTargetPos(v3TargetPos);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_STEALRUN);

        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Hit)
        {
            if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B ||
                    m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B ||
                    m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B ||
                    m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
            {
                m_AIPlayer.m_AIManager.m_HDLSceneManager.m_SceneUI.MiniMapUI.SetEnableRunState(true, _GetAIRunnerRole());
            }
        }
    }

    public void InitTurnAI( Vector3 v3TargetPos, float fSpeed, PLAYER_MOTION_TYPE prevMotionType)
    {
        SetTargetPos(v3TargetPos);
        // The old status is read before SetActionStatus replaces it: leaving a fly-lead wait plays
        // the stop-end motion, anything else replays prevMotionType. When that stop-end or a turn
        // motion completes, a full run to this target restarts.
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_TURN);
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END);
        }
        else
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_TURN);
            m_AIPlayer.PlayAnimation(prevMotionType);
        }

        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Hit)
        {
            m_AIPlayer.m_AIManager.m_HDLSceneManager.m_SceneUI.MiniMapUI.SetEnableRunState(false, AIATK_PLAYER_ROLE.eAAPR_NONE);
        }
    }

    public void InitSlowRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // OnEnterSlowRun immediately replaces CalcRun's animation: it hides both bats and plays
        // ePMT_R_RUN_2 whatever runType was.
        CalcRun(v3TargetPos, fSpeed, runType);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_SLOWRUN);
    }

    public void InitHomeInRun()
    {
        // Reuses the current target and doubles the base running time per 100 units, so the run
        // takes twice as long; when it ends, UpdateHomeInRun destroys the player's game object.
        CalcRun(m_v3TargetPos, m_AIPlayer.GetBaseRunningSpeedTime() * 2, AI_RUN_TYPE.eART_SLOW_RUN);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN_RUN);
    }

    public void InitOutRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // Stores the run parameters without calling CalcRun; OnEnterOutRun replays them once the
        // status reaches A_OUTRUN, which may happen now or after a finish motion completes.
        SetTargetPos(v3TargetPos);
        SetMoveSpeedTime( fSpeed );
        SetEnumParameter((int)runType);
        // Entering OUTRUN_PREPARE has no side effects; the branches below either move on to
        // A_OUTRUN at once, play a finish motion whose completion does so, or leave the status
        // waiting.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE);

        if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
        {
            if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
            {
                MotionEvent motion = m_AIPlayer.GetMotionEvent();

                // A runner still in full stride plays the finish-out motion first, while an
                // overrun motion skips straight to the out run; any other last motion leaves the
                // status at OUTRUN_PREPARE.
                switch (motion.GetLastMotionType())
                {
                    case PLAYER_MOTION_TYPE.ePMT_R_RUN_1:
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);
                        break;
                    case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:
                    case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                        break;
                }
            }
            else
            {
                MotionEvent motion = m_AIPlayer.GetMotionEvent();

                // A hitter still in a swing motion, or a runner whose run type is a slide, stays
                // in OUTRUN_PREPARE instead of starting the out run.
                if (motion.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_SWING &&
                        motion.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING &&
                        m_RunType != RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING &&
                        m_RunType != RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING)
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                }
            }
        }
        else
        {
            MotionEvent motion = m_AIPlayer.GetMotionEvent();

            // Non-hitters follow the same pattern as the first-base case: full stride gets the
            // finish-out motion, and sliding run types keep the prepare status.
            if (motion.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_RUN_1)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);
            }
            else
            {
                if (m_RunType != RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING &&
                        m_RunType != RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING)
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                }
            }
        }
    }

    public void InitLead()
    {
        // Places each of the three runners on its base facing a fixed point; any other role keeps
        // its position and only changes status.
        switch (m_AIPlayer.GetAIRole())
        {
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 0f), false);
                m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base1st.transform.position);
                break;
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(19.27f, 0f, 19.27f), false);
                m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base2st.transform.position);
                break;
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 38.96f), false);
                m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base3st.transform.position);
                break;
        }

        // OnEnterLead repeats the facing, resets m_CurrentLeadLevel and plays the lead pose.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_LEAD);
    }

    public void InitHomeIn( Vector3 v3TargetPos )
    {
        // OnEnterHomeIn decides whether a home-in run starts right away.
        SetTargetPos(v3TargetPos);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN);
    }

    public void InitAHomeRun()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOMERUN);
    }

    public void InitAHomeRun1()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOMERUN1);
    }

    public void InitAHomeRun2()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOMERUN2);
    }

    public void InitCastFlyLead(Vector3 v3TargetPos, Vector3 v3StartPos)
    {
        // The run starts only when ePMT_R_RUN_CAST completes, which calls InitFlyLeadAI with these
        // two positions.
        SetTargetPos(v3TargetPos);
        SetStartPos(v3StartPos);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_CAST_FLY_LEAD);
    }

    /// <summary>
    /// Predicts whether a fly-ball lead would move the runner at all, using the same distance bands
    /// as InitFlyLeadAI but measured from the current position.
    /// </summary>
    public bool CheckFlyLead(Vector3 v3TargetPos)
    {
        BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();

        // The distance from the runner to the ball's predicted zero-impact position picks how far
        // along the path the lead goes.
        float fDist = Vector3.Distance(m_AIPlayer.GetPosition(), ballPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
        Vector3 v3CurrPos = m_AIPlayer.GetPosition();
        Vector3 v3TargetTemp;
        v3TargetTemp = v3TargetPos - m_AIPlayer.GetPosition();

        float fTotalDist = Vector3.Distance(v3TargetPos, v3CurrPos);

        v3TargetTemp.Normalize();

        // Bands: under 40 gives 8% of the path, 40 up to 80 gives 15%, and 80 or more gives half.
        // Example: a path of 20 with the ball 50 away puts the lead point 3 units ahead.
        if (fDist < 40f)
        {
            v3TargetPos = v3CurrPos + (v3TargetTemp * (fTotalDist*0.08f));
        }
        else if( fDist >= 40f && fDist < 80f )
        {
            v3TargetPos = v3CurrPos + (v3TargetTemp * (fTotalDist * 0.15f));
        }
        else if (fDist >= 80f)
        {
            v3TargetPos = v3CurrPos + (v3TargetTemp * (fTotalDist * 0.5f));
        }

        Vector3 v3Foot = m_AIPlayer.GetFootPos();


        // The foot position is taken at the start position's height, so only horizontal distance
        // counts.
        float fLeadDist = Vector3.Distance(v3CurrPos, new Vector3(v3Foot.x, m_v3StartPos.y, v3Foot.z));
        float fLeadTargetDist = Vector3.Distance(v3CurrPos, v3TargetPos);

        // Returns false when the lead point is no farther than the feet already are, for example a
        // 3-unit lead against feet 3.5 units away.
        if (fLeadTargetDist <= fLeadDist)
        {
            return false;
        }

        return true;
    }

    public void InitFlyLeadAI(Vector3 v3TargetPos, Vector3 v3StartPos)
    {
        BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
        // Without ball physics there is no landing point, so the runner is sent back: its running
        // state is set from the runner slot that holds this player, then the lead return starts. A
        // player in none of the three slots keeps its state.
        if (ballPhysics == null)
        {
            if (m_AIPlayer == m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER))
            {
                m_AIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_1B;
            }
            else if (m_AIPlayer == m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER))
            {
                m_AIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_2B;
            }
            else if (m_AIPlayer == m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER))
            {
                m_AIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_3B;
            }
            InitLeadReturnAI();
            return;
        }

        // Same bands as CheckFlyLead, but the distances here are measured from v3StartPos while
        // the direction still comes from the current position.
        float fDist = Vector3.Distance(m_AIPlayer.GetPosition(), ballPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));

        Vector3 v3TargetTemp;
        v3TargetTemp = v3TargetPos - m_AIPlayer.GetPosition();

        float fTotalDist = Vector3.Distance(v3TargetPos, v3StartPos);

        v3TargetTemp.Normalize();

        if (fDist < 40f)
        {
            v3TargetPos = v3StartPos + (v3TargetTemp * (fTotalDist * 0.08f));
        }
        else if (fDist >= 40f && fDist < 80f)
        {
            v3TargetPos = v3StartPos + (v3TargetTemp * (fTotalDist * 0.15f));
        }
        else if (fDist >= 80f)
        {
            v3TargetPos = v3StartPos + (v3TargetTemp * (fTotalDist * 0.5f));
        }

        Vector3 v3Foot = m_AIPlayer.GetFootPos();


        float fLeadDist = Vector3.Distance(v3StartPos, new Vector3(v3Foot.x, m_v3StartPos.y, v3Foot.z));
        float fLeadTargetDist = Vector3.Distance(v3StartPos, v3TargetPos);

        // A lead point no farther than the feet is replaced by the foot position, and the run goes
        // there instead.
        if (fLeadTargetDist <= fLeadDist)
        {
            v3TargetPos = v3Foot;
        }
        // Base reach is cleared before moving; UpdateFlyLead switches to A_FLYLEAD_WAIT when the
        // run time ends.
        m_AIPlayer.SetBaseReach(false);
        CalcRun(v3TargetPos, m_AIPlayer.GetMoveSpeedTime(), AI_RUN_TYPE.eART_FULL_RUN);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_FLYLEAD);
    }

    /////////////////////////////
    //state set init
    /////////////////////////////
    void SetActionStatus(AI_ACTION_STATUS aiAction)
    {
        // The exit hook has no effect. Enter handlers can call SetActionStatus again (INITIALIZE,
        // MOTION_CALC, HOME_IN), so when this returns m_ActionStatus may differ from aiAction.
        OnExitAIStatus(m_ActionStatus);
        m_ActionStatus = aiAction;
        OnEnterAIStatus(m_ActionStatus);
    }

    void OnEnterAIStatus(AI_ACTION_STATUS aiAction)
    {
        // Statuses without a case here, such as the cast, steal, lead-return-run, delay and
        // home-in-finish statuses, change nothing on entry.
        switch (aiAction)
        {
            case AI_ACTION_STATUS.eAAS_INITIALIZE:				OnEnterInitialize();
                break;
            case AI_ACTION_STATUS.eAAS_A_READY: OnEnterAReady();
                break;
            case AI_ACTION_STATUS.eAAS_A_HOMERUN: OnEnterAHomeRun();
                break;
            case AI_ACTION_STATUS.eAAS_A_HOMERUN1: OnEnterAHomeRun1();
                break;
            case AI_ACTION_STATUS.eAAS_A_HOMERUN2: OnEnterAHomeRun2();
                break;
            case AI_ACTION_STATUS.eAAS_RUN: OnEnterRun();
                break;
            case AI_ACTION_STATUS.eAAS_A_TURN: OnEnterTurn();
                break;
            case AI_ACTION_STATUS.eAAS_A_MOTION_CALC: OnEnterMotionCalc();
                break;
            case AI_ACTION_STATUS.eAAS_A_MOTION_RUN: OnEnterMotionRun();
                break;
            case AI_ACTION_STATUS.eAAS_A_MOTION_ACTION: OnEnterMotionAction();
                break;
            case AI_ACTION_STATUS.eAAS_A_REACH: OnEnterReach();
                break;
            case AI_ACTION_STATUS.eAAS_A_NEXTBASE: OnEnterNextBase();
                break;
            case AI_ACTION_STATUS.eAAS_A_SLOWRUN: OnEnterSlowRun();
                break;
            case AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE: OnEnterOutRunPrepare();
                break;
            case AI_ACTION_STATUS.eAAS_A_OUTRUN: OnEnterOutRun();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD: OnEnterLead();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_ADD: OnEnterLeadAdd();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_BACK: OnEnterLeadBack();
                break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN: OnEnterHomeIn();
                break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN_RUN: OnEnterHomeInRun();
                break;
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD: OnEnterFlyLead();
                break;
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT: OnEnterFlyLeadWait();
                break;
            case AI_ACTION_STATUS.eAAS_A_SLIDING_2: OnEnterSliding2();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_RETURN: OnEnterLeadReturn();
                break;
        }
    }

    void OnEnterInitialize()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_READY);
    }


    void OnEnterAReady()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
        // Turns the waiting batter toward a fixed point on the z axis.
        m_AIPlayer.LookAt(new Vector3(0f, 0f, 18.44f), false);
    }

    void OnEnterAHomeRun()
    {
        // Each home-run variant is placed at the origin, turned toward (0,0,1) there, and only
        // then moved onto its base while its own home-run motion plays.
        m_AIPlayer.SetPosition(new Vector3(0f, 0f, 0f));
        m_AIPlayer.LookAt(new Vector3(0f, 0f, 1f), false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN);
        m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base1st.transform.position);
    }

    void OnEnterAHomeRun1()
    {
        // Same setup as OnEnterAHomeRun, ending on second base.
        m_AIPlayer.SetPosition(new Vector3(0f, 0f, 0f));
        m_AIPlayer.LookAt(new Vector3(0f, 0f, 1f), false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1);
        m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base2st.transform.position);
    }

    void OnEnterAHomeRun2()
    {
        // Same setup again, ending on third base.
        m_AIPlayer.SetPosition(new Vector3(0f, 0f, 0f));
        m_AIPlayer.LookAt(new Vector3(0f, 0f, 1f), false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_2);
        m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base3st.transform.position);
    }

    void OnEnterHomeInRun()
    {
    }

    void OnEnterRun()
    {
        // Activates the timer for the run that CalcRun already set up.
        m_Timer.Active = true;
    }

    void OnEnterLeadReturnRun()
    {
        m_Timer.Active = true;
    }

    void OnEnterTurn()
    {
    }

    void OnEnterMotionCalc()
    {
        // The run type is cleared first, so any path in ProcessMotionAI that assigns nothing
        // leaves eRRT_NONE, which UpdateRun treats as a plain stop at the base.
        m_RunType = RUNNER_RUNTYPE.eRRT_NONE;

        ProcessMotionAI();
        // MOTION_RUN keeps the same straight-line run but now checks the distance against the
        // chosen run type's trigger range.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_RUN);
    }

    void OnEnterMotionRun()
    {
    }

    void OnEnterMotionAction()
    {
    }

    void OnEnterReach()
    {
    }

    void OnEnterNextBase()
    {
    }

    void OnEnterOutRun()
    {
        // Replays the parameters stored by InitOutRun; CalcRun restarts the move from the player's
        // current position.
        m_Timer.Active = true;
        CalcRun(m_v3TargetPos, m_fMoveSpeedTime, (AI_RUN_TYPE)m_iEnumParam);
    }

    void OnEnterOutRunPrepare()
    {
    }

    void OnEnterSlowRun()
    {
        // Both bat attachments are hidden for the slow run.
        m_AIPlayer.ActiveEquip(ITEM_EQUIP.eIE_BAT_L, false);
        m_AIPlayer.ActiveEquip(ITEM_EQUIP.eIE_BAT_R, false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_2);
    }

    void OnEnterLead()
    {
        // Each new lead starts at level 0, so LeadEnd steps up from zero toward the manager's
        // level.
        m_CurrentLeadLevel = 0;
        switch (m_AIPlayer.GetAIRole())
        {
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 0f), false);
                break;
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(19.27f, 0f, 19.27f), false);
                break;
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 38.96f), false);
                break;
        }

        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD);
    }

    // lead Step
    public void InitLeadAdd()
    {
        // One lead step takes exactly 1 s, so the speed equals the lead distance, and
        // UpdateLeadAddAndBack moves the root dummy, not the player, from the origin along +x.
        // Example: a lead distance of 0.8 gives 0.8 units/s, and the dummy is at (0.4, 0, 0) after
        // 0.5 s.
        m_Timer.Active = true;

        Vector3 v3Pos = new Vector3( 0f, 0f, 0f );

        m_fReachTime = 1f;

        Vector3 v3TargetPos = v3Pos + new Vector3(m_AIPlayer.GetLeadDistance(), 0f, 0f);

        float fDist = Vector3.Distance(v3Pos, v3TargetPos);

        float fRunSpeed = fDist / m_fReachTime;

        SetStartPos(v3Pos);
        SetTargetPos(v3TargetPos );

        m_fRunSpeed = fRunSpeed;

        SetActionStatus(AI_ACTION_STATUS.eAAS_A_LEAD_ADD);
    }

    public void InitLeadBack()
    {
        // Mirror of InitLeadAdd along -x.
        m_Timer.Active = true;

        Vector3 v3Pos = new Vector3(0f, 0f, 0f);

        m_fReachTime = 1f;

        Vector3 v3TargetPos = v3Pos + new Vector3(-1 * m_AIPlayer.GetLeadDistance(), 0f, 0f);

        float fDist = Vector3.Distance(v3Pos, v3TargetPos);

        float fRunSpeed = fDist / m_fReachTime;

        SetStartPos(v3Pos);
        SetTargetPos(v3TargetPos);

        m_fRunSpeed = fRunSpeed;

        SetActionStatus(AI_ACTION_STATUS.eAAS_A_LEAD_BACK);
    }

    public void InitLeadReturnRun()
    {
        // Roles other than the three runners leave the target at the zero vector.
        Vector3 v3Pos;
        v3Pos = new Vector3();

        switch (m_AIPlayer.GetAIRole())
        {
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
                v3Pos = m_AIPlayer.GetAIManager().m_Base1st.transform.position;
                break;
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
                v3Pos = m_AIPlayer.GetAIManager().m_Base2st.transform.position;
                break;
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                v3Pos = m_AIPlayer.GetAIManager().m_Base3st.transform.position;
                break;

        }

        // The status is set before CalcRun; it has no enter handler, so the order changes nothing
        // on entry. UpdateWithMotion drives it through UpdateRun, which starts the slide back once
        // the runner is within GlobalData.g_RunnerLeadDefault of the base.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_LEAD_RETURN_RUN);

        CalcRun(v3Pos, m_AIPlayer.GetLeadReturnSpeed(), AI_RUN_TYPE.eART_FULL_RUN);

    }

    public void InitLeadReturnAI()
    {



        // Entering LEAD_RETURN plays the return motion and queues its end and the wait pose,
        // before the move fields below are filled.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_LEAD_RETURN);

        Vector3 v3Pos;
        v3Pos = new Vector3();

        switch (m_AIPlayer.GetAIRole())
        {
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 0f), false);
                v3Pos = m_AIPlayer.GetAIManager().m_Base1st.transform.position;
                break;
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(19.27f, 0f, 19.27f), false);
                v3Pos = m_AIPlayer.GetAIManager().m_Base2st.transform.position;
                break;
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 38.96f), false);
                v3Pos = m_AIPlayer.GetAIManager().m_Base3st.transform.position;
                break;

        }

        m_Timer.Active = true;

        Vector3 v3CurrPos = m_AIPlayer.GetPosition();


        float fDist = Vector3.Distance(v3CurrPos, v3Pos);

        // The time is fixed at 1.75 s whatever the distance: 3.5 units back gives 2 units/s.
        // UpdateLeadReturn only moves the runner, and this class changes no status when the time
        // ends.
        m_fReachTime = 1.75f;

        float fRunSpeed = fDist / m_fReachTime;

        SetStartPos(v3CurrPos);

        SetTargetPos(v3Pos);

        m_fRunSpeed = fRunSpeed;

    }


    public void InitLeadReturnDelayAI()
    {
        AIConstantsDataReader aiConstData = GlobalData.GetLevelManager().m_AIConstantsData;

        m_Timer.Active = true;

        // Unity's float Random.Range includes both bounds; the value here is a wait time, not a
        // run time.
        m_fReachTime = UnityEngine.Random.Range(aiConstData.GetData(AI_CONSTATNTS.eAIC_LEADOFF_RETRUN_DELAY_TIME_MIN),
                                                aiConstData.GetData(AI_CONSTATNTS.eAIC_LEADOFF_RETRUN_DELAY_TIME_MAX));

        // UpdateLeadRetrunDelay starts InitSliding2AI once the timer passes this delay.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_LEAD_RETURN_DELAY);
        // Logs the chosen delay at error level.
        Debug.LogError("Lead Return Delay : " + m_fReachTime);
    }

    public void InitSliding2AI()
    {
        // Cleared so that UpdateSliding2 can set it again when the root dummy reaches the base.
        m_AIPlayer.SetBaseReach(false);

        Vector3 v3ObjectRootPos = m_AIPlayer.GetObjectRootDummyPos();
        Vector3 v3Pos;
        v3Pos = new Vector3();
        switch (m_AIPlayer.GetAIRole())
        {
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 0f), false);
                v3Pos = m_AIPlayer.GetAIManager().m_Base1st.transform.position;
                break;
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(19.27f, 0f, 19.27f), false);
                v3Pos = m_AIPlayer.GetAIManager().m_Base2st.transform.position;
                break;
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                m_AIPlayer.LookAt(new Vector3(0f, 0f, 38.96f), false);
                v3Pos = m_AIPlayer.GetAIManager().m_Base3st.transform.position;
                break;
        }

        // Compares the stored target, before it is replaced by the base below, with the root
        // dummy; more than 4 units away means a run back first, and that run calls this method
        // again from UpdateRun once it is close.
        float fTargetDist = Vector3.Distance(m_v3TargetPos, v3ObjectRootPos);

        if (fTargetDist > 4f)
        {
            InitLeadReturnRun();
            return;
        }

        SetActionStatus(AI_ACTION_STATUS.eAAS_A_SLIDING_2);
        m_Timer.Active = true;


        float fDist = Vector3.Distance(v3ObjectRootPos, v3Pos);



        // The slide moves at a fixed 5 units/s: 3 units to the base gives an m_fReachTime of 0.6
        // s.
        float fRunSpeed = 5f;

        SetStartPos(v3ObjectRootPos);
        SetTargetPos(v3Pos);

        m_fReachTime = fDist / fRunSpeed;

        m_fRunSpeed = fRunSpeed;
    }

    void OnEnterLeadAdd()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD);
    }

    void OnEnterLeadBack()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK);
    }

    void OnEnterSliding2()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2);
    }
    

    void OnEnterLeadReturn()
    {
        // Three motions in a chain: return start, return end, then the wait pose.
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC);
        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_DE);
        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
    }

    void OnEnterHomeIn()
    {
        MotionEvent motion = m_AIPlayer.GetMotionEvent();


        // When the runner arrived with a slide-start motion, that motion's completion handles the
        // rest; any other last motion starts the home-in run at once.
        switch (motion.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC:
                break;
            default:
                InitHomeInRun();
                break;
        }


    }

    void OnEnterStealRun()
    {
    }

    void OnEnterFlyLeadCalc()
    {
    }

    void OnEnterFlyLead()
    {
    }

    void OnEnterFlyLeadWait()
    {
        // When this motion completes, a runner heading to second or third is turned away from a
        // base.
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY);
    }

    void OnExitAIStatus(AI_ACTION_STATUS aiAction)
    {


    }

    public bool IsNextBaseTurn()
    {
        // True only in A_NEXTBASE, which UpdateMotionAction sets after an overrun.
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_A_NEXTBASE:
                {
                    return true;
                }
        }

        return false;
    }

    public bool IsFlyLead()
    {
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD:
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT:
                return true;
        }
        return false;
    }


    public bool IsBaseReturn()
    {
        switch (m_RunType)
        {
            case RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN:
            case RUNNER_RUNTYPE.eRRT_OVERRUN_BACK:
                return true;
        }
        return false;
    }

    public bool IsNextBaseRun()
    {
        // Within this class, m_NextBasee is written only by IsPossibleNextBaseRun, so this
        // reflects the last decision made there.
        return m_NextBasee == AI_BASE_RUNNING.eABR_TO_NONE ? false : true;
    }

    override public void OnMotionCompelete(PLAYER_MOTION_TYPE motion)
    {
        // Dispatches on the finished motion, chaining slide, overrun, finish, cast and lead-slide
        // motions into their follow-ups or into a new status.
        if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC)
        {
            // The headfirst slide started by CheckStartMotionAction plays its home ending when
            // heading home; otherwise an outer plays the fail motion and anyone else the normal
            // end.
            if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME);
            }
            else
            {
                if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL);
                }
                else
                {

                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_DE);
                }
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC)
        {
            // Same choice for the leg-first slide.
            if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME);
            }
            else
            {
                if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL);
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_DE);
                }
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC)
        {
            //홈으로 돌아오기
            if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
            {
                // Home slides: an outer plays the out ending, and the home-in camera turns on only
                // when the player from GlobalData.GetAttachedPlayer has the hitter role.
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT);

                AIPlayer catchingPlayer = GlobalData.GetAttachedPlayer();

                if (catchingPlayer != null)
                {
                    if (GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                    {
                        m_AIPlayer.ActiveHomeInCamera();
                    }
                }
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE);

                // The safe ending skips the camera during foul or bunt-out ball status, and falls
                // back to the manager's catching player when no attached player exists.
                if (m_AIPlayer.m_AIManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && m_AIPlayer.m_AIManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
                {
                    AIPlayer catchingPlayer = GlobalData.GetAttachedPlayer();

                    if (catchingPlayer != null)
                    {
                        if (GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                        {
                            m_AIPlayer.ActiveHomeInCamera();
                        }
                    }
                    else
                    {
                        catchingPlayer = m_AIPlayer.GetAIManager().GetCatchingPlayer();
                        if (catchingPlayer != null)
                        {
                            if (catchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                            {
                                m_AIPlayer.ActiveHomeInCamera();
                            }
                        }
                    }
                }
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC)
        {
            //홈으로 돌아오기
            if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT);

                AIPlayer catchingPlayer = GlobalData.GetAttachedPlayer();

                if (catchingPlayer != null)
                {
                    if (GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                    {
                        m_AIPlayer.ActiveHomeInCamera();
                    }
                }


            }
            else
            {
                // Unlike the headfirst home slide, this safe ending checks no ball status before
                // turning the camera on.
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE);

                AIPlayer catchingPlayer = GlobalData.GetAttachedPlayer();

                if (catchingPlayer != null)
                {
                    if (GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                    {
                        m_AIPlayer.ActiveHomeInCamera();
                    }
                }
                else
                {
                    catchingPlayer = m_AIPlayer.GetAIManager().GetCatchingPlayer();
                    if (catchingPlayer != null)
                    {
                        if (catchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                        {
                            m_AIPlayer.ActiveHomeInCamera();
                        }
                    }
                }
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME ||
                    motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME)
        {
            // An outer starts the stored out run; a safe runner plays finish-out, whose completion
            // in HOME_IN_FINISH starts the home-in run.
            if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN_FINISH);
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE)
        {
            // HOME_IN's enter handler then starts the home-in run unless the last motion is a
            // slide start.
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2)
        {//From OverRun 2to3 //From OverRun 3toHome (Forward 1F)
            if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_OUTER)
            {
                // bMoveBase records whether a return to base was started; if none was, the runner
                // keeps base running in its current state.
                bool bMoveBase = false;
                if (m_AIPlayer.m_bReturnBase == true)
                {
                    bMoveBase = m_AIPlayer.m_AIManager.m_BaseRunnerManager.ActiveReturnBase(m_AIPlayer, true);
                }
                else if (m_AIPlayer.m_AIManager.m_AttackTeam.GetTeamID() !=
                            GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)
                {
                    // For a team whose ID differs from m_teamUID in personal info, the runner
                    // returns when another runner heads for the same base, or for the base
                    // Utility.GetAsLookBase maps to it. Several matches call ActiveReturnBase
                    // several times, and the flag keeps the last result.
                    for (int i = 0; i < 4; ++i)
                    {
                        AIPlayer baseRunner = m_AIPlayer.m_AIManager.m_BaseRunnerManager.GetPlayer(i);
                        if (baseRunner != null && baseRunner != m_AIPlayer)
                        {
                            if (m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                            {
                                if (baseRunner.m_CurrRunningState == m_AIPlayer.m_CurrRunningState ||
                                        Utility.GetAsLookBase(baseRunner.m_CurrRunningState) == m_AIPlayer.m_CurrRunningState)
                                {
                                    bMoveBase = m_AIPlayer.m_AIManager.m_BaseRunnerManager.ActiveReturnBase(m_AIPlayer, true);
                                }
                            }
                        }
                    }
                }
                
                if (bMoveBase == false)
                {
                    m_AIPlayer.ActiveBaseRunAI(m_AIPlayer.m_CurrRunningState, false);
                }
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_FINISH ||
                    motion == PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT)
        {
            // The same finish motions mean different things by status: in OUTRUN_PREPARE the feet
            // are repositioned and the out run begins, and in HOME_IN_FINISH the home-in run
            // begins.
            if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE)
            {
                MotionUtil.RepositionFootStep(m_AIPlayer, PLAYER_MOTION_TYPE.ePMT_NONE);

                SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
            }
            else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_HOME_IN_FINISH)
            {
                InitHomeInRun();
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN)
        {
            // The end of the overrun-return motion counts as being back on the base.
            m_AIPlayer.SetBaseReach(true);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R ||
                    motion == PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L ||
                    motion == PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END)
        {
            // Turns and stops end by resuming a full run to the stored target with the stored move
            // time.
            m_AIPlayer.LookAt(m_v3TargetPos, false);
            InitRun(m_v3TargetPos, m_fMoveSpeedTime, AI_RUN_TYPE.eART_FULL_RUN);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL ||
                    motion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL)
        {
            if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY)
        {
            if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
            {
                // Passes the offset from the first-base role position to the runner as the look
                // target.
                Vector3 v3LookAt = m_AIPlayer.GetPosition() - m_AIPlayer.GetAIManager().GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP);
                m_AIPlayer.LookAt(v3LookAt, false);
            }
            else if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
            {
                Vector3 v3LookAt = m_AIPlayer.GetPosition() - m_AIPlayer.GetAIManager().GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP);
                m_AIPlayer.LookAt(v3LookAt, false);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST)
        {
            // The cast-off motion starts whichever run its status stands for: a normal run, a
            // steal, or the fly lead.
            if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_CAST_RUN)
            {
                SetRunCaseType(RUNNER_CASE_TYPE.eRCT_NORMAL);
                InitRun(m_v3TargetPos, m_AIPlayer.GetMoveSpeedTime(), AI_RUN_TYPE.eART_FULL_RUN);
            }
            else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_STEALRUN)
            {
                SetRunCaseType(RUNNER_CASE_TYPE.eRCT_STEAL);
                InitRun(m_v3TargetPos, m_AIPlayer.GetMoveSpeedTime(), AI_RUN_TYPE.eART_FULL_RUN);
            }
            else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_CAST_FLY_LEAD)
            {
                m_RunCaseType = RUNNER_CASE_TYPE.eRCT_NORMAL;
                InitFlyLeadAI(m_v3TargetPos, m_v3StartPos);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2)
        {
            //리드 아웃
            if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
            {
                //out
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2_OUT);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2_SAFE);
            }
        }
    }

    void ProcessMotionAI()
    {


        // Sets m_RunType from who holds the ball, whether the runner is forced and the ball
        // status; OnEnterMotionCalc cleared it to eRRT_NONE, and any path that assigns nothing
        // keeps that value.
        AIConstantsDataReader aiConstData = GlobalData.GetLevelManager().m_AIConstantsData;
        AIPlayer attachedPlayer = GlobalData.GetAttachedPlayer();

        // With no attached player, the manager's ball-catch player stands in.
        if (attachedPlayer == null)
        {
            attachedPlayer = m_AIPlayer.m_AIManager.GetBallCatchPlayer();
        }

        if (attachedPlayer != null)
        {
            if (attachedPlayer.IsInFielder())
            {
//지금 몇루로 가고있는지
                if (m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_1B)
                {
                    // The distance from the target base to the ball's current position, on the
                    // ground plane, decides whether to slide.
                    Vector3 v3FielderPos = m_AIPlayer.m_AIManager.GetCurrBallPos();
                    v3FielderPos.y = 0f;

                    float fDist = Vector3.Distance(m_v3TargetPos, v3FielderPos);

                    // Forced runners slide leg first within the LEGFIRSTSLIDING range, others head
                    // first within HEADFIRSTSLIDING; out of range, a runner not heading home
                    // overruns and returns, and one heading home keeps eRRT_NONE.
                    if (m_AIPlayer.IsForceOutState())
                    {
                        if (fDist < aiConstData.GetData(AI_CONSTATNTS.eAIC_LEGFIRSTSLIDING))
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING;
                        }
                        else if (m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                        }
                    }
                    else
                    {
                        if (fDist < aiConstData.GetData(AI_CONSTATNTS.eAIC_HEADFIRSTSLIDING))
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING;
                        }
                        else if (m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                        }
                    }
                }
                else
                {
                    // An m_BoundenReturn of eABR_BACK_TO_1B gives a leg-first slide; any other
                    // value gives eRRT_RUN_FINISH.
                    switch (m_AIPlayer.m_BoundenReturn)
                    {
                        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                            {
                                m_RunType = RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING;
                            }
                            break;
                        default:
                            {
                                //foul
                                m_RunType = RUNNER_RUNTYPE.eRRT_RUN_FINISH;
                            }
                            break;
                    }
                }
            }
            else
            {
                AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
                // Ball with an outfielder, outside foul status: a possible next base means an
                // overrun, or an overrun back when running backward, and IsBoundReutn being true
                // leaves eRRT_NONE.
                if (aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
                {
                    if (aiPlayerManager.IsPossibleNextBaseRun(m_AIPlayer, aiPlayerManager.GetBallCatchPlayer(), out m_NextBasee))
                    {
                        if (m_AIPlayer.IsBackBaseRunning())
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_BACK;
                        }
                        else if (m_AIPlayer.IsBoundReutn() == false)
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN;
                        }
                    }
                    else
                    {
                        // No next base: a forward runner not heading home overruns and returns to
                        // the base.
                        if (!m_AIPlayer.IsBackBaseRunning() &&
                                m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                        }
                    }
                }
                else
                {
                    // A foul ball always sends the runner back to the base.
                    m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                }
            }
        }
        else
        {
            // No one holds the ball: the same rules apply, but the next-base check runs only when
            // a ball-catch player exists. Otherwise m_NextBasee keeps its old value and the runner
            // is treated as unable to advance; heading home is not excluded from the return here.
            AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
            if (aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
            {
                bool bNextBaseRun = false;

                if (aiPlayerManager.GetBallCatchPlayer() != null)
                {
                    bNextBaseRun = aiPlayerManager.IsPossibleNextBaseRun(m_AIPlayer, aiPlayerManager.GetBallCatchPlayer(), out m_NextBasee);
                }

                if (bNextBaseRun)
                {
                    if (m_AIPlayer.IsBackBaseRunning())
                    {
                        m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_BACK;
                    }
                    else if (m_AIPlayer.IsBoundReutn() == false)
                    {
                        m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN;
                    }
                }
                else
                {
                    if (!m_AIPlayer.IsBackBaseRunning())
                    {
                        m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                    }
                }
            }
            else
            {
                m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
            }
        }

        // A runner already running backward never gets the return motion; it falls back to
        // eRRT_NONE and simply stops at the base.
        if (m_RunType == RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN)
        {
            if (m_AIPlayer.IsBackBaseRunning())
            {
                m_RunType = RUNNER_RUNTYPE.eRRT_NONE;
            }
        }
    }

    void ProcessReach()
    {
        // Only base runners report reaching a base.
        if (!m_AIPlayer.IsBaseRunner())
        {
            return;
        }

        // Overruns add to m_OverRunCount and any other arrival resets it; the byte wraps to 0
        // after 255 in the default unchecked context.
        if (m_RunType == RUNNER_RUNTYPE.eRRT_OVERRUN)
        {
            m_OverRunCount++;
        }
        else
        {
            m_OverRunCount = 0;
        }

        // Clears the next-base flag, marks the base as reached and reports the base run to the
        // judge.
        m_AIPlayer.SetRunNextBase(false);
        m_AIPlayer.SetBaseReach(true);
        m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_RUN);
    }

    void UpdateMotionAction()
    {
        // Runs while the arrival motion plays and calls ProcessReach once arrival is detected,
        // either by distance or by how much of the motion remains.
        switch (m_RunType)
        {
            case RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING:
            case RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING:
                {
                    // Slides count as arrived when the root dummy is within 0.2 units of the
                    // target.
                    float fTargetDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());

                    if (fTargetDist < 0.2f)
                    {
                        ProcessReach();
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                    }
                }
                break;
            case RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN:
                {
                    if (m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN ||
                        m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1)
                    {
                        float fRemainTime = 0f;
                        float fDuration = 0f;
                        m_AIPlayer.GetMotionRemainTime(out fRemainTime, out fDuration);

                        // Fires while more than 20% of the return motion remains: 0.8 s left of
                        // 1.0 s gives 0.8 > 0.2. Any other motion falls back to the 0.2-unit
                        // distance test.
                        if ((fRemainTime / fDuration) > 0.2f)
                        {
                            ProcessReach();
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                        }
                    }
                    else
                    {
                        float fTargetDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());

                        if (fTargetDist < 0.2f)
                        {
                            ProcessReach();
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                        }
                    }
                }
                break;
            case RUNNER_RUNTYPE.eRRT_OVERRUN:
                {
                    if (m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1 ||
                            m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2)
                    {
                        float fRemainTime = 0f;
                        float fDuration = 0f;
                        m_AIPlayer.GetMotionRemainTime(out fRemainTime, out fDuration);

                        // Overrun motions arrive while more than half remains. The runner then
                        // leaves the base-reached state, takes m_NextBasee as its running state
                        // and enters A_NEXTBASE; a home runner only runs ProcessReach and stays in
                        // this status.
                        if ((fRemainTime / fDuration) > 0.5f)
                        {
                            ProcessReach();

                            if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_HOME_RUNNER)
                            {
                                m_AIPlayer.SetBaseReach(false);
                                m_AIPlayer.m_CurrRunningState = m_NextBasee;
                                m_AIPlayer.m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(m_AIPlayer);
                                SetActionStatus(AI_ACTION_STATUS.eAAS_A_NEXTBASE);
                            }
                        }
                    }
                    else
                    {
                        float fTargetDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());

                        if (fTargetDist < 0.2f)
                        {
                            ProcessReach();

                            if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_HOME_RUNNER)
                            {
                                m_AIPlayer.SetBaseReach(false);
                                m_AIPlayer.m_CurrRunningState = m_NextBasee;
                                m_AIPlayer.m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(m_AIPlayer);
                                SetActionStatus(AI_ACTION_STATUS.eAAS_A_NEXTBASE);
                            }
                        }
                    }
                }
                break;
            case RUNNER_RUNTYPE.eRRT_RUN_FINISH:
                {
                    Vector3 v3Foward;

                    // The dot product with the facing tells whether the target is still ahead. A
                    // positive value needs the 0.2-unit test, while zero or below (at or past the
                    // target) arrives at once; a target 1 unit straight behind gives -1.
                    v3Foward = m_v3TargetPos - m_AIPlayer.GetObjectRootDummyPos();

                    float fDist = Vector3.Dot(v3Foward, m_AIPlayer.GetGameObject().transform.forward);

                    if (fDist > 0f)
                    {
                        float fTargetDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());

                        if (fTargetDist < 0.2f)
                        {
                            ProcessReach();
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                        }
                    }
                    else
                    {
                        ProcessReach();
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                    }
                }
                break;
        }
    }

    void CheckStartMotionAction( float fBaseDist )
    {
        // fBaseDist is the distance from the interpolated position to the target. Each type starts
        // its motion within its own range and snaps the player onto the target before entering
        // A_MOTION_ACTION; eRRT_NONE starts nothing and runs on until the move time ends.
        switch (m_RunType)
        {
            case RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING:
                {

                    if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                    {
                        // A headfirst slide into home starts closer (under 4.3) than one into
                        // another base (under 5).
                        if (fBaseDist < 4.3f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                    else
                    {
                        if (fBaseDist < 5f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                }
                break;
            case RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING:
                {

                    if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                    {
                        if (fBaseDist < 5f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                    else
                    {
                        if (fBaseDist < 5f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                }
                break;
            case RUNNER_RUNTYPE.eRRT_OVERRUN:
                {
                    // An overrun starts earliest (under 6); the return waits for 2.4 and the
                    // finish for 1.6.
                    if (fBaseDist < 6f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                    }
                }
                break;
            case RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN:
                {
                    if (fBaseDist < 2.4f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                    }
                }
                break;
            case RUNNER_RUNTYPE.eRRT_RUN_FINISH:
                {
                    if (fBaseDist < 1.6f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                    }
                }
                break;
        }
    }

    void UpdateRun()
    {
        // The position is recomputed from the start on each call, not accumulated, so it depends
        // only on the timer. Example: start (0,0,0), target (10,0,0), speed 5 and t = 1.2 give
        // (6,0,0) and fDist 4.
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 v3Temp = m_v3TargetPos - m_v3StartPos;
            v3Temp.Normalize();
            Vector3 v3Pos = m_v3StartPos + (v3Temp * m_fRunSpeed * m_Timer.Time);

            float fDist = Vector3.Distance(m_v3TargetPos, v3Pos);

            switch (m_ActionStatus)
            {
                case AI_ACTION_STATUS.eAAS_RUN:
                    {
                        m_AIPlayer.SetPosition(v3Pos);

                        AIConstantsDataReader aiConstData = GlobalData.GetLevelManager().m_AIConstantsData;

                        // Inside this distance the runner locks turning and enters MOTION_CALC,
                        // which picks the run type and carries on in MOTION_RUN along the same
                        // path.
                        float fNextBaseDist = aiConstData.GetData(AI_CONSTATNTS.eAIC_NEXTBASERUNJUDGMENT);

                        //다음베이스 달리기 조건문
                        if (fDist < fNextBaseDist)
                        {
                            m_AIPlayer.m_bTurnLock = true;
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_CALC);
                        }
                    }
                    break;
                case AI_ACTION_STATUS.eAAS_A_MOTION_RUN:
                    {
                        m_AIPlayer.SetPosition(v3Pos);
                        CheckStartMotionAction(fDist);
                    }
                    break;
                case AI_ACTION_STATUS.eAAS_A_LEAD_RETURN_RUN:
                    {
                        m_AIPlayer.SetPosition(v3Pos);
                        // Once close enough to the base, the lead-return run switches to the slide
                        // back.
                        if (fDist < GlobalData.g_RunnerLeadDefault)
                        {
                            InitSliding2AI();
                        }
                    }
                    break;
                default:
                    {
                        // Out run, slow run and MOTION_CALC only move.
                        m_AIPlayer.SetPosition(v3Pos);
                    }
                    break;
            }
        }
        else
        {
            // When the time runs out the player is not snapped to the target and stays at the last
            // interpolated position; only a MOTION_RUN with no run type completes here.
            switch (m_ActionStatus)
            {
                case AI_ACTION_STATUS.eAAS_A_MOTION_RUN:
                    {

                        if (m_RunType == RUNNER_RUNTYPE.eRRT_NONE)
                        {

                            ProcessReach();

                            // Home runners and outers get ProcessReach but keep MOTION_RUN and no
                            // wait pose.
                            if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_HOME_RUNNER &&
                                    m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_OUTER)
                            {
                                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
                                SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                            }
                        }
                    }
                    break;
                case AI_ACTION_STATUS.eAAS_A_OUTRUN:
                    {

                    }
                    break;
                case AI_ACTION_STATUS.eAAS_A_SLOWRUN:
                    {

                    }
                    break;
                case AI_ACTION_STATUS.eAAS_RUN:
                    {

                    }
                    break;
            }
        }
    }

    void UpdateHomeInRun()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 v3Temp = m_v3TargetPos - m_v3StartPos;
            v3Temp.Normalize();
            Vector3 v3Pos = m_v3StartPos + (v3Temp * m_fRunSpeed * m_Timer.Time);
            m_AIPlayer.SetPosition(v3Pos);
        }
        else
        {
            // The home-in run ends by destroying the player's game object immediately.
            GameObject.DestroyImmediate(m_AIPlayer.GetGameObject());
        }
    }

    void UpdateFlyLead()
    {

        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 v3Temp = m_v3TargetPos - m_v3StartPos;
            v3Temp.Normalize();
            Vector3 v3Pos = m_v3StartPos + (v3Temp * m_fRunSpeed * m_Timer.Time);
            m_AIPlayer.SetPosition(v3Pos);
        }
        else
        {
            // A finished fly-lead run waits; entering FLYLEAD_WAIT plays the stop-ready motion.
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT);
        }
    }

    void UpdateLeadAddAndBack()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 v3Temp = m_v3TargetPos - m_v3StartPos;
            v3Temp.Normalize();
            Vector3 v3Pos = m_v3StartPos + (v3Temp * m_fRunSpeed * m_Timer.Time);

            // Moves the root dummy, not the player; with no end branch, the dummy stays at the
            // last interpolated point after 1 s.
            m_AIPlayer.SetObjectRootDummyPos(v3Pos);
        }
    }

    void UpdateLead()
    {
    }

    void UpdateSliding2()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 v3Temp = m_v3TargetPos - m_v3StartPos;
            v3Temp.Normalize();
            Vector3 v3Pos = m_v3StartPos + (v3Temp * m_fRunSpeed * m_Timer.Time);
            m_AIPlayer.SetPosition(v3Pos);
        }
        else
        {
            // Unlike UpdateRun, the slide snaps exactly onto the base when the time runs out.
            m_AIPlayer.SetPosition(m_v3TargetPos);
        }


        // Base reach is set once, when the root dummy comes within 0.1 of the base.
        if (!m_AIPlayer.IsBaseReach())
        {
            float fDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());

            if (fDist < 0.1f)
            {
                m_AIPlayer.SetBaseReach(true);
            }
        }
    }

    void UpdateLeadReturn()
    {

        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 v3Temp = m_v3TargetPos - m_v3StartPos;
            v3Temp.Normalize();
            Vector3 v3Pos = m_v3StartPos + (v3Temp * m_fRunSpeed * m_Timer.Time);
            m_AIPlayer.SetPosition(v3Pos);
        }
    }

    void UpdateLeadRetrunDelay()
    {
        // Strictly greater, so the slide back starts on the first update after the timer passes
        // the random delay.
        if(m_fReachTime < m_Timer.Time)
        {
            InitSliding2AI();
        }
    }

    public void LeadEnd()
    {
        // Moves one level per call: manager level 2 and current level 0 step out to 1, the next
        // call to 2, and a third call with equal levels plays the steal-ready pose.
        if (m_AIPlayer.m_AIManager.m_BaseRunnerManager.GetLeadLevel() > m_CurrentLeadLevel)
        {
            ++m_CurrentLeadLevel;
            InitLeadAdd();
        }
        else if (m_AIPlayer.m_AIManager.m_BaseRunnerManager.GetLeadLevel() < m_CurrentLeadLevel)
        {
            --m_CurrentLeadLevel;
            InitLeadBack();
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY);
        }
    }

    public override void UpdateWithMotion()
    {
        // The timer advances before dispatch in every status, including those with no per-frame
        // work.
        m_Timer.Time += Time.smoothDeltaTime;

        switch (m_ActionStatus)
        {
            // Statuses with no case or only a bare break wait for OnMotionCompelete or an Init*
            // call to move on.
            case AI_ACTION_STATUS.eAAS_INITIALIZE:
            case AI_ACTION_STATUS.eAAS_A_READY:

                break;

            // All straight-line run statuses share UpdateRun, which branches on the status itself.
            case AI_ACTION_STATUS.eAAS_A_MOTION_CALC:
            case AI_ACTION_STATUS.eAAS_A_MOTION_RUN:
            case AI_ACTION_STATUS.eAAS_A_OUTRUN:
            case AI_ACTION_STATUS.eAAS_A_SLOWRUN:
            case AI_ACTION_STATUS.eAAS_RUN:
                {
                    UpdateRun();
                }
                break;
            case AI_ACTION_STATUS.eAAS_A_TURN:
                break;
            case AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE:
                break;
            case AI_ACTION_STATUS.eAAS_A_REACH:
                break;
            case AI_ACTION_STATUS.eAAS_A_NEXTBASE:
                break;
            case AI_ACTION_STATUS.eAAS_A_MOTION_ACTION:
                UpdateMotionAction();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD:
                UpdateLead();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_ADD:
                UpdateLeadAddAndBack();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_BACK:
                UpdateLeadAddAndBack();
                break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN_FINISH:
                break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN_RUN:
                UpdateHomeInRun();
                break;
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD:
                UpdateFlyLead();
                break;
            case AI_ACTION_STATUS.eAAS_A_STEALRUN:
                break;
            case AI_ACTION_STATUS.eAAS_A_SLIDING_2:
                UpdateSliding2();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_RETURN_RUN:
                UpdateRun();

                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_RETURN:
                UpdateLeadReturn();
                break;
            case AI_ACTION_STATUS.eAAS_A_LEAD_RETURN_DELAY:
                UpdateLeadRetrunDelay();
                break;
        }
    }

    override public void OnDrawGizmos()
    {
    }

    AIATK_PLAYER_ROLE _GetAIRunnerRole()
    {
        // Matches this player by reference against the runner slots in the order first, second,
        // third, hitter; the first match wins and no match gives eAAPR_NONE.
        if (m_AIPlayer == m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER))
        {
            return AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
        }
        else if (m_AIPlayer == m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER))
        {
            return AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
        }
        else if (m_AIPlayer == m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER))
        {
            return AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
        }
        else if (m_AIPlayer == m_AIPlayer.GetAIManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER))
        {
            return AIATK_PLAYER_ROLE.eAAPR_HITTER;
        }
        return AIATK_PLAYER_ROLE.eAAPR_NONE;
    }




}
