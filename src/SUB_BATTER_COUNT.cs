public enum SUB_BATTER_COUNT
{
	eSBC_COUNT,
}
