// Part of the game server stand-in: the answers for shop, items, random boxes, charges, VIP, buffs.
// Prices, item kinds and cards come from the shipped tables (Resources/TBL), as the client reads them.
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	static int s_Mileage, s_InvenUID;
	static readonly Dictionary<int, int> s_Inven = new Dictionary<int, int>();	// inventory UID -> item ID, of items bought here
	static readonly Dictionary<int, int> s_InvenCount = new Dictionary<int, int>();	// inventory UID -> how many are held
	static readonly Dictionary<int, int> s_Equip = new Dictionary<int, int>();	// equip slot -> inventory UID
	static readonly Random s_Rand = new Random();

	static bool AnswerShop(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		switch (type)
		{
		case PROTOCAL_TYPE.R_SHOP_BUY:	// ShopSceneManager.cs:382 A_SHOP_BUY (0: gold, cash, mileage), :529 E_SHOP_BUY_ITEM
			{
				uint uid = r.ReadUInt32();
				int idx = r.ReadByte();
				string[] p = TblRow("BShopTBL", uid);
				if (p == null || !PartForSale(TblCol(p, 25)) || !Pay(TblCol(p, 5), TblCol(p, TblCol(p, 27) > 0 ? 28 + idx : 7 + 2 * idx)))
				{
					Send(w, PROTOCAL_TYPE.A_SHOP_BUY, (byte)4);	// the handler's error branch
					return true;
				}
				Send(w, PROTOCAL_TYPE.A_SHOP_BUY, (byte)0, s_Gold, s_Cash, s_Mileage);
				int item = TblCol(p, 25), count = TblCol(p, 6 + 2 * idx);
				string[] it = TblRow("BItemTBL", item);
				if (GivePart(item))	// a part, to the current career character (GameServer.Parts.cs), :734
				{
					Send(w, PROTOCAL_TYPE.E_SHOP_BUY_PROMOTION, item);
					return true;
				}
				if (TblCol(it, 5) == (int)ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARDKIND_RANDOMBOX)	// a card pack: its cards into the inventory, :464
				{
					List<object> f = new List<object> { (byte)0 };
					foreach (int u in PackCards(TblCol(it, 6), count)) f.AddRange(NewCardFields(u));
					f[0] = (byte)((f.Count - 1) / 7);
					Send(w, PROTOCAL_TYPE.E_SHOP_BUY_CARD, f.ToArray());
					return true;
				}
				if (TblCol(it, 5) == (int)ItemInfo.E_EFFECT_CATEGORY.E_SKILL)	// a skill, the one the item's effect value names, count times, :660
				{
					GiveSkill(TblCol(it, 6), count);
					Send(w, PROTOCAL_TYPE.E_SHOP_BUY_SKILL, (byte)1, TblCol(it, 6), count);
					return true;
				}
				bool stacked = TblCol(it, 13) == 1;	// else the count is days of use
				int n = stacked ? Math.Max(1, count) : 1, inven = GiveItem(item, n, out bool onto);
				if (onto) Send(w, PROTOCAL_TYPE.E_SHOP_BUY_ITEM, (byte)1, inven, (ushort)n, (byte)0);	// onto the entry held
				else Send(w, PROTOCAL_TYPE.E_SHOP_BUY_ITEM, (byte)0, (byte)1, inven, item, stacked || count == 0 ? 0.0 : DateTime.Now.AddDays(count).ToOADate(), (ushort)n);
				return true;
			}
		case PROTOCAL_TYPE.R_LIMITED_SHOP:	// ShopSceneManager.cs:1037: no limited products, no prices
			Send(w, PROTOCAL_TYPE.A_LIMITED_SHOP, (byte)0, (byte)0);
			return true;
		case PROTOCAL_TYPE.R_LIMITED_SHOP_BUY:	// ShopSceneManager.cs:807: none listed, so nothing left
			Send(w, PROTOCAL_TYPE.A_LIMITED_SHOP_BUY, (byte)0, r.ReadInt32(), s_Gold, s_Cash, s_Mileage, 0);
			return true;
		case PROTOCAL_TYPE.R_ROULETTE_INFO:	// ShopSceneManager.cs:928: expiry, the prizes (slot, type, item or card, count); GameServer.Roulette.cs
			{
				List<int[]> prizes = Roulette();
				List<object> f = new List<object> { s_RouletteEnd, (byte)prizes.Count };
				foreach (int[] p in prizes) f.AddRange(new object[] { p[0], (byte)p[1], p[2], p[3] });
				Send(w, PROTOCAL_TYPE.A_ROULETTE_INFO, f.ToArray());
				return true;
			}
		case PROTOCAL_TYPE.R_ROULETTE_PURCHASE:	// ShopSceneManager.cs:979: result (1: no ticket), the ticket's entry, the prize drawn (type, item or card, count, slot)
			{
				int inven = r.ReadInt32();
				int[] p = Spin(inven);
				if (p == null) Send(w, PROTOCAL_TYPE.A_ROULETTE_PURCHASE, (byte)1, inven, (byte)0, 0, 0, 0);
				else Send(w, PROTOCAL_TYPE.A_ROULETTE_PURCHASE, (byte)0, inven, (byte)p[1], p[2], p[3], p[0]);
				return true;
			}
		case PROTOCAL_TYPE.R_CHARGE_GOLD:	// s_NetManager.cs:430: gold added, then cash into m_nCash and gold into m_nPoint
			{
				string[] c = TblRow("BCommonChargeTBL", r.ReadUInt32());
				int star = TblCol(c, 6), gold = TblCol(c, 7) + TblCol(c, 8);
				if (c == null || s_Cash < star) Send(w, PROTOCAL_TYPE.A_CHARGE_GOLD, (byte)1);
				else
				{
					s_Cash -= star; s_Gold += gold;
					Send(w, PROTOCAL_TYPE.A_CHARGE_GOLD, (byte)0, gold, s_Cash, s_Gold);
				}
				return true;
			}
		case PROTOCAL_TYPE.R_VIP_INFO:	// GlobalStarChargePopup.cs:407: points to lose, date
			Send(w, PROTOCAL_TYPE.A_VIP_INFO, 0, DateTime.Now.AddMonths(1).ToOADate());
			return true;
		case PROTOCAL_TYPE.R_GAME_BUFF:	// HDLSceneManager.ChangesBuffsAndMessages.cs:1052: result, buff, cash, gold; the buff costs cash
			{
				byte id = r.ReadByte();
				string[] b = TblRow("BGameBuff", id);
				bool ok = b != null && s_Cash >= TblCol(b, 7);
				if (ok) s_Cash -= TblCol(b, 7);
				Send(w, PROTOCAL_TYPE.A_GAME_BUFF, (byte)(ok ? 0 : 1), id, s_Cash, s_Gold);
				return true;
			}
		case PROTOCAL_TYPE.R_DIRECT_PURCHASE_LIST:	// DirectPurchaseManager.cs:308: month, type (the page asked), none bought
			r.ReadByte();
			Send(w, PROTOCAL_TYPE.A_DIRECT_PURCHASE_LIST, (byte)0, (byte)DateTime.Now.Month, r.ReadByte(), (byte)0);
			return true;
		case PROTOCAL_TYPE.R_RANDOMBOX_OPEN_NEW:	// MailboxSceneManager.cs:2322: category, inventory, how many; by the box's effect (GameServer.Boxes.cs)
			OpenBoxes(w, r.ReadByte(), r.ReadInt32(), r.ReadByte());
			return true;
		case PROTOCAL_TYPE.R_TEAMITEM_USEITEM:	// ShopSceneManager.cs:628, MailboxSceneManager.cs:3108: inventory, result, effect, value
			{
				// An inventory extension held: one is taken and the account's batter or pitcher slots rise by its effect value, up to
				// BGameCommonTBL's maximum (the size of the client's inventory); else result 1.
				int inven = r.ReadInt32();
				string[] it = InvenItem(inven);
				bool batter = TblCol(it, 5) == (int)ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND;
				int slots = (batter ? s_BatterInven : s_PitcherInven) + TblCol(it, 6);
				bool ok = (batter || TblCol(it, 5) == (int)ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND)
					&& slots <= (int)Common(batter ? GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_HITTER_MAX : GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX)
					&& TakeItem(inven, 1);
				if (ok && batter) s_BatterInven = (byte)slots;
				else if (ok) s_PitcherInven = (byte)slots;
				Send(w, PROTOCAL_TYPE.A_TEAMITEM_USEITEM, inven, (byte)(ok ? 0 : 1), (byte)TblCol(it, 5), (byte)TblCol(it, 6));
				return true;
			}
		case PROTOCAL_TYPE.R_TEAMITEM_USECARD:	// TeamManagementSceneManager.ServerMessages.cs:604, LeaguePlaySetting.cs:344: the card's new condition or stamina (GameServer.Condition.cs); the item is used up
			{
				byte slot = r.ReadByte();
				int card = r.ReadInt32(), inven = r.ReadInt32();
				string[] it = InvenItem(inven);
				byte result = UseOnCard(card, it, out int value);
				if (result == 0) TakeItem(inven, 1);
				Send(w, PROTOCAL_TYPE.A_TEAMITEM_USECARD, slot, card, inven, result, (byte)TblCol(it, 5), (byte)value, (float)TblCol(it, 6));
				return true;
			}
		case PROTOCAL_TYPE.R_TEAMITEM_EQUIP:	// MailboxSceneManager.cs:3181: the request, result, the item taken off that slot
			{
				byte cat = r.ReadByte();
				int inven = r.ReadInt32();
				byte on = r.ReadByte(), slot = r.ReadByte();
				s_Equip.TryGetValue(slot, out int worn);
				// One item a slot: an item held and worn nowhere goes on, and the one worn there comes off; only the one worn there is released.
				bool ok = on == 1 ? InvenItem(inven) != null && !s_Equip.ContainsValue(inven) : inven != 0 && worn == inven;
				if (ok && on == 1) s_Equip[slot] = inven;
				else if (ok) s_Equip.Remove(slot);
				Send(w, PROTOCAL_TYPE.A_TEAMITEM_EQUIP, cat, inven, on, slot, (byte)(ok ? 0 : 1), ok && on == 1 ? worn : 0);
				return true;
			}
		case PROTOCAL_TYPE.R_TEAMITEM_DELETE:	// MailboxSceneManager.cs:3154: category, inventory, result
			{
				byte cat = r.ReadByte();
				int inven = r.ReadInt32();
				s_Inven.Remove(inven); s_InvenCount.Remove(inven);
				Send(w, PROTOCAL_TYPE.A_TEAMITEM_DELETE, cat, inven, (byte)0);
				return true;
			}
		default:
			return false;
		}
	}

	// A card pack's cards by its BRulePlayerKindGetTBL row: its pitcher share of the count (the rest batters; a share of a card by
	// chance), each of a kind the row draws (DrawKind) and drawn from the card table. The new UIDs.
	static List<int> PackCards(int rule, int count)
	{
		string[] r = TblRow("BRulePlayerKindGetTBL", rule);
		List<int> uids = new List<int>();
		if (r == null) return uids;
		float bat = float.Parse(r[7], System.Globalization.CultureInfo.InvariantCulture), pit = float.Parse(r[9], System.Globalization.CultureInfo.InvariantCulture);
		int pitchers = (int)Math.Floor(count * pit / (bat + pit) + s_Rand.NextDouble());
		for (int i = 0; i < count; i++)
		{
			int card = DrawCard(DrawKind(r), i < pitchers);
			if (card != 0) uids.Add(GiveCard(card));
		}
		return uids;
	}

	// A card kind drawn by a BRulePlayerKindGetTBL row's kind odds (columns 11 to 19: kind 1 to 9).
	static int DrawKind(string[] r)
	{
		float[] odds = r.Skip(11).Take(9).Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		double roll = s_Rand.NextDouble() * odds.Sum();
		int kind = 0;
		while (kind < odds.Length - 1 && (roll -= odds[kind]) >= 0) kind++;
		return kind + 1;
	}

	// Takes a price in the shop's buy method (1 gold, 2 cash, 3 mileage) if the account has it.
	static bool Pay(int method, int price)
	{
		if (method == 1 && s_Gold >= price) s_Gold -= price;
		else if (method == 2 && s_Cash >= price) s_Cash -= price;
		else if (method == 3 && s_Mileage >= price) s_Mileage -= price;
		else return false;
		return true;
	}

	// Puts n of an item into the inventory: a stacked item (BItemTBL's stack column) onto the entry of it held (onto), else a new entry. Its inventory UID.
	static int GiveItem(int item, int n, out bool onto)
	{
		int inven = TblCol(TblRow("BItemTBL", item), 13) == 1 ? s_Inven.FirstOrDefault(e => e.Value == item).Key : 0;
		onto = inven != 0;
		if (!onto) s_Inven[inven = ++s_InvenUID] = item;
		s_InvenCount.TryGetValue(inven, out int had);
		s_InvenCount[inven] = had + n;
		return inven;
	}

	// Gives the account n of a skill.
	static void GiveSkill(int skill, int n)
	{
		s_Skills.TryGetValue(skill, out int had);
		s_Skills[skill] = had + n;
	}

	// Takes n of an inventory entry (the entry goes with the last); false where fewer are held.
	static bool TakeItem(int inven, int n)
	{
		if (!s_InvenCount.TryGetValue(inven, out int had) || had < n) return false;
		if (had > n) s_InvenCount[inven] = had - n;
		else { s_Inven.Remove(inven); s_InvenCount.Remove(inven); }
		return true;
	}

	// The item table row of an inventory item bought here, or null.
	static string[] InvenItem(int inven)
	{
		int item;
		return s_Inven.TryGetValue(inven, out item) ? TblRow("BItemTBL", item) : null;
	}
}
