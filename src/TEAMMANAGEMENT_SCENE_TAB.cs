/// <summary>
/// Team management tabs numbered from lineup (0) to skill (7), with eTST_MAX equal to eight.
/// </summary>
public enum TEAMMANAGEMENT_SCENE_TAB
{
	eTST_LINEUP = 0,
	eTST_INVENTORY,
	eTST_TEAMDECK,
	eTST_MIX,
	eTST_KEYPLAYER,
	eTST_ENCHANT,
	eTST_UPGRADE,
	eTST_SKILL,
	
	eTST_MAX,
};
