/// <summary>
/// Enum with a single member, ePBV_AC_MAX, fixed at value eleven.
/// </summary>
public enum ePlayerBodyValue
{
	ePBV_AC_MAX = 11,
}
