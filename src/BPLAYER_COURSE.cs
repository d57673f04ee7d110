/// <summary>
/// A 3×3 grid listed row by row with a count of nine, and the eBPL_ aliases reuse middle-column
/// values.
/// </summary>
public enum BPLAYER_COURSE
{
	eBPC_LU,
	eBPC_U,
	eBPC_RU,
	eBPC_L,
	eBPC_C,
	eBPC_R,
	eBPC_LD,
	eBPC_D,
	eBPC_RD,
	eBPC_MAX,
	MAX = eBPC_MAX,
	eBPL_UP_MID = eBPC_U,
	eBPL_MID_MID = eBPC_C,
	eBPL_DOWN_MID = eBPC_D,
}
