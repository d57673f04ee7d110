/// <summary>
/// An enum declaring no members, so values come only from casts or default.
/// </summary>
public enum PLAYER_POSITION_TYPE
{

}
