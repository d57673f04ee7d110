/// <summary>
/// Postseason win and round caps; each round cap is twice its wins minus one, e.g. 4 wins gives 7
/// rounds.
/// </summary>
public enum E_LEAGUE_POSTSEASON
{
	eLP_MAX_WIN_KOREASERIES		= 4,
	eLP_MAX_WIN_PLAYOFF			= 3,
	eLP_MAX_WIN_SEMIPLAYOFF		= 3,
	eLP_MAX_WIN_WILDCARD		= 2,
	eLP_MAX_ROUND_KOREASERIES	= 7,
	eLP_MAX_ROUND_PLAYOFF		= 5,
	eLP_MAX_ROUND_SEMIPLAYOFF	= 5,
	eLP_MAX_ROUND_WILDCARD		= 3,
	eLP_MAX_POSTSEASON_TEAMCOUNT = 5,
}
