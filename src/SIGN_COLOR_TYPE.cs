/// <summary>
/// Enum with a single member, SIGN_MAX, whose value is zero.
/// </summary>
public enum SIGN_COLOR_TYPE
{
	SIGN_MAX,
}
