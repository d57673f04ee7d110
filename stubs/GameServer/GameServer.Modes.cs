// Part of the game server stand-in: the answers for career (promotion), battle, challenge and home-run modes.
// It keeps the promotion characters the client created (by slot, with their season progress), the
// battle record and when its next free ticket is due, the challenge stars by level and stage, and the running home-run game.
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	partial class PromoChar	// its growth and league: GameServer.Growth.cs
	{
		public string Name;
		public byte Pos, Hand, Back, Shirt, Pants, Race, Season = 1, Level, Round;
		public int Body, Motion, Ex;
		public bool Fixed;
		public byte Condition = (byte)BPLAYER_CONDITION.eBPC_NORMAL;
		public int Balls = BallsFull;	// GameServer.Promotion.cs
		public System.DateTime BallTime;
		public List<object> Parts = new List<object>();	// count, then (index, UID) pairs
		public byte[] PosInfo = new byte[5], Pitch = new byte[3];	// the defence leanings and the pitch kinds MainMenuScene reads
		public SortedDictionary<byte, byte> AddStat = new SortedDictionary<byte, byte>(), PosValue = new SortedDictionary<byte, byte>(), PitchValue = new SortedDictionary<byte, byte>();	// index -> value
		public SortedDictionary<(byte, byte), int> Records = new SortedDictionary<(byte, byte), int>();	// (record mode, record index) -> value
		public List<int> Items = new List<int>();	// the items worn
		public List<int> Owned = new List<int>();	// the parts held, inventory UID = index + 1 (GameServer.Parts.cs)
	}

	static readonly SortedDictionary<byte, PromoChar> s_Promo = new SortedDictionary<byte, PromoChar>();
	static readonly SortedSet<byte> s_PromoOpen = new SortedSet<byte> { 1, 4 };	// batter slots 1-3, pitcher slots 4-6
	static byte s_PromoSlot;
	static PROTOCAL_TYPE s_Prev;
	static int s_BattleWin, s_BattleLose, s_BattleDraw, s_BattlePoint;
	static System.DateTime s_TicketRefill;	// when the next free battle ticket is due
	static byte s_TeamRate;	// the team's rate (its players' average), as the client notifies it (N_TEAMINFO_RATING)
	static readonly SortedDictionary<int, SortedDictionary<int, int>> s_Challenge = new SortedDictionary<int, SortedDictionary<int, int>>();	// level -> stage -> stars
	static int s_ChLevel, s_ChStage;
	static int s_HrChance, s_HrCombo, s_HrMaxCombo, s_HrScore, s_HrHomeruns, s_HrBest, s_HrBestCombo, s_HrBatter;

	static void ResetModes()
	{
		s_Promo.Clear(); s_PromoOpen.Clear(); s_PromoOpen.Add(1); s_PromoOpen.Add(4); s_PromoSlot = 0; s_Prev = 0;
		s_BattleWin = s_BattleLose = s_BattleDraw = s_BattlePoint = s_TeamRate = 0; s_TicketRefill = System.DateTime.MinValue; s_Challenge.Clear(); s_HrBest = s_HrBestCombo = s_HrBatter = 0;
	}

	static bool AnswerModes(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		// MainMenuScene sends N_GAME_SCENE right before its R_PROMOTION_SELECT; its handler reads another layout.
		bool fromMenu = s_Prev == PROTOCAL_TYPE.N_GAME_SCENE;
		if (type != PROTOCAL_TYPE.HEART_BEAT) s_Prev = type;
		PromoChar c = s_Promo.TryGetValue(s_PromoSlot, out c) ? c : new PromoChar();
		byte b;
		switch (type)
		{
		case PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE:	// a new account starts with no mode progress; GameServer.cs answers
			ResetModes();
			return false;

		// Promotion. MainMenuScene.ANS_PROMOTION_INFO (:1506): the current slot (0: none) and its progress.
		case PROTOCAL_TYPE.R_PROMOTION_INFO:
			Send(w, PROTOCAL_TYPE.A_PROMOTION_INFO, s_Promo.ContainsKey(s_PromoSlot) ? s_PromoSlot : (byte)0, c.Season, c.Level, c.Round, (byte)0, 0f, (short)0, (short)0);
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_SLOT_LIST:	// PromotionSelectCharacterScene.ANS_PROMOTION_SLOT_LIST (:325)
		{
			List<object> f = new List<object> { (byte)s_PromoOpen.Count };
			f.AddRange(s_PromoOpen.Select(s => (object)s));
			f.Add((byte)s_Promo.Count);
			foreach (KeyValuePair<byte, PromoChar> p in s_Promo)
				f.AddRange(new object[] { p.Key, 90000000 + p.Key, p.Value.Name, p.Value.Pos, (byte)(p.Value.Fixed ? 1 : 0), (byte)(p.Value.Fixed ? 1 : 0) });
			Send(w, PROTOCAL_TYPE.A_PROMOTION_SLOT_LIST, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_OPEN_SLOT:	// PromotionSelectCharacterScene.ANS_PROMOTION_OPEN_SLOT (:414): result, slot, cash
			s_PromoOpen.Add(b = r.ReadByte());
			Send(w, PROTOCAL_TYPE.A_PROMOTION_OPEN_SLOT, (byte)0, b, s_Cash);
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_NEW_CHARACTER:	// sent by PromotionCharacterData.Save (:204); PromotionCreateScene.ANS_PROMOTION_NEW_CHARACTER (:199)
		{
			b = r.ReadByte();
			r.ReadInt32();
			PromoChar n = new PromoChar { Name = r.ReadString(), Pos = r.ReadByte(), Hand = r.ReadByte(), Back = r.ReadByte(), Body = r.ReadInt32(), Shirt = r.ReadByte(), Pants = r.ReadByte() };
			byte count = r.ReadByte();
			n.Parts.Add(count);
			for (int i = 0; i < count; i++) { n.Parts.Add(r.ReadByte()); n.Parts.Add(r.ReadInt32()); }
			n.Race = r.ReadByte(); n.Motion = r.ReadInt32(); n.Ex = r.ReadInt32();
			OpenMainPosition(n, b);
			CreateParts(n, b);
			s_Promo[b] = n;
			s_PromoOpen.Add(s_PromoSlot = b);
			Send(w, PROTOCAL_TYPE.A_PROMOTION_NEW_CHARACTER, (byte)0, b);
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_SELECT:
		{
			// Identity, look and training, then the parts: read by both MainMenuScene.ANS_PROMOTION_SELECT (:1556)
			// and PromotionSelectCharacterScene.ANS_PROMOTION_SELECT (:112); after that each reads its own layout.
			c = s_Promo.TryGetValue(b = r.ReadByte(), out c) ? c : new PromoChar { Name = "" };
			s_PromoSlot = b;
			List<object> f = new List<object> { b, (byte)(c.Fixed ? 1 : 0), 90000000 + b, c.Name, c.Pos, c.Hand, c.Back, c.Body, c.Shirt, c.Pants, c.Race, c.Motion, c.Ex, c.Points, c.Train, c.TrainLevel, TrainingLeft(c) };
			f.AddRange(c.Parts.Count > 0 ? c.Parts : new List<object> { (byte)0 });
			f.AddRange(Pairs(c.AddStat));
			if (fromMenu)	// 5 position and 3 pitch bytes, records, season as ints, slot 1
			{
				f.AddRange(new object[] { c.PosInfo, c.Pitch });
				f.AddRange(PromoRecords(c));
				f.AddRange(new object[] { (int)c.Season, (int)c.Level, (int)c.Round, (int)c.Series, (int)c.Rank, c.Slot, c.Check, c.Condition });
			}
			else	// season as bytes, slot 1, the condition, records
			{
				f.AddRange(new object[] { c.Season, c.Level, c.Round, c.Series, c.Rank, c.Slot, c.Check, c.Condition });
				f.AddRange(PromoRecords(c));
			}
			f.AddRange(PromoRanking(c, fromMenu));
			f.AddRange(PromoValues(c));
			Send(w, PROTOCAL_TYPE.A_PROMOTION_SELECT, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_DELETE_CHARACTER:	// PromotionSelectCharacterScene.ANS_PROMOTION_DELETE_CHARACTER (:443)
		{
			b = r.ReadByte();
			bool built = s_Promo.TryGetValue(b, out c) && c.Fixed;
			s_Promo.Remove(b);
			// a fixed card leaves the inventory (card type + 1 = inventory batter 3 / pitcher 4); otherwise none
			Send(w, PROTOCAL_TYPE.A_PROMOTION_DELETE_CHARACTER, (byte)0, b, (byte)(built ? (b <= 3 ? 2 : 3) : 0), built ? 90000000 + b : 0);
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_BUILD_CARD:
		{
			// PromotionSelectCharacterScene.ANS_PROMOTION_BUILD_CARD (:495) makes the inventory card (card type, unique ID,
			// card ID 90000000 + slot), then EVENT_PROMOTION_BUILD_CARDINFO (:540) fills it from the character.
			if (!s_Promo.TryGetValue(b = r.ReadByte(), out c)) { Send(w, PROTOCAL_TYPE.A_PROMOTION_BUILD_CARD, (byte)2); return true; }
			c.Fixed = true;
			Send(w, PROTOCAL_TYPE.A_PROMOTION_BUILD_CARD, (byte)0, b, (byte)(b <= 3 ? 2 : 3), 90000000 + b, 90000000 + b, (byte)0, (byte)0, (byte)0);
			List<object> f = new List<object> { b, c.Name, c.Pos, c.Hand, c.Back, c.Body, c.Shirt, c.Pants, c.Race, c.Motion, c.Ex };
			f.AddRange(c.Parts);
			f.AddRange(Pairs(c.AddStat));
			f.AddRange(PromoValues(c));
			Send(w, PROTOCAL_TYPE.E_PROMOTION_BUILD_CARDINFO, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_DETAIL_INFO:	// PromotionDetailRecord._ANS_PROMOTION_DETAIL_INFO: result, the slot's season records
		{
			List<object> f = new List<object> { (byte)0 };
			f.AddRange(PromoRecords(s_Promo.TryGetValue(r.ReadByte(), out c) ? c : new PromoChar()));
			Send(w, PROTOCAL_TYPE.A_PROMOTION_DETAIL_INFO, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_BALL_STATUS:	// PromotionMainSceneManager (:3490), PromotionMatchInfoScene (:297): balls, refill seconds run
		{
			short balls = Balls(c, out int elapsed);
			Send(w, PROTOCAL_TYPE.A_PROMOTION_BALL_STATUS, balls, elapsed);
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_BALL_PURCHASE:	// PromotionMainSceneManager (:4697), PromotionMatchInfoScene (:323): result, stars, balls
			b = BuyBalls(c, r.ReadInt32());
			Send(w, PROTOCAL_TYPE.A_PROMOTION_BALL_PURCHASE, b, s_Cash, Balls(c, out _));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_CONDITION_UPDATE:
		{
			// PromotionMatchInfoScene.ANS_PROMOTION_CONDITION_UPDATE (:358): result, item, condition. A condition item
			// (E_CONDITION_UP) raises it by its effect value up to the best, and one is taken.
			int inven = r.ReadInt32();
			string[] it = InvenItem(inven);
			bool ok = TblCol(it, 5) == (int)ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP && c.Condition < (byte)BPLAYER_CONDITION.eBPC_BEST && TakeItem(inven, 1);
			if (ok) c.Condition = (byte)System.Math.Min((int)BPLAYER_CONDITION.eBPC_BEST, c.Condition + TblCol(it, 6));
			Send(w, PROTOCAL_TYPE.A_PROMOTION_CONDITION_UPDATE, (byte)(ok ? 0 : 1), inven, c.Condition);
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_START_GAME:
		{
			// PromotionMainSceneManager (:3581), PromotionMatchInfoScene (:200): result, season, level, round, series,
			// coach and fan buff, then the point boost item taken (the client spends it) and its percent. The match
			// takes a ball (none left: refused) and the boost chosen (a point boost item held, or none).
			r.ReadInt32();	// the teams and game numbers
			int inven = r.ReadInt32();
			string[] it = InvenItem(inven);
			bool ok = (inven == 0 || TblCol(it, 5) == (int)ItemInfo.E_EFFECT_CATEGORY.E_PROMOTION_POINTBOOSTE) && TakeBall(c);
			if (ok && inven != 0) TakeItem(inven, 1);
			c.Boost = ok ? TblCol(it, 6) : 0;
			Send(w, PROTOCAL_TYPE.A_PROMOTION_START_GAME, (byte)(ok ? 0 : 1), c.Season, c.Level, c.Round, c.Series, (byte)1, 1f, inven, TblCol(it, 6));
			return true;
		}
		case PROTOCAL_TYPE.R_PROMOTION_PLAY_END:	// HDLSceneManager.ANS_PROMOTION_PLAY_END (HDLSceneManager.ModeMessages.cs:717): fan buff back to 1
			Send(w, PROTOCAL_TYPE.A_PROMOTION_PLAY_END, 1f);
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_END_GAME:	// PromotionResultSceneManager.ANS_PROMOTION_END_GAME (:1188): the pay and the next round
			Send(w, PROTOCAL_TYPE.A_PROMOTION_END_GAME, EndGame(c, s_PromoSlot, r));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_CHECK_POINT:
			// PromotionResultSceneManager (:1463): result, check point, level, slot, decision (coach byte), coach bonus;
			// PromotionMainSceneManager (:3431) reads the same bytes as result, play, level, turn, slot
			Send(w, PROTOCAL_TYPE.A_PROMOTION_CHECK_POINT, CheckPoint(c));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_END_SEASON:	// PromotionResultSceneManager (:1514), PromotionMainSceneManager (:4435): result, season
			Send(w, PROTOCAL_TYPE.A_PROMOTION_END_SEASON, EndSeason(c));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_ADD_STAT:	// PromotionMainSceneManager.ANS_PROMOTION_ADD_STAT (:3946): result, training points, the stats given
			Send(w, PROTOCAL_TYPE.A_PROMOTION_ADD_STAT, AddStats(c, r));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_UPDATE_POSITION_STAT:	// PromotionMainSceneManager (:4481): result, position, level, points
			Send(w, PROTOCAL_TYPE.A_PROMOTION_UPDATE_POSITION_STAT, RaiseGrade(c, c.PosValue, r.ReadByte(), 1));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_UPDATE_PITCH_STAT:	// PromotionMainSceneManager (:4572): result, pitch, level, points
			Send(w, PROTOCAL_TYPE.A_PROMOTION_UPDATE_PITCH_STAT, RaiseGrade(c, c.PitchValue, r.ReadByte(), 2));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_TRAININGLIST:	// PromotionMainSceneManager (:3655): the levels trained
			Send(w, PROTOCAL_TYPE.A_PROMOTION_TRAININGLIST, TrainingList(c).ToArray());
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_TRAINING_UPDATE:	// PromotionMainSceneManager (:3743): result, type, level, seconds, gold
			Send(w, PROTOCAL_TYPE.A_PROMOTION_TRAINING_UPDATE, StartTraining(c, s_PromoSlot, r));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_TRAINING_COMPLETE:	// PromotionMainSceneManager (:3806): result, stat raised (the type), cash, the motion handed (GameServer.Parts.cs)
			b = CompleteTraining(c, s_PromoSlot, r, out byte stat);
			Send(w, PROTOCAL_TYPE.A_PROMOTION_TRAINING_COMPLETE, b, stat, s_Cash, b == 0 ? TrainingMotion(c, stat) : 0);
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_TRAINING_DECREASE:	// PromotionMainSceneManager (:4759): result, the item used, time left
			Send(w, PROTOCAL_TYPE.A_PROMOTION_TRAINING_DECREASE, CutTraining(c, r));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_TRAINING_CANCEL:	// PromotionMainSceneManager (:4659): result
			Send(w, PROTOCAL_TYPE.A_PROMOTION_TRAINING_CANCEL, CancelTraining(c));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_ITEM_LIST:	// PromotionInventoryScene.ANS_PROMOTION_ITEM_LIST (:154): the character's parts (GameServer.Parts.cs)
			Send(w, PROTOCAL_TYPE.A_PROMOTION_ITEM_LIST, PartsList(c));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_ITEM_EQUIP:	// PromotionInventoryScene.ANS_PROMOTION_ITEM_EQUIP (:101): the part sent goes on, the one of its category comes off
			Send(w, PROTOCAL_TYPE.A_PROMOTION_ITEM_EQUIP, Equip(c, r.ReadInt32(), r.ReadInt32()));
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_POSTSEASON_INFO:	// PromotionMainSceneManager.ANS_PROMOTION_POSTSEASON_INFO (:4017): the clubs by rank (the standings' clubs, the season's team group IDs), the games kept
			Send(w, PROTOCAL_TYPE.A_PROMOTION_POSTSEASON_INFO, PostInfo(c.PostClubs, c.PostGames).ToArray());
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_POSTSEASON_MAKE_DATA:	// PromotionMainSceneManager.REQ_POSTSEASON_MAKE_DATA (:4165): the series before the club's, as the client played them
			KeepPostGames(c.PostGames, r);
			Send(w, PROTOCAL_TYPE.A_PROMOTION_POSTSEASON_MAKE_DATA);
			return true;
		case PROTOCAL_TYPE.R_PROMOTION_POSTSEASON_END_GAME:	// PromotionResultSceneManager.ANS_PROMOTION_POSTSEASON_END_GAME (:1403): the series moved on, the pay
			Send(w, PROTOCAL_TYPE.A_PROMOTION_POSTSEASON_END_GAME, PostEndGame(c, s_PromoSlot, r));
			return true;

		// Battle. MainMenuScene.ANS_BATTLE_INFO (:1461): rank, points, grade (1; grade 0, not yet graded, opens the scene too)
		case PROTOCAL_TYPE.R_BATTLE_INFO:
			Send(w, PROTOCAL_TYPE.A_BATTLE_INFO, (short)1, s_BattlePoint, (byte)1);
			return true;
		case PROTOCAL_TYPE.R_BATTLE_PLAYINFO:	// BattleModeMainSceneManager.ANS_BATTLE_PLAYINFO (:753)
			Send(w, PROTOCAL_TYPE.A_BATTLE_PLAYINFO, (ushort)1, (byte)1, (ushort)s_BattleWin, (ushort)s_BattleLose, (ushort)s_BattleDraw, (ushort)0, s_BattlePoint, (ushort)1);
			return true;
		case PROTOCAL_TYPE.N_TEAMINFO_RATING:	// MainMenuScene (:667): rate grade, rate
			r.ReadByte();
			s_TeamRate = (byte)r.ReadInt16();
			return true;
		case PROTOCAL_TYPE.R_BATTLE_RANKINGLIST:
			// BattleModeMainSceneManager.ANS_BATTLE_RANKINGLIST (:857): the page's rows of the accounts by points, ten a page; the
			// stand-in holds one, the user's once made: team rate, club, grade, rank, points, name
			if (r.ReadUInt16() == 1 && s_bAccount) Send(w, PROTOCAL_TYPE.A_BATTLE_RANKINGLIST, (byte)1, s_TeamRate, s_Team, (byte)1, 1, s_BattlePoint, s_TeamName);
			else Send(w, PROTOCAL_TYPE.A_BATTLE_RANKINGLIST, (byte)0);
			return true;
		case PROTOCAL_TYPE.R_BATTLE_START:	// BattleModeMainSceneManager.ANS_BATTLE_START (:917): a hidden team from BTeamTBL as opponent, the next club (row = club + 1)
		{
			int ticket = r.ReadInt32();	// the inventory UID of a battle ticket held: one is taken, else result 1 (no ticket, 220862)
			if (TblCol(InvenItem(ticket), 5) != (int)ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET || !TakeItem(ticket, 1))
				Send(w, PROTOCAL_TYPE.A_BATTLE_START, (byte)1);
			else
				Send(w, PROTOCAL_TYPE.A_BATTLE_START, (byte)0, "", (byte)0, (byte)0, 0, (s_Team + 1) % 10 + 1, (byte)1);
			return true;
		}
		case PROTOCAL_TYPE.R_BATTLE_ENTER_GAME:	// HDLSceneManager.ChangesBuffsAndMessages.cs:1022: result, gold, next entry cost
			Send(w, PROTOCAL_TYPE.A_BATTLE_ENTER_GAME, (byte)0, s_Gold, 0);
			return true;
		case PROTOCAL_TYPE.R_BATTLE_END:
		{
			// BattleModeResultScene.ANS_BATTLE_END (:702): result, no rewards, grade, win/loss points (+1/-1), streak
			int d = System.Math.Sign(r.ReadUInt16() - r.ReadUInt16());
			if (d > 0) s_BattleWin++; else if (d < 0) s_BattleLose++; else s_BattleDraw++;
			s_BattlePoint = System.Math.Max(0, s_BattlePoint + d);
			Send(w, PROTOCAL_TYPE.A_BATTLE_END, (byte)0, 0, 0, (byte)1, d, 0, (byte)1, (ushort)0);
			return true;
		}

		// Challenge. MainMenuScene.ANS_CHALLENGE_INFO (:1332): stars, reward stars, then the levels open
		// (level 1 always) with their cleared stage and stars.
		case PROTOCAL_TYPE.R_CHALLENGE_INFO:
		{
			Level(1);
			List<object> f = new List<object> { s_Challenge.Values.Sum(l => l.Values.Sum()), 0, (byte)s_Challenge.Count };
			foreach (KeyValuePair<int, SortedDictionary<int, int>> l in s_Challenge)
				f.AddRange(new object[] { (byte)l.Key, (byte)l.Value.Where(s => s.Value > 0).Select(s => s.Key).DefaultIfEmpty(0).Max(), (byte)l.Value.Values.Sum() });
			Send(w, PROTOCAL_TYPE.A_CHALLENGE_INFO, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_CHALLENGE_STAGE:
		{
			// ChallengeModeScene.ANS_CHALLENGE_STAGE (:170): level, the stages played with their stars
			int level = r.ReadInt32();
			List<object> f = new List<object> { (byte)level, (byte)Level(level).Count };
			foreach (KeyValuePair<int, int> s in Level(level)) f.AddRange(new object[] { (byte)s.Key, (byte)s.Value });
			Send(w, PROTOCAL_TYPE.A_CHALLENGE_STAGE, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_CHALLENGE_GAME_START:	// ChallengeModeScene.ANS_CHALLENGE_GAME_START (:245): result, level, stage
			s_ChLevel = r.ReadByte(); s_ChStage = r.ReadByte();
			Send(w, PROTOCAL_TYPE.A_CHALLENGE_GAME_START, (byte)0, (byte)s_ChLevel, (byte)s_ChStage);
			return true;
		case PROTOCAL_TYPE.R_CHALLENGE_GAME_END:
		{
			// ChallengeModeResultScene.ANS_CHALLENGE_GAME_END (:244): result, gold, cash (totals), stars, cleared,
			// no rewards. A won game clears the stage with one star.
			int star = r.ReadByte() > r.ReadByte() ? 1 : 0;
			SortedDictionary<int, int> l = Level(s_ChLevel);
			int old;
			l[s_ChStage] = System.Math.Max(star, l.TryGetValue(s_ChStage, out old) ? old : 0);
			Send(w, PROTOCAL_TYPE.A_CHALLENGE_GAME_END, (byte)0, s_Gold, s_Cash, star, star, 0, 0, 0, 0, 0, (byte)0);
			return true;
		}

		// Home run. MainMenuScene.ANS_HITMODE_INFO (:1409): pitcher, best score, best combo, rank, batter
		case PROTOCAL_TYPE.R_HOMERUN_INFO:
			Send(w, PROTOCAL_TYPE.A_HOMERUN_INFO, (ushort)0, s_HrBest, s_HrBestCombo, 1, s_HrBatter);
			return true;
		case PROTOCAL_TYPE.R_HOMERUN_RANKING:
		{
			// HitModeMainScene.ANS_HITMODE_RANK (:94): page, my rank, batter, name, best score, then the page's rows of the
			// accounts by best score, ten a page; the stand-in holds one, the user's once made: rank, batter, name, score
			ushort page = r.ReadUInt16();
			if (page == 1 && s_bAccount) Send(w, PROTOCAL_TYPE.A_HOMERUN_RANKING, page, 1, s_HrBatter, s_TeamName, s_HrBest, (byte)1, 1, s_HrBatter, s_TeamName, s_HrBest);
			else Send(w, PROTOCAL_TYPE.A_HOMERUN_RANKING, page, 1, s_HrBatter, s_TeamName, s_HrBest, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_HOMERUN_GAME_START:	// HLSceneManager.ANS_HITMODE_START (:1582): result, 4 seats; 5 chances (HLSceneUI sends it with no body)
			s_HrChance = 5; s_HrCombo = s_HrMaxCombo = s_HrScore = s_HrHomeruns = 0;
			Send(w, PROTOCAL_TYPE.A_HOMERUN_GAME_START, (byte)0, 0, 0, 0, 0);
			return true;
		case PROTOCAL_TYPE.R_HOMERUN_SCORE:
		{
			// HLSceneManager.ANS_HITMODE_SCORE (:1620): a home run scores its distance and keeps the chance and the
			// combo going; anything else costs a chance. No missions, no gold.
			byte hit = r.ReadByte(), score = r.ReadByte();
			bool hr = hit == (byte)E_HOMERUN_HIT_RESULT.eHHR_HOMERUN;
			if (hr) { s_HrHomeruns++; s_HrMaxCombo = System.Math.Max(s_HrMaxCombo, ++s_HrCombo); s_HrScore += score; }
			else { s_HrCombo = 0; s_HrChance--; }
			Send(w, PROTOCAL_TYPE.A_HOMERUN_SCORE, hit, score, 0, (byte)0, s_HrMaxCombo, s_HrScore, 0, (ushort)s_HrCombo, (ushort)s_HrHomeruns,
				(byte)System.Math.Max(0, s_HrChance), 0, hr ? (int)score : 0, 0, 0);
			return true;
		}
		case PROTOCAL_TYPE.R_HOMERUN_GAME_END:	// HLSceneManager.ANS_HITMODE_GAME_END (:1754): result, combo, score, gold, no item used
			if (s_HrScore > s_HrBest) { s_HrBest = s_HrScore; s_HrBestCombo = s_HrMaxCombo; s_HrBatter = r.ReadInt32(); }
			Send(w, PROTOCAL_TYPE.A_HOMERUN_GAME_END, (byte)0, s_HrMaxCombo, s_HrScore, 0, 0);
			return true;
		}
		return false;
	}

	// A count, then (index, value) pairs.
	static List<object> Pairs(SortedDictionary<byte, byte> d)
	{
		List<object> f = new List<object> { (byte)d.Count };
		foreach (KeyValuePair<byte, byte> p in d) f.AddRange(new object[] { p.Key, p.Value });
		return f;
	}

	// The character's season records: a count, then (mode, index, value).
	static List<object> PromoRecords(PromoChar c)
	{
		List<object> f = new List<object> { (byte)c.Records.Count };
		foreach (KeyValuePair<(byte, byte), int> p in c.Records) f.AddRange(new object[] { p.Key.Item1, p.Key.Item2, p.Value });
		return f;
	}

	// The position values, the pitch values and the items worn, as the select and build answers end.
	static List<object> PromoValues(PromoChar c)
	{
		List<object> f = Pairs(c.PosValue);
		f.AddRange(Pairs(c.PitchValue));
		f.Add((byte)c.Items.Count);
		f.AddRange(c.Items.Select(i => (object)i));
		return f;
	}

	// The stages played in a challenge level; asking for a level opens it.
	static SortedDictionary<int, int> Level(int level)
	{
		SortedDictionary<int, int> l;
		if (!s_Challenge.TryGetValue(level, out l)) s_Challenge[level] = l = new SortedDictionary<int, int>();
		return l;
	}
}
