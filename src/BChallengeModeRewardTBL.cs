/*
 * Loads challenge reward milestones, each a UID with a required star count and a reward item,
 * keyed by UID. Besides direct lookup, it finds the next milestone a star total has not yet
 * reached, and tells whether a given milestone has the highest requirement.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BChallengeModeRewardTBL : ClassObject
{
    Dictionary<uint, S_ChallengeReward> hash;

    public BChallengeModeRewardTBL()
    {
        hash = new Dictionary<uint, S_ChallengeReward>();
    }
    ~BChallengeModeRewardTBL()
    {
        hash.Clear();
        hash = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_CHALLENGEMODEREWARD_TBL;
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
            S_ChallengeReward _data;
            _data = new S_ChallengeReward();
            _data.nUID = uint.Parse(_sLine[_cnt++]); 
            _data.nReqStar = int.Parse(_sLine[_cnt++]);
            _data.nRewardItemUID = uint.Parse(_sLine[_cnt++]);
            _data.nRewardCount = int.Parse(_sLine[_cnt++]);

            hash.Add(_data.nUID, _data);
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
    public bool FindFromTBL(uint nUID, out S_ChallengeReward pData)
    {
        return hash.TryGetValue(nUID, out pData);
    }

	public bool GetNextRewardUID2Star(int nTotalStar, out uint nRewardUID)
	{
        nRewardUID = 0;
        int nMin = 999;
        uint nOrgUID = 0;
		//requirement total star count
		foreach (var v in hash)
		{
			nOrgUID = v.Key;
			if (nTotalStar < v.Value.nReqStar)
			{
				if (nMin > v.Value.nReqStar)
				{
					nMin = v.Value.nReqStar;
					nRewardUID = v.Key;
				}
			}
		}

        // When no milestone is above the total, the UID becomes the key of the last entry
        // enumerated, or 0 if the table is empty.
        if (nMin == 999)
            nRewardUID = nOrgUID;

		// 최종보상, 미수령보상이 없으면 true가 반환된다.
		return nMin == 999 ? true : false;
	}

    /// <summary>
    /// Returns the live dictionary rather than a copy, so changes made by the caller affect later
    /// lookups.
    /// </summary>
    public Dictionary<uint, S_ChallengeReward> GetHashData()
    {
        return hash;
    }

	/// <summary>
	/// Returns true when no milestone requires more stars than the given one, ties included. An
	/// unknown UID gives false.
	/// </summary>
	public bool GetLastRewardUID(uint nRewardUID)
	{
		S_ChallengeReward chData;
		if (FindFromTBL(nRewardUID, out chData))
		{
			uint nOutUID = 0;
			return GetNextRewardUID2Star(chData.nReqStar, out nOutUID);
		}

		return false;
	}
}
