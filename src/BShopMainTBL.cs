/*
 * Loads a comma-separated table from the "AssetBundle_TBL" asset bundle and keeps its rows in a
 * dictionary keyed by UID. Each line holds four columns in the order of the BShopMainData fields.
 * Rows whose category is not 0 are dropped while loading, so only category 0 entries can be found
 * later. Initialize must run first; until then the dictionary is empty and every lookup returns
 * null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BShopMainData
{   // 상점 메인페이지 정보
    public uint m_UID;               // ShopProductInfoTable UID
    public int m_category;           // 어떤카테고리에 속하는지
    public string m_TextureName;     // 아이템 픽해서 보여지는 이미지
    public uint m_ShopUID;           // 샵 링크 UID
}

public class BShopMainTBL : ClassObject
{
    /// <summary>
    /// Filled only by LoadShopData. GetShopDataList hands out this same instance, so a caller that
    /// edits it edits the table.
    /// </summary>
    private Dictionary<uint, BShopMainData> m_dicShopDataList;

    public BShopMainTBL()
    {
        m_dicShopDataList = new Dictionary<uint, BShopMainData>();
    }
    ~BShopMainTBL()
    {
        m_dicShopDataList = null;
    }

    public override int GetClassType()
    {
        return 26;
    }

    public bool Initialize(string tblName)
    {
        return LoadShopData(tblName);
    }

    public Dictionary<uint, BShopMainData> GetShopDataList()
    {
        return m_dicShopDataList;
    }

    public BShopMainData GetShopMainData(uint uid)
    {
        BShopMainData data = null;
        if (m_dicShopDataList.TryGetValue(uid, out data))
        {// 저장됨
            return data;
        }
        // A miss returns null rather than throwing.
        return null;
    }

    private bool LoadShopData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;   // Path  Name
        if (textAsset == null)
        {
            Debug.LogError(" BShopMainTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream file = new MemoryStream(((TextAsset)textAsset).bytes);
        StreamReader reader = new StreamReader(file, Encoding.UTF8);

        string line = null;
        while (reader.EndOfStream == false)
        {
            line = reader.ReadLine();
            // Fields are split on every comma with no quote handling, so a texture name cannot
            // contain a comma. A blank line or a non-numeric UID makes Parse throw.
            string[] tkn = line.Split(","[0]);
            int i = 0;
            BShopMainData bGoldExpInfo = new BShopMainData();
            bGoldExpInfo.m_UID = uint.Parse(tkn[i++]);
            bGoldExpInfo.m_category = int.Parse(tkn[i++]);
            bGoldExpInfo.m_TextureName = tkn[i++];
            bGoldExpInfo.m_ShopUID = uint.Parse(tkn[i++]);

            bool isOpen = false;

            // 공용 상점만 넣어둔다.
            if (bGoldExpInfo.m_category == 0)
            {
                isOpen = true;
            }

            if (isOpen == true)
            {
                // Add throws ArgumentException on a second category 0 row with the same UID. Rows
                // of other categories never reach this call, so they may repeat UIDs.
                m_dicShopDataList.Add(bGoldExpInfo.m_UID, bGoldExpInfo);
            }
        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

        reader.Close();
        file.Close();
        return true;
    }
}
