/*
 * Handles the button events of popup objects. Each handler plays an OK or cancel sound and then
 * either destroys this popup or asks GameUI to close a specific popup. An optional timer lets the
 * popup destroy itself.
 */
using UnityEngine;

public class UIConnector : MonoBehaviour
{
    #region temp func
    public bool bTimer;
    float m_fTimer;
    float m_fElapsedTime;
    #endregion

    public UIConnector() {}
    
    void Update()
    {
        if (bTimer)
        {
            // deltaTime follows Time.timeScale, so a timer of 3 lasts 3 game seconds. A timer of 0
            // destroys the popup on the first frame the timer is on.
            m_fElapsedTime += Time.deltaTime;
            if (m_fElapsedTime >= m_fTimer)
                Destroy(gameObject);
        }
    }

	void OnCommonDlg_Ok_btn()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        // Cleared before the object is destroyed, so GameUI no longer treats a common popup as
        // open.
        GameUI.s_IsActive_CommonPopup = false;
        Destroy(gameObject);
    }
    public void OnPauseCloseBtn()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        GameUI.CloseGamePausePopup();
    }
    void onMissionNoticeCloseBtn()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        GameUI.CloseMissionNoticeDailyMissionPopup();
    }
    void CloseMissionNoticeWeeklyMissionPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        GameUI.CloseMissionNoticeWeeklyMissionPopup();
    }

    public void SetPopupTimer(bool bActive, float fTimer)
    {
        // The elapsed time is not reset here, so time already counted applies toward the new
        // limit.
        bTimer = bActive;
        m_fTimer = fTimer;
    }

}
