/*
 * Loads piece-mix text entries from a comma-separated asset into a dictionary keyed by entry
 * number and gathers the entries of one type on request. Initialize must run first; LoadData
 * returns false only when the asset cannot be found.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;


public class BPieceMixString
{
    public int m_nNumber;
    public string m_szItemName = string.Empty;
    public int m_nType;
    public int m_nSeason;
    public int m_nSeasonSetting;
    public string m_szDesc = string.Empty;
};

public class BPieceMixStringTBL : ClassObject
{

    private Dictionary<int, BPieceMixString> m_BPieceMixStringList;

    public BPieceMixStringTBL()
    {
        m_BPieceMixStringList = new Dictionary<int, BPieceMixString>();
    }

    ~BPieceMixStringTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PIECE_MIX_STRING_TBL;
    }

    private bool LoadData(string tblName)
    {
        TextAsset textAsset = TBLManager.GetTextAsset(tblName);

        if (null == textAsset) return false;

        MemoryStream mem = new MemoryStream(textAsset.bytes);
        StreamReader readerData = new StreamReader(mem, Encoding.UTF8);

        string read = null;

        while (!readerData.EndOfStream)
        {
            read = readerData.ReadLine();

            string[] words = read.Split(',');

            BPieceMixString data = new BPieceMixString();

            int wordCnt = 0;

            // Columns are number, item name, type, season, season setting and description. Because
            // each line is split on every comma, a description containing commas keeps only the
            // text before the first one. A repeated number makes Add throw.
            data.m_nNumber = int.Parse(words[wordCnt++]);
            data.m_szItemName = words[wordCnt++];
            data.m_nType = int.Parse(words[wordCnt++]);
            data.m_nSeason = int.Parse(words[wordCnt++]);
            data.m_nSeasonSetting = int.Parse(words[wordCnt++]);
            data.m_szDesc = words[wordCnt++];

            m_BPieceMixStringList.Add(data.m_nNumber, data);
        }


        Debug.LogWarning("-BPieceMixStringTBL Data " + m_BPieceMixStringList.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }

    /// <summary>
    /// Scans every entry and returns a new list, empty rather than null when no entry has the type.
    /// The order follows the dictionary's enumeration order.
    /// </summary>
    public void FindFromTBLByType(int nType, out List<BPieceMixString> pieceInfoList)
    {
        pieceInfoList = new List<BPieceMixString>();

        foreach (KeyValuePair<int, BPieceMixString> data in m_BPieceMixStringList)
        {
            if (data.Value.m_nType == nType)
            {
                pieceInfoList.Add(data.Value);
            }
        }
    }
}
