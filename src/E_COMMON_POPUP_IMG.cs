/// <summary>
/// Enum with a single member, ePOPUPIMG_1, whose value is zero.
/// </summary>
public enum E_COMMON_POPUP_IMG
{
	ePOPUPIMG_1,
}
