using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The match engine reached as season mode reaches it: the play setting's
// BuildGame, the today-match scene's start answer (BuildTeam for both sides, LoadingScene), then
// HitDefenceLocalScene on the game's own code, frame by frame, to the mode's result scene.
public class MatchTests
{
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static readonly int[] Field = { 0, 1, 2, 3, 4, 5, 6, 7, 9 };	// catcher .. right field, DH

	// A booted game linked to the server stand-in through h, with my team (a full equipped roster, as the login sends it).
	internal static s_LevelManager MyTeam(Host h)
	{
		s_LevelManager lm = Host.Boot("match-test");
		Host.Net.SetDataManager(lm);
		lm.SetNetManager(Host.Net);
		h.Connect();
		lm.m_MyItemManager.Initialize();
		lm.m_GameDataStorage.InitializeUserDB(16);
		lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE, false);
		lm.m_GameDataStorage.m_LeagueData.Init();
		MyTeamPlayerCardManager m = lm.m_MyTeamPlayerCardManager;
		m.InitPlayerCard();
		int[] subs = { 100115, 100116, 100215, 100216, 100315, 100316 }, relief = { 100117, 100118, 100119, 100217, 100218, 100219 };
		for (int i = 0; i < 15; i++)
			m.CreateCard(0, i + 1, i < 9 ? 100101 + i : subs[i - 9], (byte)i, (byte)(i < 9 ? Field[i] : 103), 2, 0, 0, 0f, 100, 0, 1, new int[11]);
		for (int i = 0; i < 11; i++)
			m.CreateCard(1, 21 + i, i < 5 ? 100110 + i : relief[i - 5], (byte)i, (byte)(i < 5 ? 1 : 104), 2, 0, 0, 0f, 100, 0, 1, new int[11]);
		return lm;
	}

	// My team, a season started, and today's match loading with the play type given.
	internal static s_LevelManager SeasonMatchDay(eGAME_PLAY_TYPE playType)
	{
		Host h = new Host();
		s_LevelManager lm = MyTeam(h);
		h.m_OnMessage = t => lm.m_LeagueNetworkManager.onNetworkEventHandler(t);
		lm.m_LeagueNetworkManager.Initialize();
		h.Answered(PROTOCAL_TYPE.A_LEAGUE_START_SEASON, () => lm.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_START_SEASON(1, LEAGUE_TYPE.eLT_FULL_TIME));
		// LeaguePlaySetting.GameStartButtonClick, then LeagueTodayMatchScene's answer to the start request
		GlobalData.m_PlayData.Initialize();
		GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Season, playType, 0, 0);
		object today = RuntimeHelpers.GetUninitializedObject(typeof(LeagueTodayMatchScene));
		typeof(LeagueTodayMatchScene).GetField("LEVEL_MANAGER", F).SetValue(today, lm);
		typeof(LeagueTodayMatchScene).GetMethod("OnStartLeagueGame", F).Invoke(today, null);
		return lm;
	}

	// Frames until the user's side bats in 3D with a batter at the plate: the match's scene.
	static HDLSceneManager BatterAtThePlate()
	{
		HDLSceneManager m = null;
		Host.Pump(() => (m = EngineHost.SceneRoot.GetComponent<HDLSceneManager>()) != null && m.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER
			&& m.m_HDLHitScene.m_SceneState != null && m.m_HDLHitScene.m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_STEAL);
		return m;
	}

	// Frames until the scene after the match has run its Start (a match is at most ~20 000 frames).
	static void PlayUntil(string nextScene)
	{
		for (int i = 0; i < 60000 && (EngineHost.SceneRoot == null || EngineHost.SceneRoot.name != nextScene); i++) EngineHost.Frame();
		Assert.Equal(nextScene, EngineHost.SceneRoot.name);
		for (int i = 0; i < 5; i++) EngineHost.Frame();
	}

	// The AI plays both sides from the first pitch to the last out; each team's score is the sum of
	// the runs the rules gave it inning by inning, nine innings or more were played, and the result
	// scene writes that score into today's round.
	[Fact]
	public void SeasonMatchPlaysToTheLastOutAndTheResultTakesItsScore()
	{
		s_LevelManager lm = SeasonMatchDay(eGAME_PLAY_TYPE.eGPT_AI);
		try
		{
			LeagueData d = lm.m_GameDataStorage.m_LeagueData;
			RoundInfo today = d.m_RoundInfo[d.m_LeagueRound];
			PlayUntil("LeagueMatchResultScene");
			AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
			Assert.True(sim.m_Inning >= 9);
			foreach (AISimulationTeam t in sim.m_Team)
				Assert.Equal(t.m_InningScore.Take(sim.m_Inning).Sum(), t.m_Score);
			TeamRoundInfo mine = today.m_TeamRoundInfo.Single(g => Utility.GetTeamUID(g.m_homeTeam) == KBO_TEAM.eKT_LOTTE || Utility.GetTeamUID(g.m_awayTeam) == KBO_TEAM.eKT_LOTTE);
			Assert.Equal(new[] { sim.m_Team[1].m_Score, sim.m_Team[0].m_Score }, new[] { (int)mine.m_homeTeamScore, (int)mine.m_awayTeamScore });
		}
		finally { Host.End(); }
	}
	// Play type ATTACK: the user's at-bats are played in 3D, the AI's halves simulated. The user never
	// swings, so each at-bat ends in a strikeout, a walk or a hit batter: every change of batter within
	// the half adds one to its outs, runners and runs (an unhit third strike counts its out in
	// ePS_CALC_PITCHING; it used to go to the hit ball's ePS_BALL_DEAD, which brought the next batter
	// after every unhit pitch with nothing counted).
	[Fact]
	public void EachAtBatOfTheUsersHalfEndsWithItsOutOrRunner()
	{
		SeasonMatchDay(eGAME_PLAY_TYPE.eGPT_ATTACK);
		try
		{
			HDLSceneManager m = null;
			AIPlayer hitter = null;
			int changes = 0, count = -1;
			for (int i = 0; i < 20000 && changes < 3; i++)
			{
				EngineHost.Frame();
				if (m == null) { m = EngineHost.SceneRoot.GetComponent<HDLSceneManager>(); continue; }
				if (m.m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER || m.m_HDLHitScene.m_SceneState == null) { hitter = null; continue; }	// the AI's half
				AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
				AIPlayerManager ai = m.GetAIPlayerManager();
				int now = sim.m_OutCount + ai.GetBaseRunnerCount() + sim.m_Team[(int)sim.m_InningType].m_Score;
				int st = m.m_HDLHitScene.m_SceneState.GetSceneState();
				if (hitter == null && st == HDLS_STATUS.eHDLS_STEAL) { hitter = ai.GetHitter(); count = now; }	// a batter at the plate
				else if (hitter != null && ai.GetHitter() != hitter && ai.GetHitter() != null)
				{
					if (sim.m_OutCount < 3) { Assert.Equal(count + 1, now); changes++; }
					hitter = null;
				}
				if (i % 10 == 0 && (st == HDLS_STATUS.eHDLS_STEAL || st == HDLS_STATUS.eHDLS_WAIT_PITCHPREDICTION || st == HDLS_STATUS.eHDLS_CALCPITCH))
					UICamera.Click(((UISprite)typeof(HDLSceneRoleUIBase).GetField("m_RightStick", F).GetValue(m.m_SceneUI.BatterUI)).gameObject);	// the stick's release: the AI's next pitch
			}
			Assert.Equal(3, changes);
		}
		finally { Host.End(); }
	}

	// The career match's pitcher change (HDLSceneState's tired pitcher) picks the reliever's slot by the score as the
	// pitching side sees it: in the bottom half the visitors pitch, and their five-run lead in the first inning brings
	// the winning side's reliever (it used to read the home side's five-run deficit and bring the losing side's).
	[Fact]
	public void PitcherChangeInTheBottomHalfReadsTheLeadOfThePitchingSide()
	{
		SeasonMatchDay(eGAME_PLAY_TYPE.eGPT_ATTACK);
		try
		{
			HDLSceneManager m = null;
			for (int i = 0; i < 20000; i++)
			{
				EngineHost.Frame();
				if (m == null) { m = EngineHost.SceneRoot.GetComponent<HDLSceneManager>(); continue; }
				if (m.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && m.m_HDLHitScene.m_SceneState != null
					&& m.m_HDLHitScene.m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_STEAL) break;	// the user's first at-bat
			}
			AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
			Assert.Equal(INNING_TYPE.eIT_BOTTOM, sim.m_InningType);
			sim.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score = 5;
			sim.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score = 0;
			Assert.True(m.PromotionChangePitcher());
			Assert.Equal(BPLAYER_RP_SLOT.eBRPS_WIN, m.GetAIPlayerManager().GetPitcher().m_AIPlayerData.m_ReliefSlot);
		}
		finally { Host.End(); }
	}

	// At the end of a frame's scripts, before its destroys: in the frame a new hitter comes up for his entrance
	// (the replaced one's object goes at the frame's end), the replaced hitter's idle motion ends, as his
	// MotionEvent reports it to the game manager.
	class IdleEndsAtNewHitter : MonoBehaviour
	{
		public HDLSceneManager m_Mgr;
		public bool m_bEnded;
		GameObject m_Hitter;

		void OnGUI()
		{
			HDLHitScene hit = m_Mgr.m_HDLHitScene;
			GameObject now = hit.m_PlayerBatter.GetGameObject();
			if (!m_bEnded && m_Hitter != null && now != m_Hitter && MotionUtil.GetLastMotionType(now).ToString().StartsWith("ePMT_B_STRETCH")
				&& hit.m_SceneState.GetSceneState() != HDLS_STATUS.eHDLS_PITCHER_ADMISSION)	// a half's first hitter's entrance comes after the pitcher's
			{
				m_Mgr.OnMotionComplete(m_Hitter, PLAYER_MOTION_TYPE.ePMT_B_WAIT);
				m_bEnded = true;
			}
			m_Hitter = now;
		}
	}

	// The replaced hitter's idle replay goes to him only: the new hitter's entrance still ends and his at-bat
	// starts (it used to replay on the new hitter in place of his stretch, and the entrance waited for a touch).
	[Fact]
	public void ReplacedHittersIdleEndingLeavesTheNewHittersEntrance()
	{
		SeasonMatchDay(eGAME_PLAY_TYPE.eGPT_ATTACK);
		try
		{
			HDLSceneManager m = null;
			IdleEndsAtNewHitter e = null;
			for (int i = 0; i < 20000 && (e == null || !e.m_bEnded); i++)
			{
				EngineHost.Frame();
				if (m == null) { m = EngineHost.SceneRoot.GetComponent<HDLSceneManager>(); continue; }
				if (m.m_HDLHitScene.m_SceneState == null || m.m_HDLHitScene.m_PlayerBatter == null) continue;
				if (e == null) { e = new GameObject("IdleEnd").AddComponent<IdleEndsAtNewHitter>(); e.m_Mgr = m; }
				int st = m.m_HDLHitScene.m_SceneState.GetSceneState();
				if (i % 10 == 0 && (st == HDLS_STATUS.eHDLS_STEAL || st == HDLS_STATUS.eHDLS_WAIT_PITCHPREDICTION || st == HDLS_STATUS.eHDLS_CALCPITCH))
					UICamera.Click(((UISprite)typeof(HDLSceneRoleUIBase).GetField("m_RightStick", F).GetValue(m.m_SceneUI.BatterUI)).gameObject);	// the stick's release: the AI's next pitch
			}
			Assert.True(e.m_bEnded);
			Host.Pump(() => m.m_HDLHitScene.m_SceneState.GetSceneState() == HDLS_STATUS.eHDLS_STEAL);	// the at-bat's first step
		}
		finally { Host.End(); }
	}

	// A caught fly that brings a run in ends the at-bat as a sacrifice fly (AIPlayerManager.AddRuns): the batter is
	// out, so the pitcher gets his out as for any other out (it went uncounted in his innings pitched).
	[Fact]
	public void SacrificeFlyCountsThePitchersOut()
	{
		SeasonMatchDay(eGAME_PLAY_TYPE.eGPT_ATTACK);
		try
		{
			HDLSceneManager m = BatterAtThePlate();
			AIPlayerManager ai = m.GetAIPlayerManager();
			PlayerCard pitcher = ai.GetPitcher().m_AIPlayerData.GetPlayerCardInfo(), hitter = ai.GetHitter().m_AIPlayerData.GetPlayerCardInfo();
			int outs = pitcher.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS), bats = hitter.GetTodayRecordValue(PLAYERCARD_RECORD.BATS);
			ai.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
			ai.CalcHitterRecord();
			Assert.Equal(bats + 1, hitter.GetTodayRecordValue(PLAYERCARD_RECORD.BATS));
			Assert.Equal(1, hitter.GetTodayRecordValue(PLAYERCARD_RECORD.SACRIFICE_FLY));
			Assert.Equal(outs + 1, pitcher.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS));
		}
		finally { Host.End(); }
	}

	// The player change menu opened with a runner on first, closed, and opened again once he has taken second:
	// the bench batter dragged onto his card runs for him on second (the menu kept him on first too, from its first
	// opening, found him there first and named the first base, where no one stood, so no one was changed).
	[Fact]
	public void PinchRunnerForARunnerWhoAdvancedTakesHisNewBase()
	{
		SeasonMatchDay(eGAME_PLAY_TYPE.eGPT_ATTACK);
		try
		{
			HDLSceneManager m = BatterAtThePlate();
			AIBaseRunnerManager bases = m.GetAIPlayerManager().m_BaseRunnerManager;
			m.GetAIPlayerManager().TOOLAddRunner(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);	// the developer tool's runner on first
			AIPlayer runner = bases.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			m.m_SceneUI.InGameUIMenu.OnClickChangePlayer();
			HDLSceneMenuPlayerChange change = m.m_SceneUI.m_PlayerChange;
			change.Button_Close();
			runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;	// he steals second
			bases.CalcAdvance();
			Assert.Same(runner, bases.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER));
			m.m_SceneUI.InGameUIMenu.OnClickChangePlayer();
			change.Button_LineupClick(Host.Get<GameObject[]>(change, "LineupRunnerDisplay")[1]);
			HDLPlayerChangeInvenData bench = Host.Get<List<HDLPlayerChangeInvenData>>(change, "m_InvenAIPlayerList")[0];
			change.Button_InvenClick(bench.InvenObject);
			change.Button_PlayerChangePopup_OkButton();
			Assert.Same(bench.InvenAIPlayer, bases.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER));
			Assert.Null(bases.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER));
		}
		finally { Host.End(); }
	}
}
