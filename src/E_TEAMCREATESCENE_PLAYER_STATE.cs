/// <summary>
/// eTPS_NONE is -1, and the states are 0 and 1.
/// </summary>
public enum E_TEAMCREATESCENE_PLAYER_STATE
{
	eTPS_NONE = -1,
	eTPS_BATTER,	//타자
	eTPS_PITCHER,	//투수
}
