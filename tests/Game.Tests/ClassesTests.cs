using System.Collections.Generic;
using Xunit;

// Records and postseason rules through the game's own callers (GamePlayData, PostSeasonInfo).
public class ClassesTests
{
	static TeamRoundInfo Game(uint home, uint away, byte hs, byte aws)
	{
		return new TeamRoundInfo { m_homeTeam = home, m_awayTeam = away, m_homeTeamScore = hs, m_awayTeamScore = aws, m_result = true };
	}

	[Fact]
	public void SeriesEndsAtThreeWinsOfFiveAndLowerSeedAdvances()
	{
		PostSeasonInfo p = new PostSeasonInfo();
		p.m_PostSeasonRankTeam = new uint[] { 1, 2, 3, 4, 5 };
		p.m_SemiPlayOffInfo.AddRange(new[] { Game(3, 4, 1, 2), Game(3, 4, 5, 0), Game(4, 3, 3, 1), Game(4, 3, 6, 2), new TeamRoundInfo { m_homeTeam = 3, m_awayTeam = 4 } });
		PostseasonAdvanceInfo a = p.CalcSeriesAdvance(SERIES_TYPE.eST_SEMI_PLAYOFF);
		Assert.True(a.m_bSeriesEnd);
		Assert.Equal(4u, a.m_uiAdvanceTeamUID);
		Assert.Equal("3승 1패", a.GetAdvancedTeamSeriesRecordString());
		Assert.Equal(4u, a.m_uiLowRankTeamPennantraceRank);
		p.m_PlayOffInfo.AddRange(new[] { new TeamRoundInfo { m_homeTeam = 2 }, new TeamRoundInfo { m_awayTeam = 2 } });
		p.RestructureSeries(SERIES_TYPE.eST_PLAYOFF, 2, a.m_uiAdvanceTeamUID);
		Assert.Equal(4u, p.m_PlayOffInfo[0].m_awayTeam);
		Assert.Equal(4u, p.m_PlayOffInfo[1].m_homeTeam);
		Assert.False(p.CalcSeriesAdvance(SERIES_TYPE.eST_PLAYOFF).m_bSeriesEnd);
	}

	[Fact]
	public void ServerPlayerListMarksOwnCardsAndStarters()
	{
		GamePlayData d = new GamePlayData();
		S_PlayerData mine = d.AddPlayerList(TEAM_TYPE.eTT_HOME, 77, 1, 10, 1, (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER, 0, 80f, 3);
		S_PlayerData sub = d.AddPlayerList(TEAM_TYPE.eTT_HOME, 0, 2, 11, 10, (int)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER, 0, 90f, 3);
		Assert.True(mine.bMyTeam && mine.bStartingMember);
		Assert.False(sub.bMyTeam || sub.bStartingMember);
		Assert.Equal(new[] { -1, -1, -1, -1 }, sub.nSkillID);
		Assert.True(d.FindPlayerData(TEAM_TYPE.eTT_HOME, 11, out S_PlayerData found));
		Assert.Same(sub, found);
	}
}
