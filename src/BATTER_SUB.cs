/// <summary>
/// Enum whose only member, eBS_MAX, has value zero.
/// </summary>
public enum BATTER_SUB
{
	eBS_MAX,
}
