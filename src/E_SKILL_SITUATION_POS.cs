using UnityEngine;

/// <summary>
/// The values run 0 to 2.
/// </summary>
public enum E_SKILL_SITUATION_POS
{
	eSSP_NONE,
	eSSP_BATTER,		//타격
	eSSP_PITCHER,		//투구
}
