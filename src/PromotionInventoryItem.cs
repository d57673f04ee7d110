/*
 * One grid row of item slots. SetSlotIndex numbers the slots so that row r starts at r*3, and
 * Initialize uses FindItemSlot to route an item to the slot with a given number.
 */
using UnityEngine;

public class PromotionInventoryItem : MonoBehaviour {
	public PromotionInventoryScene	m_Scene;
	[SerializeField] PromotionInventoryItemSlot[]	goSlot;

	public bool	FindItemSlot(int nIndex, out PromotionInventoryItemSlot stSlot)
	{
		for(int n = 0; n < goSlot.Length; ++n)
		{
			if(nIndex == goSlot[n].m_nSlot)
			{
				stSlot	= goSlot[n];
				return	true;
			}
		}

		stSlot	= new PromotionInventoryItemSlot();
		return	false;
	}

	public void SetSlotIndex(int nIndex)
	{
		for(int n = 0; n < goSlot.Length; ++n)
		{
			// For example, row 2 numbers its first three slots 6, 7 and 8, which matches the
			// popup's nListIndex * 3 + nItemIndex.
			goSlot[n].m_nSlot	= (nIndex * 3) + n;
			goSlot[n].m_Scene	= m_Scene;
		}
	}

	public void Initialize(int nSlot, POINT ptItemInfo, bool bMotionItem, bool bEnable)
	{
		PromotionInventoryItemSlot	stSlot;

		if(FindItemSlot(nSlot, out stSlot) == true)
		{
			// nX carries the inventory unique ID and nY the item table ID.
			uint	nUniqueID	= (uint)ptItemInfo.nX;
			uint	nItemUID	= (uint)ptItemInfo.nY;
			stSlot.Initialize(nUniqueID, nItemUID, bMotionItem, bEnable);
		}
	}

	/// <summary>
	/// With bInit every slot's stored IDs and flags are cleared as well as hidden.
	/// </summary>
	public void ShowSlot(bool bShow, bool bInit = false)
	{
		for(int n = 0; n < goSlot.Length; ++n)
		{
			if(bInit == true)
				goSlot[n].Reset();
			goSlot[n].ShowSlotItem(false);
		}
	}
}
