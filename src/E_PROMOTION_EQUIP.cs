/// <summary>
/// TOTAL is 3.
/// </summary>
public enum E_PROMOTION_EQUIP
{
	ePE_COMMON = 0,		// 공통
	ePE_BATTER = 1,		// 타자전용
	ePE_PITCHER = 2,		// 투수전용

	TOTAL,
}
