/*
 * Holds the starting stats for a created player, one row per position, body type and hand, and
 * finds the row that matches all three. LoadData groups rows into lists by position, and
 * FindFromTBL picks a list by position and scans it for the hand and body pair. BPromotionBaseStat
 * exposes its shared and role-specific arrays through separate batter and pitcher accessors.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// One parsed row. nStatCommon has six slots, nStatBatter three and nStatPitcher two, matching the
/// column counts read in LoadData.
/// </summary>
public class BPromotionBaseStat
{
    public int nPosition;
    public E_BODY_TYPE eBody;
    public E_PROMOTION_HAND eHand;
    public int[] nStatCommon;
    public int[] nStatBatter;
    public int[] nStatPitcher;

    /// <summary>
    /// Contact and power come from the batter array, while run, throw and defence read common slots
    /// 4, 3 and 2. Any other value returns 0.
    /// </summary>
    public int GetBatterStat(E_PROMOTION_STAT_BATTER eType)
    {
        switch (eType)
        {
            case E_PROMOTION_STAT_BATTER.L_Contact: return nStatBatter[0];
            case E_PROMOTION_STAT_BATTER.R_Contact: return nStatBatter[1];
            case E_PROMOTION_STAT_BATTER.Power: return nStatBatter[2];
            case E_PROMOTION_STAT_BATTER.Run: return nStatCommon[4];
            case E_PROMOTION_STAT_BATTER.Throw: return nStatCommon[3];
            case E_PROMOTION_STAT_BATTER.Defence: return nStatCommon[2];
            default: return 0;
        }
    }
    /// <summary>
    /// Control and speed come from the pitcher array, while stamina, mental and recovery read
    /// common slots 0, 5 and 1, so batters and pitchers share the common array. Any other value
    /// returns 0.
    /// </summary>
    public int GetPitcherStat(E_PROMOTION_STAT_PITCHER eType)
    {
        switch (eType)
        {
            case E_PROMOTION_STAT_PITCHER.Control: return nStatPitcher[0];
            case E_PROMOTION_STAT_PITCHER.Speed: return nStatPitcher[1];
            case E_PROMOTION_STAT_PITCHER.Stamina: return nStatCommon[0];
            case E_PROMOTION_STAT_PITCHER.Mental: return nStatCommon[5];
            case E_PROMOTION_STAT_PITCHER.Recovery: return nStatCommon[1];
            default: return 0;
        }
    }
}

public class BPromotionBaseStatTBL : ClassObject
{
    Dictionary<int, List<BPromotionBaseStat>> hashStat;

    public BPromotionBaseStatTBL()
    {
        hashStat = new Dictionary<int, List<BPromotionBaseStat>>();
    }

    ~BPromotionBaseStatTBL()
    {
        hashStat.Clear();
        hashStat = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_CREATE_STAT_TBL;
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

        // Each line needs fourteen integer columns read in order by the running nLoop index:
        // position, body and hand, then six common, three batter and two pitcher stats.
        while (sr.EndOfStream == false)
        {
            int nLoop = 0;
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');

            BPromotionBaseStat pData = new BPromotionBaseStat();
            pData.nPosition = System.Int32.Parse(szSplit[nLoop++]);
            pData.eBody = (E_BODY_TYPE)System.Int32.Parse(szSplit[nLoop++]);
            pData.eHand = (E_PROMOTION_HAND)System.Int32.Parse(szSplit[nLoop++]);
            pData.nStatCommon = new int[6];
            for (int nIndex = 0; nIndex < 6; ++nIndex)
            {
                pData.nStatCommon[nIndex] = System.Int32.Parse(szSplit[nLoop++]);
            }
            pData.nStatBatter = new int[3];
            for (int nIndex = 0; nIndex < 3; ++nIndex)
            {
                pData.nStatBatter[nIndex] = System.Int32.Parse(szSplit[nLoop++]);
            }
            pData.nStatPitcher = new int[2];
            for (int nIndex = 0; nIndex < 2; ++nIndex)
            {
                pData.nStatPitcher[nIndex] = System.Int32.Parse(szSplit[nLoop++]);
            }

            List<BPromotionBaseStat> list;
            // Rows with the same position append to one list, so several hand and body variants
            // share a key.
            if (!hashStat.TryGetValue(pData.nPosition, out list))
            {
                list = new List<BPromotionBaseStat>();
                hashStat.Add(pData.nPosition, list);
            }

            list.Add(pData);
        }

        // The logged count is the number of distinct positions, not the number of rows.
        Debug.LogWarning("-Player BPromotionBaseStatTBL Data " + hashStat.Count + " Loaded!!");

        sr.Close();
        stream.Close();

        return (true);
    }

    public bool Initialize(string tblName)
    {
        return (LoadData(tblName));
    }

    public bool FindFromTBL(int nPosition, E_PROMOTION_HAND eHand, E_BODY_TYPE eBody, out BPromotionBaseStat pData)
    {
        // nPosition값으로 3개의 ListData를 가져옴. 그중에서 eHand, eBody를 결정
        List<BPromotionBaseStat> list;
        if (hashStat.TryGetValue(nPosition, out list))
        {
            // Returns the first row in file order that has both the given hand and the given body.
            // When the position or the pair is absent, pData is null and the result is false.
            foreach (BPromotionBaseStat Value in list)
            {
                if (Value.eHand == eHand && Value.eBody == eBody)
                {
                    pData = Value;
                    return true;
                }
            }
        }

        pData = null;
        return false;
    }
}
