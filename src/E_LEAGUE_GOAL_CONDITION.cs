/// <summary>
/// Goal conditions start at 1, not 0: team 1–5, batter 6–10, pitcher 11–15; eLGC_MAX, 16, is one
/// past the last.
/// </summary>
public enum E_LEAGUE_GOAL_CONDITION
{
	eLGC_TEAM_RANK			= 1,
	eLGC_TEAM_AVG			= 2,
	eLGC_TEAM_ERA			= 3,
	eLGC_TEAM_STEAL			= 4,
	eLGC_TEAM_HOMERUN		= 5,
	eLGC_BATTER_AVG			= 6,
	eLGC_BATTER_RBI			= 7,
	eLGC_BATTER_HITS		= 8,
	eLGC_BATTER_HOMERUN		= 9,
	eLGC_BATTER_STEAL		= 10,
	eLGC_PITCHER_ERA		= 11,
	eLGC_PITCHER_WIN		= 12,
	eLGC_PITCHER_SAVE		= 13,
	eLGC_PITCHER_HOLD		= 14,
	eLGC_PITCHER_SO			= 15,
	eLGC_MAX				= 16,
}
