using UnityEngine;

/// <summary>
/// These are counts, not keys, so the same value can repeat; both 1 here are intended.
/// </summary>
public enum E_RESEND_CHECK_COUNT
{
	eRCC_LEAGUE_PLAYER_MONTH_RECORD = 1,
	eRCC_LEAGUE_MONTH_LEAGUE_SCHEDULE = 6,
	eRCC_LEAGUE_SEASON_HOF = 7,		// 명예의 전당 리스트 다시 받아오기 
	eRCC_FRIENDLY_CLEAR_INFO = 8,	// 친선경기 클리어 정보 받기
	eRCC_CHALLENGE_CLEAR_INFO = 1,	// 도전경기 클리어 정보 받기
}
