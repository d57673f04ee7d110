/// <summary>
/// Team, batter and pitcher goal groups as 0 to 2; eLSG_MAX is 3.
/// </summary>
public enum E_LEAGUE_SETTING_GOAL
{
	eLSG_TEAM = 0,
	eLSG_BATTER,
	eLSG_PITCHER,
	eLSG_MAX
}
