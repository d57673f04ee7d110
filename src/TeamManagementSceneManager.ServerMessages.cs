/*
 * Turns server replies for the team management scene into changes to the local card model and the
 * scene's UI. OnReceiveServerMessage switches on the protocol type and reads each reply's fields
 * from NETMANAGER.Read in the order they are listed, so a case that reads more or fewer fields
 * would misplace every later field. The equip, slot and position replies change
 * LEVEL_MANAGER.m_MyTeamPlayerCardManager on result 0, then rebuild the lineup views, and the
 * equip reply also re-checks the applied team deck. On other results they reactivate the dragged
 * row instead, and they clear m_SelectedList on both paths. The optimizer reply works the same way
 * for the whole roster at once, while most other replies are handed to the matching tab component
 * in m_TeamManagementTabGroup.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Each case reads its own payload; a protocol type with no case here reads nothing and changes
	/// nothing.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch (pType)
		{
			case PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE:
				{
					
					{
						Debug.Log("A_TEAMCARD_EQUIPUPDATE");
						// Slot types arrive one below their PLAYERCARD_SLOT_TYPE value, so they
						// are incremented before any cast; for example, wire value 0 becomes 1.
						byte byteSlotTypeFrom = NETMANAGER.Read.ReadByte();
						byteSlotTypeFrom++;
						int nUIDFrom = NETMANAGER.Read.ReadInt32();
						// The server ids are read so that the fields after them line up, even
						// though this case looks cards up by UID.
						int nServerIdFrom = NETMANAGER.Read.ReadInt32();
						byte byteSlotTypeTo = NETMANAGER.Read.ReadByte();
						byteSlotTypeTo++;
						int nUIDTo = NETMANAGER.Read.ReadInt32();
						int nServerIdTo = NETMANAGER.Read.ReadInt32();
						// Card type and slot index are read to keep the reader aligned; the result
						// byte is the last field.
						byte byteCardType = NETMANAGER.Read.ReadByte();
						byteCardType++;
						byte byteSlotIndex = NETMANAGER.Read.ReadByte();
						byte byteResult = NETMANAGER.Read.ReadByte();

						// Result 0 is success, and only this branch changes the model; results 3
						// and any other value just restore the dragged row.
						if (byteResult == 0)
						{
							int nInvenIndexFrom = -1;
							int nInvenIndexTo = -1;
							// Each lookup returns the card and, through its out parameter, its
							// index in that slot list, and those indices drive the swap below.
							PlayerCard pPlayerCardFrom = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)byteSlotTypeFrom, (uint)nUIDFrom, out nInvenIndexFrom);
							PlayerCard pPlayerCardTo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)byteSlotTypeTo, (uint)nUIDTo, out nInvenIndexTo);

							// Only batter and pitcher destinations swap cards; for any other
							// destination type the model is left as it was, but the rest of this
							// branch still runs.
							switch ((PLAYERCARD_SLOT_TYPE)byteSlotTypeTo)
							{
								case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatter(nInvenIndexTo, nInvenIndexFrom);
									// Setting repositionNow on the grid asks it to lay out its
									// rows again once the card has moved.
									m_UIInvenBatter_ScrollView_Grid.repositionNow = true;
									break;
								case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcher(nInvenIndexTo, nInvenIndexFrom);
									m_UIInvenPitcher_ScrollView_Grid.repositionNow = true;
									break;
							}

							// The team rating is recomputed right after the swap and before the
							// deck check, so it reflects the new lineup.
							LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();

							// The dragged row's UI object is destroyed, and the row is removed
							// from the list of the open lineup tab, so that list and the visible
							// rows stay in step.
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								Destroy(m_SelectedList.m_ListGroup);
							}

							// The list is chosen by m_LineupTab, not by the slot type in the
							// reply.
							if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
							{
								m_InvenBatterList.Remove(m_SelectedList);
								m_SelectedList = null;
							}
							else
							{
								m_InvenPitcherList.Remove(m_SelectedList);
								m_SelectedList = null;
							}

							ResetScrollPosition();

							List<int> EventList;
							// CheckAvailableTeamDeck fills EventList and returns a flag; EventList
							// is searched below for the applied deck, and the flag decides whether
							// the OK/Cancel popup is shown.
							bool bCheckEvent = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, out EventList);
							int nCurAppliedTeamDeck = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();

							// A positive value means a deck is applied. For example, with deck 5
							// applied and DisplayIndex 12, an EventList of {3, 12} re-applies it,
							// while {3} removes it.
							if (nCurAppliedTeamDeck > 0)
							{
								BTeamDeckTBL table = GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;

								BTeamDeckData TeamDeckData = table.GetTeamDeckData(nCurAppliedTeamDeck);

								if (!EventList.Contains(TeamDeckData.DisplayIndex))
								{
									if (bCheckEvent)
									{
										// The popup is given this scene manager and the method
										// name JumpTeamDeckTab as its callback target.
										GameUI.ActiveOKCancelPopup(true, 220938u, this, "JumpTeamDeckTab");
									}
									else
									{
										Debug.Log("팀덱이 해제 되었습니다.");
									}
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager);
								}
								else
								{
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck
									(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());
								}
							}
							else
							{
								// With no positive deck number, the value is still passed to
								// ApplyTeamDeck unless it is exactly -1; for example, 0 is applied
								// and -1 is skipped.
								if (nCurAppliedTeamDeck != -1)
								{
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());
								}
								if (bCheckEvent)
								{
									GameUI.ActiveOKCancelPopup(true, 220938u, this, "JumpTeamDeckTab");
								}
							}

							// Only the lineup of the destination type is rebuilt, and then the
							// inventory is rebuilt.
							switch ((PLAYERCARD_SLOT_TYPE)byteSlotTypeTo)
							{
								case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
									SetupBatterLineup();
									break;
								case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
									SetupPitcherLineup();
									break;
							}
							// SetupInventory refreshes the sort arrays before SetInvenListMask
							// rebuilds the list in default order. After that, pPlayerCardTo, the
							// card found in the destination slot before the swap, is added to the
							// list.
							SetupInventory();
							SetInvenListMask(m_CurListMask, LIST_SORTING.eLS_DEFAULT, false);
							AddInvenList(pPlayerCardTo);

							// The scroll is reset a second time because the list was rebuilt after
							// the first reset.
							ResetScrollPosition();

							SetMyTeamInfo();
						}
						else if(byteResult == 3)
						{
							// The move did not happen, so the hidden row is shown again rather
							// than destroyed, and the selection is dropped.
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								m_SelectedList.m_ListGroup.SetActive(true);
							}
							m_SelectedList = null;
							GameUI.ActiveOKPopup(true, 220314u);
							ResetScrollPosition();
						}
						else
						{
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								m_SelectedList.m_ListGroup.SetActive(true);
							}
							m_SelectedList = null;
							// Any result other than 0 or 3 is logged with its code, and no popup
							// is shown.
							Debug.LogError("Network : A_TEAMCARD_EQUIPUPDATE Error : " + byteResult);
							ResetScrollPosition();
						}
					}
				}
				break;

			case PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX:
				{
					
					{
						// The single card type applies to both cards and is incremented like the
						// slot types above.
						byte byteCardType = NETMANAGER.Read.ReadByte();
						byteCardType++;
						int nUIDFrom = NETMANAGER.Read.ReadInt32();
						int nServerIDFrom = NETMANAGER.Read.ReadInt32();
						// Slot indices are incremented here and reduced by one when passed on, so
						// ChangeBatterLineUp and ChangePitcherLineUp receive the wire value; for
						// example, wire 4 becomes 5 and then 4.
						byte byteSlotIndexFrom = NETMANAGER.Read.ReadByte();
						byteSlotIndexFrom++;
						byte byteSlotPositionFrom = NETMANAGER.Read.ReadByte();
						int nUIDTo = NETMANAGER.Read.ReadInt32();
						int nServerIDTo = NETMANAGER.Read.ReadInt32();
						byte byteSlotIndexTo = NETMANAGER.Read.ReadByte();
						byteSlotIndexTo++;
						byte byteSlotPositionTo = NETMANAGER.Read.ReadByte();
						byte byteResult = NETMANAGER.Read.ReadByte();
						if (byteResult == 0)
						{
							int nInvenIndexFrom = -1;
							int nInvenIndexTo = -1;

							// In this reply, the dragged row is destroyed before either card is
							// looked up.
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								Destroy(m_SelectedList.m_ListGroup);
							}

							PlayerCard pPlayerCardFrom = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)byteCardType, (uint)nUIDFrom, out nInvenIndexFrom);
							PlayerCard pPlayerCardTo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)byteCardType, (uint)nUIDTo, out nInvenIndexTo);

							switch ((PLAYERCARD_SLOT_TYPE)byteCardType)
							{
								case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
									// Each side is moved only if its card was found, so a swap
									// takes two calls, and a null lookup skips that side.
									if(pPlayerCardFrom != null)
									{
										LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterLineUp(pPlayerCardFrom, (byteSlotIndexFrom - 1), byteSlotPositionFrom);
									}
									if(pPlayerCardTo != null)
									{
										LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterLineUp(pPlayerCardTo, (byteSlotIndexTo - 1), byteSlotPositionTo);
									}
									ResetScrollPosition();
									SetupBatterLineup();
									// The batting order view is rebuilt only while it is showing.
									if (m_bActiveBatterBattingOrder == true)
									{
										SetUpBattingOrder();
									}
									break;
								case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:

									if (pPlayerCardFrom != null)
									{
										LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcherLineUp(pPlayerCardFrom, (byteSlotIndexFrom - 1), byteSlotPositionFrom);		
									}
									if (pPlayerCardTo != null)
									{
										LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcherLineUp(pPlayerCardTo, (byteSlotIndexTo - 1), byteSlotPositionTo);
									}
									ResetScrollPosition();
									SetupPitcherLineup();
									break;
							}
						}
						else if(byteResult == 3)
						{
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								m_SelectedList.m_ListGroup.SetActive(true);
							}
							m_SelectedList = null;
							GameUI.ActiveOKPopup(true, 220314u);
							ResetScrollPosition();
						}
						else
						{
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								m_SelectedList.m_ListGroup.SetActive(true);
							}
							m_SelectedList = null;
							Debug.LogError("Network : A_TEAMCARD_UPDATE_SLOTINDEX Error : " + byteResult);
							ResetScrollPosition();
						}
					}
				}
				break;

			case PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION:
				{
					
					{
						// Position changes apply to batters, so both lookups use ePCT_EQUIP_BATTER
						// whatever byteCardType holds.
						byte byteCardType = NETMANAGER.Read.ReadByte();	// 포지션이 바뀌는 카드 : 타자
						byteCardType++;
						int nUIDFrom = NETMANAGER.Read.ReadInt32();
						int nServerIDFrom = NETMANAGER.Read.ReadInt32();
						byte byteSlotPositionFrom = NETMANAGER.Read.ReadByte();
						int nUIDTo = NETMANAGER.Read.ReadInt32();
						int nServerIDTo = NETMANAGER.Read.ReadInt32();
						byte byteSlotPositionTo = NETMANAGER.Read.ReadByte();
						byte byteResult = NETMANAGER.Read.ReadByte();

						if (byteResult == 0)
						{
							int nInvenIndexFrom = -1;
							int nInvenIndexTo = -1;

							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								Destroy(m_SelectedList.m_ListGroup);
							}

							PlayerCard pPlayerCardFrom = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)nUIDFrom, out nInvenIndexFrom);
							PlayerCard pPlayerCardTo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)nUIDTo, out nInvenIndexTo);

							// Only the From card is given a new position, found through the
							// inventory index returned by its lookup.
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterPosition(nInvenIndexFrom, byteSlotPositionFrom);
							ResetScrollPosition();
							SetupBatterLineup();
						}
						else if (byteResult == 3)
						{
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								m_SelectedList.m_ListGroup.SetActive(true);
							}
							m_SelectedList = null;
							GameUI.ActiveOKPopup(true, 220314u);
							ResetScrollPosition();
						}
						else
						{
							if (m_SelectedList != null && m_SelectedList.m_ListGroup != null)
							{
								m_SelectedList.m_ListGroup.SetActive(true);
							}
							m_SelectedList = null;
							Debug.LogError("Network : A_TEAMCARD_UPDATE_POSITION Error : " + byteResult);
							ResetScrollPosition();
						}
					}
				}
				break;
			case PROTOCAL_TYPE.A_TEAMCARD_OPTIMIZER:
				{
					
					{
						// The optimizer reply puts its result first, and the loading UI is hidden
						// for every result.
						byte byteResult = NETMANAGER.Read.ReadByte();

						GameUI.ActiveLoadingUI(false, string.Empty);

						if (byteResult == 0)
						{
							PlayerCard[] pPlayerCardList = null;
							PlayerCard[] pPlayerPitcherList = null;
							PlayerCard[] pPlayerCardInven = null;
							PlayerCard[] pPlayerPitcherInven = null;

							// The four card arrays are captured before any card is reassigned, so
							// every lookup below searches the layout from before the optimizer
							// ran.
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out pPlayerCardList);
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out pPlayerPitcherList);
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out pPlayerCardInven);
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out pPlayerPitcherInven);

							// Each batter record is an id, a card type, a slot index and a
							// position. A card is searched for among equipped batters first and
							// then among inventory batters, and a later match overwrites an
							// earlier one.
							byte batterCnt = NETMANAGER.Read.ReadByte();
							int nInvenIndex = 0;

							for (int i = 0; i < batterCnt; i++)
							{
								int nServerId = NETMANAGER.Read.ReadInt32();
								byte byteCardType = NETMANAGER.Read.ReadByte();
								byte btSlotIndex = NETMANAGER.Read.ReadByte();
								byte btPosition = NETMANAGER.Read.ReadByte();
								Debug.Log("Batter : " + nServerId + ", btSlotIndex : " + btSlotIndex + ", btPosition : " + btPosition + ", btCardType : " + byteCardType);
								PlayerCard pPlayerCard = null;
								for (int j = 0; j < pPlayerCardList.Length; j++)
								{
									if (pPlayerCardList[j].GetUniqueID() == nServerId)
									{
										pPlayerCard = pPlayerCardList[j];
									}
								}
								if (pPlayerCard == null)
								{
									for (int j = 0; j < pPlayerCardInven.Length; j++)
									{
										if (pPlayerCardInven[j].GetUniqueID() == nServerId)
										{
											pPlayerCard = pPlayerCardInven[j];
										}
									}
								}
								// The card type here is the raw wire value, not incremented. For
								// batters, 0 means equip and 2 means inventory, and any other
								// value is ignored.
								if (byteCardType == 0) // equip
								{
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.SetEquipBatterCard(pPlayerCard, btSlotIndex, btPosition);
								}
								else if (byteCardType == 2) // inven
								{
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.SetInvenBatterCard(pPlayerCard, nInvenIndex);
									// Inventory batters take consecutive indices from 0 in record
									// order; for example, record types 2, 0, 2 put cards at
									// inventory 0 and 1.
									nInvenIndex++;
								}
							}

							// The inventory counter restarts at 0 for pitchers, whose records use
							// the same layout.
							nInvenIndex = 0;
							byte pitcherCnt = NETMANAGER.Read.ReadByte();
							for (int i = 0; i < pitcherCnt; i++)
							{
								int nServerId = NETMANAGER.Read.ReadInt32();
								byte byteCardType = NETMANAGER.Read.ReadByte();
								byte btSlotIndex = NETMANAGER.Read.ReadByte();
								byte btPosition = NETMANAGER.Read.ReadByte();
								Debug.Log("Pitcher : " + nServerId + ", btSlotIndex : " + btSlotIndex + ", btPosition : " + btPosition + ", btCardType : " + byteCardType);
								PlayerCard pPlayerCard = null;
								for (int j = 0; j < pPlayerPitcherList.Length; j++)
								{
									if (pPlayerPitcherList[j].GetUniqueID() == nServerId)
									{
										pPlayerCard = pPlayerPitcherList[j];
									}
								}
								if (pPlayerCard == null)
								{
									for (int j = 0; j < pPlayerPitcherInven.Length; j++)
									{
										// Empty entries in the pitcher inventory are skipped
										// during the search.
										if (pPlayerPitcherInven[j] != null && pPlayerPitcherInven[j].GetUniqueID() == nServerId)
										{
											pPlayerCard = pPlayerPitcherInven[j];
										}
									}
								}
								// For pitchers, 1 means equip and 3 means inventory.
								if (byteCardType == 1) // equip
								{
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.SetEquipPitcherCard(pPlayerCard, btSlotIndex, btPosition);
								}
								else if (byteCardType == 3) // inven
								{
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.SetInvenPitcherCard(pPlayerCard, nInvenIndex);
									nInvenIndex++;
								}
							}

							// The rating is recomputed once, after every record has been applied.
							LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();

							// Both tab flags are set, then the handler of whichever lineup tab is
							// open runs.
							m_OtherTabClicked_Batter = true;
							m_OtherTabClicked_Pitcher = true;

							//팀카드 장착뷰 업데이트
							if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
							{
								OnLineup_BatterTabBtn();
							}
							else
							{
								OnLineup_PitcherTabBtn();
							}

							//팀덱 자동 적용해지
							List<int> EventList;
							bool bCheckEvent = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, out EventList);
							int nCurAppliedTeamDeck = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();

							// Here the applied deck number itself is searched for in EventList,
							// where the equip reply searches for DisplayIndex. A deck that is not
							// found is removed after either the OK/Cancel popup or a popup with
							// the deck name.
							if (nCurAppliedTeamDeck > 0 && !EventList.Contains(nCurAppliedTeamDeck))
							{
								BTeamDeckTBL table = GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;

								BTeamDeckData TeamDeckData = table.GetTeamDeckData(nCurAppliedTeamDeck);

								if (bCheckEvent)
								{
									GameUI.ActiveOKCancelPopup(true, 220938u, this, "JumpTeamDeckTab");
								}
								else
								{
									GameUI.ActiveOKPopup(true, TeamDeckData.DeckName + BCommonStringTBL.GetStringG(220950u));
								}

								LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager);

								//이벤트 팀덱룰 다시 계산
								_NOTIFY_TEAMDECK_UPDATE();
							}
							else
							{
								// The same -1 rule as the equip reply decides whether the deck is
								// re-applied.
								if (nCurAppliedTeamDeck != -1)
								{
									LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());
								}
								if (bCheckEvent)
								{
									GameUI.ActiveOKCancelPopup(true, 220938u, this, "JumpTeamDeckTab");
								}
							}

							// Both lineups are rebuilt because the optimizer can move batters and
							// pitchers alike.
							SetupPitcherLineup();
							SetupBatterLineup();
							SetMyTeamInfo();
							
							//타순 라인업뷰 갱신
							if (m_bActiveBatterBattingOrder == true)
							{
								// When the batting order view is showing, its toggle handler runs
								// first and then the order is rebuilt.
								OnBattingOrderChangeBtn();
								SetUpBattingOrder();
							}
						}
						else if (byteResult == 1)
						{
							// Result 1 and result 3 each show a popup, and result 3 also resets
							// the scroll; m_SelectedList is not touched in this reply.
							GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230170u));
						}
						else if(byteResult == 3)
						{
							GameUI.ActiveOKPopup(true, 220314u);
							ResetScrollPosition();
						}
						else
						{
							Debug.LogError("A_TEAMCARD_OPTIMIZER Return:" + byteResult);
						}
					}
				}
				break;
			case PROTOCAL_TYPE.A_TEAMCARD_MIX:
				{
					Debug.Log("A_TEAMCARD_MIX");
					
					{
						// The mix reply goes to the mix tab's handler, and it is skipped if that
						// tab object is missing.
						if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX] != null)
						{
							m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX].GetComponent<TeamManagementMixTab>().ANS_TEAMCARD_MIX();
						}
					}
				}
				break;
			case PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD:
				{
					Debug.Log("A_TEAMCARD_UPDATEEXP_GABAGECARD");
					
					{
						// The experience and enchant replies go to the enchant tab in the same
						// way.
						if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT] != null)
						{
							m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT].GetComponent<TeamManagementEnchantTab>().ANS_TEAMCARD_UPDATEEXP_GABAGECARD();
						}
					}
				}
				break;
			case PROTOCAL_TYPE.A_TEAMCARD_ENCHANT:
				{
					if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT] != null)
					{
						m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT].GetComponent<TeamManagementEnchantTab>().ANS_TEAMCARD_ENCHANT();
					}
				}
				break;
			
			case PROTOCAL_TYPE.A_TEAMCARD_DELETE:
				{
					// A delete reply goes to the inventory tab when that tab is active. Otherwise
					// it goes to this scene's own handler, but only while the detail popup is
					// visible, and if neither holds it is dropped.
					bool bInvenTab = false;
					if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY] != null)
					{
						bInvenTab = m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY].activeSelf;
					}

					if (bInvenTab)
					{
						m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY].GetComponent<TeamManagementInventoryTab>().ANS_TEAMCARD_DELETE();
					}
					else
					{
						if (m_TeamManagement_Detailpopup != null && m_TeamManagement_Detailpopup.activeSelf == true)
						{
							ANS_TEAMCARD_DELETE();
						}
					}
				}
				break;
			case PROTOCAL_TYPE.A_TEAMCARD_MIXUP:
				{
					// Both upgrade replies go to the upgrade tab when it exists.
					if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE] != null)
					{
						m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE].GetComponent<TeamManagementUpgradeTab>().ANS_TEAMCARD_MIXUP();
					}
				}
				break;
				
			case PROTOCAL_TYPE.A_TEAMCARD_MIXUP_GAUGE :
				{
					if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE] != null)
					{
						m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE].GetComponent<TeamManagementUpgradeTab>().ANS_TEAMCARD_MIXUP_GAUGE();
					}
				}
				break;
			
			case PROTOCAL_TYPE.A_TEAMITEM_USECARD:
				{
					// The loading UI and the detail popup are hidden before any field is read. All
					// seven fields are read before the result is checked.
					GameUI.ActiveLoadingUI(false, string.Empty);

					m_TeamManagement_Detailpopup.SetActive(false);
					byte nIndex = NETMANAGER.Read.ReadByte();
					int nUID = NETMANAGER.Read.ReadInt32();
					int nServerIndex = NETMANAGER.Read.ReadInt32();
					byte result = NETMANAGER.Read.ReadByte();
					byte nEffectCategory = NETMANAGER.Read.ReadByte();
					byte nEffectType = NETMANAGER.Read.ReadByte();
					float nEffectValue = NETMANAGER.Read.ReadFloat();
					// The card index is incremented like the slot types, before it is passed to
					// onTeamItem_UseCard.
					nIndex++;
					if (result == 0)
					{
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.onTeamItem_UseCard(nIndex, nUID, nServerIndex, (ItemInfo.E_EFFECT_CATEGORY)nEffectCategory, nEffectType, nEffectValue);
						// Only health and condition effects refresh views. On the inventory tab
						// the inventory is cleared and sorted; elsewhere, the card type of
						// m_SelectDetailPlayer picks which lineup or inventory is refreshed.
						if (nEffectCategory == (int)ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH ||
							nEffectCategory == (int)ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP)
						{
							if (m_TeamSceneTab == TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY)
							{
								if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY] != null)
								{
									m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY].GetComponent<TeamManagementInventoryTab>().InvenClearAndSort();
								}
							}
							else
							{
								// An equipped batter rebuilds both the lineup and the batting
								// order, while an equipped pitcher rebuilds only its lineup.
								if (m_SelectDetailPlayer.GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)// 라인업 타자
								{
									SetupBatterLineup();
									SetUpBattingOrder();
								}
								else if (m_SelectDetailPlayer.GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)// 라인업 투수
								{
									SetupPitcherLineup();
								}
								else if (m_SelectDetailPlayer.GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)//인벤토리 타자
								{
									InvenSortBatter_Start();
								}
								else if (m_SelectDetailPlayer.GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)//인벤토리 투수
								{
									InvenSortPitcher_Start();
								}
							}
						}

						// 메시지 출력
						switch ((ItemInfo.E_EFFECT_CATEGORY)nEffectCategory)
						{
							case ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP:
								GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220962u));
								break;
							case ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH:
								GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220961u));
								break;
							case ItemInfo.E_EFFECT_CATEGORY.E_EXP_REG_TO_STAR:
							case ItemInfo.E_EFFECT_CATEGORY.E_EXP_REG_TO_GOLDEN:
							case ItemInfo.E_EFFECT_CATEGORY.E_EXP_REG_TO_LEGEND:
							case ItemInfo.E_EFFECT_CATEGORY.E_EXP_ALL:
								// 이 부분은 경험치 획득으로 넘어오지 않는 곳이다. 
								break;
						}

					}
					else if (result == 2)
					{
						// Results 2 and 3 show their own popups, and any other nonzero result
						// shows nothing.
						GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220463u));
					}
					else if (result == 3)
					{
						GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220464u));
					}

				}
				break;
			case PROTOCAL_TYPE.A_TEAMCARD_SKILLEQUIP:
				{
					// The skill tab component is fetched first, and its handler runs only if the
					// component was found.
					TeamManagementSkillTab pSkill = m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_SKILL].GetComponent<TeamManagementSkillTab>();
					
					{
						if (null != pSkill)
						{
							pSkill.ANS_TEAMCARD_SKILLEQUIP();
						}
					}
				}
				break;
			case PROTOCAL_TYPE.A_TEAMCARD_SKILLLIST:
				{
					
					{
						// The skill list reply is handled by this scene directly, as is the
						// add-enchant reply below.
						ANS_TEAMCARD_SKILLLIST();
					}
				}
				break;

			case PROTOCAL_TYPE.A_TEAMCARD_UPDATE_KEYPLAYER:
				{
					
					{
						if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER] != null)
						{
							m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER].GetComponent<TeamManagementKeyPlayerTab>().ANS_TEAMCARD_UPDATE_KEYPLAYER();
						}
					}
				}
				break;

			
			case PROTOCAL_TYPE.A_ADD_ENCHANT:
				{
					ANS_ADD_ENCHANT();
				}
				break;
		}
	}

	#region

	/// <summary>
	/// Fetches the inventory cards sorted by UUID. The useful output is m_InvenSortSlotType and
	/// m_InvenSortOrigIdx, which are filled through out parameters, while the local card array is
	/// not kept.
	/// </summary>
	void SetupInventory()
	{
		PlayerCard[] pInvenPlayerCard;

		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenCardList_SortByUUID(out pInvenPlayerCard, out m_InvenSortSlotType, out m_InvenSortOrigIdx);
	}
	#endregion

}
