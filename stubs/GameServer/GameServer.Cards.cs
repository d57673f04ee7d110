// Part of the game server stand-in: the answers for team cards, items on cards, mail and emblem missions (daily and
// weekly missions, and the mails kept: GameServer.Missions.cs).
// Card types go on the wire 0-based (slot type - 1). Most answers echo the request's fields, then
// the result. A card released or used up keeps its UID with card ID 0. Training adds the material
// cards' exp (BGameCommonTBL by grade); an enchant takes a full card's exp, adds a level and the
// picked stat point and charges BRuleEnchant's price; an upgrade gives the player's card of the next
// kind (BPlayerCardTBL) for a material card of the same kind and BRuleMixUp's price (the stand-in
// rolls no chance: it succeeds where the table holds that card); a mix gives a card of the
// materials' kind drawn from the card table; skills come from the shop and go into a card's open
// skill slots (BSkillSlotTBL: the slots a card's kind opens).
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	static readonly Dictionary<int, byte> s_ExtraEnchant = new Dictionary<int, byte>();	// card UID -> extra enchants
	static readonly Dictionary<int, int> s_Emblems = new Dictionary<int, int>();	// emblem mission ID -> count reported
	static bool s_bMail = true;	// the welcome mail (UID 1, 1000 gold: BItemTBL item 1) is kept
	static readonly Dictionary<int, float> s_Exp = new Dictionary<int, float>();	// card UID -> training exp
	static readonly Dictionary<int, byte[]> s_Enchant = new Dictionary<int, byte[]>();	// card UID -> enchant level, enchants of its earlier kinds
	static readonly Dictionary<int, byte[]> s_Stats = new Dictionary<int, byte[]>();	// card UID -> stat points added (PLAYERCARD_ADD_STAT)
	static readonly Dictionary<int, int[]> s_CardSkills = new Dictionary<int, int[]>();	// card UID -> skill in each open slot, 0 free
	static readonly Dictionary<int, int> s_Skills = new Dictionary<int, int>();	// skill ID -> count owned

	static void ResetCards()
	{
		s_Exp.Clear(); s_Enchant.Clear(); s_Stats.Clear(); s_CardSkills.Clear(); s_Skills.Clear();
	}

	// The card ID a UID holds (0: none, released or used up).
	static int CardOf(int uid) { return uid > 0 && uid <= s_Cards.Count ? s_Cards[uid - 1] : 0; }
	static int KindOf(int card) { return TblCol(TblRow("BPlayerCardTBL", card), 1); }
	static bool IsPitcherCard(int card) { return TblCol(TblRow("BPlayerTBL", TblRow("BPlayerCardTBL", card)?[3]), 5) >= (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER; }
	static float Common(GAMECOMMON_DATA d) { return float.Parse(TblRow("BGameCommonTBL", null)[(int)d], System.Globalization.CultureInfo.InvariantCulture); }
	// BGameCommonTBL's ENCHANT_MAX_<kind>_EXP or _LEVEL of a card's kind (0 for a kind without one).
	static int KindMax(int card, string what) { return Enum.TryParse("ENCHANT_MAX_" + (PLAYERCARD_KIND)KindOf(card) + "_" + what, out GAMECOMMON_DATA d) ? (int)Common(d) : 0; }
	static byte[] EnchantOf(int uid) { if (!s_Enchant.TryGetValue(uid, out byte[] e)) s_Enchant[uid] = e = new byte[2]; return e; }
	static byte[] StatsOf(int uid) { if (!s_Stats.TryGetValue(uid, out byte[] a)) s_Stats[uid] = a = new byte[(int)PLAYERCARD_ADD_STAT.MAX]; return a; }
	static int[] SkillsOf(int uid)
	{
		if (!s_CardSkills.TryGetValue(uid, out int[] k)) s_CardSkills[uid] = k = new int[TblCol(TblRow("BSkillSlotTBL", KindOf(CardOf(uid))), 1)];
		return k;
	}
	static bool IsKey(int uid) { return uid == s_KeyUIDs[0] || uid == s_KeyUIDs[1]; }
	// An inventory card of the account (not in the lineup, not a key player).
	static bool Spare(int uid) { return CardOf(uid) != 0 && !s_Slots.ContainsKey(uid) && !IsKey(uid); }

	// A new card into the inventory: its UID.
	static int GiveCard(int card) { s_Cards.Add(card); return s_Cards.Count; }

	// A card of that kind, pitcher or batter, drawn from the card table (0: the table has none).
	static int DrawCard(int kind, bool pitcher)
	{
		List<int> pool = new List<int>();
		foreach (string[] c in TblRows("BPlayerCardTBL"))
			if (c.Length > 3 && TblCol(c, 1) == kind && IsPitcherCard(TblCol(c, 0)) == pitcher) pool.Add(TblCol(c, 0));
		return pool.Count == 0 ? 0 : pool[s_Rand.Next(pool.Count)];
	}

	// A new card's fields as the shop and random boxes hand them (CreateCard: condition normal, no enchant, full stamina, its skill slots).
	static object[] NewCardFields(int uid)
	{
		int card = CardOf(uid);
		return new object[] { (byte)(IsPitcherCard(card) ? 3 : 2), uid, card, (byte)2, (byte)0, (byte)100, (byte)SkillsOf(uid).Length };
	}

	static byte[] Echo(PacketReader r, int n)
	{
		byte[] b = new byte[n];
		for (int i = 0; i < n; i++) b[i] = r.ReadByte();
		return b;
	}

	static bool AnswerCards(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		switch (type)
		{
		case PROTOCAL_TYPE.R_TEAMCARD_DELETE:	// type, UID, card ID, result: only a spare card goes; TeamManagementInventoryTab.cs:1066, TeamManagementSceneManager.RequestsAndButtons.cs:96
		{
			byte[] a = Echo(r, 9);
			int uid = BitConverter.ToInt32(a, 1);
			bool ok = Spare(uid) && CardOf(uid) == BitConverter.ToInt32(a, 5);
			if (ok) s_Cards[uid - 1] = 0;
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_DELETE, a, (byte)(ok ? 0 : 1));
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_ENCHANT:	// type, UID, stat, item; result, enchant result 1 = success, gold; TeamManagementEnchantTab.cs:976
		{
			byte[] a = Echo(r, 10);
			int uid = BitConverter.ToInt32(a, 1), card = CardOf(uid), stat = a[5];
			byte[] e = EnchantOf(uid);
			// BRuleEnchantTBL.GetEnchantCost: each kind's rows start at its block, one row a level.
			int block = (PLAYERCARD_KIND)KindOf(card) switch { PLAYERCARD_KIND.REGULAR => 0, PLAYERCARD_KIND.STAR => 2, PLAYERCARD_KIND.GOLDEN => 5, PLAYERCARD_KIND.LEGEND => 10,
				PLAYERCARD_KIND.PLATINUM => 15, PLAYERCARD_KIND.LIMITED => 20, PLAYERCARD_KIND.ELITE => 25, _ => -1 };
			int price = block < 0 ? 0 : TblCol(TblRow("BRuleEnchant", block + e[0] + 1), 3);
			s_Exp.TryGetValue(uid, out float exp);
			bool ok = card != 0 && exp >= KindMax(card, "EXP") && e[0] < KindMax(card, "LEVEL") && stat < (int)PLAYERCARD_ADD_STAT.MAX && Pay(1, price);
			if (ok) { s_Exp[uid] = 0; e[0]++; StatsOf(uid)[stat]++; }
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, a, (byte)(ok ? 0 : 1), (byte)(ok ? 1 : 0), (byte)0, s_Gold);
			return true;
		}
		case PROTOCAL_TYPE.R_ADD_ENCHANT:	// same fields, then the card's extra enchant count; TeamManagementSceneManager.RequestsAndButtons.cs:184
		{
			byte[] a = Echo(r, 10);
			int uid = System.BitConverter.ToInt32(a, 1);
			s_ExtraEnchant.TryGetValue(uid, out byte n);
			s_ExtraEnchant[uid] = ++n;
			Send(w, PROTOCAL_TYPE.A_ADD_ENCHANT, a, (byte)0, n);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_EQUIPUPDATE:	// from (type, UID, card ID), to (same), card type, slot index; TeamManagementSceneManager.ServerMessages.cs:12
		{
			// The inventory card takes the lineup card's slot at the position sent; the lineup card goes to the inventory.
			byte[] a = Echo(r, 18);
			byte slot = r.ReadByte();
			s_Slots.Remove(System.BitConverter.ToInt32(a, 10));
			s_Slots[System.BitConverter.ToInt32(a, 1)] = new byte[] { a[9], slot, r.ReadByte() };
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE, a, a[9], slot, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_SLOTINDEX:	// type, 2 x (UID, card ID, order, position); TeamManagementSceneManager.ServerMessages.cs:175
		{
			// Each card takes the slot (batting order - 1) and position sent.
			byte[] a = Echo(r, 21);
			for (int i = 1; i < 21; i += 10) s_Slots[System.BitConverter.ToInt32(a, i)] = new byte[] { a[0], a[i + 8], a[i + 9] };
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX, a, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_POSITION:	// type, 2 x (UID, card ID, position); TeamManagementSceneManager.ServerMessages.cs:269
		{
			// Each lineup card (a UID of 0 is none) takes the position sent, in its own slot. Positions go between the nine
			// starters' slots only: a bench slot's position for a starter, or the reverse, is refused (3, the handler's popup).
			byte[] a = Echo(r, 19);
			bool ok = true;
			for (int i = 1; i < 19; i += 9)
				if (s_Slots.TryGetValue(System.BitConverter.ToInt32(a, i), out byte[] e) && (e[1] < 9) != (a[i + 8] < (int)BPLAYER_DEF_POSITION.COUNT)) ok = false;
			for (int i = 1; ok && i < 19; i += 9)
				if (s_Slots.TryGetValue(System.BitConverter.ToInt32(a, i), out byte[] e)) e[2] = a[i + 8];
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION, a, (byte)(ok ? 0 : 3));
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_OPTIMIZER:	// the team's cards take the lineup: (UID, equip type, slot, position); TeamManagementSceneManager.ServerMessages.cs:327
		{
			// A batter goes to the slot of his main position (the client numbers a new team's empty
			// slots by position), one per position; pitchers start from slot 0 as starters (100).
			List<object> b = new List<object>(), p = new List<object>();
			HashSet<int> taken = new HashSet<int>();
			for (int i = 0; i < s_Cards.Count; i++)
			{
				if (s_Cards[i] == 0) continue;
				int pos = TblCol(TblRow("BPlayerTBL", TblRow("BPlayerCardTBL", s_Cards[i])?[3]), 5);
				if (pos >= 100 && p.Count < 5 * 4) p.AddRange(new object[] { i + 1, (byte)1, (byte)(p.Count / 4), (byte)pos });
				else if (pos < 100 && taken.Add(pos)) b.AddRange(new object[] { i + 1, (byte)0, (byte)pos, (byte)pos });
			}
			List<object> f = new List<object> { (byte)0, (byte)(b.Count / 4) };
			f.AddRange(b);
			f.Add((byte)(p.Count / 4));
			f.AddRange(p);
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_OPTIMIZER, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_MIX:	// count, (type, UID) each; result, gold, the new card's type, UID, card ID, position; TeamManagementMixTab.cs:93
		{
			// The materials go and a card of their kind, batter or pitcher, comes into the inventory.
			List<int> uids = new List<int>();
			for (int n = r.ReadByte(), i = 0; i < n; i++) { r.ReadByte(); uids.Add(r.ReadInt32()); }
			int kind = uids.Count == TeamManagementMixTab.MIX_MATERIAL_MAX && uids.Distinct().Count() == uids.Count && uids.All(Spare) ? KindOf(CardOf(uids[0])) : 0;
			bool pitcher = s_Rand.Next(2) == 1;
			int card = kind == 0 ? 0 : DrawCard(kind, pitcher);
			if (card == 0) { Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIX, (byte)1); return true; }
			foreach (int u in uids) s_Cards[u - 1] = 0;
			int uid = GiveCard(card);
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIX, (byte)0, s_Gold, (byte)(pitcher ? 3 : 2), uid, card, (byte)TblCol(TblRow("BPlayerTBL", TblRow("BPlayerCardTBL", card)[3]), 5));
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_MIXUP:	// card (type, UID, ID), material (type, UID, ID), star, gauge; TeamManagementUpgradeTab.cs:851
		{
			byte[] a = Echo(r, 20);
			int uid = BitConverter.ToInt32(a, 1), card = CardOf(uid), mat = BitConverter.ToInt32(a, 10), kind = KindOf(card);
			bool star = a[18] == 1;
			// The player's card of the next kind, for a material card of the same kind (-1: stars stand in for it).
			string[] next = null;
			string player = TblRow("BPlayerCardTBL", card)?[3];
			foreach (string[] c in TblRows("BPlayerCardTBL"))
				if (c.Length > 3 && c[3] == player && TblCol(c, 1) == kind + 1) next = c;
			string[] price = TblRow("BRuleMixUp", kind - 1);	// BRuleMixUpTBL: REGULAR in the first row
			int gold = star ? 0 : TblCol(price, IsKey(uid) ? 5 : 3), cash = (star ? TblCol(price, IsKey(uid) ? 6 : 4) : 0) + (mat == -1 ? TblCol(price, 7) : 0);
			byte result = card == 0 || card != BitConverter.ToInt32(a, 5) || EnchantOf(uid)[0] < KindMax(card, "LEVEL") || next == null ? (byte)5
				: mat == -1 || (mat != uid && Spare(mat) && KindOf(CardOf(mat)) == kind) ? (s_Gold >= gold && s_Cash >= cash ? (byte)0 : (byte)1) : (byte)7;
			if (result != 0)
			{
				Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIXUP, a, result, (byte)0, (byte)0, 0, 0, (byte)0, (byte)0, (byte)0, (byte)0, new byte[11], s_Gold, s_Cash, (byte)0, (byte)0);
				return true;
			}
			s_Gold -= gold; s_Cash -= cash;
			if (mat != -1) s_Cards[mat - 1] = 0;
			// The new card takes the old one's place (lineup slot, key player), its stat points and skills; the enchants go to its earlier kinds.
			int nuid = GiveCard(TblCol(next, 0));
			if (s_Slots.Remove(uid, out byte[] slot)) s_Slots[nuid] = slot;
			if (s_KeyUIDs[0] == uid) s_KeyUIDs[0] = nuid;
			if (s_KeyUIDs[1] == uid) s_KeyUIDs[1] = nuid;
			byte[] e = EnchantOf(uid);
			s_Enchant[nuid] = new byte[] { 0, (byte)(e[0] + e[1]) };
			s_Stats[nuid] = StatsOf(uid);
			int[] skills = SkillsOf(nuid), old = SkillsOf(uid);
			Array.Copy(old, skills, Math.Min(old.Length, skills.Length));
			s_Cards[uid - 1] = 0;
			// echo (with star, gauge), ok, success, then the new card: type, UID, ID, enchants of earlier kinds, stamina, condition, skill slots, stat points
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIXUP, a, (byte)0, (byte)1, a[0], nuid, TblCol(next, 0), s_Enchant[nuid][1], (byte)100, (byte)2, (byte)skills.Length,
				s_Stats[nuid], s_Gold, s_Cash, (byte)0, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_MIXUP_GAUGE:	// fail count, gauge: the stand-in's upgrades don't fail; TeamManagementUpgradeTab.cs:1168
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIXUP_GAUGE, (byte)0, (byte)0);
			return true;
		case PROTOCAL_TYPE.R_TEAMCARD_SKILLLIST:	// the skills owned: count, (skill, count) each; TeamManagementSceneManager.TabsAndSortCompares.cs:162
		{
			List<object> f = new List<object> { (ushort)s_Skills.Count };
			foreach (KeyValuePair<int, int> k in s_Skills) { f.Add(k.Key); f.Add(k.Value); }
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_SKILLLIST, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_SKILLEQUIP:	// type, UID, skill, slot (from 1); result, UID, slot, skill; TeamManagementSkillTab.cs:429
		{
			r.ReadByte();
			int uid = r.ReadInt32(), skill = r.ReadInt32(), slot = r.ReadInt32();
			int[] k = CardOf(uid) == 0 ? new int[0] : SkillsOf(uid);
			s_Skills.TryGetValue(skill, out int have);
			if (have <= 0 || slot < 1 || slot > k.Length || k[slot - 1] != 0) { Send(w, PROTOCAL_TYPE.A_TEAMCARD_SKILLEQUIP, (byte)1); return true; }
			k[slot - 1] = skill;
			if (--s_Skills[skill] == 0) s_Skills.Remove(skill);
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_SKILLEQUIP, (byte)0, uid, (byte)slot, skill);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATEEXP_GABAGECARD:	// materials (type, UID, ID), target (type, UID), ok, exp gained; TeamManagementEnchantTab.cs:903
		{
			// Each material card goes and gives the exp of its grade (BGameCommonTBL from eGCD_PLAYERCARD_UPEXP_N).
			byte n = r.ReadByte();
			byte[] a = Echo(r, n * 9 + 5);
			int target = BitConverter.ToInt32(a, n * 9 + 1);
			List<int> uids = Enumerable.Range(0, n).Select(i => BitConverter.ToInt32(a, i * 9 + 1)).ToList();
			bool ok = CardOf(target) != 0 && uids.Distinct().Count() == n && uids.All(u => u != target && Spare(u));
			float exp = 0f;
			if (ok)
				foreach (int u in uids)
				{
					exp += Common(GAMECOMMON_DATA.eGCD_PLAYERCARD_UPEXP_N + TblCol(TblRow("BPlayerCardTBL", CardOf(u)), 2) - 1);
					s_Cards[u - 1] = 0;
				}
			s_Exp.TryGetValue(target, out float had);
			if (ok) s_Exp[target] = had + exp;
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD, n, a, (byte)(ok ? 0 : 1), exp);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_KEYPLAYER:	// ok, memo, UID, gold, cash; TeamManagementKeyPlayerTab.cs:183
			r.ReadUInt16();
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_UPDATE_KEYPLAYER, (byte)0, (byte)0, r.ReadInt32(), s_Gold, s_Cash);
			return true;
		case PROTOCAL_TYPE.R_TEAM_DELETE:	// the team goes; the client makes a new one; OptionSceneManager.cs:402
			s_Team = 0; s_Cards.Clear(); s_Slots.Clear(); s_ExtraEnchant.Clear(); ResetCards();
			Send(w, PROTOCAL_TYPE.A_TEAM_DELETE, (byte)0);
			return true;
		// The mailbox (Mails(): the welcome mail, then the reward and roulette mails); MailboxSceneManager.cs:2378
		case PROTOCAL_TYPE.R_MAIL_LIST:	// page, total, the mails
		{
			List<int[]> mails = Mails();
			List<object> f = new List<object> { r.ReadByte(), mails.Count, (byte)mails.Count };
			foreach (int[] m in mails) f.AddRange(new object[] { m[0], (byte)m[1], "", m[2], m[3], (ushort)168 });
			Send(w, PROTOCAL_TYPE.A_MAIL_LIST, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_MAIL_RECV:	// the mails taken: gold, cash, mails gone, new entries, stacks raised, cards, no skills or pieces; none left: E_MAIL_NOITEM; :2436
		{
			// Each mail pays its item by BItemTBL's category: gold, stars, a card (the count is its card ID), else into the inventory.
			List<int[]> gone = TakeMails(r, true);
			if (gone.Count == 0) { Send(w, PROTOCAL_TYPE.A_MAIL_RECV, (byte)MAIL_ERRORTYPE.E_MAIL_NOITEM); return true; }
			int gold = 0, cash = 0;
			List<object> uids = new List<object>(), news = new List<object>(), stacks = new List<object>(), cards = new List<object>();
			foreach (int[] m in gone)
			{
				uids.Add(m[0]);
				switch ((ItemInfo.E_ITEM_CATEGORY)TblCol(TblRow("BItemTBL", m[2]), 2))
				{
				case ItemInfo.E_ITEM_CATEGORY.E_POINT: gold += m[3]; break;
				case ItemInfo.E_ITEM_CATEGORY.E_CASH: cash += m[3]; break;
				case ItemInfo.E_ITEM_CATEGORY.E_PLAYERCARD:	// type, UID, card ID, condition normal, full stamina, skill slots
					int uid = GiveCard(m[3]);
					cards.AddRange(new object[] { (byte)(IsPitcherCard(m[3]) ? 3 : 2), uid, m[3], (byte)2, (byte)100, (byte)SkillsOf(uid).Length });
					break;
				default:	// entry, item, count, new (1) or onto the entry held
					int inven = GiveItem(m[2], m[3], out bool onto);
					(onto ? stacks : news).AddRange(new object[] { inven, m[2], m[3], (byte)(onto ? 0 : 1) });
					break;
				}
			}
			s_Gold += gold; s_Cash += cash;
			List<object> f = new List<object> { (byte)0, gold, cash, (byte)uids.Count };
			f.AddRange(uids);
			f.Add((byte)(news.Count / 4)); f.AddRange(news);
			f.Add((byte)(stacks.Count / 4)); f.AddRange(stacks);
			f.Add((byte)(cards.Count / 6)); f.AddRange(cards);
			f.AddRange(new object[] { (byte)0, 0 });
			Send(w, PROTOCAL_TYPE.A_MAIL_RECV, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_MAIL_DELETE:	// ok, mails gone; :2742
		{
			List<object> f = TakeMails(r, false).Select(m => (object)m[0]).ToList();
			f.InsertRange(0, new object[] { (byte)0, (byte)f.Count });
			Send(w, PROTOCAL_TYPE.A_MAIL_DELETE, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_MISSION_SUCCESS:	// the count is kept; no emblem level reached; MissionSuccessManager.cs:434
		{
			int id = r.ReadInt32();
			s_Emblems.TryGetValue(id, out int n);
			s_Emblems[id] = n + r.ReadByte();
			Send(w, PROTOCAL_TYPE.A_MISSION_SUCCESS, (byte)0, id, 0, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_MISSION_EMBLUM:	// the counts kept; MissionSceneManager.cs:212
		{
			List<object> f = new List<object> { (byte)s_Emblems.Count };
			foreach (KeyValuePair<int, int> e in s_Emblems) { f.Add(e.Key); f.Add(e.Value); }
			Send(w, PROTOCAL_TYPE.A_MISSION_EMBLUM, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_MISSION_EMBLUM_EQUIP:	// ok, emblem, level; MissionSceneManager.cs:272
			Send(w, PROTOCAL_TYPE.A_MISSION_EMBLUM_EQUIP, (byte)0, r.ReadInt32(), (byte)r.ReadInt32());
			return true;
		default:
			return false;
		}
	}
}
