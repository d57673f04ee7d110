/*
 * Drives an enchant tab for one target player card: it lists inventory cards that can be fed to it
 * as experience material, previews the experience they would add, and sends exp-feed and
 * stat-enchant requests to the server, refreshing the view when the replies arrive.
 * InitializeEnchantTab stores the managers and the target card, then builds the list through
 * InvenSort, which runs SetupInventory, SetInvenListMask and AddInvenList in that order over three
 * shared index arrays. Row clicks and Button_AutoFill add cards to m_SelectedMaterialCard, capped
 * at five, and both end in AddEnchantExp, which redraws the exp sliders and sets the m_bExpFull
 * flag that gates further picks. Button_FillExp and Button_EnchantOk write packets and then set
 * the net manager's packet lock, and the ANS_ methods read the replies field by field in the order
 * the requests wrote them. Button_Enchant fills a popup with per-kind enchant rows and a stat
 * choice list whose indices become the stat sent with the enchant request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TeamManagementEnchantTab : MonoBehaviour {

    /// <summary>
    /// Owning scene manager; used to open the upgrade tab, rebuild the lineups after a card reaches
    /// max enchant, play the movie texture, and as the owner handed to each inventory row's list
    /// UI.
    /// </summary>
    TeamManagementSceneManager m_Manager;
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    /// <summary>
    /// The card being enchanted. Every exp, enchant and exclusion check reads it, and a successful
    /// exp-feed reply replaces it with the card object the card manager returns for the
    /// destination.
    /// </summary>
    PlayerCard m_PlayerCard;
    /// <summary>
    /// Last mask applied by SetInvenListMask. The InvenSort call in InitializeEnchantTab overwrites
    /// this default, and the exp-feed reply rebuilds the list with whatever mask is stored here.
    /// </summary>
    LIST_MASKING m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;
    /// <summary>
    /// Last sort passed to SetInvenListMask; stored for reference, since each InvenSort call in
    /// this class names its sort explicitly.
    /// </summary>
    LIST_SORTING m_CurListSort = LIST_SORTING.eLS_STARTING;
    /// <summary>
    /// Lowest kind whose enchant row is drawn complete. SetEnchantLog resets it to the card's own
    /// kind, AddEnchantLog_Prev lowers it to the first earlier kind drawn complete, and
    /// SetExtraEnchantInfo only walks kinds below it.
    /// </summary>
    PLAYERCARD_KIND m_EnchantStartKind = PLAYERCARD_KIND.BASIC;

    /// <summary>
    /// Fetched in InitializeEnchantTab; supplies the exp each material grade grants in
    /// AddEnchantExp and Button_AutoFill.
    /// </summary>
    BGameCommonTBL GameCommonTBL;

    /// <summary>
    /// Filtered and ordered view of the inventory. Each entry is a position p into the two parallel
    /// arrays below; -1 marks an unused slot, and every pass except the eLM_NONE mask keeps the -1
    /// entries at the tail.
    /// </summary>
    int[] m_InvenAfterSortMaskIdx;
    /// <summary>
    /// Slot type of each inventory card, parallel to m_InvenSortOrigIdx and indexed the same way.
    /// Both are refilled by SetupInventory before every mask pass, so their length also sets the
    /// length of m_InvenAfterSortMaskIdx.
    /// </summary>
    PLAYERCARD_SLOT_TYPE[] m_InvenSortSlotType;
    /// <summary>
    /// Index of each card inside its own slot type, so the card at position p is
    /// GetPlayerCard(m_InvenSortSlotType[p], m_InvenSortOrigIdx[p]); -1 marks a position that holds
    /// no card.
    /// </summary>
    int[] m_InvenSortOrigIdx;

    /// <summary>
    /// One entry per row shown in Enchant_Grid, pairing the row object with its card.
    /// ClickInvenList finds the clicked card by matching the row object here, and Button_AutoFill
    /// finds rows to toggle by the card's unique ID.
    /// </summary>
    List<InvenDragList> m_InvenList;

    /// <summary>
    /// Row prefab cloned once per inventory card; AddInvenList expects it to carry a UIToggle, a
    /// TeamManagementListUI and a child named InvenListElement_Group.
    /// </summary>
    [SerializeField]
    GameObject InvenListElement;

    /// <summary>
    /// Starts disabled in InitializeEnchantTab and is only enabled by ANS_TEAMCARD_ENCHANT once the
    /// card reaches max enchant and may be upgraded.
    /// </summary>
    [SerializeField]
    UIButton Enchant_Button_Upgrade;

    /// <summary>
    /// CheckExpFull shows exactly one of this and Enchant_Button_FillExp: the enchant button while
    /// the card's own exp is full, the fill button otherwise.
    /// </summary>
    [SerializeField]
    GameObject Enchant_Button_Enchant;

    [SerializeField]
    GameObject Enchant_Button_FillExp;

    /// <summary>
    /// Base slider showing the card's own exp ratio; Enchant_ExpAdd shows the ratio with selected
    /// materials added, so the gap between the two sliders is the preview of the next feed.
    /// </summary>
    [SerializeField]
    UISlider Enchant_Exp;

    [SerializeField]
    UISlider Enchant_ExpAdd;

    [SerializeField]
    UILabel Enchant_Exp_Value;

    [SerializeField]
    UIScrollView Enchant_ScrollView;

    [SerializeField]
    UIGrid Enchant_Grid;

    [SerializeField]
    GameObject Enchant_SortGroup;

    [SerializeField]
    UIToggle SortGroup_Starting;

    [SerializeField]
    UIToggle SortGroup_Kind;

    [SerializeField]
    UIToggle SortGroup_Team;

    [SerializeField]
    UILabel Inventory_Count;

    /// <summary>
    /// Material preview faces. SelectMetarialCard addresses indices 0 to 4, so at least five
    /// entries are needed, one per selectable material.
    /// </summary>
    [SerializeField]
    GameObject[] PlayerCard_Front_Material;

    /// <summary>
    /// Large face of the target card, redrawn on initialization and after every successful enchant.
    /// </summary>
    [SerializeField]
    GameObject PlayerCard_Front_Select;

    [SerializeField]
    GameObject Enchant_EmptyGroup;

    /// <summary>
    /// Prefab cloned once per enchantable stat in SetStatList; it needs a UIToggle, a UIButton and
    /// children named Enchant_Select_Name and Enchant_Select_Value.
    /// </summary>
    [SerializeField]
    GameObject Enchant_SelectElement;

    [SerializeField]
    GameObject Enchant_SelectPopup;

    [SerializeField]
    UIGrid SelectPopup_Grid_Enchant;

    [SerializeField]
    UIGrid SelectPopup_Grid_Select;

    [SerializeField]
    UISprite SelectPopup_TotalEnchant;

    [SerializeField]
    UILabel SelectPopup_TotalEnchant_Value;

    /// <summary>
    /// Effect prefab instantiated on the first successful enchant and parented under the UI root;
    /// the instance and its back-glow child are cached in the two fields below and reactivated on
    /// later enchants.
    /// </summary>
    [SerializeField]
    GameObject Eff_B_Cardtraining_All;
    GameObject m_Eff_B_Cardtraining_All;
    GameObject m_Eff_B_CardTraining_BackGlow02;

    /// <summary>
    /// Totals built while SetEnchantLog draws the enchant rows: the max enchant of every non-locked
    /// row, and the current enchant counted from complete and current-kind rows; they drive the
    /// popup's total bar and label.
    /// </summary>
    int m_nTotalCurEnchant = 0;
    int m_nTotalMaxEnchant = 0;

    /// <summary>
    /// Hint group shown only while no material is picked.
    /// </summary>
    [SerializeField]
    GameObject EnchantMaterialGroup;

    /// <summary>
    /// Stat toggles in the order SetStatList adds them; the list index of the toggled one is the
    /// stat index passed to GetAddStatus for the enchant request.
    /// </summary>
    List<UIToggle> m_SelectStatList;
    /// <summary>
    /// Material cards picked for the next exp feed, at most five, in pick order; pick order decides
    /// which preview face each card is drawn on.
    /// </summary>
    List<PlayerCard> m_SelectedMaterialCard;
    /// <summary>
    /// Next preview face to fill in PlayerCard_Front_Material; it stops advancing at 4, so the
    /// fifth pick lands on the last face.
    /// </summary>
    int m_nSelectPlayerCardCount = 0;

    /// <summary>
    /// True once the card's exp plus the picked materials' exp reaches max exp; ClickInvenList
    /// refuses new picks while it is set.
    /// </summary>
    bool m_bExpFull = false;

    /// <summary>
    /// Enchant popup rows in the order they were added. SetExtraEnchantInfo addresses rows by
    /// position, so the rows for earlier kinds must be added first, as SetEnchantLog does.
    /// </summary>
    List<GameObject> m_EnchantElementList;

    /// <summary>
    /// Resets the tab for a new target card. The lists are created before InvenSort because
    /// ClearInventory clears m_InvenList and AddInvenList reads m_SelectedMaterialCard, and
    /// SetSelectedPlayerInfo runs before it so m_bExpFull reflects the new card before any pick can
    /// be made.
    /// </summary>
    public void InitializeEnchantTab(TeamManagementSceneManager manager, s_LevelManager levelManager, s_NetManager netManager, PlayerCard pCard)
    {
        m_Manager = manager;
        LEVEL_MANAGER = levelManager;
        NETMANAGER = netManager;
        m_PlayerCard = pCard;

        // Cached for the grade-to-exp lookups done on every preview and auto-fill.
        GameCommonTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        Enchant_SortGroup.SetActive(false);
        Enchant_SelectPopup.SetActive(false);

        // Drops references to rows from an earlier target; a fresh list is created either way, and
        // SetEnchantLog clears it again before drawing.
        if (m_EnchantElementList != null)
        {
            m_EnchantElementList.Clear();
            m_EnchantElementList = null;
        }
        m_EnchantElementList = new List<GameObject>();

        // The -1 arguments are passed through to the display helper as given.
        PlayerCardDisplay2015.DisplayPlayerCard_Large(
            PlayerCard_Front_Select,
            pCard,
            -1, -1);

        // No materials are picked yet, so every preview face starts hidden.
        for (int i = 0; i < PlayerCard_Front_Material.Length; ++i)
            PlayerCard_Front_Material[i].SetActive(false);

        // Lets each sort toggle be off, so InvenSort_OkButton can find none selected and keep the
        // current list.
        SortGroup_Starting.optionCanBeNone = true;
        SortGroup_Kind.optionCanBeNone = true;
        SortGroup_Team.optionCanBeNone = true;

        m_InvenList = new List<InvenDragList>();
        m_SelectedMaterialCard = new List<PlayerCard>();

        Utility.ClearGridList(Enchant_Grid);
        Utility.ClearGridList(SelectPopup_Grid_Enchant);
        Utility.ClearGridList(SelectPopup_Grid_Select);

        // Enchant totals and the preview-face cursor start at zero for the new card; the material
        // list was just recreated empty above.
        m_nTotalCurEnchant = 0;
        m_nTotalMaxEnchant = 0;
        m_nSelectPlayerCardCount = 0;
        
        SetSelectedPlayerInfo(pCard);
        // Initial list: only inventory batters and pitchers, with the equipped-first sort, which
        // under this mask leaves them in unique-ID order since no equipped card passes the mask.
        InvenSort(LIST_MASKING.eLM_NO_STARTING, LIST_SORTING.eLS_STARTING);
        m_SelectStatList = new List<UIToggle>();
        
        Enchant_SortGroup.SetActive(false);

        // The upgrade button is both disabled as a component and drawn in the disabled state, so
        // it neither reacts nor looks active.
        Enchant_Button_Upgrade.enabled = false;
        Enchant_Button_Upgrade.SetState(UIButtonColor.State.Disabled, true);
    }

    /// <summary>
    /// Toggle callback for an inventory row. Turning a row on adds its card unless five are already
    /// picked or the previewed exp is already full; in both refusals the toggle is set back off and
    /// a popup is shown. Turning a row off removes its card and redraws every preview face so the
    /// remaining picks close the gap. Either way the hint group shows only when nothing is picked,
    /// and the exp preview is recomputed.
    /// </summary>
    public void ClickInvenList(UIToggle list)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (list.value == true)
        {
            // The cap of five matches the five preview faces in PlayerCard_Front_Material.
            if (m_SelectedMaterialCard.Count >= 5)
            {
                list.value = false;
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230157), null, string.Empty, 40u, string.Empty, false);
                return;
            }

            // m_bExpFull already includes the picked materials, so once they reach max exp further
            // picks are refused; e.g. 800 of 1000 exp plus one 250-exp material previews 1.05,
            // sets the flag and blocks the next pick.
            if (m_bExpFull == true)
            {
                list.value = false;
                GameUI.ActiveOKPopup(true, 220247, null, string.Empty, 40u, 0u, false); //최대 경험치에 도달하였습니다.
                return;
            }

            // Rows are matched by object identity, so the card added is the one bound to the
            // clicked row in AddInvenList.
            for (int i = 0; i < m_InvenList.Count; i++)
            {
                if (m_InvenList[i].m_ListGroup == list.gameObject)
                {
                    m_SelectedMaterialCard.Add(m_InvenList[i].m_pCard);

                    SelectMetarialCard(m_InvenList[i].m_pCard);
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_InvenList.Count; i++)
            {
                if (m_InvenList[i].m_ListGroup == list.gameObject)
                {
                    // Removes by reference; the faces are then rebuilt from the remaining list
                    // through the null branch of SelectMetarialCard.
                    m_SelectedMaterialCard.Remove(m_InvenList[i].m_pCard);

                    SelectMetarialCard(null);
                    break;
                }
            }
        }
       
        // The hint is shown only for an empty selection.
        if (m_SelectedMaterialCard.Count == 0)
        {
            EnchantMaterialGroup.SetActive(true);
        }
        else
        {
            EnchantMaterialGroup.SetActive(false);
        }

        // Recomputes both sliders and m_bExpFull from the updated selection.
        AddEnchantExp();
    }

    /// <summary>
    /// With a card, draws it on the next free preview face and advances the cursor. With null,
    /// rebuilds all faces: it resets the cursor, hides the faces beyond the remaining picks, then
    /// calls itself once per picked card in order. Example: after a removal leaves two picks, faces
    /// 4, 3 and 2 are hidden and faces 0 and 1 are redrawn with the two remaining cards.
    /// </summary>
    void SelectMetarialCard(PlayerCard pCard)
    {
        if (pCard == null)
        {
            m_nSelectPlayerCardCount = 0;

            // i holds Count-1 and j walks down from 4 while it is above i, so exactly the faces
            // past the remaining picks are hidden; with no picks left, i is -1 and all five faces
            // are hidden.
            for (int i = m_SelectedMaterialCard.Count - 1, j = 4; i < j; --j)
            {
                PlayerCard_Front_Material[j].SetActive(false);
            }


            // Each recursive call draws on the face at the cursor and advances it, so faces are
            // refilled from 0 in pick order.
            for (int i = 0; i < m_SelectedMaterialCard.Count; ++i)
            {
                SelectMetarialCard(m_SelectedMaterialCard[i]);
            }
        }
        else
        {
            PlayerCard_Front_Material[m_nSelectPlayerCardCount].SetActive(true);
            PlayerCardDisplay2015.DisplayPlayerCard_Large(
                PlayerCard_Front_Material[m_nSelectPlayerCardCount],
                pCard, 
                -1, -1);
            // The cursor never goes past 4, the last face, so the fifth pick is drawn on face 4
            // and the cursor stays there.
            if( m_nSelectPlayerCardCount < 4 )
            {
                ++m_nSelectPlayerCardCount;
            }
        }
    }

    /// <summary>
    /// Rebuilds the inventory list from scratch. The order matters: scrolling stops and the old
    /// rows are cleared first, SetupInventory refills the parallel arrays that SetInvenListMask
    /// reads, the mask pass fills m_InvenAfterSortMaskIdx that AddInvenList walks, and the count
    /// label is set last from the rows actually added.
    /// </summary>
    public void InvenSort(LIST_MASKING mask, LIST_SORTING sorting)
    {
        Enchant_ScrollView.StopScrolling();
        Enchant_ScrollView.ResetScrollPosotion(290, 0);
        ClearInventory();

        // Stored before the mask pass, which also stores it.
        m_CurListMask = mask;

        SetupInventory();
        SetInvenListMask(m_CurListMask, sorting);
        AddInvenList();
        SetListInvenText();
    }

    /// <summary>
    /// Opens the sort chooser with all three options switched off, so pressing OK without choosing
    /// keeps the current list.
    /// </summary>
    public void InvenSortButtonClick()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        Enchant_SortGroup.SetActive(true);
        
        SortGroup_Starting.value = false;
        SortGroup_Kind.value = false;
        SortGroup_Team.value = false;
    }

    /// <summary>
    /// Shows the number of rows listed over the total batter plus pitcher slot capacity, e.g. 37
    /// rows and 80 slots give "37/80". The row count is after AddInvenList's exclusions of key
    /// players, the target and promotion characters, so it can be below the number of cards held.
    /// The empty placeholder shows when no row was added.
    /// </summary>
    void SetListInvenText()
    {
        int nMaxInvenSlot = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetBatterInvenSlotCount() + LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
        int nMaxUseInvenSlot = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex() + LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();

        Inventory_Count.text = string.Format("{0}/{1}", m_InvenList.Count, nMaxInvenSlot);
        if (m_InvenList.Count == 0)
        {
            Enchant_EmptyGroup.SetActive(true);
        }
        else
        {
            Enchant_EmptyGroup.SetActive(false);
        }
    }

    /// <summary>
    /// The options are checked in order, so only the first toggled one applies; every choice keeps
    /// the inventory-only mask and changes only the sort. With none toggled the chooser just
    /// closes.
    /// </summary>
    public void InvenSort_OkButton()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        if (SortGroup_Starting.value == true)
        {
            InvenSort(LIST_MASKING.eLM_NO_STARTING, LIST_SORTING.eLS_STARTING);
        }
        else if (SortGroup_Kind.value == true)
        {
            InvenSort(LIST_MASKING.eLM_NO_STARTING, LIST_SORTING.eLS_KIND);
        }
        else if (SortGroup_Team.value == true)
        {
            InvenSort(LIST_MASKING.eLM_NO_STARTING, LIST_SORTING.eLS_TEAM);
        }
        Enchant_SortGroup.SetActive(false);
    }

    public void InvenSort_CancelButton()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        Enchant_SortGroup.SetActive(false);
    }

    

    /// <summary>
    /// Clears the grid and the row list together so m_InvenList never refers to rows that are gone.
    /// </summary>
    public void ClearInventory()
    {
        Utility.ClearGridList(Enchant_Grid);
        m_InvenList.Clear();
    }

    /// <summary>
    /// Resets the exp preview to the card's own exp with no materials, so both sliders get the same
    /// ratio. Example: 450 of 600 exp gives 0.75 on both sliders and a "75%" label. At or above max
    /// the ratio is clamped to 1 and m_bExpFull is set; below it the flag is cleared.
    /// </summary>
    void SetSelectedPlayerInfo(PlayerCard pCard)
    {
        float fCurExp = (float)pCard.GetCurrentExp();
        float fMaxExp = (float)pCard.GetMaxExp();

        float fCurPercent = fCurExp / fMaxExp;
        if (fCurPercent >= 1.0f)
        {
            fCurPercent = 1.0f;
            m_bExpFull = true;
        }
        else
        {
            m_bExpFull = false;
        }

        SetExpProgress(fCurPercent, fCurPercent);
    }

    /// <summary>
    /// fCurExp sets the base slider and decides which button shows; fAddExp sets the preview slider
    /// and the label, truncated to a whole percent, so 0.857 shows as 85%.
    /// </summary>
    void SetExpProgress(float fCurExp, float fAddExp)
    {
        Enchant_Exp.value = fCurExp;
        Enchant_ExpAdd.value = fAddExp;
        Enchant_Exp_Value.text = string.Format("{0}%",(int)(fAddExp*100));
        CheckExpFull(fCurExp);
    }

    /// <summary>
    /// Enchant is offered only when the card's own exp is full; previewed materials do not count
    /// here, so the fill button stays until exp is actually fed.
    /// </summary>
    void CheckExpFull(float fCurExp)
    {
        if (fCurExp >= 1.0f)
        {
            Enchant_Button_Enchant.gameObject.SetActive(true);
            Enchant_Button_FillExp.gameObject.SetActive(false);
        }
        else
        {
            Enchant_Button_Enchant.gameObject.SetActive(false);
            Enchant_Button_FillExp.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Picks material cards automatically until the picks would fill the card's exp or five are
    /// chosen. Candidates are inventory batters and pitchers that are real cards, not key players,
    /// not promotion characters, not already picked, not ELITE or SUPERSTAR, and not at max enchant
    /// unless BASIC. Each gets a point total from five stats, the list is sorted so the lowest
    /// totals go first, and after picking, inventory rows are toggled on to match and the preview
    /// is recomputed.
    /// </summary>
    public void Button_AutoFill()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // One base-info object is reinitialized for every card looked up below.
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_PlayerCard.GetCardID(), true);

        // A card whose current enchant equals its base max enchant cannot take more exp, so a
        // popup is shown and nothing is picked.
        if (m_PlayerCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant())
        {
            GameUI.ActiveOKPopup(true, 220244, null, string.Empty, 40u, 0u, false);
            //해당 선수 카드는 경험치가 모두 채워져 있습니다.
            return;
        }

        float fCurExp = (float)m_PlayerCard.GetCurrentExp();
        float fMaxExp = (float)m_PlayerCard.GetMaxExp();
        float fSelectExp = 0.0f;

        // Exp already promised by manual picks. Grade n reads the entry n-1 steps after
        // eGCD_PLAYERCARD_UPEXP_N, so grade 1 uses that entry itself and the per-grade entries
        // must sit consecutively in GAMECOMMON_DATA.
        for (int i = 0; i < m_SelectedMaterialCard.Count; ++i)
        {
            baseInfo.initialize(m_SelectedMaterialCard[i].GetCardID(), true);

            int nGrade = (int)baseInfo.GetGrade() - 1;
            float fMaterialExp = GameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)((int)GAMECOMMON_DATA.eGCD_PLAYERCARD_UPEXP_N + nGrade));
            fSelectExp += fMaterialExp;
        }

        // Nothing to add when current plus picked exp already reaches max, e.g. 700 plus 300 of
        // 1000; this return shows no popup.
        if ((fCurExp + fSelectExp) >= fMaxExp)
        {
            return;
        }

        List<MixMaterialSortClass> materialList = new List<MixMaterialSortClass>();
        
        PlayerCard[] pCards = null;

        // Batter pass; i is the card's position in the batter array and is kept in m_Index with
        // the batter slot type.
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out pCards);
        for (int i = 0; i < pCards.Length; ++i)
        {
            // Slots that are null, carry card ID 0 or have no positive unique ID are skipped.
            if (pCards[i] == null || pCards[i].GetCardID() == 0 || pCards[i].GetUniqueID() <= 0)
                continue;
            if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pCards[i].GetUniqueID()))
                continue;
            if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(pCards[i].GetCardID()))
                continue;

            bool bAdd = false;
            // bAdd marks a card that is already picked, so it is not offered a second time.
            for (int m = 0; m < m_SelectedMaterialCard.Count; ++m)
            {
                if (m_SelectedMaterialCard[m].GetUniqueID() == pCards[i].GetUniqueID())
                {
                    bAdd = true;
                }
            }
            if (bAdd == true )
                continue;

            baseInfo.initialize(pCards[i].GetCardID(), true);
            if (baseInfo == null || baseInfo.GetKind() == (uint)PLAYERCARD_KIND.ELITE || baseInfo.GetKind() == (uint)PLAYERCARD_KIND.SUPERSTAR)
                continue;

            // Max-enchanted cards stay candidates only when BASIC; every other kind at max enchant
            // is kept out.
            bool bMaxEnchant = pCards[i].GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
            if (bMaxEnchant == true && baseInfo.GetKind() != (uint)PLAYERCARD_KIND.BASIC)
                continue;

            MixMaterialSortClass sortClass = new MixMaterialSortClass();
            sortClass.m_Index = i;
            sortClass.m_Type = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER;
            sortClass.pCard = pCards[i];
            // The point total is the sum of CalcStat over left contact, right contact, power,
            // speed and throw, truncated to int; it only decides the order in which candidates are
            // taken.
            float fBatterContactL = GameRule.CalcStat((int)baseInfo.GetBatterContactL(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5);
            float fBatterContactR = GameRule.CalcStat((int)baseInfo.GetBatterContactR(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5);
            float fBatterPower = GameRule.CalcStat((int)baseInfo.GetBatterPower(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5);
            float fCommonSpeed = GameRule.CalcStat((int)baseInfo.GetCommonSpeed(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5);
            float fCommonThrow = GameRule.CalcStat((int)baseInfo.GetCommonThrow(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5);
            sortClass.point = (int)(fBatterContactL + fBatterContactR + fBatterPower + fCommonSpeed + fCommonThrow);

            materialList.Add(sortClass);
        }
        // Pitcher pass with the same filters; its point total uses control, pitch speed, stamina,
        // recovery and mental.
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out pCards);
        for (int i = 0; i < pCards.Length; ++i)
        {
            if (pCards[i] == null || pCards[i].GetCardID() == 0 || pCards[i].GetUniqueID() <= 0)
                continue;
            if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pCards[i].GetUniqueID()))
                continue;
            if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(pCards[i].GetCardID()))
                continue;

            bool bAdd = false;
            for (int m = 0; m < m_SelectedMaterialCard.Count; ++m)
            {
                if (m_SelectedMaterialCard[m].GetUniqueID() == pCards[i].GetUniqueID())
                {
                    bAdd = true;
                }
            }
            if (bAdd == true)
                continue;

            baseInfo.initialize(pCards[i].GetCardID(), true);
            if (baseInfo == null || baseInfo.GetKind() == (uint)PLAYERCARD_KIND.ELITE || baseInfo.GetKind() == (uint)PLAYERCARD_KIND.SUPERSTAR)
                continue;

            bool bMaxEnchant = pCards[i].GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
            if (bMaxEnchant == true && baseInfo.GetKind() != (uint)PLAYERCARD_KIND.BASIC)
                continue;
            MixMaterialSortClass sortClass = new MixMaterialSortClass();
            sortClass.m_Index = i;
            sortClass.m_Type = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
            sortClass.pCard = pCards[i];
            float fPitcherControl = GameRule.CalcStat((int)baseInfo.GetPitcherControl(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5);
            float fPitcherSpeed = GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5);
            float fCommonStamina = GameRule.CalcStat((int)baseInfo.GetCommonStamina(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA), 0, 5);
            float fCommonRecovery = GameRule.CalcStat((int)baseInfo.GetCommonRecovery(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY), 0, 5);
            float fCommonMental = GameRule.CalcStat((int)baseInfo.GetCommonMental(), (int)pCards[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL), 0, 5);
            sortClass.point = (int)(fPitcherControl + fPitcherSpeed + fCommonStamina + fCommonRecovery + fCommonMental);

            materialList.Add(sortClass);
        }

        // PlayerMaterialCardCompare orders by ascending point. List.Sort is not stable, so cards
        // with equal totals may come out in any order.
        materialList.Sort(new PlayerMaterialCardCompare());

        float fTempExp = fCurExp;

        // Greedy fill: it stops at five picks or once fCurExp, which holds the card's exp plus
        // each card added in this loop, reaches max. Example: 600 of 1000 with 150-exp candidates
        // adds three cards, reaching 1050, then stops.
        for (int i = 0; i < materialList.Count; ++i)
        {
            if (m_SelectedMaterialCard.Count >= 5)
                break;

            if (fCurExp >= fMaxExp)
                break;

            // 같은 카드 제외
            if (m_PlayerCard.GetUniqueID() == materialList[i].pCard.GetUniqueID())
                continue;

            baseInfo.initialize(materialList[i].pCard.GetCardID(), true);
            int nGrade = (int)baseInfo.GetGrade() - 1;
            float fMaterialExp = GameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)((int)GAMECOMMON_DATA.eGCD_PLAYERCARD_UPEXP_N + nGrade));

            fCurExp += fMaterialExp;

            m_SelectedMaterialCard.Add(materialList[i].pCard);

            // Draws the new pick on the next preview face, the same as a manual pick.
            SelectMetarialCard(materialList[i].pCard);
        }

        // Turns on the row toggle for each picked card whose row is listed and still off; rows
        // already on are left alone, and picks without a listed row are skipped.
        for (int i = 0; i < m_SelectedMaterialCard.Count; ++i)
        {
            for (int j = 0; j < m_InvenList.Count; j++)
            {
                if (m_SelectedMaterialCard[i].GetUniqueID() == m_InvenList[j].m_pCard.GetUniqueID())
                {
                    if (m_InvenList[j].m_ListGroup.GetComponent<UIToggle>().value == false)
                    {
                        m_InvenList[j].m_ListGroup.GetComponent<UIToggle>().value = true;
                    }
                    break;
                }
            }
        }
        // The preview and m_bExpFull now include the automatic picks.
        AddEnchantExp();
    }
    /// <summary>
    /// Marks extra-enchant progress on the rows for earlier kinds in the enchant popup. It does
    /// nothing for BASIC, REGULAR, SUPERSTAR and ELITE cards, when accrued enchant has reached the
    /// summed max enchant of the kinds from REGULAR up to the card's kind, or when the card has no
    /// extra enchant. Otherwise it fills rows from the first onward, kind by kind below
    /// m_EnchantStartKind, spending extra enchant against each kind's max, and puts the
    /// extra-enchant button on the first row left partly filled when the player owns extra-enchant
    /// items.
    /// </summary>
    void SetExtraEnchantInfo()
    {
        BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        uint uiItemID = 0;
        // Count of owned items whose effect category is extra enchant; uiItemID receives the item
        // found.
        int nExtraEnchantItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(
            ItemInfo.E_EFFECT_CATEGORY.E_EXTRA_ENCHANT, itemTBL, out uiItemID);

        BPlayerCardBaseInfo pBaseInfo = new BPlayerCardBaseInfo();
        pBaseInfo.initialize(m_PlayerCard.GetCardID(), true);

        if (pBaseInfo.GetKind() == (uint)PLAYERCARD_KIND.BASIC || 
            pBaseInfo.GetKind() == (uint)PLAYERCARD_KIND.REGULAR ||
            pBaseInfo.GetKind() == (uint)PLAYERCARD_KIND.SUPERSTAR ||
            pBaseInfo.GetKind() == (uint)PLAYERCARD_KIND.ELITE)
        {
            return;
        }

        int nAccuredMaxEnchantNum = 0;
        BGameCommonTBL GameCommon = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        int nMaxEnchantNum = GameCommon.GetMaxEnchant((uint)pBaseInfo.GetKind());

        // Walks every PLAYERCARD_KIND value from REGULAR up to, not including, the card's kind, so
        // it relies on the kind values being ordered in that range.
        for (PLAYERCARD_KIND kind = PLAYERCARD_KIND.REGULAR; kind < (PLAYERCARD_KIND)pBaseInfo.GetKind(); kind = kind + 1)
        {
            nAccuredMaxEnchantNum += GameCommon.GetMaxEnchant((uint)kind);
        }
        // Extra enchant is shown only while accrued enchant is below that sum; the Debug.Log lines
        // only trace which branch ran.
        if (m_PlayerCard.GetAccrueEnchant() < nAccuredMaxEnchantNum)
        {
            Debug.Log("Can");
        }
        else
        {
            Debug.Log("Can\'t");
            return;
        }

        int nCurEnchant = 0;
        bool bEndCheck = false;

        int nExtraEnchant = m_PlayerCard.GetCurrentExtraEnchant();
        if (nExtraEnchant == 0)
        {
            return;
        }
        Debug.Log(m_EnchantStartKind);
        // bEndCheck ends the walk once the button is placed or the extra enchant runs out, and the
        // row count bounds it as well.
        for (PLAYERCARD_KIND kind = PLAYERCARD_KIND.REGULAR; !bEndCheck && kind < m_EnchantStartKind; kind = kind + 1)
        {
            if (m_EnchantElementList.Count <= nCurEnchant)
                break;
            int nKindMaxEnchant = GameCommon.GetMaxEnchant((uint)kind);
            // This kind's share is the smaller of the remaining extra enchant and the kind's max;
            // e.g. 7 remaining against a max of 5 gives 5.
            int nCurKindMaxEnchant = nExtraEnchant > nKindMaxEnchant ? nKindMaxEnchant : nExtraEnchant;

            Transform trans = null;

            // Each child is looked up by name and skipped when absent, so rows without a lock,
            // count or value child are tolerated.
            if (null != (trans = m_EnchantElementList[nCurEnchant].transform.FindChild("Enchant_Lock")))
            {
                trans.gameObject.SetActive(false);
            }
            if (null != (trans = m_EnchantElementList[nCurEnchant].transform.FindChild("Enchant_Count")))
            {
                // Fill fraction of the row; e.g. 2 of 5 gives 0.4.
                trans.GetComponent<UISprite>().fillAmount = (float)nCurKindMaxEnchant / (float)nKindMaxEnchant;
            }

            if (null != (trans = m_EnchantElementList[nCurEnchant].transform.FindChild("Enchant_Value")))
            {
                // The value text reads share over max, such as "2/5", in green.
                trans.GetComponent<UILabel>().text = nCurKindMaxEnchant + "/" + nKindMaxEnchant;
                trans.GetComponent<UILabel>().color = new Color(0.16f, 0.80f, 0.16f);
            }


            Debug.Log("nExtraEnchantItemCount : " + nExtraEnchantItemCount);
            // The button goes on the first row that is not full, and only when the player holds at
            // least one extra-enchant item.
            if (nCurKindMaxEnchant != nKindMaxEnchant && !bEndCheck && nExtraEnchantItemCount > 0)
            {
                bEndCheck = true;
                if (null != (trans = m_EnchantElementList[nCurEnchant].transform.FindChild("Enchant_ExtraEnchant")))
                {
                    trans.localScale = Vector3.one;

                    // The click is bound to this component by method name, so the string must
                    // match the handler's name.
                    EventDelegate eventDelegate = new EventDelegate(this, "Button_ClickExtraEnchant");
                    EventDelegate.Add(trans.GetComponent<UIButton>().onClick, eventDelegate);
                }
            }

            // Spends this kind's max. A negative remainder means this row took the last of it and
            // the walk ends. Example: extra 7 with maxima 5 and 5 shows 5/5 leaving 2, then 2/5
            // with the button, leaving -3, which stops. At exactly zero the walk continues only
            // while items are owned, so the next row can still get the button.
            nExtraEnchant -= nKindMaxEnchant;
            if (nExtraEnchant < 0)
            {
                nExtraEnchant = 0;
                bEndCheck = true;
            }
            else if (nExtraEnchant == 0 && nExtraEnchantItemCount <= 0)
            {
                bEndCheck = true;
            }

            ++nCurEnchant;
        }
    }
    /// <summary>
    /// Closes the enchant effect only after its animation has finished; clicks during playback are
    /// ignored.
    /// </summary>
    public void Button_CloseEnchantEffect()
    {
        Animation ani = m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff").GetComponent<Animation>();
        if (ani.isPlaying == true)
        {
            return;
        }

        m_Eff_B_Cardtraining_All.SetActive(false);
    }
    /// <summary>
    /// Hands the current card to the scene manager's upgrade tab.
    /// </summary>
    public void Button_UpgradeCard()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        m_Manager.Button_UpgradeTab(m_PlayerCard);
    }

    /// <summary>
    /// Recomputes the exp preview from m_SelectedMaterialCard. The base ratio is current over max
    /// exp, clamped to 1; the preview ratio adds each material's grade exp before dividing.
    /// Example: 300 of 1000 plus two 250-exp materials gives 0.3 and 0.8, the label shows 80% and
    /// m_bExpFull is cleared. Returns true on every path.
    /// </summary>
    bool AddEnchantExp()
    {
        float fCurExp = (float)m_PlayerCard.GetCurrentExp();
        float fMaxExp = (float)m_PlayerCard.GetMaxExp();
        // Keeps the card's own exp before the materials are added to fCurExp.
        float fCurExp1 = fCurExp;

        BPlayerCardBaseInfo baseCardInfo = new BPlayerCardBaseInfo();
        for (int i = 0; i < m_SelectedMaterialCard.Count; ++i)
        {
            baseCardInfo.initialize(m_SelectedMaterialCard[i].GetCardID(), true);

            int nGrade = (int)baseCardInfo.GetGrade() - 1;
            float fMaterialExp = GameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)((int)GAMECOMMON_DATA.eGCD_PLAYERCARD_UPEXP_N + nGrade));
            fCurExp += fMaterialExp;
        }
        
        float fCurPercent = fCurExp1 / fMaxExp;
        float fAddPercent = fCurExp / fMaxExp;

        if (fCurPercent > 1.0f)
        {
            fCurPercent = 1.0f;
        }
        
        // At or over max the preview is clamped to 1 and m_bExpFull is set, which blocks further
        // picks in ClickInvenList.
        if (fAddPercent >= 1.0f)
        {
            m_bExpFull = true;
            fAddPercent = 1.0f;
        }
        else
        {
            m_bExpFull = false;
        }

        SetExpProgress(fCurPercent, fAddPercent);
        return true;
    }
    /// <summary>
    /// Opens the enchant popup and rebuilds it: both grids are cleared first so rows from an
    /// earlier opening are not kept, then the kind rows and totals are drawn before the stat list.
    /// </summary>
    public void Button_Enchant()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        Enchant_SelectPopup.SetActive(true);

        Utility.ClearGridList(SelectPopup_Grid_Enchant);
        Utility.ClearGridList(SelectPopup_Grid_Select);

        SetEnchantLog();
        SetStatList();
    }
    /// <summary>
    /// Sends an enchant for the first toggled stat and does nothing when no stat is toggled. The
    /// stat list is cleared before sending and the popup closed at once; GetAddStatus maps the
    /// card's slot type and the stat index to the category written to the packet, and the item UID
    /// sent is 0.
    /// </summary>
    public void Button_EnchantOk()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        
        // -1 means no stat toggle is on.
        int nSelectStat = -1;

        for (int i = 0; i < m_SelectStatList.Count; i++)
        {
            if (m_SelectStatList[i].value == true)
            {
                nSelectStat = i;
                break;
            }
        }

        if (nSelectStat == -1)
        {
            return;
        }

        m_SelectStatList.Clear();

        PLAYERCARD_ADD_STAT eAddStst = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetAddStatus((PLAYERCARD_SLOT_TYPE)m_PlayerCard.GetCardType(), nSelectStat);

        _REQ_TEAMCARD_ENCHANT(
        (byte)m_PlayerCard.GetCardType(), (int)m_PlayerCard.GetUniqueID(), (byte)eAddStst, 0);

        Enchant_SelectPopup.SetActive(false);
    }
    /// <summary>
    /// Clears the stat list so the next opening starts from the toggles SetStatList creates.
    /// </summary>
    public void Button_EnchantCancel()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        m_SelectStatList.Clear();
        Enchant_SelectPopup.SetActive(false);
    }

    /// <summary>
    /// Feeds the picked materials to the card. It needs at least one pick, refuses a max-enchant
    /// card and a card whose own exp is already full, each with a popup, and otherwise sends the
    /// request; the reply applies the result.
    /// </summary>
    public void Button_FillExp()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        
        if (m_SelectedMaterialCard.Count == 0)
        {
            return;
        }
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_PlayerCard.GetCardID(), true);

        if (m_PlayerCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant())
        {
            GameUI.ActiveOKPopup(true, 220244, null, string.Empty, 40u, 0u, false);
            //해당 선수 카드는 경험치가 모두 채워져 있습니다.
            return;
        }

        if (m_PlayerCard.GetCurrentExp() >= m_PlayerCard.GetMaxExp())
        {
            GameUI.ActiveOKPopup(true, 220247, null, string.Empty, 40u, 0u, false); //최대 경험치에 도달하였습니다.
            return;
        }
        _REQ_TEAMCARD_UPDATEEXP_GABAGECARD(
            (byte)m_PlayerCard.GetCardType(), (int)m_PlayerCard.GetUniqueID());
    }

    /// <summary>
    /// Writes the exp-feed packet: a byte count of picks, then for each card its slot type minus
    /// one, unique ID and card ID, then the target's slot type minus one and unique ID. Slot types
    /// go on the wire one lower than the client value and the reply adds one back, so a type of n
    /// is sent as n-1. The loading UI is shown before the lock check, and the lock is set once the
    /// packet ends.
    /// </summary>
    void _REQ_TEAMCARD_UPDATEEXP_GABAGECARD(byte btDestCardType, int nDestCardUID)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        if (NETMANAGER.GetPacketLock())
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATEEXP_GABAGECARD);

        // The count comes from the list size cast to a byte; with at most five picks it fits.
        byte byCount = (byte)m_SelectedMaterialCard.Count;
        NETMANAGER.Write.Serialize(byCount);

        PlayerCard pCard = null;
        for (int i = 0; i < m_SelectedMaterialCard.Count; i++)
        {
            pCard = m_SelectedMaterialCard[i];
            if (pCard != null)
            {
                byte btCardType = (byte)pCard.GetCardType();
                int nCardUniqueId = (int)pCard.GetUniqueID();
                int nID = (int)pCard.GetCardID();
                btCardType--;
                NETMANAGER.Write.Serialize(btCardType);
                NETMANAGER.Write.Serialize(nCardUniqueId);
                NETMANAGER.Write.Serialize(nID);
            }
        }


        // The same minus-one shift as each material's type.
        btDestCardType--;
        NETMANAGER.Write.Serialize(btDestCardType);
        NETMANAGER.Write.Serialize(nDestCardUID);
        NETMANAGER.Write.SerializeEnd();

        NETMANAGER.SetPacketLock();
    }

    /// <summary>
    /// Writes the enchant packet: target slot type minus one, unique ID, stat category and item
    /// UID. A held packet lock returns before the loading UI is shown; otherwise the lock is set
    /// after the packet ends.
    /// </summary>
    void _REQ_TEAMCARD_ENCHANT(byte btDestCardType, int nDestCardUID, byte btStatCategory, int nItemUID)
    {
        if (NETMANAGER.GetPacketLock())
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_ENCHANT);
        btDestCardType--;
        NETMANAGER.Write.Serialize(btDestCardType);
        NETMANAGER.Write.Serialize(nDestCardUID);
        NETMANAGER.Write.Serialize(btStatCategory);
        NETMANAGER.Write.Serialize(nItemUID);
        NETMANAGER.Write.SerializeEnd();

        NETMANAGER.SetPacketLock();
    }

    /// <summary>
    /// Reads the exp-feed reply in write order: count, then per card its type, unique ID and card
    /// ID, then target type and UID, a result byte and an exp value. Each type byte gets one added
    /// to undo the request's shift. On result 0 each material is cleared by unique ID, the exp
    /// value is passed to AddPlayerCardExp for the target, and the tab is rebuilt around the
    /// returned target card.
    /// </summary>
    public void ANS_TEAMCARD_UPDATEEXP_GABAGECARD()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        byte btCount = NETMANAGER.Read.ReadByte();

        List<Select_Slot> listSlot = new List<Select_Slot>();

        for (int i = 0; i < btCount; ++i)
        {
            byte btCardType = NETMANAGER.Read.ReadByte();
            ++btCardType;

            int nCardUniqueId = NETMANAGER.Read.ReadInt32();

            int nID = NETMANAGER.Read.ReadInt32();

            Select_Slot slot = new Select_Slot();
            slot.m_Type = (PLAYERCARD_SLOT_TYPE)btCardType;
            // m_Index carries the card's unique ID here, and that is what the clear call below
            // receives.
            slot.m_Index = nCardUniqueId;

            listSlot.Add(slot);
        }

        byte btDestCardType = NETMANAGER.Read.ReadByte();
        btDestCardType++;
        int nDestCardUid = NETMANAGER.Read.ReadInt32();
        byte btSuccess = NETMANAGER.Read.ReadByte();
        float fValue = NETMANAGER.Read.ReadFloat();
        Debug.Log(btSuccess);
        // Only 0 counts as success; any other result leaves the card, picks and list as they were,
        // with the loading UI hidden.
        if (btSuccess == 0)
        {
            foreach (Select_Slot slot in listSlot)
            {
                PlayerCard pcard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((uint)slot.m_Index);
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID(slot.m_Type, slot.m_Index);
            }

            PlayerCard pDestCard = null;
            int nIndex = -1;

            pDestCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType, (uint)nDestCardUid, out nIndex);
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddPlayerCardExp((PLAYERCARD_SLOT_TYPE)btDestCardType, nIndex, fValue);

            // The card object returned for the target becomes the tab's card, so later checks read
            // its updated exp.
            m_PlayerCard = pDestCard;

            BPlayerCardBaseInfo pTemp = new BPlayerCardBaseInfo();
            pTemp.initialize(m_PlayerCard.GetCardID(), true);
            string strSource = pTemp.GetYear().ToString() + "  " + pTemp.GetName() + " " + BCommonStringTBL.GetStringG(220325);
            GameUI.ActiveOKPopup(true, strSource, null, string.Empty, 40u, string.Empty, false);


            // Order: reset the exp preview from the updated card, drop the picks, then
            // SelectMetarialCard(null) hides all five faces because the list is empty, then the
            // list is rebuilt with the stored mask so consumed cards disappear and no row starts
            // toggled.
            SetSelectedPlayerInfo(m_PlayerCard);
            m_SelectedMaterialCard.Clear();
            SelectMetarialCard(null);
            InvenSort(m_CurListMask, LIST_SORTING.eLS_STARTING);
        }
    }

    /// <summary>
    /// Reads the enchant reply in order: target type plus one, UID, stat category, item UID,
    /// result, current enchant, accrued enchant and point balance. On result 0 it lowers the stored
    /// points when the reply's balance is lower, passes the stat and enchant to
    /// SendPlayerCardEnchant, redraws the target face, shows the training effect with the
    /// destination card and plays the movie texture. At max enchant the lineups are rebuilt and
    /// upgrade may be enabled.
    /// </summary>
    public void ANS_TEAMCARD_ENCHANT()
    {
        Debug.Log("ANS_TEAMCARD_ENCHANT");

        GameUI.ActiveLoadingUI(false, string.Empty);

        byte btCardType = NETMANAGER.Read.ReadByte();
        btCardType++;

        int nDestCardUid = NETMANAGER.Read.ReadInt32();
        byte btStatCategory = NETMANAGER.Read.ReadByte();
        int nItemUID = NETMANAGER.Read.ReadInt32();

        byte btResult = NETMANAGER.Read.ReadByte();
        byte btCurEnchant = NETMANAGER.Read.ReadByte();
        byte btAccrueEnchant = NETMANAGER.Read.ReadByte();

        int nPoint = NETMANAGER.Read.ReadInt32();

        if (btResult == 0)
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);

            // Points are only lowered here; a reply carrying a higher balance leaves the stored
            // value alone.
            if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint > nPoint)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
                if (GlobalUIManager.Instance != null) GlobalUIManager.Instance.RefreshPointAndCash();
            }

            int nDestCardIndex = -1;
            PlayerCard pDestCard = null;
            pDestCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nDestCardUid, out nDestCardIndex);
            
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.SendPlayerCardEnchant((PLAYERCARD_SLOT_TYPE)btCardType, nDestCardIndex, btStatCategory, btCurEnchant, false);
            BPlayerCardBaseInfo pTemp = new BPlayerCardBaseInfo();
            // pTemp describes m_PlayerCard, so the name, glow colour and max-enchant check use the
            // tab's card while the effect face shows pDestCard.
            pTemp.initialize(m_PlayerCard.GetCardID(), true);
            string strSource = pTemp.GetName() + " " + BCommonStringTBL.GetStringG(220324);

            PlayerCardDisplay2015.DisplayPlayerCard_Large(
                PlayerCard_Front_Select,
                m_PlayerCard,
                -1, -1);

            // The first success builds the effect under the object named "UI Root", binds its
            // close button to Button_CloseEnchantEffect and places it 36 units up; later successes
            // reactivate the cached instance.
            if (m_Eff_B_Cardtraining_All == null)
            {
                GameObject objRoot = GameObject.Find("UI Root");

                m_Eff_B_Cardtraining_All = Instantiate(Eff_B_Cardtraining_All) as GameObject;
                Transform closeButton = m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CloseButton");
                EventDelegate eventDelegate = new EventDelegate(this, "Button_CloseEnchantEffect");
                EventDelegate.Add(closeButton.GetComponent<UIButton>().onClick, eventDelegate);

                m_Eff_B_Cardtraining_All.transform.parent = objRoot.transform;
                m_Eff_B_Cardtraining_All.transform.localPosition = new Vector3(0.0f, 36.0f, 0.0f);
                m_Eff_B_Cardtraining_All.transform.localScale = Vector3.one;
            }
            else
            {
                m_Eff_B_Cardtraining_All.SetActive(true);
            }
            // Looked up once by its path inside the effect prefab and cached.
            if (null == m_Eff_B_CardTraining_BackGlow02)
            {
                m_Eff_B_CardTraining_BackGlow02 = m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff/Eff_B_CardTraing_Back/Eff_B_CardTraining_BackGlow02").gameObject;
            }
            // The glow colour follows the card's kind.
            m_Eff_B_CardTraining_BackGlow02.GetComponent<UISprite>().color = Utility.GetPlayerCardKindColor((int)pTemp.GetKind());

            GameObject goFrontCard = m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff/PlayerCard_Front").gameObject;

            PlayerCardDisplay2015.DisplayPlayerCard_Large(
                goFrontCard,
                pDestCard,
                -1, -1);

            m_Manager.PlayMovieTexture();

            // Reaching max enchant changes the card, so the pitcher and batter lineups are
            // rebuilt; upgrade is enabled only when IsAbleEnchantCard allows it for the card's
            // key-player status.
            if (m_PlayerCard.GetCurrentEnchant() == pTemp.GetMaxEnchant())
            {
                //선수카드 변경으로 인한 팀관리 탭 다시 로드.
                m_Manager.SetupPitcherLineup();
                m_Manager.SetupBatterLineup();

                bool bMaxEnchant = m_PlayerCard.GetCurrentEnchant() == pTemp.GetMaxEnchant() ? true : false;
                if( bMaxEnchant == true && pTemp.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(m_PlayerCard.GetUniqueID())))
                {
                    Enchant_Button_Upgrade.enabled = true;
                    Enchant_Button_Upgrade.SetState(UIButtonColor.State.Normal, true);
                }
            }

            // Reported once for each successful enchant reply.
            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_PLAYERFULLENCHANT, 1);
        }
        else
        {
            Debug.Log("ANS_TEAMCARD_ENCHANT Error : " + btResult);
        }
        // These run on success and failure alike: scroll reset, exp preview redrawn from the tab's
        // card, popup hidden.
        Enchant_ScrollView.StopScrolling();
        Enchant_ScrollView.ResetScrollPosotion(290, 0);
        SetSelectedPlayerInfo(m_PlayerCard);
        Enchant_SelectPopup.SetActive(false);
    }

    #region 인벤토리
    /// <summary>
    /// Refills the two parallel arrays with every inventory card ordered by unique ID. The card
    /// array itself is discarded, because later passes fetch cards through the arrays.
    /// </summary>
    void SetupInventory()
    {
        PlayerCard[] tempCard = null;

        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenCardList_SortByUUID(out tempCard, out m_InvenSortSlotType, out m_InvenSortOrigIdx);

    }

    /// <summary>
    /// Creates one row per entry in m_InvenAfterSortMaskIdx, in its order, skipping -1 entries, key
    /// players, the target card and promotion characters. Each row can be toggled off, is switched
    /// on when its card is already picked, and is parented under Enchant_Grid with a grid
    /// reposition requested.
    /// </summary>
    void AddInvenList()
    {
        for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
        {
            if (m_InvenAfterSortMaskIdx[i] != -1)
            {
                // Two-step lookup: the entry is a position p into the parallel arrays, and the
                // card is GetPlayerCard(type[p], index[p]).
                PlayerCard tempCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]], m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]]);

                if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(tempCard.GetUniqueID()))
                    continue;
                // The target card is never listed as its own material.
                if (tempCard.GetUniqueID() == m_PlayerCard.GetUniqueID())
                    continue;
                if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(tempCard.GetCardID()))
                    continue;

                GameObject gItem = Instantiate(InvenListElement) as GameObject;

                gItem.GetComponent<TeamManagementListUI>().Init(m_Manager, tempCard);

                gItem.transform.position = Vector3.zero;
                // Rows are named after their position in the parallel arrays; e.g. position 12
                // gives Item_12.
                gItem.name = "Item_" + m_InvenAfterSortMaskIdx[i].ToString();
                gItem.GetComponent<UIToggle>().optionCanBeNone = true;

                InvenDragList tempInvenList = new InvenDragList();
                tempInvenList.m_ListGroup = gItem;
                tempInvenList.m_pCard = tempCard;
                tempInvenList.m_nInvenSlot = m_InvenAfterSortMaskIdx[i];
                tempInvenList.m_ListGroupChild = gItem.transform.FindChild("InvenListElement_Group").gameObject;
    

                // Keeps earlier picks shown as toggled rows after a re-sort.
                for (int j = 0; j < m_SelectedMaterialCard.Count; ++j)
                {
                    if (m_SelectedMaterialCard[j].GetUniqueID() == tempCard.GetUniqueID())
                    {
                        gItem.GetComponent<UIToggle>().value = true;
                    }
                }

                m_InvenList.Add(tempInvenList);

                // Placed at the grid's position before parenting so it starts inside the grid;
                // scale is reset after parenting.
                gItem.transform.position = Enchant_Grid.transform.position;
                gItem.transform.parent = Enchant_Grid.transform;
                gItem.transform.localScale = Vector3.one;
                Enchant_Grid.repositionNow = true;
            }
        }
    }

    /// <summary>
    /// Filters the inventory into m_InvenAfterSortMaskIdx, then orders it. Every mask except
    /// eLM_NONE packs the matching indices to the front, puts -1 after them, and leaves k as the
    /// number kept.
    /// </summary>
    void SetInvenListMask(LIST_MASKING Mask, LIST_SORTING Sort = 0, bool bInit = false)
    {
        // k counts kept cards and is the write position in the packed masks.
        int k = 0;

        m_CurListMask = Mask;
        m_CurListSort = Sort;

        switch (Mask)
        {
            // Keeps batters from both inventory and equipped slots.
            case LIST_MASKING.eLM_BATTER:
                // Each position i is set to -1 before a kept position may be written at k. Since k
                // never exceeds i, a kept entry is never overwritten by a later -1.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            //타자 선수
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            // Keeps pitchers from both inventory and equipped slots.
            case LIST_MASKING.eLM_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            //투수 선수
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            // The three sub-position masks keep only inventory pitchers whose sub-position
            // matches, here eBPP_SPITCHER; equipped pitchers are left out.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_SP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //투수 선수
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER &&
                                baseInfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_SPITCHER)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }

                break;
            // Inventory pitchers with sub-position eBPP_RPITCHER.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_RP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //투수 선수
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER &&
                                baseInfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_RPITCHER)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }

                break;
            // Inventory pitchers with sub-position eBPP_CPITCHER.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_CP:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //투수 선수
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER &&
                                baseInfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_CPITCHER)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }

                break;
            // Inventory batters and pitchers only, equipped cards left out; this is the mask the
            // tab itself uses.
            case LIST_MASKING.eLM_NO_STARTING:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }

                break;
            // Inventory pitchers only.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0 &&
                            m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                        {
                            m_InvenAfterSortMaskIdx[k] = i;
                            ++k;
                        }
                    }
                }
                break;
            // Inventory batters only.
            case LIST_MASKING.eLM_NO_STARTING_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0 &&
                            m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
                        {
                            m_InvenAfterSortMaskIdx[k] = i;
                            ++k;
                        }
                    }
                }
                break;
            // The position masks keep inventory batters whose main position matches; this case
            // takes eBPDP_CATCHER and the cases below repeat the pattern for each defensive
            // position.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_C:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CATCHER)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }

                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_1B:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_1STBASE)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_2B:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_2STBASE)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_3B:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_3STBASE)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_SS:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_SSMAN)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_LF:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_LFMAN)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_CF:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CFMAN)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            case LIST_MASKING.eLM_NO_STARTING_BATTER_RF:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            //타자 디펜스 포지션
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER &&
                                baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_RFMAN)
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            // Keeps cards from any slot type whose current enchant equals their base max enchant
            // and that IsAbleEnchantCard allows for their key-player status.
            case LIST_MASKING.eLM_MASTER_CARD:
                
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                int nCount = 0;

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            nCount++;
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            bool bMaxEnchant = tempCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
                            if (bMaxEnchant == true && baseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(tempCard.GetUniqueID())))
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                            
                        }
                    }
                }
                break;

            // The same max-enchant rule limited to batters, inventory or equipped.
            case LIST_MASKING.eLM_MASTER_CARD_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            //타자 선수
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
                            {
                                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                                baseInfo.initialize(tempCard.GetCardID(), true);
                                bool bMaxEnchant = tempCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
                                if (bMaxEnchant == true && baseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(tempCard.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[k] = i;
                                    ++k;
                                }                                
                            }
                        }
                    }
                }
                break;
            // The same max-enchant rule limited to pitchers, inventory or equipped.
            case LIST_MASKING.eLM_MASTER_CARD_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            //투수 선수
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                                baseInfo.initialize(tempCard.GetCardID(), true);
                                bool bMaxEnchant = tempCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
                                if (bMaxEnchant == true && baseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(tempCard.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[k] = i;
                                    ++k;
                                }
                            }
                        }
                    }
                }
                break;

            // The same max-enchant rule limited to inventory batters and pitchers.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD:

                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0)
                        {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                                baseInfo.initialize(tempCard.GetCardID(), true);
                                bool bMaxEnchant = tempCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
                                if (bMaxEnchant == true && baseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(tempCard.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[k] = i;
                                    ++k;
                                }
                            }
                        }
                    }
                }
                break;

            // Max-enchant rule for inventory batters only.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_BATTER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0 &&
                            m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            bool bMaxEnchant = tempCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
                            if (bMaxEnchant == true && baseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(tempCard.GetUniqueID())))
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }

                break;

            // Max-enchant rule for inventory pitchers only.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_PITCHER:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;

                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard tempCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);

                        if (tempCard != null && tempCard.GetUniqueID() > 0 &&
                            m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                        {
                            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                            baseInfo.initialize(tempCard.GetCardID(), true);
                            bool bMaxEnchant = tempCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant() ? true : false;
                            if (bMaxEnchant == true && baseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(tempCard.GetUniqueID())))
                            {
                                m_InvenAfterSortMaskIdx[k] = i;
                                ++k;
                            }
                        }
                    }
                }
                break;
            // Keeps each valid card at its own position without packing, leaving -1 gaps; e.g.
            // cards at positions 0 and 3 of four give [0, -1, -1, 3].
            case LIST_MASKING.eLM_NONE:
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_NONE || m_InvenSortOrigIdx[i] == -1)
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }

                    PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                    if (pCard != null && pCard.GetUniqueID() > 0)
                    {
                        m_InvenAfterSortMaskIdx[i] = i;
                        ++k;
                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;
        }

        switch (Sort)
        {
            // Kind sort: collects every entry that resolves to a card, orders them by kind,
            // highest first, and rewrites the array packed, with -1 after the last card.
            case LIST_SORTING.eLS_KIND:
                List<PlayerSortClass> newList1 = new List<PlayerSortClass>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    int idx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);
                    if (idx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, idx);
                        if (card != null)
                        {
                            PlayerSortClass newInfo = new PlayerSortClass();
                            newInfo.idx = m_InvenAfterSortMaskIdx[i];
                            newInfo.PlayerBaseInfo.initialize(card.GetCardID(), true);

                            newList1.Add(newInfo);
                        }
                    }
                }

                newList1.Sort(new PlayerKindCompare());
                for (int end = 0; end < m_InvenAfterSortMaskIdx.Length; ++end)
                {
                    if (end < newList1.Count)
                    {
                        m_InvenAfterSortMaskIdx[end] = newList1[end].idx;

                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[end] = -1;
                    }
                }

                break;

            // Team sort: first collects, in current order, entries whose card belongs to the
            // player's own team, then sorts the rest by team group, and writes own-team entries
            // first, the others next, -1 after.
            case LIST_SORTING.eLS_TEAM:
                List<int> MyTeamList = new List<int>();

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    int idx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);
                    if (idx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, idx);

                        if (card == null)
                        {
                            continue;
                        }

                        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                        baseInfo.initialize(card.GetCardID(), true);

                        if (baseInfo == null)
                        {
                            continue;
                        }

                        // Each team pairs with a digit n: a card belongs to it when its team
                        // number is n or lies from n*100 to n*100+99. && binds tighter than ||, so
                        // the test reads x == n || (lower <= x && x < upper). For the ninth team
                        // only the exact number 9 matches. If the player's team matches none of
                        // these, the own-team list stays empty.
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE, false))
                        {
                            if (baseInfo.GetTeamNo() == 1 || baseInfo.GetTeamNo() >= 100 && baseInfo.GetTeamNo() < 200)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }

                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_KIA, false))
                        {
                            if (baseInfo.GetTeamNo() == 2 || baseInfo.GetTeamNo() >= 200 && baseInfo.GetTeamNo() < 300)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_DOOSAN, false))
                        {
                            if (baseInfo.GetTeamNo() == 3 || baseInfo.GetTeamNo() >= 300 && baseInfo.GetTeamNo() < 400)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_HANWHA, false))
                        {
                            if (baseInfo.GetTeamNo() == 4 || baseInfo.GetTeamNo() >= 400 && baseInfo.GetTeamNo() < 500)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SK, false))
                        {
                            if (baseInfo.GetTeamNo() == 5 || baseInfo.GetTeamNo() >= 500 && baseInfo.GetTeamNo() < 600)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }

                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SAMSUNG, false))
                        {
                            if (baseInfo.GetTeamNo() == 6 || baseInfo.GetTeamNo() >= 600 && baseInfo.GetTeamNo() < 700)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LG, false))
                        {
                            if (baseInfo.GetTeamNo() == 7 || baseInfo.GetTeamNo() >= 700 && baseInfo.GetTeamNo() < 800)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NEXEN, false))
                        {
                            if (baseInfo.GetTeamNo() == 8 || baseInfo.GetTeamNo() >= 800 && baseInfo.GetTeamNo() < 900)
                            {
                                MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if( (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID ==
                            Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NC, false)) &&
                            baseInfo.GetTeamNo() == 9 )
                        {
                            MyTeamList.Add(m_InvenAfterSortMaskIdx[i]);
                        }
                    }
                }

                List<PlayerSortClass> newList2 = new List<PlayerSortClass>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    // Own-team entries are excluded here, so each entry lands in exactly one of
                    // the two lists.
                    if (m_InvenAfterSortMaskIdx[i] == -1)
                        continue;
                    if (MyTeamList.Contains(m_InvenAfterSortMaskIdx[i]))
                        continue;
                    int idx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);
                    if (idx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, idx);
                        if (card != null)
                        {
                            PlayerSortClass newInfo = new PlayerSortClass();
                            newInfo.idx = m_InvenAfterSortMaskIdx[i];
                            newInfo.PlayerBaseInfo.initialize(card.GetCardID(), true);

                            // Group 10 collects team numbers outside every range, so they sort
                            // last; e.g. 153 goes to group 1, 9 to group 9, and 905 to group 10.
                            int nTeamIndex = 10;

                            if (newInfo.PlayerBaseInfo.GetTeamNo() == 1 || 
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 100 && newInfo.PlayerBaseInfo.GetTeamNo() < 200)
                            {
                                nTeamIndex = 1;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 2 ||
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 200 && newInfo.PlayerBaseInfo.GetTeamNo() < 300)
                            {
                                nTeamIndex = 2;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 3 ||
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 300 && newInfo.PlayerBaseInfo.GetTeamNo() < 400)
                            {
                                nTeamIndex = 3;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 4 ||
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 400 && newInfo.PlayerBaseInfo.GetTeamNo() < 500)
                            {
                                nTeamIndex = 4;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 5 ||
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 500 && newInfo.PlayerBaseInfo.GetTeamNo() < 600)
                            {
                                nTeamIndex = 5;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 6 ||
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 600 && newInfo.PlayerBaseInfo.GetTeamNo() < 700)
                            {
                                nTeamIndex = 6;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 7 ||
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 700 && newInfo.PlayerBaseInfo.GetTeamNo() < 800)
                            {
                                nTeamIndex = 7;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 8 ||
                                newInfo.PlayerBaseInfo.GetTeamNo() >= 800 && newInfo.PlayerBaseInfo.GetTeamNo() < 900)
                            {
                                nTeamIndex = 8;
                            }
                            else if (newInfo.PlayerBaseInfo.GetTeamNo() == 9)
                            {
                                nTeamIndex = 9;
                            }

                            newInfo.teamGroup = nTeamIndex;

                            newList2.Add(newInfo);
                        }
                    }
                }

                newList2.Sort(new PlayerTeamCompare());
                // Own-team entries keep their earlier relative order; only the others were sorted.
                for (int end = 0; end < MyTeamList.Count; ++end)
                {
                    m_InvenAfterSortMaskIdx[end] = MyTeamList[end];
                }

                // The remaining slots take the sorted others, then -1.
                for (int end = MyTeamList.Count; end < m_InvenAfterSortMaskIdx.Length; ++end)
                {
                    if (end - MyTeamList.Count < newList2.Count)
                    {
                        m_InvenAfterSortMaskIdx[end] = newList2[end - MyTeamList.Count].idx;
                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[end] = -1;
                    }
                }

                break;

            // Starting sort: equipped cards first, then inventory cards. Every slot is scanned, so
            // the unpacked eLM_NONE list is sorted as well; the slots after the sorted ones are -1.
            case LIST_SORTING.eLS_STARTING:
                int nCount2 = 0;
                // Entries whose slot type is neither equipped nor inventory are dropped by both
                // passes.
                int[] array1 = new int[m_InvenAfterSortMaskIdx.Length];

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    int idx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);

                    if (idx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, idx);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (type == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER ||
                                type == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                array1[nCount2] = m_InvenAfterSortMaskIdx[i];
                                ++nCount2;
                            }
                        }
                    }
                }
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    int idx = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);

                    if (idx != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, idx);

                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (type == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ||
                                type == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                array1[nCount2] = m_InvenAfterSortMaskIdx[i];
                                ++nCount2;
                            }
                        }
                    }
                }

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = (i < nCount2) ? array1[i] : -1;
                }

                break;
        }
    }

    /// <summary>
    /// Maps a position in the filtered list to the card's index within its slot type, or -1 for an
    /// out-of-range position or a -1 entry. Example: entry 0 holding 7 returns
    /// m_InvenSortOrigIdx[7].
    /// </summary>
    int GetInvenIdx(int i)
    {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length)
        {
            return -1;
        }
        if (m_InvenAfterSortMaskIdx[i] == -1)
        {
            return -1;
        }
        return m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]];
    }

    /// <summary>
    /// Companion to GetInvenIdx that returns the slot type, and ePCT_NONE wherever GetInvenIdx
    /// returns -1.
    /// </summary>
    PLAYERCARD_SLOT_TYPE GetInvenSlotType(int i)
    {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length)
        {
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        }
        if (m_InvenAfterSortMaskIdx[i] == -1)
        {
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        }
        return m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]];
    }

	#endregion

    #region 강화

    /// <summary>
    /// Adds one row for each kind from REGULAR up to, not including, the card's kind. nSubtract
    /// starts at the value the switch gives the card's kind and drops by one after each row except
    /// the last; such a row's threshold nMix sums the max enchant of the nSubtract kinds just below
    /// the card's kind, while the last earlier kind uses 0. A row is drawn complete when accrued
    /// enchant exceeds nMix and locked otherwise; the first complete row also lowers
    /// m_EnchantStartKind to its kind.
    /// </summary>
    void AddEnchantLog_Prev(PLAYERCARD_KIND curKind, BPlayerCardBaseInfo baseInfo, BGameCommonTBL gameCommonTBL, GameObject EnchantElement, PlayerCard pCard)
    {
        uint nSubtract = 0;
        GameObject enchantElement = null;
        switch (curKind)
        {
            case PLAYERCARD_KIND.STAR:
                nSubtract = 0;
                break;
            case PLAYERCARD_KIND.GOLDEN:
                nSubtract = 1;
                break;
            case PLAYERCARD_KIND.LEGEND:
                nSubtract = 2;
                break;
            case PLAYERCARD_KIND.PLATINUM:
                nSubtract = 3;
                break;
            case PLAYERCARD_KIND.LIMITED:
                nSubtract = 4;
                break;

        }

        int nMix;
        for (PLAYERCARD_KIND preKind = PLAYERCARD_KIND.REGULAR; preKind < curKind; ++preKind)
        {
            nMix = 0;
            // The kind just below the card's own needs only accrued enchant above 0 to show
            // complete.
            if (preKind == ((PLAYERCARD_KIND)curKind - 1))
            {
                nMix = 0;
            }
            else
            {
                for (uint num = nSubtract; num > 0; --num)
                {
                    // Example: with nSubtract 2 this adds the max enchant of the kinds one and two
                    // below the card's kind.
                    nMix += gameCommonTBL.GetMaxEnchant(baseInfo.GetKind() - num);
                }
                --nSubtract;
            }
            if (pCard.GetAccrueEnchant() > nMix)
            {
                enchantElement = Instantiate(EnchantElement) as GameObject;
                DetailPopupAddEnchantElement(enchantElement, preKind, pCard, false, true, false);
                // Only the first complete kind is recorded, because afterwards m_EnchantStartKind
                // no longer equals the card's kind.
                if ((int)m_EnchantStartKind == baseInfo.GetKind())
                {
                    Debug.Log(m_EnchantStartKind.ToString());
                    m_EnchantStartKind = preKind;
                }
            }
            else
            {
                enchantElement = Instantiate(EnchantElement) as GameObject;
                DetailPopupAddEnchantElement_Lock(enchantElement, preKind, pCard);
            }
        }
    }

    /// <summary>
    /// Adds the rows for the card's kind and the kinds it can still reach. ELITE and SUPERSTAR get
    /// one row marked as both current and max. Other kinds get one row per kind from startKind
    /// upward, the first marked current, stopping after maxMix+1 rows with the last marked max;
    /// e.g. maxMix 2 draws startKind and the next two kinds, the third as max. If LIMITED is
    /// reached first, no row is marked max.
    /// </summary>
    void AddEnchantLog(PLAYERCARD_KIND startKind, GameObject EnchantElement, PlayerCard pCard, int maxMix, BGameCommonTBL gameCommonTBL)
    {
        int num = 0;
        if (startKind == PLAYERCARD_KIND.ELITE || startKind == PLAYERCARD_KIND.SUPERSTAR)
        {
            GameObject enchantELementSuperStar = Instantiate(EnchantElement) as GameObject;
            bool maxButton = true;
            bool curKind = true;
            DetailPopupAddEnchantElement(enchantELementSuperStar, startKind, pCard, maxButton, false, curKind);
        }
        else
        {
            for (PLAYERCARD_KIND kind = startKind; kind <= PLAYERCARD_KIND.LIMITED; ++kind)
            {
                GameObject enchantElement = Instantiate(EnchantElement) as GameObject;
                bool bCurKind = false;
                if (startKind == kind)
                {
                    bCurKind = true;
                }
                bool maxButton = false;
                if (maxMix == num)
                {
                    maxButton = true;
                    DetailPopupAddEnchantElement(enchantElement, kind, pCard, maxButton, false, bCurKind);
                    break;
                }
                maxButton = false;
                DetailPopupAddEnchantElement(enchantElement, kind, pCard, maxButton, false, bCurKind);
                ++num;
            }
        }
    }


    /// <summary>
    /// Rebuilds the enchant popup rows and totals for the tab's card. Key players use
    /// GetMaxMixKeyPlayer as the row limit. A template element is loaded from Resources, cloned for
    /// each row and destroyed at the end; BASIC cards draw no rows. Order: earlier kinds through
    /// AddEnchantLog_Prev, then reachable kinds, then SetExtraEnchantInfo, which relies on that row
    /// order and on the m_EnchantStartKind the first step sets.
    /// </summary>
    public void SetEnchantLog()
    {
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_PlayerCard.GetCardID(), true);

        PlayerCard pCard = m_PlayerCard;
        // Starts at the card's own kind; AddEnchantLog_Prev may lower it.
        m_EnchantStartKind = (PLAYERCARD_KIND)baseInfo.GetKind();

        m_nTotalCurEnchant = 0;
        m_nTotalMaxEnchant = 0;
        m_EnchantElementList.Clear();

        BGameCommonTBL gameCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        int nRegularMax = gameCommonTBL.GetMaxEnchant(baseInfo.GetKind());

        int nMaxMix = baseInfo.GetMaxMix();

        // Key Player라면 별강까지
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pCard.GetUniqueID()))
        {
            nMaxMix = baseInfo.GetMaxMixKeyPlayer();
        }
        GameObject EnchantElement = Instantiate(Resources.Load("UI/PlayerRecord_EnchantElement")) as GameObject;

        switch ((PLAYERCARD_KIND)baseInfo.GetKind())
        {
            case PLAYERCARD_KIND.BASIC:
                break;
            case PLAYERCARD_KIND.REGULAR:
                AddEnchantLog(PLAYERCARD_KIND.REGULAR, EnchantElement, pCard, nMaxMix, gameCommonTBL);
                break;
            case PLAYERCARD_KIND.STAR:
            case PLAYERCARD_KIND.GOLDEN:
            case PLAYERCARD_KIND.LEGEND:
            case PLAYERCARD_KIND.PLATINUM:
            case PLAYERCARD_KIND.LIMITED:
                AddEnchantLog_Prev((PLAYERCARD_KIND)baseInfo.GetKind(), baseInfo, gameCommonTBL, EnchantElement, pCard);
                AddEnchantLog((PLAYERCARD_KIND)baseInfo.GetKind(), EnchantElement, pCard, nMaxMix, gameCommonTBL);
                break;
            case PLAYERCARD_KIND.ELITE:
                AddEnchantLog(PLAYERCARD_KIND.ELITE, EnchantElement, pCard, nMaxMix, gameCommonTBL);
                break;
            case PLAYERCARD_KIND.SUPERSTAR:
                AddEnchantLog(PLAYERCARD_KIND.SUPERSTAR, EnchantElement, pCard, nMaxMix, gameCommonTBL);
                break;
        }
        SetExtraEnchantInfo();

        // The bar uses the totals before extra enchant is added, while the label includes it; e.g.
        // 12 of 30 with 3 extra gives a 0.4 bar and "+15".
        SelectPopup_TotalEnchant.fillAmount = (float)m_nTotalCurEnchant / (float)m_nTotalMaxEnchant;

        
        m_nTotalCurEnchant += pCard.GetCurrentExtraEnchant();
        SelectPopup_TotalEnchant_Value.text = string.Format("+{0}", m_nTotalCurEnchant);

        Destroy(EnchantElement);
    }

    /// <summary>
    /// Fills one enchant row for kind and adds it to the grid and to m_EnchantElementList. Every
    /// row adds the kind's max enchant to m_nTotalMaxEnchant. bCompleteEnchant draws the row full
    /// and counts the whole max as current. Otherwise the card's current enchant is clamped to the
    /// kind's max; the current-kind row shows it as cur/max and adds it to the current total, while
    /// other rows stay empty with fill 0.
    /// </summary>
    void DetailPopupAddEnchantElement(GameObject enchantElement, PLAYERCARD_KIND kind, PlayerCard pCard, bool bMaxMix, bool bCompleteEnchant = false, bool bCurKind = false)
    {
        BGameCommonTBL gameCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        int curKindEnchant = gameCommonTBL.GetMaxEnchant((uint)kind);
        int curCurEnchant = pCard.GetCurrentEnchant();
        enchantElement.transform.FindChild("Enchant_CurKind").gameObject.SetActive(false);
        enchantElement.transform.FindChild("Enchant_Name").GetComponent<UILabel>().text = Utility.GetKindTextName(kind);
        enchantElement.transform.FindChild("Enchant_ExtraEnchant").gameObject.SetActive(false);
        m_nTotalMaxEnchant += curKindEnchant;
        if (bCompleteEnchant == true)
        {
            // A full bar, since the fraction is the max over itself.
            enchantElement.transform.FindChild("Enchant_Count").GetComponent<UISprite>().fillAmount = (float)curKindEnchant / (float)curKindEnchant;
            enchantElement.transform.FindChild("Enchant_Value").GetComponent<UILabel>().text =
                string.Format("{0}/{1}",(int)curKindEnchant,(int)curKindEnchant);
            enchantElement.transform.FindChild("Enchant_MaxEnchant").gameObject.SetActive(false);
            enchantElement.transform.FindChild("Enchant_Lock").gameObject.SetActive(false);
            m_nTotalCurEnchant += curKindEnchant;
        }
        else
        {
            // Enchant_Master stays visible only when the card's enchant has reached this kind's
            // max.
            if (curCurEnchant >= curKindEnchant)
            {
                curCurEnchant = curKindEnchant;

            }
            else
            {
                enchantElement.transform.FindChild("Enchant_Master").gameObject.SetActive(false);
            }
            // ELITE and SUPERSTAR rows never show Enchant_MaxEnchant.
            if (kind == PLAYERCARD_KIND.ELITE || kind == PLAYERCARD_KIND.SUPERSTAR)
            {
                enchantElement.transform.FindChild("Enchant_MaxEnchant").gameObject.SetActive(false);
            }
            // Max-mix rows hide Enchant_Next and keep Enchant_MaxEnchant; the other rows below
            // hide Enchant_MaxEnchant and keep Enchant_Next.
            if (bMaxMix == true)
            {
                if (bCurKind == true)
                {
                    enchantElement.transform.FindChild("Enchant_Count").GetComponent<UISprite>().fillAmount = (float)curCurEnchant / (float)curKindEnchant;
                    enchantElement.transform.FindChild("Enchant_Value").GetComponent<UILabel>().text =
                        string.Format("{0}/{1}", (int)curCurEnchant, (int)curKindEnchant);
                    enchantElement.transform.FindChild("Enchant_Next").gameObject.SetActive(false);
                    enchantElement.transform.FindChild("Enchant_Lock").gameObject.SetActive(false);
                    enchantElement.transform.FindChild("Enchant_CurKind").gameObject.SetActive(true);
                    m_nTotalCurEnchant += curCurEnchant;
                }
                else
                {
                    enchantElement.transform.FindChild("Enchant_Next").gameObject.SetActive(false);
                    enchantElement.transform.FindChild("Enchant_Value").GetComponent<UILabel>().text = string.Empty;
                    enchantElement.transform.FindChild("Enchant_Count").GetComponent<UISprite>().fillAmount = 0.0f;
                    enchantElement.transform.FindChild("Enchant_Master").gameObject.SetActive(false);
                }
            }
            else
            {
                if (bCurKind == true)
                {
                    enchantElement.transform.FindChild("Enchant_Count").GetComponent<UISprite>().fillAmount = (float)curCurEnchant / (float)curKindEnchant;
                    enchantElement.transform.FindChild("Enchant_MaxEnchant").gameObject.SetActive(false);
                    enchantElement.transform.FindChild("Enchant_Lock").gameObject.SetActive(false);
                    enchantElement.transform.FindChild("Enchant_Value").GetComponent<UILabel>().text =
                        string.Format("{0}/{1}", (int)curCurEnchant, (int)curKindEnchant);
                    enchantElement.transform.FindChild("Enchant_CurKind").gameObject.SetActive(true);
                    m_nTotalCurEnchant += curCurEnchant;
                }
                else
                {
                    enchantElement.transform.FindChild("Enchant_MaxEnchant").gameObject.SetActive(false);
                    enchantElement.transform.FindChild("Enchant_Value").GetComponent<UILabel>().text = string.Empty;
                    enchantElement.transform.FindChild("Enchant_Count").GetComponent<UISprite>().fillAmount = 0.0f;
                    enchantElement.transform.FindChild("Enchant_Master").gameObject.SetActive(false);
                }
            }
        }
        enchantElement.transform.position = SelectPopup_Grid_Enchant.transform.position;
        enchantElement.transform.parent = SelectPopup_Grid_Enchant.transform;
        enchantElement.transform.localScale = Vector3.one;
        m_EnchantElementList.Add(enchantElement);
        SelectPopup_Grid_Enchant.repositionNow = true;
    }


    /// <summary>
    /// Lock row: shows only the kind name, with the other indicators hidden or emptied; the lock
    /// child is left as the template has it, and the totals are not touched.
    /// </summary>
    void DetailPopupAddEnchantElement_Lock(GameObject enchantElement, PLAYERCARD_KIND kind, PlayerCard pCard)
    {
        BGameCommonTBL gameCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        int curKindEnchant = gameCommonTBL.GetMaxEnchant((uint)kind);
        int curCurEnchant = pCard.GetCurrentEnchant();
        enchantElement.transform.FindChild("Enchant_CurKind").gameObject.SetActive(false);
        enchantElement.transform.FindChild("Enchant_Name").GetComponent<UILabel>().text = Utility.GetKindTextName(kind);

        enchantElement.transform.FindChild("Enchant_Master").gameObject.SetActive(false);
        enchantElement.transform.FindChild("Enchant_MaxEnchant").gameObject.SetActive(false);
        enchantElement.transform.FindChild("Enchant_Value").GetComponent<UILabel>().text = string.Empty;
        enchantElement.transform.FindChild("Enchant_Count").GetComponent<UISprite>().fillAmount = 0.0f;
        enchantElement.transform.FindChild("Enchant_ExtraEnchant").gameObject.SetActive(false);
        enchantElement.transform.position = SelectPopup_Grid_Enchant.transform.position;
        enchantElement.transform.parent = SelectPopup_Grid_Enchant.transform;
        enchantElement.transform.localScale = Vector3.one;
        m_EnchantElementList.Add(enchantElement);
        SelectPopup_Grid_Enchant.repositionNow = true;
    }

    /// <summary>
    /// Lists the enchantable stats for the card's slot type with current values, base plus added:
    /// six for batters, five for pitchers, none for any other type. Stats over their max are
    /// disabled and left out of the toggle group; the rest share one group so only one can be on.
    /// Every stat is still added to m_SelectStatList, so a toggle's list index equals its stat
    /// index.
    /// </summary>
    void SetStatList()
    {
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_PlayerCard.GetCardID(), true);

        int count = 0;
        string[] statStr = new string[1];
        int[] value = new int[1];

        switch ((PLAYERCARD_SLOT_TYPE)m_PlayerCard.GetCardType())
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                count = 6;
                statStr = new string[count];
                value = new int[count];

                statStr[0] = BCommonStringTBL.GetStringG(220003);
                statStr[1] = BCommonStringTBL.GetStringG(220004);
                statStr[2] = BCommonStringTBL.GetStringG(220005);
                statStr[3] = BCommonStringTBL.GetStringG(220006);
                statStr[4] = BCommonStringTBL.GetStringG(220007);
                statStr[5] = BCommonStringTBL.GetStringG(220001);

                // Each value is the base stat plus the total added status for that stat.
                value[0] = (int)baseInfo.GetBatterContactL() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
                value[1] = (int)baseInfo.GetBatterContactR() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
                value[2] = (int)baseInfo.GetBatterPower() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
                value[3] = (int)baseInfo.GetCommonSpeed() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                value[4] = (int)baseInfo.GetCommonThrow() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
                value[5] = (int)baseInfo.GetCommonDefence() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                count = 5;
                statStr = new string[count];
                value = new int[count];

                statStr[0] = BCommonStringTBL.GetStringG(220008);
                statStr[1] = BCommonStringTBL.GetStringG(220009);
                statStr[2] = BCommonStringTBL.GetStringG(220010);
                statStr[3] = BCommonStringTBL.GetStringG(220011);
                statStr[4] = BCommonStringTBL.GetStringG(220012);

                value[0] = (int)baseInfo.GetPitcherControl() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
                value[1] = (int)baseInfo.GetPitcherSpeed() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
                value[2] = (int)baseInfo.GetCommonStamina() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
                value[3] = (int)baseInfo.GetCommonRecovery() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
                value[4] = (int)baseInfo.GetCommonMental() + m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL);
                break;
        }
        for (int i = 0; i < count; ++i)
        {
            GameObject StatElement = Instantiate(Enchant_SelectElement) as GameObject;
            StatElement.transform.FindChild("Enchant_Select_Name").GetComponent<UILabel>().text = statStr[i];
            StatElement.transform.FindChild("Enchant_Select_Value").GetComponent<UILabel>().text = value[i].ToString();

            EventDelegate eventDelegate = new EventDelegate(this, "Button_SelectEnchantStat");
            EventDelegate.Add(StatElement.GetComponent<UIButton>().onClick, eventDelegate);

            // IsOverMaxStat takes a 1-based stat number, hence i + 1.
            if (Utility.IsOverMaxStat(m_PlayerCard, i + 1))
            {
                StatElement.GetComponent<UIToggle>().enabled = false;
                StatElement.GetComponent<UIButton>().enabled = false;
            }
            else
            {
                // Toggles sharing one group number are exclusive, so picking a stat switches the
                // previous one off.
                StatElement.GetComponent<UIToggle>().group = 3947;
            }

            StatElement.transform.position = SelectPopup_Grid_Select.transform.position;
            StatElement.transform.parent = SelectPopup_Grid_Select.transform;
            StatElement.transform.localScale = Vector3.one;
            m_SelectStatList.Add(StatElement.GetComponent<UIToggle>());
            SelectPopup_Grid_Select.repositionNow = true;
        }
    }
    /// <summary>
    /// Click feedback only; the chosen stat is read from the toggles in Button_EnchantOk.
    /// </summary>
    public void Button_SelectEnchantStat()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
    }

    /// <summary>
    /// Closes the stat popup through the cancel path and returns whether it was open, so a caller
    /// can tell that the close was handled here.
    /// </summary>
    public bool CloseEnchantSelectPopup()
    {
        if (Enchant_SelectPopup.activeSelf)
        {
            Button_EnchantCancel();
            return true;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Ascending by point, so the candidate with the lowest stat total comes first.
    /// </summary>
    public class PlayerMaterialCardCompare : IComparer<MixMaterialSortClass>
    {
        public int Compare(MixMaterialSortClass a, MixMaterialSortClass b)
        {
            return a.point.CompareTo(b.point);
        }
    }

    /// <summary>
    /// Descending by kind, since b is compared to a.
    /// </summary>
    public class PlayerKindCompare : IComparer<PlayerSortClass>
    {
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            return b.PlayerBaseInfo.GetKind().CompareTo(a.PlayerBaseInfo.GetKind());
        }
    }

    /// <summary>
    /// Ascending by team group; own-team entries are placed ahead separately, so only the others go
    /// through this.
    /// </summary>
    public class PlayerTeamCompare : IComparer<PlayerSortClass>
    {
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            return a.teamGroup.CompareTo(b.teamGroup);
        }
    }
}
