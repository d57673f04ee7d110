using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Team creation through TeamCreateSceneManager against the game server stand-in, and the device
// patch flow of AssetPatchDownloader against its patch host.
public class AccountTests
{
	// The scene as the game loads it; the picks its team list and slots would make are set as the UI sets them, or, with
	// tap, the club is the team list's element tapped as the Player's `tap N` taps it, after the list's first centring.
	internal static BTeam CreateTeam(s_LevelManager lm, KBO_TEAM team, bool tap = false)
	{
		lm.PushScene(GameScene.TeamCreateScene);	// as PressKeyScene, or the option screen's team reset, does
		Host.Pump(() => GameObject.Find("TeamCreateScene") != null);
		EngineHost.Frame();
		TeamCreateSceneManager tc = GameObject.Find("TeamCreateScene").GetComponent<TeamCreateSceneManager>();
		BTeam row;
		Assert.True(((BTeamTBL)GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL)).FindFromTBL(Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, team), out row));
		FieldInfo selected = typeof(TeamCreateSceneManager).GetField("m_SelectedTeam", BindingFlags.Instance | BindingFlags.NonPublic);
		if (!tap) selected.SetValue(tc, team);
		else
		{
			Host.Pump(() => (KBO_TEAM)selected.GetValue(tc) == KBO_TEAM.eKT_LG);	// the element nearest the middle
			Host.Tap(((int)team).ToString());
		}
		Host.Set(tc, "m_uiKeyPlayerUID_Batter", row.m_StartingBatterLineUp[0]);
		Host.Set(tc, "m_uiKeyPlayerUID_Pitcher", row.m_StartingPitcher[0]);
		Host.Set(tc, "m_szTeamName", "Gulls");
		tc.Button_CreateTeamConfirm();
		return row;
	}

	[Fact]
	public void NewAccountThenTeamResetBringTheTeamAndItsKeyCards()
	{
		s_LevelManager lm = Host.Boot("account-test");
		try
		{
			Host.Net.SetDataManager(lm);	// as LogoScene does, and PressKeyScene's preloading, before team creation
			GlobalData.g_PreLoading = true;
			new Host().Connect();
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			MyTeamPlayerCardManager cards = lm.m_MyTeamPlayerCardManager;

			// No account yet: R_GAMEACCOUNT_CREATE, answered by A_GAMEACCOUNT_CREATE and N_GAME_PLAYINFO. The club is
			// KIA's element tapped in the team list, not LG's, which the list centres first: the server's team and roster.
			BTeam first = CreateTeam(lm, KBO_TEAM.eKT_KIA, true);
			Host.Pump(() => GameObject.Find("TeamCreateScene") == null);	// N_GAME_PLAYINFO's end: on to the main menu
			Assert.Equal(1, p.m_nGameIndex);
			Assert.Equal("Gulls", p.m_teamName);
			Assert.Equal(Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_KIA), p.m_teamUID);
			Assert.NotNull(cards.GetPlayerCardtoCardID(first.m_StartingBatterLineUp[1]));	// not a key player
			Assert.NotNull(cards.GetPlayerCardtoCardID(first.m_StartingBatterLineUp[0]));
			Assert.NotNull(cards.GetPlayerCardtoCardID(first.m_StartingPitcher[0]));

			// The account now exists (team reset): R_TEAM_CREATE -> A_TEAM_CREATE -> R_GAME_BASEINFO ->
			// A_GAME_BASEINFO and N_GAME_PLAYINFO, whose cards replace the old team's.
			BTeam second = CreateTeam(lm, KBO_TEAM.eKT_DOOSAN);
			Host.Pump(() => GameObject.Find("TeamCreateScene") == null);
			Assert.Equal(Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_DOOSAN), p.m_teamUID);
			Assert.NotNull(cards.GetPlayerCardtoCardID(second.m_StartingBatterLineUp[0]));
			Assert.NotNull(cards.GetPlayerCardtoCardID(second.m_StartingPitcher[0]));
			Assert.Null(cards.GetPlayerCardtoCardID(first.m_StartingBatterLineUp[0]));
		}
		finally { Host.End(); }
	}

	// --device: the patch list from the patch host names three bundles the fresh data folder lacks;
	// after the download popup's OK they are fetched, saved, loaded, and the tables come from the
	// TBL bundle. A second start compares the saved list with the host's: nothing is newer. All of it, the list, the
	// bundles and the server setting, is asked for over https (over plain http anyone on the way could answer).
	[Fact]
	public void DevicePatchDownloadsTheBundlesOnceAndTablesLoadFromThem()
	{
		string dir = Path.Combine(Path.GetTempPath(), "patch-test");
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Host.Reset();
		Player.Start(dir, true, "LogoScene");
		List<string> asked = new List<string>();
		Func<string, string> cdn = EngineHost.UrlRewriter;
		EngineHost.UrlRewriter = u => { if (!u.StartsWith("file:")) asked.Add(u); return cdn(u); };
		try
		{
			EngineHost.Run(3);	// LogoScene.Initialize: it is the game manager; its login UI is scene content
			LogoScene logo = GameObject.Find("LogoScene").GetComponent<LogoScene>();
			AssetPatchDownloader pd = GameObject.Find("PatchManager").GetComponent<AssetPatchDownloader>();
			GameUI.s_IsActive_CommonPopup = false;
			pd.DownloadStart();
			Host.Pump(() => GameUI.s_IsActive_CommonPopup);	// ActiveAssetPatchPopup
			Assert.False(pd.IsMajorVersionFail());
			logo.Button_PopupOK_ServerDataDownload();
			Host.Pump(() => pd.IsComplete());
			Assert.Equal(5, asked.Count);	// the list, three bundles, the server setting
			Assert.All(asked, u => Assert.StartsWith("https://", u));
			Assert.Equal(3u, AssetBundleManager.GetLoadedAssetCount());
			Assert.Equal(3, AssetBundleManager.LoadedCount());
			TextAsset t = (TextAsset)AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/BTeamTBL");
			Assert.NotSame(Resources.Load("TBL/BTeamTBL"), t);	// from the bundle, not Resources
			Assert.Equal(File.ReadAllText(Path.Combine(EngineHost.ResourcesRoot, "TBL", "BTeamTBL.txt")), t.text);
			Assert.True(GameObject.Find("LevelManager").GetComponent<s_LevelManager>().LoadData());

			pd.ResetDownload();
			AssetBundleManager.Reset();
			pd.DownloadStart();
			Host.Pump(() => pd.IsComplete());
			Assert.Equal(0u, AssetBundleManager.GetLoadedAssetCount());
		}
		finally
		{
			PatchHost.Stop();
			Application.isEditor = true;
			Host.End();
		}
	}
}
