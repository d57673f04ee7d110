/// <summary>
/// The records of one player in a game the server resumes, indexed by BP_TEMP_RECORD_T.
/// </summary>
public class S_PlayerRecordData
{
	public TEAM_TYPE		eTeamType;
	public uint				nPlayerCardUID;
	public int				nHoldConditionOut;
	public int[]			m_Record = new int[(int)BP_TEMP_RECORD_T.eBTR_MAX];
}
