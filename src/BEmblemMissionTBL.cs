/*
 * Loads emblem missions from a text asset into a dictionary keyed by mission ID. Missions can be
 * looked up by ID, by the first mission with a given clear type, or through the whole dictionary.
 * Each line has twelve columns: ID, name, clear type, six condition values and three trailing IDs
 * for the reward emblem, title and object. Initialize must run before any lookup sees data.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BEmblemMissionData
{
    public int m_nID;                           // UID
    public string m_szName;                     // 표시되는 이름
    public int m_nClearType;                    // 타입 ( EMBLEM_MISSION_CONDITION ) 
    public int[] m_nClearCondition = new int[6];// EMBLEM_MISSION_CONDITION에 해당되는 조건 갯수
    public int m_nRewardEmblemID;               // 보상으로 받는 엠블럼 정보
    public int m_nMissionTitleID;               // 찢겨진 치즈 팝업에 들어가는 타이틀 이미지 인덱스
    public int m_nMissionObjectID;              // 찢겨진 치즈 팝업에 들어가는 임무설명 이미지 인덱스
}

public class BEmblemMissionTBL : ClassObject
{
    Dictionary<int, BEmblemMissionData> m_BEmblemMissionList;

    public BEmblemMissionTBL()
    {
        m_BEmblemMissionList = new Dictionary<int, BEmblemMissionData>();
    }
    ~BEmblemMissionTBL(){}

    public override int GetClassType()
    {
        return 96;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Thin wrapper over TryGetValue; the out value is null whenever false is returned.
    /// </summary>
    public bool FindFromTBL(int _nEmblemID, out BEmblemMissionData _EmblemMissionData)
    {
        return m_BEmblemMissionList.TryGetValue(_nEmblemID, out _EmblemMissionData);
    }

    /// <summary>
    /// Scans in the dictionary's enumeration order and returns only the first match, so other
    /// missions with the same clear type are not reachable here. Returns null when none match.
    /// </summary>
    public BEmblemMissionData GetDataByType(int _nClearType)
    {
        foreach (KeyValuePair<int, BEmblemMissionData> element in m_BEmblemMissionList)
        {
            if (element.Value.m_nClearType == _nClearType)
                return element.Value;
        }
        return null;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, BEmblemMissionData> GetEmblemMissionTBL()
    {
        return m_BEmblemMissionList;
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
            BEmblemMissionData info = new BEmblemMissionData();
            strLine = stReader.ReadLine();
            string[] strTokens = strLine.Split(new char[] { ',' });

            int iToken = 0;

            //Raw Data
            info.m_nID = int.Parse(strTokens[iToken++]);
            info.m_szName = strTokens[iToken++];
            info.m_nClearType = int.Parse(strTokens[iToken++]);

            // The loop bound is the array length, so six condition columns sit between the clear
            // type and the reward emblem ID.
            for (int i = 0; i < info.m_nClearCondition.Length; ++i)
            {
                info.m_nClearCondition[i] = int.Parse(strTokens[iToken++]);
            }

            info.m_nRewardEmblemID = int.Parse(strTokens[iToken++]);
            info.m_nMissionTitleID = int.Parse(strTokens[iToken++]);
            info.m_nMissionObjectID = int.Parse(strTokens[iToken++]);
            // A repeated ID makes Add throw and stops the load.
            m_BEmblemMissionList.Add(info.m_nID, info);
        }

        Debug.LogWarning("-Player BMissionSingleTBL Data " + m_BEmblemMissionList.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

}
