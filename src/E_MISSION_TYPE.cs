public enum E_MISSION_TYPE
{
	DAILY	= 2,	// BDailyMissionTBL type of a daily mission (E_MISSION_DAY_TYPE.eMDT_DAILY)
	WEEKLY	= 3,
}
