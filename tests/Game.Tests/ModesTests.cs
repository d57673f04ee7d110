using System;
using UnityEngine;
using Xunit;

// Jobs 32 (battle) and 34 (home-run derby) through the scene managers' own handlers and the game
// server stand-in. The scenes are loaded as the Player loads them; where their Starts stop short
// (the ball prefabs), the requests those Starts and their UI would send are called on the managers directly.
public class ModesTests
{
	void Run(Action<s_LevelManager> test)
	{
		s_LevelManager lm = Host.Boot("modes-test");
		try
		{
			lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE, false);
			lm.m_MyTeamPlayerCardManager.InitPlayerCard();
			new Host().Connect();
			test(lm);
		}
		finally { Host.End(); }
	}

	// The refill gives a ticket, a start spends it against another club from the team table, and a won
	// game (home ahead) shows as a win, +1 point, and comes back in the play info's record.
	[Fact]
	public void BattleSpendsATicketAndAWinGoesIntoTheRecord() => Run(lm =>
	{
		BattleModeMainSceneManager main = Host.Load<BattleModeMainSceneManager>("BattleModeMainScene");
		Host.Call(main, "NOTIFY_BATTLE_TICKET_REFILL");	// sent after the play info's answer
		Host.Pump(() => Host.Get<int>(main, "m_nItemCount") == 1);
		uint ticket = Host.Get<uint>(main, "m_BattleTicket");
		main.Button_GameStart();
		InvenData item;
		Host.Pump(() => !lm.m_MyItemManager.FindInven(ticket, out item));
		Assert.Equal("Red Tigers", GlobalData.m_PlayData.EnemyTeamName);	// the next club, not mine (Lotte's: Harbor Gulls)

		GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score = 5;	// the result scene's home
		GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score = 3;
		BattleModeResultScene result = Host.Load<BattleModeResultScene>("BattleModeResultScene");
		Host.Pump(() => Host.Get<UISprite>(result, "Sprite_Result").spriteName == "TXT_WIN");
		Assert.Equal("1", Host.Get<UILabel>(result, "Label_BattleValue_1").text);

		BattleModeMyInfo info = new BattleModeMyInfo();
		Host.Set(main, "m_battleModeMyInfo", info);
		Host.Net.SetInterface(main);
		Host.Call(main, "REQ_BATTLE_PLAYINFO");
		Host.Pump(() => info.btBattleGrade == 1);
		Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { info.nWinCount, info.nLoseCount, info.nDrawCount, info.nTotalPoint });
	});

	// A home run keeps the chance, adds its distance and runs the combo; any other result costs a
	// chance. With none left the game ends, and its score is the best that the lobby's info brings back.
	[Fact]
	public void HomeRunKeepsTheChanceAndTheGameEndsWithNoneLeft() => Run(lm =>
	{
		HLSceneManager hl = Host.Load<HLSceneManager>("HitLocalScene");
		// Start stops at the ball prefabs (asset bundle content) before it makes the answer timer
		// and joins the managers; that is done here as Start and Initialize do it.
		Host.Set(hl, "m_TimerReqWait", new CustomTimer());
		hl.LEVEL_MANAGER = lm;
		(hl.NETMANAGER = Host.Net).SetInterface(hl);
		(hl.m_SceneState = new HLState()).Initialize(hl);
		hl.REQ_HITMODE_START();
		Action<E_HOMERUN_HIT_RESULT, byte> swing = (hit, distance) =>
		{
			hl.REQ_HITMODE_SCORE((byte)hit, distance, 0);
			Host.Pump(() => !Host.Get<CustomTimer>(hl, "m_TimerReqWait").Active);
		};
		swing(E_HOMERUN_HIT_RESULT.eHHR_HOMERUN, 120);
		swing(E_HOMERUN_HIT_RESULT.eHHR_HOMERUN, 130);
		Assert.Equal(new[] { 5, 250, 2 }, new[] { Host.Get<int>(hl, "m_nChanceCount"), Host.Get<int>(hl, "m_nTotalScore"), Host.Get<int>(hl, "m_nComboCount") });
		for (int i = 4; i >= 0; i--)
		{
			Assert.False(hl.m_bPause);
			swing(E_HOMERUN_HIT_RESULT.eHHR_FOUL, 0);
			Assert.Equal(new[] { i, 250, 0 }, new[] { Host.Get<int>(hl, "m_nChanceCount"), Host.Get<int>(hl, "m_nTotalScore"), Host.Get<int>(hl, "m_nComboCount") });
		}
		Assert.True(hl.m_bPause);	// and the end goes out 1.5 s later
		HitModeInfo best = lm.m_GameDataStorage.m_HitModeInfo;
		Host.Pump(() => best.nMaxScore == 250);

		best.nMaxScore = best.nMaxCombo = 0;
		GameObject menuScene = new GameObject("MainMenuScene");
		menuScene.SetActive(false);	// its Start is not run: only its info request and answer
		MainMenuScene menu = menuScene.AddComponent<MainMenuScene>();
		Host.Set(menu, "LEVEL_MANAGER", lm);
		Host.Set(menu, "NETMANAGER", hl.NETMANAGER);
		hl.NETMANAGER.SetInterface(menu);
		menu.REQ_HITMODE_INFO();
		Host.Pump(() => best.nMaxScore == 250);
		Assert.Equal(2, best.nMaxCombo);
	});
}
