/*
 * Loads a comma-separated table of season results into a list and looks rows up by season, setting
 * and result rank. Initialize passes the table name to LoadData, which fetches the text asset
 * through TBLManager, parses one result per line and appends it in file order. FindFromTBL then
 * scans that list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BLeagueSeasonResultTBL : ClassObject
{
	/// <summary>
	/// Rows are matched on three columns at once, so lookups walk this list from the start; there
	/// is no key index.
	/// </summary>
	private List<BLeagueSeasonResult> m_BLeagueSeasonResult;
	
	public BLeagueSeasonResultTBL()
	{
		m_BLeagueSeasonResult = new List<BLeagueSeasonResult>();
	}

	public override int GetClassType() { return 32; }

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// Returns the first row in file order whose season, setting and result all equal the
	/// arguments; with no match pData is null and the result is false. For example, 3, 1, 2 matches
	/// only a row whose columns 1 to 3 read 3,1,2.
	/// </summary>
	public bool FindFromTBL(int nSeason, int nSetting, int nRank, out BLeagueSeasonResult pData)
	{
		for (int i = 0; i < m_BLeagueSeasonResult.Count; ++i)
		{
			if (m_BLeagueSeasonResult[i].m_Season == nSeason && m_BLeagueSeasonResult[i].m_Setting == nSetting && m_BLeagueSeasonResult[i].m_Result == nRank)
			{
				pData = m_BLeagueSeasonResult[i];
				return true;
			}
		}
		
		pData = null;
		return false;
	}

	/// <summary>
	/// Returns false only when the asset is missing; a short row or a non-numeric cell makes Parse
	/// or the array index throw instead.
	/// </summary>
	bool LoadData(string tblName)
	{
		TextAsset binFile = TBLManager.GetTextAsset(tblName);
		if(null == binFile)
		{
			return false;
		}
	
		MemoryStream stream = new MemoryStream(binFile.bytes);
		StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
		string lineText = null;
		while(sr.EndOfStream == false)
		{
			lineText = sr.ReadLine();
			string[] text = lineText.Split(',');
			BLeagueSeasonResult pBLeagueSeasonResult = new BLeagueSeasonResult();
			int index = 0;
			
			// Columns in order: 0 UID, 1 season, 2 setting, 3 result, 4 reward item UID, 5 reward
			// count; any later cells are ignored.
			pBLeagueSeasonResult.m_UID = uint.Parse(text[index++]);
			pBLeagueSeasonResult.m_Season = int.Parse(text[index++]);
			pBLeagueSeasonResult.m_Setting = int.Parse(text[index++]);
			pBLeagueSeasonResult.m_Result = int.Parse(text[index++]);
			pBLeagueSeasonResult.m_RewardItemUID = uint.Parse(text[index++]);
			pBLeagueSeasonResult.m_RewardItemCount = uint.Parse(text[index++]);
			
			m_BLeagueSeasonResult.Add(pBLeagueSeasonResult);
		}
		
		Debug.LogWarning("-BLeagueSeasonResultTBL Data "+m_BLeagueSeasonResult.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
}
