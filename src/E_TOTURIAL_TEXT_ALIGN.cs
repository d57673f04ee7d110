/*
 * Top, center and bottom alignment as 0 to 2; TOTAL is 3.
 */
using UnityEngine;

public enum E_TOTURIAL_TEXT_ALIGN
{
	TOP		= 0,
	CENTER,
	BOTTOM,
	TOTAL
}
