/*
 * Loads the items tied to direct-charge packages, one row per package and month, through
 * TBLManager into a list. FindFromTBL returns the row for a package ID and month.
 * BCommonDirectChargeTBL.GetMonthItemListCount relies on that lookup to count packages that have
 * an item for a given month.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BCommonDirectChargeItemData
{
    public int m_nID;               // UID
    public int m_nMonth;            // month
    public int m_nItemUID;          // item table UID
    public string m_szItemImage = string.Empty;     // Popup image
}

public class BCommonDirectChargeItemTBL : ClassObject
{
    /// <summary>
    /// A list searched on both ID and month, so one package ID may appear in several rows.
    /// </summary>
    List<BCommonDirectChargeItemData> m_BCommonDirectChargeItemList;

    //-------------------------------------------------------------------------------------------------
    public BCommonDirectChargeItemTBL()
    {
        m_BCommonDirectChargeItemList = new List<BCommonDirectChargeItemData>();
    }

    //-------------------------------------------------------------------------------------------------
    ~BCommonDirectChargeItemTBL()
    {

    }

    //-------------------------------------------------------------------------------------------------
    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_COMMON_DIRECT_CHARGE_Item_TBL;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    //-------------------------------------------------------------------------------------------------
    bool LoadData(string tblName)
    {
        TextAsset ta = TBLManager.GetTextAsset(tblName);
        if (null == ta)
        {
            return false;
        }

        MemoryStream ms = new MemoryStream(ta.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
        string stfLine = null;


        while (!sr.EndOfStream)
        {
            stfLine = sr.ReadLine();
            // Four columns: ID, month, item UID, image name. The image field stays text and may be
            // empty.
            string[] strList = stfLine.Split(","[0]);

            int i = 0;
            BCommonDirectChargeItemData info = new BCommonDirectChargeItemData();
            info.m_nID = int.Parse(strList[i++]);
            info.m_nMonth = int.Parse(strList[i++]);
            info.m_nItemUID = int.Parse(strList[i++]);
            info.m_szItemImage = strList[i++];

            m_BCommonDirectChargeItemList.Add(info);
        }

        Debug.LogWarning("-Player BCommonDirectChargeItemTBL Data " + m_BCommonDirectChargeItemList.Count + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    //-------------------------------------------------------------------------------------------------
    public BCommonDirectChargeItemData FindFromTBL(int nID, byte btMonth)
    {
        BCommonDirectChargeItemData info = null;

        for (int n = 0; n < m_BCommonDirectChargeItemList.Count; n++)
        {
            // The byte month is widened to int for the comparison. The first row in file order
            // that matches both values wins, and null is returned when none does.
            if (nID == m_BCommonDirectChargeItemList[n].m_nID && btMonth == m_BCommonDirectChargeItemList[n].m_nMonth)
            {
                return m_BCommonDirectChargeItemList[n];
            }
        }

        return info;
    }
}
