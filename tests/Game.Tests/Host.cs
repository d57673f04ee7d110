using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
		Input.BeginFrame();	// a touch's up that a test's last frame left (TutorialTests' tap) gone, as the Player's next frame has it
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

	// A new account's team made in the create scene after PressKeyScene's preload, pumped until done (by default: at the main menu).
	public static BTeam NewTeam(s_LevelManager lm, KBO_TEAM team, Func<bool> done = null)
	{
		Net.SetDataManager(lm);
		GlobalData.g_PreLoading = true;
		new Host().Connect();
		BTeam t = AccountTests.CreateTeam(lm, team);
		Pump(done ?? (() => GameObject.Find("MainMenuScene") != null));
		return t;
	}

	// A new account's team (KIA) at the main menu, and its shop.
	public static ShopSceneManager NewShop(s_LevelManager lm)
	{
		NewTeam(lm, KBO_TEAM.eKT_KIA);
		return Push<ShopSceneManager>(lm, GameScene.ShopScene);
	}

	// A new account's character made in a slot of the create scene (1-3 batters, 4-6 pitchers) and selected: the
	// career's main scene, its balls asked.
	public static PromotionMainSceneManager Career(s_LevelManager lm, int slot = 1)
	{
		lm.SetNetManager(Net);	// joined as Scene joins it
		NewTeam(lm, KBO_TEAM.eKT_LG);
		Go<PromotionSelectCharacterScene>(() => lm.PushScene(GameScene.PromotionSelectCharacter), "PromotionSelectSlotScene");
		PromotionSlotItem item = new GameObject("slot").AddComponent<PromotionSlotItem>();
		item.m_nSlotIndex = slot;
		PromotionCreateScene create = Go<PromotionCreateScene>(item.OnClickCreateCharacter, "PromotionCreateScene");
		create.m_SceneUI.goConfirmPopup.OnClickConfirm();
		Pump(() => GameUI.s_IsActive_CommonPopup);
		PromotionSelectCharacterScene select = Go<PromotionSelectCharacterScene>(create.OnCreateComplete, "PromotionSelectSlotScene");
		Pump(() => lm.m_GameDataStorage.m_PromotionInfo.GetSlotInfo(slot) != null);
		PromotionMainSceneManager main = Go<PromotionMainSceneManager>(() => select.REQ_PROMOTION_SELECT(slot), "PromotionMainScene");
		Pump(() => GameObject.Find("PGPlayer_Label_BallCount").GetComponent<UILabel>().text != "");
		return main;
	}

	// A step that loads a scene; its script, once its Start has run.
	public static T Go<T>(Action step, string name) where T : Component
	{
		step();
		Pump(() => GameObject.Find(name) != null);
		EngineHost.Frame();
		return GameObject.Find(name).GetComponent<T>();
	}

	// A scene as the Player loads it; its script, once its Start has run.
	public static T Load<T>(string name) where T : Component
	{
		Player.LoadScene(name);
		EngineHost.Frame();
		return EngineHost.SceneRoot.GetComponent<T>();
	}

	// A scene pushed; its script, once its Start has run.
	public static T Push<T>(s_LevelManager lm, GameScene scene) where T : Component { return Go<T>(() => lm.PushScene(scene), scene.ToString()); }

	// A shop product (BShopTBL) bought at one of its prices through its detail popup.
	public static ShopProductInfo Buy(ShopSceneManager shop, uint product, byte price)
	{
		Assert.True(((BShopTBL)GlobalData.GetTable(TBL_NAME.eTN_SHOP_TBL)).GetShopData(product, out ShopProductInfo p));
		shop.ShopShopItem_DetailPopup(p, price);
		shop.Button_BuyItem();
		return p;
	}

	// An entry of the mailbox's item or uniform tab tapped: its toggle on, then the list's click.
	public static void Pick(MailboxSceneManager mb, InvenElement e)
	{
		e.transform.Find("Inven_Element_BG").GetComponent<UIToggle>().value = true;
		mb.Button_ClickInvenList(e);
	}

	// An object's field or method, private or public, by name: read, set, called.
	const BindingFlags Member = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
	public static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Member).GetValue(o); }
	public static void Set(object o, string name, object v) { o.GetType().GetField(name, Member).SetValue(o, v); }
	public static void Call(object o, string name) { o.GetType().GetMethod(name, Member).Invoke(o, null); }

	// The Player's `tap NAME`.
	public static void Tap(string name) { typeof(Touches).GetMethod("TapName", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { name, null }); }

	public static void End()
	{
		GameServer.Stop();
		EngineHost.Reset();
	}
}
