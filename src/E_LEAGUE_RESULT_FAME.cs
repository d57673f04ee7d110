/// <summary>
/// eLRF_NONE is -1, so titles start at 0 and eLRF_MAX is 8, the title count.
/// </summary>
public enum E_LEAGUE_RESULT_FAME
{
	eLRF_NONE = -1,

	eLRF_B_HOMERUN = 0,			// 정규홈런왕
	eLRF_B_BATTING_AVG,			// 타율왕
	eLRF_B_RUNS_BATTED_IN,		// 타점왕
	eLRF_B_STEEL_BASE,			// 도루왕
	eLRF_P_WIN,					// 다승왕
	eLRF_P_EARNED_RUN_AVG,		// 평균자책점왕
	eLRF_P_STRIKEOUT,			// 탈삼진왕
	eLRF_P_SAVE,				// 구원왕

	eLRF_MAX
}
