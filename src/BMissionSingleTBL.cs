/*
 * Defines the single mission record, with one condition, one reward and text UIDs, and loads those
 * records into a dictionary keyed by mission UID. FindFromTBL looks up by UID, and
 * GetSingleMission returns a record with a given condition type. The emblem table reuses this
 * record type with the same column layout.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSingleMissionInfo
{
	public uint m_MissionUID;
	
	public ushort m_MissionConditionType;
	public ushort m_MissionConditionValue;
	
	public uint m_RewardUID;
	public int m_RewardValue;
	
	public uint m_MissionTitleUID;
	public uint m_MissionSubTitleUID;
	
	public uint m_MissionDescUID;
}

public class BMissionSingleTBL : ClassObject
{
	Dictionary<uint, CSingleMissionInfo> m_MissionList;
	
	public BMissionSingleTBL()
	{
		m_MissionList = new Dictionary<uint, CSingleMissionInfo>();
	}

	public override int GetClassType() { return 54; }

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint uiMissionID, out CSingleMissionInfo pSingleMission)
	{
		return m_MissionList.TryGetValue(uiMissionID, out pSingleMission);
	}

	/// <summary>
	/// Returns null when no record has this condition type; with several matches, the one returned
	/// follows dictionary enumeration order.
	/// </summary>
	public CSingleMissionInfo GetSingleMission(ushort sConditionType)
	{
		foreach(var UserMission in m_MissionList)
		{
			if(UserMission.Value.m_MissionConditionType == sConditionType)
			{
				return UserMission.Value;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns false only when the asset is missing; malformed rows throw from Parse or the array
	/// index instead.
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
			CSingleMissionInfo pMissionSingle = new CSingleMissionInfo();
			int index = 0;
		
			// Column 0 is skipped, column 1 is the UID, and the four increments that follow skip
			// columns 2 to 5.
			index++;
			pMissionSingle.m_MissionUID = uint.Parse(text[index++]);
			index++;
			index++;
			index++;
			index++;

			// Condition type and value sit in columns 6 and 7 and are parsed as ushort, so a value
			// above 65535 throws.
			pMissionSingle.m_MissionConditionType = ushort.Parse(text[index++]);
			pMissionSingle.m_MissionConditionValue = ushort.Parse(text[index++]);
		
			// 보상 Array
			pMissionSingle.m_RewardUID = uint.Parse(text[index++]);
			pMissionSingle.m_RewardValue = int.Parse(text[index++]);
		
			//왼쪽Data
			pMissionSingle.m_MissionTitleUID = uint.Parse(text[index++]);
			pMissionSingle.m_MissionSubTitleUID = uint.Parse(text[index++]);
		
			//오른쪽Data
			pMissionSingle.m_MissionDescUID = uint.Parse(text[index++]);
		
			m_MissionList.Add(pMissionSingle.m_MissionUID, pMissionSingle);
		}

		Debug.LogWarning("-Player BMissionSingleTBL Data "+m_MissionList.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
}
