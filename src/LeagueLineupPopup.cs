/*
 * Shows the player's equipped league lineup as a popup that switches between batters and pitchers,
 * with one toggleable row per card. It also lets the player spend a stamina or condition item on
 * the toggled card. UpdateList rebuilds both grids and the cached card array for the current view,
 * and GetSelectPlayerCard relies on the toggles being added in the same order as that array. Using
 * an item sends a request packet and sets the packet lock. With no item, or no card selected, a
 * prompt offers a jump to the shop. InitializeLineupPopup must run first, because it stores the
 * managers and creates the toggle list that the other methods use.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueLineupPopup : MonoBehaviour {
	/// <summary>
	/// 0 shows batters and 1 shows pitchers. OnLineupChangeClick flips it, and GetSelectPlayerCard
	/// reads it to pick which cached array to index.
	/// </summary>
	byte btCurrentLineup = 0;
	private s_LevelManager LEVELMANAGER;
	private s_NetManager NETMANAGER;
	
	private LeaguePlaySetting manager = null;

	public GameObject UI_ConditionCount;
	public GameObject UI_StaminaCount;
	public GameObject UI_Title;
	[SerializeField]
	private UILabel uiLabelLineupType;
	public GameObject UI_LineupGrid;
	public GameObject UI_SubGrid;
	private List<UIToggle> UI_Toggle_List;

	private int nConditionCount = 0;
	private int nStaminaCount = 0;

	public GameObject UI_TopPos;
	public GameObject UI_BottomPos;

	/// <summary>
	/// Filled by UpdateList and indexed by toggle position, so only the array for the last built
	/// view matches the toggles on screen.
	/// </summary>
	private PlayerCard[] listBatter = null;
	private PlayerCard[] listPitcher = null;
	
	public void InitializeLineupPopup(s_LevelManager _level, s_NetManager _net, LeaguePlaySetting _manager)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

		LEVELMANAGER = _level;
		NETMANAGER = _net;
		manager = _manager;
		
		UI_Toggle_List = new List<UIToggle>();

		BItemTBL itemTBL = LEVELMANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint myInventoryItemUIDposition = 0;

		// Only the counts are kept here; the inventory position written to the out variable is
		// ignored until an item is used.
		nConditionCount = LEVELMANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, itemTBL, out myInventoryItemUIDposition);
		nStaminaCount = LEVELMANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, itemTBL, out myInventoryItemUIDposition);

		UI_ConditionCount.GetComponent<UILabel>().text = nConditionCount.ToString();
		UI_StaminaCount.GetComponent<UILabel>().text = nStaminaCount.ToString();

		// Unity's Invoke finds the method by name, so renaming UpdateList would silently stop the
		// list from appearing.
		Invoke("UpdateList",0.1f);
	}

	string BuildTitle()
	{
		if(btCurrentLineup == 0) return "라인업 - 타자";
		return "라인업 - 투수";
	}

	/// <summary>
	/// Refreshes both item counts and the title, then empties the toggle list and both grids before
	/// rebuilding. This makes toggle indices restart at 0 and keeps them equal to array indices.
	/// </summary>
	public void UpdateList()
	{
		BItemTBL itemTBL = LEVELMANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint myInventoryItemUIDposition = 0;
		
		nConditionCount = LEVELMANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, itemTBL, out myInventoryItemUIDposition);
		nStaminaCount = LEVELMANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, itemTBL, out myInventoryItemUIDposition);
		
		UI_ConditionCount.GetComponent<UILabel>().text = nConditionCount.ToString();
		UI_StaminaCount.GetComponent<UILabel>().text = nStaminaCount.ToString();

		UI_Title.GetComponent<UILabel>().text = BuildTitle();

		UI_Toggle_List.Clear();

		Utility.ClearGridList(UI_LineupGrid.GetComponent<UIGrid>());
		Utility.ClearGridList(UI_SubGrid.GetComponent<UIGrid>());

		if(btCurrentLineup == 0)
		{
			LEVELMANAGER.m_MyTeamPlayerCardManager.GetEquipBatterCardList( out listBatter );
			
			for(int nIndex = 0; nIndex < listBatter.Length; ++nIndex)
			{
				// Cards 0 to 8 form the batting order, numbered 1 to 9; any later card goes to the
				// substitute grid with a bench label.
				bool bBatter = ( nIndex < 9 ) ? true : false;
				
				PlayerCard card = listBatter[nIndex];
				
				// For Display
				GameObject go = Instantiate( Resources.Load("UI/League/UI_League_Lineup_PlayerCard") ) as GameObject;
				GameObject goNumber   = go.transform.FindChild("Lineup_PlayerCard/Label_PlayerPosition").gameObject;
				GameObject goPosition = go.transform.FindChild("Lineup_PlayerCard/PlayerCard_Pos").gameObject;
				GameObject goAVG      = go.transform.FindChild("Lineup_RecordBG/Label").gameObject;
				GameObject goToggle   = go.transform.FindChild("Toggle").gameObject;
				
				// 토글 리스트 추가.
				UI_Toggle_List.Add(goToggle.GetComponent<UIToggle>());
				
				// AVG
				goAVG.GetComponent<UILabel>().text = string.Format("{0:F3}", card.GetTotalRecord().GetAVG());

				// 선수카드
				GameObject goPlayerCard = Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Small")) as GameObject;
				goPlayerCard.GetComponent<UIPanel>().depth = 22;
				PlayerCardDisplay2015.DisplayPlayerCard_Small(goPlayerCard, card);
				// Puts the small card on the row's card anchor with no offset and unit scale.
				goPlayerCard.transform.parent        = goPosition.transform;
				goPlayerCard.transform.localPosition = Vector3.zero;
				goPlayerCard.transform.localScale    = Vector3.one;
				
				if(bBatter)
				{
					goNumber.GetComponent<UILabel>().text = (nIndex+1).ToString();
					
					// 타자 9명
					go.transform.localPosition 	 = UI_TopPos.transform.position;
					// localPosition is assigned while the row has no parent, so it equals the
					// anchor's world position. Assigning transform.parent then keeps that world
					// position until the grid lays the row out.
					go.transform.parent			 = UI_LineupGrid.transform;
					go.transform.localScale		 = Vector3.one;
				}
				else
				{
					goNumber.GetComponent<UILabel>().text = "후보";
					
					// 타자 후보
					go.transform.localPosition 	 = UI_BottomPos.transform.position;
					go.transform.parent			 = UI_SubGrid.transform;
					go.transform.localScale		 = Vector3.one;
				}
			}

			// Asks both grids to lay out their new children again.
			UI_LineupGrid.GetComponent<UIGrid>().repositionNow = true;
			UI_SubGrid.GetComponent<UIGrid>().repositionNow    = true;
		}
		else
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList( out listPitcher );
			
			for(int nIndex = 0; nIndex < listPitcher.Length; ++nIndex)
			{
				// The first five pitchers are starters, labelled with their rotation number; the
				// rest go to the substitute grid.
				bool bPitcher = ( nIndex < 5 ) ? true : false;
				
				PlayerCard card = listPitcher[nIndex];
				
				// For Display
				GameObject go = Instantiate( Resources.Load("UI/League/UI_League_Lineup_PlayerCard") ) as GameObject;
				GameObject goNumber   = go.transform.FindChild("Lineup_PlayerCard/Label_PlayerPosition").gameObject;
				GameObject goPosition = go.transform.FindChild("Lineup_PlayerCard/PlayerCard_Pos").gameObject;
				GameObject goERA	  = go.transform.FindChild("Lineup_RecordBG/Label").gameObject;
				GameObject goToggle   = go.transform.FindChild("Toggle").gameObject;
				
				// 토글 리스트 추가.
				UI_Toggle_List.Add(goToggle.GetComponent<UIToggle>());
				
				// ERA
				goERA.GetComponent<UILabel>().text = string.Format("{0:F2}", card.GetTotalRecord().GetERA());

				
				// 선수카드
				GameObject goPlayerCard = Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Small")) as GameObject;
				goPlayerCard.GetComponent<UIPanel>().depth = 22;
				PlayerCardDisplay2015.DisplayPlayerCard_Small(goPlayerCard, card);
				goPlayerCard.transform.parent        = goPosition.transform;
				goPlayerCard.transform.localPosition = Vector3.zero;
				goPlayerCard.transform.localScale    = Vector3.one;
				
				if(bPitcher)
				{
					goNumber.GetComponent<UILabel>().text = (nIndex+1).ToString() + "선발";
					
					// 선발투수 5명
					go.transform.localPosition 	 = UI_TopPos.transform.position;
					go.transform.parent			 = UI_LineupGrid.transform;
					go.transform.localScale		 = Vector3.one;
				}
				else
				{
					goNumber.GetComponent<UILabel>().text = "후보";
					
					// 투수 후보
					go.transform.localPosition 	 = UI_BottomPos.transform.position;
					go.transform.parent			 = UI_SubGrid.transform;
					go.transform.localScale		 = Vector3.one;
				}
			}
		}
	}

    public void OnLineupChangeClick()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // Flips between 0 and 1, so repeated clicks alternate the views.
        btCurrentLineup = (btCurrentLineup == 0)?(byte)1:(byte)0;

        // The label names the view the next click will switch to, not the one now shown.
        if(btCurrentLineup == 0)
        {
            uiLabelLineupType.text = "투수 보기로 변경";
        }
        if (btCurrentLineup == 1)
        {
            uiLabelLineupType.text = "타자 보기로 변경";
        }

        UpdateList();
    }

	/// <summary>
	/// Returns the card for the first toggle that is on, using its position as the index into the
	/// current view's array. With no toggle on, nSelectIndex stays -1 and null is returned.
	/// </summary>
	PlayerCard GetSelectPlayerCard(out int nSelectIndex)
	{
		nSelectIndex = -1;

		// 라인업 선수 선택 처리.
		for(int i = 0; i < UI_Toggle_List.Count; ++i)
		{
			if(UI_Toggle_List[i].value)
			{
				nSelectIndex = i;
				break;
			}
		}
		
		if(nSelectIndex >= 0)
		{
			if(btCurrentLineup == 0)
			{
				return listBatter[nSelectIndex];
			}
			else if(btCurrentLineup == 1)
			{
				return listPitcher[nSelectIndex];
			}
		}

		return null;
	}
	
	/// <summary>
	/// Writes a scene packet carrying the global scene id, then the use-card request with the card
	/// type, card UID and inventory item position. It then sets the packet lock and shows the
	/// loading UI. The callers check that lock before calling, so a second request is not written
	/// while one is pending.
	/// </summary>
	void _REQ_TEAMITEM_USECARD(byte btDestCardType, int nDestCardUID, int nItemUID)
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_GLOBAL);
		NETMANAGER.Write.SerializeEnd();
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USECARD);
		--btDestCardType; // FOR SERVER : (0 to 3)
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize(nDestCardUID);
		NETMANAGER.Write.Serialize(nItemUID);
		NETMANAGER.Write.SerializeEnd();
		
		NETMANAGER.SetPacketLock();
		
		// 로딩 UI 호출.
		GameUI.ActiveLoadingUI(true, string.Empty);
	}

	/// <summary>
	/// Needs an owned stamina item and a toggled card. The count is queried again to get the item's
	/// inventory position, and nothing is sent when that position is 0 or the packet lock is held.
	/// </summary>
	public void OnUseItemStamina()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		int nSelectIndex = -1;
		PlayerCard card = GetSelectPlayerCard(out nSelectIndex);

		if(nStaminaCount > 0 && card != null)
		{
			uint myInventoryItemUIDpositionStamina = 0;
			
			BItemTBL itemTBL = LEVELMANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			
			nStaminaCount = LEVELMANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, itemTBL, out myInventoryItemUIDpositionStamina);
			
			// A position of 0 means no usable item was found, so no request is sent.
			if(myInventoryItemUIDpositionStamina > 0)
			{
				if(NETMANAGER.GetPacketLock())
				{
					Debug.LogError("Packet Send is Locked!!!");
					return;
				}

				byte destPart = 0;

				if(btCurrentLineup == 0)
				{
					bool bBatter = ( nSelectIndex < 9 ) ? true : false;

					destPart = (bBatter == true) ? (byte)E_EQUIP_PART.E_EQUIP_PART_BATTER_1 : (byte)E_EQUIP_PART.E_EQUIP_PART_BATTER_SUB1;
				}
				else if(btCurrentLineup == 1)
				{
					bool bPitcher = ( nSelectIndex < 5 ) ? true : false;

					destPart = (bPitcher == true) ? (byte)E_EQUIP_PART.E_EQUIP_PART_PITCHER_1 : (byte)E_EQUIP_PART.E_EQUIP_PART_PITCHER_SUB1;
				}

				_REQ_TEAMITEM_USECARD((byte)card.GetCardType(), (int)card.GetUniqueID(), (int)myInventoryItemUIDpositionStamina);
			}
		}
		else
		{
            // Reached when no stamina item is owned or no card is toggled, so both cases open the
            // purchase prompt. The prompt calls back by method name, so OnItemBuyOkBtn_Stamina
            // must keep that name.
            string o_szMsg = Utility.GetLinePeedText(string.Format(BCommonStringTBL.GetStringG(230171), BCommonStringTBL.GetStringG(220226) ));
            GameUI.ActiveOKCancelPopup(true, string.Empty, o_szMsg, this, "OnItemBuyOkBtn_Stamina");
		}
	}

	//스테미나아이템구매
	public void OnItemBuyOkBtn_Stamina()
	{
		int Itemuid = 0;//체력 UID 3300002
		
		Itemuid = 3300002;
		// Sets the shop to open on the function category at the given item UID, then pushes the
		// shop scene.
		GlobalData.GetLevelManager().SetShopJump( s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, Itemuid );
		LEVELMANAGER.PushScene(GameScene.ShopScene, false);
	}

	/// <summary>
	/// Same flow as OnUseItemStamina, but it counts condition items and uses its own purchase
	/// callback.
	/// </summary>
	public void OnUseItemCondition()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		int nSelectIndex = -1;
		PlayerCard card = GetSelectPlayerCard(out nSelectIndex);

		if(nConditionCount > 0 && card != null)
		{
			uint myInventoryItemUIDpositionStamina = 0;
			
			BItemTBL itemTBL = LEVELMANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			
			nConditionCount = LEVELMANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, itemTBL, out myInventoryItemUIDpositionStamina);
			
			if(myInventoryItemUIDpositionStamina > 0)
			{
				if(NETMANAGER.GetPacketLock())
				{
					Debug.LogError("Packet Send is Locked!!!");
					return;
				}
				
				byte destPart = 0;
				
				if(btCurrentLineup == 0)
				{
					bool bBatter = ( nSelectIndex < 9 ) ? true : false;
					
					destPart = (bBatter == true) ? (byte)E_EQUIP_PART.E_EQUIP_PART_BATTER_1 : (byte)E_EQUIP_PART.E_EQUIP_PART_BATTER_SUB1;
				}
				else if(btCurrentLineup == 1)
				{
					bool bPitcher = ( nSelectIndex < 5 ) ? true : false;
					
					destPart = (bPitcher == true) ? (byte)E_EQUIP_PART.E_EQUIP_PART_PITCHER_1 : (byte)E_EQUIP_PART.E_EQUIP_PART_PITCHER_SUB1;
				}

				_REQ_TEAMITEM_USECARD((byte)card.GetCardType(), (int)card.GetUniqueID(), (int)myInventoryItemUIDpositionStamina);
			}
		}
		else
		{
            string o_szMsg = Utility.GetLinePeedText(string.Format(BCommonStringTBL.GetStringG(230171), BCommonStringTBL.GetStringG(220225) ));
            // The prompt calls back by method name, so OnItemBuyOkBtn_Condition must keep that
            // name.
            GameUI.ActiveOKCancelPopup(true, string.Empty, o_szMsg, this, "OnItemBuyOkBtn_Condition");
		}
	}

	//컨디션아이템구매
	public void OnItemBuyOkBtn_Condition()
	{
		int Itemuid = 0;
		Itemuid = 3300001;
		GlobalData.GetLevelManager().SetShopJump( s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, Itemuid );
		LEVELMANAGER.PushScene(GameScene.ShopScene, false);
	}
	
	/// <summary>
	/// Closing is handed to the LeaguePlaySetting stored by InitializeLineupPopup, so that call
	/// must come first.
	/// </summary>
	public void OnCloseButton()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		manager.OnLineupPopupClose();
	}

	/// <summary>
	/// Only plays a sound; the toggle state itself is read later by GetSelectPlayerCard.
	/// </summary>
	public void OnSelectPlayer()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
	}
}
