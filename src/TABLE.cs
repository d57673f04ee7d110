/// <summary>
/// Holds one unsigned constant, SYSTEM, equal to forty.
/// </summary>
public static class TABLE
{
	public const uint SYSTEM = 40u;
}
