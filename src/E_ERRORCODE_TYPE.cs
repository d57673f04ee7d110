/// <summary>
/// Enum with a single member, eET_NOERROR, whose value is zero.
/// </summary>
public enum E_ERRORCODE_TYPE
{
	eET_NOERROR,
}
