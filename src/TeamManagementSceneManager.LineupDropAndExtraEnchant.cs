/*
 * Handles the team-management lineup screen's drag and drop, and its extra-enchant stat popup. A
 * drop ends in OnDragDropEndCall_Lineup, which clears the dragging flag, re-enables dragging
 * through CheckDragableList and hands the target surface to ChangePlayerPosition;
 * CheckPlayerChange handles an inventory card dropped onto a lineup slot. Both match the surface
 * and the dragged element against the batter or pitcher display arrays, chosen by m_LineupTab, and
 * then build a request with the _REQ_ methods, which write packets through NETMANAGER and honour
 * its packet lock. The popup runs in order: InitExtraEnchantStatPopup builds one toggle row per
 * stat, Button_ExtraEnchantStatOk asks for confirmation, and ExtraEnchantOk sends the enchant
 * request.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Drop handler for lineup drags. The dragging flag is cleared before CheckDragableList runs,
    /// so that call re-enables dragging on every entry instead of keeping them locked. The method
    /// returns false after ChangePlayerPosition whatever that call does.
    /// </summary>
    bool OnDragDropEndCall_Lineup(GameObject element, GameObject surface)
    {
        m_bDraggingCard = false;
        CheckDragableList();
        SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);

        // The drag proxy object is shown again and forgotten only when one was set, so a second
        // end call does nothing here.
        if (m_LineupDragCardObject != null)
        {
            m_LineupDragCardObject.SetActive(true);
            m_LineupDragCardObject = null;

            ResetAttachPlayerCard();
        }

        // The surface is matched against the lineup slots of the current tab; a drop anywhere else
        // finds no slot and sends nothing.
        ChangePlayerPosition(surface);
        return false;
    }

    /// <summary>
    /// Sets the UIDragDropInvenList component on each inventory and lineup entry of the current
    /// tab. While m_bDraggingCard is true, every entry except the one being dragged is disabled, so
    /// nothing else can be picked up mid-drag; the dragged entry is m_SelectedList for inventory
    /// rows and m_LineupSelectedList for lineup slots. When the flag is false, every entry is
    /// enabled again.
    /// </summary>
    void CheckDragableList()
    {
        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
        {
            for (int i = 0; i < m_InvenBatterList.Count; ++i)
            {
                if (m_bDraggingCard && m_SelectedList == m_InvenBatterList[i])
                    continue;
                m_InvenBatterList[i].m_ListGroup.GetComponent<UIDragDropInvenList>().enabled = !m_bDraggingCard;
            }

            // The fixed counts 9, 6 and 5 below assume the batter main, bench and pitcher main
            // arrays hold at least that many entries; slots without a list group are skipped.
            for (int i = 0; i < 9; ++i)
            {
                if (m_bDraggingCard && m_LineupSelectedList == m_LineupBatterDisplay[i])
                    continue;
                if (m_LineupBatterDisplay[i].m_ListGroup != null)
                    m_LineupBatterDisplay[i].m_ListGroup.GetComponent<UIDragDropInvenList>().enabled = !m_bDraggingCard;
            }

            for (int i = 0; i < 6; ++i)
            {
                if (m_bDraggingCard && m_LineupSelectedList == m_LineupBatterDisplaySub[i])
                    continue;
                if (m_LineupBatterDisplaySub[i].m_ListGroup != null)
                    m_LineupBatterDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().enabled = !m_bDraggingCard;
            }

            // Batting-order elements are touched only while that view is active; otherwise their
            // drag state is left as it was.
            if (m_bActiveBatterBattingOrder == true)
            {
                for (int i = 0; i < 9; ++i)
                {
                    if (m_bDraggingCard && m_LineupSelectedList == m_BattingOrderElement[i])
                        continue;
                    if (m_BattingOrderElement[i].m_ListGroup != null)
                        m_BattingOrderElement[i].m_ListGroup.GetComponent<UIDragDropInvenList>().enabled = !m_bDraggingCard;
                }
            }


        }
        else
        {
            for (int i = 0; i < m_InvenPitcherList.Count; ++i)
            {
                if (m_bDraggingCard && m_SelectedList == m_InvenPitcherList[i])
                    continue;
                m_InvenPitcherList[i].m_ListGroup.GetComponent<UIDragDropInvenList>().enabled = !m_bDraggingCard;
            }

            for (int i = 0; i < 5; ++i)
            {
                if (m_bDraggingCard && m_LineupSelectedList == m_LineupPitcherDisplay[i])
                    continue;
                if (m_LineupPitcherDisplay[i].m_ListGroup != null)
                    m_LineupPitcherDisplay[i].m_ListGroup.GetComponent<UIDragDropInvenList>().enabled = !m_bDraggingCard;
            }

            for (int i = 0; i < 6; ++i)
            {
                if (m_bDraggingCard && m_LineupSelectedList == m_LineupPitcherDisplaySub[i])
                    continue;
                if (m_LineupPitcherDisplaySub[i].m_ListGroup != null)
                    m_LineupPitcherDisplaySub[i].m_ListGroup.GetComponent<UIDragDropInvenList>().enabled = !m_bDraggingCard;
            }
        }
    }

    /// <summary>
    /// Handles an inventory card (element) dropped onto a lineup slot (surface). It finds the
    /// slot's lineup index and the card's inventory slot, then maps that slot through
    /// m_InvenSortOrigIdx to the card manager's index. It rejects a card already in the lineup and
    /// sends an equip request that puts the inventory card in place of the slot's card. It returns
    /// false when the surface is not a lineup slot or a check fails, and true otherwise.
    /// </summary>
    bool CheckPlayerChange(GameObject element, GameObject surface)
    {
        bool bSurface = false;
        int nLineupIndex = -1;
        int nInvenIndex = -1;
        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
        {
            for (int i = 0; i < m_LineupBatterDisplay.Length; ++i)
            {
                if (m_LineupBatterDisplay[i].m_ListGroup == surface)
                {
                    nLineupIndex = m_LineupBatterDisplay[i].m_nLineupIndex;
                    bSurface = true;
                    break;
                }
            }
			
            // Bench slots are searched after the main slots, and the first loop's break does not
            // skip this one, so a match here overwrites one found above.
            for (int i = 0; i < m_LineupBatterDisplaySub.Length; ++i)
            {
                if (m_LineupBatterDisplaySub[i].m_ListGroup == surface)
                {
                    nLineupIndex = m_LineupBatterDisplaySub[i].m_nLineupIndex;
                    bSurface = true;
                    break;
                }
            }

			
        }
        else
        {
            for (int i = 0; i < m_LineupPitcherDisplay.Length; ++i)
            {
                if (m_LineupPitcherDisplay[i].m_ListGroup == surface)
                {
                    nLineupIndex = m_LineupPitcherDisplay[i].m_nLineupIndex;
                    bSurface = true;
                    break;
                }
            }

            for (int i = 0; i < m_LineupPitcherDisplaySub.Length; ++i)
            {
                if (m_LineupPitcherDisplaySub[i].m_ListGroup == surface)
                {
                    nLineupIndex = m_LineupPitcherDisplaySub[i].m_nLineupIndex;
                    bSurface = true;
                }
            }
        }

        // A drop outside the lineup slots ends here with no popup and nothing sent.
        if (bSurface == false)
            return false;

        PLAYERCARD_SLOT_TYPE slotType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        PLAYERCARD_SLOT_TYPE lineupType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;

        switch (m_LineupTab)
        {
            case LINEUP_TAB.eLT_BATTER_TAB:
		{
			// m_nInvenSlot is a position in the sorted inventory view, and m_InvenSortOrigIdx
			// turns it into the manager's index: if sorting placed manager card 7 first, slot 0
			// maps to 7.
			for (int i = 0; i < m_InvenBatterList.Count; ++i)
			{
				if (m_InvenBatterList[i].m_ListGroup == element)
				{
					nInvenIndex = m_InvenBatterList[i].m_nInvenSlot;
					break;
				}
			}

			// When the card is a duplicate, a popup opens and the selected inventory row's toggle
			// is cleared, so the user starts over with nothing selected; the drop then reports
			// false.
			slotType = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER;
			lineupType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
			
			//중복체크
			if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsDuplicationBatterCard(
					nLineupIndex,
					m_InvenSortOrigIdx[nInvenIndex]) == true)
			{
				GameUI.ActiveOKPopup(
				true,
				220241, // "같은 카드가 선택되어 있습니다.",
				null,
				"",
				40,
				0,
				false);

				if (m_SelectedList != null)
				{
					if (m_SelectedList.m_ListGroup != null)
					{
						if (m_SelectedList.m_ListGroup.GetComponent<UIToggle>().value == true)
							m_SelectedList.m_ListGroup.GetComponent<UIToggle>().value = false;
					}
				}

				return false;
			}
			
			// The position checked is the one held by the card now in the slot, converted to
			// BPLAYER_POSITION, since the incoming card takes over that defense position.
			PlayerCard playerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(lineupType, nLineupIndex);
			BPLAYER_POSITION pos = Utility.ConvertAIPlayerPosition((BPLAYER_DEF_POSITION)playerCard.GetDefensePosition());
			
			// For converted positions below 11, the incoming batter needs a positive value for
			// that position, and eBPP_MAX skips the check. Any other value sends no request but
			// still falls through to hide the inventory row and return true.
			if ((int)pos < 11)
			{
				playerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, m_InvenSortOrigIdx[nInvenIndex]);
				// A batter who cannot play the position gets a popup and the scroll position is
				// reset; nothing is sent and the inventory row stays visible.
				if (playerCard.GetBatterPosValue((int)pos) <= 0)
				{
					GameUI.ActiveOKPopup(
						true,
						220409, // "선택한 타자는 해당포지션이 불가능합니다.",
						null,
						"",
						40,
						0,
						false);
					
					ResetScrollPosition();

					return false;
				}

				PlayerCard pastItem = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(lineupType, nLineupIndex);
				PlayerCard newItem = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(slotType, m_InvenSortOrigIdx[nInvenIndex]);
				if (pastItem != null && newItem != null)
				{
					// The old card's own defense position is sent as the lineup position, so the
					// new card inherits it. The request goes only when both cards resolve, and
					// _REQ_TEAMCARD_EQUIPUPDATE drops it while the packet lock is set.
					_REQ_TEAMCARD_EQUIPUPDATE((byte)slotType, (int)newItem.GetUniqueID(), (int)newItem.GetCardID(),
										    (byte)lineupType, (int)pastItem.GetUniqueID(), (int)pastItem.GetCardID(), (byte)nLineupIndex, (byte)pastItem.GetDefensePosition());
				}
			}
			else if (pos == BPLAYER_POSITION.eBPP_MAX)
			{
				// eBPP_MAX positions send the same request with no eligibility check.
				PlayerCard pastItem = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(lineupType, nLineupIndex);
				PlayerCard newItem = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(slotType, m_InvenSortOrigIdx[nInvenIndex]);
				if (pastItem != null && newItem != null)
				{
					_REQ_TEAMCARD_EQUIPUPDATE((byte)slotType, (int)newItem.GetUniqueID(), (int)newItem.GetCardID(),
										    (byte)lineupType, (int)pastItem.GetUniqueID(), (int)pastItem.GetCardID(), (byte)nLineupIndex, (byte)pastItem.GetDefensePosition());
				}
			}
			
			// The dragged inventory row is hidden at once, before any server reply, and true is
			// returned even when no request went out.
			if (m_SelectedList != null)
			{
				if (m_SelectedList.m_ListGroup != null)
					m_SelectedList.m_ListGroup.SetActive(false);
			}
			return true;
		}

		// Pitchers follow the batter path without the position check, so any pitcher that is not a
		// duplicate may replace the slot's card.
		case LINEUP_TAB.eLT_PITCHER_TAB:
		{
			for (int i = 0; i < m_InvenPitcherList.Count; ++i)
			{
				if (m_InvenPitcherList[i].m_ListGroup == element)
				{
					nInvenIndex = m_InvenPitcherList[i].m_nInvenSlot;
					break;
				}
			}

			slotType = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
			lineupType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER;

			//중복체크
			if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsDuplicationPitcherCard(
					nLineupIndex,
					m_InvenSortOrigIdx[nInvenIndex]) == true)
			{
				GameUI.ActiveOKPopup(
				true,
				220241, // "같은 카드가 선택되어 있습니다.",
				null,
				"",
				40,
				0,
				false);
				
				if (m_SelectedList != null)
				{
					if (m_SelectedList.m_ListGroup != null)
					{
						if (m_SelectedList.m_ListGroup.GetComponent<UIToggle>().value == true)
							m_SelectedList.m_ListGroup.GetComponent<UIToggle>().value = false;
					}
				}
				
				return false;
			}

            // As for batters, the replaced card's defense position travels with the request.
            PlayerCard pastItem = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(lineupType, nLineupIndex);
            PlayerCard newItem = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(slotType, m_InvenSortOrigIdx[nInvenIndex]);
            if (pastItem != null && newItem != null)
            {
                _REQ_TEAMCARD_EQUIPUPDATE((byte)slotType, (int)newItem.GetUniqueID(), (int)newItem.GetCardID(),
                                         (byte)lineupType, (int)pastItem.GetUniqueID(), (int)pastItem.GetCardID(), (byte)nLineupIndex, (byte)pastItem.GetDefensePosition());
            }
            if (m_SelectedList != null)
            {
                if (m_SelectedList.m_ListGroup != null)
                    m_SelectedList.m_ListGroup.SetActive(false);
            }
            return true;
		}
            default:
                return false;
        }
    }

    /// <summary>
    /// Finds the lineup slot under the drop surface (m_LineupSelectedSurfaceList) and swaps its
    /// card with the dragged lineup card, or with pCard when one is given (batter tab only).
    /// Depending on DH, RP and batting-order state, it sends either a slot-index swap or a position
    /// update. Every path ends in false.
    /// </summary>
    bool ChangePlayerPosition(GameObject surface, PlayerCard pCard = null)
    {
        bool bSurface = false;

        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
        {
            
            // Main, bench and then batting-order slots are searched in turn; each break leaves
            // only its own loop, so a later list's match replaces an earlier one.
            for (int i = 0; i < 9; ++i)
            {
                if (m_LineupBatterDisplay[i].m_ListGroup != null &&
                    m_LineupBatterDisplay[i].m_ListGroup == surface)
                {
                    m_LineupSelectedSurfaceList = m_LineupBatterDisplay[i];
                    bSurface = true;
                    break;
                }
            }
            
            for (int i = 0; i < 6; ++i)
            {
                if (m_LineupBatterDisplaySub[i].m_ListGroup != null &&
                    m_LineupBatterDisplaySub[i].m_ListGroup == surface)
                {
                    m_LineupSelectedSurfaceList = m_LineupBatterDisplaySub[i];
                    bSurface = true;
                    break;
                }
            }
            
            // Batting-order slots count as targets only while that view is shown.
            if (m_bActiveBatterBattingOrder == true)
            {
                for (int i = 0; i < 9; ++i)
                {
                    if (m_BattingOrderElement[i].m_ListGroup != null &&
                        m_BattingOrderElement[i].m_ListGroup == surface)
                    {
                        m_LineupSelectedSurfaceList = m_BattingOrderElement[i];
                        bSurface = true;
                        break;
                    }
                }
            }

        }
        else
        {
            for (int i = 0; i < 5; ++i)
            {
                if (m_LineupPitcherDisplay[i].m_ListGroup != null &&
                    m_LineupPitcherDisplay[i].m_ListGroup == surface)
                {
                    m_LineupSelectedSurfaceList = m_LineupPitcherDisplay[i];
                    bSurface = true;
                    break;
                }
            }
            
            for (int i = 0; i < 6; ++i)
            {
                if (m_LineupPitcherDisplaySub[i].m_ListGroup != null &&
                    m_LineupPitcherDisplaySub[i].m_ListGroup == surface)
                {
                    m_LineupSelectedSurfaceList = m_LineupPitcherDisplaySub[i];
                    bSurface = true;
                    break;
                }
            }
        }

        if (bSurface == false)
            return false;

        switch (m_LineupTab)
        {
            case LINEUP_TAB.eLT_BATTER_TAB:
                {
                    // pastItem is the card sitting in the target slot and newItem the dragged one.
                    PlayerCard pastItem = m_LineupSelectedSurfaceList.m_pCard; //이동될놈
                    PlayerCard newItem = null;
                    if (pCard == null)
                        newItem = m_LineupSelectedList.m_pCard;
                    else
                        newItem = pCard;

                    // In batting-order mode only the order changes: a slot-index swap with no
                    // position change is sent, and it is refused when both cards are DH.
                    if (m_bActiveBatterBattingOrder == true)
                    {
                        Debug.Log("Change Batting Order!!!");

                        // If either card is missing, the drop ends with nothing sent.
                        if (pastItem == null || newItem == null)
                            return false;

                        //DH 포지션끼리 타순변경이면 돌려보낸다
                        if (pastItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_DH &&
                            newItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_DH)
                            return false;

                        _REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, pastItem, newItem, false);
                    }
                    else
                    {
                        // Outside batting-order mode, two DH cards are not swapped. If just one is
                        // DH, the cards swap slots and positions together; otherwise a position
                        // update is sent for the target card with the dragged card's defense
                        // position.
                        if (pastItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_DH &&
                            newItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_DH)
                            return false;

                        if(pastItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_DH ||
                           newItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_DH)
                        {
                            _REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, pastItem, newItem, true);
                        }
                        else
                        {
                            _REQ_TEAMCARD_UPDATE_POSITION(pastItem, (BPLAYER_DEF_POSITION)newItem.GetDefensePosition(), newItem);
                        }
                    }
                }
                break;
            // For pitchers, a swap that touches a relief pitcher (RP) asks for a position change
            // along with the slot swap, and other pitcher swaps do not. This branch uses
            // m_LineupSelectedList's card and never pCard.
            case LINEUP_TAB.eLT_PITCHER_TAB:
                {
                    PlayerCard pastItem = m_LineupSelectedSurfaceList.m_pCard; //이동될놈
                    PlayerCard newItem = m_LineupSelectedList.m_pCard;

                    if (newItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_RP ||
                        pastItem.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eDP_RP)
                    {
                        
                        _REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pastItem, newItem, true);
                    }
                    else
                    {
                            _REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pastItem, newItem, false);
                    }
                    
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// Reports whether the surface is one of the batter main or bench slots; the result depends on
    /// the surface alone.
    /// </summary>
    bool AttachBatterList(GameObject surface, InvenDragList invenDrageElement)
    {
        for (int i = 0; i < m_LineupBatterDisplay.Length; ++i)
        {
            if (m_LineupBatterDisplay[i].m_ListGroup == surface)
            {
                return true;
            }
        }

        for (int i = 0; i < m_LineupBatterDisplaySub.Length; ++i)
        {
            if (m_LineupBatterDisplaySub[i].m_ListGroup == surface)
            {
                return true;
            }
        }


        return false;
    }

    /// <summary>
    /// Reports whether the surface is one of the pitcher main or bench slots; the result depends on
    /// the surface alone.
    /// </summary>
    bool AttachPitcherList(GameObject surface, InvenDragList invenDrageElement)
    {
        for (int i = 0; i < m_LineupPitcherDisplay.Length; ++i)
        {
            if (m_LineupPitcherDisplay[i].m_ListGroup == surface)
            {
                return true;
            }
        }

        for (int i = 0; i < m_LineupPitcherDisplaySub.Length; ++i)
        {
            if (m_LineupPitcherDisplaySub[i].m_ListGroup == surface)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Opens the extra-enchant stat picker for m_SelectDetailPlayer; with no player selected
    /// nothing opens. The toggle list is emptied and the grid cleared before SetStatList rebuilds
    /// both, so rows from an earlier opening do not remain.
    /// </summary>
    public void InitExtraEnchantStatPopup()
    {
        if (m_SelectDetailPlayer == null)
            return;

        if (m_SelectStatList == null)
            m_SelectStatList = new List<UIToggle>();

        m_SelectStatList.Clear();

        Enchant_SelectPopup.SetActive(true);
        Utility.ClearGridList(SelectPopup_Grid_Select);
        
        SetStatList();
    }

    /// <summary>
    /// Builds one selectable row per enchantable stat of m_SelectDetailPlayer. Each row shows the
    /// base value from the card's table entry, looked up by card ID, plus the card's accumulated
    /// additions: a base Power of 60 with +5 added shows 65. Batter card types give six rows and
    /// pitcher types five; any other card type leaves nCount at 0 and adds no rows.
    /// </summary>
    void SetStatList()
    {
        BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
        baseinfo.initialize(m_SelectDetailPlayer.GetCardID(), true);
        int nCount = 0;
        string[] strStat = new string[1];
        int[] nStat = new int[1];

        switch ((PLAYERCARD_SLOT_TYPE)m_SelectDetailPlayer.GetCardType())
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                nCount = 6;
                strStat = new string[nCount];
                nStat = new int[nCount];

                strStat[0] = BCommonStringTBL.GetStringG(220003); // L. Contact 
                strStat[1] = BCommonStringTBL.GetStringG(220004); // R. Contact 
                strStat[2] = BCommonStringTBL.GetStringG(220005); // Power 
                strStat[3] = BCommonStringTBL.GetStringG(220006); // Speed 
                strStat[4] = BCommonStringTBL.GetStringG(220007); // Throw
                strStat[5] = BCommonStringTBL.GetStringG(220001); // Defence 

                nStat[0] = baseinfo.GetBatterContactL() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
                nStat[1] = baseinfo.GetBatterContactR() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
                nStat[2] = baseinfo.GetBatterPower() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
                nStat[3] = baseinfo.GetCommonSpeed() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                nStat[4] = baseinfo.GetCommonThrow() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
                nStat[5] = baseinfo.GetCommonDefence() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                nCount = 5;
                strStat = new string[nCount];
                nStat = new int[nCount];

                strStat[0] = BCommonStringTBL.GetStringG(220008); // Control 
                strStat[1] = BCommonStringTBL.GetStringG(220009); // SpeedP 
                strStat[2] = BCommonStringTBL.GetStringG(220010); // Stamina 
                strStat[3] = BCommonStringTBL.GetStringG(220011); // Recovery
                strStat[4] = BCommonStringTBL.GetStringG(220012); // Mental 

                // Pitcher control and speed are cast to int before the additions are added.
                nStat[0] = (int)baseinfo.GetPitcherControl() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
                nStat[1] = (int)baseinfo.GetPitcherSpeed() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
                nStat[2] = baseinfo.GetCommonStamina() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
                nStat[3] = baseinfo.GetCommonRecovery() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
                nStat[4] = baseinfo.GetCommonMental() + m_SelectDetailPlayer.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL);

                break;
        }


        // Row order matters: it is the index ExtraEnchantOk later passes to GetAddStatus, and
        // IsOverMaxStat receives it one-based, so row 0 is checked as 1.
        for (int i = 0; i < nCount; i++)
        {
            GameObject element = Instantiate(Enchant_SelectElement) as GameObject;

            element.transform.FindChild("Enchant_Select_Name").GetComponent<UILabel>().text = strStat[i];
            element.transform.FindChild("Enchant_Select_Value").GetComponent<UILabel>().text = nStat[i].ToString();
            EventDelegate dg = new EventDelegate(this, "Button_ExtraStatSelect");
            EventDelegate.Add(element.GetComponent<UIButton>().onClick, dg);
            // A stat already at its limit gets a row whose toggle and button are disabled and
            // which joins no toggle group, so it cannot become the selection.
            if (Utility.IsOverMaxStat(m_SelectDetailPlayer, i + 1))
            {
                element.GetComponent<UIToggle>().enabled = false;
                element.GetComponent<UIButton>().enabled = false;
            }
            else
                element.GetComponent<UIToggle>().group = (int)TOGGLE_GROUP.TOGGLE_GROUP_STAT;

            // 톱니 세팅
            element.transform.position = SelectPopup_Grid_Select.transform.position;
            element.transform.parent = SelectPopup_Grid_Select.transform;
            // Assigning transform.parent keeps the world scale, so localScale is reset to one
            // afterwards to match the grid's own scale.
            element.transform.localScale = Vector3.one;

            // Every row is added, disabled or not, so list indices stay equal to row indices;
            // skipping one would shift every later stat.
            m_SelectStatList.Add(element.GetComponent<UIToggle>());

            // Setting repositionNow lets the grid lay out the new children on its next update.
            SelectPopup_Grid_Select.repositionNow = true;
        }

    }

    /// <summary>
    /// Click handler wired by name in SetStatList. It only plays the select sound; the UIToggle on
    /// the same row records the choice.
    /// </summary>
    public void Button_ExtraStatSelect()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
    }

    /// <summary>
    /// The first toggled row is the choice. With none toggled, a notice popup opens instead of the
    /// confirmation; on confirm, the popup calls ExtraEnchantOk on this object by name.
    /// </summary>
    public void Button_ExtraEnchantStatOk()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        int nidx = -1;
        for(int i = 0; i < m_SelectStatList.Count; ++i)
        {
            if(m_SelectStatList[i].value == true)
            {
                nidx = i;
                break;
            }
        }

        if(nidx == -1)
        {
            GameUI.ActiveOKPopup(true, 220664, null, "", 40, 0, false);
            return;
        }

        GameUI.ActiveOKCancelPopup(true, 230357, this, "ExtraEnchantOk"); // "스탯을 확정하시겠습니까?"
    }

    /// <summary>
    /// Confirmation handler. It closes the OK/Cancel popup and checks that at least one
    /// extra-enchant item is owned. It then reads the selection again and sends REQ_ADD_ENCHANT
    /// with the chosen stat type and the server item ID reported by the item manager.
    /// </summary>
    public void ExtraEnchantOk()
    {
        // The confirmation popup is closed first, so it does not stay up behind the item-shortage
        // notice or after the request.
        GameUI.ActiveOKCancelPopup(false, "", "", null, "", "", "", "");
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // 확재 스탯 강화a아이템 갯수 체크
        BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        uint dwServerItemID = 0;
        // GetItemCountEffectCategory also writes the server ID of the item to spend into
        // dwServerItemID. With a count of zero or less, a popup opens and the stat popup stays
        // open.
        int nItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_EXTRA_ENCHANT, itemTBL, out dwServerItemID);

        if(nItemCount <= 0)
        {
            GameUI.ActiveOKPopup(true, "아이템이 부족합니다");
            return;
        }


        // The selection is read again here rather than carried over from
        // Button_ExtraEnchantStatOk; with no toggle set, the method returns without a message.
        int nidx = -1;
        for (int i = 0; i < m_SelectStatList.Count; ++i)
        {
            if (m_SelectStatList[i].value == true)
            {
                nidx = i;
                break;
            }
        }

        if (nidx == -1)
            return;

        // The list is cleared after nidx is read, so a repeated confirmation finds no selection
        // and sends nothing until InitExtraEnchantStatPopup rebuilds it.
        m_SelectStatList.Clear();
        // GetAddStatus maps the row index back to a stat type for the card's slot type, which
        // depends on SetStatList's row order.
        PLAYERCARD_ADD_STAT type = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetAddStatus((PLAYERCARD_SLOT_TYPE)m_SelectDetailPlayer.GetCardType(), nidx);
        REQ_ADD_ENCHANT((byte)m_SelectDetailPlayer.GetCardType(), (int)m_SelectDetailPlayer.GetUniqueID(), (byte)type, (int)dwServerItemID);

        Enchant_SelectPopup.SetActive(false);
    }

    public void Button_CloseExtraEnchantStatPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        Enchant_SelectPopup.SetActive(false);
    }

    /// <summary>
    /// Tells the server the current scene as a one-byte value. Unlike the _REQ_ methods, it neither
    /// checks nor sets the packet lock.
    /// </summary>
    void _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE currentScene)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)currentScene);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends the index of the team deck currently applied, as an int.
    /// </summary>
    void _NOTIFY_TEAMDECK_UPDATE()
    {
        int nDeckIndex = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMDECK_UPDATE);
        NETMANAGER.Write.Serialize(nDeckIndex);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends an equip request that swaps an inventory card into a lineup slot, with fields written
    /// in wire order. Nothing is written while the packet lock is held, and a sent request sets the
    /// lock, so later requests through these methods are refused until it is cleared.
    /// </summary>
    void _REQ_TEAMCARD_EQUIPUPDATE(byte btInvenCardType, int nInvenCardUID, int nInvenPlayerCardUID,
										 byte btLineUpCardType, int nLineupCardUID, int nLineupPlayerCardUID, byte btLineUpIndex, byte btLineUpPosition)
    {
	    if(NETMANAGER.GetPacketLock() == true)
	    {
		    Debug.LogError("Packet Send is Locked!!!");
		    return;
	    }
	    
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_EQUIPUPDATE);
        // Both card-type bytes are sent one lower than passed: a slot type of 3 goes out as 2.
        btInvenCardType -= 1;
        NETMANAGER.Write.Serialize(btInvenCardType);
        NETMANAGER.Write.Serialize(nInvenCardUID);
        NETMANAGER.Write.Serialize(nInvenPlayerCardUID);

        btLineUpCardType -= 1;
        NETMANAGER.Write.Serialize(btLineUpCardType);
        NETMANAGER.Write.Serialize(nLineupCardUID);
        NETMANAGER.Write.Serialize(nLineupPlayerCardUID);

        NETMANAGER.Write.Serialize(btLineUpIndex);
        NETMANAGER.Write.Serialize(btLineUpPosition);

        NETMANAGER.Write.SerializeEnd();
	    
	    // The lock is set only after a full packet is written, so a refused call leaves no
	    // half-built packet.
	    NETMANAGER.SetPacketLock();
    }

    /// <summary>
    /// Sends a swap of two lineup cards of the same slot type. Each card's entry carries the other
    /// card's batting order. It also carries either its own defense position (batting-order change)
    /// or the other card's (position change), so the two cards trade order and, in the second case,
    /// positions too.
    /// </summary>
    void _REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE UpdateCardType, PlayerCard UpdateSlot, PlayerCard UpdatedSlot, bool bPositionChange)
    {
        // Only a swap between two real cards is sent; if either slot is empty, no packet is started.
        if (UpdateSlot.GetUniqueID() <= 0 || UpdatedSlot.GetUniqueID() <= 0)
            return;

	    // The lock is checked only after the empty-card test, so a swap with an empty slot returns
	    // without logging.
	    if(NETMANAGER.GetPacketLock() == true)
	    {
		    Debug.LogError("Packet Send is Locked!!!");
		    return;
	    }
	    
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_SLOTINDEX);

        // The slot type goes out one less than its enum value, as in _REQ_TEAMCARD_EQUIPUPDATE.
        byte realSlotType = (byte)UpdateCardType;
        realSlotType -= 1;
        NETMANAGER.Write.Serialize(realSlotType);

        // Only a swap between two real cards is sent.
        if (UpdateSlot.GetUniqueID() > 0 && UpdatedSlot.GetUniqueID() > 0)
        {
            // ********* 타순이다!!!
            byte tempbat1 = (byte)UpdatedSlot.GetBattingOrder();
            // Batting orders are sent zero-based, so order 5 goes out as 4; an order of 0 stays 0
            // instead of wrapping below zero.
            if (tempbat1 > 0)
                tempbat1 -= 1;

            byte tempbat2 = (byte)UpdateSlot.GetBattingOrder();
            if (tempbat2 > 0)
                tempbat2 -= 1;


            // A pure batting-order swap is a batter swap with no position change requested, or one
            // where neither card is DH, RP or SP; each card then keeps its own defense position.
            // Otherwise the two cards trade positions, so a starting and a bench pitcher trade
            // roles with their slots.
            bool isBattingChange = !bPositionChange && UpdateCardType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
            if (UpdatedSlot.GetDefensePosition() != (int)BPLAYER_DEF_POSITION.eDP_DH &&
                UpdatedSlot.GetDefensePosition() != (int)BPLAYER_DEF_POSITION.eDP_RP &&
                UpdatedSlot.GetDefensePosition() != (int)BPLAYER_DEF_POSITION.eDP_SP &&
                UpdateSlot.GetDefensePosition() != (int)BPLAYER_DEF_POSITION.eDP_DH &&
                UpdateSlot.GetDefensePosition() != (int)BPLAYER_DEF_POSITION.eDP_RP &&
                UpdateSlot.GetDefensePosition() != (int)BPLAYER_DEF_POSITION.eDP_SP)
            {
                isBattingChange = true;
            }

            // Take card A (order 2, shortstop) and card B (order 5, second base), with no DH, RP
            // or SP involved. A is written with order 4 and shortstop, and B with order 1 and
            // second base. When a position change applies instead, each card is written with the
            // other's position.
            NETMANAGER.Write.Serialize((int)UpdateSlot.GetUniqueID());
            NETMANAGER.Write.Serialize((int)UpdateSlot.GetCardID());

            // In a batting-order change the first card keeps its own defense position; otherwise
            // it takes the second card's.
            if (isBattingChange == true)
            {
                // ********* 포지션이 아니다!!!
                NETMANAGER.Write.Serialize(tempbat1);
                NETMANAGER.Write.Serialize((byte)UpdateSlot.GetDefensePosition());
            }
            else
            {
                NETMANAGER.Write.Serialize(tempbat1);
                NETMANAGER.Write.Serialize((byte)UpdatedSlot.GetDefensePosition());
            }
            // The second card's entry mirrors the first: its unique ID and card ID, then the first
            // card's batting order and a position chosen by the same rule.
            NETMANAGER.Write.Serialize((int)UpdatedSlot.GetUniqueID());
            NETMANAGER.Write.Serialize((int)UpdatedSlot.GetCardID());
            if (isBattingChange == true)
            {

                // ********* 포지션이 아니다!!!
                NETMANAGER.Write.Serialize(tempbat2);
                NETMANAGER.Write.Serialize((byte)UpdatedSlot.GetDefensePosition());
            }
            else
            {
                NETMANAGER.Write.Serialize(tempbat2);
                NETMANAGER.Write.Serialize((byte)UpdateSlot.GetDefensePosition());
            }
            NETMANAGER.Write.SerializeEnd();
		    
		    NETMANAGER.SetPacketLock();
        }  
    }
}
