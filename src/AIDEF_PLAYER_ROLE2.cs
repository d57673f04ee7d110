/// <summary>
/// Nine defender roles numbered 0 to 8; eADPR_MAX (9) is their count and NONE is -1.
/// </summary>
public enum AIDEF_PLAYER_ROLE2	
{
	eADPR_NONE = -1,	
	
	eADPR_CATCHER = 0,
	eADPR_PITCHER,
	eADPR_FBMAN,
	eADPR_SBMAN,
	eADPR_TBMAN,
	eADPR_SSMAN,
	eADPR_LFMAN,
	eADPR_CFMAN,
	eADPR_RFMAN,
	
	eADPR_MAX,
}
