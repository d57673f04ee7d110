public enum eBatPosPointType
{
	eBPPT_MAX = (int)BPLAYER_POSITION.eBPP_MAX,	// a value for each position, copied into BPlayerPosition.m_Position
}
