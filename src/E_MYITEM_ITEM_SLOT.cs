using UnityEngine;

/// <summary>
/// This member is only a count constant with the value 4.
/// </summary>
public enum E_MYITEM_ITEM_SLOT
{
	E_ITEM_MAX				= 4,	// 소모품 갯수 4개
}
