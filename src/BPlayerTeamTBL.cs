/*
 * Loads team rows, each holding a name and many icon and image name strings, into a dictionary
 * keyed by UID. FindFromTBL gives lookup after Initialize has run. Unlike most of the tables here,
 * LoadData logs nothing when it finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class BPlayerTeam
{
	public uint m_UID;

	public string m_Name;

	/// <summary>
	/// The field declaration order does not match the file's column order. LoadData is the
	/// reference for which column fills which field.
	/// </summary>
	public string m_BigIcon;

	public string m_MidIcon;

	public string m_BigMidIcon;

	public string m_SmallIcon;

	public string m_BackGround;

	public string m_InitialIcon;

	public string m_MiniIcon;

	public string m_PostSeasonIcon;

	public string m_NewIcon;

	public string m_NewIcon_S;

	public string m_NewIcon_M;

	public string m_NewIcon_L;

	public string m_PlayerCardLogo;

	public string m_PlayerCardNameBar2014;

	public string m_NewIcon_AI_Home;

	public string m_NewIcon_AI_Away;
}

public class BPlayerTeamTBL : ClassObject
{
	private Dictionary<uint, BPlayerTeam> m_PlayerTeamTBL;

	public BPlayerTeamTBL()
	{
		m_PlayerTeamTBL = new Dictionary<uint, BPlayerTeam>();
	}

	~BPlayerTeamTBL()
	{
	}

	public override int GetClassType()
	{
		return 9;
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
			BPlayerTeam pData = new BPlayerTeam();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;

			// Each row has 18 columns: the UID, the name, then 16 strings stored as read. Extra
			// columns are ignored, and fewer make the indexing throw.
			pData.m_UID = uint.Parse(vals[offset++]);
			pData.m_Name = vals[offset++];
			pData.m_BigIcon = vals[offset++];
			// After BigIcon, the file gives SmallIcon, BigMidIcon, MidIcon, InitialIcon and
			// BackGround in that order.
			pData.m_SmallIcon = vals[offset++];
			pData.m_BigMidIcon = vals[offset++];
			pData.m_MidIcon = vals[offset++];
			pData.m_InitialIcon = vals[offset++];
			pData.m_BackGround = vals[offset++];
			pData.m_MiniIcon = vals[offset++];
			pData.m_PostSeasonIcon = vals[offset++];
			pData.m_NewIcon = vals[offset++];
			pData.m_NewIcon_S = vals[offset++];
			pData.m_NewIcon_M = vals[offset++];
			pData.m_NewIcon_L = vals[offset++];
			pData.m_PlayerCardLogo = vals[offset++];
			pData.m_PlayerCardNameBar2014 = vals[offset++];
			pData.m_NewIcon_AI_Home = vals[offset++];
			pData.m_NewIcon_AI_Away = vals[offset++];

			// A repeated UID makes Add throw.
			m_PlayerTeamTBL.Add(pData.m_UID, pData);
		}
		sr.Close();
		stream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayerTeam pData)
	{
		if (m_PlayerTeamTBL.TryGetValue(playerID, out pData))
		{
			return true;
		}
		return false;
	}
}
