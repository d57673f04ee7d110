/*
 * Batter skill stats numbered 1 to 9 after eSS_B_NONE at 0.
 */
using UnityEngine;

public enum E_SKILL_STAT_BATTER
{
	eSS_NONE = -1,

	//-----------타자 스텟-----------
	eSS_B_NONE = 0,
	eSS_B_LCONTACT,
	eSS_B_RCONTACT,
	eSS_B_POWER,
	eSS_B_RUN,
	eSS_B_DEFENCE,
	eSS_B_THROW,
	eSS_B_POSITION,
	eSS_B_STAMINA,
	eSS_B_CONDITION,

	/// <summary>
	/// Equals 10; eSS_NONE sits below at −1.
	/// </summary>
	eSS_B_TOTAL,
}
