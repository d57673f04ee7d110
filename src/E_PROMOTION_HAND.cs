/*
 * Common is 0, then left, right, left-hit and right-hit as 1 to 4.
 */
using UnityEngine;

public enum E_PROMOTION_HAND
{
	ePH_COMMON		= 0,		// 공통
	ePH_LEFT		= 1,
	ePH_RIGHT		= 2,
	ePH_LEFT_HIT	= 3,
	ePH_RIGHT_HIT	= 4,
}
