using UnityEngine;

/// <summary>
/// TOTAL is 3.
/// </summary>
public enum E_SKILL_SITUATION
{
	eSS_NONE	= 0,
	eSS_FIXED,			// 스킬재료 보유유형(항상적용)
	eSS_SITUATION,		// 게임상황 유형(조건 만족 시 발동)

	TOTAL
}
