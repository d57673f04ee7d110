using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// Job 34 (the home-run derby) as the Player plays it: the main menu's info answer picks the pitcher,
// HitModeMainSceneUI.OnClickStart loads HitLocalScene, the batter pick starts the game, and the right
// stick, clicked as NGUI's camera clicks it for a touch, throws each pitch and swings at it.
public class HomeRunDerbyTests
{
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

	// A swung-at pitch, or one taken in the zone, is a strike that costs a chance; with none left the
	// game end is answered and the result window shows.
	[Fact]
	public void TheDerbyPlaysItsChancesToTheResult()
	{
		s_LevelManager lm = Host.Boot("derby-test");
		try
		{
			lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE, false);
			lm.m_MyTeamPlayerCardManager.InitPlayerCard();
			lm.m_MyTeamPlayerCardManager.CreateCard(0, 1, 100101, 0, 0, 2, 0, 0, 0f, 100, 0, 1, new int[11]);	// the batter in slot 0
			Host.Scene(lm);
			GameObject menuScene = new GameObject("MainMenuScene");
			menuScene.SetActive(false);	// only the main menu's info request and answer
			MainMenuScene menu = menuScene.AddComponent<MainMenuScene>();
			typeof(MainMenuScene).GetField("LEVEL_MANAGER", F).SetValue(menu, lm);
			typeof(MainMenuScene).GetField("NETMANAGER", F).SetValue(menu, Host.Net);
			Host.Net.SetInterface(menu);
			menu.REQ_HITMODE_INFO();
			Host.Pump(() => lm.m_GameDataStorage.m_HitModeInfo.m_HitModeReceived);

			Player.LoadScene("HitModeMainScene");
			EngineHost.Frame();
			EngineHost.SceneRoot.GetComponent<HitModeMainSceneUI>().OnClickStart();
			HLSceneManager hl = null;
			Host.Pump(() => (hl = EngineHost.SceneRoot.GetComponent<HLSceneManager>()) != null && hl.m_SceneState != null);
			hl.m_SceneUI.SelectBatterUI.OnClickSelectOK();
			GameObject stick = ((UISprite)typeof(HDLSceneRoleUIBase).GetField("m_RightStick", F).GetValue(hl.m_SceneUI.BatterUI)).gameObject;
			for (int i = 0; i < 6000 && !hl.m_SceneUI.ResultUI.gameObject.activeSelf; i++)
			{
				if (i % 10 == 0) UICamera.Click(stick);
				EngineHost.Frame();
				Thread.Sleep(1);
			}
			Assert.True(hl.m_SceneUI.ResultUI.gameObject.activeSelf);
			int[] n = new[] { "m_nThorwCount", "m_nChanceCount", "m_nHomerunCount" }.Select(f => (int)typeof(HLSceneManager).GetField(f, F).GetValue(hl)).ToArray();
			Assert.True(n[0] >= 5);	// a pitch taken outside the zone sends nothing and keeps the chance
			Assert.Equal(new[] { 0, 0 }, n.Skip(1));
		}
		finally { Host.End(); }
	}
}
