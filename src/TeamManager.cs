/*
 * Keeps one baseball team's roster and match state for a Unity game simulation. It turns the
 * simulation team's card data into AIPlayer objects and stores them in a roster dictionary, a
 * batting order, fielding slots and substitute arrays, then drives the fielders' positions,
 * animations and AI states. Setup depends on order: SetSimulationTeamData and SetUniformID come
 * first, then AddPlayer, then the lineup setters that look players up in the roster, and only then
 * the calls that build game objects through GameRule.BuildAIPlayer. Batting and fielding arrays
 * hold the same AIPlayer references, so each substitution rewrites both arrays and destroys the
 * outgoing GameObject. Field positions come from shift data looked up by ID through the level
 * manager, and hit, run and score counters live on the AISimulationTeam.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamManager {

    private uint m_TeamID;                                  //팀 아이디
    private uint m_UniformID;                               //유니폼 아이디
    /// <summary>
    /// Keys are card IDs for both AddPlayer overloads but the raw playerUID for UC_AddPlayer. Every
    /// lineup and substitute setter resolves its IDs against this dictionary.
    /// </summary>
    private Dictionary<uint, AIPlayer> m_PlayerList;        //선수 리스트
    private AIPlayer[] m_SubPitcherList;                    //교체 투수 리스트
    private AIPlayer[] m_SubBatterList;                     //교체 타자 리스트
    /// <summary>
    /// Indexed by BATTER_LINEUP. Entries are the same objects stored in m_DefenderLineUpList for
    /// players who also field, and several methods match players by reference across both arrays.
    /// </summary>
    private AIPlayer[] m_BatterLineUpList;                  //팀 타자 라인업
    /// <summary>
    /// Indexed by AIDEF_PLAYER_ROLE2. Many loops cast AIPLAYER_ROLE values directly to indices
    /// here, so the two enums' numbers are used as the same slot numbers.
    /// </summary>
    private AIPlayer[] m_DefenderLineUpList;                //수비진 라인업
    /// <summary>
    /// Advanced with wraparound by SetNextBatterOrder and used as the index for GetBatter and the
    /// CreateBatterAndEquip(AIPlayerManager) overloads.
    /// </summary>
    private BATTER_LINEUP m_BatterCurrLineUP;               //현재 라인업 위치
    /// <summary>
    /// This is the shift whose formation positions are used by InitializeInning, the substitution
    /// methods and InitializeTurn. Only ChangeDefenseShift changes it, and only when the new ID
    /// resolves to formation data.
    /// </summary>
    private uint m_DefenseShiftID = 400001;                 //수비 시프트 ID
    private AIPlayerManager m_AIManager;                    //AI Manager
    /// <summary>
    /// When false the team is fielding. CloseInning, InitializeInning and InitializeTurn act only
    /// in that case.
    /// </summary>
    private bool m_bAttack;                                 //공격팀
    private TEAM_TYPE m_DugOutType;                         //덕아웃 타입
    private AISimulationTeam m_AITeam;                      //시뮬팀 데이터

    /// <summary>
    /// This is the batter built by BatterLineUp. It stays null until the first call, and
    /// GetCurrentBatter returns it.
    /// </summary>
    private AIPlayer m_PlayerBatter;

    /// <summary>
    /// The arrays are sized from their enum counts and start with all null entries. m_AITeam is an
    /// empty placeholder until SetSimulationTeamData replaces it.
    /// </summary>
    public TeamManager()
    {
        m_PlayerList = new Dictionary<uint, AIPlayer>();
        m_SubPitcherList = new AIPlayer[(int)SUB_PITCHER_COUNT.eSPC_COUNT];
        m_SubBatterList = new AIPlayer[(int)SUB_BATTER_COUNT.eSBC_COUNT];
        m_DefenderLineUpList = new AIPlayer[(int)AIDEF_PLAYER_ROLE2.eADPR_MAX];
        m_BatterLineUpList = new AIPlayer[(int)BATTER_LINEUP.eBL_MAX];
        m_AITeam = new AISimulationTeam();
    }

    ~TeamManager()
    {
        
    }
    public void SetSimulationTeamData(AISimulationTeam data)
    {
        // Stores the reference as given. Later score and hit updates and lineup lookups read and
        // write this same object.
        m_AITeam = data;
    }

    public AISimulationTeam GetSimulationTeamData()
    {
        return m_AITeam;
    }
   

    #region Public Method

    public void SetTeamID(uint teamUID)
    {
        m_TeamID = teamUID;
    }

    public uint GetTeamID()
    {
        return m_TeamID;
    }

    public void SetUniformID(uint uniformID)
    {
        m_UniformID = uniformID;
    }

    public uint GetUniformID()
    {
        return m_UniformID;
    }

    public void SetDugOutType(TEAM_TYPE teamType)
    {
        m_DugOutType = teamType;
    }

    public TEAM_TYPE GetDugOutType()
    {
        return m_DugOutType;
    }

    public void SetAIManager(AIPlayerManager aiManager)
    {
        m_AIManager = aiManager;
    }

    public void SetAttackTeam(bool bAttack)
    {
        m_bAttack = bAttack;
    }

    public uint GetDefenseShiftID()
    {
        return m_DefenseShiftID;
    }

    /// <summary>
    /// Gets the simulation player from m_AITeam by card ID, so SetSimulationTeamData must have run
    /// first. SetUniformID must also have run, because the uniform ID is passed into the new
    /// player.
    /// </summary>
    public void AddPlayer(uint cardID)
    {
        AISimulationPlayer simPlayer = m_AITeam.GetPlayer(cardID);
       
        // The player is created before the duplicate check. When the card is already registered,
        // this new object is simply dropped.
        AIPlayer addPlayer = GameRule.CreateAIPlayer(m_UniformID, simPlayer.GetPlayerCardInfo(), simPlayer.GetPlayerCardBaseInfo());
       
        if(m_PlayerList.ContainsKey(simPlayer.GetPlayerCardInfo().GetCardID()) == true)
        {
            Debug.LogError("AddPlayer ContainsKey Error!! CID = " + cardID);
            return;
        }
        m_PlayerList.Add(simPlayer.GetPlayerCardInfo().GetCardID(), addPlayer);

        // In this overload the simulation data is attached before ApplyDynamicState runs. The
        // AISimulationPlayer overload attaches it afterwards.
        addPlayer.m_AIPlayerData = simPlayer;
        addPlayer.SetTeamManager(this);
        addPlayer.ApplyDynamicState();
    }

    /// <summary>
    /// Unlike the card-ID overload, this one checks for duplicates before creating anything, so a
    /// repeated card creates no object.
    /// </summary>
    public void AddPlayer(AISimulationPlayer aiPlayerData)
    {
        if (m_PlayerList.ContainsKey((uint)aiPlayerData.GetPlayerCardInfo().GetCardID()) == true)
        {
            Debug.LogError("AddPlayer ContainsKey Error!! SimulationPlayer = " + aiPlayerData.GetPlayerCardInfo().GetCardID());
            return;
        }

        AIPlayer addPlayer = GameRule.CreateAIPlayer(m_UniformID, aiPlayerData.GetPlayerCardInfo(), aiPlayerData.GetPlayerCardBaseInfo());
        m_PlayerList.Add(aiPlayerData.GetPlayerCardInfo().GetCardID(), addPlayer);

        addPlayer.SetTeamManager(this);
        addPlayer.ApplyDynamicState();
        addPlayer.m_AIPlayerData = aiPlayerData;
    }

    /// <summary>
    /// Returns null when the ID is not registered, because TryGetValue leaves the out value at its
    /// default.
    /// </summary>
    public AIPlayer GetPlayer(uint UID)
    {
        AIPlayer pPlayer = null;
        m_PlayerList.TryGetValue(UID, out pPlayer);
        return pPlayer;
    }

    /// <summary>
    /// Builds a player from base card info alone, with no AISimulationPlayer attached, so
    /// m_AIPlayerData is not set here. The roster key is playerUID, not a card ID.
    /// </summary>
    public void UC_AddPlayer(uint playerUID, uint itemUID)
    {
        BPlayerCardBaseInfo basePlayer = new BPlayerCardBaseInfo();
        basePlayer.initialize(itemUID, true);
        if (m_PlayerList.ContainsKey(playerUID) == true)
        {
            Debug.LogError("AddPlayer ContainsKey Error!! UC_AddPlayer = " + playerUID);
            return;
        }

        AIPlayer addPlayer = GameRule.CreateAIPlayer(m_UniformID, basePlayer);
        m_PlayerList.Add(playerUID, addPlayer);
        addPlayer.SetPlayerID(playerUID);
        addPlayer.SetTeamManager(this);
        addPlayer.ApplyDynamicState();
    }

    /// <summary>
    /// Matches lineup entries by player ID, not card ID. If the requested batter is already
    /// current, nothing happens. If a different batter is current, that batter is cleared before
    /// the search. If no lineup entry matches, m_PlayerBatter keeps pointing at the cleared player.
    /// </summary>
    public void BatterLineUp(uint batterUID)
    {
        if (m_PlayerBatter == null)
        {
            for (int i = 0; i < m_BatterLineUpList.Length; i++)
            {
                // Every lineup slot is dereferenced, so all lineup entries must be non-null before
                // this is called.
                if (m_BatterLineUpList[i].GetPlayerID() == batterUID)
                {
                    m_PlayerBatter = CreateBatterAndEquip(i);
                    return;
                }
            }
        }
        else if (m_PlayerBatter.GetPlayerID() != batterUID)
        {
            m_PlayerBatter.Clear();
            for (int i = 0; i < m_BatterLineUpList.Length; i++)
            {
                if (m_BatterLineUpList[i].GetPlayerID() == batterUID)
                {
                    m_PlayerBatter = CreateBatterAndEquip(i);
                    return;
                }
            }
        }
    }


    /// <summary>
    /// Brings this manager's arrays back in line with m_AITeam after the simulation data changed
    /// the pitcher or batting order. Players are matched by card ID.
    /// </summary>
    public void ReLocatePlayerLineup()
    {
        for (int i = 0; i < (int)SUB_PITCHER_COUNT.eSPC_COUNT; ++i )
        {
            // The pitcher is moved into the pitcher slot only when the sim team's pitcher card is
            // listed among the substitute pitchers. That card stays in m_SubPitcherList
            // afterwards.
            if (m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID() > 0 &&  m_SubPitcherList[i] != null)
            {
                if (m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID() == m_SubPitcherList[i].GetCardID())
                {
                    // TryGetValue writes through the out argument even when it fails, so a missing
                    // card sets the pitcher slot to null as well as logging the error.
                    if (!m_PlayerList.TryGetValue(m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID(), out m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER]))
                    {
                        Debug.LogError(" Can not Find Player...... : " + m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID());
                    }
                    break;
                }
            }
        }

        for (int i = 0; i < (int)BATTER_LINEUP.eBL_MAX; ++i )
        {
            // For each lineup slot whose card differs from the sim lineup, the matching substitute
            // is swapped in. The displaced starter moves into that substitute slot, so each player
            // is kept in one of the two arrays.
            if (m_BatterLineUpList[i].GetCardID() != m_AITeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID())
            {
                for (int j = 0; j < m_SubBatterList.Length; ++j)
                {
                    if (m_SubBatterList[j] != null && m_SubBatterList[j].GetCardID() == m_AITeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID())
                    {
                        AIPlayer swapeLineup = m_BatterLineUpList[i];
                        m_BatterLineUpList[i] = m_SubBatterList[j];
                        m_SubBatterList[j] = swapeLineup;
                        
                        // The incoming batter's fielding slot comes from the card's current game
                        // defense position. A position that converts to eAPR_NONE, such as a
                        // designated hitter, changes only the batting order.
                        AIPLAYER_ROLE role = Utility.ConvertAIPlayerRole((BPLAYER_DEF_POSITION)m_AITeam.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition());
                        if (role != AIPLAYER_ROLE.eAPR_NONE)
                        {
                            m_DefenderLineUpList[(int)role] = m_BatterLineUpList[i];
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passing the current pitcher's card does nothing. Otherwise the new player is built as a
    /// pitcher, placed at the current shift's pitcher spot and flagged as a substitution.
    /// </summary>
    public void ChangePitcher(AIPlayer aiPlayer)
    {
        if (aiPlayer == null)
            return;
        if (aiPlayer.GetCardID() == m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER].GetCardID())
            return;

        FormationData pFormation = GetFormationData(m_DefenseShiftID);
        aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_PITCHER);
        GameRule.BuildAIPlayer(m_AIManager, aiPlayer, AIPLAYER_ROLE.eAPR_PITCHER, GetUniformID());
        aiPlayer.Initialize(m_AIManager);
        aiPlayer.SetPosition(pFormation.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER));
        SetDefBasicMotion(aiPlayer);
        aiPlayer.ApplyPJShadow();
        aiPlayer.SetChange(true);

        // The old occupant's GameObject is destroyed before the slot is overwritten, because
        // afterwards no array here still refers to it.
        GameObject.Destroy(m_DefenderLineUpList[1].GetGameObject());
        m_DefenderLineUpList[1] = null;
        m_DefenderLineUpList[1] = aiPlayer;
    }

    /// <summary>
    /// If the outgoing player is on the field, the new player takes their fielding role and
    /// position. Otherwise only the batting slot is replaced. In both cases the outgoing player's
    /// object is destroyed.
    /// </summary>
    public void ChangeDefencePlayer(AIPlayer aiPlayer, AIPlayer newPlayer)
    {
        if (newPlayer == null)
            return;

        int index = 0;
        for (int i = 0; i < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; i++)
        {
            // Matching uses object identity for the outgoing player. A newPlayer with the same
            // card ID never enters this branch and falls through to the batting-only replacement
            // below.
            if (m_DefenderLineUpList[i] == aiPlayer && newPlayer.GetCardID() != m_DefenderLineUpList[i].GetCardID())
            {
                FormationData pFormation = GetFormationData(m_DefenseShiftID);
                AIPLAYER_ROLE role = m_DefenderLineUpList[i].GetAIRole();
                newPlayer.SetAIRole(role);
                GameRule.BuildAIPlayer(m_AIManager, newPlayer, role, GetUniformID());
                newPlayer.Initialize(m_AIManager);
                newPlayer.SetPosition(pFormation.GetPosition((AIDEF_PLAYER_ROLE2)i));
                SetDefBasicMotion(newPlayer);
                newPlayer.ApplyPJShadow();
                newPlayer.SetChange(true);
                // The batting index is read before any array changes, since GetBatterCurrLineUP
                // searches by reference for the outgoing player. A result of -1 means the player
                // was fielding but not batting, so only the fielding slot changes.
                index = GetBatterCurrLineUP(aiPlayer);

                GameObject.Destroy(m_DefenderLineUpList[i].GetGameObject());
                if (index >= 0)
                    m_BatterLineUpList[index] = newPlayer;
                m_DefenderLineUpList[i] = null;
                m_DefenderLineUpList[i] = newPlayer;
                return;
            }
        }

        // On this path the outgoing player must be in the batting order. Its index is used
        // directly to destroy and replace the entry.
        index = GetBatterCurrLineUP(aiPlayer);

        GameObject.Destroy(m_BatterLineUpList[index].GetGameObject());
        m_BatterLineUpList[index] = newPlayer;
    }

    /// <summary>
    /// Exchanges fielding duties between aiPlayer and the player at changePos. With changePos set
    /// to eADPR_NONE, the partner is the first batter whose card position is designated hitter. In
    /// that case aiPlayer takes over the DH position in the card data.
    /// </summary>
    public void SwapDefencePlayer(AIPlayer aiPlayer, AIDEF_PLAYER_ROLE2 changePos)
    {
        if (aiPlayer == null)
            return;

        int f;
        AIDEF_PLAYER_ROLE2 currPos = AIDEF_PLAYER_ROLE2.eADPR_NONE;
        // currPos stays eADPR_NONE when aiPlayer is not fielding, and then only changePos is
        // rebuilt below.
        for ( f = 0; f < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; f++)
        {
            if (m_DefenderLineUpList[f] == aiPlayer)
            {
                currPos = (AIDEF_PLAYER_ROLE2)f;
                break;
            }
        }

        FormationData pFormation = GetFormationData(m_DefenseShiftID);

        AIPlayer changePlayer = null;
        if (changePos == AIDEF_PLAYER_ROLE2.eADPR_NONE)
        {
            for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; i < BATTER_LINEUP.eBL_MAX; ++i)
            {
                if (m_BatterLineUpList[(int)i] != null && m_BatterLineUpList[(int)i].m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_DH)
                {
                    changePlayer = m_BatterLineUpList[(int)i];
                    break;
                }
            }
        }
        else
        {
            changePlayer = m_DefenderLineUpList[(int)changePos];
        }
        
        //변경 포지션 선수 카드 정보 변경
        int batterIndex = GetBatterCurrLineUP(changePlayer);
        // m_AITeam.m_BatterLineup is indexed with this manager's batting index, so the two lineups
        // must be in the same order. ReLocatePlayerLineup keeps them aligned by card ID.
        AISimulationPlayer changePlayerData = m_AITeam.m_BatterLineup[batterIndex];

        // The partner's card position and defense vector are saved first, because the next two
        // statements overwrite them with aiPlayer's values before aiPlayer receives the saved
        // ones.
        int savePosition = changePlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
        Vector3 saveDefPosition = changePlayerData.m_DefensePosition;
        //---------변경 요청 선수에 대한 카드 정보 변경 하기---------//
       int batterIndex1 =  GetBatterCurrLineUP(aiPlayer);
        m_AITeam.m_BatterLineup[batterIndex].GetPlayerCardInfo().SetCurrGameDefensePosition(m_AITeam.m_BatterLineup[batterIndex1].GetPlayerCardInfo().GetCurrGameDefensePosition());
        m_AITeam.m_BatterLineup[batterIndex].m_DefensePosition = m_AITeam.m_BatterLineup[batterIndex1].m_DefensePosition;


        //---------변경 대상 선수에 대한 카드 정보 변경 하기---------//
        m_AITeam.m_BatterLineup[batterIndex1].GetPlayerCardInfo().SetCurrGameDefensePosition(savePosition);
        m_AITeam.m_BatterLineup[batterIndex1].m_DefensePosition = saveDefPosition;

        //---------------------------------------------------------//
        if (currPos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
            GameObject.Destroy(m_DefenderLineUpList[(int)currPos].GetGameObject());
        // Trace: aiPlayer in the left-field slot with changePos eADPR_NONE. The card data swaps
        // the LF and DH positions, the LF object is destroyed, and the DH player is rebuilt with
        // the LF role at the LF formation spot. aiPlayer is not rebuilt and is left out of every
        // fielding slot.
        if (changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
            GameObject.Destroy(m_DefenderLineUpList[(int)changePos].GetGameObject());

        if (currPos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
        {
            // Roles are read from the fielding slots before the assignments further down replace
            // those slots. Reading them afterwards would give each player its own old role back.
            AIPLAYER_ROLE role = m_DefenderLineUpList[(int)currPos].GetAIRole();
            GameRule.BuildAIPlayer(m_AIManager, changePlayer, role, GetUniformID());
            changePlayer.SetPosition(pFormation.GetPosition(currPos));
        }
        if (changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
        {
            AIPLAYER_ROLE role = m_DefenderLineUpList[(int)changePos].GetAIRole();
            GameRule.BuildAIPlayer(m_AIManager, aiPlayer, role, GetUniformID());
            aiPlayer.SetPosition(pFormation.GetPosition(changePos));
        }

        if (currPos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
        {
            m_DefenderLineUpList[(int)currPos] = changePlayer;
            // CalcAIStat runs after the slot is reassigned, so stats are computed for the player
            // in the new position.
            m_DefenderLineUpList[(int)currPos].CalcAIStat();
        }
        if (changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
        {
            m_DefenderLineUpList[(int)changePos] = aiPlayer;
            m_DefenderLineUpList[(int)changePos].CalcAIStat();
        }
    }

    /// <summary>
    /// Replaces whoever m_AIManager reports as the current hitter. The new player takes that
    /// hitter's role and uses the runtime shadow variant. Passing the current hitter's own card
    /// does nothing.
    /// </summary>
    public void ChangeBatter(AIPlayer aiPlayer)
    {
        if (aiPlayer == null)
            return;

        if (aiPlayer.GetCardID() == m_AIManager.GetHitter().GetCardID())
            return;

        aiPlayer.SetAIRole(m_AIManager.GetHitter().GetAIRole());
        GameRule.BuildAIPlayer(m_AIManager, aiPlayer, m_AIManager.GetHitter().GetAIRole(), GetUniformID());
        aiPlayer.Initialize(m_AIManager);
        aiPlayer.ApplyRTPJShadow();
        aiPlayer.SetChange(true);
        // The hitter must be in this team's batting order. A -1 index here would fail at the array
        // access.
        int index = GetBatterCurrLineUP(m_AIManager.GetHitter());

        GameObject.Destroy(m_BatterLineUpList[index].GetGameObject());
        m_BatterLineUpList[index] = aiPlayer;

        // When the replaced hitter also held a fielding slot, the newcomer takes that slot too,
        // keeping the two arrays pointing at the same object.
        for (int i = 0; i < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; i++)
        {
            if (m_DefenderLineUpList[i] == m_AIManager.GetHitter())
            {
                m_DefenderLineUpList[i] = null;
                m_DefenderLineUpList[i] = aiPlayer;
                break;
            }
        }
    }

    /// <summary>
    /// Finds the runner's batting slot by card ID and gives newPlayer the same role. First, second
    /// and third runner roles also place newPlayer on the matching base. Any other role leaves its
    /// position unchanged.
    /// </summary>
    public void ChangeRunner(AIPlayer aiPlayer, AIPlayer newPlayer)
    {
        if (newPlayer == null)
            return;

        for (int i = 0; i < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; i++)
        {
            if (aiPlayer.GetCardID() == m_BatterLineUpList[i].GetCardID())
            {
                AIPLAYER_ROLE role = m_BatterLineUpList[i].GetAIRole();
                newPlayer.SetAIRole(m_BatterLineUpList[i].GetAIRole());
                GameRule.BuildAIPlayer(m_AIManager, newPlayer, m_BatterLineUpList[i].GetAIRole(), GetUniformID());

                switch (role)
                {
                    case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
                        newPlayer.SetPosition(m_AIManager.m_Base1st.transform.position);
                        break;
                    case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
                        newPlayer.SetPosition(m_AIManager.m_Base2st.transform.position);
                        break;
                    case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                        newPlayer.SetPosition(m_AIManager.m_Base3st.transform.position);
                        break;
                }

                // m_OnBasePitcher is copied from the runner being replaced to the new runner.
                newPlayer.m_OnBasePitcher = aiPlayer.m_OnBasePitcher;
                newPlayer.Initialize(m_AIManager);
                newPlayer.ApplyRTPJShadow();
                newPlayer.SetChange(true);

                // The fielding slots are updated before the batting slot is overwritten, because
                // this comparison uses the old object still held in m_BatterLineUpList[i].
                for (int j = 0; j < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; j++)
                {
                    if (m_DefenderLineUpList[j] == m_BatterLineUpList[i])
                    {
                        m_DefenderLineUpList[j] = null;
                        m_DefenderLineUpList[j] = newPlayer;
                        break;
                    }
                }

                GameObject.Destroy(m_BatterLineUpList[i].GetGameObject());
                m_BatterLineUpList[i] = newPlayer;

                break;
            }
        }
    }

    public void SetDefensePosition(uint cardID, AIDEF_PLAYER_ROLE2 aiRole)
    {
        // TryGetValue writes into the slot even on failure, so an unknown card ID both logs and
        // clears that fielding slot to null.
        if(!m_PlayerList.TryGetValue(cardID, out m_DefenderLineUpList[(int)aiRole]))
        {
            Debug.LogError(" Can not Find Player...... : " + cardID);
        }
    }

    public void SetCurrBatterOrder(int lineUp)
    {
        m_BatterCurrLineUP = (BATTER_LINEUP)lineUp;
    }

    /// <summary>
    /// Wraps from the last order back to eBL_NUM_1 once the increment reaches eBL_MAX.
    /// </summary>
    public void SetNextBatterOrder()
    {
        m_BatterCurrLineUP++;
        if (m_BatterCurrLineUP == BATTER_LINEUP.eBL_MAX)
            m_BatterCurrLineUP = BATTER_LINEUP.eBL_NUM_1;
    }

    /// <summary>
    /// Builds the current-order batter as a hitter. GameRule.BuildAIPlayer gets the manager passed
    /// in, while Initialize uses the stored m_AIManager.
    /// </summary>
    public AIPlayer CreateBatterAndEquip(AIPlayerManager aiManager)
    {
        GameRule.BuildAIPlayer(aiManager, m_BatterLineUpList[(int)m_BatterCurrLineUP], AIPLAYER_ROLE.eAPR_HITTER, GetUniformID());
        m_BatterLineUpList[(int)m_BatterCurrLineUP].Initialize(m_AIManager);
        AIPlayer curHitter = m_BatterLineUpList[(int)m_BatterCurrLineUP];
        return curHitter;
    }

    /// <summary>
    /// Looks ahead nNext batters from the current order with a single wrap. For example, when the
    /// current order is the last slot (eBL_MAX - 1) and nNext is 1, the sum reaches eBL_MAX and
    /// becomes 0. The result is in range only while current + nNext is below 2 * eBL_MAX.
    /// </summary>
    public AIPlayer CreateNextBatterAndEquip(AIPlayerManager aiManager, AIPLAYER_ROLE eRole, int nNext = 1)
    {
        int nNextBatter =   (int)m_BatterCurrLineUP + nNext;
        if (nNextBatter >= (int)BATTER_LINEUP.eBL_MAX)
            nNextBatter -= (int)BATTER_LINEUP.eBL_MAX;

        GameRule.BuildAIPlayer(aiManager, m_BatterLineUpList[nNextBatter], eRole, GetUniformID());
        m_BatterLineUpList[nNextBatter].Initialize(m_AIManager);
        AIPlayer curHitter = m_BatterLineUpList[nNextBatter];
        return curHitter;
    }

    /// <summary>
    /// The index checks here only log. The build and Initialize calls below still use the index as
    /// given.
    /// </summary>
    public AIPlayer CreateBatterAndEquip(int BatterCurrLineUP)
    {
        if (BatterCurrLineUP >= m_BatterLineUpList.Length)
            Debug.LogError(" CreateBatterAndEquip Error!!");

        if (BatterCurrLineUP < 0)
            Debug.LogError(" CreateBatterAndEquip Error!!, BatterCurrLineUP :" + BatterCurrLineUP );

        GameRule.BuildAIPlayer(m_AIManager, m_BatterLineUpList[BatterCurrLineUP], AIPLAYER_ROLE.eAPR_HITTER, GetUniformID());
        m_BatterLineUpList[BatterCurrLineUP].Initialize(m_AIManager);
        AIPlayer curHitter = m_BatterLineUpList[BatterCurrLineUP];
        return curHitter;
    }

    /// <summary>
    /// An index outside the batting order is written to the level manager's log file and returns
    /// null without touching any player.
    /// </summary>
    public AIPlayer CreateBatterAndEquip(int BatterCurrLineUP, AIATK_PLAYER_ROLE playerRole)
    {
        if (BatterCurrLineUP < 0 || BatterCurrLineUP >= m_BatterLineUpList.Length)
        {
            string logText = string.Format("CreateBatterAndEquip Error!!, BatterCurrLineUP : {0}", BatterCurrLineUP);
           GlobalData.GetLevelManager().LogFile(logText);
           return null;
        }


        // Attack roles map one to one onto AIPLAYER_ROLE. Any value not listed in the switch stays
        // eAPR_NONE and is still built with that role.
        AIPLAYER_ROLE role = AIPLAYER_ROLE.eAPR_NONE;
        switch (playerRole)
        {
            case AIATK_PLAYER_ROLE.eAAPR_HITTER:
                role = AIPLAYER_ROLE.eAPR_HITTER;
                break;
            case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
                role = AIPLAYER_ROLE.eAPR_1ST_RUNNER;
                break;
            case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
                role = AIPLAYER_ROLE.eAPR_2ST_RUNNER;
                break;
            case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
                role = AIPLAYER_ROLE.eAPR_3ST_RUNNER;
                break;
        }
        GameRule.BuildAIPlayer(m_AIManager, m_BatterLineUpList[BatterCurrLineUP], role, GetUniformID());
        m_BatterLineUpList[BatterCurrLineUP].Initialize(m_AIManager);
        AIPlayer curHitter = m_BatterLineUpList[BatterCurrLineUP];

        return curHitter;
    }

    
    /// <summary>
    /// The role value is used directly as the fielding slot index, and the slot must already hold a
    /// player.
    /// </summary>
    private AIPlayer CreateDefenderAndEquip(AIPLAYER_ROLE aiRole)
    {
        m_DefenderLineUpList[(int)aiRole].SetAIRole(aiRole);
        GameRule.BuildAIPlayer(m_AIManager, m_DefenderLineUpList[(int)aiRole], aiRole, GetUniformID());
        return m_DefenderLineUpList[(int)aiRole];
    }

    public void BuildDefenderEquip()
    {
        // The loop counts AIPLAYER_ROLE values from eAPR_CATCHER up to the numeric bound of
        // AIDEF_PLAYER_ROLE2.eADPR_MAX. It relies on both enums using the same numbers for the
        // same slots.
        for (AIPLAYER_ROLE i = AIPLAYER_ROLE.eAPR_CATCHER; (int)i < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i )
        {
            CreateDefenderAndEquip(i);
        }
    }

    public void DeleteEquip(AIPlayer aiPlayer)
    {
        aiPlayer.Clear();
    }

    public void SetBatterLineUP(uint UID, BATTER_LINEUP lineUP)
    {
        if (!m_PlayerList.TryGetValue(UID, out m_BatterLineUpList[(int)lineUP]))
        {
            Debug.LogError(" Can not Find Player...... !! UID : " + UID);
        }
    }

    /// <summary>
    /// A card ID of zero is treated as an empty entry and skipped. Each other ID goes through the
    /// card-ID AddPlayer, duplicate check included.
    /// </summary>
    public void AddPlayer(uint[] playerList)
    {
        for (int i = 0; i < playerList.Length; i++)
        {
            if (playerList[i] > 0)
            {
                AddPlayer(playerList[i]);
            }
        }
    }

    /// <summary>
    /// A zero ID leaves that substitute slot untouched. Input positions map straight to slot
    /// indices, so at most eSPC_COUNT entries are expected. A failed lookup nulls the slot.
    /// </summary>
    public void SetSubPitcher(uint[] subPitcherList)
    {
        for (int i = 0; i < subPitcherList.Length; i++)
        {
            if (subPitcherList[i] <= 0)
                continue;

            if (!m_PlayerList.TryGetValue(subPitcherList[i], out m_SubPitcherList[i]))
            {
                Debug.LogError(" Can not Find Player...... : ");
            }
        }
    }

    /// <summary>
    /// Same as SetSubPitcher for batters. The array index is the substitute slot, and a failed
    /// lookup sets that slot to null.
    /// </summary>
    public void SetSubBatter(uint[] subBatterList)
    {
        for (int i = 0; i < subBatterList.Length; i++)
        {
            if (subBatterList[i] == 0)
                continue;

            if (!m_PlayerList.TryGetValue(subBatterList[i], out m_SubBatterList[i]))
            {
                Debug.LogError(" Can not Find Player...... : ");
            }
        }
    }

    /// <summary>
    /// Array position i becomes fielding slot i. Zero IDs are not skipped, so an unregistered value
    /// logs and empties that slot.
    /// </summary>
    public void SetDefensePosition(uint[] playerList)
    {
        for (int i = 0; i < playerList.Length; i++)
        {
            SetDefensePosition(playerList[i], (AIDEF_PLAYER_ROLE2)i);
        }
    }

    /// <summary>
    /// Array position i becomes batting order i. Unknown IDs empty the slot, and entries past
    /// eBL_MAX would index outside the lineup array.
    /// </summary>
    public void SetBatterLineUP(uint[] playerList)
    {
        for (int i = 0; i < playerList.Length; i++)
        {
            SetBatterLineUP(playerList[i], (BATTER_LINEUP)i);
        }
    }

    public AIPlayer GetDefensePlayer(AIDEF_PLAYER_ROLE2 aiRole)
    {   
        return m_DefenderLineUpList[(int)aiRole];
    }

    /// <summary>
    /// Returns the live array, not a copy, so callers that change it change this team's fielding
    /// slots.
    /// </summary>
    public AIPlayer[] GetDefensePlayer()
    {
        return m_DefenderLineUpList;
    }

    /// <summary>
    /// Runs motion updates for every fielding slot without null checks, so all slots must be
    /// filled.
    /// </summary>
    public void Update()
    {
        for (int i = 0; i < m_DefenderLineUpList.Length; i++)
        {
            m_DefenderLineUpList[i].UpdateWithMotion();
        }
    }

    /// <summary>
    /// Unlike Update, this tolerates empty slots: it logs and continues.
    /// </summary>
    public void OnDrawGizmos()
    {
        foreach (AIPlayer plr in m_DefenderLineUpList)
        {
            if (plr == null)
            {
                Debug.LogError("OnDrawGizmos player == null ");
                continue;
            }

            plr.OnDrawGizmos();
        }
    }

    public void SetDefBasicMotion(AIPlayer aiPlayer)
    {
        m_AIManager.SetDefBasicMotion(aiPlayer);
    }

    /// <summary>
    /// The loop bound 9 is a fixed count. Pitcher and catcher slots are skipped, so only the other
    /// fielders get the start-ready state.
    /// </summary>
    public void StartDefenseReady()
    {
        for (int i = 0; i < 9; i++)
        {
            if (i == (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER || i == (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER)
                continue;
            m_DefenderLineUpList[i].InitStartReady();
        }
    }

    public void StartDefenseWait()
    {
        for (int i = 0; i < 9; i++)
        {
            if (i == (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER || i == (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER)
                continue;
            m_DefenderLineUpList[i].InitStartDefenseWait();
        }
    }

    /// <summary>
    /// An unknown shift ID changes nothing, including m_DefenseShiftID. A known one is stored, and
    /// every fielder is moved to its new spot and given the basic defensive motion.
    /// </summary>
    public void ChangeDefenseShift(uint shiftID)
    { 
        FormationData pFormation = GetFormationData(shiftID);

        if (pFormation != null)
        {
            m_DefenseShiftID = shiftID;
            for (int i = 0; i < m_DefenderLineUpList.Length; i++)
            {
                m_DefenderLineUpList[i].SetPosition(pFormation.GetPosition((AIDEF_PLAYER_ROLE2)i));
                SetDefBasicMotion(m_DefenderLineUpList[i]);
            }
        }
    }

    public void CloseInning()
    {
        // Only a fielding team clears its defenders at the end of an inning. The batting side's
        // players are left as they are.
        if(!m_bAttack)
        {
            foreach(AIPlayer aiPlayer in m_DefenderLineUpList)
            {
                aiPlayer.Clear();
            }
        }   
    }

    /// <summary>
    /// Returns null when the level manager has no shift data for the ID. Only ChangeDefenseShift
    /// checks for null, so the other callers need m_DefenseShiftID to name existing data.
    /// </summary>
    private FormationData GetFormationData(uint shiftID)
    {
        FormationData pFormation = null;
        if (!GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(shiftID, out pFormation))
        {
            return null;
        }

        return pFormation;
    }
    /// <summary>
    /// 수비 포메이션 설정 함수
    /// </summary>
    public void InitializeInning()
    {
        // Does nothing while batting. It stops at the first empty slot, leaving earlier slots
        // already built and positioned.
        if (!m_bAttack)
        {
            FormationData pFormation = GetFormationData(m_DefenseShiftID);

            AIPlayer aiPlayer = null;

            for (AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; i < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i)
            {
                aiPlayer = m_DefenderLineUpList[(int)i];

                if (aiPlayer == null)
                {
                    Debug.LogError("InitializeInning m_DefenderLineUpList is NULL");
                    return;
                }

                // The slot index is cast to AIPLAYER_ROLE and stored as the role.
                // CreateDefenderAndEquip then reads that role back as the slot index, which keeps
                // player and slot paired.
                aiPlayer.SetAIRole((AIPLAYER_ROLE)i);
                CreateDefenderAndEquip(aiPlayer.GetAIRole());
                aiPlayer.Initialize(m_AIManager);
                aiPlayer.SetPosition(pFormation.GetPosition(i));
                SetDefBasicMotion(aiPlayer);
                aiPlayer.ApplyPJShadow();
            
            }
        }
    }

    //홈 런이나 병살 때 포메이션
    public void HomeRunShift()
    {
        // A fixed shift ID is used here rather than m_DefenseShiftID, so a home-run reposition
        // does not change the team's current shift.
        FormationData pFormation = GetFormationData(400000);// AI 홈런 때 수비 포메이션 변경

        AIPlayer aiPlayer = null;

        for (AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; i < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i)
        {
            aiPlayer = m_DefenderLineUpList[(int)i];
            aiPlayer.SetPosition(pFormation.GetPosition(i));
            aiPlayer.InitByHomeRunAI();
        }
    }

    /// <summary>
    /// Every fielder except exPlayer is put into the stop AI state. The comparison is by reference,
    /// so passing null stops everyone.
    /// </summary>
    public void InitStopAI(AIPlayer exPlayer)
    {
        AIPlayer aiPlayer = null;
        //수비수들 Stop
        for (AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; i < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i)
        {
            aiPlayer = m_DefenderLineUpList[(int)i];
            if (exPlayer != aiPlayer )
            {
                aiPlayer.InitStopAI();
            }
        }
    }

    /// <summary>
    /// Like InitStopAI but sets the wait AI state. exPlayer, usually the fielder still acting, is
    /// left alone.
    /// </summary>
    public void InitWait(AIPlayer exPlayer)
    {
        AIPlayer aiPlayer = null;
        //수비수들 Wait
        for (AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; i < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i)
        {
            aiPlayer = m_DefenderLineUpList[(int)i];
            if (exPlayer != aiPlayer)
            {
                aiPlayer.InitWaitAI();
            }
        }
    }

    /// <summary>
    /// 수비진 턴 초기화
    /// </summary>
    public void InitializeTurn()
    {
        // Re-initialises each fielder, then reapplies the current shift to restore positions and
        // basic motions between turns. Does nothing while batting.
        if (!m_bAttack)
        {
            foreach (AIPlayer aiPlayer in m_DefenderLineUpList)
            {
                aiPlayer.Initialize(m_AIManager);
            }

            ChangeDefenseShift(m_DefenseShiftID);
        }
    }

    /// <summary>
    /// Slot 1 is skipped. Random.Range with integer bounds excludes the upper bound, so the other
    /// fielders each get one of three rest animations with equal odds.
    /// </summary>
    public void SetDefenderWait2Motion()
    {
        for (int i = 0; i < m_DefenderLineUpList.Length; i++)
        {
            if (i == 1)
                continue;
            switch (Random.Range(0, 3))
            {
                case 0:
                      m_DefenderLineUpList[i].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT_REST_1);
                    break;
                case 1:
                    m_DefenderLineUpList[i].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT_REST_2);
                    break;
                default:
                    m_DefenderLineUpList[i].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT_REST_3);
                    break;
            }
        }
    }

    /// <summary>
    /// Toggles the GameObject of each fielding slot. Every slot must hold a built player.
    /// </summary>
    public void SetShowPlayer(bool bShow)
    {
        for (int i = 0; i < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; i++)
        {
            AIPlayer pPlayer = m_DefenderLineUpList[i];
            pPlayer.GetGameObject().SetActive(bShow);
        }
    }

    //수비자 등판
    public void SetPitcherAdmission(INNING_TYPE InningType)
    {
        // Each fielder starts off the field at z = 15, with x positive in the top half of an
        // inning and negative in the bottom half, then moves to its formation spot.
        FormationData pFormation = GetFormationData(m_DefenseShiftID);

        for (int i = 0; i < m_DefenderLineUpList.Length; i++)
        {
            AIPlayer aiPlayer = m_DefenderLineUpList[i];

            // Slot 1 starts at x = ±12 and walks at speed 4.
            if (i == 1)
            {
                aiPlayer.SetPosition(new Vector3((InningType == INNING_TYPE.eIT_TOP) ? 12f : -12f, 0f, 15f));
                aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK);
                aiPlayer.InitSlowRunAI(pFormation.GetPosition((AIDEF_PLAYER_ROLE2)i), 4f, AI_RUN_TYPE.eART_WALK);
            }
            else
            {
                // In the top half slot 2, and in the bottom half slot 4, walks in from x = ±22 at
                // speed 4. Every other fielder slow-runs in from x = ±22 at speed 1.7.
                if (((InningType == INNING_TYPE.eIT_TOP) && (i == 2)) || (InningType == INNING_TYPE.eIT_BOTTOM && (i == 4)))
                {
                    aiPlayer.SetPosition(new Vector3((InningType == INNING_TYPE.eIT_TOP) ? 22f : -22f, 0f, 15f));
                    aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK);
                    aiPlayer.InitSlowRunAI(pFormation.GetPosition((AIDEF_PLAYER_ROLE2)i), 4f, AI_RUN_TYPE.eART_WALK);
                }
                else
                {
                    aiPlayer.SetPosition(new Vector3((InningType == INNING_TYPE.eIT_TOP) ? 22f : -22f, 0f, 15f));
                    aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_SLOW);
                    aiPlayer.InitSlowRunAI(pFormation.GetPosition((AIDEF_PLAYER_ROLE2)i), 1.7f, AI_RUN_TYPE.eART_SLOW_RUN);
                }
            }
        }
    }

    /// <summary>
    /// 수비자들 포지션 설정
    /// </summary>
    public void InitializeDefPosition()
    {
        // Places fielders instantly, with no movement AI. Each one is set to wait, put at its
        // formation spot and turned toward the world origin.
        FormationData pFormation = GetFormationData(m_DefenseShiftID);

        AIPlayer aiPlayer = null;

        for (AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; i < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i)
        {
            aiPlayer = m_DefenderLineUpList[(int)i];
            aiPlayer.InitWaitAI();
            aiPlayer.SetPosition(pFormation.GetPosition(i));
            aiPlayer.LookAt(Vector3.zero, false);
        }
    }

    /// <summary>
    /// 투수 마운드 리포지션
    /// </summary>
    public void SetRepositionPitcher()
    {
        // Only the pitcher is moved. It goes back to the current shift's pitcher spot through the
        // reposition AI rather than by teleporting.
        AIPlayer aiPlayer = m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
        FormationData pFormation = GetFormationData(m_DefenseShiftID);

        Vector3 movePos = pFormation.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        aiPlayer.InitReposition(movePos);
    }

    /// <summary>
    /// 수비수들 덕아웃 철수
    /// </summary>
    public void SetDefencePullOut()
    {
        AIPlayer aiPlayer = null;

        Vector3 movePos = Vector3.zero;
        
        // Home teams walk off toward m_1stDugBase and all other teams toward m_3stDugBase.
        if (m_DugOutType == TEAM_TYPE.eTT_HOME)
        {
            movePos = m_AIManager.m_1stDugBase.transform.position;
        }
        else
        {
            movePos = m_AIManager.m_3stDugBase.transform.position;
        }

        for (AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; i < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i)
        {
            // The float Random.Range includes its maximum, so the truncated value is 0, 1 or 2. It
            // is 3, which selects the slow-run branch, only when exactly 3.0 is returned. The
            // pitcher is forced to 0.
            int nWalkNRun = (int)UnityEngine.Random.Range(0, 3.0f);
            aiPlayer = m_DefenderLineUpList[(int)i];
           
            if (i == AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
            {
                nWalkNRun = 0;
            }

            if (nWalkNRun == 0)
            {
                aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK);
                aiPlayer.InitSlowRunAI(movePos, 4f, AI_RUN_TYPE.eART_WALK);
            }
            else if (nWalkNRun == 1)
            {
                aiPlayer.LookAt(movePos, false);
                aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK);
                aiPlayer.InitSlowRunAI(movePos, 4f, AI_RUN_TYPE.eART_WALK);
            }
            else if (nWalkNRun == 2)
            {
                aiPlayer.LookAt(movePos, false);
                aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN);
            }
            else
            {
                aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_SLOW);
                aiPlayer.InitSlowRunAI(movePos, 2f, AI_RUN_TYPE.eART_SLOW_RUN);
            }
        }
    }

    /// <summary>
    /// Reduces the current pitcher's stamina by event type. Throws, hits and home runs scale the
    /// player's spirit value, and a runner hold uses a fixed game-rule amount.
    /// </summary>
    public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength)
    {
        AIPlayer pInfo = m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];

        switch (adjStrength)
        {
            case PITCHER_ADJ_STRENGTH.ePAS_THROW:
                {
                    // The reduction is (spirit - 40) / 110 times a per-event factor. For example,
                    // spirit 95 gives 0.5, which is 1.5 for a throw, 4 for a hit and 6 for a home
                    // run. Spirit 40 gives 0, and anything below 40 passes a negative amount to
                    // DecStamina.
                    float fValue = (pInfo.m_AIPlayerData.CommonSpirits(false) - 40.0f) / 110.0f;
                    float fReduceStrength = 3.0f;
                    float fResultStretch = fValue * fReduceStrength;
                    pInfo.m_AIPlayerData.GetPlayerCardInfo().DecStamina(fResultStretch);
                }
                break;
            case PITCHER_ADJ_STRENGTH.ePAS_HIT:
                {
                    float fValue = (pInfo.m_AIPlayerData.CommonSpirits(false) - 40.0f) / 110.0f;
                    float fReduceStrength = 8.0f;
                    float fResultStretch = fValue * fReduceStrength;
                    pInfo.m_AIPlayerData.GetPlayerCardInfo().DecStamina(fResultStretch);
                }
                break;
            case PITCHER_ADJ_STRENGTH.ePAS_HOMERUN:
                {
                    float fValue = (pInfo.m_AIPlayerData.CommonSpirits(false) - 40.0f) / 110.0f;
                    float fReduceStrength = 12.0f;
                    float fResultStretch = fValue * fReduceStrength;
                    pInfo.m_AIPlayerData.GetPlayerCardInfo().DecStamina(fResultStretch);
                }
                break;
            case PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD:
                {
                    float fMinusStrength = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_CHECK_STRENGTHMINUS);
                    pInfo.m_AIPlayerData.GetPlayerCardInfo().DecStamina(fMinusStrength);
                }
                break;
        }
    }
  
    /// <summary>
    /// Applies to every registered player, substitutes included, not just those in the lineups.
    /// eSHO_NONE disables shadows and any other option applies the standard shadow.
    /// </summary>
    public void ApplyShadow(SHADOW_OPTION shOption)
    {
        if (shOption == SHADOW_OPTION.eSHO_NONE)
        {
            foreach (KeyValuePair<uint, AIPlayer> entry in m_PlayerList)
            {
                entry.Value.DisableShadow();
            }
        }
        else
        {
            foreach (KeyValuePair<uint, AIPlayer> entry in m_PlayerList)
            {
                entry.Value.ApplyPJShadow();
            }
        }
    }

    /// <summary>
    /// Compares by reference and returns -1 when the player is not in the batting order. A null
    /// argument matches the first empty slot, if there is one.
    /// </summary>
    public int GetBatterCurrLineUP(AIPlayer aiPlayer)
    {
        for (int i = 0; i < m_BatterLineUpList.Length; i++)
        {
            if ((m_BatterLineUpList[i] == aiPlayer))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Matches on the card ID from each batter's simulation data, so every lineup entry must have
    /// m_AIPlayerData attached. Players added through UC_AddPlayer do not.
    /// </summary>
    public int GetBatterCurrLineUP(uint cardID)
    {
        for (int i = 0; i < m_BatterLineUpList.Length; i++)
        {
            if ((m_BatterLineUpList[i].m_AIPlayerData.GetPlayerCardInfo().GetCardID() == cardID))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Converts the fielding slot that holds this player into a card position. A player who is not
    /// fielding, including null, is reported as designated hitter.
    /// </summary>
    public BPLAYER_DEF_POSITION GetPlayerPosition(AIPlayer aiPlayer)
    {
        for (int i = 0; i < m_DefenderLineUpList.Length; i++)
        {
            if (m_DefenderLineUpList[i] == aiPlayer)
            {
                switch ((AIDEF_PLAYER_ROLE2)i)
                {
                    case AIDEF_PLAYER_ROLE2.eADPR_CATCHER:
                        return BPLAYER_DEF_POSITION.eBPDP_CATCHER;
                    case AIDEF_PLAYER_ROLE2.eADPR_PITCHER:
                        return BPLAYER_DEF_POSITION.eBPDP_PITCHER;
                    case AIDEF_PLAYER_ROLE2.eADPR_FBMAN:
                        return BPLAYER_DEF_POSITION.eBPDP_1STBASE;
                    case AIDEF_PLAYER_ROLE2.eADPR_SBMAN:
                        return BPLAYER_DEF_POSITION.eBPDP_2STBASE;
                    case AIDEF_PLAYER_ROLE2.eADPR_TBMAN:
                        return BPLAYER_DEF_POSITION.eBPDP_3STBASE;
                    case AIDEF_PLAYER_ROLE2.eADPR_SSMAN:
                        return BPLAYER_DEF_POSITION.eBPDP_SSMAN;
                    case AIDEF_PLAYER_ROLE2.eADPR_LFMAN:
                        return BPLAYER_DEF_POSITION.eBPDP_LFMAN;
                    case AIDEF_PLAYER_ROLE2.eADPR_CFMAN:
                        return BPLAYER_DEF_POSITION.eBPDP_CFMAN;
                    case AIDEF_PLAYER_ROLE2.eADPR_RFMAN:
                        return BPLAYER_DEF_POSITION.eBPDP_RFMAN;
                }
            }
        }

        return BPLAYER_DEF_POSITION.eBPDP_DH;
    }

    /// <summary>
    /// Returns m_BatterCurrLineUP unchanged, the order that SetCurrBatterOrder or
    /// SetNextBatterOrder last set.
    /// </summary>
    public BATTER_LINEUP GetBatterNextLineUP()
    {
        return m_BatterCurrLineUP;
    }

    /// <summary>
    /// Wraps with modulo, so a value equal to eBL_MAX maps to slot 0.
    /// </summary>
    public AIPlayer GetBatter(BATTER_LINEUP lineup)
    {
        int index = (int)lineup % (int)BATTER_LINEUP.eBL_MAX;
        return m_BatterLineUpList[index];
    }


    public AIPlayer GetBatter()
    {
        return m_BatterLineUpList[(int)m_BatterCurrLineUP];
    }

    public AIPlayer GetPitcher()
    {
        return m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
    }

    public AIPlayer GetCatcher()
    {
        return m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER];
    }
    /// <summary>
    /// Returns the first batter whose card position is designated hitter, or null when the lineup
    /// has none.
    /// </summary>
    public AIPlayer GetDHBatter()
    {
        for (int i = 0; i < (int)BATTER_LINEUP.eBL_MAX; ++i)
        {
            if (m_BatterLineUpList[i].m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_DH)
            {
                return  m_BatterLineUpList[i];
            }
        }
        return null;
    }

    public AIPlayer GetCurrentBatter()
    {
        return m_PlayerBatter;
    }
    public AIPlayer GetSubPitcher(int index)
    {
        return m_SubPitcherList[index];
    }

    public AIPlayer GetSubBatter(int index)
    {
        return m_SubBatterList[index];
    }

    public void AddInningScore(int inning)
    {
        m_AITeam.AddScore(inning);
    }

    /// <summary>
    /// The inning is used directly as an index into m_AITeam.m_InningScore. The counters below
    /// likewise read and write the shared AISimulationTeam object.
    /// </summary>
    public int GetInningScore(int inning)
    {
        return m_AITeam.m_InningScore[inning];
    }

    public void SetInningScore(int inning, int score)
    {
        m_AITeam.m_InningScore[inning] = score;
    }

    public void AddHit()
    {
        m_AITeam.m_HCount ++;
    }

    public int GetHit()
    {
        return m_AITeam.m_HCount;
    }

    public void SetHit(int hit)
    {
        m_AITeam.m_HCount = hit;
    }

    public void AddRun()
    {
        m_AITeam.m_Score ++;
    }

    public int GetRun()
    {
        return m_AITeam.m_Score;
    }

    public void SetRun(int run)
    {
        m_AITeam.m_Score = run;
    }

    public void AddBall()
    {
        m_AITeam.m_BBCount ++;
    }

    public int GetBall()
    {
        return m_AITeam.m_BBCount;
    }

    public void SetBall(int ball)
    {
        m_AITeam.m_BBCount = ball;
    }

    public int GetError()
    {
        return m_AITeam.m_ErrorCount;
    }
    /// <summary>
    /// 한글 이름 카드 활성화
    /// </summary>
    /// <param name="bActive"></param>
    public void ActiveNameCard(bool bActive)
    {
        BipedLinker biped = null;
        // Both loops run eBL_MAX times, the defender loop included, and they toggle the name and
        // attribute cards together.
        for (int i = 0; i < (int)BATTER_LINEUP.eBL_MAX; i++)
        {
            biped = m_DefenderLineUpList[i].GetBipedLinker();
            if (biped != null)
            {
                biped.ActiveNameCard(bActive);
                biped.ActiveAttrCard(bActive);
            }
        }
        for (int i = 0; i < (int)BATTER_LINEUP.eBL_MAX; i++)
        {
            biped = m_BatterLineUpList[i].GetBipedLinker();
            if (biped != null)
            {
                biped.ActiveNameCard(bActive);
                biped.ActiveAttrCard(bActive);
            }
        }
    }

    public void ClearAttrText2Defense()
    {
        BipedLinker biped = null;
        // Labels each of the first 9 fielders with their defence value, truncated to an integer by
        // the cast.
        for (int i = 0; i < 9; i++)
        {
            biped = m_DefenderLineUpList[i].GetBipedLinker();
            if (biped != null)
            {
                int nValue = (int)m_DefenderLineUpList[i].m_AIPlayerData.CommonDefence(true);
                string strValue = string.Format("수비 {0}", nValue);
                m_DefenderLineUpList[i].GetBipedLinker().SetAttrText(strValue);
            }
        }
    }
  
    public void ClearAttrText2Attack()
    {
        BipedLinker biped = null;
        for (int i = 0; i < 9; i++)
        {
            biped = m_BatterLineUpList[i].GetBipedLinker();
            if (biped != null)
            {

                // The speed label depends on each batter's current AI role, so it reflects
                // whatever role was last built for that player.
                int nValue = (int)m_BatterLineUpList[i].m_AIPlayerData.CommonSpeed(m_BatterLineUpList[i].GetAIRole(), true);
                string strValue = string.Format("주력 {0}", nValue);
                m_BatterLineUpList[i].GetBipedLinker().SetAttrText(strValue);
            }
        }
    }


    public void UpdateTeamCalcAIStat()
    {
        // Recalculates stats and attribute text for every registered player. This happens only
        // when this team's ID matches the team UID in the stored personal info, so other teams are
        // left untouched.
        if (m_TeamID == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)
        {
            foreach (KeyValuePair<uint, AIPlayer> entry in m_PlayerList)
            {
                entry.Value.CalcAIStat();
                entry.Value.UpdateAttrText();
            }
        }
    }

    #endregion
}
