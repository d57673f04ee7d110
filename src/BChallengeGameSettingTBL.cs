/*
 * Loads challenge-mode game setups from a comma-separated table, one 22-column row per line, into
 * a dictionary keyed by the UID in the first column. Each row fills every field of an
 * S_ChallengeSetting in a fixed column order. FindFromTBL returns the setting for a UID, or false
 * if none was loaded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class BChallengeGameSettingTBL : ClassObject
{
    Dictionary<uint, S_ChallengeSetting> hash;

    public BChallengeGameSettingTBL()
    {
        hash = new Dictionary<uint, S_ChallengeSetting>();
    }
    ~BChallengeGameSettingTBL()
    {
        hash.Clear();
        hash = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_EVENTCHALLENGESETTING_TBL;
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
            S_ChallengeSetting _data;
            _data = new S_ChallengeSetting();
            _data.nUID = uint.Parse(_sLine[_cnt++]);
            // Enum columns are cast straight from their integer, so a number with no matching enum
            // member is stored as it is.
            _data.ePlayType = (eGAME_PLAY_TYPE)(int.Parse(_sLine[_cnt++]));
            _data.eLevel = (GLOBAL_CONST_LEVEL)(int.Parse(_sLine[_cnt++]));
            _data.nStartIninning = int.Parse(_sLine[_cnt++]);
            // bTop is inverted: 0 gives true, and any other number gives false.
            _data.bTop = int.Parse(_sLine[_cnt++]) == 0 ? true : false;
            // This flag and the other flag columns are true only for exactly 1; values such as 0,
            // 2 or -1 all give false.
            _data.bHome = int.Parse(_sLine[_cnt++]) == 1 ? true : false;
            _data.nLimitInning = int.Parse(_sLine[_cnt++]);
            _data.nBall = int.Parse(_sLine[_cnt++]);
            _data.nStrike = int.Parse(_sLine[_cnt++]);
            _data.nOut = int.Parse(_sLine[_cnt++]);
            _data.b1Base = int.Parse(_sLine[_cnt++]) == 1 ? true : false;
            _data.b2Base = int.Parse(_sLine[_cnt++]) == 1 ? true : false;
            _data.b3Base = int.Parse(_sLine[_cnt++]) == 1 ? true : false;
            _data.nMyScore = int.Parse(_sLine[_cnt++]);
            _data.nAIScore = int.Parse(_sLine[_cnt++]);
            // In the row, the AI lineup UID comes before the player's own lineup UID. This is the
            // reverse of the score columns just above, where the player's score comes first.
            _data.nAILineupUID = uint.Parse(_sLine[_cnt++]);
            _data.nMyLineupUID = uint.Parse(_sLine[_cnt++]);
            _data.eAIPitcher = (E_PITCHER_TYPE)(int.Parse(_sLine[_cnt++]));
            // Stamina values are read with the invariant culture, so the device locale does not
            // change how they are read.
            _data.fAIStamina = float.Parse(_sLine[_cnt++], CultureInfo.InvariantCulture);
            _data.eMyPitcher = (E_PITCHER_TYPE)(int.Parse(_sLine[_cnt++]));
            _data.fMyStamina = float.Parse(_sLine[_cnt++], CultureInfo.InvariantCulture);
            _data.bEnableChange = int.Parse(_sLine[_cnt++]) == 1 ? true : false;

            // A UID repeated on another row makes Add throw, which stops the load with the earlier
            // rows kept.
            hash.Add(_data.nUID, _data);
        }
        Debug.LogWarning("-BChallengeGameSettingTBL Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    public bool FindFromTBL(uint nUID, out S_ChallengeSetting pData)
    {
        return hash.TryGetValue(nUID, out pData);
    }
}
