/*
 * Builds the ordered list of inventory positions that the team management screen shows, in two
 * stages that share fields of this class. The first switch applies a mask. It walks
 * m_InvenSortOrigIdx and m_InvenSortSlotType side by side, looks each slot's card up through
 * LEVEL_MANAGER.m_MyTeamPlayerCardManager, and writes the positions it keeps into a newly
 * allocated m_InvenAfterSortMaskIdx, where -1 marks an unused cell. The second switch then
 * reorders that same array in place: by kind, by team, or with lineup cards first. For each
 * position it asks GetInvenIdx and GetInvenSlotType which card sits there. The sort stage relies
 * on the mask stage having run first in the same call, and a Sort value with no case leaves the
 * masked order unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// Flow states of the team management scene. eTMF_NONE is fixed at 0 and each later member takes
/// the next integer, so eTMF_TEAMMANAGEMENT_MENU is 4. Inserting a member in the middle shifts the
/// integer of every member after it.
/// </summary>
enum TEAM_MANAGEMENT_FLOW
{
    eTMF_NONE = 0,
    eTMF_REINFORCEMENT,         // 선수강화
    eTMF_TRAINING,              // 선수훈련
    eTMF_MY_TEAM,               // 마이팀
    eTMF_TEAMMANAGEMENT_MENU,   // 팀관리메뉴
}

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{

    #region SortingFunc
    /// <summary>
    /// Rebuilds m_InvenAfterSortMaskIdx for the given mask, then reorders it for the given sort.
    /// Sort defaults to eLS_DEFAULT, which has no case in the sort switch, so a call that passes
    /// only a mask keeps the kept entries in source order.
    /// </summary>
    private void SetInvenListMask(LIST_MASKING Mask, LIST_SORTING Sort = LIST_SORTING.eLS_DEFAULT, bool bInit = false)
    {

        // This counts the entries kept by the mask. Only the mask cases that compact entries to the front
        // keep it equal to the number of filled slots.
        int iMaskResultNum = 0;
        // Both values are stored before any filtering. They are updated even when Mask matches no
        // case, and in that case m_InvenAfterSortMaskIdx keeps whatever the previous call left in
        // it.
        m_CurListMask = Mask;
        m_CurListSort = Sort;
        // Each handled mask allocates a fresh array with the source length. The sort stage
        // therefore never sees a cell left over from an earlier, longer or shorter array. Every
        // case uses the same card test: a card that is non-null with a unique ID above 0.
        switch (Mask)
        {
            // Batters in either the inventory or the lineup pass this mask. Example: slot types
            // batter, pitcher, empty, batter give [0, 3, -1, -1] and iMaskResultNum 2.
            case LIST_MASKING.eLM_BATTER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                // Compacting in a single pass cannot lose an entry. A kept position is written at
                // iMaskResultNum, which never exceeds i, and that cell's -1 reset happened in an
                // earlier iteration or earlier in the same one. A later reset therefore never
                // erases a kept entry.
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    // A -1 in m_InvenSortOrigIdx marks an empty source slot, which is skipped
                    // without a card lookup.
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        // A card whose unique ID is 0 or below is treated as no card and dropped,
                        // as in every other case.
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // Both the inventory and equipped batter slot types are accepted here.
                            // The eLM_NO_STARTING cases below accept only the inventory types.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER )
                            {
                                // The value stored is the source position i, not the card's own
                                // index, so later steps find the card again through that position.
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                            
                        }                          
                    }
                }
                break;
            // Pitchers in either the inventory or the lineup pass, matched on ePCT_INVEN_PITCHER
            // or ePCT_EQUIP_PITCHER. The scan and compaction are the same as in the batter case.
            case LIST_MASKING.eLM_PITCHER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // ----------------------------------------------------
            //             선발진 제외하고 출력하는 형태
            //    eLM_NO_STARTING
            // ----------------------------------------------------
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_SP:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                // Keeps inventory pitchers whose sub-position is eBPP_SPITCHER. The sub-position
                // comes from base info built from the card ID, because the slot type only
                // separates batters from pitchers.
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // The base info is initialized for every valid card before the slot
                            // type is tested, so batter cards also pay for this lookup even though
                            // they can never pass.
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // The slot type must be ePCT_INVEN_PITCHER, so an equipped pitcher
                            // fails even when its sub-position matches.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER && playerCardBaseInfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_SPITCHER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // The same scan as the SP case, keeping inventory pitchers whose sub-position is
            // eBPP_RPITCHER.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_RP:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Both conditions are required; a relief pitcher in a lineup slot is
                            // dropped.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER && playerCardBaseInfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_RPITCHER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // The same scan again, keeping inventory pitchers whose sub-position is eBPP_CPITCHER.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER_CP:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Only the compared sub-position differs from the two cases above.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER && playerCardBaseInfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_CPITCHER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Inventory batters and pitchers together pass. Any equipped slot type is left out,
            // which is the difference from eLM_BATTER and eLM_PITCHER.
            case LIST_MASKING.eLM_NO_STARTING:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // No base info is read here; the slot type alone decides. Example:
                            // inventory batter, equipped pitcher, inventory pitcher give [0, 2,
                            // -1].
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Inventory pitchers only, with no sub-position check.
            case LIST_MASKING.eLM_NO_STARTING_PITCHER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // ePCT_EQUIP_PITCHER and every batter type fail this test.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Inventory batters only, with no defensive position check.
            case LIST_MASKING.eLM_NO_STARTING_BATTER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // ePCT_EQUIP_BATTER and every pitcher type fail this test.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Keeps inventory batters whose main defensive position is eBPDP_CATCHER. The cases
            // from here through eLM_NO_STARTING_BATTER_RF repeat this scan and differ only in the
            // position they compare.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_C:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // As in the pitcher sub-position cases, the base info is built for
                            // each valid card before the slot type is checked.
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // GetMainPosition is compared, so a card whose matching position is
                            // not its main one does not pass.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CATCHER)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // First base: inventory batters whose main position is eBPDP_1STBASE.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_1B:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Only the compared position differs from the catcher case.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_1STBASE)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Second base: main position eBPDP_2STBASE.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_2B:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Pitchers fail here before their main position matters, because the
                            // slot type must be ePCT_INVEN_BATTER.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_2STBASE)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Third base: main position eBPDP_3STBASE.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_3B:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Same test shape as the other position cases, with eBPDP_3STBASE.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_3STBASE)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Shortstop: main position eBPDP_SSMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_SS:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Same test shape as the other position cases, with eBPDP_SSMAN.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_SSMAN)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Left field: main position eBPDP_LFMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_LF:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Same test shape as the other position cases, with eBPDP_LFMAN.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_LFMAN)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Center field: main position eBPDP_CFMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_CF:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // Same test shape as the other position cases, with eBPDP_CFMAN.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_CFMAN)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // Right field: main position eBPDP_RFMAN.
            case LIST_MASKING.eLM_NO_STARTING_BATTER_RF:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // This is the last position case; the master card masks follow.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && playerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_RFMAN)
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;

            // 만능 강화 카드 대상 출력
            case LIST_MASKING.eLM_MASTER_CARD:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                // No slot type is checked in this master card mask. Inventory and lineup cards of
                // either kind pass if the enchant test below holds.
                int iTotalMasterCardNum = 0;
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {                            
                            // This counter is raised for every valid card, whether or not the card
                            // passes the enchant test.
                            ++iTotalMasterCardNum;
                            BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                            playerCardBaseInfo.initialize(card.GetCardID());

                            // bMax is true only when the current enchant equals the maximum from
                            // the base info exactly. Example: current 5 with maximum 5 passes, and
                            // current 4 with maximum 5 fails.
                            bool bMax = (card.GetCurrentEnchant() == playerCardBaseInfo.GetMaxEnchant()) ? true : false;
                            // IsAbleEnchantCard is given the key-player flag that m_PersonalInfo
                            // reports for this card's unique ID. Its result must be true together
                            // with bMax for the position to be kept.
                            if (bMax && playerCardBaseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                            {
                                m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                ++iMaskResultNum;
                            }
                        }
                    }
                }
                break;
            // The master card test limited to batters, from the inventory or the lineup.
            case LIST_MASKING.eLM_MASTER_CARD_BATTER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // Unlike the eLM_MASTER_CARD case, the base info is built only after
                            // the slot type passes, so pitcher cards skip that lookup.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
                            {
                                // 만능강화카드 리스트에서는 강화레벨로 거르는 부분, 스타팅라인업에 등록되지 않는 선수들인지 판단이 필요함
                                BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                                playerCardBaseInfo.initialize(card.GetCardID());

                                // Same exact-equality rule for bMax as in eLM_MASTER_CARD.
                                bool bMax = (card.GetCurrentEnchant() == playerCardBaseInfo.GetMaxEnchant()) ? true : false;
                                if (bMax && playerCardBaseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                    ++iMaskResultNum;
                                }
                            }

                        }
                    }
                }
                break;
            // The master card test limited to pitchers, from the inventory or the lineup.
            case LIST_MASKING.eLM_MASTER_CARD_PITCHER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // Only the two pitcher slot types reach the enchant test.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                // 만능강화카드 리스트에서는 강화레벨로 거르는 부분, 스타팅라인업에 등록되지 않는 선수들인지 판단이 필요함
                                BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                                playerCardBaseInfo.initialize(card.GetCardID());

                                bool bMax = (card.GetCurrentEnchant() == playerCardBaseInfo.GetMaxEnchant()) ? true : false;
                                if (bMax && playerCardBaseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[iMaskResultNum] = i; 
                                    ++iMaskResultNum;
                                }
                            }
                        }
                    }
                }
                break;
            // The master card test over inventory batters and pitchers; lineup slots never pass.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // Equipped slot types stop here before any base info is built.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                // 만능강화카드 리스트에서는 강화레벨로 거르는 부분, 스타팅라인업에 등록되지 않는 선수들인지 판단이 필요함
                                BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                                playerCardBaseInfo.initialize(card.GetCardID());

                                bool bMax = (card.GetCurrentEnchant() == playerCardBaseInfo.GetMaxEnchant()) ? true : false;
                                if (bMax && playerCardBaseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                    ++iMaskResultNum;
                                }
                                
                            }

                        }
                    }
                }
                break;
            // The master card test over inventory batters only.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_BATTER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // Only ePCT_INVEN_BATTER reaches the enchant test in this case.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
                            {
                                // 만능강화카드 리스트에서는 강화레벨로 거르는 부분, 스타팅라인업에 등록되지 않는 선수들인지 판단이 필요함
                                BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                                playerCardBaseInfo.initialize(card.GetCardID());

                                bool bMax = (card.GetCurrentEnchant() == playerCardBaseInfo.GetMaxEnchant()) ? true : false;
                                if (bMax && playerCardBaseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                    ++iMaskResultNum;
                                }

                            }

                        }
                    }
                }
                break;
            // The master card test over inventory pitchers only.
            case LIST_MASKING.eLM_NO_STARTING_MASTER_CARD_PITCHER:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = -1;
                    if (m_InvenSortOrigIdx[i] != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // Only ePCT_INVEN_PITCHER reaches the enchant test in this case.
                            if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER )
                            {
                                // 만능강화카드 리스트에서는 강화레벨로 거르는 부분, 스타팅라인업에 등록되지 않는 선수들인지 판단이 필요함
                                BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
                                playerCardBaseInfo.initialize(card.GetCardID());

                                bool bMax = (card.GetCurrentEnchant() == playerCardBaseInfo.GetMaxEnchant()) ? true : false;
                                if (bMax && playerCardBaseInfo.IsAbleEnchantCard(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(card.GetUniqueID())))
                                {
                                    m_InvenAfterSortMaskIdx[iMaskResultNum] = i;
                                    ++iMaskResultNum;
                                }

                            }

                        }
                    }
                }
                break;
            // 모든 선수카드 대상 출력
            case LIST_MASKING.eLM_NONE:
                // 배열초기화. 계속된 진행으로 기존 배열이 기존 크기를 넘어서는 상황 방지.
                m_InvenAfterSortMaskIdx = new int[m_InvenSortOrigIdx.Length];
                // eLM_NONE does not compact. A kept card stays at its own position i, and the gaps
                // hold -1. Example: cards at 0 and 2 with slot 1 empty give [0, -1, 2] and a count
                // of 2.
                for (int i = 0; i < m_InvenSortOrigIdx.Length; ++i)
                {
                    // This test marks empty slots. The card lookup below still runs for every
                    // position, and its outcome decides the final value, setting -1 again when no
                    // valid card comes back.
                    if (m_InvenSortSlotType[i] == PLAYERCARD_SLOT_TYPE.ePCT_NONE || m_InvenSortOrigIdx[i] == -1)
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                    PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_InvenSortSlotType[i], m_InvenSortOrigIdx[i]);
                    if (card != null && card.GetUniqueID() > 0)
                    {
                        // The position maps to itself, which keeps the source order and the gaps.
                        m_InvenAfterSortMaskIdx[i] = i;
                        ++iMaskResultNum;
                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;
        }

        //  -----------------------------
        //       정렬 
        //  -----------------------------
        switch (Sort)
        {
            // 종별순으로 정렬. 마이팀에 이용.
            case LIST_SORTING.eLS_KIND:
                // Kind sort: builds one PlayerSortClass for each position where GetInvenIdx gives
                // a card index. Each entry carries the mask entry as idx and its base info, and
                // PlayerKindCompare orders the list.
                List<PlayerSortClass> sortByKindList = new List<PlayerSortClass>();

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    // The card is found again from position i through these two calls, not from
                    // the stored value.
                    int index = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);

                    // A position for which GetInvenIdx returns -1 adds nothing to the list.
                    if (index != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);

                        if (card != null)
                        {
                            PlayerSortClass playerSortClass = new PlayerSortClass();
                            // idx holds the source position taken from the mask array, so the
                            // written-back order still refers to positions in m_InvenSortOrigIdx.
                            playerSortClass.idx = m_InvenAfterSortMaskIdx[i];
                            playerSortClass.PlayerBaseInfo.initialize(card.GetCardID());
                            sortByKindList.Add(playerSortClass);
                        }
                    }
                }
                // The order of equal entries is whatever List.Sort produces with
                // PlayerKindCompare. List.Sort is not a stable sort.
                sortByKindList.Sort(new PlayerKindCompare());
                // Sorted entries fill the front and the rest become -1, so a non-compacted
                // eLM_NONE array comes out compacted. Example: with length 6 and 4 collected
                // cards, cells 0 to 3 get the sorted idx values and cells 4 and 5 get -1.
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    if (i < sortByKindList.Count)
                    {
                        m_InvenAfterSortMaskIdx[i] = sortByKindList[i].idx;
                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;
            // Team sort: cards of the user's own team come first in mask order. Every other card
            // follows, ordered by PlayerTeamCompare using a team group.
            case LIST_SORTING.eLS_TEAM:
                // sortedTeam collects the mask entries whose card belongs to the user's team, in
                // the order they appear in the mask array.
                List<int> sortedTeam = new List<int>();
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    int index = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);
                    if (index != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);
                        if (card == null)
                        {
                            continue;
                        }
                        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
                        playerInfo.initialize(card.GetCardID());
                        if (playerInfo == null)
                        {
                            continue;
                        }
                        // The user's team is found by comparing m_teamUID with Utility.GetTeamUID
                        // for each KBO_TEAM in turn. If none matches, sortedTeam stays empty and
                        // every card goes through the group sort.
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE))
                        {
                            // A card belongs to the team when its team number equals the team's
                            // base number or lies in the hundreds block above it. For this branch
                            // that is 1 or 100 to 199, so 150 matches and 200 does not.
                            if (playerInfo.GetTeamNo() == 1 || (playerInfo.GetTeamNo() >= 100 && playerInfo.GetTeamNo() < 200))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_KIA))
                        {
                            if (playerInfo.GetTeamNo() == 2 || (playerInfo.GetTeamNo() >= 200 && playerInfo.GetTeamNo() < 300))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_DOOSAN))
                        {
                            if (playerInfo.GetTeamNo() == 3 || (playerInfo.GetTeamNo() >= 300 && playerInfo.GetTeamNo() < 400))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_HANWHA))
                        {
                            if (playerInfo.GetTeamNo() == 4 || (playerInfo.GetTeamNo() >= 400 && playerInfo.GetTeamNo() < 500))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SK))
                        {
                            if (playerInfo.GetTeamNo() == 5 || (playerInfo.GetTeamNo() >= 500 && playerInfo.GetTeamNo() < 600))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_SAMSUNG))
                        {
                            if (playerInfo.GetTeamNo() == 6 || (playerInfo.GetTeamNo() >= 600 && playerInfo.GetTeamNo() < 700))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LG))
                        {
                            if (playerInfo.GetTeamNo() == 7 || (playerInfo.GetTeamNo() >= 700 && playerInfo.GetTeamNo() < 800))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NEXEN))
                        {
                            if (playerInfo.GetTeamNo() == 8 || (playerInfo.GetTeamNo() >= 800 && playerInfo.GetTeamNo() < 900))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_NC))
                        {
                            // This branch accepts only team number 9; it has no hundreds block,
                            // unlike the other branches.
                            if ((playerInfo.GetTeamNo() == 9))
                            {
                                sortedTeam.Add(m_InvenAfterSortMaskIdx[i]);
                            }
                        }
                    }
                }

                // Second pass over the mask array. Cells holding -1 and entries already in
                // sortedTeam are skipped, so each user-team card appears only in the first group.
                List<PlayerSortClass> sortByTeamList = new List<PlayerSortClass>();

                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    if (m_InvenAfterSortMaskIdx[i] == -1)
                        continue;
                    // Contains searches sortedTeam linearly for each position.
                    if (sortedTeam.Contains(m_InvenAfterSortMaskIdx[i]))
                        continue;

                    int index = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);

                    if (index != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);

                        if (card != null)
                        {
                            PlayerSortClass playerSortClass = new PlayerSortClass();
                            playerSortClass.idx = m_InvenAfterSortMaskIdx[i];
                            playerSortClass.PlayerBaseInfo.initialize(card.GetCardID());

                            // A card that fits no block keeps group 10, which is above every
                            // matched group. Example: team number 305 falls in 300 to 399 and gets
                            // group 3, team number 9 gets group 9, and 950 stays at 10.
                            int teamGroup = 10;
                            // These ranges mirror the ones in the user-team check, with the group
                            // equal to the base team number.
                            if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 1 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 100 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 200))
                            {
                                teamGroup = 1;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 2 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 200 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 300))
                            {
                                teamGroup = 2;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 3 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 300 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 400))
                            {
                                teamGroup = 3;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 4 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 400 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 500))
                            {
                                teamGroup = 4;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 5 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 500 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 600))
                            {
                                teamGroup = 5;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 6 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 600 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 700))
                            {
                                teamGroup = 6;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 7 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 700 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 800))
                            {
                                teamGroup = 7;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 8 || (playerSortClass.PlayerBaseInfo.GetTeamNo() >= 800 && playerSortClass.PlayerBaseInfo.GetTeamNo() < 900))
                            {
                                teamGroup = 8;
                            }
                            else if (playerSortClass.PlayerBaseInfo.GetTeamNo() == 9)
                            {
                                // As in the user-team check, group 9 matches team number 9 only;
                                // 900 to 999 stay at group 10.
                                teamGroup = 9;
                            }
                            // The group is stored on the entry so that PlayerTeamCompare can read
                            // it while sorting.
                            playerSortClass.teamGroup = teamGroup;
                            sortByTeamList.Add(playerSortClass);
                        }
                    }
                }

                // Only the other-team list is sorted; sortedTeam keeps its mask order.
                sortByTeamList.Sort(new PlayerTeamCompare());
                // User-team entries are written to the front first.
                for (int i = 0; i < sortedTeam.Count; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = sortedTeam[i];
                }
                // The sorted remainder starts at sortedTeam.Count, and any cell past both lists
                // becomes -1. Example: with length 8, 2 team entries and 3 others, cells 0 and 1
                // come from sortedTeam, 2 to 4 from the sorted list, and 5 to 7 are set to -1.
                for (int i = sortedTeam.Count; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    if (i - sortedTeam.Count < sortByTeamList.Count)
                    {
                        m_InvenAfterSortMaskIdx[i] = sortByTeamList[i - sortedTeam.Count].idx;
                    }
                    else
                    {
                        m_InvenAfterSortMaskIdx[i] = -1;
                    }
                }
                break;

            // The starting sort scans every slot, packs the kept entries to the front and sets
            // the remaining slots to -1.
            case LIST_SORTING.eLS_STARTING:
                // markerCount is the next free slot in marker. It carries over from the lineup pass
                // into the inventory pass, so inventory cards land after the lineup cards.
                int markerCount = 0;
                // The marker array is sized to the full mask length. Both passes together write at
                // most iMaskResultNum entries, so markerCount stays within bounds.
                int[] marker = new int[m_InvenAfterSortMaskIdx.Length];
                // First pass: only lineup slots, ePCT_EQUIP_BATTER or ePCT_EQUIP_PITCHER, are
                // collected, in mask order.
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    int index = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);
                    if (index != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // Slot types other than the four tested in the two passes, such as
                            // ePCT_NONE, are never collected.
                            if (type == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER || type == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
                            {
                                marker[markerCount] = m_InvenAfterSortMaskIdx[i];
                                ++markerCount;
                            }
                        }
                    }
                }
                // Second pass: inventory batters and pitchers, again in mask order. Example: mask
                // entries lineup A, inventory B, lineup C give marker A, C, B.
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    int index = GetInvenIdx(i);
                    PLAYERCARD_SLOT_TYPE type = GetInvenSlotType(i);
                    if (index != -1)
                    {
                        PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);
                        if (card != null && card.GetUniqueID() > 0)
                        {
                            // No comparer is used; the order within each group is the mask order.
                            if (type == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER || type == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
                            {
                                marker[markerCount] = m_InvenAfterSortMaskIdx[i];
                                ++markerCount;
                            }
                        }
                    }
                }
                // The collected entries are copied back to the front, and every slot past them
                // is set to -1.
                for (int i = 0; i < m_InvenAfterSortMaskIdx.Length; ++i)
                {
                    m_InvenAfterSortMaskIdx[i] = (i < markerCount) ? marker[i] : -1;
                }
                break;
        }
    }
    #endregion
}
