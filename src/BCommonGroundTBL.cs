/*
 * Loads the ground table from a text asset into a dictionary keyed by UID. It exposes that
 * dictionary through a try-style lookup and through direct access to the whole dictionary.
 * LoadData reads one comma-separated record per line into a BCommonGround. The UID, the five
 * m_String columns and the length are parsed as numbers, and the remaining columns are kept as
 * text. Initialize must run first; until then both accessors see an empty dictionary.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BCommonGroundTBL : ClassObject
{
    #region Member Specifics
    Dictionary<UInt32, BCommonGround> m_GroundTBL;
    #endregion

    #region Constructor Destructor
    public BCommonGroundTBL()
    {
        m_GroundTBL = new Dictionary<uint, BCommonGround>();
    }

    ~BCommonGroundTBL() { }
    #endregion

    public override int GetClassType()
    {
        return 16;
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

            BCommonGround info = new BCommonGround();

            // Eighteen columns are read in the order of the assignments below. A shorter line
            // makes the array index throw, and any extra columns are ignored.
            int iToken = 0;

            info.m_UID = uint.Parse(strTokens[iToken++]);
            info.m_Name = strTokens[iToken++];
            info.m_Icon = strTokens[iToken++];
            info.m_Resource = strTokens[iToken++];
            info.m_DirtyObject = strTokens[iToken++];
            info.m_Dirty0 = strTokens[iToken++];
            info.m_Dirty1 = strTokens[iToken++];
            info.m_Dirty2 = strTokens[iToken++];
            info.m_Image = strTokens[iToken++];
			// These columns are stored as integers, so an empty or non-numeric cell makes
			// int.Parse throw and aborts the whole load.
			info.m_String1 = int.Parse(strTokens[iToken++]);
            info.m_String2 = int.Parse(strTokens[iToken++]);
            info.m_String3 = int.Parse(strTokens[iToken++]);
            info.m_String4 = int.Parse(strTokens[iToken++]);
            info.m_String5 = int.Parse(strTokens[iToken++]);
            info.m_HomeTeam1 = strTokens[iToken++];
            info.m_HomeTeam2 = strTokens[iToken++];
            // float.Parse uses the invariant culture, so the decimal separator is a period regardless
            // of the device locale.
            info.m_Length = float.Parse(strTokens[iToken++], System.Globalization.CultureInfo.InvariantCulture);
            info.m_AIStatiumImg = strTokens[iToken++];

            // A repeated UID makes Add throw.
            m_GroundTBL.Add(info.m_UID, info);
        }

        Debug.LogWarning("-BCommonGroundTBL Data " + m_GroundTBL.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// pData holds the stored object on success and null when the ID is absent, matching the
    /// returned flag.
    /// </summary>
    public bool FindFromTBL(uint groundID, out BCommonGround pData)
    {
        if (m_GroundTBL.TryGetValue(groundID, out pData))
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Returns the live dictionary, not a copy, so a caller's changes affect every later lookup.
    /// </summary>
    public Dictionary<uint, BCommonGround> GetTBL()
    {
        return m_GroundTBL;
    }
}
