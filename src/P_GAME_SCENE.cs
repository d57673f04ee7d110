/// <summary>
/// Enum with a single member, LineUp, whose value is zero.
/// </summary>
public enum P_GAME_SCENE
{
	LineUp,
}
