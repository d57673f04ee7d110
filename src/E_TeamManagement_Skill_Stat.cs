/*
 * Same stat order as E_PROMOTION_STAT_BATTER, fixed at 0 to 5; TOTAL is 6.
 */
using UnityEngine;

public enum E_TeamManagement_Skill_Stat
{
	eTSS_L_CONTACT	= 0,
	eTSS_R_CONTACT	= 1,
	eTSS_POWER		= 2,
	eTSS_RUN		= 3,
	eTSS_THROW		= 4,
	eTSS_DEFENCE	= 5,
	TOTAL
}
