/*
 * Six shared stats numbered 0 to 5; TOTAL, 6, counts them.
 */
using UnityEngine;

public enum E_PROMOTION_STAT_TBL_COMMON
{
	Stamina,
	Recovery,
	Defence,
	Throw,
	Run,
	Mental,
	TOTAL
}
