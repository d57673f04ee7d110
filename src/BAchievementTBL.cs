/*
 * Reads achievement rows from a comma-separated text asset in the "AssetBundle_TBL" bundle into a
 * dictionary keyed by mission UID, which FindFromTBL then queries. Initialize triggers the single
 * load. Each row yields a UID and three ID strings, taken from every other column after the first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

//-------------------------------------------------------------------------------------------------
public class BAchievementTBL : ClassObject
{
    /// <summary>
    /// Holds one entry per UID; a repeated UID in the file makes Add throw and aborts the load.
    /// </summary>
    private Dictionary<System.Int32, BAchievement>    m_dicAchievementList;

    //-------------------------------------------------------------------------------------------------
    public BAchievementTBL()
    {
        m_dicAchievementList = new Dictionary<System.Int32, BAchievement>();
    }

    //-------------------------------------------------------------------------------------------------
    ~BAchievementTBL()
    {
        m_dicAchievementList = null;
    }

    //-------------------------------------------------------------------------------------------------
    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_ACHIEVEMENT_TBL;
    }

    //-------------------------------------------------------------------------------------------------
    public bool Initialize(string tblName)
    {
        return LoadAchievement(tblName);
    }

    //-------------------------------------------------------------------------------------------------
    public bool FindFromTBL(Int32 nMissionUID, out BAchievement pData)
    {
        // On a miss, TryGetValue sets pData to null and false is returned.
        return m_dicAchievementList.TryGetValue(nMissionUID, out pData);
    }

    //-------------------------------------------------------------------------------------------------
    private bool LoadAchievement(string tblName)
    {
        TextAsset ta = (TextAsset)AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        if (ta == null)
        {
            Debug.LogError("ERROR : BEmblemTBL() Not exists assetBundle file : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(ta.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
        string stfLine = null;

        while (!sr.EndOfStream)
        {
            stfLine = sr.ReadLine();
            // Columns 1, 3 and 5 hold the IDs, and columns 2, 4 and 6 are skipped. So the row
            // "7,a,x,b,y,c,z" stores UID 7 with IDs a, b, c. A row with fewer than six fields
            // throws IndexOutOfRangeException.
            string[] strList = stfLine.Split(","[0]);
            BAchievement data = new BAchievement();
            int i = 0;
            data.m_nUID = System.Convert.ToInt32(strList[i++]);
            data.m_AchievemenID[0] = strList[i++];
            i++;
            data.m_AchievemenID[1] = strList[i++];
            i++;
            data.m_AchievemenID[2] = strList[i++];
            i++;
            

            m_dicAchievementList.Add(data.m_nUID, data);
        }

        // Reached only when every row parsed; the reader and stream are closed only on this path.
        Debug.LogWarning("-LoadAchievement " + tblName + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

}
