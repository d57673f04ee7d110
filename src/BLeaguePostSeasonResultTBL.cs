/*
 * Loads post-season result rewards from a comma-separated text asset into a list kept in file
 * order, then finds the reward for a given season, setting and result. The list is not keyed, so
 * duplicate rows load without error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BLeagueSeasonResult
{
	public uint m_UID;
	public int  m_Season;
	public int  m_Setting;
	public int  m_Result;
	public uint m_RewardItemUID;
	public uint m_RewardItemCount;
}

public class BLeaguePostSeasonResultTBL : ClassObject
{
	public BLeaguePostSeasonResultTBL()
	{
		m_BLeaguePostSeasonResult = new List<BLeagueSeasonResult>();
	}

	~BLeaguePostSeasonResultTBL()
	{
	}
		
	public override int GetClassType()
	{
		return 33;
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

			// Six comma-separated fields in fixed order; a short line or bad number throws.
			string[] values = line.Split(","[0]);            
			
			BLeagueSeasonResult data = new BLeagueSeasonResult();
			int index = 0;
			
			data.m_UID = uint.Parse(values[index++]);
			data.m_Season = int.Parse(values[index++]);
			data.m_Setting = int.Parse(values[index++]);
			data.m_Result = int.Parse(values[index++]);
			data.m_RewardItemUID = uint.Parse(values[index++]);
			data.m_RewardItemCount = uint.Parse(values[index++]);
			
			m_BLeaguePostSeasonResult.Add(data);
		}
		
		Debug.LogWarning("-BLeaguePostSeasonResultTBL Data " + m_BLeaguePostSeasonResult.Count + " Loaded!!");
		reader.Close();
		stream.Close();
		
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	/// <summary>
	/// A linear scan that returns the first row whose season, setting and result all match, with
	/// rank compared against m_Result. An earlier duplicate hides later ones; with no match it
	/// returns false and pData stays null.
	/// </summary>
	public bool FindFromTBL(int season, int setting, int rank, out BLeagueSeasonResult pData)
	{
		pData = null;

		for (int i = 0; i < m_BLeaguePostSeasonResult.Count; i++)
		{
			if (m_BLeaguePostSeasonResult[i].m_Season == season && m_BLeaguePostSeasonResult[i].m_Setting == setting && m_BLeaguePostSeasonResult[i].m_Result == rank)
			{
				pData = m_BLeaguePostSeasonResult[i];
				return true;
			}
		}
		
		return false;
	}

	private	List<BLeagueSeasonResult> m_BLeaguePostSeasonResult;
	public uint m_BeginIndex = 0;
}
