/*
 * Loads skill situation rows from a comma-separated text table into a dictionary keyed by
 * situation UID, and turns a row's stat change into display text. Initialize must run before
 * FindFromTBL, because LoadData is what fills the dictionary. GetStatName picks a stat label
 * through GetStatType. When the stat is the position entry, it uses GetPositionText and the shared
 * player position table instead. It then formats the value with a sign and an optional percent
 * mark.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BSkillSituation
{
	public uint nSituationUID;				// 상황 UID
	public E_SKILL_SITUATION eSituationType;			// 상황 타입
	public E_SKILL_SITUATION_POS eSituationPosType;
	public E_SKILL_SITUATION_DETAIL eSituationDetailType;	// 상황 상세 타입
	public int nSituationValue;				// 상황 조정치
	/// <summary>
	/// Indexes the stat name arrays in GetStatType, where 0 means no increase; GetStatName treats 7
	/// for batters and 6 for pitchers as the position entry.
	/// </summary>
	public int nSituationUpStatType;				// 상승 타입
	public int nSituationUpStatTargetPosition;				// 포지션 타입 상승의 경우 해당 포지션
	public int nSituationUpStatValue;				// 상승 값
	public bool bSituationUpStatValueType;			// 상승 값 종류 (true면 실제 수치, false면 %)
	public int nSituationDownStatType;			// 하락 타입
	public int nSituationDownStatTargetPosition;			// 포지션 타입 하락의 경우 해당 포지션
	public int nSituationDownStatValue;			// 하락 값
	public bool bSituationDownStatValueType;	// 하락 값 종류 (true면 실제 수치, false면 %)
}

/// <summary>
/// Table object registered under eTN_SKILL_SITUATION_TBL, holding one BSkillSituation per UID.
/// </summary>
public class BSkillSituationTBL : ClassObject
{
	Dictionary<uint, BSkillSituation> hash;
	
	public BSkillSituationTBL()
	{
		hash = new Dictionary<uint, BSkillSituation>();
	}
	~BSkillSituationTBL()
	{
		hash.Clear();
		hash = null;
	}

	public override int GetClassType()
	{
		return (int)TBL_NAME.eTN_SKILL_SITUATION_TBL;
	}
	
	//------------------------------------------------------------------------------
	private bool LoadData(string tblName)
	{
		// A missing text asset returns false before the dictionary is touched, and this is the
		// only false result of the load.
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
			
			// Each line needs at least 13 comma fields in the column order listed below the class;
			// a blank line or a non-numeric field makes int.Parse throw and stops the load.
			string[] splittedLine = line.Split(',');
			int nIndex = 0;
			
			BSkillSituation stData = new BSkillSituation();
			
			// The UID is parsed as int and then cast, so a negative value wraps; for example, -1
			// becomes 4294967295.
			stData.nSituationUID =  (uint)int.Parse(splittedLine[nIndex++]);
			stData.eSituationType = (E_SKILL_SITUATION)int.Parse(splittedLine[nIndex++]);
			stData.eSituationPosType = (E_SKILL_SITUATION_POS)int.Parse(splittedLine[nIndex++]);
			stData.eSituationDetailType = (E_SKILL_SITUATION_DETAIL)int.Parse(splittedLine[nIndex++]);
			stData.nSituationValue = int.Parse(splittedLine[nIndex++]);
			stData.nSituationUpStatType = int.Parse(splittedLine[nIndex++]);
			stData.nSituationUpStatTargetPosition = int.Parse(splittedLine[nIndex++]);
			stData.nSituationUpStatValue = int.Parse(splittedLine[nIndex++]);
			// Only the value 1 yields true (a real amount); 0, 2 or any other number reads as
			// false (a percentage).
			stData.bSituationUpStatValueType = int.Parse(splittedLine[nIndex++]) == 1 ? true : false;
			stData.nSituationDownStatType = int.Parse(splittedLine[nIndex++]);
			stData.nSituationDownStatTargetPosition = int.Parse(splittedLine[nIndex++]);
			stData.nSituationDownStatValue = int.Parse(splittedLine[nIndex++]);
			stData.bSituationDownStatValueType = int.Parse(splittedLine[nIndex++]) == 1 ? true : false;
			
			// Dictionary.Add throws on a repeated UID, so a duplicate row aborts loading.
			hash.Add(stData.nSituationUID, stData);
		}
		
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
	public bool FindFromTBL(uint nSituationUID, out BSkillSituation pData)
	{
		if(hash.TryGetValue(nSituationUID, out pData)) return true;
		else return false;
	}

	public static bool GetStatName(BSkillSituation stData, bool bBatter, out string szText, out string szValue)
	{
		szText = string.Empty;
		szValue = string.Empty;

		// Both halves test the same field, so this branch runs whenever an up stat type is set,
		// for batters and pitchers alike; an up change is shown in place of any down change.
		if((bBatter && stData.nSituationUpStatType != 0) || (!bBatter && stData.nSituationUpStatType != 0))
		{
			// Index 7 of the batter names and 6 of the pitcher names is the position entry, which
			// shows the target position name instead. Example: a batter-type row with up type 3,
			// value 10 and value type false gives "파워" and "+10%".
			if((bBatter && stData.nSituationUpStatType != 7) || (!bBatter && stData.nSituationUpStatType != 6))
			{
				szText = GetStatType(stData.eSituationPosType, stData.nSituationUpStatType);
				szValue = "+" + stData.nSituationUpStatValue.ToString();
			}
			else
			{
				szText = GetPositionText(stData.nSituationUpStatTargetPosition);
				szValue = "+" + stData.nSituationUpStatValue.ToString();
			}
			
			if(!stData.bSituationUpStatValueType)
			{
				szValue = szValue + "%";
			}
			return true;
		}
		else if(stData.nSituationDownStatType != 0 && stData.nSituationDownStatType != 0)
		{
			if((bBatter && stData.nSituationDownStatType != 7) || (!bBatter && stData.nSituationDownStatType != 6))
			{
				szText = GetStatType(stData.eSituationPosType, stData.nSituationDownStatType);
				szValue = "+" + stData.nSituationDownStatValue.ToString();
			}
			else
			{
				szText = GetPositionText(stData.nSituationDownStatTargetPosition);
				szValue = "+" + stData.nSituationDownStatValue.ToString();
			}
	
			if(!stData.bSituationDownStatValueType)
			{
				szValue = szValue + "%";
			}
		}
		
		return false;
	}
	
	public static string GetPositionText(int nPosition)
	{
		// Looks up the shared position table by ID; the position is narrowed to byte, so values
		// above 255 wrap, and an unknown position yields an empty string.
		BPlayerPositionIdTBL table = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_POSITION_ID_TBL) as BPlayerPositionIdTBL;
		BPlayerPositionId stTblData;
		if(table.FindFromTBL((byte)nPosition, out stTblData))
		{
			return stTblData.m_KorPosition;
		}
		return string.Empty;
	}
	
	public static string GetStatType(E_SKILL_SITUATION_POS ePosType, int nIndex)
	{
		string[] arBatterSkillStatNameText = {"없음", "L 컨택", "R 컨택", "파워", "주루", "수비", "송구", "포지션", "체력", "컨디션" };
		string[] arPitcherSkillStatNameText = {"없음", "제구", "구속", "회복", "정신", "구위", "포지션", "체력", "컨디션"};
		
		// The name array is chosen by the row's position type, not by bBatter. An index outside
		// 0-8 for pitchers or 0-9 for batters throws IndexOutOfRangeException. Any other position
		// type returns an empty string.
		switch(ePosType)
		{
			case E_SKILL_SITUATION_POS.eSSP_PITCHER:
				return arPitcherSkillStatNameText[(int)nIndex];
			case E_SKILL_SITUATION_POS.eSSP_BATTER:
				return arBatterSkillStatNameText[(int)nIndex];
		}
		
		return string.Empty;
	}
}


/*
0	 skillsituation_uid
1	 skillsituation_type
2	 skillsituation_postype
3	 skillsituation_detailtype
4	 skillsituation_value
5	 skillsituation_up_stat_type
6	 skillsituation_up_stat_target_position
7	 skillsituation_up_stat_value
8	 skillsituation_up_stat_value_type
9	 skillsituation_down_stat_type
10	 skillsituation_down_stat_target_position
11	 skillsituation_down_stat_value
12	 skillsituation_down_stat_value_tyoe
*/
