/// <summary>
/// Holds one int constant, COMMENTATOR_CNT, equal to ten.
/// </summary>
public static class COMMENTATOR
{
	public const int COMMENTATOR_CNT = 10;
}
