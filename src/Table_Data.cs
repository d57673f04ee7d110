/*
 * Declares game-wide enumerations and one small struct, with no logic of their own. UnityEngine is
 * needed only for the GameObject field in ERROR_ICON_ELEM. Many enums number their members
 * implicitly from zero and end with a MAX, TOTAL or Total member equal to the count of members
 * before it. Others use explicit values, gaps or negative "none" members, so their last member is
 * not always a count.
 */
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

#region enum Define.

/// <summary>
/// Values are implicit and contiguous, in blocks per kind: kind2 holds 0-1 and kind3 holds 2-4.
/// Kind4 through kind7 hold five each, starting at 5, 10, 15 and 20. Kind10 and kind11 hold ten
/// each, starting at 25 and 35. Inserting an entry into any block shifts every later value.
/// </summary>
public enum CARDRULE_ENCHANT
{
	eRule_ENCHANT_PLAYERKIND2_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND2_PROBABILITY_2,				

	eRule_ENCHANT_PLAYERKIND3_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND3_PROBABILITY_2,
	eRule_ENCHANT_PLAYERKIND3_PROBABILITY_3,				

	eRule_ENCHANT_PLAYERKIND4_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND4_PROBABILITY_2,
	eRule_ENCHANT_PLAYERKIND4_PROBABILITY_3,
	eRule_ENCHANT_PLAYERKIND4_PROBABILITY_4,
	eRule_ENCHANT_PLAYERKIND4_PROBABILITY_5,				

	eRule_ENCHANT_PLAYERKIND5_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND5_PROBABILITY_2,
	eRule_ENCHANT_PLAYERKIND5_PROBABILITY_3,
	eRule_ENCHANT_PLAYERKIND5_PROBABILITY_4,
	eRule_ENCHANT_PLAYERKIND5_PROBABILITY_5,				

	eRule_ENCHANT_PLAYERKIND6_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND6_PROBABILITY_2,
	eRule_ENCHANT_PLAYERKIND6_PROBABILITY_3,
	eRule_ENCHANT_PLAYERKIND6_PROBABILITY_4,
	eRule_ENCHANT_PLAYERKIND6_PROBABILITY_5,				

	eRule_ENCHANT_PLAYERKIND7_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND7_PROBABILITY_2,
	eRule_ENCHANT_PLAYERKIND7_PROBABILITY_3,
	eRule_ENCHANT_PLAYERKIND7_PROBABILITY_4,
	eRule_ENCHANT_PLAYERKIND7_PROBABILITY_5,				

	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_2,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_3,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_4,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_5,				
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_6,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_7,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_8,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_9,
	eRule_ENCHANT_PLAYERKIND10_PROBABILITY_10,

	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_1,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_2,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_3,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_4,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_5,				
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_6,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_7,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_8,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_9,
	eRule_ENCHANT_PLAYERKIND11_PROBABILITY_10,

	/// <summary>
	/// Equals 45, the number of entries above, so it can size an array indexed by this enum.
	/// </summary>
	eRule_ENCHANT_MAX   
}

/// <summary>
/// Five kinds numbered 0-4 from the explicit zero, so eRule_MIX_MAX is 5.
/// </summary>
public enum CARDRULE_MIX
{
	eRule_MIX_PLAYERKIND2_PROBABILITY=0,
	eRule_MIX_PLAYERKIND3_PROBABILITY,
	eRule_MIX_PLAYERKIND4_PROBABILITY,
	eRule_MIX_PLAYERKIND5_PROBABILITY,
	eRule_MIX_PLAYERKIND6_PROBABILITY,

	eRule_MIX_MAX
}

/// <summary>
/// Members from eCO_BPLAYER_TBL count up implicitly from 0 without a break.
/// eCO_PROMOTION_DESICION_TBL is 108, and the run ends with eCO_PROMOTION_COACH_EXPECT_TBL at 115.
/// </summary>
public enum CLASS_OBJECT 
{
	eCO_BPLAYER_TBL,				//	선수 테이블.
	eCO_BPLAYER_PARTS_TBL,			//	선수가 쓰는 파츠들.
	eCO_BPLAYER_POSITION_TBL,
	eCO_BPLAYER_STATCOMMON_TBL,
	eCO_BPLAYER_STATBATTER_TBL,
	eCO_BPLAYER_STATPITCHER_TBL,
	eCO_BPLAYER_STATSPECIAL_TBL,
	eCO_BPLAYER_REPORTBATTER_TBL,
	eCO_BPLAYER_REPORTPITCHER_TBL,
	eCO_BPLAYER_PARTSITEM_TBL,
	eCO_BPLAYER_TEAM_TBL,
	eCO_BPLAYER_TEAM_UNIFORM_TBL,
	eCO_BPLAYER_TEAM_COLOR_TBL,
	eCO_BPLAYER_HIT_PARAM_TBL,
	eCO_BTEAM_TBL,
	eCO_BPLAYER_POSITION_ID_TBL,
	eCO_BCOMMON_GROUND_TBL,
	eCO_BCOMMON_HELP_TBL,
	eCO_BPLAYER_STATPITCHERPITCH_TBL,
	eCO_BPLAYER_PARTS_FORMHIT_TBL,
	eCO_BPLAYER_PARTS_FORMPITCH_TBL,
	eCO_BPLAYER_PARTS_FORMDEFENCE_TBL,
	eCO_BLEAGUE_TEXT_TBL,
	eCO_BLEAGUE_GOAL_TBL,
	eCO_BCOMMON_STRING_TBL,
	eCO_REWARD_TBL,
	eCO_SHOP_TBL,
	eCO_CAMERA_TBL,
	eCO_SHOP_CARDRULE_TBL,
	eCO_ITEM_TBL,
	eCO_RULE_ITEMGET_TBL,
	eCO_BLEAGUE_MATCH_RESULT_TBL,
	eCO_BLEAGUE_SEASON_RESULT_TBL,
	eCO_BLEAGUE_POSTSEASON_RESULT_TBL,
	eCO_BGAMECOMMON_TBL,
	eCO_BPLAYERCARD_TBL,
	eCO_BLEAGUE_FAME_RESULT_TBL,
	eCO_BLEAGUE_MONTH_MVP_TBL,
	eCO_EMBLEM_TBL,
	eCO_BTEAM_GROUP_TBL,
	eCO_CARD_MIXRULE_TBL,
	eCO_CARD_ENCHANTRULE_TBL,
	eCO_BCOMMON_CHARGE_TBL,
	eCO_BRANKING_TBL,
	eCO_BCOMMON_TIP_STRING_TBL,
	eCO_BCOMMON_TEAM_RATE_TBL,
	eCO_BGAME_BUFF_TBL,
	eCO_BGLOBAL_CONST_TBL,
	eCO_BATTLEMODE_COMMON_TBL,
	eCO_BATTLEMODE_REWARD_TBL,
	eCO_STADIUM_AD_TBL,
	eCO_TEAM_DECK_TBL,
	eCO_COMMENTATOR_LIST_TBL,
	eCO_MISSSION_GUIDE_TBL,
	eCO_MISSION_SINGLE_TBL,
	eCO_MISSION_DAILY_TBL,
	eCO_MISSION_EMBLEM_TBL,
	eCO_MISSION_ASSIGN_TBL,
	eCO_MISSION_CONDITION_TBL,
	eCO_MISSION_GUIDE_ALARM_TBL,
	eCO_CHALLENGE_REWARD_TBL,
	eCO_CHALLENGE_TEAM_TBL,
	eCO_EMBLEM_RANKING_TBL,
	eCO_BATTING_PITCHER_TBL,
	eCO_BLEAGUE_INFO_TBL,
	eCO_CHALLENGE_COMMON_TBL,
	eCO_FRIENDLY_MATCH_RESULT_TBL,
	eCO_BATTING_REWARD_TBL,
	eCO_FRIENDLY_REWARD_TBL,
	eCO_STAFF_ROLE_TBL,
	eCO_TUTORIAL_TBL,
	eCO_LEAGUE_SCHEDULE_TBL,
	eCO_eCO_CARD_FANTASY_MIXRULE_TBL,
	eCO_SEASON_BUFF_TBL,
	eCO_BCOMMON_FIRSTCHARGE_TBL,
	eCO_PIECE_DEFINE_TBL,
	eCO_PIECE_MIX_RULE_TBL,
	eCO_PIECE_MIX_COMMON_TBL,
	eCO_PIECE_MIX_STRING_TBL,
	eCO_CHALLENGE_PROPERTY_TBL,
	eCO_CHALLENGE__REWARD_TBL,
	eCO_CHALLENGE_SETTING_TBL,
	eCO_CHALLENGE_STRING_TBL,
	eCO_CHALLENGE_GROUP_TBL,
	eCO_PROMOTION_CREATE_TBL,
	eCO_PROMOTION_CREATE_MOTION_TBL,
	eCO_PROMOTION_BASE_STAT_TBL,
	eCO_HIT_BATTINGZONE_TBL,
	eCO_HIT_BATTINGRULE_TBL,
	eCO_HIT_BATTINGMISSION_TBL,
	eCO_HIT_BATTING_REWARD_TBL,
	eCO_BATTLE_GRADE_TBL,
	eCO_RULE_PLAYER_KIND_GET_TBL,
	eCO_SKILL_TBL,
	eCO_SKILL_SITUATION_TBL,
	eCO_SKILL_SLOT_TBL,
	eCO_EMBLEM_MISSION_TBL,
	eCO_EMBLEM_STATUS_TBL,
	eCO_COMMON_VIP_TBL,
	eCO_HIT_COMPARE_MANAGER_TBL,
	eCO_WIND_MANAGER_TBL,
	eCO_BACHIEVEMENT_TBL,
	eCO_INGAME_TUTORIAL_STRING_TBL,
	eCO_TEAMMANAGEMENT_TUTORIAL_TBL,
	eCO_PROMOTION_SCHEDULE_TBL,
	eCO_PROMOTION_TEAMGROUP_TBL,
	eCO_PROMOTION_RACE_TBL,
	eCO_PROMOTION_COACH_TBL,
	eCO_PROMOTION_DESICION_TBL,
	/// <summary>
	/// Numbering continues from the previous member; if members are added above, the implicit
	/// values shift, so keep the numbers matching the stored table ids.
	/// </summary>
	eCO_PROMOTION_TRAINING_TBL,
	eCO_PROMOTION_ADDSTAT_TBL,
	eCO_PROMOTION_POINT_TBL,
	eCO_PROMOTION_MATCHRESULT_TBL,
	eCO_PROMOTION_ADDGRADE_TBL,
	eCO_PROMOTION_PROGRESS,
	eCO_PROMOTION_COACH_EXPECT_TBL,
	/// <summary>
	/// The explicit 120 leaves 116-119 unused. If more than four members are inserted before this
	/// line, the implicit values reach 120 and duplicate this one. C# accepts duplicate enum values
	/// without complaint, so two names would then compare equal.
	/// </summary>
	eCO_DIRECTCHARGE_TBL = 120,
	/// <summary>
	/// Continues implicitly from 120, so this is 121.
	/// </summary>
	eCO_TEAM_LOCKERROOM_TBL,

	/// <summary>
	/// Jumping to 1000 and then 10000 keeps these two values well clear of the table numbers, which
	/// end at 121.
	/// </summary>
	eCO_HDL_HITSCENE	= 1000,				//	타격신.
	eCO_CUSTOM_TIMER	= 10000
}

/// <summary>
/// Thirty-one members numbered 0 to 30, so eBCF_RUNNER_STEAL_FAIL is 30.
/// </summary>
public enum COMMENTATOR_CHECK_FUNC
{
	eBCF_RANDOM = 0,
	eBCF_RIVAL_MATCH,
	eBCF_PRE_INNING_SCORED,
	eBCF_GO_TO_OVERTIME,
	eBCF_GAME_RESULT,
	eBCF_OUT_COUNT,
	eBCF_RUNNER,
	eBCF_SPECIAL_BATTER,
	eBCF_3OR_MORE_BA,
	eBCF_HOMERUN_BEFORE,
	eBCF_RUNNER_EXIST,
	eBCF_FIRST_BALL,
	eBCF_BALL_COUNT,
	eBCF_BALL_JUDGE,
	eBCF_RUNNER_HOLD_BASE,
	eBCF_FOUL_DIRECTION,
	eBCF_BUNT_DIRECTION,
	eBCF_INFIELD_HIT_DIRECTION,
	eBCF_OUTFIELD_HIT_DIRECTION,
	eBCF_DEF_CATCH_THE_BALL,
	eBCF_HIT,
	eBCF_HOMERUN,
	eBCF_FOUL_CALL,
	eBCF_ERROR,
	eBCF_HUTSLE_DEF,
	eBCF_THROW_BALL,
	eBCF_THROW_RESULT,
	eBCF_RUNNER_HOLD_JUDGE,
	eBCF_RUNNER_STEAL_ATTEMPT,
	eBCF_RUNNER_STEAL_SUCCESS,
	eBCF_RUNNER_STEAL_FAIL

}

/// <summary>
/// A single constant of 10 held as an enum member, so arithmetic or comparison against an int needs
/// a cast.
/// </summary>
public enum COMMENTATOR_DEFINE
{
	eBD_COMMENTATOR_LIST_MAX	=	10,
}

/// <summary>
/// Values run explicitly from 1 to 36 with no member at 0. default(COMMENTATOR_SITUATION), the
/// value of an unset field, therefore matches no named situation.
/// </summary>
public enum COMMENTATOR_SITUATION
{
	// 기본상황
	eBS_OPENNING				=	1,		//	경기 시작 중계.
	eBS_OFFENCECHANGE			=	2,		//	공수 변경.
	eBS_CLOSING					=	3,		//	경기 종료 중계.
	eBS_BATTER_ADDMISSION		=	4,		//	타자 대타 출전.
	eBS_BATTER_CHANGE			=	5,		//	타자 교체.
	eBS_PITCHER_CHANGE			=	6,		//	투수 교체.
	eBS_PITCHING				=	7,		//	일반적인 투구 중계.

	// 투구 후 상황
	eBS_BALL					=	8,		//	볼.
	eBS_STRIKE					=	9,		//	스트라이크.
	eBS_K						=	10,		//	삼진.
	eBS_BASE_ON_BALL			=	11,		//	볼넷.
	eBS_HIT_BY_PITCH_BALL		=	12,		//	사구.
	eBS_WILD_PITCH				=	13,		//	와일드 피치.
	eBS_RUNNER_HOLD				=	14,		//	베이스 러너 홀드.
	eBS_FOUL_BALL				=	15,		//	파울볼.

	// 타격시 상황
	eBS_BUNT					=	16,		//	번트 중계.
	eBS_INFIELD					=	17,		//	내야 중계.
	eBS_OUTFILED				=	18,		//	외야 중계.

	eBS_BALL_CATCH_BY_DEF		=	19,		//	캐치볼 중계.

	// 타격성공 후 상황
	eBS_HIT						=	20,		//	안타.
	eBS_HOMERUN					=	21,		//	홈런.

	// 수비시 상황
	eBS_ERROR					=	22,		//	오류.
	eBS_HUSTLE_DEF				=	23,		//	허슬 플래이.
	eBS_THROW_BALL				=	24,		//	송구 멘트.	

	eBS_THROW_BALL_RESULT		=	25,		//	송구결과 멘트. 

	eBS_DOUBLE_PLAY				=	26,		//	병살 중계.

	eBS_SWING_STRIKE			=	27,		//	헛스윙 스트라이크.
	eBS_LOOKING_K				=	28,		//	루킹 삼진.
	eBS_FOUL_CALL				=	29,		//	파울 후 삼진.
	eBS_FOUL_FLY_OUT			=	30,		//	파울 플라이 아웃.

	eBS_RUNNER_HOLD_JDUGE		=	31,		//	주루플레이 홀드결과.
	eBS_RUNNER_STEAL_ATTEMPT	=	32,		//	주루플레이 도루시도.
	eBS_RUNNER_STEAL_SUCCESS	=	33,		//	주루납루성공.
	eBS_RUNNER_STEAL_FAIL		=	34,		//	주루플레이 탈루실패.

	eBS_MY_SCORE				=	35,		//	내가 득점을 냈을때.
	eBS_ENEMY_SCORE				=	36,		//	상대가 득점을 냈을때.
}

/// <summary>
/// Because eDLS_NONE is -1, eDLS_NOON becomes 0, eDLS_SUNSET 1 and eDLS_NIGHT 2. An unset field
/// therefore reads as eDLS_NOON, not eDLS_NONE.
/// </summary>
public enum DAY_LIGHT_STATE
{
	eDLS_NONE = -1,
	eDLS_NOON,
	eDLS_SUNSET,
	eDLS_NIGHT,
}

/// <summary>
/// VALUE_TOTAL is 5, the count of BALL through SCORE only. The members after it continue at 6 up to
/// PITCHER_STAMINA at 14, and TOTAL is 15.
/// </summary>
public enum DEBUG_E_VALUE
{
	BALL,
	STRIKE,
	OUT,
	INNING,
	SCORE,
	VALUE_TOTAL,
	AUTO_HIT,
	AUTO_HOMERUN,
	AUTO_STRIKE,
	AUTO_AIHIT,
	CHALLENGE_CHEAT,
	USE_WIND,	// 바람의 영향사용 (on ·off) - 콤마사용
	AI_STEAL, // AI가 도루 시도 (on · off) - 콤마사용
	AI_NOHIT, // AI가 타격 하지 않음 (on · off) - 콤마사용
	PITCHER_STAMINA, // 투수 스테미너 고정 (on · off) - 콤마사용 + 30이 첨부 된 수치입력 필요
	TOTAL,
}

/// <summary>
/// eMCT_NONE is 0, so it is also the default of an unset field; the other outcomes run 1-5.
/// </summary>
public enum DEFENDER_CATCH_TYPE
{
	eMCT_NONE = 0,
	eMCT_POSSIBLE,
	eMCT_DIVINGCATCH,
	eMCT_DIVINGCATCH_FAIL,
	eMCT_JUMPCATCH,
	eMCT_JUMPCATCH_FAIL,
}

/// <summary>
/// Four fixed numbers from 400001 to 400004 with no zero member, so default(DEF_FORMATION) matches
/// none of them.
/// </summary>
public enum DEF_FORMATION
{
	// 수비 모션.
	eMMDF_NORMAL = 400001,	//	일반.
	eMMDF_BUNT = 400002,	//	번트.
	eMMDF_INFIELD = 400003,	//	내야.
	eMMDF_OUTFIELD = 400004,//	외야.
}

/// <summary>
/// eDT_NONE sits at -1 so that the remaining members are numbered 0 to 4 and an unset field reads
/// as eDT_DISCONNECT.
/// </summary>
public enum DISCONNECT_TYPE {

	eDT_NONE = -1,

	eDT_DISCONNECT = 0,
	eDT_DUPLICATE,
	dDT_DIFFERNT_VERSION,
	eDP_MAINTENANCE,
	eDP_HACKING
}

/// <summary>
/// Explicit values run 0 to 11 without gaps, so the implicit eES_MAX is 12 and can bound a loop
/// over every status.
/// </summary>
public enum EMBLEM_STATUS
{
	eES_P_CONTROL	=	0,		//	제구력.
	eES_P_SPEED		=	1,		//	구속.
	eES_C_STAMINA	=	2,		//	체력.
	eES_C_RECOVERY	=	3,		//	회복력.
	eES_C_MENTAL	=	4,		//	정신력.
	eES_B_LCONTACT	=	5,		//	좌타.
	eES_B_RCONTACT	=	6,		//	우타.
	eES_B_POWER		=	7,		//	갭파워.
	eES_C_SPEED		=	8,		//	주루.
	eES_C_THROW		=	9,		//	송구.
	eES_B_DEFENCE	=	10,		//	수비력.
	eES_P_PITCH_STAT=	11,		//	구질별 대응력.
	eES_MAX
}

/// <summary>
/// STEP1 is 0 and STEP6 is 5, so a step's number is its value plus one, and MAX is 6.
/// </summary>
public enum EMBLEM_STEP
{
	STEP1,
	STEP2,
	STEP3,
	STEP4,
	STEP5,
	STEP6,
	MAX
}

/// <summary>
/// As a struct, each copy carries its own fTargetTime but refers to the same GameObject. Setting
/// fTargetTime on a copy, for example one read through a List&lt;T&gt; indexer, leaves the stored
/// element unchanged.
/// </summary>
public struct ERROR_ICON_ELEM
{
	public GameObject	ErrorIcon;
	public float		fTargetTime;
}


/// <summary>
/// Five animation roles numbered 0-4; TOTAL is 5.
/// </summary>
public enum E_ANIMATION_TYPE
{
	eAT_PITCHER,
	eAT_BATTER,
	eAT_RUNNER,
	eAT_CATCHER,
	eAT_DEFENDER,
	TOTAL
}

/// <summary>
/// The values 0-7 cover all eight combinations of occupied first, second and third base. They are
/// ordinals, not bit flags: Base_1_2 is 4, whereas 1|2 would give 3, which is Base_3.
/// </summary>
public enum E_BASE_RUNNER_STATE
{
	None,
	Base_1,
	Base_2,
	Base_3,
	Base_1_2,
	Base_1_3,
	Base_2_3,
	Base_1_2_3,
	Total
}

/// <summary>
/// Here Base_1 is 0, while E_BASE_RUNNER_STATE.Base_1 is 1. Casting between the two enums therefore
/// does not map same-named members onto each other.
/// </summary>
public enum E_BASE_TYPE
{
	Base_1,
	Base_2,
	Base_3,
	Home,
	Total,
}

public enum E_BGM
{
	eBGM_MAIN,
	eBGM_PROMOTION,
	TOTAL
}

/// <summary>
/// Each body value is 1000000 plus 100000 times a size group (0-4) plus a build index (0-3). For
/// example, eBT_NORMAL_FAT is 1000000 + 2*100000 + 2 = 1200002.
/// </summary>
public enum E_BODY_TYPE
{	// 초스모키-마름모양.
	eBT_SUPER_SMALL_SKIN		= 1000000,	
	eBT_SUPER_SMALL_NORMAL		= 1000001,
	eBT_SUPER_SMALL_FAT			= 1000002,
	eBT_SUPER_SMALL_SUPER_FAT	= 1000003,
	// 스모키-작고,짧은 체형.
	eBT_SMALL_SKIN				= 1100000,	
	eBT_SMALL_NORMAL			= 1100001,
	eBT_SMALL_FAT				= 1100002,
	eBT_SMALL_SUPER_FAT			= 1100003,
	// 스모키-보통 체형.
	eBT_NORMAL_SKIN				= 1200000,	
	eBT_NORMAL_NORMAL			= 1200001,
	eBT_NORMAL_FAT				= 1200002,
	eBT_NORMAL_SUPER_FAT		= 1200003,
	// 스모키-크고,키크고 체형.
	eBT_BIG_SKIN				= 1300000,	
	eBT_BIGL_NORMAL				= 1300001,
	eBT_BIG_FAT					= 1300002,
	eBT_BIG_SUPER_FAT			= 1300003,
	// 초스모키-큰 체형.
	eBT_SUPER_BIG_SKIN			= 1400000,	
	eBT_SUPER_BIG_NORMAL		= 1400001,
	eBT_SUPER_BIG_FAT			= 1400002,
	eBT_SUPER_BIG_SUPER_FAT		= 1400003,
	/// <summary>
	/// eBT_TOTAL_HEIGHT (5), eBT_TOTAL_BODY (4) and TOTAL (20 = 5*4) are counts stored as members
	/// of the same enum. Enum.GetValues therefore returns them alongside the twenty body values.
	/// </summary>
	eBT_TOTAL_HEIGHT			= 5,
	eBT_TOTAL_BODY				= 4,
	TOTAL						= 20
}

/// <summary>
/// Nine modes numbered 0-8; TOTAL is 9.
/// </summary>
public enum E_CAMERA_TWEEN_TYPE
{
	eCTT_None,				// 계산 전. 
	eCTT_Animation,			// 에니메이션 카메라.
	eCTT_Tween_Position,	// Position 보간.
	eCTT_Tween_Rotation,	// Rotation 보간.
	eCTT_Tween_FOV,			// FOV 보간.
	eCTT_TW_P_R,			// Position, Rotation 보간.
	eCTT_TW_R_F,			// Rotation, FOV 보간.
	eCTT_TW_P_F,			// Position, FOV 보간.
	eCTT_TW_P_R_F,			// Position, Rotation, FOV 보간.
	TOTAL
}

public enum E_CHALLENGE_GROUP_UNLOCK
{
	None,
	STAGE_CLEAR,
	STAR_COUNT,
	TOTAL
}

/// <summary>
/// All is the ordinal 3, not a combination of Score, Archive and Star, and Total is 4.
/// </summary>
public enum E_CHALLENGE_RESULT
{
	Score,
	Archive,
	Star,
	All,
	Total
}

public enum E_CHALLENGE_REWARD
{
	Reward,
	LevelReward,
	UnLockLevel,
	Total
}


public enum E_CHALLENGE_STATE_UI
{
	Process,
	Success,
	Failed,
	Total
}

/// <summary>
/// eCT_None is 0 and the challenge types run to eCT_LimitScore at 30, so Total is 31.
/// </summary>
public enum E_CHALLENGE_TYPE
{
	eCT_None,
	eCT_Game_Win,
	eCT_Hit,
	eCT_Double,
	eCT_Triple,
	eCT_Homerun,
	eCT_SacrificeBunt,
	eCT_StealBase,
	eCT_SacrificeFly,
	eCT_CyclingHit,
	eCT_StrikeOut,
	eCT_CompleteGame,
	eCT_ShutOut,
	eCT_NoHitNoRun,
	eCT_Perfect,
	eCT_Save,
	eCT_DoublePlay,
	eCT_WorkOffHomeRun,
	eCT_WorkOffHit,
	eCT_LimitBB,
	eCT_LimitSteal,
	eCT_LimitBase,
	eCT_LimitSO,
	eCT_LimitPitching,
	eCT_Cut,
	eCT_TriplePlay,
	eCT_RBI,
	eCT_Hold,
	eCT_LimitHit,
	eCT_LimitHomeRun,
	eCT_LimitScore,
	Total

}

/// <summary>
/// Twenty-five sounds numbered 0-24 from the explicit zero; TOTAL is 25.
/// </summary>
public enum E_COMMON_SOUND
{
	eCS_LOGO = 0,
	eCS_MAIN_SELECT,
	eCS_COMMON_SELECT,
	eCS_COMMON_OK,
	eCS_COMMON_CANCEL,
	eCS_COMMON_NEXT,
	eCS_COMMON_PREV,
	eCS_OPEN_POPUP,
	eCS_SUCCESS_MISSION,
	eCS_GET_GOLD, 
	eCS_GET_ITEM,
	eCS_CARD_ROULETTE_STAY,
	eCS_CARD_ROULETTE_OK_1,
	eCS_CARD_ROULETTE_OK_5,
	eCS_CARD_ROULETTE_OK_10,
	eCS_CARD_ROULETTE_LUCKY,
	eCS_CARD_MIX_RANDOM,
	eCS_CARD_MIX_SUCCESS,
	eCS_CARD_MIX_FAILED,
	eCS_ITEM_RANDOMBOX,
	eCS_ITEM_RANDOMBOX_OK,
	eCS_ITEM_LUCKYBOX,
	eCS_ITEM_LUCKYBOX_OK,
	eCS_COMMON_PLAYBALL,
	eCS_ITEM_PACKAGE,
	TOTAL
}

public enum E_Challenge_Popup
{
	eCP_Reward,
	eCP_Detail,
	eCP_Result,
	eCP_RewardLevel,
	Total
}

public enum E_Challenge_UI_STATE
{
	eCUS_Level,
	eCUS_Stage,
	Total
}

/// <summary>
/// Declared without an access modifier, so it is internal to its assembly. Numerically, 45 equals 5
/// * 9 of the two round limits below, and 360 equals 8 * 45.
/// </summary>
enum E_FRIENDLY_DEFINE
{
	eFD_MAX_FRIENDLY_LEVEL				= 8,
	eFD_MAX_FRIENDLY_GAME				= 360,	//	8 * 5 * 9
	eFD_MAX_FRIENDLY_TEAM_CLEAR_COUNT	= 45,
	eFD_MAX_ROUND_MAX_TEAM_NUMER		= 9,	// 라운드진행시 최대로 나올때 경기수.
	eFD_MAX_ROUND_MAX_PITCHER_NUMER		= 5,	//	라운드진행시 최대로 나올때 경기수.
}

/// <summary>
/// Seventy-five implicit members numbered 0-74. The first two are 0-1, the eight directions 2-9 and
/// the power range 10-11. Ground degrees take 12-17, effects 0-4 take 18-22, and the effect power
/// and degree ranges take 23-26. Each side then holds eight power/degree pairs.
/// </summary>
public enum E_GAMECONFIG_WIND
{
	//필드 바람관련 	
	eGC_WIND_HITPos_LH_DEFINE_MIN,
	eGC_WIND_HITPos_FORCE_DEFINE_MIN,
	eGC_WIND_DIRECTION_DEFINE_1,
	eGC_WIND_DIRECTION_DEFINE_2,
	eGC_WIND_DIRECTION_DEFINE_3,
	eGC_WIND_DIRECTION_DEFINE_4,
	eGC_WIND_DIRECTION_DEFINE_5,
	eGC_WIND_DIRECTION_DEFINE_6,
	eGC_WIND_DIRECTION_DEFINE_7,
	eGC_WIND_DIRECTION_DEFINE_8,
	eGC_WIND_POWER_DEFINE_MIN,
	eGC_WIND_POWER_DEFINE_MAX,
	eGC_GROUND_LEFT_DEGREE_DEFINE_MIN,
	eGC_GROUND_LEFT_DEGREE_DEFINE_MAX,
	eGC_GROUND_CENTER_DEGREE_DEFINE_MIN,
	eGC_GROUND_CENTER_DEGREE_DEFINE_MAX,
	eGC_GROUND_RIGHT_DEGREE_DEFINE_MIN,
	eGC_GROUND_RIGHT_DEGREE_DEFINE_MAX,
	eGC_WIND_EFFECT_DEFINE_0,
	eGC_WIND_EFFECT_DEFINE_1,
	eGC_WIND_EFFECT_DEFINE_2,
	eGC_WIND_EFFECT_DEFINE_3,
	eGC_WIND_EFFECT_DEFINE_4,
	eGC_WIND_EFFECT_POWER_DEFINE_MIN,
	eGC_WIND_EFFECT_POWER_DEFINE_MAX,
	eGC_WIND_EFFECT_DEGREE_DEFINE_MIN,
	eGC_WIND_EFFECT_DEGREE_DEFINE_MAX,
	/// <summary>
	/// Left pairs start at 27: POWER_n is 27 + 2*(n-1) and DEGREE_n is one more. For example,
	/// LEFT_EFFECT_DEGREE_8 is 42.
	/// </summary>
	eGC_WIND_LEFT_EFFECT_POWER_1,
	eGC_WIND_LEFT_EFFECT_DEGREE_1,
	eGC_WIND_LEFT_EFFECT_POWER_2,
	eGC_WIND_LEFT_EFFECT_DEGREE_2,
	eGC_WIND_LEFT_EFFECT_POWER_3,
	eGC_WIND_LEFT_EFFECT_DEGREE_3,
	eGC_WIND_LEFT_EFFECT_POWER_4,
	eGC_WIND_LEFT_EFFECT_DEGREE_4,
	eGC_WIND_LEFT_EFFECT_POWER_5,
	eGC_WIND_LEFT_EFFECT_DEGREE_5,
	eGC_WIND_LEFT_EFFECT_POWER_6,
	eGC_WIND_LEFT_EFFECT_DEGREE_6,
	eGC_WIND_LEFT_EFFECT_POWER_7,
	eGC_WIND_LEFT_EFFECT_DEGREE_7,
	eGC_WIND_LEFT_EFFECT_POWER_8,
	eGC_WIND_LEFT_EFFECT_DEGREE_8,
	/// <summary>
	/// Center pairs start at 43, so CENTER_EFFECT_DEGREE_3 is 43 + 2*2 + 1 = 48.
	/// </summary>
	eGC_WIND_CENTER_EFFECT_POWER_1,
	eGC_WIND_CENTER_EFFECT_DEGREE_1,
	eGC_WIND_CENTER_EFFECT_POWER_2,
	eGC_WIND_CENTER_EFFECT_DEGREE_2,
	eGC_WIND_CENTER_EFFECT_POWER_3,
	eGC_WIND_CENTER_EFFECT_DEGREE_3,
	eGC_WIND_CENTER_EFFECT_POWER_4,
	eGC_WIND_CENTER_EFFECT_DEGREE_4,
	eGC_WIND_CENTER_EFFECT_POWER_5,
	eGC_WIND_CENTER_EFFECT_DEGREE_5,
	eGC_WIND_CENTER_EFFECT_POWER_6,
	eGC_WIND_CENTER_EFFECT_DEGREE_6,
	eGC_WIND_CENTER_EFFECT_POWER_7,
	eGC_WIND_CENTER_EFFECT_DEGREE_7,
	eGC_WIND_CENTER_EFFECT_POWER_8,
	eGC_WIND_CENTER_EFFECT_DEGREE_8,
	/// <summary>
	/// Right pairs fill 59-74, which makes TOTAL 75.
	/// </summary>
	eGC_WIND_RIGHT_EFFECT_POWER_1,
	eGC_WIND_RIGHT_EFFECT_DEGREE_1,
	eGC_WIND_RIGHT_EFFECT_POWER_2,
	eGC_WIND_RIGHT_EFFECT_DEGREE_2,
	eGC_WIND_RIGHT_EFFECT_POWER_3,
	eGC_WIND_RIGHT_EFFECT_DEGREE_3,
	eGC_WIND_RIGHT_EFFECT_POWER_4,
	eGC_WIND_RIGHT_EFFECT_DEGREE_4,
	eGC_WIND_RIGHT_EFFECT_POWER_5,
	eGC_WIND_RIGHT_EFFECT_DEGREE_5,
	eGC_WIND_RIGHT_EFFECT_POWER_6,
	eGC_WIND_RIGHT_EFFECT_DEGREE_6,
	eGC_WIND_RIGHT_EFFECT_POWER_7,
	eGC_WIND_RIGHT_EFFECT_DEGREE_7,
	eGC_WIND_RIGHT_EFFECT_POWER_8,
	eGC_WIND_RIGHT_EFFECT_DEGREE_8,
	TOTAL
}

/// <summary>
/// eGM_NONE is -1, so Season is 0 and Close is 12. Practice and Tutorial are fixed at 99 and 100,
/// so Total is 101, one past Tutorial rather than a count of modes.
/// </summary>
public enum E_GAME_MODE
{
	eGM_NONE = -1,
	Season=0,
	Battle,
	Promotion,
	Challenge,
	Hit,
	TeamManagement,
	Shop,
	MailBox,
	Mission,
	Option,
	Notice,
	GameInfo,
	Close,	// the closed main-menu tile
	Practice = 99,
	Tutorial = 100,
	Total,
}


/// <summary>
/// AWAY is 0 and HOME is 1, so eGT_MAX is 2 and can size a per-side array.
/// </summary>
public enum E_GROUND_TYPE
{
	eGT_AWAY,
	eGT_HOME,
	eGT_MAX
}
#endregion
