/*
 * Provides IComparer implementations that sort league team rankings and player records into
 * leaderboard order. Most comparers call CompareTo with b first, which gives descending order so
 * the highest value comes first; TeamERARankComparer compares a first and so puts the lowest ERA
 * first. Comparers over RecordDataPlayer read either a raw total through GetTotalRecordValue or a
 * derived statistic from the PlayerRecord returned by GetTotalRecord. TeamRankComparer adds
 * tie-breaks that favour the local user's team.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class TeamRankComparer : IComparer< LeagueTeamRanking >
{
	/// <summary>
	/// Orders by m_RankAvg descending; on a tie, the same team UID compares equal, the local user's
	/// team goes first, then more wins, then fewer losses, so two rivals tied on average with 5
	/// wins each put the one with 2 losses ahead of the one with 3.
	/// </summary>
	public	int Compare(LeagueTeamRanking a, LeagueTeamRanking b)
	{
		if( b.m_RankAvg.CompareTo(a.m_RankAvg) == 0)
		{
			// 자신의 팀이 항상 먼저출력되게
			if(a.m_teamUID == b.m_teamUID)
				return 0;
			
			// The local team UID is read from global level-manager data on every comparison, so it
			// must be set before sorting.
			if(b.m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)				// 상대방이 자신의 팀인 경우
				return 1;
			
			if(a.m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)				// 현재 팀이 자신의 팀인 경우
				return -1;
			
			if(b.m_Record.m_Win.CompareTo(a.m_Record.m_Win) == 0)
				return a.m_Record.m_Lose.CompareTo(b.m_Record.m_Lose);
			
			return b.m_Record.m_Win.CompareTo(a.m_Record.m_Win);
		}
		
		return b.m_RankAvg.CompareTo(a.m_RankAvg);
	}
}

public class TeamERARankComparer : IComparer< PlayerRecord >
{
	/// <summary>
	/// Ascending order means a lower ERA ranks higher; GetERA maps infinite values to 99.99, so
	/// records with no outs but a nonzero slot 32 sort last, while zero-over-zero records report 0
	/// and sort first.
	/// </summary>
	public	int Compare(PlayerRecord a, PlayerRecord b)
	{
		return a.GetERA().CompareTo(b.GetERA());
	}
}

public class TeamAVGRankComparer : IComparer< PlayerRecord >
{
	public	int Compare(PlayerRecord a, PlayerRecord b)
	{
		return b.GetAVG().CompareTo(a.GetAVG());
	}
}

public class PlayerGameRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.GAMES ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.GAMES ));
	}
}

// 월간 공포인트 순위
public class PlayerMonthGPRankComparer : IComparer< RecordDataPlayer >
{
	/// <summary>
	/// The three GONG_POINT comparers are identical, so the resulting order differs only by which
	/// RecordDataPlayer objects are sorted.
	/// </summary>
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ));
	}
}

// 정규시즌 공포인트 순위
public class PlayerSeasonGPRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ));
	}
}

// 통합 공포인트 순위
public class PlayerTotalGPRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ));
	}
}

public class PlayerKBBRankComparer : IComparer< RecordDataPlayer >
{
	/// <summary>
	/// GetKBB treats zero walks as one, so the ratio is always finite and these comparisons never
	/// see NaN.
	/// </summary>
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecord().GetKBB().CompareTo(a.GetTotalRecord().GetKBB());
	}
}

public class PlayerHITSRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.P_HITS ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.P_HITS ));
	}
}

public class PlayerHOMERUNRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.P_HOMERUN ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.P_HOMERUN ));
	}
}

public class PlayerShoRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.SHO ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.SHO ));
	}
}

public class PlayerCGRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.CG ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.CG ));
	}
}

public class BatterAVGRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecord().GetAVG().CompareTo(a.GetTotalRecord().GetAVG());
	}
}

public class BatterBatsRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		// Ranks by at-bats as computed by GetAB, not by the raw slot-2 count.
		return b.GetTotalRecord().GetAB().CompareTo(a.GetTotalRecord().GetAB());
	}
}

public class BatterRBIRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.RBI ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.RBI ));
	}
}

public class BatterHRRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ));
	}
}

public class BatterRUNRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.RUNS ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.RUNS ));
	}
}

public class BatterSBFailRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		// Failed steals are the absolute difference of slots 11 and 12, so this ranks by that
		// difference.
		return b.GetTotalRecord().GetStealFail().CompareTo(a.GetTotalRecord().GetStealFail());
	}
}

public class BatterBallsRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.BALLS ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.BALLS ));
	}
}

public class BatterStrikeOutsRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.STRIKEOUTS ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.STRIKEOUTS ));
	}
}

public class BatterSBRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ));
	}
}

public class Batter1BRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.HIT1 ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.HIT1 ));
	}
}

public class Batter2BRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.HIT2 ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.HIT2 ));
	}
}

public class Batter3BRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecordValue( PLAYERCARD_RECORD.HIT3 ).CompareTo(a.GetTotalRecordValue( PLAYERCARD_RECORD.HIT3 ));
	}
}

public class BatterHitRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecord().GetHits().CompareTo(a.GetTotalRecord().GetHits());
	}
}

public class BatterSLGRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		// GetSLG reports 0 for zero over zero, so records with no appearances sort among the
		// lowest values.
		return b.GetTotalRecord().GetSLG().CompareTo(a.GetTotalRecord().GetSLG());
	}
}

public class BatterOBPRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		return b.GetTotalRecord().GetOBP().CompareTo(a.GetTotalRecord().GetOBP());
	}
}

public class BatterOPSRankComparer : IComparer< RecordDataPlayer >
{
	public	int Compare(RecordDataPlayer a, RecordDataPlayer b)
	{
		// OPS adds GetOBP and GetSLG, each already mapped from NaN to 0, so an empty record
		// compares as 0.
		return b.GetTotalRecord().GetOPS().CompareTo(a.GetTotalRecord().GetOPS());
	}
}
