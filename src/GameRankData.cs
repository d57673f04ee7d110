/*
 * Builds league-wide leaderboards for a ten-team baseball season and answers queries about them.
 * SetRankList fills the shared batter, pitcher and team lists. It takes per-player records from
 * the user's equipped cards and from each computer team's table lineup. TeamRankSort separately
 * computes team standings from the league win/loss data. BatterRankComparer and
 * PitcherRankComparer filter those shared lists with a per-stat qualification rule and sort them
 * with a per-stat comparer, and the title-holder, rank-count and best-player queries read those
 * sorted copies. Initialize must run first, and the league-wide AVG, SLG, OBP, OPS, ERA and WHIP
 * filters depend on TeamRankSort having filled the standings, because their thresholds scale with
 * each team's games played.
 */
using System;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;
 
public class GameRankData
{
	public List<LeagueTeamRanking> m_TeamRankList;
	public List<PlayerRecord> m_TeamRecordRankList;
	
	/// <summary>
	/// One aggregated entry per team, built by SetRankList by adding up the 35 record values of
	/// every listed player; comparers add these entries when called with IsTeam true.
	/// </summary>
	public List<RecordDataPlayer> m_rankTeam;
	/// <summary>
	/// Every batter entry from all ten teams, filled by SetRankList. The entries are reference
	/// objects, so the sorted lists returned by the comparers hold the same objects and a change
	/// through one shows in the other.
	/// </summary>
	public List<RecordDataPlayer> m_rankBatter;
	public List<RecordDataPlayer> m_rankPitcher;
	/// <summary>
	/// Title-holder slots written by the Set*TitleHolder methods: 0 home runs, 1 batting average, 2
	/// RBI, 3 steals. A null slot means no holder was set.
	/// </summary>
	public RecordDataPlayer[] m_Batter;
	/// <summary>
	/// Pitcher title slots: 0 wins, 1 ERA, 2 saves, 3 strikeouts.
	/// </summary>
	public RecordDataPlayer[] m_Pitcher;
	
	public GameRankData()
	{
		
	}
	/// <summary>
	/// Creates every list and the two four-slot title arrays. The constructor leaves them null, so
	/// any other method called before this one fails on a null field. Calling it again discards all
	/// existing rankings and title holders. It has no failure path and always returns true.
	/// </summary>
	public bool Initialize()
	{
		m_TeamRankList = new List<LeagueTeamRanking>();
		m_TeamRecordRankList = new List<PlayerRecord>();

		m_rankTeam = new List<RecordDataPlayer>();

		m_rankBatter = new List<RecordDataPlayer>();
		m_rankPitcher = new List<RecordDataPlayer>();
		m_Batter = new RecordDataPlayer[4];
		m_Pitcher = new RecordDataPlayer[4];
		
		return true;
	}
	
	/// <summary>
	/// Counts the non-null title slots across both arrays, so the result ranges from 0 to 8.
	/// </summary>
	public int CalcTitleHolderCount()
	{
		int nCount = 0;
		for(int i = 0; i < 4; ++i)
		{
			if( m_Batter[i] != null )
				nCount++;
		}
		
		for(int i = 0; i < 4; ++i)
		{
			if( m_Pitcher[i] != null )
				nCount++;
		}
		
		return nCount;
	}
	
	/// <summary>
	/// Recomputes standings from the league data: writes two averages into each of the first ten
	/// league entries, copies them into m_TeamRankList, sorts, and assigns current ranks. The
	/// league list must hold at least ten entries. GetTeamRank, GetTeamGame and the league-wide
	/// qualification filters all read the m_TeamRankList this produces.
	/// </summary>
	public void TeamRankSort()
	{
		m_TeamRankList.Clear();
		// The entries are reference objects, because their fields are assigned through the List
		// indexer. The averages and ranks written below therefore land on the shared league data
		// itself.
		List<LeagueTeamRanking> teamRank = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueRanking;
		
		for ( int i = 0, eLoopLimit = 10; i < eLoopLimit; ++i )
		{
			// Win rate ignores draws. With 6 wins and 4 losses fAvg is 0.6; a team with no decided
			// games gives 0/0, which is NaN and is stored as 0 below.
			float fAvg = (float)teamRank[i].m_Record.m_Win / ( (float)(teamRank[i].m_Record.m_Win + teamRank[i].m_Record.m_Lose));
			// The extra 1 in the denominator separates equal rates by the number of decided games:
			// 6-4 gives 6/11 ≈ 0.545 while 3-2 gives 3/6 = 0.5. With non-negative counts the
			// denominator is at least 1, so this value is NaN only in unexpected data.
			float fRankAvg = (float)teamRank[i].m_Record.m_Win /  ( (float)(teamRank[i].m_Record.m_Win + teamRank[i].m_Record.m_Lose + 1));
			teamRank[i].m_Avg = float.IsNaN(fAvg) == true ? 0.0f : fAvg;
			teamRank[i].m_RankAvg = float.IsNaN(fRankAvg) == true ? 0.0f : fRankAvg;
			
			m_TeamRankList.Add(teamRank[i]);
		}

		// The rank pass below relies on TeamRankComparer placing equal m_RankAvg values next to
		// each other.
		m_TeamRankList.Sort(new TeamRankComparer());
		int nRank = 1;
		int elapsedRank = 0;
		float fPrevAvg = 0.0f;
		
		// Assigns competition ranks by m_RankAvg: tied teams share a rank and the next distinct
		// value takes its list position. For example, values 0.6, 0.6, 0.5 get ranks 1, 1, 3.
		foreach( LeagueTeamRanking teamRanking in m_TeamRankList )
		{
			// The old rank must be saved before m_CurrRank is overwritten, or the previous
			// standing is lost.
			teamRanking.m_PrevRank = teamRanking.m_CurrRank;
			elapsedRank++;
			// fPrevAvg starts at 0, so a first team with m_RankAvg 0 keeps the starting rank 1.
			// Any other first value also sets nRank to elapsedRank, which is 1.
			if( teamRanking.m_RankAvg != fPrevAvg )
			{
				nRank = elapsedRank;
			}
			
			teamRanking.m_CurrRank = nRank;
			fPrevAvg = teamRanking.m_RankAvg;
			
		}
	}
	
	/// <summary>
	/// Linear search of the standings built by TeamRankSort. It returns 0 when the team is absent,
	/// including when TeamRankSort has not run since Initialize.
	/// </summary>
	public int GetTeamRank(KBO_TEAM team)
	{
		foreach( LeagueTeamRanking teamRanking in m_TeamRankList )
		{
			if( teamRanking.m_team == team )
			{
				return teamRanking.m_CurrRank;
			}
		}
		return 0;
	}
	
	public int GetMyTeamRank()
	{
		// Converts the stored numeric team id to the team enum with Utility.GetTeamUID, the same
		// conversion every user-team check in this class uses.
		KBO_TEAM eMyTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		return GetTeamRank(eMyTeam);
	}
	
	/// <summary>
	/// Games played = wins + draws + losses, taken from the standings. If m_TeamRankList is empty
	/// this returns 0, and then the league-wide qualification filters reject every player of that
	/// team.
	/// </summary>
	public int GetTeamGame(KBO_TEAM eTeam)
	{
		for( int i = 0; i < m_TeamRankList.Count; ++i )
		{
			if( m_TeamRankList[i].m_team == eTeam )
			{
				return m_TeamRankList[i].m_Record.m_Win + m_TeamRankList[i].m_Record.m_Draw + m_TeamRankList[i].m_Record.m_Lose;
			}
		}
		return 0;
	}
	
	
	/// <summary>
	/// Rebuilds m_rankBatter, m_rankPitcher and m_rankTeam from scratch, replacing all earlier
	/// entries. With bMonthlyRecord true, every copied and summed value comes from the monthly
	/// record instead of the season total. The entries do not record which source was used.
	/// </summary>
	public void SetRankList(bool bMonthlyRecord = false )
	{
		m_rankBatter.Clear();
		m_rankPitcher.Clear();
		m_rankTeam.Clear();
		
		BTeam teamData = null;
		// Team table used in the computer-team branch to look up lineups.
		BTeamTBL teamTBL = GlobalData.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		KBO_TEAM eMyTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		// The team index runs from 0 to 9 and is cast directly to KBO_TEAM. It also indexes
		// m_TeamRate, so team enum values and m_TeamRate slots must line up one-to-one.
		for( int nTeam = 0; nTeam < 10; ++nTeam )
		{
			// Accumulator for this team's m_rankTeam entry. The 35 record values of each player
			// found below are added into it.
			RecordDataPlayer	TeamRecord		= new RecordDataPlayer();
			TeamRecord.m_TeamUID = (KBO_TEAM)nTeam;
			
			//--- 유저팀 ---
			if( eMyTeam == (KBO_TEAM)nTeam )
			{
				//--- Batter ---
				for(int i=0, nMaxPlayerCardCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(
					PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER); i < nMaxPlayerCardCount; ++i)
				{
					// A null card is skipped: it adds no entry and contributes nothing to the team
					// total.
					PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(
						PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
					if( playerCard == null )
						continue;
					
					RecordDataPlayer playerData = new RecordDataPlayer();
					playerData.m_TeamUID = (KBO_TEAM)nTeam;
					playerData.m_nPlayerCardUID = (int)(playerCard.GetCardID());
					playerData.m_nDefencePosition = playerCard.GetDefensePosition();
					
					// Copies all 35 record columns, indexed as PLAYERCARD_RECORD values, into the
					// player entry and adds the same values to the team total.
					for( int nRecord = 0; nRecord < 35; nRecord++)
					{
						if( !bMonthlyRecord )
							playerData.m_Record.m_Record[nRecord] = playerCard.GetTotalRecordValue((PLAYERCARD_RECORD)nRecord);
						else
							playerData.m_Record.m_Record[nRecord] = playerCard.GetMonthRecordValue((PLAYERCARD_RECORD)nRecord);
							
						if( !bMonthlyRecord )
							TeamRecord.m_Record.m_Record[nRecord] += playerCard.GetTotalRecordValue((PLAYERCARD_RECORD)nRecord);
						else
							TeamRecord.m_Record.m_Record[nRecord] += playerCard.GetMonthRecordValue((PLAYERCARD_RECORD)nRecord);
					}
					
					// Derives the batter's GP from the record just copied, so it must follow the
					// copy loop.
					playerData.CalcBatterGP();
					m_rankBatter.Add(playerData);
				}
				
				
				//--- Pitcher ---
				for( int i=0, nMaxPlayerCardCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(
					PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER); i < nMaxPlayerCardCount; ++i)
				{
					PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(
						PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
					if( playerCard == null )
						continue;
					RecordDataPlayer playerData = new RecordDataPlayer();
					playerData.m_TeamUID = (KBO_TEAM)nTeam;
					playerData.m_nPlayerCardUID = (int)(playerCard.GetCardID());
					// Card position 1 maps to code 10. Any other position gets code 11, except the
					// last equipped pitcher slot, which gets code 12. For example, with 10 pitcher
					// slots, the card in slot index 9 gets 12 unless its card position is 1.
					if(1 == playerCard.GetDefensePosition())
					{
						playerData.m_nDefencePosition = 10;		//	선발.
					}
					else
					{
						playerData.m_nDefencePosition = 11;		//	중계.
						// The test uses the slot count, not the number of non-null cards. If the
						// final slot holds a null card, no pitcher gets code 12.
						if((i+1) == nMaxPlayerCardCount)
						{
							playerData.m_nDefencePosition = 12;	//	마무리.
						}
					}
					
					for( int nRecord = 0; nRecord < 35; nRecord++)
					{
						if( !bMonthlyRecord )
							playerData.m_Record.m_Record[nRecord] = playerCard.GetTotalRecordValue((PLAYERCARD_RECORD)nRecord);
						else
							playerData.m_Record.m_Record[nRecord] = playerCard.GetMonthRecordValue((PLAYERCARD_RECORD)nRecord);
							
						if( !bMonthlyRecord )
							TeamRecord.m_Record.m_Record[nRecord] += playerCard.GetTotalRecordValue((PLAYERCARD_RECORD)nRecord);
						else
							TeamRecord.m_Record.m_Record[nRecord] += playerCard.GetMonthRecordValue((PLAYERCARD_RECORD)nRecord);
					}
					
					// Derives pitcher GP from the copied record before the entry joins the pitcher
					// list.
					playerData.CalcPitcherGP();
					m_rankPitcher.Add(playerData);
				}
			}
			//--- NPC팀 ---
			else
			{
				//--- is exist NPCTeam Data ? ---
				if( !teamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamRate[nTeam].m_teamUID, out teamData ) )
				{
					// When the team's table row is missing, the error is logged and the loop moves
					// to the next team before m_rankTeam.Add. That team then has no aggregated
					// entry, and GetTeamRecord returns null for it.
					Debug.LogError("InitLeaguePlayerData BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.
						m_LeagueData.m_TeamRate[nTeam].m_teamUID);
					continue;
				}
			
				// Reused as the out target of every FindPlayerData call below. Lineup ids that are
				// not found in league data are skipped without a log.
				LeaguePlayerData playerData = null;

				//--- Batter ---
				for(int i = 0; i < 9; ++i)
				{
					// Nine starting batters; each takes its defensive position from
					// m_BatterPosition at the same index.
					if( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.FindPlayerData( 
										(int)teamData.m_StartingBatterLineUp[i], out playerData ) )
					{
						RecordDataPlayer recordData = new RecordDataPlayer();
						recordData.m_TeamUID = (KBO_TEAM)nTeam;
						recordData.m_nPlayerCardUID = (int)teamData.m_StartingBatterLineUp[i];
						recordData.m_nDefencePosition = (int)teamData.m_BatterPosition[i];
						
						for( int nRecord = 0; nRecord < 35; nRecord++)
						{
							if( !bMonthlyRecord )
								recordData.m_Record.m_Record[nRecord] = playerData.m_TotalRecord[nRecord];
							else
								recordData.m_Record.m_Record[nRecord] = playerData.m_MonthRecord[nRecord];
								
							if( !bMonthlyRecord )
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_TotalRecord[nRecord];
							else
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_MonthRecord[nRecord];
						}
						
						recordData.CalcBatterGP();
						m_rankBatter.Add(recordData);
					}
				}
				
				//--- Pitcher ---
				for(int i = 0; i < 5; ++i)
				{
					// Five starting pitchers, all given code 10 whatever the table holds.
					if( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.FindPlayerData( 
										(int)teamData.m_StartingPitcher[i], out playerData ) )
					{
						RecordDataPlayer recordData = new RecordDataPlayer();
						recordData.m_TeamUID = (KBO_TEAM)nTeam;
						recordData.m_nPlayerCardUID = (int)teamData.m_StartingPitcher[i];
						recordData.m_nDefencePosition = 10;		//	선발.
						
						for( int nRecord = 0; nRecord < 35; nRecord++)
						{
							if( !bMonthlyRecord )
								recordData.m_Record.m_Record[nRecord] = playerData.m_TotalRecord[nRecord];
							else
								recordData.m_Record.m_Record[nRecord] = playerData.m_MonthRecord[nRecord];
								
							if( !bMonthlyRecord )
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_TotalRecord[nRecord];
							else
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_MonthRecord[nRecord];
						}
						
						recordData.CalcPitcherGP();
						m_rankPitcher.Add(recordData);
					}
				}
				
				//--- Sub Batter ---
				for(int i = 0; i < 6; ++i)
				{
					// Six substitute batters, all given position code 100.
					if( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.FindPlayerData( 
										(int)teamData.m_SubBatter[i], out playerData ) )
					{
						RecordDataPlayer recordData = new RecordDataPlayer();
						recordData.m_TeamUID = (KBO_TEAM)nTeam;
						recordData.m_nPlayerCardUID = (int)teamData.m_SubBatter[i];
						recordData.m_nDefencePosition = 100;
						
						for( int nRecord = 0; nRecord < 35; nRecord++)
						{
							if( !bMonthlyRecord )
								recordData.m_Record.m_Record[nRecord] = playerData.m_TotalRecord[nRecord];
							else
								recordData.m_Record.m_Record[nRecord] = playerData.m_MonthRecord[nRecord];
							
							if( !bMonthlyRecord )
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_TotalRecord[nRecord];
							else
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_MonthRecord[nRecord];
						}
						
						recordData.CalcBatterGP();
						m_rankBatter.Add(recordData);
					}
				}
				
				//--- Sub Pitcher ---
				for(int i = 0; i < 6; ++i)
				{
					// Six substitute pitchers. Index 5, the sixth, gets code 12 and the rest get
					// 11. The code 12 depends only on table position, not on whether earlier ids
					// were found.
					if( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.FindPlayerData( 
										(int)teamData.m_SubPitcher[i], out playerData ) )
					{
						RecordDataPlayer recordData = new RecordDataPlayer();
						recordData.m_TeamUID = (KBO_TEAM)nTeam;
						recordData.m_nPlayerCardUID = (int)teamData.m_SubPitcher[i];
						recordData.m_nDefencePosition = 11;		//	중계.
						if((i+1) == 6)
						{
							recordData.m_nDefencePosition = 12;	//	마무리.
						}
						
						for( int nRecord = 0; nRecord < 35; nRecord++)
						{
							if( !bMonthlyRecord )
								recordData.m_Record.m_Record[nRecord] = playerData.m_TotalRecord[nRecord];
							else
								recordData.m_Record.m_Record[nRecord] = playerData.m_MonthRecord[nRecord];
								
							if( !bMonthlyRecord )
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_TotalRecord[nRecord];
							else
								TeamRecord.m_Record.m_Record[nRecord] += playerData.m_MonthRecord[nRecord];
						}
						
						recordData.CalcPitcherGP();
						m_rankPitcher.Add(recordData);
					}
				}
			}
			
			// Added after both branches, so the user team and every computer team that passed the
			// table check get exactly one entry, even when no players were found.
			m_rankTeam.Add(TeamRecord);
		}
	}
	
	/// <summary>
	/// Counts user-team batters in m_rankBatter whose value for recordType is at least val. No
	/// qualification filter applies here.
	/// </summary>
	public int	InMyBatterRecordCount(PLAYERCARD_RECORD recordType, int val)
	{
		KBO_TEAM eMyTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		int nCount = 0;
		for( int i = 0; i < m_rankBatter.Count; ++i )
		{
			if( m_rankBatter[i].m_TeamUID == eMyTeam )
			{
				switch(recordType)
				{
				// HIT1, HIT2 and HIT3 all compare GetHits() instead of their own column. For
				// example, asking for HIT2 with val 3 tests GetHits() >= 3, not the HIT2 column.
				case PLAYERCARD_RECORD.HIT1:
				case PLAYERCARD_RECORD.HIT2:
				case PLAYERCARD_RECORD.HIT3:
					{
						if( m_rankBatter[i].GetTotalRecord().GetHits() >= val )
							nCount ++;
					}
					break;
					
				default:
					{
						if( m_rankBatter[i].GetTotalRecordValue(recordType) >= val )
							nCount ++;
					}
					break;
				}
			}
		}
		
		return nCount;
	}
	
	
	/// <summary>
	/// Pitcher counterpart of InMyBatterRecordCount over m_rankPitcher. Every record type goes
	/// through the default case and is compared directly via GetTotalRecordValue.
	/// </summary>
	public int	InMyPitcherRecordCount(PLAYERCARD_RECORD recordType, int val)
	{
		KBO_TEAM eMyTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		int nCount = 0;
		for( int i = 0; i < m_rankPitcher.Count; ++i )
		{
			if( m_rankPitcher[i].m_TeamUID == eMyTeam )
			{
				switch(recordType)
				{
				default:
					{
						if( m_rankPitcher[i].GetTotalRecordValue(recordType) >= val )
							nCount ++;
					}
					break;
				}
			}
		}
		
		return nCount;
	}
	
	/// <summary>
	/// Counts user-team batters whose average is at least fAvg. Unlike the league-wide AVG board,
	/// it sets no minimum on BATS.
	/// </summary>
	public int	AVGRankInMyPlayerCount(float fAvg)
	{
		KBO_TEAM eMyTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		int nCount = 0;
		for( int i = 0; i < m_rankBatter.Count; ++i )
		{
			if( m_rankBatter[i].m_TeamUID == eMyTeam )
			{
				if( m_rankBatter[i].GetTotalRecord().GetAVG() >= fAvg )
					nCount ++;
			}
		}
		
		return nCount;
	}
	
	/// <summary>
	/// Requires OUTS &gt; 0 before comparing ERA, so pitchers with no recorded outs never count. An
	/// ERA equal to fEra passes.
	/// </summary>
	public int	ERARankInMyPlayerCount(float fEra)
	{
		KBO_TEAM eMyTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		int nCount = 0;
		for( int i = 0; i < m_rankPitcher.Count; ++i )
		{
			if( m_rankPitcher[i].m_TeamUID == eMyTeam )
			{
				if( ( m_rankPitcher[i].GetTotalRecord().m_Record[(int)PLAYERCARD_RECORD.OUTS] > 0 ) && 
					( m_rankPitcher[i].GetTotalRecord().GetERA() <= fEra ) )
					nCount ++;
			}
		}
		
		return nCount;
	}
	
	/// <summary>
	/// Counts user-team batters placed within the top rank positions of the league-wide
	/// batting-average board. That board uses BatterRankFilter with myTeam false, so only batters
	/// meeting the 3.1-per-team-game bats minimum appear.
	/// </summary>
	public int IsAVGRankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, false, out avgList, false);
        
        // elapsedRank is the list position and currentRank counts the distinct values seen so far.
        // An entry that starts a new value ends the scan once its position exceeds rank, while
        // entries tied with the previous one are still counted. Example with rank 1 and averages
        // .350, .350, .340: the first two share the top value and both count if on the user's
        // team; the third starts a new value at position 3 > 1, so the method returns.
        int elapsedRank = 0;
        int currentRank = 0;
        // float.MinValue makes the first entry register as a new value.
        float nPrevAvg = float.MinValue;
        float nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            elapsedRank++;
            nAvg = avgList[i].GetTotalRecord().GetAVG();
            if (nPrevAvg != nAvg)
            {
                currentRank++;
                if (elapsedRank > rank)
                    return nCount;
            }

            if (currentRank > rank)
                return nCount;

			// Only user-team entries raise the count, but every entry advances the rank counters,
			// so other teams' players still use up positions.
			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			
            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware top-rank count as IsAVGRankInMyPlayer, run over the RBI board, which admits
	/// only batters with at least one RBI.
	/// </summary>
	public int IsRBIRankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_RBI, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        // int.MinValue makes the first entry register as a new value.
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the hits board, ranked by GetHits(); only batters with at least
	/// one hit appear.
	/// </summary>
	public int IsHITRankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_HIT, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecord().GetHits();
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the home-run board; only batters with at least one home run
	/// appear.
	/// </summary>
	public int IsHRRankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_HR, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank) return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the stolen-base board, keyed on STEAL_SUCCESS values above zero.
	/// </summary>
	public int IsSBRankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_SB, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			
            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the league-wide ERA board. The filter there admits only pitchers
	/// whose OUTS / 3 is at least their team's games played.
	/// </summary>
	public int IsERARankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_ERA, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        // float.MaxValue makes the first entry register as a new value.
        float nPrevAvg = float.MaxValue;
        float nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecord().GetERA();
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the wins board; only pitchers with at least one win appear.
	/// </summary>
	public int IsWINRankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_WIN, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the saves board; only pitchers with at least one save appear.
	/// </summary>
	public int IsSAVERankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SAVE, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the holds board; only pitchers with at least one hold appear.
	/// </summary>
	public int IsHOLDRankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_HOLD, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOLD);
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	/// <summary>
	/// Same tie-aware count over the pitcher strikeout board, keyed on P_STRIKEOUTS.
	/// </summary>
	public int IsSORankInMyPlayer(int rank)
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		int nCount = 0;
		
		List< RecordDataPlayer> avgList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SO, false, out avgList, false);
        
        int nElapsedRank = 0;
        int nCurrentRank = 0;
        int nPrevAvg = int.MinValue;
        int nAvg = 0;

        for (int i = 0, eLoopLimit = avgList.Count; i < eLoopLimit; ++i)
        {
            nElapsedRank++;
            nAvg = avgList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
            if (nPrevAvg != nAvg)
            {
                nCurrentRank++;
                if (nElapsedRank > rank)
                    return nCount;
            }

            if (nCurrentRank > rank)
                return nCount;

			if (avgList[i].m_TeamUID != Utility.GetTeamUID(teamUID))
			{
			}
			else
			{
				nCount++;
			}
			

            nPrevAvg = nAvg;
        }
        return nCount;
	}
	
	
	
	
	/// <summary>
	/// Fills all eight title slots from the current m_rankBatter and m_rankPitcher, so SetRankList
	/// must run first. TeamRankSort must also run first for the AVG and ERA titles. A slot whose
	/// board is empty is not touched and keeps its earlier holder; ClearTitleHolder is what resets
	/// the slots.
	/// </summary>
	public void CalcTitleHolder()
	{
		SetHomerunTitleHolder();
		SetAVGTitleHolder();
		SetRBITitleHolder();
		SetSBTitleHolder();
		SetWinTitleHolder();
		SetERATitleHolder();
		SetSaveTitleHolder();
		SetSOTitleHolder();
	}
	
	/// <summary>
	/// Returns the batter slot indexed by the enum's integer value, using the slot order set in the
	/// Set*TitleHolder methods; null when no holder was set.
	/// </summary>
	public RecordDataPlayer GetTitleHolderBatter(BATTER_HOF eBat)
	{
		return m_Batter[(int)eBat];
	}
	/// <summary>
	/// Reads m_Pitcher, indexed by the PITCHER_HOF value.
	/// </summary>
	public RecordDataPlayer GetTitleHolderBatter(PITCHER_HOF ePit)
	{
		return m_Pitcher[(int)ePit];
	}
	/// <summary>
	/// Nulls all eight slots, so a holder from an earlier CalcTitleHolder cannot survive when a
	/// board turns up empty.
	/// </summary>
	public void ClearTitleHolder()
	{
		for(int i = 0; i < 4; ++i)
		{
			m_Batter[i] = null;
		}
		for(int i = 0; i < 4; ++i)
		{
			m_Pitcher[i] = null;
		}
	}
	
	/// <summary>
	/// Picks the home-run leader into slot 0. nMaxVal takes the first entry's value, then the loop
	/// walks the entries tied with it. Each tie overwrites the slot, a user-team tie stops the loop
	/// so the user's player wins ties, and the first lower value ends it. Example: 30 (other team),
	/// 30 (user), 28 yields the user's player; 30, 30 from two other teams yields the second one.
	/// </summary>
	void SetHomerunTitleHolder()
	{
		int nMaxVal = 0;
		List< RecordDataPlayer>	rankingList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_HR, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			// The HR filter only admits values above zero, so this assignment fires only on the
			// first entry.
			if( nMaxVal == 0 )
				nMaxVal = rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
				
			{
				if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) == nMaxVal)
				{
					m_Batter[0] = rankingList[i];
					
					if( m_Batter[0].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) < nMaxVal)
				{
					break;
				}
			}
		 }
	}
	/// <summary>
	/// Same tie handling for slot 1 on the batting-average board, which carries the league-wide
	/// bats minimum. Ties are decided by exact float equality of GetAVG().
	/// </summary>
	void SetAVGTitleHolder()
	{
		float fMaxVal = 0.0f;
		List< RecordDataPlayer>	rankingList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( fMaxVal == 0.0f )
				fMaxVal = rankingList[i].GetTotalRecord().GetAVG();
			
			{
				if(rankingList[i].GetTotalRecord().GetAVG() == fMaxVal)
				{
					m_Batter[1] = rankingList[i];

					if( m_Batter[1].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecord().GetAVG() < fMaxVal)
				{
					break;
				}
			}
		 }
	}
	/// <summary>
	/// Same tie handling for slot 2 on the RBI board.
	/// </summary>
	void SetRBITitleHolder()
	{
		int nMaxVal = 0;
		List< RecordDataPlayer>	rankingList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_RBI, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( nMaxVal == 0 )
				nMaxVal = rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
			
			{
				if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI) == nMaxVal)
				{
					m_Batter[2] = rankingList[i];
					
					if( m_Batter[2].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI) < nMaxVal)
				{
					break;
				}
			}
		 }
	}
	/// <summary>
	/// Same tie handling for slot 3 on the stolen-base board, keyed on STEAL_SUCCESS.
	/// </summary>
	void SetSBTitleHolder()
	{
		int nMaxVal = 0;
		List< RecordDataPlayer>	rankingList = null;
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_SB, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( nMaxVal == 0 )
				nMaxVal = rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
			
			{
				if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) == nMaxVal)
				{
					m_Batter[3] = rankingList[i];
					
					if( m_Batter[3].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) < nMaxVal)
				{
					break;
				}
			}
		 }
	}
	/// <summary>
	/// Same tie handling for pitcher slot 0 on the wins board.
	/// </summary>
	void SetWinTitleHolder()
	{
		int nMaxVal = 0;
		List< RecordDataPlayer>	rankingList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_WIN, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( nMaxVal == 0 )
				nMaxVal = rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
			
			{
				if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN) == nMaxVal)
				{
					m_Pitcher[0] = rankingList[i];
					
					if( m_Pitcher[0].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN) < nMaxVal)
				{
					break;
				}
			}
		 }
	}
	/// <summary>
	/// Lowest-ERA version of the title pattern. The sentinel is float.MaxValue, the first entry
	/// sets the target, and the first higher ERA ends the loop, so the list is taken as ordered
	/// lowest ERA first. Ties favour the user's team as in the other title methods.
	/// </summary>
	void SetERATitleHolder()
	{
		float fMaxVal = float.MaxValue;
		List< RecordDataPlayer>	rankingList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_ERA, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( fMaxVal == float.MaxValue )
				fMaxVal = rankingList[i].GetTotalRecord().GetERA();
			
			{
				if(rankingList[i].GetTotalRecord().GetERA() == fMaxVal)
				{
					m_Pitcher[1] = rankingList[i];
					
					if( m_Pitcher[1].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecord().GetERA() > fMaxVal)
				{
					break;
				}
			}
		 }
	}
	/// <summary>
	/// Same tie handling for pitcher slot 3 on the strikeout board, keyed on P_STRIKEOUTS.
	/// </summary>
	void SetSOTitleHolder()
	{
		int nMaxVal = 0;
		List< RecordDataPlayer>	rankingList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SO, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( nMaxVal == 0 )
				nMaxVal = rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
			
			{
				if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) == nMaxVal)
				{
					m_Pitcher[3] = rankingList[i];
					
					if( m_Pitcher[3].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) < nMaxVal)
				{
					break;
				}
			}
		 }
	}
	/// <summary>
	/// Same tie handling for pitcher slot 2 on the saves board.
	/// </summary>
	void SetSaveTitleHolder()
	{
		int nMaxVal = 0;
		List< RecordDataPlayer>	rankingList = null;
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SAVE, false, out rankingList, false);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( nMaxVal == 0 )
				nMaxVal = rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
			
			{
				if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) == nMaxVal)
				{
					m_Pitcher[2] = rankingList[i];
					
					if( m_Pitcher[2].m_TeamUID == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.
						m_PersonalInfo.m_teamUID) )
						break;
				}
				else if(rankingList[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) < nMaxVal)
				{
					break;
				}
			}
		 }
	}
	
	////////////////////////////////////////////////////////////////////////////
	// BestGP & BestPosition
	////////////////////////////////////////////////////////////////////////////
	public RecordDataPlayer GetGPBestPosition(BPLAYER_DEF_POSITION position)
	{
		// Returns the highest season-GP batter or pitcher whose defensive position code equals the
		// enum's integer value, or null when none matches.
		List< RecordDataPlayer>	rankingList = null;
		SeasonGPRankComparer(out rankingList);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( rankingList[i].GetDefensePosition() == (int)position )
				return rankingList[i];
		}
		return null;
	}
	/// <summary>
	/// Returns the first entry of the monthly GP board, or null when no batter or pitcher passes
	/// the filter.
	/// </summary>
	public RecordDataPlayer GetMonthGPBestPlayer()
	{
		List< RecordDataPlayer>	rankingList = null;
		MonthGPRankComparer(out rankingList);
			
		if( rankingList == null )
			return null;
		if( rankingList.Count == 0 )
			return null;
		
		return rankingList[0];
	}
	public RecordDataPlayer GetGPBestPlayer(uint teamUID)
	{
		// Returns the highest season-GP player from the given team id, after conversion with
		// Utility.GetTeamUID, or null if that team has no qualifying player.
		List< RecordDataPlayer>	rankingList = null;
		SeasonGPRankComparer(out rankingList);
		for(int i = 0; i < rankingList.Count; ++i)
		{
			if( rankingList[i].m_TeamUID == Utility.GetTeamUID(teamUID) )
				return rankingList[i];
		}
		return null;
	}	
	
	/// <summary>
	/// Merges batters and pitchers into one new list and sorts it by monthly GP. The eBRT_M_GP and
	/// ePRT_M_GP filters both test GAMES &gt; 0 through GetTotalRecordValue.
	/// </summary>
	public void MonthGPRankComparer(out List< RecordDataPlayer> rankList)
	{
		rankList = new List<RecordDataPlayer>();
		
		for ( int i = 0; i < m_rankBatter.Count; ++i)
		{
			if( BatterRankFilter(BATTER_RANK_TYPE.eBRT_M_GP, false, m_rankBatter[i])) 
				rankList.Add(m_rankBatter[i]);
		}

		for ( int i = 0; i < m_rankPitcher.Count; ++i)
		{
			if( PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_M_GP, false, m_rankPitcher[i])) 
				rankList.Add(m_rankPitcher[i]);
		}
		
		rankList.Sort( new PlayerMonthGPRankComparer() );
	}
	
	/// <summary>
	/// Merges batters and pitchers that have games played into one new list, sorted by season GP.
	/// GetGPBestPosition and GetGPBestPlayer read this list.
	/// </summary>
	public void SeasonGPRankComparer(out List< RecordDataPlayer> rankList)
	{
		rankList = new List<RecordDataPlayer>();
		
		for ( int i = 0; i < m_rankBatter.Count; ++i)
		{
			if( BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_rankBatter[i])) 
				rankList.Add(m_rankBatter[i]);
		}

		for ( int i = 0; i < m_rankPitcher.Count; ++i)
		{
			if( PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_rankPitcher[i]) ) 
				rankList.Add(m_rankPitcher[i]);
		}
		
		rankList.Sort( new PlayerSeasonGPRankComparer() );
	}
	
	/// <summary>
	/// Same merge as the season version, sorted by total GP through the eBRT_T_GP and ePRT_T_GP
	/// filters.
	/// </summary>
	public void TotalGPRankComparer(out List< RecordDataPlayer> rankList)
	{
		rankList = new List<RecordDataPlayer>();
		
		for ( int i = 0; i < m_rankBatter.Count; ++i)
		{
			if( BatterRankFilter(BATTER_RANK_TYPE.eBRT_T_GP, false, m_rankBatter[i])) 
				rankList.Add(m_rankBatter[i]);
		}

		for ( int i = 0; i < m_rankPitcher.Count; ++i)
		{
			if( PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_T_GP, false, m_rankPitcher[i])) 
				rankList.Add(m_rankPitcher[i]);
		}
		
		rankList.Sort( new PlayerTotalGPRankComparer() );
	}
	
	/// <summary>
	/// Overload that allocates the output list. The other overload appends to whatever list it
	/// receives and never clears it.
	/// </summary>
	public void	BatterRankComparer(BATTER_RANK_TYPE type, bool myTeam, out List< RecordDataPlayer> rankList, bool IsTeam = false)
	{
		rankList = new List<RecordDataPlayer>();
		
        BatterRankComparer(type, myTeam, rankList, IsTeam);
	}
	
	/// <summary>
	/// With IsTeam false, takes batters from m_rankBatter that pass BatterRankFilter, optionally
	/// only from the user's team. With IsTeam true, it adds every aggregated team entry without
	/// filtering. The whole list, including any entries the caller already placed there, is then
	/// sorted by the comparer for type. A type with no case below is left unsorted.
	/// </summary>
	public void	BatterRankComparer(BATTER_RANK_TYPE type, bool myTeam, List< RecordDataPlayer> rankList, bool IsTeam)
	{
		if( !IsTeam )
		{
			uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;

			for ( int i = 0; i < m_rankBatter.Count; ++i)
			{
				// myTeam restricts membership here and is also passed to the filter, where it
				// relaxes the qualification for rate stats.
				if( myTeam && m_rankBatter[i].m_TeamUID != Utility.GetTeamUID(teamUID) ) continue;
				
				if( BatterRankFilter(type, myTeam, m_rankBatter[i]) ) 
					rankList.Add(m_rankBatter[i]);
			}
		}
		else
		{
			for ( int i = 0, eLoopLimit = m_rankTeam.Count; i < eLoopLimit; ++i)
			{
				rankList.Add(m_rankTeam[i]);
			}
		}
		
		switch(type)
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		//---	타격.
		case BATTER_RANK_TYPE.eBRT_BATS :
			rankList.Sort(new BatterBatsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			rankList.Sort(new BatterAVGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			rankList.Sort(new BatterRBIRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			rankList.Sort(new BatterHRRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			rankList.Sort(new BatterSBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SB_FAIL :
			rankList.Sort(new BatterSBFailRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BALLS :
			rankList.Sort(new BatterBallsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_STRIKEOUT :
			rankList.Sort(new BatterStrikeOutsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT :
			rankList.Sort(new Batter1BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT :
			rankList.Sort(new Batter2BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT :
			rankList.Sort(new Batter3BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SLG :
			rankList.Sort(new BatterSLGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			rankList.Sort(new BatterOBPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OPS :
			rankList.Sort(new BatterOPSRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP :
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP :
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HIT :
			rankList.Sort(new BatterHitRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RUNS :
			rankList.Sort(new BatterRUNRankComparer());
			break;
		}
	}
		
	/// <summary>
	/// Decides whether an entry qualifies for a batter board. Counting stats need a value above
	/// zero. AVG, SLG, OBP and OPS need any bats in the user's-team view, but league-wide they need
	/// bats of at least 3.1 times the team's games played. Types with no case return false.
	/// </summary>
	bool BatterRankFilter(BATTER_RANK_TYPE type, bool myTeam, RecordDataPlayer playercardData)
	{
		switch(type)
		{
		// The steal-fail board admits anyone with a steal attempt, including players with no
		// failures.
		case BATTER_RANK_TYPE.eBRT_SB_FAIL :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_TRY) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_BALLS :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BALLS) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_STRIKEOUT :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STRIKEOUTS) > 0 )
				{
					return true;
				}
			}
			break;
		// Hits qualify on GetHits(), matching the ranking key used by IsHITRankInMyPlayer.
		case BATTER_RANK_TYPE.eBRT_HIT :
			{
				if( playercardData.GetTotalRecord().GetHits() > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_GAME :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			{
				if( myTeam )
				{
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0 )
					{
						return true;
					}
				}
				else
				{
					// 소속팀게임 확인.
					float fTeamGame = GetTeamGame(playercardData.m_TeamUID);
					// A team with zero games, or missing from m_TeamRankList, disqualifies all of
					// its batters.
					if( fTeamGame <= 0 )
						return false;
					
					// Example: a team with 100 games needs 310 bats; a batter with 309 is left
					// out.
					fTeamGame *= 3.1f;
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= fTeamGame )
					{
						return true;
					}
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RBI) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_RUNS :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_SLG :
			{
				if( myTeam )
				{
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0 )
					{
						return true;
					}
				}
				else
				{
					// 소속팀게임 확인.
					float fTeamGame = GetTeamGame(playercardData.m_TeamUID);
					// Same team-games test and 3.1 multiplier as the AVG board.
					if( fTeamGame <= 0 )
						return false;
						
					fTeamGame *= 3.1f;
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= fTeamGame )
					{
						return true;
					}
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			{
				if( myTeam )
				{
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0 )
					{
						return true;
					}
				}
				else
				
				{
					// 소속팀게임 확인.
					float fTeamGame = GetTeamGame(playercardData.m_TeamUID);
					// Same team-games test and 3.1 multiplier as the AVG board.
					if( fTeamGame <= 0 )
						return false;
						
					fTeamGame *= 3.1f;
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= fTeamGame )
					{
						return true;
					}
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_OPS :
			{
				if( myTeam )
				{
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0 )
					{
						return true;
					}
				}
				else
				
				{
					// 소속팀게임 확인.
					float fTeamGame = GetTeamGame(playercardData.m_TeamUID);
					// Same team-games test and 3.1 multiplier as the AVG board.
					if( fTeamGame <= 0 )
						return false;
						
					fTeamGame *= 3.1f;
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= fTeamGame )
					{
						return true;
					}
				}
			}
			break;
		// All three GP types qualify on games played alone, so the monthly, season and total
		// boards admit the same batters.
		case BATTER_RANK_TYPE.eBRT_M_GP :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		}
		
		return false;
	}
	
	/// <summary>
	/// Overload that allocates the output list, matching the batter version.
	/// </summary>
	public void PitcherRankComparer(PITCHER_RANK_TYPE type, bool myTeam, out List< RecordDataPlayer> rankList, bool IsTeam = false)
	{
		rankList = new List<RecordDataPlayer>();
		
        PitcherRankComparer(type, myTeam, rankList, IsTeam);
	}
	
	/// <summary>
	/// Pitcher counterpart of BatterRankComparer, with the same appending, team mode and unsorted
	/// fall-through for types without a case.
	/// </summary>
	public void PitcherRankComparer(PITCHER_RANK_TYPE type, bool myTeam, List< RecordDataPlayer> rankList, bool IsTeam)
	{
		if( !IsTeam )
		{
			uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
			
			for ( int i = 0; i < m_rankPitcher.Count; ++i)
			{
				if( myTeam && m_rankPitcher[i].m_TeamUID != Utility.GetTeamUID(teamUID) ) continue;
				
				if( PitcherRankFilter(type, myTeam, m_rankPitcher[i]) ) 
					rankList.Add(m_rankPitcher[i]);
			}
		}
		else
		{
			for ( int i = 0, eLoopLimit = m_rankTeam.Count; i < eLoopLimit; ++i)
			{
				rankList.Add(m_rankTeam[i]);
			}
		}
		
		switch(type)
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		//---	투구.
		case PITCHER_RANK_TYPE.ePRT_INNING :
			rankList.Sort(new PitcherInningRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			rankList.Sort(new PitcherERARankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			rankList.Sort(new PitcherWinRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			rankList.Sort(new PitcherLoseRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			rankList.Sort(new PitcherSaveRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			rankList.Sort(new PitcherHoldRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			rankList.Sort(new PitcherSORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			rankList.Sort(new PitcherBBRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RUN :
			rankList.Sort(new PitcherRunsRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			rankList.Sort(new PitcherQSRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			rankList.Sort(new PitcherWHIPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP :
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP :
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_KBB :
			rankList.Sort(new PlayerKBBRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HITS :
			rankList.Sort(new PlayerHITSRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HOMERUN :
			rankList.Sort(new PlayerHOMERUNRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			rankList.Sort(new PlayerShoRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			rankList.Sort(new PlayerCGRankComparer());
			break;
		}
	}
	
	/// <summary>
	/// Decides whether an entry qualifies for a pitcher board. Counting stats need a value above
	/// zero. ERA and WHIP need games in the user's-team view and, league-wide, innings of at least
	/// the team's games played. Types with no case return false.
	/// </summary>
	bool PitcherRankFilter(PITCHER_RANK_TYPE type, bool myTeam, RecordDataPlayer playercardData)
	{
		switch(type)
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		// The innings board qualifies on recorded outs.
		case PITCHER_RANK_TYPE.ePRT_INNING :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			{
				if( myTeam )
				{
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
					{
						return true;
					}
				}
				else
				{
					// 소속팀게임 확인.
					int fTeamGame = GetTeamGame(playercardData.m_TeamUID);
					if( fTeamGame <= 0 )
						return false;
						
					// OUTS / 3 is integer division. With 100 team games, 300 outs gives 100 and
					// qualifies; 299 outs gives 99 and does not.
					if( ( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) / 3 ) >= fTeamGame )
					{
						return true;
					}
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.WIN) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_RUN :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.QS) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			{
				if( myTeam )
				{
					if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
					{
						return true;
					}
				}
				else
				{
					// 소속팀게임 확인.
					int fTeamGame = GetTeamGame(playercardData.m_TeamUID);
					if( fTeamGame <= 0 )
						return false;
						
					// Same innings-per-team-game test as the ERA board.
					if( ( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) / 3 ) >= fTeamGame )
					{
						return true;
					}
				}
			}
			break;
		// All three GP types qualify on games played alone, matching the batter filter.
		case PITCHER_RANK_TYPE.ePRT_M_GP :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					return true;
				}
			}
			break;
		// The K/BB board qualifies on strikeouts alone, so a pitcher with strikeouts and no walks
		// is included.
		case PITCHER_RANK_TYPE.ePRT_KBB :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_HITS :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITS) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_HOMERUN :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_HOMERUN) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.SHO) > 0 )
				{
					return true;
				}
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			{
				if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.CG) > 0 )
				{
					return true;
				}
			}
			break;
		}
		
		return false;
	}
	
	//------------------------------------   팀기록 랭킹 -----------------------------
	public RecordDataPlayer GetTeamRecord(KBO_TEAM eTeam)
	{
		// Returns the aggregated team entry built by SetRankList, or null if SetRankList has not
		// run or the team's table row was missing.
		for ( int i = 0; i < m_rankTeam.Count; ++i)
		{
			if( m_rankTeam[i].m_TeamUID == eTeam )
			{
				return m_rankTeam[i];
			}
		}
		
		return null;
	}
}
