/// <summary>
/// Four side values, left, top, right and bottom, numbered 0 through 3.
/// </summary>
public enum E_GUIDE_ALARM_TYPE
{
	eGAT_LEFT,
	eGAT_TOP,
	eGAT_RIGHT,
	eGAT_BOTTOM,
}
