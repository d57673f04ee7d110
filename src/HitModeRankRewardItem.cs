/*
 * Fills one reward-tier row on the ranking screen: tier title, rank range, emblem, a two-line
 * reward text and a marker shown when the player's stored ranking falls inside this tier. The
 * reward text follows a chain of lookups. It goes from the reward item UID to the item, from the
 * item's EffectValue to an item-get rule, then from two fixed entries of that rule back to item
 * names and counts.
 */
using UnityEngine;

public class HitModeRankRewardItem : MonoBehaviour
{
	[SerializeField]
	private UILabel uiLabelGrade;
	[SerializeField]
	private UILabel uiLabelRankRange;
	[SerializeField]
	private UISprite uiSprEmblemNO;
	[SerializeField]
	private UILabel uiLabelItem1;
	[SerializeField]
	private UILabel uiLabelEnableState;

	/// <summary>
	/// nIndex must be 0 to 3, because it indexes the four emblem names and gives the one-based tier
	/// number.
	/// </summary>
	public void Initialize(int nIndex, BattingRewardData stData)
	{
		uiLabelGrade.text = string.Format(BCommonStringTBL.GetStringG(230084), nIndex+1);

        // A single-rank tier shows one rank; otherwise both ends are shown, so min 4 and max 10
        // gives "4위 ~ 10위".
        if (stData.nRankMin == stData.nRankMax)
            uiLabelRankRange.text = string.Format("{0}위", stData.nRankMax);
		else
			uiLabelRankRange.text = string.Format("{0}위 ~ {1}위", stData.nRankMin, stData.nRankMax);

        string[] szSpriteName = { "Ranking_I", "Ranking_II", "Ranking_III", "Ranking_IV" };
        uiSprEmblemNO.spriteName = szSpriteName[nIndex];

		string itemInfoString = string.Empty;

        BItemTBL ItemTable = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
		ItemInfo stItemInfo;
		if (ItemTable.FindFromTBL((uint)stData.nRewardItemUID, out stItemInfo))
		{
			BRuleItemGetTBL ItemGetRuleTable =(BRuleItemGetTBL)GlobalData.GetTable(TBL_NAME.eTN_RULE_ITEMGET_TBL);
			ItemGetRule ItemRule;
			if (ItemGetRuleTable.FindFromTBL(stItemInfo.EffectValue, out ItemRule))
			{
				ItemInfo stItemDetailInfo;
				if (ItemTable.FindFromTBL(ItemRule.arrProbability[10].ItemUID, out stItemDetailInfo))
                {
                    itemInfoString += stItemDetailInfo.ItemName + " " + ItemRule.arrProbability[10].ItemCount.ToString()+"개";
                }

                // The line break is added even when the first entry is not found, so the second
                // entry always sits on the second line.
                itemInfoString += "\n";

                if (ItemTable.FindFromTBL(ItemRule.arrProbability[11].ItemUID, out stItemDetailInfo))
                {
                    itemInfoString += stItemDetailInfo.ItemName + " " + ItemRule.arrProbability[11].ItemCount.ToString()+"개";
                }
			}
			uiLabelItem1.text = itemInfoString;
		}

        // The range is inclusive at both ends: with 4..10, a stored ranking of 4 or 10 shows the
        // marker.
        if (stData.nRankMin <= GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.nRanking &&
            GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.nRanking <= stData.nRankMax)
        {
            uiLabelEnableState.gameObject.SetActive(true);
        }
        else
        {
            uiLabelEnableState.gameObject.SetActive(false);
        }
	}
}
