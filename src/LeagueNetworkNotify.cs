/*
 * Serializes league-mode game events from the client to the server through the shared network
 * manager's writer. Most send methods first check that the play mode is Season, then write one
 * packet as SerializeStart with a protocol type, a fixed sequence of fields, and SerializeEnd.
 * Player records are batched: StartPlayerRecord resets a list, SetPlayerRecord appends entries and
 * EndPlayerRecord writes a count followed by every entry in one packet. The inherited Process and
 * OnNetworkDelay do nothing, onNetworkEventHandler just returns true, and Initialize must run
 * before any send so the network manager is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeagueNetworkNotify : LeagueNetwork
{
    private s_LevelManager m_LevelManager = null;
    private s_NetManager m_NetManager = null;

    /// <summary>
    /// Scratch buffer for one player-record packet; created on first use and cleared rather than
    /// replaced by StartPlayerRecord.
    /// </summary>
    private List<CPLAYER_TEMP_LIST_RECORD> m_PlayerRecordList = null;

    public override void Process()
    {

    }

    public override void OnNetworkDelay()
    {

    }

    public override bool onNetworkEventHandler(PROTOCAL_TYPE eProtocolType)
    {
        return true;
    }

    public override void Initialize(s_LevelManager levelManager, s_NetManager netManager)
    {
        // Each reference is set only while still null, so the first non-null value passed in is
        // kept on later calls.
        if (m_LevelManager == null)
        {
            m_LevelManager = levelManager;
        }

        if (m_NetManager == null)
        {
            m_NetManager = netManager;
        }
    }

    public void _NOTIFY_LEAGUE_SCENE()
    {
        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        // Tells the server the client is in the league scene, as a single-byte scene code.
        m_NetManager.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_LEAGUE);
        m_NetManager.Write.SerializeEnd();
    }

    public void _NOTIFY_LEAGUE_ONGAME_SCORE_2(byte btInningNum, byte btInningType, int nAddScore)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_ONGAME_SCORE() Invalid game mode : " + GlobalData.m_PlayData.mode);
            return;
        }

        // Payload: inning number byte, inning type byte, and the added score narrowed to 16 bits,
        // so a score of 3 goes out as the ushort 3.
        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_SCORE_2);
        m_NetManager.Write.Serialize(btInningNum);
        m_NetManager.Write.Serialize(btInningType);
        m_NetManager.Write.Serialize((ushort)nAddScore);
        m_NetManager.Write.SerializeEnd();

        Debug.LogWarning("_NOTIFY_LEAGUE_ONGAME_SCORE() Score : " + nAddScore);
    }

    public void _NOTIFY_LEAGUE_ONGAME_BALLCOUNT(INNING_TYPE eInningType, float fCurrentPitcherStamina, int nOut, int nStrike, int nBall)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_ONGAME_BALLCOUNT() Invalid game mode : " + GlobalData.m_PlayData.mode);
            return;
        }


        // The inning type is flipped before sending: a bottom inning goes out as top, and any
        // other value, including top, goes out as bottom.
        eInningType = (eInningType == INNING_TYPE.eIT_BOTTOM) ? INNING_TYPE.eIT_TOP : INNING_TYPE.eIT_BOTTOM;

        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_BALLCOUNT);
        m_NetManager.Write.Serialize((byte)eInningType);
        // Stamina is truncated to a whole byte value, so 87.6 is sent as 87; the out, strike and
        // ball counts are also sent as single bytes.
        m_NetManager.Write.Serialize((byte)fCurrentPitcherStamina); 
        m_NetManager.Write.Serialize((byte)nOut);
        m_NetManager.Write.Serialize((byte)nStrike);
        m_NetManager.Write.Serialize((byte)nBall);
        m_NetManager.Write.SerializeEnd();
    }

    public void _NOTIFY_LEAGUE_ONGAME_NEXT_BATTER(byte btNextBatterLineUp, int nInningType)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_ONGAME_NEXT_BATTER() Invalid game mode : " + GlobalData.m_PlayData.mode);
            return;
        }

        // Only lineup slots 0 to 8 are sent; a value of 9 or more is logged and dropped.
        if (btNextBatterLineUp < 0 || btNextBatterLineUp >= 9)
        {
            Debug.LogError("ERROR : _NOTIFY_LEAGUE_ONGAME_NEXT_BATTER() invalid batter index - " + btNextBatterLineUp);
            return;
        }

        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_NEXT_BATTER);
        m_NetManager.Write.Serialize((byte)nInningType); // 해당 타자가 어느 이닝(INNING_TYPE.{ eIT_TOP | eIT_BOTTOM })에 속하는지 
        m_NetManager.Write.Serialize(btNextBatterLineUp);
        m_NetManager.Write.SerializeEnd();

        Debug.Log("_NOTIFY_LEAGUE_ONGAME_NEXT_BATTER()  BatterIndex : " + btNextBatterLineUp + " (InningType : " + nInningType + ")");
    }

    public void _NOTIFY_LEAGUE_ONGAME_RUNNER(uint[] uiRunner, uint[] uiOnBasePitcher)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_ONGAME_RUNNER() Invalid game mode : " + GlobalData.m_PlayData.mode);
            return;
        }

        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_RUNNER);
        // Both arrays must hold at least three entries, indexed first, second and third base; the
        // packet carries the three runner values, then the three on-base pitcher values.
        m_NetManager.Write.Serialize((uint)uiRunner[0]);
        m_NetManager.Write.Serialize((uint)uiRunner[1]);
        m_NetManager.Write.Serialize((uint)uiRunner[2]);
        m_NetManager.Write.Serialize((uint)uiOnBasePitcher[0]);
        m_NetManager.Write.Serialize((uint)uiOnBasePitcher[1]);
        m_NetManager.Write.Serialize((uint)uiOnBasePitcher[2]);
        m_NetManager.Write.SerializeEnd();

        Debug.Log("_NOTIFY_LEAGUE_ONGAME_RUNNER  - 1stBase : " + uiRunner[0] + " 2ndBase : " + uiRunner[1] + " 3rdBase : " + uiRunner[2]);
    }


    public void _NOTIFY_LEAGUE_ONGAME_RESULT_PITCHER(uint uiWinPitcherUID, uint uiLosePitcherUID)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_ONGAME_RESULT_PITCHER() Invalid game mode : " + GlobalData.m_PlayData.mode);
            return;
        }

        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_RESULT_PITCHER);
        // Both pitcher UIDs are written here as 32-bit signed ints, while _NOTIFY_LEAGUE_END_GAME
        // writes them as uint.
        m_NetManager.Write.Serialize((int)uiWinPitcherUID);
        m_NetManager.Write.Serialize((int)uiLosePitcherUID);
        m_NetManager.Write.SerializeEnd();

        Debug.Log("_NOTIFY_LEAGUE_ONGAME_RESULT_PITCHER() Win : " + uiWinPitcherUID + " , Lose : " + uiLosePitcherUID);
    }

    public void StartPlayerRecord()
    {
        if (m_PlayerRecordList == null)
        {
            m_PlayerRecordList = new List<CPLAYER_TEMP_LIST_RECORD>();
        }
        else
        {
            m_PlayerRecordList.Clear();
        }
    }

    public void SetPlayerRecord(uint UniqueID, uint PlayerCardUID, byte RecordType, byte RecordValue)
    {
        // Created lazily so records can be added even if StartPlayerRecord was never called.
        if (m_PlayerRecordList == null)
        {
            m_PlayerRecordList = new List<CPLAYER_TEMP_LIST_RECORD>();
        }

        if (UniqueID >= 0 && PlayerCardUID >= 0 && RecordType >= 0 && RecordValue >= 0)
        {
            // Each call appends one entry, with the record type byte cast to PLAYERCARD_RECORD.
            m_PlayerRecordList.Add(new CPLAYER_TEMP_LIST_RECORD(UniqueID, PlayerCardUID, (PLAYERCARD_RECORD)RecordType, RecordValue));
        }
    }
    public void EndPlayerRecord()
    {
        // Nothing is sent if no batch was ever started or added to; an existing but empty list
        // still sends a packet with a count of zero.
        if (m_PlayerRecordList == null)
        {
            Debug.LogError("EndPlayerRecord is null");
            return;
        }

        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_PLAYER_RECORD);
        // The entry count goes first as a 16-bit value, followed by four fields per entry in list
        // order; the list is not cleared afterwards.
        m_NetManager.Write.Serialize((short)m_PlayerRecordList.Count);

        for (int i = 0; i < m_PlayerRecordList.Count; i++)
        {
            m_NetManager.Write.Serialize(m_PlayerRecordList[i].PlayerUID);
            m_NetManager.Write.Serialize(m_PlayerRecordList[i].CardUID);
            m_NetManager.Write.Serialize((byte)m_PlayerRecordList[i].RecordType);
            m_NetManager.Write.Serialize((byte)m_PlayerRecordList[i].RecordValue);
        }

        m_NetManager.Write.SerializeEnd();
    }

    public void _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(PlayerCard playerCard)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD() Invalid game mode : " + GlobalData.m_PlayData.mode);
            return;
        }

        if (playerCard == null)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD() PlayerCard is null");
            return;
        }

        // Returns early when the card holds no temporary records, so no empty packet is sent.
        int nCount = playerCard.GetPlayerTempRecordCount();
        if (nCount == 0)
        {
            return;
        }

        // Start clears any earlier batch, each temporary record becomes one entry tagged with the
        // card's unique ID and card ID, and End sends them all in one packet.
        StartPlayerRecord();
        {
            CPLAYER_TEMP_RECORD record;
            for (int index = 0; index < nCount; index++)
            {
                record = playerCard.GetPlayerTempRecord(index);
                SetPlayerRecord(playerCard.GetUniqueID(), playerCard.GetCardID(), (byte)record.RecordType, (byte)record.RecordValue);
            }
        }
        EndPlayerRecord();

        // Clearing the card's temporary records after sending keeps the same records from going
        // out again on the next call.
        playerCard.ClearAllPlayerTempRecord();
    }


    public void _NOTIFY_LEAGUE_END_GAME(ushort uHomeTeamScore, ushort uAwayTeamScore, uint uiWinPticherUID, uint uiLosePitcherUID)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
        {
            Debug.LogError("ERROR : LeagueNetworkNotify::_NOTIFY_LEAGUE_END_GAME() Invalid game mode : " + GlobalData.m_PlayData.mode);
            return;
        }

        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_END_GAME);
        // Scores go out as ushort and both pitcher UIDs as uint, in home, away, winner, loser
        // order.
        m_NetManager.Write.Serialize(uHomeTeamScore);
        m_NetManager.Write.Serialize(uAwayTeamScore);
        m_NetManager.Write.Serialize(uiWinPticherUID);
        m_NetManager.Write.Serialize(uiLosePitcherUID);
        m_NetManager.Write.SerializeEnd();

        Debug.Log("_NOTIFY_LEAGUE_END_GAME() HomeTeamScore (" + uHomeTeamScore + ")  vs  (" + uAwayTeamScore + ") AwayTeamScore");
    }

    public void _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_HOLD(AISimulationPlayer aiSimulationPlayer)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
            return;

        if (aiSimulationPlayer == null)
            return;

        if (aiSimulationPlayer.GetPlayerCardInfo() == null)
            return;

        // Sends only while the active game manager reports the HDL scene manager class type; every
        // failed check here returns without logging.
        if (GlobalData.GetGameManager().GetClassType() != (int)MONOBEHAVIOUR.eT_HDLSceneManager)
            return;

        uint uiPlayerUID = aiSimulationPlayer.GetPlayerCardInfo().GetUniqueID(); // PlayerUniqueID;
        uint uiPlayerCardUID = aiSimulationPlayer.GetPlayerCardInfo().GetCardID(); // PlayerCardID;
        
        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_PLAYER_RECORD);
        // Uses the same layout as EndPlayerRecord with a fixed count of one: player UID, card UID,
        // the HOLD_CONDITION_OUT record type and the player's hold-condition out count as a byte.
        m_NetManager.Write.Serialize((short)1);
        m_NetManager.Write.Serialize((int)uiPlayerUID);
        m_NetManager.Write.Serialize((int)uiPlayerCardUID);    
        m_NetManager.Write.Serialize((byte)PLAYERCARD_RECORD.HOLD_CONDITION_OUT);  
        m_NetManager.Write.Serialize((byte)aiSimulationPlayer.m_HoldConditionOutCount); 
        m_NetManager.Write.SerializeEnd();
    }


    public void _NOTIFY_LEAGUE_ONGAME_HOLD_PITCHER(List<SimulPlayerInfo> holdPitcher)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Season)
            return;

        if (GlobalData.GetGameManager().GetClassType() != (int)MONOBEHAVIOUR.eT_HDLSceneManager)
            return;

        if (holdPitcher == null)
            return;

        m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_HOLD_PITCHER);
        // The pitcher count is written as one byte, followed by a player UID and team UID pair for
        // each list entry; an empty list sends a count of zero.
        m_NetManager.Write.Serialize((byte)holdPitcher.Count);
        for(int i = 0; i< holdPitcher.Count; i++)
        {
            m_NetManager.Write.Serialize((int)holdPitcher[i].m_PlayerUID);
            m_NetManager.Write.Serialize((int)holdPitcher[i].m_TeamUID);
        }
        m_NetManager.Write.SerializeEnd();
    }
}
