/*
 * Plain data holder for a parts item's UID, name, equip type, mesh name and texture name.
 */
using UnityEngine;

public class BPartsItem 
{
	public uint m_UID;
	public string m_Name;
	public ITEM_EQUIP m_EquipType;
	public string m_MeshName;
	public string m_textureName;
}
