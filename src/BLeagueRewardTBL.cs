/*
 * Loads league reward rows from a comma-separated text asset into a dictionary keyed by UID. It
 * offers two lookups: by UID, or by season and reward type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BLeagueReward
{
	public uint m_UID;
	public uint m_Season;
	public byte m_Type;

	public string m_Name;
	public uint m_RewardItemUID;
	public uint m_RewardItemCount;
}

public class BLeagueRewardTBL : ClassObject
{
	public BLeagueRewardTBL()
	{
		m_BLeagueRewardTBL = new Dictionary<uint, BLeagueReward>();
	}

	public override int GetClassType()
	{
		return 36;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	/// <summary>
	/// The argument is used as the row UID key; returns false with pData null when it is absent.
	/// </summary>
	public bool FindFromTBL(uint teamID, out BLeagueReward pData)
	{
		if (m_BLeagueRewardTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Scans every row and returns the first whose type and season both match. Dictionary
	/// enumeration order is unspecified, so with duplicates the returned row is not fixed.
	/// </summary>
	public bool FindFromTBL(uint uiSeason, eLEAGUE_REWARD_TYPE type, out BLeagueReward pData)
	{
		foreach (var data in m_BLeagueRewardTBL)
		{
			// The type is cast to byte because m_Type is parsed from the file as a byte.
			if (data.Value.m_Type == (byte)type)
			{
				if (data.Value.m_Season == uiSeason)
				{
					pData = data.Value;
					return true;
				}
			}
		}

		pData = null;

		return false;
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
			
			BLeagueReward data = new BLeagueReward();
			int index = 0;
		
			data.m_UID = uint.Parse(values[index++]);
			data.m_Season = uint.Parse(values[index++]);
			data.m_Type = byte.Parse(values[index++]);
			
			// The name is a single field, so a comma inside it would shift every later column.
			data.m_Name = values[index++];
			data.m_RewardItemUID = uint.Parse(values[index++]);
			data.m_RewardItemCount = uint.Parse(values[index++]);
			
			m_BLeagueRewardTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueRewardTBL Data " + m_BLeagueRewardTBL.Count + " Loaded!!");
		reader.Close();
		stream.Close();
		
		return true;
	}
	
	private	Dictionary<uint, BLeagueReward> m_BLeagueRewardTBL;
}
