/*
 * Plain data holders for card material choices, each pairing a slot type with an index, where
 * ePCT_NONE and -1 mean no slot is set.
 */
using UnityEngine;


public class MixMaterialSortClass
{
	public	int	point					= 0;
	public	PLAYERCARD_SLOT_TYPE	m_Type;
	public	int	m_Index					= -1;
	public PlayerCard	pCard			= null;
	
	
	public MixMaterialSortClass()
	{
		m_Type = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
		m_Index = -1;
	}
}


public class Select_Slot
{
	public	PLAYERCARD_SLOT_TYPE	m_Type;
	public	int						m_Index;
	public PLAYERCARD_KIND m_Kind;
	
	public Select_Slot()
	{
		m_Type = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
		m_Index = -1;
		m_Kind = PLAYERCARD_KIND.BASIC;
	}
}
