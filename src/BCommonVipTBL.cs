/*
 * Loads VIP tiers from a text asset into a list kept in file order. A tier can be found either by
 * a point value within its range or by its UID. Each line holds the UID, name, point minimum and
 * maximum, then five item/value pairs and five benefit/value pairs, 24 columns in all. Both
 * finders scan the list linearly and return null when nothing matches, so Initialize must run
 * first.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
using System.Collections.Generic;

public class BCommonVipData
{
    public int m_nUID;
    public string m_szName = string.Empty;
    public int m_nVIPPoint_Min;
    public int m_nVIPPoint_Max;

    /// <summary>
    /// LoadData sizes both pair loops by m_nGetItem.Length, so all four arrays must keep the same
    /// length.
    /// </summary>
    public int[] m_nGetItem = new int[5];
    public int[] m_nGetItemValue = new int[5];

    public int[] m_nBenefitType = new int[5];
    public int[] m_nBenefitValue = new int[5];
    
    /// <summary>
    /// Counts the slots whose item ID is positive; zero or negative IDs are not counted. Items in
    /// slots 0 and 3 only give a result of 2.
    /// </summary>
    public int GetItemCount()
    {
        int iCount = 0;
        for (int i = 0; i < 5;++i )
        {
            if(m_nGetItem[i] > 0)
                iCount++;                        
        }
        return iCount;
    }
}

public class BCommonVipTBL : ClassObject
{
    #region Member Specifics
    List<BCommonVipData> BCommonVipDataList;
    #endregion

    #region Constructor Destructor
    public BCommonVipTBL()
    {
        BCommonVipDataList = new List<BCommonVipData>();
    }

    ~BCommonVipTBL() { }
    #endregion

    public override int GetClassType()
    {
        return 96;
    }
    
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private bool LoadData(string tblName)
    {
        TextAsset file = TBLManager.GetTextAsset(tblName);
        if (null == file)
            return false;

        MemoryStream btStream = new MemoryStream(file.bytes);
        StreamReader stReader = new StreamReader(btStream, System.Text.Encoding.UTF8);

        string strLine = null;        
        while (!stReader.EndOfStream)
        {
            BCommonVipData info = new BCommonVipData();
            strLine = stReader.ReadLine();
            string[] strTokens = strLine.Split(new char[] { ',' });

            int iToken = 0;            
            info.m_nUID = int.Parse(strTokens[iToken++]);
            info.m_szName = strTokens[iToken++];
            info.m_nVIPPoint_Min = int.Parse(strTokens[iToken++]);
            info.m_nVIPPoint_Max = int.Parse(strTokens[iToken++]);

            //아이템 &Value            
            for (int i = 0; i < info.m_nGetItem.Length; ++i)
            {
                // Item ID and value alternate within the line, so the pairs occupy columns 4 and
                // 5, 6 and 7, and so on up to 12 and 13.
                info.m_nGetItem[i] = int.Parse(strTokens[iToken++]);
                info.m_nGetItemValue[i] = int.Parse(strTokens[iToken++]);
            }

            for (int i = 0; i < info.m_nGetItem.Length; ++i)
            {
                // Benefit pairs follow in the same alternating layout in columns 14 to 23.
                info.m_nBenefitType[i] = int.Parse(strTokens[iToken++]);
                info.m_nBenefitValue[i] = int.Parse(strTokens[iToken++]);
            }

            BCommonVipDataList.Add(info);
        }

        Debug.LogWarning("-Player BMissionSingleTBL Data " + BCommonVipDataList.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    /// <summary>
    /// Despite the name, matching is by point range, inclusive at both ends, and the first tier in
    /// file order wins. With tiers 0-99 and 100-199, a value of 100 returns the second tier. A
    /// value outside every range returns null.
    /// </summary>
    public BCommonVipData FindFromTBLFromUID(int nPointValue)
    {
        for (int i = 0; i < BCommonVipDataList.Count; ++i)
        {
            if (nPointValue >= BCommonVipDataList[i].m_nVIPPoint_Min && 
                nPointValue <= BCommonVipDataList[i].m_nVIPPoint_Max)
            {
                return BCommonVipDataList[i];
            }
        }

        return null;
    }

    public BCommonVipData FindFromTBLFromLevel(int nLevel)
    {
        for (int i = 0; i < BCommonVipDataList.Count; ++i)
        {
            // Compares the UID column with the level argument.
            if (BCommonVipDataList[i].m_nUID == nLevel)            
            {
                return BCommonVipDataList[i];
            }
        }
        return null;
    }
}
