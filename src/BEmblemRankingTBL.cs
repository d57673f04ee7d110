/*
 * Loads emblem ranking rewards in which each emblem spans three consecutive lines. Each line gives
 * a rank range and a reward, and the lines are assembled into one CEmblemRankingInfo per emblem
 * keyed by emblem UID. LoadData tracks the previous UID and a slot index across lines to decide
 * whether a line starts a new emblem or fills the next slot. FindFromTBL then returns the
 * assembled info.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CEmblemRankingInfo
{
    public uint m_uiEmblemUID;
    /// <summary>
    /// Slot i of these four arrays together describes one rank band: min, max, reward UID and
    /// reward value.
    /// </summary>
    public uint[] m_uiRankMin = new uint[3];
    public uint[] m_uiRankMax = new uint[3];
    public uint[] m_uiRewardUID = new uint[3];
    public uint[] m_uiRewardValue = new uint[3];
}

public class BEmblemRankingTBL : ClassObject
{
    #region Member Specifics

	Dictionary<uint, CEmblemRankingInfo> m_EmblemRankinInfoList;

    #endregion
    
    #region Constructor Destructor

    public BEmblemRankingTBL()
    {
		m_EmblemRankinInfoList = new Dictionary<uint, CEmblemRankingInfo>();
    }

    public override int GetClassType()
    {
        return 62;
    }

    #endregion

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The out value is null when the UID is absent, which includes an emblem whose third line was
    /// never read.
    /// </summary>
    public bool FindFromTBL(uint uiEmblemUID, out CEmblemRankingInfo pEmblemRankingInfo)
    {
		return m_EmblemRankinInfoList.TryGetValue( uiEmblemUID, out pEmblemRankingInfo);
    }

    private bool LoadData(string tblName)
    {
        TextAsset file = TBLManager.GetTextAsset(tblName);
        if (null == file)
            return false;

        MemoryStream btStream = new MemoryStream(file.bytes);
        StreamReader stReader = new StreamReader(btStream, System.Text.Encoding.UTF8);

		CEmblemRankingInfo pEmblemRankingInfo = null;
		// State carried from line to line: the last UID seen and the next slot to fill in
		// pEmblemRankingInfo.
		uint uiEmblemUIDBfr = 0;
		uint uiIndex = 0;
        string strLine = null;
        while (!stReader.EndOfStream)
        {
            strLine = stReader.ReadLine();
            string[] strTokens = strLine.Split(new char[] { ',' });
             
            int iToken = 0;

			// Emblem UID 체크
			uint uiEmblemUID = uint.Parse(strTokens[iToken++]);

			// A UID that differs from the previous line starts a new info and fills its current
			// slot, while a repeated UID fills the next slot. Rows for UID 5, 5, 5 fill slots 0, 1
			// and 2. After the third row the index reaches 3 and the info is stored under 5.
			if ( uiEmblemUIDBfr != uiEmblemUID )
			{
				uiEmblemUIDBfr = uiEmblemUID;

				pEmblemRankingInfo = new CEmblemRankingInfo();
				pEmblemRankingInfo.m_uiEmblemUID = uiEmblemUID;

				pEmblemRankingInfo.m_uiRankMin[ uiIndex ] = uint.Parse(strTokens[iToken++]);
				pEmblemRankingInfo.m_uiRankMax[ uiIndex ] = uint.Parse(strTokens[iToken++]);
				pEmblemRankingInfo.m_uiRewardUID[ uiIndex ] = uint.Parse(strTokens[iToken++]);
				pEmblemRankingInfo.m_uiRewardValue[ uiIndex++ ] = uint.Parse(strTokens[iToken++]);
			}
			else
			{
				pEmblemRankingInfo.m_uiRankMin[ uiIndex ] = uint.Parse(strTokens[iToken++]);
				pEmblemRankingInfo.m_uiRankMax[ uiIndex ] = uint.Parse(strTokens[iToken++]);
				pEmblemRankingInfo.m_uiRewardUID[ uiIndex ] = uint.Parse(strTokens[iToken++]);
				pEmblemRankingInfo.m_uiRewardValue[ uiIndex++ ] = uint.Parse(strTokens[iToken++]);

				if ( (uiIndex) >= 3 )	// 3개의 정보가 전부 채워졌으면 리스트에 넣기
				{
					m_EmblemRankinInfoList.Add( pEmblemRankingInfo.m_uiEmblemUID, pEmblemRankingInfo );
					// Resetting here lets the next emblem's first line start again at slot 0.
					uiIndex = 0;
					pEmblemRankingInfo = null;
				}
			}
        }

        Debug.LogWarning("-Player BMissionSingleTBL Data " + m_EmblemRankinInfoList.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

}
