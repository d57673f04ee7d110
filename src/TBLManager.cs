/*
 * Maps each TBL_NAME value to a resource path and a table class, builds and initializes one
 * instance per value in enum order, and serves the instances by enum index. Initilaize is the
 * entry point: it walks every value from eTN_PLAYER_TBL up to eTN_MAX, and for each one BuildClass
 * constructs the matching class and passes it the path from GetTBLName. The built tables live in
 * m_TBLArray, which GetTable reads by casting the enum to an int, so Initilaize has to succeed
 * before any lookup. GetTable also swaps a team table request for one of two loaded team tables,
 * chosen by the league version kept in global game data. GetTextAsset is a separate static helper
 * that loads a named TextAsset from the TBL asset bundle.
 */
using UnityEngine;

/// <summary>
/// Each instance owns its own table array, so two managers that are both initialized each build and
/// hold a full set of tables; only GetTextAsset is shared as a static member.
/// </summary>
public class TBLManager
{
    /// <summary>
    /// One slot per TBL_NAME value, indexed by (int)tblName and sized to eTN_MAX. It is null until
    /// Initilaize runs, and after a failed load every slot from the failing value onward stays
    /// null.
    /// </summary>
    private ClassObject[]			m_TBLArray;

    /// <summary>
    /// Does no work: the table array is created only by Initilaize, so calling GetTable on a
    /// freshly constructed manager dereferences a null array and throws.
    /// </summary>
    public TBLManager()
    {
    }

    /// <summary>
    /// Returns the path string that BuildClass passes to each table's Initialize; BuildClass is its
    /// only caller here. Every path returned from a case starts with TBL/, but the file name after
    /// it often differs from both the enum member and the class that BuildClass creates. For
    /// example, eTN_SHOP_CARDRULE_TBL gives TBL/BRulePlayerGetTBL. When tracing which data file a
    /// table reads, search by this path string rather than by the type name.
    /// </summary>
    string GetTBLName(TBL_NAME tblName)
    {
        // Every case returns directly, so there is no fall-through and no break. A value with no
        // case drops out of the switch to the error log below.
        switch (tblName)
        {
            // First case; Initilaize starts its loop at this enum value, so this path is the first
            // one any table receives.
            case TBL_NAME.eTN_PLAYER_TBL:
                return "TBL/BPlayerTBL";
            case TBL_NAME.eTN_PLAYER_POSITION_TBL:
                return "TBL/BPlayerPositionTBL";
            case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL:
                return "TBL/BPlayerStatSpecialTBL";
            case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL:
                return "TBL/BPlayerReportBatterTBL";
            case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL:
                return "TBL/BPlayerReportPitcherTBL";
            // The path leaves out the Player part of the enum member, while the class BuildClass
            // pairs with this value, BPlayerPartsItemTBL, keeps it.
            case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL:
                return "TBL/BPartsItemTBL";
            case TBL_NAME.eTN_PLAYER_TEAM_TBL:
                return "TBL/BPlayerTeamTBL";
            case TBL_NAME.eTN_PLAYER_PARTS_TBL:
                return "TBL/BPlayerPartsTBL";
            case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL:
                return "TBL/BPlayerTeamUniformTBL";
            case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL:
                return "TBL/BPlayerTeamColorTBL";
            case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL:
                return "TBL/BPlayerHitParamTBL";
            case TBL_NAME.eTN_TEAM_TBL:
                return "TBL/BTeamTBL";
            case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL:
                return "TBL/BPlayerPositionIdTBL";
            case TBL_NAME.eTN_COMMON_GROUND_TBL:
                return "TBL/BCommonGroundTBL";
            case TBL_NAME.eTN_COMMON_HELP_TBL:
                return "TBL/BCommonHelpTBL";
            // The file name spells State, matching the class BPlayerStatePitcherPitchTBL rather
            // than the STATPITCHER spelling of the enum member.
            case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL:
                return "TBL/BPlayerStatePitcherPitchTBL";
            case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL:
                return "TBL/BPartsFormHitTBL";
            case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL:
                return "TBL/BPartsFormPitchTBL";
            case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL:
                return "TBL/BPartsFormDefenceTBL";
            case TBL_NAME.eTN_COMMON_STRING_TBL:
                return "TBL/BCommonStringTBL";
            case TBL_NAME.eTN_REWARD_TBL:
                return "TBL/BRewardTBL";
            case TBL_NAME.eTN_SHOP_TBL:
                return "TBL/BShopTBL";
            // BuildClass creates BCameraDataTBL for this value, so the class name carries Data
            // while the path does not.
            case TBL_NAME.eTN_CAMERA_TBL:
                return "TBL/BCameraTBL";
            // The shop card rule value loads the file named for the player get rule, and
            // BuildClass constructs BRulePlayerGetTBL for it, so none of the shop names appear in
            // the path or class.
            case TBL_NAME.eTN_SHOP_CARDRULE_TBL:
                return "TBL/BRulePlayerGetTBL";
            case TBL_NAME.eTN_ITEM_TBL:
                return "TBL/BItemTBL";
            case TBL_NAME.eTN_RULE_ITEMGET_TBL:
                return "TBL/BRuleItemGetTBL";
            case TBL_NAME.eTN_LEAGUE_ENTER_TBL:
                return "TBL/BLeagueEnterTBL";
            // The goal value reads the league mission file, while BuildClass creates
            // BLeagueGoalTBL for it.
            case TBL_NAME.eTN_LEAGUE_GOAL_TBL:
                return "TBL/BLeagueMissionTBL";
            case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL:
                return "TBL/BLeagueMatchResultTBL";
            case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL:
                return "TBL/BLeagueSeasonResultTBL";
            case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL:
                return "TBL/BLeaguePostSeasonResultTBL";
            case TBL_NAME.eTN_LEAGUE_REWARD_TBL:
                return "TBL/BLeagueRewardTBL";
            case TBL_NAME.eTN_LEAGUE_INFO_TBL:
                return "TBL/BLeagueInfoTBL";
            case TBL_NAME.eTN_GAME_COMMON_TBL:
                return "TBL/BGameCommonTBL";
            case TBL_NAME.eTN_PLAYERCARD_TBL:
                return "TBL/BPlayerCardTBL";
            case TBL_NAME.eTN_EMBLEM_TBL:
                return "TBL/BEmblemTBL";
            case TBL_NAME.eTN_EMBLEM_RANKING_TBL:
                return "TBL/BEmblemRankingTBL";
            case TBL_NAME.eTN_TEAM_GROUP_TBL:
                return "TBL/BTeamGroupTBL";
            // This path and the next one have no TBL suffix, unlike their classes BRuleMixUpTBL
            // and BRuleEnchantTBL.
            case TBL_NAME.eTN_RULE_MIXUP_TBL:
                return "TBL/BRuleMixUp";
            case TBL_NAME.eTN_RULE_ENCHANT_TBL:
                return "TBL/BRuleEnchant";
            case TBL_NAME.eTN_COMMON_CHARGE_TBL:
                return "TBL/BCommonChargeTBL";
            case TBL_NAME.eTN_RANKING_TBL:
                return "TBL/BRankingTBL";
            // Tip strings load from BCommonTipTBL, while the class built for them is
            // BCommonTipStringTBL.
            case TBL_NAME.eTN_COMMON_TIP_STRING_TBL:
                return "TBL/BCommonTipTBL";
            case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL:
                return "TBL/BCommonTeamRateTBL";
            // Like the mixup and enchant rules, the buff and global constant paths have no TBL
            // suffix. The global constant file also has no B prefix, while its class is
            // BGlobalConstTBL.
            case TBL_NAME.eTN_GAME_BUFF_TBL:
                return "TBL/BGameBuff";
            case TBL_NAME.eTN_GLOBAL_CONST_TBL:
                return "TBL/GlobalConst";
            // The stadium ad value reads BStadiumTBL and builds BStadiumAdTBL.
            case TBL_NAME.eTN_STADIUM_AD_TBL:
                return "TBL/BStadiumTBL";
            case TBL_NAME.eTN_TEAM_DECK_TBL:
                return "TBL/BTeamDeckTBL";
            case TBL_NAME.eTN_COMMENTATOR_LIST_TBL:
                return "TBL/BCommentatorListTBL";
            case TBL_NAME.eTN_COMMENTATOR_TBL:
                return "TBL/BCommentatorTBL";
            // The mission paths put the qualifier first, as in BGuideMissionTBL for the guide
            // value, while the classes put Mission first, as in BMissionGuideTBL. The emblem
            // mission value breaks this pattern: its path and class are both named
            // BEmblemMissionTBL.
            case TBL_NAME.eTN_MISSION_GUIDE_TBL:
                return "TBL/BGuideMissionTBL";
            case TBL_NAME.eTN_MISSION_SINGLE_TBL:
                return "TBL/BSingleMissionTBL";
            case TBL_NAME.eTN_MISSION_DAILY_TBL:
                return "TBL/BDailyMissionTBL";
            case TBL_NAME.eTN_MISSION_EMBLEM_TBL:
                return "TBL/BEmblemMissionTBL";
            case TBL_NAME.eTN_MISSION_STRING_TBL:
                return "TBL/BMissionStringTBL";
            case TBL_NAME.eTN_MISSION_ASSIGN_TBL:
                return "TBL/BMissionAssignTBL";
            // The condition value loads a file named for type strings and builds
            // BMissionConditionTypeTBL. The guide alarm value that follows loads
            // BMissionGuideInfoTBL and builds BMissionGuideAlarmTBL.
            case TBL_NAME.eTN_MISSION_CONDITION_TBL:
                return "TBL/BMissionTypeStringTBL";
            case TBL_NAME.eTN_MISSION_GUIDE_ALARM_TBL:
                return "TBL/BMissionGuideInfoTBL";
            case TBL_NAME.eTN_EMBLEM_STATUS_TBL:
                return "TBL/BEmblemStatusTBL";
            case TBL_NAME.eTN_DAILY_GIFT_TBL:
                return "TBL/BDailyGiftTBL";
            case TBL_NAME.eTN_BATTING_PITCHER_TBL:
                return "TBL/BBattingPitcherTBL";
            case TBL_NAME.eTN_TUTORIAL_TBL:
                return "TBL/BTutorialTBL";
            case TBL_NAME.eTN_STAFF_ROLE_TBL:
                return "TBL/BStaffRoleTBL";
            case TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL:
                return "TBL/BLeagueScheduleTBL";
            case TBL_NAME.eTN_RULE_FANTASY_MIXUP_TBL:
                return "TBL/BRuleFantasyMixUp";
            case TBL_NAME.eTN_SHOP_MAIN_TBL:
                return "TBL/BShopMainTBL";
            // Second team table: the eTN_TEAM_TBL path with the suffix from this enum member
            // appended. GetTable redirects eTN_TEAM_TBL requests to this slot when the league
            // version is 0.
            case TBL_NAME.eTN_TEAM_TBL_20140709:
                return "TBL/BTeamTBL_20140709";
            case TBL_NAME.eTN_FIRSTCHARGE_TBL:
                return "TBL/BCommonFirstChargeTBL";
            case TBL_NAME.eTN_PIECE_DEFINE_TBL:
                return "TBL/BPieceDefineTBL";
            case TBL_NAME.eTN_PIECE_MIX_RULE_TBL:
                return "TBL/BPieceMixRuleTBL";
            case TBL_NAME.eTN_PIECE_MIX_COMMON_TBL:
                return "TBL/BPieceMixCommonTBL";
            case TBL_NAME.eTN_PIECE_MIX_STRING_TBL:
                return "TBL/BPieceMixStringTBL";
            case TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL:
                return "TBL/BChallengePropertyTBL";
            // The enum member has a double underscore; the class BuildClass builds for it is
            // BChallengeModeRewardTBL.
            case TBL_NAME.eTN_CHALLENGE__REWARD_TBL:
                return "TBL/BChallengeRewardTBL";
            case TBL_NAME.eTN_CHALLENGE_SETTING_TBL:
                return "TBL/BChallengeGameSettingTBL";
            case TBL_NAME.eTN_CHALLENGE_STRING_TBL:
                return "TBL/BChallengeStringTBL";
            case TBL_NAME.eTN_CHALLENGE_GROUP_TBL:
                return "TBL/BChallengeGroupTBL";
            case TBL_NAME.eTN_PROMOTION_CREATE_TBL:
                return "TBL/BPromotionCreateTBL";
            case TBL_NAME.eTN_PROMOTION_CREATE_MOTION_TBL:
                return "TBL/BPromotionMotionTBL";
            // The create stat value loads the plural BPromotionBaseStatsTBL path into the singular
            // class BPromotionBaseStatTBL.
            case TBL_NAME.eTN_PROMOTION_CREATE_STAT_TBL:
                return "TBL/BPromotionBaseStatsTBL";
            case TBL_NAME.eTN_PROMOTION_SCHEDULE_TBL:
                return "TBL/BPromotionScheduleTBL";
            case TBL_NAME.eTN_PROMOTION_TEAMGROUP_TBL:
                return "TBL/BPromotionTeamGroupTBL";
            case TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL:
                return "TBL/BPromotionCreateRaceTBL";
            case TBL_NAME.eTN_PROMOTION_COACH_TBL:
                return "TBL/BPromotionCoachTBL";
            case TBL_NAME.eTN_PROMOTION_DECISION_TBL:
                return "TBL/BPromotionDecisionTBL";
            case TBL_NAME.eTN_PROMOTION_TRAINING_TBL:
                return "TBL/BPromotionTrainingTBL";
            case TBL_NAME.eTN_PROMOTION_ADDSTAT_TBL:
                return "TBL/BPromotionAddStatsTBL";
            // The enum member spells RECIEVE, while the path and the class both spell Receive.
            case TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL:
                return "TBL/BPromotionReceivePointTBL";
            case TBL_NAME.eTN_PROMOTION_MATCHRESULT_TBL:
                return "TBL/BPromotionMatchresultTBL";
            case TBL_NAME.eTN_PROMOTION_ADDGRADE_TBL:
                return "TBL/BPromotionAddGradeTBL";
            case TBL_NAME.eTN_PROMOTION_PROGRESS_TBL:
                return "TBL/BPromotionProgressTBL";
            case TBL_NAME.eTN_PROMOTION_COACH_EXPECT_TBL:
                return "TBL/BPromotionCoachExpectTBL";
            /* batting */
            case TBL_NAME.eTN_HIT_BATTINGZONE_TBL:
                return "TBL/BBattingZoneTBL";
            case TBL_NAME.eTN_HIT_BATTINGRULE_TBL:
                return "TBL/BBattingRuleTBL";
            case TBL_NAME.eTN_HIT_BATTINGMISSION_TBL:
                return "TBL/BBattingMissionTBL";
            case TBL_NAME.eTN_HIT_BATTINGREWARD_TBL:
                return "TBL/BBattingRewardTBL";
            // Listed under the batting heading, but it reads the AI play string file; BuildClass
            // creates AIBallEffectTBL for it.
            case TBL_NAME.eTN_AIBALL_EFFECT_TBL:
                return "TBL/AIPlayStringTBL";
            /* 등급 tbl */
            case TBL_NAME.eTN_BATTLE_GRADE_TBL:
                return "TBL/BBattleGradeTBL";
            case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL:
                return "TBL/BBattleModeCommonTBL";
            /* 카드뽑기 */
            case TBL_NAME.eTN_RULE_PLAYER_KIND_GET_TBL:
                return "TBL/BRulePlayerKindGetTBL";

            /* 스킬 */
            case TBL_NAME.eTN_SKILL_TBL:
                return "TBL/BSkillTBL";
            case TBL_NAME.eTN_SKILL_SITUATION_TBL:
                return "TBL/BSkillSituationTBL";
            case TBL_NAME.eTN_SKILL_SKILLSLOT_TBL:
                return "TBL/BSkillSlotTBL";
            // The VIP table sits under the skill heading here and in BuildClass, but it is
            // resolved and built the same way as every other table.
            case TBL_NAME.eTN_COMMON_VIP_TBL:
                return "TBL/BCommonVipTBL";

            case TBL_NAME.eTN_ACHIEVEMENT_TBL:
                return "TBL/BAchievementTBL";
            case TBL_NAME.eTN_INGAME_TUTORIAL_STRING_TBL:
                return "TBL/BInGameTutorialStringTBL";
            case TBL_NAME.eTN_TEAMMANAGEMENT_TUTORIAL_TBL:
                // The path and class share the exact spelling BTeamManagemenTutorialTBL, so match
                // that spelling when looking for the data file.
                return "TBL/BTeamManagemenTutorialTBL";

            case TBL_NAME.eTN_COMMON_DIRECT_CHARGE_TBL:
                return "TBL/BCommonDirectChargeTBL";
            case TBL_NAME.eTN_COMMON_DIRECT_CHARGE_Item_TBL:
                return "TBL/BCommonDirectChargeItemTBL";
            case TBL_NAME.eTN_TEAM_LOCKERROOM_TBL:
                return "TBL/BTeamLockerRoomTBL";
        };
        // Reached only when tblName has no case above, for example eTN_MAX or an integer outside
        // the enum cast to TBL_NAME. The value is logged, and a marker string is returned instead
        // of a path.
        Debug.LogError( " TBL Manager GetTBLName Error!! : " + tblName );
        // If BuildClass has a case for a value that this switch lacks, this marker is what that
        // table's Initialize receives. What happens next depends on that table's own Initialize.
        return "NO_NAME";
    }

    /// <summary>
    /// Creates the table object for one TBL_NAME and initializes it from the path GetTBLName gives.
    /// It returns null when Initialize reports false or when the value has no case, and Initilaize
    /// treats both the same way by stopping the whole load. Each concrete class must be convertible
    /// to ClassObject for its return to compile. Each must also expose an Initialize that takes the
    /// path string and returns bool.
    /// </summary>
    ClassObject BuildClass( TBL_NAME tblName )
    {
        // Every case has the same shape: construct, initialize, return null on failure, otherwise
        // return the instance. Adding a table needs the enum member, a path case in GetTBLName and
        // a case here. Without the case here, BuildClass returns null and Initilaize stops at that
        // value.
        switch (tblName)
        {
            // Example trace: eTN_PLAYER_TBL builds BPlayerTBL and GetTBLName gives TBL/BPlayerTBL.
            // If Initialize returns true, Initilaize stores the instance in slot
            // (int)eTN_PLAYER_TBL of m_TBLArray.
            case TBL_NAME.eTN_PLAYER_TBL:
                {
                    BPlayerTBL p = new BPlayerTBL();
                    // On failure only null leaves this method and the instance is dropped with the
                    // local, so a table whose Initialize returned false never reaches m_TBLArray.
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_POSITION_TBL:
                {
                    BPlayerPositionTBL p = new BPlayerPositionTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL:
                {
                    BPlayerStatSpecialTBL p = new BPlayerStatSpecialTBL();
                    if(false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL:
                {
                    BPlayerReportBatterTBL p = new BPlayerReportBatterTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL:
                {
                    BPlayerReportPitcherTBL p = new BPlayerReportPitcherTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL:
                {
                    BPlayerPartsItemTBL p = new BPlayerPartsItemTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_TEAM_TBL:
                {
                    BPlayerTeamTBL p = new BPlayerTeamTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_PARTS_TBL:
                {
                    BPlayerPartsTBL p = new BPlayerPartsTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL:
                {
                    // The class name here has a lowercase p after the B, unlike the other player
                    // table classes.
                    BplayerTeamUniformTBL p = new BplayerTeamUniformTBL();
                    if( false == p.Initialize( GetTBLName(tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL:
                {
                    BPlayerTeamColorTBL p = new BPlayerTeamColorTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL:
                {
                    BPlayerHitParamTBL p = new BPlayerHitParamTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_TEAM_TBL:
                {
                    BTeamTBL p = new BTeamTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            // Uses the same class as eTN_TEAM_TBL but a different path, so both team tables are
            // loaded side by side into separate slots and GetTable chooses between them at lookup
            // time.
            case TBL_NAME.eTN_TEAM_TBL_20140709:
                {
                    BTeamTBL p = new BTeamTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL:
                {
                    BPlayerPositionIdTBL p = new BPlayerPositionIdTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_GROUND_TBL:
                {
                    BCommonGroundTBL p = new BCommonGroundTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_HELP_TBL:
                {
                    BCommonHelpTBL p = new BCommonHelpTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL:
                {
                    BPlayerStatePitcherPitchTBL p = new BPlayerStatePitcherPitchTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL:
                {
                    BPartsFormHitTBL p = new BPartsFormHitTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL:
                {
                    BPartsFormPitchTBL p = new BPartsFormPitchTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL:
                {
                    BPartsFormDefenceTBL p = new BPartsFormDefenceTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_STRING_TBL:
                {
                    BCommonStringTBL p = new BCommonStringTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_REWARD_TBL:
                {
                    BRewardTBL p = new BRewardTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_SHOP_TBL:
                {
                    BShopTBL p = new BShopTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_CAMERA_TBL:
                {
                    BCameraDataTBL p = new BCameraDataTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_SHOP_CARDRULE_TBL:
                {
                    BRulePlayerGetTBL p = new BRulePlayerGetTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_ITEM_TBL:
                {
                    BItemTBL p = new BItemTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_RULE_ITEMGET_TBL:
                {
                    BRuleItemGetTBL p = new BRuleItemGetTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_LEAGUE_ENTER_TBL:
                {
                    BLeagueEnterTBL p = new BLeagueEnterTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            // The goal class is given the league mission file path from GetTBLName, so its data
            // comes from a file named for missions.
            case TBL_NAME.eTN_LEAGUE_GOAL_TBL:
                {
                    BLeagueGoalTBL p = new BLeagueGoalTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL:
                {
                    BLeagueMatchResultTBL p = new BLeagueMatchResultTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL:
                {
                    BLeagueSeasonResultTBL p = new BLeagueSeasonResultTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL:
                {
                    BLeaguePostSeasonResultTBL p = new BLeaguePostSeasonResultTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_LEAGUE_INFO_TBL :
                {
                    BLeagueInfoTBL p = new BLeagueInfoTBL();
                    if( false == p.Initialize( GetTBLName( tblName )) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_GAME_COMMON_TBL :
                {
                    BGameCommonTBL p = new BGameCommonTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PLAYERCARD_TBL :
                {
                    BPlayerCardTBL p = new BPlayerCardTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_LEAGUE_REWARD_TBL :
                {
                    BLeagueRewardTBL p = new BLeagueRewardTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_EMBLEM_TBL :
                {
                    BEmblemTBL p = new BEmblemTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_EMBLEM_RANKING_TBL :
                {
                    BEmblemRankingTBL p = new BEmblemRankingTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_TEAM_GROUP_TBL :
                {
                    BTeamGroupTBL p = new BTeamGroupTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_RULE_MIXUP_TBL:
                {
                    BRuleMixUpTBL p = new BRuleMixUpTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_RULE_ENCHANT_TBL:
                {
                    BRuleEnchantTBL p = new BRuleEnchantTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_CHARGE_TBL:
                {
                    BCommonChargeTBL p = new BCommonChargeTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_RANKING_TBL:
                {
                    BRankingTBL p = new BRankingTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_TIP_STRING_TBL:
                {
                    BCommonTipStringTBL p = new BCommonTipStringTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL:
                {
                    BCommonTeamRateTBL p = new BCommonTeamRateTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_GAME_BUFF_TBL:
                {
                    BGameBuffTBL p = new BGameBuffTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_GLOBAL_CONST_TBL:
                {
                    BGlobalConstTBL p = new BGlobalConstTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_STADIUM_AD_TBL:
                {
                    BStadiumAdTBL p = new BStadiumAdTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_TEAM_DECK_TBL:
                {
                    BTeamDeckTBL p = new BTeamDeckTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMENTATOR_LIST_TBL:
                {
                    BCommentatorListTBL p = new BCommentatorListTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMENTATOR_TBL:
                {
                    BCommentatorTBL p = new BCommentatorTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_GUIDE_TBL:
                {
                    BMissionGuideTBL p = new BMissionGuideTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_SINGLE_TBL:
                {
                    BMissionSingleTBL p = new BMissionSingleTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_DAILY_TBL:
                {
                    BMissionDailyTBL p = new BMissionDailyTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_EMBLEM_TBL:
                {
                    BEmblemMissionTBL p = new BEmblemMissionTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_STRING_TBL:
                {
                    BMissionStringTBL p = new BMissionStringTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_ASSIGN_TBL:
                {
                    BMissionAssignTBL p = new BMissionAssignTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_CONDITION_TBL:
                {
                    BMissionConditionTypeTBL p = new BMissionConditionTypeTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_EMBLEM_STATUS_TBL:
                {
                    BEmblemStatusTBL p = new BEmblemStatusTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_MISSION_GUIDE_ALARM_TBL:
                {
                    BMissionGuideAlarmTBL p = new BMissionGuideAlarmTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_DAILY_GIFT_TBL:
                {
                    BDailyGiftTBL p = new BDailyGiftTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_BATTING_PITCHER_TBL:
                {
                    BBattingPitcherTBL p = new BBattingPitcherTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_TUTORIAL_TBL:
                {
                    BTutorialTBL p = new BTutorialTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_STAFF_ROLE_TBL:
                {
                    BStaffRoleTBL p = new BStaffRoleTBL();
                    if( false == p.Initialize( GetTBLName( tblName ) ) )
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL:
                {
                    BLeagueScheduleTBL p = new BLeagueScheduleTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_RULE_FANTASY_MIXUP_TBL:
                {
                    BRuleFantasyMixUpTBL p = new BRuleFantasyMixUpTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_SHOP_MAIN_TBL:
                {
                    BShopMainTBL p = new BShopMainTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_FIRSTCHARGE_TBL:
                {
                    BCommonFirstChargeTBL p = new BCommonFirstChargeTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PIECE_DEFINE_TBL:
                {
                    BPieceDefineTBL p = new BPieceDefineTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PIECE_MIX_RULE_TBL:
                {
                    BPieceMixRuleTBL p = new BPieceMixRuleTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PIECE_MIX_COMMON_TBL:
                {
                    BPieceMixCommonTBL p = new BPieceMixCommonTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PIECE_MIX_STRING_TBL:
                {
                    BPieceMixStringTBL p = new BPieceMixStringTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL:
                {
                    BChallengePropertyTBL p = new BChallengePropertyTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_CHALLENGE__REWARD_TBL:
                {
                    BChallengeModeRewardTBL p = new BChallengeModeRewardTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_CHALLENGE_SETTING_TBL:
                {
                    BChallengeGameSettingTBL p = new BChallengeGameSettingTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_CHALLENGE_STRING_TBL:
                {
                    BChallengeStringTBL p = new BChallengeStringTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_CREATE_TBL:
                {
                    BPromotionCreateTBL p = new BPromotionCreateTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_CREATE_MOTION_TBL:
                {
                    BPromotionMotionTBL p = new BPromotionMotionTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_CREATE_STAT_TBL:
                {
                    BPromotionBaseStatTBL p = new BPromotionBaseStatTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL:
                {
                    BPromotionCreateRaceTBL p = new BPromotionCreateRaceTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_SCHEDULE_TBL:
                {
                    BPromotionScheduleTBL p = new BPromotionScheduleTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_TEAMGROUP_TBL:
                {
                    BPromotionTeamGroupTBL p = new BPromotionTeamGroupTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_COACH_TBL:
                {
                    BPromotionCoachTBL p = new BPromotionCoachTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_DECISION_TBL:
                {
                    BPromotionDecisionTBL p = new BPromotionDecisionTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_TRAINING_TBL:
                {
                    BPromotionTrainingTBL p = new BPromotionTrainingTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_ADDSTAT_TBL:
                {
                    BPromotionAddStatsTBL p = new BPromotionAddStatsTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL:
                {
                    BPromotionReceivePointTBL p = new BPromotionReceivePointTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_MATCHRESULT_TBL:
                {
                    // Matchresult keeps a lowercase r in both this class and its path, while the
                    // enum member is MATCHRESULT.
                    BPromotionMatchresultTBL p = new BPromotionMatchresultTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_ADDGRADE_TBL:
                {
                    BPromotionAddGradeTBL p = new BPromotionAddGradeTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_PROGRESS_TBL:
                {
                    BPromotionProgressTBL p = new BPromotionProgressTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_PROMOTION_COACH_EXPECT_TBL:
                {
                    BPromotionCoachExpectTBL p = new BPromotionCoachExpectTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            // The challenge group case sits after the promotion cases here, although GetTBLName
            // lists it with the other challenge values. The order of cases in either switch has no
            // effect; only the labels matter.
            case TBL_NAME.eTN_CHALLENGE_GROUP_TBL:
                {
                    BChallengeGroupTBL p = new BChallengeGroupTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            /* batting */
            case TBL_NAME.eTN_AIBALL_EFFECT_TBL:
                {
                    // AIBallEffectTBL is the only class built here without the B prefix; its data
                    // comes from the AI play string path.
                    AIBallEffectTBL p = new AIBallEffectTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_HIT_BATTINGZONE_TBL:
                {
                    BBattingZoneTBL p = new BBattingZoneTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_HIT_BATTINGRULE_TBL:
                {
                    BBattingRuleTBL p = new BBattingRuleTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
           case TBL_NAME.eTN_HIT_BATTINGMISSION_TBL:
                {
                    BBattingMissionTBL p = new BBattingMissionTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
           case TBL_NAME.eTN_HIT_BATTINGREWARD_TBL:
                {
                    BBattingRewardTBL p = new BBattingRewardTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_BATTLE_GRADE_TBL:
                {
                    BBattleGradeTBL p = new BBattleGradeTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL:
                {
                    BBattleModeCommonTBL p = new BBattleModeCommonTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            /* 카드뽑기 */
            case TBL_NAME.eTN_RULE_PLAYER_KIND_GET_TBL:
                {
                    BRulePlayerKindGetTBL p = new BRulePlayerKindGetTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            /* 스킬 */
            case TBL_NAME.eTN_SKILL_SITUATION_TBL:
                {
                    BSkillSituationTBL p = new BSkillSituationTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_SKILL_SKILLSLOT_TBL:
                {
                    BSkillSlotTBL p = new BSkillSlotTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_SKILL_TBL:
                {
                    BSkillTBL p = new BSkillTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_VIP_TBL:
                {
                    BCommonVipTBL p = new BCommonVipTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_ACHIEVEMENT_TBL:
                {
                    BAchievementTBL p = new BAchievementTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_INGAME_TUTORIAL_STRING_TBL:
                {
                    BInGameTutorialStringTBL p = new BInGameTutorialStringTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_TEAMMANAGEMENT_TUTORIAL_TBL:
                {
                    BTeamManagemenTutorialTBL p = new BTeamManagemenTutorialTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_DIRECT_CHARGE_TBL:
                {
                    BCommonDirectChargeTBL p = new BCommonDirectChargeTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            case TBL_NAME.eTN_COMMON_DIRECT_CHARGE_Item_TBL:
                {
                    // The enum member writes Item in mixed case between underscores, while the
                    // path and class run Item into one word.
                    BCommonDirectChargeItemTBL p = new BCommonDirectChargeItemTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
            // Last case. A table added after it also needs a matching GetTBLName case, or its
            // Initialize receives the NO_NAME marker.
            case TBL_NAME.eTN_TEAM_LOCKERROOM_TBL:
                {
                    BTeamLockerRoomTBL p = new BTeamLockerRoomTBL();
                    if (false == p.Initialize(GetTBLName(tblName)))
                        return null;
                    return p;
                }
        };

        // Reached for values with no case, such as eTN_MAX or any integer in the loop range that
        // has no named member. The null return then makes Initilaize report failure.
        Debug.LogError( " TBL Manager BuildClass Error!! : " + tblName );
        return null;
    }

    /// <summary>
    /// Builds every table once and reports whether all of them succeeded. Calling it again
    /// allocates a fresh array and rebuilds every table, replacing the array that GetTable reads
    /// from.
    /// </summary>
    public bool Initilaize()
    {
        // Sized so that (int)eTN_MAX - 1 is the last valid index; eTN_MAX serves only as the count
        // and is never itself built.
        m_TBLArray = new ClassObject[ (int)TBL_NAME.eTN_MAX ];

        // ++ on an enum steps its underlying integer, so the loop visits every integer from
        // eTN_PLAYER_TBL to one below eTN_MAX, including any that have no named member; those go
        // to the error branch of BuildClass. If eTN_PLAYER_TBL is not the lowest value, the slots
        // below it are never filled.
        for( TBL_NAME tblName = TBL_NAME.eTN_PLAYER_TBL; tblName < TBL_NAME.eTN_MAX; ++tblName )
        {
            // Tables are built in ascending enum order, and each is stored in its slot before the
            // next one is built.
            m_TBLArray[ (int)tblName ] = BuildClass(tblName);
            // The first failure ends the load: earlier slots keep their built tables, this slot
            // and every later one stay null, and the caller gets false. For example, if the value
            // right after eTN_PLAYER_TBL fails, only the player table slot is filled, and GetTable
            // returns null for everything after it.
            if( null == m_TBLArray[(int)tblName] )
                return false;
        }
        
        // True only when every value in the range produced a non-null table.
        return true;
    }

    /// <summary>
    /// Returns the loaded table for a TBL_NAME. Initilaize must have run first, otherwise
    /// m_TBLArray is null and indexing it throws NullReferenceException. After a failed load, slots
    /// from the failing value on return null. A value outside 0 to eTN_MAX - 1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public ClassObject GetTable( TBL_NAME tblName )
    {
        // Only eTN_TEAM_TBL is redirected. A direct request for eTN_TEAM_TBL_20140709 always
        // returns that slot, whatever the league version.
        if (TBL_NAME.eTN_TEAM_TBL == tblName)
        {
            // GetLeagueVersion is read through the global level manager, up to twice, once for
            // each branch. Version 0 selects the second team table.
            if (GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueVersion() == 0)
            {
                // This changes only the local parameter, so the caller's own variable keeps
                // eTN_TEAM_TBL.
                tblName = TBL_NAME.eTN_TEAM_TBL_20140709;
            }
            else if (GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueVersion() == 1)
            {
                // Version 1 keeps the primary team table, so this assignment leaves tblName
                // unchanged. Any version other than 0 or 1 also ends up reading the eTN_TEAM_TBL
                // slot.
                tblName = TBL_NAME.eTN_TEAM_TBL;
            }
        }
        // A plain array read with no null check, so a table that failed or was never built comes
        // back as null.
        return m_TBLArray[ (int)tblName ];
    }

    /// <summary>
    /// Static, so it needs no manager instance and no prior Initilaize. Loads tblName as an asset
    /// name from the bundle named AssetBundle_TBL and returns it as a TextAsset.
    /// </summary>
    public static TextAsset GetTextAsset( string tblName )
    {
        // The as cast turns a loaded object of another type into null, so a wrong asset type ends
        // in the same null result as a missing asset.
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        // Failure is only logged, not thrown. The null still goes back to the caller, which has to
        // check it before use.
        if( null == asset )
        {
            Debug.LogError( " LoadData Resource Error!! : " + tblName );
        }

        return asset;
    }
}
