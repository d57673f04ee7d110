/*
 * Runs the team management scene: it wires itself to the level and network managers, builds the
 * lineup and inventory views, and handles the back button. Start looks up the managers by object
 * name, registers this object as the network interface, and caches every lineup slot by searching
 * child paths. It then sets up the inventory, the pitcher and batter lineups and the team info in
 * that order. Disconnecting clears the "skill list received" flag, so the next Start asks the
 * server for that list again. OnBackButton closes one open layer per press, in a fixed priority
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

// 팀 관리 씬(ID_SCENE_MYTEAM)
public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{
    #region Private Variable

    /// <summary>
    /// Found in Start from the scene object named "LevelManager"; Start uses it without a null
    /// check, so the scene must contain that object.
    /// </summary>
    s_LevelManager LEVEL_MANAGER;

    /// <summary>
    /// Stays null if no "NetManager" object exists, yet Start still hands it to the card manager.
    /// </summary>
    s_NetManager NETMANAGER;

    /// <summary>
    /// Start reassigns this same value before applying the mask, so the initializer and that
    /// assignment must be changed together.
    /// </summary>
    private LIST_MASKING m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;

    private LIST_SORTING m_CurListSort;


    private TEAMMANAGEMENT_SCENE_TAB m_TeamSceneTab;

    private LINEUP_TAB m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;
    #endregion


    #region Inventory

    private int[] m_InvenAfterSortMaskIdx;
    private PLAYERCARD_SLOT_TYPE[] m_InvenSortSlotType;
    private int[] m_InvenSortOrigIdx;

    private List<InvenDragList> m_InvenBatterList;
    private List<InvenDragList> m_InvenPitcherList;

    [SerializeField]
    private GameObject m_InvenListElement;
    private InvenDragList m_SelectedList;
    #endregion


    #region Lineup
    private GameObject m_CoveringPlayerCard;
    private GameObject m_CoveringPlayerCardEnd;

    /// <summary>
    /// Nine starting batter slots, one per batting order position, allocated and filled in Start.
    /// </summary>
    private LineUpList[] m_LineupBatterDisplay;
    /// <summary>
    /// Six bench batter slots; unlike the starters, they cache no miss-position or position-text
    /// objects.
    /// </summary>
    private LineUpList[] m_LineupBatterDisplaySub;
    /// <summary>
    /// Five starting pitcher slots.
    /// </summary>
    private LineUpList[] m_LineupPitcherDisplay;
    /// <summary>
    /// Six bench pitcher slots.
    /// </summary>
    private LineUpList[] m_LineupPitcherDisplaySub;

    private GameObject m_LineupDragCardObject;

    //라인업 드래그하면 대체 뛰어줄 개체와 정보(선발 드래그 , 후보선수 드래그 대체).
    private LineUpList m_LineupSelectedList;
    private LineUpList m_LineupSelectedSurfaceList;

    private string m_szItemName = string.Empty;

    private LINEUP_USEITEMDLG_TYPE m_eLUType = LINEUP_USEITEMDLG_TYPE.eTYPE_NONE;

    private bool m_OtherTabClicked_Batter = false;
    private bool m_OtherTabClicked_Pitcher = false;
    #endregion

    #region Team
    private Texture2D m_MyTeamLogoTexture;
    #endregion

    #region NetWork
    /// <summary>
    /// Set only as the last step of Start, so it stays false while any setup step has not finished.
    /// </summary>
    private bool m_bLoadedComplete;

    private bool m_bDraggingCard = false;

    private int m_nUseItem_CardUID;

    private int m_nUseItem_ItemUID;

    /// <summary>
    /// 강화재료 카드 (장착된 라인업은 사용할 수없다.)
    /// </summary>
    private int m_nItemCount = 0;
    private int m_nItemID = 0;

    /// <summary>
    /// Created empty in Start and keyed by uint; no entries are added in this code.
    /// </summary>
    private Dictionary<uint, bool> m_BatterLineupTeamDeckDic;

    private Dictionary<uint, bool> m_PitcherLineupTeamDeckDic;
    #endregion


    #region UI
    // 인벤토리 라인업 그룹
    [SerializeField]
    private GameObject _LineupGroup;

    // 팀정보 버튼
    [SerializeField]
    private GameObject Info_MyTeamGroup;

    // 라인업 버튼
    [SerializeField]
    private GameObject Info_PlayerChange;

    // 하단 버튼.
    [SerializeField]
    private UIToggle[] ToggleButton_Botton;

    //인벤토리 리스트
    [SerializeField]
    private UIScrollView UIInvenBatter_ScrollView;
    [SerializeField]
    private UIScrollView UIInvenPitcher_ScrollView;

    [SerializeField]
    private UIGrid m_UIInvenBatter_ScrollView_Grid;
    [SerializeField]
    private UIGrid m_UIInvenPitcher_ScrollView_Grid;

    // 라인업 탭 배경 그룹
    [SerializeField]
    private GameObject UI_Center;

    [SerializeField]
    private GameObject m_AttachPlayerCard;

    [SerializeField]
    private GameObject m_LineupBatterGroup;

    [SerializeField]
    private GameObject m_LineupPitcherGroup;

    [SerializeField]
    private GameObject LineupBatter;

    [SerializeField]
    private GameObject m_LineupBatterDisplaySubGroup;

    /// <summary>
    /// Starts false, so the bench batter group is not marked as shown when the scene opens.
    /// </summary>
    private bool m_bShowSubBatter = false;


    // 팀정보
    [SerializeField]
    private UITexture InfoTeam_TeamLogo;
    [SerializeField]
    private UILabel InfoTeam_TeamName;
    [SerializeField]
    private UILabel InfoTeam_TeamRate;
    [SerializeField]
    private UILabel InfoTeam_TeamRateValue;
    [SerializeField]
    private UILabel[] InfoTeam_TeamValue;
    [SerializeField]
    private UIProgressBar[] InfoTeam_Progress_N;
    [SerializeField]
    private UIProgressBar[] InfoTeam_Progress_B;
    [SerializeField]
    private UIProgressBar[] InfoTeam_Progress_G;

    // 선택 선수
    [SerializeField]
    private GameObject[] Info_PlayerCard;
    [SerializeField]
    private UILabel[] InfoPlayer_Title_G;
    [SerializeField]
    private UILabel[] InfoPlayer_First_G;
    [SerializeField]
    private UILabel[] InfoPlayer_Second_G;

    [SerializeField]
    private UILabel LineupBatter_Count;

    [SerializeField]
    private UILabel LineupPitcher_Count;

    [SerializeField]
    private GameObject LineupBatterInven_EmptyGroup;

    [SerializeField]
    private GameObject LineupPitcherInven_EmptyGroup;

    // 선수 대체 정보 팝업 관련
    private PlayerCard m_PlayerChangeSelectedCard;
    /// <summary>
    /// Two entries, paired by index with the two objects in m_PlayerChangeSelectObj.
    /// </summary>
    private bool[] m_bPlayerChangeCheck = new bool[2];
    private GameObject[] m_PlayerChangeSelectObj = new GameObject[2];

    // 라인업을 확인하고 변경된 사항이 있는지 체크를 위해 사용.
    private bool m_bLineupChange;

    [SerializeField]
    private GameObject Lineup_SortGroup;

    [SerializeField]
    private UIToggle SortGroup_Starting;
    [SerializeField]
    private UIToggle SortGroup_Kind;
    [SerializeField]
    private UIToggle SortGroup_Team;

    [SerializeField]
    private GameObject BatterBattingOrderGroup;

    [SerializeField]
    private GameObject Btn_LineupChange;

    // 타자 타순 변경 관련.
    LineUpList[] m_BattingOrderElement;
    #endregion

    // 팀 관리 버튼들.
    [SerializeField]
    private GameObject CardMOVIE;

    [SerializeField]
    private UIButton Btn_BattingOrderChange;

    [SerializeField]
    private UIButton Btn_ShowSubBatter;

    // 팀 관리 상세 보기. 
    [HideInInspector]
    public GameObject m_TeamManagement_Detailpopup;

    public PlayerCard m_SelectDetailPlayer;

    [SerializeField]
    private GameObject LineupGroup_Panel;

    private bool m_bActiveBatterBattingOrder;

    private bool m_bActiveShowStat;

    [SerializeField]
    private UIButton Btn_ShowStat;

    [SerializeField]
    private UIButton Btn_ShowNormal;

    // 팀 관리 탭 그룹.
    private GameObject[] m_TeamManagementTabGroup;

    // 팀 관리-강화 탭.
    private GameObject m_TeamManagement_Enchant;

    // 강화 탭 - 강화재료 선택 팝업
    [SerializeField]
    private GameObject Enchant_SelectPopup;
    [SerializeField]
    private GameObject Enchant_SelectElement;

    [SerializeField]
    private UIGrid SelectPopup_Grid_Select;

    private List<UIToggle> m_SelectStatList;

    // 종합 교육 Effect
    [SerializeField]
    private GameObject Eff_B_Cardtraining_All;
    /// <summary>
    /// Checked by OnBackButton: while its training animation plays, back presses are ignored.
    /// </summary>
    private GameObject m_Eff_B_Cardtraining_All;
    private GameObject m_Eff_B_CardTraining_BackGlow02;

    #region Unity Function

    // Use this for initialization
    void Awake()
    {
        // Animation Failed 현상이 아래 설정시 발생. 자동 출력하지 않도록 해당 코드 추가함.
        CardMOVIE.SetActive(false);
    }

    /// <summary>
    /// Setup order matters: the managers must be resolved before the card manager gets the net
    /// manager. Slot caches must exist before SetupInventory and the lineup setup fill them. The
    /// loaded flag is raised only at the very end.
    /// </summary>
    void Start()
    {
        GameObject LevelManagerClone = GameObject.Find("LevelManager");

        if (null != LevelManagerClone)
        {
            LEVEL_MANAGER = LevelManagerClone.GetComponent<s_LevelManager>();
        }
        GameObject netManager = GameObject.Find("NetManager");
        if (null != netManager)
        {
            NETMANAGER = netManager.GetComponent<s_NetManager>();
            // Registers this scene as the target for network callbacks such as OnDisconnectServer.
            NETMANAGER.SetInterface(this);
        }

        LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);

        GlobalData.SetGameManager(this);
        _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);

        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.DEFAULT, "팀관리");

        // Eight tab slots indexed by the tab enum; only the lineup entry is filled here, and
        // OnBackButton checks the enchant and upgrade entries for null before using them.
        m_TeamManagementTabGroup = new GameObject[8];
        m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_LINEUP] = _LineupGroup;

        // Slot counts fixed here: 9 batters and 6 bench batters; the loops below must match these
        // lengths.
        m_LineupBatterDisplay = new LineUpList[9];
        m_LineupBatterDisplaySub = new LineUpList[6];
        m_BatterLineupTeamDeckDic = new Dictionary<uint, bool>();

        m_PitcherLineupTeamDeckDic = new Dictionary<uint, bool>();
        // 타자 라인업 선수 카드 생성 및 게임 오브젝트 초기화를 통해 접근을 빠르게 한다.
        for (int i = 1; i <= 9; i++)
        {
            // Loop runs i = 1..9 to match child names such as "LineupBatterDisplay1", storing into
            // zero-based index i - 1. A missing child makes FindChild return null, and the
            // .gameObject access then throws.
            m_LineupBatterDisplay[i - 1] = new LineUpList();
            m_LineupBatterDisplay[i - 1].m_ListGroup = LineupBatter.transform.FindChild("LineupBatterDisplay" + i.ToString() + "/PlayerPos_Grid/LineupPlayerDragItem").gameObject;
            m_LineupBatterDisplay[i - 1].m_ListCardObj = m_LineupBatterDisplay[i - 1].m_ListGroup.transform.FindChild("PlayerCard_Small").gameObject;
            m_LineupBatterDisplay[i - 1].m_LineupPosMissPosition = LineupBatter.transform.FindChild("LineupBatterDisplay" + i.ToString() + "/LineupPosMissPosition").gameObject;
            m_LineupBatterDisplay[i - 1].m_LineupPosText = LineupBatter.transform.FindChild("LineupBatterDisplay" + i.ToString() + "/LineupPosText").gameObject;
            m_LineupBatterDisplay[i - 1].m_LineupTeamDeck = LineupBatter.transform.FindChild("LineupBatterDisplay" + i.ToString() + "/LineupTeamDeck").gameObject;
        }

        // Unlike the other groups, this one is looked up with GameObject.Find, which only finds
        // active objects, so the bench batter group must be active when Start runs.
        GameObject m_LineupBatterDisplaySubGrid = GameObject.Find("LineupBatterDisplaySubGroup");
        for (int i = 1; i <= 6; i++)
        {
            m_LineupBatterDisplaySub[i - 1] = new LineUpList();
            m_LineupBatterDisplaySub[i - 1].m_ListGroup = m_LineupBatterDisplaySubGrid.transform.FindChild("LineupBatterDisplaySub" + i.ToString() + "/PlayerPos_Grid/LineupPlayerDragItem").gameObject;
            m_LineupBatterDisplaySub[i - 1].m_ListCardObj = m_LineupBatterDisplaySub[i - 1].m_ListGroup.transform.FindChild("PlayerCard_Small").gameObject;
            m_LineupBatterDisplaySub[i - 1].m_LineupTeamDeck = m_LineupBatterDisplaySubGrid.transform.FindChild("LineupBatterDisplaySub" + i.ToString() + "/LineupTeamDeck").gameObject;
        }
            

        // 투수 라인업 선수 카드 생성 및 게임 오브젝트 초기화를 통해 접근을 빠르게 한다.
        m_LineupPitcherDisplay = new LineUpList[5];
        m_LineupPitcherDisplaySub = new LineUpList[6];
        // Same naming scheme as the batters: "LineupPitcherDisplay1".."5" go into indices 0..4.
        for (int i = 1; i <= 5; i++)
        {
            m_LineupPitcherDisplay[i - 1] = new LineUpList();
            m_LineupPitcherDisplay[i - 1].m_ListGroup = m_LineupPitcherGroup.transform.FindChild("LineupPitcherDisplay" + i.ToString() + "/PlayerPos_Grid/LineupPlayerDragItem").gameObject;
            m_LineupPitcherDisplay[i - 1].m_ListCardObj = m_LineupPitcherDisplay[i - 1].m_ListGroup.transform.FindChild("PlayerCard_Small").gameObject;
            m_LineupPitcherDisplay[i - 1].m_LineupTeamDeck = m_LineupPitcherGroup.transform.FindChild("LineupPitcherDisplay" + i.ToString() + "/LineupTeamDeck").gameObject;
        }

        for (int i = 1; i <= 6; i++)
        {
            m_LineupPitcherDisplaySub[i - 1] = new LineUpList();
            // Bench pitchers are searched under the pitcher group itself, with no separate
            // sub-group object.
            m_LineupPitcherDisplaySub[i - 1].m_ListGroup = m_LineupPitcherGroup.transform.FindChild("LineupPitcherDisplaySub" + i.ToString() + "/PlayerPos_Grid/LineupPlayerDragItem").gameObject;
            m_LineupPitcherDisplaySub[i - 1].m_ListCardObj = m_LineupPitcherDisplaySub[i - 1].m_ListGroup.transform.FindChild("PlayerCard_Small").gameObject;
            m_LineupPitcherDisplaySub[i - 1].m_LineupTeamDeck = m_LineupPitcherGroup.transform.FindChild("LineupPitcherDisplaySub" + i.ToString() + "/LineupTeamDeck").gameObject;
        }

        m_BattingOrderElement = new LineUpList[9];
        // 타자 엘리먼트 타순 변경.
        for (int i = 0; i < m_BattingOrderElement.Length; i++)
        {
            // Here i is zero-based, so the child name uses i + 1, e.g. index 0 maps to
            // "BattingOrderElement1".
            m_BattingOrderElement[i] = new LineUpList();
            m_BattingOrderElement[i].m_ListGroup = BatterBattingOrderGroup.transform.FindChild("BattingOrderElement" + (i + 1).ToString() + "/PlayerPos_Grid/LineupPlayerDragItem").gameObject;
            m_BattingOrderElement[i].m_ListCardObj = m_BattingOrderElement[i].m_ListGroup.transform.FindChild("PlayerCard_Small").gameObject;
        }

        // 라인업 포지션 소팅 토글 초기화.
        SortGroup_Starting.optionCanBeNone = true;
        SortGroup_Kind.optionCanBeNone = true;
        SortGroup_Team.optionCanBeNone = true;

        // Sort toggles may all be off at once, and the sort panel starts hidden.
        Lineup_SortGroup.SetActive(false);

        m_InvenBatterList = new List<InvenDragList>();
        m_InvenPitcherList = new List<InvenDragList>();
        for (int i = 0; i < ToggleButton_Botton.Length; i++)
        {
            // Lets every bottom tab toggle be off at the same time instead of forcing one to stay
            // selected.
            ToggleButton_Botton[i].optionCanBeNone = true;
        }

        // The same handler serves both events, so it runs while the list coasts and once more when
        // the list stops.
        UIInvenBatter_ScrollView.onMomentumMove =  OnMomentumMove_Batter;
        UIInvenBatter_ScrollView.onStoppedMoving = OnMomentumMove_Batter;
        UIInvenPitcher_ScrollView.onMomentumMove = OnMomentumMove_Pitcher;
        UIInvenPitcher_ScrollView.onStoppedMoving = OnMomentumMove_Pitcher;
         
        // The mask is reset before SetupInventory and then applied with default sorting. The false
        // argument is passed through to SetInvenListMask unchanged.
        m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;
        SetupInventory();
        SetInvenListMask(m_CurListMask, LIST_SORTING.eLS_DEFAULT, false);

        // Inventory rows are added before the lineups are set up, and the pitcher and batter
        // counts are computed only after both lineups exist.
        AddInvenList();

        SetupPitcherLineup();
        SetupBatterLineup();

        SetMyTeamInfo();
        SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);

        SetPitcherBatterCount();

        // Applies the stored lineup tab, which is the batter tab on first load.
        ChangeLineupTab(m_LineupTab);

        // The batting order panel starts closed.
        OnBatterOrderGroup(false);

        OffInvenListLock();

        // The "normal view" button starts hidden; only the stat view button is shown at first.
        Btn_ShowNormal.gameObject.SetActive(false);

        // The skill item list is requested only once per connection. OnDisconnectServer clears
        // this flag, so a reconnect followed by a fresh Start requests it again.
        if (!GlobalData.GetLevelManager().m_MyItemManager.m_bRecieveSkillItemList)
        {
            REQ_TEAMCARD_SKILLLIST();
        }

        m_bLoadedComplete = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reports a fixed constant as this manager's class type.
    /// </summary>
    public override int GetClassType()
    {
        return 26;
    }

    #endregion

    #region INetwork Interface

    /// <summary>
    /// Handles one back press. It returns false when the press was used to close something or
    /// switch tabs, and true only from the lineup tab or a tab the switch does not list, after
    /// playing the previous-screen sound.
    /// </summary>
    public override bool OnBackButton()
    {
        if (null != m_Eff_B_Cardtraining_All)
        {
            Animation CardTrainAni = m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff").GetComponent<Animation>();
            // While the training effect plays, the press is swallowed with no sound and nothing
            // closes.
            if (CardTrainAni.isPlaying)
            {
                return false;
            }
        }

        // The common popup takes priority over every scene-specific popup.
        if( GameUI.s_IsActive_CommonPopup == true )
        {
            GameUI.DeactiveCommonPopup();
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

            return false;
        }

        // The enchant select popup is closed silently; no cancel sound is played, unlike the other
        // layers.
        if (Enchant_SelectPopup.activeSelf)
        {
            Enchant_SelectPopup.SetActive(false);
            return false;
        }

        if (null != m_TeamManagement_Detailpopup)
        {
            // The detail popup object may exist but be inactive; only an active popup is closed
            // here.
            if (m_TeamManagement_Detailpopup.activeSelf)
            {
                TeamManagementDetailUI detailUI = m_TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>();
                detailUI.CloseDetailPopup();

                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
                return false;
            }
            
        }

        if (null != m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT])
        {
            TeamManagementEnchantTab enchantTabUI = m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT].GetComponent<TeamManagementEnchantTab>();
            // The enchant tab reports whether it actually closed its select popup; the press is
            // consumed only in that case.
            if (enchantTabUI.CloseEnchantSelectPopup())
            {
                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
                return false;
            }
        }

        //강화설정창이 떠있으면 닫자
        if (null != m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE])
        {
            TeamManagementUpgradeTab upgradeTabUI = m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE].GetComponent<TeamManagementUpgradeTab>();
            // Same pattern as the enchant tab: the press is consumed only when a popup was
            // actually closed.
            if (upgradeTabUI.CloseUseUpgradeItemPopup())
            {
                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
                return false;
            }
        }
        
        
        // Secondary tabs step back to the lineup tab first. Example: on the enchant tab with
        // nothing open, the first press switches to lineup and returns false, and the second press
        // plays the previous sound and returns true.
        switch (m_TeamSceneTab)
        {
            case TEAMMANAGEMENT_SCENE_TAB.eTST_LINEUP:
                {
                    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
                    return true;
                }
            case TEAMMANAGEMENT_SCENE_TAB.eTST_SKILL:
                ToggleButton_Lineup();

                return false;
            case TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT:
                ToggleButton_Lineup();

                return false;
            case TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE:
                ToggleButton_Lineup();

                return false;
        }

        // Fallback for tab values not listed above, which behave like the lineup tab.
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
        return true;
    }

    #endregion

    #region NETWORK
    public void OnConnectServer()
    {

    }


    /// <summary>
    /// Clears the received flag so that the next Start sends REQ_TEAMCARD_SKILLLIST again.
    /// </summary>
    public void OnDisconnectServer()
    {
        //접속 끊어지면.
        GlobalData.GetLevelManager().m_MyItemManager.m_bRecieveSkillItemList = false;
    }
    #endregion
}
