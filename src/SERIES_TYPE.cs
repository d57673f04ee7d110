/// <summary>
/// Series stages in order from pennant race (0) to Korean series (4), with eST_MAX equal to five.
/// </summary>
public enum SERIES_TYPE
{
	eST_PENNANT_RACE,
	eST_WILD_CARD,
	eST_SEMI_PLAYOFF,
	eST_PLAYOFF,
	eST_KOREAN_SERIES,
	eST_MAX,
};
