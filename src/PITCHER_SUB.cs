/// <summary>
/// Enum with a single member, ePS_MAX, whose value is zero.
/// </summary>
public enum PITCHER_SUB
{
	ePS_MAX,
}
