/// <summary>
/// Two runner case kinds with implicit numbering: normal is 0 and steal is 1.
/// </summary>
public enum RUNNER_CASE_TYPE
{
	eRCT_NORMAL,
	eRCT_STEAL,
};
