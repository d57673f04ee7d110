/*
 * Loads challenge text rows of UID, type and text. Every text is kept by UID and, when its type is
 * not 0, also by type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BChallengeStringTBL : ClassObject
{
    Dictionary<uint, string> hash;
    Dictionary<int, string> hashType;

    public BChallengeStringTBL()
    {
        hash = new Dictionary<uint, string>();
        hashType = new Dictionary<int, string>();
    }
    ~BChallengeStringTBL()
    {
        hash.Clear();
        hash = null;
        hashType.Clear();
        hashType = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_CHALLENGESTRING_TBL;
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

            uint nUID = uint.Parse(_sLine[_cnt++]);
            int nType = int.Parse(_sLine[_cnt++]);
            // Rows are split on every comma, so a text containing a comma keeps only the part
            // before it, and the later parts are ignored.
            string szText = _sLine[_cnt++];
            hash.Add(nUID, szText);
            // Type 0 may repeat across rows, but a repeated nonzero type makes Add throw, as does
            // a repeated UID above.
            if (nType != 0)
                hashType.Add( nType, szText );
        }
        Debug.LogWarning("-BChallengeStringTBL Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    public bool FindFromTBL(uint nUID, out string szText)
    {
        return hash.TryGetValue(nUID, out szText);
    }

	/// <summary>
	/// Returns false for type 0, because rows of that type are never added here.
	/// </summary>
	public bool FindFromTBLType(int nType, out string szText)
	{
		return hashType.TryGetValue(nType, out szText);
	}
}
