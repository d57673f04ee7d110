/*
 * Runs one plate appearance of the in-game baseball scene. Player actions, stick input and
 * animation-complete callbacks move the shared scene state machine (m_SceneState) from one
 * HDLS_STATUS to the next. StartThrowMotion builds the pitch, either from the user's aim or from
 * the AI through BuildAndCalcBall/AIBuildAndCalcBall, which fill m_Spline, m_PitchPos,
 * m_fThrowForce and m_fBallQualityForce. When the pitcher's throw motion completes,
 * OnMotionComplete calls OnThrowByMotion, which rebuilds the spline from the hand position and
 * settles AI timing, the AI swing and a possible dead ball. OnHitByMotion, OnHitAI and the two
 * bunt handlers then use those values to turn contact into launch angles and force for the hit
 * ball. Start must run before anything else, because it finds the scene objects and calls
 * Initialize, which creates the scene state and the camera manager.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Most fields below are per-pitch state shared between the throw, swing, result and camera
/// methods, so a value written by one method is often read several calls later by another.
/// </summary>
public class HDLHitScene : ClassObject
{
	// SceneStateManager.
	public HDLSCameraManager		m_CameraManager;
	/// <summary>
	/// Never assigned in this class, so the owner must set it before Start runs. Initialize already
	/// reads its m_SceneUI, and almost every method forwards UI, invoke and count calls through it.
	/// </summary>
	public HDLSceneManager			m_HDLSceneManager;
	/// <summary>
	/// Created in Initialize. It holds the current HDLS_STATUS together with the isHit/isSteal
	/// flags, hitter and pitcher modes and m_fCheckTime, which many methods read and write.
	/// </summary>
	public HDLSceneState			m_SceneState;

	/// <summary>
	/// The four participants are not assigned here; they must be set before admission, throw or hit
	/// methods run, since those methods dereference them without null checks (apart from
	/// SetPitcherReleaseStatePos).
	/// </summary>
	public AIPlayer					m_PlayerPitcher;
	public AIPlayer					m_PlayerBatter;
	public AIPlayer					m_PlayerCatcher;
	public AIPlayer					m_PlayerJudge;

	/// <summary>
	/// Three placeholder AIPlayers are made in Initialize. During the home-run home-in sequence
	/// slot 0 can be replaced by a newly equipped dummy flagged m_HRDummy, and any flagged dummy is
	/// destroyed when a home-in motion completes.
	/// </summary>
	public AIPlayer[] m_PlayerHRDummy;

	/// <summary>
	/// Target point in the plate plane. The user's pitch forces z to 0, and AI Vector2 results
	/// reach it by implicit conversion with z 0. m_THPoint aims at it with LookAt, which sets the
	/// spline rotation.
	/// </summary>
	public Vector3					m_PitchPos		= Vector3.zero;
	public Vector3					m_PitchFinalPos	= Vector3.zero;
	public Vector3					m_PitchHalfPos	= Vector3.zero;
	/// <summary>
	/// The spline position at the ball data's zero-position time (or fInTime after BuildNewSpline).
	/// Each of the three spline builders recomputes it.
	/// </summary>
	public Vector3					m_PitchZeroPos	= Vector3.zero;
	public Vector3					m_CatcherPos	= Vector3.zero;
	
	/// <summary>
	/// Start is the strike-zone centre. Target is the final pitch position plus a random offset
	/// sized by release quality. Curr starts equal to Start and serves as the AI batter's
	/// contact-box centre in OnHitAI and OnBuntByAI.
	/// </summary>
	public Vector3					m_AutoTrackingStartPos	= Vector3.zero;
	public Vector3					m_AutoTrackingTargetPos	= Vector3.zero;
	public Vector3					m_AutoTrackingCurrPos	= Vector3.zero;

	/// <summary>
	/// Ball type for the current pitch. It comes from the pitcher UI prediction (user pitch) or
	/// from the AI pitcher's pitch type, and BuildAndCalcBall replaces it with the first ball data
	/// id when the lookup fails.
	/// </summary>
	public int						m_currBallTypeID;
	/// <summary>
	/// Starts at 1 and is overwritten in StartThrowMotion with the absolute gauge-derived scale
	/// that widens the user's pitch scatter.
	/// </summary>
	private float					m_PitchGaugeScaleValue	= 1.0f;
	/// <summary>
	/// Makes Initialize run its body once; it is set before the home-run dummies are created.
	/// </summary>
	private bool					m_bInit					= false;
	private BALLDATA				m_BallData				= null;
	public float					m_fAutoTrackingSpeed	= 0.0f;
	/// <summary>
	/// Output of GameRule.CalcBallSpeed for the current pitch; 1.1 is only the value before the
	/// first pitch is built.
	/// </summary>
	[HideInInspector] public float					m_fSecPrtMeter			= 1.1f;
	[HideInInspector] public Spline					m_Spline				= null;

	[HideInInspector] public s_LevelManager			LEVEL_MANAGER;

	/// <summary>
	/// Helper transform placed at the release point so that LookAt(m_PitchPos) yields the rotation
	/// the spline is turned by.
	/// </summary>
	private GameObject				m_THPoint;
	private GameObject				m_PitcherReleaseState			= null;
	private GameObject				m_DeadCollider					= null;

	/// <summary>
	/// Set when the user's pitch has a bad release. StartPrepare consumes it once to show the
	/// bad-release UI, unless the tired-pitcher state takes over, and StartChangeInning clears it.
	/// </summary>
	private bool					m_bPitcherBadRelease			= false;

	/// <summary>
	/// Cycles through the four batter stretch motions; GetBatterStrechMotion advances it before
	/// returning, so the first admission plays STRETCH_2.
	/// </summary>
	PLAYER_MOTION_TYPE				m_Batter_Strech_Motion			= PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
	
	/// <summary>
	/// Makes OnHitAI produce at most one hit per pitch; the pitcher-play branch of StartThrowMotion
	/// resets it.
	/// </summary>
	private bool					m_bAIHit						= false;
	/// <summary>
	/// Tool toggles: auto hit and auto home run replace the hit data in OnHitByMotion, strike hit
	/// fixes the AI pitch target, and AI code hit lets OnHitAI take the manager's preset hit
	/// values.
	/// </summary>
	public bool						m_bAutoHit						= false;
	private bool					m_bAutoHomeRun					= false;
	private bool					m_bStrikeHit					= false;
	private bool					m_bAICodeHit					= false;
	
	public BPLAYER_COURSE			m_SelectedCourse;
	public Vector2					m_ContactBoxPos;
	
	/// <summary>
	/// Written by CalcAIHitTimming and CalcAISwing in OnThrowByMotion. OnHitAI refuses to hit
	/// unless m_bAISwing is true.
	/// </summary>
	public float					m_fAIHitTime = 0.0f;
	public bool						m_bAISwing = false;
	
	/// <summary>
	/// Both are set while the pitch is built and later feed GameRule.CalcHitPower in every hit and
	/// bunt path, so they always describe the most recent pitch.
	/// </summary>
	private float					m_fThrowForce = 0.0f;
	private float					m_fBallQualityForce = 0.0f;
	
	/// <summary>
	/// Set by OnStartBuntAI. Update polls it every frame and starts the bunt-hit motion once the
	/// ball has travelled far enough, then clears it.
	/// </summary>
	private bool					m_bIsBuntStart = false;
	
	public GameObject				m_HDBall;
	public bool						m_bDeadBall						= false;
	/// <summary>
	/// Result of CalcAIBuntProcess. It is passed to ActiveSteal and makes StartThrowMotion start
	/// the AI bunt on a user pitch.
	/// </summary>
	public bool						m_bAIProcessBunt				= false;
	
	/// <summary>
	/// eBPP_RELEASE_MAX means no release has been chosen: CalcPitchPosition then keeps a zero
	/// scatter radius, CalcAIAutoTracking a zero offset, CalcAIHitTimming its 1.0 factor, and
	/// CalcAISwing never swings.
	/// </summary>
	private BPLAYER_PITCH_RELEASE	m_PitcherRelease				= BPLAYER_PITCH_RELEASE.eBPP_RELEASE_MAX;

	/// <summary>
	/// Canned entries made by PreparePositiveData. The Find/GetRandom helpers remove each entry
	/// they return, so every entry can be handed out once per fill.
	/// </summary>
	private System.Collections.Generic.List<HOG_POSITIVE_DATA>	m_HOGPositiveListPlayer;
	private System.Collections.Generic.List<HOG_POSITIVE_DATA>	m_HOGPositiveListAI;
	
	private BGlobalConstTBL			m_GlobalConstTBL;
	
	/// <summary>
	/// True only for a pitch thrown in winning-shot pitcher mode; StartPrepare clears it before the
	/// next pitch.
	/// </summary>
	private bool					m_IsPerfectBall					= false;

	/// <summary>
	/// Counts down with smoothDeltaTime in Update and wraps back to 60 when it goes below zero.
	/// </summary>
	private float					m_HandPlayStartTime				= 60f;
	
	/// <summary>
	/// Set when the home-run camera starts; nothing in this class clears it.
	/// </summary>
	public bool						m_bEnableHomerunCam				= false;

	/// <summary>
	/// The final hit data from OnHitByMotion (after tool, wind and override adjustments).
	/// ActiveHomeRunCamera hands these to the home-run camera, so they must be written before it
	/// runs.
	/// </summary>
	public Vector3					m_vHitPos;
	public float					m_fLH;
	public float					m_fLR;
	public float					m_fHitForceRandom;
	public float					m_fHitRate;
	
	/// <summary>
	/// -1 when the pitch needs no extra catcher motion, otherwise the edge-of-zone motion number
	/// that SetCatcherMotion(Vector3) computed.
	/// </summary>
	public int						m_nCatcherExMotionNo;
	/// <summary>
	/// Picks the HD ball throw animation suffix: 2, 3 and 4 add "_2", "_3" and "_4", and any other
	/// value plays the base name.
	/// </summary>
	public int						m_nCatcherReturnAnimNo;
	public bool						m_bEnableSwingRecord;
	/// <summary>
	/// The swing-out camera chosen by _SetSwingOUt for the batter's side.
	/// </summary>
	public eCameraType				m_InvokeCamera = eCameraType.eCT_NONE;

	/// <summary>
	/// One-shot switches: the first tired-pitcher check that succeeds turns its flag off, so the
	/// TIREDPITCHER state is entered at most once per flag.
	/// </summary>
	public bool m_bEnablePitcherTiredMotion	= true;
	public bool m_bEnablePitcherTiredMotionAI	= true;

	/// <summary>
	/// Does nothing; real setup happens in Start and Initialize.
	/// </summary>
	public HDLHitScene()
	{
	}

	/// <summary>
	/// Clears the press latch so the next stick release is ignored until a new accepted press.
	/// </summary>
	public void ResetStickPressed()
	{
		m_bRStickPressed = false;
	}

	/// <summary>
	/// Puts the bad-release marker over the pitcher, higher and larger in the batter view (y 2.7,
	/// scale 0.7) than in the pitcher view (y 2.3, scale 0.35). Start must already have found
	/// m_PitcherReleaseState.
	/// </summary>
	public void SetPitcherReleaseStatePos( bool bPlaytypeBatter )
	{
		if( m_PlayerPitcher != null ) {
			Vector3 pos = m_PlayerPitcher.GetGameObject().transform.position;
			
			
			Vector3 scl;
			if( bPlaytypeBatter ) {
				pos.y = 2.7f;
				scl = new Vector3(0.7f, 0.7f, 0.07f);
			}
			else {
				pos.y = 2.3f;
				scl = new Vector3(0.35f, 0.35f, 0.03f);
			}
			
			m_PitcherReleaseState.transform.position = pos;
			m_PitcherReleaseState.transform.localScale = scl;
		}
	}

	/// <summary>
	/// Called at the start of every throw and before each dead-ball recomputation, so a dead-ball
	/// flag never carries over to the next pitch.
	/// </summary>
	void ClearDeadBallStatus()
	{
		m_bDeadBall = false;
	}

	
	public bool CheckDeadBall()
	{
		return m_bDeadBall;
	}
	
	/// <summary>
	/// Returns a fixed point and does not depend on the pitch.
	/// </summary>
	public Vector3 GetDeadBallPos()
	{
		Vector3 pos = new Vector3(0.0f, 0.0f, 0.40f);
		
		return pos;
	}

	public void DeactivePitcherReleaseState()
	{
		m_PitcherReleaseState.SetActive(false);
	}
	
	/// <summary>
	/// Identifies this object type to ClassObject users by the constant 1000.
	/// </summary>
	public override int GetClassType()
	{
		return 1000;
	}

	/// <summary>
	/// Rebuilds both lists from scratch with five entries each. Mirrored pairs use a 50% coin to
	/// pick the sign of the second value. The AI list holds a foul, a defense catch, double outs
	/// with both signs and a sliding catch. The player list holds a fair ball, a sliding catch,
	/// either a defense catch or a sliding catch, and two home runs with random values.
	/// </summary>
	void PreparePositiveData()
	{
		m_HOGPositiveListPlayer			= new System.Collections.Generic.List<HOG_POSITIVE_DATA>();
		m_HOGPositiveListAI				= new System.Collections.Generic.List<HOG_POSITIVE_DATA>();
		
		HOG_POSITIVE_DATA hogPositiveData;
		
		

		// Utility.CheckRandomPer100(50) is a coin flip, so each mirrored entry takes one of its
		// two variants.
		if (Utility.CheckRandomPer100(50.0f))
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FOUL, 12.602080f, 45.523190f, 400.973400f);
		}
		else
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FOUL, 11.602080f, -045.523190f, 400.973400f);
		}
		m_HOGPositiveListAI.Add(hogPositiveData);
		
		if (Utility.CheckRandomPer100(50.0f))
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 005.541520f, 17.279705f, 332.662000f);
		}
		else
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 005.541520f, -17.279705f, 332.662000f);
		}
		m_HOGPositiveListAI.Add(hogPositiveData);


		hogPositiveData					= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, 3.0f, -5.279706f, 240.662000f);
		m_HOGPositiveListAI.Add(hogPositiveData);

		hogPositiveData					= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, 3.0f, 5.279706f, 240.662000f);
		m_HOGPositiveListAI.Add(hogPositiveData);


		if (Utility.CheckRandomPer100(50.0f))
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 010.149030f, -44.037580f, 263.036200f);
		}
		else
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 010.149030f, 44.037580f, 263.036200f);
		}
		m_HOGPositiveListAI.Add(hogPositiveData);

		if (Utility.CheckRandomPer100(50.0f))
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FAIR, 010.602080f, 44.823190f, 400.973400f);
		}
		else
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FAIR, 009.602080f, -44.723190f, 400.973400f);
		}
		m_HOGPositiveListPlayer.Add(hogPositiveData);
		
		if (Utility.CheckRandomPer100(50.0f))
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 010.149030f, -44.037580f, 263.036200f);
		}
		else
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 010.149030f, 44.037580f, 263.036200f);
		}
		m_HOGPositiveListPlayer.Add(hogPositiveData);
		
		if (Utility.CheckRandomPer100(50.0f))
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 005.541520f, 17.279705f, 332.662000f);
		}
		else
		{
			hogPositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 005.541520f, -17.279705f, 332.662000f);
		}
		m_HOGPositiveListPlayer.Add(hogPositiveData);


		// The home-run entries draw their first value from 35 to 40 and their second from -40 to
		// 40 each time the lists are filled.
		hogPositiveData					= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, Random.Range(35.0f, 40.0f), Random.Range(-40.0f, 40.0f), 340.662000f);
		m_HOGPositiveListPlayer.Add(hogPositiveData);

		hogPositiveData					= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, Random.Range(35.0f, 40.0f), Random.Range(-40.0f, 40.0f), 340.662000f);
		m_HOGPositiveListPlayer.Add(hogPositiveData);
	}
	
	/// <summary>
	/// Linear search for the first entry of the type. The match is removed so the next call returns
	/// the next one. On a miss the out value is a HOME_RUN placeholder of zeros, so callers must
	/// check the bool.
	/// </summary>
	bool FindHOGPositiveDataPlayer(HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData)
	{
		for(int i=0; i<m_HOGPositiveListPlayer.Count; i++)
		{
			if (m_HOGPositiveListPlayer[i].type == type)
			{
				PositiveData			= m_HOGPositiveListPlayer[i];
				m_HOGPositiveListPlayer.RemoveAt(i);
				return true;
			}
		}

		PositiveData					= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
		return false;
	}
	
	/// <summary>
	/// Same first-match-and-remove search as the player version, over the AI list.
	/// </summary>
	bool FindHOGPositiveDataAI(HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData)
	{
		for(int i=0; i<m_HOGPositiveListAI.Count; i++)
		{
			if (m_HOGPositiveListAI[i].type == type)
			{
				PositiveData			= m_HOGPositiveListAI[i];
				m_HOGPositiveListAI.RemoveAt(i);
				return true;
			}
		}
		
		PositiveData					= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
		return false;
	}
	
	/// <summary>
	/// Random.Range with ints excludes the maximum, so for 5 entries the index is 0 to 4. The
	/// chosen entry is removed; an empty list returns false with the zero HOME_RUN placeholder.
	/// </summary>
	bool GetRandomHOGPositiveDataPlayer(out HOG_POSITIVE_DATA PositiveData)
	{
		if (m_HOGPositiveListPlayer.Count == 0)
		{
			PositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
			return false;
		}
		
		int index						= Random.Range(0, m_HOGPositiveListPlayer.Count);
		PositiveData					= m_HOGPositiveListPlayer[index];
		m_HOGPositiveListPlayer.RemoveAt(index);
		return true;
	}
	
	/// <summary>
	/// Same remove-on-draw random pick as the player version, over the AI list.
	/// </summary>
	bool GetRandomHOGPositiveDataAI(out HOG_POSITIVE_DATA PositiveData)
	{
		if (m_HOGPositiveListAI.Count == 0)
		{
			PositiveData				= new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
			return false;
		}
		
		int index						= Random.Range(0, m_HOGPositiveListAI.Count);
		PositiveData					= m_HOGPositiveListAI[index];
		m_HOGPositiveListAI.RemoveAt(index);
		return true;
	}

	/// <summary>
	/// Order matters: the scene objects are found first, the lists are filled, and Initialize then
	/// creates the state and camera managers. If either named object is missing, GameObject.Find
	/// returns null and the SetActive call fails.
	/// </summary>
	public void Start()
	{
		m_THPoint						= GameObject.Find("THPoint");
		m_PitcherReleaseState			= GameObject.Find("PitcherReleaseState");
		m_PitcherReleaseState.SetActive(false);

		PreparePositiveData();
		Initialize();
	}
	
	public void SetPlayType(PLAY_SCENE_TYPE type)
	{
	}

	/// <summary>
	/// Uses the cached LEVEL_MANAGER if present. Otherwise it looks for a "LevelManager" object and
	/// registers its s_LevelManager globally. It returns false when none is found, and Initialize
	/// only logs that case.
	/// </summary>
	bool AttachingLevelManager()
	{
		if (LEVEL_MANAGER != null)
			return true;

		GameObject obj			= GameObject.Find("LevelManager");
		
		if (obj)
		{
			LEVEL_MANAGER		= obj.GetComponent<s_LevelManager>();
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			return true;
		}

		return false;
	}

	public BPlayerCardBaseInfo GetBatterBaseInfo()
	{
		return m_PlayerBatter.GetCardBaseInfo();
	}
	
	public int GetCurrBallTypeID()
	{
		return m_currBallTypeID;
	}
	
	public void SetPlayGame()
	{
		m_HDLSceneManager.SetPlayGame();
	}
	
	public void SetPitchRelease(BPLAYER_PITCH_RELEASE pitch)
	{
		m_PitcherRelease			= pitch;
	}
	
	public void SetPitchTiming(float fValue)
	{
		m_PitchGaugeScaleValue		= fValue;
	}
	
	public float GetPitchTimming()
	{
		return m_PitchGaugeScaleValue;
	}
	
	/// <summary>
	/// Enters the throw-timing wait and hides the player info. A pitcher-side stick press in this
	/// state then moves on to SetActiveThrowMotion.
	/// </summary>
	public void SetActiveThrowTiming()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_WAIT_THROWTIMING);
		m_HDLSceneManager.m_SceneUI.ShowPlayerInfoGroup(false);
	}
	/// <summary>
	/// The bunt decision is recomputed here only when the user pitches. The resulting flag goes to
	/// ActiveSteal before the state switches to WAIT_THROW.
	/// </summary>
	public void SetActiveThrowMotion()
	{
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
			CalcAIBuntProcess();//AI가 번트를 예상하는것이므로 AI에게만 번트관련 AI관련계산...

		m_HDLSceneManager.ActiveSteal(m_bAIProcessBunt);
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_WAIT_THROW);
	}
	
	public void ApplyPlayerDataToPredictGroup()
	{
		m_HDLSceneManager.m_SceneUI.PitcherUI.ApplyPlayerDataToPredictGroup(m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo(), m_PlayerPitcher.GetCardBaseInfo());
	}
	
	public BPLAYER_PITCH_RELEASE GetCurPitchRelease()
	{
		return m_PitcherRelease;
	}
	
	/// <summary>
	/// The level manager must be attached before the global constant table is read from it. The
	/// START state is entered only after the camera manager exists and has the scene UI.
	/// </summary>
	public void Initialize()
	{
		if (m_bInit == false)
		{
			if (AttachingLevelManager() == false)
			{
				Debug.Log("Attaching Level Manager Failed!!");
			}
			
			m_SceneState			= new HDLSceneState();
			if (m_SceneState.Initialize(this) == false)
			{
				Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");
			}
			
			
			m_CameraManager			= new HDLSCameraManager();
			m_CameraManager.Start();
			m_CameraManager.SetSceneUI(m_HDLSceneManager.m_SceneUI);
			m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_START);
			
			// The constant table loaded here supplies every AI percentage, width and radius lookup
			// below.
			m_GlobalConstTBL		= LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
			
			m_bInit					= true;


			m_PlayerHRDummy = new AIPlayer[3];
			m_PlayerHRDummy[0] = new AIPlayer();
			m_PlayerHRDummy[1] = new AIPlayer();
			m_PlayerHRDummy[2] = new AIPlayer();
		}
	}

	/// <summary>
	/// Enters the visual intro state; OnCallBackVisual forwards its end to the manager.
	/// </summary>
	public void StartGround()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_VISUAL);
	}

	public void StartLineUp()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_LINEUP);
		m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA);

		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
		m_HDLSceneManager.OnEnterLineUp();		
	}

	/// <summary>
	/// Gets the next stretch motion from the four-step rotation and chooses the stretch camera by
	/// batter side. Stretches 3 and 4 switch to a follow camera on the batter. m_fCheckTime is set
	/// per motion, for example 11 s for STRETCH_3 and 8 s for the base stretch. The pitcher and
	/// catcher get random idle motions.
	/// </summary>
	public void StartBatterAdmission()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_BATTER_ADMISSION);

		bool bLeftHitter		= m_PlayerBatter.IsLeftHitter();
		m_CameraManager.ActiveCamera(bLeftHitter ? eCameraType.eCT_STRETCH_BATTER_L : eCameraType.eCT_STRETCH_BATTER_R);

		DeActiveBroadcastCamera();
		
		PLAYER_MOTION_TYPE 		strechType	= GetBatterStrechMotion();
		
		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
		
		m_HDLSceneManager.GetAIPlayerManager().BatterSetBatterPosition(m_PlayerBatter, false);
		
		// Only these two stretches replace the fixed camera with one that follows the batter
		// object.
		if (strechType == PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3 || strechType == PLAYER_MOTION_TYPE.ePMT_B_STRETCH_4)
			m_CameraManager.ActiveCamera(bLeftHitter ? eCameraType.eCT_STRETCH_BATTER_L_FOLLOW : eCameraType.eCT_STRETCH_BATTER_R_FOLLOW, m_PlayerBatter.GetGameObject());
			
		m_PlayerBatter.PlayAnimation(strechType);

		switch (strechType)
		{
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:			// 2개
			m_SceneState.m_fCheckTime = 7.0f;
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:			// 3개
			m_SceneState.m_fCheckTime = 11.0f;
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_4:			// 토끼
			m_SceneState.m_fCheckTime = 7.0f;
			break;
		default:											// 1 개
			m_SceneState.m_fCheckTime = 8.0f;
			break;
		}

		// An int range that excludes 3 yields 0, 1 or 2, so one of the three pitcher stretch
		// motions is always played.
		int nRandNo				= Random.Range(0, 3);
		switch (nRandNo)
		{
		case 0:
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH);
			break;
		case 1:
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH_2);
			break;
		case 2:
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH_3);
			break;
		}

		if (Utility.CheckRandomPer100(50.0f))
		{
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1);
		}
		else
		{
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2);
		}
	}
	
	/// <summary>
	/// Removes any HD return-ball object left from the previous batter when the pitcher admission
	/// starts.
	/// </summary>
	public void StartPitcherAdmission()
	{
		m_HDLSceneManager.m_SceneUI.ShowEnterPitcherAdmission();
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_PITCHER_ADMISSION);
		DestroyHDBall();
	}


	public void StartScore()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_SCORE);
	}

	/// <summary>
	/// Recentres and resets the stick. The AI-side tired flag lets the tired-pitcher scene play
	/// once; after that the steal state is entered directly.
	/// </summary>
	public void StartStealBase()
	{
		m_HDLSceneManager.m_SceneUI.StickUI.LStickCenterPosition();
		m_HDLSceneManager.m_SceneUI.StickUI.ResetStick();

		if( m_bEnablePitcherTiredMotionAI && _CheckTiredPitcher() ) {
			m_bEnablePitcherTiredMotionAI = false;
			m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_TIREDPITCHER);
		}else{
			m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_STEAL);
		}
	}
	
	public void StartPrediction()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_WAIT_PITCHPREDICTION);
		m_HDLSceneManager.m_SceneUI.SetActiveBallPicker(false, Vector3.zero);
	}
	
	public void SetPitcherBadRelease(bool bActive)
	{
		m_HDLSceneManager.m_SceneUI.SetPitcherBadRelease(bActive);
	}
	
	/// <summary>
	/// Prepares the next pitch. The bad-release banner appears only when the tired-pitcher scene
	/// will not run, and the perfect-ball flag and hit-group hiding are cleared. The target state
	/// is then chosen: tired pitcher, pitcher change in promotion mode, or the normal PREPARE.
	/// </summary>
	public void StartPrepare()
	{
		// True only while the user-side flag is still enabled and the pitcher's league stamina
		// rate is below 0.3.
		bool bTiredPitcher = m_bEnablePitcherTiredMotion && _CheckTiredPitcher() ? true : false;
		if( m_bPitcherBadRelease && !bTiredPitcher) {
			SetPitcherBadRelease(true);
			m_bPitcherBadRelease			= false;
		}
		if(m_IsPerfectBall) 
			m_IsPerfectBall = false;
		
		m_HDLSceneManager.m_SceneUI.m_bHitGroupHideByMotion	= false;

		m_HDLSceneManager.m_SceneUI.StickUI.LStickCenterPosition();
		m_HDLSceneManager.m_SceneUI.StickUI.ResetStick();		

		if( bTiredPitcher ) {
			m_bEnablePitcherTiredMotion = false;
			m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_TIREDPITCHER);
		}
		else if( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion ) {
			S_PROMOTION_CHARACTER mgr = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if( mgr != null ) {
				if( mgr.bBatter == false ) {
					if( _CheckPromotionPitcherChange() == false ) {
						m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_PREPARE);
					}else {
						m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CHANGE_PITCHER);
					}
				}else {
					m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_PREPARE);
				}
			}else {
				m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_PREPARE);
			}
		}
		else {
			m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_PREPARE);
		}
	}

	/// <summary>
	/// When the user pitches, the turn end is delayed by asking the manager to call its own
	/// StartTurnEnd by name one second later. Otherwise READY_TURNEND is entered at once.
	/// </summary>
	public void StartTurnEnd()
	{
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			m_HDLSceneManager.Invoke("StartTurnEnd", 1.0f);
		}
		else
		{
			m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_READY_TURNEND);
		}
	}
	
	
	public void StartBallDead()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_BALLDEAD);
	}
	
	public void StartHomeRunScene()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_HOMERUNSCENE);
	}
	
	
	public void StartCalcPitching()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CALCPITCH);
	}
	
	public void StartCalcOut()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CALCOUT);
	}

	public void StartStrikeOutInningChange()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_STRIKEOUTINNINGCHANGE);
	}
	
	public void StartChangeInning()
	{
		m_bPitcherBadRelease	= false;
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CHANGEINNING);
	}

	/// <summary>
	/// The win test pairs IsMyHome with the sign of CompareScore: home with +2 or away with -1
	/// passes. Only the pitcher play type gets the celebration state; every other outcome goes to
	/// RESULT.
	/// </summary>
	public void StartGameResult()
	{
		bool bMaxHome			= GlobalData.m_PlayData.IsMyHome;
		if ((bMaxHome == true && GlobalData.m_PlayData.AIsimulator.CompareScore() > 0) ||
			(bMaxHome == false && GlobalData.m_PlayData.AIsimulator.CompareScore() < 0))
		{
			if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER ) {
				m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_WINNINGCELEBRATION_P);
			}else {
				m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_RESULT);
			}
		}
		else
		{
			m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_RESULT);
		}
	}

	/// <summary>
	/// Ignores the call while a count, result, bunt-out or celebration state is active, so a late
	/// timer cannot pull the scene back into user control. The wait time is set before the state
	/// switch so the new state starts with it.
	/// </summary>
	public void StartUserControlWait(float fTime)
	{
		switch (m_SceneState.GetSceneState())
		{
		case HDLS_STATUS.eHDLS_STRIKEOUTINNINGCHANGE:		return;
		case HDLS_STATUS.eHDLS_CALCPITCH:					return;
		case HDLS_STATUS.eHDLS_CALCOUT:						return;
		case HDLS_STATUS.eHDLS_READY_TURNEND:				return;
		case HDLS_STATUS.eHDLS_BUNTOUT:						return;
		case HDLS_STATUS.eHDLS_RESULT:						return;
		case HDLS_STATUS.eHDLS_WINNINGCELEBRATION_B:		return;
		case HDLS_STATUS.eHDLS_WINNINGCELEBRATION_P:		return;
		}

		m_SceneState.SetWaitTime(fTime);
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_USER_CONTROL_WAIT);
	}

	public void StartFoulBall()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_FOULBALL);
	}

	public void StartBuntOut()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_BUNTOUT);
	}

	public void OnCallBackBatterAdmission()
	{
		m_HDLSceneManager.OnCallBackBatterAdmission();
	}
	
	public void OnCallBackPitcherAdmission()
	{
		m_HDLSceneManager.OnCallBackPitcherAdmission();
	}

	/// <summary>
	/// Hides the score UI before handing control back, so the next user-control wait starts without
	/// it.
	/// </summary>
	public void OnCallBackScore()
	{
		m_HDLSceneManager.m_SceneUI.ScoreUI.gameObject.SetActive(false);
		m_HDLSceneManager.OnCallBackUserControlWait();
	}

	/// <summary>
	/// Does nothing unless a bunt was started. It clears the bunt hitter mode and plays the cancel
	/// motion, whose completion returns the batter to wait.
	/// </summary>
	public void OnEndBuntAI()
	{
		if (m_bIsBuntStart == false)
			return;
		m_bIsBuntStart = false;
		m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCLE, false);
	}

	public void OnCallBackGround()
	{
		m_HDLSceneManager.OnCallBackGround();
	}

	public void OnCallBackLineUp()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CALLBACK_LINEUP);
	}

	public void OnCallBackLineUp2()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CALLBACK_LINEUP2);
	}

	public void OnCallBackLineUp3()
	{
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CALLBACK_LINEUP3);
	}

	public void OnCallBackDefencePosition()
	{
		m_HDLSceneManager.OnCallDefencePosition();
	}

	public void OnCallBackVisual()
	{
		m_HDLSceneManager.OnCallBackVisual();
	}

	public void OnCallBackFoulBall()
	{
		m_HDLSceneManager.OnCallBackFoulBall();
	}
	
	public void OnCallBackBallDead()
	{
		m_HDLSceneManager.OnCallBackBallDead();
	}
	
	public void OnCallBackUserControlWait()
	{
		m_HDLSceneManager.OnCallBackUserControlWait();
	}
	
	public void OnCallBackBuntOut()
	{
		m_HDLSceneManager.OnCallBackBuntOut();
	}

	public void OnCallBackDeadBall()
	{
		m_HDLSceneManager.OnCallBackDeadBall();
	}

	public void SetFocusLineUp()
	{
		m_HDLSceneManager.SetFocusLineUp();
	}

	public int GetFousLineUp()
	{
		return m_HDLSceneManager.GetFousLineUp();
	}
	
	/// <summary>
	/// Refused once contact has been made. Otherwise it enters bunt mode, and Update then triggers
	/// the bunt-hit motion when the ball is close enough.
	/// </summary>
	public void OnStartBuntAI()
	{
		if (m_SceneState.isHit)
			return;
		m_bIsBuntStart = true;
		m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_BUNT);
		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_START, false);
	}

	public void OnLeaveVisual()
	{
	}

	/// <summary>
	/// Defers the ball/strike call by half a second through the manager's invoke named "CalcBall".
	/// </summary>
	public void CalcBall()
	{
		m_HDLSceneManager.Invoke("CalcBall", 0.5f);
	}

	/// <summary>
	/// Passes isHit as the swung flag, so a whiffed swing counts as a strike even outside the zone.
	/// </summary>
	public void CalcBallJu()
	{
		CalcStrikeAndBallNotHit(m_SceneState.isHit);
	}

	public void OnCallBackTurnEnd()
	{
		m_HDLSceneManager.StartTurn(false, true);
	}

	public void OnLeaveTurnEnd()
	{
	}

	/// <summary>
	/// Moves one step along STRETCH → 2 → 3 → 4 → STRETCH and returns the new value; an unexpected
	/// stored value resets to STRETCH.
	/// </summary>
	public PLAYER_MOTION_TYPE GetBatterStrechMotion()
	{
		switch (m_Batter_Strech_Motion)
		{
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2;	return m_Batter_Strech_Motion;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:		m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3;	return m_Batter_Strech_Motion;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:		m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_4;	return m_Batter_Strech_Motion;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_4:		m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;		return m_Batter_Strech_Motion;
		}

		m_Batter_Strech_Motion						= PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
		
		return m_Batter_Strech_Motion;
	}
	
	
	
	/// <summary>
	/// Fills the batter and pitcher panels. The lineup slot is shown one higher than
	/// GetBatterCurrLineUP returns, and the pitcher's handedness is passed so the batter's split
	/// can be shown. It ends with a chance of a cheer song.
	/// </summary>
	public void SetPlayerInfo()
	{
		bool		bLeftPitcher	= false;
		
		if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false))
			bLeftPitcher		= true;
		
		m_HDLSceneManager.SetBatterInfoText(m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter) + 1, m_PlayerBatter.m_AIPlayerData, bLeftPitcher);
		m_HDLSceneManager.SetBatterRecordText(m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAVG(), m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits(), m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB(), m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN), m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.RBI));
		
		m_HDLSceneManager.SetPitcherInfoText(m_PlayerPitcher.GetCardBaseInfo().GetBackNo(), m_PlayerPitcher.m_AIPlayerData);
		m_HDLSceneManager.SetPitcherRecordText(m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.PITCHCOUNT), m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS), m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.OUTS), m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS), m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetERA());
		
		float		batterStaminaRate		= m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate(false);
		m_HDLSceneManager.m_SceneUI.SetBatterProgress(batterStaminaRate);
		
		PlayPlayerCheerSong();
	}
	
	/// <summary>
	/// Used when the human bats. Outside the tutorial the AI pitcher may first try a hold on a
	/// runner; if a target is chosen, the hold starts and the method returns without entering
	/// WAIT_THROW. Otherwise the bunt check, the steal activation and the swing-stick UI set-up
	/// follow.
	/// </summary>
	public void SetThrowMotion()
	{
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && GlobalData.m_PlayData.mode != E_GAME_MODE.Tutorial)
		{
			AIPlayer			aiRunner					= null;
			AIBASE_PLAYER_ROLE	aiRunnerHold				= AIBASE_PLAYER_ROLE.eABPR_NONE;
			
			// FindRunnerHoldTarget picks the runner, and CalcExecuteAIRunnerHold decides whether
			// the hold actually happens.
			aiRunnerHold									= CalcAIPitcherRunnerHold(out aiRunner);
			
			if (aiRunnerHold != AIBASE_PLAYER_ROLE.eABPR_NONE)
			{
				m_HDLSceneManager.m_SceneUI.ShowStealMark(false);
				m_HDLSceneManager.ActiveHold(aiRunnerHold);		
				return;
			}
		}
		
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
			CalcAIBuntProcess();//AI가 번트를 예상하는것이므로 AI에게만 번트관련 AI관련계산...

		m_HDLSceneManager.ActiveSteal(m_bAIProcessBunt);
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_WAIT_THROW);
		
		m_HDLSceneManager.m_SceneUI.BatterUI.SetRStickTexture(eRSTICK_TYPE.eRT_BATTING_SWING);
		m_HDLSceneManager.m_SceneUI.PitcherUI.SetRStickTexture(eRSTICK_TYPE.eRT_BATTING_SWING);
		
		m_HDLSceneManager.m_SceneUI.ShowPlayerInfoGroup(false);
		
		m_HDLSceneManager.ShowUIMenuButtonGroup(false);
	}

	#region Joy Stick Callback
	/// <summary>
	/// Press latch: a release only acts after this class accepted the press, and presses made while
	/// a popup is shown are never latched.
	/// </summary>
	bool m_bRStickPressed = false;
	
	/// <summary>
	/// Routes a right-stick press by play type and state. The batter swings in SWING_READY with the
	/// hit indicator locked. The pitcher starts the throw motion in WAIT_THROWTIMING (tutorial
	/// resumes at time scale 1.25), or throws with no base selected during a user-control wait.
	/// </summary>
	public void RJoystickOnPress(RJoyStick stick)
	{
		if (GameUI.IsActive_MissionNoticePopup() ||
			GameUI.IsActive_MissionGuidePopup() ||
			GameUI.IsActive_MissionWeeklyPopup() ||
			GameUI.IsActive_GamePausePopup())
		{
			return;
		}
		
		m_bRStickPressed					= true;
		
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
		{
			switch (m_SceneState.GetSceneState())
			{
			case HDLS_STATUS.eHDLS_SWING_READY:
			{
				m_HDLSceneManager.m_SceneUI.StickUI.SetHitIndicatorLock(true);
				OnHitButton();				
			}
			break;
			}
		}
		break;
			
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		{
			switch (m_SceneState.GetSceneState())
			{
			case HDLS_STATUS.eHDLS_WAIT_THROWTIMING:
			{
				if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
				{
					Time.timeScale 												= 1.25f;
					m_HDLSceneManager.m_bTutorialPause 							= false;
					m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[0].SetActive(false);
					m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(true);
				}
				
				SetActiveThrowMotion();
			}
			break;
				
			case HDLS_STATUS.eHDLS_USER_CONTROL_WAIT:
			{
				OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_NONE);	
			}
			break;
			}
		}
		break;
		}
	}

	/// <summary>
	/// Routes the release. The batter pitches the AI ball from the steal or prediction states. Both
	/// sides may skip a ball/strike result while fewer than four balls are counted, and may close a
	/// dead-ball result. If a popup is open the latch stays set for a later release.
	/// </summary>
	public void RJoyStickOnRelease(RJoyStick stick)
	{
		if (m_bRStickPressed == false)
			return;
		
		if (GameUI.IsActive_MissionNoticePopup() ||
			GameUI.IsActive_MissionGuidePopup() ||
			GameUI.IsActive_MissionWeeklyPopup() ||
			GameUI.IsActive_GamePausePopup())
		{
			return;
		}
		
		m_bRStickPressed					= false;
		int							nScnStatus		= m_SceneState.GetSceneState();
		
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
		{
			switch (nScnStatus)
			{
			case HDLS_STATUS.eHDLS_STEAL:
			case HDLS_STATUS.eHDLS_WAIT_PITCHPREDICTION:
			{
				if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
				{
					if(m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH)
					{
						m_HDLSceneManager.m_SceneUI.StickUI.stickLock			= true;
						m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[0].SetActive(false);
						m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(true);
					}
					else
					{
						m_HDLSceneManager.m_SceneUI.StickUI.stickLock			= true;
						m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[0].SetActive(false);
						m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(true);
						
						if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE)
						{
							Time.timeScale 											= 1.25f;
							m_HDLSceneManager.m_bTutorialPause 						= false;
						}
					}
				}

				SetThrowMotion();
			}
			break;

			case HDLS_STATUS.eHDLS_CALCPITCH:
			{
				// At four balls the skip is refused, so the walk continues through the four-ball
				// motion completion in OnMotionComplete.
				if (m_HDLSceneManager.GetBallCount() < 4)
				{
					m_HDLSceneManager.StartScene();
				}
			}
			break;
				
			case HDLS_STATUS.eHDLS_DEADBALL:
			{
				OnCallBackDeadBall();
			}
			break;
			}
		}
		break;

		case PLAY_SCENE_TYPE.ePST_PITCHER:
		{
			switch (nScnStatus)
			{
			case HDLS_STATUS.eHDLS_CALCPITCH:
			{
				if (m_HDLSceneManager.GetBallCount() < 4)
				{
					m_HDLSceneManager.StartScene();
				}
			}
			break;
				
			case HDLS_STATUS.eHDLS_DEADBALL:
			{
				OnCallBackDeadBall();
			}
			break;
			}
		}
		break;
		}
	}
	
	public void RJoyStickOnChange(RJoyStick stick)
	{

	}
	#endregion
	
	/// <summary>
	/// The pitcher's idle differs with runners on base (WAIT_RES) or not (WAIT); the batter and
	/// catcher go back to their wait motions.
	/// </summary>
	public void ResetPlayerMotion()
	{
		PLAYER_MOTION_TYPE	MotionType = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner() ? PLAYER_MOTION_TYPE.ePMT_P_WAIT : PLAYER_MOTION_TYPE.ePMT_P_WAIT_RES;
		PlayPitcherMotion(MotionType, false);
		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_WAIT, false);
		PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_WAIT, false);
	}

	/// <summary>
	/// The batter view hides the catcher model, and the pitcher view shows it and re-applies its
	/// shadow. Both turn off the broadcast UI afterwards.
	/// </summary>
	public void ActiveMainCamera(bool bLeft = false)
	{
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:

			eCameraType CamType			= bLeft ? eCameraType.eCT_MAINCAMERA_L : eCameraType.eCT_MAINCAMERA;

			m_CameraManager.ActiveCamera(CamType, null, false);
			m_PlayerCatcher.GetGameObject().SetActive(false);
			break;

		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCAMERA);
			m_PlayerCatcher.GetGameObject().SetActive(true);
			m_PlayerCatcher.ApplyPJShadow();
			break;
		}

		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
		m_HDLSceneManager.m_SceneUI.AdjustUI2Camera();

		DeActiveBroadcastCamera();
	}
	
	/// <summary>
	/// For non-foul balls the plain broadcast camera is used. For fouls the camera depends on the
	/// ball's LR degree: under 48 in size it stays on broadcast following the hit ball, 48 to 90
	/// uses a side foul camera (positive → FOULCAMERAL, negative → FOULCAMERAR), and 90 or more
	/// uses FOULCAMERA. For example, LR 60 selects FOULCAMERAL and LR -30 follows the ball.
	/// </summary>
	public void ActiveBroadcastCamera()
	{

		BallPhysics3 bp = GlobalData.GetBallPhysic();
		// True means the ball is a foul; the minimap and the final camera call branch on this
		// flag.
		bool bInvokeActiveBroadcastView = true;
		eCameraType camType;
		AI_BALL_STATUS aiStatus = m_HDLSceneManager.GetAIBallStatus();
		if(aiStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			camType = eCameraType.eCT_BROADCASTCAMERA;
			bInvokeActiveBroadcastView = false;
		}
		else
		{
			if(null != bp) {
				if(bp.GetLRDegree() >= 0.0f) {
					if(bp.GetLRDegree() < 48.0f) {
						camType =  eCameraType.eCT_BROADCASTCAMERA;
					}else if (bp.GetLRDegree() >= 48.0f && bp.GetLRDegree() < 90.0f) {
						camType =  eCameraType.eCT_FOULCAMERAL;
					}else {
						camType =  eCameraType.eCT_FOULCAMERA;
					}				
				}
				else {
					if(bp.GetLRDegree() > -48.0f) {
						camType =  eCameraType.eCT_BROADCASTCAMERA;
					}else if (bp.GetLRDegree() <= -48.0f && bp.GetLRDegree() > -90.0f) {
						camType =  eCameraType.eCT_FOULCAMERAR;
					}else {
						camType =  eCameraType.eCT_FOULCAMERA;
					}				
				}
			} else {
				camType =  eCameraType.eCT_BROADCASTCAMERA;
			}
		}
		
		// The ball-position indicator is shown only while the ball is still in flight and the
		// home-run camera is idle.
		if(bp != null && bp.IsImpacted() == false && m_HDLSceneManager.m_HomerunCam.IsProcess == false) {
			m_HDLSceneManager.m_SceneUI.SetActiveBallPosIndicator(true);
		}

		m_HDLSceneManager.m_SceneUI.ShowBroadcastCameraUI(true);
		
		m_HDLSceneManager.m_SceneUI.SetActivePickerGroup(false);
		m_HDLSceneManager.m_SceneUI.SetActiveStrikePicker(false);

		// The minimap is shown and refreshed only for non-foul balls when no home-run camera is
		// running; fouls hide it.
		if (bInvokeActiveBroadcastView == false)
		{
			if(m_HDLSceneManager.m_HomerunCam.IsProcess == false) {
				m_HDLSceneManager.m_SceneUI.MiniMapUI.gameObject.SetActive(true);
				m_HDLSceneManager.m_SceneUI.MiniMapUI.UpdateMinimap();
				m_HDLSceneManager.m_SceneUI.MiniMapUI.SetActiveSmallMiniMap(true);
			}
		}
		else
		{
			m_HDLSceneManager.m_SceneUI.MiniMapUI.gameObject.SetActive(false);
		}

		m_HDLSceneManager.m_SceneUI.ShowPlayerInfoGroup(false);	
		
		if (bInvokeActiveBroadcastView == false)
		{
			m_CameraManager.ActiveCamera(camType);
		}
		else
		{
			if (camType == eCameraType.eCT_BROADCASTCAMERA)
			{
				m_CameraManager.ActiveCamera(camType, GlobalData.GetSMHitBall());
			}
			else
			{
				m_CameraManager.ActiveCamera(camType);
			}
		}

		m_HDLSceneManager.ActiveBroadCastMinimap(true);
		m_PlayerCatcher.GetGameObject().SetActive(true);
		m_PlayerCatcher.ApplyPJShadow();
	}

	/// <summary>
	/// Relies on OnHitByMotion having stored m_vHitPos, m_fLH, m_fLR and m_fHitForceRandom, since
	/// the home-run camera replays the hit from those values.
	/// </summary>
	public void ActiveHomeRunCamera()
	{
		m_HDLSceneManager.m_SceneUI.ShowAllUI(false);
		
		m_bEnableHomerunCam = true;

		m_HDLSceneManager.m_SceneUI.SetActiveBallPosIndicator(false);
		m_HDLSceneManager.m_HomerunCam.SetBallData(m_HDLSceneManager, m_HDLSceneManager.m_AIPlayerManager.GetHitter(), m_vHitPos, m_fLH, m_fLR, m_fHitForceRandom);
		m_HDLSceneManager.m_HomerunCam.ShowHomerunCamera();
	}
	
	/// <summary>
	/// Shuts off the broadcast UI pieces and returns the manager's UI to its default layout; the
	/// admission and main-camera paths call this.
	/// </summary>
	public void DeActiveBroadcastCamera()
	{
		m_HDLSceneManager.m_SceneUI.SetActiveBallIndicator(false);
		m_HDLSceneManager.m_SceneUI.ShowBroadcastCameraUI(false);
		m_HDLSceneManager.ActiveBroadCastMinimap(false);
		m_HDLSceneManager.OnUIMainDefaultType();
	}

	/// <summary>
	/// The camera follows the batter and is mirrored for left hitters. The catcher is made visible
	/// again, since the batter main camera hides it.
	/// </summary>
	public void ActiveFourBallCamera()
	{
		if (m_PlayerBatter.IsLeftHitter())
		{
			m_CameraManager.ActiveCamera(eCameraType.eCT_FOURBALLCAMERAL, m_PlayerBatter.GetGameObject());
		}
		else
		{
			m_CameraManager.ActiveCamera(eCameraType.eCT_FOURBALLCAMERA, m_PlayerBatter.GetGameObject());
		}
		
		m_PlayerCatcher.GetGameObject().SetActive(true);
		m_PlayerCatcher.ApplyPJShadow();
		
		m_HDLSceneManager.m_SceneUI.SetActivePickerGroup(false);
		m_HDLSceneManager.m_SceneUI.ShowFoulBallCameraUI();
		m_HDLSceneManager.m_SceneUI.ShowPlayerInfoGroup(false);
	}

	public bool IsBallInStrikeZone()
	{
		bool inZone = GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos);
		if (inZone == true)
			return true;
		return false;
	}

	/// <summary>
	/// Reads the count before it is increased, so it is true when two strikes are recorded and the
	/// final position is in the zone; swings are not considered.
	/// </summary>
	public bool CheckStrikeOut()
	{
		bool isStrikeOut = m_HDLSceneManager.GetStrikeCount() == 2 && GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos);
		if (isStrikeOut == true)
			return true;
		return false;
	}

	public bool CheckBaseOnBalls()
	{
		// Tests for three balls together with a pitch outside the zone.
		bool isBaseOnBalls = m_HDLSceneManager.GetBallCount() == 3 && !GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos);
		if (isBaseOnBalls == true)
			return true;
		return false;
	}

	/// <summary>
	/// isHit true means the batter swung and the ball is not in play here, so a strike is added
	/// whatever the location. Otherwise the zone decides between a strike and a ball. Counts are
	/// compared after the increment: a third strike is a strikeout and a fourth ball a walk. For
	/// example, 2 strikes plus a taken pitch in the zone makes 3 and gives LOOKING_K.
	/// </summary>
	public void CalcStrikeAndBallNotHit(bool isHit)
	{
		if( isHit ) {
			m_HDLSceneManager.AddStrikeCount();
			if (m_HDLSceneManager.GetStrikeCount() > 2) {
				m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_K, false, null);
				m_PlayerJudge.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT);
				m_HDLSceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT);
				// With fewer than two outs recorded the pitcher celebrates; with two, only the
				// batter-side return motion plays, since this out ends the half-inning.
				if (m_HDLSceneManager.GetOutCount() < 2) {
					if (Utility.CheckRandomPer100(50.0f)) {
						PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKEOUT, false);
					} else {
						PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKEOUT_2, false);
					}
				} else {
					if(m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
						PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
					}
				}
			} else {
				m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_SWING_STRIKE, false, null);
				m_PlayerJudge.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_STRIKE);
				m_HDLSceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE);
				if(m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
					PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
				}
			}
			m_HDLSceneManager.m_SceneUI.ShowSwingInfo(true);
			Debug.Log("Hit Strike");
		} 
		else 
		{
			if (GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos)) {
				m_HDLSceneManager.AddStrikeCount();
				if (m_HDLSceneManager.GetStrikeCount() > 2) {
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_LOOKING_K, false, null);
					m_PlayerJudge.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT);
					m_HDLSceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT);
					if (m_HDLSceneManager.GetOutCount() < 2) {
						if (Utility.CheckRandomPer100(50.0f)) {
							PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKEOUT, false);
						} else {
							PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKEOUT_2, false);
						}
					} else {
						// A running steal also suppresses the return motion on a looking third
						// strike with two outs.
						if (!m_SceneState.isSteal && m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
							PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
						}
					}
				} else {
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_STRIKE, false, null);
					m_PlayerJudge.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_STRIKE);
					m_HDLSceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE);
					if(m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
						PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
					}
				}
			} else {
				m_HDLSceneManager.AddBallCount();
				if (m_HDLSceneManager.GetBallCount() > 3) {
					m_HDLSceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOURBALL);
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BASE_ON_BALL, false, null);
				} else {
					m_HDLSceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_BALL);
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BALL, false, null);
				}
				m_PlayerJudge.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_BALL);
				if(m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
					PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
				}
			}
			Debug.Log("No Hit Strike");
		}
	}
	

	/// <summary>
	/// Counts 0-2, 0-3, 1-3 and 2-3 each use their own inside-percentage constant, and every other
	/// count uses the default. For example, 1 strike 2 balls falls through to the default roll.
	/// </summary>
	AI_PITCHER_THROWPOS_TYPE CalcPitcherThrowPosType(AIPlayer aiPitcher)
	{
		int strikeCount				= m_HDLSceneManager.GetStrikeCount();
		int ballCount				= m_HDLSceneManager.GetBallCount();
		
		if (strikeCount == 0)
		{
			if (ballCount == 2)
			{
				if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_0S2B)))
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}
			else if (ballCount == 3)
			{
				if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_0S3B)))
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}
		}
		else if (strikeCount == 1)
		{
			if (ballCount == 3)
			{
				if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_1S3B)))
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}
		}
		else if (strikeCount == 2)
		{
			if (ballCount == 3)
			{
				if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_2S3B)))
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}
		}
		
		if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_def)))
		{
			return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
		}
		else
		{
			return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
		}
	}
	
	/// <summary>
	/// Reads the control value of m_PlayerPitcher and maps it to one of four widths by descending
	/// thresholds: at or above range 1 → width 1, [range 2, range 1) → width 2, [range 3, range 2)
	/// → width 3, and anything lower → width 4.
	/// </summary>
	float CalcPitcherControlWidth(AIPlayer aiPitcher)
	{
		float				control				= m_PlayerPitcher.m_AIPlayerData.PitcherControl(false);
		
		if (control >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange))
			return m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl1stWidth);
		else if (control < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange) && control >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange))
			return m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl2stWidth);
		else if (control < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange) && control >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl3stRange))
			return m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl3stWidth);
		else
			return m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl4stWidth);
	}
	

	/// <summary>
	/// Scatters the target within a disc whose radius depends on release quality. A uniform radius
	/// in [0, r] is rotated by a random yaw, and the rotated x and z become x and y offsets. For
	/// example, radius 0.1 at 90° yields (0.1, 0, 0), adding 0.1 to x. The maximum release value
	/// keeps r at 0 and returns the target unchanged.
	/// </summary>
	Vector2 CalcPitchPosition(BPLAYER_PITCH_RELEASE pitchRelease, Vector2 v2TargetPoint)
	{
		float			radius				= 0.0f;
		
		switch (pitchRelease)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:				radius = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Perfect);		break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:				radius = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Good);			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:				radius = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Normal);		break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:				radius = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Bad);			break;
		}
		
		// Drawing the radius uniformly, rather than by area, clusters more scatter near the target
		// than near the edge.
		radius							= Random.Range(0.0f, radius);
		
		Vector3			v3RadiusPoint	= new Vector3(0.0f, 0.0f, radius);
		float			verticalAngle	= Random.Range(-180.0f, 180.0f);
		
		Quaternion		q				= Quaternion.Euler(0.0f, verticalAngle, 0.0f);
		v3RadiusPoint					= q * v3RadiusPoint;
		
		Vector2			v2RandomRadius	= new Vector2(v2TargetPoint.x + v3RadiusPoint.x, v2TargetPoint.y + v3RadiusPoint.z);
		
		return v2RandomRadius;	
	}
	
	/// <summary>
	/// Builds the user's pitch. Winning-shot mode marks a perfect ball and applies the stronger
	/// pitcher-strength adjustment. The ball data is fetched with a fallback, and speed and throw
	/// force come from GameRule. The spline is then built, started at z 18.44 and rotated toward
	/// m_PitchPos through m_THPoint.
	/// </summary>
	void BuildAndCalcBall()
	{
		if( m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT ) {
			m_IsPerfectBall = true;
			m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW, true);
		}
		else {
			m_IsPerfectBall = false;
			m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_THROW, true);
		}
		
		m_BallData					= LEVEL_MANAGER.m_BallDataManager.GetBallData(m_currBallTypeID);
		// If the current ball type has no data, the first available entry is used and
		// m_currBallTypeID is rewritten to match.
		if (m_BallData == null)
		{
			m_BallData				= LEVEL_MANAGER.m_BallDataManager.Get1stBallData(out m_currBallTypeID);
		}
		
		m_fSecPrtMeter				= GameRule.CalcBallSpeed(m_PlayerPitcher, m_BallData, m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(false), m_PitcherRelease, out m_fThrowForce);
		// Maps the ball-type state linearly to [0, 1] from 40 to 100. Mathf.Lerp clamps t, so a
		// state of 70 gives the midpoint force, 40 or below gives the minimum and 100 or above the
		// maximum.
		float BallTypeState = (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40.0f) / 60.0f;
		m_fBallQualityForce			= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX), BallTypeState);
		
		// A bad release ignores the user's aim and sends the ball to a fixed point.
		if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
		{
			m_PitchPos				= new Vector3(0.0f, 0.75f, 0.0f);
		}
		
		m_Spline					= Utility.BuildSplinePoint(m_BallData, GameRule.CalcBallQuality(m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID));

		m_Spline.SetApplyRotate(true);
		
		// The helper sits 0.8 above the spline start, so the LookAt rotation is taken from that
		// raised point.
		m_THPoint.transform.position = new Vector3(0.0f, 0.8f, 18.44f);
		m_THPoint.transform.LookAt(m_PitchPos);
		
		m_Spline.SetStartPos(new Vector3(0.0f, 0.0f, 18.44f));
		m_Spline.SetRotation(m_THPoint.transform.rotation);    
		
		m_PitchZeroPos				= m_Spline.FindPosition(m_BallData.GetZeroPosTime(m_Spline.GetRatio()));
		
		// The marker and the flag are both set here; StartPrepare shows the bad-release UI once on
		// the next prepare.
		if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
		{
			m_PitcherReleaseState.SetActive(true);
			m_bPitcherBadRelease	= true;
		}
	}

	
	/// <summary>
	/// Builds the AI pitch. Release quality comes from a pitching time that depends on the runner
	/// count; the tutorial never allows a bad release. A bad release or the tutorial forces a
	/// straight ball. The target is then chosen by tool flag, bad release, tutorial or course, and
	/// the speed, quality and spline steps match the user path, using the AI ball data set.
	/// </summary>
	void AIBuildAndCalcBall()
	{
		if( m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT ) {
			m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW, true);
		}
		else {
			m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_THROW, true);
		}
		
		int		batterBaseRunnerCount	= m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount();
		float	pitchingTime			= GameRule.BatterAI_GetPitchingTime(m_PlayerPitcher, batterBaseRunnerCount);

		m_PitcherRelease				= GameRule.BatterAI_GetPitchTime(pitchingTime);

		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
			{
				m_PitcherRelease 		= BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
			}
		}

		if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
		{
			m_PlayerPitcher.PlayErrorIcon();
		}

		int id							= GameRule.BatterAI_GetPitchingBallType(m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID());
		// Every bad release and every tutorial pitch becomes the straight pitch before it is
		// mapped to the pitcher's own type id.
		if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD ||
			GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			id							= (int)BPLAYER_PITCH.eBPP_STRAIGHT;
		}

		m_currBallTypeID				= m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)id);
		
		BPLAYER_COURSE	pitchingCourse	= GameRule.BatterAI_GetPitcherCourse(m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID());
		
		// The strike-hit tool pins the target at (0, 1, 0) before any other rule applies.
		if (m_bStrikeHit)
		{
			
			m_PitchPos					= new Vector3(0.0f, 1.0f, 0.0f);
		}
		else if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
		{
			m_PitchPos					= GameRule.GetStrikeZoneCenter();
		}
		else if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			// The tutorial aims at the U course with the perfect-release scatter. The Vector2
			// result converts back to Vector3 with z 0.
			m_PitchPos					= GameRule.BatterAI_PitchingPosition(BPLAYER_COURSE.eBPC_U, m_PlayerPitcher.GetCardBaseInfo());
			Vector2 v2PitchPos1			= CalcPitchPosition(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT, m_PitchPos);
			m_PitchPos 					= v2PitchPos1;
		}
		else
		{
			// The centre course scatters around the course position. Other courses first pick a
			// corner target using the control width and the inside/outside roll.
			if (pitchingCourse == BPLAYER_COURSE.eBPC_C)
			{
				m_PitchPos				= GameRule.BatterAI_PitchingPosition(pitchingCourse, m_PlayerPitcher.GetCardBaseInfo());
				Vector2 v2PitchPos1		= CalcPitchPosition(m_PitcherRelease, m_PitchPos);
				
				m_PitchPos				= v2PitchPos1;
			}
			else
			{
				float					controlWidth		= CalcPitcherControlWidth(m_PlayerPitcher);
				AI_PITCHER_THROWPOS_TYPE conerType			= CalcPitcherThrowPosType(m_PlayerPitcher);
				m_PitchPos				= GameRule.BatterAI_PitchingPositionByConner(pitchingCourse, controlWidth, m_PlayerPitcher.GetCardBaseInfo(), conerType);
				Vector2 v2PitchPos1		= CalcPitchPosition(m_PitcherRelease, m_PitchPos);
				
				m_PitchPos				= v2PitchPos1;
			}
		}
		
		// Same 40–100 normalisation as the user path, but computed here before the ball data is
		// looked up; the AI lookup has no first-entry fallback.
		float BallTypeState				= (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID)-40.0f) / 60.0f;
		m_fBallQualityForce				= Mathf.Lerp(  LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX), BallTypeState);
		
		m_BallData						= LEVEL_MANAGER.m_AIBallDataManager.GetBallData(m_currBallTypeID);
		
		m_fSecPrtMeter					= GameRule.CalcBallSpeed(m_PlayerPitcher, m_BallData, m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(false), m_PitcherRelease, out m_fThrowForce);
		float BallQuality				= GameRule.CalcBallQuality(m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID);
		m_Spline						= Utility.BuildSplinePoint(m_BallData, BallQuality);
		
		m_Spline.SetApplyRotate(true);
		
		m_THPoint.transform.position	= new Vector3(0.0f, 0.8f, 18.44f);
		m_THPoint.transform.LookAt(m_PitchPos);
		
		m_Spline.SetStartPos(new Vector3(0.0f, 0.0f, 18.44f));
		m_Spline.SetRotation(m_THPoint.transform.rotation);
		
		m_PitchZeroPos = m_Spline.FindPosition(m_BallData.GetZeroPosTime(m_Spline.GetRatio()));
		
		if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
		{
			m_PitcherReleaseState.SetActive(true);
		}
	}
	
	/// <summary>
	/// Maps a column from -1 to 3 and a row from -1 to 3 to catch motions 1 to 17; -1 and 3 are the
	/// outer ring beyond the 3×3 grid. For example, (1, 1) gives 5 and (3, 3) gives 10. Pairs
	/// outside the table return 0, which SetCatcherMotion ignores.
	/// </summary>
	int GetCatcherMotionNo(int xIndex, int yIndex)
	{
		switch (xIndex)
		{
		case -1:			// 왼쪽
			switch (yIndex)
			{
			case -1:		return 17;
			case 0:			return 17;
			case 1:			return 14;
			case 2:			return 12;
			case 3:			return 12;
			}
			break;
		case 0:
			switch (yIndex)
			{
			case -1:		return 17;
			case 0:			return 9;
			case 1:			return 6;
			case 2:			return 3;
			case 3:			return 12;
			}
			break;
		case 1:
			switch (yIndex)
			{
			case -1:		return 16;
			case 0:			return 8;
			case 1:			return 5;
			case 2:			return 2;
			case 3:			return 11;
			}
			break;
		case 2:
			switch (yIndex)
			{
			case -1:		return 15;
			case 0:			return 7;
			case 1:			return 4;
			case 2:			return 1;
			case 3:			return 10;
			}
			break;
		case 3:
			switch (yIndex)
			{
			case -1:		return 15;
			case 0:			return 15;
			case 1:			return 13;
			case 2:			return 10;
			case 3:			return 10;
			}
			break;
		}
		return 0;
	}
	
	/// <summary>
	/// Plays the "_CA" start of catch motion 1 to 17. OnMotionComplete then chains it through the
	/// later catch phases; any other number plays nothing.
	/// </summary>
	public void SetCatcherMotion(int nMotionNo)
	{
		switch (nMotionNo)
		{
		case 1:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA);			break;
		case 2:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA);			break;
		case 3:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA);			break;
		case 4:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA);			break;
		case 5:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA);			break;
		case 6:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA);			break;
		case 7:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA);			break;
		case 8:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA);			break;
		case 9:						m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA);			break;
		case 10:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH10_CA);		break;
		case 11:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH11_CA);		break;
		case 12:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH12_CA);		break;
		case 13:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH13_CA);		break;
		case 14:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH14_CA);		break;
		case 15:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH15_CA);		break;
		case 16:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH16_CA);		break;
		case 17:					m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH17_CA);		break;
		}
	}
	
	/// <summary>
	/// Chooses catch motions from where the ball arrives. The zone is enlarged 1.4 times and cut
	/// into thirds; the column is the offset from the left edge divided by a third. The main motion
	/// always uses the clamped grid cell. Pitches beyond an edge also record an outer-ring motion
	/// in m_nCatcherExMotionNo, which is -1 otherwise.
	/// </summary>
	public void SetCatcherMotion(Vector3 Pos)
	{
		// 스트라이크 핏팅
		float fWidth				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float fHeight				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		
		float fYBegin				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		// The centre height uses the unenlarged zone height, while the row bands below use the
		// enlarged thirds.
		Vector2		v2StrikeZone	= new Vector3(0.0f, fYBegin + fHeight * 0.5f);
		
		fWidth						*= 1.4f;
		fHeight						*= 1.4f;
		
		float fzx					= fWidth / 3.0f;
		float fzy					= fHeight / 3.0f;
		
		// For example, zone width 0.5 becomes 0.7 with a third of about 0.233. A ball at x 0.1
		// gives px 0.45 and column 1, the middle.
		float px					= Pos.x + fWidth * 0.5f;
		// The int cast truncates toward zero, so a px between -0.233 and 0 would still give column
		// 0; the separate negative test below catches balls past the left edge.
		int xindex					= (int)(px / fzx);
		int xrange					= 0;
		bool bUseExMotion			= false;
		
		int exXIndex				= xindex;
		int exYIndex				= 0;
		
		if (xindex >= 3)
		{
			bUseExMotion			= true;
			xindex					= 2;
			
			exXIndex				= 3;
		}
		else if (xindex > 2)
		{
			xindex					= 2;
		}
		else if ((px/fzx) < 0.0f)
		{
			bUseExMotion			= true;
			xindex					= 0;
			
			exXIndex				= -1;
		}
		
		float		py				= Pos.y - v2StrikeZone.y;
		
		// Above centre by more than half a third selects row 2 (row 3 beyond the enlarged top),
		// less selects row 1. Below centre by more than half a third selects row 0, with row -1
		// under centre minus 0.6 times the enlarged height.
		if (py > 0.0f)		// 스트라이크 존 상단
		{
			if (py > fzy * 0.5f)	// 볼 2개
			{
				xrange				= 2;
				
				if (Pos.y > (v2StrikeZone.y + fHeight * 0.5f))
				{
					bUseExMotion	= true;
					exYIndex		= 3;
				}
				else
					exYIndex		= 2;
			}
			else			// 볼 1개
			{
				xrange				= 1;
				exYIndex			= 1;
			}
		}
		else
		{
			if (Utility.FABS(py) > fzy * 0.5f)
			{
				xrange				= 0;
				
				if (Pos.y < (v2StrikeZone.y - fHeight * 0.6f))
				{
					exYIndex		= -1;
					bUseExMotion	= true;
				}
			}
			else
			{
				xrange				= 1;
				exYIndex			= 1;
			}
		}
		
		m_nCatcherExMotionNo		= -1;
		
		if (bUseExMotion)
		{
			m_nCatcherExMotionNo	= GetCatcherMotionNo(exXIndex, exYIndex);
			
			Debug.LogWarning("CatcherMotionEX : " + m_nCatcherExMotionNo + " (" + exXIndex + "," + exYIndex + ")");
		}
		
		int nMotionNo				= GetCatcherMotionNo(xindex, xrange);
		
		Debug.LogWarning("CatcherMotion : " + nMotionNo + " (" + xindex + "," + xrange + ")");
		
		SetCatcherMotion(nMotionNo);
	}
	
	/// <summary>
	/// First gate of the AI bunt decision; every listed check must pass. For example, a runner on,
	/// one strike, one out, a second-slot batter, the 7th inning, a two-run gap and a pitcher grade
	/// at least the batter's returns true.
	/// </summary>
	bool CalcAIBuntPossible1()
	{
		AIPlayerManager				manager		= m_HDLSceneManager.GetAIPlayerManager();
		
		//베이스에 주자가 없으면 않한다
		if (manager.m_BaseRunnerManager.IsEmptyBaseRunner())
		{
			return false;
		}
		//스트라이크가 2카운트이상이면 안한다.
		if (m_HDLSceneManager.GetStrikeCount() >= 2)
		{
			return false;
		}
		//O카운트가 2아웃이면 안한다.
		if (m_HDLSceneManager.GetOutCount() >= 2)
		{
			return false;
		}
		
		//배팅을 타자의 라인업이 3,4,5번째면 안한다.( 예상....)
		int			battingOrder	= manager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
		
		if (battingOrder >= 3 && battingOrder <= 5)
		{
			return false;
		}
		
		//초기 5회까지는 안한다. (5회까지는 아웃카운트를 잃지 않기위해...)
		if (m_HDLSceneManager.GetInning() <= 5)
		{
			return false;
		}
		
		int			nGapScore		= Utility.ABS(GlobalData.m_PlayData.AIsimulator.CompareScore());
		
		if (nGapScore >= 3)
		{
			return false;
		}
		
		if (m_PlayerPitcher.GetCardBaseInfo().GetGrade() < m_PlayerBatter.GetCardBaseInfo().GetGrade())	//타자의 티어가 투수보다 높으면 AI로직을 패스.
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Second gate, true if any one condition holds. A pitcher grade four or more above the
	/// batter's passes. An average of contact and power at or below 60 passes: contact 70 and power
	/// 50 average exactly 60. So does an average up to 80 from the 6th inning on, with a gap of at
	/// most one run and a runner on base.
	/// </summary>
	bool CalcAIBuntPossible2()
	{
		bool			bGoodCondition		= false;
		
		if (m_PlayerPitcher.GetCardBaseInfo().GetGrade() - m_PlayerBatter.GetCardBaseInfo().GetGrade() >= 4)			//타자의 티어가 너무 낮으면 번트..  if 티어차이 ≥ 4
		{
			bGoodCondition				= true;
		}
		
		float		batContact			= m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false));
		float		batPower			= m_PlayerBatter.m_AIPlayerData.BatterPower(false);
		
		float		batAbility			= (batContact + batPower) * 0.5f;
		
		if (batAbility <= 60)							//타력이 60 이하면 홈런을 포기
		{
			bGoodCondition				= true;
		}
		
		if (batAbility <= 80 && m_HDLSceneManager.GetInning() >= 6)		//타자능력이 어느정도 있으나 경기를 역전당하기 직전일때는 번트로 홈런을 포기
		{
			int		nGapScore			= Utility.ABS(GlobalData.m_PlayData.AIsimulator.CompareScore());
			
			if (nGapScore <= 1)
			{
				if (m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetBaseRunnerCount() >= 1)
				{
					bGoodCondition		= true;
				}
			}
		}
		
		return bGoodCondition;
	}
	
	/// <summary>
	/// Final weighted roll. The score gap picks the constant set (Case2 for 2 or more, Case1
	/// otherwise), the out count picks 0 or 1 out, and the exact base occupancy picks the entry.
	/// Empty bases and two outs return false; two outs never reach here because the first gate
	/// refuses them.
	/// </summary>
	bool CalcActiveBunt()
	{
		AIPlayerManager		manager			= m_HDLSceneManager.GetAIPlayerManager();
		
		bool[]				bases			= new bool[3];
		bases[0]							= manager.m_BaseRunnerManager.CheckRunnerInBase(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		bases[1]							= manager.m_BaseRunnerManager.CheckRunnerInBase(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		bases[2]							= manager.m_BaseRunnerManager.CheckRunnerInBase(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		
		//점수차가 2점 이상 (자신이 점수가 박빙일때는 낮은확률로, 아웃카운트에 따른 각각 루주자에 따른 할률..)
		
		int					gapScore		= Utility.ABS(GlobalData.m_PlayData.AIsimulator.CompareScore());
		
		gapScore							= gapScore >= 0 ? gapScore : -gapScore;
		
		if (gapScore >= 2)
		{
			//0 Out
			if (m_HDLSceneManager.GetOutCount() == 0)
			{
				if (bases[0] && !bases[1] && !bases[2])	//1st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out1B));
				}
				else if (!bases[0] && bases[1] && !bases[2])	//2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out2B));
				}
				else if (!bases[0] && !bases[1] && bases[2])	//3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out3B));
				}
				else if (bases[0] && bases[1] && !bases[2])	//1,2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out12B));
				}
				else if (bases[0] && !bases[1] && bases[2])	//1,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out13B));
				}
				else if (!bases[0] && bases[1] && bases[2])	//2,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out23B));
				}
				else if (bases[0] && bases[1] && bases[2])	//1,2.3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out123B));
				}
			}
			else if (m_HDLSceneManager.GetOutCount() == 1)
			{
				if (bases[0] && !bases[1] && !bases[2])	//1st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out1B));
				}
				else if (!bases[0] && bases[1] && !bases[2])	//2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out2B));
				}
				else if (!bases[0] && !bases[1] && bases[2])	//3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out3B));
				}
				else if (bases[0] && bases[1] && !bases[2])	//1,2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out12B));
				}
				else if (bases[0] && !bases[1] && bases[2])	//1,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out13B));
				}
				else if (!bases[0] && bases[1] && bases[2])	//2,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out23B));
				}
				else if (bases[0] && bases[1] && bases[2])	//1,2.3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out123B));
				}
			}
		}
		else
		{
			//0 Out
			if (m_HDLSceneManager.GetOutCount() == 0)
			{
				if (bases[0] && !bases[1] && !bases[2])	//1st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out1B));
				}
				else if (!bases[0] && bases[1] && !bases[2])	//2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out2B));
				}
				else if (!bases[0] && !bases[1] && bases[2])	//3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out3B));
				}
				else if (bases[0] && bases[1] && !bases[2])	//1,2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out12B));
				}
				else if (bases[0] && !bases[1] && bases[2])	//1,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out13B));
				}
				else if (!bases[0] && bases[1] && bases[2])	//2,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out23B));
				}
				else if (bases[0] && bases[1] && bases[2])	//1,2.3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out123B));
				}
			}
			else if (m_HDLSceneManager.GetOutCount() == 1)
			{
				if (bases[0] && !bases[1] && !bases[2])	//1st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out1B));
				}
				else if (!bases[0] && bases[1] && !bases[2])	//2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out2B));
				}
				else if (!bases[0] && !bases[1] && bases[2])	//3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out3B));
				}
				else if (bases[0] && bases[1] && !bases[2])	//1,2st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out12B));
				}
				else if (bases[0] && !bases[1] && bases[2])	//1,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out13B));
				}
				else if (!bases[0] && bases[1] && bases[2])	//2,3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out23B));
				}
				else if (bases[0] && bases[1] && bases[2])	//1,2.3st 주자
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out123B));
				}
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// Prepares the AI batter's tracking. The speed comes from contact. Tracking starts at the zone
	/// centre, and the target is the final pitch position shifted on each axis by a uniform amount
	/// in [-rand, rand], with rand taken from release quality. For example, with rand 0.1 each
	/// offset is Random.Range(0, 0.2) - 0.1.
	/// </summary>
	void CalcAIAutoTracking()
	{
		float fHeight				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		
		float fYBegin				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		
		float batContact			= m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false));
		
		m_fAutoTrackingSpeed		= GameRule.GetAutoTrackingSpeed(batContact);
		
		m_AutoTrackingStartPos		= new Vector3(0.0f, fYBegin + fHeight * 0.5f, 0.0f);
		m_AutoTrackingCurrPos		= m_AutoTrackingStartPos;
		
		float rand					= 0.0f;
		
		
		switch (GetCurPitchRelease())
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:								rand			= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_BAD);				break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:								rand			= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL);			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:								rand			= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_GOOD);				break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:							rand			= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT);			break;
		}
		
		float pitcherRandX							= Random.Range(0.0f, rand * 2.0f) - rand;
		float pitcherRandY							= Random.Range(0.0f, rand * 2.0f) - rand;
		
		Vector3 v3ZeroPoint							= new Vector3(pitcherRandX, pitcherRandY, 0.0f);
		m_AutoTrackingTargetPos						= m_PitchFinalPos + v3ZeroPoint;
		
	}
	
	/// <summary>
	/// Returns a base only when a hold target exists and the manager's execution roll agrees;
	/// aiRunner is whatever FindRunnerHoldTarget wrote.
	/// </summary>
	AIBASE_PLAYER_ROLE CalcAIPitcherRunnerHold(out AIPlayer aiRunner)
	{
		AIPlayerManager			manager				= m_HDLSceneManager.GetAIPlayerManager();
		AIBASE_PLAYER_ROLE		aiRunnerHold		= manager.FindRunnerHoldTarget(out aiRunner);
		
		if (aiRunnerHold != AIBASE_PLAYER_ROLE.eABPR_NONE)
		{
			if (manager.CalcExecuteAIRunnerHold(aiRunner))
			{
				return aiRunnerHold;
			}
		}
		
		return AIBASE_PLAYER_ROLE.eABPR_NONE;
	}
	
	
	void AIBuildBall()
	{

		AIBuildAndCalcBall();//상대적 마운드 위치와 타자 방향 상관관계.
	}

	
	/// <summary>
	/// The flag is cleared first so a decision from an earlier pitch never carries over. The gates
	/// run cheapest first, and the weighted roll is made only when both pass.
	/// </summary>
	void CalcAIBuntProcess()
	{
		m_bAIProcessBunt = false;
		if (CalcAIBuntPossible1())		//일반조건으로(주자, 아웃카운트, 배팅결과 예측 등등).
		{
			if (CalcAIBuntPossible2())	//2차 조건( 예로 타율..  타속.등..)
			{
				m_bAIProcessBunt = CalcActiveBunt();//여기에서야 비로서 조건을 구분하여 AI측에서 번트에 도전하는가 못 하는가를 결정해낸다...
			}
		}
	}
	

	/// <summary>
	/// Common pitch start: runners get ready to steal, the catching player is cleared, the dead
	/// ball is reset and the ball goes to the throwing hand. The human-batter side builds an AI
	/// pitch. The human-pitcher side reads the aim, scatters it by control and gauge, consumes the
	/// chosen pitch, builds the ball, sets the catcher motion and AI tracking, and may start the AI
	/// bunt. The throw motion plays last.
	/// </summary>
	public void StartThrowMotion()
	{
		m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().SetRunnerStealReady();
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_PITCHING, false, null);
		m_HDLSceneManager.GetAIPlayerManager().SetCatchingPlayer(null);
		
		ClearDeadBallStatus();
		
		GlobalData.SetAttachBall2Hand(m_PlayerPitcher, GameRule.IsLeftThrow(m_PlayerPitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()));
		
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
		{
			//타자인 경우.
			AIBuildBall();
		}
		break;
			
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		{
			//투수구질 선택
			m_bAIHit					= false;
			m_PitchPos					= m_HDLSceneManager.m_SceneUI.PitcherUI.GetPitchIndicatorPos();
			m_PitchPos.z				= 0.0f;
			
			// The control value is cast to ushort before conversion, so fractional control is
			// dropped.
			float pitcherControl			= GameRule.GetPitcherControlValue((ushort)m_PlayerPitcher.m_AIPlayerData.PitcherControl(false));
			
			// For example, a gauge x of 0.35 gives (0.35 - 0.1) × 3.8 = 0.95. Negative results are
			// flipped positive, so missing in either direction widens the scatter.
			m_PitchGaugeScaleValue			= (m_HDLSceneManager.m_SceneUI.PitcherUI.GetPitchGaugeSize().x - 0.1f)* 3.8f;

			if (m_PitchGaugeScaleValue < 0.0f)
			{
				m_PitchGaugeScaleValue		*= -1.0f;
			}

			// Scatter width is control × (1 + 2 × scale). Control 0.2 with scale 0.95 gives 0.58,
			// and each axis then moves by a uniform amount in [-0.29, 0.29].
			float		scalePitchControl	= pitcherControl + pitcherControl * 2.0f * m_PitchGaugeScaleValue;
			
			
			float		pitchRandomPosX		= Random.Range(0.0f, scalePitchControl);
			float		pitchRandomPosY		= Random.Range(0.0f, scalePitchControl);
			
			m_PitchPos.x					+= (pitchRandomPosX - scalePitchControl * 0.5f);
			m_PitchPos.y					+= (pitchRandomPosY - scalePitchControl * 0.5f);
			
			// Consumes the UI's predicted pitch and resets it to -1/0 so the next pitch needs a
			// new pick.
			m_currBallTypeID				= m_HDLSceneManager.m_SceneUI.PitcherUI.m_PrecdictNo;
			m_HDLSceneManager.m_SceneUI.PitcherUI.m_PrecdictNo	= -1;
			m_HDLSceneManager.m_SceneUI.PitcherUI.m_PrecdictValue	= 0;
			

			BuildAndCalcBall();
			
			// The catcher motion is chosen from the spline's end point (t = 1).
			SetCatcherMotion(m_Spline.FindPosition(1.0f));			// 마지막 위치에 대한 포스
			
			CalcAIAutoTracking();
			
			if( m_bAIProcessBunt ) {
				OnStartBuntAI();
			}
		}
		break;
		}
		
		// The defence readies only after the pitch is built. THROW_2 plays with empty bases and
		// THROW_1 with runners; its completion is what releases the ball.
		m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.StartDefenseReady();
		
		if (m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner())
		{
			PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_THROW_2, false);
		}
		else
		{
			PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_THROW_1, false);
		}
	}

	
	public void UpdateBallPickerPosition(Vector3 Pos)
	{
	}

	/// <summary>
	/// Rebuilds the spline from the real hand position supplied by OnThrowByMotion, with the same
	/// rotation set-up. The zero position here uses fInTime instead of GetZeroPosTime.
	/// </summary>
	public void BuildNewSpline(Vector3 v3ThrowPos)
	{
		m_Spline									= null;
		m_Spline									= Utility.BuildSplinePoint2(v3ThrowPos, m_BallData, GameRule.CalcBallQuality(m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID));
		
		m_Spline.SetApplyRotate(true);
		
		m_THPoint.transform.position				= new Vector3(0.0f, 0.8f, 18.44f);
		
		m_THPoint.transform.LookAt(m_PitchPos);
		
		m_Spline.SetStartPos(new Vector3(0.0f, 0.0f, 18.44f));

		m_Spline.SetRotation(m_THPoint.transform.rotation);
		
		m_PitchZeroPos								= m_Spline.FindPosition(m_BallData.fInTime);
	}

	/// <summary>
	/// Samples the rebuilt spline at 0.85 and 0.95 of its length. If either sample's x lies between
	/// 0.48 and 0.98 on the batter's side (mirrored when the batter stands at negative x), the
	/// pitch is a dead ball. For example, a batter at x 0.7 and a sample at x 0.6 count.
	/// </summary>
	public void CheckDeadBallStatus2()
	{
		ClearDeadBallStatus();
		
		Vector3	v3BatPos	= m_PlayerBatter.GetGameObject().transform.position;
		Vector3	v3ImpactPos	= m_Spline.FindPosition(0.85f);
		Vector3	v3ImpactPosEx = m_Spline.FindPosition(0.95f);
		
		bool	isDeadBall	= false;
		
		if (v3BatPos.x > 0.0f)
		{
			if (v3ImpactPos.x >= 0.48f && v3ImpactPos.x <= 0.98f)
			{
				isDeadBall	= true;
			}
			else if (v3ImpactPosEx.x >= 0.48f && v3ImpactPosEx.x <= 0.98f)
			{
				isDeadBall	= true;
			}
		}
		else
		{
			if (v3ImpactPos.x <= -0.48f && v3ImpactPos.x >= -0.98f)
			{
				isDeadBall	= true;
			}
			else if (v3ImpactPosEx.x <= -0.48f && v3ImpactPosEx.x >= -0.98f)
			{
				isDeadBall	= true;
			}
		}
		
		m_bDeadBall = isDeadBall;
	}

	
	/// <summary>
	/// Looks up a release-quality factor and turns it into the AI hit time; with no release set the
	/// factor stays 1.
	/// </summary>
	void CalcAIHitTimming()
	{
		float		oper		= 1.0f;
		
		switch (m_PitcherRelease)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:				oper		= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_BAD);			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:				oper		= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_NORMAL);			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:				oper		= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_GOOD);			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:			oper		= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_PERFECT);		break;
		}
		
		m_fAIHitTime	= GameRule.BatterAI_GetHitTiming(oper);
	}
	
	/// <summary>
	/// Compares the real final position with the AI's perceived target. CASE1: both in the zone.
	/// CASE2: only the real one is in. CASE3: only the perceived one is in. CASE4: neither is in.
	/// </summary>
	AI_HIT_CALC CalcAISwingCase()
	{
		bool			GoodInAIBall	= GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_AutoTrackingTargetPos);
		bool			GoodInBall		= GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos);
		
		if (GoodInBall && GoodInAIBall)
		{
			return AI_HIT_CALC.eAHC_CASE1;
		}
		else if (GoodInBall && !GoodInAIBall)
		{
			return AI_HIT_CALC.eAHC_CASE2;
		}
		else if (!GoodInBall && GoodInAIBall)
		{
			return AI_HIT_CALC.eAHC_CASE3;
		}
		else if (!GoodInBall && !GoodInAIBall)
		{
			return AI_HIT_CALC.eAHC_CASE4;
		}
		
		return AI_HIT_CALC.eAHC_CASE4;
	}

	
	/// <summary>
	/// A bad release always draws a swing. Normal, good and perfect releases roll a percentage
	/// chosen by strike count (0–1 or 2) and by swing case. Any other strike count or release
	/// leaves m_bAISwing false.
	/// </summary>
	void CalcAISwing(AI_HIT_CALC aiHitCalcValue)
	{
		m_bAISwing = false;
		
		switch (m_PitcherRelease)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
		{
			m_bAISwing = true;
		}
		break;
			
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
		{
			int strikeCount			= m_HDLSceneManager.GetStrikeCount();
			
			if (strikeCount == 0 || strikeCount == 1)
			{
				switch (aiHitCalcValue)
				{
				case AI_HIT_CALC.eAHC_CASE1:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE1));			break;
				case AI_HIT_CALC.eAHC_CASE2:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE2));			break;
				case AI_HIT_CALC.eAHC_CASE3:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE3));			break;
				case AI_HIT_CALC.eAHC_CASE4:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE4));			break;
				}
			}
			else if (strikeCount == 2)
			{
				switch (aiHitCalcValue)
				{
				case AI_HIT_CALC.eAHC_CASE1:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE1));			break;
				case AI_HIT_CALC.eAHC_CASE2:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE2));			break;
				case AI_HIT_CALC.eAHC_CASE3:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE3));			break;
				case AI_HIT_CALC.eAHC_CASE4:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE4));			break;
				}
			}
		}
		break;
			
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
		{
			int strikeCount			= m_HDLSceneManager.GetStrikeCount();
			
			if (strikeCount == 0 || strikeCount == 1)
			{
				switch (aiHitCalcValue)
				{
				case AI_HIT_CALC.eAHC_CASE1:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE1));			break;
				case AI_HIT_CALC.eAHC_CASE2:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE2));			break;
				case AI_HIT_CALC.eAHC_CASE3:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE3));			break;
				case AI_HIT_CALC.eAHC_CASE4:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE4));			break;
				}
			}
			else if (strikeCount == 2)
			{
				switch (aiHitCalcValue)
				{
				case AI_HIT_CALC.eAHC_CASE1:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE1));			break;
				case AI_HIT_CALC.eAHC_CASE2:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE2));			break;
				case AI_HIT_CALC.eAHC_CASE3:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE3));			break;
				case AI_HIT_CALC.eAHC_CASE4:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE4));			break;
				}
			}
		}
		break;
			
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
		{
			int strikeCount			= m_HDLSceneManager.GetStrikeCount();
			
			if (strikeCount == 0 || strikeCount == 1)
			{
				switch (aiHitCalcValue)
				{
				case AI_HIT_CALC.eAHC_CASE1:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE1));			break;
				case AI_HIT_CALC.eAHC_CASE2:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE2));			break;
				case AI_HIT_CALC.eAHC_CASE3:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE3));			break;
				case AI_HIT_CALC.eAHC_CASE4:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE4));			break;
				}
			}
			else if (strikeCount == 2)
			{
				switch (aiHitCalcValue)
				{
				case AI_HIT_CALC.eAHC_CASE1:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE1));			break;
				case AI_HIT_CALC.eAHC_CASE2:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE2));			break;
				case AI_HIT_CALC.eAHC_CASE3:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE3));			break;
				case AI_HIT_CALC.eAHC_CASE4:			m_bAISwing	= Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE4));			break;
				}
			}
		}
		break;
		}
	}
	
	/// <summary>
	/// Runs when the throw motion completes. Old balls are destroyed, a thrown ball is spawned at
	/// the hand and registered, a perfect release shows a hand-side powder effect, and the spline
	/// is rebuilt from the hand. The state then becomes SWING_READY, AI timing and swing are
	/// computed, the dead ball is checked on the new spline and the pitch is counted.
	/// </summary>
	public void OnThrowByMotion(Vector3 pos)
	{
		GlobalData.DestroyAllBall();
		
		Transform	e		= GlobalData.MakeTHPrefab();
		e.position			= pos;
		
		GlobalData.SetPitcherThrowBall(e.gameObject);
		
		if (GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
		{
			if (m_HDLSceneManager != null)
			{
				// Left-handed deliveries use the second powder object; right-handed and unknown
				// hands fall to the first.
				switch (m_PlayerPitcher.GetCardBaseInfo().GetPitcherHand())
				{
				case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
				case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
				case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
				default:																					// 오른쪽
					m_HDLSceneManager.m_Powder.SetActive(true);
					m_HDLSceneManager.m_Powder.transform.position	= pos;
					m_HDLSceneManager.Invoke("DeactivePowder", 1.0f);
					break;
				case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
				case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
				case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:													// 왼쪽
					m_HDLSceneManager.m_Powder2.SetActive(true);
					m_HDLSceneManager.m_Powder2.transform.position	= pos;
					m_HDLSceneManager.Invoke("DeactivePowder2", 1.0f);
					break;
				}
			}
		}

		BuildNewSpline(pos);
		m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_SWING_READY);
		CalcAIHitTimming();
		
		CalcAISwing(CalcAISwingCase());
		
		CheckDeadBallStatus2();
		m_HDLSceneManager.AddPitcherPitchingCount();

	}
	
	/// <summary>
	/// Only creates the HD return ball while the catcher is ready, a pitch is being counted or the
	/// turn is ending. The animation suffix comes from m_nCatcherReturnAnimNo; OnMotionComplete
	/// calls the manager's PlayHDAnmation before resetting that number to -1.
	/// </summary>
	public void PlayHDAnmation()
	{
		if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_CATCHER_READY ||
			m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_CALCPITCH ||
			m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_READY_TURNEND)
		{
			m_HDBall		= UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HDBall"), Vector3.zero, Quaternion.identity) as GameObject;
			m_HDBall.name	= "BALL_HD";
			
			m_HDBall.transform.position				= Vector3.zero;
			string strMotionNm	= "ball throw animation";
			
			switch (m_nCatcherReturnAnimNo)
			{
			case 2:		strMotionNm	+= "_2";			break;
			case 3:		strMotionNm	+= "_3";			break;
			case 4:		strMotionNm	+= "_4";			break;
			}
			
			m_HDBall.animation.Play(strMotionNm);
		}
	}

	public void PlayHDAnmation(float fInvokeTime)
	{
		m_HDLSceneManager.PlayHDAnmation(fInvokeTime);
	}
	
	/// <summary>
	/// Central animation-complete dispatcher. Batter swings and bunts lead into the hit handlers.
	/// Pitcher throws release the ball. Catcher motions chain start → middle → end → throw-back →
	/// return. The four-ball, dead-ball, home-run running and stretch completions advance their
	/// scenes.
	/// </summary>
	public void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		// Once four balls are counted the pitcher return completion is ignored, so it cannot
		// restart the scene during the walk.
		if (4 <= m_HDLSceneManager.GetBallCount())
		{
			if (motion == PLAYER_MOTION_TYPE.ePMT_P_RETURN)
			{
				return;
			}
		}
		
		// Bunt contact is only resolved here when the human bats; the AI bunt uses OnBuntByAI.
		if (motion == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT)
		{
			if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				OnBuntByMotion();
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_B_HIT)
		{
			OnHitByMotion();
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING ||
			motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 ||
			motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 ||
			motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 ||
			motion == PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCLE  ||
			motion == PLAYER_MOTION_TYPE.ePMT_B_WAIT ||
			motion == PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2)
		{
			// Only the batter's own completion, during pitch counting, moves the scene on; the
			// batter then goes back to the wait motion.
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_CALCPITCH)
			{
				if (m_PlayerBatter.GetGameObject() == go)
				{
					m_HDLSceneManager.StartScene();
				}
			}
			
			if (m_PlayerBatter.GetGameObject() == go)
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_WAIT, false);
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_P_THROW_1 || motion == PLAYER_MOTION_TYPE.ePMT_P_THROW_2)
		{
			// The release point is the hand dummy found on the pitcher's biped, chosen by throwing
			// hand, and it becomes the spline origin in OnThrowByMotion.
			BipedLinker		linker		= go.GetComponent<BipedLinker>();
			GameObject		dummy		= null;
			
			if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
			{
				dummy = linker.FindBiped(MotionUtil.GetPitcherHDummy(true));
			}
			else
			{
				dummy = linker.FindBiped(MotionUtil.GetPitcherHDummy(false));
			}
			
			OnThrowByMotion(dummy.transform.position);
			
			PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_THROW_END, false);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_P_RETURN)
		{
			if( !m_SceneState.isSteal ) {
				if( GlobalData.m_PlayData.AIsimulator.m_StrikeCount <= 2 ) {
					m_HDLSceneManager.StartScene();
				}
			}else {
				m_HDLSceneManager.CancelInvoke("PitcherSkipFunc");
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL)
		{
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_CALCPITCH)
			{
				if (m_PlayerBatter.GetGameObject() == go)
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_SCORE_CAMERA);
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
					m_HDLSceneManager.SetBaseOnBalls();
				}
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH10_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH11_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH12_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH13_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH13_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH14_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH14_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH15_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH16_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_CA)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH17_AC);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH13_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH14_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_AC)
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE)
		{
			// In CATCHER_READY a strikeout with fewer than two outs shows the swing-out UI and a
			// delayed camera. Otherwise the catcher throws back with a motion and return number:
			// 10, 11, 12 and 16 use 2, 15 uses 3, 17 uses 4 and the rest use 1.
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_CATCHER_READY)
			{
				if (m_HDLSceneManager.GetStrikeCount() > 2 && m_HDLSceneManager.GetOutCount() < 2)		//	스트라이크 아웃
				{
					m_HDLSceneManager.m_SceneUI.ShowSwingOutUI();
					m_HDLSceneManager.Invoke("ActiveSwingOutCamera", 1.0f);
				}
				else
				{
					m_nCatcherReturnAnimNo	= 2;
					
					switch (motion)
					{
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE:		PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_10);	break;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE:		PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_11);	break;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE:		PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_12);	break;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE:		PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_16);	break;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE:		
						m_nCatcherReturnAnimNo = 3;		
						PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_15);	
						break;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE:		
						m_nCatcherReturnAnimNo = 4;	
						PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_17);			
						break;
					default:
						m_nCatcherReturnAnimNo = 1;
						PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_1);	
						break;
					}
					
					// Both branches play the same return motion, so runners on base do not change
					// it.
					if (m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner())
					{
						PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
					}
					else
					{
						PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
					}
				}
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_1 ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_10 ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_11 ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_12 ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_15 ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_16 ||
			motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_17)
		{
			// Starts the HD ball throw before the catcher return motion. Throws 15, 17 and 1 have
			// their own returns, and the others share RETURN_16.
			m_HDLSceneManager.PlayHDAnmation();
			
			m_nCatcherReturnAnimNo = -1;
			switch (motion)
			{
			case PLAYER_MOTION_TYPE.ePMT_C_THROW_15:			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_RETURN_15);		break;
			case PLAYER_MOTION_TYPE.ePMT_C_THROW_17:			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_RETURN_17);		break;
			case PLAYER_MOTION_TYPE.ePMT_C_THROW_1:				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_RETURN_1);		break;
			default:											PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_RETURN_16);		break;
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1)
		{
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_DEADBALL)
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_SCORE_CAMERA);
				
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
				
				OnCallBackDeadBall();
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN)
		{
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_HOMERUNSCENE)
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN2);
				m_PlayerBatter.InitAHomeRun1();
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1)
		{
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_HOMERUNSCENE)
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN3);
				m_PlayerBatter.InitAHomeRun2();
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_2)
		{
			// The last running motion picks a home-in finish. With runners scoring, a 50/50 pairs
			// slot 0 with HOME_IN_1/HOME_IN_2 or HOME_IN_4_1/HOME_IN_4. With none, 35% creates a
			// new dummy for HOME_IN_3_1/HOME_IN_3, and the rest split evenly between HOME_IN with
			// camera IN2 and HOME_IN_1 with camera IN1.
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_HOMERUNSCENE)
			{
				int inCount = m_PlayerBatter.GetAIManager().m_nHomeInRunnerCount;
				
				if( inCount > 0 ) {
					if(Utility.CheckRandomPer100(50.0f)){
						//1명있을때.
						m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN2);
						
						m_PlayerHRDummy[0].GetGameObject().SetActive(true);
						m_PlayerHRDummy[0].RepositionObjectRootDummy();						
						m_PlayerHRDummy[0].SetPosition(Vector3.zero);
						m_PlayerHRDummy[0].LookAt(m_PlayerHRDummy[0].GetAIManager().m_BaseHome.transform.position);
						m_PlayerHRDummy[0].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_RP_HOMERUN_HOME_IN_1);
						
						m_PlayerBatter.SetPosition(Vector3.zero);
						m_PlayerBatter.LookAt(Vector3.zero);
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_2);
					}
					else
					{
						//1명있을때.
						m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN2);
						
						m_PlayerHRDummy[0].GetGameObject().SetActive(true);
						m_PlayerHRDummy[0].RepositionObjectRootDummy();						
						m_PlayerHRDummy[0].SetPosition(Vector3.zero);
						m_PlayerHRDummy[0].LookAt(m_PlayerHRDummy[0].GetAIManager().m_BaseHome.transform.position);
						m_PlayerHRDummy[0].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4_1);
						
						m_PlayerBatter.SetPosition(Vector3.zero);
						m_PlayerBatter.LookAt(Vector3.zero);
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4);
					}
				}else {
					if(Utility.CheckRandomPer100(35.0f)) {

						// The new dummy is flagged so the home-in completion destroys it.
						AIPlayer pPlayer = m_PlayerBatter.GetAIManager().m_AttackTeam.CreateNextBatterAndEquip(m_PlayerBatter.GetAIManager(), AIPLAYER_ROLE.eAPR_ROLE_HR_DUMMY, 1);
						pPlayer.m_HRDummy = true;

						m_PlayerHRDummy[0] = pPlayer;


						//1명있을때.
						m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN2);
						
						m_PlayerHRDummy[0].GetGameObject().SetActive(true);
						m_PlayerHRDummy[0].RepositionObjectRootDummy();						
						m_PlayerHRDummy[0].SetPosition(Vector3.zero);
						m_PlayerHRDummy[0].LookAt(m_PlayerHRDummy[0].GetAIManager().m_BaseHome.transform.position);
						m_PlayerHRDummy[0].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3_1);
						
						m_PlayerBatter.SetPosition(Vector3.zero);
						m_PlayerBatter.LookAt(Vector3.zero);
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3);
	
					}else {
						if(Utility.CheckRandomPer100(50.0f)){
							//1명있을때.
							m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN2);
							
							m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN);
						}
						else
						{
							//1명있을때.
							m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN1);
							
							m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1);
	
						}
						
						m_PlayerBatter.SetPosition(Vector3.zero);
						m_PlayerBatter.LookAt(Vector3.zero);
					}
				}
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN ||
			motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 ||
			motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_2 ||
			motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3 ||
			motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4)
		{
			// Only flagged dummies are destroyed and unflagged, so the placeholder entries from
			// Initialize survive.
			for (int i = 0; i < m_PlayerHRDummy.Length; i++)
			{
				if(m_PlayerHRDummy[i] != null && m_PlayerHRDummy[i].m_HRDummy) {
					m_PlayerHRDummy[i].m_HRDummy		= false;
					UnityEngine.Object.DestroyImmediate(m_PlayerHRDummy[i].GetGameObject());
				}
			}

			m_CameraManager.ActiveCamera(eCameraType.eCT_SCORE_CAMERA);
			if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_HOMERUNSCENE)
			{
				OnCallBackBallDead();
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_B_STRETCH || motion == PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2 || motion == PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3 || motion == PLAYER_MOTION_TYPE.ePMT_B_STRETCH_4)
		{
			OnCallBackBatterAdmission();
		}
	}
	
	/// <summary>
	/// Per-frame work in a fixed order: the UI manager, the scene state, the flight-distance
	/// readout, the AI bunt trigger, editor-only keys, the hand timer and the camera manager last.
	/// </summary>
	public void Update()
	{
		LEVEL_MANAGER.m_GameUIManager.Update();
		
		if (m_SceneState != null)
		{
			m_SceneState.Update();
		}
		
		bool			bCamera_Main			= false;
		
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			bCamera_Main = m_CameraManager.GetCamera(eCameraType.eCT_BATTERCAMERA).enabled;
			break;

		case PLAY_SCENE_TYPE.ePST_PITCHER:
			bCamera_Main = m_CameraManager.GetCamera(eCameraType.eCT_PITCHERCAMERA).enabled;
			break;
		}
		
		// The flight distance shows only when the main camera is off and the hit ball has not
		// landed; it is the horizontal distance from the origin with height ignored.
		if (bCamera_Main == false && GlobalData.GetSMHitBall() != null)
		{
			BallPhysics3	e					= GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
			
			if (e.IsImpacted() == false)
			{
				Vector3	temp3				= GlobalData.GetSMHitBall().transform.position;
				float	dist				= Vector3.Distance(Vector3.zero, new Vector3(temp3.x, 0.0f, temp3.z));
				
				m_HDLSceneManager.m_SceneUI.UpdateFlyDist(dist);
			}
		}
		
		if (m_bIsBuntStart)
		{
			if (GlobalData.GetPitcherThrowBall())
			{
				// Distance of the ball from a point one unit short of the throw distance. For
				// example, a throw distance of 19 and a ball z of 5 give 13; with a zone start of
				// 15 that exceeds 12, so the bunt-hit motion starts once and the flag is cleared.
				float	ballPosZ	= Utility.FABS(GlobalData.GetPitcherThrowBall().transform.position.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));
				float	temp1		= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
				
				if (ballPosZ > temp1 - 3.0f)
				{
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT, false);
					m_bIsBuntStart	= false;
				}
			}
		}
		
		// Editor-only keys set time scale (0.01, 0.1, 1.25 or 0) and switch sound off or on. F8
		// forces a pitcher change during PREPARE.
		if (Application.isEditor)
		{
			if (Input.GetKeyUp(KeyCode.Alpha1))			Time.timeScale	= 0.01f;
			if (Input.GetKeyUp(KeyCode.Alpha3))			Time.timeScale	= 0.1f;
			if (Input.GetKeyUp(KeyCode.Alpha2))
			{
				Time.timeScale															= 1.25f; //배틀이 전속력으로 하기위해
				float	qLength															= Vector3.Distance(GlobalData.g_LODObject.transform.position, m_PlayerCatcher.GetGameObject().transform.position);
			}
			
			if (Input.GetKeyUp(KeyCode.Space))	Time.timeScale	= 0.0f;
			
			if (Input.GetKeyUp(KeyCode.F5))		GlobalData.GetSoundManager().SetActiveSoundSystem(false);
			if (Input.GetKeyUp(KeyCode.F6))		GlobalData.GetSoundManager().SetActiveSoundSystem(true);
			
			if (Input.GetKeyUp(KeyCode.F8))
			{
				if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_PREPARE)
				{
					m_SceneState.SetSceneState(HDLS_STATUS.eHDLS_CHANGE_PITCHER);
				}
			}
		}
		
		m_HandPlayStartTime				-= Time.smoothDeltaTime;
		if (m_HandPlayStartTime < 0.0f)
		{
			m_HandPlayStartTime			= 60.0f;
		}
		
		m_CameraManager.Update();
	}

	/// <summary>
	/// Hides the active side's gauges and the other side's UI root, plays crowd noise and switches
	/// to the broadcast camera; the hit and bunt handlers invoke it after a delay.
	/// </summary>
	public void OnHitActiveCamera()
	{
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
		{
			m_HDLSceneManager.m_SceneUI.BatterUI.OnOffBatterGUI(false);
			m_HDLSceneManager.m_SceneUI.BatterUI.OnOffHitGauge(false, false, GetCurrBallTypeID());

			m_HDLSceneManager.m_SceneUI.PitcherUI.gameObject.SetActive(false);
		}
		break;
			
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		{
			m_HDLSceneManager.m_SceneUI.PitcherUI.OnOffPitcherGUI(false);
			m_HDLSceneManager.m_SceneUI.PitcherUI.OnOffPitchBallResult(false);
			m_HDLSceneManager.m_SceneUI.PitcherUI.SetActivePitchZoneGroup(false);
			m_HDLSceneManager.m_SceneUI.PitcherUI.OnOnffPitchZone(false);
			
			m_HDLSceneManager.m_SceneUI.BatterUI.gameObject.SetActive(false);
		}
		break;
		}
		
		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD1);
		ActiveBroadcastCamera();
	}
	
	/// <summary>
	/// Same UI shutdown as OnHitActiveCamera, but it ends in the home-run camera instead of the
	/// broadcast view.
	/// </summary>
	public void OnHitActiveHomeRunCamera()
	{
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
		{
			m_HDLSceneManager.m_SceneUI.BatterUI.OnOffBatterGUI(false);
			m_HDLSceneManager.m_SceneUI.BatterUI.OnOffHitGauge(false, false, GetCurrBallTypeID());

			m_HDLSceneManager.m_SceneUI.PitcherUI.gameObject.SetActive(false);
		}
		break;
			
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		{
			m_HDLSceneManager.m_SceneUI.PitcherUI.OnOffPitcherGUI(false);
			m_HDLSceneManager.m_SceneUI.PitcherUI.OnOffPitchBallResult(false);
			m_HDLSceneManager.m_SceneUI.PitcherUI.SetActivePitchZoneGroup(false);
			m_HDLSceneManager.m_SceneUI.PitcherUI.OnOnffPitchZone(false);
			m_HDLSceneManager.m_SceneUI.BatterUI.gameObject.SetActive(false);
		}
		break;
		}
		
		ActiveHomeRunCamera();
	}
	
	/// <summary>
	/// A bunt-out landing plays the out sound. A ball landing in play that is not over the fence
	/// and not foul plays the fair sound only when its LR degree exceeds 40 in size, and commentary
	/// plays when an outfielder is the catching player.
	/// </summary>
	public void OnHitballImpact()
	{
		m_HDLSceneManager.m_SceneUI.SetActiveBallPosIndicator(false);

		BallPhysics3	e					= GlobalData.GetBallPhysic();
		if (e != null)
		{
			if (m_HDLSceneManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
			{
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_OUT);
			}
			else
			{
				BALL_PHYSICS_STATUS bpStatus;
				bool isOver = e.IsOverFence(out bpStatus);
				
				if (isOver == false && m_HDLSceneManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
				{
					if (e.GetLRDegree() > 40.0f || e.GetLRDegree() < -40.0f)
						GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_FAIR);
					
					
					AIPLAYER_ROLE	playerRole				= m_HDLSceneManager.GetAIPlayerManager().GetCatchingPlayer().GetAIRole();
					
					if (playerRole == AIPLAYER_ROLE.eAPR_LFMAN || playerRole == AIPLAYER_ROLE.eAPR_RFMAN || playerRole == AIPLAYER_ROLE.eAPR_CFMAN)
					{
						m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HIT, false, null);
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Outside the tutorial a second press is ignored once contact is made or a hit motion is
	/// already playing. The tutorial always swings and also resumes the paused step; contact itself
	/// is resolved when the hit motion completes.
	/// </summary>
	public void OnHitButton()
	{
		if (GlobalData.m_PlayData.mode != E_GAME_MODE.Tutorial)
		{
			if (m_SceneState.isHit)
				return;
			
			if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
				return;
		}
		
		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HIT, false);
		
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_HIT)
			{
				GlobalData.DestroyPitcherThrowBall();
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUI[1].SetActive(false);
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(true);
				m_HDLSceneManager.m_bTutorialPause						= false;
				Time.timeScale											= 1.25f;
			}
			else if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_AUTO_CONTACT_HIT)
			{
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUI[5].SetActive(false);
				m_HDLSceneManager.m_bTutorialPause						= false;
				Time.timeScale											= 1.25f;
			}
		}
	}
	
	/// <summary>
	/// Resolves the human bunt. With no ball left it is a whiff. isHit is set before the timing
	/// check, so a missed bunt still counts as a swing. Timing outside the zone window, or the ball
	/// outside the extended contact box, is a whiff; at two strikes it becomes a bunt out.
	/// Otherwise angles and a reduced force create the hit ball.
	/// </summary>
	public void OnBuntByMotion()
	{
		if (m_bDeadBall == true)
			return;
		
		if (m_SceneState.isHit)
			return;
		
		m_HDLSceneManager.m_SceneUI.ShowStealMark(false);
		
		m_HDLSceneManager.m_SceneUI.PitcherUI.SetActivePitchZoneGroup(false);
		
		float	fZoneStartY				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float	fZoneEndY				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		Vector3	fZonePos;
		
		if (GlobalData.GetPitcherThrowBall() == null)
		{
			if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT)
			{
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
				
				//바로 옆을 지나친것으로 간주.
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			
			return;
		}
		
		m_SceneState.isHit			= true;
		
		fZonePos					= GlobalData.GetPitcherThrowBall().transform.position;
		
		float		posy			= Utility.FABS(fZonePos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));
		
		if (posy < fZoneStartY || posy > fZoneEndY)
		{
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
			
			if (m_HDLSceneManager.GetStrikeCount() == 2)
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			}
			else
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			
			return;
		}
		
		m_HDLSceneManager.m_SceneUI.MiniMapUI.ShowHitter(true);
		
		float		batContact		= m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false));
		
		if (GameRule.CheckContactBoxExtInside(batContact, (Vector2)fZonePos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition()) == false)
		{
			if (m_HDLSceneManager.GetStrikeCount() == 2)
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			}
			else
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			
			return;
		}
		
		
		// Timing ratio within the window. 2R × ratio − R maps it to −R…+R of extra LR; for
		// example, with R 45 a ratio of 0.25 adds −22.5.
		float	calcRatio		= (posy - fZoneStartY) / (fZoneEndY - fZoneStartY);
		float	LHValue			= GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), fZonePos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition(), batContact);
		float	batraffic		= calcRatio * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);	// 장타력이 아닌 좌우력이 영향을 미치지 않도록.
		float	LRValue			= GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), fZonePos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition(), batContact);
		LRValue					+= batraffic;//선수별 좌우력.( 좌우 범위밖.).
		// Batter power is normalised over 40 to 150, so 95 gives 0.5 and the midpoint force; the
		// bunt factor then scales it down.
		float	batPower		= (m_PlayerBatter.m_AIPlayerData.BatterPower(false) - 40.0f) / (150.0f - 40.0f);
		batPower				= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), batPower);
		float	forcebatPower	= batPower * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);	// 타구에 영향 0.1;
		float	hitForceRandom	= GameRule.CalcHitPower(m_fThrowForce, forcebatPower, m_fBallQualityForce, m_PlayerBatter.GetCardBaseInfo(), fZonePos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition(), batContact, false, 1.0f);
		
		float	calcHitForceRandom	= hitForceRandom;
		
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall(fZonePos, LHValue, LRValue, calcHitForceRandom, m_HDLSceneManager);
		
		string		m_StrValue		= string.Format("OnBuntByMotion SMBall Info HitPos = new Vector3({0}f,{1}f,{2}f); fLHValue = {3}f; fLRValue = {4}f; fHitForceRandom = {5}f; ", fZonePos.x,fZonePos.y,fZonePos.z,LHValue,LRValue,calcHitForceRandom);
		LEVEL_MANAGER.LogFile(m_StrValue);
		
		m_StrValue			= string.Format("1Base Runner : {0}, 2Base Runner : {1}, 3Base Runner : {2}, Batter : {3}",
		                       m_HDLSceneManager.GetRunnerName(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER),
		                       m_HDLSceneManager.GetRunnerName(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER),
		                       m_HDLSceneManager.GetRunnerName(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER),
		                       m_PlayerBatter.GetCardBaseInfo().GetName());
		LEVEL_MANAGER.LogFile(m_StrValue);
		
		m_HDLSceneManager.Invoke("OnHitActiveCamera", 0.5f);
		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING, false);
		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BUNT);
		
		m_HDLSceneManager.OnHitButton(m_PlayerBatter);
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BUNT, false, null);
	}

	/// <summary>
	/// The AI counterpart of OnBuntByMotion, with m_AutoTrackingCurrPos as the contact-box centre
	/// and no log output; its no-ball check reads GetLastMotion rather than GetLastMotionType.
	/// </summary>
	public void OnBuntByAI()
	{
		if (m_bDeadBall)
			return;
		
		if (m_SceneState.isHit)
			return;
		
		m_HDLSceneManager.m_SceneUI.ShowStealMark(false);
		
		float	fZoneStartY				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float	fZoneEndY				= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		Vector3	fZonePos				= new Vector3();
		
		if (GlobalData.GetPitcherThrowBall() == null)
		{
			if (m_PlayerBatter.GetMotionEvent().GetLastMotion() == PLAYER_MOTION2.B_bunt_hit)
			{
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			
			return;
		}
		
		m_SceneState.isHit			= true;
		
		m_HDLSceneManager.m_SceneUI.PitcherUI.SetActivePitchZoneGroup(false);
		
		fZonePos					= GlobalData.GetPitcherThrowBall().transform.position;
		
		float		posy			= Utility.FABS(fZonePos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));
		
		if (posy < fZoneStartY || posy > fZoneEndY)
		{
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
			
			if (m_HDLSceneManager.GetStrikeCount() == 2)
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			}
			else
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			
			return;
		}
		
		m_HDLSceneManager.m_SceneUI.MiniMapUI.ShowHitter(true);
		
		float		batContact	= m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false));
		
		if (GameRule.CheckContactBoxExtInside(batContact, (Vector2)fZonePos, m_AutoTrackingCurrPos) == false)
		{
			if (m_HDLSceneManager.GetStrikeCount() == 2)
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			}
			else
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			
			return;
		}
		
		
		float	calcRatio			= (posy - fZoneStartY) / (fZoneEndY - fZoneStartY);
		float	LHValue				= GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), fZonePos, m_AutoTrackingCurrPos, batContact);
		float	batraffic			= calcRatio * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
		float	LRValue				= GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), fZonePos, m_AutoTrackingCurrPos, batContact);
		LRValue						+= batraffic;	// 장타력이 아닌 좌우력이 영향을 미치지 않도록.
		float	batPower			= (m_PlayerBatter.m_AIPlayerData.BatterPower(false) - 40.0f) / (150.0f - 40.0f);
		batPower					= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), batPower);
		float	forcebatPower		= batPower * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);	// 타구에 영향 0.1;
		
		float	hitForceRandom		= GameRule.CalcHitPower(m_fThrowForce, forcebatPower, m_fBallQualityForce, m_PlayerBatter.GetCardBaseInfo(), fZonePos, m_AutoTrackingCurrPos, batContact, false, 1.0f);

		float	calcHitForceRandom	= hitForceRandom;

		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall(fZonePos, LHValue, LRValue, calcHitForceRandom, m_HDLSceneManager);
		
		m_HDLSceneManager.Invoke("OnHitActiveCamera", 0.5f);
		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING, false);
		
		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BUNT);
		
		m_HDLSceneManager.OnHitButton(m_PlayerBatter);
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BUNT, false, null);
	}
	
	/// <summary>
	/// Picks the batter's follow-through, the camera and the delay before OnHitActiveCamera. Balls
	/// over the fence use the power or home-run swing; the home-run swing always comes when the
	/// zero-impact distance exceeds 120, and the home-run camera only when the human bats. Deep
	/// balls over 50 in play use the power swing, with a batter camera for fair balls when the
	/// human bats. Wide fouls use the foul swing.
	/// </summary>
	void HitterPlayMotion(Vector3 impactPos, bool bFoul)
	{
		m_HDLSceneManager.m_SceneUI.MiniMapUI.ShowHitter(true);

		string			invokedFunc			= "OnHitActiveCamera";
		float			invokeTimeValue		= 0.5f;
		bool			bHomeRunCam			= false;
		
		PLAYER_MOTION_TYPE	MotionType			= PLAYER_MOTION_TYPE.ePMT_B_SWING;
		
		BALL_PHYSICS_STATUS	bpStatus			= BALL_PHYSICS_STATUS.eBPS_NONE;
		BallPhysics3	e					= GlobalData.GetBallPhysic();
		float			LHValue				= e.GetLHDegree();
		float			LRValue				= e.GetLRDegree();
		GAME_SOUND		soundType			= GAME_SOUND.eGS_SPECTATOR_CROWD1;
		
		if (e.IsOverFence(out bpStatus))
		{
			if (bpStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
			{
				soundType			= GAME_SOUND.eGS_SPECTATOR_CROWD2;
				float	dist		= Vector3.Distance(Vector3.zero, e.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
				

				if (dist > 120.0f)
				{
					invokeTimeValue			= 2.0f;
					MotionType				= PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
					
					//AI 홈런캠 Active 시키지 않도록...
					if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
					{
						bHomeRunCam 	= true;
					}
				}
				else if (Utility.CheckRandomPer100(70.0f))
				{
					invokeTimeValue			= 1.0f;
					MotionType				= PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
				}
				else
				{
					invokeTimeValue			= 2.0f;
					MotionType				= PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
				}
				
				if (LHValue > 5.0f)			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1);
				if (LHValue < -5.0f)		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2);
			}
			else
			{
				invokeTimeValue			= 1.0f;
				MotionType				= PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
				
				m_PlayerCatcher.GetGameObject().SetActive(true);
				m_PlayerCatcher.ApplyPJShadow();

				if (LRValue > -47.0f && LRValue < 47.0f)
					m_CameraManager.SetTraceBall(true);
			}
		}
		else if (Vector3.Distance(Vector3.zero, impactPos) > 50.0f)
		{
			invokeTimeValue			= 1.0f;
			MotionType				= PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
			
			if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && bFoul == false)
			{
				if (m_PlayerBatter.IsLeftHitter())
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERAL);
				}
				else
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERA);
				}
			}
			
			if (LHValue > 5.0f)			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1);
			if (LHValue < -5.0f)		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2);
			
			// Half the time the camera traces a deep ball whose launch angle lies between 4 and 30
			// and whose LR is under 47 in size.
			if (Utility.CheckRandomPer100(50.0f))
			{
				if (LHValue > 4.0f && LHValue < 30.0f && LRValue > -47.0f && LRValue < 47.0f)
					m_CameraManager.SetTraceBall(true);
			}
		}
		
		// A foul more than 48 degrees wide overrides the chosen swing and turns tracing off.
		if (true == bFoul)
		{
			if (LRValue > 48.0f || LRValue < -48.0f)
			{
				m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_2);
				MotionType				= PLAYER_MOTION_TYPE.ePMT_B_FOUL_SWING;
				m_CameraManager.SetTraceBall(false);
			}
		}
		
		GlobalData.GetSoundManager().PlaySound(soundType);
		
		// The home-run camera starts at once, while the delayed OnHitActiveCamera invoke below is
		// still scheduled.
		if (bHomeRunCam == true)
		{
			MotionType				= PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
			m_HDLSceneManager.m_HomerunCam.HitMotion = MotionType;
			ActiveHomeRunCamera();
		}
		
		m_HDLSceneManager.Invoke(invokedFunc, invokeTimeValue);
		PlayHitterMotion(MotionType, false);
	}
	
	
	/// <summary>
	/// Rolls by absolute score gap: 11 or more 70%, 8–10 50%, 5–7 30%, 4 20%, 2–3 10%, 0–1 never.
	/// The gap is returned for the second roll.
	/// </summary>
	bool CalcHOGExecute(out int DiffValue)
	{
		DiffValue			= Utility.ABS(GlobalData.m_PlayData.AIsimulator.CompareScore());
		
		if (DiffValue >= 11)
			return Utility.CheckRandomPer100(70.0f);
		if (DiffValue < 11 && DiffValue >= 8)
			return Utility.CheckRandomPer100(50.0f);
		if (DiffValue < 8 && DiffValue >= 5)
			return Utility.CheckRandomPer100(30.0f);
		if (DiffValue < 5 && DiffValue >= 4)
			return Utility.CheckRandomPer100(20.0f);
		if (DiffValue < 4 && DiffValue >= 2)
			return Utility.CheckRandomPer100(10.0f);
		
		return false;
	}
	
	/// <summary>
	/// True when CompareScore is positive.
	/// </summary>
	bool CalcIsWinTeam()
	{
		int compareValue = GlobalData.m_PlayData.AIsimulator.CompareScore();

		return (0 < compareValue) ? true : false;
	}
	
	/// <summary>
	/// Second roll with bands of 70/60/50/40/30% for gaps of 11+, 8–10, 5–7, 4 and 2–3, for either
	/// value of bWin. Combined with CalcHOGExecute, a gap of 6 passes both with 0.3 × 0.5 = 15%.
	/// </summary>
	bool CalcHODExecuteRate(int diffValue, bool bWin)
	{
		if (bWin)
		{
			if (diffValue >= 11)			return Utility.CheckRandomPer100(70.0f);
			if (diffValue < 11 && diffValue >= 8)				return Utility.CheckRandomPer100(60.0f);
			if (diffValue < 8 && diffValue >= 5)				return Utility.CheckRandomPer100(50.0f);
			if (diffValue < 5 && diffValue >= 4)				return Utility.CheckRandomPer100(40.0f);
			if (diffValue < 4 && diffValue >= 2)				return Utility.CheckRandomPer100(30.0f);
		}
		else
		{
			if (diffValue >= 11)			return Utility.CheckRandomPer100(70.0f);
			if (diffValue < 11 && diffValue >= 8)				return Utility.CheckRandomPer100(60.0f);
			if (diffValue < 8 && diffValue >= 5)				return Utility.CheckRandomPer100(50.0f);
			if (diffValue < 5 && diffValue >= 4)				return Utility.CheckRandomPer100(40.0f);
			if (diffValue < 4 && diffValue >= 2)				return Utility.CheckRandomPer100(30.0f);
		}
		
		
		return false;
	}
	
	/// <summary>
	/// Damps the hit. Force above 350 is cut to 60%, and launch angles in (5, 15] are also halved.
	/// Force in (300, 350] is cut to 80%, with angles under 60 multiplied by 1.5. Lower forces are
	/// shaped by angle: [30, 60) ×1.3 with 90% force, [10, 30) ×0.7 with 80% force, and otherwise
	/// 80% force only above 250. LR passes through unchanged. For example, force 420 and angle 10
	/// become force 252 and angle 5.
	/// </summary>
	void CalcHOGAdjustHitPos(Vector3 v3HitPos, float fLRValue, float fLHValue, float fHitForce,
		out float fOLRValue, out float fOLHValue, out float fOHitforce)
	{
		int DebugTag = 0;

		if (fHitForce > 400.0f)
		{
			if (fLHValue > 15.0f)
			{
				fHitForce		*= 0.6f;
				DebugTag		= 1;
			}
			else if (fLHValue <= 15.0f && fLHValue > 5.0f)
			{
				fLHValue		*= 0.5f;
				fHitForce		*= 0.6f;
				DebugTag		= 2;
			}
			else
			{
				fHitForce		*= 0.6f;
				DebugTag		= 3;
			}
		}
		else if (fHitForce <= 400.0f && fHitForce > 350.0f)
		{
			if (fLHValue > 15.0f)
			{
				fHitForce		*= 0.6f;
				DebugTag		= 4;
			}
			else if (fLHValue <= 15.0f && fLHValue > 5.0f)
			{
				fLHValue		*= 0.5f;
				fHitForce		*= 0.6f;
				DebugTag		= 5;
			}
			else
			{
				fHitForce		*= 0.6f;
				DebugTag		= 6;
			}
		}
		else if (fHitForce <= 350.0f && fHitForce > 300.0f)
		{
			if (fLHValue < 60.0f)	fLHValue		*= 1.5f;
			fHitForce		*= 0.8f;
			DebugTag		= 7;
		}
		else if (fLHValue < 60.0f && fLHValue >= 30.0f)
		{
			DebugTag		= 8;
			fLHValue		*= 1.3f;
			fHitForce		*= 0.9f;
		}
		else if (fLHValue < 30.0f && fLHValue >= 10.0f)
		{
			DebugTag		= 9;
			fLHValue		*= 0.7f;
			fHitForce		*= 0.8f;
		}
		else
		{
			DebugTag		= 10;
			if (fHitForce > 250.0f)
				fHitForce	*= 0.8f;
		}
		
		fOLRValue			= fLRValue;
		fOLHValue			= fLHValue;
		fOHitforce			= fHitForce;
	}
	
	/// <summary>
	/// Returns Utility.Vector2Angle between the hit position and first base, both projected onto
	/// the ground plane.
	/// </summary>
	float CalcHOG2AIHitFoul(AIPlayer aiPlayer, Vector3 v3HitPos)
	{
		Vector3	v3BasePos				= aiPlayer.GetAIManager().m_Base1st.transform.position;
		Vector2	v2OutAngle				= new Vector2(v3BasePos.x, v3BasePos.z);
		Vector2	v2CachedBallPos			= new Vector2(v3HitPos.x, v3HitPos.z);
		return	Utility.Vector2Angle(v2CachedBallPos, v2OutAngle);
	}
	
	
	/// <summary>
	/// Resolves the human swing. The tutorial clears its guards so every swing proceeds. With no
	/// ball left it is a whiff; otherwise timing and the contact box are checked, and misses become
	/// whiffs or swing-outs at two strikes. A contact produces angles, power and a HOG roll, then
	/// tool overrides and the manager's preset override, then wind; the ball is created and sound,
	/// promotion records and the follow-through are set.
	/// </summary>
	public void OnHitByMotion()
	{
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			m_bDeadBall				= false;
			m_SceneState.isHit		= false;
		}
		
		if (m_bDeadBall || m_SceneState.isHit)
			return;
		
		m_HDLSceneManager.m_SceneUI.ShowStealMark(false);
		
		m_HDLSceneManager.m_SceneUI.PitcherUI.SetActivePitchZoneGroup(false);
		
		float			fZoneStartY		= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float			fZoneEndY		= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		
		m_SceneState.isHit				= true;
		
		m_bEnableSwingRecord			= true;
		
		m_HDLSceneManager.m_SceneUI.SetActivePickerGroup(false);

		if (GlobalData.m_PlayData.mode != E_GAME_MODE.Tutorial)	//##Tutorial
		{
			if (GlobalData.GetPitcherThrowBall() == null)
			{
				if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
				{
					GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
					GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingCheckSwing(true);
					if (m_HDLSceneManager.GetStrikeCount() == 2)
					{
						_SetSwingOUt();
					}
					else
					{
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
					}
					
					m_fHitRate			= 1.0f;
				}
				

				
				return;
			}
		}
		
		Vector3			v3HitPos		= Vector3.zero;
		float			fPosY			= 0.0f;
		BALL_POS		ePos			= BALL_POS.eBP_CENTER;

		
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			fPosY						= (fZoneStartY + fZoneEndY) / 2.0f;
		}
		else
		{
			v3HitPos					= GlobalData.GetPitcherThrowBall().transform.position;
			fPosY						= Utility.FABS(v3HitPos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

			ePos				= GameRule.GetHutSwingType(v3HitPos.x, m_PlayerBatter.IsLeftHitter());
			
			// The auto-hit tool skips the timing window check.
			if (m_bAutoHit == false)
			{
				if (fPosY < fZoneStartY || fPosY > fZoneEndY)
				{
					GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
					GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingCheckSwing(true);

					if (m_HDLSceneManager.GetStrikeCount() == 2)
					{
						_SetSwingOUt();
					}
					else
					{
						switch (ePos)
						{
						case BALL_POS.eBP_LEFT:		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);	break;
						case BALL_POS.eBP_CENTER:	PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);	break;
						case BALL_POS.eBP_RIGHT:	PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);	break;
						}
						
						m_fHitRate			= Utility.Rate(fZoneStartY, fZoneEndY, fPosY);
					}
					
					return;
				}
			}
		}
		
		float		batContact		= m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false));
		
		m_vHitPos					= v3HitPos;
		
		
		if (GlobalData.m_PlayData.mode != E_GAME_MODE.Tutorial && GameRule.CheckContactBoxExtInside(batContact, (Vector2)m_vHitPos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition()) == false)
		{
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingCheckSwing(true);

			if (m_HDLSceneManager.GetStrikeCount() == 2)
			{
				_SetSwingOUt();
			}
			else
			{
				switch (ePos)
				{
				case BALL_POS.eBP_LEFT:	PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);	break;
				case BALL_POS.eBP_CENTER:PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);	break;
				case BALL_POS.eBP_RIGHT:PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);	break;
				}
			}
			
			return;
		}
		
		
		float		posRatio			= (fPosY - fZoneStartY) / (fZoneEndY - fZoneStartY);
		
		m_fLH							= GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), m_vHitPos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition(), batContact);
		// Timing maps to −R…+R of extra LR, which is added for right-handed and subtracted for
		// left-handed batters. For example, with R 45 and ratio 0.75 a right hitter gains +22.5
		// and a left hitter −22.5.
		float		calRandPer			= posRatio * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
		
		m_fLR							= GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), m_vHitPos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition(), batContact);
		
		if (m_PlayerBatter.IsLeftHitter())
			m_fLR						-= calRandPer;
		else
			m_fLR						+= calRandPer;
		
		float		gapRate				= GameRule.CalcGradeGapRate((int)m_PlayerBatter.GetCardBaseInfo().GetGrade(), (int)m_PlayerPitcher.GetCardBaseInfo().GetGrade());
		
		float		batPower			= (m_PlayerBatter.m_AIPlayerData.BatterPower(false) - 40.0f) / (150.0f - 40.0f);
		batPower						= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), batPower);
		
		
		float		hitForceRandom		= GameRule.CalcHitPower(m_fThrowForce, batPower, m_fBallQualityForce, m_PlayerBatter.GetCardBaseInfo(), m_vHitPos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition(), batContact, true, gapRate);
		
		m_fHitForceRandom		= hitForceRandom;


		// The tool values replace the computed hit data completely; the later HOG roll, override
		// and wind still apply to them.
		if (m_bAutoHit == true)
		{
			if (m_bAutoHomeRun == true)
			{
				m_vHitPos		= new Vector3(-0.03123012f, 0.6875462f, -0.2907887f);
				m_fLH			= 45.451347f;
				m_fLR			= 22.01583f;
				
				m_fHitForceRandom = 500.84143f;
			}
			else
			{
				m_vHitPos		= new Vector3(0.07483925f, 0.8780769f, 0.3108788f);
				m_fLH			= 35.54259f;
				m_fLR			= 54.93537f;
				
				m_fHitForceRandom = 308.17578f;
			}
		}
		
		int				gap;
		
		if (CalcHOGExecute(out gap) == true)
		{
			bool		bGood	= CalcIsWinTeam();
			if (CalcHODExecuteRate(gap, bGood))
			{
				float	lhValue;
				float	lrValue;
				float	hitforce;
				
				CalcHOGAdjustHitPos(m_vHitPos, m_fLR, m_fLH, m_fHitForceRandom, out lrValue, out lhValue, out hitforce);
				
				m_fLH	= lhValue;
				m_fLR	= lrValue;
				m_fHitForceRandom	= hitforce;
			}
		}
		
		// The manager's preset hit data replaces everything computed so far, but wind is applied
		// after it.
		if (m_HDLSceneManager.HitPosSetting)
		{
			m_vHitPos	= m_HDLSceneManager.HitPos_Pos;
			m_fLH		= m_HDLSceneManager.HitPos_LH;
			m_fLR		= m_HDLSceneManager.HitPos_LR;
			m_fHitForceRandom = m_HDLSceneManager.HitPos_Force;
		}
		
		GlobalData.DestroyPitcherThrowBall();
		
		
		Vector3 ivecRes		= m_HDLSceneManager.m_WindMgr.AcceptWind2HitData(m_fLH, m_fLR, m_fHitForceRandom);
		m_fLH				= ivecRes.x;
		m_fLR				= ivecRes.y;
		m_fHitForceRandom	= ivecRes.z;
		
		//임팩트는 타격감을 위해 Zero Impact, 이것을 수정하려면 C#으로 따로 수정하시오.
		GlobalData.MakeSMBall(m_vHitPos, m_fLH, m_fLR, m_fHitForceRandom, m_HDLSceneManager);
		
		Vector3 Pos		= GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		if (0.0f > m_fLH)
		{
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingGroundBall(true);
		}
		else
		{
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingFly(true);
		}

		GAME_SOUND		gSound;
		// A hit inside the normal contact box plays the marking sound in guess mode or the contact
		// sound otherwise; a hit inside only the extended box plays HIT3.
		if (GameRule.CheckContactBoxInside(batContact, (Vector2)m_vHitPos, m_HDLSceneManager.m_SceneUI.BatterUI.GetHitIndicatorPosition()) == true)
		{
			gSound				= (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS) ? GAME_SOUND.eGS_MARKING : GAME_SOUND.eGS_CONTACT;
		}
		else
		{
			gSound				= GAME_SOUND.eGS_HIT3;
		}
		
		GlobalData.GetSoundManager().PlaySound(gSound);
		m_HDLSceneManager.m_HomerunCam.HitSound = gSound;

		bool bFoul				= GameRule.CheckFoulBall();
		if (bFoul == false)
		{
			Vector3 v3Vp	= GlobalData.GetSMHitBall().GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
			float distValue = Vector3.Distance(Vector3.zero, new Vector3(v3Vp.x, 0.0f, v3Vp.z));
	
			if( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion ) {
				GlobalData.m_PlayData.m_PromotionRecordMgr.SetPatternHitDirection( m_fLR );
				GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationHitStrikeZone( m_PitchFinalPos );
			}
		}else {
			// For a batter promotion character a foul beyond 45 degrees records timing 1 or 0
			// depending on side and hand; nHand values 1 and 3 take the first branch, and fouls
			// within ±45 record 0.
			if( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion ) {
				S_PROMOTION_CHARACTER mgr = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
				if( mgr != null ) {
					if( mgr.bBatter ) {
						float ratio = 0.0f;
						bool bLeft = mgr.nHand == 3 || mgr.nHand == 1?true:false;
						
						if( bLeft ) {
							if( -45.0f > m_fLR ) {
								ratio = 1.0f;
							}else if( 45.0f < m_fLR ) {
								ratio = 0.0f;
							}
						}else {
							if( -45.0f > m_fLR ) {
								ratio = 0.0f;
							}else if( 45.0f < m_fLR ) {
								ratio = 1.0f;
							}
						}
						GlobalData.m_PlayData.m_PromotionRecordMgr.SetPatternSwingTiming( ratio );
					}
				}
				GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingFoul(true);
			}
		}

		m_HDLSceneManager.m_SceneUI.BatterUI.goBat.SetActive(false);
		m_HDLSceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		
		m_HDLSceneManager.m_SceneUI.SetActivePickerGroup(false);
		m_HDLSceneManager.m_SceneUI.SetActiveStrikePicker(false);
		
		HitterPlayMotion(Pos, bFoul);
		
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_HIT)
				m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_HIT_BASE_RUNNING);
		}
		
		m_HDLSceneManager.OnHitButton(m_PlayerBatter);
	}
	/// <summary>
	/// AI hit, returning true only when a hit ball is created. It is refused for the tutorial
	/// perfect-pitch step, a dead ball, a second attempt or a pitch the AI chose not to swing at.
	/// The contact centre is m_AutoTrackingCurrPos. The timing offset is added without regard to
	/// handedness, and the AI code-hit tool may replace the data before wind.
	/// </summary>
	public bool OnHitAI()
	{
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PERFECT_PITCH)
			return false;
		
		if (m_bDeadBall)
			return false;
		
		if (m_bAIHit)
			return false;
		
		if (!m_bAISwing)
			return false;
		
		m_bAIHit					= true;
		
		m_SceneState.isHit			= true;
		
		m_bEnableSwingRecord		= true;
		
		m_HDLSceneManager.m_SceneUI.ShowStealMark(false);
		
		float		fZoneStartY		= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float		fZoneEndY		= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		Vector3		v3HitPos		= GlobalData.GetPitcherThrowBall().transform.position;
		float		fPosY			= Utility.FABS(v3HitPos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));
		
		// The tutorial fixes timing at the window middle, a ratio of 0.5, so the LR offset becomes
		// 0.
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			fPosY						= (fZoneStartY + fZoneEndY) / 2.0f;
		}
		
		
		Vector3		v3AIHitPosition		= v3HitPos;
		BALL_POS	ePos				= GameRule.GetHutSwingType(v3AIHitPosition.x, m_PlayerBatter.IsLeftHitter());
		
		m_HDLSceneManager.m_SceneUI.BatterUI.SetBattingBoxPos(m_AutoTrackingCurrPos);
		
		float		batContact			= m_PlayerBatter.m_AIPlayerData.BatterContact(false, m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false));
		
		// A miss outside the extended box is recorded as a check swing and plays a whiff, or the
		// swing-out at two strikes.
		if (GameRule.CheckContactBoxExtInside(batContact, (Vector2)v3AIHitPosition, m_AutoTrackingCurrPos) == false)
		{
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingCheckSwing(true);
			DoHutswing(ePos);
			
			return false;
		}
		
		
		m_HDLSceneManager.m_SceneUI.PitcherUI.SetActivePitchZoneGroup(false);
		
		float		posRatio			= (fPosY - fZoneStartY) / (fZoneEndY - fZoneStartY);
		
		
		
		float		LHValue				= GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), v3AIHitPosition, m_AutoTrackingCurrPos, batContact);
		float		calRand				= posRatio * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
		float		LRValue				= GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), v3AIHitPosition, m_AutoTrackingCurrPos, batContact);
		LRValue							+= calRand;
		float		batPower			= (m_PlayerBatter.m_AIPlayerData.BatterPower(false) - 40.0f) / (150.0f - 40.0f);
		batPower						= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), batPower);
		float		gapRate				= GameRule.CalcGradeGapRate((int)m_PlayerBatter.GetCardBaseInfo().GetGrade(), (int)m_PlayerPitcher.GetCardBaseInfo().GetGrade());
		float		hitForceRandom		= GameRule.CalcHitPower(m_fThrowForce, batPower, m_fBallQualityForce, m_PlayerBatter.GetCardBaseInfo(), v3AIHitPosition, m_AutoTrackingCurrPos, batContact, true, gapRate);
		float		calcHitForceRandom	= hitForceRandom;
		
		int			gap;
		
		if (CalcHOGExecute(out gap) == true)
		{
			bool	bGood				= CalcIsWinTeam();
			
			if (CalcHODExecuteRate(gap, bGood))
			{
				float	lhValue;
				float	lrValue;
				float	hitforce;
				
				CalcHOGAdjustHitPos(v3AIHitPosition, LRValue, LHValue, calcHitForceRandom, out lrValue, out lhValue, out hitforce);
				
				LHValue				= lhValue;
				LRValue				= lrValue;
				calcHitForceRandom	= hitforce;
				
				Debug.LogError("HOG ExeCute...........");
			}
		}
		
		if (GetAICodeHit() == true)
		{
			v3AIHitPosition		= m_HDLSceneManager.HitPos_Pos;
			LHValue				= m_HDLSceneManager.HitPos_LH;
			LRValue				= m_HDLSceneManager.HitPos_LR;
			calcHitForceRandom	= m_HDLSceneManager.HitPos_Force;
		}
		
		GlobalData.DestroyPitcherThrowBall();

		Vector3 ivecRes		= m_HDLSceneManager.m_WindMgr.AcceptWind2HitData(LHValue, LRValue, calcHitForceRandom);
		LHValue				= ivecRes.x;
		LRValue				= ivecRes.y;
		calcHitForceRandom	= ivecRes.z;
		
		//임팩트는 타격감을 위해 Zero Impact, 이것을 수정하려면 C#으로 따로 수정하시오.
		GlobalData.MakeSMBall(v3AIHitPosition, LHValue, LRValue, calcHitForceRandom, m_HDLSceneManager);
	
		m_HDLSceneManager.m_SceneUI.BatterUI.goBat.SetActive(false);
		m_HDLSceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		
		m_HDLSceneManager.m_SceneUI.SetActivePickerGroup(false);
		m_HDLSceneManager.m_SceneUI.SetActiveStrikePicker(false);
		
		m_HDLSceneManager.m_SceneUI.PitcherUI.OnOffPitcherGUI(false);
		
		Vector3 Pos				= GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		if (0.0f > LHValue)
		{
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingGroundBall(true);
		}else {
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingFly(true);
		}
		
		bool bFoul				= GameRule.CheckFoulBall();
		if (bFoul) {
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingFoul(true);
		}else {
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetPatternHitDirection( LRValue );
		}
		HitterPlayMotion(Pos, bFoul);
		
		// The contact sound plays after HitterPlayMotion, which has already started the crowd
		// sound.
		if (GameRule.CheckContactBoxInside(batContact, (Vector2)v3AIHitPosition, m_AutoTrackingCurrPos) == true)
		{
			if (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS)
			{
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HIT1);
			}
			else
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HIT2);
		}
		else
		{
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HIT3);
		}
		
		m_HDLSceneManager.OnHitButton(m_PlayerBatter);
		
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_BAD_PITCH)
		{
			m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND);
		}
		
		return true;
	}
	
	/// <summary>
	/// Runs the pitcher-return completion logic at once, as if the return motion had ended.
	/// </summary>
	public void PlayerPitcherMothionSkipReturn()
	{
		OnMotionComplete(m_PlayerPitcher.GetGameObject(), PLAYER_MOTION_TYPE.ePMT_P_RETURN);
	}
	
	
	/// <summary>
	/// Starting the return motion also starts the manager's skip timer; the return completion
	/// cancels the "PitcherSkipFunc" invoke during steals.
	/// </summary>
	public void PlayPitcherMotion(PLAYER_MOTION_TYPE MotionType, bool bCross)
	{
		if( MotionType == PLAYER_MOTION_TYPE.ePMT_P_RETURN ) {
			m_HDLSceneManager.PitcherSkipTimer();
		}
		
		if (bCross)
		{
			m_PlayerPitcher.CrossFadeAnimation(MotionType);
		}
		else
		{
			m_PlayerPitcher.PlayAnimation(MotionType);
		}
	}
	
	
	public void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType)
	{
		m_PlayerCatcher.PlayAnimation(MotionType);
	}
	
	
	/// <summary>
	/// An ePMT_MAX motion is logged as a warning but still passed to the player.
	/// </summary>
	public void PlayHitterMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
	{
		if (MotionType == PLAYER_MOTION_TYPE.ePMT_MAX)
		{
			Debug.LogWarning(" PlayHitterMotion :" + MotionType);
		}
		
		if (bQueue)
		{
			m_PlayerBatter.QueueAnimation(MotionType);
		}
		else
		{
			m_PlayerBatter.PlayAnimation(MotionType);
		}
	}
	
	
	public void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
	{
		if (bQueue)
		{
			m_PlayerCatcher.QueueAnimation(MotionType);
		}
		else
		{
			m_PlayerCatcher.PlayAnimation(MotionType);
		}
	}

	
	public bool GetAutoHit()
	{
		return m_bAutoHit;
	}
	
	public bool GetStrikeHit()
	{
		return m_bStrikeHit;
	}
	
	/// <summary>
	/// Clears the players and cached player data around the switch to the main menu scene.
	/// </summary>
	public void OnMenuButton()
	{
		LEVEL_MANAGER.m_PlayerManager.Clear();
		LEVEL_MANAGER.PushScene(GameScene.MainMenuScene, true);
		LEVEL_MANAGER.m_bShortcutAnimaition				= false;
		
		GlobalData.GetPlayerCacheManager().ClearAll();
	}
	
	public void OnHoldButton(AIBASE_PLAYER_ROLE aiBase)
	{
		m_HDLSceneManager.ActiveHold(aiBase);

		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW)
				m_HDLSceneManager.m_TutorialInGame.m_bStepCheck3		= true;
		}
	}
	
	/// <summary>
	/// Throws toward the given base and hides the steal mark. In the tutorial the first throw of
	/// the pick-off step resumes play, and the second-throw step advances once the hold flag is
	/// set.
	/// </summary>
	public void OnThrowButton(AIBASE_PLAYER_ROLE aiBase)
	{
		m_HDLSceneManager.ActiveThrow(aiBase);
		m_HDLSceneManager.m_SceneUI.ShowStealMark(false);

		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
		{
			if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_PITCHOFF_THROW && m_HDLSceneManager.m_TutorialInGame.m_bStepCheck3 == false)
			{
				Time.timeScale = 1.25f;
				m_HDLSceneManager.m_bTutorialPause = false;
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[6].SetActive(false);
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(true);
			}
			else if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_THROW_2ND && m_HDLSceneManager.m_TutorialInGame.m_bStepCheck3 == true)
			{
				m_HDLSceneManager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_GAME_NOTIFY);
				Time.timeScale = 1.25f;
				m_HDLSceneManager.m_bTutorialPause = false;
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[6].SetActive(false);
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[1].SetActive(true);
				m_HDLSceneManager.m_TutorialInGame.m_bStepCheck3 = false;
			}
		}
	}
	
	/// <summary>
	/// During the steal state it toggles the steal on that base; during a user-control wait it
	/// starts the run. In the tutorial steal step the first press only sets a flag and the second
	/// shows the next hint.
	/// </summary>
	public void OnRunButton(AI_BASE_RUNNING aiBase)
	{
		if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_STEAL)
		{
			m_HDLSceneManager.SelectStealToggle(aiBase);
			
			if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)	//##Tutorial
			{
				if (m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_HIT_STEAL_BASE)
				{
					if (m_HDLSceneManager.m_TutorialInGame.m_bStepCheck3 == false)
					{
						m_HDLSceneManager.m_TutorialInGame.m_bStepCheck3 = true;
					}
					else
					{
						m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUI[3].SetActive(false);
						m_HDLSceneManager.m_TutorialInGame.SetText(m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[0]);
						m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[0].SetActive(true);
					}
				}
			}
		}
		else if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_USER_CONTROL_WAIT)
		{
			m_HDLSceneManager.ActiveRun(aiBase);
		}
	}
	public void OnBackRunButton(AI_BASE_RUNNING aiBase)
	{
		if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_USER_CONTROL_WAIT)
		{
			m_HDLSceneManager.ActiveBackRun(aiBase);
		}
	}
	
	public void OnAllNextBaseRunButton()
	{
		if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_USER_CONTROL_WAIT)
		{
			m_HDLSceneManager.ActiveAllNextBaseRun();
		}
	}
	
	public void OnAllBackBaseRunButton()
	{
		if (m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_USER_CONTROL_WAIT)
		{
			m_HDLSceneManager.ActiveAllBackBaseRun();
		}
	}
	
	
	public void TOOLToggleAutoHit()
	{
		m_bAutoHit	= !m_bAutoHit;
	}
	
	public void TOOLToggleAICodeHit(bool bOn)
	{
		m_bAICodeHit = bOn;
	}
	
	public void TOOLToggleAICodeHit()
	{
		m_bAICodeHit = !m_bAICodeHit;
	}
	
	public void TOOLToggleAutoHomeRun()
	{
		m_bAutoHomeRun	= !m_bAutoHomeRun;
	}
	
	public bool GetAutoHomeRun()
	{
		return m_bAutoHomeRun;
	}
	
	public bool GetAICodeHit()
	{
		return m_bAICodeHit;
	}

	public void TOOLToggleStrikeHit()
	{
		m_bStrikeHit	= !m_bStrikeHit;
	}
	
	/// <summary>
	/// Draws the current spline in the editor when one exists.
	/// </summary>
	public void OnDrawGizmos()
	{
		if (m_Spline != null)
		{
			m_Spline.OnDrawGizmos();
		}
	}
	
	/// <summary>
	/// Whiff for the AI path: swing sound, swing-out at two strikes, otherwise the batting area is
	/// shown and the left, centre or right whiff motion plays.
	/// </summary>
	void DoHutswing(BALL_POS hutSwingType)
	{
		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
		if (m_HDLSceneManager.GetStrikeCount() == 2)
		{
			_SetSwingOUt();
		}
		else
		{
			m_HDLSceneManager.m_SceneUI.BatterUI.SetActiveBattingArea(true);

			switch (hutSwingType)
			{
			case BALL_POS.eBP_CENTER:		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);	break;
			case BALL_POS.eBP_RIGHT:		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);	break;
			case BALL_POS.eBP_LEFT:
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
				break;
			}
		}
	}


	public void DestroyHDBall()
	{
		m_HDLSceneManager.DestroyHDBall();
	}
		
	public void ChangePlayBatterUI()
	{
		m_HDLSceneManager.m_SceneUI.BatterUI.RedPickerLeftRightChange(m_PlayerBatter.IsLeftHitter());
	}

	/// <summary>
	/// About 30% chance (0 to 10, at most 3) to start the batter's own cheer song, only when the
	/// player has one and no cheer song is playing.
	/// </summary>
	public void PlayPlayerCheerSong()
	{
		string cheerSongFileName = m_PlayerBatter.m_AIPlayerData.GetPlayerCardBaseInfo().GetPlayerCheer();
		if (cheerSongFileName != null)
		{
			if (GlobalData.GetSoundManager().IsCheerSongPlaying() == false)
			{
				float randomValue = Random.Range(0.0f, 10.0f);
				if (randomValue <= 3.0f)
					GlobalData.GetSoundManager().PlayCheerSong(cheerSongFileName);
			}
		}
	}
	
	/// <summary>
	/// Same 30% chance. The team is the other team by default, but the bottom inning while away or
	/// the top inning while home uses the player's own team. The song index is the float roll
	/// truncated to an int.
	/// </summary>
	public void PlayTeamCheerSong()
	{
		if (GlobalData.GetSoundManager().IsCheerSongPlaying() == false)
		{
			float randomValue = Random.Range(0.0f, 10.0f);
			if (randomValue <= 3.0f)
			{
				uint teamUID	= GlobalData.m_PlayData.otherTeamUID;
				
				if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM)
				{
					if (GlobalData.m_PlayData.IsMyHome == false)
					{
						teamUID			= LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
					}
				}
				else
				{
					if (GlobalData.m_PlayData.IsMyHome == true)
					{
						teamUID			= LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
					}
				}

				BTeamTBL teamTBL				= LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
				BTeam team						= null;

				if (!teamTBL.FindFromTBL(teamUID, out team))
				{
					Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
					return;
				}

				randomValue = Random.Range(0.0f, (float)team.m_TeamCheerCount);
				GlobalData.GetSoundManager().PlayCheerSong(team.m_TeamCheer[(int)randomValue]);
			}
		}
	}

	/// <summary>
	/// Only after a strikeout: a point situation uses the second pitcher and camera variant, the
	/// camera is mirrored for left-handed pitchers, and the catcher plays its strikeout-change
	/// motion.
	/// </summary>
	public void OnInningChangeDelay()
	{
		m_HDLSceneManager.m_SceneUI.ShowAllUI(false);

		if (m_HDLSceneManager.LastIsStrikeOut()) {
			if (m_HDLSceneManager.isPossiblePointSituation()) {
				m_HDLSceneManager.GetAIPlayerManager().GetPitcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_P_STRIKOUT_CHANGE_2);
				if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false)) {
					m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2L, m_PlayerPitcher.GetGameObject());
				}else {
					m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2R, m_PlayerPitcher.GetGameObject());
				}
			}else {
				m_HDLSceneManager.GetAIPlayerManager().GetPitcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_P_STRIKOUT_CHANGE);
				if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false)) {
					m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1L, m_PlayerPitcher.GetGameObject());
				}else {
					m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1R, m_PlayerPitcher.GetGameObject());
				}
			}

			m_HDLSceneManager.GetAIPlayerManager().GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_HD_STRIKOUT_CHANGE);
		}
	}

	/// <summary>
	/// Swing-out: a 50/50 pick of two motions sets the side-matched camera for later use and a
	/// check time of 3 or 2 seconds. When IsStealThrowState returns false, pending ball-result
	/// invokes are cancelled and the camera invoke is scheduled after 0.8 s.
	/// </summary>
	private void _SetSwingOUt() {
		m_HDLSceneManager.m_SceneUI.m_bHitGroupHideByMotion = true;
		m_HDLSceneManager.m_SceneUI.ShowSwingOutUI();
		bool bSteal = !m_HDLSceneManager.IsStealThrowState( m_SceneState.isHit );
		if(Utility.CheckRandomPer100(50.0f))
		{
			PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
			m_InvokeCamera = !m_PlayerBatter.IsLeftHitter()?eCameraType.eCT_SWINGOUTCAMERA:eCameraType.eCT_SWINGOUTCAMERA_L;
			m_SceneState.m_fCheckTime = 3.0f;
		}else {
			PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
			m_InvokeCamera = !m_PlayerBatter.IsLeftHitter()?eCameraType.eCT_SWINGOUTCAMERA2:eCameraType.eCT_SWINGOUTCAMERA2_L;
			m_SceneState.m_fCheckTime = 2.0f;
		}

		if( bSteal ) {
			m_HDLSceneManager.m_SceneUI.m_bHideBallResult = true;
			m_HDLSceneManager.CancelInvoke("BallResult_Batter");
			m_HDLSceneManager.CancelInvoke("BallResult");
			m_HDLSceneManager.Invoke("InvokeActiveCamera", 0.8f);
		}
	}

	/// <summary>
	/// Tired means a league stamina rate strictly below 0.3, so 0.29 counts and 0.3 does not.
	/// </summary>
	bool _CheckTiredPitcher()
	{
		return 0.3f > m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetLeagueStaminaRate() ? true : false;
	}

	/// <summary>
	/// Only in promotion mode and not for a batter character. A change is due when the runs allowed
	/// today reach the configured threshold or current stamina falls to 0.2 or less.
	/// </summary>
	bool _CheckPromotionPitcherChange()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Promotion ) return false;

		S_PROMOTION_CHARACTER ch = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if( ch != null && ch.bBatter == true ) return false;

		AISimulationDataReader aiSim			= GlobalData.GetLevelManager().m_AISimulationData;
		
		if( m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= aiSim.GetDataInt(AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN) ) {
			return true;
		}

		if( m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate(false) <= 0.2f ) return true;

		return false;
	}

	/// <summary>
	/// Classifies m_PitchFinalPos into a 3×3 cell, with the left column giving 1, 4, 7 from the top
	/// band down, the middle 2, 5, 8 and the right 3, 6, 9. Bands are compared against v2Size.y
	/// plus one and two thirds of y. The index is only logged and no state changes.
	/// </summary>
	public void _CheckPitchPos(){
		int idx = -1;

		GameConfigReader		gameConfig;
		gameConfig					= GlobalData.GetLevelManager().m_GameConfig;
		float		fZoneX			= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float		fZoneY			= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		
		fZoneX						= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
		fZoneY						+= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		
		Vector2	v2Pos 				= new Vector2(fZoneX, fZoneY);
		Vector2 v2Size				= new Vector2(v2Pos.x + gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT));
		
		float x						= v2Size.x - v2Pos.x;
		float y 					= v2Pos.y - v2Size.x;
		 
		if(m_PitchFinalPos.x <= v2Pos.x + x / 3.0f) {
			if( v2Size.y + (y / 3.0f) * 2 <= m_PitchFinalPos.y ){
				idx = 1;
			} else if( v2Size.y + (y / 3.0f) <= m_PitchFinalPos.y && m_PitchFinalPos.y < v2Size.y + (y / 3.0f) * 2 ) {
				idx = 4;
			}else {
				idx = 7;
			}
		}else if( v2Pos.x + x / 3.0f < m_PitchFinalPos.x && m_PitchFinalPos.x <= v2Pos.x + (x / 3.0f) * 2 ) {
			if( v2Size.y + (y / 3.0f) *2 <= m_PitchFinalPos.y ){
				idx = 2;
			} else if( v2Size.y + (y / 3.0f) <= m_PitchFinalPos.y && m_PitchFinalPos.y < v2Size.y + (y / 3.0f) * 2 ) {
				idx = 5;
			}else {
				idx = 8;
			}			
		}else {
			if( v2Size.y + (y / 3.0f) * 2 <= m_PitchFinalPos.y ){
				idx = 3;
			} else if( v2Size.y + (y / 3.0f) <= m_PitchFinalPos.y && m_PitchFinalPos.y < v2Size.y + (y / 3.0f) * 2 ) {
				idx = 6;
			}else {
				idx = 9;
			}
		}

		Debug.LogError(string.Format("_CheckPitchPos ({0})", idx));
	}
}
