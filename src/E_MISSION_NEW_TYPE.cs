/*
 * Mission kinds numbered 0 to 3, none at −1; eMT_MAX is 4.
 */
using UnityEngine;

public enum E_MISSION_NEW_TYPE
{
	eMT_NONE						= -1,
	eMT_SINGLE_EMBLEM				= 0,
	eMT_GUIDE,
	eMT_DAILY,
	eMT_WEEKLY,
	eMT_MAX,
}
