/*
 * Loads per-season promotion reward rows into a dictionary keyed by season number. FindFromTBL
 * passes the lookup straight through to TryGetValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BPromotionMatchresult
{
	public int nSeasonNumber;

	public int nRewardGold;

	public int nRewardTrainingPoint;

	public int nPlayLevel;
}

public class BPromotionMatchresultTBL : ClassObject
{
	/// <summary>
	/// Keyed by nSeasonNumber, the first column, so each season can appear only once in the file.
	/// </summary>
	private Dictionary<int, BPromotionMatchresult> m_nMatchResultList;

	public BPromotionMatchresultTBL()
	{
		m_nMatchResultList = new Dictionary<int, BPromotionMatchresult>();
	}

	~BPromotionMatchresultTBL()
	{
	}

	public override int GetClassType()
	{
		return 111;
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
			BPromotionMatchresult pData = new BPromotionMatchresult();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			pData.nSeasonNumber = int.Parse(vals[offset++]);
			pData.nRewardGold = int.Parse(vals[offset++]);
			pData.nRewardTrainingPoint = int.Parse(vals[offset++]);
			pData.nPlayLevel = int.Parse(vals[offset++]);
			// A repeated season number makes Add throw.
			m_nMatchResultList.Add(pData.nSeasonNumber, pData);
		}
		Debug.LogWarning("-Player BPromotionMatchresultTBL Data " + this.m_nMatchResultList.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public bool FindFromTBL(int nSeason, out BPromotionMatchresult pOut)
	{
		// On a miss this returns false and sets pOut to null.
		return m_nMatchResultList.TryGetValue(nSeason, out pOut);
	}
}
