/*
 * Maps a race type to the left-hand, right-hand and limb item UIDs read from a comma-separated
 * table. A row is looked up by race type after Initialize has loaded it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPromotionCreateRace
{
    public int nRaceType;
    public uint nHandLeftUID;
    public uint nHandRightUID;
    public uint nLimb;
}

public class BPromotionCreateRaceTBL : ClassObject
{
    Dictionary<int, BPromotionCreateRace> hash;

    public BPromotionCreateRaceTBL()
    {
        hash = new Dictionary<int, BPromotionCreateRace>();
    }

    ~BPromotionCreateRaceTBL()
    {
        hash.Clear();
        hash = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL;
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

        // Each line needs eight columns. The values sit in columns 0, 2, 4 and 6, and the column
        // after each one is read into str and not stored. For example, 7,a,11,b,12,c,13,d gives
        // race 7 with left 11, right 12 and limb 13.
        while (sr.EndOfStream == false)
        {
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');
            int nLoop = 0;
            string str;

            BPromotionCreateRace pData = new BPromotionCreateRace();
            pData.nRaceType = int.Parse(szSplit[nLoop++]);
            str = szSplit[nLoop++];
            // The UIDs are parsed as unsigned, so a negative number in these columns throws.
            pData.nHandLeftUID = uint.Parse(szSplit[nLoop++]);
            str = szSplit[nLoop++];
            pData.nHandRightUID = uint.Parse(szSplit[nLoop++]);
            str = szSplit[nLoop++];
            pData.nLimb = uint.Parse(szSplit[nLoop++]);
            str = szSplit[nLoop++];

            // A repeated race type makes Dictionary.Add throw, which stops the load.
            hash.Add(pData.nRaceType, pData);
        }

        Debug.LogWarning("-Player BPromotionCreateRaceTBL Data " + hash.Count + " Loaded!!");

        sr.Close();
        stream.Close();

        return (true);
    }

    public bool Initialize(string tblName)
    {
        return (LoadData(tblName));
    }

    public bool FindFromTBL(int nType, out BPromotionCreateRace pData)
    {
        return hash.TryGetValue(nType, out pData);
    }
}
