/// <summary>
/// There is no count member, so eHHR_INVALID, at 4, is the last value.
/// </summary>
public enum E_HOMERUN_HIT_RESULT
{
	eHHR_HOMERUN,		// 홈런
	eHHR_HIT,			// 히트
	eHHR_FOUL,			// 파울
	eHHR_OUT,			// 아웃
	eHHR_INVALID,		// 판정 무효
}
