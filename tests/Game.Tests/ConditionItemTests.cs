using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Team management's condition and stamina items (A_TEAMITEM_USECARD) against the game
// server stand-in, which keeps each card's condition and stamina: with none owned the prompt jumps
// to the shop's product, which is bought there, then used on the card picked; a season match
// lowers the stamina of the user's pitchers who pitched.
public class ConditionItemTests
{
	// A new team (KIA) at the main menu.
	static s_LevelManager NewTeam(string dir)
	{
		s_LevelManager lm = Host.Boot(dir);
		Host.NewTeam(lm, KBO_TEAM.eKT_KIA);
		EngineHost.Frame();	// its Start
		return lm;
	}

	static TeamManagementSceneManager TeamManagement(s_LevelManager lm) { return Host.Push<TeamManagementSceneManager>(lm, GameScene.TeamManagementScene); }

	static int Owned(s_LevelManager lm, ItemInfo.E_EFFECT_CATEGORY effect)
	{
		return lm.m_MyItemManager.GetItemCountEffectCategory(effect, (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL), out uint _);
	}

	// The detail popup's item button with none owned: its prompts' OKs jump to the shop at the
	// product, whose detail popup the jump opens; its buy puts the items in the inventory.
	static void BuyThroughThePrompt(s_LevelManager lm, TeamManagementSceneManager tm, Action button, ItemInfo.E_EFFECT_CATEGORY effect)
	{
		button();
		tm.OnItemPopupOkBtn();	// none owned: the buy prompt
		tm.OnItemBuyOkBtn();
		Host.Pump(() => GameObject.Find("ShopScene") != null);
		ShopSceneManager shop = GameObject.Find("ShopScene").GetComponent<ShopSceneManager>();
		Host.Pump(() => Host.Get<ShopProductInfo>(shop, "m_SelectProduct") != null);
		shop.Button_BuyItem();
		Host.Pump(() => Owned(lm, effect) > 0);
	}

	[Fact]
	public void ConditionItemBoughtThroughTheJumpRaisesThePickedCardsCondition()
	{
		s_LevelManager lm = NewTeam("condition-test");
		try
		{
			TeamManagementSceneManager tm = TeamManagement(lm);
			tm.ClickLineupButton_Batter(GameObject.Find("LineupBatterDisplay4/PlayerPos_Grid/LineupPlayerDragItem"));
			PlayerCard card = tm.m_SelectDetailPlayer;
			Assert.Equal((int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL, card.GetCondition());
			BuyThroughThePrompt(lm, tm, tm.DetailPopup_Button_Condition, ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP);
			int bought = Owned(lm, ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP);

			tm = TeamManagement(lm);
			tm.ClickLineupButton_Batter(GameObject.Find("LineupBatterDisplay4/PlayerPos_Grid/LineupPlayerDragItem"));
			tm.DetailPopup_Button_Condition();
			tm.OnItemPopupOkBtn();
			Host.Pump(() => card.GetCondition() == (int)BPLAYER_CONDITION_STATE.eBPCS_GOOD);
			Assert.Equal(bought - 1, Owned(lm, ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP));
			lm.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out PlayerCard[] batters);
			Assert.All(batters.Where(c => c.GetUniqueID() > 0 && c != card), c => Assert.Equal((int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL, c.GetCondition()));
		}
		finally { Host.End(); }
	}

	// A quarter season's first match day played by the AI as the play setting's start button plays
	// it; the result scene takes the server's stamina of each lineup card.
	static void PlaySeasonMatch(s_LevelManager lm)
	{
		Host h = new Host();
		Host.Net.SetInterface(h);
		h.m_OnMessage = t => lm.m_LeagueNetworkManager.onNetworkEventHandler(t);
		lm.m_LeagueNetworkManager.Initialize();
		h.Answered(PROTOCAL_TYPE.A_LEAGUE_START_SEASON, () => lm.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_START_SEASON(1, LEAGUE_TYPE.eLT_QUARTER));
		GlobalData.m_PlayData.Initialize();
		GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Season, eGAME_PLAY_TYPE.eGPT_AI, 0, 0);
		lm.PushScene(GameScene.LeagueTodayMatchScene);
		for (int i = 0; i < 60000 && GameObject.Find("LeagueMatchResultScene") == null; i++) EngineHost.Frame();
		Host.Pump(() => lm.m_GameDataStorage.m_LeagueData.m_LeagueRound == 1);
	}

	[Fact]
	public void StaminaItemRestoresAPitcherASeasonMatchTired()
	{
		s_LevelManager lm = NewTeam("stamina-test");
		try
		{
			PlaySeasonMatch(lm);
			MyTeamPlayerCardManager cards = lm.m_MyTeamPlayerCardManager;
			cards.GetEquipBatterCardList(out PlayerCard[] batters);
			Assert.All(batters.Where(c => c.GetUniqueID() > 0), c => Assert.Equal(1f, c.GetLeagueStaminaRate()));
			cards.GetEquipPitcherCardList(out PlayerCard[] pitchers);
			PlayerCard[] pitched = pitchers.Where(c => c.GetTotalRecordValue(PLAYERCARD_RECORD.PITCHCOUNT) > 0).ToArray();	// the result's records
			Assert.Equal(pitched, pitchers.Where(c => c.GetUniqueID() > 0 && c.GetLeagueStaminaRate() < 1f));
			AISimulationTeam match = GlobalData.m_PlayData.AIsimulator.m_Team.Single(t => t.m_bMyTeam);	// what the match left them
			foreach (PlayerCard c in pitched)
				Assert.Equal((int)match.m_PitcherSub.Append(match.m_Pitcher).Single(p => p.GetPlayerCardInfo().GetUniqueID() == c.GetUniqueID()).GetPlayerCardInfo().GetCurrentLeagueStamina(), (int)c.GetCurrentLeagueStamina());
			PlayerCard tired = pitched.Last();
			float[] others = pitchers.Select(c => c.GetCurrentLeagueStamina()).ToArray();
			string display = tired.GetBattingOrder() <= 5 ? "LineupPitcherDisplay" + tired.GetBattingOrder() : "LineupPitcherDisplaySub" + (tired.GetBattingOrder() - 5);

			TeamManagementSceneManager tm = TeamManagement(lm);
			tm.OnLineup_PitcherTabBtn();
			tm.ClickLineupButton_Pitcher(GameObject.Find(display + "/PlayerPos_Grid/LineupPlayerDragItem"));
			Assert.Same(tired, tm.m_SelectDetailPlayer);
			BuyThroughThePrompt(lm, tm, tm.DetailPopup_Button_HP, ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH);
			int bought = Owned(lm, ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH);

			tm = TeamManagement(lm);
			tm.OnLineup_PitcherTabBtn();
			tm.ClickLineupButton_Pitcher(GameObject.Find(display + "/PlayerPos_Grid/LineupPlayerDragItem"));
			tm.DetailPopup_Button_HP();
			tm.OnItemPopupOkBtn();
			Host.Pump(() => tired.GetLeagueStaminaRate() == 1f);
			Assert.Equal(bought - 1, Owned(lm, ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH));
			for (int i = 0; i < pitchers.Length; i++)
				if (pitchers[i] != tired) Assert.Equal(others[i], pitchers[i].GetCurrentLeagueStamina());
		}
		finally { Host.End(); }
	}

	// The server's answers to items used on cards (as _REQ_TEAMITEM_USECARD sends them): a card at
	// the best condition (3) or at full stamina (2) is refused and the item kept; each use takes one,
	// and the entry goes with the last (then 1: no such item).
	[Fact]
	public void ACardAlreadyFullIsRefusedAndOnlyAUseTakesTheItem()
	{
		s_LevelManager lm = NewTeam("condition-rules-test");
		try
		{
			ShopSceneManager shop = Host.Push<ShopSceneManager>(lm, GameScene.ShopScene);
			foreach (ItemInfo.E_EFFECT_CATEGORY e in new[] { ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH })
			{
				Host.Buy(shop, e == ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP ? 3300001u : 3300002u, 1);	// five
				Host.Pump(() => Owned(lm, e) == 5);
			}
			BItemTBL items = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
			lm.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, items, out uint condition);
			lm.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, items, out uint stamina);

			byte result = 0, value = 0;
			Host h = new Host();
			h.m_OnMessage = t =>
			{
				PacketReader r = Host.Net.Read;
				r.ReadByte(); r.ReadInt32(); r.ReadInt32();
				result = r.ReadByte(); r.ReadByte(); value = r.ReadByte();
				return true;
			};
			Host.Net.SetInterface(h);
			lm.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out PlayerCard[] batters);
			string Use(int batter, uint item)
			{
				h.Answered(PROTOCAL_TYPE.A_TEAMITEM_USECARD, () =>
				{
					Host.Net.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USECARD);
					Host.Net.Write.Serialize((byte)(batters[batter].GetCardType() - 1));
					Host.Net.Write.Serialize((int)batters[batter].GetUniqueID());
					Host.Net.Write.Serialize((int)item);
					Host.Net.Write.SerializeEnd();
				});
				return result + ":" + value;
			}
			Assert.Equal("2:100", Use(0, stamina));
			Assert.Equal(new[] { "0:3", "0:4", "3:1", "0:3", "0:4", "0:3", "1:0" },
				new[] { Use(0, condition), Use(0, condition), Use(0, condition), Use(1, condition), Use(1, condition), Use(2, condition), Use(2, condition) });
		}
		finally { Host.End(); }
	}
}
