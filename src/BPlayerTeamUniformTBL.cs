/*
 * Loads team uniform definitions, one comma-separated row per line, into a dictionary keyed by the
 * uniform UID in the first column. Each row holds the name, year, team UID and dugout name, then
 * one mesh number per TEAM_UNIFORM slot, one color ID per PJ_COLOR slot, and the photo name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;


public class BPlayerTeamUniform
{
    public uint m_UID;
    public string m_Name;
    public ushort m_Year = 1900;
    public uint m_TeamUID;
    public string m_DugOut;
    /// <summary>
    /// Both arrays are sized by the enum's MAX member, so adding an enum member before MAX also
    /// adds a column to every row.
    /// </summary>
    public int[] m_Mesh = new int[(int)TEAM_UNIFORM.e_TU_MAX];
    public uint[] m_ColorID = new uint[(int)PJ_COLOR.ePC_MAX];
	public string m_UniformPhoto;
}

public class BplayerTeamUniformTBL : ClassObject
{
    Dictionary<uint, BPlayerTeamUniform> m_PlayerTeamUniformTBL;

    public BplayerTeamUniformTBL()
	{
		m_PlayerTeamUniformTBL = new Dictionary<uint, BPlayerTeamUniform>();
	}
	~BplayerTeamUniformTBL()
	{
	}

    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_PLAYERTEAMUNIFORM_TBL;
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
            BPlayerTeamUniform _puni = new BPlayerTeamUniform();
			int _nCnt = 0;
            _puni.m_UID = uint.Parse(_sLine[_nCnt++]);
            _puni.m_Name = _sLine[_nCnt++];
			// ushort.Parse accepts 0 to 65535; a negative or larger year throws OverflowException.
			// The 1900 default is always replaced here.
			_puni.m_Year = ushort.Parse(_sLine[_nCnt++]);
            _puni.m_TeamUID = uint.Parse(_sLine[_nCnt++]);
            _puni.m_DugOut = _sLine[_nCnt++];

            // Mesh slots from eTU_START up to e_TU_MAX are read in order; any slots below
            // eTU_START keep 0.
            for (TEAM_UNIFORM j = TEAM_UNIFORM.eTU_START; j < TEAM_UNIFORM.e_TU_MAX; j++)
				_puni.m_Mesh[(int)j] = int.Parse(_sLine[_nCnt++]);

            for (PJ_COLOR j = PJ_COLOR.ePC_NUMBER1; j < PJ_COLOR.ePC_MAX; j++)
            {
                _puni.m_ColorID[(int)j] = uint.Parse(_sLine[_nCnt++]);
            }
			_puni.m_UniformPhoto = _sLine[_nCnt++];

            m_PlayerTeamUniformTBL.Add(_puni.m_UID, _puni);
		}
        Debug.LogWarning("-Player m_PlayerTeamUniformTBL Data " + m_PlayerTeamUniformTBL.Count + " Loaded!!");

		_srStreamReader.Close();
		_stm.Close();
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

    /// <summary>
    /// Looks up by the first-column UID; a missing key gives false and null.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerTeamUniform pData)
	{
        if (m_PlayerTeamUniformTBL.TryGetValue(playerID, out pData))
            return true;
		return false;
	}
}
