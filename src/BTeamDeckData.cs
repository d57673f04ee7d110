/*
 * Defines a team deck row and a table that loads rows in file order and finds them by Index or by
 * DisplayIndex with linear scans. Each line has 27 comma-separated columns: Index, name,
 * description, five condition pairs, twelve effect values, DisplayIndex and the index of the deck
 * one level up. Initialize must run first, and both lookups return the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BTeamDeckData
{
	public const byte TEAM_DECK_CONDITION_MAX = 5;
	public const byte TEAM_DECK_EFF_MAX = 12;

	public int Index;
	public string DeckName;
	public string DeckDesc;
	/// <summary>
	/// Row j holds the two numbers read together for condition j, stored as [j,0] then [j,1].
	/// </summary>
	public int[,] Condition = new int[TEAM_DECK_CONDITION_MAX, 2];
	public int[] Effect = new int[TEAM_DECK_EFF_MAX];
	public int DisplayIndex;
	public int UpLevelTeamDeckIndex;
};
    
public class BTeamDeckTBL : ClassObject
{
	private List<BTeamDeckData>	m_TeamDeckTBL;
	
	public BTeamDeckTBL()
	{
		m_TeamDeckTBL = new List<BTeamDeckData> ();
	}
	
	~BTeamDeckTBL()
	{
		
	}
	
	public override int GetClassType()
	{
		return 51;
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset textAsset = TBLManager.GetTextAsset (tblName);
		if (null == textAsset) {
			return false;
		}
		
		MemoryStream file = new MemoryStream(((TextAsset)textAsset).bytes);
		StreamReader reader = new StreamReader(file, Encoding.UTF8);
		
		string line = null;
		while (reader.EndOfStream == false)
		{
			line = reader.ReadLine();
			string[] tkn = line.Split(","[0]);
			
			BTeamDeckData data = new BTeamDeckData();
			
			int i = 0;
			
			data.Index = int.Parse (tkn[i++]);
			data.DeckName = tkn[i++];
			data.DeckDesc = tkn[i++];
			
			// Each condition pass consumes two columns and each effect pass one, so conditions
			// occupy tokens 3 to 12 and effects tokens 13 to 24.
			for( int j=0; j<BTeamDeckData.TEAM_DECK_CONDITION_MAX; ++j )
			{
				data.Condition[j,0] = int.Parse (tkn[i++]);
				data.Condition[j,1] = int.Parse (tkn[i++]);
			}

			for( int j=0; j<BTeamDeckData.TEAM_DECK_EFF_MAX; ++j )
			{
				data.Effect[j] = int.Parse (tkn[i++]);
			}

			data.DisplayIndex = int.Parse (tkn[i++]);
			data.UpLevelTeamDeckIndex = int.Parse (tkn[i++]);
			
			m_TeamDeckTBL.Add (data);
		}
		
		Debug.LogWarning("-BTeamDeckTBL Data " + m_TeamDeckTBL.Count + " Loaded!!");
		
		reader.Close();
		file.Close();
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		if(LoadData(tblName) == false)
		{
			return false;
		}
		return true;
	}
	
	public BTeamDeckData GetTeamDeckData(int index)
	{
		// Indexes outside 1 to the number of loaded rows return null before any scan. Example:
		// with 12 rows, both 0 and 13 return null whatever Index values the rows hold.
		if (index <= 0 || index > m_TeamDeckTBL.Count)
		{// 없거나 잘못된 데이터
			return null;
		}
		
		for (int i = 0; i < m_TeamDeckTBL.Count; ++i )
		{
			if (m_TeamDeckTBL[i].Index == index )
			{// 저장됨
				return m_TeamDeckTBL[i];
			}
		}
		
		return null;
	}

	public BTeamDeckData GetTeamDeckData_ByDisplayIndex(int index)
	{
		// Unlike GetTeamDeckData, there is no range check, so any value is searched.
		for (int i = 0; i < m_TeamDeckTBL.Count; ++i )
		{
			if (m_TeamDeckTBL[i].DisplayIndex == index )
			{// 저장됨
				return m_TeamDeckTBL[i];
			}
		}
		
		return null;
	}

	public int GetTeamDeckDataTotalCount()
	{
		// Counts every loaded row, including rows that repeat an Index.
		return m_TeamDeckTBL.Count;
	}
}
