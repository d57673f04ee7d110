public enum eBatPosPointType
{
	eBPPT_MAX,
}
