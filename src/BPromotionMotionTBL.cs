/*
 * Loads motion rows keyed by their first column and returns the batter and hand values for a
 * motion ID, once Initialize has filled the dictionary.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPromotionMotion
{
    public int nPrefabName;
    public int nBatter;
    public int nHand;
}

public class BPromotionMotionTBL : ClassObject
{
    Dictionary<int, BPromotionMotion> hash;

    public BPromotionMotionTBL()
    {
        hash = new Dictionary<int, BPromotionMotion>();
    }

    ~BPromotionMotionTBL()
    {
        hash.Clear();
        hash = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_CREATE_MOTION_TBL;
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

        // Each line needs four columns: the key, a column read into str and not stored, then
        // batter and hand as integers. A line such as 5,x,1,0 stores key 5 with nBatter 1 and
        // nHand 0.
        while (sr.EndOfStream == false)
        {
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');
            int nLoop = 0;
            string str;

            BPromotionMotion pData = new BPromotionMotion();
            pData.nPrefabName = int.Parse(szSplit[nLoop++]);
            str = szSplit[nLoop++];
            pData.nBatter = int.Parse(szSplit[nLoop++]);
            pData.nHand = int.Parse(szSplit[nLoop++]);

            // A repeated key makes Dictionary.Add throw, which ends the load.
            hash.Add(pData.nPrefabName, pData);
        }

        Debug.LogWarning("-Player BPromotionMotionTBL Data " + hash.Count + " Loaded!!");

        sr.Close();
        stream.Close();

        return (true);
    }

    public bool Initialize(string tblName)
    {
        return (LoadData(tblName));
    }

    public bool FindFromTBL(int nMotionID, out BPromotionMotion pData)
    {
        // A missing ID returns false and leaves pData null.
        return hash.TryGetValue(nMotionID, out pData);
    }
}
