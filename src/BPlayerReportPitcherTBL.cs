/*
 * Defines the pitcher report record and loads a comma-separated table of them into a dictionary
 * keyed by UID. The loader fills the course and pitch arrays in enum order, and the two getters
 * read them back by casting the same enums to indexes. Initialize must run before FindFromTBL
 * returns anything.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class BPlayerReportPitcher
{
	public uint m_UID;

	/// <summary>
	/// Filled by LoadData in BPLAYER_COURSE order and read back by GetCourseData through the same
	/// enum cast.
	/// </summary>
	public byte[] m_PitcherCourse = new byte[9];

	/// <summary>
	/// Signed, unlike the batter pitch values, so entries can range from -128 to 127.
	/// </summary>
	public sbyte[] m_PitcherPitch = new sbyte[8];

	public byte GetCourseData(BPLAYER_COURSE bCourse)
	{
		return m_PitcherCourse[(int)bCourse];
	}

	public sbyte GetPitchData(BPLAYER_PITCH bPitch)
	{
		return m_PitcherPitch[(int)bPitch];
	}
}

public class BPlayerReportPitcherTBL : ClassObject
{
	private Dictionary<uint, BPlayerReportPitcher> m_PlayerReportPitcherTBL;

	public BPlayerReportPitcherTBL()
	{
		m_PlayerReportPitcherTBL = new Dictionary<uint, BPlayerReportPitcher>();
	}

	~BPlayerReportPitcherTBL()
	{
		m_PlayerReportPitcherTBL = null;
	}

	public override int GetClassType()
	{
		return 8;
	}

	private bool LoadData(string tblName)
	{
		UnityEngine.TextAsset textAsset = TBLManager.GetTextAsset(tblName);
		if (null == textAsset)
		{
			return false;
		}
		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
		string line = null;
		while (!sr.EndOfStream)
		{
			BPlayerReportPitcher pData = new BPlayerReportPitcher();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			pData.m_UID = uint.Parse(vals[offset++]);
			for (BPLAYER_COURSE kind = BPLAYER_COURSE.eBPC_LU; kind < BPLAYER_COURSE.eBPC_MAX; kind++)
			{
				pData.m_PitcherCourse[(int)kind] = byte.Parse(vals[offset++]);
			}
			for (BPLAYER_PITCH kind2 = BPLAYER_PITCH.eBP_PITCH1; kind2 < BPLAYER_PITCH.eBP_PITCH_MAX; kind2++)
			{
				// sbyte.Parse accepts a leading minus sign and throws for values outside
				// -128..127.
				pData.m_PitcherPitch[(int)kind2] = sbyte.Parse(vals[offset++]);
			}
			// A duplicate UID makes Dictionary.Add throw and ends the load.
			m_PlayerReportPitcherTBL.Add(pData.m_UID, pData);
		}
		UnityEngine.Debug.LogWarning("-Player m_PlayerReportPitcherTBL Data " + m_PlayerReportPitcherTBL.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayerReportPitcher pData)
	{
		if (m_PlayerReportPitcherTBL.TryGetValue(playerID, out pData))
		{
			return true;
		}
		return false;
	}
}
