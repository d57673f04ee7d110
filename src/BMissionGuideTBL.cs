/*
 * Loads guide missions into a dictionary keyed by mission UID, each ordered by a type and an index
 * within that type and wrapped in a CGuideMission with progress flags. Lookups go by UID,
 * returning the stored object, or by type and index. GetNextIndexGuideMisssion finds the mission
 * one index further in the same type and returns a deep copy built through the two Copy methods. A
 * caller can change that copy's flags without touching the loaded table entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CGuideMissionInfo
{
	// 미션 데이터 세부 항목
	public uint m_MissionUID;
	public ushort m_MissionType;
	public ushort m_MissionIndex;
	public ushort m_MissionIndexValue;
	
	public uint m_MissionTermsUID;
	
	public uint m_MissionTitleUID;
	public uint m_MissionSubTitleUID;
	
	public uint m_MissionDescUID;
	
	/// <summary>
	/// Three guide mark values, each parsed as a byte, so a cell outside 0 to 255 throws during
	/// loading.
	/// </summary>
	public byte[] m_GuideMarkUID = new byte[3];
	
	// 진행조건
	public uint[] m_MissionConditionType = new uint[5];
	public uint[] m_MissionConditionValue = new uint[5];
	
	// 보상
	public uint[] m_RewardUID = new uint[5];
	public int[] m_RewardValue = new int[5];

	/// <summary>
	/// Copies element by element into this object's own arrays, so afterward no array is shared
	/// with the source; a null source throws.
	/// </summary>
	public void Copy (CGuideMissionInfo pSrcGuideMissionInfo)
	{
		m_MissionUID = pSrcGuideMissionInfo.m_MissionUID;
		m_MissionType = pSrcGuideMissionInfo.m_MissionType;
		m_MissionIndex = pSrcGuideMissionInfo.m_MissionIndex;
		m_MissionIndexValue = pSrcGuideMissionInfo.m_MissionIndexValue;
		
		m_MissionTermsUID = pSrcGuideMissionInfo.m_MissionTermsUID;
		
		m_MissionTitleUID = pSrcGuideMissionInfo.m_MissionTitleUID;
		m_MissionSubTitleUID = pSrcGuideMissionInfo.m_MissionSubTitleUID;
		
		m_MissionDescUID = pSrcGuideMissionInfo.m_MissionDescUID;
		
		for (int i = 0; i < 3; i++)
		{
			m_GuideMarkUID [i] = pSrcGuideMissionInfo.m_GuideMarkUID [i];
		}
		
		// 진행조건
		for (int i = 0; i < 5; i++)
		{
			m_MissionConditionType[i] = pSrcGuideMissionInfo.m_MissionConditionType[i];
			m_MissionConditionValue[i] = pSrcGuideMissionInfo.m_MissionConditionValue[i];
			
			m_RewardUID[i] = pSrcGuideMissionInfo.m_RewardUID[i];
			m_RewardValue[i] = pSrcGuideMissionInfo.m_RewardValue[i];
		}
	}
}

public class CGuideMission
{
	// 진행조건에서 제시된 ParamType을 수행하면 true로 바꿔주자
	public bool m_bEnableMisssion;
	// 미션 완료조건을 달성시 true로 바꿔주자
	public bool m_bGuideComplete;
	
	/// <summary>
	/// LoadData never sets this, so it starts false; Copy carries it over.
	/// </summary>
	public bool m_bSendSuccess;
	
	/// <summary>
	/// One flag for each of the three guide mark values.
	/// </summary>
	public bool []m_bGuideMarkCheck = new bool[3];
	
	public CGuideMissionInfo m_MissionInfo;
	
	public CGuideMission()
	{
		m_MissionInfo = new CGuideMissionInfo();
	}

	/// <summary>
	/// Copies the flags, then the mission info by value, leaving this object independent of the
	/// source.
	/// </summary>
	public void Copy (CGuideMission pSrcGuideMisson)
	{
		m_bEnableMisssion = pSrcGuideMisson.m_bEnableMisssion;
		m_bGuideComplete = pSrcGuideMisson.m_bGuideComplete;
		
		m_bGuideMarkCheck [0] = pSrcGuideMisson.m_bGuideMarkCheck [0];
		m_bGuideMarkCheck [1] = pSrcGuideMisson.m_bGuideMarkCheck [1];
		m_bGuideMarkCheck [2] = pSrcGuideMisson.m_bGuideMarkCheck [2];
		
		m_bSendSuccess = pSrcGuideMisson.m_bSendSuccess;

		m_MissionInfo.Copy(pSrcGuideMisson.m_MissionInfo);
	}
}

public class BMissionGuideTBL : ClassObject
{
	Dictionary<uint, CGuideMission> m_MissionList;

	public BMissionGuideTBL()
	{
		m_MissionList = new Dictionary<uint, CGuideMission>();
	}
	
	public override int GetClassType() { return 53; }
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// Returns the table's own instance, so changes to it persist for every later lookup.
	/// </summary>
	public bool GetGuideMission(uint uiMissionUID, out CGuideMission pGuideMission)
	{
		return m_MissionList.TryGetValue(uiMissionUID, out pGuideMission);
	}

	/// <summary>
	/// Returns the UID of the first mission with the given type and index, or 0 when none matches,
	/// so a missing mission looks the same as one whose UID is 0. A negative nIndex never matches,
	/// since the stored index is unsigned.
	/// </summary>
	public uint GetGuideMissionUID(ushort sGuideType, int nIndex)
	{
		foreach (var kvMvr in m_MissionList)
		{
			if (sGuideType == kvMvr.Value.m_MissionInfo.m_MissionType && nIndex == kvMvr.Value.m_MissionInfo.m_MissionIndex)
			{
				return kvMvr.Value.m_MissionInfo.m_MissionUID;
			}
		}

		return 0;
	}

	/// <summary>
	/// Same search as GetGuideMissionUID, but it yields the stored object itself, or null.
	/// </summary>
	CGuideMission GetGuideMission(ushort sGuideType, int nIndex)
	{
		foreach(var kvMvr in m_MissionList)
		{
			if(sGuideType == kvMvr.Value.m_MissionInfo.m_MissionType && nIndex == kvMvr.Value.m_MissionInfo.m_MissionIndex)
			{
				return kvMvr.Value;
			}
		}
		
		return null;
	}

	// 호출시 Deep Copy 해주시오!!
	public CGuideMission GetNextIndexGuideMisssion(ushort sGuideType, int nCurrentIndex)
	{
		// Looks up index current+1 within the same type. For type 2 at index 3 it seeks type 2,
		// index 4, and returns null when the table has none, as happens after the last step of a
		// type.
		CGuideMission CurruetIndexGuideMission = GetGuideMission(sGuideType, nCurrentIndex+1);
		if(null == CurruetIndexGuideMission) 
		{
			return null;
		}
		
		// The new object's own arrays receive the values, so edits to the copy stay out of the
		// table.
		CGuideMission NewGuideMission = new CGuideMission();
		
		NewGuideMission.Copy(CurruetIndexGuideMission);
		
		return NewGuideMission;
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
			CGuideMission pGuideMission = new CGuideMission();
			int index = 0;
		
			index++;
			// Layout: column 0 skipped, 1 UID, 2 to 4 skipped, 5 type, 6 index, 7 index value, 8
			// to 10 guide marks, 11 terms UID.
			pGuideMission.m_MissionInfo.m_MissionUID = uint.Parse(text[index++]); // Button
			index++; // Title
			index++; // Group
			index++; // Button
			pGuideMission.m_MissionInfo.m_MissionType = ushort.Parse(text[index++]);
			pGuideMission.m_MissionInfo.m_MissionIndex = ushort.Parse(text[index++]);
			pGuideMission.m_MissionInfo.m_MissionIndexValue = ushort.Parse(text[index++]);
			pGuideMission.m_MissionInfo.m_GuideMarkUID[0] = byte.Parse(text[index++]);
			pGuideMission.m_MissionInfo.m_GuideMarkUID[1] = byte.Parse(text[index++]);
			pGuideMission.m_MissionInfo.m_GuideMarkUID[2] = byte.Parse(text[index++]);
			
			pGuideMission.m_MissionInfo.m_MissionTermsUID = uint.Parse(text[index++]);

			// 진행조건
			for (int i = 0 ; i < 5 ; ++i)
			{
				// Each condition group takes three columns with the first skipped: group i skips
				// 12+3i and reads type at 13+3i and value at 14+3i, so group 4 ends at column 26.
				index++;
				pGuideMission.m_MissionInfo.m_MissionConditionType[i] = uint.Parse(text[index++]);
				pGuideMission.m_MissionInfo.m_MissionConditionValue[i] = uint.Parse(text[index++]);
			}
			
			// 보상 구조
			for (int i = 0 ; i < 5 ; ++i)
			{
				// Reward pair i reads columns 27+2i and 28+2i. Title, subtitle and description
				// follow at 37 to 39, so a row needs 40 columns.
				pGuideMission.m_MissionInfo.m_RewardUID[i] = uint.Parse(text[index++]);
				pGuideMission.m_MissionInfo.m_RewardValue[i] = int.Parse(text[index++]);
			}
			
			//왼쪽Data
			pGuideMission.m_MissionInfo.m_MissionTitleUID = uint.Parse(text[index++]);
			pGuideMission.m_MissionInfo.m_MissionSubTitleUID = uint.Parse(text[index++]);
			//오른쪽Data
			pGuideMission.m_MissionInfo.m_MissionDescUID = uint.Parse(text[index++]);
			
			pGuideMission.m_bEnableMisssion = false;
			pGuideMission.m_bGuideComplete = false;

			// A repeated UID makes Add throw and stops the load.
			m_MissionList.Add(pGuideMission.m_MissionInfo.m_MissionUID, pGuideMission);
		}
		
		Debug.LogWarning("-Player BMissionGuideTBL Data "+m_MissionList.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
}
