public enum ePlayerPitchValue
{
	ePPV_MAX,
}
