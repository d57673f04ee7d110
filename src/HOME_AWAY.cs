/// <summary>
/// Two members, HOME_TEAM at zero and AWAY_TEAM at one.
/// </summary>
public enum HOME_AWAY
{
	HOME_TEAM,
	AWAY_TEAM,
}
