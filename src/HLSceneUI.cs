/*
 * Runs the on-screen layer of the hitting scene. It builds each panel from a Resources prefab on
 * first use, parents it under the "CenterUI" object and keeps it in a field. It shows score,
 * mission and chance readouts, runs the throw countdown and the timers for the result effects each
 * frame, and turns menu buttons into scene-state changes on the shared HLSceneManager. Initialize
 * must run before the picker, countdown and position methods, because it finds the UICamera and
 * the picker objects they use. Update reads m_Mgr.m_bPause: a timing-miss effect sets it, and when
 * that effect expires play resumes at scene state 5.
 */
using UnityEngine;

public class HLSceneUI : MonoBehaviour
{
	public HLSceneManager					m_Mgr;

	HDLSceneBatterUI						m_BatterUI;
	/// <summary>
	/// Builds the batter panel on first access at unit scale and origin under CenterUI, and links
	/// its right-joystick press and release to OnPressRJoyStck and OnReleaseRJoyStck. The instance
	/// is cached in m_BatterUI, so later reads reuse it.
	/// </summary>
	public HDLSceneBatterUI					BatterUI
	{
		get
		{
			if( null == m_BatterUI )
			{
				GameObject batterUI = Instantiate(Resources.Load("UI/HDL/HDLSceneBatterUI")) as GameObject;
				if(	null != batterUI )
				{
					batterUI.layer = LayerMask.NameToLayer("UI");
					batterUI.transform.parent = GameObject.Find ("CenterUI").transform;
					batterUI.transform.localScale = Vector3.one;
					batterUI.transform.localPosition = Vector3.zero;

					m_BatterUI		= batterUI.GetComponent<HDLSceneBatterUI>();
					// The handlers are given as method names in strings, so they must keep
					// matching the two methods further down.
					m_BatterUI.SetFuncLRtick(this,"OnPressRJoyStck","OnReleaseRJoyStck");
				}
			}

			return m_BatterUI;
		}
	}
	
	HDLSceneStickUI						m_StickUI;
	/// <summary>
	/// Built like BatterUI but with no joystick wiring; Initialize cross-links the two panels after
	/// both exist.
	/// </summary>
	public HDLSceneStickUI				StickUI
	{
		get
		{
			if( null == m_StickUI )
			{
				GameObject stickUI = Instantiate(Resources.Load("UI/HDL/HDLSceneStickUI")) as GameObject;
				if(	null != stickUI )
				{					
					stickUI.layer = LayerMask.NameToLayer("UI");
					stickUI.transform.parent = GameObject.Find ("CenterUI").transform;
					stickUI.transform.localScale = Vector3.one;
					stickUI.transform.localPosition = Vector3.zero;
					
					m_StickUI		= stickUI.GetComponent<HDLSceneStickUI>();
				}
			}

			return m_StickUI;
		}
	}

	HLEffectHit m_EffHit;
	/// <summary>
	/// Placed 120 units above the CenterUI origin and given the manager. ShowEffScore reads the
	/// field, not this property, so the property must be read at least once before that call.
	/// </summary>
	public HLEffectHit EffHit
	{
		get
		{
			if(	null == m_EffHit )
			{
				GameObject eff =Instantiate(Resources.Load("UI/HitScene/HLHitEffectUI")) as GameObject;
                if( null != eff )
                {
					eff.transform.parent = GameObject.Find ("CenterUI").transform;
					eff.transform.localScale = Vector3.one;
					eff.transform.localPosition = new Vector3( 0, 120, 0 );
					
					m_EffHit				= eff.GetComponent<HLEffectHit>();
					m_EffHit.Initialize( m_Mgr );
                }
            }	
		
			return m_EffHit;
		}
	}	
	
	HLEffectHomerun m_EffHomerun;
	/// <summary>
	/// Built the same way as EffHit and carries the same rule: ShowEffScore reads m_EffHomerun
	/// directly.
	/// </summary>
	public HLEffectHomerun EffHomerun
	{
		get
		{
			if(	null == m_EffHomerun )
			{
				GameObject eff =Instantiate(Resources.Load("UI/HitScene/HLHomerunEffectUI")) as GameObject;
                if( null != eff )
                {
					eff.transform.parent = GameObject.Find ("CenterUI").transform;
					eff.transform.localScale = Vector3.one;
					eff.transform.localPosition = new Vector3( 0, 120, 0 );
					
					m_EffHomerun				= eff.GetComponent<HLEffectHomerun>();
					m_EffHomerun.Initialize( m_Mgr );
                }
            }	
		
			return m_EffHomerun;
		}
	}

	HLResultUI m_ResultUI;
	/// <summary>
	/// Result panel, created on first access and given the manager.
	/// </summary>
	public HLResultUI ResultUI
	{
		get
		{
			if( null == m_ResultUI )
			{
				GameObject result = Instantiate(Resources.Load("UI/HitScene/HLResultUI")) as GameObject;
                if( null != result )
                {
					result.transform.parent = GameObject.Find ("CenterUI").transform;
					result.transform.localScale = Vector3.one;
					result.transform.localPosition = Vector3.zero;
					
					m_ResultUI = result.GetComponent<HLResultUI>();
					m_ResultUI.Initialize( m_Mgr );
				}
            }
			
			return m_ResultUI;
		}
	}
	
	HLSelectBatterUI m_SelectBatterUI;
	/// <summary>
	/// Not initialized here: Initialize calls its Initialize(m_Mgr) after the first access creates
	/// it.
	/// </summary>
	public HLSelectBatterUI SelectBatterUI
	{
		get
		{
			if( null == m_SelectBatterUI )
			{
				GameObject ui = Instantiate(Resources.Load("UI/HitScene/HLSelectBatterUI")) as GameObject;
                if( null != ui )
                {
					ui.transform.parent = GameObject.Find ("CenterUI").transform;
					ui.transform.localScale = Vector3.one;
					ui.transform.localPosition = Vector3.zero;
					
					m_SelectBatterUI = ui.GetComponent<HLSelectBatterUI>();
				}
            }		
		
			return m_SelectBatterUI;
		}
	}

	HLMenuUI m_MenuUI;
	/// <summary>
	/// Created on the first menu click, through OnClickMenu, and given the manager.
	/// </summary>
	public HLMenuUI MenuUI
	{
		get
		{
			if( null == m_MenuUI)
			{
				GameObject menu = Instantiate(Resources.Load("UI/HitScene/HLMenuUI")) as GameObject;
				if( null != menu )
				{
					menu.transform.parent = GameObject.Find ("CenterUI").transform;
					menu.transform.localScale = Vector3.one;
					menu.transform.localPosition = Vector3.zero;
					
					m_MenuUI = menu.GetComponent<HLMenuUI>();
					m_MenuUI.Initialize( m_Mgr );
				}					
			}
		
			return m_MenuUI;
		}
	}

	GameObject[]				m_EquipItemIcon;

	public GameObject			goBallPickerGroup;

	GameObject					goBallPosIndicator;
	GameObject					goStrikPicker;
	GameObject					goStrikeGauge;
	GameObject					goBallPicker;

	GameObject					UICamera;

	/// <summary>
	/// Whole seconds left in the throw countdown. SetThrowActive(true) and SetCancelCount reset it
	/// to 5, and Update lowers it by one each second.
	/// </summary>
	float						m_fThrowCount = 5.0f;

	[SerializeField]	UILabel		uiLabelBestScore;
	[SerializeField]	UILabel		uiLabelScore;
	[SerializeField]	UILabel		uiLabelDist;
	[SerializeField]	UILabel		uiLabelCombo;
	[SerializeField]	UILabel		uiLabelGold;

	[SerializeField]	GameObject	goMissionGroup;
	[SerializeField]	GameObject	goMissionDescGroup;
	[SerializeField]	UISprite	uiSprMissionState;
	[SerializeField]	UILabel		uiLabelMissionDesc;
	[SerializeField]	UILabel		uiLabelReward;

	[SerializeField]	UISprite[]	uiSprChance;

	[SerializeField]	public UISprite	uiSprCountBG;
	[SerializeField]	public UISprite	uiSprCountNumber;

	[SerializeField]	UISprite	uiDecreaseEff;	// 볼 헛스윙 이펙트용.

	public	GameObject			goMenuBtn;
	E_HL_MISSION_STATE			m_eMissionState;


	float						m_HitResultRenderTime	= 0.0f;
	bool						m_HitIndicatorLock		= false;
	float						m_fImpactFastPos		= 0.0f;
	float						m_fImpactSlowPos		= 0.0f;

	bool						m_bThrow				= false;
	float						m_fThrowTick			= 0.0f;
	
	bool						m_bHomerun				= false;

	/// <summary>
	/// Counts IncreaseMissionShowCounting calls made while a mission is finished; the second call
	/// clears the mission.
	/// </summary>
	int							m_nMissionDeleteCount	= 0;

	/// <summary>
	/// After a mission succeeds, these flip the description group and the reward label every 2
	/// seconds.
	/// </summary>
	float						m_fMissionSuccessTick	= 0.0f;
	bool						m_bMissionSuccess		= false;
	bool						m_bMissionShowGroup		= false;

	/// <summary>
	/// Advances only while m_bShowDecreaseEff is set; Update hides the effect once it passes 2.
	/// </summary>
	float						m_fDecreaseEffTick		= 0.0f;					// 볼 헛스윙 출력시간.
	bool						m_bShowDecreaseEff		= false;				// 볼을 헛스윙했다는 이펙트 출력여부.

	/// <summary>
	/// Write-only; it chooses whether ShowEffScore opens the homerun effect or the hit effect.
	/// </summary>
	public bool					IsHomerun
	{
		set
		{
			m_bHomerun = value;
		}
	}

	/// <summary>
	/// The UICamera is found first because both panels need its UICamera component. Both panels and
	/// the countdown sprites start hidden, and the picker objects are looked up by name for the
	/// Set* methods. The method returns true whenever it completes.
	/// </summary>
	public bool Initialize()
	{
		UICamera = GameObject.Find("UICamera");

		BatterUI.Initialize( null, UICamera.GetComponent<UICamera>() );
		StickUI.Initialize( UICamera.GetComponent<UICamera>() );
        
		// The cross-link can only happen here, after both getters have created their panels.
		StickUI.BatterUI = BatterUI;
		BatterUI.StickUI = StickUI;
        
		StickUI.AdjustContactBox(Vector2.zero, true);          
        GameUI.AdjustStrikeZoneUI(GameObject.Find("BatterSzone"), GameObject.Find("3DCamera"));
		SelectBatterUI.Initialize(m_Mgr);

		// These stay hidden until ShowGameUI runs or a "ready" effect expires in Update.
		StickUI.gameObject.SetActive(false);
		BatterUI.gameObject.SetActive(false);

		uiSprCountBG.enabled = false;
		uiSprCountNumber.enabled = false;
		
		goBallPosIndicator = GameObject.Find("BallPos");
        goStrikPicker = GameObject.Find("StrikePicker");

		goStrikeGauge = GameObject.Find("StrikeGauge");
		goBallPicker = GameObject.Find("BallPicker");

		goBallPickerGroup = GameObject.Find("PickerGroup");

		// Hidden until SetActiveBallPicker turns it on.
		goBallPicker.SetActive(false);
		return true;
	}

	public void Destroy()
	{

	}
    
	/// <summary>
	/// The miss-effect timer runs before the pause check so it keeps counting while paused. The
	/// "ready" effect sets the pause itself, and its expiry is what lifts the pause.
	/// </summary>
	void Update()
	{
		// 볼에 타격감 어필시 타격당했다는 이펙트 출력하기.
		if( m_bShowDecreaseEff )
		{
			m_fDecreaseEffTick += Time.deltaTime * Time.timeScale;
			// After 2 seconds the effect hides. For "ready" it also shows both panels and the
			// countdown sprites, sets scene state 5 and clears the pause.
			if( 2f < m_fDecreaseEffTick)
			{
				m_fDecreaseEffTick = 0;
				m_bShowDecreaseEff = false;
				uiDecreaseEff.gameObject.SetActive( false );

				if( uiDecreaseEff.spriteName == "ready" )
				{
					BatterUI.gameObject.SetActive(true);
					StickUI.gameObject.SetActive(true);
					m_Mgr.m_SceneState.SetSceneState(5);
					uiSprCountBG.enabled = true;
					uiSprCountNumber.enabled = true;
					m_Mgr.m_bPause = false;
				}
			}
		}

		// The countdown and the mission blinking stop while the manager is paused.
		if (m_Mgr.m_bPause) return ;

		// 던지기 준비 타이밍에 카운트 다운.
		if( m_bThrow )
		{
			m_fThrowTick += Time.deltaTime * Time.timeScale;

			// The background fill follows the fraction of the current second, rising from 0 to 1.
			uiSprCountBG.fillAmount = m_fThrowTick;

			// Each full second lowers the count by one. From 5 the number sprite shows
			// Countdown_4, then 3, 2 and 1. The next second brings the count to 0, which hides the
			// countdown and sets scene state 9.
			if( 1f < m_fThrowTick)
			{
				m_fThrowTick = 0f;
				uiSprCountBG.fillAmount = 0f;

				m_fThrowCount--;
				if( (int)m_fThrowCount <= 0 )
				{
					SetThrowActive( false );
					m_Mgr.m_SceneState.SetSceneState( 9 );
				}
				else
				{
					uiSprCountNumber.spriteName = "Countdown_" + m_fThrowCount.ToString();
				}
			}
		}

		if(m_bMissionSuccess)
		{
			m_fMissionSuccessTick += Time.deltaTime * Time.timeScale;

			// The first flip sets m_bMissionShowGroup true, so the description shows and the
			// reward hides; 2 seconds later they swap.
			if(m_fMissionSuccessTick > 2.0f)
			{
				m_bMissionShowGroup = !m_bMissionShowGroup;
				m_fMissionSuccessTick = 0.0f;
				goMissionDescGroup.SetActive(m_bMissionShowGroup);
				uiLabelReward.gameObject.SetActive(!m_bMissionShowGroup);
			}
		}
	}

	/// <summary>
	/// Green marks a new record and white a normal value.
	/// </summary>
	public void UpdateBestScore(int nScore, bool bNewRecord = false)
	{
		uiLabelBestScore.color = bNewRecord ? new Color( 0f, 1f, 0f, 1f ) : new Color( 1f, 1f, 1f, 1f );
		uiLabelBestScore.text = Utility.BuildMoneyText( nScore );
	}

	public void UpdateScore(int nScore, bool bBest = false)
	{
		uiLabelScore.color = bBest ? new Color( 0f, 1f, 0f, 1f ) : new Color( 1f, 1f, 1f, 1f );
		uiLabelScore.text = Utility.BuildMoneyText( nScore );
	}

	public void UpdateDistance(int nDist)
	{
		uiLabelDist.text = Utility.BuildMoneyText( nDist ) + "M";
	}

	public void UpdateCombo(int nCombo)
	{
		uiLabelCombo.text = Utility.BuildMoneyText( nCombo );
	}

	public void UpdateGold(int nGold)
	{
		uiLabelGold.text = Utility.BuildMoneyText( nGold );
	}

	/// <summary>
	/// Each sprite stays bright while its index is below nChance. For example, nChance 2 with three
	/// sprites gives 1, 1 and 0.2. Zero or less dims every sprite.
	/// </summary>
	public void UpdateChance( int nChance )
	{
		for( int i = 0 ; i < uiSprChance.Length ; i++ )
		{
			uiSprChance[i].alpha = nChance > i ? 1.0f : 0.2f;
		}
	}

	/// <summary>
	/// Success sets the reward text with "GOLD" added directly after it and starts the blinking in
	/// Update. Failed changes only the sprite and the colour and keeps the earlier text. None hides
	/// the group but does not stop the blinking; IncreaseMissionShowCounting does that.
	/// </summary>
	public void SetMissionState(E_HL_MISSION_STATE eState, string szMission = "", string szReward = "" )
	{
		m_eMissionState = eState;
		switch( m_eMissionState )
		{
		case E_HL_MISSION_STATE.E_HLMS_None:
			goMissionGroup.SetActive( false );
			break;
		case E_HL_MISSION_STATE.E_HLMS_Process:
			goMissionGroup.SetActive( true );
			goMissionDescGroup.gameObject.SetActive(true);
			uiLabelReward.gameObject.SetActive(false);
			uiSprMissionState.spriteName = "Mission_on";
			uiLabelMissionDesc.color = new Color( 1f, 1f, 1f, 1f );
			uiLabelMissionDesc.text = szMission;
			break;
		case E_HL_MISSION_STATE.E_HLMS_Success:
			goMissionGroup.SetActive( true );
			uiSprMissionState.spriteName = "Mission_Sucess";
			uiLabelMissionDesc.color = new Color( 0f, 1f, 0f, 1f );
			uiLabelReward.text = szReward + "GOLD";
			m_bMissionSuccess = true;
			break;
		case E_HL_MISSION_STATE.E_HLMS_Failed:
			goMissionGroup.SetActive( true );
			uiSprMissionState.spriteName = "Mission_Fail";
			uiLabelMissionDesc.color = new Color( 1f, 0f, 0f, 1f );
			break;
		}
	}

	// 카운트 on/off.
	public void SetThrowActive( bool bActive )
	{
		uiSprCountBG.gameObject.SetActive( bActive );
		uiSprCountNumber.gameObject.SetActive( bActive );
		
		if( bActive )
		{
			m_fThrowTick = 0f;
			m_fThrowCount = 5f;

			// 새로 불러올때마다 초기화
			uiSprCountBG.fillAmount = 0.0f;
			uiSprCountNumber.spriteName = "Countdown_5";
		}

		m_bThrow = bActive;
	}

	/// <summary>
	/// Only counts while a mission has succeeded or failed. The second such call hides the mission,
	/// lets the mission manager start a new one, and resets the counter and the blinking.
	/// </summary>
	public void IncreaseMissionShowCounting()
	{
		if(	m_eMissionState == E_HL_MISSION_STATE.E_HLMS_Failed || m_eMissionState == E_HL_MISSION_STATE.E_HLMS_Success )
		{
			m_nMissionDeleteCount++;
			if( m_nMissionDeleteCount >= 2 )
			{				
				SetMissionState( E_HL_MISSION_STATE.E_HLMS_None );
				m_Mgr.m_MissionManager.enableMission = true;
				m_nMissionDeleteCount = 0;
				m_bMissionSuccess = false;
			}
		}
	}

	// 구질 선택 이후 카운트 강제 종료.
	public void SetCancelCount()
	{
		// Unlike SetThrowActive(false), this also resets the tick and count at once.
		m_bThrow = false;
		m_fThrowTick = 0f;
		m_fThrowCount = 5f;
		uiSprCountBG.gameObject.SetActive( false );
		uiSprCountNumber.gameObject.SetActive( false );
	}

	public void ShowUseHLSceneUI()
	{
		// Reading BatterUI creates the batter panel if it does not exist yet.
		BatterUI.goBaseRunnerGroup.SetActive( false );
		BatterUI.goBRPlayBtnGroup.SetActive( false );
	}

	public void ShowEffScore(bool bShow, bool bAutoClose = false)
	{
		// Uses the fields directly, so the chosen effect must already exist or this throws.
		if( m_bHomerun)
		{
			m_EffHomerun.ShowWIndow(bShow, bAutoClose);
		}
		else
		{
			m_EffHit.ShowWIndow(bShow, bAutoClose);
		}
	}

	public void ShowGameUI( bool bShow )
	{
		BatterUI.gameObject.SetActive(bShow);
		// Reads the field m_StickUI, so Initialize must have created the stick panel. The menu
		// button is turned on whatever bShow is.
		m_StickUI.gameObject.SetActive(bShow);
		goBallPickerGroup.gameObject.SetActive(bShow);
		goMenuBtn.SetActive(true);
	}

	// 볼과 스윙타이밍 안맞았을때 출력.
	public void ShowCommonStateEffect(int nHitResult)
	{
		// Foul (2) and strike (3) only show text. Any other value shows "ready" and pauses the
		// manager until Update expires the effect.
		if( nHitResult == 2 )
		{
			uiDecreaseEff.spriteName = "TXT_Count_FOUL";
		}
		else if( nHitResult == 3 ) // Stirke
		{
			uiDecreaseEff.spriteName = "TXT_Count_STRIKE";
		}
		else	// Timing Miss!
		{
			uiDecreaseEff.spriteName = "ready";
			m_Mgr.m_bPause = true;
		}
		m_bShowDecreaseEff = true;
		uiDecreaseEff.MakePixelPerfect();
				
		uiDecreaseEff.gameObject.SetActive( true );
	}

	public void SetActiveStrikePicker( bool bActive )
	{
		goStrikPicker.SetActive(bActive);
	}

	public void SetStrikePickerPosition(Vector3 Pos)
	{
		// The z is dropped before conversion, so only the x and y of Pos matter.
		goStrikPicker.transform.position = GetUIToWorldPos(new Vector3(Pos.x, Pos.y, 0.0f));
	}

	public void SetActiveStrikeGauge(bool bActive)
	{
		goStrikeGauge.SetActive(bActive);
		// Each activation resets the gauge scale to 0.3.
		if(bActive)
			goStrikeGauge.transform.localScale = Vector3.one * 0.3f;
	}

	public void SetActiveBallPicker(bool bActive, Vector2 pitchPos)
	{		
		goBallPicker.SetActive( bActive );
		// The position is updated even when the picker is being hidden.
		goBallPicker.transform.position = GetUIToWorldPos( (Vector3)pitchPos );
	}

	public void SetStrikeGaugePosition(Vector3 pos)
	{
		goStrikeGauge.transform.position = GetUIToWorldPos(pos);
	}

	public void OnClickMenu()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		MenuUI.ShowWindow( true );
	}

	public void OnClickClose()
	{
	}

	/// <summary>
	/// Called by the batter panel through the names registered in the BatterUI getter.
	/// </summary>
	public void OnPressRJoyStck()
	{
		m_Mgr.RJoystickOnPress(null);
	}
	
	public void OnReleaseRJoyStck()
	{
		m_Mgr.RJoyStickOnRelease(null);
	}

	void OnOKClick()
	{
		// Clears the player cache and pushes the network batting scene, the same steps
		// OnMainMenuButton takes.
		GlobalData.GetPlayerCacheManager().ClearAll();
	    m_Mgr.LEVEL_MANAGER.PushScene( GameScene.Network_BattingScene, true );
	    m_Mgr.LEVEL_MANAGER.m_bShortcutAnimaition = false;
	}

	void OnSelectBatterClick()
	{
		// Clears the chosen batter as well as the game info, then returns to scene state 2.
		m_Mgr.m_bPause = false;
        m_Mgr.InitializeInfo();
        m_Mgr.m_PlayerBatter.Clear();
        BatterUI.SetActiveBattingArea(false);
        BatterUI.SetActiveBattingBox(false);
        m_Mgr.m_SceneState.SetSceneState( 2 );
	}

	void OnRestartClick()
	{
		// Keeps the current batter and restarts play at scene state 5.
		m_Mgr.m_bPause = false;
        m_Mgr.InitializeInfo();
        BatterUI.SetActiveBattingArea(false);
        BatterUI.SetActiveBattingBox(false);
        m_Mgr.m_SceneState.SetSceneState( 5 );
	}

	void OnMainMenuButton()
	{
		GlobalData.GetPlayerCacheManager().ClearAll();
		m_Mgr.LEVEL_MANAGER.PushScene( GameScene.Network_BattingScene, true );
		m_Mgr.LEVEL_MANAGER.m_bShortcutAnimaition = false;
	}

	void OnBatterReselectButton()
	{
		// Takes the same steps as OnSelectBatterClick.
		m_Mgr.m_bPause = false;
        m_Mgr.InitializeInfo();
        m_Mgr.m_PlayerBatter.Clear();
        BatterUI.SetActiveBattingArea(false);
        BatterUI.SetActiveBattingBox(false);
        m_Mgr.m_SceneState.SetSceneState( 2 );
	}

	void OnRestartButton()
	{
		m_Mgr.m_bPause = false;
		// Sends an R_HOMERUN_GAME_START message before resetting, then restarts at scene state 5
		// like OnRestartClick.
		m_Mgr.NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_HOMERUN_GAME_START );
		m_Mgr.NETMANAGER.Write.SerializeEnd();
		m_Mgr.InitializeInfo();
		BatterUI.SetActiveBattingArea(false);
        BatterUI.SetActiveBattingBox(false);
        m_Mgr.m_SceneState.SetSceneState( 5 );
	}

	public Vector3 GetUIToWorldPos( Vector3 Worldpos)
	{
		// Projects the point through the LOD camera to screen space, then back into the UI
		// camera's world space. The z is set to 0 so the result lies on the UI plane.
		Vector3 v1 = GlobalData.g_LODObject.camera.WorldToScreenPoint( Worldpos );
		Vector3 v2 = UICamera.GetComponent<Camera>().ScreenToWorldPoint(v1);

		v2.z = 0;

		return v2;
	}
	
}
