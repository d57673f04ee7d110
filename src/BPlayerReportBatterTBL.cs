/*
 * Reads a comma-separated text asset of batter report rows into a dictionary keyed by each row's
 * first column and answers lookups by that key. Initialize has to run before FindFromTBL; until
 * then the dictionary built by the constructor is empty and every lookup returns false.
 */
using System.Collections.Generic;
using System.IO;

public class BPlayerReportBatterTBL : ClassObject
{
	private Dictionary<uint, BPlayerReportBatter> m_PlayerReportBatterTBL;

	public BPlayerReportBatterTBL()
	{
		m_PlayerReportBatterTBL = new Dictionary<uint, BPlayerReportBatter>();
	}

	~BPlayerReportBatterTBL()
	{
		m_PlayerReportBatterTBL = null;
	}

	public override int GetClassType()
	{
		return 7;
	}

	private bool LoadData(string tblName)
	{
		UnityEngine.TextAsset textAsset = TBLManager.GetTextAsset(tblName);
		if (null == textAsset)
		{
			// A missing asset leaves the table empty rather than throwing.
			return false;
		}
		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
		string line = null;
		while (!sr.EndOfStream)
		{
			BPlayerReportBatter pData = new BPlayerReportBatter();
			line = sr.ReadLine();
			// Each row is the UID, then one byte per BPLAYER_COURSE value from eBPC_LU up to
			// eBPC_MAX, then one byte per BPLAYER_PITCH value. Extra columns are ignored, and too
			// few make the indexing throw.
			string[] vals = line.Split(","[0]);
			int offset = 0;
			pData.m_UID = uint.Parse(vals[offset++]);
			for (BPLAYER_COURSE kind = BPLAYER_COURSE.eBPC_LU; kind < BPLAYER_COURSE.eBPC_MAX; kind++)
			{
				pData.m_BatterCourse[(int)kind] = byte.Parse(vals[offset++]);
			}
			for (BPLAYER_PITCH kind2 = BPLAYER_PITCH.eBP_PITCH1; kind2 < BPLAYER_PITCH.eBP_PITCH_MAX; kind2++)
			{
				pData.m_BatterPitch[(int)kind2] = byte.Parse(vals[offset++]);
			}
			// Dictionary.Add throws on a repeated UID, so a duplicate row stops the load.
			m_PlayerReportBatterTBL.Add(pData.m_UID, pData);
		}
		UnityEngine.Debug.LogWarning("-Player m_PlayerReportBatterTBL Data " + m_PlayerReportBatterTBL.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayerReportBatter pData)
	{
		if (m_PlayerReportBatterTBL.TryGetValue(playerID, out pData))
		{
			return true;
		}
		return false;
	}
}
