/// <summary>
/// Two members, eEL_STAGE at zero and eEL_LEVEL at one.
/// </summary>
public enum E_STAGE_LEVEL
{
	eEL_STAGE,
	eEL_LEVEL,
}
