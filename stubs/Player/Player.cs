// The start: a stand-in for the Unity player. It does Unity's part and no more: sets the data
// folders, builds the first scene (s_BootStrap with its manager prefabs, and the LogoScene object),
// joins each scene name the game loads to the scripts at that scene's root, and runs the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Player
{
	// Scene name -> the src scripts at that scene's root. A name the game loads that is missing
	// here has no script in src (README lists them); loading it makes an empty scene. The match scene also
	// holds the two developer tools that work on a running match (inert until a typed tap reaches them).
	public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
	{
		{ "LogoScene", new[] { "LogoScene" } },
		{ "PressKeyScene", new[] { "PressKeyScene" } },
		{ "LoadingScene", new[] { "LoadSceneManager" } },
		{ "TeamCreateScene", new[] { "TeamCreateSceneManager" } },
		{ "MainMenuScene", new[] { "MainMenuScene" } },
		{ "TeamManagementScene", new[] { "TeamManagementSceneManager" } },
		{ "TeamManagementTutorialScene", new[] { "TeamManagementTutorialManager" } },
		{ "ShopScene", new[] { "ShopSceneManager" } },
		{ "MailBoxScene", new[] { "MailboxSceneManager" } },
		{ "MissionScene", new[] { "MissionSceneManager" } },
		{ "OptionScene", new[] { "OptionSceneManager" } },
		{ "LeagueSettingScene", new[] { "LeagueSetting" } },
		{ "LeagueMainScene", new[] { "LeagueMain" } },
		{ "LeaguePlaySettingScene", new[] { "LeaguePlaySetting" } },
		{ "LeagueTodayMatchScene", new[] { "LeagueTodayMatchScene" } },
		{ "LeagueMatchResultScene", new[] { "LeagueMatchResult" } },
		{ "LeaguePennantRaceResult", new[] { "LeaguePennantRaceResult" } },
		{ "PostseasonMainScene", new[] { "PostSeasonMain" } },
		{ "PostSeasonResultScene", new[] { "PostSeasonResult" } },
		{ "BattleModeMainScene", new[] { "BattleModeMainSceneManager" } },
		{ "BattleModeResultScene", new[] { "BattleModeResultScene" } },
		{ "ChallengeMainScene", new[] { "ChallengeModeScene", "ChallengeModeSceneUI" } },
		{ "ChallengeResultScene", new[] { "ChallengeModeResultScene" } },
		{ "HitModeMainScene", new[] { "HitModeMainScene", "HitModeMainSceneUI" } },
		{ "PromotionSelectSlotScene", new[] { "PromotionSelectCharacterScene", "PromotionSelectCharacterSceneUI" } },
		{ "PromotionCreateScene", new[] { "PromotionCreateScene", "PromotionCreateSceneUI" } },
		{ "PromotionMainScene", new[] { "PromotionMainSceneManager" } },
		{ "PromotionMatchInfo", new[] { "PromotionMatchInfoScene", "PromotionMatchInfoSceneUI" } },
		{ "PromotionInventoryScene", new[] { "PromotionInventoryScene", "PromotionInventorySceneUI" } },
		{ "PromotionResultScene", new[] { "PromotionResultSceneManager" } },
		{ "PromotionLoadTest", new[] { "PromotionLoadTestScene" } },
		{ "HitDefenceLocalScene", new[] { "HDLSceneManager", "DayLightManager", "StadiumBGManager", "DHDLSceneDevTest", "DChallengeDevTestUI" } },
		{ "HitLocalScene", new[] { "HLSceneManager" } },
		{ "ErrorScene", new[] { "ErrorSceneManager" } },
		{ "DisconnectScene", new[] { "DisconnectSceneManager" } },
	};

	// The match scenes' root object, which holds the game manager, is "GameManager" (MotionEvent finds it by that name).
	public static readonly Dictionary<string, string> RootNames = new Dictionary<string, string>
	{
		{ "HitDefenceLocalScene", "GameManager" },
		{ "HitLocalScene", "GameManager" },
	};

	public static int Main(string[] args)
	{
		int frames = 100000;
		string scene = null;
		bool device = false;
		for (int i = 0; i < args.Length; ++i)
		{
			if (args[i] == "--frames") frames = int.Parse(args[++i]);
			else if (args[i] == "--scene") scene = args[++i];
			else if (args[i] == "--device") device = true;
			// a blank animation clip's length in seconds for this run (Animation.BlankClipLength)
			else if (args[i] == "--clip") Animation.BlankClipLength = float.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture);
		}
		EngineHost.RealTime = true;	// frames keep to wall-clock time, so network waits behave as on a device
		// Each run is a new install, as the server stand-in starts with no account: a data folder of its own, empty, gone at the end.
		string data = Path.Combine(Path.GetTempPath(), "baseball-player-" + Environment.ProcessId);
		Start(data, device, scene ?? "LogoScene");
		int ran = Touches.Run(frames);	// the frame loop, with the typed touches and keys from standard input
		Console.WriteLine("[Player] ran " + ran + " frames");
		GameServer.Stop();
		try { Directory.Delete(data, true); } catch (IOException) { }
		return 0;
	}

	// Sets up the host and builds the first scene. dataPath null: a folder under the temp dir.
	public static void Start(string dataPath, bool device, string firstScene)
	{
		EngineHost.Reset();
		EngineHost.PersistentDataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "baseball-player");
		Directory.CreateDirectory(EngineHost.PersistentDataPath);
		EngineHost.ResourcesRoot = FindResources();
		Application.isEditor = !device;
		EngineHost.SceneLoader = LoadScene;
		foreach (string name in Scenes.Keys) EngineHost.HostName(name);
		foreach (string name in RootNames.Values) EngineHost.HostName(name);
		foreach (string[] scripts in Scenes.Values) EngineHost.SceneScripts.UnionWith(scripts);
		// The game server stand-in runs in-process on 127.0.0.1; the game's main-server setting points at it.
		GameServer.Stop();
		GameNetworkManager.s_nMainServerPort = GameServer.Start(0);
		// On a device the patch comes from the game's placeholder CDN hosts: they reach the stand-in's patch host.
		EngineHost.UrlRewriter = null;
		if (device)
		{
			string cdn = "http://127.0.0.1:" + PatchHost.Start();
			EngineHost.UrlRewriter = u => { Uri x; return Uri.TryCreate(u, UriKind.Absolute, out x) && (x.Host == "cdn.example" || x.Host == "patch.example") ? cdn + x.PathAndQuery : u; };
		}
		BuildBootScene(firstScene);
	}

	static string FindResources()
	{
		for (string d = AppContext.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
			if (File.Exists(Path.Combine(d, "Game.csproj"))) return Path.Combine(d, "Resources");
		return Path.Combine(Directory.GetCurrentDirectory(), "Resources");
	}

	static GameObject Prefab(string name, string script)
	{
		GameObject go = EngineHost.HostObject(name, null, false);
		EngineHost.MakeAsset(go);
		EngineHost.FillInspectorFields((MonoBehaviour)go.AddComponent(script));
		return go;
	}

	// s_BootStrap's prefab fields: field, the object's name, its script.
	static readonly string[][] BootPrefabs =
	{
		new[] { "prefabLM", "LevelManager", "s_LevelManager" },
		new[] { "prefabNetWork", "NetManager", "s_NetManager" },
		new[] { "prefabPatchManager", "PatchManager", "AssetPatchDownloader" },
		new[] { "prefabPlayerCacheManager", "PlayerCacheManager", "PlayerCacheManager" },
	};

	static void BuildBootScene(string firstScene)
	{
		// The boot's scripts, like a scene's, are never another object's content.
		EngineHost.SceneScripts.Add("s_BootStrap");
		foreach (string[] p in BootPrefabs) EngineHost.SceneScripts.Add(p[2]);
		GameObject boot = EngineHost.HostObject("BootStrap", null, false);
		boot.SetActive(false);
		Component bs = boot.AddComponent("s_BootStrap");
		foreach (string[] p in BootPrefabs) bs.GetType().GetField(p[0]).SetValue(bs, Prefab(p[1], p[2]));
		boot.SetActive(true);
		foreach (string[] p in BootPrefabs)
			Console.WriteLine("[Player] boot made " + p[1] + ": " + (GameObject.Find(p[1]) != null));
		LoadScene(firstScene);
	}

	// Makes the root object of a scene with its scripts; inspector fields get blank placeholders.
	public static void LoadScene(string name)
	{
		Console.WriteLine("[Player] scene " + name);
		string rootName;
		GameObject root = EngineHost.HostObject(RootNames.TryGetValue(name, out rootName) ? rootName : name, null, false);
		root.SetActive(false);
		EngineHost.SceneRoot = root;
		string[] scripts;
		// A name that is no scene but a src script class (a developer tool): a test scene with that script at its root.
		// A tool works on a started game: the tables the logo scene loads on the way in are loaded first, and the level manager registered.
		if (!Scenes.TryGetValue(name, out scripts) && typeof(MonoBehaviour).IsAssignableFrom(typeof(s_BootStrap).Assembly.GetType(name)))
		{
			scripts = new[] { name };
			s_LevelManager lm = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
			if (lm.m_FormationDataManager == null) lm.LoadData();
			GlobalData.SetLevelManager(lm);
		}
		else if (scripts == null) Console.WriteLine("[Player] no script in src for scene " + name);
		List<Component> added = new List<Component>();
		foreach (string s in scripts ?? new string[0])
			added.Add(root.AddComponent(s));
		// A scene's scripts that point at each other (a manager's m_SceneUI) are wired to each other.
		foreach (Component c in added)
			foreach (System.Reflection.FieldInfo f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				foreach (Component other in added)
					if (other != c && f.FieldType.IsInstanceOfType(other) && f.GetValue(c) == null) f.SetValue(c, other);
		foreach (Component c in added) EngineHost.FillInspectorFields((MonoBehaviour)c);
		root.SetActive(true);
	}
}
