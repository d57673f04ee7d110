/*
 * Runs a single-batter home-run hitting game. A table-chosen pitcher throws pitches and the player
 * swings with the right stick. Start calls Initialize, which finds the level and net managers,
 * builds the pitcher (this also loads the pitcher team's stadium and its ad textures), sets the
 * skybox and puts the HLState machine into its gaming state. A game begins when StartGame sends a
 * start request; the answer adds the batter, either at once or through the loading flags that
 * Update checks. Each pitch moves through states driven by joystick callbacks and motion-complete
 * callbacks, and each hit is sent to the server as a score request. The server's answer sets every
 * counter, and when no chances are left, OnResult sends the end request and shows the results
 * window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Gets animation-end events through the OnMotionComplete overrides, ball events through OnReport,
/// and server answers through OnReceiveServerMessage from INetwork.
/// </summary>
public class HLSceneManager : MonoBehaviourExtend, INetwork
{
	public HLSceneUI m_SceneUI;
	public HLState   m_SceneState;
	public s_LevelManager LEVEL_MANAGER;
	public s_NetManager NETMANAGER;
	private AIPlayerManager	m_AIPlayerManager;
	public  HLMissionManager m_MissionManager;
	public HomerunCamera m_HomerunCam;
	public UnityEngine.Transform 	m_THPrefabBall;
	public UnityEngine.Transform 	m_SMPrefabBall;
	public UnityEngine.Camera 		m_MainCamera;
	public BSplineMover[]			m_CameraSplineMover;

	//////////////////////////
	//For debug
	public Spline	m_Spline;
	/// <summary>
	/// Set once by AddPitcher; the instance is kept for the whole scene.
	/// </summary>
	public AIPlayer	m_PlayerPitcher;
	/// <summary>
	/// Replaced each time AddBatter or AddSubBatter runs; it is null until the first batter is
	/// added.
	/// </summary>
	public AIPlayer	m_PlayerBatter;
	/// <summary>
	/// First holds the target chosen by _GetPitchZone; StartThrowMotion then overwrites it with the
	/// spline-corrected aim point, whose z is fixed at 0.1, and THPoint is turned toward it.
	/// </summary>
	public Vector3	m_PitchPos = Vector3.zero;		//Target of pitch
	/// <summary>
	/// Read only by IsBallInStrikeZone in this class.
	/// </summary>
	public Vector3	m_PitchFinalPos = Vector3.zero;	//Final position when the pitched ball stop
	public Vector3	m_PitchHalfPos  = Vector3.zero;  //Half position(FX2) when the pitched ball stop
	public Vector3  m_PitchZeroPos  = Vector3.zero;	//Zero position when the pitched ball stop
	/// <summary>
	/// Main camera pose for a right-handed batter; ShowMainCamera applies it.
	/// </summary>
	public Vector3	m_mainCameraPos		= new Vector3(0.315f,	0.9737f, -4.161f);
	public Vector3	m_mainCameraAngle	= new Vector3(0.098f,	355.25f, 0f);
	/// <summary>
	/// Main camera pose used in place of the one above when the batter hits left-handed.
	/// </summary>
	public Vector3	m_mainCameraLeftPos		= new Vector3(-0.2145808f, 0.9733561f, -4.257716f);
	public Vector3	m_mainCameraLeftAngle	= new Vector3(359.9020f, 3.297f, -0.0006660447f);

/// <summary>
/// -1 means not chosen yet; SetThrowMotion fills it from the pitcher card the first time, and
/// InitPredict clears it.
/// </summary>
private int m_PrecdictNo = -1;
	////////////////////////////////

	protected bool	m_bInit = false;
	/// <summary>
	/// Loading handshake: StartGame(false) sets this flag and m_bEndLoading when the game data is
	/// not fully downloaded; Update then adds the batter on its next frame and clears both flags.
	/// </summary>
	private bool	m_bStartLoading = false;
	private bool	m_bEndLoading = false;

	public Vector3		m_AutoTrackingStartPos	= Vector3.zero;
	public Vector3		m_AutoTrackingTargetPos	= Vector3.zero;
	/// <summary>
	/// Scene object placed at the pitcher's release height, (0, 0.8, 18.44); its rotation after
	/// LookAt aims every pitch spline.
	/// </summary>
	private GameObject	m_THPoint;
	/// <summary>
	/// Remaining swings for the session; it starts at 5 and is later overwritten by each score
	/// answer, and at zero or below the game ends.
	/// </summary>
	private int 			m_nChanceCount = 5;
	/// <summary>
	/// Output of GameRule.CalcBallSpeed for the current pitch; OnHitByMotion passes it to
	/// GameRule.CalcHitPower.
	/// </summary>
	private float			m_fThrowForce;
	private float 			m_fBallQualityForce;		// Calculate by pitcher skill
	private int 			m_currBallTypeID;
	/// <summary>
	/// Speed value returned by GameRule.CalcBallSpeed for the current pitch.
	/// </summary>
	public float			m_fSecPrtMeter;
	public float			m_fAutoTrackingSpeed;
	private int			m_nBestScore;
	private int			m_nTotalScore;
	private int			m_nComboCount;
	private int			m_nHomerunCount;
	/// <summary>
	/// Longest fair-ball distance of this session; it only grows, and only when a new
	/// m_nCurrDistance is larger.
	/// </summary>
	private int			m_nDistance;
	private int			m_nObtainGold;
	/// <summary>
	/// Landing zone of the last fair hit. It stays 0 for fouls and for hits short of the rule
	/// table's in-field distance, and it is sent with each score request.
	/// </summary>
	private int			m_nZoneNum;

	/// <summary>
	/// While the hit ball flies, Update sets it to the live horizontal distance; the score answer
	/// later replaces it with the server's value.
	/// </summary>
	private int			m_nCurrScore;
	private int			m_nCurrGold;
	private int			m_nCurrDistance;
	/// <summary>
	/// Set when the server total passes the best score; ANS_HITMODE_GAME_END then writes the new
	/// best into the stored hit-mode info.
	/// </summary>
	private bool		m_bNewRecord;
	private int			m_nMaxComboCount;



	
	public KBO_TEAM 	m_myTeam = KBO_TEAM.eKT_NONE;			
	/// <summary>
	/// Team of the pitcher, set by AddPitcher; InitStadium reads it to choose the home stadium.
	/// </summary>
	public uint		m_nAITeamUID = UInt32.MinValue;

	

	private BPLAYER_COURSE 		m_pRBCourse;
	private BPLAYER_PITCH_RELEASE 	m_PitcherRelease;
	/// <summary>
	/// True from OnHitButton until the next stick release, so the release that ends a swing press
	/// cannot also skip the RESULT state.
	/// </summary>
	private bool 				m_bButtonSwing = false;

	public bool					m_bPause = false;

	private BALLDATA    			m_BallData; 

	List<int>						m_EquipList = new List<int>();
	
	/// <summary>
	/// Batter choice: 0 to 8 picks from the starting lineup, 9 to 14 picks sub batter (index - 9),
	/// and any other value adds no batter.
	/// </summary>
	private int					m_nBatterIndex;
	private uint				m_nBatterCardUID;
	private string				m_BatterMotion;


	private int					m_nThorwCount;

	



	/// <summary>
	/// Difficulty level chosen by _SetLevel2ThrowCount from the throw count; it controls how many
	/// pitch types and which courses are used.
	/// </summary>
	private	E_THROWCOUNT_LEVEL		m_nThrowLevel;

	private	GameObject				m_LightRay;
	private	GameObject				m_GalleryHome;
	private GameObject				m_GalleryAway;
	private GameObject				m_DugoutHome;
	private GameObject				m_DugoutAway;
	private	GameObject				m_OT_OutSide;




	
	/// <summary>
	/// When true, OnHitByMotion replaces the computed hit position, angles and force with a fixed
	/// point and the three HitPos_ values below.
	/// </summary>
	public bool		HitPosSetting = false;
public float	HitPos_LH = 40f;
public float	HitPos_LR = 20f;
public float	HitPos_POS = 350f;


	public int					m_nMissionID = 0;
	public int					m_nMissionCondition = 0;



	/// <summary>
	/// The values in this group are the launch inputs of the last contact; they go both to
	/// GlobalData.MakeSMBall and to the home-run camera.
	/// </summary>
	public Vector3			m_vHitPos;
	public float			m_fLH;
	public float			m_fLR;
	public float			m_fHitForceRandom;

	/// <summary>
	/// Decided at contact from the new ball's fence check; OnHitActiveCamera uses it to choose the
	/// home-run camera over a spline camera.
	/// </summary>
	public bool				m_bHomerun = false;
	public bool				bCheckAutoContact = true;
	/// <summary>
	/// Cleared while a score request waits for its answer, and after the last chance; joystick
	/// presses are ignored while it is false.
	/// </summary>
	private	bool			m_bEnablePlay = true;

	/// <summary>
	/// Counts time while a score answer is awaited; Update shows an error popup once it passes 10.
	/// </summary>
	private	CustomTimer  m_TimerReqWait;

	public override int GetClassType()
	{
		return 2;
	}

	/// <summary>
	/// Registers the ball prefabs and this manager in GlobalData before Initialize, because ball
	/// creation during play goes through GlobalData.
	/// </summary>
	void Start()
	{
		GlobalData.g_LODObject = GameObject.Find("UICamera");
		GlobalData.CreateBallCacheManager();
		GlobalData.SetSMPrefab(m_SMPrefabBall);
		GlobalData.SetTHPrefab(m_THPrefabBall);
		GlobalData.SetGameManager(this);
		



		m_THPoint = GameObject.Find( "THPoint" );
		if (m_HomerunCam != null)
		{
			m_HomerunCam.Initialize();
		}

		m_TimerReqWait = new CustomTimer();

		Initialize();
	}


	void OnEnable()
	{
		// Runs the whole scene 25% faster than real time while this component is enabled;
		// OnDisable restores normal speed.
		Time.timeScale = 1.25f;
	}

	void OnDisable()
	{
		GlobalData.DestroyBallCacheManager();
		Time.timeScale = 1f;
	}


	/// <summary>
	/// Always returns false. A visible menu button opens the menu; otherwise an open menu is
	/// closed.
	/// </summary>
	public override bool OnBackButton()
	{
		if( m_SceneUI.goMenuBtn.activeSelf == true )
		{
			m_SceneUI.OnClickMenu();
			return false;
		}
		else if( m_SceneUI.MenuUI.gameObject.activeSelf == true )
		{
			m_SceneUI.MenuUI.OnClickClose();
			return false;
		}
		return false;
	}

	bool	m_bMainCameraIsOn  = false;
	void Update()
	{
		if (m_TimerReqWait.Active)
		{
			// Time.deltaTime already includes timeScale, so at 1.25 each real second adds about
			// 1.56, and the limit of 10 is reached after about 6.4 real seconds.
			m_TimerReqWait.Time += Time.deltaTime * Time.timeScale;
		
			if (m_TimerReqWait.Time > 10.0f)
			{
				m_TimerReqWait.Active = false;

				// The popup's OK calls OnClickMenuOK, which leaves for the main menu.
				GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230086u), this, "OnClickMenuOK", 40, string.Empty, false);
			}
		}

		// Completes the batter setup that StartGame(false) started on the loading path, using the
		// same index ranges as the direct path there.
		if( m_bStartLoading && m_bEndLoading )
		{
			m_bStartLoading = false;
			m_bEndLoading = false; 
			if( m_nBatterIndex >= 0 && m_nBatterIndex < 9 )
			{
				AddBatter( (BATTER_LINEUP)m_nBatterIndex );
				m_SceneUI.ShowCommonStateEffect(0);
			}
			else if( m_nBatterIndex >= 9 && m_nBatterIndex < 15 )
			{
				AddSubBatter( m_nBatterIndex - 9 );
				m_SceneUI.ShowCommonStateEffect(0);
			}

		}

		// The game UI manager keeps updating even while paused, because this call comes before the
		// pause check.
		if( LEVEL_MANAGER != null )
		{
			LEVEL_MANAGER.m_GameUIManager.Update();
		}


		// Pause stops the state machine and the live distance readout, but not the request timer
		// above.
		if( m_bPause == true )
		{
			return;
		}

		if( m_SceneState != null )
		{
			m_SceneState.Update();
		}

		if( GlobalData.GetSMHitBall() != null )
		{
			// Measures from the world origin, which the batter positions here treat as home plate;
			// height is ignored. For example, a ball at (30, 10, 40) reads 50.
			BallPhysics3 ballPhysics = GlobalData.GetSMHitBall().GetComponent< BallPhysics3 >();
			if( !ballPhysics.IsImpacted() )
			{
				Vector3 v3 = GlobalData.GetSMHitBall().transform.position;
				m_nCurrScore = ( int )Vector3.Distance( Vector3.zero, new Vector3( v3.x, 0, v3.z ) );
			}
		}
	}

	/// <summary>
	/// Runs only once. If LEVEL_MANAGER is already assigned, it returns right after setting the
	/// play mode, so none of the setup below runs.
	/// </summary>
	private void Initialize()
	{
		if( m_bInit == false )
		{
			m_bInit = true;

			GlobalData.m_PlayData.mode = E_GAME_MODE.Hit;
			GlobalData.m_PlayData.testmode = false;
			
			if( LEVEL_MANAGER != null )
			{
				return;
			}
			GameObject go = null;
			//Net Manager 
			go = GameObject.Find( "NetManager" );
			if( go != null )
			{
				NETMANAGER = go.GetComponent<s_NetManager>();
				NETMANAGER.SetInterface(this);
			}
			go = GameObject.Find( "LevelManager" );
			if( go != null )
			{
				LEVEL_MANAGER = go.GetComponent<s_LevelManager>();				
			}
			else
			{
				Debug.Log( "Attaching "+ "Level Manager" + " Failed!!" );
				return;
			}
			m_AIPlayerManager = new AIPlayerManager();
			if( m_AIPlayerManager.Initilaize( false ) == false )
			{
				Debug.LogError(" AIPlayerManager Initialize Error!!");
			}
			m_AIPlayerManager.m_HLSceneManager = this;
			
			GlobalData.SetLevelManager( LEVEL_MANAGER );
			// Requires a scene object named SoundManager.
			GlobalData.SetSoundManager( GameObject.Find( "SoundManager" ).GetComponent<SoundManager>() );
			GlobalData.SetGameManager( this );
			BGlobalConstTBL globalConstTable = 
				LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;

			globalConstTable.SetLevel( GLOBAL_CONST_LEVEL.eGCL_NORMAL );
			m_SceneUI.Initialize();
			// Must come before InitStadiumSkyBox: AddPitcher calls InitStadium, which sets
			// GlobalData.g_groundFileName, and the skybox lookup needs that value.
			AddPitcher( );
			
			InitStadiumSkyBox();
			
			m_SceneState = new HLState();
			if( m_SceneState.Initialize( this ) == false )
			{
				Debug.LogError( "PitcherLocalSceneState.Initialize() FAILED!!" );
			}
			//SetSceneState : 1. Create Ball for test, 2. auto change sub state to gameing
			m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_CREATE_BALL );
			m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_GAMING );

			// Relies on m_MissionManager, which InitStadium creates if none was assigned.
			InitializeInfo();

			// Loads the stored best score after InitializeInfo has shown the old in-memory value,
			// then shows it again.
			m_nBestScore = GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.nMaxScore;
			m_SceneUI.UpdateBestScore(m_nBestScore, false);

			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATORIDLE );
		}
	}

	/// <summary>
	/// Resets the session counters and the HUD for a new game. It keeps m_nBestScore, m_bNewRecord,
	/// m_nCurrDistance and m_nZoneNum, and it removes any pitched ball still in play.
	/// </summary>
	public void InitializeInfo()
	{
		m_nCurrScore		= 0;
		m_nTotalScore		= 0;
		m_nChanceCount 		= 5;
		m_nComboCount		= 0;
		m_nDistance			= 0;
		m_nThorwCount		= 0;
		m_nMaxComboCount	= 0;
		m_nHomerunCount		= 0;
		m_nObtainGold		= 0;
		m_bEnablePlay		= true;

		m_MissionManager.ResetMission();
				
		m_SceneUI.UpdateChance(m_nChanceCount);
		m_SceneUI.UpdateBestScore(m_nBestScore, false);
		m_SceneUI.UpdateCombo(m_nMaxComboCount);
		m_SceneUI.UpdateScore(m_nTotalScore, false);
		m_SceneUI.UpdateGold(m_nObtainGold);
		m_SceneUI.UpdateDistance(m_nDistance);

		m_SceneUI.SetMissionState(E_HL_MISSION_STATE.E_HLMS_None);

		
		m_SceneUI.ShowGameUI(false);

		GlobalData.DestroyPitcherThrowBall();
	}

	

	/// <summary>
	/// Looks up the ad row for the current stadium and fills up to seven billboard slots. A slot
	/// named "0", a missing scene object or a texture that fails to load is skipped.
	/// </summary>
	private void SetStadiumAD()
	{
		BStadiumAdTBL tbl = GlobalData.GetTable( TBL_NAME.eTN_STADIUM_AD_TBL ) as BStadiumAdTBL;
		BStadiumAd info;
		if( !tbl.FindFromTBL( "stadium" + GlobalData.g_groundFileName, out info ) ) return;

		for( int nIndex = 0; nIndex < 7; ++nIndex )
		{
			if( info.m_ObjectName[ nIndex ] == "0" )
			{
				continue;
			}
			GameObject go = GameObject.Find( info.m_ObjectName[ nIndex] );
			if( go == null )
			{
				continue;
			}
			string filename = "Texture/COMMERCIAL/" + info.m_TextureName[ nIndex ];
			// Path.GetFileName drops any folders, so a texture name of ads/a01 loads from the
			// bundle AssetBundle_Texture_COMMERCIAL_a01.
			Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_Texture_COMMERCIAL_" + Path.GetFileName( filename ), filename, true ) as Texture2D;
			if( tex == null )
			{
				continue;
			}
			// Renderer.material gives this renderer its own material instance, so the texture
			// change affects only this billboard.
			go.GetComponent<MeshRenderer>().material.SetTexture( "_MainTex", tex );
		}
	}


	
	/// <summary>
	/// The order picks the batter in StartGame; the card UID is sent with the start and end
	/// requests.
	/// </summary>
	public void SetSelectBatterIndex( int nOrder, uint nBatterCardUID )
	{
		m_nBatterIndex		= nOrder;
		m_nBatterCardUID	= nBatterCardUID;
	} 


	

	/// <summary>
	/// Builds the sky dome's material list from three numbered materials. The prefix is the first
	/// two characters of the table's skybox name plus "0_"; for example, "sk..." loads sk0_0, sk0_1
	/// and sk0_2 from Material/Material&lt;ground&gt;/.
	/// </summary>
	private void InitStadiumSkyBox()
	{
		BStadiumAdTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;
		BStadiumAd info;
		if( tbl.FindFromTBL("stadium" + GlobalData.g_groundFileName, out info) == false )
		{
			Debug.Log("InitStadiumSkyBox Table Load Failed");
			return ;
		}

		string szPreFix = info.m_StadiumSkyBox_Mat.Substring(0, 2) + "0_";
		// Strips any "stadium" text from the ground name for use in the folder path.
		string szStadiumPreFix = GlobalData.g_groundFileName.Replace("stadium", string.Empty);
		string szRootPath = "Material/Material" + szStadiumPreFix + "/" + szPreFix + "0";
		Material mtrlSky = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_SkyBox_" + szPreFix + "0", szRootPath, true) as Material;
		szRootPath = "Material/Material" + szStadiumPreFix + "/" + szPreFix + "1";
		Material mtrlBack = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_SkyBox_" + szPreFix + "1", szRootPath, true) as Material;
		Material[] mathHash = null;

		// 미국과 기타만 예외적으로 레이어가 2개
		if (GlobalData.g_groundFileName == "_us" || GlobalData.g_groundFileName == "_mudeng")
		{
			mathHash = new Material[2];
			mathHash[0] = mtrlSky;
			mathHash[1] = mtrlBack;			
		}
		else
		{
			szRootPath = "Material/Material" + szStadiumPreFix + "/" + szPreFix + "2";
			Material mtrlBall = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_SkyBox_" + szPreFix + "2", szRootPath, true) as Material;
			mathHash = new Material[3];
			
			if (GlobalData.g_groundFileName == "_hanbat" || GlobalData.g_groundFileName == "_mokdong")
			{
				mathHash[0] = mtrlSky;
				mathHash[1] = mtrlBack;
				mathHash[2] = mtrlBall;

			}
			else
			{
				mathHash[0] = mtrlSky; 
				mathHash[1] = mtrlBack;
				mathHash[2] = mtrlBall;
			}
		}

		GameObject skydummy = GameObject.Find("WORLD_SKY_BOX");
		// The material array must be assigned as a whole; changing single entries of
		// renderer.materials would not change the renderer.
		skydummy.renderer.materials = mathHash;
		
		// Sets _Blend to 0 on every sky material, and turns off the LIGHT_RAY_ON object if it
		// exists.
		for (int nIndex = 0; nIndex < skydummy.renderer.materials.Length; ++nIndex)
		{
			skydummy.renderer.materials[nIndex].SetFloat("_Blend",0f);
		}
		GameObject go = GameObject.Find("LIGHT_RAY_ON");
		if( go != null )
		{
			go.SetActive( false );
		}
	}

	
	/// <summary>
	/// Follows the pitcher team to its home ground and loads that stadium bundle. For example, a
	/// resource of stadium_us sets the ground name to _us and loads Stadium/Stadium_us/stadium_us
	/// from AssetBundle_Stadium_stadium_us. It returns false if either table lookup fails.
	/// </summary>
	private bool InitStadium()
	{
		BTeamTBL teamTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;
		if (teamTbl.FindFromTBL(m_nAITeamUID, out teamInfo) == false)
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + m_nAITeamUID );
			return false;
		}
		
		//Get Get stadium by create object, Team->Stadium
		BCommonGroundTBL stadiumTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
		BCommonGround stadiumInfo = null;
		if (stadiumTbl.FindFromTBL(teamInfo.m_HomeGround, out stadiumInfo) == false)
		{
			Debug.LogError( "BCommonGroundTBL ID not Exist!! ID : " + teamInfo.m_HomeGround );
			return false;
		}
		GlobalData.g_groundFileName = stadiumInfo.m_Resource.Replace("stadium", string.Empty);

		Debug.Log(GlobalData.g_groundFileName);
		
		string szPath = string.Format("Stadium/Stadium" + GlobalData.g_groundFileName + "/{0}",  stadiumInfo.m_Resource);
		GameObject goStadium = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Stadium_stadium" + GlobalData.g_groundFileName, szPath, true);
		// Finds each shader again by name and assigns the result in place of the bundled one;
		// names that Shader.Find cannot resolve are only logged.
		foreach (Renderer renderer in goStadium.GetComponentsInChildren<Renderer>(true))
		{
			var materials = renderer.sharedMaterials;
			if (materials == null)
			{
				continue;
			}

			for (int nIndex = 0; nIndex < materials.Length; ++nIndex)
			{
				if (materials[nIndex].shader != null)
				{
					var shaderName = materials[nIndex].shader.name;
					Debug.Log(shaderName);
					Shader s = Shader.Find(shaderName);
					if (s != null)
					{
						renderer.sharedMaterials[nIndex].shader = s;
					}
					else
					{
						Debug.Log(shaderName);
					}
				}
			}
		}

		// Creates the mission manager only when none was assigned, so the one found here is kept.
		if (m_MissionManager == null)
		{
			m_MissionManager = new HLMissionManager();
			m_MissionManager.Initialize(this);
		}
		
		// Must follow the ground name assignment above, because the ad lookup key is built from
		// it.
		SetStadiumAD();


		return true;
	}

	public void InitPredict()
	{
		m_PrecdictNo = -1;
	}

	public int GetCurrBallTypeID()
	{
		return m_currBallTypeID;
	}

	/// <summary>
	/// Always returns NORMAL, whatever release StartThrowMotion rolled into m_PitcherRelease.
	/// </summary>
	public BPLAYER_PITCH_RELEASE GetCurPitchRelease()
	{
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
	}

	public void ApplyPlayerDataToPredictGroup()
	{
		
	}

	/// <summary>
	/// The throw count sets the difficulty level and the perfect-release bonus in _GetPitchRelease.
	/// </summary>
	public void AddThrowCount(int nInc)
	{
		m_nThorwCount += nInc;
	}

	/// <summary>
	/// Reads the pitcher card from the stored hit-mode info, works out its team, loads that team's
	/// stadium, then builds and places the pitcher in the home uniform. It returns false if a card,
	/// player or team lookup fails.
	/// </summary>
	private	bool	AddPitcher()
	{
		//Pitcher
		BPlayerCardTBL pitcherCardTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerTBL playerTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		BPlayerCard pitcherCardInfo = null;
		
		if (pitcherCardTbl.FindFromTBL((uint)GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.m_nPitcherCardUID,
		        out pitcherCardInfo) == false)
		{
			Debug.LogError( "BPlayerCardTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.m_nPitcherCardUID );
			return false;
		} 
		
		BPlayer pitcherInfo = null;
		if (playerTbl.FindFromTBL(pitcherCardInfo.m_PlayerUID, out pitcherInfo) == false)
		{
			Debug.LogError( "BPlayerTBL ID not Exist!! ID : " + pitcherCardInfo.m_PlayerUID );
			return false;
		}   

		// The player's team number is reduced by one before the cast, so team number 1 becomes
		// enum value 0.
		uint teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)(pitcherInfo.m_TeamNo - 1) );
		m_nAITeamUID = teamUID;

		BTeamTBL teamTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;
		if (teamTbl.FindFromTBL(teamUID, out teamInfo) == false)
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + teamUID );
			return false;
		}

		//Get Get stadium by create object, Team->Stadium
		InitStadium();

		/////////////////////
		//Create Pitcher
		BPlayerCardBaseInfo pitcherCardBaseInfo = new BPlayerCardBaseInfo();
		// Fills default team data when the player's own card data has not loaded, so the card
		// lookups below have data.
		if (!GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(teamUID);
		}
		pitcherCardBaseInfo.initialize((uint)LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_nPitcherCardUID, true);

		PlayerCard pitcherCard = new PlayerCard();
		pitcherCard.Init(0, (uint)LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_nPitcherCardUID, (uint)LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_nPitcherUID, teamUID, 1

		                 , 0 //m_Trans
		                 , 0 //m_Trade
		                 , 4
		                 , pitcherCardBaseInfo.GetCommonStamina()
		                 , pitcherCardBaseInfo.GetMaxExp()
		                 );
		pitcherCard.SetFullStamina(); 

		// Reinitialised from the card's own ID after the card is built, so the base info matches
		// the card that was created.
		pitcherCardBaseInfo.initialize( pitcherCard.GetCardID(), true);
				
		m_PlayerPitcher = GameRule.CreateAIPlayer( teamInfo.m_HomeUniform, pitcherCard, pitcherCardBaseInfo );

		
		AISimulationPlayer playerSimulation = new AISimulationPlayer();
		playerSimulation.Init();
		playerSimulation.SetPlayerCardInfo( pitcherCard, true );
		m_PlayerPitcher.m_AIPlayerData = playerSimulation;
		
		//OT
		GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerPitcher, AIPLAYER_ROLE.eAPR_PITCHER, teamInfo.m_HomeUniform);//m_HomeUniform
		m_PlayerPitcher.Initialize(m_AIPlayerManager);
		// Stands 18.44 units down +z, the same point used for THPoint and the spline start, and
		// faces the origin.
		m_PlayerPitcher.SetPosition(new Vector3(0f, 0f, 18.44f));
		m_PlayerPitcher.LookAt(Vector3.zero, false);
		m_PlayerPitcher.ApplyPJShadow();
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1); 
		return true;
	}



	/// <summary>
	/// Builds the batter from the player's own lineup slot Number, which must be 0 to 8 because it
	/// indexes the starting list unchecked, and gives it the uniform from GetUniformID(false).
	/// </summary>
	private bool	AddBatter( BATTER_LINEUP Number )		// Implement by team static data
	{
		uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID; 
		BTeamTBL teamTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;
		if (teamTbl.FindFromTBL(teamUID, out teamInfo) == false)
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + teamUID );
			return false;
		}
		uint[] uidList;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out uidList);

		BPlayerCardBaseInfo batterDefPlayerCardInfo = new BPlayerCardBaseInfo();
		batterDefPlayerCardInfo.initialize(uidList[(int)Number], true);
		if(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() == false )
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		}
		PlayerCard batterCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (int)Number);
		m_PlayerBatter = GameRule.CreateAIPlayer( GameRule.GetUniformID(false), batterCard, batterDefPlayerCardInfo );    

		AISimulationPlayer palyerSimulation = new AISimulationPlayer();
		palyerSimulation.Init();
		palyerSimulation.SetPlayerCardInfo( batterCard, true );
		m_PlayerBatter.m_AIPlayerData = palyerSimulation;

		GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerBatter, AIPLAYER_ROLE.eAPR_HITTER, GameRule.GetUniformID(false));			//m_AwayUniform
		m_PlayerBatter.Initialize(m_AIPlayerManager);

		
		// Left-handed batters stand on +x, right-handed ones on -x, each 0.73 from the plate.
		if( m_PlayerBatter.IsLeftHitter() == true )
		{
			m_PlayerBatter.SetPosition(new Vector3(0.73f, 0f, 0f));
		}
		else
		{
			m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0f, 0f));
		} 
		
		m_PlayerBatter.ApplyRTPJShadow();
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT); 

		// Called after the batter exists, so ShowMainCamera can choose the pose for this batter's
		// side.
		ShowMainCamera( true );
		return true;
	}

	

	/// <summary>
	/// Same setup as AddBatter for a sub batter. Number 0 to 5 indexes the sub list and equip slot
	/// 9 + Number; values outside that range return false.
	/// </summary>
	private bool	AddSubBatter( int Number )
	{
		if( Number < 0 || Number >=6 )
		{
			return false;
		}
		uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID; 
		BTeamTBL teamTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;
		if (teamTbl.FindFromTBL(teamUID, out teamInfo) == false)
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + teamUID );
			return false;
		}

		uint[] uidList;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubBatterList(out uidList);

		BPlayerCardBaseInfo subBatterDefPlayerCardInfo = new BPlayerCardBaseInfo();
		subBatterDefPlayerCardInfo.initialize(uidList[(int)Number], true);
		PlayerCard subBatterCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9 + Number);
		m_PlayerBatter = GameRule.CreateAIPlayer( GameRule.GetUniformID(false), subBatterCard, subBatterDefPlayerCardInfo );    
		
		AISimulationPlayer palyerSimulation = new AISimulationPlayer();
		palyerSimulation.Init();
		palyerSimulation.SetPlayerCardInfo( subBatterCard, true );
		m_PlayerBatter.m_AIPlayerData = palyerSimulation;
		
		GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerBatter, AIPLAYER_ROLE.eAPR_HITTER, GameRule.GetUniformID(false));			//m_AwayUniform
		m_PlayerBatter.Initialize(m_AIPlayerManager);
		
		
		if( m_PlayerBatter.IsLeftHitter() == true )
		{
			m_PlayerBatter.SetPosition(new Vector3(0.73f, 0f, 0f));
		}
		else
		{
			m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0f, 0f));
		} 
		
		m_PlayerBatter.ApplyRTPJShadow();
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
		
		ShowMainCamera( true );
		return true;
	}

	
	/// <summary>
	/// While the ball is being pitched (WAIT_ANIMATE), a press locks the hit indicator and starts
	/// the swing. In HITTING, a press moves to WAIT_PITCH_THROW. Presses are ignored while paused
	/// or while a score answer is pending.
	/// </summary>
	public override void RJoystickOnPress(RJoyStick stick)
	{
		if( m_bPause == true || m_bEnablePlay == false )
			return;
		if (m_SceneState.GetSceneState() == (int)HDLS_STATE.eHDLS_HITTING)
		{
			m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
		}
		if (m_SceneState.GetSceneState() == (int)HDLS_STATE.eHDLS_WAIT_ANIMATE)
		{
			m_SceneUI.StickUI.SetHitIndicatorLock( true );
			OnHitButton();
		}
	}

	/// <summary>
	/// Release starts the next pitch from WAIT_PITCH_THROW, or leaves CANCEL. In RESULT it moves on
	/// to the next pitch only if this release does not end a swing press, no score effect is
	/// showing, and the hit ball has landed fair or has finished its foul display.
	/// </summary>
	public override void RJoyStickOnRelease( RJoyStick stick )
	{
		if( m_bPause == true  )
			return;
		if (m_SceneState.GetSceneState() == (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW )
		{
			SetThrowMotion();
		}
		else if( m_SceneState.GetSceneState() == ( int )( HDLS_STATE.eHDLS_CANCEL ) )
		{
			m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
		}
		else if (m_SceneState.GetSceneState() == (int)HDLS_STATE.eHDLS_RESULT
				 && m_bButtonSwing == false)
		{
			if( m_SceneUI.EffHit.gameObject.activeSelf == true || m_SceneUI.EffHomerun.gameObject.activeSelf == true )
			{
				return;
			}
			if( GlobalData.GetSMHitBall() != null )
			{
				BallPhysics3 ballPhysics3 = GlobalData.GetSMHitBall().GetComponent< BallPhysics3 >();
				if( ( ballPhysics3.IsImpacted() == true && m_SceneState.m_bIsFoul == false ) || 
					( m_SceneState.m_bIsFoul == true && m_SceneState.m_bBeforeFoulUI == false ) )
				{
					GlobalData.DestroyHitBall();
					m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
				}
			}
			else
			{
				m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
			}
		}

		// Cleared on every release, so m_bButtonSwing guards only the release that follows a swing
		// press.
		m_bButtonSwing = false;
	}


	/// <summary>
	/// Enabling uses the pose for the batter's side, realigns the strike-zone UI, makes the main
	/// camera the LOD reference and turns every spline camera off. Disabling only turns the camera
	/// off.
	/// </summary>
	public void ShowMainCamera(bool bActive)
	{
		m_MainCamera.enabled = bActive;
		if (bActive == true)
		{
			if (m_PlayerBatter != null && m_PlayerBatter.IsLeftHitter() == true)
			{
				m_MainCamera.transform.position			= m_mainCameraLeftPos;
				m_MainCamera.transform.eulerAngles		= m_mainCameraLeftAngle;
			}
			else
			{
				m_MainCamera.transform.position			= m_mainCameraPos;
				m_MainCamera.transform.eulerAngles		= m_mainCameraAngle;
			}

			GameUI.AdjustStrikeZoneUI( m_SceneUI.BatterUI.goBatterZone, m_MainCamera.gameObject );
			GlobalData.SetLODObject(m_MainCamera.gameObject);
			ShowSplineCamera( null, false );
		}
	}

	/// <summary>
	/// Turning off disables every spline camera. Turning on picks the spline camera nearest the
	/// ball's first ground impact and follows the ball with it, but stays on the main camera when
	/// that impact is under 30 units from the origin, as with (20, 0, 15) at 25.
	/// </summary>
	public void ShowSplineCamera(GameObject go = null, bool bActive = true)
	{
		if (bActive == false)
		{
			foreach (BSplineMover spline in m_CameraSplineMover)
			{
				spline.m_RenderCamera.enabled = false;
			}
		}
		else
		{
			if (go == null)
			{
				return;
			}
			float fDistance = 999999f;
			BSplineMover camSpline = null;
			Vector3 v3Pos = go.GetComponent< BallPhysics3 >().GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
			float fDist = Vector3.Distance( Vector3.zero, new Vector3( v3Pos.x, 0, v3Pos.z ) );
			if( fDist < 30.0f )
			{
				return;
			}
			for( int nIndex = 0; nIndex < m_CameraSplineMover.Length; ++nIndex )
			{
				fDist = Vector3.Distance( m_CameraSplineMover[ nIndex ].m_RenderCamera.transform.position, v3Pos );
				if( fDist < fDistance )
				{
					fDistance = fDist;
					camSpline = m_CameraSplineMover[ nIndex ];
				}
			}
			
			// Only the active branch disables the main camera, so ShowMainCamera and this method
			// do not call each other back and forth.
			camSpline.SetActive();
			camSpline.m_CameraTarget = go;
			camSpline.m_RenderCamera.enabled = true;
			GlobalData.SetLODObject(camSpline.m_RenderCamera.gameObject);
			ShowMainCamera(false);			
		}		
	}
	
	public void OnEnterStealBase()
	{
		m_SceneUI.BatterUI.RedPickerLeftRightChange( m_PlayerBatter.IsLeftHitter() == true ? true : false );
	}

	
	/// <summary>
	/// Keeps the predicted pitch position if one is already set, then hands control to the state
	/// machine's pre-throw state.
	/// </summary>
	public void SetThrowMotion()
	{
		if( m_PrecdictNo == -1 )
		{
			m_PrecdictNo = GameRule.GetDefaultPicherPitchPos(m_PlayerPitcher.GetCardBaseInfo());
		}
		
		m_SceneUI.SetCancelCount();
		
		m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_BEFORE_PITCH_THROW );
	}
	
	/// <summary>
	/// Prepares one pitch before the throw animation. It sets the difficulty, rolls a release and a
	/// pitch type, picks a target, derives ball quality and speed, and builds a spline aimed so the
	/// ball crosses the plate at the target.
	/// </summary>
	public void StartThrowMotion()
	{
		//SetFoulFlag
		_SetLevel2ThrowCount();
		m_SceneState.m_bBeforeFoulUI = m_SceneState.m_bIsFoul = false;
		
		m_PitcherRelease = _GetPitchRelease();
		
		int nPitchType = 0;
		
		// A perfect release always uses pitch slot 0; any other release rolls a weighted type from
		// the pitcher report.
		if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
		{
			nPitchType = 0;
		}
		else
		{
			nPitchType = _GetPitchType(m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID());
		}
		
		m_currBallTypeID = m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)nPitchType);
		m_PitchPos = _GetPitchZone();
		
		m_SceneUI.BatterUI.SetActiveBattingBox( false );
		m_SceneUI.BatterUI.SetRStickTexture( eRSTICK_TYPE.eRT_BATTING_SWING );
		
		// Maps the pitch stat so that 40 gives 0 and 100 gives 1. A stat of 70 gives 0.5, the
		// midpoint of the config minimum and maximum; Mathf.Lerp clamps, so stats below 40 give
		// the minimum.
		float fBallQuality = ( GameRule.GetBallTypeSate( m_PlayerPitcher.m_AIPlayerData , m_currBallTypeID ) - 40f ) / ( 100f - 40f );
		m_fBallQualityForce = Mathf.Lerp( LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN), 
		                                 LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX ), 
		                                 fBallQuality );
		
		
		m_BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData( m_currBallTypeID );
		// Also writes m_fThrowForce, which OnHitByMotion later uses for hit power.
		m_fSecPrtMeter = GameRule.CalcBallSpeed( m_PlayerPitcher, m_BallData,  m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(false), m_PitcherRelease, out m_fThrowForce );
		float fRand = GameRule.CalcBallQuality( m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID );
		m_Spline = Utility.BuildSplinePoint( m_BallData, fRand );
		m_Spline.SetApplyRotate( true );
		
		
		// Aim correction in the plate plane. Taking the gap between the target and the spline's
		// natural crossing point, then adding it to the zone center, cancels the pitch's break.
		// For example, target (0.1, 0.9), crossing (0.05, 0.7) and center (0, 0.8) give (0.05,
		// 1.0).
		Vector2 v2BallPos =	(Vector2)m_Spline.FindPosition( m_BallData.GetZeroPosTime( fRand ) );
		Vector2 v2PitchPos = (Vector2)m_PitchPos;
		Vector2 v2Diff = v2PitchPos - v2BallPos;
		Vector2 v2Center = GameRule.GetStrikeZoneCenter();
		v2Diff = v2Center + v2Diff;
		m_PitchPos = new Vector3( v2Diff.x, v2Diff.y, 0.1f );
		m_THPoint.transform.position = new Vector3( 0, 0.8f, 18.44f);
		m_THPoint.transform .LookAt( m_PitchPos);
		// The spline starts at ground level below the release point, while THPoint sits 0.8 higher
		// and aims it.
		m_Spline.SetStartPos( new Vector3( 0, 0f, 18.44f) );
		
		
		//Ball->ShootingPoint
		m_Spline.SetRotation( m_THPoint.transform.rotation );
		m_PitchZeroPos = m_Spline.FindPosition( m_BallData.GetZeroPosTime( m_Spline.GetRatio() ) );
		
		
		//Pitcher Contol for to throw
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
		
	}
	
	/// <summary>
	/// Called when the throw animation ends, with the throwing hand's position. It clears the live
	/// score, readies the batter, spawns and registers the pitched ball, and rebuilds the spline
	/// from the real release point.
	/// </summary>
	public void OnThrowByMotion( Vector3 pos )
	{
		m_nCurrScore = 0;
		m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_READY );
		Transform thProjectile = GlobalData.MakeTHPrefab();
		thProjectile.position = pos;	//AIRPO_THROWING_ENTRY dummy position..right hand
		
		GlobalData.SetPitcherThrowBall( thProjectile.gameObject );
		
		//Build Spline for rotate
		BuildNewSpline( pos );
		
		// Entering WAIT_ANIMATE is what lets RJoystickOnPress start a swing.
		m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_ANIMATE);
	}
	
	/// <summary>
	/// Rebuilds the pitch path from the actual hand position. Ball quality always uses a GOOD
	/// release here, and m_PitchPos must already be set by StartThrowMotion.
	/// </summary>
	void BuildNewSpline(Vector3 v3ThrowPos)
	{
		m_Spline = null;

		m_Spline = Utility.BuildSplinePoint2( v3ThrowPos, m_BallData, GameRule.CalcBallQuality( m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD, m_currBallTypeID ) );

		m_Spline.SetApplyRotate( true );
		m_THPoint.transform.position = new Vector3( 0, 0.8f, 18.44f);
		m_THPoint .transform .LookAt( m_PitchPos);
		m_Spline.SetStartPos( new Vector3( 0, 0f, 18.44f) );
		
		//Ball->ShootingPoint
		m_Spline.SetRotation( m_THPoint.transform.rotation );
		m_PitchZeroPos = m_Spline.FindPosition( m_BallData.fInTime );
	}


	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
		
	}
	
	/// <summary>
	/// Chains the animations. A hit swing leads to contact. A missed swing returns to the pitch
	/// wait unless paused. The end of a throw releases the ball, then plays throw end, return and
	/// idle in turn.
	/// </summary>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motionType)
	{
		switch (motionType)
		{
		case PLAYER_MOTION_TYPE.ePMT_B_HIT:
			OnHitByMotion();
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:
			m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
			if( m_bPause == false )
			{
				m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
			}
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_SWING:
			m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:
			if( m_SceneState.GetSceneState() == (int )( HDLS_STATE.eHDLS_CANCEL ) )
			{
				m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
			}
			
			m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
			break;
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_2:
			BipedLinker linker = go.GetComponent< BipedLinker >();
			GameObject goTHPos = null; 
			// The ball leaves from the hand dummy matching the pitcher's throwing hand.
			if( GameRule.IsLeftThrow( m_PlayerPitcher.GetCardBaseInfo().GetHand() ) == true )
			{
				goTHPos = linker.FindBiped( MotionUtil.GetPitcherHDummy( true ) );
			}
			else
			{
				goTHPos = linker.FindBiped( MotionUtil.GetPitcherHDummy( false ) );
			}
			OnThrowByMotion( goTHPos.transform.position );
			m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_THROW_END );
			break;
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
			m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_RETURN );
			break;
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
			m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
			break;
		}
	}
	
	/// <summary>
	/// Runs 0.65 s after contact through Invoke. A non-home-run is followed by the nearest spline
	/// camera; a home run gives the hit data to the home-run camera, and the pitcher plays the
	/// home-run reaction.
	/// </summary>
	void OnHitActiveCamera()
	{
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD1 );

		if (!m_bHomerun)
		{
			ShowSplineCamera( GlobalData.GetSMHitBall(), true );
		}
		else
		{
			m_HomerunCam.SetBallData(this, m_PlayerBatter, m_vHitPos, m_fLH, m_fLR, m_fHitForceRandom);
			m_HomerunCam.ShowHomerunCamera();
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOMERUN);
		}
	}

	

	/// <summary>
	/// Only one swing is allowed while isSwing is set; the real work happens when the hit animation
	/// ends, in OnHitByMotion.
	/// </summary>
	public void OnHitButton()
	{
		if (m_SceneState.isSwing == true || m_bPause == true )
			return;
		m_SceneState.isSwing = true;
		m_bButtonSwing = true;
		m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HIT );
	}

	/// <summary>
	/// Resolves a swing when its animation ends. It checks timing against the config window, then
	/// bat contact against the hit indicator. If both pass, it works out the launch angles and
	/// force, spawns the hit ball, picks the sound and batter motion, and sends a foul at once.
	/// </summary>
	public void OnHitByMotion()
	{
		m_SceneUI.goMenuBtn.SetActive( false );
		
		// Outside WAIT_ANIMATE no pitch can be hit, so the code only plays a miss swing, and only
		// if the last motion was the hit swing.
		if( m_SceneState.GetSceneState() != (int)HDLS_STATE.eHDLS_WAIT_ANIMATE )
		{
			if( m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT )
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
				if( m_SceneState.GetSceneState() == (int)HDLS_STATE.eHDLS_HITTING )
				{
					m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 );
				}
				else
				{
					m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING );
				}
			}
			return;
		}
		
		m_SceneState.isHit = true;
		
		float fDefStart = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
		float fDefEnd = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_END_PERONE );
		Vector3 v3TargetPos = GlobalData.GetPitcherThrowBall().transform.position;
		
		// Timing is the z gap between the ball and a point 1 unit in front of the configured throw
		// distance; contact needs this gap inside the config start and end values.
		float fDist = Utility.FABS( v3TargetPos.z - ( LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f ) );
		
		float fForceR = Utility.Rate( fDefStart, fDefEnd, fDist );
		
		// The miss animation is chosen from the ball's x position relative to the batter's side.
		BALL_POS pos = GameRule.GetHutSwingType( v3TargetPos.x, m_PlayerBatter.IsLeftHitter() );		
		if( fDist < fDefStart || fDist > fDefEnd )
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
			switch( pos )
			{
			case BALL_POS.eBP_LEFT:
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 );
				break;
			case BALL_POS.eBP_CENTER:
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 );
				break;
			case BALL_POS.eBP_RIGHT:
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 );
				break;
			}
			return;
		}
		
		//Calc hit 100%->0% for dist
		m_vHitPos = v3TargetPos;
		float fBatterContactSize = m_PlayerBatter.m_AIPlayerData.BatterContact( false, m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand( false ) );
		// A ball that passes the timing check but falls outside the batter's extended contact box
		// is also a miss.
		if( GameRule.CheckContactBoxExtInside( fBatterContactSize, m_vHitPos, m_SceneUI.BatterUI.GetHitIndicatorPosition() ) == false )
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
			switch( pos )
			{
			case BALL_POS.eBP_LEFT:
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 );
				break;
			case BALL_POS.eBP_CENTER:
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 );
				break;
			case BALL_POS.eBP_RIGHT:
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 );
				break;
			}
			return;
		}
		
		//Calc true force
		float fDist01 = ( fDist - fDefStart ) / ( fDefEnd - fDefStart );
		
		
		m_fLH = GameRule.CalcContactZoneOutLHHitAngle( m_PlayerBatter.GetCardBaseInfo(), m_vHitPos, m_SceneUI.BatterUI.GetHitIndicatorPosition(), fBatterContactSize );
		float fPositive = fDist01 * ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE ) * 2f )
			- LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE );
		
		m_fLR = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), m_vHitPos, m_SceneUI.BatterUI.GetHitIndicatorPosition(), fBatterContactSize );
		
		if( m_PlayerBatter.IsLeftHitter() )
		{
			m_fLR -= fPositive;
		}
		else
		{
			m_fLR += fPositive;
		}
		
		// Maps batter power so that 40 gives 0 and 150 gives 1; a power of 95 gives 0.5, halfway
		// between the config minimum and maximum.
		float fPowerValue = ( m_PlayerBatter.m_AIPlayerData.BatterPower( false ) - 40.0f ) / ( 150.0f - 40.0f );
		float fTrueForce = Mathf.Lerp( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN ), LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX ), fPowerValue );
		float newForce = GameRule.CalcHitPower( m_fThrowForce, fTrueForce, m_fBallQualityForce, 
		                                       m_PlayerBatter.GetCardBaseInfo(), m_vHitPos, m_SceneUI.BatterUI.GetHitIndicatorPosition(), fBatterContactSize );
		
		m_fHitForceRandom = newForce;
		
		////////////////////////////////////////// qa test
		if( HitPosSetting == true )
		{
			m_vHitPos = new Vector3(0.06956874f, 0.8812063f, 1.263092f);
			m_fLH = HitPos_LH;
			m_fLR = HitPos_LR;

			m_fHitForceRandom = HitPos_POS;
		}
		
		//////////////////////////////////////
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall(m_vHitPos, m_fLH, m_fLR, m_fHitForceRandom, this);
		//////////////////////////////////////////
		//test Debug
		Debug.Log(string.Format("m_fLH({0}, m_fLR({1}), m_fHitForceRandom({2}), m_vHitPos({3})", m_fLH, m_fLR, m_fHitForceRandom, m_vHitPos));
		
		m_bHomerun = false;
		//Homerun Call back
		GameObject goSMBall = GlobalData.GetSMHitBall();
		// The fence check runs right after the ball is made, so the home-run decision is fixed at
		// contact, before the ball flies.
		if (goSMBall != null)
		{
			BallPhysics3 BP = goSMBall.GetComponent< BallPhysics3 >();
			m_SceneState.SetSceneState((int)HDLS_STATE.eHDLS_WAIT_RESULT);
			BALL_PHYSICS_STATUS eBallRealStat;
			if (BP.IsOverFence(out eBallRealStat) == true)
			{
				if (eBallRealStat == BALL_PHYSICS_STATUS.eBPS_HOMERUN)
				{
					m_bHomerun = true;
				}
			}
		}

// The camera switch is delayed so that the swing follow-through stays on the main camera.
base.Invoke("OnHitActiveCamera", 0.65f );
////////////////////////////////////////
		m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_RESULT );

		//Choose Audio
		GAME_SOUND hitSound;
		// Contact inside the core box plays HIT1 in guess mode and HIT2 otherwise; contact only in
		// the extended box plays HIT3.
		if (GameRule.CheckContactBoxInside(fBatterContactSize, m_vHitPos, m_SceneUI.BatterUI.GetHitIndicatorPosition()) == true )
		{
			if (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS)
			{
				hitSound = GAME_SOUND.eGS_HIT1;
			}
			else
			{
				hitSound = GAME_SOUND.eGS_HIT2;
			}		
		}
		else
		{
			hitSound = GAME_SOUND.eGS_HIT3;
		}
		GlobalData.GetSoundManager().PlaySound( hitSound );
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD1 );
		
		m_SceneState.m_bIsFoul = GameRule.CheckFoulBall();
		m_SceneState.m_bBeforeFoulUI = m_SceneState.m_bIsFoul;
		//Foul!
		if (m_SceneState.m_bIsFoul == true)
		{
			m_SceneState.m_bBeforeFoulUI = false;
			m_SceneUI.BatterUI.SetRStickTexture( eRSTICK_TYPE.eRT_SKIP );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_FOUL );
			
			REQ_HITMODE_SCORE((byte)E_HOMERUN_HIT_RESULT.eHHR_FOUL, 0, 0);
		}
		
		// Distance to the first predicted ground impact, measured flat from the origin; it drives
		// both the zone and the batter's follow-through.
		Vector3 v3 = GlobalData.GetSMHitBall().GetComponent< BallPhysics3 >().GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		float distance = Vector3.Distance( Vector3.zero, new Vector3( v3.x, 0, v3.z ) );

		m_nZoneNum = 0;
		if (m_SceneState.m_bIsFoul == false)
		{
			m_nCurrDistance = (int)distance;
			if (m_nDistance < m_nCurrDistance)
				m_nDistance = m_nCurrDistance;

			BBattingRuleTBL ruleTbl = GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGRULE_TBL) as BBattingRuleTBL;
			BBattingRule ruleInfo = ruleTbl.FindFromTBL();
			// Zones are looked up only for fair balls that reach the rule table's in-field
			// distance, using the horizontal angle m_fLR.
			if (m_nCurrDistance >= ruleInfo.nInFieldDist)
			{
				BBattingZoneTBL zoneTbl = GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGZONE_TBL) as BBattingZoneTBL;
				m_nZoneNum = zoneTbl.FindLandPointInZone(m_fLR);
			}


		}
		
		PLAYER_MOTION_TYPE hitMotion;
		// Follow-through by distance: over 90 uses the home-run swing, over 40 the home-run-mode
		// swing, and shorter hits a single-hit motion toward the side of m_fLR. For example, 65
		// uses HOMERUNMODE_SWING.
		if (distance > 90f)
		{
			hitMotion = PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
		}
		else if (distance > 40f)
		{
			hitMotion = PLAYER_MOTION_TYPE.ePMT_B_HOMERUNMODE_SWING;
		}
		else
		{
			hitMotion = m_fLR > 0f ? PLAYER_MOTION_TYPE.ePMT_B_RP_SINGLEHIT : PLAYER_MOTION_TYPE.ePMT_B_RP_SINGLEHIT2;
		}
		
		m_PlayerBatter.PlayAnimation(hitMotion);
		// The home-run camera gets the motion and sound so it can replay them.
		if (m_bHomerun == true)
		{
			m_HomerunCam.HitMotion = hitMotion;
			m_HomerunCam.HitSound = hitSound;
		}
	}

	/// <summary>
	/// Invoked 1.5 s after the chances run out. It removes the hit ball, returns to the main camera
	/// if needed, enters GAME_END and asks the server for the final result.
	/// </summary>
	void OnResult()
	{
		GlobalData.DestroyHitBall();

		
		if (m_MainCamera.enabled == false)
		{
			m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
			ShowMainCamera( true );
		}
		
		m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_GAME_END );


		REQ_HITMODE_GAME_END();
	}

	/// <summary>
	/// Turns ball events into one score request. A fair landing short of the fence is a hit. A ball
	/// that ends its flight over the fence is a home run or a hit. A foul that lands on the stands,
	/// cement, stadium or net clears the balls and returns to the pitch wait. Foul results send
	/// nothing here.
	/// </summary>
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
		byte hitScore = 0;
		E_HOMERUN_HIT_RESULT hitresult = E_HOMERUN_HIT_RESULT.eHHR_INVALID;
		switch( reportType )
		{
		case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
			BallPhysics3 sp3 = go.GetComponent< BallPhysics3 >();
			if (GameRule.CheckFoulBall() == false)
			{
				m_SceneUI.BatterUI.SetRStickTexture( eRSTICK_TYPE.eRT_SKIP );
				
				BALL_PHYSICS_STATUS eBallImpactStat;
				if (sp3.IsOverFence(out eBallImpactStat) == false)
				{
					hitresult = E_HOMERUN_HIT_RESULT.eHHR_HIT;
					hitScore = (byte)m_nCurrDistance;
				}
			}
			else
			{
				//Foul!
				hitresult = E_HOMERUN_HIT_RESULT.eHHR_FOUL;
				
				MESH_ATTRIBUTE meshAttr = sp3.GetBallBounceItem( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ).GetImapctMeshAttribute();
				if ( meshAttr == MESH_ATTRIBUTE.eMATTR_HD_STAND
				    || meshAttr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT
				    || meshAttr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM 
				    || meshAttr == MESH_ATTRIBUTE.eMATTR_WB_WEB )
				{
					GlobalData.DestroyAllBall();
					ShowMainCamera( true );
					m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
				}
			}			
			break;
		case OBJECT_REPORT_TYPE.eORT_BALL_END:
			// When the hit ball finishes, it is removed, and the state returns to the pitch wait
			// only if a spline camera is still showing.
			if (GlobalData.GetSMHitBall() != null)
			{
				GlobalData.DestroyHitBall();
				if (m_MainCamera.enabled == false)
				{
					m_SceneState.SetSceneState( (int)HDLS_STATE.eHDLS_WAIT_PITCH_THROW );
				}
			}			
			break;
		case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
			BALL_PHYSICS_STATUS eBallRealStat;
			BallPhysics3 HRBP;
			HRBP = go.GetComponent<BallPhysics3>();
			m_SceneState.SetSceneState((int)HDLS_STATE.eHDLS_WAIT_RESULT);
			if ( HRBP.IsOverFence(out eBallRealStat) == true )
			{
				if ( eBallRealStat == BALL_PHYSICS_STATUS.eBPS_HOMERUN )
				{
					hitresult = E_HOMERUN_HIT_RESULT.eHHR_HOMERUN;
					// The byte cast keeps the low 8 bits, so a distance of 300 is sent as 44.
					hitScore = (byte)m_nCurrDistance;
					
					GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SCORE );
					
					
				}
				else
				{
					hitresult = E_HOMERUN_HIT_RESULT.eHHR_HIT;
					hitScore = (byte)m_nCurrDistance;
				}
			}
			break;
		}


		switch (hitresult)
		{
		case E_HOMERUN_HIT_RESULT.eHHR_HOMERUN:
			REQ_HITMODE_SCORE((byte)hitresult, hitScore, (byte)m_nZoneNum);
			break;
		case E_HOMERUN_HIT_RESULT.eHHR_HIT:
			// A hit that scores 0 is sent as a foul instead.
			if (hitScore <= 0)
				hitresult = E_HOMERUN_HIT_RESULT.eHHR_FOUL;
		
			REQ_HITMODE_SCORE((byte)hitresult, hitScore, (byte)m_nZoneNum);
			break;
		}
	}

	void EnterFoulBall()
	{
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_FOUL );
	}
	
	void OnClearScore()
	{
	}
	
	/// <summary>
	/// With bReq true it only sends the start request; the answer calls back with false. With false
	/// it cancels any pending OnResult, hides the play UI, clears the pause and play-block flags,
	/// and adds the selected batter.
	/// </summary>
	public void StartGame(bool bReq = true)
	{
		if (bReq)
		{
			REQ_HITMODE_START();
		}
		else
		{
			base.CancelInvoke("OnResult");

			//UI
			m_SceneUI.BatterUI.gameObject.SetActive( false );
			m_SceneUI.StickUI.gameObject.SetActive( false );
			m_SceneUI.uiSprCountBG.enabled = false;
			m_SceneUI.uiSprCountNumber.enabled = false;
			
			
			// if needed redeclare
			bCheckAutoContact = true;
			
			m_bNewRecord = false;
			//Pause
			m_bPause = false;
			m_bEnablePlay = true;

			
			m_SceneUI.BatterUI.AdjustUI2Camera();
			//if download all data
			if( GlobalData.GetAssetPatchManager().isSemiFullVersion() == true ||  
			   ( GlobalData.GetAssetPatchManager().isPatchEditorTest() == false &&
			  			( Application.isEditor == true || 
			   			GlobalData.GetAssetPatchManager().isFullVersion() == true ) ) )
			{
				//start batter mode
				if( m_nBatterIndex >= 0 && m_nBatterIndex < 9 )
				{
					AddBatter( (BATTER_LINEUP)m_nBatterIndex );
					m_SceneUI.ShowCommonStateEffect(0);
				}
				else if( m_nBatterIndex >= 9 && m_nBatterIndex < 15 )
				{
					AddSubBatter( m_nBatterIndex - 9 );
					m_SceneUI.ShowCommonStateEffect(0);
				}
			}else{
				// An out-of-range index returns before the loading flags are set, so no batter is
				// added.
				if( m_nBatterIndex < 0 || m_nBatterIndex >= 15 )
				{
					return;
				}

				m_bStartLoading = true;

				GameUI.ActiveLoadingUI( true, BCommonStringTBL.GetStringG( 220787u ));

				BPlayerPartsTBL partsTbl = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_PARTS_TBL ) as BPlayerPartsTBL;
				
				uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID; 
				BTeamTBL teamTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
				BTeam teamInfo = null;
				if (teamTbl.FindFromTBL(teamUID, out teamInfo) == false)
				{
					Debug.LogError( "BTeamTBL ID not Exist!! ID : " + teamUID );
					return;
				}

				BPlayerCardBaseInfo batterCardBaseInfo = new BPlayerCardBaseInfo();
				if( m_nBatterIndex >= 0 && m_nBatterIndex < 9 )
				{
					uint[] uidList;
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out uidList);
					batterCardBaseInfo.initialize(uidList[m_nBatterIndex], true);
				}
				else if( m_nBatterIndex >= 9 && m_nBatterIndex < 15 )
				{
					uint[] uidList;
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubBatterList(out uidList);
					batterCardBaseInfo.initialize(uidList[m_nBatterIndex - 9], true);
				}

				BPlayerParts playerParts = null;
				if( partsTbl.FindFromTBL( batterCardBaseInfo.GetPartsID(), out playerParts ) == false )
				{
					Debug.LogError( "BPlayerPartsTBL ID Find Error!!, ID : " + batterCardBaseInfo.GetPartsID() );
					return;
				}
				// An empty motion file name leaves m_BatterMotion empty rather than a bare bundle
				// prefix.
				if( playerParts.m_MotionFileNmae == string.Empty )
				{
					m_BatterMotion = string.Empty;
				}
				else
				{
					m_BatterMotion = "AssetBundle_Player_" + playerParts.m_MotionFileNmae;
				}

				GameUI.ActiveLoadingUI( false, string.Empty );
				
				m_bEndLoading = true;

			}
		}
	}
	




	void OnDrawGizmos()
	{
		if( m_Spline != null )
		{
			m_Spline.OnDrawGizmos();
		}
	}
	
	
	
	/// <summary>
	/// Uses the game config's strike-zone check on m_PitchFinalPos.
	/// </summary>
	public bool IsBallInStrikeZone()
	{
		return GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos );
	}

	void OnGUI()
	{
		Utility.OnGUI();
	}

	/// <summary>
	/// Closes the error popup and moves to the main menu scene.
	/// </summary>
	public void OnClickMenuOK()
	{
		GameUI.ActiveOKPopup( false );
		GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene);
	}


/// <summary>
/// Other protocol types are ignored.
/// </summary>
public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
{
	switch(pType)
	{
	case PROTOCAL_TYPE.A_HOMERUN_GAME_START:		ANS_HITMODE_START();		break;
	case PROTOCAL_TYPE.A_HOMERUN_SCORE:				ANS_HITMODE_SCORE();		break;
	case PROTOCAL_TYPE.A_HOMERUN_GAME_END:			ANS_HITMODE_GAME_END();		break;
	}
}

public void OnConnectServer()
{
}
public void OnDisconnectServer()
{
}
/// <summary>
/// Sends the chosen batter card UID; the loading UI stays up until ANS_HITMODE_START closes it.
/// </summary>
public void REQ_HITMODE_START()
{
	NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_HOMERUN_GAME_START);
	
	NETMANAGER.Write.Serialize(m_nBatterCardUID);
	NETMANAGER.Write.SerializeEnd();

	GameUI.ActiveLoadingUI(true, string.Empty);
}

/// <summary>
/// Reads every field in order, including four seat IDs that are not used, so the stream stays
/// aligned. A return of 0 starts the game; any other value only logs, and the game does not start.
/// </summary>
public void ANS_HITMODE_START()
{
	byte		btReturn				= NETMANAGER.Read.ReadByte();
	int[]		anSeatUID				= new int[4];
	anSeatUID[0]						= NETMANAGER.Read.ReadInt32();
	anSeatUID[1]						= NETMANAGER.Read.ReadInt32();
	anSeatUID[2]						= NETMANAGER.Read.ReadInt32();
	anSeatUID[3]						= NETMANAGER.Read.ReadInt32();

	GameUI.ActiveLoadingUI(false, string.Empty);

	switch(btReturn)
	{
	case 0:
		StartGame(false);
		break;

	case 1:
	default:
		Debug.LogError("A_HOMERUN_GAME_START btReturn == 1!");
		break;
	}
}

/// <summary>
/// Sends the result, the score and the zone as bytes. It then blocks presses and starts the wait
/// timer until ANS_HITMODE_SCORE arrives.
/// </summary>
public void REQ_HITMODE_SCORE(byte btHitResult, byte btHitScore, byte btZoneID)
{
	NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_HOMERUN_SCORE);
	
	NETMANAGER.Write.Serialize(btHitResult);
	NETMANAGER.Write.Serialize(btHitScore);
	NETMANAGER.Write.Serialize(btZoneID);

	NETMANAGER.Write.SerializeEnd();

	m_bEnablePlay = false;
	m_TimerReqWait.Active = true;
}

/// <summary>
/// Reads the score answer in a fixed layout: result, score and mission ID, then completion, session
/// totals, next mission ID and condition. Any change to the layout must keep this exact read order.
/// </summary>
private void ANS_HITMODE_SCORE()
{
	m_TimerReqWait.Active = false;

	E_HOMERUN_HIT_RESULT		btHitResult		= (E_HOMERUN_HIT_RESULT)NETMANAGER.Read.ReadByte();
	byte		btHitScore		= NETMANAGER.Read.ReadByte();
	int			btMissionID		= NETMANAGER.Read.ReadInt32();
	byte		btIsComplete	= NETMANAGER.Read.ReadByte();


	BBattingMissionTBL missiontable = GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGMISSION_TBL) as BBattingMissionTBL;

	// The server's score byte becomes the shown hit distance.
	m_nCurrDistance = btHitScore;
	BBattingMission missionInfo;
	// The previous mission's outcome is shown only for a positive mission ID found in the table.
	if (0 < btMissionID && missiontable.FindFromTBL(btMissionID, out missionInfo) == true)
	{
		m_SceneUI.SetMissionState(btIsComplete == 0 ? E_HL_MISSION_STATE.E_HLMS_Failed
		                          : E_HL_MISSION_STATE.E_HLMS_Success, string.Empty, missionInfo.nRewardItemAmount.ToString());
	}

	m_nMaxComboCount	= NETMANAGER.Read.ReadInt32();
	m_nTotalScore		= NETMANAGER.Read.ReadInt32();
	m_nObtainGold		= NETMANAGER.Read.ReadInt32();
	m_nComboCount		= NETMANAGER.Read.ReadUInt16();
	m_nHomerunCount		= NETMANAGER.Read.ReadUInt16();
	m_nChanceCount		= NETMANAGER.Read.ReadByte();
	m_nCurrGold			= NETMANAGER.Read.ReadInt32();
	m_nCurrScore		= NETMANAGER.Read.ReadInt32();

	m_nMissionID		= NETMANAGER.Read.ReadInt32();
	m_nMissionCondition	= NETMANAGER.Read.ReadInt32();



	if (m_nMissionID > 0 && missiontable.FindFromTBL(m_nMissionID, out missionInfo) == true)
	{
		string szMSDesc = missionInfo.szDesc;

		// Mission 2 fills its description with a zone name; every other mission uses the condition
		// number.
		if (m_nMissionID == 2)
		{
			BBattingZoneTBL zonetable = GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGZONE_TBL) as BBattingZoneTBL;
			BBattingZone zoneinfo;
			if (zonetable.FindFromTBL(m_nMissionCondition, out zoneinfo) == true)
			{
				szMSDesc = string.Format(szMSDesc, zoneinfo.szName);
			}
		}
		else
		{
			szMSDesc = string.Format(szMSDesc, m_nMissionCondition.ToString());
		}


		m_SceneUI.SetMissionState(E_HL_MISSION_STATE.E_HLMS_Process, szMSDesc);
	}
	
	BBattingZoneTBL zoneTable;
	BBattingZone zoneInfo;

	switch (btHitResult)
	{
	case E_HOMERUN_HIT_RESULT.eHHR_HOMERUN:
		zoneTable = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGZONE_TBL ) as BBattingZoneTBL;
		// The home-run effect is shown only when m_nZoneNum matches a zone row.
		if( zoneTable.FindFromTBL( m_nZoneNum, out zoneInfo ) == true )
		{
			m_SceneUI.EffHomerun.SetData( m_nCurrDistance, m_nZoneNum, m_nComboCount, m_nCurrScore);
			m_SceneUI.ShowEffScore( true, true );
		}
		break;
	case E_HOMERUN_HIT_RESULT.eHHR_HIT:
		m_SceneUI.EffHit.SetData( m_nCurrDistance, m_nCurrScore, m_nZoneNum );
		m_SceneUI.ShowEffScore( true, true );
		break;
	case E_HOMERUN_HIT_RESULT.eHHR_FOUL:
		m_SceneUI.ShowCommonStateEffect(2);
		break;
	case E_HOMERUN_HIT_RESULT.eHHR_OUT:
		m_SceneUI.ShowCommonStateEffect(3);
		break;
	default:
		Debug.LogError("A_HOMERUN_SCORE btHitResult is Invalid number");
		break;
	}

	///////////////////update best score
	if (m_nBestScore < m_nTotalScore)
	{
		m_bNewRecord = true;
		m_nBestScore = m_nTotalScore;
	}
	
	m_SceneUI.UpdateBestScore( m_nBestScore, m_bNewRecord );
	m_SceneUI.UpdateDistance(m_nDistance);
	m_SceneUI.UpdateCombo(m_nComboCount);
	m_SceneUI.UpdateScore(m_nTotalScore, m_bNewRecord);
	m_SceneUI.UpdateChance(m_nChanceCount);
	m_SceneUI.UpdateGold(m_nObtainGold);
	// With no chances left, play stays blocked, and the results flow starts after 1.5 s. Otherwise
	// presses are enabled again.
	if (m_nChanceCount <= 0)
	{
		m_bPause = true;
		Invoke("OnResult", 1.5f);
	}
	else
	{
		m_bEnablePlay = true;
	}
}

/// <summary>
/// Sends the batter card UID again and shows the loading UI until the answer.
/// </summary>
private void REQ_HITMODE_GAME_END()
{
	NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_HOMERUN_GAME_END);
	
	NETMANAGER.Write.Serialize(m_nBatterCardUID);
	NETMANAGER.Write.SerializeEnd();
	GameUI.ActiveLoadingUI(true, string.Empty);
}

/// <summary>
/// On success it reads the final totals, adds any gold, saves a new best locally and marks it
/// unreceived, reads one equipment ID to decrease, and shows the results window. Any other return
/// shows the popup that leads back to the menu.
/// </summary>
private void ANS_HITMODE_GAME_END()
{
	byte		btReturn				= NETMANAGER.Read.ReadByte();
	
	switch(btReturn)
	{
	case 0:
		{
			m_nMaxComboCount	= NETMANAGER.Read.ReadInt32();
			m_nTotalScore		= NETMANAGER.Read.ReadInt32();
			m_nObtainGold		= NETMANAGER.Read.ReadInt32();

			Debug.Log(string.Format("Challenge Mode Result : Gold({0})", m_nObtainGold));

			if (m_nObtainGold > 0)
				LEVEL_MANAGER.UpdateGamePoint(m_nObtainGold);

			if (m_bNewRecord)
			{
				LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nMaxScore = m_nBestScore;
				LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nMaxCombo = m_nMaxComboCount;
				LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_nBatterCardUID = (int)m_nBatterCardUID;
				LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_HitModeReceived = false;
			}
		
			int[]				anDecreseEquip			= new int[1];
			anDecreseEquip[0]								= NETMANAGER.Read.ReadInt32();
			GlobalData.DecreaseEquipItem(anDecreseEquip);
			m_SceneUI.ResultUI.SetData(m_nBestScore, m_nTotalScore, m_nDistance, m_nHomerunCount, m_nMaxComboCount, m_nObtainGold);
			m_SceneUI.ResultUI.ShowWindow(true);

			// A total of 1000 or more also counts toward the matching game mission.
			if (m_nTotalScore >= 1000)
			{
				GlobalData.GetLevelManager().m_MissionManager.MissionSuccess( E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_BATTING1000MH, 1 );
			}

			
			GameUI.ActiveLoadingUI(false, string.Empty);
		}
		break;
	default:
		GameUI.ActiveLoadingUI(false, string.Empty);
		GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230086u), this, "OnClickMenuOK", 40, string.Empty, false);
		break;
	}
}

/// <summary>
/// Picks a weighted pitch type from the pitcher report. The level caps how many types take part
/// (easy 1, normal 8, hard 2): the first types in enum order with positive weight.
/// </summary>
private int _GetPitchType(uint reportPitcherUID)
{
	BPlayerReportPitcherTBL reportPitcherTbl = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL ) as BPlayerReportPitcherTBL;
	BPlayerReportPitcher reportPitcher = null;
	
	if (reportPitcherTbl.FindFromTBL(reportPitcherUID, out reportPitcher) == false)
	{
		Debug.LogError( "BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID );
	}
	
	
	int t_PitchAvg = 0;
	
	switch (m_nThrowLevel)
	{
	case E_THROWCOUNT_LEVEL.eTL_EASY:	t_PitchAvg = 1;		break;
	case E_THROWCOUNT_LEVEL.eTL_NORMAL:	t_PitchAvg = 8;		break;
	case E_THROWCOUNT_LEVEL.eTL_HARD:	t_PitchAvg = 2;		break;
	}
	
	//Get ball types
	int nData = 0;
	int ntotalData = 0;
	List<PitchAVG> _tp = new List<PitchAVG>();
	
	for ( BPLAYER_PITCH nBallType = BPLAYER_PITCH.eBP_PITCH1; nBallType < BPLAYER_PITCH.eBP_ALL; ++nBallType )
	{
		nData = reportPitcher.GetPitchData( nBallType );
		if (nData > 0)
		{
			PitchAVG pv = new PitchAVG();
			pv.index = (int)nBallType;
			pv.RandValue = nData;
			_tp.Add(pv);
			ntotalData += nData;
			
			if (t_PitchAvg <= _tp.Count)
				break;
		}
		
	}
	
	
	// Range(0, total) excludes the total. With weights 50 and 30, rolls 0 to 50 pick the first
	// type and 51 to 79 the second. The result is -1 when no type has positive weight.
	nData = UnityEngine.Random.Range( 0, ntotalData );
	int nMin = 0;
	int nMax = 0;
	int nResult = -1;
	foreach (PitchAVG i in _tp)
	{
		nMax = nMin + i.RandValue;
		if (nData >= nMin && nData <= nMax)
		{
			nResult = i.index;
			break;
		}
		nMin = nMax + 1;
	}
	
	if (nResult == -1)
	{
		Debug.LogError("BatterAI_GetPitchingBallType Result Failed!!");
	}
	
	_tp = null;
	
	return nResult;
}

/// <summary>
/// Rolls 0 to 9999 against table rates that are percentages scaled by 100. The rates act as rising
/// thresholds, lowered by a bonus that grows with the throw count modulo the rule's throw count.
/// For example, with 10, 60 and 90 and no bonus, a perfect release comes 10% of the time; a bonus
/// of 500 raises that to 15%.
/// </summary>
private BPLAYER_PITCH_RELEASE _GetPitchRelease()
{
	BBattingRuleTBL ruleTbl = GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGRULE_TBL) as BBattingRuleTBL;
	BBattingRule ruleInfo = ruleTbl.FindFromTBL();
	int nIncRate =  (int)((float)ruleInfo.fIncPerfectPitchRate * (float)(m_nThorwCount % ruleInfo.nIncRateThorwCount));

	int rand = UnityEngine.Random.Range(0, 10000);
	if ((float)ruleInfo.fBadPitchRate * 100f > rand)
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
	else if ((float)ruleInfo.fNormalPitchRate * 100f  - nIncRate > rand)
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
	else if ((float)ruleInfo.fGoodPitchRate * 100f  - nIncRate > rand)
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
	else
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
}

/// <summary>
/// Normal picks one of the three middle-column courses, hard picks any of nine course values, and
/// easy or an unset level aims at the strike zone center.
/// </summary>
private Vector3 _GetPitchZone()
{
	BPLAYER_COURSE course;
	switch (m_nThrowLevel)
	{
	case E_THROWCOUNT_LEVEL.eTL_NORMAL:
		BPLAYER_COURSE[] dummyCourse = new BPLAYER_COURSE[3]{ BPLAYER_COURSE.eBPL_UP_MID, BPLAYER_COURSE.eBPL_MID_MID, BPLAYER_COURSE.eBPL_DOWN_MID };
		course = dummyCourse[UnityEngine.Random.Range(0, 3)];
		break;
	case E_THROWCOUNT_LEVEL.eTL_HARD:
		course = (BPLAYER_COURSE)UnityEngine.Random.Range(0, 9);
		break;
	default:
		return GameRule.GetStrikeZoneCenter();
	}
	
	return GameRule.BatterAI_PitchingPosition(course, m_PlayerPitcher.GetCardBaseInfo());
	
}

/// <summary>
/// Sets the level from the throw count against the rule's throw count N. With N = 20, counts below
/// 10 are easy, 10 to 20 normal and above 20 hard. A change of level is logged.
/// </summary>
private void _SetLevel2ThrowCount()
{
	BBattingRuleTBL ruleTbl = GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGRULE_TBL) as BBattingRuleTBL;
	BBattingRule ruleInfo = ruleTbl.FindFromTBL();

	E_THROWCOUNT_LEVEL curlevel = m_nThrowLevel;
	if (m_nThorwCount < ruleInfo.nIncRateThorwCount / 2f)
		m_nThrowLevel = E_THROWCOUNT_LEVEL.eTL_EASY;
	else if (m_nThorwCount > ruleInfo.nIncRateThorwCount)
		m_nThrowLevel = E_THROWCOUNT_LEVEL.eTL_HARD;
	else
		m_nThrowLevel = E_THROWCOUNT_LEVEL.eTL_NORMAL;

	if (curlevel != m_nThrowLevel)
		Debug.Log("Current Level : " + m_nThrowLevel.ToString());
}
}
