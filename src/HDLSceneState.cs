/*
 * Runs one play scene as a queued state machine over PITCHER_SCENESTATE, for both the batter and
 * the pitcher play types. SetSceneState only enqueues a request. The next Update drains the queue,
 * calling OnExit for the old state and OnEnter for each new one, and then runs the per-frame
 * handler of whichever state is current. Handlers reach players, cameras, UI and game rules
 * through m_SceneManager, so Initialize must run before the first Update. Most states time
 * themselves with m_StateTimer, adding deltaTime while Active is set, and then either call back
 * into the scene manager or queue the next state; tutorial and promotion modes add extra branches.
 */
using UnityEngine;
#pragma warning disable 0649
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// HDL 씬 상태 머신
/// </summary>
public class HDLSceneState : SceneState2
{
    private const float m_cfBallPickerStartPos = 0.84f;

    /// <summary>
    /// Set by Initialize from the object passed in. Nearly every handler dereferences it, so a null
    /// here fails on the first state that does real work.
    /// </summary>
    private HDLHitScene m_SceneManager = null;
    /// <summary>
    /// The state whose handler runs each frame. It is assigned only while Update drains the queue,
    /// never inside SetSceneState, so a request made mid-frame does not change which handler runs
    /// for the rest of that frame.
    /// </summary>
    private PITCHER_SCENESTATE m_SceneState = PITCHER_SCENESTATE.ePS_NONE;
    /// <summary>
    /// Pending transitions in request order. If several are queued before one Update, each is
    /// entered and then exited in turn within that Update, and only the last stays current; its
    /// OnEnter runs before its first per-frame update.
    /// </summary>
    private Queue<PITCHER_SCENESTATE> m_StateMsgQueue = new Queue<PITCHER_SCENESTATE>();

    /// <summary>
    /// Main per-state clock. Handlers add deltaTime to Time only while Active is true, so clearing
    /// Active is how a timeout is kept from firing again. GetClassObject hands this timer to
    /// outside code.
    /// </summary>
    public CustomTimer m_StateTimer;
    /// <summary>
    /// Second clock for states that run two timings at once: the one-second line-up focus step, the
    /// foul sequence when the camera is not tracing the ball, and the second phase of the
    /// pitcher-change scene.
    /// </summary>
    public CustomTimer m_StateTimer2;
    /// <summary>
    /// Watchdog used only by ePS_USER_CONTROL_WAIT, which forces that wait to end once a ball has
    /// still been present for 20 seconds.
    /// </summary>
    public CustomTimer m_SkipTimer;

    private int m_LastCount;
    /// <summary>
    /// Whether the current pitch was hit. It is cleared on entry to prepare, steal and throw. The
    /// dead-ball checks read it during flight, and OnEnterThrowEnd reads it to choose between the
    /// hit and the no-hit handling.
    /// </summary>
    private bool m_bHit;
    /// <summary>
    /// Recomputed from isHit on every entry to ePS_THROWEND. When true, throw end hands over to the
    /// catcher's steal throw instead of the normal catch follow-through.
    /// </summary>
    private bool m_bStealState;
    private float m_fControlWaitTime;
    /// <summary>
    /// In the foul-ball state this marks that the delayed foul call has already played. In tutorial
    /// mode a true value also freezes the batter-side throw update.
    /// </summary>
    public bool m_bCheckValue;
    /// <summary>
    /// Timeout in seconds read by the pitcher-admission and throw-end updates and assigned by their
    /// entry methods. The pitcher-change entry that plays ePMT_P_CHANGE does not assign it, so that
    /// path keeps the value left by the previous state.
    /// </summary>
    public float m_fCheckTime;

    /// <summary>
    /// Current batting mode. It is cleared on entry to prepare and steal, and OnEnterThrow reads it
    /// to pick the bunt-ready stance over the normal ready stance.
    /// </summary>
    private HDLS_HITTER_MODE m_eCurHitterMode;
    private HDLS_PITCHER_MODE m_eCurPitcherMode;

    /// <summary>
    /// Index values accepted by GetClassObject; the single entry maps to m_StateTimer.
    /// </summary>
    public enum HLCLASS_OBJECT : int
    {
        eHLCO_TIMER = 0,
    }

    public HDLSceneState()
    {
    }
    ~HDLSceneState()
    {
    }

    public bool isHit
    {
        get { return m_bHit; }
        set { m_bHit = value; }
    }

    /// <summary>
    /// Read-only view of m_bStealState; it holds the value computed on the latest entry to
    /// ePS_THROWEND.
    /// </summary>
    public bool isSteal
    {
        get { return m_bStealState; }
    }

    public HDLS_HITTER_MODE CurHitterMode()
    {
        return m_eCurHitterMode;
    }

    /// <summary>
    /// Overwrites the mode unconditionally, unlike SetPitcherMode, which latches.
    /// </summary>
    public void SetHitterMode(HDLS_HITTER_MODE eMode)
    {
        m_eCurHitterMode = eMode;
    }

    public HDLS_PITCHER_MODE CurPitcherMode()
    {
        return m_eCurPitcherMode;
    }

    /// <summary>
    /// Latches the first non-NONE pitcher mode. Once a mode is set, other non-NONE calls are
    /// ignored until a NONE call clears it, and that call also turns off the perfect-pitch display.
    /// For example, NONE, then A, then B leaves A; a second NONE followed by B then gives B.
    /// </summary>
    public void SetPitcherMode(HDLS_PITCHER_MODE eMode)
    {
        if (eMode == HDLS_PITCHER_MODE.eHDLS_PM_NONE)
        {
            m_eCurPitcherMode = HDLS_PITCHER_MODE.eHDLS_PM_NONE;
            m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherUI.SetPerfectPitch(false);
        }
        else if (m_eCurPitcherMode == HDLS_PITCHER_MODE.eHDLS_PM_NONE)
        {
            m_eCurPitcherMode = eMode;
        }
    }

    /// 게임 초기화 작업
    public override bool Initialize(ClassObject obj)
    {
        // An 'as' cast yields null when obj is not an HDLHitScene; nothing here checks it, so the
        // failure would appear later in a handler. The method returns true in every case.
        m_SceneManager = obj as HDLHitScene;
        // New timers on each Initialize; every state afterwards only toggles Active and adds to
        // Time.
        m_StateTimer = new CustomTimer();
        m_StateTimer2 = new CustomTimer();
        m_SkipTimer = new CustomTimer();
        return true;
    }

    public override void Destroy()
    {
    }

    public override ClassObject GetClassObject(int classObject)
    {
        // Any index other than eHLCO_TIMER falls through to null.
        switch ((HLCLASS_OBJECT)classObject)
        {
            case HLCLASS_OBJECT.eHLCO_TIMER:
                return m_StateTimer;
        }
        return null;
    }

    /// <summary>
    /// True when the strike picker stays put at the pitch's final position instead of sliding: for
    /// ball type ID 1000000, or when the current release's underlying integer value is below 2, so
    /// which releases count depends on the numeric order of BPLAYER_PITCH_RELEASE. When true, the
    /// throw updates drive a shrinking strike gauge instead of moving the picker.
    /// </summary>
    private bool IsFixedStrikePicker()
    {
        if (m_SceneManager.GetCurrBallTypeID() == 1000000) return true;
        if ((int)m_SceneManager.GetCurPitchRelease() < 2) return true;
        return false;
    }

    public override void Update()
    {
        // Transitions are applied before the frame's handler, so a state requested during the last
        // frame has run its OnEnter before its first update. OnExit is skipped only when leaving
        // ePS_NONE, the state before the first request.
        while (m_StateMsgQueue.Count > 0)
        {
            PITCHER_SCENESTATE l_eNextState = m_StateMsgQueue.Dequeue();
            if (m_SceneState != PITCHER_SCENESTATE.ePS_NONE) OnExit();
            m_SceneState = l_eNextState;
            // The argument is passed as 0; OnEnter does not read it.
            OnEnter(0);
        }

        // ePS_NONE, ePS_INITIALIZE and ePS_HIT do nothing per frame. ePS_THROWMOTION,
        // ePS_CALC_PITCHING and ePS_CALC_OUT have no case here, so they stay current until some
        // other request is queued.
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP:
                OnFUpdateLineUp();
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP_2:
                OnFUpdateLineUp2();
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP_3:
                OnFUpdateLineUp3();
                break;
            case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION:
                OnFUpdateDefencePosition();
                break;
            case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION:
                OnFUpdateBatterAdmission();
                break;
            case PITCHER_SCENESTATE.ePS_PREPARE:
                OnFUpdatePrepare();
                break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:
                OnFUpdateStealBase();
                break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:
                OnFUpdatePredict();
                break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:
                OnFUpdateThrowCount();
                break;
            case PITCHER_SCENESTATE.ePS_THROW:
                OnFUpdateThrow();
                break;
            case PITCHER_SCENESTATE.ePS_THROWEND:
                OnFUpdateThrowEnd();
                break;
            case PITCHER_SCENESTATE.ePS_HIT:
                break;
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:
                OnFUpdateFoulBall();
                break;
            case PITCHER_SCENESTATE.ePS_SCORE:
                OnFUpdateScore();
                break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
                OnFUpdateBallDead();
                break;
            case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT:
                OnFUpdateUserControlWait();
                break;
            case PITCHER_SCENESTATE.ePS_VISUAL:
                OnFUpdateVisual();
                break;
            case PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY:
                OnFUpdatetInningChangeDelay();
                break;
            case PITCHER_SCENESTATE.ePS_TURN_END:
                OnFUpdateTurnEnd();
                break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:
                OnFUpdateGameResult();
                break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                // ePS_TURN_END_WAIT is driven by the bunt-out handlers, which show OUT and then
                // call back.
                OnFUpdateBuntOut();
                break;
            case PITCHER_SCENESTATE.ePS_GROUND:
                OnFUpdateGround();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION:
                OnFUpdatePitcherAdmission();
                break;
            case PITCHER_SCENESTATE.ePS_DEAD_BALL:
                OnFUpdateDeadBall();
                break;
            case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE:
                OnFUpdateHomeRunScene();
                break;
            case PITCHER_SCENESTATE.ePS_WINNING_HIT:
                OnFUpdateWinningHit();
                break;
            case PITCHER_SCENESTATE.ePS_GAME_END_WIN:
                OnFUpdateGameEndWin();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_TIRED:
                OnFUpdatePitcherTired();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_CHANGED:
                OnFUpdatePitcherChanged();
                break;
        }
    }

    public void SetWaitTime(float fTime)
    {
        m_fControlWaitTime = fTime;
    }

    public override void SetSceneState(int state)
    {
        PITCHER_SCENESTATE l_eState = (PITCHER_SCENESTATE)state;
        // While the inning-change delay is current, every request except ePS_VISUAL is dropped, so
        // that delay can only end in the visual scene. The test looks at the current state, not
        // the queue, so requests made in the frame the delay was queued, before Update enters it,
        // still go through.
        if (m_SceneState == PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY && l_eState != PITCHER_SCENESTATE.ePS_VISUAL)
            return;

        // Duplicates are not filtered; requesting the current state again exits and re-enters it
        // on the next Update.
        m_StateMsgQueue.Enqueue(l_eState);
    }

    public override int GetSceneState()
    {
        return (int)m_SceneState;
    }

    /// <summary>
    /// Runs the entry method for the state that Update has just made current. ePS_THROWMOTION has
    /// entry work here even though Update gives it no per-frame handler.
    /// </summary>
    public override void OnEnter(int lastScene)
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                OnEnterInitiaize();
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP:
                OnEnterLineUp();
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP_2:
                OnEnterLineUp2();
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP_3:
                OnEnterLineUp3();
                break;
            case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION:
                OnEnterDefencePosition();
                break;
            case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION:
                OnEnterBatterAdmission();
                break;
            case PITCHER_SCENESTATE.ePS_PREPARE:
                OnEnterPrepare();
                break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:
                OnEnterStealBase();
                break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:
                OnEnterPrediction();
                break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:
                OnEnterThrowCount();
                break;
            case PITCHER_SCENESTATE.ePS_THROWMOTION:
                OnEnterThrowMotion();
                break;
            case PITCHER_SCENESTATE.ePS_THROW:
                OnEnterThrow();
                break;
            case PITCHER_SCENESTATE.ePS_THROWEND:
                OnEnterThrowEnd();
                break;
            case PITCHER_SCENESTATE.ePS_HIT:
                break;
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:
                OnEnterFoulBall();
                break;
            case PITCHER_SCENESTATE.ePS_SCORE:
                OnEnterScore();
                break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
                OnEnterBallDead();
                break;
            case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT:
                OnEnterUserControlWait();
                break;
            case PITCHER_SCENESTATE.ePS_VISUAL:
                OnEnterVisual();
                break;
            case PITCHER_SCENESTATE.ePS_CALC_PITCHING:
                OnEnterCalcPitching();
                break;
            case PITCHER_SCENESTATE.ePS_CALC_OUT:
                OnEnterCalcOut();
                break;
            case PITCHER_SCENESTATE.ePS_TURN_END:
                OnEnterTurnEnd();
                break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:
                OnEnterGameResult();
                break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                OnEnterBuntOut();
                break;
            case PITCHER_SCENESTATE.ePS_GROUND:
                OnEnterGround();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION:
                OnEnterPitcherAdmission();
                break;
            case PITCHER_SCENESTATE.ePS_DEAD_BALL:
                OnEnterDeadBall();
                break;
            case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE:
                OnEnterHomeRunScene();
                break;
            case PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY:
                OnEnterInningChangeDelay();
                break;
            case PITCHER_SCENESTATE.ePS_WINNING_HIT:
                OnEnterWinningHit();
                break;
            case PITCHER_SCENESTATE.ePS_GAME_END_WIN:
                OnEnterGameEndWin();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_TIRED:
                OnEnterPitcherTired();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_CHANGED:
                OnEnterPitcherChanged();
                break;
        }
    }

    public override void OnExit()
    {
        // The stick-pressed state is cleared on every exit, before any state-specific cleanup;
        // states whose case only breaks get no other cleanup.
        m_SceneManager.ResetStickPressed();

        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP:
                OnExitLineUp();
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP_2:
                OnExitLineUp2();
                break;
            case PITCHER_SCENESTATE.ePS_LINEUP_3:
                OnExitLineUp3();
                break;
            case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION:
                OnExitDefencePosition();
                break;
            case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION:
                OnExitBatterAdmission();
                break;
            case PITCHER_SCENESTATE.ePS_PREPARE:
                OnExitPrepare();
                break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:
                OnExitStealBase();
                break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:
                OnExitPrediction();
                break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:
                OnExitThrowCount();
                break;
            case PITCHER_SCENESTATE.ePS_THROWMOTION:
                break;
            case PITCHER_SCENESTATE.ePS_THROW:
                OnExitThrow();
                break;
            case PITCHER_SCENESTATE.ePS_THROWEND:
                OnExitThrowEnd();
                break;
            case PITCHER_SCENESTATE.ePS_HIT:
                break;
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:
                break;
            case PITCHER_SCENESTATE.ePS_SCORE:
                OnExitScore();
                break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
                break;
            case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT:
                break;
            case PITCHER_SCENESTATE.ePS_VISUAL:
                break;
            case PITCHER_SCENESTATE.ePS_CALC_PITCHING:
                break;
            case PITCHER_SCENESTATE.ePS_CALC_OUT:
                break;
            case PITCHER_SCENESTATE.ePS_TURN_END:
                OnExitTurnEnd();
                break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:
                break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                break;
            case PITCHER_SCENESTATE.ePS_GROUND:
                OnExitGround();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION:
                OnExitPitcherAdmission();
                break;
            case PITCHER_SCENESTATE.ePS_DEAD_BALL:
                OnExitDeadBall();
                break;
            case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE:
                OnExitHomeRunScene();
                break;
            case PITCHER_SCENESTATE.ePS_WINNING_HIT:
                OnExitWinningHit();
                break;
            case PITCHER_SCENESTATE.ePS_GAME_END_WIN:
                OnExitGameEndWin();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_TIRED:
                OnExitPitcherTired();
                break;
            case PITCHER_SCENESTATE.ePS_PITCHER_CHANGED:
                OnExitPitcherChanged();
                break;
        }
    }

    #region Event-Condition Function
    private void OnEnterInitiaize()
    {
        AISimulationManager l_Simulator = GlobalData.m_PlayData.AIsimulator;
        // The opening commentary plays only when the AI simulator is not in text-broadcast mode;
        // the initialize UI is shown either way.
        if (!l_Simulator.m_TextBroadCast)
        {
            m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OPENNING);
        }
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterInitialize();
    }

    private void OnEnterLineUp()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterLineUp();

        // Both timers are activated, but only m_StateTimer2 is advanced by this state's update.
        m_StateTimer.Active = true;
        m_StateTimer2.Active = true;
        m_LastCount = -1;
    }

    private void OnFUpdateLineUp()
    {
        // A mouse-button release skips straight to the callback and returns before the timer is
        // advanced that frame.
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackLineUp();
            return;
        }

        if (m_StateTimer2.Active == true)
        {
            m_StateTimer2.Time += Time.deltaTime;
            // One focus step per second: Time must exceed 1.0 and then goes back to 0. At 60 fps,
            // with deltaTime near 0.0167, that is the 61st frame. When the focus index equals 10,
            // the callback fires instead of another step, so this screen ends one step after it
            // reaches that index.
            if (m_StateTimer2.Time > 1.0f)
            {
                m_StateTimer2.Time = 0.0f;
                if (m_SceneManager.GetFousLineUp() == 10) m_SceneManager.OnCallBackLineUp();
                else m_SceneManager.SetFocusLineUp();
            }
        }
    }

    /// <summary>
    /// Stops both clocks so nothing keeps ticking after the callback has moved on.
    /// </summary>
    private void OnExitLineUp()
    {
        m_StateTimer.Active = false;
        m_StateTimer2.Active = false;
    }

    private void OnEnterLineUp2()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterLineUp2();
        m_SceneManager.m_HDLSceneManager.OnEnterLineUp2();

        // A 50% roll picks one of two line-up cameras. The simulator's inning type then picks the
        // variant: 0 gives the TOP camera, and any other value gives BOTTOM.
        if (Utility.CheckRandomPer100(50.0f))
        {
            m_SceneManager.m_CameraManager.ActiveCamera(GlobalData.m_PlayData.AIsimulator.m_InningType == 0 ? eCameraType.eCT_LINEUPCAMERA2_TOP : eCameraType.eCT_LINEUPCAMERA2_BOTTOM);
        }
        else
        {
            m_SceneManager.m_CameraManager.ActiveCamera(GlobalData.m_PlayData.AIsimulator.m_InningType == 0 ? eCameraType.eCT_LINEUPCAMERA2_1_TOP : eCameraType.eCT_LINEUPCAMERA2_1_BOTTOM);
        }

        // Only m_StateTimer is activated here. m_StateTimer2 keeps whatever Active value it had,
        // and ePS_LINEUP's exit turns it off, so the focus step below runs only if it was left
        // active.
        m_StateTimer.Active = true;
        m_LastCount = -1;
    }

    private void OnFUpdateLineUp2()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackLineUp2();
            return;
        }

        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            // The 3 s timeout puts Time back to 0 but leaves Active true, so if the callback does
            // not change state it fires again 3 s later.
            if (m_StateTimer.Time > 3.0f)
            {
                m_StateTimer.Time = 0.0f;
                m_SceneManager.OnCallBackLineUp2();
            }
        }

        if (m_StateTimer2.Active == true)
        {
            m_StateTimer2.Time += Time.deltaTime;
            if (m_StateTimer2.Time > 1.0f)
            {
                m_StateTimer2.Time = 0.0f;
                // Unlike ePS_LINEUP, reaching focus index 10 here only stops the stepping; the 3 s
                // timeout ends the screen.
                if (m_SceneManager.GetFousLineUp() != 10) m_SceneManager.SetFocusLineUp();
            }
        }
    }

    private void OnExitLineUp2()
    {
        m_StateTimer.Active = false;
        m_StateTimer2.Active = false;
    }

    private void OnEnterLineUp3()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterLineUp3();
        m_SceneManager.m_HDLSceneManager.OnEnterLineUp3();

        // 50% choice between two cameras. Both timers start, so focus stepping runs alongside the
        // 2.5 s timeout.
        if (Utility.CheckRandomPer100(50.0f)) m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA3);
        else m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA3_1);

        m_StateTimer.Active = true;
        m_StateTimer2.Active = true;
        m_LastCount = -1;
    }

    private void OnFUpdateLineUp3()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackLineUp3();
            return;
        }

        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            // Same pattern as the second line-up screen, with a 2.5 s timeout.
            if (m_StateTimer.Time > 2.5f)
            {
                m_StateTimer.Time = 0.0f;
                m_SceneManager.OnCallBackLineUp3();
            }
        }

        if (m_StateTimer2.Active == true)
        {
            m_StateTimer2.Time += Time.deltaTime;
            if (m_StateTimer2.Time > 1.0f)
            {
                m_StateTimer2.Time = 0.0f;
                if (m_SceneManager.GetFousLineUp() != 10) m_SceneManager.SetFocusLineUp();
            }
        }
    }

    private void OnExitLineUp3()
    {
        // The intro UI is hidden only when this third line-up screen exits; the first two exits
        // leave it up.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.IntroUI.gameObject.SetActive(false);
        m_StateTimer.Active = false;
        m_StateTimer2.Active = false;
    }

    private void OnEnterDefencePosition()
    {
        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAM_DEFENCEPOSITION);
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterDefencePosition();
        m_SceneManager.m_HDLSceneManager.OnEnterDefencePosition();

        m_StateTimer.Active = true;
        m_LastCount = -1;
    }

    private void OnFUpdateDefencePosition()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackDefencePosition();
            return;
        }

        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            // The 5 s timeout clears Active, so the callback runs once even if the state does not
            // change at once.
            if (m_StateTimer.Time > 5.0f)
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackDefencePosition();
            }
        }
    }

    private void OnExitDefencePosition()
    {
        m_StateTimer.Active = false;
    }

    private void OnEnterBatterAdmission()
    {
        // In tutorial mode the tutorial overlay UI is turned off before the batter is introduced.
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial ) m_SceneManager.m_HDLSceneManager.m_TutorialInGame.ShowOffUI();

        m_SceneManager.m_HDLSceneManager.m_WindMgr.SetWindSpeed();

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterBatterAdmission();

        // The lead level is reset to 0 on both the runner manager and the lead button, so the two
        // start each batter in agreement.
        m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetLeadLevel(0);
        m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.SetLeadChangeBtnLevel(0);

        AssetBundleManager.UnLoadUncompressedAssetBundleData(true);

        // The catcher is made visible, with its shadow applied, only when the user bats.
        if (m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_SceneManager.m_PlayerCatcher.GetGameObject().SetActive(true);
            m_SceneManager.m_PlayerCatcher.ApplyPJShadow();
        }
        BPlayerTeamTBL l_TeamTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam l_teamTBLData = null;
        // If the batter's team number is missing from the team table, the error is logged and the
        // rest of entry is skipped: no record card, formation, cheer songs, commentary or timer
        // start. The state still ends on a click, because its update never reads the timer.
        if (l_TeamTBL.FindFromTBL(m_SceneManager.m_PlayerBatter.GetCardBaseInfo().GetTeamNo(), out l_teamTBLData) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + m_SceneManager.m_PlayerBatter.GetCardBaseInfo().GetTeamNo());
            return;
        }

        m_SceneManager.m_HDLSceneManager.DisplayPlayerRecordCard(m_SceneManager.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo());
        // Season mode builds the batter record from the player card info alone; other modes also
        // pass the base card info.
        if(GlobalData.m_PlayData.mode == E_GAME_MODE.Season) m_SceneManager.m_HDLSceneManager.SetBatterRecord(m_SceneManager.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo());
        else m_SceneManager.m_HDLSceneManager.SetBatterRecord(m_SceneManager.m_PlayerBatter.GetCardBaseInfo(), m_SceneManager.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo());

        m_SceneManager.m_HDLSceneManager.DefaultDefenceFormation(m_SceneManager.m_PlayerBatter);

        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);

        // The previous cheer song is stopped before this batter's player and team songs are
        // started, so they do not overlap.
        GlobalData.GetSoundManager().StopCheerSong();
        m_SceneManager.PlayPlayerCheerSong();
        m_SceneManager.PlayTeamCheerSong();
        m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BATTER_ADDMISSION);

        m_StateTimer.Active = true;
        m_LastCount = -1;

        m_SceneManager.DestroyHDBall();
    }

    private void OnFUpdateBatterAdmission()
    {
        // This state reacts to a mouse press (Down), while most others react to a release, and it
        // has no timeout.
        if (Input.GetMouseButtonDown(0) == true)
        {
            m_SceneManager.OnCallBackBatterAdmission();
            return;
        }
    }

    private void OnExitBatterAdmission()
    {
        m_StateTimer.Active = false;

        // All scene UI and the batter record window are hidden on exit, so the pitch states start
        // from a clean screen.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);
        m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterRecordUI.ShowWindow(false);
    }

    private void OnEnterPitcherAdmission()
    {
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial ) m_SceneManager.m_HDLSceneManager.m_TutorialInGame.ShowOffUI();

        m_SceneManager.m_HDLSceneManager.m_WindMgr.SetWindSpeed();

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterPitcherAdmission();
        

        // The broadcast camera is turned off and the judges are reset to their basic motion before
        // the pitcher's camera is chosen below.
        m_SceneManager.DeActiveBroadcastCamera();
        m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
        
        // Only batter play needs this: the catcher starts in its wait motion and is made visible
        // with its shadow.
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_SceneManager.m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT); // 시작 포수는 해당 모션
                m_SceneManager.m_PlayerCatcher.GetGameObject().SetActive(true);
                m_SceneManager.m_PlayerCatcher.ApplyPJShadow();
                break;
        }
        
        BPlayerTeamTBL l_TeamTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam l_teamTBLData = null;
        // As in batter admission, a missing team number logs an error and returns early, skipping
        // the motion, camera and timer setup. The state then ends only on a click.
        if (l_TeamTBL.FindFromTBL(m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().GetTeamNo(), out l_teamTBLData) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().GetTeamNo());
            return;
        }

        m_SceneManager.m_HDLSceneManager.DisplayPitcherRecordCard(m_SceneManager.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo());
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season) m_SceneManager.m_HDLSceneManager.SetPitcherRecord(m_SceneManager.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo());
        else m_SceneManager.m_HDLSceneManager.SetPitcherRecord(m_SceneManager.m_PlayerPitcher.GetCardBaseInfo());

        m_SceneManager.m_HDLSceneManager.DefaultDefenceFormation(m_SceneManager.m_PlayerBatter);

        // Normal entry, not a button-driven change: the catcher's current position is stored in
        // m_CatcherPos, and one of three stretch motions plays, each with its own admission
        // timeout.
        if ( !m_SceneManager.m_HDLSceneManager.m_bChangePitcherByBtn )
        {
            m_SceneManager.m_CatcherPos = m_SceneManager.m_PlayerCatcher.GetPosition();

            // With int arguments Random.Range excludes the upper bound, so each of 0, 1 and 2 has
            // a one-in-three chance. For example, 1 plays ePMT_P_STRETCH_2 and gives an 8 s wait.
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH);
                    m_fCheckTime = 10.0f;
                    break;
                case 1:
                    m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH_2);
                    m_fCheckTime = 8.0f;
                    break;
                case 2:
                    m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH_3);
                    m_fCheckTime = 3.0f;
                    break;
            }

            m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA, m_SceneManager.m_PlayerPitcher.GetGameObject());

            if (Utility.CheckRandomPer100(50)) m_SceneManager.m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1);
            else m_SceneManager.m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2);
        }
        else
        {
            // Pitcher-change entry. l_change marks the 70% branch, where the pitcher plays a
            // throw, throw-end and return sequence with a 10 s timeout. The other 30% plays
            // ePMT_P_CHANGE and leaves m_fCheckTime unchanged.
            bool l_change = false;
            if (Utility.CheckRandomPer100(30.0f))
            {
                m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_CHANGE);
            }
            else
            {
                m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
                m_SceneManager.m_PlayerPitcher.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_END);
                m_SceneManager.m_PlayerPitcher.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);

                m_fCheckTime = 10.0f;
                l_change = true;
            }

            m_SceneManager.m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_HD_CHANGE_P);

            // In the ePMT_P_CHANGE branch only, and only while m_bChangePitcherStatus is false,
            // the catcher is turned 180° about Y and placed 0.2 units behind the pitcher on z.
            // Setting the flag keeps later entries from turning it again.
            if ( !m_SceneManager.m_HDLSceneManager.m_bChangePitcherStatus && !l_change )
            {
                m_SceneManager.m_PlayerCatcher.GetGameObject().transform.Rotate(new Vector3(0.0f, 1.0f, 0.0f), 180.0f);
                Vector3 l_vPos = m_SceneManager.m_PlayerPitcher.GetPosition();
                l_vPos.z += -0.2f;
                m_SceneManager.m_PlayerCatcher.SetPosition(l_vPos);
                m_SceneManager.m_HDLSceneManager.m_bChangePitcherStatus = true;
            }

            // The throw-sequence branch uses PITCHERSTARTCAM3; otherwise the change camera matches
            // the pitcher's throwing hand, L for left-handed.
            if (l_change == true)
                m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAM3);
            else if (m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
            {
                m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1L);
            }
            else
            {
                m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1R);
            }
        }
        // The batter plays the stretch motion the scene manager selects, whichever pitcher branch
        // ran.
        m_SceneManager.m_PlayerBatter.PlayAnimation(m_SceneManager.GetBatterStrechMotion());
        
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);

        m_StateTimer.Active = true;
        m_LastCount = -1;

        m_SceneManager.DestroyHDBall();
    }

    private void OnFUpdatePitcherAdmission()
    {
        // Either a mouse press or m_fCheckTime seconds of the timer ends the admission, whichever
        // comes first.
        if (Input.GetMouseButtonDown(0) == true)
        {
            m_SceneManager.OnCallBackPitcherAdmission();
            return;
        }

        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time   += Time.deltaTime;
            if (m_StateTimer.Time > m_fCheckTime)
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackPitcherAdmission();
            }
        }
    }

    private void OnExitPitcherAdmission()
    {
        m_StateTimer.Active = false;

        // All UI and the pitcher record window are hidden on exit.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);
        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherRecordUI.ShowWindow(false);
    }

    private void OnEnterPrepare()
    {
        // Tutorial step hand-off: each recognised step moves to its successor when a pitch is
        // being prepared. Steps that match no branch are left unchanged.
        switch ( GlobalData.m_PlayData.mode )
        {
            case E_GAME_MODE.Tutorial:
                m_SceneManager.m_HDLSceneManager.m_TutorialInGame.ExceptSkip();
                // For the inning-change step, two outs are added here, the tutorial jumps to the
                // notify step, and eTIS_PITCH_PERFECT_PITCH is recorded through SetOldState.
                if ( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE )
                {
                    m_SceneManager.m_HDLSceneManager.IncOutCount();
                    m_SceneManager.m_HDLSceneManager.IncOutCount();
                    m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY);
                    m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetOldState(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH);
                }
                else if ( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH )
                {
                    m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_BAD_PITCH);
                }
                else if ( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND )
                {
                    // Touch on the stick UI is locked as the tutorial enters the change-pitch
                    // step.
                    m_SceneManager.m_HDLSceneManager.m_SceneUI.StickUI.m_bLockTouch = true;
                    m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH);
                }
                else if( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2 )
                {
                    m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState( E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW );
                }
                break;
        }

        // In promotion mode, a pending swing record is committed once and its flag cleared. The
        // pitch situation is then recorded: the batter's hand, and the runners on base.
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion && m_SceneManager.m_bEnableSwingRecord )
        {
            GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingRecordResult();
            m_SceneManager.m_bEnableSwingRecord = false;
            if ( m_SceneManager.m_PlayerBatter.IsLeftHitter() ) GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationVSLeft();
            else GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationVSRight();

            bool l_is1stRunner = m_SceneManager.m_HDLSceneManager.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ) != null ? true : false;
            bool l_is2stRunner = m_SceneManager.m_HDLSceneManager.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ) != null ? true : false;
            bool l_is3stRunner = m_SceneManager.m_HDLSceneManager.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ) != null ? true : false;
            // Runner situation: no runners, only a runner on first, or anything else, which is
            // recorded as a chance. For example, runners on first and third record the chance
            // situation.
            if ( !l_is1stRunner && !l_is2stRunner && !l_is3stRunner ) GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationNoRunner();
            else if ( l_is1stRunner && !l_is2stRunner && !l_is3stRunner ) GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationRunner1B();
            else GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationRunnerChance();
        }
        

        m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetLeadLevel(0);
        
        // The hit flag is cleared so the dead-ball checks and throw end treat the coming pitch as
        // not yet hit.
        isHit = false;
        m_SceneManager.m_HDLSceneManager.CheckSkill();

        m_SceneManager.ApplyPlayerDataToPredictGroup();

        GlobalData.DestroyThrowBall2();

        m_SceneManager.ResetPlayerMotion();

        m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().BatterSetBatterPosition(m_SceneManager.m_PlayerBatter, false);

        m_SceneManager.m_HDLSceneManager.OnEnterPrepare();
        m_SceneManager.m_HDLSceneManager.SavePlayerData();
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterPrepare();

        m_SceneManager.m_HDLSceneManager.ShowUIMenuButtonGroup(true);

        m_SceneManager.m_HDLSceneManager.SetRunnerStateButton();

        m_SceneManager.m_HDLSceneManager.ShowDefenceFormationList(true);
        m_SceneManager.m_HDLSceneManager.DefaultDefenceFormation(m_SceneManager.m_PlayerBatter);
        m_SceneManager.ChangePlayBatterUI();

        m_SceneManager.SetPlayerInfo();

        m_SceneManager.ActiveMainCamera(false);

        // Passing NONE also clears the pitcher-mode latch, so the next SetPitcherMode call with a
        // real mode takes effect.
        SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
        SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);
        
        m_StateTimer.Active = true;
        m_LastCount         = -1;

        // Half the time the catcher gives a sign and then plays its wait motion; the rest of the
        // time its motion is left as it was.
        if ( Utility.CheckRandomPer100(50.0f) )
        {
            m_SceneManager.PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_SIGN);
            m_SceneManager.PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_WAIT, true);
        }

        // On every prepare the catcher is re-rooted, placed at (0, 0, -1.5) and turned to face the
        // pitcher, so earlier plays cannot leave it out of place.
        m_SceneManager.m_PlayerCatcher.RepositionObjectRootDummy();
        m_SceneManager.m_PlayerCatcher.SetPosition(new Vector3(0.0f, 0.0f, -1.5f));
        m_SceneManager.m_PlayerCatcher.LookAt(m_SceneManager.m_PlayerPitcher, false);
    }

    private void OnFUpdatePrepare()
    {
        // The prepare clock pauses while the formation menu is open. Nothing here ends the state;
        // it ends only when another state is requested.
        if ( !m_SceneManager.m_HDLSceneManager.IsFormationMenuOpen() ) m_StateTimer.Time += Time.deltaTime;
    }

    private void OnExitPrepare()
    {
        m_StateTimer.Active = false;

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowExitPrepareUI();
    }

    private void OnEnterStealBase()
    {
        //	!--------------- Tutorial ---------------!
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial )
        {
            // Tutorial hand-off for the steal screen. The steal-base step moves to notify, and the
            // base-running step moves to steal-base. The game-start step instead shows step UI 14
            // and clears m_bStepCheck3.
            if ( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE )
            {
                m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState( E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY );
            }
            else if ( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_BASE_RUNNING )
            {
                m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState( E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE );
            }
            else if( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_GAME_START )
            {
                m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetText( m_SceneManager.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUI[14] );
                m_SceneManager.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUI[14].SetActive( true );
                m_SceneManager.m_HDLSceneManager.m_TutorialInGame.m_bStepCheck3 = false;
            }
        }

        // Promotion mode only commits the pending swing record here; unlike prepare, no situation
        // is recorded.
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion && m_SceneManager.m_bEnableSwingRecord )
        {
            GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingRecordResult();
            m_SceneManager.m_bEnableSwingRecord = false;
        }


        m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetLeadLevel(0);
        m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.SetLeadChangeBtnLevel(0);

        isHit = false;
        m_LastCount = -1;

        m_StateTimer.Active = true;

        GlobalData.DestroyThrowBall2();

        m_SceneManager.m_HDLSceneManager.CheckSkill();

        m_SceneManager.ResetPlayerMotion();

        m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().BatterSetBatterPosition(m_SceneManager.m_PlayerBatter, false);

        m_SceneManager.ApplyPlayerDataToPredictGroup();

        m_SceneManager.m_HDLSceneManager.SetRunnerStateButton();

        m_SceneManager.m_HDLSceneManager.OnEnterStealBase();
        m_SceneManager.m_HDLSceneManager.SavePlayerData();

        // Unlike prepare, the main camera is activated with the batter's handedness.
        m_SceneManager.ActiveMainCamera(m_SceneManager.m_PlayerBatter.IsLeftHitter());
        m_SceneManager.SetPlayerInfo();

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterStealBase();

        // Both modes are cleared, which releases the pitcher-mode latch for the next pitch.
        SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);
        SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
        m_SceneManager.ChangePlayBatterUI();
    }

    private void OnFUpdateStealBase()
    {
        // The timer only counts; another request ends this state.
        m_StateTimer.Time += Time.deltaTime;
    }

    private void OnExitStealBase()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowExitStealBaseUI();

        m_StateTimer.Active = false;
    }

    private void OnEnterPrediction()
    {
        // The main camera is set as for a right-handed batter (false), player motions are reset
        // and the prediction group is refreshed before the prediction UI appears.
        m_SceneManager.ActiveMainCamera(false);
        m_SceneManager.ResetPlayerMotion();
        m_SceneManager.ApplyPlayerDataToPredictGroup();


        m_StateTimer.Active = true;
        m_LastCount         = -1;

        GlobalData.DestroyThrowBall2();

        m_SceneManager.m_HDLSceneManager.OnEnterPredict();

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterPrediction();
    }

    private void OnFUpdatePredict()
    {
        // Counts only; the state ends when another state is requested.
        m_StateTimer.Time += Time.deltaTime;
    }

    private void OnExitPrediction()
    {
        // Hides the prediction group and the throw count so the throw states start without them.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherUI.ShowPredictGroup(false);
        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveThrowCount(false);

        m_StateTimer.Active = false;
    }

    /// <summary>
    /// Reached only from OnEnterThrowCount in pitcher play, not from OnEnter's switch. The judges
    /// move to their ready motion and the menu buttons are hidden.
    /// </summary>
    private void OnEnterThrowTiming()
    {
        m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);

        if ( m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
        {
            m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterThrowTiminig();
        }
        m_SceneManager.m_HDLSceneManager.ShowUIMenuButtonGroup(false);

        m_StateTimer.Active = true;
        m_LastCount         = -1;
    }

    private void OnFUpdateThrowTiming()
    {
        // Each frame the gauge is sampled at the elapsed time, and the grade it returns becomes
        // the current release. The grade stored on the last frame before this state is left is the
        // one the throw uses. Time is advanced after sampling, so the first frame samples whatever
        // Time already held.
        BPLAYER_PITCH_RELEASE  l_Relese = m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherUI.UpdatePitchGauge(m_StateTimer.Time);
        m_SceneManager.SetPitchRelease(l_Relese);
        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherUI.UpdatePitchGaugeScale(m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherUI.m_fPitchGaugeScaleValue);
        m_StateTimer.Time += Time.deltaTime;
    }

    /// <summary>
    /// Stops the clock. Only pitcher play has timing UI to close.
    /// </summary>
    private void OnExitThrowTiming()
    {
        m_StateTimer.Active = false;
        switch ( m_SceneManager.m_HDLSceneManager.m_PlayType )
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowExitThrowTimingUI();
                break;
        }
    }

    private void OnEnterThrowCount()
    {
        // Any ball left over from the previous pitch is destroyed on entry and again every frame
        // in the update.
        m_SceneManager.DestroyHDBall();

        // Batter play only runs the clock; pitcher play runs the throw-timing entry, where the
        // release gauge is played.
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_StateTimer.Active = true;
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                OnEnterThrowTiming();
                if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial )
                {
                    // In the tutorial's perfect-pitch and bad-pitch steps, step UI 7 is hidden and
                    // extra step UI 2 is shown with its text.
                    if (
                        m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH ||
                        m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_BAD_PITCH
                    )
                    {
                        m_SceneManager.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUI[7].SetActive(false);
                        m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetText(m_SceneManager.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[2]);
                        m_SceneManager.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[2].SetActive(true);
                    }
                }
                break;
        }
    }

    private void OnFUpdateThrowCount()
    {
        m_SceneManager.DestroyHDBall();

        // The update follows the same split: batter play only counts, and pitcher play samples the
        // release gauge each frame.
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                if ( m_StateTimer.Active == true )
                {
                    m_StateTimer.Time += Time.deltaTime;
                }
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:

                OnFUpdateThrowTiming();
                break;
        }
    }

    private void OnExitThrowCount()
    {
        // Exit mirrors entry: batter play stops the clock, and pitcher play closes the timing UI.
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_StateTimer.Active = false;
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                OnExitThrowTiming();
                break;
        }
    }

    private void OnEnterThrowMotion()
    {
        // Starts the throw motion, then fixes the pitch geometry that the flight updates rely on.
        m_SceneManager.StartThrowMotion();

        BALLDATA l_ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
        
        // m_PitchFinalPos is the spline point at the ball data's zero-position time for the
        // spline's ratio, and m_PitchHalfPos is the spline midpoint. Both are moved to z = -1, the
        // same z the flight updates give the ball before measuring distances, so those distances
        // compare x and y only.
        m_SceneManager.m_PitchFinalPos = m_SceneManager.m_Spline.FindPosition(l_ballData.GetZeroPosTime(m_SceneManager.m_Spline.GetRatio()));
        m_SceneManager.m_PitchFinalPos.z = -1.0f;
        m_SceneManager.m_PitchHalfPos = m_SceneManager.m_Spline.FindPosition(0.5f);
        m_SceneManager.m_PitchHalfPos.z = -1.0f;
        // l_HamSu is the value BatterContact returns for this pitcher's throwing hand. It sets the
        // auto-tracking speed, and in batter play it also sizes the contact-box checks.
        float l_HamSu = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand());
        switch ( m_SceneManager.m_HDLSceneManager.m_PlayType )
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterThrowMotion(true);

                // Auto tracking is on only when the saved config value is exactly 1.
                bool l_bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking == 1 ? true : false;
                if ( l_bAutoTracking )
                {
                    // The tutorial's auto-contact step uses the fixed value 225 instead of the
                    // batter's own.
                    if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT)
                    {
                        l_HamSu = 225.0f;
                    }

                    m_SceneManager.m_fAutoTrackingSpeed             = GameRule.GetAutoTrackingSpeed(l_HamSu);
                    m_SceneManager.m_AutoTrackingStartPos           = m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition();

                    Vector3 l_vAutoPos;
                    // The tracking target depends on where the hit indicator starts relative to
                    // the pitch end: inside the contact box, inside the extended box, or outside
                    // both. The inner box is tested first, so the first match wins.
                    if ( GameRule.CheckContactBoxInside(l_HamSu, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition()) )
                    {
                        l_vAutoPos = GameRule.GetAutoTrackingPos(l_HamSu, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX);
                    }
                    else if ( GameRule.CheckContactBoxExtInside(l_HamSu, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition()) )
                    {
                        l_vAutoPos = GameRule.GetAutoTrackingPos(l_HamSu, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX);
                    }
                    else
                    {
                        l_vAutoPos = GameRule.GetAutoTrackingPos(l_HamSu, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX);
                    }
                    m_SceneManager.m_AutoTrackingTargetPos = l_vAutoPos;
                }
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                // In pitcher play the AI's tracking point starts at x 0, at a height of YHEIGHT
                // plus half of YWIDTH from the game config. For example, values 0.5 and 0.6 give a
                // starting y of 0.8.
                float l_fBoundX = m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
                float l_fBoundY = m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
                m_SceneManager.m_fAutoTrackingSpeed    = GameRule.GetAutoTrackingSpeed(l_HamSu);
                m_SceneManager.m_AutoTrackingStartPos  = new Vector3(0.0f, l_fBoundY + l_fBoundX * 0.5f, 0.0f);
                m_SceneManager.m_AutoTrackingCurrPos   = m_SceneManager.m_AutoTrackingStartPos;

                BGlobalConstTBL l_GlobalConstTBL = m_SceneManager.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
                float l_fHitPos = 0.0f;
                // The release grade picks the AI's aim spread from the global const table, and a
                // bad release also shows the pitcher's error icon. A release matching none of the
                // four cases leaves the spread at 0, so the target is exactly the pitch end.
                switch (m_SceneManager.GetCurPitchRelease())
                {
                    case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                        l_fHitPos = l_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_BAD);
                        m_SceneManager.m_PlayerPitcher.PlayErrorIcon();
                        break;

                    case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                        l_fHitPos = l_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL);
                        break;

                    case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                        l_fHitPos = l_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_GOOD);
                        break;

                    case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                        l_fHitPos = l_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT);
                        break;
                }
                m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterThrowMotion(false);

                // Random.Range(0, 2h) - h gives an offset spread evenly over [-h, h] on each axis.
                // For example, h = 0.1 and a draw of 0.15 give +0.05.
                float l_TestPosX    = UnityEngine.Random.Range(0.0f, l_fHitPos * 2.0f) - l_fHitPos;
                float l_TestPosY    = UnityEngine.Random.Range(0.0f, l_fHitPos * 2.0f) - l_fHitPos;
                Vector3 l_vTestPos  = new Vector3(l_TestPosX, l_TestPosY, 0.0f);

                m_SceneManager.m_AutoTrackingTargetPos = m_SceneManager.m_PitchFinalPos + l_vTestPos;
                break;
        }
    }

    private void OnEnterThrow()
    {
        // Starts the flight clock and clears isHit for the new pitch.
        m_StateTimer.Active = true;

        isHit = false;

        // A bunt hitter mode selects the bunt-ready stance; any other mode selects the normal
        // ready stance.
        if ( m_eCurHitterMode == HDLS_HITTER_MODE.eHDLS_HM_BUNT )
        {
            m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_READY, false );
        }
        else
        {
            m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_READY, false );
        }

        // Where the strike picker starts. A fixed picker starts at the pitch end. A sliding picker
        // starts at m_PitchPos in pitcher play, or in batter play at the pitch end offset by the
        // ball type's start offset.
        Vector3 l_vStrikePickerPos;
        if ( !IsFixedStrikePicker() )
        {
            if ( m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
            {
                // The movement value comes from the pitcher's data for this ball type. The
                // tutorial's contact-hit steps replace it with 150, so the offset does not depend
                // on the pitcher.
                float l_fMovePer       = GameRule.GetBallTypeSate(m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID());
                if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
                {
                    if (m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT ||
                        m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_HIT)
                    {
                        l_fMovePer = 150.0f;
                    }
                }
                // The offset's z is m_PitchPos.z, so the picker's z becomes m_PitchFinalPos.z (-1)
                // plus that value.
                Vector2   l_vMove    = GameRule.GetPitchStartPosValue(m_SceneManager.GetCurrBallTypeID(), l_fMovePer);
                Vector3   l_vAfter   = new Vector3(l_vMove.x, l_vMove.y, m_SceneManager.m_PitchPos.z);
                l_vStrikePickerPos = m_SceneManager.m_PitchFinalPos + l_vAfter;
            }
            else
            {
                l_vStrikePickerPos = m_SceneManager.m_PitchPos;
            }
        }
        else
        {
            l_vStrikePickerPos = m_SceneManager.m_PitchFinalPos;
        }
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterThrow(l_vStrikePickerPos);

        // Judges enter their ready motion only in batter play; in pitcher play this was already
        // done by the throw-timing entry.
        if ( m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
        {
            m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_READY );
        }
    }

    private void OnFUpdateThrow()
    {
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                // In tutorial mode the batter-side flight freezes while m_bCheckValue is set.
                if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_bCheckValue == true)
                    return;

                // While the clock is below m_fSecPrtMeter the ball is in flight and is moved along
                // the spline; after that, the flight end runs.
                if ( m_StateTimer.Active == true )
                {
                    m_StateTimer.Time += Time.deltaTime * Time.timeScale;
                    if ( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter )
                    {
                        UpdateThrowBatter_Update();
                    }
                    else
                    {
                        // In the tutorial's free-play hit step the flight end is held back, so the
                        // state waits for another request.
                        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_FREEPLAY_HIT )
                            return;
                        UpdateThrowBatter_End();
                    }
                }
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                if ( m_StateTimer.Active == true )
                {
                    m_StateTimer.Time += Time.deltaTime * Time.timeScale;
                    if ( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter )
                    {
                        // Pitcher play: a pending extra catcher motion (-1 means none) is played
                        // once 40% of the flight time has passed, then cleared so it plays only
                        // once. The ball is not moved on that frame.
                        if ( m_SceneManager.m_nCatcherExMotionNo != -1 && m_StateTimer.Time >= (m_SceneManager.m_fSecPrtMeter * 0.4f) )
                        {
                            m_SceneManager.SetCatcherMotion( m_SceneManager.m_nCatcherExMotionNo );
                            m_SceneManager.m_nCatcherExMotionNo = -1;
                        }
                        else
                        {
                            // In the tutorial's bad-pitch step the AI point moves at the speed for
                            // value 150 instead of m_fAutoTrackingSpeed. There is no dead-ball
                            // check, strike-picker movement or AI bunt in this step.
                            if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial &&
                                m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_BAD_PITCH)
                            {
                                Vector3 l_AutoCurrPos   = m_SceneManager.m_AutoTrackingCurrPos;
                                Vector3 l_AutoTargetPos = m_SceneManager.m_AutoTrackingTargetPos;
                                l_AutoCurrPos.z         = 0.0f;
                                l_AutoTargetPos.z       = 0.0f;

                                Vector3 l_vAutoTrackingDir = (l_AutoTargetPos - l_AutoCurrPos);
                                l_vAutoTrackingDir.Normalize();

                                // Speed × deltaTime × 60 makes speed a distance per sixtieth of a
                                // second, independent of frame rate. For example, speed 0.01 at 30
                                // fps moves 0.02 per frame.
                                m_SceneManager.m_AutoTrackingCurrPos = l_AutoCurrPos + l_vAutoTrackingDir * GameRule.GetAutoTrackingSpeed(150.0f) * Time.deltaTime * 60.0f;

                                float   l_fPercent  = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter;
                                Vector3 l_vPos      = m_SceneManager.m_Spline.FindPosition( l_fPercent );
                                if ( GlobalData.GetPitcherThrowBall() != null )
                                {
                                    GlobalData.GetPitcherThrowBall().transform.position = l_vPos;

                                    // l_fZ is the ball's z-distance from the point one unit short
                                    // of the throw distance. Once it exceeds m_fAIHitTime, the AI
                                    // tries to hit; a successful hit clears Active, so neither the
                                    // flight nor the end branch runs again.
                                    float l_fZ = Utility.FABS( l_vPos.z - (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f) );
                                    if ( l_fZ > m_SceneManager.m_fAIHitTime )
                                    {
                                        if ( m_SceneManager.OnHitAI() ) m_StateTimer.Active = false;
                                    }
                                }
                            }
                            else
                            {
                                UpdateThrowPitcher_Update();
                            }
                        }
                    }
                    else if ( m_StateTimer.Time < (m_SceneManager.m_fSecPrtMeter + 2.0f) )
                    {
                        // After the flight the end handler may run for up to 2 s, but
                        // UpdateThrowPitcher_End clears Active, so it runs once.
                        UpdateThrowPitcher_End();
                    }
                }
                
                break;
        }
    }

    private void OnExitThrow()
    {
        // When the AI ball status is anything but NONE, the pitcher turns to a fielding stance
        // chosen from the ball's left-right angle: above 3 gives READY_1, below -3 gives READY_2,
        // and otherwise READY_3. For example, 5.2 gives READY_1. Without ball physics it stays
        // READY_3.
        if (m_SceneManager.m_HDLSceneManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_NONE)
        {
            BallPhysics3 l_pPhy = GlobalData.GetBallPhysic();

            PLAYER_MOTION_TYPE l_eMotion = PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3;
            if (l_pPhy != null)
            {
                Vector3 l_vIp = l_pPhy.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                float l_fLrDegree = l_pPhy.GetLRDegree();

                if (l_fLrDegree > 3.0f) l_eMotion = PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1;
                else if (l_fLrDegree < -3.0f) l_eMotion = PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2;
                else l_eMotion = PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3;
            }

            m_SceneManager.m_PlayerPitcher.PlayAnimation(l_eMotion);
        }
        
        // The pitcher release state is deactivated and the clock stopped on every throw exit,
        // whether or not the ball was in play.
        m_SceneManager.DeactivePitcherReleaseState();

        m_StateTimer.Active = false;
    }

    private void OnEnterFoulBall()
    {
        // If the camera is not tracing the ball, m_StateTimer2 runs a fixed sequence: the call at
        // 1 s and the end at 2.5 s. If it is tracing, m_StateTimer is held off until the ball
        // first lands.
        if ( !m_SceneManager.m_CameraManager.IsTraceBall() )
        {
            m_StateTimer2.Active = true;
            m_bCheckValue = false;
        }
        else
        {
            m_StateTimer.Active = false;
        }
    }

    private void OnFUpdateFoulBall()
    {
        BallPhysics3 l_pPhy = GlobalData.GetBallPhysic();
        if ( l_pPhy != null )
        {
            // The first impact seen while neither clock runs plays the foul call, UI and sound,
            // stops the fielders' AI and starts the 2.5 s end clock. Starting that clock keeps
            // this block from running again.
            if ( !m_StateTimer.Active && !m_StateTimer2.Active && l_pPhy.IsImpacted() )
            {
                m_StateTimer.Active = true;
                m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_FOUL_CALL );
                m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL, false );
                m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.InitStopAI( null );
                GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_FOUL );

                MESH_ATTRIBUTE l_eMArr = l_pPhy.GetBallBounceItem( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ).GetImapctMeshAttribute();
                // A ball that landed on the stands, cement, stadium or web mesh is removed
                // together with the camera's look-at target. When ball physics is missing, the
                // look-at target is dropped every frame.
                if ( l_eMArr == MESH_ATTRIBUTE.eMATTR_HD_STAND ||
                     l_eMArr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT ||
                     l_eMArr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM ||
                     l_eMArr == MESH_ATTRIBUTE.eMATTR_WB_WEB )
                {
                    GlobalData.DestroyAllBall();
                    m_SceneManager.m_CameraManager.DestroyLookatTarget();
                }
            }
        }
        else
        {
            m_SceneManager.m_CameraManager.DestroyLookatTarget();
        }

        if ( m_StateTimer.Active == true )
        {
            m_StateTimer.Time += Time.deltaTime;
            // 2.5 s after impact the clock is stopped and the foul callback runs once.
            if ( m_StateTimer.Time > 2.5f )
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackFoulBall();
            }
        }
        if ( m_StateTimer2.Active == true )
        {
            m_StateTimer2.Time += Time.deltaTime;
            // m_bCheckValue lets the delayed call, UI and sound play only once, at just over 1 s.
            if ( !m_bCheckValue && m_StateTimer2.Time > 1.0f)
            {
                m_bCheckValue = true;
                m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_FOUL_CALL );
                m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL, false );
                GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_FOUL );
            }
            // At 2.5 s both clocks stop, the foul callback runs and the ball position indicator is
            // hidden.
            if ( m_StateTimer2.Time > 2.5f )
            {
                m_StateTimer2.Active = false;
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackFoulBall();
                m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveBallPosIndicator(false);
            }
        }
    }

    private void OnExitFoulBall()
    {
        m_StateTimer.Active = false;
        m_StateTimer2.Active = false;
    }

    private void OnEnterScore()
    {
        // Shows the score UI and hands the score scene to the scene manager, then starts the clock
        // that the update times out on.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterScore();
        m_SceneManager.m_HDLSceneManager.OnEnterScore();

        m_StateTimer.Active = true;
        m_LastCount         = -1;
    }

    private void OnFUpdateScore()
    {
        // Ends on a click release or after 5 s of the clock.
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackScore();
            return;
        }

        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time +=  Time.deltaTime;
            if (m_StateTimer.Time > 5.0f)
            {
                m_SceneManager.OnCallBackScore();
            }
        }
    }

    private void OnExitScore()
    {
        m_StateTimer.Active = false;
    }

    private void OnEnterBallDead()
    {
        // ePS_BALL_DEAD: the update waits 1 s and then calls back once.
        m_StateTimer.Active = true;
    }

    /// <summary>
    /// Update for ePS_DEAD_BALL (the hit-by-pitch state), not ePS_BALL_DEAD: it calls back after 5
    /// s of the clock started by OnEnterDeadBall.
    /// </summary>
    private void OnFUpdateDeadBall()
    {
        if (m_StateTimer.Active)
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 5.0f)
            { m_SceneManager.OnCallBackDeadBall(); }
        }
    }

    private void OnFUpdateBallDead()
    {

        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 1.0f)
            {
                m_StateTimer.Active = false;

                m_SceneManager.OnCallBackBallDead();
            }
        }
    }

    private void OnEnterThrowEnd()
    {
        m_StateTimer.Active = true;

        // Swing type from the pitch end's x and the batter's hand. eBP_NONE selects the second
        // cancel motion below.
        BALL_POS l_bpOwnSwingType = GameRule.GetHutSwingType(m_SceneManager.m_PitchFinalPos.x, m_SceneManager.m_PlayerBatter.IsLeftHitter());

        // The pitched ball is destroyed before any end-of-pitch UI or motion starts.
        GlobalData.DestroyPitcherThrowBall();

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterThrowEnd(isHit);

        // The default hold before ePS_CALC_PITCHING is 2 s. Only the strikeout case raises it.
        m_fCheckTime        = 2.0f;
        // The default hold is 2 s. The steal check takes isHit, so it reflects how the flight
        // ended.
        m_bStealState       = m_SceneManager.m_HDLSceneManager.IsStealThrowState(isHit);

        // With no hit, and unless the batter's last motion was the hit swing, the batter gets a
        // reaction that fits the count and the zone.
        if (isHit == false)
        {
            MotionEvent l_MotionEvent = m_SceneManager.m_PlayerBatter.GetMotionEvent();
            if ( l_MotionEvent.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_HIT )
            {
                // 스트라이크 판정 내부
                if ( m_SceneManager.IsBallInStrikeZone() )
                {
                    // In the zone with two strikes and no steal: the swing-out UI and the
                    // check-out motion play, the camera matches the batter's hand, and the hold
                    // grows to 3 s. For example, at 1 strike the cancel motions play instead.
                    if ( m_SceneManager.m_HDLSceneManager.GetStrikeCount() == 2 && m_bStealState == false)
                    { 
                        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowSwingOutUI();
                        m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CHECK_OUT, false );
                        m_fCheckTime = 3.0f;
                        if ( m_SceneManager.m_PlayerBatter.IsLeftHitter() == false )
                            m_SceneManager.m_CameraManager.ActiveCamera( eCameraType.eCT_CHECKOUTCAMERA1, m_SceneManager.m_PlayerBatter.GetGameObject() );
                        else
                            m_SceneManager.m_CameraManager.ActiveCamera( eCameraType.eCT_CHECKOUTCAMERA1L, m_SceneManager.m_PlayerBatter.GetGameObject() );
                    }
                    else if (l_bpOwnSwingType == BALL_POS.eBP_NONE)
                    {
                        m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false );
                    }
                    else
                    {
                        m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false );
                    }
                }
                else
                {
                    // Outside the zone with a ball count of 3: the four-ball motion and camera
                    // play, and the strike picker and gauge are hidden. With fewer balls a cancel
                    // motion plays.
                    if ( m_SceneManager.m_HDLSceneManager.GetBallCount() == 3 )
                    {
                        m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL, false );
                        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveStrikePicker( false );
                        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveStrikeGauge( false );
                        m_SceneManager.ActiveFourBallCamera();
                    }
                    else if (l_bpOwnSwingType == BALL_POS.eBP_NONE)
                    {
                        m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false );
                    }
                    else
                    {
                        m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false );
                    }
                }
            }
        }

        // The scene manager's throw-end step runs before CalcBall, after the batter's reaction has
        // been chosen.
        m_SceneManager.m_HDLSceneManager.OnEnterThrowEnd();         

        m_SceneManager.CalcBall();

        if ( GlobalData.GetSoundManager().IsCheerSongPlaying() == false )
        {
            // With int arguments Random.Range returns 0–99. Values 0–14 play balloon 1 and 15–29
            // play balloon 2, so each plays 15% of the time, but only when no cheer song is
            // playing.
            float l_fRandValue = UnityEngine.Random.Range(0, 100);

            if (l_fRandValue >= 0 && l_fRandValue < 15)
            {
                GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_BALLOON1);
            }
            else if (l_fRandValue >= 15 && l_fRandValue < 30)
            {
                GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_BALLOON2);
            }
        }
        
        // Steal: the hit and pitch UI is hidden and pending ball-result invokes are cancelled so
        // no result is shown. The catcher goes to its throw-wait motion, the hit camera starts,
        // and then the steal throw and the return read are activated.
        if ( m_bStealState )
        {
            m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowStealMark( false );
            m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.OnOffHitGauge( false, false, m_SceneManager.GetCurrBallTypeID() );
            m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherUI.OnOffPitcherGUI( false );
            m_SceneManager.m_HDLSceneManager.m_SceneUI.m_bHideBallResult = true;
            m_SceneManager.m_HDLSceneManager.CancelInvoke( "BallResult_Batter" );
            m_SceneManager.m_HDLSceneManager.CancelInvoke( "BallResult" );
            m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT, true );
            m_SceneManager.OnHitActiveCamera();
            m_SceneManager.m_HDLSceneManager.ActiveStealThrow();
            m_SceneManager.m_HDLSceneManager.ActiveReadReturn();
        }
        else
        {
            MotionEvent l_pCatchMotionEvent = m_SceneManager.m_PlayerCatcher.GetMotionEvent();
            // The catcher's last CATCHn_AC motion is followed by the matching CATCHn_DE for n from
            // 1 to 17. Any other last motion leaves the catcher as it is before the return read
            // starts.
            switch ( l_pCatchMotionEvent.GetLastMotionType() )
            {
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH10_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH11_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH12_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH13_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH14_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH15_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH16_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE );
                    break;
                case PLAYER_MOTION_TYPE.ePMT_C_CATCH17_AC:
                    m_SceneManager.PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE );
                    break;
            }
            m_SceneManager.m_HDLSceneManager.ActiveReadReturn();
        }
    }

    private void OnFUpdateThrowEnd()
    {
        if ( m_StateTimer.Active == true )
        {
            m_StateTimer.Time += Time.deltaTime;
            // After m_fCheckTime, which is 2 s or 3 s for the two-strike case, ePS_CALC_PITCHING
            // is queued once, because Active is cleared first.
            if ( m_StateTimer.Time > m_fCheckTime )
            {
                m_StateTimer.Active = false;

                SetSceneState( (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING );
            }
        }
    }

    private void OnExitThrowEnd()
    {
        m_StateTimer.Active = false;
    }

    private void OnEnterVisual()
    {
        // Inning-change scene: all balls are removed, the camera is set on the pitcher and the
        // offence-change commentary plays.
        m_StateTimer.Active = true;


        GlobalData.DestroyAllBall();
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterVisual();
        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERA, m_SceneManager.m_PlayerPitcher.GetGameObject());
        m_SceneManager.m_HDLSceneManager.OnEnterVisual();
        m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OFFENCECHANGE);

        // The tutorial's inning-change step moves on to the notify step here.
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE )
        {
            m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY);
        }
    }

    private void OnFUpdateVisual()
    {
        if (m_StateTimer.Active == true)
        {
            // A click release skips the scene except in tutorial mode; otherwise it ends after 5
            // s. Either path clears Active so the callback runs once.
            if ( GlobalData.m_PlayData.mode != E_GAME_MODE.Tutorial && Input.GetMouseButtonUp(0))
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackVisual();
                return;
            }

            m_StateTimer.Time += Time.deltaTime;
            if ( m_StateTimer.Time > 5.0f )
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackVisual();
            }
        }
    }

    private void OnEnterCalcPitching()
    {
        // These calculation states do no per-frame work; their entry hands off to the scene
        // manager.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterCalcPitching();
        m_SceneManager.m_HDLSceneManager.OnEnterCalcPitching();
    }

    private void OnEnterCalcOut()
    {
        m_SceneManager.m_HDLSceneManager.OnEnterCalcOut();
    }

    private void OnEnterTurnEnd()
    {
        // Starts fading the cheer song and runs for GlobalData.g_TurnEndTime seconds before
        // calling back once.
        m_StateTimer.Active = true;

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterTurnEnd();

        GlobalData.GetSoundManager().StartCheerSongVolumeDecrease();
    }

    private void OnFUpdateTurnEnd()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > GlobalData.g_TurnEndTime)
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackTurnEnd();
            }
        }
    }

    private void OnExitTurnEnd()
    {
        // Exit calls OnLeaveTurnEnd whether the state ended by its timeout or by another request.
        m_SceneManager.OnLeaveTurnEnd();
    }

    private void OnEnterGameResult()
    {
		// The line-up camera returns for the result screen, and the idle crowd sound is stopped.
		m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterGameResult();

        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA);

        GlobalData.GetSoundManager().StopSound(GAME_SOUND.eGS_SPECTATORIDLE);

        m_SceneManager.m_HDLSceneManager.OnEnterGameResult();

        m_StateTimer.Active = true;
    }

    private void OnFUpdateGameResult()
    {
        // Challenge and promotion advance on their own after 5 s, and accept a click release only
        // after 2.5 s. Both clear the player cache before pushing their result scene. The other
        // modes wait for a click and have no timeout.
        switch(GlobalData.m_PlayData.mode)
        {
            case E_GAME_MODE.Challenge:
                {
                    if (m_StateTimer.Active == true)
                    {
                        m_StateTimer.Time += Time.deltaTime;
                        if (m_StateTimer.Time > 5.0f)
                        {
                            m_StateTimer.Active = false;
                            GlobalData.GetPlayerCacheManager().ClearAll();
                            GlobalData.GetLevelManager().PushScene(GameScene.ChallengeResultScene, true);
                        }
                        else if (m_StateTimer.Time > 2.5f)
                        {
                            if (Input.GetMouseButtonUp(0))
                            {
                                m_StateTimer.Active = false;
                                GlobalData.GetPlayerCacheManager().ClearAll();
                                GlobalData.GetLevelManager().PushScene(GameScene.ChallengeResultScene, true);
                            }
                        }
                    }
                }
                break;
            case E_GAME_MODE.Promotion:
                {
                    if (m_StateTimer.Active == true)
                    {
                        m_StateTimer.Time += Time.deltaTime;
                        if (m_StateTimer.Time > 5.0f)
                        {
                            m_StateTimer.Active = false;
                            GlobalData.GetPlayerCacheManager().ClearAll();
                            GlobalData.GetLevelManager().PushScene(GameScene.PromotionResultScene, true);
                        }
                        else if (m_StateTimer.Time > 2.5f)
                        {
                            if (Input.GetMouseButtonUp(0))
                            {
                                m_StateTimer.Active = false;
                                GlobalData.GetPlayerCacheManager().ClearAll();
                                GlobalData.GetLevelManager().PushScene(GameScene.PromotionResultScene, true);
                            }
                        }
                    }
                }
                break;
            default:
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        GameScene l_eScene = GameScene.None;

                        switch (GlobalData.m_PlayData.mode)
                        {
                            case E_GAME_MODE.Season:
                                // Season with a simulator play count above 0: the first click
                                // hides the result, hides the UI and opens the league experience
                                // panel; while m_bProcess is set, later clicks are ignored. With a
                                // count of 0 the click goes to the league match result scene.
                                if (GlobalData.m_PlayData.AIsimulator.m_PlayCount > 0)
                                {
                                    if (!m_SceneManager.m_HDLSceneManager.m_SceneUI.LeagueEXP.m_bProcess)
                                    {
                                        m_SceneManager.m_HDLSceneManager.m_SceneUI.ResultUI.gameObject.SetActive(false);
                                        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);
                                        m_SceneManager.m_HDLSceneManager.m_SceneUI.LeagueEXP.Initialize();
                                        m_SceneManager.m_HDLSceneManager.m_SceneUI.LeagueEXP.gameObject.SetActive(true);
                                    }
                                    return;
                                }
                                else l_eScene = GameScene.LeagueMatchResultScene;
                                break;
                            case E_GAME_MODE.Battle:
                                l_eScene = GameScene.BattleMode_ResultScene; break;
                            // Tutorial goes straight to the main menu.
                            case E_GAME_MODE.Tutorial:
                                GlobalData.GetPlayerCacheManager().ClearAll();
                                GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
                                return;
                        }

                        // Modes without a case here, such as an unlisted mode, fall back to the
                        // main menu.
                        if (l_eScene == GameScene.None) l_eScene = GameScene.MainMenuScene;
                        GlobalData.GetPlayerCacheManager().ClearAll();
                        GlobalData.GetLevelManager().PushScene(l_eScene, true);
                    }
                }
                break;
        }
    }

    private void OnEnterBuntOut()
    {
        m_StateTimer.Active = true;
    }

    /// <summary>
    /// Drives ePS_TURN_END_WAIT. From 0.8 s the OUT result is shown, re-applied each frame, and at
    /// 1.5 s the clock stops and the callback runs once.
    /// </summary>
    private void OnFUpdateBuntOut()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 0.8f)
            {
                m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT, false);
            }
            if (m_StateTimer.Time > 1.5f)
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackBuntOut();
            }
        }
    }

    private void OnEnterGround()
    {
        // Ground scene under the opening camera; it ends on a click release or after 5 s of the
        // clock.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterGround();
        m_SceneManager.m_HDLSceneManager.OnEnterGround();
        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_OPENNINGCAMERA);

        m_StateTimer.Active = true;
        m_LastCount         = -1;
    }

    private void OnFUpdateGround()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackGround();
            return;
        }

        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 5.0f)
            {
                m_SceneManager.OnCallBackGround();
            }
        }
    }

    private void OnExitGround()
    {
        m_StateTimer.Active = false;
    }

    private void OnEnterDeadBall()
    {
        // Hit by pitch: the pitched ball is removed, the batter and catcher play their reactions
        // and the camera matches the batter's hand. OnFUpdateDeadBall times the 5 s wait from the
        // clock started here.
        GlobalData.DestroyPitcherThrowBall();

        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HITBYPITCH);
        m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1);
        m_SceneManager.m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1);

        m_SceneManager.m_CameraManager.ActiveCamera(m_SceneManager.m_PlayerBatter.IsLeftHitter() ? eCameraType.eCT_DEADBALLCAMERAL : eCameraType.eCT_DEADBALLCAMERA);

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterDeadBall();
        GlobalData.GetSoundManager().StartCheerSongVolumeDecrease();

        m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HIT_BY_PITCH_BALL);

        m_StateTimer.Active = true;
    }

    private void OnExitDeadBall()
    {
    }

    private void OnEnterUserControlWait()
    {
        // Both the main wait clock and the watchdog start on entry.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterUseControlWait();

        m_StateTimer.Active = true;
        m_SkipTimer.Active = true;
    }

    private void OnFUpdateUserControlWait()
    {
        if (m_StateTimer.Active == true)
        {
            if (m_SkipTimer.Active == true)
            {
                BallPhysics3 l_pTestBall = GlobalData.GetBallPhysic();
                // Once ball physics is gone the watchdog stops for the rest of this state, even if
                // a ball appears later.
                if (l_pTestBall == null)
                    m_SkipTimer.Active = false;
                else
                {
                    m_SkipTimer.Time += Time.deltaTime;
                    if (m_SkipTimer.Time > 20.0f)
                    {
                        Debug.LogError("m_SkipTimer : Force Skip");
                        m_StateTimer.Active = false;
                        m_SkipTimer.Active = false;
                        // Either ending resolves the same way: with no runner home, or with three
                        // outs, the play callback runs; otherwise scoring starts. For example, one
                        // runner home with two outs starts the score, while three outs calls back
                        // even if runners scored.
                        if (m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() == 0 || m_SceneManager.m_HDLSceneManager.GetOutCount() == 3)
                        {
                            m_SceneManager.OnCallBackUserControlWait();
                        }
                        else
                            m_SceneManager.StartScore();
                    }
                }
            }

            // While the scene manager asks for a reset, the wait clock is held at 0, so the
            // g_UserControlWaitTime limit counts only from the last reset.
            if (m_SceneManager.m_HDLSceneManager.IsUserControlTimeReset() == true)
            {
                m_StateTimer.Time = 0.0f;
            }
            else
            {
                m_StateTimer.Time += Time.deltaTime;
                if (m_StateTimer.Time > GlobalData.g_UserControlWaitTime)
                {
                    m_StateTimer.Active = false;
                    m_SkipTimer.Active = false;
                    if (m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() == 0 || m_SceneManager.m_HDLSceneManager.GetOutCount() == 3)
                        m_SceneManager.OnCallBackUserControlWait();
                    else
                        m_SceneManager.StartScore();
                }
            }
        }
    }

    private void OnEnterHomeRunScene()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowEnterHomerunScene();
        m_SceneManager.m_HDLSceneManager.OnEnterHomeRunScene();

        // The batter's personal equipment is turned off before the home-run run is set up.
        m_SceneManager.m_PlayerBatter.ActivePersonalEquip(false);
        
        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN1);

        // 타자 초기화
        m_SceneManager.m_PlayerBatter.InitAHomeRun();

        // 수비 수비 초기화..
        m_SceneManager.m_PlayerBatter.GetAIManager().m_DefenseTeam.HomeRunShift();

        // 심판 초기화.
        m_SceneManager.m_PlayerBatter.GetAIManager().m_JudgeManager.JudgeMotionforAll(PLAYER_MOTION_TYPE.ePMT_J_BASIC);

        // The pitcher plays its home-run reaction and the crowd sound starts; nothing in the
        // update ends this state.
        m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOMERUN);
        
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD2);

        m_StateTimer.Active = true;
    }

    private void OnFUpdateHomeRunScene()
    {
        BallPhysics3 l_pPhy = GlobalData.GetBallPhysic();
        // Balls that land on the stands, cement, stadium or web mesh are removed together with the
        // camera's look-at target, as in the foul state.
        if ( l_pPhy != null && l_pPhy.IsImpacted() )
        {
            MESH_ATTRIBUTE l_eMArr = l_pPhy.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetImapctMeshAttribute();
            if ( l_eMArr == MESH_ATTRIBUTE.eMATTR_HD_STAND ||
                 l_eMArr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT ||
                 l_eMArr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM ||
                 l_eMArr == MESH_ATTRIBUTE.eMATTR_WB_WEB )
            {
                GlobalData.DestroyAllBall();
                m_SceneManager.m_CameraManager.DestroyLookatTarget();
            }
        }
    }

    private void OnExitHomeRunScene()
    {
        m_StateTimer.Active = false;

		// The tutorial's auto-contact step moves to the inning-change step when the home-run scene
		// exits.
		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT)
		{
			m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE);
		}
	}

    private void OnEnterInningChangeDelay()
    {
        m_StateTimer.Active = true;

        // The scene manager's delay work starts at once. The 2 s timer then requests ePS_VISUAL,
        // the only request SetSceneState accepts while this state is current.
        m_SceneManager.OnInningChangeDelay();
    }

    private void OnFUpdatetInningChangeDelay()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 2.0f)
            {
                m_StateTimer.Active = false;
                SetSceneState((int)PITCHER_SCENESTATE.ePS_VISUAL);
            }
        }
    }

    private void OnEnterWinningHit()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);

        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA, m_SceneManager.m_PlayerBatter.GetGameObject());
        (m_SceneManager.m_PlayerBatter.GetGameAI() as AIAttacker).InitializeAI();
        m_SceneManager.m_PlayerBatter.RepositionObjectRootDummy();
        m_SceneManager.m_PlayerBatter.SetPosition(m_SceneManager.m_PlayerBatter.GetPosition());
        m_SceneManager.m_PlayerBatter.LookAt(Vector3.zero, false);
        m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WINNING_HITTER);

        // Two dummy runners are created with indices 2 and 3, stored in m_PlayerHRDummy[0] and
        // [1], marked as m_HRDummy, placed on the batter and turned to face the origin.
        for ( int i = 0; i < 2; ++i )
        {
            m_SceneManager.m_PlayerHRDummy[i] = m_SceneManager.m_PlayerBatter.GetAIManager().m_AttackTeam.CreateNextBatterAndEquip( m_SceneManager.m_PlayerBatter.GetAIManager(), AIPLAYER_ROLE.eAPR_ROLE_RUNNER_DUMMY, i + 2 );
            m_SceneManager.m_PlayerHRDummy[i].m_HRDummy = true;
            m_SceneManager.m_PlayerHRDummy[i].RepositionObjectRootDummy();
            m_SceneManager.m_PlayerHRDummy[i].SetPosition( m_SceneManager.m_PlayerBatter.GetPosition() );
            m_SceneManager.m_PlayerHRDummy[i].LookAt( Vector3.zero, false );
        }

        m_SceneManager.m_PlayerHRDummy[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_WINNING_FRIEND_1 );
        m_SceneManager.m_PlayerHRDummy[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_WINNING_FRIEND_2 );

        m_StateTimer.Active = true;
    }

    private void OnFUpdateWinningHit()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            // 5 s after entry the result screen is requested once.
            if (m_StateTimer.Time > 5.0f)
            {
                m_StateTimer.Active = false;
                SetSceneState((int)PITCHER_SCENESTATE.ePS_GAME_RESULT);
            }
        }
    }

    private void OnExitWinningHit()
    {
        // The batter's out process runs first. Then each dummy still marked m_HRDummy is unmarked
        // and destroyed at once; null slots and unmarked entries are skipped.
        m_SceneManager.m_PlayerBatter.OutProcess();

        for ( int i = 0; i < m_SceneManager.m_PlayerHRDummy.Length; ++i )
        {
            if ( m_SceneManager.m_PlayerHRDummy[i] != null && m_SceneManager.m_PlayerHRDummy[i].m_HRDummy )
            {
                m_SceneManager.m_PlayerHRDummy[i].m_HRDummy = false;
                UnityEngine.Object.DestroyImmediate( m_SceneManager.m_PlayerHRDummy[i].GetGameObject() );
            }
        }
    }

    private void OnEnterGameEndWin()
    {
        // In tutorial mode, extra step UI 1 is hidden and the tutorial moves to the notify step.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
        {
            m_SceneManager.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(false);
            m_SceneManager.m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY);
        }

        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);
        // Pitcher and catcher are both re-rooted at (0, 0.2, 19.4) and turned to face home base.
        // The catcher's game-over motion matches the pitcher's throwing hand.
        Vector3 l_vPos = new Vector3(0f, 0.2f, 19.4f);

        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA1, m_SceneManager.m_PlayerPitcher.GetGameObject());
        m_SceneManager.m_PlayerPitcher.InitWaitAI();
        m_SceneManager.m_PlayerCatcher.InitWaitAI();

        bool isLeftHand = m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand();

        m_SceneManager.m_PlayerPitcher.RepositionObjectRootDummy();
        m_SceneManager.m_PlayerCatcher.RepositionObjectRootDummy();
        m_SceneManager.m_PlayerPitcher.SetPosition(l_vPos);
        m_SceneManager.m_PlayerCatcher.SetPosition(l_vPos);
        m_SceneManager.m_PlayerPitcher.LookAt(m_SceneManager.m_PlayerPitcher.GetAIManager().m_BaseHome.transform.position);
        m_SceneManager.m_PlayerCatcher.LookAt(m_SceneManager.m_PlayerCatcher.GetAIManager().m_BaseHome.transform.position);
        m_SceneManager.PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_GAME_OVER, false);

        if (isLeftHand)
        {
            m_SceneManager.PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_GAMEOVER_L, false);
        }
        else
        {
            m_SceneManager.PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_GAMEOVER_R, false);
        }

        m_StateTimer.Active = true;
    }

    private void OnFUpdateGameEndWin()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            // After 3 s a click release ends the scene. Both this path and the 6 s timeout put
            // Time back to 0 and clear Active, so the check below cannot fire a second request in
            // the same frame.
            if (m_StateTimer.Time > 3.0f)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    m_StateTimer.Active = false;
                    m_StateTimer.Time = 0.0f;
                    SetSceneState((int)PITCHER_SCENESTATE.ePS_GAME_RESULT);
                }
            }
            if (m_StateTimer.Time > 6.0f)
            {
                m_StateTimer.Active = false;
                m_StateTimer.Time = 0.0f;
                SetSceneState((int)PITCHER_SCENESTATE.ePS_GAME_RESULT);
            }
        }
    }

    private void OnExitGameEndWin()
    {
    }

    private void OnEnterPitcherTired()
    {
        // Tired-motion handling is switched off, the hit result is hidden and pending ball-result
        // invokes are cancelled before the tired camera and motion start.
        m_SceneManager.m_bEnablePitcherTiredMotion = false;
        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);

        m_SceneManager.m_HDLSceneManager.CancelInvoke("BallResult_Batter");
        m_SceneManager.m_HDLSceneManager.CancelInvoke("BallResult");
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);

        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHER_TIRED_CAM1);

        m_StateTimer.Active = true;

        m_SceneManager.PlayPitcherMotion(Utility.CheckRandomPer100(50.0f)?PLAYER_MOTION_TYPE.ePMT_P_TIRED_1: PLAYER_MOTION_TYPE.ePMT_P_TIRED_1_A, false);

        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherTiredUI.SetText(BCommonStringTBL.GetStringG(230272));
        // The window's second argument is true only in promotion mode.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherTiredUI.ShowWindow(true, GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion);
    }

    private void OnFUpdatePitcherTired()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            // After 4 s the tired window acts as if its OK button were pressed.
            if (m_StateTimer.Time > 4.0f)
            {
                m_StateTimer.Active = false;
                m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherTiredUI.OnClickOK();
            }
        }
    }

    private void OnExitPitcherTired()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherTiredUI.ShowWindow(false);
    }

    private void OnEnterPitcherChanged()
    {
        // Same setup as the tired scene, but the window is always opened with true, and the second
        // clock starts off.
        m_SceneManager.m_bEnablePitcherTiredMotion = false;
        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);
        m_SceneManager.m_HDLSceneManager.CancelInvoke("BallResult_Batter");
        m_SceneManager.m_HDLSceneManager.CancelInvoke("BallResult");
        m_SceneManager.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);
        m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHER_TIRED_CAM1);

        m_SceneManager.PlayPitcherMotion(Utility.CheckRandomPer100(50.0f) ? PLAYER_MOTION_TYPE.ePMT_P_TIRED_1 : PLAYER_MOTION_TYPE.ePMT_P_TIRED_1_A, false);


        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherTiredUI.SetText(BCommonStringTBL.GetStringG(230273));
        m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherTiredUI.ShowWindow(true, true);
        m_StateTimer.Active = true;
        m_StateTimer2.Active = false;
    }

    private void OnFUpdatePitcherChanged()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;
            // Phase one lasts 2 s. Then the clock stops and m_StateTimer2 starts phase two: the
            // catcher is turned 180° and placed 0.2 units behind the pitcher, both play the change
            // motions, and the camera matches the pitcher's hand.
            if (m_StateTimer.Time > 2.0f)
            {
                m_StateTimer.Active = false;
                m_StateTimer.Time = 0.0f;
                m_StateTimer2.Active = true;

                m_SceneManager.m_PlayerCatcher.GetGameObject().transform.Rotate(new Vector3(0.0f, 1.0f, 0.0f), 180.0f);
                Vector3 l_vPos = m_SceneManager.m_PlayerPitcher.GetPosition();
                l_vPos.z += -0.2f;
                m_SceneManager.m_PlayerCatcher.SetPosition(l_vPos);

                m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_CHANGE);
                m_SceneManager.m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_HD_CHANGE_P);

                if (m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
                {
                    m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1L);
                }
                else
                {
                    m_SceneManager.m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1R);
                }
            }
        }

        if (m_StateTimer2.Active == true)
        {
            m_StateTimer2.Time += Time.deltaTime;
            // Phase two ends after 3 s: the window closes, the promotion pitcher change runs and
            // PlayToTBC(false) is called. Each clock is stopped and set back to 0 so neither phase
            // repeats.
            if (m_StateTimer2.Time > 3.0f)
            {
                m_StateTimer2.Active = false;
                m_StateTimer2.Time = 0.0f;
                m_SceneManager.m_HDLSceneManager.m_SceneUI.PitcherTiredUI.ShowWindow(false);
                m_SceneManager.m_HDLSceneManager.PromotionChangePitcher();
                m_SceneManager.m_HDLSceneManager.PlayToTBC(false);
            }
        }
    }

    private void OnExitPitcherChanged()
    {
    }
    #endregion

    private void UpdateThrowBatter_Update()
    {
        // The ball sits at the spline fraction elapsed / flight time. For example, 0.3 s of a 0.6
        // s flight puts it at 0.5.
        float   l_fPercent  = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter;
        Vector3 l_vPos      = m_SceneManager.m_Spline.FindPosition( l_fPercent );
        if ( GlobalData.GetPitcherThrowBall() != null )
        {
            GlobalData.GetPitcherThrowBall().transform.position = l_vPos;

            bool l_bDeadBall = false;
            // A pending dead ball fires once the ball's z falls below the dead-ball point's z, and
            // only while the pitch is unhit. The dead-ball state is then queued and the rest of
            // this frame's update is skipped.
            if ( m_SceneManager.CheckDeadBall() && !isHit )
            {
                float l_fDeadBallZ = m_SceneManager.GetDeadBallPos().z;
                if ( l_fDeadBallZ > l_vPos.z ) l_bDeadBall = true;
            }

            if ( l_bDeadBall )
            {
                SetSceneState( (int)PITCHER_SCENESTATE.ePS_DEAD_BALL );
                return;
            }

            if ( !isHit && m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
            {
                // With auto tracking on and no hit yet, the hit indicator moves toward the
                // tracking target by speed × deltaTime × 60 each frame. Within 0.01 it snaps onto
                // the target, so it cannot overshoot.
                bool l_bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking == 1 ? true : false;
                if ( l_bAutoTracking )
                {
                    Vector3 l_vIndicatorPos = m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition();
                    float   l_fDistance     = Vector3.Distance( m_SceneManager.m_AutoTrackingTargetPos, l_vIndicatorPos );
                    if ( l_fDistance > 0.01f )
                    {
                        Vector3 l_vAutoTrackingDir = m_SceneManager.m_AutoTrackingTargetPos - l_vIndicatorPos;
                        l_vAutoTrackingDir.Normalize();

                        Vector3 l_vNextPos = l_vIndicatorPos + l_vAutoTrackingDir * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime * 60.0f;
                        m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.SetHitIndicatorPosition( l_vNextPos );
                    }
                    else
                    {
                        m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.SetHitIndicatorPosition( m_SceneManager.m_AutoTrackingTargetPos );
                    }
                }
            }

            if ( !IsFixedStrikePicker() )
            {
                // A sliding picker starts moving past half of the flight. In the tutorial's
                // auto-contact step it moves from the start of the flight.
                float l_fStartPercent = 0.5f;
                if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_SceneManager.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT )
                {
                    l_fStartPercent = 0.0f;
                }

                if ( l_fPercent > l_fStartPercent )
                {
                    BALLDATA l_ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
                    // The picker moves only until the ball data's fOutTime fraction; after that it
                    // stays where it was last set.
                    if ( l_fPercent < l_ballData.fOutTime )
                    {
                        Vector3 l_vBallPos = l_vPos;
                        l_vBallPos.z = -1.0f;

                        float   l_fMovePer    = GameRule.GetBallTypeSate( m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID() );
                        Vector2 l_vMove       = GameRule.GetPitchStartPosValue( m_SceneManager.GetCurrBallTypeID(), l_fMovePer );
                        Vector3 l_vAfter      = new Vector3( l_vMove.x, l_vMove.y, m_SceneManager.m_PitchPos.z );
                        Vector3 l_vStartPos   = m_SceneManager.m_PitchFinalPos + l_vAfter;
                        Vector3 l_vMoveDir    = m_SceneManager.m_PitchFinalPos - l_vStartPos;
                        float   l_fHalfDist   = Vector3.Distance( m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos );
                        float   l_fCurrDist   = Vector3.Distance( m_SceneManager.m_PitchFinalPos, l_vBallPos );
                        // The picker moves from its start toward the pitch end in proportion to
                        // how much of the half-to-end distance the ball has covered: factor = 1 -
                        // currDist/halfDist. A ball at the half point gives 0, so the picker sits
                        // at its start, and a ball at the end gives 1, so it lands on
                        // m_PitchFinalPos.
                        Vector3 l_vOffset     = l_vMoveDir * ( 1.0f - l_fCurrDist / l_fHalfDist );

                        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetStrikePickerPosition( l_vStartPos + l_vOffset );
                        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetStrikeGaugePosition( l_vStartPos + l_vOffset );
                    }
                }
            }
            else
            {
                // A fixed picker instead shrinks the gauge linearly from 0.5 at release to 0.1 at
                // the end of the flight. For example, halfway gives 0.3.
                float l_fGauge = 0.5f - l_fPercent * 0.4f;
                m_SceneManager.m_HDLSceneManager.m_SceneUI.UpdateStrikeGauge( l_fGauge );
            }
        }

        // A good release pins the gauge at 0.1, overriding the value above. This runs every frame,
        // even when there is no ball.
        if ( m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD )
        {
            m_SceneManager.m_HDLSceneManager.m_SceneUI.UpdateStrikeGauge( 0.1f );
        }
    }

    private void UpdateThrowBatter_End()
    {
        // The flight ended without a hit. The gauge is hidden, and the picker is shown unless a
        // motion has hidden the hit group. A sliding picker snaps to the pitch end.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveStrikeGauge( false );
        if ( !m_SceneManager.m_HDLSceneManager.m_SceneUI.m_bHitGroupHideByMotion )
        {
            m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveStrikePicker( true );
        }
        if ( !IsFixedStrikePicker() )
        {
            m_SceneManager.m_HDLSceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos );
        }
        m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.OnOffBatterSZone( true );
        m_SceneManager.m_HDLSceneManager.m_SceneUI.BatterUI.ShowBuntButton( false );

        GlobalData.DestroyPitcherThrowBall();
        GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_CATCHER_CATCH );

        // This is queued only once, because the next Update leaves the throw state before any
        // further flight frame runs.
        SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROWEND );
    }

    private void UpdateThrowPitcher_Update()
    {
        float   l_fPercent  = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter;
        Vector3 l_vPos      = m_SceneManager.m_Spline.FindPosition( l_fPercent );
        if ( GlobalData.GetPitcherThrowBall() != null )
        {
            GlobalData.GetPitcherThrowBall().transform.position = l_vPos;

            // l_fZ is computed before the dead-ball check and is used at the end to trigger the
            // AI's swing or bunt.
            float l_fZ = Utility.FABS( l_vPos.z - (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f) );

            bool l_bDeadBall = false;
            if ( m_SceneManager.CheckDeadBall() && !isHit )
            {
                Vector3 l_vDeadBallPos = m_SceneManager.GetDeadBallPos();
                if ( l_vDeadBallPos.z > l_vPos.z ) l_bDeadBall = true;
            }

            if ( l_bDeadBall )
            {
                SetSceneState( (int)PITCHER_SCENESTATE.ePS_DEAD_BALL );
                return;
            }

            // The AI's tracking point moves toward its target in the x-y plane at
            // m_fAutoTrackingSpeed per sixtieth of a second. There is no snap, so the point keeps
            // stepping by that amount.
            Vector3 l_AutoCurrPos   = m_SceneManager.m_AutoTrackingCurrPos;
            Vector3 l_AutoTargetPos = m_SceneManager.m_AutoTrackingTargetPos;
            l_AutoCurrPos.z         = 0.0f;
            l_AutoTargetPos.z       = 0.0f;

            Vector3 l_vAutoTrackingDir = (l_AutoTargetPos - l_AutoCurrPos);
            l_vAutoTrackingDir.Normalize();

            m_SceneManager.m_AutoTrackingCurrPos = l_AutoCurrPos + l_vAutoTrackingDir * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime * 60.0f;

            if ( !IsFixedStrikePicker() )
            {
                if ( l_fPercent > 0.5f )
                {
                    BALLDATA l_ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
                    if ( l_fPercent < l_ballData.fOutTime )
                    {
                        Vector3 l_vBallPos = l_vPos;
                        l_vBallPos.z = -1.0f;

                        // In pitcher play the picker slides from m_PitchPos to the pitch end. The
                        // factor is 0 at the half point, which leaves it at m_PitchPos, and 1 at
                        // the end, which puts it on m_PitchFinalPos.
                        Vector3 l_vMoveDir  = m_SceneManager.m_PitchFinalPos - m_SceneManager.m_PitchPos;
                        float   l_fHalfDist = Vector3.Distance( m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos );
                        float   l_fCurrDist = Vector3.Distance( m_SceneManager.m_PitchFinalPos, l_vBallPos );
                        Vector3 l_vOffset   = l_vMoveDir * ( 1.0f - l_fCurrDist / l_fHalfDist );

                        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchPos + l_vOffset );
                        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchPos + l_vOffset );
                    }
                }
            }
            else
            {
                float l_fGauge = 0.5f - l_fPercent * 0.4f;
                m_SceneManager.m_HDLSceneManager.m_SceneUI.UpdateStrikeGauge( l_fGauge );
            }

            // As on the batter side, a good release pins the gauge at 0.1 each frame.
            if ( m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD )
            {
                m_SceneManager.m_HDLSceneManager.m_SceneUI.UpdateStrikeGauge( 0.1f );
            }

            // Once l_fZ passes m_fAIHitTime, a planned AI bunt calls OnBuntByAI on every such
            // frame. Otherwise the AI tries to hit, and a success clears Active, which ends the
            // flight updates.
            if ( l_fZ > m_SceneManager.m_fAIHitTime )
            {
                if ( m_SceneManager.m_bAIProcessBunt )
                {
                    m_SceneManager.OnBuntByAI();
                }
                else if ( m_SceneManager.OnHitAI() )
                {
                    m_StateTimer.Active = false;
                }
            }
        }
    }

    private void UpdateThrowPitcher_End()
    {
        m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveStrikeGauge( false );
        // Unlike the batter side, this end also recentres the left stick.
        m_SceneManager.m_HDLSceneManager.m_SceneUI.StickUI.LStickCenterPosition();
        if ( !m_SceneManager.m_HDLSceneManager.m_SceneUI.m_bHitGroupHideByMotion )
        {
            m_SceneManager.m_HDLSceneManager.m_SceneUI.SetActiveStrikePicker( true );
        }
        if ( !IsFixedStrikePicker() )
        {
            m_SceneManager.m_HDLSceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos );
        }
        // Clearing Active here makes this run once, even though OnFUpdateThrow allows the end
        // branch for 2 s after the flight.
        m_StateTimer.Active = false;

        GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_CATCHER_CATCH );

        SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROWEND );
    }
}
