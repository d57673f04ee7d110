/// <summary>
/// Team IDs and final scores for a promotion match result.
/// </summary>
public class PromotionResultTeamData
{
    public byte m_btTeamUID_Home = 0;	// 홈 팀 UID.
    public byte m_btTeamUID_Away = 0;	// 어웨이 팀 UID.
    public short m_nTeamScore_Home = 0;	// 홈 팀 스코어.
    public short m_nTeamScore_Away = 0;
}

public class PromotionRecordData
{
	public byte	m_btRecordType = 0;
	public int	m_nRecordValue = 0;
}
