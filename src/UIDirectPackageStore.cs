/*
 * Drives the direct-purchase package store, where the first package with a purchase count of zero
 * is marked as the one to buy. InitUIDirectPackageStore reads the purchase type, counts and month
 * from the level's DirectPurchaseManager and loads the package images. It then marks that package
 * either in the toggle grid or, for index 5 and up, in a single hidden-group view. Toggle clicks
 * change the selected index. The buy and cancel buttons confirm through popups that call BuyOk or
 * Button_CancelOk by name. The cancel path records that the package popup was opened and then
 * destroys it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIDirectPackageStore : MonoBehaviour
{
    
    DirectPurchaseManager m_DPMgr;
    BCommonDirectChargeTBL m_BCommonDirectChargeTBL;
    BCommonDirectChargeItemTBL m_BCommonDirectChargeItemTBL;
    List<BCommonDirectChargeData> m_DataList;

    [SerializeField]
    UIToggle[] PackageStore_Toggle;
    [SerializeField]
    GameObject[] PackageStore_Able;
    [SerializeField]
    UITexture[] PackageStore_Texture;
    [SerializeField]
    UIToggle PackageStore_Toggle_Ban;
    [SerializeField]
    UILabel PackageStore_Warning;

    [SerializeField]
    UIGrid PackageStore_Grid;
    [SerializeField]
    GameObject PackageStore_HiddenGroup;
    [SerializeField]
    UILabel HiddenGroup_Label;

    /// <summary>
    /// Both indices start at the enum's invalid value. Only Init sets the able index, while the
    /// selected index also follows toggle clicks.
    /// </summary>
    int m_nCurAbleBuyItemIndex = (int)BUYABLE_ITEM_INDEX.eINVALID_STATE;
    int m_nCurSelectItemIndex = (int)BUYABLE_ITEM_INDEX.eINVALID_STATE;
    
    /// <summary>
    /// Init Function
    /// </summary>
    public void InitUIDirectPackageStore()
    {
        m_DPMgr = GlobalData.GetLevelManager().m_DirectPurchaseManager;
        m_BCommonDirectChargeTBL = GlobalData.GetTable(TBL_NAME.eTN_COMMON_DIRECT_CHARGE_TBL) as BCommonDirectChargeTBL;
        m_BCommonDirectChargeItemTBL = GlobalData.GetTable(TBL_NAME.eTN_COMMON_DIRECT_CHARGE_Item_TBL) as BCommonDirectChargeItemTBL;

        if (m_DataList != null)
        {
            m_DataList.Clear();
            m_DataList = null;
        }

        m_BCommonDirectChargeTBL.GetListFromTBL(m_DPMgr.m_btPurchaseType, out m_DataList);

        // Toggle Reset
        m_nCurSelectItemIndex = (int)BUYABLE_ITEM_INDEX.eINVALID_STATE;
        m_nCurAbleBuyItemIndex = (int)BUYABLE_ITEM_INDEX.eINVALID_STATE;

        for (int i = 0; i < PackageStore_Toggle.Length; i++)
        {
            // Allowing an empty choice for a moment lets a toggle in a group be switched off from
            // code. Restoring false stops user clicks from leaving the group with nothing
            // selected.
            PackageStore_Toggle[i].optionCanBeNone = true;
            PackageStore_Toggle[i].value = false;

            PackageStore_Toggle[i].optionCanBeNone = false;
        }

		for (int i = 0; i < PackageStore_Able.Length; i++)
        {
            PackageStore_Able[i].SetActive(false);
        }

        // 현재 구매 할 수 있는 Item찾기
        for (int i = 0; i < m_DPMgr.m_btPurchaseCount.Length; i++)
        {
            // Example: counts {1, 1, 0, 0} stop at index 2, which becomes both the buyable and the
            // preselected package.
            if (m_DPMgr.m_btPurchaseCount[i] == 0)
            {
                m_nCurSelectItemIndex = i;
                m_nCurAbleBuyItemIndex = i;
                break;
            }
        }

        // 구매 할 ITEM 못찾음 
        if (m_nCurAbleBuyItemIndex == (int)BUYABLE_ITEM_INDEX.eINVALID_STATE)
            return;
        
        // An index of 5 or more is treated as lying past the grid's slots. The grid is hidden,
        // texture slot 0 shows that package's image, and its name goes in the hidden-group label.
        // Example: counts {1,1,1,1,1,0} give index 5 and take this branch.
        if (m_nCurAbleBuyItemIndex >= 5)
        {   // UIObject 초과일 경우
            PackageStore_HiddenGroup.SetActive(true);
            PackageStore_Grid.gameObject.SetActive(false);
            
			// Item data is looked up by the package ID together with the manager's current month,
			// so the image shown can differ per month.
			BCommonDirectChargeItemData itemData = m_BCommonDirectChargeItemTBL.
                FindFromTBL(m_DataList[m_nCurAbleBuyItemIndex].m_nID, m_DPMgr.m_btNowMonth);

            // Texture Set
            string filename = string.Format("Texture/DirectPurchase/{0}", itemData.m_szItemImage);
            // The bundle name uses only the last path segment of the image name, while the full
            // Texture/DirectPurchase path is the asset loaded. A null result leaves the slot's
            // previous texture.
            Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(filename), filename)
                as Texture2D;

            for (int i = 0; i < PackageStore_Texture.Length; i++)
                PackageStore_Texture[i].gameObject.SetActive(false);

            PackageStore_Texture[0].gameObject.SetActive(true);
            if(null != tex)
                PackageStore_Texture[0].mainTexture = tex;

            HiddenGroup_Label.text = m_DataList[m_nCurAbleBuyItemIndex].m_szName;
        }
        else
        {   /// 정상 UIObject 내부일 경우
            PackageStore_HiddenGroup.SetActive(false);
            PackageStore_Grid.gameObject.SetActive(true);

			// Every texture slot is filled from the data entry at the same index, so the data list
			// needs at least as many entries as there are slots.
			for (int i = 0; i < PackageStore_Texture.Length; i++)
            {
                BCommonDirectChargeItemData itemData = m_BCommonDirectChargeItemTBL.
                    FindFromTBL(m_DataList[i].m_nID, m_DPMgr.m_btNowMonth);

                string filename = string.Format("Texture/DirectPurchase/{0}", itemData.m_szItemImage);
                Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(filename), filename)
                    as Texture2D;

                if (null != tex)
                    PackageStore_Texture[i].mainTexture = tex;
            }

			// After loading, every image is hidden and only the buyable package's is shown,
			// matching the toggle checked below.
			for (int i = 0; i < PackageStore_Texture.Length; i++)
                PackageStore_Texture[i].gameObject.SetActive(false);

			PackageStore_Texture[m_nCurAbleBuyItemIndex].gameObject.SetActive(true);

            // Toggle Set
            PackageStore_Toggle[m_nCurAbleBuyItemIndex].optionCanBeNone = true;
            PackageStore_Toggle[m_nCurAbleBuyItemIndex].value = true;
            PackageStore_Toggle[m_nCurAbleBuyItemIndex].optionCanBeNone = false;
   
            PackageStore_Able[m_nCurAbleBuyItemIndex].SetActive(true);
        }
    }

    /// <summary>
    /// Toggle Event Function
    /// </summary>
    /// <param name="uiToggle"></param>
    public void Button_Toggle(UIToggle uiToggle)
    {
        // The selection is cleared first, so a toggle that is not in PackageStore_Toggle leaves no
        // package selected and every image hidden.
        m_nCurSelectItemIndex = (int)BUYABLE_ITEM_INDEX.eINVALID_STATE;

        for (int i = 0; i < PackageStore_Toggle.Length; i++)
        {
            if (uiToggle == PackageStore_Toggle[i])
            {
                m_nCurSelectItemIndex = i;
                PackageStore_Texture[i].gameObject.SetActive(true);
            }
            else
            {
                PackageStore_Texture[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Buy Button Event 
    /// </summary>
    public void Button_BuyDirectPurchasePackage()
    {
        if (m_nCurSelectItemIndex == (int)BUYABLE_ITEM_INDEX.eINVALID_STATE)
            return;

        // 구매가능
        if (m_DPMgr.CheckAbleBuy(m_nCurSelectItemIndex))
        {
            // The text is a string-table format filled with the selected package's name. The
            // popup's OK button calls BuyOk on this object by method name, so renaming BuyOk
            // breaks the confirmation.
            string stringData = string.Format(BCommonStringTBL.GetStringG((uint)BTextData.eTextDirectPurchaseBuyCheck),
                    m_DataList[m_nCurSelectItemIndex].m_szName);

            // 다이렉트 패키지 구매하시겠습니까? 
            GameUI.ActiveOKCancelPopup(true, string.Empty, stringData, this, "BuyOk");
        }
        else
        {
            // 구매할 수 없습니다.
            GameUI.ActiveOKPopup(true, (uint)BTextData.eTextDirectPurchaseCanNotBuy,
                    null, string.Empty, 40);
        }

    }

    public void BuyOk()
    {
        // The confirmation is closed first. m_nCurSelectItemIndex still holds the choice made when
        // the buy button was pressed.
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty);
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // The chosen package's ID is stored on the manager, and then the purchase request is
        // started.
        m_DPMgr.m_nDirectPruchaeID = m_DataList[m_nCurSelectItemIndex].m_nID;
        m_DPMgr.REQ_DIRECT_PURCHASE_START();
    }

    /// <summary>
    /// Cancel Button Event
    /// </summary>
    public void Button_Cancel()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        // The popup's OK button calls Button_CancelOk by name.
        GameUI.ActiveOKCancelPopup(true, string.Empty , BCommonStringTBL.GetStringG((uint)BTextData.eTextDiretPurchaseExitCheck), this, "Button_CancelOk");
    }
    public void Button_CancelOk()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty);
        
        // 금일 더이상 보지않기가 Check되어있을 경우 
        if (PackageStore_Toggle_Ban.value)
        {
            // The manager gets the hide notification only when the don't-show-today toggle is
            // checked. The opened flag below is set either way.
            m_DPMgr._NOTIFY_DIRECT_PURCHASE_HIDE();
        }
        GlobalData.GetLevelManager().m_GameDataStorage.m_bOpenedDirectPurchase_Package = true;
        Destroy(this.gameObject);
    }

    public void Button_ShowRule()
    {
        // Opens the store's terms page through the platform's URL handler.
        Application.OpenURL("http://terms.example/terms/policy/view/M31");
    }
    
    public bool GetActiveToggle()
    {
        return PackageStore_Toggle_Ban.value;
    }

    public void BuyCompletePopupButton_Ok()
    {
        GameUI.ActiveOKPopup(false);

        // Only InitUIDirectPackageStore sets this index, so the store closes here only if the last
        // Init found no package with a zero purchase count.
        if(m_nCurAbleBuyItemIndex == (int)BUYABLE_ITEM_INDEX.eINVALID_STATE)
        {
            GameUI.ActiveOKPopup(true, (uint)BTextData.eTextDirectPurchaseAllClear,
                null, string.Empty, 40);
            Destroy(this.gameObject);
        }
    }
}
