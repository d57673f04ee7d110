using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Item boxes through the game's shop and mailbox (MailboxSceneManager's item tab, the team's coupons) and the game
// server stand-in: Item Boxes bought in the shop open in the item tab by their BRuleItemGetTBL row, the card packs and
// skill packs they give by their own rows, and each open takes the boxes it opened.
public class MailboxItemTests
{
	// A new team, Item Boxes bought in the shop (BShopTBL 3300020 at that price), and the mailbox's item tab open.
	static MailboxSceneManager ItemTab(s_LevelManager lm, byte price)
	{
		ShopProductInfo box = Host.Buy(Host.NewShop(lm), 3300020, price);
		Host.Pump(() => lm.m_MyItemManager.GetItemCount(5) == box.arrPriceProperty[price].ProductCount);
		MailboxSceneManager mb = Host.Push<MailboxSceneManager>(lm, GameScene.MailBoxScene);
		mb.ToggleButton_Inven();
		return mb;
	}

	// The tab's entries, in the list's order.
	static List<InvenElement> Entries(MailboxSceneManager mb) { return Host.Get<List<GameObject>>(mb, "m_Inven_Element_List").Select(e => e.GetComponent<InvenElement>()).ToList(); }

	// The first entry of that item tapped (its toggle on, then the list's click), and its use.
	static void Use(MailboxSceneManager mb, uint item)
	{
		Host.Pick(mb, Entries(mb).First(x => x.m_Item.ItemUID == item));
		mb.Button_UseItem();
	}

	[Fact]
	public void ItemBoxBoughtInTheShopOpensInTheItemTabAndIsDeleted()
	{
		s_LevelManager lm = Host.Boot("boxes-test");
		try
		{
			MailboxSceneManager mb = ItemTab(lm, 1);
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			Assert.Equal(new uint[] { 5 }, Entries(mb).Select(e => e.m_Item.ItemUID));
			mb.Button_UseItem();
			EngineHost.Frame();	// the purchase's popup goes
			Assert.Equal("사용할 아이템을 선택해주세요.", GameObject.Find("CommonOK(Clone)").transform.Find("Pop_UP/txt_CommonOk").GetComponent<UILabel>().text);
			int gold = p.m_nPoint, stars = p.m_nCash;
			Use(mb, 5);
			Host.Pump(() => Entries(mb).Count == 3);	// the box, a card pack and the Clutch Pack
			Assert.Equal(new[] { 4, 1, 1 }, Entries(mb).Select(e => e.m_Item.StackCount));
			Assert.Equal(43000022u, Entries(mb)[2].m_Item.ItemUID);
			Assert.Equal(new[] { gold + 500, stars + 5 }, new[] { p.m_nPoint, p.m_nCash });
			Host.Pick(mb, Entries(mb)[0]);
			mb.Button_DeleteItem();
			mb.DeleteItemOk();
			Host.Pump(() => Entries(mb).Count == 2);
			Assert.Equal(0, lm.m_MyItemManager.GetItemCount(5));
		}
		finally { Host.End(); }
	}

	// Three Item Boxes opened: each gives one of its row's drawn items and all its fixed ones (onto the entries held);
	// then the three Clutch Packs at once give three of the skill they name, and each card pack a card a pack, of a kind
	// its BRulePlayerKindGetTBL row deals; each open takes the boxes it opened, on the server as in the tab.
	[Fact]
	public void BoxesGiveWhatTheirRowsNameAndTheirCountFalls()
	{
		s_LevelManager lm = Host.Boot("boxes-rule-test");
		try
		{
			MailboxSceneManager mb = ItemTab(lm, 2);
			Assert.True(Items().FindFromTBL(5, out ItemInfo box));
			Assert.True(((BRuleItemGetTBL)GlobalData.GetTable(TBL_NAME.eTN_RULE_ITEMGET_TBL)).FindFromTBL(box.EffectValue, out ItemGetRule rule));
			uint[] drawn = rule.arrProbability.Take(10).Select(g => g.ItemUID).Where(i => i != 0).ToArray();
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			int gold = p.m_nPoint, stars = p.m_nCash;
			for (int i = 1; i <= 3; i++)
			{
				Use(mb, 5);
				Host.Pump(() => lm.m_MyItemManager.GetItemCount(5) == 10 - i);
			}
			foreach (ItemGetRule.GetItem g in rule.arrProbability.Skip(10).Where(g => g.ItemUID != 0))
			{
				Assert.True(Items().FindFromTBL(g.ItemUID, out ItemInfo fixedItem));
				if (fixedItem.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT) gold += 3 * (int)g.ItemCount;
				else if (fixedItem.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH) stars += 3 * (int)g.ItemCount;
				else Assert.Equal(3 * (int)g.ItemCount, lm.m_MyItemManager.GetItemCount(g.ItemUID));
			}
			Assert.Equal(new[] { gold, stars }, new[] { p.m_nPoint, p.m_nCash });
			Assert.Equal(3, drawn.Sum(i => lm.m_MyItemManager.GetItemCount(i)));

			Assert.True(Items().FindFromTBL(43000022, out ItemInfo pack));
			Use(mb, 43000022);
			mb.Button_OpenItembutton1();	// the count popup's last choice: all three
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(43000022) == 0);
			Assert.Equal(3, lm.m_MyItemManager.FindSkillItem((int)pack.EffectValue).nAmount);

			BRulePlayerKindGetTBL kinds = (BRulePlayerKindGetTBL)GlobalData.GetTable(TBL_NAME.eTN_RULE_PLAYER_KIND_GET_TBL);
			foreach (uint id in drawn.Where(i => lm.m_MyItemManager.GetItemCount(i) > 0))
			{
				int n = lm.m_MyItemManager.GetItemCount(id);
				Assert.True(Items().FindFromTBL(id, out ItemInfo cards));
				Use(mb, id);
				if (n > 1) mb.Button_OpenItembutton1();
				Host.Pump(() => lm.m_MyItemManager.GetItemCount(id) == 0);
				PlayerCard[] got = Host.Get<PlayerCard[]>(mb, "m_strResultCard");
				Assert.Equal(n, got.Length);
				foreach (PlayerCard c in got)
				{
					BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
					b.initialize(c.GetCardID(), true);
					Assert.True(kinds.GetRulePlayerKindData((int)cards.EffectValue).m_nProbability[b.GetKind() - 1] > 0);
				}
			}

			Use(mb, 5);	// the server took the packs opened: the next box's come as new entries
			Host.Pump(() => lm.m_MyItemManager.GetItemCount(5) == 6);
			Assert.Equal(1, lm.m_MyItemManager.GetItemCount(43000022));
			Assert.Equal(1, drawn.Sum(i => lm.m_MyItemManager.GetItemCount(i)));
		}
		finally { Host.End(); }
	}

	static BItemTBL Items() { return (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL); }
}
