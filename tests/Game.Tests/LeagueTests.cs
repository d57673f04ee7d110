using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// A match day's start and end through LeagueNetworkHDL and the result scene's reader, the standings
// order after results, and the season schedule InitLeagueData builds from the schedule table.
public class LeagueTests
{
	s_LevelManager m_Lm;
	object[] m_EndArgs = { 0, (byte)0 };

	bool Handle(PROTOCAL_TYPE t)
	{
		bool handled = m_Lm.m_LeagueNetworkManager.onNetworkEventHandler(t);	// as every league scene does
		if (t != PROTOCAL_TYPE.A_LEAGUE_END_GAME || !handled) return handled;
		// then LeagueMatchResult reads the answer
		BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
		object r = RuntimeHelpers.GetUninitializedObject(typeof(LeagueMatchResult));
		typeof(LeagueMatchResult).GetField("LEVEL_MANAGER", f).SetValue(r, m_Lm);
		typeof(LeagueMatchResult).GetField("NETMANAGER", f).SetValue(r, Host.Net);
		return (bool)typeof(LeagueMatchResult).GetMethod("_A_LEAGUE_END_GAME", f).Invoke(r, m_EndArgs);
	}

	void Run(Action<LeagueData> test)
	{
		m_Lm = Host.Boot("league-tests");
		try
		{
			m_Lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE, false);
			m_Lm.m_GameDataStorage.m_LeagueData.Init();
			test(m_Lm.m_GameDataStorage.m_LeagueData);
		}
		finally { Host.End(); }
	}

	[Fact]
	public void MatchDayStartsAndEndsWithTheNextRound() => Run(d =>
	{
		m_Lm.m_MyTeamPlayerCardManager.InitPlayerCard();
		Host h = new Host { m_OnMessage = Handle };
		h.Connect();
		m_Lm.m_LeagueNetworkManager.Initialize();
		LeagueNetworkHDL hdl = m_Lm.m_LeagueNetworkManager.HDLManager;

		h.Answered(PROTOCAL_TYPE.A_LEAGUE_START_SEASON, () => m_Lm.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_START_SEASON(1, LEAGUE_TYPE.eLT_FULL_TIME));
		h.Answered(PROTOCAL_TYPE.A_LEAGUE_START_GAME, () => hdl._REQ_LEAGUE_START_GAME(4, KBO_TEAM.eKT_LOTTE, KBO_TEAM.eKT_NC, 1, 1,
			eGAME_PLAY_TYPE.eGPT_AI, new List<uint> { 7 }, new List<byte> { 3 }, new List<byte> { 100 }));
		d.m_eLeagueOnGameStatus = E_LEAGUE_GAME_STATUS.eLGS_PLAY;
		// The start answer frees the send lock, or the end request is never sent.
		h.Answered(PROTOCAL_TYPE.A_LEAGUE_END_GAME, () => hdl._REQ_LEAGUE_END_GAME(4, 80));
		Assert.Equal((byte)5, m_EndArgs[1]);
		Assert.Equal(E_LEAGUE_STATUS.eLS_PENNANT_RACE, d.m_eLeagueStatus);
		Assert.Equal(E_LEAGUE_GAME_STATUS.eLGS_BEFORE_START, d.m_eLeagueOnGameStatus);
	});

	// Ranked by W/(W+L+1), draws left out; on a tie my team (0) first, then more wins, then fewer
	// losses; tied teams share a rank. A game counts on both rows, each taking its own side.
	[Fact]
	public void StandingsRankByRatioThenTieBreaks() => Run(d =>
	{
		int[,] wl = { { 2, 0 }, { 2, 0 }, { 3, 1 }, { 4, 1 }, { 4, 2 }, { 1, 0 }, { 2, 2 }, { 0, 3 }, { 0, 0 }, { 0, 1 } };
		List<LeagueTeamRanking> rows = d.m_LeagueRanking;
		for (int i = 0; i < 10; i++)
		{
			rows[i].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, (KBO_TEAM)i, false);
			rows[i].m_Record.m_Win = wl[i, 0];
			rows[i].m_Record.m_Lose = wl[i, 1];
		}
		rows[5].m_Record.m_Draw = 2;
		GameRankData rank = m_Lm.m_GameRankManager;
		Func<string> order = () => string.Join(" ", rank.m_TeamRankList.Select(r => (int)r.m_team + ":" + r.m_CurrRank));

		rank.TeamRankSort();
		Assert.Equal("0:1 3:1 1:1 2:4 4:5 5:6 6:7 8:8 9:8 7:8", order());
		rows[3].UpdateResult((KBO_TEAM)3, (KBO_TEAM)1, 5, 1);	// team 3 at home beats team 1
		rows[1].UpdateResult((KBO_TEAM)3, (KBO_TEAM)1, 5, 1);
		rank.TeamRankSort();
		Assert.Equal("3:1 0:2 2:3 4:4 1:5 5:5 6:7 8:8 9:8 7:8", order());
		Assert.Equal(1, rows[1].m_PrevRank);
	});

	// Every round the table fills has all ten teams once, each team plays every such round and no
	// other, and each team's starters go round a five-man rotation from slot 1.
	[Fact]
	public void ScheduleHasEachTeamOnceARoundWithRotation() => Run(d =>
	{
		foreach (LEAGUE_TYPE type in new[] { LEAGUE_TYPE.eLT_FULL_TIME, LEAGUE_TYPE.eLT_HALF, LEAGUE_TYPE.eLT_QUARTER })
		{
			d.Init();
			d.m_LeagueType = type;
			d.UpdateLeagueTeamUID();
			m_Lm.m_GameDataStorage.InitLeagueData();
			int n = d.m_LeagueMatchCount;
			Assert.True(n > 0);
			Dictionary<uint, int> games = d.m_TeamRate.ToDictionary(t => t.m_teamUID, t => 0);
			for (int r = 0; r < 144; r++)
			{
				HashSet<uint> seen = new HashSet<uint>();
				foreach (TeamRoundInfo g in d.m_RoundInfo[r].m_TeamRoundInfo)
				{
					if (r >= n) { Assert.Equal(0u, g.m_homeTeam | g.m_awayTeam); continue; }
					Assert.True(seen.Add(g.m_homeTeam) && seen.Add(g.m_awayTeam));
					Assert.Equal(games[g.m_homeTeam]++ % 5 + 1, g.m_homeTeamPitcherRot);
					Assert.Equal(games[g.m_awayTeam]++ % 5 + 1, g.m_awayTeamPitcherRot);
				}
			}
			Assert.All(games.Values, c => Assert.Equal(n, c));
		}
	});
}
