// Part of the game server stand-in: the answers for team cards, items on cards, mail and emblem missions (daily and
// weekly missions, and the mails kept: GameServer.Missions.cs).
// Card types go on the wire 0-based (slot type - 1). Most answers echo the request's fields, then
// the result. The stand-in knows no card tables: a mix gives the first material's card again, an
// upgrade succeeds and keeps the card, training adds no exp, costs are not charged.
using System.Collections.Generic;

public static partial class GameServer
{
	static readonly Dictionary<int, byte> s_ExtraEnchant = new Dictionary<int, byte>();	// card UID -> extra enchants
	static readonly Dictionary<int, int> s_Emblems = new Dictionary<int, int>();	// emblem mission ID -> count reported
	static bool s_bMail = true;	// the welcome mail (UID 1, 1000 gold: BItemTBL item 1) is kept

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
		case PROTOCAL_TYPE.R_TEAMCARD_DELETE:	// type, UID, card ID; TeamManagementInventoryTab.cs:1066, .6.cs:96
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_DELETE, Echo(r, 9), (byte)0);
			return true;
		case PROTOCAL_TYPE.R_TEAMCARD_ENCHANT:	// type, UID, stat, item; then enchant result 1 = success; TeamManagementEnchantTab.cs:976
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, Echo(r, 10), (byte)0, (byte)1, (byte)0, s_Gold);
			return true;
		case PROTOCAL_TYPE.R_ADD_ENCHANT:	// same fields, then the card's extra enchant count; .6.cs:184
		{
			byte[] a = Echo(r, 10);
			int uid = System.BitConverter.ToInt32(a, 1);
			s_ExtraEnchant.TryGetValue(uid, out byte n);
			s_ExtraEnchant[uid] = ++n;
			Send(w, PROTOCAL_TYPE.A_ADD_ENCHANT, a, (byte)0, n);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_EQUIPUPDATE:	// from (type, UID, card ID), to (same), card type, slot index; .2.cs:12
		{
			// The inventory card takes the lineup card's slot at the position sent; the lineup card goes to the inventory.
			byte[] a = Echo(r, 18);
			byte slot = r.ReadByte();
			s_Slots.Remove(System.BitConverter.ToInt32(a, 10));
			s_Slots[System.BitConverter.ToInt32(a, 1)] = new byte[] { a[9], slot, r.ReadByte() };
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE, a, a[9], slot, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_SLOTINDEX:	// type, 2 x (UID, card ID, order, position); .2.cs:175
		{
			// Each card takes the slot (batting order - 1) and position sent.
			byte[] a = Echo(r, 21);
			for (int i = 1; i < 21; i += 10) s_Slots[System.BitConverter.ToInt32(a, i)] = new byte[] { a[0], a[i + 8], a[i + 9] };
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX, a, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_POSITION:	// type, 2 x (UID, card ID, position); .2.cs:269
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
		case PROTOCAL_TYPE.R_TEAMCARD_OPTIMIZER:	// the team's cards take the lineup: (UID, equip type, slot, position); .2.cs:327
		{
			// A batter goes to the slot of his main position (the client numbers a new team's empty
			// slots by position), one per position; pitchers start from slot 0 as starters (100).
			List<object> b = new List<object>(), p = new List<object>();
			HashSet<int> taken = new HashSet<int>();
			for (int i = 0; i < s_Cards.Count; i++)
			{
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
		case PROTOCAL_TYPE.R_TEAMCARD_MIX:	// gold, type, new UID, card ID, position; TeamManagementMixTab.cs:93
		{
			r.ReadByte();
			byte t = r.ReadByte();
			int uid = r.ReadInt32();
			s_Cards.Add(s_Cards[uid > 0 && uid <= s_Cards.Count ? uid - 1 : 0]);
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIX, (byte)0, s_Gold, t, s_Cards.Count, s_Cards[s_Cards.Count - 1], (byte)(t == 3 ? 100 : 1));
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_MIXUP:	// echo, star, gauge, ok, success, then the card again under its UID; TeamManagementUpgradeTab.cs:848
		{
			byte[] a = Echo(r, 20);
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIXUP, a, (byte)0, (byte)1, a[..9], (byte)0, (byte)100, (byte)0, (byte)0, new byte[11],
				s_Gold, s_Cash, (byte)0, (byte)0);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_MIXUP_GAUGE:	// fail count, gauge; TeamManagementUpgradeTab.cs:1164
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_MIXUP_GAUGE, (byte)0, (byte)0);
			return true;
		case PROTOCAL_TYPE.R_TEAMCARD_SKILLLIST:	// no skill items; .7.cs:162
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_SKILLLIST, (ushort)0);
			return true;
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATEEXP_GABAGECARD:	// materials, target, ok, exp gained; TeamManagementEnchantTab.cs:903
		{
			byte n = r.ReadByte();
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD, n, Echo(r, n * 9 + 5), (byte)0, 0f);
			return true;
		}
		case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_KEYPLAYER:	// ok, memo, UID, gold, cash; TeamManagementKeyPlayerTab.cs:183
			r.ReadUInt16();
			Send(w, PROTOCAL_TYPE.A_TEAMCARD_UPDATE_KEYPLAYER, (byte)0, (byte)0, r.ReadInt32(), s_Gold, s_Cash);
			return true;
		case PROTOCAL_TYPE.R_TEAM_DELETE:	// the team goes; the client makes a new one; OptionSceneManager.cs:402
			s_Team = 0; s_Cards.Clear(); s_Slots.Clear(); s_ExtraEnchant.Clear();
			Send(w, PROTOCAL_TYPE.A_TEAM_DELETE, (byte)0);
			return true;
		// The mailbox (Mails(): the welcome mail, then the reward mails); MailboxSceneManager.cs:2378
		case PROTOCAL_TYPE.R_MAIL_LIST:	// page, total, the mails
		{
			List<object> f = new List<object> { r.ReadByte(), Mails().Count, (byte)Mails().Count };
			foreach (int[] m in Mails()) f.AddRange(new object[] { m[0], (byte)m[1], "", m[2], m[3], (ushort)168 });
			Send(w, PROTOCAL_TYPE.A_MAIL_LIST, f.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_MAIL_RECV:	// the mails taken: gold, cash, mails gone, then no items, cards, skills or pieces; none left: E_MAIL_NOITEM; :2436
		{
			List<object> gone = TakeMails(r, true, out int gold, out int cash);
			if (gone.Count == 0) { Send(w, PROTOCAL_TYPE.A_MAIL_RECV, (byte)MAIL_ERRORTYPE.E_MAIL_NOITEM); return true; }
			s_Gold += gold; s_Cash += cash;
			gone.InsertRange(0, new object[] { (byte)0, gold, cash, (byte)gone.Count });
			gone.AddRange(new object[] { (byte)0, (byte)0, (byte)0, (byte)0, 0 });
			Send(w, PROTOCAL_TYPE.A_MAIL_RECV, gone.ToArray());
			return true;
		}
		case PROTOCAL_TYPE.R_MAIL_DELETE:	// ok, mails gone; :2742
		{
			List<object> gone = TakeMails(r, false, out _, out _);
			gone.InsertRange(0, new object[] { (byte)0, (byte)gone.Count });
			Send(w, PROTOCAL_TYPE.A_MAIL_DELETE, gone.ToArray());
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
