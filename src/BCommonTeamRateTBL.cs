/*
 * Loads team-rate bands, each a UID with a min and a max, into a dictionary keyed by UID.
 * GetTeamRate maps an average value to a band index by walking the dictionary. It returns one less
 * than the UID of the first band whose max is at least the given average.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BCommonTeamRateTBL : ClassObject
{
    #region Member Specifics
    Dictionary<UInt32, BCommonTeamRate> m_CommonTeamRateTBL;
    #endregion

    #region Constructor Destructor
    public BCommonTeamRateTBL()
    {
        m_CommonTeamRateTBL = new Dictionary<uint, BCommonTeamRate>();
    }

    ~BCommonTeamRateTBL() { }
    #endregion

    public override int GetClassType()
    {
        return 45;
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
            strLine = stReader.ReadLine();
            string[] strTokens = strLine.Split(new char[] { ',' });

            BCommonTeamRate BCommonTeamRateData = new BCommonTeamRate();

            int iToken = 0;

            BCommonTeamRateData.m_UID = uint.Parse(strTokens[iToken++]);
			BCommonTeamRateData.m_Text = strTokens[iToken++];
			BCommonTeamRateData.m_min = int.Parse(strTokens[iToken++]);
			BCommonTeamRateData.m_max = int.Parse(strTokens[iToken++]);

            // A repeated UID makes Add throw.
            m_CommonTeamRateTBL.Add(BCommonTeamRateData.m_UID, BCommonTeamRateData);
        }

        Debug.LogWarning("-Player m_CommonTeamRateTBL Data " + m_CommonTeamRateTBL.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// pData is null when the UID is absent.
    /// </summary>
    public bool FindFromTBL(uint uid, out BCommonTeamRate pData)
    {
        if (m_CommonTeamRateTBL.TryGetValue(uid, out pData))
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// m_min is never consulted. With band UID 1 (max 60) and band UID 2 (max 70) enumerated in
    /// that order, avg 65 skips band 1, matches band 2 and returns 1. Avg 50 returns 0 from band 1,
    /// and avg 80 matches nothing and also returns 0. The result depends on the dictionary's
    /// enumeration order.
    /// </summary>
    public int GetTeamRate(int avg )
    {        
        foreach (var item in m_CommonTeamRateTBL)
        {
            if (avg <= item.Value.m_max)
            {
                
                return (int)item.Key-1;
            }
        }
        return 0;
    }
}
