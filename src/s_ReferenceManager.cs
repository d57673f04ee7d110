/// <summary>
/// Static class nesting enum eDefType, whose single member equals seven.
/// </summary>
public static class s_ReferenceManager
{
	public enum eDefType
	{
		dfLoadSceneManager = 7,
	}
}
