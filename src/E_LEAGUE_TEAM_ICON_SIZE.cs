/// <summary>
/// Icon sizes small to extra large as 0 to 3, with random as 4.
/// </summary>
public enum E_LEAGUE_TEAM_ICON_SIZE
{
	eLTIS_S,
	eLTIS_M,
	eLTIS_L,
	eLTIS_XL,
	eLTIS_R			// random
}
