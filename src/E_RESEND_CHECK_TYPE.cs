using UnityEngine;

/// <summary>
/// eRCT_MAX is 5.
/// </summary>
public enum E_RESEND_CHECK_TYPE
{
	eRCT_LEAGUE_MONTH_PLAYER_RECORD = 0,
	eRCT_LEAGUE_MONTH_LEAGUE_SCHEDULE,
	eRCT_LEAGUE_SEASON_HOF,			// 명예의 전당 리스트 받기 
	eRCT_FRIENDLY_CLEAR_INFO,		// 친선경기 클리어 정보 받기
	eRCT_CHALLENGE_CLEAR_INFO,		// 도전경기 클리어 정보 받기
	eRCT_MAX
}
