/*
 * Fills an emblem-reward popup from table data and destroys it on close. InitMissioEmblemPopup
 * looks up the emblem, writes its mission name and the reward for the given level, and then loads
 * the emblem icon and a background for that level from asset bundles. If the emblem is not in the
 * table, the popup destroys its own GameObject and returns before it sets any label or texture.
 * CloseEmblemPopup is the button hook that destroys the popup.
 */
using UnityEngine;
using System.IO;

public class MissioEmblemPopup : MonoBehaviour {

    [SerializeField]
    private UITexture GetEmblem_Icon;

    [SerializeField]
    private UITexture GetEmblem_IconBG;

    [SerializeField]
    private UILabel GetEmblem_Name;

    [SerializeField]
    private UILabel GetEmblem_Reward;

    private BEmblemTBL m_EmblemTBL = null;
    public void InitMissioEmblemPopup(int nEmblumUID, byte btEmblumLevel)
    {
        m_EmblemTBL = GlobalData.GetTable(TBL_NAME.eTN_EMBLEM_TBL) as BEmblemTBL;
        EmblemData data = null;
        if (m_EmblemTBL.FindFromTBL((uint)nEmblumUID, out data) == false)
        {
            Debug.LogError("Failed Find TBL : " + nEmblumUID);
            Destroy(gameObject);
            return;
        }

        GetEmblem_Name.text = data.m_strEmblemMissionName + " 획득";

        BItemTBL m_ItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo iteminfo = null;
        // The level starts at 1 and the reward arrays start at 0, so level 3 reads index 2 of both
        // m_nReward_ItemId and m_nReward_ItemCount. If the item is not in the item table, the
        // reward label keeps its prefab text.
        if (m_ItemTBL.FindFromTBL((uint)data.m_nReward_ItemId[(btEmblumLevel - 1)], out iteminfo) == true)
        {
            // Point and cash rewards show the count before the item name. Every other category
            // shows the name first and then an x-count, such as x5.
            if (iteminfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
            {
                GetEmblem_Reward.text = string.Format("보상 {0} {1}", data.m_nReward_ItemCount[(btEmblumLevel - 1)], iteminfo.ItemName);
            }
            else if (iteminfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH)
            {
                GetEmblem_Reward.text = string.Format("보상 {0} {1}", data.m_nReward_ItemCount[(btEmblumLevel - 1)], iteminfo.ItemName);
            }
            else
            {
                GetEmblem_Reward.text = string.Format("보상 {0} x{1}", iteminfo.ItemName, data.m_nReward_ItemCount[(btEmblumLevel - 1)]);
            }
        }


        Texture2D ret = null;
        string filepath = "Texture/" + m_EmblemTBL.GetEmblemIcon(data.m_uiEmblemUID);

        ret = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Emblem_" + Path.GetFileName(filepath), filepath, true) as Texture2D;
        if (ret != null)
        {
            GetEmblem_Icon.mainTexture = ret;
        }

        // The level is appended to a fixed prefix, so level 2 gives Texture/Emblem/emblem_bg2. A
        // texture that fails to load leaves the existing one in place.
        filepath = "Texture/Emblem/emblem_bg" + btEmblumLevel;
        ret = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Emblem_" + Path.GetFileName(filepath), filepath, true) as Texture2D;
        if (ret != null)
        {
            GetEmblem_IconBG.mainTexture = ret;
        }
    }

    public void CloseEmblemPopup()
    {
        Destroy(gameObject);
    }
}
