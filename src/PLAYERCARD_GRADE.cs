/// <summary>
/// Enum with a single member, eCG_NONE, whose value is zero.
/// </summary>
public enum PLAYERCARD_GRADE
{
	eCG_NONE,
}
