/// <summary>
/// Attack-side roles numbered from 0; eAAPR_MAX (4) is their count and NONE is -1.
/// </summary>
public enum AIATK_PLAYER_ROLE
{
	eAAPR_NONE = -1,
	
	eAAPR_1ST_RUNNER = 0,
	eAAPR_2ST_RUNNER,
	eAAPR_3ST_RUNNER,
	eAAPR_HITTER,
	
	eAAPR_MAX,
}
