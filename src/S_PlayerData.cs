/// <summary>
/// One player of a game the server set up: the card, its slot and place in the lineup, and its
/// stamina and condition. GamePlayData keeps a list per team.
/// </summary>
public class S_PlayerData
{
	public uint				nUserCardUID;
	public uint				nPlayerUID;
	public uint				nPlayerCardUID;
	public byte				btSlotIndex;
	public byte				btCurrentOrder;
	public byte				btStatus;
	public int				nPosition;
	public int				nCurrentPosition;
	public float			fStamina;
	public int				nCondition;
	public bool				bMyTeam;
	public bool				bStartingMember;
	public int[]			nSkillID;
}
