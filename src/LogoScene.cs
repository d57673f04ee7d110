/*
 * Runs the startup screen as a per-frame state machine keyed by m_eLoginSequence: splash logos,
 * poster, SDK initialisation, asset patching, local data load, account login, server connection
 * and user data download, ending with a scene push. Update calls UpdateSequence each frame, and
 * each state's handler does its one-time work on its first frame and polls on later frames. Some
 * transitions come from outside the frame loop: OnHiveMessageRecv reacts to SDK results, and
 * OnConnectServer and OnReceiveServerMessage react to the network manager, which Initialize
 * registers this object with. Received packets are read field by field into the shared game data
 * storage in a fixed order that the stream layout requires.
 */
using System;

using UnityEngine;


/// <summary>
/// 로고 입니다
/// </summary>
public class LogoScene : MonoBehaviourExtend, INetwork {
	/// <summary>
	/// Seconds each timed logo stays on screen. The first splash, the second logo and the gong
	/// stage each wait this long, 2.5 s, before advancing.
	/// </summary>
	private const float m_cfLogoSceneOutTime = 2.5f;

	/// <summary>
	/// Gong logo object. It is shown and animated in the Gong state and shrunk to zero scale when
	/// the poster appears.
	/// </summary>
	[SerializeField] private GameObject LOGO_CYROTRO = null;
	[SerializeField] private AudioSource LOGO_CYROTRO_Sound = null;
	/// <summary>
	/// Main poster sprite. It is disabled in Initialize and in the Gong state, and enabled only by
	/// UpdateMainPoster.
	/// </summary>
	[SerializeField] private UISprite uiSprMainPoster = null;
	/// <summary>
	/// Logo shown by the DraterelLogo state.
	/// </summary>
	[SerializeField] private GameObject LOGO_RALRATIA = null;
	[SerializeField] private GameObject uiCopyRight = null;
	[SerializeField] private GameObject uiStatusBar = null;
	[SerializeField] private GameObject uiVersionName = null;
	/// <summary>
	/// First splash image. It is shown only when the GoogleLogo state is chosen in Initialize and
	/// hidden once that state's 2.5 s have elapsed.
	/// </summary>
	[SerializeField] private GameObject Google_Splash_Final_SPR = null;
	/// <summary>
	/// Download panel. It is made visible by DownLoadStart and hidden by PatchDownLoad when the
	/// download completes.
	/// </summary>
	[SerializeField] private GameObject PatchGroup = null;
	[SerializeField] private UIProgressBar PatchProgress = null;
	[SerializeField] private UILabel PatchName = null;
	[SerializeField] private UILabel PatchState = null;

	// 패치상태
	private PatchSequence m_CurDownLoadSeq;

	/// <summary>
	/// Found by name in Initialize. Almost every step after that reads the game data storage
	/// through it, so the LevelManager object must exist in the scene.
	/// </summary>
	private s_LevelManager	LEVEL_MANAGER	= null;
	private s_NetManager	NETMANAGER		= null;
	/// <summary>
	/// Patch downloader found on the PatchManager object. PatchCheck and PatchDownLoad poll its
	/// IsStart, IsComplete and progress every frame while patching.
	/// </summary>
	private AssetPatchDownloader m_AssetPatchDownloader	= null;

	// 로그인 시컨스 어싱크를 확보하기위한 플래그
	private bool[] m_bLoginSequenceProcess = new bool[16];

	/// <summary>
	/// Set to false here and not changed by the code shown.
	/// </summary>
	bool m_bRalratiaAccountUpdateNeed = false; // 계정 업데이터 체크.

	// 다음 씬
	private GameScene m_NextScene = GameScene.TeamCreateScene;
	// 패킷 기다리는지
	private bool m_bWaitServer = true;
	
	/// <summary>
	/// Set to false here and not changed by the code shown.
	/// </summary>
	private bool m_bLogoEnd = false;

	// 로고 타이머.
	private CustomTimer m_LogoSceneTimer = null;
	/// <summary>
	/// Current state. SetLoginSequence changes it and logs the change, but UpdateGoogleLogo and
	/// Initialize assign it directly, which skips the log.
	/// </summary>
	public E_LogoSequence m_eLoginSequence = E_LogoSequence.GoogleLogo;

	// 초기화가 되면 true, 인트로 스킵하면 바로 true
	private bool m_bInit = false;

	// ----------------------------
	// Hive 변수 구간
	// ----------------------------
	private UILabel UI_LoginStatus = null;
	/// <summary>
	/// Seconds spent in the GoogleLogo state. The value accumulates from zero and is never reset,
	/// so that state runs once per scene instance.
	/// </summary>
	private float m_fGoogleLogoTime = 0.0f;
	/// <summary>
	/// Login buttons found by name in Initialize. They start hidden, UpdateHiveButton shows them,
	/// and they are hidden again whenever the flow moves on to ConnectServer.
	/// </summary>
	private GameObject UI_HiveLoginButton = null;
	private GameObject UI_GuestLoginButton = null;

	/// <summary>
	/// Number of player cards with an ID above 90000000 counted in N_GAME_PLAYINFO. Each
	/// E_PROMOTION_BUILD_CARDINFO packet decrements it, and the scene reaches End when it returns
	/// to zero. It is only set by its initialiser, so the count covers the whole scene instance.
	/// </summary>
	private int m_FixedCardCount = 0;
#region VirtualFunctions

	//////////////////////////////////////////////////////////////////////////
	void Awake() {
	}

	//////////////////////////////////////////////////////////////////////////
	public override int GetClassType() {
		// Type identifier for this manager, always 0 here.
		return 0;
	}


	//////////////////////////////////////////////////////////////////////////
	void Start () {

		// Keeps the device screen awake during logos, patch download and login.
		Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
		// Registers this object to receive SDK callbacks before Initialize runs. OnHiveMessageRecv
		// then gets the results of the Initialize and AutoLogin calls made later by the state
		// handlers.
		HiveModuleDelegate.SetHiveMessageMono(this);

		Initialize();
	}
	
	//////////////////////////////////////////////////////////////////////////
	public override void OnHiveMessageRecv(C2SModule.Api api)
	{
		// Handles only two SDK results; any other api value is ignored. Initialize finishing is
		// the only way out of the HiveInit state, because UpdateHiveInit never changes the state
		// itself.
		switch (api)
		{
		case C2SModule.Api.Initialize:
			SetLoginSequence(E_LogoSequence.PatchCheck);
			break;
		case C2SModule.Api.AutoLogin:
			// After an auto-login attempt, a completed login goes straight to the server
			// connection and hides the manual login buttons. Otherwise the flow falls back to the
			// button screen.
			if (HiveModuleDelegate.isLoginComplete)
			{
				SetLoginSequence(E_LogoSequence.ConnectServer);
				UI_HiveLoginButton.SetActive(false);
				UI_GuestLoginButton.SetActive(false);
			}
			else
			{
				SetLoginSequence(E_LogoSequence.HiveButton);
			}
			break;
		}
	}

	public override bool OnBackButton()
	{
		// Searches by instance name for an open OK/Cancel popup. If one is found and active it is
		// destroyed, so a back press closes the popup. The method returns false on both paths.
		GameObject obj = GameObject.Find("CommonOKCancel(Clone)");
		if (obj!= null && obj.activeSelf == true)
		{
			Destroy(obj);
			return false;
		}

		return false;
	}

#endregion VirtualFunctions

	/////////////////////////////////////////////////////////////////////////
	private void Initialize() {
		// The timer is only used as a seconds counter. The logo states reset and advance its Time
		// field by hand.
		m_LogoSceneTimer = new CustomTimer();

		m_LogoSceneTimer.Time   = 0.0f;
		m_LogoSceneTimer.Active = true;

		GameObject pLvManagerObj = GameObject.Find("LevelManager");
		if(pLvManagerObj) {
			LEVEL_MANAGER = pLvManagerObj.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.LogoScene);
		}

		GameObject pNetManager = GameObject.Find("NetManager");
		if(pNetManager) {
			NETMANAGER = pNetManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface	(this);
			NETMANAGER.SetDataManager(LEVEL_MANAGER);
			// Drops any connection left from an earlier session, so the later ConnectServer state
			// always starts a fresh connection.
			NETMANAGER.Disconnect();
			LEVEL_MANAGER.SetNetManager(NETMANAGER);
		}

		// Publishes this scene and the level manager globally, so other code reaches the current
		// manager through GlobalData.
		GlobalData.SetGameManager(this);
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		m_AssetPatchDownloader = GameObject.Find("PatchManager").GetComponent<AssetPatchDownloader>();
		// Clears downloader state from any earlier run, so IsStart reads false when PatchCheck
		// first polls it.
		m_AssetPatchDownloader.ResetDownload();

		//AssetBundle  초기화
		AssetBundleManager.SetDone(false);
		AssetBundleManager.Reset();
		
		if (!GlobalData.GetAssetPatchManager().isPatchEditorTest())
		{
			if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
			{
				AssetBundleManager.SetDone(true);
			}
		}

       // Frees memory held by the previous scene before the startup visuals load: a managed
       // collection, then in-game bundles, then unused assets.
       GC.Collect();
       AssetBundleManager.UnLoadInGameUsingBundle();
       Resources.UnloadUnusedAssets();

		// DeactiveObject
		LOGO_CYROTRO.SetActive(false);

		uiSprMainPoster.enabled = false;

		UI_LoginStatus = GameObject.Find("Label_LoginState").GetComponent<UILabel>();

		LOGO_RALRATIA.SetActive(false);

		Google_Splash_Final_SPR.SetActive(false);

		UI_HiveLoginButton = GameObject.Find("Button_Hive");
		UI_GuestLoginButton = GameObject.Find("Button_Guest");

		UI_HiveLoginButton.SetActive(false);
		UI_GuestLoginButton.SetActive(false);

		uiCopyRight.SetActive(false);
		uiStatusBar.SetActive(false);
		uiVersionName.SetActive(false);

        PatchGroup.SetActive(false);

        if (BGMManager.Instance != null)
            BGMManager.Instance.StopBGM();
		// Chooses the start state from the login flag before ResetPersonalInfo below clears it. A
		// player who was already logged in, for example after returning to this scene, skips the
		// splash, logo and gong and starts at the poster. Everyone else, including a missing
		// profile, starts at the first splash.
		if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo != null)
		{
			if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_bLogined)
			{
				SetLoginSequence(E_LogoSequence.MainPoster);
			}
			else
			{
				m_eLoginSequence = E_LogoSequence.GoogleLogo;
				Google_Splash_Final_SPR.SetActive(true);
            }
        }
		else
		{
			m_eLoginSequence = E_LogoSequence.GoogleLogo;
			Google_Splash_Final_SPR.SetActive(true);
        }

		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData != null)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.Init();
		}
		if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo != null)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.ResetPersonalInfo();
		}
        
        //서버 리센드 체커 
		if (LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker != null)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker = null;
			LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker = new ServerResendChecker();
			LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker.Initialize();
        }
		LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Package = false;
        LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Store = false;
        //GameUI 관련 초기화 (강제종료하고 다시 시작할 경우 창 폭파 차단용)
		if (GameUI.IsActive_GamePausePopup())
			GameUI.s_IsActive_GamePausePopup = false;
        
        //프로모션 정보 초기화 
		LEVEL_MANAGER.m_GameDataStorage.ResetPromotionInfo();

		// Clears every per-state first-frame flag. This is the only place they are reset, so each
		// state's entry work runs at most once per scene instance.
		ResetSequence();
		
		UpdateStatusText(string.Empty);

		// Set last, so Update cannot run a state handler before every reference above has been
		// resolved.
		m_bInit = true;
	}


	// Update is called once per frame
	void Update() {
		if (m_bInit == true)
		{
            UpdateSequence();
		}
	}

	//
	public void PlaySound(){
		// The sound object name is set only in the Gong state. The object is looked up by name and
		// played if found.
		String szName = "";
		switch(m_eLoginSequence){
		case E_LogoSequence.Gong:szName = "Logo";	break;		//공소리
		}

        GameObject PlayObj = GameObject.Find(szName);

        if (PlayObj != null)
            PlayObj.audio.Play();
	}

	//
	public void DownLoadStart(){
		// Switches to per-frame download polling, shows the progress panel and starts the
		// downloader's patch download.
		SetLoginSequence(E_LogoSequence.PatchDownLoading);
		PatchGroup.SetActive (true);

		m_AssetPatchDownloader.DownloadPatchStart();
	}
    
    //
    public void Button_PopupOK_ServerDataDownload() {
		// Closes the confirmation popup, then starts the patch download. DownLoadStart repeats the
		// state change and the download start, and also shows the progress panel.
		GameUI.ActiveOKPopup(false, "", null, "", 40, "");

		SetLoginSequence(E_LogoSequence.PatchDownLoading);
		m_AssetPatchDownloader.DownloadPatchStart();

		DownLoadStart();

        return;
    }
        
    //
	private void UpdateSequence() {
        // Reads the current state's flag before setting it, so Process is false only on the first
        // frame spent in a state and true on every later frame. A handler that changes state on
        // its first frame leaves the new state's flag untouched, and the new state does its entry
        // work on the next frame.
        bool Process = m_bLoginSequenceProcess[(int)m_eLoginSequence];
	
		m_bLoginSequenceProcess[(int)m_eLoginSequence] = true;
		
		switch (m_eLoginSequence)
		{
		
          // GoogleLogo and PatchDownLoading ignore the flag and run the same code every frame.
          case E_LogoSequence.GoogleLogo: UpdateGoogleLogo(); break;
          case E_LogoSequence.DraterelLogo: UpdateRalratiaLogo(Process); break;
		case E_LogoSequence.Gong: UpdateGong(Process); break;
		case E_LogoSequence.HiveInit: UpdateHiveInit(Process); break;
          case E_LogoSequence.MainPoster: UpdateMainPoster(Process); break;
		case E_LogoSequence.PatchCheck: UpdatePatchCheck(Process); break;
		case E_LogoSequence.PatchDownLoading: UpdatePatchDownloading(Process); break;
           case E_LogoSequence.LoadLocalData: UpdateLoadLocalData(Process); break;
           case E_LogoSequence.HiveLogin: UpdateHiveLogin(Process); break;
 	    case E_LogoSequence.HiveButton: UpdateHiveButton(Process); break;
		case E_LogoSequence.ConnectServer: UpdateConnectServer(Process); break;
		case E_LogoSequence.Login: UpdateLogin(Process); break;
	    case E_LogoSequence.UserInfo: UpdateUserInfo(Process); break;
		case E_LogoSequence.UserInfoLoading: UpdateUserInfoLoading(Process); break;
		case E_LogoSequence.End: UpdateEnd(Process); break;
		}
    }

	private void UpdateHiveInit(bool bProcess)
	{
		if (bProcess == false)
		{
			// Starts SDK initialisation once. The state does not advance here; the Initialize
			// callback in OnHiveMessageRecv moves it to PatchCheck.
			HiveModuleDelegate.Initialize();
			UpdateStatusText("HIVE 초기화중");
		}
	}

	//////////////////////////////////////////////////////////////////////////
    void UpdateEnd(bool bProcess) {
		// The scene push happens only on the first frame of End. Later frames clear the status
		// text. With preloading done, the chosen next scene is pushed; otherwise the preloading
		// scene is pushed first, with true as the second argument.
		if (true == bProcess) {
			UpdateStatusText(string.Empty);
		} else {
			if ( GlobalData.g_PreLoading == true )
                LEVEL_MANAGER.PushScene(m_NextScene, false);
			else
				LEVEL_MANAGER.PushScene ( GameScene.PreLoadingScene, true );
		}
    }

	//////////////////////////////////////////////////////////////////////////
	void UpdateUserInfoLoading(bool bProcess) {
		// The states from here through ConnectServer only set status text on entry. Their exits
		// are driven by network callbacks: OnConnectServer leads to Login, and the received
		// packets lead to UserInfo, UserInfoLoading and End.
		if(!bProcess) {
			UpdateStatusText("유저 정보 로딩 중");
		}
	}

	//////////////////////////////////////////////////////////////////////////
	void UpdateUserInfo(bool bProcess) {
		if(!bProcess) {
			UpdateStatusText("유저 정보 요청 중");
		}
	}
	
	//////////////////////////////////////////////////////////////////////////
	void UpdateLogin(bool bProcess) {
		if(!bProcess) {
			UpdateStatusText("로그인 요청 중");
		}
	}

	//////////////////////////////////////////////////////////////////////////
	void UpdateConnectServer(bool bProcess) {
		if(!bProcess) {
			UpdateStatusText("서버 접속 중");
			// A failed connection attempt goes straight to the error scene as a disconnect. A
			// successful one waits for OnConnectServer, which sends the login request.
			if(!NETMANAGER.ConnectServer()) {
				LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.eDT_DISCONNECT);
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////
	void UpdateLoadLocalData(bool bProcess) {
		if(!bProcess) {
			UpdateStatusText("게임 데이터 초기화 중");
			// Loads local data on the first frame. The next frame chooses the login path: without
			// a completed SDK login it goes to HiveLogin, otherwise it hides the buttons and
			// connects to the server.
			LEVEL_MANAGER.LoadData();
		} else {
            if (HiveModuleDelegate.isLoginComplete == false)
            {
                    SetLoginSequence(E_LogoSequence.HiveLogin);
            }
            else
            {
                SetLoginSequence(E_LogoSequence.ConnectServer);
                UI_HiveLoginButton.SetActive(false);
                UI_GuestLoginButton.SetActive(false);
            }
		}
    }

    //
    void UpdateHiveLogin(bool bProcess) {
		if (!bProcess)
		{
			// Auto-login is attempted once, on entry, when it is available. Its result arrives
			// through OnHiveMessageRecv as AutoLogin.
			if (HiveModuleDelegate.isAbleAutoLogin)
			{
				UpdateStatusText("HIVE 연결중");
				HiveModuleDelegate.AutoLogin();
			}
		}
		else
		{
			// On later frames, when auto-login is not available, the player is prompted and the
			// buttons are shown. While auto-login is available this state just waits for the
			// callback.
			if (!HiveModuleDelegate.isAbleAutoLogin)
			{
				UpdateStatusText("로그인을 해주세요");
				SetLoginSequence(E_LogoSequence.HiveButton);
			}
		}
    }

	//
	void UpdateHiveButton(bool bProcess) {
	    if(!bProcess) {
				// An unauthorised device gets both the main and guest buttons. An authorised one
				// gets only the main login button.
				if (!HiveModuleDelegate.isAuthorized)
                {
                    UI_HiveLoginButton.SetActive(true);
                    UI_GuestLoginButton.SetActive(true);
				}
				else
                {
                    UI_HiveLoginButton.SetActive(true);
                    UI_GuestLoginButton.SetActive(false);
                }
		}
	}
    
    //
    void UpdatePatchDownloading(bool bProcess) {
        // Polls the downloader every frame; the state only ends when PatchDownLoad sees
        // completion.
        PatchDownLoad();
    }

    //
    void UpdatePatchCheck(bool bProcess) {
		if(!bProcess) {
			UpdateStatusText("업데이트 체크중");

			// Resets the shared logo timer on entry to patch checking.
			m_LogoSceneTimer.Time   = 0.0f;
			
			// If a download is already running, entry does nothing and later frames poll it. If
			// none is running, bundles already marked done skip patching; otherwise the
			// downloader's check and download is started.
			if(!m_AssetPatchDownloader.IsStart())
			{
				if(AssetBundleManager.IsDone())
				{
					SetLoginSequence(E_LogoSequence.LoadLocalData);
				}
				else
				{
					m_AssetPatchDownloader.DownloadStart();
				}
			}
        }
        else
        {
			// Later frames poll progress and completion until PatchDownLoad switches to
			// LoadLocalData.
			PatchDownLoad ();
		}
    }

    //
    void UpdateGoogleLogo()
    {
		// Accumulates frame time with no first-frame branch. At 60 fps, about 150 frames pass
		// before the 2.5 s limit is reached and the splash is hidden.
		m_fGoogleLogoTime = m_fGoogleLogoTime + Time.deltaTime;

		if(m_fGoogleLogoTime >= m_cfLogoSceneOutTime)
		{
			Google_Splash_Final_SPR.SetActive(false);
			// Assigned directly, bypassing SetLoginSequence, so this one transition is not logged.
			m_eLoginSequence = E_LogoSequence.DraterelLogo;
		}
    }

	//////////////////////////////////////////////////////////////////////////
    void UpdateRalratiaLogo(bool bProcess) {
       // Entry shows the logo and resets the timer. Later frames add frame time and move to Gong
       // once it is strictly greater than 2.5 s.
       if(!bProcess) {
           LOGO_RALRATIA.SetActive(true);
           m_LogoSceneTimer.Time = 0.0f;
       }
       else {
			m_LogoSceneTimer.Time   += Time.deltaTime;

			if(m_LogoSceneTimer.Time > m_cfLogoSceneOutTime) {
	                   SetLoginSequence(E_LogoSequence.Gong);
			}
       }
    }

	//////////////////////////////////////////////////////////////////////////
	void UpdateGong(bool bProcess) {
       if(!bProcess) {
           // 공이미지 화면에 보임.
           LOGO_CYROTRO.SetActive(true);
           // Plays the gong logo's animation and sound together on entry and restarts the timer
           // for the 2.5 s wait before the poster.
           LOGO_CYROTRO.GetComponent<Animation>().Play();
           LOGO_CYROTRO_Sound.Play();
           uiSprMainPoster.enabled = false;
           m_LogoSceneTimer.Time = 0.0f;
       }
       else {
			m_LogoSceneTimer.Time   += Time.deltaTime;

			if(m_LogoSceneTimer.Time > m_cfLogoSceneOutTime) {
				SetLoginSequence(E_LogoSequence.MainPoster);
			}
		 }
    }

	//
	void UpdateMainPoster(bool bProcess) {
		if(!bProcess) {
			// 포스터 이미지가 화면에 보임.
			LOGO_CYROTRO.transform.localScale = Vector3.zero;

			uiSprMainPoster.enabled = true;
			uiCopyRight.SetActive(true);
			uiStatusBar.SetActive(true);
			uiVersionName.SetActive(true);
			// The version text comes from the SDK delegate. The state then advances to HiveInit on
			// this same entry frame, so MainPoster lasts one frame.
			uiVersionName.GetComponent<UILabel>().text = "version " + HiveModuleDelegate.getVersion();

			SetLoginSequence(E_LogoSequence.HiveInit);
		}
    }


	//
	void UpdateStatusText(string strStatus) {
		// Writes to the label found by name in Initialize, so this must not be called before
		// Initialize.
		UI_LoginStatus.text = strStatus;

	}

	//////////////////////////////////////////////////////////////////////////
	public void OnConnectServer() {
		// Called by the network manager once the connection is made. It sends the login request
		// and moves to the Login state.
		_REQ_LOGIN();
	}

	//////////////////////////////////////////////////////////////////////////
	public void OnDisconnectServer() {
	}

	//////////////////////////////////////////////////////////////////////////
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) {
		switch (pType)
		{
		////////////////////////////////////////////////////////////////
		case PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN:
		{
			// The first byte is the login result. Each case reads exactly the fields the server
			// sends for that result and in that order, so the cases are not interchangeable.
			byte btLoginResult = NETMANAGER.Read.ReadByte();
			switch (btLoginResult)
			{
			case 0:
			{
				// Result 0 reads the profile, then payment and tutorial fields, sets up the user
				// DB and requests base info. This sequence continues the login toward the main
				// menu.
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = NETMANAGER.Read.ReadUInt16();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName = NETMANAGER.Read.ReadString();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginMonth = NETMANAGER.Read.ReadByte(); // 달 Cumulative
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginCount = NETMANAGER.Read.ReadByte();

				GlobalData.g_btFirstPaymentMonth = NETMANAGER.Read.ReadByte(); // 달 Cumulative
				// Read as an OLE Automation date. The gap stored below is that date minus the
				// local time now, as a TimeSpan.
				double gapDay = NETMANAGER.Read.ReadDouble();
				
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint = NETMANAGER.Read.ReadInt32();
				
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = NETMANAGER.Read.ReadByte();
				

				System.DateTime ChingGB = System.DateTime.FromOADate(gapDay);
				System.DateTime tem	= System.DateTime.Now;
				GlobalData.g_FirstPaymentGapTime = ChingGB-tem;

				// A month byte above 12 is replaced by the month of now plus the gap, which is the
				// month of the server date itself. For example, 13 with a server date in March
				// becomes 3.
				if(GlobalData.g_btFirstPaymentMonth > 12)
				{
					System.DateTime temDay =  System.DateTime.Now + GlobalData.g_FirstPaymentGapTime;
					GlobalData.g_btFirstPaymentMonth = (byte)(temDay.Month);
				}

				LEVEL_MANAGER.m_GameDataStorage.InitializeUserDB(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
					
				_REQ_GAME_BASEINFO();
			} break;

			case 1:
			{
				// Result 1 ends the sequence at once with team creation as the next scene. It
				// reads only the profile fields, without the payment or tutorial fields that
				// result 0 reads.
				SetLoginSequence(E_LogoSequence.End);

				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = NETMANAGER.Read.ReadUInt16();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName = NETMANAGER.Read.ReadString();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginMonth = NETMANAGER.Read.ReadByte(); // 달 Cumulative
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginCount = NETMANAGER.Read.ReadByte();

				LEVEL_MANAGER.m_GameDataStorage.InitializeUserDB(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);

				m_NextScene = GameScene.TeamCreateScene;
				m_bWaitServer = false;
			} break;

			case 2:
			{
				// Result 2 reads no fields and goes to team creation.
				SetLoginSequence(E_LogoSequence.End);
				m_NextScene = GameScene.TeamCreateScene;

				m_bWaitServer = false;
			} break;

			case 3:
			{
				// Result 3 ends the sequence, hides the loading UI, shows a popup whose OK calls
				// OnBack on the level manager, and disconnects.
				SetLoginSequence(E_LogoSequence.End);
				GameUI.ActiveLoadingUI(false, string.Empty);
				GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220790), LEVEL_MANAGER, "OnBack", 30, "");
				NETMANAGER.Disconnect();
			} break;

			case 7:
			{
				// Result 7 sends the player to the error scene with the maintenance type. Any
				// other value is only logged.
				LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.eDP_MAINTENANCE);
			} break;

			default: { Debug.LogError("Network: DB Error!!"); }		break;
			}
		} break;
		// 유저 정보 로드 완료 프로토콜.
		case PROTOCAL_TYPE.A_GAME_BASEINFO:
		{
			// 팀 정보 로딩 완료.
			SetLoginSequence(E_LogoSequence.UserInfoLoading);

			// The last team ID byte is turned into a team UID. The team fields that follow are
			// read only when the UID is above zero, so for a player with no team the packet ends
			// after this byte and the player is routed to team creation.
			byte btLastTeamID = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)btLastTeamID, false);
			if(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID > 0) // 팀 UID가 0이면 팀이 없는 것으로 간주
			{
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName = NETMANAGER.Read.ReadString();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nEmblemUID = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btEmblemLevel = NETMANAGER.Read.ReadByte();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = NETMANAGER.Read.ReadInt32();
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher = NETMANAGER.Read.ReadInt32();
			}
			else
			{
				// 팀 생성 씬으로
				m_bWaitServer = false;
				m_NextScene = GameScene.TeamCreateScene;
			}
		} break;

		case PROTOCAL_TYPE.N_GAME_PLAYINFO:
		{
			// Clears the card, item and mission managers before loading, so this packet fully
			// replaces their contents.
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();
			LEVEL_MANAGER.m_MyItemManager.Clear();
			
            //MissionManager
            LEVEL_MANAGER.m_MissionManager.ClearAllMissionData();
            
			// 선수카드 정보
			byte count = NETMANAGER.Read.ReadByte();

			BPlayerCardTBL TBL = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
			for ( int i = 0; i < count; i++ )
			{
				byte teamGroup	= NETMANAGER.Read.ReadByte();
				int uniqueID	= NETMANAGER.Read.ReadInt32();
				int cardID		= NETMANAGER.Read.ReadInt32();

				byte rare		= NETMANAGER.Read.ReadByte();	// 참고사항
				byte grade		= NETMANAGER.Read.ReadByte();
				byte upgrade	= NETMANAGER.Read.ReadByte();
				
				byte rt			= NETMANAGER.Read.ReadByte();
				byte equip		= NETMANAGER.Read.ReadByte();
				byte lineUp		= NETMANAGER.Read.ReadByte();
				float exp		= NETMANAGER.Read.ReadFloat();
				byte originRare	= NETMANAGER.Read.ReadByte();
				byte btExtra	= NETMANAGER.Read.ReadByte();

                // Each card carries up to 11 pattern values, indexed by UID. Entries start at zero
                // and a UID of 11 or more is read but dropped. For example, UID 3 with value 5
                // sets lstPattern[3] to 5.
                byte patternCount = NETMANAGER.Read.ReadByte();
                int[] lstPattern = new int[11];
                for ( int j = 0; j < 11; j++ ) lstPattern[j] = 0;
				for ( int j = 0; j < patternCount; j++ )
				{
					byte patternUID = NETMANAGER.Read.ReadByte();
					byte patternValue = NETMANAGER.Read.ReadByte();

					if(patternUID < lstPattern.Length)
						lstPattern[patternUID] = patternValue;
				}
				// Card IDs above 90000000 are counted here. The same offset appears in
				// E_PROMOTION_BUILD_CARDINFO, where the card ID is 90000000 plus the slot.
				if(90000000 < cardID)
				{
					++m_FixedCardCount;
				}

				BPlayerCard info = null;
				uint PlayerUID = 0;
				// A card missing from the card table has its fields read but no card is created,
				// so the stream stays aligned.
				if(TBL.FindFromTBL((uint)cardID, out info))
				{
					PlayerUID = info.m_PlayerUID;

					uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(teamGroup, uniqueID, cardID, rare, grade, upgrade, rt, equip, exp, originRare, PlayerUID, teamUID, lstPattern, (int)btExtra, lineUp);
				}

				lstPattern = null;
            }

			ushort nSkillSlotCount = NETMANAGER.Read.ReadUInt16();
			
			Debug.Log(string.Format ( "wSkillSlotCount ({0})", nSkillSlotCount ));
			
			for( int i = 0; i < nSkillSlotCount; ++i )
			{
				int nPlayerCardUniqueID				= NETMANAGER.Read.ReadInt32();
				byte btSkillSlotIndex				= NETMANAGER.Read.ReadByte();
				int nSkillUID						= NETMANAGER.Read.ReadInt32();
				
				Debug.Log ( string.Format ( "SKILL : nPlayerCardUniqueID ({0}) / btSkillSlotIndex ({1}) / nSkillUID ({2})", nPlayerCardUniqueID, btSkillSlotIndex, nSkillUID ));				
				PlayerCard playerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID( (uint)nPlayerCardUniqueID );
				if( null != playerCard )
				{
					// The received slot index is reduced by one before being passed, so slot 1 is
					// passed as 0. Skills for unknown card UIDs are skipped.
					playerCard.GetSkillManager().InitSkill(btSkillSlotIndex - 1, nSkillUID );
				}
			}
			
            //셋팅(슬롯인덱스)
            //----------------------------------------------------------
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();
            //----------------------------------------------------------
            
            //선수 슬롯 채우기
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.MakeEmptySlotLineUp();
 		
			// 선수 팀 적용
			if(m_FixedCardCount == 0 && LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck > 0)
			{
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck, false);
			}

			// 아이템 정보
			byte item_count = NETMANAGER.Read.ReadByte();
			
			BItemTBL TBL_ITEM = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			for ( int i = 0; i < item_count; i++ )
			{
				int nUseTable		= NETMANAGER.Read.ReadInt32();
				int nGameItemID		= NETMANAGER.Read.ReadInt32();
				byte btCategory1	= NETMANAGER.Read.ReadByte();
				double dtEndTime	= NETMANAGER.Read.ReadDouble();
				byte btCount		= NETMANAGER.Read.ReadByte();
				int nIndex			= NETMANAGER.Read.ReadInt32();

				ItemInfo _ItemInfo = null;
				// Items missing from the item table are read but not added.
				if(TBL_ITEM.FindFromTBL((uint)nGameItemID, out _ItemInfo))
				{
					LEVEL_MANAGER.m_MyItemManager.AddInventoryItem( nUseTable, nGameItemID, btCategory1, dtEndTime, btCount, nIndex );
				}
			}
			
			///MissionManager
			uint[] MissionIDS = new uint[6];
			// Up to 6 missions with 5 state values each are kept.
			byte[][] MissionState = new byte[6][];
			for(int i=0; i<6; ++i)
				MissionState[i] = new byte[5];

			int daily_get_count = NETMANAGER.Read.ReadByte();
			int daily_mission_count = Math.Min(daily_get_count, MissionIDS.Length);
			int DailyWeakCount = 0;
			int WeeklyWeakCount = 0;
			
			// Every received mission ID is read to keep the stream aligned, but only the first 6
			// are stored. Type 2 missions count as daily and type 3 as weekly.
			for(int i =0; i<daily_get_count; ++i)
			{
				uint nMissionID = NETMANAGER.Read.ReadUInt32();
				if(i >= MissionIDS.Length)
					continue;
				MissionIDS[i] = nMissionID;
				CDailyMission TempMission = null;
				
				if(LEVEL_MANAGER.m_MissionManager.GetDailyMissionTBL().GetDailyMission(MissionIDS[i], out TempMission))
				{
					if(TempMission.m_MissionInfo.m_MissionType == 2)
					{
						DailyWeakCount ++; // 카운트 체크용.
					}
					else if(TempMission.m_MissionInfo.m_MissionType == 3)
						WeeklyWeakCount ++; // 카운트 체크용.
				}
			}

			int daily_save_count = NETMANAGER.Read.ReadByte();
			for(int i=0; i<daily_save_count; ++i)
			{
				uint MissionID = NETMANAGER.Read.ReadUInt32();
				byte MissionIdx = NETMANAGER.Read.ReadByte();	//인덱스
				byte MissionVal = NETMANAGER.Read.ReadByte();	//값

				// Each saved value is matched to a stored mission by ID. An index of 5 or more is
				// dropped, and values for IDs not in the first 6 are discarded.
				for(int j=0; j<daily_mission_count; ++j)
				{
					if(MissionIDS[j] == MissionID)
					{
						CDailyMission TempMission = null;
						if(LEVEL_MANAGER.m_MissionManager.GetDailyMissionTBL().GetDailyMission(MissionID, out TempMission))
						{
								if(MissionIdx < MissionState[j].Length)
									MissionState[j][MissionIdx] = MissionVal;
								break;
						}	
					}
				}
			}

			for(int j=0; j<daily_mission_count; ++j)
			{
				LEVEL_MANAGER.m_MissionManager.SetDailyMission((uint)j, MissionIDS[j], MissionState[j]);
			}
			
			// 미션이 하나라도 없으면 서버에 하나씩 요청.
			if(DailyWeakCount == 0)
			{
				LEVEL_MANAGER.m_MissionManager._REQ_MISSION_DAILY();
			}
			if(WeeklyWeakCount == 0)
			{
				LEVEL_MANAGER.m_MissionManager._REQ_MISSION_WEEKLY();
			}

			// 튜토리얼 락 풀기
			// 일일, 주간 미션이 서버한테 데이터를 받아야만 들어갈 수 있다.
			if(DailyWeakCount != 0 && WeeklyWeakCount != 0)
			{
				GlobalData.m_bTutorialCheckLock = true;
			}

			// 내 팀 레이팅 계산
			LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();

		} break;

		case PROTOCAL_TYPE.N_LEAGUE_PLAYER_RECORD:
		{
			// 선수 레코드 정보.
			ushort nRecordSlotCount = NETMANAGER.Read.ReadUInt16();

			// Record entries with an index of 35 or more, or for an unknown card, are skipped
			// after their bytes are read, so later entries stay aligned.
			for ( UInt16 i = 0; i < nRecordSlotCount; i++ )
			{
				uint uiUniqueID		= NETMANAGER.Read.ReadUInt32();
				byte Index		= NETMANAGER.Read.ReadByte();
				short Value		= NETMANAGER.Read.ReadInt16();
				if(Index >= 35)
				{
					continue;
				}
				PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(uiUniqueID);
				if(null == pCard)
				{
					Debug.LogError("ERROR : N_GAME_PLAYINFO() not find player : " + uiUniqueID);
					continue;
				}
				pCard.SetTotalRecordValue((PLAYERCARD_RECORD)Index, Value);
			}

			// 시즌레코드 계산
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyTeamRecord(E_RECORD_CALC_TYPE.eRCT_SEASON);

			// Records complete the normal login with the main menu as the next scene. The scene
			// ends here only if no counted cards are waiting for their E_PROMOTION_BUILD_CARDINFO
			// packets.
			m_bWaitServer = false;
			m_NextScene = GameScene.MainMenuScene;

			if(m_FixedCardCount == 0)
			{
				SetLoginSequence(E_LogoSequence.End);
			}
		} break;

		case PROTOCAL_TYPE.E_PROMOTION_BUILD_CARDINFO:
		{
			int slot = NETMANAGER.Read.ReadByte();
			string szName = NETMANAGER.Read.ReadString();
			int position = NETMANAGER.Read.ReadByte();
			int hand = NETMANAGER.Read.ReadByte();
			int backnumber = NETMANAGER.Read.ReadByte();
			int body = NETMANAGER.Read.ReadInt32();
			int shirt = NETMANAGER.Read.ReadByte();
			int pants = NETMANAGER.Read.ReadByte();
			byte race = NETMANAGER.Read.ReadByte();
			int motionUID = NETMANAGER.Read.ReadInt32();
			int exPart = NETMANAGER.Read.ReadInt32();

			// The card ID for a slot is 90000000 plus the slot, so slot 2 gives 90000002. The same
			// value is used below as the built card's UID and to find the card in the team.
			int cardIDTemp = 90000000 + slot;

			PromotionCharacterData pcData = new PromotionCharacterData();
			
			//--------------------------------------------------------------
			// 파츠 
			//--------------------------------------------------------------
			int partsCount = NETMANAGER.Read.ReadByte();
			// The parts array is sized by the count, and each part is placed at its received index
			// when that index is in range. Out-of-range entries are dropped.
			uint[] parts = new uint[partsCount];
			for(int i = 0; i < partsCount; ++i)
			{
				int i_temp = NETMANAGER.Read.ReadByte();
				uint partUID = (uint)NETMANAGER.Read.ReadInt32();
				if(i_temp < parts.Length)
					parts[i_temp] = partUID;

			}				
			//--------------------------------------------------------------
			// 성장
			//--------------------------------------------------------------
			partsCount = NETMANAGER.Read.ReadByte();
			for(int i = 0; i < partsCount; ++i)
			{
				// Growth stats go into nAddStat by index, and indices past the array are read but
				// dropped.
				int addStatTempIdx = NETMANAGER.Read.ReadByte();
				int	addStatTempValue = NETMANAGER.Read.ReadByte();
				if(addStatTempIdx < pcData.GetCurrentCharacterData().nAddStat.Length)
					pcData.GetCurrentCharacterData().nAddStat[addStatTempIdx] = addStatTempValue;
			}
			
			//--------------------------------------------------------------
			// 기본 사항 채우기
			//--------------------------------------------------------------
			pcData.GetCurrentCharacterData().nSlot = slot;
			pcData.GetCurrentCharacterData().nPlayerCardUID = (uint)(90000000+slot);
			pcData.GetCurrentCharacterData().nBodyUID = (uint)body;
			pcData.GetCurrentCharacterData().szName = szName;
			pcData.GetCurrentCharacterData().nPosition = position;
			pcData.GetCurrentCharacterData().nHand = hand;
			pcData.GetCurrentCharacterData().nBackNumber = backnumber;
			pcData.GetCurrentCharacterData().nShirtStyle = shirt;
			pcData.GetCurrentCharacterData().nPantsStyle = pants;
			pcData.GetCurrentCharacterData().nRace = race;
			pcData.GetCurrentCharacterData().nMotionUID = (uint)motionUID;
			pcData.GetCurrentCharacterData().nExPartsUID = (uint)exPart;
			// Slots 1, 2 and 3 are marked as batters. Other slots are not.
			pcData.GetCurrentCharacterData().bBatter = (slot == 1 || slot == 2 || slot == 3) ? true : false;
			pcData.GetCurrentCharacterData().nPartsUID = parts;
			pcData.Load(pcData.GetCurrentCharacterData());

			pcData.IsFixed = true;
			//==============================================================
			// 야수 포지션 매력치 받아서 셋팅
			byte batterManerCount = NETMANAGER.Read.ReadByte();
			for(int i = 0; i < batterManerCount; ++i)
			{
				// Each value is raised by one and capped at 100, so 99 becomes 100 and 120 becomes
				// 100. A value of 255 wraps to 0 in byte arithmetic and stays 0.
				byte index = NETMANAGER.Read.ReadByte();
				byte value = NETMANAGER.Read.ReadByte();
				value++;
				if(value >= 100) value = 100;
				pcData.GetCurrentCharacterData().btPositionValue[index] = value;
			}

			// 피쳐 매력치 받아서 셋팅
			byte featureManerCount = NETMANAGER.Read.ReadByte();
			for(int i = 0; i < featureManerCount; ++i)
			{
				byte index = NETMANAGER.Read.ReadByte();
				byte value = NETMANAGER.Read.ReadByte();
				value++;
				if(value >= 100) value = 100;
				pcData.GetCurrentCharacterData().btPitchValue[index] = value;
			}

			//==============================================================
			// 아이템 정보 받아서 장착
			byte itemCount = NETMANAGER.Read.ReadByte();
			// Item IDs are collected into an array the size of the received count.
			int[] itemArray = new int[itemCount];
			for(int i = 0; i < itemCount; ++i)
			{
				itemArray[i] = NETMANAGER.Read.ReadInt32();
			}
			//==============================================================
			// 계산된 능력치를 실제 선수카드에 낑군다.
			
			// 외형외 능력치 초기화
			pcData.ResetItemStat();

			// 아이템 장착
			pcData.SetEquipItem(itemArray);

			// 비율 능력치외에 실제 선수카드에 적용
			for(PLAYERCARD_ADD_STAT ix = PLAYERCARD_ADD_STAT.C_STAMINA; (int)ix < 11; ++ix)
			{
				pcData.GetPlayerCard().AddStatus(ix, pcData.GetTotalAddStat(ix, false));
			}
			//==============================================================

			LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.SetCharacterData(slot, pcData);

			//MyTeam에 있는 프로모션 카드 정보 카피하기
			PlayerCard pc = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID((uint)(90000000+slot));
			// If no team card has this ID, the count still goes down, and the last missing card
			// still applies the team deck and ends the scene. This keeps the sequence from
			// stalling.
			if(pc == null)
			{
				GameUI.ActiveLoadingUI(false, string.Empty);
				Debug.LogError(string.Format("Not Found PlayerCard ({0})", (90000000+slot)));
				m_FixedCardCount--;
				if(m_FixedCardCount == 0)
				{
					// 프로모션 선수 정보 팀에 적용
					if(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck > 0)
					{
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(
							LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck, false);
					}

					SetLoginSequence(E_LogoSequence.End);
				}
				return;
			}
			BPlayerCardBaseInfo pci = new BPlayerCardBaseInfo();
			// Stamina maxima come from the card's base info. The built stat totals are then copied
			// onto the team's card.
			pci.initialize(pc.GetCardID(), true);
			pc.SetMaxLeagueStamina(pci.GetCommonStamina());
			pc.SetMaxStamina(pci.GetCommonStamina());
			// 구조체에 있는 능력치를 복사시켜줌.
			for(int i = 0; i < pcData.GetCurrentCharacterData().nAddStat.Length; ++i)
			{
				pc.SetAddStatus((PLAYERCARD_ADD_STAT)i, pcData.GetTotalAddStat((PLAYERCARD_ADD_STAT)i, false));
			}
			pcData.UpdatePlayerCardGrade();

			// Counts down the cards still waiting. The packet that brings it to zero applies the
			// team deck and moves to End.
			m_FixedCardCount--;
			if(m_FixedCardCount == 0)
			{
				// 프로모션 선수 정보 팀에 적용
				if(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck > 0)
				{
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(
						LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck, false);
				}

				SetLoginSequence(E_LogoSequence.End);
			}
		} break;
			
		default:
			Debug.LogError("Unknown Protocal recv!!! : " + pType); 
			break;
		}
	}

    // 팀 레이팅 정보 업데이트
	void _NOTIFY_TEAMINFO_RATING(short value) {
		// Sends the rating byte derived from the value, followed by the raw value.
		byte TeamRate = (byte)Utility.GetTeamRate(value);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMINFO_RATING);
		NETMANAGER.Write.Serialize(TeamRate);
		NETMANAGER.Write.Serialize(value);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Moves to UserInfo and sends an empty base-info request. The reply is A_GAME_BASEINFO.
	/// </summary>
	void _REQ_GAME_BASEINFO() {
		SetLoginSequence(E_LogoSequence.UserInfo);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_BASEINFO);
		NETMANAGER.Write.SerializeEnd();
	}
	
	void _REQ_LOGIN() {
		SetLoginSequence(E_LogoSequence.Login);

		// Sets AES for the packet, then writes the SDK identifiers, device model and build type.
		// The build type byte is written twice.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(HiveModuleDelegate.vid);
		NETMANAGER.Write.Serialize(HiveModuleDelegate.uid);
		NETMANAGER.Write.Serialize(HiveModuleDelegate.did);
		NETMANAGER.Write.Serialize(HiveModuleDelegate.GetDeviceModel());
		NETMANAGER.Write.Serialize((byte)BuildInfo.buildType);  // 2.0에 추가된 부분.
		byte c_AppType = (byte)BuildInfo.buildType;
		NETMANAGER.Write.Serialize(c_AppType);  // 2.1에 추가된 부분.
		NETMANAGER.Write.SerializeEnd();

		m_bWaitServer = true;
	}

	//////////////////////////////////////////////////////////////////////////
	void ResetSequence() {
		// Clears all 16 first-frame flags, so every state's next visit runs its entry branch
		// again.
		for(int i = 0 ; i < 16 ; ++i)
		{
			m_bLoginSequenceProcess[i] = false;
		}
	}

    //
	private void PatchDownLoad()
	{
		// Does nothing until the downloader has started. While it runs, the current patch step is
		// tracked when the major version check has not failed.
		if(m_AssetPatchDownloader.IsStart())
		{
			if(!m_AssetPatchDownloader.IsComplete())
			{
				if(!m_AssetPatchDownloader.IsMajorVersionFail())
				{
					if(m_CurDownLoadSeq != m_AssetPatchDownloader.GetCurSeq())
					{
						m_CurDownLoadSeq = m_AssetPatchDownloader.GetCurSeq();
						switch(m_CurDownLoadSeq)
						{
						case PatchSequence.PatchSequence_PatchListDown:
                            break;
						case PatchSequence.PatchSequence_ServerDataDown:
                            break;
						}
					}
				}
				
				// An empty file name shows the checking text. Otherwise the status shows the file
				// name and value, and the bar follows the progress.
				if(m_AssetPatchDownloader.GetFileNameString() == string.Empty)
				{
					UpdateStatusText("업데이트 체크중");
				}
				else
				{
					string patchState = string.Format("{0} ({1})", m_AssetPatchDownloader.GetFileNameString(), m_AssetPatchDownloader.GetFileValueString());
					UpdateStatusText(patchState);
					PatchProgress.value = m_AssetPatchDownloader.GetProgress();
				}
			}
			else
			{
				// On completion, bundles are marked done so a later PatchCheck skips downloading.
				// The flow moves to local data loading and hides the panel.
				AssetBundleManager.SetDone(true);
				
				SetLoginSequence(E_LogoSequence.LoadLocalData);
				PatchGroup.SetActive (false);
			}
		}
	}

	//////////////////////////////////////////////////////////////////////////
	private void ActiveAssetPatchPopup()
	{
		// Opens the download notice popup, whose OK button calls
		// Button_PopupOK_ServerDataDownload.
		GameUI.ActiveOKPopup(true, Utility.GetLinePeedText("추가 파일 다운로드는 많은 데이터가 사용되므로^&WIFI 환경에서의 다운로드를 권장합니다."), this, "Button_PopupOK_ServerDataDownload", 40, "");
	}

	///
	private void SetLoginSequence(E_LogoSequence eSeq)
	{
		// Logs every transition made through here, which is most of them.
		Debug.LogWarning("E_LogoSequence = " + eSeq);
		
		m_eLoginSequence = eSeq;
	}

	//
	public void OnHiveLoginClicked()
	{
		// The manual login button acts only when auto-login is not available.
		if (!HiveModuleDelegate.isAbleAutoLogin)
		{
			UpdateStatusText("HIVE 연결중");
			HiveModuleDelegate.HiveLogin();
		}
	}

	//
	public void OnGuestLoginClicked()
	{
		// Guest login asks for confirmation first, and only when auto-login is unavailable and the
		// device is not authorised.
		if (!HiveModuleDelegate.isAbleAutoLogin && !HiveModuleDelegate.isAuthorized)
        {
			UpdateStatusText("HIVE 연결중");
			GameUI.ActiveOKCancelPopup(true, 230202, this, "OnGuestOK", "OnGuestCancel");
		}
	}

	//
	private void OnGuestOK()
	{
		GameUI.ActiveOKCancelPopup(false, "", "", null, "", "", "", "", false, false);
		// Closes the confirmation popup before starting guest login.
		HiveModuleDelegate.GuestLogin();
	}

	//
	private void OnGuestCancel()
	{
		GameUI.ActiveOKCancelPopup(false, "", "", null, "", "", "", "", false, false);
	}

}
