public enum BPLAYERCARD_PITCHER_PITCH
{
	eBPPT_MAX = (int)BPLAYER_PITCH.eBP_PITCH_MAX,	// BPlayerCard.m_PitcherPitch and m_PitchValue hold one per pitch slot
}
