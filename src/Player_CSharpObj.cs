//플레이어 건강상태 관리용


//스테미너 정보
public class PlayerStamina
{
	public float m_max;
	public float m_Current;
	public float m_Before;
}

//컨디션 정보
public class PlayerCondition
{
	public int m_Currnt;
	public int m_Before;
}

//플레이어 포지션 정보
public class PlayerPosition
{
	/// <summary>
	/// Stays -1 until something assigns a position.
	/// </summary>
	public int m_Position = -1;
}

public class PlayerGameResult
{
	public int nPlayerCardUID;
	public float fRemainStamina;
	public int nDefPosition;
	public PlayerRecord TodayRecord;
}
