using UnityEngine;

/// <summary>
/// TOTAL is 2.
/// </summary>
public enum E_PROMOTION_STATE_UI
{
	ePSU_Default = 0,			// 기본 상태
	ePSU_Detail,				// 확장 상태
	TOTAL,
}
