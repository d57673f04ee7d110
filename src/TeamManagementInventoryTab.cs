/*
 * Runs the inventory tab of a team-management screen. It shows a scrollable grid of player-card
 * rows for either batters or pitchers, lets the user re-sort it, shows the selected card large,
 * and sends a server request to release a card. Each rebuild runs through InvenSort: clear the
 * grid, pull parallel slot-type and slot-index arrays from the card manager, filter and reorder
 * them into m_InvenAfterSortMaskIdx, then instantiate one row per surviving entry. Row clicks set
 * m_SelectedInvenList, which the detail, enchant, upgrade and release buttons all read. A release
 * passes through a confirm popup and a send, then ANS_TEAMCARD_DELETE removes the card and
 * rebuilds. InitializeInvenTab must run before anything else, since it creates the row lists and
 * stores the managers every later step uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamManagementInventoryTab : MonoBehaviour {
    /// <summary>
    /// Stored by InitializeInvenTab and used for every card lookup and count. Some paths instead
    /// read the card manager through GlobalData.GetLevelManager(), so both routes are in play.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER;
    /// <summary>
    /// Used only to write the release request and read its answer. It is null until
    /// InitializeInvenTab runs.
    /// </summary>
    private s_NetManager NETMANAGER;

    /// <summary>
    /// Receives forwarded actions (enchant, upgrade tab) and is passed to each row and to the
    /// detail popup. The popup instance is also written back into it once created.
    /// </summary>
    private TeamManagementSceneManager m_Manager;

    /// <summary>
    /// The filtered and ordered view of the inventory. Each entry is an index into the two parallel
    /// arrays below, or -1 for an empty position. Most masks pack the valid indices at the front
    /// and leave -1s after them. Example: [5, 2, -1, -1] means the row order is entry 5, then entry
    /// 2 of the parallel arrays.
    /// </summary>
    private int[] m_InvenAfterSortMaskIdx;
    /// <summary>
    /// Filled by SetupInventory together with m_InvenSortOrigIdx. Position i gives the slot type
    /// (inventory or equipped, batter or pitcher) of the i-th card the card manager returned.
    /// </summary>
    private PLAYERCARD_SLOT_TYPE[] m_InvenSortSlotType;
    /// <summary>
    /// Parallel to m_InvenSortSlotType. Position i is the card's index inside its slot type, and -1
    /// marks no card. GetPlayerCard takes the pair (slot type, index).
    /// </summary>
    private int[] m_InvenSortOrigIdx;

    /// <summary>
    /// Row records for the batter tab. The m_LineupTab value at build time decides which of the two
    /// lists a row lands in. ClickInvenList searches the list for the current tab to map a clicked
    /// GameObject back to its card.
    /// </summary>
    private List<InvenDragList> m_InvenBatterList;
    /// <summary>
    /// Row records for the pitcher tab, filled and searched the same way as the batter list.
    /// </summary>
    private List<InvenDragList> m_InvenPitcherList;

    /// <summary>
    /// Row prefab cloned once per listed card. It must carry TeamManagementListUI, a UIToggle and a
    /// child named InvenListElement_Group, because AddInvenList reaches all three without null
    /// checks.
    /// </summary>
    [SerializeField]
    private GameObject m_InvenListElement;

    /// <summary>
    /// Tab toggle for batters. InitializeInvenTab sets optionCanBeNone and turns it on. Its click
    /// handler is InvenSortButton_Toggle_Batter.
    /// </summary>
    [SerializeField]
    private UIToggle Inventory_Button_Sort_Batter;

    /// <summary>
    /// Tab toggle for pitchers, handled by InvenSortButton_Toggle_Pitcher.
    /// </summary>
    [SerializeField]
    private UIToggle Inventory_Button_Sort_Pitcher;

    /// <summary>
    /// Shows "count/max". The count comes from the card manager's last-slot index for the current
    /// tab, not from the number of rows in the grid.
    /// </summary>
    [SerializeField]
    private UILabel Inventory_Count;

    /// <summary>
    /// Shown when that count is zero and hidden otherwise.
    /// </summary>
    [SerializeField]
    private GameObject Inventory_EmptyGroup;

    [SerializeField]
    private UILabel Inventory_ListTitle;

    /// <summary>
    /// ResetScrollPosotion and UpdatePosition are called on it after each rebuild, so a new list
    /// reappears at its start position.
    /// </summary>
    [SerializeField]
    private UIScrollView Inventory_ScrollView;

    /// <summary>
    /// Parent of every row. Utility.ClearGridList empties it, and AddInvenList sets repositionNow
    /// so the grid re-lays-out the added rows.
    /// </summary>
    [SerializeField]
    private UIGrid Inventory_Grid;

    /// <summary>
    /// Sort choice panel, opened by InvenSortButtonClick and closed by the OK and Cancel handlers.
    /// The three toggles below are read only when OK is pressed.
    /// </summary>
    [SerializeField]
    private GameObject Inventory_SortGroup;

    [SerializeField]
    private UIToggle SortGroup_Starting;

    [SerializeField]
    private UIToggle SortGroup_Kind;

    [SerializeField]
    private UIToggle SortGroup_Team;

    /// <summary>
    /// Large card display for the selected row. SetPlayerCard fills and shows it for a card and
    /// hides it for null.
    /// </summary>
    [SerializeField]
    private GameObject PlayerCard_Front;

    /// <summary>
    /// Detail popup, either passed in by InitializeInvenTab or created lazily by ShowDetailPopup. A
    /// finished release hides it if it is showing.
    /// </summary>
    private GameObject m_TeamManagement_Detailpopup;

    /// <summary>
    /// Row currently chosen by the user, or null. SetPlayerCard(null) resets it, so after a tab
    /// switch, a deselect or a release, the action buttons all answer with their "nothing selected"
    /// popup.
    /// </summary>
    private InvenDragList m_SelectedInvenList;

    /// <summary>
    /// Mask reused by InvenClearAndSort and by the rebuild after a release. It is written by
    /// InvenSort, by SetInvenListMask and by the tab toggles.
    /// </summary>
    private LIST_MASKING m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;

    /// <summary>
    /// Written only in SetInvenListMask. The tab toggles reuse it, so switching tabs keeps the sort
    /// order last applied.
    /// </summary>
    private LIST_SORTING m_CurListSort = LIST_SORTING.eLS_STARTING;

    /// <summary>
    /// Picks the title, the count source, and which row list AddInvenList and ClickInvenList use.
    /// </summary>
    private LINEUP_TAB m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;

    /// <summary>
    /// Must be called before any other member. It stores the managers and creates the two row
    /// lists, which ClearInventory calls Clear on; InvenSort would otherwise throw on the first
    /// rebuild. It then puts the tab into batter mode with the sort panel closed, builds the list
    /// with the inventory-batter mask and the starting sort, hides the large card, and sets the
    /// count text.
    /// </summary>
    public void InitializeInvenTab(TeamManagementSceneManager manager, s_LevelManager levelManager, s_NetManager netManager, GameObject DetailPopup) {
        m_Manager = manager;
        LEVEL_MANAGER = levelManager;
        NETMANAGER = netManager;
        m_InvenBatterList = new List<InvenDragList>();
        m_InvenPitcherList = new List<InvenDragList>();
        m_TeamManagement_Detailpopup = DetailPopup;
        // optionCanBeNone lets every toggle in a group be off at once. InvenSortButtonClick
        // depends on this when it clears all three sort toggles, and ClickInvenList depends on it
        // to see a row being deselected.
        SortGroup_Starting.optionCanBeNone = true;
        SortGroup_Kind.optionCanBeNone = true;
        SortGroup_Team.optionCanBeNone = true;
        m_SelectedInvenList = null;
        Inventory_Button_Sort_Batter.optionCanBeNone = true;
        Inventory_Button_Sort_Pitcher.optionCanBeNone = true;
        Inventory_Button_Sort_Batter.value = true;
        Inventory_SortGroup.SetActive(false);
        m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;
        m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;
        // The mask is set just above so this first build and later rebuilds through m_CurListMask
        // agree on the batter mask.
        InvenSort(m_CurListMask, LIST_SORTING.eLS_STARTING);
        PlayerCard_Front.SetActive(false);
        SetListInvenText();
    }

    /// <summary>
    /// Refreshes the two parallel arrays from the card manager, ordered by the manager's UUID sort.
    /// The card array it also returns is not kept. This must run before SetInvenListMask, which
    /// sizes its output from m_InvenSortOrigIdx and indexes both arrays.
    /// </summary>
    private void SetupInventory() {
        PlayerCard[] cards = null;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenCardList_SortByUUID(out cards, out m_InvenSortSlotType, out m_InvenSortOrigIdx);
    }

    /// <summary>
    /// Removes every row from the grid and forgets both row lists. It does not touch
    /// m_SelectedInvenList, so a stale selection can still point at a destroyed row until
    /// SetPlayerCard(null) runs.
    /// </summary>
    public void ClearInventory() {
        Utility.ClearGridList(Inventory_Grid);
        m_InvenBatterList.Clear();
        m_InvenPitcherList.Clear();
    }

    /// <summary>
    /// Sets the title, the "count/max" label and the empty-state group for the current tab.
    /// Example: if the batter last-slot index is 12 and the batter slot count is 30, the label
    /// reads "12/30" and the empty group is hidden. A count of 0 shows the empty group.
    /// </summary>
    private void SetListInvenText() {
        int count = 0;
        int maxCount = 0;
        switch (m_LineupTab) {
            case LINEUP_TAB.eLT_BATTER_TAB:
                Inventory_ListTitle.text = "타자";
                count = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
                maxCount = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetBatterInvenSlotCount();
                break;
            case LINEUP_TAB.eLT_PITCHER_TAB:
                Inventory_ListTitle.text = "투수";
                count = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
                maxCount = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
                break;
        }

        if (count == 0) {
            Inventory_EmptyGroup.SetActive(true);
        } else {
            Inventory_EmptyGroup.SetActive(false);
        }
        Inventory_Count.text = string.Format("{0}/{1}", count, maxCount);
    }

    /// <summary>
    /// Turns each non -1 mask entry into a UI row, in mask order. The whole array is walked, so the
    /// eLM_NONE layout with gaps is handled too. A card whose unique ID is already in the current
    /// tab's list is skipped, so the same card never gets two rows. The new record goes into the
    /// batter or pitcher list according to m_LineupTab at this moment.
    /// </summary>
    private void AddInvenList() {
        for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++) {
            if (m_InvenAfterSortMaskIdx[i] != -1) {
                // Two-step lookup: the mask entry picks a position in the parallel arrays, which
                // gives the slot type and the index within that slot.
                PlayerCard card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]], m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]]);

                bool bExist = false;
                if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB) {
                    for (int j = 0; j < m_InvenBatterList.Count; j++) {
                        if (m_InvenBatterList[j].m_pCard.GetUniqueID() == card.GetUniqueID()) {
                            bExist = true;
                            break;
                        }
                    }
                } else {
                    for (int j = 0; j < m_InvenPitcherList.Count; j++) {
                        if (m_InvenPitcherList[j].m_pCard.GetUniqueID() == card.GetUniqueID()) {
                            bExist = true;
                            break;
                        }
                    }
                }
                // Skipping here also keeps each grid row matched one-to-one with a list record,
                // which ClickInvenList relies on.
                if (bExist)
                    continue;

                GameObject list = Instantiate(m_InvenListElement) as GameObject;

                list.GetComponent<TeamManagementListUI>().Init(m_Manager, card);
                list.transform.position = Vector3.zero;
                // The suffix is the parallel-array position, not the row position. Row names
                // therefore follow the manager's order rather than the on-screen order.
                list.name = "Item_" + m_InvenAfterSortMaskIdx[i].ToString();

                // Every row gets the same toggle group number. UIToggles sharing a non-zero group
                // behave as radio buttons, so selecting one row turns the others off.
                list.GetComponent<UIToggle>().group = 759;

                InvenDragList invenDragData = new InvenDragList();
                invenDragData.m_ListGroup = list;
                invenDragData.m_pCard = card;
                invenDragData.m_nInvenSlot = m_InvenAfterSortMaskIdx[i];
                // FindChild returns null when no child has this name, and the .gameObject access
                // would then throw. The prefab must keep this child name.
                invenDragData.m_ListGroupChild = list.transform.FindChild("InvenListElement_Group").gameObject;

                if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB) {
                    m_InvenBatterList.Add(invenDragData);
                } else {
                    m_InvenPitcherList.Add(invenDragData);
                }

                // Position is set before parenting, then scale is reset to one. Reparenting under
                // the grid would otherwise carry over whatever scale the clone had.
                list.transform.position = Inventory_Grid.transform.position;
                list.transform.parent = Inventory_Grid.transform;
                list.transform.localScale = Vector3.one;

                Inventory_Grid.repositionNow = true;
            }
        }
    }

    /// <summary>
    /// Rebuilds m_InvenAfterSortMaskIdx in two phases: filter by Mask, then reorder by Sort. It
    /// also records both as the current mask and sort. nAfterListCount counts the kept entries, and
    /// the starting sort works only on that prefix. Every filter skips positions whose index is -1,
    /// whose card is null, or whose card has a unique ID of 0 or below. A mask value not listed in
    /// the first switch leaves the previous array in place.
    /// </summary>
    private void SetInvenListMask(LIST_MASKING Mask, LIST_SORTING Sort = default(LIST_SORTING), bool bInit = false) {
        int nAfterListCount = 0;
        m_CurListMask = Mask;
        m_CurListSort = Sort;

        switch (Mask) {
            // All batters, both inventory and equipped. Kept positions are packed at the front in
            // manager order, and the rest stay -1. Example: with slot types [INVEN_PITCHER,
            // EQUIP_BATTER, INVEN_BATTER] all holding valid cards, the result is [1, 2, -1].
            case LIST_MASKING.eLM_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER) {
                                m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                nAfterListCount++;
                            }
                        }
                    }
                }
                break;
            // All pitchers, inventory and equipped, packed the same way as the batter case.
            case LIST_MASKING.eLM_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER) {
                                m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                nAfterListCount++;
                            }
                        }
                    }
                }
                break;
            // Inventory pitchers only, further narrowed by the sub-position read from a
            // BPlayerCardBaseInfo built from the card ID. This case keeps one sub-position value;
            // the next two cases keep the other two.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_SP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            // A fresh base-info object is built from the card ID to read the
                            // position fields. The PlayerCard itself is only used for its IDs
                            // here.
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                if (useCard.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_SPITCHER) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Same as the case above, but keeps the eBPP_RPITCHER sub-position.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_RP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                if (useCard.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_RPITCHER) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Same as the case above, but keeps the eBPP_CPITCHER sub-position.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_CP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                if (useCard.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_CPITCHER) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory cards of both roles. Equipped slot types are left out.
            case LIST_MASKING.eLM_NO_STARTING:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                nAfterListCount++;
                            }
                        }
                    }
                }
                break;
            // Inventory pitchers only. This is the pitcher tab's default mask.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                nAfterListCount++;
                            }
                        }
                    }
                }
                break;
            // Inventory batters only. This is the batter tab's default mask and the one
            // InitializeInvenTab uses.
            case LIST_MASKING.eLM_NO_STARTING_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                nAfterListCount++;
                            }
                        }
                    }
                }
                break;
            // Inventory batters whose main defensive position equals the enum value named in the
            // check. The following position cases repeat this code and differ only in that value.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_C:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CATCHER) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory batters with main position eBPDP_1STBASE.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_1B:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_1STBASE) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory batters with main position eBPDP_2STBASE.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_2B:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_2STBASE) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory batters with main position eBPDP_3STBASE.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_3B:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_3STBASE) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory batters with main position eBPDP_SSMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_SS:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_SSMAN) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory batters with main position eBPDP_LFMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_LF:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_LFMAN) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory batters with main position eBPDP_CFMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_CF:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CFMAN) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Inventory batters with main position eBPDP_RFMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_RF:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                if (useCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_RFMAN) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Keeps any card, of any slot type, that passes two tests. Its current enchant must
            // equal its base info's max enchant, and IsAbleEnchantCard must return true given the
            // card's key-player status. InventoryButton_Upgrade applies the same two tests before
            // opening the upgrade tab.
            case LIST_MASKING.eLM_MASTER_CARD:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                int nPlayerCount = 0;

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            nPlayerCount++;

                            var useCard = new BPlayerCardBaseInfo();
                            useCard.initialize(card.GetCardID(), true);

                            // Exact equality is required. A card one step below max, for example 4
                            // of 5, is dropped.
                            bool isMax = (card.GetCurrentEnchant() == useCard.GetMaxEnchant()) ? true : false;

                            if (isMax && useCard.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID()))) {
                                m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                nAfterListCount++;
                            }
                        }
                    }
                }
                break;
            // The same max-enchant test, limited to inventory and equipped batters.
            case LIST_MASKING.eLM_MASTER_CARD_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER) {
                                var useCard = new BPlayerCardBaseInfo();
                                useCard.initialize(card.GetCardID(), true);

                                bool isMax = (card.GetCurrentEnchant() == useCard.GetMaxEnchant()) ? true : false;

                                if (isMax && useCard.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID()))) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // The same max-enchant test, limited to inventory and equipped pitchers.
            case LIST_MASKING.eLM_MASTER_CARD_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER) {
                                var useCard = new BPlayerCardBaseInfo();
                                useCard.initialize(card.GetCardID(), true);

                                bool isMax = (card.GetCurrentEnchant() == useCard.GetMaxEnchant()) ? true : false;

                                if (isMax && useCard.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID()))) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // The same max-enchant test, limited to inventory cards of both roles.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                var useCard = new BPlayerCardBaseInfo();
                                useCard.initialize(card.GetCardID(), true);

                                bool isMax = (card.GetCurrentEnchant() == useCard.GetMaxEnchant()) ? true : false;

                                if (isMax && useCard.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID()))) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // The same max-enchant test, limited to inventory batters.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) {
                                var useCard = new BPlayerCardBaseInfo();
                                useCard.initialize(card.GetCardID(), true);

                                bool isMax = (card.GetCurrentEnchant() == useCard.GetMaxEnchant()) ? true : false;

                                if (isMax && useCard.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID()))) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // The same max-enchant test, limited to inventory pitchers.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                var useCard = new BPlayerCardBaseInfo();
                                useCard.initialize(card.GetCardID(), true);

                                bool isMax = (card.GetCurrentEnchant() == useCard.GetMaxEnchant()) ? true : false;

                                if (isMax && useCard.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID()))) {
                                    m_InvenAfterSortMaskIdx[nAfterListCount] = i;
                                    nAfterListCount++;
                                }
                            }
                        }
                    }
                }
                break;
            // Unlike the other masks, this keeps positions in place instead of packing them. Index
            // i holds i when a valid card sits there and -1 otherwise. Example: valid cards at 0
            // and 2 out of 3 give [0, -1, 2] with nAfterListCount 2.
            case LIST_MASKING.eLM_NONE:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; i++) {
                    if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_NONE ||
                        m_InvenSortOrigIdx[i] == -1) {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }

                    // This lookup runs for every position, including ones the check above has
                    // already marked -1. The else branch below then writes -1 for them whenever no
                    // valid card comes back.
                    PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                    if (card != null && card.GetUniqueID() > 0) {
                        m_InvenAfterSortMaskIdx[i] = i;
                        nAfterListCount++;
                    } else {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;
        }

        #region [Sorting]
        // Reorders the filtered entries. A Sort value matching none of the cases leaves the filter
        // order unchanged.
        switch (Sort) {
            // Sorts by descending GetKind value, because PlayerKindCompare compares b to a. It
            // then writes the sorted indices back from the front and pads the rest with -1.
            // List.Sort is not stable, so cards with equal kind can come out in any order.
            case LIST_SORTING.eLS_KIND:
                List<PlayerSortClass> listPlayerKind = new List<PlayerSortClass>();

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++) {
                    // GetInvenIdx and GetInvenSlotType resolve mask position i through the mask,
                    // and both return sentinels when the entry is -1.
                    int nIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE eType = GetInvenSlotType(i);

                    if (nIdx != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(eType, nIdx);
                        if (card != null) {
                            PlayerSortClass player = new PlayerSortClass();
                            player.idx = m_InvenAfterSortMaskIdx[i];
                            player.PlayerBaseInfo.initialize(card.GetCardID(), true);

                            listPlayerKind.Add(player);
                        }
                    }
                }

                listPlayerKind.Sort(new PlayerKindCompare());

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++) {
                    if (i < listPlayerKind.Count) {
                        m_InvenAfterSortMaskIdx[i] = listPlayerKind[i].idx;
                    } else {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;
            // Builds two groups. First come cards belonging to the user's own team, kept in their
            // current order. After them come all other cards, ordered by team group ascending,
            // then -1 padding. The user's team is found by comparing m_teamUID against
            // Utility.GetTeamUID for each team enum in turn. The n-th team compared owns team
            // number n and n00 through n99, except the ninth, which owns only 9.
            case LIST_SORTING.eLS_TEAM:
                List<int> listPlayerMyTeam = new List<int>();

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++) {
                    int nIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE eType = GetInvenSlotType(i);

                    if (nIdx != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(eType, nIdx);
                        if (card == null)
                            continue;

                        BPlayerCardBaseInfo player = new BPlayerCardBaseInfo();
                        player.initialize(card.GetCardID(), true);
                        if (player == null)
                            continue;

                        // Example: if the user's UID matches the first team compared, cards with
                        // team number 1 or 100 through 199 go to the front group. A card numbered
                        // 250 waits for the second pass. If the UID matches none of the teams, the
                        // front group stays empty.
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE)) {
                            if (player.GetTeamNo() == 1 || (player.GetTeamNo() >= 100 && player.GetTeamNo() < 200))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_KIA)) {
                            if (player.GetTeamNo() == 2 || (player.GetTeamNo() >= 200 && player.GetTeamNo() < 300))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_DOOSAN)) {
                            if (player.GetTeamNo() == 3 || (player.GetTeamNo() >= 300 && player.GetTeamNo() < 400))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_HANWHA)) {
                            if (player.GetTeamNo() == 4 || (player.GetTeamNo() >= 400 && player.GetTeamNo() < 500))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SK)) {
                            if (player.GetTeamNo() == 5 || (player.GetTeamNo() >= 500 && player.GetTeamNo() < 600))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SAMSUNG)) {
                            if (player.GetTeamNo() == 6 || (player.GetTeamNo() >= 600 && player.GetTeamNo() < 700))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LG)) {
                            if (player.GetTeamNo() == 7 || (player.GetTeamNo() >= 700 && player.GetTeamNo() < 800))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NEXEN)) {
                            if (player.GetTeamNo() == 8 || (player.GetTeamNo() >= 800 && player.GetTeamNo() < 900))
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        } else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NC)) {
                            if (player.GetTeamNo() == 9)
                                listPlayerMyTeam.Add(m_InvenAfterSortMaskIdx[i]);
                        }
                    }
                }

                List<PlayerSortClass> listPlayerTeam = new List<PlayerSortClass>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++) {
                    if (m_InvenAfterSortMaskIdx[i] == -1)
                        continue;

                    // Cards already placed in the front group are left out here, so no index
                    // appears twice in the result.
                    if (listPlayerMyTeam.Contains(m_InvenAfterSortMaskIdx[i]))
                        continue;

                    int nIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE eType = GetInvenSlotType(i);

                    if (nIdx != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(eType, nIdx);
                        if (card != null) {
                            PlayerSortClass player = new PlayerSortClass();
                            player.idx = m_InvenAfterSortMaskIdx[i];
                            player.PlayerBaseInfo.initialize(card.GetCardID(), true);

                            // Team numbers outside every range fall back to group 10 and sort
                            // last. Example: 305 maps to group 3, 9 to group 9, and 950 to 10.
                            int nTeamGroup = 10;
                            if (player.PlayerBaseInfo.GetTeamNo() == 1 || (player.PlayerBaseInfo.GetTeamNo() >= 100 && player.PlayerBaseInfo.GetTeamNo() < 200))
                                nTeamGroup = 1;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 2 || (player.PlayerBaseInfo.GetTeamNo() >= 200 && player.PlayerBaseInfo.GetTeamNo() < 300))
                                nTeamGroup = 2;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 3 || (player.PlayerBaseInfo.GetTeamNo() >= 300 && player.PlayerBaseInfo.GetTeamNo() < 400))
                                nTeamGroup = 3;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 4 || (player.PlayerBaseInfo.GetTeamNo() >= 400 && player.PlayerBaseInfo.GetTeamNo() < 500))
                                nTeamGroup = 4;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 5 || (player.PlayerBaseInfo.GetTeamNo() >= 500 && player.PlayerBaseInfo.GetTeamNo() < 600))
                                nTeamGroup = 5;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 6 || (player.PlayerBaseInfo.GetTeamNo() >= 600 && player.PlayerBaseInfo.GetTeamNo() < 700))
                                nTeamGroup = 6;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 7 || (player.PlayerBaseInfo.GetTeamNo() >= 700 && player.PlayerBaseInfo.GetTeamNo() < 800))
                                nTeamGroup = 7;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 8 || (player.PlayerBaseInfo.GetTeamNo() >= 800 && player.PlayerBaseInfo.GetTeamNo() < 900))
                                nTeamGroup = 8;
                            else if (player.PlayerBaseInfo.GetTeamNo() == 9)
                                nTeamGroup = 9;

                            player.teamGroup = nTeamGroup;

                            listPlayerTeam.Add(player);
                        }
                    }
                }

                // The sort is ascending by teamGroup and not stable, so cards within one group
                // have no fixed order.
                listPlayerTeam.Sort(new PlayerTeamCompare());

                // The front group fills the start of the mask. The sorted remainder follows at
                // offset listPlayerMyTeam.Count, and -1s fill what is left.
                for (int i = 0; i < listPlayerMyTeam.Count; i++) {
                    m_InvenAfterSortMaskIdx[i] = listPlayerMyTeam[i];
                }

                for (int i = listPlayerMyTeam.Count; i < m_InvenAfterSortMaskIdx.Length; i++) {
                    if (i - listPlayerMyTeam.Count < listPlayerTeam.Count) {
                        m_InvenAfterSortMaskIdx[i] = listPlayerTeam[i - listPlayerMyTeam.Count].idx;
                    } else {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;
            // Moves equipped cards ahead of inventory cards within the first nAfterListCount
            // positions, keeping the order inside each group. Example: if positions 4, 1 and 7 are
            // INVEN_BATTER, EQUIP_BATTER and INVEN_BATTER, [4, 1, 7, -1] becomes [1, 4, 7, -1].
            // Under the inventory-only masks the first pass finds nothing, so the order stays as
            // filtered. Entries past nAfterListCount are not rewritten.
            case LIST_SORTING.eLS_STARTING:
                int nNewCount = 0;
                int[] nNewInvenMask = new int[m_InvenAfterSortMaskIdx.Length];
                for (int i = 0; i < nAfterListCount; i++) {
                    int nInvenIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE eType = GetInvenSlotType(i);
                    if (nInvenIdx != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(eType, nInvenIdx);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (eType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER || eType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER) {
                                nNewInvenMask[nNewCount] = m_InvenAfterSortMaskIdx[i];
                                nNewCount++;
                            }
                        }
                    }
                }
                for (int i = 0; i < nAfterListCount; i++) {
                    int nInvenIdx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE eType = GetInvenSlotType(i);
                    if (nInvenIdx != -1) {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(eType, nInvenIdx);
                        if (card != null && card.GetUniqueID() > 0) {
                            if (eType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || eType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER) {
                                nNewInvenMask[nNewCount] = m_InvenAfterSortMaskIdx[i];
                                nNewCount++;
                            }
                        }
                    }
                }
                for (int i = 0; i < nAfterListCount; i++) {
                    m_InvenAfterSortMaskIdx[i] = nNewInvenMask[i];
                }
                break;
        }
        #endregion [Sorting]
    }

    /// <summary>
    /// Maps row position i to the card's index inside its slot. It returns -1 when i is outside the
    /// mask or the mask entry is empty, so callers can test a single value.
    /// </summary>
    private int GetInvenIdx(int i) {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length) {
            return -1;
        }

        if (m_InvenAfterSortMaskIdx[i] == -1) {
            return -1;
        }

        return m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]];
    }

    /// <summary>
    /// Companion to GetInvenIdx that returns the slot type. It returns ePCT_NONE for the same
    /// out-of-range or empty cases.
    /// </summary>
    private PLAYERCARD_SLOT_TYPE GetInvenSlotType(int i) {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length) {
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        }

        if (m_InvenAfterSortMaskIdx[i] == -1) {
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        }

        return m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]];
    }

    /// <summary>
    /// Opens the detail popup for the selected row. With no selection it shows an OK popup built
    /// from a string-table message instead.
    /// </summary>
    public void InventoryButton_Detail() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_SelectedInvenList == null) {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230158u), null, string.Empty);
            return;
        }

        ShowDetailPopup(m_SelectedInvenList.m_pCard);
    }

    /// <summary>
    /// Forwards the selected card to the scene manager's enchant flow. With no selection it shows a
    /// string-table message instead.
    /// </summary>
    public void InventoryButton_Enchant() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_SelectedInvenList == null) {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230159u), null, string.Empty);
            return;
        }

        m_Manager.SelectEnchantPlayer_Inventory(m_SelectedInvenList.m_pCard);
    }

    /// <summary>
    /// Opens the upgrade tab for the selected card, checking three things in order. A selection
    /// must exist. The card must not be a promotion character. The card must pass the same
    /// max-enchant and IsAbleEnchantCard test as the master-card masks. Each failed check shows its
    /// own popup and stops.
    /// </summary>
    public void InventoryButton_Upgrade() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_SelectedInvenList == null) {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230160u), null, string.Empty);
            return;
        }

        if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(m_SelectedInvenList.m_pCard.GetCardID())) {
            GameUI.ActiveOKPopup(true, 230298u);    // 리밋 선수는 리밋 승급 불가능
            return;
        }

        var useCard = new BPlayerCardBaseInfo();
        useCard.initialize(m_SelectedInvenList.m_pCard.GetCardID(), true);

        // Exact equality with the max enchant is needed. Any lower enchant takes the else branch.
        bool isMax = (m_SelectedInvenList.m_pCard.GetCurrentEnchant() == useCard.GetMaxEnchant()) ? true : false;

        if (isMax && useCard.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(m_SelectedInvenList.m_pCard.GetUniqueID()))) {
            m_Manager.Button_UpgradeTab(m_SelectedInvenList.m_pCard);
        } else {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230161u));
        }
    }

    /// <summary>
    /// Asks for confirmation before a release. The popup is given this object and the method name
    /// "OnPlayerReleaseOK" as a string, so renaming that method breaks the OK button without a
    /// compile error.
    /// </summary>
    public void InventoryButton_Release() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        if (m_SelectedInvenList == null) {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230162u), null, string.Empty);
            return;
        }

        GameUI.ActiveOKCancelPopup(true, 220332u, this, "OnPlayerReleaseOK");
    }

    /// <summary>
    /// Runs when the release is confirmed. It closes the confirm popup and re-checks the selection,
    /// since SetPlayerCard(null) may have cleared it in the meantime. Key players and promotion
    /// characters are refused with their own popups. Otherwise it sends the delete request with the
    /// card type, unique ID and card ID, and shows the loading UI.
    /// </summary>
    public void OnPlayerReleaseOK() {
        GameUI.ActiveOKCancelPopup(false);
        if (m_SelectedInvenList == null) {
            return;
        }

        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(m_SelectedInvenList.m_pCard.GetUniqueID())) {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230163u));
            return;
        }

        if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(m_SelectedInvenList.m_pCard.GetCardID())) {
            GameUI.ActiveOKPopup(true, 230296u);
            return;
        }

        // The unique ID and the card ID are narrowed to int for the packet. ANS_TEAMCARD_DELETE
        // casts the returned ID back to uint, so the bit pattern survives the round trip even when
        // it reads as negative.
        _REQ_TEAMCARD_DELETE((byte)(m_SelectedInvenList.m_pCard.GetCardType()), (int)m_SelectedInvenList.m_pCard.GetUniqueID(), (int)m_SelectedInvenList.m_pCard.GetCardID());
        GameUI.ActiveLoadingUI(true);
    }

    /// <summary>
    /// Writes the delete request as one packet in a fixed field order: card type byte, card unique
    /// ID, then player card ID. If the net manager's packet lock is already set, it logs an error
    /// and sends nothing. The lock is set after sending, so another request made before the lock is
    /// cleared takes that early return.
    /// </summary>
    private void _REQ_TEAMCARD_DELETE(byte btDestCardType, int nDestCardUID, int nDestPlayerCardUID) {
        if (NETMANAGER.GetPacketLock()) {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        GameUI.ActiveLoadingUI(true);
        // The type is sent one lower than the local card type. ANS_TEAMCARD_DELETE adds one back.
        // Example: a local type of 3 goes out as 2 and returns as 3. Both sides must change
        // together.
        btDestCardType--;
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_DELETE);
        NETMANAGER.Write.Serialize(btDestCardType);
        NETMANAGER.Write.Serialize(nDestCardUID);
        NETMANAGER.Write.Serialize(nDestPlayerCardUID);
        NETMANAGER.Write.SerializeEnd();

        NETMANAGER.SetPacketLock();
    }

    /// <summary>
    /// Handles the server's answer to the delete request. Fields are read in this order: card type
    /// byte, card UID, player card UID, result byte. On result 0 it finds the card's slot by UID,
    /// removes it from the inventory batter or pitcher store, and confirms with a popup. It then
    /// rebuilds the list with the current mask and the starting sort, refreshes the count, and
    /// clears the selection. The detail popup is hidden whatever the result.
    /// </summary>
    public void ANS_TEAMCARD_DELETE() {
        GameUI.ActiveLoadingUI(false);

        byte btCardType = NETMANAGER.Read.ReadByte(); // CARD_TYPE
        // Undoes the decrement applied in _REQ_TEAMCARD_DELETE, so the byte lines up with
        // PLAYERCARD_SLOT_TYPE again.
        btCardType++;
        int iSrcUID = NETMANAGER.Read.ReadInt32();
        int iPlayerCardUID = NETMANAGER.Read.ReadInt32();
        byte btResult = NETMANAGER.Read.ReadByte();
        if (btResult == 0) {
            int RetVal = -1;
            // RetVal receives the card's index within its slot and is then handed to the remove
            // call. Only the two inventory slot types are removed; any other type falls through
            // the switch without a removal, but the rebuild below still runs.
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)iSrcUID, out RetVal);
            switch ((PLAYERCARD_SLOT_TYPE)btCardType) {
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenBatter(RetVal);
                    break;
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenPitcher(RetVal);
                    break;
            }

            GameUI.ActiveOKPopup(true, 220331u);

            InvenSort(m_CurListMask, LIST_SORTING.eLS_STARTING);
            SetListInvenText();
            SetPlayerCard(null);
        }

        //정보보기 팝업이 열려있을떄
        if (m_TeamManagement_Detailpopup != null && m_TeamManagement_Detailpopup.activeSelf == true) {
            m_TeamManagement_Detailpopup.SetActive(false);
        }
    }

    /// <summary>
    /// Toggle callback for a row. When the row turns on, the current tab's list is searched by
    /// GameObject, and the matching record becomes the selection and is shown large. When it turns
    /// off, the display and the selection are cleared. If no record matches, the previous selection
    /// stays.
    /// </summary>
    public void ClickInvenList(GameObject listObject) {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (listObject.GetComponent<UIToggle>().value == true) {
            if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB) {
                for (int i = 0; i < m_InvenBatterList.Count; i++) {
                    if (m_InvenBatterList[i].m_ListGroup == listObject) {
                        m_SelectedInvenList = m_InvenBatterList[i];
                        SetPlayerCard(m_SelectedInvenList.m_pCard);
                        break;
                    }
                }
            } else {
                for (int i = 0; i < m_InvenPitcherList.Count; i++) {
                    if (m_InvenPitcherList[i].m_ListGroup == listObject) {
                        m_SelectedInvenList = m_InvenPitcherList[i];
                        SetPlayerCard(m_SelectedInvenList.m_pCard);
                        break;
                    }
                }
            }
        } else {
            SetPlayerCard(null);
        }
    }

    /// <summary>
    /// Shows a card on the large front display, or hides the display and drops the selection for
    /// null. Because the null path also resets m_SelectedInvenList, callers use it as the single
    /// way to clear the selection.
    /// </summary>
    public void SetPlayerCard(PlayerCard pCard) {
        if (pCard == null) {
            PlayerCard_Front.SetActive(false);
            m_SelectedInvenList = null;
        } else {
            PlayerCard_Front.SetActive(true);
            PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front, pCard, -1);
        }
    }

    /// <summary>
    /// Reuses the existing detail popup or creates one from the Resources prefab, parented under
    /// the object named "UI Root" and shared with the scene manager. It then initialises the popup
    /// with the card and the selected row object. The final call reads m_SelectedInvenList, so a
    /// selection must exist whenever pCard is not null.
    /// </summary>
    private void ShowDetailPopup(PlayerCard pCard) {
        if (m_TeamManagement_Detailpopup == null) {
            m_TeamManagement_Detailpopup = Instantiate(Resources.Load("UI/TeamManagement_Detailpopup")) as GameObject;
            m_TeamManagement_Detailpopup.transform.parent = GameObject.Find("UI Root").transform;
            m_TeamManagement_Detailpopup.transform.localScale = Vector3.one;
            m_TeamManagement_Detailpopup.transform.localPosition = Vector3.zero;
            m_Manager.m_TeamManagement_Detailpopup = m_TeamManagement_Detailpopup;
        } else {
            m_TeamManagement_Detailpopup.SetActive(true);
        }

        if (pCard == null)
            return;

        m_TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>().InitDatailUI(m_Manager, pCard, m_SelectedInvenList.m_ListGroup, true, true);
    }

    /// <summary>
    /// Rebuild entry point for outside callers. It keeps the current mask and always applies the
    /// starting sort.
    /// </summary>
    public void InvenClearAndSort() {
        InvenSort(m_CurListMask, LIST_SORTING.eLS_STARTING);
    }

    // 인벤토리 리스트 업데이트
    public void InvenSort(LIST_MASKING mask, LIST_SORTING sorting) {
        ClearInventory();

        m_CurListMask = mask;

        SetupInventory();

        SetInvenListMask(m_CurListMask, sorting, false);

        AddInvenList();

        // The scroll view is reset after the rows are added, so it measures the new content.
        Inventory_ScrollView.ResetScrollPosotion(82, 3);
        Inventory_ScrollView.UpdatePosition();
    }

    /// <summary>
    /// Opens the sort panel with all three choices off. If the user presses OK without choosing
    /// one, InvenSort_OkButton falls back to the starting sort.
    /// </summary>
    public void InvenSortButtonClick() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        Inventory_SortGroup.SetActive(true);
        SortGroup_Starting.value = false;
        SortGroup_Kind.value = false;
        SortGroup_Team.value = false;
    }

    /// <summary>
    /// Batter tab button. If the toggle is currently off, it is only forced back on here, and the
    /// list is not rebuilt in that call. When called with the toggle on, it clears the selection,
    /// switches to the batter tab, updates the count text, and rebuilds with the inventory-batter
    /// mask and the last-used sort.
    /// </summary>
    public void InvenSortButton_Toggle_Batter() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        if (!Inventory_Button_Sort_Batter.value) {
            Inventory_Button_Sort_Batter.value = true;
        } else {
            SetPlayerCard(null);
            m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;

            // The count text depends only on m_LineupTab and the card manager, so it can be set
            // before the rebuild.
            SetListInvenText();

            m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;
            InvenSort(m_CurListMask, m_CurListSort);
        }
    }

    /// <summary>
    /// Pitcher counterpart of the batter handler. When the toggle is on, it switches to the pitcher
    /// tab and rebuilds with the inventory-pitcher mask and the last-used sort.
    /// </summary>
    public void InvenSortButton_Toggle_Pitcher() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        if (!Inventory_Button_Sort_Pitcher.value) {
            Inventory_Button_Sort_Pitcher.value = true;
        } else {
            SetPlayerCard(null);
            m_LineupTab = LINEUP_TAB.eLT_PITCHER_TAB;

            SetListInvenText();

            m_CurListMask = LIST_MASKING.eLM_NO_STARTING_PITCHER;
            InvenSort(m_CurListMask, m_CurListSort);
        }
    }

    /// <summary>
    /// Applies the choice from the sort panel and closes it. The first toggle that is on, checked
    /// in the order starting, kind, team, decides the sort. With none on, the starting sort is
    /// used. The mask is always the current tab's inventory-only mask, so a narrower mask set
    /// elsewhere is replaced.
    /// </summary>
    public void InvenSort_OkButton() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        switch (m_LineupTab) {
            case LINEUP_TAB.eLT_BATTER_TAB:
                if (SortGroup_Starting.value == true) {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_BATTER, LIST_SORTING.eLS_STARTING);
                } else if (SortGroup_Kind.value == true) {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_BATTER, LIST_SORTING.eLS_KIND);
                } else if (SortGroup_Team.value == true) {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_BATTER, LIST_SORTING.eLS_TEAM);
                } else {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_BATTER, LIST_SORTING.eLS_STARTING);
                }
                break;
            case LINEUP_TAB.eLT_PITCHER_TAB:
                if (SortGroup_Starting.value == true) {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_PITCHER, LIST_SORTING.eLS_STARTING);
                } else if (SortGroup_Kind.value == true) {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_PITCHER, LIST_SORTING.eLS_KIND);
                } else if (SortGroup_Team.value == true) {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_PITCHER, LIST_SORTING.eLS_TEAM);
                } else {
                    InvenSort(LIST_MASKING.eLM_NO_STARTING_PITCHER, LIST_SORTING.eLS_STARTING);
                }
                break;
        }

        Inventory_SortGroup.SetActive(false);
    }

    /// <summary>
    /// Closes the sort panel without rebuilding. The toggle states are left as they were, and
    /// InvenSortButtonClick clears them on the next open.
    /// </summary>
    public void InvenSort_CancelButton() {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        Inventory_SortGroup.SetActive(false);
    }

    /// <summary>
    /// Orders by GetKind from high to low, since b is compared to a. Example: kinds 1, 3, 2 sort to
    /// 3, 2, 1.
    /// </summary>
    public class PlayerKindCompare : IComparer<PlayerSortClass> {
        public int Compare(PlayerSortClass a, PlayerSortClass b) {
            return b.PlayerBaseInfo.GetKind().CompareTo(a.PlayerBaseInfo.GetKind());
        }
    }

    /// <summary>
    /// Orders by the team group assigned in the team sort, from low to high. Group 10, the
    /// fallback, therefore comes last.
    /// </summary>
    public class PlayerTeamCompare : IComparer<PlayerSortClass> {
        public int Compare(PlayerSortClass a, PlayerSortClass b) {
            return a.teamGroup.CompareTo(b.teamGroup);
        }
    }
}
