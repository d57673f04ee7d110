using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The team-management tutorial. The main menu offers it at tutorial status 4, the status the
// tutorial match leaves, which play doesn't reach here (README): the server stand-in's account is made
// at status 4 (its GAMESERVER_ACCOUNT setting) and the logo scene logs it in. From there the game's own
// code: MainMenuScene.OnClickTeamManagement, its start popup, TeamManagementTutorialManager's pages.
public class TeamTutorialTests
{
	// The account at status 4 logged in by the logo scene, and the main menu the title's tap opens.
	static MainMenuScene Login(out s_LevelManager lm)
	{
		Environment.SetEnvironmentVariable("GAMESERVER_ACCOUNT", "6,Hawks,4");
		try { lm = Host.Boot("team-tutorial-test", "LogoScene"); }
		finally { Environment.SetEnvironmentVariable("GAMESERVER_ACCOUNT", null); }
		Host.Pump(() => GameObject.Find("PressKeyScene") != null);
		Input.Tap();	// the title's tap, as the Player's: down one frame, up the next
		for (int i = 0; i < 3; i++) { Input.BeginFrame(); EngineHost.Frame(); }
		Host.Pump(() => GameObject.Find("MainMenuScene") != null);
		EngineHost.Frame();
		Assert.Equal(4, lm.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus);
		return GameObject.Find("MainMenuScene").GetComponent<MainMenuScene>();
	}

	// The start popup names the two rewards; OK opens the tutorial: each page's text in turn, each waiting for its step
	// (the text pages for a touch on the text, the others for the button, the card's drag onto the lineup card and its drop
	// there); after the mix the reward popup names the rewards and N_TUTORIAL_UPDATE 7 mails them, once; its OK the main
	// menu, whose team management then opens its own scene; the mails' claim puts both packs in the item tab's inventory.
	[Fact]
	public void AtStatusFourTeamManagementRunsTheTutorialsPagesMailsItsRewardsOnceThenOpensItsScene()
	{
		try
		{
			Login(out s_LevelManager lm).OnClickTeamManagement();
			string[] rewards = { "Batter Pack", "Pitcher Pack" };
			for (int i = 0; i < 2; i++)
				Assert.Equal(rewards[i], GameObject.Find("TutorialTeammanagementStartPopup(Clone)/TutorialTeammanagement_ItemName" + (i + 1))?.GetComponent<UILabel>().text);
			Host.Tap("Btn_OK");
			Host.Pump(() => GameObject.Find("TeamManagementTutorialScene") != null);
			EngineHost.Frame();
			TeamManagementTutorialManager tm = GameObject.Find("TeamManagementTutorialScene").GetComponent<TeamManagementTutorialManager>();
			BTeamManagemenTutorialTBL tbl = (BTeamManagemenTutorialTBL)GlobalData.GetTable(TBL_NAME.eTN_TEAMMANAGEMENT_TUTORIAL_TBL);
			GameObject element = Host.Get<GameObject>(tm, "PlayerChangeElement"), lineup = Host.Get<GameObject>(tm, "LineupPlayerDragItem");
			string[] steps = { "", "", "Button_SelectInvenPlayer_PlayerChange", "drag", "drop", "", "Button_SelectInvenPlayer_Enchant", "Button_Click_Enchant",
				"Button_AutoFill", "Button_FillExp", "Button_EnchantOk", "stat", "Button_SelectEnchantOk", "", "", "Button_Click_Upgrade", "",
				"Button_Upgrade_AddMaterial", "Button_UpgradeOkButton", "", "Button_Mix_AutoFill", "Button_Mix_MixOk" };
			for (int id = 1; id <= steps.Length; id++)
			{
				BTeamManagemenTutorialData page = tbl.FindFromTeamManagementTutorialTBL(id);
				Assert.Same(page, Host.Get<BTeamManagemenTutorialData>(tm, "m_BTeamManagemenTutorialData"));
				Assert.Equal(page.m_szDesc, Host.Get<UILabel>(tm, page.m_nBoxPosition == 1 ? "UIString_Bottom_Label" : "UIString_Top_Label").text);
				Assert.Equal(steps[id - 1] == "", Host.Get<GameObject>(tm, "UIStringBG").activeSelf);	// a text page takes a touch on the text
				Host.Pump(() => Host.Get<bool>(tm, "m_bTutorialNextAble"));
				if (steps[id - 1] == "") Host.Tap("Button_NextTab_StringGroup");
				else if (steps[id - 1] == "drag") { UICamera.Press(element); UICamera.Move(new Vector2(0f, 100f), lineup); }
				else if (steps[id - 1] == "drop") UICamera.Release();
				else if (steps[id - 1] == "stat") tm.Button_SelectEnchantList(GameObject.Find("Enchant_SelectElement(Clone)").GetComponent<UIToggle>());
				else Host.Tap(steps[id - 1]);
			}
			Assert.True(Host.Get<GameObject>(tm, "UITutorial_RewardPopup").activeSelf);
			UILabel[] names = Host.Get<UILabel[]>(tm, "UITutorial_RewardName");
			Assert.Equal(rewards, new[] { names[0].text, names[1].text });
			Host.Pump(() => TutorialTests.Stored == 7);
			Assert.Equal(7, lm.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus);
			Host.Pump(() => lm.m_GameDataStorage.m_PersonalInfo.m_usMailCount == 3);	// the welcome mail and the two rewards
			Host.Call(tm, "REQ_TUTORIAL_COMPLETE");	// a second 7 mails nothing
			Host.Go<MainMenuScene>(tm.Button_RewardOk, "MainMenuScene").OnClickTeamManagement();
			Host.Pump(() => GameObject.Find("TeamManagementScene") != null);

			MailboxSceneManager mb = Host.Push<MailboxSceneManager>(lm, GameScene.MailBoxScene);
			List<MailDesc> mails = null;
			Host.Pump(() => (mails = Host.Get<List<MailDesc>>(mb, "m_MailList"))?.Count > 0);
			BItemTBL items = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
			Assert.Equal(rewards, mails.FindAll(m => m.MailType == (byte)E_MAIL_TYPE.eMT_TUTORIAL_REWARD).ConvertAll(m => items.FindFromTBL(m.ItemCode, out ItemInfo it) ? it.ItemName : ""));
			mb.Button_ReceiveMail_5();
			Host.Pump(() => mails.Count == 0);
			Assert.Equal(rewards, lm.m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM).ConvertAll(i => items.FindFromTBL(i.ItemUID, out ItemInfo it) ? it.ItemName : ""));
		}
		finally { Host.End(); }
	}

	// Its cancel asks again (the popup hidden); the second cancel skips the tutorial, on the server too (status 100), and
	// team management opens its own scene.
	[Fact]
	public void TwoCancelsSkipTheTutorialAndTeamManagementOpensItsScene()
	{
		try
		{
			MainMenuScene menu = Login(out s_LevelManager lm);
			menu.OnClickTeamManagement();
			GameObject popup = GameObject.Find("TutorialTeammanagementStartPopup(Clone)");
			Host.Tap("Btn_Cancel");
			Assert.False(popup.activeSelf);
			Assert.Equal(BCommonStringTBL.GetStringG(230068u), GameObject.Find("CommonOKCancel(Clone)/Pop_UP/txt_CommonOk").GetComponent<UILabel>().text);	// asks again
			Host.Tap("btnCommonCancel");
			Host.Pump(() => TutorialTests.Stored == 100);
			Assert.Equal(100, lm.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus);
			menu.OnClickTeamManagement();
			Host.Pump(() => GameObject.Find("TeamManagementScene") != null);
		}
		finally { Host.End(); }
	}
}
