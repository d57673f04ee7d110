// Part of the game server stand-in: a career (promotion) character's growth and its league, kept as the character's
// records and worked out from the shipped tables.
// - A match (R_PROMOTION_END_GAME) adds the day's records (PLAYERCARD_RECORD, by league level) and pays the season's
//   BPromotionMatchresultTBL gold and base points, plus BPromotionReceivePointTBL's points for each record (by role
//   and level) and the point boost chosen at its start as a percent of those; a pitcher out of his rotation turn (his
//   slot, round % 5 + 1) earns neither. The league results the client sends make each level's standing.
// - Points buy stats at BPromotionAddStatsTBL's cost of each point added (keyed by the stat's total added), and a
//   position's or a pitch's grade at BPromotionAddGradeTBL's cost of the row for the role and the grade held ("0" for one
//   not held: a new sub-position or pitch); the value becomes the top of the next grade's band
//   (Utility.GetStatusAlphabetGrade), kept one lower as the client reads it. A batter's main position opens at creation
//   as the "0" row gives it.
// - A training (BPromotionTrainingTBL by role, stat and level) takes its band's gold and minutes, ends when its time is
//   up or at once for its band's stars, raises its stat by one and moves the stat's list entry to the next level; a
//   training item (E_PROMOTION_TRAINING) cuts the time left by its effect value in minutes and is taken.
// - The check point: after the rounds a BPromotionDecisionTBL row names (level, match count, role), the first of those
//   rows whose least points a match the character's records at that level reach decides the level he goes to, and its
//   comment is the manager's (the row's UID). After the league's 144 rounds the level's standings rank the clubs as the
//   season mode's do: a club in the first five enters the postseason at its place's series, by the season mode's rules
//   (GameServer.Postseason.cs), with the five clubs and the games the client sends kept; each of its postseason matches
//   is paid as a league match and moves its series on until it is knocked out or champion. Then, as for a club outside
//   the five, the season is over (series 5; the postseason rank for the final popup); the next season starts at spring
//   camp where BPromotionMatchresultTBL has it, else the career is over (series 100).
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	partial class PromoChar
	{
		public int Points, Boost, Decision;	// training points held; the boost percent of the match started; the check point's decision (BPromotionDecisionTBL UID)
		public byte Check, Series, Rank, Slot = 1;	// check point due, series type, final pennant rank, batting order or rotation slot
		public byte Train, TrainLevel;	// the running training's stat and level (0: none)
		public DateTime TrainEnd;
		public SortedDictionary<byte, byte> Trained = new SortedDictionary<byte, byte>();	// stat -> the level trained to
		public int[,,] Standing = new int[3, 10, 4];	// league level, club -> wins, draws, losses, streak
		public List<byte> PostClubs = new List<byte>();	// the postseason's clubs by pennant race rank
		public List<object[]> PostGames = new List<object[]>();	// its games kept, as GameServer.Postseason.cs keeps the league's
	}

	static int Role(byte slot) { return slot <= 3 ? 1 : 2; }	// the client's rule: slots 1-3 batters (1), 4-6 pitchers (2)
	static bool Plays(PromoChar c, byte slot) { return Role(slot) == 1 || c.Slot == c.Round % 5 + 1; }

	// A new batter's main position opens as the "0" row of BPromotionAddGradeTBL gives a new one.
	static void OpenMainPosition(PromoChar c, byte slot)
	{
		BPLAYER_POSITION pos = Utility.ConvertAIPlayerPosition((BPLAYER_DEF_POSITION)c.Pos);
		string[] row = GradeRow(1, "0");
		if (Role(slot) == 1 && pos != BPLAYER_POSITION.eBPP_MAX && row != null) c.PosValue[(byte)pos] = GradeValue(row[4]);
	}

	static string[] GradeRow(int role, string grade) { return TblRows("BPromotionAddGradeTBL").FirstOrDefault(t => TblCol(t, 1) == role && t[3] == grade); }

	// The top of a grade's band, kept one lower (the client adds one to each value it reads).
	static byte GradeValue(string grade)
	{
		int v = 100;
		while (v > 1 && Utility.GetStatusAlphabetGrade(v) != grade) v--;
		return (byte)(v - 1);
	}

	// A position's or pitch's grade raised: result (0 ok, 1 no row, 2 points short), the index, the value kept, points left.
	static object[] RaiseGrade(PromoChar c, SortedDictionary<byte, byte> values, byte index, int role)
	{
		string[] row = GradeRow(role, values.TryGetValue(index, out byte v) ? Utility.GetStatusAlphabetGrade(v + 1) : "0");
		byte result = (byte)(row == null ? 1 : c.Points < TblCol(row, 5) ? 2 : 0);
		if (result == 0)
		{
			c.Points -= TblCol(row, 5);
			values[index] = GradeValue(row[4]);
		}
		return new object[] { result, index, values.TryGetValue(index, out v) ? v : (byte)0, c.Points };
	}

	// Stats bought with points: (stat, points) pairs, each point costing BPromotionAddStatsTBL's row of the stat's new total.
	static object[] AddStats(PromoChar c, PacketReader r)
	{
		byte n = r.ReadByte();
		List<object> f = new List<object> { n };
		long cost = 0;
		for (int i = 0; i < n; i++)
		{
			byte stat = r.ReadByte(), add = r.ReadByte();
			c.AddStat.TryGetValue(stat, out byte had);
			for (int k = had + 1; k <= had + add; k++)
			{
				string[] row = TblRow("BPromotionAddStatsTBL", k);
				cost += row == null ? int.MaxValue : TblCol(row, 1);
			}
			f.Add(stat); f.Add(add);
		}
		if (cost > c.Points) return new object[] { (byte)1 };
		c.Points -= (int)cost;
		for (int i = 1; i < f.Count; i += 2) c.AddStat[(byte)f[i]] = (byte)((c.AddStat.TryGetValue((byte)f[i], out byte had) ? had : 0) + (byte)f[i + 1]);
		f.InsertRange(0, new object[] { (byte)0, c.Points });
		return f.ToArray();
	}

	// The points a record of a type earns the role at a level (0: no row).
	static int RecordPoint(int role, int level, int type)
	{
		string[] row = TblRows("BPromotionReceivePointTBL").FirstOrDefault(t => TblCol(t, 0) == role && TblCol(t, 1) == level && TblCol(t, 2) == type);
		return TblCol(row, 3);
	}

	// A match's records kept and its pay: the points earned and the gold.
	static int Pay(PromoChar c, byte slot, PacketReader r, out int gold)
	{
		int role = Role(slot), earned = 0, bonus = 0;
		byte records = r.ReadByte();
		for (int i = 0; i < records; i++)
		{
			byte type = r.ReadByte();
			int value = r.ReadInt32(), point = value * RecordPoint(role, c.Level, type);
			c.Records[(c.Level, type)] = (c.Records.TryGetValue((c.Level, type), out int had) ? had : 0) + value;
			earned += point;
			if (point > 0) bonus += point;
		}
		string[] pay = TblRow("BPromotionMatchresultTBL", (int)c.Season);
		gold = 0;
		if (Plays(c, slot))
		{
			earned += TblCol(pay, 2) + bonus * c.Boost / 100;
			gold = TblCol(pay, 1);
		}
		else earned = 0;
		c.Points = Math.Max(0, c.Points + earned);
		s_Gold += gold;
		c.Boost = 0;
		return earned;
	}

	// A match's end: the league results, the records, the pay and the next round, as A_PROMOTION_END_GAME carries them:
	// result, unused, series, pennant rank, round, check point, points earned, slot, condition, coach bonus, gold earned.
	static object[] EndGame(PromoChar c, byte slot, PacketReader r)
	{
		for (int level = 1; level <= 2; level++)
		{
			byte n = r.ReadByte();
			for (int i = 0; i < n; i++) Standing(c, level, r.ReadByte(), r.ReadByte(), r.ReadInt16(), r.ReadInt16());
		}
		int role = Role(slot), earned = Pay(c, slot, r, out int gold), played = ++c.Round;
		string[] decision = TblRows("BPromotionDecisionTBL").Where(t => TblCol(t, 1) == c.Level && TblCol(t, 2) == played && TblCol(t, 3) == role)
			.FirstOrDefault(t => float.Parse(t[5], System.Globalization.CultureInfo.InvariantCulture) * Math.Max(1, LevelRecord(c, c.Level, (int)PLAYERCARD_RECORD.GAMES)) <= LevelPoints(c, role, c.Level));
		if (decision != null) { c.Check = 1; c.Decision = TblCol(decision, 0); }
		if (c.Level == 0 && c.Round >= 36) c.Round = 0;	// the camp's last round: the league starts at its first
		else if (c.Level > 0 && c.Round >= 144)	// the league's end: the postseason's stage, or the season over (5)
		{
			List<int> order = Standings(t => c.Standing[c.Level, t, 0], t => c.Standing[c.Level, t, 2]);
			c.Rank = (byte)(order.IndexOf(s_Team) + 1);
			c.Series = PostStage(c.Rank);
			c.Round = c.Series == 5 ? (byte)143 : FirstRound(c.Series);
			c.PostClubs = order.Take(5).Select(t => (byte)t).ToList();
			c.PostGames = new List<object[]>();
		}
		return new object[] { (byte)0, (byte)0, c.Series, c.Rank, c.Round, c.Check, (short)earned, c.Slot, c.Condition, 0, gold };
	}

	// A postseason match's end: the clubs, the score and the rotations, then the records as a league match's. The game is kept
	// and moves the series on (GameServer.Postseason.cs), paid as a league match; A_PROMOTION_POSTSEASON_END_GAME: result, series
	// (5 once the postseason is over for the club), its postseason rank then, round, condition, gold earned, points earned.
	static object[] PostEndGame(PromoChar c, byte slot, PacketReader r)
	{
		byte home = r.ReadByte(), away = r.ReadByte();
		ushort homeScore = r.ReadUInt16(), awayScore = r.ReadUInt16();
		r.ReadInt32(); r.ReadInt32();
		int earned = Pay(c, slot, r, out int gold), next;
		KeepPostGame(c.PostGames, new object[] { c.Series, (byte)(c.Round + 1), home, away, homeScore, awayScore, 0u, 0u });
		if ((next = SeriesEnd(c.PostClubs, c.PostGames, c.Series)) < 0) c.Round++;
		else if (next == 0) { c.Series++; c.Round = 0; }
		else c.Series = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_RESULT;
		return new object[] { (byte)0, c.Series, (byte)Math.Max(next, 0), c.Round, c.Condition, gold, (short)earned };
	}

	static int LevelRecord(PromoChar c, int level, int type) { return c.Records.TryGetValue(((byte)level, (byte)type), out int v) ? v : 0; }
	static int LevelPoints(PromoChar c, int role, int level) { return c.Records.Where(p => p.Key.Item1 == level).Sum(p => p.Value * RecordPoint(role, level, p.Key.Item2)); }

	// A league fixture's result (0-based clubs) in the level's standing.
	static void Standing(PromoChar c, int level, byte home, byte away, short homeScore, short awayScore)
	{
		if (home >= 10 || away >= 10) return;
		int d = Math.Sign(homeScore - awayScore);
		foreach ((byte team, int sign) in new[] { (home, d), (away, -d) })
		{
			c.Standing[level, team, sign > 0 ? 0 : sign == 0 ? 1 : 2]++;
			int streak = c.Standing[level, team, 3];
			if (sign != 0) c.Standing[level, team, 3] = sign > 0 ? Math.Max(streak, 0) + 1 : Math.Min(streak, 0) - 1;
		}
	}

	// The standings of both league levels as A_PROMOTION_SELECT ends them: a count, then level, club, wins, draws and losses
	// (wins, losses and draws for the slot list's answer), streak.
	static List<object> PromoRanking(PromoChar c, bool fromMenu)
	{
		List<object> f = new List<object> { (byte)20 };
		for (int level = 1; level <= 2; level++)
			for (int t = 0; t < 10; t++)
			{
				byte w = (byte)c.Standing[level, t, 0], d = (byte)c.Standing[level, t, 1], l = (byte)c.Standing[level, t, 2];
				f.AddRange(new object[] { (byte)level, (byte)t, w, fromMenu ? d : l, fromMenu ? l : d, (short)c.Standing[level, t, 3] });
			}
		return f;
	}

	// The check point due: result, unused, the level decided, slot, the decision's UID (the manager's comment), no coach bonus.
	static object[] CheckPoint(PromoChar c)
	{
		string[] row = TblRow("BPromotionDecisionTBL", c.Decision);
		if (c.Check == 0 || row == null) return new object[] { (byte)1, (byte)0, c.Level, c.Slot, (byte)0, 0 };
		c.Level = (byte)TblCol(row, 4);
		c.Check = 0;
		return new object[] { (byte)0, (byte)0, c.Level, c.Slot, (byte)c.Decision, 0 };
	}

	// A season over (series 5): the next one starts at spring camp where the tables have it (result 0, the season), else the
	// career is over (1); a season not over is refused (2).
	static object[] EndSeason(PromoChar c)
	{
		if (c.Series != 5) return new object[] { (byte)2, c.Season };
		if (TblRow("BPromotionMatchresultTBL", c.Season + 1) == null)
		{
			c.Series = 100;
			return new object[] { (byte)1, c.Season };
		}
		c.Season++; c.Level = 0; c.Round = 0; c.Series = 0; c.Rank = 0;
		c.Records.Clear();
		c.Standing = new int[3, 10, 4];
		return new object[] { (byte)0, c.Season };
	}

	// BPromotionTrainingTBL's row of a role and stat.
	static string[] TrainingRow(int role, int stat) { return TblRows("BPromotionTrainingTBL").FirstOrDefault(t => TblCol(t, 0) == role && TblCol(t, 1) == stat); }

	// The band of the training row (role, stat) that holds the level: minutes, gold, stars; null for none.
	static int[] TrainingBand(int role, int stat, int level)
	{
		string[] row = TrainingRow(role, stat);
		for (int i = 3; row != null && i + 4 < row.Length; i += 5)
			if (level >= TblCol(row, i) && level <= TblCol(row, i + 1)) return new[] { TblCol(row, i + 2), TblCol(row, i + 3), TblCol(row, i + 4) };
		return null;
	}

	static int TrainingLeft(PromoChar c) { return c.TrainLevel == 0 ? 0 : Math.Max(0, (int)Math.Ceiling((c.TrainEnd - DateTime.Now).TotalSeconds)); }

	// The levels trained: a count, then (stat, level).
	static List<object> TrainingList(PromoChar c) { return Pairs(c.Trained); }

	// A training started: result (0 ok, 1 one running or gold short, 2 no such level), stat, level, seconds, gold.
	static object[] StartTraining(PromoChar c, byte slot, PacketReader r)
	{
		byte stat = r.ReadByte(), level = (byte)r.ReadInt32();
		int[] band = TrainingBand(Role(slot), stat, level);
		byte result = (byte)(band == null || level != (c.Trained.TryGetValue(stat, out byte done) ? done : 0) + 1 ? 2 : c.TrainLevel != 0 || s_Gold < band[1] ? 1 : 0);
		if (result == 0)
		{
			s_Gold -= band[1];
			c.Train = stat; c.TrainLevel = level;
			c.TrainEnd = DateTime.Now.AddMinutes(band[0]);
		}
		return new object[] { result, stat, level, result == 0 ? band[0] * 60 : 0, s_Gold };
	}

	// A training's end: at once for its stars, else when its time is up (result 2 before). Its stat rises by one and the
	// level is the stat's. Result 1: none running, or stars short.
	static byte CompleteTraining(PromoChar c, byte slot, PacketReader r, out byte stat)
	{
		stat = r.ReadByte();
		r.ReadByte();
		bool star = r.ReadByte() == 1;
		int[] band = TrainingBand(Role(slot), c.Train, c.TrainLevel);
		if (c.TrainLevel == 0 || stat != c.Train || band == null || star && s_Cash < band[2]) return 1;
		if (!star && DateTime.Now < c.TrainEnd) return 2;
		if (star) s_Cash -= band[2];
		c.AddStat[stat] = (byte)((c.AddStat.TryGetValue(stat, out byte had) ? had : 0) + 1);
		c.Trained[stat] = c.TrainLevel;
		c.Train = c.TrainLevel = 0;
		return 0;
	}

	// A training item used: result (1 not one, 2 no training running), the item, seconds left.
	static object[] CutTraining(PromoChar c, PacketReader r)
	{
		int inven = r.ReadInt32();
		string[] it = InvenItem(inven);
		byte result = (byte)(TblCol(it, 5) != (int)ItemInfo.E_EFFECT_CATEGORY.E_PROMOTION_TRAINING ? 1 : c.TrainLevel == 0 ? 2 : TakeItem(inven, 1) ? 0 : 1);
		if (result == 0) c.TrainEnd = c.TrainEnd.AddMinutes(-TblCol(it, 6));
		return new object[] { result, inven, TrainingLeft(c) };
	}

	// A training cancelled: its gold isn't given back. Result 1: none running.
	static byte CancelTraining(PromoChar c)
	{
		if (c.TrainLevel == 0) return 1;
		c.Train = c.TrainLevel = 0;
		return 0;
	}
}
