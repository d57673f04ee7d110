/*
 * Loads promotion grade rows into a list in file order, so duplicate keys are allowed. FindFromTBL
 * matches rows on position and current grade, not on UID. Initialize has to run before any lookup
 * can succeed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BPromotionAddGradeData
{
	public int m_nUID;

	public byte m_btPos;

	public byte m_btType;

	public string m_szGrade1 = string.Empty;

	public string m_szGrade2 = string.Empty;

	public int m_nUsePoint;

	public string m_szText = string.Empty;
}

public class BPromotionAddGradeTBL : ClassObject
{
	/// <summary>
	/// This is a list rather than a dictionary, so several rows may share a position and grade
	/// pair.
	/// </summary>
	private List<BPromotionAddGradeData> m_BPromotionAddGradeList;

	public BPromotionAddGradeTBL()
	{
		m_BPromotionAddGradeList = new List<BPromotionAddGradeData>();
	}

	~BPromotionAddGradeTBL()
	{
	}

	public override int GetClassType()
	{
		return 112;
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
			BPromotionAddGradeData pData = new BPromotionAddGradeData();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			pData.m_nUID = int.Parse(vals[offset++]);
			pData.m_btPos = byte.Parse(vals[offset++]);
			pData.m_btType = byte.Parse(vals[offset++]);
			pData.m_szGrade1 = vals[offset++];
			pData.m_szGrade2 = vals[offset++];
			pData.m_nUsePoint = int.Parse(vals[offset++]);
			// The split has no quoting, so any comma inside the text would shift or drop columns.
			// The text is also the last column read.
			pData.m_szText = vals[offset++];
			this.m_BPromotionAddGradeList.Add(pData);
		}
		Debug.LogWarning("-BPromotionAddGradeTBL Data " + this.m_BPromotionAddGradeList.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	/// <summary>
	/// Does a linear scan and returns the first row, in file order, whose position and first grade
	/// both match. The grade comparison is ordinal and case-sensitive. Returns null when no row
	/// matches.
	/// </summary>
	public BPromotionAddGradeData FindFromTBL(byte btPos, string szCurGrade)
	{
		BPromotionAddGradeData result = null;
		for (int i = 0; i < this.m_BPromotionAddGradeList.Count; i++)
		{
			if (m_BPromotionAddGradeList[i].m_btPos == btPos && m_BPromotionAddGradeList[i].m_szGrade1 == szCurGrade)
			{
				result = this.m_BPromotionAddGradeList[i];
				break;
			}
		}
		return result;
	}
}
