/*
 * Runs the options screen. Start finds the level and network managers by object name, registers
 * this component for server replies and module callbacks, and fills the info labels. It then
 * builds the intro and staff roll lists, loads the saved audio and toggle settings, and opens the
 * tab picked by the level manager's jump value. Tab switching and the setting buttons are in the
 * other part of the class. This part handles the replies to team deletion and league cancel, and
 * the push description and login callbacks. bLoginExecButton and nTeamDeleteItemCount are shared
 * by both parts, and Update scrolls the staff roll while it is shown.
 */
using UnityEngine;

public partial class OptionSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Set in Start from the object named "LevelManager"; most methods use it without a null check,
    /// so the scene needs that object to exist.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER = null;
    /// <summary>
    /// Set in Start from the object named "NetManager"; the request and reply methods use it
    /// without a null check.
    /// </summary>
    private s_NetManager NETMANAGER = null;

    /// <summary>
    /// When true the login button calls HiveLogin, and when false it logs out; UpdateLoginButton
    /// sets it from the current login type.
    /// </summary>
    private bool bLoginExecButton = true;
    private bool bPushDescRecv = false;
    private bool bPushUse = false;

    /// <summary>
    /// The open tab, which only ChangeState changes.
    /// </summary>
    private OPTION_SCENE_STATE m_OptionSceneState = OPTION_SCENE_STATE.eOSS_OPTION;

    /// <summary>
    /// Indexed by (int)OPTION_SCENE_STATE, so the array order must match that enum.
    /// </summary>
    [SerializeField]
    private UIToggle[] ToggleTab = null;

    #region Info
    [SerializeField]
    private GameObject Group_Info = null;
    [SerializeField]
    private UILabel Info_CSCode = null;
    [SerializeField]
    private UILabel Info_GameVer = null;
    #endregion

    #region Intro
    [SerializeField]
    private GameObject Group_Intro = null;
    [SerializeField]
    private UIScrollView Intro_ScrollView = null;
    [SerializeField]
    private UITable Intro_Table = null;
    [SerializeField]
    private GameObject Intro_content = null;
    [SerializeField]
    private GameObject Intro_Title = null;
    #endregion


    #region Option
    [SerializeField]
    private GameObject Group_Option = null;
    [SerializeField]
    private GameObject[] ActiveIcon_On = null;
    [SerializeField]
    private GameObject[] MuteIcon_On = null;
    /// <summary>
    /// Indexed by OPTION_PROGRESSBAR; each value mirrors one saved volume in save_Config, with 0
    /// and 1 used as the empty and full ends.
    /// </summary>
    [SerializeField]
    private UIProgressBar[] Option_ProgressBar = null;
    [SerializeField]
    private UIToggle Option_Toggle_AutoContact = null;
    [SerializeField]
    private UIToggle Option_Toggle_Alram = null;
    #endregion

    #region StaffRoll
    [SerializeField]
    private GameObject Group_StaffRoll = null;

    [SerializeField]
    private GameObject StaffRoll_content = null;
    [SerializeField]
    private UIScrollView StaffRoll_ScrollView = null;
    [SerializeField]
    private UITable StaffRoll_Table = null;
    #endregion

    [SerializeField]
    private GameObject Info_Button_Login;
    [SerializeField]
    private GameObject Label_ItemCount;
    [SerializeField]
    private GameObject Info_Button_Privacy;
    [SerializeField]
    private GameObject Info_Button_Coupon;

    /// <summary>
    /// Count of owned team-delete items, refreshed in Start, Button_Option_TeamReset and
    /// _REQ_TEAM_DELETE; the reset popup opens only when it is above zero.
    /// </summary>
    private int nTeamDeleteItemCount = 0;

    #region Base methods
    void Start()
    {
        GameObject go = GameObject.Find("LevelManager");
        if (go)
        {
            LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.NetResumeReconnect = true;
        }

        GameObject go_net = GameObject.Find("NetManager");
        if (go_net)
        {
            NETMANAGER = go_net.GetComponent<s_NetManager>();
            // Registers this scene as the INetwork target, so server replies reach
            // OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        GlobalData.SetGameManager(this);
        // Registers this component so module results come back through OnHiveMessageRecv.
        HiveModuleDelegate.SetHiveMessageMono(this);



        UpdateLoginButton();

        // This loading overlay is closed by the PushDesc callback, which answers the request that
        // InitOption sends below.
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.OPTION, BCommonStringTBL.GetStringG(230145));


        uint nItemUID = 0;
        var tblItem = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        nTeamDeleteItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, tblItem, out nItemUID);


        Info_CSCode.GetComponent<UILabel>().text = @"CS Code : " + HiveModuleDelegate.vid;
        Info_GameVer.GetComponent<UILabel>().text = @"게임버전 : " + HiveModuleDelegate.getVersion();

        // Lets a tab toggle be off with no other tab on, which ChangeState relies on when it turns
        // toggles on itself.
        for (int i = 0; i < ToggleTab.Length; i++)
        {
            ToggleTab[i].optionCanBeNone = true;
        }

        // InitOption sends the push description request, so it must run after the loading overlay
        // above is shown.
        InitOption();
        InitIntro();
        InitStaffRoll();

        // A jump value of 3 opens the Info tab; 0 and every other value open the Option tab.
        // bClickButton is false, so the group switch is applied directly.
        if (0 == LEVEL_MANAGER.GetGameOptionJump())
        {    ChangeState(OPTION_SCENE_STATE.eOSS_OPTION, false);}
        else if (3 == LEVEL_MANAGER.GetGameOptionJump())
        {    ChangeState(OPTION_SCENE_STATE.eOSS_INFO, false);}
        else
        {   ChangeState(OPTION_SCENE_STATE.eOSS_OPTION, false);}

        string szLanguage = HiveModuleDelegate.getLanguage();
        // Equals is case-sensitive, so every language code except exactly "EN", including "en",
        // hides the privacy button.
        if (!szLanguage.Equals("EN"))
        {
            Info_Button_Privacy.SetActive(false);
        }
    }

    /// <summary>
    /// The login type "platform" puts the button in logout mode, and any other non-null type puts
    /// it in login mode; a null type leaves the flag as it was. Only logout mode restyles the
    /// button, so going back to login mode changes the flag but not the sprite or label.
    /// </summary>
    private void UpdateLoginButton()
    {
        string strLoginType = C2SModule.Sns.GetLoginType();
        if (strLoginType != null)
        {
            if (strLoginType.Equals("platform")) //로그인이 없는 상태
            {
                bLoginExecButton = false;
            }
            else
            {
                bLoginExecButton = true;
            }
        }



        // Requires the login button to have children named "Background" and "Label"; FindChild
        // returning null would throw here.
        GameObject background = Info_Button_Login.transform.FindChild("Background").gameObject;
        GameObject label = Info_Button_Login.transform.FindChild("Label").gameObject;
        if (false == bLoginExecButton)
        {
            background.GetComponent<UISprite>().spriteName = "HIVE_logout";
            label.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230146);
        }
    }

    /// <summary>
    /// While the staff roll is shown, it moves the scroll view up 20 units per second until its
    /// local y reaches 3996. Starting from 0, that takes 3996 / 20 ≈ 200 seconds, about a third of
    /// a unit per frame at 60 fps.
    /// </summary>
    void Update()
    {
        if (Group_StaffRoll.activeSelf)
        {

            if (StaffRoll_ScrollView.transform.localPosition.y < 3996)
            {
                StaffRoll_ScrollView.MoveRelative(Vector3.up * Time.deltaTime * 20);
            }
        }
    }


    /// <summary>
    /// Copies the three saved volumes into the sliders, hooks their press listeners, sets both
    /// toggles, and refreshes the mute icons. It then asks for the push description, whose reply
    /// arrives later in OnHiveMessageRecv. Button_OptionReset calls it again; onPress is assigned
    /// rather than added to, so the listeners are not doubled.
    /// </summary>
    void InitOption()
    {
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BGM].value = LEVEL_MANAGER.m_GameDataStorage.save_Config.m_bgmVolume;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_EFFECT].value = LEVEL_MANAGER.m_GameDataStorage.save_Config.m_effVolume;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].value = LEVEL_MANAGER.m_GameDataStorage.save_Config.m_broadcastVolume;

        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BGM].GetComponent<UIEventListener>().onPress = Option_ProgressBar_BGM_Press;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_EFFECT].GetComponent<UIEventListener>().onPress = Option_ProgressBar_Effect_Press;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].GetComponent<UIEventListener>().onPress = Option_ProgressBar_BroadCast_Press;

        Option_Toggle_AutoContact.optionCanBeNone = true;
        Option_Toggle_Alram.optionCanBeNone = true;
		// Only a stored 1 counts as on; any other value shows the toggle off.
		Option_Toggle_AutoContact.value = LEVEL_MANAGER.m_GameDataStorage.save_Config.m_AutoTracking == 1 ? true : false;
		Option_Toggle_Alram.value = HiveModuleDelegate.pushDesc.usePush;

        // Option_ProgressBar_BGM also plays the OK sound, so each call of this method plays it
        // once.
        Option_ProgressBar_BGM();
        Option_ProgressBar_Effect();
        Option_ProgressBar_BroadCast();

        C2SModule.Parameter parameter = new C2SModule.Parameter();
        C2SModule.Error error;
        // A failure is only logged, and the alarm toggle keeps the value set above.
        if (!C2SModule.Push.Description(parameter, out error))
        {
            HiveModuleDelegate.Log(error);
        }
    }

    /// <summary>
    /// Builds the intro as one label per call, top to bottom. The string-table ids give three
    /// titled sections and a closing line. Each " " entry adds a blank spacer line, so removing one
    /// shifts the layout.
    /// </summary>
    void InitIntro()
    {
        AddIntroText(BCommonStringTBL.GetStringG(220367), (int)TEXT_TYPE.TITLE);

        AddIntroText(" ");
        AddIntroText(BCommonStringTBL.GetStringG(220368));
        AddIntroText(BCommonStringTBL.GetStringG(220369));
        AddIntroText(BCommonStringTBL.GetStringG(220370));
        AddIntroText(BCommonStringTBL.GetStringG(220371));
        AddIntroText(BCommonStringTBL.GetStringG(220372));
        AddIntroText(BCommonStringTBL.GetStringG(220373));
        AddIntroText(BCommonStringTBL.GetStringG(220374));
        AddIntroText(" ");
        AddIntroText(" ");

        AddIntroText(BCommonStringTBL.GetStringG(220375), (int)TEXT_TYPE.TITLE);

        AddIntroText(" ");
        AddIntroText(BCommonStringTBL.GetStringG(220376));
        AddIntroText(" ");
        AddIntroText(" ");

        AddIntroText(BCommonStringTBL.GetStringG(220400), (int)TEXT_TYPE.TITLE);

        AddIntroText(" ");
        AddIntroText(BCommonStringTBL.GetStringG(220540));
        AddIntroText(BCommonStringTBL.GetStringG(220541));
        AddIntroText(" ");
        AddIntroText(BCommonStringTBL.GetStringG(220401));
        AddIntroText(BCommonStringTBL.GetStringG(220402));
        AddIntroText(BCommonStringTBL.GetStringG(220403));
        AddIntroText(BCommonStringTBL.GetStringG(220404));
        AddIntroText(" ");
        AddIntroText(" ");
        AddIntroText(" ");
                    
        AddIntroText(BCommonStringTBL.GetStringG(220450));
    }

    /// <summary>
    /// Adds one staff roll entry per table row, in the order GetStaffRoleList returns them.
    /// </summary>
    void InitStaffRoll()
    {
        BStaffRoleTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_STAFF_ROLE_TBL) as BStaffRoleTBL;
        System.Collections.Generic.List<BStaffRoleData> list = tbl.GetStaffRoleList();
        for (int i = 0; i < list.Count; i++)
        {
            AddStaffText(list[i].m_text, (int)list[i].m_nType, list[i].m_szFontColor);
        }
    }

    /// <summary>
    /// A title row clones StaffRoll_content, strips every "^&amp;" from the text and puts
    /// szFontColor directly before it, so that value must be markup the label understands. Any
    /// other row treats szText as the name of an existing scene object and moves that object under
    /// the table. If no object has that name, the row is skipped.
    /// </summary>
    void AddStaffText(string szText, int nTextType, string szFontColor)
    {
        GameObject obj = null;

        if ((int)TEXT_TYPE.TITLE == nTextType)
        {
            szText = szText.Replace("^&", string.Empty);
            obj = GameObject.Instantiate(StaffRoll_content) as GameObject;
            obj.GetComponent<UILabel>().text = string.Format("{0}{1}", szFontColor, szText);
        }
        else
        {
            obj = GameObject.Find(szText);
            if (null == obj)
            {
                return;
            }

        }
        // Setting transform.parent keeps the world transform, so the local scale is reset to one
        // after reparenting to undo the parent's scale.
        obj.transform.localPosition = StaffRoll_Table.transform.localPosition;
        obj.transform.parent = StaffRoll_Table.transform;
        obj.transform.localScale = Vector3.one;

        // Asks the table to lay out its children again; this is set after every add, so entries
        // added one after another all get positioned.
        StaffRoll_Table.repositionNow = true;
    }

    /// <summary>
    /// Clones Intro_Title for TITLE rows and Intro_content for every other type, then parents the
    /// label under Intro_Table the same way AddStaffText does.
    /// </summary>
    void AddIntroText(string szText, int nTextType = (int)TEXT_TYPE.TEXT)
    {
        GameObject obj = null;

        if ((int)TEXT_TYPE.TITLE == nTextType)
        {
            obj = GameObject.Instantiate(Intro_Title) as GameObject;
        }
        else
        {
            obj = GameObject.Instantiate(Intro_content) as GameObject;
        }

        obj.GetComponent<UILabel>().text = szText;
        obj.transform.localPosition = Intro_Table.transform.localPosition;
        obj.transform.parent = Intro_Table.transform;
        obj.transform.localScale = Vector3.one;

        Intro_Table.repositionNow = true;
    }

    public override int GetClassType()
    {
        return 73;
    }

    public override bool OnBackButton()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
        return true;
    }
    public void BackButtonClick()
    {
        GlobalData.onBackButton(true);
    }
    #endregion

    #region Utils
    /// <summary>
    /// Finds the button by object name and sets its child "Label"; both must exist, or this throws.
    /// </summary>
    private void SetUIButtonLabel(string strUIName, string _Label)
    {
        GameObject UIButtonTitle = GameObject.Find(strUIName);
        GameObject Label = UIButtonTitle.transform.FindChild("Label").gameObject;
        Label.GetComponent<UILabel>().text = _Label;
    }
    #endregion

    #region Network methods

    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    /// <summary>
    /// Each handled reply first hides the loading overlay and reads one result byte, and only 0
    /// changes anything. A non-zero result leaves all state as it was and shows no message. Other
    /// protocol types are ignored and nothing is read for them.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_TEAM_DELETE:
                {
                    GameUI.ActiveLoadingUI(false, string.Empty);
                    byte result = NETMANAGER.Read.ReadByte();
                    if (0 == result)
                    {
                        // After a successful team deletion, it resets the league data and zeroes
                        // the team fields of the personal info. It then replaces the resend
                        // checker and clears the pause-popup flag before leaving the scene.
                        if(null != LEVEL_MANAGER.m_GameDataStorage.m_LeagueData)
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.Init();

                        if (null != LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo)
                        {
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID = 0;
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_sServerTeamRate = 0;
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck = 0;
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nEmblemUID = 0;
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btEmblemLevel = 0;
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = 0;
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher = 0;
                        }

                        if (null != LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker)
                        {
                            // Replaced with a freshly initialized instance only if one existed; a
                            // null checker stays null.
                            LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker = null;                          
                            LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker = new ServerResendChecker();
                            LEVEL_MANAGER.m_GameDataStorage.m_ServerResendChecker.Initialize();
                        }                           
                        
                                                
                        if (GameUI.IsActive_GamePausePopup())
                            GameUI.s_IsActive_GamePausePopup = false;

                        // The stack is cleared first and then the team creation scene is pushed;
                        // in the other order the new scene would be cleared as well.
                        LEVEL_MANAGER.m_GameSceneManager.ClearSceneStack();
                        LEVEL_MANAGER.PushScene(GameScene.TeamCreateScene);
                    }
                }
                break;
            case PROTOCAL_TYPE.A_LEAGUE_CANCEL:
                {
                    GameUI.ActiveLoadingUI(false, string.Empty);
                    byte result = NETMANAGER.Read.ReadByte();
                    if (0 == result)
                    {
                        // Marks the league as ended after Init; the popup below shows even when
                        // the league data is null.
                        if (null != LEVEL_MANAGER.m_GameDataStorage.m_LeagueData)
                        {
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.Init();
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus = E_LEAGUE_STATUS.eLS_LEAGUE_END;
                        }
                        GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230147), null, string.Empty, 40);

                    }
                }
                break;
            default:
                break;
        }
    }

    #endregion

    #region callback
    /// <summary>
    /// PushDesc syncs the alarm toggle to the stored push flag and closes the overlay opened by
    /// Start or by the push buttons. Login refreshes the login button and closes the overlay. Other
    /// APIs are ignored.
    /// </summary>
    public override void OnHiveMessageRecv(C2SModule.Api api)
    {
        switch (api)
        {
            case C2SModule.Api.PushDesc:
                {
                    bPushDescRecv = true;
                    Option_Toggle_Alram.value = HiveModuleDelegate.pushDesc.usePush;
                    GameUI.ActiveLoadingUI(false, string.Empty);
                }
                break;
            case C2SModule.Api.Login:
                {
                    UpdateLoginButton();
                    GameUI.ActiveLoadingUI(false, string.Empty);
                }
                break;
            default:
                break;
        }
    }

    public void OnBannerEvent()
    {
        HiveModuleDelegate.PromotionShow("event", true);
    }
    public void OnBannerNotice()
    {
        HiveModuleDelegate.PromotionShow("notice", true);
    }

    public void OnFaq()
    {
        Application.OpenURL("http://terms.example/terms/policy/view/M3");
    }

    public void OnHiveMain()
    {
        HiveModuleDelegate.SnsShow("home");
    }

    /// <summary>
    /// Login mode calls HiveLogin without showing the overlay. Logout mode shows the overlay and
    /// closes it at once if Logout returns false; otherwise the overlay stays open until a callback
    /// closes it.
    /// </summary>
    public void OnLoginExec()
    {

        if (bLoginExecButton)
        {
            HiveModuleDelegate.HiveLogin();
        }
        else
        {
            GameUI.ActiveLoadingUI(true, string.Empty);
            if (false == HiveModuleDelegate.Logout())
            {
                GameUI.ActiveLoadingUI(false, string.Empty);
            }
        }
    }

    public void OnLicense()
    {
        Application.OpenURL("http://publisher.example/license/apache/");
    }

    /// <summary>
    /// Opens the same page as OnFaq.
    /// </summary>
    public void OnPromotion()
    {
        Application.OpenURL("http://terms.example/terms/policy/view/M3");
    }

    public void OnPrivacy()
    {   
        Application.OpenURL("http://us.publisher.example/news.php?m=policy");
    }

    /// <summary>
    /// Flips the stored push flag, not the toggle, and sends it; the PushDesc callback then sets
    /// the toggle to the flag and closes the overlay. Button_Option_Alram does the same.
    /// </summary>
    public void OnPush()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        if (HiveModuleDelegate.pushDesc.usePush)
        {
            HiveModuleDelegate.pushDesc.usePush = false;
        }
        else
        {
            HiveModuleDelegate.pushDesc.usePush = true;
        }

        HiveModuleDelegate.PushDescription();
    }

    #endregion


    public void OnHomePage()
    {
        HiveModuleDelegate.SnsShow("game");
    }

    public void OnCommunity()
    {
        Application.OpenURL("http://cafe.example/community2015");
    }

    public void OnQuestion()
    {
        HiveModuleDelegate.SnsShow("inquiry");
    }

}
