/*
 * Runs a team-management tab that shows the current key batter or key pitcher, lists candidate
 * cards from the user's card inventory, and lets the user pay cash to replace the key player.
 * InitKeyPlayerTab reads the stored key-player UIDs and builds the UI. InvenSort rebuilds the
 * scrolling list by fetching parallel card arrays, masking them into an index array and reordering
 * it. Picking a row fills the detail panel; Button_ChangeKeyPlayer checks the pick, asks for
 * confirmation and sends a request, and the answer stores the new UID, point and cash and rebuilds
 * the view. m_LineupTab decides which role, list and packet type every step uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// InitKeyPlayerTab must run before any button handler or list rebuild, because those read
/// LEVEL_MANAGER, NETMANAGER, the two row lists and the key-player cards that it sets up.
/// </summary>
public class TeamManagementKeyPlayerTab : MonoBehaviour
{
    /// <summary>
    /// Handed on unchanged to each list row's Init in AddInvenList; nothing in this class calls it
    /// directly.
    /// </summary>
    private TeamManagementSceneManager m_Manager;
    private s_LevelManager LEVEL_MANAGER;
    private s_NetManager NETMANAGER;
    /// <summary>
    /// Cached once in InitKeyPlayerTab and read only for the change cost; the other methods fetch
    /// the same table again through GlobalData.GetTable.
    /// </summary>
    private BGameCommonTBL m_BGameCommonTBL = null;

    /// <summary>
    /// Each entry is a position into m_InvenSortSlotType and m_InvenSortOrigIdx, not a card index.
    /// SetInvenListMask packs the passing positions at the front and pads the rest with -1, then
    /// its sort step reorders those positions.
    /// </summary>
    private int[] m_InvenAfterSortMaskIdx;        // Index 값
    /// <summary>
    /// Parallel arrays filled by SetupInventory: for position p the card sits in slot type
    /// m_InvenSortSlotType[p] at index m_InvenSortOrigIdx[p] of the card manager, and -1 in the
    /// index array marks an empty position.
    /// </summary>
    PLAYERCARD_SLOT_TYPE[] m_InvenSortSlotType;
    int[] m_InvenSortOrigIdx;

    /// <summary>
    /// Remembered so that a successful answer can rebuild the list with the same filter and order;
    /// SetInvenListMask updates both.
    /// </summary>
    private LIST_MASKING m_CurListMask = LIST_MASKING.eLM_BATTER;
    private LIST_SORTING m_CurListSort = LIST_SORTING.eLS_STARTING;

    /// <summary>
    /// Only the list for the current m_LineupTab gets rows in AddInvenList, and ClearInventory
    /// empties both, so the other list stays empty between rebuilds. OnMomentumMove and
    /// ClearInventory walk these rows to show or hide them.
    /// </summary>
    private List<InvenDragList> m_InvenBatterList;         // 인벤 드래그 리스트
    private List<InvenDragList> m_InvenPitcherList;        // 인벤 드래그 리스트

    /// <summary>
    /// The candidate picked in the list, null when nothing is picked. Set only through
    /// SetSelectPlayerInfo, and read by the change button and by the request builder, which sends
    /// its card type and UID.
    /// </summary>
    private PlayerCard m_PlayerCard_SelectInven;

    //덱 
    private uint m_uiKeyPlayerUID_Batter;
    /// <summary>
    /// As with the batter UID above, zero means no key player for that role. AddInvenList compares
    /// each card UID to these values to keep the current key player out of the candidate list.
    /// </summary>
    private uint m_uiKeyPlayerUID_Pitcher;
    private PlayerCard m_PlayerCard_Batter;
    private PlayerCard m_PlayerCard_Pitcher;
    /// <summary>
    /// The key player drawn on the card front: the same reference as m_PlayerCard_Batter or
    /// m_PlayerCard_Pitcher, picked by ChangeKeyPlayerPosition. Button_ChangeKeyPlayer reads its
    /// kind to decide whether replacement is allowed.
    /// </summary>
    private PlayerCard m_PlayerCard_Select;
    /// <summary>
    /// Decides which key player is shown, which row list is filled, which slot count is displayed
    /// and whether the request is sent as the batter or the pitcher type.
    /// </summary>
    private LINEUP_TAB m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;
    private bool m_bLoadedPitcherTab = false;

    // 인벤에 들어있는 플레이어카드 개수
    int m_nInvenPlayerCount = 0;

    /// <summary>
    /// InvenListElement is cloned once per list row and KeyPlayer_PlayerStatElement once per stat
    /// row; only the clones are parented to the grids.
    /// </summary>
    [SerializeField] private GameObject InvenListElement;
    [SerializeField] private UIButton KeyPlayer_Button_PlayerChange;
    [SerializeField] private UIButton KeyPlayer_Button_PlayerSwitch;
    [SerializeField] private UILabel KeyPlayer_Button_PlayerSwitch_Label;
    [SerializeField] private GameObject PlayerCard_Front_KeyPlayer;
    [SerializeField] private UILabel KeyPlayer_InvenCount;
    [SerializeField] private UILabel KeyPlayer_ListTitle;
    [SerializeField] private GameObject KeyPlayer_PlayerStatElement;
    [SerializeField] private UIScrollView KeyPlayer_ScrollView;
    [SerializeField] private UIGrid KeyPlayer_Grid;
    /// <summary>
    /// The sort popup, hidden at start and after OK or close; its three toggles choose the sort
    /// order applied by Button_OkSortPopup.
    /// </summary>
    [SerializeField] private GameObject KeyPlayer_SortGroup;
    [SerializeField] private UIToggle SortGroup_Starting;
    [SerializeField] private UIToggle SortGroup_Kind;
    [SerializeField] private UIToggle SortGroup_Team;
    /// <summary>
    /// Detail panel for the picked candidate: SetSelectPlayerInfo shows ChangeInfo_EmptyGroup when
    /// nothing is picked and ChangeInfo_PlayerGroup otherwise, filling the enchant graph, kind
    /// labels and the stat grid below.
    /// </summary>
    [SerializeField] private GameObject KeyPlayerChangeInfo;
    [SerializeField] private GameObject ChangeInfo_EmptyGroup;
    [SerializeField] private GameObject ChangeInfo_PlayerGroup;
    [SerializeField] private UISprite ChangeInfo_Enchant_Graph;
    [SerializeField] private UILabel ChangeInfo_Enchant_Limit_Label;
    [SerializeField] private UILabel ChangeInfo_Enchant_Limit_Next;
    [SerializeField] private UILabel ChangeInfo_Enchant_Limit_Prev;
    [SerializeField] private UILabel ChangeInfo_Enchant_Name;
    [SerializeField] private UILabel ChangeInfo_Enchant_Value;
    [SerializeField] private UIGrid ChangeInfo_Grid;
    [SerializeField] private UILabel KeyPlayerInfo_Title;
    [SerializeField] private UILabel KeyPlayerInfo_Desc;
    [SerializeField] private UIGrid KeyPlayerInfo_Grid;

    /// <summary>
    /// The order inside matters: the UIDs and cards must be set and both row lists created before
    /// InitUI, because InitUI calls ChangeKeyPlayerPosition, which reads the cards, and InvenSort,
    /// which walks the lists in ClearInventory.
    /// </summary>
    public void InitKeyPlayerTab(TeamManagementSceneManager manager, s_LevelManager levelManager, s_NetManager netManager)
    {
        m_Manager = manager;
        LEVEL_MANAGER = levelManager;
        NETMANAGER = netManager;

        m_BGameCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        // The stored UIDs are ints cast to uint; a zero UID skips the card lookup and leaves the
        // card null, which ChangeKeyPlayerPosition handles by hiding the card front.
        m_uiKeyPlayerUID_Batter = (uint)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter;
        m_uiKeyPlayerUID_Pitcher = (uint)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher;

        if (m_uiKeyPlayerUID_Batter == 0)
        {
            m_PlayerCard_Batter = null;
        }
        else
        {
            m_PlayerCard_Batter = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(m_uiKeyPlayerUID_Batter);
        }

        if (m_uiKeyPlayerUID_Pitcher == 0)
        {
            m_PlayerCard_Pitcher = null;
        }
        else
        {
            m_PlayerCard_Pitcher = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(m_uiKeyPlayerUID_Pitcher);
        }

        m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;

        // Fresh lists and a zero count mean a repeated call starts from an empty list rather than
        // adding to rows left from an earlier session.
        m_InvenBatterList = new List<InvenDragList>();
        m_InvenPitcherList = new List<InvenDragList>();

        m_bLoadedPitcherTab = false;

        m_nInvenPlayerCount = 0;

        InitUI();
    }

    void InitUI()
    {
        // optionCanBeNone lets every sort toggle be off at the same time; Button_OpenSortPopup
        // turns all three off and Button_OkSortPopup treats that state as the starting sort.
        SortGroup_Starting.optionCanBeNone = true;
        SortGroup_Kind.optionCanBeNone = true;
        SortGroup_Team.optionCanBeNone = true;

        KeyPlayerInfo_Desc.text = BCommonStringTBL.GetStringG(230301);

        // The tab always opens on the batter role with the starting sort, the sort popup hidden
        // and no candidate, so the detail panel shows its empty group.
        ChangeKeyPlayerPosition(LINEUP_TAB.eLT_BATTER_TAB);
        InvenSort(LIST_MASKING.eLM_BATTER, LIST_SORTING.eLS_STARTING);
        KeyPlayer_SortGroup.SetActive(false);

        SetSelectPlayerInfo(null);
    }

    #region PACKET
    /// <summary>
    /// Builds and sends the change request for m_PlayerCard_SelectInven under the current role. It
    /// is called from Button_ChangeKeyPlayerOk after Button_ChangeKeyPlayer has checked that a
    /// candidate exists and that cash covers the cost.
    /// </summary>
    private void REQ_TEAMCARD_UPDATE_KEYPLAYER()
    {
        // While the net manager's packet lock is set the request is dropped with an error log, and
        // this happens before the loading UI is turned on, so the screen is not left behind a
        // loading overlay.
        if (NETMANAGER.GetPacketLock())
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        // Loading UI
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_KEYPLAYER);

        //1=타자,2=투수
        byte type = (byte)(m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB ? 1 : 2);
        // The card type minus one is sent as the slot byte; a card type of 3, for example, goes
        // out as 2. The values are written in the order type, slot, UID.
        byte pos = (byte)(m_PlayerCard_SelectInven.GetCardType() - 1);
        uint uidx = m_PlayerCard_SelectInven.GetUniqueID();

        NETMANAGER.Write.Serialize(type);
        NETMANAGER.Write.Serialize(pos);
        NETMANAGER.Write.Serialize(uidx);

        NETMANAGER.Write.SerializeEnd();

        // The lock is set only after the packet is finished, so the check at the top rejects any
        // further request while the lock stays set.
        NETMANAGER.SetPacketLock();
    }

    /// <summary>
    /// Reads the reply fields in a fixed order (result, memo, UID, point, cash) before testing the
    /// result. Only a zero result changes any state; any other result just hides the loading UI.
    /// </summary>
    public void ANS_TEAMCARD_UPDATE_KEYPLAYER()
    {
        DebugLog("ANS_TEAMCARD_UPDATE_KEYPLAYER");

        GameUI.ActiveLoadingUI(false);

        byte result = NETMANAGER.Read.ReadByte();   // 0 = success, else fail
        byte memo = NETMANAGER.Read.ReadByte();                     // 이유문자열인덱스
        int iUID1 = NETMANAGER.Read.ReadInt32();                     // UID
        int point = NETMANAGER.Read.ReadInt32();                     // point
        int cash = NETMANAGER.Read.ReadInt32();                     // cash

        if (result == 0)
        {
            // The returned UID is stored for whichever role m_LineupTab names when the answer is
            // handled, both in the shared personal info and in this tab's own copy, and the card
            // is looked up again from that UID.
            if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = iUID1;
                m_uiKeyPlayerUID_Batter = (uint)iUID1;
                m_PlayerCard_Batter = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(m_uiKeyPlayerUID_Batter);
            }
            else // pitcher
            {
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher = iUID1;
                m_uiKeyPlayerUID_Pitcher = (uint)iUID1;
                m_PlayerCard_Pitcher = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(m_uiKeyPlayerUID_Pitcher);
            }

            // Point and cash are replaced with the totals from the reply rather than adjusted
            // locally, and RefreshPointAndCash below pushes them to the shared currency display.
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = point;
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = cash;

            ChangeKeyPlayerPosition(m_LineupTab);
            SetSelectPlayerInfo(null);

            GlobalUIManager.Instance.RefreshPointAndCash();

            // Rebuilding with the remembered mask and sort drops the new key player from the list,
            // since AddInvenList skips the key player's UID, and stops skipping the card that held
            // the role before.
            InvenSort(m_CurListMask, m_CurListSort);
        }
    }
    #endregion

    /// <summary>
    /// Sets the role, copies that role's key player into m_PlayerCard_Select, and redraws the
    /// title, stat grid and large card for it.
    /// </summary>
    void ChangeKeyPlayerPosition(LINEUP_TAB _tab)
    {
        string pos_string = string.Empty;
        string list_string = string.Empty;

        m_LineupTab = _tab;

        switch (_tab)
        {
            case (LINEUP_TAB.eLT_BATTER_TAB):
                pos_string = "주력타자";
                list_string = "타자";

                m_PlayerCard_Select = m_PlayerCard_Batter;
                break;
            case (LINEUP_TAB.eLT_PITCHER_TAB):
                pos_string = "주력투수";
                list_string = "투수";

                m_PlayerCard_Select = m_PlayerCard_Pitcher;
                break;
        }

        // With no key player for the role, the card front is hidden and the method returns before
        // the titles and stat grid are touched, so those keep whatever the previous role showed.
        if(m_PlayerCard_Select != null)
        {
            PlayerCard_Front_KeyPlayer.SetActive(true);
        }
        else
        {
            PlayerCard_Front_KeyPlayer.SetActive(false);
            return;
        }

        KeyPlayerInfo_Title.text = pos_string;
        KeyPlayer_ListTitle.text = list_string;

        // SetStat only appends rows, so the grid is cleared first; without the clear the old and
        // new stat rows would stack.
        Utility.ClearGridList(KeyPlayerInfo_Grid);
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_PlayerCard_Select.GetCardID());

        SetStat(m_PlayerCard_Select, baseInfo, KeyPlayerInfo_Grid);

        PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_KeyPlayer, m_PlayerCard_Select, -1, -1);
    }

    // 선수 정보
    void SetSelectPlayerInfo(PlayerCard pCard)
    {
        // The candidate is recorded before the null test, so passing null both clears the
        // candidate and switches the panel to its empty group.
        m_PlayerCard_SelectInven = pCard;

        if (pCard == null)
        {
            ChangeInfo_EmptyGroup.SetActive(true);
            ChangeInfo_PlayerGroup.SetActive(false);
            return;
        }
        else
        {
            ChangeInfo_EmptyGroup.SetActive(false);
            ChangeInfo_PlayerGroup.SetActive(true);
        }

        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(pCard.GetCardID());

        float nCurEnchant = pCard.GetCurrentEnchant();
        float nMaxEnchant = baseInfo.GetMaxEnchant();
        
        int mix_limit = baseInfo.GetMaxMix();
        // The mix limit is taken from the key-player column of the base info when the card's UID
        // belongs to a key player, and from the normal column otherwise.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pCard.GetUniqueID()))
        {
            mix_limit = baseInfo.GetMaxMixKeyPlayer();
        }

        // The kind returned here fills the limit label and sets the floor for next_kind further
        // down.
        PLAYERCARD_KIND limit_kind = Utility.GetMaxUpgradePlayerCard(pCard);



        // The fill is current over max enchant in float arithmetic, and the label uses F0, which
        // rounds to whole numbers: a current value of 3 with a max of 10 fills 0.3 of the graph
        // and reads 3/10.
        ChangeInfo_Enchant_Graph.fillAmount = nCurEnchant / nMaxEnchant;
        ChangeInfo_Enchant_Value.text = string.Format("{0:F0}/{1:F0}", nCurEnchant, nMaxEnchant);

        string cur_kind_color = Utility.GetPlayerKindFontColorString((PLAYERCARD_KIND)baseInfo.GetKind());
        string limit_kind_color = Utility.GetPlayerKindFontColorString(limit_kind);

        ChangeInfo_Enchant_Name.text           = string.Format("{0}{1}",cur_kind_color,  Utility.GetKindTextName((PLAYERCARD_KIND)baseInfo.GetKind() ) );
        ChangeInfo_Enchant_Limit_Label.text    = Utility.GetLinePeedText(string.Format("{0}{1}[-]까지^&승급 가능",   limit_kind_color, Utility.GetKindTextName(limit_kind) ) );
        ChangeInfo_Enchant_Limit_Prev.text     = string.Format("{0}{1}",cur_kind_color,  Utility.GetKindTextName( (PLAYERCARD_KIND)baseInfo.GetKind() ) );

        BGameCommonTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        // Next Limit
        PLAYERCARD_KIND next_kind = (PLAYERCARD_KIND)(int)(tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE));
        // next_kind ends as the larger of the table's max-kind value and limit_kind; if the table
        // gives 5 and limit_kind is 6, the next label shows kind 6.
        if (next_kind < limit_kind)
        {
            next_kind = limit_kind;
        }

        limit_kind_color = Utility.GetPlayerKindFontColorString(next_kind);
        ChangeInfo_Enchant_Limit_Next.text     = string.Format("{0}{1}", limit_kind_color, Utility.GetKindTextName(next_kind) );

        // The detail stat grid is cleared before SetStat appends the candidate's rows, for the
        // same reason as in ChangeKeyPlayerPosition.
        Utility.ClearGridList(ChangeInfo_Grid);
        SetStat(pCard, baseInfo, ChangeInfo_Grid);
    }

    /// <summary>
    /// Appends one stat row per attribute to the given grid: six rows for a batter card, equipped
    /// or in inventory, five for a pitcher card, and none for any other card type. Each value is
    /// the base value from baseInfo plus the card's total added value for that attribute.
    /// </summary>
    void SetStat(PlayerCard cardinfo, BPlayerCardBaseInfo baseInfo, UIGrid grid)
    {
        int Stat_Value = 0;
        uint stat_string = 0;
        switch (cardinfo.GetCardType())
        {
            case (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            case (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    GameObject statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    // For example, a base left contact of 60 with 12 added gives 72; StatElement
                    // prints 72 and sets the bar to 72 / 150 = 0.48.
                    Stat_Value = baseInfo.GetBatterContactL() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
                    stat_string = 220003;       //좌타 컨택
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetBatterContactR() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
                    stat_string = 220004;       //우타 컨택
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetBatterPower() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
                    stat_string = 220005;       //파워
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetCommonSpeed() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                    stat_string = 220006;       //스피드
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetCommonThrow() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
                    stat_string = 220007;       //송구
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetCommonDefence() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE);
                    stat_string = 220001;       //수비
                    StatElement(statcell, Stat_Value, stat_string, grid);
                }
                break;

            case (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            case (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    GameObject statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    // The int cast drops any fractional part before the added status is summed, if
                    // these two getters return a floating type.
                    Stat_Value = (int)baseInfo.GetPitcherControl() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
                    stat_string = 220008;       //제구력
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = (int)baseInfo.GetPitcherSpeed() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
                    stat_string = 220009;       //구속
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetCommonStamina() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
                    stat_string = 220010;       //스테이미너
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetCommonRecovery() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
                    stat_string = 220011;       //회복력
                    StatElement(statcell, Stat_Value, stat_string, grid);

                    statcell = Instantiate(KeyPlayer_PlayerStatElement) as GameObject;
                    Stat_Value = baseInfo.GetCommonMental() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL);
                    stat_string = 220012;       //멘탈
                    StatElement(statcell, Stat_Value, stat_string, grid);
                }
                break;
        }
    }

    // Create Player Progress Stat 
    void StatElement(GameObject progressListElement, int PrStatValue, uint stringIndex, UIGrid grid)
    {
        // Each of the three named children is looked up and filled only when it exists, so a
        // prefab that lacks one still gets the other two.
        Transform stat_child = null;

        if (null != (stat_child = progressListElement.transform.FindChild("KeyPlayer_Title")))
        {
            stat_child.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(stringIndex);
        }

        if (null != (stat_child = progressListElement.transform.FindChild("KeyPlayer_Progress")))
        {
            // The bar fraction is the value divided by 150 in float arithmetic; a value of 75
            // gives 0.5.
            stat_child.GetComponent<UIProgressBar>().value = (float)PrStatValue / 150f;
        }

        if (null != (stat_child = progressListElement.transform.FindChild("KeyPlayer_Value")))
        {
            stat_child.GetComponent<UILabel>().text = PrStatValue.ToString();
        }

        // The clone is moved to the grid's position, parented, and reset to unit scale, and
        // repositionNow asks the grid to lay its children out again, which places the row after
        // the earlier ones.
        progressListElement.transform.position = grid.transform.position;
        progressListElement.transform.parent = grid.transform;
        progressListElement.transform.localScale = Vector3.one;

        grid.repositionNow = true;
    }

    /// <summary>
    /// Shows the rows created against the role's slot count, for example 12 rows with 40 batter
    /// slots reads 12/40. m_nInvenPlayerCount comes from AddInvenList, so this must run after it,
    /// and it leaves out promotion cards, duplicates and the key player.
    /// </summary>
    void UISetListInvenCount()
    {
        switch (m_LineupTab)
        {
            case (LINEUP_TAB.eLT_BATTER_TAB):
                KeyPlayer_InvenCount.text = string.Format("{0}/{1}", m_nInvenPlayerCount, LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetBatterInvenSlotCount());
                break;
            case (LINEUP_TAB.eLT_PITCHER_TAB):
                KeyPlayer_InvenCount.text = string.Format("{0}/{1}", m_nInvenPlayerCount, LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount());
                break;
        }
    }

    #region BUTTON CLICK EVENT
    /// <summary>
    /// Every toggle is turned off each time the popup opens, so the previous choice is not carried
    /// over and pressing OK without a pick gives the starting sort.
    /// </summary>
    public void Button_OpenSortPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        KeyPlayer_SortGroup.SetActive(true);

        SortGroup_Starting.value = false;
        SortGroup_Kind.value = false;
        SortGroup_Team.value = false;
    }

    public void Button_CloseSortPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        KeyPlayer_SortGroup.SetActive(false);
    }

    public void Button_OkSortPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
    
        // Only the first toggle that is on counts, checked in the order starting, kind, team; with
        // none on, the starting sort is used. The mask always follows the current role.
        switch (m_LineupTab)
        {
            case (LINEUP_TAB.eLT_BATTER_TAB):
                if (SortGroup_Starting.value)
                {
                    InvenSort(LIST_MASKING.eLM_BATTER, LIST_SORTING.eLS_STARTING);
                }
                else if (SortGroup_Kind.value)
                {
                    InvenSort(LIST_MASKING.eLM_BATTER, LIST_SORTING.eLS_KIND);
                }
                else if (SortGroup_Team.value)
                {
                    InvenSort(LIST_MASKING.eLM_BATTER, LIST_SORTING.eLS_TEAM);
                }
                else
                {
                    InvenSort(LIST_MASKING.eLM_BATTER, LIST_SORTING.eLS_STARTING);
                }

                break;

            case (LINEUP_TAB.eLT_PITCHER_TAB):
                if (SortGroup_Starting.value)
                {
                    InvenSort(LIST_MASKING.eLM_PITCHER, LIST_SORTING.eLS_STARTING);
                }
                else if (SortGroup_Kind.value)
                {
                    InvenSort(LIST_MASKING.eLM_PITCHER, LIST_SORTING.eLS_KIND);
                }
                else if (SortGroup_Team.value)
                {
                    InvenSort(LIST_MASKING.eLM_PITCHER, LIST_SORTING.eLS_TEAM);
                }
                else
                {
                    InvenSort(LIST_MASKING.eLM_PITCHER, LIST_SORTING.eLS_STARTING);
                }

                break;
        }

        KeyPlayer_SortGroup.SetActive(false);
    }

    #region INVENTORY
    /// <summary>
    /// The row's toggle value is read after the press: on means the row became picked, off means it
    /// was unpicked and the candidate is cleared.
    /// </summary>
    public void Button_SelectInven(TeamManagementListUI listUIButton)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        BGameCommonTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        PLAYERCARD_KIND card_max_kind = (PLAYERCARD_KIND)(int)(tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE));

        if (listUIButton.GetComponent<UIToggle>().value)
        {

            // Check Promotion - 승급트레이드
            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            baseInfo.initialize(listUIButton.GetPlayerCard().GetCardID());

            // Cards that cannot be promotion-traded are refused: the basic kind, the event and
            // anniversary kinds, or a kind equal to the table's max kind. The toggle is switched
            // back off and a popup shown, and SetSelectPlayerInfo is not called.
            if (baseInfo.GetKind() == (uint)PLAYERCARD_KIND.BASIC)
            {
                listUIButton.GetComponent<UIToggle>().value = false;
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230155)); //*<카드 종류에 받지 마세요> 일반카드는 승급트레이드 불가능
                return;
            }

            if (baseInfo.GetKind() == (uint)PLAYERCARD_KIND.PLAYERCARD_KIND_EVENT || baseInfo.GetKind() == (uint)PLAYERCARD_KIND.PLAYERCARD_KIND_ANNIVERSARY || baseInfo.GetKind() == (uint)card_max_kind)
            {
                listUIButton.GetComponent<UIToggle>().value = false;
                GameUI.ActiveOKPopup(true, 230212);//*<더 이상 승급트레이드 불가능> 해당 카드는 이미 최상위 카드이므로 승급트레이드를 할 수 없습니다
                return;
            }

            SetSelectPlayerInfo(listUIButton.GetPlayerCard());
        }
        else
        {
            SetSelectPlayerInfo(null);
        }

    }

    /// <summary>
    /// Flips to the other role, rebuilds the list with that role's mask and the starting sort, and
    /// relabels the button to offer the role just left. The candidate is cleared at the end so a
    /// card picked on the old list cannot be sent for the new role.
    /// </summary>
    public void Button_SwitchKeyPlayer()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        switch (m_LineupTab)
        {
            case (LINEUP_TAB.eLT_BATTER_TAB):
                ChangeKeyPlayerPosition(LINEUP_TAB.eLT_PITCHER_TAB);
                InvenSort(LIST_MASKING.eLM_PITCHER, LIST_SORTING.eLS_STARTING);
                KeyPlayer_Button_PlayerSwitch_Label.text = "주력 타자 보기로 변경";
                break;
            case (LINEUP_TAB.eLT_PITCHER_TAB):
                ChangeKeyPlayerPosition(LINEUP_TAB.eLT_BATTER_TAB);
                InvenSort(LIST_MASKING.eLM_BATTER, LIST_SORTING.eLS_STARTING);
                KeyPlayer_Button_PlayerSwitch_Label.text = "주력 투수 보기로 변경";
                break;
        }

        SetSelectPlayerInfo(null);
    }

    /// <summary>
    /// Checks run in this order, each stopping with a popup: a candidate is picked; any current key
    /// player has reached the table's max kind; the candidate is not basic; the candidate is below
    /// the max kind; cash covers the cost. Only then is the confirm popup shown.
    /// </summary>
    public void Button_ChangeKeyPlayer()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_PlayerCard_SelectInven == null)
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230164)); //*<선수를 선택해 주세요> 선택된 선수가 없습니다
            return;
        }
        
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        // baseInfo is initialized only when a key player exists, and the && below keeps its kind
        // from being read otherwise. With no key player the replacement check is skipped; with one
        // whose kind is, say, 4 against a table max of 5, the change is refused.
        if (m_PlayerCard_Select != null)
            baseInfo.initialize(m_PlayerCard_Select.GetCardID());

        BGameCommonTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        if (m_PlayerCard_Select != null && baseInfo.GetKind() < (uint)(tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE)))
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230165)); //*<현재 주력선수를 변경할 수 없습니다> 현재 주력 선수를 변경할 수 없습니다. 주력선수는 승급트레이드를 통하여 교체하세요
            return;
        }

        BPlayerCardBaseInfo selectBaseInfo = new BPlayerCardBaseInfo();
        selectBaseInfo.initialize(m_PlayerCard_SelectInven.GetCardID());

        if (selectBaseInfo.GetKind() == (uint)PLAYERCARD_KIND.BASIC)
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230155)); //*<카드 종류에 받지 마세요> 일반카드는 승급트레이드 불가능
            return;
        }

        // Together with the basic check above, a candidate must be above basic and below the
        // table's max kind; a kind equal to or above the max is refused.
        if (selectBaseInfo.GetKind() >= (uint)(tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE)))
        {
            GameUI.ActiveOKPopup(true, 230212);//*<더 이상 승급트레이드 불가능> 해당 카드는 이미 최상위 카드이므로 승급트레이드를 할 수 없습니다
            return;
        }

        // The cost comes from the common table; with a cost of 100 and 80 cash held, the cash
        // popup is shown and nothing is sent.
        int nCash = (int)m_BGameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_CHANGE_MAINFORCE_COST);

        int nLevelManagerCash = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash;
        if (nLevelManagerCash < nCash)
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230166));//*<{0} 캐시가 필요합니다.> 캐시가 부족합니다.
            return;
        }

        string BuyString = string.Format(BCommonStringTBL.GetStringG(230167), nCash); //*<주력선수를 변경하시겠습니까? {0} 캐시가 필요합니다.^&^&확인을 누르면 변경됩니다.^& 취소를 누르면 취소됩니다.>
        // The popup is given this object and the method name Button_ChangeKeyPlayerOk, which is
        // the path that sends the request.
        GameUI.ActiveOKCancelPopup(true, string.Empty, BuyString, this, "Button_ChangeKeyPlayerOk");
    }

    /// <summary>
    /// The popup is closed before sending; REQ_TEAMCARD_UPDATE_KEYPLAYER can still drop the request
    /// if the packet lock is set.
    /// </summary>
    public void Button_ChangeKeyPlayerOk()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        GameUI.ActiveOKCancelPopup(false);

        REQ_TEAMCARD_UPDATE_KEYPLAYER();
    }

    #region find card
    /// <summary>
    /// Refreshes the parallel slot-type and index arrays from the card manager, in the order given
    /// by its UUID sort. Cards are fetched later through GetPlayerCard with these two arrays.
    /// </summary>
    void SetupInventory()
    {
        PlayerCard[] m_InvenSortPlayerCard;

        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenCardList_SortByUUID(out m_InvenSortPlayerCard, out m_InvenSortSlotType, out m_InvenSortOrigIdx);
    }

    /// <summary>
    /// m_LineupTab only picks which rows are reactivated before the grid is cleared; both lists are
    /// emptied afterwards, so the caller must rebuild the rows with AddInvenList.
    /// </summary>
    public void ClearInventory()
    {
        List<InvenDragList> pTempList = null;

        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
            pTempList = m_InvenBatterList;
        else
            pTempList = m_InvenPitcherList;

        for (int i = 0; i < pTempList.Count; i++)
        {
            // 좌우 슬라이드 될 때도 위젯 보이도록
            pTempList[i].m_ListGroup.SetActive(true);
        }

        Utility.ClearGridList(KeyPlayer_Grid);

        m_InvenBatterList.Clear();
        m_InvenPitcherList.Clear();
    }

    /// <summary>
    /// Creates one list row per masked position in array order, so the grid follows the sort.
    /// Positions holding -1, promotion cards, the role's current key player and cards whose UID is
    /// already listed are skipped; m_nInvenPlayerCount ends as the number of rows created.
    /// </summary>
    void AddInvenList()
    {
        m_nInvenPlayerCount = 0;

        for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
        {
            if (m_InvenAfterSortMaskIdx[i] != -1)
            {
                // Two-step lookup: the masked entry is a position p, and the card is fetched from
                // slot type m_InvenSortSlotType[p] at index m_InvenSortOrigIdx[p].
                PlayerCard dummyobj = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]], m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]]);

                //승격카드 체크
                if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(dummyobj.GetCardID()))
                    continue;

                //중복체크 
                bool bContain = false;
                if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
                {
                    //주력선수 체크 
                    if (dummyobj.GetUniqueID() == m_uiKeyPlayerUID_Batter)
                        continue;

                    // A linear scan by UID over the rows added so far, so a card reached through
                    // two positions is listed once; the work grows with the square of the list
                    // length.
                    for (int j = 0; j < m_InvenBatterList.Count; j++)
                    {
                        if (m_InvenBatterList[j].m_pCard.GetUniqueID() == dummyobj.GetUniqueID())
                        {
                            DebugLog("Inven Contain Card Unique ID : " + dummyobj.GetUniqueID());
                            bContain = true;
                            break;
                        }
                    }
                }
                else
                {
                    //주력선수 체크
                    if (dummyobj.GetUniqueID() == m_uiKeyPlayerUID_Pitcher)
                        continue;

                    for (int j = 0; j < m_InvenPitcherList.Count; j++)
                    {
                        if (m_InvenPitcherList[j].m_pCard.GetUniqueID() == dummyobj.GetUniqueID())
                        {
                            DebugLog("Inven Contain Card Unique ID : " + dummyobj.GetUniqueID());
                            bContain = true;
                            break;
                        }
                    }
                }

                if (bContain == false)
                {
                    GameObject element = Instantiate(InvenListElement) as GameObject;

                    element.GetComponent<TeamManagementListUI>().Init(m_Manager, dummyobj);

                    element.transform.position = Vector3.zero;
                    // The row name carries the masked position, not the card UID.
                    element.name = "Item_" + m_InvenAfterSortMaskIdx[i];


                    // Every row gets the same toggle group number, so picking one row turns the
                    // others off and only one candidate is picked at a time.
                    element.GetComponent<UIToggle>().group = 759;

                    InvenDragList dummy = new InvenDragList();
                    dummy.m_ListGroup = element;
                    dummy.m_pCard = dummyobj;
                    // m_nInvenSlot keeps the masked position, the same value used in the row name.
                    dummy.m_nInvenSlot = m_InvenAfterSortMaskIdx[i];
                    dummy.m_ListGroupChild = element.transform.FindChild("InvenListElement_Group").gameObject;

                    if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
                    {
                        m_InvenBatterList.Add(dummy);
                    }
                    else
                    {
                        m_InvenPitcherList.Add(dummy);
                    }
                    m_nInvenPlayerCount++;

                    element.transform.position = KeyPlayer_Grid.transform.position;
                    element.transform.parent = KeyPlayer_Grid.transform;
                    element.transform.localScale = Vector3.one;

                    KeyPlayer_Grid.repositionNow = true;
                }
            }
        }
    }


    /*
     * Sorting Rule
     * Mask : 마스크 입력  주력 전체 선수, 괄호 제외 선수
     * Sorting : 명시적 정리
     */
    public void InvenSort(LIST_MASKING mask, LIST_SORTING sorting)
    {
        // A full rebuild in fixed order: clear rows, record the mask, refresh the parallel arrays,
        // mask and sort them into m_InvenAfterSortMaskIdx, create rows, then update the count
        // label. Each step reads what the one before it produced, so the order cannot change.
        ClearInventory();

        m_CurListMask = mask;

        SetupInventory();

        SetInvenListMask(m_CurListMask, sorting);
        AddInvenList();

        UISetListInvenCount();

        // Scrolling is stopped and reset to a fixed position so a rebuilt list does not keep the
        // momentum or offset of the old one.
        KeyPlayer_ScrollView.StopScrolling();
        KeyPlayer_ScrollView.ResetScrollPosotion(296f, 9f);
    }

    // 리스트 마스킹 및 소팅
    void SetInvenListMask(LIST_MASKING Mask, LIST_SORTING Sort = LIST_SORTING.eLS_STARTING, bool bInit = false)
    {
        // nCount ends as the number of entries that passed the mask.
        int nCount = 0;

        // Each mask case allocates a fresh array as long as m_InvenSortOrigIdx, sets slot i to -1
        // as it goes, and writes a passing position at nCount. Since nCount never exceeds i,
        // resetting slot i cannot erase a packed entry. With slot types pitcher, batter, batter
        // and the batter mask: i=0 leaves -1; i=1 writes 1 at slot 0; i=2 writes 2 at slot 1 and
        // leaves slot 2 at -1, giving 1, 2, -1.
        m_CurListMask = Mask;
        m_CurListSort = Sort;

        switch (Mask)
        {
            case LIST_MASKING.eLM_BATTER:       //타자만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // The plain batter and pitcher masks accept equipped and inventory
                            // slots alike; the masks named NO_STARTING accept inventory slots
                            // only.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
                            {
                                m_InvenAfterSortMaskIdx[nCount] = i;
                                nCount++;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_PITCHER:      //투수만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                m_InvenAfterSortMaskIdx[nCount] = i;
                                nCount++;
                            }
                        }
                    }
                }
                break;

            case LIST_MASKING.eLM_NO_STARTING_PITCHER_SP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                // The sub-position masks build base info for every non-empty card,
                                // then accept only an inventory pitcher slot whose sub position
                                // matches the mask.
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER &&
                                    baseinfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_SPITCHER)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_RP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER &&
                                    baseinfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_RPITCHER)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_CP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER &&
                                    baseinfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_CPITCHER)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;

            case LIST_MASKING.eLM_NO_STARTING: // 타자 투수 모두
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                m_InvenAfterSortMaskIdx[nCount] = i;
                                nCount++;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_PITCHER: // 투수만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0 && m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                        {
                            m_InvenAfterSortMaskIdx[nCount] = i;
                            nCount++;
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER: // 타자만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0 && m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
                        {
                            m_InvenAfterSortMaskIdx[nCount] = i;
                            nCount++;
                        }
                    }
                }
                break;

            case LIST_MASKING.eLM_NO_STARTING_BATTER_C: // 포수만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                // The fielding-position masks accept only an inventory batter slot
                                // whose main position from the base info matches the mask.
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CATCHER)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_1B: // 1루만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_1STBASE)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_2B: // 2루만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_2STBASE)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_3B: // 3루만 
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_3STBASE)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_SS: // SS
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_SSMAN)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_LF: // LF
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_LFMAN)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_CF: // CF
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CFMAN)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_RF: // RF
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                    baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_RFMAN)
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;

            case LIST_MASKING.eLM_MASTER_CARD:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                int masterCount = 0;
                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            masterCount++;
                            // 강화 맥스 + 강화/승급 가능
                            BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                            baseinfo.initialize(card.GetCardID());
                            // IsMaxEnchant is an exact equality between current and max enchant,
                            // and IsAbleEnchantCard is passed whether the card's UID belongs to a
                            // key player, read from the personal info.
                            bool IsMaxEnchant = (card.GetCurrentEnchant() == baseinfo.GetMaxEnchant()) ? true : false;

                            // 강화/승급
                            if (IsMaxEnchant && baseinfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                            {
                                m_InvenAfterSortMaskIdx[nCount] = i;
                                nCount++;
                            }
                        }
                    }
                }
                break;

            case LIST_MASKING.eLM_MASTER_CARD_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // This case and the pitcher case below add the same enchant test to
                            // the plain batter or pitcher slot filter; the NO_STARTING variants
                            // further down restrict it to inventory slots.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                bool IsMaxEnchant = (card.GetCurrentEnchant() == baseinfo.GetMaxEnchant()) ? true : false;

                                if (IsMaxEnchant && baseinfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_MASTER_CARD_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                bool IsMaxEnchant = (card.GetCurrentEnchant() == baseinfo.GetMaxEnchant()) ? true : false;

                                if (IsMaxEnchant && baseinfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;

            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                                baseinfo.initialize(card.GetCardID());

                                bool IsMaxEnchant = (card.GetCurrentEnchant() == baseinfo.GetMaxEnchant()) ? true : false;

                                if (IsMaxEnchant && baseinfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0 && m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
                        {
                            BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                            baseinfo.initialize(card.GetCardID());

                            bool IsMaxEnchant = (card.GetCurrentEnchant() == baseinfo.GetMaxEnchant()) ? true : false;

                            if (IsMaxEnchant && baseinfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                            {
                                m_InvenAfterSortMaskIdx[nCount] = i;
                                nCount++;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;    // 초기값

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0 && m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                        {
                            BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                            baseinfo.initialize(card.GetCardID());

                            bool IsMaxEnchant = (card.GetCurrentEnchant() == baseinfo.GetMaxEnchant()) ? true : false;

                            if (IsMaxEnchant && baseinfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                            {
                                m_InvenAfterSortMaskIdx[nCount] = i;
                                nCount++;
                            }
                        }
                    }
                }
                break;

            case LIST_MASKING.eLM_NONE:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                {
                    if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_NONE || m_InvenSortOrigIdx[i] == -1)
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }

                    // Unlike every other case, each found card's position is written at its own
                    // slot i, leaving -1 gaps where no card exists, and nCount counts the cards
                    // found.
                    PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                    if (card != null && card.GetUniqueID() > 0)
                    {
                        m_InvenAfterSortMaskIdx[i] = i;
                        nCount++;
                    }
                    else    // emtpy
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;
        }

        switch (Sort)
        {

            // Collects each masked entry that resolves to a card, sorts by kind with the highest
            // first, and writes the positions back packed at the front with -1 after. List.Sort is
            // not stable, so cards of equal kind may swap their previous order.
            case LIST_SORTING.eLS_KIND:     //등급문양
                List<PlayerSortClass> arr_temp = new List<PlayerSortClass>();

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    int nCardIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE cardType = GetInvenSlotType(i);
                    if (nCardIdx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(cardType, nCardIdx);
                        if (card != null)
                        {
                            PlayerSortClass dummy = new PlayerSortClass();

                            // Only positions are carried through the sort; the base info is
                            // attached just so the comparer can read the kind.
                            dummy.idx = m_InvenAfterSortMaskIdx[i];

                            dummy.PlayerBaseInfo.initialize(card.GetCardID());

                            arr_temp.Add(dummy);
                        }
                    }
                }

                arr_temp.Sort(new PlayerKindCompare());

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    if (i < arr_temp.Count)
                        m_InvenAfterSortMaskIdx[i] = arr_temp[i].idx;
                    else
                        m_InvenAfterSortMaskIdx[i] = -1;
                }
                break;
            // Splits the entries in two: arr_temp1 takes positions whose card belongs to the
            // user's own team, in their current order; arr_temp2 takes the rest, each tagged with
            // a team group and sorted by it. The result is arr_temp1, then the sorted arr_temp2,
            // then -1.
            case LIST_SORTING.eLS_TEAM:     // 응원팀
                List<int> arr_temp1 = new List<int>();

                //보유팀체크
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    int nCardIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE cardType = GetInvenSlotType(i);
                    if (nCardIdx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(cardType, nCardIdx);
                        if (card == null)
                            continue;

                        BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
                        baseinfo.initialize(card.GetCardID());

                        if (baseinfo == null)
                            continue;


                        // Each branch pairs one team UID with one base team constant plus a
                        // hundred-wide team-number range, for example 200 to 299 in the second
                        // branch; the last branch checks its base constant only. A user team that
                        // matches no branch puts every card into arr_temp2.
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_LOTTE ||
                            (baseinfo.GetTeamNo() >= 100 && baseinfo.GetTeamNo() < 200))    //Lotte
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_KIA, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_KIA ||
                                (baseinfo.GetTeamNo() >= 200 && baseinfo.GetTeamNo() < 300))
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_DOOSAN, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_DOOSAN ||
                                (baseinfo.GetTeamNo() >= 300 && baseinfo.GetTeamNo() < 400))
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_HANWHA, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_HANWHA ||
                                (baseinfo.GetTeamNo() >= 400 && baseinfo.GetTeamNo() < 500))
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SK, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_SK ||
                                (baseinfo.GetTeamNo() >= 500 && baseinfo.GetTeamNo() < 600))
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SAMSUNG, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_SAMSUNG ||
                               (baseinfo.GetTeamNo() >= 600 && baseinfo.GetTeamNo() < 700))
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LG, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_LG ||
                               (baseinfo.GetTeamNo() >= 700 && baseinfo.GetTeamNo() < 800))
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NEXEN, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_NEXEN ||
                                (baseinfo.GetTeamNo() >= 800 && baseinfo.GetTeamNo() < 900))
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NC, false))
                        {
                            if (baseinfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_NC)
                            {
                                arr_temp1.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                    }
                }
                //none
                List<PlayerSortClass> arr_temp2 = new List<PlayerSortClass>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    if (m_InvenAfterSortMaskIdx[i] == -1)
                        continue;

                    // Contains matches on position values, which are unique within the array, so
                    // each entry lands in exactly one of the two lists.
                    if (arr_temp1.Contains(m_InvenAfterSortMaskIdx[i]) == false)
                    {
                        int nCardIdx = GetInvenIdx(i);
                        PLAYERCARD_SLOT_TYPE cardType = GetInvenSlotType(i);

                        if (nCardIdx != -1)
                        {
                            PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(cardType, nCardIdx);
                            if (card != null)
                            {
                                PlayerSortClass dummy = new PlayerSortClass();

                                dummy.idx = m_InvenAfterSortMaskIdx[i];

                                dummy.PlayerBaseInfo.initialize(card.GetCardID());

                                // A card whose team number fits no range keeps this default, one
                                // above the last branch's base constant; where that group lands
                                // among the others depends on the enum's values.
                                int teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_NC + 1;

                                if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_LOTTE ||
                                (dummy.PlayerBaseInfo.GetTeamNo() >= 100 && dummy.PlayerBaseInfo.GetTeamNo() < 200))    //Lotte
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_LOTTE;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_KIA ||
                                    (dummy.PlayerBaseInfo.GetTeamNo() >= 200 && dummy.PlayerBaseInfo.GetTeamNo() < 300))
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_KIA;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_DOOSAN ||
                                    (dummy.PlayerBaseInfo.GetTeamNo() >= 300 && dummy.PlayerBaseInfo.GetTeamNo() < 400))
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_DOOSAN;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_HANWHA ||
                                    (dummy.PlayerBaseInfo.GetTeamNo() >= 400 && dummy.PlayerBaseInfo.GetTeamNo() < 500))
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_HANWHA;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_SK ||
                                    (dummy.PlayerBaseInfo.GetTeamNo() >= 500 && dummy.PlayerBaseInfo.GetTeamNo() < 600))
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_SK;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_SAMSUNG ||
                                   (dummy.PlayerBaseInfo.GetTeamNo() >= 600 && dummy.PlayerBaseInfo.GetTeamNo() < 700))
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_SAMSUNG;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_LG ||
                                   (dummy.PlayerBaseInfo.GetTeamNo() >= 700 && dummy.PlayerBaseInfo.GetTeamNo() < 800))
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_LG;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_NEXEN ||
                                    (dummy.PlayerBaseInfo.GetTeamNo() >= 800 && dummy.PlayerBaseInfo.GetTeamNo() < 900))
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_NEXEN;
                                }
                                else if (dummy.PlayerBaseInfo.GetTeamNo() == (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_NC)
                                {
                                    teamGroup = (int)BPLAYER_TEAM.ePLAYER_TEAM_BASE_NC;
                                }

                                dummy.teamGroup = teamGroup;

                                arr_temp2.Add(dummy);
                            }
                        }
                    }
                }

                // Ascending by team group; as with the kind sort, List.Sort is not stable, so
                // cards of the same group may change order.
                arr_temp2.Sort(new PlayerTeamCompare());

                // Example: two own-team entries and three others in an array of length 7 fill
                // slots 0 and 1 from arr_temp1, slots 2 to 4 from arr_temp2, and leave slots 5 and
                // 6 at -1.
                for (int i = 0; i < arr_temp1.Count; i++)
                {
                    m_InvenAfterSortMaskIdx[i] = arr_temp1[i];
                }

                for (int i = arr_temp1.Count; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    if (i - arr_temp1.Count < arr_temp2.Count)
                        m_InvenAfterSortMaskIdx[i] = arr_temp2[i - arr_temp1.Count].idx;
                    else
                        m_InvenAfterSortMaskIdx[i] = -1;

                }
                break;
            // GetInvenIdx returns -1 for empty slots, so both passes skip them. For masked entries
            // inventory A, equipped B, inventory C, the result is B, A, C.
            case LIST_SORTING.eLS_STARTING:     //주력선수
                int StartingCount = 0;

                int[] PositionList = new int[m_InvenAfterSortMaskIdx.Length];

                // Every slot is scanned, so the unpacked eLM_NONE list is sorted as well.
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    int nCardIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE cardType = GetInvenSlotType(i);

                    if (nCardIdx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(cardType, nCardIdx);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (cardType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER || cardType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                PositionList[StartingCount] = m_InvenAfterSortMaskIdx[i];
                                StartingCount++;
                            }
                        }
                    }
                }

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    int nCardIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE cardType = GetInvenSlotType(i);

                    if (nCardIdx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(cardType, nCardIdx);
                        if (card != null && card.GetUniqueID() > 0)
                        {

                            if (cardType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || cardType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                PositionList[StartingCount] = m_InvenAfterSortMaskIdx[i];
                                StartingCount++;
                            }
                        }
                    }
                }

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    // PositionList holds equipped entries first, then inventory entries, and is
                    // copied back to the front of the masked array; every slot after it is -1.
                    m_InvenAfterSortMaskIdx[i] = (i < StartingCount) ? PositionList[i] : -1;
                }
                break;
        }
    }

    /// <summary>
    /// Maps sorted position i through the masked array to the card manager index; an out-of-range i
    /// or a -1 entry returns -1, which every caller treats as empty.
    /// </summary>
    private int GetInvenIdx(int i)
    {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length)
            return -1;

        if (m_InvenAfterSortMaskIdx[i] == -1)
            return -1;

        return m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]];
    }
    /// <summary>
    /// Counterpart of GetInvenIdx for the slot type, returning ePCT_NONE in the same cases where
    /// that method returns -1.
    /// </summary>
    private PLAYERCARD_SLOT_TYPE GetInvenSlotType(int i)
    {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length)
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;

        if (m_InvenAfterSortMaskIdx[i] == -1)
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;

        return m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]];
    }

    /// <summary>
    /// Shows rows inside a fixed vertical band and deactivates the rest. A row's offset is the
    /// scroll view's local y plus the row's local y; a scroll y of 100 and a row y of -700 sum to
    /// -600, below -550, so that row is hidden.
    /// </summary>
    void OnMomentumMove()
    {
        // Scroll View의 로컬포지션 Y를 따라서 꼬리표의 위치가 이동함.
        Vector3 temp = KeyPlayer_ScrollView.transform.localPosition;

        //포지션 리스트 받아와서
        List<InvenDragList> pTempList = null;

        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
            pTempList = m_InvenBatterList;
        else
            pTempList = m_InvenPitcherList;

        for (int i = 0; i < pTempList.Count; i++)
        {
            Vector3 temp2 = pTempList[i].m_ListGroup.transform.localPosition;
            Vector3 result = temp + temp2;

            if (result.y < -550 || result.y > 340)
            {
                // 스크롤 뷰 영역 벗어났으면 끈다
                pTempList[i].m_ListGroup.SetActive(false);
            }
            else
            {
                pTempList[i].m_ListGroup.SetActive(true);
            }
        }
    }

    #endregion

    #endregion

    private void DebugLog(string str)
    {
    }
#endregion

    #region Sorter
    /// <summary>
    /// Highest kind first, because b is compared to a; swapping the operands would give ascending
    /// order.
    /// </summary>
    public class PlayerKindCompare : IComparer<PlayerSortClass>
    {
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            return b.PlayerBaseInfo.GetKind().CompareTo(a.PlayerBaseInfo.GetKind());
        }
    }
    /// <summary>
    /// Lowest team group first, using the group number SetInvenListMask assigned to each card.
    /// </summary>
    public class PlayerTeamCompare : IComparer<PlayerSortClass>
    {
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            return a.teamGroup.CompareTo(b.teamGroup);
        }
    }
    #endregion

}
