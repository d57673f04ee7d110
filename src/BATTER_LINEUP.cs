/// <summary>
/// Nine slots eBL_NUM_1 to 9 are valued 0 to 8, and eBL_MAX and MAX_COUNT both equal nine.
/// </summary>
public enum BATTER_LINEUP
{
	eBL_NUM_1,
	eBL_NUM_2,
	eBL_NUM_3,
	eBL_NUM_4,
	eBL_NUM_5,
	eBL_NUM_6,
	eBL_NUM_7,
	eBL_NUM_8,
	eBL_NUM_9,
	eBL_MAX,
	MAX_COUNT = eBL_MAX,
}
