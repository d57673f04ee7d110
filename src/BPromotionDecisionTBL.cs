/*
 * Loads promotion decision rows into a dictionary keyed by UID. Each row holds four integers, a
 * float value and a comment. FindFromTBL returns the matching row, or null when the UID is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BPromotionDecisionData
{
	public int m_nUID;

	public int m_nLeague;

	public int m_nMatch;

	public int m_nPosition;

	public int m_nType;

	public float m_fValue;

	public string m_szComment = string.Empty;
}

public class BPromotionDecisionTBL : ClassObject
{
	private Dictionary<int, BPromotionDecisionData> m_BPromotionDecisionList;

	public BPromotionDecisionTBL()
	{
		m_BPromotionDecisionList = new Dictionary<int, BPromotionDecisionData>();
	}

	~BPromotionDecisionTBL()
	{
	}

	public override int GetClassType()
	{
		return 108;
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
			BPromotionDecisionData pData = new BPromotionDecisionData();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			pData.m_nUID = int.Parse(vals[offset++]);
			pData.m_nLeague = int.Parse(vals[offset++]);
			pData.m_nMatch = int.Parse(vals[offset++]);
			pData.m_nPosition = int.Parse(vals[offset++]);
			pData.m_nType = int.Parse(vals[offset++]);
			// The invariant culture makes '.' the decimal separator on every device locale.
			pData.m_fValue = float.Parse(vals[offset++], System.Globalization.CultureInfo.InvariantCulture);
			// The comment is the last column read, so a comma inside it only truncates the
			// comment.
			pData.m_szComment = vals[offset++];
			// A duplicate UID makes Add throw, so each UID must be unique in the file.
			this.m_BPromotionDecisionList.Add(pData.m_nUID, pData);
		}
		Debug.LogWarning("-Player BPromotionDecisionTBL Data " + this.m_BPromotionDecisionList.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public BPromotionDecisionData FindFromTBL(int nUID)
	{
		BPromotionDecisionData result;
		if (this.m_BPromotionDecisionList.TryGetValue(nUID, out result))
		{
			return result;
		}
		return null;
	}
}
