/// <summary>
/// Practice and league match kinds as 0 and 1; eMT_MAX is 2.
/// </summary>
public enum E_MATCH_TYPE
{
	eMT_PRACTICE = 0,	
	eMT_LEAGUE,			
	eMT_MAX
}
