/*
 * Loads position names in two languages, keyed by a byte ID, from a comma-separated text asset and
 * returns them by ID. Initialize must run before FindFromTBL.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BPlayerPositionId
{
	public byte m_UID;
	public string m_KorPosition;
	public string m_EngPosition;
};

public class BPlayerPositionIdTBL : ClassObject
{

	private Dictionary<byte, BPlayerPositionId> m_BPlayerPositionIdTBL;

	public BPlayerPositionIdTBL()
	{
        m_BPlayerPositionIdTBL = new Dictionary<byte, BPlayerPositionId>();
    }

	~BPlayerPositionIdTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)TBL_NAME.eTN_PLAYER_POSITION_ID_TBL;
	}

	private bool LoadData(string tblName)
	{
        TextAsset textAsset = TBLManager.GetTextAsset(tblName);

		if (null == textAsset) return false;

		MemoryStream mem = new MemoryStream(textAsset.bytes);
		StreamReader readerData = new StreamReader(mem, Encoding.UTF8);

		string read = null;

		while (!readerData.EndOfStream)
		{
			read = readerData.ReadLine();

			// Names cannot contain commas, because the line is split on each comma with no
			// quoting.
			string[] words = read.Split(',');

			BPlayerPositionId BPlayerPositionIdData = new BPlayerPositionId();

			int wordCnt = 0;

			// Columns are the ID, then the two position names. The ID must parse as a byte from 0
			// to 255 or byte.Parse throws, and a repeated ID makes Add throw.
			BPlayerPositionIdData.m_UID = byte.Parse(words[wordCnt++]);
			BPlayerPositionIdData.m_KorPosition = words[wordCnt++];
			BPlayerPositionIdData.m_EngPosition = words[wordCnt++];

			m_BPlayerPositionIdTBL.Add(BPlayerPositionIdData.m_UID, BPlayerPositionIdData);
		}


		Debug.LogWarning("-Player m_BPlayerPositionIdTBL Data " + m_BPlayerPositionIdTBL.Count.ToString() + " Loaded!!");

		readerData.Close();
		mem.Close();

        return true;
	}



	public bool Initialize(string tblName)
	{
		return this.LoadData(tblName);
	}

	/// <summary>
	/// Returns false with pData null when the ID was not loaded.
	/// </summary>
	public bool FindFromTBL(byte positionID, out BPlayerPositionId pData)
	{
		return this.m_BPlayerPositionIdTBL.TryGetValue(positionID, out pData);
	}

};
