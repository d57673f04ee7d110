/*
 * Keeps every tutorial page row in a list and, on request, builds a dictionary of one tutorial
 * type's pages keyed by page number. FindFromTBL must run before m_TutorialDictionary is read, and
 * each call replaces what the previous call put there.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BTutorialTBL : ClassObject
{
    /// <summary>
    /// These numbers match the first column of each row, which FindFromTBL compares against.
    /// </summary>
    public enum TUTORIAL_TYPE
    {
        eTT_FRIENDLY = 1,
        eTT_BATTING = 2,
        eTT_CHALLENGE = 3,
        eTT_LEAGUE = 4,
        eTT_NETWORK = 5,
        eTT_TEAMMANAGE_PLAYER = 6,
        eTT_TEAMMANAGE_TEAMDECK = 7,
        eTT_TEAMMANAGE_ENCHANT = 8,
        eTT_TEAMMANAGE_MIX = 9,
        eTT_OFFENCE = 10,
        eTT_DEFENCE = 11
    }
	private List<BTutorialData> m_TutorialDataTBL;



    public Dictionary<int, BTutorialData> m_TutorialDictionary;

	
	public BTutorialTBL()
	{
        m_TutorialDataTBL = new List<BTutorialData>();
        m_TutorialDictionary = new Dictionary<int, BTutorialData>();

	}
	~BTutorialTBL()
	{
	}

    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_TUTORIAL_TBL;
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
            BTutorialData _ts1 = new BTutorialData();
            int _nCnt = 0;
            _ts1.m_Type = int.Parse(_sLine[_nCnt++]);
            _ts1.m_Page = int.Parse(_sLine[_nCnt++]);
            _ts1.m_Title = _sLine[_nCnt++];
            _ts1.m_ImgFileName = _sLine[_nCnt++];
            // Text columns are split on commas too. A comma inside the title shifts the image and
            // description columns, and a comma inside the description cuts it short.
            _ts1.m_Desc = _sLine[_nCnt++];

            m_TutorialDataTBL.Add(_ts1);
        }
        Debug.LogWarning("-BTutorialTBL Data " + m_TutorialDataTBL.Count + " Loaded!!");

        _srStreamReader.Close();
        _stm.Close();
        return true;
    }
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(TUTORIAL_TYPE type)
	{
        // The dictionary is cleared first so that pages from an earlier type never mix in. If two
        // rows share a type and page, Add throws partway and leaves the dictionary partly filled.
        m_TutorialDictionary.Clear();

        foreach (BTutorialData data in m_TutorialDataTBL)
        {
            if(data.m_Type == (int)type)
                m_TutorialDictionary.Add(data.m_Page, data);
        }

        if (m_TutorialDictionary.Count == 0) return false;
		return true;
	}
}
