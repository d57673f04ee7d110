using System;
using System.IO;
using UnityEngine;
using Xunit;

// s_NetManager's session against the game server stand-in: heartbeat, reconnect after a drop, the
// logo scene when the retries run out; and a direct purchase the server answers unpaid.
public class SessionTests
{
	readonly Host m_Host = new Host();
	s_LevelManager m_Lm;

	s_NetManager Connect()
	{
		m_Lm = Host.Boot("session-test");
		Host.Net.SetDataManager(m_Lm);	// as LogoScene does
		return m_Host.Connect();
	}

	[Fact]
	public void HeartbeatThenReconnectAfterDropThenLogoWhenServerStaysDown()
	{
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			s_NetManager net = Connect();
			Host.Pump(() => log.ToString().Contains("<- HEART_BEAT"));	// 5 s after the connect completed

			GameServer.Stop();	// the link drops
			Host.Pump(() => m_Host.m_nDrops == 1);
			GameServer.Start(GameNetworkManager.s_nMainServerPort);	// back before the 0.5 s retry
			Host.Pump(() => m_Host.m_nConnects == 2);	// R_GAMEACCOUNT_RECONNECT -> A_GAMEACCOUNT_RECONNECT
			Assert.Contains("<- R_GAMEACCOUNT_RECONNECT", log.ToString());
			Assert.True(net.IsConnectComplete());

			EngineHost.Frame();
			GameServer.Stop();	// down for good: 7 retries, then the logo scene
			Host.Pump(() => net.IsReConnectFail_GotoLogo());
			Assert.Equal(2, m_Host.m_nConnects);
			Assert.NotNull(GameObject.Find("LogoScene"));
		}
		finally
		{
			Console.SetOut(stdout);
			Host.End();
		}
	}

	// After a reconnect has restored the session, a later connection (the logo scene's, after a disconnect) is a fresh
	// one: the game server's connect, not another reconnect request with the old connection index.
	[Fact]
	public void ConnectionAfterReconnectIsFresh()
	{
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			s_NetManager net = Connect();
			GameServer.Stop();	// the link drops
			Host.Pump(() => m_Host.m_nDrops == 1);
			GameServer.Start(GameNetworkManager.s_nMainServerPort);
			Host.Pump(() => m_Host.m_nConnects == 2);	// R_GAMEACCOUNT_RECONNECT -> A_GAMEACCOUNT_RECONNECT

			net.Disconnect();
			m_Host.Connect();
			Assert.True(net.IsConnectComplete());
			string text = log.ToString();
			Assert.Equal(text.IndexOf("<- R_GAMEACCOUNT_RECONNECT"), text.LastIndexOf("<- R_GAMEACCOUNT_RECONNECT"));
		}
		finally
		{
			Console.SetOut(stdout);
			Host.End();
		}
	}

	// DirectPurchaseManager's start and end requests, answered unpaid: the store is never charged
	// and s_NetManager's A_DIRECT_PURCHASE_END handler shows the failure without granting anything.
	[Fact]
	public void UnpaidDirectPurchaseGrantsNothing()
	{
		bool charged = false;
		HiveModuleDelegate.PaidPurchase = (pid, key) => charged = true;
		try
		{
			s_NetManager net = Connect();
			PersonalInfo p = m_Lm.m_GameDataStorage.m_PersonalInfo;
			DirectPurchaseManager dp = m_Lm.m_DirectPurchaseManager = new DirectPurchaseManager();
			dp.InitDirectPurchaseManager(net);
			dp.m_nDirectPruchaeID = 1;	// BCommonDirectChargeTBL row 1, as the store popup sets it
			dp.REQ_DIRECT_PURCHASE_START();
			Host.Pump(() => GameObject.Find("CommonLoading(Clone)") == null);	// A_DIRECT_PURCHASE_START
			GameUI.s_IsActive_CommonPopup = false;
			dp.REQ_DIRECT_PURCHASE_END();
			Host.Pump(() => GameUI.s_IsActive_CommonPopup);	// A_DIRECT_PURCHASE_END's failure popup
			Assert.False(charged);
			Assert.Equal(0, p.m_usMailCount);
			Assert.Equal(0, p.m_nVIPPoint);
		}
		finally
		{
			HiveModuleDelegate.PaidPurchase = null;
			Host.End();
		}
	}
}
