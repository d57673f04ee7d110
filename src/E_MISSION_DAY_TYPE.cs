/// <summary>
/// Daily 2 and weekly 3 match eMT_DAILY and eMT_WEEKLY in E_MISSION_NEW_TYPE; none is −1.
/// </summary>
public enum E_MISSION_DAY_TYPE
{
	eMDT_NONE	= -1,
	eMDT_DAILY	= 2,
	eMDT_WEEKLY = 3,
}
