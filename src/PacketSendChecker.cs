/// <summary>
/// Lets one request be in flight at a time; the lock frees itself after the delay so a lost reply
/// cannot block sending forever.
/// </summary>
class PacketSendChecker
{
	private CustomTimer m_PacketLock;
	private float m_fDelayWaitTime;
	private FunctionPointer m_fpAction;
	private int m_ProtocolType;

	public delegate void FunctionPointer();

	public PacketSendChecker(float fDelayWaitTime, FunctionPointer fpAction)
	{
		m_PacketLock = new CustomTimer();
		m_PacketLock.Time = 0.0f;
		m_PacketLock.Active = false;

		m_ProtocolType = 0;
		m_fDelayWaitTime = fDelayWaitTime;
		m_fpAction = fpAction;
	}

	public void Process(float fDeltaTime)
	{
		if(m_PacketLock.Active == false)
			return;
		
		m_PacketLock.Time += fDeltaTime;
		
		// Once the wait time is reached, the lock is released before the callback runs, so the
		// callback may send again.
		if(m_fDelayWaitTime <= m_PacketLock.Time)
		{
			ReceivedPacket();

			if(m_fpAction != null)
			{
				m_fpAction();
			}
		}
	}

	/// <summary>
	/// Checking also takes the lock, so a true result must be followed by an actual send.
	/// </summary>
	public bool IsAbleToSendPacket(PROTOCAL_TYPE eProtocol)
	{
		if(m_PacketLock.Active == true)
			return false;
		
		// Records which protocol now holds the lock, for reporting the pending request.
		m_ProtocolType = (int)eProtocol;
		m_PacketLock.Active = true;
		m_PacketLock.Time = 0.0f;
		return true;
	}

	/// <summary> 서버에게 오는 패킷의 처리가 완료되었을 때 호출하여 다시 패킷을 보낼 준비가 되었다고 알려주는 함수 </summary>
	public void ReceivedPacket()
	{
		m_PacketLock.Active = false;
		m_PacketLock.Time = 0.0f;
	}

	/// <summary> 처리되지 않은 패킷이 있는지 검사합니다. true 일 경우 패킷의 처리가 아직 안된것입니다. </summary>
	public bool IsWaitingPacket()
	{
		return m_PacketLock.Active;
	}

	public int GetDelayProtocolType()
	{
		return m_ProtocolType;
	}
}
