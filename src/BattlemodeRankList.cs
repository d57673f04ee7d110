using UnityEngine;

/// <summary>
/// Player's own battle-mode record: results, current streak, total points and rank.
/// </summary>
public class BattleModeMyInfo
{ 
	public byte					btBattleGrade;
	public int					nWinCount;				// 승
	public int					nLoseCount;				// 패
	public int					nDrawCount;				// 무
	public ushort				wNowWinningStreak;		// 현재 연승 횟수
	public int					nTotalPoint;			// 총점수
	public int					nRanking;				// 내 팀 순위
}
/// <summary>
/// One entry of the battle-mode ranking list.
/// </summary>
public class BattlemodeRankList
{ 
	public int				nRank;							// 팀페넌트 순위
	public string			szTeamName;						// 팀이름
	public string			szUserName;
	public int				nPoint;							// 점수
	public int				nTeamRate	;						// 승점
	public string			szClassName;						// 등급
}
