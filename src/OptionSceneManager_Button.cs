/*
 * Handles tab switching and every button on the options screen. ChangeState hides the four content
 * groups and shows the one for the chosen state. Each volume slider has Full and Empty buttons
 * that set 0 or 1, and a press listener hooked in InitOption that saves the value when the slider
 * is released; every change is written with UpdateConfig. Team reset and season reset open a
 * confirm popup that names _REQ_TEAM_DELETE or _REQ_LEAGUE_CANCEL by string. Those methods send
 * the request, and OnReceiveServerMessage in the other part handles the reply.
 */
using UnityEngine;

public partial class OptionSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// A click on a tab whose toggle is off only turns that toggle on and returns without switching
    /// groups. Groups change only when the toggle is already on or when bClickButton is false, as
    /// in Start.
    /// </summary>
    private void ChangeState(OPTION_SCENE_STATE state, bool bClickButton = true)
    {
        if ( !ToggleTab[(int)state].value && bClickButton)
        {
            ToggleTab[(int)state].value = true;
            return;
        }

        ToggleTab[(int)state].value = true;

        m_OptionSceneState = state;
        // All four groups are hidden first, so after any of the four states below exactly one
        // group is visible.
        Group_Option.SetActive(false);
        Group_Intro.SetActive(false);
        Group_StaffRoll.SetActive(false);
        Group_Info.SetActive(false);

        switch (m_OptionSceneState)
        {
            case OPTION_SCENE_STATE.eOSS_OPTION:
                {
                    Group_Option.SetActive(true);
                }
                break;
            case OPTION_SCENE_STATE.eOSS_INTRO:
                {
                    Group_Intro.SetActive(true);
                }
                break;
            case OPTION_SCENE_STATE.eOSS_STAFFROLL:
                {
                    Group_StaffRoll.SetActive(true);
                    // Rewinds the staff roll each time its tab opens, so the automatic scroll in
                    // Update starts over.
                    StaffRoll_ScrollView.ResetScrollPosotion(0, 28);
                }
                break;
            case OPTION_SCENE_STATE.eOSS_INFO:
                {
                    Group_Info.SetActive(true);
                }
                break;
        }
    }

    #region Toggle Button
    public void Button_Toggle_Info()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        ChangeState(OPTION_SCENE_STATE.eOSS_INFO);
    }

    public void Button_Toggle_Intro()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        ChangeState(OPTION_SCENE_STATE.eOSS_INTRO);
    }

    public void Button_Toggle_Option()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        ChangeState(OPTION_SCENE_STATE.eOSS_OPTION);
    }

    public void Button_Toggle_StaffRoll()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        ChangeState(OPTION_SCENE_STATE.eOSS_STAFFROLL);
    }
    #endregion

    #region Option Button

    public void Button_Option_AutoContact(UIToggle toggle)
    {
        if(toggle.value)
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        else
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        // Stores 1 for on and 0 for off, the same encoding InitOption reads back.
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_AutoTracking = toggle.value ? 1 : 0;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();
    }

    public void Button_Option_Alram(UIToggle toggle)
    {
        if(toggle.value)
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        else
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        GameUI.ActiveLoadingUI(true, string.Empty);

        // Inverts the stored flag rather than copying toggle.value, so each call flips it no
        // matter which way the toggle went.
        if (HiveModuleDelegate.pushDesc.usePush)
        {
            HiveModuleDelegate.pushDesc.usePush = false;
        }
        else
        {
            HiveModuleDelegate.pushDesc.usePush = true;
        }

        HiveModuleDelegate.PushDescription();
    }

    /// <summary>
    /// Counts the team-delete items again before asking; with none, nothing happens apart from the
    /// sound. The popup calls back by method name, so _REQ_TEAM_DELETE must keep that name.
    /// </summary>
    public void Button_Option_TeamReset()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        uint nItemUID = 0;
        var tblItem = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        nTeamDeleteItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, tblItem, out nItemUID);

        if (nTeamDeleteItemCount > 0)
            GameUI.ActiveOKCancelPopup(true, 220336, this, "_REQ_TEAM_DELETE");
    }

    void _REQ_TEAM_DELETE()
    {
        uint nItemUID = 0;
        var tblItem = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        // Counted again to get nItemUID, the item the request below spends.
        nTeamDeleteItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, tblItem, out nItemUID);

        // The team delete request carries only the item UID; A_TEAM_DELETE answers it.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_DELETE);
        NETMANAGER.Write.Serialize(nItemUID);
        NETMANAGER.Write.SerializeEnd();                  
        
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
        GameUI.ActiveLoadingUI(this, string.Empty);
    }

    /// <summary>
    /// Unlike team reset, this asks no item count, and the popup calls _REQ_LEAGUE_CANCEL by name.
    /// </summary>
    public void Button_Option_SeasonReset()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        GameUI.ActiveOKCancelPopup(true, 220343, this, "_REQ_LEAGUE_CANCEL");
    }

    void _REQ_LEAGUE_CANCEL()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        // The request has no body; A_LEAGUE_CANCEL answers it.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_CANCEL);
        NETMANAGER.Write.SerializeEnd();           
                            
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
        GameUI.ActiveLoadingUI(this, string.Empty);
    }

    /// <summary>
    /// Resets and saves the config, applies only the BGM volume to the music player, then reloads
    /// the sliders, toggles and icons through InitOption.
    /// </summary>
    public void Button_OptionReset()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        LEVEL_MANAGER.m_GameDataStorage.save_Config.ResetDate();
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();
        BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);

        InitOption();
    }

    #region BGM
    /// <summary>
    /// A value of 0 or below shows the mute icon, and anything above shows the active icon. This
    /// method also plays the OK sound on every call.
    /// </summary>
    public void Option_ProgressBar_BGM()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        if (Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BGM].value <= 0)
        {
            ActiveIcon_On[(int)OPTION_PROGRESSBAR.eOP_BGM].SetActive(false);
            MuteIcon_On[(int)OPTION_PROGRESSBAR.eOP_BGM].SetActive(true);
        }
        else
        {
            ActiveIcon_On[(int)OPTION_PROGRESSBAR.eOP_BGM].SetActive(true);
            MuteIcon_On[(int)OPTION_PROGRESSBAR.eOP_BGM].SetActive(false);
        }
    }

    /// <summary>
    /// Updates the config, slider, saved file and music player in that order. For example, 1.0
    /// becomes SetVolume(1.0 * SOUND_LIMIT_VALUE).
    /// </summary>
    public void Button_Option_Progress_BGM_Full()
    {
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_bgmVolume = 1.0f;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BGM].value = 1.0f;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();

        BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);

        Option_ProgressBar_BGM();
    }

    public void Button_Option_Progress_BGM_Empty()
    {
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_bgmVolume = 0.0f;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BGM].value = 0.0f;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();

        BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);

        Option_ProgressBar_BGM();
    }

    /// <summary>
    /// state is false on release, so the slider value is saved and applied once per drag, not on
    /// every frame.
    /// </summary>
    public void Option_ProgressBar_BGM_Press(GameObject go, bool state)
    {
        if (false == state)
        {
            LEVEL_MANAGER.m_GameDataStorage.save_Config.m_bgmVolume = Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BGM].value;
            LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();

            BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);
        }
    }
    #endregion

    #region Effect
    public void Option_ProgressBar_Effect()
    {
        if (Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_EFFECT].value <= 0)
        {
            ActiveIcon_On[(int)OPTION_PROGRESSBAR.eOP_EFFECT].SetActive(false);
            MuteIcon_On[(int)OPTION_PROGRESSBAR.eOP_EFFECT].SetActive(true);
        }
        else
        {
            ActiveIcon_On[(int)OPTION_PROGRESSBAR.eOP_EFFECT].SetActive(true);
            MuteIcon_On[(int)OPTION_PROGRESSBAR.eOP_EFFECT].SetActive(false);
        }
    }

    /// <summary>
    /// The effect volume is only stored here; no player volume is set and no sound is played.
    /// </summary>
    public void Button_Option_Progress_Effect_Full()
    {
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_effVolume = 1.0f;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_EFFECT].value = 1.0f;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();

        Option_ProgressBar_Effect();
    }

    public void Button_Option_Progress_Effect_Empty()
    {
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_effVolume = 0.0f;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_EFFECT].value = 0.0f;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();

        Option_ProgressBar_Effect();
    }

    /// <summary>
    /// Saves the effect slider value on release, like the BGM listener, but applies no volume.
    /// </summary>
    public void Option_ProgressBar_Effect_Press(GameObject go, bool state)
    {
        if (false == state)
        {
            LEVEL_MANAGER.m_GameDataStorage.save_Config.m_effVolume = Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_EFFECT].value;
            LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();
        }
    }
    #endregion

    #region BroadCast
    public void Option_ProgressBar_BroadCast()
    {
        if (Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].value <= 0)
        {
            ActiveIcon_On[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].SetActive(false);
            MuteIcon_On[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].SetActive(true);
        }
        else
        {
            ActiveIcon_On[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].SetActive(true);
            MuteIcon_On[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].SetActive(false);
        }
    }

    /// <summary>
    /// Stores full broadcast volume and refreshes its icons; no player volume is set here.
    /// </summary>
    public void Button_Option_Progress_BroadCast_Full()
    {
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_broadcastVolume = 1.0f;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].value = 1.0f;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();

        Option_ProgressBar_BroadCast();
    }

    public void Button_Option_Progress_BroadCast_Empty()
    {
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_broadcastVolume = 0.0f;
        Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].value = 0.0f;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();

        Option_ProgressBar_BroadCast();
    }

    /// <summary>
    /// Saves the broadcast slider value on release only.
    /// </summary>
    public void Option_ProgressBar_BroadCast_Press(GameObject go, bool state)
    {
        if (false == state)
        {
            LEVEL_MANAGER.m_GameDataStorage.save_Config.m_broadcastVolume = Option_ProgressBar[(int)OPTION_PROGRESSBAR.eOP_BROADCAST].value;
            LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();
        }
    }
    #endregion
    #endregion 

    #region Info Button
    /// <summary>
    /// Puts vid into a TextEditor and focuses it so the text is selected, then copies it to the
    /// system clipboard and confirms with a popup.
    /// </summary>
    public void Button_Info_CopyCSCode()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        TextEditor textEditor = new TextEditor();

        textEditor.content = new GUIContent(HiveModuleDelegate.vid);
        textEditor.OnFocus();
        textEditor.Copy();

        GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230148), null, string.Empty, 40);
    }

    public void Button_Info_Coupon()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        // Makes the same promotion call as OnBannerEvent.
        HiveModuleDelegate.PromotionShow("event", true);
    }
    #endregion
}
