/*
 * Drives an in-game mission panel made of a list of mission rows and a sliding notify banner.
 * UpdateInfo either writes one row's text, count, colour and state sprite, or, with bNotify, fills
 * the banner and shows it. Update hides a shown banner after about 3 seconds of game time.
 * OnClickBtn slides the info group in or out and also hides the banner. ShowInfoUI calls it only
 * when the requested visibility differs from the current one.
 */
using UnityEngine;

public class ChallengeStateInHDLScene : MonoBehaviour
{
	public HDLSceneManager m_Mgr;

	public GameObject goInfoGroup;

	public GameObject[] goInfoList;

	public GameObject goNotify;

	public UILabel[] uiLabelText;

	public UILabel[] uiLabelCount;

	public UISprite[] uiSprState;

	public UISprite uiSprNotifyState;

	public UILabel uiLabelNotifyText;

	public UILabel uiLabelNotifyCount;

	private bool m_bShowInfo;

	private bool m_IsbShowAni;

	private bool m_IsShow;

	private float m_fTick;

	public void Start()
	{
		this.m_IsShow = false;
		// The info group starts as shown, so the first toggle plays it in reverse.
		this.m_bShowInfo = true;
		this.ShowNotify(false);
	}

	private void Update()
	{
		if (this.m_IsShow)
		{
			// With Time.timeScale at 0 the tick does not advance, so a paused game keeps the
			// banner up.
			this.m_fTick += Time.timeScale * Time.deltaTime;
			if (3f < this.m_fTick)
			{
				this.m_fTick = 0f;
				this.ShowNotify(false);
			}
		}
	}

	public void ShowNotify(bool IsShow)
	{
		this.m_IsShow = IsShow;
		TweenPosition component = this.goNotify.GetComponent<TweenPosition>();
		// The tween component is re-enabled before each play so the direction change takes effect.
		// Forward is used for showing and reverse for hiding.
		component.enabled = true;
		if (IsShow)
		{
			// No success sound is played while the hit scene's state is 22, but the banner still
			// slides in.
			if (this.m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState() != 22)
			{
				GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_SUCCESS_MISSION);
			}
			component.PlayForward();
		}
		else
		{
			// Resetting here gives the next shown banner a full 3 seconds.
			this.m_fTick = 0f;
			component.PlayReverse();
		}
	}

	public void OnClickBtn()
	{
		TweenPosition component = this.goInfoGroup.GetComponent<TweenPosition>();
		component.enabled = true;
		if (this.m_bShowInfo)
		{
			component.PlayReverse();
		}
		else
		{
			component.PlayForward();
		}
		this.m_bShowInfo = !this.m_bShowInfo;
		// Any manual toggle also dismisses the notify banner.
		this.ShowNotify(false);
	}

	public void ShowMission(int nIndex, bool bShow)
	{
		this.goInfoList[nIndex].SetActive(bShow);
	}

	public void UpdateInfo(int nIndex, E_CHALLENGE_STATE_UI eState, Color color, string szText, bool bShowCount, string szCount, bool bNotify = false)
	{
		if (!bNotify)
		{
			// nIndex must be valid for uiLabelCount, uiLabelText and uiSprState alike.
			this.uiLabelCount[nIndex].gameObject.SetActive(bShowCount);
			this.uiLabelText[nIndex].text = szText;
			this.uiLabelCount[nIndex].text = szCount;
			this.uiLabelText[nIndex].color = color;
			this.uiLabelCount[nIndex].color = color;
			this.uiSprState[nIndex].spriteName = this._GetStateInfo(eState);
		}
		else
		{
			// The banner's count label is not written here; szCount and bShowCount only apply to
			// rows.
			this.uiLabelNotifyText.text = szText;
			this.uiLabelNotifyText.color = color;
			this.uiSprNotifyState.spriteName = this._GetStateInfo(eState);
			this.ShowNotify(true);
		}
	}

	public void ShowInfoUI(bool bShow)
	{
		// Example: ShowInfoUI(true) while the group is already shown does nothing.
		// ShowInfoUI(false) in the same state toggles it away.
		if ((bShow && !this.m_bShowInfo) || (!bShow && this.m_bShowInfo))
		{
			this.OnClickBtn();
		}
	}

	public void SetGameResult()
	{
	}

	private string _GetStateInfo(E_CHALLENGE_STATE_UI eState)
	{
		// Any state other than Success or Failed uses the "on" sprite.
		switch (eState)
		{
		case E_CHALLENGE_STATE_UI.Success:
			return "12_Mission_Sucess";
		case E_CHALLENGE_STATE_UI.Failed:
			return "12_Mission_Fail";
		default:
			return "12_Mission_on";
		}
	}
}
