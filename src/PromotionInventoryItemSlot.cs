/*
 * One inventory cell. Initialize looks the item up in the item table to record its parts ID, and
 * either loads its icon or, for motion items, shows its name. OnChangeValue then pushes the
 * selection, tooltip and added status to the scene UI and, for enabled items that carry parts, the
 * preview change. Reset and ShowSlotItem(false) clear state and visuals between fills.
 */
using UnityEngine;

public class PromotionInventoryItemSlot : MonoBehaviour {
	public PromotionInventoryScene		m_Scene;
	[SerializeField] UITexture			uiTexItem;
	[SerializeField] BoxCollider		coll;
	[SerializeField] UISprite			uiSprDisable;
	[SerializeField] UISprite			uiSprEquiped;
	[SerializeField] GameObject			goMotionItem;
	[SerializeField] UILabel			uiLabelMotion;

	/// <summary>
	/// The number that FindItemSlot matches against; it is assigned by
	/// PromotionInventoryItem.SetSlotIndex.
	/// </summary>
	public int							m_nSlot;			//	Unique Index
	public uint							m_nPartsUID;		//	Parts Index
	uint								m_nItemUID;
	uint								m_nUniqueID;		//	Inventory UID
	bool								m_bMotionItem;
	bool								m_bStrip;
	bool								m_bEnable;

	void Start () {
		uiSprEquiped.enabled	= false;
	}

	public void Reset()
	{
		m_nItemUID			= 0;
		m_nUniqueID			= 0;
		m_nPartsUID			= 0;
		m_bMotionItem		= false;
		m_bStrip			= false;
		m_bEnable			= false;
	}

	public void Initialize(uint nUniqueID, uint nItemUID, bool bMotionItem, bool bEnable)
	{
		UIToggle	uiToggle	= GetComponent<UIToggle>();
		if(uiToggle != null)
		{
			uiToggle.Reset();
			// Only motion items have their toggle switched off when disabled; other disabled items
			// stay clickable and are marked only by uiSprDisable.
			if(bMotionItem == true)
				uiToggle.enabled	= bEnable;
		}

		m_nItemUID			= nItemUID;
		m_nUniqueID			= nUniqueID;
		m_bMotionItem		= bMotionItem;
		m_bStrip			= false;
		m_bEnable			= bEnable;

		uiSprDisable.enabled	= false;
		uiSprEquiped.enabled	= false;

		BItemTBL	pItem	= GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo	stInfo;

		if(pItem.FindFromTBL(nItemUID, out stInfo) == true)
		{
			// EffectValue becomes the parts ID that OnChangeValue sends to SetChangeValue.
			m_nPartsUID	= stInfo.EffectValue;

			//	Load Texture
			if(bMotionItem == false)
			{
				string		strIconPath		= string.Format("Texture/{0}", stInfo.ItemIcon);
				// For example, icon "Icons/abc" gives path "Texture/Icons/abc" and bundle
				// "AssetBundle_Texture_Icon_abc".
				string		strBundleName	= string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(strIconPath));

				Texture2D	uiTexture		= AssetBundleManager.LoadAssetBundleDataNew2(strBundleName, strIconPath, true ) as Texture2D;
				uiTexItem.mainTexture		= uiTexture;
			}
		}
		else
		{
			// An ID of 99999999 that is not in the table sets m_bStrip, which lets OnChangeValue
			// go on even though the parts ID is zero.
			if(nItemUID == 99999999)
				m_bStrip				= true;

			m_nPartsUID				= 0;
			uiTexItem.mainTexture	= null;

			m_Scene.m_SceneUI.ShowTooltip(0, false);
		}

		if(bMotionItem == true && stInfo != null)
		{
			uiLabelMotion.text		= stInfo.ItemName;
		}

		ShowSlotItem(true);

		uiSprDisable.enabled	= !bEnable;
	}

	public void ShowSlotItem(bool bShow)
	{
		if(bShow == true)
		{
			UIToggle	uiToggle	= GetComponent<UIToggle>();
			if(uiToggle != null)
				uiToggle.IsResetSelect	= false;

			if(m_bMotionItem == true)
			{
				goMotionItem.SetActive(true);
				uiTexItem.gameObject.SetActive(false);
			}
			else
			{
				goMotionItem.SetActive(false);
				uiTexItem.gameObject.SetActive(true);
			}
		}
		else
		{
			UIToggle	uiToggle	= GetComponent<UIToggle>();
			if(uiToggle != null)
				uiToggle.enabled	= true;

			uiSprDisable.enabled	= false;
			uiSprEquiped.enabled	= false;
			goMotionItem.SetActive(false);
			uiTexItem.gameObject.SetActive(false);
		}
	}

	public void OnChangeValue(UIToggle toggle)
	{
		if(toggle.value == true)
		{
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

			m_Scene.m_SceneUI.SelectItem(m_nUniqueID, m_bEnable);

			//	StatusBar Change
			m_Scene.m_SceneUI.ShowTooltip(m_nItemUID, m_nPartsUID == 0 ? false : true);
			m_Scene.m_SceneUI.SetAddStatus(m_nItemUID);

			if(m_bMotionItem == true)
			{
				m_Scene.m_SceneUI.ShowMotionPlayButton(true);
			}

			// With no parts ID and no m_bStrip, the preview is not changed and the motion button
			// is hidden again, even for motion items.
			if(m_nPartsUID == 0 && m_bStrip == false)
			{
				m_Scene.m_SceneUI.ShowMotionPlayButton(false);
				return;
			}

			// Disabled items still update the selection and tooltip but never change the preview.
			if(m_bEnable == true)
				m_Scene.m_SceneUI.SetChangeValue(m_nPartsUID);
		}
	}
}
