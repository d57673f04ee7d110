/*
 * Skill change states none, up and down as 0, 1 and 2.
 */
using UnityEngine;

public enum E_PLAYERINFO_SKILL_STATE
{
	ePSS_NONE = 0,
	ePSS_UP,
	ePSS_DOWN,
}
