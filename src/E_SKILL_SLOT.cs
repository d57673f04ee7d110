/// <summary>
/// Enum with a single member, eSC_MAX, fixed at value four.
/// </summary>
public enum E_SKILL_SLOT
{
	eSC_MAX = 4,
}
