/// <summary>
/// Tracks one hitter's at-bat outcome; Init binds the hitter, zeroes RBI and force-out counts,
/// clears both flags and resets its running state.
/// </summary>
public class AIBattingInfo
{
	public AIPlayer m_Hitter;
	public int	    m_RBI;
	public bool     m_PrecedenceRunnerForceOut;
	public bool     m_FlyCatch;
	public int      m_nForceOutCount;
	public AIBattingInfo()
	{
	}
	public void Init(AIPlayer aiPlayer)
	{
		m_Hitter	 		 = aiPlayer;
		m_RBI		 		 = 0;
		m_nForceOutCount	 = 0;
		m_PrecedenceRunnerForceOut = false;
		m_FlyCatch           = false;
		m_Hitter.m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
	}
}
