// Part of the game server stand-in: a career (promotion) character's own parts and pitches. It keeps the parts each
// character holds (PromoChar.Owned, inventory UID = index + 1) and those it wears (PromoChar.Items), and works them out
// from the shipped tables as the client reads them: the creation's choices are BPromotionCreateTBL's items (a part by
// its BItemTBL effect value, a motion by its player's parts row), the shop's promotion page sells parts to the current
// character, and a training whose BPromotionTrainingTBL row ends with a motion item hands that motion once. A part goes
// on in place of the one worn in its effect category. A new pitcher knows the pitches BPlayerStatePitcherPitchTBL lists
// for its delivery (pitching type = hand + 1, pitch index = type - 1), each at the game's lowest stat.
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	static int ItemCategory(int item) { return TblCol(TblRow("BItemTBL", item), 5); }

	static bool IsPart(int item) { return ItemCategory(item) >= (int)ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION; }

	static bool IsMotion(int category)
	{
		return category == (int)ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION || category == (int)ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION;
	}

	// A new character (R_PROMOTION_NEW_CHARACTER) holds and wears what its creation chose: the offered parts whose part is
	// among its parts or its extra part (a batter's fielding glove), and the motion of its role whose player's parts row is its
	// motion. A pitcher knows its delivery's pitches (the client reads a value one up: the stat minimum, 40).
	static void CreateParts(PromoChar c, byte slot)
	{
		HashSet<int> chosen = new HashSet<int> { c.Ex };
		for (int i = 2; i < c.Parts.Count; i += 2) chosen.Add((int)c.Parts[i]);
		int role = (int)(Role(slot) == 2 ? ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION : ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION);
		foreach (string[] offer in TblRows("BPromotionCreateTBL"))
		{
			string[] it = TblRow("BItemTBL", offer[0]);
			int category = TblCol(it, 5), value = TblCol(it, 6);
			if (IsMotion(category) ? category == role && TblCol(TblRow("BPlayerTBL", value), 13) == c.Motion : category >= (int)ItemInfo.E_EFFECT_CATEGORY.E_PARTS_FACE && chosen.Contains(value))
			{
				c.Owned.Add(TblCol(it, 0));
				c.Items.Add(TblCol(it, 0));
			}
		}
		if (Role(slot) == 1) return;
		int kinds = 0;
		foreach (string[] pitch in TblRows("BPlayerStatePitcherPitchTBL"))
		{
			if (TblCol(pitch, 17) != c.Hand + 1) continue;
			c.PitchValue[(byte)(TblCol(pitch, 5) - 1)] = (byte)(GameRule.g_fMinStatPoint - 1);
			if (kinds < c.Pitch.Length) c.Pitch[kinds++] = (byte)TblCol(pitch, 5);
		}
	}

	// A_PROMOTION_ITEM_LIST (PromotionInventoryScene.ANS_PROMOTION_ITEM_LIST): the parts held, each with its inventory UID,
	// item and whether it is worn.
	static object[] PartsList(PromoChar c)
	{
		List<object> f = new List<object> { (byte)c.Owned.Count };
		for (int i = 0; i < c.Owned.Count; i++) f.AddRange(new object[] { i + 1, c.Owned[i], (byte)(c.Items.Contains(c.Owned[i]) ? 1 : 0) });
		return f.ToArray();
	}

	// A_PROMOTION_ITEM_EQUIP (PromotionInventorySceneUI.SaveParts): result, the part put on (inventory UID, item), the one of
	// its effect category taken off (item, inventory UID; 0 where none). A part held and not worn goes on; else result 1. A
	// motion also makes the character's motion (its player's parts row) and, for a pitcher's, its hand (its player's delivery).
	static object[] Equip(PromoChar c, int inven, int item)
	{
		if (inven < 1 || inven > c.Owned.Count || c.Owned[inven - 1] != item || c.Items.Contains(item)) return new object[] { (byte)1 };
		int category = ItemCategory(item), off = c.Items.FirstOrDefault(i => ItemCategory(i) == category);
		c.Items.Remove(off);
		c.Items.Add(item);
		if (IsMotion(category))
		{
			string[] player = TblRow("BPlayerTBL", TblCol(TblRow("BItemTBL", item), 6));
			c.Motion = TblCol(player, 13);
			if (category == (int)ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION) c.Hand = (byte)TblCol(player, 9);
		}
		return new object[] { (byte)0, inven, item, off, off == 0 ? 0 : c.Owned.IndexOf(off) + 1 };
	}

	// The shop's promotion page (ShopSceneManager's E_SHOP_BUY_PROMOTION): a part is sold to the current character, which
	// holds each part once; anything else is no part. False where a part can't be sold.
	static bool PartForSale(int item)
	{
		return !IsPart(item) || s_Promo.TryGetValue(s_PromoSlot, out PromoChar c) && !c.Owned.Contains(item);
	}

	// A part bought goes to the current character's parts; false for anything else.
	static bool GivePart(int item)
	{
		if (!IsPart(item) || !s_Promo.TryGetValue(s_PromoSlot, out PromoChar c)) return false;
		c.Owned.Add(item);
		return true;
	}

	// A_PROMOTION_TRAINING_COMPLETE's motion: the special motion item that the finished training's BPromotionTrainingTBL row
	// (its role's position, 1 batter, 2 pitcher, and its type) names after its level bands, handed to the current character
	// once; 0 where the row names none or the character holds it.
	static int TrainingMotion(PromoChar c, byte type)
	{
		string[] t = TrainingRow(Role(s_PromoSlot), type);
		int motion = t != null && t.Length > 28 ? TblCol(t, 28) : 0;
		if (motion == 0 || c.Owned.Contains(motion)) return 0;
		c.Owned.Add(motion);
		return motion;
	}
}
