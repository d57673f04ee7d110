/*
 * Runs a scripted, table-driven team management tutorial that walks the user through four lessons
 * (player change, enchant, upgrade and mix) using dummy cards and canned UI changes rather than
 * real card operations. Start finds the level and net managers, builds the dummy cards, draws the
 * lineup and team info, hides every popup, loads the first tutorial row of type 1 and enters the
 * player change state. The shared cursor is m_nTutorialID with its row
 * m_BTeamManagemenTutorialData. Button_NextTab advances it by one, switches lesson state when the
 * row's tutorial type changes, and refreshes the text box and arrows. Each button and drag handler
 * first checks the current type and page, then calls Button_NextTab and applies its UI change only
 * if that call succeeds, with a one-second cooldown in Update throttling advances. When no next
 * row exists, the row becomes null, completion is sent to the server and the reward popup is
 * shown, and Button_RewardOk returns to the main menu.
 */
using System.IO;
using UnityEngine;

public class TeamManagementTutorialManager : MonoBehaviourExtend, INetwork
{
	#region Value

    /// <summary>
    /// Looked up by object name in Start; later code dereferences it directly, so the scene must
    /// contain a "LevelManager" object carrying s_LevelManager.
    /// </summary>
    private s_LevelManager 								LEVEL_MANAGER;
    /// <summary>
    /// Registered with SetInterface(this) in Start, so server replies arrive in
    /// OnReceiveServerMessage; it also carries the scene and completion packets.
    /// </summary>
    private s_NetManager 								NETMANAGER;

    /// <summary>
    /// Tutorial table, read once in Start and then used by Button_NextTab and InitUI_PlayerChange
    /// to look rows up by id.
    /// </summary>
    private BTeamManagemenTutorialTBL					m_BTeamManagemenTutorialTBL;
    /// <summary>
    /// Current tutorial row, whose type and page drive every handler; it becomes null after the
    /// last row, which Button_Mix_MixOk, Button_RewardOk and UpdateTutorialArrowState treat as the
    /// end of the tutorial.
    /// </summary>
    private BTeamManagemenTutorialData					m_BTeamManagemenTutorialData;

    /// <summary>
    /// Dummy regular card built in CreateDumyPlayer; it fills the inventory slot, the enchant and
    /// mix material cards and the stat popup.
    /// </summary>
    private PlayerCard m_InvenPlayerCard;                       // 강화 캐릭터

    /// <summary>
    /// Dummy star card built in CreateDumyPlayer; it is drawn only on the upgrade and mix result
    /// effects.
    /// </summary>
    private PlayerCard m_InvenUpgradePlayerCard;                // 승급 캐릭터

    /// <summary>
    /// Initial card ids are replaced in Start by values from the game common table before
    /// CreateDumyPlayer uses them.
    /// </summary>
    private uint m_nPlayerUID = 10002214;
    private uint m_nUpgradePlayerUID = 10002215;

    /// <summary>
    /// Batter from equipped slot 8, stored by SetupBatterLineup; after the drop it is shown in the
    /// inventory element, and InitUI_Enchant redraws slot 8 with it again.
    /// </summary>
    private PlayerCard m_LineupPlayerCard;
    /// <summary>
    /// Mirrors the visibility of info card 0, written by OnPlayerChangeInfo whenever index 0 is
    /// toggled.
    /// </summary>
    private bool m_bAbleChangePlayer = false;

    /// <summary>
    /// Toggle of the first stat row built by SetStatList on enchant page 6; Button_SelectEnchantOk
    /// reads it to require that row to be selected.
    /// </summary>
    private UIToggle Enchant_SelectElement_Toggle;

    // 튜토리얼 next
    private float m_fTutorialNextTabTime;
    /// <summary>
    /// Starts false, so Update blocks advancing for the first second after the scene loads, and
    /// Button_NextTab sets it false again after each advance.
    /// </summary>
    private bool m_bTutorialNextAble = false;

    /// <summary>
    /// Holds the last state given to SetTutorialState; the type-to-state mapping there is value
    /// minus one.
    /// </summary>
    private TEAMMANAGEMENT_TUTORIAL_STATE m_TutorialState = TEAMMANAGEMENT_TUTORIAL_STATE.eTMTS_NONE;
    private int m_nTutorialID = -1;
    private int m_nTutorialType = -1;
    private int m_nTutorialPage = -1;

    private bool[] m_bCompleteTutorial = new bool[10];

    /// <summary>
    /// Indexed by the integer value of TEAMMANAGEMENT_TUTORIAL_ARROW in SetTutorialArrow; entries
    /// may be left null in the inspector, and null entries are skipped.
    /// </summary>
    [SerializeField]
    private GameObject[] UITutorial_Arrow;//튜토리얼 화살표 리스트

    //유저 카드
    [SerializeField]
    private GameObject CardMOVIE;
    //강화 튜토리얼
    [SerializeField]
    private GameObject Eff_B_Cardtraining_All;
    [SerializeField]
    private GameObject Eff_B_Cardtraining_All_PlayerCard;//애니메이션 픽쳐카드
    //등급상승 튜토리얼
    [SerializeField]
    private GameObject Eff_B_Card_LevelUp_All;
    [SerializeField]
    private GameObject Eff_B_Card_LevelUp_All_PlayerCard;//픽쳐카드
    //합성 튜토리얼
    [SerializeField]
    private GameObject Eff_B_CardCombine_All;
    [SerializeField]
    private GameObject Eff_B_CardCombine_All_PlayerCard;//픽쳐카드

    //우측 라인업
    [SerializeField]
    private GameObject LineupGroup;
    [SerializeField]
    private UILabel LineupBatter_Count;//타자 라인업 정보: 16/29
    //탭기능
    [SerializeField]
    private UIToggle[] ToggleTab;
    #region // 팀 정보 // 

    [SerializeField]
    private GameObject Info_MyTeamGroup;

    [SerializeField]
    private UITexture InfoTeam_TeamLogo;
    [SerializeField]
    private UILabel InfoTeam_TeamName;

    [SerializeField]
    private UILabel InfoTeam_TeamRate;
    [SerializeField]
    private UILabel InfoTeam_TeamRateValue;
    /// <summary>
    /// Four labels filled by SetMyTeamInfo in order: batting, pitching, running, fielding.
    /// </summary>
    [SerializeField]
    private UILabel[] InfoTeam_TeamValue;
    /// <summary>
    /// Same four-stat order as InfoTeam_TeamValue; SetMyTeamInfo writes each stat divided by 150.
    /// </summary>
    [SerializeField]
    private UIProgressBar[] InfoTeam_Progress_N;
    [SerializeField]
    private UIProgressBar[] InfoTeam_Progress_B;
    [SerializeField]
    private UIProgressBar[] InfoTeam_Progress_G;

    #endregion

    #region // 선수교체 튜토리얼 // 

    [SerializeField]
    private GameObject UITutorial_PlayerChangeGroup;
    [SerializeField]
    private GameObject Info_PlayerChange;
    /// <summary>
    /// Index 0 shows the lineup batter from slot 8 and index 1 shows the dummy inventory card;
    /// SetPlayerChangeInfo and OnPlayerChangeInfo use the same index.
    /// </summary>
    [SerializeField]
    private GameObject[] Info_PlayerCard;
    /// <summary>
    /// Stat titles shared by both columns; SetPlayerChangeInfo fills them from a five-entry list,
    /// so this array may hold at most five labels.
    /// </summary>
    [SerializeField]
    private UILabel[] InfoPlayer_Title_G;
    /// <summary>
    /// Stat values for column 0 (lineup batter); at most five labels, matching the five computed
    /// stats.
    /// </summary>
    [SerializeField]
    private UILabel[] InfoPlayer_First_G;
    /// <summary>
    /// Stat values for column 1 (inventory card); at most five labels, matching the five computed
    /// stats.
    /// </summary>
    [SerializeField]
    private UILabel[] InfoPlayer_Second_G;
    [SerializeField]
    private GameObject PlayerChangeElement;
    /// <summary>
    /// Drop target compared by reference in OnDragDropEndCall; a drop anywhere else does not count
    /// as a player change.
    /// </summary>
    [SerializeField]
    private GameObject LineupPlayerDragItem;
    /// <summary>
    /// Small card that follows the dragged element; OnDragDropStartCall reparents it onto the
    /// element and OnDragDropEndCall parks it under "UI Root" at local x 2000.
    /// </summary>
    [SerializeField]
    private GameObject AttachPlayerCard;

    #endregion

    #region // 메세지 팝업 // 

    [SerializeField]
    private GameObject UIStringGroup;
    [SerializeField]
    private GameObject UIString_BottomGroup;
    [SerializeField]
    private UILabel UIString_Bottom_Label;

    [SerializeField]
    private GameObject UIString_TopGroup;
    [SerializeField]
    private UILabel UIString_Top_Label;

    [SerializeField]
    private GameObject UIStringBG;
    #endregion

    #region // 강화 튜토리얼 // 

    [SerializeField]
    private GameObject UITutorial_EnchantGroup;

    [SerializeField]
    private GameObject TeamManagement_Detailpopup;

    [SerializeField]
    private GameObject PlayerRecord_EnchantElement_Regular;
    [SerializeField]
    private GameObject PlayerRecord_EnchantElement_Star;

    [SerializeField]
    private GameObject Detailpopup_Btn_Enchant;
    [SerializeField]
    private GameObject Detailpopup_Btn_Upgrade;
    [SerializeField]
    private GameObject MDetailGroup_Enchant_TotalValue;

    [SerializeField]
    private GameObject PlayerChangeElement_Enchant;
    [SerializeField]
    private GameObject TeamManagement_Enchant;

    [SerializeField]
    private GameObject PlayerCard_Front_Select_Enchant;
    /// <summary>
    /// Enchant material list entries, reset to unselected in SetPlayerInfo and all switched on by
    /// Button_AutoFill.
    /// </summary>
    [SerializeField]
    private GameObject[] PlayerChangeElement_Enchant_List;
    /// <summary>
    /// Large material cards hidden in SetPlayerInfo and revealed together by Button_AutoFill.
    /// </summary>
    [SerializeField]
    private GameObject[] PlayerCard_Front_Material;
    [SerializeField]
    private GameObject Enchant_Button_Enchant;
    [SerializeField]
    private GameObject Enchant_Button_FillExp;
    /// <summary>
    /// Preview bar set straight to full (1.0) by Button_AutoFill rather than computed.
    /// </summary>
    [SerializeField]
    private UIProgressBar Enchant_ExpAdd;

    [SerializeField]
    private UIProgressBar Enchant_Exp;
    [SerializeField]
    private UILabel Enchant_Exp_Value;

    [SerializeField]
    private GameObject Enchant_SelectPopup;
    /// <summary>
    /// Parent grid for the rows instantiated by SetStatList; repositionNow is raised after each row
    /// is added.
    /// </summary>
    [SerializeField]
    private UIGrid SelectPopup_Grid_Select;
    /// <summary>
    /// Template cloned once per stat in SetStatList; each clone needs Enchant_Select_Name and
    /// Enchant_Select_Value children plus UIToggle and UIButton components.
    /// </summary>
    [SerializeField]
    private GameObject Enchant_SelectElement;

    #endregion

    #region // 승급 튜토리얼 // 

    [SerializeField]
    private GameObject UITutorial_Upgrade;
    [SerializeField]
    private GameObject PlayerCard_Front_Select_Upgrade;
    [SerializeField]
    private GameObject Upgrade_MaterialStarItem;
    [SerializeField]
    private GameObject UpgradeMaterialGroup;
    [SerializeField]
    private GameObject Upgrade_ButtonGroup;
    [SerializeField]
    private GameObject Upgrade_Button_Add_Star;

    #endregion

    #region // 조합 튜토리얼 // 

    [SerializeField]
    private GameObject UITutorial_Mix;
    /// <summary>
    /// Button_Mix_AutoFill indexes this array with InvenListElement_MixMaterial's indices, so it
    /// must be at least as long as that array.
    /// </summary>
    [SerializeField]
    private GameObject[] PlayerCard_Front_MixMaterial;
    [SerializeField]
    private TeamManagementListUI[] InvenListElement_MixMaterial;

    #endregion

    #region // 보상 팝업 // 

    [SerializeField]
    private GameObject UITutorial_RewardPopup;
    /// <summary>
    /// Index 0 receives the batter reward icon and index 1 the pitcher reward icon in
    /// Button_NextTab's end branch.
    /// </summary>
    [SerializeField]
    private UITexture[] UITutorial_RewardIcon;
    [SerializeField]
    private UILabel[] UITutorial_RewardName;
    [SerializeField]
    private UILabel UITutorial_RewardText;

    #endregion
	#endregion

	#region Mono

	/// <summary>
	/// Order matters: managers are found first because almost every later call uses LEVEL_MANAGER
	/// or NETMANAGER, and the card ids must be read before CreateDumyPlayer looks them up.
	/// </summary>
	void Start()
    {
        // 매니저 클래스 찾아 놓기
        GameObject objLevelManager = GameObject.Find("LevelManager");
        if (objLevelManager)
        {
            LEVEL_MANAGER = objLevelManager.GetComponent<s_LevelManager>();
        }

        GameObject objNetManager = GameObject.Find("NetManager");
        if (objNetManager)
        {
            NETMANAGER = objNetManager.GetComponent<s_NetManager>();
            // Registering this object as the network interface is what routes replies to
            // OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }

        BGameCommonTBL _tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        // Both ids come from the common table as numbers and are cast to uint to match the card
        // table key.
        m_nPlayerUID = (uint)_tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_PLAYERCARD_REGULAR_UID);
        m_nUpgradePlayerUID = (uint)_tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_PLAYERCARD_STAR_UID);

        // Hands the net manager to the user's own card manager; it is set even though the tutorial
        // only reads cards from it.
        LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);

        GlobalData.SetGameManager(this);

        // Tells the server which scene is active, using the byte form written by
        // _NOTIFY_GAME_SCENE.
        _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);

        // 팀 정보
        SetMyTeamInfo();

        // 튜토리얼에 쓰일 더미 캐릭터 데이터 가지고 있기
        CreateDumyPlayer();

        // 라인업 짜기
        SetupBatterLineup();

        // 강화 팝업창 닫기
        TeamManagement_Detailpopup.SetActive(false);
        TeamManagement_Enchant.SetActive(false);

        // 모션 비디오 닫기
        CardMOVIE.SetActive(false);
        Eff_B_Cardtraining_All.SetActive(false);
        Eff_B_Card_LevelUp_All.SetActive(false);
        Eff_B_CardCombine_All.SetActive(false);

        // 승급, 합성 튜토리얼 창 닫기
        UITutorial_Upgrade.SetActive(false);
        UITutorial_Mix.SetActive(false);

        // 보상 튜토리얼 창 닫기
        UITutorial_RewardPopup.SetActive(false);
        // With optionCanBeNone, clicking a selected tab may leave no tab selected.
        for (int i = 0; i < ToggleTab.Length; i++)
        {
            ToggleTab[i].optionCanBeNone = true;
        }


        m_BTeamManagemenTutorialTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAMMANAGEMENT_TUTORIAL_TBL) as BTeamManagemenTutorialTBL;

        // Finds the first row of tutorial type 1; m_nTutorialType is remembered so Button_NextTab
        // can detect the switch to the next lesson.
        m_nTutorialID = m_BTeamManagemenTutorialTBL.GetIDFromTutorialType(1);
        m_BTeamManagemenTutorialData = m_BTeamManagemenTutorialTBL.FindFromTeamManagementTutorialTBL(m_nTutorialID);
        m_nTutorialType = m_BTeamManagemenTutorialData.m_nTutorialType;

        // Text is set from this first row, and then SetTutorialState runs InitUI_PlayerChange,
        // which looks up the same row again.
        SetTutorialText();
        SetTutorialState(TEAMMANAGEMENT_TUTORIAL_STATE.eTMTS_PLAYER_CHANGE);

        // Arrows start hidden; UpdateTutorialArrowState is not evaluated until the first
        // successful advance.
        SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE);
    }

    /// <summary>
    /// Drives the advance cooldown: while advancing is blocked, frame time accumulates, and after
    /// one second the block is lifted, for example about 60 frames at 60 fps.
    /// </summary>
    void Update()
    {
        // 다음 단계로 넘어가기전 클릭시 버튼 Disable 및 시간 체크
        if (false == m_bTutorialNextAble)
        {
            m_fTutorialNextTabTime += Time.deltaTime;

            if (1.0f <= m_fTutorialNextTabTime)
            {
                ClearTutorialTimeCheck();
            }
        }
    }

    /// <summary>
    /// Lifts the cooldown at once; the drag and hover handlers call it before Button_NextTab so an
    /// action the tutorial asked for is never swallowed by the cooldown.
    /// </summary>
    void ClearTutorialTimeCheck()
    {
        m_bTutorialNextAble = true;
        m_fTutorialNextTabTime = 0.0f;
    }

    #endregion

    #region // Initialize // 

    /// <summary>
    /// 튜토리얼에 쓰일 더미 캐릭터 데이터 생성
    /// </summary>
    void CreateDumyPlayer()
    {
        // 강화용
        BPlayerCardTBL _tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        // The same card table is reused for both dummy cards; FindFromTBL writes the found card
        // into _pc.
        BPlayerCard _pc = null;
        _tbl.FindFromTBL(m_nPlayerUID, out _pc);

        // The other-team card manager is cleared and reinitialised before each CreateCard so the
        // new card lands in inventory batter slot 0, and each card is fetched from that slot
        // before the next Clear.
        LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.Clear();       
        LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.InitPlayerCard();
		LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.CreateCard(_pc);
		m_InvenPlayerCard = LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 0);

        // 승급용
        _tbl.FindFromTBL(m_nUpgradePlayerUID, out _pc);
        LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.Clear();        
        LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.InitPlayerCard();
		LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.CreateCard(_pc);
		m_InvenUpgradePlayerCard = LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 0);
        // SetPlayerInfo needs both dummy cards, so it runs only after both have been fetched.
        SetPlayerInfo();
    }

    void SetPlayerInfo()
    {
        // The mix material cards are drawn from the regular card before any AddCurrentEnchant
        // call, then hidden until Button_Mix_AutoFill shows them.
        for (int i = 0; i < PlayerCard_Front_MixMaterial.Length; ++i)
        {
            // 합성 재료 초기화
            PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_MixMaterial[i], m_InvenPlayerCard);
            PlayerCard_Front_MixMaterial[i].SetActive(false);
        }
        // Mix inventory entries start unselected; optionCanBeNone lets them sit with no selection
        // until the mix auto fill turns them on.
        for (int i = 0; i < InvenListElement_MixMaterial.Length; ++i)
        {
            InvenListElement_MixMaterial[i].Init(null, m_InvenPlayerCard);
            InvenListElement_MixMaterial[i].GetComponent<UIToggle>().optionCanBeNone = true;
            InvenListElement_MixMaterial[i].GetComponent<UIToggle>().value = false;
        }

        // First of two AddCurrentEnchant calls on the regular card; the attach card and list
        // entries below are drawn after this one, and the large enchant and upgrade cards after
        // the second.
        m_InvenPlayerCard.AddCurrentEnchant();
        PlayerCardDisplay2015.DisplayPlayerCard_Small(AttachPlayerCard, m_InvenPlayerCard);

        PlayerChangeElement.GetComponent<TeamManagementListUI>().Init(null, m_InvenPlayerCard);
        PlayerChangeElement_Enchant.GetComponent<TeamManagementListUI>().Init(null, m_InvenPlayerCard);

        PlayerChangeElement.GetComponent<UIToggle>().optionCanBeNone = true;
        PlayerChangeElement.GetComponent<UIToggle>().value = false;

        // Enchant material entries start unselected so Button_AutoFill can visibly switch them on.
        for (int i = 0; i < PlayerChangeElement_Enchant_List.Length; ++i)
        {
            PlayerChangeElement_Enchant_List[i].GetComponent<TeamManagementListUI>().Init(null, m_InvenPlayerCard);
            PlayerChangeElement_Enchant_List[i].GetComponent<UIToggle>().optionCanBeNone = true;
            PlayerChangeElement_Enchant_List[i].GetComponent<UIToggle>().value = false;
        }


        for (int i = 0; i < PlayerCard_Front_Material.Length; ++i)
        {
            // 강화 재료 초기화
            PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_Material[i], m_InvenPlayerCard);
            PlayerCard_Front_Material[i].SetActive(false);

        }

        // Fills info column 1 with the regular card's capped stats, the card the user drags into
        // the lineup.
        SetPlayerChangeInfo(m_InvenPlayerCard, 1);

        m_InvenPlayerCard.AddCurrentEnchant();
			
        PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_Select_Enchant, m_InvenPlayerCard);
        PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_Select_Upgrade, m_InvenPlayerCard);
        PlayerCardDisplay2015.DisplayPlayerCard_Large(Eff_B_Cardtraining_All_PlayerCard, m_InvenPlayerCard);
        // The result effects show the star card, while the selection cards above show the regular
        // one.
        PlayerCardDisplay2015.DisplayPlayerCard_Large(Eff_B_Card_LevelUp_All_PlayerCard, m_InvenUpgradePlayerCard);
        PlayerCardDisplay2015.DisplayPlayerCard_Large(Eff_B_CardCombine_All_PlayerCard, m_InvenUpgradePlayerCard);
    }

    #endregion

    #region // 튜토리얼 별 UI 상태 // 

    /// <summary>
    /// Hides the player change and enchant groups first, then the chosen InitUI method shows what
    /// the new lesson needs; the upgrade and mix windows are handled in their own InitUI methods
    /// and button handlers.
    /// </summary>
    void SetTutorialState(TEAMMANAGEMENT_TUTORIAL_STATE state)
    {
        m_TutorialState = state;

        UITutorial_PlayerChangeGroup.SetActive(false);
        UITutorial_EnchantGroup.SetActive(false);

        // A state outside these four cases leaves both groups hidden and runs no init.
        switch (state)
        {
            case TEAMMANAGEMENT_TUTORIAL_STATE.eTMTS_PLAYER_CHANGE:
                {
                    InitUI_PlayerChange();
                }
                break;

            case TEAMMANAGEMENT_TUTORIAL_STATE.eTMTS_ENCHANT:
                {
                    InitUI_Enchant();
                }
                break;

            case TEAMMANAGEMENT_TUTORIAL_STATE.eTMTS_UPGRADE:
                {
                    InitUI_Upgrade();
                }
                break;

            case TEAMMANAGEMENT_TUTORIAL_STATE.eTMTS_MIX:
                {
                    InitUI_Mix();
                }
                break;
        }
    }

    /// <summary>
    /// Runs after each advance within the enchant lesson: page 3 opens the detail popup with only
    /// the enchant button, and page 4 closes it; other pages leave it unchanged.
    /// </summary>
    void UpdateTutorialState_Enchant()
    {
        if (3 == m_BTeamManagemenTutorialData.m_nPage)
        {
            TeamManagement_Detailpopup.SetActive(true);
            Detailpopup_Btn_Enchant.SetActive(true);
            Detailpopup_Btn_Upgrade.SetActive(false);
        }
        else if (4 == m_BTeamManagemenTutorialData.m_nPage)
        {
            TeamManagement_Detailpopup.SetActive(false);
        }
    }

    /// <summary>
    /// Within the upgrade lesson, page 2 opens the detail popup with only the upgrade button;
    /// InitUI_Upgrade had left the popup hidden.
    /// </summary>
    void UpdateTutorialState_Upgrade()
    {
        if (2 == m_BTeamManagemenTutorialData.m_nPage)
        {
            TeamManagement_Detailpopup.SetActive(true);
            Detailpopup_Btn_Enchant.SetActive(false);
            Detailpopup_Btn_Upgrade.SetActive(true);
        }
    }

    #endregion

    #region // 텍스트 세팅 // 

    /// <summary>
    /// The background is shown for play type 0, both text boxes are hidden, and one box is reopened
    /// unless the row text is "-"; box position 1 selects the bottom box and any other value the
    /// top one.
    /// </summary>
    void SetTutorialText()
    {
        // 게임 방식 체크
        if (0 == m_BTeamManagemenTutorialData.m_nPlayType)
        {
            UIStringBG.SetActive(true);
        }
        else
        {
            UIStringBG.SetActive(false);
        }

        // 일단 꺼두기.
        UIString_BottomGroup.SetActive(false);
        UIString_TopGroup.SetActive(false);

        // 게임 방식 체크
        if (0 == m_BTeamManagemenTutorialData.m_nPlayType)
        {
            UIStringBG.SetActive(true);
        }
        else
        {
            UIStringBG.SetActive(false);
        }

        // 텍스트 팝업 위치 정해주고 스트링 셋팅
        if (m_BTeamManagemenTutorialData.m_szDesc != "-")
        {
            // Example: a row with box position 1 and text other than "-" shows the bottom group,
            // and its label gets the text passed through Utility.GetLinePeedText.
            if (1 == m_BTeamManagemenTutorialData.m_nBoxPosition)
            {
                UIString_BottomGroup.SetActive(true);
                UIString_Bottom_Label.text = Utility.GetLinePeedText(m_BTeamManagemenTutorialData.m_szDesc);
            }
            else
            {
                UIString_TopGroup.SetActive(true);
                UIString_Top_Label.text = Utility.GetLinePeedText(m_BTeamManagemenTutorialData.m_szDesc);
            }
        }
    }
    #endregion

    #region // 버튼 이벤트 // 

    /// <summary>
    /// 스트링 그룹은 매번 SetActive(true/false)이 반복되다 보니
    /// 버튼 이벤트를 등록할 수 없었음.
    /// 이에 따라 껍데기 함수 생성함.
    /// </summary>
    public void Button_NextTab_StringGroup()
    {
        // The result is dropped, so a click during the cooldown does nothing.
        Button_NextTab();
    }
    /// <summary>
    /// Returns false during the cooldown so callers skip their UI change and UI and tutorial row
    /// stay in step; on success the next row, state, text and arrows are refreshed and the cooldown
    /// is re-armed.
    /// </summary>
    public bool Button_NextTab()
    {
        if (false == m_bTutorialNextAble)
            return false;

        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
        // Rows are expected under consecutive ids; the first missing id is treated as the end of
        // the tutorial.
        m_nTutorialID++;
        m_BTeamManagemenTutorialData = m_BTeamManagemenTutorialTBL.FindFromTeamManagementTutorialTBL(m_nTutorialID);

        if (null != m_BTeamManagemenTutorialData)
        {
            // A change of tutorial type starts a new lesson: for example, moving from a type 1 row
            // to a type 2 row calls SetTutorialState with the enum whose value is 1.
            if (m_nTutorialType != m_BTeamManagemenTutorialData.m_nTutorialType)
            {
                m_nTutorialType = m_BTeamManagemenTutorialData.m_nTutorialType;
                SetTutorialState((TEAMMANAGEMENT_TUTORIAL_STATE)(m_nTutorialType - 1));
            }

            // 툴팁 창이 옆으로 가는 애들 처리 (아직까지는 강화, 승급만 사용함)
            if (DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType)
            {
                UpdateTutorialState_Enchant();
            }
            else if (DTutorialTBL.TUTORIALTYPE_3_UPGRADE == m_BTeamManagemenTutorialData.m_nTutorialType)
            {
                UpdateTutorialState_Upgrade();
            }

            SetTutorialText();
        }
        else
        {
            // End branch: the row is null here, so the string group is hidden, completion is
            // reported, and the reward popup is filled from table data.
            UIStringGroup.SetActive(false);
            UITutorial_RewardPopup.SetActive(true);

            REQ_TUTORIAL_COMPLETE();

            UITutorial_RewardText.text = BCommonStringTBL.GetStringG(230201u);

            // 타자 보상
            uint nItemUID = 0;
            BGameCommonTBL tbgc = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
            nItemUID = tbgc.GetGameCommonDataUINT(GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_REWARD_BATTER_UID);

            Texture2D icon = null;
            BItemTBL itemTbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
            ItemInfo itemInfo = null;

            if (itemTbl.FindFromTBL(nItemUID, out itemInfo))
            {
                // Example: an item icon "Icons/Bat01" gives the path "Texture/Icons/Bat01" and the
                // bundle name "AssetBundle_Texture_Icon_Bat01", because Path.GetFileName keeps
                // only the last segment.
                string iconPath = "Texture/" + itemInfo.ItemIcon;
                icon = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(iconPath), iconPath, true) as Texture2D;
                // If the texture fails to load, the slot keeps its previous texture while the name
                // is still updated.
                if (null != icon)
                { UITutorial_RewardIcon[0].mainTexture = icon; }

                UITutorial_RewardName[0].text = itemInfo.ItemName;
            }
            
            // 투수 보상
            nItemUID = tbgc.GetGameCommonDataUINT(GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_REWARD_PITCHER_UID);

            // If the item is missing from the item table, this slot's icon and name are left as
            // they were.
            if (itemTbl.FindFromTBL(nItemUID, out itemInfo))
            {
                string iconPath = "Texture/" + itemInfo.ItemIcon;
                icon = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(iconPath), iconPath, true) as Texture2D;
                if (null != icon)
                { UITutorial_RewardIcon[1].mainTexture = icon; }

                UITutorial_RewardName[1].text = itemInfo.ItemName;
            }
        }        
        // Arrows are refreshed in both branches; with a null row they are all hidden.
        UpdateTutorialArrowState();
        // Re-arms the cooldown after every successful advance, including the last one.
        m_bTutorialNextAble = false;

        return true;
    }

    /// <summary>
    /// 강화 다음 팝업 이벤트
    /// </summary>
    public void Button_Click_Enchant()
    {
        if ((DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (3 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            LineupGroup.SetActive(false);
            TeamManagement_Enchant.SetActive(true);
            PlayerChangeElement_Enchant.SetActive(false);
            Enchant_SelectPopup.SetActive(false);
            TeamManagement_Detailpopup.SetActive(false);
        }
    }

    /// <summary>
    /// 승급 다음 팝업 이벤트
    /// </summary>
    public void Button_Click_Upgrade()
    {
        if ((DTutorialTBL.TUTORIALTYPE_3_UPGRADE == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (3 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            UITutorial_Upgrade.SetActive(true);
            TeamManagement_Detailpopup.SetActive(false);
            LineupGroup.SetActive(false);
        }
    }

    /// <summary>
    /// 자동 채움 버튼 이벤트
    /// </summary>
    public void Button_AutoFill()
    {
        if ((DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (4 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            for (int i = 0; i < PlayerChangeElement_Enchant_List.Length; ++i)
            {
                PlayerChangeElement_Enchant_List[i].GetComponent<UIToggle>().value = true;
            }

            for (int i = 0; i < PlayerCard_Front_Material.Length; ++i)
            {
                PlayerCard_Front_Material[i].SetActive(true);
            }

            Enchant_ExpAdd.value = 1.0f;
        }
    }

    /// <summary>
    /// 경험치 채움
    /// </summary>
    public void Button_FillExp()
    {
        if ((DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (5 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            Enchant_Button_Enchant.SetActive(true);
            Enchant_Button_FillExp.SetActive(false);
            Enchant_Exp.value = 1.0f;
            Enchant_Exp_Value.text = "100%";
        }
    }

    
    /// <summary>
    /// 강화 버튼 이벤트
    /// </summary>
    public void Button_EnchantOk()
    {
        if ((DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (6 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            Enchant_SelectPopup.SetActive(true);
            SetStatList();
        }
    }

    /// <summary>
    /// A toggle that is off is forced on and one that is on is left on, so this click cannot clear
    /// the selection; in both cases, on enchant page 7, the click advances.
    /// </summary>
    public void Button_SelectEnchantList(UIToggle toggle)
    {
        if (false == toggle.value)
        {
            toggle.value = true;
            if ((DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
                (7 == m_BTeamManagemenTutorialData.m_nPage))
            {
                Button_NextTab();
            }
        }
        else
        {
            if ((DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
                (7 == m_BTeamManagemenTutorialData.m_nPage))
            {
                Button_NextTab();
            }
        }
    }

    /// <summary>
    /// 강화 선택 버튼 이벤트
    /// </summary>
    public void Button_SelectEnchantOk()
    {
        if ((Enchant_SelectElement_Toggle.value) &&
            (DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (8 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            // Closes the enchant screen, brings back the lineup and inventory element, then plays
            // the training effect, its sound and the card movie together.
            TeamManagement_Enchant.SetActive(false);
            PlayerChangeElement_Enchant.SetActive(true);
            LineupGroup.SetActive(true);

            Eff_B_Cardtraining_All.SetActive(true);
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);
            PlayMovieTexture();
        }
    }

    /// <summary>
    /// 기존 노티/ 진동 넣으려하였으나 뭉뚱 그려놔서 필요한 사항만 넣도록 추가 제작.
    /// </summary>
    public void Button_Close_Eff_B_Card_LevelUp_All()
    {
        Animation ani = Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_Card_LevelUP_002").GetComponent<Animation>();
        if (ani.isPlaying == true)
            return;
        Eff_B_Card_LevelUp_All.SetActive(false);
    }
    /// <summary>
    /// Same rule for the training effect, whose child must be named Eff_B_CardTraining_Eff.
    /// </summary>
    public void Button_Close_Eff_B_Cardtraining_All()
    {
        Animation ani = Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff").GetComponent<Animation>();
        if (ani.isPlaying == true)
            return;
        Eff_B_Cardtraining_All.SetActive(false);
    }

    /// <summary>
    /// 승급 다음 팝업 재료 선택 이벤트
    /// </summary>
    public void Button_Upgrade_AddMaterial()
    {
        if ((DTutorialTBL.TUTORIALTYPE_3_UPGRADE == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (5 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            Upgrade_MaterialStarItem.SetActive(true);
            Upgrade_Button_Add_Star.SetActive(false);
            Upgrade_ButtonGroup.SetActive(true);
        }
    }

    /// <summary>
    /// On upgrade page 6 this advances and plays the card movie, the level-up effect and its sound.
    /// </summary>
    public void Button_UpgradeOkButton()
    {
        if ((DTutorialTBL.TUTORIALTYPE_3_UPGRADE == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (6 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            PlayMovieTexture();
            Eff_B_Card_LevelUp_All.SetActive(true);
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);
        }
    }

    /// <summary>
    /// 합성 다음 팝업 자동 채움 이벤트
    /// </summary>
    public void Button_Mix_AutoFill()
    {
        if ((DTutorialTBL.TUTORIALTYPE_4_MIX == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (2 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;

            for (int i = 0; i < InvenListElement_MixMaterial.Length; ++i)
            {
                PlayerCard_Front_MixMaterial[i].SetActive(true);
                InvenListElement_MixMaterial[i].GetComponent<UIToggle>().value = true;
            }
        }
    }

    /// <summary>
    /// 합성 다음 팝업 합성 이벤트
    /// </summary>
    public void Button_Mix_MixOk()
    {
        // After the final advance the row is null; this check returns before the row is read.
        if (null == m_BTeamManagemenTutorialData)
            return;

        if ((DTutorialTBL.TUTORIALTYPE_4_MIX == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (3 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;
            PlayMovieTexture();
            Eff_B_CardCombine_All.SetActive(true);
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);
        }
    }
    /// <summary>
    /// Same close rule as the other effects, keyed to a child named Eff_B_CardCombine_Eff.
    /// </summary>
    public void Button_Close_Eff_B_CardCombine_All()
    {
        Animation ani = Eff_B_CardCombine_All.transform.FindChild("Eff_B_CardCombine_Eff").GetComponent<Animation>();
        if (ani.isPlaying == true)
            return;
        Eff_B_CardCombine_All.SetActive(false);
    }

    /// <summary>
    /// 보상 팝업 확인 이벤트
    /// </summary>
    public void Button_RewardOk()
    {
        if (null == m_BTeamManagemenTutorialData)
        {
            LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.Clear();
            LEVEL_MANAGER.PushScene(GameScene.MainMenuScene);
        }
    }

    /// <summary>
    /// Sends N_TUTORIAL_UPDATE carrying the byte 7 and writes the same value to the locally stored
    /// tutorial status; the reply only reaches OnReceiveServerMessage, which hides the loading UI.
    /// </summary>
    void REQ_TUTORIAL_COMPLETE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TUTORIAL_UPDATE);
        NETMANAGER.Write.Serialize((byte)7);
        NETMANAGER.Write.SerializeEnd();

        // 튜토리얼 상태 업데이트
        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 7;
    }

    #endregion
   
   
    #region // 실시간 캐릭터 위치 및 화살표 // 

    /// <summary>
    /// 라인업 셋팅
    /// </summary>
    public void SetupBatterLineup()
    {
		// 타자 라인업 생성
        for (int i = 1; i <= 9; ++i)
        {
            Transform BatterDisPlay = GameObject.Find("LineupBatterDisplay" + (i).ToString()).transform;
            GameObject objBatterPlayerCard = BatterDisPlay.FindChild("PlayerPos_Grid/LineupPlayerDragItem/PlayerCard_Small").gameObject;

            // Equipped batter slots are read with the same 1-based index as the display names, so
            // display n shows slot n.
            PlayerCard pc = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
            PlayerCardDisplay2015.DisplayPlayerCard_Small(objBatterPlayerCard, pc);

            // 8번 타순 선수를 교체 대상으로 사용
            if (8 == i)
            {
                PlayerCardDisplay2015.DisplayPlayerCard_Small(Info_PlayerCard[0], pc);
                SetPlayerChangeInfo(pc, 0);
                m_LineupPlayerCard = pc;
            }


        }
    }

    

    #endregion

    #region // UI INIT // 

    /// <summary>
    /// 선수 교체 튜토리얼 UI 초기화
    /// </summary>
    void InitUI_PlayerChange()
    {
        UITutorial_PlayerChangeGroup.SetActive(true);

        // 드래그 관련
        PlayerChangeElement.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCall;
        PlayerChangeElement.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCall;

        // 선수 정보도 비활성화
        OnPlayerChangeInfo(0, false);
        SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);

        // 드래그 비활성화
        PlayerChangeElement.GetComponent<UIDragDropInvenList>().enabled = false;

        // Resets the cursor to the first type 1 row; when called from Start this repeats the
        // lookup Start just made.
        m_nTutorialID = m_BTeamManagemenTutorialTBL.GetIDFromTutorialType(1);
        m_BTeamManagemenTutorialData = m_BTeamManagemenTutorialTBL.FindFromTeamManagementTutorialTBL(m_nTutorialID);
    }

    /// <summary>
    /// 강화 튜토리얼 UI 초기화
    /// </summary>
    void InitUI_Enchant()
    {
        UITutorial_EnchantGroup.SetActive(true);
        Enchant_Button_Enchant.SetActive(false);

        // Slot 8 had been redrawn with the inventory card by the drop, so it is drawn back with
        // the lineup batter for the enchant lesson.
        Transform BatterDisPlay = GameObject.Find("LineupBatterDisplay8").transform;
        Transform _obj;
        if (null != (_obj = BatterDisPlay.FindChild("PlayerPos_Grid/LineupPlayerDragItem/PlayerCard_Small")))
        {
            PlayerCardDisplay2015.DisplayPlayerCard_Small(_obj.gameObject, m_LineupPlayerCard);
        }


        // Detailpopup 초기화
        TeamManagement_Detailpopup.SetActive(true);
        TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>().InitDatailUI(null, m_InvenPlayerCard, null, false, false);
		TeamManagement_Detailpopup.SetActive(false);

    }

    /// <summary>
    /// 승급 튜토리얼 UI 초기화
    /// </summary>
    void InitUI_Upgrade()
    {
        TeamManagement_Detailpopup.SetActive(true);
        TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>().InitDatailUI(null, m_InvenPlayerCard, null, false, false);

        Upgrade_ButtonGroup.SetActive(false);
        Upgrade_MaterialStarItem.SetActive(false);

        Transform _t = null;
        
        // Each child is looked up by name and changed only if found, so a missing child is skipped
        // instead of throwing.
        if (null != (_t = PlayerRecord_EnchantElement_Regular.transform.FindChild("Enchant_Count")))
        {
            _t.GetComponent<UISprite>().fillAmount = 1;
        }
        if (null != (_t = PlayerRecord_EnchantElement_Regular.transform.FindChild("Enchant_Master")))
        {
            _t.localScale = Vector3.one;
        }
        if (null != (_t = PlayerRecord_EnchantElement_Regular.transform.FindChild("Enchant_Value")))
        {
            _t.GetComponent<UILabel>().text = "2/2";
        }
        MDetailGroup_Enchant_TotalValue.GetComponent<UILabel>().text = "+2";



        // Leaves only the upgrade button and hides the popup; UpdateTutorialState_Upgrade reopens
        // it on upgrade page 2.
        Detailpopup_Btn_Enchant.SetActive(false);
        Detailpopup_Btn_Upgrade.SetActive(true);
        TeamManagement_Detailpopup.SetActive(false);        
        
    }

    /// <summary>
    /// 합성 튜토리얼 UI 초기화
    /// </summary>
    void InitUI_Mix()
    {
        UITutorial_Upgrade.SetActive(false);
        UITutorial_Mix.SetActive(true);
    }

    #endregion

    #region // 팀 정보 표시 // 

    /// <summary>
    /// Fills the team panel from the stored team id and name, with rating values truncated to int.
    /// </summary>
    public void SetMyTeamInfo()
    {
		int teamNum = (int)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
        // LogoTexture
        Texture2D logoTexture = null;
        // Logo lookup uses the team number plus one; if no texture comes back, the existing logo
        // is kept.
        logoTexture = Utility.GetTeamLogoTexture((uint)(teamNum + 1), TEAM_LOGO_SIZE.eTLS_L);
        if (logoTexture != null)
        {
            InfoTeam_TeamLogo.mainTexture = logoTexture;
        }

        InfoTeam_TeamName.text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName;

        TeamRate tRate = new TeamRate();
        Utility.CalcMyTeamRate(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID, tRate);

        // The average is truncated before being turned into both the rating text and the number.
        int rateAvg = (int)tRate.GetAvg();
        InfoTeam_TeamRate.text = Utility.GetTeamRateText(rateAvg);
        InfoTeam_TeamRateValue.text = rateAvg.ToString();
        InfoTeam_TeamValue[0].text = ((int)tRate.m_Batting).ToString();
        InfoTeam_TeamValue[1].text = ((int)tRate.m_Pitching).ToString();
        InfoTeam_TeamValue[2].text = ((int)tRate.m_Running).ToString();
        InfoTeam_TeamValue[3].text = ((int)tRate.m_Fielding).ToString();

        // Bars are scaled to 150: for example, a batting rate of 120 gives 120 / 150 = 0.8.
        float fMaxValue = 150.0f;
        InfoTeam_Progress_N[0].value = (((float)tRate.m_Batting) / fMaxValue);
        InfoTeam_Progress_N[1].value = (((float)tRate.m_Pitching) / fMaxValue);
        InfoTeam_Progress_N[2].value = (((float)tRate.m_Running) / fMaxValue);
        InfoTeam_Progress_N[3].value = (((float)tRate.m_Fielding) / fMaxValue);
    }

    #endregion

    #region // 선수 교체 튜토리얼 UI 설정 // 

    /// <summary>
    /// Fills one column of the comparison panel: index 0 writes InfoPlayer_First_G and index 1
    /// writes InfoPlayer_Second_G, with other indices computing stats but writing no labels.
    /// </summary>
    void SetPlayerChangeInfo(PlayerCard pCard, int index)
    {
        // 카드 Percent 세팅
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(pCard.GetCardID(), true);

        {
            // Five shared titles; the loop reads as many as there are title labels, so more than
            // five labels would index past the list.
            string[] InfoTitleList = new string[5];

            InfoTitleList[0] = BCommonStringTBL.GetStringG(220693u);
            InfoTitleList[1] = BCommonStringTBL.GetStringG(220005u);
            InfoTitleList[2] = BCommonStringTBL.GetStringG(220006u);
            InfoTitleList[3] = BCommonStringTBL.GetStringG(220007u);
            InfoTitleList[4] = BCommonStringTBL.GetStringG(220001u);

            for (int i = 0; i < InfoPlayer_Title_G.Length; ++i)
            {
                InfoPlayer_Title_G[i].text = InfoTitleList[i];
            }
        }

        // The card object for this column is activated here even though OnPlayerChangeInfo may
        // hide column 0 again.
        Info_PlayerCard[index].SetActive(true);

        int[] CardPossibliltyList = new int[5];
        int nCurrentStat = 0;

        // Contact is the mean of left and right contact, each base plus bonus, with integer
        // division: left 80+5 and right 90+6 give 181 / 2 = 90.
        nCurrentStat = (baseInfo.GetBatterContactL() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT)
        + baseInfo.GetBatterContactR() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT)) / 2;
        // Every stat is capped at 100: for example, power 95 plus 10 shows 100; nothing is raised
        // from below.
        if(nCurrentStat>100)
        { nCurrentStat = 100; }
        CardPossibliltyList[0] = nCurrentStat;

        nCurrentStat = (baseInfo.GetBatterPower() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER));
        if(nCurrentStat>100)
        { nCurrentStat = 100; }
        CardPossibliltyList[1] = nCurrentStat;

        nCurrentStat = (baseInfo.GetCommonSpeed() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED));
        if(nCurrentStat>100)
        { nCurrentStat = 100; }
        CardPossibliltyList[2] = nCurrentStat;

        nCurrentStat = (baseInfo.GetCommonThrow() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW));
        if(nCurrentStat>100)
        { nCurrentStat = 100; }
        CardPossibliltyList[3] = nCurrentStat;

        nCurrentStat = (baseInfo.GetCommonDefence() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE));
        if(nCurrentStat>100)
        { nCurrentStat = 100; }
        CardPossibliltyList[4] = nCurrentStat;


        switch (index)
        {
            case 0:
                {
                    for (int i = 0; i < InfoPlayer_First_G.Length; ++i )
                    {
                        InfoPlayer_First_G[i].text = CardPossibliltyList[i].ToString();
                    }

                    PlayerCardDisplay2015.DisplayPlayerCard_Small(Info_PlayerCard[index], pCard);
                }
                break;

            case 1:
                {
                    for (int i = 0; i < InfoPlayer_Second_G.Length; ++i)
                    {
                        InfoPlayer_Second_G[i].text = CardPossibliltyList[i].ToString();
                    }

                    PlayerCardDisplay2015.DisplayPlayerCard_Small(Info_PlayerCard[index], pCard);
                }
                break;
        }
    }

    /// <summary>
    /// 강화 선택 팝업 능력치 리스트 생성
    /// </summary>
    void SetStatList()
    {
        // Builds the stat popup rows from the regular card's base stats plus bonuses, uncapped
        // unlike SetPlayerChangeInfo.
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_InvenPlayerCard.GetCardID(), true);

        int nStatCount = 0;
        string[] StatNameList = new string[1];
        int[] StatValueList = new int[1];

        // Batter slot types give six stats and pitcher slot types five; any other type leaves
        // nStatCount at 0, so no rows are made.
        switch ((PLAYERCARD_SLOT_TYPE)m_InvenPlayerCard.GetCardType())
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    nStatCount = 6;
                    StatNameList = new string[nStatCount];
                    StatValueList = new int[nStatCount];

                    StatNameList[0] = BCommonStringTBL.GetStringG(220003u);
                    StatNameList[1] = BCommonStringTBL.GetStringG(220004u);
                    StatNameList[2] = BCommonStringTBL.GetStringG(220005u);
                    StatNameList[3] = BCommonStringTBL.GetStringG(220006u);
                    StatNameList[4] = BCommonStringTBL.GetStringG(220007u);
                    StatNameList[5] = BCommonStringTBL.GetStringG(220001u);

                    StatValueList[0] = baseInfo.GetBatterContactL() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
                    StatValueList[1] = baseInfo.GetBatterContactR() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
                    StatValueList[2] = baseInfo.GetBatterPower() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
                    StatValueList[3] = baseInfo.GetCommonSpeed() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                    StatValueList[4] = baseInfo.GetCommonThrow() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
                    StatValueList[5] = baseInfo.GetCommonDefence() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE);
                }
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    nStatCount = 5;
                    StatNameList = new string[nStatCount];
                    StatValueList = new int[nStatCount];

                    StatNameList[0] = BCommonStringTBL.GetStringG(220008u);
                    StatNameList[1] = BCommonStringTBL.GetStringG(220009u);
                    StatNameList[2] = BCommonStringTBL.GetStringG(220010u);
                    StatNameList[3] = BCommonStringTBL.GetStringG(220011u);
                    StatNameList[4] = BCommonStringTBL.GetStringG(220012u);

                    // Pitcher control and speed are cast to int before the bonus is added.
                    StatValueList[0] = (int)baseInfo.GetPitcherControl() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
                    StatValueList[1] = (int)baseInfo.GetPitcherSpeed() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
                    StatValueList[2] = baseInfo.GetCommonStamina() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
                    StatValueList[3] = baseInfo.GetCommonRecovery() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
                    StatValueList[4] = baseInfo.GetCommonMental() + m_InvenPlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL);
                }
                break;
        }

        for (int i = 0; i < nStatCount; ++i)
        {
            // Each row is a fresh clone, so a second call would add another set under the grid;
            // the page 6 check in Button_EnchantOk is what limits the calls.
            GameObject obj = Instantiate(Enchant_SelectElement) as GameObject;
            obj.transform.FindChild("Enchant_Select_Name").GetComponent<UILabel>().text = StatNameList[i];
            obj.transform.FindChild("Enchant_Select_Value").GetComponent<UILabel>().text = StatValueList[i].ToString();

            // 첫번째 항목만 선택 가능
            if (0 == i)
            {
                Enchant_SelectElement_Toggle = obj.GetComponent<UIToggle>();
            }
            else
            {
                // Disabling both the toggle and the button is what stops the other rows from
                // reacting to clicks.
                obj.GetComponent<UIToggle>().enabled = false;
                obj.GetComponent<UIButton>().enabled = false;
            }

            // World position is copied before parenting and scale is reset after it, then the grid
            // is asked to lay the rows out again.
            obj.transform.position = SelectPopup_Grid_Select.transform.position;
            obj.transform.parent = SelectPopup_Grid_Select.transform;
            obj.transform.localScale = Vector3.one;
            SelectPopup_Grid_Select.repositionNow = true;
        }
    }

    /// <summary>
    /// Shows or hides one info card together with its value labels; for index 0 the same flag is
    /// stored in m_bAbleChangePlayer.
    /// </summary>
    void OnPlayerChangeInfo(int nIndex, bool bActive)
    {
        Info_PlayerCard[nIndex].SetActive(bActive);

        switch (nIndex)
        {
            case 0:
                {
                    m_bAbleChangePlayer = bActive;

                    for (int i = 0; i < InfoPlayer_First_G.Length; ++i)
                    {
                        InfoPlayer_First_G[i].gameObject.SetActive(bActive);
                    }
                }
                break;

            case 1:
                {
                    for (int i = 0; i < InfoPlayer_Second_G.Length; ++i)
                    {
                        InfoPlayer_Second_G[i].gameObject.SetActive(bActive);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Switches between the team panel and the player comparison panel; returning to the team panel
    /// also hides column 0's player info.
    /// </summary>
    public void SetMyInfoState(MYTEAM_INFO_STATE state)
    {

        switch (state)
        {
            case MYTEAM_INFO_STATE.eMIS_TEAMLOGO:
                {
                    Info_MyTeamGroup.SetActive(true);
                    Info_PlayerChange.SetActive(false);

                    // 플레이어 정보 강제 비활성화
                    OnPlayerChangeInfo(0, false);
                }
                break;

            case MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE:
                {
                    Info_MyTeamGroup.SetActive(false);
                    Info_PlayerChange.SetActive(true);
                }
                break;
        }
    }

    #endregion

    #region // 드래그 기능 구현 // 

    /// <summary>
    /// 인벤토리 슬롯 드래그 & 드랍 Event 등록
    /// </summary>
    void OnDragDropStartCall(GameObject element)
    {


        if (DTutorialTBL.TUTORIALTYPE_1_PLAYERCHANGE == m_BTeamManagemenTutorialData.m_nTutorialType &&
            4 == m_BTeamManagemenTutorialData.m_nPage)
        {
            ClearTutorialTimeCheck();
            Button_NextTab();
        }

        SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);

        // 플레이어 정보 비활성화
        OnPlayerChangeInfo(0, false);

        // The attach card follows the dragged element while the element's own visuals are hidden
        // by zero scale.
        AttachPlayerCard.transform.parent = element.transform;
        AttachPlayerCard.transform.localPosition = element.transform.localPosition;

        PlayerChangeElement.transform.FindChild("InvenListElement_Group").transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Parks the attach card back under "UI Root", restores the element's scale and shows the team
    /// panel again, whatever surface the drop landed on.
    /// </summary>
    bool OnDragDropEndCall(GameObject element, GameObject surface)
    {

        GameObject objUIRoot = GameObject.Find("UI Root");
        AttachPlayerCard.transform.parent = objUIRoot.transform;
        AttachPlayerCard.transform.localPosition = new Vector3(2000, 0, 0);

        if (LineupPlayerDragItem == surface)
        {
            Debug.Log(surface.name);

            // A drop on the slot 8 drag item during page 5 shows a swap: slot 8 draws the
            // inventory card and the inventory element takes the lineup batter, then the tutorial
            // advances.
            if (DTutorialTBL.TUTORIALTYPE_1_PLAYERCHANGE == m_BTeamManagemenTutorialData.m_nTutorialType &&
                5 == m_BTeamManagemenTutorialData.m_nPage)
            {
                Transform BatterDisPlay = GameObject.Find("LineupBatterDisplay8").transform;
                Transform _obj;
                if (null != (_obj = BatterDisPlay.FindChild("PlayerPos_Grid/LineupPlayerDragItem/PlayerCard_Small")))
                {
                    PlayerCardDisplay2015.DisplayPlayerCard_Small(_obj.gameObject, m_InvenPlayerCard);
                }


                PlayerChangeElement.GetComponent<TeamManagementListUI>().Init(null, m_LineupPlayerCard);
                ClearTutorialTimeCheck();
                Button_NextTab();
            }
        }
        PlayerChangeElement.transform.FindChild("InvenListElement_Group").transform.localScale = Vector3.one;
        SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);

        // Reports false after every drop, whether or not it landed on the target.
        return false;
    }

    /// <summary>
    /// Hover over a lineup card shows column 0; on player change page 4 it also clears the cooldown
    /// and advances, the same as starting a drag.
    /// </summary>
    public void CoverPlayerCard(GameObject playerCardObj)
    {
        OnPlayerChangeInfo(0, true);
        if (DTutorialTBL.TUTORIALTYPE_1_PLAYERCHANGE == m_BTeamManagemenTutorialData.m_nTutorialType && 4 == m_BTeamManagemenTutorialData.m_nPage)
        {
            ClearTutorialTimeCheck();
            Button_NextTab();
        }
    }

    /// <summary>
    /// Hover end hides column 0 again.
    /// </summary>
    public void CoverPlayerCardEnd(GameObject playerCardObj)
    {
        OnPlayerChangeInfo(0, false);
    }

    #endregion

    #region // 튜토리얼 액션 처리 // 

    /// <summary>
    /// 선수교체 다음 팝업
    /// </summary>
    public void Button_SelectInvenPlayer_PlayerChange()
    {
        if ((DTutorialTBL.TUTORIALTYPE_1_PLAYERCHANGE == m_BTeamManagemenTutorialData.m_nTutorialType) &&
                (3 == m_BTeamManagemenTutorialData.m_nPage))
        {
            if (false == Button_NextTab())
                return;
            PlayerChangeElement.GetComponent<UIToggle>().value = true;
            PlayerChangeElement.GetComponent<UIDragDropInvenList>().enabled = true;
        }
    }

    /// <summary>
    /// 강화 다음 팝업
    /// </summary>
    public void Button_SelectInvenPlayer_Enchant()
    {
        if ((DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType) &&
            (2 == m_BTeamManagemenTutorialData.m_nPage))
        {
            Button_NextTab();
        }
    }

    #endregion

    #region // 동영상 // 
    /// <summary>
    /// Shows the card movie and hides it after 3.16 seconds through Invoke, which looks up the
    /// method by name, so OnFinishedCardMovie must keep that name.
    /// </summary>
    public void PlayMovieTexture()
    {
        CardMOVIE.SetActive(true);
        Invoke("OnFinishedCardMovie", 3.16f);
        
    }
    void OnFinishedCardMovie()
    {
        CardMOVIE.SetActive(false);
    }
    #endregion
    #region // 튜토리얼 화살표 기능 // 
    /// <summary>
    /// Hides every non-null arrow and then shows the one whose index is the enum's integer value;
    /// eTMTA_NONE returns before any indexing, and each other value must be a valid index into
    /// UITutorial_Arrow.
    /// </summary>
    private void SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW state)
    {
        for (int i = 0; i < UITutorial_Arrow.Length; ++i)
        {
            if (null != UITutorial_Arrow[i])
            {
                UITutorial_Arrow[i].SetActive(false);
            }
        }

        if (TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE == state)
            return;

        if (null != UITutorial_Arrow[(int)state])
        {
            UITutorial_Arrow[(int)state].SetActive(true);
        }
    }

    /// <summary>
    /// 각 튜토리얼별 화살표 상태 업데이트
    /// </summary>
    private void UpdateTutorialArrowState()
    {
        // A null row means the tutorial ended, so arrows are cleared.
        if (null == m_BTeamManagemenTutorialData)
        {
            SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE);
            return;
        }

        if (DTutorialTBL.TUTORIALTYPE_1_PLAYERCHANGE == m_BTeamManagemenTutorialData.m_nTutorialType)
        {
            if (3 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_LINEUP_INVEN);
            }
            else if (4 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_LINEUP_PLAYER);
            }
            else
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE);
            }
        }
        else if (DTutorialTBL.TUTORIALTYPE_2_ENCHANT == m_BTeamManagemenTutorialData.m_nTutorialType)
        {
            if (2 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_LINEUP_INVEN);
            }
            else if (3 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_DETAIL);
            }
            else if (4 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_AUTOFILL);
            }
            else if (5 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_EXP);
            }
            else if (6 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_EXP);
            }
            else if (7 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_LIST);
            }
            else if (8 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_OK);
            }
            else
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE);
            }
        }
        else if (DTutorialTBL.TUTORIALTYPE_3_UPGRADE == m_BTeamManagemenTutorialData.m_nTutorialType)
        {
            // Upgrade page 5 reuses the enchant experience arrow for the add-material button.
            if (3 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_DETAIL);
            }
            else if (5 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_EXP);
            }
            else if (6 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_UPGRADE_OK);
            }
            else
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE);
            }
        }
        else if (DTutorialTBL.TUTORIALTYPE_4_MIX == m_BTeamManagemenTutorialData.m_nTutorialType)
        {
            if (2 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_AUTOFILL);
            }
            else if (3 == m_BTeamManagemenTutorialData.m_nPage)
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_ENCHANT_EXP);
            }
            else
            {
                SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE);
            }
        }
        else
        {
            SetTutorialArrow(TEAMMANAGEMENT_TUTORIAL_ARROW.eTMTA_NONE);
        }
    }

    #endregion

	#region // From INetwork // 
    /// <summary>
    /// Hides the loading UI for any message received; a normal ack needs no further handling.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        GameUI.ActiveLoadingUI(false);

        switch (pType)
        {
            case PROTOCAL_TYPE.N_NORMAL_ACK:
                {
                }
                break;
        }
    }
    /// <summary>
    /// Writes a scene packet with the scene enum narrowed to a byte between SerializeStart and
    /// SerializeEnd.
    /// </summary>
    void _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE currentScene)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)currentScene);
        NETMANAGER.Write.SerializeEnd();
    }
    #endregion
    /// <summary>
    /// Performs no action of its own for a back press and reports false.
    /// </summary>
    public override bool OnBackButton()
    {
        return false;
    }

    /// <summary>
    /// Reports this object as a manager-type class.
    /// </summary>
    public override int GetClassType()
    {
        return (int)CLASSTYPE.CLASSTYPE_MGR;
    }

    #region DebugFunction

    void DebugLog(string str)
    {
    }

    #endregion


    #region Interface Implementation
    //-------------------------------------------------------------------
    public void OnConnectServer()
    {

    }
    //-------------------------------------------------------------------
    public void OnDisconnectServer()
    {

    }
    #endregion
}
