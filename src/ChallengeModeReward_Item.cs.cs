/*
 * Shows a popup for one reward item. SetResultData stores an item UID and count. ShowWindow(true)
 * looks the item up in the item table, loads its icon texture from an asset bundle and writes
 * "name X count" into the label before activating the object. A stored UID of zero means there is
 * no reward, which IsEnablePopup reports. Hiding a popup of type eCP_Reward opens the scene's
 * level-reward popup when that popup has a reward.
 */
using System.IO;
using UnityEngine;

public class ChallengePopupRewardStar : MonoBehaviour
{
	public UITexture uiTexItem;

	public UILabel uiLabelDesc;

	private uint m_nItemUID;

	private int m_nItemCount;

	public ChallengeModeResultScene m_Scene;

	public E_Challenge_Popup eType;

	private void Update()
	{
	}

	public bool IsEnablePopup()
	{
		// Zero is the "no reward" marker. Because SetResultData casts the int to uint, a negative
		// UID becomes a large non-zero value and counts as enabled.
		return 0u != this.m_nItemUID;
	}

	public void OnClickSkip()
	{
		this.ShowWindow(false);
		ChallengeModeResultScene gameManager = GlobalData.GetGameManager() as ChallengeModeResultScene;
		if (null != gameManager)
		{
			gameManager.CheckRewardPopup();
		}
	}

	public void SetResultData(int nItemUID, int nItemCount)
	{
		this.m_nItemUID = (uint)nItemUID;
		this.m_nItemCount = nItemCount;
	}

	public void ShowWindow(bool bShow)
	{
		if (bShow)
		{
			BItemTBL bItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			ItemInfo itemInfo;
			if (bItemTBL.FindFromTBL(this.m_nItemUID, out itemInfo))
			{
				BItemTBL bItemTBL2 = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
				ItemInfo itemInfo2;
				if (bItemTBL2.FindFromTBL(this.m_nItemUID, out itemInfo2))
				{
					// Example: icon "Items/Gem" gives the path "Texture/Items/Gem" and the bundle
					// name "AssetBundle_Texture_Icon_Gem". Only the file-name part goes into the
					// bundle name.
					string text = "Texture/" + itemInfo2.ItemIcon;
					Texture2D texture2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(text), text, true) as Texture2D;
					// If the texture fails to load, the old texture stays, but the label is still
					// updated.
					if (texture2D != null)
					{
						this.uiTexItem.mainTexture = texture2D;
						this.uiTexItem.MakePixelPerfect();
					}
					this.uiLabelDesc.text = string.Format("{0} X {1}", itemInfo2.ItemName, this.m_nItemCount);
				}
			}
		}
		base.gameObject.SetActive(bShow);
		// The chain only runs on hide. It requires m_Scene and its m_PopupLevelReward to be
		// assigned.
		if (this.eType == E_Challenge_Popup.eCP_Reward && !bShow && this.m_Scene.m_PopupLevelReward.IsEnablePopup())
		{
			this.m_Scene.ShowPopup(E_Challenge_Popup.eCP_RewardLevel, true);
		}
	}
}
