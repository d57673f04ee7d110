/// <summary>
/// The zones are a 3 by 3 grid, row by row from top left, valued 1 to 9. After them come 10 and 11
/// for the batter's hand and 12 to 14 for base situations; TOTAL is 15.
/// </summary>
public enum E_PROMOTION_SITUATION_RECORD
{
	ePSR_NONE = 0,
	ePSR_ZONE_LU,
	ePSR_ZONE_U,
	ePSR_ZONE_RU,
	ePSR_ZONE_L,
	ePSR_ZONE_C,
	ePSR_ZONE_R,
	ePSR_ZONE_LD,
	ePSR_ZONE_D,
	ePSR_ZONE_RD,
	ePSR_VS_L,					// VS 왼손 타자
	ePSR_VS_R,					// VS 오른손
	ePSR_SITUATION_NO_RUNNER,	// 주자 없을때
	ePSR_SITUATION_1B,			// 1루 주자있을때
	ePSR_SITUATION_CHANCE,		// 득점권(2, 3루)


	TOTAL
}
