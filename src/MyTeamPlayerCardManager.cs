/*
 * Holds the local player's baseball card roster in four arrays: a 15-slot batter lineup, an
 * 11-slot pitcher lineup, and batter and pitcher inventories whose usable length is the current
 * unlocked slot count. The roster is built in one of two ways. SetDefaultMyTeamData fills
 * everything from a team table row. Otherwise InitPlayerCard allocates empty slots, and CreateCard
 * is called once per stored card, filling each inventory at a cursor that counts the cards packed
 * at its front. Lineup edits, inventory moves, mixes, enchants and item effects change these
 * arrays, and the Refresh helpers keep each inventory packed by copying card data left and moving
 * the cursor back. Query methods read the same arrays to build ID lists, sorted views, team record
 * totals and league results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyTeamPlayerCardManager 
{
    private s_NetManager NETMANAGER = null;
    /// <summary>
    /// Team-wide totals per record category. CalcMyTeamRecord rebuilds it from the cards, and
    /// GetMyTeamRecord hands out this same instance, so callers see later recalculations.
    /// </summary>
    private PlayerRecord m_TeamRecord = new PlayerRecord();     // 팀 기록

    /// <summary>
    /// Team UID set by SetDefaultMyTeamData. That method, the table-row CreateCard and both card
    /// mix methods pass it to Init; the field-based CreateCard uses the uiMyTeamID it is given
    /// instead.
    /// </summary>
    private uint m_MyTeamID;
    /// <summary>
    /// Becomes true through EndLoaded, a successful SetDefaultMyTeamData, or the default branch of
    /// the field-based CreateCard. Nothing in this class sets it back to false, not even Clear.
    /// </summary>
    private bool m_bIsDataLoaded = false;

    //선발 타자 라인업, 선발 투수 라인업.
    private PlayerCard[] m_EquipBatterCardList = null;
    /// <summary>
    /// The lineup arrays hold 15 batter and 11 pitcher slots. Batter slots 0-8 are the batting
    /// order and 9-14 the bench; pitcher slots 0-4 are the rotation and 5-10 the six after it.
    /// These are the ranges read by GetStartingBatterList, GetSubBatterList, GetStartingPitcherList
    /// and GetSubPitcherList.
    /// </summary>
    private PlayerCard[] m_EquipPitcherCardList = null;

    //보유 카드 목록
    private PlayerCard[] m_InventoryBatterCardList = null; // 타자 카드 목록
    /// <summary>
    /// The inventory arrays are allocated at their maximum length, but only indices below the
    /// unlocked slot count are meant to be read. InitPlayerCard leaves the rest null until
    /// AddInvenSlotExtend creates them.
    /// </summary>
    private PlayerCard[] m_InventoryPitcherCardList = null; //투수 카드 목록

    /// <summary>
    /// The card picked for an enchant, remembered as a list type plus a slot index so later steps
    /// can find it again; ePCT_NONE with index -1 means nothing is selected.
    /// </summary>
    private PLAYERCARD_SLOT_TYPE m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
    private int m_EnchantTargetCardSlotIndex = -1;

    /// <summary>
    /// The slot counts are how many inventory slots are unlocked, read from personal info. The Max
    /// values come from the game common table and are what IsFullBatterInvenSlot and
    /// IsFullPitcherInvenSlot compare against.
    /// </summary>
    private int m_BatterInvenSlotCount = 0;
    private int m_BatterInvenSlotCountMax = 0;
    private int m_PitcherInvenSlotCount = 0;
    private int m_PitcherInvenSlotCountMax = 0;

    /// <summary>
    /// Each cursor counts the cards packed at the front of its inventory, so it is also the index
    /// where the next card is written. Creation, moves and mixes increment it, and the Refresh
    /// helpers decrement it.
    /// </summary>
    private int m_InvenBatterLastSlotIndex = 0;       // 인벤토리 타자 카드 빈 슬롯 인덱스
    private int m_InvenPitcherLastSlotIndex = 0;     // 인벤토리 투수 카드 빈 슬롯 인덱스

    /// <summary>
    /// Public, so callers reach the deck manager directly; Clear resets it together with the cards.
    /// </summary>
    public TeamDeckManager m_TeamDeckManager = new TeamDeckManager();


    /// <summary>
    /// Comparer for List.Sort that orders cards by unique ID, highest first. Because it compares b
    /// to a, IDs 3, 7, 5 sort to 7, 5, 3. List.Sort is not stable, so cards with equal IDs may come
    /// out in any order.
    /// </summary>
    public class PlayerUUIDCompare : IComparer<PlayerCard>
    {
        public PlayerUUIDCompare()
        {

        }

        public int Compare(PlayerCard a, PlayerCard b)
        {
            return b.GetUniqueID().CompareTo(a.GetUniqueID());
        }
    }
    /// <summary>
    /// Reports the flag set by EndLoaded, SetDefaultMyTeamData or the default branch of the
    /// field-based CreateCard.
    /// </summary>
    public bool IsLoaded()
    {
        return m_bIsDataLoaded;
    }
    public void EndLoaded()
    {
        m_bIsDataLoaded = true;
    }
    /// <summary>
    /// Empties each lineup card object in place rather than replacing it, so references handed out
    /// earlier see the cleared state. Inventories are not touched, and arrays that were never
    /// allocated are skipped.
    /// </summary>
    public void ClearLineUp()
    {
        if (m_EquipBatterCardList != null)
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; i++)
            {
                m_EquipBatterCardList[i].Clear();
            }
        }
        if (m_EquipPitcherCardList != null)
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
            {
                m_EquipPitcherCardList[i].Clear();
            }
        }
    }
    /// <summary>
    /// Puts slot counts and cursors back to zero and empties lineup cards in place. The arrays
    /// themselves stay allocated at their old sizes.
    /// </summary>
    public void Clear()
    {
        m_BatterInvenSlotCount = 0;
        m_BatterInvenSlotCountMax = 0;
        m_PitcherInvenSlotCount = 0;
        m_PitcherInvenSlotCountMax = 0;
        m_InvenBatterLastSlotIndex = 0;
        m_InvenPitcherLastSlotIndex = 0;

        if (m_EquipBatterCardList != null)
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; i++)
            {
                m_EquipBatterCardList[i].Clear();
            }
        }
        if (m_EquipPitcherCardList != null)
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
            {
                m_EquipPitcherCardList[i].Clear();
            }
        }
        if (m_InventoryBatterCardList != null)
        {
            for (int i = 0; i < m_BatterInvenSlotCount; i++)
            {
                m_InventoryBatterCardList[i].Clear();
            }
        }
        if (m_InventoryPitcherCardList != null)
        {
            for (int i = 0; i < m_PitcherInvenSlotCount; i++)
            {
                m_InventoryPitcherCardList[i].Clear();
            }
        }

        // The team deck state is reset along with the cards.
        m_TeamDeckManager.Clear();
    }
    public uint GetMyTeamID()
    {
        return m_MyTeamID;
    }

    /// <summary>
    /// True when any of the 15 batter or 11 pitcher lineup slots, bench and relievers included,
    /// holds a card whose unique ID is not above zero. Both arrays must already be allocated at
    /// those sizes, as SetDefaultMyTeamData and InitPlayerCard do.
    /// </summary>
    public bool IsEmptyStartingPlayerCard()
    {
        for (int i = 0; i < 15; i++)
        {
            if (m_EquipBatterCardList[i].GetUniqueID() <= 0)
            {
                return true;
            }
        }
        for (int i = 0; i < 11; i++)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() <= 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Lineup types report the array length, empty slots included. Inventory types report unlocked
    /// slots, not filled ones; the cursor getters give the filled counts. ePCT_NONE and any other
    /// value give 0.
    /// </summary>
    public int GetPlayerCardCount(PLAYERCARD_SLOT_TYPE type)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    return m_EquipBatterCardList.Length;
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    return m_EquipPitcherCardList.Length;
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    return m_BatterInvenSlotCount;
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    return m_PitcherInvenSlotCount;
                }
        }
        return 0;
    }
    /// <summary>
    /// Returns the live card object at the index without a range check. An index past the array
    /// throws IndexOutOfRangeException, and after InitPlayerCard an inventory index at or above the
    /// unlocked count can return null. Unknown types give null.
    /// </summary>
    public PlayerCard GetPlayerCard(PLAYERCARD_SLOT_TYPE type, int index)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    return m_EquipBatterCardList[index];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    return m_EquipPitcherCardList[index];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    return m_InventoryBatterCardList[index];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    return m_InventoryPitcherCardList[index];
                }
        }
        return null;
    }
    /// <summary>
    /// Searches lineup batters, lineup pitchers, then the unlocked batter and pitcher inventory
    /// slots, and returns the first card whose unique ID equals UID, or null when none does.
    /// </summary>
    public PlayerCard GetPlayerCardtoUID(uint UID)
    {
        //Stater
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (m_EquipBatterCardList[i].GetUniqueID() == UID)
            {
                return m_EquipBatterCardList[i];
            }
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() == UID)
            {
                return m_EquipPitcherCardList[i];
            }
        }
        //inven
        for (int i = 0; i < m_BatterInvenSlotCount; i++)
        {
            if (m_InventoryBatterCardList[i].GetUniqueID() == UID)
            {
                return m_InventoryBatterCardList[i];
            }
        }
        for (int i = 0; i < m_PitcherInvenSlotCount; i++)
        {
            if (m_InventoryPitcherCardList[i].GetUniqueID() == UID)
            {
                return m_InventoryPitcherCardList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// The same UID search limited to one list, also reporting the slot. slotIndex is 0 both for a
    /// match in slot 0 and for no match, so callers must test the returned card for null before
    /// trusting the index.
    /// </summary>
    public PlayerCard GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE type, uint UID, out int slotIndex)
    {
        slotIndex = 0;
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    for (int i = 0; i < m_EquipBatterCardList.Length; i++)
                    {
                        if (m_EquipBatterCardList[i].GetUniqueID() == UID)
                        {
                            slotIndex = i;
                            return m_EquipBatterCardList[i];
                        }
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
                    {
                        if (m_EquipPitcherCardList[i].GetUniqueID() == UID)
                        {
                            slotIndex = i;
                            return m_EquipPitcherCardList[i];
                        }
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    for (int i = 0; i < m_BatterInvenSlotCount; i++)
                    {
                        if (m_InventoryBatterCardList[i].GetUniqueID() == UID)
                        {
                            slotIndex = i;
                            return m_InventoryBatterCardList[i];
                        }
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    for (int i = 0; i < m_PitcherInvenSlotCount; i++)
                    {
                        if (m_InventoryPitcherCardList[i].GetUniqueID() == UID)
                        {
                            slotIndex = i;
                            return m_InventoryPitcherCardList[i];
                        }
                    }
                }
                break;
        }

        return null;
    }
    /// <summary>
    /// Matches on GetCardID, the table card ID, not on the per-card unique ID, and only looks at
    /// the lineup. When two lineup cards share a card ID, batter slots are checked first and the
    /// lowest slot wins.
    /// </summary>
    public PlayerCard GetEquipPlayerPlayerCardID(uint uiPlayerCardUID)
    {
        //Stater
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (m_EquipBatterCardList[i].GetCardID() == uiPlayerCardUID)
            {
                return m_EquipBatterCardList[i];
            }
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i].GetCardID() == uiPlayerCardUID)
            {
                return m_EquipPitcherCardList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Card-ID variant of the four-list search. The first hit is returned, checking batters, then
    /// pitchers, then batter inventory, then pitcher inventory.
    /// </summary>
    public PlayerCard GetPlayerCardtoCardID(uint uiCardUID)
    {
        //Stater
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (m_EquipBatterCardList[i].GetCardID() == uiCardUID)
            {
                return m_EquipBatterCardList[i];
            }
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i].GetCardID() == uiCardUID)
            {
                return m_EquipPitcherCardList[i];
            }
        }
        //inven
        for (int i = 0; i < m_BatterInvenSlotCount; i++)
        {
            if (m_InventoryBatterCardList[i].GetCardID() == uiCardUID)
            {
                return m_InventoryBatterCardList[i];
            }
        }
        for (int i = 0; i < m_PitcherInvenSlotCount; i++)
        {
            if (m_InventoryPitcherCardList[i].GetCardID() == uiCardUID)
            {
                return m_InventoryPitcherCardList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Builds a complete default roster from a team table row; a teamUID of 0 falls back to
    /// Utility.GetTeamUID for the base player team. If the row is missing, the error is logged and
    /// the method returns before allocating anything, leaving the loaded flag unchanged.
    /// </summary>
    public void SetDefaultMyTeamData(uint teamUID)
    {
        if (teamUID == 0)
        {
            //기본
            teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE, false);
        }
        m_MyTeamID = teamUID;
        BTeamTBL table = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam pTeam = null;
        if (table.FindFromTBL(m_MyTeamID, out pTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_MyTeamID);
            return;
        }

        {
            //선발 타자
            int size = 15;
            // The nine starters take their card IDs and positions from parallel arrays in the team
            // row, so slot i gets m_StartingBatterLineUp[i] at m_BatterPosition[i] with slot
            // number i+1. One BPlayerCardBaseInfo is reinitialized for each card rather than
            // reallocated.
            m_EquipBatterCardList = new PlayerCard[size];
            BPlayerCardBaseInfo basecard = new BPlayerCardBaseInfo();
            int index = 0;
            for (int i = 0; i < 9; ++i)
            {
                basecard.initialize(pTeam.m_StartingBatterLineUp[i], true);
                m_EquipBatterCardList[index] = new PlayerCard();
                m_EquipBatterCardList[index].Clear();
                m_EquipBatterCardList[index].Init(0, pTeam.m_StartingBatterLineUp[i], basecard.GetPlayerID(), m_MyTeamID, 1, index + 1, (int)pTeam.m_BatterPosition[i],
                    basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());
                index++;
            }
            // Bench slots continue the same index, so they get numbers 10 to 15. A slot whose
            // m_SubBatter entry is not above zero stays a cleared card with only its type set.
            for (int i = 0; i < 6; ++i)
            {
                m_EquipBatterCardList[index] = new PlayerCard();
                m_EquipBatterCardList[index].Clear();
                m_EquipBatterCardList[index].SetCardType(1);    //타자
                if (pTeam.m_SubBatter[i] > 0)
                {
                    basecard.initialize(pTeam.m_SubBatter[i], true);
                    m_EquipBatterCardList[index].Init(0, pTeam.m_SubBatter[i], basecard.GetPlayerID(), m_MyTeamID, 1, index + 1, (int)PLAYERCARD_BENCH_POSITION.eTEAM_HOME_BENCH_POSITION_10,
                        basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());
                }
                index++;
            }
        }
        {
            //선발 투수
            int size = 11;
            // Rotation pitchers fill slots 0-4 with numbers 1-5. The other six follow the batter
            // bench pattern and are filled only when the team row lists a sub pitcher.
            m_EquipPitcherCardList = new PlayerCard[size];
            BPlayerCardBaseInfo basecard = new BPlayerCardBaseInfo();
            int index = 0;
            for (int i = 0; i < 5; ++i)
            {
                basecard.initialize(pTeam.m_StartingPitcher[i], true);
                m_EquipPitcherCardList[index] = new PlayerCard();
                m_EquipPitcherCardList[index].Clear();
                m_EquipPitcherCardList[index].Init(0, pTeam.m_StartingPitcher[i], basecard.GetPlayerID(), m_MyTeamID, 2, index + 1, 1,
                    basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());
                index++;
            }
            for (int i = 0; i < 6; ++i)
            {
                m_EquipPitcherCardList[index] = new PlayerCard();
                m_EquipPitcherCardList[index].Clear();
                m_EquipPitcherCardList[index].SetCardType(2);    //투수
                if (pTeam.m_SubPitcher[i] > 0)
                {
                    basecard.initialize(pTeam.m_SubPitcher[i], true);
                    m_EquipPitcherCardList[index].Init(0, pTeam.m_SubPitcher[i], basecard.GetPlayerID(), m_MyTeamID, 2, index + 1, (int)PLAYERCARD_BENCH_POSITION.eTEAM_HOME_BENCH_POSITION_20,
                        basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());
                }
                index++;
            }
        }
        //보유한 타자 카드 목록
        {
            // Both inventories get 50 empty cards here. Slot counts and cursors are left as they
            // were, and the other methods bound their inventory loops by those counts rather than
            // by these array lengths.
            int size = 50;
            m_InventoryBatterCardList = new PlayerCard[size];
            for (int i = 0; i < size; ++i)
            {
                m_InventoryBatterCardList[i] = new PlayerCard();
                m_InventoryBatterCardList[i].Clear();
                m_InventoryBatterCardList[i].SetCardType(3);    //타자
            }
        }
        //보유한 투수 카드 목록
        {
            int size = 50;
            m_InventoryPitcherCardList = new PlayerCard[size];
            for (int i = 0; i < size; ++i)
            {
                m_InventoryPitcherCardList[i] = new PlayerCard();
                m_InventoryPitcherCardList[i].Clear();
                m_InventoryPitcherCardList[i].SetCardType(4);    //투수
            }
        }

        // Marks data ready only after the whole roster has been built.
        m_bIsDataLoaded = true;
    }
    // 카드 장착
    public void SetEquipBatterCard(PlayerCard Card, int idx, int position)
    {
        m_EquipBatterCardList[idx] = Card;
        m_EquipBatterCardList[idx].SetBattingOrder(idx + 1);            //순서
        m_EquipBatterCardList[idx].SetDefensePosition(position);        //포지션
        m_EquipBatterCardList[idx].SetCardType(1);                      //타자
    }
    // 보유 카드
    public void SetInvenBatterCard(PlayerCard Card, int idx)
    {
        m_InventoryBatterCardList[idx] = Card;
        m_InventoryBatterCardList[idx].SetCardType(3);  //보유 카드 타자
    }

    // 카드 장착
    public void SetEquipPitcherCard(PlayerCard Card, int idx, int position)
    {
        m_EquipPitcherCardList[idx] = Card;
        m_EquipPitcherCardList[idx].SetBattingOrder(idx + 1);           //순서
        m_EquipPitcherCardList[idx].SetDefensePosition(position);       //포지션
        m_EquipPitcherCardList[idx].SetCardType(2);                    //투수
    }
    // 보유 카드
    public void SetInvenPitcherCard(PlayerCard Card, int idx)
    {
        m_InventoryPitcherCardList[idx] = Card;
        m_InventoryPitcherCardList[idx].SetCardType(4);    //보유 카드 투수
    }
	// 장착중인 타자 카드 정보
	public void GetEquipBatterCardList(out PlayerCard[] cardList)
	{
		cardList = new PlayerCard[m_EquipBatterCardList.Length];
		for ( int i = 0; i < m_EquipBatterCardList.Length;i++)
		{
			cardList[i] = m_EquipBatterCardList[i];
		}
	}
	// 장착중인 투수 카드 정보
	public void GetEquipPitcherCardList(out PlayerCard[] cardList)
	{
		cardList = new PlayerCard[m_EquipPitcherCardList.Length];
		for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
		{
			cardList[i] = m_EquipPitcherCardList[i];
		}
	}
    //보유타자 카드 리스트
    public void GetInvenBatterCardList(out PlayerCard[] cardList)
    {
		// Copies the unlocked inventory slots, not just the filled ones, so entries from the
		// cursor up to the slot count are empty cards.
		cardList = new PlayerCard[m_BatterInvenSlotCount];
		for (int i = 0; i < m_BatterInvenSlotCount; i++)
		{
			cardList[i] = m_InventoryBatterCardList[i];
		}
	}

    /// <summary>
    /// Merges all four lists and sorts them by unique ID, highest first. For each sorted entry it
    /// also reports which list and index the card came from, so callers can map a selection back to
    /// a slot.
    /// </summary>
    public void GetInvenCardList_SortByUUID(out PlayerCard[] cardList, out PLAYERCARD_SLOT_TYPE[] origSlotType, out int[] origIdx)
    {
        //보유 카드 합치기
		List<PlayerCard> cardArray =new List<PlayerCard>() ;

		// Lineup slots are added even when empty; only inventory entries that are null, meaning
		// slots not yet created, are skipped.
		for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
		{
            cardArray.Add(m_EquipPitcherCardList[i]);
		}

		for (int i = 0; i < m_EquipBatterCardList.Length; i++)
		{
            cardArray.Add(m_EquipBatterCardList[i]);
		}

        for (int i = 0; i < m_PitcherInvenSlotCount; i++)
        {
            if (m_InventoryPitcherCardList[i] != null)
            {
                cardArray.Add(m_InventoryPitcherCardList[i]);
            }
            
        }

        for (int i = 0; i < m_BatterInvenSlotCount; i++)
        {
            if (m_InventoryBatterCardList[i] != null)
            {
                cardArray.Add(m_InventoryBatterCardList[i]);
            }
        }

		//UUID로 정렬
        cardArray.Sort(new PlayerUUIDCompare());

		//원래 슬롯 타자 , 투수 기록 
		origIdx = new int[cardArray.Count];
		origSlotType = new PLAYERCARD_SLOT_TYPE[cardArray.Count];

		// The four passes below fill origIdx and origSlotType from the pitcher lineup, batter
		// lineup, pitcher inventory and batter inventory, in that order. When a unique ID is found
		// in more than one place, the last matching pass wins, and within a pass the highest
		// matching index wins. Example: a card from batter inventory slot 4 that sorts first ends
		// with origIdx[0] = 4 and origSlotType[0] = ePCT_INVEN_BATTER.
		for (int i = 0; i < cardArray.Count; i++)
		{
			for (int j = 0; j < m_EquipPitcherCardList.Length; j++)
			{
				if (cardArray[i].GetUniqueID() < 0) //카드가 없으면..
				{
					origIdx[i] = -1;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
					continue;
				}
				if (cardArray[i].GetUniqueID() == m_EquipPitcherCardList[j].GetUniqueID()) //원래 인덱스
				{
					origIdx[i] = j;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER;
				}
			}
		}
		for (int i = 0; i < cardArray.Count; i++)
		{
			for (int j = 0; j < m_EquipBatterCardList.Length; j++)
			{
				if (cardArray[i].GetUniqueID() < 0) //카드가 없으면..
				{
					origIdx[i] = -1;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
					continue;
				}
				if (cardArray[i].GetUniqueID() == m_EquipBatterCardList[j].GetUniqueID()) //원래 인덱스
				{
					origIdx[i] = j;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
				}
			}
		}
		for (int i = 0; i < cardArray.Count; i++)
		{
			for (int j = 0; j < m_PitcherInvenSlotCount; j++)
			{
                if (m_InventoryPitcherCardList[j] == null)
                    continue;
				if (cardArray[i].GetUniqueID() < 0) //카드가 없으면..
				{
					origIdx[i] = -1;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
					continue;
				}
				if (cardArray[i].GetUniqueID() == m_InventoryPitcherCardList[j].GetUniqueID()) //원래 인덱스
				{
					origIdx[i] = j;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
				}
			}
		}
		for (int i = 0; i < cardArray.Count; i++)
		{
			for (int j = 0; j < m_BatterInvenSlotCount; j++)
			{
                if (m_InventoryBatterCardList[j] == null)
                    continue;
                if (cardArray[i].GetUniqueID() < 0) //카드가 없으면..
				{
					origIdx[i] = -1;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
					continue;
				}
				if (cardArray[i].GetUniqueID() == m_InventoryBatterCardList[j].GetUniqueID())//원래 인덱스
				{
					origIdx[i] = j;
					origSlotType[i] = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER;
				}
			}
		}

		//원래 슬롯 타자 , 투수 로 타입 설정된 배열로변경
		cardList = new PlayerCard[
			m_EquipPitcherCardList.Length +
			m_EquipBatterCardList.Length +
			m_PitcherInvenSlotCount +
			m_BatterInvenSlotCount];
		// cardList is sized from the lineup lengths plus the unlocked slot counts. When null
		// inventory entries were skipped, its tail stays null; cardArray.Count gives the number of
		// real entries.
		for (int i = 0; i < cardArray.Count; i++)
		{
			cardList[i] = cardArray[i];
		}
    }

    /// <summary>
    /// Sorts the unlocked pitcher inventory slots by unique ID, highest first, and maps each back
    /// to its slot. For UIDs 5, 9, 7 in slots 0-2, the result is 9, 7, 5 with origIdx 1, 2, 0.
    /// Equal UIDs all receive the highest matching slot index.
    /// </summary>
    public void GetInvenPitcherCardList_SortByUUID(out PlayerCard[] cardList , out int[] origIdx)
	{
		//보유 카드 합치기
		List <PlayerCard> cardAray = new List<PlayerCard>();
		for (int i = 0; i < m_PitcherInvenSlotCount; i++)
		{
            cardAray.Add(m_InventoryPitcherCardList[i]);
		}

        //UUID로 정렬
		cardAray.Sort(new PlayerUUIDCompare());

		origIdx = new int[cardAray.Count];
		for (int i = 0; i < cardAray.Count; i++)
		{
			for (int j = 0; j < m_PitcherInvenSlotCount; j++)
			{
				if (cardAray[i].GetUniqueID() == m_InventoryPitcherCardList[j].GetUniqueID())//원래 인덱스
				{
					origIdx[i] = j;
				}
			}
		}
		//원래 슬롯 타자 , 투수 로 타입 설정된 배열로변경
		cardList = new PlayerCard[m_PitcherInvenSlotCount];
		for (int i = 0; i < cardAray.Count; i++)
        {
			cardList[i] = cardAray[i];
		}
	}

    /// <summary>
    /// Batter counterpart of GetInvenPitcherCardList_SortByUUID, with the same ordering and the
    /// same last-match rule for origIdx.
    /// </summary>
    public void GetInvenBatterCardList_SortByUUID(out PlayerCard[] cardList, out int[] origIdx)
    {
		//보유 카드 합치기
		List<PlayerCard> cardAray = new List<PlayerCard>();
		for (int i = 0; i < m_BatterInvenSlotCount; i++)
		{
            cardAray.Add(m_InventoryBatterCardList[i]);
		}

		//UUID로 정렬
		cardAray.Sort(new PlayerUUIDCompare());

		origIdx = new int[cardAray.Count];
		for (int i = 0; i < cardAray.Count; i++)
		{
			for (int j = 0; j < m_BatterInvenSlotCount; j++)
			{
				if (cardAray[i].GetUniqueID() == m_InventoryBatterCardList[j].GetUniqueID())//원래 인덱스
				{
					origIdx[i] = j;
				}
			}
		}
		//원래 슬롯 타자 , 투수 로 타입 설정된 배열로변경
		cardList = new PlayerCard[m_BatterInvenSlotCount];
		for (int i = 0; i < cardAray.Count; i++)
		{
			cardList[i] = cardAray[i];
		}
	}
	//보유투수 카드 리스트
	public void GetInvenPitcherCardList(out PlayerCard[] cardList)
    {
		cardList = new PlayerCard[m_PitcherInvenSlotCount];

		for (int i = 0; i < m_PitcherInvenSlotCount; i++)
		{
			cardList[i] = m_InventoryPitcherCardList[i];
		}
    }
    /// <summary>
    /// Card IDs for all 15 batter slots, bench included, in slot order; empty slots contribute
    /// whatever card ID their cleared card reports.
    /// </summary>
    public void GetEquipBatterList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[m_EquipBatterCardList.Length];

        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            sPlayerList[i] = m_EquipBatterCardList[i].GetCardID();
        }
    }
    /// <summary>
    /// Card IDs for all 11 pitcher slots, in slot order.
    /// </summary>
    public void GetEquipPitcherList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[m_EquipPitcherCardList.Length];
        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            sPlayerList[i] = m_EquipPitcherCardList[i].GetCardID();
        }
    }

    /// <summary>
    /// 수비 카드 리스트
    /// </summary>
    /// <param name="sPlayerList"></param>
    public void GetDefenderList(int pitcherRotation, out uint[] sPlayerList)
    {
        sPlayerList = new uint[9];   // 수비수 위치 : 포수, 선발, 1,2,3,유,좌,중,우
        sPlayerList[1] = GetStartingPitcher(pitcherRotation);
        
        for (int i = 0; i < 9; ++i)
        {
            int iPosition = m_EquipBatterCardList[i].GetDefensePosition();     // 포지션 
            switch ((BPLAYER_DEF_POSITION)iPosition)
            {
                case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
                    {
                        sPlayerList[0] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
                case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
                    {
                        sPlayerList[2] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
                case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
                    {
                        sPlayerList[3] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
                case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
                    {
                        sPlayerList[4] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
                case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
                    {
                        sPlayerList[5] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
                case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
                    {
                        sPlayerList[6] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
                case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
                    {
                        sPlayerList[7] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
                case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
                    {
                        sPlayerList[8] = m_EquipBatterCardList[i].GetCardID();
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Card IDs of lineup slots 0-8, which are batting orders 1 to 9.
    /// </summary>
    public void GetStartingBatterList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[9];    //1번부터 9번 타자까지.

        for (int i = 0; i < 9; ++i)
        {
            sPlayerList[i] = m_EquipBatterCardList[i].GetCardID();
        }
    }
    /// <summary>
    /// Reads the card ID at the rotation index. Any index below 11 is accepted, so values 5-10
    /// return pitchers after the rotation, and an index past the array returns 0 instead of
    /// throwing. A negative index still throws.
    /// </summary>
    public uint GetStartingPitcher(int pitcherRotation)
    {
        if (pitcherRotation < m_EquipPitcherCardList.Length)
        {
            return m_EquipPitcherCardList[pitcherRotation].GetCardID();
        }
        return 0;
    }
    /// <summary>
    /// 로테이션 순서대로 가져오기
    /// </summary>
    /// <param name="sPlayerList"></param>
    public void GetStartingPitcherList(out uint[] sPlayerList)
    {
		sPlayerList = new uint[5];   // 1번부터 5번까지 로테이션 순서
		for (int i = 0; i < 5; ++i)
        {
            sPlayerList[i] = m_EquipPitcherCardList[i].GetCardID();
        }
    }

    /// <summary>
    /// 10, 11, 12, 13, 14, 15
    /// </summary>
    /// <param name="sPlayerList"></param>
    public void GetSubBatterList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[6];

        int index = 9;
        for (int i = 0; i < 6; ++i)
        {
            sPlayerList[i] = m_EquipBatterCardList[index].GetCardID();
            ++index;
        }
    }
    /// <summary>
    /// Reads pitcher slots 5 through 10, the six slots after the rotation.
    /// </summary>
    public void GetSubPitcherList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[6];

        int index = 5;
        for (int i = 0; i < 6; ++i)
        {
            sPlayerList[i] = m_EquipPitcherCardList[index].GetCardID();
            ++index;
        }
    }
    /// <summary>
    /// 15, 11 선수 카드 UID
    /// </summary>
    /// <param name="sPlayerList"></param>
    public void GetAllPlayerList(out uint[] sPlayerList)           
    {
        sPlayerList = new uint[26];

        int index = 0;
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            sPlayerList[index] = m_EquipBatterCardList[i].GetCardID();
            ++index;
        }

        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            sPlayerList[index] = m_EquipPitcherCardList[i].GetCardID();
            ++index;
        }
    }

    /// <summary>
    /// 보유 타자 카드 리스트 갱신
    /// </summary>
    /// <param name="index"></param>
    void RefreshInvenBatterCardList(int index)
    {
        for (int i = index; i < m_InvenBatterLastSlotIndex; ++i)
        {
            if (i + 1 == m_InvenBatterLastSlotIndex)
            {
                m_InventoryBatterCardList[i].Clear();
            }
            else
            {
                m_InventoryBatterCardList[i].SetCardInfo(m_InventoryBatterCardList[i + 1]);
            }                
        }
        --m_InvenBatterLastSlotIndex;
    }
    /// <summary>
    /// 보유 투수 카드 리스트 갱신
    /// </summary>
    /// <param name="index"></param>
    void RefreshInvenPitcherCardList(int index)
    {
        for (int i = index; i < m_InvenPitcherLastSlotIndex; ++i)
        {
            if (i + 1 == m_InvenPitcherLastSlotIndex)
            {
                m_InventoryPitcherCardList[i].Clear();
            }
            else
            {
                m_InventoryPitcherCardList[i].SetCardInfo(m_InventoryPitcherCardList[i + 1]);
            }
        }
        --m_InvenPitcherLastSlotIndex;
    }
    /// <summary>
    /// True means there is still room: the cursor is below the unlocked slot count. With 20
    /// unlocked slots holding 20 cards, it returns false.
    /// </summary>
    public bool IsEmptyInvenBatter()
    {
        if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Pitcher counterpart; true while at least one unlocked pitcher slot is free.
    /// </summary>
    public bool IsEmptyInvenPitcher()
    {
        if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// True only when both inventories have a free slot; if either one is full, the result is
    /// false.
    /// </summary>
    public bool IsEmptyInvenSlot()
    {
        if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
        {
            return false;
        }
        if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks whether equipping the inventory card would repeat a value already in the batter
    /// lineup, comparing the short that FindUniqueValue returns for each card ID. The target lineup
    /// slot itself is skipped, so replacing a card with another of the same value is allowed.
    /// </summary>
    public bool IsDuplicationBatterCard(int EquipSlotindex, int invenSlotIndex)
    {
        BPlayerCardTBL table = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        short Index = table.FindUniqueValue(m_InventoryBatterCardList[invenSlotIndex].GetCardID());

        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (i == EquipSlotindex)
                continue;

            if (table.FindUniqueValue(m_EquipBatterCardList[i].GetCardID()) == Index)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Pitcher counterpart of IsDuplicationBatterCard, checked against all 11 pitcher slots except
    /// the target.
    /// </summary>
    public bool IsDuplicationPitcherCard(int EquipSlotindex, int invenSlotIndex)
    {
        BPlayerCardTBL table = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        short Index = table.FindUniqueValue(m_InventoryPitcherCardList[invenSlotIndex].GetCardID());

        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (i == EquipSlotindex)
                continue;

            if (table.FindUniqueValue(m_EquipPitcherCardList[i].GetCardID()) == Index)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Appends a card built from a table row to the inventory chosen by its main position: pitchers
    /// go to the pitcher list and every other position to the batter list. It writes at the cursor
    /// without comparing against the unlocked count, so callers should test IsEmptyInvenBatter or
    /// IsEmptyInvenPitcher first.
    /// </summary>
    public void CreateCard(BPlayerCard pData)
    {
        BPlayerCardBaseInfo basecard = new BPlayerCardBaseInfo();
        basecard.initialize(pData.m_UID, true);

        if (basecard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Clear();
            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init(
                0, pData.m_UID, pData.m_PlayerUID, m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, m_InvenPitcherLastSlotIndex + 1, (int)basecard.GetMainPosition(),
                basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());

            m_InvenPitcherLastSlotIndex++;
        }       
        else
        {
            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Clear();
            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init(
                0, pData.m_UID, pData.m_PlayerUID, m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, m_InvenBatterLastSlotIndex + 1, (int)basecard.GetMainPosition(),
                basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());

            m_InvenBatterLastSlotIndex++;
        }
    }

    /// <summary>
    /// These four methods hand all four arrays plus the unlocked counts to the game data storage,
    /// which does the stamina or record work. The counts tell it how much of each inventory is in
    /// use.
    /// </summary>
    public void MyteamCardPlayerDataFullLeagueStamina()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataFullLeagueStamina(m_EquipBatterCardList, m_EquipPitcherCardList,
            m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }
    public void MyteamCardPlayerDataClearSeasonRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearSeasonRecord(m_EquipBatterCardList, m_EquipPitcherCardList,
            m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }
    public void MyteamCardPlayerDataClearMonthRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearMonthRecord(m_EquipBatterCardList, m_EquipPitcherCardList,
            m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }
    public void MyteamCardPlayerDataClearTodayRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearTodayRecord(m_EquipBatterCardList, m_EquipPitcherCardList,
            m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// 라인업 ----------------------------------------------------------------
    public bool ChangeBatterLineUp(PlayerCard UpdateCard, int nUpdateSlotIndex, int nUpdatePosition)
    {
        m_EquipBatterCardList[nUpdateSlotIndex] = UpdateCard;
        m_EquipBatterCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex + 1);
        m_EquipBatterCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
        return true;
    }
    /// <summary>
    /// Pitcher counterpart; it also leaves the card type unchanged.
    /// </summary>
    public bool ChangePitcherLineUp(PlayerCard UpdateCard, int nUpdateSlotIndex, int nUpdatePosition)
    {
        m_EquipPitcherCardList[nUpdateSlotIndex] = UpdateCard;
        m_EquipPitcherCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex + 1);
        m_EquipPitcherCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
        return true;
    }
    /// <summary>
    /// Finds the first lineup slot whose defense position equals Select2 and writes its index to
    /// nUpdatedSlot, or writes -1 and returns false when no slot holds that position.
    /// </summary>
    public bool GetUpdatedBatterPosition(int Select1, int Select2, out int nUpdatedSlot)
    {
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            if (m_EquipBatterCardList[i].GetDefensePosition() == Select2)
            {
                nUpdatedSlot = i;
                return true;
            }
        }
        nUpdatedSlot = -1;
        return false;
    }
    /// <summary>
    /// Swaps defense positions: Select1 is a slot index and Select2 is a position value. The first
    /// slot holding Select2 receives Select1's old position, and then Select1 takes Select2.
    /// Example: if slot 0 plays catcher and slot 4 plays short, ChangeBatterPosition(0, short)
    /// leaves slot 4 at catcher and slot 0 at short. If no slot holds Select2, only slot 0 changes.
    /// </summary>
    public bool ChangeBatterPosition(int Select1, int Select2)
    {
        int originPosition = m_EquipBatterCardList[Select1].GetDefensePosition();
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            if (m_EquipBatterCardList[i].GetDefensePosition() == Select2)
            {
                m_EquipBatterCardList[i].SetDefensePosition(originPosition);
                break;
            }
        }
        m_EquipBatterCardList[Select1].SetDefensePosition(Select2);

        return true;
    }

    /// <summary>
    /// Moves a lineup batter to the end of the batter inventory. The card data is copied into a
    /// temporary object first because the lineup card is cleared in place. The emptied slot keeps
    /// its order and position, so the lineup shape is unchanged. No free-slot check is made here.
    /// </summary>
    public bool MoveBatterToInven(int Select1)
    {
        PlayerCard tempCard = new PlayerCard();
        tempCard.SetCardInfo(m_EquipBatterCardList[Select1]);
        //선발 타자 카드 슬롯 초기화
        m_EquipBatterCardList[Select1].Clear();
        m_EquipBatterCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
        m_EquipBatterCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());
        m_EquipBatterCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());
        //보유카드 인덱스에 추가
        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCardInfo(tempCard);
        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        // The post-increment writes batting order 0 to the new inventory card and only then
        // advances the cursor past it.
        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex++].SetBattingOrder(0);

        return true;
    }

    /// <summary>
    /// Swaps card objects between lineup slot Select1 and inventory slot Select2. The incoming card
    /// takes the outgoing card's order and position; the outgoing card gets position -1 and order
    /// 0.
    /// </summary>
    public bool ChangeBatter(int Select1, int Select2)
    {
        PlayerCard tempCard = m_EquipBatterCardList[Select1];
        
        m_EquipBatterCardList[Select1] = m_InventoryBatterCardList[Select2];
        m_EquipBatterCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
        m_EquipBatterCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());
        m_EquipBatterCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());

        m_InventoryBatterCardList[Select2] = tempCard;
        m_InventoryBatterCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        m_InventoryBatterCardList[Select2].SetDefensePosition(-1);
        m_InventoryBatterCardList[Select2].SetBattingOrder(0);

        // When the card that came out of the lineup fails the positive unique ID test, it is
        // removed from the inventory and the remaining cards are compacted, so no blank entry is
        // left among the packed cards.
        if (m_InventoryBatterCardList[Select2].GetUniqueID() <= 0)
            RefreshInvenBatterCardList(Select2);

        return true;
    }

    /// <summary>
    /// Undoes one enchant step on an inventory card: the chosen stat drops by one and the current
    /// enchant count decreases. Lineup types fall through and change nothing.
    /// </summary>
    public void DecPlayerCardStat(PLAYERCARD_SLOT_TYPE ePlayerSlot, int SlotIndex, byte btDecStatCategory)
    {
        switch(ePlayerSlot)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[SlotIndex].AddStatus((PLAYERCARD_ADD_STAT)btDecStatCategory, -1);
                m_InventoryBatterCardList[SlotIndex].DecCurrentEnchant();
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[SlotIndex].AddStatus((PLAYERCARD_ADD_STAT)btDecStatCategory, -1);
                m_InventoryPitcherCardList[SlotIndex].DecCurrentEnchant();
                break;
        }
    }
    /// <summary>
    /// Clears the slot and then compacts the batter inventory, so each later card moves down one
    /// index and the cursor drops by one.
    /// </summary>
    public bool RemoveInvenBatter(int Select1)
    {
        m_InventoryBatterCardList[Select1].Clear();

        RefreshInvenBatterCardList(Select1);

        return true;
    }
    /// <summary>
    /// Swaps two lineup pitchers while each slot keeps its own order and position, so only the
    /// cards move. Example: swapping slot 0 (order 1) with slot 6 (order 7) puts the card from slot
    /// 6 at order 1 and the card from slot 0 at order 7.
    /// </summary>
    public bool ChangePitcherLineUp(int Select1, int Select2)
    {
        int originStartingTurning = m_EquipPitcherCardList[Select1].GetBattingOrder();
        int originPosition = m_EquipPitcherCardList[Select1].GetDefensePosition();

        // Despite the names, updatePosition holds Select2's batting order and updatedPosition
        // holds its defense position.
        int updatePosition = m_EquipPitcherCardList[Select2].GetBattingOrder();
        int updatedPosition = m_EquipPitcherCardList[Select2].GetDefensePosition();

        PlayerCard tempCard = m_EquipPitcherCardList[Select1];

        m_EquipPitcherCardList[Select1] = m_EquipPitcherCardList[Select2];
        m_EquipPitcherCardList[Select1].SetBattingOrder(originStartingTurning);
        m_EquipPitcherCardList[Select1].SetDefensePosition(originPosition);

        m_EquipPitcherCardList[Select2] = tempCard;
        m_EquipPitcherCardList[Select2].SetBattingOrder(updatePosition);
        m_EquipPitcherCardList[Select2].SetDefensePosition(updatedPosition);

        return true;
    }
    /// <summary>
    /// Pitcher counterpart of ChangeBatter. The incoming card inherits order and position the same
    /// way, and the inventory is compacted when the outgoing card has no positive unique ID.
    /// </summary>
    public bool ChangePitcher(int Select1, int Select2)
    {
        PlayerCard tempCard = m_EquipPitcherCardList[Select1];
        m_EquipPitcherCardList[Select1] = m_InventoryPitcherCardList[Select2];
        m_EquipPitcherCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
        m_EquipPitcherCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());
        m_EquipPitcherCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());

        m_InventoryPitcherCardList[Select2] = tempCard;
        m_InventoryPitcherCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        m_InventoryPitcherCardList[Select2].SetDefensePosition(-1);
        m_InventoryPitcherCardList[Select2].SetBattingOrder(0);

        if (m_InventoryPitcherCardList[Select2].GetUniqueID() <= 0)
            RefreshInvenPitcherCardList(Select2);

        return true;
    }
    /// <summary>
    /// Pitcher counterpart of MoveBatterToInven. The lineup slot is emptied in place but keeps its
    /// order and position, and the card is appended at the pitcher cursor.
    /// </summary>
    public bool MovePitcherToInven(int Select1)
    {
        PlayerCard tempCard = new PlayerCard();
        tempCard.SetCardInfo(m_EquipPitcherCardList[Select1]);
        //선발 투수 카드 슬롯 초기화
        m_EquipPitcherCardList[Select1].Clear();
        m_EquipPitcherCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
        m_EquipPitcherCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());
        m_EquipPitcherCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());
        //보유카드 인덱스에 추가
        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCardInfo(tempCard);
        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex++].SetBattingOrder(0);

        return true;
    }

    /// <summary>
    /// Clears the slot and compacts the pitcher inventory from Select1.
    /// </summary>
    public bool RemoveInvenPitcher(int Select1)
    {
        m_InventoryPitcherCardList[Select1].Clear();

        RefreshInvenPitcherCardList(Select1);

        return true;
    }

    /// <summary>
    /// Finds the card by list type and UID, then empties its data and record. For the two inventory
    /// types the list is compacted; a lineup card is emptied where it stands. The UID must exist in
    /// that list, because the returned card is used directly.
    /// </summary>
    public void ClearCardotoUID(PLAYERCARD_SLOT_TYPE type, int uid)
    {
        int slotIndex = -1;
        PlayerCard card = GetPlayerCardtoUID(type, (uint)uid, out slotIndex);
        card.Clear();
        card.ClearRecord();
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER: RefreshInvenBatterCardList(slotIndex); break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER: RefreshInvenPitcherCardList(slotIndex); break;
        }
    }

    /// <summary>
    /// 카드 경험치 최신화 
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="targetIndex"></param>
    /// <param name="fExp"></param>
    /// <returns></returns>
    public bool AddPlayerCardExp(PLAYERCARD_SLOT_TYPE targetType, int targetIndex, float fExp)
    {
        PlayerCard card = null;
        switch (targetType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER: card = m_EquipBatterCardList[targetIndex]; break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER: card = m_EquipPitcherCardList[targetIndex]; break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER: card = m_InventoryBatterCardList[targetIndex]; break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER: card = m_InventoryPitcherCardList[targetIndex]; break;
        }
        card.AddExp(fExp);

        return true;
    }
    /// <summary>
    /// Mixes two batter inventory cards into a new one. The base card in select1 is copied first
    /// because the slots are compacted before the new card is written. When the new card ID is
    /// missing from the card table, null is returned and the inventory is unchanged.
    /// </summary>
    public PlayerCard BatterCardMix(int select1, int select2, int nNewCardUID, int nNewPlayerCardUID, byte btStackEnchant)
    {
        PlayerCard tempCard = new PlayerCard();
        //업그레이드된 카드의 재료가 되는 카드
        tempCard.SetCardInfo(m_InventoryBatterCardList[select1]);
        BPlayerCardTBL table = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerCard pData = null;
        table.FindFromTBL((uint)nNewPlayerCardUID, out pData);
        if (pData != null)
        {
            //서버에서 사용 처리 후 삭제에 실패할경우 애매해지므로 목표카드 합성 후 2장 사용 처리
            uint original2UID = m_InventoryBatterCardList[select2].GetUniqueID();
            // select2's UID is read before the first removal because compaction shifts slots.
            // Example: with the cursor at 5, select1 1 and select2 3, removing slot 1 moves the
            // select2 card to slot 2. The UID search finds it there for the second removal,
            // leaving the cursor at 3, and the new card is written at slot 3.
            RefreshInvenBatterCardList(select1);
            int slotIndex2 = 0;
            GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, original2UID, out slotIndex2);
            RefreshInvenBatterCardList(slotIndex2);

            BPlayerCardBaseInfo basecard = new BPlayerCardBaseInfo();
            basecard.initialize(pData.m_UID, true);
            // The mixed card goes in at the cursor with nNewCardUID and nNewPlayerCardUID. It then
            // gets the accrued enchant count and each add-stat of the base card.
            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Clear();
            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init((uint)nNewCardUID, (uint)nNewPlayerCardUID, pData.m_PlayerUID, m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER,
                m_InvenBatterLastSlotIndex + 1, (int)basecard.GetMainPosition(),
                basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());
            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAccrueEnchant(btStackEnchant);
            //기존에 강화된 스텟 연결
            for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
            {
                m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].AddStatus((PLAYERCARD_ADD_STAT)i, tempCard.GetAddStatus((PLAYERCARD_ADD_STAT)i));
            }

            // Advance the cursor, then return the live card just written.
            m_InvenBatterLastSlotIndex++;
            return m_InventoryBatterCardList[m_InvenBatterLastSlotIndex - 1];
        }

        return null;
    }
    /// <summary>
    /// Pitcher counterpart of BatterCardMix: copy the base card, remove both materials, then append
    /// the new card.
    /// </summary>
    public PlayerCard PitcherCardMix(int select1, int select2, int nNewCardUID, int nNewPlayerCardUID, byte btStackEnchant)
    {
        PlayerCard tempCard = new PlayerCard();
        //업그레이드된 카드의 재료가 되는 카드
        tempCard.SetCardInfo(m_InventoryPitcherCardList[select1]);
        //업그레이드된 카드 넣어주기
        BPlayerCardTBL table = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerCard pData = null;
        table.FindFromTBL((uint)nNewPlayerCardUID, out pData);
        if (pData != null)
        {
            //서버에서 사용 처리 후 삭제에 실패할경우 애매해지므로 목표카드 합성 후 2장 사용 처리
            uint original2UID = m_InventoryPitcherCardList[select2].GetUniqueID();
            // As in the batter version, the second material is found again by UID because the
            // first removal shifted the slots.
            RefreshInvenPitcherCardList(select1);
            int slotIndex2 = 0;
            GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, original2UID, out slotIndex2);
            RefreshInvenPitcherCardList(slotIndex2);

            BPlayerCardBaseInfo basecard = new BPlayerCardBaseInfo();
            basecard.initialize(pData.m_UID, true);
            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Clear();
            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init((uint)nNewCardUID, (uint)nNewPlayerCardUID, pData.m_PlayerUID, m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER,
                m_InvenPitcherLastSlotIndex + 1, (int)basecard.GetMainPosition(),
                basecard.GetRandomCondition(), basecard.GetCommonStamina(), basecard.GetMaxExp());
            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAccrueEnchant(btStackEnchant);
            //기존에 강화된 스텟 연결
            for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
            {
                m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].AddStatus((PLAYERCARD_ADD_STAT)i, tempCard.GetAddStatus((PLAYERCARD_ADD_STAT)i));
            }

            m_InvenPitcherLastSlotIndex++;
            return m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex - 1];
        }

        return null;
    }

    /// <summary>
    /// Maps a stat index chosen for an enchant to the stat enum for the card's role: batters use
    /// 0-5 and pitchers 0-4. Any other index or list type falls back to B_LCONTACT.
    /// </summary>
    public PLAYERCARD_ADD_STAT GetAddStatus(PLAYERCARD_SLOT_TYPE targetType, int selectedStat)
    {
        switch (targetType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                switch (selectedStat)
                {
                    case 0: return PLAYERCARD_ADD_STAT.B_LCONTACT;
                    case 1: return PLAYERCARD_ADD_STAT.B_RCONTACT;
                    case 2: return PLAYERCARD_ADD_STAT.B_POWER;
                    case 3: return PLAYERCARD_ADD_STAT.C_SPEED;
                    case 4: return PLAYERCARD_ADD_STAT.C_THROW;
                    case 5: return PLAYERCARD_ADD_STAT.B_DEFENCE;
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                switch (selectedStat)
                {
                    case 0: return PLAYERCARD_ADD_STAT.P_CONTROL;
                    case 1: return PLAYERCARD_ADD_STAT.P_SPEED;
                    case 2: return PLAYERCARD_ADD_STAT.C_STAMINA;
                    case 3: return PLAYERCARD_ADD_STAT.C_RECOVERY;
                    case 4: return PLAYERCARD_ADD_STAT.C_MENTAL;
                }
                break;
        }
        return PLAYERCARD_ADD_STAT.B_LCONTACT;
    }


    /// <summary>
    /// Applies an enchant result to a card. On success the selected stat rises by one, and a normal
    /// enchant also raises the enchant count. A normal enchant resets current experience to 0
    /// whether it succeeded or not, while an extra enchant leaves the enchant count and experience
    /// alone. selectedStat is cast straight to the stat enum here. Always returns true.
    /// </summary>
    public bool SendPlayerCardEnchant(PLAYERCARD_SLOT_TYPE targetType, int targetIndex, int selectedStat, byte btSuccess, bool bExtraEnchant = false)
    {
        switch (targetType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    if (btSuccess == (byte)UpgradeCallBack.RESULT_CODE.Success)
                    {
                        if (!bExtraEnchant)
                            m_EquipBatterCardList[targetIndex].AddCurrentEnchant();

                        m_EquipBatterCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }
                    if (!bExtraEnchant)
                        m_EquipBatterCardList[targetIndex].SetCurrentExp(0.0f);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    if (btSuccess == (byte)UpgradeCallBack.RESULT_CODE.Success)
                    {
                        if (!bExtraEnchant)
                            m_EquipPitcherCardList[targetIndex].AddCurrentEnchant();

                        m_EquipPitcherCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }
                    if (!bExtraEnchant)
                        m_EquipPitcherCardList[targetIndex].SetCurrentExp(0.0f);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    if (btSuccess == (byte)UpgradeCallBack.RESULT_CODE.Success)
                    {
                        if (!bExtraEnchant)
                            m_InventoryBatterCardList[targetIndex].AddCurrentEnchant();

                        m_InventoryBatterCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }
                    if (!bExtraEnchant)
                        m_InventoryBatterCardList[targetIndex].SetCurrentExp(0.0f);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    if (btSuccess == (byte)UpgradeCallBack.RESULT_CODE.Success)
                    {
                        if (!bExtraEnchant)
                            m_InventoryPitcherCardList[targetIndex].AddCurrentEnchant();

                        m_InventoryPitcherCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }
                    if (!bExtraEnchant)
                        m_InventoryPitcherCardList[targetIndex].SetCurrentExp(0.0f);
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// 기록 관리
    /// </summary>
    /// 
    public PlayerRecord GetMyTeamRecord()
    {
        return m_TeamRecord;
    }

    /// <summary>
    /// Rebuilds the team record. Each category is zeroed and then summed over the lineup cards and
    /// the unlocked inventory slots, using today, month or total values by calc type. Any other
    /// calc type leaves every category at 0.
    /// </summary>
    public void CalcMyTeamRecord(E_RECORD_CALC_TYPE eCalcType)
    {
        for (int i = 0; (int)PLAYERCARD_RECORD.MAX > i; ++i)
        {
            m_TeamRecord.m_Record[i] = 0;

            if (eCalcType == E_RECORD_CALC_TYPE.eRCT_TODAY)
            {
                for (int slotIndex = 0; m_EquipBatterCardList.Length > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_EquipBatterCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i);
                }

                for (int slotIndex = 0; m_EquipPitcherCardList.Length > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_EquipPitcherCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i);
                }

                for (int slotIndex = 0; m_BatterInvenSlotCount > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_InventoryBatterCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i);
                }
                for (int slotIndex = 0; m_PitcherInvenSlotCount > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_InventoryPitcherCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i);
                }
            }
            else if (eCalcType == E_RECORD_CALC_TYPE.eRCT_MONTH)
            {
                for (int slotIndex = 0; m_EquipBatterCardList.Length > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_EquipBatterCardList[slotIndex].GetMonthRecordValue((PLAYERCARD_RECORD)i);
                }

                for (int slotIndex = 0; m_EquipPitcherCardList.Length > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_EquipPitcherCardList[slotIndex].GetMonthRecordValue((PLAYERCARD_RECORD)i);
                }

                for (int slotIndex = 0; m_BatterInvenSlotCount > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_InventoryBatterCardList[slotIndex].GetMonthRecordValue((PLAYERCARD_RECORD)i);
                }
                for (int slotIndex = 0; m_PitcherInvenSlotCount > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_InventoryPitcherCardList[slotIndex].GetMonthRecordValue((PLAYERCARD_RECORD)i);
                }
            }
            else if (eCalcType == E_RECORD_CALC_TYPE.eRCT_SEASON)
            {
                for (int slotIndex = 0; m_EquipBatterCardList.Length > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_EquipBatterCardList[slotIndex].GetTotalRecordValue((PLAYERCARD_RECORD)i);
                }

                for (int slotIndex = 0; m_EquipPitcherCardList.Length > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_EquipPitcherCardList[slotIndex].GetTotalRecordValue((PLAYERCARD_RECORD)i);
                }

                for (int slotIndex = 0; m_BatterInvenSlotCount > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_InventoryBatterCardList[slotIndex].GetTotalRecordValue((PLAYERCARD_RECORD)i);
                }
                for (int slotIndex = 0; m_PitcherInvenSlotCount > slotIndex; ++slotIndex)
                {
                    m_TeamRecord.m_Record[i] += m_InventoryPitcherCardList[slotIndex].GetTotalRecordValue((PLAYERCARD_RECORD)i);
                }
            }
        }
    }

    /// <summary>
    /// Adds each card's today record into its total and month records. Today values are not reset
    /// here, so calling it twice for one game adds them twice.
    /// </summary>
    public void CalcMyTeamRecordOnGame()
    {
        for (int i = 0; (int)PLAYERCARD_RECORD.MAX > i; ++i)
        {
            for (int slotIndex = 0; m_EquipBatterCardList.Length > slotIndex; ++slotIndex)
            {
                m_EquipBatterCardList[slotIndex].AddTotalRecord((PLAYERCARD_RECORD)i, m_EquipBatterCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
                m_EquipBatterCardList[slotIndex].AddMonthRecord((PLAYERCARD_RECORD)i, m_EquipBatterCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
            }

            for (int slotIndex = 0; m_EquipPitcherCardList.Length > slotIndex; ++slotIndex)
            {
                m_EquipPitcherCardList[slotIndex].AddTotalRecord((PLAYERCARD_RECORD)i, m_EquipPitcherCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
                m_EquipPitcherCardList[slotIndex].AddMonthRecord((PLAYERCARD_RECORD)i, m_EquipPitcherCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
            }

            for (int slotIndex = 0; m_BatterInvenSlotCount > slotIndex; ++slotIndex)
            {
                m_InventoryBatterCardList[slotIndex].AddTotalRecord((PLAYERCARD_RECORD)i, m_InventoryBatterCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
                m_InventoryBatterCardList[slotIndex].AddMonthRecord((PLAYERCARD_RECORD)i, m_InventoryBatterCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
            }
            for (int slotIndex = 0; m_PitcherInvenSlotCount > slotIndex; ++slotIndex)
            {
                m_InventoryPitcherCardList[slotIndex].AddTotalRecord((PLAYERCARD_RECORD)i, m_InventoryPitcherCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
                m_InventoryPitcherCardList[slotIndex].AddMonthRecord((PLAYERCARD_RECORD)i, m_InventoryPitcherCardList[slotIndex].GetTodayRecordValue((PLAYERCARD_RECORD)i));
            }
        }
    }

    /// <summary>
    /// Stores the enchant target. The slot index is kept as given, so the selection follows the
    /// slot rather than the card if cards shift later.
    /// </summary>
    public void SetEnchantTargetCard(PLAYERCARD_SLOT_TYPE type, int slotIndex)
    {
        m_EnchantTargetCardType = type;
        m_EnchantTargetCardSlotIndex = slotIndex;
    }

    public void ClearEnchantTargetCard()
    {
        m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        m_EnchantTargetCardSlotIndex = -1;
    }

    public PLAYERCARD_SLOT_TYPE GetEnchantTargetCardType()
    {
        return m_EnchantTargetCardType;
    }

    public int GetEnchantTargetCardSlotIndex()
    {
        return m_EnchantTargetCardSlotIndex;
    }

    /// <summary>
    /// Prepares empty containers before CreateCard fills them: 15 and 11 lineup slots, and
    /// inventories sized at their table maximum, with card objects only for the currently unlocked
    /// count. Cursors are not reset here; Clear is what sets them to 0 so the next CreateCard
    /// writes at slot 0.
    /// </summary>
    public void InitPlayerCard()
    {
        //장착 타자 카드
        {
            int size = 15;
            m_EquipBatterCardList = new PlayerCard[size];
            for (int i = 0; i < size; ++i)
            {
                m_EquipBatterCardList[i] = new PlayerCard();
                m_EquipBatterCardList[i].Clear();
                m_EquipBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);    //타자

            }
        }

        //장착 투수 카드
        {
            int size = 11;
            m_EquipPitcherCardList = new PlayerCard[size];
            for (int i = 0; i < size; ++i)
            {
                m_EquipPitcherCardList[i] = new PlayerCard();
                m_EquipPitcherCardList[i].Clear();
                m_EquipPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);    //투수            
            }
        }

        BGameCommonTBL gameCommonTable = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        {
            // The maximum comes from the common table and the unlocked count from personal info.
            // Slots from the count up to the maximum stay null until AddInvenSlotExtend creates
            // them.
            m_BatterInvenSlotCountMax = (int)gameCommonTable.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_HITTER_MAX);

            m_BatterInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
            m_InventoryBatterCardList = new PlayerCard[m_BatterInvenSlotCountMax];
            for (int i = 0; i < m_BatterInvenSlotCount; ++i)
            {
                m_InventoryBatterCardList[i] = new PlayerCard();
                m_InventoryBatterCardList[i].Clear();
                m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);    //타자
            }
        }
        //보유한 투수 카드 목록
        {
            m_PitcherInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;

            m_PitcherInvenSlotCountMax = (int)gameCommonTable.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX);
            m_InventoryPitcherCardList = new PlayerCard[m_PitcherInvenSlotCountMax];
            for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
            {
                m_InventoryPitcherCardList[i] = new PlayerCard();
                m_InventoryPitcherCardList[i].Clear();
                m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);    //투수
            }
        }
    }

    /// <summary>
    /// Re-reads the unlocked count for one inventory and creates cards for newly unlocked null
    /// slots; slots that already hold a card are kept. The count read must not exceed the array
    /// length set from the table maximum.
    /// </summary>
    public void AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE type)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    m_BatterInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
                    for (int i = 0; i < m_BatterInvenSlotCount; ++i)
                    {
                        if (m_InventoryBatterCardList[i] == null)
                        {
                            m_InventoryBatterCardList[i] = new PlayerCard();
                            m_InventoryBatterCardList[i].Clear();
                            m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);    //타자
                        }
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_PitcherInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;
                    for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
                    {
                        if (m_InventoryPitcherCardList[i] == null)
                        {
                            m_InventoryPitcherCardList[i] = new PlayerCard();
                            m_InventoryPitcherCardList[i].Clear();
                            m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);    //투수
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds one card from stored fields. btCardType arrives one below the PLAYERCARD_SLOT_TYPE
    /// value it selects, so it is incremented first. Lineup types write into the given slot with
    /// slot number btSlotIndex+1. Inventory types ignore the slot for placement, append at the
    /// cursor, and return null when no unlocked slot is free. Any other type marks data as loaded
    /// and returns null.
    /// </summary>
    public PlayerCard CreateCard(byte btCardType, int nCardUID, int nPlayerCardUID, byte btSlotIndex, byte btPosition, byte btCondition, byte btAccrueEnchant,
        byte btEnchant, float fExp, byte btStamina, uint uiPlayerUID, uint uiMyTeamID, int[] arrAddStatus, int nSkillSlot = 0, byte btExtraEnchant = 0)
    {
        BPlayerCardBaseInfo basecard = new BPlayerCardBaseInfo();
        basecard.initialize((uint)nPlayerCardUID, true);

        btCardType++;

        switch ((PLAYERCARD_SLOT_TYPE)btCardType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    // The base-info stamina passed to Init is then replaced by btStamina for both
                    // league and plain stamina. Skills in the first nSkillSlot slots are
                    // initialized with 0, and add-stats are copied by index.
                    m_EquipBatterCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex + 1, btPosition, btCondition, basecard.GetCommonStamina(), basecard.GetMaxExp());
                    m_EquipBatterCardList[btSlotIndex].SetCurrentExp(fExp);
                    m_EquipBatterCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
                    m_EquipBatterCardList[btSlotIndex].SetCurrentExtraEnchant(btExtraEnchant);
                    m_EquipBatterCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_EquipBatterCardList[btSlotIndex].SetLeagueStamina(btStamina);
                    m_EquipBatterCardList[btSlotIndex].SetStamina(btStamina);
                    for(int i = 0; i < nSkillSlot; i++)
                    {
                        m_EquipBatterCardList[btSlotIndex].GetSkillManager().InitSkill(i, 0);
                    }
                    for (int i = 0; i < arrAddStatus.Length; i++)
                        m_EquipBatterCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);

                    return m_EquipBatterCardList[btSlotIndex];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex + 1, btPosition, btCondition, basecard.GetCommonStamina(), basecard.GetMaxExp());
                    m_EquipPitcherCardList[btSlotIndex].SetCurrentExp(fExp);
                    m_EquipPitcherCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
                    m_EquipPitcherCardList[btSlotIndex].SetCurrentExtraEnchant(btExtraEnchant);
                    m_EquipPitcherCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_EquipPitcherCardList[btSlotIndex].SetLeagueStamina(btStamina);
                    m_EquipPitcherCardList[btSlotIndex].SetStamina(btStamina);
                    for (int i = 0; i < nSkillSlot; i++)
                    {
                        m_EquipPitcherCardList[btSlotIndex].GetSkillManager().InitSkill(i, 0);
                    }
                    for (int i = 0; i < arrAddStatus.Length; i++)
                        m_EquipPitcherCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);

                    return m_EquipPitcherCardList[btSlotIndex];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
                    {
                        return null;
                    }
                    // Here btSlotIndex is passed through unchanged, not offset by one as in the
                    // lineup cases.
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex, btPosition, btCondition, basecard.GetCommonStamina(), basecard.GetMaxExp());
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentEnchant(btEnchant);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentExtraEnchant(btExtraEnchant);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentExp(fExp);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetLeagueStamina(btStamina);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetStamina(btStamina);

                    for (int i = 0; i < nSkillSlot; i++)
                    {
                        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].GetSkillManager().InitSkill(i, 0);
                    }
                    for (int i = 0; i < arrAddStatus.Length; i++)
                        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);

                    m_InvenBatterLastSlotIndex++;

                    return m_InventoryBatterCardList[m_InvenBatterLastSlotIndex - 1];
                }

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
                    {
                        return null;
                    }
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex, btPosition, btCondition, basecard.GetCommonStamina(), basecard.GetMaxExp());
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentEnchant(btEnchant);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentExtraEnchant(btExtraEnchant);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentExp(fExp);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetLeagueStamina(btStamina);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetStamina(btStamina);

                    for (int i = 0; i < nSkillSlot; i++)
                    {
                        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].GetSkillManager().InitSkill(i, 0);
                    }
                    for (int i = 0; i < arrAddStatus.Length; i++)
                        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);

                    m_InvenPitcherLastSlotIndex++;

                    return m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex - 1];
                }

            default:
                basecard = null;
                m_bIsDataLoaded = true;
                return null;
        }
    }
	/// <summary>
	/// Gives each lineup slot without a defense position (a negative value) a usable one. The
	/// method starts from all defensive positions except pitcher and removes those already held.
	/// Unplaced batter slots then take the remaining positions in slot order, and once those run
	/// out they get the bench value. Example: if only short is free and slots 9 and 10 are
	/// unplaced, slot 9 gets short and slot 10 gets the bench.
	/// </summary>
	public void MakeEmptySlotLineUp()
	{
		List<BPLAYER_DEF_POSITION> emptyPositions = new List<BPLAYER_DEF_POSITION>();
		for (int i = 0; i < (int)BPLAYER_DEF_POSITION.COUNT; i++)
			if(i != (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			emptyPositions.Add((BPLAYER_DEF_POSITION)i);

		int MAX_POSITION_SIZE = 15;

		for (int i = 0; i < MAX_POSITION_SIZE; i++)
		{
			if (0 <= m_EquipBatterCardList[i].GetDefensePosition())
			{
				// List.Remove drops one matching entry and ignores values not in the list.
				emptyPositions.Remove((BPLAYER_DEF_POSITION)m_EquipBatterCardList[i].GetDefensePosition());
			}
		}

		int positionIndex = 0;
		for (int i = 0; i < MAX_POSITION_SIZE; i++)
		{
			if (0 > m_EquipBatterCardList[i].GetDefensePosition())
			{
				m_EquipBatterCardList[i].SetBattingOrder(i + 1);
				if (emptyPositions.Count > 0 &&
					positionIndex < emptyPositions.Count)
				{
					m_EquipBatterCardList[i].SetDefensePosition((int)emptyPositions[positionIndex++]);
				}
				else
				{
					m_EquipBatterCardList[i].SetDefensePosition((int)PLAYERCARD_BENCH_POSITION.eTEAM_HOME_BENCH_POSITION_10);
				}
			}
		}

		// Unplaced pitchers in slots 0-4 get the pitcher position, and those in slots 5-10 get the
		// bench value. Only unplaced slots get a new order.
		MAX_POSITION_SIZE = 11;
		for (int i = 0; i < MAX_POSITION_SIZE; i++)
		{
			if (0 > m_EquipPitcherCardList[i].GetDefensePosition())
			{
				if (i <= 4)
				{
					m_EquipPitcherCardList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
				}
				else
				{
					m_EquipPitcherCardList[i].SetDefensePosition((int)PLAYERCARD_BENCH_POSITION.eTEAM_HOME_BENCH_POSITION_20);
				}
				m_EquipPitcherCardList[i].SetBattingOrder(i + 1);
			}
		}

		emptyPositions = null;
	}

	/// <summary>
	/// Sets condition on the card at the slot; unknown types are ignored. The update methods below
	/// share this shape and differ only in the setter they call.
	/// </summary>
	public void UpdateCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    m_EquipBatterCardList[nSlotIndex].SetCondition(nCondition);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[nSlotIndex].SetCondition(nCondition);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    m_InventoryBatterCardList[nSlotIndex].SetCondition(nCondition);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_InventoryPitcherCardList[nSlotIndex].SetCondition(nCondition);
                }
                break;
        }
    }

    /// <summary>
    /// Writes league stamina through SetLeagueStamina, the value LeagueGameResult and
    /// LeaguePitcherResult report.
    /// </summary>
    public void UpdateStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    m_EquipBatterCardList[nSlotIndex].SetLeagueStamina(nStamina);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    m_InventoryBatterCardList[nSlotIndex].SetLeagueStamina(nStamina);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_InventoryPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina);
                }
                break;
        }
    }
    /// <summary>
    /// 게이지 없는 스태미나 갱신
    /// </summary>
    /// <param name="eSlotType"></param>
    /// <param name="nSlotIndex"></param>
    /// <param name="nStamina"></param>
    public void UpdateExStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    m_EquipBatterCardList[nSlotIndex].SetStamina(nStamina);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[nSlotIndex].SetStamina(nStamina);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    m_InventoryBatterCardList[nSlotIndex].SetStamina(nStamina);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_InventoryPitcherCardList[nSlotIndex].SetStamina(nStamina);
                }
                break;
        }
    }
    /// <summary>
    /// Writes the ExCondition field, not the condition set by UpdateCondition.
    /// </summary>
    public void UpdateExCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    m_EquipBatterCardList[nSlotIndex].SetExCondition(nCondition);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[nSlotIndex].SetExCondition(nCondition);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    m_InventoryBatterCardList[nSlotIndex].SetExCondition(nCondition);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_InventoryPitcherCardList[nSlotIndex].SetExCondition(nCondition);
                }
                break;
        }
    }
    /// <summary>
    /// Replaces current experience with fExp instead of adding to it, unlike AddPlayerCardExp.
    /// </summary>
    public void UpdateExp(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, float fExp)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    m_EquipBatterCardList[nSlotIndex].SetCurrentExp(fExp);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[nSlotIndex].SetCurrentExp(fExp);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    m_InventoryBatterCardList[nSlotIndex].SetCurrentExp(fExp);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_InventoryPitcherCardList[nSlotIndex].SetCurrentExp(fExp);
                }
                break;
        }
    }

    /// <summary>
    /// Collects league results for lineup cards with a positive unique ID that actually played:
    /// batters need a BATS value above 0 and pitchers a PITCHCOUNT above 0. Batters report BATS;
    /// pitchers report OUTS plus current league stamina. Values are cast to byte, so a count of 300
    /// would wrap to 44. Inventory cards are not reported.
    /// </summary>
    public void LeagueGameResult(out List<CardGameRecordBatter> BatterRecord, out List<CardGameRecordPitcher> PitcherRecord)
    {
        BatterRecord = new List<CardGameRecordBatter>();
        PitcherRecord = new List<CardGameRecordPitcher>();

        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            if(m_EquipBatterCardList[i].GetUniqueID() > 0)
            {
                PlayerRecord record = m_EquipBatterCardList[i].GetTodayRecord();

                //출전을 한 카드만 정산한다.
                if (record.m_Record[(int)PLAYERCARD_RECORD.BATS] > 0)
                {
                    CardGameRecordBatter sCardGameRecord = new CardGameRecordBatter();
                    sCardGameRecord.nCardUID = (int)m_EquipBatterCardList[i].GetUniqueID();
                    sCardGameRecord.btResultValue = (byte)record.m_Record[(int)PLAYERCARD_RECORD.BATS];
                    BatterRecord.Add(sCardGameRecord);
                }
            }
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() > 0)
            {
                PlayerRecord record = m_EquipPitcherCardList[i].GetTodayRecord();

                //출전을 한 카드만 정산한다.
                if (record.m_Record[(int)PLAYERCARD_RECORD.PITCHCOUNT] > 0)
                {
                    CardGameRecordPitcher sCardGameRecord = new CardGameRecordPitcher();
                    sCardGameRecord.nCardUID = (int)m_EquipPitcherCardList[i].GetUniqueID();
                    sCardGameRecord.btResultValue = (byte)record.m_Record[(int)PLAYERCARD_RECORD.OUTS];
                    sCardGameRecord.btStamina = (byte)m_EquipPitcherCardList[i].GetCurrentLeagueStamina();
                    PitcherRecord.Add(sCardGameRecord);
                }
            }
        }
    }

    /// <summary>
    /// Reports each lineup pitcher with a positive unique ID and its current league stamina,
    /// whether or not it pitched; the result value keeps its default.
    /// </summary>
    public void LeaguePitcherResult(out List<CardGameRecordPitcher> PitcherRecord)
    {
        PitcherRecord = new List<CardGameRecordPitcher>();
        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() > 0)
            {
                CardGameRecordPitcher sCardGameRecord = new CardGameRecordPitcher();
                sCardGameRecord.nCardUID = (int)m_EquipPitcherCardList[i].GetUniqueID();
                sCardGameRecord.btStamina = (byte)m_EquipPitcherCardList[i].GetCurrentLeagueStamina();
                PitcherRecord.Add(sCardGameRecord);
            }
        }
    }

    public int GetInvenPitcherLastSlotIndex()
    {
        return m_InvenPitcherLastSlotIndex;
    }
    public int GetInvenBatterLastSlotIndex()
    {
        return m_InvenBatterLastSlotIndex;
    }
    public void _SetNetManager(s_NetManager net)
    {
        NETMANAGER = net;
    }
    public PLAYERCARD_SLOT_TYPE _OnRecvPacket(PROTOCAL_TYPE pType)
    {
        return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
    }
    /// <summary>
    /// Uses an item on a card. The item count is decremented first, then the card's slot is found
    /// by list type and UID and the effect is applied. Condition and stamina effects set the value
    /// to nEffcetValue, and the four experience categories set current experience to fEffectValue.
    /// Other categories only consume the item.
    /// </summary>
    public void onTeamItem_UseCard(byte btDestCardType, int nDestCardUID, int nItemUID, ItemInfo.E_EFFECT_CATEGORY eEffectCategory, int nEffcetValue, float fEffectValue)
    {
        bool bSetLock = false;
        //아이템 갯수 확인
        GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nItemUID, 1, out bSetLock);
        int slotIndex = -1;
        GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType, (uint)nDestCardUID, out slotIndex);
        
        switch (eEffectCategory)
        {
            case ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP:
                {
                    UpdateCondition((PLAYERCARD_SLOT_TYPE)btDestCardType, slotIndex, nEffcetValue);
                }
                break;
            case ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH:
                {
                    UpdateStamina((PLAYERCARD_SLOT_TYPE)btDestCardType, slotIndex, nEffcetValue);
                }
                break;
            case ItemInfo.E_EFFECT_CATEGORY.E_EXP_REG_TO_STAR:
            case ItemInfo.E_EFFECT_CATEGORY.E_EXP_REG_TO_GOLDEN:
            case ItemInfo.E_EFFECT_CATEGORY.E_EXP_REG_TO_LEGEND:
            case ItemInfo.E_EFFECT_CATEGORY.E_EXP_ALL:
                {
                    UpdateExp((PLAYERCARD_SLOT_TYPE)btDestCardType, slotIndex, fEffectValue);
                }
                break;
        }
    }

    /// <summary>
    /// Full means every slot up to the table maximum is unlocked, not that the slots hold cards;
    /// IsEmptyInvenBatter reports free space.
    /// </summary>
    public bool IsFullBatterInvenSlot()
    {
        return (m_BatterInvenSlotCount == m_BatterInvenSlotCountMax);
    }
    public bool IsFullPitcherInvenSlot()
    {
        return (m_PitcherInvenSlotCount == m_PitcherInvenSlotCountMax);
    }
    public int GetBatterInvenSlotCount()
    {
        return m_BatterInvenSlotCount;
    }
    public int GetPitcherInvenSlotCount()
    {
        return m_PitcherInvenSlotCount;
    }
    /// <summary>
    /// Walks the whole inventory arrays rather than just the unlocked counts, skipping null entries
    /// for slots that were never created.
    /// </summary>
    public void ResetAllPlayerTeamDeckEffect()
    {
        for(int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (m_EquipBatterCardList[i] != null)
                m_EquipBatterCardList[i].ReSetTeamDeckAddStatus();
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i] != null)
                m_EquipPitcherCardList[i].ReSetTeamDeckAddStatus();
        }

        for (int i = 0; i < m_InventoryBatterCardList.Length; i++)
        {
            if (m_InventoryBatterCardList[i] != null)
                m_InventoryBatterCardList[i].ReSetTeamDeckAddStatus();
        }

        for (int i = 0; i < m_InventoryPitcherCardList.Length; i++)
        {
            if (m_InventoryPitcherCardList[i] != null)
                m_InventoryPitcherCardList[i].ReSetTeamDeckAddStatus();
        }
    }

    /// <summary>
    /// 종류별 카드 수
    /// </summary>
    /// <param name="bOnlyEquip"></param>
    /// <param name="bBatter"></param>
    /// <param name="bPitcher"></param>
    /// <param name="uiCardCountList"></param>
    public void CalcMyCardInfo(bool bOnlyEquip, bool bBatter, bool bPitcher, uint[] uiCardCountList)
    {
        for (int i = 0; i < (int)SIGN_COLOR_TYPE.SIGN_MAX; i++)
            uiCardCountList[i] = 0;

        // One base-info object is reinitialized for each counted card.
        BPlayerCardBaseInfo basecard = new BPlayerCardBaseInfo();

        if (bBatter)
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; i++)
            {
                if (m_EquipBatterCardList[i] != null && m_EquipBatterCardList[i].GetCardID() > 0)
                {
                    basecard.initialize(m_EquipBatterCardList[i].GetCardID(), true);
                    uiCardCountList[basecard.GetKind() - 1] = uiCardCountList[basecard.GetKind() - 1] + 1;
                }
            }
        }

        if (bPitcher)
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
            {
                if (m_EquipPitcherCardList[i] != null && m_EquipPitcherCardList[i].GetCardID() > 0)
                {
                    basecard.initialize(m_EquipPitcherCardList[i].GetCardID(), true);
                    uiCardCountList[basecard.GetKind() - 1] = uiCardCountList[basecard.GetKind() - 1] + 1;
                }
            }
        }

        if (bOnlyEquip)
            return;

        if (bBatter)
        {
            for (int i = 0; i < m_InventoryBatterCardList.Length; i++)
            {
                if (m_InventoryBatterCardList[i] != null && m_InventoryBatterCardList[i].GetCardID() > 0)
                {
                    basecard.initialize(m_InventoryBatterCardList[i].GetCardID(), true);
                    uiCardCountList[basecard.GetKind() - 1] = uiCardCountList[basecard.GetKind() - 1] + 1;
                }
            }
        }

        if (bPitcher)
        {
            for (int i = 0; i < m_InventoryPitcherCardList.Length; i++)
            {
                if (m_InventoryPitcherCardList[i] != null && m_InventoryPitcherCardList[i].GetCardID() > 0)
                {
                    basecard.initialize(m_InventoryPitcherCardList[i].GetCardID(), true);
                    uiCardCountList[basecard.GetKind() - 1] = uiCardCountList[basecard.GetKind() - 1] + 1;
                }
            }
        }
    }
}
