using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 13, 14, 16, 17, 19: the team management rules in MyTeamPlayerCardManager, PlayerCard and
// PlayerCardSkillManager, called as the answer handlers call them, with the shipped tables.
public class TeamTests
{
	// N_GAME_PLAYINFO as LogoScene reads it: team 1's batters in lineup slots 0..7 (slot 8 left
	// empty, UIDs 1..8), three team-2 batters in a four-slot inventory (UIDs 11..13), then
	// MakeEmptySlotLineUp. Each card gets one open skill slot.
	static MyTeamPlayerCardManager Login(out s_LevelManager lm)
	{
		lm = Host.Boot("team-test", "LogoScene");
		lm.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = 4;
		MyTeamPlayerCardManager m = lm.m_MyTeamPlayerCardManager;
		m.Clear();
		m.InitPlayerCard();
		byte[] pos = { 6, 4, 3, 1, 9, 5, 7, 0 };
		for (int i = 0; i < 8; i++)
			m.CreateCard(0, i + 1, 100101 + i, (byte)i, pos[i], 2, 0, 0, 0f, 100, 0, 1, new int[11], 1);
		for (int i = 0; i < 3; i++)
			m.CreateCard(2, 11 + i, 100201 + i, 0, 0, 2, 0, 0, 995f, 100, 0, 1, new int[11], 1);
		m.EndLoaded();
		m.MakeEmptySlotLineUp();
		return m;
	}

	static PlayerCard Find(MyTeamPlayerCardManager m, PLAYERCARD_SLOT_TYPE t, uint uid, out int idx)
	{
		PlayerCard c = m.GetPlayerCardtoUID(t, uid, out idx);
		Assert.NotNull(c);
		return c;
	}

	[Fact]
	public void LineupSwapsKeepOrderAndPositions()
	{
		MyTeamPlayerCardManager m = Login(out _);
		m.GetEquipBatterCardList(out PlayerCard[] bat);
		// The empty slot takes the one free field position (2nd base), the bench is no field position.
		Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_2STBASE, bat[8].GetDefensePosition());
		Assert.Single(bat, c => c.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_CATCHER);
		// A_TEAMCARD_EQUIPUPDATE: inventory card 12 goes into lineup slot 0 (UID 1, CF, first in order).
		Find(m, PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 12, out int from);
		Find(m, PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 1, out int to);
		m.ChangeBatter(to, from);
		PlayerCard inn = Find(m, PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 12, out int slot);
		PlayerCard outc = Find(m, PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 1, out int inv);
		Assert.Equal(new[] { 0, 1, (int)BPLAYER_DEF_POSITION.eBPDP_CFMAN, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER }, new[] { slot, inn.GetBattingOrder(), inn.GetDefensePosition(), inn.GetCardType() });
		Assert.Equal(new[] { 1, 0, -1, (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER }, new[] { inv, outc.GetBattingOrder(), outc.GetDefensePosition(), outc.GetCardType() });
		// A_TEAMCARD_UPDATE_POSITION: card 12 moves to catcher and the old catcher (UID 8) takes CF.
		m.ChangeBatterPosition(0, (int)BPLAYER_DEF_POSITION.eBPDP_CATCHER);
		Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_CATCHER, inn.GetDefensePosition());
		Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_CFMAN, Find(m, PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 8, out _).GetDefensePosition());
		// A lineup card sent back leaves an empty placeholder; filling it from the inventory
		// leaves no empty card behind in the inventory.
		m.MoveBatterToInven(1);
		Assert.Equal(4, m.GetInvenBatterLastSlotIndex());
		m.ChangeBatter(1, 0);
		Assert.Equal(3, m.GetInvenBatterLastSlotIndex());
		Assert.Equal(new uint[] { 1, 13, 2 }, Enumerable.Range(0, 3).Select(i => m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, i).GetUniqueID()));
		inn = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 1);
		Assert.Equal(new[] { 11, 2, (int)BPLAYER_DEF_POSITION.eBPDP_SSMAN }, new[] { (int)inn.GetUniqueID(), inn.GetBattingOrder(), inn.GetDefensePosition() });
	}

	[Fact]
	public void ConditionItemIsUsedUpAndTheStatFollowsTheCondition()
	{
		MyTeamPlayerCardManager m = Login(out s_LevelManager lm);
		lm.m_MyItemManager.Initialize();
		lm.m_MyItemManager.AddInventoryItem(500, 3, 0, 0, 0, 2);
		PlayerCard c = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 0);
		BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
		b.initialize(c.GetCardID(), true);
		c.AddStatus(PLAYERCARD_ADD_STAT.B_POWER, 3);
		float Power() => GameRule.CalcStat(b.GetBatterPower(), c.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, c.GetGameCondition());
		Assert.Equal(b.GetBatterPower() + 3, (int)Power());	// normal condition
		// A_TEAMITEM_USECARD (wire card type 0) with a condition item: best condition.
		m.onTeamItem_UseCard((byte)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 1, 500, ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, (int)BPLAYER_CONDITION_STATE.eBPCS_BEST, 0f);
		Assert.Equal(1, lm.m_MyItemManager.GetItemCount(3));
		Assert.Equal((int)BPLAYER_CONDITION_STATE.eBPCS_BEST, c.GetGameCondition());
		Assert.Equal((int)((b.GetBatterPower() + 3) * lm.m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST)), (int)Power());
	}

	[Fact]
	public void DeletedInventoryCardFreesItsSlotAndExtendAddsSlots()
	{
		MyTeamPlayerCardManager m = Login(out s_LevelManager lm);
		Assert.NotNull(m.CreateCard(2, 14, 100204, 0, 0, 2, 0, 0, 0f, 100, 0, 1, new int[11]));
		Assert.False(m.IsEmptyInvenBatter());
		Assert.Null(m.CreateCard(2, 15, 100205, 0, 0, 2, 0, 0, 0f, 100, 0, 1, new int[11]));
		// A_TEAMCARD_DELETE of UID 11: the later cards move up and the last slot is free again.
		Find(m, PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 11, out int idx);
		m.RemoveInvenBatter(idx);
		Assert.True(m.IsEmptyInvenBatter());
		Assert.NotNull(m.CreateCard(2, 15, 100205, 0, 0, 2, 0, 0, 0f, 100, 0, 1, new int[11]));
		Assert.Equal(new uint[] { 12, 13, 14, 15 }, Enumerable.Range(0, 4).Select(i => m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, i).GetUniqueID()));
		// A batter slot item (+5) extends the inventory and keeps its cards.
		lm.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount += 5;
		m.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		Assert.Equal(9, m.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER));
		Assert.Equal(12u, m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, 0).GetUniqueID());
		Assert.True(m.IsEmptyInvenBatter() && !m.IsFullBatterInvenSlot());
		Assert.NotNull(m.CreateCard(2, 16, 100206, 0, 0, 2, 0, 0, 0f, 100, 0, 1, new int[11]));
	}

	[Fact]
	public void KeyPlayerHasItsOwnMixLimitAndIsNoMaterial()
	{
		MyTeamPlayerCardManager m = Login(out s_LevelManager lm);
		// A_TEAMCARD_UPDATE_KEYPLAYER for batter UID 2.
		lm.m_GameDataStorage.m_PersonalInfo.m_nKeyPlayerCardUID_Batter = 2;
		PlayerCard key = m.GetPlayerCardtoUID(2), other = m.GetPlayerCardtoUID(3);
		BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
		b.initialize(key.GetCardID(), true);
		Assert.Equal((int)b.GetKind() + b.GetMaxMixKeyPlayer(), (int)Utility.GetMaxUpgradePlayerCard(key));
		Assert.Equal((int)b.GetKind() + b.GetMaxMix(), (int)Utility.GetMaxUpgradePlayerCard(other));
		Assert.NotEqual(b.GetMaxMix(), b.GetMaxMixKeyPlayer());
		Assert.False(b.IsAbleUpgradeMaterialCard(lm.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(key.GetUniqueID())));
		Assert.True(b.IsAbleUpgradeMaterialCard(lm.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(other.GetUniqueID())));
	}

	[Fact]
	public void FedExpFillsTheCardAndEnchantRaisesTheChosenStat()
	{
		MyTeamPlayerCardManager m = Login(out _);
		const PLAYERCARD_SLOT_TYPE inv = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER;
		var gc = (BGameCommonTBL)GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
		// A_TEAMCARD_UPDATEEXP_GABAGECARD: material UID 11 goes first, then target UID 13 (995 exp)
		// is found again by UID and gains the grade-1 material's exp.
		m.ClearCardotoUID(inv, 11);
		PlayerCard t = Find(m, inv, 13, out int idx);
		Assert.Equal(1, idx);
		BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
		b.initialize(t.GetCardID(), true);
		Assert.Equal(gc.GetMaxExp(b.GetKind()), t.GetMaxExp());
		Assert.True(t.GetCurrentExp() < t.GetMaxExp());
		m.AddPlayerCardExp(inv, idx, gc.GetGameCommonData(GAMECOMMON_DATA.eGCD_PLAYERCARD_UPEXP_N + ((int)b.GetGrade() - 1)));
		Assert.True(t.GetCurrentExp() >= t.GetMaxExp());	// full: the enchant button replaces fill
		// A_TEAMCARD_ENCHANT, power picked (row 2): a failure only spends the exp, a success adds a level and a point.
		int stat = (int)m.GetAddStatus(inv, 2);
		m.SendPlayerCardEnchant(inv, idx, stat, 0);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { (int)t.GetCurrentExp(), t.GetCurrentEnchant(), t.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER) });
		m.SendPlayerCardEnchant(inv, idx, stat, 1);
		Assert.Equal(new[] { 0, 1, 1 }, new[] { (int)t.GetCurrentExp(), t.GetCurrentEnchant(), t.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER) });
		// The enchant tab's stat: base plus added at full condition.
		Assert.Equal(b.GetBatterPower() + 1, (int)GameRule.CalcStat(b.GetBatterPower(), t.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5));
		// The extra enchant adds the point only.
		m.SendPlayerCardEnchant(inv, idx, stat, 1, true);
		Assert.Equal(new[] { 1, 2 }, new[] { t.GetCurrentEnchant(), t.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER) });
	}

	[Fact]
	public void EquippedSkillAddsItsStatWhenItsSituationHolds()
	{
		MyTeamPlayerCardManager m = Login(out _);
		PlayerCardSkillManager s = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 0).GetSkillManager();
		// A_TEAMCARD_SKILLEQUIP of shipped skill 1 (batting, innings 7 to 9, contact L +5%) into the free slot.
		Assert.True(s.EnableSkillSlot(out int slot));
		s.InitSkill(slot, 1);
		s.CheckFixedStatSkill();
		Assert.Equal(0, s.GetSkillStat_B_LContact());	// a situation skill adds nothing outside a game
		// A game with my lineup away: its lead-off batter carries the skill.
		AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
		sim.InitializeSimulation(E_GAME_MODE.Season, 2, 1, false, true, 0, 0);
		PlayerCard batter = sim.GetCurrentBatter().GetPlayerCardInfo();
		Assert.Equal(100101u, batter.GetCardID());
		BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
		b.initialize(batter.GetCardID(), true);
		batter.GetSkillManager().CheckSkill(TEAM_TYPE.eTT_VISITOR);
		Assert.Equal(0, batter.GetSkillAddStat(PLAYERCARD_ADD_STAT.B_LCONTACT));
		sim.m_Inning = 7;
		batter.GetSkillManager().CheckSkill(TEAM_TYPE.eTT_VISITOR);
		Assert.Equal((int)(b.GetBatterContactL() * 0.05f), batter.GetSkillAddStat(PLAYERCARD_ADD_STAT.B_LCONTACT));
		// The skill given a down half, lowering power by 2, then throw by 2: the raised stat gets its bonus once and the
		// lowered one loses its value (the down half applied the up bonus again).
		PlayerCardSkillManager k = batter.GetSkillManager();
		BSkillSituation t = k.GetEquipSkill(slot).m_stSituation;
		BSkillSituation down = new BSkillSituation { eSituationType = t.eSituationType, eSituationPosType = t.eSituationPosType,
			eSituationDetailType = t.eSituationDetailType, nSituationUpStatType = t.nSituationUpStatType, nSituationUpStatValue = t.nSituationUpStatValue,
			nSituationDownStatType = (int)E_SKILL_STAT_BATTER.eSS_B_POWER, nSituationDownStatValue = 2, bSituationDownStatValueType = true };
		k.GetEquipSkill(slot).m_stSituation = down;
		k.CheckSkill(TEAM_TYPE.eTT_VISITOR);
		Assert.Equal(new[] { (int)(b.GetBatterContactL() * 0.05f), -2 }, new[] { k.GetSkillStat_B_LContact(), k.GetSkillStat_B_Power() });
		down.nSituationDownStatType = (int)E_SKILL_STAT_BATTER.eSS_B_THROW;
		k.CheckSkill(TEAM_TYPE.eTT_VISITOR);
		Assert.Equal(new[] { 0, -2 }, new[] { k.GetSkillStat_B_Power(), k.GetSkillStat_B_Throw() });
	}

	// A vs-left-pitcher batting skill reads the pitcher's throwing hand and a vs-left-batter pitching skill the
	// batter's hitting hand (each read the other), with the logo scene as the game manager (the cast threw).
	[Fact]
	public void HandSkillsReadThePitchersThrowAndTheBattersHit()
	{
		Login(out _);
		AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
		sim.InitializeSimulation(E_GAME_MODE.Season, 2, 1, false, true, 0, 0);
		AISimulationPlayer batter = sim.GetCurrentBatter(), pitcher = sim.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;
		PlayerCardSkill vsPitcher = new PlayerCardSkill(), vsBatter = new PlayerCardSkill();
		vsPitcher.Initialize(batter.GetPlayerCardInfo().GetCardID(), 0);
		vsBatter.Initialize(pitcher.GetPlayerCardInfo().GetCardID(), 0);
		BPlayer b = batter.GetPlayerCardBaseInfo().GetPlayerTBLData(), p = pitcher.GetPlayerCardBaseInfo().GetPlayerTBLData();
		BPLAYER_HAND bh = b.m_Hand, ph = p.m_Hand;
		try
		{
			foreach (BPLAYER_HAND hand in new[] { BPLAYER_HAND.eBPH_RTLH, BPLAYER_HAND.eBPH_LTRH })
			{
				b.m_Hand = p.m_Hand = hand;
				Assert.Equal(hand == BPLAYER_HAND.eBPH_LTRH, vsPitcher.IsSkillCondition(E_SKILL_SITUATION_DETAIL.eSSD_B_VS_L_PITCHER, 0, TEAM_TYPE.eTT_VISITOR));
				Assert.Equal(hand == BPLAYER_HAND.eBPH_RTLH, vsBatter.IsSkillCondition(E_SKILL_SITUATION_DETAIL.eSSD_P_VS_L_BATTER, 0, TEAM_TYPE.eTT_HOME));
			}
		}
		finally { b.m_Hand = bh; p.m_Hand = ph; }
	}

	[Fact]
	public void TeamRateAveragesTheNineStartingBatters()
	{
		Host.Boot("team-test", "LogoScene");
		uint uid = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE);
		TeamRate rate = new TeamRate();
		Utility.CalcTeamRate(uid, rate);
		BTeam team;
		((BTeamTBL)GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL)).FindFromTBL(uid, out team);
		BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
		float sum = 0f;
		foreach (uint card in team.m_StartingBatterLineUp)
		{
			b.initialize(card, true);
			sum += b.GetBatterContactL() + b.GetBatterContactR() + b.GetBatterPower();
		}
		Assert.Equal(sum / 27f, rate.m_Batting, 3);
	}

	// On the lineup screen of a new team, the first bench batter dragged onto the designated
	// hitter's slot: R_TEAMCARD_UPDATE_SLOTINDEX reaches the server stand-in, which keeps him in slot 8
	// at the DH's position, and the answer puts him there in the client's lineup.
	[Fact]
	public void BenchBatterDraggedOntoTheDHSlotTakesItOnTheServerAndInTheLineup()
	{
		s_LevelManager lm = Host.Boot("lineup-test");
		try
		{
			Host.NewTeam(lm, KBO_TEAM.eKT_KIA, () => GameObject.Find("TeamCreateScene") == null);
			MyTeamPlayerCardManager m = lm.m_MyTeamPlayerCardManager;
			PlayerCard bench = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9);
			Player.LoadScene("TeamManagementScene");
			EngineHost.Frame();
			GameObject from = GameObject.Find("LineupBatterDisplaySub1/PlayerPos_Grid/LineupPlayerDragItem");
			GameObject to = GameObject.Find("LineupBatterDisplay9/PlayerPos_Grid/LineupPlayerDragItem");
			UICamera.Press(from);
			UICamera.Move(new Vector2(0f, 200f), to);
			UICamera.Release();
			Host.Pump(() => m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 8) == bench);
			Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_DH, bench.GetDefensePosition());
			var slots = (System.Collections.Generic.Dictionary<int, byte[]>)typeof(GameServer).GetField("s_Slots", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
			Assert.Equal(new byte[] { 0, 8, (byte)BPLAYER_DEF_POSITION.eBPDP_DH }, slots[(int)bench.GetUniqueID()]);
		}
		finally { Host.End(); }
	}

	// In the batting order view of a new team, the designated hitter (ninth) dragged onto the
	// catcher (first): R_TEAMCARD_UPDATE_SLOTINDEX trades their batting orders only, so each keeps
	// his position.
	[Fact]
	public void BattingOrderSwapOfTheDHAndTheCatcherKeepsTheirPositions()
	{
		s_LevelManager lm = Host.Boot("order-test");
		try
		{
			Host.NewTeam(lm, KBO_TEAM.eKT_KIA, () => GameObject.Find("TeamCreateScene") == null);
			MyTeamPlayerCardManager m = lm.m_MyTeamPlayerCardManager;
			PlayerCard dh = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 8);
			PlayerCard catcher = m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 0);
			Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_DH, dh.GetDefensePosition());
			Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_CATCHER, catcher.GetDefensePosition());
			Host.Push<TeamManagementSceneManager>(lm, GameScene.TeamManagementScene).OnBattingOrderChangeBtn();
			GameObject from = GameObject.Find("BattingOrderElement9/PlayerPos_Grid/LineupPlayerDragItem");
			GameObject to = GameObject.Find("BattingOrderElement1/PlayerPos_Grid/LineupPlayerDragItem");
			UICamera.Press(from);
			UICamera.Move(new Vector2(0f, 200f), to);
			UICamera.Release();
			Host.Pump(() => m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 0) == dh);
			Assert.Same(catcher, m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 8));
			Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_DH, dh.GetDefensePosition());
			Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_CATCHER, catcher.GetDefensePosition());
		}
		finally { Host.End(); }
	}

	// The team rate reads each lineup slot: with the second batter sent back to the inventory, the
	// running rate is the mean of the seven others' speed (it read the empty slot over and over).
	[Fact]
	public void TeamRateReadsTheSlotsAfterAnEmptyOne()
	{
		MyTeamPlayerCardManager m = Login(out _);
		m.MoveBatterToInven(1);
		PlayerCard[] bat = Enumerable.Range(0, 9).Select(i => m.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i)).Where(c => c.GetUniqueID() > 0).ToArray();
		Assert.Equal(7, bat.Length);
		float Speed(PlayerCard c)
		{
			BPlayerCardBaseInfo b = new BPlayerCardBaseInfo();
			b.initialize(c.GetCardID(), true);
			return GameRule.CalcStat(b.GetCommonSpeed(), c.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED));
		}
		TeamRate rate = new TeamRate();
		Utility.CalcMyTeamRate(1, rate);
		Assert.Equal(bat.Average(Speed), rate.m_Running, 3);
	}

	// A skill's trail or lead margin is the team's own, at home as away: with margin 2 a side trails
	// when the other leads by two or more, leads when it does, and a tie or a one-run game is neither.
	[Fact]
	public void ScoreMarginSkillReadsTheMarginFromEachSide()
	{
		Login(out _);
		AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
		sim.InitializeSimulation(E_GAME_MODE.Season, 2, 1, false, true, 0, 0);
		PlayerCardSkill s = new PlayerCardSkill();
		foreach ((int home, int away) in new[] { (0, 0), (1, 0), (0, 1), (2, 0), (0, 2), (3, 0), (0, 3) })
		{
			sim.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score = home;
			sim.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score = away;
			Assert.Equal(away - home >= 2, s.IsSkillCondition(E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_TRAIL_SCORE, 2, TEAM_TYPE.eTT_HOME));
			Assert.Equal(home - away >= 2, s.IsSkillCondition(E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_TRAIL_SCORE, 2, TEAM_TYPE.eTT_VISITOR));
			Assert.Equal(home - away >= 2, s.IsSkillCondition(E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_LEAD_SCORE, 2, TEAM_TYPE.eTT_HOME));
			Assert.Equal(away - home >= 2, s.IsSkillCondition(E_SKILL_SITUATION_DETAIL.eSSD_GAMESTATE_LEAD_SCORE, 2, TEAM_TYPE.eTT_VISITOR));
		}
	}
}
