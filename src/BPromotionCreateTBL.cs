/*
 * Indexes promotion parts by item UID and by effect category, then builds the list of part UIDs a
 * player may pick for a category. LoadData fills both dictionaries from the same rows.
 * GetCategoryTypeList reads the category index and, for face and motion categories, filters each
 * UID through the item table and a player parts table fetched from GlobalData, matching on the
 * item's EffectValue. GetParts2Category turns a customisation slot plus hand and role flags into
 * the category that GetCategoryTypeList takes.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPromotionCreate
{
    public uint m_nUID;
    public ItemInfo.E_EFFECT_CATEGORY m_eCategory;
    public string m_szName;
}

public class BPromotionCreateTBL : ClassObject
{
    /// <summary>
    /// Part rows keyed by UID. A repeated UID makes Add throw.
    /// </summary>
    Dictionary<uint, BPromotionCreate> hash;
    /// <summary>
    /// Lists of part UIDs per category, in the order their rows appear in the file.
    /// </summary>
    Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<uint>> hashCategory;

    public BPromotionCreateTBL()
    {
        hash = new Dictionary<uint, BPromotionCreate>();
        hashCategory = new Dictionary<ItemInfo.E_EFFECT_CATEGORY, List<uint>>();
    }

    ~BPromotionCreateTBL()
    {
        hash.Clear();
        hash = null;

        hashCategory.Clear();
        hashCategory = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_CREATE_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset asset = TBLManager.GetTextAsset(tblName);

        if (asset == null)
        {
            return (false);
        }

        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader sr = new StreamReader(stream, Encoding.UTF8);
        string szData = null;

        while (sr.EndOfStream == false)
        {
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');
            int nLoop = 0;

            BPromotionCreate pData = new BPromotionCreate();
            pData.m_nUID = uint.Parse(szSplit[nLoop++]);
            pData.m_eCategory = (ItemInfo.E_EFFECT_CATEGORY)int.Parse(szSplit[nLoop++]);
            pData.m_szName = szSplit[nLoop++];

            hash.Add(pData.m_nUID, pData);

            // 카테고리 리스트에 넣기
            List<uint> list;
            // A new list is created and stored only the first time a category appears. After that,
            // the list already held in hashCategory receives each further UID.
            if (!hashCategory.TryGetValue(pData.m_eCategory, out list))
            {
                list = new List<uint>();
            }
            list.Add(pData.m_nUID);
            if (!hashCategory.ContainsKey(pData.m_eCategory))
            {
                hashCategory.Add(pData.m_eCategory, list);
            }
        }

        Debug.LogWarning("-Player BPromotionCreateTBL Data " + hash.Count + " Loaded!!");

        sr.Close();
        stream.Close();

        return (true);
    }

    public bool Initialize(string tblName)
    {
        return (LoadData(tblName));
    }

    public bool FindFromTBL(uint nPartsItemUID, out BPromotionCreate pData)
    {
        return hash.TryGetValue(nPartsItemUID, out pData);
    }

    // 종류에 따른 파츠 목록 알기
    public List<uint> GetCategoryTypeList(ItemInfo.E_EFFECT_CATEGORY eType, int nExceptValue = -1)
    {
        // An unknown category leaves list null and yields an empty result. nExceptValue selects
        // the filter for face and motion categories, and the other categories ignore it.
        List<uint> list = null;
        hashCategory.TryGetValue(eType, out list);

        // 데이터 버그때문에 카피함
        List<uint> returnList = new List<uint>();
        // Because of the copy, callers can change the returned list without changing hashCategory.
        if (list != null)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                returnList.Add(list[i]);
            }
        }

        // The item table is fetched for every category, although only the face and motion branches
        // use it.
        BItemTBL itemTable = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        switch (eType)
        {
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_FACE:
                // E_PARTS_FACE는 인종별로 체크
                BPlayerPartsItemTBL playerPartsItemTable = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
                List<uint> faceList = new List<uint>();
                // A face is kept only when its UID resolves in the item table, its EffectValue
                // resolves in the parts-item table, and its race equals nExceptValue. With the
                // default of -1, only parts whose race is -1 pass. A failed lookup drops the UID.
                for (int i = 0; i < returnList.Count; ++i)
                {
                    ItemInfo itemInfo;
                    BPlayerPartsItem parts;
                    if (itemTable.FindFromTBL(returnList[i], out itemInfo) &&
                        playerPartsItemTable.FindFromTBL(itemInfo.EffectValue, out parts))
                    {
                        if (nExceptValue == parts.m_nRace)
                        {
                            faceList.Add(returnList[i]);
                        }
                    }
                }
                return faceList;

            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_GLASS:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_FOOT_GUARD:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_FOOT_GUARD:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ELBOW_GUARD:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ELBOW_GUARD:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ARM_GUARD:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ARM_GUARD:
                // 장착 하지 않음 항목 추가
                List<uint> earingList = new List<uint>();
                // This fixed UID always sits at index 0, ahead of the category's own UIDs, so the
                // list has at least one entry even when the category has none.
                earingList.Add(99999999u);
                for (int i = 0; i < returnList.Count; ++i)
                {
                    earingList.Add(returnList[i]);
                }
                return earingList;

            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION:
                // 모습 종류에 따른 리스트 체크
                if (nExceptValue == -1)
                {
                    // 타자포지션이 아닌것은 모두 체크하지 않음
                    return returnList;
                }

                BPlayerPartsTBL playerPartsTable = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
                List<uint> list2 = new List<uint>();
                // Values 0 and 2 keep parts whose m_FormHit is 0, and values 1 and 3 keep those
                // whose m_FormHit is 1. Any other value logs an error for each resolved part and
                // keeps nothing. Parts whose lookups fail are dropped.
                for (int i = 0; i < returnList.Count; ++i)
                {
                    ItemInfo itemInfo;
                    BPlayerParts pData;
                    if (itemTable.FindFromTBL(returnList[i], out itemInfo) &&
                        playerPartsTable.FindFromTBL(itemInfo.EffectValue, out pData))
                    {
                        if (nExceptValue == 0 || nExceptValue == 2)
                        {
                            if (pData.m_FormHit == 0)
                            {
                                list2.Add(returnList[i]);
                            }
                        }
                        else if (nExceptValue == 1 || nExceptValue == 3)
                        {
                            if (pData.m_FormHit == 1)
                            {
                                list2.Add(returnList[i]);
                            }
                        }
                        else
                        {
                            Debug.LogError("GetCategoryTypeList : Both Hitter!");
                        }
                    }
                }
                return list2;

            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION:
                // 모습 종류에 따른 리스트 체크
                if (nExceptValue == -1)
                {
                    // 투수포지션이 아닌것은 모두 체크하지 않음
                    return returnList;
                }

                BPlayerPartsTBL playerPartsTable2 = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
                List<uint> list3 = new List<uint>();
                // Values 0, 1 and 2 keep parts whose m_FormDefence is 0, and every other value
                // except -1 keeps those whose m_FormDefence is 1; for example, 3 selects form 1.
                // Parts whose lookups fail are dropped.
                for (int i = 0; i < returnList.Count; ++i)
                {
                    ItemInfo itemInfo;
                    BPlayerParts pData;
                    if (itemTable.FindFromTBL(returnList[i], out itemInfo) &&
                        playerPartsTable2.FindFromTBL(itemInfo.EffectValue, out pData))
                    {
                        if (nExceptValue == 0 || nExceptValue == 1 || nExceptValue == 2)
                        {
                            if (pData.m_FormDefence == 0)
                            {
                                list3.Add(returnList[i]);
                            }
                        }
                        else if (pData.m_FormDefence == 1)
                        {
                            list3.Add(returnList[i]);
                        }
                    }
                }
                return list3;

            default:
                // 그 외에는 전체 체크
                return returnList;
        }
    }

    public ItemInfo.E_EFFECT_CATEGORY GetParts2Category(E_PROMOTION_SET_LIST eType, bool bLeft, bool bBatter)
    {
        // The bat, glove and bat-glove slots choose the L or R category from bLeft, and the motion
        // slot chooses batter or pitcher motion from bBatter. The guard slots name their side
        // directly, so bLeft does not affect them. Unmapped slots return TOTAL.
        switch (eType)
        {
            case E_PROMOTION_SET_LIST.ePSL_FACE: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_FACE;
            case E_PROMOTION_SET_LIST.ePSL_GLASS: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_GLASS;
            case E_PROMOTION_SET_LIST.ePSL_BAT: return bLeft ? ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT : ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT;
            case E_PROMOTION_SET_LIST.ePSL_GLOVE: return bLeft ? ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE : ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE;
            case E_PROMOTION_SET_LIST.ePSL_BATGLOVE: return bLeft ? ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT_GLOVE : ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT_GLOVE;
            case E_PROMOTION_SET_LIST.ePSL_SHOES: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_SHOES;
            case E_PROMOTION_SET_LIST.ePSL_L_ARM: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ARM_GUARD;
            case E_PROMOTION_SET_LIST.ePSL_R_ARM: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ARM_GUARD;
            case E_PROMOTION_SET_LIST.ePSL_L_ELBOW: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ELBOW_GUARD;
            case E_PROMOTION_SET_LIST.ePSL_R_ELBOW: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ELBOW_GUARD;
            case E_PROMOTION_SET_LIST.ePSL_L_FOOT: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_FOOT_GUARD;
            case E_PROMOTION_SET_LIST.ePSL_R_FOOT: return ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_FOOT_GUARD;
            case E_PROMOTION_SET_LIST.ePSL_MOTION: return bBatter ? ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION : ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION;
            default: return ItemInfo.E_EFFECT_CATEGORY.TOTAL;
        }
    }
}
