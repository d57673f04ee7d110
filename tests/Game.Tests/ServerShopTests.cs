using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The shop answers of the game server stand-in, read by the game's own ShopSceneManager: a bought
// product costs the shop table's price and its item comes into the inventory.
public class ServerShopTests : INetwork
{
	bool m_bConnected;

	public void OnConnectServer() { m_bConnected = true; }
	public void OnDisconnectServer() { }
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) { }

	static void Pump(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++) { EngineHost.Frame(); Thread.Sleep(5); }
		Assert.True(done());
	}

	[Fact]
	public void ShopBuyTakesThePriceAndGivesTheItem()
	{
		Player.Start(Path.Combine(Path.GetTempPath(), "shop-test"), false, "NoScene");
		try
		{
			EngineHost.Run(3);
			s_LevelManager lm = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
			Assert.True(lm.LoadData());
			s_NetManager net = GameObject.Find("NetManager").GetComponent<s_NetManager>();
			net.SetInterface(this);
			Assert.True(net.ConnectServer());
			Pump(() => m_bConnected);
			new GameObject("Shop").AddComponent<ShopSceneManager>();
			EngineHost.Frame();	// Start: the shop takes the server's messages

			net.Write.SerializeStart(PROTOCAL_TYPE.R_SHOP_BUY);	// _REQ_SHOP_BUY's send
			net.Write.Serialize(1u);	// BShopTBL row 1, first price: 1 for 100 gold, item 1
			net.Write.Serialize((byte)0);
			net.Write.SerializeEnd();
			InvenData item = null;
			Pump(() => lm.m_MyItemManager.FindInven(1, out item));
			Assert.Equal(1u, item.ItemUID);
			Assert.Equal(1, item.StackCount);
			Assert.Equal(9900, lm.m_GameDataStorage.m_PersonalInfo.m_nPoint);
			Assert.Equal(100, lm.m_GameDataStorage.m_PersonalInfo.m_nCash);
		}
		finally
		{
			GameServer.Stop();
			EngineHost.Reset();
		}
	}
}
