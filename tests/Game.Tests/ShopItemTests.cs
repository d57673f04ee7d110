using UnityEngine;
using Xunit;

// Items the game sends the user to buy and use, through the scene managers, the Player's taps and the
// game server stand-in.
public class ShopItemTests
{
	// A new account's shop, where a product is bought at one of its prices: the count of the item it gives held.
	static ShopSceneManager Shop(s_LevelManager lm, uint product, byte price, uint item, int count)
	{
		ShopSceneManager shop = Host.NewShop(lm);
		Host.Buy(shop, product, price);
		Host.Pump(() => lm.m_MyItemManager.GetItemCount(item) == count);
		return shop;
	}

	// The battle lobby loaded, once it shows the tickets held.
	static BattleModeMainSceneManager Lobby(string tickets)
	{
		BattleModeMainSceneManager lobby = Host.Load<BattleModeMainSceneManager>("BattleModeMainScene");
		Host.Pump(() => Host.Get<UILabel>(lobby, "MyTeamInfo_Ticket").text == tickets);
		return lobby;
	}

	// A new account's battle lobby, where the day's free ticket goes on a battle.
	static BattleModeMainSceneManager FreeTicketSpent(s_LevelManager lm)
	{
		Host.NewTeam(lm, KBO_TEAM.eKT_KIA);
		BattleModeMainSceneManager lobby = Lobby("1");
		lobby.Button_GameStart();
		Host.Pump(() => lm.m_MyItemManager.GetItemCount(11) == 0);
		return lobby;
	}

	// The day's free ticket goes on a battle; the lobby then counts none and refuses the start, the charge button opens
	// the shop at product 3300005's detail popup, and the tickets bought there are counted and taken by the next start.
	[Fact]
	public void BattleTicketBoughtWithNoneLeftIsTakenByTheNextBattle()
	{
		s_LevelManager lm = Host.Boot("items-battle-test");
		try
		{
			FreeTicketSpent(lm);
			BattleModeMainSceneManager lobby = Lobby("0");	// no second free ticket today
			lobby.Button_GameStart();
			Assert.False(Host.Get<bool>(lobby, "m_bGameStart"));	// refused (220862), nothing sent
			lobby.Button_TicketCharge();
			Host.Pump(() => GameObject.Find("ShopScene") != null && Host.Get<ShopProductInfo>(GameObject.Find("ShopScene").GetComponent<ShopSceneManager>(), "m_SelectProduct")?.UID == 3300005);
			GameObject.Find("ShopScene").GetComponent<ShopSceneManager>().Button_BuyItem();	// the popup's gold price: five
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(11) == 5);

			Lobby("5").Button_GameStart();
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
			BattleModeMainSceneManager lobby = FreeTicketSpent(lm);
			Host.Set(lobby, "m_bGameStart", false);
			Host.Set(lobby, "m_nItemCount", 1);	// the spent ticket still counted
			GameUI.s_IsActive_CommonPopup = false;
			lobby.Button_GameStart();
			Host.Pump(() => !Host.Get<bool>(lobby, "m_bGameStart"));
			Assert.True(GameUI.s_IsActive_CommonPopup);
		}
		finally { Host.End(); }
	}

	// A batter slot bought on the item page is used at the shop's prompt (its OK, then the use popup's OK): the account's
	// batter slots rise by its effect value and the shop's inventory label shows the new limit.
	[Fact]
	public void InventoryExtensionUsedAtTheShopsPromptRaisesTheLimit()
	{
		s_LevelManager lm = Host.Boot("items-extend-test");
		try
		{
			ShopSceneManager shop = Shop(lm, 3300010, 0, 8, 1);
			Host.Tap("btnCommonOK");
			Host.Tap("CommonOKCancel(Clone)/Pop_UP/btnCommonOK");
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(8) == 0);
			Assert.Equal(35, lm.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount);
			Assert.Equal(30, lm.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount);
			Assert.EndsWith("(0/30) Text 220786 (0/35)", Host.Get<UILabel>(shop, "UIShop_InvenLabel").text);
		}
		finally { Host.End(); }
	}

	// The account's slots rise only up to BGameCommonTBL's maximum (the size of the client's inventory): past it the
	// server refuses the use, and the item and the limit stay.
	[Fact]
	public void InventoryExtensionPastTheTablesMaximumIsRefused()
	{
		s_LevelManager lm = Host.Boot("items-extendmax-test");
		try
		{
			ShopSceneManager shop = Shop(lm, 3300011, 1, 9, 5);
			int max = (int)((BGameCommonTBL)GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL)).GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX);
			Host host = new Host();
			Host.Net.SetInterface(host);
			host.m_OnMessage = t => { if (t == PROTOCAL_TYPE.A_TEAMITEM_USEITEM) shop.OnReceiveServerMessage(t); return true; };
			for (int left = 4; lm.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount < max; left--)
			{
				host.Answered(PROTOCAL_TYPE.A_TEAMITEM_USEITEM, () => Host.Call(shop, "UsePitcherInvenExtend"));
				Assert.Equal(left, lm.m_MyItemManager.GetItemCount(9));
			}
			host.Answered(PROTOCAL_TYPE.A_TEAMITEM_USEITEM, () => Host.Call(shop, "UsePitcherInvenExtend"));
			Assert.Equal(max, lm.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount);
			Assert.Equal(5 - (max - 30) / 5, lm.m_MyItemManager.GetItemCount(9));
		}
		finally { Host.End(); }
	}
}
