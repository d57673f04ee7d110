/// <summary>
/// League phases from pennant race at 0 to league end at 6; eLS_MAX is 7.
/// </summary>
public enum E_LEAGUE_STATUS
{
	eLS_PENNANT_RACE	= 0,
	eLS_WILD_CARD,
	eLS_SEMI_PLAYOFF,
	eLS_PLAYOFF,
	eLS_KOREAN_SERIES,
	eLS_LEAGUE_RESULT,
	eLS_LEAGUE_END,
	eLS_MAX
}
