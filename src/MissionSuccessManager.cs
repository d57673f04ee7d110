/*
 * Tracks mission progress for the local player and exchanges mission messages with the server.
 * MisssionManager keeps a 30-slot array of counters, one per condition type, and a list of active
 * daily and weekly missions. Game records come in through UpdateMissionEnvironment, which sends an
 * emblem-mission request plus one daily request for each matching condition of an unfinished
 * mission. Server answers come in through onNetworkEventHandler, which hands them to the _ANS_
 * readers; these update counters, replace the mission list and raise popup flags. Initialize must
 * supply the tables, and SetNetworkManager the connection, before any request or answer is
 * handled.
 */
using UnityEngine;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Reward record with five reward item slots and five count slots at matching indices, plus emblem
/// reward fields. Every field starts at zero.
/// </summary>
public class CMissionRewardData
{
    public uint m_uiMissionUID = 0;
    public uint m_uiMissionTitleUID = 0;
    public uint[] m_uiRewardUID = new uint[5];
    public uint[] m_uiRewardCount = new uint[5];
    public uint m_uiRewardPoint = 0;
    public uint m_uiRewardEmblem = 0;
    public uint m_uiRewardEmblemCount = 0;
    public uint m_uiRewardEmblemRewardUID = 0;
    public uint m_uiRewardEmblemRewardCnt = 0;
}

/// <summary>
/// One completed emblem mission as reported by the server. A value of -1 means the UID is not set
/// yet, and _ANS_MISSION_SUCCESS fills all three fields before it queues the element.
/// </summary>
public class MissionSuccessElement
{
    public int m_nEmblemUID = -1;
    public int m_nMissionUID = -1;
    public byte m_btEmblumLevel = 0;
}

public class MisssionManager
{
    //------------------------------------------------------------------
    // Constructor
    public MisssionManager()
    {

    }

    //------------------------------------------------------------------
    // Public member variable part
    public bool AutoPlay
    {
        get { return m_bAutoPlay; }
        set { m_bAutoPlay = value; }
    }
    public bool DailyPopup
    {
        get { return m_bDailyPopup; }
        set { m_bDailyPopup = value; }
    }
    public bool WeeklyPopup
    {
        get { return m_bWeeklyPopup; }
        set { m_bWeeklyPopup = value; }
    }

    //------------------------------------------------------------------
    // Public member function part
    public void Initialize(TBLManager TblManager)
    {
        // A null manager leaves every table reference unset, so later calls that use the tables
        // need Initialize to have received a real manager first.
        if (TblManager != null)
        {
            m_SingleTable = TblManager.GetTable(TBL_NAME.eTN_MISSION_SINGLE_TBL) as BMissionSingleTBL;
            m_EmblemTable = TblManager.GetTable(TBL_NAME.eTN_MISSION_EMBLEM_TBL) as BEmblemMissionTBL;
            m_DailyTable = TblManager.GetTable(TBL_NAME.eTN_MISSION_DAILY_TBL) as BMissionDailyTBL;
            m_AssignTBL = TblManager.GetTable(TBL_NAME.eTN_MISSION_ASSIGN_TBL) as BMissionAssignTBL;
            m_RewardItemTBL = TblManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        }
    }

    public void Update()
    {
    }
    public void SetNetworkManager(s_NetManager netManager)
    {
        // The first non-null manager passed in is kept, and later calls do not replace it.
        if (m_NetManager == null)
            m_NetManager = netManager;
    }
    public bool onNetworkEventHandler(PROTOCAL_TYPE eProtocolType)
    {
        // Returns the result of the matching reader. An unknown protocol logs an error and returns
        // false without reading from the stream.
        switch (eProtocolType)
        {
            case PROTOCAL_TYPE.A_MISSION_SUCCESS:
                return _ANS_MISSION_SUCCESS();
            case PROTOCAL_TYPE.A_MISSION_SUCCESS_DAILY:
                return _ANS_MISSION_SUCCESS_DAILY();
            case PROTOCAL_TYPE.A_MISSION_DAILY:
                return _ANS_MISSION_DAILY(); 
            case PROTOCAL_TYPE.A_MISSION_WEEKLY:
                return _ANS_MISSION_WEEKLY();
            default:
                Debug.LogError("ERROR : MisssionManager::onNetworkEventHandler() - Not Defined Protocol Type : " + eProtocolType);
                return false;
        }
    }

    public void ClearAllMissionData()
    {
        // Zeroes the 30 condition counters first, then empties the mission list.
        ResetMissionEnvironment();
        ClearDailyMission();
    }

    public void SetDailyMission(uint uiIndex, uint uiMissionUID, byte[] btConditionValue)
    {
        CDailyMission missionData = new CDailyMission();
        // Looks up the mission by UID in the daily table. An unknown UID logs an error and adds
        // nothing to the list or the counters.
        if (m_DailyTable.GetDailyMission(uiMissionUID, out missionData) == false)
        {
            Debug.LogError("ERROR : MissionManager::SetDailyMission() invalidate Mission UID : " + uiMissionUID);
            return;
        }

        bool bMissionComplete = true;
        for (int i = 0; i < 5; ++i )
        {
            // Each of the five conditions writes its value into the counter slot indexed by its
            // condition type. Conditions of type 0 also write, into slot 0.
            m_MissionEnvironment[missionData.m_MissionInfo.m_MissionConditionType[i]] = btConditionValue[i];

            // Only conditions with a positive type count toward completion. For example, types
            // {4,0,0,0,0} with values {2,...} against required {3,...} give false, because 2 < 3.
            if (0 < missionData.m_MissionInfo.m_MissionConditionType[i])
            {
                bMissionComplete &= (btConditionValue[i] >= missionData.m_MissionInfo.m_MissionConditionValue[i]);
            }
        }

        missionData.m_bDailyEnable = true;
        missionData.m_bDailyComplete = bMissionComplete;

        // Missions are appended, so the list keeps them in the order they arrived.
        m_DailyMissionProgress.Add(missionData);
    }


    public void ClearDailyMissionType(int nMissionType)
    {
        // Walks backwards so that RemoveAt does not shift entries not yet visited. Missions of
        // other types keep their order.
        for (int i = m_DailyMissionProgress.Count - 1; i >= 0; i-- )
        {
            if (m_DailyMissionProgress[i].m_MissionInfo.m_MissionType == nMissionType)
            {
                m_DailyMissionProgress.RemoveAt(i);
            }
        }
    }

    public void ResetMissionEnvironment()
    {
        for (int i = 0; i < 30; )
        {
            m_MissionEnvironment[i] = 0;

            ++i;
        }
    }

    public uint GetMissionEnvironmentValue(E_MISSION_NEW_CONDITION_TYPE eConditionType)
    {
        // Rejects types outside 0..29, the bounds of m_MissionEnvironment, and returns 0 as for an
        // unset counter.
        if ((int)eConditionType < 0 || 30 <= (int)eConditionType)
        {
            Debug.LogError("ERROR : MissionManager::GetMissionEnvironmentValue() Invalid Condition type : " + eConditionType);
            return 0;
        }

        return m_MissionEnvironment[(int)eConditionType];
    }

    public BMissionDailyTBL GetDailyMissionTBL()
    {
        return m_DailyTable;
    }

    public void ClearDailyMission()
    {
        // Each entry is reset before the list is cleared. A caller that kept a reference to a
        // CDailyMission therefore sees it as disabled, incomplete and with UID 0.
        for (int i = 0; i < m_DailyMissionProgress.Count; )
        {
            m_DailyMissionProgress[i].m_bDailyComplete = false;
            m_DailyMissionProgress[i].m_bDailyEnable = false;
            m_DailyMissionProgress[i].m_MissionInfo.m_MissionUID = 0;

            ++i;
        }

        m_DailyMissionProgress.Clear();
    }

    public CDailyMission GetDailyMission(uint uiIndex)
    {
        // The index is a position in the progress list. Any index at or past Count returns null.
        if (m_DailyMissionProgress.Count <= uiIndex)
        {
            return null;
        }

        return m_DailyMissionProgress[(int)uiIndex];
    }
    public CDailyMission GetDailyMissionByUID(uint uiMissionUID)
    {
        // Linear search that returns the first entry with this UID, or null if there is none.
        for (int i = 0; i < m_DailyMissionProgress.Count;i++ )
        {
            if (uiMissionUID == m_DailyMissionProgress[i].m_MissionInfo.m_MissionUID)
            {
                return m_DailyMissionProgress[i];
            }
        }

        return null;
    }
    public void UpdateMissionEnvironment(PLAYERCARD_RECORD eRecordType, byte btValue)
    {
        Debug.Log("UpdateMissionEnvironment : " + eRecordType);
        // Only the listed record types are passed on. Any other record type only produces the log
        // line above.
        switch (eRecordType)
        {
            case PLAYERCARD_RECORD.HIT1:            MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1, btValue);            break;
            case PLAYERCARD_RECORD.HIT2:            MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT2, btValue);            break;
            case PLAYERCARD_RECORD.HIT3:            MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT3, btValue);            break;
            case PLAYERCARD_RECORD.HOMERUN:         MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HOMERUN, btValue);         break;
            case PLAYERCARD_RECORD.BALLS:           MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_BALLS, btValue);           break;
            case PLAYERCARD_RECORD.STEAL_SUCCESS:   MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_STEAL_SUCCESS, btValue);   break;
            case PLAYERCARD_RECORD.SACRIFICE_HIT:   MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_SACRIFICE_HIT, btValue);   break;
            case PLAYERCARD_RECORD.SACRIFICE_FLY:   MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_SACRIFICE_FLY, btValue);   break;
            case PLAYERCARD_RECORD.P_STRIKEOUTS:    MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_STRIKEOUTS, btValue);     break;
            case PLAYERCARD_RECORD.QS:              MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_QS, btValue);              break;
            case PLAYERCARD_RECORD.SAVE:            MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_SAVE, btValue);            break;

            case PLAYERCARD_RECORD.B_CYCLINGHIT:              MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_CYCLING_HIT, btValue);             break;
            case PLAYERCARD_RECORD.B_3030CLUB:                MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_3030_CLUB, btValue);               break;
        }
    }

    public void MissionSuccess(E_MISSION_NEW_CONDITION_TYPE eConditionType, byte btValue)
    {
        // The emblem-mission request is written before the daily requests. Either one may send
        // nothing if there is no match.
        _REQ_MISSION_SUCCESS_SINGLE(eConditionType, btValue);
        _REQ_MISSION_SUCCESS_DAILY(eConditionType, btValue);
    }

    public UnityEngine.GameObject ActiveDailyMission()
    {
        // Returns null while a common dialog, the pause popup or either mission notice popup is
        // showing, so a notice never opens over another popup. Otherwise it opens the daily notice
        // only when DailyPopup is set.
        if(GameUI.IsActive_CommonDlg())
        {
            return null;
        }

        if (GameUI.IsActive_GamePausePopup())
        {
            return null;
        }

        if (GameUI.IsActive_MissionNoticePopup())
        {
            return null;
        }

        if (GameUI.IsActive_MissionWeeklyPopup())
        {
            return null;
        }

        if(DailyPopup)
        {
            return GameUI.OpenMissionNoticeDailyMissionPopup();
        }

        return null;
    }
    public UnityEngine.GameObject ActiveWeeklyMission()
    {
        // Same checks as ActiveDailyMission, but this one tests WeeklyPopup and opens the weekly
        // notice.
        if (GameUI.IsActive_CommonDlg())
        {
            return null;
        }

        if (GameUI.IsActive_GamePausePopup())
        {
            return null;
        }

        if (GameUI.IsActive_MissionNoticePopup())
        {
            return null;
        }

        if (GameUI.IsActive_MissionWeeklyPopup())
        {
            return null;
        }
        if (WeeklyPopup)
        {
            return GameUI.OpenMissionNoticeWeeklyMissionPopup();
        }
        return null;
    }

    public void SetAutoClosePopup()
    {
        
        // Arms m_PopupTimer with 1.5, and AutoClosePopup then polls it.
        m_PopupTimer.Init(1.5f, 0f);
    }

    public void AutoClosePopup()
    {
        // When the timer's Update returns true, m_PopupTimer is reset to zero and
        // m_PopupInvokeTimer is armed with 0.5 instead.
        if (m_PopupTimer.Update())
        {
            m_PopupTimer.Init(0,0);
            m_PopupInvokeTimer.Init(0.5f, 0f);
        }
    }
    //------------------------------------------------------------------
    // Private member function part
    private bool IsPlayingCheck(E_MISSION_NEW_CONDITION_TYPE eConditionType)
    {
        // Returns false for the listed in-game record conditions unless the game manager's class
        // type is 6. Every other condition returns true.
        switch(eConditionType)
        {
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT2:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT3:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HOMERUN:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_BALLS:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_STEAL_SUCCESS:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_SACRIFICE_HIT:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_SACRIFICE_FLY:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_STRIKEOUTS:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_CG:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_SHO:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_SAVE:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_QS:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_CYCLING_HIT:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_3030_CLUB:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_DOUBLEPLAY:
            case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_PERFECTGAME:
                if (GlobalData.GetGameManager().GetClassType() != 6)
                    return false;
                break;

        }
        return true;
    }
    
    public void _REQ_MISSION_SUCCESS_SINGLE(E_MISSION_NEW_CONDITION_TYPE eConditionType, byte btCount)
    {
        // Finds the emblem mission for this condition type. If there is none, the method logs an
        // error and sends nothing. Otherwise it writes one R_MISSION_SUCCESS message with the
        // mission id and the count.
        BEmblemMissionData data = m_EmblemTable.GetDataByType((int)eConditionType);
        if (data == null)
        {
            Debug.LogError("Failed Find Data : " + eConditionType);
            return;
        }
        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_SUCCESS);
        m_NetManager.Write.Serialize(data.m_nID);
        m_NetManager.Write.Serialize(btCount);
        m_NetManager.Write.SerializeEnd();
    }

    public void _REQ_MISSION_SUCCESS_DAILY(E_MISSION_NEW_CONDITION_TYPE eConditionIndex, byte btValue)
    {
        // Missions already marked complete are skipped. A mission that has this condition in
        // several of its five slots sends one message per slot, each with the mission UID, the
        // slot index j as a byte, and the value.
        for (int i = 0; i < m_DailyMissionProgress.Count; i++)
        {
            if (m_DailyMissionProgress[i].m_bDailyComplete)
                continue;

            for (int j = 0; j < 5; j++ )
            {
                if (m_DailyMissionProgress[i].m_MissionInfo.m_MissionConditionType[j] == (int)eConditionIndex)
                {
                    m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_SUCCESS_DAILY);
                    m_NetManager.Write.Serialize(m_DailyMissionProgress[i].m_MissionInfo.m_MissionUID);
                    m_NetManager.Write.Serialize((byte)j);
                    m_NetManager.Write.Serialize(btValue);
                    m_NetManager.Write.SerializeEnd();
                }
            }
        }
    }
    public void _REQ_MISSION_DAILY()
    {
        // The message carries only the protocol type between SerializeStart and SerializeEnd.
        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_DAILY);
        m_NetManager.Write.SerializeEnd();
    }
    public void _REQ_MISSION_WEEKLY()
    {
        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_WEEKLY);
        m_NetManager.Write.SerializeEnd();
    }


    public bool _ANS_MISSION_SUCCESS()
    {
        // All four fields are read before any check, so every early return still leaves the reader
        // past this message.
        byte btErrorCode = m_NetManager.Read.ReadByte();             // Error Code
        int nMissionUID = m_NetManager.Read.ReadInt32();              // Completed MissionID
        int nEmblemUID = m_NetManager.Read.ReadInt32();               // Emblem ID
        byte btEmblumLevel = m_NetManager.Read.ReadByte();             // Emblem Level
        if (0 != btErrorCode)
        {
            Debug.LogError("ERROR : MissionManager::_ANS_MISSION_SUCCESS_SINGLE() error code : " + btErrorCode);
            return false;
        }

        // Levels outside 1..6 return false without queuing anything.
        if (0 == btEmblumLevel || 6 < btEmblumLevel)
        {
            return false;
        }

        BEmblemTBL m_EmblemTBL = GlobalData.GetTable(TBL_NAME.eTN_EMBLEM_TBL) as BEmblemTBL;
        EmblemData m_EmblemData = null;
        // An emblem missing from the emblem table returns true, but nothing is queued and no popup
        // opens.
        if (m_EmblemTBL.FindFromTBL((uint)nEmblemUID, out m_EmblemData) == false)
        {
            return true;
        }

        BEmblemMissionTBL m_EmblemMissionTBL = GlobalData.GetTable(TBL_NAME.eTN_MISSION_EMBLEM_TBL) as BEmblemMissionTBL;
        BAchievementTBL m_AchievementTBL = GlobalData.GetTable(TBL_NAME.eTN_ACHIEVEMENT_TBL) as BAchievementTBL;

        BAchievement m_Achievement = null;
        BEmblemMissionData m_EmblemMissionData = null;
        // For the three hit clear types, home run and strikeouts, each of the first three IDs of a
        // fixed achievement row is incremented by one. Other clear types, or an emblem missing
        // from the mission table, skip this step.
        if (m_EmblemMissionTBL.FindFromTBL(nEmblemUID, out m_EmblemMissionData) == true)
        {
            switch((E_MISSION_NEW_CONDITION_TYPE)m_EmblemMissionData.m_nClearType)
            {
                case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1:
                case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT2:
                case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT3:
                {
                    if (m_AchievementTBL.FindFromTBL(2000001, out m_Achievement) == true)
                    {
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[0], 1);
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[1], 1);
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[2], 1);
                    }
                }
                break;
                case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HOMERUN:
                {
                    if (m_AchievementTBL.FindFromTBL(2000004, out m_Achievement) == true)
                    {
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[0], 1);
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[1], 1);
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[2], 1);
                    }
                }
                break;
                case E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_P_STRIKEOUTS:
                {
                    if (m_AchievementTBL.FindFromTBL(2000009, out m_Achievement) == true)
                    {
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[0], 1);
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[1], 1);
                        SocialManager.IncrementAchievement(m_Achievement.m_AchievemenID[2], 1);
                    }
                }
                break;
            }
        }

        // The element is queued before the class-type check, so it is recorded even when no popup
        // opens now.
        MissionSuccessElement element = new MissionSuccessElement();
        element.m_nEmblemUID = nEmblemUID;
        element.m_nMissionUID = nMissionUID;
        element.m_btEmblumLevel = btEmblumLevel;
        m_MissionSuccessList.Add(element);


        // When the game manager's class type is 6 or 2, no popup opens here and the queued element
        // waits in m_MissionSuccessList.
        if (GlobalData.GetGameManager().GetClassType() == 6 ||
            GlobalData.GetGameManager().GetClassType() == 2)
            return true;



        GameUI.OpenGetMissionEmblemPopup();

        return true;
    }

    public bool _ANS_MISSION_SUCCESS_DAILY()
    {
        // The error code is read and checked first. On an error, the remaining fields are left
        // unread.
        byte btErrorCode = m_NetManager.Read.ReadByte();
        if (0 != btErrorCode)
        {
            Debug.LogError("ERROR : MissionManager::_ANS_MISSION_SUCCESS_DAILY() error code : " + btErrorCode);
            return false;
        }

        byte btIsComplete = m_NetManager.Read.ReadByte();
        uint uiMissionUID = m_NetManager.Read.ReadUInt32();
        byte btConditionIndex = m_NetManager.Read.ReadByte();
        byte btCount = m_NetManager.Read.ReadByte();

        // Every list entry with the UID is updated. Its complete flag follows the server byte, and
        // only the counter for the condition at btConditionIndex grows by btCount. For example,
        // slot 1 of type 7 with btCount 2 adds 2 to m_MissionEnvironment[7]. An index of 5 or more
        // changes no counter.
        for (int i = 0; i < m_DailyMissionProgress.Count; i++)
        {
            if (m_DailyMissionProgress[i].m_MissionInfo.m_MissionUID == uiMissionUID)
            {
                // Daily mission's complete = (true / false)
                m_DailyMissionProgress[i].m_bDailyComplete = (0 < btIsComplete ? true : false);


                for (int j = 0; j < 5; ++j)
                {
                    if (j == btConditionIndex)
                    {
                        // Daily mission's condition type
                        E_MISSION_NEW_CONDITION_TYPE eConditionType = (E_MISSION_NEW_CONDITION_TYPE)m_DailyMissionProgress[i].m_MissionInfo.m_MissionConditionType[j];
                        // An out-of-range type returns false, but the complete flag has already
                        // been set by then.
                        if ((int)eConditionType < 0 || 30 <= (int)eConditionType)
                        {
                            Debug.LogError("ERROR : MissionManager::AddMissionEnvironment() Invalid Condition type : " + eConditionType);
                            return false;
                        }

                        m_MissionEnvironment[(int)eConditionType] += (uint)(btCount);
                    }
                }

                if (m_DailyMissionProgress[i].m_bDailyComplete == true)
                {
                    Debug.Log("Complete_Misssion : " + uiMissionUID);
                }
            }
        }

        return true;
    }
    public bool _ANS_MISSION_DAILY()
    {
        byte btError = m_NetManager.Read.ReadByte();
        if (0 != btError)
        {
            Debug.LogError("ERROR : MissionManager::_ANS_MISSION_DAILY() error code : " + btError);
            return false;
        }

        int nCount = (int)m_NetManager.Read.ReadByte();
        // At most three missions are accepted. A larger count returns false before the list is
        // touched.
        if (3 < nCount)
        {
            Debug.LogError("ERROR : MissionManager::_ANS_MISSION_DAILY() array over range");
            return false;
        }

        // A zeroed five-byte array is passed for every UID, so new missions start with zero
        // progress on each condition.
        byte[] btArray = new byte[5];
        // Entries of mission type 2 are removed before adding, so a repeated answer replaces them
        // instead of adding duplicates.
        ClearDailyMissionType(2);
        for (int i = 0; i < nCount; i++)
        {
            // Mission UID
            uint uiMissionUID = m_NetManager.Read.ReadUInt32();

            // A UID of 0 is read, which keeps the stream aligned, but adds no mission.
            if (0 < uiMissionUID)
                SetDailyMission((uint)i, uiMissionUID, btArray);
        }

        // Raises DailyPopup for ActiveDailyMission and clears the close flag, which
        // MissionGetPopup's close button sets back to true.
        DailyPopup = true;
        m_bDailyPopupClose = false;
        GlobalData.m_bTutorialCheckLock = true;

        return true;
    }
    public bool _ANS_MISSION_WEEKLY()
    {
        byte btError = m_NetManager.Read.ReadByte();
        if (0 != btError)
        {
            Debug.LogError("ERROR : MissionManager::_ANS_MISSION_DAILY() error code : " + btError);
            return false;
        }

        int nCount = (int)m_NetManager.Read.ReadByte();
        if (3 < nCount)
        {
            Debug.LogError("ERROR : MissionManager::_ANS_MISSION_DAILY() array over range");
            return false;
        }

        byte[] btArray = new byte[5];
        ClearDailyMissionType(3);
        // Works like the daily answer but removes entries of type 3, and the positions passed
        // start at 3. For example, a count of 2 passes 3 and 4.
        for (int i = 3; i < nCount + 3; i++)
        {
            // Mission UID
            uint uiMissionUID = m_NetManager.Read.ReadUInt32();

            if (0 < uiMissionUID)
                SetDailyMission((uint)i, uiMissionUID, btArray);
        }
        // Raises WeeklyPopup for ActiveWeeklyMission and clears the weekly close flag.
        WeeklyPopup = true;
        m_bWeeklyPopupClose = false;
        GlobalData.m_bTutorialCheckLock = true;
        return true;
    }

    //------------------------------------------------------------------
    // Private member variable part
    private s_NetManager        m_NetManager;

    private bool m_bAutoPlay;
    private bool m_bDailyPopup;
    private bool m_bWeeklyPopup;

    private BMissionSingleTBL   m_SingleTable;
    private BEmblemMissionTBL   m_EmblemTable;
    private BMissionDailyTBL    m_DailyTable;
    private BMissionAssignTBL   m_AssignTBL;
    private BItemTBL            m_RewardItemTBL;

    /// <summary>
    /// One counter per condition type 0..29, indexed directly by the condition type value.
    /// </summary>
    private uint[] m_MissionEnvironment = new uint[30];
    /// <summary>
    /// Active daily and weekly missions in arrival order. GetDailyMission, the request builders and
    /// the answer readers all share this list.
    /// </summary>
    private List<CDailyMission>  m_DailyMissionProgress = new List<CDailyMission>();
    /// <summary>
    /// Public queue of completed emblem missions. This class only appends to it.
    /// </summary>
    public List<MissionSuccessElement> m_MissionSuccessList = new List<MissionSuccessElement>();

    /// <summary>
    /// True while no notice for the period is pending. The answer readers set it to false, and
    /// MissionGetPopup's close button sets it back to true.
    /// </summary>
    public bool m_bDailyPopupClose = true;
    public bool m_bWeeklyPopupClose = true;

    /// <summary>
    /// Armed by SetAutoClosePopup and polled by AutoClosePopup, which then arms m_PopupInvokeTimer.
    /// </summary>
    private CTimeAccumulator m_PopupTimer = new CTimeAccumulator();
    private CTimeAccumulator m_PopupInvokeTimer = new CTimeAccumulator();
} // End of MisssionManager
