/*
 * Loads skill definitions from a comma-separated text table into a dictionary keyed by skill ID,
 * and serves lookups through FindFromTBL once Initialize has run. Each skill refers to a situation
 * row through nSituationUID, which is the key used by BSkillSituationTBL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BSkill
{
	public int nSkillID;
	public string szSkillName;
	public int nSkillGrade;
	public E_SKILL_TARGET eSkillTarget;
	public uint nSituationUID;
	public string szSkillDesc;
	public string szSkillIcon;
}

public class BSkillTBL : ClassObject
{
	Dictionary<int, BSkill> hash;
	
	public BSkillTBL()
	{
		hash = new Dictionary<int, BSkill>();
	}
	~BSkillTBL()
	{
		hash.Clear();
		hash = null;
	}
	
	public override int GetClassType()
	{
		return (int)TBL_NAME.eTN_SKILL_TBL;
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
			
			// Splitting on every comma means a name or description cannot hold a comma, because an
			// extra field shifts later columns. A line with fewer than seven fields throws.
			string[] splittedLine = line.Split(',');
			int nIndex = 0;
			
			BSkill stData = new BSkill();
			
			stData.nSkillID = int.Parse(splittedLine[nIndex++]);
			stData.szSkillName = splittedLine[nIndex++];
			stData.nSkillGrade = int.Parse(splittedLine[nIndex++]);
			stData.eSkillTarget = (E_SKILL_TARGET)int.Parse(splittedLine[nIndex++]);
			// Uses the same int-then-uint cast as the situation table, so these values line up
			// with its keys.
			stData.nSituationUID = (uint)int.Parse(splittedLine[nIndex++]);
			stData.szSkillDesc = splittedLine[nIndex++];
			stData.szSkillIcon = splittedLine[nIndex++];
			
			// A duplicate skill ID makes Add throw and aborts the load.
			hash.Add(stData.nSkillID, stData);
		}

		Debug.LogWarning( "-BSkillTBL Data Loaded!!");
		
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
	public bool FindFromTBL(int nSkillID, out BSkill pData)
	{
		// An absent ID gives false, with pData left null.
		if(hash.TryGetValue(nSkillID, out pData)) return true;
		else return false;
	}
}

/*
0	 skill_id
1	 skill_name	
2	 skill_grade
3	 skill_active_target
4	 situation_uid	
5	 skill_description	
6	 skill_iconname
*/
