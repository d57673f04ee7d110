/*
 * Drives a two-step team creation scene. First the player picks one of the base teams from a
 * centered scroll list and enters a team name. Then the player picks one key batter and one key
 * pitcher from that team's 26-slot roster and confirms in a popup. Button handlers switch between
 * the eTS_TEAM and eTS_PLAYER states and share the selected team, the name and the key player UIDs
 * through fields. A new account (game index 0) first has its name checked by the server and is
 * then created with R_GAMEACCOUNT_CREATE; an existing account sends R_TEAM_CREATE, whose success
 * chains into R_GAME_BASEINFO. Server answers come back through OnReceiveServerMessage, which
 * reads each packet's fields in a fixed order into the level manager's stored data and, after
 * N_GAME_PLAYINFO, pushes the next scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamCreateSceneManager : MonoBehaviourExtend, INetwork
{
    private s_LevelManager LEVEL_MANAGER = null;
    private s_NetManager NETMANAGER = null;
    private BTeamTBL m_BTeamTBL = null;
    /// <summary>
    /// Guards Initialize so that the manager lookup, the table fetch, the team rate calculation and
    /// the UI build run only once, even if Initialize is reached again.
    /// </summary>
    private bool m_bInitialize = false;

    // 팀 정보 및 추천 분석
    private TeamRate[] m_teamRate;
    /// <summary>
    /// Roster of the selected team, filled by UI_InitPlayerCard. Slots 0 to 7 hold the fielders by
    /// position (catcher, 1B, 2B, 3B, SS, LF, CF, RF), slot 8 holds the DH, 9 to 14 the sub
    /// batters, 15 to 19 the starting pitchers and 20 to 25 the sub pitchers.
    /// </summary>
    private uint[] m_uiTeamPlayerList;
    /// <summary>
    /// Zero means no key player is chosen yet. Button_OnNextPage refuses to continue until both
    /// this field and the pitcher field are nonzero, and UI_InitSelectPlayerInfo resets both to
    /// zero.
    /// </summary>
    private uint m_uiKeyPlayerUID_Batter  = 0;
    private uint m_uiKeyPlayerUID_Pitcher = 0;
    /// <summary>
    /// Team name sent to the server. It is filled from the input or from stored personal info, and
    /// it is cleared to empty whenever Utility.CheckTeamName rejects it.
    /// </summary>
    private string m_szTeamName = string.Empty;
    /// <summary>
    /// Set by OnCenterCallback_TeamSelect to the index of the centered element in TeamElementList.
    /// Logo and table lookups add 1 to this value, while GetTeamUID and the request packets use it
    /// as it is.
    /// </summary>
    private KBO_TEAM m_SelectedTeam = KBO_TEAM.eKT_NONE;

    #region UI_Object
    [SerializeField]
    private GameObject PlayerSelectGroup      = null;
    [SerializeField]
    private GameObject PlayerSelect_BatterGroup = null;
    [SerializeField]
    private GameObject[] BatterGroup_CardPos  = null;
    [SerializeField]
    private GameObject PlayerSelect_PitcherGroup = null;
    [SerializeField]
    private GameObject[] PitcherGroup_CardPos = null;
    [SerializeField]
    private GameObject TeamSelectGroup        = null;
    [SerializeField]
    private GameObject TeamElement = null;
    [SerializeField]
    private UIScrollView TeamSelect_Scroll = null;
    [SerializeField]
    private UIWrapContent TeamSelect_Wrap = null;
    [SerializeField]
    private UIInput TeamBtnGroup_TeamNameInput = null;
    [SerializeField]
    private UILabel PlayserSelect_Desc3 = null;
    /// <summary>
    /// Filled at runtime by UI_InitTeamList; InitUI replaces any serialized contents with a new
    /// empty list before it is filled.
    /// </summary>
    [SerializeField]
    private List<GameObject> TeamElementList = null;
    // 주력선수 부분
    [SerializeField]
    private GameObject SelectGroup_Batter_Card  = null;
    [SerializeField]
    private GameObject SelectGroup_Pitcher_Card = null;
    // 버튼 Controller
    [SerializeField]
    private GameObject Button_L_Back = null;
    [SerializeField]
    private GameObject Button_R_Next = null;
    // 팀만들기 확정 팝업
    [SerializeField]
    private GameObject TeamCreatePopup = null;
    [SerializeField]
    private UITexture TeamCreate_Logo = null;
    [SerializeField]
    private UILabel TeamCreate_TeamName = null;
    [SerializeField]
    private GameObject PlayerCard_Front_Batter = null;
    [SerializeField]
    private GameObject PlayerCard_Front_Pitcher = null;
    #endregion

    /// <summary>
    /// Current page of the scene. Button_OnNextPage branches on it, and UI_SetSceneState is the
    /// only place that writes it.
    /// </summary>
    private E_TEAMCREATESCENE_STATE m_eSceneState = E_TEAMCREATESCENE_STATE.eTS_NONE;
    /// <summary>
    /// Current roster tab. Button_SelectPlayer uses it to decide whether a clicked card becomes the
    /// key batter or the key pitcher, whichever group the card sits in.
    /// </summary>
    private E_TEAMCREATESCENE_PLAYER_STATE m_eScenePlayerState = E_TEAMCREATESCENE_PLAYER_STATE.eTPS_NONE;

    public override int GetClassType() { return 12; }

    void Start()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Closes the confirm popup if it is open and returns false in every case.
    /// </summary>
    public override bool OnBackButton()
    {
        if (TeamCreatePopup.activeSelf)
            TeamCreatePopup.SetActive(false);
        return false;
    }

    #region Initialize
    #region Global
    /// <summary>
    /// Looks up the scene-wide level and network managers by object name, so objects named
    /// "LevelManager" and "NetManager" must exist in the scene. It also registers this object as
    /// the network interface so that server answers reach OnReceiveServerMessage.
    /// </summary>
    void Initialize()
    {
        if (m_bInitialize)
            return;
        m_bInitialize = true;

       GameObject LevelManager = GameObject.Find("LevelManager");
        if (LevelManager)
        {
            LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);
            // Clears the reconnect flag on the level manager as this scene takes over as the game
            // manager.
            LEVEL_MANAGER.NetResumeReconnect = false;
        }

        GameObject NetManager = GameObject.Find("NetManager");
        if (NetManager)
        {
            NETMANAGER = NetManager.GetComponent<s_NetManager>();
            // From here on, incoming packets are dispatched to this class's INetwork methods.
            NETMANAGER.SetInterface(this);
        }

        m_BTeamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        // Fixed size of 26 matches the slot layout described on the field; UI_InitPlayerCard and
        // its display loop index all 26 slots.
        m_uiTeamPlayerList = new uint[26];
        m_teamRate = new TeamRate[10];
        // Computes recommendation rates for team values 0 to 9. UI_InitTeamList reads these by the
        // same loop value to fill the bars and labels.
        for (int i = 0; i < 10; i++)
        {
            m_teamRate[i] = new TeamRate();
            m_teamRate[i].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)i);
            Utility.CalcTeamRate(m_teamRate[i].m_teamUID, m_teamRate[i]);
        }

        BGMManager.Instance.SetBGM(E_BGM.eBGM_MAIN);

        // UI Init
        InitUI();
    }

    /// <summary>
    /// Builds the first page. The scene state is set before the team list is filled, and the
    /// confirm popup is hidden at the start.
    /// </summary>
    void InitUI() // UI를 초기화한다..
    {
        TeamElementList = new List<GameObject>();
        // Hooks the center-on-child callback, so centering an element in the scroll view is what
        // selects a team.
        TeamSelect_Wrap.GetComponent<UICenterOnChild>().onCenter = OnCenterCallback_TeamSelect;
        // 초기화 순서 1
        UI_SetSceneState(E_TEAMCREATESCENE_STATE.eTS_TEAM);
        // 초기화 순서 2
        UI_InitTeamList();

        TeamCreatePopup.SetActive(false);

        // 튜토리얼 수행 유무
        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex > 0)
        {
            m_szTeamName = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName;
            TeamBtnGroup_TeamNameInput.enabled = false;
            TeamBtnGroup_TeamNameInput.text = m_szTeamName;
        }

        // 초가화 
        PlayserSelect_Desc3.text = BCommonStringTBL.GetStringG(230275);
    }

    /// <summary>
    /// Shows the group for the requested page. Entering eTS_PLAYER also clears earlier key player
    /// choices and redraws the roster cards, so going back and forward again resets the selection.
    /// </summary>
    void UI_SetSceneState(E_TEAMCREATESCENE_STATE state)
    {
        m_eSceneState = state;
        switch (state)
        {
            // 팀만들기
            case E_TEAMCREATESCENE_STATE.eTS_TEAM:
                {
                    PlayerSelectGroup.SetActive(false);
                    TeamSelectGroup.SetActive(true);
                    // The back button is hidden on the first page because there is no earlier
                    // page.
                    Button_L_Back.SetActive(false);
                }
                break;
            // 주력선수 선택
            case E_TEAMCREATESCENE_STATE.eTS_PLAYER:
                {
                    PlayerSelectGroup.SetActive(true);
                    TeamSelectGroup.SetActive(false);
                    Button_L_Back.SetActive(true);

                    UI_InitSelectPlayerInfo();
                    UI_InitPlayerCard();
                }
                break;
        }
    }
    
    /// <summary>
    /// Switches the visible roster tab and records the tab in m_eScenePlayerState, which
    /// Button_SelectPlayer reads.
    /// </summary>
    void UI_SetPlayerGroupState(E_TEAMCREATESCENE_PLAYER_STATE state) // 주력선수 선택 상세보기를 설정.
    {
        m_eScenePlayerState = state;
        switch (state)
        {
            // 타자
            case E_TEAMCREATESCENE_PLAYER_STATE.eTPS_BATTER:
                {
                    PlayerSelect_BatterGroup.SetActive(true);
                    PlayerSelect_PitcherGroup.SetActive(false);
                }
                break;
            // 투수
            case E_TEAMCREATESCENE_PLAYER_STATE.eTPS_PITCHER:
                {
                    PlayerSelect_BatterGroup.SetActive(false);
                    PlayerSelect_PitcherGroup.SetActive(true);
                }
                break;
        }
    }
    #endregion

    #region Team Select
    /// <summary>
    /// Creates one scroll element per team from the TeamElement prefab. Each element gets a logo,
    /// an initially hidden highlight and four rate bars with value labels.
    /// </summary>
    void UI_InitTeamList() // 팀리스트 초기화.
    {
        for (KBO_TEAM i = KBO_TEAM.eKT_LOTTE; i < (KBO_TEAM)10; i++)
        {
            GameObject teamObj = UnityEngine.Object.Instantiate(TeamElement) as GameObject;
            // The element is named by its loop value, so the wrap content's alphabetical sort
            // keeps single-digit names in numeric order.
            teamObj.name = ((int)i).ToString();

            Transform tran = null;
            // Table lookup and logo use the loop value plus 1, while the rate arrays below are
            // indexed by the loop value itself.
            BTeam team = m_BTeamTBL.GetFromTBL((KBO_TEAM)(i +1));

            // A team missing from the table is logged and skipped, and it is not added to
            // TeamElementList.
            if (null == team)
            {
                Debug.LogError("Find Team TBL Error : " + i);
                continue;
            }

            //////////////////////////
            // 팀로고
            Texture2D logo = Utility.GetTeamLogoTexture((uint)(int)(i + 1), TEAM_LOGO_SIZE.eTLS_L);
            if (null != logo)
            {
                if (null != (tran = teamObj.transform.FindChild("TeamElement_Logo")))
                    tran.GetComponent<UITexture>().mainTexture = logo;
            }

            //////////////////////////
            // 비활성화 이미지
            if (null != (tran = teamObj.transform.FindChild("TeamElement_Active")))
                tran.transform.localScale = Vector3.zero;

            //////////////////////////
            // 팀추천 분석
            teamObj.transform.FindChild("TeamElement_Progress_0").GetComponent<UIProgressBar>().value = m_teamRate[(int)i].m_Batting / 100f;
            teamObj.transform.FindChild("TeamElement_Progress_1").GetComponent<UIProgressBar>().value = m_teamRate[(int)i].m_Pitching / 100f;
            teamObj.transform.FindChild("TeamElement_Progress_2").GetComponent<UIProgressBar>().value = m_teamRate[(int)i].m_Running / 100f;
            teamObj.transform.FindChild("TeamElement_Progress_3").GetComponent<UIProgressBar>().value = m_teamRate[(int)i].m_Fielding / 100f;

            teamObj.transform.FindChild("TeamElement_Rate_Value0").GetComponent<UILabel>().text = string.Format("{0:F0}", m_teamRate[(int)i].m_Batting);
            teamObj.transform.FindChild("TeamElement_Rate_Value1").GetComponent<UILabel>().text = string.Format("{0:F0}", m_teamRate[(int)i].m_Pitching);
            teamObj.transform.FindChild("TeamElement_Rate_Value2").GetComponent<UILabel>().text = string.Format("{0:F0}", m_teamRate[(int)i].m_Running);
            teamObj.transform.FindChild("TeamElement_Rate_Value3").GetComponent<UILabel>().text = string.Format("{0:F0}", m_teamRate[(int)i].m_Fielding);

            teamObj.transform.localPosition = TeamSelect_Wrap.transform.localPosition;
            teamObj.transform.parent = TeamSelect_Wrap.transform;
            teamObj.transform.localScale = Vector3.one;
            TeamElementList.Add(teamObj);
            // Sorting and re-wrapping run after each element is added, so the wrap layout stays
            // current as the list grows.
            TeamSelect_Wrap.SortAlphabetically();
            TeamSelect_Wrap.WrapContent();
        }
    }
    #endregion

    #region Player Select
    /// <summary>
    /// Fills the 26 roster slots from the selected team's table entry and draws a small card for
    /// each slot. If the team UID is not found in the table, it logs and returns, leaving the slots
    /// and cards unchanged.
    /// </summary>
    void UI_InitPlayerCard()
    {
        uint selectedTeamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_SelectedTeam);
        BTeam selectteam;
        if (!m_BTeamTBL.FindFromTBL(selectedTeamUID, out selectteam))
        {
            Debug.LogError("ERROR : TeamCreateSceneUI::SetPlayerCardList() Invalid Team : " + selectedTeamUID);
            return ;
        }

        // 투수 설정 UI
        m_uiTeamPlayerList[15] = selectteam.m_StartingPitcher[0];
        m_uiTeamPlayerList[16] = selectteam.m_StartingPitcher[1];
        m_uiTeamPlayerList[17] = selectteam.m_StartingPitcher[2];
        m_uiTeamPlayerList[18] = selectteam.m_StartingPitcher[3];
        m_uiTeamPlayerList[19] = selectteam.m_StartingPitcher[4];
        m_uiTeamPlayerList[20] = selectteam.m_SubPitcher[0];
        m_uiTeamPlayerList[21] = selectteam.m_SubPitcher[1];
        m_uiTeamPlayerList[22] = selectteam.m_SubPitcher[2];
        m_uiTeamPlayerList[23] = selectteam.m_SubPitcher[3];
        m_uiTeamPlayerList[24] = selectteam.m_SubPitcher[4];
        m_uiTeamPlayerList[25] = selectteam.m_SubPitcher[5];

        // 타자 설정 UI
        for (int i = 0; i < 9; ++i)
        {
            switch (selectteam.m_BatterPosition[i])
            {
                case BPLAYER_DEF_POSITION.eBPDP_DH: m_uiTeamPlayerList[8] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_CATCHER: m_uiTeamPlayerList[0] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_1STBASE: m_uiTeamPlayerList[1] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_2STBASE: m_uiTeamPlayerList[2] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_3STBASE: m_uiTeamPlayerList[3] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_SSMAN: m_uiTeamPlayerList[4] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_LFMAN: m_uiTeamPlayerList[5] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_CFMAN: m_uiTeamPlayerList[6] = selectteam.m_StartingBatterLineUp[i]; break;
                case BPLAYER_DEF_POSITION.eBPDP_RFMAN: m_uiTeamPlayerList[7] = selectteam.m_StartingBatterLineUp[i]; break;
            }
        }
        m_uiTeamPlayerList[9] = selectteam.m_SubBatter[0];
        m_uiTeamPlayerList[10] = selectteam.m_SubBatter[1];
        m_uiTeamPlayerList[11] = selectteam.m_SubBatter[2];
        m_uiTeamPlayerList[12] = selectteam.m_SubBatter[3];
        m_uiTeamPlayerList[13] = selectteam.m_SubBatter[4];
        m_uiTeamPlayerList[14] = selectteam.m_SubBatter[5];

        // Both groups are made active so that their card children can be found and drawn.
        // OnNextPage then selects the batter tab, which hides the pitcher group again.
        PlayerSelect_BatterGroup.SetActive(true);
        PlayerSelect_PitcherGroup.SetActive(true);

        // 카드리스트 (List)
        List<GameObject> cardList = new List<GameObject>();
        GameObject obj = null;
        for (int i = 0; i < BatterGroup_CardPos.Length; ++i)
        {
            if (null != (obj = BatterGroup_CardPos[i].transform.FindChild("PlayerCard_Small").gameObject))
                cardList.Add(obj);
        }

        for (int i = 0; i < PitcherGroup_CardPos.Length; ++i)
        {
            if (null != (obj = PitcherGroup_CardPos[i].transform.FindChild("PlayerCard_Small").gameObject))
                cardList.Add(obj);
        }

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        for (int i = 0; i < 26; ++i)
        {
            info.initialize(m_uiTeamPlayerList[i], true);
            PlayerCardDisplay2015.DisplayPlayerCard_Small(cardList[i], info);
        }
    }

    /// <summary>
    /// Resets both key player choices to zero and hides the two preview cards, so the player has to
    /// pick again.
    /// </summary>
    void UI_InitSelectPlayerInfo()
    {
        m_uiKeyPlayerUID_Batter = 0;
        m_uiKeyPlayerUID_Pitcher = 0;

        SelectGroup_Batter_Card.SetActive(false);
        SelectGroup_Pitcher_Card.SetActive(false);
    }
    #endregion
    #endregion Initialize

    #region Call_Button
    // 팀이름 입력 처리
    public void SetTeamName()
    {
        // UI 처리
        Debug.Log("SetTeamName");
        // Reads the current input text, then validates it. On failure, both the field and the
        // input are cleared and a popup is shown.
        m_szTeamName = TeamBtnGroup_TeamNameInput.text.ToString();
        if (!Utility.CheckTeamName(m_szTeamName))
        {
            GameUI.ActiveOKPopup(true, "만들 수 있는 조건이 아닙니다.", null, string.Empty, 40);
            m_szTeamName = string.Empty;
            TeamBtnGroup_TeamNameInput.text = m_szTeamName;
        }
    }

    /// <summary>
    /// Validates the cached m_szTeamName without re-reading the input text, then clears both on
    /// failure just as SetTeamName does.
    /// </summary>
    public void OnInputTeamName()
    {
        if (!Utility.CheckTeamName(m_szTeamName))
        {
            GameUI.ActiveOKPopup(true, "만들 수 있는 조건이 아닙니다.", null, string.Empty, 40);
            m_szTeamName = string.Empty;
            TeamBtnGroup_TeamNameInput.text = m_szTeamName;
        }
    }
    #endregion

    #region Btn_Event
    // 순서대로 ..
    public void Button_OnNextPage()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
        switch (m_eSceneState)
        {
            case E_TEAMCREATESCENE_STATE.eTS_TEAM:
                {
                    // eKT_NONE is the initial value, and it stays until a team element is
                    // centered.
                    if (m_SelectedTeam == KBO_TEAM.eKT_NONE)
                    {
                        GameUI.ActiveOKPopup(true, "팀을 선택해주세요.", null, string.Empty, 40);
                        return ;
                    }

                    if (m_szTeamName == string.Empty)
                    {
                        GameUI.ActiveOKPopup(true, "팀이름을 설정해주세요.", null, string.Empty, 40);
                        return ;
                    }

                    // 튜토리얼 이후
                    if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex > 0)
                    {
                        OnNextPage();
                    }
                    else
                    {
                        GameUI.ActiveOKCancelPopup(true, 220458, this, "_REQ_TEAMNAME_CHECK", string.Empty, string.Empty, string.Empty, false);
                    }
                }
                break;
            case E_TEAMCREATESCENE_STATE.eTS_PLAYER:
                {
                    if (m_uiKeyPlayerUID_Batter == 0 || m_uiKeyPlayerUID_Pitcher == 0)
                    {
                        GameUI.ActiveOKPopup(true, "주력선수를 선택하세요", null, string.Empty, 40);
                        return ;
                    }

                    OnCreateCompleteButton();
                }
                break;
                
        }
    }

    /// <summary>
    /// Opens the player page on the batter tab. The roster cards are drawn by both UI_SetSceneState
    /// and the UI_InitPlayerCard call here.
    /// </summary>
    void OnNextPage()
    {
        UI_SetSceneState(E_TEAMCREATESCENE_STATE.eTS_PLAYER);
        UI_InitPlayerCard();

        UI_SetPlayerGroupState(E_TEAMCREATESCENE_PLAYER_STATE.eTPS_BATTER);
    }

    public void Button_OnPrevPage()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
        UI_SetSceneState(E_TEAMCREATESCENE_STATE.eTS_TEAM);
    }

    public void Button_Tab_Batter()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        UI_SetPlayerGroupState(E_TEAMCREATESCENE_PLAYER_STATE.eTPS_BATTER);
    }

    public void Button_Tab_Pitcher()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        UI_SetPlayerGroupState(E_TEAMCREATESCENE_PLAYER_STATE.eTPS_PITCHER);
    }

    /// <summary>
    /// Finds the clicked card root by its position in the joined batter-then-pitcher list and uses
    /// that index as the roster slot. Position 3 in the list, for example, is slot 3, the 3B. The
    /// chosen player goes to the key slot of the current tab and is shown on that tab's preview
    /// card.
    /// </summary>
    public void Button_SelectPlayer(GameObject playerObj)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        List<GameObject> playerCardPosList = new List<GameObject>();
        for (int i = 0; i < BatterGroup_CardPos.Length; ++i)
        {
            playerCardPosList.Add(BatterGroup_CardPos[i]);
        }

        for (int i = 0; i < PitcherGroup_CardPos.Length; ++i)
        {
            playerCardPosList.Add(PitcherGroup_CardPos[i]);
        }
        for (int i = 0; i < playerCardPosList.Count; ++i)
        {
            if (playerObj == playerCardPosList[i])
            {
                BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
                info.initialize(m_uiTeamPlayerList[i], true);
                GameObject targetObj = null;
                switch (m_eScenePlayerState)
                {
                    case E_TEAMCREATESCENE_PLAYER_STATE.eTPS_BATTER: m_uiKeyPlayerUID_Batter = m_uiTeamPlayerList[i]; targetObj = SelectGroup_Batter_Card; break;
                    case E_TEAMCREATESCENE_PLAYER_STATE.eTPS_PITCHER: targetObj = SelectGroup_Pitcher_Card; m_uiKeyPlayerUID_Pitcher = m_uiTeamPlayerList[i]; break;
                }

                // The loop stops at the first matching card, so each click sets at most one key
                // player.
                targetObj.SetActive(true);
                PlayerCardDisplay2015.DisplayPlayerCard_Small(targetObj, info);
                break;
            }
        }
    }

    /// <summary>
    /// Called when the scroll view centers an element. The centered object can be an element's logo
    /// child, in which case its parent element is used.
    /// </summary>
    void OnCenterCallback_TeamSelect(GameObject centeredObject)
    {
        GameObject teamSelectedObj = centeredObject;

        if (centeredObject.name == "TeamElement_Logo")
            teamSelectedObj = centeredObject.transform.parent.gameObject;

        for (int i = 0; i < TeamElementList.Count; ++i)
        {
            Transform tran = null;
            // The selected team becomes the element's list index. Centering the third element, for
            // example, gives (KBO_TEAM)2, and later logo and table lookups use 2 + 1 = 3. The
            // selected element's highlight is shown and every other highlight is hidden.
            if (teamSelectedObj == TeamElementList[i])
            {
                m_SelectedTeam = (KBO_TEAM)i;
                if (null != (tran = TeamElementList[i].transform.FindChild("TeamElement_Active")))
                    tran.transform.localScale = Vector3.one;
            }
            else
            {
                if (null != (tran = TeamElementList[i].transform.FindChild("TeamElement_Active")))
                    tran.transform.localScale = Vector3.zero;
            }
        }

        DebugLog("SelectTeam : " + m_SelectedTeam.ToString());
    }

    /// <summary>
    /// Fills and shows the confirm popup with the selected team's logo, large cards for both key
    /// players and the team's table name. The label shows the table's m_Name, not the entered team
    /// name.
    /// </summary>
    public void OnCreateCompleteButton()
    {
        TeamCreatePopup.SetActive(true);

        Texture2D logo = Utility.GetTeamLogoTexture((uint)(int)m_SelectedTeam + 1, TEAM_LOGO_SIZE.eTLS_L);
        if (null != logo)
            TeamCreate_Logo.mainTexture = logo;

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(m_uiKeyPlayerUID_Batter, true);
        PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_Batter, info);

        info.initialize(m_uiKeyPlayerUID_Pitcher, true);
        PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_Pitcher, info);

        BTeam selectteam = m_BTeamTBL.GetFromTBL((KBO_TEAM)((int)m_SelectedTeam + 1));
        TeamCreate_TeamName.text = selectteam.m_Name;
    }

    /// <summary>
    /// Sends the creation request that fits the account. A positive game index sends R_TEAM_CREATE,
    /// and otherwise R_GAMEACCOUNT_CREATE is sent with the full account data.
    /// </summary>
    public void Button_CreateTeamConfirm()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // The loading overlay is shown only while the connection is up. The answer handlers hide
        // it on failure results.
        if (NETMANAGER.IsConnected())
            GameUI.ActiveLoadingUI(true, string.Empty);

        // 튜토리얼 이후
        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex > 0)
        {
            _REQ_TEAM_CREATE();
        }
        else
        {
            _REQ_GAMEACCOUNT_CREATE();
        }
    }

    public void Button_CloseTeamCreatePopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        TeamCreatePopup.SetActive(false);
    }
    #endregion

    #region Server : Network
    public void OnConnectServer()
    {

    }

    public void OnDisconnectServer()
    {

    }

    /// <summary>
    /// Handles each server answer by type. Each case must read fields in exactly the order and with
    /// exactly the widths the server writes them; a mismatch shifts every later read in the packet.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {

        switch (pType)
        {
            case PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE://계정 생성
                {
                    byte RESULT = NETMANAGER.Read.ReadByte(); 

                    // Result 0 is success. Result 1 shows string 220362, the same message the name
                    // check shows on failure. Result 2 and any other value only hide the loading
                    // overlay and log.
                    switch (RESULT)
                    {
                        case 0: // 성공
                            {
                                // The game index given by the server replaces the local zero, so
                                // later flows in this class take the existing-account branches.
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex = NETMANAGER.Read.ReadInt32();
                                KBO_TEAM Team = (KBO_TEAM)NETMANAGER.Read.ReadByte();
                                string teamName = NETMANAGER.Read.ReadString();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginMonth = NETMANAGER.Read.ReadByte();
                                // A new account starts with a login count of 1, and
                                // GlobalData.g_btFirstPaymentMonth is reset to 0.
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btLoginCount = 1;
                                GlobalData.g_btFirstPaymentMonth = 0;
                                double lastLoginTime = NETMANAGER.Read.ReadDouble();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, Team);
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName = teamName;
                                // The user database is initialized with the new game index after
                                // all personal info fields are stored.
                                LEVEL_MANAGER.m_GameDataStorage.InitializeUserDB(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);

                                // The server sends the last login time as an OLE Automation date.
                                // The stored gap is the last login minus now, so it is negative
                                // when the last login lies in the past.
                                DateTime tempLastLoginTime = DateTime.FromOADate(lastLoginTime);
                                DateTime tempCurTime = DateTime.Now;

                                GlobalData.g_FirstPaymentGapTime = tempLastLoginTime - tempCurTime;
                            }
                            break;
                        case 1:
                            GameUI.ActiveLoadingUI(false, string.Empty);
                            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220362), null, string.Empty, 40);
                            break;
                        case 2:// Invalid gameName
                            GameUI.ActiveLoadingUI(false, string.Empty);
                            Debug.LogError("Network: Invalid Parameter!!!");
                            break; 
                        default:
                            GameUI.ActiveLoadingUI(false, string.Empty);
                            Debug.LogError("Network: Error Return Value !!" + RESULT);
                            break;
                    }
                }
                break;
            // Answer to R_TEAM_CREATE for an existing account. On success, it stores the team and
            // key cards, resets league season and round to 0, and then requests base info.
            case PROTOCAL_TYPE.A_TEAM_CREATE:
                {
                    byte RESULT = NETMANAGER.Read.ReadByte();
                    switch (RESULT)
                    {
                        case 0: // 성공
                            {
                                string teamName = NETMANAGER.Read.ReadString();
                                byte TEAM = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName = teamName;
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)TEAM);

                                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 0;
                                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;

                                Debug.Log("Network : SUCCESS!! teamID=" + LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);

                                // 팀 확인
                                _REQ_GAME_BASEINFO();
                            }
                            break;
                        case 1:
                            GameUI.ActiveLoadingUI(false, string.Empty);
                            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220362), null, string.Empty, 40);
                            Debug.LogError("Network: Already Exists TeamName !!");
                            break;
                        case 2:// Invalid Parameter
                            GameUI.ActiveLoadingUI(false, string.Empty);
                            Debug.LogError("Network: Invalid Parameter!!!");
                            break;
                        default:
                            GameUI.ActiveLoadingUI(false, string.Empty);
                            Debug.LogError("Network: Error Return Value !!" + RESULT);
                            break;
                    }
                }
                break;
            case PROTOCAL_TYPE.A_GAME_BASEINFO:
                {
                    // 저장 : teamID
                    LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)NETMANAGER.Read.ReadByte());
                    if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID > 0)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName = NETMANAGER.Read.ReadString();
                        // m_nTeamDeck stored here decides later, in N_GAME_PLAYINFO, whether a
                        // saved deck is applied.
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck = NETMANAGER.Read.ReadInt32();
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nEmblemUID = NETMANAGER.Read.ReadInt32();
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btEmblemLevel = NETMANAGER.Read.ReadByte();
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = NETMANAGER.Read.ReadInt32();
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher = NETMANAGER.Read.ReadInt32();
                    }
                }
                break;
            // Rebuilds the player's card, item and mission data from scratch. The managers are
            // cleared first so nothing from an earlier load stays, then the sections are read in
            // order: cards, discarded cards, items, missions.
            case PROTOCAL_TYPE.N_GAME_PLAYINFO: // GameInfo
                {
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();
                    LEVEL_MANAGER.m_MyItemManager.Clear();
                    LEVEL_MANAGER.m_MissionManager.ClearAllMissionData();

                    // Card count is a single byte, so at most 255 cards come in one packet.
                    byte PlayerCardCount = NETMANAGER.Read.ReadByte();
                    BPlayerCardTBL PlayerCardTable = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                    for (int i = 0; i < PlayerCardCount; ++i)
                    {
                        byte cardType = NETMANAGER.Read.ReadByte();
                        int cardUID = NETMANAGER.Read.ReadInt32();
                        int playerCardUID = NETMANAGER.Read.ReadInt32();
                        byte level = NETMANAGER.Read.ReadByte();
                        byte state = NETMANAGER.Read.ReadByte();
                        byte condition = NETMANAGER.Read.ReadByte();
                        byte conditionPoint = NETMANAGER.Read.ReadByte();
                        byte iType = NETMANAGER.Read.ReadByte();
                        byte age = NETMANAGER.Read.ReadByte();
                        float primeCoefficient = NETMANAGER.Read.ReadFloat();
                        byte stamina = NETMANAGER.Read.ReadByte();
                        byte growthType = NETMANAGER.Read.ReadByte();
                        Debug.Log("nPlayerCardUID : "  +playerCardUID);
                        // Eleven skill slots start at zero. Each equipped skill arrives as a
                        // (position, slot index) pair, so the pair (3, 2) sets skillUIDs[3] to 2.
                        // A position of 11 or more is still read, which keeps the stream aligned,
                        // and then ignored.
                        int[] skillUIDs = new int[11];
                        for (int j = 0; j < 11; ++j)
                        {
                            skillUIDs[j] = 0;
                        }
                        byte totEquipedSkill = NETMANAGER.Read.ReadByte();
                        for (int j = 0; j < totEquipedSkill; j++)
                        {
                            byte btpos = NETMANAGER.Read.ReadByte();
                            byte btSlotIndex = NETMANAGER.Read.ReadByte();
                            if (btpos < skillUIDs.Length)
                                skillUIDs[btpos] = btSlotIndex;
                        }
                        BPlayerCard cardInfo = null;
                        uint playerUID = 0;
                        // A card is created only when its player card UID is in the card table.
                        // Unknown cards are still fully read so the next record starts at the
                        // right byte.
                        if (PlayerCardTable.FindFromTBL((uint)playerCardUID, out cardInfo))
                        {
                            playerUID = cardInfo.m_PlayerUID;
                            uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(cardType, cardUID, playerCardUID, level, state, condition,
                                conditionPoint, iType, primeCoefficient, stamina, playerUID, teamUID, skillUIDs, 0, 0);
                        }
                        skillUIDs = null;
                    }

                    #region 버려진 카드 제거
                    // 버려진 카드 제거
                    ushort IngredientCardCount = NETMANAGER.Read.ReadUInt16();
                    // Each discarded card entry is read only to move past it in the stream; the
                    // values are not stored.
                    for (int j = 0; j < IngredientCardCount; j++)
                    {
                        int pnCardUID = NETMANAGER.Read.ReadInt32();
                        byte type = NETMANAGER.Read.ReadByte();
                        int acquiredCnt = NETMANAGER.Read.ReadInt32();
                    }
                    #endregion

                    // Loading is closed and empty lineup slots are made before a saved team deck
                    // is applied, which happens only when m_nTeamDeck is positive.
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.MakeEmptySlotLineUp();
                    if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck > 0)
                    {
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager,
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nTeamDeck, false);
                    }

                    byte ItemCount = NETMANAGER.Read.ReadByte();
                    BItemTBL inventoryItemTBL = (BItemTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
                    for (int i = 0; i < ItemCount; ++i)
                    {
                        int itemUID = NETMANAGER.Read.ReadInt32();
                        int itemIndex = NETMANAGER.Read.ReadInt32();
                        byte state = NETMANAGER.Read.ReadByte();
                        double createTime = NETMANAGER.Read.ReadDouble();
                        byte remainDayCount = NETMANAGER.Read.ReadByte();
                        int remainUseCount = NETMANAGER.Read.ReadInt32();
                        ItemInfo info = null;
                        // An item is added only when its index is in the item table; unknown items
                        // are read and dropped.
                        if (inventoryItemTBL.FindFromTBL((uint)itemIndex, out info))
                        {
                            LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(itemUID, itemIndex, state, createTime, remainDayCount, remainUseCount);
                        }
                    }

                    // 데일리/위클리 미션
                    uint[] missionUIDs = new uint[6];
                    byte[][] missionProgress = new byte[6][];
                    missionProgress[0] = new byte[5];
                    missionProgress[1] = new byte[5];
                    missionProgress[2] = new byte[5];
                    missionProgress[3] = new byte[5];
                    missionProgress[4] = new byte[5];
                    missionProgress[5] = new byte[5];

                    int missionCount = NETMANAGER.Read.ReadByte();

                    int dailyClearCount = 0;
                    int weeklyClearCount = 0;
                    // Every mission UID in the packet is read, but only the first six are kept.
                    // With a count of 8, for example, eight UIDs are read, six are stored and the
                    // count is clamped to 6 below. Type 2 missions are counted as daily and type 3
                    // as weekly.
                    for (int i = 0; i < missionCount; ++i)
                    {
                        uint missionUID = NETMANAGER.Read.ReadUInt32();
                        if (i >= missionUIDs.Length)
                            continue;
                        missionUIDs[i] = missionUID;
                        CDailyMission dailyMission = null;
                        LEVEL_MANAGER.m_MissionManager.GetDailyMissionTBL().GetDailyMission(missionUIDs[i], out dailyMission);
                        if (dailyMission.m_MissionInfo.m_MissionType == 2)
                            dailyClearCount++;
                        else if (dailyMission.m_MissionInfo.m_MissionType == 3)
                            weeklyClearCount++;
                    }
                    missionCount = Math.Min(missionCount, missionUIDs.Length);

                    byte progressCount = NETMANAGER.Read.ReadByte();
                    // Each progress entry is matched to the first stored mission with the same
                    // UID. Its number picks one of the five progress cells, and numbers of 5 or
                    // more are dropped.
                    for (int i = 0; i < progressCount; ++i)
                    {
                        uint dailyMissionUID = NETMANAGER.Read.ReadUInt32();
                        byte number = NETMANAGER.Read.ReadByte();
                        byte progress = NETMANAGER.Read.ReadByte();

                        for (int j = 0; j < missionCount; j++)
                        {
                            if (missionUIDs[j] == dailyMissionUID)
                            {
                                CDailyMission dailyMission = null;
                                LEVEL_MANAGER.m_MissionManager.GetDailyMissionTBL().GetDailyMission(dailyMissionUID, out dailyMission);
                                if (number < missionProgress[j].Length)
                                    missionProgress[j][number] = progress;
                                break;
                            }
                        }
                    }

                    // Missions are registered by slot index, together with their progress rows.
                    for (int i = 0; i < missionCount; ++i)
                        LEVEL_MANAGER.m_MissionManager.SetDailyMission((uint)i, missionUIDs[i], missionProgress[i]);

                    // When no daily mission of type 2 came in, a new daily set is requested; when
                    // no weekly mission of type 3 came in, a new weekly set is requested.
                    if (dailyClearCount == 0)
                        LEVEL_MANAGER.m_MissionManager._REQ_MISSION_DAILY();
                    if (weeklyClearCount == 0)
                        LEVEL_MANAGER.m_MissionManager._REQ_MISSION_WEEKLY();

                    LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
                    // After the team rate is recalculated, the main menu is pushed if
                    // GlobalData.g_PreLoading is true, and the preloading scene is pushed
                    // otherwise.
                    if (GlobalData.g_PreLoading)
                        LEVEL_MANAGER.PushScene(GameScene.MainMenuScene, false);
                    else
                        LEVEL_MANAGER.PushScene(GameScene.PreLoadingScene, false);
                }
                break;
            case PROTOCAL_TYPE.A_TEAMNAME_CHECK:
                ANS_TEAMNAME_CHECK();
                break;
            default:
                {

                }
                break;
        }
    }

    /// <summary>
    /// Team creation for an existing account sends the team value and both key players. No name is
    /// sent; the account's stored name is used.
    /// </summary>
    void _REQ_TEAM_CREATE() // 팀 생성 요청
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_CREATE);
        NETMANAGER.Write.Serialize((byte)m_SelectedTeam);
        NETMANAGER.Write.Serialize((int)m_uiKeyPlayerUID_Batter);
        NETMANAGER.Write.Serialize((int)m_uiKeyPlayerUID_Pitcher);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Re-validates the name before building the packet. On failure it clears the name, shows
    /// string 220361 and sends nothing.
    /// </summary>
    void _REQ_GAMEACCOUNT_CREATE() // 계정만들기
    {
        if (!Utility.CheckTeamName(m_szTeamName))
        {
            m_szTeamName = string.Empty;
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220361), null, string.Empty, 40);
            return;
        }

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE, true);
        // This packet is marked for AES encryption before its fields are written. The fields must
        // follow the order the server expects: game index, the three HiveModuleDelegate IDs,
        // device model, build type, team, name and both key players.
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
        NETMANAGER.Write.Serialize(HiveModuleDelegate.vid);
        NETMANAGER.Write.Serialize(HiveModuleDelegate.uid);
        NETMANAGER.Write.Serialize(HiveModuleDelegate.did);
        NETMANAGER.Write.Serialize(HiveModuleDelegate.GetDeviceModel());
        byte bType = (byte)BuildInfo.buildType;
        NETMANAGER.Write.Serialize(bType);
        NETMANAGER.Write.Serialize((byte)m_SelectedTeam);
        NETMANAGER.Write.Serialize(m_szTeamName);
        NETMANAGER.Write.Serialize((int)m_uiKeyPlayerUID_Batter);
        NETMANAGER.Write.Serialize((int)m_uiKeyPlayerUID_Pitcher);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Requests base info for the stored game index, with the packet marked for XOR encryption. It
    /// is sent after a successful A_TEAM_CREATE.
    /// </summary>
    void _REQ_GAME_BASEINFO()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_BASEINFO);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Closes the OK/Cancel popup, shows the loading overlay and sends the entered name for a
    /// server-side check. The answer comes back as A_TEAMNAME_CHECK.
    /// </summary>
    void _REQ_TEAMNAME_CHECK()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
        GameUI.ActiveLoadingUI(true, string.Empty);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMNAME_CHECK);
        NETMANAGER.Write.Serialize(m_szTeamName);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Result 0 moves to the player page. Results 1 to 3 show string 220362. Any other value only
    /// hides the loading overlay, which is done first in every case.
    /// </summary>
    void ANS_TEAMNAME_CHECK()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
        byte RESULT = NETMANAGER.Read.ReadByte();
        switch (RESULT)
        {
            case 0:
                OnNextPage();
                break;
            case 1:
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220362), null, string.Empty, 40);
                return;
            case 2:
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220362), null, string.Empty, 40);
                return;
            case 3:
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220362), null, string.Empty, 40);
                return;
        }
    }
    #endregion

    /// <summary>
    /// Takes a message and discards it. Its body is empty, so calls such as the one in
    /// OnCenterCallback_TeamSelect produce no output.
    /// </summary>
    void DebugLog(string str)
    {
    }
}
