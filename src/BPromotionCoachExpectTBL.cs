/*
 * Loads coach-expectation rows into a list and returns the rate for a role and match number, or -1
 * when no row fits. Initialize must load the table first, because IsCoachExpectProcess only scans
 * the list.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPromotionCoachExpect
{
    public int nPos;
    public int nMatch;
    public int nRate;
}

public class BPromotionCoachExpectTBL : ClassObject
{
    List<BPromotionCoachExpect> list = new List<BPromotionCoachExpect>();

    public BPromotionCoachExpectTBL()
    {
    }

    ~BPromotionCoachExpectTBL()
    {
        list.Clear();
        list = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_COACH_EXPECT_TBL;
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
            BPromotionCoachExpect pData = new BPromotionCoachExpect();
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');
            int nLoop = 0;
            // The first column is skipped, so each line needs four columns, with position, match
            // and rate in columns 1 to 3.
            nLoop++;
            pData.nPos = System.Int32.Parse(szSplit[nLoop++]);
            pData.nMatch = int.Parse(szSplit[nLoop++]);
            pData.nRate = int.Parse(szSplit[nLoop++]);

            list.Add(pData);
        }

        Debug.LogWarning("-Player BPromotionCoachExpectTBL Data " + list.Count + " Loaded!!");
        sr.Close();
        stream.Close();

        return (true);
    }

    public int IsCoachExpectProcess(bool bBatter, int nMatch)
    {
        // A batter looks up position 1 and anyone else looks up position 2. The first row in file
        // order with that position and match gives the rate, so a duplicate row later in the file
        // is never reached.
        int nPos = bBatter ? 1 : 2;
        foreach (BPromotionCoachExpect pData in list)
        {
            if (pData.nPos == nPos && pData.nMatch == nMatch)
                return pData.nRate;
        }
        return -1;
    }
}
