/// <summary>
/// Five members: eBP_NONE at zero, then left, center, right and BP_OUTER.
/// </summary>
public enum BALL_POS
{
	eBP_NONE,
	eBP_LEFT,
	eBP_CENTER,
	eBP_RIGHT,
	BP_OUTER,
}
