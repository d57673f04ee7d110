public enum DEF_SHIFT
{
	DS_API,
}
