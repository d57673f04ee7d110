/*
 * Slide-in list of owned items for one customization category. Initialize clears the grid, gets
 * the items for the character's own side through GetItemList2Type and _GetItemList, appends the
 * mirrored-side items, grows the grid if needed, and fills slots three per row. Only the own-side
 * entries are enabled. ShowWindow plays the tweens, and on close resets the tooltip, parts and
 * view, and restores the default animation after a motion category. GetEquipItemUID reads the
 * currently equipped ID from the character data.
 */
using UnityEngine;
using System.Collections.Generic;

public class PromotionInventoryListPopup : MonoBehaviour {
	public PromotionInventoryScene	m_Scene;
	[SerializeField] TweenPosition	tweenPopup;
	[SerializeField] TweenPosition	tweenMain;
	[SerializeField] UIGrid			uiGrid;
	[SerializeField] UIScrollView	uiScroll;
	[SerializeField] UILabel		uiLabelCategory;

	/// <summary>
	/// Set by Initialize when the motion category opens; closing the window uses it to restore the
	/// selection and the default animation.
	/// </summary>
	bool							m_bMotionInit	= false;
	/// <summary>
	/// Read by GetItemList2Type and _GetItemList, so Initialize must set it before either is
	/// called.
	/// </summary>
	bool							m_bBatter;
	bool							m_bShow			= false;
	/// <summary>
	/// Rows are added by _CreateItem and never removed, so later fills reuse them.
	/// </summary>
	List<PromotionInventoryItem>	m_ListItem		= new List<PromotionInventoryItem>();

	void Start () {
		// Ten rows are made up front; Initialize adds more only when a list needs them.
		for(int n = 0; n < 10; ++n)
			_CreateItem(n);

		// Reversing both tweens at start moves the popup and main panel to their closed positions.
		tweenPopup.PlayReverse();
		tweenMain.PlayReverse();
	}

	public void OnClickClose()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		ShowWindow(false);
	}

	public bool	IsShow()
	{
		return	m_bShow;
	}

	public void	ShowWindow(bool bShow)
	{
		// Set before the tweens start, so IsShow reports the request immediately.
		m_bShow	= bShow;

		if(bShow == true)
		{
			tweenPopup.PlayForward();
			tweenMain.PlayForward();
		}
		else
		{
			tweenPopup.PlayReverse();
			tweenMain.PlayReverse();

			// Closing clears every preview-related state in the scene UI.
			m_Scene.m_SceneUI.ShowTooltip(0, false);
			m_Scene.m_SceneUI.ShowToolTipEquip(false, E_PROMOTION_SET_LIST.TOTAL, 0);
			m_Scene.m_SceneUI.ShowMotionPlayButton(false);
			m_Scene.m_SceneUI.ResetParts();
			m_Scene.m_SceneUI.ResetView(true);

			// ResetSelect and the default animation run only when the last category opened was
			// motion.
			if(m_bMotionInit == true)
			{
				m_Scene.m_SceneUI.ResetSelect();
				m_Scene.m_SceneUI._PlayDefaultAnimation(E_PROMOTION_SET_LIST.TOTAL);
				m_Scene.m_SceneUI.ShowParts(false, true);
			}
		}
	}

	public void Initialize(E_PROMOTION_SET_LIST eType, bool bBatter)
	{
		m_bBatter	= bBatter;
		_SetCategoryLabel(eType);

		// Every slot is reset and hidden first, so entries from an earlier, longer list do not
		// remain.
		for(int n = 0; n < m_ListItem.Count; ++n)
			m_ListItem[n].ShowSlot(false, true);

		// All listed categories share one fill path; any other value leaves the grid empty after
		// the reset.
		switch(eType)
		{
		//	Face Category
		case E_PROMOTION_SET_LIST.ePSL_FACE:
		case E_PROMOTION_SET_LIST.ePSL_GLASS:
		//	Equip Category
		case E_PROMOTION_SET_LIST.ePSL_BAT:
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
		case E_PROMOTION_SET_LIST.ePSL_SHOES:
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			{
				//	현재 장착 아이템 가져오기
				m_bMotionInit	= false;
				if(eType == E_PROMOTION_SET_LIST.ePSL_MOTION)
				{
					m_bMotionInit	= true;
					m_Scene.m_SceneUI.ShowMotionPlayButton(true);
				}
				else
					m_Scene.m_SceneUI.ShowMotionPlayButton(false);

				uint		nEquipUID	= GetEquipItemUID(eType);

				List<POINT>	ListItem	= GetItemList2Type(eType);
				if(ListItem == null)
					ListItem	= new List<POINT>();

				// Entries before this index come from the own side and are enabled. For example, 4
				// own items plus 2 mirrored ones give enabled slots 0–3 and disabled slots 4–5.
				int			nEquipIndex	= ListItem.Count;

				List<POINT>	ListReverse	= GetItemList2Type(eType, true);

				if(ListReverse != null)
				{
					for(int n = 0; n < ListReverse.Count; ++n)
					{
						ListItem.Add(ListReverse[n]);
					}
				}

				// Rows needed is Count / 3 + 1. For example, 31 items need 11 rows, so with 10
				// existing rows one is added; an exact multiple such as 30 still asks for a spare
				// row.
				int		nAddGrid	= (ListItem.Count / 3 + 1) - m_ListItem.Count;

				//	Grid에 미리 Null 아이템을 많이 만들고,
				if(nAddGrid > 0)
				{
					for(int n = 0; n < nAddGrid; ++n)
						_CreateItem(m_ListItem.Count);

					// After growth every row, including the new ones, is hidden again before
					// filling.
					for(int n = 0; n < m_ListItem.Count; ++n)
						m_ListItem[n].ShowSlot(false);
				}

				int		nListIndex	= 0;
				int		nItemIndex	= 0;
				// nItemIndex runs 0, 1, 2 and then wraps through -1 while nListIndex advances.
				// Item 4 therefore lands in row 1 at slot number 4, so each slot number equals n.
				for(int n = 0; n < ListItem.Count; ++n)
				{
					m_ListItem[nListIndex].Initialize(nListIndex * 3 + nItemIndex, ListItem[n], m_bMotionInit, nEquipIndex > n);

					if(nItemIndex >= 2)
					{
						++nListIndex;
						nItemIndex	= -1;
					}

					++nItemIndex;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Returns 0 when there is no character data or for a category not listed.
	/// </summary>
	public uint GetEquipItemUID(E_PROMOTION_SET_LIST eType)
	{
		S_PROMOTION_CHARACTER		stMercenaryData	= GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if(stMercenaryData == null)
		{
			return	0;
		}

		uint		nEquipUID	= 0;
		// nHand 3 sets both flags, 1 only bIsLeftHand, 2 only bIsRightHand, and 0 neither.
		bool		bIsRightHand	= stMercenaryData.nHand == 2 || stMercenaryData.nHand == 3 ? true : false;
		bool		bIsLeftHand		= stMercenaryData.nHand == 1 || stMercenaryData.nHand == 3 ? true : false;

		switch(eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_FACE:
			nEquipUID	= stMercenaryData.nPartsUID[2];
			break;
		case E_PROMOTION_SET_LIST.ePSL_GLASS:
			nEquipUID	= stMercenaryData.nPartsUID[15];
			break;
		case E_PROMOTION_SET_LIST.ePSL_SHOES:
			nEquipUID	= stMercenaryData.nPartsUID[6];
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
			nEquipUID	= stMercenaryData.nPartsUID[16];
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
			nEquipUID	= stMercenaryData.nPartsUID[17];
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
			nEquipUID	= stMercenaryData.nPartsUID[10];
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
			nEquipUID	= stMercenaryData.nPartsUID[11];
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
			nEquipUID	= stMercenaryData.nPartsUID[7];
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
			nEquipUID	= stMercenaryData.nPartsUID[8];
			break;
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			nEquipUID	= stMercenaryData.nMotionUID;
			break;

		//	Batter
		case E_PROMOTION_SET_LIST.ePSL_BAT:
			// Left-handed characters read parts slot 18; all others read slot 19.
			nEquipUID	= bIsLeftHand ? stMercenaryData.nPartsUID[18] : stMercenaryData.nPartsUID[19];
			break;
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:
			// Batters take the glove from nExPartsUID; pitchers take parts slot 5 when
			// right-handed and slot 4 otherwise.
			if(stMercenaryData.bBatter == true)
			{
				nEquipUID	= stMercenaryData.nExPartsUID;
			}
			else
			{
				nEquipUID	= bIsRightHand ? stMercenaryData.nPartsUID[5] : stMercenaryData.nPartsUID[4];
			}
			break;
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
			nEquipUID	= bIsLeftHand ? stMercenaryData.nPartsUID[4] : stMercenaryData.nPartsUID[5];
			break;
		}

		return	nEquipUID;
	}

	/// <summary>
	/// Linear search across every row; returns null when no slot has that number.
	/// </summary>
	public PromotionInventoryItemSlot FindItemSlot(int nIndex)
	{
		foreach(PromotionInventoryItem pItem in m_ListItem)
		{
			PromotionInventoryItemSlot	stSlot;
			if(pItem.FindItemSlot(nIndex, out stSlot) == true)
				return	stSlot;
		}

		return	null;
	}

	public List<POINT> GetItemList2Type(E_PROMOTION_SET_LIST eType, bool bReverse = false)
	{
		BPromotionCreateTBL		pCreate		= GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_TBL) as BPromotionCreateTBL;

		// The flag passed to IsCheckLeftType is true only for a batter in a non-glove category.
		bool		bCheckRightLH	= true;

		if(m_bBatter == true)
		{
			if(eType == E_PROMOTION_SET_LIST.ePSL_GLOVE)
				bCheckRightLH	= false;
		}
		else
		{
			bCheckRightLH	= false;
		}
		bool			bLeftThrow	= m_Scene.m_SceneUI.IsCheckLeftType(bCheckRightLH);

		// Without bReverse, the own-side list is returned directly.
		if(bReverse == false)
			return	_GetItemList(eType, bLeftThrow);

		// The mirrored list comes from a different source per category: bat, glove and bat-glove
		// use the same category with the side flipped; motion uses the same side with the inverted
		// hand filter; arms, elbows and feet use the opposite limb. Face, glasses and shoes have
		// no mirror, so the result is null.
		E_PROMOTION_SET_LIST	eCheckType	= E_PROMOTION_SET_LIST.TOTAL;
		switch(eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_BAT:
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			eCheckType	= eType;
			break;

		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
			eCheckType	= E_PROMOTION_SET_LIST.ePSL_R_ARM;
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
			eCheckType	= E_PROMOTION_SET_LIST.ePSL_L_ARM;
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
			eCheckType	= E_PROMOTION_SET_LIST.ePSL_R_ELBOW;
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
			eCheckType	= E_PROMOTION_SET_LIST.ePSL_L_ELBOW;
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
			eCheckType	= E_PROMOTION_SET_LIST.ePSL_R_FOOT;
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
			eCheckType	= E_PROMOTION_SET_LIST.ePSL_L_FOOT;
			break;
		}

		if(eCheckType != E_PROMOTION_SET_LIST.TOTAL)
		{
			List<POINT>		ListItem	= null;
			if(eCheckType == E_PROMOTION_SET_LIST.ePSL_GLOVE ||
				eCheckType == E_PROMOTION_SET_LIST.ePSL_BAT ||
				eCheckType == E_PROMOTION_SET_LIST.ePSL_BATGLOVE)
			{
				ListItem	= _GetItemList(eType, !bLeftThrow);
			}
			else if(eCheckType == E_PROMOTION_SET_LIST.ePSL_MOTION)
			{
				ListItem	= _GetItemList(eType, bLeftThrow, true);
			}
			else
			{
				ListItem	= _GetItemList(eCheckType, bLeftThrow);
			}

			return	ListItem;
		}

		return	null;
	}

	public List<POINT> _GetItemList(E_PROMOTION_SET_LIST eType, bool bLeftThrow, bool bReverse = false)
	{
		BPromotionCreateTBL		pCreate		= GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_TBL) as BPromotionCreateTBL;
		// Null is returned only for an unmapped category; otherwise the result is a list, possibly
		// empty. Left and right glove and bat categories are swapped before the inventory lookup,
		// and bat-glove categories keep their value.
		ItemInfo.E_EFFECT_CATEGORY	eCategory	= pCreate.GetParts2Category(eType, bLeftThrow, m_bBatter);

		if(eCategory == ItemInfo.E_EFFECT_CATEGORY.TOTAL)
			return	null;

		int		nMotionType	= -1;

		//	교체본능 아이템
		if(eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE)
			eCategory	= ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE;
		else if(eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE)
			eCategory	= ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE;
		else if(eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT)
			eCategory	= ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT;
		else if(eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT)
			eCategory	= ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT;

		else if(eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT_GLOVE)
			eCategory	= ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT_GLOVE;
		else if(eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT_GLOVE)
			eCategory	= ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT_GLOVE;

		//	히터모션이나, 투구모션인 경우 타입 결정
		else if(eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION ||
			eCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION)
		{
			// nMotionType stays -1 for non-motion categories, and only the motion cases below read
			// it.
			nMotionType	= m_Scene.m_SceneUI.m_CurrCharacterData.nHand;
		}

		BItemTBL					pItem		= GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		BPlayerPartsTBL				pParts		= GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;

		//	Category Parts UID List Check
		List<POINT>		listInfoTemp			= new List<POINT>();
		List<POINT>		listInfo;
		if(GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.GetItemList(eCategory, out listInfo) == true)
		{
			for(int n = 0; n < listInfo.Count; ++n)
			{
				// The default of true keeps every item in non-motion categories. Motion cases
				// start false and keep an item only if its item and player lookups succeed and the
				// player's hand passes the filter.
				bool	bCheck2Hand		= true;
				switch(eCategory)
				{
				//	히터모션인 경우
				case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION:
					{
						bCheck2Hand	= false;
						ItemInfo	stInfo;
						if(pItem.FindFromTBL((uint)listInfo[n].nY, out stInfo))
						{
							if(stInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION)
							{
								BPlayerTBL		pPlayer		= GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;

								BPlayer		stPlayer;
								if(pPlayer.FindFromTBL(stInfo.EffectValue, out stPlayer) == true)
								{
									if(!bReverse)
									{
										// Types 0 and 2 keep RTRH and LTRH players, and 1 and 3
										// keep RTLH and LTLH players; the bReverse branch negates
										// the same tests to get the other players. Any other type
										// logs an error and drops the item.
										if(nMotionType == 0 || nMotionType == 2)		// 오른손히터 왼손투수
										{
											if(stPlayer.m_Hand == BPLAYER_HAND.eBPH_RTRH || stPlayer.m_Hand == BPLAYER_HAND.eBPH_LTRH)
												bCheck2Hand	= true;
										}
										else if(nMotionType == 1 || nMotionType == 3)	// 왼손히터 오른손투수
										{
											if(stPlayer.m_Hand == BPLAYER_HAND.eBPH_RTLH || stPlayer.m_Hand == BPLAYER_HAND.eBPH_LTLH)
												bCheck2Hand	= true;
										}
										else
										{
											Debug.LogError("GetCategoryTypeList : Both Hitter!");
										}
									}
									else
									{
										if(nMotionType == 0 || nMotionType == 2)		// 오른손히터 왼손투수
										{
											if(stPlayer.m_Hand != BPLAYER_HAND.eBPH_RTRH && stPlayer.m_Hand != BPLAYER_HAND.eBPH_LTRH)
												bCheck2Hand	= true;
										}
										else if(nMotionType == 1 || nMotionType == 3)	// 왼손히터 오른손투수
										{
											if(stPlayer.m_Hand != BPLAYER_HAND.eBPH_RTLH && stPlayer.m_Hand != BPLAYER_HAND.eBPH_LTLH)
												bCheck2Hand	= true;
										}
										else
										{
											Debug.LogError("GetCategoryTypeList : Both Hitter!");
										}
									}
								}
							}
						}
					}
					break;
				case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION:
					{
						bCheck2Hand	= false;
						ItemInfo	stInfo;
						if(pItem.FindFromTBL((uint)listInfo[n].nY, out stInfo))
						{
							if(stInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION)
							{
								BPlayerTBL		pPlayer		= GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;

								BPlayer		stPlayer;
								if(pPlayer.FindFromTBL(stInfo.EffectValue, out stPlayer) == true)
								{
									if(!bReverse)
									{
										// Types 0–2 keep right-handed over, side and under
										// pitchers, and any other type keeps the left-handed ones;
										// bReverse keeps the remaining players instead.
										if(nMotionType == 0 || nMotionType == 1 || nMotionType == 2)		// 오른손투수
										{
											//	오른손 메인, 언더 or 사이드, 언더
											if(stPlayer.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_RP_OVER || stPlayer.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE ||
												stPlayer.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER)
												bCheck2Hand	= true;
										}
										else		// 왼손투수
										{
											if(stPlayer.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_LP_OVER ||
												stPlayer.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE ||
												stPlayer.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER)
												bCheck2Hand	= true;
										}
									}
									else
									{
										if(nMotionType == 0 || nMotionType == 1 || nMotionType == 2)		// 오른손투수
										{
											//	오른손 메인, 언더 or 사이드, 언더
											if(stPlayer.m_PitcherHand != BPLAYER_PITCHER_HAND.eBPPH_RP_OVER &&
												stPlayer.m_PitcherHand != BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE &&
												stPlayer.m_PitcherHand != BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER)
												bCheck2Hand	= true;
										}
										else		// 왼손투수
										{
											if(stPlayer.m_PitcherHand != BPLAYER_PITCHER_HAND.eBPPH_LP_OVER &&
												stPlayer.m_PitcherHand != BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE &&
												stPlayer.m_PitcherHand != BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER)
												bCheck2Hand	= true;
										}
									}
								}
							}
						}
					}
					break;
				}
				if(bCheck2Hand == true)
				{
					listInfoTemp.Add(listInfo[n]);
				}
			}
		}

		return	listInfoTemp;
	}

	public void _CreateItem(int nIndex)
	{
		// The prefab is loaded on every call; if it or its component is missing, no row is added
		// and the list stays short.
		Object		objItem	= Resources.Load("UI/Promotion/PromotionInventoryItem");

		GameObject	goItem	= Instantiate(objItem) as GameObject;

		if(goItem != null)
		{
			PromotionInventoryItem		pItem	= goItem.GetComponent<PromotionInventoryItem>();

			if(pItem != null)
			{
				pItem.name					= string.Format("Item_{0:d}", nIndex);
				pItem.transform.parent		= uiGrid.transform;
				pItem.transform.localPosition	= Vector3.zero;
				pItem.transform.localScale	= Vector3.one;

				pItem.m_Scene	= m_Scene;
				// Numbering by nIndex, which is the current list count, keeps the slot numbers
				// contiguous across rows.
				pItem.SetSlotIndex(nIndex);

				m_ListItem.Add(pItem);

				// The grid is repositioned after each new row so it lays out in order.
				uiGrid.Reposition();
			}
		}
	}

	/// <summary>
	/// Sets one label per category group; any other value leaves the label unchanged.
	/// </summary>
	void _SetCategoryLabel(E_PROMOTION_SET_LIST eType)
	{
		switch(eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_FACE:
		case E_PROMOTION_SET_LIST.ePSL_GLASS:
			uiLabelCategory.text = "얼굴\n설정";
			break;
		case E_PROMOTION_SET_LIST.ePSL_BAT:
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
		case E_PROMOTION_SET_LIST.ePSL_SHOES:
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
			uiLabelCategory.text = "장비\n설정";
			break;
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			uiLabelCategory.text = "모션\n설정";
			break;
		}
	}
}
