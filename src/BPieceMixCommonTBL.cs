/*
 * Reads a row of integers from a text asset and maps each value to its 1-based column position, so
 * GetMixCommonValue can look a value up by level. Initialize must run before any lookup.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPieceMixCommonTBL : ClassObject
{

    private Dictionary<int, int> m_BPieceMixCommonData;

    public BPieceMixCommonTBL()
    {
        m_BPieceMixCommonData = new Dictionary<int, int>();
    }

    ~BPieceMixCommonTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PIECE_MIX_COMMON_TBL;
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


            int wordCnt = 0;

            // Keys are i + 1 and restart at 1 on each line, so only a single-line file loads; a
            // second line repeats key 1 and Add throws. Example: the line "10,20,35" gives 1→10,
            // 2→20 and 3→35.
            for (int i = 0; i < words.Length; i++)
            {
                int mixCommonData = int.Parse(words[wordCnt++]);

                m_BPieceMixCommonData.Add(i + 1, mixCommonData);
            }

        }

        Debug.LogWarning("-BPieceMixRuleTBL Data " + m_BPieceMixCommonData.Count.ToString() + " Loaded!!");

        readerData.Close();
        mem.Close();

        return true;
    }



    public bool Initialize(string tblName)
    {
        return this.LoadData(tblName);
    }

    /// <summary>
    /// Returns 0 for a level with no column, which cannot be told apart from a stored 0.
    /// </summary>
    public int GetMixCommonValue(int level)
    {
        int result = 0;

        if (m_BPieceMixCommonData.TryGetValue(level, out result))
        {
            return result;
        }
        return 0;
    }

}
