using System.Reflection;
using UnityEngine;
using Xunit;

// Items the game sends the user to buy and use (issue 32), through the scene managers, the Player's taps and the
// game server stand-in.
public class ShopItemTests
{
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static T Get<T>(object o, string f) => (T)o.GetType().GetField(f, F).GetValue(o);

	static T Scene<T>(string name) where T : Component
	{
		Player.LoadScene(name);
		EngineHost.Frame();	// Start
		return EngineHost.SceneRoot.GetComponent<T>();
	}

	// A new account at the main menu.
	static void Account(s_LevelManager lm)
	{
		Host.Net.SetDataManager(lm);
		GlobalData.g_PreLoading = true;
		new Host().Connect();
		AccountTests.CreateTeam(lm, KBO_TEAM.eKT_KIA);
		Host.Pump(() => GameObject.Find("MainMenuScene") != null);
	}

	// The day's free ticket goes on a battle; the lobby then counts none and refuses the start, the charge button opens
	// the shop at product 3300005's detail popup, and the tickets bought there are counted and taken by the next start.
	[Fact]
	public void BattleTicketBoughtWithNoneLeftIsTakenByTheNextBattle()
	{
		s_LevelManager lm = Host.Boot("items-battle-test");
		try
		{
			Account(lm);
			BattleModeMainSceneManager lobby = Scene<BattleModeMainSceneManager>("BattleModeMainScene");
			Host.Pump(() => Get<UILabel>(lobby, "MyTeamInfo_Ticket").text == "1");
			lobby.Button_GameStart();
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(11) == 0);

			lobby = Scene<BattleModeMainSceneManager>("BattleModeMainScene");
			Host.Pump(() => Get<UILabel>(lobby, "MyTeamInfo_Ticket").text == "0");	// no second free ticket today
			lobby.Button_GameStart();
			Assert.False(Get<bool>(lobby, "m_bGameStart"));	// refused (220862), nothing sent
			lobby.Button_TicketCharge();
			Host.Pump(() => GameObject.Find("ShopScene") != null && Get<ShopProductInfo>(GameObject.Find("ShopScene").GetComponent<ShopSceneManager>(), "m_SelectProduct")?.UID == 3300005);
			GameObject.Find("ShopScene").GetComponent<ShopSceneManager>().Button_BuyItem();	// the popup's gold price: five
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(11) == 5);

			lobby = Scene<BattleModeMainSceneManager>("BattleModeMainScene");
			Host.Pump(() => Get<UILabel>(lobby, "MyTeamInfo_Ticket").text == "5");
			lobby.Button_GameStart();
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(11) == 4);	// A_BATTLE_START's ok
		}
		finally { Host.End(); }
	}

	// A start whose ticket the account no longer holds (the client's count gone stale) is refused by the server: the
	// lobby shows 220862 and its start button works again.
	[Fact]
	public void BattleStartWithATicketNotHeldIsRefused()
	{
		s_LevelManager lm = Host.Boot("items-noticket-test");
		try
		{
			Account(lm);
			BattleModeMainSceneManager lobby = Scene<BattleModeMainSceneManager>("BattleModeMainScene");
			Host.Pump(() => Get<UILabel>(lobby, "MyTeamInfo_Ticket").text == "1");
			lobby.Button_GameStart();
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(11) == 0);
			lobby.GetType().GetField("m_bGameStart", F).SetValue(lobby, false);
			lobby.GetType().GetField("m_nItemCount", F).SetValue(lobby, 1);	// the spent ticket still counted
			GameUI.s_IsActive_CommonPopup = false;
			lobby.Button_GameStart();
			Host.Pump(() => !Get<bool>(lobby, "m_bGameStart"));
			Assert.True(GameUI.s_IsActive_CommonPopup);
		}
		finally { Host.End(); }
	}
}
