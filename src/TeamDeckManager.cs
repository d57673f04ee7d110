using System.Collections.Generic;

/// <summary>
/// The team deck of a card manager: which deck the lineup qualifies for, which one is applied,
/// and the stat bonus it gives. Each condition row of a deck is a (kind, value) pair: kind 1 is
/// the team number the players must come from, 2 the season year, 3 the number of matching
/// players needed (9 when absent); kind 0 is an unused row. The applied deck adds its twelve
/// Effect values to every matching card of the lineup, in the order P_CONTROL, P_SPEED,
/// C_STAMINA, C_RECOVERY, C_MENTAL, B_LCONTACT, B_RCONTACT, B_POWER, C_SPEED, C_THROW, then the
/// position and pitch stats.
/// </summary>
public class TeamDeckManager
{
	public const int	CONDITION_TEAM	= 1;
	public const int	CONDITION_YEAR	= 2;
	public const int	CONDITION_COUNT	= 3;

	static readonly PLAYERCARD_ADD_STAT[] s_EffectStat = {
		PLAYERCARD_ADD_STAT.P_CONTROL, PLAYERCARD_ADD_STAT.P_SPEED, PLAYERCARD_ADD_STAT.C_STAMINA, PLAYERCARD_ADD_STAT.C_RECOVERY,
		PLAYERCARD_ADD_STAT.C_MENTAL, PLAYERCARD_ADD_STAT.B_LCONTACT, PLAYERCARD_ADD_STAT.B_RCONTACT, PLAYERCARD_ADD_STAT.B_POWER,
		PLAYERCARD_ADD_STAT.C_SPEED, PLAYERCARD_ADD_STAT.C_THROW };

	int									m_nCurTeamDeck = 0;
	List<int>							m_CurAvailableTeamDeck = new List<int>();		// deck Index the lineup meets
	HashSet<uint>						m_EffectBatter = new HashSet<uint>();
	HashSet<uint>						m_EffectPitcher = new HashSet<uint>();
	// decks met only with inventory cards, by DisplayIndex: they can't be applied yet
	public Dictionary<int, BTeamDeckData>	m_AvailableInvenTeamDeck = new Dictionary<int, BTeamDeckData>();

	public void Clear()
	{
		m_nCurTeamDeck = 0;
		m_CurAvailableTeamDeck.Clear();
		m_AvailableInvenTeamDeck.Clear();
		m_EffectBatter.Clear();
		m_EffectPitcher.Clear();
	}

	public int GetCurAppliedTeamDeck()
	{
		return m_nCurTeamDeck;
	}

	public bool IsInCurAvailableTeamDeck(int nIndex)
	{
		return m_CurAvailableTeamDeck.Contains(nIndex);
	}

	public bool IsPlayerGetTeamDeckEffect(bool bPitcher, uint nCardID)
	{
		return bPitcher ? m_EffectPitcher.Contains(nCardID) : m_EffectBatter.Contains(nCardID);
	}

	static int GetCondition(BTeamDeckData data, int nKind)
	{
		for (int i = 0; i < BTeamDeckData.TEAM_DECK_CONDITION_MAX; ++i)
		{
			if (data.Condition[i, 0] == nKind)
				return data.Condition[i, 1];
		}
		return 0;
	}

	static int GetNeedCount(BTeamDeckData data)
	{
		int nNeed = GetCondition(data, CONDITION_COUNT);
		return (nNeed > 0) ? nNeed : GlobalBaseaballData.maxBatterLineupNum;
	}

	/// <summary>
	/// A card counts when its player comes from the deck's team and year (either left out means
	/// any).
	/// </summary>
	public static bool IsMatchCard(BTeamDeckData data, PlayerCard card)
	{
		if (card == null || card.GetCardID() == 0)
			return false;

		BPlayerTBL playerTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		BPlayer player = null;
		if (playerTBL == null || !playerTBL.FindFromTBL(card.GetPlayerID(), out player))
			return false;

		int nTeam = GetCondition(data, CONDITION_TEAM);
		int nYear = GetCondition(data, CONDITION_YEAR);
		return (nTeam == 0 || player.m_TeamNo == nTeam) && (nYear == 0 || player.m_Year == nYear);
	}

	static int CountMatch(BTeamDeckData data, PlayerCard[] cards)
	{
		int nCount = 0;
		foreach (PlayerCard card in cards)
		{
			if (IsMatchCard(data, card))
				nCount++;
		}
		return nCount;
	}

	static List<BTeamDeckData> GetAllTeamDeck()
	{
		List<BTeamDeckData> list = new List<BTeamDeckData>();
		BTeamDeckTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		for (int i = 1; tbl != null && i <= tbl.GetTeamDeckDataTotalCount(); ++i)
		{
			BTeamDeckData data = tbl.GetTeamDeckData_ByDisplayIndex(i);
			if (data != null)
				list.Add(data);
		}
		return list;
	}

	/// <summary>
	/// Success counts the lineup's matching cards (up to the need), Inven the inventory's.
	/// </summary>
	public void GetTeamDeckProgress(MyTeamPlayerCardManager manager, BTeamDeckData data, out TeamDeckSuccessProgress progress)
	{
		PlayerCard[] batters, pitchers, invenBatters, invenPitchers;
		manager.GetEquipBatterCardList(out batters);
		manager.GetEquipPitcherCardList(out pitchers);
		manager.GetInvenBatterCardList(out invenBatters);
		manager.GetInvenPitcherCardList(out invenPitchers);

		progress = new TeamDeckSuccessProgress();
		progress.m_nNeedCount		= GetNeedCount(data);
		progress.m_nSuccessCount	= System.Math.Min(progress.m_nNeedCount, CountMatch(data, batters) + CountMatch(data, pitchers));
		progress.m_nInvenCount		= CountMatch(data, invenBatters) + CountMatch(data, invenPitchers);
	}

	/// <summary>
	/// Lists (by DisplayIndex) the decks the lineup meets; true when there is one.
	/// </summary>
	public bool CheckAvailableTeamDeck(MyTeamPlayerCardManager manager, out List<int> listDisplayIndex)
	{
		listDisplayIndex = new List<int>();
		m_CurAvailableTeamDeck.Clear();
		foreach (BTeamDeckData data in GetAllTeamDeck())
		{
			TeamDeckSuccessProgress progress;
			GetTeamDeckProgress(manager, data, out progress);
			if (progress.m_nSuccessCount >= progress.m_nNeedCount)
			{
				listDisplayIndex.Add(data.DisplayIndex);
				m_CurAvailableTeamDeck.Add(data.Index);
			}
		}
		return listDisplayIndex.Count > 0;
	}

	/// <summary>
	/// Lists the decks the lineup and inventory together meet; those the lineup alone does not
	/// meet go to m_AvailableInvenTeamDeck.
	/// </summary>
	public bool CheckAvailableTeamDeckAddInventory(MyTeamPlayerCardManager manager, out List<int> listDisplayIndex)
	{
		listDisplayIndex = new List<int>();
		m_CurAvailableTeamDeck.Clear();
		m_AvailableInvenTeamDeck.Clear();
		foreach (BTeamDeckData data in GetAllTeamDeck())
		{
			TeamDeckSuccessProgress progress;
			GetTeamDeckProgress(manager, data, out progress);
			if (progress.m_nSuccessCount >= progress.m_nNeedCount)
			{
				m_CurAvailableTeamDeck.Add(data.Index);
			}
			else if (progress.m_nSuccessCount + progress.m_nInvenCount >= progress.m_nNeedCount)
			{
				m_AvailableInvenTeamDeck[data.DisplayIndex] = data;
			}
			else
			{
				continue;
			}
			listDisplayIndex.Add(data.DisplayIndex);
		}
		return listDisplayIndex.Count > 0;
	}

	/// <summary>
	/// The decks (by DisplayIndex) the card counts toward that the team's cards now meet.
	/// </summary>
	public void GetAvailableTeamDeckList(MyTeamPlayerCardManager manager, PlayerCard card, out List<int> listDisplayIndex)
	{
		listDisplayIndex = new List<int>();
		foreach (BTeamDeckData data in GetAllTeamDeck())
		{
			if (!IsMatchCard(data, card))
				continue;

			TeamDeckSuccessProgress progress;
			GetTeamDeckProgress(manager, data, out progress);
			if (progress.m_nSuccessCount + progress.m_nInvenCount >= progress.m_nNeedCount)
				listDisplayIndex.Add(data.DisplayIndex);
		}
	}

	/// <summary>
	/// The team's own deck: its team and no year.
	/// </summary>
	public BTeamDeckData GetTeamDeckDataByTeam(int nTeam)
	{
		foreach (BTeamDeckData data in GetAllTeamDeck())
		{
			if (GetCondition(data, CONDITION_TEAM) == nTeam && GetCondition(data, CONDITION_YEAR) == 0)
				return data;
		}
		return null;
	}

	/// <summary>
	/// The decks (by DisplayIndex) of a team; a year of 0 gives all its years.
	/// </summary>
	public void SearchTeamDeckList(int nTeam, int nYear, out List<int> listDisplayIndex)
	{
		listDisplayIndex = new List<int>();
		foreach (BTeamDeckData data in GetAllTeamDeck())
		{
			if (GetCondition(data, CONDITION_TEAM) == nTeam && (nYear == 0 || GetCondition(data, CONDITION_YEAR) == nYear))
				listDisplayIndex.Add(data.DisplayIndex);
		}
	}

	/// <summary>
	/// Takes the bonus off every card and applies none.
	/// </summary>
	public void RemomveTeamDeck(MyTeamPlayerCardManager manager)
	{
		PlayerCard[][] lists = new PlayerCard[4][];
		manager.GetEquipBatterCardList(out lists[0]);
		manager.GetEquipPitcherCardList(out lists[1]);
		manager.GetInvenBatterCardList(out lists[2]);
		manager.GetInvenPitcherCardList(out lists[3]);
		foreach (PlayerCard[] cards in lists)
		{
			foreach (PlayerCard card in cards)
			{
				if (card != null)
					card.ReSetTeamDeckAddStatus();
			}
		}

		m_nCurTeamDeck = 0;
		m_EffectBatter.Clear();
		m_EffectPitcher.Clear();
	}

	/// <summary>
	/// Applies deck nIndex: every matching lineup card gets its Effect values. bSave keeps it as
	/// the user's chosen deck.
	/// </summary>
	public void ApplyTeamDeck(MyTeamPlayerCardManager manager, int nIndex, bool bSave = false)
	{
		RemomveTeamDeck(manager);

		BTeamDeckTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		BTeamDeckData data = (tbl != null) ? tbl.GetTeamDeckData(nIndex) : null;
		if (data == null)
			return;

		m_nCurTeamDeck = nIndex;
		if (bSave)
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nTeamDeck = nIndex;

		PlayerCard[] batters, pitchers;
		manager.GetEquipBatterCardList(out batters);
		manager.GetEquipPitcherCardList(out pitchers);
		ApplyEffect(data, batters, m_EffectBatter);
		ApplyEffect(data, pitchers, m_EffectPitcher);
	}

	void ApplyEffect(BTeamDeckData data, PlayerCard[] cards, HashSet<uint> effectCards)
	{
		foreach (PlayerCard card in cards)
		{
			if (!IsMatchCard(data, card))
				continue;

			for (int i = 0; i < s_EffectStat.Length; ++i)
			{
				card.SetTeamDeckAddStatus(s_EffectStat[i], data.Effect[i]);
			}
			card.SetTeamDeckPositionStatAddValue(data.Effect[10]);
			card.SetTeamDeckPitchStatAddValue(data.Effect[11]);
			effectCards.Add(card.GetCardID());
		}
	}
}
