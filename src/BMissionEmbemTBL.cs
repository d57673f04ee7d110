/*
 * Loads emblem mission conditions into CSingleMissionInfo records keyed by mission UID, using the
 * same column layout as the single mission table. FindFromTBL looks up by UID, and
 * GetEmblemMission scans for a record with a given condition type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

// 칭호부여 조건 테이블
public class BMissionEmbemTBL : ClassObject
{
	Dictionary<uint, CSingleMissionInfo> m_MissionList;
	
	public BMissionEmbemTBL()
	{
		m_MissionList = new Dictionary<uint, CSingleMissionInfo>();
	}

	public override int GetClassType() { return 56; }
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	public bool FindFromTBL(uint uiMissionID, out CSingleMissionInfo pEmblemMission)
	{
		return m_MissionList.TryGetValue(uiMissionID, out pEmblemMission);
	}

	/// <summary>
	/// Returns the first record whose condition type matches, or null if none does. When several
	/// match, the one returned follows dictionary enumeration order.
	/// </summary>
	public CSingleMissionInfo GetEmblemMission(ushort sConditionType)
	{
		foreach( var UserMission in m_MissionList )
		{
			if( UserMission.Value.m_MissionConditionType == sConditionType )
			{
				return UserMission.Value;
			}
		}
		
		return null;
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
			CSingleMissionInfo pMissionSingle = new CSingleMissionInfo();
			int index = 0;

			// Column 0 is skipped and the UID is column 1. Columns 2 to 5 are also skipped, so the
			// condition type is read from column 6.
			index++;
			pMissionSingle.m_MissionUID = uint.Parse(text[index++]); // Button
			index++; // Task
			index++; // Difficulty
			index++; // Classify
			index++; // Value (획득수치)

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
		
		Debug.LogWarning("-Player BMissionEmbemTBL Data "+m_MissionList.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
}
