/// <summary>
/// Enum holding one member, eAHT_NONE, whose value is zero.
/// </summary>
public enum AI_HUSTLE_TYPE
{
	eAHT_NONE,
}
