/*
 * Sends the team-management scene's requests for card position changes, card deletion, item use,
 * enchanting and the lineup optimizer, handles the delete and enchant answers, and holds the
 * lineup and inventory button handlers. Every request follows one pattern: return with an error
 * log if NETMANAGER's packet lock is set, write the fields between SerializeStart and
 * SerializeEnd, then set the lock. Most requests also show the loading UI, and the answer handlers
 * here hide it before reading anything. Card slot types go out one lower than the local
 * PLAYERCARD_SLOT_TYPE value, and answers add the one back. The UI handlers share m_LineupTab,
 * m_bDraggingCard and the covering-card markers, and each inventory rebuild runs clear,
 * SetupInventory, SetInvenListMask, AddInvenList in that order.
 */
using System;
using UnityEngine;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{

	/// <summary>
	/// Sends a defensive-position change for one batter, or a swap between two. A card counts as
	/// present only when its unique ID is nonzero. The packet always carries the slot byte and then
	/// two (uid int, card id int, position byte) triples. Unlike the other requests, it shows no
	/// loading UI.
	/// </summary>
	private void _REQ_TEAMCARD_UPDATE_POSITION(PlayerCard UpdateBatter, BPLAYER_DEF_POSITION UpdatePosition, PlayerCard UpdatedBatter)
	{
		// The IDs are unsigned, so "<= 0u" only matches zero. With no card on either side there is
		// nothing to send, and this check runs before the packet lock is tested.
		if (UpdateBatter.GetUniqueID() <= 0u && UpdatedBatter.GetUniqueID() <= 0u)
		{
			return;
		}
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_POSITION);
		byte realSlotType = (byte)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
		// The server's slot numbering is one below the local enum. If the local value were 3, the
		// byte sent is 2. The answer handlers below undo this with "+= 1".
		realSlotType -= 1;
		NETMANAGER.Write.Serialize(realSlotType);
		// Both cards are present, so this is a swap. The first card moves to UpdatePosition, and
		// the second triple gives the other card the first card's current defense position. That
		// position is read before any local change is made.
		if (UpdateBatter.GetUniqueID() > 0u && UpdatedBatter.GetUniqueID() > 0u)
		{
			NETMANAGER.Write.Serialize((int)UpdateBatter.GetUniqueID());
			NETMANAGER.Write.Serialize((int)UpdateBatter.GetCardID());
			NETMANAGER.Write.Serialize((byte)UpdatePosition);
			NETMANAGER.Write.Serialize((int)UpdatedBatter.GetUniqueID());
			NETMANAGER.Write.Serialize((int)UpdatedBatter.GetCardID());
			NETMANAGER.Write.Serialize((byte)UpdateBatter.GetDefensePosition());
			NETMANAGER.Write.SerializeEnd();
			NETMANAGER.SetPacketLock();
		}
		else
		{
			// Only one card is present, so it is sent with UpdatePosition. The second triple is
			// filled with int 0, int 0, byte 0, keeping the packet the same length and field order
			// as the swap case.
			if (UpdateBatter.GetUniqueID() > 0u)
			{
				NETMANAGER.Write.Serialize((int)UpdateBatter.GetUniqueID());
				NETMANAGER.Write.Serialize((int)UpdateBatter.GetCardID());
				NETMANAGER.Write.Serialize((byte)UpdatePosition);
				NETMANAGER.Write.Serialize(0);
				NETMANAGER.Write.Serialize(0);
				NETMANAGER.Write.Serialize((byte)0);
				NETMANAGER.Write.SerializeEnd();
				NETMANAGER.SetPacketLock();
				return;
			}
			// Here only the second card has an ID, and it is sent in the first triple with
			// UpdatePosition.
			if (UpdatedBatter.GetUniqueID() > 0u)
			{
				NETMANAGER.Write.Serialize((int)UpdatedBatter.GetUniqueID());
				NETMANAGER.Write.Serialize((int)UpdatedBatter.GetCardID());
				NETMANAGER.Write.Serialize((byte)UpdatePosition);
				NETMANAGER.Write.Serialize(0);
				NETMANAGER.Write.Serialize(0);
				NETMANAGER.Write.Serialize((byte)0);
				NETMANAGER.Write.SerializeEnd();
				NETMANAGER.SetPacketLock();
				return;
			}
		}
	}

	/// <summary>
	/// Asks the server to delete a card. The loading UI stays up until ANS_TEAMCARD_DELETE hides
	/// it. btDestCardType is the local slot type and is lowered by one for the server.
	/// </summary>
	private void _REQ_TEAMCARD_DELETE(byte btDestCardType, int nDestCardUID, int nDestPlayerCardUID)
	{
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		GameUI.ActiveLoadingUI(true, string.Empty);
		// Decrementing the byte parameter changes only the local copy. A caller passing
		// ePCT_INVEN_BATTER's value still sees its own value unchanged.
		btDestCardType -= 1;
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_DELETE);
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize(nDestCardUID);
		NETMANAGER.Write.Serialize(nDestPlayerCardUID);
		NETMANAGER.Write.SerializeEnd();
		NETMANAGER.SetPacketLock();
	}

	/// <summary>
	/// Handles the delete answer. Fields are read in the order card type, card UID, player card
	/// UID, result, and that order must match the server's packet. A nonzero result only hides the
	/// loading UI.
	/// </summary>
	public void ANS_TEAMCARD_DELETE()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		byte btCardType = NETMANAGER.Read.ReadByte();
		// Restores the local slot numbering that the request lowered by one.
		btCardType += 1;
		int nCardUID = NETMANAGER.Read.ReadInt32();
		int nPlayerCardUID = NETMANAGER.Read.ReadInt32();
		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult == 0)
		{
			int nSlotIndex = -1;
			// Finds the slot index of the deleted card by UID. The returned card is discarded,
			// since only the index is needed for removal.
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nCardUID, out nSlotIndex);
			// Only inventory batters and pitchers are removed locally. Any other slot type skips
			// removal but still gets the popup and the refresh below.
			switch ((PLAYERCARD_SLOT_TYPE)btCardType)
			{
				case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenBatter(nSlotIndex);
					break;
				case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenPitcher(nSlotIndex);
					break;
			}
			GameUI.ActiveOKPopup(true, 220331u, null, string.Empty, 40u);
			// The inventory is rebuilt with the starting-first sort for whichever tab is open, so
			// the deleted card's row disappears.
			switch (this.m_LineupTab)
			{
				case LINEUP_TAB.eLT_BATTER_TAB:
					this.InvenSortBatter_Start();
					break;
				case LINEUP_TAB.eLT_PITCHER_TAB:
					this.InvenSortPitcher_Start();
					break;
			}
			this.m_TeamManagement_Detailpopup.SetActive(false);
			// Refreshes the "count/capacity" labels and empty-inventory groups, since the
			// inventory size just changed.
			this.SetPitcherBatterCount();
		}
	}

	/// <summary>
	/// Asks the server to use an item on a card, with the same loading UI, lock and
	/// slot-type-minus-one rules as the other requests.
	/// </summary>
	private void _REQ_TEAMITEM_USECARD(byte btDestCardType, int nDestCardUID, int nItemUID)
	{
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USECARD);
		btDestCardType -= 1;
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize(nDestCardUID);
		NETMANAGER.Write.Serialize(nItemUID);
		NETMANAGER.Write.SerializeEnd();
		NETMANAGER.SetPacketLock();
	}

	/// <summary>
	/// Public entry point for enchanting a card stat with an item. The answer is handled by
	/// ANS_ADD_ENCHANT, which hides the loading UI shown here.
	/// </summary>
	public void REQ_ADD_ENCHANT(byte btDestCardType, int nDestCardUID, byte btStatCategory, int nItemUID)
	{
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_ADD_ENCHANT);
		btDestCardType -= 1;
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize(nDestCardUID);
		NETMANAGER.Write.Serialize(btStatCategory);
		NETMANAGER.Write.Serialize(nItemUID);
		NETMANAGER.Write.SerializeEnd();
		NETMANAGER.SetPacketLock();
	}

	/// <summary>
	/// Handles the enchant answer. All six fields are read before the result is checked, so the
	/// whole packet is consumed even when the result is nonzero and nothing else happens.
	/// </summary>
	private void ANS_ADD_ENCHANT()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		byte btCardType = NETMANAGER.Read.ReadByte();
		btCardType += 1;
		int nCardUID = NETMANAGER.Read.ReadInt32();
		byte btStatCategory = NETMANAGER.Read.ReadByte();
		int nItemUID = NETMANAGER.Read.ReadInt32();
		byte btResult = NETMANAGER.Read.ReadByte();
		byte currentExtraEnchant = NETMANAGER.Read.ReadByte();
		if (btResult == 0)
		{
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);
			bool bDelete = false;
			// Uses up one of the enchant item locally. bDelete is filled by the call but not read
			// here.
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nItemUID, 1, out bDelete);
			int nSlotIndex = -1;
			// The same lookup gives both the card object, which later gets the extra-enchant value
			// and the large display, and the slot index used by the enchant call below.
			PlayerCard playerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nCardUID, out nSlotIndex);
			// The local card's enchant for stat category btStatCategory is updated by one step. The
			// final flag is passed as true.
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.SendPlayerCardEnchant((PLAYERCARD_SLOT_TYPE)btCardType, nSlotIndex, btStatCategory, 1, true);
			playerCard.SetCurrentExtraEnchant(currentExtraEnchant);
			BPlayerCardBaseInfo bplayerCardBaseInfo = new BPlayerCardBaseInfo();
			bplayerCardBaseInfo.initialize(playerCard.GetCardID(), true);
			string stringEx = string.Format("{0} {1}", bplayerCardBaseInfo.GetName(), BCommonStringTBL.GetStringG(220324u));
			// The effect object is created once, on the first successful enchant. It is placed
			// under "UI Root" at local (0, 36, 0), and its close button is wired to
			// Button_CloseEnchantEffect by method name. Later enchants only reactivate the
			// existing object.
			if (null == this.m_Eff_B_Cardtraining_All)
			{
				GameObject uiRoot = GameObject.Find("UI Root");
				this.m_Eff_B_Cardtraining_All = UnityEngine.Object.Instantiate(this.Eff_B_Cardtraining_All) as GameObject;
				Transform closeButton = this.m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CloseButton");
				EventDelegate eventDelegate = new EventDelegate(this, "Button_CloseEnchantEffect");
				EventDelegate.Add(closeButton.GetComponent<UIButton>().onClick, eventDelegate);
				this.m_Eff_B_Cardtraining_All.transform.parent = uiRoot.transform;
				this.m_Eff_B_Cardtraining_All.transform.localPosition = new Vector3(0f, 36f, 0f);
				this.m_Eff_B_Cardtraining_All.transform.localScale = Vector3.one;
			}
			else
			{
				this.m_Eff_B_Cardtraining_All.SetActive(true);
			}
			// Caches the glow sprite on first use. Its color is then set from the card's kind on
			// every enchant.
			if (null == this.m_Eff_B_CardTraining_BackGlow02)
			{
				this.m_Eff_B_CardTraining_BackGlow02 = this.m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff/Eff_B_CardTraing_Back/Eff_B_CardTraining_BackGlow02").gameObject;
			}
			this.m_Eff_B_CardTraining_BackGlow02.GetComponent<UISprite>().color = Utility.GetPlayerCardKindColor((int)bplayerCardBaseInfo.GetKind());
			// The card child is looked up again each time and redrawn with the freshly enchanted
			// card.
			GameObject playerCardObj = this.m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff/PlayerCard_Front").gameObject;
			PlayerCardDisplay2015.DisplayPlayerCard_Large(playerCardObj, playerCard, -1, -1);
			this.PlayMovieTexture();
			LEVEL_MANAGER.m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_PLAYERFULLENCHANT, 1);
			// The detail popup is hidden while the effect plays. Button_CloseEnchantEffect
			// rebuilds and shows it again.
			this.m_TeamManagement_Detailpopup.SetActive(false);
		}
	}

	/// <summary>
	/// Closes the enchant effect. It only works after ANS_ADD_ENCHANT has created
	/// m_Eff_B_Cardtraining_All.
	/// </summary>
	public void Button_CloseEnchantEffect()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		UnityEngine.Animation effectAnimation = this.m_Eff_B_Cardtraining_All.transform.FindChild("Eff_B_CardTraining_Eff").GetComponent<UnityEngine.Animation>();
		// The cancel sound has already played, but presses are ignored until the effect's
		// animation finishes.
		if (effectAnimation.isPlaying)
		{
			return;
		}
		this.m_Eff_B_Cardtraining_All.SetActive(false);
		// Rebuilds the detail popup for m_SelectDetailPlayer, reusing the selected object and
		// inventory flag already stored on the popup's TeamManagementDetailUI. This makes it show
		// the card's enchanted values.
		this.m_TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>().InitDatailUI(this, this.m_SelectDetailPlayer, this.m_TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>().m_SelectObject, this.m_TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>().m_bInvenPlayer, false);
		this.m_TeamManagement_Detailpopup.SetActive(true);
	}

	/// <summary>
	/// Switches to the batter tab. The click sound plays even when the scene is not loaded yet or a
	/// card is being dragged, and in both cases nothing else happens.
	/// </summary>
	public void OnLineup_BatterTabBtn()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		if (!this.m_bLoadedComplete)
		{
			return;
		}
		if (this.m_bDraggingCard)
		{
			return;
		}
		this.SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);
		// When the stat view is on, this turns it off and swaps the Show Stat / Show Normal
		// buttons back. The cards are redrawn in normal view before the tab changes.
		if (this.m_bActiveShowStat)
		{
			this.m_bActiveShowStat = false;
			this.Btn_ShowStat.gameObject.SetActive(true);
			this.Btn_ShowNormal.gameObject.SetActive(false);
			this.SetPlayerNormal();
		}
		this.m_LineupTab = LINEUP_TAB.eLT_BATTER_TAB;
		this.ChangeLineupTab(this.m_LineupTab);
		// The flag marks that the other tab was used since this inventory was last shown. In that
		// case the old rows are cleared. Otherwise the scroll view is moved by the negative of its
		// current local y (a view at y 120 moves by -120) and the momentum handler is run.
		if (this.m_OtherTabClicked_Batter)
		{
			this.ClearBatterInventory();
			this.m_OtherTabClicked_Batter = false;
		}
		else
		{
			this.UIInvenBatter_ScrollView.SetScrollPosotionRelative(0f, -this.UIInvenBatter_ScrollView.transform.localPosition.y);
			this.OnMomentumMove_Batter();
		}
		if (this.m_bShowSubBatter)
		{
			this.ShowSubBatterButton();
		}
		// Rebuilds the batter inventory with starting batters masked out and the default sort.
		this.SetupInventory();
		this.SetInvenListMask(LIST_MASKING.eLM_NO_STARTING_BATTER, LIST_SORTING.eLS_DEFAULT, false);
		this.AddInvenList();
		if (!this.LineupBatter.activeSelf)
		{
			this.LineupBatter.SetActive(true);
		}
		if (!this.Btn_BattingOrderChange.gameObject.activeSelf)
		{
			this.Btn_BattingOrderChange.gameObject.SetActive(true);
		}
		this.ResetInvenToggle(this.m_LineupTab);
	}

	/// <summary>
	/// Switches to the pitcher tab. The batting-order group and its lineup button are closed first,
	/// since that group belongs to the batter tab.
	/// </summary>
	public void OnLineup_PitcherTabBtn()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		if (!this.m_bLoadedComplete)
		{
			return;
		}
		if (this.m_bDraggingCard)
		{
			return;
		}
		this.SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);
		if (this.m_bActiveBatterBattingOrder)
		{
			this.m_bActiveBatterBattingOrder = false;
			this.BatterBattingOrderGroup.SetActive(false);
			this.Btn_LineupChange.SetActive(false);
		}
		if (this.m_bActiveShowStat)
		{
			this.m_bActiveShowStat = false;
			this.Btn_ShowStat.gameObject.SetActive(true);
			this.Btn_ShowNormal.gameObject.SetActive(false);
			this.SetPlayerNormal();
		}
		this.m_LineupTab = LINEUP_TAB.eLT_PITCHER_TAB;
		this.ChangeLineupTab(this.m_LineupTab);
		if (this.m_OtherTabClicked_Pitcher)
		{
			this.ClearPitcherInventory();
			this.m_OtherTabClicked_Pitcher = false;
		}
		else
		{
			this.UIInvenPitcher_ScrollView.SetScrollPosotionRelative(0f, -this.UIInvenPitcher_ScrollView.transform.localPosition.y);
			this.OnMomentumMove_Pitcher();
		}
		this.SetupInventory();
		// The pitcher inventory masks out starting pitchers and uses the default sort.
		this.SetInvenListMask(LIST_MASKING.eLM_NO_STARTING_PITCHER, LIST_SORTING.eLS_DEFAULT, false);
		this.AddInvenList();
		this.ResetInvenToggle(this.m_LineupTab);
	}

	/// <summary>
	/// Called while a dragged card hovers over a lineup card. It looks up which lineup entry
	/// playerCardObj belongs to and fills player-change info slot 0 with that entry's card. Nothing
	/// happens if no drag is in progress or the object matches no entry.
	/// </summary>
	public void CoverPlayerCard(GameObject playerCardObj)
	{
		Debug.Log("PlayerCard UID : " + playerCardObj.name);
		PlayerCard playerCard = null;
		GameObject coveredCard = null;
		if (!this.m_bDraggingCard)
		{
			return;
		}
		switch (this.m_LineupTab)
		{
			case LINEUP_TAB.eLT_BATTER_TAB:
				// In the batting-order view, only the nine batting-order elements are searched.
				if (this.m_bActiveBatterBattingOrder)
				{
					for (int i = 0; i < 9; i++)
					{
						if (null != this.m_BattingOrderElement[i].m_ListGroup && this.m_BattingOrderElement[i].m_ListGroup == playerCardObj)
						{
							coveredCard = playerCardObj;
							playerCard = this.m_BattingOrderElement[i].m_pCard;
							break;
						}
					}
				}
				else
				{
					bool bFound = false;
					// Otherwise the nine starting batters are searched first, then the six
					// substitutes. The loops count from 1 and index with j - 1.
					for (int j = 1; j <= 9; j++)
					{
						if (this.m_LineupBatterDisplay[j - 1].m_ListGroup == playerCardObj)
						{
							coveredCard = playerCardObj;
							playerCard = this.m_LineupBatterDisplay[j - 1].m_pCard;
							bFound = true;
							break;
						}
					}
					if (!bFound)
					{
						for (int k = 1; k <= 6; k++)
						{
							if (this.m_LineupBatterDisplaySub[k - 1].m_ListGroup == playerCardObj)
							{
								coveredCard = playerCardObj;
								playerCard = this.m_LineupBatterDisplaySub[k - 1].m_pCard;
								break;
							}
						}
					}
				}
				break;
			case LINEUP_TAB.eLT_PITCHER_TAB:
			{
				bool bFound = false;
				// For pitchers, the five starting slots are searched, then six substitutes. Other
				// tabs leave coveredCard null.
				for (int l = 1; l <= 5; l++)
				{
					if (this.m_LineupPitcherDisplay[l - 1].m_ListGroup == playerCardObj)
					{
						coveredCard = playerCardObj;
						playerCard = this.m_LineupPitcherDisplay[l - 1].m_pCard;
						bFound = true;
						break;
					}
				}
				if (!bFound)
				{
					for (int m = 1; m <= 6; m++)
					{
						if (this.m_LineupPitcherDisplaySub[m - 1].m_ListGroup == playerCardObj)
						{
							coveredCard = playerCardObj;
							playerCard = this.m_LineupPitcherDisplaySub[m - 1].m_pCard;
							break;
						}
					}
				}
				break;
			}

		}
		if (coveredCard != null)
		{
			this.m_CoveringPlayerCard = coveredCard;
			// If this card's earlier "hover ended" marker is still set, it is cleared. Otherwise a
			// later CoverPlayerCardEnd check would see a stale match.
			if (this.m_CoveringPlayerCardEnd == this.m_CoveringPlayerCard)
			{
				this.m_CoveringPlayerCardEnd = null;
			}
			this.SetPlayerChangeInfo(playerCard, 0);
		}
	}

	/// <summary>
	/// Records that hovering over playerCardObj ended. Change-info slot 0 is cleared only when this
	/// is the card currently covered, so an end event from a card that was already replaced leaves
	/// the new info alone.
	/// </summary>
	public void CoverPlayerCardEnd(GameObject playerCardObj)
	{
		this.m_CoveringPlayerCardEnd = playerCardObj;
		if (this.m_CoveringPlayerCard == this.m_CoveringPlayerCardEnd)
		{
			this.CleanPlayerChangeInfo(0);
		}
	}

	/// <summary>
	/// Handles an inventory row tap, ignored during drag or with a null toggle. A toggle that
	/// turned on opens the detail popup for pCard. A toggle that turned off resets the info panel
	/// to the team logo, but only if player-change info is showing.
	/// </summary>
	public void InvenListClick(GameObject toggleButton, PlayerCard pCard)
	{
		if (this.m_bDraggingCard)
		{
			return;
		}
		if (toggleButton != null)
		{
			if (toggleButton.GetComponent<UIToggle>().value)
			{
				this.DetailSelectPlayerInfo(toggleButton, pCard, true);
			}
			else if (this.Info_PlayerChange.activeSelf)
			{
				this.SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);
			}
		}
	}

	/// <summary>
	/// With no card, this logs the selected object's name and returns without opening the popup.
	/// </summary>
	private void DetailSelectPlayerInfo(GameObject selectObject = null, PlayerCard _playerCard = null, bool bInven = false)
	{
		if (_playerCard == null)
		{
			Debug.Log("Fail find Select Object : " + selectObject.name);
			return;
		}
		this.ShowDetailPopup(_playerCard, selectObject, bInven);
	}

	/// <summary>
	/// From the skill, enchant and upgrade tabs, Back returns to the lineup tab. From any other tab
	/// it goes to the global back handling.
	/// </summary>
	public void BackButton()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
		switch (this.m_TeamSceneTab)
		{
			case TEAMMANAGEMENT_SCENE_TAB.eTST_SKILL:
				this.ToggleButton_Lineup();
				break;
			case TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT:
				this.ToggleButton_Lineup();
				break;
			case TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE:
				this.ToggleButton_Lineup();
				break;
			default:
				GlobalData.onBackButton(true);
				break;
		}
	}

	/// <summary>
	/// The team-logo state clears both player-change info slots (0 and 1) and the selected card.
	/// The player-change state only swaps which panel is visible, so callers must fill the info
	/// themselves.
	/// </summary>
	public void SetMyInfoState(MYTEAM_INFO_STATE state)
	{
		switch (state)
		{
			case MYTEAM_INFO_STATE.eMIS_TEAMLOGO:
			{
				this.Info_MyTeamGroup.SetActive(true);
				this.Info_PlayerChange.SetActive(false);
				this.CleanPlayerChangeInfo(0);
				this.CleanPlayerChangeInfo(1);
				this.m_PlayerChangeSelectedCard = null;
				break;
			}
			case MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE:
			{
				this.Info_MyTeamGroup.SetActive(false);
				this.Info_PlayerChange.SetActive(true);
				break;
			}
		}
	}

	public void SetMyTeamInfo()
	{
		// The logo ID is the team index plus one. If GetTeamUID yields 4, logo 5 is loaded. The
		// texture is fetched only while the cache is empty.
		int nTeam = (int)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		if (null == this.m_MyTeamLogoTexture)
		{
			this.m_MyTeamLogoTexture = Utility.GetTeamLogoTexture((uint)(nTeam + 1), TEAM_LOGO_SIZE.eTLS_L);
		}
		if (this.m_MyTeamLogoTexture != null)
		{
			this.InfoTeam_TeamLogo.mainTexture = this.m_MyTeamLogoTexture;
		}
		this.InfoTeam_TeamName.text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName;
		TeamRate teamRate = new TeamRate();
		Utility.CalcMyTeamRate(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID, teamRate);
		// The average rating is truncated toward zero before being turned into both the rating
		// text and the number shown.
		int nTeamRate = (int)teamRate.GetAvg();
		this.InfoTeam_TeamRate.text = Utility.GetTeamRateText(nTeamRate);
		this.InfoTeam_TeamRateValue.text = nTeamRate.ToString();
		this.InfoTeam_TeamValue[0].text = ((int)teamRate.m_Batting).ToString();
		this.InfoTeam_TeamValue[1].text = ((int)teamRate.m_Pitching).ToString();
		this.InfoTeam_TeamValue[2].text = ((int)teamRate.m_Running).ToString();
		this.InfoTeam_TeamValue[3].text = ((int)teamRate.m_Fielding).ToString();
		// Each progress bar is the raw stat divided by 150. For example, batting 75 fills the bar
		// to 0.5.
		float fStatBarMax = 150f;
		this.InfoTeam_Progress_N[0].value = teamRate.m_Batting / fStatBarMax;
		this.InfoTeam_Progress_N[1].value = teamRate.m_Pitching / fStatBarMax;
		this.InfoTeam_Progress_N[2].value = teamRate.m_Running / fStatBarMax;
		this.InfoTeam_Progress_N[3].value = teamRate.m_Fielding / fStatBarMax;
	}

	/// <summary>
	/// Shows each inventory as "last slot index / slot count", for example "12/50". When the last
	/// slot index is 0, the empty-inventory group is shown instead of leaving a blank list.
	/// </summary>
	private void SetPitcherBatterCount()
	{
		this.LineupPitcher_Count.text = string.Format("{0}/{1}", LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex(), LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount());
		if (0 == LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex())
		{
			this.LineupPitcherInven_EmptyGroup.SetActive(true);
		}
		else
		{
			this.LineupPitcherInven_EmptyGroup.SetActive(false);
		}
		this.LineupBatter_Count.text = string.Format("{0}/{1}", LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex(), LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetBatterInvenSlotCount());
		if (0 == LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex())
		{
			this.LineupBatterInven_EmptyGroup.SetActive(true);
		}
		else
		{
			this.LineupBatterInven_EmptyGroup.SetActive(false);
		}
	}

	/// <summary>
	/// The three batter sort methods differ only in the LIST_SORTING passed. Each clears the old
	/// rows before the rebuild, then applies the no-starting-batter mask.
	/// </summary>
	public void InvenSortBatter_Start()
	{
		this.ClearBatterInventory();
		this.m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;
		this.SetupInventory();
		this.SetInvenListMask(this.m_CurListMask, LIST_SORTING.eLS_STARTING, false);
		this.AddInvenList();
	}

	public void InvenSortBatter_Kind()
	{
		this.ClearBatterInventory();
		this.m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;
		this.SetupInventory();
		this.SetInvenListMask(this.m_CurListMask, LIST_SORTING.eLS_KIND, false);
		this.AddInvenList();
	}

	public void InvenSortBatter_Team()
	{
		this.ClearBatterInventory();
		this.m_CurListMask = LIST_MASKING.eLM_NO_STARTING_BATTER;
		this.SetupInventory();
		this.SetInvenListMask(this.m_CurListMask, LIST_SORTING.eLS_TEAM, false);
		this.AddInvenList();
	}

	/// <summary>
	/// Opens the sort panel with all three choices unchecked, so a choice from last time is not
	/// kept.
	/// </summary>
	public void InvenSortButtonClick()
	{
		this.Lineup_SortGroup.SetActive(true);
		this.SortGroup_Starting.value = false;
		this.SortGroup_Kind.value = false;
		this.SortGroup_Team.value = false;
	}

	/// <summary>
	/// Re-activates every row of the current tab's inventory, then applies the first checked sort
	/// in the order starting, kind, team. If none is checked, the rows are only re-shown and the
	/// scroll view reset.
	/// </summary>
	public void InvenSort_OkButton()
	{
		switch (this.m_LineupTab)
		{
			case LINEUP_TAB.eLT_BATTER_TAB:
				for (int i = 0; i < this.m_InvenBatterList.Count; i++)
				{
					this.m_InvenBatterList[i].m_ListGroup.SetActive(true);
				}
				if (this.SortGroup_Starting.value)
				{
					this.InvenSortBatter_Start();
				}
				else if (this.SortGroup_Kind.value)
				{
					this.InvenSortBatter_Kind();
				}
				else if (this.SortGroup_Team.value)
				{
					this.InvenSortBatter_Team();
				}
				this.UIInvenBatter_ScrollView.ResetPosition();
				break;
			case LINEUP_TAB.eLT_PITCHER_TAB:
				for (int j = 0; j < this.m_InvenPitcherList.Count; j++)
				{
					this.m_InvenPitcherList[j].m_ListGroup.SetActive(true);
				}
				if (this.SortGroup_Starting.value)
				{
					this.InvenSortPitcher_Start();
				}
				else if (this.SortGroup_Kind.value)
				{
					this.InvenSortPitcher_Kind();
				}
				else if (this.SortGroup_Team.value)
				{
					this.InvenSortPitcher_Team();
				}
				this.UIInvenPitcher_ScrollView.ResetPosition();
				break;
		}
		this.Lineup_SortGroup.SetActive(false);
	}

	public void InvenSort_CancelButton()
	{
		this.Lineup_SortGroup.SetActive(false);
	}

	/// <summary>
	/// Pitcher counterparts of the batter sort methods, using the no-starting-pitcher mask.
	/// </summary>
	public void InvenSortPitcher_Start()
	{
		this.ClearPitcherInventory();
		this.m_CurListMask = LIST_MASKING.eLM_NO_STARTING_PITCHER;
		this.SetupInventory();
		this.SetInvenListMask(this.m_CurListMask, LIST_SORTING.eLS_STARTING, false);
		this.AddInvenList();
	}

	public void InvenSortPitcher_Kind()
	{
		this.ClearPitcherInventory();
		this.m_CurListMask = LIST_MASKING.eLM_NO_STARTING_PITCHER;
		this.SetupInventory();
		this.SetInvenListMask(this.m_CurListMask, LIST_SORTING.eLS_KIND, false);
		this.AddInvenList();
	}

	public void InvenSortPitcher_Team()
	{
		this.ClearPitcherInventory();
		this.m_CurListMask = LIST_MASKING.eLM_NO_STARTING_PITCHER;
		this.SetupInventory();
		this.SetInvenListMask(this.m_CurListMask, LIST_SORTING.eLS_TEAM, false);
		this.AddInvenList();
	}

	/// <summary>
	/// Asks for confirmation before optimizing the lineup. The popup calls Button_OnOptimizer_OK by
	/// name when OK is pressed.
	/// </summary>
	public void OnOptimizer()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		if (this.m_bDraggingCard)
		{
			return;
		}
		GameUI.ActiveOKCancelPopup(true, 230324u, this, "Button_OnOptimizer_OK", string.Empty, string.Empty, string.Empty, false);
	}

	public void Button_OnOptimizer_OK()
	{
		// The confirmation popup is closed before the lock check, so it closes even when the
		// request cannot be sent.
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		GameUI.ActiveLoadingUI(true, string.Empty);
		Debug.Log("OnOptimizer");
		// The optimizer request has no fields; only the protocol type is sent.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_OPTIMIZER);
		NETMANAGER.Write.SerializeEnd();
		NETMANAGER.SetPacketLock();
	}

	/// <summary>
	/// Makes the batting-order view and the normal lineup view mutually exclusive. The order group
	/// and its lineup button follow bActive, while the lineup and the batting-order button get the
	/// opposite.
	/// </summary>
	private void OnBatterOrderGroup(bool bActive)
	{
		this.m_bActiveBatterBattingOrder = bActive;
		this.BatterBattingOrderGroup.SetActive(bActive);
		this.Btn_LineupChange.SetActive(bActive);
		if (this.m_bShowSubBatter)
		{
			this.ShowSubBatterButton();
		}
		this.LineupBatter.SetActive(!bActive);
		this.Btn_BattingOrderChange.gameObject.SetActive(!bActive);
	}

	/// <summary>
	/// Shows the batting-order group and fills it, unless a card is being dragged.
	/// </summary>
	public void OnBattingOrderChangeBtn()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		if (this.m_bDraggingCard)
		{
			return;
		}
		this.OnBatterOrderGroup(true);
		this.SetUpBattingOrder();
	}

	/// <summary>
	/// Fills the nine batting-order elements from equipped batter slots 0 to 8, flipping each to
	/// its stat side when the stat view is on. The drag callbacks are set with "=", so repeated
	/// calls replace them rather than stacking them.
	/// </summary>
	private void SetUpBattingOrder()
	{
		for (int i = 0; i < 9; i++)
		{
			PlayerCard playerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
			PlayerCardDisplay2015.DisplayPlayerCard_Small(this.m_BattingOrderElement[i].m_ListCardObj, playerCard);
			if (this.m_bActiveShowStat)
			{
				PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(this.m_BattingOrderElement[i].m_ListCardObj, 1);
			}
			this.m_BattingOrderElement[i].m_pCard = playerCard;
			this.m_BattingOrderElement[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = new UIDragDropInvenList.OnDragDropDelegate(this.OnDragDropStartCall_Lineup);
			this.m_BattingOrderElement[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropMoveCallFunc = new UIDragDropInvenList.OnDragDropMoveDelegate(this.OnDragDropMoveCall_Lineup);
			this.m_BattingOrderElement[i].m_ListGroup.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = new UIDragDropInvenList.OnDragDropEndDelegate(this.OnDragDropEndCall_Lineup);
		}
	}

	/// <summary>
	/// Returns from the batting-order view to the normal lineup view.
	/// </summary>
	private void OnLineupBatterGroup()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		this.OnBatterOrderGroup(false);
	}

	/// <summary>
	/// Opens the detail popup for a tapped lineup batter, searching the starting entries first and
	/// then the substitutes. If neither list matches, ShowDetailPopup still gets a null card.
	/// </summary>
	public void ClickLineupButton_Batter(GameObject buttonObject)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		if (this.m_bDraggingCard)
		{
			return;
		}
		PlayerCard playerCard = null;
		bool bFound = false;
		for (int i = 0; i < this.m_LineupBatterDisplay.Length; i++)
		{
			if (this.m_LineupBatterDisplay[i].m_ListGroup == buttonObject)
			{
				playerCard = this.m_LineupBatterDisplay[i].m_pCard;
				bFound = true;
				break;
			}
		}
		if (!bFound)
		{
			for (int j = 0; j < this.m_LineupBatterDisplaySub.Length; j++)
			{
				if (this.m_LineupBatterDisplaySub[j].m_ListGroup == buttonObject)
				{
					playerCard = this.m_LineupBatterDisplaySub[j].m_pCard;
					break;
				}
			}
		}
		this.ShowDetailPopup(playerCard, buttonObject, false);
	}

	/// <summary>
	/// Pitcher version of ClickLineupButton_Batter, with the same search order and the same null
	/// card when nothing matches.
	/// </summary>
	public void ClickLineupButton_Pitcher(GameObject buttonObject)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		if (this.m_bDraggingCard)
		{
			return;
		}
		PlayerCard playerCard = null;
		bool bFound = false;
		for (int i = 0; i < this.m_LineupPitcherDisplay.Length; i++)
		{
			if (this.m_LineupPitcherDisplay[i].m_ListGroup == buttonObject)
			{
				playerCard = this.m_LineupPitcherDisplay[i].m_pCard;
				bFound = true;
				break;
			}
		}
		if (!bFound)
		{
			for (int j = 0; j < this.m_LineupPitcherDisplaySub.Length; j++)
			{
				if (this.m_LineupPitcherDisplaySub[j].m_ListGroup == buttonObject)
				{
					playerCard = this.m_LineupPitcherDisplaySub[j].m_pCard;
					break;
				}
			}
		}
		this.ShowDetailPopup(playerCard, buttonObject, false);
	}
}
