/*
 * Drives the in-game tutorial as a state machine over E_TUTORIAL_INGAME_STEP values. SetState
 * records the outgoing step, hides every step panel, raises m_bStepCheck and runs one-time entry
 * work for the new step. Update then polls the active step each frame; in most steps, once a ball
 * position, timer or touch condition is met, it freezes the game with Time.timeScale 0 and
 * m_bTutorialPause and shows text or moves on. Hint text comes from SetText, which reads
 * consecutive rows of the tutorial string table, so the order of SetText calls decides which row
 * each panel shows. Progress is saved to the server and to local personal info through
 * REQ_UPDATE_TUTORIAL_STATE, and Start resumes at the inning change when the stored status is 2.
 */
using UnityEngine;

public class InGameTutorialMgr : MonoBehaviour
{
    public HDLSceneManager	m_Mgr;
    public InGameTutorialUI	m_SceneUI;

    /// <summary>
    /// Active step read by Update's switch. Some transitions assign it directly instead of calling
    /// SetState, which skips the entry work and leaves m_eStepOld unchanged.
    /// </summary>
    public E_TUTORIAL_INGAME_STEP	m_eStep;
    /// <summary>
    /// Step the notify step returns to. SetState saves the outgoing step here, SetOldState can
    /// overwrite it, and the notify dispatch and ExceptSkip read it.
    /// </summary>
    public E_TUTORIAL_INGAME_STEP	m_eStepOld;
    /// <summary>
    /// One-shot flag: SetState sets it true on every entry, and most Update cases clear it once
    /// their action has run, so that action fires once per entry.
    /// </summary>
    private bool					m_bStepCheck = false;
    /// <summary>
    /// Sub-phase flag for the bad pitch, change pitch and second throw steps; SetState clears it on
    /// entering the perfect pitch, bad pitch and second throw steps.
    /// </summary>
    private bool					m_bStepCheck2 = false;
    /// <summary>
    /// Public sub-phase flag: it marks the perfect pitch target as reached and gates the game start
    /// wait, the change pitch timer and the pitch-off pause.
    /// </summary>
    public  bool					m_bStepCheck3 = false;

    /// <summary>
    /// Accumulates scaled frame time for the timed waits, and each wait resets it to 0 when it
    /// completes. While Time.timeScale is 0 the added amount is 0, so paused time is not counted.
    /// </summary>
    private float	m_fStepTick = 0f;

    /// <summary>
    /// Next row of the in-game tutorial string table; SetText reads it and then advances it by one.
    /// </summary>
    private uint	m_nStringTBLIndex = 0;

    public E_TUTORIAL_INGAME_STEP	state
    {
        get
        {
            return m_eStep;
        }
    }

	void Start()
    {
        // Texts for a fresh run begin at row 10000.
        m_nStringTBLIndex = 10000;
        m_fStepTick = 0;

        // Loads and instantiates the tutorial UI prefab and attaches it under the object named "UI
        // Root" on the UI layer, at unit scale and zero offset. If loading fails, m_SceneUI is
        // left unchanged.
        GameObject goTutorialUI = Instantiate(Resources.Load("UI/HDL/HDLSceneTutorialUI")) as GameObject;
        if(null != goTutorialUI)
        {
            goTutorialUI.layer = LayerMask.NameToLayer("UI");
            goTutorialUI.transform.parent = GameObject.Find("UI Root").transform;
            goTutorialUI.transform.localScale = Vector3.one;
            goTutorialUI.transform.localPosition = Vector3.zero;
            m_SceneUI = goTutorialUI.GetComponent<InGameTutorialUI>();
        }

        // 이닝체인지 부터 시작 서버에 저장된 튜토리얼 상태로 시작
        if (2 == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus)
        {
            // Resuming at the inning change: texts continue from row 10012 and the step is
            // assigned directly. SetState's entry work (server update, inning advance, panel
            // reset) therefore does not run here, and m_bStepCheck keeps its initial false.
            m_nStringTBLIndex = 10012;
            m_eStep = E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE;
            m_Mgr.IncAwayTeamPoint();
        }
        else
        {
            // A fresh run records status 1 with the server before entering the game start step.
            REQ_UPDATE_TUTORIAL_STATE(1);
            SetState(E_TUTORIAL_INGAME_STEP.eTIS_GAME_START);
        }
	}

	void Update ()
    {
	    // Per-frame tutorial logic runs only while the play mode is Tutorial.
	    if(GlobalData.m_PlayData.mode != E_GAME_MODE.Tutorial)
        {
            return;
        }

        switch(m_eStep)
        {
            // 터치시 콘텍트 포지션 변경
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_POS:
                {
                    // 유저 투구시에만 초기화
                    if(true == m_bStepCheck)
                    {
                        // First phase: while the pitcher is throwing, wait until the ball reaches
                        // the strike zone window, then freeze and show the contact position hint.
                        if((int)PITCHER_SCENESTATE.ePS_THROW == m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState())
                        {
                            float fStrikZoneMinPer	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
                            float fStrikZoneMaxPer	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

                            Vector3 vBallPos		= GlobalData.GetPitcherThrowBall().transform.position;
                            // Distance along z from the ball to one unit short of the configured
                            // throw distance. Example: with a throw distance of 18 and the ball at
                            // z 15, the distance is |15 - 17| = 2, which pauses if 2 lies within
                            // the configured start and end values.
                            float	fBallDistance	= Utility.FABS(vBallPos.z - (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

                            float	fBallDisPerSum	= fBallDistance;

                            if((fStrikZoneMinPer <= fBallDisPerSum) && (fBallDisPerSum <= fStrikZoneMaxPer))
                            {
                                // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                                Time.timeScale		= 0.0f;

                                // Clearing the flag ends the first phase, so the bat check below
                                // starts running from this same frame.
                                m_bStepCheck		= false;

                                m_Mgr.m_bTutorialPause = true;
                                m_Mgr.m_HDLHitScene.m_SceneState.m_bCheckValue = false;
                                SetText(m_SceneUI.goStepUI[0]);
                                m_SceneUI.goStepUI[0].SetActive(true);
                                m_SceneUI.goStepUIEx[1].SetActive(false);


                                // Parents the position marker to the bat with zero offset, so the
                                // marker follows the bat while the player moves it.
                                m_SceneUI.goPosImage.transform.parent		= m_Mgr.m_SceneUI.BatterUI.goBat.transform;
                                m_SceneUI.goPosImage.transform.localScale	= Vector3.one;
                                m_SceneUI.goPosImage.transform.localPosition = Vector3.zero;

                                m_SceneUI.goPosImage.GetComponent<UISprite>().depth = 300;
                                m_SceneUI.goPosImage.SetActive(true);


                            }
                        }
                    }

                    // 콘텍트 위치 잡았다면 해제
                    if(false == m_bStepCheck)
                    {
                        // Second phase, reached only after the pause: advance once the bat's world
                        // position is within 0.020 of the strike picker on both x and y, with open
                        // bounds. Example: a picker at (0.50, 0.30) accepts a bat at (0.51, 0.29)
                        // but not at (0.52, 0.30).
                        Vector3 vBallPos		= m_Mgr.m_SceneUI.BatterUI.goBat.transform.position;
                        Vector3 vStrickPos		= m_Mgr.m_SceneUI.goStrikPicker.transform.position;

                        if( (vStrickPos.x - 0.020f < vBallPos.x) && (vBallPos.x < vStrickPos.x + 0.020f) &&
                            (vStrickPos.y - 0.020f < vBallPos.y) && (vBallPos.y < vStrickPos.y + 0.020f)  )
                        {
                            // Locks the stick so the chosen contact point stays put during the hit
                            // step.
                            m_Mgr.m_SceneUI.StickUI.stickLock = true;
                            m_SceneUI.goPosImage.SetActive(false);

                            SetState(E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_HIT);
                        }
                    }
                }
                break;

            // 히트 강제 셋팅
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_HIT:
                {
                    if(true == m_bStepCheck)
                    {
                        // On the first frame after entry, turns on HitPosSetting with preset
                        // values HitPos_LH 20, HitPos_LR -44 and HitPos_Force 280, sets m_bAutoHit
                        // and applies an eWD_U wind.
                        m_bStepCheck		= false;

                        m_Mgr.HitPosSetting = true;

                        // 히트 튜토리얼
                        m_Mgr.HitPos_LH		= 20.0f;
                        m_Mgr.HitPos_LR		= -44.0f;
                        m_Mgr.HitPos_Force	= 280.0f;

                        m_Mgr.m_HDLHitScene.m_bAutoHit = true;
                        m_Mgr.m_WindMgr.SetWindData(E_WIND_DIR.eWD_U);
                    }
                }
                break;

            // 베이스 러닝
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_BASE_RUNNING:
                {
                    if(true == m_bStepCheck)
                    {
                        // Waits 3 seconds of scaled time after entry, then pauses and shows the
                        // base running text in goStepUI[2].
                        m_fStepTick += Time.timeScale * Time.deltaTime;
                        if(m_fStepTick > 3.0f)
                        {
                            m_bStepCheck = false;
                            m_fStepTick = 0;

                            // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                            Time.timeScale		= 0.0f;

                            m_Mgr.m_bTutorialPause = true;

                            m_SceneUI.goStepUIEx[1].SetActive(false);

                            SetText(m_SceneUI.goStepUI[2]);
                            m_SceneUI.goStepUI[2].SetActive(true);
                        }
                    }
                }
                break;

            // 스틸링 베이스
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE:
                {
                    if(true == m_bStepCheck)
                    {
                        // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                        Time.timeScale		= 0.0f;

                        // Pauses on the first frame after entry; SetState has already put the
                        // steal base text on screen.
                        m_bStepCheck		= false;
                        m_Mgr.m_bTutorialPause = true;
                        
                        
                        m_Mgr.m_HDLHitScene.m_SceneState.m_bCheckValue = false;
                    }
                }
                break;

            // 콘텍트 자동 버튼
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_BUTTON:
                {
                    if(true == m_bStepCheck)
                    {
                        // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                        Time.timeScale		= 0.0f;

                        // Pauses on the first frame after entry, with the auto contact text from
                        // SetState already showing.
                        m_bStepCheck		= false;
                        m_Mgr.m_bTutorialPause = true;
                    }
                }
                break;

            // 콘텍트 자동 히트 연출
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT:
            {
                // 자동 콘텍이 켜진후 던짐의 상태 일때
                if(((int)PITCHER_SCENESTATE.ePS_THROW == m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState()) && true == m_bStepCheck && null != GlobalData.GetPitcherThrowBall())
                {
                    // Uses the same strike zone window as the manual contact step. The condition
                    // above also requires a thrown ball object to exist, because its position is
                    // read here.
                    float fStrikZoneMinPer	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
                    float fStrikZoneMaxPer	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

                    Vector3 vBallPos		= GlobalData.GetPitcherThrowBall().transform.position;
                    float	fBallDistance	= Utility.FABS(vBallPos.z - (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

                    float	fBallDisPerSum	= fBallDistance;

                    if((fStrikZoneMinPer <= fBallDisPerSum) && (fBallDisPerSum <= fStrikZoneMaxPer))
                    {
                        // 콘텍트 버튼 비활성
                        m_Mgr.m_SceneUI.StickUI.m_bLockTouch		= true;

                        // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                        Time.timeScale		= 0.0f;

                        m_bStepCheck		= false;

                        m_Mgr.m_bTutorialPause = true;

                        // Unlike the manual step, this sets the check value true and forces the
                        // hit at once, using HitPos_LH 40, HitPos_LR 30 and force 330.
                        m_Mgr.m_HDLHitScene.m_SceneState.m_bCheckValue = true;

                        m_Mgr.HitPosSetting = true;

                        // 히트 튜토리얼
                        m_Mgr.HitPos_LH		= 40.0f;
                        m_Mgr.HitPos_LR		= 30.0f;
                        m_Mgr.HitPos_Force	= 330.0f;

                        m_Mgr.m_HDLHitScene.m_bAutoHit = true;
                        m_Mgr.m_WindMgr.SetWindData(E_WIND_DIR.eWD_U);

                        m_SceneUI.goStepUIEx[1].SetActive(false);
                        SetText(m_SceneUI.goStepUI[5]);
                        m_SceneUI.goStepUI[5].SetActive(true);
                    }
                }
            }
                break;

            // 이닝 체인지
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE:
                {
                } break;

            // 퍼펙트 피치 셋팅
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH:
            {
                // 퍼펙트 피치 간이 정지
                if (true == m_bStepCheck)
                {
                    // Phase one: wait until the pitch group's local position is inside the 6-unit
                    // box around (6, 26), the same point where SetState placed the marker.
                    // Example: (10, 30) qualifies because 0 < 10 < 12 and 20 < 30 < 32; (12, 26)
                    // does not, because the bounds are open.
                    if (false == m_bStepCheck3)
                    {
                        Vector3 vPerfectPos = new Vector3(6.0f, 26.0f, 0.0f);
                        Vector3 vCurPos = m_Mgr.m_SceneUI.PitcherUI.goPitchGroup.transform.localPosition;

                        if ((vPerfectPos.x - 6.0f < vCurPos.x) && (vCurPos.x < vPerfectPos.x + 6.0f) &&
                            (vPerfectPos.y - 6.0f < vCurPos.y) && (vCurPos.y < vPerfectPos.y + 6.0f))
                        {
                            m_SceneUI.goPosImage.SetActive(false);
                            m_Mgr.m_SceneUI.StickUI.stickLock = true;
                            m_Mgr.m_SceneUI.StickUI.m_bLockTouch = true;
                            m_SceneUI.goStepUIEx[2].SetActive(false);
                            m_SceneUI.goStepUIEx[1].SetActive(true);
                            m_bStepCheck3 = true;
                        }
                    }
                    else
                    {
                        // Phase two: after 1.5 seconds, pause once the gauge's x scale falls below
                        // 56% of the perfect zone's x scale. Example: with a perfect zone scale of
                        // 0.5, the gauge must drop below 0.28.
                        m_fStepTick += Time.deltaTime * Time.timeScale;
                        if (m_fStepTick > 1.5f)
                        {
                            Vector3 vPitcherGaugeSize = m_Mgr.m_SceneUI.PitcherUI.goPitchGauge.transform.localScale;
                            if (vPitcherGaugeSize.x < m_Mgr.m_SceneUI.PitcherUI.goPitchGaugeZone_Perfect.transform.localScale.x*0.56f)
                            {
                                m_fStepTick = 0;

                                // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                                Time.timeScale = 0.0f;

                                m_bStepCheck = false;

                                m_Mgr.m_bTutorialPause = true;

                                m_SceneUI.goStepUIEx[1].SetActive(false);
                                SetText(m_SceneUI.goStepUIEx[0]);
                                m_SceneUI.goStepUIEx[0].SetActive(true);
                            }
                        }
                    }
                    
                }
					
			} break;

            // 배드 피치 셋팅
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_BAD_PITCH:
                {
                    // 뱃트 피치 간이 정지
                    if (true == m_bStepCheck)
                    {
                        // Phase one mirrors the perfect pitch step with the target at (40, -10): x
                        // must lie in (34, 46) and y in (-16, -4).
                        if (false == m_bStepCheck2)
                        {
                            Vector3 vBadPitchPos = new Vector3(40.0f, -10.0f, 0.0f);
                            Vector3 vCurPos = m_Mgr.m_SceneUI.PitcherUI.goPitchGroup.transform.localPosition;

                            if ((vBadPitchPos.x - 6.0f < vCurPos.x) && (vCurPos.x < vBadPitchPos.x + 6.0f) &&
                                (vBadPitchPos.y - 6.0f < vCurPos.y) && (vCurPos.y < vBadPitchPos.y + 6.0f))
                            {
                                m_SceneUI.goPosImage.SetActive(false);
                                m_Mgr.m_SceneUI.StickUI.m_bLockTouch = true;
                                m_Mgr.m_SceneUI.StickUI.stickLock = true;
                                m_SceneUI.goStepUI[8].SetActive(false);
                                m_SceneUI.goStepUIEx[2].SetActive(false);
                                m_SceneUI.goStepUIEx[1].SetActive(true);
                                m_bStepCheck2 = true;
                            }
                        }
                        else
                        {
                            // Phase two: after 1.5 seconds, wait for the gauge's x scale to exceed
                            // 1 or the normal zone's x scale. Then call TOOLToggleAICodeHit(true),
                            // force a hit with HitPos_LH 30, HitPos_LR 30, force 210 and eWD_U
                            // wind, and pause.
                            m_fStepTick += Time.deltaTime * Time.timeScale;
                            if (m_fStepTick > 1.5f)
                            {
                                Vector3 vPitcherGaugeSize = m_Mgr.m_SceneUI.PitcherUI.goPitchGauge.transform.localScale;
                                if (vPitcherGaugeSize.x > 1.0f || vPitcherGaugeSize.x > m_Mgr.m_SceneUI.PitcherUI.goPitchGaugeZone_Normal.transform.localScale.x)
                                {
                                    m_fStepTick = 0;
                                    // 자동투구 모드 활성화
                                    m_Mgr.m_HDLHitScene.TOOLToggleAICodeHit(true);
                                    m_bStepCheck2 = true;

                                    m_Mgr.HitPosSetting = true;
                                    // 투구속도 모자람!
                                    m_Mgr.HitPos_LH = 30;
                                    m_Mgr.HitPos_LR = 30;
                                    m_Mgr.HitPos_Force = 210.0f;
                                    m_Mgr.m_WindMgr.SetWindData(E_WIND_DIR.eWD_U);

                                    // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                                    Time.timeScale = 0.0f;

                                    m_bStepCheck = false;

                                    m_Mgr.m_bTutorialPause = true;

                                    m_SceneUI.goStepUIEx[1].SetActive(false);
                                    SetText(m_SceneUI.goStepUIEx[0]);
                                    m_SceneUI.goStepUIEx[0].SetActive(true);
                                }
                            }
                        }

                    }

                }
                break;

            // 자동 체인지 - 뱃트 피치 정지상태
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH:
                {
                    // Reached from the notify step, which sets m_bStepCheck true and m_bStepCheck2
                    // false before assigning this step directly. The first frame shows the next
                    // text in goStepUI[15] and sets m_bStepCheck3 to start the timer below.
                    if(true == m_bStepCheck)
                    {
                        m_bStepCheck		= false;
                        m_bStepCheck3		= true;
                        SetText(m_SceneUI.goStepUI[15]);
                        m_SceneUI.goStepUI[15].SetActive(true);
                    }
                    else if(false == m_bStepCheck2 && true == m_bStepCheck3)
                    {
                        // After 3 seconds, closes that text and enters CHANGE_PITCH_2. The
                        // goStepUI[9] text is shown after SetState so that SetState's panel-hiding
                        // loops do not hide it.
                        m_fStepTick += Time.deltaTime * Time.timeScale;
                        if(m_fStepTick > 3.0f)
                        {
                            m_fStepTick = 0;

                            m_bStepCheck3 = false;

                            m_Mgr.m_SceneUI.StickUI.m_bLockTouch = true;
                            m_SceneUI.goStepUI[15].SetActive(false);

                            SetState(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2);

                            SetText(m_SceneUI.goStepUI[9]);
                            m_SceneUI.goStepUI[9].SetActive(true);
                        }
                    }
                } break;

            // 2구 연출
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND:
                {
                    if(false == m_bStepCheck2)
                    {
                        // Waits 4 seconds, then pauses and shows goStepUIEx[6]. Setting
                        // m_bStepCheck2 makes the wait run once per entry.
                        m_fStepTick += Time.deltaTime * Time.timeScale;
                        if(m_fStepTick > 4.0f)
                        {
                            m_fStepTick = 0;

                            // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                            Time.timeScale = 0.0f;

                            m_bStepCheck2 = true;
                            m_bStepCheck3 = true;
                            m_Mgr.m_bTutorialPause = true;

                            m_SceneUI.goStepUIEx[1].SetActive(false);
                            SetText(m_SceneUI.goStepUIEx[6]);
                            m_SceneUI.goStepUIEx[6].SetActive(true);
                        }
                    }
                } break;

            // 피치 오프 - 피치 셋팅
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW:
                {
                    if(true == m_bStepCheck)
                    {
                        // Phase one: once the pitcher enters the throw state, locks touch, swaps
                        // the entry text for goStepUI[10] and restarts the timer.
                        if((int)PITCHER_SCENESTATE.ePS_THROW == m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState())
                        {
                            m_Mgr.m_SceneUI.StickUI.m_bLockTouch = true;
                            m_bStepCheck = false;
                            m_SceneUI.goStepUIEx[9].SetActive(false);
                            SetText(m_SceneUI.goStepUI[10]);
                            m_SceneUI.goStepUI[10].SetActive(true);
                            m_fStepTick = 0;
                        }
                    }
                    else if(true == m_bStepCheck3)
                    {
                        // Phase two runs only while the public m_bStepCheck3 is true; neither
                        // SetState's entry for this step nor phase one sets it. After 2 seconds it
                        // pauses and swaps goStepUI[10] for goStepUIEx[6].
                        m_fStepTick += Time.deltaTime * Time.timeScale;
                        if(m_fStepTick > 2.0f)
                        {
                            m_fStepTick = 0;

                            // 특정 타이밍이 되면 게임은 잠깐 멈춘다
                            Time.timeScale		= 0.0f;

                            m_bStepCheck3 = false;

                            m_Mgr.m_bTutorialPause = true;

                            m_SceneUI.goStepUI[10].SetActive(false);

                            SetText(m_SceneUI.goStepUIEx[6]);
                            m_SceneUI.goStepUIEx[6].SetActive(true);
                        }
                    }
                } break;

            case E_TUTORIAL_INGAME_STEP.eTIS_GAME_START:
                {
                    // The game start entry sets m_bStepCheck3 true, so this wait begins only once
                    // the flag is false and the scene state is ePS_STEAL_BASE. It then needs more
                    // than 3 seconds plus a release of mouse button 0 to move on to manual
                    // contact.
                    if(false == m_bStepCheck3 && (int)PITCHER_SCENESTATE.ePS_STEAL_BASE == m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState())
                    {
                        m_fStepTick		+= Time.deltaTime * Time.timeScale;

                        if((3.0f < m_fStepTick) && (Input.GetMouseButtonUp(0)))
                        {
                            m_bStepCheck3 = true;

                            m_fStepTick = 0;
                            m_SceneUI.goStepUI[14].SetActive(false);

                            SetState(E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_POS);
                        }
                    }
                }
                break;

            // AI 플레이 연출
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_AI_PLAY:
                {
                } break;

            // 이닝 포지션별 단축키
            case E_TUTORIAL_INGAME_STEP.eTIS_COMMON_INTERVENTION:
                {
                    if(true == m_bStepCheck)
                    {
                        // Waits for the AI simulator to reach inning 5, then stops the broadcast
                        // text and swaps goStepUIEx[1] for goStepUI[12].
                        if(5 == GlobalData.m_PlayData.AIsimulator.m_Inning)
                        {
                            m_bStepCheck = false;

                            // AI 턴 스킵 멘트 끊음
                            m_Mgr.m_UITextBroadCast.Button_Stop();

                            m_SceneUI.goStepUIEx[1].SetActive(false);
                            SetText(m_SceneUI.goStepUI[12]);
                            m_SceneUI.goStepUI[12].SetActive(true);
                        }
                    }
                } break;

            // 자유경기 타석
            case E_TUTORIAL_INGAME_STEP.eTIS_FREEPLAY_HIT:
                {

                } break;

            // 자유경기 투수
            case E_TUTORIAL_INGAME_STEP.eTIS_FREEPLAY_PITCH:
                {

                } break;

            // 자유경기 종료
            case E_TUTORIAL_INGAME_STEP.eTIS_FREEPLAY_END:
                {

                } break;

            // 알림 공용
            case E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY:
                {
                    if(true == m_bStepCheck)
                    {
                        // The notify ends on a release of mouse button 0 after more than 3
                        // seconds, then returns according to m_eStepOld. Any saved step not listed
                        // leaves the step on notify with m_bStepCheck cleared, so nothing more
                        // happens until SetState is called.
                        m_fStepTick		+= Time.deltaTime * Time.timeScale;

                        if((3.0f < m_fStepTick) && (Input.GetMouseButtonUp(0)))
                        {
                            m_bStepCheck = false;

                            m_fStepTick = 0;
                            m_SceneUI.goStepUI[15].SetActive(false);

                            if(E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE == m_eStepOld)
                            {
                                SetState(E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_BUTTON);
                            }
                            else if(E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE == m_eStepOld)
                            {
                                // 게임 스타트 관련 설정창 보여줘야 되서 그냥 state만 바꿔준다
                                m_eStep = E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE;
                            }
                            else if(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH == m_eStepOld)
                            {
                                // The perfect pitch step is re-entered through SetState, so its
                                // marker, flags and text are set up again.
                                SetState(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH);
                            }
                            else if(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND == m_eStepOld)
                            {
                                // Assigned directly, so the second throw keeps m_bStepCheck2 as it
                                // was; its wait runs only if that flag is still false.
                                m_eStep = E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND;
                            }
                            else if(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH == m_eStepOld)
                            {
                                // Sets the flags the change pitch case expects: m_bStepCheck true
                                // runs its first-frame branch, and m_bStepCheck2 false allows its
                                // timer.
                                m_bStepCheck = true;
                                m_bStepCheck2 = false;

                                m_eStep = E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH;
                            }
                        }
                    }
                } break;
        }
	}

    // 예외 스킵
    public void ExceptSkip()
    {
        // Leaves the notify at once, without its timer or touch check. It returns the same way the
        // notify dispatch does for the inning change, perfect pitch and second throw; any other
        // saved step only closes the notify panel.
        m_SceneUI.goStepUI[15].SetActive(false);

        // 게임 스타트 관련 설정창 보여줘야 되서 그냥 state만 바꿔준다
        if(E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE == m_eStepOld)
        {
            m_eStep = E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE;
        }
        else if(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH == m_eStepOld)
        {
            SetState(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH);
        }
        else if(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND == m_eStepOld)
        {
            m_eStep = E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND;
        }
    }

    /// <summary>
    /// Overrides the step the notify returns to. Call it after SetState, because SetState
    /// overwrites m_eStepOld on entry.
    /// </summary>
    public void SetOldState(E_TUTORIAL_INGAME_STEP eStep)
    {
        m_eStepOld = eStep;
    }

    public void ShowOffUI()
    {
        // Hides every panel in goStepUI and goStepUIEx without changing the step; SetState runs
        // the same loops on each entry.
        for(int i = 0; i < m_SceneUI.goStepUI.Length; ++i)
        {
            m_SceneUI.goStepUI[i].SetActive(false);
        }

        for(int i = 0; i < m_SceneUI.goStepUIEx.Length; ++i)
        {
            m_SceneUI.goStepUIEx[i].SetActive(false);
        }
    }

    /// <summary>
    /// Every call hides all step panels and sets m_bStepCheck true before the per-step entry work,
    /// so any panel for the new step must be activated after those loops, as each case below does.
    /// </summary>
    public void SetState(E_TUTORIAL_INGAME_STEP eStep)
    {
        // The only case where the previous step is not saved is when both the current and the new
        // step are the notify. Entering the notify therefore keeps the real return target.
        if(E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY != eStep || E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY != m_eStep)
        {
            m_eStepOld = m_eStep;
        }

        m_eStep = eStep;

        Debug.LogWarning(string.Format("Tutorial state = {0}", eStep));

        for(int i = 0; i < m_SceneUI.goStepUI.Length; ++i)
        {
            m_SceneUI.goStepUI[i].SetActive(false);
        }

        for(int i = 0; i < m_SceneUI.goStepUIEx.Length; ++i)
        {
            m_SceneUI.goStepUIEx[i].SetActive(false);
        }

        // Re-enables the one-shot work in the new step's Update case.
        m_bStepCheck		= true;

        switch(m_eStep)
        {
            case E_TUTORIAL_INGAME_STEP.eTIS_GAME_START:
                {
                    // 자동 콘텍 꺼주고
                    GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking = 0;
                    // Turns auto contact off in the saved config and persists it with
                    // UpdateConfig, then updates the toggle and the batter UI to match, so play
                    // starts on manual contact.
                    GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
                    UIToggle toggleAutoControl = m_Mgr.m_SceneUI.BatterUI.goAutoContact.GetComponent<UIToggle> ();
                    if(null != toggleAutoControl)
                    {
                        toggleAutoControl.value = false;
                    }
                    m_Mgr.m_SceneUI.BatterUI.SetAutoContact (false);

                    // 치기 상황에서 작동하는 놈
                    m_bStepCheck3 = true;
                } break;

            // 히트 - 콘텍트 포인트 지정
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_POS:
                {
                    SetText(m_SceneUI.goStepUIEx[0]);
                    m_SceneUI.goStepUIEx[0].SetActive(true);
                } break;

            // 히트 - 실제 콘텍
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_HIT:
                {
                    // Locks touch and replaces the contact position text with the hit text; Update
                    // then forces the hit on the next frame.
                    m_Mgr.m_SceneUI.StickUI.m_bLockTouch = true;
                    m_SceneUI.goStepUI[0].SetActive(false);
                    SetText(m_SceneUI.goStepUI[1]);
                    m_SceneUI.goStepUI[1].SetActive(true);
                } break;

            // 베이스 러닝
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_BASE_RUNNING:
                {
                    m_SceneUI.goStepUIEx[0].SetActive(false);
                    m_SceneUI.goStepUIEx[1].SetActive(true);
                } break;

            // 스틸링 베이스
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE:
                {
                    // Locks the stick and clears m_bStepCheck3 before showing goStepUI[3]; Update
                    // pauses on the next frame.
                    m_Mgr.m_SceneUI.StickUI.stickLock = true;
                    m_bStepCheck3 = false;
                    SetText(m_SceneUI.goStepUI[3]);
                    m_SceneUI.goStepUI[3].SetActive(true);
                } break;

            // 콘텍트 자동 버튼
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_BUTTON:
                {
                    m_Mgr.m_SceneUI.StickUI.m_bLockTouch = true;
                    m_Mgr.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(false);
                    SetText(m_SceneUI.goStepUI[4]);
                    m_SceneUI.goStepUI[4].SetActive(true);
                } break;

            // 콘텍트 자동 히트 연출
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT:
                {
                    m_SceneUI.goStepUI[4].SetActive(false);
                    // Swaps the auto contact button text for goStepUIEx[0]; Update then waits for
                    // the ball to enter the strike zone window.
                    SetText(m_SceneUI.goStepUIEx[0]);
                    m_SceneUI.goStepUIEx[0].SetActive(true);
                } break;

            // 이닝 체인지
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE:
                {
                    // Status 2 is the value Start checks to resume here.
                    REQ_UPDATE_TUTORIAL_STATE(2);
                    
                    m_Mgr.m_HDLHitScene.m_SceneState.m_bCheckValue = false;

                    // Advances the inning and restarts the turn with the ball and out counts
                    // cleared.
                    m_Mgr.AddInnigCount();
                    m_Mgr.StartEndTurn(true);
                    m_Mgr.ClearBallCount();
                    m_Mgr.ClearOutCount();
                } break;
            
            // 퍼펙트 피치 셋팅
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH:
                {
                    // 피칭시 잠시 정지
                    m_Mgr.m_SceneUI.StickUI.m_bLockTouch = false;
                    // Moves the marker under the object named CenterUI at (6, 26, 0), the local
                    // point Update tests the pitch group against, recolors it and draws it through
                    // a UIPanel at depth 85.
                    m_SceneUI.goPosImage.transform.parent = GameObject.Find("CenterUI").transform;
                    m_SceneUI.goPosImage.transform.localScale = Vector3.one;
                    m_SceneUI.goPosImage.transform.localPosition = new Vector3(6, 26, 0);
                    m_SceneUI.goPosImage.GetComponent<UISprite>().color = new Color32(252, 169, 0, 255);

                    UIPanel TempUIPanel		= m_SceneUI.goPosImage.AddComponent<UIPanel>();
                    if (null != TempUIPanel)
                    {
                        TempUIPanel.depth	= 85;
                    }
                    m_SceneUI.goPosImage.GetComponent<UISprite>().depth = 10;
                    m_SceneUI.goPosImage.SetActive(true);

                    // Unlocks the stick and touch and clears both sub-phase flags, so Update
                    // starts at phase one.
                    m_Mgr.m_SceneUI.StickUI.stickLock = false;
                    m_bStepCheck2 = false;
                    m_bStepCheck3 = false;
                    SetText(m_SceneUI.goStepUI[7]);
                    m_SceneUI.goStepUI[7].SetActive(true);
                } break;

            // 배드 피치 셋팅
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_BAD_PITCH:
                {
                    // 피칭시 잠시 정지
                    m_Mgr.m_SceneUI.StickUI.m_bLockTouch = false;
                    // Same setup as the perfect pitch entry, but with the marker at (40, -10, 0),
                    // which matches Update's bad pitch target, and without adding a UIPanel.
                    m_SceneUI.goPosImage.transform.parent = GameObject.Find("CenterUI").transform;
                    m_SceneUI.goPosImage.transform.localScale = Vector3.one;
                    m_SceneUI.goPosImage.transform.localPosition = new Vector3(40, -10, 0);
                    m_SceneUI.goPosImage.GetComponent<UISprite>().color = new Color32(252, 169, 0, 255);
                    m_SceneUI.goPosImage.GetComponent<UISprite>().depth = 10;
                    m_SceneUI.goPosImage.SetActive(true);
                    m_Mgr.m_SceneUI.StickUI.stickLock = false;
                    m_bStepCheck2 = false;
                    m_bStepCheck3 = false;
                    SetText(m_SceneUI.goStepUI[8]);
                    m_SceneUI.goStepUI[8].SetActive(true);
                } break;

            // 2구 연출
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND:
                {
                    // Clears m_bStepCheck2 so the 4-second wait in Update runs.
                    m_bStepCheck2 = false;
                } break;

            // 자동 체인지 - 뱃트 피치 정지상태
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH:
                {
                    // Hands over to the notify step at once. That inner call saves CHANGE_PITCH as
                    // m_eStepOld, and the notify dispatch later returns here by direct assignment.
                    m_bStepCheck3 = false;
                    SetState(E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY);
                } break;

            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW:
                {
                    // Unlocks touch for the throw and shows the pitch-off text in goStepUIEx[9],
                    // which Update hides once the throw starts.
                    m_Mgr.m_SceneUI.StickUI.m_bLockTouch = false;
                    SetText(m_SceneUI.goStepUIEx[9]);
                    m_SceneUI.goStepUIEx[9].SetActive(true);

                    m_bStepCheck3 = false;
                } break;

            // AI 플레이 연출
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_AI_PLAY:
                {
                    // Update has no work for this step, so it stays active until SetState is
                    // called again.
                    SetText(m_SceneUI.goStepUI[11]);
                    m_SceneUI.goStepUI[11].SetActive(true);
                } break;

            // 이닝 포지션별 단축키
            case E_TUTORIAL_INGAME_STEP.eTIS_COMMON_INTERVENTION	:
                {
                    // Shows goStepUIEx[1]; the inning 5 check in Update hides it and shows
                    // goStepUI[12].
                    m_SceneUI.goStepUIEx[1].SetActive(true);
                } break;

            // 자유경기 타석
            case E_TUTORIAL_INGAME_STEP.eTIS_FREEPLAY_HIT:
                {

                } break;

            // 자유경기 투수
            case E_TUTORIAL_INGAME_STEP.eTIS_FREEPLAY_PITCH:
                {

                } break;

            // 자유경기 종료
            case E_TUTORIAL_INGAME_STEP.eTIS_FREEPLAY_END:
                {

                } break;

            // 알림 공용
            case E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY:
                {
                    // Locks touch and shows the shared notify panel goStepUI[15], which Update's
                    // notify branch or ExceptSkip later closes.
                    m_Mgr.m_SceneUI.StickUI.m_bLockTouch = true;
                    SetText(m_SceneUI.goStepUI[15]);
                    m_SceneUI.goStepUI[15].SetActive(true);
                } break;
        }
    }

    /// <summary>
    /// Takes a world position seen by GlobalData.g_LODObject.camera, converts it to screen space,
    /// then converts it back through the UI camera. The result is a world position under the UI
    /// camera with z set to 0.
    /// </summary>
    public Vector3 GetUIToWorldPos(Vector3 Worldpos)
    {
        //월드 좌표를 스크린 좌표로
        Vector3 mScreenPos = GlobalData.g_LODObject.camera.WorldToScreenPoint(Worldpos);
        //스크린 좌표를 UI 월드 좌표로
        Vector3 mRevertWorldPos = m_Mgr.m_SceneUI.UICamera.GetComponent<Camera>().ScreenToWorldPoint(mScreenPos);
        mRevertWorldPos.z = 0.0f;
        return mRevertWorldPos;
    }

    public void SetContinuableState(int nState)
    {
        // Turns a stored int into the step to resume at: base running and steal base restart at
        // manual contact position, inning change at perfect pitch, and change pitch and pitch-off
        // at bad pitch. Any other value, including one with no named member, goes to SetState
        // unchanged.
        E_TUTORIAL_INGAME_STEP eState = (E_TUTORIAL_INGAME_STEP)nState;

        switch(eState)
        {
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_BASE_RUNNING:
            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE:
                eState = E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_POS;
                break;

            case E_TUTORIAL_INGAME_STEP.eTIS_HIT_INNING_CHANGE:
                eState = E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH;
                break;

            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH:
            case E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW:
                eState = E_TUTORIAL_INGAME_STEP.eTIS_PITCH_BAD_PITCH;
                break;
        }

        SetState(eState);
    }

    public void SetText(GameObject goParent)
    {
        // Fills a step panel with the current string table row. The label and background move
        // under the TOP, CENTER or BOTTOM child named by the row's alignment, offset -50, 0 or 45
        // on y. The index advances whenever both label_text and spr_bg are found, even if the row
        // is missing. Example: starting at 10000, the third such call reads row 10002.
        Transform tmLabel		= FindChild(goParent.transform, "label_text");
        Transform tmSprite		= FindChild(goParent.transform, "spr_bg");

        if(null != tmLabel && null != tmSprite)
        {
            BInGameTutorialStringTBL TutorialTBL	= GlobalData.GetTable(TBL_NAME.eTN_INGAME_TUTORIAL_STRING_TBL) as BInGameTutorialStringTBL;

            BInGameTutorialString m_stTutorialData;

            string strText = string.Empty;

            if(true == TutorialTBL.FindFromTBL(m_nStringTBLIndex, out m_stTutorialData))
            {
                // The two-character sequence ^& in table text marks a line break.
                strText				= m_stTutorialData.szText.Replace("^&", System.Environment.NewLine);

                Vector3 vecpos		= Vector3.zero;

                Transform tmAlign	= null;

                switch(m_stTutorialData.eAlign)
                {
                    case E_TOTURIAL_TEXT_ALIGN.TOP:
                        {
                            tmAlign		= goParent.transform.FindChild("TOP");
                            vecpos.y	= -50.0f;
                        }break;

                    case E_TOTURIAL_TEXT_ALIGN.CENTER:
                        {
                            tmAlign		= goParent.transform.FindChild("CENTER");
                        }
                        break;

                    case E_TOTURIAL_TEXT_ALIGN.BOTTOM:
                        {
                            tmAlign		= goParent.transform.FindChild("BOTTOM");
                            vecpos.y	= 45.0f;
                        }break;
                }

                tmLabel.transform.parent	= tmAlign;
                tmSprite.transform.parent	= tmAlign;

                tmLabel.transform.localPosition	= vecpos;
                tmSprite.transform.localPosition	= vecpos;

                tmLabel.GetComponent<UILabel>().text	= strText;
            }
            
            Debug.Log (m_nStringTBLIndex.ToString());
            m_nStringTBLIndex++;
        }

    }

    /// <summary>
    /// Depth-first search by name below tm. Each level only descends through its children and
    /// compares their children, so only objects an even number of levels below tm (2, 4, ...) are
    /// matched. It returns the first match in child order, or null.
    /// </summary>
    public Transform FindChild(Transform tm, string szName)
    {
        foreach(Transform child in tm)
        {
            if(0 < child.GetChildCount())
            {
                for(int i = 0; i < child.GetChildCount(); ++i)
                {
                    Transform tmChild = child.GetChild(i);
                    if(tmChild.name == szName)
                    {
                        return tmChild;
                    }

                    Transform tmFindChildTrans = FindChild(tmChild, szName);
                    if(null != tmFindChildTrans)
                        return tmFindChildTrans;
                }
            }
        }

        return null;
    }

    // 서버에 튜토리얼 상태 저장
    public void REQ_UPDATE_TUTORIAL_STATE(int nState)
    {
        // Sends one N_TUTORIAL_UPDATE packet carrying the status as a single byte; SerializeStart,
        // Serialize and SerializeEnd must be called in that order.
        GlobalData.GetLevelManager().GetNetManager().Write.SerializeStart(PROTOCAL_TYPE.N_TUTORIAL_UPDATE);
        GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)nState);
        GlobalData.GetLevelManager().GetNetManager().Write.SerializeEnd();

        // Also updates the local copy right after queuing the packet, so Start's check for 2 sees
        // it. Values above 255 lose their high bits in the byte cast; for example, 258 becomes 2.
        GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = (byte)nState;
    }
}
