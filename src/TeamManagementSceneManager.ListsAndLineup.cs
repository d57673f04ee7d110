/*
 * Builds and maintains the team-management lineup screen: the scrollable inventory lists of batter
 * and pitcher cards, the starter and substitute lineup slots, and the floating card that follows a
 * drag. Inventory rows come from the sorted, masked index arrays m_InvenAfterSortMaskIdx,
 * m_InvenSortOrigIdx and m_InvenSortSlotType, and each row is kept in m_InvenBatterList or
 * m_InvenPitcherList. Lineup slots are filled from the equipped batter and pitcher slots of the
 * team's card manager. Drag-start and drag-end callbacks are wired onto every row and slot, record
 * the dragged entry in m_SelectedList or m_LineupSelectedList, and share the flag m_bDraggingCard
 * with the substitute-view toggle. Every list action reads m_LineupTab to pick the batter or
 * pitcher side.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork 
{
	// 인벤에서 Slot number를 얻는다
    private int GetInvenIdx(int i)
    {
        // A visible position i goes through two lookups: first to an index in the sorted arrays,
        // then to the original slot number. For example, with m_InvenAfterSortMaskIdx = {2, -1,
        // 0}, position 0 gives m_InvenSortOrigIdx[2] and position 1 gives -1.
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length)
        {
            return -1;
        }

        // -1 in the mask array marks a position that is filtered out, so it has no slot.
        if (m_InvenAfterSortMaskIdx[i] == -1)
        {
            return -1;
        }

        return m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]];
    }

	// 인벤에서 SlotType을 얻는다
    private PLAYERCARD_SLOT_TYPE GetInvenSlotType(int i)
    {
        // Out-of-range and masked positions both give ePCT_NONE, the same way GetInvenIdx gives -1
        // for them.
        if (i < 0 || i >= m_InvenAfterSortMaskIdx.Length)
        {
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        }

        if (m_InvenAfterSortMaskIdx[i] == -1)
        {
            return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        }

		return m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]];
    }

	// 드래그 시작시 Toggle 초기상태로
    private void ResetInvenToggle(LINEUP_TAB lineupTab)
    {
		// Only checked toggles are cleared. A tab value other than the two listed leaves every
		// toggle unchanged.
		switch ( lineupTab )
		{
		case LINEUP_TAB.eLT_BATTER_TAB:
			{
				for (int i = 0; i < m_InvenBatterList.Count; i++)
				{
					if (m_InvenBatterList[i].m_ListGroup.GetComponent<UIToggle>().value == true)
                        m_InvenBatterList[i].m_ListGroup.GetComponent<UIToggle>().value = false;
				}
			}
			break;
		case LINEUP_TAB.eLT_PITCHER_TAB:
			{
				for (int i = 0; i < m_InvenPitcherList.Count; i++)
				{
					if (m_InvenPitcherList[i].m_ListGroup.GetComponent<UIToggle>().value == true)
                        m_InvenPitcherList[i].m_ListGroup.GetComponent<UIToggle>().value = false;
				}
			}
			break;
		}

    }

	#region List Management
	// 유저 인벤토리에서 리스트를 추가한다
    private void AddInvenList()
    {
        // Chooses which inventory list to unhide. The loops below still test m_LineupTab again to
        // decide where new rows go.
        List<InvenDragList> invenList = null;

		if ( m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB )
            invenList = m_InvenBatterList;
		else
            invenList = m_InvenPitcherList;

        // Rows already in the list are made visible again before any new rows are added.
        for (int i = 0; i < invenList.Count; i++)
        {
            invenList[i].m_ListGroup.SetActive(true);
        }

        // Walks the visible positions in sorted order, so new rows are appended in the current
        // sort order.
        for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
        {
            // инвентори에 빈 카드는 그리지 않는다.
            if (m_InvenAfterSortMaskIdx[i] != -1)
            {
                // 인벤토리에 있는 pCard를 가져온다.
                PlayerCard pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]], m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]]);

                // Compares unique IDs against rows already present, so calling this again adds
                // only cards not yet listed instead of duplicating them.
                bool bCheckSameCard = false;
				if ( m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB )
				{
	                for (int j = 0; j < m_InvenBatterList.Count; j++)
	                {
	                    if (m_InvenBatterList[j].m_pCard.GetUniqueID() == pCard.GetUniqueID())
	                    {
	                        bCheckSameCard = true;
	                        break;
	                    }
	                }
				}
				else
				{
	                for (int j = 0; j < m_InvenPitcherList.Count; j++)
	                {
	                    if (m_InvenPitcherList[j].m_pCard.GetUniqueID() == pCard.GetUniqueID())
	                    {
	                        bCheckSameCard = true;
	                        break;
	                    }
	                }
				}

                if (bCheckSameCard == true)
                    continue;

                // InventoryList UI
                GameObject invenElement = Instantiate(m_InvenListElement) as GameObject;
                // Each row is built from a new copy of the m_InvenListElement prefab; the row UI
                // receives this manager and the card.
                invenElement.GetComponent<TeamManagementListUI>().Init(this, pCard);
                invenElement.transform.position = Vector3.zero;
                // The name holds the index into the sorted arrays, not the original slot number.
                invenElement.name = "Item_" + m_InvenAfterSortMaskIdx[i];

                // The drag hooks route every inventory row back to the drag handlers of this
                // manager.
                invenElement.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCall;
                invenElement.GetComponent<UIDragDropInvenList>().OnDragDropMoveCallFunc = OnDragDropMoveCall;
                invenElement.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCall;

                // 토글 그룹을 정한다
                invenElement.GetComponent<UIToggle>().group = 758;

                InvenDragList newList = new InvenDragList();
                newList.m_ListGroup = invenElement;
                newList.m_pCard = pCard;
                // m_nInvenSlot stores the index into the sorted arrays, which is the same value
                // used in the element's name.
                newList.m_nInvenSlot = m_InvenAfterSortMaskIdx[i];
                // The child group is found by name. It is hidden while its row is being dragged
                // and shown again when the drop ends.
                newList.m_ListGroupChild = invenElement.transform.FindChild("InvenListElement_Group").gameObject;
                newList.m_pCard.GetSkillManager().CheckFixedStatSkill();

                // 인벤토리 리스트에 추가한다.
                if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
				{
					m_InvenBatterList.Add(newList);
					AddBatterInvenList(invenElement);
					m_UIInvenBatter_ScrollView_Grid.repositionNow = true;
				}
				else
				{
					m_InvenPitcherList.Add(newList);
					AddPitcherInvenList(invenElement);
					m_UIInvenPitcher_ScrollView_Grid.repositionNow = true;
				}
            }
        }
    }

    /// <summary>
    /// Adds a row only for the inventory card whose unique ID matches pCard, and stops after the
    /// first match. Unlike the overload without arguments, it does not check whether the card is
    /// already listed.
    /// </summary>
    private void AddInvenList(PlayerCard pCard)
    {
        List<InvenDragList> invenList = null;

		if ( m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB )
            invenList = m_InvenBatterList;
		else
            invenList = m_InvenPitcherList;

        for (int i = 0; i < invenList.Count; i++)
        {
            invenList[i].m_ListGroup.SetActive(true);
        }

        for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; i++)
        {
            // инвентори에 빈 카드는 그리지 않는다.
            if (m_InvenAfterSortMaskIdx[i] != -1)
            {
                // 인벤토리에 있는 pCard를 가져온다.
                PlayerCard pCard2 = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[m_InvenAfterSortMaskIdx[i]], m_InvenSortOrigIdx[m_InvenAfterSortMaskIdx[i]]);

                // The card is looked up from the sorted arrays the same way as in the other
                // overload, and only the entry with the matching unique ID goes on.
                if (pCard2.GetUniqueID() == pCard.GetUniqueID())
                {
					BPlayerCardBaseInfo tInfo = new BPlayerCardBaseInfo();
					// No row is created when the card ID fails to initialize base info, even if
					// the unique ID matched.
					if(tInfo.initialize(pCard.GetCardID(), true))
					{
						Debug.Log("Name : " + tInfo.GetName());

						Debug.Log("Add Name : " + tInfo.GetName());

                    // Inventory List UI
						GameObject invenElement = Instantiate(m_InvenListElement) as GameObject;
						invenElement.GetComponent<TeamManagementListUI>().Init(this, pCard2);
						invenElement.transform.position = Vector3.zero;
						// The name here uses the card's unique ID rather than the sorted index.
						invenElement.name = "Item_" + pCard.GetUniqueID();

						invenElement.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCall;
						invenElement.GetComponent<UIDragDropInvenList>().OnDragDropMoveCallFunc = OnDragDropMoveCall;
						invenElement.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCall;

                        // 토글 그룹을 정한다
						invenElement.GetComponent<UIToggle>().group = 758;

						InvenDragList newList = new InvenDragList();
						newList.m_ListGroup = invenElement;
						newList.m_pCard = pCard;
						newList.m_nInvenSlot = m_InvenAfterSortMaskIdx[i];
						newList.m_ListGroupChild = invenElement.transform.FindChild("InvenListElement_Group").gameObject;
						newList.m_pCard.GetSkillManager().CheckFixedStatSkill();

                        // 인벤토리 리스트에 추가한다.
						if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
						{
							m_InvenBatterList.Add(newList);
							AddBatterInvenList(invenElement);
							m_UIInvenBatter_ScrollView_Grid.repositionNow = true;
						}
						else
						{
							m_InvenPitcherList.Add(newList);
							AddPitcherInvenList(invenElement);
							m_UIInvenPitcher_ScrollView_Grid.repositionNow = true;
						}
						// Leaves the position loop after the first matching card has been added.
						break;
					}
                }
            }
        }
    }

    private void ClearBatterInventory()
    {
        // The grid is cleared before the list because ClearBatterInvenList walks m_InvenBatterList
        // to unhide rows, and that walk needs the list still filled.
        ClearBatterInvenList();
        m_InvenBatterList.Clear();
    }

    private void ClearPitcherInventory()
    {
        // Same order as the batter side: the grid first, then the list the grid-clearing step
        // reads.
        ClearPitcherInvenList();
        m_InvenPitcherList.Clear();
    }

    // 인벤토리 리스트
    // Grid에 리스트를 추가한다
    public void AddBatterInvenList(GameObject element)
    {
        // The row is moved to the grid's world position, made a child of the grid, and given unit
        // scale, so the grid's next reposition lays it out.
        element.transform.position = m_UIInvenBatter_ScrollView_Grid.transform.position;
        element.transform.parent = m_UIInvenBatter_ScrollView_Grid.transform;
        element.transform.localScale = Vector3.one;
        m_UIInvenBatter_ScrollView_Grid.repositionNow = true;
    }

    // Grid에 리스트를 추가한다
    public void AddPitcherInvenList(GameObject element)
    {
        // Same placement steps as the batter grid, applied to the pitcher grid.
        element.transform.position = m_UIInvenPitcher_ScrollView_Grid.transform.position;
        element.transform.parent = m_UIInvenPitcher_ScrollView_Grid.transform;
        element.transform.localScale = Vector3.one;
        m_UIInvenPitcher_ScrollView_Grid.repositionNow = true;
    }

    // Grid 리스트를 모두 지운다
    public void ClearBatterInvenList()
    {
        // 모든 리스트를 다시 보이게 하고 지워준다.
        for (int i = 0; i < m_InvenBatterList.Count; i++)
        {
            // Rows are unhidden even when the grid turns out to be empty below.
            m_InvenBatterList[i].m_ListGroup.SetActive(true);
        }

        // When the grid has no children, the clearing and scroll reset are skipped.
        if (m_UIInvenBatter_ScrollView_Grid.transform.childCount == 0)
        {
            return;
        }
 
        Utility.ClearGridList(m_UIInvenBatter_ScrollView_Grid);

        UIInvenBatter_ScrollView.StopScrolling();
        // Passes the negative of the panel's current y as the relative offset, so a panel at y =
        // 240 is shifted by -240.
        UIInvenBatter_ScrollView.SetScrollPosotionRelative(0, -UIInvenBatter_ScrollView.transform.localPosition.y);
    }

    // Grid 리스트를 모두 지운다
    public void ClearPitcherInvenList()
    {
        // 모든 리스트를 다시 보이게 하고 지워준다.
        for (int i = 0; i < m_InvenPitcherList.Count; i++)
        {
            // Rows are unhidden even when the grid turns out to be empty below.
            m_InvenPitcherList[i].m_ListGroup.SetActive(true);
        }

        if (m_UIInvenPitcher_ScrollView_Grid.transform.childCount == 0)
        {
            return;
        }

        Utility.ClearGridList(m_UIInvenPitcher_ScrollView_Grid);

        UIInvenPitcher_ScrollView.StopScrolling();
        // Scroll reset mirrors the batter side: the negative of the current y is passed as the
        // relative offset.
        UIInvenPitcher_ScrollView.SetScrollPosotionRelative(0, -UIInvenPitcher_ScrollView.transform.localPosition.y);
    }

	#endregion

	#region List and PlayerCard
    // 드래그중인 카드정보
    public void SetAttachPlayerCard(PlayerCard pCard)
    {
        // The floating card is turned on only while it is filled with pCard's data, then left off
        // until AttachPlayerCard shows it.
        m_AttachPlayerCard.SetActive(true);
        PlayerCardDisplay2015.DisplayPlayerCard_Small(m_AttachPlayerCard, pCard);

        // When the stat view is active, the floating card is flipped the same way as the lineup
        // cards.
        if ( m_bActiveShowStat )
            PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_AttachPlayerCard, 1);

        m_AttachPlayerCard.SetActive(false);
    }

    /// <summary>
    /// Shows the floating card and parents it to the dragged element, so it follows the element
    /// while the drag goes on.
    /// </summary>
    public void AttachPlayerCard(GameObject element)
    {
        m_AttachPlayerCard.SetActive(true);
        m_AttachPlayerCard.transform.position = element.transform.position;
        m_AttachPlayerCard.transform.parent = element.transform;
    }

    /// <summary>
    /// Puts the floating card back under UI_Center at local x = 1000 and hides it.
    /// </summary>
    public void ResetAttachPlayerCard()
    {
        m_AttachPlayerCard.transform.parent = UI_Center.transform;
        m_AttachPlayerCard.transform.localPosition = new Vector3(1000, 0, 0);
        m_AttachPlayerCard.SetActive(false);
    }
	#endregion

	#region Lineup

    #region LineupBatter
	/// <summary>
	/// Toggles between the starting lineup and the substitute panel. The panel slides with
	/// SpringPanel to y = 0 to show it and to y = -500 to hide it.
	/// </summary>
	public void ShowSubBatterButton()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		
		// During a drag the substitute panel can be closed but not opened.
		if ( m_bDraggingCard && !m_bShowSubBatter )
			return;

		// In batting-order view the batting-order group is swapped with the substitute panel;
		// otherwise the starting lineup group is swapped with it.
		if ( m_bActiveBatterBattingOrder )
		{
			
			m_bShowSubBatter = !m_bShowSubBatter;
			
			if ( m_bShowSubBatter )
			{
				BatterBattingOrderGroup.SetActive(false);
				
				SpringPanel.Begin(m_LineupBatterDisplaySubGroup, new Vector3( 0, 0, 0), 8f);
			}
			else
			{
				BatterBattingOrderGroup.SetActive(true);
				
				SpringPanel.Begin(m_LineupBatterDisplaySubGroup, new Vector3( 0, -500, 0), 8f);
			}
		}
		else
		{
		    m_bShowSubBatter = !m_bShowSubBatter;

		    if (m_bShowSubBatter)
		    {
		        LineupBatter.SetActive(false);

                SpringPanel.Begin(m_LineupBatterDisplaySubGroup, new Vector3(0, 0, 0), 8f);
		    }
		    else
		    {
		        LineupBatter.SetActive(true);

                SpringPanel.Begin(m_LineupBatterDisplaySubGroup, new Vector3(0, -500, 0), 8f);
		    }
		}

		// The button label is set after the toggle, so it always matches the new state of
		// m_bShowSubBatter.
		if ( m_bShowSubBatter )
		{
			Btn_ShowSubBatter.transform.FindChild("Label").GetComponent<UILabel>().text = "주전 보기";
		}
		else
		{
			Btn_ShowSubBatter.transform.FindChild("Label").GetComponent<UILabel>().text = "후보 보기";
		}

	}

	/// <summary>
	/// Closes the substitute panel when a drag starts while it is open. This goes through
	/// ShowSubBatterButton, so the OK sound plays as well.
	/// </summary>
	public void BatterLineupChangeStart()
	{
		Debug.Log("BatterLineupChangeStart : " + m_bShowSubBatter);
		if ( m_bShowSubBatter )
		{
			ShowSubBatterButton();
		}
	}
    #endregion

    /// <summary>
    /// Shows exactly one of the two lineup groups. A tab value other than the two listed changes
    /// neither group.
    /// </summary>
    public void ChangeLineupTab(LINEUP_TAB tab)
    {
        switch (tab)
        {
	        case LINEUP_TAB.eLT_BATTER_TAB:
	        {
				m_LineupBatterGroup.SetActive(true);
				m_LineupPitcherGroup.SetActive(false);
	        }
	        break;
	
	        case LINEUP_TAB.eLT_PITCHER_TAB:
	        {
				m_LineupBatterGroup.SetActive(false);
				m_LineupPitcherGroup.SetActive(true);
	        }
	        break;
        }
    }

    public void SetLineupBatterGroup(bool bActive)
    {
        m_LineupBatterGroup.SetActive(bActive);
}

    /// <summary>
    /// Pitcher slots 0 to 4 fill the five starter displays, and slots 5 to 10 fill the six
    /// substitute displays. SetEquipTeamDeckList_Pitcher runs first because the team-deck markers
    /// read the dictionary it fills.
    /// </summary>
    public void SetupPitcherLineup()
    {
        SetEquipTeamDeckList_Pitcher();
		
        for ( int i = 0; i < 5; i++ )
        {
            PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
            m_LineupPitcherDisplay[i].m_pCard = pCard;
            m_LineupPitcherDisplay[i].m_pCard.GetSkillManager().CheckFixedStatSkill();

            // The team-deck marker is set before the base-info check, so it is updated even for
            // cards whose base info fails.
            if (m_PitcherLineupTeamDeckDic.ContainsKey(pCard.GetCardID()))
                m_LineupPitcherDisplay[i].m_LineupTeamDeck.SetActive(true);
            else
                m_LineupPitcherDisplay[i].m_LineupTeamDeck.SetActive(false);

            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            // The card image and drag hooks are set only when base info initializes for the card
            // ID; a failed card keeps its earlier image and hooks.
            if (baseInfo.initialize(pCard.GetCardID(), true))
            {
                PlayerCardDisplay2015.DisplayPlayerCard_Small(m_LineupPitcherDisplay[i].m_ListCardObj, pCard);

                if ( m_bActiveShowStat )
                    PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupPitcherDisplay[i].m_ListCardObj, 1);

                // m_nLineupIndex keeps the equip slot number, so a drop can map a display back to
                // its slot.
                m_LineupPitcherDisplay[i].m_nLineupIndex = i;
                m_LineupPitcherDisplay[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCall_Lineup;
                m_LineupPitcherDisplay[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropMoveCallFunc = OnDragDropMoveCall_Lineup;
                m_LineupPitcherDisplay[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCall_Lineup;
            }
        }
        for (int i = 0; i < 6; i++)
        {
            // Substitute displays read equip slots offset by 5; for example, display 2 reads slot
            // 7.
            PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i + 5);
            m_LineupPitcherDisplaySub[i].m_pCard = pCard;

            m_LineupPitcherDisplaySub[i].m_pCard.GetSkillManager().CheckFixedStatSkill();

            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();

            if (m_PitcherLineupTeamDeckDic.ContainsKey(pCard.GetCardID()))
                m_LineupPitcherDisplaySub[i].m_LineupTeamDeck.SetActive(true);
            else
                m_LineupPitcherDisplaySub[i].m_LineupTeamDeck.SetActive(false);

            if (baseInfo.initialize(pCard.GetCardID(), true))
            {
                PlayerCardDisplay2015.DisplayPlayerCard_Small(m_LineupPitcherDisplaySub[i].m_ListCardObj, pCard);

                if ( m_bActiveShowStat )
                    PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupPitcherDisplaySub[i].m_ListCardObj, 1);

                // The stored lineup index includes the offset of 5, matching the slot the card was
                // read from.
                m_LineupPitcherDisplaySub[i].m_nLineupIndex = i + 5;
                m_LineupPitcherDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCall_Lineup;
                m_LineupPitcherDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropMoveCallFunc = OnDragDropMoveCall_Lineup;
                m_LineupPitcherDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCall_Lineup;
            }
        }
    }

    /// <summary>
    /// The nine batting slots are placed by defense position, and the six substitutes by slot 9 to
    /// 14. SetEquipTeamDeckList_Batter runs first so that m_BatterLineupTeamDeckDic is filled
    /// before the markers are set.
    /// </summary>
    public void SetupBatterLineup()
    {
        SetEquipTeamDeckList_Batter();

        for (int i = 0; i < 9; i++)
        {
            PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);

            int nDefPosition = pCard.GetDefensePosition();
            BPLAYER_POSITION defPosition = Utility.ConvertAIPlayerPosition((BPLAYER_DEF_POSITION)pCard.GetDefensePosition());
            bool bMissPosition = false;

            // The out-of-position check runs only for positions below INVALID_POSITION. A batter
            // counts as out of position when its value for that position is zero or less.
            if (defPosition < BPLAYER_POSITION.INVALID_POSITION)
                bMissPosition = pCard.GetBatterPosValue((int)defPosition) <= 0 ? true : false;

            // The designated hitter is remapped only after the miss-position check, so the out-of-position
            // test uses the raw value while the display slot uses the designated hitter.
            if (nDefPosition == (int)BPLAYER_DEF_POSITION.eBPDP_DH)
            {
                nDefPosition = (int)BPLAYER_POSITION.DESIGNATED_HITTER;
            }

            // Lineup slots are indexed by defense position, as on team creation; a designated hitter is
            // mapped to the designated hitter slot first, so every starter lands in a slot keyed
            // by its position rather than by its batting index i.
            m_LineupBatterDisplay[nDefPosition].m_pCard = pCard;
            // The display keeps the batting index i, while the display slot is chosen by
            // nDefPosition.
            m_LineupBatterDisplay[nDefPosition].m_nLineupIndex = i;
            m_LineupBatterDisplay[nDefPosition].m_pCard.GetSkillManager().CheckFixedStatSkill();

            if (m_BatterLineupTeamDeckDic.ContainsKey(pCard.GetCardID()))
                m_LineupBatterDisplay[nDefPosition].m_LineupTeamDeck.SetActive(true);
            else
                m_LineupBatterDisplay[nDefPosition].m_LineupTeamDeck.SetActive(false);

            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            // The card image and drag hooks are set only when base info initializes for the card
            // ID.
            if (baseInfo.initialize(pCard.GetCardID(), true))
            {
                PlayerCardDisplay2015.DisplayPlayerCard_Small(m_LineupBatterDisplay[nDefPosition].m_ListCardObj, pCard);

                if ( m_bActiveShowStat )
                    PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplay[nDefPosition].m_ListCardObj, 1);

                m_LineupBatterDisplay[nDefPosition].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCall_Lineup;
				m_LineupBatterDisplay[nDefPosition].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropMoveCallFunc = OnDragDropMoveCall_Lineup;
				m_LineupBatterDisplay[nDefPosition].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCall_Lineup;
            }

            // An out-of-position batter gets a red position label and the miss marker shown at
            // unit scale. Otherwise the label is white and the marker is scaled to zero, which
            // hides it.
            if (bMissPosition == true)
            {
                if (null != m_LineupBatterDisplay[nDefPosition].m_LineupPosText)
                    m_LineupBatterDisplay[nDefPosition].m_LineupPosText.GetComponent<UILabel>().color = new Color(0.8f, 0.16f, 0.16f);

                if (null != m_LineupBatterDisplay[nDefPosition].m_LineupPosMissPosition)
                    m_LineupBatterDisplay[nDefPosition].m_LineupPosMissPosition.transform.localScale = Vector3.one;
            }
            else
            {
                if (null != m_LineupBatterDisplay[nDefPosition].m_LineupPosText)
                    m_LineupBatterDisplay[nDefPosition].m_LineupPosText.GetComponent<UILabel>().color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);

                if (null != m_LineupBatterDisplay[nDefPosition].m_LineupPosMissPosition)
                    m_LineupBatterDisplay[nDefPosition].m_LineupPosMissPosition.transform.localScale = Vector3.zero;
            }
        }

        // 베터 라인업 보조
        for (int i = 0; i < 6; i++)
        {
			// Substitute batters read equip slots 9 to 14 and get no out-of-position check.
			PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i + 9);
            m_LineupBatterDisplaySub[i].m_pCard = pCard;

            // The stored lineup index includes the offset of 9; for example, substitute display 3
            // stores 12.
            m_LineupBatterDisplaySub[i].m_nLineupIndex = i + 9;
            m_LineupBatterDisplaySub[i].m_pCard.GetSkillManager().CheckFixedStatSkill();

            if (m_BatterLineupTeamDeckDic.ContainsKey(pCard.GetCardID()))
                m_LineupBatterDisplaySub[i].m_LineupTeamDeck.SetActive(true);
            else
                m_LineupBatterDisplaySub[i].m_LineupTeamDeck.SetActive(false);

            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            if (baseInfo.initialize(pCard.GetCardID(), true))
            {
                PlayerCardDisplay2015.DisplayPlayerCard_Small(m_LineupBatterDisplaySub[i].m_ListCardObj, pCard);

                if ( m_bActiveShowStat )
                    PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplaySub[i].m_ListCardObj, 1);

                m_LineupBatterDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCall_Lineup;
                m_LineupBatterDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropMoveCallFunc = OnDragDropMoveCall_Lineup;
                m_LineupBatterDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCall_Lineup;
            }
        }
    }

	#endregion

    /// <summary>
    /// Starts a drag from an inventory row. It unhides all rows, clears change info and toggles,
    /// then, unless a drag is already recorded, selects the matching row and shows the floating
    /// card in its place.
    /// </summary>
    private void OnDragDropStartCall(GameObject element)
    {
        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
        {
            for (int i = 0; i < m_InvenBatterList.Count; i++)
                m_InvenBatterList[i].m_ListGroup.SetActive(true);
        }
        else
        {
            for (int i = 0; i < m_InvenPitcherList.Count; i++)
                m_InvenPitcherList[i].m_ListGroup.SetActive(true);
        }

		CleanPlayerChangeInfo(0);

        Debug.Log(element.name);
        ResetInvenToggle(m_LineupTab);

        // A non-null m_SelectedList means an earlier drag has not been cleared, so this start is
        // ignored after the rows and toggles have been reset; CheckDragableList is not called in
        // that case.
        if (m_SelectedList != null)
            return;

        Debug.Log("OnDragDropStartCall");
        m_bDraggingCard = true;

		// LineupGroup_Panel stays active for the whole drag; OffInvenListLock hides it again 0.5 s
		// after the drop.
		LineupGroup_Panel.SetActive(true);

        // The covering cards are reset so the drop reads only targets set during this drag.
        m_CoveringPlayerCard = null;
        m_CoveringPlayerCardEnd = null;

		if ( m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB )
		{
			for (int i = 0; i < m_InvenBatterList.Count; i++)
			{
				// The row is matched by object identity with the dragged element.
				if (m_InvenBatterList[i].m_ListGroup == element)
				{
					m_SelectedList = m_InvenBatterList[i];

					SetAttachPlayerCard(m_SelectedList.m_pCard);

					// The row's own content is hidden while the floating card, parented to the
					// element, stands in for it.
					m_SelectedList.m_ListGroupChild.SetActive(false);
					AttachPlayerCard(element);
					SetPlayerChangeInfo(m_SelectedList.m_pCard, 1);
					SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);
					break;
				}
			}
		}
		else
		{
			for (int i = 0; i < m_InvenPitcherList.Count; i++)
			{
				if (m_InvenPitcherList[i].m_ListGroup == element)
				{
					m_SelectedList = m_InvenPitcherList[i];

					SetAttachPlayerCard(m_SelectedList.m_pCard);

					m_SelectedList.m_ListGroupChild.SetActive(false);
					AttachPlayerCard(element);
					SetPlayerChangeInfo(m_SelectedList.m_pCard, 1);
					SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);
					break;
				}
			}
		}

		CheckDragableList();
    }

    private void OnDragDropMoveCall(GameObject element)
    {
	}

    /// <summary>
    /// Ends an inventory drag. Every path returns false, and the only outcome it produces is the
    /// lineup change carried out through CheckPlayerChange.
    /// </summary>
    private bool OnDragDropEndCall(GameObject element, GameObject surface)
    {
		m_bDraggingCard = false;

		CheckDragableList();

		// Hides the lock panel after a delay of 0.5 s, whether or not a row was selected.
		Invoke("OffInvenListLock", 0.5f);

        // Without a selected row there is nothing to restore, so the method ends before touching
        // the floating card.
        if (m_SelectedList == null)
        {
            return false;
        }

        // The row content and the floating card are restored, and the info panel goes back to the
        // team logo, before the drop target is checked.
        m_SelectedList.m_ListGroupChild.SetActive(true);
        ResetAttachPlayerCard();
        SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);

        // A drop with no covered card selects nothing and clears the selection.
        if (m_CoveringPlayerCard == null)
        {
            m_SelectedList = null;
            return false;
        }

        if (m_CoveringPlayerCard != null)
        {
            // When the covered card equals the end card, the drop is treated as no change and all
            // three references are cleared.
            if (m_CoveringPlayerCard == m_CoveringPlayerCardEnd)
            {
                m_SelectedList = null;
                m_CoveringPlayerCard = null;
                m_CoveringPlayerCardEnd = null;

                return false;
            }
        }

        // CheckPlayerChange decides whether the dragged row and the covered card can swap; when it
        // fails, only the selection is cleared.
        bool bRet = CheckPlayerChange(element, m_CoveringPlayerCard);

        if (bRet == false)
        {
            m_SelectedList = null;
            return false;
        }

        m_CoveringPlayerCard = null;
        m_CoveringPlayerCardEnd = null;

		// After a change, the matching inventory grid is told to lay its rows out again.
		if ( m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB )
		{
			m_UIInvenBatter_ScrollView_Grid.repositionNow = true;
		}
		else
		{
			m_UIInvenPitcher_ScrollView_Grid.repositionNow = true;
		}

        return false;
    }

    /// <summary>
    /// Called by name through Invoke from OnDragDropEndCall.
    /// </summary>
    void OffInvenListLock()
    {
        LineupGroup_Panel.SetActive(false);
    }

	/// <summary>
	/// Starts a drag from a lineup slot. It searches the starters, then the substitutes, then, in
	/// batting-order view, the batting-order rows; a match in a later search overrides an earlier
	/// one.
	/// </summary>
	void OnDragDropStartCall_Lineup(GameObject element)
	{
		CleanPlayerChangeInfo(0);

		m_bDraggingCard = true;
		PlayerCard dragCardPlayer = null;

		if ( m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB )
		{
			// Starter displays are compared over indices 0 to 8, the same slots filled by defense
			// position in SetupBatterLineup.
			for (int i = 0; i < 9; i++)
			{
				if (m_LineupBatterDisplay[i].m_ListGroup != null && m_LineupBatterDisplay[i].m_ListGroup == element)
				{
					m_LineupSelectedList = m_LineupBatterDisplay[i];
					m_LineupDragCardObject = m_LineupBatterDisplay[i].m_ListCardObj;
					dragCardPlayer = m_LineupBatterDisplay[i].m_pCard;

					SetPlayerChangeInfo(dragCardPlayer, 1);

					SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);
					break;
				}
			}

			for (int i = 0; i < 6; i++)
			{
				if (m_LineupBatterDisplaySub[i].m_ListGroup != null && m_LineupBatterDisplaySub[i].m_ListGroup == element)
				{
					m_LineupSelectedList = m_LineupBatterDisplaySub[i];
					m_LineupDragCardObject = m_LineupBatterDisplaySub[i].m_ListCardObj;
					dragCardPlayer = m_LineupBatterDisplaySub[i].m_pCard;

					SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);

					// Dragging a substitute batter closes the substitute panel first, so the
					// starting lineup is visible as a drop target.
					BatterLineupChangeStart();
					SetPlayerChangeInfo(dragCardPlayer, 1);
					break;
				}
			}

			// Batting-order rows take part only when the batting-order view is active.
			if ( m_bActiveBatterBattingOrder )
			{
				for (int i = 0; i < 9; i++)
				{
					if (m_BattingOrderElement[i].m_ListGroup != null && m_BattingOrderElement[i].m_ListGroup == element)
					{
						m_LineupSelectedList = m_BattingOrderElement[i];
						m_LineupDragCardObject = m_BattingOrderElement[i].m_ListCardObj;
						dragCardPlayer = m_BattingOrderElement[i].m_pCard;
						SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);
						SetPlayerChangeInfo(dragCardPlayer, 1);
						break;
					}
				}
			}
		}
		else
		{
			// Pitcher starters are compared over 5 displays and substitutes over 6; the pitcher
			// side has no batting-order search.
			for (int i = 0; i < 5; i++)
			{
				if (m_LineupPitcherDisplay[i].m_ListGroup != null && m_LineupPitcherDisplay[i].m_ListGroup == element)
				{
					m_LineupSelectedList = m_LineupPitcherDisplay[i];
					m_LineupDragCardObject = m_LineupPitcherDisplay[i].m_ListCardObj;
					dragCardPlayer = m_LineupPitcherDisplay[i].m_pCard;
					SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);
					SetPlayerChangeInfo(dragCardPlayer, 1);
					break;
				}
			}

			for (int i = 0; i < 6; i++)
			{
				if (m_LineupPitcherDisplaySub[i].m_ListGroup != null && m_LineupPitcherDisplaySub[i].m_ListGroup == element)
				{
					m_LineupSelectedList = m_LineupPitcherDisplaySub[i];
					m_LineupDragCardObject = m_LineupPitcherDisplaySub[i].m_ListCardObj;
					dragCardPlayer = m_LineupPitcherDisplaySub[i].m_pCard;
					SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);
					SetPlayerChangeInfo(dragCardPlayer, 1);
					break;
				}
			}
		}

		// The floating card is set up only when a slot's card object was recorded. The slot's own
		// card is then hidden while the floating copy follows the element.
		if (m_LineupDragCardObject != null)
		{
			SetAttachPlayerCard(dragCardPlayer);
			AttachPlayerCard(element);
			m_LineupDragCardObject.SetActive(false);
		}
        
		CheckDragableList();
	}

	void OnDragDropMoveCall_Lineup(GameObject element)
	{
	}

} // class TeamManagementSceneManager
