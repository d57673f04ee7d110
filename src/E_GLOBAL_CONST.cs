/// <summary>
/// Two int constants, CHALLENGE_SUBMISSION and CHALLENGE_REWRAD_CNT, both equal to two.
/// </summary>
public static class E_GLOBAL_CONST
{
	public const int CHALLENGE_SUBMISSION = 2;
	public const int CHALLENGE_REWRAD_CNT = 2;
}
