/// <summary>
/// The batter results run 1 to 6 and the pitcher results 7 to 12, in the same order, so a pitcher
/// value is the batter value plus 6; TOTAL is 13.
/// </summary>
public enum E_PROMOTION_RECORD
{
	ePR_NONE = 0,
	ePR_HIT,					// 안타
	ePR_HR,						// 홈런
	ePR_FOUL,					// 파울
	ePR_GROUNDBALL,				// 땅볼
	ePR_FLY,					// 플라이
	ePR_CHECKSWING,				// 체크스윙
	
	/// <summary>
	/// Each value is the matching batter result plus 6, for example ePR_P_HR is 8 when ePR_HR is 2.
	/// </summary>
	ePR_P_HIT,					// 투수 피안타
	ePR_P_HR,					// 투수 피홈런
	ePR_P_FOUL,					// 투수 파울
	ePR_P_GOUNDBALL,			// 투수 땅볼
	ePR_P_FLY,					// 투수 플라이
	ePR_P_CHECKSWING,			// 투수 체크스윙

	TOTAL
}
