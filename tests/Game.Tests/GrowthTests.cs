using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The career character's growth through the career scenes and the game server stand-in: a match's points
// and gold (BPromotionMatchresultTBL, BPromotionReceivePointTBL, the boost chosen), points spent on stats, positions
// and pitches (BPromotionAddStatsTBL, BPromotionAddGradeTBL) and the refusal when they are short, trainings
// (BPromotionTrainingTBL) and the training item, the detail record, the check point at the spring camp's end
// (BPromotionDecisionTBL) into the league (BPromotionScheduleTBL), the next season after the league's last round, and
// the career's postseason after it.
// Each raise is checked after leaving the career mode and coming back, as the server's select answer gives it.
public class GrowthTests
{
	static PromotionInfo Info => GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo;
	static S_PROMOTION_CHARACTER Character => GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
	static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	static string Popup => Text("txt_CommonOk");

	// The character's card in the match's lineup, once the match scene has set the teams up.
	static PlayerCard Lineup()
	{
		foreach (AISimulationTeam team in GlobalData.m_PlayData.AIsimulator.m_Team)
		{
			team.GetPlayerListBatter(out List<AIPlayerResultClass> list);
			foreach (AIPlayerResultClass p in list)
				if (p.m_PlayerData.GetPlayerCardInfo().GetCardID() == Character.nPlayerCardUID) return p.m_PlayerData.GetPlayerCardInfo();
		}
		return null;
	}

	// The main scene's next match started from the match info (after `pick` there), the character's day as `day` leaves it
	// in the lineup, then the result scene once its end of game is answered.
	static PromotionResultSceneManager Played(s_LevelManager lm, PromotionMainSceneManager main, Action<PlayerCard> day = null, Action<PromotionMatchInfoSceneUI> pick = null)
	{
		PromotionMatchInfoSceneUI ui = Host.Go<PromotionMatchInfoScene>(main.Button_NextMatch, "PromotionMatchInfo").m_SceneUI;
		pick?.Invoke(ui);
		Host.Go<Component>(ui.OnClickStart, "LoadingScene");
		if (day != null)
		{
			Host.Pump(() => GlobalData.GetGameManager() is HDLSceneManager && Lineup() != null);
			day(Lineup());
		}
		PromotionResultSceneManager result = Host.Go<PromotionResultSceneManager>(() => lm.PushScene(GameScene.PromotionResultScene, true), "PromotionResultScene");
		Host.Pump(() => Host.Get<UILabel>(result, "Record_Group_Label_Point").text != "");
		return result;
	}

	// The main scene entered by a step, once its balls are counted (its next match waits for them).
	static PromotionMainSceneManager Main(Action step)
	{
		PromotionMainSceneManager main = Host.Go<PromotionMainSceneManager>(step, "PromotionMainScene");
		Host.Pump(() => Text("PGPlayer_Label_BallCount") != "");
		return main;
	}

	// The career mode left for the main menu and entered again: the character as the server's select answer gives it.
	static PromotionMainSceneManager Back(s_LevelManager lm)
	{
		MainMenuScene menu = Host.Go<MainMenuScene>(() => lm.PushScene(GameScene.MainMenuScene, true), "MainMenuScene");
		Info.bPromotionRecieveData = false;
		menu.REQ_PROMOTION_INFO();
		Host.Pump(() => Info.bPromotionRecieveData);
		return Main(menu.REQ_PROMOTION_SELECT);
	}

	// A confirm popup's OK, until the popup its answer opens (or the game's refusal) shows.
	static void Confirm(Action ok)
	{
		GameUI.s_IsActive_CommonPopup = false;
		ok();
		Host.Pump(() => GameUI.s_IsActive_CommonPopup);
		EngineHost.Frame();	// the popup it replaced gone
	}

	// The 200% boost bought and chosen in the match info; a spring camp match with two walks and a run: the base
	// 10 points, 1 for each walk and run, and the boost's 200% of those 3: 19 points, shown on the result and kept;
	// the season's 100 gold paid, as the next gold answer (a training's start) shows.
	[Fact]
	public void MatchPaysTheTablesPointsAndGold()
	{
		s_LevelManager lm = Host.Boot("growth-match-test");
		try
		{
			PromotionMainSceneManager main = Host.Career(lm);
			Host.Buy(Host.Go<ShopSceneManager>(main.Button_Shop, "ShopScene"), 3300058, 1);
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(43000058) == 5);
			main = Main(() => lm.PushScene(GameScene.PromotionMainScene, false));
			int gold = lm.m_GameDataStorage.m_PersonalInfo.m_nPoint;
			PromotionResultSceneManager result = Played(lm, main, card =>
			{
				card.AddTodayRecord(PLAYERCARD_RECORD.BALLS, 2);
				card.AddTodayRecord(PLAYERCARD_RECORD.RUNS, 1);
			}, ui =>
			{
				ui.Button_OnPointItemGroup();
				GameObject.Find("PointBoostItem3/BG").GetComponent<UIToggle>().value = true;
				ui.Button_PointBoostItem_OK();
			});
			Assert.Equal("19", Host.Get<UILabel>(result, "Record_Group_Label_Point").text);
			Assert.Equal("100 골드", Host.Get<UILabel>(result, "Label_Reward_Base").text);
			Assert.Equal(gold + 100, lm.m_GameDataStorage.m_PersonalInfo.m_nPoint);

			main = Back(lm);
			Assert.Equal(19, Info.nTraningPoint);
			Assert.Equal("19", Text("PGPlayer_Label_Point"));
			main.SelectTrainingList((int)PLAYERCARD_ADD_STAT.B_POWER, 0, 50, 100);
			main.TrainingPopup_Ok();
			Host.Pump(() => Info.btTraningLevel == 1);
			Assert.Equal(gold, lm.m_GameDataStorage.m_PersonalInfo.m_nPoint);	// the match's 100 kept, the training's 100 taken
		}
		finally { Host.End(); }
	}

	// A match's base 10 points: power +2 (1 + 2 points), a left-field sub-position opened (5); the main position's next
	// grade (5) and a stat's next points (1 + 2) past the 2 points left are refused (230245). After coming back the
	// stats, both positions (F, 50) and the points left are the character's.
	[Fact]
	public void PointsBuyStatsAndPositionsAtTheTablesCosts()
	{
		s_LevelManager lm = Host.Boot("growth-stats-test");
		try
		{
			PromotionMainSceneManager main = Host.Career(lm);
			Played(lm, main);
			main = Back(lm);
			Assert.Equal(10, Info.nTraningPoint);
			int mainPos = (int)Utility.ConvertAIPlayerPosition((BPLAYER_DEF_POSITION)Character.nPosition), left = (int)BPLAYER_POSITION.eBPP_LFMAN, power = (int)PLAYERCARD_ADD_STAT.B_POWER;
			Assert.Equal(50, Character.btPositionValue[mainPos]);	// opened at creation as the "0" row gives it

			main.Button_OpenStatPopup();
			List<GameObject> stats = Host.Get<List<GameObject>>(main, "m_PGStat_Element_Stat");
			main.Button_PGStat_Stat_Plus(stats[2]);
			main.Button_PGStat_Stat_Plus(stats[2]);
			Assert.Equal("3", Text("PGStat_Label_UsePoint"));
			main.Button_PGState_OkPopup();
			Confirm(main.Button_PGState_OkPopup_Ok);
			Assert.Equal((2, 7), (Character.nAddStat[power], Info.nTraningPoint));

			main.Button_PGStat_Batter_Button_Position2();
			Host.Get<List<UIToggle>>(main, "m_AddGrade_Element_ToggleList")[left].value = true;
			main.Button_AddGrade_Button_Ok();
			Confirm(main.Button_AddGrade_Ok_Sub);
			Assert.Equal((50, 2), (Character.btPositionValue[left], Info.nTraningPoint));

			main.Button_PGStat_Batter_Button_Position1();
			Confirm(main.Button_AddGrade_Ok);
			Assert.Equal(BCommonStringTBL.GetStringG(230245), Popup);
			main.Button_OpenStatPopup();
			stats = Host.Get<List<GameObject>>(main, "m_PGStat_Element_Stat");
			main.Button_PGStat_Stat_Plus(stats[0]);
			main.Button_PGStat_Stat_Plus(stats[0]);
			main.Button_PGState_OkPopup();
			Confirm(main.Button_PGState_OkPopup_Ok);
			Assert.Equal(BCommonStringTBL.GetStringG(230245), Popup);

			Back(lm);
			Assert.Equal((2, 0, 2), (Character.nAddStat[power], Character.nAddStat[(int)PLAYERCARD_ADD_STAT.B_LCONTACT], Info.nTraningPoint));
			Assert.Equal((50, 50), (Character.btPositionValue[mainPos], Character.btPositionValue[left]));
		}
		finally { Host.End(); }
	}

	// A pitcher in his rotation turn earns the base 10 points; the pitch stat button raises the first pitch its creation
	// gave it (grade F) for the "F" row's 5 points (E, 60), kept in the pitch values the select answer gives and the
	// match reads; its next grade (10) is refused.
	[Fact]
	public void PointsBuyAPitchesGrade()
	{
		s_LevelManager lm = Host.Boot("growth-pitch-test");
		try
		{
			PromotionMainSceneManager main = Host.Career(lm, 4);
			Played(lm, main);
			main = Back(lm);
			Assert.Equal(10, Info.nTraningPoint);
			main.Button_OpenStatPopup();
			GameObject Pitch() { return Host.Get<Dictionary<int, GameObject>>(main, "m_PGStat_Element_Pitching")[1]; }	// the first pitch's element, as the popup lists it
			main.Button_PGStat_Stat_Pitching(Pitch());
			Confirm(main.Button_AddGrade_Pitch_Ok);
			Assert.Equal((60, 5), (Character.btPitchValue[0], Info.nTraningPoint));
			main.Button_PGStat_Stat_Pitching(Pitch());
			Confirm(main.Button_AddGrade_Pitch_Ok);
			Assert.Equal(BCommonStringTBL.GetStringG(230245), Popup);

			Back(lm);
			Assert.Equal((60, 5), (Character.btPitchValue[0], Info.nTraningPoint));
		}
		finally { Host.End(); }
	}

	// A training bought from the list (power, Lv.1: 100 gold, one minute) counts down; the training item bought in the
	// shop cuts its time by 30 minutes and is taken, so it ends at once: power +1 and the list shows Lv.2, whose
	// training ends at once for its star. After coming back, power +2 and both levels trained.
	[Fact]
	public void TrainingTakesItsGoldAndTimeAndRaisesItsStat()
	{
		s_LevelManager lm = Host.Boot("growth-training-test");
		try
		{
			PromotionMainSceneManager main = Host.Career(lm);
			PersonalInfo me = lm.m_GameDataStorage.m_PersonalInfo;
			Host.Buy(Host.Go<ShopSceneManager>(main.Button_Shop, "ShopScene"), 3300060, 1);
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(43000060) == 5);
			main = Main(() => lm.PushScene(GameScene.PromotionMainScene, false));
			int power = (int)PLAYERCARD_ADD_STAT.B_POWER, gold = me.m_nPoint, stars = me.m_nCash;

			PromotionTrainingElement Listed()	// the popup's power training, once the list is answered
			{
				PromotionTrainingElement[] Elements() { return GameObject.Find("TrainingPopup_Grid").GetComponentsInChildren<PromotionTrainingElement>(); }
				PromotionTrainingElement[] old = Elements();
				main.Button_TrainingPopup_Open();
				Host.Pump(() => Elements().Length == 6 && Array.TrueForAll(Elements(), e => Array.IndexOf(old, e) < 0));
				return Array.Find(Elements(), e => e.nType == power);
			}
			void Start(PromotionTrainingElement e)
			{
				UIToggle toggle = Host.Get<UIToggle>(e, "Element_Toggle");
				toggle.value = true;
				e.Button_ClickElement(toggle);
				main.Button_TrainingPopup_Ok();
				main.TrainingPopup_Ok();
				Host.Pump(() => Info.btTraningType == power);
			}

			PromotionTrainingElement element = Listed();
			Assert.Equal("Power - Lv.1", Host.Get<UILabel>(element, "Element_Name").text);
			Start(element);
			Assert.Equal((1, 60, gold - 100), (Info.btTraningLevel, Info.nTraningTime, me.m_nPoint));
			for (int i = 0; i < 5; i++) EngineHost.Frame();
			Assert.StartsWith("00:5", Text("PGPlayer_TrainingGroup_Label_Time"));

			main.Button_ReduceTrainingItem();
			Host.Get<List<UIToggle>>(main, "m_ReduceTrainingElementList")[0].value = true;
			main.Button_ReduceTrainingItemOk();
			main.ReduceTrainingItemOk();
			Host.Pump(() => Character.nAddStat[power] == 1);
			Assert.Equal(BCommonStringTBL.GetStringG(230260), Popup);
			Assert.Equal(4, lm.m_MyItemManager.GetItemCount(43000060));

			element = Listed();
			Assert.Equal("Power - Lv.2", Host.Get<UILabel>(element, "Element_Name").text);
			Start(element);
			main.TrainingImmediateCompleteOk();
			Host.Pump(() => Character.nAddStat[power] == 2);
			Assert.Equal((stars - 1, gold - 200), (me.m_nCash, me.m_nPoint));

			Back(lm);
			Assert.Equal((2, 0), (Character.nAddStat[power], (int)Info.btTraningLevel));
			Assert.Equal("Power - Lv.3", Host.Get<UILabel>(Listed(), "Element_Name").text);
		}
		finally { Host.End(); }
	}

	// A match of four at-bats (a walk, two strikeouts) and, after coming back, the detail record asked anew: its
	// at-bats, walks and strikeouts are the server's records of the character.
	[Fact]
	public void DetailRecordShowsTheMatchesPlayed()
	{
		s_LevelManager lm = Host.Boot("growth-detail-test");
		try
		{
			PromotionMainSceneManager main = Host.Career(lm);
			Played(lm, main, card =>
			{
				card.AddTodayRecord(PLAYERCARD_RECORD.BATS, 4);
				card.AddTodayRecord(PLAYERCARD_RECORD.BALLS, 1);
				card.AddTodayRecord(PLAYERCARD_RECORD.STRIKEOUTS, 2);
			});
			main = Back(lm);
			Info.SeasonRecord[0] = new PlayerRecord();	// the detail answer's records, not the select answer's
			main.Button_Toggle_Detail();
			PromotionDetailRecord detail = GameObject.Find("PromotionGroup_DetailRecord(Clone)").GetComponent<PromotionDetailRecord>();
			Host.Pump(() => detail.m_uiLabelBatter[6].text == "1");
			Assert.Equal(("3", "2"), (detail.m_uiLabelBatter[0].text, detail.m_uiLabelBatter[7].text));
		}
		finally { Host.End(); }
	}

	static void Rounds(PromotionResultSceneManager result, int n, Func<bool> done = null)
	{
		MethodInfo end = typeof(PromotionResultSceneManager).GetMethod("UpdateOtherTeamResult", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int i = 0; i < n; i++)
		{
			int round = Info.nRoundNumber;
			end.Invoke(result, null);
			Host.Pump(() => Info.nRoundNumber != round || Info.btCheckPoint != 0 || Info.nSeriesType != 0 || (done?.Invoke() ?? false));
		}
	}

	// The spring camp's 36 matches, two walks a match (2 points a match) and then none: the check point at its end
	// sends the character to the level BPromotionDecisionTBL's first row he meets names (the second team, as 36 matches
	// averaged 1.8 points), with its comment in the manager's popup; the league's first round has the user's club (LG)
	// against Hanwha as the schedule has it, and can be started.
	[Fact]
	public void CheckPointMovesTheCharacterToItsLeague()
	{
		s_LevelManager lm = Host.Boot("growth-league-test");
		try
		{
			PromotionMainSceneManager main = Host.Career(lm);
			PromotionResultSceneManager result = Played(lm, main, card => card.AddTodayRecord(PLAYERCARD_RECORD.BALLS, 2));
			Rounds(result, 32);
			Lineup().SetTodayRecordValue(PLAYERCARD_RECORD.BALLS, 0);
			Rounds(result, 2);
			Assert.Equal((0, 35), (Info.nSeasonLevel, Info.nRoundNumber));
			Rounds(result, 1, () => Info.nSeasonLevel != 0);
			Host.Pump(() => Info.nSeasonLevel != 0);
			Assert.Equal((2, 0, 0), (Info.nSeasonLevel, Info.nRoundNumber, (int)Info.btCheckPoint));
			GameObject popup = Host.Get<GameObject>(result, "m_coachPopup");
			Assert.Equal("Sent to the second team", popup.transform.Find("PromotionCoachPopup_Comment").GetComponent<UILabel>().text);

			result.Button_Next();
			Assert.True(popup.activeSelf);
			main = Main(result.Button_CloseResultPopup);
			Assert.Equal((uint)KBO_TEAM.eKT_HANWHA + 1, GlobalData.m_PlayData.m_PromotionRecordMgr.m_nHomeTeamUID);
			Assert.Equal((uint)KBO_TEAM.eKT_LG + 1, GlobalData.m_PlayData.m_PromotionRecordMgr.m_nAwayTeamUID);
			Assert.Equal(("1위", "1위"), (Text("PGPlayer_NextMatch_Label_HomeRank"), Text("PGPlayer_NextMatch_Label_AwayRank")));
			PromotionMatchInfoScene match = Host.Go<PromotionMatchInfoScene>(main.Button_NextMatch, "PromotionMatchInfo");
			Host.Go<Component>(match.m_SceneUI.OnClickStart, "LoadingScene");
			Assert.Equal((2, 0), (Info.nSeasonLevel, Info.nRoundNumber));
		}
		finally { Host.End(); }
	}

	// The league's 72nd round (the second team's) with 100 home runs in the season, 500 points by BPromotionReceivePointTBL,
	// past BPromotionProgressTBL's highest band (400): the main scene shows the grade forecast at that band's grade, 9.
	[Fact]
	public void GradeForecastShowsTheHighestBandsGrade()
	{
		s_LevelManager lm = Host.Boot("growth-forecast-test");
		try
		{
			PromotionResultSceneManager result = Played(lm, Host.Career(lm));
			Rounds(result, 35);
			Host.Pump(() => Info.nSeasonLevel != 0);
			Rounds(result, 72);
			Assert.Equal((2, 72), (Info.nSeasonLevel, Info.nRoundNumber));
			Info.SeasonRecord[Info.nSeasonLevel].m_Record[(int)PLAYERCARD_RECORD.HOMERUN] = 100;
			PromotionMainSceneManager main = Main(() => lm.PushScene(GameScene.PromotionMainScene, false));
			PromotionGradeProgressUI forecast = Host.Get<PromotionGradeProgressUI>(main, "goProgressUI");
			Assert.True(forecast.gameObject.activeSelf);
			Assert.Equal("L_Grade9", Host.Get<UISprite>(forecast, "uiSprGrade").spriteName);
		}
		finally { Host.End(); }
	}

	// The spring camp and the league's 144 rounds played to the last: the season is over (series 5), the result scene
	// asks for its end and shows the final popup, the next season starts at its spring camp, and its first match
	// (season 2's team groups) can be started.
	[Fact]
	public void NextSeasonStartsAfterTheLastRound()
	{
		s_LevelManager lm = Host.Boot("growth-season-test");
		try
		{
			PromotionMainSceneManager main = Host.Career(lm);
			PromotionResultSceneManager result = Played(lm, main);
			Rounds(result, 35);
			Host.Pump(() => Info.nSeasonLevel != 0);
			Rounds(result, 143);
			Assert.Equal((2, 143, 0), (Info.nSeasonLevel, Info.nRoundNumber, Info.nSeriesType));
			result = Host.Go<PromotionResultSceneManager>(() => lm.PushScene(GameScene.PromotionResultScene, true), "PromotionResultScene");	// the last round's
			Host.Pump(() => Info.nSeasonNumber == 2);
			Assert.Equal((0, 0, 0), (Info.nSeasonLevel, Info.nRoundNumber, Info.nSeriesType));
			Assert.Equal("1시즌 최종 결과", Host.Get<UILabel>(result, "ResultPopup_Title").text);

			result.Button_Next();
			result.Button_CloseResultPopup();
			main = Main(result.Button_CloseResultPopup);
			Assert.Equal("1/36", Text("PGPlayer_NextMatch_Label_Count"));
			PromotionMatchInfoScene match = Host.Go<PromotionMatchInfoScene>(main.Button_NextMatch, "PromotionMatchInfo");
			Host.Go<Component>(match.m_SceneUI.OnClickStart, "LoadingScene");
			Assert.Equal((2, 0), (Info.nSeasonNumber, Info.nRoundNumber));
		}
		finally { Host.End(); }
	}

	// The league played to its last round as NextSeasonStartsAfterTheLastRound plays it, the user's club (LG) winning each of its
	// fixtures (the result scene's score, home first, set as the schedule has LG), and the last round's result scene: LG first,
	// so its postseason is the Korean series, where it waits.
	static PromotionResultSceneManager LeagueWon(s_LevelManager lm)
	{
		PromotionResultSceneManager result = Played(lm, Host.Career(lm));
		Rounds(result, 35);
		Host.Pump(() => Info.nSeasonLevel != 0);
		BPromotionScheduleTBL schedule = (BPromotionScheduleTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_SCHEDULE_TBL);
		while (Info.nRoundNumber < 143)
		{
			schedule.FindFromTBL(1, Info.nRoundNumber + 1, out List<BPromotionScheduleData> round);
			int home = round.Exists(f => f.m_btTeam_Home == (int)KBO_TEAM.eKT_LG + 1) ? 1 : 0;
			Host.Set(result, "m_nHomeTeamScore", home);
			Host.Set(result, "m_nAwayTeamScore", 1 - home);
			Rounds(result, 1);
		}
		result = Host.Go<PromotionResultSceneManager>(() => lm.PushScene(GameScene.PromotionResultScene, true), "PromotionResultScene");
		Host.Pump(() => Info.nSeriesType != 0);
		return result;
	}

	// A postseason match from the main scene's next match, LG's side scoring `mine` and the other `theirs`: its result scene.
	static PromotionResultSceneManager PostGame(s_LevelManager lm, PromotionMainSceneManager main, int mine, int theirs)
	{
		return Played(lm, main, card =>
		{
			AISimulationTeam[] teams = GlobalData.m_PlayData.AIsimulator.m_Team;
			bool home = GlobalData.m_PlayData.IsMyHome;
			teams[home ? 1 : 0].m_Score = mine;
			teams[home ? 0 : 1].m_Score = theirs;
		});
	}

	// The main scene after a result scene's last step, once the postseason's next match is set (the title names it).
	static PromotionMainSceneManager Bracket(Action step, string title)
	{
		PromotionMainSceneManager main = Main(step);
		Host.Pump(() => Text("TopBar_TitleText") == "육성모드 - 1시즌 " + title);
		return main;
	}

	// LG first after the league: the result scene's pennant race popup (1위), then the main scene's postseason, the series
	// before LG's played out by the client, LG at home in the Korean series' first game. A game won pays as a league match
	// (10 points, 100 gold), and the next main scene's bracket has it and the series kept; three more won end the postseason
	// with LG the champion: the final popup shows the postseason rank (1위), and the next season starts at its spring camp.
	[Fact]
	public void CareerPostseasonIsPlayedThroughItsSeries()
	{
		s_LevelManager lm = Host.Boot("growth-postseason-test");
		try
		{
			PromotionResultSceneManager result = LeagueWon(lm);
			Assert.Equal((4, 0, 1), (Info.nSeriesType, Info.nRoundNumber, Info.nPennantRaceRank));
			Assert.Equal("1위", Host.Get<UILabel>(result, "TrophyGroup_Label_Rank").text);
			result.Button_Next();
			result.Button_CloseResultPopup();
			PromotionMainSceneManager main = Bracket(result.Button_CloseResultPopup, "한국시리즈 1차전");
			Assert.Equal((uint)KBO_TEAM.eKT_LG + 1, GlobalData.m_PlayData.m_PromotionRecordMgr.m_nHomeTeamUID);

			int gold = lm.m_GameDataStorage.m_PersonalInfo.m_nPoint, points = Info.nTraningPoint;
			result = PostGame(lm, main, 1, 0);
			Assert.Equal(("10", gold + 100, points + 10), (Host.Get<UILabel>(result, "Record_Group_Label_Point").text, lm.m_GameDataStorage.m_PersonalInfo.m_nPoint, Info.nTraningPoint));
			main = Bracket(result.Button_Next, "한국시리즈 2차전");
			Assert.Equal("1승 0패", Text("PGPlayer_NextMatch_Label_HomeScore"));
			Assert.True(Info.m_PostSeasonInfo.CalcSeriesAdvance(SERIES_TYPE.eST_PLAYOFF).m_bSeriesEnd);	// the series kept before LG's
			main = Bracket(PostGame(lm, main, 1, 0).Button_Next, "한국시리즈 3차전");
			main = Bracket(PostGame(lm, main, 1, 0).Button_Next, "한국시리즈 4차전");
			result = PostGame(lm, main, 1, 0);
			Host.Pump(() => Info.nSeasonNumber == 2);
			Assert.Equal((0, 1), (Info.nSeriesType, Info.nSeriesRank));
			Assert.Equal("1위", Host.Get<UILabel>(result, "TrophyGroup_Label_Rank").text);

			result.Button_Next();
			Main(result.Button_CloseResultPopup);
			Assert.Equal("1/36", Text("PGPlayer_NextMatch_Label_Count"));
		}
		finally { Host.End(); }
	}

	// LG first after the league loses its Korean series' first game, and after leaving the career mode and coming back its
	// series goes on (the select answer's series and round, the games kept: 0승 1패); three more lost knock it out: the final
	// popup shows its postseason rank (2위) and the next season starts.
	[Fact]
	public void CareerPostseasonEndsForAClubKnockedOut()
	{
		s_LevelManager lm = Host.Boot("growth-knockout-test");
		try
		{
			PromotionResultSceneManager result = LeagueWon(lm);
			result.Button_Next();
			result.Button_CloseResultPopup();
			PromotionMainSceneManager main = Bracket(result.Button_CloseResultPopup, "한국시리즈 1차전");
			PostGame(lm, main, 0, 1);
			main = Bracket(() => Back(lm), "한국시리즈 2차전");
			Assert.Equal("0승 1패", Text("PGPlayer_NextMatch_Label_HomeScore"));
			main = Bracket(PostGame(lm, main, 0, 1).Button_Next, "한국시리즈 3차전");
			main = Bracket(PostGame(lm, main, 0, 1).Button_Next, "한국시리즈 4차전");
			result = PostGame(lm, main, 0, 1);
			Host.Pump(() => Info.nSeasonNumber == 2);
			Assert.Equal((0, 2), (Info.nSeriesType, Info.nSeriesRank));
			Assert.Equal("2위", Host.Get<UILabel>(result, "TrophyGroup_Label_Rank").text);
		}
		finally { Host.End(); }
	}
}
