/*
 * Holds the state of one baseball match: mode, the two teams, lineups, score, ball count, runners,
 * per-team player lists and per-player records. It also feeds parts of this state into an
 * AISimulationManager. The constructor allocates the containers, and most two-slot arrays are
 * indexed by TEAM_TYPE. Initialize resets everything and calls the simulator's Init. BuildGame
 * then sets the mode and intervention gold, and BuildTeam runs once per side to fill the team
 * table row, lineup and player list. Server data arrives through BuildInning, BuildScore,
 * BuildBallCount, AddScore and AddPlayerRecordList, and _SetPlayerRecordList later copies the
 * stored records into the simulator's players.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/**
* @file GamePlayData.cs
* @brief 게임 세팅값
*/
public class GamePlayData {
    //--------------------------------------------------------//
    // Member variables
    //--------------------------------------------------------//
    private AISimulationManager m_AISimulator;
    /// <summary>
    /// Chooses where stamina and condition come from in BuildTeam and _SetPlayer, and which scene
    /// GetScenePlayType returns.
    /// </summary>
    private E_GAME_MODE m_eGameMode;
    private eGAME_PLAY_TYPE m_ePlayType;
    private eGAME_VIEW_TYPE m_eViewType;
    private GLOBAL_CONST_LEVEL m_eLevel;
    /// <summary>
    /// Set to true by the constructor; Initialize leaves it unchanged.
    /// </summary>
    private bool m_bTestMode;
    /// <summary>
    /// True when the user's side plays at home. BuildGame and Initialize set it false, and
    /// BuildTeam only ever sets it true, so it depends on every BuildTeam call made since.
    /// </summary>
    private bool m_bHome;
    private KBO_TEAM m_eUserTeam;
    private KBO_TEAM m_eAITeam;
    /// <summary>
    /// Holds the ground UID passed to BuildGame; it is a UID despite the field's name.
    /// </summary>
    private uint m_nGroundIndex;
    private int m_nInning;
    private INNING_TYPE m_eInningType;
    /// <summary>
    /// Number of interventions; BuildGame derives m_nInventionGold from it when it is positive.
    /// </summary>
    private int m_nInventionCount;
    private int m_nInventionGold;
    /// <summary>
    /// Two lineup UIDs indexed by TEAM_TYPE. myTeamUID and otherTeamUID choose a slot through
    /// m_bHome.
    /// </summary>
    private uint[] m_nLineUpUID;
    /// <summary>
    /// Starting pitcher per team as a 1-based rotation slot. The pitcher loops compare it with i +
    /// 1, so slot 1 selects the list's first entry.
    /// </summary>
    private uint[] m_nStartPitcherOrder;
    /// <summary>
    /// Team table rows per side. BuildTeam fills them, and Initialize clears them back to null.
    /// </summary>
    private BTeam[] m_tblTeam;
    private int[] m_nCurrBatterLineUp;
    private int[] m_nScore;
    /// <summary>
    /// Current pitcher slot per team. _GetAISimulatorPlayer compares its low byte with a player's
    /// slot index.
    /// </summary>
    private uint[] m_nCurrPitcherIndex;
    private uint[] m_nIssuePitcherUID;
    /// <summary>
    /// Runner arrays are sized by MATCH_DEFINE.MAX_RUNNER, one entry per runner slot.
    /// </summary>
    private uint[] m_nRunnerPlayerUID;
    private uint[] m_nRunnerPitcherUID;
    private uint[] m_nUniformUID;
    /// <summary>
    /// Ball, strike and out counts, indexed by BALLCOUNT_TYPE as in BuildBallCount.
    /// </summary>
    private int[] m_nBallCount;
    /// <summary>
    /// Bit flags: bit i set means buff type i is active. _SetBuff decodes them.
    /// </summary>
    private int m_nBuffValue;
    /// <summary>
    /// One player list per team, indexed by TEAM_TYPE. Lookups walk a list linearly and take the
    /// first match.
    /// </summary>
    private List<S_PlayerData>[] m_listPlayer;
    private List<S_ScoreData> m_listScore;
    private List<SimulPlayerInfo> m_listHoldPitcherList;
    /// <summary>
    /// Records for both teams, told apart by eTeamType and card UID, so one list serves both sides.
    /// </summary>
    private List<S_PlayerRecordData> m_listPlayerRecord;
    private bool m_bContinue;
    private ChallengeManager m_ChallengeMGR;
    /// <summary>
    /// Three entries, one per runner order slot.
    /// </summary>
    private int[] m_nRunnerOrder;
    public PromotionRecordManager m_PromotionRecordMgr;

/**
 @name GamePlayData
 @brief 생성자
 @param void
 @return void
*/
    public GamePlayData(){
        // None of these fields has an initializer, so on construction every null check below
        // passes and allocates.
        m_bTestMode = true;
        
        if( m_AISimulator == null)
        {
	        m_AISimulator = new AISimulationManager();
        }
        
        if( m_nCurrBatterLineUp == null)
        {
	        m_nCurrBatterLineUp = new int[2];
        }
				
        if( m_nCurrPitcherIndex == null)
        {
	        m_nCurrPitcherIndex = new uint[2];
        }
        
        if( m_nScore == null)
        {
	        m_nScore = new int[2];
        }
        
        if( m_listScore == null)
        {
            m_listScore = new List<S_ScoreData>();
        }
        
        if( m_listPlayer == null)
        {
            // Each team needs its own list object; without these two lines, indexing m_listPlayer
            // would yield null.
            m_listPlayer = new List<S_PlayerData>[2];
            m_listPlayer[0] = new List<S_PlayerData>();
            m_listPlayer[1] = new List<S_PlayerData>();
        }
        
        if( m_listPlayerRecord == null)
        {
            m_listPlayerRecord = new List<S_PlayerRecordData>();
        }
        
        if( m_nRunnerPlayerUID == null)
        {
	        m_nRunnerPlayerUID = new uint[(int)MATCH_DEFINE.MAX_RUNNER];
        }
        
        if( m_nRunnerPitcherUID == null)
        {
	        m_nRunnerPitcherUID = new uint[(int)MATCH_DEFINE.MAX_RUNNER];
        }
        
        if( m_nBallCount == null)
        {
	        // Sized by MATCH_DEFINE.BALL_COUNT_MAX, so every BALLCOUNT_TYPE index used in
	        // BuildBallCount must stay below that size.
	        m_nBallCount = new int[(int)MATCH_DEFINE.BALL_COUNT_MAX];
        }
        
        if( m_nIssuePitcherUID == null)
        {
	        m_nIssuePitcherUID = new uint[2];
        }
        
        if( m_tblTeam == null)
        {
	        m_tblTeam = new BTeam[2];
        }
        
        if( m_listHoldPitcherList == null)
        {
	        m_listHoldPitcherList = new List<SimulPlayerInfo>();
        }
        
        if( m_nUniformUID == null)
        {
	        m_nUniformUID = new uint[2];
        }
        
        if( m_nStartPitcherOrder == null)
        {
	        m_nStartPitcherOrder = new uint[2];
        }
        
        if( m_ChallengeMGR == null)
        {
	        m_ChallengeMGR = new ChallengeManager();
        }

        if (m_PromotionRecordMgr == null)
        {
            m_PromotionRecordMgr = new PromotionRecordManager();
        }

        if( m_nRunnerOrder == null)
        {
			m_nRunnerOrder = new int[3];
		}

        if( m_nLineUpUID == null)
        {
            m_nLineUpUID = new uint[2];
        }
    }

    /// <summary>
    /// Finalizer, run by the garbage collector. The lists it empties are the same objects handed
    /// out by listScore and listPlayer, so any caller still holding them sees them emptied.
    /// </summary>
    ~GamePlayData() {
        m_AISimulator = null;
        m_nCurrBatterLineUp = null;
        m_nCurrPitcherIndex = null;
        m_nScore = null;
        m_listScore.Clear();
        m_listScore = null;
        m_listPlayer[0].Clear();
        m_listPlayer[0] = null;
        m_listPlayer[1].Clear();
        m_listPlayer[1] = null;
	}

    //--------------------------------------------------------//
    // Properties functions
    //--------------------------------------------------------//
    /**
     * @name AIsimulator
     * @brief AIsimulator 프로퍼티
     * @param void
     * @return AISimulationManager
     */
    public AISimulationManager AIsimulator
    {
        get { return m_AISimulator; }
    }

    public ChallengeManager challengeMgr
    {
        get {return m_ChallengeMGR;}
    }

    public GLOBAL_CONST_LEVEL level
    {
	    get {return m_eLevel;}
	    set {m_eLevel = value;}
    }
    
    /// <summary>
    /// Returns the live array rather than a copy. otherTeamUID writes through it, and Initialize
    /// and BuildTeam change what callers see.
    /// </summary>
    public uint[] lineupUID
    {
		get {return m_nLineUpUID;}
	}
	
	public bool IsContinue
	{
	    get { return m_bContinue; }
	    set { m_bContinue = value; }
	}

    public bool testmode
    {
        get { return m_bTestMode; }
        set { m_bTestMode = value; }
    }

    public E_GAME_MODE mode
    {
        get { return m_eGameMode; }
        set { m_eGameMode = value; }
    }

    public eGAME_PLAY_TYPE playType
	{
	    get { return m_ePlayType; }
        set { m_ePlayType = value; }
    }

    public eGAME_VIEW_TYPE viewType
	{
	    get { return m_eViewType; }
        set { m_eViewType = value; }
    }
    public uint[] startPitcher
    {
	    get {return m_nStartPitcherOrder;}
	    set {m_nStartPitcherOrder = value;}
    }
    
    public int inning
    {
        get { return m_nInning; }
        set { m_nInning = value; }
    }
    
    public INNING_TYPE inningType
    {
        get { return m_eInningType; }
        set { m_eInningType = value; }
    }

    public int inventionCount
    {
        get { return m_nInventionCount; }
        set { m_nInventionCount = value; }
    }

    public int inventionGold
    {
        get { return m_nInventionGold; }
        set { m_nInventionGold = value; }
    }

    public uint[] uniform
    {
        get { return m_nUniformUID; }
        set { m_nUniformUID = value; }
    }

    /// <summary>
    /// The getter returns the live array that BuildScore and AddScore modify. The setter replaces
    /// it entirely.
    /// </summary>
    public int[] score
    {
        get { return m_nScore; }
        set { m_nScore = value; }
    }

    public int[] currBatter
    {
        get { return m_nCurrBatterLineUp; }
        set { m_nCurrBatterLineUp = value; }
    }

    public uint[] currPitcher
    {
        get { return m_nCurrPitcherIndex; }
        set { m_nCurrPitcherIndex = value; }
    }

    public BTeam[] teamTbl
    {
        get { return m_tblTeam; }
        set { m_tblTeam = value; }
    }

    public uint[] issuePitchUID
    {
        get { return m_nIssuePitcherUID; }
        set { m_nIssuePitcherUID = value; }
    }
    
    public uint groundIndex {
	    get {return m_nGroundIndex;}
	    set {m_nGroundIndex = value;}
    }

    public bool IsMyHome
    {
        get { return m_bHome; }
        set { m_bHome = value; }
    }
    
    public KBO_TEAM UserTeam
    {
        get { return m_eUserTeam; }
        set { m_eUserTeam = value; }
    }

    public KBO_TEAM aiTeam
    {
        get { return m_eAITeam; }
        set { m_eAITeam = value; }
    }
    public List<S_ScoreData> listScore
    {
        get { return m_listScore; }
        set { m_listScore = value; }
    }
    
    /// <summary>
    /// No setter, so the two-list array made in the constructor stays for the object's lifetime;
    /// only its contents change.
    /// </summary>
    public List<S_PlayerData>[] listPlayer
    {
        get { return m_listPlayer; }
    }
    public List<S_PlayerRecordData> listPlayerRecord
    {
        get { return m_listPlayerRecord; }
        set { m_listPlayerRecord = value; }
    }

    public uint[] runnerPlayerUID
    {
        get { return m_nRunnerPlayerUID; }
        set { m_nRunnerPlayerUID = value; }
    }

    public uint[] runnerPitcherUID
    {
        get { return m_nRunnerPitcherUID; }
        set { m_nRunnerPitcherUID = value; }
    }

    public int[] ballCount
    {
        get { return m_nBallCount; }
        set { m_nBallCount = value; }
    }

	public int[] runnerOrder
	{
		get { return m_nRunnerOrder; }
		set { m_nRunnerOrder = value; }
	}

    public int buffValue
    {
	    get { return m_nBuffValue; }
	    set { m_nBuffValue = value; }
    }
    
    public List<SimulPlayerInfo> listHoldPitcher
    {
        get { return m_listHoldPitcherList; }
        set { m_listHoldPitcherList = value; }
    }
    
    public uint myTeamUID {
	    // Picks the lineup slot by m_bHome. For example, with m_bHome true it returns
	    // lineupUID[eTT_HOME]; with m_bHome false it returns the visitor slot.
	    get { return m_bHome ? lineupUID[(int)TEAM_TYPE.eTT_HOME] : lineupUID[(int)TEAM_TYPE.eTT_VISITOR];}
    }


    public uint otherTeamUID {
	    get { return m_bHome ? lineupUID[(int)TEAM_TYPE.eTT_VISITOR] : lineupUID[(int)TEAM_TYPE.eTT_HOME];}
	    // Writes into the slot opposite the one myTeamUID reads, so the user's own slot is never
	    // touched here.
	    set { if(m_bHome) lineupUID[(int)TEAM_TYPE.eTT_VISITOR]=value; else lineupUID[(int)TEAM_TYPE.eTT_HOME]=value; }
    }
    
    /// <summary>
    /// Backed by m_szEnemyTeamName, which starts as an empty string; Initialize does not reset it.
    /// </summary>
    public string EnemyTeamName
    {
	    get { return m_szEnemyTeamName;}
	    set {m_szEnemyTeamName = value;}
    }

    //--------------------------------------------------------//
    // Game functions
    //--------------------------------------------------------//
    private string m_szEnemyTeamName = string.Empty;
    /**
     * @name Initialize
     * @brief Game Play Data 초기화
     * @param void
     * @return void
    */
    public void Initialize()
    {
	    // Resets the simulator first, so that later BuildGame and BuildTeam calls write into
	    // freshly initialised simulator teams.
	    AIsimulator.Init();

        m_bContinue     = false;
        m_nInning       = 1;
        m_eInningType   = INNING_TYPE.eIT_TOP;
	    m_nInventionCount   = 0;
	    m_nBuffValue = 0;
	    m_nGroundIndex = 0;
	    m_nInventionGold = 0;

	    m_nInventionCount = 0;
	    m_nBuffValue = 0;
	    // Play type and view type go back to fixed defaults, and BuildGame overwrites the play
	    // type.
	    m_ePlayType = eGAME_PLAY_TYPE.eGPT_ALL;
	    m_eViewType = eGAME_VIEW_TYPE.eGVT_MAX;
	    
	    // Default team pair and away side. BuildTeam sets m_bHome again when a match is set up.
	    m_eUserTeam = KBO_TEAM.eKT_LOTTE;
	    m_eAITeam   = KBO_TEAM.eKT_LG;
	    m_bHome = false;
        m_bContinue = false;

        // Clearing m_tblTeam sets both BTeam entries to null, so teamTbl must not be read until
        // BuildTeam has filled the matching side.
        Array.Clear(m_nLineUpUID,            0, m_nLineUpUID.Length);
        Array.Clear(m_nStartPitcherOrder,    0, m_nStartPitcherOrder.Length);
        Array.Clear(m_tblTeam,               0, m_tblTeam.Length);
        Array.Clear(m_nCurrBatterLineUp,     0, m_nCurrBatterLineUp.Length);
        Array.Clear(m_nScore,                0, m_nScore.Length);
        Array.Clear(m_nCurrPitcherIndex,     0, m_nCurrPitcherIndex.Length);
        Array.Clear(m_nIssuePitcherUID,      0, m_nIssuePitcherUID.Length);
        Array.Clear(m_nRunnerPlayerUID,      0, m_nRunnerPlayerUID.Length);
        Array.Clear(m_nUniformUID,           0, m_nUniformUID.Length);
        Array.Clear(m_nBallCount,            0, m_nBallCount.Length);
		Array.Clear(m_nRunnerOrder,          0, m_nRunnerOrder.Length);
        
        // Both starting pitchers default to rotation slot 1, the first pitcher in each list. This
        // line must follow the Array.Clear above, which would otherwise zero it.
        m_nStartPitcherOrder[(int)TEAM_TYPE.eTT_HOME]
	    =m_nStartPitcherOrder[(int)TEAM_TYPE.eTT_VISITOR] = 1;

        // Empties the lists in place rather than replacing them, so references obtained earlier
        // through the properties stay valid.
        m_listScore.Clear();
        m_listPlayer[(int)TEAM_TYPE.eTT_VISITOR].Clear();
        m_listPlayer[(int)TEAM_TYPE.eTT_HOME].Clear();
        m_listPlayerRecord.Clear();
        m_listHoldPitcherList.Clear();
        m_PromotionRecordMgr.Reset();
    }

    /**
     * @name BuildGame
     * @brief Game 을 만들 시 사용하기 위한 변수 세팅
     * @param E_GAME_MODE eMode        [in] : 게임 모드
        * @param eGAME_PLAY_TYPE ePlayType     [in] : 플레이 타입
        * @param int nInventionCount      [in] : 개입 수
        * @param uint nGroundUID          [in] : 구장 UID
     * @return void
     */
    public void BuildGame( E_GAME_MODE eMode , eGAME_PLAY_TYPE ePlayType , int nInventionCount , uint nGroundUID )
    {
        // Resets the home flag before the per-team BuildTeam calls, which can only set it back to
        // true.
        m_bHome = false;
	    m_eGameMode = eMode;
	    
	    m_ePlayType			    = ePlayType;
	    m_nInventionCount		= nInventionCount;
        m_nGroundIndex          = nGroundUID;
	    
	    // The simulator receives the same ground and play type, so it agrees with this object.
	    m_AISimulator.m_Ground = nGroundUID;
	    m_AISimulator.m_Type = ePlayType;

		//개입 금액 세팅 (개, 개입 수 만큼 + 배수)
		if( 0 < m_nInventionCount )
		{
	        // Gold is computed only for a positive count. With zero or fewer interventions,
	        // m_nInventionGold keeps its previous value, which Initialize sets to 0.
	        BGameCommonTBL tblCommon = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		    int nMulti = (int)tblCommon.GetGameCommonData( GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_INCREASE_GOLD );
		    int nGold = (int)tblCommon.GetGameCommonData( GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_SECOND_GOLD );
		    // The base gold is multiplied once per intervention. For example, with base 100,
		    // multiplier 2 and count 3: 100 becomes 200, then 400, then 800. In the default
		    // unchecked context, a product past int.MaxValue wraps around.
		    for( int i = 0 ; i < m_nInventionCount ; ++i )
		    {
			    nGold = nGold * nMulti;
		    }

		    m_nInventionGold = nGold;
	    }
    }

    /// <summary>
    /// Fills one side. It records the lineup, pitcher rotation, batter order and uniform, mirrors
    /// them into the simulator team, then rebuilds that team's player list. The source is the
    /// user's equipped cards when this is the local user's own team outside Promotion mode, the
    /// network opponent's cards when bNetworkOther is set, and the team table otherwise.
    /// </summary>
    public void BuildTeam(TEAM_TYPE eTeam, bool bMyTeam, uint nLineupUID, bool bSetRecord, uint nPitcherRot, int nCurrBatterOrder, uint nUniformUID, bool bNetworkOther = false)
    {
        // Both conditions mean the user's side is home: the user team built as home, or the
        // opponent built as visitor.
        if ((eTeam == TEAM_TYPE.eTT_HOME && bMyTeam) || (eTeam == TEAM_TYPE.eTT_VISITOR && bMyTeam == false))
            m_bHome = true;

        BTeamTBL tblTeam = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        // The out argument writes straight into the m_tblTeam element for this side, because
        // teamTbl returns the live array.
        tblTeam.FindFromTBL(nLineupUID, out teamTbl[(int)eTeam]);

        m_nLineUpUID[(int)eTeam] = nLineupUID;
        m_nStartPitcherOrder[(int)eTeam] = nPitcherRot;
        m_nCurrBatterLineUp[(int)eTeam] = nCurrBatterOrder;
        m_nUniformUID[(int)eTeam] = nUniformUID;

        // A zero uniform UID falls back to the table's home uniform only when both m_bHome and
        // bMyTeam hold. Every other combination, including any opponent call, takes the away
        // uniform.
        if (m_nUniformUID[(int)eTeam] == 0) m_nUniformUID[(int)eTeam] = (m_bHome && bMyTeam) ? m_tblTeam[(int)eTeam].m_HomeUniform : m_tblTeam[(int)eTeam].m_AwayUniform;

        // The simulator team is keyed by the same TEAM_TYPE index. It gets the lineup UID,
        // ownership flag, record-link flag, side and starting pitcher slot.
        m_AISimulator.m_Team[(int)eTeam].m_UID = nLineupUID;

        m_AISimulator.m_Team[(int)eTeam].m_bMyTeam = bMyTeam;
        m_AISimulator.m_Team[(int)eTeam].m_bLinkPlayerRecord = bSetRecord;

        m_AISimulator.m_Team[(int)eTeam].m_teamType = eTeam;
        m_AISimulator.m_Team[(int)eTeam].m_StartPitcher = m_nStartPitcherOrder[(int)eTeam];

        // Clearing first means that calling BuildTeam again for the same side replaces its players
        // instead of appending duplicates.
        m_listPlayer[(int)eTeam].Clear();

        // Compares the team part of this lineup with the team stored in the local user's personal
        // info. Only when they match are the user's equipped cards used.
        bool bLocalTeam = (Utility.GetTeamUID(nLineupUID) == Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID));
        
        if (bMyTeam && bLocalTeam && mode != E_GAME_MODE.Promotion)
        {
            // Defaults of 150 stamina and condition 4 apply in every mode except Season, which
            // reads both from the card.
            float fstmGage = 150f;
            int nCondition = 4;

            //타자 로컬 라인업 .. 
            PlayerCard[] localBatterList;
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out localBatterList);

            for (int i = 0; i < localBatterList.Length; ++i)
            {
                // The first nine equipped batters keep their card's defensive position. Every
                // later one is entered as a substitute batter.
                bool bBatter = (i < 9) ? true : false; ;
                PlayerCard card = localBatterList[i];

                fstmGage = 150f;
                nCondition = 4;

				switch (m_eGameMode)
				{
				case E_GAME_MODE.Season:
					fstmGage = card.GetCurrentStamina();
					nCondition = (int)card.GetCondition();
					break;
				case E_GAME_MODE.Challenge:
					break;
				}
				
				// One skill ID per batter skill slot, taken from the card's equipped skills in
				// slot order.
				int[] nSkillList = new int[(int)BATTER_SKILL_SLOT.BATTER_SKILL_SLOT_MAX];
				for( int j = 0; j < (int)BATTER_SKILL_SLOT.BATTER_SKILL_SLOT_MAX; j++ )
				{
					int nSkillId = card.GetSkillManager().GetEquipSkill(j).SkillID;
					nSkillList[j] = nSkillId;
				}
				
                AddPlayerList(eTeam, card.GetUniqueID(), (uint)card.GetPlayerID(), (uint)card.GetCardID(), (byte)card.GetBattingOrder(),
                    (bBatter)? card.GetDefensePosition() : (int)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER, 0, fstmGage,
                    nCondition,
                    nSkillList);
            }

            //투수 로컬 로테이션..
            PlayerCard[] localPitcherList;
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out localPitcherList);

            for (int i = 0; i < localPitcherList.Length; ++i )
            {
                fstmGage = 150f;
                nCondition = 4;

                // The first five pitchers form the rotation. Only the one whose 1-based slot
                // equals nPitcherRot is added as pitcher. For example, nPitcherRot 3 keeps index
                // 2, skips indexes 0, 1, 3 and 4, and adds every index from 5 onward as a
                // substitute pitcher.
                bool bPitcher = (i < 5) ? true : false;

                if (bPitcher == true && nPitcherRot != (i + 1))
                    continue;

                PlayerCard card = localPitcherList[i];

                switch(m_eGameMode)
                {
                    case E_GAME_MODE.Season:
                    fstmGage = card.GetCurrentStamina();
                    nCondition = (int)card.GetCondition();
                    break;

                    case E_GAME_MODE.Challenge:
                    // In Challenge mode only the starting pitcher gets the challenge stamina
                    // setting, mine or AI depending on bMyTeam; all other pitchers keep 150.
                    if( bPitcher == true && nPitcherRot == (i+1))
                    {
                        fstmGage = (bMyTeam) ? challengeMgr.setting.fMyStamina : challengeMgr.setting.fAIStamina;
                    }
                    break;
                }
                
				int[] nSkillList = new int[(int)PITCHER_SKILL_SLOT.PITCHER_SKILL_SLOT_MAX];
				for( int j = 0; j < (int)PITCHER_SKILL_SLOT.PITCHER_SKILL_SLOT_MAX; j++ )
				{
					int nSkillId = card.GetSkillManager().GetEquipSkill(j).SkillID;
					nSkillList[j] = nSkillId;
				}
				
                AddPlayerList(eTeam, card.GetUniqueID(), (uint)card.GetPlayerID(), (uint)card.GetCardID(), (byte)localPitcherList[i].GetBattingOrder(),
                    (bPitcher)? (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER : (int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER, 0, fstmGage, nCondition,
                    nSkillList);
            }

            // Returns early so the table-based and network branches below never run for the local
            // user's own team.
            return;
        }
        else if ( !bNetworkOther )
        {
            // Builds the team from the table in four passes: nine starting batters with their
            // table positions, then five rotation pitchers, of whom _SetPlayer keeps only
            // m_nStartPitcherOrder's slot (set at the top of this method), then six substitute
            // batters, then six substitute pitchers.
            _SetPlayer(
                eTeam,
                m_tblTeam[(int)eTeam].m_StartingBatterLineUp,
                m_tblTeam[(int)eTeam].m_BatterPosition,
                9,
                BPLAYER_DEF_POSITION.None,
                bMyTeam);

            _SetPlayer(
                eTeam,
                m_tblTeam[(int)eTeam].m_StartingPitcher,
                null,
                5,
                BPLAYER_DEF_POSITION.eBPDP_PITCHER,
                bMyTeam);

            _SetPlayer(
                eTeam,
                m_tblTeam[(int)eTeam].m_SubBatter,
                null,
                6,
                BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER,
                bMyTeam);

            _SetPlayer(
                eTeam,
                m_tblTeam[(int)eTeam].m_SubPitcher,
                null,
                6,
                BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER,
                bMyTeam);
        }
        else
        {
            // An opponent whose cards came over the network is built from its card manager, with
            // random stamina.
            _SetPlayerNetworkOtherTeam(
                eTeam,
                nPitcherRot);
        }
    }

    /**
     * @name BuildInning
     * @brief 게임플레이 데이터 세팅
     * @param int nInning        [in] : 진행중이이닝 수
        * @param int nTBType        [in] : 초, 말 구분
     * @return void
     */
    public void BuildInning( int nInning , INNING_TYPE eType )
    {
	    m_nInning				= nInning;
	    m_eInningType			= eType;
    }

    /**
     * @name BuildScore
     * @brief 게임플레이 데이터 세팅
     * @param int nAwayScore    [in] : 어웨이 팀 점수
        * @param int nHomeScore    [in] : 홈 팀 점수
     * @return void
     */
    public void BuildScore( int nAwayScore , int nHomeScore )
    {
        // The parameters come away-first but are written by TEAM_TYPE index, so argument order
        // does not follow array order.
        m_nScore[(int)TEAM_TYPE.eTT_HOME] = nHomeScore;
	    m_nScore[(int)TEAM_TYPE.eTT_VISITOR] = nAwayScore;
    }

    /**
     * @name BuildBallCount
     * @brief 게임플레이 데이터 세팅
     * @param int nBall     [in] : 볼 카운트
        * @param int nStrike   [in] : 스트라이크 카운트
        * @param int nOut      [in] : 아웃 카운트
     * @return void
     */
    public void BuildBallCount( int nBall , int nStrike , int nOut)
    {
        // Writes into the live ballCount array, indexed by BALLCOUNT_TYPE.
        ballCount[(int)BALLCOUNT_TYPE.eBT_BALL] = nBall;
        ballCount[(int)BALLCOUNT_TYPE.eBT_STRIKE] = nStrike;
        ballCount[(int)BALLCOUNT_TYPE.eBT_OUT] = nOut;
    }
    
    /**
     * @name FindPlayerData
     * @brief S_PlayerData 찾기 NetworkSceneControl.cs 사용
     * @param TEAM_TYPE eTeam           [in] : 팀 종류
        * @param uint nCardUID             [in] : 카드 uid
        * @param S_PlayerData stData       [out] : 플레이어 데이터 구조체
     * @return bool
     */
	public bool FindPlayerData( TEAM_TYPE eTeam , uint nCardUID , out S_PlayerData stData )
	{
		// Linear search that returns the first entry with a matching card UID. When none matches,
		// the out value is a newly constructed S_PlayerData and the result is false.
		foreach(S_PlayerData tdata in listPlayer[(int)eTeam])
		{
			if( tdata.nPlayerCardUID == nCardUID )
			{
				stData = tdata;
				return true;
			}
		}
		
		stData = new S_PlayerData();
		return false;
	}
	
    //--------------------------------------------------------//
    // Network사용  
    // Game Server에서 서버데이터 세팅
    //--------------------------------------------------------//
    /**
     * @name AddScore
     * @brief 이닝의 점수 쌓기 ANS_LEAGUE_ONGAME_DATA(PacketProcess_Lib.cs 에서 사용 : 
     * @param byte btInningType     [in] : 초, 말 구분
        * @param byte btInningNumber   [in] : 현재 이닝의 숫자
        * @param int nScore            [in] : 추가점수
     * @return bool
     */
    public void AddScore( byte btInningType ,  byte btInningNumber , int nScore )
    {
        S_ScoreData newScore = new S_ScoreData();
        
        newScore.btInningType   = btInningType;
        newScore.btInningNumber = btInningNumber;
        newScore.nInningScore   = nScore;

        // The inning type doubles as the team index into m_nScore, so it must be below eTT_MAX,
        // and the inning number must be below INNING_MAX. Out-of-range input is logged and neither
        // the total nor the list changes.
        if( (int)MATCH_DEFINE.INNING_MAX <= btInningNumber || (int)TEAM_TYPE.eTT_MAX <= btInningType )
        {
	        Debug.LogError("ERROR : _ANS_LEAGUE_ONGAME_DATA() Value is out of range : " + btInningNumber + " " + newScore.btInningType);
	        return ;
        }

        // Adds to the running total rather than replacing it. For example, entries of 2 and then 1
        // for the same inning type leave that total 3 higher.
        m_nScore[btInningType] += nScore;
        m_listScore.Add( newScore );
    }
    
    /**
     * @name SwapPitcher
     * @brief 현재 투수와 교체 투수의 위치와 슬롯을 맞바꾼다
     * @param TEAM_TYPE eTeam               [in] : 팀 종류
        * @param int nPitcherSubSlotIndex      [in] : 교체 투수 슬롯 번호
     * @return bool
     */
    public bool SwapPitcher( TEAM_TYPE eTeam , int nPitcherSubSlotIndex )
    {
	    S_PlayerData tData;
	    S_PlayerData tDateSwap;
		
	    // Needs both the current pitcher and the substitute pitcher in the given slot. If either
	    // is missing nothing changes, and the method still returns true.
	    if(
        FindPlayerPosition( eTeam , BPLAYER_DEF_POSITION.eBPDP_PITCHER , out tData )
        && FindPlayerPositionAndSlot( eTeam , BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER , nPitcherSubSlotIndex , out tDateSwap ))
	    {
		    int nTempPos		= tData.nCurrentPosition;
		    int nTempPosSwap	= tDateSwap.nCurrentPosition;
		    int nTempSlotIndex      = tData.btSlotIndex;
		    int nTempSlotIndexSwap  = tDateSwap.btSlotIndex;
		    //swap
		    tData.nCurrentPosition		= nTempPosSwap;
		    tDateSwap.nCurrentPosition	= nTempPos;
		    tData.btSlotIndex           =(byte) nTempSlotIndexSwap;
		    tDateSwap.btSlotIndex       =(byte) nTempSlotIndex;
		    tData.btCurrentOrder        = (byte) nTempSlotIndex; // 투수는 슬롯 번호 하고 순서가 같다. / 배터 때문에 늘려놓자.
		    tDateSwap.btCurrentOrder    = (byte) nTempSlotIndexSwap;
		    
		    //Swap Condition
		    tDateSwap.fStamina = tData.fStamina;
		    
		    // The outgoing pitcher's entry is removed from the team list after the swap.
		    m_listPlayer[(int)eTeam].Remove( tData );
	    }

	    return true;
    }
    
    /**
     * @name FindPlayerPosition
     * @brief S_PlayerData 찾기
     * @param TEAM_TYPE eTeam           [in] : 팀 종류
        * @param BPLAYER_DEF_POSITION ePos [in] : 찾을 선수의 위치 종류
        * @param S_PlayerData stData       [out] : 플레이어 데이터 구조체
     * @return bool
     */
    private bool FindPlayerPosition( TEAM_TYPE eTeam , BPLAYER_DEF_POSITION ePos , out S_PlayerData stData )
    {
        // Matches on nCurrentPosition, the position that swaps change, not on the original
        // nPosition.
        foreach(S_PlayerData tdata in listPlayer[(int)eTeam])
        {
		    if( tdata.nCurrentPosition == (int)ePos )
		    {
			    stData = tdata;
			    return true;
		    }
	    }
	    
	    stData = new S_PlayerData();
	    return false;
    }
    
    /**
     * @name FindPlayerPositionAndSlot
     * @brief S_PlayerData 찾기
     * @param TEAM_TYPE eTeam           [in] : 팀 종류
        * @param BPLAYER_DEF_POSITION ePos [in] : 찾을 선수의 위치 종류
        * @param int nSlot                 [in] : 슬롯 번호
        * @param S_PlayerData stData       [out] : 플레이어 데이터 구조체
     * @return bool
     */
    private bool FindPlayerPositionAndSlot( TEAM_TYPE eTeam , BPLAYER_DEF_POSITION ePos , int nSlot , out S_PlayerData stData )
    {
        // Both the current position and the slot index must match. The first matching entry wins.
        foreach(S_PlayerData tdata in listPlayer[(int)eTeam])
        {
	        if( tdata.nCurrentPosition == (int)ePos && tdata.btSlotIndex == nSlot )
	        {
		        stData = tdata;
		        return true;
	        }
        }

	    stData = new S_PlayerData();
	    return false;
    }
    
    /**
     * @name AddPlayerList
     * @brief list에 목록 추가
     * @param TEAM_TYPE eTeam           [in] : 팀 종류
        * @param uint nUserCardID          [in] : 
        * @param uint nPlayerUID           [in] : 
        * @param uint nPlayerCardUID       [in] : 
        * @param byte btSlotIndex          [in] : 
        * @param int nPosition             [in] : 
        * @param byte btStatus             [in] : 
        * @param float fStamina            [in] : 
        * @param int nCondition            [in] : 
     * @return S_PlayerData             [out] : 
     */
    public S_PlayerData AddPlayerList( 
	    TEAM_TYPE eTeam ,
	    uint nUserCardID	,
	    uint nPlayerUID 	,
	    uint nPlayerCardUID ,
	    byte btSlotIndex	,
	    int nPosition		,
	    byte btStatus		,
	    float fStamina		,
	    int nCondition
	    ,int[] nSkillID = null		)
    {
	    // Builds one player entry, appends it to the given team's list, and returns it. nPosition
	    // sets both the original and the current position.
	    S_PlayerData tData = new S_PlayerData();

	    tData.nUserCardUID      	= nUserCardID		;
	    tData.nPlayerUID       	= nPlayerUID 		;
	    tData.nPlayerCardUID    	= nPlayerCardUID 	;
	    tData.btSlotIndex      	= btSlotIndex	;
	    tData.nPosition      	= nPosition		;
	    tData.nCurrentPosition  	= nPosition	;
	    tData.btStatus      	= btStatus		;
	    tData.fStamina      	= fStamina		;
	    tData.nCondition      	= nCondition		;

		// The my-team flag comes only from a nonzero user card UID. _SetPlayer always passes 0, so
		// table-built players get false even on the user's side.
		tData.bMyTeam = ( 0 < tData.nUserCardUID ) ? true : false;

        // Any position below eBPDP_STAR_MAX counts as a starting member; substitute positions are
        // expected to sit at or above it.
        tData.bStartingMember = ( tData.nPosition < (int)BPLAYER_DEF_POSITION.eBPDP_STAR_MAX ) ? true : false;
		// Without a skill list the player gets four -1 entries. This happens for _SetPlayer and
		// for the network opponent, which pass none.
		tData.nSkillID = ( nSkillID != null ) ? nSkillID : new int[4] { -1,-1,-1,-1 };
        m_listPlayer[(int)eTeam].Add( tData );

	    return tData;
    }
    
	/**
	* @name AddPlayerRecordList
	* @brief list에 선수의 Record 추가
	* @param TEAM_TYPE eTeam           [in] : 팀 타입
    * @param uint nPlayerCardUID       [in] : 카드 UID
    * @param byte btRecordType         [in] : 레코드 타입 e.g. BP_TEMP_RECORD_T.eBTR_HIT
    * @param int nRecordValue          [in] : 레코드 값
	* @return void
	*/
    public void AddPlayerRecordList( TEAM_TYPE eTeamtype , uint nPlayerCardUID , byte btRecordType , int nRecordValue )
    {
	    //찾고
	    S_PlayerRecordData pData = null;
	    // Updates the record for this team and card when one exists, otherwise creates one. A
	    // stored value replaces the old one rather than adding to it.
	    if( FindRecord( eTeamtype , nPlayerCardUID , out pData ) )
	    {
		    // Types at or above eBTR_MAX would overflow m_Record. Only the special hold-condition
		    // type is kept, in its own field; any other such type is ignored.
		    if( btRecordType >= (byte)BP_TEMP_RECORD_T.eBTR_MAX )
		    {
			    if( btRecordType == (byte)BP_TEMP_RECORD_T.eBTR_SPECIAL_HOLDCONDITION )
			    {
				    pData.nHoldConditionOut = nRecordValue;
			    }

			    return ;
		    }

		    pData.m_Record[btRecordType] = nRecordValue;
	    }
	    else
	    {
		    pData = new S_PlayerRecordData();

		    pData.eTeamType			= eTeamtype;
		    pData.nPlayerCardUID	= nPlayerCardUID;

		    // For a new record with an out-of-range type, the record is added only for the
		    // hold-condition type; for any other type it is dropped.
		    if( btRecordType >= (byte)BP_TEMP_RECORD_T.eBTR_MAX )
		    {
			    if( btRecordType == (byte)BP_TEMP_RECORD_T.eBTR_SPECIAL_HOLDCONDITION )
			    {
				    pData.nHoldConditionOut = nRecordValue;
				    m_listPlayerRecord.Add( pData );
			    }

			    return ;
		    }

		    pData.m_Record[btRecordType] = nRecordValue;
		    m_listPlayerRecord.Add( pData );
	    }
    }
    
    /**
     * @name FindRecord
     * @brief 레코드 목록 리스트에서 레코드 찾기
     * @param TEAM_TYPE eTeamtype           [in] : 팀 종류
        * @param uint nPlayerCardUID           [in] : 선수 카드 UID
        * @param S_PlayerRecordData pData      [out] : 레코드 데이터 구조체
     * @return bool
     */
	private bool FindRecord( TEAM_TYPE eTeamtype , uint nPlayerCardUID , out S_PlayerRecordData pData )
	{
		// Linear search on team and card UID. On a miss it gives null and false, and
		// AddPlayerRecordList then creates the record.
		for( int i = 0 ; i < m_listPlayerRecord.Count ; ++i )
		{
			if( m_listPlayerRecord[i].eTeamType == eTeamtype && m_listPlayerRecord[i].nPlayerCardUID == nPlayerCardUID )
			{
				pData = m_listPlayerRecord[i];
				return true;
			}
		}
		
		pData = null;
		return false;
	}

	public PLAY_SCENE_TYPE GetScenePlayType()
	{
		// In Challenge mode the user bats only when at home and the challenge is not set to start
		// at the top; every other case pitches. Other modes bat at home and pitch away.
		switch (m_eGameMode)
		{
			case E_GAME_MODE.Challenge:
				if( IsMyHome == true )
				{
					if( challengeMgr.setting.bTop == false )
					{
						return PLAY_SCENE_TYPE.ePST_BATTER;
					}
				}

				return PLAY_SCENE_TYPE.ePST_PITCHER;

			default:
			return (IsMyHome == true)? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER;
		}
	}
	
	/// <summary>
	/// PlayGame시 쓰이는. 레코드를 현재 시뮬레이션 1캐릭터의 TodayRecord에 세팅한다.
	/// </summary>
	public bool _SetPlayerRecordList()
	{
		// Returns false without touching the simulator when there are no records.
		if( m_listPlayerRecord == null || m_listPlayerRecord.Count == 0  )
        {
	        return false;
        }

	    // Both teams' today records are cleared first, so values only ever come from this list.
	    m_AISimulator.m_Team[(int)TEAM_TYPE.eTT_VISITOR].ClearPlayerRecord_Today();
	    m_AISimulator.m_Team[(int)TEAM_TYPE.eTT_HOME].ClearPlayerRecord_Today();
        for( int i = 0 ; i < m_listPlayerRecord.Count ; ++i )
        {
		    //Team구별해서 Player찾기
    		
		    AISimulationPlayer pSim = m_AISimulator.m_Team[(int)m_listPlayerRecord[i].eTeamType].GetPlayer( m_listPlayerRecord[i].nPlayerCardUID );
		    // A record whose card is not in its team's simulator is logged and skipped, and the
		    // remaining records are still applied.
		    if( pSim == null )
		    {
			    Debug.LogError("ERROR : _SetPlayerRecordList() Not find Player - record : " + m_listPlayerRecord[i].nPlayerCardUID );
			    continue;
		    }
    	    
		    //HR기록 들어온거 있는지
		    if( 0 < m_listPlayerRecord[i].nHoldConditionOut )
		    {
			    pSim.m_HoldConditionOutCount = m_listPlayerRecord[i].nHoldConditionOut;
		    }

		    for( int j = 0 ; j < (int)BP_TEMP_RECORD_T.eBTR_MAX ; ++j)
		    {
			    //적용될 값이 있다면
			    if( 0 < m_listPlayerRecord[i].m_Record[j] )
			    {
				    pSim.GetPlayerCardInfo().GetTodayRecord().m_Record[j] = m_listPlayerRecord[i].m_Record[j];

				    // A pitch count also sets the card's current throw count.
				    if( j == (int)BP_TEMP_RECORD_T.eBTR_PITCH_CALLED_PITCHES )
				    {
	                    pSim.GetPlayerCardInfo().SetCurrentThrowCount( m_listPlayerRecord[i].m_Record[j] );
				    }

				    //누가 HR을 쳤다면 HomeRun Player 카운트 증가
				    if( (int)BP_TEMP_RECORD_T.eBTR_PLATEAPPEARANCE_FIRSTRUNNER_OUTSOLO <= j && j <= (int)BP_TEMP_RECORD_T.eBTR_PLATEAPPEARANCE_FULLRUNNER_OUTSOLO )
				    {
					    m_AISimulator.m_Team[(int)m_listPlayerRecord[i].eTeamType].m_HCount++;
				    }

				    if( j == (int)BP_TEMP_RECORD_T.eBTR_PLATEAPPEARANCE_BASEONBALLS )
				    {
					    m_AISimulator.m_Team[(int)m_listPlayerRecord[i].eTeamType].m_BBCount++;
				    }

			    }
		    }
	    }

	    return true;
	}
	
	private bool _SetBuff()
	{
		// Each entry holds the masked bit itself, not 0 or 1. For example, m_nBuffValue 5 gives 1
		// at index 0, 0 at index 1 and 4 at index 2. _SetTeamBuff only tests for a value above
		// zero, so this works.
		int[] nBuffValue = new int[(int)BUFF_TYPE.eBUFF_TYPE_MAX];
		for( int i = 0 ; i < (int)BUFF_TYPE.eBUFF_TYPE_MAX ; ++i )
		{
			nBuffValue[i] = (m_nBuffValue & (1 << i));
		}

		bool bTeamBuff = false;
		// Either the power or the control buff being applied sets bTeamBuff for the branch
		// below.
		bTeamBuff = _SetTeamBuff( nBuffValue[(int)BUFF_TYPE.eBUFF_TYPE_POWER] , (int)BUFF_TYPE.eBUFF_TYPE_POWER , (int)BUFF_TYPE.eBUFF_TYPE_HITINCIDENTRATIO_INCIDENT_LHIT , (int)BUFF_TYPE.eBUFF_TYPE_POWER , true );
		// A compound OR evaluates its right side every time, so the control buff is applied even
		// when the power buff already returned true.
		bTeamBuff |= _SetTeamBuff( nBuffValue[(int)BUFF_TYPE.eBUFF_TYPE_CONTROL] , (int)BUFF_TYPE.eBUFF_TYPE_CONTROL , (int)BUFF_TYPE.eBUFF_TYPE_PITCHCONTROL_SPEED_CHANGEUP_SPLITTER , (int)BUFF_TYPE.eBUFF_TYPE_CONTROL , true );
		if( bTeamBuff == true )
		{
			m_AISimulator.m_bTeamBuff = true;
		}
		else
		{
			// Without a team-wide buff, each active buff type is applied on its own. Each call
			// with bAllStat false returns false but sets m_bTeamBuff itself when its bit is set.
			for( int i = 0 ; i < (int)BUFF_TYPE.eBUFF_TYPE_MAX ; ++i )
			{
				_SetTeamBuff( nBuffValue[i] , i , 0 , (int)BUFF_TYPE.eBUFF_TYPE_MAX , false );
			}
		}
		
		// Always returns true, whichever branch ran.
		return true;
	}
	
	private bool _SetTeamBuff( int nBuff , int nListIndex , int nLoopStart , int nLoopCount , bool bAllStat = true)
	{
		// With bAllStat true, the buff row is looked up by nListIndex, and its value type and
		// value go to every eBUFF_TYPE from nLoopStart up to nLoopCount minus one. It returns true
		// only when nBuff is positive.
		BGameBuffTBL tblBuff = GlobalData.GetTable(TBL_NAME.eTN_GAME_BUFF_TBL) as BGameBuffTBL;
		BGameBuff tbl = null;	
		if( bAllStat == true)
		{
			if ( nBuff > 0 )
			{
				tblBuff.FindFromTBL( (uint)nListIndex , out tbl);
				for( int i = nLoopStart ; i < nLoopCount ; ++i )
				{
					m_AISimulator.SetMyTeamBuffValue( (eBUFF_TYPE)i , tbl.m_ValueType , tbl.m_Value );
				}
				return true;
			}

			return false;
		}
		// With bAllStat false, the row is looked up by nLoopStart, which _SetBuff passes as 0. Its
		// values go to the single type nListIndex, and the method returns false either way.
		tblBuff.FindFromTBL( (uint)nLoopStart , out tbl);
		if( nBuff> 0 )
		{
			m_AISimulator.SetMyTeamBuffValue( (eBUFF_TYPE)nListIndex , tbl.m_ValueType , tbl.m_Value );
			m_AISimulator.m_bTeamBuff = true;
		}
		
    	return false;
	}

	/// <summary>
	/// SetPlayer 안에서 리스트의 마지막 요소 데이터를 가지고 온다. SetPlayer, _SetPlayerNetworkOtherTeam 이때 사용된다.
	/// </summary>
	/// <returns>The ai simulator player.</returns>
	/// <param name="nTeam">N team.</param>
	/// <param name="nPosition">N position.</param>
	/// <param name="btSlotIndex">Bt slot index.</param>
	private AISimulationPlayer _GetAISimulatorPlayer( int nTeam , int nPosition , byte btSlotIndex , out bool IsContinue )
	{
	    // Maps a player's position and slot to the matching simulator player. IsContinue is set
	    // only when a pitcher is not the team's current pitcher, which tells the caller to skip
	    // it.
	    IsContinue = false;
        switch((BPLAYER_DEF_POSITION)nPosition)
        {
            case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
            {
				// Only the slot equal to this team's current pitcher index returns the simulator's
				// active pitcher.
				if( nTeam == (int)TEAM_TYPE.eTT_VISITOR && (byte)m_nCurrPitcherIndex[(int)TEAM_TYPE.eTT_VISITOR] == btSlotIndex )
				{
					return m_AISimulator.m_Team[nTeam].m_Pitcher;
				}
				else if( nTeam == (int)TEAM_TYPE.eTT_HOME && (byte)m_nCurrPitcherIndex[(int)TEAM_TYPE.eTT_HOME] == btSlotIndex )
				{
					return m_AISimulator.m_Team[nTeam].m_Pitcher;
				}
				else
				{
				    IsContinue = true;
					return null;
				}
            }

            case BPLAYER_DEF_POSITION.eBPDP_DH:
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
			{
				// Fielding positions index the batting lineup directly by slot.
				uint uLastIndex = (uint)btSlotIndex;
				return m_AISimulator.m_Team[nTeam].m_BatterLineup[uLastIndex];
			}
				
            case BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER:
            {
				// Substitute batters follow the nine lineup slots, so slot 9 maps to
				// m_BatterSub[0].
				int nLastIndex = btSlotIndex - 9;
				return m_AISimulator.m_Team[nTeam].m_BatterSub[nLastIndex];
			}

            case BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER:
            {
				// Substitute pitchers follow the five rotation slots, so slot 5 maps to
				// m_PitcherSub[0].
				int nLastIndex = btSlotIndex - 5;
				return m_AISimulator.m_Team[nTeam].m_PitcherSub[nLastIndex];
			}

            default:
            // Any other position returns null with IsContinue left false.
            return null;
        }
	}

	/// <summary>
	/// 각팀에 대한 선수 세팅 ( CDataManager -> LocalData )
	/// </summary>
	/// <returns><c>true</c>, if player was set, <c>false</c> otherwise.</returns>
	/// <param name="eTeam">E team.</param>
	/// <param name="nTeamPlayerList">N team player list.</param>
	/// <param name="nPosition">N position.</param>
	/// <param name="nLoopCount">N loop count.</param>
	/// <param name="nPositionUnity">N position unity.</param>
	/// <param name="bMyTeam">If set to <c>true</c> my team.</param>
	private bool _SetPlayer( TEAM_TYPE eTeam , uint[] nTeamPlayerList , BPLAYER_DEF_POSITION[] nPosition , int nLoopCount , BPLAYER_DEF_POSITION nPositionUnity , bool bMyTeam  )
	{
		// Adds up to nLoopCount players from table UIDs. Each one needs its player card, player
		// and special-stat rows; a missing row is logged and that entry is skipped.
		BPlayerTBL				tblPlayer			= GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		BPlayerCardTBL			tblPlayerCard		= GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerStatSpecialTBL	tblStatSpecial		= GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL) as BPlayerStatSpecialTBL;

		uint nPlayerUID			= 0;
		uint nPlayercardUID		= 0;
		
		for (int i = 0; i < nLoopCount ; ++i)
		{
			// In the starting pitcher pass, only the entry whose 1-based slot matches
			// m_nStartPitcherOrder is added.
			if( nPositionUnity == BPLAYER_DEF_POSITION.eBPDP_PITCHER && m_nStartPitcherOrder[(int)eTeam] != (i+1) )
			{
				continue;
			}

			//유니크 ID로 PlayerCard 테이블의 카드 정보를 가져옴.
			BPlayerCard _pBPlayerCard			= null;
			//유니크 ID로 Player 테이블의 선수 정보를 가져옴
			BPlayer _pBPlayer					= null;
			//유니크 ID로 PlayerStatSpecial 테이블의 StatPremium 정보를 가져옴
			BPlayerStatSpecial _pBPlayerStat	= null;

			if( !tblPlayerCard.FindFromTBL( nTeamPlayerList[i], out _pBPlayerCard))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + nTeamPlayerList[i]);
				continue;
			}
			
			if( !tblPlayer.FindFromTBL( _pBPlayerCard.m_PlayerUID, out _pBPlayer) )
			{
				Debug.LogError("BPlayerTBL ID not Exist!! ID : " + _pBPlayerCard.m_PlayerUID);
				continue;
			}
			
			if( !tblStatSpecial.FindFromTBL( _pBPlayer.m_StatSpecialUID , out _pBPlayerStat ) )
			{
				Debug.LogError("BPlayerStatSpecialTBL ID not Exist!! ID : " + _pBPlayer.m_StatSpecialUID);
				continue;
			}
			
			// Substitute batters are shifted past the nine lineup slots and substitute pitchers
			// past the five rotation slots, then 1 is added when stored. For example, the third
			// substitute batter (i = 2) gets slot 12.
			int nTempSlotIndex = i;
			if( nPositionUnity == BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER )
			{
				nTempSlotIndex += 9;
			}
			
			if( nPositionUnity == BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER )
			{
				nTempSlotIndex += 5;
			}
			
			nPlayerUID		= _pBPlayer.m_UID;
			nPlayercardUID	= _pBPlayerCard.m_UID;
			
			// By default stamina comes from the card table and condition is a random draw from the
			// special-stat row.
			float fStm = _pBPlayerCard.m_StatCommon[ (int)PLAYER_STAT_COMMON_TYPE.eST_STAM ];

			int nCondition = (int)_pBPlayerStat.GetRandomCondition();

			switch( m_eGameMode )
			{
			// Challenge mode uses 150 stamina and condition 4. The starting pitcher takes the
			// challenge stamina setting, mine or AI depending on bMyTeam.
			case E_GAME_MODE.Challenge:
				fStm = 150f;
				nCondition = 4;

				if( nPositionUnity == BPLAYER_DEF_POSITION.eBPDP_PITCHER && m_nStartPitcherOrder[(int)eTeam] == (i+1) )
				{
					fStm = (bMyTeam)? challengeMgr.setting.fMyStamina : challengeMgr.setting.fAIStamina;
				}
				break;
			// In Promotion mode only the user's side changes. If no promotion character is found
			// the method returns false, and the remaining entries are not added.
			case E_GAME_MODE.Promotion:
				if( bMyTeam == true )
				{
					int nListIndex;
					bool bHaveData = false;
					bool bBatter = false;

					PromotionCharacterData data = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true , 0 , true );
					if( data == null )
						return false;
					nCondition = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMyCondition;
					
					fStm = 150f;

					bBatter = data.GetCurrentCharacterData().bBatter;
					if( bBatter == true )
					{
						// A batter character replaces only a starting batter whose table position
						// it can play. A pitcher character replaces only the starting pitcher.
						if( nPositionUnity == BPLAYER_DEF_POSITION.None && nPosition != null )
						{
							if( data.IsHaveDefPosition( true , (int)nPosition[i] , out nListIndex ) == true )
							{
								bHaveData = true;
							}
						}
					}
					else
					{
						if( nPositionUnity == BPLAYER_DEF_POSITION.eBPDP_PITCHER )
						{
							if( data.IsHaveDefPosition( false , 0 , out nListIndex ) == true )
							{
								bHaveData = true;
							}
						}
					}

					if( bHaveData == true )
					{
						int nSlot = data.GetCurrentCharacterData().nSlot;
						// The replaced entry gets player and card UIDs made by adding the
						// character's slot to two fixed bases. They are reassigned from the tables
						// on the next iteration, so the override does not carry over.
						nPlayerUID = (uint)(91000000 + nSlot);
						nPlayercardUID = (uint)(90000000 + nSlot);
					}
				}
				break;
			}
	        AddPlayerList(
		        eTeam ,
		        0			,
		        nPlayerUID 		,
		        nPlayercardUID 	,
				(byte)(nTempSlotIndex+1)     ,
				( nPosition == null ) ? (int)nPositionUnity : (int)nPosition[i]		,
		        0				,
		        fStm		,
		        nCondition
	        );
		}

		return true;
	}


	// 네트워크 타입에 따른 플레이어 생성 및 세팅	
	// NetworkSceneControl.cs 사용
	private void _SetPlayerNetworkOtherTeam(TEAM_TYPE eTeam, uint nPitcherRot)
	{
		//타자 라인업 .. 
		PlayerCard[] battlerList;
		// Mirrors the local card branch of BuildTeam, but uses the network opponent's equipped
		// cards, random stamina, a fixed condition of 4 and no skill list.
		GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetEquipBatterCardList(out battlerList);

		for (int i = 0; i < battlerList.Length; ++i)
		{
			// A fresh random stamina between 70 and 150 is drawn for every player.
			float fStaminaGage = UnityEngine.Random.Range(70f, 150f);
			int nCondition = 4;

			// The first nine batters keep their card's defensive position; the rest become
			// substitute batters.
			bool bBatter = (i < 9) ? true : false; ;
			PlayerCard card = battlerList[i];

			AddPlayerList(
				eTeam,
				card.GetUniqueID(),
				(uint)card.GetPlayerID(),
				(uint)card.GetCardID(),
				(byte)card.GetBattingOrder(),
				(bBatter) ? card.GetDefensePosition() : (int)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER, 
				0,
				fStaminaGage,
				nCondition);
		}

		//투수 로테이션..
		PlayerCard[] pitcherList;
		GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetEquipPitcherCardList(out pitcherList);

		for (int i = 0; i < pitcherList.Length; ++i)
		{
			float fStaminaGage = UnityEngine.Random.Range(70f, 150f);
			int nCondition = 4;

			bool bPitcher = (i < 5) ? true : false;

			// Of the first five pitchers, only the one in rotation slot nPitcherRot is added.
			// Those from index 5 onward are all added as substitute pitchers.
			if (bPitcher == true && nPitcherRot != (i + 1))
				continue;

			PlayerCard card = pitcherList[i];
			
            AddPlayerList(
                eTeam,
                card.GetUniqueID(),
                (uint)card.GetPlayerID(),
                (uint)card.GetCardID(),
                (byte)pitcherList[i].GetBattingOrder(),
                (bPitcher) ? (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER : (int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER,
                0,
                fStaminaGage,
                nCondition);
        }
	}
}
