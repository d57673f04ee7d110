/*
 * Maps condition type numbers to their text from a two-column table. LoadData fills the dictionary
 * through Initialize, and FindFromTBL returns the entry for a type.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

// Mission_Condition에 대한 설명
class CMissionConditionInfo
{
	public uint m_uiConditionType;
	public string m_strConditionText;
}

class BMissionConditionTypeTBL : ClassObject
{
	Dictionary<uint, CMissionConditionInfo> m_MissionConditionList;

	public BMissionConditionTypeTBL()
	{
		m_MissionConditionList = new Dictionary<uint, CMissionConditionInfo>();
	}
	
	public override int GetClassType() { return 58; }

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint uiConditionType, out CMissionConditionInfo condition)
	{
		return m_MissionConditionList.TryGetValue(uiConditionType, out condition);
	}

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
			CMissionConditionInfo pMissionConditionText = new CMissionConditionInfo();
			int index = 0;
		
			pMissionConditionText.m_uiConditionType = uint.Parse(text[index++]);
			// The text stops at its first comma, since the row is split on every comma; any later
			// cells are dropped.
			pMissionConditionText.m_strConditionText = text[index++];
		
			// A repeated type number makes Add throw and stops loading.
			m_MissionConditionList.Add(pMissionConditionText.m_uiConditionType, pMissionConditionText);
		}

		Debug.LogWarning("-Player BMissionDailyTBL Data "+m_MissionConditionList.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
}
