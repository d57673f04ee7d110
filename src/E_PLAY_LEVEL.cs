/*
 * Normal and hard play levels as 0 and 1; Total is 2.
 */
using UnityEngine;

public enum E_PLAY_LEVEL
{
	ePL_Normal,
	ePL_Hard,
	Total
}
