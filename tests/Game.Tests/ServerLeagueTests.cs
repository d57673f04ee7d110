using UnityEngine;
using Xunit;

// The league answers of the game server stand-in, read by the game's own LeagueNetworkInfo: a season
// started and the missions picked come back, field by field, in the next A_LEAGUE_INFO.
public class ServerLeagueTests
{
	[Fact]
	public void SeasonAndMissionsComeBackInLeagueInfo()
	{
		s_LevelManager lm = Host.Boot("league-test");
		try
		{
			lm.m_MyTeamPlayerCardManager.InitPlayerCard();	// as the login does
			lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE, false);
			LeagueNetworkInfo info = new LeagueNetworkInfo();
			info.Initialize(lm, Host.Net);
			Host h = new Host { m_OnMessage = info.onNetworkEventHandler };
			s_NetManager net = h.Connect();

			h.Answered(PROTOCAL_TYPE.A_LEAGUE_START_SEASON, () => info._REQ_LEAGUE_START_SEASON(2, LEAGUE_TYPE.eLT_HALF));
			h.Answered(PROTOCAL_TYPE.A_LEAGUE_MISSION, () => info._REQ_LEAGUE_MISSION(7, 8, 9));
			lm.m_GameDataStorage.m_LeagueData.Init();
			h.Answered(PROTOCAL_TYPE.A_LEAGUE_INFO, () => info._REQ_LEAGUEINFO());
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			Assert.Equal(1, d.m_btLeagueProgress);
			Assert.Equal(2, d.m_LeagueSeason);
			Assert.Equal(LEAGUE_TYPE.eLT_HALF, d.m_LeagueType);
			Assert.Equal(E_LEAGUE_STATUS.eLS_PENNANT_RACE, d.m_eLeagueStatus);
			Assert.Equal(new[] { 7, 8, 9 }, d.m_MonthlyTarget);
			Assert.NotEqual(0u, d.m_LeagueRanking[9].m_teamUID);	// every team's row came

			h.Answered(PROTOCAL_TYPE.A_LEAGUE_CANCEL, () => { net.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_CANCEL); net.Write.SerializeEnd(); });	// _REQ_LEAGUE_CANCEL's send, without its loading UI
			h.Answered(PROTOCAL_TYPE.A_LEAGUE_INFO, () => info._REQ_LEAGUEINFO());
			Assert.Equal(0, d.m_btLeagueProgress);
		}
		finally { Host.End(); }
	}
}
