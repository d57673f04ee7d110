/*
 * Loads league schedule rows from a comma-separated text asset and sorts them into three lists by
 * league type 1, 2 or 3; rows of any other type are parsed and then dropped. GetSchedule hands out
 * the list for a type, and FindFromTBL searches that list for a round that includes a given team.
 * The lists are returned by reference, so callers see the table's own data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The file holds these fields in the order Month, Day, Type, Round, Max, one skipped column, then
/// MatchIndex, HomeTeam and HomeAway.
/// </summary>
public class BLeagueSchedule
{
	public byte m_LeagueMonth;
	public byte m_LeagueDay;
	public byte m_LeagueType;
	public byte m_LeagueRound;
	public byte m_LeagueMatchIndex;
	public byte m_LeagueHomeTeam;
	public byte m_LeagueHomeAway;
	public byte m_LeagueMax;
}

public class BLeagueScheduleTBL : ClassObject
{
	public BLeagueScheduleTBL()
	{
		m_BLeagueSchedule_1 = new List<BLeagueSchedule>();
		m_BLeagueSchedule_2 = new List<BLeagueSchedule>();
		m_BLeagueSchedule_3 = new List<BLeagueSchedule>();
	}

	~BLeagueScheduleTBL()
	{
	}
	
	public override int GetClassType()
	{
		return 71;
	}

	private bool LoadData(string tblName)
	{
		TextAsset binAsset = TBLManager.GetTextAsset(tblName); 
		
		if (null == binAsset)
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream(binAsset.bytes);  
		StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
		
		string line = null;
		while(false == reader.EndOfStream)
		{
			line = reader.ReadLine();

			string[] values = line.Split(","[0]);            
			
			BLeagueSchedule data = new BLeagueSchedule();
			int index = 0;
			
			data.m_LeagueMonth = byte.Parse(values[index++]);
			data.m_LeagueDay = byte.Parse(values[index++]);
			data.m_LeagueType = byte.Parse(values[index++]);
			data.m_LeagueRound = byte.Parse(values[index++]);
			// Max comes before the match index in the file, even though the field is declared
			// last.
			data.m_LeagueMax = byte.Parse(values[index++]);
			// Skips one column without reading it, so each row needs nine fields.
			++index; // µüÈä°¿
			data.m_LeagueMatchIndex = byte.Parse(values[index++]);
			data.m_LeagueHomeTeam = byte.Parse(values[index++]);
			data.m_LeagueHomeAway = byte.Parse(values[index++]);
			
			// Rows of type 1, 2 or 3 each go to their own list, in file order; any other type is
			// discarded.
			switch(data.m_LeagueType)
			{
			case 1:
				m_BLeagueSchedule_1.Add(data);
				break;
			case 2:
				m_BLeagueSchedule_2.Add(data);
				break;
			case 3:
				m_BLeagueSchedule_3.Add(data);
				break;
			default:
				break;
			}
		}
		
		Debug.LogWarning("-BLeagueScheduleTBL 1 Data " + m_BLeagueSchedule_1.Count + " Loaded!!");
		Debug.LogWarning("-BLeagueScheduleTBL 2 Data " + m_BLeagueSchedule_2.Count + " Loaded!!");
		Debug.LogWarning("-BLeagueScheduleTBL 3 Data " + m_BLeagueSchedule_3.Count + " Loaded!!");
		reader.Close();
		stream.Close();
		
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	/// <summary>
	/// Returns the live list, not a copy; an unknown type gives null and false.
	/// </summary>
	public bool GetSchedule(byte btLeagueType, out List<BLeagueSchedule> leagueSchdule)
	{
		switch(btLeagueType)
		{
		case 1:
			leagueSchdule = m_BLeagueSchedule_1;
			return true;
		case 2:
			leagueSchdule = m_BLeagueSchedule_2;
			return true;
		case 3:
			leagueSchdule = m_BLeagueSchedule_3;
			return true;
		default:
			leagueSchdule = null;
			return false;
		}
	}

	/// <summary>
	/// Returns the first row, in file order, for the given round in which the team appears as
	/// either m_LeagueHomeTeam or m_LeagueHomeAway. For example, type 1, round 3 and team 5 return
	/// the round-3 row listing team 5 on either side. An unknown type or no match gives false with
	/// pData null.
	/// </summary>
	public bool FindFromTBL(byte btLeagueType, byte btLeagueRound, byte btMyTeam, out BLeagueSchedule pData)
	{
		pData = null;
		List<BLeagueSchedule> leagueSchdule = null;
		if (GetSchedule(btLeagueType, out leagueSchdule) == true)
		{
			for (int i = 0; i < leagueSchdule.Count; i++)
			{
				if (leagueSchdule[i].m_LeagueRound == btLeagueRound)
				{
					if (leagueSchdule[i].m_LeagueHomeTeam == btMyTeam || leagueSchdule[i].m_LeagueHomeAway == btMyTeam)
					{
						pData = leagueSchdule[i];
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	public uint m_BeginIndex = 0;
	private	List<BLeagueSchedule> m_BLeagueSchedule_1;
	private	List<BLeagueSchedule> m_BLeagueSchedule_2;
	private	List<BLeagueSchedule> m_BLeagueSchedule_3;
}
