public enum EPLAYER_COMMON_STAT
{
	eCOMMON_STAT_MAX = 6,	// BPlayerCard.m_StatCommon holds 6
}
