/// <summary>
/// Mail categories with explicit numbers, so each value stays fixed when entries are added or
/// reordered. Values run without gaps from 0 to 36, skip 37 through 39, then resume at 40 and 41;
/// an integer in that gap or past 41 casts to an unnamed member. There is no max or count member to
/// loop up to.
/// </summary>
public enum E_MAIL_TYPE
{
	eMT_MISSION_REWARD			= 0,
	eMT_LEAGUE_REWARD			= 1,
	eMT_REG_REWARD				= 2,
	eMT_EVENT_REWARD			= 3,
	eMT_SYSTEM					= 4,
	eMT_SHOP					= 5,
	eMT_USER					= 6,
	eMT_NETWORK_REWARD			= 7,
	eMT_FRIENDLY_REWARD			= 8,
	eMT_ATTEND					= 9,
	eMT_HOMERUN					= 10,
	eMT_CHALLENGE				= 11,
	eMT_NETWORK_WNNING_STREAK	= 12,
	eMT_COUPON					= 13,
	eMT_FASYSTEM				= 14,
	eMT_POPUPSTORE				= 15,
	eMT_FIRSTPAYMENT			= 16,
	eMT_GACHA					= 17,
	eMT_PIECE_REWARD			= 18,
	eMT_RECOMMEND				= 19,
	eMT_RECOMMENDED				= 20,
	eMT_VIP						= 21,
	eMT_LEAGUE_BEST_POSITION	= 22,
	eMT_LEAGUE_TITLE_HOLDER		= 23,
	eMT_LEAGUE_MONTH_MVP		= 24,
	eMT_LEAGUE_POSTSESION_MVP	= 25,
	eMT_LEAGUE_MONTH_TARGET		= 26,
	eMT_LEAGUE_PENNENTRACE_RESULT = 27,
	eMT_LEAGUE_POSTSEASON_RESULT = 28,
	eMT_MISSION_DAILY			= 29,	// 일간 미션
	eMT_MISSION_WEEKLY			= 30,	// 주간 미션
	eMT_CHALLENGE_REWARD		= 31,	// 보상으로받는거
	eMT_CHALLENGE_CLEAR			= 32,
	eMT_MISSION_EMBLUM_REWARD	= 33,
	eMT_TUTORIAL_REWARD			= 34,
	eMT_PROMOTION_ITEM			= 35,
	eMT_PROMOTION_BALL			= 36,

	eMT_GMS						= 40,
	eMT_DIRECT_PURCHASE			= 41,
}
