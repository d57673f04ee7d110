/// <summary>
/// Plain record for one challenge: index, type, goal and current values, and main, completed and
/// failed flags.
/// </summary>
public class S_ChallengeData
{
	public int nIndex;
	public E_CHALLENGE_TYPE eType;
	public int nGoalValue;
	public int nValue;
	public bool bMain;
	public bool bComplete;
	public bool bFailed;
}
