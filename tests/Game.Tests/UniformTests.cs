using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Uniforms through the game's scene managers and the game server stand-in: bought on the shop's
// uniform page, put on, switched and released in the mailbox's uniform tab (R_TEAMITEM_EQUIP), and what is
// worn is what the tab shows when it is reopened and what the match dresses the team in (GameRule.GetUniformID).
public class UniformTests
{
	// A new LG team at the main menu, which buys the uniform page's products of the indices given.
	static void Run(Action<s_LevelManager, BTeam> test, params int[] buy)
	{
		s_LevelManager lm = Host.Boot("uniform-test");
		try
		{
			BTeam team = Host.NewTeam(lm, KBO_TEAM.eKT_LG);
			ShopSceneManager shop = Host.Push<ShopSceneManager>(lm, GameScene.ShopScene);
			Host.Get<UIToggle[]>(shop, "UI_BottomToggle")[(int)SHOP_CATEGORY.eSC_UNIFORM].value = true;	// the page's bottom toggle, tapped
			shop.Button_Toggle_Uniform();
			List<ShopProductInfo> page = null;
			Host.Pump(() => (page = Host.Get<List<ShopProductInfo>>(shop, "m_shopList"))?.Count == 2);
			List<InvenData> held = lm.m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM);
			foreach (int i in buy)
			{
				int n = held.Count;
				shop.ShopShopItem_DetailPopup(page[i], 0);
				shop.Button_BuyItem();
				Host.Pump(() => held.Count > n);
			}
			test(lm, team);
		}
		finally { Host.End(); }
	}

	// The mailbox opened from the main menu, on its uniform tab.
	static MailboxSceneManager UniformTab(s_LevelManager lm)
	{
		Host.Push<MainMenuScene>(lm, GameScene.MainMenuScene);
		MailboxSceneManager mb = Host.Push<MailboxSceneManager>(lm, GameScene.MailBoxScene);
		mb.ToggleButton_Uniform();
		return mb;
	}

	// The tab's n-th element tapped (its toggle on) and Use; the inventory entry, once the answer has put it on.
	static InvenData PutOn(s_LevelManager lm, MailboxSceneManager mb, int n)
	{
		GameObject e = Host.Get<List<GameObject>>(mb, "m_Inven_Element_List")[n];
		Host.Pick(mb, e.GetComponent<InvenElement>());
		mb.Button_UseItem();
		InvenData item = e.GetComponent<InvenElement>().m_Item;
		Host.Pump(() => lm.m_MyItemManager.FindEquip(item.ItemUniqueID, out _));
		return item;
	}

	[Fact]
	public void UniformsBoughtArePutOnSwitchedReleasedAndKeptWhenTheTabReopens()
	{
		Run((lm, team) =>
		{
			MailboxSceneManager mb = UniformTab(lm);
			PutOn(lm, mb, 0);	// the home uniform (BItemTBL 10, uniform 101), on the home side the tab opens on
			mb.Button_ChangeUniformTeam();
			InvenData away = PutOn(lm, mb, 1);	// the away uniform (uniform 201)
			Assert.Equal(101u, GameRule.GetUniformID(true));
			Assert.Equal(201u, GameRule.GetUniformID(false));
			mb.Button_ReleaseUniform();	// the away side's, on screen
			Host.Pump(() => !lm.m_MyItemManager.FindEquip(away.ItemUniqueID, out _));

			mb = UniformTab(lm);
			Assert.Equal(10u, Host.Get<ItemInfo>(mb, "m_Uniform_ItemInfo_Home").UID);
			Assert.Null(Host.Get<ItemInfo>(mb, "m_Uniform_ItemInfo_Away"));
			Assert.Equal(101u, GameRule.GetUniformID(true));
			Assert.Equal(team.m_AwayUniform, GameRule.GetUniformID(false));
		}, 0, 1);
	}

	// A uniform worn and then deleted from the tab (Button_DeleteItem, OK: R_TEAMITEM_DELETE) is no longer worn: the match
	// dresses the team in the club's own.
	[Fact]
	public void AWornUniformDeletedNoLongerDressesTheTeam()
	{
		Run((lm, team) =>
		{
			MailboxSceneManager mb = UniformTab(lm);
			InvenData home = PutOn(lm, mb, 0);
			Assert.Equal(101u, GameRule.GetUniformID(true));
			Host.Pick(mb, Host.Get<List<GameObject>>(mb, "m_Inven_Element_List")[0].GetComponent<InvenElement>());
			mb.Button_DeleteItem();
			mb.DeleteItemOk();
			Host.Pump(() => !lm.m_MyItemManager.FindInven(home.ItemUniqueID, out _));
			Assert.False(lm.m_MyItemManager.FindEquip(home.ItemUniqueID, out _));
			Assert.Equal(team.m_HomeUniform, GameRule.GetUniformID(true));
		}, 0);
	}

	// A slot holds one uniform: a second put on there takes the first off, which the answer names.
	[Fact]
	public void ASecondUniformOnASlotTakesTheFirstOff()
	{
		Run((lm, team) =>
		{
			MailboxSceneManager mb = UniformTab(lm);
			InvenData first = PutOn(lm, mb, 0);
			InvenData second = PutOn(lm, mb, 1);
			Assert.False(first.bEquip);
			Assert.Equal((byte)ITEM_SLOT_TYPE.HOME, second.ItemEquipSlot);
			Assert.Single(lm.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM));
		}, 0, 0);
	}
}
