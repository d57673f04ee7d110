public enum BBATTER_LINEUP
{
	eBBL_MAX,
}
