/// <summary>
/// The values run 0 to 2 with no count member.
/// </summary>
public enum E_MAIL_ITEM_TYPE
{
	E_ITEM		= 0,		// 아이템
	E_MONEY,				// 게임재화
	E_CARD,
}
