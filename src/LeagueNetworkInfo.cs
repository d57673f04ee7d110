/*
 * Runs the client side of league and postseason traffic. Request methods write packets through the
 * s_NetManager writer, and onNetworkEventHandler sends each incoming league answer to a handler
 * that reads the payload in a fixed field order. The handlers store what they read in the level
 * manager's game data storage or in GlobalData. Initialize must run before Process or any request,
 * because both use the PacketSendChecker it creates. Most requests first ask that checker whether
 * their protocol may be sent, and every answer routed through the handler marks the checker as
 * received. _REQ_POSTSEASON_MAKE_DATA simulates postseason series locally with AISimulationManager
 * and uploads the results.
 */
using UnityEngine;
using System.Collections;

public class LeagueNetworkInfo : LeagueNetwork
{
	/// <summary>
	/// Supplies the game data storage that every answer handler writes into and that the postseason
	/// simulation reads seeds and schedules from.
	/// </summary>
	s_LevelManager		m_LevelManager;
	/// <summary>
	/// Supplies the Write serializer for requests and the Read stream for answers; handlers assume
	/// Read is positioned at the start of their payload.
	/// </summary>
	s_NetManager		m_NetManager;
	/// <summary>
	/// Gates outgoing requests and is told about each incoming answer; Process advances it with
	/// frame time, and it calls back OnNetworkDelay.
	/// </summary>
	PacketSendChecker	m_PacketSendChecker;

	public LeagueNetworkInfo()	{		}

	/// <summary>
	/// Each field is assigned only while it is still null, so repeated calls keep the first manager
	/// references and the first checker instead of replacing them.
	/// </summary>
	public override void Initialize(s_LevelManager levelManager, s_NetManager netManager)
	{
		if(m_LevelManager == null)
			m_LevelManager = levelManager;
		if(m_NetManager == null)
			m_NetManager = netManager;
		if(m_PacketSendChecker == null)
			m_PacketSendChecker = new PacketSendChecker(10.0f, OnNetworkDelay);
	}

	public override void Process()
	{
		// Throws a NullReferenceException if Initialize has not run yet, because the checker is
		// created only there.
		m_PacketSendChecker.Process(Time.smoothDeltaTime);
	}

	public override void OnNetworkDelay()
	{
		// Hides any loading UI left up by a request such as _REQ_LEAGUE_CANCEL, then logs which
		// protocol the checker reports as delayed.
		GameUI.ActiveLoadingUI(false, string.Empty);
		Debug.LogError("ERROR : LeagueNetworkInfo - Delay Packet : " + m_PacketSendChecker.GetDelayProtocolType());
	}

	public override bool onNetworkEventHandler(PROTOCAL_TYPE eProtocolType)
	{
		// Runs before the switch, so the checker is marked as received even for protocol types
		// that fall into the default branch.
		m_PacketSendChecker.ReceivedPacket();

		// The return value is the handler's result, which is false when an answer carries a
		// nonzero error byte; unknown types log an error and also return false.
		switch(eProtocolType)
		{
		case PROTOCAL_TYPE.A_LEAGUE_INFO: return _ANS_LEAGUEINFO();
		case PROTOCAL_TYPE.A_LEAGUE_MISSION: return _ANS_LEAGUE_MISSION();
		case PROTOCAL_TYPE.A_LEAGUE_MONTH_MVP: return _ANS_LEAGUE_MONTH_MVP();
		case PROTOCAL_TYPE.A_LEAGUE_CANCEL: return _ANS_LEAGUE_CANCEL();
		case PROTOCAL_TYPE.A_LEAGUE_SEASON_RECORD: return _ANS_LEAGUE_SEASON_RECORD();
		case PROTOCAL_TYPE.A_POSTSEASON_INFO: return _ANS_POSTSEASON_INFO();
		case PROTOCAL_TYPE.A_POSTSEASON_MAKE_DATA: return _ANS_POSTSEASON_MAKE_DATA();
		case PROTOCAL_TYPE.A_LEAGUE_START_SEASON: return _ANS_LEAGUE_START_SEASON();
		case PROTOCAL_TYPE.A_LEAGUE_END_SEASON: return _ANS_LEAGUE_END_SEASON();
		case PROTOCAL_TYPE.A_LEAGUE_FAME: return _ANS_LEAGUE_FAME();
		case PROTOCAL_TYPE.A_LEAGUE_ROUND: return _ANS_LEAGUE_ROUND();
		case PROTOCAL_TYPE.A_LEAGUE_PLAYER_RECORD_MONTH: return _ANS_LEAGUE_PLAYER_RECORD_MONTH();
		default: Debug.LogError("ERROR : LeagueNetworkInfo::onNetworkEventHandler() - Not Defined Protocol Type : " + eProtocolType); break;
		}
		return false;
	}

	/// <summary>
	/// Only this request reports to its caller whether the packet was written; it returns false
	/// when the checker refuses R_LEAGUE_INFO.
	/// </summary>
	public bool _REQ_LEAGUEINFO()
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_INFO))
			return false;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_INFO);
		m_NetManager.Write.SerializeEnd();
		return true;
	}

	/// <summary>
	/// When the request is sent, a loading UI is shown after the packet is written.
	/// _ANS_LEAGUE_CANCEL does not hide it, but OnNetworkDelay and _ANS_LEAGUEINFO do.
	/// </summary>
	public void _REQ_LEAGUE_CANCEL()
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_CANCEL))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_CANCEL);
		m_NetManager.Write.SerializeEnd();
		GameUI.ActiveLoadingUI(true, "Please wait");
	}

	public void _REQ_LEAGUE_SEASON_RECORD()
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_SEASON_RECORD))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_SEASON_RECORD);
		m_NetManager.Write.SerializeEnd();
	}

	public void _REQ_POSTSEASON_INFO()
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_POSTSEASON_INFO))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_POSTSEASON_INFO);
		m_NetManager.Write.SerializeEnd();
	}

	public void _REQ_POSTSEASON_MAKE_DATA()
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_POSTSEASON_MAKE_DATA))
			return;

		// One simulator is reused for every game; it is reset with Init before each Simulation
		// call.
		AISimulationManager simul = new AISimulationManager();
		// Gathers only decided games, in play order, and becomes the payload written after all
		// stages are processed.
		ArrayList arr = new ArrayList();

		// winTeam is the seeded team whose wins go into homeTeamWinCount, whatever side it plays
		// on. After each series, prevWinTeam holds the team that becomes the next stage's
		// opponent.
		uint winTeam = 0;
		uint prevWinTeam = 0;
		int _Round = 0;
		int homeTeamWinCount = 0;
		int awayTeamWinCount = 0;
		int homeTeamScore = 0;
		int awayTeamScore = 0;
		// All three stages set this to 3, so a series ends as soon as either side reaches three
		// wins.
		int winNeed = 0;

		// Stage numbers run from 2 up to the current league status cast to int. Stages 3 and 4
		// stop the whole loop when they are the current status, after their schedule is built but
		// before any game is simulated. Stage 2 has no such stop.
		for(int i=2; i<=(int)m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus; ++i)
		{
			_Round = 0;
			homeTeamWinCount = 0;
			awayTeamWinCount = 0;
			
			//2라운드 - 준플레이오프
			if(i == 2)
			{
				winNeed = 3;
				// The stage 2 series pairs the teams at seed indices 2 and 3 of
				// m_PostSeasonRankTeam. Index 3 starts as prevWinTeam, so it stays there if that
				// team wins.
				winTeam = m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[2];
				prevWinTeam = m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[3];
				
				m_LevelManager.m_GameDataStorage.CalcSemiPlayOffSchedule(winTeam, prevWinTeam);
			}
			
			//3라운드 - 플레이오프
			else if(i == 3)
			{
				winNeed = 3;
				
				winTeam = m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[1];

				// prevWinTeam is whichever team the stage 2 loop left there, so seed index 1 meets
				// the stage 2 winner.
				m_LevelManager.m_GameDataStorage.CalcPlayOffSchedule(winTeam, prevWinTeam);
				if(i == (int)m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus)
					break;
			}
			
			//4라운드 - 한국시리즈
			else if(i == 4)
			{
				winNeed = 3;
				winTeam = m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[0];
				
				m_LevelManager.m_GameDataStorage.CalcKoreanSeriesSchedule(winTeam, prevWinTeam);
				if(i == (int)m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus)
					break;
			}


			while(true)
			{
				// This caps the series at round indices 0 through 5. Going past that logs an error
				// and returns without sending anything, so the games already simulated are
				// discarded.
				if(_Round > 5)
				{
					Debug.LogError("ERROR : _REQ_POSTSEASON_MAKE_DATA() make round error " + _Round);
					return;
				}

				TeamRoundInfo no = new TeamRoundInfo();
				no.Init();
				
				// Each game is taken from the precomputed schedule for this stage at the current
				// round index.
				if(i == 2)
					no = m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_SemiPlayOffInfo[_Round];
				else if(i == 3)
					no = m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PlayOffInfo[_Round];
			
				// Each game is simulated; both rotations follow the game index modulo 5.
				simul.Init();
				// The home and away scores come back through out parameters and are narrowed to
				// byte when stored on the round.
				simul.Simulation(E_GAME_MODE.Season, no.m_homeTeam, no.m_awayTeam, false, false, _Round % 5, _Round % 5, out homeTeamScore, out awayTeamScore);
				no.m_homeTeamScore = (byte)homeTeamScore;
				no.m_awayTeamScore = (byte)awayTeamScore;
				no.m_winPitcher = simul.GetWinPitcher();
				no.m_losePitcher = simul.GetLosePitcher();
				no.m_result = true;

				// A tied game is not added to arr and _Round is not advanced, so the same round
				// index is simulated again until it is decided.
				if(no.m_homeTeamScore == no.m_awayTeamScore)
					continue;

				// Wins are credited relative to winTeam rather than venue. For example, if winTeam
				// plays away and the home side scores more, awayTeamWinCount rises.
				if(no.m_homeTeamScore > no.m_awayTeamScore)
				{
					if(no.m_homeTeam == winTeam)
						++homeTeamWinCount;
					else
						++awayTeamWinCount;
				}
				else if(no.m_homeTeamScore < no.m_awayTeamScore)
				{
					if(no.m_homeTeam == winTeam)
						++awayTeamWinCount;
					else
						++homeTeamWinCount;
				}

				arr.Add(no);

				// Example: winTeam wins rounds 0, 2 and 3 and loses round 1. After round 3 the
				// count is 3 to 1, the loop breaks, and four games are in arr for this stage.
				if(winNeed > homeTeamWinCount && winNeed > awayTeamWinCount)
				{
					_Round++;
				}
				else
				{
					// If the other side won, prevWinTeam keeps its current value, which is the
					// team that entered the series as prevWinTeam.
					prevWinTeam = (homeTeamWinCount > awayTeamWinCount) ? winTeam : prevWinTeam;
					break;
				}
			}
		}

		Debug.Log(" ");
		Debug.Log("-------------------     _REQ_POSTSEASON_MAKE_DATA     ------------------------------------");
		
		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_POSTSEASON_MAKE_DATA);
		// The game count is written as one byte, and it is followed by one fixed-layout record per
		// game.
		m_NetManager.Write.Serialize((byte)arr.Count);
		for(int i=0; i<arr.Count; ++i)
		{
			TeamRoundInfo _Info = (TeamRoundInfo)arr[i];

			// Each record holds type and round as bytes, home and away team UIDs converted to
			// bytes, scores widened to ushort, and then the win and lose pitcher values as stored.
			m_NetManager.Write.Serialize((byte)_Info.m_type);
			m_NetManager.Write.Serialize((byte)_Info.m_round);
			m_NetManager.Write.Serialize((byte)Utility.GetTeamUID(_Info.m_homeTeam));
			m_NetManager.Write.Serialize((byte)Utility.GetTeamUID(_Info.m_awayTeam));
			m_NetManager.Write.Serialize((ushort)_Info.m_homeTeamScore);
			m_NetManager.Write.Serialize((ushort)_Info.m_awayTeamScore);
			m_NetManager.Write.Serialize(_Info.m_winPitcher);
			m_NetManager.Write.Serialize(_Info.m_losePitcher);

			Debug.Log("Make Post Season : " + _Info.m_type + " " + _Info.m_round + "Round - HomeTeam(" + _Info.m_homeTeam + ")(" + _Info.m_homeTeamScore 
			          + ") VS AwayTeam(" + _Info.m_awayTeam + ")(" + _Info.m_awayTeamScore + ")");
		}

		m_NetManager.Write.SerializeEnd();
		// The league round is reset to 0 only after the packet is fully written. This line is not
		// reached when the method returns early on a refused send or a round error.
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;
		arr.Clear();
	}

	/// <summary>
	/// This request uses the net manager's packet lock instead of PacketSendChecker. The lock is
	/// set only after the packet is written, so later calls log an error and return until the lock
	/// is released elsewhere.
	/// </summary>
	public void _REQ_LEAGUE_ONGAME_DATA()
	{
		if(m_NetManager.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ONGAME_DATA);
		m_NetManager.Write.SerializeEnd();

		m_NetManager.SetPacketLock();
	}

	/// <summary>
	/// Writes the season number as a byte, followed by the league type cast to byte.
	/// </summary>
	public void _REQ_LEAGUE_START_SEASON(byte btNewSeason, LEAGUE_TYPE eLeagueType)
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_START_SEASON))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_START_SEASON);
		m_NetManager.Write.Serialize(btNewSeason);
		m_NetManager.Write.Serialize((byte)eLeagueType);
		m_NetManager.Write.SerializeEnd();

		Debug.Log(" ");
		Debug.Log("-------------------     _REQ_LEAGUE_START_SEASON     ------------------------------------");
		Debug.Log("Create League Season Type :" + eLeagueType + "  Number : " + btNewSeason);
	}	

	public void _REQ_LEAGUE_END_SEASON()
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_END_SEASON))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END_SEASON);
		m_NetManager.Write.SerializeEnd();

		Debug.Log(" ");
		Debug.Log("-------------------     _REQ_LEAGUE_END_SEASON     ------------------------------------");
	}

	/// <summary>
	/// The season byte is sent exactly as passed in; _ANS_LEAGUE_FAME later reads a season byte
	/// back from the answer.
	/// </summary>
	public void _REQ_LEAGUE_FAME(byte btSeason)
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_FAME))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_FAME);
		m_NetManager.Write.Serialize(btSeason);
		m_NetManager.Write.SerializeEnd();

		Debug.Log(" ");
		Debug.Log("-------------------     _REQ_LEAGUE_FAME     ------------------------------------");
		Debug.Log("Hall of Fame Season :" + btSeason);
	}

	/// <summary>
	/// Sends btMonth as one byte. The log prints btMonth + 4, so it does not show the raw value
	/// that was sent.
	/// </summary>
	public void _REQ_LEAGUE_ROUND(byte btMonth)
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_ROUND))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ROUND);
		m_NetManager.Write.Serialize(btMonth);
		m_NetManager.Write.SerializeEnd();
		
		Debug.Log(" ");
		Debug.Log("-------------------     _REQ_LEAGUE_ROUND     ------------------------------------");
		Debug.Log("League Round Result :" + (btMonth + 4));
	}

	public void _REQ_LEAGUE_PLAYER_RECORD_MONTH()
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_PLAYER_RECORD_MONTH))
			return;
		
		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_PLAYER_RECORD_MONTH);
		m_NetManager.Write.SerializeEnd();
	}

	/// <summary>
	/// Writes the three mission values as Int32s in argument order. _ANS_LEAGUE_MISSION reads three
	/// Int32s back into m_MonthlyTarget.
	/// </summary>
	public void _REQ_LEAGUE_MISSION(int nMission1, int nMission2, int nMission3)
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_MISSION))
			return;
		
		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_MISSION);
		m_NetManager.Write.Serialize(nMission1);
		m_NetManager.Write.Serialize(nMission2);
		m_NetManager.Write.Serialize(nMission3);
		m_NetManager.Write.SerializeEnd();
	}

	// ANS

	bool _ANS_LEAGUE_MISSION()
	{
		// Every answer that starts with an error byte treats 0 as success. On any other value the
		// remaining payload is left unread.
		byte nErrorCode = m_NetManager.Read.ReadByte();
		
		if(nErrorCode == 0)
		{
			// Overwrites all three monthly targets in order, the same layout _ANS_LEAGUEINFO uses
			// at the end of its header.
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_MonthlyTarget[0] = m_NetManager.Read.ReadInt32();
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_MonthlyTarget[1] = m_NetManager.Read.ReadInt32();
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_MonthlyTarget[2] = m_NetManager.Read.ReadInt32();
			
			return true;
		}
		else
			return false;
	}

	bool _ANS_LEAGUE_MONTH_MVP()
	{
		byte nErrorCode = m_NetManager.Read.ReadByte();

		if(nErrorCode == 0)
		{
			// The byte is added to the mail count, not assigned, so repeated answers accumulate.
			// The league month byte is then replaced outright.
			m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_usMailCount += m_NetManager.Read.ReadByte();
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueMonth = m_NetManager.Read.ReadByte();
			return true;
		}
		else
			return false;
	}

	public void _REQ_LEAGUE_MONTH_MVP(KBO_TEAM eTeamUID, int nPlayerCardUID, int nMonthlyGP, 
									  int nSuccessUID1, int nSuccessUID2, int nSuccessUID3)
	{
		if(!m_PacketSendChecker.IsAbleToSendPacket(PROTOCAL_TYPE.R_LEAGUE_MONTH_MVP))
			return;

		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_MONTH_MVP);
		// The team is cast to a single byte, followed by the player card UID, monthly GP and three
		// success UIDs, each written as an int.
		m_NetManager.Write.Serialize((byte)eTeamUID);
		m_NetManager.Write.Serialize(nPlayerCardUID);
		m_NetManager.Write.Serialize(nMonthlyGP);
		m_NetManager.Write.Serialize(nSuccessUID1);
		m_NetManager.Write.Serialize(nSuccessUID2);
		m_NetManager.Write.Serialize(nSuccessUID3);
		m_NetManager.Write.SerializeEnd();
	}

	bool _ANS_LEAGUEINFO()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		// League data is reset before anything is read, so fields this answer does not carry go
		// back to their defaults on every league info answer.
		m_LevelManager.m_GameDataStorage.m_LeagueData.Init();

		m_LevelManager.m_GameDataStorage.m_LeagueData.m_bLeagueInfoRecv = true;
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueProgress = m_NetManager.Read.ReadByte();
		// A progress byte of 0 means the answer ends here. The method stores season 1 with the
		// league end status and returns without reading any further fields.
		if(m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueProgress == 0)
		{
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 1;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus = E_LEAGUE_STATUS.eLS_LEAGUE_END;
			return true;
		}

		
		// The header fields must be read in exactly this order, with ten single bytes followed by
		// three Int32 targets, because each read moves the stream.
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason = m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueType = (LEAGUE_TYPE)m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound = m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueOnGameStatus = (E_LEAGUE_GAME_STATUS)m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus = (E_LEAGUE_STATUS)m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueSeriesRank = m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btPennentRaceSeriesRank = m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btSendLeagueRewardInfo = m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btPostSeason = m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueMonth = m_NetManager.Read.ReadByte();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_MonthlyTarget[0] = m_NetManager.Read.ReadInt32();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_MonthlyTarget[1] = m_NetManager.Read.ReadInt32();
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_MonthlyTarget[2] = m_NetManager.Read.ReadInt32();

		Debug.Log(" ");
		Debug.Log("-------------------     _ANS_LEAGUEINFO     ------------------------------------");
		Debug.Log("League Status : " + m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueProgress);
		Debug.Log("League Season Type :" + m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueType
		          + "  Number : " + m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason);
		Debug.Log("League Series :" + m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus
		          + "  Round : " + m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound);
		Debug.Log("League Rank(pennentrace) :" + m_LevelManager.m_GameDataStorage.m_LeagueData.m_btPennentRaceSeriesRank
		          + "  Rank(postseason) : " + m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueSeriesRank);
		Debug.Log("League OnGameStatus :" + m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueOnGameStatus);
		Debug.Log("League RewardStatus :" + m_LevelManager.m_GameDataStorage.m_LeagueData.m_btSendLeagueRewardInfo);
		Debug.Log("--------------------------------------------------------------------------------");

		// The player's own team code is taken before the loop and used to index the row that
		// receives head-to-head records.
		KBO_TEAM eMyTeamCode = Utility.GetTeamUID(m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		//내 팀 코드
		m_LevelManager.m_GameDataStorage.m_LeagueData.UpdateLeagueTeamUID();

		// The byte count is followed by one 10-byte entry per team: a team byte, win, lose and
		// draw bytes, an Int16 streak, and three head-to-head bytes.
		byte btCount = m_NetManager.Read.ReadByte();
	
		for(int i=0; i<btCount; ++i) 
		{
			//상대 팀 코드
			int _TeamUID = m_NetManager.Read.ReadByte();
			int _WinCount = m_NetManager.Read.ReadByte();
			int _LoseCount = m_NetManager.Read.ReadByte();
			int _DrawCount = m_NetManager.Read.ReadByte();
			int _Successive = m_NetManager.Read.ReadInt16();
			
			//내 팀 vs 상대팀
			int _MyWinCount = m_NetManager.Read.ReadByte();
			int _MyLoseCount = m_NetManager.Read.ReadByte();
			int _MyDrawCount = m_NetManager.Read.ReadByte();

			// The received team byte is used directly as an index into both m_LeagueRanking and
			// m_TeamRate. The ranking row's team UID is copied from the matching m_TeamRate entry.
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[_TeamUID].m_teamUID = m_LevelManager.m_GameDataStorage.m_LeagueData.m_TeamRate[_TeamUID].m_teamUID;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[_TeamUID].m_Record.m_Win = _WinCount;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[_TeamUID].m_Record.m_Lose = _LoseCount;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[_TeamUID].m_Record.m_Draw = _DrawCount;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[_TeamUID].m_Successive = _Successive;
			//해당 순번에 상대팀코드가 전적에 내팀 코드 요구기록
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[(int)eMyTeamCode].m_match[_TeamUID].m_Win = _MyWinCount;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[(int)eMyTeamCode].m_match[_TeamUID].m_Lose = _MyLoseCount;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRanking[(int)eMyTeamCode].m_match[_TeamUID].m_Draw = _MyDrawCount;
		}

		// InitLeagueData and TeamRankSort run only after every team record is stored, so the sort
		// sees the full set of received records.
		m_LevelManager.m_GameDataStorage.InitLeagueData();
		m_LevelManager.m_GameRankManager.TeamRankSort();
		
		return true;
	}

	bool _ANS_LEAGUE_CANCEL()
	{
		// Success returns true without touching league state. A nonzero code is logged and returns
		// false.
		byte nErrorCode = m_NetManager.Read.ReadByte();

		if(nErrorCode != 0) 
		{
			Debug.LogError("ERROR : _ANS_LEAGUE_CANCEL() error code : " + nErrorCode);
			return false;
		}

		return true;
	}

	bool _ANS_LEAGUE_SEASON_RECORD()
	{
		Debug.Log(" ");
		Debug.Log("-------------------     _ANS_LEAGUE_SEASON_RECORD     ------------------------------------");

		// This answer has no error byte. It is a count followed by three bytes per entry: season,
		// rank and clear count.
		int _Count = m_NetManager.Read.ReadByte();
		for(int i=0; i<_Count; ++i) 
		{
			byte _Season = m_NetManager.Read.ReadByte();
			byte _Rank = m_NetManager.Read.ReadByte();
			byte _ClearCount = m_NetManager.Read.ReadByte();

			Debug.Log("Season=" + _Season + ",Rank=" + _Rank + ",Count=" + _ClearCount);

			// Season numbers are 1-based on the wire. A season of 0 is logged and skipped so it is
			// never converted to a zero-based index.
			if(_Season < 1)
			{
				Debug.LogError("ERROR : _ANS_LEAGUE_SEASON_RECORD() invalid season : " + _Season);
				continue;
			}

			// Season 1 is stored at index 0, for example, so season 4 with rank 2 goes to slot 3.
			m_LevelManager.m_GameDataStorage.m_LeagueData.SetSeasonRank((byte)(_Season-1), _Rank, _ClearCount);
		}

		// Stores the received entry count, including any entries the season check skipped.
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btClearSeasonCount = (byte)_Count;
		
		return true;
	}

	bool _ANS_POSTSEASON_INFO()
	{
		return true;
	}

	bool _ANS_POSTSEASON_MAKE_DATA()
	{
		// Only the error byte is read. A nonzero code is logged and returns false, and neither
		// path changes game state.
		byte nErrorCode = m_NetManager.Read.ReadByte();

		if(nErrorCode != 0)
		{
			Debug.LogError("ERROR : _ANS_POSTSEASON_MAKE_DATA() error code : " + nErrorCode);
			return false;
		}

		return true;
	}

	bool _ANS_LEAGUE_ONGAME_DATA()
	{
		// A nonzero error returns before GlobalData.m_PlayData is reset, so the previous play data
		// stays as it was.
		byte nErrorCode = m_NetManager.Read.ReadByte();

		if(nErrorCode != 0)
		{
			Debug.LogError("ERROR : _ANS_LEAGUE_ONGAME_DATA() error code : " + nErrorCode);
			return false;
		}

		GlobalData.m_PlayData.Initialize();

		// BGameCommonTBL Instance
		BGameCommonTBL PostseasonTBL = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		GlobalData.m_PlayData.playType = (eGAME_PLAY_TYPE)m_NetManager.Read.ReadByte();
		GlobalData.m_PlayData.viewType = (eGAME_VIEW_TYPE)m_NetManager.Read.ReadByte();

		//Team Setting
		byte WinTeam = m_NetManager.Read.ReadByte();
		byte LoseTeam = m_NetManager.Read.ReadByte();

		byte MyTeam = (byte)Utility.GetTeamUID(m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		// WinTeam and LoseTeam decide home and away. Example: my team 3 with WinTeam 3 and
		// LoseTeam 5 gives AI team 5 and IsMyHome true, while my team 5 gives AI team 3 and
		// IsMyHome false.
		byte AITeam = (MyTeam == WinTeam) ? LoseTeam : WinTeam;

		GlobalData.m_PlayData.UserTeam = (KBO_TEAM)MyTeam;
		GlobalData.m_PlayData.aiTeam = (KBO_TEAM)AITeam;
		GlobalData.m_PlayData.IsMyHome = (MyTeam == WinTeam) ? true : false;
		
		//MatchInfo Setting
		GlobalData.m_PlayData.lineupUID[1] = m_LevelManager.m_GameDataStorage.m_LeagueData.m_TeamRate[WinTeam].m_teamUID;
		GlobalData.m_PlayData.lineupUID[0] = m_LevelManager.m_GameDataStorage.m_LeagueData.m_TeamRate[LoseTeam].m_teamUID;
		GlobalData.m_PlayData.inning = m_NetManager.Read.ReadByte();
		GlobalData.m_PlayData.inningType = (INNING_TYPE)m_NetManager.Read.ReadByte();
		// Each array initializer reads in left-to-right order, so the first byte read fills index
		// 0.
		GlobalData.m_PlayData.currBatter = new int[2]{ m_NetManager.Read.ReadByte(), m_NetManager.Read.ReadByte() };	

		uint homeBatUid = m_NetManager.Read.ReadByte();
		uint awayBatUid = m_NetManager.Read.ReadByte();

		GlobalData.m_PlayData.currPitcher = new uint[2] { homeBatUid, awayBatUid };
		GlobalData.m_PlayData.score = new int[2] { m_NetManager.Read.ReadUInt16(), m_NetManager.Read.ReadUInt16() };

		//invention
		GlobalData.m_PlayData.inventionGold = (int)PostseasonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_FIRST_GOLD);
		GlobalData.m_PlayData.inventionCount = m_NetManager.Read.ReadByte();
		GlobalData.m_PlayData.issuePitchUID = new uint[2] { (uint)m_NetManager.Read.ReadInt32(), (uint)m_NetManager.Read.ReadInt32() };

		Debug.Log(" ");
		Debug.Log("-------------------     _ANS_LEAGUE_ONGAME_DATA     ------------------------------------");
		Debug.Log("Team : (Home)" + (KBO_TEAM)WinTeam + "(" + GlobalData.m_PlayData.score[1] + ")  vs  (Away)" +(KBO_TEAM)LoseTeam + "(" + GlobalData.m_PlayData.score[0] + ")");
		Debug.Log("Inning :" + GlobalData.m_PlayData.inning + "  " + GlobalData.m_PlayData.inningType.ToString() );
		Debug.Log("PlayType :" + GlobalData.m_PlayData.playType + " - ViewType " + GlobalData.m_PlayData.viewType);
		
		//GlobalData 이닝 관련 점수기록 저장
		int _InningCount = m_NetManager.Read.ReadByte();
		for(byte i=0; i<_InningCount; ++i)
		{
			GlobalData.m_PlayData.AddScore(m_NetManager.Read.ReadByte(), m_NetManager.Read.ReadByte(), m_NetManager.Read.ReadByte());
		}
		
		//Runner 정보 기록 저장
		int RunnerCnt = m_NetManager.Read.ReadByte();
		for(int i=0; i<RunnerCnt; ++i)
		{

		}
		//베이스 기록 저장
		for(int i=0; i<3; ++i)
		{
			// The three base slots take Int32 values that are stored as uint. The same layout is
			// used for the runner pitcher slots, and three ball count bytes follow.
			GlobalData.m_PlayData.runnerPlayerUID[i] = (uint)m_NetManager.Read.ReadInt32();
		}

		for(int i=0; i<3; ++i)
		{
			GlobalData.m_PlayData.runnerPitcherUID[i] = (uint)m_NetManager.Read.ReadInt32();
		}

		for(int i=0; i<3; ++i)
		{
			GlobalData.m_PlayData.ballCount[i] = m_NetManager.Read.ReadByte();
		}

		//Holding Pitcher setting
		byte tempDEFKind = m_NetManager.Read.ReadByte();

		//Buff Setting
		GlobalData.m_PlayData.buffValue = m_NetManager.Read.ReadInt32();

		//세이브일 경우 바뀔 수 있는 피쳐 처리
		int changePitcherCnt = m_NetManager.Read.ReadByte();
		// Each entry is a team UID and a player UID, both Int32, appended to listHoldPitcher.
		for(int i=0; i<changePitcherCnt; ++i)
		{
			SimulPlayerInfo changePitcher = new SimulPlayerInfo();
			changePitcher.m_TeamUID = (uint)m_NetManager.Read.ReadInt32();
			changePitcher.m_PlayerUID = (uint)m_NetManager.Read.ReadInt32();;
			GlobalData.m_PlayData.listHoldPitcher.Add(changePitcher);
		}

		// 시즌 모드 랜덤 버프 수치 정보 추가
		GlobalData.g_nLeagueBuffRandomStat = m_NetManager.Read.ReadInt16();
		// Values above 50 are clamped. For example, 72 becomes 50, while negative values from the
		// Int16 are kept as they are.
		if(GlobalData.g_nLeagueBuffRandomStat > 50)
			GlobalData.g_nLeagueBuffRandomStat = 50;
		Debug.LogError("시즌모드 난이도 버프값 : " + GlobalData.g_nLeagueBuffRandomStat);

		// 장착 소모품 정보 추가 (ResellItem)
		int[] equippedConsumList = new int[4];
		// Exactly four Int32 slots are read in order and handed to SetEquipItemState.
		equippedConsumList[0] = m_NetManager.Read.ReadInt32();
		equippedConsumList[1] = m_NetManager.Read.ReadInt32();
		equippedConsumList[2] = m_NetManager.Read.ReadInt32();
		equippedConsumList[3] = m_NetManager.Read.ReadInt32();

		GlobalData.SetEquipItemState(equippedConsumList);

		return true;
	}

	bool _ANS_LEAGUE_START_SEASON()
	{
		byte btSeason = m_NetManager.Read.ReadByte();
		byte btLeagueType = m_NetManager.Read.ReadByte();
		byte nErrorCode = m_NetManager.Read.ReadByte();

		if(nErrorCode != 0)
		{
			Debug.LogError("ERROR : _ANS_LEAGUE_START_SEASON() error code : " + nErrorCode);
			return false;
		}

		// This reset runs only after the error check passes, so a failed start leaves the current
		// league data as it was.
		m_LevelManager.m_GameDataStorage.m_LeagueData.Init();

		//GlobalData Init
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_bLeagueInfoRecv = true;
		// Season fields are read and the error byte is checked before any state is reset.
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason = btSeason;
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueType = (LEAGUE_TYPE)btLeagueType;

		Debug.Log(" ");
		Debug.Log("-------------------     _ANS_LEAGUE_START_SEASON     ------------------------------------");
		Debug.Log("Create League Season Type :" + m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueType + "  Number : " + m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason);

		// These set fresh-season defaults: round 0, before-start game status, pennant race status,
		// series rank 0, reward info 1 and progress 1.
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueOnGameStatus = E_LEAGUE_GAME_STATUS.eLGS_BEFORE_START;
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus = E_LEAGUE_STATUS.eLS_PENNANT_RACE;
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueSeriesRank = 0;
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btSendLeagueRewardInfo = 1;
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueProgress = 1;

		// Stored league data is deleted, then team UIDs are updated before InitLeagueData, in the
		// same order _ANS_LEAGUEINFO uses. After that, the team's season, month and today records
		// are cleared, league stamina is refilled, and title holders are cleared.
		m_LevelManager.m_GameDataStorage.DeleteLeagueData();
		m_LevelManager.m_GameDataStorage.m_LeagueData.UpdateLeagueTeamUID();
		m_LevelManager.m_GameDataStorage.InitLeagueData();
		m_LevelManager.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord();
		m_LevelManager.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
		m_LevelManager.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		m_LevelManager.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
		m_LevelManager.m_GameRankManager.ClearTitleHolder();
		return true;
	}

	bool _ANS_LEAGUE_FAME()
	{
		byte btSeason = m_NetManager.Read.ReadByte();

		Debug.Log(" ");		
		Debug.Log("-------------------     _ANS_LEAGUE_FAME     ------------------------------------");
		Debug.Log("HOF Season " + btSeason);

		// Each fame entry is 18 bytes: a type, a team byte, a UInt32 player UID, and six UInt16
		// values. All of them are read so the next entry starts at the right position.
		int nCount1 = m_NetManager.Read.ReadByte();
		for(int i=0; i<nCount1; ++i)
		{
			byte btType = m_NetManager.Read.ReadByte();
			byte btTeamUID = m_NetManager.Read.ReadByte();
			uint nPlayerUID = m_NetManager.Read.ReadUInt32();
			ushort usValue1 = m_NetManager.Read.ReadUInt16();
			ushort usValue2 = m_NetManager.Read.ReadUInt16();
			ushort usValue3 = m_NetManager.Read.ReadUInt16();
			ushort usValue4 = m_NetManager.Read.ReadUInt16();
			ushort usValue5 = m_NetManager.Read.ReadUInt16();
			ushort usValue6 = m_NetManager.Read.ReadUInt16();

			// The type decides whether the batter or pitcher table is searched. The season is
			// converted to a zero-based index by subtracting 1.
			if(m_LevelManager.m_GameDataStorage.m_LeagueData.IsBatterHofType((E_LEAGUE_RESULT_FAME)btType))
			{
				HallOfFameBatterRecord BatterRecord = m_LevelManager.m_GameDataStorage.m_LeagueData.GetHOFBatter(
					m_LevelManager.m_GameDataStorage.m_LeagueData.ConvertLeagueHOFTypeBatter((E_LEAGUE_RESULT_FAME)btType), (byte)(btSeason-1));
				if(BatterRecord == null)
					Debug.LogError("ERROR : _ANS_LEAGUE_FAME() not find type : " + (E_LEAGUE_RESULT_FAME)btType);
				else
				{
					// A matched record is only logged here, and nothing is written into it.
					Debug.Log("HOF Type : " + (E_LEAGUE_RESULT_FAME)btType + " - " + nPlayerUID + "(" + (KBO_TEAM)btTeamUID + ")");
				}
			}
			else
			{
				HallOfFamePitcherRecord PitcherRecord = m_LevelManager.m_GameDataStorage.m_LeagueData.GetHOFPitcher(
					m_LevelManager.m_GameDataStorage.m_LeagueData.ConvertLeagueHOFTypePticher((E_LEAGUE_RESULT_FAME)btType), (byte)(btSeason-1));
				if(PitcherRecord == null)
					Debug.LogError("ERROR : _ANS_LEAGUE_FAME() not find type : " + (E_LEAGUE_RESULT_FAME)btType);
				else
				{
					Debug.Log("HOF Type : " + (E_LEAGUE_RESULT_FAME)btType + " - " + nPlayerUID + "(" + (KBO_TEAM)btTeamUID + ")");
				}
			}				
		}

		// Each best-position entry is six bytes: a team byte, a position byte, and a UInt32 player
		// UID.
		int nCount2 = m_NetManager.Read.ReadByte();
		for(int i=0; i<nCount2; ++i)
		{
			byte btTeamUID = m_NetManager.Read.ReadByte();
			byte btPos = m_NetManager.Read.ReadByte();
			uint nPlayerUID = m_NetManager.Read.ReadUInt32();

			// Unlike the fame lookups above, this lookup receives btSeason unchanged.
			PlayerBaseInfo Best = m_LevelManager.m_GameDataStorage.m_LeagueData.GetBestPosition((BPLAYER_DEF_POSITION)btPos, btSeason);
			if(Best == null)
				Debug.LogError("ERROR : _ANS_LEAGUE_FAME() not find position : " + btPos);
			else
				Debug.Log("BestPosition Type : " + (BPLAYER_DEF_POSITION)btPos + " - " + nPlayerUID + "(" + (KBO_TEAM)btTeamUID + ")");
		}

		return true;
	}

	bool _ANS_LEAGUE_ROUND()
	{
		// The 144 entries count games already placed for each month, indexed by month minus 1, and
		// start at zero so every month fills from slot 0.
		byte[] tempArray = new byte[144];
		for(int i=0; i<144; ++i)
			tempArray[i] = 0;

		//리그월 받기
		byte btOld = m_NetManager.Read.ReadByte();

		//리그 결과 갯수 받기
		int nCount1 = m_NetManager.Read.ReadByte();

		for(int i=0; i<nCount1; ++i)
		{	//몇월,홈팀,어웨이팀,홈팀점수,어웨이점수,승리투수,패배투수
			// Each game is 14 bytes: month, home and away team bytes, two UInt16 scores narrowed
			// to byte, and two UInt32 pitcher UIDs.
			byte btMonth = m_NetManager.Read.ReadByte();
			byte HomeTeam = m_NetManager.Read.ReadByte();
			byte AwayTeam = m_NetManager.Read.ReadByte();
			byte nHomeScore = (byte)m_NetManager.Read.ReadUInt16();
			byte nAwayScore = (byte)m_NetManager.Read.ReadUInt16();
			uint nPitcher1 = m_NetManager.Read.ReadUInt32();
			uint nPitcher2 = m_NetManager.Read.ReadUInt32();

			// Example: two games for month 2 go to slots 0 and 1 of m_RoundInfo[1], because the
			// counter advances after each one.
			byte tempIdx = tempArray[btMonth-1];
			// The team bytes are converted through GetTeamUID, with the league season cast to
			// TEAM_GROUP.
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_RoundInfo[btMonth-1].m_TeamRoundInfo[tempIdx].m_homeTeam = 
				Utility.GetTeamUID((TEAM_GROUP)m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason, (KBO_TEAM)HomeTeam, true);
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_RoundInfo[btMonth-1].m_TeamRoundInfo[tempIdx].m_awayTeam =
			Utility.GetTeamUID((TEAM_GROUP)m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason, (KBO_TEAM)AwayTeam, true);
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_RoundInfo[btMonth-1].m_TeamRoundInfo[tempIdx].m_homeTeamScore = nHomeScore;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_RoundInfo[btMonth-1].m_TeamRoundInfo[tempIdx].m_awayTeamScore = nAwayScore;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_RoundInfo[btMonth-1].m_TeamRoundInfo[tempIdx].m_winPitcher = nPitcher1;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_RoundInfo[btMonth-1].m_TeamRoundInfo[tempIdx].m_losePitcher = nPitcher2;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_RoundInfo[btMonth-1].m_TeamRoundInfo[tempIdx].m_result = true; 
			tempArray[btMonth-1]++;
		}

		Debug.Log(" ");
		Debug.Log("-------------------     _ANS_LEAGUE_ROUND     ------------------------------------");
		Debug.Log("Month : " + btOld + " (Total Game Count : " + nCount1 + ")");

		//Month_Player 저장
		int Player = m_NetManager.Read.ReadInt32();
		int GP = m_NetManager.Read.ReadInt32();
		byte TeamUID = m_NetManager.Read.ReadByte();

		// The monthly player fields are always read. They are stored only when both the player and
		// GP are positive and a MonthlyPlayer exists for the month read at the start.
		if(Player > 0 && GP > 0)
		{
			MonthlyPlayer Mon = m_LevelManager.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer(btOld);
			if(Mon != null)
			{
				Mon.m_month = btOld;
				Mon.m_PlayerCardID = (uint)Player;
				Mon.m_gp = GP;
				Mon.m_teamUID = (KBO_TEAM)TeamUID;

				Debug.Log("Month Player : " + Player + " (GP:" + GP + ")");
			}
		}

		return true;
	}

	bool _ANS_LEAGUE_END_SEASON()
	{
		byte nErrorCode = m_NetManager.Read.ReadByte();
		
		if(nErrorCode != 0) 
		{
			Debug.LogError("ERROR : _ANS_LEAGUE_END_SEASON() error code : " + nErrorCode);
			return false;
		}

		// Mission progress is credited only for a series rank of 1. The hidden-season mission is
		// added on top when IsHiddenSeason is true.
		if(m_LevelManager.m_GameDataStorage.m_LeagueData.m_btLeagueSeriesRank == 1)
		{
			GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_POSTSEASONV, 1);
			if(m_LevelManager.m_GameDataStorage.m_LeagueData.IsHiddenSeason() == true)
				GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIDDENV, 1);
		}

		// The status is set to league end only after a zero error code. On failure the status is
		// left unchanged.
		m_LevelManager.m_GameDataStorage.m_LeagueData.m_eLeagueStatus = E_LEAGUE_STATUS.eLS_LEAGUE_END;

		Debug.Log(" ");
		Debug.Log("-------------------     _ANS_LEAGUE_END_SEASON     ------------------------------------");

		return true;
	}

	bool _ANS_LEAGUE_PLAYER_RECORD_MONTH()
	{
		// The count is a UInt16. Each entry is seven bytes: a UInt32 player UID, a record byte,
		// and an Int16 value.
		ushort btCount = m_NetManager.Read.ReadUInt16();
		
		for(int i=0; i<btCount; ++i)
		{
			uint nPlayerUID = m_NetManager.Read.ReadUInt32();
			byte btRecord = m_NetManager.Read.ReadByte();
			short nValue = m_NetManager.Read.ReadInt16();
			
			// Record types of 35 or more are skipped after their bytes are read, so later entries
			// stay aligned.
			if(btRecord >= 35)
				continue;
			
			PlayerCard Card = m_LevelManager.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(nPlayerUID);
			if(Card == null)
			{
				Debug.LogWarning("ERROR : N_GAME_PLAYINFO() not find player : " + nPlayerUID);
				continue;
			}
			
			// The Int16 value is narrowed to byte before it is stored as the month record.
			Card.SetMonthRecordValue((PLAYERCARD_RECORD)btRecord, (byte)nValue);
		}
		
		// Both flags are set after the loop, even when some entries were skipped or no matching
		// card was found.
		GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_bMonthlyRecordRecv = true;
		GlobalData.GetLevelManager().m_GameDataStorage.m_ServerResendChecker.SetReceiveState(E_RESEND_CHECK_TYPE.eRCT_LEAGUE_MONTH_PLAYER_RECORD, 0, true);

		return true;
	}
}
