/*
 * Loads pitch form rows, each an ID plus 29 motion values, into a dictionary keyed by ID.
 * FindFromTBL returns the stored row once Initialize has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BPartsFormPitch 
{
	public uint FormPitchID;
	public uint []PitchmotionList = new uint[29];
}

public class BPartsFormPitchTBL : ClassObject
{
	Dictionary<uint, BPartsFormPitch> m_FormPitchItemTBL;

	public BPartsFormPitchTBL()
	{
		m_FormPitchItemTBL = new Dictionary<uint, BPartsFormPitch>();
	}
	
	~BPartsFormPitchTBL()
	{}
	
	public override int GetClassType() { return 20; }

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
			BPartsFormPitch pFormInfo = new BPartsFormPitch();
			int index = 0;
		
			pFormInfo.FormPitchID = uint.Parse(text[index++]);
			// Column 1 is skipped, so motion i is read from column i+2, the values span columns 2
			// to 30, and a row needs 31 columns.
			index++;
		
			for(int i = 0 ; i < 29; ++i)
			{
				pFormInfo.PitchmotionList[i] = uint.Parse(text[index++]);
			}
			
			// A repeated ID makes Add throw and stops loading.
			m_FormPitchItemTBL.Add(pFormInfo.FormPitchID, pFormInfo);
		}
		
		Debug.LogWarning("-Player m_FormPitchItemTBL Data "+m_FormPitchItemTBL.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint PitchID, out BPartsFormPitch pData)
	{
		return m_FormPitchItemTBL.TryGetValue(PitchID, out pData);
	}
}
