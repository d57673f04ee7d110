/*
 * Pitcher skill stats 1 to 8 after eSS_P_NONE at 0; eSS_P_TOTAL is 9.
 */
using UnityEngine;

public enum E_SKILL_STAT_PITCHER 
{
	eSS_P_NONE = 0,
	
	//-----------투수 스텟-----------
	eSS_P_CONTROL,
	eSS_P_SPEED,
	eSS_P_RECOVERY,
	eSS_P_MENTAL,
	eSS_P_POWER,
	eSS_P_POSITION,
	eSS_P_STAMINA,
	eSS_P_CONDITION,

	eSS_P_TOTAL
}
