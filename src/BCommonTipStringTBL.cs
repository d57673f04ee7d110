/*
 * Loads tip texts from a text asset into a list and returns a random one on request. The first
 * column of each line must still parse as an unsigned integer, but only the second column is
 * stored.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BCommonTipStringTBL : ClassObject
{
    #region Member Specifics
    List<string> m_CommonTipStringTBL;
    #endregion

    #region Constructor Destructor
    public BCommonTipStringTBL()
    {
        m_CommonTipStringTBL = new List<string>();
    }

    ~BCommonTipStringTBL() { }
    #endregion

    public override int GetClassType()
    {
        return 44;
    }

    private bool LoadData(string tblName)
    {
        TextAsset file = TBLManager.GetTextAsset(tblName);
        if (null == file)
            return false;

        MemoryStream btStream = new MemoryStream(file.bytes);
        StreamReader stReader = new StreamReader(btStream, System.Text.Encoding.UTF8);

        string strLine = null;

        while (!stReader.EndOfStream)
        {
            strLine = stReader.ReadLine();
            string[] strTokens = strLine.Split(new char[] { ',' });

            int iToken = 0;
            // The parsed UID is discarded; it only has to be a valid number for the line to load.
            UInt32 UID = uint.Parse(strTokens[iToken++]);

            string szBuffer = strTokens[iToken++];

            m_CommonTipStringTBL.Add(szBuffer);
        }

        Debug.LogWarning("-Player m_CommonTipStringTBL Data " + m_CommonTipStringTBL.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public string GetRandomString()
    {
        // The int overload of Range excludes its upper bound, so the index runs from 0 to Count-1.
        // At least one tip must be loaded for the access to succeed.
        int range = UnityEngine.Random.Range(0, m_CommonTipStringTBL.Count);
        return m_CommonTipStringTBL[range];
    }
}
