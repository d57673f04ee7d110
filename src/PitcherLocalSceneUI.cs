/*
 * Runs the on-screen pitching controls for a local pitching scene. It finds its UI objects by
 * scene name and passes right-joystick press, release and change events to the scene manager.
 * Left-stick touches or mouse drags become either an eight-way pitch-type choice or an aim point
 * inside the strike zone. Initialize must run after SetMainCamera, because it fills the object
 * fields and ends in AdjustUI, which already projects through the camera. The pin point and the
 * gauge share m_PitchGaugeWidth and m_PitchGaugeHeight, which AdjustPitcherGauge sets. Update
 * polls input, times the hit result and ticks the right joystick each frame.
 */
using UnityEngine;

public class PitcherLocalSceneUI : SceneUI
{
    #region   // RStick  스틱
    protected UISprite m_StickBackBoard;          // 스틱백보드
    protected UISprite m_Stick;                   // 스틱

    protected UISprite m_RightStickBackBoard;     // 우향 스틱백보드
    protected UISprite m_RightStick;              // 우향 스틱
    /// <summary>
    /// Sprite names indexed by eRSTICK_TYPE, filled in Initialize; SetRStickTexture reads this
    /// table by the enum value, so the array must be built before that call.
    /// </summary>
    protected string[] m_RightStickTexture;       // 우향 스틱
    #endregion
    
    protected MonoBehaviourExtend m_SceneManager = null;
    /// <summary>
    /// One predict button per pitch type, indexed by BPLAYER_PITCH; m_StickControlObject below
    /// holds the stick-side twin at the same index, and SetActivePredictButton toggles both
    /// together.
    /// </summary>
    protected GameObject[] m_ControlObject;
    protected GameObject[] m_StickControlObject;
    protected GameObject m_PredictGroup;
    protected RJoyStick m_RjoyStick;

    protected GameObject m_LStick;
    protected GameObject m_RStick;

    protected GameObject m_PitchPoint;
    protected GameObject m_PitchingIndicator;
    protected GameObject m_PitchGauge;     
    protected GameObject m_PitcherZone;   
    protected GameObject m_ThrowPoint;
    protected GameObject m_ThrowCount;
    protected GameObject m_BallIndicator;
    protected GameObject m_FlyDistObj;
    protected GameObject m_UIPictherBallSpeed;
    protected GameObject m_UIPictherBallType;

    protected GameObject   m_StickPredictGroup;

    /// <summary>
    /// True while a pitch-type drag is in progress; it is set on each in-board press or move in the
    /// prepare state and cleared on mouse-up or on a touch ending outside the backboard.
    /// </summary>
    public bool m_PredictSelect;
    /// <summary>
    /// m_PrecdictNo keeps the pitch value returned by GetPitcherPitchType, while m_PredictSelectNo
    /// keeps the lit button's index; -1 means nothing picked yet, so PrecdictSelect skips turning
    /// an earlier button off.
    /// </summary>
    public int m_PrecdictNo = -1;
    public int m_PredictSelectNo = -1;

    protected GameObject m_MainCamera = null;

    /// <summary>
    /// Gauge size in screen pixels written by AdjustPitcherGauge; until that runs both stay zero,
    /// and UpdatePitchPoint and UpdatePitchGauge then draw zero-sized rectangles.
    /// </summary>
    protected float m_PitchGaugeWidth;
    protected float m_PitchGaugeHeight;
    
    protected GameObject m_HitResult = null;
    protected GameObject m_ResultBoard = null;
    protected GameObject m_HomeRunBoard = null;
    
    protected GameObject m_PlayerInfoGroup = null;
    protected GameObject m_BatterName    = null;
    protected GameObject m_BatterContact = null;
    protected GameObject m_BatterPower   = null;
    protected GameObject m_BatterSpeed   = null;
    
    protected GameObject m_PitcherName   = null;
    protected GameObject m_PitcherSpeed  = null;
    protected GameObject m_PitcherControl= null;
    
    protected UIProgressBar m_PitcherProgress = null;

    //사용할 변수
    Vector2 m_UpdateVector2Temp = new Vector2(0f, 0f);

    /// <summary>
    /// Seconds the hit result has been on screen; SetActiveHitResult resets it and Update adds
    /// Time.deltaTime each frame while HitResult is active.
    /// </summary>
    protected float m_HitResultRenderTime = 0f;

    /// <summary>
    /// Returns the fixed code 3 for this class in place of the SceneUI value.
    /// </summary>
    public override int GetClassType()
    {
        return 3;
    }

    ~PitcherLocalSceneUI()
    {
    }

    /// <summary>
    /// Only the camera's GameObject is kept; every WorldToScreenPoint in this class goes through
    /// m_MainCamera.camera, so this has to be set before Initialize reaches UpdatePitchPoint.
    /// </summary>
    public void SetMainCamera(Camera camera)
    {
        m_MainCamera = camera.gameObject;
    }

    //RStick Button확인
    void AttachUI()
    {
        // GameObject.Find returns only active objects, so the four stick objects must be active in
        // the scene when AttachUI runs from AdjustUI.
        m_StickBackBoard = GameObject.Find("LeftStickBG").GetComponent<UISprite>();          // 스틱백보드
        m_Stick = GameObject.Find("LeftStick").GetComponent<UISprite>();                   // 스틱
        m_RightStickBackBoard = GameObject.Find("RightStickBG").GetComponent<UISprite>();     // 우향 스틱백보드
        m_RightStick = GameObject.Find("RightStick").GetComponent<UISprite>();                   // 우향 스틱
        // The offset is half the size left over between backboard and stick, e.g. a 200-wide board
        // and an 80-wide stick give (200 - 80) * 0.5 = 60, leaving 60 on each side.
        float halfRightStickBackBoardWidth = ((float)m_RightStickBackBoard.width - (float)m_RightStick.width) * 0.5f;
        float halfRightStickBackBoardHeight = ((float)m_RightStickBackBoard.height - (float)m_RightStick.height) * 0.5f;
        m_RightStick.transform.localPosition = new Vector3(halfRightStickBackBoardWidth, halfRightStickBackBoardHeight, 0f);
    }

    /// <summary>
    /// UI영역, 투구UI 영역을 일시적으로 정해놓은 카메라 비율에 맞게 맞춰줌(스크린 사이즈)
    /// </summary>
    public void AdjestUIArea(BPlayerCardBaseInfo pData)
    {
        // The throw picker is scaled evenly in x and y by the control value with z set to zero,
        // then the pin point is repositioned from the picker's world position.
        float controlToValue = GameRule.GetPitcherControlValue((ushort)pData.GetPitcherControl());
        Vector3 vScale = new Vector3(controlToValue, controlToValue, 0);
        m_ThrowPoint.transform.localScale = vScale;
        UpdatePitchPoint((ushort)pData.GetPitcherControl(), m_ThrowPoint.transform.position, m_MainCamera.camera);
    }

    private void AdjustPredictGroup()
    {
        // Each of the eight predict buttons is placed at the world position of a marker, PPoint0
        // to PPoint7, in the same order as the BPLAYER_PITCH slots.
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_4RF], m_MainCamera,
            GameObject.Find("PPoint0").transform.position);
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_CHG], m_MainCamera,
            GameObject.Find("PPoint1").transform.position);
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_SLD], m_MainCamera,
            GameObject.Find("PPoint2").transform.position);
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_CRV], m_MainCamera,
            GameObject.Find("PPoint3").transform.position);
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_FRK], m_MainCamera,
            GameObject.Find("PPoint4").transform.position);
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_SNK], m_MainCamera,
            GameObject.Find("PPoint5").transform.position);
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_KNU], m_MainCamera,
            GameObject.Find("PPoint6").transform.position);
        GameUI.AdjustPredictButton(m_ControlObject[(int)BPLAYER_PITCH.BPPTY_2FB], m_MainCamera,
            GameObject.Find("PPoint7").transform.position);
    }

    /// <summary>
    /// 투구게이지 영역 맞춰줌(스트라이크존 사이즈)
    /// </summary>
    public void AdjustPitcherGauge(BPlayerCardBaseInfo pData)
    {
        // The vertical middle is the sum of the YWIDTH and YHEIGHT config values halved, e.g. 0.6
        // and 1.0 give 0.8.
        float szoneHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) +
            GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
        szoneHeight *= 0.5f;
        float controlToValue = GameRule.GetPitcherControlValue((ushort)pData.GetPitcherControl());

        // pos01 and pos02 are opposite corners of a square of side controlToValue centred at x = 0
        // and the middle height; with controlToValue 0.2 and height 0.8 they are (0.1, 0.7) and
        // (-0.1, 0.9).
        Vector3 pos01 = new Vector3(controlToValue * 0.5f,   
                                    szoneHeight - controlToValue * 0.5f, 0);

        Vector3 wPoint01 = m_MainCamera.camera.WorldToScreenPoint(pos01);

        Vector3 pos02 = pos01;
        pos02.x -= controlToValue;
        pos02.y += controlToValue;

        Vector3 wPoint02 = m_MainCamera.camera.WorldToScreenPoint(pos02);
        // Width and height are signed screen differences between the two projected corners, so
        // their sign depends on how the camera maps world x and y to the screen.
        float width = wPoint02.x - wPoint01.x;
        float height = wPoint02.y - wPoint01.y;
        
        // The projected pos01 becomes the inset origin, and the same width and height are saved so
        // that UpdatePitchPoint and UpdatePitchGauge draw at the gauge's size.
        m_PitchGauge.GetComponent<GUITexture>().pixelInset = new Rect(wPoint01.x, wPoint01.y, width, height);
        m_PitchGaugeWidth = width;
        m_PitchGaugeHeight = height;
    }   
    
    /// <summary>
    /// 영역, 투구UI 영역을 일시적으로 정해놓은 카메라 비율에 맞게 맞춰줌(스크린 사이즈)
    /// </summary>
    private void AdjustUI()
    {
        // UI 오브젝트 찾음
        AttachUI();

        // Pitcher card data comes from the scene manager cast to PitcherLocalSceneManager; the
        // same lookup appears in UpdatePitchGauge, PollTouchpad and Update.
        GAMEMANAGER_TYPE iGameManagerType = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();
        BPlayerCardBaseInfo pPlayerData = null;
        if (iGameManagerType == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER)
            pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();
        else
            pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();

        // With bCenter true the Vector2.zero position is ignored, so the stick sits at the
        // backboard centre and the aim indicator starts at the middle of its range.
        AdjustPichingZoneBox(pPlayerData, Vector2.zero, true);

        // 스트라이크존 비율 맞춤
        GameUI.AdjustStrikeZoneUI(GameObject.Find("PictherSZone"), m_MainCamera);

        Vector3 vPitcherZonePos = m_PitcherZone.transform.position;

        // The predict group is moved onto the strike zone's world position so its buttons start
        // out around the zone.
        m_PredictGroup.transform.position = vPitcherZonePos;
    }

    /// <summary>
    /// These three handlers are registered with m_RjoyStick in Initialize and pass the stick
    /// straight to the scene manager, which decides how the game responds.
    /// </summary>
    protected void RJoystickOnPress(RJoyStick stick)
    {
        m_SceneManager.RJoystickOnPress(stick);
    }

    protected void RJoyStickOnRelease(RJoyStick stick)
    {
        m_SceneManager.RJoyStickOnRelease(stick);
    }
    // 던지는 버튼 선택 및 확인
    protected void RJoyStickOnChange(RJoyStick stick)
    {
        m_SceneManager.RJoyStickOnChange(stick);
    }


    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        //초기화
        m_SceneManager = manager;

        //버튼 오브젝트 찾기
        m_PredictGroup = GameObject.Find("PredictGroup");
        // Both button arrays are sized BPPTY_MAX; any enum slot not assigned below stays null.
        m_ControlObject = new GameObject[(int)BPLAYER_PITCH.BPPTY_MAX];
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_4RF] = GameObject.Find("4FBButton");
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_CHG] = GameObject.Find("CHGButton");
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_SLD] = GameObject.Find("SLDButton");
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_CRV] = GameObject.Find("CRVButton");
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_FRK] = GameObject.Find("FRKButton");
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_SNK] = GameObject.Find("SNKButton");
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_KNU] = GameObject.Find("KNUButton");
        m_ControlObject[(int)BPLAYER_PITCH.BPPTY_2FB] = GameObject.Find("2FBButton");
        m_StickControlObject = new GameObject[(int)BPLAYER_PITCH.BPPTY_MAX];
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_4RF] = GameObject.Find("Stick4FBButton");
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_CHG] = GameObject.Find("StickCHGButton");
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_SLD] = GameObject.Find("StickSLDButton");
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_CRV] = GameObject.Find("StickCRVButton");
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_FRK] = GameObject.Find("StickFRKButton");
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_SNK] = GameObject.Find("StickSNKButton");
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_KNU] = GameObject.Find("StickKNUButton");
        m_StickControlObject[(int)BPLAYER_PITCH.BPPTY_2FB] = GameObject.Find("Stick2FBButton");

        // 스틱 위치, 핀포인트 등의 설정
        m_LStick = GameObject.Find("LeftStick");
        m_RStick = GameObject.Find("RightStick");
        m_PitchPoint = GameObject.Find("PitchPoint");
        m_PitchGauge = GameObject.Find("PitchGauge");
        m_PitcherZone = GameObject.Find("PictherSZone");
        m_ThrowPoint = GameObject.Find("ThrowPicker");
        m_ThrowCount = GameObject.Find("ThrowCount");
        m_PitchingIndicator = GameObject.Find("RedPicker");
        m_BallIndicator = GameObject.Find("BallPicker");
        m_FlyDistObj = GameObject.Find("FlyDist");
        m_UIPictherBallSpeed = GameObject.Find("PictherBallSpeed");
        m_UIPictherBallType = GameObject.Find("PictherBallType");

        // Stick 처리를 위한 오브젝트들 찾음
        m_HitResult = GameObject.Find("HitResult");
        m_ResultBoard = GameObject.Find("HitResultBoard");
        m_HomeRunBoard = GameObject.Find("HomeRunBoard");
        
        m_PlayerInfoGroup = GameObject.Find("PlayerInfoGroup");
        m_BatterName    = GameObject.Find("BatterNameText");
        m_BatterContact = GameObject.Find("BatterContactText");
        m_BatterPower   = GameObject.Find("BatterPowerText");
        m_BatterSpeed   = GameObject.Find("BatterSpeedText");
        
        m_PitcherName    = GameObject.Find("PitcherNameText");
        m_PitcherSpeed   = GameObject.Find("PitcherSpeedText");
        m_PitcherControl = GameObject.Find("PitcherControlText");
                
        m_PitcherProgress = GameObject.Find("PitcherStaminaProgress").GetComponent<UIProgressBar>();

        m_StickPredictGroup = GameObject.Find("StickPredictGroup");

        // 이벤트들에 대한 초기화

        m_RjoyStick = new RJoyStick();
        // The right joystick is built from two GUITextures, the stick and its control area, and
        // gets its three event delegates right after.
        m_RjoyStick.AttachStick(GameObject.Find("RightStick").GetComponent<GUITexture>(),
                                GameObject.Find("RightControl").GetComponent<GUITexture>());
        m_RjoyStick.SetInputPressDelegate(new RJoyStick.JoystickEvent(RJoystickOnPress));
        m_RjoyStick.SetInputReleaseDelegate(new RJoyStick.JoystickEvent(RJoyStickOnRelease));
        m_RjoyStick.SetInputSelectChangeDelegate(new RJoyStick.JoystickEvent(RJoyStickOnChange));

        m_RightStickTexture = new string[(int)eRSTICK_TYPE.eRT_MAX];
        // eRT_NONE and eRT_PITCHING_SELECT share the plain stick sprite; each other state has its
        // own active-button sprite.
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_NONE] = "Stick";
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_BALL_READY] = "btn_ready_active";
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_BALL_SWING] = "btn_swing_active";
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_PITCHING_SELECT] = "Stick";
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_BALL_THROW] = "btn_pitching_active";
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_RELAY] = "btn_relay_active";
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_SKIP] = "btn_skip_active";

        //각각의 오브젝트 확대 비율에 맞게 조정
        AdjustUI();

        // Always returns true.
        return true;
    }

    public override void Destroy()
    {
    }

    #region            // 왼쪽 스틱
    /// <summary>
    /// No texture changes here: the stick predict group is shown only for eRT_PITCHING_SELECT and
    /// hidden for every other type.
    /// </summary>
    public void SetLStickTexture(eRSTICK_TYPE rsType)
    {
        if (rsType == eRSTICK_TYPE.eRT_PITCHING_SELECT)
        {
            m_StickPredictGroup.SetActive(true);
        }
        else
        {
            m_StickPredictGroup.SetActive(false);
        }
    }
    #endregion 
    #region            // 오른쪽 스틱 텍스쳐
    public void SetRStickTexture(eRSTICK_TYPE rsType)
    {
        // rsType must be below eRT_MAX, since it indexes the sprite-name table directly.
        m_RightStick.spriteName = m_RightStickTexture[(int)rsType];
    }
    #endregion

    /// <summary>
    /// index is a BPLAYER_PITCH value; the main and stick buttons are switched together so the two
    /// sets always match.
    /// </summary>
    public void SetActivePredictButton(int index, bool bActive)
    {
        GameUI.SetActiveControl(m_ControlObject[index], bActive);
        GameUI.SetActiveControl(m_StickControlObject[index], bActive);
    }

    public void ApplyPlayerDataToPredictGroup(BPlayerCardBaseInfo pData)
    {
    }

    #region            // 왼쪽, 오른쪽 스틱 활성화
    public void SetActiveLStick(bool bActive)
    {
        GameUI.ShowControl(m_LStick, bActive);
    }

    /// <summary>
    /// 스틱 쥐어젠겨씀。
    /// 투구 타이밍 맞출려면 해야함。
    /// </summary>
    public Vector3 GetPitchIndicatorPos()
    {
        // Returns the red picker's world position, which AdjustPichingZoneBox moves with the stick
        // and UpdatePitchGauge centres the gauge on.
        return m_PitchingIndicator.transform.position;
    }


    public void SetActiveRStick(bool bActive)
    {
        GameUI.ShowControl(m_RStick, bActive);
    }
    #endregion
    #region            // 에측구 보임 유무

    public void ShowPredictGroup(bool bShow)
    {
        // 투수 코치의 Pitch에 대한 추천(?) 정보 여부
        m_PredictGroup.SetActive(bShow);
    }
    #endregion
    #region            // 피치 핀포인터 유무
    public void SetActivePitchPoint(bool bActive)
    {
        m_PitchPoint.SetActive(bActive);
    }
    #endregion
    #region            // 투구 게이지 유무
    public void SetActivePitchGauge(bool bActive)
    {
        m_PitchGauge.SetActive(bActive);
    }
    #endregion

    #region            // 볼 포인터 유무
    public void SetActiveBallIndicator(bool bActive)
    {
        m_BallIndicator.SetActive(bActive);
    }

    public void SetBallIndicatorPos(Vector3 Pos)
    {
        m_BallIndicator.transform.position = Pos;
    }

    #endregion

    public void SetActiveThrowCount(bool bActive)
    {
        m_ThrowCount.SetActive(bActive);
    }
#region            // 스틱 조준
    private void AdjustPichingZoneBox(BPlayerCardBaseInfo pData, Vector2 mousePos, bool bCenter)
    {
        GameConfigReader gameConfig = GlobalData.GetLevelManager().m_GameConfig;
        Vector2 vBackBoardPos = new Vector2(m_StickBackBoard.transform.localPosition.x, m_StickBackBoard.transform.localPosition.y);

        // mx and my are the touch offset from the backboard's local position, or half the
        // backboard size when centring.
        float mx = 0;
        float my = 0;
        if (bCenter)
        {
            mx = (float)m_StickBackBoard.width * 0.5f;
            my = (float)m_StickBackBoard.height * 0.5f;
        }
        else
        {
            mx = mousePos.x - vBackBoardPos.x;
            my = mousePos.y - vBackBoardPos.y;
        }



        //스틱 좌표 조절 0 ~ 1 로 비율 받는 변수
        float widthRatio = mx / m_StickBackBoard.width;
        // The ratios are not clamped; a 200 by 200 board with an offset of (150, 50) gives 0.75
        // and 0.25.
        float heightRatio = my / m_StickBackBoard.height;

        //핀포인트 위치 조절
        float controlToValue = GameRule.GetPitcherControlValue((ushort)pData.GetPitcherControl());
        // The aim range on each axis is the zone width plus two control values, so the pin point
        // can reach one control value beyond each edge.
        float pinpointX = (gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) + controlToValue * 2f) * widthRatio;
        float pinpointY = (gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) + controlToValue * 2f) * heightRatio;
        // X is mirrored around zero: with XWIDTH 0.5 and control 0.1 the range is 0.7, and ratio
        // 0.75 gives 0.35 - 0.525 = -0.175, so ratio 0 lands at +0.35 and ratio 1 at -0.35.
        pinpointX = (gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) + controlToValue *2f) * 0.5f - pinpointX;
        // Y is not mirrored: ratio 0 gives YHEIGHT - control and ratio 1 gives YHEIGHT + YWIDTH +
        // control; with YWIDTH 0.6, YHEIGHT 0.5, control 0.1 and ratio 0.25 the result is 0.2 +
        // 0.4 = 0.6.
        pinpointY += gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT) - controlToValue;

        // Only x and y are overwritten, so the indicator keeps its existing depth.
        Vector3 pos = m_PitchingIndicator.transform.position;
        pos.x = pinpointX;
        pos.y = pinpointY;
        m_PitchingIndicator.transform.position = pos;
        // 핀포인터 위치 지정
        UpdatePitchPoint((ushort)pData.GetPitcherControl(), pos, m_MainCamera.camera);

        //스틱 이미지 조절
        float stickPosX = m_StickBackBoard.width * widthRatio - m_Stick.width * 0.5f;
        float stickPosY = m_StickBackBoard.height * heightRatio - m_Stick.height * 0.5f;
        // The stick sprite's centre follows the same ratio on the backboard, e.g. board 200, stick
        // 80 and ratio 0.75 give 150 - 40 = 110.
        m_Stick.transform.localPosition = new Vector3(stickPosX, stickPosY, 0f);

    }
#endregion
    #region            // 투구구 게이지랑 핀포인트 조절
    // 투구 게이지랑 핀포인트 조절
    public void UpdatePitchPoint(ushort PitcherControl, Vector3 world3DPos, Camera mainCamera)
    {
        // The world point is moved half a control value right and down before projection through
        // m_MainCamera, and the pin point is drawn with the saved gauge size so it matches the
        // gauge.
        float controlToValue = GameRule.GetPitcherControlValue(PitcherControl);
        Vector3 pos = world3DPos;
        pos.x += controlToValue * 0.5f;        //scale은 너비와 높이를 누적시킴으로 0.5f곱해준다.
        pos.y -= controlToValue * 0.5f;        
        Vector3 screenPos = m_MainCamera.camera.WorldToScreenPoint(pos);

        m_PitchPoint.GetComponent<GUITexture>().pixelInset = new Rect(screenPos.x,
                                                                    screenPos.y,
                                                                    m_PitchGaugeWidth,
                                                                    m_PitchGaugeHeight);
    }  

    public float UpdatePitchGauge(float fTime)
    {
        GAMEMANAGER_TYPE iGameManagerType = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();
        BPlayerCardBaseInfo pPlayerData = null;
        if (iGameManagerType == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER)
            pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();
        else
            pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();

        // 피치봉의 경우.... 위치가 항상 갱신된다.
        // 핀포인트 좌표 가져오기
        UpdatePitchPoint((ushort)pPlayerData.GetPitcherControl(), m_PitchingIndicator.transform.position, m_MainCamera.camera);

        // The gauge is centred on the indicator's screen position, which the pin point update
        // above has just used as well.
        Vector3 screenPos = m_MainCamera.camera.WorldToScreenPoint(m_PitchingIndicator.transform.position);
        // Time wraps every 0.9 seconds, so the gauge keeps cycling while fTime grows.
        float newTime = fTime % 0.9f;

        float newPosX = screenPos.x;
        float newPosY = screenPos.y;
        // Progress runs from 1 at the start of each cycle down towards 0; fTime 1.35 wraps to 0.45
        // and gives progress 0.5.
        float progress = 1f - (newTime / 0.9f);

        //게이지 컬러 지정
        if (progress >= 0f && progress < 0.2f)
        {
            m_PitchGauge.guiTexture.color = new Color(1f, 0f, 0f, 0.5f);
        }
        else if (progress >= 0.2f && progress < 0.5f)
        {
            m_PitchGauge.guiTexture.color = new Color(1f, 0.9f, 0f, 0.5f);
        }
        else
        {
            m_PitchGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
        // Size shrinks from three times the saved gauge size at progress 1 to exactly the saved
        // size at progress 0.
        float newWidth = m_PitchGaugeWidth + (m_PitchGaugeWidth * 2f) * progress;
        float newHeight = m_PitchGaugeHeight + (m_PitchGaugeHeight * 2f) * progress;

        // Half the new size is taken off so the rectangle stays centred on the indicator while it
        // shrinks.
        newPosX -= newWidth / 2f;
        newPosY -= newHeight / 2f;

        m_PitchGauge.guiTexture.pixelInset = new Rect(newPosX, newPosY, newWidth, newHeight);
        // Progress is returned so the caller can judge the release timing against the same value
        // that drives the colour.
        return progress;
    }
    #endregion
    #region            // 투수 정보 갱신 RStick
    public void ShowPlayerInfoGroup(bool bShow)
    {
        m_PlayerInfoGroup.SetActive(bShow);
    }

    public void SetBatterInfoText(int LineUp, string Name, int Contact, int Power, int Speed)
    {
    }

    public void SetPitcherInfoText(string Name, int Speed, int Control)
    {
    }

    public void SetPitcherProgress(float fValue)
    {
    }

    public void UpdateThrowCount(int trCount)
    {
    }

    protected void PollTouchpad()
    {
        // At most five touches are handled per frame, however many Input.touchCount reports.
        for (int i = 0; i < Mathf.Min(5, Input.touchCount); ++i)
        {
            Touch touch = Input.GetTouch(i);

            // Only touches that GameUI.CheckStickOnMouse places on the left-stick backboard drive
            // selection or aiming; others fall to the release branch below.
            if (GameUI.CheckStickOnMouse(m_StickBackBoard.transform.localPosition,
                                            m_StickBackBoard.width,
                                            m_StickBackBoard.height,
                                            touch.position, false))
            {
                PitcherLocalSceneManager pltm = m_SceneManager as PitcherLocalSceneManager;

                GAMEMANAGER_TYPE iGameManagerType = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();

                BPlayerCardBaseInfo pPlayerData = null;
                if (iGameManagerType == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER)
                    pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();
                else
                    pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();
                
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        // In the prepare state a press or drag picks a pitch type by direction; in
                        // any other state it moves the aim point.
                        if (pltm.m_SceneState.GetSceneState() == (uint)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE)
                        {
                            PrecdictSelect(touch.position);
                            m_PredictSelect = true;
                        }
                        else
                        {
                            AdjustPichingZoneBox(pPlayerData, touch.position, false);
                        }
                        break;
                    case TouchPhase.Moved:
                        if (pltm.m_SceneState.GetSceneState() == (uint)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE)
                        {
                            PrecdictSelect(touch.position);
                            m_PredictSelect = true;
                        }
                        else
                        {
                            AdjustPichingZoneBox(pPlayerData, touch.position, false);
                        }
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        if (pltm.m_SceneState.GetSceneState() == (uint)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE)
                        {
                            // Releasing on the board in the prepare state hands off to the scene
                            // manager's throw timing; outside that state the release just sets the
                            // final aim.
                            PrecdictSelectComplete();
                        }
                        else
                        {
                            AdjustPichingZoneBox(pPlayerData, touch.position, false);
                        }
                        Debug.Log("Android Release");
                        break;

                }
            }
            else if (m_PredictSelect == true)
            {
                // Off the board only an ending touch matters, and only while a selection is
                // pending; the flag is cleared whatever the scene state.
                switch( touch.phase)
                {
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                            PitcherLocalSceneManager pltm2 = m_SceneManager as PitcherLocalSceneManager;
                            if (pltm2.m_SceneState.GetSceneState() == (uint)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE)
                            {
                                PrecdictSelectComplete();
                            }
                            m_PredictSelect = false;
                      break;
                }
            }
        }
    }
    #endregion
    #region            TrainingGround 조준 유무
    /// <summary>
    /// 스트라이크존 및 볼 포인트 유무
    /// </summary>
    /// <param name="bOff"></param>
    public void OnOffGUI(bool bOff)
    {
        // The strike zone and pin point follow bOff together, while the gauge is only ever forced
        // off here and never turned on.
        m_PitcherZone.SetActive(bOff);
        SetActivePitchPoint(bOff);
        if (bOff == false)
        {
            SetActivePitchGauge(false);
        }
    }
    #endregion
    #region            안타 결과 보드 유무
    public void ShowResultState(bool bShow)
    {
        GameUI.ShowControl(m_ResultBoard, bShow);
    }
    public void SetActiveHitResult(bool bActive, HIT_RESULT_TYPE result)
    {
        // Returns early when the result board already matches bActive, so repeated calls neither
        // toggle boards again nor reset the timer.
        if (m_ResultBoard.activeSelf == bActive) return;

        ShowResultState(bActive);
        switch (result)
        {
            // The home-run board follows bActive only for a home run; any other result, including
            // eHRT_NONE from Update's timer, hides it.
            case HIT_RESULT_TYPE.eHRT_HOMERUN:
                {
                    GameUI.ShowControl(m_HomeRunBoard, bActive);
                }
                break;
            default:
                {
                    GameUI.ShowControl(m_HomeRunBoard, false);
                }
                break;
        }
        m_HitResultRenderTime = 0f;
    }
    #endregion
    #region            공에 대한 결과 값(구종, 구속) 유무
    public void OnOffPitchBallResult(bool bOff)
    {
        if (bOff == true)
        {
            // 구속 메시지 유지
            m_UIPictherBallSpeed.SetActive(true);
            int Ballspeed = 0;
            string strValue = string.Empty;
            PitcherLocalSceneManager pltm = m_SceneManager as PitcherLocalSceneManager;
            // Ball data is looked up by the scene manager's current ball type ID and used both for
            // speed and for the pitch table row.
            BALLDATA bd = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(pltm.GetCurrBallTypeID());
            // 공 속도 구하기
            GetBallSpeed(bd, out Ballspeed);

            // 변화구 이미지 불러오기
            BPlayerStatePitcherPitchTBL pPitcherPitchTBL = (GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL);
            BPlayerStatePitcherPitch pPitcherPitch = null;
            // The early returns happen after the speed object is shown but before the ball-type
            // object is, leaving the type object in whatever state it had.
            if (pPitcherPitchTBL == null)
                return;

            if (false == pPitcherPitchTBL.FindFromTBL((uint)bd.ID, out pPitcherPitch))
            {
                Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + bd.ID);
                strValue = "none";
                return;
            }
            if (pPitcherPitch == null)
                return;

            // The icon path is built from the table row's m_Icon, after which the ball-type
            // display is turned on.
            strValue = "UITexture/" + pPitcherPitch.m_Icon + "_blue";
            m_UIPictherBallType.SetActive(true);
        }
        else
        {
            m_UIPictherBallSpeed.SetActive(false);
            m_UIPictherBallType.SetActive(false);
        }

    }
    #endregion
    #region            만약 타자나 투수가 공을 던지는 모드이면 속도가 줄어드는 계산 
    private void GetBallSpeed(BALLDATA ballData, out int _outBallSpeed)
    {
        PitcherLocalSceneManager pltm = m_SceneManager as PitcherLocalSceneManager;
        // 투구 거리
        float throwDistance = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);
        // Speed is throwDistance * 3600 / m_fSecPrtMeter; e.g. 18 and 0.45 give 144000, and a
        // ratio of 1.0 then gives 144 after the division below.
        float ballSpeed = throwDistance * 3600.0f / pltm.m_fSecPrtMeter; // 시간 * 3600 = 시속 (이건 m/h)

        
        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
        // Under the HDL manager, batter play uses the hit-view ratio and every other play type the
        // throw-view ratio; any other manager always uses the hit-view ratio.
        if (gameManager.GetClassType() == (uint)GAMEMANAGER_TYPE.eGMT_HDLMANAGER)
        {
            HDLSceneManager pManager = (gameManager as HDLSceneManager);
            if (pManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
                _outBallSpeed = (int)(ballSpeed * ballData.fHitViewThrowRatio) / 1000;
            else
                _outBallSpeed = (int)(ballSpeed * ballData.fThrowViewThrowRatio) / 1000;
        }
        else
        {
            _outBallSpeed = (int)(ballSpeed * ballData.fHitViewThrowRatio) / 1000;
        }
    }
    #endregion
    #region             LStick 센터로 가는 함수 -> 다음으로 넘어갈때 필요함.
    public void LStickCenterPosition()
    {
        // Puts the stick sprite at its local origin.
        m_Stick.transform.localPosition = Vector3.zero;
    }
    #endregion






    // 스틱이 이동되는 경우의 터치로 인하여 각 구종으로 선택
    private float Vector2Angle(Vector2 pos1, Vector2 pos2)
    {
        // Returns the counterclockwise angle from +x to pos2 - pos1 in [0, 360): Vector2.Angle
        // gives 0 to 180, and the cross product's z equals minus the y component, so any downward
        // vector is reflected, e.g. (-1, -1) gives 135 and becomes 225.
        Vector2 pos3 = pos2 - pos1;             // 기준 vector
        Vector2 cross = new Vector2(1, 0);    // 기준 vector
        float angle = Vector2.Angle(pos3, cross);

        // angle는 0~180 값으로 나옴
        // z값이 -값이면 각도가 180~360사이 +값이면 0~180사이라서
        // 360에서 angle빼주는 작업 필요
        if (Vector3.Cross(pos3, cross).z > 0)
            angle = 360 - angle;

        return angle;
    }

    private void PrecdictSelect(Vector2 mousePos)
    {
        float mx = (float)m_StickBackBoard.width * 0.5f;
        float my = (float)m_StickBackBoard.height * 0.5f;
        // The stick centre is the backboard's local position plus half its size, e.g. a board at
        // (20, 30) of size 200 gives (120, 130).
        mx = m_StickBackBoard.transform.localPosition.x + mx;
        my = m_StickBackBoard.transform.localPosition.y + my;
        // 만지고자 하는 스틱 중앙위치
        m_UpdateVector2Temp.x = mx;
        m_UpdateVector2Temp.y = my;
        float angle = Vector2Angle(m_UpdateVector2Temp, mousePos);

        float stickPosX = mousePos.x - m_Stick.width * 0.5f;
        float stickPosY = mousePos.y - m_Stick.height * 0.5f;
        // The stick sprite is centred on the touch point itself, not clamped to the board.
        m_Stick.transform.localPosition = new Vector3(stickPosX, stickPosY, 0f);

        RSTICK_DIRECTION rsDirection = RSTICK_DIRECTION.eRSD_NONE;

        //stick center position, stick touch position
        float dist = Vector2.Distance(m_UpdateVector2Temp, mousePos);

        // Within a dead zone of 2.5% of the board width, 5 for a 200-wide board, the direction
        // stays eRSD_NONE.
        if (dist > (float)m_StickBackBoard.width * 0.025f)
        {
            // Eight 45-degree sectors are centred on the axes and diagonals, so 100 degrees is UP
            // and 350 or 10 degrees is RIGHT.
            if (angle > 337.5f || angle < 22.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_RIGHT;
            else if (angle >= 22.5f && angle < 67.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_RIGHT_UP;
            else if (angle >= 67.5f && angle < 112.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_UP;
            else if (angle >= 112.5f && angle < 157.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_LEFT_UP;
            else if (angle >= 157.5f && angle < 202.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_LEFT;
            else if (angle >= 202.5f && angle < 247.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_LEFT_DOWN;
            else if (angle >= 247.5f && angle < 292.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_DOWN;
            else if (angle >= 292.5f && angle < 337.5f)
                rsDirection = RSTICK_DIRECTION.eRSD_RIGHT_DOWN;
        }

        // The direction is cast numerically to a pitch slot, so each direction picks the
        // BPLAYER_PITCH value with the same number, and the >= 0 test lets through only
        // non-negative values.
        BPLAYER_PITCH selectType = (BPLAYER_PITCH)rsDirection;
        PitcherLocalSceneManager pltm = m_SceneManager as PitcherLocalSceneManager;
        if (selectType >= 0)
        {

            int pitchType = pltm.m_PlayerPitcher.GetPlayerData().GetPitcherPitchType(selectType);
            // Only a positive pitch value from the pitcher's card is accepted; otherwise the
            // earlier selection and lit button stay as they were.
            if (pitchType > 0)
            {
                if (m_PredictSelectNo >= 0)
                {
                    // The previously lit button is switched off before the new one is lit, so at
                    // most one pair stays active from this path.
                    SetActivePredictButton(m_PredictSelectNo, false);
                }
                SetActivePredictButton((int)selectType, true);
                m_PrecdictNo = pitchType;
                m_PredictSelectNo = (int)selectType;

            }
        }
    }

    private void PrecdictSelectComplete()
    {
        PitcherLocalSceneManager pltm = m_SceneManager as PitcherLocalSceneManager;

        // Completing a selection only asks the scene manager to activate throw timing; the chosen
        // pitch stays in m_PrecdictNo for it to read.
        pltm.SetActiveThrowTiming();
    }

    public void UpdateFlyDist(float fDist)
    {
    }
    #region            // 업데이트 처리
    public override void Update()
    {
        //스틱이 보이면 터치 처리
        if (m_StickBackBoard.gameObject.activeSelf == true)
        {
            // The editor reads the mouse, and every other platform polls touches through
            // PollTouchpad, all only while the stick backboard is active.
            if (Application.isEditor)
            {
                // 마우스 체크
                if (Input.GetMouseButton(0))            // 다 터치만 하면 계속 Stick만 처리됨 
                {
                    // 마우스 좌표를 Vector2 형식으로 가져오기
                    Vector2 vMouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    // Holding the left button over the board repeats the selection or aim every
                    // frame, the same as a touch drag.
                    if (GameUI.CheckStickOnMouse(m_StickBackBoard.transform.localPosition,
                                                m_StickBackBoard.width,
                                                m_StickBackBoard.height,
                                                vMouse, false))
                    {
                        PitcherLocalSceneManager pltm = m_SceneManager as PitcherLocalSceneManager;

                        GAMEMANAGER_TYPE iGameManagerType = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();

                        BPlayerCardBaseInfo pPlayerData = null;
                        if (iGameManagerType == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER)
                            pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();
                        else
                            pPlayerData = (m_SceneManager as PitcherLocalSceneManager).m_PlayerPitcher.GetPlayerData();

                        if (pltm.m_SceneState.GetSceneState() == (uint)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE)
                        {
                            PrecdictSelect(vMouse);
                            m_PredictSelect = true;
                        }
                        else
                        {
                            AdjustPichingZoneBox(pPlayerData, vMouse, false);
                        }
                    }
                }
                // Mouse-up anywhere ends a pending selection, completing it only if the scene is
                // still in the prepare state.
                if (Input.GetMouseButtonUp(0))
                {
                    if (m_PredictSelect == true)
                    {
                        PitcherLocalSceneManager pltm = m_SceneManager as PitcherLocalSceneManager;
                        if (pltm.m_SceneState.GetSceneState() == (uint)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE)
                        {
                            PrecdictSelectComplete();
                        }
                        m_PredictSelect = false;
                    }
                }
            }
            else
            {     // 안드로이드 체크
                PollTouchpad();
            }
        }
        //안타 결과 정지체크 시간
        if (m_HitResult.activeSelf == true)
        {
            // Once HitResult has been active for more than one second the result boards are
            // hidden, and the joystick is updated every frame after this check.
            m_HitResultRenderTime += Time.deltaTime;
            if (m_HitResultRenderTime > 1.0f)
            {
                SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE);
            }
        }
        //조이스틱 스틱의 이동은 RJoyStick scp에서 한다.
        m_RjoyStick.Update();
    }
    #endregion
}
