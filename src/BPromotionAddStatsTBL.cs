/*
 * Reads two-column integer rows into a dictionary that maps a count to a value, then looks values
 * up by count, with two negative codes for misses. Initialize must load the table before
 * FindFromTBL is used.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPromotionAddStatsTBL : ClassObject
{
    Dictionary<int, int> m_BPromotionAddStatsList;

    public BPromotionAddStatsTBL()
    {
		m_BPromotionAddStatsList = new Dictionary<int, int>();
    }

    ~BPromotionAddStatsTBL()
    {

    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_ADDSTAT_TBL;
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

            int nCount = int.Parse(szSplit[nLoop++]);
            int nValue = int.Parse(szSplit[nLoop++]);

            m_BPromotionAddStatsList.Add(nCount, nValue);
        }

        Debug.LogWarning("-BPromotionScheduleTBL Data " + m_BPromotionAddStatsList.Count + " Loaded!!");
        sr.Close();
        stream.Close();

        return (true);
    }

    /// <summary>
    /// A hit returns the stored value. A miss returns -2 when nCount equals the number of rows, and
    /// -1 otherwise. With five rows keyed 0 to 4, nCount 5 gives -2 and nCount 7 gives -1.
    /// </summary>
    public int FindFromTBL(int nCount)
    {
        int nResult = -1;

        if (m_BPromotionAddStatsList.TryGetValue(nCount, out nResult))
        {
        }
        else if (nCount == m_BPromotionAddStatsList.Count)
        {
            nResult = -2;
        }
        return nResult;
    }
}
