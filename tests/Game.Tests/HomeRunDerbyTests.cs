using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// The home-run derby as the Player plays it: the main menu's info answer picks the pitcher,
// HitModeMainSceneUI.OnClickStart loads HitLocalScene, the batter pick starts the game, and the right
// stick, clicked as NGUI's camera clicks it for a touch, throws each pitch and swings at it.
public class HomeRunDerbyTests
{
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

	// With blank clips as short as README's derby command makes them (--clip 0.3), a swing pressed while
	// the pitch flies ends while the ball is at the plate and, with auto contact on, meets it: a hit ball
	// is made, a fair one's distance is kept (the longest, as the result shows it), each hit, foul or
	// strike costs a chance, and with none left the game end is answered and the result window shows.
	[Fact]
	public void ASwingInFlightMeetsTheBallAndTheDerbyScoresIt()
	{
		float clip = Animation.BlankClipLength;
		Animation.BlankClipLength = 0.3f;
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
			bool met = false;
			for (int i = 0; i < 6000 && !hl.m_SceneUI.ResultUI.gameObject.activeSelf; i++)
			{
				if (i == 100) UICamera.Click(hl.m_SceneUI.BatterUI.goAutoContact);
				if (i > 100 && i % 10 == 0) UICamera.Click(stick);	// a release throws, a press 10 frames on swings
				EngineHost.Frame();
				met |= GlobalData.GetSMHitBall() != null;
				Thread.Sleep(1);
			}
			Assert.True(met);
			Assert.True(hl.m_SceneUI.ResultUI.gameObject.activeSelf);
			int[] n = new[] { "m_nChanceCount", "m_nDistance" }.Select(f => (int)typeof(HLSceneManager).GetField(f, F).GetValue(hl)).ToArray();
			Assert.Equal(0, n[0]);
			Assert.True(n[1] > 0);
		}
		finally { Host.End(); Animation.BlankClipLength = clip; }
	}
}
