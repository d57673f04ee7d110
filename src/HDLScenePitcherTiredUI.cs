/*
 * Shows a popup about a tired pitcher and passes the player's choice back to the scene manager.
 * ShowWindow picks which buttons appear from the play type and clears the manager's pause flag
 * when the popup hides. Both click handlers close the popup first, then either start the in-game
 * menu's player change or set the hit scene's state.
 */
using UnityEngine;

/// <summary>
/// 疲劳投手的提示窗口
/// </summary>
public class HDLScenePitcherTiredUI : MonoBehaviour 
{
    public HDLSceneManager m_Mgr;

    [SerializeField]
    private UILabel uiLabelText;
    [SerializeField]
    private GameObject goChangeBtn;
    [SerializeField]
    private GameObject goOKBtn;

    public void SetText(string szText)
    {
        uiLabelText.text = szText;
    }

    public void ShowWindow(bool bShow, bool bChanged = false)
    {
        if (bShow)
        {
            // In confirmation mode both buttons are hidden, leaving only the text.
            if (bChanged)
            { 
                //换投确认界面
                goChangeBtn.SetActive(false);
                goOKBtn.SetActive(false);
            }
            else
            { 
                // The buttons are offered only when the play type is not batter.
                bool bBatter = (m_Mgr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) ? true : false;

                goChangeBtn.SetActive(!bBatter);
                goOKBtn.SetActive(!bBatter);
            }
        }
        else
        {
            m_Mgr.m_pause = false;
        }

        gameObject.SetActive(bShow);
        
    }

    public void OnClickChange()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        // Closing first clears m_pause, then the menu is shown and its player-change flow started.
        ShowWindow(false);
        m_Mgr.m_SceneUI.InGameUIMenu.ShowWindow(true);
        m_Mgr.m_SceneUI.InGameUIMenu.OnClickChangePlayer();
    }

    public void OnClickOK()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        
        ShowWindow(false);

        // Batter play moves the hit scene to state 5, and any other play type moves it to state 4.
        if (m_Mgr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_Mgr.m_HDLHitScene.m_SceneState.SetSceneState(5);
        }
        else
        {
            m_Mgr.m_HDLHitScene.m_SceneState.SetSceneState(4);
        }
    }
}
