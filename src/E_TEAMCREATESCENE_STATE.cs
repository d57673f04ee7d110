/// <summary>
/// eTS_NONE is -1, and the states are 0 and 1.
/// </summary>
public enum E_TEAMCREATESCENE_STATE
{
	eTS_NONE = -1,
	eTS_TEAM,	//팀정보
	eTS_PLAYER,	//선수
}
