public enum SUB_PITCHER_COUNT
{
	eSPC_COUNT,
}
