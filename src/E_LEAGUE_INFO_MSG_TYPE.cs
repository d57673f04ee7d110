/// <summary>
/// The values run 0 to 2 with no count member.
/// </summary>
public enum E_LEAGUE_INFO_MSG_TYPE
{
	eLIMT_TIP,
	eLIMT_TEAM_RANK,
	eLIMT_START_PITCHER,		// 오늘 선발투수 알림
}
