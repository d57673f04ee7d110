/*
 * Keeps the client's item state: inventory rows, equipped rows, emblem rows, skill amounts and a
 * promotion-item registry. MyItemManager.Initialize creates every list and must run before the
 * other methods. AddInventoryItem and TakeOnOff put the same InvenData object into both the
 * inventory and equip lists, so a change made through one is seen through the other. Stack counts
 * are raised, lowered and summed per row, and a row whose count falls to zero leaves both lists.
 * PromotionItem separately tracks owned and equipped promotion items as POINT pairs, in flat lists
 * and also grouped by effect category from the item table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One owned item row: ItemUniqueID identifies the row, ItemUID the item kind, and the count
/// methods sum StackCount per kind.
/// </summary>
public class InvenData
{
    // 인벤 UID
    public uint ItemUniqueID;
    // 아이템 UID
    public uint ItemUID;
    // 장착 슬롯
    public byte ItemEquipSlot;
    // 기간
    public double ItemExpire;
    //장착 여부
    public bool bEquip;
    public int StackCount;
    public byte ItemUsing;
    // 순위조회 - 이전 순위메달 표시예정인 경우에 설정됨
    public ushort ItemPrevRanking;
}
/// <summary>
/// Skill entry whose nAmount UpdateSkillItem changes by deltas, removing the entry once the amount
/// reaches zero or below.
/// </summary>
public class InvenData_Skill
{
    public int nSkillID;
    public int nAmount;
    public InvenData_Skill(int _nSkillID, int _nAmount)
    {
        nSkillID = _nSkillID;
        nAmount = _nAmount;
    }
}

/// <summary>
/// Pairs are POINTs with the unique ID in nX and the item UID in nY, as built by new
/// POINT(nUniqueID, nItemUID). listItem and listEquip hold every registered pair. hashItem and
/// hashEquip hold, per effect category, only the pairs whose item-table entry was found and whose
/// category is not TOTAL.
/// </summary>
public class PromotionItem
{
    private Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<POINT>> hashItem = new Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<POINT>>();
    private Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<POINT>> hashEquip = new Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<POINT>>();
    private List<POINT> listItem = new List<POINT>();
    private List<POINT> listEquip = new List<POINT>();

    /// <summary>
    /// Returns the item UIDs (nY) of equipped pairs in list order; an empty list gives an empty
    /// array.
    /// </summary>
    public int[] GetEquipItemUIDList()
    {
        int[] nRetData = new int[listEquip.Count];
        for(int i = 0; i < listEquip.Count; i++)
        {
            nRetData[i] = listEquip[i].nY;
        }
        return nRetData;
    }
    public bool AddPromotionItem(int nUniqueID, int nItemUID)
    {
        POINT pt;
        // The duplicate check searches listItem by unique ID only. On a duplicate, nothing changes
        // and false is returned.
        if (FindItem(nUniqueID, out pt) == false)
        {
            listItem.Add(new POINT(nUniqueID, nItemUID));
            // The pair is already in listItem, so it stays there even when the table lookup fails
            // or the category is TOTAL.
            BItemTBL ItemTable = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
            ItemInfo itemInfo;
            if (ItemTable.FindFromTBL((uint)nItemUID, out itemInfo))
            {
                if(itemInfo.EffectCategory != ItemInfo.E_EFFECT_CATEGORY.TOTAL)
                {
                    List<POINT> tbl = new List<POINT>();
                    if(hashItem.ContainsKey(itemInfo.EffectCategory) == false)
                    {
                        hashItem.Add(itemInfo.EffectCategory, tbl);
                    }

                    // If the category was new, the fresh list was just stored. Either way
                    // TryGetValue returns the stored list, so a second item of one category joins
                    // the first item's list.
                    hashItem.TryGetValue(itemInfo.EffectCategory, out tbl);
                    if(tbl != null)
                    {
                        tbl.Add(new POINT(nUniqueID, nItemUID));
                    }
                    Debug.Log(string.Format("AddPromotionItem : nUniqueID({0}) / nItemUID({1})", nUniqueID, nItemUID));
                }
            }
        }
        else
        {
            Debug.LogError(string.Format("{0} is Already have list", nItemUID));
            return false;
        }
        return true;
    }

    public bool AddPromotionEquipItem(int nUniqueID, int nItemUID)
    {
        POINT pt;
        // Like AddPromotionItem, this rejects a unique ID found in listItem rather than listEquip.
        // That is why ChangeItem removes the item from listItem before calling it.
        if (FindItem(nUniqueID, out pt) == false)
        {
            listEquip.Add(new POINT(nUniqueID, nItemUID));
            BItemTBL ItemTable = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
            ItemInfo itemInfo;
            if (ItemTable.FindFromTBL((uint)nItemUID, out itemInfo))
            {
                if (itemInfo.EffectCategory != ItemInfo.E_EFFECT_CATEGORY.TOTAL)
                {
                    List<POINT> tbl = new List<POINT>();
                    if (hashEquip.ContainsKey(itemInfo.EffectCategory) == false)
                    {
                        hashEquip.Add(itemInfo.EffectCategory, tbl);
                    }

                    hashEquip.TryGetValue(itemInfo.EffectCategory, out tbl);
                    if (tbl != null)
                    {
                        tbl.Add(new POINT(nUniqueID, nItemUID));
                    }
                }
            }
        }
        else
        {
            Debug.LogError(string.Format("{0} is Already have list", nItemUID));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Moves the taken-off pair (only when nTakeOffID is not 0) from equipped to owned, and the
    /// put-on pair from owned to equipped, updating both flat lists and both category groups.
    /// </summary>
    public void ChangeItem(int nUniqueID, int nItemUID, int nTakeOffID, int nTakeOffUniqueID)
    {
        BItemTBL ItemTable = (GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL);
        POINT onEquip = new POINT(nUniqueID, nItemUID);
        POINT offEquip = new POINT(nTakeOffUniqueID,nTakeOffID);
        int nIndex = -1;
        if (nTakeOffID != 0)
        {
            nIndex = FindListItem(listEquip, offEquip);
            if (nIndex != -1)
            {
                listEquip.RemoveAt(nIndex);
            }
            // Re-registers the taken-off pair as owned. If its unique ID is still in listItem,
            // this logs an error and returns false, and ChangeItem carries on.
            AddPromotionItem(offEquip.nX, offEquip.nY);
            
            ItemInfo itemInfo;
            List<POINT> list;
            // The category group is found again through the item table; if that lookup fails, the
            // pair stays in its hashEquip group.
            if (ItemTable.FindFromTBL((uint)offEquip.nY, out itemInfo) 
                && hashEquip.TryGetValue(itemInfo.EffectCategory, out list))
            {
                nIndex = FindListItem(list, offEquip);
                if (nIndex != -1)
                {
                    list.RemoveAt(nIndex);
                }
            }
        }

        // This removal has to come before AddPromotionEquipItem, whose duplicate check searches
        // listItem and would otherwise refuse the pair.
        nIndex = FindListItem(listItem, onEquip);
        if (nIndex != -1)
        {
            listItem.RemoveAt(nIndex);
        }
        
        AddPromotionEquipItem(onEquip.nX, onEquip.nY);
        ItemInfo itemInfo2;
        List<POINT> list2;
        if (ItemTable.FindFromTBL((uint)onEquip.nY, out itemInfo2)
            && hashItem.TryGetValue(itemInfo2.EffectCategory, out list2))
        {
            nIndex = FindListItem(list2, onEquip);
            if (nIndex != -1)
            {
                list2.RemoveAt(nIndex);
            }
        }
    }


    public void Clear()
    {
        listItem.Clear();
        hashItem.Clear();
        listEquip.Clear();
        hashEquip.Clear();
    }

    /// <summary>
    /// Matches on item UID (nY), not unique ID, and returns the first matching equipped pair or
    /// null.
    /// </summary>
    public POINT FindEquipItem(uint nItemUID)
    {
        foreach(POINT s in listEquip)
        {
            if(s.nY == nItemUID)
            {
                return s;
            }
        }

        return null;
    }

    /// <summary>
    /// Searches owned pairs only. On a miss, data is a new default POINT rather than null.
    /// </summary>
    public bool FindItem(int nUniqueID, out POINT data)
    {
        foreach (POINT s in listItem)
        {
            if (s.nX == nUniqueID)
            {
                data = s;
                return true;
            }
        }

        data = new POINT();
        return false;
    }

    /// <summary>
    /// Returns false, with list set to null, when no owned item of that category was grouped.
    /// </summary>
    public bool GetItemList(ItemInfo.E_EFFECT_CATEGORY eType, out List<POINT> list)
    {
        if (hashItem.TryGetValue(eType, out list))
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Returns the index of the first pair equal in both nX and nY, or -1. The parameter hides the
    /// listItem field.
    /// </summary>
    private int FindListItem(List<POINT> listItem, POINT ptItem)
    {
        int nIndex = -1;
        for (int i = 0; i < listItem.Count; i++)
        {
            if (listItem[i].nX == ptItem.nX && listItem[i].nY == ptItem.nY)
            {
                nIndex = i;
                break;
            }
        }
        return nIndex;
    }

    /// <summary>
    /// Both IDs must match the same equipped pair.
    /// </summary>
    public bool IsEquiped(uint nUniqueID, uint nItemUID)
    {
        foreach (POINT s in listEquip)
        {
            if (s.nX == nUniqueID && s.nY == nItemUID)
            {
                return true;
            }
        }
        return false;
    }
}


public class _STACKABLE_INFO
{
    public uint UniqueID; // 그룹 Unique ID...
    public ushort AddCount;
}

public class MyItemManager
{
    private List<InvenData> m_MyItemList;
	private List<InvenData> m_EquipList;
    private List<InvenData> m_EmblemList;
    private List<InvenData_Skill> m_SkillItemList;

    public PromotionItem m_PromotionItem;
    public bool m_bRecieveSkillItemList = false;

    /// <summary>
    /// The constructor leaves every list null, so Initialize must run first. Clear checks each list
    /// for null, so it can run before Initialize.
    /// </summary>
    public MyItemManager()
    {
    }

    public bool Initialize()
    {
        m_MyItemList = new List<InvenData>();

        m_EquipList = new List<InvenData>();

        m_EmblemList = new List<InvenData>();

        m_SkillItemList = new List<InvenData_Skill>();

        m_PromotionItem = new PromotionItem();

        return true;
    }

    public void Clear()
    {
        if (m_MyItemList != null)
        {
            m_MyItemList.Clear();
        }
        if (m_EquipList != null)
        {
            m_EquipList.Clear();
        }
        if (m_EmblemList != null)
        {
            m_EmblemList.Clear();
        }
        if (m_SkillItemList != null)
        {
            m_SkillItemList.Clear();
        }
        if (m_PromotionItem != null)
        {
            m_PromotionItem.Clear();
        }
    }


    /// <summary>
    /// Adds a signed amount to the row's int StackCount with no lower bound. Returns false and logs
    /// when the unique ID is not in the inventory list.
    /// </summary>
    public bool IncreaseItemData(uint uiUniqueID, int nIncreaseValue)
    {
        InvenData cell = null;
        if (!FindInven(uiUniqueID, out cell))
        {
            Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
            return false;
        }

        cell.StackCount += nIncreaseValue;

        return true;
    }

    public bool IncreaseEmblumData(uint uiUniqueID, short nIncreaseValue)
    {
        InvenData pItem = null;
        if (!FindEmblum(uiUniqueID, out pItem))
        {
            Debug.LogError("Can't find Emblum uniqueid : " + uiUniqueID);
            return false;
        }

        // The sum is cast to ushort, so it wraps into 0..65535; for example, a count of 3 plus -5
        // is stored as 65534.
        pItem.StackCount = (ushort)(pItem.StackCount + nIncreaseValue);

        return true;
    }



    /// <summary>
    /// bDelete tells the caller whether the row was removed; it is false on every failure.
    /// </summary>
    public bool DecreaseItemData(uint uiUniqueID, short nDecreaseValue, out bool bDelete)
    {
        InvenData stackedItem = null;
        if (!FindInven(uiUniqueID, out stackedItem))
        {
            Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
            bDelete = false;
            return false;
        }

        // Refusing a decrease larger than the count keeps the ushort cast below from wrapping a
        // negative result. For example, count 2 with decrease 3 fails and nothing changes.
        if (stackedItem.StackCount < nDecreaseValue)
        {
            Debug.LogError("stackedItem.StackCount < nDecreaseValue"+stackedItem.StackCount + "," +nDecreaseValue);
            bDelete = false;
            return false;
        }

        stackedItem.StackCount = (ushort)(stackedItem.StackCount - nDecreaseValue);

        // At zero the row leaves the inventory and, if equipped, the equip list as well; for
        // example, count 5 minus 5.
        if (stackedItem.StackCount == 0)
        {
            bDelete = true;
            // Inven에서 지운다..
            m_MyItemList.Remove(stackedItem);

            if (stackedItem.bEquip == true)
            {
                stackedItem.bEquip = false;
                m_EquipList.Remove(stackedItem);
            }
            return true;
        }

        bDelete = false;
        return true;
    }



    public bool AddInventoryItem(
        int nInvenUID,
        int nItemUID,
        byte btEquipSlot,
        double dtExpireTime,
        byte IsEquip,
        int usStockCount)
    {
        InvenData item = new InvenData();

        item.ItemUniqueID = (uint)nInvenUID;
        item.ItemUID = (uint)nItemUID;
        item.ItemEquipSlot = btEquipSlot;
        item.ItemExpire = dtExpireTime;
        item.StackCount = usStockCount;
        // Equip도 여기에 추가해준다..
        item.bEquip = (IsEquip == 0) ? false : true;
        item.ItemPrevRanking = 0;

        // Equip은 입었다고 표시해준다..
        if (item.bEquip)
        {
            m_EquipList.Add(item);
        }

        // Every row goes into m_MyItemList; an equipped row is also in m_EquipList as the same
        // object.
        m_MyItemList.Add(item);

        return true;
    }

    public bool AddEmblumItem(
      int nInvenUID,
      int nItemUID,
      byte btEquipSlot,
      double dtExpireTime,
      byte IsEquip,
      ushort usStockCount)
    {
        // Emblems go only into m_EmblemList, so FindInven, the category counts and the equip
        // methods do not see them.
        InvenData item = new InvenData();

        item.ItemUniqueID = (uint)nInvenUID;
        item.ItemUID = (uint)nItemUID;
        item.ItemEquipSlot = 0;
        item.ItemExpire = 0;
        item.StackCount = usStockCount;
        item.bEquip = false; // Equip을 하지 않는다..
        item.ItemPrevRanking = 0;

        m_EmblemList.Add(item);

        return true;
    }

    /// <summary>
    /// Sums stack counts of coupon rows in the given effect category. uiUniqueID ends as the last
    /// matching row's ID, or 0 if none; for example, rows with ID 4 (count 2) and ID 9 (count 3)
    /// give 5 and ID 9.
    /// </summary>
    public int GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, BItemTBL itemTBL, out uint uiUniqueID)
    {
        uiUniqueID = 0;
        int nCount = 0;
        foreach (InvenData s in m_MyItemList)
        {
            ItemInfo itemInfo = null;
            if (itemTBL.FindFromTBL(s.ItemUID, out itemInfo) == true
                && itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON
                && itemInfo.EffectCategory == eEffectCategory)
            {
                uiUniqueID = s.ItemUniqueID;
                nCount += s.StackCount;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Same sum, but without the coupon check, and limited to rows whose table entry has UID
    /// nItemUID.
    /// </summary>
    public int GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, BItemTBL itemTBL, uint nItemUID, out uint uiUniqueID)
    {
        uiUniqueID = 0;
        int nCount = 0;
        foreach (InvenData s in m_MyItemList)
        {
            ItemInfo itemInfo = null;
            if (itemTBL.FindFromTBL(s.ItemUID, out itemInfo) == true
                && itemInfo.EffectCategory == eEffectCategory
                && itemInfo.UID == nItemUID)
            {
                uiUniqueID = s.ItemUniqueID;
                nCount += s.StackCount;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Counts coupons of the category whose EffectValue is 0 or 1. Value-0 rows are scanned before
    /// value-1 rows, so uiUniqueID is the first value-0 row when one exists. For example, a value-1
    /// row with ID 7 (count 2) listed before a value-0 row with ID 9 (count 1) gives 3 and ID 9.
    /// </summary>
    public int GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, BItemTBL itemTBL, out uint uiUniqueID)
    {
        uiUniqueID = 0;
        int nCount = 0;
        foreach (InvenData s in m_MyItemList)
        {
            ItemInfo itemInfo = null;
            if (itemTBL.FindFromTBL(s.ItemUID, out itemInfo) == true
                && itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON
                && itemInfo.EffectCategory == eEffectCategory 
                && itemInfo.EffectValue == 0)
            {
                // 0 means "not set yet", so a row whose unique ID is 0 does not fix the result.
                if (uiUniqueID == 0)
                {
                    uiUniqueID = s.ItemUniqueID;
                }
                nCount += s.StackCount;
            }
        }

        foreach (InvenData s in m_MyItemList)
        {
            ItemInfo itemInfo = null;
            if (itemTBL.FindFromTBL(s.ItemUID, out itemInfo) == true
                && itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON
                && itemInfo.EffectCategory == eEffectCategory
                && itemInfo.EffectValue == 1)
            {
                if (uiUniqueID == 0)
                {
                    uiUniqueID = s.ItemUniqueID;
                }
                nCount += s.StackCount;
            }
        }
        
        return nCount;
    }

    /// <summary>
    /// Returns the total across all inventory rows of that item kind, or 0 if none; for example,
    /// two rows of 3 and 4 give 7.
    /// </summary>
    public int GetItemCount(uint uiItmUID)
    {
        int nCount = 0;
        foreach (InvenData s in m_MyItemList)
        {
            if (s.ItemUID == uiItmUID)
            {
                nCount += s.StackCount;
            }
        }
        return nCount;
    }

    public int GetEmblemCount(uint uiItmUID)
    {
        int nCount = 0;
        foreach (InvenData s in m_EmblemList)
        {
            if (s.ItemUID == uiItmUID)
            {
                nCount += s.StackCount;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Returns the first emblem row with that unique ID, or false with pData set to null.
    /// </summary>
    public bool FindEmblum(uint uID, out InvenData pData)
    {
        foreach (InvenData s in m_EmblemList)
        {
            if (s.ItemUniqueID == uID)
            {
                pData = s;
                return true;
            }
        }

        pData = null;

        return false;
    }

    public bool FindInven(uint uID, out InvenData pData)
    {
        foreach (InvenData s in m_MyItemList)
        {
            if (s.ItemUniqueID == uID)
            {
                pData = s;
                return true;
            }
        }

        pData = null;

        return false;
    }

    public bool FindEquip(uint uID, out InvenData pData)
    {
        foreach (InvenData s in m_EquipList)
        {
            if (s.ItemUniqueID == uID)
            {
                pData = s;
                return true;
            }
        }

        pData = null;

        return false;
    }

    /// <summary>
    /// Clears one list only. The skill list and the promotion registry are untouched, and unknown
    /// types return false.
    /// </summary>
    public bool ClearItemList(E_ITEM eType)
    {
        switch (eType)
        {
            case E_ITEM.E_EQUIP_ITEM:
                m_EquipList.Clear();
                break;
            case E_ITEM.E_INVEN_ITEM:
                m_MyItemList.Clear();
                break;
            case E_ITEM.E_EMBLEM_ITEM:
                m_EmblemList.Clear();
                break;
            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller change the manager's state; an unknown
    /// type gives null.
    /// </summary>
    public List<InvenData> GetList(E_ITEM eType)
    {
        switch (eType)
        {
            case E_ITEM.E_EQUIP_ITEM:
                return m_EquipList;
            case E_ITEM.E_INVEN_ITEM:
                return m_MyItemList;
            case E_ITEM.E_EMBLEM_ITEM:
                return m_EmblemList;
            default:
                break;
        }

        return null;
    }

    /// <summary>
    /// Removes the row from both lists. Breaking right after the removal is needed because a List
    /// modified during foreach throws on the next step.
    /// </summary>
    public bool DeleteMyItemData(uint uiItemUniqueID)
    {
        bool bRet = false;
        foreach (InvenData s in m_MyItemList)
        {
            if (s.ItemUniqueID == uiItemUniqueID)
            {
                m_MyItemList.Remove(s);
                m_EquipList.Remove(s);
                bRet = true;
                break;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Unequips the first row in the given slot and reports its unique ID. The row stays in
    /// m_MyItemList, and returning right after Remove stops the foreach from stepping over the
    /// changed list.
    /// </summary>
    bool TakeOffEquipSlot(byte btSlot, out uint outToInven)
    {
        foreach (InvenData s in m_EquipList)
        {
            if (s.ItemEquipSlot == btSlot)
            {
                s.bEquip = false;
                s.ItemEquipSlot = 0;
                outToInven = s.ItemUniqueID;
                m_EquipList.Remove(s);
                return true;
            }
        }
        outToInven = 0;
        return false;
    }


    /// <summary>
    /// Same as the slot overload, but matched by unique ID.
    /// </summary>
    bool TakeOffEquipSlot(uint uiItemUniqueID)
    {
        foreach (InvenData s in m_EquipList)
        {
            if (s.ItemUniqueID == uiItemUniqueID)
            {
                s.bEquip = false;
                s.ItemEquipSlot = 0;
                m_EquipList.Remove(s);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only a row already in m_MyItemList can be equipped; that same object is appended to
    /// m_EquipList with the new slot.
    /// </summary>
    bool TakeOnEquipSlot(uint uiItemUniqueID, byte btSlot)
    {
        foreach (InvenData s in m_MyItemList)
        {
            if (s.ItemUniqueID == uiItemUniqueID)
            {
                s.bEquip = true;
                s.ItemEquipSlot = btSlot;
                m_EquipList.Add(s);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// btSlot is used only when taking on. The result is false when no matching row exists.
    /// </summary>
    public bool TakeOnOff(uint uiItemUniqueID, byte btSlot, bool bTakeOn)
    {
        bool bRes = false;
        if (bTakeOn == true)    // take on
        {
            bRes = TakeOnEquipSlot(uiItemUniqueID, btSlot);
        }
        else
        {
            bRes = TakeOffEquipSlot(uiItemUniqueID);
        }

        Debug.Log(bTakeOn);
        Debug.Log("TakeOnOff:" + uiItemUniqueID + ", bTakeOn:" + bTakeOn + ", btSlot:" + btSlot);

        return bRes;
    }

    public void ResetEquipData()
    {
        // Every equipped row is unequipped and appended to m_MyItemList, if not already there,
        // before the equip list is emptied.
        foreach (InvenData es in m_EquipList)
        {
            es.ItemEquipSlot = 0;
            es.bEquip = false;
            if (!this.m_MyItemList.Contains(es))
            {
                this.m_MyItemList.Add(es);
            }
        }

        // The list is cleared after the loop, not inside it, so it is not changed during the
        // foreach.
        m_EquipList.Clear();
    }


    public List<InvenData_Skill> GetAllSkillItem()
    {
        return m_SkillItemList;
    }
    
    /// <summary>
    /// nAmount is a delta: an existing entry is adjusted and removed once it reaches 0 or less, so
    /// 2 plus -2 removes it. An unknown skill is appended with the delta as its amount, even when
    /// that is 0 or negative.
    /// </summary>
    public void UpdateSkillItem(int nSkillID, int nAmount)
    {
        bool bFind = false;
        int nDeleteIndex = -1;
        for (int i = 0; i < m_SkillItemList.Count; i++)
        {
            if (nSkillID == m_SkillItemList[i].nSkillID)
            {
                m_SkillItemList[i].nAmount += nAmount;
                if (m_SkillItemList[i].nAmount <= 0)
                {
                    nDeleteIndex = i;
                }
                else
                {
                    bFind = true;
                }
                break;
            }
        }

        if (nDeleteIndex != -1)
        {
            m_SkillItemList.RemoveAt(nDeleteIndex);
            return;
        }

        if (bFind == false)
        {
            m_SkillItemList.Add(new InvenData_Skill(nSkillID, nAmount));
        }
    }

    /// <summary>
    /// Returns the first entry with that skill ID, or null.
    /// </summary>
    public InvenData_Skill FindSkillItem(int nSkillID)
    {
        foreach (InvenData_Skill s in m_SkillItemList)
        {
            if (s.nSkillID == nSkillID)
            {
                return s;
            }
        }

        return null;
    }

    public void ResetSkillItem()
    {
        m_SkillItemList.Clear();
    }
}
