/// <summary>
/// Four init entries numbered 0 to 3; TOTAL, 4, counts them.
/// </summary>
public enum E_HDL_INIT
{
	eHI_SPONSER = 0,
	eHI_TEAM,
	eHI_ATK_LINEUP,
	eHI_DEF_POSITION,

	TOTAL
}
