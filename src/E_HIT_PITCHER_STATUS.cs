/// <summary>
/// Five pitcher stats numbered 0 to 4; TOTAL, 5, counts them.
/// </summary>
public enum E_HIT_PITCHER_STATUS
{
	eHPS_Control,
	eHPS_Speed,
	eHPS_Stamina,
	eHPS_Recovery,
	eHPS_Mental,

	TOTAL
}
