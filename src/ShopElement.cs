/*
 * Fills one shop product tile from a ShopProductInfo and forwards taps on it to ShopSceneManager.
 * Initialize sets the icon, badges, normal or sale price, name and description. After looking the
 * product's item up in the item table, it builds one button per price tier with a positive count
 * and, for categories 1 and 3, a row of option entries in the detail panel. Each button calls
 * ClickShopElement0, 1 or 2, which opens the manager's detail popup for that tier.
 * SetLimitedItemInfo and UpdateLimitedTime refresh the limited-stock state later and need
 * Initialize to have stored the product first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopElement : MonoBehaviour
{
    private ShopSceneManager m_Manager;
    private ShopProductInfo m_ShopProductInfo;

    private BItemTBL m_ItemTBL;
    private BRulePlayerKindGetTBL m_RulePlayerKindTBL;

    /// <summary>
    /// Buttons created by Initialize, in tier order; entries are only ever added.
    /// </summary>
    private List<GameObject> m_UIShopElement_Button_List;

    /// <summary>
    /// Also carries the UIPlayTween that SetLimitedItemInfo disables, and TweenEnd calls its
    /// OnClick.
    /// </summary>
    [SerializeField] private UICenterOnClick UIShopElement_BG;
    // 기본
    [SerializeField] private GameObject NoSaleGroup;
    [SerializeField] private UILabel UIShopElement_Price;
    [SerializeField] private UISprite UIShopElement_PriceIcon;
    [SerializeField] private UITexture UIShopElement_Icon;
    [SerializeField] private UILabel UIShopElement_Limited_Count;
    [SerializeField] private UILabel UIShopElement_Limited_Desc;
    [SerializeField] private UILabel UIShopElement_Limited_Time;
    [SerializeField] private UILabel UIShopElement_Name;
    [SerializeField] private GameObject UIShopElement_LimitedGroup;
    // 세일
    [SerializeField] private GameObject SaleGroup;
    [SerializeField] private UISprite[] UIShopElement_SaleIcon;
    [SerializeField] private UILabel[] UIShopElement_SalePrice;
    [SerializeField] private UILabel UIShopElement_SalePercent;
    // 디테일
    [SerializeField] private GameObject UIShopElement_Tween;
    [SerializeField] private UILabel Detail_Desc;
    [SerializeField] private UILabel Detail_Desc1;
    [SerializeField] private UIGrid Detail_Grid_Button;
    [SerializeField] private UIGrid Detail_Grid_Option;
    [SerializeField] private GameObject UIShopElement_Button;
    [SerializeField] private GameObject UIShopElement_OptionIcon;
    [SerializeField] private GameObject UIShopElement_OptionDesc;
    // 추가 이벤트
    [SerializeField] private GameObject UIShopElement_Icon_Limit;
    [SerializeField] private GameObject UIShopElement_Icon_New;
    [SerializeField] private UIGrid UIShopElement_Icon_Grid;
    // 타임 잠금
    [SerializeField] private GameObject UIShopElement_Lock;
    // 어제 산거
    [SerializeField] private GameObject UIShopElement_Direct;
    [SerializeField] private UILabel UIShopElement_Label_Direct;
    // 닫기
    [SerializeField] private UIPlayTween Detail_CloseButton;

    [SerializeField] private GameObject UIShopElement_LimitedBG;
    [SerializeField] private GameObject UIShopElement_LimitedSoldOut;

    public void Initialize(ShopProductInfo shopInfo, ShopSceneManager sceneManager, Texture2D iconTexture, bool bLock = false)
    {
        m_Manager = sceneManager;
        m_ShopProductInfo = shopInfo;
        // The item table serves the ItemUID lookup; the player-kind rule table is used only for
        // category 1.
        m_ItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        m_RulePlayerKindTBL = GlobalData.GetTable(TBL_NAME.eTN_RULE_PLAYER_KIND_GET_TBL) as BRulePlayerKindGetTBL;
        m_UIShopElement_Button_List = new List<GameObject>();

        // A null texture keeps whatever the prefab's icon shows.
        if (iconTexture != null)
        {
            UIShopElement_Icon.GetComponent<UITexture>().mainTexture = iconTexture;
        }

        // 추가 인터페이스
        if (shopInfo.eventCategory == 1)
        {
            // eventCategory 1 shows the New badge and 2 shows the Limit badge; other values hide
            // both. A shown badge is moved under the icon grid and its scale reset, since
            // reparenting keeps world scale.
            UIShopElement_Icon_Limit.SetActive(false);
            UIShopElement_Icon_New.SetActive(true);
            UIShopElement_Icon_New.transform.parent = UIShopElement_Icon_Grid.transform;
            UIShopElement_Icon_New.transform.localScale = Vector3.one;
        }
        else if (shopInfo.eventCategory == 2)
        {
            UIShopElement_Icon_Limit.SetActive(true);
            UIShopElement_Icon_New.SetActive(false);
            UIShopElement_Icon_Limit.transform.parent = UIShopElement_Icon_Grid.transform;
            UIShopElement_Icon_Limit.transform.localScale = Vector3.one;
        }
        else
        {
            UIShopElement_Icon_Limit.SetActive(false);
            UIShopElement_Icon_New.SetActive(false);
        }

        // 기본 인터페이스
        if (shopInfo.nSale > 0)
        {
            // A positive nSale switches to the sale layout: slot 0 shows tier 0's current price,
            // slot 1 shows nPrimeCost[0], and nSale is printed as the percent. Both currency icons
            // follow BuyMethod (1 coin, 2 star, 3 mileage), and other values keep the prefab
            // sprites.
            NoSaleGroup.SetActive(false);
            switch (shopInfo.BuyMethod)
            {
                case 1:
                    UIShopElement_SaleIcon[0].spriteName = "icon_coin";
                    UIShopElement_SaleIcon[1].spriteName = "icon_coin";
                    break;
                case 2:
                    UIShopElement_SaleIcon[0].spriteName = "icon_star";
                    UIShopElement_SaleIcon[1].spriteName = "icon_star";
                    break;
                case 3:
                    UIShopElement_SaleIcon[0].spriteName = "Mileage";
                    UIShopElement_SaleIcon[1].spriteName = "Mileage";
                    break;
                default:
                    // 판매 값이 없습니다.
                    break;
            }

            UIShopElement_SalePrice[0].text = Utility.BuildMoneyText(shopInfo.arrPriceProperty[0].ProductPrice);
            UIShopElement_SalePrice[1].text = Utility.BuildMoneyText(shopInfo.nPrimeCost[0]);
            UIShopElement_SalePercent.text = shopInfo.nSale.ToString();
        }
        else
        {
            // The normal layout shows only tier 0's price, with the icon following the same
            // BuyMethod mapping.
            SaleGroup.SetActive(false);

            UIShopElement_Price.text = Utility.BuildMoneyText(shopInfo.arrPriceProperty[0].ProductPrice);

            switch (shopInfo.BuyMethod)
            {
                case 1:
                    UIShopElement_PriceIcon.spriteName = "icon_coin";
                    break;
                case 2:
                    UIShopElement_PriceIcon.spriteName = "icon_star";
                    break;
                case 3:
                    UIShopElement_PriceIcon.spriteName = "Mileage";
                    break;
                default:
                    // 값이 없습니다.
                    break;
            }
        }

        // Badges moved in above are laid out on the grid's next reposition.
        UIShopElement_Icon_Grid.repositionNow = true;
        UIShopElement_Name.GetComponent<UILabel>().text = shopInfo.ProductName;
        Detail_Desc.GetComponent<UILabel>().text = Utility.GetLinePeedText(shopInfo.ProductDesc);

        // The detail panel is active while its buttons and option rows are built, and is hidden
        // again at the end of Initialize.
        UIShopElement_Tween.SetActive(true);

        // 버튼 지정
        ItemInfo itemInfo = null;
        bool bStackedItem = false;
        // If the item is missing, Initialize stops here. No buttons or options are built, the
        // lock, direct and limited-group settings are skipped, and the detail panel stays active.
        if (m_ItemTBL.FindFromTBL((uint)shopInfo.ItemUID, out itemInfo) == false)
        {
            Debug.LogError("Find Error Item : " + shopInfo.ItemUID);
            return;
        }

        // 스택형 아이템
        if (itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED)
            bStackedItem = true;
        else
            bStackedItem = false;

        // Up to three price tiers. A tier with a ProductCount of zero or less gets no button, but
        // the others keep their tier index in the handler name, so ClickShopElement2 means tier 2
        // even if tier 1 is skipped.
        for (int i = 0; i < 3; i++)
        {
            // 버튼 없는 경우
            if (shopInfo.arrPriceProperty[i].ProductCount <= 0) continue;

            GameObject objButton = Instantiate(UIShopElement_Button) as GameObject;
            Transform transLabel = null;

            // Stacked items show the quantity, e.g. count 10 gives "     x10", with the leading
            // spaces leaving room for the icon; tier 2 tints the label and icon orange. Other
            // items hide the icon and show the count with the Korean day unit, e.g. "30일".
            if (bStackedItem)
            {
                if (i == 2)
                {
                    transLabel = objButton.transform.FindChild("UIShopElement_Button_Label");
                    transLabel.GetComponent<UILabel>().text = "       x" + shopInfo.arrPriceProperty[i].ProductCount;
                    transLabel.GetComponent<UILabel>().color = new Color(0.988f, 0.662f, 0f);
                    transLabel = objButton.transform.FindChild("UIShopElement_Button_Icon");
                    transLabel.GetComponent<UISprite>().color = new Color(0.988f, 0.662f, 0f);
                }
                else
                {
                    transLabel = objButton.transform.FindChild("UIShopElement_Button_Label");
                    transLabel.GetComponent<UILabel>().text = "     x" + shopInfo.arrPriceProperty[i].ProductCount;
                }
            }
            else
            {
                transLabel = objButton.transform.FindChild("UIShopElement_Button_Icon");
                transLabel.gameObject.SetActive(false);
                transLabel = objButton.transform.FindChild("UIShopElement_Button_Label");
                transLabel.GetComponent<UILabel>().text = shopInfo.arrPriceProperty[i].ProductCount + "일";
            }

            // EventDelegate resolves the handler by method name, so the ClickShopElement0 to 2
            // names must stay as they are.
            EventDelegate newEvent = new EventDelegate(this, "ClickShopElement" + i.ToString());
            EventDelegate.Add(objButton.GetComponent<UIButton>().onClick, newEvent);
            // World position is set before reparenting so the button starts at the grid, which
            // then repositions it.
            objButton.transform.position = Detail_Grid_Button.transform.position;
            objButton.transform.parent = Detail_Grid_Button.transform;
            objButton.transform.localScale = Vector3.one;
            Detail_Grid_Button.repositionNow = true;
            m_UIShopElement_Button_List.Add(objButton);
        }

        BRulePlayerKindGetData kindData;
        // 요일별 상품
        if (shopInfo.Category == 1)
        {
            // EffectValue of a category-1 item selects the player-kind rule row. One icon is made
            // per probability entry, named CardClass_ plus the index plus one, so entry 0 uses
            // CardClass_1. A probability of exactly 0 hides the icon's active overlay.
            kindData = m_RulePlayerKindTBL.GetRulePlayerKindData((int)itemInfo.EffectValue);
            if (kindData != null)
            {
                for (int i = 0; i < kindData.m_nProbability.Length; i++)
                {
                    // 야수돌파부는 삭제되어서 생기는 사용하지 않는다.
                    if (i == 6)
                    {
                        // Entry 6 is shown only when the game-common PLAYERKIND_MAXVALUE equals 7;
                        // otherwise it is skipped and later entries still appear.
                        BGameCommonTBL tblGameCommon = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
                        if ((int)tblGameCommon.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE) != 7)
                            continue;
                    }
                    GameObject objOption = Instantiate(UIShopElement_OptionIcon) as GameObject;

                    if (kindData.m_nProbability[i] == 0f)
                    {
                        objOption.transform.FindChild("OptionIcon_Active").gameObject.SetActive(false);
                    }

                    objOption.transform.FindChild("OptionIcon_Icon").GetComponent<UISprite>().spriteName = "CardClass_" + (i + 1);
                    objOption.transform.parent = Detail_Grid_Option.transform;
                    objOption.transform.localPosition = Detail_Grid_Option.transform.localPosition;
                    objOption.transform.localScale = Vector3.one;
                    Detail_Grid_Option.repositionNow = true;
                }
            }
            else
            {
                Debug.LogError("Shop Element Fail Get Data : " + itemInfo.EffectValue);
            }
        }
        // 아이템인 경우
        else if (shopInfo.Category == 3)
        {
            // Narrower cells for an item's stat rows.
            Detail_Grid_Option.cellWidth = 80f;

            // 대문자 카테고리
            Dictionary<ItemStat.E_STAT_CATEGORY, string> dicStat = new Dictionary<ItemStat.E_STAT_CATEGORY, string>();
            // Base and promotion categories share labels for contact, power, control and speed.
            // Every valid stat category on the item must be a key here, because the dictionary
            // indexer throws KeyNotFoundException for any other.
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_L_CONTACT, "L컨택");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_R_CONTACT, "R컨택");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_POWER, "파워");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_BALL_CONTROL, "제구");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_BALL_SPEED, "구속");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_FAST_BALL_STAT, "직구");

            // 소문자 카테고리
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_L_CONTACT, "L컨택");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_R_CONTACT, "R컨택");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_POWER, "파워");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_SPEED, "주력");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_THROW, "송구");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_DEFENCE, "수비");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_CONTROL, "제구");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_P_SPEED, "구속");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_STAMINA, "체력");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_MENTAL, "정신");
            dicStat.Add(ItemStat.E_STAT_CATEGORY.E_PROMOTION_RECOVERY, "회복");

            // 옵션 처리
            for (int i = 0; i < itemInfo.arrStat.Length; i++)
            {
                // Adds one row per valid stat, with the value printed as a percent bonus, e.g.
                // StatValue 5 gives "+5%".
                if (itemInfo.arrStat[i].StatCategory != ItemStat.E_STAT_CATEGORY.E_INVALID)
                {
                    GameObject objStatDesc = Instantiate(UIShopElement_OptionDesc) as GameObject;
                    objStatDesc.transform.FindChild("OptionDesc_Name").GetComponent<UILabel>().text = dicStat[itemInfo.arrStat[i].StatCategory];
                    objStatDesc.transform.FindChild("OptionDesc_Value").GetComponent<UILabel>().text = string.Format("+{0}%", itemInfo.arrStat[i].StatValue);
                    objStatDesc.transform.parent = Detail_Grid_Option.transform;
                    objStatDesc.transform.localPosition = Detail_Grid_Option.transform.localPosition;
                    objStatDesc.transform.localScale = Vector3.one;
                    Detail_Grid_Option.repositionNow = true;
                }
            }
        }

        // 추가 정보
        if (shopInfo.nBuyDescTextUID != 0)
        {
            // A text UID of 0 means there is no extra text, and the label is cleared.
            Detail_Desc1.text = BCommonStringTBL.GetStringG((uint)shopInfo.nBuyDescTextUID);
        }
        else
        {
            Detail_Desc1.text = string.Empty;
        }


        // 타임패키지 구매 시에 해제되게
        UIShopElement_Lock.SetActive(bLock);

        // 화면 비활성
        UIShopElement_Tween.SetActive(false);
        // Tiles start with the detail panel collapsed and the direct-purchase mark hidden.
        UIShopElement_Direct.SetActive(false);


        // For limited items the group keeps its prefab state until SetLimitedItemInfo fills it.
        if (!shopInfo.m_bLimitedItem)
        {
            UIShopElement_LimitedGroup.SetActive(false);
        }
    }

    #region Detail_Button_Click
    /// <summary>
    /// Each tier handler plays the open-popup sound and passes its tier index, with true, to the
    /// manager's detail popup.
    /// </summary>
    public void ClickShopElement0()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
        m_Manager.ShopShopItem_DetailPopup(m_ShopProductInfo, 0, true);
    }

    public void ClickShopElement1()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
        m_Manager.ShopShopItem_DetailPopup(m_ShopProductInfo, 1, true);
    }

    public void ClickShopElement2()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
        m_Manager.ShopShopItem_DetailPopup(m_ShopProductInfo, 2, true);
    }

    public void ButtonClick_Button()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        // Asks the manager to close this tile's detail panel.
        m_Manager.CloseTween(UIShopElement_Tween);
    }

    // Tween 끝나고 호출되는 함수
    public void TweenEnd()
    {
        // Fires this tile's UICenterOnClick as if the tile were tapped.
        UIShopElement_BG.OnClick();
    }
    #endregion

    // 닫기 버튼
    public void CloseTweenButton()
    {
        // Only plays the cancel sound.
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
    }

    /// <summary>
    /// 상품 타입얻기
    /// </summary>
    /// <returns> Item or StarPlayer or ... </returns>
    public byte GetShopProductCategory()
    {
        return m_ShopProductInfo.Category;
    }

    /// <summary>
    /// 상품 UId 구하기
    /// </summary>
    /// <returns> 상품UId리턴 </returns>
    public uint GetShopProductUID()
    {
        return m_ShopProductInfo.UID;
    }

    // 한정 상품 처리
    public void SetLimitedItemInfo(int nRemainCount)
    {
        // 타이틀 설정
        if (m_ShopProductInfo.m_btShopType == 0)
            UIShopElement_Limited_Desc.text = BCommonStringTBL.GetStringG(230352u);
        else
            UIShopElement_Limited_Desc.text = BCommonStringTBL.GetStringG(230353u);

        // The title is chosen by m_btShopType, with 0 picking one common string and any other
        // value the other. The remaining count is written back into the stored product info.
        m_ShopProductInfo.m_nRemainItemcount = nRemainCount; // 남은 개수 저장해둔다.

        // 개수가 0인 경우
        if (nRemainCount == 0)
        {
            // Sold out: the sold-out mark replaces the counter background, the tile's tween is
            // disabled and its UICenterOnClick destroyed, so taps no longer play the tween or
            // centre the tile.
            UIShopElement_LimitedBG.SetActive(false);
            UIShopElement_LimitedSoldOut.SetActive(true);

            // 퍼컬층이 있는 경우 지워준다.
            UIPlayTween tween = UIShopElement_BG.GetComponent<UIPlayTween>();
            tween.enabled = false;

            // UICenterOnClick도 지워준다.
            UICenterOnClick onCenterClick = UIShopElement_BG.GetComponent<UICenterOnClick>();
            Destroy(onCenterClick);

        }
        else
        {
            // Any other count, negative included, shows the counter with the number as text.
            UIShopElement_LimitedBG.SetActive(true);
            UIShopElement_LimitedSoldOut.SetActive(false);
            UIShopElement_Limited_Count.text = nRemainCount.ToString();
        }
    }

    // 한정 상품 시간 처리
    public void UpdateLimitedTime(float fStartTime)
    {
        // fStartTime must come from RealTime.time. The remaining time is the product's limited
        // time in seconds minus the time elapsed since fStartTime, clamped at zero.
        float fPlayTime = RealTime.time - fStartTime;
        float fRemainTime = (float)m_ShopProductInfo.m_dtLimitedTime - fPlayTime;

        if (fRemainTime <= 0.0f)
            fRemainTime = 0;

        // Example: 3725.6 seconds remaining gives 1 hour, 2 minutes and 5 seconds, shown as
        // "001:02:05". The fraction is dropped, and hours above 999 simply widen the field.
        int nHour = (int)(fRemainTime / 3600);
        int nMin = (int)(((int)fRemainTime % 3600) / 60);
        int nSec = (int)(((int)fRemainTime % 3600) % 60);

        UIShopElement_Limited_Time.text = string.Format("{0:D3}:{1:D2}:{2:D2}", nHour, nMin, nSec);
    }
}
