using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// s_NetManager's session against the game server stand-in: heartbeat, reconnect after a drop, the
// logo scene when the retries run out; and a direct purchase the server answers unpaid.
public class SessionTests : INetwork
{
	int m_nConnects, m_nDrops;
	s_LevelManager m_Lm;

	public void OnConnectServer() { m_nConnects++; }
	public void OnDisconnectServer() { m_nDrops++; }
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) { }

	static void Pump(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++) { EngineHost.Frame(); Thread.Sleep(5); }
		Assert.True(done());
	}

	s_NetManager Connect()
	{
		Player.Start(Path.Combine(Path.GetTempPath(), "session-test"), false, "NoScene");
		EngineHost.Run(3);
		s_LevelManager lm = m_Lm = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		Assert.True(lm.LoadData());
		s_NetManager net = GameObject.Find("NetManager").GetComponent<s_NetManager>();
		net.SetDataManager(lm);	// as LogoScene does
		GlobalData.SetLevelManager(lm);
		net.SetInterface(this);
		new GameObject("UI Root");	// the scene's NGUI root, for the loading overlay
		Assert.True(net.ConnectServer());
		Pump(() => m_nConnects == 1);
		return net;
	}

	// The loading overlay prefab's instance with its label: OnDisconnect writes "connecting" on it
	// (prefab content; without it OnDisconnect stops before scheduling the reconnect).
	static void LoadingOverlay()
	{
		new GameObject("CommonLoading_text").AddComponent<UILabel>().transform.parent = new GameObject("CommonLoading(Clone)").transform;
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
			Pump(() => log.ToString().Contains("<- HEART_BEAT"));	// 5 s after the connect completed

			LoadingOverlay();
			GameServer.Stop();	// the link drops
			Pump(() => m_nDrops == 1);
			GameServer.Start(GameNetworkManager.s_nMainServerPort);	// back before the 0.5 s retry
			Pump(() => m_nConnects == 2);	// R_GAMEACCOUNT_RECONNECT -> A_GAMEACCOUNT_RECONNECT
			Assert.Contains("<- R_GAMEACCOUNT_RECONNECT", log.ToString());
			Assert.True(net.IsConnectComplete());

			EngineHost.Frame();
			LoadingOverlay();
			GameServer.Stop();	// down for good: 7 retries, then the logo scene
			Pump(() => net.IsReConnectFail_GotoLogo());
			Assert.Equal(2, m_nConnects);
			Assert.NotNull(GameObject.Find("LogoScene"));
		}
		finally
		{
			Console.SetOut(stdout);
			GameServer.Stop();
			EngineHost.Reset();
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
			Pump(() => GameObject.Find("CommonLoading(Clone)") == null);	// A_DIRECT_PURCHASE_START
			GameUI.s_IsActive_CommonPopup = false;
			dp.REQ_DIRECT_PURCHASE_END();
			Pump(() => GameUI.s_IsActive_CommonPopup);	// A_DIRECT_PURCHASE_END's failure popup
			Assert.False(charged);
			Assert.Equal(0, p.m_usMailCount);
			Assert.Equal(0, p.m_nVIPPoint);
		}
		finally
		{
			HiveModuleDelegate.PaidPurchase = null;
			GameServer.Stop();
			EngineHost.Reset();
		}
	}
}
