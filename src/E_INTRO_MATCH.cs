/// <summary>
/// Match, away and home entries numbered 0 to 2; TOTAL is 3.
/// </summary>
public enum E_INTRO_MATCH
{
	eIM_MATCH = 0,
	eIM_AWAY,
	eIM_HOME,
	TOTAL
}
