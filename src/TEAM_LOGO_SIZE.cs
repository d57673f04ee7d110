/// <summary>
/// Seven members, eTLS_AI_A through eTLS_S, valued zero to six.
/// </summary>
public enum TEAM_LOGO_SIZE
{
	eTLS_AI_A,
	eTLS_AI_H,
	eTLS_CARDLOGO,
	eTLS_I,
	eTLS_L,
	eTLS_M,
	eTLS_S,
}
