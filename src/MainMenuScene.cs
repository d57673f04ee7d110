/*
 * Runs the main menu scene. Start finds the level and network managers, registers this object to
 * receive server messages, fills the header from stored player data and opens any pending
 * daily-check or tutorial popups; Update then handles a one-time auto login, a timed deck-label
 * toggle, panel fading during scroll drags and a one-shot tutorial step. Mode cards call
 * OnModeClicked, which shows summary text or pushes a scene; missing data is fetched by a REQ_
 * method whose reply arrives through OnReceiveServerMessage at the matching ANS_ method. That
 * method reads the payload in wire order, stores it in shared game data and may push a scene.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Mode cards. Start hooks OnModeClicked into each non-null entry. Indices 0 to 4 receive the
	/// summary text for season, battle, promotion, challenge and hit modes, so the inspector order
	/// must match those indices.
	/// </summary>
	[SerializeField] private MainMenuMode[]			goMode = null;
	[SerializeField] private UIScrollView			Menu_ScrollView = null;
	[SerializeField] private GameObject				Bottom_BlockTouch = null;
	/// <summary>
	/// Two panels: index 0 belongs to the first menu page and index 1 to the second. While the menu
	/// scrolls, onDragMoving_MenuScroll cross-fades their alpha from the scroll offset.
	/// </summary>
	[SerializeField] private UIPanel[]				Bottom_Pannel = null;
	[SerializeField] private GameObject				Emblem_Group = null;
	[SerializeField] private UISprite				Emblem_Level = null;
	[SerializeField] private UISprite				Emblem_Logo = null;

	[SerializeField] private GameObject				Button_GooglePlay = null;
	[SerializeField] private GameObject				goTutorialGuidUI = null;
	[SerializeField] private GameObject				goTutorialTeamManagementUI = null;

	public UISprite									uiSprTeamLogo;
	public UISprite									uiSprTeamRate;
	public UILabel 									uiLabelPlayerName;
	public UILabel 									uiLabelTeamDeckname;
	public UILabel									uiLabelTeamRate;

	public GameObject								ui_NewMail;
	public GameObject								ui_NewMailCount;


	/// <summary>
	/// Started with a three-second period in Start. Each time Update sees it fire, it is
	/// re-initialised and the deck label toggles.
	/// </summary>
	private CTimeAccumulator						m_TimeAccumulator = new CTimeAccumulator();
	/// <summary>
	/// When true, SetTeamDeck shows the deck name; when false, it shows common string 220261.
	/// </summary>
	private bool									m_bTeamDeckTextFlag = false;
	private string									m_szTeamDeckName = string.Empty;
	/// <summary>
	/// One flag per mode, indexed 0 season, 1 battle, 2 promotion, 3 challenge, 4 hit. The OnClick*
	/// handlers set a flag so the matching reply pushes that mode's scene. The card handlers clear
	/// it when they only need the summary data.
	/// </summary>
	private bool[]									m_bSubButtonClick = new bool[5];
	private s_LevelManager							LEVEL_MANAGER;
	private s_NetManager							NETMANAGER;
	private bool									m_bLiveAccountCreateLoginOpen = false;
	/// <summary>
	/// True while the exit confirmation opened by OnBackButton is showing, so a second back press
	/// closes it instead of reopening it.
	/// </summary>
	private bool									bEndPopup;
	/// <summary>
	/// Set when a drag starts and cleared when scrolling stops; the per-frame alpha update only
	/// runs while it is true.
	/// </summary>
	private bool									bMenuScrollMoving;

	public DPractiveMatchTest						PracticeMatch;
	
	public bool										m_bTutorial = false;

	/// <summary>
	/// Lets the auto-login check in Update run only on the first frame of this scene instance.
	/// </summary>
	private bool									bSocialLogin = false;
	
	/// <summary>
	/// These three popup references let OnBackButton close the topmost popup before it offers the
	/// exit dialog. The mission popups are filled lazily by Update.
	/// </summary>
	private GameObject								popupDailyGift = null;
	private GameObject								popupDailyMission = null;
	private GameObject								popupWeeklyMission = null;
	
	/// <summary>
	/// Promotion slot from the last A_PROMOTION_INFO reply. 0 means no trainee exists and leads to
	/// character selection. A nonzero value is sent with R_PROMOTION_SELECT.
	/// </summary>
	private byte									m_btSelectedSlotIndex = 0;
	
	private void Awake()
	{
	}
	/// <summary>
	/// Start initialises the scene in a fixed order. Every later step dereferences LEVEL_MANAGER,
	/// so the "LevelManager" object must exist before this scene starts. The network interface is
	/// registered before any packet is sent here, so that replies reach OnReceiveServerMessage.
	/// </summary>
	void Start()
	{	
		AssetBundleManager.UnLoaddictAssetBundleObject();

		Screen.sleepTimeout = SleepTimeout.SystemSetting;

		GameObject levelManager = GameObject.Find( "LevelManager" );
		if ( levelManager )
		{
			LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.NetResumeReconnect = true;
		}
		GameObject netManager = GameObject.Find( "NetManager" );
		if ( netManager )
		{
			NETMANAGER = netManager.GetComponent<s_NetManager>();
			// Registers this scene as the receiver for server messages; the ANS_ methods below
			// read their payload from NETMANAGER.Read when OnReceiveServerMessage dispatches to
			// them.
			NETMANAGER.SetInterface( this );
		}
		GlobalData.SetLevelManager( LEVEL_MANAGER );

		GlobalData.SetGameManager( this );

		BGMManager.Instance.SetBGM(E_BGM.eBGM_MAIN);

		// Sets the 3.0 second period that Update uses to flip the team deck label.
		m_TimeAccumulator.Init( 3.0f, 0.0f );
		
		SetPlayerName(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName );
		SetTeamLogo( Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ) );
		SetTeamRate( (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate().GetAvg() );
		SetNewMail( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount );

		GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.MAINMENU, string.Empty);

		// 이전 팀 랭크와 비교해서 변경된 경우만 적용
		int nCurrentTeamRate = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate().GetAvg();
		// The rating is sent to the server only when it differs from the value cached in local
		// save data. For example, a cached 70 against a current average of 72.6, cast to 72, saves
		// 72 and sends 72; a second visit with the same average sends nothing.
		if ( LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nServerTeamRate != nCurrentTeamRate )
		{
			LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nServerTeamRate = nCurrentTeamRate;
			LEVEL_MANAGER.m_GameDataStorage.UpdateLocalSaveData();

			_NOTIFY_TEAMINFO_RATING( (short)nCurrentTeamRate );
		}

		

		// Gives every assigned mode card the same click handler; null slots in the array are
		// skipped.
		for( int inx = 0; inx < goMode.Length; ++inx )
		{
			if ( null != goMode[inx] )
			{
				goMode[inx].delClicked = new MainMenuMode.DelegateClicked( OnModeClicked );
			}			
		}

		LEVEL_MANAGER.m_LeagueNetworkManager.Initialize();

		// Creates a practice match holder when none is assigned in the inspector. Tutorial cases 1
		// and 2 in Update and OnTutorialStart call it without a null check.
		if ( null == PracticeMatch )
		{
			GameObject clone = new GameObject();
			clone.name = "[PracticeMatch]";
			PracticeMatch = clone.AddComponent<DPractiveMatchTest>();
		}

		int iCurrId = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
		// Deck id 0 falls back to common string 230116. Any other id is looked up in the team deck
		// table for its name.
		if ( iCurrId != 0 )
		{
			BTeamDeckTBL teamDeckTBL = GlobalData.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
			BTeamDeckData TeamDeckData = teamDeckTBL.GetTeamDeckData( iCurrId );
			m_szTeamDeckName = TeamDeckData.DeckName;
		}
		else
		{
			m_szTeamDeckName = BCommonStringTBL.GetStringG( 230116 );
		}

		// The label starts on the deck name with m_bTeamDeckTextFlag false. The first toggle after
		// 3 seconds sets the flag true and shows the deck name again. The label first visibly
		// changes, to string 220261, at about 6 seconds and alternates from then on.
		uiLabelTeamDeckname.text = m_szTeamDeckName;

		// The daily check popup opens only while m_bLogined is false; setting it here keeps later
		// returns to the menu from reopening it while the flag stays true.
		if ( false == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_bLogined )
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_bLogined = true;

			popupDailyGift = Utility.OpenDailyCheckPopup( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginMonth, LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginCount );
		}
		
		HiveModuleDelegate.Restore();
		
		Menu_ScrollView.onDragStarted = onDragStarted_MenuScroll;
		Menu_ScrollView.onStoppedMoving = onStoppedMoving_MenuScroll;
		
		// The second page starts hidden and fully transparent, so only the first page's bottom
		// panel shows until the menu is scrolled.
		Bottom_BlockTouch.SetActive( false );
		Bottom_Pannel[1].alpha = 0.0f;
		Bottom_Pannel[1].gameObject.SetActive( false );

		// Emblem UID 0 hides the emblem group. Otherwise the sprites are built from the table
		// entry: the icon file name plus "_s", and "sn" plus the emblem level, so level 3 gives
		// "sn3". If the table lookup fails, the group stays visible with its previous sprites.
		if ( 0 == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nEmblemUID )
		{
			Emblem_Group.SetActive( false );
		}
		else
		{
			BEmblemTBL emblemTBL = GlobalData.GetTable( TBL_NAME.eTN_EMBLEM_TBL ) as BEmblemTBL;
			EmblemData emblemData = null;
			
			if ( emblemTBL.FindFromTBL( (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nEmblemUID, out emblemData ) )
			{
				Emblem_Logo.spriteName = string.Format( "{0}_s", System.IO.Path.GetFileName( emblemData.m_strEmblemMissionIcon ) );
				Emblem_Level.spriteName = string.Format( "sn{0}", LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btEmblemLevel );
			}
		}

		GlobalData.GetPlayerCacheManager().ClearAll();

		// Clearing these received flags makes the battle, challenge and hit card handlers request
		// fresh data the next time they are used after returning to the menu.
		LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_HitModeReceived = false;
		LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.ChallengeInfoReceived = false;
		LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived = false;

		// Runs once after a tutorial process ends. With tutorial status 2 it tells the server the
		// status is now 3, applies 3 locally, adds one to the local mail count and shows the
		// reward popup. The popup is parented under "UI Root" with zero position and unit scale.
		if ( GlobalData.m_bTutorialProcess )
		{
			GlobalData.m_bTutorialProcess = false;
			if ( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 2 )
			{
				GlobalData.GetLevelManager().GetNetManager().Write.SerializeStart( PROTOCAL_TYPE.N_TUTORIAL_UPDATE );
				GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)3);
				GlobalData.GetLevelManager().GetNetManager().Write.SerializeEnd();				
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 3;
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount += 1;

				// UI Open
				GameObject resultPopup = GameObject.Instantiate( Resources.Load("UI/UITutorial_RewardPopup") ) as GameObject;
				if ( null != resultPopup )
				{
					resultPopup.name = "TutorialRewardUI";
					resultPopup.transform.parent = GameObject.Find("UI Root").transform;
					resultPopup.transform.localPosition = Vector3.zero;
					resultPopup.transform.localScale = Vector3.one;
					
					TutorialRewardpopup popup = resultPopup.GetComponent<TutorialRewardpopup>();
					popup.Initialize( this );
				}
			}
		}
		
		goTutorialGuidUI.SetActive(false);
		
		// While the direct purchase package has not been opened, statuses 100 and 7 send
		// N_POPUP_SHOP with 0 followed by the direct purchase packet. Any other status only clears
		// m_bTutorial.
		if ( false == LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Package )
		{
			if ( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 100
			    || LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 7 )
			{
				NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_POPUP_SHOP );
				NETMANAGER.Write.Serialize((byte)0);
				NETMANAGER.Write.SerializeEnd();

				LEVEL_MANAGER.SendDirectPurchasePacket( 0 );
				
			}
			else
			{
				m_bTutorial = false;
			}
		}
		
		GameObject FreeStarButton = GameObject.Find("UI_Top_FreeStar_Button");
		// The free star button stays visible only when the offerwall state equals -14; any other
		// value hides it if the button exists.
		if(C2SModule.Promotion.GetOfferwallState() != -14)
		{
			if(FreeStarButton != null)
				FreeStarButton.SetActive(false);
		}
		
		Button_GooglePlay.SetActive( true );
		goMode[2].uiToggle.activeGameObject.SetActive(false);
		goMode[2].uiToggle.activeGameObject.SetActive(true);
		goMode[2].uiToggle.enabled = true;
		
		// Clears the promotion info flag m_bEnterMainScene.
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_bEnterMainScene = false;
	}

	/// <summary>
	/// A count above zero shows the badge with the count as text, so 3 shows "3"; zero hides the
	/// badge and leaves its label unchanged.
	/// </summary>
	public void SetNewMail(ushort nMailCount )
	{
		if(nMailCount > 0)
		{
			ui_NewMail.SetActive(true);
			ui_NewMailCount.GetComponent<UILabel>().text = nMailCount.ToString();
		}
		else
		{
			ui_NewMail.SetActive(false);
		}
	}

	/// <summary>
	/// Update does its work each frame in this order: a one-time social login, the deck label
	/// toggle, panel fading, lazy mission popups and the tutorial step.
	/// </summary>
	void Update()
	{
		if ( false == bSocialLogin )
		{
			bSocialLogin = true;
			
			// Auto login is attempted only for tutorial statuses 0, 7 and 100. Because
			// bSocialLogin is already set, no later frame retries it.
			if ( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 0
			    || LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 7
			    || LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 100
			    )
			{
				// 자동 로그인
				SocialManager.AutoLogin();		
			}
		}
		
		// 팀덱 텍스트 전환
		if ( m_TimeAccumulator.Update() )
		{		
			// Re-arms the accumulator with its stored period so the label flips again after
			// another interval.
			m_TimeAccumulator.Init();			
			
			m_bTeamDeckTextFlag = !m_bTeamDeckTextFlag;
			SetTeamDeck();
		}

		// Called every frame, but it returns at once unless a menu drag is in progress.
		onDragMoving_MenuScroll();
		
		// Each frame asks the mission manager for a popup while the reference is null. Once a
		// popup object is returned it is kept until OnBackButton closes it and clears the
		// reference.
		if( null == popupWeeklyMission )
		{
			popupWeeklyMission = LEVEL_MANAGER.m_MissionManager.ActiveWeeklyMission();
		}
		if ( null == popupDailyMission )
		{
			popupDailyMission = LEVEL_MANAGER.m_MissionManager.ActiveDailyMission();	
		}
		
		// The tutorial step needs the global check lock set, no tutorial already triggered in this
		// scene and no tutorial process running. It also needs either no mission popup at all, or
		// at least one popup with both the daily and weekly close flags set, because && binds
		// tighter than ||.
		if ( GlobalData.m_bTutorialCheckLock )
		{
			if ( false == m_bTutorial )
			{
				if ( false == GlobalData.m_bTutorialProcess )
				{
					if ( null == popupWeeklyMission && null == popupDailyMission ||
					    ( null != popupWeeklyMission || null != popupDailyMission ) && ( LEVEL_MANAGER.m_MissionManager.m_bDailyPopupClose && LEVEL_MANAGER.m_MissionManager.m_bWeeklyPopupClose ) )
					{
						// Setting m_bTutorial first makes the switch run at most once for this
						// scene instance, whatever the status branch does.
						m_bTutorial = true;
						switch( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus )
						{
						// Status 0 instantiates the start popup under "UI Root" and gives it this
						// scene. Its name is "TutorialStartPopup", which OnBackButton searches for
						// with GameObject.Find.
						case 0:
							GameObject resultPopup = GameObject.Instantiate( Resources.Load("UI/TutorialStartPopup") ) as GameObject;
							if ( null != resultPopup )
							{
								resultPopup.name = "TutorialStartPopup";
								resultPopup.transform.parent = GameObject.Find("UI Root").transform;
								resultPopup.transform.localPosition = Vector3.zero;
								resultPopup.transform.localScale = Vector3.one;
								TutorialStartPopup popup = resultPopup.GetComponent<TutorialStartPopup>();
								popup.m_Scene = this;
							}	
							
							break;
						// Statuses 1 and 2 both load tutorial data into the practice match and
						// start it.
						case 1:
							{
								PracticeMatch.SetTutorialData();
								PracticeMatch.StartGame( false );
							}
							break;
						case 2:
							{
								PracticeMatch.SetTutorialData();
								PracticeMatch.StartGame( false );
							}
							break;
						// Status 3 sends the update to 4, applies 4 locally and shows popup
						// 220460, whose OK calls OnOkMarketOpen by name. Status 100, or any value
						// without a case, does nothing.
						case 3:	// 보상 상태
							{
								GlobalData.GetLevelManager().GetNetManager().Write.SerializeStart( PROTOCAL_TYPE.N_TUTORIAL_UPDATE );
								GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)4);
								GlobalData.GetLevelManager().GetNetManager().Write.SerializeEnd();
								LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 4;

								GameUI.ActiveOKCancelPopup( true , 220460, this, "OnOkMarketOpen", string.Empty, string.Empty, string.Empty, false );
							}
							break;
						case 100:
							break;
						} // switch
					}
				}			
			}
		}
	}
	/// <summary>
	/// Closes the OK/Cancel popup and opens the store page for the current build type; other build
	/// types only close the popup.
	/// </summary>
	void OnOkMarketOpen()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty );

		switch ( BuildInfo.buildType )
		{
		case eBuildType.Android:
		{
			Application.OpenURL( "market://details?id=com.example.baseballgame.android" );	
		}
			break;
		case eBuildType.Ios:
		{
			Application.OpenURL( "https://itunes.apple.com/us/app/baseballgame/idAPP_ID?l=ko&ls=1&mt=8" );
		}
			break;
		}
	}
	public override int GetClassType()
	{
		return 1;
	}
	
	public void SetPlayerName( string szName )
	{
		uiLabelPlayerName.text = szName;	
	}
	
	/// <summary>
	/// The label shows the deck name when m_bTeamDeckTextFlag is true and common string 220261 when
	/// it is false; Update flips the flag before calling this.
	/// </summary>
	public void SetTeamDeck() // 팀덱과 팀관리 텍스트 토글용
	{
		uiLabelTeamDeckname.text = m_bTeamDeckTextFlag ? m_szTeamDeckName : BCommonStringTBL.GetStringG(220261);
	}
	
	public void SetTeamRate( int nTeamRate )
	{
		uiLabelTeamRate.text = nTeamRate.ToString();
		uiSprTeamRate.color = new Color( 255.0f, 255.0f, 255.0f, 255.0f );
	}
	
	/// <summary>
	/// Drops the first four characters of the enum name and appends the remainder to
	/// "icon_team_main_". Every value passed here therefore needs a name of at least four
	/// characters, or string.Remove throws.
	/// </summary>
	public void SetTeamLogo( KBO_TEAM eTeam )
	{
		string szTeamName = eTeam.ToString();
		szTeamName = szTeamName.Remove( 0, 4 );

		uiSprTeamLogo.spriteName = "icon_team_main_" + szTeamName;
	}
	
	/// <summary>
	/// At tutorial status 4 this builds the team management tutorial popup only while
	/// goTutorialTeamManagementUI is null and keeps the instance afterwards. Any other status
	/// pushes the team management scene directly.
	/// </summary>
	public void OnClickTeamManagement()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);
		
		Debug.Log( "팀 관리" );

		if ( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 4 )
		{
			string strDesc = BCommonStringTBL.GetStringG(230067);

			if ( null == goTutorialTeamManagementUI )
			{
				goTutorialTeamManagementUI = GameObject.Instantiate( Resources.Load("UI/TutorialTeammanagementStartPopup" ) ) as GameObject;
				
				Transform transformCtrl = null;

				// The popup's buttons are wired by child name. "Btn_OK" leads to
				// OnClickTeamTutorialOk, and both "Btn_Close" and "Btn_Cancel" lead to
				// OnClickTeamTutorialCancel. A child that is not found is simply left unwired.
				if ( null != ( transformCtrl = goTutorialTeamManagementUI.transform.FindChild( "Btn_OK" ) ) )
				{
					EventDelegate ed = new EventDelegate( this, "OnClickTeamTutorialOk" );
					EventDelegate.Add( transformCtrl.GetComponent<UIButton>().onClick, ed );
				}
				if ( null != ( transformCtrl = goTutorialTeamManagementUI.transform.FindChild( "Btn_Close" ) ) )
				{
					EventDelegate ed = new EventDelegate( this, "OnClickTeamTutorialCancel" );
					EventDelegate.Add( transformCtrl.GetComponent<UIButton>().onClick, ed );
				}
				if ( null != ( transformCtrl = goTutorialTeamManagementUI.transform.FindChild( "Btn_Cancel" ) ) )
				{
					EventDelegate ed = new EventDelegate( this, "OnClickTeamTutorialCancel" );
					EventDelegate.Add( transformCtrl.GetComponent<UIButton>().onClick, ed );
				}


				// 튜토리얼 보상 정보 입력
				BGameCommonTBL gameCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL ;
				// Fills the first reward slot from the batter reward UID in the common table. The
				// icon comes from an asset bundle named with the icon's file name. A missing
				// texture keeps the slot's current texture, and a missing item leaves both icon
				// and name untouched.
				uint nItemUID = gameCommonTBL.GetGameCommonDataUINT(GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_REWARD_BATTER_UID );
				{
					Texture2D texItemIcon = null;;
					
					BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL ;
					ItemInfo itemInfo = null;
					if ( itemTBL.FindFromTBL( nItemUID, out itemInfo ) )
					{		
						string IconPath = "Texture/" + itemInfo.ItemIcon ;
						texItemIcon = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName( IconPath ), IconPath ) as Texture2D;

						if ( null != ( transformCtrl = goTutorialTeamManagementUI.transform.FindChild( "TutorialTeammanagement_Icon1" ) ) )
						{
							if ( null != texItemIcon )
							{
								transformCtrl.GetComponent<UITexture>().mainTexture = texItemIcon;		
							}
						}
						if ( null != ( transformCtrl = goTutorialTeamManagementUI.transform.FindChild( "TutorialTeammanagement_ItemName1" ) ) )
						{
							transformCtrl.GetComponent<UILabel>().text = itemInfo.ItemName;		
						}
					}
				}

				// Fills the second reward slot the same way, using the pitcher reward UID and the
				// "...Icon2" and "...ItemName2" children.
				nItemUID = gameCommonTBL.GetGameCommonDataUINT(GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_REWARD_PITCHER_UID );
				{
					Texture2D texItemIcon = null;;
					
					BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL ;
					ItemInfo itemInfo = null;
					if ( itemTBL.FindFromTBL( nItemUID, out itemInfo ) )
					{		
						string IconPath = "Texture/" + itemInfo.ItemIcon ;
						texItemIcon = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName( IconPath ), IconPath ) as Texture2D;
						
						if ( null != ( transformCtrl = goTutorialTeamManagementUI.transform.FindChild( "TutorialTeammanagement_Icon2" ) ) )
						{
							if ( null != texItemIcon )
							{
								transformCtrl.GetComponent<UITexture>().mainTexture = texItemIcon;		
							}
						}
						if ( null != ( transformCtrl = goTutorialTeamManagementUI.transform.FindChild( "TutorialTeammanagement_ItemName2" ) ) )
						{
							transformCtrl.GetComponent<UILabel>().text = itemInfo.ItemName;		
						}
					}
				}

				// The popup is parented under "UI Root" only after its content is filled, with
				// unit scale and zero position so it centres in the UI.
				if ( null != ( transformCtrl = GameObject.Find("UI Root").transform ) )
				{
					goTutorialTeamManagementUI.transform.parent = transformCtrl;
					goTutorialTeamManagementUI.transform.localScale = Vector3.one;
					goTutorialTeamManagementUI.transform.localPosition = Vector3.zero;
				}
			}
		}
		else
		{
			LEVEL_MANAGER.PushScene( GameScene.TeamManagementScene,	false );
		}
	}

	public void OnClickTeamTutorialOk()
	{
		LEVEL_MANAGER.PushScene( GameScene.TeamManagementTutorial,	false );
	}
	/// <summary>
	/// Hides the team tutorial popup and asks for confirmation with string 230068. Yes calls
	/// OnClickTeamTutorialOk and no calls OnClickTeamTutorialCancel2; both are passed by method
	/// name, so renaming those methods means updating these strings.
	/// </summary>
	public void OnClickTeamTutorialCancel()
	{
		goTutorialTeamManagementUI.SetActive( false );

		string strDesc = BCommonStringTBL.GetStringG(230068);			
		GameUI.ActiveOKCancelPopup( true, 
		                           string.Empty,							// 제목  
		                           Utility.GetLinePeedText( strDesc ),				// 내용
		                           this,									// MonoBehaviour
		                           "OnClickTeamTutorialOk",				// 예 응답 함수
		                           "OnClickTeamTutorialCancel2",			// 아니오 응답 함수
		                           BCommonStringTBL.GetStringG(230069),					// 예 버튼 텍스트
		                           BCommonStringTBL.GetStringG(230070) );						// 아니오 버튼 텍스트
	}

	/// <summary>
	/// Closes the confirmation, hides the guide UI, then sends tutorial status 100 to the server
	/// and applies 100 locally.
	/// </summary>
	public void OnClickTeamTutorialCancel2()
	{
		GameUI.ActiveOKCancelPopup( false, 
		                           string.Empty,							// 제목  
		                           string.Empty,				// 내용
		                           null,									// MonoBehaviour
		                           string.Empty,				// 예 응답 함수
		                           string.Empty,			// 아니오 응답 함수
		                           string.Empty,					// 예 버튼 텍스트
		                           string.Empty );						// 아니오 버튼 텍스트


		goTutorialGuidUI.SetActive( false );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_TUTORIAL_UPDATE );
		NETMANAGER.Write.Serialize((byte)100);
		NETMANAGER.Write.SerializeEnd();				
		LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 100;
	}

	public void OnClickShop()
	{		
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);
		
		Debug.Log( "상점" );

		LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
	}
	
	public void OnClickMail()
	{		
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);

		LEVEL_MANAGER.PushScene(GameScene.MailBoxScene, false);
	}

	public void OnClickMission()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);
		
		Debug.Log( "미션" );

		LEVEL_MANAGER.PushScene(GameScene.MissionScene, false);
	}
	
	public void OnClickOption()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);

		LEVEL_MANAGER.SetGameOptionJump( 0 );
		LEVEL_MANAGER.PushScene(GameScene.OptionScene, false);
	
		Debug.Log( "옵션" );
	}

	/// <summary>
	/// Sets flag 0 so the league info reply pushes a season scene. When _REQ_LEAGUEINFO returns
	/// false, a loading overlay is shown until the reply arrives.
	/// </summary>
	public void OnClickSeasonMode()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);
		
		m_bSubButtonClick[0] = true;

		if ( false == LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUEINFO() )
		{
			GameUI.ActiveLoadingUI(true, "시즌모드 데이터를 수신중입니다 잠시만 기다려주세요" );
		}
	}
	
	/// <summary>
	/// Pushes the battle scene directly when the data is already received. Otherwise it requests
	/// it, and flag 1 makes ANS_BATTLE_INFO push the scene.
	/// </summary>
	public void OnClickBattleMode()
	{		
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);
		
		m_bSubButtonClick[1] = true;
		if ( LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived == true )
			LEVEL_MANAGER.PushScene( GameScene.BattleMode_MainScene, false );
		else
			REQ_BATTLE_INFO();
	}
	
	/// <summary>
	/// Without promotion data, this requests it with flag 2 set. With data, a nonzero saved slot
	/// sends R_PROMOTION_SELECT, whose reply pushes the promotion main scene; slot 0 goes to
	/// character selection.
	/// </summary>
	public void OnClickPromotionMode()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);

		if ( false == LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.bPromotionRecieveData )
		{
			m_bSubButtonClick[2] = true;
			REQ_PROMOTION_INFO();
		}
		else
		{
			if ( m_btSelectedSlotIndex > 0 )
			{
				REQ_PROMOTION_SELECT();
			}
			else
			{
				LEVEL_MANAGER.PushScene( GameScene.PromotionSelectCharacter,	false );
			}
		}
	}
	
	/// <summary>
	/// Challenge and hit buttons always request fresh info, and their flags make the replies push
	/// the mode's scene.
	/// </summary>
	public void OnClickChallengeMode()
	{		
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);

		m_bSubButtonClick[3] = true;
		REQ_CHALLENGE_INFO();
	}
	
	public void OnClickHitMode()
	{		
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);

		m_bSubButtonClick[4] = true;
		REQ_HITMODE_INFO();
	}
	
	
	/// <summary>
	/// Packet layout: one byte from Utility.GetTeamRate of the value, then the value itself as a
	/// short.
	/// </summary>
	private void _NOTIFY_TEAMINFO_RATING( short value )
	{
		byte click = (byte)Utility.GetTeamRate( value );
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_TEAMINFO_RATING );	
		NETMANAGER.Write.Serialize( click );
		NETMANAGER.Write.Serialize( value );
		NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// Sends the given JSON text as the only field of N_CPI_REWARD.
	/// </summary>
	private void _NOTIFY_CPI_REWARD( string strJSon )
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_CPI_REWARD );	
		NETMANAGER.Write.Serialize( strJSon );
		NETMANAGER.Write.SerializeEnd();
	}
	
	//! On Connect Server
	public void OnConnectServer() {}
	//! On Disconnect Server
	public void OnDisconnectServer() {}
	//! On Recieve Server Message
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
		case PROTOCAL_TYPE.A_LEAGUE_INFO:
		{
			// The league network manager parses the reply first. Only when it reports success is
			// the season card refreshed and, if flag 0 is set, a scene chosen. The checks match
			// _ClickSeasonMode: progress 0 or a finished league lead to settings, status 0 to the
			// league main scene, then postseason and result states.
			if ( LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler( pType ) )
			{
				_SeasonInfo();
				
				Debug.Log( m_bSubButtonClick[0] );
				if ( m_bSubButtonClick[0] )
				{
					// Only the first matching check pushes a scene for the answer.
					if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btLeagueProgress == 0 )
					{
						LEVEL_MANAGER.PushScene( GameScene.LeagueSettingScene, false );
					}
					else if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_END )
					{
						LEVEL_MANAGER.PushScene( GameScene.LeagueSettingScene, false );
					}
					else if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == 0 )
					{
						LEVEL_MANAGER.PushScene( GameScene.LeagueMainScene, false );
					}
					else if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason() )
					{
						if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btSendLeagueRewardInfo == 0 )
						{
							LEVEL_MANAGER.PushScene( GameScene.LeaguePennantRaceResult, false );
						}
						else
						{
							LEVEL_MANAGER.PushScene( GameScene.PostseasonMainScene, false );
						}
					}
					else if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT ) // 실 결과가 나온상태 
					{
						if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btPostSeason == 1 )
						{
							LEVEL_MANAGER.PushScene( GameScene.PostseasonMainScene, false );
						}
						else
						{
							LEVEL_MANAGER.PushScene( GameScene.LeaguePennantRaceResult, false );
						}
					}
				}
			}	
		}
			break;
		case PROTOCAL_TYPE.E_CPI_REWARD:
		{
			// Reads the granted cash as an int32, applies it, refreshes the cash display if the
			// global UI exists, and shows "string 220752 [amount] string 220753". For example, 500
			// appears as "[500]" between the two strings.
			int nGetCash = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.UpdateGameCash( nGetCash );
			
			if (null != GlobalUIManager.Instance)
			{
				GlobalUIManager.Instance.RefreshPointAndCash();
			}
			
			string strDesc = string.Format("{0}[{1}] {2}", BCommonStringTBL.GetStringG(220752), nGetCash.ToString(), BCommonStringTBL.GetStringG(220753) );
			GameUI.ActiveOKPopup(true, strDesc, null, string.Empty, 40, string.Empty, false );
		}
			break;
		case PROTOCAL_TYPE.A_CHALLENGE_INFO:
		{
			ANS_CHALLENGE_INFO();
		}
		break;	
		case PROTOCAL_TYPE.A_HOMERUN_INFO:
		{
			ANS_HITMODE_INFO();
		}
		break;	
		case PROTOCAL_TYPE.A_BATTLE_INFO:
		{
			ANS_BATTLE_INFO();
		}
		break;
		case PROTOCAL_TYPE.A_PROMOTION_INFO:
		{
			ANS_PROMOTION_INFO();
		}
		break;
		case PROTOCAL_TYPE.A_PROMOTION_SELECT:
		{
			ANS_PROMOTION_SELECT();
		}
		break;
		}
	}

	/// <summary>
	/// Back presses close things in priority order: the tutorial start popup, the tutorial reward
	/// popup, the store popup, the daily gift, the weekly mission and then the daily mission. Only
	/// when none of these is open does it toggle the exit confirmation. It returns false in every
	/// case.
	/// </summary>
	public override bool OnBackButton()
	{
		GameObject resultPopup = null;
		resultPopup = GameObject.Find("TutorialStartPopup");
		if ( null != resultPopup )
		{
			TutorialStartPopup popup = resultPopup.GetComponent<TutorialStartPopup>();
			popup.OnClickCancel();
			return false;
		}
		resultPopup = GameObject.Find("TutorialRewardUI");
		if ( null != resultPopup )
		{
			TutorialRewardpopup popup = resultPopup.GetComponent<TutorialRewardpopup>();
			popup.OnClickOK();
			return false;
		}

		if ( LEVEL_MANAGER.m_UIPopupStore != null && LEVEL_MANAGER.m_UIPopupStore.activeSelf == true )
		{
			LEVEL_MANAGER.m_UIPopupStore.GetComponent<UIPopupStore>().Button_Close();
			return false;
		}

		if ( null != popupDailyGift )
		{
			GameObject.Destroy( popupDailyGift );
			popupDailyGift = null;

			return false;
		}
		if ( null != popupWeeklyMission )
		{
			popupWeeklyMission.GetComponent<MissionGetPopup>().Button_ClosePopup();
			popupWeeklyMission = null;
			return false;
		}
		if ( null != popupDailyMission )
		{
			popupDailyMission.GetComponent<MissionGetPopup>().Button_ClosePopup();
			popupDailyMission = null;
			return false;
		}
		
		// The first press opens the exit dialog, string 220410, with OK to OnGameEndOK and Cancel
		// to OnGameEndCancel. The next press closes it through two close calls that differ only in
		// their last argument, and resets bEndPopup.
		if ( false == bEndPopup )
		{
			GameUI.ActiveOKCancelPopup( true, 220410, this, "OnGameEndOK", "OnGameEndCancel", string.Empty, string.Empty, false );
			bEndPopup = true;
		}		
		else
		{
			GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false );
			
			GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, true );
			bEndPopup = false;
		}

		return false;
	}
	
	private void OnGameEndCancel()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false );
		
		bEndPopup = false;
	}
	
	/// <summary>
	/// Confirming exit hands control to the level manager's back handling.
	/// </summary>
	private void OnGameEndOK()
	{		
		LEVEL_MANAGER.OnBack();
	}
	
	/// <summary>
	/// A deselected press only plays the select sound. A selected press on one of the five game
	/// modes records it as the current play mode. Both kinds then go to the mode's handler, which
	/// either refreshes the card summary or pushes a scene. The return value is always false.
	/// </summary>
	public bool OnModeClicked( E_GAME_MODE eMode , bool bSelected )
	{
		if ( false == bSelected )
		{
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );
		}

		if ( bSelected )
		{
			switch ( eMode )
			{
			case E_GAME_MODE.Season:
			case E_GAME_MODE.Battle:
			case E_GAME_MODE.Promotion:
			case E_GAME_MODE.Challenge:
			case E_GAME_MODE.Hit:
			{
				GlobalData.m_PlayData.mode = eMode;
			}break;
			}
		}
		
		switch ( eMode )
		{
		case E_GAME_MODE.Season:		_ClickSeasonMode(bSelected);						break;
		case E_GAME_MODE.Battle:		_ClickBattleMode(bSelected);						break;
		case E_GAME_MODE.Promotion:		_ClickPromotionmMode(bSelected);					break;		
		case E_GAME_MODE.Challenge:		_ClickChallengeMode(bSelected);						break;
		case E_GAME_MODE.Hit:			_ClickHitMode(bSelected);							break;
			
		case E_GAME_MODE.TeamManagement:
		case E_GAME_MODE.Shop:
		case E_GAME_MODE.MailBox:
		case E_GAME_MODE.Mission:
		case E_GAME_MODE.Option:
		case E_GAME_MODE.Notice:
		case E_GAME_MODE.GameInfo:
			_ClickSecondPageButton( eMode, bSelected );
			break;
		}

		return false;
	}

	/// <summary>
	/// Builds the season card text from the league status; any status without a case leaves both
	/// strings empty. Seasons above 8 use a fixed title string instead of the season number. For
	/// example, season 3 in the pennant race with rank 2 and a 10-1-5 record gives "3" + string
	/// 230121 + " : 2" + string 220228. The draw count appears only when it is above zero.
	/// </summary>
	private void _SeasonInfo()
	{
		string szTitle = string.Empty;
		string szDesc = string.Empty;
		byte btSeason = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason;
		
		E_LEAGUE_STATUS eEnum = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_eLeagueStatus;
		switch ( eEnum )
		{
		case E_LEAGUE_STATUS.eLS_LEAGUE_RESULT:
		case E_LEAGUE_STATUS.eLS_LEAGUE_END:
		{
			if ( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_btLeagueProgress == 0 )
			{
				szTitle = "시즌 모드";
			}	
			else 
			{
				if ( btSeason > 8 )
				{
					szTitle = BCommonStringTBL.GetStringG( 230117 );
				}
				else
				{
					szTitle = btSeason + BCommonStringTBL.GetStringG( 230118 );
				}
			}
			
			szDesc = BCommonStringTBL.GetStringG( 230119 );
		}
		break;
		case E_LEAGUE_STATUS.eLS_PENNANT_RACE:
		{
			// The player's team from the personal team UID selects whose win, draw and loss record
			// is shown.
			KBO_TEAM eCurrTeam = Utility.GetTeamUID( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID );
			if( btSeason > 8 )
			{
				szTitle = BCommonStringTBL.GetStringG( 230120 );
			}
			else
			{
				szTitle = btSeason + BCommonStringTBL.GetStringG( 230121 );
			}
			
			szTitle += " : " + GlobalData.GetLevelManager().m_GameRankManager.GetMyTeamRank() + BCommonStringTBL.GetStringG( 220228 ) ;
			
			LeagueTeamRanking mLeagueTeamRank = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetTeamRanking( eCurrTeam );
			if( 0 < mLeagueTeamRank.m_Record.m_Draw )
			{
				szDesc = mLeagueTeamRank.m_Record.m_Win + BCommonStringTBL.GetStringG( 220071 ) + " "
					+ mLeagueTeamRank.m_Record.m_Draw  + BCommonStringTBL.GetStringG( 220117 ) + " " + mLeagueTeamRank.m_Record.m_Lose + BCommonStringTBL.GetStringG( 220072 );
			}
			else
			{							
				szDesc = mLeagueTeamRank.m_Record.m_Win + BCommonStringTBL.GetStringG( 220071 ) + " " + mLeagueTeamRank.m_Record.m_Lose  + BCommonStringTBL.GetStringG( 220072 );
			}
		}
		break; 

		case E_LEAGUE_STATUS.eLS_WILD_CARD:		// 포스트 시즌
		case E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF:	// 포스트 시즌
		case E_LEAGUE_STATUS.eLS_PLAYOFF:		// 포스트시즌
		case E_LEAGUE_STATUS.eLS_KOREAN_SERIES:	// 포스트 시즌
		{
			szTitle = btSeason + " 시즌 ";
			if ( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_WILD_CARD )
			{
				szTitle += BCommonStringTBL.GetStringG( 230041 );
			}
			else if ( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF )
			{	
				szTitle += BCommonStringTBL.GetStringG( 220419 );
			}
			else if ( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_PLAYOFF )
			{	
				szTitle += BCommonStringTBL.GetStringG( 220420 );
			}
			else if ( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_KOREAN_SERIES )
			{	
				szTitle += BCommonStringTBL.GetStringG( 220724 );
			}
		
			// The addition runs left to right before the text is joined, so round 0 shows "1"
			// followed by the round suffix.
			szDesc = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueRound + 1 + " 차전";
		}
		break;
		}
		
		goMode[0].SetInfoDetail( szTitle, szDesc );
	}
	
	
	/// <summary>
	/// Without league info, this sends the request and returns even for a selected card. If
	/// _REQ_LEAGUEINFO returns false, flag 0 is cleared so the reply only refreshes the card, and a
	/// loading overlay with string 230122 is shown. With info, a selected card pushes a scene and
	/// an unselected card refreshes its summary.
	/// </summary>
	private void _ClickSeasonMode( bool bSelected )
	{
		if ( false == LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_bLeagueInfoRecv )
		{
			if ( false == LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUEINFO() )
			{
				m_bSubButtonClick[0] = false;
				GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG( 230122 ) );
			}
			
			return;
		}
		
		if ( true == bSelected )
		{
			// The order of these checks matters. Progress 0 and a finished league are checked
			// before status 0 and the postseason, and the first match pushes its scene and
			// returns.
			if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btLeagueProgress == 0 )
			{
				LEVEL_MANAGER.PushScene( GameScene.LeagueSettingScene, false );	// 참여 없는 상태 	
				return;
			}
			if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_END )
			{
				LEVEL_MANAGER.PushScene( GameScene.LeagueSettingScene, false );	// 끝난 상태 
				return;
			}
			if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == 0 )
			{
				LEVEL_MANAGER.PushScene( GameScene.LeagueMainScene, false );	// 경기 진행 
				return;
			}
			
			if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason() )
			{
				if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btSendLeagueRewardInfo == 0 )
				{
					LEVEL_MANAGER.PushScene( GameScene.LeaguePennantRaceResult, false );
				}
				else
				{
					LEVEL_MANAGER.PushScene( GameScene.PostseasonMainScene, false );	// 포스트시즌 진행 
				}
				return;
			}
			
			if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT ) // 실 결과가 나온상태
			{
				if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btPostSeason == 1 )
				{
					LEVEL_MANAGER.PushScene( GameScene.PostseasonMainScene, false );	//  포스트시즌 진입식 진입할게 없으면 랭킹 
				}
				else
				{
					LEVEL_MANAGER.PushScene( GameScene.LeaguePennantRaceResult, false );	// 실제 한시즌이 끝나고 결과가 나온 경우 .. 랭킹씬 
				}		
				return;
			}
		}
		else
		{			
			_SeasonInfo();			
		}
	}

	
	/// <summary>
	/// Without battle data, this requests it and clears flag 1 so the reply only fills the card. A
	/// selected card pushes the battle scene. An unselected card shows grade, points and rank, but
	/// only when a grade other than 0 has been received.
	/// </summary>
	private bool _ClickBattleMode( bool bSelected )
	{
		if( !LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived )
		{
			REQ_BATTLE_INFO();
			m_bSubButtonClick[1] = false;
		}
		else if( bSelected )
		{
			LEVEL_MANAGER.PushScene(GameScene.BattleMode_MainScene, false);
		}
		else
		{
			short nNowRanking = LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.sNowRanking;
			int nNowPoint = LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.nNowPoint;
			byte nNowGrade = LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.btNowGrade;
			
			if( 0 != nNowGrade )
			{
				string strTitle = string.Format("현재 등급 : {0}", LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.szGradeName);
				string strDesc = Utility.GetLinePeedText(string.Format("현재 승점 : {0}점^&현재 랭킹 : {1}위", nNowPoint, nNowRanking));
				goMode[1].SetInfoDetail(strTitle, strDesc);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Without challenge data, this requests it and clears flag 3. A selected card pushes the
	/// challenge scene. An unselected card shows the next level and stage, computed from the
	/// current level and the stage cleared in it.
	/// </summary>
	private bool _ClickChallengeMode( bool bSelected )
	{
		if( !LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.ChallengeInfoReceived )
		{
			REQ_CHALLENGE_INFO();
			m_bSubButtonClick[3] = false;
		}
		else if( bSelected )
		{
			LEVEL_MANAGER.PushScene( GameScene.ChallengeMainScene, false );
		}
		else
		{
			int nLvl = 0;
			int nStage = 0;
			
			ushort nCurLvl = (ushort)GlobalData.m_PlayData.challengeMgr.currLevel;
			ushort nClearStage = (ushort)LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.GetClearStageInLevel(nCurLvl);
			
			
			GlobalData.m_PlayData.challengeMgr.GetNextStageInfo(nCurLvl, nClearStage, out nLvl, out nStage);
			
			string szTitle = "진행 상황";
			string szDesc = string.Format("LEVEL {0}\nSTAGE {1}", nLvl, nStage);
			goMode[3].SetInfoDetail(szTitle, szDesc);
		}
		
		return true;
		
	}
	
	//! Recieve Response From External Service
	public override void OnHiveMessageRecv( C2SModule.Api api )
	{
		switch( api )
		{
		case C2SModule.Api.PromotionShow:
			GameUI.ActiveLoadingUI( false, string.Empty );
			break;
		}
	}
	
	/// <summary>
	/// Second-page buttons act only when selected. Option opens the options scene at jump index 0
	/// and GameInfo at index 3. Notice first registers this scene for the external callback and
	/// shows a loading overlay that OnHiveMessageRecv later hides.
	/// </summary>
	private bool _ClickSecondPageButton( E_GAME_MODE eMode, bool bSelected)
	{
		if( bSelected )
		{
			switch( eMode )
			{
			case E_GAME_MODE.TeamManagement	: LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false); break;
			case E_GAME_MODE.Shop			: LEVEL_MANAGER.PushScene(GameScene.ShopScene, false); break;
			case E_GAME_MODE.MailBox		: LEVEL_MANAGER.PushScene(GameScene.MailBoxScene, false); break;
			case E_GAME_MODE.Mission		: LEVEL_MANAGER.PushScene(GameScene.MissionScene, false); break;					
			case E_GAME_MODE.Option			: LEVEL_MANAGER.SetGameOptionJump( 0 ); LEVEL_MANAGER.PushScene(GameScene.OptionScene, false); break;
			case E_GAME_MODE.Notice:
			{		
				HiveModuleDelegate.SetHiveMessageMono( this );
				GameUI.ActiveLoadingUI( true, string.Empty );
				HiveModuleDelegate.PromotionShow( "event", true );
			}
				break;
			case E_GAME_MODE.GameInfo:	// game info tab
				LEVEL_MANAGER.SetGameOptionJump( 3 );
				LEVEL_MANAGER.PushScene(GameScene.OptionScene, false); 
				break;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Plays the select sound itself, so a deselected promotion card makes the sound twice together
	/// with OnModeClicked. Without data, it requests it and clears flag 2. A deselected card
	/// refreshes the summary, and a selected card behaves like OnClickPromotionMode.
	/// </summary>
	private bool _ClickPromotionmMode( bool bSelected )
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT);
		
		if( !LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.bPromotionRecieveData )
		{
			REQ_PROMOTION_INFO();
			m_bSubButtonClick[2] = false;
		}
		else
		{
			if(bSelected == false)
			{
				_SetPromotionInfo();
			}
			else
			{
				if (m_btSelectedSlotIndex > 0)
				{
					REQ_PROMOTION_SELECT();
				}
				else
				{
					GlobalData.m_PlayData.mode = E_GAME_MODE.Promotion;
					LEVEL_MANAGER.PushScene(GameScene.PromotionSelectCharacter, false);
				}
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Without hit mode data, this requests it and clears flag 4. A deselected card shows the rank
	/// and best score through BuildMoneyText, and a selected card pushes the hit scene.
	/// </summary>
	private bool _ClickHitMode( bool bSelected )
	{
		if( !LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_HitModeReceived )
		{
			REQ_HITMODE_INFO();
			m_bSubButtonClick[4] = false;
		}
		else
		if(bSelected == false)
		{
			string szTitle = "랭킹 : " + Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nRanking ) + "위";
			string szDesc = "최고점수 : " + Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nMaxScore ) + "점";
			goMode[4].SetInfoDetail( szTitle, szDesc );
		}
		else
		{
			LEVEL_MANAGER.PushScene(GameScene.HitMain, false);
		}
		
		return true;
	}
	
	//--------------------------------------

	void onDragStarted_MenuScroll()
	{
		// Both bottom panels are activated and the touch blocker shown so the cross-fade is
		// visible and taps are held off while dragging.
		bMenuScrollMoving = true;

		Bottom_BlockTouch.SetActive(true);
		Bottom_Pannel[0].gameObject.SetActive(true);
		Bottom_Pannel[1].gameObject.SetActive(true);
	}
	void onDragMoving_MenuScroll()
	{
		if(!bMenuScrollMoving)
			return;
		
		// The offset is divided by the negative page width, so x = 0 gives 0 and x = -800 gives 1.
		// For x = -200 the ratio is 0.25, making the first panel's alpha 0.75 and the second's
		// 0.25. The values are not clamped here.
		float screenWidth = 800; // UI Screen Width.
		float displayWidth = Menu_ScrollView.transform.localPosition.x;

		displayWidth /= -screenWidth;

		float showPage1_display, showPage2_display;
		showPage1_display = 1.0f - displayWidth;
		showPage2_display = displayWidth;
		
		Bottom_Pannel[0].alpha = showPage1_display;
		Bottom_Pannel[1].alpha = showPage2_display;
	}
	/// <summary>
	/// When scrolling stops, a panel above 0.9 alpha snaps to 1 and stays active, and any other
	/// panel is deactivated. A stop at x = -60 gives 0.925 and 0.075, so only the first page
	/// remains.
	/// </summary>
	void onStoppedMoving_MenuScroll()
	{	
		if(!bMenuScrollMoving)
			return;
		
		bMenuScrollMoving = false;
		
		Debug.Log("Stopped");
		
		Bottom_BlockTouch.SetActive(false);

		if(Bottom_Pannel[0].alpha > 0.9f) {
			Bottom_Pannel[0].alpha = 1.0f;
			Bottom_Pannel[0].gameObject.SetActive(true);
		} else {
			Bottom_Pannel[0].gameObject.SetActive(false);
		}
		
		if(Bottom_Pannel[1].alpha > 0.9f) {
			Bottom_Pannel[1].alpha = 1.0f;
			Bottom_Pannel[1].gameObject.SetActive(true);
		} else {
			Bottom_Pannel[1].gameObject.SetActive(false);
		}
	}
	
	//-----------

	public void Button_GooglePlay_Click()
	{
		Debug.Log("Button_GooglePlay_Click");
		
		if(SocialManager.IsLogin())
		{
			SocialManager.ShowAchievements();
		}
		else
		{
			SocialManager.Login();
		}
	}


	/// <summary>
	/// Sends the scene enum as a single byte, so its values must fit in 0 to 255.
	/// </summary>
	private void _NOTIFY_GAME_SCENE( E_SERVER_GAME_SCENE currentScene )
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)currentScene );
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Shows a loading overlay and sends a request with no body; ANS_CHALLENGE_INFO hides the
	/// overlay.
	/// </summary>
	public void REQ_CHALLENGE_INFO()
	{
		GameUI.ActiveLoadingUI( true, string.Empty );
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_CHALLENGE_INFO );
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// Payload order: total count (int32), reward star count (int32), level count (byte), then
	/// three bytes per level giving level, cleared stage and stars. The level array is sized from
	/// the property table, not from the packet. The current level is the highest level received,
	/// with a minimum of 1, so levels 1, 2 and 3 give 3.
	/// </summary>
	public void ANS_CHALLENGE_INFO()
	{
		GameUI.ActiveLoadingUI( false, string.Empty );
		
		LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.ChallengeInfoReceived = true;


		LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nTotalCount = NETMANAGER.Read.ReadInt32();	// 총 측정 샏수
		LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nRewardStarCount = NETMANAGER.Read.ReadInt32(); // 획득 보상 별갯수
		LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nLevelCount = NETMANAGER.Read.ReadByte();	// 레벨 개수 
		BChallengePropertyTBL mChallengePropertyTBL = GlobalData.GetTable( TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL ) as BChallengePropertyTBL;

		int nLvCnt = LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nLevelCount;
		LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData = new S_ChallengeLevelData[ mChallengePropertyTBL.LevelCount ];
		int nCurLevel = 1;
		for (int i = 0; i < nLvCnt; ++i)
		{
			byte btLevel = NETMANAGER.Read.ReadByte(); // 레벨 idx
			byte btClearStage = NETMANAGER.Read.ReadByte(); // 레벨별 클리어 스테이지
			byte btLevelStarCount = NETMANAGER.Read.ReadByte(); // 레벨 클리어별 획득한 별갯수

			// Entries beyond the table's level count are skipped, but only after their three bytes
			// are read, so the stream stays in step.
			if ( i >= LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData.Length )
			{
				continue;
			}

			LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i] = new S_ChallengeLevelData();
			LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nLevel = btLevel;
			LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nClearStage = btClearStage;
			LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nLevelStarCount = btLevelStarCount;
			// Each stage star array is sized by the table's stage count for position i + 1, not by
			// the level byte received.
			LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nStageStarCount = new int[ mChallengePropertyTBL.GetStageCount(i + 1)]; // 테이블에서 수치 입력

			if ( nCurLevel < LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nLevel )
			{
				nCurLevel = LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nLevel;
			}
		}

		GlobalData.m_PlayData.challengeMgr.currLevel = nCurLevel;

		int nLvl = 0;
		int nStage = 0;
		ushort nClearStage = (ushort)LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.GetClearStageInLevel( nCurLevel );
		
		GlobalData.m_PlayData.challengeMgr.GetNextStageInfo( nCurLevel, nClearStage, out nLvl, out nStage );
		
		string szTitle = "진행 상황";
		string szDesc = string.Format( "LEVEL {0}\nSTAGE {1}", nLvl, nStage );
		goMode[3].SetInfoDetail( szTitle, szDesc );
		
		// Stores the next stage for the challenge manager so the challenge scene starts there;
		// flag 3 then decides whether that scene is pushed.
		GlobalData.m_PlayData.challengeMgr.stage = nStage;
		
		if( m_bSubButtonClick[3] )
		{
			LEVEL_MANAGER.PushScene( GameScene.ChallengeMainScene, false );
		}
	}

	
	public void REQ_HITMODE_INFO()
	{
		GameUI.ActiveLoadingUI( true, string.Empty ) ;
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_HOMERUN_INFO );		
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Payload order: pitcher index (uint16), max score, max combo, ranking, batter card UID (all
	/// int32). The pitcher UID is the index modulo the table's hash count plus one, so 17 with a
	/// count of 5 gives 3, always within 1 to the count.
	/// </summary>
	public void ANS_HITMODE_INFO()
	{
		GameUI.ActiveLoadingUI( false, string.Empty )  ; 
		
		BBattingPitcherTBL battingPitcherTBL = GlobalData.GetTable( TBL_NAME.eTN_BATTING_PITCHER_TBL ) as BBattingPitcherTBL;

		LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_HitModeReceived = true;

		
		BBattingPitcher battingPitcher = null;
		int nPitcherUID = (ushort)NETMANAGER.Read.ReadUInt16() % battingPitcherTBL.GetHashCount() + 1;
		
		// When no pitcher row matches, the previously stored pitcher card UID is kept.
		if( battingPitcherTBL.FindFromTBL( nPitcherUID, out battingPitcher ) )
		{
			LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_nPitcherCardUID = battingPitcher.nPlayerCardUID;
		}

		LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nMaxScore = NETMANAGER.Read.ReadInt32(); // 맥스 점수

		LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nMaxCombo = NETMANAGER.Read.ReadInt32(); // 맥스 콤보

		LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nRanking = NETMANAGER.Read.ReadInt32(); // 랭킹

		LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.m_nBatterCardUID = NETMANAGER.Read.ReadInt32(); // 타자 코스튬 

		string szTitle = "랭킹 : " + Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nRanking ) + "위";
		string szDesc = "최고점수 : " + Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_HitModeInfo.nMaxScore ) + "점";
		goMode[4].SetInfoDetail( szTitle, szDesc );
		
		if( m_bSubButtonClick[4] )
		{
			LEVEL_MANAGER.PushScene( GameScene.HitMain, false );
		}
	}

	/// <summary>
	/// Returns without sending or showing the loading overlay when battle data is already received.
	/// </summary>
	public void REQ_BATTLE_INFO()
	{
		if ( LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived == true )
			return;

		GameUI.ActiveLoadingUI( true, string.Empty ) ;
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_BATTLE_INFO );	
		NETMANAGER.Write.SerializeEnd();            
	}
	
	/// <summary>
	/// Payload order: ranking (int16), points (int32), grade (byte). The received flag is set and
	/// the overlay hidden before parsing.
	/// </summary>
	public void ANS_BATTLE_INFO()
	{
		BBattleGradeTBL mBattleGradeTBL = GlobalData.GetTable( TBL_NAME.eTN_BATTLE_GRADE_TBL ) as BBattleGradeTBL;
		BBattleGradeData mBattleGradeData = null;
		
		LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived = true;

		GameUI.ActiveLoadingUI( false, string.Empty );
		
		short nNowRanking = NETMANAGER.Read.ReadInt16(); // 랭킹
		int nNowPoint = NETMANAGER.Read.ReadInt32();	// 승점
		byte nNowGrade = NETMANAGER.Read.ReadByte();	// 등급

		LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.sNowRanking = nNowRanking;
		LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.nNowPoint = nNowPoint;
		LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.btNowGrade = nNowGrade;
		
		// 아직 등급 정보가 서버로부터 넘어오지 않은 경우		
		if(nNowGrade == 0)
		{  
			if( m_bSubButtonClick[1] )
			{
				LEVEL_MANAGER.PushScene( GameScene.BattleMode_MainScene, false );
			}
			return;
		}
		
		mBattleGradeData = mBattleGradeTBL.GetBattleGradeData( nNowGrade );
		LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.szGradeName = mBattleGradeData.szName;
		
		string strTitle = string.Format("현재 등급 : {0}", mBattleGradeData.szName);
		string strDesc = Utility.GetLinePeedText(string.Format("현재 승점 : {0}점^&현재 랭킹 : {1}위", nNowPoint, nNowRanking));
		goMode[1].SetInfoDetail(strTitle, strDesc);
		
		if( m_bSubButtonClick[1] )
		{
			LEVEL_MANAGER.PushScene( GameScene.BattleMode_MainScene, false );
		}
	}
	

	public void REQ_PROMOTION_INFO()
	{
		GameUI.ActiveLoadingUI( true, string.Empty);
	
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_PROMOTION_INFO );	
		NETMANAGER.Write.SerializeEnd();        
	}
	
	/// <summary>
	/// Payload order: slot, season, level, round and type as bytes, then a float record and two
	/// int16 records. Everything is stored in the promotion info, and slot 0 shows the
	/// create-trainee text instead of the summary.
	/// </summary>
	public void ANS_PROMOTION_INFO()
	{
		GameUI.ActiveLoadingUI( false, string.Empty);
		
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.bPromotionRecieveData = true;
		byte nCurrSlot = NETMANAGER.Read.ReadByte();
		m_btSelectedSlotIndex = nCurrSlot;
		
		byte nInfoSeason = NETMANAGER.Read.ReadByte();
		byte nInfoLevel = NETMANAGER.Read.ReadByte();
		byte nInfoRound = NETMANAGER.Read.ReadByte();
		byte nInfoType = NETMANAGER.Read.ReadByte();
		
		float fInfoRecord1 = NETMANAGER.Read.ReadFloat();
		short nInfoRecord2 = NETMANAGER.Read.ReadInt16();
		short nInfoRecord3 = NETMANAGER.Read.ReadInt16();
		
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoSlot = m_btSelectedSlotIndex;
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoLevel = nInfoLevel;
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoSeason = nInfoSeason;
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoRound = nInfoRound;
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoType = nInfoType;
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.fRecord1 = fInfoRecord1;
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRecord2 = nInfoRecord2;
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRecord3 = nInfoRecord3;
		
		if(m_btSelectedSlotIndex == 0)
		{
			goMode[2].SetInfoDetail("육성 모드", "육성 선수를 생성 해 주세요");
			return ;
		}
		
		_SetPromotionInfo();
	}
	
	/// <summary>
	/// Notifies the server of the promotion game scene before sending the select request with the
	/// saved slot byte, then shows a loading overlay.
	/// </summary>
	public void REQ_PROMOTION_SELECT()
	{
		_NOTIFY_GAME_SCENE( E_SERVER_GAME_SCENE.eGS_PROMOTION );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_PROMOTION_SELECT );	
		NETMANAGER.Write.Serialize(m_btSelectedSlotIndex);
		NETMANAGER.Write.SerializeEnd();

		GameUI.ActiveLoadingUI( true, string.Empty);
	}
	
	/// <summary>
	/// Parses the selected trainee in strict wire order and pushes the promotion main scene at the
	/// end. If FindCardCharacter returns null, the method returns with no scene pushed and the
	/// remaining fields are not read.
	/// </summary>
	public void ANS_PROMOTION_SELECT()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.ResetData();

		// 공용 정보
		int nCharSlot = NETMANAGER.Read.ReadByte();
		byte nFixed = NETMANAGER.Read.ReadByte();
		int nPlayerCardUID = NETMANAGER.Read.ReadInt32();
		string strName = NETMANAGER.Read.ReadString();
		int nPositionIdx = NETMANAGER.Read.ReadByte();
		int nHand = NETMANAGER.Read.ReadByte();
		int nBackNumber = NETMANAGER.Read.ReadByte();
		int nBodyTypeUID = NETMANAGER.Read.ReadInt32();
		int nShirtStyle = NETMANAGER.Read.ReadByte();
		int nPantsStyle = NETMANAGER.Read.ReadByte();
		byte nRace = NETMANAGER.Read.ReadByte();
		int nMotionCardUID = NETMANAGER.Read.ReadInt32();
		int nExPartsUID = NETMANAGER.Read.ReadInt32();
		int nTrainingPoint = NETMANAGER.Read.ReadInt32();
		byte btTrainingType = NETMANAGER.Read.ReadByte();
		byte btTrainingLevel = NETMANAGER.Read.ReadByte();
		int nTrainingTime = NETMANAGER.Read.ReadInt32();
		
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot = nCharSlot;
		
		PromotionCharacterData promotionCharacterData =
				GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true );
		
		if( promotionCharacterData == null )
		{
			return;
		}

		promotionCharacterData.IsFixed = nFixed == 1 ? true : false;
		
		// 기타 파츠 변경 정보
		int nPartsCount = NETMANAGER.Read.ReadByte();
		// The parts array is sized by the entry count, and each UID is placed at its own index
		// only if that index fits. With count 3 and entries (0,a), (2,b), (5,c), the result is [a,
		// 0, b] and c is dropped.
		uint[] nPartsUIDList = new uint[nPartsCount];
		for( int offset = 0; offset < nPartsCount; ++offset )
		{
			int nPartsIdx = NETMANAGER.Read.ReadByte();
			uint nPartsUID = (uint)NETMANAGER.Read.ReadInt32();
			if( nPartsIdx < nPartsUIDList.Length )
			{
				nPartsUIDList[nPartsIdx] = nPartsUID;
			}
		}
		
		// 성장형 스탯 변경 정보
		nPartsCount = NETMANAGER.Read.ReadByte();
		// Each stat bonus is written at its index only when that index is inside nAddStat.
		for( int offset = 0; offset < nPartsCount; ++offset )
		{
			int nStatusIdx = NETMANAGER.Read.ReadByte();
			int nGrowStat = NETMANAGER.Read.ReadByte();
			
			if( nStatusIdx < promotionCharacterData.GetCurrentCharacterData().nAddStat.Length )
			{
				promotionCharacterData.GetCurrentCharacterData().nAddStat[nStatusIdx] = nGrowStat;
			}
		}
		
		// 수비성향 정보
		int nPositionValue0 = NETMANAGER.Read.ReadByte();
		int nPositionValue1 = NETMANAGER.Read.ReadByte();
		int nPositionValue2 = NETMANAGER.Read.ReadByte();
		int nPositionValue3 = NETMANAGER.Read.ReadByte();
		int nPositionValue4 = NETMANAGER.Read.ReadByte();
		
		// 구종 정보
		byte nPitchInfo1 = NETMANAGER.Read.ReadByte();
		byte nPitchInfo2 = NETMANAGER.Read.ReadByte();
		byte nPitchInfo3 = NETMANAGER.Read.ReadByte();
		
		// 시즌 정보
		nPartsCount = NETMANAGER.Read.ReadByte();
		// All three season records are replaced with fresh objects before the entries are applied,
		// so types missing from the packet show as empty. An entry is stored only when both its
		// type and its index are in range.
		for( int i = 0; i < 3; ++i )
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[i] = new PlayerRecord();
		}
		for( int offset = 0; offset < nPartsCount; ++offset )
		{
			int nRecordType = NETMANAGER.Read.ReadByte();
			int nRecordIdx = NETMANAGER.Read.ReadByte();
			int nRecord = NETMANAGER.Read.ReadInt32();
			
			if( nRecordType < GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord.Length
			    && nRecordIdx < GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[nRecordType].m_Record.Length )
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[nRecordType].m_Record[nRecordIdx] = nRecord;
			}
		}
		
		promotionCharacterData.GetCurrentCharacterData().nSlot = nCharSlot;
		// The trainee's card UID is derived from its slot, so slot 2 becomes 90000002.
		promotionCharacterData.GetCurrentCharacterData().nPlayerCardUID = (uint)( 90000000 + nCharSlot );
		promotionCharacterData.GetCurrentCharacterData().nBodyUID = (uint)nBodyTypeUID;
		promotionCharacterData.GetCurrentCharacterData().szName = strName;
		promotionCharacterData.GetCurrentCharacterData().nPosition = nPositionIdx;
		promotionCharacterData.GetCurrentCharacterData().nHand = nHand;
		promotionCharacterData.GetCurrentCharacterData().nBackNumber = nBackNumber;
		promotionCharacterData.GetCurrentCharacterData().nShirtStyle = nShirtStyle;
		promotionCharacterData.GetCurrentCharacterData().nPantsStyle = nPantsStyle;
		promotionCharacterData.GetCurrentCharacterData().nRace = nRace;
		promotionCharacterData.GetCurrentCharacterData().nMotionUID = (uint)nMotionCardUID;
		promotionCharacterData.GetCurrentCharacterData().nExPartsUID = (uint)nExPartsUID;
		
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningPoint = nTrainingPoint;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType = btTrainingType;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel = btTrainingLevel;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningTime = nTrainingTime;
		// Stores the time the training data arrived, next to the remaining training time, using
		// RealTime.time.
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.fTrainingPacketStartTime = RealTime.time;
		
		// Slots 1 to 3 are marked as batters, matching _SetPromotionInfo, which formats slots 1 to
		// 3 with batting records and slots 4 to 6 with pitching records.
		promotionCharacterData.GetCurrentCharacterData().bBatter = ( nCharSlot == 1 || nCharSlot == 2 || nCharSlot == 3 ) ? true : false;
		promotionCharacterData.GetCurrentCharacterData().nPartsUID = nPartsUIDList;
		promotionCharacterData.Load( promotionCharacterData.GetCurrentCharacterData() );
		
		int nSeasonNumber = NETMANAGER.Read.ReadInt32();
		int nSeasonLevel = NETMANAGER.Read.ReadInt32();
		int nRoundNumber = NETMANAGER.Read.ReadInt32();
		int nSeriesType = NETMANAGER.Read.ReadInt32();
		int nSeriesRank = NETMANAGER.Read.ReadInt32();
		byte btMySlotIndex = NETMANAGER.Read.ReadByte();
		byte btCheckPoint = NETMANAGER.Read.ReadByte();
		byte btMyCondition = NETMANAGER.Read.ReadByte();
		
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber = nSeasonNumber;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel = nSeasonLevel;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber = nRoundNumber;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType = nSeriesType;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesRank = nSeriesRank;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex = btMySlotIndex;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btCheckPoint = btCheckPoint;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMyCondition = btMyCondition;
		
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nOrignalBatOrder = -1;
		
		byte nCount = NETMANAGER.Read.ReadByte();
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList = new System.Collections.Generic.List<LeagueTeamRanking>();
		for( int offset = 0; offset < nCount; ++offset )
		{
			LeagueTeamRanking tmpLeagueTeamRanking = new LeagueTeamRanking();
			
			byte previous_ranking = NETMANAGER.Read.ReadByte();
			byte team = NETMANAGER.Read.ReadByte();
			byte now_win = NETMANAGER.Read.ReadByte();
			byte now_Draw = NETMANAGER.Read.ReadByte();
			byte now_lose = NETMANAGER.Read.ReadByte();
			short successive = NETMANAGER.Read.ReadInt16();
			
			// A team byte equal to the player's team enum plus one marks the player's own row by
			// copying the personal team UID into it.
			if( team == (byte)(Utility.GetTeamUID( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1) )
			{
				tmpLeagueTeamRanking.m_teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
			}
			
			tmpLeagueTeamRanking.m_PrevRank = previous_ranking;
			tmpLeagueTeamRanking.m_team = (KBO_TEAM)team;
			tmpLeagueTeamRanking.m_Record.m_Win = now_win;
			tmpLeagueTeamRanking.m_Record.m_Lose = now_lose;
			tmpLeagueTeamRanking.m_Record.m_Draw = now_Draw;
			tmpLeagueTeamRanking.m_Successive = successive;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList.Add(tmpLeagueTeamRanking);
		}
		
		// With no team rows in the packet, 20 placeholder rows are built, two per team byte 0 to 9
		// with previous ranks 1 and 2 and zero records.
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList.Count <= 0 )
		{
			for( int teamCount = 0; teamCount < 10; ++teamCount )
			{
				for( int nRanking = 1; nRanking <= 2; ++nRanking )
				{
					LeagueTeamRanking tmpLeagueTeamRanking = new LeagueTeamRanking();
					byte team = (byte)teamCount;
			
					if( team == (byte)(Utility.GetTeamUID( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1) )
					{
						tmpLeagueTeamRanking.m_teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
					}
					
					tmpLeagueTeamRanking.m_PrevRank = nRanking;
					tmpLeagueTeamRanking.m_team = (KBO_TEAM)team;
					tmpLeagueTeamRanking.m_Record.m_Win = 0;
					tmpLeagueTeamRanking.m_Record.m_Lose = 0;
					tmpLeagueTeamRanking.m_Record.m_Draw = 0;
					tmpLeagueTeamRanking.m_Successive = 0;
					GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList.Add(tmpLeagueTeamRanking);
				}
			}
		}
		
		// 수비 포지션 수치
		byte nPositionValueCount = NETMANAGER.Read.ReadByte();
		for( int positionValueOffset = 0; positionValueOffset < nPositionValueCount; ++positionValueOffset )
		{
			byte btPositionIndex = NETMANAGER.Read.ReadByte();
			byte btPositionValue = NETMANAGER.Read.ReadByte();
			
			// Received values are raised by one and capped at 100, so 42 becomes 43 and 99 or 120
			// becomes 100. Indices outside btPositionValue are skipped.
			++btPositionValue;
			
			if( btPositionValue >= 100 )
			{
				btPositionValue = 100;
			}
			
			if( btPositionIndex < promotionCharacterData.GetCurrentCharacterData().btPositionValue.Length )
			{
				promotionCharacterData.GetCurrentCharacterData().btPositionValue[btPositionIndex] = btPositionValue;
			}
		}
		
		// 구종 수치
		byte nPitchValueCount = NETMANAGER.Read.ReadByte();
		for( int pitchValueOffset = 0; pitchValueOffset < nPitchValueCount; ++pitchValueOffset )
		{
			byte btPitchIndex = NETMANAGER.Read.ReadByte();
			byte btPitchValue = NETMANAGER.Read.ReadByte();
			
			// Pitch values follow the same rule: one is added, the result is capped at 100, and
			// only indices inside btPitchValue are stored.
			++btPitchValue;
			
			if( btPitchValue >= 100 )
			{
				btPitchValue = 100;
			}
			
			if( btPitchIndex < promotionCharacterData.GetCurrentCharacterData().btPitchValue.Length )
			{
				promotionCharacterData.GetCurrentCharacterData().btPitchValue[btPitchIndex] = btPitchValue;
			}
		}
		
		// 아이템 목록
		byte btEquipItemCount = NETMANAGER.Read.ReadByte() ;
		int[] nEquipItemUIDs = new int[btEquipItemCount];
		
		for( int nEquipOffset = 0; nEquipOffset < btEquipItemCount; ++nEquipOffset )
		{
			nEquipItemUIDs[nEquipOffset] = NETMANAGER.Read.ReadInt32() ;
		}
		
		// 랭크 별 성장 수치 적용
		promotionCharacterData.ResetItemStat();
		promotionCharacterData.SetEquipItem( nEquipItemUIDs );
		
		for( PLAYERCARD_ADD_STAT eStat = PLAYERCARD_ADD_STAT.C_STAMINA; (int)eStat < 11; ++eStat )
		{
			promotionCharacterData.GetPlayerCard().AddStatus( eStat, promotionCharacterData.GetTotalAddStat( eStat ) );
		}
		
		
		GlobalData.m_PlayData.mode = E_GAME_MODE.Promotion;
		
		// 스탯 임시 적용
		promotionCharacterData.UpdatePlayerCardGrade();
		
		LEVEL_MANAGER.PushScene( GameScene.PromotionMainScene,	false );
	}
	
	/// <summary>
	/// Closes the OK/Cancel popup and starts the practice tutorial match, the same as tutorial
	/// statuses 1 and 2 in Update.
	/// </summary>
	public void OnTutorialStart()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false );

		PracticeMatch.SetTutorialData();
		PracticeMatch.StartGame( false );
	}
	/// <summary>
	/// Closes the current popup, then asks again with string 230066. Yes calls OnTutorialStart and
	/// no calls OnTutorialCancel; both are passed by method name.
	/// </summary>
	public void OnTutorialCancelWarning()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, true );

		GameUI.ActiveOKCancelPopup( true , string.Empty, BCommonStringTBL.GetStringG(230066), this, "OnTutorialStart", "OnTutorialCancel", BCommonStringTBL.GetStringG(230069), BCommonStringTBL.GetStringG(230070) );

	}
	/// <summary>
	/// Declining the tutorial sends status 100 to the server and sets it locally, which matches one
	/// of the statuses that allow auto login in Update.
	/// </summary>
	public void OnTutorialCancel()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_TUTORIAL_UPDATE );
		NETMANAGER.Write.Serialize((byte)100);
		NETMANAGER.Write.SerializeEnd();				
		LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 100;
	}
	
	/// <summary>
	/// Replaces the open OK popup with string 230200, whose OK calls OnTutorialStartTeamManagement
	/// by name.
	/// </summary>
	public void OnTutorialTeamManagementGuide()
	{
		GameUI.ActiveOKPopup( false, string.Empty, null, string.Empty, 40 );
		GameUI.ActiveOKPopup( true , BCommonStringTBL.GetStringG(230200), this, "OnTutorialStartTeamManagement", 40 );
	}
	
	/// <summary>
	/// Closes both popup kinds and shows the tutorial guide UI that Start hid.
	/// </summary>
	public void OnTutorialStartTeamManagement()
	{
		GameUI.ActiveOKPopup( false, string.Empty, null, string.Empty, 40 );
		
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false );
		
		goTutorialGuidUI.SetActive(true);
	}

	/// <summary>
	/// Opens the offerwall view through the external module.
	/// </summary>
	public void Button_FreeStar()
	{
		HiveModuleDelegate.PromotionShow("offerwall", true);
	}
	
	
	/// <summary>
	/// The title comes from nInfoLevel: 0 uses a fixed title, 1 and 2 format the season and league
	/// level, and any other level leaves the title empty. The description comes from the slot:
	/// slots 1 to 3 use batting records and 4 to 6 pitching records, with the float shown to three
	/// decimals, so 0.3125 shows as "0.313". Any other slot replaces both title and description
	/// with the create-trainee text.
	/// </summary>
	private void _SetPromotionInfo()
	{
		string szTitle = string.Empty;
		
		switch(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoLevel)
		{
		case 0:
			szTitle = "스프링캠프";
			break;
		case 1:
		case 2:
			szTitle = string.Format( "{0}시즌 {1}군 리그 진행 중", LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoSeason,
			                        LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoLevel );
			break;
		}
		
		string szDesc = string.Empty;
		switch(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nInfoSlot)
		{
		case 1:
		case 2:
		case 3:
			
			szDesc = Utility.GetLinePeedText(string.Format("{0:F3}^&{1}홈런 {2}타점",
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.fRecord1,
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRecord2,
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRecord3));

			break;
		case 4:
		case 5:
		case 6:
			szDesc = Utility.GetLinePeedText(string.Format("{0:F3}^&{1}승 {2}패",
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.fRecord1,
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRecord2,
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRecord3));
			break;
		default:
			szTitle = "육성 모드";
			szDesc = "육성 선수를 생성 해 주세요";
			break;
		}
		
		goMode[2].SetInfoDetail( szTitle, szDesc );
	}
}
