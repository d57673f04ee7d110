/*
 * Tracks, per request type, whether each expected server response has arrived. m_CheckCount gives
 * the slot count for each E_RESEND_CHECK_TYPE index, Initialize creates a bool array of that size
 * per type, and the Set, Get and Clear methods write and read those flags. Initialize must run
 * before any other call, because the arrays do not exist until then.
 */
using UnityEngine;




public class ServerResendChecker
{
	private bool m_bInitialize;
	/// <summary>
	/// Entry i is read, through its integer value, as the slot count for type i. Initialize reads
	/// the first 5 entries.
	/// </summary>
	public E_RESEND_CHECK_COUNT[] m_CheckCount = {E_RESEND_CHECK_COUNT.eRCC_LEAGUE_PLAYER_MONTH_RECORD, 
		E_RESEND_CHECK_COUNT.eRCC_LEAGUE_MONTH_LEAGUE_SCHEDULE,
		E_RESEND_CHECK_COUNT.eRCC_LEAGUE_SEASON_HOF,
		E_RESEND_CHECK_COUNT.eRCC_FRIENDLY_CLEAR_INFO,
		E_RESEND_CHECK_COUNT.eRCC_LEAGUE_PLAYER_MONTH_RECORD
	};
	
	private bool[][] m_CheckFlag = new bool[5][];
	
	public ServerResendChecker()
	{
	}

	public void Initialize()
	{
		// Only the first call builds the arrays; later calls return early, so flags set in between
		// are kept.
		if (m_bInitialize)
		{
			return;
		}
		
		for (int i=0; i<5; ++i)
		{
			int iSize = (int)m_CheckCount[i];
			m_CheckFlag[i] = new bool[iSize];
			for (int j=0; j<iSize; ++j)
			{
				m_CheckFlag[i][j] = false;
			}
		}
		
		m_bInitialize = true;
	}
	
	public void	ClearReceiveState(E_RESEND_CHECK_TYPE eType)
	{
		int iSize = (int)m_CheckFlag[(int)eType].Length;
		for (int i=0; i<iSize; ++i)
		{
			m_CheckFlag[(int)eType][i] = false;
		}
	}
	
	public void SetReceiveState(E_RESEND_CHECK_TYPE eType, uint uiIndex = 0, bool bReceived = true)
	{
		// The index is checked against the count from m_CheckCount, which equals the array length
		// after Initialize.
		uint uiSize = (uint)m_CheckCount[(int)eType];
		if (uiIndex >= uiSize)
		{
			Debug.LogError("ERROR : ServerResendChecker::SetReceiveState() Invalid Index : " + eType + "(" + uiIndex + ")");
			return;
		}

		m_CheckFlag[(int)eType][uiIndex] = bReceived;
	}
	
	public bool GetReceiveState(E_RESEND_CHECK_TYPE eType, uint uiIndex = 0)
	{
		uint uiSize = (uint)m_CheckCount[(int)eType];
		if (uiIndex >= uiSize)
		{
			Debug.LogError("ERROR : ServerResendChecker::GetReceiveState() Invalid Index : " + eType + "(" + uiIndex + ")");
			// An out-of-range index is logged and reported as received.
			return true;
		}
		
		return m_CheckFlag[(int)eType][uiIndex];
	}
}
