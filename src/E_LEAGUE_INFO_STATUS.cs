/// <summary>
/// League stages from first round to Korea series as 0 to 4; eLIS_MAX is 5.
/// </summary>
public enum E_LEAGUE_INFO_STATUS
{
	eLIS_FIRST_ROUND,
	eLIS_PENNANTRACE,
	eLIS_SEMIPLAYOFF,	
	eLIS_PLAYOFF,		
	eLIS_KOREASERIES,	
	eLIS_MAX,			
}
