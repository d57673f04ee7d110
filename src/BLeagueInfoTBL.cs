/*
 * Loads league broadcast messages from a comma-separated text asset into a list and serves them by
 * status and index. Initialize fills m_LeagueInfoList; GetMaxIndexValue counts the entries per
 * status, and GetLeagueBroadcastInfo finds one entry by status and index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CLeagueBroadcastInfo
{
	public E_LEAGUE_INFO_STATUS m_eLeagueInfoStatus;									// µæ,², ÁøÇà»óÈ²,
	public int m_nBroadcastIndex; 														// ÀÎµ¦½º
	public E_LEAGUE_INFO_MSG_TYPE m_eBroadcastType;										// ¸Á,¹ÚÅæ,¼ö¾Æ¾Ø, ÈÀ¼ºÀÌ
	public string m_strBroadcastMessage;												// ¸Ş¼¼Áö
}

public class BLeagueInfoTBL : ClassObject
{
	List<CLeagueBroadcastInfo> m_LeagueInfoList;

	public BLeagueInfoTBL()
	{
		m_LeagueInfoList = new List<CLeagueBroadcastInfo>();
	}

	public override int GetClassType()
	{
		return 64;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	/// <summary>
	/// Zeroes the first five slots, then counts rows per status, using each status value directly
	/// as the array index. For example, two rows of status 1 give nMaxIndexValue[1] = 2.
	/// </summary>
	public void GetMaxIndexValue(int[] nMaxIndexValue)
	{
		for (int i = 0; i < 5; i++)
			nMaxIndexValue[i] = 0;
		
		for (int i = 0; i < m_LeagueInfoList.Count; i++)
		{
			nMaxIndexValue[(int)m_LeagueInfoList[i].m_eLeagueInfoStatus]++;
		}
	}
	
	/// <summary>
	/// A linear scan that returns the first match, or null.
	/// </summary>
	public CLeagueBroadcastInfo GetLeagueBroadcastInfo(E_LEAGUE_INFO_STATUS eStatus, int nIndex)
	{
		for (int i = 0; i < m_LeagueInfoList.Count; i++)
		{
			if(m_LeagueInfoList[i].m_eLeagueInfoStatus == eStatus && m_LeagueInfoList[i].m_nBroadcastIndex == nIndex)
			{
				return m_LeagueInfoList[i];
			}
		}
		
		return null;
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
			
			CLeagueBroadcastInfo data = new CLeagueBroadcastInfo();
			int index = 0;
			
			// The stored status is one less than the file value, so a file value of 1 becomes
			// status 0, in line with the zero-based counts in GetMaxIndexValue.
			data.m_eLeagueInfoStatus = (E_LEAGUE_INFO_STATUS)(int.Parse(values[index++])-1);
			data.m_nBroadcastIndex = int.Parse(values[index++]);
			data.m_eBroadcastType = (E_LEAGUE_INFO_MSG_TYPE)(int.Parse(values[index++]));
			// Only the fourth field becomes the message; if the text contained commas, the split
			// drops everything after the first one.
			data.m_strBroadcastMessage = values[index++];
			
			m_LeagueInfoList.Add(data);
		}
		
		Debug.LogWarning("-BLeagueInfoTBL Data " + m_LeagueInfoList.Count + " Loaded!!");
		reader.Close();
		stream.Close();
		
		return true;
	}
}
