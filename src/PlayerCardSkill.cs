/*
 * Decides whether one player card's skill fires in the current game state. Initialize stores the
 * card and skill IDs and loads the skill row and its situation row from global tables. CheckSKill
 * then reads the shared AI simulator and returns a fixed, situation or none result, leaving the
 * outcome in m_bActive. It first checks that the card is the current batter or pitcher when the
 * situation requires it. It then hands the situation's detail type and value to IsSkillCondition,
 * which tests innings, score, runners and count itself and sends position and record types to two
 * private helpers that look the card up in its team.
 */
using UnityEngine;


public class PlayerCardSkill
{
    /// <summary>
    /// Card ID this skill belongs to; it is compared with the current batter's and pitcher's card
    /// IDs and used to find the player in a team roster.
    /// </summary>
    uint          m_nPlayerCardUID;
    int           m_nSkillID;
    /// <summary>
    /// Both rows are filled by Initialize; CheckSKill treats a null in either as a skill that can
    /// never fire.
    /// </summary>
    public BSkill              m_stSkill;
    public BSkillSituation     m_stSituation;
    /// <summary>
    /// Outcome of the last CheckSKill call; it is reset to false at the start of every call, so it
    /// never carries over from an earlier check.
    /// </summary>
    public bool m_bActive;

    public PlayerCardSkill()
    {
    }

    public int SkillID 
    {
       get
      {
        return m_nSkillID;
      }
    }
    /// <summary>
    /// Must run before CheckSKill, since that method reads only the rows loaded here.
    /// </summary>
    public void Initialize(uint nPlayerUID, int nSkillUID)
    {
        m_nPlayerCardUID      = nPlayerUID;
        m_nSkillID            = nSkillUID;

        BSkillTBL          SkillTable          = GlobalData.GetTable(TBL_NAME.eTN_SKILL_TBL) as BSkillTBL;
        BSkillSituationTBL SkillSituationTable = GlobalData.GetTable(TBL_NAME.eTN_SKILL_SITUATION_TBL) as BSkillSituationTBL;

        // The situation lookup uses the skill row's nSituationUID, so it is skipped when the skill
        // ID is not in the skill table.
        if( SkillTable.FindFromTBL(m_nSkillID, out m_stSkill) ) SkillSituationTable.FindFromTBL(m_stSkill.nSituationUID, out m_stSituation);
    }

    /// <summary>
    /// Returns eSS_FIXED for skills that are always on, eSS_SITUATION when the situation's
    /// condition holds right now, and eSS_NONE otherwise. eTeam is the side the card plays for and
    /// is passed on to the condition checks.
    /// </summary>
    public E_SKILL_SITUATION CheckSKill(TEAM_TYPE eTeam)
    {
        m_bActive = false;

        // Covers a missing Initialize call or a failed table lookup; m_bActive stays false.
        if (m_stSituation == null || m_stSkill == null) return E_SKILL_SITUATION.eSS_NONE;
        
        // A fixed skill is active with no position or game-state check at all.
        if( m_stSituation.eSituationType == E_SKILL_SITUATION.eSS_FIXED )
        {
            m_bActive = true; 
            return E_SKILL_SITUATION.eSS_FIXED;
        }

        // By default the current batter and pitcher come from the simulator itself.
        uint        nBatterUID       = GlobalData.m_PlayData.AIsimulator.GetCurrentBatter().GetPlayerCardInfo().GetCardID();
        uint        nPitcherUID      = GlobalData.m_PlayData.AIsimulator.GetCurrentPitcher().GetPlayerCardInfo().GetCardID();
        MonoBehaviourExtend pGameManager = GlobalData.GetGameManager();

        if (null != pGameManager)
        {
            int nGameClassType = pGameManager.GetClassType();
            // Only when the game manager reports class type 6 and the simulator is in the result
            // view are the IDs taken from the hit scene's batter and pitcher. The cast below
            // relies on that class type being an HDLSceneManager.
            if (nGameClassType == 6)
            {
                if (GlobalData.m_PlayData.AIsimulator.m_eViewType == eGAME_VIEW_TYPE.eGVT_RESULT)
                {
                    HDLSceneManager pSceneManager = (HDLSceneManager)GlobalData.GetGameManager();
                    nBatterUID = pSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetCardID();
                    nPitcherUID = pSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID();
                }
            }
        }
        // Batter skills fire only while this card is the one batting, and pitcher skills only
        // while it is pitching. Any other position type passes straight to the condition check.
        if (m_stSituation.eSituationPosType == E_SKILL_SITUATION_POS.eSSP_BATTER) { if (nBatterUID != m_nPlayerCardUID) return E_SKILL_SITUATION.eSS_NONE; }
        else if (m_stSituation.eSituationPosType == E_SKILL_SITUATION_POS.eSSP_PITCHER) { if (nPitcherUID != m_nPlayerCardUID) return E_SKILL_SITUATION.eSS_NONE; }

        // The assignment stores the condition result in m_bActive as well as choosing the return
        // value.
        if( (m_bActive = IsSkillCondition(m_stSituation.eSituationDetailType, m_stSituation.nSituationValue, eTeam)) == true)
        {
            Debug.Log("SKILL ACTIVE! : " + m_stSkill.szSkillName);
            return E_SKILL_SITUATION.eSS_SITUATION;
        }
        else
        {
            return E_SKILL_SITUATION.eSS_NONE;
        }       
    }

    /// <summary>
    /// Returns whether one situation detail holds in the simulator's current state. nValue is used
    /// only by the types that read it, such as an exact inning or a score margin. Position and
    /// record types index the team list with eTeam, so callers must pass a real team for those and
    /// not the default eTT_MAX.
    /// </summary>
    public bool IsSkillCondition(E_SKILL_SITUATION_DETAIL eType, int nValue = 0, TEAM_TYPE eTeam = TEAM_TYPE.eTT_MAX)
    {
        AISimulationManager         Simulation   = GlobalData.m_PlayData.AIsimulator;

        switch (eType)
        {
            // The inning bands do not overlap. For example, inning 10 matches only the 10 to 12
            // band, and innings past 12 match only an exact eSSD_INNING_VALUE.
            case E_SKILL_SITUATION_DETAIL.eSSD_INNING_1TO3: { return ( 1 <= Simulation.m_Inning && Simulation.m_Inning <= 3 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_INNING_4TO6: { return ( 4 <= Simulation.m_Inning && Simulation.m_Inning <= 6 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_INNING_7TO9: { return ( 7 <= Simulation.m_Inning && Simulation.m_Inning <= 9 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_INNING_10TO12: { return ( 10 <= Simulation.m_Inning && Simulation.m_Inning <= 12 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_INNING_VALUE: { return ( Simulation.m_Inning == nValue ) ? true : false ; }

            // CompareScore is home minus away. For example, a visitor with CompareScore 2 is
            // losing, and a home side with CompareScore -1 is losing. A tie matches only DRAW.
            case E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_LOSE: { return ( (eTeam == TEAM_TYPE.eTT_VISITOR && 0 < Simulation.CompareScore()) || (eTeam == TEAM_TYPE.eTT_HOME && 0 > Simulation.CompareScore()) ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_DRAW: { return ( 0 == Simulation.CompareScore() ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_WIN: { return ( (eTeam == TEAM_TYPE.eTT_VISITOR && 0 > Simulation.CompareScore()) || (eTeam == TEAM_TYPE.eTT_HOME && 0 < Simulation.CompareScore()) ) ? true : false; }
            // nValue is the least margin the team trails or leads by, and CompareScore is home minus
            // away: a trailing visitor or a leading home side needs CompareScore >= nValue, a
            // trailing home side or a leading visitor <= -nValue.
            case E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_TRAIL_SCORE: { return ( (eTeam == TEAM_TYPE.eTT_VISITOR && nValue <= Simulation.CompareScore()) || (eTeam == TEAM_TYPE.eTT_HOME && -nValue >= Simulation.CompareScore()) ) ? true : false; }
            // For example, with nValue 2 a home side leading 5 to 3 has CompareScore 2, and 2 <= 2
            // holds. A visitor leading 4 to 1 has CompareScore -3, and -2 >= -3 holds.
            case E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_LEAD_SCORE: { return ( (eTeam == TEAM_TYPE.eTT_VISITOR && -nValue >= Simulation.CompareScore()) || (eTeam == TEAM_TYPE.eTT_HOME && nValue <= Simulation.CompareScore()) ) ? true : false; }

            case E_SKILL_SITUATION_DETAIL.eSSD_RUNNER_NONE: { return ( E_BASE_RUNNER_STATE.None == Simulation.GetRunnerState()) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_RUNNER_1B: { return ( E_BASE_RUNNER_STATE.Base_1 == Simulation.GetRunnerState()) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_RUNNER_2B: { return ( E_BASE_RUNNER_STATE.Base_2 == Simulation.GetRunnerState()) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_RUNNER_3B: { return ( E_BASE_RUNNER_STATE.Base_3 == Simulation.GetRunnerState()) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_RUNNER_FULLBASE: { return ( E_BASE_RUNNER_STATE.Base_1_2_3 == Simulation.GetRunnerState()) ? true : false; }
            // True for any runner state other than empty bases, a lone runner on first, or Total.
            // For example, runners on second, on third, or bases loaded all qualify.
            case E_SKILL_SITUATION_DETAIL.eSSD_RUNNER_CHANCE: { return ( E_BASE_RUNNER_STATE.None != Simulation.GetRunnerState() && E_BASE_RUNNER_STATE.Base_1 != Simulation.GetRunnerState() && E_BASE_RUNNER_STATE.Total != Simulation.GetRunnerState() ) ? true : false; }

            // The position types are resolved from this card's entry in eTeam's roster.
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_INFIELDER: { return _CheckPositionType(eType, eTeam); }
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_OUTFIELDER: { return _CheckPositionType(eType, eTeam); }
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_SP: { return _CheckPositionType(eType, eTeam); }
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_RP: { return _CheckPositionType(eType, eTeam); }
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_CP: { return _CheckPositionType(eType, eTeam); }

            case E_SKILL_SITUATION_DETAIL.eSSD_COUNT_0OUT: { return ( Simulation.m_OutCount == 0 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_COUNT_1OUT: { return ( Simulation.m_OutCount == 1 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_COUNT_2OUT: { return ( Simulation.m_OutCount == 2 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_COUNT_2STRIKE: { return ( Simulation.m_StrikeCount == 2 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_COUNT_3BALL: { return ( Simulation.m_BallCount == 3 ) ? true : false; }
            // A fresh count means no strikes and no balls. A full count below means exactly two
            // strikes and three balls.
            case E_SKILL_SITUATION_DETAIL.eSSD_COUNT_NOCOUNT: { return ( Simulation.m_StrikeCount == 0 && Simulation.m_BallCount == 0 ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_COUNT_FULLCOUNT: { return ( Simulation.m_StrikeCount == 2 && Simulation.m_BallCount == 3 ) ? true : false; }

            // Every batting record, handedness matchup and pitching record type falls through to
            // _CheckRecordType with the same value and team.
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_SO:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_BB:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_HIT:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_DOUBLE:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_TRIPLE:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_HR:

            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_BEFORE_3_AB_OUT:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_BEFORE_3_AB_HIT:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_FIRST_AB:

            case E_SKILL_SITUATION_DETAIL.eSSD_B_VS_R_PITCHER:
            case E_SKILL_SITUATION_DETAIL.eSSD_B_VS_L_PITCHER:

            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_BATTER_SO:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_SO_COUNT:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_BB:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BB_COUNT:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_HIT:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_HIT_COUNT:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_HR:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_HR_COUNT:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_THROW_COUNT:

            case E_SKILL_SITUATION_DETAIL.eSSD_P_VS_L_BATTER:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_VS_R_BATTER:
            case E_SKILL_SITUATION_DETAIL.eSSD_P_VS_PH: { return _CheckRecordType(eType, nValue, eTeam); }

            // An unhandled detail type is logged as an error and treated as not met.
            default: { Debug.LogError("E_SKILL_SITUATION_DETAIL is Not Found!"); return false; }
        }
    }
    /// <summary>
    /// Looks up this card in eTeam's roster and tests its defense position or its pitching role.
    /// </summary>
    bool _CheckPositionType(E_SKILL_SITUATION_DETAIL eType, TEAM_TYPE eTeam)
    {
        AISimulationPlayer player = GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeam].GetPlayer(m_nPlayerCardUID);
        PlayerCard CrdInfor = player.GetPlayerCardInfo();
        int nPosition = CrdInfor.GetDefensePosition();
        switch (eType)
        {
            // Defense positions are compared as raw numbers: 2, 3, 4, 5 and 0 match the infielder
            // type, and 6, 7 and 8 match the outfielder type.
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_INFIELDER	: { return ( 2 == nPosition || 3 == nPosition || 4 == nPosition || 5 == nPosition || 0 == nPosition ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_OUTFIELDER	: { return ( 6 == nPosition || 7 == nPosition || 8 == nPosition ) ? true : false; }
            // Starter and reliever both require this card to be the team's pitcher right now. They
            // differ only in whether its ID equals the team's recorded starting pitcher.
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_SP			: { return ( GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeam].m_Pitcher.GetPlayerCardInfo().GetCardID() == m_nPlayerCardUID && GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeam].m_StartPitcher == m_nPlayerCardUID ) ? true : false; }
            case E_SKILL_SITUATION_DETAIL.eSSD_POS_PLAY_RP			: { return ( GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeam].m_Pitcher.GetPlayerCardInfo().GetCardID() == m_nPlayerCardUID && GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeam].m_StartPitcher != m_nPlayerCardUID ) ? true : false; }
            default																: { return false; }
        }
    }

    /// <summary>
    /// Tests this card's record for today's game or the handedness of the opposing player. It
    /// returns false when the card has no record for today.
    /// </summary>
    bool _CheckRecordType(E_SKILL_SITUATION_DETAIL eType, int nValue, TEAM_TYPE eTeam) 
    {
        AISimulationPlayer AISPlayer = GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeam].GetPlayer(m_nPlayerCardUID);
        PlayerCard         PlyrCrd   = AISPlayer.GetPlayerCardInfo();
        PlayerRecord PlayerRcd = PlyrCrd.GetTodayRecord();
        if (PlayerRcd != null)
        {
            bool IsBatting = false;
            // A team is batting when it is the visitor in the top of the inning or the home side
            // in the bottom. Batting types need IsBatting to be true, and pitching types need it
            // to be false.
            if( TEAM_TYPE.eTT_VISITOR == eTeam && INNING_TYPE.eIT_TOP == GlobalData.m_PlayData.AIsimulator.m_InningType || TEAM_TYPE.eTT_HOME == eTeam && INNING_TYPE.eIT_BOTTOM == GlobalData.m_PlayData.AIsimulator.m_InningType ) IsBatting = true;
            switch (eType)
            {
                // Each batting and pitching record type tests one fixed slot of m_Record. A slot
                // greater than zero means the condition is met.
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_SO					: { return ( IsBatting && 0 < PlayerRcd.m_Record[8] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_BB					: { return ( IsBatting && 0 < PlayerRcd.m_Record[7] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_DOUBLE				: { return ( IsBatting && 0 < PlayerRcd.m_Record[4] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_TRIPLE				: { return ( IsBatting && 0 < PlayerRcd.m_Record[5] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_HR					: { return ( IsBatting && 0 < PlayerRcd.m_Record[6] ) ? true : false; }

                // This slot must still be zero, unlike the other record checks, which need a
                // positive count.
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_FIRST_AB			: { return ( IsBatting && PlayerRcd.m_Record[2] == 0 ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_HIT					: { return ( IsBatting && 0 < PlayerRcd.GetHits() ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_BEFORE_3_AB_HIT		: { return ( IsBatting && PlayerRcd.GetHits() <= 3 ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_B_RECORD_BEFORE_3_AB_OUT		: { return ( IsBatting && 3 <= PlayerRcd.GetOuts() ) ? true : false; }

                case E_SKILL_SITUATION_DETAIL.eSSD_B_VS_R_PITCHER				:
                case E_SKILL_SITUATION_DETAIL.eSSD_B_VS_L_PITCHER				:
                    {
                        // The opposing team is the other side of eTeam, and its current pitcher is
                        // the one tested for handedness.
                        TEAM_TYPE type = (eTeam == TEAM_TYPE.eTT_VISITOR) ? TEAM_TYPE.eTT_HOME : TEAM_TYPE.eTT_VISITOR;
                        AISimulationPlayer    player  = GlobalData.m_PlayData.AIsimulator.m_Team[(int)type].m_Pitcher;
                        // Only an HDLSceneManager has a hit scene. In the result view, the hit
                        // scene's pitcher is used in its place.
                        HDLSceneManager SceneMgr = GlobalData.GetGameManager() as HDLSceneManager;
                        if (null != SceneMgr && GlobalData.m_PlayData.AIsimulator.m_eViewType == eGAME_VIEW_TYPE.eGVT_RESULT)
                        {
                            player  = SceneMgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData;
                        }
                        // A pitcher counts as left-handed when he throws left. Every other hand
                        // value counts as right.
                        bool          IsHand  = GameRule.IsLeftThrow(player.GetPlayerCardBaseInfo().GetHand());
                        // The right-handed pitcher case matches any pitcher for whom IsLeftThrow
                        // is false.
                        if      ( E_SKILL_SITUATION_DETAIL.eSSD_B_VS_R_PITCHER == eType ) { return ( IsBatting && false == IsHand ) ? true : false; }
                        else if ( E_SKILL_SITUATION_DETAIL.eSSD_B_VS_L_PITCHER == eType ) { return ( IsBatting && true == IsHand ) ? true : false; }
                        return false;
                    }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_BATTER_SO	    : { return false; }
                // Pitching record types hold only while eTeam is in the field.
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_SO_COUNT			    : { return ( !IsBatting && 0 < PlayerRcd.m_Record[31] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_BB			    : { return false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BB_COUNT			    : { return ( !IsBatting && 0 < PlayerRcd.m_Record[30] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_HIT			    : { return false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_HIT_COUNT			    : { return ( !IsBatting && 0 < PlayerRcd.m_Record[28] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_BEFORE_HR			    : { return false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_HR_COUNT			    : { return ( !IsBatting && 0 < PlayerRcd.m_Record[29] ) ? true : false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_RECORD_THROW_COUNT			    : { return ( !IsBatting && 0 < PlayerRcd.m_Record[18] ) ? true : false; }
                
                case E_SKILL_SITUATION_DETAIL.eSSD_P_VS_PH						    : { return false; }
                case E_SKILL_SITUATION_DETAIL.eSSD_P_VS_L_BATTER				    :
                case E_SKILL_SITUATION_DETAIL.eSSD_P_VS_R_BATTER				    :
                    {
                        // The opposing team's current batter is tested here. In the result view,
                        // the hit scene's batter is used in its place.
                        TEAM_TYPE type = (eTeam == TEAM_TYPE.eTT_VISITOR) ? TEAM_TYPE.eTT_HOME : TEAM_TYPE.eTT_VISITOR;
                        AISimulationPlayer    player = GlobalData.m_PlayData.AIsimulator.m_Team[(int)type].GetCurrBatter();
                        HDLSceneManager SceneMgr = GlobalData.GetGameManager() as HDLSceneManager;
                        if (null != SceneMgr && GlobalData.m_PlayData.AIsimulator.m_eViewType == eGAME_VIEW_TYPE.eGVT_RESULT )
                        {
                            player = SceneMgr.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData;
                        }

                        // A batter counts as left when he hits left (a switch hitter counts as
                        // right). Unlike the other cases here, these two do not check IsBatting.
                        bool          IsHand = GameRule.IsLeftHit(player.GetPlayerCardBaseInfo().GetHand());
                        // The right-handed batter case matches any batter for whom IsLeftHit is
                        // false.
                        if      ( E_SKILL_SITUATION_DETAIL.eSSD_P_VS_R_BATTER == eType ) { return ( false == IsHand ) ? true : false; }
                        else if ( E_SKILL_SITUATION_DETAIL.eSSD_P_VS_L_BATTER == eType ) { return ( true == IsHand ) ? true : false; }
                        return false;
                    }
            }
        }
        // Reached when the card has no record for today or the detail type is not handled here.
        return false;
    }
}
