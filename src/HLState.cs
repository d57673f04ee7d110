/*
 * Runs the per-pitch state machine of the hitting scene. SetSceneState calls the exit handler of
 * the current PITCHER_SCENESTATE, stores the new state and calls its enter handler, while Update
 * dispatches per-frame work for states that have any. A pitch goes from STEAL_BASE (batter and UI
 * setup) through THROWMOTION (end points on the spline, auto-contact target) and THROW (ball and
 * strike picker moved along the spline) to THROWEND, which may report a strike and after a second
 * moves to TURN_END. HIT, BALL_DEAD and HIT_WAIT each wait on the shared timer and then return to
 * THROWTIMING. Every handler works through the HLSceneManager passed to Initialize, so Initialize
 * must run before any state is entered.
 */
using UnityEngine;

public class HLState : SceneState
{
    /// <summary>
    /// Scene manager cast from the object given to Initialize. Every handler reaches UI, players,
    /// spline and scoring through it, so it is null until Initialize runs, and it stays null if
    /// that object is not an HLSceneManager.
    /// </summary>
    HLSceneManager m_Mgr;
    /// <summary>
    /// Current state. It holds the enum's default value until SetSceneState is first called.
    /// </summary>
    PITCHER_SCENESTATE m_SceneState;
    HDLS_HITTER_MODE m_eCurHitterMode;
    /// <summary>
    /// Shared by THROW, THROWEND, HIT, BALL_DEAD and HIT_WAIT. Their enter handlers set Active, and
    /// their update handlers add Time.deltaTime while it is active. Created in Initialize and
    /// exposed through GetClassObject.
    /// </summary>
    CustomTimer m_StateTimer;

    /// <summary>
    /// Reset to false on entering THROW. While it is false, OnFUpdateThrow keeps steering the
    /// auto-contact hit indicator.
    /// </summary>
    bool m_bHit;
    /// <summary>
    /// Reset to false on entering THROW. On entering THROWEND it picks the take animation and
    /// decides whether a strike is counted regardless of the zone.
    /// </summary>
    bool m_bSwing;

    public bool m_bIsFoul;
    public bool m_bBeforeFoulUI;

    public HLState()
    {
    }

    ~HLState()
    {
    }

    public bool isHit
    {
        get { return m_bHit; }
        set { m_bHit = value; }
    }

    public bool isSwing
    {
        get { return m_bSwing; }
        set { m_bSwing = value; }
    }

    public HDLS_HITTER_MODE CurHitterMode()
    {
        return m_eCurHitterMode;
    }

    public void SetHitterMode(HDLS_HITTER_MODE eMode)
    {
        m_eCurHitterMode = eMode;
    }

    /// <summary>
    /// Returns the state timer for eHGC_TIMER. Any other ID gets null, and so does any call made
    /// before Initialize has created the timer.
    /// </summary>
    public override ClassObject GetClassObject(int classObject)
    {
        switch ((HLSTATE_GETCLASSOBJECT)classObject)
        {
            case HLSTATE_GETCLASSOBJECT.eHGC_TIMER:
                return (m_StateTimer);
        }

        return null;
    }

    /// <summary>
    /// Order matters here. OnExit runs while m_SceneState still holds the old state, so the old
    /// state's exit handler is chosen; only then is the new value stored and OnEnter dispatched on
    /// it. The log prints the state being left. Update handlers call this too, so a transition
    /// takes effect in the middle of a frame.
    /// </summary>
    public override void SetSceneState(int state)
    {
        OnExit();

        PITCHER_SCENESTATE lastState = m_SceneState;
        m_SceneState = (PITCHER_SCENESTATE)state;
        Debug.Log("STATE = " + lastState.ToString());
        // OnEnter receives the previous state but dispatches only on the new one.
        OnEnter((int) lastState);
    }

    public override int GetSceneState()
    {
        return ((int)m_SceneState);
    }

    public override bool Initialize(MonoBehaviourExtend obj)
    {
        m_Mgr = obj as HLSceneManager;
        m_StateTimer = new CustomTimer();
        return true;
    }

    public override void Destroy()
    {
    }

    /// <summary>
    /// Only STEAL_BASE, THROWTIMING, THROW, THROWEND, HIT, BALL_DEAD and HIT_WAIT have per-frame
    /// handlers, and the STEAL_BASE and THROWTIMING handlers are empty. Every other state,
    /// including PREDICTION, THROWMOTION and TURN_END, does nothing here and stays until something
    /// else calls SetSceneState.
    /// </summary>
    public override void Update()
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                break;

            case PITCHER_SCENESTATE.ePS_LINEUP:
                break;

            case PITCHER_SCENESTATE.ePS_PREPARE:
                break;

            case PITCHER_SCENESTATE.ePS_STEAL_BASE:
                OnFUpdateStealBase();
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
                OnFUpdateHit();
                break;

            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
                OnFUpdateBallDead();
                break;

            case PITCHER_SCENESTATE.ePS_GAME_RESULT:
                break;

            case PITCHER_SCENESTATE.ePS_VISUAL:
                break;
            case PITCHER_SCENESTATE.ePS_HIT_WAIT:
                OnFUpdatehitWait();
                break;
        }
    }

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

            case PITCHER_SCENESTATE.ePS_TURN_END:
                OnEnterTurnEnd();
                break;

            case PITCHER_SCENESTATE.ePS_HIT:
                OnEnterHit();
                break;

            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
                OnEnterBallDead();
                break;

            case PITCHER_SCENESTATE.ePS_VISUAL:
                OnEnterVisual();
                break;

            case PITCHER_SCENESTATE.ePS_GAME_RESULT:
                OnEnterResult();
                break;

            case PITCHER_SCENESTATE.ePS_HIT_WAIT:
                OnEnterHitWait();
                break;
        }
    }

    public override void OnExit()
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                OnExitInitialize();
                break;

            case PITCHER_SCENESTATE.ePS_LINEUP:
                OnExitLineUp();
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
                OnExitThrowMotion();
                break;

            case PITCHER_SCENESTATE.ePS_THROW:
                OnExitThrow();
                break;

            case PITCHER_SCENESTATE.ePS_THROWEND:
                OnExitThrowEnd();
                break;

            case PITCHER_SCENESTATE.ePS_TURN_END:
                OnExitTurnEnd();
                break;

            case PITCHER_SCENESTATE.ePS_HIT:
                OnExitHit();
                break;

            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
                OnExitBallDead();
                break;

            case PITCHER_SCENESTATE.ePS_VISUAL:
                OnExitVisual();
                break;

            case PITCHER_SCENESTATE.ePS_GAME_RESULT:
                OnExitResult();
                break;

            case PITCHER_SCENESTATE.ePS_HIT_WAIT:
                OnExitHitWait();
                break;
        }
    }

    /// <summary>
    /// True when the strike picker should stay at the final pitch position instead of sliding from
    /// m_PitchPos. That happens when the current ball type ID is exactly 1000000, or when the pitch
    /// release value compares below eBPP_RELEASE_BAD in enum order.
    /// </summary>
    bool IsFixedStrikePicker()
    {
        if (m_Mgr.GetCurrBallTypeID() == 1000000)
        {
            return true;
        }
        else if (m_Mgr.GetCurPitchRelease() < BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows the scene UI and main camera, and hides the ball picker, strike picker, strike gauge,
    /// batting area and batting box.
    /// </summary>
    void OnEnterInitiaize()
    {
        m_Mgr.m_SceneUI.ShowUseHLSceneUI();
        m_Mgr.ShowMainCamera(true);

        m_Mgr.m_SceneUI.SetActiveBallPicker(false, Vector3.zero);
        m_Mgr.m_SceneUI.SetActiveStrikePicker(false);
        m_Mgr.m_SceneUI.SetActiveStrikeGauge(false);
        m_Mgr.m_SceneUI.BatterUI.SetActiveBattingArea(false);
        m_Mgr.m_SceneUI.BatterUI.SetActiveBattingBox(false);
	}

    void OnExitInitialize()
    {
    }

    void OnEnterLineUp()
    {
    }

    void OnExitLineUp()
    {
    }

    void OnEnterPrepare()
    {
        m_Mgr.ShowMainCamera(true);
    }

    void OnExitPrepare()
    {
    }

    /// <summary>
    /// Per-pitch reset before the next throw. It hides the homerun camera and hit effects, restores
    /// the game UI and menu button, puts the batter in the wait pose and re-arms the batting UI.
    /// </summary>
    void OnEnterStealBase()
    {
        m_Mgr.m_HomerunCam.HideHomerunCamera();
        m_Mgr.m_SceneUI.goMenuBtn.SetActive(true);
        m_Mgr.ShowMainCamera(true);
        m_Mgr.m_SceneUI.IncreaseMissionShowCounting();
        m_Mgr.m_SceneUI.ShowGameUI(true);
        m_Mgr.m_SceneUI.EffHit.ShowWIndow(false, false);
        m_Mgr.m_SceneUI.EffHomerun.ShowWIndow(false, false);
        m_Mgr.m_SceneUI.BatterUI.ShowHitGroup(true);
        m_Mgr.m_SceneUI.BatterUI.ShowAutoContactButton(true);
        m_Mgr.m_SceneUI.BatterUI.SetAutoContact(m_Mgr.m_SceneUI.BatterUI.GetPlayAutoContactButton());

        m_Mgr.m_SceneUI.StickUI.LStickCenterPosition();

        m_Mgr.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
        // The batter stands at x = 0.73 when left-handed and at x = -0.73 otherwise, with y and z
        // at zero.
        if (m_Mgr.m_PlayerBatter.IsLeftHitter())
        {
            m_Mgr.m_PlayerBatter.SetPosition(new Vector3(0.73f, 0.0f, 0.0f));
        }
        else
        {
            m_Mgr.m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0.0f, 0.0f));
        }

        m_Mgr.m_SceneUI.SetThrowActive(true);
        m_Mgr.m_SceneUI.BatterUI.OnOffHitGauge(false, false, m_Mgr.GetCurrBallTypeID()); // BECAUSE AT FIRST GAUGE IS OFF
        m_Mgr.m_SceneUI.BatterUI.SetActivePredictCourse(false);
        m_Mgr.InitPredict();
        m_Mgr.m_SceneUI.BatterUI.SetActiveBattingArea(false);

        GlobalData.DestroyThrowBall2();
        m_Mgr.m_SceneUI.SetActiveStrikePicker(false);
        m_Mgr.m_SceneUI.SetActiveStrikeGauge(false);

        // The batting area is hidden a few lines above and shown again here, so it ends up active
        // together with the batting box.
        m_Mgr.m_SceneUI.BatterUI.SetActiveBattingArea(true);
        m_Mgr.m_SceneUI.BatterUI.SetActiveBattingBox(true);
        m_Mgr.m_SceneUI.StickUI.SetHitIndicatorLock(false);
        SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
        // Contact is the batter's original contact against left- or right-handed pitching, matched
        // to the pitcher's throwing hand. GameRule maps it to the contact box size.
        float fBatterContact = 0.0f;
        if (m_Mgr.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false))
        {
            fBatterContact = m_Mgr.m_PlayerBatter.m_AIPlayerData.BatterOrigContactL();
        }
        else
        {
            fBatterContact = m_Mgr.m_PlayerBatter.m_AIPlayerData.BatterOrigContactR();
        }
        
        float fContactBoxSize = GameRule.GetContactExtSize(fBatterContact);
        m_Mgr.m_SceneUI.BatterUI.SetContactBoxSize(fContactBoxSize);
        m_Mgr.m_SceneUI.BatterUI.SetRStickTexture(eRSTICK_TYPE.eRT_BATTING_READY);
        m_Mgr.m_SceneUI.BatterUI.OnOffBatterSZone(true);

        m_Mgr.m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );     

        m_Mgr.OnEnterStealBase();
        // When auto contact is on and a start position was saved during an earlier THROWMOTION,
        // the hit indicator goes back to it. A zero vector is treated as nothing saved yet.
        if (m_Mgr.m_SceneUI.BatterUI.GetPlayAutoContactButton() && m_Mgr.m_AutoTrackingStartPos != Vector3.zero)
        {
            m_Mgr.m_SceneUI.BatterUI.SetHitIndicatorPosition(m_Mgr.m_AutoTrackingStartPos);
        }
    }

    void OnExitStealBase()
    {
    }

    void OnFUpdateStealBase()
    {
	}

    void OnEnterPrediction()
    {
        Debug.Log("OnEnterPrediction");
        m_Mgr.m_SceneUI.SetActiveStrikePicker(false);
        m_Mgr.m_SceneUI.SetActiveStrikeGauge(false);
    }

    void OnExitPrediction()
    {
        Debug.Log("OnExitPrediction");
    }

    void OnFUpdatePredict()
    {
    }

    void OnEnterThrowCount()
    {
        Debug.Log("OnEnterThrowCount");
    }

    void OnFUpdateThrowCount()
    {
    }

    void OnExitThrowCount()
    {
        Debug.Log("OnExitThrowCount");
    }

    /// <summary>
    /// Runs when the pitching motion starts. It triggers the throw, fixes the pitch end points on
    /// the spline and, with auto contact, plans where the hit indicator will glide.
    /// </summary>
    void OnEnterThrowMotion()
    {
        m_Mgr.m_SceneUI.goMenuBtn.SetActive(false);
        // pitcher throw here
        m_Mgr.StartThrowMotion();

        BALLDATA b = m_Mgr.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
        // The final position is the spline point at the ball data's fOutTime, and the half
        // position is the point at parameter 0.5. Both are flattened to z = -1 so OnFUpdateThrow
        // measures distances on one plane.
        m_Mgr.m_PitchFinalPos = m_Mgr.m_Spline.FindPosition( b.fOutTime );
        m_Mgr.m_PitchFinalPos.z = -1.0f;

        m_Mgr.m_PitchHalfPos = m_Mgr.m_Spline.FindPosition( 0.5f );
        m_Mgr.m_PitchHalfPos.z = -1.0f;

        m_Mgr.m_SceneUI.BatterUI.SetActiveBattingBox(false);
        m_Mgr.m_SceneUI.BatterUI.OnOffBatterSZone(false);
        m_Mgr.m_SceneUI.BatterUI.ShowAutoContactButton(false);
        
        bool autoContact = m_Mgr.m_SceneUI.BatterUI.GetPlayAutoContactButton();
        if (autoContact)
        {
            // With auto contact, the indicator is locked against stick input. Its glide speed
            // comes from contact against the pitcher's hand, and its current position is saved so
            // the next pitch can restore it.
            float batterContact = m_Mgr.m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_Mgr.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false));
            m_Mgr.m_SceneUI.StickUI.SetHitIndicatorLock(true);
            m_Mgr.m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed(batterContact);
            m_Mgr.m_AutoTrackingStartPos = m_Mgr.m_SceneUI.BatterUI.GetHitIndicatorPosition();
            // The target type depends on where the indicator sits relative to the final pitch
            // position: inside the contact box, inside the extended box, or outside both. GameRule
            // turns that type into the target point.
            if( GameRule.CheckContactBoxInside(batterContact, m_Mgr.m_PitchFinalPos, m_Mgr.m_SceneUI.BatterUI.GetHitIndicatorPosition()) )
            {
                m_Mgr.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(batterContact, m_Mgr.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX);
            }
            else if( GameRule.CheckContactBoxExtInside(batterContact, m_Mgr.m_PitchFinalPos, m_Mgr.m_SceneUI.BatterUI.GetHitIndicatorPosition()) )
            {
                m_Mgr.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(batterContact, m_Mgr.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX);
            }
            else
            {
                m_Mgr.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(batterContact, m_Mgr.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX);
            }
        }
    }

    void OnExitThrowMotion()
    {
    }

    /// <summary>
    /// Starts the ball flight: counts the throw, puts the batter in the ready pose, starts the
    /// timer and clears the swing and hit flags from the previous pitch.
    /// </summary>
    void OnEnterThrow()
    {
        m_Mgr.AddThrowCount(1);
        m_Mgr.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_READY );

        m_StateTimer.Active = true;
        isSwing = false;
        isHit = false;
        
        // Release quality picks which aids are shown. BAD shows the picker and the gauge, NORMAL
        // only the picker, GOOD only the gauge, and PERFECT neither.
        switch (m_Mgr.GetCurPitchRelease())
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                m_Mgr.m_SceneUI.SetActiveStrikePicker(true);
                m_Mgr.m_SceneUI.SetActiveStrikeGauge(true);
                break;

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                m_Mgr.m_SceneUI.SetActiveStrikePicker(true);
                break;

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                m_Mgr.m_SceneUI.SetActiveStrikeGauge(true);
                break;

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                break;
        }


        // A fixed picker is placed at the final position at once. Otherwise the picker and gauge
        // start at m_PitchPos, and OnFUpdateThrow slides them toward the final position.
        if (!IsFixedStrikePicker())
        {
            m_Mgr.m_SceneUI.SetStrikePickerPosition(m_Mgr.m_PitchPos);
            m_Mgr.m_SceneUI.SetStrikeGaugePosition(m_Mgr.m_PitchPos);
        }
        else
        {
            m_Mgr.m_SceneUI.SetStrikePickerPosition(m_Mgr.m_PitchFinalPos);
            m_Mgr.m_SceneUI.SetStrikeGaugePosition(m_Mgr.m_PitchFinalPos);
        }
    }

    /// <summary>
    /// Ball progress is the timer divided by m_fSecPrtMeter, used as the spline parameter. With
    /// m_fSecPrtMeter = 0.5 and Time = 0.25, the ball sits at parameter 0.5. Once the timer reaches
    /// m_fSecPrtMeter the ball counts as arrived.
    /// </summary>
    void OnFUpdateThrow()
    {
        m_StateTimer.Time += Time.deltaTime;

        // Cal BallPos and Set BallPicker Position
        if (m_StateTimer.Time < m_Mgr.m_fSecPrtMeter)
        {
            // cal ball posiotion.
            float fBallTime = m_StateTimer.Time / m_Mgr.m_fSecPrtMeter;
            Vector3 vecBallPos = m_Mgr.m_Spline.FindPosition(fBallTime);

            // The ball, indicator and picker are updated only while a pitcher throw ball exists.
            // The timer keeps advancing either way.
            if (GlobalData.GetPitcherThrowBall() != null)
            {
                GlobalData.GetPitcherThrowBall().transform.position = vecBallPos; // vecBallPos

                if( false == isHit )
                {
                    bool autoContact = m_Mgr.m_SceneUI.BatterUI.GetPlayAutoContactButton();
                    if (autoContact)
                    {
                        Vector3 notchPos1_Final = m_Mgr.m_SceneUI.BatterUI.GetHitIndicatorPosition();
                        float distanceFromTarget = (m_Mgr.m_AutoTrackingTargetPos - notchPos1_Final).magnitude;
                        // The indicator steps toward the target by speed × deltaTime × 50 each
                        // frame and snaps to it once within 0.01. For example, speed 0.02 at 60
                        // fps gives a step of about 0.0167.
                        if (0.01f < distanceFromTarget)
                        {
                            Vector3 norm = m_Mgr.m_AutoTrackingTargetPos - notchPos1_Final;
                            norm.Normalize();
                            Vector3 vecCurPos = notchPos1_Final + norm * (m_Mgr.m_fAutoTrackingSpeed * Time.deltaTime * 50.0f);
                            m_Mgr.m_SceneUI.BatterUI.SetHitIndicatorPosition(vecCurPos);
                        }
                        else
                        {
                            m_Mgr.m_SceneUI.BatterUI.SetHitIndicatorPosition(m_Mgr.m_AutoTrackingTargetPos);
                        }
                    }
                }

                if (!IsFixedStrikePicker())
                {
                    // The picker moves only during the second half of the flight, up to fOutTime.
                    if (fBallTime > 0.5f)
                    {
                        BALLDATA ball_data = m_Mgr.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();

                        if (fBallTime < ball_data.fOutTime)
                        {
                            Vector3 vecTempPos = vecBallPos;
                            vecTempPos.z = -1.0f;

                            Vector3 vecDist = m_Mgr.m_PitchFinalPos - m_Mgr.m_PitchPos;
                            float fLen1 = Vector3.Distance(m_Mgr.m_PitchFinalPos, m_Mgr.m_PitchHalfPos);
                            float fLen2 = Vector3.Distance(m_Mgr.m_PitchFinalPos, vecTempPos);

                            // The fraction is the share of the half-to-final distance the ball has
                            // already covered, applied to the vector from m_PitchPos to the final
                            // position. If final-to-half is 4 and final-to-ball is 1, the fraction
                            // is 0.75, so the picker sits three quarters of the way from
                            // m_PitchPos to the final position.
                            Vector3 vecSetPos = vecDist * (1.0f - (fLen2 / fLen1));

                            // BallPicker Position reset.

                            m_Mgr.m_SceneUI.SetStrikePickerPosition(m_Mgr.m_PitchPos + vecSetPos);
                            m_Mgr.m_SceneUI.SetStrikeGaugePosition(m_Mgr.m_PitchPos + vecSetPos);
                        }
                    }
                }
            }
        }
        else
        {
            // The ball has arrived. The gauge is hidden and the picker is shown even for releases
            // that hid it, and it moves to the final position unless it is fixed (a fixed picker
            // is already there). Then the catch sound plays and the state moves to THROWEND.
            m_Mgr.m_SceneUI.SetActiveStrikeGauge(false);
            m_Mgr.m_SceneUI.SetActiveStrikePicker(true);

            if (!IsFixedStrikePicker())
            {
                m_Mgr.m_SceneUI.SetStrikePickerPosition(m_Mgr.m_PitchFinalPos);
            }

            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);
            SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWEND);
        }
    }

    void OnExitThrow()
    {
        m_StateTimer.Active = false;
    }

    /// <summary>
    /// Removes the thrown ball and shows the strike zone again. Without a swing the batter plays a
    /// take animation: CANCEL_2 when GetHutSwingType rates the final x as BP_OUTER for this
    /// batter's side, otherwise CANCEL.
    /// </summary>
    void OnEnterThrowEnd()
    {
        m_StateTimer.Active = true;

        GlobalData.DestroyPitcherThrowBall();

        m_Mgr.m_SceneUI.BatterUI.OnOffBatterSZone(true);
        if (!isSwing)
        {
            BALL_POS hutBallPos = GameRule.GetHutSwingType(m_Mgr.m_PitchFinalPos.x, m_Mgr.m_PlayerBatter.IsLeftHitter());
            if (hutBallPos == BALL_POS.BP_OUTER)
            {
                m_Mgr.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2 );
            }
            else
            {
                m_Mgr.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_CANCEL );
            }
        }

        // Strike or Ball return 
        if (isSwing)
        {
            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKE);

            m_Mgr.REQ_HITMODE_SCORE((byte)HDLS_HITMODE_RESULT.eHITMODE_STRIKE, 0, 0);
        }
        else
        {
            if (m_Mgr.IsBallInStrikeZone())
            {
                GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKE);
                m_Mgr.REQ_HITMODE_SCORE((byte)HDLS_HITMODE_RESULT.eHITMODE_STRIKE, 0, 0);
            }
        }
    }

    /// <summary>
    /// Once the timer passes 1 second, goes to TURN_END.
    /// </summary>
    void OnFUpdateThrowEnd()
    {
        if (m_StateTimer.Active)
        {
            m_StateTimer.Time += Time.deltaTime;

            if (m_StateTimer.Time > 1.0f)
            {
                m_StateTimer.Active = false;
                SetSceneState((int)PITCHER_SCENESTATE.ePS_TURN_END);
            }
        }
    }

    void OnExitThrowEnd()
    {
        m_StateTimer.Active = false;
    }

    void OnEnterTurnEnd()
    {
        // TURN_END has no per-frame handler, so after the right-stick texture changes the state
        // waits for an outside transition.
        m_Mgr.m_SceneUI.BatterUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);
    }

    void OnExitTurnEnd()
    {
    }

    /// <summary>
    /// Hides the ball picker group, the hit group and the left stick. The timer is activated here
    /// but only counts after impact.
    /// </summary>
    void OnEnterHit()
    {
        m_StateTimer.Active = true;
        m_Mgr.m_SceneUI.goBallPickerGroup.SetActive(false);

        m_Mgr.m_SceneUI.BatterUI.ShowHitGroup(false);
        m_Mgr.m_SceneUI.StickUI.SetActiveLStick(false);
    }

    /// <summary>
    /// The timer counts only while a hit ball exists and its BallPhysics3 reports impact, and 2
    /// seconds later the hit ball is destroyed. The move to THROWTIMING happens only if the main
    /// camera is disabled; otherwise the timer is now inactive and the state stays in HIT.
    /// </summary>
    void OnFUpdateHit()
    {
        if (GlobalData.GetSMHitBall() != null)
        {
            BallPhysics3 bp3 = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
            if (bp3.IsImpacted() && m_StateTimer.Active)
            {
                m_StateTimer.Time += Time.deltaTime;

                if (m_StateTimer.Time > 2.0f)
                {
                    m_StateTimer.Active = false;

                    if (GlobalData.GetSMHitBall() != null)
                    {
                        GlobalData.DestroyHitBall();
                    }

                    if (!m_Mgr.m_MainCamera.enabled)
                    {
                        SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWTIMING);
                    }
                }
            }
        }
    }

    void OnExitHit()
    {
        m_StateTimer.Active = false;
    }

    void OnEnterBallDead()
    {
        m_StateTimer.Active = true;
        m_Mgr.m_SceneUI.goBallPickerGroup.SetActive(false);
    }

    /// <summary>
    /// Every frame, if the hit ball's zero-impact bounce struck a stand, cement, stadium or web
    /// mesh, all balls are removed at once. Separately, after 1 second on the timer any remaining
    /// hit ball is destroyed and the state returns to THROWTIMING.
    /// </summary>
    void OnFUpdateBallDead()
    {
        GameObject hitball = GlobalData.GetSMHitBall();
        if(null != hitball)
        {
            BallPhysics3 hitball_physics = hitball.GetComponent<BallPhysics3>();
            if(null != hitball_physics)
            {
                MESH_ATTRIBUTE mesh_attribute = hitball_physics.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetImapctMeshAttribute();
                if(mesh_attribute == MESH_ATTRIBUTE.eMATTR_HD_STAND || mesh_attribute == MESH_ATTRIBUTE.eMATTR_HD_CEMENT || mesh_attribute == MESH_ATTRIBUTE.eMATTR_OT_STADIUM || mesh_attribute == MESH_ATTRIBUTE.eMATTR_WB_WEB)
                {
                    GlobalData.DestroyAllBall();
                }
            }
        }
        
        if (m_StateTimer.Active)
        {
            m_StateTimer.Time += Time.deltaTime;

            if (m_StateTimer.Time > 1.0f)
            {
                m_StateTimer.Active = false;

                if (GlobalData.GetSMHitBall() != null)
                {
                    GlobalData.DestroyHitBall();
                }

                SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWTIMING);
            }
        }
    }

    void OnExitBallDead()
    {
    }

    void OnEnterVisual()
    {
    }

    void OnExitVisual()
    {
    }

    void OnEnterResult()
    {
    }

    void OnExitResult()
    {
    }

    /// <summary>
    /// Hides the game UI and shows the score effect for the wait after a hit.
    /// </summary>
    void OnEnterHitWait()
    {
        m_StateTimer.Active = true;
        m_Mgr.m_SceneUI.ShowGameUI(false);
        m_Mgr.m_SceneUI.ShowEffScore(true, false);
    }

    void OnExitHitWait()
    {
    }

    /// <summary>
    /// After more than 2 seconds, removes the hit ball, hides the score effect and returns to
    /// THROWTIMING.
    /// </summary>
    void OnFUpdatehitWait()
    {
        if (m_StateTimer.Active)
        {
            m_StateTimer.Time += Time.deltaTime;

            if (2.0f < m_StateTimer.Time)
            {
                if (GlobalData.GetSMHitBall() != null)
                {
                    GlobalData.DestroyHitBall();
                }
                
                m_Mgr.m_SceneUI.ShowEffScore(false, false);

                m_StateTimer.Active = false;

                SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWTIMING);
            }
        }
    }
}
