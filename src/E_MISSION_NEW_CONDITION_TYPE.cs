/*
 * Mission condition kinds numbered from 1, with 0 for none and eMCT_MAX, 30, one past the last.
 */
using UnityEngine;

public enum E_MISSION_NEW_CONDITION_TYPE
{
	eMCT_NONE				= 0,
	eMCT_GET_B_HIT1			= 1,
	eMCT_GET_B_HIT2,
	eMCT_GET_B_HIT3,
	eMCT_GET_B_HOMERUN,
	eMCT_GET_B_BALLS,
	eMCT_GET_B_STEAL_SUCCESS,
	eMCT_GET_B_SACRIFICE_HIT,
	eMCT_GET_B_SACRIFICE_FLY,
	eMCT_GET_P_STRIKEOUTS,
	eMCT_GET_P_CG,
	eMCT_GET_P_SHO,
	eMCT_GET_P_SAVE,
	eMCT_GET_P_QS,
	eMCT_GET_B_CYCLING_HIT,
	eMCT_GET_B_3030_CLUB,
	eMCT_GET_B_DOUBLEPLAY,
	eMCT_GET_B_PERFECTGAME,
	eMCT_GET_B_NOHITNORUN,
	eMCT_GET_B_SEASONV,
	eMCT_GET_B_POSTSEASONV,
	eMCT_GET_B_HIDDENV,

	/// <summary>
	/// Numbering jumps from 21 to 23, so 22 has no name; these values are set explicitly.
	/// </summary>
	eMCT_GET_B_BATTING1000MH = 23,
	eMCT_GET_B_BATTINGRANK100 = 24,
	eMCT_GET_B_PLAYERCOMBINATION = 25,
	eMCT_GET_B_PLAYERFULLENCHANT = 26,
	eMCT_GET_B_PLAYERPICKLEGEND = 27,
	eMCT_GET_B_COMPLETE_BATTLEV = 28,
	eMCT_GET_B_COMPLETE_BATTLERANK100 = 29,

	/// <summary>
	/// Stays one past the last entry only while that entry is 29.
	/// </summary>
	eMCT_MAX				= 30,
}
