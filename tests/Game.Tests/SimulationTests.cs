using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using R = PLAYERCARD_RECORD;

// League games simulated as LeagueMatchResult simulates a round's other games (a fresh
// AISimulationManager a game), between shipped teams with the shipped tables. Forty rounds, so
// that rare plays (runners scoring on grounders, extra innings) come up. Also the sides' setup
// (each player's speed whatever his role, the relievers' slots) and a pitcher's points.
public class SimulationTests
{
	[Fact]
	public void SimulatedRoundKeepsTheRulesOfEachResult()
	{
		s_LevelManager lm = Host.Boot("sim-test");
		try
		{
			lm.m_LeagueNetworkManager.Initialize();	// as MainMenuScene does
			GlobalData.SetGameManager(new GameObject().AddComponent<LeagueMatchResult>());	// the scene that simulates; its Start is not run
			Random.seed = 30;
			for (int n = 0; n < 200; n++)
			{
				int g = n % 5;
				var sim = new AISimulationManager();
				sim.Init();
				sim.Simulation(E_GAME_MODE.Season, Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, (KBO_TEAM)g), Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, (KBO_TEAM)(g + 5)), false, false, g, 4 - g, out int h, out int a);
				sim.GetTeamPlayResult(TEAM_TYPE.eTT_HOME, out List<PlayerGameResult> home);
				sim.GetTeamPlayResult(TEAM_TYPE.eTT_VISITOR, out List<PlayerGameResult> away);
				int Sum(List<PlayerGameResult> l, params R[] rs) => l.Sum(p => rs.Sum(r => p.TodayRecord.m_Record[(int)r]));
				Assert.InRange(sim.m_Inning, 9, 12);
				// It ends only when decided: home ahead after a top half or on a walk-off, else after a bottom half (level only after the 12th).
				bool top = sim.m_InningType == INNING_TYPE.eIT_TOP;
				if (top || sim.m_OutCount < 3) Assert.True(h > a);
				else Assert.True(h != a || sim.m_Inning == 12);
				foreach (var (t, bat, field, outs) in new[] { (sim.m_Team[(int)TEAM_TYPE.eTT_HOME], home, away, 3 * sim.m_Inning - (top ? 3 : 3 - sim.m_OutCount)), (sim.m_Team[(int)TEAM_TYPE.eTT_VISITOR], away, home, 3 * sim.m_Inning) })
				{
					Assert.Equal(t.m_Score, t.m_InningScore.Sum());
					Assert.Equal(t.m_Score, Sum(bat, R.RUNS));
					Assert.Equal(t.m_Score, Sum(field, R.P_RUNS));
					// Each plate appearance without a hit or walk costs an out; other outs fall on the bases.
					int made = Sum(field, R.OUTS), atBatOuts = Sum(bat, R.BATS) - Sum(bat, R.HIT1, R.HIT2, R.HIT3, R.HOMERUN, R.BALLS);
					Assert.InRange(made, System.Math.Max(outs, atBatOuts), atBatOuts + Sum(bat, R.DOUBLE_PLAY, R.RUNNING_OUT, R.STEAL_TRY) - Sum(bat, R.STEAL_SUCCESS));
				}
				if (h != a)
				{
					Assert.Contains(h > a ? home : away, p => p.nPlayerCardUID == sim.GetWinPitcher() && p.TodayRecord.m_Record[(int)R.WIN] == 1);
					Assert.Contains(h > a ? away : home, p => p.nPlayerCardUID == sim.GetLosePitcher() && p.TodayRecord.m_Record[(int)R.LOSE] == 1);
				}
			}
		}
		finally { Host.End(); }
	}

	[Fact]
	public void DeepSingleKeepsTheRunnerWhoStoppedAtThird()
	{
		s_LevelManager lm = Host.Boot("sim-single");
		try
		{
			lm.m_LeagueNetworkManager.Initialize();
			GlobalData.SetGameManager(new GameObject().AddComponent<LeagueMatchResult>());
			Random.seed = 30;
			var sim = new AISimulationManager();
			sim.Init();
			sim.Simulation(E_GAME_MODE.Season, Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE), Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_SAMSUNG), false, false, 0, 4, out _, out _);
			// Runners on first (fast) and second (slow), a deep single: the runner from second stops at third, the one from first can't join him.
			AISimulationTeam home = sim.m_Team[(int)TEAM_TYPE.eTT_HOME], away = sim.m_Team[(int)TEAM_TYPE.eTT_VISITOR];
			float limit = lm.m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED);
			AISimulationPlayer slow = home.m_BatterLineup.First(p => p.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) < limit);
			AISimulationPlayer fast = home.m_BatterLineup.First(p => p.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= limit);
			AISimulationPlayer batter = home.m_BatterLineup.First(p => p != slow && p != fast);
			foreach (AISimulationRunner r in sim.m_BaseRunner) r.Init();
			sim.m_BaseRunner[0].m_Runner = fast;
			sim.m_BaseRunner[1].m_Runner = slow;
			typeof(AISimulationManager).GetMethod("OnSingleHitRunnerAdvance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(sim, new object[] { batter, away.m_Pitcher, 0f, lm.m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y) + 10f, Vector3.zero });
			Assert.Same(slow, sim.m_BaseRunner[2].m_Runner);
			Assert.Same(fast, sim.m_BaseRunner[1].m_Runner);
			Assert.Same(batter, sim.m_BaseRunner[0].m_Runner);
		}
		finally { Host.End(); }
	}

	// A fielder's or the pitcher's speed is his own, as at bat (it fell to the floor of 40 for any
	// role but the hitter's and the runners').
	[Fact]
	public void FieldersAndPitcherKeepTheirOwnSpeed()
	{
		s_LevelManager lm = Host.Boot("sim-speed");
		try
		{
			lm.m_LeagueNetworkManager.Initialize();
			GlobalData.SetGameManager(new GameObject().AddComponent<LeagueMatchResult>());
			var sim = new AISimulationManager();
			sim.Init();
			sim.InitializeSimulation(E_GAME_MODE.Season, Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE), Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_SAMSUNG), false, false, 0, 4);
			AISimulationTeam home = sim.m_Team[(int)TEAM_TYPE.eTT_HOME];
			foreach (AISimulationPlayer p in home.m_BatterLineup.Append(home.m_Pitcher))
				foreach (AIPLAYER_ROLE role in new[] { AIPLAYER_ROLE.eAPR_CATCHER, AIPLAYER_ROLE.eAPR_PITCHER, AIPLAYER_ROLE.eAPR_SSMAN, AIPLAYER_ROLE.eAPR_CFMAN })
					Assert.Equal(p.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER), p.CommonSpeed(role));
			Assert.Contains(home.m_BatterLineup, p => p.CommonSpeed(AIPLAYER_ROLE.eAPR_SSMAN) > 40);
		}
		finally { Host.End(); }
	}

	// The relievers keep the slot and the role they are set up in (reliever, the sixth the
	// closer): the player's reset wiped them when it came after.
	[Fact]
	public void RelieversKeepTheirSlotAndRole()
	{
		MatchTests.MyTeam(new Host());
		try
		{
			var sim = new AISimulationManager();
			sim.Init();
			sim.InitializeSimulation(E_GAME_MODE.Season, Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_LOTTE), Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_1_SEASON, KBO_TEAM.eKT_SAMSUNG), true, false, 0, 4);
			foreach (AISimulationTeam t in sim.m_Team)	// mine at home, the table's team away
			{
				Assert.Equal(Enumerable.Range(0, 6).Select(i => (BPLAYER_RP_SLOT)i), t.m_PitcherSub.Select(p => p.m_ReliefSlot));
				Assert.Equal(Enumerable.Range(0, 6).Select(i => i < 5 ? BPLAYER_SUB_POSITION.eBPP_RPITCHER : BPLAYER_SUB_POSITION.eBPP_CPITCHER), t.m_PitcherSub.Select(p => p.GetPlayerCardInfo().GetPitcherSlot()));
			}
		}
		finally { Host.End(); }
	}

	// A pitcher's points: each save adds 25, each blown save takes 25 away (the signs were swapped).
	[Fact]
	public void SavesAddPitcherPointsAndBlownSavesTakeThem()
	{
		var r = new PlayerRecord();
		r.m_Record[(int)R.SAVE] = 2;
		r.m_Record[(int)R.BLOWN] = 1;
		r.CalcPitcherGongPoint();
		Assert.Equal(25, r.m_Record[(int)R.GONG_POINT]);
	}
}
