using UnityEngine;

/// <summary>
/// The numbering starts at 1, so Total is 4 and not a count; it is one past ePT_CP.
/// </summary>
public enum E_PITCHER_TYPE
{
	ePT_SP = 1,				// SP
	ePT_RP = 2,				// RP
	ePT_CP = 3,				// CP
	
	Total
}
