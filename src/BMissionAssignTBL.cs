/*
 * Reads mission assignment rows, each a UID with five condition slots of type, function and value,
 * into a dictionary keyed by UID. Initialize fills it through LoadData once; FindFromTBL then
 * answers lookups by assignment UID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CMissionAssignInfo
{
	public uint m_uiAssignUID;
	/// <summary>
	/// Slot i of the three arrays together holds one condition, filled from the row's condition
	/// group i.
	/// </summary>
	public ushort[] m_sConditionType = new ushort[5];
	public ushort[] m_sConditionFunc = new ushort[5];
	public ushort[] m_sConditionValue = new ushort[5];
}

public class BMissionAssignTBL : ClassObject
{
	Dictionary<uint, CMissionAssignInfo> m_MissionAssignList;

	public BMissionAssignTBL()
	{
		m_MissionAssignList = new Dictionary<uint, CMissionAssignInfo>();
	}

	public override int GetClassType() { return 57; }

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint uiAssignUID, out CMissionAssignInfo pAssignInfo)
	{
		return m_MissionAssignList.TryGetValue(uiAssignUID, out pAssignInfo);
	}

	bool LoadData(string tblName)
	{
		TextAsset binFile = TBLManager.GetTextAsset(tblName);
		if (null == binFile)
		{
			return false;
		}

		MemoryStream stream = new MemoryStream(binFile.bytes);
		StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
		string lineText = null;
		while (sr.EndOfStream == false)
		{
			lineText = sr.ReadLine();
			string[] text = lineText.Split(',');
			CMissionAssignInfo pMissionAssign = new CMissionAssignInfo();
			int index = 0;

			// Column 0 is skipped and column 1 is the UID. Then come five groups of five columns:
			// group i skips column 2+5i, reads type at 3+5i, skips 4+5i, and reads function at
			// 5+5i and value at 6+5i. Group 0 thus reads columns 3, 5 and 6, and a row needs 27
			// columns.
			index++;
			pMissionAssign.m_uiAssignUID = uint.Parse(text[index++]);
			for(int i = 0; i < 5; ++i)
			{
				index++;
				pMissionAssign.m_sConditionType[i] = ushort.Parse(text[index++]);
				index++;
				pMissionAssign.m_sConditionFunc[i] = ushort.Parse(text[index++]);
				pMissionAssign.m_sConditionValue[i] = ushort.Parse(text[index++]);
			}

			// A repeated UID makes Add throw, which aborts the load.
			m_MissionAssignList.Add(pMissionAssign.m_uiAssignUID, pMissionAssign);
		}

		Debug.LogWarning("-Player BMissionAssignTBL Data " + m_MissionAssignList.Count + " Loaded!!");
		sr.Close();
		stream.Close();

		return true;
	}
}
