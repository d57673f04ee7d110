/*
 * Loads commentator list rows through TBLManager into a flat list in file order.
 * GetCommentatorListData collects every row that shares a group UID. Repeated group UIDs are kept,
 * because grouping is done by scanning rather than by key.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BCommentatorListData
{
    public uint GroupUID;
    public string FileName;
    public UInt16 Func;
    public uint Param;
}

public class BCommentatorListTBL : ClassObject
{
    private List<BCommentatorListData> m_CommentatorListTBL;

    public BCommentatorListTBL()
    {
        m_CommentatorListTBL = new List<BCommentatorListData>();
    }

    ~BCommentatorListTBL()
    {

    }

    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_COMMENTATOR_LIST_TBL;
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
            // Columns are 0 group UID, 1 file name, 2 skipped, 3 function code, 4 parameter. A
            // function value above 65535 makes UInt16.Parse throw OverflowException.
            string[] strList = stfLine.Split(","[0]);

            BCommentatorListData data = new BCommentatorListData();
            int i = 0;
            data.GroupUID = uint.Parse(strList[i++]);
            data.FileName = strList[i++];
            ++i;
            data.Func = UInt16.Parse(strList[i++]);
            data.Param = uint.Parse(strList[i++]);

            m_CommentatorListTBL.Add(data);
        }

        Debug.LogWarning("-BBroadcastingTBL Data " + m_CommentatorListTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public void GetCommentatorListData(uint GroupID, out List<BCommentatorListData> CommentatorListGroup)
    {
        // Always a new list, empty when no row matches, so callers never receive null; matches
        // keep file order.
        CommentatorListGroup = new List<BCommentatorListData>();
        CommentatorListGroup.Clear();
        // Each call scans every row.
        for (int nCnt = 0; nCnt < m_CommentatorListTBL.Count; ++nCnt)
        {
            if (m_CommentatorListTBL[nCnt].GroupUID == GroupID)
                CommentatorListGroup.Add(m_CommentatorListTBL[nCnt]);
        }
    }
}
