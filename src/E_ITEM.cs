/// <summary>
/// Inventory, equipped and emblem item kinds, numbered 0, 1 and 2.
/// </summary>
public enum E_ITEM
{
	E_INVEN_ITEM = 0,
	E_EQUIP_ITEM,
	E_EMBLEM_ITEM,
}
