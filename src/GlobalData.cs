/*
 * Holds program-wide static state: manager references, the balls currently in play, match and user
 * info, equipped-item slots and event flags. Balls come from g_BallCacheManager, so
 * CreateBallCacheManager must run before any Make* or Destroy* ball call. Make* methods take a
 * pooled ball and rename it, Set* methods record it in a field, and Destroy* methods return it to
 * the pool by type and null the field. Several helpers reach through g_LevelManager (tables, item
 * manager, popups, scene stack), so SetLevelManager must have been called first. The patch manager
 * and player cache manager objects are found or created on first request.
 */
using UnityEngine;

//------------------------------------------------------------------------------

// @brief : 전체에서 공유할 중요한 정보 담아두기
public class GlobalData
{
	public const int g_ciMaxFindElement = 20;
	//--------------------------------------------------------------------------

	// 전역으로 사용할 Level Manager
	public static s_LevelManager g_LevelManager = null;
	// 전략으로 사용할 Sound Manager 
	public static SoundManager g_SoundManager = null;
	// 전역으로 사용할 현제 영역 매니져 
	public static MonoBehaviourExtend g_currGameManager = null;
	// Asset Patch Manager
	public static AssetPatchDownloader g_AssetPatchManager	= null;
	// 공통 사운드 매니저
	public static CommonSoundManager g_CommonSoundManager = null;

	// 캐싱 매니저들
	public static BallCacheManager g_BallCacheManager = null;
	/// <summary>
	/// Found or created on first use by GetPlayerCacheManagerObj; being private, it is reached only
	/// through that method.
	/// </summary>
	private static GameObject m_PlayerCacheManager = null;

	// Z포지션 계산용 공(x,z) y, 테스트용 m_SMVector(x,y)
	public static Transform g_SMPrefabs = null;
	public static Transform g_AMPrefabs = null;
	public static Transform g_THPrefabs = null;
	public static GameObject g_SMHitBall = null;
	public static GameObject g_AttachBall = null;
	public static GameObject g_ThrowBall = null;
	public static GameObject	g_PitcherThrowBall		= null;			// 투수가 던지는 볼
	public static GameObject g_LODObject = null;
	/// <summary>
	/// Filled by SetLODObject and null until then.
	/// </summary>
	public static Plane[] g_LODObjectPlanes = null;
	public static GameObject g_CurrentUICamera = null;
	/// <summary>
	/// BallPhysics3 component of g_SMHitBall; SetHitBall and DestroyHitBall keep the two fields in
	/// step.
	/// </summary>
	public static BallPhysics3 g_SMBallPhysic = null;
	public static AIPlayer g_AttachPlayer = null;
	public static string g_groundFileName;
	public static string g_VersionName;
	public static bool g_bUseShadow = true;
	public static bool g_PreLoading = false;
	//4/5 이벤트 버프 스텟(0:NONE, 1:파워, 2:컨트롤, 3:스피드)
	public static int g_nLeagueBuffRandomStat = 0;
	public static Vector3	g_ShadowAdjustPos		= new Vector3(0.20f, 4.70f, 0.50f);	// 지형과 그림자와의 거리를 조절
	
	//친선전
	public	static uint		g_uiFriendlyGameLevel = 0;		// 0-일반 모드, 1-이기면 레벨이 오르고 지면 레벨이 내려간다.
	//대결 1:2, 1:3
	public static bool g_bNetworkExhibition = false;
	public static byte g_bBattleMode_Revenge = 0;		//0:1:2 대결 1:1:3 대결
	public static int g_BattleMatchUID = 0;				//대결 Match 유니크 ID 서버와 맞춤
	public static int g_BattleEnemyGameIndex = 0;
	public static int g_matchInfoRount = 0;				//1:2 , 1:3 매치시 결과 보여주기할때 몇경기 진행중 표시용
	public static int	m_DataVersion = 4;

	public static float g_UserControlWaitTime = 1.0f;
	public static float g_TurnEndTime = 1.0f;

	//3D게임 게임 정보 재활용용도 정보
	public static bool		g_MyInfoSet = false;
	public static uint		g_MyMatchCount;
	public static uint		g_MyWin;
	public static uint		g_MyLose;
	public static uint		g_MyDraw;
	public static uint		g_MyRanking;
	public static uint		g_OpponentUniformItemID;//상대방 아이템 UID,Quest,예약시,스토리 모드 시 
	public static uint		g_OpponentUniformID;	//상대방 UniformID
	/// <summary>
	/// Four slots indexed by item effect category minus 32, shared with g_EquipItemValue;
	/// SetEquipItemState fills both, ResetEquipItemData zeroes both.
	/// </summary>
	public static int[]  g_EquipItemUID  = new int[4];
	public static int[]  g_EquipItemValue = new int[4];

	//경기 회전정보(0:LL,1:LR,2:RL,3:RR)
	public static uint		g_HomeRotation;
	public static uint		g_AwayRotation;

	//첫충전 이벤트 연장자를 위한 체크 변수들
	public static byte g_btFirstPaymentMonth = 0;
	/// <summary>
	/// Added to DateTime.Now in CalcChargeEvent before the month is compared.
	/// </summary>
	public static System.TimeSpan g_FirstPaymentGapTime;

	/* 자동충전 조각 */
	public static bool g_bGetPiece = false;
	public static int g_nPieceUID = 0;
	public static int g_nPieceCount = 0;

	// 튜토리얼 체크
	public static GamePlayData m_PlayData = new GamePlayData();
	public static bool m_bTutorialProcess = false;
	public static bool m_bTutorialCheckLock = false;

	public static float g_RunnerLeadDefault = 3.5f;		//주자 리드 거리
	//--------------------------------------------------------------------------

	public static void Clear()
	{
		// Only drops references. Unlike DestroyAllBall, nothing is returned to g_BallCacheManager,
		// and g_PitcherThrowBall, the sound managers and the cache manager keep their values.
		g_SMPrefabs = null; 
		g_AMPrefabs = null; 
		g_THPrefabs = null; 
		g_SMHitBall = null; 
		g_AttachBall = null; 
		g_ThrowBall = null;
		g_SMBallPhysic = null;
		g_AttachPlayer = null;
		g_LevelManager = null;
	}
	//--------------------------------------------------------------------------

	public static void SetLevelManager( s_LevelManager levelManager )
	{
		g_LevelManager = levelManager;
	}

	//--------------------------------------------------------------------------

	public static s_LevelManager GetLevelManager()
	{
		return g_LevelManager;
	}

	//--------------------------------------------------------------------------

	public static void SetSoundManager( SoundManager sManager )
	{
		g_SoundManager = sManager;
		// Initialize runs on every call, so setting the same manager twice initializes it twice.
		g_SoundManager.Initialize();
	}

	//--------------------------------------------------------------------------

	public static SoundManager GetSoundManager()
	{
		return g_SoundManager;
	}

	//--------------------------------------------------------------------------

	public static void SetGameManager( MonoBehaviourExtend gameManager )
	{
		g_currGameManager = gameManager;
	}

	//--------------------------------------------------------------------------

	public static MonoBehaviourExtend GetGameManager()
	{
		return g_currGameManager;
	}

	//--------------------------------------------------------------------------

	public static void SetCommonSoundManager()
	{
		// A second call finds g_CommonSoundManager set and does nothing, so at most one
		// [CommonSoundManager] object is created this way.
		if ( null == g_CommonSoundManager )
		{
			GameObject go = new GameObject("[CommonSoundManager]");
			g_CommonSoundManager = go.AddComponent<CommonSoundManager>();

			if( null != g_CommonSoundManager )
			{
				g_CommonSoundManager.Initialize();
			}
		}
	}

	//--------------------------------------------------------------------------

	public static CommonSoundManager GetCommonSoundManager()
	{
		return g_CommonSoundManager;
	}
	//--------------------------------------------------------------------------

	public static void SetSMPrefab ( Transform SMPrefab )
	{
		g_SMPrefabs = SMPrefab;
	}

	//--------------------------------------------------------------------------

	public static void SetLODObject( GameObject lodCamera )
	{
		g_LODObjectPlanes = null;
		// The planes are a snapshot of the camera frustum at this call; they do not follow later
		// camera moves unless this method is called again.
		g_LODObjectPlanes = GeometryUtility.CalculateFrustumPlanes( lodCamera.camera );
		g_LODObject = lodCamera;
	}

	//--------------------------------------------------------------------------

	public static void SetCurrentUICamera( GameObject camera )
	{
		g_CurrentUICamera = camera;
	}

	//--------------------------------------------------------------------------

	public static AssetPatchDownloader GetAssetPatchManager()
	{
		// Cached after the first call. An existing scene object named PatchManager is reused;
		// otherwise one is created with an AssetPatchDownloader added, and the component is then
		// read back from it.
		if( null == g_AssetPatchManager )
		{
			GameObject go = GameObject.Find("PatchManager");

			if( null == go )
			{
				go = new GameObject("PatchManager");
				go.AddComponent( typeof(AssetPatchDownloader) );
			}

			g_AssetPatchManager = go.GetComponent<AssetPatchDownloader>();
		}

		return g_AssetPatchManager;
	}

	//--------------------------------------------------------------------------

	public static Transform MakeSMPrefab()
	{
		// The ball is only taken from the pool and renamed; it is not stored in any field here, so
		// the caller must register it with the matching setter.
		GameObject go = g_BallCacheManager.GetBallFromCache( BALL_CACHE_TYPE.eBCT_HIT_BALL );
		go.name = "BALL_HT";
		return go.transform;
	}

	//--------------------------------------------------------------------------

	public static Transform MakeThrowBall()
	{
		GameObject go = g_BallCacheManager.GetBallFromCache( BALL_CACHE_TYPE.eBCT_THROW_BALL );
		go.name = "BALL_TH";
		return go.transform;
	}

	//--------------------------------------------------------------------------

	public static void SetAMPrefab ( Transform AMPrefab )
	{
		g_AMPrefabs = AMPrefab;
	}

	//--------------------------------------------------------------------------

	public static Transform MakeAMPrefab()
	{
		// Same pattern as MakeSMPrefab for the attach-ball pool; SetAttachBall records the result.
		GameObject go = g_BallCacheManager.GetBallFromCache( BALL_CACHE_TYPE.eBCT_ATTACH_BALL );
		go.name = "BALL_AT";
		return go.transform;
	}

	//--------------------------------------------------------------------------

	public static void MakeSMBall ( Vector3 Pos, float LHValue, float LRValue, float hitForce, MonoBehaviourExtend rObj )
	{
		// Takes a pooled hit ball, places it at Pos and registers it as g_SMHitBall, which also
		// caches its BallPhysics3, before the flight is configured.
		Transform SMball	= MakeSMPrefab();
		SMball.position		= Pos;
		
		SetHitBall ( SMball.gameObject );
		
		BallPhysics3 SMBallPhysic	= SMball.gameObject.GetComponent<BallPhysics3>();
		
		SMBallPhysic.SetLRDegree ( LRValue );
		// The yaw equals LRValue, so the ball's facing matches its left-right degree.
		SMBallPhysic.SetRotation ( Quaternion.Euler ( 0.0f, LRValue, 0.0f ) );
		SMBallPhysic.SetMass ( PhysicsUtil.cfBallMass );
		SMBallPhysic.SetLHDegree ( LHValue );
		SMBallPhysic.SetStartPos ( Pos );
		SMBallPhysic.SetReportObject ( rObj );
		
		bool		bResult	= false;
		
		// AddForce is retried until it returns true, raising the launch degree by one each time;
		// e.g. LHValue 10 rejected, then accepted at 11, leaves the ball launched at 11 degrees.
		do {
			bResult = SMBallPhysic.AddForce ( hitForce, false );
			
			if ( false == bResult )
			{
				LHValue++;
				SMBallPhysic.SetLHDegree ( LHValue );
			}
		} while ( false == bResult );
	}	
	
	//--------------------------------------------------------------------------

	public static void SetTHPrefab ( Transform THPrefab )
	{
		g_THPrefabs = THPrefab;
	}

	//--------------------------------------------------------------------------

	public static Transform MakeTHPrefab()
	{
		GameObject go = g_BallCacheManager.GetBallFromCache( BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL );
		go.name = "BALL_PTH";
		return go.transform;
	}

	//--------------------------------------------------------------------------

	public static void SetHitBall ( GameObject SMHitBall )
	{
		g_SMHitBall = SMHitBall;

		if ( null != g_SMHitBall )
		{
			// Stored so GetBallPhysic can return the component without a lookup.
			g_SMBallPhysic = g_SMHitBall.GetComponent<BallPhysics3>();
		}
	}

	//--------------------------------------------------------------------------

	public static BallPhysics3 GetBallPhysic()
	{
		return g_SMBallPhysic;
	}

	//--------------------------------------------------------------------------

	public static void DestroyHitBall()
	{
		if ( null != g_SMHitBall ) 
		{
			// Returned under the hit-ball type, matching the pool MakeSMPrefab took it from.
			g_BallCacheManager.DestroyBall( BALL_CACHE_TYPE.eBCT_HIT_BALL, g_SMHitBall );
			g_SMHitBall = null;
			g_SMBallPhysic = null;
		}
	}

	//--------------------------------------------------------------------------

	public static void DestroyAllBall()
	{
		// Each destroy step does nothing when its field is already null, so calling this with no
		// balls out has no effect.
		DestroyHitBall();
		DestroyPitcherThrowBall();
		DestroyAttachBall();
		DestroyThrowBall2();
	}
	//--------------------------------------------------------------------------

	public static void DestroyPitcherThrowBall()
	{
		if ( null != g_PitcherThrowBall ) 
		{
			g_BallCacheManager.DestroyBall( BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL, g_PitcherThrowBall );
			g_PitcherThrowBall	= null;
		}
	}

	//--------------------------------------------------------------------------

	public static void DestroyThrowBall2()
	{
		if ( null != g_ThrowBall ) 
		{
			g_BallCacheManager.DestroyBall( BALL_CACHE_TYPE.eBCT_THROW_BALL, g_ThrowBall );
			g_ThrowBall	= null;
		}
	}

	//--------------------------------------------------------------------------

	public static void DestroyAttachBall()
	{
		if ( null != g_AttachBall ) 
		{
			g_BallCacheManager.DestroyBall( BALL_CACHE_TYPE.eBCT_ATTACH_BALL, g_AttachBall );
			g_AttachBall = null;
			// The player is cleared with the ball, so GetAttachedPlayer returns null once the ball
			// is gone.
			g_AttachPlayer = null;
		}
	}

	//--------------------------------------------------------------------------

	public static GameObject GetSMHitBall()
	{
		return g_SMHitBall;
	}

	//--------------------------------------------------------------------------

	public static void SetAttachBall ( AIPlayer player, GameObject AttachBall )
	{
		g_AttachBall = AttachBall;
		g_AttachPlayer = player;
	}

	//--------------------------------------------------------------------------

	public static void SetAttachBall2Glove( AIPlayer player, bool bLeft )
	{
		// All live balls are returned first, so after this call the new attached ball is the only
		// one tracked.
		DestroyAllBall();

		Transform atBall		= MakeAMPrefab();

		GameObject gloveDummy	= player.GetBipedLinker().FindBiped( MotionUtil.GetGloveDummy( bLeft ) );

		atBall.position			= gloveDummy.transform.position;
		atBall.rotation			= gloveDummy.transform.rotation;
		// Position and rotation are copied before parenting so the ball starts exactly on the
		// glove dummy and then follows its animation.
		atBall.parent			= gloveDummy.transform;

		SetAttachBall( player, atBall.gameObject );
	}

	//--------------------------------------------------------------------------

	public static void SetAttachBall2Hand( AIPlayer player, bool bLeft )
	{
		// Same steps as SetAttachBall2Glove, but the ball goes on the pitcher hand dummy selected
		// by bLeft.
		DestroyAllBall();

		Transform atBall		= MakeAMPrefab();

		GameObject handDummy = player.GetBipedLinker().FindBiped( MotionUtil.GetPitcherHDummy( bLeft ) );

		atBall.position			= handDummy.transform.position;
		atBall.rotation			= handDummy.transform.rotation;
		atBall.parent			= handDummy.transform;

		SetAttachBall( player, atBall.gameObject );
	}

	//--------------------------------------------------------------------------

	public static AIPlayer GetAttachedPlayer()
	{
		return g_AttachPlayer;
	}

	//--------------------------------------------------------------------------

	public	static GameObject GetAttachBall()
	{
		return	g_AttachBall;
	}

	//--------------------------------------------------------------------------

	public	static void	SetPitcherThrowBall (GameObject ThrowBall)
	{
		g_PitcherThrowBall		= ThrowBall;
	}
	//--------------------------------------------------------------------------

	public static GameObject GetPitcherThrowBall()
	{
		return g_PitcherThrowBall;
	}
	public	static void	SetThrowBall2 (GameObject ThrowBall)
	{
		g_ThrowBall		= ThrowBall;
	}

	//--------------------------------------------------------------------------

	public static GameObject GetThrowBall2()
	{
		return g_ThrowBall;
	}


	//--------------------------------------------------------------------------

	public static void CreateBallCacheManager()
	{
		// An existing cache manager is kept, so the pool is built only once.
		if( null != g_BallCacheManager )
		{
			return;
		}

		g_BallCacheManager = new BallCacheManager();
		g_BallCacheManager.Initialize();
	}

	//--------------------------------------------------------------------------

	public static void DestroyBallCacheManager()
	{
		// Requires a manager to exist; afterwards every ball Make* or Destroy* call needs
		// CreateBallCacheManager to run again.
		g_BallCacheManager.Destroy();
		g_BallCacheManager = null;
	}

	//--------------------------------------------------------------------------

	public static GameObject GetPlayerCacheManagerObj()
	{
		if( null == m_PlayerCacheManager )
		{
			m_PlayerCacheManager = GameObject.Find( "PlayerCacheManager" );

			if( null == m_PlayerCacheManager )
			{
				m_PlayerCacheManager = new GameObject("PlayerCacheManager");
				m_PlayerCacheManager.AddComponent(typeof(PlayerCacheManager));
			}
		}
		return m_PlayerCacheManager;
	}

	//--------------------------------------------------------------------------

	public static PlayerCacheManager GetPlayerCacheManager()
	{
		// The GameObject is cached, but GetComponent runs on every call.
		return GetPlayerCacheManagerObj().GetComponent<PlayerCacheManager>();
	}

	//--------------------------------------------------------------------------

	public static void SetEquipItemState(int[] nItemID)
	{
		// All four slots are zeroed first, so a category absent from nItemID ends up empty.
		for(int i = 0 ; i < GlobalData.g_EquipItemUID.Length ; i++)
		{
			GlobalData.g_EquipItemUID[i] = 0;
			GlobalData.g_EquipItemValue[i] = 0;
		}

		for(int t= 0 ; t < nItemID.Length ; t++)
		{
			// IDs not found in the item table are skipped and leave their slot at zero.
			BItemTBL itemTable = GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL ;
			ItemInfo rItemInfo = null ;

			if( itemTable.FindFromTBL( (uint)nItemID[t], out rItemInfo ) )
			{
				// Effect categories 32 to 35 map to slots 0 to 3; e.g. category 34 with effect
				// value 15 sets g_EquipItemValue[2] to 15 and g_EquipItemUID[2] to that ID. A
				// later item of the same category overwrites an earlier one.
				int nEffectCategory = (int)rItemInfo.EffectCategory - 32;

				GlobalData.g_EquipItemValue[nEffectCategory] = (int)rItemInfo.EffectValue;
				GlobalData.g_EquipItemUID[nEffectCategory] = nItemID[t];
			}
		}
	}

	//--------------------------------------------------------------------------

	public static void DecreaseEquipItem(int[] nItemID)
	{
		for(int i = 0 ; i < nItemID.Length ; i++)
		{
			// Zero marks an empty entry and is skipped; every other ID loses one count through the
			// item manager, and the out flag is not read afterwards.
			if( nItemID[i] == 0 )
				continue ;

			bool	bEntered	= false;		// 해당아이템을 모두사용하여 없는경우 소멸여부체크
			GlobalData.g_LevelManager.m_MyItemManager.DecreaseItemData((uint)nItemID[i], 1, out bEntered);
		}
	}

	//장착 아이템 정보 초기화
	public static void ResetEquipItemData()
	{
		for(int i = 0 ; i < GlobalData.g_EquipItemUID.Length ; i++)
		{
			GlobalData.g_EquipItemUID[i] = 0;
			GlobalData.g_EquipItemValue[i] = 0;
		}
	}

	public static void OnGetPiecePopup()
	{
		// Runs only while g_bGetPiece is set; the flag and piece fields are cleared after the
		// popup is spawned, so a second call shows nothing until a new piece is flagged.
		if( g_bGetPiece == false )		return ;

		GameObject popupObj = GameObject.Instantiate( Resources.Load( "UI/PieceGetPopup" ) ) as GameObject;

		GlobalData.g_bGetPiece = false ;
		GlobalData.g_nPieceUID = 0 ;
		GlobalData.g_nPieceCount = 0 ;
	}
	//--------------------------------------------------------------------------

	public static ClassObject GetTable(TBL_NAME tableName)
	{
		// Requires g_LevelManager to be set.
		return g_LevelManager.m_TBLManager.GetTable(tableName);
	}

	//--------------------------------------------------------------------------

	//-1 현재이벤트 없음
	//0 첫충전 이벤트가 없음
	public static int CalcChargeEvent()
	{
		if(GlobalData.g_btFirstPaymentMonth == 0)
			return 0;

		// Local time is shifted by g_FirstPaymentGapTime before its month is read.
		System.DateTime curDate = System.DateTime.Now + GlobalData.g_FirstPaymentGapTime;
		//if payment in December and now is January
		if(GlobalData.g_btFirstPaymentMonth > 12)
			return curDate.Month;

		// Example: stored month 5 with a shifted date in June returns 6, and a shifted date still
		// in May returns -1. A stored value above 12 returns the current month without comparing.
		if( (byte)curDate.Month != GlobalData.g_btFirstPaymentMonth)
		{
			return curDate.Month;
		}		

		return -1;
	}

	/// <summary>
	/// Closes only the topmost layer per press: the checks run in this order and the first match
	/// returns, so a press with a common popup open never reaches the charge popups or the scene
	/// pop.
	/// </summary>
	public static void onBackButton(bool bAndroid)
	{
		// LoginScene 의 경우
        if (GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.eCT_LOGIN)
        {
			// On the login scene only the cancel sound plays; nothing is closed.
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
            return;
        }

		// 뒤로가기 버튼의 처리를 위함.. 하드키에 의해서 발생이 되는 경우이다..	
		if( GameUI.s_IsActive_CommonPopup )
		{
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
			GameUI.DeactiveCommonPopup();
			return ;
		}
		
		if( GlobalData.GetLevelManager().m_DirectPurchaseManager != null ) 
		{
			// True means the purchase manager took the press; false falls through to the next
			// check.
			if(GlobalData.GetLevelManager().m_DirectPurchaseManager.CheckClosePopup()) 
			{
				return;
			}
		}
		
		if( null != GlobalData.GetLevelManager().m_GlobalStarChargePopup ) 
		{
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
			GameObject.Destroy( GlobalData.GetLevelManager().m_GlobalStarChargePopup ) ;
			// The field is nulled after Destroy so the next press no longer matches this popup.
			GlobalData.GetLevelManager().m_GlobalStarChargePopup = null ;
			return ;
		}
		
		if( null != GlobalData.GetLevelManager().m_GlobalGoldChargePopup ) 
		{
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
			GameObject.Destroy( GlobalData.GetLevelManager().m_GlobalGoldChargePopup ); 
			GlobalData.GetLevelManager().m_GlobalGoldChargePopup = null ;
			return ;
		}
		
		{
			// The scene is popped only when the current game manager returns true; bAndroid is
			// passed on to PopScene.
			bool bProcess = GlobalData.GetGameManager().OnBackButton();
			// 정상적으로 게임 매니져의 처리가 끝나면 매니져를 삭제하고 강제로 이전 매니져를 
			// 시작 시킨다.	
			if( true == bProcess )
			{
				GlobalData.GetLevelManager().PopScene(false, bAndroid);
			}
		}
	}
}
