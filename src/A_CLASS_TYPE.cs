/// <summary>
/// Enum with a single member, eCT_GAME_HITMODE_MGR, fixed at value 4.
/// </summary>
public enum A_CLASS_TYPE
{
	eCT_GAME_HITMODE_MGR = 4,
}
