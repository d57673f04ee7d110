/*
 * Drives the batter-side HUD. Initialize finds each widget by its scene object name, and the other
 * methods toggle groups, move the hit indicator and bat, and pass button presses on to the scene
 * manager. Initialize must run before the other calls, because it fills the fields they use. The
 * auto-contact toggle is saved to the stored config and also drives the stick UI. Every
 * steal-button change ends by disabling the base buttons. In tutorial mode, some clicks also
 * change the time scale and the tutorial step.
 */
using UnityEngine;

public class HDLSceneBatterUI : HDLSceneRoleUIBase
{
	
	public GameObject goHitGroup;

	public GameObject goBat;
	public GameObject goContactBox;
	public GameObject goPredictCourse;
    
	public GameObject goAutoContactGroup;
	public GameObject goAutoContact;
    
	public GameObject goBaseRunnerGroup;
    public GameObject goAllBackButton;
    public GameObject goAllRunButton;
	public GameObject goBaseGroup;
	public GameObject[] goBaseButton;
	public GameObject goBaseFrame;
	public GameObject goStealButtonGroup;
	public GameObject[] goStealBase;
	public GameObject goRunGroup;
	public GameObject goStealFrame;

	public GameObject goBRPlayBtnGroup;
	public GameObject goBuntButton;
	public GameObject goLeadButton;

	public UISprite LeadChangeBtn_Text;
	private UISprite	uiSprBatterState;

	public bool m_IsHit = false;

	/// <summary>
	/// GameObject.Find returns only active objects, so each named object must be active and named
	/// exactly as written when this runs.
	/// </summary>
	override public void Initialize(HDLSceneManager mgr, UICamera camera)
	{
		base.Initialize(mgr, camera);

		goPitcherZone.SetActive(false);
		goHitGroup = GameObject.Find("UIHitGroup");
		goContactBox = GameObject.Find("ContactBox");
		goBat = GameObject.Find("BatterIndicator");
		goPredictCourse = GameObject.Find("PredictCourse");

		goAutoContact = GameObject.Find("PlayAutoContactButton");
        goBaseRunnerGroup = GameObject.Find("BaseRunner");
		goAutoContactGroup = GameObject.Find("AutoContact");
        goAllBackButton = GameObject.Find("AllRunBack");
        goAllRunButton = GameObject.Find("AllRun");
		goBaseGroup = GameObject.Find("BaseButton");
		goStealButtonGroup = GameObject.Find("StealGroup");
		goRunGroup = GameObject.Find("RunGroup");
		goBRPlayBtnGroup = GameObject.Find("PlayButton(BR)");
		goBuntButton = GameObject.Find("BuntButton");
		goLeadButton = GameObject.Find("LeadChangeBtn");
		LeadChangeBtn_Text = GameObject.Find("LeadChangeBtn_Text").GetComponent<UISprite>();
		
		goBaseFrame = GameObject.Find("RunBaseFrame");
		goStealFrame = GameObject.Find("StealBaseFrame");
		
        // Methods that take E_BASE_TYPE index these arrays by its integer value, so the order 1B,
        // 2B, 3B, home must match that enum.
        goBaseButton = new GameObject[4];
		goBaseButton[0] = GameObject.Find("1BButton");
		goBaseButton[1] = GameObject.Find("2BButton");
		goBaseButton[2] = GameObject.Find("3BButton");
		goBaseButton[3] = GameObject.Find("HBButton");
		
		goStealBase = new GameObject[4];
		goStealBase[0] = GameObject.Find("StealRun1BButton");
		goStealBase[1] = GameObject.Find("StealRun2BButton");
		goStealBase[2] = GameObject.Find("StealRun3BButton");
		goStealBase[3] = GameObject.Find("StealRunHBButton");

		// Index 0 is skipped, so the first-base steal toggle keeps its own setting while the
		// others may all be off at once.
		for(int i = 1; i < goStealBase.Length; ++i)
			goStealBase[i].GetComponent<UIToggle>().optionCanBeNone = true;

		uiSprBatterState = GameObject.Find("spr_BatterState").GetComponent<UISprite>();
		uiSprBatterState.gameObject.SetActive( false );
	}

	public void SetContactBoxSize(float fSize)
	{
		// The size is clamped to 0.5 and then doubled, so the scale tops out at 1. For example,
		// 0.3 gives 0.6 and 0.8 gives 1.0.
		fSize = Mathf.Min(fSize, 0.5f);
		Vector3 vScale = new Vector3(fSize, fSize, 0);
		goContactBox.transform.localScale = vScale * 2.0f;
	}
	
	public void RedPickerLeftRightChange(bool bLeft)
	{
		// Left turns the bat 180 degrees about Y; right resets the rotation to zero.
		Vector3 vBatPos = bLeft ? new Vector3(0.0f, 180.0f, 0.0f) : new Vector3(0.0f, 0.0f, 0.0f);
		goBat.transform.localRotation = Quaternion.Euler( vBatPos );
	}

	public void SetBattingBoxPos(Vector3 Pos)
	{
		// The hit indicator keeps the UI position, while the contact box and bat are placed at the
		// world position GetUIToWorldPos derives from it.
		goHitIndicator.transform.position = Pos;
		goContactBox.transform.position = GetUIToWorldPos( Pos );
		goBat.transform.position = GetUIToWorldPos( Pos );
	}

	public void AdjustUI2Camera()
	{
		// Without a scene manager nothing is adjusted, even in Hit mode.
		if (null == m_Mgr) return;

        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Hit)
        {
            // Because this is a direct cast, Hit mode needs the game manager to be an
            // HLSceneManager.
            HLSceneManager cGameMGR = (HLSceneManager)GlobalData.GetGameManager();
            if (null != cGameMGR)
            {
                m_StickUI.AdjustContactBox(Vector2.zero, true);
                GameUI.AdjustStrikeZoneUI(goBatterZone, cGameMGR.m_MainCamera.gameObject);
            }
        }
        else
        {
            // Other modes fit the pitcher zone to the pitch camera and the batter zone to the
            // scene camera, then refresh the prediction data.
            GameUI.AdjustStrikeZoneUI(goPitcherZone, m_Mgr.m_HDLHitScene.m_CameraManager.GetPitchCameraObj());
            m_StickUI.AdjustContactBox(Vector2.zero, true);

            GameUI.AdjustStrikeZoneUI(goBatterZone, m_Mgr.m_HDLHitScene.m_CameraManager.GetCamera());

            m_Mgr.m_HDLHitScene.ApplyPlayerDataToPredictGroup();
        }
	}

	public void ShowGameUI(bool bShow)
	{
		SetActiveBattingArea(bShow);
		ShowBaseRunButton(bShow);
		ShowBaseStealButton(bShow);
		ShowBuntButton(bShow);
		ShowAutoContactButton(bShow);
		ShowBaseButton(bShow);
        ShowAllBaseRunButton(bShow);
	}

	/// <summary>
	/// Showing the batter view hides the pitcher zone and the predicted course, and hiding it does
	/// the reverse. Unlike ShowGameUI, it leaves the steal group and the all-run group as they are.
	/// </summary>
	public void ShowPlayType(bool bShow)
	{
		gameObject.SetActive(bShow);
		goBatterZone.SetActive(bShow);
		goBaseFrame.SetActive(bShow);
		ShowBaseRunButton(bShow);
		ShowBaseButton(bShow);
		ShowBuntButton(bShow);
		ShowAutoContactButton(bShow);
		SetActiveBattingArea(bShow);

		goPitcherZone.SetActive( !bShow );
		SetActivePredictCourse( !bShow );

	}

	public void OnOffBatterSZone(bool bOff)
	{
		goBatterZone.SetActive(bOff);
		SetActivePredictCourse(false);
	}

	public void SetActivePredictCourse(bool bActive)
	{
		goPredictCourse.SetActive(bActive);
	}

	public void SetActiveBattingArea(bool bActive)
	{
		goBat.SetActive(bActive);
		goHitIndicator.SetActive(bActive);
	}

	public void SetActiveBattingBox(bool bActive)
	{
		goContactBox.SetActive(bActive);
	}

    public void ShowAllBaseRunButton(bool bShow)
    {
        goBaseRunnerGroup.SetActive(bShow);
        // Showing re-enables every base button collider and resets its look; hiding disables them
        // all.
        SetEnableBaseButton(E_BASE_TYPE.Total, bShow);
    }

	public void ShowBaseRunButton(bool bShow)
	{
		goRunGroup.SetActive(bShow);
	}

	public void ShowBaseStealButton(bool bShow)
	{
		goStealButtonGroup.SetActive(bShow);

		// Showing clears every steal toggle except the first-base one.
		if(bShow)
		{
			for(int i = 1; i < goStealBase.Length; ++i)
			{
				goStealBase[i].GetComponent<UIToggle>().value = false;
			}
		}
	}

	public void SetEnableStealRunButton(E_BASE_TYPE eType, bool bEnable)
	{
		if(goStealBase == null)
			return;

		// Total covers all four entries, including index 0, and keeps each toggle's value. The
		// single-base path below clears the toggle when disabling.
		if(eType == E_BASE_TYPE.Total)
		{
			for(int i = 0; i < goStealBase.Length; ++i)
			{
				if(null != goStealBase[i])
				{
					goStealBase[i].GetComponent<BoxCollider>().enabled = bEnable;

					UIToggle uiToggle = goStealBase[i].GetComponent<UIToggle>();
					if (null != uiToggle)
					{
						UISprite uiSprite = uiToggle.gameObject.GetComponent<UISprite>();
						if (null != uiSprite)
						{
							// Selected toggles draw at full alpha and unselected ones at half.
							uiSprite.alpha = uiToggle.value ? 1.0f : 0.5f;
						}
					}

					goStealBase[i].SetActive(bEnable);
					goStealFrame.SetActive(bEnable);
				}
				
			}
		}
		else if (null != goStealBase[(int)eType])
		{
			goStealBase[(int)eType].GetComponent<BoxCollider>().enabled = bEnable;

			UIToggle uiToggle = goStealBase[(int)eType].GetComponent<UIToggle>();
			if (null != uiToggle)
			{
				if (!bEnable) uiToggle.value = false;

				UISprite uiSprite = uiToggle.gameObject.GetComponent<UISprite>();
				if (null != uiSprite)
				{
					uiSprite.alpha = uiToggle.value ? 1.0f : 0.5f;
				}
			}

			goStealBase[(int)eType].SetActive(bEnable);					
		}

		// Every steal change ends by disabling all base button colliders, so base input stays off
		// until SetEnableBaseButton turns it back on.
		SetEnableBaseButton(E_BASE_TYPE.Total, false);
	}

	public void ShowBaseButton(bool bShow)
	{
		if(goBaseGroup == null)
			return;

		goBaseGroup.SetActive(bShow);
	}

    public void SetEnableBaseButton(E_BASE_TYPE eType, bool bEnable)
    {
        HDLSceneManager cGameMGR = GlobalData.GetGameManager() as HDLSceneManager;

		if (goBaseButton != null)
        {
            if (eType == E_BASE_TYPE.Total)
            {
                for (int i = 0; i < goBaseButton.Length; ++i)
                {
					goBaseButton[i].GetComponent<BoxCollider>().enabled = bEnable;
					
					if(bEnable)
					{
						UIButton btn = goBaseButton[i].GetComponent<UIButton>();
						if(null != btn)
						{
							// Enabling forces the normal state at once, so a button left pressed
							// or disabled looks ready.
							btn.SetState(UIButtonColor.State.Normal, true);
						}
					}                    
                }
            }
            else
            {
				goBaseButton[(int)eType].GetComponent<BoxCollider>().enabled = bEnable;
				goBaseButton[(int)eType].GetComponent<BoxCollider>().enabled = bEnable;
				if(bEnable)
				{
					UIButton btn = goBaseButton[(int)eType].GetComponent<UIButton>();
					if(null != btn)
					{
						btn.SetState(UIButtonColor.State.Normal, true);
					}
				}
			}
		}
	}
	
	public void ShowBuntButton(bool bShow)
	{
		goBuntButton.SetActive(bShow);
	}
	
	public void ShowAutoContactButton(bool bShow)
	{
		goAutoContactGroup.SetActive(bShow);
	}

	public void CheckAutoContactButton()
	{
		// With auto contact on, the left stick is hidden.
		m_StickUI.SetActiveLStick(!GetPlayAutoContactButton());
	}

    public bool GetPlayAutoContactButton()
    {
        UIToggle cToggle = goAutoContact.GetComponent<UIToggle>();

        if (null != cToggle)
        {
            return cToggle.value;
        }
        // A missing toggle component counts as auto contact off.
        return false;
    }

	public void SetLeadChangeBtnLevel(int Level)
	{
		// The level picks the sprite by suffix; for example, 2 gives TXT_Btn_LeadX2, which must
		// exist in the atlas.
		LeadChangeBtn_Text.spriteName =  "TXT_Btn_LeadX" + Level.ToString();
	}
	
	public void SetShowLeadChangeBtn(bool show)
	{
		goLeadButton.SetActive(show);
		LeadChangeBtn_Text.gameObject.SetActive(show);
	}

	public void OnOffBatterGUI( bool bOff )
	{
		goBatterZone.SetActive(bOff);
		SetActiveBattingArea(false);
		SetActiveBattingBox(false);
	}

	public void OnOffHitGauge( bool bOff, bool isHit, int nBallID )
	{
		// Ball data is loaded only when bOff is true. Otherwise the ball group stays hidden and
		// the swing-state sprite is hidden as well.
		bool bNotBallData = true;

		int iSpeed = 0;
		string sTypeImgName = string.Empty;
		
		if(bOff == true)
		{
			BALLDATA sData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(nBallID);
			GetBallSpeed(sData, out iSpeed);

			BPlayerStatePitcherPitchTBL pPlayerPitchTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
			BPlayerStatePitcherPitch rPlayerPitch = null;
			
			// A missing table row logs an error and returns early, leaving the ball group, the
			// labels and m_IsHit unchanged.
			if(false == pPlayerPitchTbl.FindFromTBL((uint)sData.ID, out rPlayerPitch))
			{
				Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + sData.ID);
				return;
			}
			
			bNotBallData = false;
			sTypeImgName = _GetPitchName(rPlayerPitch.m_Type);
		}

		goBallGroup.SetActive(!bNotBallData);

		if (bNotBallData == false)
		{
			uiSprBallType.spriteName = sTypeImgName;
			uiSprBallType.enabled = true;
			// The speed is prefixed with a colour code from Utility, and the NGUI [-] tag ends
			// that colour before the unit.
			uiLabelBallSpeed.text = string.Format("{0}{1}[-]km/h", Utility.GetBallSpeedColor(iSpeed), iSpeed);
		}
		m_IsHit = isHit;

		if (!bOff)
		{
			uiSprBatterState.gameObject.SetActive(false);
		}
	}

	public void SetActiveLStick(bool bActive)
	{
		m_StickUI.SetActiveLStick(bActive);

		bool bLHitIndicatorPress = false;

		// With no manager, the batter play type is assumed.
		bool bBatterPlatType = null != m_Mgr ? m_Mgr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER : true;

		if (bActive == true && bBatterPlatType == true && GetPlayAutoContactButton())
		{
			bLHitIndicatorPress = true;
		}
	}

	public Vector2 GetHitIndicatorPosition()
	{
		return (Vector2)goHitIndicator.transform.position;
	}

	public void SetHitIndicatorPosition(Vector2 pos)
	{
		// Only X and Y change, so the indicator keeps its Z, and the bat follows in world space.
		Vector3 vPos = goHitIndicator.transform.position;
		vPos.x = pos.x;
		vPos.y = pos.y;

		goHitIndicator.transform.position = vPos;
		goBat.transform.position = GetUIToWorldPos(vPos);
	}

	public void ShowHitGroup(bool bShow)
	{
		goHitGroup.SetActive(bShow);
		
		goBat.SetActive(bShow);
		goContactBox.SetActive(bShow);
		goPredictCourse.SetActive(bShow);
		goAutoContactGroup.SetActive(bShow);
	}

	public void ShowBatterSwingState( bool bShow, string szState = "" )
	{
		uiSprBatterState.spriteName = szState;
		uiSprBatterState.MakePixelPerfect();
		// The sprite shows only in the batter play type; m_Mgr must be set here because it is read
		// without a check.
		uiSprBatterState.gameObject.SetActive( m_Mgr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && bShow );
	}

	public void OnClickAutoContact(UIToggle toggle)
	{
		// The choice is stored in the config as 1 or 0 and saved before it is applied.
		GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking = toggle.value ? 1 : 0;
		GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();

		SetAutoContact(toggle.value);
		// During the tutorial's auto-contact button step, the tap resumes play at a time scale of
		// 1.25 and moves on to the auto-contact hit step.
		if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_Mgr.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_BUTTON)
		{
			Time.timeScale = 1.25f;
			m_Mgr.m_bTutorialPause = false;
			m_Mgr.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT);
		}
	}

	public void SetAutoContact(bool bState)
	{
		// The stick changes only in the batter play type, or when there is no manager.
		if (null != m_Mgr && m_Mgr.m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER)
			return;

		// Auto contact hides the left stick, locks the hit indicator and recentres the stick;
		// turning it off shows and unlocks them.
		m_StickUI.SetActiveLStick( !bState );
		m_StickUI.SetHitIndicatorLock( bState );
		if( bState )
			m_StickUI.LStickCenterPosition();
	}

	public void OnClickAllBackBase()
	{
		if (null != m_Mgr)
		{
			m_Mgr.m_HDLHitScene.OnAllBackBaseRunButton();
		}
	}

	public void OnClickAllRunBase()
	{
		if (null != m_Mgr)
		{
			m_Mgr.m_HDLHitScene.OnAllNextBaseRunButton();
			// In the tutorial, this resumes play at a time scale of 1.25 and swaps the step
			// panels, hiding goStepUI[2] and showing goStepUIEx[1].
			if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
			{
				m_Mgr.m_bTutorialPause = false;
				Time.timeScale = 1.25f;
				m_Mgr.m_TutorialInGame.m_SceneUI.goStepUI[2].SetActive(false);
				m_Mgr.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(true);
			}
		}
	}

	public void On1BButton()
	{
		if (null != m_Mgr)
		{
			m_Mgr.On1BButton();
		}
	}
	public void On2BButton()
	{
		if (null != m_Mgr)
		{
			m_Mgr.On2BButton();
		}
	}
	public void On3BButton()
	{
		if (null != m_Mgr)
		{
			m_Mgr.On3BButton();
		}
	}

	public void On1BReturnButton()
	{
		if (null != m_Mgr)
		{
			m_Mgr.OnReturn1BButton();
		}
	}

	public void On2BReturnButton()
	{
		if (null != m_Mgr)
		{
			m_Mgr.OnReturn2BButton();
		}
	}
	public void OnReturn3BButton()
	{
		if (null != m_Mgr)
		{
			m_Mgr.OnReturn3BButton();
		}
	}

	public void OnClickHome()
	{
		if (null != m_Mgr)
		{
			m_Mgr.OnHomeButton();
		}
	}

	public void OnPressBunt(UISprite img)
	{
		if (null != m_Mgr)
		{
			// While bunt is held the image is drawn at half alpha and the AI bunt runs; release
			// restores full alpha and ends it.
			img.alpha = 0.5f;
			m_Mgr.m_HDLHitScene.OnStartBuntAI();
		}
	}

	public void OnReleaseBunt(UISprite img)
	{
		if (null != m_Mgr)
		{
			img.alpha = 1.0f;
			m_Mgr.m_HDLHitScene.OnEndBuntAI();
		}
	}
	
	public void OnLeadChangeBtn()
	{
		if (null != m_Mgr)
		{
			m_Mgr.OnLeadChangeBtn();
		}	
	}

	void OnDrawGizmos()
	{
		if(GlobalData.GetLevelManager() != null)
		{
			Vector3 vPos = goHitIndicator.transform.position;
			Vector2 vPos2D = new Vector2(vPos.x, vPos.y);
			float fData = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
			// Draws two squares centred on the hit indicator: red for the contact-box maximum and
			// green for the extended maximum. Each side equals the config value, so 0.4 at the
			// origin spans -0.2 to 0.2.
			Vector2 vSize = new Vector2(vPos2D.x - (fData / 2), vPos2D.y + (fData / 2));
			Vector2 vSize2 = new Vector2(vPos2D.x + (fData / 2), vPos2D.y - (fData / 2));
			Gizmos.color = Color.red;
			Gizmos.DrawLine(new Vector3(vSize.x, vSize.y, 0), new Vector3(vSize2.x, vSize.y, 0));
			Gizmos.DrawLine(new Vector3(vSize.x, vSize.y, 0), new Vector3(vSize.x, vSize2.y, 0));
			Gizmos.DrawLine(new Vector3(vSize.x, vSize2.y, 0), new Vector3(vSize2.x, vSize2.y, 0));
			Gizmos.DrawLine(new Vector3(vSize2.x, vSize.y, 0), new Vector3(vSize2.x, vSize2.y, 0));

			fData = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
			vSize = new Vector2(vPos2D.x - (fData / 2), vPos2D.y + (fData / 2));
			vSize2 = new Vector2(vPos2D.x + (fData / 2), vPos2D.y - (fData / 2));
			Gizmos.color = Color.green;
			Gizmos.DrawLine(new Vector3(vSize.x, vSize.y, 0), new Vector3(vSize2.x, vSize.y, 0));
			Gizmos.DrawLine(new Vector3(vSize.x, vSize.y, 0), new Vector3(vSize.x, vSize2.y, 0));
			Gizmos.DrawLine(new Vector3(vSize.x, vSize2.y, 0), new Vector3(vSize2.x, vSize2.y, 0));
			Gizmos.DrawLine(new Vector3(vSize2.x, vSize.y, 0), new Vector3(vSize2.x, vSize2.y, 0));
		}
	}
}
