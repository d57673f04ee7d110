/*
 * Loads defence form rows, each an ID followed by 138 motion values, into a dictionary keyed by
 * ID. After Initialize has run, FindFromTBL returns the stored row for an ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BPartsFormDefence 
{
	public uint FormDefenceID;
	public uint []DefencemotionList = new uint[138];
}

public class BPartsFormDefenceTBL : ClassObject
{
	Dictionary<uint, BPartsFormDefence> m_FormDefenceItemTBL;

	public BPartsFormDefenceTBL()
	{
		m_FormDefenceItemTBL = new Dictionary<uint, BPartsFormDefence>();
	}
	
	~BPartsFormDefenceTBL()
	{}
	
	public override int GetClassType() { return 21; }
	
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
			BPartsFormDefence pFormInfo = new BPartsFormDefence();
			int index = 0;
		
			pFormInfo.FormDefenceID = uint.Parse(text[index++]);
			// Column 1 is skipped, so motion i comes from column i+2, the 138 values fill columns
			// 2 to 139, and a row needs 140 columns.
			index++;
		
			for(int i = 0 ; i < 138; ++i)
			{
				pFormInfo.DefencemotionList[i] = uint.Parse(text[index++]);
			}
			
			// A repeated ID makes Add throw and ends the load.
			m_FormDefenceItemTBL.Add(pFormInfo.FormDefenceID, pFormInfo);
		}
		
		Debug.LogWarning("-Player m_FormDefenceItemTBL Data "+m_FormDefenceItemTBL.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint DefenceID, out BPartsFormDefence pData)
	{
		return m_FormDefenceItemTBL.TryGetValue(DefenceID, out pData);
	}
}
