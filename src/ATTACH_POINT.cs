/// <summary>
/// Four members, two bat sides then cap and helmet, valued 0 to 3.
/// </summary>
public enum ATTACH_POINT
{
	eAP_BAT_L,
	eAP_BAT_R,
	eAP_CAP,
	eAP_HELMET,
}
