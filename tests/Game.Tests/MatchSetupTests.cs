using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

// Jobs 36 (practice match: the GamePlayData that DPractiveMatchTest.StartGame builds) and 37
// (rankings: the battle ranking list, the one ranking screen with rows of its own to parse).
public class MatchSetupTests
{
	const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Instance;
	static readonly int[] Field = { 0, 1, 2, 3, 4, 5, 6, 7, 9 };	// catcher .. right field, DH

	// My lineup (team 1, card UIDs 1..9 and 11..15) away at shipped team 2: each side has nine
	// batters in batting order at distinct field positions (mine as I set them, the AI's from the
	// team table) and one starter, the rotation slot asked for; the uniforms are my equipped-or-team
	// away one and team 2's home one.
	[Fact]
	public void PracticeBuildsNineFieldersAndTheRotationStarterForEachSide()
	{
		s_LevelManager lm = Host.Boot("practice-test");
		try
		{
			lm.m_GameDataStorage.m_PersonalInfo.m_teamUID = 1;
			lm.m_MyItemManager.Initialize();
			MyTeamPlayerCardManager m = lm.m_MyTeamPlayerCardManager;
			m.InitPlayerCard();
			for (int i = 0; i < 9; i++)
				m.CreateCard(0, i + 1, 100101 + i, (byte)i, (byte)Field[i], 2, 0, 0, 0f, 100, 0, 1, new int[11]);
			for (int i = 0; i < 5; i++)
				m.CreateCard(1, 11 + i, 100110 + i, (byte)i, 1, 2, 0, 0, 0f, 100, 0, 1, new int[11]);
			DPractiveMatchTest p = new GameObject().AddComponent<DPractiveMatchTest>();
			p.SetGameData(0, 2, false);
			p.m_nAwayPitcherRot = 2;
			p.m_nHomePitcherRot = 3;
			p.StartGame(true);

			GamePlayData d = GlobalData.m_PlayData;
			Assert.Equal(E_GAME_MODE.Practice, d.mode);
			Assert.False(d.IsMyHome);
			Assert.Equal(new uint[] { 102, 201 }, new[] { d.uniform[(int)TEAM_TYPE.eTT_HOME], d.uniform[(int)TEAM_TYPE.eTT_VISITOR] });
			foreach (var (t, pos, starter) in new[] { (TEAM_TYPE.eTT_VISITOR, Field, 100111u), (TEAM_TYPE.eTT_HOME, new[] { 6, 4, 3, 1, 9, 5, 7, 0, 2 }, 100212u) })
			{
				List<S_PlayerData> l = d.listPlayer[(int)t];
				S_PlayerData[] bat = l.Where(s => s.nPosition < (int)BPLAYER_DEF_POSITION.COUNT).ToArray();
				Assert.Equal(pos, bat.Select(s => s.nPosition));
				Assert.Equal(Field, pos.OrderBy(x => x));
				Assert.Equal(Enumerable.Range(1, 9), bat.Select(s => (int)s.btSlotIndex));
				Assert.Equal(starter, l.Single(s => s.nPosition == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER).nPlayerCardUID);
				Assert.Equal(t == TEAM_TYPE.eTT_VISITOR, bat.All(s => s.bMyTeam));
			}
		}
		finally { Host.End(); }
	}

	// The rank tab asks for page 1; the stand-in has no other players, so all ten rows go. A page
	// with players (rank 2 sent first) fills the rows by rank with club, name, rate, points and the
	// grade their points and rank reach.
	[Fact]
	public void BattleRankPageFillsRowsByRankWithTheirGrade()
	{
		Host.Boot("rank-test");
		try
		{
			new Host().Connect();
			Player.LoadScene("BattleModeMainScene");
			EngineHost.Frame();	// Start
			BattleModeMainSceneManager main = GameObject.Find("BattleModeMainScene").GetComponent<BattleModeMainSceneManager>();
			string[] cols = { "Rank", "Team", "Name", "TeamRate", "WinPoint", "Class" };
			GameObject[] rows = ((GameObject[])typeof(BattleModeMainSceneManager).GetField("RankElement", F).GetValue(main)).Take(10).ToArray();	// the ten fixed rows
			main.Button_ChageState_Rank();
			Host.Pump(() => !rows[0].activeSelf);
			Assert.DoesNotContain(rows, r => r.activeSelf);

			// Page 1 as a server with players sends it.
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((byte)2);
			foreach (var (club, rank, point, name) in new[] { (1, 2, 999, "Kim"), (0, 1, 1000, "Lee") })
			{
				w.Write((byte)70); w.Write((byte)club); w.Write((byte)1); w.Write(rank); w.Write(point);
				w.Write((ushort)name.Length); w.Write(Encoding.UTF8.GetBytes(name));
			}
			Host.Net.OnReceivePacket(PROTOCAL_TYPE.A_BATTLE_RANKINGLIST, ms.ToArray());
			string Row(int i) => string.Join(",", cols.Select(c => rows[i].transform.FindChild("RankElement_" + c).GetComponent<UILabel>().text));
			Assert.Equal("1,롯데,Lee,70,1000,Pro", Row(0));
			Assert.Equal("2,기아,Kim,70,999,Rookie", Row(1));
			Assert.Equal(-1, ((UIWrapContent)typeof(BattleModeMainSceneManager).GetField("Rank_WrapContent", F).GetValue(main)).minIndex);
		}
		finally { Host.End(); }
	}
}
