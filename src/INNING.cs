/// <summary>
/// Enum with a single member, MAX_INNING, fixed at value twelve.
/// </summary>
public enum INNING
{
	MAX_INNING = 12,
}
