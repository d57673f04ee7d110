/*
 * Loads battle grade rows through TBLManager into a dictionary keyed by grade index, and maps a
 * player's total points and ranking to a grade. GetBattleGradeData fetches a row by index and
 * GetBattleGradeTBLSize reports the row count. CalcBattleGrade scans every row for the first whose
 * point range, and rank range when one is set, contains the input.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

//-------------------------------------------------------------------------------------------------
public class BBattleGradeTBL : ClassObject
{
    /// <summary>
    /// Keyed by nIndex; duplicate indices make loading throw.
    /// </summary>
    private Dictionary<Int32, BBattleGradeData> m_BattleGradeList;

    //-------------------------------------------------------------------------------------------------
    public BBattleGradeTBL()
    {
        m_BattleGradeList = new Dictionary<Int32, BBattleGradeData>();
    }

    //-------------------------------------------------------------------------------------------------
    ~BBattleGradeTBL()
    {
    }

    //-------------------------------------------------------------------------------------------------
    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_BATTLE_GRADE_TBL;
    }

    //-------------------------------------------------------------------------------------------------
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    //-------------------------------------------------------------------------------------------------
    bool LoadData(string tblName)
    {
        TextAsset ta = TBLManager.GetTextAsset(tblName);
        if (null == ta)
        {
            // Nothing is logged for a missing asset; false goes back to Initialize's caller.
            return false;
        }
        MemoryStream ms = new MemoryStream(ta.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
        string stfLine = null;

        while (!sr.EndOfStream)
        {
            stfLine = sr.ReadLine();
            // Eleven columns, in the order of the fields assigned below. The name column stays
            // text and every other column must parse as an integer.
            string[] strList = stfLine.Split(","[0]);

            int i = 0;
            BBattleGradeData info = new BBattleGradeData();
            info.nIndex = int.Parse(strList[i++]);
            info.szName = strList[i++];
            info.nPointMin = int.Parse(strList[i++]);
            info.nPointMax = int.Parse(strList[i++]);
            info.nRankCondition1 = int.Parse(strList[i++]);
            info.nRankCondition2 = int.Parse(strList[i++]);
            info.nMatchingGroup = int.Parse(strList[i++]);
            info.nRewardItem1 = int.Parse(strList[i++]);
            info.nRewardItemCount1 = int.Parse(strList[i++]);
            info.nRewardItem2 = int.Parse(strList[i++]);
            info.nRewardItemCount2 = int.Parse(strList[i++]);

            m_BattleGradeList.Add(info.nIndex, info);
        }

        Debug.LogWarning("- BBattleGradeTBL Data " + m_BattleGradeList.Count + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    //-------------------------------------------------------------------------------------------------
    public Int32 GetBattleGradeTBLSize()
    {
        if(m_BattleGradeList != null)
            return m_BattleGradeList.Count;
        // The constructor always creates the dictionary, so an empty or unloaded table reports 0
        // here.
        return -1;
    }

    //-------------------------------------------------------------------------------------------------
    public BBattleGradeData GetBattleGradeData(Int32 nIndex)
    {
        BBattleGradeData info = null;

        if (m_BattleGradeList.TryGetValue(nIndex, out info))
        {
            return info;
        }

        // null means no grade has this index.
        return null;
    }

    //-------------------------------------------------------------------------------------------------
    public BBattleGradeData CalcBattleGrade(Int32 nTotalPoint, Int32 nRanking)
    {
        // Returns the first match in the dictionary's enumeration order, so overlapping ranges are
        // resolved by that order.
        foreach (KeyValuePair<Int32, BBattleGradeData> it in m_BattleGradeList)
        {
            // Both bounds are inclusive: with min 100 and max 199, totals of 100 and 199 both
            // match.
            if (it.Value.nPointMin <= nTotalPoint && it.Value.nPointMax >= nTotalPoint)
            {
                // If either rank condition is above zero, the ranking must also lie in
                // [nRankCondition1, nRankCondition2]. With conditions 1 and 10, a ranking of 11
                // skips the row and the scan goes on. When both conditions are zero or below, the
                // points alone decide.
                if (it.Value.nRankCondition1 > 0 || it.Value.nRankCondition2 > 0)
                {
                    if (it.Value.nRankCondition1 <= nRanking && it.Value.nRankCondition2 >= nRanking)
                    {
                        return it.Value;
                    }
                }
                else
                {
                    return it.Value;
                }
            }
        }

        // null when no row matches, for example when the total is outside every range.
        return null;
    }
}
