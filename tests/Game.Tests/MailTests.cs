using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 22, 24 and 11 through the game's scene managers and the game server stand-in: a mailbox claim,
// an emblem equipped from the emblem tab, and the main menu's entry and mode routing.
public class MailTests
{
	// The boot and table load, connected to the game server stand-in.
	void Run(Action<s_LevelManager, PersonalInfo> test)
	{
		s_LevelManager lm = Host.Boot("mail-test");
		try
		{
			Host.Scene(lm);
			test(lm, lm.m_GameDataStorage.m_PersonalInfo);
		}
		finally { Host.End(); }
	}

	[Fact]
	public void MailboxClaimAddsTheGoldAndEmptiesTheBox()
	{
		Run((lm, p) =>
		{
			p.m_usMailCount = 1;
			MailboxSceneManager mb = Host.Load<MailboxSceneManager>("MailBoxScene");
			List<MailDesc> mails = null;
			Host.Pump(() => (mails = Host.Get<List<MailDesc>>(mb, "m_MailList"))?.Count == 1);	// the welcome mail
			Assert.Equal(0, p.m_usMailCount);
			int gold = p.m_nPoint;
			mb.Button_ReceiveMail_5();
			Host.Pump(() => mails.Count == 0);
			Assert.Equal(gold + 1000, p.m_nPoint);
			Assert.True(Host.Get<GameObject>(mb, "Mail_EmptyGroup").activeSelf);
		});
	}

	[Fact]
	public void EmblemReachedByAMissionIsEquippedAtItsLevel()
	{
		Run((lm, p) =>
		{
			// One success of emblem mission 1's kind: BEmblemMissionTBL's first level needs 1, the second 2.
			lm.m_MissionManager._REQ_MISSION_SUCCESS_SINGLE(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1, 1);
			MissionSceneManager ms = Host.Load<MissionSceneManager>("MissionScene");
			ms.Button_Toggle_Emblem();
			Host.Pump(() => Host.Get<MissionSceneEmblemData>(ms, "m_SelectEmblemData") != null);
			ms.Button_ActiveEmblem();
			Host.Pump(() => p.m_nEmblemUID == 1);
			Assert.Equal(1, p.m_btEmblemLevel);
		});
	}

	[Fact]
	public void MenuTileFirstAsksForItsInfoThenOpensTheMode()
	{
		Run((lm, p) =>
		{
			p.m_bLogined = true;	// the daily check popup is not this job's
			p.m_TutorialStatus = 100;	// as are the tutorial's steps
			lm.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived = true;	// from an earlier visit
			lm.SetCurrentScene(GameScene.MainMenuScene);
			MainMenuScene menu = Host.Load<MainMenuScene>("MainMenuScene");
			menu.OnModeClicked(E_GAME_MODE.Battle, true);	// entering dropped the old info: the tap only asks
			Host.Pump(() => lm.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived);
			Assert.Equal(GameScene.MainMenuScene, lm.m_GameSceneManager.CurrentScene);
			Assert.EndsWith("Rookie", Host.Get<MainMenuMode[]>(menu, "goMode")[1].uiLabelInfoTitle.text);	// the tile shows the grade answered
			menu.OnModeClicked(E_GAME_MODE.Battle, true);
			Assert.Equal(GameScene.BattleMode_MainScene, lm.m_GameSceneManager.CurrentScene);
		});
	}

	[Fact]
	public void MenuBattleButtonOpensTheModeWhoseInfoTheTileAlreadyHas()
	{
		Run((lm, p) =>
		{
			p.m_bLogined = true;
			p.m_TutorialStatus = 100;
			lm.SetCurrentScene(GameScene.MainMenuScene);
			MainMenuScene menu = Host.Load<MainMenuScene>("MainMenuScene");
			menu.OnModeClicked(E_GAME_MODE.Battle, false);	// the tile's first tap: its info asked and shown
			Host.Pump(() => lm.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived);
			menu.OnClickBattleMode();	// no second request goes out for the info held
			Assert.Equal(GameScene.BattleMode_MainScene, lm.m_GameSceneManager.CurrentScene);
		});
	}
}
