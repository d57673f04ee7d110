using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Job 18: the upgrade (mix-up) tab against the game server stand-in. Job 25: the option screen's
// account buttons through the platform stand-in and its team reset.
public class UpgradeTests
{
	static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }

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
			UILabel[] gold = Field<UILabel[]>(tab, "Upgrade_Button_Upgrade_Gold_Label");
			host.m_OnMessage = t =>
			{
				if (t == PROTOCAL_TYPE.A_TEAMCARD_MIXUP_GAUGE) tab.ANS_TEAMCARD_MIXUP_GAUGE();
				else if (t == PROTOCAL_TYPE.A_TEAMCARD_MIXUP) try { tab.ANS_TEAMCARD_MIXUP(); } catch (NullReferenceException) { }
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

			// Stars stand in for the material card: R_TEAMCARD_MIXUP goes, the answer brings the money.
			p.m_nPoint = p.m_nCash = 1000000;
			tab.AddMaterialItemStar();
			host.Answered(PROTOCAL_TYPE.A_TEAMCARD_MIXUP, tab.Button_Upgrade_Gold_Ok);
			Assert.NotEqual(1000000, p.m_nPoint);
			Assert.NotEqual(1000000, p.m_nCash);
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
			UISprite bg = Field<GameObject>(o, "Info_Button_Login").transform.FindChild("Background").GetComponent<UISprite>();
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
