/*
 * Holds one user's game state in memory and moves part of it to and from a local SQLite database
 * through a private SQLAgent. That state covers config, local save data, personal info, league
 * data, promotion data and per-mode info. Initialize must run first, because it creates the three
 * save_ records that InitializeUserDB hands to the agent before it reads config and local save
 * data back. League methods create and refresh a per-player row for every rostered opponent player
 * and persist it by card UID. Schedule methods fill regular-season rounds and postseason series
 * lists, each in a league copy and a promotion-mode copy. Release closes the database and drops
 * most data objects.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class: 게임 데이터 소유
/// </summary>

public class GameDataStorage
{
    //---------------------------------
    //
    //  PERSONAL INFO
    //
    //---------------------------------
    public void UpdateLeaguePlayerData( PlayerCard _leaguePlayerCard )
	{
	}

	//---------------------------------
	//
	//  COMMON INFO
	//
	//---------------------------------
    // 설정 데이터
    public ConfigData	 save_Config;
    public GameConfigData m_gameConfig;
    /// <summary>
    /// Loads the single config row into save_Config. ReadStart opens a query for that record's
    /// table and ReadData fills the record from the current row. If no row exists, save_Config
    /// keeps its current values and only a warning is logged. Needs InitializeUserDB to have
    /// created m_SQL and Initialize to have created save_Config.
    /// </summary>
    public void ReadConfig()
    {
    	if( m_SQL == null ){
    		Debug.LogError( "SQL: " + "ReadConfig" + " m_SQL = NULL" );
    		return;
    	}
    	
    	if( save_Config == null ){
    		Debug.LogError( "SQL: " + "ReadConfig" + " save_Config = NULL" );
    		return;
    	}
    	
    	// A null result means no query was opened, so the method returns without calling ReadEnd.
    	SQLiteQuery selectedData = m_SQL.ReadStart( save_Config );
    	if( selectedData == null ){
    		Debug.LogError( "SQL: " + "ReadConfig" + " save_Config ReadStart failed" );
    		return;
    	}
    	
    	// A missing row is not treated as failure: execution still reaches ReadEnd below.
    	if( save_Config.ReadData(selectedData) == false ){
    		Debug.LogWarning( "SQL: " + "ReadConfig" + " save_Config ReadData not exists" );
    	}
    	
    	m_SQL.ReadEnd( selectedData );
    }

	/// <summary>
	/// Writes save_Config under key 1, the same fixed key UpdateLocalSaveData uses for its own
	/// record. m_SQL is used here without a null check, so call this only after InitializeUserDB.
	/// </summary>
	public void UpdateConfig()
	{
		if( save_Config == null ){
    		Debug.LogError( "SQL: " + "UpdateConfig" + " save_Config = NULL" );
    		return;
    	}
		
		m_SQL.UpdateData(save_Config, 1);
	}
    
	// 로컬 게임 데이터
    public LocalGameData save_LocalSaveData;
	/// <summary>
	/// Same read pattern as ReadConfig, applied to the local save record: missing agent, record or
	/// query ends early, and a missing row only warns.
	/// </summary>
	public void ReadLocalSaveData()
	{
		if( m_SQL == null ){
    		Debug.LogError( "SQL: " + "ReadLocalSaveData" + " m_SQL = NULL" );
    		return;
    	}
    	
        if( save_LocalSaveData == null ){
            Debug.LogError( "SQL: " + "ReadLocalSaveData" + " save_LocalSaveData = NULL" );
            return;
        }

        SQLiteQuery selectedData = m_SQL.ReadStart( save_LocalSaveData );
        if( selectedData == null ){
            Debug.LogError( "SQL: " + "ReadLocalSaveData" + " save_LocalSaveData ReadStart failed" );
            return;
        }

        if( save_LocalSaveData.ReadData(selectedData) == false ){
            Debug.LogWarning( "SQL: " + "ReadLocalSaveData" + " save_LocalSaveData ReadData not exists" );
        }

        m_SQL.ReadEnd( selectedData );
	}
	
	/// <summary>
	/// Persists save_LocalSaveData under key 1. Like UpdateConfig, it relies on m_SQL already
	/// existing.
	/// </summary>
	public void UpdateLocalSaveData()
	{
		if( save_LocalSaveData == null ){
			Debug.LogError( "SQL: " + "UpdateLocalSaveData" + " save_LocalSaveData = NULL" );
			return;
		}
		
		m_SQL.UpdateData(save_LocalSaveData, 1);
	}
	
    //---------------------------------
    //
    //  LEAGUE INFO
    //
    //---------------------------------
	// 리그 데이터
	public LeagueData m_LeagueData;
	
    // 로컬 게임 데이터
	public LocalGameData   m_LocalGameData;

    // 로컬 게임 서버 전송 확인
    public ServerResendChecker  m_ServerResendChecker;

    // LeaguePlayerData
    public LeaguePlayerData save_LeaguePlayerData;
    /// <summary>
    /// Rebuilds the in-memory league player table. It first loads every saved row. Then, for each
    /// of the 10 team-rate entries other than the user's team, it makes sure all 26 rostered
    /// players (9 starting batters, 5 starting pitchers, 6 sub batters, 6 sub pitchers) have a row.
    /// Players that already have a row keep their stored stamina and condition. Only missing
    /// players get a new row, which is also written to the database. Requires m_LeagueData,
    /// m_PersonalInfo and save_LeaguePlayerData to exist.
    /// </summary>
    public void InitLeaguePlayerData()
    {
        if( m_SQL == null ){
            Debug.LogError( "SQL: " + "InitLeaguePlayerData" + " m_SQL = NULL" );
            return;
        }

        // Clearing first lets this run again without every saved row failing InsertPlayerData as a
        // duplicate.
        m_LeagueData.ClearPlayerData();
        // save_LeaguePlayerData serves as the read buffer. The loop stops when ReadData reports no
        // further row, and a row whose card UID is already present is logged and not inserted.
        SQLiteQuery selectedData = m_SQL.ReadStart(save_LeaguePlayerData);
        while( save_LeaguePlayerData.ReadData(selectedData) ){
            if( m_LeagueData.InsertPlayerData(save_LeaguePlayerData) == false ){
                Debug.LogError( "ReadLeagueTeamPlayerData already exists LeaguePlayerData" );
            }
        }
        m_SQL.ReadEnd( selectedData );

        BTeam pTeam = null;
        BPlayerCard pPlayerCard = null;
        BPlayer pPlayer = null;
        BPlayerStatSpecial pStatSpecial = null;
        LeaguePlayerData pLeaguePlayerData;
        BTeamTBL tblTeam = GlobalData.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
        BPlayerTBL tblPlayer = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;
        BPlayerCardTBL tblPlayerCard = GlobalData.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
        BPlayerStatSpecialTBL tblStatSpecial = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL ) as BPlayerStatSpecialTBL;

        // Teams are compared by their mapped KBO_TEAM value, not by raw UID, so any entry that
        // maps to the same value as the user's team is skipped.
        KBO_TEAM myKBOTeam = Utility.GetTeamUID(m_PersonalInfo.m_teamUID);
        // m_TeamRate must hold at least 10 entries; one loop pass handles each listed team's whole
        // roster.
        for( int i = 0; i < 10; i++ ){
            KBO_TEAM checkKBOTeam = Utility.GetTeamUID(m_LeagueData.m_TeamRate[i].m_teamUID);
            if( myKBOTeam == checkKBOTeam ){
                continue;
            }

            // TeamTBL 팀 정보 받아오기
            if( tblTeam.FindFromTBL(m_LeagueData.m_TeamRate[i].m_teamUID, out pTeam) == false ){
                // A team missing from the table is skipped entirely, so none of its players get
                // rows on this pass.
                Debug.LogError( "InitLeaguePlayerData BTeamTBL ID not Exist!! ID : " + m_LeagueData.m_TeamRate[i].m_teamUID );
                continue;
            }

            // 라인업 - 타자
            for( int j = 0; j < 9; j++ ){
                // Only players without an existing row go through table lookups and creation.
                if( m_LeagueData.FindPlayerData((int)pTeam.m_StartingBatterLineUp[j], out pLeaguePlayerData) == false ){
                    // Three chained lookups (card, then player, then special stat) must all
                    // succeed. A failure at any step logs the missing ID and skips just that
                    // player.
                    if( tblPlayerCard.FindFromTBL(pTeam.m_StartingBatterLineUp[j], out pPlayerCard) == false ){
                        Debug.LogError( "BPlayerCardTBL ID not Exist!! ID : " + pTeam.m_StartingBatterLineUp[j] );
                        continue;
                    }

                    if( tblPlayer.FindFromTBL(pPlayerCard.m_PlayerUID, out pPlayer) == false ){
                        Debug.LogError( "BPlayerTBL ID not Exist!! ID : " + pPlayerCard.m_PlayerUID );
                        continue;
                    }

                    if( tblStatSpecial.FindFromTBL(pPlayer.m_StatSpecialUID, out pStatSpecial) == false ){
                        Debug.LogError( "BPlayerStatSpecialTBL ID not Exist!! ID : " + pPlayer.m_StatSpecialUID );
                        continue;
                    }
                    // The shared buffer is reset so values from the previously created player do
                    // not carry into this one.
                    save_LeaguePlayerData.ClearData();

                    save_LeaguePlayerData.nPlayerCardUID = (int)pTeam.m_StartingBatterLineUp[j];
                    // New rows start with the card's common stat at the eBATTER_STAMINA index and
                    // a condition drawn from the player's special stat table.
                    save_LeaguePlayerData.nStamina		 = pPlayerCard.m_StatCommon[ (int)PLAYER_ABILITY.eBATTER_STAMINA ];
                    save_LeaguePlayerData.nCondition     = (int)pStatSpecial.GetRandomCondition();

                    if( m_LeagueData.InsertPlayerData(save_LeaguePlayerData) == false ){
                        Debug.LogError( "ReadLeagueTeamPlayerData already exists LeaguePlayerData" );
                    }

                    // The card UID is the row key, so each player is stored and later updated as
                    // its own row.
                    m_SQL.UpdateData( save_LeaguePlayerData, save_LeaguePlayerData.nPlayerCardUID );
                }
            }

            // 라인업 - 투수
            for( int j = 0; j < 5; j++ ){
                // Pitchers follow the same steps as batters. Stamina is again read from the
                // eBATTER_STAMINA index of the card's common stats.
                if( m_LeagueData.FindPlayerData((int)pTeam.m_StartingPitcher[j], out pLeaguePlayerData) == false ){
                    if( tblPlayerCard.FindFromTBL(pTeam.m_StartingPitcher[j], out pPlayerCard) == false ){
                        Debug.LogError( "BPlayerCardTBL ID not Exist!! ID : " + pTeam.m_StartingPitcher[j] );
                        continue;
                    }

                    if( tblPlayer.FindFromTBL(pPlayerCard.m_PlayerUID, out pPlayer) == false ){
                        Debug.LogError( "BPlayerTBL ID not Exist!! ID : " + pPlayerCard.m_PlayerUID );
                        continue;
                    }

                    if( tblStatSpecial.FindFromTBL(pPlayer.m_StatSpecialUID, out pStatSpecial) == false ){
                        Debug.LogError( "BPlayerStatSpecialTBL ID not Exist!! ID : " + pPlayer.m_StatSpecialUID );
                        continue;
                    }
                    save_LeaguePlayerData.ClearData();

                    save_LeaguePlayerData.nPlayerCardUID = (int)pTeam.m_StartingPitcher[j];
                    save_LeaguePlayerData.nStamina		 = pPlayerCard.m_StatCommon[ (int)PLAYER_ABILITY.eBATTER_STAMINA ];
                    save_LeaguePlayerData.nCondition     = (int)pStatSpecial.GetRandomCondition();

                    if( m_LeagueData.InsertPlayerData(save_LeaguePlayerData) == false ){
                        Debug.LogError( "ReadLeagueTeamPlayerData already exists LeaguePlayerData" );
                    }

                    m_SQL.UpdateData( save_LeaguePlayerData, save_LeaguePlayerData.nPlayerCardUID );
                }
            }

            // 교체 - 타자
            for( int j = 0; j < 6; j++ ){
                // Bench batters: same lookup, creation and save steps as the starting lineup.
                if( m_LeagueData.FindPlayerData((int)pTeam.m_SubBatter[j], out pLeaguePlayerData) == false ){
                    if( tblPlayerCard.FindFromTBL(pTeam.m_SubBatter[j], out pPlayerCard) == false ){
                        Debug.LogError( "BPlayerCardTBL ID not Exist!! ID : " + pTeam.m_SubBatter[j] );
                        continue;
                    }

                    if( tblPlayer.FindFromTBL(pPlayerCard.m_PlayerUID, out pPlayer) == false ){
                        Debug.LogError( "BPlayerTBL ID not Exist!! ID : " + pPlayerCard.m_PlayerUID );
                        continue;
                    }

                    if( tblStatSpecial.FindFromTBL(pPlayer.m_StatSpecialUID, out pStatSpecial) == false ){
                        Debug.LogError( "BPlayerStatSpecialTBL ID not Exist!! ID : " + pPlayer.m_StatSpecialUID );
                        continue;
                    }
                    save_LeaguePlayerData.ClearData();

                    save_LeaguePlayerData.nPlayerCardUID = (int)pTeam.m_SubBatter[j];
                    save_LeaguePlayerData.nStamina		 = pPlayerCard.m_StatCommon[ (int)PLAYER_ABILITY.eBATTER_STAMINA ];
                    save_LeaguePlayerData.nCondition     = (int)pStatSpecial.GetRandomCondition();

                    if( m_LeagueData.InsertPlayerData(save_LeaguePlayerData) == false ){
                        Debug.LogError( "ReadLeagueTeamPlayerData already exists LeaguePlayerData" );
                    }

                    m_SQL.UpdateData( save_LeaguePlayerData, save_LeaguePlayerData.nPlayerCardUID );
                }
            }

            // 교체 - 투수
            for( int j = 0; j < 6; j++ ){
                // Bench pitchers: same lookup, creation and save steps as above.
                if( m_LeagueData.FindPlayerData((int)pTeam.m_SubPitcher[j], out pLeaguePlayerData) == false ){
                    if( tblPlayerCard.FindFromTBL(pTeam.m_SubPitcher[j], out pPlayerCard) == false ){
                        Debug.LogError( "BPlayerCardTBL ID not Exist!! ID : " + pTeam.m_SubPitcher[j] );
                        continue;
                    }

                    if( tblPlayer.FindFromTBL(pPlayerCard.m_PlayerUID, out pPlayer) == false ){
                        Debug.LogError( "BPlayerTBL ID not Exist!! ID : " + pPlayerCard.m_PlayerUID );
                        continue;
                    }

                    if( tblStatSpecial.FindFromTBL(pPlayer.m_StatSpecialUID, out pStatSpecial) == false ){
                        Debug.LogError( "BPlayerStatSpecialTBL ID not Exist!! ID : " + pPlayer.m_StatSpecialUID );
                        continue;
                    }
                    save_LeaguePlayerData.ClearData();

                    save_LeaguePlayerData.nPlayerCardUID = (int)pTeam.m_SubPitcher[j];
                    save_LeaguePlayerData.nStamina		 = pPlayerCard.m_StatCommon[ (int)PLAYER_ABILITY.eBATTER_STAMINA ];
                    save_LeaguePlayerData.nCondition     = (int)pStatSpecial.GetRandomCondition();

                    if( m_LeagueData.InsertPlayerData(save_LeaguePlayerData) == false ){
                        Debug.LogError( "ReadLeagueTeamPlayerData already exists LeaguePlayerData" );
                    }

                    m_SQL.UpdateData( save_LeaguePlayerData, save_LeaguePlayerData.nPlayerCardUID );
                }
            }
        }
    }

    /// <summary>
    /// Passes a raw query and its byte values straight to the agent; returns false when no database
    /// is open.
    /// </summary>
    public bool ExecuteQuery( string strQuery, byte[] arrValue )
    {
        if( m_SQL == null ){
            return false;
        }

        return m_SQL.ExecuteQuery( strQuery, arrValue );
    }

    /// <summary>
    /// Writes the current in-memory row for one card back to the database; an unknown card UID does
    /// nothing.
    /// </summary>
    public void UpdateLeaguePlayerData( int nPlayerCardUID )
    {
        LeaguePlayerData save;
        if( m_LeagueData.FindPlayerData(nPlayerCardUID, out save) ){
            m_SQL.UpdateData( save, nPlayerCardUID );
        }
    }

    /// <summary>
    /// Applies one game's results in one of two ways. For the user's team (bMyData), each result's
    /// record is added to the matching equipped card's month and total records, and nothing is done
    /// in the postseason. For other teams, each player with a league row gets a new random
    /// condition and a new stamina. In the regular season only, the game's record is also added to
    /// the row's totals and the row is saved. pResult must not be null.
    /// </summary>
    public void UpdateLeagueGamePlayerResult( List<PlayerGameResult> pResult, bool bMyData, bool IsPostseason )
    {
        if( bMyData ){
            if (IsPostseason){
                return;
            }
            for( int i = 0; i < pResult.Count; i++ ){
                // The result's card UID is cast to uint to look up the user's equipped card; a
                // result with no matching equipped card only logs the method name.
                PlayerCard pMyCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPlayerPlayerCardID((uint)pResult[i].nPlayerCardUID);
                if( pMyCard != null ){
                    // Every record slot from 0 up to PLAYERCARD_RECORD.MAX is added to both the
                    // month and the total record.
                    for( int j = 0; j < (int)PLAYERCARD_RECORD.MAX; j++ ){
                        pMyCard.AddMonthRecord( (PLAYERCARD_RECORD)j, pResult[i].TodayRecord.m_Record[j] );
                        pMyCard.AddTotalRecord( (PLAYERCARD_RECORD)j, pResult[i].TodayRecord.m_Record[j] );
                    }
                }
                else{
                    Debug.LogError( System.Reflection.MethodBase.GetCurrentMethod().Name );
                }
            }

            return;
        }

        BPlayerStatSpecial pStatSpecial = null;
        BPlayerCard pPlayerCard = null;
        BPlayer pPlayer = null;
        BPlayerTBL tblPlayer = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;
        BPlayerCardTBL tblPlayerCard = GlobalData.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
        BPlayerStatSpecialTBL tblStatSpecial = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL ) as BPlayerStatSpecialTBL;
        BGameCommonTBL tblGameCommon = GlobalData.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL ) as BGameCommonTBL;
        // Both recovery factors are read once before the loop. P and RP players use the value
        // stored under eGCOM_STAMINA_RECOVERY_PITCHER; all others use the value under
        // eGCOM_STAMINA_RECOVERY_BATTER.
        float batterHasTodayPlayRecoveryValue   = tblGameCommon.GetGameCommonData( GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_PITCHER );
        float batterHasNoTodayPlayRecoveryValue = tblGameCommon.GetGameCommonData( GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_BATTER );
        for( int i = 0; i < pResult.Count; i++ ){
            LeaguePlayerData pPlayerData;
            // Results for players without a league row, or whose card is missing from the card
            // table, are skipped without a log.
            if( m_LeagueData.FindPlayerData(pResult[i].nPlayerCardUID, out pPlayerData) ){
                if( tblPlayerCard.FindFromTBL((uint)pResult[i].nPlayerCardUID, out pPlayerCard) == false ){
                    continue;
                }

                if( tblPlayer.FindFromTBL(pPlayerCard.m_PlayerUID, out pPlayer) == false ){
                    Debug.LogError( "BPlayerTBL ID not Exist!! ID : " + pPlayerCard.m_PlayerUID );
                    continue;
                }

                if( tblStatSpecial.FindFromTBL(pPlayer.m_StatSpecialUID, out pStatSpecial) == false ){
                    Debug.LogError( "BPlayerStatSpecialTBL ID not Exist!! ID : " + pPlayer.m_StatSpecialUID );
                    continue;
                }

                // Condition is re-rolled for every found player after each game, whether or not
                // they appeared.
                pPlayerData.nCondition = (int)pStatSpecial.GetRandomCondition();

                // 라인업 혹은 선발 등판
                if( pResult[i].TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] > 0 ){
                    // A player who appeared keeps exactly the stamina the game left, truncated
                    // toward zero: 42.8 remaining becomes 42, with no recovery added.
                    pPlayerData.nStamina = (int)pResult[i].fRemainStamina;
                }
                else{
                    // Players who did not appear recover a fraction of their recovery stat on top
                    // of what remains. For example, a stat of 100, a factor of 0.2 and 50
                    // remaining give 50 + 20 = 70. The sum is truncated to int, so 69.9 becomes
                    // 69.
                    float fRecovery = 0.0f;
                    // Position decides only which factor is used; both branches scale the card's
                    // ePITCHER_STAMINA stat.
                    if( pResult[i].nDefPosition == (int)VISIBLE_POS.VISIBLE_POS_P || pResult[i].nDefPosition == (int)VISIBLE_POS.VISIBLE_POS_RP ){
                        fRecovery += pPlayerCard.m_StatCommon[(int)PLAYER_ABILITY.ePITCHER_STAMINA] * batterHasTodayPlayRecoveryValue;
                    }
                    else{
                        fRecovery += pPlayerCard.m_StatCommon[(int)PLAYER_ABILITY.ePITCHER_STAMINA] * batterHasNoTodayPlayRecoveryValue;
                   }

                    pPlayerData.nStamina = (int)(pResult[i].fRemainStamina + fRecovery);
                }

                // In the postseason the new condition and stamina stay in memory only. Nothing is
                // added to the records and nothing is written, unless UpdateLeaguePlayerData(int)
                // is called later.
                if( IsPostseason == false ){
                    for( int j = 0; j < (int)PLAYERCARD_RECORD.MAX; j++ ){
                        pPlayerData.m_TotalRecord[j] += pResult[i].TodayRecord.m_Record[j];
                        pPlayerData.m_MonthRecord[j] += pResult[i].TodayRecord.m_Record[j];
                    }

                    m_SQL.UpdateData( pPlayerData, pResult[i].nPlayerCardUID );
                }
            }
        }
    }

    //---------------------------------
    // Find / Utility
    //---------------------------------
    public bool FindLeaguePlayerData( int nPlayerCardUID, out LeaguePlayerData pData )
    {
        // Thin lookup over the league data; pData is whatever FindPlayerData sets when the card is
        // absent.
        return m_LeagueData.FindPlayerData( nPlayerCardUID, out pData );
    }

    public bool IsThisPennantraceRoundMyMatch()
    {
        // Uses the league's current round as the round index.
        return IsThisPennantraceRoundMyMatch( m_LeagueData.m_LeagueRound );
    }

    /// <summary>
    /// Scans the first four match slots of the given round and returns true if the user's team is
    /// home or away in any of them. nRound indexes m_RoundInfo directly.
    /// </summary>
    public bool IsThisPennantraceRoundMyMatch( int nRound )
    {
        for( int i = 0; i < 4; i++ ){
            if( m_LeagueData.m_RoundInfo[nRound].m_TeamRoundInfo[i].m_homeTeam == m_PersonalInfo.m_teamUID ||
                m_LeagueData.m_RoundInfo[nRound].m_TeamRoundInfo[i].m_awayTeam == m_PersonalInfo.m_teamUID ) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// In the postseason, nRound is a 0-based index into the list from GetPostseasonSeries, and
    /// only the home side is checked. In the regular season, the first of the four slots that names
    /// the user's team decides the answer, true for home and false for away. The method returns
    /// false when the team is not found.
    /// </summary>
    public bool IsThisRoundMyHomeground(bool bPostseason, int nRound)
    {
        if (bPostseason){
            List<TeamRoundInfo> matches = m_LeagueData.m_PostSeasonInfo.GetPostseasonSeries();
            if (matches[nRound].m_homeTeam == m_PersonalInfo.m_teamUID){
                return true;
            }
        }else{
            for (int i = 0; i < 4; i++) {
                if (m_LeagueData.m_RoundInfo[nRound].m_TeamRoundInfo[i].m_homeTeam == m_PersonalInfo.m_teamUID){
                    return true;
                }else if (m_LeagueData.m_RoundInfo[nRound].m_TeamRoundInfo[i].m_awayTeam == m_PersonalInfo.m_teamUID){
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Finds the user's match in the current round and asks the equipped-card manager which
    /// starting pitcher matches that side's rotation number. It returns 0 when the user's team is
    /// not in the first four slots.
    /// </summary>
    public uint GetThisPennantraceRoundMyTeamStartPitcherUID()
    {
        for( int i = 0; i < 4; i++ ){
            if( m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_homeTeam == m_PersonalInfo.m_teamUID ){
                return GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_homeTeamPitcherRot);
            }
            if( m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_awayTeam == m_PersonalInfo.m_teamUID ){
                return GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher( m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_awayTeamPitcherRot);
            }
        }
        return 0;
    }

    /// <summary>
    /// Same search as above, but returns the rotation number itself; 0 when the user's team has no
    /// match this round.
    /// </summary>
    public int GetThisPennantraceRoundMyTeamStartPitcherRot()
    {
        for( int i = 0; i < 4; i++ ){
            if( m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_homeTeam == m_PersonalInfo.m_teamUID ){
                return m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_homeTeamPitcherRot;
            }
            if( m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_awayTeam == m_PersonalInfo.m_teamUID ){
                return m_LeagueData.m_RoundInfo[m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i].m_awayTeamPitcherRot;
            }
        }
        return 0;
    }

    /// <summary>
    /// Counts how many of the round's five slots hold a real match; a slot counts only when both
    /// team UIDs are nonzero. For example, four filled slots and one slot left at the zeros from
    /// TeamRoundInfo.Init give 4.
    /// </summary>
    public int GetThisPennantraceRoundMatchCount( int nRound )
    {
        int nMatchCount = 0;
        for( int i = 0; i < 5; i++ ){
            if( m_LeagueData.m_RoundInfo[nRound].m_TeamRoundInfo[i].m_homeTeam == 0 || m_LeagueData.m_RoundInfo[nRound].m_TeamRoundInfo[i].m_awayTeam == 0 ){
                continue;
            }
            nMatchCount++;
        }

        return nMatchCount;
    }

    //---------------------------------
    // Team Rate
    //---------------------------------
    public void CalcMyTeamRate()
    {
        // Recomputes the user's team rating into the object held by PersonalInfo. Callers holding
        // an older TeamRate from before a ResetPersonalInfo will not see the result.
        Utility.CalcMyTeamRate( m_PersonalInfo.m_teamUID, m_PersonalInfo.GetMyTeamRate() );
    }

    public TeamRate GetLeagueTeamRate( uint teamUID )
    {
        return m_LeagueData.GetTeamRate( teamUID );
    }

	/// <summary>
	/// Picks the schedule generator by league type. Each generator fills m_RoundInfo and writes the
	/// total match count through the out parameter. Any other league type leaves both unchanged.
	/// </summary>
	public void CalcLeagueSchedule()
	{
		switch( m_LeagueData.m_LeagueType ){
		case LEAGUE_TYPE.eLT_FULL_TIME:
            LeagueScheduleMaker.CalcLeagueSchedule(m_LeagueData.m_RoundInfo, out m_LeagueData.m_LeagueMatchCount);
			break;
		case LEAGUE_TYPE.eLT_HALF:
            LeagueScheduleMaker.CalcLeagueScheduleHalf(m_LeagueData.m_RoundInfo, out m_LeagueData.m_LeagueMatchCount);
			break;
		case LEAGUE_TYPE.eLT_QUARTER:
            LeagueScheduleMaker.CalcLeagueScheduleQuarter(m_LeagueData.m_RoundInfo, out m_LeagueData.m_LeagueMatchCount);
			break;
		}
	}

    /// <summary>
    /// Builds a four-entry wild card list with the higher-ranked team at home in every game. Round
    /// 1 is added with both rotations left at 0. Rounds 2 to 4 follow from the loop: i=0 gives
    /// round 2 with rotation 1, i=1 gives round 3 with rotation 1, and i=2 gives round 4 with
    /// rotation 2. The league match count is set to 5 and the series type to wild card.
    /// </summary>
    public void CalcWildCardSchedule( uint highRankTeam, uint lowRankTeam )
    {
        m_LeagueData.m_LeagueMatchCount = 5;
        m_LeagueData.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_WILD_CARD;
        m_LeagueData.m_PostSeasonInfo.m_WildCardInfo.Clear();

        int roundCount = 1;
        TeamRoundInfo teamRoundInfo = new TeamRoundInfo();

        teamRoundInfo.m_type = SERIES_TYPE.eST_WILD_CARD;
        teamRoundInfo.m_round = roundCount;
        teamRoundInfo.m_homeTeam = highRankTeam;
        teamRoundInfo.m_awayTeam = lowRankTeam;
        roundCount++;

        m_LeagueData.m_PostSeasonInfo.m_WildCardInfo.Add( teamRoundInfo );
        for( int i = 0; i < 3; i++ ){
            teamRoundInfo = new TeamRoundInfo();

            teamRoundInfo.m_type = SERIES_TYPE.eST_WILD_CARD;
            teamRoundInfo.m_round = roundCount;
            teamRoundInfo.m_homeTeam = highRankTeam;
            teamRoundInfo.m_awayTeam = lowRankTeam;

            if( i == 0 ){
                teamRoundInfo.m_homeTeamPitcherRot = teamRoundInfo.m_awayTeamPitcherRot = i + 1;
            }
            else{
                teamRoundInfo.m_homeTeamPitcherRot = teamRoundInfo.m_awayTeamPitcherRot = i;
            }

            m_LeagueData.m_PostSeasonInfo.m_WildCardInfo.Add( teamRoundInfo );

            roundCount++;
        }
    }
    
    /// <summary>
    /// Same wild card list as CalcWildCardSchedule, written into the promotion-mode postseason
    /// info; m_LeagueData is not touched.
    /// </summary>
    public void CalcWildCardSchedule_Promotion( uint highRankTeam, uint lowRankTeam )
    {
        m_PromotionInfo.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_WILD_CARD;
        m_PromotionInfo.m_PostSeasonInfo.m_WildCardInfo.Clear();
        
        int roundCount = 1;
        TeamRoundInfo teamRoundInfo = new TeamRoundInfo();
        
        teamRoundInfo.m_type = SERIES_TYPE.eST_WILD_CARD;
        teamRoundInfo.m_round = roundCount;
        teamRoundInfo.m_homeTeam = highRankTeam;
        teamRoundInfo.m_awayTeam = lowRankTeam;
        roundCount++;
        
        m_PromotionInfo.m_PostSeasonInfo.m_WildCardInfo.Add( teamRoundInfo );
        for( int i = 0; i < 3; i++ ){
            teamRoundInfo = new TeamRoundInfo();
            
            teamRoundInfo.m_type = SERIES_TYPE.eST_WILD_CARD;
            teamRoundInfo.m_round = roundCount;
            teamRoundInfo.m_homeTeam = highRankTeam;
            teamRoundInfo.m_awayTeam = lowRankTeam;
            
            if( i == 0 ){
                teamRoundInfo.m_homeTeamPitcherRot = teamRoundInfo.m_awayTeamPitcherRot = i + 1;
            }
            else{
                teamRoundInfo.m_homeTeamPitcherRot = teamRoundInfo.m_awayTeamPitcherRot = i;
            }
            
            m_PromotionInfo.m_PostSeasonInfo.m_WildCardInfo.Add( teamRoundInfo );
            
            roundCount++;
        }
    }
    
    /// <summary>
    /// Builds a five-game series. The higher-ranked team is home in games 1, 2 and 5 and the
    /// lower-ranked team in games 3 and 4. Both sides use rotation 1 through 5 in game order.
    /// </summary>
    public void CalcSemiPlayOffSchedule( uint highRankTeam, uint lowRankTeam )
    {
        m_LeagueData.m_LeagueMatchCount = 5;
        m_LeagueData.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_SEMI_PLAYOFF;
        m_LeagueData.m_PostSeasonInfo.m_SemiPlayOffInfo.Clear();
        
        for( int i = 0; i < 5; i++ ){
            TeamRoundInfo teamRoundInfo = new TeamRoundInfo();
            
            teamRoundInfo.m_type = SERIES_TYPE.eST_SEMI_PLAYOFF;
            teamRoundInfo.m_round = i + 1;
            
            switch( i ){
            case 0:
            case 1:
            case 4:
                teamRoundInfo.m_homeTeam = highRankTeam;
                teamRoundInfo.m_awayTeam = lowRankTeam;
                break;
            case 2:
            case 3:
                teamRoundInfo.m_homeTeam = lowRankTeam;
                teamRoundInfo.m_awayTeam = highRankTeam;
                break;
            }

            teamRoundInfo.m_awayTeamPitcherRot = teamRoundInfo.m_homeTeamPitcherRot = i + 1;
            
            m_LeagueData.m_PostSeasonInfo.m_SemiPlayOffInfo.Add( teamRoundInfo );
        }
    }
    
    /// <summary>
    /// Promotion-mode copy of the semi-playoff schedule; the league match count is left alone.
    /// </summary>
    public void CalcSemiPlayOffSchedule_Promotion( uint highRankTeam, uint lowRankTeam )
    {
        m_PromotionInfo.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_SEMI_PLAYOFF;
        m_PromotionInfo.m_PostSeasonInfo.m_SemiPlayOffInfo.Clear();
        
        for( int i = 0; i < 5; i++ ){
            TeamRoundInfo teamRoundInfo = new TeamRoundInfo();
            
            teamRoundInfo.m_type = SERIES_TYPE.eST_SEMI_PLAYOFF;
            teamRoundInfo.m_round = i + 1;
            
            switch( i ){
            case 0:
            case 1:
            case 4:
                teamRoundInfo.m_homeTeam = highRankTeam;
                teamRoundInfo.m_awayTeam = lowRankTeam;
                break;
            case 2:
            case 3:
                teamRoundInfo.m_homeTeam = lowRankTeam;
                teamRoundInfo.m_awayTeam = highRankTeam;
                break;
            }
            
            teamRoundInfo.m_awayTeamPitcherRot = teamRoundInfo.m_homeTeamPitcherRot = i + 1;
            
            m_PromotionInfo.m_PostSeasonInfo.m_SemiPlayOffInfo.Add( teamRoundInfo );
        }
    }

    /// <summary>
    /// Same home pattern as the semi-playoff. Because i stays below 5, i % 5 + 1 gives rotations 1
    /// through 5, the same values as i + 1.
    /// </summary>
    public void CalcPlayOffSchedule( uint highRankTeam, uint lowRankTeam )
    {
        m_LeagueData.m_LeagueMatchCount = 5;
        m_LeagueData.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_PLAYOFF;
        m_LeagueData.m_PostSeasonInfo.m_PlayOffInfo.Clear();

        for( int i = 0; i < 5; i++ ){
            TeamRoundInfo teamRoundInfo = new TeamRoundInfo();

            teamRoundInfo.m_type = SERIES_TYPE.eST_PLAYOFF;
            teamRoundInfo.m_round = i + 1;

            switch( i ){
            case 0:
            case 1:
            case 4:
                teamRoundInfo.m_homeTeam = highRankTeam;
                teamRoundInfo.m_awayTeam = lowRankTeam;
                break;
            case 2:
            case 3:
                teamRoundInfo.m_homeTeam = lowRankTeam;
                teamRoundInfo.m_awayTeam = highRankTeam;
                break;
            }

            teamRoundInfo.m_awayTeamPitcherRot = teamRoundInfo.m_homeTeamPitcherRot = i % 5 + 1;

            m_LeagueData.m_PostSeasonInfo.m_PlayOffInfo.Add( teamRoundInfo );
        }
    }
    
    /// <summary>
    /// Promotion-mode copy of the playoff schedule, written into m_PromotionInfo only.
    /// </summary>
    public void CalcPlayOffSchedule_Promotion( uint highRankTeam, uint lowRankTeam )
    {
        m_PromotionInfo.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_PLAYOFF;
        m_PromotionInfo.m_PostSeasonInfo.m_PlayOffInfo.Clear();
        
        for( int i = 0; i < 5; i++ ){
            TeamRoundInfo teamRoundInfo = new TeamRoundInfo();
            
            teamRoundInfo.m_type = SERIES_TYPE.eST_PLAYOFF;
            teamRoundInfo.m_round = i + 1;
            
            switch( i ){
            case 0:
            case 1:
            case 4:
                teamRoundInfo.m_homeTeam = highRankTeam;
                teamRoundInfo.m_awayTeam = lowRankTeam;
                break;
            case 2:
            case 3:
                teamRoundInfo.m_homeTeam = lowRankTeam;
                teamRoundInfo.m_awayTeam = highRankTeam;
                break;
            }
            
            teamRoundInfo.m_awayTeamPitcherRot = teamRoundInfo.m_homeTeamPitcherRot = i % 5 + 1;
            
            m_PromotionInfo.m_PostSeasonInfo.m_PlayOffInfo.Add( teamRoundInfo );
        }
    }

    /// <summary>
    /// Builds a seven-game series. The higher-ranked team is home in games 1, 2, 6 and 7 and the
    /// lower-ranked team in games 3 to 5. The rotation wraps with i % 5 + 1, so games 1 to 7 use 1,
    /// 2, 3, 4, 5, 1, 2.
    /// </summary>
    public void CalcKoreanSeriesSchedule( uint highRankTeam, uint lowRankTeam )
    {
        m_LeagueData.m_LeagueMatchCount = 7;
        m_LeagueData.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_KOREAN_SERIES;
        m_LeagueData.m_PostSeasonInfo.m_KoreanSeriesInfo.Clear();

        for( int i = 0; i < 7; i++ ){
            TeamRoundInfo teamRoundInfo = new TeamRoundInfo();

            teamRoundInfo.m_type = SERIES_TYPE.eST_KOREAN_SERIES;
            teamRoundInfo.m_round = i + 1;

            switch( i ){
            case 0:
            case 1:
            case 5:
            case 6:
                teamRoundInfo.m_homeTeam = highRankTeam;
                teamRoundInfo.m_awayTeam = lowRankTeam;
                break;
            case 2:
            case 3:
            case 4:
                teamRoundInfo.m_homeTeam = lowRankTeam;
                teamRoundInfo.m_awayTeam = highRankTeam;
                break;
            }

            teamRoundInfo.m_awayTeamPitcherRot = teamRoundInfo.m_homeTeamPitcherRot = i % 5 + 1;

            m_LeagueData.m_PostSeasonInfo.m_KoreanSeriesInfo.Add( teamRoundInfo );
        }
    }
    
    /// <summary>
    /// Promotion-mode copy of the seven-game schedule with the same home pattern and wrapping
    /// rotation.
    /// </summary>
    public void CalcKoreanSeriesSchedule_Promotion( uint highRankTeam, uint lowRankTeam )
    {
        m_PromotionInfo.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_KOREAN_SERIES;
        m_PromotionInfo.m_PostSeasonInfo.m_KoreanSeriesInfo.Clear();
        
        for( int i = 0; i < 7; i++ ){
            TeamRoundInfo teamRoundInfo = new TeamRoundInfo();
            
            teamRoundInfo.m_type = SERIES_TYPE.eST_KOREAN_SERIES;
            teamRoundInfo.m_round = i + 1;
            
            switch( i ){
            case 0:
            case 1:
            case 5:
            case 6:
                teamRoundInfo.m_homeTeam = highRankTeam;
                teamRoundInfo.m_awayTeam = lowRankTeam;
                break;
            case 2:
            case 3:
            case 4:
                teamRoundInfo.m_homeTeam = lowRankTeam;
                teamRoundInfo.m_awayTeam = highRankTeam;
                break;
            }
            
            teamRoundInfo.m_awayTeamPitcherRot = teamRoundInfo.m_homeTeamPitcherRot = i % 5 + 1;
            
            m_PromotionInfo.m_PostSeasonInfo.m_KoreanSeriesInfo.Add( teamRoundInfo );
        }
    }
    
    // 월별 등록 선수의 기록 검색 초기
    public void LeagueTeamPlayerClearMonthRecord()
    {
        m_LeagueData.ClearMonthPlayRecord();
    }

    /// <summary>
    /// Rebuilds league player rows first, then the regular-season schedule. The first step needs an
    /// open database.
    /// </summary>
    public void InitLeagueData()
    {
        InitLeaguePlayerData();
        CalcLeagueSchedule();
    }

    /// <summary>
    /// Removes the stored league player rows, then runs the same InitialzeData call that
    /// InitializeUserDB makes for that record type. m_LeagueData in memory is not cleared here.
    /// Does nothing when no database is open.
    /// </summary>
    public void DeleteLeagueData()
    {
        if( m_SQL == null ){
            return;
        }

        m_SQL.DeleteData( save_LeaguePlayerData );
        m_SQL.InitialzeData( save_LeaguePlayerData );
    }
    
    /// <summary>
    /// Gives full league stamina to every equipped batter and pitcher card whose card ID is
    /// nonzero. Only the two equipped arrays are walked.
    /// </summary>
    public void MyteamCardPlayerDataFullLeagueStamina( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
    {
        for( int i = 0; i < EquipBatterCardList.Length; i++ ){
            if( EquipBatterCardList[i].GetCardID() != 0 ){
                EquipBatterCardList[i].SetLeagueFullStamina();
            }
        }
        
        for( int i = 0; i < EquipPitcherCardList.Length; i++ ){
            if( EquipPitcherCardList[i].GetCardID() != 0 ){
                EquipPitcherCardList[i].SetLeagueFullStamina();
            }
        }
    }
    
    //---------------------------------
    //
    //  LOCAL SAVE DATA FUNCTION
    //
    //---------------------------------
    public void MyteamCardPlayerDataClearSeasonRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
    {
        for( int i = 0; i < EquipBatterCardList.Length; i++ ){
            EquipBatterCardList[i].GetTotalRecord().Init();
        }

        for( int i = 0; i < EquipPitcherCardList.Length; i++ ){
            EquipPitcherCardList[i].GetTotalRecord().Init();
        }

        for( int i = 0; i < InvenBatterCardCount; i++ ){
            InvenBatterCardList[i].GetTotalRecord().Init();
        }

        for( int i = 0; i < InvenPitcherCardCount; i++ ){
            InvenPitcherCardList[i].GetTotalRecord().Init();
        }
    }

    /// <summary>
    /// Same walk as the season reset, but clears month records.
    /// </summary>
    public void MyteamCardPlayerDataClearMonthRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
    {
        for( int i = 0; i < EquipBatterCardList.Length; i++ ){
            EquipBatterCardList[i].GetMonthRecord().Init();
        }

        for( int i = 0; i < EquipPitcherCardList.Length; i++ ){
            EquipPitcherCardList[i].GetMonthRecord().Init();
        }

        for( int i = 0; i < InvenBatterCardCount; i++ ){
            InvenBatterCardList[i].GetMonthRecord().Init();
        }

        for( int i = 0; i < InvenPitcherCardCount; i++ ){
            InvenPitcherCardList[i].GetMonthRecord().Init();
        }
    }

    /// <summary>
    /// Same walk again, clearing the per-game today records.
    /// </summary>
    public void MyteamCardPlayerDataClearTodayRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
    {
        for( int i = 0; i < EquipBatterCardList.Length; i++ ){
            EquipBatterCardList[i].GetTodayRecord().Init();
        }

        for( int i = 0; i < EquipPitcherCardList.Length; i++ ){
            EquipPitcherCardList[i].GetTodayRecord().Init();
        }

        for( int i = 0; i < InvenBatterCardCount; i++ ){
            InvenBatterCardList[i].GetTodayRecord().Init();
        }

        for( int i = 0; i < InvenPitcherCardCount; i++ ){
            InvenPitcherCardList[i].GetTodayRecord().Init();
        }
    }

    //---------------------------------
    //
    //  PLAYER HIT MODE INFO
    //
    //---------------------------------
    public HitModeInfo m_HitModeInfo;

    //---------------------------------
    //
    //  PLAYER BATTLE MODE INFO
    //
    //---------------------------------
    public BattleModeInfo m_BattleModeInfo;

    //---------------------------------
    //
    //  PLAYER CHALLENGE MODE INFO
    //
    //---------------------------------
    public ChallengeModeInfo m_ChallengeModeInfo;

    //---------------------------------
    //
    //  LOCAL DATABASE FUNCTION
    //
    //---------------------------------
    private SQLAgent m_SQL;
    
    /// <summary>
    /// Nulling the agent after closing makes a second call, or the call from Release, do nothing.
    /// </summary>
    public void CloseDB()
    {
        if( m_SQL != null ){
            m_SQL.CloseDB();
            m_SQL = null;
        }
    }

    /// <summary>
    /// Opens the database for one user key. Any previous connection is closed first. The tables for
    /// all three save_ record types are set up before config and local save data are read back.
    /// League player data is not read here; InitLeaguePlayerData does that. Initialize must have
    /// run, or the save_ records passed to the agent are null.
    /// </summary>
    public void InitializeUserDB( int nUniqueKey )
    {
        CloseDB();
        m_SQL = new SQLAgent();
        if( m_SQL != null ){
            m_SQL.Initialize(nUniqueKey);
            m_SQL.InitialzeData(save_LeaguePlayerData);
            m_SQL.InitialzeData(save_Config);
            m_SQL.InitialzeData(save_LocalSaveData);
			
			ReadConfig();
			ReadLocalSaveData();
        }
    }
    
    //---------------------------------
    //
    //  CONSTRUCTOR
    //
    //---------------------------------
	public GameDataStorage(){
	}
	
	/// <summary>
	/// When the collector finalizes this object, Release closes any database still open.
	/// </summary>
	~GameDataStorage(){
		Release();
	}

	public PersonalInfo m_PersonalInfo;
	public PromotionInfo m_PromotionInfo;
    
    //---------------------------------
    //
    //  PROMOTION MANAGER
    //
    //---------------------------------
	public PromotionCharacterManager m_PromotionMgr = new PromotionCharacterManager();
	/// <summary>
	/// PromotionInfo.ResetData already calls ResetCharacterData on this manager through
	/// GlobalData's level manager. This method then also resets the manager itself. m_PromotionInfo
	/// must exist, so do not call it after Release.
	/// </summary>
	public void ResetPromotionInfo()
	{
		m_PromotionInfo.ResetData();
		
		m_PromotionMgr.ResetPromotionCharacterManager();
	}
	
	/// <summary>
	/// Replaces every data object with a fresh instance, so earlier references no longer reflect
	/// this storage. Always returns true. m_PromotionMgr is created by its field initializer rather
	/// than here.
	/// </summary>
	public bool Initialize(){
		
		//---------------------------------
	    //
	    //  COMMON INFO
	    //
	    //---------------------------------
		save_Config				    = new ConfigData();
        save_LeaguePlayerData       = new LeaguePlayerData();
        save_LocalSaveData          = new LocalGameData();

		//---------------------------------
	    //
	    //  PERSONAL INFO
	    //
	    //---------------------------------
        m_PersonalInfo              = new PersonalInfo();
        
		//---------------------------------
	    //
	    //  LEAGUE INFO
	    //
	    //---------------------------------
        m_LeagueData                = new LeagueData();
        
        //---------------------------------
	    //
	    //  PLAYER CHALLENGE MODE INFO
	    //
	    //---------------------------------
        m_ChallengeModeInfo         = new ChallengeModeInfo();
        
        //---------------------------------
	    //
	    //  PLAYER HIT MODE INFO
	    //
	    //---------------------------------
        m_HitModeInfo               = new HitModeInfo();
        
        //---------------------------------
	    //
	    //  PLAYER BATTLE MODE INFO
	    //
	    //---------------------------------
        m_BattleModeInfo            = new BattleModeInfo();
        
        //---------------------------------
	    //
	    //  PROMOTION INFO
	    //
	    //---------------------------------
        m_PromotionInfo             = new PromotionInfo();

        //---------------------------------
	    //
	    //  SERVER DATA INFO
	    //
	    //---------------------------------
        m_ServerResendChecker       = new ServerResendChecker();
        // The resend checker is initialized right after creation, before anything else can use it.
        m_ServerResendChecker.Initialize();

		return true;
    }
    
    /// <summary>
    /// Closes the database and drops the personal, league, mode and promotion objects. The save_
    /// records, resend checker and promotion manager stay. Methods that touch a dropped object
    /// throw until Initialize runs again.
    /// </summary>
    public void Release()
	{
        CloseDB();
        
        m_PersonalInfo = null;
        m_LeagueData = null;
        m_ChallengeModeInfo = null;
        m_HitModeInfo = null;
        m_BattleModeInfo = null;
        m_PromotionInfo = null;
    }
    
    public int		m_MainMenuIndex = 0;
    public bool		m_bOpenedDirectPurchase_Package	= false;
    
    public bool		m_bOpenedDirectPurchase_Store = false;
    
    //-----------------------------------------
    // League version
    //-----------------------------------------
    public byte GetLeagueVersion()
    {
        // Reads the version straight from league data, so m_LeagueData must exist.
        return m_LeagueData.m_LeagueVersion;
    }
}
