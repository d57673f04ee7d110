/// <summary>
/// A team rating band. The trailing comments show example column values.
/// </summary>
public class BCommonTeamRate
{
	public uint m_UID;				//0 UID
	public string m_Text;			//10 TEAM
	public int m_min;				//60 min
	public int m_max;				//70 max
	
}
