/*
 * Keeps the roster of players in a match and the baseball statistics attached to each player card.
 * PlayerCardLinkData lets a Unity object hold a reference to its PlayerCardDisplay. PlayerManager
 * stores Player_Test entries in one list, finds them by linear search and checks that the game
 * roles form exactly one batter and one pitcher. The temporary record classes pair a record type
 * with a value, optionally tagged with player and card IDs. PlayerRecord holds 35 integer
 * counters, derives rate stats from them, and writes point totals back into the GONG_POINT slot,
 * so counters must be filled before any getter or Calc method is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerCardLinkData : MonoBehaviour {
	
	/// <summary>
	/// Null until SetPlayerCardInfo is called, so the getter can return null.
	/// </summary>
	PlayerCardDisplay m_PlayerCardInfo;
	
	public void SetPlayerCardInfo ( PlayerCardDisplay info )
	{
		m_PlayerCardInfo = info;
	}
	
	public PlayerCardDisplay GetPlayerPlayerCardDisplay() { return m_PlayerCardInfo; }
}


public	class PlayerManager
{
	public PlayerManager()
	{
		m_PlayerList = new List<Player_Test>();
	}
	
	~PlayerManager()
	{
		m_PlayerList = null;
	}
	
	public bool Initialize()
	{

		return	true;
	}
	
	/// <summary>
	/// No duplicate check: adding the same ServerID twice keeps both entries, and FindPlayer then
	/// returns the earlier one.
	/// </summary>
	public void AddPlayer(uint ServerID, MAIN_ROLE eMainRole)
	{
		Player_Test newPlayer = new Player_Test();
		newPlayer.m_ServerID = ServerID;
		newPlayer.m_eMainRole = eMainRole;
		
		m_PlayerList.Add(newPlayer);
	}
	
	/// <summary>
	/// Linear search that returns the first player with a matching server ID, or null when none
	/// matches or the list is empty.
	/// </summary>
	public Player_Test FindPlayer(uint ID)
	{
		foreach(Player_Test player in m_PlayerList)
		{
			if(player.m_ServerID == ID)
				return player;
		}
		
		return null;
	}
	
	
	/// <summary>
	/// Same first-match search keyed by main role; roles are not unique in the list, so later
	/// players with the same role are unreachable here.
	/// </summary>
	public Player_Test FindPlayer(MAIN_ROLE eRole)
	{
		foreach(Player_Test player in m_PlayerList)
		{
			if(player.m_eMainRole == eRole)
				return player;
		}
		
		return null;
	}
	
	/// <summary>
	/// Game roles other than the three counted ones are ignored, so they neither help nor block the
	/// check; an empty list returns false because both required counts stay 0.
	/// </summary>
	public	bool	CheckGameRole()
	{
		int DefaultCount = 0;
		int BatterCount = 0;
		int PitcherCount = 0;
		
		foreach(Player_Test player in m_PlayerList)
		{
			if(player.m_eGameRole == GAME_ROLE.eGR_DEFAULT)
				++DefaultCount;
			
			if(player.m_eGameRole == GAME_ROLE.eGR_BATTER)
				++BatterCount;
			
			if(player.m_eGameRole == GAME_ROLE.eGR_PITCHER)
				++PitcherCount;
					
		}
		
		
		// 타자 한명 투수 한명으로 설정 되어 있으면 OK
		// 그 외에는 모두 불가능하다.
		if(DefaultCount == 0 && BatterCount == 1 && PitcherCount == 1)
			return true;
			
		return false;
	}
	
	public void Clear()
	{
		m_PlayerList.Clear();
	}
			
	protected List<Player_Test> m_PlayerList;
}

public class CPLAYER_TEMP_RECORD
{
	private PLAYERCARD_RECORD m_eRecordType;
	private int m_nValue;
	
	public CPLAYER_TEMP_RECORD(PLAYERCARD_RECORD eType, int nValue )
	{
		m_eRecordType = eType;
		m_nValue = nValue;
	}
		
	public PLAYERCARD_RECORD RecordType
	{
		get
		{
			return m_eRecordType;
		}
	}
	
	public int RecordValue
	{
		get
		{
			return m_nValue;
		}
	}
}

/// <summary>
/// Wraps a CPLAYER_TEMP_RECORD and adds player and card IDs; its RecordType and RecordValue forward
/// to the wrapped record.
/// </summary>
public class CPLAYER_TEMP_LIST_RECORD
{
	private uint m_uiPlayerUID;
	private uint m_uiCardUID;
	private CPLAYER_TEMP_RECORD m_PlayerRecord;
	
	public CPLAYER_TEMP_LIST_RECORD( uint uiPlayerUID, uint uiCardUID, PLAYERCARD_RECORD eType, int nValue )
	{
		m_uiPlayerUID = uiPlayerUID;
		m_uiCardUID = uiCardUID;
		m_PlayerRecord = new CPLAYER_TEMP_RECORD( eType, nValue );
	}

 	public uint PlayerUID
	{
		get
		{
			return m_uiPlayerUID;
		}
	}
	
 	public uint CardUID
	{
		get
		{
			return m_uiCardUID;
		}
	}
 	public PLAYERCARD_RECORD RecordType
	{
		get
		{
			return m_PlayerRecord.RecordType;
		}
	}
 	public int RecordValue
	{
		get
		{
			return m_PlayerRecord.RecordValue;
		}
	}
}
	
public	class	PlayerRecord
{
	/// <summary>
	/// Indexed both by raw numbers and by casting PLAYERCARD_RECORD values, so those enum values
	/// must stay below 35.
	/// </summary>
	public int[] m_Record = new int[35];
	public int m_PlayOrder = 0;
	
	/// <summary>
	/// Non-generic list, so entries are cast back to CPLAYER_TEMP_RECORD on read.
	/// </summary>
	private System.Collections.ArrayList arrPlayerTempRecordList;

	public PlayerRecord ()
	{
		arrPlayerTempRecordList = new System.Collections.ArrayList();
	}
	
	public void AddPlayerTempRecord(PLAYERCARD_RECORD eType, int nValue)
	{
		arrPlayerTempRecordList.Add(new CPLAYER_TEMP_RECORD(eType, nValue));
	}
	
	public void ClearPlayerAllTempRecord()
	{
		arrPlayerTempRecordList.Clear();
	}
	
	public int GetPlayerTempRecordCount()
	{
		return arrPlayerTempRecordList.Count;
	}
	
	public CPLAYER_TEMP_RECORD GetPlayerTempRecord(int nIndex)
	{
		// An index at or past the end returns a fresh record of type MAX with value 0 instead of
		// throwing; a negative index still reaches the ArrayList indexer and throws.
		if(arrPlayerTempRecordList.Count <= nIndex)
			return new CPLAYER_TEMP_RECORD(PLAYERCARD_RECORD.MAX, 0);
		
		return (CPLAYER_TEMP_RECORD)arrPlayerTempRecordList[nIndex];
	}
	
	/// <summary>
	/// Resets counters, play order and the temporary list together, so a reused instance starts
	/// empty.
	/// </summary>
	public void Init()
	{
		for(int i=0; i < 35; ++i)
			m_Record[i] = 0;
		
		m_PlayOrder = 0;
		
		ClearPlayerAllTempRecord();
	}
	
	/// <summary>
	/// Copies only the 35 counters; m_PlayOrder and the temporary list of the target are left
	/// unchanged.
	/// </summary>
	public void Copy(PlayerRecord orig)
	{
		for(int i=0; i< 35; ++i)
			m_Record[i] = orig.m_Record[i];
	}
	
	public int GetOuts()
	{
		return m_Record[2] - m_Record[7] - GetHits();		// 타석(2) - 사구(7) - 안타 수(3~6)
	}
	
	public int GetHits ()
	{
		return m_Record[3] + m_Record[4] + m_Record[5] + m_Record[6];	// 안타 모두
	}
	
	public int GetAB ()
	{
		return m_Record[2] - (m_Record[7] + m_Record[13] + m_Record[14]);	// 타석 - (사구(7) + 번트(13) + 희생 플라이(14))
	}
	
	/// <summary>
	/// NaN appears only for 0/0, which returns 0; hits over zero at-bats give infinity, which is
	/// returned as is.
	/// </summary>
	public float GetAVG ()
	{
		float f = (float)GetHits() / (float)GetAB();
		if (float.IsNaN (f))
			return 0.0f;
	
		return f;
	}

	public float GetOBP () 
	{
		float f = (float)(GetHits() + m_Record[7]) / (float)(m_Record[2] - m_Record[13]);
		if (float.IsNaN (f))
			return 0.0f;
	
		return f;	// ((안타 수(3) + 2루타 (4) + 3루타(5) + 홈런(6)) + 사구수(7)) / (타석(2) - 번트(13))
	}
	
	public float GetSLG ()
	{
		float nTotalBase = (float)(m_Record[3] + m_Record[4] * 2 + m_Record[5] * 3 + m_Record[6] * 4);
		float f = (float)nTotalBase / (float)(m_Record[2] - m_Record[7]);
		if (float.IsNaN (f))
			return 0.0f;
	
		return f;	// ((1루타 * 1) + (2루타 * 2) + (3루타 * 3) + (홈런 * 4)) / (타석(2) - 사구(7))
	}
	
	public float GetOPS()
	{
		return GetOBP() + GetSLG();		// 출루율 + 장타율
	}
	
	/// <summary>
	/// Example: 3 in slot 32 with 27 outs gives 3 * 27 / 27 = 3.0; any value over 0 outs shows
	/// 99.99, and 0 over 0 shows 0.
	/// </summary>
	public float GetERA()
	{
		float f = (float)(m_Record[32] * 27) / (float)m_Record[19];
		if (float.IsInfinity (f))
			return 99.99f;
		if (float.IsNaN (f))
			return 0.0f;
		
		return f;	// 27 * 기록(32) / 아웃 카운트(19)
	}
	
	/// <summary>
	/// Example: 7 outs gives "2 1/3"; 6 outs gives "2" with no fraction.
	/// </summary>
	public string GetInning()
	{
		int TotalOut = m_Record[19];		// 아웃 카운트(19) = 이닝
		int Inning = TotalOut / 3;
		int Out = TotalOut % 3;
		
		if(Out == 0)
			return Inning.ToString();
		
		return Inning.ToString() + " " + Out.ToString() + "/3";
	}
	
	/// <summary>
	/// The absolute value makes the result independent of which of the two counters is larger.
	/// </summary>
	public int GetStealFail()
	{
		return Mathf.Abs(m_Record[11] - m_Record[12]);		// 도루 실패(Stolen Base Fail) = | 도루(11) - 도루 성공(12) |
	}
	
	/// <summary>
	/// A count of 0 or below in slot 30 is treated as 1, so the ratio never divides by zero; 6 over
	/// 0 gives 6.0.
	/// </summary>
	public float GetKBB()
	{
		int value = (m_Record[30] <= 0) ? 1 : m_Record[30];	// Total 볼넷 수(30) : KBB = Total 탈삼진 수(31) / Total 볼넷 수(30)	
		
		return (float)m_Record[31] / (float)value;	// Total 탈삼진 수(31) / Total 볼넷 수(30)
	}
	
	public float GetWHIP()
	{
		int nTotalHit = m_Record[28] + m_Record[30];
		// Integer division then the remainder as thirds: 10 outs becomes 3 + 1/3 = 3.333, so a
		// total of 4 gives a WHIP of 1.2.
		float fInning = (float)(m_Record[19] / 3);
		int nModInning = (m_Record[19] % 3);
		fInning += (float)((float)nModInning / 3.0f);
		
		float f = (float)nTotalHit / (float)fInning;
		if (float.IsInfinity (f))
			return 99.99f;
		if (float.IsNaN (f))
			return 0.0f;
		
		return f;	// ( Total 안타 수(28) + Total 볼넷 수(30)) / (이닝)
	}

	/// <summary>
	/// Every call rebuilds the total from scratch, so calling it again after counters change does
	/// not double count.
	/// </summary>
	public void CalcBatterGongPoint()
	{
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] = 0;				// POINT 는 기록 모두 합해서 계산되는 것이니 여기서 초기화해 주어야 한다.
		
		#region	/** 공식에서 요구하는 공식들 입니다. */
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.RUNS] * 5;						// 득점 * 5
		// GetHits already includes every hit type, so the per-type bonuses below add on top of
		// this 10 per hit.
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += GetHits() * 10;						// 안타 * 10

		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.HIT2] * 20;						

		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.HIT3] * 30;						

		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.HOMERUN] * 50;					// 홈런(6) * 50
		
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.RBI] * 10;							// 타점(9) * 10
		
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] * 5;					// 도루 성공(12) * 5
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.BALLS] * 5;							// 사구(7) * 5
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.WINNING_HIT] * 20;						// 몸에 맞는 볼(15) * 20
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.SACRIFICE_HIT] * 5;					// 번트(13) * 5
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.SACRIFICE_FLY] * 5;						// 희생 플라이(14) * 5
		
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.STRIKEOUTS] * -5;				// 탈삼진(8) * 5
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.DOUBLE_PLAY] * -10;				// 견제(16) * 10
		
		// Outs at bat cost 5 each; example: 4 at-bats with 1 hit adds (4 - 1) * -5 = -15.
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += ((GetAB() - GetHits()) * -5);									// (타수 - 안타 수(3~6)) * 5
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.RUNNING_OUT] * -5;						// 실책(17) * 5
		#endregion
	}
	
	/// <summary>
	/// Writes into the same GONG_POINT slot as the batter formula, so whichever Calc method runs
	/// last decides the stored value.
	/// </summary>
	public void CalcPitcherGongPoint()
	{
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] = 0;													// POINT 는 기록 모두 합해서 계산되는 것이니 여기서 초기화해 주어야 한다.
		
		#region /** 공식에서 요구하는 공식들 입니다. */
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.WIN] * 100;						// 승(21) * 100
		
		// Only completed innings score: 8 outs gives 8 / 3 = 2, so 20 points; zero or negative
		// outs add nothing.
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.OUTS] > 0 ? 
				(m_Record[(int)PLAYERCARD_RECORD.OUTS] / 3) * 10 : 0;										// 이닝(19) / 3 * 10
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.P_STRIKEOUTS] * 10;						// 탈삼진(31) * 10

		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.SHO] * 40;

		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.CG] * 20;

		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.LOSE] * -25;						// 패(22) * 25
		// P_RUNS appears here and again in the next term, so each run costs 3 + 10 = 13 points in
		// total.
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += (m_Record[(int)PLAYERCARD_RECORD.P_HITS] + m_Record[(int)PLAYERCARD_RECORD.P_RUNS]) * -3;	// (피 안타(28) + 실점(29)) * 3
		
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.P_RUNS] * -10;					// 실점(29) * 10
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.P_BALLS] * -5;						// 볼넷(30) * 5
		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.P_HOMERUN] * -10;					// 피 홈런(32) * 10

        m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.BLOWN] * -25;						
        m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.HOLD] * 25;						

		m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(int)PLAYERCARD_RECORD.SAVE] * 25;						// 세이브(25) * 25
		#endregion
	}
}
