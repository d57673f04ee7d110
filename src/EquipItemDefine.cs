/// <summary>
/// Slots of GlobalData.g_EquipItemValue (item effect category - E_EQUIPITEM_GOLD). The AI item
/// (slot 1) sets the text broadcast speed.
/// </summary>
public static class EquipItemDefine
{
	public enum EquipItemType
	{
		TextBroadCast_Speed = 1,
	}
}
