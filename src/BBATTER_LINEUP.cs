public enum BBATTER_LINEUP
{
	eBBL_MAX = 9,	// the nine starting batters (BTeam.m_StartingBatterLineUp)
}
