/*
 * Loads challenge group definitions, one comma-separated row per line, into a dictionary keyed by
 * the level in the first column, and looks groups up by that level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BChallengeGroup
{
    public int nLevel;
    public E_CHALLENGE_GROUP_UNLOCK eUnlockType;
    public int nValue;
    public int nClearCount;
    public uint nRewardItemUID;
    public int nRewardItemCount;
}

public class BChallengeGroupTBL : ClassObject
{
    Dictionary<int, BChallengeGroup> hash;

    public BChallengeGroupTBL()
    {
        hash = new Dictionary<int, BChallengeGroup>();
    }
    ~BChallengeGroupTBL()
    {
        hash.Clear();
        hash = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_CHALLENGEGROUP_TBL;
    }
    bool LoadData(string tblName)
    {
        TextAsset _strTx = TBLManager.GetTextAsset(tblName);
        if ( null == _strTx ) return false;
        MemoryStream _stm = new MemoryStream(_strTx.bytes);
        StreamReader _srStreamReader = new StreamReader(_stm, Encoding.UTF8);
        string _buffer = null;
        while (!_srStreamReader.EndOfStream)
        {
            _buffer = _srStreamReader.ReadLine(); // read one line and split by ","
            string[] _sLine = _buffer.Split(new char[] { ',' });
            int _cnt = 0;
            BChallengeGroup _data = new BChallengeGroup();
            _data.nLevel = int.Parse(_sLine[_cnt++]);
            _data.eUnlockType = (E_CHALLENGE_GROUP_UNLOCK)(int.Parse(_sLine[_cnt++]));
            _data.nValue = int.Parse(_sLine[_cnt++]);
			// The fourth column is read into a local and not stored. This moves the counter on, so
			// nClearCount comes from the fifth column and each row needs seven columns in all.
			string str = (_sLine[_cnt++]);
			_data.nClearCount = int.Parse(_sLine[_cnt++]);
            _data.nRewardItemUID = uint.Parse(_sLine[_cnt++]);
            _data.nRewardItemCount = int.Parse(_sLine[_cnt++]);

            // A level that appears on two rows makes Add throw, so each level may have only one
            // row.
            hash.Add(_data.nLevel, _data);
        }
        Debug.LogWarning("-BChallengeRewardTBL Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// For a level that was not loaded, this returns false and sets pData to null.
    /// </summary>
    public bool FindFromTBL(int nLevel, out BChallengeGroup pData)
    {
        return hash.TryGetValue( nLevel, out pData );
    }
}
