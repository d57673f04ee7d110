/// <summary>
/// Emblem record with six reward item slots and six status IDs, which GetEmblemStat indexes by
/// emblem level minus one.
/// </summary>
public class EmblemData
{
	public uint m_uiEmblemUID;
    public string m_strEmblemMissionName;
	public string m_strEmblemMissionIcon;
    public int[] m_nReward_ItemId = new int[6];
    public int[] m_nReward_ItemCount = new int[6];
    public int[] m_nStatusID = new int[6];
};
