/*
 * Loads batting zones from a comma-separated text asset into a dictionary keyed by zone index,
 * then looks a zone up by index or by a landing angle. Initialize must run first, since
 * FindFromTBL and FindLandPointInZone only read the dictionary that LoadData fills.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BBattingZoneTBL : ClassObject
{
    Dictionary<System.Int32, BBattingZone> hash;

    public BBattingZoneTBL()
    {
        hash = new Dictionary<System.Int32, BBattingZone>();
    }

    ~BBattingZoneTBL()
    {
        hash.Clear();
        hash = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_HIT_BATTINGZONE_TBL;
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

        // Each line needs six columns: index, name, min angle, max angle, bonus and homerun bonus.
        // A repeated index makes Add throw and stops the load.
        while (sr.EndOfStream == false)
        {
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');
            int nLoop = 0;

            BBattingZone pData = new BBattingZone();
            pData.nIndex = System.Int32.Parse(szSplit[nLoop++]);
            pData.szName = szSplit[nLoop++];
            // Invariant culture makes a value like 12.5 parse the same under any device locale.
            pData.fMinAngle = System.Single.Parse(szSplit[nLoop++], System.Globalization.CultureInfo.InvariantCulture);
            pData.fMaxAngle = System.Single.Parse(szSplit[nLoop++], System.Globalization.CultureInfo.InvariantCulture);
            pData.fBonus = System.Single.Parse(szSplit[nLoop++], System.Globalization.CultureInfo.InvariantCulture);
            pData.nHomerunBonus = System.Int32.Parse(szSplit[nLoop++]);

            hash.Add(pData.nIndex, pData);
        }

        Debug.LogWarning("-BBattingZoneTBL Data Loaded!!");

        sr.Close();
        stream.Close();

        return (true);
    }


    public bool Initialize(string tblName)
    {
        return (LoadData(tblName));
    }

    public bool FindFromTBL(System.Int32 nIndex, out BBattingZone pData)
    {
        return hash.TryGetValue(nIndex, out pData);
    }

    // LandPoint로 해당 zone index 얻기 0:지정안됨
    public System.Int32 FindLandPointInZone(float fLR)
    {
        foreach (KeyValuePair<System.Int32, BBattingZone> pair in hash)
        {
            // A zone covers [min, max) and its mirror [-max, -min). With min 10 and max 30, an fLR
            // of 20 or -20 matches, but 30 or -10 does not. Overlapping zones resolve to whichever
            // one the dictionary enumerates first.
            if (pair.Value.fMinAngle <= fLR && fLR < pair.Value.fMaxAngle ||
                (-pair.Value.fMaxAngle) <= fLR && fLR < (-pair.Value.fMinAngle))
            {
                return pair.Key;
            }
        }

        return 0;
    }
}
