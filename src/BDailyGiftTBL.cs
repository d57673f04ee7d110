/*
 * Loads daily gifts as blocks of 28 consecutive lines into a dictionary, one block per month,
 * keyed by month number. LoadData numbers the blocks 1, 2, 3 and so on in file order and does not
 * use the month column as the key. FindFromTBL then hands back the whole 28-entry array for a
 * month.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
using System.Collections.Generic;

//BDailyGiftTBL.cs
public class BDailyGiftData
{
    public int m_month;
    public int m_count;
    public int m_UID;
    public int m_ItemCount;
}

public class BDailyGiftTBL : ClassObject
{
    private int month;
    #region Member Specifics
    Dictionary<int, BDailyGiftData[]> m_DailyGiftTBL;
    #endregion

    #region Constructor Destructor
    public BDailyGiftTBL()
    {
        m_DailyGiftTBL = new Dictionary<int, BDailyGiftData[]>();
    }

    ~BDailyGiftTBL() { }
    #endregion

    public override int GetClassType()
    {
        return 61;
    }

    private bool LoadData(string tblName)
    {
        TextAsset file = TBLManager.GetTextAsset(tblName);
        if (null == file)
            return false;

        MemoryStream btStream = new MemoryStream(file.bytes);
        StreamReader stReader = new StreamReader(btStream, System.Text.Encoding.UTF8);

        string strLine = null;

        // Keys come from this counter, so a file of 56 lines yields months 1 and 2 whatever its
        // month column says.
        int iMonth = 1;

        while (!stReader.EndOfStream)
        {
            BDailyGiftData[] info = new BDailyGiftData[28];
            // The inner loop reads 28 lines without checking EndOfStream, so the line count must
            // be a whole multiple of 28.
            for (int i = 0; i < info.Length; ++i )
            {
                strLine = stReader.ReadLine();
                string[] strTokens = strLine.Split(new char[] { ',' });

                int iToken = 0;


                info[i] = new BDailyGiftData();
                info[i].m_month = int.Parse(strTokens[iToken++]);
                info[i].m_count = int.Parse(strTokens[iToken++]);
                info[i].m_UID = int.Parse(strTokens[iToken++]);
                info[i].m_ItemCount = int.Parse(strTokens[iToken++]);
            }

            m_DailyGiftTBL.Add(iMonth, info);

            iMonth++;
        }

        Debug.LogWarning("-BDailyGiftTBL Data " + m_DailyGiftTBL.Count + " Loaded!!");

        stReader.Close();
        btStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// pData is null when the month has no block; otherwise it is the stored array itself.
    /// </summary>
    public bool FindFromTBL(int month, out BDailyGiftData[] pData)
    {        
        if (m_DailyGiftTBL.TryGetValue(month, out pData))
        {
            return true;
        }
        return false;
    }
}
