/*
 * Control and speed as 0 and 1; TOTAL is 2.
 */
using UnityEngine;

public enum E_PROMOTION_STAT_TBL_PITCHER
{
	Control,
	Speed,
	TOTAL
}
