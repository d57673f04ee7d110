/*
 * Common is 0, then three race values 1 to 3; TOTAL is 4.
 */
using UnityEngine;

public enum E_PROMOTION_RACE
{
	ePS_COMMON		=0,		// 공통
	ePS_YELLOW,
	ePS_WHITE,
	ePS_BLACK,

	TOTAL
}
