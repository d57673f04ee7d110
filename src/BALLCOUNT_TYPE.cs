/// <summary>
/// Three members, eBT_BALL, eBT_STRIKE and eBT_OUT, valued zero to two.
/// </summary>
public enum BALLCOUNT_TYPE
{
	eBT_BALL,
	eBT_STRIKE,
	eBT_OUT,
}
