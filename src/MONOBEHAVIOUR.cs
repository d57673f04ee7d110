/// <summary>
/// Enum with a single member, eT_HDLSceneManager, fixed at value six.
/// </summary>
public enum MONOBEHAVIOUR
{
	eT_HDLSceneManager = 6,
}
