public enum BPLAYER_RP_SLOT
{
	// Relief slots index m_PitcherSub (0-5); the sixth is the closer and the last resort. A starter holds none.
	eBRPS_WIN,
	eBRPS_WIN_AC,
	eBRPS_CHASE,
	eBRPS_LOSE,
	eBRPS_SETTUP,
	eBRPS_CLOSER,
	eBPPR_5 = eBRPS_CLOSER,
	eBRPS_START,
}
