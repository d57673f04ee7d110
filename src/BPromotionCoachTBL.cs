/*
 * Loads promotion coach rows of integer stats plus a comment into a dictionary keyed by UID.
 * FindFromTBL returns the row, or null when the UID is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BPromotionCoachData
{
	public int m_nUID;

	public int m_nLineUp;

	public int m_nAB;

	public int m_nHit;

	public int m_nInning;

	public int m_nError;

	public string m_szComment = string.Empty;

	public int m_Result;
}

public class BPromotionCoachTBL : ClassObject
{
	private Dictionary<int, BPromotionCoachData> m_BPromotionCoachList;

	public BPromotionCoachTBL()
	{
		m_BPromotionCoachList = new Dictionary<int, BPromotionCoachData>();
	}

	~BPromotionCoachTBL()
	{
	}

	public override int GetClassType()
	{
		return 107;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	private bool LoadData(string tblName)
	{
		TextAsset textAsset = TBLManager.GetTextAsset(tblName);
		if (null == textAsset)
		{
			return false;
		}
		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
		string line = null;
		while (!sr.EndOfStream)
		{
			BPromotionCoachData pData = new BPromotionCoachData();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			// Columns run UID, five integers, the comment and a final integer. The comment sits
			// before the last column, so a comma inside it would break that last integer's parse.
			pData.m_nUID = int.Parse(vals[offset++]);
			pData.m_nLineUp = int.Parse(vals[offset++]);
			pData.m_nAB = int.Parse(vals[offset++]);
			pData.m_nHit = int.Parse(vals[offset++]);
			pData.m_nInning = int.Parse(vals[offset++]);
			pData.m_nError = int.Parse(vals[offset++]);
			pData.m_szComment = vals[offset++];
			pData.m_Result = int.Parse(vals[offset++]);
			// Add throws on a repeated UID.
			this.m_BPromotionCoachList.Add(pData.m_nUID, pData);
		}
		Debug.LogWarning("-Player BMissionSingleTBL Data " + this.m_BPromotionCoachList.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	/// <summary>
	/// Callers must check for null, because a missing UID gives null rather than an exception.
	/// </summary>
	public BPromotionCoachData FindFromTBL(int nUID)
	{
		BPromotionCoachData result;
		if (this.m_BPromotionCoachList.TryGetValue(nUID, out result))
		{
			return result;
		}
		return null;
	}
}
