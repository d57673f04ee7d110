/*
 * Shows a popup that lists the missions just assigned for one period, daily or weekly.
 * InitMissionGetPopup sets the title and description for the period. It then scans the mission
 * manager's progress list and creates one row for each mission whose type equals the period's enum
 * value, filling in the type, title and first-reward labels. Button_ClosePopup clears the matching
 * GameUI active flag and sets the manager's close flag for that period before it destroys the
 * popup, so the manager can see that the popup is gone.
 */
using UnityEngine;

public class MissionGetPopup : MonoBehaviour
{

    [SerializeField]
    private UILabel DailyPopup_Desc;
    [SerializeField]
    private UIGrid DailyPopup_Grid;
    [SerializeField]
    private UILabel DailyPopup_Title;

    [SerializeField]
    private GameObject DailyListElement;

    private E_MISSION_DAY_TYPE m_MissionType = E_MISSION_DAY_TYPE.eMDT_NONE;

    public void InitMissionGetPopup(E_MISSION_DAY_TYPE dayType)
    {
        // Stored so that Button_ClosePopup knows which flags to reset. With eMDT_NONE, neither
        // pair of flags is touched.
        m_MissionType = dayType;
        BMissionStringTBL m_DailyStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_STRING_TBL) as BMissionStringTBL;
        BItemTBL m_RewardItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        // Rows are chosen by comparing this int with each mission's m_MissionType, so the enum
        // values must equal the mission type numbers in the table.
        int ntype = (int)dayType;
        string strType = string.Empty;

        // Any other day type leaves the title and description labels as they are and strType
        // empty.
        switch (dayType)
        {
            case E_MISSION_DAY_TYPE.eMDT_DAILY:
                DailyPopup_Title.text = "일일 미션 습득";
                DailyPopup_Desc.text = "일일 미션이 부여되었습니다";
                strType = "일일 미션";
                break;
            case E_MISSION_DAY_TYPE.eMDT_WEEKLY:
                DailyPopup_Title.text = "주간 미션 습득";
                DailyPopup_Desc.text = "주간 미션이 부여되었습니다";
                strType = "주간 미션";
                break;
        }

        // Only the first six positions of the progress list are checked. GetDailyMission returns
        // null past the end of the list, and those positions are skipped.
        for (int i = 0; i < 6; i++)
        {
            CDailyMission missionGet = GlobalData.GetLevelManager().m_MissionManager.GetDailyMission((uint)i);
            if (missionGet == null)
                continue;
            {
                if (missionGet.m_MissionInfo.m_MissionType == ntype)
                {
                    GameObject obj = Instantiate(DailyListElement) as GameObject;
                    Transform tr = null;

                    if (null != (tr = obj.transform.FindChild("DailyListElement_Type")))
                    {
                        tr.GetComponent<UILabel>().text = strType;
                    }

                    if (null != (tr = obj.transform.FindChild("DailyListElement_Name")))
                    {
                        tr.GetComponent<UILabel>().text = m_DailyStringTBL.GetString(missionGet.m_MissionInfo.m_MissionTitleUID);
                    }

                    // Only the mission's first reward entry, at index 0, is shown in the row.
                    string strRewardName = Utility.GetMissionRewardName(missionGet.m_MissionInfo.m_RewardUID[0], (uint)missionGet.m_MissionInfo.m_RewardValue[0]);
                    if (null != (tr = obj.transform.FindChild("DailyListElement_RewardName")))
                    {
                        tr.GetComponent<UILabel>().text = strRewardName;
                    }

                    // The row is placed, reparented under the grid and reset to unit scale. The
                    // grid is then flagged to lay out its children again.
                    obj.transform.localPosition = DailyPopup_Grid.transform.localPosition;
                    obj.transform.parent = DailyPopup_Grid.transform;
                    obj.transform.localScale = Vector3.one;
                    DailyPopup_Grid.repositionNow = true;
                }
            }
        }
    }

    public void Button_ClosePopup()
    {
        if (m_MissionType == E_MISSION_DAY_TYPE.eMDT_DAILY)
        {
            GameUI.s_IsActive_MissionNoticePopup = false;
            GlobalData.GetLevelManager().m_MissionManager.m_bDailyPopupClose = true;
        }
        else if (m_MissionType == E_MISSION_DAY_TYPE.eMDT_WEEKLY)
        {
            GameUI.s_IsActive_MissionWeeklyPopup = false;
            GlobalData.GetLevelManager().m_MissionManager.m_bWeeklyPopupClose = true;
        }

        Destroy(gameObject);
    }
}
