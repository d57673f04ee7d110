/*
 * None 0, batter 1, pitcher 2; TOTAL is 3.
 */
using UnityEngine;

public enum E_SKILL_TARGET
{
	eST_NONE	= 0,
	eST_BATTER,			// 타자
	eST_PITCHER,		// 투수
	TOTAL
}
