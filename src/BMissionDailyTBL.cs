/*
 * Defines the daily mission record and a wrapper carrying two progress flags, and loads one
 * wrapper per table row into a dictionary keyed by mission UID. GetDailyMission hands back the
 * stored wrapper itself, not a copy. Flag changes a caller makes therefore stay in the table for
 * later lookups.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CDailyMissionInfo
{
	// 미션 데이터 세부 항목
	public uint m_MissionUID;
	public ushort m_MissionLevel;
	
	public int m_MissionType;
	
	public uint m_MissionTitleUID;
	public uint m_MissionSubTitleUID;
	
	public uint m_MissionDescUID;

	// 진행조건
	public uint[] m_MissionConditionType = new uint[5];
	public uint[] m_MissionConditionValue = new uint[5];
	
	// 보상
	public uint[] m_RewardUID = new uint[5];
	public int[] m_RewardValue = new int[5];
}

public class CDailyMission
{
	// 진행조건에서 제시된 ParamType을 수행하면 true로 바꿔주자
	public bool m_bDailyEnable;
	// 미션 완료조건을 달성시 true로 바꿔주자
	public bool m_bDailyComplete;

	public CDailyMissionInfo m_MissionInfo;

	public CDailyMission()
	{
		m_MissionInfo = new CDailyMissionInfo();
	}
}

public class BMissionDailyTBL : ClassObject
{
	Dictionary<uint, CDailyMission> m_MissionList;

	public BMissionDailyTBL()
	{
		m_MissionList = new Dictionary<uint, CDailyMission>();
	}
	
	public override int GetClassType() { return 55; }
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool GetDailyMission(uint uiMissionUID, out CDailyMission pDailyMission)
	{
		return m_MissionList.TryGetValue(uiMissionUID, out pDailyMission);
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
			CDailyMission pDailyMission = new CDailyMission();
			int index = 0;
			
			// Layout: 0 UID, 1 skipped, 2 type, 3 level, 4 to 13 condition pairs, 14 to 23 reward
			// pairs, 24 title, 25 subtitle, 26 description; a row needs 27 columns.
			pDailyMission.m_MissionInfo.m_MissionUID = uint.Parse(text[index++]);
			index++; // Group
			pDailyMission.m_MissionInfo.m_MissionType = int.Parse(text[index++]);

			pDailyMission.m_MissionInfo.m_MissionLevel = ushort.Parse(text[index++]);
		
			// 진행조건
			for (int i = 0 ; i < 5 ; ++i)
			{
				// Pair i reads columns 4+2i and 5+2i, so the last condition pair sits at 12 and
				// 13.
				pDailyMission.m_MissionInfo.m_MissionConditionType[i] = uint.Parse(text[index++]);
				pDailyMission.m_MissionInfo.m_MissionConditionValue[i] = uint.Parse(text[index++]);
			}
		
			// 보상 구조
			for (int i = 0 ; i < 5 ; ++i)
			{
				// Reward pair i reads columns 14+2i and 15+2i, ending at 22 and 23.
				pDailyMission.m_MissionInfo.m_RewardUID[i] = uint.Parse(text[index++]);
				pDailyMission.m_MissionInfo.m_RewardValue[i] = int.Parse(text[index++]);
			}
			
			//왼쪽Data
			pDailyMission.m_MissionInfo.m_MissionTitleUID = uint.Parse(text[index++]);
			pDailyMission.m_MissionInfo.m_MissionSubTitleUID = uint.Parse(text[index++]);
		
			//오른쪽Data
			pDailyMission.m_MissionInfo.m_MissionDescUID = uint.Parse(text[index++]);
			
			// Every loaded mission starts neither enabled nor complete.
			pDailyMission.m_bDailyEnable = false;
			pDailyMission.m_bDailyComplete = false;
		
			m_MissionList.Add(pDailyMission.m_MissionInfo.m_MissionUID, pDailyMission);
		}
		
		Debug.LogWarning("-Player BMissionDailyTBL Data "+m_MissionList.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
}
