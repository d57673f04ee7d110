/// <summary>
/// Comparison operators numbered 1 to 5, so 0 is unnamed; eMC_MAX is 6.
/// </summary>
public enum E_MISSION_COMPARE
{
	eMC_EQUALS					= 1,		// ==(=)
	eMC_GREATER_THAN			= 2,		// >
	eMC_LESS_THAN				= 3,		// <
	eMC_GREATER_THAN_OR_EQUALS	= 4,		// >=
	eMC_LESS_THAN_OR_EQUALS		= 5,		// <=
	eMC_MAX						= 6,
}
