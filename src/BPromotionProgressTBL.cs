/*
 * Stores progress rows, each holding a season, a match, a point threshold and a grade. It answers
 * whether a season and match appear in the table and which grade a point total earns there.
 * Initialize must load the list first, and both queries scan all of it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPromotionProgress
{
    public int nIndex;
    public int nSeason;
    public int nMatch;
    public int nPoint;
    public int nGrade;
}

public class BPromotionProgressTBL : ClassObject
{
    List<BPromotionProgress> hash;

    public BPromotionProgressTBL()
    {
        hash = new List<BPromotionProgress>();
    }

    ~BPromotionProgressTBL()
    {
        hash.Clear();
        hash = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_PROGRESS_TBL;
    }

    public bool Initialize(string tblName)
    {
        return (LoadData(tblName));
    }

    bool LoadData(string tblName)
    {
        TextAsset asset = TBLManager.GetTextAsset(tblName);

        if (asset == null)
        {
            return (false);
        }

        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader sr = new StreamReader(stream, Encoding.UTF8);
        string szData = null;

        while (sr.EndOfStream == false)
        {
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');
            int nLoop = 0;

            BPromotionProgress pData = new BPromotionProgress();
            pData.nIndex = System.Int32.Parse(szSplit[nLoop++]);
            pData.nSeason = System.Int32.Parse(szSplit[nLoop++]);
            pData.nMatch = System.Int32.Parse(szSplit[nLoop++]);
            pData.nPoint = System.Int32.Parse(szSplit[nLoop++]);
            pData.nGrade = System.Int32.Parse(szSplit[nLoop++]);

            hash.Add(pData);
        }

        Debug.LogWarning("-BPromotionScheduleTBL Data " + hash.Count + " Loaded!!");

        sr.Close();
        stream.Close();

        return (true);
    }

    public bool IsEnableState(int nSeason, int nMatch)
    {
        // Returns true as soon as any row has the given season and match, whatever its point or
        // grade.
        foreach (BPromotionProgress stProgress in hash)
        {
            if (stProgress.nSeason == nSeason && stProgress.nMatch == nMatch)
            {
                return true;
            }
        }

        return false;
    }

    // 저장된 명수에 적합한지 파악후 준비
    public int GetMatchGrade(int nSeason, int nMatch, int nPoint)
    {
        // Rows are filtered into a new list, so sorting does not reorder the loaded table.
        List<BPromotionProgress> list = new List<BPromotionProgress>();

        // 시즌과, 매치가 일치하는것만 분리
        foreach (BPromotionProgress info in hash)
        {
            if (nSeason == info.nSeason && nMatch == info.nMatch)
            {
                list.Add(info);
            }
        }

        if (list.Count == 0)
        {
            return -1;
        }

        // nPoint For 돌며, 범위 찾기
        list.Sort(ComparePoint);
        // nPrev starts at 0, so a negative nPoint never matches. With thresholds 10, 20 and 30 for
        // grades 1, 2 and 3, an nPoint of 15 misses [0, 10), falls in [10, 20) and returns grade
        // 2, while 30 or more returns -1.
        int nPrev = 0;
        // Each row's band runs from the previous threshold up to, but not including, its own point;
        // a point at or above the highest threshold returns -1.
        for (int i = 0; i < list.Count; ++i)
        {
            if (nPrev <= nPoint && nPoint < list[i].nPoint)
            {
                return list[i].nGrade;
            }
            nPrev = list[i].nPoint;
        }

        return -1;
    }

    /// <summary>
    /// Orders rows by ascending nPoint for List.Sort. Rows with equal points have no fixed order
    /// between them.
    /// </summary>
    public static int ComparePoint(BPromotionProgress a, BPromotionProgress b)
    {
        return a.nPoint.CompareTo(b.nPoint);
    }
}
