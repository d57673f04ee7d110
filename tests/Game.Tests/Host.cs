using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// What the tests share: the game's static state put back, the Player's boot with the tables, the
// frame pump, and the link to the game server stand-in (this is the scene's INetwork on it).
public class Host : INetwork
{
	public int m_nConnects, m_nDrops;
	public readonly Dictionary<PROTOCAL_TYPE, bool> m_Got = new Dictionary<PROTOCAL_TYPE, bool>();	// message -> handled
	public Func<PROTOCAL_TYPE, bool> m_OnMessage;	// what the scene's handler would do

	public void OnConnectServer() { m_nConnects++; }
	public void OnDisconnectServer() { m_nDrops++; }
	public void OnReceiveServerMessage(PROTOCAL_TYPE t) { m_Got[t] = m_OnMessage?.Invoke(t) ?? true; }

	// Frames, 5 ms apart, until done (at most 600: 20 s of game time).
	public static void Pump(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++) { EngineHost.Frame(); Thread.Sleep(5); }
		Assert.True(done());
	}

	// An empty engine, and the statics tests or the code they run change, as at a program start.
	public static void Reset()
	{
		EngineHost.Reset();
		GlobalData.Clear();
		GlobalData.m_PlayData = new GamePlayData();
		GlobalData.SetGameManager(null);
		GlobalData.g_PreLoading = GlobalData.m_bTutorialProcess = GlobalData.m_bTutorialCheckLock = false;
		GameUI.s_IsActive_CommonPopup = GameUI.s_IsActive_MissionWeeklyPopup = false;
		UnityEngine.Random.seed = 1;
		HiveModuleDelegate.isLoginComplete = false;
	}

	// The Player's start and the logo scene's table load.
	public static s_LevelManager Boot(string dir, string scene = "NoScene")
	{
		Reset();
		Player.Start(Path.Combine(Path.GetTempPath(), dir), false, scene);
		EngineHost.Run(3);
		UnityEngine.Random.seed = 1;	// s_LevelManager.Awake seeds it from the clock
		s_LevelManager lm = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		Assert.True(lm.LoadData());
		GlobalData.SetLevelManager(lm);
		return lm;
	}

	public static s_NetManager Net => GameObject.Find("NetManager").GetComponent<s_NetManager>();

	// The boot's s_NetManager, connected through the main server to the game server stand-in.
	public s_NetManager Connect()
	{
		s_NetManager net = Net;
		net.SetInterface(this);
		int n = m_nConnects;
		Assert.True(net.ConnectServer());
		Pump(() => m_nConnects > n);
		return net;
	}

	// Sends a request and pumps until its answer has come and was handled, whatever else comes meanwhile.
	public void Answered(PROTOCAL_TYPE type, Action request)
	{
		m_Got.Clear();
		request();
		Pump(() => m_Got.ContainsKey(type));
		Assert.True(m_Got[type]);
	}

	// The boot's net manager joined as LogoScene joins it and linked to the server.
	public static void Scene(s_LevelManager lm)
	{
		Net.SetDataManager(lm);
		lm.SetNetManager(Net);
		new Host().Connect();
	}

	public static void End()
	{
		GameServer.Stop();
		EngineHost.Reset();
	}
}
