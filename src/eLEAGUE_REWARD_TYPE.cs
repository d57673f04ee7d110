/// <summary>
/// A BLeagueRewardTBL row's type: each title by the category code R_LEAGUE_REWARD sends it with
/// (LeaguePennantRaceResult._REQ_LEAGUE_REWARD), the golden glove after them.
/// </summary>
public enum eLEAGUE_REWARD_TYPE
{
	eLET_HR				= 0,
	eLET_AVG			= 1,
	eLET_RBI			= 2,
	eLET_SB				= 3,
	eLET_W				= 4,
	eLET_ERA			= 5,
	eLET_SO				= 6,
	eLET_SV				= 7,
	eLET_BEST_POSITION	= 8,
}
