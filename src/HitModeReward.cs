/*
 * Reward popup for a ranking result. It shows the item's icon, its name with the amount, and a
 * line naming the tier whose rank range contains the player's rank. It is shown and hidden by
 * toggling its own GameObject.
 */
using UnityEngine;
using System.IO;

public class HitModeReward : MonoBehaviour
{
    public UITexture texItem;
    public UILabel uiLabelItem;
    public UILabel uiLabelDesc;

    public void Initialize(int nRank, uint nItemUID, int nAmount)
    {
        BItemTBL ItemTable = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
        ItemInfo info;
        if (ItemTable.FindFromTBL(nItemUID, out info))
        {
            string path = "Texture/" + info.ItemIcon;

            // The bundle name uses only the icon's file name, while the asset path keeps the
            // "Texture/" prefix. A failed load leaves the previous texture in place.
            Texture2D tex = (Texture2D)AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(path), path, true);
            if (tex != null)
            {
                texItem.mainTexture = tex;
            }

            uiLabelItem.text = string.Format("[{0}] X {1}", info.ItemName, nAmount);

			//	문구.
			BBattingRewardTBL RewardTable = (BBattingRewardTBL)GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGREWARD_TBL);
			for( int i=0; i<4; ++i )
			{
				BattingRewardData stData = RewardTable.FindFromTBL(i);
				// The first tier, checked from 0 to 3, whose inclusive range contains the rank is
				// chosen. If none matches, the description keeps its old text.
				if( null != stData && stData.nRankMin <= nRank && stData.nRankMax >= nRank )
				{
					uiLabelDesc.text = string.Format(BCommonStringTBL.GetStringG(230203), i + 1);
					break;
				}
			}
        }
        else
        {
            // An unknown item UID leaves every label unchanged.
            Debug.LogError("ChallengeMode Level Clear Reward Item UID not in TBL");
        }
    }

    public void ShowWindow(bool bShow)
    {
        gameObject.SetActive(bShow);
    }

    public void OnClickClose()
    {
        ShowWindow(false);
    }
}
