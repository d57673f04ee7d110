/*
 * Shows the challenge result popup as a sequence of steps: score, achievement (Archive), stars,
 * then All. SetResultData fills the popup's own widgets from the simulator score, the challenge
 * result list and the star count. It then copies them into the step panels at goPanel[0], [1] and
 * [2]. OnClickSkip advances the state one step per call. ShowWIndow activates only the panel whose
 * index equals the state's integer value. Moving from Star to All asks the result scene to check
 * reward popups. Assigning All through the state setter always shows the next button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengePopupResult : MonoBehaviour
{
	public ChallengeModeResultScene m_Scene;

	public GameObject[] goPanel;

	public UISprite uiSprHome;

	public UISprite uiSprAway;

	public UISprite uiSprResult;

	public UISprite[] uiSprScoreAway;

	public UISprite[] uiSprScoreHome;

	public UILabel[] uiLabelDesc;

	public UILabel[] uiLabelResult;

	public UISprite[] uiSprStar;

	public UILabel uiLabelReward;

	/// <summary>
	/// Total has no case in OnClickSkip, so skipping does nothing until the state is set to a step.
	/// </summary>
	private E_CHALLENGE_RESULT m_eState = E_CHALLENGE_RESULT.Total;

	public E_CHALLENGE_RESULT state
	{
		get
		{
			return this.m_eState;
		}
		set
		{
			if (value == E_CHALLENGE_RESULT.All)
			{
				// The button is shown before the equality check, so assigning All while already in
				// All still activates it.
				this.m_Scene.goNextBtn.SetActive(true);
			}
			if (this.m_eState == value)
			{
				return;
			}
			this.m_eState = value;
		}
	}

	public void OnClickSkip()
	{
		switch (this.m_eState)
		{
		// Each middle step plays the next sound, shows the new panel and hides the next button
		// until the final step.
		case E_CHALLENGE_RESULT.Score:
			this.state = E_CHALLENGE_RESULT.Archive;
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
			this.ShowWIndow(true);
			this.m_Scene.goNextBtn.SetActive(false);
			break;
		case E_CHALLENGE_RESULT.Archive:
			this.state = E_CHALLENGE_RESULT.Star;
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
			this.ShowWIndow(true);
			this.m_Scene.goNextBtn.SetActive(false);
			break;
		case E_CHALLENGE_RESULT.Star:
			this.state = E_CHALLENGE_RESULT.All;
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
			this.ShowWIndow(true);
			ChallengeModeResultScene gameManager = GlobalData.GetGameManager() as ChallengeModeResultScene;
			if (null != gameManager)
			{
				gameManager.CheckRewardPopup();
			}
			this.m_Scene.goNextBtn.SetActive(true);
			break;
		// In All, a further skip closes the whole popup.
		case E_CHALLENGE_RESULT.All:
		{
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
			this.ShowWIndow(false);
			break;
		}
		}
	}

	public void ShowWIndow(bool bShow)
	{
		base.gameObject.SetActive(bShow);
		for (int i = 0; i < this.goPanel.Length; i++)
		{
			// goPanel order must match the enum's integer values. A state whose value is at or
			// past the array length leaves every panel off.
			this.goPanel[i].SetActive((i != (int)this.state) ? false : true);
		}
	}

	public void SetResultData(int nValue)
	{
		int level = GlobalData.m_PlayData.challengeMgr.level;
		int stage = GlobalData.m_PlayData.challengeMgr.stage;
		BChallengeStringTBL bChallengeStringTBL = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_STRING_TBL) as BChallengeStringTBL;
		BChallengePropertyTBL bChallengePropertyTBL = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL) as BChallengePropertyTBL;
		List<S_ChallengeData> resultData = GlobalData.m_PlayData.challengeMgr.resultData;
		S_ChallengeProperty data;
		// With no property row for the current level and stage, the method falls back to a single
		// skip and fills nothing.
		if (!bChallengePropertyTBL.FindFromTBL(level, stage, out data))
		{
			this.OnClickSkip();
		}
		else
		{
			// Team[1] is home and Team[0] is away; lineupUID uses the same index convention below.
			int homeScore = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score;
			int awayScore = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score;
			Utility.SetScoreSprite(homeScore, this.uiSprScoreHome, true);
			Utility.SetScoreSprite(awayScore, this.uiSprScoreAway, false);
			// The result is shown from the player's side. If home wins and IsMyHome is set, it
			// shows TXT_WIN; if the player is away, the same score shows TXT_LOSE. Equal scores
			// always show TXT_DRAW.
			if (homeScore > awayScore)
			{
				this.uiSprResult.spriteName = ((!GlobalData.m_PlayData.IsMyHome) ? "TXT_LOSE" : "TXT_WIN");
			}
			else if (awayScore > homeScore)
			{
				this.uiSprResult.spriteName = ((!GlobalData.m_PlayData.IsMyHome) ? "TXT_WIN" : "TXT_LOSE");
			}
			else
			{
				this.uiSprResult.spriteName = "TXT_DRAW";
			}
			this.uiSprHome.spriteName = Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[1]));
			this.uiSprAway.spriteName = Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[0]));
			ChallengeEffectResultScore scorePanel = this.goPanel[0].GetComponent<ChallengeEffectResultScore>();
			if (null != scorePanel)
			{
				Utility.SetScoreSprite(homeScore, scorePanel.uiSprScoreHome, true);
				Utility.SetScoreSprite(awayScore, scorePanel.uiSprScoreAway, false);
				scorePanel.uiSprAway.spriteName = this.uiSprAway.spriteName;
				scorePanel.uiSprHome.spriteName = this.uiSprHome.spriteName;
			}
			for (int i = 0; i < this.uiLabelDesc.Length; i++)
			{
				// Rows past the result count are hidden. For example, with 3 label rows and 2
				// results, the third row is disabled. uiLabelResult must be at least as long as
				// uiLabelDesc.
				if (resultData.Count <= i)
				{
					this.uiLabelDesc[i].enabled = false;
					this.uiLabelResult[i].enabled = false;
				}
				else
				{
					this.uiLabelDesc[i].enabled = true;
					this.uiLabelResult[i].enabled = true;
					string fmt;
					// If no format exists for the result type, the row is enabled but keeps its
					// previous text and colour.
					if (bChallengeStringTBL.FindFromTBLType((int)resultData[i].eType, out fmt))
					{
						// Completed goals are drawn white and incomplete ones dark grey.
						this.uiLabelDesc[i].color = ((!resultData[i].bComplete) ? new Color32(51, 51, 51, 255) : new Color32(255, 255, 255, 255));
						this.uiLabelResult[i].color = ((!resultData[i].bComplete) ? new Color32(51, 51, 51, 255) : new Color32(255, 255, 255, 255));
						string resultText;
						// The result word is string 2002 for a completed goal and 2001 otherwise.
						if (bChallengeStringTBL.FindFromTBL((uint)((!resultData[i].bComplete) ? 2001 : 2002), out resultText))
						{
							// The type's format receives the goal value. For example, a format
							// "Get {0} hits" with goal 3 reads "Get 3 hits".
							this.uiLabelDesc[i].text = string.Format(fmt, resultData[i].nGoalValue);
							this.uiLabelResult[i].text = resultText;
						}
					}
				}
			}
			ChallengeEffectResultArchieve archivePanel = this.goPanel[1].GetComponent<ChallengeEffectResultArchieve>();
			if (null != archivePanel)
			{
				// The archive panel's label arrays must be at least as long as uiLabelDesc.
				for (int j = 0; j < this.uiLabelDesc.Length; j++)
				{
					archivePanel.uiLabelDesc[j].enabled = this.uiLabelDesc[j].enabled;
					archivePanel.uiLabelResult[j].enabled = this.uiLabelResult[j].enabled;
					archivePanel.uiLabelDesc[j].color = this.uiLabelDesc[j].color;
					archivePanel.uiLabelResult[j].color = this.uiLabelResult[j].color;
					archivePanel.uiLabelDesc[j].text = this.uiLabelDesc[j].text;
					archivePanel.uiLabelResult[j].text = this.uiLabelResult[j].text;
				}
			}
			for (int k = 0; k < this.uiSprStar.Length; k++)
			{
				// Star k is fully opaque when k < nValue and faded to alpha 70 otherwise. With
				// nValue 2 and three stars, the first two are lit.
				this.uiSprStar[k].color = ((nValue <= k) ? new Color32(255, 255, 255, 70) : new Color32(255, 255, 255, 255));
			}
			BItemTBL bItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			if (0 < nValue)
			{
				ItemInfo itemInfo;
				// Reward arrays are indexed by star count minus one, so 1 star uses index 0.
				// nValue must not exceed their length. If the item is missing, the label keeps its
				// old text.
				if (bItemTBL.FindFromTBL((uint)data.nRewardID[nValue - 1], out itemInfo))
				{
					this.uiLabelReward.color = new Color32(82, 112, 204, 255);
					this.uiLabelReward.text = string.Format("{0} {1}", data.nRewardCount[nValue - 1].ToString(), itemInfo.ItemName);
				}
			}
			else
			{
				// Zero or negative star counts show the no-reward string in red.
				this.uiLabelReward.color = Color.red;
				this.uiLabelReward.text = BCommonStringTBL.GetStringG(230215u);
			}
			ChallengeEffectResultStar starPanel = this.goPanel[2].GetComponent<ChallengeEffectResultStar>();
			if (null != starPanel)
			{
				// The star panel's uiSprStar must be at least as long as this popup's.
				for (int l = 0; l < this.uiSprStar.Length; l++)
				{
					starPanel.uiSprStar[l].color = this.uiSprStar[l].color;
					starPanel.uiLabelReward.color = this.uiLabelReward.color;
					starPanel.uiLabelReward.text = this.uiLabelReward.text;
				}
			}
		}
	}
}
