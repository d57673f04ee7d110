/*
 * Shared UI behaviour for the batting and pitching scenes, holding the scene manager, the UI
 * camera, the right-stick button and a list of pitch-location markers. Initialize and Update are
 * virtual. Initialize must run first, because it creates the marker list and the right-stick
 * sprite-name table that the other methods read. AddPitchZoneBall projects the pitch's final
 * position from the game camera into UI space, spawns a marker and fades older ones;
 * ClearPitchZoneBall and OnDestroy remove them. GetBallSpeed turns the pitch camera's travel rate
 * into a displayed speed.
 */
using UnityEngine;
using System.Collections.Generic;

// 타격씬, 투구씬에서 공통으로 쓰는 UI관련 클래스

public class HDLSceneRoleUIBase : MonoBehaviour {

	protected HDLSceneManager m_Mgr;
	public	HDLSceneManager	mgr {
		get { return m_Mgr; }
		set { m_Mgr = value; }
	}

	public	GameObject		goHitIndicator;
	public	GameObject		goPitcherZone;
	public	GameObject		goBatterZone;
	public  GameObject		goRStickGroup ;				
	public	GameObject		goBallGroup ;
	public	UISprite		uiSprBallType;
	public	UILabel			uiLabelBallSpeed;

	public	HDLSceneStickUI	m_StickUI;
	public	HDLSceneStickUI	StickUI {
		get { return m_StickUI; }
		set { m_StickUI = value; }
	}

	protected UICamera m_UICamera;
	public	UICamera	uiCamera {
		get { return m_UICamera; }
		set { m_UICamera = value; }
	}
	[SerializeField]
	protected	UISprite	m_RightStick;
	[SerializeField]
	protected	UISprite	m_RightStickText;

	protected	string[]	m_RightStickTexture; 

	protected	List<GameObject>	listPitchZoneBall;

	virtual public void Initialize( HDLSceneManager mgr , UICamera camera ) {
		m_Mgr = mgr;
		m_UICamera = camera;

		listPitchZoneBall = new List<GameObject>();
        // The hit indicator is looked up by scene object name, replacing whatever was assigned in
        // the inspector.
        goHitIndicator = GameObject.Find("RedPicker");

		// The table is indexed by eRSTICK_TYPE values, so every value that reaches the table in
		// SetRStickTexture must fall between 0 and 6. Slots 0 and 3 hold empty names.
		m_RightStickTexture = new string[7] {
			string.Empty ,
			"TXT_Btn_Ready" ,
			"TXT_Btn_Swing" ,
			string.Empty,
			"TXT_Btn_Pitching" ,
			"TXT_Btn_Relay" ,
			"TXT_Btn_Skip"
		};
	}

	void OnDestroy() {
		// Uses DestroyImmediate so the markers are gone before the list is dropped, unlike
		// ClearPitchZoneBall, which defers destruction to the end of the frame.
		for ( int i=listPitchZoneBall.Count-1 ; i>=0; --i ) {
			DestroyImmediate(listPitchZoneBall[i]);
		}
		listPitchZoneBall.Clear();
		listPitchZoneBall = null;
	}

	virtual public void Update() {
	}

	protected Vector3 GetUIToWorldPos( Vector3 Worldpos ) {
		// Projects a world point through the LOD object's camera into screen space, then back out
		// through the UI camera. Z is flattened to 0 so the result lies on the UI plane.
		Vector3 screenPos = GlobalData.g_LODObject.camera.WorldToScreenPoint( Worldpos );
		Vector3 temp = uiCamera.GetComponent<Camera>().ScreenToWorldPoint(screenPos);
		temp.z = 0;
		return temp;
	}



	protected void GetBallSpeed( BALLDATA ballData , out int _outBallSpeed ) {

		// 투구카메라의 초당 이동거리 구하기
		float fSecPrtMeter = 1f;

		// fSecPrtMeter defaults to 1, so the speed formula still divides by a nonzero value when
		// no Hit-mode manager is found.
		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Hit )
		{
			HLSceneManager hlsm = (HLSceneManager)GlobalData.GetGameManager();
			if ( null != hlsm ) {
				fSecPrtMeter = hlsm.m_fSecPrtMeter;
			}
		}
		else
		{
			fSecPrtMeter = m_Mgr.m_HDLHitScene.m_fSecPrtMeter;
		}


		// 거리가 바,꿔서는 안됨
		float fStardardThrowDist = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);

		// Distance times 3600, divided by the camera's per-meter time. The cast truncates before
		// the integer division by 1000: with a distance of 18 and fSecPrtMeter 0.5, fSpeed is
		// 129600, and a ratio of 1 gives 129.
		float fSpeed = fStardardThrowDist * 3600.0f / (fSecPrtMeter);

		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Hit ) {
			_outBallSpeed = (int)(fSpeed * ballData.fHitViewThrowRatio)/1000;
		}
		else {
			// Outside Hit mode, the batter view uses the hit-view ratio and every other play type
			// uses the throw-view ratio.
			if ( PLAY_SCENE_TYPE.ePST_BATTER == m_Mgr.m_PlayType ) {
				_outBallSpeed = (int)(fSpeed * ballData.fHitViewThrowRatio)/1000;
			}
			else {
				_outBallSpeed = (int)(fSpeed * ballData.fThrowViewThrowRatio)/1000;
			}
		}
	}


	public	void	ClearPitchZoneBall() {
		for ( int i=0 ; i<listPitchZoneBall.Count ; ++i ) {
			// Destroy takes effect at the end of the frame, so the objects can linger for the
			// current frame after the list is cleared.
			GameObject.Destroy( listPitchZoneBall[i] );
		}
		listPitchZoneBall.Clear();
	}

	/// <summary>
	/// eRT_None and eRT_PITCHING_SELECT both hide the text; any other type shows it with the table
	/// entry at its enum value.
	/// </summary>
	public void SetRStickTexture( eRSTICK_TYPE rsType ) {
        if (rsType == eRSTICK_TYPE.eRT_None)
        {
			m_RightStickText.gameObject.SetActive(false);
		}
        else if (rsType == eRSTICK_TYPE.eRT_PITCHING_SELECT)
        {
            m_RightStickText.gameObject.SetActive(false);
        }
        else
        {
			m_RightStickText.gameObject.SetActive(true);
			m_RightStickText.GetComponent<UISprite>().spriteName = m_RightStickTexture[(int)rsType];
		}
	}

	public bool IsRStickSkip() {
		// True only while the text sprite shows table slot 6, which SetRStickTexture sets.
		return (m_RightStickText.GetComponent<UISprite>().spriteName == m_RightStickTexture[6]);
	}

	public	void	SetActiveRStick( bool bActive ) {
		m_RightStick.gameObject.SetActive( bActive );
	}

	public	void	SetFuncLRtick( MonoBehaviour monoTarget , string szPressName , string szRealeaseName ) {
		// Does nothing when the stick has no UIEventTrigger. Otherwise the methods on monoTarget
		// named by the two strings are added to the press and release lists.
		UIEventTrigger	trigger = m_RightStick.gameObject.GetComponent<UIEventTrigger>();
		if ( null != trigger )
		{
			EventDelegate	delegatePress = new EventDelegate(monoTarget, szPressName );
			EventDelegate.Add(trigger.onPress, delegatePress );

			EventDelegate	delegateRelease = new EventDelegate(monoTarget, szRealeaseName );
			EventDelegate.Add(trigger.onRelease , delegateRelease );
		}
	}

	public	void	ShowPitchZoneListAll() {
		foreach( GameObject obj in listPitchZoneBall ) {
			obj.SetActive( true );
		}
	}


	public	void	AddPitchZoneBall( bool bBatter = false ) {
		// 이전 공 알파 조정
		if ( listPitchZoneBall.Count > 0 )
		{
			// Each older marker's alpha is 1 minus 0.2 per step from the end of the list, floored
			// at 0.1. With three markers, indices 2, 1 and 0 get 0.8, 0.6 and 0.4; markers five or
			// more steps back get 0.1.
			for ( int i=0 ; i<listPitchZoneBall.Count; ++i ) {

				// Only the most recent existing marker is re-activated here; ShowPitchZoneListAll
				// turns all of them on.
				if ( i == listPitchZoneBall.Count - 1 ) {
					listPitchZoneBall[i].SetActive(true);
				}

				UISprite[] uiSprList = listPitchZoneBall[i].GetComponentsInChildren<UISprite>();
				for ( int j=0 ; j<uiSprList.Length ; ++j) {

					float fAlpha = 1 - ( ( listPitchZoneBall.Count - i ) * 0.2f );
					if ( fAlpha <= 0 ) {
						fAlpha = 0.1f;
					}

					uiSprList[j].color = new Color( uiSprList[j].color.r , uiSprList[j].color.g , uiSprList[j].color.b , fAlpha );
				}
			}
		}

		// 새로운 공 AddList
		GameObject goBall = GameObject.Instantiate(Resources.Load("UI/PitchZone_BallGroup")) as GameObject;

		UISprite[] uiSprBallList = goBall.GetComponentsInChildren<UISprite>();
		UISprite	uiSprBall = null;
		UISprite	uiSprBallMark = null;

		// Child sprites are matched by exact name: "PitchZone_Ball" becomes the mark and
		// "PitchZone_Ball_ball" the ball.
		for ( int i=0; i<uiSprBallList.Length ; ++i ) {
			if ( uiSprBallList[i].name == "PitchZone_Ball" ) {
				uiSprBallMark = uiSprBallList[i];
			}
			else if ( uiSprBallList[i].name == "PitchZone_Ball_ball" ) {
				uiSprBall = uiSprBallList[i];
			}
		}

		Vector3 pitchFinalPos = m_Mgr.m_HDLHitScene.m_PitchFinalPos;
		Vector3	pos = GetUIToWorldPos(new Vector3(pitchFinalPos.x, pitchFinalPos.y, 0));
		// The marker is parented under the batter or pitcher zone before its world position is
		// set, so the projected point is where it ends up.
		goBall.transform.parent = bBatter ? goBatterZone.transform : goPitcherZone.transform;
		goBall.transform.localScale = Vector3.one;
		goBall.transform.position = pos;
		goBall.SetActive(true);

		listPitchZoneBall.Add( goBall );

		// Only one of the two sprites stays enabled: the mark for a pitch inside the strike zone,
		// the ball for one outside it.
		if ( m_Mgr.m_HDLHitScene.IsBallInStrikeZone() == true ) {
			uiSprBall.enabled = false;
		}
		else {
			uiSprBallMark.enabled = false;
		}
	}


	/// <summary>
	/// Maps pitch types 1 to 8 to short sprite-name codes; any other value gives an empty string.
	/// </summary>
	protected string _GetPitchName( int nType ) {

		switch( nType ) {
			case 1 : return "4fb"; 
			case 2 : return "cut";
			case 3 : return "sld";
			case 4 : return "crv";
			case 5 : return "frk";
			case 6 : return "snk";
			case 7 : return "2fb";	
			case 8 : return "chg";
		}

		return string.Empty;
	}

}
