/// <summary>
/// Ids of the direct-purchase store's rows in the common string table (BCommonStringTBL).
/// </summary>
public enum BTextData : uint
{
	eTextDirectPurchaseBuyCheck					= 220991,
	eTextDirectPurchaseCanNotBuy				= 220992,
	eTextDirectPurchaseCanNotBuy_OverCount		= 220993,
	eTextDiretPurchaseExitCheck					= 220994,
	eTextDirectPurchaseAllClear					= 220995,
}
