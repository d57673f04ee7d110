/*
 * Runs a local pitching scene: one human pitcher against an AI batter, with an AI catcher. Start
 * registers prefabs and this manager in GlobalData, loads the stadium and three players from the
 * team table, then builds the UI and the scene state machine. The right stick or ready button
 * moves THROW_TIMING to THROW_MOTION. StartThrowMotion scatters the aimed target, builds the pitch
 * spline, computes throw and quality forces, and starts the catcher's reach. When the pitcher's
 * throw animation completes, OnThrowByMotion spawns the ball and draws the AI batter's choices.
 * OnHitAI later reads those choices to decide between a missed swing and a hit ball. Ball reports
 * then return the scene to PREPARE or move it to SCORE.
 */
using UnityEngine;
using System;

/// <summary>
/// Scene controller that the state machine, UI, animation callbacks and ball objects call back
/// into; it also holds the per-pitch values they share.
/// </summary>
public class PitcherLocalSceneManager : MonoBehaviourExtend {

	[HideInInspector]
	public SceneState m_SceneState;
	[HideInInspector]
	public s_LevelManager LEVEL_MANAGER;
	[HideInInspector]
	public PitcherLocalSceneUI m_SceneUI;

	/// <summary>
	/// Guards Initialize so it runs once, even if Start fires again.
	/// </summary>
	private bool 		bInit = false;
	/// <summary>
	/// Ball type index passed to the ball data manager; copied from m_PrecdictNo on each pitch in
	/// StartThrowMotion.
	/// </summary>
	private int			m_currBallTypeID = 0;
	/// <summary>
	/// Aimed target after random scatter, always on the z = 0 plane; BuildAndCalcBall points
	/// THPoint at it.
	/// </summary>
	public Vector3		m_throwPos;
	/// <summary>
	/// Rebuilt from the ball data on every pitch by BuildAndCalcBall; read by SetCatcherMotion and
	/// drawn by OnDrawGizmos.
	/// </summary>
	[HideInInspector]
	public Spline		m_Spline;


	public Transform	m_SMPrefabBall;
	public Transform	m_THPrefabBall;
	public Camera		m_MainCamera;

	/// <summary>
	/// Candidate replay cameras; ActiveSplineCamera enables only the one nearest the hit ball's
	/// impact point.
	/// </summary>
	public BSplineMover[]	m_CameraSplineMover;


	/// <summary>
	/// Set in BuildAndCalcBall as throw distance divided by fB/3600; for example 18.44 / (144/3600)
	/// = 461.
	/// </summary>
	[HideInInspector]
	public float 		m_fSecPrtMeter;

	[HideInInspector]
	public Player_Test 	m_PlayerPitcher = null;
	[HideInInspector]
	public Player_Test 	m_PlayerBatter = null;
	[HideInInspector]
	public Player_Test 	m_PlayerCatcher = null;

	[HideInInspector]
	public AI_HITVALUE		m_HitValue;
	[HideInInspector]
	public BPLAYER_COURSE	m_SelectedCourse;
	[HideInInspector]
	public Vector2 			m_ContactBoxPos;
	/// <summary>
	/// Drawn by the batter AI in OnThrowByMotion for each pitch.
	/// </summary>
	public float 			m_fHitTime;
	/// <summary>
	/// Makes OnHitAI resolve at most once per pitch; StartThrowMotion clears it.
	/// </summary>
	private bool			m_bAIHit;

	public	Vector3         m_PitchFinalPos = Vector3.zero;
	public	Vector3			m_PitchHalfPos = Vector3.zero;
	public  Vector3			m_PitchZeroPos = Vector3.zero;

	/// <summary>
	/// Timing gauge value, 1 by default; in StartThrowMotion it widens the scatter square as PPVal
	/// * (1 + 2 * value).
	/// </summary>
	private	float    		m_PitchGaugeScaleValue = 1.0f;
	/// <summary>
	/// Chosen ball type; -1 means none chosen yet, so StartThrowMotion falls back to the pitcher's
	/// default pitch.
	/// </summary>
	private	int				m_PrecdictNo = -1;

	/// <summary>
	/// eKT_NONE makes AddPlayer fall back to a fixed default team when the stored team UID is
	/// unset.
	/// </summary>
	private KBO_TEAM		m_myTeam = KBO_TEAM.eKT_NONE;

	private GameObject		m_THPoint;
	/// <summary>
	/// Written by BuildAndCalcBall and read by CalcHitPower in OnHitAI, so a pitch must be built
	/// before a hit is resolved.
	/// </summary>
	private float       	m_fThrowForce;
	private float       	m_fBallQualityForce;

	public override int GetClassType() { return (int)GAMECLASS.GC_SCENE_LOCAL_PLAYER2; }
	// Use this for initialization
	void Start () {
		// The cache and both ball prefabs are registered first, because later throws and hits
		// spawn balls through GlobalData.
		GlobalData.CreateBallCacheManager();
		GlobalData.SetSMPrefab(m_SMPrefabBall);
		GlobalData.SetTHPrefab(m_THPrefabBall);
		// BuildAndCalcBall moves this scene object by name to orient the pitch spline.
		m_THPoint = GameObject.Find("THPoint");

		// Registered before Initialize so objects created during setup can find this manager.
		GlobalData.SetGameManager(this);
		Initialize();
	}

	/// <summary>
	/// Keeps an assigned LEVEL_MANAGER; otherwise looks up the object named LevelManager and
	/// returns false only if that object is absent.
	/// </summary>
	bool AttachingLevelManager() {
		if(LEVEL_MANAGER != null) {
			return true;
		}

		GameObject go = GameObject.Find("LevelManager");
		if(go) {
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			return true;
		}
		return false;
	}

	public int GetCurrBallTypeID()	{	return m_currBallTypeID;	}

	/// <summary>
	/// Main camera becomes the LOD reference; every spline camera is switched off and the hit
	/// result banner is hidden.
	/// </summary>
	public void ActiveMainCamera() {
		m_MainCamera.enabled = true;
		GlobalData.SetLODObject(m_MainCamera.gameObject);

		DeActiveSplineCamera();
	}

	void DeActiveMainCamera() {
		m_MainCamera.enabled = false;
	}

	void DeActiveSplineCamera() {
		foreach(BSplineMover sm in m_CameraSplineMover) {
			sm.m_RenderCamera.enabled = false;
		}

		m_SceneUI.SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE);
	}

	/// <summary>
	/// The object must carry BallPhysics3. The predicted zero-impact point selects the spline
	/// camera whose render camera is nearest.
	/// </summary>
	public void ActiveSplineCamera(GameObject go) {
		if(go == null)
			return;
		// Large sentinel so the first camera checked always becomes the initial best.
		float minDist = 999999.0f;
		BSplineMover minBSM = null;


		Vector3 vImpactTarget = go.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

		for(int i = 0; i < m_CameraSplineMover.Length; i++) {
			float fDist = Vector3.Distance(m_CameraSplineMover[i].m_RenderCamera.transform.position, vImpactTarget);
			if(fDist < minDist) {
				minDist = fDist;
				minBSM = m_CameraSplineMover[i];
			}
		}

		minBSM.SetActive();
		minBSM.m_CameraTarget = go;

		minBSM.m_RenderCamera.enabled = true;
		GlobalData.SetLODObject(minBSM.m_RenderCamera.gameObject);

		// Nearer cameras get a wider view: a distance of 6 gives 20 + 60 / 6 = 30 degrees, and a
		// distance of 60 gives 21.
		minBSM.m_RenderCamera.fieldOfView = 20.0f+(10.0f+50.0f)/minDist;

		// The main camera is turned off only after the spline camera is live, so one camera is
		// always rendering.
		DeActiveMainCamera();

		this.m_SceneUI.OnOffPitchBallResult(false);
	}

	/// <summary>
	/// Stores the gauge result that StartThrowMotion uses to size the scatter.
	/// </summary>
	public void SetPitchTiming(float fValue) {
		m_PitchGaugeScaleValue = fValue;
	}

	/// <summary>
	/// Shows the gauge before switching state, so the timing step starts with the gauge visible.
	/// </summary>
	public void SetActiveThrowTiming() {
		m_SceneUI.SetActivePitchGauge(true);
		m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_THROW_TIMING);
	}

	public void SetActiveThrowMotion() {
		m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_THROW_MOTION);
	}

	// The ready button (or its timeout) ends the timing step and throws.
	public void OnReadyButton() {
		SetActiveThrowMotion();
	}

	/// <summary>
	/// Clears the prediction and resets the gauge to 1 so each pitch starts from defaults; called
	/// from OnEnterPrepare.
	/// </summary>
	public void InitPredict() {
		m_PrecdictNo = -1;
		m_PitchGaugeScaleValue = 1.0f;
	}

	public void ApplyPlayerDataToPredictGroup() {
	}

	/// <summary>
	/// INITIALIZE entry: main camera on and UI areas sized from the pitcher's data.
	/// </summary>
	public void OnEnterInitiaize() {
		ActiveMainCamera();
		m_SceneUI.AdjestUIArea(m_PlayerPitcher.GetPlayerData());
	}

	/// <summary>
	/// PREPARE entry resets the scene for the next pitch: prediction cleared, previous thrown ball
	/// destroyed, only the left stick shown, and players back to waiting poses.
	/// </summary>
	public void OnEnterPrepare() {
		m_SceneUI.ShowPredictGroup(true);
		ApplyPlayerDataToPredictGroup();
		InitPredict();
		GlobalData.DestroyThrowBall2();

		m_SceneUI.SetActiveThrowCount(true);
		m_SceneUI.SetActivePitchGauge(false);

		m_SceneUI.SetActiveLStick(true);
		m_SceneUI.LStickCenterPosition();
		m_SceneUI.SetActiveRStick(false);


		m_SceneUI.OnOffPitchBallResult(false);

		ActiveMainCamera();
		m_SceneUI.OnOffGUI(true);

		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
		
		// In 20% of pitches the catcher gives a sign first, with the wait pose queued after it.
		if( Utility.CheckRandomPer100(20.0f) == true )
		{
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_SIGN );
			m_PlayerCatcher.QueueAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT );
		}
		else m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
	}

	public void OnExitPrepare() {
		m_SceneUI.ShowPredictGroup(false);
		m_SceneUI.SetActiveThrowCount(false);
	}

	/// <summary>
	/// Timing step: both sticks are shown and the right stick switches to the throw texture.
	/// </summary>
	public void OnEnterThrowTiming() {
		m_SceneUI.SetActiveThrowCount(true);
		m_SceneUI.SetActivePitchGauge(true);

		m_SceneUI.SetActiveLStick(true);
		m_SceneUI.SetActiveRStick(true);

		m_SceneUI.OnOffPitchBallResult(false);
		m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_PITCHING_THROW);

		m_SceneUI.LStickCenterPosition();
		m_SceneUI.SetLStickTexture(eRSTICK_TYPE.eRT_NORMAL);
	}

	/// <summary>
	/// Hides the sticks and throw count once timing ends, whichever way the throw was triggered.
	/// </summary>
	public void OnExitThrowTiming() {
		m_SceneUI.SetActiveThrowCount(false);
		
		m_SceneUI.SetActiveLStick(false);
		m_SceneUI.SetActiveRStick(false);
	}

	/// <summary>
	/// Maps the catcher's last catch pose (AC) to its matching follow-through (DE); any other last
	/// motion leaves the catcher unchanged. OnMotionComplete then chains DE to THROW_1 and then
	/// RETURN_1.
	/// </summary>
	public void OnEnterThrowEnd() {



		MotionEvent	mloader = m_PlayerCatcher.GetMotionEvent();
		PLAYER_MOTION_TYPE type = mloader.GetLastMotionType();

		switch(type)
		{
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH10_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH11_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH12_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH13_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH14_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH15_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH16_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE);break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH17_AC:m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE);break;
		}

		m_SceneUI.OnOffPitchBallResult(true);
	}

	/// <summary>
	/// Returns false when the team or its home ground row is missing. Otherwise it loads the
	/// stadium prefab from Resources, then creates the pitcher, the lineup batter at index 3 and a
	/// catcher with a fixed player ID.
	/// </summary>
	bool AddPlayer() {
		// A team UID of 0 counts as unset; the default is written back into the personal info, so
		// later reads see it too.
		if( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == 0 ) {
			
			if( m_myTeam == KBO_TEAM.eKT_NONE ) LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE,KBO_TEAM.eKT_LOTTE,false);
			else LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE,m_myTeam,false);
		}

		uint myTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;

		BTeamTBL tbl =  LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL; 
		BTeam	 teamData = null;
		if( tbl.FindFromTBL(myTeamUID,out teamData) == false )	{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeamUID);
			return false;
		}
		
		BCommonGroundTBL groundTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
		if(groundTBL == null)
			Debug.LogError("groundTBL ID not Exist!! ID : " + myTeamUID);

		BCommonGround groundData = null;
		if( groundTBL.FindFromTBL(teamData.m_HomeGround,out groundData) == false ) {
			Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + myTeamUID);
			return false;
		}

		// The ground row's resource name is resolved under the Resources folder Stadium/.
		string groundpath = "Stadium/" + groundData.m_Resource;
		GameObject.Instantiate(Resources.Load(groundpath));
				
		// The pitcher stands at z = 18.44 facing home; BuildAndCalcBall uses the same z for the
		// spline start.
		m_PlayerPitcher = GameRule.CreatePlayer(teamData.m_HomeUniform,teamData.m_StartingPitcher[0],GAME_ROLE.eGR_PITCHER);
		m_PlayerPitcher.SetPosition(new Vector3(0.0f,0.0f,18.44f));
		m_PlayerPitcher.LookAt(Vector3.zero);
		m_PlayerPitcher.ApplyPJShadow();
		m_PlayerPitcher.GetBipedLinker().ActiveNameCard(false);
		m_PlayerPitcher.GetBipedLinker().ActiveAttrCard(false);
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
		// Batter Loading		
		m_PlayerBatter = GameRule.CreatePlayer(teamData.m_HomeUniform,teamData.m_StartingBatterLineUp[3],GAME_ROLE.eGR_BATTER);
		// Batter handedness picks the side: left hitters stand at x = +0.73, others at x = -0.73.
		if(m_PlayerBatter.IsLeftHitter())
			m_PlayerBatter.SetPosition(new Vector3(0.73f,0.0f,0.0f));
		else 
			m_PlayerBatter.SetPosition(new Vector3(-0.73f,0.0f,0.0f));

		m_PlayerBatter.ApplyRTPJShadow();
		m_PlayerBatter.GetBipedLinker().ActiveNameCard(false);
		m_PlayerBatter.GetBipedLinker().ActiveAttrCard(false);
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
		// catcher loading
		m_PlayerCatcher = GameRule.CreatePlayer(teamData.m_HomeUniform,10000014,GAME_ROLE.eGR_CATCHER);
		m_PlayerCatcher.SetPosition(new Vector3(0.0f,0.0f,-1.5f));
		m_PlayerCatcher.ApplyPJShadow();
		m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);

		return true;
	}

	/// <summary>
	/// Pressing the right stick during THROW_TIMING starts the throw, the same as OnReadyButton.
	/// </summary>
	public override void RJoystickOnPress(RJoyStick stick) 
	{
		if(m_SceneState.GetSceneState() == (int)STATE_PITCHLOCAL.ePITCHLOCAL_THROW_TIMING) {
			SetActiveThrowMotion();
		}
	}

	/// <summary>
	/// Release does nothing in PREPARE; from state 20 it returns the scene to PREPARE.
	/// </summary>
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
		if(m_SceneState.GetSceneState() == (int)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE) {

		}
		else if(m_SceneState.GetSceneState() == 20) {
			m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE);
		}
	}

	public override void RJoyStickOnChange(RJoyStick stick)
	{
		if(m_SceneState.GetSceneState() == (int)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE) {
		}
	}

	/// <summary>
	/// Order matters here: GlobalData gets the level manager before players are created. Players
	/// exist before the UI, whose gauge and info text read their data. The UI exists before the
	/// state machine, whose entry handlers use m_SceneUI.
	/// </summary>
	void Initialize() {

		if(!bInit) {
			if(!AttachingLevelManager()) {
				Debug.Log("Attaching Level Manager Failed!!");
			}
			// SetLevelManager to GlobalData first
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetSoundManager(GameObject.Find("SoundManager").GetComponent<SoundManager>());

			AddPlayer();

			// The UI is created and handed to the UI manager before any state is set.
			m_SceneUI = new PitcherLocalSceneUI();	
			m_SceneUI.SetMainCamera(m_MainCamera);
			if(!m_SceneUI.Initialize(this, null)) {
				Debug.LogError("sceneUI.Initialize() FAILED!!");
			}

			LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

			m_SceneState = new PitcherLocalSceneState();
			if(!m_SceneState.Initialize(this)) {
				Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");
			}

			m_SceneUI.AdjustPitcherGauge( m_PlayerPitcher.GetPlayerData() );


			// INITIALIZE is set and then PREPARE at once, so both entry handlers run back to back
			// at startup.
			m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_INITIALIZE);
			m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE);

			SetPlayerInfo();

			bInit = true;
		}
	}

	void SetPlayerInfo() {
		// Batter text gets the literal 4 as its first argument, with contact, power and speed read
		// from the batter's data.
		m_SceneUI.SetBatterInfoText(4,m_PlayerBatter.GetPlayerData().GetName(), m_PlayerBatter.GetPlayerData().GetBatterContactR(), m_PlayerBatter.GetPlayerData().GetBatterPower(), m_PlayerBatter.GetPlayerData().GetCommonSpeed());
		m_SceneUI.SetPitcherInfoText(m_PlayerPitcher.GetPlayerData().GetName(), (ushort)m_PlayerPitcher.GetPlayerData().GetPitcherSpeed(), (ushort)m_PlayerPitcher.GetPlayerData().GetPitcherControl());
		m_SceneUI.SetPitcherProgress(1.0f);
	}

	/// <summary>
	/// Returns false on a second call for the same pitch, on AI swing values, and on a miss outside
	/// the contact box. It returns true only when a hit ball is spawned, the camera switch is
	/// scheduled and the state moves to HIT.
	/// </summary>
	public bool OnHitAI() {
		if(m_bAIHit)
			return false;

		m_bAIHit = true;

		// For these AI values the batter only queues a missed swing, and the ball is left in
		// flight.
		if ( m_HitValue == AI_HITVALUE.eAH_LEFT_SWING ||
		    m_HitValue == AI_HITVALUE.eAH_RIGHT_SWING )
		{
			m_PlayerBatter.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
			return false;
		}
		
		m_SceneUI.SetActiveBallIndicator(true);

		float fStartPer = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
		float fEndPer = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_END_PERONE );

		Vector3 imPos = GlobalData.GetPitcherThrowBall().transform.position;
		// Distance along z from the ball to a reference one metre short of the throw distance;
		// with a throw distance of 18.44 and the ball at z = 0.5, the result is |0.5 - 17.44| =
		// 16.94.
		float fZersPeron = Utility.FABS( imPos.z - (LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f) );
		
		BALL_POS	_tHutSwingType;
		Vector3		_tHutSwingPos;
		// The ball's x picks which of the three missed-swing animations plays.
		_tHutSwingType = GameRule.GetHutSwingType( imPos.x,false );
		_tHutSwingPos = imPos; // Ball-IN
		
		// The pitched ball is destroyed only after its position has been copied into imPos.
		GlobalData.DestroyPitcherThrowBall();

		//Inside of contact Box
		if( !GameRule.CheckContactBoxExtInside(m_PlayerBatter.GetPlayerData().GetBatterContactR()
		                                       ,_tHutSwingPos
		                                       ,m_ContactBoxPos)
		   ) {

			switch(_tHutSwingType) {
			case BALL_POS.eBP_LEFT:   m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1); break;
			case BALL_POS.eBP_CENTER: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2); break;
			case BALL_POS.eBP_RIGHT:  m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3); break;
			}
			
			return false;
		}
		else {
			float fExtAngle;
			float fLRAngle = GameRule.CalcContactZoneOutLHHitAngle(	m_PlayerBatter.GetPlayerData()
			                                                       , _tHutSwingPos
			                                                       , m_ContactBoxPos
			                                                       , m_PlayerBatter.GetPlayerData().GetBatterContactL()	);
			
			//Using fExtAngle
			float fppp = ( (fZersPeron - fStartPer) / (fEndPer - fStartPer) );
			
			// fppp normalises that distance into the start..end window, and fExtAngle maps it
			// linearly to -R..+R. With R = 30 and fppp = 0.25 this gives 60 * 0.25 - 30 = -15.
			// Nothing clamps fppp, so values outside the window give angles beyond plus or minus
			// R.
			fExtAngle = 	(LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) * fppp -
				LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
			
			float fLRHITAngle = GameRule.CalcContactZoneOutLRHitAngle(	m_PlayerBatter.GetPlayerData()
			                                                          , _tHutSwingPos
			                                                          , m_ContactBoxPos
			                                                          , m_PlayerBatter.GetPlayerData().GetBatterContactR() );
			// The vertical launch angle is the contact-zone angle plus the timing offset.
			float fMHsubLHAngle = fLRHITAngle + fExtAngle;
			
			float fPower;
			
			// Batter power scales the configured maximum; for example, a maximum of 50 with power
			// 80 gives 40.
			fPower = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX) * 
				(m_PlayerBatter.GetPlayerData().GetBatterPower() / 100.0f);
			
			float fHitResultPower = GameRule.CalcHitPower( m_fThrowForce
			                                              , fPower
			                                              , m_fBallQualityForce
			                                              , m_PlayerBatter.GetPlayerData()
			                                              , _tHutSwingPos
			                                              , m_ContactBoxPos
			                                              , m_PlayerBatter.GetPlayerData().GetBatterContactR()
			                                              , false
			                                              , 1.0f);
			
			// This manager is passed in so the hit ball can report impact, end and dead events
			// back through OnReport.
			GlobalData.MakeSMBall(	_tHutSwingPos
			                      , fLRAngle
			                      , fMHsubLHAngle
			                      , fHitResultPower
			                      
			                      , this);
			
			
			// Invoke uses the method name string, so renaming OnHitActiveCamera silently breaks
			// this 0.5 s delayed camera switch.
			Invoke("OnHitActiveCamera",0.5f);
			
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT);
			m_PlayerBatter.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_B_SWING);
			m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_HIT );
		}
		return true;
	}

	/// <summary>
	/// Interpolates each control point between SPMin and SPMax by fRatio: 0 gives the min curve and
	/// 1 gives the max. Both arrays need at least count entries.
	/// </summary>
	Spline BuildSplinePoint(BALLDATA ballData, float fRatio) {

		int cnt = ballData.count;
		Vector3[] pts = new Vector3[cnt];
		for(int i = 0; i < cnt; i++) {
			pts[i] = Vector3.Lerp(ballData.SPMin[i], ballData.SPMax[i], fRatio);
		}

		Spline sp = new Spline();
		sp.Initialize(cnt, pts);

		return sp;
	}

	/// <summary>
	/// Maps a 3x3 zone cell to catch motion 3 * (2 - y) + (3 - x): (0,0) gives 9 and (2,2) gives 1.
	/// Indices outside 0..2 return 0, which SetCatcherMotion's switch ignores.
	/// </summary>
	int GetCatcherMotionNo(int xIndex, int yIndex) {

		switch(xIndex) {
		case  0:
			switch(yIndex) {
			case  0: return  9;
			case  1: return  6;
			case  2: return  3;
			}
			break;
		case  1: 
			switch(yIndex) {
			case  0: return  8;
			case  1: return  5;
			case  2: return  2;
			}
			break;
		case  2: 
			switch(yIndex) {
			case  0: return  7;
			case  1: return  4;
			case  2: return  1;
			}
			break;
		}
		return 0; // error return!
	}

	/// <summary>
	/// Strike zone width and height are widened by 1.4 and split into thirds. For example, width
	/// 0.5 becomes 0.7 with cells of 0.233, so x = 0.1 gives p = 0.45 and column 1. The x column is
	/// clamped to 0..2.
	/// </summary>
	public void SetCatcherMotion(Vector3 Pos) {
		float xi = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		float yh = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		float yi = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );	
		// The vertical centre uses the unscaled zone height; assigning the Vector3 to a Vector2
		// drops its z.
		Vector2 bp = new Vector3(0.0f, yh +  yi * 0.5f);

		xi *= 1.4f;
		yi *= 1.4f;

		float cx = xi/3.0f;
		float cy = yi/3.0f;

		float p = Pos.x + xi * 0.5f;
		int ix = (int)(p/cx);
		int iy = 0;
		if(ix > 2) ix = 2;
		else if(ix < 0) ix = 0;

		// Rows are split around the centre by half a cell. With height 0.6, the scaled cell is
		// 0.28 and half of it is 0.14, so ry = 0.2 gives row 2, and |ry| up to 0.14 gives row 1.
		float ry = Pos.y - bp.y;
		if(ry > 0) {
			if(ry > cy*0.5) iy = 2;
			else iy = 1;
		}
		else {
			if(Utility.FABS(ry) > cy*0.5) iy = 0;
			else iy = 1;
		}

		int iMotionNo = GetCatcherMotionNo(ix, iy);
		Debug.LogError(" SetCatcherMotion : " +Pos+", MotionIndex : "+iMotionNo);
		switch(iMotionNo) {		
		case  1: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA); break;
		case  2: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA); break;
		case  3: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA); break;
		case  4: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA); break;
		case  5: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA); break;
		case  6: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA); break;
		case  7: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA); break;
		case  8: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA); break;
		case  9: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA); break;
		case 10: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH10_CA); break;
		case 11: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH11_CA); break;
		case 12: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH12_CA); break;
		case 13: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH13_CA); break;
		case 14: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH14_CA); break;
		case 15: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH15_CA); break;
		case 16: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH16_CA); break;
		case 17: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH17_CA); break;
		default: 																	 break;
		}
	}

	/// <summary>
	/// Spawns the pitched ball at the hand position, registers it and enters END. It then lets the
	/// batter AI pick hit timing, course and contact box position, which OnHitAI reads later.
	/// </summary>
	public void OnThrowByMotion( Vector3 pos ) {
		Transform tr = GlobalData.MakeTHPrefab();
		tr.position = pos;
		GlobalData.SetPitcherThrowBall(tr.gameObject);

		m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_END);

		// AI
		m_fHitTime = GameRule.BatterAI_GetHitTiming(1.0f);
		m_SelectedCourse = GameRule.BatterAI_GetHitCourse(m_PlayerBatter.GetPlayerData().GetReportBatterID());
		m_ContactBoxPos = GameRule.BatterAI_GetHitPosition(m_SelectedCourse);	
	}

	/// <summary>
	/// Turns pitcher control from 0 to 100 into a speed inside the ball's range: min 120, max 150
	/// and control 50 give 135. Throw force is then the configured maximum power times speed over
	/// maximum speed.
	/// </summary>
	void BuildAndCalcBall() {
		BALLDATA ballData = LEVEL_MANAGER.m_BallDataManager.GetBallData(m_currBallTypeID);

		float minS = ballData.fMinSpeed;
		float maxS = ballData.fMaxSpeed;
		float control = m_PlayerPitcher.GetPlayerData().GetPitcherControl();
		float fB = 0;
		control = (minS + (maxS - minS) * (control*0.01f));
		fB = control / ballData.fHitViewThrowRatio;
		m_fThrowForce = ((LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX )
		                  * control) / LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX));


		// A ball-type rating of 40..100 maps to 0..1; Mathf.Lerp clamps t, so ratings below 40
		// give the minimum force. For example, 70 gives 0.5, halfway between the min and max
		// force.
		float fQuality = GameRule.GetBallTypeSate(m_PlayerPitcher.GetPlayerData(),m_currBallTypeID) - 40.0f;
		fQuality /= 60.0f;
		m_fBallQualityForce = Mathf.Lerp(	LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN ) ,
		                                LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX) , fQuality );

		m_fSecPrtMeter = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) / (fB / 3600.0f);
		
		// The pitch path comes from SPMax. If initialization fails, the method returns before
		// THPoint or the spline orientation is set.
		m_Spline = new Spline();
		if(!m_Spline.Initialize(ballData.SPMax.Length, ballData.SPMax)) {
			Debug.Log("Spline Initialize Failed!!");
			return;
		}
		m_Spline.SetApplyRotate(true);
		
		// THPoint first stands at the pitcher spot facing home so the spline position at fInTime
		// can be sampled in that frame.
		Vector3 tpos = new Vector3(0, 0, 18.44f);
		m_THPoint.transform.position = tpos;
		m_THPoint.transform.LookAt(new Vector3(0,0,0));
		Vector3 neg = m_Spline.FindPosition(m_THPoint.transform.rotation, m_THPoint.transform.position, ballData.fInTime);
		// fix position
		tpos = new Vector3(neg.x, neg.y, 18.44f);
		m_THPoint.transform.position = tpos;
		m_THPoint.transform.LookAt(m_throwPos);
		m_Spline.SetStartPos(new Vector3(0, 0, 18.44f));
		m_Spline.SetRotation(m_THPoint.transform.rotation);
	}

	/// <summary>
	/// Starts a pitch: clears AI hit state, scatters the aimed point, fixes the ball type, starts
	/// the throw animation, builds the ball and starts the catcher reach.
	/// </summary>
	public void StartThrowMotion() {
		
		// Re caculate throw position
		m_HitValue = AI_HITVALUE.eAH_NONE;
		m_bAIHit = false;
		
		m_throwPos = m_SceneUI.GetPitchIndicatorPos();
		m_throwPos.z = 0.0f; // At Only CatcherZone..

		// add pitching value Ctrl
		float PPVal  = GameRule.GetPitcherControlValue( (ushort)m_PlayerPitcher.GetPlayerData().GetPitcherControl() );
		// Scatter size grows with the gauge: PPVal 0.1 with value 1 gives 0.3, so the target
		// shifts by up to plus or minus 0.15 on x and on y. A value of 0 gives plus or minus 0.05.
		float PPDist = PPVal + (PPVal * 2.0f * m_PitchGaugeScaleValue);
		
		float ofstX = UnityEngine.Random.Range(0,PPDist);
		float ofstY = UnityEngine.Random.Range(0,PPDist);
		
		m_throwPos.x += ofstX - PPDist * 0.5f;
		m_throwPos.y += ofstY - PPDist * 0.5f;

		
		m_SceneUI.SetActiveBallIndicator(true);
		m_SceneUI.SetBallIndicatorPos(new Vector3(m_throwPos.x,m_throwPos.y,0.06f));


		// do predict
		if(m_PrecdictNo < 0) {
			m_PrecdictNo = GameRule.GetDefaultPicherPitchPos(m_PlayerPitcher.GetPlayerData());
		}
		m_currBallTypeID = m_PrecdictNo;

		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);

		// Must run before SetCatcherMotion because it replaces m_Spline; FindPosition(1.0) reads
		// that new spline's end point.
		BuildAndCalcBall();
		SetCatcherMotion(m_Spline.FindPosition(1.0f));
	}

	/// <summary>
	/// Drives the UI manager and the state machine each frame; the state machine is skipped until
	/// Initialize has created it.
	/// </summary>
	void Update() {
		LEVEL_MANAGER.m_GameUIManager.Update();
		if(m_SceneState != null) {
			m_SceneState.Update();
		}
		if(m_MainCamera.enabled == false) {
			if(GlobalData.GetSMHitBall() != null) {
			}
		}
	}

	/// <summary>
	/// Player objects are cleared before the menu scene is pushed.
	/// </summary>
	void OnMenuButton() {
		LEVEL_MANAGER.m_PlayerManager.Clear();
		LEVEL_MANAGER.PushScene(GameScene.MainMenuScene, false);
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {

	}

	/// <summary>
	/// Completed motions advance each player's chain. Missed swings and cancels return to PREPARE
	/// with a waiting batter. The pitcher's throw releases the ball, then plays THROW_END and
	/// RETURN. Catcher CA goes to AC, and DE goes to THROW_1 and then RETURN_1.
	/// </summary>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motionType) {
		switch(motionType) {
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:
			m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE);
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
			m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE);
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_1: // Throw ball, Finished.
			// The release point is the pitcher's hand dummy bone, taken at the moment the throw
			// animation completes.
			BipedLinker bl = go.GetComponent<BipedLinker>();
			GameObject bd = bl.FindBiped(MotionUtil.GetPitcherHDummy(false));
			OnThrowByMotion(bd.transform.position);
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_END);
			break;
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
			break;
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
			break;
		// catcher motion
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH10_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH10_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH11_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH11_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH12_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH12_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH13_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH13_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH14_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH14_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH15_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH15_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH16_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH16_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH17_CA:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH17_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_THROW_1);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_THROW_1:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_RETURN_1);
			break;
		}
	}
	/// <summary>
	/// Clears the ball indicator and the fly distance readout.
	/// </summary>
	void OnPrepareCount() {
		m_SceneUI.SetActiveBallIndicator(false);
		m_SceneUI.UpdateFlyDist(0.0f);
	}

	/// <summary>
	/// Reached through the Invoke in OnHitAI, after the hit ball has been spawned and registered.
	/// </summary>
	void OnHitActiveCamera() {
		ActiveSplineCamera(GlobalData.GetSMHitBall());
		m_SceneUI.OnOffGUI(false);
		m_SceneUI.OnOffPitchBallResult(false);
	}

	/// <summary>
	/// BALL_END returns to PREPARE only while a hit ball exists, and destroys it first. BALL_DEAD
	/// over the fence moves to SCORE, with the home run banner shown only for eBPS_FENCE_OVER.
	/// </summary>
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {
		switch(reportType) {
		case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
			break;
		case OBJECT_REPORT_TYPE.eORT_BALL_END:
			if(GlobalData.GetSMHitBall() != null) {
				GlobalData.DestroyHitBall();
				m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE);
			}
			break;
		case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
			{
				BALL_PHYSICS_STATUS result;
				BallPhysics3 ballTarget = go.GetComponent<BallPhysics3>();
				if(ballTarget.IsOverFence(out result)) {
					m_SceneState.SetSceneState((int)STATE_PITCHLOCAL.ePITCHLOCAL_SCORE);
					if(result == BALL_PHYSICS_STATUS.eBPS_FENCE_OVER) {
						m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_HOMERUN);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Draws the current pitch spline in the editor once a pitch has been built.
	/// </summary>
	void OnDrawGizmos() {
		if(m_Spline != null)
		{
			m_Spline.OnDrawGizmos();
		}
	}
}
