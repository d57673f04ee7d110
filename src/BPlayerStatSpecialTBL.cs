/*
 * Loads per-UID special stat rows and turns each row's condition weights into running totals.
 * GetRandomCondition uses those totals as thresholds for a roll from 0 to 99 to pick a condition
 * state. The weighted pick only makes sense after LoadData has built the cumulative values.
 * Lookups go through FindFromTBL once Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class BPlayerStatSpecial
{
	public uint m_UID;

	public short[] m_StatSpecial = new short[5];

	/// <summary>
	/// Holds running totals, not raw weights, because LoadData adds each column to the sum of the
	/// ones before it.
	/// </summary>
	public short[] m_StateCondition = new short[5];

	public BPLAYER_CONDITION_STATE GetRandomCondition()
	{
		// The roll runs from 0 to 99 because the int overload of Range excludes its upper bound.
		int temp = UnityEngine.Random.Range(0, 100);

		// The checks run from WORST to BEST, and the first total above the roll wins. With totals
		// 5, 20, 80, 95, 100, a roll of 50 fails the first two checks and returns NORMAL.
		if (temp < m_StateCondition[(int)BPLAYER_CONDITION.eBPC_WORST])
		{
			return BPLAYER_CONDITION_STATE.eBPCS_WORST;
		}
		else if (temp < m_StateCondition[(int)BPLAYER_CONDITION.eBPC_BAD])
		{
			return BPLAYER_CONDITION_STATE.eBPCS_BAD;
		}
		else if (temp < m_StateCondition[(int)BPLAYER_CONDITION.eBPC_NORMAL])
		{
			return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
		}
		else if (temp < m_StateCondition[(int)BPLAYER_CONDITION.eBPC_GOOD])
		{
			return BPLAYER_CONDITION_STATE.eBPCS_GOOD;
		}
		else if (temp < m_StateCondition[(int)BPLAYER_CONDITION.eBPC_BEST])
		{
			return BPLAYER_CONDITION_STATE.eBPCS_BEST;
		}

		// This is reached only when the totals add up to less than the roll, for example weights
		// summing to 90 with a roll of 95.
		return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
	}
}

public class BPlayerStatSpecialTBL : ClassObject
{
	private Dictionary<uint, BPlayerStatSpecial> m_PlayerStatSpecialTBL;

	public BPlayerStatSpecialTBL()
	{
		m_PlayerStatSpecialTBL = new Dictionary<uint, BPlayerStatSpecial>();
	}

	~BPlayerStatSpecialTBL()
	{
	}

	public override int GetClassType()
	{
		return 6;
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
			BPlayerStatSpecial pData = new BPlayerStatSpecial();
			line = sr.ReadLine();
			string[] vals = line.Split(","[0]);
			int offset = 0;
			pData.m_UID = uint.Parse(vals[offset++]);


			for (BPLAYER_STATSPECIAL kind = BPLAYER_STATSPECIAL.eBPSS_KIND1; kind < BPLAYER_STATSPECIAL.eBPSS_MAX; kind++)
			{
				pData.m_StatSpecial[(int)kind] = short.Parse(vals[offset++]);
			}

			// Accumulating here gives the thresholds. For example, weights 10, 20, 40, 20, 10 are
			// stored as 10, 30, 70, 90, 100.
			short addValue = 0;
			for (int i = 0; i < (int)BPLAYER_CONDITION.eBPC_MAX; ++i)
			{
				addValue += short.Parse(vals[offset++]);
				pData.m_StateCondition[i] = addValue;
			}
			
			m_PlayerStatSpecialTBL.Add(pData.m_UID, pData);
		}
		UnityEngine.Debug.LogWarning("-Player m_PlayerStatSpecialTBL Data " + m_PlayerStatSpecialTBL.Count + " Loaded!!");
		sr.Close();
		stream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint StatSpecialID, out BPlayerStatSpecial pData)
	{
		if (m_PlayerStatSpecialTBL.TryGetValue(StatSpecialID, out pData))
		{
			return true;
		}

		return false;
	}
}
