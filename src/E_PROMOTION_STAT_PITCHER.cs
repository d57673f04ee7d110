/*
 * Same order as E_HIT_PITCHER_STATUS: five stats 0 to 4, Total 5.
 */
using UnityEngine;

public enum E_PROMOTION_STAT_PITCHER
{
	Control,
	Speed,
	Stamina,
	Recovery,
	Mental,

	Total
}
