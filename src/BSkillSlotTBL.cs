/*
 * Defines a skill slot table registered under eTN_SKILL_SKILLSLOT_TBL, with the same
 * Initialize-then-FindFromTBL shape as the other skill tables; it reads a text asset line by line
 * from the table manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BSkillSlot
{
}

public class BSkillSlotTBL : ClassObject
{
	Dictionary<int, BSkillSlot> hash;
	
	public BSkillSlotTBL()
	{
		hash = new Dictionary<int, BSkillSlot>();
	}
	~BSkillSlotTBL()
	{
		hash.Clear();
		hash = null;
	}

	public override int GetClassType()
	{
		return (int)TBL_NAME.eTN_SKILL_SKILLSLOT_TBL;
	}	

	//------------------------------------------------------------------------------
	private bool LoadData(string tblName)
	{
		TextAsset asset = TBLManager.GetTextAsset(tblName);
		if(null == asset)
		{
			return false;
		}
		
		System.IO.MemoryStream ms = new System.IO.MemoryStream(asset.bytes);
		System.IO.StreamReader sr = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);
		
		string line = null;
		
		while(!sr.EndOfStream)
		{
			line = sr.ReadLine();
			
			string[] splittedLine = line.Split(',');
			int nIndex = 0;

			BSkillSlot stData = new BSkillSlot();
		}

		// Logged only after the read loop ends; LoadData returns false solely when the text asset
		// is missing.
		Debug.LogWarning( "-BSkillSlotTBL Data Loaded!!");
		
		sr.Close();
		ms.Close();
		
		return true;
	}
	
	//------------------------------------------------------------------------------
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	//------------------------------------------------------------------------------
	public bool FindFromTBL(int nType, out BSkillSlot pData)
	{
		// Every type gives false with a null result.
		pData = null;

		return false;
	}
}
