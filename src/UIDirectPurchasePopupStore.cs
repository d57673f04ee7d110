/*
 * Builds the direct-purchase store popup as a grid with one instantiated element per package, each
 * showing name, remaining purchases, price and icon. InitUIDirectPurchasePopupStore loads the
 * charge-table rows for purchase type 2. AddPopupList pairs each row with its purchase count, and
 * AddElement builds its grid element, keeping m_ElementDataList and m_ElementList in the same
 * order. A click finds the element's index and opens a confirmation that calls Button_BuyOk by
 * name, which refuses a sold-out package or hands its ID to DirectPurchaseManager. Closing always
 * sends the hide notification to the manager.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Pairs one charge-table row with how many times it has been bought.
/// </summary>
public class PurchasePopupElement
{
	public byte btPurchaseCount;
	public BCommonDirectChargeData m_Data;
}

public class UIDirectPurchasePopupStore : MonoBehaviour
{

	DirectPurchaseManager m_DPMgr;
	BCommonDirectChargeTBL m_BCommonDirectChargeTBL;
	BCommonDirectChargeItemTBL m_BCommonDirectChargeItemTBL;
	List<BCommonDirectChargeData> m_DataList;

	List<PurchasePopupElement> m_ElementDataList;
	List<GameObject> m_ElementList;

	public byte m_btMonth;

	[SerializeField]
	GameObject UIPopupStore_Element;
	[SerializeField]
	UIGrid PopupStore_Grid;

	int m_nSelectIndex = -1;

	/// <summary>
	/// Init Function
	/// </summary>
	public void InitUIDirectPurchasePopupStore(byte btMonth, byte[] btPurchaseCount)
	{
		m_DPMgr = GlobalData.GetLevelManager().m_DirectPurchaseManager;
		m_BCommonDirectChargeTBL = GlobalData.GetTable(TBL_NAME.eTN_COMMON_DIRECT_CHARGE_TBL) as BCommonDirectChargeTBL;
		m_BCommonDirectChargeItemTBL = GlobalData.GetTable(TBL_NAME.eTN_COMMON_DIRECT_CHARGE_Item_TBL) as BCommonDirectChargeItemTBL;

		m_ElementDataList = new List<PurchasePopupElement>();
		m_ElementList = new List<GameObject>();

		m_BCommonDirectChargeTBL.GetListFromTBL(2, out m_DataList);

		m_btMonth = btMonth;

		Utility.ClearGridList(PopupStore_Grid);
		
		// Entry i is requested as sequence i+1 with the count btPurchaseCount[i], so the count
		// array needs at least one value per table row. Example: three rows ask for sequences 1, 2
		// and 3.
		for (byte i = 0; i < m_DataList.Count; i++) {
			AddPopupList((byte)(i+1), btPurchaseCount[i]);
		}
	}

	/// <summary>
	/// Get으로 받은 구매 횟수와 지정한 구매 횟수 Check후 Grid에 Add해주는 Function
	/// </summary>
	public void AddPopupList(byte btPurchaeSequence, byte btPurchaseCount)
	{
		for (int i = 0; i < m_DataList.Count; i++) {
			// Only the first row whose m_btDefine equals the sequence is added. If none matches,
			// nothing is added, and later elements sit one index lower in both lists.
			if (btPurchaeSequence == m_DataList[i].m_btDefine) {
				PurchasePopupElement element = new PurchasePopupElement();
				element.btPurchaseCount = btPurchaseCount;
				element.m_Data = m_DataList[i];
				m_ElementDataList.Add(element);
				AddElement(element);
				break;
			}
		}
	}

	/// <summary>
	/// Grid에 Add하는 Function
	/// </summary>
	void AddElement(PurchasePopupElement data)
	{
		GameObject temp = Instantiate(UIPopupStore_Element) as GameObject;
		temp.transform.localPosition = PopupStore_Grid.transform.localPosition;
		// Setting transform.parent keeps world scale, so the local scale is reset to one
		// afterwards. repositionNow makes the grid lay out its children again.
		temp.transform.parent = PopupStore_Grid.transform;
		temp.transform.localScale = Vector3.one;
		PopupStore_Grid.repositionNow = true;

		m_ElementList.Add(temp);

		Transform genTran = null;

		// Each child is found by name and skipped if absent, so a prefab without that child simply
		// leaves the value out.
		if (null != (genTran = temp.transform.FindChild("Element_Label_Name")))
			genTran.GetComponent<UILabel>().text = data.m_Data.m_szName;
		if (null != (genTran = temp.transform.FindChild("Element_Label_Count")))
		{
			// Remaining purchases are max minus bought, floored at zero. Example: max 3 and bought
			// 1 show 2, while max 1 and bought 2 show 0.
			int iBuyCount = (int)(data.m_Data.m_btMaxBuyCount - data.btPurchaseCount);
			if (iBuyCount < 0)
				iBuyCount = 0;

			genTran.GetComponent<UILabel>().text = string.Format("구매 가능 횟수 : {0}", iBuyCount);
		}

		if (null != (genTran = temp.transform.FindChild("Element_Label_Cost")))
		{
			string strCost = string.Empty;

			#region >> Price Setting
			// The listed non-Korean build types show a dollar sign before the raw float price.
			// Korean builds and any other type show the price truncated to int, passed through
			// Utility.BuildMoneyText and followed by 원. Example: 4.99 shows as $4.99 in a
			// worldwide build.
			switch ((BUILD_TYPE)BuildInfo.buildType)
			{
				case BUILD_TYPE.eBUILD_NO_TEST:
				case BUILD_TYPE.eBUILD_NO_RELEASE:
				case BUILD_TYPE.ePC_TEST:
				case BUILD_TYPE.ePC_RELEASE:
				case BUILD_TYPE.eBUILD_WW_RELEASE:
				case BUILD_TYPE.eBUILD_WW_TEST:
					strCost = string.Format ("${0}" , data.m_Data.m_fUseMoney);
					break;
				case BUILD_TYPE.eBUILD_KR_RELEASE:
				case BUILD_TYPE.eBUILD_KR_TEST:
				default:
					strCost = string.Format ("{0}원" , Utility.BuildMoneyText ( (int) data.m_Data.m_fUseMoney));
					break;
			}
			#endregion

			genTran.GetComponent<UILabel>().text = strCost;
		}

		if (null != (genTran = temp.transform.FindChild("Element_Texture_Icon")))
		{
			BCommonDirectChargeItemData itemData = null;
			// The icon depends on both the package ID and the month given to Init. A missing row
			// or a failed texture load leaves the prefab's own texture.
			itemData = m_BCommonDirectChargeItemTBL.FindFromTBL(data.m_Data.m_nID, m_btMonth);
			if (itemData != null)
			{   // COntents/Resource/Texture/DirectPurchase/~~
				string strFileName = string.Format("Texture/DirectPurchase/{0}", itemData.m_szItemImage);
				Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(strFileName), strFileName)
					as Texture2D;
				if (null != tex)
					genTran.GetComponent<UITexture>().mainTexture = tex;
			}

		}
	}

	/// <summary>
	/// UnityButton Event Function (On_Click으로 사용시 Index를 받아 줄 수 가 없다.)
	/// </summary>
	public void Button_BuyItem(GameObject elementObj)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		m_nSelectIndex = (int)BUYABLE_ITEM_INDEX.eINVALID_STATE;

		// The clicked object is matched against the spawned elements, giving an index that also
		// addresses m_ElementDataList.
		for (int i = 0; i < m_ElementList.Count; i++)
		{
			if (elementObj == m_ElementList[i])
			{
				m_nSelectIndex = i;
				break;
			}
		}

		if (m_nSelectIndex == (int)BUYABLE_ITEM_INDEX.eINVALID_STATE)
			return;

		// The confirmation popup calls Button_BuyOk on this object by method name.
		string stringData = string.Format(BCommonStringTBL.GetStringG((uint)BTextData.eTextDirectPurchaseBuyCheck),
				m_ElementDataList[m_nSelectIndex].m_Data.m_szName);

		// ~ 팩 구매하시겠습니까?
		GameUI.ActiveOKCancelPopup(true, string.Empty, stringData, this, "Button_BuyOk");
	}

	/// <summary>
	/// OkButton Event 
	/// </summary>
	public void Button_BuyOk()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty);

		// A package already bought as many times as its max, or more, is refused here without
		// sending a request.
		if (m_ElementDataList[m_nSelectIndex].m_Data.m_btMaxBuyCount <= m_ElementDataList[m_nSelectIndex].btPurchaseCount)
		{
			// 구매횟수 초과
			GameUI.ActiveOKPopup(true, (uint)BTextData.eTextDirectPurchaseCanNotBuy_OverCount,
					null, string.Empty, 40);
		}
		else
		{
			m_DPMgr.m_nDirectPruchaeID = m_ElementDataList[m_nSelectIndex].m_Data.m_nID;
			m_DPMgr.REQ_DIRECT_PURCHASE_START();
		}
	}

	/// <summary>
	/// CloseButton Event
	/// </summary>
	public void Button_ClosePopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		GameUI.ActiveOKCancelPopup(true, string.Empty , BCommonStringTBL.GetStringG((uint)BTextData.eTextDiretPurchaseExitCheck), this, "Button_ClosePopupOk");
	}

	public void Button_ClosePopupOk()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_bOpenedDirectPurchase_Store = true;
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty);

		// Unlike the package store, this sends the hide notification on every confirmed close.
		m_DPMgr._NOTIFY_DIRECT_PURCHASE_HIDE();
		
		Destroy(this.gameObject);
	}

	public void BuyCompletePopupButton_Ok()
	{
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40, string.Empty, false);

		// WW는 하루 한번 팝업은 구매여부에 상관없이 장비 구입이 불가능해지면 팝업을 끈다.
		bool bCloseFlag = false;
		// bCloseFlag becomes true when any package still has purchases left, and then the popup
		// stays open. Example: max {1,2} with bought {1,1} keeps it open, while bought {1,2}
		// closes it.
		for (int i = 0; i < m_ElementDataList.Count; i++)
		{
			if (m_ElementDataList[i].m_Data.m_btMaxBuyCount > m_ElementDataList[i].btPurchaseCount)
				bCloseFlag = true;
		}

		if (!bCloseFlag)	// 구입할 수 없으면
		{
			GameUI.ActiveOKPopup(true, (uint)BTextData.eTextDirectPurchaseAllClear,
				null, string.Empty, 40);
			UnityEngine.GameObject.Destroy(this.gameObject);
		}
	}
}
