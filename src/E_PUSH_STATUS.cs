/// <summary>
/// Enum with a single member, E_ON, whose value is zero.
/// </summary>
public enum E_PUSH_STATUS
{
	E_ON,
}
