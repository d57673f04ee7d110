/*
 * Drives the pitcher's on-screen HUD: Initialize finds every widget by name and records the
 * original sprite sizes, and the other methods show, size and read those widgets. The pitch flow
 * runs in order: PrecdictSelect stores the chosen pitch and its value, PrecdictSelectComplete
 * turns that value and the pitcher's stamina into three zone rates, and AdjustPitcherGauge sizes
 * the Perfect/Good/Normal rings from those rates. Each frame, UpdatePitchGauge turns elapsed time
 * into a scale value and grades it against the same rates, UpdatePitchGaugeScale draws it, and
 * OnPitchBallRelease shows the grade. The two button arrays share one index per pitch type. Base
 * buttons, the winning-shot toggle and the formation label forward to or read from the scene
 * manager.
 */
using System;
using UnityEngine;

/// <summary>
/// m_Mgr, m_UICamera, goPitcherZone, goBatterZone, goBallGroup, uiSprBallType, uiLabelBallSpeed and
/// m_StickUI are inherited, and Initialize relies on the base Initialize running first.
/// </summary>
public class HDLScenePitcherUI : HDLSceneRoleUIBase
{

	public GameObject goRightBottomGroup;     // 오른쪽 아래의 버튼 그룹
	public GameObject goRBButtonGroup;        // 릴리즈 버튼 및 수비배치 버튼 그룹

	public GameObject goFormationGroup;       // FormationGroup
	public GameObject goPitchPoint;           // 릴리즈포인트
	public GameObject goPitchGauge;           // 피치 게이지
	public GameObject goPitchGroup;           // 릴리즈 유아이 그룹
	public GameObject goPitchZoneGroup;       // 릴리즈 존 유아이 그룹
	public GameObject goPtichDirGroup;				// 횟수 표시
  public GameObject goPredictGroup;         // 투구 예측 유아이 그룹

	/// <summary>
	/// Index order 0 to 7 is fixed in Initialize and is shared with goStickControlObject and with
	/// the nStickDir index passed to PrecdictSelect and SetActivePredictButton.
	/// </summary>
	public GameObject[] goControlObject;      // 예상구종 유아이
	public UILabel[] uilabelControlGrade;     // 예상구종 유아이에 표시될 등급
	/// <summary>
	/// Five dots; SetPitchTurnAndCount loops over exactly five.
	/// </summary>
	public GameObject[] goPitchDir;						// 횟수 표시 도트들

	public GameObject goPitchGaugeZone_Perfect; // 완벽 타점입니다.
	public GameObject goPitchGaugeZone_Good;    // 좋은 타점입니다.
	public GameObject goPitchGaugeZone_Normal;  // 적당한 타점입니다.



  public GameObject goBLPlayBtnGroup;        // 모두 투구 버튼 및 예상구종 버튼 그룹
  public GameObject goPerfectButton;         // 완벽투구 전용 버튼
  public GameObject goStickPredictGroup;     // 예상구종 유아이
  public GameObject[] goStickControlObject;  // 예상구종 유아이

  public UISprite sprPitchPointPredict;			// 예상 구종를 나타낼 릴리즈포인트

	public GameObject goPickerRelease;				// Release 메세지 
	public GameObject goPerfectEff;						// 파파륑~~

	public UISprite uiSprReleaseState;				// 타점의 타입입니다.

	public GameObject goBaseGroup;     // 루상버튼그룹입니다.
	public GameObject[] goBaseButton;  // 루상버튼(홈베 포함)입니다.
	public GameObject goBaseFrame;     // 주자가 있으면 나타날 프레임이미지입니다.

	public UILabel uiLabelFormation;   //수비시프트의 이름입니다.
	
  #region _VARIABLES_
  // 투구 예측
  public int    m_PrecdictValue   = 0;
  /// <summary>
  /// Pitch ID of the selected prediction; -1 means none yet, and ShowPitchBallType then falls back
  /// to the card's default.
  /// </summary>
  public int    m_PrecdictNo      = -1;
  /// <summary>
  /// True between PrecdictSelect and PrecdictSelectComplete.
  /// </summary>
  public bool   m_PredictSelect   = false;
  /// <summary>
  /// Button index (0 to 7) of the current selection, or -1; used to clear the old toggles when
  /// another pitch is chosen.
  /// </summary>
  public int    m_PredictSelectNo = -1;

  private Vector2 m_UpdateVector2Temp = Vector3.zero;

  // 투구 게이지
  private Vector3 m_PitchIndicatorPos = Vector3.zero;
  
  // 오브젝트 Destroy 대신 위치 이동으로 릴리즈 존을 숨긴다 ( 퍼포먼스 이슈 )
  private Vector3 m_PitchZoneOrigPos = Vector3.zero;
  /// <summary>
  /// Original sprite sizes read once in Initialize; later scales are computed as desired size
  /// divided by these.
  /// </summary>
  private float m_pitchPointOrigWidth, m_pitchPointOrigHeight;
  private float m_pitchZoneOrigWidth, m_pitchZoneOrigHeight;
  private float m_pitchGaugeOrigWidth, m_pitchGaugeOrigHeight;
  /// <summary>
  /// Gauge size in scaled pixels computed by AdjustPitcherGauge; the base size that both the rings
  /// and the live gauge grow from.
  /// </summary>
  private float m_PitchGaugeWidth, m_PitchGaugeHeight;

  /// <summary>
  /// Grading thresholds set by CalcPitchGaugeZone; GetPitchRelease compares the gauge scale against
  /// them, and AdjustPitcherGauge sizes the rings with them.
  /// </summary>
  private float m_fPitchGaugeZone_PerfectRate, m_fPitchGaugeZone_GoodRate, m_fPitchGaugeZone_NormalRate;
  /// <summary>
  /// Latest gauge value from UpdatePitchGauge, falling from 1 to 0 and then rising again; smaller
  /// values grade better.
  /// </summary>
  public float m_fPitchGaugeScaleValue;

	#endregion

  #region _EVENTS_
  /// <summary>
  /// Must run before any other method here, since every widget reference and original size is
  /// filled in by this method.
  /// </summary>
  public override void Initialize(HDLSceneManager mgr, UICamera camera)
  {
    base.Initialize(mgr, camera);

    // Pitcher role: the batter's zone is hidden from the start.
    goBatterZone.SetActive(false);

    goRightBottomGroup = GameObject.Find("P_ButtonGroup");
    goRBButtonGroup = GameObject.Find("P_PlayButton(BR)");

    goFormationGroup = GameObject.Find("D_Fomation");
    goPitchZoneGroup = GameObject.Find("PitchZoneGroup");
    goPredictGroup = GameObject.Find("PredictGroup");
		goPtichDirGroup = GameObject.Find("PitchDirGroup");


		goPitchGroup = GameObject.Find("PitchGroup");
		goPitchPoint = GameObject.Find("PitchPoint");
		goPitchGauge = GameObject.Find("PitchGauge");
		sprPitchPointPredict = GameObject.Find("PitchPointPredict").GetComponent<UISprite>();
    goPitchGaugeZone_Perfect = GameObject.Find("PitchGaugeZone_P");
    goPitchGaugeZone_Good = GameObject.Find("PitchGaugeZone_G");
    goPitchGaugeZone_Normal = GameObject.Find("PitchGaugeZone_N");

		// Dots are named PitchDir_1 to PitchDir_5, so index i holds dot i+1.
		goPitchDir = new GameObject[5];
		for ( int i=0; i<goPitchDir.Length; ++i )
			goPitchDir[i] = GameObject.Find("PitchDir_" + (i+1).ToString() );

    // The index to name mapping here must stay in step with goStickControlObject below and with
    // the pitch-type index the card lookups use.
    goControlObject = new GameObject[8];
    goControlObject[0] = GameObject.Find("4FBButton");
    goControlObject[1] = GameObject.Find("CUTButton");
    goControlObject[2] = GameObject.Find("SLDButton");
    goControlObject[3] = GameObject.Find("CRVButton");
    goControlObject[4] = GameObject.Find("FRKButton");
    goControlObject[5] = GameObject.Find("SNKButton");
    goControlObject[6] = GameObject.Find("2FBButton");
    goControlObject[7] = GameObject.Find("CHGButton");

    for (int i = 0; i < goControlObject.Length; i++)
    {
      // Allows a toggle to be switched off, which ResetPredict and PrecdictSelect rely on.
      goControlObject[i].GetComponent<UIToggle>().optionCanBeNone = true;
    }

    goStickPredictGroup = GameObject.Find("StickPredictGroup");
    goBLPlayBtnGroup = GameObject.Find("PlayButton(BL)");
    goPerfectButton = GameObject.Find("PerfectButton");

    goStickControlObject = new GameObject[8];
    goStickControlObject[0] = GameObject.Find("Stick4FBButton");
    goStickControlObject[1] = GameObject.Find("StickCUTButton");
    goStickControlObject[2] = GameObject.Find("StickSLDButton");
    goStickControlObject[3] = GameObject.Find("StickCRVButton");
    goStickControlObject[4] = GameObject.Find("StickFRKButton");
    goStickControlObject[5] = GameObject.Find("StickSNKButton");
    goStickControlObject[6] = GameObject.Find("Stick2FBButton");
    goStickControlObject[7] = GameObject.Find("StickCHGButton");

		goBaseGroup = GameObject.Find("P_BaseButton");
		goBaseFrame = GameObject.Find("P_RunBaseFrame");
		goBaseButton = new GameObject[(int)E_BASE_TYPE.Total];
		goBaseButton[(int)E_BASE_TYPE.Base_1] = GameObject.Find("P_1BButton");
		goBaseButton[(int)E_BASE_TYPE.Base_2] = GameObject.Find("P_2BButton");
		goBaseButton[(int)E_BASE_TYPE.Base_3] = GameObject.Find("P_3BButton");
		goBaseButton[(int)E_BASE_TYPE.Home] = GameObject.Find("P_HBButton");

		uiLabelFormation = GameObject.Find("label_FomationState").GetComponent<UILabel>();

		goPickerRelease = GameObject.Find("Picker_Release");
		uiSprReleaseState = GameObject.Find("spr_Release").GetComponent<UISprite>();
		// Deactivated only after lookup, because GameObject.Find does not return inactive objects.
		goPickerRelease.SetActive(false);

    for (int i = 0; i < goStickControlObject.Length; i++)
      goStickControlObject[i].GetComponent<UIToggle>().optionCanBeNone = true;

    // Same reason: the toggle setup above has to run while the stick buttons are still active and
    // findable.
    for (int i = 0; i < goStickControlObject.Length; i++)
      goStickControlObject[i].gameObject.SetActive(false);

    // 투구 게이지
    // 원본 스프라이트의 크기를 알아놓는다
    m_pitchPointOrigWidth = goPitchPoint.GetComponent<UISprite>().width;
    m_pitchPointOrigHeight = goPitchPoint.GetComponent<UISprite>().height;
    // The Normal ring's size is used as the base for all three rings in AdjustPitcherGauge.
    m_pitchZoneOrigWidth = goPitchGaugeZone_Normal.GetComponent<UISprite>().width;
    m_pitchZoneOrigHeight = goPitchGaugeZone_Normal.GetComponent<UISprite>().height;
    m_pitchGaugeOrigWidth = goPitchGauge.GetComponent<UISprite>().width;
    m_pitchGaugeOrigHeight = goPitchGauge.GetComponent<UISprite>().height;

		// goPerfectEff is not looked up here, so it must already refer to an object when
		// Initialize runs.
		goPerfectEff.SetActive(false);
  }

  /// <summary>
  /// Centres the pitch group on a point of the strike zone projected into the UI, and sizes the
  /// gauge from the pitcher's control. Each ring is then sized from the gauge width and its zone
  /// rate, so CalcPitchGaugeZone should have run first for the rings to have their final size.
  /// </summary>
  public void AdjustPitcherGauge()
  {
    float fPitcherControl = m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl();

    float maxX = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
    float maxZ = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
    // Mean of the zone's configured width and height, used as the vertical coordinate of the
    // anchor point.
    float fAverageDist = (maxX + maxZ) * 0.5f;

    float fAlphaSize = GameRule.GetPitcherControlValue((ushort)fPitcherControl);

    // The anchor is offset by half of the control-based size, so a larger fAlphaSize moves the
    // point right and down.
    Vector3 vMovePos = new Vector3(0.0f + fAlphaSize * 0.5f, fAverageDist - fAlphaSize * 0.5f, 0);

    Camera cam = m_Mgr.m_HDLHitScene.m_CameraManager.GetCamera().camera;
    // World to screen with the game camera, then screen to world with the UI camera, places a UI
    // object over a 3D point; z is zeroed to keep it on the UI plane.
    Vector3 worldPos = cam.WorldToScreenPoint(vMovePos);
    Vector3 uiCamWorldPos = m_UICamera.GetComponent<Camera>().ScreenToWorldPoint(worldPos);
    uiCamWorldPos.z = 0.0f;

    goPitchGroup.transform.localPosition = uiCamWorldPos;

		Vector3 firstPos = cam.WorldToScreenPoint(vMovePos);
		// Moving the point by fAlphaSize on both axes and projecting again gives the on-screen
		// size of the control area as a pixel difference.
		vMovePos.x -= fAlphaSize;
		vMovePos.y += fAlphaSize;
		Vector3 secondPos = cam.WorldToScreenPoint(vMovePos);
		float fWidth = (secondPos.x - firstPos.x);
		float fHeight = (secondPos.y - firstPos.y);

		// Pixel sizes are scaled by 800/Screen.width and 480/Screen.height; for example a
		// 100-pixel width on a 1600-wide screen becomes 50.
		fWidth *= (800f / (float)Screen.width);
		fHeight *= (480f / (float)Screen.height);

    // For example, fWidth 50 with an original gauge width of 100 gives a scale of 0.5.
    float fScaleX = fWidth / m_pitchGaugeOrigWidth;
    float fScaleZ = fHeight / m_pitchGaugeOrigHeight;
    goPitchGauge.transform.localScale = new Vector3(fScaleX, fScaleZ, 1);

    m_PitchGaugeWidth = fWidth;
    m_PitchGaugeHeight = fHeight;

    float fPitcherSizeMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
    // Ring width is W plus W times SizeMax times rate. With W 100, SizeMax 2 and rate 0.1 the ring
    // is 120 wide, the same size UpdatePitchGaugeScale draws when the gauge value equals that
    // rate.
    float fScaleW = m_PitchGaugeWidth + m_PitchGaugeWidth * fPitcherSizeMax * m_fPitchGaugeZone_NormalRate;
    float fScaleH = m_PitchGaugeWidth + m_PitchGaugeWidth * fPitcherSizeMax * m_fPitchGaugeZone_NormalRate;
    goPitchGaugeZone_Normal.transform.localScale = new Vector3(fScaleW / m_pitchZoneOrigWidth, fScaleH / m_pitchZoneOrigHeight, 0);

    fScaleW = m_PitchGaugeWidth + m_PitchGaugeWidth * fPitcherSizeMax * m_fPitchGaugeZone_GoodRate;
    fScaleH = m_PitchGaugeWidth + m_PitchGaugeWidth * fPitcherSizeMax * m_fPitchGaugeZone_GoodRate;
    goPitchGaugeZone_Good.transform.localScale = new Vector3(fScaleW / m_pitchZoneOrigWidth, fScaleH / m_pitchZoneOrigHeight, 0);

    fScaleW = m_PitchGaugeWidth + m_PitchGaugeWidth * fPitcherSizeMax * m_fPitchGaugeZone_PerfectRate;
    fScaleH = m_PitchGaugeWidth + m_PitchGaugeWidth * fPitcherSizeMax * m_fPitchGaugeZone_PerfectRate;
    goPitchGaugeZone_Perfect.transform.localScale = new Vector3(fScaleW / m_pitchZoneOrigWidth, fScaleH / m_pitchZoneOrigHeight, 0);
  }

  /// <summary>
  /// 카메라를 이동시킨것에 맞게 UI를 닶게 변경시킨다
  /// </summary>
  public void AdjustUI2Camera()
  {
    // The gauge is resized first, then the stick zone box and the strike zone, and the predict
    // group is moved onto the pitcher zone after that zone has been placed.
    AdjustPitcherGauge();
    m_StickUI.AdjustPichingZoneBox(Vector2.zero, true);
		GameUI.AdjustStrikeZoneUI(goPitcherZone, m_Mgr.m_HDLHitScene.m_CameraManager.GetCamera());
    goPredictGroup.transform.localPosition = goPitcherZone.transform.localPosition;

    m_Mgr.m_HDLHitScene.ApplyPlayerDataToPredictGroup();
  }

  /// <summary>
  /// 예상구종을 설정합니다
  /// </summary>
  /// <param name="nStickDir">구종 타입</param>
  public void PrecdictSelect(int nStickDir)
  {
    // A negative index means no direction was chosen and leaves the current selection unchanged.
    if (nStickDir < 0)
      return;

    // A result of 0 or less means the card has no pitch in this slot, so the selection is ignored.
    int nDefaultID = m_Mgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)nStickDir);

		if ( nDefaultID <= 0 )
			return;

    // 예전에 선택된 것이 있으면 취소시킨다
    if (m_PredictSelectNo >= 0)
    {
      // Both the on-screen and the stick versions of the old button are cleared so only one
      // prediction stays checked.
      goControlObject[m_PredictSelectNo].GetComponent<UIToggle>().value = false;
      goStickControlObject[m_PredictSelectNo].GetComponent<UIToggle>().value = false;
    }

    m_PrecdictNo = nDefaultID;
    // This value (expected range 40 to 100) later sets the zone sizes in CalcPitchGaugeZone.
    m_PrecdictValue = (int)m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherPitchValue((BPLAYER_PITCH)nStickDir);
    m_PredictSelectNo = nStickDir;
    m_PredictSelect = true;

    // The index is passed one-based to the pitch-name lookup.
    sprPitchPointPredict.spriteName = _GetPitchName(m_PredictSelectNo + 1);
  }

  /// <summary>
  /// 예상구종 선택을 마치고 릴리즈 존의 크기를 계산합니다
  /// </summary>
  public void PrecdictSelectComplete()
  {
    // The zone rates are recalculated here from the value stored by PrecdictSelect, so the grading
    // thresholds reflect the latest choice.
    m_Mgr.m_HDLHitScene.SetActiveThrowTiming();
    m_PredictSelect = false;
    CalcPitchGaugeZone();

		if(GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
		{
			// In promotion mode the chosen button index is also recorded, and it is -1 if nothing
			// was selected.
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetPatternPitchKind(m_PredictSelectNo);
		}
  }

  /// <summary>
  /// Places a sprite over a 3D point by projecting it through the game camera and back through the
  /// UI camera; objects without a UISprite are not moved.
  /// </summary>
  private void AdjustPredictButton(GameObject control, GameObject camera, Vector3 calcedPos)
  {
    UISprite spr = control.GetComponent<UISprite>();
    Camera cam = camera.camera;

    // 릴리즈 포인트는 왼쪽 상단의 좌표를 갖게한다
    Vector3 worldPos = cam.WorldToScreenPoint(calcedPos);
    Vector3 uiCamWorldPos = m_UICamera.GetComponent<Camera>().ScreenToWorldPoint(worldPos);

    if (spr != null)
    {
      uiCamWorldPos.z = spr.transform.position.z;
      spr.transform.position = uiCamWorldPos;
      Vector3 vOriginPos = spr.transform.position;
      // Shifts right by half the width and down by half the height, so the projected point ends up
      // at the sprite's top-left corner.
      Vector3 vModifyPos = new Vector3(uiCamWorldPos.x + spr.width * 0.5f, uiCamWorldPos.y - spr.height * 0.5f, vOriginPos.z);
      spr.transform.position = vModifyPos;
    }
  }

  /// <summary>
  /// 예상구종 버튼의 선택을 모두 해제합니다
  /// </summary>
  public void ResetPredict()
  {
    // Null entries are skipped, and the stick array is assumed to have an entry at every index
    // where goControlObject does.
    for (int i = 0; i < goControlObject.Length; ++i)
    {
      // 예전에 선택된 것이 있으면 취소시킨다
      if (null != goControlObject[i])
      {
        goControlObject[i].GetComponent<UIToggle>().value = false;
        goStickControlObject[i].GetComponent<UIToggle>().value = false;
      }
    }
  }

  public void ShowPredictGroup(bool bShow)
  {
    goPredictGroup.SetActive(bShow);
  }
  #endregion


  #region _PITCHER_UI_FUNC_
  /// <summary>
  /// Reads and writes the winning-shot toggle directly; IsPerfectPitch is the variant that
  /// tolerates a missing toggle.
  /// </summary>
  public void SetPerfectPitch(bool bPerfect)
  {
    goPerfectButton.GetComponent<UIToggle>().value = bPerfect;
  }

  public bool GetPerfectPitch()
  {
    return goPerfectButton.GetComponent<UIToggle>().value;
  }

  public void SetPitchIndicatorPos(Vector3 vPos)
  {
    m_PitchIndicatorPos = vPos;
  }

  public Vector3 GetPitchIndicatorPos()
  {
    return m_PitchIndicatorPos;
  }

  public void ShowPitchGroup(bool bShow)
  {
    goPitchGroup.SetActive(bShow);
    // Point and gauge are toggled as well as the group, so their own active flags match the
    // group's.
    SetActivePitchPoint(bShow);
    SetActivePitchGauge(bShow);
  }

	/// <summary>
	/// Sets the pitch turn and count.
	/// </summary>
	/// <param name="Turn">Turn.</param>
	/// <param name="Count">Count.</param>
	public void SetPitchTurnAndCount(byte Turn, byte Count)
	{
		goPtichDirGroup.SetActive(true);
		// Turn 0 hides the whole indicator.
		if ( Turn == 0) 
		{
			goPtichDirGroup.SetActive(false);
			return;
		}
		// Turn 1 gives 360 degrees (no rotation), Turn 3 gives 270, so each turn rotates 45
		// degrees clockwise.
		goPtichDirGroup.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 360.0f-45.0f*(Turn-1) );
		for ( int i=0; i<5; ++i )
		{
			// Count 3 lights dots 0 to 2; any Count of 5 or more lights all five.
			goPitchDir[i].SetActive(  Count > i ? true : false);
		}
	}

  public void SetActivePitchPoint(bool bActive)
  {
    goPitchPoint.SetActive(bActive);
  }

  public void SetActivePitchGauge(bool bActive)
  {
    goPitchGauge.SetActive(bActive);
    goPitchGaugeZone_Normal.SetActive(bActive);
    goPitchGaugeZone_Good.SetActive(bActive);
    goPitchGaugeZone_Perfect.SetActive(bActive);
  }

  public void SetActivePitchZoneGroup(bool bShow)
  {
    goPitchZoneGroup.SetActive(bShow);
  }

  public void ShowPitchBallType()
  {
    // With no prediction chosen, the card's default pitch is stored in m_PrecdictNo and used.
    if (m_PrecdictNo == -1)
    {
      m_PrecdictNo =
        GameRule.GetDefaultPicherPitchPos(m_Mgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo());
    }
    int pitchPos = m_PrecdictNo;
    string szIcon = string.Empty;

    // Returns early if the table is missing, if the ID has no entry, or if the entry is null.
    BALLDATA ballData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(pitchPos);

    BPlayerStatePitcherPitchTBL tb = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
    BPlayerStatePitcherPitch bpsp = null;

    if (null == tb)
    {
      return;
    }

    if (false == tb.FindFromTBL((uint)ballData.ID, out bpsp))
    {
      Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + (ballData.ID));
      szIcon = "none";
      return;
    }

    if (null == bpsp)
    {
      return;
    }

    szIcon = "UITexture/" + bpsp.m_Icon + "_blue";
  }

  /// <summary>
  /// Picks a stamina tier and returns the per-tier reduction for one release grade; BAD and any
  /// other grade return 0.
  /// </summary>
  private float GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE pitchRelease)
  {
    float currStamina = m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

    // eRD_MAX serves as the marker for no tier chosen.
    GAME_RULEDATA gameRuleData = GAME_RULEDATA.eRD_MAX;
    // 타점 시작점이 얼마나 시작되서 생성되는가?
    switch (pitchRelease)
    {
      case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
        // Below the 2nd divide gives tier 3, below the 1st divide gives tier 2, otherwise tier 1;
        // the tiers are checked in that order, so the lower divide is tested first.
        if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH3RD;
        }
        else if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH2ND;
        }
        else
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH1ST;
        }
        break;
      case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
        if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH3RD;
        }
        else if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH2ND;
        }
        else
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH1ST;
        }
        break;
      case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
        if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH3RD;
        }
        else if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH2ND;
        }
        else
        {
          gameRuleData = GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH1ST;
        }
        break;
    }
    // CalcPitchGaugeZone multiplies by one minus this value, so a bigger value shrinks that ring.
    return gameRuleData == GAME_RULEDATA.eRD_MAX ? 0.0f : GlobalData.GetLevelManager().m_GameRuleData.GetData(gameRuleData);
  }

  public void OnPitchBallRelease(BPLAYER_PITCH_RELEASE release)
  {
		// The effect is turned off on every release and turned back on only for PERFECT, so it
		// never carries over from an earlier pitch.
		goPerfectEff.SetActive(false);
		goPickerRelease.SetActive(true);	

		switch( release )
    {
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:		uiSprReleaseState.spriteName = "TXT_Ball_BAD";		break;
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:	uiSprReleaseState.spriteName = "TXT_Ball_NORMAL";	break;
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:	uiSprReleaseState.spriteName = "TXT_Ball_GOOD";		break;
			// Only PERFECT also plays the effect.
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
				uiSprReleaseState.spriteName = "TXT_Ball_PERFECT";
				goPerfectEff.SetActive(true);
				break;
		}
  }

  public void CalcPitchGaugeZone()
  {
    // Maps a value of 40 to 0 and 100 to 1; for example 70 gives 0.5. Values under 40 are clamped
    // to 0 here, and Mathf.Lerp clamps anything above 1.
    float fPitchingValue = ((float)m_PrecdictValue - 40.0f) / 60.0f;   // 정규화 값으로 바꿔준다
    if (fPitchingValue <= 0.0f)
      fPitchingValue = 0.0f;

    float f100High = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_100);
    float f40High = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_40);

    // Each ring size is interpolated between its 40 and 100 rule values, then reduced by the
    // stamina factor; for example a size of 0.2 with a factor of 0.25 gives a rate of 0.15.
    float fSizeHigh = Mathf.Lerp(f40High, f100High, fPitchingValue);
    m_fPitchGaugeZone_PerfectRate = fSizeHigh * (1.0f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT));

    float f100Good = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_100);
    float f40Good = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_40);

    float fSizeGood = Mathf.Lerp(f40Good, f100Good, fPitchingValue);
    m_fPitchGaugeZone_GoodRate = fSizeGood * (1.0f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD));

    float f100Norm = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_100);
    float f40Norm = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_40);

    float fSizeNorm = Mathf.Lerp(f40Norm, f100Norm, fPitchingValue);
    m_fPitchGaugeZone_NormalRate = fSizeNorm * (1.0f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL));
  }

	/// <summary>
	/// 릴리즈 존을 켜거나 끕니다.
	/// </summary>
	/// <param name="bOn">If set to <c>true</c> b on.</param>
  // 오브젝트 Destroy 대신 위치 이동으로 릴리즈 존을 숨긴다 ( 퍼포먼스 이슈 )
  public void OnOnffPitchZone(bool bOn)
  {
    // Moving the zone far off screen hides it while leaving it active; passing true puts it back
    // at m_PitchZoneOrigPos.
    if (bOn)
      goPitcherZone.transform.position = m_PitchZoneOrigPos;
    else
      goPitcherZone.transform.position = new Vector3(10000.0f, 0, 0);
  }


	/// <summary>
	/// 투구 결과 UI를 껏다 켬
	/// </summary>
	/// <param name="bOff">If set to <c>true</c> b off.</param>
	public void OnOffPitchBallResult(bool bOff)
	{
    // Passing true shows the result of the current ball: its speed, and its type sprite if the
    // table has an entry. Passing false hides the release message and the ball group.
    int ball_speed = 0;
    String strBallTypeTexture = string.Empty;
    bool bNonPitchName = true;

		if ( bOff ) 
		{
      BALLDATA pitchData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(m_Mgr.m_HDLHitScene.GetCurrBallTypeID());
      GetBallSpeed(pitchData, out ball_speed);

      BPlayerStatePitcherPitchTBL tb = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
      BPlayerStatePitcherPitch bpsp = null;

      if (null == tb)
      {
        return;
      }

      // A missing or null entry leaves bNonPitchName true, so the ball group is hidden, but the
      // zone ball is still added.
      if (false == tb.FindFromTBL((uint)pitchData.ID, out bpsp))
      {
        Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + (pitchData.ID));
      }
      else if( null != bpsp )
      {
        bNonPitchName = false;
        strBallTypeTexture = _GetPitchName(bpsp.m_Type);
      }

			//구종 궤적 표시...(관중석까지 표시됨....-_-;)
			AddPitchZoneBall(false);
		}
		else // UI에서 꺼졌을 때
		{
			OffRelease();
    }
    
    // This is not reached when the table itself is missing, because that case returns earlier.
    goBallGroup.SetActive(!bNonPitchName);
    if (!bNonPitchName)
    {
      uiSprBallType.spriteName = strBallTypeTexture;
      uiSprBallType.enabled = true;

			uiLabelBallSpeed.text = string.Format("{0}{1}[-]km/h", Utility.GetBallSpeedColor( ball_speed ), (ball_speed));
    }
	}

	public void OffRelease()
	{
		// Goes through the manager's PitcherUI reference instead of this instance.
		m_Mgr.m_SceneUI.PitcherUI.goPickerRelease.SetActive(false);
	}

	public void OnOffPitcherGUI(bool bOff)
	{
		goPitcherZone.SetActive(bOff);
	}

	/// <summary>
	/// 구종 버튼 활성화/비활성화
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="bActive">If set to <c>true</c> b active.</param>
	public void SetActivePredictButton(int index, bool bActive)
	{
    // One index switches the on-screen and the stick button for the same pitch together.
    GameUI.SetActiveControl(goControlObject[index], bActive);
    GameUI.SetActiveControl(goStickControlObject[index], bActive);
	}

  public void ApplyPlayerDataToPredictGroup(PlayerCard pData, BPlayerCardBaseInfo pBase)
  {
    GameUI.ApplyPlayerDataToPredictGroup(pData, pBase, goControlObject, uilabelControlGrade);
    // The stick group has no grade labels, so null is passed for them.
    GameUI.ApplyPlayerDataToPredictGroup(pData, pBase, goStickControlObject, null);
  }

	public void UpdatePitchPoint(ushort pitcherControl, Vector3 world3DPos)
  {
    float fScaleX = m_PitchGaugeWidth * 2.0f / m_pitchPointOrigWidth;
    float fScaleZ = m_PitchGaugeHeight * 2.0f / m_pitchPointOrigHeight;

		// The release point marker is drawn at its original sprite size.
		goPitchPoint.transform.localScale = Vector3.one;
  }

  /// <summary>
  /// Zones are nested, so the smallest rate (Perfect) is checked first. If CalcPitchGaugeZone has
  /// not run, every rate is 0 and every value grades BAD.
  /// </summary>
  private BPLAYER_PITCH_RELEASE GetPitchRelease(float pitchValue)
  {
    if (pitchValue < m_fPitchGaugeZone_PerfectRate)
      return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
    else if (pitchValue < m_fPitchGaugeZone_GoodRate)
      return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
    else if (pitchValue < m_fPitchGaugeZone_NormalRate)
      return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
    return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
  }

  /// <summary>
  /// Uses the same stamina tiers as GetPitchReleaseValuebyStrength, but returns ball-quality rule
  /// values.
  /// </summary>
  private float CalcPitchTime()
  {
    float currStamina = m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

    if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
      return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD);
    else if (currStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
      return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND);
    else
      return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST);
  }

  /// <summary>
  /// Converts elapsed time into a repeating gauge value and returns its grade; the value is also
  /// kept in m_fPitchGaugeScaleValue for drawing.
  /// </summary>
  public BPLAYER_PITCH_RELEASE UpdatePitchGauge(float fTime)
  {
		Camera gameCamera = GlobalData.g_LODObject.camera;

    // Control is mapped so that 40 gives 0 and 150 gives 1; for example 95 gives 0.5.
    float fControl = (float)(m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl()-40)/110.0f;

    float f100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_100);
    float f40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_40);
    float fControlRate = Mathf.Lerp(f40, f100, fControl);

    // fWait1 is the control rate times the pitch time of the current pitcher.
    float fWait1 = fControlRate * GameRule.CalcPitchTime(m_Mgr.m_HDLHitScene.m_PlayerPitcher);

    AIPlayerManager AIPMgr = m_Mgr.m_HDLHitScene.m_HDLSceneManager.GetAIPlayerManager();
	  float fSpirits = (float)(m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.CommonSpirits() - 40.0f) / 110.0f;
    float fSpirits100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100);
    float fSpirits40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40);
    // More runners on base add wait time in proportion to the runner count, scaled by spirit (40
    // to 150 mapped to 0 to 1), then by the control rate.
    float fWait2 = Mathf.Lerp(fSpirits40, fSpirits100, fSpirits) * AIPMgr.GetBaseRunnerCount();
    fWait2 *= fControlRate;

    // The cycle length T is what remains of the control rate after both waits.
    float fWaitTotalTime = fControlRate - fWait1 - fWait2;

		// w is the position within the current cycle, from 0 up to T.
		float fWaitTime2 = fTime % fWaitTotalTime;
		float fTempTime1 = fWaitTotalTime * 0.1f;																// 최대 10% 대기 시간의 
    // This works out to 0.05·T², and fWaitApplyTime2 below to 0.05·w², so the gauge eases along a
    // quadratic curve.
    float fWaitApplyTime1 = (fTempTime1/2.0f)* fWaitTotalTime;  // 절반의 시간 치를 가져온다

    float fTempTime2 = fWaitTime2 * 0.1f;
    float fWaitApplyTime2 = (fTempTime2 / 2.0f)*fWaitTime2;		// 한바퀴 도는 시간에 비례계산
    m_fPitchGaugeScaleValue = 0.0f;

    // The turning point is 0.03·T², reached when w is about 0.775·T.
    float fTurnTime = fWaitApplyTime1 * 0.6f;
		// Shrinking phase: for example with T 2 and w 1, 0.05 against 0.12 gives a value of about
		// 0.583.
		if ( fWaitApplyTime2 < fTurnTime )  // 줄어드는 시간
    {
      m_fPitchGaugeScaleValue = 1.0f - (fWaitApplyTime2 / fTurnTime);
    }
    else  // 늘어나는 시간
    {
      // Growing phase: with T 2 and w 1.8, (0.162 − 0.12)/0.12 gives 0.35; the value peaks near
      // 0.667 at the end of the cycle, then wraps back to 1.
      fWaitApplyTime2 -= fTurnTime;
      m_fPitchGaugeScaleValue = fWaitApplyTime2 / fTurnTime;
    }

    // In winning-shot mode the value is pinned to 0, the centre of the smallest ring.
    if( m_Mgr.m_HDLHitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER &&
      m_Mgr.m_HDLHitScene.m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT )
    {
      m_fPitchGaugeScaleValue = 0.0f;
    }

    // The value is graded against the rates set by CalcPitchGaugeZone.
    return GetPitchRelease(m_fPitchGaugeScaleValue);
  }

  public void UpdatePitchGaugeScale(float fPitchGaugeScaleValue)
  {
    float fPitcherSizeMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
    // Uses the same W + W·SizeMax·value formula as the rings, so the gauge lines up with a ring
    // exactly when its value equals that ring's rate.
    float fsizeWidth = m_PitchGaugeWidth + m_PitchGaugeWidth* fPitcherSizeMax * fPitchGaugeScaleValue;
    float fsizeHeight = m_PitchGaugeWidth + m_PitchGaugeWidth * fPitcherSizeMax * fPitchGaugeScaleValue;

	  Camera gameCamera = m_Mgr.m_HDLHitScene.m_CameraManager.GetCamera().camera;
    Vector3 worldPos = gameCamera.WorldToScreenPoint(m_PitchIndicatorPos);
    Vector3 uiCamWorldPos = m_UICamera.GetComponent<Camera>().ScreenToWorldPoint(worldPos);

    // The group follows the 3D point stored by SetPitchIndicatorPos, projected into the UI.
    goPitchGroup.transform.position = new Vector3(uiCamWorldPos.x, uiCamWorldPos.y, 0);

    goPitchGauge.transform.localScale = new Vector3( fsizeWidth/ m_pitchGaugeOrigWidth, fsizeHeight / m_pitchGaugeOrigHeight, 0);
  }
  #endregion

  #region _REFACTORY_
  public Vector3 GetPitchGaugeSize()
  {
    // Returns the scale ratios set by AdjustPitcherGauge or UpdatePitchGaugeScale, not a pixel
    // size.
    return goPitchGauge.transform.localScale;
  }

  public void ShowGameUI(bool bShow)
  {
    goPitchZoneGroup.SetActive(bShow);
    goStickPredictGroup.SetActive(bShow);

    ShowPitchGroup(bShow);
    ShowPredictGroup(bShow);
  }

  public void ShowPlayType(bool bShow)
  {
    this.gameObject.SetActive(bShow);

    // The batter and pitcher zones are always set opposite to each other.
    goBatterZone.SetActive(!bShow);
    goPitcherZone.SetActive(bShow);

    ShowPerfectButton(bShow);

    OnOffPitcherGUI(bShow);
  }
  #endregion

	public void SetEnableBaseButton( E_BASE_TYPE eType, bool bEnable )
	{
		HDLSceneManager Mgr = GlobalData.GetGameManager() as HDLSceneManager;

		if ( goBaseButton != null )
		{
			// Total means every base button, including home.
			if ( eType == E_BASE_TYPE.Total )
			{
				for ( int i = 0; i < goBaseButton.Length; ++i )
				{
					goBaseButton[i].GetComponent<BoxCollider>().enabled = bEnable;

					// Enabling also resets the button to its Normal state, so its look matches its
					// enabled collider.
					if (bEnable == true)
					{
						UIButton button = goBaseButton[i].GetComponent<UIButton>();
						if (null != button)
						{
							button.SetState(UIButtonColor.State.Normal, true);
						}
					}

				}
			}
			else
			{
				goBaseButton[(int)eType].GetComponent<BoxCollider>().enabled = bEnable;
				goBaseButton[(int)eType].GetComponent<BoxCollider>().enabled = bEnable;

				if (bEnable == true) 
				{
					UIButton button = goBaseButton[(int)eType].GetComponent<UIButton>();
					if (null != button)
					{
						button.SetState(UIButtonColor.State.Normal, true);
					}
				}
				
			}
		}
	}

  public void SetLStickTexture(eRSTICK_TYPE rsType)
  {
    // The stick prediction buttons are visible only in the pitch-select stick mode.
    goStickPredictGroup.SetActive(rsType == eRSTICK_TYPE.eRT_PITCHING_SELECT ? true : false);
  }

  public void ShowPerfectButton(bool bShow)
  {
    goPerfectButton.SetActive(bShow);
  }

  public void SetEnablePerfectButton()
  {
    ShowPerfectButton(m_Mgr.m_HDLHitScene.m_PlayerPitcher.IsEnableWinningShot());
  }

  public bool IsPerfectPitch()
  {
    // Returns false if the button has no toggle.
    UIToggle obj = goPerfectButton.GetComponent<UIToggle>();

    if (null != obj)
      return obj.value;

    return false;
  }

  public void UpdateDefenceFormation()
  {
    FormationData targetData;

    // If no shift data matches the defence's shift ID, the label keeps its old text.
    if (GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(m_Mgr.m_AIPlayerManager.m_DefenseTeam.GetDefenseShiftID(), out targetData))
    {
      uiLabelFormation.text = targetData.m_Name;
    }
  }

  /// <summary>
  /// 완벽투구 버튼 활성/비활성
  /// </summary>
  public void OnPerfectButton()
  {
    // Ignored in tutorial mode and when there is no manager.
    if (null == m_Mgr || GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
      return;

    if (m_Mgr.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
    {
      // With the toggle on, the pitcher mode becomes winning-shot and the gauge is hidden, and
      // UpdatePitchGauge then pins its value to 0; with it off, normal mode returns and the gauge
      // is shown.
      if (IsPerfectPitch())
      {
        m_Mgr.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT);
        SetActivePitchGauge(false);
      }
      else
      {
        m_Mgr.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);
        SetActivePitchGauge(true);
      }
    }
  }
	// 루상 홈+[1B] Play
  public void On1BButton()
  {
    // Each base button forwards to the manager only when one is set.
    if (null != m_Mgr)
      m_Mgr.On1BButton();
  }
  
	// 루상 홈+[2B] Play
  public void On2BButton()
  {
    if (null != m_Mgr)
      m_Mgr.On2BButton();
  }

	// 루상 홈+[3B] Play
  public void On3BButton()
  {
    if (null != m_Mgr)
      m_Mgr.On3BButton();
  }

	// 루상 홈+[HB] Play
  public void OnHomeButton()
  {
    if (null != m_Mgr)
      m_Mgr.OnHomeButton();
  }

  /// <summary>
  /// 수비시프트 바꾸기
  /// </summary>
  public void OnChangeFormation()
  {
    // During the tutorial's pitch-off throw step, the formation window stays closed.
    if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
    {
      if(m_Mgr.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW)
        return;
    }

    m_Mgr.m_SceneUI.Formation.ShowWindow(true);
  }
}
