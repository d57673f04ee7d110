/*
 * Loads a UID-to-text table from a text asset and serves display strings from it. Strings can be
 * fetched through an instance or through the static GetStringG, which gets the registered instance
 * from GlobalData. Only the first two columns of each line are used.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BCommonStringTBL : ClassObject
{
    #region Member Specifics
    Dictionary<UInt32, string> m_CommonStringTBL;
    #endregion

    #region Constructor Destructor
    public BCommonStringTBL()
    {
        m_CommonStringTBL = new Dictionary<UInt32, string>();
    }

    ~BCommonStringTBL() {}
    #endregion

    public override int GetClassType()
    {
        return 24;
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

            UInt32 UID = uint.Parse(strTokens[iToken++]);
            // Only the second column is kept, so text containing a comma is cut off at that comma.
            string szBuffer = strTokens[iToken++];

            m_CommonStringTBL.Add(UID, szBuffer);
        }

        Debug.LogWarning("-Player m_CommonStringTBL Data " + m_CommonStringTBL.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public string GetString(UInt32 stringUID)
    {
        string value;
        if (m_CommonStringTBL.TryGetValue(stringUID, out value))
        {
            // Each record is one line, so a stored string cannot contain a line break; the
            // two-character marker ^& is turned into the platform newline here.
            return value.Replace("^&", Environment.NewLine);
        }
        // A missing UID yields the literal text None rather than null.
        return "None";
    }
    
    public static string GetStringG(uint uid)
    {
        // The shared instance is looked up on every call, and it must already be initialized for
        // GetString to find anything.
        BCommonStringTBL cTbl = GlobalData.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        return cTbl.GetString(uid);
    }
}
