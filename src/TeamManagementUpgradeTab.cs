/*
 * Runs the card-upgrade tab of the team management screen. The player picks a material for one
 * card being upgraded, pays gold or stars, and the server's result either replaces that card or
 * keeps it. InitializeUpgradeTab stores the managers and the target card, builds the filtered
 * material list through InvenSort, prices the upgrade with SetUpgradeCost and asks the server for
 * the failure gauge. A material can be another inventory card, an extra star payment or a
 * consumable item; m_eUpgradeType and m_SelectedPlayerCard record which one, and the confirm
 * handlers read both to fill the R_TEAMCARD_MIXUP request. ANS_TEAMCARD_MIXUP applies the result
 * to local card and item storage, plays the effect and rebuilds the list.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Several methods are reached only by their name as a string, through GameUI popups and an
/// EventDelegate: Button_Upgrade_Gold_Ok, Button_Upgrade_Star_Ok, GoldChargePopup, CashChargePopup
/// and Button_CloseEnchantEffect. Renaming any of them breaks that callback without a compile
/// error.
/// </summary>
public class TeamManagementUpgradeTab : MonoBehaviour
{
    // UI Elements
    [SerializeField] private GameObject InvenListElement;

    /// <summary>
    /// The Select display shows the card being upgraded. The Material display shows
    /// m_SelectedPlayerCard and is hidden while no card is selected.
    /// </summary>
    [SerializeField] private GameObject PlayerCard_Front_Select;
    [SerializeField] private GameObject PlayerCard_Front_Material;

    [SerializeField] private UIButton Upgrade_Button_Add_Star;
    [SerializeField] private UIButton Upgrade_Button_UseItem;
    /// <summary>
    /// Only index 0 is written here; it shows the add-star price set by SetUpgradeCost.
    /// </summary>
    [SerializeField] private UILabel[] Upgrade_Button_Add_Label;

    [SerializeField] private GameObject Upgrade_ButtonGroup;
    /// <summary>
    /// Index 0 shows the gold price. Index 1 shows either the add-star price or the plain-upgrade
    /// caption, chosen by SetGoldUpgradeButtonInfo.
    /// </summary>
    [SerializeField] private UILabel[] Upgrade_Button_Upgrade_Gold_Label;
    [SerializeField] private GameObject Upgrade_Button_Upgrade_Star_Icon;
    [SerializeField] private UILabel[] Upgrade_Button_Upgrade_Star_Label;

    [SerializeField] private UILabel Upgrade_InvenCount;

    /// <summary>
    /// Shown only while a star or item material replaces a card. Its background sprite is named
    /// after the upgrade card's kind.
    /// </summary>
    [SerializeField] private GameObject Upgrade_MaterialStarItem;

    [SerializeField] private UILabel Upgrade_MaterialDesc;
    [SerializeField] private UISprite Upgrade_MaterialStarItemBG;

    [SerializeField] private UIScrollView Upgrade_ScrollView;
    [SerializeField] private UIGrid Upgrade_Grid;

    /// <summary>
    /// Sort popup. The three toggles are allowed to be all off from InitializeUpgradeTab onward, so
    /// InvenSortButtonClick can clear them.
    /// </summary>
    [SerializeField] private GameObject Upgrade_SortGroup;
    [SerializeField] private UIToggle SortGroup_Starting;
    [SerializeField] private UIToggle SortGroup_Kind;
    [SerializeField] private UIToggle SortGroup_Team;

    [SerializeField]
    private GameObject UpgradeMaterialGroup;
    [SerializeField]
    private GameObject Upgrade_EmptyGroup;
    [SerializeField]
    private GameObject Eff_B_Card_LevelUp_All;

    [SerializeField]
    private GameObject VIP_Group;
    [SerializeField]
    private UISprite VIP_Class_Number;

    /// <summary>
    /// Failure gauge widgets filled by InitPointInfo: the current gauge, plus the gauge it would
    /// reach after a failed gold attempt or a failed star attempt.
    /// </summary>
    [SerializeField] private UILabel Upgrade_Label_Point_Cur;
    [SerializeField] private UILabel Upgrade_Label_Point_Desc;
    [SerializeField] private UILabel Upgrade_Label_Point_Gold;
    [SerializeField] private UILabel Upgrade_Label_Point_Star;
    [SerializeField] private UILabel Upgrade_Label_Point_TryCount;
    [SerializeField] private UIProgressBar Upgrade_Progress_Point_Cur;
    [SerializeField] private UIProgressBar Upgrade_Progress_Point_Gold;
    [SerializeField] private UIProgressBar Upgrade_Progress_Point_Star;

    /// <summary>
    /// Max marker shown when the gauge is at 100; the gold and star preview thumbs are hidden at
    /// the same time.
    /// </summary>
    [SerializeField]
    private GameObject Upgrade_Sprite_Max;
    [SerializeField]
    private GameObject Upgrade_UsePotinItemPopup;

    /// <summary>
    /// Six item slots laid out as three kinds times two variants. Slot k pairs with
    /// m_UpgradeItemInfo[k] in both InitUpgradeItemPopup and Button_UseUpgradeItemPopup_OK.
    /// </summary>
    [SerializeField]
    private GameObject[] Upgrade_Material_Item;

    /// <summary>
    /// Runtime instance of Eff_B_Card_LevelUp_All. It is created on the first processed mixup
    /// answer and later only reactivated; the next three fields cache children found inside it.
    /// </summary>
    private GameObject m_Eff_B_Card_LevelUp_All;
    private GameObject m_Eff_B_Card_LevelUp_All_Success;
    private GameObject m_Eff_B_Card_LevelUp_All_Fail;
    private GameObject m_Eff_B_CardTraining_BackGlow02;

    /// <summary>
    /// Prices after the VIP discount, recomputed by SetUpgradeCost. All three are 0 when the
    /// selected material is a promotion card.
    /// </summary>
    private int m_nGoldCost = 0;
    private int m_nStarCost = 0;
    private int m_nAddStarCost = 0;
    /// <summary>
    /// Which material replaces a card: eUT_DEFAULT (an inventory card), eUT_USESTAR (an extra star
    /// payment) or eUT_USEITEM (a consumable). The confirm handlers and the answer handler branch
    /// on it.
    /// </summary>
    private UPGRADE_TYPE m_eUpgradeType;
    /// <summary>
    /// Six entries filled by InitUpgradeItemPopup. An entry stays null when the item table has no
    /// match for that kind and category.
    /// </summary>
    private ItemInfo[] m_UpgradeItemInfo = null;
    /// <summary>
    /// Item chosen in the item popup. SetGoldUpgradeButtonInfo and the confirm handlers read its
    /// fields in eUT_USEITEM mode, so it must be set before that mode is entered.
    /// </summary>
    private ItemInfo m_UpgradeItemSelect = null;

    /// <summary>
    /// Last failure gauge received from the server, clamped to 100 by InitPointInfo. It is sent as
    /// the final byte of every mixup request.
    /// </summary>
    private byte m_btNowFailGauge = 0;
    /// <summary>
    /// UIDs of the regular and _100 item variants that match the upgrade card's kind. An item
    /// picked in the popup is accepted only if its UID equals one of these two.
    /// </summary>
    private uint[] m_nUpgradeAbleItemUID;
    private Boolean m_bIsCardUpgradeSuccess = false;

    /// <summary>
    /// Blocks a second mixup request. The confirm handlers set it before sending, clear it again on
    /// every early exit, and ANS_TEAMCARD_MIXUP clears it when the answer arrives.
    /// </summary>
    private Boolean m_bUpgradeProcessing = false;

    // Managers
    private TeamManagementSceneManager m_Manager;
    private s_LevelManager LEVEL_MANAGER;
    private s_NetManager NETMANAGER;
    /// <summary>
    /// Compacted view of the sorted inventory. Each entry is an index into m_InvenSortSlotType and
    /// m_InvenSortOrigIdx; eligible entries come first, and -1 fills every unused position after
    /// them.
    /// </summary>
    private int[] m_InvenAfterSortMaskIdx = null;
    /// <summary>
    /// Parallel arrays from GetInvenCardList_SortByUUID holding the slot type and the per-slot
    /// index of each inventory position. An original index of -1 marks an empty position.
    /// </summary>
    private PLAYERCARD_SLOT_TYPE[] m_InvenSortSlotType = null;
    private int[] m_InvenSortOrigIdx = null;
    /// <summary>
    /// One entry per row actually shown, pairing the row GameObject with its card. ClickInvenList
    /// finds the card by matching the clicked toggle's GameObject.
    /// </summary>
    private List<InvenDragList> m_InvenList = null;


    private PlayerCard m_UpgradePlayerCard = null;
    private PlayerCard m_SelectedPlayerCard = null;
    /// <summary>
    /// Last mask and sort applied. The list is still rebuilt from the arguments passed to InvenSort
    /// each time.
    /// </summary>
    private LIST_MASKING m_CurListMask = LIST_MASKING.eLM_NO_STARTING_MASTER_CARD;
    private LIST_SORTING m_CurListSort = LIST_SORTING.eLS_STARTING;

    // 팝업창을 위해...
    private LINEUP_TAB m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;
    /// <summary>
    /// Which confirm path sent the last request. A not-enough-money answer (btReturn 1) uses it to
    /// reopen the matching gold or star charge popup.
    /// </summary>
    private UPGRADE_CARD_BUTTON_TYPE m_UpgradeButtonType = UPGRADE_CARD_BUTTON_TYPE.eUCBT_NONE;

    /// <summary>
    /// New card from the last successful upgrade. Button_CloseEnchantEffect checks it for a
    /// completed team deck once the effect closes.
    /// </summary>
    private PlayerCard m_TeamDeckPopup_PlayerCard = null;


    /// <summary>
    /// Order matters here. The managers and m_UpgradePlayerCard must be set before InvenSort, which
    /// reads LEVEL_MANAGER and filters out the upgrade card itself. SelectMaterialCard(null) runs
    /// before SetUpgradeCost so the promotion branch of the cost is not taken. The gauge request
    /// goes out last; its answer arrives later through ANS_TEAMCARD_MIXUP_GAUGE and fills
    /// m_btNowFailGauge, which every mixup request sends.
    /// </summary>
    public void InitializeUpgradeTab(TeamManagementSceneManager manager, s_LevelManager levelManager, s_NetManager netManager, PlayerCard pCard)
    {
        m_Manager = manager; //받아온정보 대입
        LEVEL_MANAGER = levelManager;
        NETMANAGER = netManager;
        m_InvenList = new List<InvenDragList>();
        m_UpgradePlayerCard = pCard;

        // Opening effect 
        PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_Select, pCard, -1, -1);

        Upgrade_SortGroup.SetActive(false);
        Upgrade_MaterialStarItem.SetActive(false);
        Upgrade_Button_Upgrade_Star_Icon.SetActive(false);

        SortGroup_Starting.optionCanBeNone = true;
        SortGroup_Kind.optionCanBeNone = true;
        SortGroup_Team.optionCanBeNone = true;

        // 승급재료초기화
        m_bUpgradeProcessing = false;
        m_eUpgradeType = UPGRADE_TYPE.eUT_DEFAULT;
        // Sized for three kinds times two item variants, indexed as pass * 2 and pass * 2 + 1 in
        // InitUpgradeItemPopup.
        m_UpgradeItemInfo = new ItemInfo[6];
        m_nUpgradeAbleItemUID = new uint[2];
        Upgrade_Label_Point_Desc.text = BCommonStringTBL.GetStringG(230362u);

        // This mask admits only cards in inventory batter or pitcher slots; SetInvenListMask holds
        // the eligibility rules.
        InvenSort(LIST_MASKING.eLM_NO_STARTING_MASTER_CARD, LIST_SORTING.eLS_STARTING);

        SelectMaterialCard(null);
        SetUpgradeCost();
        SetUpgradeState(0);

        Upgrade_UsePotinItemPopup.SetActive(false);

        // 강화수치 정보 요청
        REQ_TEAMCARD_MIXUP_GAUGE((byte)m_UpgradePlayerCard.GetCardType(), (int)m_UpgradePlayerCard.GetUniqueID());
    }

    /// <summary>
    /// Prices an upgrade of m_UpgradePlayerCard by its kind. Key-player cards use separate gold and
    /// star getters, and the VIP level can lower every price. Example with a VIP benefit value of
    /// 10: CostDiscount is (100 - 10) * 0.01 = 0.9, a 1001 gold price becomes Ceil(900.9) = 901,
    /// and a 55 add-star price becomes (int)(49.5 + 0.5) = 50. Results go both to the fields and to
    /// the price labels, so call it again whenever the selected material changes.
    /// </summary>
    private void SetUpgradeCost()
    {
        // 선수카드 정보 가져오기 
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);

        // The VIP point total is used directly as the key into the VIP table.
        int nVIPUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint;

        BRuleMixUpTBL pMixUpTBL = (BRuleMixUpTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL);
        BCommonVipTBL pVipInfoTBL = (BCommonVipTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_VIP_TBL);
        BCommonVipData vipData = pVipInfoTBL.FindFromTBLFromUID(nVIPUID);

        // Both factors stay 1 when no VIP benefit applies, so the prices are then the table values
        // unchanged.
        float CostDiscount = 1f;
        float AddStarDiscount = 1f;

        if( null != pVipInfoTBL )
        {
            // Five benefit slots are scanned. Benefit type 5 scales the gold and star price, type
            // 6 scales the added star price, and a later matching slot overwrites an earlier one.
            // Either match also shows the VIP badge, whose sprite name is vip_ followed by the VIP
            // UID.
            for( int i=0; i<5; ++i )
            {
                if( vipData.m_nBenefitType[i] == 5 )  // 업그레이드 비용 감소 확률
                {
                    CostDiscount = (100 - vipData.m_nBenefitValue[i]) * 0.01f;
                    VIP_Group.SetActive(true);
                    VIP_Class_Number.GetComponent<UISprite>().spriteName = "vip_" + vipData.m_nUID;
                }
                else if( vipData.m_nBenefitType[i] == 6 ) // 별포인트로 매입비용 추가 감소 확률
                {
                    AddStarDiscount = (100 - vipData.m_nBenefitValue[i]) * 0.01f;
                    VIP_Group.SetActive(true);
                    VIP_Class_Number.GetComponent<UISprite>().spriteName = "vip_" + vipData.m_nUID;
                }
            }
        }

        int nGoldCost = 0;
        int nStarCost = 0;
        int nAddCoastCash = 0;

        // When the material card is a promotion character, every price label reads 0 and
        // m_nGoldCost, m_nStarCost and m_nAddStarCost are set to 0 before the method
        // returns.
        if( m_SelectedPlayerCard != null && LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(m_SelectedPlayerCard.GetCardID()) )
        {
            Upgrade_Button_Upgrade_Gold_Label[0].text = string.Format("0 {0}", "골드");
            Upgrade_Button_Upgrade_Star_Label[0].text = string.Format("0 {0}", "스타");
            Upgrade_Button_Add_Label[0].text = string.Format("0 {0}", "스타로");
            m_nGoldCost = 0;
            m_nStarCost = 0;
            m_nAddStarCost = 0;
            return;
        }

        // Compares the upgrade card's UID with both the batter and the pitcher key-player UIDs; a
        // match takes prices from the key-player getters.
        if( (uint)m_UpgradePlayerCard.GetUniqueID() == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter ||
            (uint)m_UpgradePlayerCard.GetUniqueID() == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher )
        {
            nGoldCost = pMixUpTBL.GetMixCost_Gold_KeyPlayer((PLAYERCARD_KIND)baseInfo.GetKind());	// 강화에 필요한 포인트 
            nStarCost = pMixUpTBL.GetMixCost_Cash_KeyPlayer((PLAYERCARD_KIND)baseInfo.GetKind());
        }
        else
        {
            nGoldCost = pMixUpTBL.GetMixCost_Gold((PLAYERCARD_KIND)baseInfo.GetKind());	// 강화에 필요한 포인트 
            nStarCost = pMixUpTBL.GetMixCost_Cash((PLAYERCARD_KIND)baseInfo.GetKind());
        }

        nAddCoastCash = pMixUpTBL.GetMixCost_AddCostCach((PLAYERCARD_KIND)baseInfo.GetKind());	// 별* 아이템을 사용하지 않고 강화할 때의 추가비용

        // Gold and star round up, so any fractional discount still costs the next whole unit. The
        // add-star price rounds half up instead. Example: 900.1 gold becomes 901, and 49.4 added
        // stars becomes 49.
        m_nGoldCost = (int)Mathf.Ceil( nGoldCost * CostDiscount );
        m_nStarCost = (int)Mathf.Ceil( nStarCost * CostDiscount );
        m_nAddStarCost = (int)(nAddCoastCash * AddStarDiscount + 0.5f);

        Upgrade_Button_Upgrade_Gold_Label[0].text = string.Format("{0} {1}", Utility.BuildMoneyText(m_nGoldCost), "골드");
        Upgrade_Button_Upgrade_Star_Label[0].text = string.Format("{0} {1}", Utility.BuildMoneyText(m_nStarCost), "스타");
        Upgrade_Button_Add_Label[0].text = string.Format("{0} {1}", Utility.BuildMoneyText(m_nAddStarCost), "스타로");
    }

    /// <summary>
    /// Fills the item popup with two material items for each of kinds 3, 4 and 5, and records which
    /// pair matches the upgrade card's kind. Any other kind gets an OK popup and the item popup
    /// stays closed. Example: for a kind 4 card, the pass with nClass 4 is i = 1, so slots 2 and 3
    /// hold the regular and _100 items, and their UIDs go to m_nUpgradeAbleItemUID[0] and [1].
    /// </summary>
    private void InitUpgradeItemPopup()
    {
        // 선수카드 정보 가져오기 
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);

        uint nClass = baseInfo.GetKind();
        if (nClass == 3 || nClass == 4 || nClass == 5)
        {
        }
        else
        {
            GameUI.ActiveOKPopup(true, 230354u, null);
            return;
        }

        Upgrade_UsePotinItemPopup.SetActive(true);

        BItemTBL pItemTable = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);

        // nClass is reused as the loop's kind counter. It starts at 3 and steps once per pass, so
        // pass i handles kind 3 + i.
        nClass = 3;
        for (int i = 0; i < 3; i++)
        {
            // 사용되는 아이템 정보 검색!
            Boolean bSameKind = false;
            if (baseInfo.GetKind() == nClass)
            {
                bSameKind = true;
            }

            // Even slot: the E_UPGRADE_ITEM_MATERIAL item for this kind.
            pItemTable.FindEffectValue(ItemInfo.E_EFFECT_CATEGORY.E_UPGRADE_ITEM_MATERIAL, nClass, out m_UpgradeItemInfo[i * 2]);

            if (bSameKind)
            {
                m_nUpgradeAbleItemUID[0] = m_UpgradeItemInfo[i * 2].UID;
            }

            if (m_UpgradeItemInfo[i * 2] != null)
            {
                Transform trTemp = null;

                string strIconPath = "Texture/" + m_UpgradeItemInfo[i * 2].ItemIcon;
                // The icon comes from an asset bundle named after the icon's file name. If no
                // texture is loaded, the slot keeps the texture it already had.
                Texture2D SpriteTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(strIconPath), strIconPath, true) as Texture2D;

                if (SpriteTexture != null)
                {
                    if (null != (trTemp = Upgrade_Material_Item[i * 2].transform.FindChild("Upgrade_Material_Texture_Icon")))
                    {
                        trTemp.GetComponent<UITexture>().mainTexture = SpriteTexture;
                    }
                }

                if (null != (trTemp = Upgrade_Material_Item[i * 2].transform.FindChild("Upgrade_Material_Label_Name")))
                {
                    trTemp.GetComponent<UILabel>().text = m_UpgradeItemInfo[i * 2].ItemName;
                }

                if (null != (trTemp = Upgrade_Material_Item[i * 2].transform.FindChild("Upgrade_Material_Label_Count")))
                {
                    // Shows the owned count from the item manager, so the popup reflects the
                    // inventory at the moment it opens.
                    trTemp.GetComponent<UILabel>().text = string.Format("{0}", LEVEL_MANAGER.m_MyItemManager.GetItemCount(m_UpgradeItemInfo[i * 2].UID));
                }

                if (null != (trTemp = Upgrade_Material_Item[i * 2].transform.FindChild("BG")))
                {
                    // optionCanBeNone is lifted only long enough to switch the toggle off, then
                    // restored. The popup therefore opens with nothing chosen, while the toggles
                    // still act as a one-choice group.
                    trTemp.GetComponent<UIToggle>().optionCanBeNone = true;
                    trTemp.GetComponent<UIToggle>().value = false;
                    trTemp.GetComponent<UIToggle>().optionCanBeNone = false;
                }
            }

            // Odd slot: the E_UPGRADE_ITEM_MATERIAL_100 item for the same kind. The UI handling
            // below mirrors the even slot.
            pItemTable.FindEffectValue(ItemInfo.E_EFFECT_CATEGORY.E_UPGRADE_ITEM_MATERIAL_100, nClass, out m_UpgradeItemInfo[i * 2 + 1]);

            if (bSameKind)
            {
                m_nUpgradeAbleItemUID[1] = m_UpgradeItemInfo[i * 2 + 1].UID;
            }

            if (m_UpgradeItemInfo[i * 2 + 1] != null)
            {
                Transform trTemp = null;

                string strIconPath = "Texture/" + m_UpgradeItemInfo[i * 2 + 1].ItemIcon;
                Texture2D SpriteTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(strIconPath), strIconPath, true) as Texture2D;

                if (SpriteTexture != null)
                {
                    if (null != (trTemp = Upgrade_Material_Item[i * 2 + 1].transform.FindChild("Upgrade_Material_Texture_Icon")))
                    {
                        trTemp.GetComponent<UITexture>().mainTexture = SpriteTexture;
                    }
                }

                if (null != (trTemp = Upgrade_Material_Item[i * 2 + 1].transform.FindChild("Upgrade_Material_Label_Name")))
                {
                    trTemp.GetComponent<UILabel>().text = m_UpgradeItemInfo[i * 2 + 1].ItemName;
                }

                if (null != (trTemp = Upgrade_Material_Item[i * 2 + 1].transform.FindChild("Upgrade_Material_Label_Count")))
                {
                    trTemp.GetComponent<UILabel>().text = string.Format("{0}", LEVEL_MANAGER.m_MyItemManager.GetItemCount(m_UpgradeItemInfo[i * 2 + 1].UID));
                }

                if (null != (trTemp = Upgrade_Material_Item[i * 2 + 1].transform.FindChild("BG")))
                {
                    trTemp.GetComponent<UIToggle>().optionCanBeNone = true;
                    trTemp.GetComponent<UIToggle>().value = false;
                    trTemp.GetComponent<UIToggle>().optionCanBeNone = false;
                }
            }

            nClass++;
        }
    }

    /// <summary>
    /// Records the material mode and redraws the upgrade buttons for it. Star mode shows
    /// m_nAddStarCost on the gold button and m_nStarCost + m_nAddStarCost on the star button; for
    /// example, 30 and 50 give labels for 30 and 80 stars. Item mode shows the selected item's name
    /// and needs m_UpgradeItemSelect set. Any other mode hides the material panel and the star
    /// icon.
    /// </summary>
    private void SetGoldUpgradeButtonInfo(UPGRADE_TYPE eType)
    {
        m_eUpgradeType = eType;
        if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR)
        {
            Upgrade_Button_Upgrade_Gold_Label[1].text = string.Format("{0} {1}", Utility.BuildMoneyText(m_nAddStarCost), "스타");
            Upgrade_Button_Upgrade_Star_Icon.SetActive(true);

            Upgrade_MaterialStarItem.SetActive(true);
            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            baseInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);
            // The sprite name is UpgradeCard_ followed by the upgrade card's kind number, so one
            // sprite is looked up per kind.
            Upgrade_MaterialStarItemBG.spriteName = string.Format("UpgradeCard_{0}", baseInfo.GetKind());
            Upgrade_MaterialDesc.text = "승급 재료";

            Upgrade_Button_Upgrade_Star_Label[0].text = string.Format("{0} {1}", Utility.BuildMoneyText(m_nStarCost + m_nAddStarCost), "스타");
        }
        else if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
        {
            Upgrade_Button_Upgrade_Gold_Label[1].text = string.Format("일반 승급");
            Upgrade_Button_Upgrade_Star_Icon.SetActive(false);

            Upgrade_MaterialStarItem.SetActive(true);
            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            baseInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);
            Upgrade_MaterialStarItemBG.spriteName = string.Format("UpgradeCard_{0}", baseInfo.GetKind());
            Upgrade_MaterialDesc.text = m_UpgradeItemSelect.ItemName;

            Upgrade_Button_Upgrade_Star_Label[0].text = string.Format("{0} {1}", Utility.BuildMoneyText(m_nStarCost), "스타");
        }
        else
        {
            Upgrade_Button_Upgrade_Gold_Label[1].text = string.Format("일반 승급");
            Upgrade_Button_Upgrade_Star_Icon.SetActive(false);

            Upgrade_MaterialStarItem.SetActive(false);

            Upgrade_Button_Upgrade_Star_Label[0].text = string.Format("{0} {1}", Utility.BuildMoneyText(m_nStarCost), "스타");
        }
    }

    /// <summary>
    /// State 0 shows the star and item buttons with the material group and hides the upgrade
    /// buttons; state 1 does the opposite. Any other value leaves everything as it is.
    /// </summary>
    private void SetUpgradeState(int nState)
    {
        switch (nState)
        {
            case 0:
                {
                    Upgrade_Button_Add_Star.gameObject.SetActive(true);
                    Upgrade_Button_UseItem.gameObject.SetActive(true);
                    Upgrade_ButtonGroup.SetActive(false);
                    UpgradeMaterialGroup.SetActive(true);
                    break;
                }
            case 1:
                {
                    Upgrade_Button_Add_Star.gameObject.SetActive(false);
                    Upgrade_Button_UseItem.gameObject.SetActive(false);
                    Upgrade_ButtonGroup.SetActive(true);
                    UpgradeMaterialGroup.SetActive(false);
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Switches to star-material mode after checking only the added star price against owned cash.
    /// The base star price is checked later, in Button_Upgrade_Star_Ok.
    /// </summary>
    public void AddMaterialItemStar()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        int nCash = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash;
        if (nCash < m_nAddStarCost)
        {  /* 스타 포인트가 부족하지만... */
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230174u), null);

            return;
        }

        SetGoldUpgradeButtonInfo(UPGRADE_TYPE.eUT_USESTAR);
        SetUpgradeState(1);
    }

    /// <summary>
    /// Returns to card-material mode. It does not clear m_SelectedPlayerCard.
    /// </summary>
    public void CancelMaterialItemStar()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        Upgrade_MaterialStarItem.SetActive(false);
        SetUpgradeState(0);
        m_eUpgradeType = UPGRADE_TYPE.eUT_DEFAULT;
    }

    //  일반 승급 
    public void Button_Upgrade_Gold()
    {
        // 팝업창
        string temp = "";
        // Builds the confirmation text for a gold upgrade. A promotion material shows string
        // 230318 on its own. Otherwise the gold price and, in star or item mode, the added star
        // price are joined into tempMoney and placed into the {0} of string 230379. Prices of 0
        // are left out; for example, 500 gold with no extra stars yields only the gold part.
        if (m_SelectedPlayerCard != null)
        {
            if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(m_SelectedPlayerCard.GetCardID()))
            {
                temp = BCommonStringTBL.GetStringG(230318u);
            }
            else
            {
                string tempMoney = string.Empty;
                if (m_nGoldCost > 0)
                {
                    tempMoney +=
                        " " +
                        Utility.BuildMoneyText(m_nGoldCost) + BCommonStringTBL.GetStringG(220271u) + " ";
                }
                if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR || m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
                {
                    if (m_nAddStarCost > 0)
                    {
                        tempMoney +=
                            " " +
                            Utility.BuildMoneyText(m_nAddStarCost) +
                            BCommonStringTBL.GetStringG(220414u) + " ";
                    }
                    temp = BCommonStringTBL.GetStringG(230379u);
                }
                else
                {
                    temp = BCommonStringTBL.GetStringG(230379u);
                }
                temp = string.Format(temp, tempMoney);
            }
        }
        else
        {
            // Without a selected card the same text is built; this is the path taken for star and
            // item materials.
            string tempMoney = string.Empty;
            if (m_nGoldCost > 0)
            {
                tempMoney +=
                    " " +
                    Utility.BuildMoneyText(m_nGoldCost) + BCommonStringTBL.GetStringG(220271u) + " ";
            }
            if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR || m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
            {
                if (m_nAddStarCost > 0)
                {
                    tempMoney +=
                        " " +
                        Utility.BuildMoneyText(m_nAddStarCost) +
                        BCommonStringTBL.GetStringG(220414u) + " ";
                }
                temp = BCommonStringTBL.GetStringG(230379u);
            }
            else
            {
                temp = BCommonStringTBL.GetStringG(230379u);
            }
            temp = string.Format(temp, tempMoney);
        }

        // The confirm button calls Button_Upgrade_Gold_Ok by name.
        GameUI.ActiveOKCancelPopup(true, "", temp, this, "Button_Upgrade_Gold_Ok");
    }

    /// <summary>
    /// Validates and sends a gold upgrade (IsStar 0). The processing flag is checked only after the
    /// popup closes, so a repeated confirm just closes it. Every early exit clears the flag again;
    /// otherwise it stays set until ANS_TEAMCARD_MIXUP.
    /// </summary>
    public void Button_Upgrade_Gold_Ok()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        GameUI.ActiveOKCancelPopup(false, "", "", null, "");

        if (m_bUpgradeProcessing == true)
        {
            return;
        }

        m_bUpgradeProcessing = true;

        // A plain upgrade needs a material card; star and item modes pass without one.
        if (m_SelectedPlayerCard == null && m_eUpgradeType == UPGRADE_TYPE.eUT_DEFAULT)
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230175u), null);
            m_bUpgradeProcessing = false;
            return;
        }

        int nPoint = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint;
        // Only gold is checked here, against m_nGoldCost. A shortfall offers the gold charge popup
        // instead of sending.
        if (nPoint < m_nGoldCost)
        {
            GameUI.ActiveOKCancelPopup(true, 220967u, this, "GoldChargePopup");
            m_bUpgradeProcessing = false;
            return;
        }

        // Stored so that a money-shortfall answer can open the gold charge popup.
        m_UpgradeButtonType = UPGRADE_CARD_BUTTON_TYPE.eUCBT_GOLD;
        if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR)
        {
            // Star material: the upgrade card's own type is sent as the second type, with -1 for
            // both second IDs.
            _REQ_TEAMCARD_MIXUP((byte)m_UpgradePlayerCard.GetCardType(), (int)m_UpgradePlayerCard.GetUniqueID(), (int)m_UpgradePlayerCard.GetCardID(),
                (byte)m_UpgradePlayerCard.GetCardType(), -1, -1, 0);
        }
        else if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
        {
            BItemTBL pTBL = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
            uint n_ItemCount = 0;
            LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(m_UpgradeItemSelect.EffectCategory, pTBL, m_UpgradeItemSelect.UID, out n_ItemCount);
            // Item material: -2 goes in the second card UID field, and the owned count for the
            // selected item's effect category goes in the second card ID field.
            _REQ_TEAMCARD_MIXUP((byte)m_UpgradePlayerCard.GetCardType(), (int)m_UpgradePlayerCard.GetUniqueID(), (int)m_UpgradePlayerCard.GetCardID(), 
                (byte)m_UpgradePlayerCard.GetCardType(), -2, (int)n_ItemCount, 0);
        }
        else
        {
            // Card material: the selected card's type, UID and card ID. m_SelectedPlayerCard is
            // non-null here, because default mode without a card already returned above.
            _REQ_TEAMCARD_MIXUP((byte)m_UpgradePlayerCard.GetCardType(), (int)m_UpgradePlayerCard.GetUniqueID(), (int)m_UpgradePlayerCard.GetCardID(),
                (byte)m_SelectedPlayerCard.GetCardType(), (int)m_SelectedPlayerCard.GetUniqueID(), (int)m_SelectedPlayerCard.GetCardID(), 0);
        }
    }

    /// <summary>
    /// Callback of the not-enough-gold popup: closes it and opens the level manager's gold charge
    /// popup.
    /// </summary>
    public void GoldChargePopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

        GameUI.ActiveOKCancelPopup(false, "", "", null, "");

        GlobalData.GetLevelManager().OnGoldChargePopup(true);
    }

    // 스타 승급
    public void Button_Upgrade_Star()
    {
        // Same text building as Button_Upgrade_Gold, but with star prices only. In star or item
        // mode the text shows base plus added stars; otherwise it shows the base star price.
        // Example: 40 base and 20 added stars show 60 in star mode and 40 in default mode.
        string temp = "";
        if (m_SelectedPlayerCard != null)
        {
            if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(m_SelectedPlayerCard.GetCardID()))
            {
                temp = BCommonStringTBL.GetStringG(230318u);
            }
            else
            {
                string tempMoney = string.Empty;
                if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR || m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
                {
                    if (m_nStarCost + m_nAddStarCost > 0)
                    {
                        tempMoney +=
                            " " +
                            Utility.BuildMoneyText(m_nStarCost + m_nAddStarCost) +
                            BCommonStringTBL.GetStringG(220414u) + " ";
                    }
                    temp = BCommonStringTBL.GetStringG(230379u);
                }
                else
                {
                    if (m_nStarCost > 0)
                    {
                        tempMoney +=
                            " " +
                            Utility.BuildMoneyText(m_nStarCost) +
                            BCommonStringTBL.GetStringG(220414u) + " ";
                    }
                    temp = BCommonStringTBL.GetStringG(230379u);
                }
                temp = string.Format(temp, tempMoney);
            }
        }
        else
        {
            string tempMoney = string.Empty;
            if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR || m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
            {
                if (m_nStarCost + m_nAddStarCost > 0)
                {
                    tempMoney +=
                        " " +
                        Utility.BuildMoneyText(m_nStarCost + m_nAddStarCost) +
                        BCommonStringTBL.GetStringG(220414u) + " ";
                }
                temp = BCommonStringTBL.GetStringG(230379u);
            }
            else
            {
                if (m_nStarCost > 0)
                {
                    tempMoney +=
                        " " +
                        Utility.BuildMoneyText(m_nStarCost) +
                        BCommonStringTBL.GetStringG(220414u) + " ";
                }
                temp = BCommonStringTBL.GetStringG(230379u);
            }
            temp = string.Format(temp, tempMoney);
        }

        GameUI.ActiveOKCancelPopup(true, "", temp, this, "Button_Upgrade_Star_Ok");
    }

    /// <summary>
    /// Validates and sends a star upgrade (IsStar 1). Processing-flag handling and request layout
    /// match Button_Upgrade_Gold_Ok.
    /// </summary>
    public void Button_Upgrade_Star_Ok()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        GameUI.ActiveOKCancelPopup(false, "", "", null, "");

        if (m_bUpgradeProcessing == true)
        {
            return;
        }

        m_bUpgradeProcessing = true;

        if (m_SelectedPlayerCard == null && m_eUpgradeType == UPGRADE_TYPE.eUT_DEFAULT)
        {
            GameUI.ActiveOKPopup(true, 230356u, null);
            m_bUpgradeProcessing = false;
            return;
        }

        int nCash = 0;
        nCash = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash;

        int needCash = 0;
        // Only star mode adds m_nAddStarCost to the needed cash; item and card modes need
        // m_nStarCost alone. Example: costs of 40 and 20 need 60 cash in star mode and 40
        // otherwise.
        if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR)
        {
            needCash = m_nStarCost + m_nAddStarCost;
        }
        else
        {
            needCash = m_nStarCost;
        }

        if (nCash < needCash)
        {
            GameUI.ActiveOKCancelPopup(true, 220968u, this, "CashChargePopup");
            m_bUpgradeProcessing = false;
            return;
        }

        m_UpgradeButtonType = UPGRADE_CARD_BUTTON_TYPE.eUCBT_STAR;
        if (m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR)
        {
            _REQ_TEAMCARD_MIXUP((byte)m_UpgradePlayerCard.GetCardType(), (int)m_UpgradePlayerCard.GetUniqueID(), (int)m_UpgradePlayerCard.GetCardID(),
                (byte)m_UpgradePlayerCard.GetCardType(), -1, -1, 1);
        }
        else if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
        {
            BItemTBL pTBL = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
            uint n_ItemCount = 0;
            LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(m_UpgradeItemSelect.EffectCategory, pTBL, m_UpgradeItemSelect.UID, out n_ItemCount);
            _REQ_TEAMCARD_MIXUP((byte)m_UpgradePlayerCard.GetCardType(), (int)m_UpgradePlayerCard.GetUniqueID(), (int)m_UpgradePlayerCard.GetCardID(),
                (byte)m_UpgradePlayerCard.GetCardType(), -2, (int)n_ItemCount, 1);
        }
        else
        {
            _REQ_TEAMCARD_MIXUP((byte)m_UpgradePlayerCard.GetCardType(), (int)m_UpgradePlayerCard.GetUniqueID(), (int)m_UpgradePlayerCard.GetCardID(),
                (byte)m_SelectedPlayerCard.GetCardType(), (int)m_SelectedPlayerCard.GetUniqueID(), (int)m_SelectedPlayerCard.GetCardID(), 1);
        }
    }

    /// <summary>
    /// Clears any earlier item choice before filling the popup, so a popup closed without
    /// confirming leaves no item selected.
    /// </summary>
    public void Button_OnUseUpgradeItemPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

        m_UpgradeItemSelect = null;
        InitUpgradeItemPopup();
    }

    /// <summary>
    /// Accepts the item chosen in the popup and enters item mode. Slot toggles are scanned in order
    /// and the last one switched on wins; with none on, the popup just closes. An item that does
    /// not match the upgrade card's kind, or is not owned, shows a message and keeps the popup
    /// open. Only the not-owned case clears the choice.
    /// </summary>
    public void Button_UseUpgradeItemPopup_OK()
    {
        /* 사용할 아이템 선택되었는지 검사한다!*/
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        for (int i = 0; i < Upgrade_Material_Item.Length; i++)
        {
            Transform trTemp = Upgrade_Material_Item[i].transform.FindChild("BG");
            if (null != trTemp)
            {
                if (trTemp.GetComponent<UIToggle>().value == true)
                {
                    // Slot i maps straight to m_UpgradeItemInfo[i], so the six UI slots and the
                    // six info entries must stay in the same order.
                    m_UpgradeItemSelect = m_UpgradeItemInfo[i];
                }
            }
        }

        /* 선택된 아이템이 없으면 퇴장..*/
        if (m_UpgradeItemSelect == null)
        {
            Upgrade_UsePotinItemPopup.SetActive(false);
            return;
        }

        /*선택된 아이템이 강화기능 되는 아이템인지 검사!!*/
        if (m_nUpgradeAbleItemUID[0] != m_UpgradeItemSelect.UID && m_nUpgradeAbleItemUID[1] != m_UpgradeItemSelect.UID)
        {
            GameUI.ActiveOKPopup(true, 230360u, null);
            return;
        }

        int n_HaveItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCount(m_UpgradeItemSelect.UID);
        if (n_HaveItemCount <= 0)
        {
            GameUI.ActiveOKPopup(true, 230355u, null);
            m_UpgradeItemSelect = null;
            return;
        }

        // Set before SetGoldUpgradeButtonInfo, which sets it again and reads m_UpgradeItemSelect
        // for the material caption.
        m_eUpgradeType = UPGRADE_TYPE.eUT_USEITEM;

        Upgrade_UsePotinItemPopup.SetActive(false);
        SetGoldUpgradeButtonInfo(UPGRADE_TYPE.eUT_USEITEM);
        SetUpgradeState(1);
    }

    public void UseUpgradeItemPopup_OK()
    {
    }

    public void Button_CloseUseUpgradeItemPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        Upgrade_UsePotinItemPopup.SetActive(false);
    }

    /// <summary>
    /// Closes the item popup only if it is open, and reports whether it did, so the caller can tell
    /// whether this call handled the close.
    /// </summary>
    public bool CloseUseUpgradeItemPopup()
    {
        if (Upgrade_UsePotinItemPopup.activeSelf)
        {
            Upgrade_UsePotinItemPopup.SetActive(false);
            return true;
        }

        return false;
    }

    public void CashChargePopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

        GameUI.ActiveOKCancelPopup(false, "", "", null, "");

        GlobalData.GetLevelManager().OnStarChargePopup(true);
    }

    /// <summary>
    /// Writes the R_TEAMCARD_MIXUP packet: the upgrade card's type, UID and card ID, then the
    /// material's type, UID and card ID, the gold-or-star flag and the current failure gauge. Card
    /// types are sent one lower, so a type of 1 goes out as 0; ANS_TEAMCARD_MIXUP adds 1 back.
    /// After SerializeEnd the packet lock is set. If the manager is already locked, the call
    /// returns without writing.
    /// </summary>
    private void _REQ_TEAMCARD_MIXUP(byte t1, int c1, int p1, byte t2, int c2, int p2, byte IsStar)
    {
        GameUI.ActiveLoadingUI(true, "");

        if (NETMANAGER.GetPacketLock() == true)
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        // The field order here must match what the server reads. The answer handler reads the same
        // six fields back in the same order.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_MIXUP);
        {
            t1--;   // 넷에서는 0 Base로 처리하고 있음 
            NETMANAGER.Write.Serialize(t1);
            NETMANAGER.Write.Serialize(c1);
            NETMANAGER.Write.Serialize(p1);
            t2--;   // 넷에서는 0 Base로 처리하고 있음 
            NETMANAGER.Write.Serialize(t2);
            NETMANAGER.Write.Serialize(c2);
            NETMANAGER.Write.Serialize(p2);
            NETMANAGER.Write.Serialize(IsStar);
            NETMANAGER.Write.Serialize(m_btNowFailGauge);
        }
        NETMANAGER.Write.SerializeEnd();
        NETMANAGER.SetPacketLock();
    }
    // 강화 결과 패킷
    // send : type1, chrUid1(개인UID), pCard1(UID) 
    // send : type2 chrUid2(개인UID), pCard2(UID) 별 포인트 사용 여부(0 : 골드인벤, 1 : 별인벤)
    public void ANS_TEAMCARD_MIXUP() // TEAMCARD_MIXUP_ANS
    {
        // Clears the loading UI and the processing flag first, so both are released for every
        // return code.
        GameUI.ActiveLoadingUI(false, "");
        m_bUpgradeProcessing = false;


        // Reads are sequential, so every field is read in packet order to reach the ones after it,
        // including fields this handler never uses. Card types come back zero-based and get 1
        // added, matching the decrement in _REQ_TEAMCARD_MIXUP.
        byte t1 = NETMANAGER.Read.ReadByte(); t1++;
        int c1 = NETMANAGER.Read.ReadInt32();
        int p1 = NETMANAGER.Read.ReadInt32();
        byte t2 = NETMANAGER.Read.ReadByte(); t2++;
        int c2 = NETMANAGER.Read.ReadInt32();
        int p2 = NETMANAGER.Read.ReadInt32();
        byte lStarPointIdx = NETMANAGER.Read.ReadByte();
        byte nFailGauge = NETMANAGER.Read.ReadByte(); // 현재 실패치

        // The return code and the success byte follow the two card blocks; a success byte of 1
        // means the card was upgraded.
        byte btReturn = NETMANAGER.Read.ReadByte();
        byte btIsCardUpgradeSuccess = NETMANAGER.Read.ReadByte();
        m_bIsCardUpgradeSuccess = (btIsCardUpgradeSuccess == 1) ? true : false;

        /*마스터에 들어가야하는것*/
        byte pType = NETMANAGER.Read.ReadByte();	// PlayerCardType
        int nNewCardUID = NETMANAGER.Read.ReadInt32();	// 새로운 카드 UID
        int pCard = NETMANAGER.Read.ReadInt32();	// 카드ID
        byte btPosition = NETMANAGER.Read.ReadByte();	// 포지션번호
        byte Rank = NETMANAGER.Read.ReadByte();	// 랭크
        byte enchant = NETMANAGER.Read.ReadByte();	// 강화상태
        byte skillCount = NETMANAGER.Read.ReadByte();	// 활성화된 스킬

        // Eleven skill-slot bytes follow, each widened to int for CreateCard.
        int[] nSkillSlotItemID = new int[11];	// 스킬UID
        for (int i = 0; i < 11; i++)
        {
            nSkillSlotItemID[i] = NETMANAGER.Read.ReadByte();	// 어느스킬 슬롯에 활성화가 되는지 정보
        }

        // The answer carries the new point and cash totals. They are stored only when btReturn is
        // 0.
        int nPoint = NETMANAGER.Read.ReadInt32();	// 보유 포인트
        int nCash = NETMANAGER.Read.ReadInt32();	// 보유 캐쉬
        byte nFailCount = NETMANAGER.Read.ReadByte(); // 현재 실패한 횟수 
        byte btExchangeType = NETMANAGER.Read.ReadByte();
        Debug.Log("btReturn : " + btReturn + " nNewCardUID : " + nNewCardUID);

        // Return code 0 means the request was processed, whether the upgrade succeeded or failed.
        // The other codes handled below only show messages.
        if (btReturn == 0)
        {

            // 강화패킷에 돈 정보가 들어 있으므로 저장해둔다.. 
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;

            // Redraws the gauge from the answer, which also updates m_btNowFailGauge for the next
            // request. This runs before m_UpgradePlayerCard is replaced below, so the fail-point
            // previews use the kind of the card as it was before the result.
            InitPointInfo(nFailCount, nFailGauge);
            GlobalUIManager.Instance.RefreshPointAndCash();


            PlayerCard newCard = null;
            BPlayerCardTBL pCardTable = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);

            // UI 인스턴스 만들자.
            GameObject uiRoot = GameObject.Find("UI Root");
            // The effect prefab is instantiated once under the UI Root, and its close button is
            // wired to Button_CloseEnchantEffect by name. Later answers only reactivate it.
            if (null == m_Eff_B_Card_LevelUp_All)
            {
                m_Eff_B_Card_LevelUp_All = Instantiate(Eff_B_Card_LevelUp_All) as GameObject;
                Transform trTemp = m_Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_CloseButton");
                EventDelegate evd = new EventDelegate(this, "Button_CloseEnchantEffect");
                EventDelegate.Add(trTemp.GetComponent<UIButton>().onClick, evd);

                m_Eff_B_Card_LevelUp_All.transform.parent = uiRoot.transform;
                m_Eff_B_Card_LevelUp_All.transform.localPosition = uiRoot.transform.localPosition;
                m_Eff_B_Card_LevelUp_All.transform.localScale = Vector3.one;
            }
            else
            {
                m_Eff_B_Card_LevelUp_All.SetActive(true);
            }

            // The glow child is looked up once by path and is tinted by card kind in both outcome
            // branches.
            if (m_Eff_B_CardTraining_BackGlow02 == null)
            {
                m_Eff_B_CardTraining_BackGlow02 = m_Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_Card_LevelUp_001/Eff_B_Card_LevelUP_Back/Eff_B_CardTraining_BackGlow02").gameObject;
            }

            m_Manager.PlayMovieTexture();

            // On success the server has made a new card. The old upgrade card's records, skills,
            // batting order and position are copied first, because ClearCardotoUID removes that
            // card before CreateCard builds the new one.
            if (btIsCardUpgradeSuccess == 1) // 강화 성공
            {

                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);

                // 정보 저장
                BPlayerCard bPlayerCardtemp = null;
                uint confPlayerUID = 0;
                // The new card ID is looked up in the card table to get the player UID passed to
                // CreateCard; if it is not found, 0 is passed.
                if (pCardTable.FindFromTBL((uint)pCard, out bPlayerCardtemp) == true)
                {
                    confPlayerUID = (uint)bPlayerCardtemp.m_PlayerUID;
                }

                // 나중에 추가되는 카드의 소속 팀을 후 처리를 위해 값 셋팅
                uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;

                // Type1 카드 정보 처리 
                int CardOrigIdx;
                PlayerCard pCard1 = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)(int)t1, (uint)c1, out CardOrigIdx);
                PlayerRecord record = new PlayerRecord();
                PlayerRecord monthRecord = new PlayerRecord();
                // Records are copied into fresh PlayerRecord objects so they survive the clearing
                // of the old card.
                record.Copy(pCard1.GetTotalRecord());
                monthRecord.Copy(pCard1.GetMonthRecord());
                // CreateCard receives one less than the old card's batting order, stored in a
                // byte.
                byte battingOrder = (byte)(pCard1.GetBattingOrder() - 1);
                byte battingPosition = (byte)pCard1.GetDefensePosition();

                int[] orgSkill = new int[4];
                for (int i = 0; i < 4; ++i)
                {
                    orgSkill[i] = 0;
                }
                for (int i = 0; i < 4; ++i)
                {
                    orgSkill[i] = pCard1.GetSkillManager().GetSkillID(i);
                }

                // 카드 정보 저장 후 처리
                if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer((uint)c1))
                {
                    // Types 1 and 3 update the batter key-player UID, and every other type updates
                    // the pitcher one, so the key player follows the card to its new UID.
                    if (t1 == 1 || t1 == 3) // 타자
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = nNewCardUID;
                    }
                    else
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Pitcher = nNewCardUID;
                    }
                }

                LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)t1, c1);

                // 만약에 선택된 카드가 있으면 카드 처리
                if (m_eUpgradeType == UPGRADE_TYPE.eUT_DEFAULT)
                {
                    // Card material: the card sent as t2/c2 is removed from the card manager. Star
                    // material removes nothing in either branch.
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)t2, c2);
                }
                else if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
                {
                    Boolean btemp = false;
                    // Item material: one unit is taken off the item whose ID the answer returned
                    // in p2.
                    LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)p2, 1, out btemp);
                }
                newCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(pType, nNewCardUID, pCard, battingOrder, battingPosition, enchant, btPosition, (byte)0, 0, Rank, confPlayerUID, teamUID, nSkillSlotItemID, skillCount, btExchangeType);
                // Kept for the team-deck check in Button_CloseEnchantEffect. It also becomes the
                // new upgrade target, so later prices and gauges use the new card.
                m_TeamDeckPopup_PlayerCard = newCard;
                m_UpgradePlayerCard = newCard;

                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                baseInfo.initialize(newCard.GetCardID(), true);
                m_Eff_B_CardTraining_BackGlow02.GetComponent<UISprite>().color = Utility.GetPlayerCardKindColor((int)baseInfo.GetKind());

                // Only the first skillCount slots get the copied skills, in their original slot
                // order. The log line shows the old and new skill for each slot.
                for (int i = 0; i < skillCount; ++i)
                {
                    newCard.GetSkillManager().InitSkill(i, orgSkill[i]);
                    Debug.Log(string.Format("ANS_TEAMCARD_MIXUP SKILL : Org (Slot({0}), SKILL({1}), New (Slot({2}), SKILL({3})", i, orgSkill[i], i, newCard.GetSkillManager().GetSkillID(i)));
                }
                newCard.GetTotalRecord().Copy(record);
                newCard.GetMonthRecord().Copy(monthRecord);

                // The lineup views are refreshed after the card swap.
                m_Manager.ToggleButton_Lineup();
                m_Manager.SetupPitcherLineup();
                m_Manager.SetupBatterLineup();

                // 이펙팅 변경카드 셋팅
                GameObject textCard = m_Eff_B_Card_LevelUp_All.transform.FindChild("PlayerCard_Front").gameObject;
                PlayerCardDisplay2015.DisplayPlayerCard_Large(textCard, newCard, -1, -1);

                // The success and fail overlays are looked up once, then toggled so exactly one of
                // them shows.
                if (null == m_Eff_B_Card_LevelUp_All_Fail)
                {
                    m_Eff_B_Card_LevelUp_All_Fail = m_Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_Card_LevelUP_002/Eff_B_Card_LevelUp_Fail").gameObject;
                }
                if (null == m_Eff_B_Card_LevelUp_All_Success)
                {
                    m_Eff_B_Card_LevelUp_All_Success = m_Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_Card_LevelUP_002/Eff_B_Card_LevelUp_Success").gameObject;
                }
                m_Eff_B_Card_LevelUp_All_Fail.SetActive(false);
                m_Eff_B_Card_LevelUp_All_Success.SetActive(true);
            }
            else // 강화 실패
            {
                // On failure the upgrade card stays, but the material is consumed the same way as
                // on success. The card is then fetched again by the type and UID from the answer
                // to refresh m_UpgradePlayerCard.
                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);

                // 만약에 선택된 카드가 있으면 카드 처리
                if (m_eUpgradeType == UPGRADE_TYPE.eUT_DEFAULT)
                {
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)t2, c2);
                }
                else if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM)
                {
                    Boolean btemp = false;
                    LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)p2, 1, out btemp);
                }

                // 정보 저장 
                int nUpgradeCardIdx;
                m_UpgradePlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)(int)t1, (uint)c1, out nUpgradeCardIdx);

                // 이펙팅 변경카드 셋팅
                GameObject textCard = m_Eff_B_Card_LevelUp_All.transform.FindChild("PlayerCard_Front").gameObject;
                PlayerCardDisplay2015.DisplayPlayerCard_Large(textCard, m_UpgradePlayerCard, -1, -1);


                // 강화에 실패한 선수 정보 앰블럼 효과
                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                baseInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);
                m_Eff_B_CardTraining_BackGlow02.GetComponent<UISprite>().color = Utility.GetPlayerCardKindColor((int)baseInfo.GetKind());

                if (null == m_Eff_B_Card_LevelUp_All_Success)
                {
                    m_Eff_B_Card_LevelUp_All_Success = m_Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_Card_LevelUP_002/Eff_B_Card_LevelUp_Success").gameObject;
                }
                if (null == m_Eff_B_Card_LevelUp_All_Fail)
                {
                    m_Eff_B_Card_LevelUp_All_Fail = m_Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_Card_LevelUP_002/Eff_B_Card_LevelUp_Fail").gameObject;
                }
                m_Eff_B_Card_LevelUp_All_Success.SetActive(false);
                m_Eff_B_Card_LevelUp_All_Fail.SetActive(true);
            }


            // If the material UID in p2 belongs to a promotion character, that character is also
            // removed from the promotion manager.
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(false, (uint)p2, true) != null)
            {
                // 프로모션 정보 플레이어 삭제 
                GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.DeleteCharacter((uint)p2);
            }

            // Star and item modes fall back to card mode; card mode resets the panel and clears
            // the selected material. The list is then rebuilt from the card manager's current
            // contents.
            if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM || m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR)
            {
                CancelMaterialItemStar();
            }
            else
            {
                SetUpgradeState(0);
                SelectMaterialCard(null);
            }

            // 인벤 카드 리스트 다시 정렬하기 
            InvenSort(LIST_MASKING.eLM_NO_STARTING_MASTER_CARD, LIST_SORTING.eLS_STARTING);
        }
        else if (btReturn == 5)	// 무조건 실패
        {
            // Code 5 only shows message 220314; no card, item or money data changes.
            GameUI.ActiveOKPopup(true, 220314u, null);
        }
        else if (btReturn == 1)	// 돈부족
        {
            // Code 1 reopens the charge popup for the currency the last confirm used; any other
            // button type does nothing. Code 7 shows an item message, and unlisted codes only
            // clear the loading UI.
            switch (m_UpgradeButtonType)
            {
                case UPGRADE_CARD_BUTTON_TYPE.eUCBT_GOLD:
                    GameUI.ActiveOKCancelPopup(true, 220967u, this, "GoldChargePopup");
                    break;
                case UPGRADE_CARD_BUTTON_TYPE.eUCBT_STAR:
                    GameUI.ActiveOKCancelPopup(true, 220968u, this, "CashChargePopup");
                    break;
                default:
                    break;
            }
        }
        else if (btReturn == 7) // 아이템없음
        {
            GameUI.ActiveOKPopup(true, 220532u, null);
        }
    }

    // 강화 게이지 정보 요청 
    private void REQ_TEAMCARD_MIXUP_GAUGE(byte btCardType, int nUniqueID)
    {
        // Asks for one card's failure count and gauge. The type is sent one lower, as in
        // _REQ_TEAMCARD_MIXUP, and a locked packet manager makes it return without sending.
        GameUI.ActiveLoadingUI(true, "");

        if (NETMANAGER.GetPacketLock() == true)
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }
        btCardType--;
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_MIXUP_GAUGE);
        NETMANAGER.Write.Serialize(btCardType);
        NETMANAGER.Write.Serialize(nUniqueID);
        NETMANAGER.Write.SerializeEnd();
        NETMANAGER.SetPacketLock();
    }

    // send : type1, chrUid1(개인UID), pCard1(UID) 
    // recv : btFailedCount , btGauge(실패로 인해 증가한 게이지 값(0~100) )
    public void ANS_TEAMCARD_MIXUP_GAUGE()
    {
        // Reads the two bytes in order and passes them to InitPointInfo, which clamps and stores
        // the gauge.
        GameUI.ActiveLoadingUI(false, "");
        Byte btFailCount = NETMANAGER.Read.ReadByte();
        Byte btGauge = NETMANAGER.Read.ReadByte();
        Debug.Log("btFailedCount : " + btFailCount + " btGauge : " + btGauge);

        InitPointInfo(btFailCount, btGauge);
    }

    /// <summary>
    /// Shows the failure count and gauge, and previews the gauge after one more failed gold or star
    /// attempt. Example: a gauge of 85 with fail points of 20 (gold) and 10 (star) gives bars at
    /// 1.0 (85 + 20, capped at 100) and 0.95, with labels 20 and 10. A gauge above 100 is clamped
    /// first, so 120 is shown and stored as 100.
    /// </summary>
    private void InitPointInfo(byte btFailedCount, byte btGauge)
    {
        if (btGauge > 100)
            btGauge = 100;

        BRuleMixUpTBL pMixTBL = (BRuleMixUpTBL)GlobalData.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL);
        // 선수카드 정보 가져오기 
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);

        Upgrade_Label_Point_TryCount.text = string.Format("{0}회", btFailedCount);
        Upgrade_Label_Point_Cur.text = btGauge.ToString();
        m_btNowFailGauge = btGauge;

        // 강화게이지가 100%면 실패보상 숨기기 
        if (btGauge >= 100)
        {
            // At 100 the preview thumbs are scaled to zero, since no further gain can show. Below
            // 100 they are restored to full scale.
            Upgrade_Sprite_Max.SetActive(true);
            Transform trTemp = null;
            if (null != (trTemp = Upgrade_Progress_Point_Gold.transform.FindChild("Thumb")))
            {
                trTemp.transform.localScale = Vector3.zero;
            }
            if (null != (trTemp = Upgrade_Progress_Point_Star.transform.FindChild("Thumb")))
            {
                trTemp.transform.localScale = Vector3.zero;
            }
        }
        else
        {
            Upgrade_Sprite_Max.SetActive(false);
            Transform trTemp = null;
            if (null != (trTemp = Upgrade_Progress_Point_Gold.transform.FindChild("Thumb")))
            {
                trTemp.transform.localScale = Vector3.one;
            }
            if (null != (trTemp = Upgrade_Progress_Point_Star.transform.FindChild("Thumb")))
            {
                trTemp.transform.localScale = Vector3.one;
            }
        }


        // Progress bars take values from 0 to 1, so the 0-to-100 gauge is divided by 100.
        Upgrade_Progress_Point_Cur.value = ((float)btGauge / 100);
        int nFailPoint_Gold = pMixTBL.GetFailPoint_Gold((PLAYERCARD_KIND)baseInfo.GetKind());    // 일반 승급시에 실패 게이지 획득량
        float fGauge_Gold = 0;

        if (btGauge + nFailPoint_Gold > 100)
        {
            fGauge_Gold = 100;
        }
        else
        {
            fGauge_Gold = btGauge + nFailPoint_Gold;
        }
        Upgrade_Progress_Point_Gold.value = (fGauge_Gold / 100);
        Upgrade_Label_Point_Gold.text = nFailPoint_Gold.ToString();
        int nFailPoint_Star = pMixTBL.GetFailPoint_Star((PLAYERCARD_KIND)baseInfo.GetKind());        // 별승급시 1개의 별 아이템의 사용당 실패 게이지 획득량
        float fGauge_Star = 0;
        if (btGauge + nFailPoint_Star > 100)
        {
            fGauge_Star = 100;
        }
        else
        {
            fGauge_Star = btGauge + nFailPoint_Star;
        }
        Upgrade_Progress_Point_Star.value = (fGauge_Star / 100);
        Upgrade_Label_Point_Star.text = nFailPoint_Star.ToString();
    }
    //////////////////////////////////////////////////////////////////////////////////
    // 인벤 리스트
    //////////////////////////////////////////////////////////////////////////////////
    public void ClearInventory()
    {
        // Destroys the grid rows and drops their entries. m_InvenList must be emptied together
        // with the rows, so ClickInvenList never matches a destroyed row.
        Utility.ClearGridList(Upgrade_Grid);
        m_InvenList.Clear();
    }

    /// <summary>
    /// Refreshes only the parallel slot-type and original-index arrays. The card array it also
    /// returns is not kept, because cards are fetched again by slot and index.
    /// </summary>
    private void SetupInventory()
    {
        // 소스 카드 배열 얻기
        PlayerCard[] pSourceInvenCardArray = null;

        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenCardList_SortByUUID(out pSourceInvenCardArray, out m_InvenSortSlotType, out m_InvenSortOrigIdx);
    }

    // InvenCount 라벨 텍스트 설정
    private void SetListInvenText()
    {
        // The divisor is the total inventory capacity, batter plus pitcher slots; for example, 12
        // listed cards and 20 + 20 slots read 12/40. The numerator counts listed rows only, so
        // filtered-out cards are not included.
        int CardInvenCount = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetBatterInvenSlotCount() + LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
        Upgrade_InvenCount.text = string.Format("{0}/{1}", m_InvenList.Count, CardInvenCount);

        // 현재 보유한 카드가 없으면 팝업을 띄워준다.
        if (m_InvenList.Count == 0)
        {
            Upgrade_EmptyGroup.SetActive(true);
        }
        else
        {
            Upgrade_EmptyGroup.SetActive(false);
        }
    }

    /// <summary>
    /// Creates one row per compacted entry, skipping key-player cards and the card being upgraded.
    /// Each row is named Item_ followed by its index into the sorted arrays, and the grid is told
    /// to reposition after each add.
    /// </summary>
    private void AddInvenList()
    {
        for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
        {
            // The -1 entries are the unused tail left by SetInvenListMask.
            if (m_InvenAfterSortMaskIdx[i] != -1)
            {
                PlayerCard pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]], m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]]);

                // 키 플레이어 카드는 리스트에 추가하지 않음
                if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pCard.GetUniqueID()))
                {
                    continue;
                }

                // 업그레이드 대상 카드는 리스트에 추가하지 않음
                if (m_UpgradePlayerCard.GetUniqueID() == pCard.GetUniqueID())
                {
                    continue;
                }

                GameObject uiPList = Instantiate(InvenListElement) as GameObject;
                uiPList.GetComponent<TeamManagementListUI>().Init(m_Manager, pCard);
                uiPList.transform.position = Vector3.zero;
                uiPList.name = "Item_" + m_InvenAfterSortMaskIdx[i].ToString();
                uiPList.GetComponent<UIToggle>().optionCanBeNone = true;

                InvenDragList invenDrag = new InvenDragList();
                invenDrag.m_ListGroup = uiPList;
                invenDrag.m_pCard = pCard;
                // m_nInvenSlot holds the index into the sorted arrays, not a slot number.
                invenDrag.m_nInvenSlot = m_InvenAfterSortMaskIdx[i];
                invenDrag.m_ListGroupChild = uiPList.transform.FindChild("InvenListElement_Group").gameObject;
                m_InvenList.Add(invenDrag);

                // The row is moved onto the grid, parented to it and given unit scale; the grid's
                // reposition then places it.
                uiPList.transform.position = Upgrade_Grid.transform.position;
                uiPList.transform.parent = Upgrade_Grid.transform;
                uiPList.transform.localScale = Vector3.one;

                Upgrade_Grid.repositionNow = true;
            }
        }
    }

    // masking하지 않은 리스트를 살펴보고 masking 리스트 작성
    private void SetInvenListMask(LIST_MASKING Mask, LIST_SORTING Sort = LIST_SORTING.eLS_DEFAULT, bool bInit = false)
    {
        // Builds m_InvenAfterSortMaskIdx in two steps: filter by Mask, then reorder by Sort. The
        // three handled masks share one rule and differ only in slot type: both inventory types,
        // batter only, or pitcher only. Any other mask leaves the previous array in place and
        // nCount at 0. nCount counts eligible entries and is the length the starting sort works
        // on.
        int nCount = 0;
        m_CurListMask = Mask;
        m_CurListSort = Sort;

        switch (Mask)
        {
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD:
                {
                    // Each position is set to -1 before an eligible index may be written at the
                    // lower position nCount, so eligible indices pack at the front. Example: with
                    // five positions of which 1 and 3 qualify, the array ends as [1, 3, -1, -1,
                    // -1].
                    m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                    for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;

                        if (m_InvenSortOrigIdx[i] != -1)
                        {
                            PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                            // Empty positions and cards with UID 0 are skipped.
                            if (null == pInvenPlayerCard || pInvenPlayerCard.GetUniqueID() == 0)
                            {
                                continue;
                            }

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                                baseInfo.initialize(pInvenPlayerCard.GetCardID(), true);

                                // A card qualifies when it is at its maximum enchant and its base
                                // info allows it as a material, with the key-player flag passed
                                // into that check. Failing that, a promotion card qualifies when
                                // its kind is not 1 and not below the upgrade card's kind.
                                bool bMaxEnchant = (pInvenPlayerCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant()) ? true : false;

                                if (bMaxEnchant && baseInfo.IsAbleUpgradeMaterialCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pInvenPlayerCard.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                                // 프로모션 카드인지 체크!!!
                                else if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(pInvenPlayerCard.GetCardID()))
                                {
                                    BPlayerCardBaseInfo otherInfo = new BPlayerCardBaseInfo();
                                    otherInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);
                                    // Example: against a kind 3 upgrade card, promotion cards of
                                    // kind 3, 4 or 5 qualify, kind 2 does not, and kind 1 never
                                    // does.
                                    if (baseInfo.GetKind() != 1 && baseInfo.GetKind() >= otherInfo.GetKind())
                                    {
                                        m_InvenAfterSortMaskIdx[nCount] = i;
                                        nCount++;
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_BATTER:
                {
                    m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                    for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;

                        if (m_InvenSortOrigIdx[i] != -1)
                        {
                            PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                            if (null == pInvenPlayerCard || pInvenPlayerCard.GetUniqueID() == 0)
                            {
                                continue;
                            }

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
                            {
                                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                                baseInfo.initialize(pInvenPlayerCard.GetCardID(), true);

                                bool bMaxEnchant = (pInvenPlayerCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant()) ? true : false;
                                if (bMaxEnchant && baseInfo.IsAbleUpgradeMaterialCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pInvenPlayerCard.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                                // 프로모션 카드인지 체크!!!
                                else if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(pInvenPlayerCard.GetCardID()))
                                {
                                    BPlayerCardBaseInfo otherInfo = new BPlayerCardBaseInfo();
                                    otherInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);
                                    if (baseInfo.GetKind() != 1 && baseInfo.GetKind() >= otherInfo.GetKind())
                                    {
                                        m_InvenAfterSortMaskIdx[nCount] = i;
                                        nCount++;
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_PITCHER:
                {
                    m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];

                    for (int i = 0; i < m_InvenSortOrigIdx.Length; i++)
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;

                        if (m_InvenSortOrigIdx[i] != -1)
                        {
                            PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                            if (null == pInvenPlayerCard || pInvenPlayerCard.GetUniqueID() == 0)
                            {
                                continue;
                            }

                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                                baseInfo.initialize(pInvenPlayerCard.GetCardID(), true);

                                bool bMaxEnchant = (pInvenPlayerCard.GetCurrentEnchant() == baseInfo.GetMaxEnchant()) ? true : false;
                                if (bMaxEnchant && baseInfo.IsAbleUpgradeMaterialCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pInvenPlayerCard.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[nCount] = i;
                                    nCount++;
                                }
                                // 프로모션 카드인지 체크!!!
                                else if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(pInvenPlayerCard.GetCardID()))
                                {
                                    BPlayerCardBaseInfo otherInfo = new BPlayerCardBaseInfo();
                                    otherInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);
                                    if (baseInfo.GetKind() != 1 && baseInfo.GetKind() >= otherInfo.GetKind())
                                    {
                                        m_InvenAfterSortMaskIdx[nCount] = i;
                                        nCount++;
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
            default: break;
        }

        // The sort step rewrites the same array in place. eLS_DEFAULT and any other value keep the
        // filter order.
        switch (Sort)
        {
            case LIST_SORTING.eLS_KIND:
                // Kind sort: eligible entries are gathered with their base info, sorted by
                // PlayerKindCompare (highest kind first) and written back, with -1 after the last
                // one. List.Sort is not stable, so cards of equal kind may come out in any order.
                List<PlayerSortClass> SortList = new List<PlayerSortClass>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    // GetInvenIdx and GetInvenSlotType return -1 and ePCT_NONE for the unused
                    // tail, which is how the tail is skipped here.
                    int k = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE s = GetInvenSlotType(i);
                    if (k != -1)
                    {
                        PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(s, k);
                        if (pInvenPlayerCard != null)
                        {
                            PlayerSortClass sort = new PlayerSortClass();
                            sort.idx = m_InvenAfterSortMaskIdx[i];
                            sort.PlayerBaseInfo.initialize(pInvenPlayerCard.GetCardID(), true);
                            SortList.Add(sort);
                        }
                    }
                }
                SortList.Sort(new PlayerKindCompare());

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    if (i < SortList.Count)
                    {
                        m_InvenAfterSortMaskIdx[i] = SortList[i].idx;
                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }

                break;
            // Team sort: cards of the player's own team go first, in filter order, followed by the
            // rest grouped by team.
            case LIST_SORTING.eLS_TEAM:
                // 소속된 팀인 선수를 먼저 처리
                List<int> TopList = new List<int>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    int k = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE s = GetInvenSlotType(i);

                    if (k != -1)
                    {
                        PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(s, k);
                        if (null == pInvenPlayerCard)
                            continue;

                        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                        baseInfo.initialize(pInvenPlayerCard.GetCardID(), true);

                        if (null == baseInfo)
                            continue;

                        // The player's team UID picks one team number n from 1 to 9. A card
                        // belongs when its team number is n or falls in n*100 to n*100+99; the
                        // last branch matches only 9. Example: a player on team 2 gets cards with
                        // team number 2 or 250 at the top.
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE, false))
                        {
                            if (baseInfo.GetTeamNo() == 1 || baseInfo.GetTeamNo() >= 100 && baseInfo.GetTeamNo() < 200)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_KIA, false))
                        {
                            if (baseInfo.GetTeamNo() == 2 || baseInfo.GetTeamNo() >= 200 && baseInfo.GetTeamNo() < 300)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_DOOSAN, false))
                        {
                            if (baseInfo.GetTeamNo() == 3 || baseInfo.GetTeamNo() >= 300 && baseInfo.GetTeamNo() < 400)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_HANWHA, false))
                        {
                            if (baseInfo.GetTeamNo() == 4 || baseInfo.GetTeamNo() >= 400 && baseInfo.GetTeamNo() < 500)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SK, false))
                        {
                            if (baseInfo.GetTeamNo() == 5 || baseInfo.GetTeamNo() >= 500 && baseInfo.GetTeamNo() < 600)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SAMSUNG, false))
                        {
                            if (baseInfo.GetTeamNo() == 6 || baseInfo.GetTeamNo() >= 600 && baseInfo.GetTeamNo() < 700)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LG, false))
                        {
                            if (baseInfo.GetTeamNo() == 7 || baseInfo.GetTeamNo() >= 700 && baseInfo.GetTeamNo() < 800)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NEXEN, false))
                        {
                            if (baseInfo.GetTeamNo() == 8 || baseInfo.GetTeamNo() >= 800 && baseInfo.GetTeamNo() < 900)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NC, false))
                        {
                            if (baseInfo.GetTeamNo() == 9)
                            {
                                TopList.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                    }
                }


                // 나머지 리스트를 정렬
                List<PlayerSortClass> AllTeamSortList = new List<PlayerSortClass>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    // Entries already in TopList are left out here, so no card appears twice.
                    if (m_InvenAfterSortMaskIdx[i] == -1 || TopList.Contains(m_InvenAfterSortMaskIdx[i]))
                    {
                        continue;
                    }
                    else
                    {
                        int k = GetInvenIdx(i);
                        PLAYERCARD_SLOT_TYPE s = GetInvenSlotType(i);
                        if (k != -1)
                        {
                            PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(s, k);
                            if (pInvenPlayerCard != null)
                            {
                                PlayerSortClass sort = new PlayerSortClass();
                                sort.idx = m_InvenAfterSortMaskIdx[i];
                                sort.PlayerBaseInfo.initialize(pInvenPlayerCard.GetCardID(), true);

                                // Team NO를 통해서 팀별 정렬
                                int nTeamGroup = 10;
                                if (sort.PlayerBaseInfo.GetTeamNo() == 1 || sort.PlayerBaseInfo.GetTeamNo() >= 100 && sort.PlayerBaseInfo.GetTeamNo() < 200)
                                {
                                    nTeamGroup = 1;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 2 || sort.PlayerBaseInfo.GetTeamNo() >= 200 && sort.PlayerBaseInfo.GetTeamNo() < 300)
                                {
                                    nTeamGroup = 2;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 3 || sort.PlayerBaseInfo.GetTeamNo() >= 300 && sort.PlayerBaseInfo.GetTeamNo() < 400)
                                {
                                    nTeamGroup = 3;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 4 || sort.PlayerBaseInfo.GetTeamNo() >= 400 && sort.PlayerBaseInfo.GetTeamNo() < 500)
                                {
                                    nTeamGroup = 4;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 5 || sort.PlayerBaseInfo.GetTeamNo() >= 500 && sort.PlayerBaseInfo.GetTeamNo() < 600)
                                {
                                    nTeamGroup = 5;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 6 || sort.PlayerBaseInfo.GetTeamNo() >= 600 && sort.PlayerBaseInfo.GetTeamNo() < 700)
                                {
                                    nTeamGroup = 6;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 7 || sort.PlayerBaseInfo.GetTeamNo() >= 700 && sort.PlayerBaseInfo.GetTeamNo() < 800)
                                {
                                    nTeamGroup = 7;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 8 || sort.PlayerBaseInfo.GetTeamNo() >= 800 && sort.PlayerBaseInfo.GetTeamNo() < 900)
                                {
                                    nTeamGroup = 8;
                                }
                                else if (sort.PlayerBaseInfo.GetTeamNo() == 9)
                                {
                                    nTeamGroup = 9;
                                }

                                sort.teamGroup = nTeamGroup;

                                AllTeamSortList.Add(sort);
                            }
                        }
                    }
                }
                // PlayerTeamCompare orders by ascending teamGroup; like the kind sort, it is not
                // stable within a group.
                AllTeamSortList.Sort(new PlayerTeamCompare());

                // 합치기
                for (int i = 0; i < TopList.Count; i++)
                {
                    // TopList fills the front, the sorted remainder follows, and every position
                    // after that is set to -1.
                    m_InvenAfterSortMaskIdx[i] = TopList[i];
                }

                for (int i = TopList.Count; i < m_InvenAfterSortMaskIdx.Length; i++)
                {
                    if (i - TopList.Count < AllTeamSortList.Count)
                    {
                        m_InvenAfterSortMaskIdx[i] = AllTeamSortList[i - TopList.Count].idx;
                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }

                break;
            // Starting sort over the first nCount entries. A first pass collects entries whose
            // slot is an equipped batter or pitcher slot, a second pass appends inventory-slot
            // entries, and the result is copied back over the first nCount positions.
            case LIST_SORTING.eLS_STARTING:
                {
                    int idx = 0;
                    int[] temp = new int[m_InvenAfterSortMaskIdx.Length];
                    for (int i = 0; i < nCount; i++)
                    {
                        int k = GetInvenIdx(i);
                        PLAYERCARD_SLOT_TYPE s = GetInvenSlotType(i);
                        if (k != -1)
                        {
                            PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(s, k);
                            if (pInvenPlayerCard != null && pInvenPlayerCard.GetUniqueID() > 0)
                            {
                                if (s == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER || s == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                                {
                                    temp[idx] = m_InvenAfterSortMaskIdx[i];
                                    idx++;
                                }
                            }
                        }
                    }
                    for (int i = 0; i < nCount; i++)
                    {
                        int k = GetInvenIdx(i);
                        PLAYERCARD_SLOT_TYPE s = GetInvenSlotType(i);
                        if (k != -1)
                        {
                            PlayerCard pInvenPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(s, k);
                            if (pInvenPlayerCard != null && pInvenPlayerCard.GetUniqueID() > 0)
                            {
                                if (s == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || s == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                                {
                                    temp[idx] = m_InvenAfterSortMaskIdx[i];
                                    idx++;
                                }
                            }
                        }
                    }

                    for (int i = 0; i < nCount; i++)
                    {
                        m_InvenAfterSortMaskIdx[i] = temp[i];
                    }
                    break;
                }
            default:
                break;
        }
    }


    /// <summary>
    /// Two-step lookup from a list position to the card's per-slot index: position i gives an index
    /// into the sorted arrays, and that index gives the original slot index. Example: if
    /// m_InvenAfterSortMaskIdx[0] is 3 and m_InvenSortOrigIdx[3] is 7, position 0 maps to slot
    /// index 7. Out-of-range positions and -1 entries give -1.
    /// </summary>
    private int GetInvenIdx(int i)
    {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length) return -1;
        if (m_InvenAfterSortMaskIdx[i] == -1) return -1;

        return m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]];
    }

    /// <summary>
    /// Same lookup as GetInvenIdx but for the slot type, returning ePCT_NONE for out-of-range or
    /// unused positions.
    /// </summary>
    private PLAYERCARD_SLOT_TYPE GetInvenSlotType(int i)
    {
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length) return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        if (m_InvenAfterSortMaskIdx[i] == -1) return PLAYERCARD_SLOT_TYPE.ePCT_NONE;

        return m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]];
    }

    /// <summary>
    /// Compares b to a, so higher kinds sort first: kinds 5, 3, 4 end up as 5, 4, 3.
    /// </summary>
    public class PlayerKindCompare : IComparer<PlayerSortClass>
    {
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            return b.PlayerBaseInfo.GetKind().CompareTo(a.PlayerBaseInfo.GetKind());
        }
    }

    // 소속된 팀이 이미 앞에 배치된 리스트에서 정렬한 리스트로 넘어갈 때 팀번호순으로 정렬할 수 있늕 비교 함수 추가
    public class PlayerTeamCompare : IComparer<PlayerSortClass>
    {
        /// <summary>
        /// Ascending by teamGroup: groups 4, 10, 1 end up as 1, 4, 10.
        /// </summary>
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            return a.teamGroup.CompareTo(b.teamGroup);
        }
    }

    /// <summary>
    /// Full rebuild of the material list. The steps must run in this order, because each one uses
    /// the arrays the previous one filled: clear rows, reload the sorted arrays, filter and sort,
    /// create rows, then update the count label. The scroll view is stopped and reset afterwards.
    /// </summary>
    public void InvenSort(LIST_MASKING mask, LIST_SORTING sorting)
    {
        ClearInventory();
        m_CurListMask = mask;
        SetupInventory();
        SetInvenListMask(m_CurListMask, sorting);
        AddInvenList();
        SetListInvenText();

        Upgrade_ScrollView.StopScrolling();    // 스크롤 잔상 제거
        Upgrade_ScrollView.ResetScrollPosotion(293.0f, 9.0f);
    }

    /// <summary>
    /// Opens the sort popup with all three options off. This works because optionCanBeNone was
    /// enabled on them at initialization.
    /// </summary>
    public void InvenSortButtonClick()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        Upgrade_SortGroup.SetActive(true);
        SortGroup_Starting.value = false;
        SortGroup_Kind.value = false;
        SortGroup_Team.value = false;
    }

    /// <summary>
    /// Checks the toggles in a fixed order (starting, kind, team) and applies the first one that is
    /// on. With none on, the list is left as it is and the popup just closes.
    /// </summary>
    public void InvenSort_OkButton()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (SortGroup_Starting.value == true)
        {
            // 스타팅 순
            InvenSort(LIST_MASKING.eLM_MASTER_CARD, LIST_SORTING.eLS_STARTING);
        }
        else if (SortGroup_Kind.value == true)
        {
            // 등급 순
            InvenSort(LIST_MASKING.eLM_MASTER_CARD, LIST_SORTING.eLS_KIND);
        }
        else if (SortGroup_Team.value == true)
        {
            // 구단 순
            InvenSort(LIST_MASKING.eLM_MASTER_CARD, LIST_SORTING.eLS_TEAM);
        }

        Upgrade_SortGroup.SetActive(false);
    }

    public void InvenSort_CancelButton()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        Upgrade_SortGroup.SetActive(false);
    }

    /// <summary>
    /// Handles a row toggle. On select, the row's card is checked against the upgrade card's kind.
    /// A valid card switches to card mode, shows the upgrade buttons and reprices; SetUpgradeCost
    /// comes after SelectMaterialCard because a promotion material makes every price 0. An invalid
    /// card leaves the selection unchanged, except that star or item mode falls back to the
    /// material buttons. On unselect, the material is cleared and the prices are recomputed.
    /// </summary>
    public void ClickInvenList(UIToggle list)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        if (list.value == true)
        {
            // Select
            for (int i = 0; i < m_InvenList.Count; i++)
            {
                // The clicked toggle is matched against each row's GameObject, and the loop stops
                // at the first match.
                if (m_InvenList[i].m_ListGroup == list.gameObject)
                {
                    if (CheckUpgradeMaterialKind(m_InvenList[i].m_pCard))
                    {
                        SetGoldUpgradeButtonInfo(UPGRADE_TYPE.eUT_DEFAULT);
                        SetUpgradeState(1);
                        SelectMaterialCard(m_InvenList[i].m_pCard);
                        SetUpgradeCost();
                    }
                    else if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM || m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR)
                    {
                        Upgrade_MaterialStarItem.SetActive(false);
                        SetUpgradeState(0);
                        m_eUpgradeType = UPGRADE_TYPE.eUT_DEFAULT;
                    }
                    break;
                }
            }
        }
        else
        {
            // UnSelect
            for (int i = 0; i < m_InvenList.Count; i++)
            {
                if (m_InvenList[i].m_ListGroup == list.gameObject)
                {
                    Debug.Log("UnSelect");
                    SetUpgradeState(0);
                    SelectMaterialCard(null);
                    SetUpgradeCost();

                    if (m_eUpgradeType == UPGRADE_TYPE.eUT_USEITEM || m_eUpgradeType == UPGRADE_TYPE.eUT_USESTAR)
                    {
                        Upgrade_MaterialStarItem.SetActive(false);
                        m_eUpgradeType = UPGRADE_TYPE.eUT_DEFAULT;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A promotion card is accepted when its kind is at least the upgrade card's kind. Any other
    /// card must have exactly the same kind; otherwise message 220489 is shown and false is
    /// returned. Example: for a kind 3 upgrade card, a kind 4 promotion card passes and a kind 4
    /// normal card fails.
    /// </summary>
    private bool CheckUpgradeMaterialKind(PlayerCard pCard)
    {
        // 선수카드 정보 가져오기 
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(m_UpgradePlayerCard.GetCardID(), true);

        // 선수 카드 정보
        BPlayerCardBaseInfo secondInfo = new BPlayerCardBaseInfo();
        secondInfo.initialize(pCard.GetCardID(), true);

        // 프로모션 카드인지 체크!!!
        if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(pCard.GetCardID()) && (baseInfo.GetKind() <= secondInfo.GetKind()))
        {
            return true;
        }

        if (baseInfo.GetKind() != secondInfo.GetKind())
        {
            GameUI.ActiveOKPopup(true, 220489u, null);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Stores the material card and shows it in the material display, or hides the display when
    /// passed null. Pricing is left to SetUpgradeCost.
    /// </summary>
    private void SelectMaterialCard(PlayerCard pCard)
    {
        m_SelectedPlayerCard = pCard;
        if (m_SelectedPlayerCard != null)
        {
            PlayerCard_Front_Material.SetActive(true);
            PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_Material, pCard, -1, -1);
        }
        else
        {
            PlayerCard_Front_Material.SetActive(false);
        }
    }

    /// <summary>
    /// Ignores the close while the outcome animation is still playing. After hiding the effect, it
    /// checks the card from the last successful upgrade for a completed team deck, and opens the
    /// achievement popup if one is found.
    /// </summary>
    public void Button_CloseEnchantEffect()
    {
        Animation ani = m_Eff_B_Card_LevelUp_All.transform.FindChild("Eff_B_Card_LevelUP_002").GetComponent<Animation>();
        if (ani.isPlaying == true)
        {
            return;
        }
        m_Eff_B_Card_LevelUp_All.SetActive(false);

        // 강화를 한 선수가 팀덱이 완성인지 검사한다..
        if (m_TeamDeckPopup_PlayerCard != null && m_TeamDeckPopup_PlayerCard.GetCardID() != 0)
        {
            BTeamDeckData pTeamDeckData = GameUI.Check_AchieveTeamdeck(m_TeamDeckPopup_PlayerCard);
            if ( pTeamDeckData != null )
            {
                GameUI.OnTeamDeck_AchievePopup(pTeamDeckData);
            }
        }
    }
}
