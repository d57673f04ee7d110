/*
 * Game phases before start, play and end as 0 to 2; eLGS_MAX is 3.
 */
using UnityEngine;

public enum E_LEAGUE_GAME_STATUS
{
	eLGS_BEFORE_START = 0,
	eLGS_PLAY,
	eLGS_END,

	eLGS_MAX
}
