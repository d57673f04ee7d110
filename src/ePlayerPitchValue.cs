public enum ePlayerPitchValue
{
	ePPV_MAX = (int)BPLAYER_PITCH.eBP_PITCH_MAX,	// a value for each pitch slot
}
