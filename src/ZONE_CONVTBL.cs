/// <summary>
/// A strike-zone cell: x is the column from the left, y the row from the bottom (0 to 2).
/// </summary>
public struct ZONE_CONVTBL
{
	public int	x;
	public int	y;
}
