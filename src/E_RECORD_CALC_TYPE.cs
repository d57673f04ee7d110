/*
 * Record periods today, month and season as 0, 1 and 2.
 */
using UnityEngine;

public enum E_RECORD_CALC_TYPE 
{
	eRCT_TODAY		= 0,
	eRCT_MONTH,
	eRCT_SEASON,
}
