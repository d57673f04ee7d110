/*
 * Loads a two-column table that maps a season number to a player card UID and serves lookups by
 * season; GetHashCount reports how many seasons were loaded.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BBattingPitcher
{
    public int nSeasonNumber;
    public int nPlayerCardUID;
}

public class BBattingPitcherTBL : ClassObject
{
    Dictionary<int, BBattingPitcher> m_BBattingPitcherTBL;

    public BBattingPitcherTBL()
    {
        m_BBattingPitcherTBL = new Dictionary<int, BBattingPitcher>();
    }
    ~BBattingPitcherTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_BATTINGPITCHER_TBL;
    }
    bool LoadData(string tblName)
    {
        TextAsset _strTx = TBLManager.GetTextAsset(tblName);
        if (null == _strTx) return false;
        MemoryStream _stm = new MemoryStream(_strTx.bytes);
        StreamReader _srStreamReader = new StreamReader(_stm, Encoding.UTF8);
        string _buffer = null;
        while (!_srStreamReader.EndOfStream)
        {
            _buffer = _srStreamReader.ReadLine(); // read one line and split by ","
            string[] _sLine = _buffer.Split(new char[] { ',' });
            BBattingPitcher _bps = new BBattingPitcher();
            // Column 0 is the season and column 1 is the card UID. Further columns are ignored,
            // and a row with fewer than two fields throws IndexOutOfRangeException.
            _bps.nSeasonNumber = int.Parse(_sLine[0]);
            _bps.nPlayerCardUID = int.Parse(_sLine[1]);


            // The season is the key, so a second row for the same season makes Add throw and stops
            // the load.
            m_BBattingPitcherTBL.Add(_bps.nSeasonNumber, _bps);
        }
        Debug.LogWarning("-BBattingPitcherTBL Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    public bool FindFromTBL(int nSeasonNumber, out BBattingPitcher pData)
    {
        if (m_BBattingPitcherTBL.TryGetValue(nSeasonNumber, out pData))
            return true;
        return false;
    }
    /// <summary>
    /// Returns 0 before Initialize, or when the table had no rows.
    /// </summary>
    public int GetHashCount()
    {
        return m_BBattingPitcherTBL.Count;
    }
}
