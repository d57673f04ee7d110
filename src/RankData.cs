/*
 * Holds ranking data for display. RankElem is one ranked row, and RankGroup pairs the player's own
 * row with a list of top rows. MissionRankListGroup keeps parallel lists of rank groups and
 * previews for one mission group. RankData owns five total-point groups, five weekly groups, two
 * homerun groups and a mission-rank dictionary, and it looks up mission ranks by emblem UID.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankElem
{
    public int m_rank;
    public uint m_teamUID;
    public string m_teamName;
    public uint m_playerUID;
    public byte m_grade;    
    public uint m_point;
}

public class RankGroup
{
    public bool m_have;
    public RankElem m_myTeamData;
    public List<RankElem> m_topRankData;
    
    public RankGroup()
    {
        m_myTeamData = new RankElem();
        m_topRankData = new List<RankElem>();
    }
}

public class MissionPreveiw
{
    public bool m_have;    
    public uint m_emblenUID;
    public int m_MyRank;
    public uint m_MyPoint;
}

public class MissionRankListGroup
{
    public MISSION_GROUP m_group = MISSION_GROUP.eMG_HIT;
    /// <summary>
    /// Parallel to m_preveiwList: the group at an index belongs to the preview at the same index.
    /// </summary>
    public List<RankGroup> m_list;
    public List<MissionPreveiw> m_preveiwList;    
    public string m_icon = string.Empty;

    public MissionRankListGroup()
    {
        m_list = new List<RankGroup>();
        m_preveiwList = new List<MissionPreveiw>();
    }

    
}



public class RankData
{
	public RankGroup[] m_TotalPointRank;
	public RankGroup[] m_WeekPointRank;	
    public RankGroup   m_HomerunPointRank;
    public RankGroup   m_HomerunComboRank;
    public Dictionary<MISSION_GROUP, MissionRankListGroup> m_MissionRank;
	
	/// <summary>
	/// Leaves every field null; Initialize allocates the rank groups.
	/// </summary>
	public RankData() 
    {        
	}

    /// <summary>
    /// Always returns true. It does not create m_MissionRank, which must be assigned before the
    /// mission lookups run.
    /// </summary>
    public bool Initialize()
    {
        m_TotalPointRank = new RankGroup[5];
        for (int index = 0; index < 5; ++index)
        {
            m_TotalPointRank[index] = new RankGroup();
        }

        m_WeekPointRank = new RankGroup[5];
        for (int index = 0; index < 5; ++index)
        {
            m_WeekPointRank[index] = new RankGroup();
        }
        m_HomerunPointRank = new RankGroup();
        m_HomerunComboRank = new RankGroup();
        return true;
    }    

    /// <summary>
    /// Scans mission groups 0 to 12 in order. It returns the rank group paired with the first
    /// preview whose emblem UID matches, or null if none matches. TryGetValue resets groupList to
    /// null for a missing key, which is what lets the skip check work on each pass.
    /// </summary>
    public RankGroup GetMissionRankGroup(uint emblemUID)
    {
        MissionRankListGroup groupList = null;

        for (int index = 0; index < 13; ++index)
        {
            m_MissionRank.TryGetValue((MISSION_GROUP)index, out groupList);
            if (groupList == null)
            {
                continue;
            }

            for (int wpIndex = 0; wpIndex < groupList.m_preveiwList.Count; ++wpIndex)
            {
                if (groupList.m_preveiwList[wpIndex].m_emblenUID == emblemUID)
                {
                    return groupList.m_list[wpIndex];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Runs the same search as GetMissionRankGroup but returns the matched preview itself.
    /// </summary>
    public MissionPreveiw GetMissionRankPreviewGroup(uint emblemUID)
    {
        MissionRankListGroup groupList = null;

        for (int index = 0; index < 13; ++index)
        {
            m_MissionRank.TryGetValue((MISSION_GROUP)index, out groupList);
            if (groupList == null)
            {
                continue;
            }

            for (int wpIndex = 0; wpIndex < groupList.m_preveiwList.Count; ++wpIndex)
            {
                if (groupList.m_preveiwList[wpIndex].m_emblenUID == emblemUID)
                {
                    return groupList.m_preveiwList[wpIndex];
                }
            }
        }

        return null;
    }

	void Update() 
    {
	}
}
