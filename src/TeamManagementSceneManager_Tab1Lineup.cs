/*
 * Drives the lineup tab of the team management scene. Tapping a slot opens a detail popup that is
 * created once and reused; its buttons lead to item use, release, enchant, skill and player-change
 * flows. Item use and release go through OK/Cancel popups that call back by method name, so the
 * chosen card, item count and unique IDs are kept in fields between the tap and the confirmation.
 * Player change fills two comparison panels (0 and 1) with capped stats, and the change button
 * then swaps two lineup cards or moves an inventory card in. The stat and normal buttons flip the
 * face of every filled card, and the bottom toggles switch between the lineup view and separately
 * instantiated inventory and team deck panels.
 */
using UnityEngine;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Finds the card behind the tapped batting order slot by matching the slot's list group
	/// object. If no slot matches, pCard stays null and ShowDetailPopup only shows the popup
	/// without filling it. The sound plays even when a drag in progress blocks the tap.
	/// </summary>
	public void ClickLineupButton_BattingOrder(GameObject buttonObject)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

		if (m_bDraggingCard)
			return;

		PlayerCard pCard = null;

		for (int i = 0; i < m_BattingOrderElement.Length; ++i)
		{
			// Slots are matched by reference to their list group GameObject, and the first match
			// wins.
			if (m_BattingOrderElement[i].m_ListGroup == buttonObject)
			{
				pCard = m_BattingOrderElement[i].m_pCard;
				break;
			}
		}

		ShowDetailPopup(pCard, buttonObject, false);
	}

	/// <summary>
	/// Fills comparison panel 0 or 1 with a card's five stats. The stat titles follow the current
	/// lineup tab, while the values follow the card's own slot type. Each value is the table base
	/// stat plus the card's total added status, capped at 150 with no lower bound.
	/// </summary>
	void SetPlayerChangeInfo(PlayerCard pCard, int index)
	{
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		// Base stats come from the card table by card ID, and the per-card bonuses are added from
		// pCard below.
		baseInfo.initialize(pCard.GetCardID(), true);

		string[] statName = new string[5];

		if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
		{
			statName[0] = BCommonStringTBL.GetStringG(220693); //컨택트
			statName[1] = BCommonStringTBL.GetStringG(220005); //파워
			statName[2] = BCommonStringTBL.GetStringG(220006); //스피드
			statName[3] = BCommonStringTBL.GetStringG(220007); //송구
			statName[4] = BCommonStringTBL.GetStringG(220001); //수비
		}
		else
		{
			statName[0] = BCommonStringTBL.GetStringG(220008); //제구
			statName[1] = BCommonStringTBL.GetStringG(220009); //구속
			statName[2] = BCommonStringTBL.GetStringG(220010); //지구력
			statName[3] = BCommonStringTBL.GetStringG(220011); //회복력
			statName[4] = BCommonStringTBL.GetStringG(220012); //정신력
		}
		// The title label count must not exceed 5, because statName holds five entries.
		for (int i = 0; i < InfoPlayer_Title_G.Length; ++i)
		{
			InfoPlayer_Title_G[i].text = statName[i];
		}

		Info_PlayerCard[index].SetActive(true);
		// Card types other than the four batter and pitcher cases leave every playerStat entry at
		// zero.
		PLAYERCARD_SLOT_TYPE cardType = (PLAYERCARD_SLOT_TYPE)pCard.GetCardType();

		int[] playerStat = new int[5];

		switch (cardType)
		{
			case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
			case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
				{					
					int statCalc = 0;

					// Contact averages left and right contact, each with its bonus, using integer
					// division: left 80+10 and right 90+1 give 181/2 = 90.
					statCalc = (baseInfo.GetBatterContactL() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.B_LCONTACT) +
						       	baseInfo.GetBatterContactR() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.B_RCONTACT)) / 2;
					// Example of the cap: a base of 140 with a bonus of 20 gives 160, which is
					// shown as 150.
					if (statCalc > 150)
						statCalc = 150;

					playerStat[0] = statCalc;

					statCalc = baseInfo.GetBatterPower() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.B_POWER);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[1] = statCalc;

					statCalc = baseInfo.GetCommonSpeed() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.C_SPEED);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[2] = statCalc;

					statCalc = baseInfo.GetCommonThrow() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.C_THROW);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[3] = statCalc;

					statCalc = baseInfo.GetCommonDefence() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.B_DEFENCE);
					if (statCalc > 150)
						statCalc = 150;
					
					playerStat[4] = statCalc;

					break;
				}
			case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
			case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
				{

					int statCalc = 0;
		
					// Control and speed base values are cast to int before the bonus is added.
					statCalc = (int)baseInfo.GetPitcherControl() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.P_CONTROL);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[0] = statCalc;
					statCalc = (int)baseInfo.GetPitcherSpeed() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.P_SPEED);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[1] = statCalc;
					statCalc = baseInfo.GetCommonStamina() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.C_STAMINA);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[2] = statCalc;
					statCalc = baseInfo.GetCommonRecovery() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.C_RECOVERY);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[3] = statCalc;
					statCalc = baseInfo.GetCommonMental() + pCard.GetTotalAddStatus (PLAYERCARD_ADD_STAT.C_MENTAL);
					if (statCalc > 150)
						statCalc = 150;

					playerStat[4] = statCalc;

					break;
				}
		}

		// Index 0 writes the first column of value labels and index 1 the second; any other index
		// writes no values.
		switch (index)
		{
			case 0:
			{
				for (int i = 0; i < InfoPlayer_First_G.Length; ++i)
				{
					InfoPlayer_First_G[i].text = playerStat[i].ToString();
				}

				// The small card display is refreshed in the same panel whose value labels were
				// just filled.
				PlayerCardDisplay2015.DisplayPlayerCard_Small(Info_PlayerCard[index], pCard);
				
				break;
			}
			case 1:
			{
				for (int i = 0; i < InfoPlayer_Second_G.Length; ++i)
				{
					InfoPlayer_Second_G[i].text = playerStat[i].ToString();
				}

				PlayerCardDisplay2015.DisplayPlayerCard_Small(Info_PlayerCard[index], pCard);

				break;
			}
		}
	}
	
	/// <summary>
	/// Hides the panel's card, blanks its value labels, and marks the panel as unused so a later
	/// pick can fill it again.
	/// </summary>
	void CleanPlayerChangeInfo(int index)
	{
		Info_PlayerCard[index].SetActive(false);

		UILabel[] infoLabel = new UILabel[5];

		if(index == 0)
		{
			// The placeholder array above is replaced by the real label array of panel 0 or 1.
			infoLabel = InfoPlayer_First_G;
		}
		else if(index == 1)
		{
			infoLabel = InfoPlayer_Second_G;
		}

		for(int i = 0; i < infoLabel.Length; ++i)
		{
			infoLabel[i].text = string.Empty;
		}
		m_bPlayerChangeCheck[index] = false;
	}
	/*------------------------------------------------------------------
	 * 							Lineup SceneTab
	--------------------------------------------------------------------*/

	public void ShowPlayerStatButton()
	{
		// Switches every filled lineup and bench card to its stat face (flip value 1). Which
		// arrays are flipped depends on the tab and on the batting order view: 9 main slots plus 6
		// bench slots for batters, and 5 lineup slots plus 6 bench slots for pitchers.
		// m_bActiveShowStat records that stat mode is on.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		if(m_bDraggingCard)
			return;

		m_bActiveShowStat = true;
		
		Btn_ShowStat.gameObject.SetActive(false);
		Btn_ShowNormal.gameObject.SetActive(true);

		if(m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
		{
			// In batting order mode the batting order elements are flipped instead of
			// m_LineupBatterDisplay; the batter bench array is the same in both branches.
			if(m_bActiveBatterBattingOrder)
			{
				for(int i = 0; i < 9; ++i)
				{
					// Empty slots have no list group and are skipped.
					if (m_BattingOrderElement[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_BattingOrderElement[i].m_ListCardObj, 1);
				}
				
				for(int i = 0; i < 6; ++i)
				{
					if (m_LineupBatterDisplaySub[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplaySub[i].m_ListCardObj, 1);
				}
			}
			else
			{
				for(int i = 0; i < 9; ++i)
				{
					if (m_LineupBatterDisplay[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplay[i].m_ListCardObj, 1);
				}

				for(int i = 0; i < 6; ++i)
				{
					if (m_LineupBatterDisplaySub[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplaySub[i].m_ListCardObj, 1);
				}
			}
		}
		else
		{
			for(int i = 0; i < 5; ++i)
			{
				if (m_LineupPitcherDisplay[i].m_ListGroup != null)
					PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupPitcherDisplay[i].m_ListCardObj, 1);
			}

			for(int i = 0; i < 6; ++i)
			{
				if (m_LineupPitcherDisplaySub[i].m_ListGroup != null)
					PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupPitcherDisplaySub[i].m_ListCardObj, 1);
			}
		}
	}

	public void ShowPlayerNormalButton()
	{
		// Reverses ShowPlayerStatButton: it restores the button pair and flips the cards back
		// through SetPlayerNormal.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		m_bActiveShowStat = false;
		
		Btn_ShowStat.gameObject.SetActive(true);
		Btn_ShowNormal.gameObject.SetActive(false);

		SetPlayerNormal();
	}

	/// <summary>
	/// Mirrors the loops of ShowPlayerStatButton with flip value 0. Both methods must cover the
	/// same arrays, or some cards would keep the wrong face.
	/// </summary>
	void SetPlayerNormal()
	{
		
		if(m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
		{
			if(m_bActiveBatterBattingOrder)
			{
				for(int i = 0; i < 9; ++i)
				{
					if (m_BattingOrderElement[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_BattingOrderElement[i].m_ListCardObj, 0);
				}

				for(int i = 0; i < 6; ++i)
				{
					if (m_LineupBatterDisplaySub[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplaySub[i].m_ListCardObj, 0);
				}
			}
			else
			{
				for(int i = 0; i < 9; ++i)
				{
					if (m_LineupBatterDisplay[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplay[i].m_ListCardObj, 0);
				}

				for(int i = 0; i < 6; ++i)
				{
					if (m_LineupBatterDisplaySub[i].m_ListGroup != null)
						PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupBatterDisplaySub[i].m_ListCardObj, 0);
				}
			}
		}
		else
		{
			for(int i = 0; i < 5; ++i)
			{
				if (m_LineupPitcherDisplay[i].m_ListGroup != null)
					PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupPitcherDisplay[i].m_ListCardObj, 0);
			}

			for(int i = 0; i < 6; ++i)
			{
				if (m_LineupPitcherDisplaySub[i].m_ListGroup != null)
					PlayerCardDisplay2015.FlipDisplayPlayerCard_Small(m_LineupPitcherDisplaySub[i].m_ListCardObj, 0);
			}
		}
	}

	/// <summary>
	/// Creates the detail popup from Resources on first use, parented under the object named "UI
	/// Root" at unit scale and origin, and afterwards only re-activates it. A null card still shows
	/// the popup but skips initialization and leaves m_SelectDetailPlayer unchanged.
	/// </summary>
	void ShowDetailPopup(PlayerCard pCard, GameObject selectObject, bool bInven)
	{
		if(m_TeamManagement_Detailpopup == null)
		{
			m_TeamManagement_Detailpopup = Instantiate(Resources.Load("UI/TeamManagement_Detailpopup")) as GameObject;
			m_TeamManagement_Detailpopup.transform.parent = GameObject.Find("UI Root").transform;
			m_TeamManagement_Detailpopup.transform.localScale = Vector3.one;
			m_TeamManagement_Detailpopup.transform.localPosition = Vector3.zero;
		}
		else
		{
			m_TeamManagement_Detailpopup.SetActive(true);
		}

		if(pCard == null)
			return;

		// m_SelectDetailPlayer is the card that every DetailPopup_Button handler below acts on, so
		// it is set before the popup is initialized.
		m_SelectDetailPlayer = pCard;

		m_TeamManagement_Detailpopup.GetComponent<TeamManagementDetailUI>().InitDatailUI(this, pCard, selectObject, bInven, false);
	}

	/*------------------------------------------------------------------
	 * 							 Detail Popup 
	--------------------------------------------------------------------*/
	//Detail Popup Button Method
	
	public void DetailPopup_Button_Condition()
	{
		// When the selected card's condition equals 4, a message popup is shown instead of the
		// item dialog. Otherwise the code looks up the owned count of condition items and one item
		// unique ID, shows the confirmation dialog, and stores the card and item IDs for
		// OnItemPopupOkBtn.
		if(m_SelectDetailPlayer.GetCondition() == 4)
		{
			GameUI.ActiveOKPopup(true, 220464, null, string.Empty, 40, 0, false);
			return;
		}
		
		BItemTBL itemTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint unqID = 0;
		m_nItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, itemTable, out unqID);
		SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_CONDITION, m_SelectDetailPlayer, m_nItemCount);
		// The IDs are stored after the dialog opens but before the user can press OK, so
		// OnItemPopupOkBtn reads the current values.
		m_nUseItem_CardUID = (int)m_SelectDetailPlayer.GetUniqueID();
		m_nUseItem_ItemUID = (int)unqID;
		
	}
	
	public void DetailPopup_Button_HP()
	{
		// A league stamina rate of 1.0 or more blocks use; otherwise the flow matches the
		// condition button but uses health-fill items.
		if(m_SelectDetailPlayer.GetLeagueStaminaRate() >= 1.0f)
		{
			GameUI.ActiveOKPopup(true, 220463, null, string.Empty, 40, 0, false);
			return;
		}	
		
		BItemTBL itemTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint unqID = 0;
		m_nItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, itemTable, out unqID);
		SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_STAMINA, m_SelectDetailPlayer, m_nItemCount);
		m_nUseItem_CardUID = (int)m_SelectDetailPlayer.GetUniqueID();
		m_nUseItem_ItemUID = (int)unqID;
	}

	/// <summary>
	/// Records the dialog type, item ID and item name for the follow-up handlers, then opens an
	/// OK/Cancel popup whose OK button calls OnItemPopupOkBtn. The message passes the description,
	/// the item name and the owned count as format arguments, and the result goes through
	/// Utility.GetLinePeedText.
	/// </summary>
	void SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE type, PlayerCard cardinfo, int nItemCount)
	{	

		string strTitle = string.Empty;
		string strMsg = string.Empty;

		m_eLUType = type;
		
		switch(type)
		{
		case LINEUP_USEITEMDLG_TYPE.eTYPE_CONDITION:
		{
			// OnItemBuyOkBtn later uses m_nItemID to target this item in the shop.
			m_nItemID = 3300001;
			strTitle = BCommonStringTBL.GetStringG(220478);
			strMsg = BCommonStringTBL.GetStringG(220221);
			m_szItemName = BCommonStringTBL.GetStringG(220225);	

			break;
		}
		case LINEUP_USEITEMDLG_TYPE.eTYPE_STAMINA:
		{
			m_nItemID = 3300002;
			strTitle = BCommonStringTBL.GetStringG(220479);
			strMsg = BCommonStringTBL.GetStringG(220222);
			m_szItemName = BCommonStringTBL.GetStringG(220226);
			
			break;
		}
		}

		string strAddMsg = Utility.GetLinePeedText(string.Format("{0}^&{1}{2}{3}{4}", strMsg, BCommonStringTBL.GetStringG(220223), m_szItemName,  m_nItemCount, BCommonStringTBL.GetStringG(220224)));
		
		// The popup calls back by method name, so renaming OnItemPopupOkBtn would break this link.
		GameUI.ActiveOKCancelPopup(true, strTitle, strAddMsg, this, "OnItemPopupOkBtn", string.Empty, string.Empty, string.Empty, false, false);
	}

	/// <summary>
	/// Closes the confirmation first. With no items owned it opens a second OK/Cancel popup that
	/// offers the shop; otherwise it sends the use request with the stored card and item unique
	/// IDs.
	/// </summary>
	public void OnItemPopupOkBtn()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null , string.Empty, string.Empty, string.Empty, string.Empty, false, false);

		if(m_nItemCount <= 0)
		{
			string strAddMsg = Utility.GetLinePeedText(string.Format(BCommonStringTBL.GetStringG(230171), m_szItemName));
			GameUI.ActiveOKCancelPopup(true, string.Empty, strAddMsg, this, "OnItemBuyOkBtn", string.Empty, string.Empty, string.Empty, false, false);
		}
		else
		{
			_REQ_TEAMITEM_USECARD((byte)m_SelectDetailPlayer.GetCardType(), m_nUseItem_CardUID, m_nUseItem_ItemUID);
		}
	}
	
	/// <summary>
	/// Sets a shop jump to the function category with the stored item ID, then pushes the shop
	/// scene.
	/// </summary>
	public void OnItemBuyOkBtn()
	{
		GlobalData.GetLevelManager().SetShopJump(s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, m_nItemID);
		
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
	}

	public void DetailPopup_Button_Remove()
	{
		// When confirmed, the OK/Cancel popup calls OnPlayerReleaseOK by name.
		GameUI.ActiveOKCancelPopup(true, 220332, this, "OnPlayerReleaseOK", string.Empty, string.Empty, string.Empty, false);
	}

	/// <summary>
	/// Refuses release when the selected card sits in any lineup or bench slot of the current tab
	/// (compared by reference), when it is a key player, or when it is a promotion character. Only
	/// when all checks pass does it send the delete request and show the loading UI.
	/// </summary>
	public void OnPlayerReleaseOK()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);

		if(m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
		{
			// These loops count from 1 and subtract one when indexing, so this one covers slots 0
			// to 8.
			for(int i = 1; i <= 9; ++i)
			{
				if(m_LineupBatterDisplay[i-1].m_pCard == m_SelectDetailPlayer)
				{
					//라인업에 있음
					GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230172), null, string.Empty, 40, string.Empty, false);
					return;
				}
			}

			for(int i = 1; i <= 6; ++i)
			{
				if(m_LineupBatterDisplaySub[i-1].m_pCard == m_SelectDetailPlayer)
				{
					//라인업에 있음
					GameUI.ActiveOKPopup(true, "라인업에 등록된 카드는 방출을 할 수 없습니다.", null, string.Empty, 40, string.Empty, false);
					return;
				}
			}
		}
		else
		{
			
			for(int i = 1; i <= 5; ++i)
			{
				if(m_LineupPitcherDisplay[i-1].m_pCard == m_SelectDetailPlayer)
				{
					//라인업에 있음
					GameUI.ActiveOKPopup(true, "라인업에 등록된 카드는 방출을 할 수 없습니다.", null, string.Empty, 40, string.Empty, false);
					return;
				}
			}

			for(int i = 1; i <= 6; ++i)
			{
				if(m_LineupPitcherDisplaySub[i-1].m_pCard == m_SelectDetailPlayer)
				{
					//라인업에 있음
					GameUI.ActiveOKPopup(true, "라인업에 등록된 카드는 방출을 할 수 없습니다.", null, string.Empty, 40, string.Empty, false);
					return;
				}
			}
		}

		// Key players are looked up by unique ID, while promotion characters are looked up by card
		// ID.
		if(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(m_SelectDetailPlayer.GetUniqueID()))
		{
			GameUI.ActiveOKPopup(true, "주력 선수는 방출할 수 없습니다.", null, string.Empty, 40, string.Empty, false);
			return;
		}

		if(LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(m_SelectDetailPlayer.GetCardID()))
		{
			GameUI.ActiveOKPopup(true, 230296, null, string.Empty, 40, 0, false);
			return;
		}
		
		_REQ_TEAMCARD_DELETE((byte)m_SelectDetailPlayer.GetCardType(), (int)m_SelectDetailPlayer.GetUniqueID(), (int)m_SelectDetailPlayer.GetCardID());
		GameUI.ActiveLoadingUI(true, string.Empty);

	}

	/// <summary>
	/// Blocks enchanting for promotion characters and for cards whose current enchant equals the
	/// table maximum. Otherwise it resets the bottom toggles to the first button, opens or creates
	/// the enchant panel in tab group slot 5, switches the scene tab and hides the detail popup.
	/// </summary>
	public void DetailPopup_Button_Enchant()
	{
		if(LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(m_SelectDetailPlayer.GetCardID()))
		{
			GameUI.ActiveOKPopup(true, 230297, null, string.Empty, 40, 0, false);
			return;
		}

		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		baseInfo.initialize(m_SelectDetailPlayer.GetCardID(), true);

		bool bMaxEnchant = (m_SelectDetailPlayer.GetCurrentEnchant() == baseInfo.GetMaxEnchant()) ? true : false;

		if(bMaxEnchant)
		{
			GameUI.ActiveOKPopup(true, 220244, null, string.Empty, 40, 0, false);
			return;
		}
		
		// Every bottom toggle is cleared and the first one is set on.
		for(int i = 0; i < ToggleButton_Botton.Length; ++i)
		{
			ToggleButton_Botton[i].value = false;
		}

		ToggleButton_Botton[0].value = true;

		if(m_TeamManagementTabGroup[5] == null)
		{
			m_TeamManagementTabGroup[5] = Instantiate(Resources.Load("UI/TeamManagement_Enchant")) as GameObject;
			m_TeamManagementTabGroup[5].transform.parent = GameObject.Find("UI Root").transform;
			m_TeamManagementTabGroup[5].transform.localScale = Vector3.one;
		}
		else
		{
			m_TeamManagementTabGroup[5].SetActive(true);
		}
		
		m_TeamManagementTabGroup[5].GetComponent<TeamManagementEnchantTab>().InitializeEnchantTab(this, LEVEL_MANAGER, NETMANAGER, m_SelectDetailPlayer);
		// With the scene tab set to enchant, a later tap on the lineup toggle is not treated as a
		// repeat, so the lineup is rebuilt.
		m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT;
		
		OffUnSelectTab(TEAMMANAGEMENT_SCENE_TAB.eTST_ENCHANT);
		
		if(m_TeamManagement_Detailpopup != null && m_TeamManagement_Detailpopup.activeSelf)
			m_TeamManagement_Detailpopup.SetActive(false);
	}

	public void DetailPopup_Button_Record()
	{
		Debug.Log("DetailPopup_Button_Record");
	}

	/// <summary>
	/// Drives the two comparison panels. An inventory card always goes to panel 1 and marks the
	/// change as an inventory move. A lineup card fills panel 0 when it is free and becomes the
	/// card to move; a second, different lineup pick fills panel 1 and marks a lineup swap. An
	/// unused opposite panel is cleared so that its stale stats do not show.
	/// </summary>
	public void DetailPopup_Button_PlayerChange(GameObject selectedObj, bool bInven, PlayerCard pCard)
	{
		SetMyInfoState(MYTEAM_INFO_STATE.eMIS_PLAYERCHANGE);

		if(bInven)
		{

			SetPlayerChangeInfo(pCard, 1);
			m_bPlayerChangeCheck[1] = true;
			m_PlayerChangeSelectObj[1] = selectedObj;

			if(m_bPlayerChangeCheck[0] == false)
			{
				CleanPlayerChangeInfo(0);
			}

			m_bLineupChange = false;
		}
		else
		{
			if(m_bPlayerChangeCheck[0] == false)
			{	
				m_bPlayerChangeCheck[0] = true;
				SetPlayerChangeInfo(pCard, 0);
				m_PlayerChangeSelectObj[0] = selectedObj;
				m_PlayerChangeSelectedCard = pCard;

				if(m_bPlayerChangeCheck[1] == false)
				{
					CleanPlayerChangeInfo(1);
				}
			}
			else
			{
				// Matching by reference against the first pick stops a card from being swapped
				// with itself.
				if(m_PlayerChangeSelectObj[0] == selectedObj)
					return;

				m_PlayerChangeSelectObj[1] = selectedObj;
				m_bPlayerChangeCheck[1] = true;
				SetPlayerChangeInfo(pCard, 1);
				m_bLineupChange = true;
			}
		}
	}

	/// <summary>
	/// Follows the enchant flow, but opens the skill panel in tab group slot 7 and makes no enchant
	/// checks.
	/// </summary>
	public void DetailPopup_Button_Skill()
	{
		for(int i = 0; i < ToggleButton_Botton.Length; ++i)
		{
			ToggleButton_Botton[i].value = false;
		}

		ToggleButton_Botton[0].value = true;

		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		baseInfo.initialize(m_SelectDetailPlayer.GetCardID(), true);
		
		if(m_TeamManagementTabGroup[7] == null)
		{
			 m_TeamManagementTabGroup[7] = Instantiate(Resources.Load("UI/Teammanagement_Skill")) as GameObject;
			m_TeamManagementTabGroup[7].transform.parent = GameObject.Find("UI Root").transform;
			m_TeamManagementTabGroup[7].transform.localScale = Vector3.one;
		}
		else
		{
			m_TeamManagementTabGroup[7].SetActive(true);
		}
		
		m_TeamManagementTabGroup[7].GetComponent<TeamManagementSkillTab>().Initialize(this, LEVEL_MANAGER, NETMANAGER, m_SelectDetailPlayer);
		m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_SKILL;
		
		OffUnSelectTab(TEAMMANAGEMENT_SCENE_TAB.eTST_SKILL);
		
		if(m_TeamManagement_Detailpopup != null && m_TeamManagement_Detailpopup.activeSelf)
			m_TeamManagement_Detailpopup.SetActive(false);

	}
	//Enchant
	public void SelectEnchantPlayer_Inventory(PlayerCard pCard)
	{
		// Lets the inventory panel start enchanting a card that was not selected through the
		// detail popup.
		m_SelectDetailPlayer = pCard;
		DetailPopup_Button_Enchant();
	}
	//PlayerChange Button
	public void InfoPlayer_ChangeButton()
	{
		// Acts only when both panels hold a selection. A lineup swap calls ChangePlayerPosition
		// with the second selected object and the first picked card. An inventory move finds the
		// inventory entry whose list group is the second selection, keeps it in m_SelectedList,
		// and passes both objects to CheckPlayerChange, clearing m_SelectedList on failure. Unless
		// a drag blocks it, the info area returns to the team logo afterwards.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		if(m_bDraggingCard)
			return;

		if(m_PlayerChangeSelectObj[0] != null && m_PlayerChangeSelectObj[1] != null)
		{
			if(m_bLineupChange)
			{
				ChangePlayerPosition(m_PlayerChangeSelectObj[1], m_PlayerChangeSelectedCard);
			}
			else
			{			
				if(m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
				{
					// The loop has no break, so if several entries match, the last one wins.
					for(int i = 0; i < m_InvenBatterList.Count; ++i)
					{
						if(m_InvenBatterList[i].m_ListGroup == m_PlayerChangeSelectObj[1])
						{
							m_SelectedList = m_InvenBatterList[i];
						}
					}
				}
				else
				{
					for(int i = 0; i < m_InvenPitcherList.Count; ++i)
					{
						if(m_InvenPitcherList[i].m_ListGroup == m_PlayerChangeSelectObj[1])
						{
							m_SelectedList = m_InvenPitcherList[i];
						}
					}
				}

				if(CheckPlayerChange(m_PlayerChangeSelectObj[1], m_PlayerChangeSelectObj[0]) == false)
				{
					m_SelectedList = null;
					Debug.Log ("ChangeError");
				}
			}
		}
		
		SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);
	}
	//PlayerChange Cancel Button
	public void InfoPlayer_CancelButton()
	{
		// Undoes one selection per press, newest first: panel 1 is checked before panel 0.
		// Clearing panel 1 also unticks the UIToggle on its selected object. The info area returns
		// to the team logo only once both panels are empty.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		if(m_bDraggingCard)
			return;

		for(int i = 1; i >= 0; --i)
		{
			if(m_bPlayerChangeCheck[i])
			{
				m_bPlayerChangeCheck[i] = false;
				CleanPlayerChangeInfo(i);

				if(i == 1)
				{
					m_PlayerChangeSelectObj[i].GetComponent<UIToggle>().value = false;
				}

				m_PlayerChangeSelectObj[i] = null;
				break;
			}
		}

		if(m_bPlayerChangeCheck[0] == false && m_bPlayerChangeCheck[1] == false)
		{
			SetMyInfoState(MYTEAM_INFO_STATE.eMIS_TEAMLOGO);
		}
	}


	//Tab menu Button

	public void ToggleButton_Lineup()
	{
		// Switches back to the lineup view. The toggle is forced on so a repeat tap cannot untick
		// it, and a repeat tap on the active tab stops there. Otherwise both other-tab flags are
		// set, ShowSubBatterButton is called if m_bShowSubBatter is set, and the current inventory
		// list is cleared. Everything is then rebuilt in order: inventory, team info, pitcher and
		// batter lineups, then the list mask, list entries and counts.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		if(m_bDraggingCard)
			return;

		if(ToggleButton_Botton[0].value == false)
		{
			ToggleButton_Botton[0].value = true;
		}

		if(m_TeamSceneTab == TEAMMANAGEMENT_SCENE_TAB.eTST_LINEUP)
			return;

		m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_LINEUP;
		OffUnSelectTab(m_TeamSceneTab);
		
		_LineupGroup.SetActive(true);
		Info_MyTeamGroup.SetActive(true);
		Info_PlayerChange.SetActive(false);

		m_OtherTabClicked_Batter = true;
		m_OtherTabClicked_Pitcher = true;

		if(m_bShowSubBatter)
			ShowSubBatterButton();

		if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
		{
			ClearBatterInventory();
		}
		else
		{
			ClearPitcherInventory();
		}

		SetupInventory();
		SetMyTeamInfo();
		SetupPitcherLineup();
		SetupBatterLineup();

		SetInvenListMask(m_CurListMask, LIST_SORTING.eLS_DEFAULT, false);
		AddInvenList();

		SetPitcherBatterCount();
		
	}

	/// <summary>
	/// Uses the same guard pattern as the lineup toggle. The inventory panel in tab group slot 1 is
	/// created once and then re-activated, and it is re-initialized with the current detail popup
	/// reference on every switch.
	/// </summary>
	public void ToggleButton_Inventory()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		if(m_bDraggingCard)
			return;

		if(ToggleButton_Botton[1].value == false)
		{
			ToggleButton_Botton[1].value = true;
		}

		if(m_TeamSceneTab == TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY)
			return;

		m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_INVENTORY;
		OffUnSelectTab(m_TeamSceneTab);

		if(m_TeamManagementTabGroup[1] == null)
		{
			m_TeamManagementTabGroup[1] = Instantiate(Resources.Load("UI/Teammanagement_Inventory")) as GameObject;
			m_TeamManagementTabGroup[1].transform.parent = GameObject.Find("UI Root").transform;
			m_TeamManagementTabGroup[1].transform.localScale = Vector3.one;
		}
		else
		{
			m_TeamManagementTabGroup[1].SetActive(true);
		}
		
		m_TeamManagementTabGroup[1].GetComponent<TeamManagementInventoryTab>().InitializeInvenTab(this, LEVEL_MANAGER, NETMANAGER, m_TeamManagement_Detailpopup);
		
	}
	
	/// <summary>
	/// Unlike the inventory panel, the team deck panel in slot 2 is destroyed and instantiated
	/// again on every switch, so its GameObject is new on each visit.
	/// </summary>
	public void ToggleButton_Teamdeck()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		if(m_bDraggingCard)
			return;

		if(ToggleButton_Botton[2].value == false)
		{
			ToggleButton_Botton[2].value = true;
		}

		if(m_TeamSceneTab == TEAMMANAGEMENT_SCENE_TAB.eTST_TEAMDECK)
			return;

		m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_TEAMDECK;
		OffUnSelectTab(m_TeamSceneTab);
		
		if (m_TeamManagementTabGroup[2] != null)
		{
			GameObject.Destroy(m_TeamManagementTabGroup[2]);
		}
		
		m_TeamManagementTabGroup[2] = Instantiate(Resources.Load("UI/Teammanagement_TeamDeck")) as GameObject;
		m_TeamManagementTabGroup[2].transform.parent = GameObject.Find("UI Root").transform;
		m_TeamManagementTabGroup[2].transform.localScale = Vector3.one;
			
		
		m_TeamManagementTabGroup[2].GetComponent<TeamManagementTeamDeckTab>().InitializeTeamDeckTab(this, LEVEL_MANAGER, NETMANAGER);
	}
}
