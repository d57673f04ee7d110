using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 12, 6 and 9: the tutorial steps the main menu takes and the game server stand-in stores,
// the title screen's tap, and the error screen's message and way out by disconnect type.
public class TutorialTests
{
	static FieldInfo F(System.Type t, string f) { return t.GetField(f, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public); }
	internal static int Stored => (int)F(typeof(GameServer), "s_Tutorial").GetValue(null);	// what N_TUTORIAL_UPDATE left on the server

	// Back from the tutorial match (status 2) the menu's Start moves to the reward step 3; its first
	// Update after the login's check lock moves 3 to the team-management step 4; each on the server too.
	[Fact]
	public void BackFromTheTutorialMatchTheMenuStoresRewardThenTeamManagementStep()
	{
		s_LevelManager lm = Host.Boot("tutorial-test");
		try
		{
			Host.Scene(lm);
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			p.m_bLogined = true;	// the daily check popup is not this job's
			p.m_TutorialStatus = 2;	// the match reached its inning change
			GlobalData.m_bTutorialProcess = true;	// as DPractiveMatchTest.StartGame(false) sets it
			GlobalData.m_bTutorialCheckLock = true;	// as LogoScene's login sets it
			lm.SetCurrentScene(GameScene.MainMenuScene);

			Player.LoadScene("MainMenuScene");
			EngineHost.Frame();	// Start
			Assert.Equal(1, p.m_usMailCount);	// the reward is in the mailbox
			Assert.NotNull(GameObject.Find("TutorialRewardUI"));
			Host.Pump(() => Stored == 4);	// Start's 3, then Update's 4
			Assert.Equal(4, p.m_TutorialStatus);
			Assert.False(GlobalData.m_bTutorialProcess);
		}
		finally { Host.End(); }
	}

	// The main menu's tutorial popup starts the match (DPractiveMatchTest.StartGame(false)). The manager
	// HDLSceneManager.Start adds has its step panels before the first Update's pitcher admission; at the
	// steal-base state the start notice shows, a touch after 3 s moves to the manual contact step, and the
	// AI's pitch stops in the contact window (the step waits for the pitch's flight, ePS_THROW).
	[Fact]
	public void TheTutorialMatchStopsAPitchInTheContactWindow()
	{
		s_LevelManager lm = MatchTests.MyTeam(new Host());
		try
		{
			DPractiveMatchTest match = new GameObject("PracticeMatch").AddComponent<DPractiveMatchTest>();
			match.SetTutorialData();
			match.StartGame(false);
			HDLSceneManager m = null;
			bool At(E_TUTORIAL_INGAME_STEP s, int p) => (m = GlobalData.GetGameManager() as HDLSceneManager) != null && m.m_TutorialInGame != null
				&& m.m_TutorialInGame.state == s && m.m_HDLHitScene.m_SceneState.GetSceneState() == p;
			Host.Pump(() => At(E_TUTORIAL_INGAME_STEP.eTIS_GAME_START, HDLS_STATUS.eHDLS_STEAL));
			Assert.True(m.m_TutorialInGame.m_SceneUI.goStepUI[14].activeSelf);
			Assert.Equal(1, lm.m_GameDataStorage.m_PersonalInfo.m_TutorialStatus);
			for (int i = 0; i < 90; i++) EngineHost.Frame();	// 3 s at the match's time scale
			for (int i = 0; i < 2; i++) { if (i == 0) Input.Tap(); Input.BeginFrame(); EngineHost.Frame(); }
			Assert.Equal(E_TUTORIAL_INGAME_STEP.eTIS_HIT_MANUAL_CONTACT_POS, m.m_TutorialInGame.state);
			GameObject stick = ((UISprite)typeof(HDLSceneRoleUIBase).GetField("m_RightStick", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(m.m_SceneUI.BatterUI)).gameObject;
			// At 30 frames a second a pitch's step (~1.8 m) can pass over the 1.3 m window: that pitch is
			// counted and the next one is thrown.
			for (int i = 0; i < 3000 && !m.m_bTutorialPause; i++)
			{
				if (i % 30 == 0 && m.m_HDLHitScene.m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_STEAL) UICamera.Click(stick);
				EngineHost.Frame();
			}
			Assert.True(m.m_bTutorialPause);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(HDLS_STATUS.eHDLS_SWING_READY, m.m_HDLHitScene.m_SceneState.GetSceneState());
			Assert.True(m.m_TutorialInGame.m_SceneUI.goStepUI[0].activeSelf);
		}
		finally { Host.End(); }
	}

	// The title screen shows the version and marks preloading done; a tap opens team creation while
	// the player has no team, else the main menu. Label_VersionName is scene content Start finds by
	// name; the stand-in's Input has no taps, so the tap's handler is sent as Update sends it.
	[Fact]
	public void TitleTapGoesToTeamCreationWithoutATeamElseToTheMainMenu()
	{
		s_LevelManager lm = Host.Boot("title-test");
		try
		{
			lm.PushScene(GameScene.PreLoadingScene, true);	// as LogoScene's end does
			EngineHost.Frame();	// the load
			EngineHost.Frame();
			Assert.StartsWith("version ", GameObject.Find("Label_VersionName").GetComponent<UILabel>().text);
			Assert.True(GlobalData.g_PreLoading);
			GameObject title = GameObject.Find("PressKeyScene");
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			p.m_teamUID = 10000001;
			title.SendMessage("MoveMainMenu");	// a forced load: the menu is current at once
			Assert.Equal(GameScene.MainMenuScene, lm.m_GameSceneManager.CurrentScene);
			p.m_teamUID = 0;
			title.SendMessage("MoveMainMenu");
			Assert.Equal(GameScene.TeamCreateScene, lm.m_GameSceneManager.CurrentScene);
		}
		finally { Host.End(); }
	}

	// A plain disconnect shows its message, keeps the level manager and OK goes back to the logo scene;
	// a duplicate login shows its own message and drops the level manager (its OK ends the process:
	// not run). "Label" is scene content Start finds by name.
	[Fact]
	public void ErrorSceneShowsTheMessageOfItsDisconnectTypeAndOkReturnsToLogo()
	{
		s_LevelManager lm = Host.Boot("error-test");
		try
		{
			UILabel label = null;
			ErrorSceneManager Go(DISCONNECT_TYPE t)
			{
				lm.GotoErrorScene(t);
				EngineHost.Frame();	// the load
				EngineHost.Frame();
				label = GameObject.Find("Label").GetComponent<UILabel>();
				return GameObject.Find("ErrorScene").GetComponent<ErrorSceneManager>();
			}
			ErrorSceneManager err = Go(DISCONNECT_TYPE.eDT_DISCONNECT);
			Assert.Equal(BCommonStringTBL.GetStringG(230130u), label.text);
			err.OnOKClicked();
			EngineHost.Frame();
			Assert.NotNull(GameObject.Find("LogoScene"));
			Assert.True(lm);

			Go(DISCONNECT_TYPE.eDT_DUPLICATE);
			Assert.Equal(BCommonStringTBL.GetStringG(230131u), label.text);
			Assert.False(lm);
		}
		finally { Host.End(); }
	}
}
