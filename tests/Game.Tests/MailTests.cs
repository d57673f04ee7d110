using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 22, 24 and 11 through the game's scene managers and the game server stand-in: a mailbox claim,
// an emblem equipped from the emblem tab, and the main menu's entry and mode routing.
public class MailTests
{
	static FieldInfo F(Type t, string f) { return t.GetField(f, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public); }
	static T Get<T>(object o, string f) { return (T)F(o.GetType(), f).GetValue(o); }

	// The boot and table load, connected to the game server stand-in, with the scene's NGUI root.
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

	// A scene's manager with the Player's inspector placeholders; wire adds what a test needs before Start.
	static T Scene<T>(Action<T> wire) where T : MonoBehaviour
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T m = go.AddComponent<T>();
		EngineHost.FillInspectorFields(m);
		wire(m);
		go.SetActive(true);
		EngineHost.Frame();
		return m;
	}

	[Fact]
	public void MailboxClaimAddsTheGoldAndEmptiesTheBox()
	{
		Run((lm, p) =>
		{
			p.m_usMailCount = 1;
			// The row parts AddElement_Mail finds by name are prefab content: made here, as no claim runs without a row.
			MailboxSceneManager mb = Scene<MailboxSceneManager>(m =>
			{
				GameObject row = Get<GameObject>(m, "Mail_Element");
				row.AddComponent<MailBoxElement>();
				foreach (string n in new[] { "Toggle", "Background", "Label_DeleteDay" })
				{
					GameObject c = new GameObject("Mail_Element_" + n);
					c.transform.parent = row.transform;
					c.AddComponent<UIToggle>(); c.AddComponent<UIButton>(); c.AddComponent<UISprite>(); c.AddComponent<UILabel>();
				}
			});
			List<MailDesc> mails = null;
			Host.Pump(() => (mails = Get<List<MailDesc>>(mb, "m_MailList"))?.Count == 1);	// the welcome mail
			Assert.Equal(0, p.m_usMailCount);
			int gold = p.m_nPoint;
			mb.Button_ReceiveMail_5();
			Host.Pump(() => mails.Count == 0);
			Assert.Equal(gold + 1000, p.m_nPoint);
			Assert.True(Get<GameObject>(mb, "Mail_EmptyGroup").activeSelf);
		});
	}

	[Fact]
	public void EmblemReachedByAMissionIsEquippedAtItsLevel()
	{
		Run((lm, p) =>
		{
			// One success of emblem mission 1's kind: BEmblemMissionTBL's first level needs 1, the second 2.
			lm.m_MissionManager._REQ_MISSION_SUCCESS_SINGLE(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1, 1);
			// The emblem row prefab's script (prefab content): the list is built of its copies.
			MissionSceneManager ms = Scene<MissionSceneManager>(m => EngineHost.FillInspectorFields(Get<GameObject>(m, "MissionEmblem_List_Element").AddComponent<MissionEmblemElement>()));
			ms.Button_Toggle_Emblem();
			Host.Pump(() => Get<MissionSceneEmblemData>(ms, "m_SelectEmblemData") != null);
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
			// Scene content Start reaches: the mode tiles and the two bottom panels.
			MainMenuMode[] modes = new MainMenuMode[5];
			MainMenuScene menu = Scene<MainMenuScene>(m =>
			{
				for (int i = 0; i < 5; i++)
				{
					GameObject g = new GameObject("Mode" + i);
					g.transform.parent = m.transform;
					modes[i] = g.AddComponent<MainMenuMode>();
					F(typeof(MainMenuMode), "m_Scene").SetValue(modes[i], m);
					modes[i].uiSprMark = new UISprite[0];
					EngineHost.FillInspectorFields(modes[i]);
					modes[i].uiToggle.activeGameObject = g;
				}
				F(m.GetType(), "goMode").SetValue(m, modes);
				F(m.GetType(), "Bottom_Pannel").SetValue(m, new[] { modes[0].gameObject.AddComponent<UIPanel>(), modes[1].gameObject.AddComponent<UIPanel>() });
			});
			menu.OnModeClicked(E_GAME_MODE.Battle, true);	// entering dropped the old info: the tap only asks
			Host.Pump(() => lm.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived);
			Assert.Equal(GameScene.MainMenuScene, lm.m_GameSceneManager.CurrentScene);
			Assert.EndsWith("Rookie", modes[1].uiLabelInfoTitle.text);	// the tile shows the grade answered
			menu.OnModeClicked(E_GAME_MODE.Battle, true);
			Assert.Equal(GameScene.BattleMode_MainScene, lm.m_GameSceneManager.CurrentScene);
		});
	}
}
