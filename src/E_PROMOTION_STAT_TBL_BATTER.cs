/*
 * Left contact, right contact and power as 0 to 2; TOTAL is 3.
 */
using UnityEngine;

public enum E_PROMOTION_STAT_TBL_BATTER
{
	L_Contact,
	R_Contact,
	Power,
	TOTAL
}
