/*
 * Fills one row of the mission progress list from a CDailyMission and tells MissionSceneManager
 * when the row is selected. InitMissionProgressElement must run before any click, because it
 * stores the manager and mission that Button_ClickList uses.
 */
using UnityEngine;

public class MissionProgressElement : MonoBehaviour {
    private BMissionStringTBL m_BMissionStringTBL;
    private MissionSceneManager m_Manager;
    private CDailyMission m_Mission;
    
    [SerializeField] private UIButton List_Element_BG;
    [SerializeField] private UILabel List_Element_Name;
    [SerializeField] private UILabel List_Element_Type;


    public void InitMissionProgressElement(MissionSceneManager manager , CDailyMission mission , Color bgColor , bool _bFirstList)
    {
        m_Manager = manager;
        m_Mission = mission;
        m_BMissionStringTBL = GlobalData.GetTable(TBL_NAME.eTN_MISSION_STRING_TBL) as BMissionStringTBL;
        // The normal, hover and pressed states all get the same color, so the row keeps its tint
        // while being clicked.
        List_Element_BG.defaultColor = bgColor;
        List_Element_BG.hover = bgColor;
        List_Element_BG.pressed = bgColor;
        List_Element_BG.GetComponent<UIToggle>().optionCanBeNone = true;

		if(_bFirstList)
			List_Element_BG.GetComponent<UIToggle>().value = true;

        List_Element_Name.text = m_BMissionStringTBL.GetString(mission.m_MissionInfo.m_MissionTitleUID);
        // Missions of type 2 get one type label, and every other type gets the other.
        if (mission.m_MissionInfo.m_MissionType == 2)
        {
            List_Element_Type.text = BCommonStringTBL.GetStringG(230142);

        }
        else
        {
            List_Element_Type.text = BCommonStringTBL.GetStringG(230143);
        }
    }

    public void Button_ClickList()
    {
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		// If the click turned the toggle off, it is switched back on and the manager is not
		// notified.
		if(!List_Element_BG.GetComponent<UIToggle>().value)
		{
			List_Element_BG.GetComponent<UIToggle>().value = true;
			return;
		}
        
        m_Manager.SetProgressMissionInfo(m_Mission);
    }
}
