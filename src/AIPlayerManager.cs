/*
 * Coordinates the AI side of a baseball scene. It holds the attacking and defending TeamManager
 * references, the base and batter-box scene objects, and per-play state such as ball status, the
 * catching player, the relay man and the throw target. Initilaize must run before the other calls:
 * it allocates the arrays, creates the base-runner manager and the batting and pitcher info, finds
 * the base objects by name and loads the global constant table. Most runner requests are forwarded
 * to AIBaseRunnerManager. ActiveThrow reads the globally attached player and the base player list
 * to pick a receiver. FindRunnerHoldTarget and CalcExecuteAILeadLength turn the count, runner
 * positions and stats into a runner to hold or a lead level.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class AIPlayerManager {
    /// <summary>
    /// Holds the hitter and the base runners, addressed by attack role. StartChangeInning reads
    /// slots 0 to 3 by integer index. It is created in Initilaize, so calls that go through it fail
    /// before then.
    /// </summary>
    public AIBaseRunnerManager		m_BaseRunnerManager;
    
    /// <summary>
    /// Nine player IDs, allocated in Initilaize and filled by InitializeAtkPlayerList.
    /// </summary>
    private uint[] 					m_AtkPlayerIDList;

    /// <summary>
    /// Fallback receiver for ActiveThrow and SetToThrowThrow when no base is chosen, or when an
    /// outfielder cannot reach the chosen base. InitializeETCStatus sets it back to null.
    /// </summary>
    private AIPlayer				m_DefRelayMan;
    
    /// <summary>
    /// Four slots indexed by AIBASE_PLAYER_ROLE cast to int, read by GetBasePlayer, ActiveThrow and
    /// SetToThrowThrow. InitializeETCStatus sets every slot back to null.
    /// </summary>
    private AIPlayer[]				m_BasePlayerList;
    
    /// <summary>
    /// Receiver recorded by SetToThrowThrow without starting a throw. ClearToThrowPlayer and
    /// InitializeETCStatus set it back to null.
    /// </summary>
    private AIPlayer				m_ToThrowPlayer;

    /// <summary>
    /// The catching player and the hustle player and type below are plain stored values.
    /// InitializeETCStatus does not reset them, so they keep their values across plays until they
    /// are set again.
    /// </summary>
    private AIPlayer				m_CatchingPlayer;

    private AIPlayer				m_CatchingHustlePlayer;

    private AI_HUSTLE_TYPE			m_CatchingHustleType;

    
    /// <summary>
    /// Reset to eABS_NONE by InitializeETCStatus.
    /// </summary>
    private AI_BALL_STATUS			m_AIBallStatus;
    
    /// <summary>
    /// Written through SetAIBallDeadAdvanceType, which can also cancel runner advances as it stores
    /// the value.
    /// </summary>
    private AI_BALL_DEAD_ADVANCE_TYPE		m_AIBallDeadAdvanceType;

    public AIBattingInfo			m_BattingInfo;
    public GamePitcherInfo			m_PitcherInfo;

    public AIPlayer					m_WinningHitBatter;

    public HDLSceneManager			m_HDLSceneManager;
    public HLSceneManager			m_HLSceneManager;

    /// <summary>
    /// Two 20-entry tables that ClearFindElement resets together, entry by entry.
    /// </summary>
    private FindPlayerElement[]		m_FindPlayerList;    
    private FindPlayerElement[]		m_FindHPlayerList;
    
    /// <summary>
    /// Looked up by object name in Initilaize. GameObject.Find returns null when no object has that
    /// name, so later reads of transform.position would then throw.
    /// </summary>
    public GameObject				m_BaseHome;
    public GameObject				m_Base1st;
    public GameObject				m_Base2st;
    public GameObject				m_Base3st;
    public GameObject				m_1stDugBase;
    public GameObject				m_3stDugBase;
    public GameObject				m_HitRBase;
    public GameObject				m_HitLBase;

    /// <summary>
    /// Initilaize allocates two empty slots indexed by TEAM_TYPE. Both must be filled before
    /// SetAttackTeam or SetDefenseTeam is called.
    /// </summary>
    public TeamManager[]			m_TeamManager;	
    
    /// <summary>
    /// These two references point into m_TeamManager. SwapTeam exchanges them without changing the
    /// array.
    /// </summary>
    public TeamManager				m_DefenseTeam;
    public TeamManager				m_AttackTeam;

    public JudgeMananager			m_JudgeManager;

    public AIDformation				m_FormFuncManager;

    private BGlobalConstTBL			m_GlobalConstTBL;
    
    private bool					m_bRunnerHoldThrow;
    
    public int						m_nHomeInRunnerCount;
    
    /// <summary>
    /// Only the formation manager is created here. Every other member waits for Initilaize.
    /// </summary>
    public AIPlayerManager(){
        m_FormFuncManager = new AIDformation();
    }
    
    ~AIPlayerManager(){
        m_FormFuncManager = null;
    }

    /// <summary>
    /// Returns the HL scene's pitcher whenever an HL scene manager is set. Otherwise it asks the
    /// defense team for the player in the pitcher role.
    /// </summary>
    public AIPlayer GetPitcher() {
        if(null != m_HLSceneManager) {
            return m_HLSceneManager.m_PlayerPitcher;
        }
        
        return m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
    }
    
    public AIPlayer GetHitter() {
        return m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
    }
    
    public AIPlayer GetCatcher() {
        return m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
    }

    /// <summary>
    /// Plain setter. It does not validate against the current play state.
    /// </summary>
    public void SetAIBallStatus(AI_BALL_STATUS aiBallStaus) {
        m_AIBallStatus = aiBallStaus;
    }
    
    /// <summary>
    /// Selects one of the two m_TeamManager entries. Only the indices 0 and 1 exist, so teamType
    /// must cast to one of them.
    /// </summary>
    public void SetAttackTeam(TEAM_TYPE teamType) {
        m_AttackTeam = m_TeamManager[(int)teamType];
    }

    public void SetDefenseTeam(TEAM_TYPE teamType) {
        m_DefenseTeam = m_TeamManager[(int)teamType];
    }
    
    public AIBaseRunnerManager GetBaseRunnerManager() {
        return m_BaseRunnerManager;
    }
    
    
    /// <summary>
    /// Exchanges attack and defense in place. Calling it twice restores the original assignment.
    /// </summary>
    public void SwapTeam() {
        TeamManager temp;
        
        temp = m_DefenseTeam;
        m_DefenseTeam = m_AttackTeam;
        m_AttackTeam = temp;
    } 
    
    public AI_BALL_STATUS GetAIBallStatus() { 
        return m_AIBallStatus;
    }
    
	/// <summary>
	/// Every type is stored. Only eABDAT_TWO_BASE has a side effect: the runner manager cancels
	/// runs to the next base. Any other type leaves runner state untouched.
	/// </summary>
	public void SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE AIBallDeadAdvanceType)
	{
        m_AIBallDeadAdvanceType = AIBallDeadAdvanceType;
        
        switch(AIBallDeadAdvanceType) {
        
        case AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE:
            m_BaseRunnerManager.SetCancelRunNextBase();
            break;
        }
    }

    public AI_BALL_DEAD_ADVANCE_TYPE GetAIBallDeadAdvanceType()
    {	
        return m_AIBallDeadAdvanceType; 
    }    
    
    public void SetCatchingPlayer(AIPlayer aiPlayer) {
        m_CatchingPlayer = aiPlayer;
    }
    
    public AIPlayer GetCatchingPlayer() {
        
        return m_CatchingPlayer;
    }  

    public void SetCatchingHustlePlayer(AIPlayer aiPlayer) {
        m_CatchingHustlePlayer = aiPlayer;
    }
    
    public AIPlayer GetCatchingHustlePlayer() {
        return m_CatchingHustlePlayer;
    }

    public void SetCatchingHustleType(AI_HUSTLE_TYPE aiHustleType) {
        m_CatchingHustleType = aiHustleType;
    }
    
    public AI_HUSTLE_TYPE GetCatchingHustleType() {
        return m_CatchingHustleType;
    }

    /// <summary>
    /// Resolves the AIPlayer through the LinkData component on the animated object and forwards the
    /// finished motion to it. The object must carry LinkData, or the call on a null component
    /// throws.
    /// </summary>
    public void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {
        LinkData linkData = go.GetComponent<LinkData>();

        AIPlayer aiPlayer = linkData.GetAIPlayer();
        
        aiPlayer.OnMotionComplete(motion);
    }
    
    /// <summary>
    /// Resets all 20 entries of both tables to time 1000, no player and no catch type. The arrays
    /// must already exist, so this can only run after Initilaize has allocated them.
    /// </summary>
    public void ClearFindElement() {
        
        for(int i = 0; i < 20 ; i++) {
            m_FindPlayerList[i].fTime		= (float)1000.0f;
            m_FindPlayerList[i].aiPlayer	= null;
            m_FindPlayerList[i].catchType	= DEFENDER_CATCH_TYPE.eMCT_NONE;
            
            m_FindHPlayerList[i].fTime		= (float)1000.0f;
            m_FindHPlayerList[i].aiPlayer	= null;
            m_FindHPlayerList[i].catchType	= DEFENDER_CATCH_TYPE.eMCT_NONE; 	
        }
    }

    /// <summary>
    /// Builds all owned state in order and always returns true. bJudge only decides whether a judge
    /// manager is created and initialized. Scene objects are found by name here, so the scene must
    /// already contain them.
    /// </summary>
    public bool Initilaize(bool bJudge) {
        m_AtkPlayerIDList = new uint[9];
        m_BasePlayerList = new AIPlayer[4];
        m_FindPlayerList = new FindPlayerElement[20];
        m_FindHPlayerList = new FindPlayerElement[20];
        
        // Each slot receives a fresh element before ClearFindElement writes its fields.
        for (int i = 0; i < 20; i++) {
            m_FindPlayerList[i] = new FindPlayerElement();
            m_FindHPlayerList[i] = new FindPlayerElement();
        }
        
        ClearFindElement();
        
        m_TeamManager = new TeamManager[2];
        
        m_BaseRunnerManager = new AIBaseRunnerManager();
        // The runner manager receives this manager, so it can call back into it.
        m_BaseRunnerManager.Initilaize(this);
        
        m_BattingInfo = new AIBattingInfo();
        
        m_PitcherInfo = new GamePitcherInfo();
        m_PitcherInfo.Init();
        
        m_BaseHome = GameObject.Find("HomeBase");
        m_Base1st = GameObject.Find("1stBase");
        m_Base2st = GameObject.Find("2stBase");
        m_Base3st = GameObject.Find("3stBase");
        m_1stDugBase = GameObject.Find("1stDugBase");
        m_3stDugBase = GameObject.Find("3stDugBase");
        m_HitRBase = GameObject.Find("HitRBase");
        m_HitLBase = GameObject.Find("HitLBase");
        
        // Without bJudge, m_JudgeManager is left unassigned.
        if(bJudge) {
            m_JudgeManager = new JudgeMananager();
            m_JudgeManager.Initialize(this);
        }
        
        // The as cast yields null if the returned table is not a BGlobalConstTBL.
        // CalcExecuteAILeadLength reads every one of its constants from this table.
        m_GlobalConstTBL = GlobalData.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;    

        return true;
    }
    
    public AIPlayer GetDefRelayMan() {
        return m_DefRelayMan;
    }
    
    /// <summary>
    /// The role is used directly as an array index into the four base slots.
    /// </summary>
    public AIPlayer GetBasePlayer(AIBASE_PLAYER_ROLE baseRole) {
        return m_BasePlayerList[(int)baseRole];
    }

    /// <summary>
    /// Sends every remaining runner toward the dugout of the current attacking team. When that
    /// team's dugout type is home, the target is the first-base dugout; otherwise it is the
    /// third-base dugout.
    /// </summary>
    public void StartChangeInning() {
        Vector3 rivalDugPos = Vector3.zero;
        
        if(m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTT_HOME) {
            rivalDugPos = m_1stDugBase.transform.position;
        }
        else {
            rivalDugPos = m_3stDugBase.transform.position;
        }
        
        // Slots 0 to 3 are cast to AIATK_PLAYER_ROLE, so slot order must match the role enum
        // order. Empty slots are skipped.
        for(int i=0; i<4; i++) {
            AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(i);
            
            if(null != aiPlayer) {
                // The runner is put out first, then given a slow run of 2.0 toward the dugout and
                // removed from the minimap. After the loop the whole minimap is cleared.
                m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)i);
                
                aiPlayer.InitASlowRunAI(rivalDugPos, 2.0f, AI_RUN_TYPE.eART_SLOW_RUN);
			
                m_HDLSceneManager.RemoveFromMinimap(aiPlayer);
            }
        }

        m_HDLSceneManager.CelarMinimap();
    }

    /// <summary>
    /// The position is set before Initialize, so initialization already sees the placed player.
    /// </summary>
    public AIPlayer AddPlayer(uint TeamNo, BPlayerCardBaseInfo baseInfo, AIPLAYER_ROLE aiRole, Vector3 Pos) {
        AIPlayer aiPlayer = GameRule.CreateAIPlayer(this, TeamNo, baseInfo, aiRole);
        
        aiPlayer.SetPosition(Pos);
        
        aiPlayer.Initialize(this);
        
        return aiPlayer;
    }
    
    /// <summary>
    /// Resets the per-play throw and ball state: relay man, throw target, ball status, dead-ball
    /// advance type and all base players. The catching fields are not touched.
    /// </summary>
    public void InitializeETCStatus() {        
        m_DefRelayMan 				= null;
        m_ToThrowPlayer 			= null;
        m_AIBallStatus 				= AI_BALL_STATUS.eABS_NONE;
        m_AIBallDeadAdvanceType 	= AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE;

        for (int i = 0; i < m_BasePlayerList.Length; i++) {
            m_BasePlayerList[i] = null;
        }
    }
    
    public int GetBaseRunnerCount() {
        return m_BaseRunnerManager.GetBaseRunnerCount();
    }

    /// <summary>
    /// Maps attack roles one to one onto player roles. Any other value yields eAPR_NONE.
    /// </summary>
    private AIPLAYER_ROLE RoleConverter(AIATK_PLAYER_ROLE playerRole) {
        switch (playerRole) {
        case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
            return AIPLAYER_ROLE.eAPR_1ST_RUNNER;
            
        case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
            return AIPLAYER_ROLE.eAPR_2ST_RUNNER;
            
        case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
            return AIPLAYER_ROLE.eAPR_3ST_RUNNER;
            
        case AIATK_PLAYER_ROLE.eAAPR_HITTER:
            return AIPLAYER_ROLE.eAPR_HITTER;
            
        default:
            break;
        }
        
        return AIPLAYER_ROLE.eAPR_NONE;
    }
    
    /// <summary>
    /// Returns the world position of the base object for a role. Any other role yields
    /// Vector3.zero, which callers cannot tell apart from a real position at the origin.
    /// </summary>
    public Vector3 GetBaseRolePos(AIBASE_PLAYER_ROLE baseRole) {
        switch(baseRole) {
        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
            return m_Base1st.transform.position;
            
        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
            return m_Base2st.transform.position;
            
        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
            return m_Base3st.transform.position;
            
        case AIBASE_PLAYER_ROLE.eABPR_HOME:
            return m_BaseHome.transform.position;
            
        default:
            break;
        }
        
        return Vector3.zero;
    }
    
    /// <summary>
    /// Forward and back runs to the same base resolve to the same position; for example,
    /// eABR_BACK_TO_2B gives the second base position. Only eABR_TO_HOME maps to home, and any
    /// other value yields Vector3.zero.
    /// </summary>
    public Vector3 GetBaseRunningTargetPos(AI_BASE_RUNNING targetBase) {
        switch(targetBase) {
        case AI_BASE_RUNNING.eABR_TO_1B:
        case AI_BASE_RUNNING.eABR_BACK_TO_1B:         
            return m_Base1st.transform.position;   
            
        case AI_BASE_RUNNING.eABR_TO_2B:
        case AI_BASE_RUNNING.eABR_BACK_TO_2B:         
            return m_Base2st.transform.position;       
            
        case AI_BASE_RUNNING.eABR_TO_3B:
        case AI_BASE_RUNNING.eABR_BACK_TO_3B:       
            return m_Base3st.transform.position;        
            
        case AI_BASE_RUNNING.eABR_TO_HOME:
            return m_BaseHome.transform.position;        
            
        default:
            break;
        }
        
        return Vector3.zero;
    }
 
    /// <summary>
    /// Same grouping as GetBaseRunningTargetPos, but it returns the base role. Unmapped values give
    /// eABPR_NONE.
    /// </summary>
    public AIBASE_PLAYER_ROLE ConverterTargetBase(AI_BASE_RUNNING targetBase) {     
              
        switch(targetBase) {
        case AI_BASE_RUNNING.eABR_TO_1B:
        case AI_BASE_RUNNING.eABR_BACK_TO_1B:         
            return AIBASE_PLAYER_ROLE.eABPR_1STBASE;   
            
        case AI_BASE_RUNNING.eABR_TO_2B:
        case AI_BASE_RUNNING.eABR_BACK_TO_2B:         
            return AIBASE_PLAYER_ROLE.eABPR_2STBASE;       
            
        case AI_BASE_RUNNING.eABR_TO_3B:
        case AI_BASE_RUNNING.eABR_BACK_TO_3B:       
            return AIBASE_PLAYER_ROLE.eABPR_3STBASE;        
            
        case AI_BASE_RUNNING.eABR_TO_HOME:
            return AIBASE_PLAYER_ROLE.eABPR_HOME;        
            
        default:
            break;
        }
        
        return AIBASE_PLAYER_ROLE.eABPR_NONE;
    }
    
    /// <summary>
    /// Creates the player from the given lineup slot and places it by role. The hitter goes to the
    /// left or right hit base according to handedness. Each runner stands on its base facing a
    /// fixed point. The player is then registered with the runner manager under the scene's play
    /// type. A role outside these cases is registered without a role or position being set.
    /// </summary>
    public void CreateAtkPlayer(int BatterCurrLineUP, AIATK_PLAYER_ROLE playerRole) {
        AIPlayer aiPlayer = m_AttackTeam.CreateBatterAndEquip(BatterCurrLineUP, playerRole);

        switch(playerRole) {
        case AIATK_PLAYER_ROLE.eAAPR_HITTER:
            aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_HITTER);
            
            if(aiPlayer.IsLeftHitter()) {
                aiPlayer.SetPosition(m_HitLBase.transform.position);                
            }
            else {
                aiPlayer.SetPosition(m_HitRBase.transform.position);
            }
            break;

        case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:  
            aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_1ST_RUNNER);
            aiPlayer.SetPosition(m_Base1st.transform.position);
            aiPlayer.LookAt(Vector3.zero, false);	
            break;

        case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
            aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_2ST_RUNNER);
            aiPlayer.SetPosition(m_Base2st.transform.position);
            aiPlayer.LookAt(new Vector3(19.27f, 0.0f, 19.27f), false);            
            break;
            
        case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
            aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_3ST_RUNNER);
            aiPlayer.SetPosition(m_Base3st.transform.position);
            aiPlayer.LookAt(new Vector3(0.0f, 0.0f, 38.96f), false);
                        
            break;
        }
        
        m_BaseRunnerManager.CreatePlayer(m_HDLSceneManager.m_PlayType, aiPlayer);          
    }
    
    /// <summary>
    /// With bBatterBox set, the batter stands at x = 4.6 if left-handed or x = -4.6 otherwise,
    /// facing the matching hit base. Without it, the batter stands on the hit base with a zero
    /// rotation.
    /// </summary>
    public void BatterSetBatterPosition(AIPlayer aiBatter, bool bBatterBox = false) {
        if(aiBatter.IsLeftHitter()) {
            if(bBatterBox) {
                aiBatter.SetPosition(new Vector3(4.6f, 0.0f, 0.0f));
                aiBatter.LookAt(m_HitLBase.transform.position, false);
            }
            else {
                aiBatter.SetPosition(m_HitLBase.transform.position);
                aiBatter.GetGameObject().transform.rotation = Quaternion.Euler(Vector3.zero);                
            }
        }
        else {
            if(bBatterBox) {
                aiBatter.SetPosition(new Vector3(-4.6f, 0.0f, 0.0f));
				aiBatter.LookAt(m_HitRBase.transform.position, false);
            }
            else {      
                aiBatter.SetPosition(m_HitRBase.transform.position);
                aiBatter.GetGameObject().transform.rotation = Quaternion.Euler(Vector3.zero);                
            }
        }
    }
    
    /// <summary>
    /// The attack team picks the lineup slot itself. The batter is placed with the default
    /// bBatterBox of false, so it lands on a hit base rather than in the box.
    /// </summary>
    public void CreateAtkPlayer() {
        AIPlayer aiPlayer = m_AttackTeam.CreateBatterAndEquip(this);
        
        BatterSetBatterPosition(aiPlayer);

        m_BaseRunnerManager.CreatePlayer(m_HDLSceneManager.m_PlayType, aiPlayer);
    }
    
    /// <summary>
    /// Chooses the idle motion by role. The catcher gets C_WAIT and fielders get D_WAIT. The
    /// pitcher gets P_WAIT_2 with empty bases and P_WAIT_1 when any runner is on. Every player is
    /// then turned toward the origin.
    /// </summary>
    public void SetDefBasicMotion(AIPlayer aiPlayer) {
        if(aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER) {
            aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
        }
        else if(aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER){
            if(m_BaseRunnerManager.IsEmptyBaseRunner()) {
                aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_2);
            }
            else{
                aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
            }
        }
        else{
            aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
        }
        
        aiPlayer.LookAt(Vector3.zero, false);
    }
    
    /// <summary>
    /// Copies exactly the first nine IDs and always returns true. playerIDList needs at least nine
    /// entries, or the copy throws IndexOutOfRangeException.
    /// </summary>
    public bool InitializeAtkPlayerList(uint teamNo, uint[] playerIDList) {
        for(int i=0; i< 9 ; i++) {
            m_AtkPlayerIDList[i] = playerIDList[i];
        }        
        
        return true;
    }
    
    public void ClearAllPlayer() {
        m_BaseRunnerManager.ClearAllPlayer();
    }
    
    public AIPlayer GetToThrowPlayer() {
        return m_ToThrowPlayer;
    }
    
    public void ClearToThrowPlayer() {
        m_ToThrowPlayer = null;
    }

    /// <summary>
    /// Decides a throw for the globally attached fielder and returns whether the request was
    /// handled. eABPR_NONE means a throw to the relay man. A base role means a throw to that base's
    /// player. When the receiver is not yet on the base, the request may become a base-coverage
    /// move or a run-and-throw instead of a throw.
    /// </summary>
    public bool ActiveThrow(AIBASE_PLAYER_ROLE aiBase) {
        AIPlayer attachedPlayer = GlobalData.GetAttachedPlayer();

        if(null == attachedPlayer) {
            return false;
        }

        if(!attachedPlayer.IsPossibleThrow()) {
            return false;
        }
        
        // The fielder is already aimed at this base, so a repeat request counts as handled without
        // starting a new throw.
        if(null != attachedPlayer.GetThrowToTarget() && attachedPlayer.GetThrowToTarget().GetBaseRole() == aiBase) {
            return true;
        }
        
        AIPlayer toThrowPlayer = null;
        
        if(aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE) {
            // With no base chosen, an infielder, a player covering a base, or the relay man
            // himself is treated as handled without throwing. Only the remaining cases target the
            // relay man.
            if(attachedPlayer.IsInFielder()) {
                return true;
            }

            if(AIBASE_PLAYER_ROLE.eABPR_NONE != attachedPlayer.GetBaseRole()) {
                return true;
            }
            
            if(m_DefRelayMan == attachedPlayer) {
                return true;
            }
            
            toThrowPlayer = m_DefRelayMan;
        }
        else {
            // Throwing to the base the fielder is covering is refused, as is a base with no player
            // assigned.
            if(attachedPlayer.GetBaseRole() == aiBase) {
                return false;
            }
            
            toThrowPlayer = m_BasePlayerList[(int)aiBase];
            
            if(null == toThrowPlayer) {
                return false;
            }
            
            // The receiver has not reached the base. Either the attached player takes over
            // coverage and moves to tagRunPos, or an infielder runs the ball there himself. Both
            // of these paths return true. Otherwise the code falls through to a normal throw.
            if (!toThrowPlayer.IsBaseReach()) {
                Vector3 tagRunPos = Vector3.zero;

                if (attachedPlayer.RequestCheckAndChangeBaseMan(toThrowPlayer, attachedPlayer, out tagRunPos)) {
                    attachedPlayer.ActiveMoveAI(tagRunPos);

                    return true;
                }
                else {
                    if (attachedPlayer.IsInFielder()) {
                        attachedPlayer.ActiveRunThrowAI(toThrowPlayer);

                        return true;
                    }
                }
            }
          
            // An outfielder who CalcPossible2Throw says cannot reach the base throws to the relay
            // man instead.
            if(!attachedPlayer.IsInFielder()) {    
                if(!attachedPlayer.CalcPossible2Throw(toThrowPlayer)) {
                    toThrowPlayer = m_DefRelayMan;
                }
            }
        }
            
        // Guards against a throw to oneself, for example when the relay man fallback is the
        // attached player. The final result is whatever ActiveThrowAI reports.
        if(attachedPlayer == toThrowPlayer) {
            return false;
        }
        
                
        if(!attachedPlayer.ActiveThrowAI(toThrowPlayer)) {
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Records the receiver using the same choice rule as ActiveThrow, without checking reach or
    /// starting any AI.
    /// </summary>
    public void SetToThrowThrow(AIBASE_PLAYER_ROLE aiBase) {       
        if(aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE) {
            m_ToThrowPlayer = m_DefRelayMan;
        }
        else{
            m_ToThrowPlayer = m_BasePlayerList[(int)aiBase];
        }
    }
    
    public bool ActiveRun(AI_BASE_RUNNING aiBase) {
        return m_BaseRunnerManager.ActiveRun(aiBase);
    }
    
    public bool ActiveBackRun(AI_BASE_RUNNING aiBase) {
        // Always passes false as the second argument to the runner manager.
        return m_BaseRunnerManager.ActiveBackRun(aiBase, false);
    }
    
    public bool ActiveAllNextBaseRun() {
        return m_BaseRunnerManager.ActiveAllNextBaseRun();
    }
    
    public bool ActiveAllBackBaseRun() {		
        return m_BaseRunnerManager.ActiveAllBackBaseRun();
    }
    
    public void SelectStealToggle(AI_BASE_RUNNING aiBase) {		
        m_BaseRunnerManager.SelectStealToggle(aiBase);
    }
    
    /// <summary>
    /// Returns true only for a non-null runner who is off base and whose root dummy lies closer to
    /// CatchPlayerPos than fRange. For example, with fRange 3 and a distance of 2.5, it returns
    /// true.
    /// </summary>
    public bool GetTagOutPossibleRunner(Vector3 CatchPlayerPos, AIPlayer runPlayer, float fRange) {
        if (null != runPlayer) {
            if (!runPlayer.IsBaseReach()) {
                Vector3 runPlayerPos = runPlayer.GetObjectRootDummyPos();

                float len = Vector3.Distance(CatchPlayerPos, runPlayerPos);

                if(len < fRange) {
                    fRange = len;

                    return true;
                }
            }
        }
        
        return false;
    }
    
    /// <summary>
    /// Returns the base whose runner the pitcher should hold and outputs that runner through
    /// aiRunner, which stays null whenever eABPR_NONE is returned.
    /// </summary>
    public AIBASE_PLAYER_ROLE FindRunnerHoldTarget(out AIPlayer aiRunner) {	
        aiRunner = null;
        
        //투아웃 투스트라이크 쓰리볼 캐치시에는 주자가 나갈수 없다.
        if(m_HDLSceneManager.GetOutCount() == 2 &&
            m_HDLSceneManager.GetStrikeCount() == 2 &&
            m_HDLSceneManager.GetBallCount() == 3) {
            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }

        // With no runners there is nothing to hold. With one runner, a runner on third at lead
        // level 1 or below is not held; otherwise the first base runner reported by the runner
        // manager is held.
        if(m_BaseRunnerManager.GetBaseRunnerCount() == 0) {
            return AIBASE_PLAYER_ROLE.eABPR_NONE;	
        } 
        else if(m_BaseRunnerManager.GetBaseRunnerCount() == 1) {
            // 1인 상황에서는 3루상의 주자는 나갈 수 없다.
            AIPlayer temp = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        
            if(null != temp &&
               m_BaseRunnerManager.GetLeadLevel() <= 1) {
                return AIBASE_PLAYER_ROLE.eABPR_NONE;
            }
            
            return (AIBASE_PLAYER_ROLE)m_BaseRunnerManager.GetFirstBaseRunner(out aiRunner);			
        }
        
        //2명 이상 일경우
        AIPlayer b1Runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
        AIPlayer b2Runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        AIPlayer b3Runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        
        // At a low lead level only two layouts pick a runner. First and second occupied with third
        // empty holds second. First and third occupied with second empty holds first. Any other
        // layout, such as loaded bases, holds nobody.
        if(m_BaseRunnerManager.GetLeadLevel() <= 1) {
            if(null != b1Runner &&
               null != b2Runner &&
               null == b3Runner) {
                aiRunner = b2Runner;
                return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
            }
            else if(null != b1Runner &&
                    null == b2Runner &&
                    null != b3Runner) {
                aiRunner = b1Runner;
                return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
            }
            
            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }
        else {            
            List<AIPlayer> holdTargetList = new List<AIPlayer>();
            
            if(null != b1Runner) {
                holdTargetList.Add(b1Runner);
            }
            
            if(null != b2Runner) {
                holdTargetList.Add(b2Runner);
            }
            
            if(null != b3Runner) {
                holdTargetList.Add(b3Runner);
            }
            
            AIPlayer leadRunner = null;

            // At higher lead levels the runner with the largest lead distance is held. Because the
            // comparison uses <=, a tie goes to the later base; for example, equal leads on first
            // and second hold second.
            for (int i = 0; i < holdTargetList.Count; i++) {
                if(null == leadRunner) {
                    leadRunner = holdTargetList[i];
                }
                else {
                    if(leadRunner.GetLeadDistance() <= holdTargetList[i].GetLeadDistance()) {
                        leadRunner = holdTargetList[i];
                    }
                }
            } 
            
            if(null != leadRunner) {
                if(b1Runner == leadRunner) {
                    aiRunner = b1Runner;
                    return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                }
                else if(b2Runner == leadRunner) {
                    aiRunner = b2Runner;
                    return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                }
                else if(b3Runner == leadRunner) {
                    aiRunner = b3Runner;
                    return AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                }
            }
            
            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }
    }
    
    /// <summary>
    /// Returns a lead level from 0 to 3 for the lead runner, or 0 when there is none. The score is
    /// the pitcher's CommonSpirits(false) plus a revise constant minus the runner's base-running
    /// stat. The same revise is added to every threshold, so it cancels out and the band actually
    /// depends on spirits minus stat.
    /// </summary>
    public int CalcExecuteAILeadLength() {
        AIPlayer runner = m_BaseRunnerManager.GetLeadBaseRunner();
        
        if(null != runner) {
            float leedOffPitcherRevise = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffPitcherReviseValue);
            
            float PitcherCPLB = GetPitcher().m_AIPlayerData.CommonSpirits(false) + leedOffPitcherRevise - runner.m_AIPlayerData.GetBaseRunningStat();
            
            float stealRange_0 = 0;
            float stealRange_1 = 0;
            float stealRange_2 = 0;
            float stealRange_3 = 0;
            
            // The int overload of Random.Range returns 0 to 99 inclusive.
            float rand = Random.Range(0, 100);
            
            // Six half-open bands between seven table thresholds each supply four weights. For
            // example, with thresholds 10 and 20, a spirits-minus-stat value of 15 falls in band
            // 1. A score outside every band leaves all weights at 0.
            if(PitcherCPLB >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation1stRange) + leedOffPitcherRevise &&
               PitcherCPLB < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation2stRange) + leedOffPitcherRevise) {
                stealRange_0 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case0);
                stealRange_1 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case1);
                stealRange_2 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case2);
                stealRange_3 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case3);                
            }
            else if(PitcherCPLB >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation2stRange) + leedOffPitcherRevise &&
                PitcherCPLB < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation3stRange) + leedOffPitcherRevise) {
                stealRange_0 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case0);
                stealRange_1 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case1);
                stealRange_2 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case2);
                stealRange_3 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case3);     
            }
            else if(PitcherCPLB >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation3stRange) + leedOffPitcherRevise &&
                PitcherCPLB < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation4stRange) + leedOffPitcherRevise) {
                stealRange_0 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case0);
                stealRange_1 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case1);
                stealRange_2 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case2);
                stealRange_3 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case3);                    
            }
            else if(PitcherCPLB >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation4stRange) + leedOffPitcherRevise &&
                PitcherCPLB < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation5stRange) + leedOffPitcherRevise) {
                stealRange_0 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case0);
                stealRange_1 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case1);
                stealRange_2 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case2);
                stealRange_3 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case3);                
            }
            else if(PitcherCPLB >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation5stRange) + leedOffPitcherRevise &&
                PitcherCPLB < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation6stRange) + leedOffPitcherRevise) {
                stealRange_0 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case0);
                stealRange_1 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case1);
                stealRange_2 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case2);
                stealRange_3 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case3);                
            }
            else if(PitcherCPLB >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation6stRange) + leedOffPitcherRevise &&
                PitcherCPLB < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOffCalculation7stRange) + leedOffPitcherRevise) {
                stealRange_0 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case0);
                stealRange_1 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case1);
                stealRange_2 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case2);
                stealRange_3 = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case3);                
            }
            
            // The weights are cumulative percentages. With 40, 30, 20 and 10, a roll of 75 is at
            // least 70 but below 90, so it yields 2. If all weights stay 0, every roll yields 3.
            if(rand < stealRange_0) {
                return 0;
            }
            else if(rand < (stealRange_0 + stealRange_1)) {
                return 1;
            }
            else if(rand < (stealRange_0 + stealRange_1 + stealRange_2)) {
                return 2;
            }

            return 3;       
        }
        
        return 0;
    }
}
