/*
 * Writes league request and notify packets through the net manager's writer and checks the error
 * byte of the league start answer. Initialize must run before any other member, since each uses
 * the net manager or the send checker it sets. Each request asks the send checker first, every
 * handled answer reports back to it, and Process ticks it with frame time so that a delay it
 * detects reaches OnNetworkDelay.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the league game start and end requests and takes their answers. The end answers are left
/// unread for the result scene, which reads them in full.
/// </summary>
public class LeagueNetworkHDL : LeagueNetwork
{
	s_LevelManager		m_LevelManager;
	s_NetManager		m_NetManager;
	PacketSendChecker	m_PacketSendChecker;

	public LeagueNetworkHDL()	{		}

	public override void Initialize(s_LevelManager levelManager, s_NetManager netManager)
	{
		// Each field is set only while null, so a second Initialize keeps the first managers and
		// checker.
		if(m_LevelManager == null)
			m_LevelManager = levelManager;
		if(m_NetManager == null)
			m_NetManager = netManager;
		if(m_PacketSendChecker == null)
			m_PacketSendChecker = new PacketSendChecker(10.0f, OnNetworkDelay);
	}

	public override void Process()
	{
		m_PacketSendChecker.Process(Time.smoothDeltaTime);
	}

	public override void OnNetworkDelay()
	{
		// Only hides the loading UI and logs the protocol the checker reports; nothing is resent
		// here.
		GameUI.ActiveLoadingUI(false, string.Empty);
		Debug.LogError("ERROR : LeagueNetworkHDL - Delay Packet : " + m_PacketSendChecker.GetDelayProtocolType());
	}

	public override bool onNetworkEventHandler(PROTOCAL_TYPE eProtocolType)
	{
		// Every answer, known or not, is reported to the send checker before any field is read.
		m_PacketSendChecker.ReceivedPacket();

		switch(eProtocolType)
		{
		case PROTOCAL_TYPE.A_LEAGUE_START_GAME:
			{
				// The first byte is an error code: zero returns true, any other value hides the
				// loading UI and returns false.
				byte nErrorCode = m_NetManager.Read.ReadByte();
				if(nErrorCode != 0)
				{
					GameUI.ActiveLoadingUI(false, string.Empty);
					Debug.LogError("ERROR : _ANS_LEAGUE_START_GAME() error code : " + nErrorCode);
					return false;
				}
				return true;
			}
		case PROTOCAL_TYPE.A_LEAGUE_END_GAME:
		case PROTOCAL_TYPE.A_POSTSEASON_END_GAME:
			return true;
		// An unlisted protocol is logged and falls through to return false.
		default: Debug.LogError("ERROR : LeagueNetworkHDL::onNetworkEventHandler() - Not Defined Protocol Type : " + eProtocolType); break;
		}
		return false;
	}

	/// <summary>
	/// Home before away. The three lists run in step: one card UID, then two bytes (condition and
	/// stamina or overall) per player, after a byte count.
	/// </summary>
	public void _REQ_LEAGUE_START_GAME(byte btMonth, KBO_TEAM eHomeTeam, KBO_TEAM eAwayTeam, byte btHomeRotation, byte btAwayRotation,
									   eGAME_PLAY_TYPE ePlayType, List<uint> aPlayerCardUID, List<byte> aValue1, List<byte> aValue2)
	{
		// A refused send returns with nothing written, and the caller gets no sign of it.
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_START_GAME))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_START_GAME);
		m_NetManager.Write.Serialize(btMonth);
		m_NetManager.Write.Serialize((byte)eHomeTeam);
		m_NetManager.Write.Serialize((byte)eAwayTeam);
		m_NetManager.Write.Serialize(btHomeRotation);
		m_NetManager.Write.Serialize(btAwayRotation);
		m_NetManager.Write.Serialize((byte)ePlayType);
		// The count is one byte, so 256 players go out as 0; aValue1 and aValue2 need at least as
		// many entries as aPlayerCardUID, or the loop throws.
		m_NetManager.Write.Serialize((byte)aPlayerCardUID.Count);
		for(int i=0; i<aPlayerCardUID.Count; ++i)
		{
			m_NetManager.Write.Serialize(aPlayerCardUID[i]);
			m_NetManager.Write.Serialize(aValue1[i]);
			m_NetManager.Write.Serialize(aValue2[i]);
		}
		m_NetManager.Write.SerializeEnd();
	}

	public void _REQ_LEAGUE_END_GAME(byte btRound, int nPlayCount)
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_END_GAME))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END_GAME);
		m_NetManager.Write.Serialize(btRound);
		m_NetManager.Write.Serialize(nPlayCount);
		m_NetManager.Write.SerializeEnd();
	}

	public void _REQ_POSTSEASON_END_GAME(byte btRound)
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_POSTSEASON_END_GAME))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_POSTSEASON_END_GAME);
		m_NetManager.Write.Serialize(btRound);
		m_NetManager.Write.SerializeEnd();
	}

	/// <summary>
	/// Same layout as LeagueNetworkNotify's record packet: a short count, then player UID, card UID,
	/// record type and value for every non-zero record of today's game.
	/// </summary>
	public void _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(List<PlayerGameResult> aResult)
	{
		// A null list sends nothing, an empty one sends a packet with count zero; unlike the
		// requests, this notify does not ask the send checker.
		if(aResult == null)
			return;

		// Counting first lets the short prefix match the entries written below; both passes must
		// skip the same zero records.
		short nCount = 0;
		for(int i=0; i<aResult.Count; ++i)
			for(int j=0; j<aResult[i].TodayRecord.m_Record.Length; ++j)
				if(aResult[i].TodayRecord.m_Record[j] != 0)
					++nCount;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_ONGAME_PLAYER_RECORD);
		m_NetManager.Write.Serialize(nCount);
		for(int i=0; i<aResult.Count; ++i)
		{
			for(int j=0; j<aResult[i].TodayRecord.m_Record.Length; ++j)
			{
				if(aResult[i].TodayRecord.m_Record[j] == 0)
					continue;
				m_NetManager.Write.Serialize(aResult[i].nPlayerCardUID);
				m_NetManager.Write.Serialize(aResult[i].nPlayerCardUID);
				// The record index becomes the type byte and the value is cast to byte, so a
				// record of 300 would be sent as 44.
				m_NetManager.Write.Serialize((byte)j);
				m_NetManager.Write.Serialize((byte)aResult[i].TodayRecord.m_Record[j]);
			}
		}
		m_NetManager.Write.SerializeEnd();
	}
}
