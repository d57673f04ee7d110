/*
 * Six batter stats numbered 0 to 5; Total, 6, counts them.
 */
using UnityEngine;

public enum E_PROMOTION_STAT_BATTER
{
	L_Contact,
	R_Contact,
	Power,
	Run,
	Throw,
	Defence,

	Total
}
