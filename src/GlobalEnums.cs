using UnityEngine;

/// <summary>
/// None is -1, so LogoScene starts at 0 and each later scene is its declaration position. Adding a
/// scene mid-list renumbers the ones after it.
/// </summary>
public enum GameScene
{
    None    = -1,
    LogoScene   ,
    PressKeyScene,
    TeamCreateScene,
    MainMenuScene ,
    SinglePlayMenuScene ,
    OtherTeamSelectScene ,
    MyTeamLineUpScene ,
    ShopScene ,
    MailBoxScene ,
    MyTeamPlayerCardMixScene ,
    MyTeamPlayerCardEnchantScene ,
    MyTeamItemManageScene ,
    OptionScene ,
    HelpScene ,
    GameInfoScene,
    MissionScene,
    PlaySettingScene,
    RankScene,
    TeamManagementScene,
    PreLoadingScene,
    ChallengeScene,
    ChallengeTeamCreateScene,
    ChallengeTeamSelectScene,
    ChallengePlaySettingScene,
    ChallengeModeResultScene,
    ExerciseMainScene,
    ExerciseTeamSelectScene,
    ExercisePlaySettingScene,
    ExerciseResultScene,
    LeagueEndScene,
    LeagueGongPointRankScene,
    LeagueHallOfFameScene,
    LeagueHiddenSelectScene,
    LeagueIntroScene,
    LeagueMainScene,
    LeagueMonthResult,
    LeagueMatchInfoScene,
    LeagueMatchResultScene,
    LeagueRankScene,
    LeaguePennantRaceResult,
    PostseasonMainScene,
    LeagueScheduleScene,
    LeagueSettingScene,
    LeagueTargetScene,
    LeagueTeamSelectScene,
    LeaguePlaySettingScene,
    LeagueTodayMatchScene,
    PostSeasonMain,
 	PostSeasonMatchResultScene,
 	PostSeasonResultScene,
     BattleMode_MainScene,
     BattleMode_ResultScene,

    // 네트워크 보낼때
    Network_BattingScene,
    FAScene,

    // 도전모드
    ChallengeMainScene,
    ChallengeResultScene,

    PromotionMainScene,
    PromotionCreateScene,
    PromotionSelectCharacter,
    PromotionResultScene,
    PromotionMatchInfoScene,
    PromotionInventoryScene,

    HitMain,

    TeamManagementTutorial,

    PromotionLoadTest,
    DisconnectScene,

};

public enum OPTION_PROGRESSBAR
{
    eOP_BGM,
    eOP_EFFECT,
    eOP_BROADCAST,
};

public enum OPTION_SCENE_STATE
{
    eOSS_OPTION,
    eOSS_INTRO,
    eOSS_STAFFROLL,
    eOSS_INFO,
};

public enum ITEM_NAME
{
    eIN_BAT     ,
    eIN_CAP     ,
    eIN_HELMET  ,
};

public enum MYTEAM_INFO_STATE
{
    eMIS_TEAMLOGO,
    eMIS_PLAYERCHANGE,
};

public enum LINEUP_TAB
{
    eLT_PITCHER_TAB,
    eLT_BATTER_TAB,
};

public enum LINEUP_USEITEMDLG_TYPE
{
    /// <summary>
    /// None is -1, so the first real dialog type is 0.
    /// </summary>
    eTYPE_NONE = -1,
    eTYPE_CONDITION,
    eTYPE_STAMINA,
};

public enum OBJECT_NAME
{
    eON_GLOVE_L,
    eON_GLOVE_R,
    eON_HAND_L,
    eON_HAND_R,
};

public enum OBJECT_REPORT_TYPE
{
    /// <summary>
    /// Reports a ball physics event: impact, stop, or removal.
    /// </summary>
    eORT_NONE         , //< 없음
    eORT_BALL_IMPACT  , //< 공이 벽에 부딪힘
    eORT_BALL_END     , //< 공이 멈춤
    eORT_BALL_DEAD     , //< 공이 사라짐.버림.
};

public enum LOG_SYSTEM_TYPE
{
    eLST_LIST,
    eLST_STRING,
};

public enum PJ_COLOR
{
    ePC_NUMBER1,
    ePC_NUMBER2,
    ePC_NAME,
    ePC_MAX,
};

public enum INTERSECTION_RAY_INDEX
{
    /// <summary>
    /// Eight ray slots, 0 to 7. eIRI_MAX is 8 and sizes ray arrays.
    /// </summary>
    eIRI_1ST    ,
    eIRI_2ST    ,
    eIRI_3ST    ,
    eIRI_4ST    ,
    eIRI_5ST    ,
    eIRI_6ST    ,
    eIRI_7ST    ,
    eIRI_8ST    ,

    eIRI_MAX    ,
};

public enum HIT_BALL_RANGE
{
    eHBR_SHORT,
    eHBR_MIDDLE,
    eHBR_LONG,
};

public enum PITCHER_ADJ_STRENGTH
{
    ePAS_THROW          ,
    ePAS_HIT            ,
    ePAS_HOMERUN        ,
    ePAS_WINNINGSHOT_THROW  ,
    ePAS_RUNNER_HOLD    ,
}

// 문자상자에서 선수가 가지고 있는 레벨에 따라서 빨간색이나 기본컬러 구분을 위해
// 사용한다.
public enum MAIN_ROLE
{
    eMR_NONE            ,
    eMR_HERO            ,        
    eMR_PLAYER          ,
};

// 선수에 대한 상세 정보이다.
public enum PLAYERCARD_KIND
{
     /// <summary>
     /// Grades are explicit and not contiguous: 8 and 9 are the event and anniversary kinds, and PLAYERCARD_MAX is 12 rather
     /// than a count of members.
     /// </summary>
     BASIC = 1   
    ,REGULAR    = 2   
    ,STAR   = 3   
    ,GOLDEN  = 4   
    ,LEGEND     = 5   
    ,PLATINUM   = 6   
    ,LIMITED    = 7   
    ,PLAYERCARD_KIND_EVENT = 8
    ,PLAYERCARD_KIND_ANNIVERSARY = 9
    ,ELITE   = 10   

    ,SUPERSTAR  =   11
    ,PLAYERCARD_MAX =   12,
};

/// <summary>
/// None is -1, so normal meshes are 0 and the later attributes follow in order.
/// </summary>
public enum MESH_ATTRIBUTE
{
    eMATTR_NONE = -1,
    eMATTR_NN_NORMAL, // 일반 메쉬
    eMATTR_IR_WIREMESH, // 외야 철조망
    eMATTR_HD_CEMENT, // 내야 시멘트 바닥
    eMATTR_FS_FENSE,
    eMATTR_WB_WEB, // 배팅 그물망
    eMATTR_MD_MOUND, // 마운드
    eMATTR_HR_HOMERUN_CHECKER, // 홈런값 체크 만들어진 큐브 메시
    eMATTR_HD_STAND,
    eMATTR_OT_STADIUM,
};

// 투수에 대한 정보를 선수카드에서 볼 배열상태를 가지고 있다 순서대로 진행된다.
// 너무나 일반 선수카드화면 코딩이 망가져서 추가 하기 불편해서 새로 만드는 처참한 상황.
// 이리스트 순서대로 투수 리스트가 출력된다.

public enum PITCHER_HOF
{
    /// <summary>
    /// The declaration order is also the display order, and ePHOF_MAX (4) is the count.
    /// </summary>
    ePHOF_W     , // 승
    ePHOF_ERA   , // 방어율
    ePHOF_S     , // 세이브
    ePHOF_SO    , // 삼진

    ePHOF_MAX,
};

public enum PITCHER_RANK_TYPE
{
    /// <summary>
    /// None is -1, so ePRT_GAME is 0. The newer categories start at ePRT_QS, 10.
    /// </summary>
    ePRT_NONE = -1,

    ePRT_GAME,	// 경기
    ePRT_INNING, // 이닝
    ePRT_ERA,	// 방어율
    ePRT_WIN,	// 승리
    ePRT_LOSE,	// 패전
    ePRT_SAVE,	// 세이브
    ePRT_HOLD,	// 홀드
    ePRT_SO,	// 삼진
    ePRT_BB,	// 볼넷
    ePRT_RUN,	// 자책

    // 신규
    ePRT_QS,    // Quality Start
    ePRT_WHIP,  // WHIP
    ePRT_S_GP,  // 선발경기
    ePRT_M_GP,  // 계투경기
    ePRT_T_GP,  // 결승경기
    ePRT_KBB,   // 삼볼넷
    ePRT_HITS,  // 피안타수
    ePRT_HOMERUN,   // 피홈런수
    ePRT_SHO,   // 완전경기
    ePRT_CG,    // 완투

};

// 선발라인업은 5명까지만 구성되어 있어제. 선수 라인업 5명
public enum PITCHER_LINEUP
{
    /// <summary>
    /// Five starting pitcher slots, 0 to 4. ePL_MAX is 5.
    /// </summary>
    ePL_NUM1,
    ePL_NUM2,
    ePL_NUM3,
    ePL_NUM4,
    ePL_NUM5,	
    ePL_MAX,

};

// 리스트생성시 마스킹을 해줘서 리스트 생성시 제외서키거나 팀장비에 장착가능한 선수만
// 출력하라고 마스킹하는 값

public enum LIST_MASKING
{
    /// <summary>
    /// Masks are plain sequential values starting at 0, not bit flags, so they cannot be combined.
    /// </summary>
    eLM_NONE	= 0,
    eLM_BATTER	,
    eLM_PITCHER,
    eLM_NO_STARTING,
    eLM_NO_STARTING_PITCHER,
    eLM_NO_STARTING_BATTER,
    eLM_NO_STARTING_PITCHER_SP	,
    eLM_NO_STARTING_PITCHER_RP	,
    eLM_NO_STARTING_PITCHER_CP	,
    eLM_NO_STARTING_BATTER_C	,
    eLM_NO_STARTING_BATTER_1B	,
    eLM_NO_STARTING_BATTER_2B	,
    eLM_NO_STARTING_BATTER_3B	,
    eLM_NO_STARTING_BATTER_SS	,
    eLM_NO_STARTING_BATTER_LF	,
    eLM_NO_STARTING_BATTER_CF	,
    eLM_NO_STARTING_BATTER_RF	,

	eLM_MASTER_CARD,
	eLM_MASTER_CARD_PITCHER,
	eLM_MASTER_CARD_BATTER,
	eLM_NO_STARTING_MASTER_CARD,
	eLM_NO_STARTING_MASTER_CARD_PITCHER,
	eLM_NO_STARTING_MASTER_CARD_BATTER,

};

// 리스트 정렬 타입
public enum LIST_SORTING
{
    /// <summary>
    /// Sort types are pinned to 0 to 3, so reordering the members does not change their values.
    /// </summary>
    eLS_DEFAULT  = 0,
    eLS_KIND	 = 1,
    eLS_TEAM	 = 2,
    eLS_STARTING = 3,
};

internal enum PITCHER_SCENESTATE
{
    /// <summary>
    /// States up to ePS_GAME_RESULT take implicit values counted from ePS_NONE = 0.
    /// </summary>
    ePS_NONE = 0,

    ePS_INITIALIZE,
    ePS_LINEUP, // 투수뽑기
    ePS_BATTER_ADMISSION, // 타자 몬스터 등장

    ePS_PREPARE,
    ePS_STEAL_BASE,

    ePS_PREDICTION,

    ePS_THROWTIMING,

    ePS_THROW_WAIT,

    ePS_THROWMOTION,
    ePS_THROW,

    ePS_THROWEND,
    ePS_HIT,

    ePS_BALL_DEAD,
    ePS_USER_CONTROL_WAIT, // 경기 중지
    ePS_FOUL_BALL, // 파울볼 체크
    
    // 점수 주기

	ePS_SCORE,
	ePS_VISUAL,

    ePS_CALC_PITCHING,
    ePS_CALC_OUT,

    ePS_TURN_END, // 스테미너 계산 및 선수 이미지 전환
    ePS_TURN_END_WAIT,
    ePS_GAME_RESULT,

    /// <summary>
    /// Explicit values restart numbering here. ePS_GROUND is 23, so ePS_PITCHER_ADMISSION is 24 and
    /// later states continue upward from there.
    /// </summary>
    ePS_BUNT_OUT = 21,
    ePS_GROUND = 23,
    ePS_PITCHER_ADMISSION,
    ePS_DEAD_BALL,
	ePS_HOMERUN_SCENE,
	
	ePS_DEFENCE_POSITION,
	ePS_LINEUP_2,

	ePS_LINEUP_3, // 투수 교체
	ePS_INNING_CHANGE_DELAY, // 공수교체
	ePS_HIT_WAIT,
	ePS_WINNING_HIT,

	ePS_GAME_END_WIN,

	ePS_PITCHER_TIRED,	//STAMINA 가 0일때 상태에 따른 처리
	ePS_PITCHER_CHANGED,	//투수교체가 완료가 됐을때 처리
	ePS_CHANGE_DEVICE_INFO,	// player card stays hidden in this state
};

public enum INNING_TYPE
{
    eIT_TOP,
    eIT_BOTTOM,
};

/// <summary>
/// Wire codes for server packets. The numbers are fixed protocol values and are not contiguous, so
/// never renumber them.
/// </summary>
public enum PACKET_TYPE
{
    // 클라이언트 서버 버전체크.
    CMD_REQUEST_CHECK_VERSION       = 1000,     // 클라이언트->서버        대전제 클라이언트  버전들고옴. 
    CMD_ANSWER_CHECK_VERSION        = 1002,     // 서버->클라이언트  대전 클라이언트 대답.

    // 로그인.
    CMD_REQUEST_LOGIN               = 2001,     // 클라이언트->서버
    CMD_ANSWER_LOGIN                = 2003,     // 서버->클라이언트

    CMD_MY_DETAIL                   = 2010,

    //대표 팀 선택
    CMD_SELECT_TEAM                 = 2100,		// 클라이언트->서버        팀선택 대표 팀 확정.
    CMD_REQUEST_SELECT_TEAM			= 2101,		// 서버->클라이언트        팀이 없다이마. 지금 처럼 임시클라이언트로 대표팀 생성 해줘라이마.
    CMD_TEAM_INFO					= 2102,		// 클라이언트->서버

    // 경기 매칭 후 설정.
    CMD_ADD_USER        = 3002,     // 서버->클라이언트        클라리언트 접속
    CMD_REMOVE_USER     = 3003,     // 서버->클라이언트        클라리언트 접속끊음

    //접속중인 유저의 역할을 선택합니다. ( 투수 및 타자 )
    CMD_SELECT_ROLE     = 3004,     // 클라이언트->서버
    CMD_ANSWER_MYROLE   = 3005,     // 서버->클라이언트        나에 대한 포지션 알려줌.
    CMD_USER_ROLE       = 3006,     // 서버->클라이언트        상대방에 대한 포지션 알려줌.

    CMD_READY           = 3007,     // 클라이언트->서버        준비완료이마.
    CMD_PREPARE_LOADGAME    = 3008, // 서버->클라이언트        조끔 있으면 게임이 시작될 것이다.
    CMD_LOADING_COMPLETE    = 3009, // 클라이언트->서버        자료 로딩중이마. 조끔 있으면 진짜 다 받을 꺼라이마.
    CMD_READY_GAME          = 3010, // 서버->클라이언트        로딩을 완료되엇어이마. 이제 게임 시작해라이마.
    CMD_PREPARE_COUNT       = 3011, // 서버->클라이언트        지금부터 3초 카운트이마~ 번호는 준비하고 남은 숫자임.
    CMD_THROW_BALL          = 3012, // 클라이언트->서버
    CMD_HIT                 = 3013, // 클라이언트->서버
    CMD_SWING               = 3014, // 클라이언트->서버		- 구(久).
    CMD_NOTHING             = 3015, // 클라이언트->서버        자료 없는 빈것임.

    CMD_TURN_RESULT         = 3016, // 서버->클라이언트        플레이 결과 알려준다많~ 이건 타자용임.
    CMD_TURN_COMPLETE       = 3017, // 클라이언트->서버
    CMD_PREPARE_GAME        = 3018, // 서버->클라이언트        투수 타자 정해서 알려줌.

    CMD_PREPARE_STATE_ENTER = 4001, // 클라이언트->서버			- 경기 시작후 서버로 보내는 식별값.
    CMD_LINEUP_STATE_ENTER  = 4002, // 서버->클라이언트			- 서버로부터 클라이언트로 보내는 식별값.

    CMD_THROW_STATE_ENTER   =	4003, // 추가	
    CMD_ARENA_INFO			=	4004, // 경기장 정보회신
    CMD_HOMETEAM_INFO		=	4005,
    CMD_AWAYTEAM_INFO		=	4006,
};

// 암호화 방식 타입
public enum PACKET_ENCRYPT_TYPE
{
    pET_NONE = 14,		// 암호화 없음.
    pET_XOR = 25,		// XOR 방식  			- ImageCrypto.h 참고.

    pET_AES = 13,		// AEC(현재 미사용)	- AES_ImageCrypto.h 참고.
};

// 셀렉트된 TYPE 됫을때 변동됌.
public enum PLAYERCARD_CHANGE_TYPE
{
    /// <summary>
    /// None is -1. The batter changes are 0 to 4 and the pitcher changes 5 to 8.
    /// </summary>
    ePCT_NONE				= -1,
    ePCT_BATTER_LINEUP		=  0,
    ePCT_BATTER_POSITION  =  1,
    ePCT_BATTER_CHANGE    =  2,
    ePCT_BATTER_TOINVEN   =  3,
    ePCT_BATTER_INVEN_REMOVE   =  4,

    ePCT_PITCHER_LINEUP		=  5,
    ePCT_PITCHER_CHANGE   =  6,
    ePCT_PITCHER_TOINVEN  =  7,
    ePCT_PITCHER_INVEN_REMOVE  =  8,

    ePCT_MAX              =  9,
};

public enum PLAYERCARD_ADD_STAT
{
    /// <summary>
    /// Prefixes group the stats as common (C_), batter (B_) and pitcher (P_). MAX is 11, the stat
    /// count.
    /// </summary>
    C_STAMINA,
    C_RECOVERY,
    C_THROW,
    C_SPEED,
    C_MENTAL,
    B_LCONTACT,
    B_RCONTACT,
    B_POWER,
    P_CONTROL,
    P_SPEED,
    B_DEFENCE,
    MAX,

};

public enum PLAYERCARD_BACK_SLOT_STATE
{     
     ENCHANT_DISABLED          // "강화불가"
    ,ENCHANT_NORMAL            // "강화"
    ,ENCHANT_ACTIVE            // "강화"
    ,MIX_DISABLED              // "분해불가"
    ,MIX_NORMAL                // "분해"
    ,MIX_ACTIVE                // "분해"
};

public enum HIT_PARAM
{
    /// <summary>
    /// eHP_START and eHP_CONTACT_LO_DEGREE share 0, so eHP_START marks where iteration begins.
    /// eHP_MAX is 16.
    /// </summary>
    eHP_START            = 0,
    eHP_CONTACT_LO_DEGREE = 0,	// 배팅구역 높은 컨택스윙힘 각도
    eHP_CONTACT_MID_DEGREE,	// 배팅구역 중간 컨택스윙힘 각도
    eHP_CONTACT_HI_DEGREE,	// 배팅구역 낮은 컨택스윙힘 각도
    eHP_CONTACT_EXT_LO_DEGREE, // 스윙구역  배팅구역 높은 컨택스윙힘 각도
    eHP_CONTACT_EXT_MID_DEGREE, // 스윙구역 중간 컨택스윙힘 각도
    eHP_CONTACT_EXT_HI_DEGREE, // 스윙구역 낮은 컨택스윙힘 각도
    eHP_CONTACT_LEFT_DEGREE,
    eHP_CONTACT_CENTER_DEGREE,
    eHP_CONTACT_RIGHT_DEGREE,
    eHP_CONTACT_EXT_LEFT_DEGREE,
    eHP_CONTACT_EXT_CENTER_DEGREE,
    eHP_CONTACT_EXT_RIGHT_DEGREE,
    eHP_SWING_POWER_LR_MAX, // 타자의 Right-Hand 스윙힘 최대값
    eHP_SWING_POWER_LR_MIN, // 타자의 Right-Hand 스윙힘 최소값
    eHP_SWING_POWER_LH_MAX, // 타자의 Left-Hand 스윙힘 최대값
    eHP_SWING_POWER_LH_MIN, // 타자의 Left-Hand 스윙힘 최소값
    eHP_MAX,
};

// 결과에 대한 정의.
public enum HIT_RESULT_TYPE
{
    /// <summary>
    /// Each value equals the number in its trailing comment, for example eHRT_OUT is 4. TOTAL is
    /// 14.
    /// </summary>
    eHRT_NONE,
    eHRT_STRIKE,		// 1 스트라이크
    eHRT_BALL,			// 2 볼
    eHRT_FOURBALL,		// 3
    eHRT_OUT,			// 4 아웃
	eHRT_HOMERUN,		// 5 홈런
	eHRT_TWOBASE,		// 6
	eHRT_FOUL,			// 7 파울
	eHRT_SAFE,			// 8 루타
	eHRT_DEAD_BALL,		// 9
	eHRT_GRANDSLAM,		// 10
	eHRT_BATTER_CAHNGE, 	// 11  배치 타자교체
	eHRT_PITCHER_CAHNGE,	// 12  배치 투수교체
	eHRT_STRIKE_OUT,  //삼진 아웃.
	TOTAL
};

public enum MINIMAP
{
    /// <summary>
    /// Base order differs from JUDGE_TYPE: home is 3 here but 0 there. Convert between them
    /// explicitly rather than by cast.
    /// </summary>
    eMM_1ST_BASE    = 0,
    eMM_2ST_BASE    = 1,
    eMM_3ST_BASE    = 2,
    eMM_HOME_BASE   = 3,

    eMM_BASE_MAX,
};


public enum JUDGE_TYPE
{
    eJT_HOME        = 0,
    eJT_1ST_BASE    = 1,
    eJT_2ST_BASE    = 2,
    eJT_3ST_BASE    = 3,

    eJT_MAX,
};

public enum KBO_TEAM
{
    /// <summary>
    /// None is -1. The ten league teams are 0 to 9, and eKT_LEAGUE_MAX (10) counts only them.
    /// </summary>
    eKT_NONE = -1,

    eKT_LOTTE,	
    eKT_KIA,	
    eKT_DOOSAN,	
    eKT_HANWHA,	
    eKT_SK,		
    eKT_SAMSUNG,	
    eKT_LG,		
    eKT_NEXEN,	
    eKT_NC,		
    eKT_KT,		

    eKT_LEAGUE_MAX,

    /// <summary>
    /// Teams after eKT_LEAGUE_MAX fall outside the league count. eKT_MAX is 13.
    /// </summary>
    eNT_YOMIURI,
    eNT_HANSHIN,
    eKT_MAX,	
};

public enum LEAGUE_DEFINE
{
    /// <summary>
    /// Fixed league sizes. These values are used as counts, not as an ordinal sequence.
    /// </summary>
    eLD_ROUND_MATCH_COUNT = 5,
    eLD_REGULAR_LEAGUE_COUNT    = 7,
    eLD_HIDDEN_SEASON_AVAILABLE_COUNT = 3,
    eLD_HIDDEN_LEAGUE_NUMBER    = 8,
    eLD_LEAGUE_MAX_SEASON       = 10,
    eLD_LEAGUE_TARGET_COUNT     = 3,
};

public enum HDLS_PITCHER_MODE
{
    eHDLS_PM_NONE,
    eHDLS_PM_NORMAL,
    eHDLS_PM_WINNINGSHOT,
};

public enum HDLS_HITTER_MODE
{
    eHDLS_HM_NONE,
    eHDLS_HM_HIT,
    eHDLS_HM_BUNT,
    eHDLS_HM_GUESS,
};

public enum HELP_TEXT_TYPE
{
    eHelpText_None = 0,

    /// <summary>
    /// Help text ids start at 230000 and run consecutively. eHelpText_Max is 230012.
    /// </summary>
    ePitcher_Select_BallType = 230000,
    ePitcher_Select_Course,
    ePitcher_Defence_Auto,
    ePitcher_Menu_Change_Pitcher,
    ePitcher_Health_Speed,
    ePitcher_Check_Button,

    eBatter_ReadyButton_Press,
    eBatter_Select_Course,
    eBatter_BaseButton,
    eBatter_Menu_Change_Batter,
    eBatter_Bunt_Able,
    eBatter_StealBase,

    eHelpText_Max,
};

public enum BATTER_LINEUP_COUNT
{
    /// <summary>
    /// ePOTENTIAL plus eEQUIP is 3 + 6 = 9, which is eMAX.
    /// </summary>
    ePOTENTIAL = 3,
    eEQUIP = 6,
    eMAX = 9,
};

/// <summary>
/// One bit per card grade, matching PLAYERCARD_KIND 1 to 7 as 1 &lt;&lt; (kind - 1), for example
/// Gold is 1 &lt;&lt; 3 = 0x08. ELITE and SUPERSTAR have no bit. Combine bits with OR.
/// </summary>
public enum PLAYERCARD_KIND_BIT
{          
     Playercard_Base     = 0x00000001
    ,Playercard_Regular  = 0x00000002
    ,Playercard_Star     = 0x00000004
    ,Playercard_Gold     = 0x00000008
    ,Playercard_Legend   = 0x00000010
    ,Playercard_Platinum = 0x00000020
    ,Playercard_Limited  = 0x00000040
    ,Playercard_All      = -1
};

public enum MISSION_GROUP
{
    /// <summary>
    /// Groups start at 1. eMG_MAX is 13, one past the last group.
    /// </summary>
    eMG_HIT = 1,
    eMG_HR = 2,
    eMG_RUNNING = 3,
    eMG_ATTACK = 4,
    eMG_PITCH = 5,
    eMG_DEFENCE = 6,
    eMG_GAME = 7,
    eMG_LEAGUE = 8,
    eMG_HR_MODE = 9,
    eMG_SYSTEM1 = 10,
    eMG_SYSTEM2 = 11,
    eMG_NEGATIVE = 12,

    eMG_MAX,
};

public enum ITEM_SLOT_TYPE
{
    /// <summary>
    /// Slots start at 1, and TOTAL (7) is the last value rather than a zero-based count.
    /// </summary>
    HOME = 1,
    AWAY = 2,
    GOLD = 3,
    AI_FASTER = 4,
    EXP_BOOST = 5,
    CONDITION_BOOST = 6,
    TOTAL = 7,
};

public enum PLAYER_USE_EFFECT_TYPE
{
    /// <summary>
    /// These effect ids are pinned to 16 to 18.
    /// </summary>
    eTYPE_1 = 16,
    eTYPE_2 = 17,
    eTYPE_3 = 18,
};

public enum LEAGUE_TYPE
{
    eLT_NONE        = 0,
    eLT_FULL_TIME   = 1,
    eLT_HALF        = 2,
    eLT_QUARTER     = 3,
    eLT_POST        = 4,
    eLT_MAX         ,
};

//리그 월 정보
public enum LEAGUE_MONTH
{
    /// <summary>
    /// None is -1. The months run from March = 0 to September = 6, and eLM_MAX (7) is the month
    /// count.
    /// </summary>
    eLM_NONE        = -1,
    eLM_MARCH       =  0,
    eLM_APRIL       =  1,
    eLM_MAY         =  2,
    eLM_JUNE        =  3,
    eLM_JULY        =  4,
    eLM_AUGUST      =  5,
    eLM_SEPTEMNER   =  6,

    eLM_MAX         =  7,
};

public enum LEAGUE_SCHEDULE_CACHE_TYPE
{
    eLSCT_SCHEDULE,
    eLSCT_RANK,
    eLSCT_MAX,
};

//타이틀 타입
public enum TITLE_TYPE
{
    TITLE_AVERAGE = 0,
    TITLE_STEAL_BASE = 1,
    TITLE_HOMERUN = 2,
    TITLE_PITCHING_WIN = 3,
    TITLE_PITCHING_AVERAGE = 4,
    TITLE_TOTAL = 5,
};

public enum HOG_POSITIVE_TYPE
{
    eHPT_FOUL,
    eHPT_FAIR,

    eHPT_SLIDING_CATCH,
    eHPT_DEFENSE_CATCH,
    eHPT_DOUBLE_OUT,

    // 무조건 앉에 비해 값 높아야 한다. 크게 기록을 하기때문
    eHPT_HOME_RUN,
};



public enum TEAM_TYPE
{
    /// <summary>
    /// Visitor is 0 and home is 1, as the callers index their two-element team arrays (the team
    /// batting in the top half is 0), so the values index arrays of size eTT_MAX.
    /// </summary>
    eTT_VISITOR = 0,
    eTT_HOME    = 1,

    eTT_MAX     = 2,
};

public enum LEAGUE_VERSION_NUM
{
    /// <summary>
    /// League data versions in order. eLV_CURRENT stays last so that it is always the newest.
    /// </summary>
    eLV_20140709,

    eLV_CURRENT,
};

public enum ITEM_EQUIP
{
    eIE_BODY,
    eIE_PANTS,        // 바지
    eIE_FACE,        // 얼굴
    eIE_UNDER_SHIRTS,        // 스킨
    eIE_GLOVE_L,        // 글러브왼쪽
    eIE_GLOVE_R,        // 글러브오른쪽
    eIE_SHOSE,        // 신발
    eIE_GUARD_FOOT_L,        // 정강이보호대왼쪽
    eIE_GUARD_FOOT_R,        // 정강이보호대오른쪽
    eIE_CAP,        // 헬멧
    eIE_ARM_L,        // 위팔보호대왼쪽
    eIE_ARM_R,        // 위팔보호대오른쪽
    eIE_GOGGLE,        // 눈보호대
    eIE_ARMBAND_L,        // 팔꿈치보호대왼쪽
    eIE_ARMBAND_R,        // 팔꿈치보호대오른쪽
    eIE_BAT_L     ,
    eIE_BAT_R     ,
    
    eIE_MAX       ,
};
