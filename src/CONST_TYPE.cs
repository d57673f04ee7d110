/// <summary>
/// Holds one int constant, COBJECT_TYPE_GAME_MGR, equal to six.
/// </summary>
public static class CONST_TYPE
{
	public const int COBJECT_TYPE_GAME_MGR = 6;
}
