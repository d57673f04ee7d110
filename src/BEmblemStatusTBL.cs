/*
 * Loads per-emblem stat bonuses from a text asset, one row of EMBLEM_STATUS.eES_MAX integers per
 * status ID. It resolves them both for display and for the player's equipped emblem. GetStatusName
 * maps a stat to a caption from the common string table. GetEmblemStat chains three lookups: the
 * equipped emblem UID in the emblem table, then the status ID that emblem lists for the current
 * level, then the stat column in this table. The emblem table and the common string table must
 * both be initialized for these methods to return anything but defaults.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BEmblemStatusData
{
    public int m_nUID;
    /// <summary>
    /// Indexed by EMBLEM_STATUS values; LoadData fills every slot from the columns after the UID.
    /// </summary>
    public int[] m_Status = new int[(int)EMBLEM_STATUS.eES_MAX];            // 0:P_Control 1:P_Speed 2.C_Stamina 3:C_Recovery 4:C_Mental 5:B_LeftContack 6:B_RightContack 7:B_Power
}

public class BEmblemStatusTBL : ClassObject
{
    Dictionary<int, BEmblemStatusData> m_BEmblemStatusList;

    public BEmblemStatusTBL()
    {
        m_BEmblemStatusList = new Dictionary<int, BEmblemStatusData>();
    }
    ~BEmblemStatusTBL() { }

    public override int GetClassType()
    {
        return 97;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The out value is null whenever false is returned.
    /// </summary>
    public bool FindFromTBL(int _nEmblemID, out BEmblemStatusData _EmblemStatusData)
    {
        return m_BEmblemStatusList.TryGetValue(_nEmblemID, out _EmblemStatusData);
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, BEmblemStatusData> GetEmblemStatusTBL()
    {
        return m_BEmblemStatusList;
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
            BEmblemStatusData info = new BEmblemStatusData();

            strLine = stReader.ReadLine();
            string[] strTokens = strLine.Split(new char[] { ',' });

            int iToken = 0;            
            info.m_nUID = int.Parse(strTokens[iToken++]);

            // Each line therefore needs eES_MAX + 1 columns: the UID is column 0 and stat i is
            // column i + 1.
            for (int i = 0; i < (int)EMBLEM_STATUS.eES_MAX; ++i )
            {
                info.m_Status[i] = int.Parse(strTokens[iToken++]);
            }

            // A repeated status ID makes Add throw.
            m_BEmblemStatusList.Add(info.m_nUID, info);
        }

        Debug.LogWarning("-Player BMissionStatusTBL Data " + m_BEmblemStatusList.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    public string GetStatusName( EMBLEM_STATUS status )
    {
        // Any status without a case, eES_MAX included, falls through to an empty string.
        switch (status)
        {
            case EMBLEM_STATUS.eES_P_CONTROL:   return BCommonStringTBL.GetStringG(220008);            
            case EMBLEM_STATUS.eES_P_SPEED:     return BCommonStringTBL.GetStringG(220009);            
            case EMBLEM_STATUS.eES_C_STAMINA:   return BCommonStringTBL.GetStringG(220010);            
            case EMBLEM_STATUS.eES_C_RECOVERY:  return BCommonStringTBL.GetStringG(220011);            
            case EMBLEM_STATUS.eES_C_MENTAL:    return BCommonStringTBL.GetStringG(220012);            
            case EMBLEM_STATUS.eES_B_LCONTACT:  return BCommonStringTBL.GetStringG(220003);            
            case EMBLEM_STATUS.eES_B_RCONTACT:  return BCommonStringTBL.GetStringG(220004); 
            case EMBLEM_STATUS.eES_B_POWER:     return BCommonStringTBL.GetStringG(220005);
            case EMBLEM_STATUS.eES_C_SPEED:     return BCommonStringTBL.GetStringG(220006);
            case EMBLEM_STATUS.eES_C_THROW:     return BCommonStringTBL.GetStringG(220007);
            case EMBLEM_STATUS.eES_B_DEFENCE:   return BCommonStringTBL.GetStringG(220001);
            case EMBLEM_STATUS.eES_P_PITCH_STAT: return BCommonStringTBL.GetStringG(230214);
        }
        return string.Empty;
    }

    // 현재 설정되어 있는 엠블럼 정보를 기준으로 스텟 가져오기
    public int GetEmblemStat(PLAYERCARD_ADD_STAT ePAddStat)
    {
        // The emblem table comes from GlobalData, and the emblem UID and level come from the
        // player's personal info.
        BEmblemTBL cEmblemTbl = GlobalData.GetTable(TBL_NAME.eTN_EMBLEM_TBL) as BEmblemTBL;
        EmblemData pEmblemData = null;
        // A player whose emblem UID is not in the emblem table gets 0 for every stat.
        if (cEmblemTbl.FindFromTBL((uint)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nEmblemUID, out pEmblemData) == false)
            return 0;

        byte btEEmblemLevel = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btEmblemLevel;

        BEmblemStatusData pEmblemStatusData = null;
        // Emblem level is one-based, so level 1 reads m_nStatusID[0] and level 3 reads
        // m_nStatusID[2]. The level must lie between 1 and the array length of 6 for the index to
        // be valid.
        if (FindFromTBL(pEmblemData.m_nStatusID[btEEmblemLevel - 1], out pEmblemStatusData) == false)
            return 0;

        // Translates the player-card stat into the matching EMBLEM_STATUS column. MAX reads the
        // last column, eES_MAX - 1, and any other value returns 0.
        switch (ePAddStat)
        {
            case PLAYERCARD_ADD_STAT.C_STAMINA: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_C_STAMINA];
            case PLAYERCARD_ADD_STAT.C_RECOVERY: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_C_RECOVERY];
            case PLAYERCARD_ADD_STAT.C_THROW: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_C_THROW];
            case PLAYERCARD_ADD_STAT.C_SPEED: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_C_SPEED];
            case PLAYERCARD_ADD_STAT.C_MENTAL: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_C_MENTAL];
            case PLAYERCARD_ADD_STAT.B_LCONTACT: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_B_LCONTACT];
            case PLAYERCARD_ADD_STAT.B_RCONTACT: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_B_RCONTACT];
            case PLAYERCARD_ADD_STAT.B_POWER: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_B_POWER];
            case PLAYERCARD_ADD_STAT.P_CONTROL: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_P_CONTROL];
            case PLAYERCARD_ADD_STAT.P_SPEED: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_P_SPEED];
            case PLAYERCARD_ADD_STAT.B_DEFENCE: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_B_DEFENCE];
            case PLAYERCARD_ADD_STAT.MAX: return pEmblemStatusData.m_Status[(int)EMBLEM_STATUS.eES_MAX - 1];
        }
        return 0;
    }

}
