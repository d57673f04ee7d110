/*
 * Builds and runs a popup shop placed under the "UI Root" object. InitUIPopupStore must be called
 * first: it stores the shop index and network manager, loads the item table, creates the lists and
 * starts downloading the banner from szStoreName. Each AddPopupStoreList call then appends one
 * PopupStoreElement and, for a known item, instantiates a row under the grid. Button_SelectItem
 * stores the chosen row's one-based position, and Button_BuyItem checks the player's balance for
 * that row's currency and opens a confirmation whose callback, BuyOk, sends the purchase request.
 * Popups reach GoldChargeButton, CashChargeButton and ClosePopupStore by method name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class UIPopupStore : MonoBehaviour
{
	/// <summary>
	/// Holds one shop row: the values passed to AddPopupStoreList plus the spawned toggle. Rows for
	/// unknown items keep default values and a null m_Toggle.
	/// </summary>
	private class PopupStoreElement
	{
		public int 		m_nShopIndex;
		public UIToggle m_Toggle;
		public byte		m_btBuyKind;			// 0:골드, 1:스타, 2:마일리지
		public int		m_nItemPrice;			// 아이템 가격
		public string	m_szItemName;			// 아이템 이름
		public ItemInfo	m_ItemInfo;
		public string	m_szItemDesc;

		public int		m_nItemUID;
		public int		m_nItemCount;
		public int		m_nItemPriceOriginal;
		public int		m_nAddItemUID;
		public int		m_nAddItemCount;

		public byte		m_btItemSale;
	}

	private s_NetManager						NETMANAGER;
	private List<UIToggle>						UIPopupStore_ItemList;
	/// <summary>
	/// Elements are kept in AddPopupStoreList call order, placeholders included, so an element's
	/// list index plus one is the index sent on purchase.
	/// </summary>
	private List<PopupStoreElement>				m_PopupStoreElement;
	private	BItemTBL							m_ItemTBL;
	private int									m_nShopIndex;

	/// <summary>
	/// Stays -1 until a row is picked; after that it holds the picked element's list index plus
	/// one.
	/// </summary>
	private int 								m_selectItemIndex = -1;

	[SerializeField]
	UITexture									PopupStore_BG;
	[SerializeField]
	UIGrid										PopupStore_Grid;
	[SerializeField]
	GameObject									UIPopupStore_Element;
	[SerializeField]
	UILabel										PopupStore_Warning;				//상점 관련 주의사항

	//Create
	public void	InitUIPopupStore(int shopIndex, byte btLimitBuy, string szStoreName, int nListCount, s_NetManager netmanager)
	{
		// 팝업창을 UIROOT안으로 한다.
		GameObject uiRoot = GameObject.Find("UI Root");
		// Assigning the parent keeps the world pose, so local position and scale are reset
		// afterwards to put the popup at the root's origin at unit scale.
		gameObject.transform.parent		= uiRoot.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;

		m_nShopIndex = shopIndex;

		NETMANAGER = netmanager;

		// 주의사항
		PopupStore_Warning.text	= BCommonStringTBL.GetStringG(230216u);

		// The table and both lists are created here, and AddPopupStoreList uses them, so it must
		// not run before this method.
		m_ItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		UIPopupStore_ItemList = new List<UIToggle>( );
		m_PopupStoreElement = new List<PopupStoreElement>();

		// szStoreName is used as the banner's URL. The download runs as a coroutine, so the
		// background texture arrives after this method has returned.
		StartCoroutine(DownloadTexture(szStoreName));
	}

	public void	AddPopupStoreList(byte btItemPos,
								  int	nItemUID, int nItemCount, 
								  int nItemPrice, int nItemPriceOriginal,
								  byte btItemPriceType, 
								  byte btItemSale,
								  int nAddItemUID, int nAddItemCount,
								  string szItemDesc
								  )
	{
		ItemInfo itemInfo = null;
		// If the item is unknown, no row is shown. An empty entry keeps later rows at the
		// position the server expects.
		if (!m_ItemTBL.FindFromTBL((uint)nItemUID, out itemInfo))
		{
			Debug.LogError("Failed Find Item : " + nItemUID);
			// The placeholder has no toggle, so Button_SelectItem cannot match it.
			m_PopupStoreElement.Add(new PopupStoreElement());
			return;
		}

		PopupStoreElement Element = new PopupStoreElement();

		// Each known item gets its own copy of the row prefab, and the toggle on that copy is what
		// Button_SelectItem later matches.
		GameObject go		= Instantiate(UIPopupStore_Element) as GameObject;
		Element.m_Toggle	= go.GetComponent<UIToggle>();
		Element.m_ItemInfo	= itemInfo;
		Element.m_szItemName = itemInfo.ItemName;
		Element.m_btBuyKind = btItemPriceType;
		Element.m_nItemPrice = nItemPrice;
		Element.m_nItemUID = nItemUID;
		Element.m_nItemCount = nItemCount;
		Element.m_nAddItemUID = nAddItemUID;
		Element.m_nAddItemCount = nAddItemCount;
		Element.m_nItemPriceOriginal = nItemPriceOriginal;
		Element.m_btItemSale = btItemSale;
		Element.m_szItemDesc = szItemDesc;

		string szPath		= "Texture/" + itemInfo.ItemIcon;
		Texture2D aniIcon 	= null;

		go.transform.localPosition = PopupStore_Grid.transform.localPosition;
		go.transform.parent = PopupStore_Grid.transform;
		go.transform.localScale = Vector3.one;
		// Setting repositionNow makes the grid lay out its children again, so rows end up in grid
		// order rather than at the local position set above.
		PopupStore_Grid.repositionNow = true;

		// The element is added only after the lookup succeeded, at the same list position a
		// placeholder would have taken.
		m_PopupStoreElement.Add(Element);

		// A btItemSale of 0 hides the sale group and fills the plain price. Any other value hides
		// the plain group and shows the sale group with btItemSale as the percent label, the
		// original price and the current price.
		Transform trUIPSE = null;
		//판매가
		if (btItemSale == 0)
		{
			//세일 안함
			trUIPSE = go.transform.FindChild("UIPSE_SaleGroup");
			if (null != trUIPSE)
			{
				trUIPSE.gameObject.SetActive(false);
			}
			trUIPSE = go.transform.FindChild("UIPSE_NoSaleGroup");
			if (null != trUIPSE)
			{
				Transform childTrUIPSE = null;
				childTrUIPSE = trUIPSE.FindChild("UIPSENoSale_Star");
				if (null != childTrUIPSE)
				{
					// Price types 0, 1 and 2 pick the coin, star and Mileage sprites. For any
					// other type, neither the price label nor the icon is set.
					switch (btItemPriceType)
					{
					case 0:
						childTrUIPSE.GetComponent<UILabel>().text = Utility.BuildMoneyText(nItemPrice);
						childTrUIPSE = trUIPSE.FindChild("UIPSE_NoSaleGroup_Icon");
						if (null != childTrUIPSE)
						{
							childTrUIPSE.GetComponent<UISprite>().spriteName = "icon_coin";
						}
						break;
					case 1:
						childTrUIPSE.GetComponent<UILabel>().text = Utility.BuildMoneyText(nItemPrice);
						childTrUIPSE = trUIPSE.FindChild("UIPSE_NoSaleGroup_Icon");
						if (null != childTrUIPSE)
						{
							childTrUIPSE.GetComponent<UISprite>().spriteName = "icon_star";
						}
						break;
					case 2:
						childTrUIPSE.GetComponent<UILabel>().text = Utility.BuildMoneyText(nItemPrice);
						childTrUIPSE = trUIPSE.FindChild("UIPSE_NoSaleGroup_Icon");
						if (null != childTrUIPSE)
						{
							childTrUIPSE.GetComponent<UISprite>().spriteName = "Mileage";
						}
						break;
					}
				}
			}
		}
		else
		{
			//세일 함
			trUIPSE = go.transform.FindChild("UIPSE_NoSaleGroup");
			if (null != trUIPSE)
			{
				trUIPSE.gameObject.SetActive(false);
			}
			trUIPSE = go.transform.FindChild("UIPSE_SaleGroup");
			if (null != trUIPSE)
			{
				Transform childTrUIPSE = null;
				childTrUIPSE = trUIPSE.FindChild("UIPSESale_SalePercent");
				if (null != childTrUIPSE)
				{
					// The byte is written as a plain number, so 30 becomes "30".
					childTrUIPSE.GetComponent<UILabel>().text = string.Format("{0}", btItemSale);
				}
				string IconName = string.Empty;
				// Both sale icons get the same sprite for the type. For any other type they keep
				// the prefab's sprite, while the two prices below are still filled.
				switch (btItemPriceType)
				{
				case 0:
					childTrUIPSE = trUIPSE.FindChild("UIPSE_SaleGroup_Icon1");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.GetComponent<UISprite>().spriteName = "icon_coin";
					}
					childTrUIPSE = trUIPSE.FindChild("UIPSE_SaleGroup_Icon2");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.GetComponent<UISprite>().spriteName = "icon_coin";
					}
					break;
				case 1:
					childTrUIPSE = trUIPSE.FindChild("UIPSE_SaleGroup_Icon1");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.GetComponent<UISprite>().spriteName = "icon_star";
					}
					childTrUIPSE = trUIPSE.FindChild("UIPSE_SaleGroup_Icon2");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.GetComponent<UISprite>().spriteName = "icon_star";
					}
					break;
				case 2:
					childTrUIPSE = trUIPSE.FindChild("UIPSE_SaleGroup_Icon1");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.GetComponent<UISprite>().spriteName = "Mileage";
					}
					childTrUIPSE = trUIPSE.FindChild("UIPSE_SaleGroup_Icon2");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.GetComponent<UISprite>().spriteName = "Mileage";
					}
					break;
				}
				childTrUIPSE = trUIPSE.FindChild("UIPSESale_Star1");
				if (null != childTrUIPSE)
				{
					childTrUIPSE.GetComponent<UILabel>().text = Utility.BuildMoneyText(nItemPriceOriginal);
				}
				childTrUIPSE = trUIPSE.FindChild("UIPSESale_Star2");
				if (null != childTrUIPSE)
				{
					childTrUIPSE.GetComponent<UILabel>().text = Utility.BuildMoneyText(nItemPrice);
				}
			}
		}

		//아이템
		if (nAddItemUID == 0)
		{
			//1+0
			trUIPSE = go.transform.FindChild("UIPSE_PlusGroup");
			// An nAddItemUID of 0 means there is no bonus item, so the plus group is hidden and
			// the single group shows the icon and "name x count".
			if (null != trUIPSE)
			{
				trUIPSE.gameObject.SetActive(false);
			}
			trUIPSE = go.transform.FindChild("UIPSE_OneGroup");
			if (null != trUIPSE)
			{
				Transform childTrUIPSE = null;
				childTrUIPSE = trUIPSE.FindChild("UIPSEOne_Icon");
				if (null != childTrUIPSE)
				{
					// The bundle name is built from the icon's file name under "Texture/". If
					// loading yields null, the prefab's texture stays.
					aniIcon=  AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(szPath), szPath, true) as Texture2D;
					if (null != aniIcon)
					{
						childTrUIPSE.GetComponent<UITexture>().mainTexture = aniIcon;
					}
				}
				childTrUIPSE = trUIPSE.FindChild("UIPSEOne_ItemName");
				if (null != childTrUIPSE)
				{
					childTrUIPSE.GetComponent<UILabel>().text = string.Format("{0} x {1}", itemInfo.ItemName, nItemCount);
				}
			}
		}
		else
		{
			//1+1
			trUIPSE = go.transform.FindChild("UIPSE_OneGroup");
			// A nonzero nAddItemUID shows the plus group: the main item icon, both names in one
			// label, and the bonus item's icon.
			if (null != trUIPSE)
			{
				trUIPSE.gameObject.SetActive(false);
			}
			trUIPSE = go.transform.FindChild("UIPSE_PlusGroup");
			if (null != trUIPSE)
			{
				Transform childTrUIPSE = null;
				childTrUIPSE = trUIPSE.FindChild("UIPSEPlus_Icon1");
				if (null != childTrUIPSE)
				{
					aniIcon=  AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(szPath), szPath, true) as Texture2D;
					if (null != aniIcon)
					{
						childTrUIPSE.GetComponent<UITexture>().mainTexture = aniIcon;
					}
				}
				childTrUIPSE = trUIPSE.FindChild("UIPSEPlus_ItemName");
				if (null != childTrUIPSE)
				{
					string szMainItem = string.Format("{0} x {1}^&", itemInfo.ItemName, nItemCount);

					// From here on, itemInfo refers to the bonus item when it is found; the null
					// checks below cover a failed lookup that leaves it null.
					if (!m_ItemTBL.FindFromTBL((uint)nAddItemUID, out itemInfo))
					{
						Debug.LogError("Failed Find Item : " + nAddItemUID);
					}
					string szAddItem = string.Format("{0} x {1}", (null != itemInfo) ? itemInfo.ItemName : string.Empty, nAddItemCount);

					// Both parts are joined and passed through Utility.GetLinePeedText before
					// display.
					childTrUIPSE.GetComponent<UILabel>().text = Utility.GetLinePeedText(szMainItem + szAddItem);
				}
				childTrUIPSE = trUIPSE.FindChild("UIPSEPlus_Icon2");
				// This uses the bonus item's icon, so it is skipped when the bonus lookup gave no
				// entry.
				if (null != childTrUIPSE && null != itemInfo)
				{
					szPath		= "Texture/" + itemInfo.ItemIcon;
					aniIcon=  AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(szPath), szPath, true) as Texture2D;
					if (null != aniIcon)
					{
						childTrUIPSE.GetComponent<UITexture>().mainTexture = aniIcon;
					}
				}
				// Scaling to zero hides a child while leaving it active. The same bonus item hides
				// PlusItem, and a different one hides OnePlusOne.
				if (nAddItemUID == nItemUID)
				{
					//1+1 같은것이면 '+' 그림
					childTrUIPSE = trUIPSE.FindChild("PlusItem");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.localScale = Vector3.zero;
					}
				}
				else
				{
					//1+1 다른 것이면 '1+1' 그림
					childTrUIPSE = trUIPSE.FindChild("OnePlusOne");
					if (null != childTrUIPSE)
					{
						childTrUIPSE.localScale = Vector3.zero;
					}
				}
			}
		}
	}

	public void Button_BuyItem()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		// A value of -1 means no row was picked, so a hint popup is shown and nothing is bought.
		if (-1 == m_selectItemIndex)
		{
			//선택하지 않았음
			GameUI.ActiveOKPopup(true, "상품을 선택하세요");
			return;
		}

		string szMsg = string.Empty;
		// The stored index is one-based, so the element is at m_selectItemIndex - 1; picking the
		// third row stores 3 and reads element 2.
		if (0 == m_PopupStoreElement[m_selectItemIndex - 1].m_btBuyKind)
		{
			//골드로 구매
			szMsg = string.Format("{0:n0} 골드를 소모하여 {1}을(를) 구매하시겠습니까?", m_PopupStoreElement[m_selectItemIndex - 1].m_nItemPrice, m_PopupStoreElement[m_selectItemIndex - 1].m_szItemName);
			// Gold is compared with m_nPoint, star with m_nCash and mileage with m_nMileage. The
			// "{0:n0}" in the message adds group separators, so 12500 shows as 12,500 in an
			// English-style culture.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint < m_PopupStoreElement[m_selectItemIndex - 1].m_nItemPrice)
			{
				// 골드가 모자라면
				GameUI.ActiveOKCancelPopup(true, "아이템 구입", "골드가 부족합니다. 골드를 충전하시겠습니까?", this,
					"GoldChargeButton", string.Empty, string.Empty, string.Empty, false, false);
				return;
			}
		}
		else if (1 == m_PopupStoreElement[m_selectItemIndex - 1].m_btBuyKind)
		{
			//스타로 구매
			szMsg = string.Format("{0:n0} 스타를 소모하여 {1}을(를) 구매하시겠습니까?", m_PopupStoreElement[m_selectItemIndex - 1].m_nItemPrice, m_PopupStoreElement[m_selectItemIndex - 1].m_szItemName);
			// As with gold, a star shortage opens a popup that names CashChargeButton as its
			// callback, and the purchase stops.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash < m_PopupStoreElement[m_selectItemIndex - 1].m_nItemPrice)
			{
				// 스타가 모자라면
				GameUI.ActiveOKCancelPopup(true, "아이템 구입", "스타가 부족합니다. 스타를 충전하시겠습니까?", this,
					"CashChargeButton", string.Empty, string.Empty, string.Empty, false, false);
				return;
			}
		}
		else if (2 == m_PopupStoreElement[m_selectItemIndex - 1].m_btBuyKind)
		{
			//마일리지로 구매
			szMsg = string.Format("{0:n0} 마일리지를 소모하여 {1}을(를) 구매하시겠습니까?", m_PopupStoreElement[m_selectItemIndex - 1].m_nItemPrice, m_PopupStoreElement[m_selectItemIndex - 1].m_szItemName);
			// A mileage shortage offers no charging: only a notice is shown and the purchase
			// stops.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nMileage < m_PopupStoreElement[m_selectItemIndex - 1].m_nItemPrice)
			{
				//마일리지가 부족하면 아래 메세지만 출력하고 끝
				szMsg = string.Format("마일리지가 부족하여 {0}을(를) 구매할 수 없습니다.", m_PopupStoreElement[m_selectItemIndex - 1].m_szItemName);
					GameUI.ActiveOKPopup(true, szMsg);
				return;
			}
		}

		//구매 Y/N
		GameUI.ActiveOKCancelPopup(true, "아이템 구입", szMsg, this,
			"BuyOk", string.Empty, string.Empty, string.Empty, false, false);
	}


	/// <summary>
	/// Called by name from the confirmation popup opened in Button_BuyItem. It shows the loading
	/// UI, closes that popup and sends the request.
	/// </summary>
	public void BuyOk()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		GameUI.ActiveLoadingUI(true, string.Empty);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty,
			string.Empty, string.Empty, string.Empty, false, false);

		// The packet carries the shop index from InitUIPopupStore, then the one-based row index,
		// in that order.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_POPUP_SHOP_BUY);
		NETMANAGER.Write.Serialize(m_nShopIndex);
		NETMANAGER.Write.Serialize(m_selectItemIndex); // select index
		NETMANAGER.Write.SerializeEnd();
	}

	public void Button_Close()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		// The confirmation text comes from string id 230017u, and the popup calls ClosePopupStore
		// by name.
		GameUI.ActiveOKCancelPopup(true, 230017u,
			this, "ClosePopupStore", string.Empty, string.Empty, string.Empty, false);
	}

	public void ClosePopupStore()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty,
			string.Empty, string.Empty, string.Empty, false, false);

		// Unity destroys the object later in the frame, so the lines after this still run.
		// Clearing m_UIPopupStore drops the level manager's reference to this popup.
		Destroy(gameObject);

		GlobalData.GetLevelManager().m_UIPopupStore = null;
	}

	public void Button_SelectItem(UIToggle toggle)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		// The toggle is looked up by reference, and a toggle not in the list leaves the previous
		// selection unchanged.
		for ( int i = 0; i < m_PopupStoreElement.Count; ++i )
		{
			if ( m_PopupStoreElement[i].m_Toggle == toggle )
			{
				// Stored one-based, which is the value BuyOk sends and Button_BuyItem converts
				// back.
				m_selectItemIndex = i + 1;
				break;
			}
		}
	}

	/// <summary>
	/// Reached by name from the gold-shortage popup: it closes that popup, then opens the gold
	/// charge popup.
	/// </summary>
	public void GoldChargeButton()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty,
			string.Empty, string.Empty, string.Empty, false, false);

		GlobalData.GetLevelManager().OnGoldChargePopup(true);
	}

	public void CashChargeButton()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty,
			string.Empty, string.Empty, string.Empty, false, false);

		GlobalData.GetLevelManager().OnStarChargePopup(true);
	}

#region DownloadTextureFromURL

	private IEnumerator DownloadTexture(string url)
	{
		WWW www = new WWW(url);

		// Yielding the WWW suspends the coroutine until the request finishes.
		yield return www;

		if (www.isDone)
		{
			Texture2D bannerTexture = null;
			bannerTexture = www.texture;
			if (null != bannerTexture)
			{
				PopupStore_BG.mainTexture = bannerTexture;
			}
		}
	}

#endregion
}
