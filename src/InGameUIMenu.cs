/*
 * Runs the in-game pause menu and decides which of its buttons work in the current game mode.
 * ShowWindow(true) applies those rules first, then activates the window. Closing the menu unpauses
 * the scene manager, resumes the cheer song and asks the scene UI to recheck its state. The
 * AI-play and change-player buttons also advance tutorial steps. Leaving for the main menu in
 * Promotion mode first asks for confirmation in an OK/Cancel popup. That popup calls OnClickExit
 * or OnClickCancel by their names given as strings, so renaming either method breaks the popup.
 */
using UnityEngine;

public class InGameUIMenu : MonoBehaviour
{// CoreSerializable가 아님(업데이트 불필요함)

    public HDLSceneManager  m_Manager;

	[SerializeField] private UILabel    uiLabelWarning;
	[SerializeField] private UILabel    uiLabelWarningChange;
	[SerializeField] private UIButton   uiBtnAIPlay;
	
	[SerializeField] private UIButton   uiBtnChange;
	

	public bool IsValid()
	{
		return true;
	}

	public void ShowWindow( bool bShow )
	{
		if(bShow)
		{	
			_EnableAIPlayMenu();
		}

		// The button rules run before activation so the menu never appears with stale button
		// states.
		gameObject.SetActive( bShow );
	}

	public void OnClickClose()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		m_Manager.m_pause = false;
        GlobalData.GetSoundManager().PauseCheerSong(false);		
		ShowWindow( false );
		m_Manager.m_SceneUI.CheckChangeState();
    }

	#region BUTTON_EVENT

	public void OnClickAIPlay()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		// Closes and unpauses first, so auto play starts on a running scene.
		OnClickClose();

		if( null != m_Manager )
		{
			m_Manager.OnAutoPlayButton();
		}		
		
		// 컨텐츠 튜토리얼 조건
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
        {
            // At the AI-play tutorial step, hides step UI 7 and advances to the intervention step.
            if (m_Manager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_AI_PLAY)
            {
                m_Manager.m_TutorialInGame.m_SceneUI.goStepUIEx[7].SetActive(false);
                m_Manager.m_TutorialInGame.SetState(E_TUTORIAL_INGAME_STEP.eTIS_COMMON_INTERVENTION);
            }
        }
	}

	public void OnClickMainMenu()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
        {
            // Only Promotion asks first; every other mode stops the BGM and pushes the main menu
            // scene at once.
            GameUI.ActiveOKCancelPopup(true, string.Empty,
                "게임을 종료하시게 되면 현재 경기에 대한\n"
                + "포인트는 획득하지 못합니다.\n"
                + "메인 메뉴로 돌아가시겠습니까?", this
                , "OnClickExit", "OnClickCancel", string.Empty, string.Empty, false, false);
        }
        else
        {
            BGMManager.Instance.StopBGM();
            GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
        }
    }

    public void OnClickExit()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
        BGMManager.Instance.StopBGM();
        GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
    }

    public void OnClickCancel()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
    }

	public void OnClickSetting()
	{
		// Hides the menu without going through OnClickClose, so the scene stays paused while
		// settings are open.
		ShowWindow( false );
		m_Manager.m_SceneUI.SettingUI.ShowWindow( true );
	}

	public void OnClickChangePlayer()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // 컨텐츠 튜토리얼 조건		
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
        {
            if (m_Manager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2)
            {
                // Step7 대기 문구 비활성화
                m_Manager.m_TutorialInGame.m_SceneUI.goStepUIEx[3].SetActive(false);
                // 문구 변경
                m_Manager.m_TutorialInGame.SetText(m_Manager.m_TutorialInGame.m_SceneUI.goStepUIEx[4]);
                // Step7 문구 활성화
                m_Manager.m_TutorialInGame.m_SceneUI.goStepUIEx[4].SetActive(true);
            }    
        }
		// 투수 교체 팝업 띄우기
		m_Manager.ShowPlayerChangePopup();		 
	}
	#endregion	// BUTTON_EVENT

	/// <summary>
	/// Both buttons start enabled. Challenge disables AI play, and also disables player change for
	/// pitcher play when the challenge setting forbids it. Promotion disables both buttons.
	/// </summary>
	private void _EnableAIPlayMenu()
	{
		bool bEnableAI			= true;
		bool bEnableChange		= true;
		switch( GlobalData.m_PlayData.mode )
		{
			case E_GAME_MODE.Challenge:
				bEnableAI = false;

				switch( m_Manager.m_PlayType )
				{
					case PLAY_SCENE_TYPE.ePST_PITCHER:
						{
							if(!GlobalData.m_PlayData.challengeMgr.setting.bEnableChange)
							{
								bEnableChange = false;
							}
						}
						break;
				}
				uiLabelWarning.text = "도전모드에서는 AI 플레이를 사용할 수 없습니다";
				uiLabelWarningChange.text = "현재 미션에서는 투수 교체를 할 수 없습니다";
				break;
			case E_GAME_MODE.Promotion:
				bEnableAI		= false;
				bEnableChange	= false;
				uiLabelWarning.text = "육성모드에서는 AI 플레이 / 선수교체를 사용할 수 없습니다";
				uiLabelWarningChange.text = "";
				break;
		}

		// A disabled button loses its collider and button component and its sprite drops to half
		// alpha. An enabled one goes back to full alpha with its default colour.
		BoxCollider kCollider;
		kCollider = uiBtnAIPlay.GetComponent<BoxCollider>();
		if( null != kCollider )
			kCollider.enabled = bEnableAI;
		uiBtnAIPlay.enabled = bEnableAI;
		uiBtnAIPlay.tweenTarget.GetComponent<UISprite>().alpha = ( bEnableAI ? 1f : 0.5f );
		if( true == bEnableAI )	uiBtnAIPlay.ResetDefaultColor();


		kCollider = uiBtnChange.GetComponent<BoxCollider>();
		if( null != kCollider )
			kCollider.enabled = bEnableChange;
		uiBtnChange.enabled = bEnableChange;
		uiBtnChange.tweenTarget.GetComponent<UISprite>().alpha = ( bEnableChange ? 1f : 0.5f );
		if( true == bEnableChange )	uiBtnChange.ResetDefaultColor();

		// Each warning shows only when its button is disabled, so the Challenge change warning
		// stays hidden while change is still allowed.
		uiLabelWarning.gameObject.SetActive( !bEnableAI );
		uiLabelWarningChange.gameObject.SetActive( !bEnableChange );
	}
}
