/// <summary>
/// Ids of common-string rows (BCommonStringTBL) that screens look up by name.
/// </summary>
public enum TableStringCommonHeader : uint
{
	eBASE_3_STAT_TXT_6			= 220971,
	eBASE_3_STAT_TXT_8			= 220972,
	eBASE_3_STAT_TXT_9			= 220973,
	eBASE_3_STAT_TXT_10			= 220974,
	eBASE_3_STAT_TXT_11			= 220975,
	eBASE_3_STAT_TXT_12			= 220976,
	eBASE_3_STAT_TXT_13			= 220977,
	eBASE_3_STAT_TXT_14			= 220978,
	eBASE_3_STAT_TXT_15			= 220979,
	eBASE_3_STAT_TXT_16			= 220980,
	eBASE_3_STAT_TXT_17			= 220981,
	eENCHANT_CHANGE_HAND_MSG_2	= 220982,
}
