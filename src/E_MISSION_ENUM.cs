/// <summary>
/// These are count limits, not kinds: 3 daily out of a total of 6.
/// </summary>
public enum E_MISSION_ENUM
{
	eME_DAILY_MISSION_MAX_COUNT				= 3,		// 일간미션 최대 개수
	eME_TOTAL_MISSION_MAX_COUNT				= 6,		// 총 미션 최대 개수
}
