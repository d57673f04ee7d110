/*
 * Fills a scrolling grid with one row for each entry of the challenge reward table. Each row is
 * marked relative to the selected reward's required stars. Initialize looks up the selected
 * reward, then for every table entry it instantiates the challenge_reward_item prefab under the
 * grid. It passes the star requirement, item name, a -1/0/1 comparison value, an alternating flag
 * and the reward count. The scroll view is reset on enable and after filling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengePopupRewardUI : MonoBehaviour
{
	[SerializeField]
	private UIGrid uiGrid;

	[SerializeField]
	private UIScrollView uiScroll;

	private void Start()
	{
	}

	private void OnEnable()
	{
		this.uiScroll.ResetPosition();
	}

	public void Initialize(uint nRewardUID)
	{
		BChallengeModeRewardTBL bChallengeModeRewardTBL = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE__REWARD_TBL) as BChallengeModeRewardTBL;
		BItemTBL bItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		Dictionary<uint, S_ChallengeReward> hashData = bChallengeModeRewardTBL.GetHashData();
		S_ChallengeReward s_ChallengeReward;
		if (!bChallengeModeRewardTBL.FindFromTBL(nRewardUID, out s_ChallengeReward))
		{
			Debug.LogError("ChallengePopupRewardUI Initialize CurrData is Null!");
		}
		else
		{
			// True when the selected UID is the table's last reward, which allows the override
			// below.
			bool lastRewardUID = bChallengeModeRewardTBL.GetLastRewardUID(nRewardUID);
			int num = 0;
			foreach (KeyValuePair<uint, S_ChallengeReward> current in hashData)
			{
				int eType;
				// eType is -1 when the entry needs fewer stars than the selected reward, 1 when it
				// needs more, and 0 when equal. For example, with the selected reward at 10 stars,
				// an entry at 5 gets -1 and one at 15 gets 1.
				if (s_ChallengeReward.nReqStar > current.Value.nReqStar)
				{
					eType = -1;
				}
				else if (s_ChallengeReward.nReqStar < current.Value.nReqStar)
				{
					eType = 1;
				}
				else
				{
					eType = 0;
				}
				// The selected last reward is forced to -1, the same as a lower tier, when the
				// player's total count equals exactly its star requirement.
				if (current.Key == nRewardUID && lastRewardUID && s_ChallengeReward.nReqStar == GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.nTotalCount)
				{
					eType = -1;
				}
				GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("UI/ChallengeMode/challenge_reward_item")) as GameObject;
				if (null != gameObject)
				{
					gameObject.name = "challenge_reward_item" + nRewardUID.ToString();
					gameObject.transform.parent = this.uiGrid.transform;
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.transform.localScale = Vector3.one;
					ChallengeModeRewardItem component = gameObject.GetComponent<ChallengeModeRewardItem>();
					if (null != component)
					{
						// num counts only rows whose component was found, so the flag alternates
						// over real rows: the first row gets true, the second false, and so on.
						num++;
						// The name stays empty when the reward item is not in the item table.
						string itemName = string.Empty;
						ItemInfo itemInfo;
						if (bItemTBL.FindFromTBL(current.Value.nRewardItemUID, out itemInfo))
						{
							itemName = itemInfo.ItemName;
						}
						component.Initialize(current.Value.nReqStar, itemName, eType, (num % 2 == 1) ? true : false, current.Value.nRewardCount);
					}
				}
				this.uiGrid.Reposition();
			}
			this.uiScroll.ResetPosition();
		}
	}

	public void OnClickClose()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		base.gameObject.SetActive(false);
	}
}
