/*
 * Loads help entries from a text asset into a list kept in file order and hands out the whole
 * list; there is no lookup by ID. Each line becomes one BCommonHelpData parsed from eight
 * comma-separated columns. Until Initialize is called, GetCommonHelpList returns an empty list.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BCommonHelpData
{
    public Int16 sID;
    public byte btModeType;
    public byte btKind;
    public byte btType;
    public int nTextUID;
    public string szDesc;
    public byte btFontSize;
    public string szColor;
}

public class BCommonHelpTBL : ClassObject
{
    #region Member Specifics
    /// <summary>
    /// Unlike the dictionary-backed tables, this list keeps duplicate IDs, and a second Initialize
    /// appends every entry again.
    /// </summary>
    List<BCommonHelpData> m_BCommonHelpList;
    #endregion

    #region Constructor Destructor
    public BCommonHelpTBL()
    {
        m_BCommonHelpList = new List<BCommonHelpData>();
    }

    ~BCommonHelpTBL() { }
    #endregion

    public override int GetClassType()
    {
        return 17;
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

            BCommonHelpData BCommonHelpData = new BCommonHelpData();

            int iToken = 0;
            // Numeric columns must fit their types: sID in -32768..32767 and each byte field in
            // 0..255. A value outside those ranges makes Parse throw OverflowException.
            BCommonHelpData.sID = Int16.Parse(strTokens[iToken++]);
            BCommonHelpData.btModeType = byte.Parse(strTokens[iToken++]);
            BCommonHelpData.btKind = byte.Parse(strTokens[iToken++]);
            BCommonHelpData.btType = byte.Parse(strTokens[iToken++]);
            BCommonHelpData.nTextUID = int.Parse(strTokens[iToken++]);
            BCommonHelpData.szDesc = strTokens[iToken++];
            BCommonHelpData.btFontSize = byte.Parse(strTokens[iToken++]);
            BCommonHelpData.szColor = strTokens[iToken++];

            m_BCommonHelpList.Add(BCommonHelpData);
        }

        Debug.LogWarning("-BStaffRoleTBL Data " + m_BCommonHelpList.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Returns the live list, so callers share it and can modify it.
    /// </summary>
    public List<BCommonHelpData> GetCommonHelpList()
    {
        return m_BCommonHelpList;
    }
}
