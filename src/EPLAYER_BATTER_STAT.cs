public enum EPLAYER_BATTER_STAT
{
	eBATTER_STAT_MAX = 3,	// BPlayerCard.m_StatBatter holds 3
}
