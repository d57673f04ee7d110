/*
 * Loads team color rows, each holding a name and three float channel values, into a dictionary
 * keyed by UID. FindFromTBL gives lookup by that key after Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class BPlayerTeamColor
{
	public uint m_UID;

	public string m_Name;

	/// <summary>
	/// The default channel values of 1 apply only to records built outside LoadData, since every
	/// loaded row overwrites all three.
	/// </summary>
	public float m_RValue = 1f;

	public float m_GValue = 1f;

	public float m_BValue = 1f;
}

public class BPlayerTeamColorTBL : ClassObject
{
	private Dictionary<uint, BPlayerTeamColor> m_PlayerTeamColorTBL;

	public BPlayerTeamColorTBL()
	{
		m_PlayerTeamColorTBL = new Dictionary<uint, BPlayerTeamColor>();
	}

	~BPlayerTeamColorTBL()
	{
	}

	public override int GetClassType()
	{
		return 12;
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
			BPlayerTeamColor pData = new BPlayerTeamColor();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			pData.m_UID = uint.Parse(vals[offset++]);
			pData.m_Name = vals[offset++];
			// The channels are parsed with the invariant culture and are not clamped, so values
			// outside 0..1 are stored exactly as written in the file.
			pData.m_RValue = float.Parse(vals[offset++], System.Globalization.CultureInfo.InvariantCulture);
			pData.m_GValue = float.Parse(vals[offset++], System.Globalization.CultureInfo.InvariantCulture);
			pData.m_BValue = float.Parse(vals[offset++], System.Globalization.CultureInfo.InvariantCulture);
			
			// A duplicate UID makes Add throw and stops loading the remaining rows.
			m_PlayerTeamColorTBL.Add(pData.m_UID, pData);
		}
		UnityEngine.Debug.LogWarning("-Player m_PlayerTeamColorTBL Data " + m_PlayerTeamColorTBL.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayerTeamColor pData)
	{
		if (m_PlayerTeamColorTBL.TryGetValue(playerID, out pData))
		{
			return true;
		}
		return false;
	}
}
