/// <summary>
/// Easy, normal and hard levels as 0 to 2; TOTAL is 3.
/// </summary>
public enum E_THROWCOUNT_LEVEL
{
	eTL_EASY,
	eTL_NORMAL,
	eTL_HARD,

	TOTAL,
}
