/// <summary>
/// Members AVG, HR, RBI and SB are 0 to 3, and eBHOF_MAX counts them as four.
/// </summary>
public enum BATTER_HOF
{
	eBHOF_AVG,
	eBHOF_HR,
	eBHOF_RBI,
	eBHOF_SB,
	eBHOF_MAX,
}
