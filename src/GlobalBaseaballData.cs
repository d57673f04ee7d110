/// <summary>
/// Team sizes: nine in the lineup, six bench batters, six relief pitchers and a five-man
/// starting rotation, as the team table lists them.
/// </summary>
public static class GlobalBaseaballData
{
	public const int	maxBatterLineupNum	= 9;
	public const int	maxBatterSubNum		= 6;
	public const int	maxPitcherSubNum	= 6;
	public const int	maxSelectPitcher	= 5;
}
