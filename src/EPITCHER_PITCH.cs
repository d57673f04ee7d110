public enum EPITCHER_PITCH
{
	ePITCH_MAX = 8,	// BPlayerCard.m_PitcherPitch holds 8
}
