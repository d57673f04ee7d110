/// <summary>
/// Enum with a single member, eIST_INVEN, whose value is zero.
/// </summary>
public enum ITEM_SELECT_TYPE
{
	eIST_INVEN,
}
