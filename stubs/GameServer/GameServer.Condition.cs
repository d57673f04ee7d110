// Part of the game server stand-in: each card's condition and stamina, kept as the account's records. A card is in normal
// condition (BPLAYER_CONDITION_STATE, as new cards are handed) with full stamina, its BPlayerCardTBL stamina stat (the client's
// maximum), until an item or a season match changes it. A condition or stamina item (A_TEAMITEM_USECARD) raises it by the item's
// effect value, up to the best condition or full stamina, and is refused where the card is already there. A season match lowers
// the stamina of the user's pitchers as the client's match counts it and reports it (N_LEAGUE_ONGAME_BALLCOUNT: the pitching
// side and its pitcher's stamina); after the game the pitchers who pitched keep what they had left and every other card recovers
// its stamina stat times BGameCommonTBL's recovery for a pitcher or a batter, the rule the client keeps for the other clubs'
// players (GameDataStorage.UpdateLeagueGamePlayerResult). A new season fills the lineup's stamina, as the client does
// (LeagueNetworkInfo._ANS_LEAGUE_START_SEASON).
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	static readonly Dictionary<int, int> s_Condition = new Dictionary<int, int>();	// card UID -> condition, where not normal
	static readonly Dictionary<int, int> s_Stamina = new Dictionary<int, int>();	// card UID -> stamina, where not full
	static int s_MySide, s_Mound;	// in the season game played: the user's side as the notices count it (0 visitor, 1 home), his pitcher's UID
	static readonly HashSet<int> s_Pitched = new HashSet<int>();	// the user's pitchers in that game

	static void ResetCondition()
	{
		s_Condition.Clear(); s_Stamina.Clear(); s_Pitched.Clear(); s_MySide = s_Mound = 0;
	}

	static int ConditionOf(int uid) { return s_Condition.TryGetValue(uid, out int c) ? c : (int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL; }
	static int FullStamina(int uid) { return TblCol(TblRow("BPlayerCardTBL", CardOf(uid)), 5); }
	static int StaminaOf(int uid) { return s_Stamina.TryGetValue(uid, out int s) ? s : FullStamina(uid); }
	static void SetStamina(int uid, int stamina)
	{
		if (stamina >= FullStamina(uid)) s_Stamina.Remove(uid);
		else s_Stamina[uid] = stamina;
	}

	// An item used on a card: result 0 and the card's new condition or stamina (other effects: the item's effect value), 1 no such
	// item or card, 2 stamina already full, 3 condition already the best (TeamManagementSceneManager.ServerMessages.cs:681).
	static byte UseOnCard(int uid, string[] item, out int value)
	{
		value = TblCol(item, 6);
		if (item == null || CardOf(uid) == 0) return 1;
		switch ((ItemInfo.E_EFFECT_CATEGORY)TblCol(item, 5))
		{
		case ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP:
			if (ConditionOf(uid) >= (int)BPLAYER_CONDITION_STATE.eBPCS_BEST) return 3;
			s_Condition[uid] = value = Math.Min(ConditionOf(uid) + value, (int)BPLAYER_CONDITION_STATE.eBPCS_BEST);
			break;
		case ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH:
			if (StaminaOf(uid) >= FullStamina(uid)) return 2;
			SetStamina(uid, value = Math.Min(StaminaOf(uid) + value, FullStamina(uid)));
			break;
		}
		return 0;
	}

	// R_LEAGUE_START_GAME after its month and its home and away clubs: their rotations. The user's pitcher is his lineup's starter
	// in his club's rotation (GamePlayData.BuildTeam: rotation n is pitcher slot n - 1).
	static void StartMound(byte home, PacketReader r)
	{
		byte homeRot = r.ReadByte(), awayRot = r.ReadByte();
		int rot = home == s_Team ? homeRot : awayRot;
		s_MySide = home == s_Team ? 1 : 0;
		s_Mound = s_Slots.FirstOrDefault(e => e.Value[0] == 1 && e.Value[1] == rot - 1).Key;
		s_Pitched.Clear();
	}

	// N_LEAGUE_ONGAME_BALLCOUNT: the pitching side and its pitcher's stamina, which the user's pitcher keeps.
	static void MoundStamina(PacketReader r)
	{
		byte side = r.ReadByte(), stamina = r.ReadByte();
		if (side != s_MySide || s_Mound == 0) return;
		s_Pitched.Add(s_Mound);
		SetStamina(s_Mound, stamina);
	}

	// R_LEAGUE_ONGAME_CHANGE_PLAYER: change type, the player going out (UID, card ID), the one coming in. The user's pitcher going
	// out hands the mound on.
	static void ChangeMound(PacketReader r)
	{
		r.ReadByte();
		int outUid = r.ReadInt32();
		r.ReadInt32();
		int inUid = r.ReadInt32();
		if (outUid == s_Mound && outUid != 0) s_Mound = inUid;
	}

	// The game's end: the cards that did not pitch recover, and A_LEAGUE_END_GAME's card list (LeagueMatchResult._A_LEAGUE_END_GAME:
	// a count, then each lineup card's UID, card ID, condition, stamina and exp).
	static List<object> EndGameCards()
	{
		foreach (int uid in s_Stamina.Keys.Except(s_Pitched).ToList())
			SetStamina(uid, StaminaOf(uid) + (int)(FullStamina(uid) * Common(IsPitcherCard(CardOf(uid)) ? GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_PITCHER : GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_BATTER)));
		s_Pitched.Clear(); s_Mound = 0;
		List<object> f = new List<object> { (byte)s_Slots.Count };
		foreach (int uid in s_Slots.Keys)
		{
			s_Exp.TryGetValue(uid, out float exp);
			f.AddRange(new object[] { uid, CardOf(uid), (byte)ConditionOf(uid), (byte)StaminaOf(uid), exp });
		}
		return f;
	}

	// The lineup's stamina filled at a new season.
	static void FillLineupStamina()
	{
		foreach (int uid in s_Slots.Keys) s_Stamina.Remove(uid);
	}
}
