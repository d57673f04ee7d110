using UnityEngine;
using Xunit;

// The shop answers of the game server stand-in, read by the game's own ShopSceneManager: a bought
// product costs the shop table's price and its item comes into the inventory.
public class ServerShopTests
{
	[Fact]
	public void ShopBuyTakesThePriceAndGivesTheItem()
	{
		s_LevelManager lm = Host.Boot("shop-test");
		try
		{
			s_NetManager net = new Host().Connect();
			new GameObject("Shop").AddComponent<ShopSceneManager>();
			EngineHost.Frame();	// Start: the shop takes the server's messages

			net.Write.SerializeStart(PROTOCAL_TYPE.R_SHOP_BUY);	// _REQ_SHOP_BUY's send
			net.Write.Serialize(1u);	// BShopTBL row 1, first price: 1 for 100 gold, item 1
			net.Write.Serialize((byte)0);
			net.Write.SerializeEnd();
			InvenData item = null;
			Host.Pump(() => lm.m_MyItemManager.FindInven(1, out item));
			Assert.Equal(1u, item.ItemUID);
			Assert.Equal(1, item.StackCount);
			Assert.Equal(9900, lm.m_GameDataStorage.m_PersonalInfo.m_nPoint);
			Assert.Equal(100, lm.m_GameDataStorage.m_PersonalInfo.m_nCash);
		}
		finally { Host.End(); }
	}
}
