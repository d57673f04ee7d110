/*
 * Loads pitch type rows from the table asset bundle into a dictionary keyed by UID. It offers two
 * queries: a direct lookup, and a grouping of every row that shares a pitching type. Unlike the
 * other tables, it gets its text through AssetBundleManager and logs an error when the asset is
 * missing. Each row has a fixed order of 18 columns, which LoadData reads strictly left to right.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class BPlayerStatePitcherPitch
{
	public uint m_UID;
	public string m_KorName;
	public string m_EngName;
	public string m_Icon;
	public string m_ButtonIcon;
	/// <summary>
	/// Also serves as the key in the dictionary built by FindFromTBLByPitchingType.
	/// </summary>
	public byte m_Type;
	public byte m_PitchTurn;
	public byte m_PitchTurnCount4050;
	public byte m_PitchTurnCount5160;
	public byte m_PitchTurnCount6170;
	public byte m_PitchTurnCount7180;
	public byte m_PitchTurnCount8190;
	public byte m_PitchTurnCount91100;
	public float m_PitchStartX100;
	public float m_PitchStartX40;
	public float m_PitchStartY100;
	public float m_PitchStartY40;
	/// <summary>
	/// The last column of a row, and the filter value for FindFromTBLByPitchingType.
	/// </summary>
	public byte m_btPitchingType;
}

public class BPlayerStatePitcherPitchTBL : ClassObject
{
	private Dictionary<uint, BPlayerStatePitcherPitch> m_PlayerStatePitcherPitchTBL;

	public BPlayerStatePitcherPitchTBL()
	{
		m_PlayerStatePitcherPitchTBL = new Dictionary<uint, BPlayerStatePitcherPitch>();
	}

	~BPlayerStatePitcherPitchTBL()
	{
	}

	public override int GetClassType()
	{
		return 18;
	}

	private bool LoadData(string tblName)
	{
		// The as-cast yields null both when nothing is loaded and when the loaded object is not a
		// TextAsset, and either case takes the error path.
		UnityEngine.TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as UnityEngine.TextAsset;
		if (textAsset == null)
		{
			UnityEngine.Debug.LogError(" BPlayerStatePitcherPitchTBL LoadData Resource Error!!");
			return false;
		}
		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
		string line = null;
		while (!sr.EndOfStream)
		{
			BPlayerStatePitcherPitch pData = new BPlayerStatePitcherPitch();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			// Columns run UID, two names, two icon names, then seven byte counts, four floats and
			// the pitching type byte. Removing or reordering any column shifts every later one.
			pData.m_UID = uint.Parse(vals[offset++]);
			pData.m_KorName = vals[offset++];
			pData.m_EngName = vals[offset++];
			pData.m_Icon = vals[offset++];
			pData.m_ButtonIcon = vals[offset++];
			pData.m_Type = byte.Parse(vals[offset++]);
			pData.m_PitchTurn = byte.Parse(vals[offset++]);
			pData.m_PitchTurnCount4050 = byte.Parse(vals[offset++]);
			pData.m_PitchTurnCount5160 = byte.Parse(vals[offset++]);
			pData.m_PitchTurnCount6170 = byte.Parse(vals[offset++]);
			pData.m_PitchTurnCount7180 = byte.Parse(vals[offset++]);
			pData.m_PitchTurnCount8190 = byte.Parse(vals[offset++]);
			pData.m_PitchTurnCount91100 = byte.Parse(vals[offset++]);
			// float.Parse uses the invariant culture, so the decimal point is read the same
			// in every locale.
			pData.m_PitchStartX100 = float.Parse(vals[offset++], CultureInfo.InvariantCulture);
			pData.m_PitchStartX40 = float.Parse(vals[offset++], CultureInfo.InvariantCulture);
			pData.m_PitchStartY100 = float.Parse(vals[offset++], CultureInfo.InvariantCulture);
			pData.m_PitchStartY40 = float.Parse(vals[offset++], CultureInfo.InvariantCulture);
			pData.m_btPitchingType = byte.Parse(vals[offset++]);
			// A repeated UID makes Add throw and aborts the rest of the load.
			m_PlayerStatePitcherPitchTBL.Add(pData.m_UID, pData);
		}
		UnityEngine.Debug.LogWarning("-Player m_PlayerStatePitcherPitchTBL Data " + m_PlayerStatePitcherPitchTBL.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayerStatePitcherPitch pData)
	{
		if (m_PlayerStatePitcherPitchTBL.TryGetValue(playerID, out pData))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Scans every loaded row and returns a new dictionary keyed by m_Type. When no row matches,
	/// the dictionary comes back empty rather than null.
	/// </summary>
	public void FindFromTBLByPitchingType(byte btType, out Dictionary<int, BPlayerStatePitcherPitch> pDataList)
	{
		pDataList = new Dictionary<int, BPlayerStatePitcherPitch>();

		foreach (var data in m_PlayerStatePitcherPitchTBL)
		{
			if( data.Value.m_btPitchingType == btType)
			{
				// If two matching rows share the same m_Type, Add throws. Each type value can
				// therefore appear only once per pitching type.
				pDataList.Add( data.Value.m_Type , data.Value);
			}
		}
	}

}
