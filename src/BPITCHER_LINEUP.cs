public enum BPITCHER_LINEUP
{
	eBPL_MAX = 5,	// the five starting pitchers (BTeam.m_StartingPitcher)
}
