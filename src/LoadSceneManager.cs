/*
 * Runs a loading screen that clears cached player assets, shows a random tip, may preload player
 * and uniform asset bundles into the player cache, and then loads the target scene asynchronously.
 * Start finds the level manager, resets the progress bar to 0 and launches the OnLoad coroutine.
 * OnLoad moves the bar from 10 to 70 while preloading. Once the async load exists, Update maps its
 * progress into 80 to 100 every frame. Code after the lookup in Start uses LEVEL_MANAGER without a
 * null check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class LoadSceneManager : MonoBehaviourExtend
{
	/// <summary>
	/// Set only when a "LevelManager" object exists in the scene, yet the tip lookups and the
	/// scene-name reads use it unguarded.
	/// </summary>
	private s_LevelManager LEVEL_MANAGER;
	/// <summary>
	/// Stays null until OnLoad starts the scene load, so CheckLoadComplete does nothing while
	/// preloading runs.
	/// </summary>
	private AsyncOperation m_AsyncLoad = null;
	private GameObject m_Progress;
	[SerializeField]
	private GameObject m_ProgressBar;

	[SerializeField]
	private UISprite uiSprLoading;

	[SerializeField]
	private GameObject m_Tip;

	void Start()
	{
		AssetBundleManager.UnLoaddictAssetBundleObject ();
		GlobalData.GetPlayerCacheManager ().ClearAll ();

		// ReferenceManager
		GameObject l_LevelManager = GameObject.Find("LevelManager");
		if( l_LevelManager )
		{
			LEVEL_MANAGER = l_LevelManager.GetComponent<s_LevelManager>();
			GlobalData.SetLevelManager( LEVEL_MANAGER );
			GlobalData.SetGameManager( this );
		}
		GlobalData.GetPlayerCacheManager ().ClearAll ();

		m_Progress = GameObject.Find("Label_Loading");
        // The bar starts at 0 before any preload step reports progress.
        SetProgressUI(0);

		// 팁 설정
		BCommonTipStringTBL l_NameTBL = (BCommonTipStringTBL)LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_TIP_STRING_TBL );
		m_Tip.GetComponent<UILabel>().text = l_NameTBL.GetRandomString();
		
		// Frees memory left by the previous scene before new bundles load: first a collection,
		// then the in-game bundles are unloaded, then unused assets.
		GC.Collect ();
		AssetBundleManager.UnLoadInGameUsingBundle ();
		Resources.UnloadUnusedAssets ();
		// Keeps the device awake during a load that may be long.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		StartCoroutine( OnLoad() );	
	}

    public override int GetClassType()
	{
		return (int)s_ReferenceManager.eDefType.dfLoadSceneManager;
	}

	void CheckLoadComplete()
	{
        if (m_AsyncLoad != null && !m_AsyncLoad.isDone)
        {
            // Maps the load's 0 to 1 progress onto 80 to 100. For example, progress 0.5 gives 80 +
            // 10 = 90. When the preload branch is skipped, the bar jumps from 0 to at least 80.
            int progress = (int)(80.0f + (m_AsyncLoad.progress * 20.0f));
            SetProgressUI(progress);
        }
	}
	
	void Update()
	{
		CheckLoadComplete();

		//화면 터치시, 팁 전환
		if (Input.GetMouseButtonUp (0)) {
			BCommonTipStringTBL l_NameTBL = (BCommonTipStringTBL)LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_TIP_STRING_TBL );
			m_Tip.GetComponent<UILabel>().text = l_NameTBL.GetRandomString();
		}
	}

	/// <summary>
	/// Loads player models first, then the offence and defence uniform meshes, yielding one frame
	/// after each step. It preloads only when the first asset-patch condition fails and the target
	/// scene is "HitDefenceLocalScene". It then stops the background music and starts the scene
	/// load.
	/// </summary>
	IEnumerator OnLoad()
	{		
		// AssetBundle용 예외처리 ---------------------
		if (GlobalData.GetAssetPatchManager ().isSemiFullVersion () || 
		    (!GlobalData.GetAssetPatchManager ().isPatchEditorTest () && 
		     (Application.isEditor || GlobalData.GetAssetPatchManager ().isFullVersion ()))) {
			
			// 본 게임
		}
		else if (LEVEL_MANAGER.GetLoadSceneName().Equals("HitDefenceLocalScene")) {
			// 특별히 로딩이 필요한 시점에 캐싱 (표준)
			string l_BasicAssetKey = "AssetBundle_Player_" + Path.GetFileName( "Player/PRDefender_L" );
			// The key is the prefix plus the file name, so "Player/PRDefender_L" gives
			// "AssetBundle_Player_PRDefender_L". The loaded object is cached under that key before
			// its bundle is unloaded.
			GlobalData.GetPlayerCacheManager().AddObj( l_BasicAssetKey, AssetBundleManager.LoadAssetBundleDataNew( l_BasicAssetKey , "Player/PRDefender_L", false, true ) );
            AssetBundleManager.UnloadBundleNew(l_BasicAssetKey);
            SetProgressUI(10);
            // Waiting one frame lets the updated slider render between loads.
            yield return null;

			l_BasicAssetKey = "AssetBundle_Player_" + Path.GetFileName( "Player/PRDefender_R" );
			GlobalData.GetPlayerCacheManager().AddObj( l_BasicAssetKey, AssetBundleManager.LoadAssetBundleDataNew( l_BasicAssetKey , "Player/PRDefender_R", false, true ) );
            AssetBundleManager.UnloadBundleNew(l_BasicAssetKey);
            SetProgressUI(20);
            yield return null;

			l_BasicAssetKey = "AssetBundle_Player_" + Path.GetFileName( "Player/PRCatcher" );
			GlobalData.GetPlayerCacheManager().AddObj( l_BasicAssetKey, AssetBundleManager.LoadAssetBundleDataNew( l_BasicAssetKey , "Player/PRCatcher", false, true ) );
            AssetBundleManager.UnloadBundleNew(l_BasicAssetKey);
            SetProgressUI(30);
            yield return null;

			l_BasicAssetKey = "AssetBundle_Player_" + Path.GetFileName( "Player/PRBatter_L" );
			GlobalData.GetPlayerCacheManager().AddObj( l_BasicAssetKey, AssetBundleManager.LoadAssetBundleDataNew( l_BasicAssetKey , "Player/PRBatter_L", false, true ) );
            AssetBundleManager.UnloadBundleNew(l_BasicAssetKey);
            SetProgressUI(40);
            yield return null;
			l_BasicAssetKey = "AssetBundle_Player_" + Path.GetFileName( "Player/PRBatter_R" );
			GlobalData.GetPlayerCacheManager().AddObj( l_BasicAssetKey, AssetBundleManager.LoadAssetBundleDataNew( l_BasicAssetKey , "Player/PRBatter_R", false, true ) );
            AssetBundleManager.UnloadBundleNew(l_BasicAssetKey);
            SetProgressUI(50);
            yield return null;

			BPlayerPartsItemTBL l_PartsItemTBL = (BPlayerPartsItemTBL)GlobalData.GetTable( TBL_NAME.eTN_PLAYER_PARTSITEM_TBL );
			BplayerTeamUniformTBL l_BplayerTeamUniformTBL = (BplayerTeamUniformTBL)GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL );
			BPlayerTeamUniform l_TeamUniform = null;
			BPlayerPartsItem l_PartsItem = null;
			// For every mesh index of the offence uniform, a parts item whose UID is missing is
			// logged and skipped rather than stopping the load.
			if( l_BplayerTeamUniformTBL.FindFromTBL( GlobalData.m_PlayData.uniform[ (int)DEFINE.PLAYER_TEAM_UNIFORM_TYPE.PT_OFFENCE ], out l_TeamUniform ) )
			{
				for( int i = 0; i < (int)DEFINE.RESOURCE_MESH_INDEX.MAX; i++ )
				{
					if( false == l_PartsItemTBL.FindFromTBL( (uint)l_TeamUniform.m_Mesh[ i ], out l_PartsItem ) )
					{
						Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + l_TeamUniform.m_Mesh[ i ] );
						continue;
					}
					
					string l_BasicItemAssetKey = "AssetBundle_Item_" + Path.GetFileName( l_PartsItem.m_MeshName );
					// Skipping keys already in the cache stops a mesh shared by several slots, or
					// by both uniforms, from being loaded twice.
					if( GlobalData.GetPlayerCacheManager().FindObj( l_BasicItemAssetKey ) == null )
					{
						GlobalData.GetPlayerCacheManager().AddObj( l_BasicItemAssetKey, AssetBundleManager.LoadAssetBundleDataNew( l_BasicItemAssetKey , l_PartsItem.m_MeshName, false, true ) );
                        AssetBundleManager.UnloadBundleNew(l_BasicItemAssetKey);
                    }
				}
			}
            SetProgressUI(60);
            yield return null;

			if( l_BplayerTeamUniformTBL.FindFromTBL( GlobalData.m_PlayData.uniform[ (int)DEFINE.PLAYER_TEAM_UNIFORM_TYPE.PT_DEFENCE ], out l_TeamUniform ) )
			{
				for( int i = 0; i < (int)DEFINE.RESOURCE_MESH_INDEX.MAX; i++ )
				{
					if( false == l_PartsItemTBL.FindFromTBL( (uint)l_TeamUniform.m_Mesh[ i ], out l_PartsItem ) )
					{
						Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + l_TeamUniform.m_Mesh[ i ] );
						continue;
					}
				
					string l_BasicItemAssetKey = "AssetBundle_Item_" + Path.GetFileName( l_PartsItem.m_MeshName );
					if( GlobalData.GetPlayerCacheManager().FindObj( l_BasicItemAssetKey ) == null )
					{
						GlobalData.GetPlayerCacheManager().AddObj( l_BasicItemAssetKey, AssetBundleManager.LoadAssetBundleDataNew( l_BasicItemAssetKey , l_PartsItem.m_MeshName, false, true ) );
                        AssetBundleManager.UnloadBundleNew(l_BasicItemAssetKey);
                    }
				}
			}
            SetProgressUI(70);
            yield return null;
			// The cached preloads are deactivated so they stay hidden until the game scene uses
			// them.
			GlobalData.GetPlayerCacheManager().DeactiveObjAll();
		}
		// --------------------------------------------------
		if (BGMManager.Instance != null)
		{
			BGMManager.Instance.StopBGM();
		}

		// The scene name comes from the level manager. Yielding the operation resumes this
		// coroutine only after loading finishes.
		m_AsyncLoad = Application.LoadLevelAsync( LEVEL_MANAGER.GetLoadSceneName() );
		yield return m_AsyncLoad;
	}

	void SetProgressUI(int percent)
	{
        // Converts 0 to 100 into the slider's 0 to 1 range, so 60 gives 0.6.
        m_ProgressBar.GetComponent<UISlider>().value = percent / 100.0f;
	}
}
