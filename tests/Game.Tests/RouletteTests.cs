using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The roulette through the game's ShopSceneManager and MailboxSceneManager and the game server stand-in: with no
// ticket the roulette offers the jump to the ticket's product; a spin takes a ticket and mails one of the prizes listed;
// the mail pays its prize once.
public class RouletteTests
{
	static void Ok() { UICamera.Click(GameObject.Find("CommonOKCancel(Clone)/Pop_UP/btnCommonOK")); }	// the confirm popup's OK

	// The shop's roulette opened (its prizes listed); the gold tickets held.
	static IDictionary OpenRoulette(ShopSceneManager shop)
	{
		IDictionary listed = Host.Get<IDictionary>(shop, "m_RouletteItemList");
		listed.Clear();
		shop.Button_Roulette();
		Host.Pump(() => listed.Count > 0);
		return listed;
	}

	// The roulette tickets held (the client's count: its coupons of the ticket's effect), gold or star.
	static int Tickets(s_LevelManager lm, bool star = false)
	{
		return lm.m_MyItemManager.GetItemCountEffectCategory(star ? ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_STAR : ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_GOLD,
			(BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL), out uint _);
	}

	// The roulette's gold (or star) button with a ticket held: its confirm popup's OK spins; the ticket goes.
	static void Spin(s_LevelManager lm, ShopSceneManager shop, bool star = false)
	{
		int had = Tickets(lm, star);
		shop.Button_SelectRoulette(Host.Get<UIButton[]>(shop, "Roulette_Button")[star ? 1 : 0]);
		Ok();
		Host.Pump(() => Tickets(lm, star) == had - 1);
	}

	// A ticket product bought at one of its prices: that many tickets held.
	static void Buy(s_LevelManager lm, ShopSceneManager shop, uint product, byte price, int tickets, bool star = false)
	{
		Host.Buy(shop, product, price);
		Host.Pump(() => Tickets(lm, star) == tickets);
	}

	// A mail is a listed prize: an item's mail is its item and count, a card's names the card (its count).
	static bool Listed(IDictionary listed, MailDesc m)
	{
		foreach (object p in listed.Values)
		{
			int code = Host.Get<int>(p, "nItemCode");
			if (Host.Get<byte>(p, "btItemType") == 0 ? code == m.ItemCode && Host.Get<int>(p, "nItemCount") == m.nItemCount : code == m.nItemCount) return true;
		}
		return false;
	}

	// The mailbox with that many mails listed.
	static List<MailDesc> OpenMailbox(s_LevelManager lm, int count, out MailboxSceneManager mb)
	{
		MailboxSceneManager box = mb = Host.Push<MailboxSceneManager>(lm, GameScene.MailBoxScene);
		List<MailDesc> mails = null;
		Host.Pump(() => (mails = Host.Get<List<MailDesc>>(box, "m_MailList"))?.Count == count);
		return mails;
	}

	[Fact]
	public void NoTicketJumpsToItsProductAndASpinMailsAListedPrize()
	{
		s_LevelManager lm = Host.Boot("roulette-test");
		try
		{
			ShopSceneManager shop = Host.NewShop(lm);
			IDictionary listed = OpenRoulette(shop);
			Assert.Equal(15, listed.Count);	// as many as the spin's effect lays out
			shop.Button_SelectRoulette(Host.Get<UIButton[]>(shop, "Roulette_Button")[0]);	// no ticket: the jump is offered
			Ok();
			Host.Pump(() => Host.Get<ShopProductInfo>(shop, "m_SelectProduct")?.UID == 3300006);	// its detail popup, five for 4,500 gold
			shop.Button_BuyItem();
			Host.Pump(() => Tickets(lm) == 5);
			Assert.Equal(5500, lm.m_GameDataStorage.m_PersonalInfo.m_nPoint);

			OpenRoulette(shop);
			Spin(lm, shop);
			Assert.Equal(1, lm.m_GameDataStorage.m_PersonalInfo.m_usMailCount);
			MailDesc prize = OpenMailbox(lm, 2, out _)[1];	// after the welcome mail
			Assert.Equal((byte)E_MAIL_TYPE.eMT_GACHA, prize.MailType);
			Assert.True(Listed(listed, prize));
		}
		finally { Host.End(); }
	}

	// A spin names a ticket's inventory entry; the server takes one from it, and with none left there it refuses: no prize, no mail.
	[Fact]
	public void SpinWithTheTicketUsedUpIsRefused()
	{
		s_LevelManager lm = Host.Boot("roulette-none-test");
		try
		{
			ShopSceneManager shop = Host.NewShop(lm);
			Buy(lm, shop, 3300006, 0, 1);	// one ticket
			OpenRoulette(shop);
			Spin(lm, shop);
			new EventDelegate(shop, "GachaOkButton").Execute();	// the confirm's OK again, on the entry now gone
			Host.Pump(() => GameObject.Find("txt_CommonOk")?.GetComponent<UILabel>().text == "티켓이 부족합니다.");
			Assert.Equal(1, lm.m_GameDataStorage.m_PersonalInfo.m_usMailCount);
			OpenMailbox(lm, 2, out _);	// the welcome mail and the one prize
		}
		finally { Host.End(); }
	}

	// Twenty spins, ten with gold tickets and ten with star tickets: each mails one of the prizes listed; taking the mails pays
	// what they name (gold, stars, items, cards), and a mail taken again pays nothing.
	[Fact]
	public void EachSpinMailsAListedPrizeThatItsMailPaysOnce()
	{
		s_LevelManager lm = Host.Boot("roulette-mail-test");
		try
		{
			ShopSceneManager shop = Host.NewShop(lm);
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			Buy(lm, shop, 3300006, 2, 10);	// ten tickets each
			Buy(lm, shop, 3300007, 2, 10, true);
			IDictionary listed = OpenRoulette(shop);
			for (int i = 0; i < 20; i++) Spin(lm, shop, i % 2 == 1);

			List<MailDesc> mails = OpenMailbox(lm, 21, out MailboxSceneManager mb);
			BItemTBL items = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
			List<MailDesc> spun = mails.Skip(1).ToList();
			Assert.All(spun, m => Assert.True(Listed(listed, m)));
			int Of(ItemInfo.E_ITEM_CATEGORY c) => mails.Where(m => items.FindFromTBL(m.ItemCode, out ItemInfo it) && it.ItemCategory == c).Sum(m => m.nItemCount);
			int gold = p.m_nPoint + Of(ItemInfo.E_ITEM_CATEGORY.E_POINT), cash = p.m_nCash + Of(ItemInfo.E_ITEM_CATEGORY.E_CASH);
			int drinks = spun.Where(m => m.ItemCode == 3).Sum(m => m.nItemCount);
			uint[] cards = spun.Where(m => items.FindFromTBL(m.ItemCode, out ItemInfo it) && it.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_PLAYERCARD).Select(m => (uint)m.nItemCount).ToArray();
			List<MailDesc> all = mails.ToList();
			while (mails.Count > 0)
			{
				int n = mails.Count;
				mb.Button_ReceiveMail_5();
				Host.Pump(() => mails.Count == n - System.Math.Min(n, 5));
			}
			Assert.Equal(gold, p.m_nPoint);
			Assert.Equal(cash, p.m_nCash);
			List<InvenData> drink = lm.m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM).FindAll(i => i.ItemUID == 3);
			Assert.Equal(drinks, drink.Sum(i => i.StackCount));
			Assert.True(drink.Count <= 1 && drink.All(i => i.ItemUniqueID > 0));	// a stacked item: one entry, the server's
			lm.m_MyTeamPlayerCardManager.GetInvenCardList_SortByUUID(out PlayerCard[] own, out _, out _);
			Assert.Equal(cards.OrderBy(c => c), own.Where(c => c.GetUniqueID() > 0 && c.GetCardType() > (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER).Select(c => c.GetCardID()).OrderBy(c => c));

			Host.Get<List<MailDesc>>(mb, "m_MailList").Add(all[1]);	// a mail already taken, claimed again
			mb.Button_ReceiveMail_5();
			Host.Pump(() => GameObject.Find("txt_CommonOk")?.GetComponent<UILabel>().text == BCommonStringTBL.GetStringG(220532));
			Assert.Equal(gold, p.m_nPoint);
			Assert.Equal(cash, p.m_nCash);
		}
		finally { Host.End(); }
	}
}
