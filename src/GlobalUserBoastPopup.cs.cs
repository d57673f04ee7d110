/*
 * Shows a queue of announcement messages about users' item rewards and player-card events in a
 * banner that survives scene loads. SetItemBoast and SetUserBoast build a message from
 * string-table entries and item or card data, then append it to the queue. Update swaps messages
 * every 3 seconds: it shows the front of the queue, or hides the banner when the queue is empty.
 * In scene None, PreLoadingScene, or when the game manager's class type is 6 or 2, incoming
 * messages are dropped and the queue is cleared. InitGlobalUserBoast must run first, because it
 * creates the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalUserBoastPopup : MonoBehaviour
{
	private List<string> m_BoastTextList;

	private bool m_bUserBoast;

	private float m_fUserBoastElapsedTime;

	[SerializeField]
	private UILabel UserBoast_Text;

	[SerializeField]
	private GameObject UserBoast_TextGroup;

	public void InitGlobalUserBoast()
	{
		this.m_BoastTextList = new List<string>();
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	public void SetItemBoast(string userName, int nItemUID, int nObtainItemUID, int nItemCount, byte type)
	{
		// In the blocked scenes the message is dropped entirely, not queued.
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None || GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene || GlobalData.GetGameManager().GetClassType() == 6 || GlobalData.GetGameManager().GetClassType() == 2)
		{
			this.UserBoast_TextGroup.SetActive(false);
		}
		else
		{
			BItemTBL bItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			ItemInfo itemInfo = null;
			if (!bItemTBL.FindFromTBL((uint)nItemUID, out itemInfo))
			{
				Debug.LogError("Failed Find Item : " + nItemUID);
			}
			else
			{
				string text = string.Format("{0} {1} {2} 에서 {3} 을(를) 획득하였습니다.", new object[]
				{
					userName,
					BCommonStringTBL.GetStringG(220453u),
					itemInfo.ItemName,
					Utility.GetMissionRewardName((uint)nObtainItemUID, (uint)nItemCount)
				});
				// With an empty queue the message is shown at once and also queued. Trace: shown
				// at 0s, popped and shown again at 3s, hidden at 6s, so it stays up about 6
				// seconds.
				if (this.m_BoastTextList.Count <= 0)
				{
					this.UserBoast_Text.text = text;
					this.m_fUserBoastElapsedTime = 0f;
					this.UserBoast_TextGroup.SetActive(true);
				}
				this.m_BoastTextList.Add(text);
			}
		}
	}

	public void SetUserBoast(string userName, uint playerUID, int enchantCount, byte type)
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None || GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene || GlobalData.GetGameManager().GetClassType() == 6 || GlobalData.GetGameManager().GetClassType() == 2)
		{
			this.UserBoast_TextGroup.SetActive(false);
		}
		else
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();
			if (!bPlayerCardBaseInfo.initialize(playerUID, true))
			{
				Debug.LogError("Failed Find Player : " + playerUID);
			}
			else
			{
				// Two-digit year, e.g. 2015 becomes "15".
				string text = bPlayerCardBaseInfo.GetYear().ToString().Substring(2);
				string playerKindFontColorString = Utility.GetPlayerKindFontColorString((PLAYERCARD_KIND)bPlayerCardBaseInfo.GetKind());
				// The card text is coloured by card kind. The trailing [FFFFFF] NGUI colour tag
				// returns the rest of the line to white.
				string text2 = string.Format("{0}{1}{2} {3} ★{4} {5}[FFFFFF] ", new object[]
				{
					playerKindFontColorString,
					Utility.GetPlayerKindText((PLAYERCARD_KIND)bPlayerCardBaseInfo.GetKind()),
					playerKindFontColorString,
					text,
					bPlayerCardBaseInfo.GetGrade(),
					bPlayerCardBaseInfo.GetName()
				});
				string text3 = string.Empty;
				// An unknown type leaves the action text empty.
				switch ((eUSER_BOAST_TYPE)type)
				{
				case eUSER_BOAST_TYPE.E_CARD_OBTAIN:
					text3 = BCommonStringTBL.GetStringG(220416u);
					break;
				case eUSER_BOAST_TYPE.E_CARD_MIX:
					text3 = BCommonStringTBL.GetStringG(220451u);
					break;
				case eUSER_BOAST_TYPE.E_CARD_ENCHANT:
					text3 = string.Concat(new object[]
					{
						enchantCount,
						" ",
						BCommonStringTBL.GetStringG(220452u)
					});
					break;
				case eUSER_BOAST_TYPE.E_FASYSTEM:
					text3 = BCommonStringTBL.GetStringG(230134u);
					break;
				}
				string text4 = string.Format("{0} {1} {2} {3}", new object[]
				{
					userName,
					BCommonStringTBL.GetStringG(220453u),
					text2,
					text3
				});
				// Unlike SetItemBoast, a card message is put on screen immediately even when other
				// messages are waiting, and it is queued as well.
				this.UserBoast_Text.GetComponent<UILabel>().text = text4;
				this.UserBoast_TextGroup.SetActive(true);
				if (this.m_BoastTextList.Count <= 0)
				{
					this.m_fUserBoastElapsedTime = 0f;
					this.UserBoast_Text.text = text4;
				}
				this.m_BoastTextList.Add(text4);
			}
		}
	}

	private void Update()
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None || GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene || GlobalData.GetGameManager().GetClassType() == 6 || GlobalData.GetGameManager().GetClassType() == 2)
		{
			// Clearing happens only when something is queued; an empty queue leaves the banner as
			// it is.
			if (this.m_BoastTextList.Count != 0)
			{
				this.m_BoastTextList.Clear();
				this.UserBoast_TextGroup.SetActive(false);
			}
		}
		else
		{
			// The timer runs even with an empty queue, so the last message is hidden within 3
			// seconds of the previous swap.
			this.m_fUserBoastElapsedTime += Time.deltaTime;
			if (this.m_fUserBoastElapsedTime >= 3f)
			{
				this.m_fUserBoastElapsedTime = 0f;
				if (this.m_BoastTextList.Count > 0)
				{
					string text = this.m_BoastTextList[0];
					this.m_BoastTextList.RemoveAt(0);
					this.UserBoast_Text.text = text;
					this.UserBoast_TextGroup.SetActive(true);
				}
				else
				{
					this.UserBoast_Text.text = string.Empty;
					this.UserBoast_TextGroup.SetActive(false);
				}
			}
		}
	}
}
