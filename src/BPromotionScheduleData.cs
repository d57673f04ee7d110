/// <summary>
/// Plain holder for one promotion schedule entry's type, round and home and away team bytes, with
/// no behaviour of its own.
/// </summary>
public class BPromotionScheduleData
{		
	public byte m_btType;
	public int m_nRound;
	public byte m_btTeam_Home;
	public byte m_btTeam_Away;
}
