/*
 * Loads mix rules keyed by point value, each holding one chance per e_PieceCardType, and lets
 * callers fetch a rule by its point. Initialize must run first; LoadData returns false only when
 * the text asset is missing.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPieceMixRuleData
{
    public int nPoint;
    /// <summary>
    /// Sized to e_PieceCardType.Max so each card type has a slot, filled in enum order by LoadData.
    /// </summary>
    public int[] nCardChance = new int[(int)e_PieceCardType.Max];
};

public class BPieceMixRuleTBL : ClassObject
{

    private Dictionary<int, BPieceMixRuleData> m_PieceMixRuleData;

    public BPieceMixRuleTBL()
    {
        m_PieceMixRuleData = new Dictionary<int, BPieceMixRuleData>();
    }

    ~BPieceMixRuleTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PIECE_MIX_RULE_TBL;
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

            BPieceMixRuleData mixData = new BPieceMixRuleData();

            int wordCnt = 0;

            // Columns are the point, then e_PieceCardType.Max chance integers. A repeated point
            // makes Add throw.
            mixData.nPoint = int.Parse(words[wordCnt++]);
            for (int cnt = 0; cnt < (int)e_PieceCardType.Max; cnt++)
            {
                mixData.nCardChance[cnt] = int.Parse(words[wordCnt++]);
            }

            m_PieceMixRuleData.Add(mixData.nPoint, mixData);
        }


        Debug.LogWarning("-BPieceMixRuleTBL Data " + m_PieceMixRuleData.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }

    /// <summary>
    /// Sets data to null when no rule has that point, so callers must check it, since there is no
    /// return value.
    /// </summary>
    public void FindFromTBLByPotin(int nPoint, out BPieceMixRuleData data)
    {
        m_PieceMixRuleData.TryGetValue(nPoint, out data);
    }
}
