using UnityEngine;

/// <summary>
/// A MonoBehaviour, so Unity calls Update on it every frame while it is enabled.
/// </summary>
public class HDLSceneUI : MonoBehaviour
{
    #region delegate
    /// <summary>
    /// Built on first read: instantiates the batter panel at the origin of CenterUI, initializes it
    /// with the manager and the UICamera component, and registers this object's right-stick
    /// handlers. UICamera must already hold the camera object; Initialize assigns it before it
    /// first reads this property.
    /// </summary>
    public HDLSceneBatterUI BatterUI
    {
        get
        {
            // Unity's overloaded null comparison, so a destroyed panel also counts as null and
            // would be rebuilt on the next read.
            if (null == m_BatterUI)
            {
                // If the loaded asset isn't a GameObject the cast yields null, the field stays
                // null, and the next read tries again.
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneBatterUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, Vector3.zero, Vector3.one);

                    m_BatterUI = obj.GetComponent<HDLSceneBatterUI>();
                    m_BatterUI.Initialize(m_Mgr, UICamera.GetComponent<UICamera>());
                    // The handler names are passed as strings with this object as target, so they
                    // must keep matching OnPressRJoyStck and OnReleaseRJoyStck below if those are
                    // renamed.
                    m_BatterUI.SetFuncLRtick(this, "OnPressRJoyStck", "OnReleaseRJoyStck");
                }
            }
            return m_BatterUI;
        }
    }

    /// <summary>
    /// Returns whatever ShowPlayerChangePopup created; null until then, unless the public field was
    /// set from outside.
    /// </summary>
    public HDLSceneMenuPlayerChange GetPlayerChangeUI()
    {
        return this.m_PlayerChange;
    }

    /// <summary>
    /// Built the same way as BatterUI with the same right-stick handlers, so right-stick input from
    /// either panel reaches the hit scene.
    /// </summary>
    public HDLScenePitcherUI PitcherUI
    {
        get
        {
            if (null == m_PitcherUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLScenePitcherUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, Vector3.zero, Vector3.one);

                    m_PitcherUI = obj.GetComponent<HDLScenePitcherUI>();
                    m_PitcherUI.Initialize(m_Mgr, UICamera.GetComponent<UICamera>());
                    m_PitcherUI.SetFuncLRtick(this, "OnPressRJoyStck", "OnReleaseRJoyStck");
                }
            }
            return m_PitcherUI;
        }
    }

    /// <summary>
    /// Only created and parented here; Initialize calls its Initialize with the UI camera and links
    /// it to both player panels.
    /// </summary>
    public HDLSceneStickUI StickUI
    {
        get
        {
            if (null == m_StickUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneStickUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, Vector3.zero, Vector3.one);
                    m_StickUI = obj.GetComponent<HDLSceneStickUI>();
                }
            }
            return m_StickUI;
        }
    }

    /// <summary>
    /// Placed 115 units right and 90 down from TopLeftUI, and left active on creation, unlike most
    /// panels here.
    /// </summary>
    public HDLSceneBallCountUI BallCountUI
    {
        get
        {
            if (null == m_BallCountUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneBallCountUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("TopLeftUI").transform,
                        Vector3.right * 115.0f + Vector3.up * (-90.0f),
                        Vector3.one
                    );
                    m_BallCountUI = obj.GetComponent<HDLSceneBallCountUI>();
                }
            }
            return m_BallCountUI;
        }
    }

    /// <summary>
    /// Created hidden through ShowWindow(false); OnClickMenuButton opens it and CheckPopup closes
    /// it.
    /// </summary>
    public InGameUIMenu InGameUIMenu
    {
        get
        {
            if (null == m_InGameUIMenu)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneMenuUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, new Vector3(0, 0, 0), Vector3.one);
                    m_InGameUIMenu = obj.GetComponent<InGameUIMenu>();
                    m_InGameUIMenu.m_Manager = m_Mgr;
                    m_InGameUIMenu.ShowWindow(false);
                }
            }
            return m_InGameUIMenu;
        }
    }

    /// <summary>
    /// Offset (-231.5, -25.76) from TopRightUI and deactivated on creation; ShowEnterPrepare and
    /// ShowEnterStealBase activate it only in Challenge mode.
    /// </summary>
    public ChallengeStateInHDLScene ChallengeStateUI
    {
        get
        {
            if (null == m_ChallengeStateUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/ChallengeStateInHDLScene")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("TopRightUI").transform,
                        Vector3.right * (-231.5f) + Vector3.up * (-25.76f),
                        Vector3.one
                    );

                    m_ChallengeStateUI = obj.GetComponent<ChallengeStateInHDLScene>();
                    m_ChallengeStateUI.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }
            return m_ChallengeStateUI;
        }
    }

    /// <summary>
    /// Deactivated on creation; CheckPopup closes it when it is open.
    /// </summary>
    public HLDSceneFormation Formation
    {
        get
        {
            if (null == m_Formation)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HLDSceneFormation")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, Vector3.zero, Vector3.one);
                    m_Formation = obj.GetComponent<HLDSceneFormation>();
                    m_Formation.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }
            return m_Formation;
        }
    }

    /// <summary>
    /// BatterInfo and PitcherInfo are separate instances of the same prefab placed as mirror
    /// images: this one 100 right and 130 down under TopRightUI, the pitcher's 100 left and 130
    /// down under TopLeftUI.
    /// </summary>
    public HDLScenePlayerInfo BatterInfo
    {
        get
        {
            if (null == m_BatterInfo)
            {
                GameObject obj = GameObject.Instantiate(Resources.Load("UI/HDL/HDLScenePlayerInfo")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("TopRightUI").transform,
                        Vector3.right * 100 + Vector3.up * (-130.0f),
                        Vector3.one
                    );
                    m_BatterInfo = obj.GetComponent<HDLScenePlayerInfo>();
                    m_BatterInfo.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }
            return m_BatterInfo;
        }
    }

    /// <summary>
    /// Pitcher counterpart of BatterInfo; the prepare states initialize it with false where the
    /// batter's gets true.
    /// </summary>
    public HDLScenePlayerInfo PitcherInfo
    {
        get
        {
            if (null == m_PitcherInfo)
            {
                GameObject obj = GameObject.Instantiate(Resources.Load("UI/HDL/HDLScenePlayerInfo")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("TopLeftUI").transform,
                        Vector3.right * (-100) + Vector3.up * (-130.0f),
                        Vector3.one
                    );
                    m_PitcherInfo = obj.GetComponent<HDLScenePlayerInfo>();
                    m_PitcherInfo.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }
            return m_PitcherInfo;
        }
    }

    /// <summary>
    /// Loaded from the League folder rather than HDL; m_bProcess is cleared and the object hidden
    /// on creation.
    /// </summary>
    public LeagueExpUI LeagueEXP
    {
        get
        {
            if (null == m_LeagueEXP)
            {
                GameObject obj = Instantiate(Resources.Load("UI/League/LeagueExpUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, new Vector3(0, 0, 0), Vector3.one);
                    m_LeagueEXP = obj.GetComponent<LeagueExpUI>();
                    m_LeagueEXP.m_bProcess = false;
                    obj.SetActive(false);
                }
            }
            return m_LeagueEXP;
        }
    }

    /// <summary>
    /// Created hidden; ShowEnterInitialize runs its Initialize, and the lineup, ground and
    /// defence-position states switch it with SetState.
    /// </summary>
    public HDLSceneInitialize IntroUI
    {
        get
        {
            if (null == m_IntroUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneInitialize")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj,
                        GameObject.Find("CenterUI").transform,
                        new Vector3(0, 0, 0),
                        Vector3.one
                    );

                    m_IntroUI = obj.GetComponent<HDLSceneInitialize>();
                    m_IntroUI.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }

            return m_IntroUI;
        }
    }

    /// <summary>
    /// Offset 245 right and 200 up from BottomLeftUI; ShowEnterVisual reinitializes and shows it
    /// after an inning.
    /// </summary>
    public HDLSceneChangeInningUI ChangeInningUI
    {
        get
        {
            if (null == m_ChangeInningUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneChangeInning")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("BottomLeftUI").transform,
                        Vector3.right * 245.0f + Vector3.up * 200.0f,
                        Vector3.one
                    );

                    m_ChangeInningUI = obj.GetComponent<HDLSceneChangeInningUI>();
                    m_ChangeInningUI.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }
            return m_ChangeInningUI;
        }
    }

    /// <summary>
    /// Initialized once on creation; ShowEnterScore shows it, and ShowEnterPrepare,
    /// ShowEnterStealBase and ShowEnterVisual hide it again.
    /// </summary>
    public HDLSceneScoreUI ScoreUI
    {
        get
        {
            if (null == m_ScoreUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneScoreUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, Vector3.zero, Vector3.one);

                    m_ScoreUI = obj.GetComponent<HDLSceneScoreUI>();
                    m_ScoreUI.Initialize();
                    obj.SetActive(false);
                }
            }
            return m_ScoreUI;
        }
    }

    /// <summary>
    /// Created hidden and, unlike most panels here, given no manager reference.
    /// </summary>
    public HDLSceneResultUI ResultUI
    {
        get
        {
            if (null == m_ResultUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneResultUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj, GameObject.Find("CenterUI").transform, Vector3.zero, Vector3.one);

                    m_ResultUI = obj.GetComponent<HDLSceneResultUI>();
                    obj.SetActive(false);
                }
            }
            return m_ResultUI;
        }
    }

    /// <summary>
    /// The two record panels stack 230 units right of BottomLeftUI: batter record 115 up, pitcher
    /// record 60 up; the batter and pitcher admission states open them.
    /// </summary>
    public HDLSceneRecordBatterUI BatterRecordUI
    {
        get
        {
            if (null == m_BatterRecordUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneRecordBatterUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("BottomLeftUI").transform,
                        Vector3.up * 115.0f + Vector3.right * (230.0f),
                        Vector3.one
                    );

                    m_BatterRecordUI = obj.GetComponent<HDLSceneRecordBatterUI>();
                    m_BatterRecordUI.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }
            return m_BatterRecordUI;
        }
    }

    /// <summary>
    /// Pitcher record window, shown by ShowEnterPitcherAdmission.
    /// </summary>
    public HDLSceneRecordPitcherUI PitcherRecordUI
    {
        get
        {
            if (null == m_PitcherRecordUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneRecordPitcherUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("BottomLeftUI").transform,
                        Vector3.up * 60.0f + Vector3.right * (230.0f),
                        Vector3.one
                    );

                    m_PitcherRecordUI = obj.GetComponent<HDLSceneRecordPitcherUI>();
                    m_PitcherRecordUI.m_Mgr = m_Mgr;
                    obj.SetActive(false);
                }
            }
            return m_PitcherRecordUI;
        }
    }

    /// <summary>
    /// Placed 240 units below TopCenterUI; the manager is assigned before its Initialize runs, and
    /// the object is left active.
    /// </summary>
    public HDLSceneMiniMapUI MiniMapUI
    {
        get
        {
            if (null == m_MiniMap)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneMiniMapUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("TopCenterUI").transform,
                        Vector3.up * (-240.0f),
                        Vector3.one
                    );

                    m_MiniMap = obj.GetComponent<HDLSceneMiniMapUI>();
                    m_MiniMap.m_Mgr = m_Mgr;

                    m_MiniMap.Initialize();
                }
            }
            return m_MiniMap;
        }
    }

    /// <summary>
    /// Hidden on creation; SetPitcherBadRelease decides when it appears.
    /// </summary>
    public HDLSceneBadPitchingUI BadPitchingUI
    {
        get
        {
            if (null == m_BadPitchingUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneBadPitchingUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("CenterUI").transform,
                        Vector3.zero,
                        Vector3.one
                    );

                    m_BadPitchingUI = obj.GetComponent<HDLSceneBadPitchingUI>();
                    m_BadPitchingUI.m_Mgr = m_Mgr;
                    m_BadPitchingUI.ShowWindow(false);
                }
            }
            return m_BadPitchingUI;
        }
    }

    /// <summary>
    /// Hidden on creation; CheckPopup closes it when open.
    /// </summary>
    public HDLSceneSettingUI SettingUI
    {
        get
        {
            if (null == m_SettingUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLSceneSettingUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("CenterUI").transform,
                        new Vector3(0, 0, 0),
                        Vector3.one
                    );

                    m_SettingUI = obj.GetComponent<HDLSceneSettingUI>();
                    m_SettingUI.m_Mgr = m_Mgr;

                    m_SettingUI.ShowWindow(false);
                }
            }
            return m_SettingUI;
        }
    }

    /// <summary>
    /// Hidden on creation with ShowWindow(false, false), the same call the prepare states use.
    /// </summary>
    public HDLScenePitcherTiredUI PitcherTiredUI
    {
        get
        {
            if (null == m_PitcherTiredUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLScenePitcherTiredUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(obj,
                        GameObject.Find("CenterUI").transform,
                        new Vector3(0, 0, 0),
                        Vector3.one
                    );

                    m_PitcherTiredUI = obj.GetComponent<HDLScenePitcherTiredUI>();
                    m_PitcherTiredUI.m_Mgr = m_Mgr;
                    m_PitcherTiredUI.ShowWindow(false, false);
                }
            }
            return m_PitcherTiredUI;
        }
    }

    /// <summary>
    /// Attached at the origin of TopRightUI; its manager field is m_Scene, not m_Mgr. It is created
    /// in every mode, because ShowEnterPrepare and ShowEnterStealBase call its Initialize
    /// unconditionally.
    /// </summary>
    public HDLScenePromotionInfoUI PromotionInfoUI
    {
        get
        {
            if (null == m_PromotionInfoUI)
            {
                GameObject obj = Instantiate(Resources.Load("UI/HDL/HDLScenePromotionInfoUI")) as GameObject;
                if (null != obj)
                {
                    _SetInstantiateCommonData(
                        obj,
                        GameObject.Find("TopRightUI").transform,
                        Vector3.zero,
                        Vector3.one
                    );

                    m_PromotionInfoUI = obj.GetComponent<HDLScenePromotionInfoUI>();
                    m_PromotionInfoUI.m_Scene = m_Mgr;
                    m_PromotionInfoUI.gameObject.SetActive(false);
                }
            }
            return m_PromotionInfoUI;
        }
    }
    #endregion

    #region member variables

    /// <summary>
    /// Scene manager shared with the panels. Each panel copies this reference only when it is
    /// created, so it must be set before any panel property is first read.
    /// </summary>
    public HDLSceneManager m_Mgr;

    /// <summary>
    /// Backing fields for the panel properties; each stays null until its property is first read.
    /// </summary>
    private HDLSceneBatterUI m_BatterUI = null;
    private HDLScenePitcherUI m_PitcherUI = null;
    private HDLSceneStickUI m_StickUI = null;
    private HLDSceneFormation m_Formation = null;
    private HDLScenePlayerInfo m_BatterInfo = null;
    private HDLScenePlayerInfo m_PitcherInfo = null;
    private HDLSceneRecordBatterUI m_BatterRecordUI = null;
    private HDLSceneRecordPitcherUI m_PitcherRecordUI = null;
    /// <summary>
    /// Filled by ShowPlayerChangePopup rather than by a lazy property, and parented under UI Root.
    /// </summary>
    public HDLSceneMenuPlayerChange m_PlayerChange = null;
    private HDLSceneBallCountUI m_BallCountUI = null;
    private HDLSceneInitialize m_IntroUI = null;
    private ChallengeStateInHDLScene m_ChallengeStateUI = null;
    private InGameUIMenu m_InGameUIMenu = null;
    private HDLSceneChangeInningUI m_ChangeInningUI = null;
    private HDLSceneScoreUI m_ScoreUI = null;
    private HDLSceneResultUI m_ResultUI = null;
    private HDLSceneBadPitchingUI m_BadPitchingUI = null;
    private HDLScenePromotionInfoUI m_PromotionInfoUI = null;
    private LeagueExpUI m_LeagueEXP = null;
    private HDLSceneMiniMapUI m_MiniMap = null;
    private HDLSceneSettingUI m_SettingUI = null;
    private HDLScenePitcherTiredUI m_PitcherTiredUI = null;

    /// <summary>
    /// Hidden by Initialize and ShowAllUI(false) and shown by the prepare states; while it is
    /// active, CheckPopup treats a back action as a menu click.
    /// </summary>
    public GameObject m_goMenuButton;
    /// <summary>
    /// Shown only in Challenge mode, by the prepare states and ShowAllUI(true).
    /// </summary>
    [SerializeField]private GameObject m_goChallengeButton = null;

    //same camera - perfect matching using same camaera
    public GameObject UICamera;

    /// <summary>
    /// Scene objects found by name in Initialize; the methods below use them without null checks,
    /// so Initialize must have run.
    /// </summary>
    private GameObject goBallPickerGroup = null;
    private GameObject goBallPosIndicator = null;
    /// <summary>
    /// Public, but Initialize overwrites it by name lookup.
    /// </summary>
    public GameObject goStrikPicker = null;
    public GameObject goStrikeGauge = null;
    private GameObject goBallPicker = null;

    /// <summary>
    /// Notify group and its label, toggled and filled by ShowNotifyMsg.
    /// </summary>
    private GameObject goNotifyMsg = null;
    private UILabel uiLabelNotify = null;

    /// <summary>
    /// One sprite per result kind; CheckEnableResult hides them all and then enables the one that
    /// matches.
    /// </summary>
    private UISprite uiSprHitStateGRD = null;
    private UISprite uiSprHitStateGS = null;
    private UISprite uiSprHitStateHR = null;
    private UISprite uiSprHitStateOUT = null;
    private UISprite uiSprHitStateSAFE = null;
    private UISprite uiSprHitStateBALL = null;
    private UISprite uiSprHitStateSTRIKE = null;
    private UISprite uiSprHitStateBB = null;
    private UISprite uiSprHitStateFOUL = null;
    private UISprite uiSprHitStateHBP = null;
    private UISprite uiSprHitStateSO = null;
    /// <summary>
    /// Steal-base mark, toggled by ShowStealMark and by ShowAllUI.
    /// </summary>
    private UISprite uiSprStealBase = null;

    /// <summary>
    /// Shared backdrop shown only with the pitch-call sprites (ball, strike, four-ball, dead ball,
    /// foul, strikeout), never with out, safe or hit sprites.
    /// </summary>
    private UISprite uiSprHitStateBG = null;
    /// <summary>
    /// Set to the current time plus 0.2 s when the perfect-release gauge is shown.
    /// </summary>
    private float m_fStrickPerfectShowTime = 0.0f;

    /// <summary>
    /// Set by ShowSwingOutUI; the next ShowEnterThrowEnd consumes it, skipping the gauge or GUI
    /// re-show once and clearing it.
    /// </summary>
    public bool m_bHitGroupHideByMotion = false;

    /// <summary>
    /// Countdown for the current result sprite; created in Initialize, armed by SetActiveHitResult
    /// and counted down by Update.
    /// </summary>
    CustomTimer m_TimerHitResultEFF;

    /// <summary>
    /// Pending admission requests, set through the setters below and consumed by CheckChangeState.
    /// </summary>
    private bool m_bChangePitcher = false;
    private bool m_bChangeBatter = false;

    /// <summary>
    /// Raised when a result other than strike or ball cancels the pending BallResult callbacks;
    /// ShowEnterPrepare and ShowEnterStealBase clear it when the next pitch is set up.
    /// </summary>
    public bool m_bHideBallResult = false;
    #endregion

    #region don't refactoring

    /// <summary>
    /// Counts the result timer down by frame time. Once it drops below zero it calls
    /// SetActiveHitResult with bTimeOver true, which hides the sprite and deactivates the timer, so
    /// the call happens once. It leaves pending callbacks and ball groups alone. Example: a strike
    /// arms 1.5 s, so at 60 fps it clears after about 90 frames.
    /// </summary>
    void Update()
    {
        if ( true == m_TimerHitResultEFF.Active )
        {
            m_TimerHitResultEFF.Time -= Time.deltaTime;
            if( 0.0f > m_TimerHitResultEFF.Time )
            {
                SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE, true );
            }
        }
    }

    /// <summary>
    /// Must run before the other methods. It finds UICamera, creates the menu, ball count and stick
    /// panels, links the stick panel both ways with the batter and pitcher panels (creating those
    /// too), then caches the scene objects by name and hides most of them. Returns true in every
    /// case; a failed panel load is only logged.
    /// </summary>
    public bool Initialize()
    {
        // Assigned first, because the stick, batter and pitcher panels read UICamera when they are
        // created below.
        UICamera = GameObject.Find("UICamera");

        // Reading the property creates the panel; if it is not valid, the error is logged and
        // initialization goes on.
        if (!InGameUIMenu.IsValid())
        {
            Debug.LogError("InGameUIMenu Load Failed!");
        }

        if (!BallCountUI.IsValid())
        {
            Debug.LogError("BallCountUI Load Failed!");
        }
        // Gives the stick panel the UI camera component. It then receives the manager and both
        // player panels, and each player panel gets it back, so input on either side reaches the
        // same stick panel.
        StickUI.Initialize(UICamera.GetComponent<UICamera>());
        if (null != m_StickUI)
        {
            m_StickUI.mgr = m_Mgr;
            m_StickUI.BatterUI = BatterUI;
            m_StickUI.PitcherUI = PitcherUI;

            if (null != PitcherUI)
                PitcherUI.StickUI = m_StickUI;
            if (null != BatterUI)
                BatterUI.StickUI = m_StickUI;
        }

        // Menu and challenge buttons start hidden; the prepare states show them.
        m_goMenuButton.SetActive(false);
        m_goChallengeButton.SetActive(false);
        
        // GameObject.Find only returns active objects, so these are looked up while still active
        // and then hidden; the cached references let later methods show them again. The strike
        // picker and picker group are left active here.
        goBallPosIndicator = GameObject.Find("BallPos");
        goStrikPicker = GameObject.Find("StrikePicker");
        goStrikeGauge = GameObject.Find("StrikeGauge");
        goBallPicker = GameObject.Find("BallPicker");
        goBallPickerGroup = GameObject.Find("PickerGroup");
        goBallPosIndicator.SetActive(false);
        goStrikeGauge.SetActive(false);
        goBallPicker.SetActive(false);

        // The notify group and its label are both found before the group is hidden.
        goNotifyMsg = GameObject.Find("Notify_Group");
        uiLabelNotify = GameObject.Find("label_text").GetComponent<UILabel>();
        goNotifyMsg.SetActive(false);

        

        // The result sprites are found while active; CheckEnableResult(eHRT_NONE) below hides them
        // all.
        uiSprHitStateGRD = GameObject.Find("spr_State_grd").GetComponent<UISprite>();
        uiSprHitStateGS = GameObject.Find("spr_State_gs").GetComponent<UISprite>();
        uiSprHitStateHR = GameObject.Find("spr_State_hr").GetComponent<UISprite>();
        uiSprHitStateOUT = GameObject.Find("spr_State_out").GetComponent<UISprite>();
        uiSprHitStateSAFE = GameObject.Find("spr_State_safe").GetComponent<UISprite>();

        uiSprHitStateBALL = GameObject.Find("spr_PitchingState_ball").GetComponent<UISprite>();
        uiSprHitStateSTRIKE = GameObject.Find("spr_PitchingState_strike").GetComponent<UISprite>();
        uiSprHitStateBB = GameObject.Find("spr_PitchingState_bb").GetComponent<UISprite>();
        uiSprHitStateFOUL = GameObject.Find("spr_PitchingState_foul").GetComponent<UISprite>();
        uiSprHitStateHBP = GameObject.Find("spr_PitchingState_hbp").GetComponent<UISprite>();
        uiSprHitStateSO = GameObject.Find("spr_PitchingState_so").GetComponent<UISprite>();

        // The steal mark is found and hidden at once.
        uiSprStealBase = GameObject.Find("spr_stealbase").GetComponent<UISprite>();
        ShowStealMark(false);

        // Backdrop for the pitch-call sprites, hidden together with them by the call below.
        uiSprHitStateBG = GameObject.Find("spr_PitcheingState_bg").GetComponent<UISprite>();

        // Passing eHRT_NONE hides every result sprite and the backdrop.
        CheckEnableResult(HIT_RESULT_TYPE.eHRT_NONE);

        // The timer is created last, so Update's countdown only works after Initialize.
        m_TimerHitResultEFF = new CustomTimer();

        return true;
    }

    /// <summary>
    /// Queues a pitcher admission that CheckChangeState will start.
    /// </summary>
    public void SetChangePitcher( bool bChange )
    {
        m_bChangePitcher = bChange;
    }

    public bool GetChangePitcher()
    {
        return m_bChangePitcher;
    }

    /// <summary>
    /// Queues a batter admission that CheckChangeState will start.
    /// </summary>
    public void SetChangeBatter( bool bChange )
    {
        m_bChangeBatter = bChange;
    }

    public bool GetChangeBatter()
    {
        return m_bChangeBatter;
    }

    /// <summary>
    /// Starts each pending admission in the hit scene and clears its flag. When both are pending,
    /// the batter admission is started before the pitcher's.
    /// </summary>
    public void CheckChangeState()
    {
        if ( true == m_bChangeBatter )
        {
            m_Mgr.m_HDLHitScene.StartBatterAdmission();
            m_bChangeBatter = false;
        }

        if( true == m_bChangePitcher )
        {
            m_Mgr.m_HDLHitScene.StartPitcherAdmission();
            m_bChangePitcher = false;
        }
    }

    public void AdjestUIArea(BPlayerCardBaseInfo pData)
    {
    }

    /// <summary>
    /// Forwards to the panel of the side the player controls; other play types do nothing.
    /// </summary>
    public void AdjustUI2Camera()
    {
        switch(m_Mgr.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    BatterUI.AdjustUI2Camera();
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    PitcherUI.AdjustUI2Camera();
                }
                break;
        }
    }

    public void SetActivePlayButtonCenterUI(bool bShow)
    {
    }

    /// <summary>
    /// Toggles only the batter panel's hit group.
    /// </summary>
    public void SetActiveHitGroup(bool bShow)
    {
        BatterUI.goHitGroup.SetActive(bShow);
    }

    public void SetActiveUIResultGroup(bool bShow)
    {
    }
    #endregion

    #region 경기종류마다 조금씩 차이나는 UI 컨트롤함수

	/// <summary>
	/// With bAll false, exactly one panel is switched on: bBatter true shows the batter GUI and
	/// hides the pitcher's, false does the reverse. With bAll true both get bBatter, so (true,
	/// true) shows both and (false, true) hides both.
	/// </summary>
	public void ShowGameUI( bool bBatter, bool bAll = false )
    {
        if (!bAll)
        {
            BatterUI.ShowGameUI(bBatter);
            PitcherUI.ShowGameUI(!bBatter);
        }
        else
        {
            BatterUI.ShowGameUI(bBatter);
            PitcherUI.ShowGameUI(bBatter);
        }
    }

    public void ShowPlayerInfoGroup( bool bShow )
    {
    }

    public void DisplayPlayerRecordCard( PlayerCard cardinfo )
    {
    }

    public void DisplayPitcherRecordCard( PlayerCard cardinfo )
    {
    }

    public void SetBatterRecord(PlayerCard cardData)
    {
    }

    public void SetBatterRecord(BPlayerCardBaseInfo baseInfo, PlayerCard cardData)
    {
    }

    public void SetPitcherRecord(PlayerCard cardData)
    {
    }

    public void SetPitcherRecord(BPlayerCardBaseInfo baseInfo)
    {
    }

    public void SetPlayerStatText(GameObject go, int stat)
    {
    }

    public void SetBatterInfoText( int LineUp, AISimulationPlayer player, bool pitcherLHand)
    {
    }

    public void SetPitcherInfoText( int BackNum, AISimulationPlayer player)
    {
    }

    public void SetBuffStatProgress(float fValue, UIProgressBar Control )
    {
    }

    public void SetStatProgress( float fValue, UIProgressBar Control)
    {
    }

    public void SetBatterRecordText( float avg, int hit, int ab, int homerun, int rbi)
    {
    }

    public void SetPitcherRecordText(int pitchingCount, int strikeOut, int outCount, int runs, float era)
    {
    }

    public void SetBatterProgress( float fValue )
    {
    }

    public void UpdateFlyDist( float fDist)
    {
    }

    public void ShowSwingInfo( bool active )
    {
    }
	
    /// <summary>
    /// Shows the bad-pitching popup only when the player is pitching and the hit scene allows the
    /// tired motion. Otherwise it forces the popup hidden whatever bActive is.
    /// </summary>
    public void SetPitcherBadRelease( bool bActive )
    {
        if ( m_Mgr.m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER || false == m_Mgr.m_HDLHitScene.m_bEnablePitcherTiredMotion  )
        {
            BadPitchingUI.ShowWindow( false );
            return;
        }
        
        // The open sound plays only when showing; hiding is silent.
        if( true == bActive )
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);            
        }        

        BadPitchingUI.ShowWindow( bActive );
    }

    /// <summary>
    /// Only the panel matching the type shows its play type; any other type leaves both as they
    /// are.
    /// </summary>
    public void SetPlayType(PLAY_SCENE_TYPE type)
    {
        switch (type)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    BatterUI.ShowPlayType(true);
                    PitcherUI.ShowPlayType(false);
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    BatterUI.ShowPlayType(false);
                    PitcherUI.ShowPlayType(true);
                }
                break;
        }
    }

    /// <summary>
    /// Clamps rate to [0, 1] and picks one of four swing text keys by quarter: the two bands above
    /// 0.5 use the slow keys, the two at or below 0.5 the fast keys. Example: 0.6 picks
    /// TXT_Swing_Speed_Slow_1, and 0.25 falls in the lowest band and picks TXT_Swing_Speed_Fast_2.
    /// The clamped rate is also recorded for the promotion swing pattern.
    /// </summary>
    public void UpdateHitGuage(float rate)
    {
        if (rate > 1.0f)
        {
            rate = 1.0f;
        }
        if (rate < 0.0f)
        {
            rate = 0.0f;
        }

        // Every clamped value in [0, 1] matches exactly one of these branches, so the batter panel
        // always gets a swing text.
        if( rate > 0.75f )
        {
            BatterUI.ShowBatterSwingState(true, "TXT_Swing_Swing_Slow_2");
        }
        else if (rate <= 0.75f && rate > 0.5f)
        {
            BatterUI.ShowBatterSwingState(true, "TXT_Swing_Speed_Slow_1");
        }
        else if (rate <= 0.5f && rate > 0.25f)
        {
            BatterUI.ShowBatterSwingState(true, "TXT_Swing_Speed_Fast_1");
        }
        else if (rate >= 0.0f && rate <= 0.25f)
        {
            BatterUI.ShowBatterSwingState(true, "TXT_Swing_Speed_Fast_2");
        }
        GlobalData.m_PlayData.m_PromotionRecordMgr.SetPatternSwingTiming(rate);
    }

    public void UpdateHitGuage(Vector3 vPos)
    {
    }

    /// <summary>
    /// Shows one result sprite and arms the timer that Update uses to clear it: 1.5 s for strike,
    /// ball, four-ball, foul, dead ball and safe; 2 s for out and strikeout; 4 s for a two-base
    /// hit; 12 s for home run and grand slam. Any other result, including eHRT_NONE, clears the
    /// sprites and stops the timer instead.
    /// </summary>
    public void SetActiveHitResult( bool bActive, HIT_RESULT_TYPE result, bool bTimeOver = false)
    {
        // 시거
        if (m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState() == 22 && bActive == true)
        {
            // In scene state 22 a show request becomes a full hide. Since eHRT_NONE is neither
            // strike nor ball, the cancel step below also runs unless bTimeOver is set.
            bActive = false;
            result = HIT_RESULT_TYPE.eHRT_NONE;
        }

        // 시거 아니고 Ball 아니고 Strike 아닌눔들은. // 그냥 저장해놓은 BallResult 스레드들 꺼버림.
        if (!bTimeOver && result != HIT_RESULT_TYPE.eHRT_STRIKE && result != HIT_RESULT_TYPE.eHRT_BALL)
        {
            // Timer expiry skips this step. A strike or ball sprite expires about when its own
            // callback is due, so cancelling there could drop that callback.
            m_bHideBallResult = true;

            m_Mgr.CancelInvoke("BallResult_Batter");
            m_Mgr.CancelInvoke("BallResult");
        }

        switch( result )
        {
            // Pitch calls keep their sprite up 1.5 s, the same delay used below to schedule their
            // BallResult callback.
            case HIT_RESULT_TYPE.eHRT_STRIKE:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 1.5f;
                break;

            case HIT_RESULT_TYPE.eHRT_BALL:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 1.5f;
                break;

            case HIT_RESULT_TYPE.eHRT_FOURBALL:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 1.5f;
                break;

            case HIT_RESULT_TYPE.eHRT_FOUL:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 1.5f;
                break;

            case HIT_RESULT_TYPE.eHRT_DEAD_BALL:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 1.5f;
                break;

            // Strikeouts and outs stay up 2 s.
            case HIT_RESULT_TYPE.eHRT_STRIKE_OUT:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 2.0f;
                break;

            case HIT_RESULT_TYPE.eHRT_OUT:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 2.0f;
                break;

            // Home runs and grand slams hold the sprite 12 s.
            case HIT_RESULT_TYPE.eHRT_HOMERUN:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 12.0f;
                break;

            // A two-base hit holds its sprite 4 s.
            case HIT_RESULT_TYPE.eHRT_TWOBASE:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 4.0f;
                break;

            case HIT_RESULT_TYPE.eHRT_SAFE:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 1.5f;
                break;

            case HIT_RESULT_TYPE.eHRT_GRANDSLAM:
                m_TimerHitResultEFF.Active = true;
                m_TimerHitResultEFF.Time = 12.0f;
                break;

            // Stops the timer and hides all result sprites. On an explicit hide, but not on
            // expiry, it also hides both ball groups, the batter's hit gauge and the pitcher's
            // ball result, then returns before the sprite and scheduling steps below.
            default:
                {
                    m_TimerHitResultEFF.Active = false;
                    m_TimerHitResultEFF.Time = 0.0f;
                    CheckEnableResult(HIT_RESULT_TYPE.eHRT_NONE);

                    if (!bTimeOver)
                    {
                        BatterUI.goBallGroup.SetActive(false);
                        PitcherUI.goBallGroup.SetActive(false);
                        BatterUI.OnOffHitGauge(false, false, m_Mgr.m_HDLHitScene.GetCurrBallTypeID());
                        PitcherUI.OnOffPitchBallResult(false);
                    }

                    return;
                }
        }

        // Reached only for the results listed above; shows the matching sprite.
        CheckEnableResult(result);

        // Only strike and ball schedule a result callback on the manager, delayed by the sprite's
        // 1.5 s, so it runs about when Update hides the sprite. The batting side gets
        // BallResult_Batter; every other play type gets BallResult.
        if ( result == HIT_RESULT_TYPE.eHRT_STRIKE ||
             result == HIT_RESULT_TYPE.eHRT_BALL )
        {
            if (m_Mgr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                m_Mgr.Invoke("BallResult_Batter", m_TimerHitResultEFF.Time);
            }
            else
            {
                m_Mgr.Invoke("BallResult", m_TimerHitResultEFF.Time);
            }
        }
    }

    /// <summary>
    /// Hides all twelve result objects (eleven sprites plus the backdrop), then enables the sprite
    /// for eType. The pitch-call kinds also enable the backdrop. eHRT_NONE and any unlisted type
    /// leave everything hidden; the steal mark is never touched here.
    /// </summary>
    void CheckEnableResult( HIT_RESULT_TYPE eType )
    {
        uiSprHitStateGS.gameObject.SetActive(false);
        uiSprHitStateHR.gameObject.SetActive(false);
        uiSprHitStateGRD.gameObject.SetActive(false);
        uiSprHitStateOUT.gameObject.SetActive(false);
        uiSprHitStateSAFE.gameObject.SetActive(false);
        uiSprHitStateBALL.gameObject.SetActive(false);
        uiSprHitStateSTRIKE.gameObject.SetActive(false);
        uiSprHitStateBB.gameObject.SetActive(false);
        uiSprHitStateFOUL.gameObject.SetActive(false);
        uiSprHitStateHBP.gameObject.SetActive(false);
        uiSprHitStateSO.gameObject.SetActive(false);
        uiSprHitStateBG.gameObject.SetActive(false);

        switch ( eType )
        {
            case HIT_RESULT_TYPE.eHRT_OUT:
                uiSprHitStateOUT.gameObject.SetActive(true);
                break;

            // A two-base result uses the GRD sprite.
            case HIT_RESULT_TYPE.eHRT_TWOBASE:
                uiSprHitStateGRD.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_SAFE:
                uiSprHitStateSAFE.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_GRANDSLAM:
                uiSprHitStateGS.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_HOMERUN:
                uiSprHitStateHR.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_STRIKE:
                uiSprHitStateSTRIKE.gameObject.SetActive(true);
                uiSprHitStateBG.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_BALL:
                uiSprHitStateBALL.gameObject.SetActive(true);
                uiSprHitStateBG.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_FOURBALL:
                uiSprHitStateBB.gameObject.SetActive(true);
                uiSprHitStateBG.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_DEAD_BALL:
                uiSprHitStateHBP.gameObject.SetActive(true);
                uiSprHitStateBG.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_FOUL:
                uiSprHitStateFOUL.gameObject.SetActive(true);
                uiSprHitStateBG.gameObject.SetActive(true);
                break;

            case HIT_RESULT_TYPE.eHRT_STRIKE_OUT:
                uiSprHitStateSO.gameObject.SetActive(true);
                uiSprHitStateBG.gameObject.SetActive(true);
                break;
        }
    }

    public void SetActiveThrowCount( bool bActive )
    {
    }

    public void UpdateThrowCount( int trCount )
    {
    }

    bool SetInputPosition(GameObject go1, GameObject go2)
    {
        return true;
    }

    ////////////////
    /// 버프      
    private void SetBuffIcon(GameObject buffGroup)
    {
    }

    #endregion

    public void CheckEquipIcon()
    {
    }

    /// <summary>
    /// Clears the pitch-zone balls on both panels, whichever side is being played.
    /// </summary>
    public void ClearPitchZoneBall()
    {
        BatterUI.ClearPitchZoneBall();
        PitcherUI.ClearPitchZoneBall();
    }

    /// <summary>
    /// Copies the batter panel's auto-contact button state into the manager's m_autoTracking.
    /// </summary>
    public void OnPlayAutoContactButton()
    {
        this.m_Mgr.m_autoTracking = BatterUI.GetPlayAutoContactButton();        
    }

    /// <summary>
    /// Makes the manager apply its configuration data.
    /// </summary>
    void OnConfigurationButton()
    {
        this.m_Mgr.ApplyConfigData();
    }

    /// <summary>
    /// Target of the right-stick press registered by name in BatterUI and PitcherUI; forwards to
    /// the hit scene with a null argument.
    /// </summary>
    public void OnPressRJoyStck()
    {
        m_Mgr.m_HDLHitScene.RJoystickOnPress(null);
    }

    /// <summary>
    /// Release counterpart of OnPressRJoyStck, also forwarding a null argument.
    /// </summary>
    public void OnReleaseRJoyStck()
    {   
        m_Mgr.m_HDLHitScene.RJoyStickOnRelease(null);
    }
    /// <summary>
    /// Opens the pause menu, but only in scene states 4 and 5. In other states a click only plays
    /// the select sound and stops the BGM.
    /// </summary>
    public void OnClickMenuButton()
    {
        // During the tutorial's pitch-off-throw step menu clicks are ignored completely, with no
        // sound.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial &&
            m_Mgr.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW)
            return;

        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_CHANGE);

        // Only scene states 4 and 5 pause the manager and open the in-game menu, which also pauses
        // the cheer song and stops both balloon sounds.
        if (m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState() == 4 ||
            m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState() == 5)
        {
            m_Mgr.m_pause = true;
			InGameUIMenu.ShowWindow(true);
             
            GlobalData.GetSoundManager().PauseCheerSong(true);
            GlobalData.GetSoundManager().StopSound(GAME_SOUND.eGS_SPECTATOR_BALLOON1);
            GlobalData.GetSoundManager().StopSound(GAME_SOUND.eGS_SPECTATOR_BALLOON2);
            // In two tutorial steps the open menu swaps a step panel for an extended one with
            // refreshed text: panel 9 for extended 3 in eTIS_PITCH_CHANGE_PITCH_2, and panel 11
            // for extended 7 in eTIS_PITCH_AI_PLAY.
            if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
            {
                if (m_Mgr.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2)
                {
                    m_Mgr.m_TutorialInGame.m_SceneUI.goStepUI[9].SetActive(false);
                    m_Mgr.m_TutorialInGame.SetText(m_Mgr.m_TutorialInGame.m_SceneUI.goStepUIEx[3]);
                    m_Mgr.m_TutorialInGame.m_SceneUI.goStepUIEx[3].SetActive(true);
                }
                else if (m_Mgr.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_AI_PLAY)
                {
                    m_Mgr.m_TutorialInGame.m_SceneUI.goStepUI[11].SetActive(false);
                    m_Mgr.m_TutorialInGame.SetText(m_Mgr.m_TutorialInGame.m_SceneUI.goStepUIEx[7]);
                    m_Mgr.m_TutorialInGame.m_SceneUI.goStepUIEx[7].SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Plays the select sound and forwards the click to the challenge panel, creating that panel if
    /// needed.
    /// </summary>
    public void OnClickMenuChallenge()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        ChallengeStateUI.OnClickBtn();
    }

    #region 장면 상태
    /// <summary>
    /// 장면 첫 입장시( 게임 시작전 준비 )
    /// </summary>
    public void ShowEnterInitialize()
    {
        // Initializes the intro panel, then hides the whole HUD, both pickers, the strike gauge
        // and the batter's batting area and box, so the intro shows alone.
        IntroUI.Initialize();
        
        // 시작할 때만 되도록
        if( m_Mgr.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
        {
            AdjestUIArea(m_Mgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo());
        }

        // ShowAllUI(false) reads every core panel property, so this also creates any panel not yet
        // built.
        ShowAllUI(false);
        SetActiveBallPicker(false, Vector3.zero);
        SetActiveStrikePicker(false);
        SetActiveStrikeGauge(false);
        BatterUI.SetActiveBattingArea(false);
        BatterUI.SetActiveBattingBox(false);
    }
    /// <summary>
    /// 상대방의 타순표 확인
    /// </summary>
    public void ShowEnterLineUp()
    {
        // Switches the intro to the attacking lineup state and hides the HUD.
        IntroUI.SetState(E_HDL_INIT.eHI_ATK_LINEUP);
        ShowAllUI(false);
    }
    /// <summary>
    /// 캐쳐의 예상 코스값 확인
    /// </summary>
    public void ShowEnterPrediction()
    {
        // Sets up the prediction step for the side the player controls.
        switch( m_Mgr.m_PlayType )
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    // 수비수 없음 - 예상 코스와 틀림
                    BatterUI.OnOffBatterGUI(true);
                    BatterUI.OnOffHitGauge(false, false, m_Mgr.m_HDLHitScene.GetCurrBallTypeID());
                    BatterUI.SetActivePredictCourse(true);
                    BatterUI.SetActiveLStick(true);
                    BatterUI.SetActiveRStick( true );
                    BatterUI.ShowPitchZoneListAll();                    
                }
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    // On the pitching side the left stick comes from StickUI, the right stick is
                    // hidden, and the predict group and pitch zones show.
                    StickUI.SetActiveLStick(true);
                    PitcherUI.OnOffPitchBallResult(false);
                    PitcherUI.OnOffPitcherGUI( true );
                    PitcherUI.SetActiveRStick( false );
                    PitcherUI.ShowPredictGroup(true);                    
                    PitcherUI.ShowPitchZoneListAll();

                    SetActiveStrikePicker(false);
                    SetActiveStrikeGauge(false);
                }
                break;
        }
        
        // An explicit hide clears any result sprite and ball groups and also cancels pending
        // BallResult callbacks.
        SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);
        SetActiveThrowCount(true);
    }
    /// <summary>
    /// (O)던지는 타이밍 맟추는 곳
    /// </summary>
    public void ShowEnterThrowWait()
    {
    }
    /// <summary>
    /// (O)타격/투구. 모션시작~끝 까지
    /// </summary>
    public void ShowEnterThrowMotion(bool bBatter)
    {
        // For the batter, hides the batting aids and leaves the right stick and bunt button for
        // the swing. For the pitcher, passes the current release grade to the pitcher panel.
        if ( true == bBatter)
        {
            BatterUI.ShowAutoContactButton( false );
            BatterUI.OnOffBatterSZone(false);
            BatterUI.SetActiveRStick(true);
            BatterUI.ShowBaseRunButton(false);
            BatterUI.ShowBaseStealButton(false);
            BatterUI.ShowBaseButton(false);
            BatterUI.ShowBuntButton(true);
            BatterUI.SetActiveBattingBox(false);
            SetActiveHitGroup(false);

            // A saved m_AutoTracking of 1 locks the hit indicator; any other value unlocks it.
            StickUI.SetHitIndicatorLock(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking == 1 ? true : false);
        }
        else
        {
            PitcherUI.OnPitchBallRelease(m_Mgr.m_HDLHitScene.GetCurPitchRelease());            
        }
    }
    /// <summary>
    /// 투수 공 던지기전 두뇌놀이
    /// </summary>
    public void ShowEnterThrow(Vector3 vPitchPos)
    {
        //투수
        //  강속구 코스 예측
        PitcherUI.ShowPitchGroup(false);
        PitcherUI.SetPerfectPitch(false);        

        //강속구 컨트롤 x
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
        {
            // In the tutorial both the picker and the gauge show, whatever the release grade.
            SetActiveStrikePicker(true);
            SetActiveStrikeGauge(true);
        }
        else
        {
            // Otherwise the release grade picks the aiming aids: bad shows picker and gauge,
            // normal the picker only, good the gauge only, perfect the gauge through the perfect
            // variant that also stores its show time; any other value shows neither.
            switch (m_Mgr.m_HDLHitScene.GetCurPitchRelease())
            {
                case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                    // 강속구/변화구 둘다 가능 2020.04.06
                    SetActiveStrikePicker(true);
                    SetActiveStrikeGauge(true);
                    break;
                case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                    SetActiveStrikePicker(true);
                    break;
                case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                    SetActiveStrikeGauge(true);
                    break;
                case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                    SetActiveStrikeGaugePerfect(true);
                    break;
            }
        }
        // Both aids are placed at the pitch point whether or not they were shown.
        SetStrikePickerPosition(vPitchPos);
        SetStrikeGaugePosition(vPitchPos);
    }
    /// <summary>
    /// (O)공을 던진 위치에서 편히 쉬고 있는 곳, 운이 좋으면 Throw~쉬는 과정을 스킵할 수 있음
    /// </summary>
    public void ShowEnterThrowEnd(bool bHit)
    {
        // After the throw, brings back the controlled side's gauge or GUI. If ShowSwingOutUI set
        // m_bHitGroupHideByMotion, this call only clears the flag, so the skip lasts one throw.
        switch (m_Mgr.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    if ( false == m_bHitGroupHideByMotion )
                    {
                        BatterUI.OnOffHitGauge(true, bHit, m_Mgr.m_HDLHitScene.GetCurrBallTypeID());
                    }
                    else
                    {
                        m_bHitGroupHideByMotion = false;
                    }
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    if ( false == m_bHitGroupHideByMotion )
                    {
                        PitcherUI.OnOffPitcherGUI(true);
                    }
                    else
                    {
                        m_bHitGroupHideByMotion = false;
                    }
                }
                break;
        }        
    }

    /// <summary>
    /// (O)공이 어디로 날아가는지 판정 시작, 결과를 산출 하는 곳
    /// </summary>
    public void ShowEnterHit()
    {
    }

    public void ShowEnterBallDead()
    {
    }

    /// <summary>
    /// (O)결과 화면으로 넘어가기 전 그냥 쉬고 있는 곳
    /// </summary>
    public void ShowEnterUseControlWait()
    {
    }

    /// <summary>
    /// (O)파울볼
    /// </summary>
    public void ShowEnterFoulBall()
    {
    }

    /// <summary>
    /// 스코어 보여주는 곳
    /// </summary>
    public void ShowEnterScore()
    {
        // Hides the intro and any result, passes team 0 and team 1 scores from the AI simulator in
        // that order, then shows the score panel.
        IntroUI.gameObject.SetActive(false);

        SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE, false );

        ScoreUI.UpdateScore( GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score );
        ScoreUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// 이닝 종료 후
    /// </summary>
    public void ShowEnterVisual()
    {
        // Clears the result and the HUD, hides the score and intro panels, reinitializes and shows
        // the inning-change panel, and updates the inning shown in the ball count.
        SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE, false );
        ShowAllUI(false);

        ScoreUI.gameObject.SetActive(false);
        IntroUI.gameObject.SetActive(false);
        ChangeInningUI.Initialize();
        ChangeInningUI.gameObject.SetActive(true);
        
        BallCountUI.UpdateInning(GlobalData.m_PlayData.AIsimulator.m_InningType, GlobalData.m_PlayData.AIsimulator.m_Inning);
    }
    /// <summary>
    /// 타자별? 안타 확률 기반 계산 안함..안나오도록 결과 미리 만들어둔 값을 연결하니 불필요한 타입
    /// </summary>
    public void ShowEnterCalcPitching()
    {
        // Sets both right sticks to the skip texture.
        BatterUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);
        PitcherUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);
    }
    /// <summary>
    /// 타자별? 아웃 확률 기반 계산 안함..안나오도록 결과 미리 만들어둔 값을 연결하니 불필요한 타입
    /// </summary>
    public void ShowEnterCalcOut()
    {

    }

    /// <summary>
    /// 턴이 끝나는 곳
    /// </summary>
    public void ShowEnterTurnEnd()
    {
        // A turn ends by clearing the pitch-zone balls on both panels.
        ClearPitchZoneBall();
    }

    /// <summary>
    /// 턴이 끝난뒤 화면에서 접근 하는 시점
    /// </summary>
    public void ShowEnterTurnEndWait()
    {
    }

    /// <summary>
    /// 경기 결과 진입시
    /// </summary>
    public void ShowEnterGameResult()
    {
        // In Challenge mode the challenge panel records the result first; the result sprite, intro
        // and HUD are then hidden in every mode.
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge )
        {
            ChallengeStateUI.SetGameResult();
        }

        SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);

        // 오묘한 처리
        IntroUI.gameObject.SetActive(false);
        ShowAllUI(false);
    }

    public void ShowEnterBuntOut()
    {
    }

    public void ShowEnterGround()
    {
        // Switches the intro panel to its team state.
        IntroUI.SetState(E_HDL_INIT.eHI_TEAM);        
    }

    public void ShowEnterHomerunScene()
    {
        // Hides the core HUD during the home run scene.
        ShowAllUI(false); 
    }

    public void ShowEnterDefencePosition()
    {
        // Switches the intro panel to its defence-position state.
        IntroUI.SetState(E_HDL_INIT.eHI_DEF_POSITION);
    }

    public void ShowEnterLineUp2()
    {
        // Hides the core HUD; ShowEnterLineUp3 does the same.
        ShowAllUI(false); 
    }

    public void ShowEnterLineUp3()
    {
        ShowAllUI(false); 
    }

    public void ShowEnterInningChangeDelay()
    {
    }

    /// <summary>
    /// Hides the minimap, player, stick and intro panels and the picker group, resets the
    /// lead-change button level to 0, and opens the batter record window over the cleared view.
    /// </summary>
    public void ShowEnterBatterAdmission()
    {
        MiniMapUI.gameObject.SetActive(false);
        BatterUI.gameObject.SetActive(false);
        PitcherUI.gameObject.SetActive(false);
        StickUI.gameObject.SetActive(false);
        IntroUI.gameObject.SetActive(false);
        BatterUI.SetLeadChangeBtnLevel(0);

        BatterRecordUI.ShowWindow(true);

        goBallPickerGroup.SetActive(false);
        // An explicit hide clears any result and cancels pending BallResult callbacks before the
        // record window takes over.
        SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);

        ClearPitchZoneBall();
    }

    /// <summary>
    /// Builds the pre-pitch view for the pitching side. The pitcher panel and stick are activated
    /// and the batter panel hidden whatever the play type, and the formation group shows in place
    /// of the right-stick and button groups.
    /// </summary>
    public void ShowEnterPrepare()
    {
        SetPlayType( m_Mgr.m_PlayType );

        // Bottom of the inning maps to team 1, anything else to team 0.
        BallCountUI.SetChangeAtkTeam((TEAM_TYPE)(GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM ? 1 : 0));
        BallCountUI.SetWindData(m_Mgr.m_WindMgr.windDir, m_Mgr.m_WindMgr.windSpd);

        ScoreUI.gameObject.SetActive(false);
        // Batter info is initialized with true and pitcher info with false, as in
        // ShowEnterStealBase.
        BatterInfo.Initialize(true);
        PitcherInfo.Initialize(false);
        BallCountUI.gameObject.SetActive(true);
        m_goMenuButton.gameObject.SetActive(true);

        PitcherUI.goPerfectEff.SetActive(false);

        // Challenge mode shows its panel and button; Promotion mode hides the buff group and shows
        // the point item.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            ChallengeStateUI.gameObject.SetActive(true);
            m_goChallengeButton.SetActive(true);
        }
        else if (GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
        {
            PromotionInfoUI.ActiveBuffGroup(false);
            BallCountUI.ShowPromotionPointItem();
        }

        // The minimap is refreshed and reset to its small view, with the hitter marker off.
        MiniMapUI.UpdateMinimap();
        MiniMapUI.SetActiveSmallMiniMap(true);
        MiniMapUI.SetActiveLargeMiniMap(false);
        MiniMapUI.gameObject.SetActive(true);
        MiniMapUI.ShowHitter(false);
        PitcherTiredUI.ShowWindow(false, false);

        BatterUI.goBallGroup.SetActive(false);
        PitcherUI.goBallGroup.SetActive(false);
        
        PitcherUI.gameObject.SetActive(true);
        StickUI.gameObject.SetActive(true);
        BatterUI.gameObject.SetActive(false);

        goBallPickerGroup.gameObject.SetActive(true);

        StickUI.SetActiveLStick(true);
        PitcherUI.UpdateDefenceFormation();
		PitcherUI.ShowPitchZoneListAll();
        PitcherUI.ShowPredictGroup(true);
        PitcherUI.OnOffPitcherGUI( true );
        PitcherUI.OnOnffPitchZone( true );
        PitcherUI.SetActiveRStick( true );
        // These groups stay hidden until ShowEnterThrowTiminig shows them and hides the formation
        // group.
        PitcherUI.goRBButtonGroup.SetActive(false);
        PitcherUI.goRStickGroup.SetActive(false);        
        PitcherUI.goFormationGroup.SetActive(true);
        PitcherUI.OnOffPitchBallResult(false);
        PitcherUI.ShowPerfectButton(false);
        PitcherUI.ShowPitchGroup(false);
        PitcherUI.goStickPredictGroup.SetActive(true);

        SetActiveStrikePicker(false);
        SetActiveStrikeGauge(false);
        
        SetActiveThrowCount(true);
        SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);

        ShowStealMark(false);

        // Runs in every mode, which also creates the promotion panel if needed.
        PromotionInfoUI.Initialize(true, 0, 0);

        // Cleared so the next pitch's ball result can show again.
        m_bHideBallResult = false;
    }

    /// <summary>
    /// Builds the pre-pitch view for the batting side, the counterpart of ShowEnterPrepare: batter
    /// panel, stick and ball count visible, pitcher panel hidden, steal button shown and base-run
    /// buttons hidden. The contact box is sized from the batter's contact against the pitcher's
    /// throwing hand.
    /// </summary>
    public void ShowEnterStealBase()
    {
        // 도루 하다가 포볼 걸리면 view 혼자남는 버그 방지
        m_Mgr.CancelInvoke("BallResult_Batter");
        m_Mgr.CancelInvoke("BallResult");
        
        // The rest mirrors ShowEnterPrepare: attacking team, wind, info panels, menu button and
        // minimap are set the same way.
        SetPlayType(m_Mgr.m_PlayType);

        BallCountUI.SetChangeAtkTeam((TEAM_TYPE)(GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM ? 1 : 0));
        BallCountUI.SetWindData(m_Mgr.m_WindMgr.windDir, m_Mgr.m_WindMgr.windSpd);
        BatterInfo.Initialize(true);
        PitcherInfo.Initialize(false);
        m_goMenuButton.gameObject.SetActive(true);

        BatterUI.gameObject.SetActive(true);
        PitcherUI.gameObject.SetActive(false);
        StickUI.gameObject.SetActive(true);
        BallCountUI.gameObject.SetActive(true);

        goBallPickerGroup.gameObject.SetActive(true);
        ScoreUI.gameObject.SetActive(false);

        PitcherTiredUI.ShowWindow(false, false);
        
        MiniMapUI.ShowHitter(false);
        MiniMapUI.UpdateMinimap();
        MiniMapUI.SetActiveSmallMiniMap(true);
        MiniMapUI.SetActiveLargeMiniMap(false);
        MiniMapUI.gameObject.SetActive(true);

        BatterUI.goBallGroup.SetActive(false);
        PitcherUI.goBallGroup.SetActive(false);

        BatterUI.OnOffBatterGUI(true);
        BatterUI.OnOffHitGauge(false, false, m_Mgr.m_HDLHitScene.GetCurrBallTypeID());
        BatterUI.SetActivePredictCourse(false);
        BatterUI.ShowBaseRunButton(false);
        BatterUI.ShowBaseStealButton(true);
        BatterUI.ShowBaseButton(false);
        BatterUI.ShowAllBaseRunButton(false);
        BatterUI.SetActiveRStick(true);
        BatterUI.ShowPitchZoneListAll();
        BatterUI.ShowBuntButton(false);
        // The lead-change button appears only with at least one runner on base.
        BatterUI.SetShowLeadChangeBtn(m_Mgr.GetAIPlayerManager().GetBaseRunnerCount() > 0);
        BatterUI.ShowAutoContactButton(true);

        SetActiveStrikePicker(false);
        SetActiveStrikeGauge(false);
        SetActiveUIResultGroup(true);
        SetActiveHitGroup(true);
        SetActiveThrowCount(true);
        ShowPlayerInfoGroup(true);
        
        ShowStealMark(false);

        BatterUI.CheckAutoContactButton();

        BatterUI.SetRStickTexture(eRSTICK_TYPE.eRT_BATTING_READY);

        // Challenge mode shows its panel and button; Promotion mode shows the buff group, unlike
        // ShowEnterPrepare, which hides it.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            ChallengeStateUI.gameObject.SetActive(true);
            m_goChallengeButton.SetActive(true);
        }
        else if (GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
        {
            PromotionInfoUI.ActiveBuffGroup(true);
            BallCountUI.ShowPromotionPointItem();
        }
        
        // Picks the contact rating matching the pitcher's hand: a left-handed pitcher uses
        // BatterOrigContactL, otherwise BatterOrigContactR. GameRule then turns it into the
        // contact box size.
        float rate = 0.0f;
        if( true == m_Mgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )
        {
            rate = m_Mgr.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterOrigContactL();
        }
        else
        {
            rate = m_Mgr.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterOrigContactR();
        }

        float contactSize = GameRule.GetContactExtSize(rate);
        BatterUI.SetContactBoxSize(contactSize);

        contactSize = GameRule.GetGuessBoxSize(m_Mgr.m_HDLHitScene.m_PlayerBatter.GetCardBaseInfo(), m_Mgr.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterPower()); 

        BatterUI.SetActiveBattingBox(true);
        BatterUI.SetActiveBattingArea(true);

        // With auto tracking on, the indicator is locked and, if a start position was recorded
        // (anything other than Vector3.zero), moved there; a zero position keeps the indicator
        // where it is.
        if ( GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking == 1 )
        {
            StickUI.SetHitIndicatorLock(true);

            if( Vector3.zero != m_Mgr.m_HDLHitScene.m_AutoTrackingStartPos )
            {
                BatterUI.SetHitIndicatorPosition(m_Mgr.m_HDLHitScene.m_AutoTrackingStartPos);
            }
        }
        else
        {
            StickUI.SetHitIndicatorLock(false);
        }

        PromotionInfoUI.Initialize(true, 0, 0);

        // An explicit hide clears leftover results before the flag is reset for the new pitch.
        SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);
        m_bHideBallResult = false;
    }

    /// <summary>
    /// 투구시 타이밍 맟추는거
    /// </summary>
    public void ShowEnterThrowTiminig()
    {
        
        // Enters the pitch-timing step. It shows the pitch group and throw stick textures,
        // recenters the left stick, hides the batter panel and the bad-release popup, resets the
        // perfect pitch, and shows the right-stick and button groups in place of the formation
        // group.
        PitcherUI.ShowPitchGroup(true);

        PitcherUI.SetLStickTexture( eRSTICK_TYPE.eRT_NORMAL );
        PitcherUI.SetRStickTexture( eRSTICK_TYPE.eRT_PITCHING_THROW );
        StickUI.LStickCenterPosition();

        BatterUI.gameObject.SetActive(false);

        // Passing false always hides the bad-pitching popup, whatever the play type.
        SetPitcherBadRelease(false);
        
        SetActiveThrowCount(true);
        PitcherUI.SetPerfectPitch(false);
        PitcherUI.SetEnablePerfectButton();

        PitcherUI.OnOffPitcherGUI(true);
        PitcherUI.OnOffPitchBallResult(false);

        PitcherUI.goRBButtonGroup.SetActive(true);
        PitcherUI.goRStickGroup.SetActive(true);
        PitcherUI.goFormationGroup.SetActive(false);

        PitcherUI.SetActivePitchPoint(true);

        PitcherUI.ShowPitchBallType();

        PitcherUI.CalcPitchGaugeZone();

        // GameRule fills the pitch turn and count from the pitcher's data and the panel's
        // predicted pitch number m_PrecdictNo, and the panel displays both.
        byte pitchingTurn = 0, pitchingCount = 0;
        GameRule.GetPitcherPitchTurnAndCount(m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData, PitcherUI.m_PrecdictNo, out pitchingTurn, out pitchingCount);
        PitcherUI.SetPitchTurnAndCount(pitchingTurn, pitchingCount);
        
        // The AI runners' lead level is set from the manager's computed lead length before the
        // pitcher gauge is adjusted.
        m_Mgr.GetAIPlayerManager().GetBaseRunnerManager().SetLeadLevel(
            m_Mgr.GetAIPlayerManager().CalcExecuteAILeadLength()
        );

        PitcherUI.AdjustPitcherGauge();
    }

    // 투수교체
    public void ShowEnterPitcherAdmission()
    {
        // Pitcher-change counterpart of ShowEnterBatterAdmission: the same panels are hidden, but
        // the pitcher record window opens and the lead-change level is left alone.
        MiniMapUI.gameObject.SetActive(false);

        PitcherUI.gameObject.SetActive(false);
        BatterUI.gameObject.SetActive(false);
        StickUI.gameObject.SetActive(false);
        IntroUI.gameObject.SetActive(false);

        PitcherRecordUI.ShowWindow(true);
        goBallPickerGroup.SetActive(false);
        SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE, false );

        ClearPitchZoneBall();
    }

    /// <summary>
    /// Shows the hit-by-pitch sprite, hides the pickers, then turns off the controlled side's GUI
    /// and leaves only its right stick, set to the skip texture.
    /// </summary>
    public void ShowEnterDeadBall()
    {
        ShowPlayerInfoGroup(false);
        ShowStealMark(false);
        // eHRT_DEAD_BALL is neither strike nor ball, so this also cancels pending BallResult
        // callbacks and sets m_bHideBallResult; the sprite clears after 1.5 s.
        SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_DEAD_BALL, false);
        
        //데드볼 판정이 있는 상태
        SetActivePickerGroup(false);
        // SetActivePickerGroup only hides the ball picker, so the group object is hidden here as
        // well.
        goBallPickerGroup.SetActive(false);
        switch ( m_Mgr.m_PlayType )
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    BatterUI.OnOffBatterGUI(false);
                    BatterUI.OnOffHitGauge(false, false, m_Mgr.m_HDLHitScene.GetCurrBallTypeID());
                    BatterUI.SetActiveRStick(true);
                    BatterUI.SetRStickTexture( eRSTICK_TYPE.eRT_SKIP );
                }
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    PitcherUI.OnOffPitcherGUI(false);                    
                    PitcherUI.OnOffPitchBallResult(false);
                    PitcherUI.SetActivePitchZoneGroup(false);
                    PitcherUI.SetActiveRStick(true);
                    PitcherUI.SetRStickTexture( eRSTICK_TYPE.eRT_SKIP );
                    
                }
                break;
        }
    }



    /// <summary>
    /// Leaving batting setup: hides the menu and challenge buttons and, in Promotion mode, the buff
    /// group; tweens both info panels and hides the prediction group.
    /// </summary>
    public void ShowExitStealBaseUI()
    {
        m_goMenuButton.gameObject.SetActive(false);
        
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion )
        {
            PromotionInfoUI.ActiveBuffGroup(false);
        }

        m_goChallengeButton.SetActive(false);

        BatterInfo.SetInfoTween(true,false);
        PitcherInfo.SetInfoTween(false,false);

        PitcherUI.ShowPredictGroup(false);
        SetActiveThrowCount(false);
    }

	/// <summary>
	/// Same as ShowExitStealBaseUI, and also closes the defence formation list, keeps the picker
	/// group visible and resets the pitcher's prediction.
	/// </summary>
	public void ShowExitPrepareUI()
    {
        m_goMenuButton.gameObject.SetActive(false);
        
        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion )
        {
            PromotionInfoUI.ActiveBuffGroup(false);
        }

        m_goChallengeButton.SetActive(false);

        BatterInfo.SetInfoTween(true, false);
        PitcherInfo.SetInfoTween(false, false);        
        m_Mgr.ShowDefenceFormationList(false);
        goBallPickerGroup.gameObject.SetActive(true);
        PitcherUI.ShowPredictGroup(false);

        SetActiveThrowCount(false);

        PitcherUI.ResetPredict();
    }

    /// <summary>
    /// Leaving the timing step hides the batter panel, the left stick and the perfect button.
    /// </summary>
    public void ShowExitThrowTimingUI()
    {        
        BatterUI.gameObject.SetActive(false);
        
        SetActiveThrowCount(false);

        StickUI.SetActiveLStick(false);

        PitcherUI.ShowPerfectButton(false);
        // Passes the panel's current perfect-pitch value back through SetPerfectPitch, so whatever
        // the player reached during timing is kept.
        PitcherUI.SetPerfectPitch(PitcherUI.GetPerfectPitch());
    }

    /// <summary>
    /// Toggles the core HUD together: both player panels, stick, ball count, menu button, minimap,
    /// steal mark and picker group. Challenge mode also toggles its button and closes its info on
    /// hide; Promotion mode only refreshes the point item on show. Reading the panel properties
    /// creates any panel not yet built.
    /// </summary>
    public void ShowAllUI(bool bActive)
    {
        BatterUI.gameObject.SetActive(bActive);
        PitcherUI.gameObject.SetActive(bActive);
        StickUI.gameObject.SetActive(bActive);
        BallCountUI.gameObject.SetActive(bActive);

        m_goMenuButton.SetActive(bActive);
        MiniMapUI.gameObject.SetActive(bActive);

        ShowStealMark(bActive);

        goBallPickerGroup.gameObject.SetActive(bActive);

        if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge )
        {
            m_goChallengeButton.SetActive(bActive);

            if (!bActive)
                ChallengeStateUI.ShowInfoUI(false);
        }
        else if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion )
        {
            if ( bActive )
            {
                BallCountUI.ShowPromotionPointItem();
            }
        }
    }

    /// <summary>
    /// Acts only for true; a false argument changes nothing.
    /// </summary>
    public void ShowBroadcastCameraUI(bool bActive)
    {
        if ( true == bActive )
        {
            BallCountUI.gameObject.SetActive(false);

            goBallPickerGroup.gameObject.SetActive(false);

            // The batter switches from swing input to base running with a normal right stick; the
            // pitcher gets all base buttons and the relay texture.
            switch (m_Mgr.m_PlayType)
            {
                case PLAY_SCENE_TYPE.ePST_BATTER:
                    {
                        BatterUI.ShowBaseButton(true);
                        BatterUI.ShowBaseRunButton(true);
                        BatterUI.ShowBaseStealButton(false);
                        BatterUI.ShowAllBaseRunButton(true);
                        BatterUI.ShowBuntButton(false);
                        BatterUI.ShowAutoContactButton(false);
                        BatterUI.SetActiveRStick(true);
                        BatterUI.SetRStickTexture( eRSTICK_TYPE.eRT_NORMAL);
                        StickUI.SetActiveLStick(false);
                    }
                    break;

                case PLAY_SCENE_TYPE.ePST_PITCHER:
                    {
                        PitcherUI.SetEnableBaseButton( E_BASE_TYPE.Total, true);
                        PitcherUI.ShowPerfectButton(false);
                        PitcherUI.ShowPitchGroup(false);
                        PitcherUI.SetActiveRStick(true);
                        PitcherUI.SetRStickTexture(eRSTICK_TYPE.eRT_PITCHING_RELAY);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Hides the picker group and the controlled side's aiming GUI; on the batting side it also
    /// turns off the pitcher panel's pitch zone.
    /// </summary>
    public void ShowHomerunCameraUI()
    {
        goBallPickerGroup.gameObject.SetActive(false);

        switch (m_Mgr.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    BatterUI.OnOffBatterGUI(false);
                    BatterUI.OnOffHitGauge(false, false, m_Mgr.m_HDLHitScene.GetCurrBallTypeID() );
                    PitcherUI.OnOnffPitchZone(false);
                }
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    SetActivePickerGroup(false);

                    PitcherUI.OnOffPitcherGUI( false );
                    PitcherUI.OnOffPitchBallResult( false );
                    PitcherUI.SetActivePitchZoneGroup(false);
                    PitcherUI.OnOnffPitchZone(false);
                }
                break;
        }
    }

    /// <summary>
    /// Same as ShowHomerunCameraUI, except that the pitching side leaves the ball picker as it is.
    /// </summary>
    public void ShowFoulBallCameraUI()
    {
        goBallPickerGroup.gameObject.SetActive(false);

        switch (m_Mgr.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    BatterUI.OnOffBatterGUI(false);
                    BatterUI.OnOffHitGauge(false, false, m_Mgr.m_HDLHitScene.GetCurrBallTypeID());
                    PitcherUI.OnOnffPitchZone(false);
                }
                break;

            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {   
                    PitcherUI.OnOffPitcherGUI(false);
                    PitcherUI.OnOffPitchBallResult(false);
                    PitcherUI.SetActivePitchZoneGroup(false);
                    PitcherUI.OnOnffPitchZone(false);
                }
                break;
        }
    }

    /// <summary>
    /// Hides both player panels, their zones and the strike aids, and sets m_bHitGroupHideByMotion
    /// so the next ShowEnterThrowEnd does not bring the gauge back.
    /// </summary>
    public void ShowSwingOutUI()
    {
        BatterUI.gameObject.SetActive(false);
        PitcherUI.gameObject.SetActive(false);
        
        BatterUI.SetActiveLStick(false);
        BatterUI.ShowHitGroup(false);
        BatterUI.SetActiveBattingArea(false);
        BatterUI.goBatterZone.gameObject.SetActive(false);
        PitcherUI.goPitcherZone.gameObject.SetActive(false);
        PitcherUI.SetActivePitchZoneGroup(false);

        m_bHitGroupHideByMotion = true;

        SetActiveStrikePicker(false);
        SetActiveStrikeGauge(false);
    }

    /// <summary>
    /// 선수 교체 UI 띄우기
    /// </summary>
    public void ShowPlayerChangePopup()
    {
        // The first call builds the popup under UI Root with unit scale, without
        // _SetInstantiateCommonData, so its layer and local position stay as in the prefab. Later
        // calls reactivate the same instance.
        if (null == m_PlayerChange)
        {
            GameObject playerchange = Instantiate(Resources.Load("UI/HDL/HDLSceneMenuPlayerChange")) as GameObject;
            m_PlayerChange = playerchange.GetComponent<HDLSceneMenuPlayerChange>();
            playerchange.transform.parent = GameObject.Find("UI Root").transform;
            playerchange.transform.localScale = Vector3.one;
        }
        else
        {
            m_PlayerChange.gameObject.SetActive(true);
        }

        // Every call reinitializes the popup with the current player manager, manager and play
        // type.
        m_PlayerChange.InitializeInGamePlayerChange(m_Mgr.GetAIPlayerManager(), m_Mgr, m_Mgr.m_PlayType);
    }
    #endregion


	public void SetActiveBallIndicator( bool bActive )
    {
        goBallPicker.SetActive( bActive );
    }

    /// <summary>
    /// Maps the given world point into UI space before placing the ball picker.
    /// </summary>
    public void SetBallIndicatorPos(Vector3 Pos)
    {
        goBallPicker.transform.position = GetUIToWorldPos(Pos);
    }

    public void SetActiveBallPosIndicator( bool bActive )
    {
        goBallPosIndicator.SetActive(bActive);
    }
	
    /// <summary>
    /// Places the ball-shadow projector under the ball. Height is capped at 50 and mapped linearly
    /// onto an orthographic size from 0.5 to 8, then the projector is set at height 5. Example: y =
    /// 25 gives 0.5 + 7.5 × 0.5 = 4.25, and y = 80 is capped to 8. Mathf.Lerp clamps its factor, so
    /// heights at or below 0 give 0.5.
    /// </summary>
    public void SetBallPosIndicator( GameObject ball )
    {
        Vector3 Pos = ball.transform.position;

        if (Pos.y > 50.0f)
        {
            Pos.y = 50.0f;
        }
        goBallPosIndicator.GetComponent<Projector>().orthoGraphicSize = Mathf.Lerp(0.5f, 8.0f, Pos.y / 50.0f);

        Pos.y = 5.0f;        
        goBallPosIndicator.transform.position = Pos;
    }

    public GameObject GetBallPosIndicator()
    {
        return goBallPosIndicator;
    }
    
    public void UpdateStrikeGauge( float fScale )
    {
    }

    /// <summary>
    /// The picker is moved to the mapped position even when it is being hidden.
    /// </summary>
    public void SetActiveBallPicker(bool bActive, Vector2 pitchPos)
    {
        goBallPicker.SetActive(bActive);
        goBallPicker.transform.position = GetUIToWorldPos(pitchPos);
    }

    public void SetActiveBallPicker(bool bActive)
    {
        goBallPicker.SetActive(bActive);
    }

    public void SetBallPickerPosition(Vector2 pitchPos)
    {
        goBallPicker.transform.position = GetUIToWorldPos(pitchPos);
    }

    /// <summary>
    /// Toggles only the ball picker, not goBallPickerGroup.
    /// </summary>
    public void SetActivePickerGroup(bool bActive)
    {
        SetActiveBallPicker(bActive);
    }

    public void SetActiveStrikePicker(bool bActive)
    {
        goStrikPicker.SetActive(bActive);
    }

    /// <summary>
    /// z is zeroed before mapping, so only the x and y of Pos matter.
    /// </summary>
    public void SetStrikePickerPosition(Vector3 Pos)
    {
        goStrikPicker.transform.position = GetUIToWorldPos(new Vector3(Pos.x, Pos.y, 0.0f));
    }

    /// <summary>
    /// Resets the gauge to 0.3 scale on every axis.
    /// </summary>
    void SetStrikeScaleReset()
    {
        goStrikeGauge.transform.localScale = Vector3.one * 0.3f;
    }

    /// <summary>
    /// Showing the gauge always restarts it from the 0.3 scale; hiding leaves its scale as it is.
    /// </summary>
    public void SetActiveStrikeGauge(bool bActive)
    {
        goStrikeGauge.SetActive(bActive);
        if(bActive)
        {
            SetStrikeScaleReset();
        }
    }

    /// <summary>
    /// Like SetActiveStrikeGauge, but also stores the time 0.2 s from now in
    /// m_fStrickPerfectShowTime.
    /// </summary>
    public void SetActiveStrikeGaugePerfect(bool bActive)
    {
        goStrikeGauge.SetActive(bActive);
        if(bActive)
        {
            m_fStrickPerfectShowTime = Time.time + 0.2f;
            SetStrikeScaleReset();
        }
    }

    public void SetStrikeGaugePosition(Vector3 pos)
    {
        goStrikeGauge.transform.position = GetUIToWorldPos(new Vector3(pos.x, pos.y, 0));
    }

    /// <summary>
    /// Projects a world point to screen space through the LOD object's camera, then back to world
    /// space through the UI camera, and flattens z to 0 so a UI widget can sit over the scene
    /// point. The first camera's screen depth is used as the distance for ScreenToWorldPoint.
    /// </summary>
    public Vector3 GetUIToWorldPos(Vector3 Worldpos)
    {
        Vector3 Screenpos = GlobalData.g_LODObject.camera.WorldToScreenPoint(Worldpos);        
        Vector3 Local = UICamera.GetComponent<Camera>().ScreenToWorldPoint(Screenpos);

        Local.z = 0;

        return Local;
    }

    /// <summary>
    /// The label text is replaced on every call, including when hiding.
    /// </summary>
    public void ShowNotifyMsg( bool bShow, string szMsg = "" ) 
    {
        uiLabelNotify.text = szMsg;
        goNotifyMsg.SetActive( bShow );
    }

    /// <summary>
    /// Toggles the steal-base sprite found in Initialize.
    /// </summary>
    public void ShowStealMark( bool bActive )
    {
        uiSprStealBase.gameObject.SetActive(bActive);
    }

    /// <summary>
    /// Back-action handler. It closes the first open popup in this order: player change, settings,
    /// formation, bad pitching, in-game menu, and returns false. If none is open but the menu
    /// button is visible, it opens the menu and returns false; only otherwise does it return true.
    /// Reading these panel properties creates any not yet built.
    /// </summary>
    public bool CheckPopup()
    {
        if (null != m_PlayerChange &&
            m_PlayerChange.gameObject.activeSelf)
        {
            m_PlayerChange.Button_Close();
            return false;
        }

        if (SettingUI.gameObject.activeSelf)
        {
            SettingUI.OnClickClose();
            return false;
        }

        if (Formation.gameObject.activeSelf)
        {
            Formation.OnClickClose();
            return false;
        }

        if (BadPitchingUI.gameObject.activeSelf)
        {
            BadPitchingUI.OnClickClose();
            return false;
        }
        

        if (InGameUIMenu.gameObject.activeSelf)
        {
            InGameUIMenu.OnClickClose();

            return false;
        }

        if (m_goMenuButton.gameObject.activeSelf)
        {
            OnClickMenuButton();
            return false;
        }

        return true;
    }

    /// <summary>
    /// Moves the object to the UI layer and reparents it. Setting transform.parent keeps the world
    /// position, so scale and local position are set afterwards to place the object relative to the
    /// anchor.
    /// </summary>
    private void _SetInstantiateCommonData(GameObject go, Transform tmParent, Vector3 vPos, Vector3 vScale)
    {
        go.layer = LayerMask.NameToLayer("UI");
        go.transform.parent = tmParent;
        go.transform.localScale = vScale;
        go.transform.localPosition = vPos;
    }
}
