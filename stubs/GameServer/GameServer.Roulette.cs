// Part of the game server stand-in: the shop's roulette (ShopSceneManager's roulette popup). Its prizes are the rewards of
// BRewardTBL (each item and count of a row), in the table's order and round again, as many as the spin's effect needs; a
// reward that is a card item (E_PLAYERCARD: a card-kind box) is listed as a card its BRulePlayerKindGetTBL row deals. The
// list is drawn when the roulette is first asked for and kept to its end, a day later. A spin takes one roulette ticket
// (a coupon of E_ROULETTE_TICKET_GOLD, _STAR or _MILEAGE) and draws one listed prize, which goes to the mailbox.
using System;
using System.Collections.Generic;

public static partial class GameServer
{
	// The spin's effect lays 13 listed prizes beside the one drawn, keyed 1 to the count - 1 and none the drawn one's
	// (ShopSceneManager.cs:2155): fifteen, keyed from 0.
	const int RouletteSlots = 15;
	static readonly List<int[]> s_Roulette = new List<int[]>();	// the prizes listed: slot, type (0 an item, 1 a card), item or card ID, count, the reward's item
	static double s_RouletteEnd;	// OADate

	// The prizes listed, drawn again once the roulette has ended.
	static List<int[]> Roulette()
	{
		if (s_Roulette.Count > 0 && DateTime.Now.ToOADate() < s_RouletteEnd) return s_Roulette;
		List<int[]> rewards = new List<int[]>();	// item, count
		foreach (string[] row in TblRows("BRewardTBL"))
			for (int i = 1; i + 1 < row.Length; i += 2)
				if (TblCol(row, i) > 0) rewards.Add(new[] { TblCol(row, i), TblCol(row, i + 1) });
		s_Roulette.Clear();
		for (int slot = 0; slot < RouletteSlots; slot++)
		{
			int[] rw = rewards[slot % rewards.Count];
			string[] it = TblRow("BItemTBL", rw[0]);
			s_Roulette.Add(TblCol(it, 2) == (int)ItemInfo.E_ITEM_CATEGORY.E_PLAYERCARD ? new[] { slot, 1, RuleCard(TblCol(it, 6)), 1, rw[0] } : new[] { slot, 0, rw[0], rw[1], rw[0] });
		}
		s_RouletteEnd = DateTime.Now.AddDays(1).ToOADate();
		return s_Roulette;
	}

	// A card that a card-kind box's BRulePlayerKindGetTBL row deals (as PackCards: the kind the row draws, a pitcher by its share).
	static int RuleCard(int rule)
	{
		string[] r = TblRow("BRulePlayerKindGetTBL", rule);
		float bat = float.Parse(r[7], System.Globalization.CultureInfo.InvariantCulture), pit = float.Parse(r[9], System.Globalization.CultureInfo.InvariantCulture);
		return DrawCard(DrawKind(r), s_Rand.NextDouble() * (bat + pit) < pit);
	}

	// A spin with the ticket of that inventory entry: the prize drawn (null: no roulette ticket held there), mailed.
	static int[] Spin(int inven)
	{
		int effect = TblCol(InvenItem(inven), 5);
		if (effect < (int)ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_GOLD || effect > (int)ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_MILEAGE || !TakeItem(inven, 1))
			return null;
		List<int[]> prizes = Roulette();
		int[] p = prizes[s_Rand.Next(prizes.Count)];
		// A card's mail names the card item with the card ID as its count, as the mailbox reads a card mail.
		s_RewardMails.Add(new[] { ++s_MailUID, (int)E_MAIL_TYPE.eMT_GACHA, p[4], p[1] == 0 ? p[3] : p[2] });
		return p;
	}
}
