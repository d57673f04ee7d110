public enum E_MISSION_TYPE
{
	DAILY,
	WEEKLY,
}
