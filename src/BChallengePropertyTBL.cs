/*
 * Loads challenge stage definitions and indexes them two ways: by UID in hash, and by level in
 * hashLevel, where each level maps stage UIDs to stage numbers. While loading, it records the
 * highest level seen and adds 3 to MaxComplete for every row. FindFromTBL finds a stage by level
 * and stage number, and GetStageCount and LevelCount report sizes. IsAtkType classifies challenge
 * types without needing the table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BChallengePropertyTBL : ClassObject
{
	Dictionary<uint, S_ChallengeProperty> hash;
	/// <summary>
	/// Maps each level to a dictionary of stage UID to stage number; its key count is LevelCount.
	/// </summary>
	Dictionary<int, Dictionary<uint, int>> hashLevel;
	int m_nMaxLevel;
    int m_nMaxComplete;
    public int LevelCount
    {
        get { return hashLevel.Count; }
    }
    public int MaxLevel
    {
        get { return m_nMaxLevel; }
    }
    public int MaxComplete
    {
        get { return m_nMaxComplete; }
    }
	public BChallengePropertyTBL()
	{
		hash = new Dictionary<uint, S_ChallengeProperty>();
		hashLevel = new Dictionary<int, Dictionary<uint, int>>();
        m_nMaxComplete = 0;
	}
	~BChallengePropertyTBL()
	{
		hash.Clear();
		hash = null;
		foreach (KeyValuePair<int, Dictionary<uint, int>> keyValue in hashLevel)
			keyValue.Value.Clear();
		hashLevel.Clear();
		hashLevel = null;
	}
	public override int GetClassType()
	{
		return (int)CLASS_TYPE.CT_CHALLENGEPROPERTY_TBL;
	}
	bool LoadData(string tblName)
	{
        TextAsset _strTx = TBLManager.GetTextAsset(tblName);
        if (null == _strTx) return false;
		MemoryStream _stm = new MemoryStream(_strTx.bytes);
		StreamReader _srStreamReader = new StreamReader(_stm, Encoding.UTF8);
        // MaxLevel starts at 0 here, so a table whose levels are all 0 or below reports 0.
        m_nMaxLevel = 0;
		string _buffer = null;
		while (!_srStreamReader.EndOfStream)
		{
			_buffer = _srStreamReader.ReadLine(); // read one line and split by ","
			string[] _sLine = _buffer.Split(new char[] { ',' });
			int _cnt		= 0;
			S_ChallengeProperty _data;
			_data = new S_ChallengeProperty();

			_data.nUID				= uint.Parse( _sLine[_cnt++] );
			_data.nEnemyTeamUID		= uint.Parse(_sLine[_cnt++]);
			_data.nLevel			= int.Parse( _sLine[_cnt++] );
			_data.nStage			= int.Parse( _sLine[_cnt++] );
			_data.eMainType			= (E_CHALLENGE_TYPE)(int.Parse(_sLine[_cnt++]));
			_data.nMainQualify		= int.Parse( _sLine[_cnt++] );
            if (m_nMaxLevel < _data.nLevel)
            {
                m_nMaxLevel = _data.nLevel;
                
            }
            

			// After the six fixed columns come CHALLENGE_SUBMISSION interleaved pairs of sub type
			// and qualify value, then CHALLENGE_REWRAD_CNT pairs of reward ID and count, then the
			// description UID and the game setting UID. A row therefore needs 8 plus twice the
			// submission count plus twice the reward count columns.
			_data.eSubType = new E_CHALLENGE_TYPE[ E_GLOBAL_CONST.CHALLENGE_SUBMISSION ];
			_data.nSubQualify = new int[ E_GLOBAL_CONST.CHALLENGE_SUBMISSION ];
			for ( int i = 0 ; i < E_GLOBAL_CONST.CHALLENGE_SUBMISSION ; i++ )
			{
				_data.eSubType[ i ]	= (E_CHALLENGE_TYPE)(int.Parse( _sLine[_cnt++] ));
				_data.nSubQualify[ i ] = int.Parse( _sLine[_cnt++] );
			}

			_data.nRewardID = new int[ E_GLOBAL_CONST.CHALLENGE_REWRAD_CNT ];
			_data.nRewardCount = new int[ E_GLOBAL_CONST.CHALLENGE_REWRAD_CNT ];
			for ( int i = 0 ; i < E_GLOBAL_CONST.CHALLENGE_REWRAD_CNT ; i++ )
			{
				_data.nRewardID[ i ]	= int.Parse( _sLine[_cnt++] );
				_data.nRewardCount[ i ] = int.Parse( _sLine[_cnt++] );
			}

			_data.nDescUID			= uint.Parse( _sLine[_cnt++] );
			_data.nGamesettingUID	= uint.Parse( _sLine[_cnt++] );

			hash.Add( _data.nUID, _data );

			Dictionary<uint, int> stageList;
			if (!hashLevel.TryGetValue(_data.nLevel, out stageList))
			{
				stageList = new Dictionary<uint, int>();
				hashLevel.Add(_data.nLevel, stageList);
			}

			// hash.Add above already throws on a repeated UID, so this Add never meets a duplicate
			// key. MaxComplete grows by 3 per row, giving 60 for 20 rows.
			stageList.Add(_data.nUID, _data.nStage);
            m_nMaxComplete += 3;
            
        }
        Debug.LogWarning("-BChallengeProperty Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
	}
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	public bool FindFromTBL(int nLevelIndex, int nStageIndex, out S_ChallengeProperty pData)
	{
		// Scans all rows in order and returns the first match in enumeration order. On a miss,
		// pData is a new default S_ChallengeProperty and the result is false.
		foreach (KeyValuePair<uint, S_ChallengeProperty> keyValue in hash)
		{
			if (keyValue.Value.nLevel == nLevelIndex && keyValue.Value.nStage == nStageIndex)
			{
				pData = keyValue.Value;
				return true;
			}
		}

		pData = new S_ChallengeProperty();
		return false;
	}

	/// <summary>
	/// Returns the number of rows loaded for the level, or 0 for a level not in the table.
	/// </summary>
	public int GetStageCount(int nLevel)
	{
		Dictionary<uint, int> stageList;
		if (hashLevel.TryGetValue(nLevel, out stageList))
			return stageList.Count;

		return 0;
	}

	// 【 목적 】타율 관련 챌린지 타입인지 체크
	public static bool IsAtkType(E_CHALLENGE_TYPE eType)
	{
		// Returns true for the twelve listed types. Any other value, including one outside the
		// enum, gives false.
		switch (eType)
		{
			case E_CHALLENGE_TYPE.eCT_Hit:		// 1루타
			case E_CHALLENGE_TYPE.eCT_Double:	// 2루타
			case E_CHALLENGE_TYPE.eCT_Triple:	// 3루타
			case E_CHALLENGE_TYPE.eCT_Homerun:	// 홈런
			case E_CHALLENGE_TYPE.eCT_SacrificeBunt:	// 희생번트
			case E_CHALLENGE_TYPE.eCT_StealBase:	// 도루
			case E_CHALLENGE_TYPE.eCT_SacrificeFly:	// 희생타
			case E_CHALLENGE_TYPE.eCT_CyclingHit:	// 4타수 0사사구
			case E_CHALLENGE_TYPE.eCT_WorkOffHomeRun:	// 개시 1타석 2연타 홈런
			case E_CHALLENGE_TYPE.eCT_WorkOffHit:	// 개시 1타석 2연타 장타
			case E_CHALLENGE_TYPE.eCT_Cut:		// 5타석 이상 안타
			case E_CHALLENGE_TYPE.eCT_RBI:		// 4점 이상 득점
			return true;

			default:
			return false;
		}
	}
}
