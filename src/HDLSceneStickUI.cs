/*
 * Drives an on-screen left stick that steers the batter's contact box, the pitcher's target
 * indicator or the pitcher's direction choice, depending on the play type of the current scene.
 * Update polls up to five touches each frame. The finger that begins inside the stick board claims
 * it by id, and that finger's move and end phases go to UpdateState, which routes the point to
 * AdjustContactBox, AdjustPichingZoneBox, GetStickDir or AdjustStick. Each path turns the point
 * into a fraction of the board's size, places the stick sprite there and, where needed, maps the
 * same fraction onto zone sizes read from the game config. Initialize must run first, since every
 * path uses the two sprites it looks up.
 */
using UnityEngine;

public class HDLSceneStickUI : MonoBehaviour 
{
	private HDLSceneManager m_HDLScene				= null;
	
	private HDLScenePitcherUI m_PitcherUI				= null;
	private HDLSceneBatterUI m_BatterUI					= null;
	public UICamera			m_UICamera					= null;

	UISprite				m_StickBackBoard			= null;
	UISprite				m_Stick						= null;

	/// <summary>
	/// Set while a finger or press holds the stick; moves and releases are ignored unless it is
	/// set.
	/// </summary>
	private bool			m_bOnLeftStick				= false;
	/// <summary>
	/// When set, mouse drags in batter mode leave the contact box in place; the touch path does not
	/// read it.
	/// </summary>
	private bool			m_bHitIndicatorLock			= false;

	/// <summary>
	/// Finger id of the touch that owns the stick, or -1 when none does; only that finger's moves
	/// and ends are handled.
	/// </summary>
	private int				m_nLeftStickTouchId			= -1;

	/// <summary>
	/// Cleared on every release; while it is set in tutorial mode, touch and mouse input are
	/// ignored.
	/// </summary>
	public bool				stickLock					= false;
	/// <summary>
	/// In tutorial mode, blocks touch polling while set.
	/// </summary>
	public bool				m_bLockTouch				= false;

	public HDLSceneManager mgr
	{
		get{return m_HDLScene;}
		set{m_HDLScene = value;}
	}

	public HDLScenePitcherUI PitcherUI
	{
		get{return m_PitcherUI;}
		set{m_PitcherUI = value;}
	}

	public HDLSceneBatterUI BatterUI
	{
		get{return m_BatterUI;}
		set{m_BatterUI = value;}
	}

	public void Initialize(UICamera camera)
	{
		// Both sprites are found by object name, and later calls use them unchecked, so this must
		// run before any input arrives.
		m_StickBackBoard		= GameObject.Find("LeftStickBG").GetComponent<UISprite>();
		m_Stick					= GameObject.Find("LeftStick").GetComponent<UISprite>();

		m_UICamera				= camera;
	}

	public void SetActiveLStick(bool bActive)
	{
		// Only the board is toggled, but PollTouchpad skips all touches while the board is
		// inactive, so hiding it also disables touch steering.
		m_StickBackBoard.gameObject.SetActive(bActive);
	}

	public void SetHitIndicatorLock(bool bLock)
	{
		m_bHitIndicatorLock = bLock;
	}

	public void ResetStick()
	{
		// Drops the finger claim so the next touch that begins on the board takes the stick.
		m_nLeftStickTouchId = -1;
		m_bOnLeftStick		= false;
	}

	public void OnPressStick()
	{
		// With auto contact on in batter mode, a press is ignored and the stick stays free.
		if(_GetScenePlayType2Scene() == PLAY_SCENE_TYPE.ePST_BATTER && m_BatterUI.GetPlayAutoContactButton())
		{
			return;
		}
		m_bOnLeftStick = true;
	}

	public void OnReleaseStick()
	{
		stickLock = false;
		m_bOnLeftStick = false;

		PLAY_SCENE_TYPE eType = _GetScenePlayType2Scene();

		switch(eType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			if(m_bOnLeftStick)
			{
				AdjustContactBox(Vector2.zero, true);
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			// A direction choice in progress is completed on release, but only while the scene is
			// ready to pitch.
			if(null != m_PitcherUI && m_PitcherUI.m_PredictSelect)
			{
				int nSceneState = (null != m_HDLScene ? m_HDLScene.m_HDLHitScene.m_SceneState.GetSceneState() : 0);
				if(nSceneState == (int)HSS_STATE.eHSS_READY_PITCHING)
				{
					m_PitcherUI.PrecdictSelectComplete();
				}
			}
			break;
		}
	}
	public void LStickCenterPosition()
	{
		// Both fractions are fixed at 0.5, so the sprite is centred and the box lands at x =
		// XWIDTH*0.5 - XWIDTH*0.5 = 0 and y = YWIDTH*0.5 + YHEIGHT; for example, YWIDTH 60 and
		// YHEIGHT 40 give (0, 70).
		float fStickTop			= m_StickBackBoard.width * 0.5f;
		float fStickLeft		= m_StickBackBoard.height * 0.5f;

		float fStickX			= fStickTop / m_StickBackBoard.width;
		if (fStickX < 0.0f) fStickX = 0;
		if (fStickX > 1.0f) fStickX = 1;

		float fStickY			= fStickLeft / m_StickBackBoard.height;
		if (fStickY < 0.0f) fStickY = 0;
		if (fStickY > 1.0f) fStickY = 1;

		float fXPos				= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * fStickX;
		float fYPos				= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * fStickY;

		fXPos					-= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
		fYPos					+= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		float x					= m_StickBackBoard.width * fStickX - m_Stick.width * 0.5f;
		float y					= m_StickBackBoard.height * fStickY - m_Stick.height * 0.5f;

		m_Stick.transform.localPosition	= new Vector3(x, y, 0.0f);
		m_BatterUI.SetBattingBoxPos(new Vector3(fXPos, fYPos, 0.0f));		
	}

	public void AdjustStick(Vector2 mousePos, bool bCenter)
	{
		float fStickTop			= 0;
		float fStickLeft		= 0;

		if(bCenter)
		{
			fStickTop			= m_StickBackBoard.width * 0.5f;
			fStickLeft			= m_StickBackBoard.height * 0.5f;
		}
		else
		{
			// The offset from the board's centre is scaled by s_BattingAdjust, so a short drag
			// covers more of the board; with width 200, board x 0, touch x 150 and factor 2: 150 -
			// 100 = 50, doubled to 100, shifted back to 200, giving fraction 1.
			fStickTop			= mousePos.x - m_StickBackBoard.transform.localPosition.x;
			fStickLeft			= mousePos.y - m_StickBackBoard.transform.localPosition.y;
			
			fStickTop			-= m_StickBackBoard.width * 0.5f;
			fStickTop			*= GameUI.s_BattingAdjust;
			fStickTop			+= m_StickBackBoard.width * 0.5f;
			
			fStickLeft			-= m_StickBackBoard.height * 0.5f;
			fStickLeft			*= GameUI.s_BattingAdjust;
			fStickLeft			+= m_StickBackBoard.height * 0.5f;
		}

		// Clamping keeps the stick on the board whatever the scaled offset.
		float fStickX			= fStickTop / m_StickBackBoard.width;
		if (fStickX < 0.0f) fStickX = 0;
		if (fStickX > 1.0f) fStickX = 1;

		float fStickY			= fStickLeft / m_StickBackBoard.height;
		if (fStickY < 0.0f) fStickY = 0;
		if (fStickY > 1.0f) fStickY = 1;

		// Subtracting half the stick size puts the sprite's centre, not its corner, on the
		// fraction point.
		float x					= m_StickBackBoard.width * fStickX - m_Stick.width * 0.5f;
		float y					= m_StickBackBoard.height * fStickY - m_Stick.height * 0.5f;

		m_Stick.transform.localPosition	= new Vector3(x, y, 0.0f);
	}

	/// <summary>
	/// Places the stick as AdjustStick does and also moves the batting box; with bCenter the
	/// position argument is ignored and both go to the centre.
	/// </summary>
	public void AdjustContactBox(Vector2 mousePos, bool bCenter)
	{
		float fStickTop			= 0;
		float fStickLeft		= 0;

		if(bCenter)
		{
			fStickTop			= m_StickBackBoard.width * 0.5f;
			fStickLeft			= m_StickBackBoard.height * 0.5f;
		}
		else
		{
			fStickTop			= mousePos.x - m_StickBackBoard.transform.localPosition.x;
			fStickLeft			= mousePos.y - m_StickBackBoard.transform.localPosition.y;
			
			fStickTop			-= m_StickBackBoard.width * 0.5f;
			fStickTop			*= GameUI.s_BattingAdjust;
			fStickTop			+= m_StickBackBoard.width * 0.5f;
			
			fStickLeft			-= m_StickBackBoard.height * 0.5f;
			fStickLeft			*= GameUI.s_BattingAdjust;
			fStickLeft			+= m_StickBackBoard.height * 0.5f;
		}

		float fStickX			= fStickTop / m_StickBackBoard.width;
		if (fStickX < 0.0f) fStickX = 0;
		if (fStickX > 1.0f) fStickX = 1;

		float fStickY			= fStickLeft / m_StickBackBoard.height;
		if (fStickY < 0.0f) fStickY = 0;
		if (fStickY > 1.0f) fStickY = 1;
		
		// Maps the fraction onto a zone centred on x = 0: with XWIDTH 40 and fraction 0.25, 10 -
		// 20 = -10; y runs from YHEIGHT up to YHEIGHT + YWIDTH.
		float fXPos				= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * fStickX;
		float fYPos				= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * fStickY;

		fXPos					-= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
		fYPos					+= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		float x					= m_StickBackBoard.width * fStickX - m_Stick.width * 0.5f;
		float y					= m_StickBackBoard.height * fStickY - m_Stick.height * 0.5f;

		m_Stick.transform.localPosition	= new Vector3(x, y, 0.0f);
		m_BatterUI.SetBattingBoxPos(new Vector3(fXPos, fYPos, 0.0f));
	}

	public void AdjustPichingZoneBox(Vector2 mousePos, bool bCenter)
	{
		// Returns without moving anything when no scene manager is set.
		if(null == m_HDLScene)
		{
			return;
		}

		GameConfigReader gameConfig		= GlobalData.GetLevelManager().m_GameConfig;

		Vector2	localPos		= new Vector2(m_StickBackBoard.transform.localPosition.x, m_StickBackBoard.transform.localPosition.y);

		float fStickTop			= 0;
		float fStickLeft		= 0;

		if(bCenter)
		{
			fStickTop			= m_StickBackBoard.width * 0.5f;
			fStickLeft			= m_StickBackBoard.height * 0.5f;
		}
		else
		{
			fStickTop			= mousePos.x - localPos.x;
			fStickLeft			= mousePos.y - localPos.y;

			fStickTop			-= m_StickBackBoard.width * 0.5f;
			// Uses s_PitchingAdjust, not the batting factor.
			fStickTop			*= GameUI.s_PitchingAdjust;
			fStickTop			+= m_StickBackBoard.width * 0.5f;

			fStickLeft			-= m_StickBackBoard.height * 0.5f;
			fStickLeft			*= GameUI.s_PitchingAdjust;
			fStickLeft			+= m_StickBackBoard.height * 0.5f;
		}

		// Unlike the batting paths, these fractions are not clamped, so values outside 0..1 pass
		// straight into both positions.
		float fStickX			= fStickTop / m_StickBackBoard.width;
		float fStickY			= fStickLeft / m_StickBackBoard.height;
		
		float fZoneWidth		= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float fZoneHeight		= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);

		float fExtSizeX			= gameConfig.GetData(GAME_CONFIG.eGC_PITCHING_EXT_SIZEX);
		float fExtSizeY			= gameConfig.GetData(GAME_CONFIG.eGC_PITCHING_EXT_SIZEY);

		float fAboveHight		= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		// The target area is the zone enlarged by the extension sizes, and x is mirrored: fraction
		// 0 gives +(W+Ex)/2 and fraction 1 gives -(W+Ex)/2; with W 40, Ex 10 and fraction 0.2: 25
		// - 10 = 15.
		float fXPos				= (fZoneWidth + fExtSizeX) * fStickX;
		float fYPos				= (fZoneHeight + fExtSizeY) * fStickY;

		fXPos					= (fZoneWidth + fExtSizeX) * 0.5f - fXPos;
		// y starts half the extension below YHEIGHT, so the enlarged area straddles the zone
		// evenly: with YWIDTH 60, Ey 20 and YHEIGHT 40, fraction 0 gives 30 and fraction 1 gives
		// 110.
		fYPos					+= fAboveHight - fExtSizeY * 0.5f;
						
		float x					= m_StickBackBoard.width * fStickX - m_Stick.width * 0.5f;
		float y					= m_StickBackBoard.height * fStickY - m_Stick.height * 0.5f;

		m_Stick.transform.localPosition	= new Vector3(x, y, 0.0f);
		Vector3 pos = new Vector3(fXPos, fYPos, 0.0f);
		m_PitcherUI.SetPitchIndicatorPos(pos);
	}

	/// <summary>
	/// Treats the board's local position as a corner, so the centre is that position plus half the
	/// size. The stick sprite also follows the pointer here, unclamped. Inside a dead zone of 0.5%
	/// of the board width (1 unit for width 200) the result is eRSD_NONE as an int; outside it, the
	/// angle picks one of eight 45-degree sectors centred on right, right-up, up and so on, so 30
	/// degrees gives RIGHT_UP and 350 gives RIGHT.
	/// </summary>
	public int GetStickDir(Vector2 ptMouse)
	{
		float fMouseX = m_StickBackBoard.width * 0.5f;
		float fMouseY = m_StickBackBoard.height * 0.5f;

		fMouseX = m_StickBackBoard.transform.localPosition.x + fMouseX;
		fMouseY = m_StickBackBoard.transform.localPosition.y + fMouseY;

		Vector2 ptCenter = new Vector2(fMouseX, fMouseY);

		float angle = Vector2Angle(ptCenter, ptMouse);

		m_Stick.transform.localPosition = new Vector3(ptMouse.x - (m_StickBackBoard.transform.localPosition.x + m_Stick.width *0.5f), ptMouse.y - (m_StickBackBoard.transform.localPosition.y + m_Stick.height *0.5f), 0.0f);

		RSTICK_DIRECTION result = RSTICK_DIRECTION.eRSD_NONE;

		float fDistance = Vector2.Distance(ptCenter, ptMouse);

		if (fDistance > m_StickBackBoard.width * 0.005f)
		{
			if (angle > 337.5f || angle < 22.5f)
			{
				result = RSTICK_DIRECTION.eRSD_RIGHT;
			}
			else if (angle >= 22.5f && angle < 67.5f)
			{
				result = RSTICK_DIRECTION.eRSD_RIGHT_UP;
			}
			else if (angle >= 67.5f && angle < 112.5f)
			{
				result = RSTICK_DIRECTION.eRSD_UP;
			}
			else if (angle >= 112.5f && angle < 157.5f)
			{
				result = RSTICK_DIRECTION.eRSD_LEFT_UP;
			}
			else if (angle >= 157.5f && angle < 202.5f)
			{
				result = RSTICK_DIRECTION.eRSD_LEFT;
			}
			else if (angle >= 202.5f && angle < 247.5f)
			{
				result = RSTICK_DIRECTION.eRSD_LEFT_DOWN;
			}
			else if (angle >= 247.5f && angle < 292.5f)
			{
				result = RSTICK_DIRECTION.eRSD_DOWN;
			}
			else if (angle >= 292.5f && angle < 337.5f)
			{
				result = RSTICK_DIRECTION.eRSD_RIGHT_DOWN;
			}
		}
		
		return (int)result;
	}

	/// <summary>
	/// Returns the counter-clockwise angle from the +x axis, from 0 up to 360. Vector2.Angle gives
	/// only 0..180, so the cross product's z, which equals -dy here, picks the half: for direction
	/// (0, -1) the angle is 90 and z is 1, so 270 is returned, which GetStickDir reads as DOWN.
	/// </summary>
	private float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{
		Vector2 direction = pos2 - pos1;
		
		//use this to compare 2d vectors
		Vector2 reference = new Vector2(1, 0);
		
		float currAngle = Vector2.Angle(direction, reference);
		
		Vector3 cross = Vector3.Cross(direction, reference);
		
		if (cross.z > 0)
		{
			currAngle = 360.0f - currAngle;
		}
		
		return currAngle;
	}
	
	private void PollTouchpad()
	{
		// At most five simultaneous touches are examined.
		int nTouchCount = Mathf.Min(5, Input.touchCount);

		// No touch is handled while the board is hidden, a popup is open, or the tutorial touch
		// lock is on.
		if(false == m_StickBackBoard.gameObject.activeSelf || _CheckPopup() ||(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_bLockTouch))
		{
			return;
		}

		for(int i = 0; i < nTouchCount; ++i)
		{
			Touch touch = Input.GetTouch(i); 

			Vector2 vPos= _GetLocalPos(touch.position);

			PLAY_SCENE_TYPE eType = _GetScenePlayType2Scene();

			switch(touch.phase)
			{
			case TouchPhase.Moved:
				{
					if(touch.fingerId == m_nLeftStickTouchId && m_bOnLeftStick)
					{
						Vector2 ptMouse;
						GameUI.CheckStickOnMouse(m_StickBackBoard.transform.localPosition, m_StickBackBoard.width, m_StickBackBoard.height, vPos, out ptMouse, (eType == PLAY_SCENE_TYPE.ePST_PITCHER ? true : false));
						UpdateState(ptMouse, eType, false);
					}
				}
				break;
			case TouchPhase.Began:
				{
					// The bool overload tests whether the touch lies on the board, with the last
					// argument telling it whether the scene is in pitcher mode; the out overload
					// then supplies the point that is passed on.
					if(GameUI.CheckStickOnMouse(m_StickBackBoard.transform.localPosition, m_StickBackBoard.width, m_StickBackBoard.height, vPos, (eType == PLAY_SCENE_TYPE.ePST_PITCHER ? true : false)))
					{
						// The beginning finger takes ownership even if another finger held the
						// stick.
						m_nLeftStickTouchId = touch.fingerId;

						m_bOnLeftStick	= true;
						Vector2 ptMouse;
						GameUI.CheckStickOnMouse(m_StickBackBoard.transform.localPosition, m_StickBackBoard.width, m_StickBackBoard.height, vPos, out ptMouse, (eType == PLAY_SCENE_TYPE.ePST_PITCHER ? true : false));
						UpdateState(ptMouse, eType, false);
					}
					else
					{
						// In pitcher mode, a new touch off the board with the owner's id clears
						// the claim, though m_bOnLeftStick stays set.
						if(eType == PLAY_SCENE_TYPE.ePST_PITCHER)
						{
							if(touch.fingerId == m_nLeftStickTouchId)
							{
								m_nLeftStickTouchId = -1;
							}
						}
					}

				}
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				{
					if(touch.fingerId == m_nLeftStickTouchId && m_bOnLeftStick)
					{
						// The claim is cleared before UpdateState, so the end is handled once;
						// bEnd recentres the batting box or completes a pitch direction choice.
						m_nLeftStickTouchId = -1;
						m_bOnLeftStick		= false;
						
						Vector2 ptMouse;
						GameUI.CheckStickOnMouse(m_StickBackBoard.transform.localPosition, m_StickBackBoard.width, m_StickBackBoard.height, vPos, out ptMouse, (eType == PLAY_SCENE_TYPE.ePST_PITCHER ? true : false));
						UpdateState(ptMouse, eType, true);
					}
				}
				break;
			}
		}
	}

	private void PollMouse()
	{
		// Mouse counterpart of the touch path: it acts only while a press has set m_bOnLeftStick
		// and, unlike UpdateState, honours m_bHitIndicatorLock in batter mode.
		if(GameUI.IsActive_GamePausePopup() || (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && stickLock) )
		{
			return;
		}

		if(m_bOnLeftStick)
		{
			Vector2	mousePos		= new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			mousePos				= _GetLocalPos(mousePos);

			PLAY_SCENE_TYPE eType = _GetScenePlayType2Scene();

			int nSceneState			= (null != m_HDLScene ? m_HDLScene.m_HDLHitScene.m_SceneState.GetSceneState() : 0);

			GameUI.CheckStickOnMouse(m_StickBackBoard.transform.localPosition, m_StickBackBoard.width, m_StickBackBoard.height, mousePos, out mousePos, eType == PLAY_SCENE_TYPE.ePST_PITCHER);

			switch(eType)
			{
			case PLAY_SCENE_TYPE.ePST_BATTER:
				if(!m_bHitIndicatorLock)
				{
					AdjustContactBox(mousePos, false);
				}
				break;
			case PLAY_SCENE_TYPE.ePST_PITCHER:
				if(nSceneState == (int)HSS_STATE.eHSS_READY_PITCHING)
				{
					if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
					{
						if(m_HDLScene.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH)
						{
							if(GetStickDir(mousePos) != (int)RSTICK_DIRECTION.eRSD_UP)
							{
								return;
							}
						}
					}
					m_PitcherUI.PrecdictSelect(GetStickDir(mousePos));
				}
				else
				{
					AdjustPichingZoneBox(mousePos, false);
				}
				break;
			default:
				AdjustStick(mousePos, false);
				break;
			}
		}
	}
	
    void Update() 
    {						
		// Only touch input is polled each frame.
		PollTouchpad();
	}

	public void UpdateState(Vector2 ptPos, PLAY_SCENE_TYPE eType, bool bEnd = false)
	{
		// The scene state defaults to 0 when no manager is set.
		int nSceneState			= (null != m_HDLScene ? m_HDLScene.m_HDLHitScene.m_SceneState.GetSceneState() : 0);

		switch(eType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			// On end the position is replaced by zero and bCenter is set, so lifting the finger
			// recentres the contact box.
			AdjustContactBox((bEnd == false ? ptPos : Vector2.zero), bEnd);
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			// While the scene is ready to pitch, the stick chooses a direction; in any other state
			// it moves the pitch target.
			if(nSceneState == (int)HSS_STATE.eHSS_READY_PITCHING)
			{
				if(!bEnd)
				{
					// In the tutorial's perfect-pitch step, only the UP direction is passed on and
					// others are dropped.
					if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
					{
						if(m_HDLScene.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH)
						{
							if(GetStickDir(ptPos) != (int)RSTICK_DIRECTION.eRSD_UP)
							{
								return;
							}
						}
					}
					m_PitcherUI.PrecdictSelect(GetStickDir(ptPos));
				}
				else
				{
					m_PitcherUI.PrecdictSelectComplete();
				}
			}
			else
			{
				AdjustPichingZoneBox(ptPos, false);
			}
			break;
		// Other play types, including ePST_NONE, only move the stick sprite.
		default:
			AdjustStick(ptPos, false);
			break;
		}
	}

	private PLAY_SCENE_TYPE	_GetScenePlayType2Scene()
	{
		// Modes eGM_NONE and Hit are always batting; other modes take the play type from the game
		// manager, or ePST_NONE when that manager is not an HDLSceneManager.
		switch(GlobalData.m_PlayData.mode)
		{
		case E_GAME_MODE.eGM_NONE:
		case E_GAME_MODE.Hit:
			return PLAY_SCENE_TYPE.ePST_BATTER;
		default:
			{
				HDLSceneManager hitScene = GlobalData.GetGameManager() as HDLSceneManager;
				if(null != hitScene)
				{
					return hitScene.m_PlayType;
				}
				break;
			}
		}
		return PLAY_SCENE_TYPE.ePST_NONE;
	}
	// 좌표 로컬을 구한다.
	protected Vector2 _GetLocalPos(Vector2 ptPos)
	{
		// Converts a screen point through the UI camera into the local space of the BottomLeftUI
		// object, the space compared against the board's localPosition; the object is looked up by
		// name on each call.
		GameObject bottomObj = GameObject.Find("BottomLeftUI");
		Vector3 uiCameraWorld = m_UICamera.GetComponent<Camera>().ScreenToWorldPoint(ptPos);	
		return bottomObj.transform.worldToLocalMatrix.MultiplyPoint3x4(uiCameraWorld);
	}
	private bool _CheckPopup()
	{
		// The same guard as PollMouse, extended with three scene panels: bad pitching, formation
		// and the in-game menu.
		if(GameUI.IsActive_GamePausePopup() || (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && stickLock))
		{
			return true;
		}

		if(null != m_HDLScene)
		{
			if(m_HDLScene.m_SceneUI.BadPitchingUI.gameObject.activeSelf || m_HDLScene.m_SceneUI.Formation.gameObject.activeSelf || m_HDLScene.m_SceneUI.InGameUIMenu.gameObject.activeSelf)		// 팝업.
			{
				return true;
			}
		}
		return false;
	}
}
