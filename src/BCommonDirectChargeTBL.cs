/*
 * Loads direct-charge packages through TBLManager into a dictionary keyed by package ID. It offers
 * lookups by ID, by market and purchase code, by type, and by define code. The type and define
 * lookups only consider packages whose market equals BuildInfo.buildType cast to a byte.
 * GetMonthItemListCount joins this table with BCommonDirectChargeItemTBL, fetched from GlobalData,
 * to count packages that have an item for a month.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BCommonDirectChargeData
{
    public int m_nID;            // UID
    public byte m_btType;		// 0: 일반 1: 한달패키지 2: 1회 고정팩 3: 1회 한도팩
    public byte m_btDefine;		// modeparam, 일반, 고정팩은 게임에 정의된 상품코드가 있다.
    public string m_szName = string.Empty;		// 유저 표시 이름
    public float m_fUseMoney;		// 사용되는 돈
    public byte m_btMarket;		// 0: 구글 1: 애플 2: 원스토어 3: NHN
    public string m_szPurchaseCode = string.Empty;		// 구매 코드
    public byte m_btMaxBuyCount;	// 구매 제한 횟수
    public int m_nLinkItem;		// 구매와 연동되는 BMallTBL아이템 UID

    public int m_nVIPPoint;		// 이 패키지 구매로 받는 VIP Point

    public int m_nSubtractDay;		// 다음에 구입하는 월 패키지 구매 일 차감
    public int m_nSubtractPercent;	// 다음에 구입하는 월 패키지 판매액 차감

    public int m_nMaxKeepDay;		// 해당 패키지가 최대로 가질수 있는 날 (남은날 + 추가구매일수 = 최대 일수)    
};

public class BCommonDirectChargeTBL : ClassObject
{
    /// <summary>
    /// Keyed by m_nID; a duplicate ID makes Add throw.
    /// </summary>
    Dictionary<int,  BCommonDirectChargeData> m_BCommonDirectChargeList;

    //-------------------------------------------------------------------------------------------------
    public BCommonDirectChargeTBL()
    {
        m_BCommonDirectChargeList = new Dictionary<int, BCommonDirectChargeData>();
    }

    //-------------------------------------------------------------------------------------------------
    ~BCommonDirectChargeTBL()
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
            // Thirteen columns, in the order of the fields below. The price is parsed with the
            // invariant culture, and a byte column above 255 throws OverflowException.
            string[] strList = stfLine.Split(","[0]);

            int i = 0;
            BCommonDirectChargeData info = new BCommonDirectChargeData();
            info.m_nID = int.Parse(strList[i++]);
            info.m_btType = byte.Parse(strList[i++]);
            info.m_btDefine = byte.Parse(strList[i++]);
            info.m_szName = strList[i++];
            info.m_fUseMoney = float.Parse(strList[i++], System.Globalization.CultureInfo.InvariantCulture);
            info.m_btMarket = byte.Parse(strList[i++]);
            info.m_szPurchaseCode = strList[i++];
            info.m_btMaxBuyCount = byte.Parse(strList[i++]);
            info.m_nLinkItem = int.Parse(strList[i++]);
            info.m_nVIPPoint = int.Parse(strList[i++]);
            info.m_nSubtractDay = int.Parse(strList[i++]);
            info.m_nSubtractPercent = int.Parse(strList[i++]);
            info.m_nMaxKeepDay = int.Parse(strList[i++]);
            
            m_BCommonDirectChargeList.Add(info.m_nID, info);
        }

        Debug.LogWarning("-Player BCommonDirectChargeTBL Data " + m_BCommonDirectChargeList.Count + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    //-------------------------------------------------------------------------------------------------
    public BCommonDirectChargeData FindFromTBL(int nID)
    {
        BCommonDirectChargeData info = null;

        if (m_BCommonDirectChargeList.TryGetValue(nID, out info))
        {
            return info;
        }

        return null;
    }

    //-------------------------------------------------------------------------------------------------
    public bool FindPID(int nVersion, string strPID, out BCommonDirectChargeData pData)
    {
        foreach (KeyValuePair<int, BCommonDirectChargeData> it in m_BCommonDirectChargeList)
        {
            // Returns the first match in dictionary enumeration order, with pData null on a miss.
            // The purchase code comparison is ordinal and case-sensitive.
            if (it.Value.m_btMarket == nVersion
                && it.Value.m_szPurchaseCode == strPID)
            {
                pData = it.Value;
                return true;
            }
        }

        pData = null;
        return false;
    }

    //-------------------------------------------------------------------------------------------------
    public void GetListFromTBL(byte btType, out List<BCommonDirectChargeData> dataList)
    {
        // Always a new list, empty when nothing matches.
        dataList = new List<BCommonDirectChargeData>();
        // The build type is narrowed to a byte so it can be compared with m_btMarket; packages for
        // other markets are left out.
        byte nBuildType = (byte)BuildInfo.buildType;

        foreach (KeyValuePair<int, BCommonDirectChargeData> it in m_BCommonDirectChargeList)
        {
            if (it.Value.m_btType == btType && it.Value.m_btMarket == nBuildType)
            {
                dataList.Add(it.Value);
            }
        }
    }

    //-------------------------------------------------------------------------------------------------
    public BCommonDirectChargeData FindTBLFromDefine(byte nDefine)
    {
        BCommonDirectChargeData info = null;
        byte nBuildType = (byte)BuildInfo.buildType;

        foreach (KeyValuePair<int, BCommonDirectChargeData> it in m_BCommonDirectChargeList)
        {
            // Returns the first package, in enumeration order, with this define code in the
            // current build's market; null when there is none.
            if (it.Value.m_btDefine == nDefine && it.Value.m_btMarket == nBuildType)
            {                
                return it.Value;
            }
        }

        return info;
    }

    public int GetMonthItemListCount(byte btType, byte btMonth)
    {
        int nCount = 0;
        byte nBuildType = (byte)BuildInfo.buildType;
        // Fetched once per call. Its FindFromTBL is a linear scan, so the count costs roughly
        // packages times item rows.
        BCommonDirectChargeItemTBL tbl = (BCommonDirectChargeItemTBL)GlobalData.GetTable(TBL_NAME.eTN_COMMON_DIRECT_CHARGE_Item_TBL);

        foreach (KeyValuePair<int, BCommonDirectChargeData> it in m_BCommonDirectChargeList)
        {
            if (it.Value.m_btType == btType && it.Value.m_btMarket == nBuildType)
            {
                // A package counts once, however many item rows it has, since FindFromTBL returns
                // at most one row. With two matching packages and only one having an item for
                // month 3, the result is 1.
                if (tbl.FindFromTBL(it.Value.m_nID, btMonth) != null)
                        nCount++;
            }
        }

        return nCount;
    }
}
