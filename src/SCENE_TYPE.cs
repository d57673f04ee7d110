/// <summary>
/// Enum with a single member, CHALLENGE_MODE, whose value is zero.
/// </summary>
public enum SCENE_TYPE
{
	CHALLENGE_MODE,
}
