/*
 * Loads commentator situation rows through TBLManager into a list. Each row holds a type ID, a
 * priority and COMMENTATOR.COMMENTATOR_CNT commentator entries. GetCommentatorData returns the
 * first row whose type ID equals a COMMENTATOR_SITUATION value.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BCommentatorData
{
    public UInt16 TypeID;
    public Byte Priority;
    /// <summary>
    /// One slot per commentator, filled from consecutive columns; a slot whose column is blank
    /// stays 0.
    /// </summary>
    public uint[] CommentatorList = new uint[COMMENTATOR.COMMENTATOR_CNT];
}

public class BCommentatorTBL : ClassObject
{
    private List<BCommentatorData> m_CommentatorTBL;

    public BCommentatorTBL()
    {
        m_CommentatorTBL = new List<BCommentatorData>();
    }

    ~BCommentatorTBL()
    {

    }

    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_COMMENTATOR_TBL;
    }

    //-------------------------------------------------------------------------------------------------
    bool LoadData(string tblName)
    {
        TextAsset ta = TBLManager.GetTextAsset(tblName);
        if (null == ta)
        {
            return false;
        }

        MemoryStream ms = new MemoryStream(ta.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
        string stfLine = null;

        while (!sr.EndOfStream)
        {
            stfLine = sr.ReadLine();
            string[] strList = stfLine.Split(","[0]);

            BCommentatorData data = new BCommentatorData();
            int i = 0;
            data.TypeID = UInt16.Parse(strList[i++]);
            // Column 1 is skipped. Column 2 is the priority, parsed as a byte, so values above 255
            // throw.
            ++i;
            data.Priority = Byte.Parse(strList[i++]);

            for (int nCnt = 0; nCnt < COMMENTATOR.COMMENTATOR_CNT; ++nCnt)
            {
                data.CommentatorList[nCnt] = 0;
                // An empty field stores 0 instead of throwing, so commentator columns may be
                // blank. The column must still exist, or indexing throws.
                if(strList[i] != string.Empty)
                    data.CommentatorList[nCnt] = uint.Parse(strList[i]);

                ++i;
            }

            m_CommentatorTBL.Add(data);
        }

        Debug.LogWarning("-BBroadcastingTBL Data " + m_CommentatorTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public BCommentatorData GetCommentatorData(COMMENTATOR_SITUATION Situtation)
    {
        for (int nCnt = 0; nCnt < m_CommentatorTBL.Count; ++nCnt)
        {
            // When type IDs repeat, the first row in file order wins; null is returned when no row
            // matches.
            if ((int)Situtation == m_CommentatorTBL[nCnt].TypeID)
                return m_CommentatorTBL[nCnt];
        }

        return null;
    }
}
