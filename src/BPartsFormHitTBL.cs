/*
 * Uses the same load and lookup pattern as the defence table, but with 34 hit motion values per
 * row, keyed by hit form ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BPartsFormHit 
{
	public uint FormHitID;
	public uint []HitmotionList = new uint[34];
}

public class BPartsFormHitTBL : ClassObject
{
	Dictionary<uint, BPartsFormHit> m_FormHitItemTBL;

	public BPartsFormHitTBL()
	{
		m_FormHitItemTBL = new Dictionary<uint, BPartsFormHit>();
	}
	
	~BPartsFormHitTBL()
	{}
	
	public override int GetClassType() { return 19; }
	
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
			BPartsFormHit pFormInfo = new BPartsFormHit();
			int index = 0;
		
			pFormInfo.FormHitID = uint.Parse(text[index++]);
			// Column 1 is skipped, so hit motion i is column i+2, the 34 values span columns 2 to
			// 35, and a row needs 36 columns.
			index++;
		
			for(int i = 0 ; i < 34; ++i)
			{
				pFormInfo.HitmotionList[i] = uint.Parse(text[index++]);
			}
			
			// A repeated ID makes Add throw, ending the load.
			m_FormHitItemTBL.Add(pFormInfo.FormHitID, pFormInfo);
		}
		
		Debug.LogWarning("-Player m_FormHitItemTBL Data "+m_FormHitItemTBL.Count+" Loaded!!");
		sr.Close();
		stream.Close();
		
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint HitID, out BPartsFormHit pData)
	{
		return m_FormHitItemTBL.TryGetValue(HitID, out pData);
	}
}
