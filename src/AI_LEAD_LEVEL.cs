/// <summary>
/// Three int constants, eA_NOW through eA_2ST, valued zero to two.
/// </summary>
public static class AI_LEAD_LEVEL
{
	public const int eA_NOW = 0;
	public const int eA_1ST = 1;
	public const int eA_2ST = 2;
}
