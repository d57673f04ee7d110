/*
 * Shows or hides a bad-pitching popup. Ticking the toggle sets a flag that turns later show
 * requests into hides. Show requests in tutorial mode return early and leave the popup as it is.
 */
using UnityEngine;

public class HDLSceneBadPitchingUI : MonoBehaviour
{
	public HDLSceneManager m_Mgr;

	private bool m_bShowBadPitchingThisGame = false;

	public void OnChangeToggle(UIToggle uiToggle)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		m_bShowBadPitchingThisGame	= uiToggle.value;
	}

	public void ShowWindow( bool bShow )
	{
		if (bShow) {
			if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
				return;
			if (m_bShowBadPitchingThisGame) bShow = false;

		}


		gameObject.SetActive (bShow);
	}

	public void OnClickClose()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		ShowWindow(false);
	}
}
