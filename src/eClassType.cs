/// <summary>
/// Enum with a single member, eCT_GAMEMANAGER, fixed at value six.
/// </summary>
public enum eClassType
{
	eCT_GAMEMANAGER = 6,
}
