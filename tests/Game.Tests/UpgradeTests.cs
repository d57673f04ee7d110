using System.Linq;
using UnityEngine;
using Xunit;

// The upgrade (mix-up) tab against the game server stand-in, and a mix in team management.
// The option screen's account buttons through the platform stand-in and its team reset.
public class UpgradeTests
{
	// The result effect (named children) and the scene's lineup redraw after the answer are scene
	// content: the handler stops there.
	[Fact]
	public void KeyPlayerUpgradeShowsItsOwnPriceAndTheAnswerSetsTheMoney()
	{
		s_LevelManager lm = Host.Boot("upgrade-test", "LogoScene");
		try
		{
			lm.m_MyTeamPlayerCardManager.SetDefaultMyTeamData(1);
			Host host = new Host();
			s_NetManager net = host.Connect();
			TeamManagementUpgradeTab tab = new GameObject("Upgrade").AddComponent<TeamManagementUpgradeTab>();
			EngineHost.FillInspectorFields(tab);
			UILabel[] gold = Host.Get<UILabel[]>(tab, "Upgrade_Button_Upgrade_Gold_Label");
			host.m_OnMessage = t =>
			{
				if (t == PROTOCAL_TYPE.A_TEAMCARD_MIXUP_GAUGE) tab.ANS_TEAMCARD_MIXUP_GAUGE();
				return true;
			};
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			p.m_btPitcherInvenCount = 1;
			lm.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
			PlayerCard key = lm.m_MyTeamPlayerCardManager.CreateCard(3, 90, 200101, 0, 0, 1, 0, 0, 0f, 100, 0, 1, new int[11]);	// a star card: its key price differs
			p.m_nKeyPlayerCardUID_Pitcher = (int)key.GetUniqueID();
			BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
			b.initialize(key.GetCardID(), true);
			BRuleMixUpTBL mix = (BRuleMixUpTBL)GlobalData.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL);
			host.Answered(PROTOCAL_TYPE.A_TEAMCARD_MIXUP_GAUGE, () => tab.InitializeUpgradeTab(null, lm, net, key));
			Assert.Equal(Utility.BuildMoneyText(mix.GetMixCost_Gold_KeyPlayer((PLAYERCARD_KIND)b.GetKind())) + " 골드", gold[0].text);
			Assert.NotEqual(mix.GetMixCost_Gold_KeyPlayer((PLAYERCARD_KIND)b.GetKind()), mix.GetMixCost_Gold((PLAYERCARD_KIND)b.GetKind()));
		}
		finally { Host.End(); }
	}

	// A new team buys the shop's player pack (its cards come into the inventory), then team
	// management's mix tab sends three of its batters: they go and the server's new card comes in.
	[Fact]
	public void MixInTeamManagementBringsTheNewCardIntoTheInventory()
	{
		s_LevelManager lm = Host.Boot("mix-test");
		try
		{
			ShopSceneManager shop = Host.NewShop(lm);
			MyTeamPlayerCardManager cards = lm.m_MyTeamPlayerCardManager;
			Host.Buy(shop, 2, 2);	// its ten-card price
			Host.Pump(() => cards.GetInvenBatterLastSlotIndex() + cards.GetInvenPitcherLastSlotIndex() == 10);

			Host.Push<TeamManagementSceneManager>(lm, GameScene.TeamManagementScene).ToggleButton_Mix();
			TeamManagementMixTab mix = GameObject.Find("TeamManagement_Mix(Clone)").GetComponent<TeamManagementMixTab>();
			uint[] used = new uint[3];
			for (int i = 0; i < 3; i++)
			{
				used[i] = cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, i).GetUniqueID();
				Assert.True(mix.Button_SelectMaterial(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, i));
			}
			uint[] Inventory() { cards.GetInvenCardList_SortByUUID(out PlayerCard[] all, out _, out _); return all.Where(c => c.GetUniqueID() > 0 && c.GetCardType() > (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER).Select(c => c.GetUniqueID()).ToArray(); }
			uint[] before = Inventory();
			mix.Button_Mix();
			Host.Pump(() => Inventory().Length == 8);
			uint[] made = Inventory().Except(before).ToArray();
			Assert.Equal(before.Except(used), Inventory().Except(made));
			Assert.Single(made);
		}
		finally { Host.End(); }
	}

	// The reset's confirm popup is a prefab with named children; its OK calls _REQ_TEAM_DELETE by
	// name, as done here.
	[Fact]
	public void LoginButtonFollowsThePlatformAndTeamResetLeadsToTeamCreation()
	{
		s_LevelManager lm = Host.Boot("option-test");
		try
		{
			new Host().Connect();
			HiveModuleDelegate.isLoginComplete = true;	// the logo scene's guest login
			Player.LoadScene("OptionScene");
			EngineHost.Frame();	// Start: the platform's and the server's listener
			OptionSceneManager o = EngineHost.SceneRoot.GetComponent<OptionSceneManager>();
			UISprite bg = Host.Get<GameObject>(o, "Info_Button_Login").transform.FindChild("Background").GetComponent<UISprite>();
			Assert.Equal("HIVE_logout", bg.spriteName);
			o.OnLoginExec();	// log out; the platform's Login answer turns the button to log in
			Assert.False(HiveModuleDelegate.isLoginComplete);
			EngineHost.Frame();
			o.OnLoginExec();
			Assert.True(HiveModuleDelegate.isLoginComplete);

			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			p.m_teamUID = 1;
			p.m_nKeyPlayerCardUID_Batter = 5;
			o.Button_Option_TeamReset();	// no team-delete item: no confirm popup
			Assert.False(GameUI.s_IsActive_CommonPopup);
			new EventDelegate(o, "_REQ_TEAM_DELETE").Execute();
			Host.Pump(() => GameObject.Find("TeamCreateScene") != null);
			Assert.Equal(0u, p.m_teamUID);
			Assert.Equal(0, p.m_nKeyPlayerCardUID_Batter);
		}
		finally { Host.End(); }
	}
}
