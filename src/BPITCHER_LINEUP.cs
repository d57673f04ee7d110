public enum BPITCHER_LINEUP
{
	eBPL_MAX,
}
