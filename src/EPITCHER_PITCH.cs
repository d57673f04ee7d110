public enum EPITCHER_PITCH
{
	ePITCH_MAX,
}
