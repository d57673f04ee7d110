/*
 * Reads a comma-separated text table of batting missions, one row per line, and keeps each row in
 * a dictionary keyed by its mission type rather than by its index column; FindFromTBL answers
 * lookups by that type. Initialize has to run first, because until then the dictionary is empty
 * and every lookup returns false.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BBattingMission
{
    public int nIndex;
    public E_HIT_MISSION_TYPE eType;
    public string szDesc;
    public int nCondition1;
    public int nCondition2;
    public uint nRewardItemUID;
    public int nRewardItemAmount;
}

public class BBattingMissionTBL : ClassObject
{
    Dictionary<int, BBattingMission> hash;

    public BBattingMissionTBL()
    {
        hash = new Dictionary<int, BBattingMission>();
    }
    ~BBattingMissionTBL()
    {
        hash.Clear();
        hash = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_BATTINGMISSION_TBL;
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
            int _cnt = 0;
            BBattingMission _data = new BBattingMission();
            // Columns are read in a fixed order: index, type, description, two conditions, reward
            // item UID, reward amount. Any column past the seventh is ignored, and a short or
            // non-numeric row makes the indexer or Parse throw.
            _data.nIndex = int.Parse(_sLine[_cnt++]);
            _data.eType = (E_HIT_MISSION_TYPE)(int.Parse(_sLine[_cnt++]));
            _data.szDesc = _sLine[_cnt++];
            _data.nCondition1 = int.Parse(_sLine[_cnt++]);
            _data.nCondition2 = int.Parse(_sLine[_cnt++]);
            _data.nRewardItemUID = uint.Parse(_sLine[_cnt++]);
            _data.nRewardItemAmount = int.Parse(_sLine[_cnt++]);

            // Dictionary.Add throws on a repeated key, so each mission type may appear on only one
            // row.
            hash.Add( (int)_data.eType, _data);
        }
        Debug.LogWarning("-BBattingMissionTBL Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    public bool FindFromTBL(int nType, out BBattingMission pData)
    {
        return hash.TryGetValue(nType, out pData);
    }
}
