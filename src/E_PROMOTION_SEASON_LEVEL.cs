/// <summary>
/// ePSL_MAX is 3.
/// </summary>
public enum E_PROMOTION_SEASON_LEVEL
{
	ePSL_SPRING_CAMP	= 0,				// 스프링 캠프
	ePSL_FIRST			= 1,				// 정규 시즌 前 반기
	ePSL_SECOND			= 2,				// 정규 시즌 後 반기
	ePSL_MAX,
}
