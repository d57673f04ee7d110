/*
 * Lets the player choose league missions at one of three difficulty levels and send the choice to
 * the server. InitializeLeagueMission stores the managers, finds the three difficulty toggles,
 * loads the season's goal lists from the league goal table and builds the Normal list into the
 * mission grid. OnClickMissionType reads which difficulty toggle is checked and rebuilds the grid.
 * Each grid element's select toggle is kept in UI_ToggleSelect at the same index as its goal in
 * the shown list. OnSubmit relies on that index match to turn exactly three checked toggles into
 * goal UIDs for the league mission request.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueMissionPopup : MonoBehaviour {

    /// <summary>
    /// The integer values 0 to 2 match the toggle indices in UI_Toggle, so OnClickMissionType can
    /// cast a toggle index straight to this enum.
    /// </summary>
    enum E_LEAGUE_MISSION_TYPE
    {
        eLMT_EASY = 0,
        eLMT_NORMAL,
        eLMT_HARD,
        eLMT_MAX,
    }

    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;
    GameObject[] UI_Toggle;
    /// <summary>
    /// Slot i holds the select toggle of grid element i, so OnSubmit maps a checked slot back to
    /// entry i of the shown mission list.
    /// </summary>
    GameObject[] UI_ToggleSelect;

    E_LEAGUE_MISSION_TYPE eSelectMissionType = E_LEAGUE_MISSION_TYPE.eLMT_NORMAL;

    /// <summary>
    /// Filled through the table's out parameter in InitializeLeagueMission and handed out by
    /// GetMissionList.
    /// </summary>
    List<CLeagueGoalInfo> ListEasy;
    List<CLeagueGoalInfo> ListNormal;
    List<CLeagueGoalInfo> ListHard;


    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
	
    /// <summary>
    /// Must run before the other public methods, since it sets the managers, toggles and lists they
    /// all read.
    /// </summary>
    public void InitializeLeagueMission( s_LevelManager _levelManager, s_NetManager _netManager )
    {
        GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_OPEN_POPUP );

        LEVEL_MANAGER = _levelManager;
        NETMANAGER = _netManager;

        UI_Toggle = new GameObject[3];
        UI_ToggleSelect = new GameObject[4];

        UI_Toggle[0] = GameObject.Find("Toggle_Easy");
        UI_Toggle[1] = GameObject.Find("Toggle_Normal");
        UI_Toggle[2] = GameObject.Find("Toggle_Hard");
        
        BLeagueGoalTBL TBLGoal = LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_GOAL_TBL ) as BLeagueGoalTBL;
        LeagueData MyLeagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

        // Level arguments 1, 2 and 3 fill ListEasy, ListNormal and ListHard, one above the
        // matching enum values.
        TBLGoal.GetLeagueGoalInfoList( MyLeagueData.m_LeagueSeason, 1, out ListEasy );
        TBLGoal.GetLeagueGoalInfoList( MyLeagueData.m_LeagueSeason, 2, out ListNormal );
        TBLGoal.GetLeagueGoalInfoList( MyLeagueData.m_LeagueSeason, 3, out ListHard );

        // Every initialization starts on Normal, whatever was chosen before.
        eSelectMissionType = E_LEAGUE_MISSION_TYPE.eLMT_NORMAL;
        SetMissionElement();
    }

    /// <summary>
    /// Returns null for eLMT_MAX or any value outside the three levels.
    /// </summary>
    List<CLeagueGoalInfo> GetMissionList( E_LEAGUE_MISSION_TYPE eType )
    {
        switch (eType)
        {
            case E_LEAGUE_MISSION_TYPE.eLMT_EASY   : return ListEasy;
            case E_LEAGUE_MISSION_TYPE.eLMT_NORMAL : return ListNormal;
            case E_LEAGUE_MISSION_TYPE.eLMT_HARD   : return ListHard;
        }

        return null;
    }

    /// <summary>
    /// Empties the grid, then instantiates one element per goal in the selected list and wires its
    /// select toggle to the sound handler.
    /// </summary>
    void SetMissionElement()
    {
        GameObject MissionGrid = GameObject.Find( "UI_Mission_Grid" );
        Utility.ClearGridList((UIGrid)MissionGrid.GetComponent(typeof(UIGrid)));

        List<CLeagueGoalInfo> ListMission = GetMissionList( eSelectMissionType );
        
        // Used as a 1-based index below: league type 2 reads m_nRewardValue[1].
        int nLeagueType = (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;

        for (int i = 0; i < ListMission.Count; ++i)
        {
            UI_ToggleSelect[i] = null;

            GameObject pNew = Instantiate( Resources.Load("UI/League/UI_League_Mission_Element") ) as GameObject;
            GameObject goTitle     = pNew.transform.FindChild( "Label_Title" ).gameObject;
            GameObject goSubTitle  = pNew.transform.FindChild( "Label_Desc2" ).gameObject;
            GameObject goRewardTxt = pNew.transform.FindChild( "Sprite_Reward_bg/Labe_Reward" ).gameObject;
            UI_ToggleSelect[i]     = pNew.transform.FindChild( "Toggle_Select" ).gameObject;

            // 클릭 했을 때의 처리를 위해 델리게이트 등록. (SOUND 때문에...)
            EventDelegate TempDelegate = new EventDelegate( this, "Button_SelectLeagueMission" );
            EventDelegate.Add( UI_ToggleSelect[i].GetComponent<UIButton>().onClick, TempDelegate );

            goTitle.GetComponent<UILabel>().text     = ListMission[i].m_Title;
            goSubTitle.GetComponent<UILabel>().text  = ListMission[i].m_SubTitle;
            goRewardTxt.GetComponent<UILabel>().text = Utility.BuildMoneyText( ListMission[i].m_nRewardValue[nLeagueType - 1] );

            pNew.transform.position = new Vector3(0f, 0f, 0f);
            pNew.transform.parent   = MissionGrid.transform;
            // Setting the parent keeps the world transform, so the scale is reset to 1 to stop the
            // grid's scale changing the element.
            pNew.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        // Asks UIGrid to lay out the new children again.
        MissionGrid.GetComponent<UIGrid>().repositionNow = true;
    }


    public void OnClickMissionType()
    {
        GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

        // Normal is the fallback when no toggle is checked; if several are checked, the highest
        // index wins.
        eSelectMissionType = E_LEAGUE_MISSION_TYPE.eLMT_NORMAL;

        for( int i = 0; i < 3; ++i )
        {
            if( UI_Toggle[i].GetComponent<UIToggle>().value == true )
                eSelectMissionType = (E_LEAGUE_MISSION_TYPE)i;
        }

        SetMissionElement();
    }


    public void OnSubmit()
    {
        // First pass only counts checked select toggles; empty slots are skipped.
        int nCount = 0;
        for (int i = 0; i < UI_ToggleSelect.Length; ++i)
        {
            if (UI_ToggleSelect[i] != null && UI_ToggleSelect[i].GetComponent<UIToggle>().value)
                nCount++;
        }

        // Anything but exactly three shows an OK popup with common string 230178 and sends
        // nothing.
        if (nCount != 3)
        {
            GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( 230178 ) );
            return;
        }


        List<CLeagueGoalInfo> ListMission = GetMissionList( eSelectMissionType );

        int[] nSelectUID = new int[3];
        nCount = 0;

        // Second pass collects UIDs in slot order, so the request gets them in the order they
        // appear in the grid.
        for (int i = 0; i < UI_ToggleSelect.Length; ++i)
        {
            if (UI_ToggleSelect[i] != null && UI_ToggleSelect[i].GetComponent<UIToggle>().value)
            {
                nSelectUID[nCount] = (int)ListMission[i].m_uiUID;
                nCount++;
            }
        }

        if (nCount == 3)
        {
            GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
            // Sends the three UIDs, then shows the loading UI.
            LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_MISSION( nSelectUID[0], nSelectUID[1], nSelectUID[2] );
            GameUI.ActiveLoadingUI(true, string.Empty);
        }
    }

    /// <summary>
    /// Attached to every select toggle's onClick; it only plays the sound, and the checked state is
    /// read later by OnSubmit.
    /// </summary>
    public void Button_SelectLeagueMission()
    {
        GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );
    }

}
