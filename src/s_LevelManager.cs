/*
 * Holds the game's shared managers and data readers on one MonoBehaviour and exposes them as
 * public fields for other scripts. Awake builds the core managers through Initialize, and LoadData
 * builds the table readers when called. Scene navigation goes through the scene manager's stack:
 * PushScene and PopScene pick the next scene, then either load it at once or show the loading UI
 * and run the OnLoadScene coroutine, with m_AsyncLoad blocking new requests until that load
 * finishes. Update drives the scene-state, mission and league managers each frame, handles the
 * Android back key, and stalls while the app is paused. OnApplicationPause and Update share
 * m_ResumeStatus, so a resume triggers PausePopup on the next frame.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;

public class s_LevelManager : MonoBehaviour
{
    /// <summary>
    /// Period in seconds that the countdown in Update restarts from. Awake copies it into
    /// m_fRemainGCCollectTime, so the 0.9 initializer is replaced before any Update runs.
    /// </summary>
    private const float m_fGCCollectTime = 3.3f;

    /// <summary>
    /// These manager fields are filled in code by Initialize and LoadData, not in the Inspector.
    /// HideInInspector keeps them out of the editor view while they stay public for other scripts.
    /// </summary>
    [HideInInspector]
    public SceneManager m_GameSceneManager;

    [HideInInspector]
    public SplineData m_SplineData;

    [HideInInspector]
    public BallDataReader m_BallDataManager;

    [HideInInspector]
    public AIBallDataReader m_AIBallDataManager;

    [HideInInspector]
    public GameConfigReader m_GameConfig;

    [HideInInspector]
    public GameRuleReader m_GameRuleData;

    [HideInInspector]
    public AIConstantsDataReader m_AIConstantsData;

    [HideInInspector]
    public AIErrorDataReader m_AIErrorData;

    [HideInInspector]
    public PlayerManager m_PlayerManager;

    [HideInInspector]
    public GameUIManager m_GameUIManager;

    [HideInInspector]
    public FormationDataManager m_FormationDataManager;

    [HideInInspector]
    public SceneStateManager m_SceneStateManager;

    [HideInInspector]
    public TextureData m_TDataManager;

    [HideInInspector]
    public TBLManager m_TBLManager;

    [HideInInspector]
    public GameDataStorage m_GameDataStorage;

    [HideInInspector]
    public GameRankData m_GameRankManager;

    [HideInInspector]
    public MyTeamPlayerCardManager m_MyTeamPlayerCardManager;

    [HideInInspector]
    public MyTeamPlayerCardManager m_NetworkOtherTeamPlayerCardManager;

    [HideInInspector]
    public MisssionManager m_MissionManager;

    [HideInInspector]
    public MyItemManager m_MyItemManager;

    [HideInInspector]
    public AISimulationDataReader m_AISimulationData;

    [HideInInspector]
    public LeagueNetworkManager m_LeagueNetworkManager;

    [HideInInspector]
    public HitCompareManagerTBL m_HitCompareManager;

    [HideInInspector]
    public WindManagerTBL m_WindManager;

    [HideInInspector]
    public ScaleDataTBL m_ScaleDataTBL;

    [HideInInspector]
    public DirectPurchaseManager m_DirectPurchaseManager;

    [HideInInspector]
    public GameObject m_GlobalUserBoastPopup;

    [HideInInspector]
    public GameObject m_GlobalStarChargePopup;

    [HideInInspector]
    public GameObject m_GlobalGoldChargePopup;

    [HideInInspector]
    public GameObject m_UIPopupStore;

    public bool m_AutoTrackingMode = false;

    public SHADOW_OPTION m_ShadowOption = SHADOW_OPTION.eSHO_PROJECTION;

    /// <summary>
    /// Network manager handed in through SetNetManager. It stays null until then, which is why the
    /// disconnect paths check it. It is passed as-is to the charge popups and the purchase manager.
    /// </summary>
    private s_NetManager m_NetManager;

    public bool m_bShortcutAnimaition = false;

    /// <summary>
    /// Only stored and returned by SetLoadSceneName and GetLoadSceneName; nothing in this class
    /// loads it.
    /// </summary>
    private string m_LoadSceneName = "HitDefenceLocalScene";

    private float m_fRemainGCCollectTime = 0.9f;
    /// <summary>
    /// Time of the last Android back press routed to GlobalData.onBackButton, used to ignore repeat
    /// presses within half a second.
    /// </summary>
    private float m_fBackTime;

    /// <summary>
    /// When true, pausing and going back to the logo scene also disconnect the network manager;
    /// when false, the connection is left alone.
    /// </summary>
    private bool m_bNetResumeReconnect = true;
    public bool NetResumeReconnect
    {
        get { return m_bNetResumeReconnect; }
        set { m_bNetResumeReconnect = value; }
    }

    /// <summary>
    /// Read-only access to the spline data, which stays null until LoadData or BuildSplineData
    /// creates it.
    /// </summary>
    public SplineData SPLINE_DATA
    {
        get { return m_SplineData; }
    }


    private bool m_bCreateSurfaceToLogoScene = false;

    /// <summary>
    /// Pending async scene load. While it exists and is not done, PushScene and PopScene return
    /// without doing anything, so only one load runs at a time.
    /// </summary>
    AsyncOperation m_AsyncLoad;

    /// <summary>
    /// Scene chosen by the last push or pop, read by OnLoadScene after the coroutine starts.
    /// </summary>
    GameScene m_LoadScene;

    /// <summary>
    /// Pause state shared with Update: 0 means running normally, 1 means paused, and 2 means just
    /// resumed and waiting for PausePopup.
    /// </summary>
    byte m_ResumeStatus;

    /// <summary>
    /// Shop jump target, stored as an int cast of JUMP_SHOP_CATEGORY plus an element ID; -1 for
    /// both means no jump was requested.
    /// </summary>
    int m_ShopJumpPage = -1;
    int m_ShopJumpElemID = -1;

    /// <summary>
    /// Option jump ID, -1 until SetGameOptionJump stores one.
    /// </summary>
    int m_nGameOptionJumpID = -1;

    /// <summary>
    /// Reason for the last GotoErrorScene call; it stays eDT_NONE until then.
    /// </summary>
    public DISCONNECT_TYPE m_eDT_Type = DISCONNECT_TYPE.eDT_NONE;

    public bool m_bDevelopNetLeague = true;

    /// <summary>
    /// Builds the core managers before any Start runs. Random is seeded from Environment.TickCount
    /// so each launch gets a different sequence. A failed Initialize is only logged: Awake still
    /// goes on to SocialManager.Init and the Partytrack start, and managers after the failing one
    /// stay null.
    /// </summary>
    private void Awake()
    {
        m_fRemainGCCollectTime = m_fGCCollectTime;

        ScreenLogSystem.InitLogSystem(15);
        ScreenLogSystem.SetActive(true);
        ScreenLogSystem.SetLogSystemType(LOG_SYSTEM_TYPE.eLST_STRING);
        UnityEngine.Random.seed = Environment.TickCount;

        if (false == Initialize())
            Debug.LogError(" s_LevelManager Initialize Fail!!");

        SocialManager.Init();

        Partytrack.start(0, "YOUR_PARTYTRACK_APP_KEY");
    }

    void Start()
    {
    }

    /// <summary>
    /// Appends one line to GameLog.txt under persistentDataPath, creating the file on first use.
    /// Each line is the local time as "yyyy-MM-dd HH:mm:ss", a comma and a space, then the text.
    /// The writer is closed after each line, so every call opens the file again.
    /// </summary>
    public void LogFile(string logString)
    {
        string strOutputPath = Application.persistentDataPath + "/" + "GameLog.txt";

        System.IO.FileInfo fi = new System.IO.FileInfo(strOutputPath);

        System.IO.StreamWriter w = null;
        if (fi.Exists == true)
        {
            w = fi.AppendText();
        }
        else
        {
            w = fi.CreateText();
        }

        string strDate;
        strDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        string totalString = strDate + ", " + logString;

        w.WriteLine(totalString);
        w.Close();
    }

    /// <summary>
    /// Logs the exception's ToString followed by "[ line : N ]", where N is the source line of the
    /// trace's first frame, the one nearest the throw point. Line numbers come from debug symbols,
    /// and GetFileLineNumber returns 0 when they are absent, so the suffix may read "[ line : 0 ]".
    /// The text then goes through the string overload into ReportLog.txt.
    /// </summary>
    public void ReportLogFile(Exception ex)
    {
        string logString = ex.ToString();
        // 행수를 구하는 루틴 시작  
        System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(ex, true);
        System.Diagnostics.StackFrame frame = trace.GetFrame(0);
        int nLine = frame.GetFileLineNumber();
        logString += "[ line : " + nLine + " ]";

        ReportLogFile(logString);
    }

    /// <summary>
    /// Same append-or-create and timestamp rule as LogFile, but writes to ReportLog.txt, which
    /// keeps exception reports apart from the general game log.
    /// </summary>
    public void ReportLogFile(string logString)
    {
        string strOutputPath = Application.persistentDataPath + "/" + "ReportLog.txt";

        System.IO.FileInfo fi = new System.IO.FileInfo(strOutputPath);

        System.IO.StreamWriter w = null;
        if (fi.Exists == true)
        {
            w = fi.AppendText();
        }
        else
        {
            w = fi.CreateText();
        }

        string strDate;
        strDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        string totalString = strDate + ", " + logString;

        w.WriteLine(totalString);
        w.Close();
    }

    /// <summary>
    /// Creates the managers that do not depend on loaded table data, in a fixed order. It stops at
    /// the first Initialize that returns false, leaving every later field null. The card, item,
    /// league and mission managers are built without a result check. LoadData relies on
    /// m_MissionManager from here, so this must run first, and Awake ensures that.
    /// </summary>
    private bool Initialize()
    {
        // FirstClass Create
        m_GameSceneManager = new SceneManager();
        if (false == m_GameSceneManager.Initialize())
            return false;

        m_GameUIManager = new GameUIManager();
        if (false == m_GameUIManager.Initilaize())
            return false;
        else
            Debug.Log("GameUIManager Initialize Success!!");

        m_PlayerManager = new PlayerManager();
        if (false == m_PlayerManager.Initialize())
            return false;
        else
            Debug.Log("Player Manager Initialize Success!!");

        m_SceneStateManager = new SceneStateManager();
        if (false == m_SceneStateManager.Initialize())
            return false;
        else
            Debug.Log("Scene State Manager Initialize Success!!");

        m_GameDataStorage = new GameDataStorage();
        if (false == m_GameDataStorage.Initialize())
            return false;
        else
            Debug.Log("Game Data Storage Manager Initialize Success!!");

        m_GameRankManager = new GameRankData();
        if (false == m_GameRankManager.Initialize())
            return false;
        else
            Debug.Log("GameRankData Initialize Success!!");

        // Two separate instances of the same class: one for the local team's cards, and one for
        // the other side in network play.
        m_MyTeamPlayerCardManager = new MyTeamPlayerCardManager();
        m_NetworkOtherTeamPlayerCardManager = new MyTeamPlayerCardManager();

        m_MyItemManager = new MyItemManager();
        m_MyItemManager.Initialize();


        m_LeagueNetworkManager = new LeagueNetworkManager();
        m_MissionManager = new MisssionManager();

        Debug.Log("s_LevelManager Initialize Success!!");

        return true;
    }

    /// <summary>
    /// Builds the table and data readers in sequence and returns false as soon as one fails, so a
    /// false result means only the readers before the failure are ready. It is public and not
    /// called from this class. The common sound manager is set up through GlobalData and checked
    /// for null before the mission manager receives m_TBLManager, so the table manager must load
    /// before the last step.
    /// </summary>
    public bool LoadData()
    {
        /// Load Data
        m_SplineData = new SplineData();
        if (false == m_SplineData.Initialize())
            return false;
        else
            Debug.Log("SPL Data Initialize Success!!");

        m_BallDataManager = new BallDataReader();
        if (false == m_BallDataManager.Initialize())
            return false;
        else
            Debug.Log("Ball Data Manager Initialize Success!!");

        m_AIBallDataManager = new AIBallDataReader();
        if (false == m_AIBallDataManager.Initialize())
            return false;
        else
            Debug.Log("AI Ball Data Manager Initialize Success!!");

        m_GameConfig = new GameConfigReader();
        if (false == m_GameConfig.Initialize())
            return false;
        else
            Debug.Log("Game Config Initialize Success!!");

        m_GameRuleData = new GameRuleReader();
        if (false == m_GameRuleData.Initialize())
            return false;
        else
            Debug.Log("Game Rule Data Initialize Success!!");

        m_AIConstantsData = new AIConstantsDataReader();
        if (false == m_AIConstantsData.Initialize())
            return false;
        else
            Debug.Log("AI Constants Initialize Success!!");

        m_AIErrorData = new AIErrorDataReader();
        if (false == m_AIErrorData.Initialize())
            return false;
        else
            Debug.Log("AI Error Data Initialize Success!!");

        m_FormationDataManager = new FormationDataManager();
        if (false == m_FormationDataManager.Initialize())
            return false;
        else
            Debug.Log("Formation Data Manager Initialize Success!!");

        m_TDataManager = new TextureData();
        if (false == m_TDataManager.Initialize())
            return false;
        else
            Debug.Log("TBL Data Manager Initialize Success!!");

        m_TBLManager = new TBLManager();
        if (false == m_TBLManager.Initilaize())
            return false;
        else
            Debug.Log("TBL Initialize Success!!");

        m_AISimulationData = new AISimulationDataReader();
        if (false == m_AISimulationData.Initialize())
            return false;

        m_MyItemManager = new MyItemManager();
        m_MyItemManager.Initialize();

        // The scale table's result is not checked, so a failure here does not stop loading.
        m_ScaleDataTBL = new ScaleDataTBL();
        m_ScaleDataTBL.Initialize();

        m_HitCompareManager = new HitCompareManagerTBL();
        if (false == m_HitCompareManager.Initialize())
            return false;
        else
            Debug.Log("Hit Compare Data Initialize Success!!");

        m_WindManager = new WindManagerTBL();
        if (false == m_WindManager.Initialize())
            return false;
        else
            Debug.Log("Wind Data Initialize Success!!");

        GlobalData.SetCommonSoundManager();
        if (null == GlobalData.GetCommonSoundManager())
        {
            Debug.Log("CommonSoundManager is not Create!");
            return false;
        }

        Debug.Log("AISimulationData Initialize Success!!");

        // Needs both m_MissionManager from Initialize and the table manager loaded above.
        m_MissionManager.Initialize(m_TBLManager);

        return true;
    }

    /// <summary>
    /// Adds a signed delta to the stored point balance. A zero delta returns false, and so does any
    /// result below zero, leaving the balance unchanged. With 100 points, -150 gives -50 and is
    /// rejected, while -100 gives 0 and is kept. The sum is plain int addition, so in an unchecked
    /// context a very large delta wraps to a negative value and is rejected too.
    /// </summary>
    public bool UpdateGamePoint(int nPoint)
    {
        if (nPoint == 0)
            return false;

        int nSum = 0;
        nSum = m_GameDataStorage.m_PersonalInfo.m_nPoint + nPoint;
        if (nSum < 0)
            return false;

        m_GameDataStorage.m_PersonalInfo.m_nPoint = nSum;
        return true;
    }

    /// <summary>
    /// Same rule as UpdateGamePoint, applied to the cash balance. A nonzero delta is kept only if
    /// the new total is zero or more; for example, 30 cash plus -30 leaves 0 and returns true.
    /// </summary>
    public bool UpdateGameCash(int nCash)
    {
        if (nCash == 0)
            return false;

        int nSum = 0;
        nSum = m_GameDataStorage.m_PersonalInfo.m_nCash + nCash;
        if (nSum < 0)
            return false;

        m_GameDataStorage.m_PersonalInfo.m_nCash = nSum;
        return true;
    }

    /// <summary>
    /// Overwrites the stored homerun best score and the card that made it with any nonzero value
    /// passed in. It does not compare with the old best, so callers must check first if only
    /// records should be kept. The local save is written straight away through UpdateLocalSaveData.
    /// </summary>
    public bool UpdateHomerunModeBestScore(int nScore, int nPlayerCardID)
    {
        if (nScore == 0)
            return false;

        m_GameDataStorage.save_LocalSaveData.m_nHomerunModeBestScore = nScore;
        m_GameDataStorage.save_LocalSaveData.m_nHomerunModeBestScorePlayerCard = nPlayerCardID;

        m_GameDataStorage.UpdateLocalSaveData();

        return true;
    }

    /// <summary>
    /// Mirrors UpdateHomerunModeBestScore for the best combo. Nonzero values replace the stored
    /// combo and its card and are saved at once; zero returns false and saves nothing.
    /// </summary>
    public bool UpdateHomerunModeBestCombo(int nCombo, int nPlayerCardID)
    {
        if (nCombo == 0)
            return false;

        m_GameDataStorage.save_LocalSaveData.m_nHomerunModeBestCombo = nCombo;
        m_GameDataStorage.save_LocalSaveData.m_nHomerunModeBestComboPlayerCard = nPlayerCardID;

        m_GameDataStorage.UpdateLocalSaveData();

        return true;
    }

    /// <summary>
    /// Creates the spline data only when none exists yet, so calling it again does nothing. If
    /// Initialize fails, the error is logged but the object stays assigned, so later calls will not
    /// retry.
    /// </summary>
    public void BuildSplineData()
    {
        //이미 만들어졌음
        if (null != m_SplineData)
        {
            return;
        }

        // 만들어져 있지 않아
        m_SplineData = new SplineData();
        if (false == m_SplineData.Initialize())
        {
            Debug.LogError("SplineData Initialize Failed!!");
        }
    }

    public GameScene GetCurrentScene()
    {
        return m_GameSceneManager.CurrentScene;
    }

    public void SetCurrentScene(GameScene gameScene)
    {
        m_GameSceneManager.CurrentScene = gameScene;
    }

    /// <summary>
    /// Returns at once if an async load is still running; otherwise asks the scene manager to push
    /// gameScene. With Force, the returned scene is loaded directly by the scene manager. Without
    /// it, a result of GameScene.None loads nothing, and any other scene shows the loading UI and
    /// starts OnLoadScene. The coroutine is started by its name string, so renaming OnLoadScene
    /// would stop these loads without a compile error.
    /// </summary>
    public void PushScene(GameScene gameScene, bool Force = false)
    {
        if (null != m_AsyncLoad && 
            !m_AsyncLoad.isDone)
            return;

        m_LoadScene = m_GameSceneManager.PushScene(gameScene, Force);
        if (Force) m_GameSceneManager.LoadScene(m_LoadScene);
        else if (m_LoadScene != GameScene.None)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);
            StartCoroutine("OnLoadScene");
        }
    }

    /// <summary>
    /// Same flow as PushScene, for going back. The scene manager pops its stack, taking bAndroid
    /// into account. The returned scene is loaded directly when bForce is set, or otherwise through
    /// the loading UI and OnLoadScene.
    /// </summary>
    public void PopScene(bool bForce = false, bool bAndroid = false)
    {
        if (null != m_AsyncLoad &&
            !m_AsyncLoad.isDone)
            return;

        m_LoadScene = m_GameSceneManager.PopScene(bAndroid);

        if (bForce) m_GameSceneManager.LoadScene(m_LoadScene);
        else if (m_LoadScene != GameScene.None)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);
            StartCoroutine("OnLoadScene");
        }
    }

    public void DeleteScene(GameScene gameScene)
    {
        m_GameSceneManager.DeleteScene(gameScene);
    }

    public void SetNetManager(s_NetManager net)
    {
        m_NetManager = net;
    }

    public s_NetManager GetNetManager()
    {
        return m_NetManager;
    }

    /// <summary>
    /// Hands the state to the scene state manager, which Update then advances each frame. If
    /// Initialize stopped before creating that manager, the call is only logged.
    /// </summary>
    public void PushSceneState(SceneState3 sceneState)
    {
        if (m_SceneStateManager != null)
        {
            m_SceneStateManager.PushState(sceneState);
        }
        else
        {
            Debug.LogError(" PushSceneState.., But m_SceneStateManager == null ");
        }
    }

    public void SetLoadSceneName(string strSceneName)
    {
        m_LoadSceneName = strSceneName;
    }

    public string GetLoadSceneName()
    {
        return m_LoadSceneName;
    }

    /// <summary>
    /// While m_ResumeStatus is nonzero, nothing else runs. After a pause it sits at 1 and every
    /// frame returns early. Once OnApplicationPause sets 2, the next frame calls PausePopup, resets
    /// the state to 0 and still returns, so normal updates resume one frame later.
    /// </summary>
    void Update()
    {
        if (m_ResumeStatus > 0)
        {
            if (m_ResumeStatus >= 2)
            {
                PausePopup();
                m_ResumeStatus = 0;
            }
            return;
        }

        // Each manager is null-checked because Initialize may have stopped before creating it.
        if (null != m_SceneStateManager) m_SceneStateManager.Update();

        if (null != m_MissionManager) m_MissionManager.Update();
        if (null != m_LeagueNetworkManager) m_LeagueNetworkManager.Update();

        // Android back key with a half-second debounce: a press at 10.0 s handled by the default
        // branch blocks presses until after 10.5 s. Only the default branch updates m_fBackTime,
        // so presses passed to the manager's own OnBackButton are not debounced here.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) && Time.time > m_fBackTime + 0.5f)
        {
            MonoBehaviourExtend manager = GlobalData.GetGameManager();
            if (manager != null)
            {
                // Managers reporting class type 0 or 6 handle the back key themselves; every other
                // type goes through GlobalData.onBackButton.
                switch (manager.GetClassType())
                {
                case 0: //HDL 씬
                case 6: //HDL 씬
                    manager.OnBackButton();
                    break;
                default:
                    m_fBackTime = Time.time;
                    GlobalData.onBackButton(true);
                    break;
                }
            }
        }

        m_fRemainGCCollectTime -= Time.deltaTime;
        if (m_fRemainGCCollectTime < 0.0f)
        {
            m_fRemainGCCollectTime = m_fGCCollectTime;
        }
    }

    /// <summary>
    /// Ignores its argument and sends the player to the error scene with the hacking disconnect
    /// type.
    /// </summary>
    private void OnHackDetected(String arg)
    {
        GotoErrorScene(DISCONNECT_TYPE.eDP_HACKING);
    }

    public void OnBack()
    {
        ProcessThreadCollection p = Process.GetCurrentProcess().Threads;
        foreach (ProcessThread pt in p)
            pt.Dispose();
        Process.GetCurrentProcess().Kill();
        Resources.UnloadUnusedAssets();
        Application.Quit();
    }

    /// <summary>
    /// First disconnects, when reconnect handling is on and a network manager is set. Then it loads
    /// LogoScene synchronously by name, replacing the current scene.
    /// </summary>
    public void GoToLogoScene()
    {
        if (NetResumeReconnect && null != m_NetManager)
        {
            m_NetManager.Disconnect();
        }

        Application.LoadLevel("LogoScene");
    }


    /// <summary>
    /// Records the pause state for Update rather than acting here. True (going to the background)
    /// sets 1, false (coming back) sets 2, and the real work happens in PausePopup on the next
    /// Update.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("OnApplicationPause arg : \"" + pauseStatus);

        if (pauseStatus != true)
        {
            m_ResumeStatus = 2;
        }
        else
        {
            m_ResumeStatus = 1;
        }
    }

    /// <summary>
    /// Runs once after a resume. It forces the network connection closed when reconnect handling is
    /// on and closes the daily and weekly mission notice popups if they are open. Only when the
    /// current game manager reports class type 6 does it stop that scene's text broadcast and open
    /// the game pause popup.
    /// </summary>
    void PausePopup()
    {
        // Close Network
        if (NetResumeReconnect && null != m_NetManager)
        {
            m_NetManager.DisconnectForce();
        }

        // Popup
        if (GameUI.IsActive_MissionNoticePopup())
        {
            GameUI.CloseMissionNoticeDailyMissionPopup();
        }

        if (GameUI.IsActive_MissionWeeklyPopup())
        {
            GameUI.CloseMissionNoticeWeeklyMissionPopup();
        }

        MonoBehaviourExtend manager = GlobalData.GetGameManager();
        if (manager != null)
        {
            if (manager.GetClassType() == 6)
            {
                manager.GetComponent<HDLSceneManager>().UITextBroadCastStop();
                GameUI.OpenGamePausePopup();
            }
        }
    }

    /// <summary>
    /// Releases the game data storage before dropping it, clears the table manager reference and
    /// unloads every asset bundle through AssetBundleManager.
    /// </summary>
    void OnApplicationQuit()
    {
        UnityEngine.Debug.LogWarning("LEVELMANAGER::~OnApplicationQuit");

        if (null != m_GameDataStorage)
        {
            m_GameDataStorage.Release();
            m_GameDataStorage = null;
        }

        m_TBLManager = null;

        AssetBundleManager.UnloadAll();
    }

    /// <summary>
    /// Stores the page as its enum value, so eJSC_PLAYERCARD becomes 1 and eJSC_MILEAGE becomes 5.
    /// eJSC_NONE maps to -1, the same as the unset default.
    /// </summary>
    public void SetShopJump(JUMP_SHOP_CATEGORY Page, int ElemID)
    {
        m_ShopJumpPage = (int)Page;
        m_ShopJumpElemID = ElemID;
    }

    public int GetShopJumpPage()
    {
        return m_ShopJumpPage;
    }
    public int GetShopJumpElemID()
    {
        return m_ShopJumpElemID;
    }

    public void SetGameOptionJump(int nJumpID)
    {
        m_nGameOptionJumpID = nJumpID;
    }

    public int GetGameOptionJump()
    {
        return m_nGameOptionJumpID;
    }

    /// <summary>
    /// Values after eJSC_PLAYERCARD count up from 1: UNIFORM is 2, FUNCTION 3, PROMOTION 4 and
    /// MILEAGE 5. The enum is nested, so code elsewhere names it s_LevelManager.JUMP_SHOP_CATEGORY.
    /// </summary>
    public enum JUMP_SHOP_CATEGORY
    {
        eJSC_NONE = -1,
        eJSC_PLAYERCARD = 1,
        eJSC_UNIFORM,
        eJSC_FUNCTION,
        eJSC_PROMOTION,
        eJSC_MILEAGE
    }

    /// <summary>
    /// Stores the reason in m_eDT_Type before the synchronous load, so it is already set when
    /// ErrorScene starts.
    /// </summary>
    public void GotoErrorScene(DISCONNECT_TYPE eType)
    {
        m_eDT_Type = eType;
        Application.LoadLevel("ErrorScene");
    }

    /// <summary>
    /// Showing always builds a fresh popup. Any existing one is destroyed, and a new copy of the
    /// UI/GlobalGoldChargePopup resource is parented under the object named "UI Root". It is reset
    /// to unit scale and zero position so it sits at the root's origin, then given this manager and
    /// the current network manager. Hiding destroys it and clears the field. Opening needs a "UI
    /// Root" object in the scene.
    /// </summary>
    public void OnGoldChargePopup(bool bActive)
    {
        if (bActive)
        {
            if (null != m_GlobalGoldChargePopup)
                GameObject.Destroy(m_GlobalGoldChargePopup);

            m_GlobalGoldChargePopup = GameObject.Instantiate(Resources.Load("UI/GlobalGoldChargePopup")) as GameObject;
            m_GlobalGoldChargePopup.transform.parent = GameObject.Find("UI Root").transform;
            m_GlobalGoldChargePopup.transform.localScale = Vector3.one;
            m_GlobalGoldChargePopup.transform.localPosition = Vector3.zero;
            m_GlobalGoldChargePopup.GetComponent<GlobalGoldChargePopup>().InitGlobalGoldChargPopup(this, m_NetManager);
        }
        else
        {
            GameObject.Destroy(m_GlobalGoldChargePopup);
            m_GlobalGoldChargePopup = null;
        }

    }

    /// <summary>
    /// Same create-or-destroy rule as OnGoldChargePopup, using the UI/GlobalStarChargePopup
    /// resource and its own component.
    /// </summary>
    public void OnStarChargePopup(bool bActive)
    {
        if (bActive)
        {
            if (null != m_GlobalStarChargePopup)
                GameObject.Destroy(m_GlobalStarChargePopup);

            m_GlobalStarChargePopup = GameObject.Instantiate(Resources.Load("UI/GlobalStarChargePopup")) as GameObject;
            m_GlobalStarChargePopup.transform.parent = GameObject.Find("UI Root").transform;
            m_GlobalStarChargePopup.transform.localScale = Vector3.one;
            m_GlobalStarChargePopup.transform.localPosition = Vector3.zero;
            m_GlobalStarChargePopup.GetComponent<GlobalStarChargePopup>().InitGlobalStarChargPopup(this, m_NetManager);
        }
        else
        {
            GameObject.Destroy(m_GlobalStarChargePopup);
            m_GlobalStarChargePopup = null;
        }

    }

    /// <summary>
    /// Creates the purchase manager on first use with whatever network manager is set at that
    /// moment. Later calls reuse it, so a network manager set afterwards is not passed to it. Each
    /// call then requests the purchase list for btPage.
    /// </summary>
    public void SendDirectPurchasePacket(byte btPage)
    {
        if (m_DirectPurchaseManager == null)
        {
            m_DirectPurchaseManager = new DirectPurchaseManager();
            m_DirectPurchaseManager.InitDirectPurchaseManager(m_NetManager);
        }
        m_DirectPurchaseManager.REQ_DIRECT_PURCHASE_LIST(btPage);
    }

    /// <summary>
    /// Maps m_LoadScene to a build scene name, starts an async load and yields until it finishes.
    /// The strings must match scene names in the build, and several differ from their enum names;
    /// for example, HitMain loads HitModeMainScene. PlaySettingScene, RankScene and unlisted scenes
    /// start no load and leave m_AsyncLoad as it was. In that case the coroutine yields the
    /// previous operation or, if there is none, null for one frame.
    /// </summary>
    IEnumerator OnLoadScene()
    {
        switch (m_LoadScene)
        {
            case GameScene.PressKeyScene:
                m_AsyncLoad = Application.LoadLevelAsync("PressKeyScene");
                break;
            case GameScene.LeagueSettingScene:
                m_AsyncLoad = Application.LoadLevelAsync("LeagueSettingScene");
                break;
            case GameScene.LeagueMainScene:
                m_AsyncLoad = Application.LoadLevelAsync("LeagueMainScene");
                break;
            case GameScene.TeamCreateScene:
                m_AsyncLoad = Application.LoadLevelAsync("TeamCreateScene");
                break;
            case GameScene.MainMenuScene:
                m_AsyncLoad = Application.LoadLevelAsync("MainMenuScene");
                // The stack is emptied as soon as the main menu load is requested, not when it
                // finishes, making the main menu the new root.
                m_GameSceneManager.ClearSceneStack();
                break;
            case GameScene.ShopScene:
                m_AsyncLoad = Application.LoadLevelAsync("ShopScene");
                break;
            case GameScene.TeamManagementScene:
                m_AsyncLoad = Application.LoadLevelAsync("TeamManagementScene");
                break;
            case GameScene.DisconnectScene:
                m_AsyncLoad = Application.LoadLevelAsync("DisconnectScene");
                break;
            case GameScene.LeagueMatchResultScene:
                m_AsyncLoad = Application.LoadLevelAsync("LeagueMatchResultScene");
                break;
            case GameScene.LeaguePlaySettingScene:
                m_AsyncLoad = Application.LoadLevelAsync("LeaguePlaySettingScene");
                break;
            case GameScene.LeagueTodayMatchScene:
                m_AsyncLoad = Application.LoadLevelAsync("LeagueTodayMatchScene");
                break;
            case GameScene.LeaguePennantRaceResult:
                m_AsyncLoad = Application.LoadLevelAsync("LeaguePennantRaceResult");
                break;
            case GameScene.PostseasonMainScene:
                m_AsyncLoad = Application.LoadLevelAsync("PostseasonMainScene");
                break;
            case GameScene.LeagueMonthResult:
                m_AsyncLoad = Application.LoadLevelAsync("LeagueMonthResult");
                break;
            case GameScene.PostSeasonResultScene:
                m_AsyncLoad = Application.LoadLevelAsync("PostSeasonResultScene");
                break;
            case GameScene.BattleMode_MainScene:
                m_AsyncLoad = Application.LoadLevelAsync("BattleModeMainScene");
                break;
            case GameScene.BattleMode_ResultScene:
                m_AsyncLoad = Application.LoadLevelAsync("BattleModeResultScene");
                break;
            case GameScene.OptionScene:
                m_AsyncLoad = Application.LoadLevelAsync("OptionScene");
                break;
            case GameScene.HitMain:
                m_AsyncLoad = Application.LoadLevelAsync("HitModeMainScene");
                break;
            case GameScene.ChallengeMainScene:
                m_AsyncLoad = Application.LoadLevelAsync("ChallengeMainScene");
                break;
            case GameScene.ChallengeResultScene:
                m_AsyncLoad = Application.LoadLevelAsync("ChallengeResultScene");
                break;
            case GameScene.PromotionSelectCharacter:
                m_AsyncLoad = Application.LoadLevelAsync("PromotionSelectSlotScene");
                break;
            case GameScene.PromotionCreateScene:
                m_AsyncLoad = Application.LoadLevelAsync("PromotionCreateScene");
                break;
            case GameScene.PromotionMainScene:
                m_AsyncLoad = Application.LoadLevelAsync("PromotionMainScene");
                break;
            case GameScene.PromotionResultScene:
                m_AsyncLoad = Application.LoadLevelAsync("PromotionResultScene");
                break;
            case GameScene.PromotionMatchInfoScene:
                m_AsyncLoad = Application.LoadLevelAsync("PromotionMatchInfo");
                break;
            case GameScene.PromotionInventoryScene:
                m_AsyncLoad = Application.LoadLevelAsync("PromotionInventoryScene");
                break;
            case GameScene.MailBoxScene:
                m_AsyncLoad = Application.LoadLevelAsync("MailBoxScene");
                break;
            case GameScene.MissionScene:
                m_AsyncLoad = Application.LoadLevelAsync("MissionScene");
                break;
            case GameScene.TeamManagementTutorial:
                m_AsyncLoad = Application.LoadLevelAsync("TeamManagementTutorialScene");
                break;
            case GameScene.PromotionLoadTest:
                m_AsyncLoad = Application.LoadLevelAsync("PromotionLoadTest");
                break;
            case GameScene.PlaySettingScene:
                break;
            case GameScene.RankScene:
                break;
            default:
                break;
        }

        yield return m_AsyncLoad;
    }
}
