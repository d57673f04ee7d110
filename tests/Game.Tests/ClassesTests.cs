/*
 * Builds game objects directly or through Host.Boot, then checks several rules: postseason series
 * results, server player list flags, team deck bonuses, the mix packet sent over a real loopback
 * socket, and promotion card stats. Boot gives a level manager with default team data, which the
 * deck, mix and promotion tests start from. The series and player list tests need no boot. Results
 * are read back only through the game's own methods.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Records, postseason, team deck, card mix and promotion card rules through the game's own callers.
public class ClassesTests
{
	/// <summary>
	/// Makes a played game, marked by m_result true, between the given home and away teams with
	/// their scores.
	/// </summary>
	static TeamRoundInfo Game(uint home, uint away, byte hs, byte aws)
	{
		return new TeamRoundInfo { m_homeTeam = home, m_awayTeam = away, m_homeTeamScore = hs, m_awayTeamScore = aws, m_result = true };
	}

	[Fact]
	public void SeriesEndsAtThreeWinsOfFiveAndLowerSeedAdvances()
	{
		PostSeasonInfo p = new PostSeasonInfo();
		p.m_PostSeasonRankTeam = new uint[] { 1, 2, 3, 4, 5 };
		p.m_SemiPlayOffInfo.AddRange(new[] { Game(3, 4, 1, 2), Game(3, 4, 5, 0), Game(4, 3, 3, 1), Game(4, 3, 6, 2), new TeamRoundInfo { m_homeTeam = 3, m_awayTeam = 4 } });
		// Trace: team 4 wins 2-1 away, loses 0-5, then wins 3-1 and 6-2 at home, so it reaches
		// three wins in four games. The fifth, unplayed entry does not keep the series open.
		PostseasonAdvanceInfo a = p.CalcSeriesAdvance(SERIES_TYPE.eST_SEMI_PLAYOFF);
		Assert.True(a.m_bSeriesEnd);
		Assert.Equal(4u, a.m_uiAdvanceTeamUID);
		Assert.Equal("3승 1패", a.GetAdvancedTeamSeriesRecordString());
		// Team 4 is fourth in m_PostSeasonRankTeam, so it is the lower seed of the pair, and its
		// rank 4 is what gets reported.
		Assert.Equal(4u, a.m_uiLowRankTeamPennantraceRank);
		p.m_PlayOffInfo.AddRange(new[] { new TeamRoundInfo { m_homeTeam = 2 }, new TeamRoundInfo { m_awayTeam = 2 } });
		// The winner is placed opposite team 2 in the playoff games: away where team 2 is home,
		// and home where team 2 is away. No playoff game has a result yet, so that series stays
		// open.
		p.RestructureSeries(SERIES_TYPE.eST_PLAYOFF, 2, a.m_uiAdvanceTeamUID);
		Assert.Equal(4u, p.m_PlayOffInfo[0].m_awayTeam);
		Assert.Equal(4u, p.m_PlayOffInfo[1].m_homeTeam);
		Assert.False(p.CalcSeriesAdvance(SERIES_TYPE.eST_PLAYOFF).m_bSeriesEnd);
	}

	[Fact]
	public void ServerPlayerListMarksOwnCardsAndStarters()
	{
		GamePlayData d = new GamePlayData();
		// The two players differ in the value after the team (77 against 0) and in position
		// (pitcher against sub batter). The first must be marked as own and starting, the second
		// as neither.
		S_PlayerData mine = d.AddPlayerList(TEAM_TYPE.eTT_HOME, 77, 1, 10, 1, (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER, 0, 80f, 3);
		S_PlayerData sub = d.AddPlayerList(TEAM_TYPE.eTT_HOME, 0, 2, 11, 10, (int)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER, 0, 90f, 3);
		Assert.True(mine.bMyTeam && mine.bStartingMember);
		Assert.False(sub.bMyTeam || sub.bStartingMember);
		Assert.Equal(new[] { -1, -1, -1, -1 }, sub.nSkillID);
		Assert.True(d.FindPlayerData(TEAM_TYPE.eTT_HOME, 11, out S_PlayerData found));
		// FindPlayerData must hand back the very object AddPlayerList returned, looked up by team
		// and the value 11 it was added with.
		Assert.Same(sub, found);
	}

	/// <summary>
	/// Boots LogoScene under the name classes-test, then loads default team data for value 1, so
	/// every booted test starts from the same deck and cards.
	/// </summary>
	static s_LevelManager Boot()
	{
		s_LevelManager lm = Host.Boot("classes-test", "LogoScene");
		lm.m_MyTeamPlayerCardManager.SetDefaultMyTeamData(1);
		return lm;
	}

	[Fact]
	public void TeamDeckBoostsLineupCardsOfItsTeamAndYear()
	{
		MyTeamPlayerCardManager m = Boot().m_MyTeamPlayerCardManager;
		TeamDeckManager t = m.m_TeamDeckManager;
		// Deck 2 must be among the decks the current lineup qualifies for.
		Assert.True(t.CheckAvailableTeamDeck(m, out List<int> decks));
		Assert.Contains(2, decks);
		t.ApplyTeamDeck(m, 2);
		PlayerCard b1995 = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 4), b1994 = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 3);
		// Only the card in batter slot 4 gains from deck 2, getting +5 power and +3 control as
		// non-skill bonuses. The card in slot 3 gets nothing.
		Assert.Equal(5, b1995.GetTotalAddStatusExceptSkill(PLAYERCARD_ADD_STAT.B_POWER));
		Assert.Equal(3, b1995.GetTotalAddStatusExceptSkill(PLAYERCARD_ADD_STAT.P_CONTROL));
		Assert.Equal(0, b1994.GetTotalAddStatusExceptSkill(PLAYERCARD_ADD_STAT.B_POWER));
		Assert.True(t.IsPlayerGetTeamDeckEffect(false, b1995.GetCardID()));
		// Removing the deck takes the bonus back off, so the same card drops to 0 again.
		t.RemomveTeamDeck(m);
		Assert.Equal(0, b1995.GetTotalAddStatusExceptSkill(PLAYERCARD_ADD_STAT.B_POWER));
	}

	[Fact]
	public void MixSendsThreePickedInventoryCards()
	{
		s_LevelManager lm = Boot();
		// The batter inventory is set to 10 and extended once before four cards are created. Their
		// slots 0 to 3 are filled and slot 4 stays empty.
		lm.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = 10;
		lm.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		for (int i = 0; i < 4; i++)
			lm.m_MyTeamPlayerCardManager.CreateCard(2, 50 + i, 100110 + i, 0, 100, 1, 0, 0, 0f, 100, 110u + (uint)i, 1, new int[11]);
		// Port 0 lets the system pick a free port. Connecting before AcceptTcpClient works because
		// the listener queues the pending connection, and the sent packet waits in the socket
		// until the test reads it.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		TcpClient c = new TcpClient();
		c.Connect((IPEndPoint)l.LocalEndpoint);
		s_NetManager net = Host.Net;
		net.Write.SetNetworkManager(new GameNetworkManager(c));
		TeamManagementMixTab tab = new GameObject("Mix").AddComponent<TeamManagementMixTab>();
		// Fields are filled on the tab before InitializeMixTab receives the level manager and
		// network manager. Its first argument is null.
		EngineHost.FillInspectorFields(tab);
		tab.InitializeMixTab(null, lm, net);
		// Equipped cards cannot be picked as material.
		Assert.False(tab.Button_SelectMaterial(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 0));
		Assert.False(tab.Button_SelectMaterial(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 4));	// empty slot
		// The repeated 1 still returns true but unpicks slot 1, leaving slots 0 and 2 picked.
		foreach (int i in new[] { 0, 1, 2, 1 })
			Assert.True(tab.Button_SelectMaterial(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, i));
		tab.Button_Mix();	// two picked: nothing goes
		Assert.True(tab.Button_SelectMaterial(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 3));
		// With three cards picked the set is full, so slot 1 is refused.
		Assert.False(tab.Button_SelectMaterial(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 1));
		tab.Button_Mix();
		// The first packet read from the accepted stream must be the mix request. Its body carries
		// the cards left picked, from slots 0, 2 and 3.
		Assert.Equal(PROTOCAL_TYPE.R_TEAMCARD_MIX, GameNetworkManager.ReadPacket(l.AcceptTcpClient().GetStream(), out byte[] body));
		Assert.Equal(new byte[] { 3, 2, 50, 0, 0, 0, 2, 52, 0, 0, 0, 2, 53, 0, 0, 0 }, body);
		l.Stop();
	}

	[Fact]
	public void PromotionBatterCardTakesBaseStatsOfItsPositionHandAndBody()
	{
		Boot();
		PromotionCharacterData kData = new PromotionCharacterData();
		PromotionBuildCharacter b = kData.m_CreateCharacter;
		// The built character is written by GetData and read back by Load before the card is made,
		// so the round trip is part of what is checked.
		b.SetPosition(true, 2);
		b.SetHand(0);
		b.SetScaleData((uint)E_BODY_TYPE.eBT_SMALL_NORMAL);
		kData.Load(b.GetData());
		BPlayerCard card = kData.GetPlayerCardTBLFromCharacterData();
		Assert.Equal(new[] { 81, 82, 83 }, card.m_StatBatter);
		Assert.Equal(new[] { 72, 73, 76, 75, 71, 74 }, card.m_StatCommon);	// CT, DEFENSE, MT, RUN, ST, THROW
	}
}
