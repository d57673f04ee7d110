/// <summary>
/// TOTAL is 5 and includes eHMT_None, so it counts slots, not real mission kinds.
/// </summary>
public enum E_HIT_MISSION_TYPE
{
	eHMT_None = 0,
	eHMT_Dist, // 비거리
	eHMT_Dir, // 방향성
	eHMT_Hit, // 히트 성공
	eHMT_HR,	//홈런 성공
	TOTAL
}
