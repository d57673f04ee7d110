/*
 * Data types behind the game storage: team ratings, team rosters of player cards, config options,
 * one match entry, account info, rounds of five match slots, win/loss rankings with streaks,
 * per-mode info, promotion-mode state and friendly-mode grids. Most types allocate their
 * fixed-size arrays in the constructor, and their Init or Reset methods clear values in place, so
 * slots are never null afterwards. ChallengeModeInfo, PromotionInfo.ResetData and FriendlyData
 * reach global tables or the level manager through GlobalData. FriendlyData stays unusable until
 * its Initialize has filled its eight levels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Four rating parts of one team, keyed by team UID.
/// </summary>
public class TeamRate
{
    public uint  m_teamUID;
    public float m_Batting;
    public float m_Pitching;
    public float m_Fielding;
    public float m_Running;

    public TeamRate() { }

    public float GetAvg()
    {
        // Plain mean of the four parts: 80, 70, 60 and 90 give 75.
        return (m_Batting + m_Pitching + m_Fielding + m_Running) / 4f;
    }
}

/// <summary>
/// A team's roster as player cards, plus one card that carries the team's own record.
/// </summary>
public class TeamPlayerData
{
    public uint         m_teamUID;
    public PlayerCard   m_teamRecord          = new PlayerCard();
    public PlayerCard[] m_StartingBatterList  = new PlayerCard[9];
    public PlayerCard[] m_StartingPitcherList = new PlayerCard[5];
    public PlayerCard[] m_SubBatterList       = new PlayerCard[6];
    public PlayerCard[] m_SubPitcherList      = new PlayerCard[6];

    /// <summary>
    /// Every slot gets its own card up front, so Init, ClearRecord and GetPlayerData can run
    /// without null checks. The sizes 9, 5, 6 and 6 match the roster loops in
    /// GameDataStorage.InitLeaguePlayerData.
    /// </summary>
    public TeamPlayerData()
    {
        for( int i = 0; i < 9; ++i )
        {
            m_StartingBatterList[i] = new PlayerCard();
        }
        for( int i = 0; i < 5; ++i )
        {
            m_StartingPitcherList[i] = new PlayerCard();
        }
        for( int i = 0; i < 6; ++i )
        {
            m_SubBatterList[i] = new PlayerCard();
        }
        for( int i = 0; i < 6; ++i )
        {
            m_SubPitcherList[i] = new PlayerCard();
        }
    }

    /// <summary>
    /// Clears the team UID and every card completely, the team record included.
    /// </summary>
    public void Init()
    {
        m_teamUID = 0;
        m_teamRecord.Clear();

        for( int i = 0; i < m_StartingBatterList.Length; ++i )
        {
            m_StartingBatterList[i].Clear();
        }
        for( int i = 0; i < m_StartingPitcherList.Length; ++i )
        {
            m_StartingPitcherList[i].Clear();
        }
        for( int i = 0; i < m_SubBatterList.Length; ++i )
        {
            m_SubBatterList[i].Clear();
        }
        for( int i = 0; i < m_SubPitcherList.Length; ++i )
        {
            m_SubPitcherList[i].Clear();
        }
    }

    /// <summary>
    /// Clears only records. Unlike Init, the team UID is kept, and each card is reset through
    /// ClearRecord rather than Clear.
    /// </summary>
    public void ClearRecord()
    {
        m_teamRecord.ClearRecord();

        for( int i = 0; i < m_StartingBatterList.Length; ++i )
        {
            m_StartingBatterList[i].ClearRecord();
        }
        for( int i = 0; i < m_StartingPitcherList.Length; ++i )
        {
            m_StartingPitcherList[i].ClearRecord();
        }
        for( int i = 0; i < m_SubBatterList.Length; ++i )
        {
            m_SubBatterList[i].ClearRecord();
        }
        for( int i = 0; i < m_SubPitcherList.Length; ++i )
        {
            m_SubPitcherList[i].ClearRecord();
        }
    }

    /// <summary>
    /// Searches starting batters, then starting pitchers, then sub batters, then sub pitchers, and
    /// returns the first card whose ID matches. It logs and returns null when none does.
    /// </summary>
    public PlayerCard GetPlayerData(uint cardID)
    {
        for( int i = 0; i < m_StartingBatterList.Length; ++i )
        {
            if( m_StartingBatterList[i].GetCardID() == cardID )
            {
                return m_StartingBatterList[i];
            }
        }
        for( int i = 0; i < m_StartingPitcherList.Length; ++i )
        {
            if( m_StartingPitcherList[i].GetCardID() == cardID )
            {
                return m_StartingPitcherList[i];
            }
        }
        for( int i = 0; i < m_SubBatterList.Length; ++i )
        {
            if( m_SubBatterList[i].GetCardID() == cardID )
            {
                return m_SubBatterList[i];
            }
        }
        for( int i = 0; i < m_SubPitcherList.Length; ++i )
        {
            if( m_SubPitcherList[i].GetCardID() == cardID )
            {
                return m_SubPitcherList[i];
            }
        }

        Debug.LogError("ERROR : TeamPlayerData::GetPlayerData() Not find PlayerCard : " + cardID);
        return null;
    }
}

public class GameConfigData
{
    // sound,
    public float m_bgmVolume = 1.0f;
    public float m_effVolume = 1.0f;
    public float m_broadcastVolume = 1.0f;

    public bool m_vibe = true;

    // push
    public bool m_push = true;

    public byte m_graphic;

    // 홈런왕의 승부모드 기록 저장
    public uint m_uiHomerunModeBestScore;                          // 홈런왕의 승부모드 최고 기록
    public uint m_uiHomerunModeBestScorePlayerCard;                // 홈런왕의 승부모드 최고 기록을 세운 타자 카드
    public uint m_uiHomerunModeBestCombo;                          // 홈런왕의 승부모드 최고 콤보 기록
    public uint m_uiHomerunModeBestComboPlayerCard;	               // 홈런왕의 승부모드 최고 콤보를 세운 타자 카드

    public short m_sServerTeamRate;

	public bool m_AutoTracking = true;

    //기기별 퀼리티 세팅 
    public bool m_LowQuality  = false;
    public bool m_HighQuality = false;
    public double m_dFirstChargeTime = 0;

    //특가에 구매 가능하다고 PUSH를 보낼지 설정
    public bool m_ChancePlayPush = true;

    public bool m_NetworkInningAlarm = false;

    /// <summary>
    /// 22 tutorial flags, all false until set.
    /// </summary>
    public bool[] m_bTutorialRecord = new bool[22];

    public GameConfigData() { }

    /// <summary>
    /// Restores sound, vibration, push, auto tracking, graphic and quality options and the first
    /// charge time. Homerun records, tutorial flags, m_ChancePlayPush, m_NetworkInningAlarm and
    /// m_sServerTeamRate are left as they are.
    /// </summary>
    public void ResetOption()
    {
        m_bgmVolume = 1.0f;
        m_effVolume = 1.0f;
        m_broadcastVolume = 1.0f;
        m_vibe = true;
        m_push = true;
		m_AutoTracking = true;
        m_graphic = 0;
		m_LowQuality  = false;
        m_HighQuality = false;
        m_dFirstChargeTime = 0;
    }
}

/// <summary>
/// One scheduled match. A home or away UID of 0 marks an unused slot, which is how GameDataStorage
/// counts matches in a round.
/// </summary>
public class TeamRoundInfo
{
    public SERIES_TYPE m_type;
    public int         m_round;
    public byte        m_month;
    public byte        m_day;
    public bool        m_result;

    public uint m_homeTeam;
    public uint m_awayTeam;

    public int m_homeTeamPitcherRot;
    public int m_awayTeamPitcherRot;

    public byte m_homeTeamScore;
    public byte m_awayTeamScore;

    public uint m_winPitcher;
    public uint m_losePitcher;
    public uint m_savePitcher;

    /// <summary>
    /// Resets the entry to an empty pennant-race slot. m_month and m_day are not touched.
    /// </summary>
    public void Init()
    {
        m_type      = SERIES_TYPE.eST_PENNANT_RACE;
        m_round     = 0;
        m_result    = false;

        m_homeTeam  = 0;
        m_awayTeam  = 0;

        m_homeTeamPitcherRot    = 0;
        m_awayTeamPitcherRot    = 0;

        m_homeTeamScore = 0;
        m_awayTeamScore = 0;
        m_winPitcher    = 0;
        m_losePitcher   = 0;
        m_savePitcher   = 0;
    }

	public TeamRoundInfo() { }

	/// <summary>
	/// Copies field by field into this instance, skipping m_month and m_day. info must not be null.
	/// </summary>
	public void Copy(TeamRoundInfo info)
	{
		m_type   = info.m_type;
		m_round  = info.m_round;
		m_result = info.m_result;
		
		m_homeTeam  = info.m_homeTeam;
		m_awayTeam  = info.m_awayTeam;
		
		m_homeTeamPitcherRot = info.m_homeTeamPitcherRot;
		m_awayTeamPitcherRot = info.m_awayTeamPitcherRot;
		
		m_homeTeamScore = info.m_homeTeamScore;
		m_awayTeamScore = info.m_awayTeamScore;
		m_winPitcher    = info.m_winPitcher;
		m_losePitcher   = info.m_losePitcher;
		m_savePitcher   = info.m_savePitcher;
	}
}

/// <summary>
/// Local login identity made up of a GUID key and a generated display name.
/// </summary>
public class CertificationInfo
{
    public Guid m_CeritificationKey;
    public string m_LoginName;
    public bool m_bLogin;

    public CertificationInfo() { }

    public void Reset()
    {
        m_bLogin = false;
        // Each reset makes a new random key, so earlier names and keys are not reused.
        m_CeritificationKey = Guid.NewGuid();

        // The float range is cast down by truncation, so the number has five digits, from 10000 up
        // to 99999.
        int randnum = (int)UnityEngine.Random.Range(10000f, 99999f);

        // The name is "player", the five digits, an underscore and the first three characters of
        // the key's text form. For example, 12345 gives "player12345_" followed by three hex
        // characters.
        m_LoginName = "player" + randnum.ToString() + "_" + m_CeritificationKey.ToString().Substring(0, 3);
    }
}
/// <summary>
/// Account-level info for the logged-in user: team identity, currencies, inventory counts, login
/// tracking and the team rating object.
/// </summary>
public class PersonalInfo
{
    public int     m_nGameIndex;     // 게임에 접속할 때 서버에서 받은 고유 id
    public uint    m_teamUID;        // 팀UID
    public string  m_teamName;       // 팀명
    public short   m_sServerTeamRate;// 서버상 팀 순위
    public int     m_nTeamDeck;
    public int     m_nEmblemUID;     // 팀 엠블럼UID
    public byte    m_btEmblemLevel;  // 팀 엠블럼 레벨
    public int     m_nKeyPlayerCardUID_Batter;   // 대표타자 카드UID
    public int     m_nKeyPlayerCardUID_Pitcher;  // 대표투수 카드UID
    public int	   m_nPoint;		  // 포인트
    public int	   m_nCash;          // 캐쉬
    public int	   m_nMileage;       // 마일리지
    public ushort  m_usMailCount;    // 우편함의 우편 개수
    public TeamRate m_TeamRate = new TeamRate();

    public byte	   m_btPitcherInvenCount; // 인벤토리의 투수카드 개수
    public byte    m_btBatterInvenCount;  // 인벤토리의 타자카드 개수
    public byte    m_btUniformInvenCount; // 인벤토리의 유니폼(카드WZ) 개수
    public byte    m_btItemInvenCount;    // 인벤토리의 아이템 개수
    public byte    m_btCouponInvenCount;    // 보너스 팩 사용 횟수
    public byte    m_btLoginMonth;   // 이달의 출석체크 현재 달
    public byte	   m_btLoginCount;   // 이달의 출석체크 날짜
    public bool    m_bLogined;       // 로그인 완료
    public int     m_nVIPPoint;

    // 튜토리얼 진행도
    public byte    m_TutorialStatus;

    /// <summary>
    /// These assignments are repeated by ResetPersonalInfo, which sets every field including the
    /// ones here.
    /// </summary>
    public PersonalInfo()
    {
        m_nGameIndex				= 0;
        m_nPoint					= 0;
        m_nCash						= 0;
        m_nMileage					= 0;
        m_usMailCount				= 0;
        m_btLoginMonth				= 0;
        m_btLoginCount				= m_btLoginMonth;
        m_bLogined					= false;

        ResetPersonalInfo();
    }

    /// <summary>
    /// Returns the live rating object, not a copy, so GameDataStorage.CalcMyTeamRate writes
    /// straight into it.
    /// </summary>
    public TeamRate GetMyTeamRate()
    {
        return m_TeamRate;
    }

    //초기화할때는 이것만 사용!!
    public void ResetPersonalInfo()
    {
        m_nGameIndex				= 0;
        m_teamUID					= 0;
        m_teamName					= string.Empty;
        m_sServerTeamRate			= 0;
        m_nTeamDeck					= 0;
        m_nEmblemUID				= 0;
        m_btEmblemLevel				= 0;
        m_nKeyPlayerCardUID_Batter	= 0;
        m_nKeyPlayerCardUID_Pitcher	= 0;
        // A new TeamRate replaces the old one, so a reference taken earlier keeps the old values.
        m_TeamRate					= new TeamRate();
        m_nPoint					= 0;
        m_nCash						= 0;
        m_nMileage					= 0;
        m_usMailCount				= 0;
        m_btPitcherInvenCount		= 0;
        m_btBatterInvenCount		= 0;
        m_btUniformInvenCount		= 0;
        m_btItemInvenCount			= 0;
        m_btCouponInvenCount		= 0;
        m_btLoginMonth				= 0;
        m_btLoginCount				= 0;
        m_bLogined					= false;
        m_nVIPPoint					= 0;
        m_TutorialStatus            = 0;
    }

    /// <summary>
    /// The uint argument and the int fields are compared as long values. A negative stored UID
    /// therefore never matches, and a card ID of 0 matches while a key player UID is still 0.
    /// </summary>
    public bool IsKeyPlayer( uint nCardID )
    {
        if( nCardID == m_nKeyPlayerCardUID_Batter || nCardID == m_nKeyPlayerCardUID_Pitcher) 
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// One league round of five match slots, each allocated in the constructor.
/// </summary>
public class RoundInfo
{
    public TeamRoundInfo[] m_TeamRoundInfo = new TeamRoundInfo[5];

    public RoundInfo()
    {
        for (int i = 0; i < 5; i++ )
        {
            m_TeamRoundInfo[i] = new TeamRoundInfo();
        }
    }

    /// <summary>
    /// Resets each of the five entries in place rather than replacing them.
    /// </summary>
    public void Init()
    {
        for( int i = 0; i < m_TeamRoundInfo.Length; ++i )
        {
            m_TeamRoundInfo[i].Init();
        }
    }
}


/// <summary>
/// Orders AI players by today's HOLD record value in ascending order, so sorting puts the pitcher
/// with the fewest holds first.
/// </summary>
public class PitcherHoldOrder : IComparer<AIPlayer>
{
    public int Compare(AIPlayer a , AIPlayer b)
    {
        return a.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HOLD).CompareTo(b.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HOLD));
    }
}
#region Season Mode
/// <summary>
/// 구단별 승패
/// </summary>
public class TeamRecord
{
    public int  m_Win;
    public int  m_Lose;
    public int  m_Draw;

    public TeamRecord() { }
    /// <summary>
    /// Zeros wins, losses and draws.
    /// </summary>
    public void Init()
    {
        m_Win  = 0;
        m_Lose = 0;
        m_Draw = 0;
    }
}

/// <summary>
/// 리그 팀별 랭킹
/// </summary>
public class LeagueTeamRanking
{
    /// <summary>
    /// One team's standing: its overall record, rank and streak, and one record per opponent.
    /// </summary>
    public uint m_teamUID;
    public int  m_CurrRank;
    public int  m_PrevRank;
    public TeamRecord m_Record;
    public float m_Avg;
    /// <summary>
    /// Streak sign carries its kind: positive counts consecutive wins, negative counts consecutive
    /// losses.
    /// </summary>
    public int  m_Successive;
    /// <summary>
    /// Per-opponent records, indexed by the opponent's KBO_TEAM value, so that value must be below
    /// 10.
    /// </summary>
    public TeamRecord[] m_match;
    public float m_RankAvg;
    /// <summary>
    /// Must be set to this team before results are applied. Otherwise every game is scored as if
    /// this team were the away side.
    /// </summary>
    public KBO_TEAM m_team = KBO_TEAM.eKT_NONE;

    public LeagueTeamRanking()
    {
        m_Record = new TeamRecord();

        m_match = new TeamRecord[10];
        for( int i = 0; i < 10; ++i )
        {
            m_match[i] = new TeamRecord();
        }
    }

    /// <summary>
    /// Clears rank, records, averages and streak; the team UID and m_team are kept.
    /// </summary>
    public void Init()
    {
        m_CurrRank = 0;
        m_PrevRank = 0;
        m_Record.Init();
        m_Avg = 0f;
        m_Successive = 0;
        m_RankAvg = 0f;

        for ( int i = 0; i < 10; ++i )
        {
            m_match[i].Init();
        }
    }

    /// <summary>
    /// Adjusts only the overall record for one game. With bPrevious the matching count is taken
    /// back instead of added. For example, undoing a 3-2 home win for this team lowers m_Win by
    /// one. m_match and m_Successive are left as they are.
    /// </summary>
    public void UpdateResultEx(KBO_TEAM eHomeTeamUID, KBO_TEAM eAwayTeamUID, int nHomeTeamScore, int nAwayTeamScore, bool bPrevious)
    {
        int nMathType = 0;
        int nIndex    = 0;

        // Any game where this team is not home is read from the away side, so the caller must pass
        // a game this team played.
        if (eHomeTeamUID == m_team)
        {
            if (nHomeTeamScore > nAwayTeamScore)
            {
                nMathType = 1;
            }
            else if (nHomeTeamScore < nAwayTeamScore)
            {
                nMathType = 0;
            }
            else if (nHomeTeamScore == nAwayTeamScore)
            {
                nMathType = 2;
            }

            nIndex = (int)eAwayTeamUID;
        }
        else
        {
            if (nHomeTeamScore > nAwayTeamScore)
            {
                nMathType = 0;
            }
            else if (nHomeTeamScore < nAwayTeamScore)
            {
                nMathType = 1;
            }
            else if (nHomeTeamScore == nAwayTeamScore)
            {
                nMathType = 2;
            }

            nIndex = (int)eHomeTeamUID;
        }

        // Value 1 means this team won, 0 means it lost and 2 means a draw.
        switch (nMathType)
        {
            //승
            case 1:
                {
                    if (bPrevious)
                        m_Record.m_Win--;
                    else
                        m_Record.m_Win++;
                }
                break;
            //패
            case 0:
                {
                    if (bPrevious)
                        m_Record.m_Lose--;
                    else
                        m_Record.m_Lose++;
                }
                break;
            //무승부
            case 2:
                {
                    if (bPrevious)
                        m_Record.m_Draw--;
                    else
                        m_Record.m_Draw++;
                }
                break;
        }

    }
    /// <summary>
    /// Records one game from this team's side: overall record, the record against the opponent, and
    /// the streak.
    /// </summary>
    public void UpdateResult(KBO_TEAM eHomeTeamUID, KBO_TEAM eAwayTeamUID, int nHomeTeamScore, int nAwayTeamScore)
    {
        int nMathType = 0;
        int nIndex    = 0;

        if (eHomeTeamUID == m_team)
        {
            if (nHomeTeamScore > nAwayTeamScore)
            {
                nMathType = 1;
            }
            else if (nHomeTeamScore < nAwayTeamScore)
            {
                nMathType = 0;
            }
            else if (nHomeTeamScore == nAwayTeamScore)
            {
                nMathType = 2;
            }

            // Opponent index into m_match: the away team when this team is home, the home team
            // otherwise.
            nIndex = (int)eAwayTeamUID;
        }
        else
        {
            if (nHomeTeamScore > nAwayTeamScore)
            {
                nMathType = 0;
            }
            else if (nHomeTeamScore < nAwayTeamScore)
            {
                nMathType = 1;
            }
            else if (nHomeTeamScore == nAwayTeamScore)
            {
                nMathType = 2;
            }

            nIndex = (int)eHomeTeamUID;
        }

        switch (nMathType)
        {
            //승
            case 1:
                {
                    m_Record.m_Win++;
                    m_match[nIndex].m_Win++;
                    // A win extends a winning streak or starts a new one at 1: a streak of 3
                    // becomes 4, and -2 becomes 1.
                    if (m_Successive > 0)
                        m_Successive = m_Successive + 1;
                    else
                        m_Successive = 1;
                }
                break;
            //패
            case 0:
                {
                    m_Record.m_Lose++;
                    m_match[nIndex].m_Lose++;
                    // A loss after a winning streak resets it to -1; otherwise the losing streak
                    // grows: 3 becomes -1, and -2 becomes -3.
                    if (m_Successive > 0)
                        m_Successive = -1;
                    else
                        m_Successive = m_Successive - 1;
                }
                break;
            //무승부
            case 2:
                {
                    // A draw updates both records but leaves the streak unchanged.
                    m_Record.m_Draw++;
                    m_match[nIndex].m_Draw++;
                }
                break;
        }
    }
}
#endregion

#region Game Mode
/// <summary>
/// 홈런왕 게임 모드 정보
/// </summary>
public class HitModeInfo
{
    public bool   m_HitModeReceived;

    //홈런왕에서 승패를 가르는 시즌아이디
    public ushort m_usHomerunSeason; //홈런왕 시즌ID(0이면 전체)

    public int    m_nPitcherCardUID;
    public int    m_nPitcherUID;
    public int    m_nBatterCardUID;
    
    public int nRanking;
    public int nMaxScore;
    public int nMaxCombo;
}

/// <summary>
/// 대결 모드 정보 
/// </summary>
public class BattleModeInfo
{
    public bool m_BattleModeReceived;
    public Int16 sNowRanking;
    public int nNowPoint;
    public byte btNowGrade;
    public string szGradeName = string.Empty;
}
/// <summary>
/// 챌린지 모드 정보 업데이트
/// </summary>
public class ChallengeModeInfo
{
    public bool ChallengeInfoReceived;
    public int nTotalCount;
    public int nRewardStarCount;
    public int nLevelCount;
    public S_ChallengeLevelData[] stLevelData;

    /// <summary>
    /// Levels are 1-based. A level above the array length returns 1; otherwise the entry at nLevel
    /// - 1 is read. With five levels, nLevel 6 returns 1 and nLevel 5 reads entry 4.
    /// </summary>
    public int GetClearStageInLevel(int nLevel)
    {
        if (this.stLevelData.Length < nLevel)
            return 1;

        return this.stLevelData[nLevel - 1].nClearStage;
    }

    public void UpdateClearStarCount(int nLevel, int nCount)
    {        
        // The total moves by the change in that level's stars: a level going from 1 to 3 stars
        // adds 2 to nTotalCount.
        this.nTotalCount += nCount -  this.stLevelData[nLevel - 1].nLevelStarCount;
        this.stLevelData[nLevel - 1].nLevelStarCount = nCount;                      
    }

    
    /// <summary>
    /// Once the total reaches the current reward threshold, the threshold moves to the star count
    /// required by the next reward for that total. If the reward lookup fails, the threshold stays
    /// where it was.
    /// </summary>
    public void UpdateStaticStarLocal()
    {        
        if (this.nTotalCount >= this.nRewardStarCount)
        { 
            
            BChallengeModeRewardTBL pTable = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE__REWARD_TBL) as BChallengeModeRewardTBL;
            uint Key;
            pTable.GetNextRewardUID2Star(this.nTotalCount, out Key);

            S_ChallengeReward RewardData;
            if (pTable.FindFromTBL(Key, out RewardData) == true)
                this.nRewardStarCount = RewardData.nReqStar;
        }
    }
}
#endregion

#region Promotion Mode
/// <summary>
/// 시즌 모드 정보 => 선수 육성시스템 정보
/// </summary>
public class PromotionInfo
{
    public bool  bPromotionRecieveData; // 시즌 모드에 필요한 유저의 데이터를 서버에서 받았는가?

    public bool  bBatterCreate; // 똑같은 선수를 직접 클리어하기 전까진 재 도전을 막기 위한 플래그
    public int   nCurrSlot;     // 도전한 난이도(1...6)
    public int   nSeasonNumber; // 시즌 넘버
    public int   nSeasonLevel;  // 시즌 레벨

    public int   nRoundNumber;  // 시즌 날짜에 해당
    public int   nSeriesType;   // 날짜에 따른 시리즈 타입
    public int   nSeriesRank;   // 정규시즌 우승시 최종 시즌 우승 

    public int   nPennantRaceRank; // 정규시즌 우승시 우승한 시즌 축하 연출 사용 

    public byte  btColor;
    public int   nMothionUID;
    public int   nExGloveUID; // 내가 클리어하기 이전까지 미리 만들어진 상태였는지 확인하기 위함
    public byte  btMySlotIndex; // 1~6까지 값이며, 6이면 주인공 선수

    public byte  btCheckPoint;  // 정규 시즌 기간동안 별 갯수확인용
    public byte  btMyCondition; // 주인공 선수에 대한 현재 컨디션 상태

    // Activity
    public int    nTraningPoint;
    public byte   btTraningType;  
    public byte   btTraningLevel;
    public int    nTraningTime;
    public float  fTrainingPacketStartTime;
    // Activity Buff
    public int    m_nPointBoostValue;	// 포인트 부스터 개체수(빅리그 와일드카드 부여되 있는 경우 무제한이므로 -1의 값을 가지게된다)
    /// <summary>
    /// -1 is the initial value, and ResetData restores it.
    /// </summary>
    public int    m_nOrignalBatOrder  = -1;	// 자신팀의 타순체크를 위한 변수
    public List<int>    listSlot = new List<int>();
    public List<PromotionSlotInfo> listSlotInfo = new List<PromotionSlotInfo>(); // 팩트 액티비티와 주인공 선수가 사용할 선수 정보는 다르게 들어온다. ListSlot : 서버크로 보내야 하는값, listSlotInfo : 선수 정보 및 표시 
    public bool  m_bEnterMainScene; // 이전단계 결과 연출 후 처리되어다가 지난 경기 결과 기록 마우스 매니치 이벤트를 줄 수 있는 메인 화면 초기 진입했는지 체크하기 위함.

    public int   m_nCoachExpect = 1;// 코치의 기대감에 대해 확인하기 위한 용도
    public float m_fFanExpect = 1.0f;// 팬들의 기대치에 대해 확인하기 위한 용도

    //팩트 결과창에 필요한 정보
    public int   nInfoSlot;
    public int   nInfoLevel;
    public int nInfoSeason;
    public int nInfoRound;
    public int nInfoType;
    public float fRecord1;
    public int nRecord2;
    public int nRecord3;

    /// <summary>
    /// Both the property and the field below refer to the same flag.
    /// </summary>
    public bool IsPostSeason
    {
        get { return m_bPostSeason; }
        set { m_bPostSeason = value; }
    }

    /// <summary>
    /// Returns promotion-mode progress to a fresh season. It resets the level manager's character
    /// data, gives SeasonRecord three new records, clears the team ranking list in place and zeros
    /// the round, series, training and display values. listSlot, listSlotInfo, nCurrSlot,
    /// bBatterCreate and the info-panel fields are not reset here.
    /// </summary>
    public void ResetData()
    {
        // 각 자식 객체들의 reset을 가져온다. ( 여기선 타자, 투수 정보만 탐 )
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.ResetCharacterData();
        
        SeasonRecord = null;
        SeasonRecord = new PlayerRecord[3];
        for (int i = 0; i < 3; i++)
        {
            SeasonRecord[i] = new PlayerRecord();
        }

        // An existing list is emptied rather than replaced; a null list stays null.
        if (mTeamRecordList != null)
        {
            mTeamRecordList.Clear();
        }

        nSeasonNumber      = 0;
        nSeasonLevel          = 0;
        
        nRoundNumber        = 0;
        nSeriesType         = 0;
        nSeriesRank         = 0;

        nPennantRaceRank    = 0;
        
        btColor             = 0;
        nMothionUID         = 0;
        nExGloveUID         = 0;
        btMySlotIndex       = 0;

        btCheckPoint        = 0;
        
        nTraningPoint       = 0;
        btTraningType       = 0;
        btTraningLevel      = 0;
        nTraningTime        = 0;
        fTrainingPacketStartTime = 0;

        m_nOrignalBatOrder = -1;

        m_nCoachExpect     = 1;
        m_fFanExpect       = 1.0f;

        m_bPostSeason      = false;
        IsPostSeason       = false;
    }

    /// <summary>
    /// Replaces only the three season records and leaves every other field untouched.
    /// </summary>
    public void ResetLeagueRecord()
    {
        SeasonRecord = null;
        SeasonRecord = new PlayerRecord[3];
        for (int i = 0; i < 3; i++)
        {
            SeasonRecord[i] = new PlayerRecord();
        }

    }

    /// <summary>
    /// Refills listSlotInfo with six nulls so AddSlotInfo can write by slot number at position
    /// nSlot - 1.
    /// </summary>
    public void ResetSlotData()
    {
        listSlot.Clear();
        listSlotInfo.Clear();
        for (int i = 0; i < 6; i++)
        {
            listSlotInfo.Add( null);
        }
    }

    public bool IsHaveSlot(int nSlotIndex)
    {
        return listSlot.Contains(nSlotIndex);
    }

    /// <summary>
    /// Finds an entry by its nSlot value, not by its position, and skips entries that are null.
    /// </summary>
    public PromotionSlotInfo GetSlotInfo(int nSlotIndex)
    {
        foreach(PromotionSlotInfo info in listSlotInfo)
        {
            if (info == null)
            {
                continue;
            }
            if (info.nSlot == nSlotIndex)
            {
                return info;
            }
        }
        return null;
    }

    public void AddSlot(int nIndex)
    {
        listSlot.Add(nIndex);
    }

    /// <summary>
    /// Slots outside 1 to 6 are ignored. A valid slot replaces whatever sits at position nSlot - 1,
    /// so listSlotInfo must already hold six entries, as ResetSlotData leaves it.
    /// </summary>
    public void AddSlotInfo(int nSlot, int nPlayerCardUID, string szName, int nPosition, bool bEnableCard, bool bFixed)
    {
        if (nSlot < 1 || nSlot > 6)
        {
            return;
        }
        PromotionSlotInfo info = new PromotionSlotInfo(nSlot, nPlayerCardUID, szName, nPosition, bEnableCard, bFixed);
        listSlotInfo[nSlot - 1] = info;
	}
	
    /// <summary>
    /// Clears the entry with that slot number to null, so every other entry keeps its position and
    /// AddSlotInfo can still write by slot number.
    /// </summary>
    public void DeleteSlot(int nSlotIndex)
    {
        int nIndex = -1;
        for (int i = 0; i < listSlotInfo.Count; i++)
        {
            if (listSlotInfo[i] == null)
            {
                continue;
            }
            if (listSlotInfo[i].nSlot == nSlotIndex)
            {
                nIndex = i;
                break;
            }
        }
        if (nIndex < 0)
        {
            return;
        }
        listSlotInfo[nIndex] = null;
    }

    // 스프링 캠프 이기는 팀이 새로운 선수 스카우트시 우승,준우승 팀 구분하기 위해서
    public bool IsMyHomeTeam_SpringCamp()
    {
        //nRoundNumber => (0~4)
        if( (nRoundNumber + 1) % 2 == 0 ) return true;
        // Reached for even round numbers: 0, 2 and 4 give false, while 1 and 3 returned true
        // above.
        return false;
    }

    // 승급 시스템 리그 기록 보존
    public PlayerRecord[] SeasonRecord = new PlayerRecord[3];

    // 승급 시스템 시즌 순위  
    public List<LeagueTeamRanking> mTeamRecordList;

    public bool  m_bPostSeason;      // 포스트 시즌 설정

    public PostSeasonInfo m_PostSeasonInfo;
}

/// <summary>
/// Plain holder for one promotion slot's card, name, position and flags.
/// </summary>
public class PromotionSlotInfo
{
    public int nSlot;
    public int nPlayerCardUID;
    public string szName;
    public int nPosition;
    public bool bEnableCard;
    public bool bFixed;
    public PromotionSlotInfo(int _nSlot, int _nPlayerCardUID, string _szName, int _nPosition, bool _bEnableCard, bool _bFixed)
    {
        nSlot = _nSlot;
        nPlayerCardUID = _nPlayerCardUID;
        szName = _szName;
        nPosition = _nPosition;
        bEnableCard = _bEnableCard;
        bFixed = _bFixed;
    }
}

#endregion
#region Friendly Mode ( 9개팀 )
/// <summary>
/// 9팀 프렌들리전 경기 결과 정보 : 미션 번호, 팀, 로테이션... 
/// </summary>
public class FriendlyLevelClearInfo
{
    /// <summary>
    /// Clear marks for one friendly level: 9 teams by 5 pitcher rotations, each nonzero byte
    /// meaning cleared.
    /// </summary>
    public byte[][] m_btClearInfo;

    public FriendlyLevelClearInfo()
    {
        m_btClearInfo = new byte[9][];
        for( int i = 0; i < 9; ++i )
        {
            m_btClearInfo[i] = new byte[5];
        }
    }

    public void InitClearInfo()
    {
        for( int i = 0; i < 9; ++i )
        {
            for( int j = 0; j < 5; ++j )
            {
                m_btClearInfo[i][j] = 0;
            }
        }
    }

    /// <summary>
    /// The team's KBO_TEAM value picks the row and must be below 9; the rotation must be below 5.
    /// </summary>
    public void SetClearInfo(KBO_TEAM eTeam, uint uiPitcherRot, byte btClear)
    {
        m_btClearInfo[(int)eTeam][uiPitcherRot] = btClear;
    }

    public byte GetClearInfo(KBO_TEAM eTeam, uint uiPitcherRot)
    {
        return m_btClearInfo[(int)eTeam][uiPitcherRot];
    }

    /// <summary>
    /// Counts nonzero rotations for one team, so the result is 0 to 5.
    /// </summary>
    public uint GetTeamClearCount(byte btTeamIndex)
    {
        uint uiClearCount = 0;
        for( int i = 0; i < 5; ++i )
        {
            if( m_btClearInfo[btTeamIndex][i] > 0 )
            {
                ++uiClearCount;
            }
        }
        return uiClearCount;
    }

    /// <summary>
    /// Sums every team's count, at most 9 × 5 = 45 per level.
    /// </summary>
    public uint GetTotalClearCount()
    {
        uint uiClearCount = 0;
        for( int i = 0; i < 9; ++i )
        {
            uiClearCount += GetTeamClearCount((byte)i);
        }
        return uiClearCount;
    }
}

/// <summary>
/// 9팀 프렌들리전 선수 정보 : 팀 UID, 투수 로테이션idx, 투수 UID
/// </summary>
public class FriendlyLevelTeamInfo
{
    /// <summary>
    /// Teams and their five rotation pitchers for one friendly level, 9 teams per level.
    /// </summary>
    public uint[][] m_TeamPitcherInfo;
    public uint[]   m_TeamUID;

    public FriendlyLevelTeamInfo()
    {
        m_TeamPitcherInfo = new uint[9][];
        for( int i = 0; i < 9; ++i )
        {
            m_TeamPitcherInfo[i] = new uint[5];
        }

        m_TeamUID = new uint[9];
    }

    public void InitTeamInfo()
    {
        for( int i = 0; i < 9; ++i )
        {
            m_TeamUID[i] = 0;
            for( int j = 0; j < 5; ++j )
            {
                m_TeamPitcherInfo[i][j] = 0;
            }
        }
    }

    /// <summary>
    /// Sets the team UID and the pitcher for one rotation together; calling it for rotations 0 to 4
    /// fills a team's row.
    /// </summary>
    public void SetTeamInfo(KBO_TEAM eTeam, uint uiTeamUID, uint uiPitcherRot, uint uiPitcherUID)
    {
        m_TeamUID[(int)eTeam] = uiTeamUID;
        m_TeamPitcherInfo[(int)eTeam][uiPitcherRot] = uiPitcherUID;
    }

    public uint GetTeamUID(KBO_TEAM eTeam)
    {
        return m_TeamUID[(int)eTeam];
    }

    public uint GetTeamPitcherUID(KBO_TEAM eTeam, uint uiRotationIndex)
    {
        return m_TeamPitcherInfo[(int)eTeam][uiRotationIndex];
    }
}

/// <summary>
/// 9팀 프렌들리전 데이터
/// </summary>
public class FriendlyData
{
    public bool m_bInitialize = false;
    /// <summary>
    /// Eight levels each, left null until Initialize fills them.
    /// </summary>
    private FriendlyLevelClearInfo[] m_FriendlyClearInfo;
    private FriendlyLevelTeamInfo[]  m_FriendlyTeamInfo;
    /// <summary>
    /// Cached total, written by SetFriendlyTotalClearCount or by a recomputing read.
    /// </summary>
    private uint m_uiTotalClearCount;
    public byte  m_btIsClearLevel;
    public byte  m_btIsAllClear;
    public byte  m_btSelectedTeamIndex   = 99;
    public byte  m_btSelectedPitcherIndex = 99;
    public byte  m_btSelectedLevelIndex  = 99;

    public bool  m_bAgain;
    

    /// <summary>
    /// Only the two level arrays are created here. Every other method except Initialize needs the
    /// levels that Initialize creates.
    /// </summary>
    public FriendlyData()
    {
        m_FriendlyClearInfo = new FriendlyLevelClearInfo[8];
        m_FriendlyTeamInfo  = new FriendlyLevelTeamInfo[8];
    }

    /// <summary>
    /// The flag is set before the levels are built, so later calls return at once and keep the
    /// existing clear data.
    /// </summary>
    public void Initialize()
    {
        if( m_bInitialize == true )
        {
            return;
        }

        m_bInitialize = true;

        for( int i = 0; i < 8; ++i )
        {
            m_FriendlyClearInfo[i] = new FriendlyLevelClearInfo();
            m_FriendlyTeamInfo[i]  = new FriendlyLevelTeamInfo();
        }

        GenerateFriendlyMode();
    }

    /// <summary>
    /// 프렌들리전 데이터 생성.
    /// </summary>
    public void GenerateFriendlyMode()
    {
        // Every level's clear marks and team info are zeroed before the tables are read again.
        ResetFriendlyClearInfo();
        ResetFriendlyTeamInfo();

        BTeamGroupTBL teamGroupTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL) as BTeamGroupTBL;
        BTeamTBL teamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        
        BTeam Team = null;
        BTeamGroup TeamGroup = null;

        for( uint i = 0; i < 8; ++i )
        {
            // Group UIDs 1 to 8 fill level indices 0 to 7. A missing group stops generation, so
            // every later level keeps the zeros from the reset above.
            if( teamGroupTBL.FindFromTBL((int)i + 1, out TeamGroup) == false )
            {
                Debug.LogError("ERROR : FriendlyData::GenerateFriendlyMode() not find TeamGroup : " + (i + 1));
                return;
            }

            // Each group lists 10 teams, but FriendlyLevelTeamInfo keeps only 9 (indices 0..8), so
            // only the first 9 are read.
            for( int j = 0; j < 9; ++j )
            {
                if( teamTBL.FindFromTBL(TeamGroup.m_TeamUID[j], out Team) == false )
                {
                    Debug.LogError("ERROR : FriendlyData::GenerateFriendlyMode() not find Team : " + (KBO_TEAM)i);
                    continue;
                }
                
                // The loop index j, cast to KBO_TEAM, is the team's row. Starting pitchers 0 to 4
                // fill rotations 0 to 4.
                SetFriendlyTeamInfo(i, (KBO_TEAM)j, TeamGroup.m_TeamUID[j], 0, Team.m_StartingPitcher[0]);
                SetFriendlyTeamInfo(i, (KBO_TEAM)j, TeamGroup.m_TeamUID[j], 1, Team.m_StartingPitcher[1]);
                SetFriendlyTeamInfo(i, (KBO_TEAM)j, TeamGroup.m_TeamUID[j], 2, Team.m_StartingPitcher[2]);
                SetFriendlyTeamInfo(i, (KBO_TEAM)j, TeamGroup.m_TeamUID[j], 3, Team.m_StartingPitcher[3]);
                SetFriendlyTeamInfo(i, (KBO_TEAM)j, TeamGroup.m_TeamUID[j], 4, Team.m_StartingPitcher[4]);
            }
        }
    }

    /// <summary>
    /// uiLevel here is a 0-based array index, unlike the 1-based level used by GetFriendlyTeamUID.
    /// </summary>
    public void SetFriendlyClearInfo(uint uiLevel, KBO_TEAM eTeam, uint uiPitcherRot, byte btClear)
    {
        m_FriendlyClearInfo[uiLevel].SetClearInfo(eTeam, uiPitcherRot, btClear);
    }

    /// <summary>
    /// Marks all five rotations of one team as cleared with the value 1.
    /// </summary>
    public void SetFriendlyClearInfoAllClear(uint uiLevel, KBO_TEAM eTeam)
    {
        for( uint i = 0; i < 5; ++i )
        {
            m_FriendlyClearInfo[uiLevel].SetClearInfo(eTeam, i, 1);
        }
    }

    public byte GetFriendlyClearInfo(byte btLevel, KBO_TEAM eTeam, uint uiPitcherRot)
    {
        return m_FriendlyClearInfo[btLevel].GetClearInfo(eTeam, uiPitcherRot);
    }

    public void SetFriendlyTeamInfo(uint uiLevel, KBO_TEAM eTeam, uint uiTeamUID, uint uiPitcherRot, uint uiPitcherUID)
    {
        m_FriendlyTeamInfo[uiLevel].SetTeamInfo(eTeam, uiTeamUID, uiPitcherRot, uiPitcherUID);
    }

    public void ResetFriendlyClearInfo()
    {
        for( int i = 0; i < 8; ++i )
        {
            m_FriendlyClearInfo[i].InitClearInfo();
        }
    }

    public void ResetFriendlyTeamInfo()
    {
        for( int i = 0; i < 8; ++i )
        {
            m_FriendlyTeamInfo[i].InitTeamInfo();
        }
    }

    public void SetFriendlyTotalClearCount(uint uiTotalClearCount)
    {
        m_uiTotalClearCount = uiTotalClearCount;
    }

    /// <summary>
    /// Recounts all eight levels and stores the sum, at most 8 × 45 = 360. Passing false returns
    /// the stored value without recounting.
    /// </summary>
    public uint GetFriendlyTotalClearCount(bool bCalc = true)
    {
        if( bCalc == false )
        {
            return m_uiTotalClearCount;
        }

        m_uiTotalClearCount = 0;
        for( int i = 0; i < 8; ++i )
        {
            m_uiTotalClearCount += m_FriendlyClearInfo[i].GetTotalClearCount();
        }
        return m_uiTotalClearCount;
    }

    /// <summary>
    /// One team's clears summed over all eight levels, at most 40.
    /// </summary>
    public uint GetFriendlyTotalClearCount(KBO_TEAM eTeam)
    {
        uint uiTotalClearCount = 0;
        for( int i = 0; i < 8; ++i )
        {
            uiTotalClearCount += m_FriendlyClearInfo[i].GetTeamClearCount((byte)eTeam);
        }

        return uiTotalClearCount;
    }

    public uint GetFriendlyTotalClearCount(byte btLevel, KBO_TEAM eTeam)
    {
        return m_FriendlyClearInfo[btLevel].GetTeamClearCount((byte)eTeam);
    }

    public uint GetFriendlyTotalClearCount(byte btLevel)
    {
        return m_FriendlyClearInfo[btLevel].GetTotalClearCount();
    }

    /// <summary>
    /// The level is 1-based here. Values outside 1 to 8 return 0, and the rest read array index
    /// uiLevel - 1.
    /// </summary>
    public uint GetFriendlyTeamUID(uint uiLevel, KBO_TEAM eTeam)
    {
        if( uiLevel < 1u || 8u < uiLevel )
        {
            return 0;
        }
        return m_FriendlyTeamInfo[uiLevel - 1].GetTeamUID(eTeam);
    }

    public uint GetFriendlyTeamPitcherUID(uint uiLevel, KBO_TEAM eTeam, uint uiPitcherRot)
    {
        if( uiLevel < 1u || 8u < uiLevel )
        {
            return 0;
        }

        return m_FriendlyTeamInfo[uiLevel - 1].GetTeamPitcherUID(eTeam, uiPitcherRot);
    }

    /// <summary>
    /// Level 1 is always open. A higher level opens only when the team cleared all 5 rotations at
    /// array index uiLevel - 2, the level before it. For example, level 3 checks index 1.
    /// </summary>
    public bool IsPossibleLevel(uint uiLevel, KBO_TEAM eTeam)
    {
        if( uiLevel == 1 )
        {
            return true;
        }

        if( GetFriendlyTotalClearCount((byte)(uiLevel - 2), eTeam) == 5 )
        {
            return true;
        }
        return false;
    }
}
#endregion
