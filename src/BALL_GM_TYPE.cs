/// <summary>
/// Three members, eBGT_LEFT, eBGT_CENTER and eBGT_RIGHT, valued 0 to 2.
/// </summary>
public enum BALL_GM_TYPE
{
	eBGT_LEFT,
	eBGT_CENTER,
	eBGT_RIGHT,
}
