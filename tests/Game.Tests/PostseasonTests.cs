using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

// The season's end: the pennant race result and the postseason, from the main menu through
// the game's scenes and the game server stand-in. A season can't be played through here (after its
// first month the result goes to LeagueMonthResult, a scene src lacks), so the stand-in's setting puts
// the season started at its end with the clubs' wins given; the main menu's season mode reads it.
// Also the rewards the two results show, which the stand-in mails.
public class PostseasonTests
{
	const string Fourth = "25,21,20,17,18,16,19,15,15,14", Seventh = "25,21,20,19,18,17,16,15,15,14", First = "21,18,20,14,19,16,25,17,14,16", Second = "25,18,20,17,19,16,21,15,15,14";	// LG (6) 4th, 7th, 1st, 2nd

	// A new account's LG at the main menu, a quarter season started at its end with these wins (and the
	// records its cards have played, if given), and the main menu's season mode: the pennant race result,
	// once its reward has been answered.
	static LeaguePennantRaceResult SeasonEnd(s_LevelManager lm, string wins, Action played = null)
	{
		Host.NewTeam(lm, KBO_TEAM.eKT_LG);
		EngineHost.Frame();	// its Start
		MainMenuScene menu = GameObject.Find("MainMenuScene").GetComponent<MainMenuScene>();
		GameServer.LeagueEnd = wins;
		Host h = new Host { m_OnMessage = lm.m_LeagueNetworkManager.onNetworkEventHandler };
		Host.Net.SetInterface(h);
		h.Answered(PROTOCAL_TYPE.A_LEAGUE_START_SEASON, () => lm.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_START_SEASON(1, LEAGUE_TYPE.eLT_QUARTER));
		Host.Net.SetInterface(menu);
		played?.Invoke();
		LeaguePennantRaceResult result = Host.Go<LeaguePennantRaceResult>(menu.OnClickSeasonMode, "LeaguePennantRaceResult");
		Host.Pump(() => Host.Get<bool>(result, "bRecvPacket"));
		return result;
	}

	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	// A result scene's clicks, one a few frames, each showing its next panel, until the scene it leaves for has started.
	static T Next<T>(object scene, string method, string name) where T : Component
	{
		for (int i = 0; i < 6 && GameObject.Find(name) == null; i++)
		{
			Host.Call(scene, method);
			for (int f = 0; f < 3; f++) EngineHost.Frame();
		}
		return Host.Go<T>(() => { }, name);
	}

	// The mailbox's mails (each its kind, item and count), once that many are listed.
	static List<string> Mails(s_LevelManager lm, int count)
	{
		MailboxSceneManager box = Host.Push<MailboxSceneManager>(lm, GameScene.MailBoxScene);
		List<MailDesc> mails = null;
		Host.Pump(() => (mails = Host.Get<List<MailDesc>>(box, "m_MailList"))?.Count == count);
		return mails.ConvertAll(m => (E_MAIL_TYPE)m.MailType + " " + m.ItemCode + " " + m.nItemCount);
	}

	// The postseason's main scene, its bracket built from the stand-in's answer.
	static PostSeasonMain Bracket(Func<PostSeasonMain> open)
	{
		PostSeasonMain main = open();
		Host.Pump(() => GameObject.Find("UI_Season_PostSeason(Clone)") != null);
		return main;
	}

	// The rank comes from the standings; fourth place enters the wild card as its higher ranked club
	// (the bracket's first game its head start, the next game round 1), seventh place has no postseason
	// and goes to the next season's setting, which shows the season's rank and opens the next season.
	[Fact]
	public void PennantRaceRankTakesTheClubToItsSeriesOrToTheNextSeason()
	{
		s_LevelManager lm = Host.Boot("pennant-test");
		try
		{
			LeaguePennantRaceResult result = SeasonEnd(lm, Fourth);
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			Assert.Equal("4위", Label("Label_CurrentRank"));
			Assert.Equal(E_LEAGUE_STATUS.eLS_WILD_CARD, d.m_eLeagueStatus);
			Bracket(() => Next<PostSeasonMain>(result, "UpdateNextStep", "PostseasonMainScene"));
			PostseasonAdvanceInfo wildCard = d.m_PostSeasonInfo.CalcSeriesAdvance(SERIES_TYPE.eST_WILD_CARD);
			Assert.Equal(new[] { KBO_TEAM.eKT_LG, KBO_TEAM.eKT_SK }, new[] { Utility.GetTeamUID(wildCard.m_uiHighRankTeamUID), Utility.GetTeamUID(wildCard.m_uiLowRankTeamUID) });
			Assert.Equal(1, wildCard.m_nAdvanceTeamWin);
			Assert.Equal(1, d.m_LeagueRound);
		}
		finally { Host.End(); }

		lm = Host.Boot("pennant-test");
		try
		{
			LeaguePennantRaceResult result = SeasonEnd(lm, Seventh);
			Assert.Equal("7위", Label("Label_CurrentRank"));
			Assert.Equal(E_LEAGUE_STATUS.eLS_LEAGUE_END, lm.m_GameDataStorage.m_LeagueData.m_eLeagueStatus);
			Next<LeagueSetting>(result, "UpdateNextStep", "LeagueSettingScene");
			Host.Pump(() => lm.m_GameDataStorage.m_LeagueData.m_btClearSeasonCount == 1);
			Assert.Equal(7, lm.m_GameDataStorage.m_LeagueData.GetSeasonRank(1));
		}
		finally { Host.End(); }
	}

	// The season's rewards: the result's reward panel shows the rank's for the season's match count (a quarter
	// season's seventh place: 1,000 gold), the title holders' and golden gloves' panels those the club's players
	// hold (LG's first baseman with the most home runs: the home run title, 5,000, and first base's golden
	// glove, 3,000); the stand-in mails each, after the welcome mail, and none of another club's holders (KIA's
	// steals leader).
	[Fact]
	public void PennantRaceRewardsShownComeAsMails()
	{
		s_LevelManager lm = Host.Boot("pennant-reward-test");
		try
		{
			LeaguePennantRaceResult result = SeasonEnd(lm, Seventh, () =>
			{
				PlayerCard slugger = lm.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 1);	// the first baseman
				slugger.SetTotalRecordValue(PLAYERCARD_RECORD.GAMES, 36);
				slugger.SetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN, 10);
				LeagueData d = lm.m_GameDataStorage.m_LeagueData;	// and KIA's second baseman with the most steals
				((BTeamTBL)GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL)).FindFromTBL(d.m_TeamRate[(int)KBO_TEAM.eKT_KIA].m_teamUID, out BTeam kia);
				d.FindPlayerData((int)kia.m_StartingBatterLineUp[2], out LeaguePlayerData runner);
				runner.m_TotalRecord[(int)PLAYERCARD_RECORD.GAMES] = 36;
				runner.m_TotalRecord[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] = 20;
				lm.m_GameDataStorage.UpdateLeaguePlayerData(runner.nPlayerCardUID);	// kept, as a game's end keeps it
			});
			UILabel item = Host.Get<GameObject>(result, "Label_ItemName").GetComponent<UILabel>(), count = Host.Get<GameObject>(result, "Label_ItemCount").GetComponent<UILabel>();
			string[] shown = new string[3];
			Host.Call(result, "UpdateNextStep");	// the rank again
			for (int i = 0; i < 3; i++) { Host.Call(result, "UpdateNextStep"); shown[i] = item.text + " " + count.text; }	// the rank's, the titles' and the golden gloves' rewards
			Assert.Equal(new[] { "Gold +1000", "Gold +5,000", "Gold +3,000" }, shown);
			Assert.Equal(new[] { "eMT_LEAGUE_PENNENTRACE_RESULT 1 1000", "eMT_LEAGUE_TITLE_HOLDER 1 5000", "eMT_LEAGUE_BEST_POSITION 1 3000" }, Mails(lm, 4).GetRange(1, 3));
		}
		finally { Host.End(); }
	}

	// First place waits in the Korean series while the client plays out the series before it, each
	// winner meeting the club ranked above. A game the AI plays for the club moves the series on a
	// round, which the next bracket brings back from the stand-in; four wins make the club champion:
	// the result scene with postseason rank 1, then the next season's setting with the season's rank
	// and title.
	[Fact]
	public void PostseasonGamePlayedByTheAIMovesTheSeriesOnAndFourWinsEndTheSeason()
	{
		s_LevelManager lm = Host.Boot("postseason-test");
		try
		{
			LeaguePennantRaceResult pennant = SeasonEnd(lm, First);
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			Assert.Equal("1위", Label("Label_CurrentRank"));
			PostSeasonMain main = Bracket(() => Next<PostSeasonMain>(pennant, "UpdateNextStep", "PostseasonMainScene"));
			PostSeasonInfo post = d.m_PostSeasonInfo;
			uint winner = 0;
			for (SERIES_TYPE s = SERIES_TYPE.eST_WILD_CARD; s <= SERIES_TYPE.eST_KOREAN_SERIES; s++)
			{
				PostseasonAdvanceInfo series = post.CalcSeriesAdvance(s);
				Assert.Equal(post.m_PostSeasonRankTeam[4 - (int)s], series.m_uiHighRankTeamUID);
				if (s > SERIES_TYPE.eST_WILD_CARD) Assert.Equal(winner, series.m_uiLowRankTeamUID);
				Assert.Equal(s < SERIES_TYPE.eST_KOREAN_SERIES, series.m_bSeriesEnd);
				winner = series.m_uiAdvanceTeamUID;
			}
			Assert.Equal(lm.m_GameDataStorage.m_PersonalInfo.m_teamUID, post.m_PostSeasonRankTeam[0]);

			LeaguePlaySetting setting = Host.Go<LeaguePlaySetting>(main.OnGameStart, "LeaguePlaySettingScene");
			Host.Set(setting, "eLeaguePlayType", eGAME_PLAY_TYPE.eGPT_AI);
			setting.GameStartButtonClick();
			for (int i = 0; i < 60000 && GameObject.Find("LeagueMatchResultScene") == null; i++) EngineHost.Frame();
			LeagueMatchResult result = GameObject.Find("LeagueMatchResultScene").GetComponent<LeagueMatchResult>();
			Host.Pump(() => d.m_eLeagueOnGameStatus == E_LEAGUE_GAME_STATUS.eLGS_BEFORE_START);
			AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
			int[] score = { sim.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score, sim.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score };
			Assert.Equal(E_LEAGUE_STATUS.eLS_KOREAN_SERIES, d.m_eLeagueStatus);
			Assert.Equal(1, d.m_LeagueRound);
			Bracket(() => Host.Go<PostSeasonMain>(result.OnNextButtonClicked, "PostseasonMainScene"));
			TeamRoundInfo first = post.m_KoreanSeriesInfo[0];
			Assert.True(first.m_result);	// kept by the stand-in
			Assert.Equal(score, new int[] { first.m_homeTeamScore, first.m_awayTeamScore });

			for (int i = 0; d.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_KOREAN_SERIES; i++)
			{
				if (i > 0) Bracket(() => Host.Go<PostSeasonMain>(result.OnNextButtonClicked, "PostseasonMainScene"));
				result = Game(lm, 5, 3);
			}
			Assert.Equal(E_LEAGUE_STATUS.eLS_LEAGUE_RESULT, d.m_eLeagueStatus);
			Assert.Equal(1, d.m_btLeagueSeriesRank);
			Assert.Equal(KBO_TEAM.eKT_LG, post.GetChampionTeam());

			PostSeasonResult end = Host.Go<PostSeasonResult>(result.OnNextButtonClicked, "PostSeasonResultScene");
			Assert.Equal("Text 230191", Label("Label_Title"));
			Host.Pump(() => d.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_END);
			Next<LeagueSetting>(end, "UpdateNextSequence", "LeagueSettingScene");
			Host.Pump(() => d.m_btClearSeasonCount == 1);
			Assert.Equal(new[] { 1, 1 }, new[] { (int)d.GetSeasonRank(1), d.GetVictoryCount(1) });
		}
		finally { Host.End(); }
	}

	// The postseason's reward: second place knocked out by three playoff losses shows its postseason rank's
	// reward on the result (rank 3: 20 stars), and the season's end mails it after the pennant race's.
	[Fact]
	public void PostseasonRankRewardShownComesAsAMail()
	{
		s_LevelManager lm = Host.Boot("postseason-reward-test");
		try
		{
			LeaguePennantRaceResult pennant = SeasonEnd(lm, Second);
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			Bracket(() => Next<PostSeasonMain>(pennant, "UpdateNextStep", "PostseasonMainScene"));
			LeagueMatchResult result = null;
			for (int i = 0; i < 3; i++)
			{
				if (i > 0) Bracket(() => Host.Go<PostSeasonMain>(result.OnNextButtonClicked, "PostseasonMainScene"));
				result = Game(lm, 1, 4);
			}
			Assert.Equal(3, d.m_btLeagueSeriesRank);
			PostSeasonResult end = Host.Go<PostSeasonResult>(result.OnNextButtonClicked, "PostSeasonResultScene");
			Host.Call(end, "UpdateNextSequence");	// the rank
			Host.Call(end, "UpdateNextSequence");	// its reward
			Assert.Equal("Star x20", Label("Label_ItemName") + " " + Label("Label_ItemCount"));
			Assert.Equal("eMT_LEAGUE_POSTSEASON_RESULT 2 20", Mails(lm, 3)[2]);
		}
		finally { Host.End(); }
	}

	// Second place's playoff goes the distance with a draw and the wins tied (lost, drawn, won, lost,
	// won); the info answer adds an unplayed sixth entry, yet the series is over: the higher ranked club goes
	// on, and the Korean series' first game seats the first club at home and LG away, in the bracket and the
	// play setting.
	[Fact]
	public void PlayoffDrawnToTheEndTiedOnWinsSendsTheHigherRankedClubOn()
	{
		s_LevelManager lm = Host.Boot("postseason-draw-test");
		try
		{
			LeaguePennantRaceResult pennant = SeasonEnd(lm, Second);
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			PostSeasonMain main = Bracket(() => Next<PostSeasonMain>(pennant, "UpdateNextStep", "PostseasonMainScene"));
			int[][] scores = { new[] { 3, 4 }, new[] { 1, 1 }, new[] { 3, 2 }, new[] { 0, 2 }, new[] { 1, 0 } };
			for (int i = 0; i < scores.Length; i++)
			{
				LeagueMatchResult result = Game(lm, scores[i][0], scores[i][1]);
				main = Bracket(() => Host.Go<PostSeasonMain>(result.OnNextButtonClicked, "PostseasonMainScene"));
			}
			Assert.Equal(6, d.m_PostSeasonInfo.m_PlayOffInfo.Count);
			Assert.Equal(E_LEAGUE_STATUS.eLS_KOREAN_SERIES, d.m_eLeagueStatus);
			PostseasonAdvanceInfo korean = d.m_PostSeasonInfo.CalcSeriesAdvance(SERIES_TYPE.eST_KOREAN_SERIES);
			uint lg = lm.m_GameDataStorage.m_PersonalInfo.m_teamUID;
			Assert.Equal(new[] { d.m_PostSeasonInfo.m_PostSeasonRankTeam[0], lg }, new[] { korean.m_uiHighRankTeamUID, korean.m_uiLowRankTeamUID });
			LeaguePlaySetting setting = Host.Go<LeaguePlaySetting>(main.OnGameStart, "LeaguePlaySettingScene");
			Assert.Equal(new[] { (int)d.m_PostSeasonInfo.m_PostSeasonRankTeam[0], (int)lg }, Host.Get<int[]>(setting, "nNextMatchTeamUID"));
		}
		finally { Host.End(); }
	}

	// A postseason game's end as the match leaves it (the score notified, home first), and the result
	// scene's request and its reading of the answer.
	static LeagueMatchResult Game(s_LevelManager lm, int mine, int theirs)
	{
		LeagueData d = lm.m_GameDataStorage.m_LeagueData;
		TeamRoundInfo game = d.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)d.m_eLeagueStatus)[d.m_LeagueRound];
		bool home = Utility.GetTeamUID(game.m_homeTeam) == KBO_TEAM.eKT_LG;
		Host h = new Host { m_OnMessage = lm.m_LeagueNetworkManager.onNetworkEventHandler };
		Host.Net.SetInterface(h);
		h.Answered(PROTOCAL_TYPE.A_LEAGUE_START_GAME, () => lm.m_LeagueNetworkManager.HDLManager._REQ_LEAGUE_START_GAME(0, Utility.GetTeamUID(game.m_homeTeam), Utility.GetTeamUID(game.m_awayTeam),
			(byte)game.m_homeTeamPitcherRot, (byte)game.m_awayTeamPitcherRot, eGAME_PLAY_TYPE.eGPT_AI, new List<uint>(), new List<byte>(), new List<byte>()));
		d.m_eLeagueOnGameStatus = E_LEAGUE_GAME_STATUS.eLGS_PLAY;
		GlobalData.m_PlayData.Initialize();
		GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Season, eGAME_PLAY_TYPE.eGPT_AI, 0, 0);
		AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
		sim.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score = home ? mine : theirs;
		sim.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score = home ? theirs : mine;
		lm.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_END_GAME((ushort)sim.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score, (ushort)sim.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score, 0, 0);
		LeagueMatchResult result = Host.Push<LeagueMatchResult>(lm, GameScene.LeagueMatchResultScene);
		Host.Pump(() => d.m_eLeagueOnGameStatus == E_LEAGUE_GAME_STATUS.eLGS_BEFORE_START);
		return result;
	}

	// Fourth place's wild card: a win on its head start takes the series, and the club meets the third
	// ranked club in the semi-playoff, away in its first game; three losses there knock it out at rank
	// four, the client plays out the rest, and the result scene follows.
	[Fact]
	public void WildCardWinnerMeetsTheThirdAndThreeLossesKnockItOut()
	{
		s_LevelManager lm = Host.Boot("wildcard-test");
		try
		{
			LeaguePennantRaceResult pennant = SeasonEnd(lm, Fourth);
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			Bracket(() => Next<PostSeasonMain>(pennant, "UpdateNextStep", "PostseasonMainScene"));
			LeagueMatchResult result = Game(lm, 5, 3);
			Assert.Equal(E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF, d.m_eLeagueStatus);
			Assert.Equal(0, d.m_LeagueRound);
			PostseasonAdvanceInfo semi = d.m_PostSeasonInfo.CalcSeriesAdvance(SERIES_TYPE.eST_SEMI_PLAYOFF);
			Assert.Equal(new[] { KBO_TEAM.eKT_DOOSAN, KBO_TEAM.eKT_LG }, new[] { Utility.GetTeamUID(semi.m_uiHighRankTeamUID), Utility.GetTeamUID(semi.m_uiLowRankTeamUID) });
			for (int i = 1; i <= 3; i++)
			{
				Bracket(() => Host.Go<PostSeasonMain>(result.OnNextButtonClicked, "PostseasonMainScene"));
				result = Game(lm, 1, 4);
				Assert.Equal(i < 3 ? E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF : E_LEAGUE_STATUS.eLS_LEAGUE_RESULT, d.m_eLeagueStatus);
			}
			Assert.Equal(4, d.m_btLeagueSeriesRank);
			Assert.NotEqual(KBO_TEAM.eKT_NONE, d.m_PostSeasonInfo.GetChampionTeam());
			PostSeasonResult end = Host.Go<PostSeasonResult>(result.OnNextButtonClicked, "PostSeasonResultScene");
			Host.Call(end, "UpdateNextSequence");
			Assert.Equal("4위", Label("Label_Txt_Rank"));
		}
		finally { Host.End(); }
	}

	// The league's own postseason data request (LeagueNetworkInfo) with first place waiting in the Korean series
	// plays each game of the semi-playoff and the playoff: every game kept has a winner, and each series ends at
	// three wins (no game was played: each was a draw, replayed without end, and the request never returned).
	[Fact]
	public void LeaguePostseasonDataRequestPlaysTheSeriesBeforeTheClubsToTheirEnd()
	{
		s_LevelManager lm = Host.Boot("postseason-make-test");
		try
		{
			LeaguePennantRaceResult pennant = SeasonEnd(lm, First);
			Bracket(() => Next<PostSeasonMain>(pennant, "UpdateNextStep", "PostseasonMainScene"));
			PostSeasonInfo post = lm.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo;
			Thread make = new Thread(lm.m_LeagueNetworkManager.InfoManager._REQ_POSTSEASON_MAKE_DATA) { IsBackground = true };
			make.Start();
			Assert.True(make.Join(TimeSpan.FromMinutes(1)));
			foreach (SERIES_TYPE s in new[] { SERIES_TYPE.eST_SEMI_PLAYOFF, SERIES_TYPE.eST_PLAYOFF })
			{
				Assert.All(post.GetPostseasonSeries(s).FindAll(g => g.m_result), g => Assert.NotEqual(g.m_homeTeamScore, g.m_awayTeamScore));
				PostseasonAdvanceInfo series = post.CalcSeriesAdvance(s);
				Assert.True(series.m_bSeriesEnd);
				Assert.Equal(3, series.m_nAdvanceTeamWin);
			}
		}
		finally { Host.End(); }
	}
}
