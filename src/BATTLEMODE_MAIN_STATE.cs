/// <summary>
/// Four members, eNMS_Class, Game, Help and Rank, valued 0 to 3.
/// </summary>
public enum BATTLEMODE_MAIN_STATE
{
	eNMS_Class,
	eNMS_Game,
	eNMS_Help,
	eNMS_Rank,
}
