/*
 * Loads piece definitions from a comma-separated text asset into a list kept in file order, then
 * searches that list by type or by item UID. Initialize must be called before either search, and
 * both scan the whole list linearly. LoadData returns false only when the asset is missing; parse
 * errors throw.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPieceDefine
{
    public int nItemUID;
    public string szItemName = string.Empty;
    public int nType;
    public int nLevel;
    public int nPoint;
    public int nPrice;
    public int nItemCount;
    public string szItemIcon = string.Empty;
};

public class BPieceDefineTBL : ClassObject
{
    public List<BPieceDefine> m_BPieceDefineList;

    public BPieceDefineTBL()
    {
        m_BPieceDefineList = new List<BPieceDefine>();
    }

    ~BPieceDefineTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PIECE_DEFINE_TBL;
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

            BPieceDefine PieceDefineData = new BPieceDefine();

            int wordCnt = 0;

            // Columns are UID, name, type, level, point, price and icon, seven in all, so a
            // shorter line throws IndexOutOfRangeException.
            PieceDefineData.nItemUID = int.Parse(words[wordCnt++]);
            PieceDefineData.szItemName = words[wordCnt++];
            PieceDefineData.nType = int.Parse(words[wordCnt++]);
            PieceDefineData.nLevel = int.Parse(words[wordCnt++]);
            PieceDefineData.nPoint = int.Parse(words[wordCnt++]);
            PieceDefineData.nPrice = int.Parse(words[wordCnt++]);
            PieceDefineData.szItemIcon = words[wordCnt++];

            m_BPieceDefineList.Add(PieceDefineData);
        }


        Debug.LogWarning("-BPieceDefineTBL Data " + m_BPieceDefineList.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }

    /// <summary>
    /// Builds a new dictionary of the rows with the given type, keyed by level. It returns false
    /// only when nothing is loaded; a type with no rows still returns true with an empty
    /// dictionary. Levels must be unique within a type, because a repeated level makes Add throw.
    /// Example: rows (type 2, level 1) and (type 2, level 3) give keys 1 and 3.
    /// </summary>
    public bool FindFromTBLByType(int nType, out Dictionary<int,BPieceDefine> BPieceDefineData)
    {
        BPieceDefineData = new Dictionary<int,BPieceDefine>();

        if (m_BPieceDefineList.Count == 0)
        {
            return false;
        }

        for (int i=0;i<m_BPieceDefineList.Count;i++)
        {
            if (m_BPieceDefineList[i].nType == nType)
            {
                BPieceDefineData.Add(m_BPieceDefineList[i].nLevel,m_BPieceDefineList[i]);
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the first row in file order whose UID matches. On a miss it returns false and a
    /// fresh BPieceDefine with default fields, not null.
    /// </summary>
    public bool FindFromTBLByUID(int nUID, out BPieceDefine BPieceDefineData)
    {
        BPieceDefineData = new BPieceDefine();

        for (int i = 0; i < m_BPieceDefineList.Count; i++)
        {
            if (m_BPieceDefineList[i].nItemUID == nUID)
            {
                BPieceDefineData = m_BPieceDefineList[i];
                return true;
            }
        }

        return false;
    }
}
