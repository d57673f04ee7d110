using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The league answers of the game server stand-in, read by the game's own LeagueNetworkInfo: a season
// started and the missions picked come back, field by field, in the next A_LEAGUE_INFO.
public class ServerLeagueTests : INetwork
{
	s_NetManager m_Net;
	LeagueNetworkInfo m_Info;
	bool m_bConnected, m_bHandled;
	PROTOCAL_TYPE m_Last;

	public void OnConnectServer() { m_bConnected = true; }
	public void OnDisconnectServer() { }
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) { if (m_Info != null) { m_bHandled = m_Info.onNetworkEventHandler(pType); m_Last = pType; } }

	void Pump(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++) { EngineHost.Frame(); Thread.Sleep(5); }
		Assert.True(done());
	}

	void Answered(PROTOCAL_TYPE type, Action request)
	{
		m_Last = PROTOCAL_TYPE.HEART_BEAT;
		request();
		Pump(() => m_Last == type);
		Assert.True(m_bHandled);
	}

	[Fact]
	public void SeasonAndMissionsComeBackInLeagueInfo()
	{
		Player.Start(Path.Combine(Path.GetTempPath(), "league-test"), false, "NoScene");
		try
		{
			EngineHost.Run(3);
			s_LevelManager lm = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
			Assert.True(lm.LoadData());
			GlobalData.SetLevelManager(lm);
			lm.m_MyTeamPlayerCardManager.InitPlayerCard();	// as the login does
			lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE, false);
			m_Net = GameObject.Find("NetManager").GetComponent<s_NetManager>();
			m_Net.SetInterface(this);
			Assert.True(m_Net.ConnectServer());
			Pump(() => m_bConnected);
			m_Info = new LeagueNetworkInfo();
			m_Info.Initialize(lm, m_Net);

			Answered(PROTOCAL_TYPE.A_LEAGUE_START_SEASON, () => m_Info._REQ_LEAGUE_START_SEASON(2, LEAGUE_TYPE.eLT_HALF));
			Answered(PROTOCAL_TYPE.A_LEAGUE_MISSION, () => m_Info._REQ_LEAGUE_MISSION(7, 8, 9));
			lm.m_GameDataStorage.m_LeagueData.Init();
			Answered(PROTOCAL_TYPE.A_LEAGUE_INFO, () => m_Info._REQ_LEAGUEINFO());
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			Assert.Equal(1, d.m_btLeagueProgress);
			Assert.Equal(2, d.m_LeagueSeason);
			Assert.Equal(LEAGUE_TYPE.eLT_HALF, d.m_LeagueType);
			Assert.Equal(E_LEAGUE_STATUS.eLS_PENNANT_RACE, d.m_eLeagueStatus);
			Assert.Equal(new[] { 7, 8, 9 }, d.m_MonthlyTarget);
			Assert.NotEqual(0u, d.m_LeagueRanking[9].m_teamUID);	// every team's row came

			Answered(PROTOCAL_TYPE.A_LEAGUE_CANCEL, () => { m_Net.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_CANCEL); m_Net.Write.SerializeEnd(); });	// _REQ_LEAGUE_CANCEL's send, without its loading UI
			Answered(PROTOCAL_TYPE.A_LEAGUE_INFO, () => m_Info._REQ_LEAGUEINFO());
			Assert.Equal(0, d.m_btLeagueProgress);
		}
		finally
		{
			GameServer.Stop();
			EngineHost.Reset();
		}
	}
}
