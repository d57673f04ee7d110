/// <summary>
/// Static class nesting enum E_CLASS_BASE, whose single member equals 23.
/// </summary>
public static class Defines
{
	public enum E_CLASS_BASE
	{
		eCB_LEAGUE_PLAY_SETTING = 23,
	}
}
