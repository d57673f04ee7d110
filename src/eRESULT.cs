/// <summary>
/// Enum with a single member, OK_00, whose value is zero.
/// </summary>
public enum eRESULT
{
	OK_00,
}
