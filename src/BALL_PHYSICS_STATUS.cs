/// <summary>
/// Stages of a batted or thrown ball: the flight to the first impact, the bounces after it and the
/// rolls at the end. The over-fence names stand for the first flight, the stage a home run clears
/// the fence on.
/// </summary>
public enum BALL_PHYSICS_STATUS
{
	eBPS_NONE = -1,
	eBPS_ZERO_IMPACT,		// 첫 비행 ( 첫 임팩트까지 )
	eBPS_1_IMPACT,			// 1번째 바운드
	eBPS_2_IMPACT,
	eBPS_3_IMPACT,
	eBPS_1_ROLLING,			// 구름
	eBPS_2_ROLLING,
	eBPS_3_ROLLING,
	eBPS_4_ROLLING,

	eBPS_HOMERUN = eBPS_ZERO_IMPACT,
	eBPS_FENCE_OVER = eBPS_ZERO_IMPACT,
	eBPS_STATUS_FENCEOVER_INFIELD = eBPS_ZERO_IMPACT,
};
