/*
 * Loads monthly MVP reward rows (UID, reward item UID and item count) from a comma-separated text
 * asset into a dictionary keyed by UID. While loading, it records the first nonzero UID read in
 * m_BeginIndex.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BLeagueMonthMVP
{
	public uint m_UID;
	public uint m_RewardItemUID;
	public uint m_RewardItemCount;
}

public class BLeagueMonthMVPTBL : ClassObject
{
	public BLeagueMonthMVPTBL()
	{
		m_BLeagueMonthMVPTBL = new Dictionary<uint, BLeagueMonthMVP>();
	}

	~BLeagueMonthMVPTBL()
	{
	}
	
	public override int GetClassType()
	{
		return 37;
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
			
			BLeagueMonthMVP data = new BLeagueMonthMVP();
			int index = 0;
			
			data.m_UID = uint.Parse(values[index++]);
			data.m_RewardItemUID = uint.Parse(values[index++]);
			data.m_RewardItemCount = uint.Parse(values[index++]);
			
			// m_BeginIndex takes the first nonzero UID in file order; rows 101 and 102 set it to
			// 101.
			if(m_BeginIndex == 0)
				m_BeginIndex = data.m_UID;
			
			// A repeated UID throws here, and the load stops partway.
			m_BLeagueMonthMVPTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueMonthMVPTBL Data " + m_BLeagueMonthMVPTBL.Count + " Loaded!!");
		reader.Close();
		stream.Close();
		
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	/// <summary>
	/// The argument is used as the row UID key; returns false with pData null when it is absent.
	/// </summary>
	public bool FindFromTBL(uint teamID, out BLeagueMonthMVP pData)
	{
		if (m_BLeagueMonthMVPTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}
		
		return false;
	}
	
	private	Dictionary<uint, BLeagueMonthMVP> m_BLeagueMonthMVPTBL;
	public uint m_BeginIndex = 0;
}
