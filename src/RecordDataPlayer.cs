/*
 * Pairs a team and player card with one PlayerRecord and a defence position, and turns the
 * record's counts into one score. Both scoring methods overwrite slot 0 of the same record array
 * with a weighted sum of other slots, so the last one run decides slot 0.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class RecordDataPlayer
{
	public KBO_TEAM m_TeamUID;

	public int m_nPlayerCardUID;

	/// <summary>
	/// Starts at -1, and no method here changes it, so it stays -1 unless a caller assigns the
	/// field.
	/// </summary>
	public int m_nDefencePosition = -1;

	public PlayerRecord m_Record = new PlayerRecord();

	public int GetTotalRecordValue(PLAYERCARD_RECORD eRecordType)
	{
		return m_Record.m_Record[(int)eRecordType];
	}

	public PlayerRecord GetTotalRecord()
	{
		return m_Record;
	}

	public int GetDefensePosition()
	{
		return m_nDefencePosition;
	}

	public void CalcBatterGP()
	{
		// Cleared first so that a repeat call recomputes the score instead of adding onto the
		// previous one.
		m_Record.m_Record[0] = 0;
		m_Record.m_Record[0] += m_Record.m_Record[10] * 5;
		m_Record.m_Record[0] += m_Record.m_Record[3] * 10;
		m_Record.m_Record[0] += m_Record.m_Record[4] * 20;
		m_Record.m_Record[0] += m_Record.m_Record[5] * 30;
		m_Record.m_Record[0] += m_Record.m_Record[6] * 50;
		m_Record.m_Record[0] += m_Record.m_Record[9] * 10;
		m_Record.m_Record[0] += m_Record.m_Record[12] * 5;
		m_Record.m_Record[0] += m_Record.m_Record[7] * 5;
		m_Record.m_Record[0] += m_Record.m_Record[15] * 20;
		m_Record.m_Record[0] += m_Record.m_Record[14] * 5;
		m_Record.m_Record[0] += m_Record.m_Record[13] * 5;
		m_Record.m_Record[0] += m_Record.m_Record[8] * -5;
		m_Record.m_Record[0] += m_Record.m_Record[16] * -10;
		// Subtracts 5 for each unit of GetAB minus GetHits; for example, 4 and 1 give -15.
		m_Record.m_Record[0] += (m_Record.GetAB() - m_Record.GetHits()) * -5;
		m_Record.m_Record[0] += m_Record.m_Record[17] * -5;
	}

	public void CalcPitcherGP()
	{
		m_Record.m_Record[0] = 0;
		m_Record.m_Record[0] += m_Record.m_Record[21] * 100;
		// Integer division drops remainders: 7 gives 7/3 = 2, so it adds 20, and zero or below
		// adds nothing.
		m_Record.m_Record[0] += ((m_Record.m_Record[19] <= 0) ? 0 : (m_Record.m_Record[19] / 3 * 10));
		m_Record.m_Record[0] += m_Record.m_Record[31] * 10;
		m_Record.m_Record[0] += m_Record.m_Record[23] * 40;
		m_Record.m_Record[0] += m_Record.m_Record[24] * 20;
		m_Record.m_Record[0] += m_Record.m_Record[22] * -25;
		// Slot 29 is weighted again on the next line, so each unit there costs -13 in total.
		m_Record.m_Record[0] += (m_Record.m_Record[28] + m_Record.m_Record[29]) * -3;
		m_Record.m_Record[0] += m_Record.m_Record[29] * -10;
		m_Record.m_Record[0] += m_Record.m_Record[30] * -5;
		m_Record.m_Record[0] += m_Record.m_Record[32] * -10;
		m_Record.m_Record[0] += m_Record.m_Record[26] * 25;
		m_Record.m_Record[0] += m_Record.m_Record[27] * 25;
		m_Record.m_Record[0] += m_Record.m_Record[25] * -25;
	}
}
