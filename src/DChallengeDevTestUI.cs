/*
 * Shows the active challenge missions in fixed UI slots, filling each from the challenge string
 * table with its goal value. Developer buttons raise or lower a mission's current value or add a
 * point to either team. Mission data comes from GlobalData.m_PlayData.challengeMgr.resultData, and
 * after a value change the manager's UpdateUI refreshes the display. goMission and uiLabelText are
 * parallel arrays indexed by slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class DChallengeDevTestUI : MonoBehaviour 
{
    [SerializeField]
    GameObject goGroup;
    [SerializeField]
    GameObject[] goMission;
    [SerializeField]
    UILabel[] uiLabelText;
    bool m_bShow = false;

    public void SetChallengeData()
    {
        BChallengeStringTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_STRING_TBL) as BChallengeStringTBL;
        List<S_ChallengeData> listData = GlobalData.m_PlayData.challengeMgr.resultData;
        // Slots past the end of the result list are hidden; a slot whose type has no table string
        // is left as it was.
        for (int i = 0; i < goMission.Length; i++ )
        {
            if( listData.Count <= i )
            {
                SetChallengeData(i, string.Empty, false);
                continue;
            }

            string szData;
            if (tbl.FindFromTBLType((int)listData[i].eType, out szData) == true)
            {
                // The table string is a format pattern filled with the goal value as argument 0.
                SetChallengeData(i, string.Format(szData, listData[i].nGoalValue), true);
            }
        }
    }

    public void SetChallengeData(int nIndex, string szText, bool bEnable)
    {
        // Text is written only for enabled slots, so a hidden slot keeps its last label.
        goMission[nIndex].SetActive(bEnable);
        if (bEnable == true)
        {
            uiLabelText[nIndex].text = szText;
        }
    }

    #region 개발 전용 UI
    public void OnClickShow()
    {
        m_bShow = !m_bShow;
        goGroup.SetActive(m_bShow);
    }

    public void OnClickPlus(GameObject go)
    {
        // The slot index is the last underscore-separated part of the button's name, so "Plus_2"
        // gives 2. A non-numeric tail makes int.Parse throw.
        string[] arrSplit = go.name.Split('_');
        UpdateValue(int.Parse(arrSplit[arrSplit.Length - 1]), true);
    }

    public void OnClickMinus(GameObject go)
    {
        string[] arrSplit = go.name.Split('_');
        UpdateValue(int.Parse(arrSplit[arrSplit.Length - 1]), false);
    }

    public void OnClickAddHScore()
    {
        // The score buttons act only when the current game manager is an HDLSceneManager.
        HDLSceneManager manager = GlobalData.g_currGameManager as HDLSceneManager;
        if(null == manager)
        {
            return;
        }

        manager.IncHomeTeamPoint();
    }

    public void OnClickAddAScore()
    {
        HDLSceneManager manager = GlobalData.g_currGameManager as HDLSceneManager;
        if(null == manager)
        {
            return;
        }

        manager.IncAwayTeamPoint();
    }

    void UpdateValue(int nIndex, bool bIncrease)
    {
        List<S_ChallengeData> listData = GlobalData.m_PlayData.challengeMgr.resultData;
        // Out-of-range indexes and types that CheckShowCountType rejects are ignored.
        if(nIndex < 0 || nIndex >= listData.Count)
        {
            return;
        }

        S_ChallengeData sData = listData[nIndex];
        if(GlobalData.m_PlayData.challengeMgr.CheckShowCountType(sData.eType) == false)
        {
            return;
        }

        if(bIncrease)
        {
            sData.nValue++;
        }
        else
        {
            sData.nValue--;
        }

        GlobalData.m_PlayData.challengeMgr.UpdateUI(false);
    }
    #endregion
}
