/// <summary>
/// Tab group values; eTTG_NONE and eTTG_SELECTGROUP_PLAYER share the value one.
/// </summary>
public enum TEAMCREATE_TAB_GROUP
{
	eTTG_NONE = 1,
	eTTG_SELECTGROUP_TEAM = 0,
	eTTG_SELECTGROUP_PLAYER = 1,
	eTTG_PLAYER_PITCHER = 2,
	eTTG_PLAYER_BATTER = 3,
};
