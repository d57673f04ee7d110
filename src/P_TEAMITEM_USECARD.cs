/// <summary>
/// Three members: Success at zero, NoNumber at one, NoT0Number at two.
/// </summary>
public enum P_TEAMITEM_USECARD
{
	Success = 0,
	NoNumber,
	NoT0Number,
}
