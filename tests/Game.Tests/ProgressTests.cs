using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Scene history, daily missions and challenge stages through the level manager, as the scenes use them.
public class ProgressTests
{
	// The boot and the logo scene's table load; with net, connected to the game server stand-in.
	static s_LevelManager Boot(bool net)
	{
		s_LevelManager lm = Host.Boot("progress-test", "LogoScene");
		if (net) new Host().Connect();
		return lm;
	}

	static void Go(Action a, string scene)
	{
		a();
		Host.Pump(() => GameObject.Find(scene) != null);
	}

	[Fact]
	public void BackFromMailSkipsTheShopAndEmptiesTheHistory()
	{
		s_LevelManager lm = Boot(false);
		try
		{
			lm.SetCurrentScene(GameScene.MainMenuScene);
			Go(() => lm.PushScene(GameScene.ShopScene), "ShopScene");
			Go(() => lm.PushScene(GameScene.MailBoxScene), "MailBoxScene");
			Assert.True(lm.m_GameSceneManager.IsExistsScene(GameScene.ShopScene));
			Go(() => lm.PopScene(), "MainMenuScene");	// the shop is skipped on the way back
			Assert.False(lm.m_GameSceneManager.IsExistsScene(GameScene.ShopScene) || lm.m_GameSceneManager.IsExistsScene(GameScene.MainMenuScene));
		}
		finally { Host.End(); }
	}

	[Fact]
	public void DailyMissionCountsAHitUntilItsTargetThenStopsReporting()
	{
		try
		{
			foreach (byte done in new byte[] { 0, 3 })
			{
				MisssionManager mm = Boot(true).m_MissionManager;
				mm._REQ_MISSION_DAILY();	// the day's missions handed
				Host.Pump(() => mm.DailyPopup);
				mm.ClearDailyMissionType(2);
				mm.SetDailyMission(0, 2, new byte[] { done, 0, 0, 0, 0 });	// login: mission 2 wants three singles
				Assert.Equal(done == 3, mm.GetDailyMission(0).m_bDailyComplete);
				mm.UpdateMissionEnvironment(PLAYERCARD_RECORD.HIT1, 1);	// a single in the match
				mm._REQ_MISSION_WEEKLY();	// its answer comes after the reports'
				Host.Pump(() => mm.WeeklyPopup);
				Assert.Equal(done == 3 ? 3u : 1u, mm.GetMissionEnvironmentValue(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1));
			}
		}
		finally { Host.End(); }
	}

	[Fact]
	public void WonStageGetsItsStarAndTheNextStageFollows()
	{
		s_LevelManager lm = Boot(true);
		try
		{
			ChallengeManager cm = GlobalData.m_PlayData.challengeMgr;
			(GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL) as BChallengePropertyTBL).FindFromTBL(1, 1, out S_ChallengeProperty p);
			(GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_SETTING_TBL) as BChallengeGameSettingTBL).FindFromTBL(p.nGamesettingUID, out S_ChallengeSetting s);
			s.nStartIninning = 2;	// from the second inning: the first holds the set score (3-2)
			cm.Init(p, s);	// a win and one hit
			cm.StartChallenge();
			Assert.Equal(new[] { s.bHome ? s.nAIScore : s.nMyScore, s.bHome ? s.nMyScore : s.nAIScore },
				new[] { 0, 1 }.Select(t => GlobalData.m_PlayData.listScore.Where(d => d.btInningType == t).Sum(d => d.nInningScore)));
			s_NetManager n = lm.GetNetManager();
			n.Write.SerializeStart(PROTOCAL_TYPE.R_CHALLENGE_GAME_START);	// ChallengeModeScene's send for Init
			n.Write.Serialize((byte)1);
			n.Write.Serialize((byte)1);
			n.Write.SerializeEnd();
			cm.UpdateChallenge(E_CHALLENGE_TYPE.eCT_Hit, 1);
			cm.UpdateChallenge(E_CHALLENGE_TYPE.eCT_Game_Win, 1);
			Assert.True(cm.resultData.Count == 2 && cm.resultData.TrueForAll(d => d.bComplete));
			GlobalData.m_PlayData.AIsimulator.m_Team[s.bHome ? 1 : 0].m_Score = 3;	// my team's runs
			lm.PushScene(GameScene.ChallengeResultScene, true);	// the match's end
			Host.Pump(() => cm.m_bClearStage);	// the result scene's Start: cm.SetResult()
			Assert.Equal(1, cm.m_nClearStar);
			cm.GetNextStageInfo(1, 1, out int lv, out int st);
			Assert.Equal((1, 2), (lv, st));
			cm.GetNextStageInfo(1, 3, out lv, out st);	// the last stage of the last level stays
			Assert.Equal((1, 3), (lv, st));
		}
		finally { Host.End(); }
	}

	// A screen deleted from a history that holds only it leaves the history empty and the current screen as it
	// was (the new top was read from the emptied history, which threw).
	[Fact]
	public void DeletingTheOnlyScreenOfTheHistoryEmptiesIt()
	{
		SceneManager sm = new SceneManager();
		sm.Initialize();
		sm.CurrentScene = GameScene.LeagueMainScene;
		sm.PushScene(GameScene.LeaguePlaySettingScene);	// the history: the league's main screen
		sm.DeleteScene(GameScene.LeagueMainScene);
		Assert.False(sm.IsExistsScene(GameScene.LeagueMainScene));
		Assert.Equal(GameScene.LeaguePlaySettingScene, sm.CurrentScene);
	}
}
