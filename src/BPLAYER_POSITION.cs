public enum BPLAYER_POSITION
{
	INVALID_POSITION = -1,
	eBPP_CATCHER = 0,
	eBPP_1STBASE,
	eBPP_2STBASE,
	eBPP_3STBASE,
	eBPP_SSMAN,
	eBPP_LFMAN,
	eBPP_CFMAN,
	eBPP_RFMAN,
	DESIGNATED_HITTER,
	eBPP_MAX = 11,	// the position table's columns: the eight fielders, then starter, reliever and closer (read at 8 to 10)
	eBPP_RFIELDER = eBPP_RFMAN,
}
