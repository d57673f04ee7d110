/*
 * Holds the client-side state of one league run: season, round and status values, team rankings
 * and rates, per-round schedule info, hall-of-fame records, and per-player league records keyed by
 * card UID. Init must run before most lookups, because it creates the ranking list, the 144 round
 * entries and the post-season info; the constructor fills only the ten team-rate slots.
 * UpdateLeagueTeamUID then writes team UIDs and rates into those slots, and GetLeagueTeamInfo and
 * GetTeamRate read them back. The season-indexed hall-of-fame getters send seasons 0 to 6 to m_hof
 * and every later season to one shared loop-season record.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueData
{    
    public bool            m_bPostSeasonDataRecv;
    public bool            m_bMonthlyRecordRecv;
    public bool            m_bLeagueInfoRecv;
    public byte            m_LeagueSeason;           
    public LEAGUE_TYPE     m_LeagueType = LEAGUE_TYPE.eLT_FULL_TIME;        
    public byte            m_LeagueRound;            
    /// <summary>
    /// Three monthly target values, which InitTarget sets to zero.
    /// </summary>
    public int[]           m_MonthlyTarget = new int[3];
    public byte            m_LeagueMatchCount;
    public byte            m_LeagueMyMatchCount;
    public bool            m_PostSeasion;          
    public bool            m_PostSeasionTeamUpgrade; 
    public byte            m_HiddenConditionCount;                                           
    /// <summary>
    /// Init builds this list with one entry per team in enum order, so GetTeamRanking can index it
    /// by the team's integer value. It is null until Init runs.
    /// </summary>
    public List<LeagueTeamRanking> m_LeagueRanking;    
    /// <summary>
    /// Init creates 144 round entries here. The month lookups read each round's month from its
    /// first TeamRoundInfo.
    /// </summary>
    public RoundInfo[]     m_RoundInfo;
    public byte            m_btPennentRaceSeriesRank;
    public byte            m_btLeagueSeriesRank;
    /// <summary>
    /// Ten slots indexed by the KBO_TEAM integer value. The constructor fills them with new
    /// objects, and UpdateLeagueTeamUID fills in team UIDs and rates.
    /// </summary>
    public TeamRate[]      m_TeamRate = new TeamRate[10];
    public byte            m_btPostSeason;
    public byte            m_btLeagueMonth;
    public byte            m_LeagueVersion = 1;
    public PostSeasonInfo  m_PostSeasonInfo;
    /// <summary>
    /// Final rank and win count per season. SetSeasonRank writes them with a zero-based season,
    /// while the getters read them with a one-based season.
    /// </summary>
    public byte[]          m_FinalRank = new byte[10];
    public int[]           m_VictoryCount = new int[10];
    public HallOfFameData  m_hof = new HallOfFameData();
    public List<MonthlyPlayer> m_mp = new List<MonthlyPlayer>();
    /// <summary>
    /// The hall-of-fame getters use this record, in place of m_hof, for every season index of 7 or
    /// more.
    /// </summary>
    public SeasonPlayer    m_LoopSeasonPlayer = new SeasonPlayer();
    public byte            m_btLeagueProgress;
    public byte            m_LoopSeasonFinalRank;
    /// <summary>
    /// Seven flags for months 3 to 9, stored at index month minus 3.
    /// </summary>
    public bool[]          m_bRecvRoundInfo = new bool[7];
    public E_LEAGUE_STATUS       m_eLeagueStatus = E_LEAGUE_STATUS.eLS_LEAGUE_END;
    public E_LEAGUE_GAME_STATUS  m_eLeagueOnGameStatus;
    public bool            m_bSendLeagueRoundInfo;
    public byte            m_btSendLeagueRewardInfo;
    public uint            m_uiLeagueEndRewardItemUID;   
    public uint            m_uiLeagueEndRewardItemCnt;
	public byte            m_btClearSeasonCount;
    private E_LEAGUE_SIMULATION_TYPE m_eLeagueSimulType;
    /// <summary>
    /// League records keyed by player card UID. InsertPlayerData keeps the first entry stored for
    /// each key.
    /// </summary>
    private Dictionary<int, LeaguePlayerData> m_dicPlayerData = new Dictionary<int, LeaguePlayerData>();
    /// <summary>
    /// Only the team-rate slots are filled here; the ranking, round and post-season data stay null
    /// until Init.
    /// </summary>
    public LeagueData()
    {
        m_mp = new List<MonthlyPlayer>();
        for (int i = 0; i < 10; ++i ) {
            m_TeamRate[i] = new TeamRate();
        }
    }

    ~LeagueData()
    {
        m_LeagueRanking    = null;
        m_PostSeasonInfo   = null;
        m_hof              = null;
        m_mp               = null;
        m_TeamRate         = null;
    }

    public void InitTarget()
    {
        for (int inc = 0; inc < 3; ++inc)
        {
            m_MonthlyTarget[inc] = 0;
        }
    }

    /// <summary>
    /// Resets the league to a fresh state. It rebuilds the ranking list, the 144 rounds, the
    /// post-season info and the monthly-player list as new objects, so references taken earlier are
    /// detached from this object. It leaves m_TeamRate, m_FinalRank, m_VictoryCount,
    /// m_LoopSeasonPlayer, m_LoopSeasonFinalRank and m_PostSeasionTeamUpgrade untouched.
    /// InitSeasonRank resets the rank arrays separately.
    /// </summary>
    public void Init()
    {
        m_btLeagueMonth             = 0;
        m_bPostSeasonDataRecv       = false;
        m_bMonthlyRecordRecv        = false;
        m_bLeagueInfoRecv           = false;
        m_LeagueSeason              = 0;
        m_LeagueType                = LEAGUE_TYPE.eLT_FULL_TIME;
        m_LeagueRound               = 0;
        m_LeagueMatchCount          = 0;
        m_LeagueMyMatchCount        = 0;
        m_PostSeasion               = false;
        m_HiddenConditionCount      = 0;
        m_btPostSeason              = 0;
        m_btLeagueProgress          = 0;
        m_eLeagueStatus             = E_LEAGUE_STATUS.eLS_LEAGUE_END;
        m_eLeagueOnGameStatus       = E_LEAGUE_GAME_STATUS.eLGS_BEFORE_START;
        m_btLeagueSeriesRank        = 0;
        m_btPennentRaceSeriesRank   = 0;
        m_bSendLeagueRoundInfo      = false;
        m_btSendLeagueRewardInfo    = 0;
        m_uiLeagueEndRewardItemUID  = 0;
        m_uiLeagueEndRewardItemCnt  = 0;
		m_btClearSeasonCount        = 0;
        m_eLeagueSimulType          = E_LEAGUE_SIMULATION_TYPE.eLST_NONE;

        // Resets all seven seasons in place, keeping the same record objects.
        m_hof.Init();
        InitTarget();
        m_mp = new List<MonthlyPlayer>();

        for (int i = 0; i < 7; ++i) {
            m_bRecvRoundInfo[i] = false;
        }

        m_LeagueRanking = new List<LeagueTeamRanking>();
        // The byte counter is cast to KBO_TEAM, so list index i holds team i.
        for (byte i = 0; (int)i < 10; ++i )
        {
            LeagueTeamRanking rank = new LeagueTeamRanking();
            rank.m_team = (KBO_TEAM)i;
            m_LeagueRanking.Add(rank);
        }

        m_RoundInfo = new RoundInfo[144];
        for(int r = 0; r < 144; ++r)
        {
            m_RoundInfo[r] = new RoundInfo();
        }

        m_PostSeasonInfo = new PostSeasonInfo();

        ClearPlayerData();
    }

    /// <summary>
    /// Months outside 3 to 9 report false. For example, month 5 reads index 2, while month 10
    /// returns false without touching the array.
    /// </summary>
    public bool IsRecvRoundInfo(byte btMonth)
    { 
        if (btMonth < 3
        || btMonth > 9)
        {
            return false;
        }

        int index = btMonth - 3;
        return m_bRecvRoundInfo[index];
    }

    /// <summary>
    /// Months outside 3 to 9 are ignored. Here a flag is only ever set; it goes back to false only
    /// when Init runs.
    /// </summary>
    public void SetRecvRoundInfo(byte btMonth)
    { 
        if (btMonth < 3
        || btMonth > 9)
        {
            return;
        }

        int index = btMonth - 3;
        m_bRecvRoundInfo[index] = true;
    }    

    /// <summary>
    /// Indexes the list by the enum's integer value, which works because Init adds the teams in
    /// that order. It fails if Init hasn't run or the value is outside 0 to 9.
    /// </summary>
    public LeagueTeamRanking GetTeamRanking(KBO_TEAM eTeam)
    { 
        return m_LeagueRanking[(int)eTeam];
    }

    public void ClearPlayerData()
    {
        m_dicPlayerData.Clear();
    }

    /// <summary>
    /// Calls ClearMonthRecord on every stored player and leaves the entries themselves in the
    /// dictionary.
    /// </summary>
    public void ClearMonthPlayRecord()
    {        
        foreach (KeyValuePair<int, LeaguePlayerData> pair in m_dicPlayerData)
        {
            pair.Value.ClearMonthRecord();
        }        
    }

    /// <summary>
    /// When the card UID is already stored, it returns false and keeps the existing entry.
    /// Otherwise it stores a new LeaguePlayerData rather than _data itself. The new object gets the
    /// ID, condition, stamina and the first 35 entries of both record arrays, so those arrays on
    /// both sides must hold at least 35 entries.
    /// </summary>
    public bool InsertPlayerData(LeaguePlayerData _data)
    {
        if (m_dicPlayerData.ContainsKey(_data.nPlayerCardUID))
            return false;

        LeaguePlayerData pData = new LeaguePlayerData();

        pData.nPlayerCardUID    = _data.nPlayerCardUID;
        pData.nCondition        = _data.nCondition;
        pData.nStamina          = _data.nStamina;

        for(int i = 0; i < 35; ++i)
        {
            pData.m_MonthRecord[i] = _data.m_MonthRecord[i];
        }

        for(int i = 0; i < 35; ++i)
        {
            pData.m_TotalRecord[i] = _data.m_TotalRecord[i];
        }

        m_dicPlayerData.Add(pData.nPlayerCardUID,pData);

        return true;
    }    

    /// <summary>
    /// When the UID isn't found, pData is left at its default value.
    /// </summary>
    public bool FindPlayerData(int nPlayerCardUID,out LeaguePlayerData pData)
    {
        if (m_dicPlayerData.TryGetValue(nPlayerCardUID, out pData))
        {
            return true;
        }

        return false;
    }

    public bool IsEndSeason( )
    { 
        return m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT ? true : false;
    }

    /// <summary>
    /// Only these four statuses count as post-season; eLS_PENNANT_RACE and eLS_LEAGUE_RESULT do
    /// not.
    /// </summary>
    public bool IsPostseason()
    {
        return m_eLeagueStatus == E_LEAGUE_STATUS.eLS_WILD_CARD
            || m_eLeagueStatus == E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF
            || m_eLeagueStatus == E_LEAGUE_STATUS.eLS_PLAYOFF
            || m_eLeagueStatus == E_LEAGUE_STATUS.eLS_KOREAN_SERIES ? true : false;
    }

    /// <summary>
    /// Picks a team group from the season, then fills every rate slot. Seasons 10 and above use the
    /// hidden-season-end group. Below that, a post-season state uses season plus one and any other
    /// state uses the season itself, so season 3 gives group value 4 in post-season and 3
    /// otherwise. The player's own team slot gets the player's team UID with no rate calculation.
    /// Each other slot gets that team's UID in the group, and Utility.CalcTeamRate then computes
    /// its rate.
    /// </summary>
    public void UpdateLeagueTeamUID()
    {
        TEAM_GROUP group = TEAM_GROUP.eTG_LEAGUE_1_SEASON;
        // Reads the player's team UID from global game data, so that storage must be loaded before
        // this is called.
        uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
        KBO_TEAM ekbo = Utility.GetTeamUID(teamUID);

        if (m_LeagueSeason >= 10)
        {
            group = TEAM_GROUP.eTG_LEAGUE_HIDDEN_SEASON_END;
        }
        else if( IsPostseason() )
        {
            if (m_LeagueSeason >= 10)
            {
                group = TEAM_GROUP.eTG_LEAGUE_HIDDEN_SEASON_END;
            }
            else
            {
                group = (TEAM_GROUP)(m_LeagueSeason+1);
            }
        }
        else
        {
            group = (TEAM_GROUP)m_LeagueSeason;
        }
        
        for (int i = 0; i < 10; ++i )
        {
            if ((int)ekbo == (int)i)
            {
                m_TeamRate[i].m_teamUID = teamUID;
            }
            else
            {
                m_TeamRate[i].m_teamUID = Utility.GetTeamUID(group, (KBO_TEAM)(int)i, false);
                Utility.CalcTeamRate(m_TeamRate[i].m_teamUID, m_TeamRate[i]);
            }
        }
    }

    /// <summary>
    /// Looks up the UID currently in the team's rate slot, so UpdateLeagueTeamUID needs to have run
    /// first. It returns the table lookup's result.
    /// </summary>
    public bool GetLeagueTeamInfo(KBO_TEAM eTeam, out BTeam _pData)
    {
        BTeamTBL bTeamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        if (bTeamTBL.FindFromTBL(m_TeamRate[(int)eTeam].m_teamUID, out _pData))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Searches the ten slots in order and returns the first match, or null when no slot holds the
    /// UID.
    /// </summary>
    public TeamRate GetTeamRate(uint TeamUID)
    {
        for (int i = 0; i < 10; ++i)
        {
            if (TeamUID == m_TeamRate[i].m_teamUID)
            {
                return m_TeamRate[i];
            }
        }
        return null;
    }

    public TeamRate GetTeamRate(KBO_TEAM team)
    {
        return m_TeamRate[(int)team];
    }

    public void InitHOF()
    {
        m_hof.Init();
    }

    /// <summary>
    /// The season must be 0 to 6, since m_hof holds seven seasons. Unlike the getters below, later
    /// seasons are not redirected to m_LoopSeasonPlayer.
    /// </summary>
    public void InitHOF(byte season)
    {
        m_hof.m_seasonPlayer[season].Init();
    }

    /// <summary>
    /// Seasons 7 and above (season + 1 &gt; 7) read the shared loop-season record, and seasons 0 to
    /// 6 read m_hof. hofType indexes a four-entry array, so for example season 7 with eBHOF_HR
    /// returns the m_LoopSeasonPlayer batter at that index.
    /// </summary>
    public HallOfFameBatterRecord GetHOFBatter(BATTER_HOF hofType, byte season)
    {   
        if (season + 1 > 7)
        {
            return m_LoopSeasonPlayer.m_batter[(int)hofType];
        }
        else
        {
            return m_hof.m_seasonPlayer[season].m_batter[(int)hofType];
        }
    }

    /// <summary>
    /// Routes seasons the same way as GetHOFBatter, over the four pitcher records.
    /// </summary>
    public HallOfFamePitcherRecord GetHOFPitcher(PITCHER_HOF hofType, byte season)
    {
        if (season + 1 > 7)
        {
            return m_LoopSeasonPlayer.m_pitcher[(int)hofType];
        }
        else
        {
            return m_hof.m_seasonPlayer[season].m_pitcher[(int)hofType];
        }
    }

    /// <summary>
    /// Routes seasons the same way as GetHOFBatter, over the ten best-position entries.
    /// </summary>
    public PlayerBaseInfo GetBestPosition(BPLAYER_DEF_POSITION position, byte season)
    {
        if (season + 1 > 7)
        {
            return m_LoopSeasonPlayer.m_bp[(int)position];
        }
        else
        {
            return m_hof.m_seasonPlayer[season].m_bp[(int)position];
        }
    }

    /// <summary>
    /// Clears the ranks and win counts for all ten seasons and the loop-season rank; Init does not
    /// do this.
    /// </summary>
    public void InitSeasonRank()
    {
        for (int index = 0; index < 10; ++index)
        {
            m_FinalRank[index] = 0;
            m_VictoryCount[index] = 0;
        }
        m_LoopSeasonFinalRank = 0;
    }

    /// <summary>
    /// Takes a one-based season: seasons 1 to 10 read index season minus 1, while 0 and anything
    /// above 10 return 0. So a rank that SetSeasonRank(2, ...) stores at index 2 is returned by
    /// GetSeasonRank(3).
    /// </summary>
    public byte GetSeasonRank(byte season)
    {
        if (season > 10)
        {
            return 0;
        }

        if (season == 0)
        {
            return 0;
        }

        return m_FinalRank[season - 1];
    }

    /// <summary>
    /// Uses the same one-based indexing and zero fallback as GetSeasonRank.
    /// </summary>
    public int GetVictoryCount(byte season)
    {
        if (season > 10)
        {
            return 0;
        }

        if (season == 0)
        {
            return 0;
        }

        return m_VictoryCount[season - 1];
    }

    /// <summary>
    /// Takes a zero-based season from 0 to 9 and ignores 10 and above. The win count arrives as a
    /// byte and is stored widened to int.
    /// </summary>
    public void SetSeasonRank(byte season, byte rank, byte btVictoryCount)
    {
        if (season >= 10)
        {
            return;
        }
        m_FinalRank[season]    = rank;
        m_VictoryCount[season] = btVictoryCount;        
    }

    /// <summary>
    /// Returns the first entry whose month matches. When none matches, it appends a new entry and
    /// returns it without setting the month, so m_month stays 0 until the caller assigns it.
    /// </summary>
    public MonthlyPlayer GetMonthlyPlayer(byte btMonth)
    {
        for (int index = 0; index < m_mp.Count; ++index)
        {
            if (m_mp[index].m_month == btMonth)
            {
                return m_mp[index];
            }
        }

        MonthlyPlayer newMonthPlayer = new MonthlyPlayer();
        m_mp.Add(newMonthPlayer);
        
        return newMonthPlayer;
    }

    public bool IsLastSeasonAgain()
    {
        // 최종 시즌이 아니면 실패.
        if (m_LeagueSeason != 7)
        {
            return false;
        }

        // 7번시즌 8번 이전 클리어 횟수 체크.
        if (m_btClearSeasonCount < 7)
        {
            return false;
        }

        return true;
    }

    public void SetLeagueSimulationType(E_LEAGUE_SIMULATION_TYPE eType)
    {
        m_eLeagueSimulType = eType;
    }

    public E_LEAGUE_SIMULATION_TYPE GetLeagueSimulationType()
    {
        return m_eLeagueSimulType;
    }

    /// <summary>
    /// True for any simulation type whose underlying value isn't 0.
    /// </summary>
    public bool IsLeagueSimulation()
    {
        return (int)m_eLeagueSimulType != 0 ? true : false;
    }

    public bool IsLeagueSimulation(E_LEAGUE_SIMULATION_TYPE eType)
    {
        return m_eLeagueSimulType == eType ? true : false;
    }

    /// <summary>
    /// Halves a base of 128 for each type step: type 1 gives 128, type 2 gives 64 and type 3 gives
    /// 32. Type 0 makes the shift count -1, which C# masks to 31, so 128 &gt;&gt; 31 gives 0.
    /// </summary>
    public int GetLeagueMaxRound(byte btLeagueType)
    {
        return 128 >> (btLeagueType - 1);
    }

    /// <summary>
    /// Maps the four batter categories to their result-fame values, and any other value gives
    /// eLRF_NONE. ConvertLeagueHOFTypeBatter does the reverse mapping.
    /// </summary>
    public E_LEAGUE_RESULT_FAME ConvertLeagueHOFType(BATTER_HOF eType)
    {
        switch (eType)
        {
            case BATTER_HOF.eBHOF_HR: return E_LEAGUE_RESULT_FAME.eLRF_B_HOMERUN;
            case BATTER_HOF.eBHOF_AVG: return E_LEAGUE_RESULT_FAME.eLRF_B_BATTING_AVG;
            case BATTER_HOF.eBHOF_RBI: return E_LEAGUE_RESULT_FAME.eLRF_B_RUNS_BATTED_IN;
            case BATTER_HOF.eBHOF_SB: return E_LEAGUE_RESULT_FAME.eLRF_B_STEEL_BASE;
        }

        return E_LEAGUE_RESULT_FAME.eLRF_NONE;
    }

    public E_LEAGUE_RESULT_FAME ConvertLeagueHOFType(PITCHER_HOF eType)
    {
        switch (eType)
        {
            case PITCHER_HOF.ePHOF_W: return E_LEAGUE_RESULT_FAME.eLRF_P_WIN;
            case PITCHER_HOF.ePHOF_ERA: return E_LEAGUE_RESULT_FAME.eLRF_P_EARNED_RUN_AVG;
            case PITCHER_HOF.ePHOF_SO: return E_LEAGUE_RESULT_FAME.eLRF_P_STRIKEOUT;
            case PITCHER_HOF.ePHOF_S: return E_LEAGUE_RESULT_FAME.eLRF_P_SAVE;
        }
        return E_LEAGUE_RESULT_FAME.eLRF_NONE;
    }

    /// <summary>
    /// Classifies by the enum's underlying integer: values 0 to 3 count as batter types here, and
    /// IsPitcherHofType takes 4 to 7.
    /// </summary>
    public bool IsBatterHofType(E_LEAGUE_RESULT_FAME eType)
    {
        return 0 <= (int)eType && (int)eType <= 3 ? true : false;
    }

    public bool IsPitcherHofType(E_LEAGUE_RESULT_FAME eType)
    {
        return 4 <= (int)eType && (int)eType <= 7 ? true : false;
    }

    /// <summary>
    /// Reverses the batter mapping; values that aren't batter categories give eBHOF_MAX.
    /// </summary>
    public BATTER_HOF ConvertLeagueHOFTypeBatter(E_LEAGUE_RESULT_FAME eType)
    {
        switch (eType)
        {
            case E_LEAGUE_RESULT_FAME.eLRF_B_HOMERUN: return BATTER_HOF.eBHOF_HR;
            case E_LEAGUE_RESULT_FAME.eLRF_B_BATTING_AVG: return BATTER_HOF.eBHOF_AVG;
            case E_LEAGUE_RESULT_FAME.eLRF_B_RUNS_BATTED_IN: return BATTER_HOF.eBHOF_RBI;
            case E_LEAGUE_RESULT_FAME.eLRF_B_STEEL_BASE: return BATTER_HOF.eBHOF_SB;
        }
        return BATTER_HOF.eBHOF_MAX;
    }

    public PITCHER_HOF ConvertLeagueHOFTypePticher(E_LEAGUE_RESULT_FAME eType)
    {
        switch (eType)
        {
            case E_LEAGUE_RESULT_FAME.eLRF_P_WIN: return PITCHER_HOF.ePHOF_W;
            case E_LEAGUE_RESULT_FAME.eLRF_P_EARNED_RUN_AVG: return PITCHER_HOF.ePHOF_ERA;
            case E_LEAGUE_RESULT_FAME.eLRF_P_STRIKEOUT: return PITCHER_HOF.ePHOF_SO;
            case E_LEAGUE_RESULT_FAME.eLRF_P_SAVE: return PITCHER_HOF.ePHOF_S;
        }
        return PITCHER_HOF.ePHOF_MAX;
    }    

    /// <summary>
    /// Maps four series types to league statuses, and the overload below maps them back. Any other
    /// value gives the MAX value, which includes eLS_WILD_CARD in the reverse direction.
    /// </summary>
    public E_LEAGUE_STATUS ConvertSeriestype(SERIES_TYPE eType)
    {
        switch (eType)
        {
        case SERIES_TYPE.eST_PENNANT_RACE:  return E_LEAGUE_STATUS.eLS_PENNANT_RACE;
        case SERIES_TYPE.eST_SEMI_PLAYOFF:  return E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF;
        case SERIES_TYPE.eST_PLAYOFF:       return E_LEAGUE_STATUS.eLS_PLAYOFF;
        case SERIES_TYPE.eST_KOREAN_SERIES: return E_LEAGUE_STATUS.eLS_KOREAN_SERIES;
        }
        return E_LEAGUE_STATUS.eLS_MAX;
    }

    public SERIES_TYPE ConvertSeriestype(E_LEAGUE_STATUS eType)
    {
        switch (eType)
        {
            case E_LEAGUE_STATUS.eLS_PENNANT_RACE: return SERIES_TYPE.eST_PENNANT_RACE;
            case E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF: return SERIES_TYPE.eST_SEMI_PLAYOFF;
            case E_LEAGUE_STATUS.eLS_PLAYOFF: return SERIES_TYPE.eST_PLAYOFF;
            case E_LEAGUE_STATUS.eLS_KOREAN_SERIES: return SERIES_TYPE.eST_KOREAN_SERIES;
        }
        return SERIES_TYPE.eST_MAX;
    }

    /// <summary>
    /// Reads the month from the round's first team entry. The round number must be below 144, and
    /// Init must have built m_RoundInfo.
    /// </summary>
    public byte GetLeagueMonthFromRound(byte btRoundNum)
    {
        return m_RoundInfo[btRoundNum].m_TeamRoundInfo[0].m_month;
    }

    public byte GetLeagueMonth()
    {
        return m_RoundInfo[m_LeagueRound].m_TeamRoundInfo[0].m_month;
    }

    /// <summary>
    /// Scans all 144 rounds and returns the first index whose month matches. A month with no rounds
    /// also returns 0, the same as a month that starts at round 0.
    /// </summary>
    public byte GetRoundInfoMonth(byte btMonth)
    {
        for (int index = 0; index < 144; ++index)
        { 
            if (m_RoundInfo[index].m_TeamRoundInfo[0].m_month == btMonth)
            {
                return (byte)index;
            }
        }
        return 0;
    }

    /// <summary>
    /// m_LeagueRound is zero-based, so the checks use the round plus one. It is the month's last
    /// game when that count is a multiple of 25, for example at round 24 or 49. It is also the last
    /// game once the count reaches m_LeagueMatchCount, so with a match count of 0 every round
    /// qualifies.
    /// </summary>
    public bool IsMonthLastGame()
    {
        if( m_LeagueRound + 1 >= 25
            && (m_LeagueRound +1 ) % 25 == 0 )
        {
            return true;
        }

        if( m_LeagueMatchCount <= m_LeagueRound + 1 )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True once the one-based round reaches the type's maximum, for example round 143 of a
    /// 144-round full-time league. An unmatched league type gives a maximum of 0, so every round
    /// counts as the last.
    /// </summary>
    public bool IsSeasonLastGame()
    {
        if( GetLeagueMaxRound() <= (m_LeagueRound + 1 ) )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The byte counter wraps to 0 after 255.
    /// </summary>
    public void IncRoundNumber()
    {
        ++m_LeagueRound;
    }    

    public bool IsHiddenSeason()
    {
        return ( m_LeagueSeason == 9
                || m_LeagueSeason == 10 ) ? true : false;
    }

    /// <summary>
    /// Joins a fixed prefix, the season name from Utility, the status text and the one-based round
    /// number, so round index 4 is shown as 5.
    /// </summary>
    public string BuildSeasonSeriesType()
    {
        string strSeriesType = "시즌 모드 - ";

        byte btRoundPrintNum = m_LeagueRound;
        ++btRoundPrintNum;


        strSeriesType += Utility.BuindSeasonNameString(m_LeagueSeason) + "시즌 ";
        strSeriesType += Utility.LeagueStatus( m_eLeagueStatus ) + " " + btRoundPrintNum.ToString() + "차전";

        return strSeriesType;
    }


    /// <summary>
    /// Gives the rounds per season by league type: 144, 72 or 36, and 0 for any other type. This
    /// differs from the byte overload above, which derives its value by shifting.
    /// </summary>
    public byte GetLeagueMaxRound()
    {
        switch (m_LeagueType)
        {
            case LEAGUE_TYPE.eLT_FULL_TIME: return 144;
            case LEAGUE_TYPE.eLT_HALF: return 72;
            case LEAGUE_TYPE.eLT_QUARTER: return 36;
        }
        return 0;
    }

    public void CalcPostSeasonSchedule()
    {
        for( int i = 1; i < 5; ++i )
        {
            if( i == (int)m_eLeagueStatus )
            {
                break;
            }

            TeamRoundInfo info = new TeamRoundInfo();
        }
    }
}
