/*
 * Loads league goal rows from a comma-separated text asset into a dictionary keyed by UID, and
 * checks each goal against the current season. BLeagueGoalTBL.Initialize must run first so that
 * LoadData fills m_BLeagueGoalList. FindFromTBL reads that dictionary directly.
 * GetLeagueGoalInfoList filters it by season and level, then draws up to four random goals whose
 * UIDs and goal types all differ. CLeagueGoalInfo.IsSuccessGoal switches on m_GoalType and reads
 * team records or rank-manager counts, returning pass or fail with display strings and a progress
 * ratio.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One goal row; m_GoalType decides how IsSuccessGoal reads m_GoalCondition and m_GoalValue.
/// </summary>
public class CLeagueGoalInfo
{
	public uint m_uiUID;																// ĿÇ¥ 
	public byte m_SeasonNumber;															// ½ÃÁð SeasonNumber
	public byte   m_Level;																// ´Ü°è

	public byte    m_Type;																// Å¸ÀÔ
	public E_LEAGUE_GOAL_CONDITION m_GoalType;											// ´Ş¼º Á¶°Ç
	/// <summary>
	/// Read as a rank or count limit (truncated to int in those cases), or compared directly as a
	/// float for average and ERA goals.
	/// </summary>
	public float   m_GoalCondition;														// ´Ş¼º Á¶°Ç

	/// <summary>
	/// Only the batter and pitcher cases use this, as the number of qualifying players required;
	/// the team cases ignore it.
	/// </summary>
	public int   m_GoalValue;															// ´Ş¼º °ª

	public string m_Title = string.Empty;												// ´Ş¼ºÇÔ Á¦¸ñ
	public string m_SubTitle = string.Empty;											// ´Ş¼ºÇÔ ¼³¸í

	/// <summary>
	/// Three reward slots filled in order by LoadData; slot i here pairs with slot i of
	/// m_nRewardValue.
	/// </summary>
	public int[] m_nRewardUID = new int[3];												// º¸»ó UID
	public int[] m_nRewardValue= new int[3];											// º¸»ó °ª
	
	public CLeagueGoalInfo()
	{
	}

	/// <summary>
	/// The outputs are reset first, so a goal type with no case below returns false with empty
	/// strings and a zero ratio. fSuccessRange is not clamped and can exceed 1; for example, a goal
	/// of 10 team steals with 7 recorded gives 0.7.
	/// </summary>
	public bool IsSuccessGoal(RecordDataPlayer myTeamRecord, out float fSuccessRange, out string strTargetValue, out string strNowValue)
	{
		bool bSuccess = false;
		fSuccessRange = 0f;
		strTargetValue = string.Empty;
		strNowValue = string.Empty;

		switch (m_GoalType)
		{
		case E_LEAGUE_GOAL_CONDITION.eLGC_TEAM_RANK:
			{
				// The rank table is sorted before the team rank is read from it.
				GlobalData.GetLevelManager().m_GameRankManager.TeamRankSort();
				int nTeamRank = GlobalData.GetLevelManager().m_GameRankManager.GetMyTeamRank();
				// A lower rank is better: a goal of 3 passes for ranks 1 to 3.
				if (nTeamRank <= (int)m_GoalCondition)
					bSuccess = true;

				strTargetValue = ((int)m_GoalCondition).ToString();
				strNowValue = nTeamRank.ToString();
				// The ratio is inverted so that better ranks give larger values: a goal of 3 at
				// rank 6 gives 0.5, and at rank 2 gives 1.5.
				fSuccessRange = (float)m_GoalCondition/(float)nTeamRank;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_TEAM_AVG:
			{
				if (myTeamRecord.m_Record.GetAVG() >= m_GoalCondition)
					bSuccess = true;

				strTargetValue = string.Format("{0:F3}", m_GoalCondition);
				strNowValue = string.Format("{0:F3}", myTeamRecord.m_Record.GetAVG());

				// For example, a target of 0.300 with a current average of 0.270 gives 0.9.
				fSuccessRange = (float)myTeamRecord.m_Record.GetAVG()/(float)m_GoalCondition;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_TEAM_ERA:
			{
				// ERA passes at or below the target, but only while record slot 19 is positive, so
				// a record with nothing in that slot cannot pass.
				if (myTeamRecord.m_Record.GetERA() <= m_GoalCondition && myTeamRecord.m_Record.m_Record[19]>0)
					bSuccess = true;

				strTargetValue = string.Format("{0:F2}", m_GoalCondition);
				strNowValue = string.Format("{0:F2}", myTeamRecord.m_Record.GetERA());
				
				if (!bSuccess)
				{
					// With slot 19 at zero or below, the ratio is forced to 0 instead of being
					// divided by the ERA.
					if (myTeamRecord.m_Record.m_Record[19]<=0)
					{
						fSuccessRange = 0;
					}
					else
					{
						fSuccessRange = (float)m_GoalCondition/(float)myTeamRecord.m_Record.GetERA();
					}
				}
				else
				{
					// Inverted like the rank case: a target of 3.00 against an ERA of 2.50 gives
					// 1.2.
					fSuccessRange = (float)m_GoalCondition/(float)myTeamRecord.m_Record.GetERA();
				}

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_TEAM_STEAL:
			{
				// The count is compared with the goal truncated to int, while the ratio divides by
				// the untruncated float.
				if (myTeamRecord.m_Record.m_Record[12] >= (int)m_GoalCondition)
					bSuccess = true;

				strTargetValue = string.Format("{0}", ((int)(m_GoalCondition)));
				strNowValue = string.Format("{0}", myTeamRecord.m_Record.m_Record[12]);

				fSuccessRange = (float)myTeamRecord.m_Record.m_Record[12]/(float)m_GoalCondition;
				
				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_TEAM_HOMERUN:
			{
				if (myTeamRecord.m_Record.m_Record[6] >= (int)m_GoalCondition)
					bSuccess = true;

				strTargetValue = string.Format("{0}", ((int)(m_GoalCondition)));
				strNowValue = string.Format("{0}", myTeamRecord.m_Record.m_Record[6]);

				fSuccessRange = (float)myTeamRecord.m_Record.m_Record[6]/(float)m_GoalCondition;
				
				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_BATTER_AVG:
			{
				// The player goals share one pattern: the rank manager returns a count worked out
				// against m_GoalCondition, and at least m_GoalValue is needed. For example,
				// needing 3 with 2 found gives 0.667.
				int nRank = GlobalData.GetLevelManager().m_GameRankManager.AVGRankInMyPlayerCount(m_GoalCondition);
				if (nRank >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nRank);

				fSuccessRange = (float)nRank/(float)m_GoalValue;
				
				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_BATTER_RBI:
			{
				// The record kind passed in picks which batter stat is counted against the
				// threshold.
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyBatterRecordCount(PLAYERCARD_RECORD.RBI, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;
				
				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_BATTER_HITS:
			{
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyBatterRecordCount(PLAYERCARD_RECORD.HIT1, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;
				
				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_BATTER_HOMERUN:
			{
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyBatterRecordCount(PLAYERCARD_RECORD.HOMERUN, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_BATTER_STEAL:
			{
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyBatterRecordCount(PLAYERCARD_RECORD.STEAL_SUCCESS, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_PITCHER_ERA:
			{
				// Same pattern as the batter goals, counting pitchers against the ERA threshold.
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.ERARankInMyPlayerCount(m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_PITCHER_WIN:
			{
				// The record kind picks which pitcher stat is counted against the truncated
				// threshold.
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyPitcherRecordCount(PLAYERCARD_RECORD.WIN, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_PITCHER_SAVE:
			{
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyPitcherRecordCount(PLAYERCARD_RECORD.SAVE, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_PITCHER_HOLD:
			{
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyPitcherRecordCount(PLAYERCARD_RECORD.HOLD, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;

				break;
			}
		case E_LEAGUE_GOAL_CONDITION.eLGC_PITCHER_SO:
			{
				int nCount = GlobalData.GetLevelManager().m_GameRankManager.InMyPitcherRecordCount(PLAYERCARD_RECORD.P_STRIKEOUTS, (int)m_GoalCondition);
				if (nCount >= m_GoalValue)
					bSuccess = true;

				strTargetValue = string.Format("{0}", m_GoalValue);
				strNowValue = string.Format("{0}", nCount);

				fSuccessRange = (float)nCount/(float)m_GoalValue;

				break;
			}
		}

		return bSuccess;
	}
}

/// <summary>
/// Holds every goal row keyed by UID; all lookups read m_BLeagueGoalList after Initialize has
/// filled it.
/// </summary>
public class BLeagueGoalTBL : ClassObject
{
	public BLeagueGoalTBL()
	{
		m_BLeagueGoalList = new Dictionary<uint, CLeagueGoalInfo>();
	}

	~BLeagueGoalTBL()
	{
	}
		
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	public override int GetClassType()
	{
		return 23;
	}
	
	/// <summary>
	/// Returns false with pData null when the UID is absent.
	/// </summary>
	public bool FindFromTBL(uint targetUID, out CLeagueGoalInfo pData)
	{
		if (m_BLeagueGoalList.TryGetValue(targetUID, out pData))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Matching rows are gathered first; if none match the season and level, the list comes back
	/// empty instead of null.
	/// </summary>
	public void GetLeagueGoalInfoList(byte btSeasonNumber, byte btLevel, out List<CLeagueGoalInfo> list)
	{
		list = new List<CLeagueGoalInfo>();
		
		List<CLeagueGoalInfo> Bank0List = new List<CLeagueGoalInfo>();
		foreach(KeyValuePair<uint, CLeagueGoalInfo> dic in m_BLeagueGoalList)
		{
			if (btSeasonNumber != dic.Value.m_SeasonNumber) continue;
			if (btLevel != dic.Value.m_Level) continue;
			
			Bank0List.Add(dic.Value);
		}

		if (Bank0List.Count == 0)
			return;

		// index caps the draws at 100, so the loop ends even when fewer than four distinct goal
		// types match; with only two types, the list ends with two entries.
		int index = 0;
		while (list.Count < 4)
		{
			// Unity's int Range excludes the upper bound, so any valid index can be picked.
			int listCount = UnityEngine.Random.Range(0, Bank0List.Count);

			CLeagueGoalInfo add = Bank0List[listCount];
			
			// A draw is kept only if neither its UID nor its goal type has already been chosen; a
			// repeat just uses up one of the 100 attempts.
			if (FindCheckList(list, add) == true)
			{
				list.Add(add);
			}
			
			index++;
			if(index >= 100)
				break;
		}
	}
	
	/// <summary>
	/// Returns true when add may be appended, meaning no entry shares its UID or its m_GoalType.
	/// </summary>
	private bool FindCheckList(List<CLeagueGoalInfo> list, CLeagueGoalInfo add)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			if (list[i].m_uiUID == add.m_uiUID)
				return false;
			else if (list[i].m_GoalType == add.m_GoalType)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns false only when the asset is missing. A short line, a bad number or a repeated UID
	/// throws instead, from the parse calls or Dictionary.Add.
	/// </summary>
	private bool LoadData(string tblName)
	{
		TextAsset binAsset = TBLManager.GetTextAsset(tblName); 
		
		if (null == binAsset)
		{
			return false;
		}
		
		MemoryStream stream = new MemoryStream(binAsset.bytes);  
		StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
		
		string line = null;
		while(false == reader.EndOfStream)
		{
			line = reader.ReadLine();

			// Splits on a single comma, so a title or subtitle containing a comma shifts every
			// later column.
			string[] values = line.Split(","[0]);            
			
			CLeagueGoalInfo data = new CLeagueGoalInfo();
			int index = 0;
			
			data.m_uiUID = uint.Parse(values[index++]);
			data.m_SeasonNumber = byte.Parse(values[index++]);
			data.m_Level = byte.Parse(values[index++]);
			data.m_Title = values[index++];
			data.m_SubTitle = values[index++];
			data.m_Type = byte.Parse(values[index++]);
			// Parsed as a byte and then cast, so a value outside 0 to 255 fails to parse.
			data.m_GoalType = (E_LEAGUE_GOAL_CONDITION)byte.Parse(values[index++]);
			// The invariant culture makes a decimal point parse the same whatever the device
			// locale.
			data.m_GoalCondition = float.Parse(values[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.m_GoalValue = int.Parse(values[index++]);

			data.m_nRewardUID [0] = int.Parse(values[index++]);
			data.m_nRewardValue[0] = int.Parse(values[index++]);
			data.m_nRewardUID [1] = int.Parse(values[index++]);
			data.m_nRewardValue[1] = int.Parse(values[index++]);
			data.m_nRewardUID [2] = int.Parse(values[index++]);
			data.m_nRewardValue[2] = int.Parse(values[index++]);

			m_BLeagueGoalList.Add(data.m_uiUID, data);
		}

		Debug.LogWarning("-Player m_BLeagueGoalTBL Data " + m_BLeagueGoalList.Count + " Loaded!!");
		reader.Close();
		stream.Close();
		
		return true;
	}
	
	private	Dictionary<uint, CLeagueGoalInfo> m_BLeagueGoalList;
}
