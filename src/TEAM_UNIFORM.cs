/// <summary>
/// eTU_START is zero and e_TU_MAX is seventeen, with nothing declared between them.
/// </summary>
public enum TEAM_UNIFORM
{
	eTU_START,
	e_TU_MAX = 17,
}
