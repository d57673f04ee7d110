/*
 * Holds the main player record and loads it from a comma-separated table keyed by UID. Each row
 * has 18 leading columns, 12 float base record values, a cheer string and three trailing numbers.
 * LoadData fills the dictionary, FindFromTBL looks players up by UID, and GetRandomPlayer picks
 * one entry uniformly by walking the dictionary. The two name helpers prefix the name with the
 * last two digits of a four-digit year.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class BPlayer
{
	public uint m_UID;

	public ushort m_TeamNo;

	/// <summary>
	/// These defaults only stand for fields of a BPlayer that LoadData has not filled, since every
	/// loaded row overwrites them.
	/// </summary>
	public ushort m_Year = 1900;

	public byte m_BackNo;

	public BPLAYER_DEF_POSITION m_MainPosition = BPLAYER_DEF_POSITION.eBPDP_CATCHER;

	public BPLAYER_SUB_POSITION m_SubPosition = BPLAYER_SUB_POSITION.eBPDP_NONE;

	public byte m_Age = 10;

	public string m_Name;

	public BPLAYER_HAND m_Hand;

	public BPLAYER_PITCHER_HAND m_PitcherHand;

	public uint m_HumanKind;

	public string m_BloodType;

	public string m_School;

	public uint m_PartsUID;

	public uint m_PositionUID;

	public uint m_StatSpecialUID;

	public uint m_ReportBatterUID;

	public uint m_ReportPitcherUID;

	public string m_PlayerCheer;

	public uint m_CardLogo;

	public byte m_Player_Foreigner;

	public byte m_Player_Retire;

	/// <summary>
	/// Always filled with exactly 12 values, which LoadData reads in file order.
	/// </summary>
	public float[] m_baseRecord = new float[12];

	public string GetPlayerName()
	{
		// Substring(2, 2) takes the third and fourth digits, so year 1987 with name Kim gives "87
		// Kim". A year under 1000 has too few digits, and Substring throws.
		return string.Format("{0} {1}", m_Year.ToString().Substring(2, 2), m_Name);
	}

	public string GetPlayerName2()
	{
		// Same as GetPlayerName but adds an apostrophe after the year digits, for example "87'
		// Kim".
		return string.Format("{0}\' {1}", m_Year.ToString().Substring(2, 2), m_Name);
	}
}

public class BPlayerTBL : ClassObject
{
	private Dictionary<uint, BPlayer> m_PlayerTBL;

	public BPlayerTBL()
	{
		m_PlayerTBL = new Dictionary<uint, BPlayer>();
	}

	~BPlayerTBL()
	{
		m_PlayerTBL = null;
	}

	public override int GetClassType()
	{
		return 0;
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
			BPlayer pData = new BPlayer();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);

			int offset = 0;

			pData.m_UID = uint.Parse(vals[offset++]);
			// The year comes before the team number in the file, even though the fields are
			// declared in the opposite order.
			pData.m_Year = ushort.Parse(vals[offset++]);
			pData.m_TeamNo = ushort.Parse(vals[offset++]);
			pData.m_Name = vals[offset++];
			pData.m_BackNo = byte.Parse(vals[offset++]);
			// The cast from Int32 does not check that the number names a defined enum member.
			pData.m_MainPosition = (BPLAYER_DEF_POSITION)(Int32.Parse(vals[offset++]));
			pData.m_SubPosition = (BPLAYER_SUB_POSITION)(Int32.Parse(vals[offset++]));
			pData.m_Age = byte.Parse(vals[offset++]);
			pData.m_Hand = (BPLAYER_HAND)(Int32.Parse(vals[offset++]));

			pData.m_PitcherHand = (BPLAYER_PITCHER_HAND)(Int32.Parse(vals[offset++]));
			pData.m_HumanKind = uint.Parse(vals[offset++]);
			pData.m_BloodType = vals[offset++];
			pData.m_School = vals[offset++];
			pData.m_PartsUID = uint.Parse(vals[offset++]);
			pData.m_PositionUID = uint.Parse(vals[offset++]);
			pData.m_StatSpecialUID = uint.Parse(vals[offset++]);
			pData.m_ReportBatterUID = uint.Parse(vals[offset++]);
			pData.m_ReportPitcherUID = uint.Parse(vals[offset++]);

			for (int i = 0; i < 12; i++)
			{
				// The invariant culture keeps the decimal point as '.' whatever the device locale.
				pData.m_baseRecord[i] = float.Parse(vals[offset++], System.Globalization.CultureInfo.InvariantCulture);
			}

			pData.m_PlayerCheer = vals[offset++];
			// A single "-" in the file means the player has no cheer, and it is stored as null.
			if (pData.m_PlayerCheer == "-")
				pData.m_PlayerCheer = null;

			pData.m_CardLogo = uint.Parse(vals[offset++]);
			pData.m_Player_Foreigner = byte.Parse(vals[offset++]);
			pData.m_Player_Retire = byte.Parse(vals[offset++]);
			// A row needs at least 34 columns. Extra columns are ignored, and a repeated UID makes
			// Add throw.
			m_PlayerTBL.Add(pData.m_UID, pData);
		}
		UnityEngine.Debug.LogWarning("-Player Data " + m_PlayerTBL.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayer pData)
	{
		if (m_PlayerTBL.TryGetValue(playerID, out pData))
		{
			return true;
		}
		return false;
	}

	public BPlayer GetRandomPlayer()
	{
		// The int overload excludes its upper bound, so the index falls in 0..Count-1. An empty
		// table gives an index of 0 and the loop below finds nothing.
		int findIndex = UnityEngine.Random.Range(0, m_PlayerTBL.Count);

		int count = 0;

		// Dictionaries have no indexer by position, so the method counts entries during
		// enumeration until it reaches the chosen index.
		foreach (KeyValuePair<uint, BPlayer> pair in m_PlayerTBL)
		{
			if (count == findIndex)
			{
				return pair.Value;
			}
			count++;
		}
		// Reached only when the table is empty.
		return null;
	}
}
