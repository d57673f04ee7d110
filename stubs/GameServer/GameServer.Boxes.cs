// Part of the game server stand-in: the boxes the mailbox's item tab opens (R_RANDOMBOX_OPEN_NEW, GameServer.Shop.cs).
// A box is an inventory entry of the account; each box opened is taken from it. A card box gives a card a box by its
// BRulePlayerKindGetTBL row (the box's effect value, as the shop's card packs: PackCards); a skill pack the skill its
// effect value names, one a pack; an item box (and a gold/star box) opens one at a time by its BRuleItemGetTBL row.
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	// Opens n boxes of the entry inven and answers as the box's handler reads; an entry not held, or fewer than n, fails.
	static void OpenBoxes(PacketWriter w, byte cat, int inven, byte n)
	{
		string[] it = InvenItem(inven);
		s_InvenCount.TryGetValue(inven, out int held);
		bool ok = it != null && held >= n;
		switch ((ItemInfo.E_EFFECT_CATEGORY)TblCol(it, 5))
		{
		case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARD_RANDOMBOX:
		case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARDKIND_RANDOMBOX:	// :3007 A_RANDOMBOX_CARD_NEW: the client takes a box a card
			{
				if (!ok) { Send(w, PROTOCAL_TYPE.A_RANDOMBOX_CARD_NEW, (byte)1, cat, inven, n); return; }
				List<int> uids = PackCards(TblCol(it, 6), n);
				TakeItem(inven, uids.Count);
				List<object> f = new List<object> { (byte)0, cat, inven, n, (byte)uids.Count };
				foreach (int u in uids)	// inventory batter 2 or pitcher 3 (wire slot types), condition normal, full stamina, its skill slots
					f.AddRange(new object[] { (byte)(IsPitcherCard(CardOf(u)) ? 3 : 2), u, CardOf(u), (byte)2, (byte)100, 0f, (byte)SkillsOf(u).Length });
				Send(w, PROTOCAL_TYPE.A_RANDOMBOX_CARD_NEW, f.ToArray());
				return;
			}
		case ItemInfo.E_EFFECT_CATEGORY.E_SKILL:	// :2905 E_RANDOMBOX_SKILL: the skill and how many came
			{
				if (!ok) { Send(w, PROTOCAL_TYPE.E_RANDOMBOX_SKILL, (byte)1); return; }
				int skill = TblCol(it, 6);
				GiveSkill(skill, n);
				TakeItem(inven, n);
				Send(w, PROTOCAL_TYPE.E_RANDOMBOX_SKILL, (byte)0, cat, inven, n, (byte)1, skill, (int)n);
				return;
			}
		default:	// :2775 A_RANDOMBOX_ITEM: one box; gold and stars added, then the items given (new entry 1 or onto one held 0)
			{
				if (!ok) { Send(w, PROTOCAL_TYPE.A_RANDOMBOX_ITEM, cat, inven, (byte)1); return; }
				TakeItem(inven, 1);
				int gold = 0, cash = 0;
				List<object> items = new List<object>();
				foreach (int[] g in ItemBoxDraw(TblCol(it, 6)))
				{
					string[] gi = TblRow("BItemTBL", g[0]);
					if (TblCol(gi, 2) == (int)ItemInfo.E_ITEM_CATEGORY.E_POINT) gold += g[1];
					else if (TblCol(gi, 2) == (int)ItemInfo.E_ITEM_CATEGORY.E_CASH) cash += g[1];
					else
					{
						bool stacked = TblCol(gi, 13) == 1;	// else the count is days of use
						int e = GiveItem(g[0], stacked ? g[1] : 1, out bool onto);
						items.AddRange(new object[] { (byte)(onto ? 0 : 1), e, g[0], g[1], (byte)(stacked ? 1 : 0) });
					}
				}
				s_Gold += gold; s_Cash += cash;
				items.InsertRange(0, new object[] { cat, inven, (byte)0, gold, cash, (byte)(items.Count / 5) });
				Send(w, PROTOCAL_TYPE.A_RANDOMBOX_ITEM, items.ToArray());
				return;
			}
		}
	}

	// What an item box of BRuleItemGetTBL row rule gives (item, count each): one of the row's ten drawn entries (item, count,
	// chance, -), by their chances, and each of its eight fixed entries (item, count); an entry of item 0 is none.
	static List<int[]> ItemBoxDraw(int rule)
	{
		string[] r = TblRow("BRuleItemGetTBL", rule);
		List<int[]> got = new List<int[]>();
		if (r == null) return got;
		int[] chance = Enumerable.Range(0, 10).Select(i => TblCol(r, 2 + 4 * i) == 0 ? 0 : TblCol(r, 4 + 4 * i)).ToArray();
		int roll = s_Rand.Next(chance.Sum());
		for (int i = 0; i < 10; i++)
			if (chance[i] > 0 && (roll -= chance[i]) < 0) { got.Add(new[] { TblCol(r, 2 + 4 * i), TblCol(r, 3 + 4 * i) }); break; }
		for (int i = 0; i < 8; i++)
			if (TblCol(r, 42 + 2 * i) != 0) got.Add(new[] { TblCol(r, 42 + 2 * i), TblCol(r, 43 + 2 * i) });
		return got;
	}
}
