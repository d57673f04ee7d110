/*
 * Loads purchase offers through TBLManager into a dictionary keyed by UID. FindFromTBL looks up an
 * offer by UID, and FindPID scans for a market and product ID pair. GetChargeTBL returns a
 * reference to the dictionary itself, so changes a caller makes affect later lookups.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BCommonCharge
{
    public UInt32 m_UID;
    public string m_Name;
    public byte m_Type;
    public float m_MoneyCost;
    public Int32 m_Star;
    public Int32 m_StarBonus;
    public Int32 m_UseStar;
    public Int32 m_Gold;
    public Int32 m_GoldBonus;
    public byte m_Market;
    public string m_PID;
    public int m_BonusIconType;
    public string m_BonusValue;
    /// <summary>
    /// Holds one first-charge value per COMMON_CHARGE_BENEFIT slot up to eCCB_MAX, read from the
    /// row's trailing columns.
    /// </summary>
    public int[] m_nFirstChargeList = new int[(byte)COMMON_CHARGE_BENEFIT.eCCB_MAX];
}

public class BCommonChargeTBL : ClassObject
{
    /// <summary>
    /// Keyed by m_UID; a duplicate UID makes Add throw.
    /// </summary>
    Dictionary<UInt32, BCommonCharge> m_GroundTBL;

    public BCommonChargeTBL()
    {
        m_GroundTBL = new Dictionary<UInt32, BCommonCharge>();
    }

    ~BCommonChargeTBL()
    {

    }

    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_COMMON_CHARGE_TBL;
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
            // Column layout: 0 UID, 1 skipped, 2 type, 3 cost, 4-8 star and gold amounts, 9
            // market, 10 PID, 11 icon type, 12 bonus text, 13-16 skipped. The benefit values
            // follow from column 17.
            string[] strList = stfLine.Split(","[0]);

            BCommonCharge data = new BCommonCharge();
            int i = 0;
            data.m_UID = UInt32.Parse(strList[i++]);
            i++;//ShopItem
            data.m_Type = byte.Parse(strList[i++]);
            // Read with the invariant culture, so costs such as "1.99" parse alike in every locale.
            data.m_MoneyCost = float.Parse(strList[i++], System.Globalization.CultureInfo.InvariantCulture);
            data.m_Star = Int32.Parse(strList[i++]);
            data.m_StarBonus = Int32.Parse(strList[i++]);
            data.m_UseStar = Int32.Parse(strList[i++]);
            data.m_Gold = Int32.Parse(strList[i++]);
            data.m_GoldBonus = Int32.Parse(strList[i++]);            
            data.m_Market = byte.Parse(strList[i++]);
            data.m_PID = strList[i++];
            data.m_BonusIconType = int.Parse(strList[i++]);
            data.m_BonusValue = strList[i++];
            // These four skips move the read position from 13 to 17, where the benefit columns
            // begin.
            i++;
			i++;
			i++;//Index
            i++;//Desc

            for (int nCnt = 0; nCnt < (int)(COMMON_CHARGE_BENEFIT.eCCB_MAX); ++nCnt)
            {
                data.m_nFirstChargeList[nCnt]= Int32.Parse(strList[i++]);
            }

            m_GroundTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BCommonChargeTBL Data " + m_GroundTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }



    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(UInt32 ID, out BCommonCharge pData)
    {
        if (m_GroundTBL.TryGetValue(ID, out pData))
            return true;

        return false;
    }

    public bool FindPID(int nVersion, string strPID, out BCommonCharge pData)
    {
        foreach (KeyValuePair<UInt32, BCommonCharge> it in m_GroundTBL)
        {
            // The market byte is compared with nVersion as an int. The PID match uses string ==,
            // which is ordinal and case-sensitive. The first match in enumeration order is
            // returned, and pData is null otherwise.
            if (it.Value.m_Market == nVersion
                && it.Value.m_PID == strPID)
            {
                pData = it.Value;
                return true;
            }
        }

        pData = null;
        return false;
    }

    public Dictionary<UInt32, BCommonCharge> GetChargeTBL()
    {
        return m_GroundTBL;
    }
}
