/*
 * Drives an options window with three volume sliders (music, effects, broadcast) and an
 * auto-tracking toggle, all backed by save_Config reached through GlobalData's level manager.
 * ShowWindow(true) runs InitOption, which copies the saved values onto the sliders, hooks each
 * slider's press listener and refreshes the mute/active icons. Every change writes save_Config
 * first and then calls UpdateConfig. Music changes and reset also push the new volume to
 * BGMManager, scaled by SOUND_LIMIT_VALUE. Dragged slider values are committed only when the press
 * is released, while the Full/Empty buttons set 1 or 0 directly.
 */
using UnityEngine;

public class HDLSceneSettingUI : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before closing or using the auto-contact toggle, since both reach m_SceneUI
    /// through it.
    /// </summary>
    public HDLSceneManager m_Mgr = null;

    [SerializeField]
    UIProgressBar[]           Option_ProgressBar = null;
    [SerializeField]
    UIToggle                  Option_Toggle_AutoContact = null;
    [SerializeField]
    GameObject[]              ActiveIcon_On = null;
    [SerializeField]
    GameObject[]              MuteIcon_On = null;

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 顯示視窗
    /// </summary>
    /// <param name="bShow">是否顯示</param>
    public void ShowWindow(bool bShow)
    {
        // Reinitializing on every show keeps the sliders and toggle matching the saved config each
        // time the window opens.
        if (true == bShow)
        {
            // 初始化
            this.InitOption();
        }
        else
        {
            // 關閉backpanel
            m_Mgr.m_SceneUI.InGameUIMenu.OnClickClose();
        }
        // Activation happens after initialization, so the window appears already filled with the
        // saved values.
        this.gameObject.SetActive(bShow);
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 初始化設置
    /// </summary>
    void InitOption()
    {
        // Saved volumes are copied straight into the slider values, so the stored volumes are
        // expected in the same range as the Full/Empty buttons use, 0 to 1.
        Option_ProgressBar[0].value = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume;
        Option_ProgressBar[1].value = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_effVolume;
        Option_ProgressBar[2].value = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_broadcastVolume;

        // Assigning with = rather than += replaces any earlier handler, so repeated InitOption
        // calls on each show or reset do not stack duplicate listeners.
        Option_ProgressBar[0].GetComponent<UIEventListener>().onPress = Option_ProgressBar_BGM_Press;
        Option_ProgressBar[1].GetComponent<UIEventListener>().onPress = Option_ProgressBar_Effect_Press;
        Option_ProgressBar[2].GetComponent<UIEventListener>().onPress = Option_ProgressBar_BroadCast_Press;

        // Lets this toggle be switched off.
        Option_Toggle_AutoContact.optionCanBeNone = true;
        // Only a stored value of exactly 1 shows as checked; 0 or any other number shows
        // unchecked.
        Option_Toggle_AutoContact.value = (int)GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking == 1 ? true : false;
        // Syncs the mute/active icons to the values just loaded.
        this.Option_ProgressBar_BGM();
        this.Option_ProgressBar_Effect();
        this.Option_ProgressBar_BroadCast();
	}

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 按下重置會器設置
    /// </summary>
    public void Button_OptionReset()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // Defaults are restored and persisted first, music volume is applied live, then InitOption
        // re-reads the config so the sliders, toggle and icons show the defaults.
        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.ResetDate();
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);
        this.InitOption();
	}

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 點下離開鈕
    /// </summary>
    public void OnClickClose()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

        // Goes through ShowWindow(false) so the in-game menu's back panel is closed along with
        // this window.
        this.ShowWindow(false);
	}

    //------------------------------------------------------------
    /// <summary>
    /// 【功能】Option 音樂音量狀態更新
    /// </summary>
    public void Option_ProgressBar_BGM()
    {
        // A value of 0 or below shows the mute icon; any positive value, even 0.01, shows the
        // active icon.
        if (Option_ProgressBar[0].value <= 0)
        {
            ActiveIcon_On[0].SetActive(false);
            MuteIcon_On[0].SetActive(true);
        }
        else
        {
            ActiveIcon_On[0].SetActive(true);
            MuteIcon_On[0].SetActive(false);
        }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】增加Option 音樂音量
    /// </summary>
    public void Button_Option_Progress_BGM_Full()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // The save field and slider are set together, persisted, then applied live as 1f *
        // SOUND_LIMIT_VALUE; the icon refresh comes last.
        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume = 1f;
        Option_ProgressBar[0].value = 1f;
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);
        this.Option_ProgressBar_BGM();
    }
    
    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】減少Option 音樂音量
    /// </summary>
    public void Button_Option_Progress_BGM_Empty()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // Same order as the Full button, with 0 giving a live volume of 0 * SOUND_LIMIT_VALUE = 0.
        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume = 0f;
        Option_ProgressBar[0].value = 0f;
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);
        this.Option_ProgressBar_BGM();
    }

    /// <summary>
    /// 【功能】Press Option 音樂音量
    /// </summary>
    public void Option_ProgressBar_BGM_Press(GameObject go, bool state)
    {
        // A state of false means the press was released; only then is the slider value stored,
        // persisted and applied, so intermediate values during a drag are not saved.
        if (false == state)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume = Option_ProgressBar[0].value;
            GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
            BGMManager.Instance.SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);
        }
    }
    
    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】Option 音效音量狀態更新
    /// </summary>
    public void Option_ProgressBar_Effect()
    {
        // Same threshold rule as the music icons, applied to index 1.
        if (Option_ProgressBar[1].value <= 0)
        {
            ActiveIcon_On[1].SetActive(false);
            MuteIcon_On[1].SetActive(true);
        }
        else
        {
            ActiveIcon_On[1].SetActive(true);
            MuteIcon_On[1].SetActive(false);
        }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】增加Option 音效音量
    /// </summary>
    public void Button_Option_Progress_Effect_Full()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // Effects volume is stored and persisted only; nothing in this method pushes it to a live
        // audio source.
        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_effVolume = 1f;
        Option_ProgressBar[1].value = 1f;
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        Option_ProgressBar_Effect();
    }
    
    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】減少Option 音效音量
    /// </summary>
    public void Button_Option_Progress_Effect_Empty()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_effVolume = 0f;
        Option_ProgressBar[1].value = 0f;
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        Option_ProgressBar_Effect();
	}

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】Press Option 音效音量
    /// </summary>
    public void Option_ProgressBar_Effect_Press(GameObject go, bool state)
    {
        // Commits the effects slider only on release, like the music handler, but without a live
        // volume push.
        if (false == state)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_effVolume = Option_ProgressBar[1].value;
            GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        }
    }
    
    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】Option BroadCast音量狀態更新
    /// </summary>
    public void Option_ProgressBar_BroadCast()
    {
        // Same threshold rule as the music icons, applied to index 2.
        if (Option_ProgressBar[2].value <= 0)
        {
            ActiveIcon_On[2].SetActive(false);
            MuteIcon_On[2].SetActive(true);
        }
        else
        {
            ActiveIcon_On[2].SetActive(true);
            MuteIcon_On[2].SetActive(false);
        }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】增加Option BroadCast音量
    /// </summary>
    public void Button_Option_Progress_BroadCast_Full()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // Broadcast volume is stored and persisted, then the icons are refreshed; no live volume
        // is set here.
        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_broadcastVolume = 1f;
        Option_ProgressBar[2].value = 1f;
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        Option_ProgressBar_BroadCast();
    }
    
    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】減少Option BroadCast音量
    /// </summary>
    public void Button_Option_Progress_BroadCast_Empty()
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_broadcastVolume = 0f;
        Option_ProgressBar[2].value = 0f;
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        Option_ProgressBar_BroadCast();
	}

    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】Press Option BroadCast音量
    /// </summary>
    public void Option_ProgressBar_BroadCast_Press(GameObject go, bool state)
    {
        // Commits the broadcast slider only on release.
        if (false == state)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_broadcastVolume = Option_ProgressBar[2].value;
            GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
        }
    }
    
    //-------------------------------------------------------------------------------
    /// <summary>
    /// 【功能】Option 自動鎖定
    /// </summary>
    public void Button_Option_AutoContact(UIToggle toggle)
    {
        // 播放音效
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // True maps to 1 and false to 0, matching how InitOption reads the value back.
        GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_AutoTracking = toggle.value ? 1 : 0;
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();

        // Mirrors the setting onto the batting UI's auto-contact toggle; GetComponent may return
        // null, in which case only the saved config changes.
        UIToggle uiTog = m_Mgr.m_SceneUI.BatterUI.goAutoContact.GetComponent<UIToggle>();
        if (null != uiTog)
        {
            // Updates and notifies the batting UI only when the two toggles disagree, so repeated
            // clicks with equal values do nothing there.
            if (toggle.value != uiTog.value)
            {
                uiTog.value = toggle.value;
                m_Mgr.m_SceneUI.BatterUI.SetAutoContact(uiTog.value);
            }
        }
    }
}
