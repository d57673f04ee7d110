using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Career mode, against the game server stand-in through the scenes' own handlers: a character
// made in the create scene comes back in the slot list; selecting it (from the slot list, and from the
// main menu, whose answer layout differs) loads its season; a game's end advances the round, and the
// end of the 36 spring camp rounds asks for the check point, which moves the character into a league. Where a
// scene's Start stops short of its next step, that step is taken here.
public class CareerTests
{
	// A request from the scene, until done.
	static void Ask(Action a, Func<bool> done)
	{
		a();
		Host.Pump(done);
	}

	// A step that loads a scene; its script, once its Start has run.
	static T Go<T>(Action a, string name) where T : Component
	{
		Ask(a, () => GameObject.Find(name) != null);
		EngineHost.Frame();
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void CreatedCharacterIsListedSelectedAndItsGameAdvancesTheRound()
	{
		s_LevelManager lm = Host.Boot("career-test", "LogoScene");
		try
		{
			new Host().Connect();
			lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE);	// as the login does
			PromotionInfo info = lm.m_GameDataStorage.m_PromotionInfo;

			Go<PromotionSelectCharacterScene>(() => lm.PushScene(GameScene.PromotionSelectCharacter), "PromotionSelectSlotScene");
			Host.Pump(() => info.GetSlotInfo(1) == null && info.IsHaveSlot(4));

			PromotionSlotItem item = new GameObject("slot").AddComponent<PromotionSlotItem>();
			item.m_nSlotIndex = 1;
			PromotionCreateScene create = Go<PromotionCreateScene>(item.OnClickCreateCharacter, "PromotionCreateScene");
			PromotionBuildCharacter b = lm.m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true).m_CreateCharacter;
			b.SetPosition(true, (int)BPLAYER_DEF_POSITION.eBPDP_SSMAN);
			b.SetName("Kim");
			b.SetMotionNO(1);
			GameUI.s_IsActive_CommonPopup = false;
			create.m_SceneUI.goConfirmPopup.OnClickConfirm();
			Host.Pump(() => GameUI.s_IsActive_CommonPopup);	// A_PROMOTION_NEW_CHARACTER's popup, whose OK goes on
			PromotionSelectCharacterScene select = Go<PromotionSelectCharacterScene>(create.OnCreateComplete, "PromotionSelectSlotScene");
			Host.Pump(() => info.GetSlotInfo(1) != null);
			Assert.Equal(("Kim", (int)BPLAYER_DEF_POSITION.eBPDP_SSMAN), (info.GetSlotInfo(1).szName, info.GetSlotInfo(1).nPosition));

			Go<PromotionMainSceneManager>(() => select.REQ_PROMOTION_SELECT(1), "PromotionMainScene");
			void Selected() => Assert.Equal((1, 1, 0, 1, 0), (info.nCurrSlot, info.nSeasonNumber, info.nRoundNumber, (int)info.btMySlotIndex, info.nSeriesType));
			Selected();

			MainMenuScene menu = Go<MainMenuScene>(() => lm.PushScene(GameScene.MainMenuScene, true), "MainMenuScene");
			Ask(menu.REQ_PROMOTION_INFO, () => info.bPromotionRecieveData);
			Assert.Equal(1, info.nInfoSlot);
			Go<PromotionMainSceneManager>(menu.REQ_PROMOTION_SELECT, "PromotionMainScene");
			Selected();

			PromotionMatchInfoScene match = Go<PromotionMatchInfoScene>(() => lm.PushScene(GameScene.PromotionMatchInfoScene, false), "PromotionMatchInfo");
			info.nSeasonNumber = 0;
			Go<Component>(match.REQ_PROMOTION_START_GAME, "LoadingScene");	// a played (not auto) game: on to the HDL scene
			Assert.Equal(1, info.nSeasonNumber);
			PromotionResultSceneManager result = Go<PromotionResultSceneManager>(() => lm.PushScene(GameScene.PromotionResultScene, true), "PromotionResultScene");
			Host.Pump(() => info.nRoundNumber == 1);	// Start's R_PROMOTION_END_GAME: the spring camp game's end
			MethodInfo end = typeof(PromotionResultSceneManager).GetMethod("UpdateOtherTeamResult", BindingFlags.Instance | BindingFlags.NonPublic);
			for (int round = 2; round < 36; round++)
				Ask(() => end.Invoke(result, null), () => info.nRoundNumber == round);
			Assert.Equal((0, 0), (info.nSeasonLevel, (int)info.btCheckPoint));
			Ask(() => end.Invoke(result, null), () => info.nSeasonLevel == 2);	// a camp without points: BPromotionDecisionTBL's second team
			Assert.Equal((0, 0), (info.nRoundNumber, (int)info.btCheckPoint));
		}
		finally { Host.End(); }
	}
}
