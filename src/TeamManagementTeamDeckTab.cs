/*
 * Drives a team-deck tab: a row of team icons, a year list and a recycled deck list built from the
 * team deck table and filtered by team, year and whether a deck can be applied now.
 * InitializeTeamDeckTab must run first, since it stores the managers every other method reads,
 * wires the list callback and starts the first load. Team and year clicks, the two filter toggles
 * and applying a deck all reset the shared paging state and restart the SetTeamDeckList_List
 * coroutine. That coroutine fills m_TeamDeckDataList, which OnInitializeItem_TeamList reads by
 * index as rows come into view. Applying a deck updates the manager, reports the new index to the
 * server and rebuilds the header and list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class TeamManagementTeamDeckTab : MonoBehaviour
{
    /// <summary>
    /// List filter: eTCA_ALL shows every deck, eTCA_AVAILABLE only decks whose display index is in
    /// the available list.
    /// </summary>
    private enum TEAMDECK_CHECK_AVAILABLE
    {
        eTCA_ALL = 0,
        eTCA_AVAILABLE,
    }

    /// <summary>
    /// Values 0 to 9 match team icons 1 to 10 (icon index minus one), while eTST_ALL stands for
    /// icon 0, the show-all icon.
    /// </summary>
    private enum TEAMDECK_SELECT_TEAM
    {
        eTST_LOTTE = 0,
        eTST_KIA,
        eTST_DOOSAN,
        eTST_HANHWA,
        eTST_SK,
        eTST_SAMSUNG,
        eTST_LG,
        eTST_NEXEN,
        eTST_NC,
        eTST_KT,
        eTST_ALL,
    }

    TeamManagementSceneManager m_Manager;
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;
    BTeamDeckTBL m_BTeamDeckTBL;
    List<int> m_TeamDeckIndexList;
    List<TeamDeckDataElementList> m_TeamDeckDataList;
    bool m_bInit = false;

    /// <summary>
    /// Holds the clicked team icon index, 1 to 10, not the enum value; it is passed to
    /// SearchTeamDeckList.
    /// </summary>
    int m_TeamDeckSelect_Team = 0;
    /// <summary>
    /// Zero means no year chosen; SetTeamDeckList_Year resets it to 0 each time the team changes.
    /// </summary>
    int m_TeamDeckSelect_Year = 0;

    TEAMDECK_CHECK_AVAILABLE m_TeamCheckAvailable = TEAMDECK_CHECK_AVAILABLE.eTCA_AVAILABLE;
    TEAMDECK_SELECT_TEAM m_TeamSelectTeamIndex = TEAMDECK_SELECT_TEAM.eTST_ALL;


    /// <summary>
    /// Display index where the next load starts; 1 after a reset and moved forward 21 at a time by
    /// OnInitializeItem_TeamList.
    /// </summary>
    int m_nCurTeamDeckPage = 0;
    /// <summary>
    /// False on the first load after a reset, so the coroutine rebuilds the row objects; true when
    /// a later page is appended, so only the wrap range grows.
    /// </summary>
    bool m_bDinamicListLoad = false;

    [SerializeField]
    GameObject TeamDeck_BuffElement;
    [SerializeField]
    GameObject TeamDeck_ElementList;
    [SerializeField]
    GameObject TeamDeck_YearList;
    [SerializeField]
    UIScrollView ListGroup_Scroll;
    [SerializeField]
    UIWrapContent ListGroup_Table;
    [SerializeField]
    UIScrollView TeamGroup_Scroll;
    [SerializeField]
    UIWrapContent TeamGroup_Wrap;
    [SerializeField]
    UILabel TopGroup_Name;
    [SerializeField]
    UILabel TopGroup_Condition;
    [SerializeField]
    UIGrid TopGroup_Grid;
    [SerializeField]
    UIToggle TopGroup_Toggle_All;
    [SerializeField]
    UIToggle TopGroup_Toggle_Able;
    [SerializeField]
    UIScrollView YearGroup_Scroll;
    [SerializeField]
    UIWrapContent YearGroup_Wrap;
    
    [SerializeField]
    GameObject TeamIcon;
    List<GameObject> TeamIconList;
    List<GameObject> YearIconList;

    /// <summary>
    /// Row whose description popup is open, so ClickedTeamDeckList can close it when another row is
    /// clicked.
    /// </summary>
    TeamDeck_ListElement m_preClickedList = null;

	private void Start()
	{
	
	}

    /// <summary>
    /// Order matters: the deck table and lists must exist before SetTopInfo and the loaders use
    /// them, and onInitializeItem is set before AddYearObjectAllTeam starts the coroutine that
    /// builds rows. m_bInit is set last, so OnCenterCallback_Team ignores center events raised
    /// during setup. Existing children of both wraps are cleared, so calling this again does not
    /// stack duplicate icons.
    /// </summary>
    public void InitializeTeamDeckTab(TeamManagementSceneManager manager, s_LevelManager levelManager, s_NetManager netManager)
    {
        m_Manager = manager;
        LEVEL_MANAGER = levelManager;
        NETMANAGER = netManager;

        m_BTeamDeckTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
        m_TeamDeckDataList = new List<TeamDeckDataElementList>();

        m_TeamSelectTeamIndex = TEAMDECK_SELECT_TEAM.eTST_ALL;
        m_TeamCheckAvailable = TEAMDECK_CHECK_AVAILABLE.eTCA_AVAILABLE;
        YearIconList = new List<GameObject>();
        // With optionCanBeNone a click can switch a toggle off; the toggle handlers below switch
        // it back on.
        TopGroup_Toggle_All.optionCanBeNone = true;
        TopGroup_Toggle_Able.optionCanBeNone = true;
        
        if (null == TeamIconList)   TeamIconList = new List<GameObject>();
        TeamIconList.Clear();
        if (null == YearIconList)	YearIconList = new List<GameObject>();
        YearIconList.Clear();
        
        if (TeamGroup_Wrap.transform.childCount > 0)
            Utility.ClearWrapList(TeamGroup_Wrap);

        if (YearGroup_Wrap.transform.childCount > 0)
            Utility.ClearWrapList(YearGroup_Wrap);

		ListGroup_Table.GetComponent<UIWrapContent>().onInitializeItem = OnInitializeItem_TeamList;
        
        SetTopInfo();
        SetTeamList();
        InitTeamDeckList_List();
        AddYearObjectAllTeam();
       
        m_bInit = true;
    }

    /// <summary>
    /// 연도 리스트
    /// </summary>
    void SetTeamDeckList_Year()
    {
        // In the all-teams case the method returns early and starts a full load. Otherwise it only
        // builds year entries and starts no load, so the deck list stays empty until a year is
        // clicked. Years are added newest first with a step of one, so entry i is 2015 - i, which
        // OnCenterCallback_Year relies on.
        m_TeamDeckSelect_Year = 0;
        if (YearGroup_Wrap.transform.childCount > 0)
            Utility.ClearWrapList(YearGroup_Wrap);

        YearIconList.Clear();

        List<int> years = new List<int>();
        switch (m_TeamSelectTeamIndex)
        {
            case TEAMDECK_SELECT_TEAM.eTST_ALL:
                {
                    InitTeamDeckList_List();
                    AddYearObjectAllTeam();
                    return;
                }
            case TEAMDECK_SELECT_TEAM.eTST_NC:
                {
                    years.Add(2015);
                    years.Add(2014);
                    years.Add(2013);
                }
                break;
            case TEAMDECK_SELECT_TEAM.eTST_KT:
                {
                    years.Add(2015);
                }
                break;
            default:
                {
                    // Sixteen entries, 2015 down to 2000.
                    for (int i = 15; i >= 0; i--)
                    {
                        years.Add(2000 + i);
                    }
                }
                break;
        }

        for (int i = 0; i < years.Count; i++)
        {
            GameObject listTeamDeckObj = Instantiate(TeamDeck_YearList) as GameObject;
            // Objects are named by year so SortAlphabetically orders them by that name.
            listTeamDeckObj.name = years[i].ToString();
            listTeamDeckObj.transform.FindChild("TeamDeck_YearListName").GetComponent<UILabel>().text = years[i].ToString();
            YearIconList.Add(listTeamDeckObj);

            listTeamDeckObj.transform.position = YearGroup_Wrap.transform.position;
            listTeamDeckObj.transform.parent = YearGroup_Wrap.transform;
            listTeamDeckObj.transform.localScale = Vector3.one;

			YearGroup_Wrap.GetComponent<UIWrapContent>().SortAlphabetically();
            YearGroup_Wrap.WrapContent();
        }

        // Zeroing a running spring's target stops it from pulling the list back to its old offset
        // after the reset below.
        if (null != YearGroup_Scroll.GetComponent<SpringPanel>() && YearGroup_Scroll.GetComponent<SpringPanel>().target.y != 0)
        {
            YearGroup_Scroll.GetComponent<SpringPanel>().target.y = 0;
        }
        
        YearGroup_Scroll.StopScrolling();
        YearGroup_Scroll.ResetScrollPosotion(0.0f, 0.0f);

        // Scrolling is enabled only when there are 10 or more entries: 16 years scroll, lists of 3
        // or 1 stay fixed.
        if (YearIconList.Count < 10)
            YearGroup_Scroll.enabled = false;
        else
            YearGroup_Scroll.enabled = true;
    }

    /// <summary>
    /// Builds the single show-all year entry used when every team is selected, turns it on, locks
    /// the year scroll and starts the deck load.
    /// </summary>
    void AddYearObjectAllTeam()
    {
        GameObject listObj = Instantiate(TeamDeck_YearList) as GameObject;
        listObj.transform.FindChild("TeamDeck_YearListName").GetComponent<UILabel>().text = "전체 보기";
        YearIconList.Add(listObj);
        listObj.transform.FindChild("TeamDeck_YearListBG").GetComponent<UIToggle>().optionCanBeNone = true;
        listObj.transform.FindChild("TeamDeck_YearListBG").GetComponent<UIToggle>().value = true;
        YearGroup_Scroll.StopScrolling();
        YearGroup_Scroll.ResetScrollPosotion(0.0f, 0.0f);

        YearGroup_Scroll.enabled = false;

        StartCoroutine(SetTeamDeckList_List());

        listObj.transform.position = YearGroup_Wrap.transform.position;
        listObj.transform.parent = YearGroup_Wrap.transform;
        listObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// TeamDeck 데이터 초기화
    /// </summary>
    void InitTeamDeckList_List()
    {
        // Display indices start at 1, so the first page starts at 1.
        m_nCurTeamDeckPage = 1;
        m_bDinamicListLoad = false;

        // The index list is dropped here and refilled by the out parameter at the start of the
        // next SetTeamDeckList_List.
        if (null != m_TeamDeckIndexList)
        {
            m_TeamDeckIndexList.Clear();
            m_TeamDeckIndexList = null;
        }

        m_TeamDeckDataList.Clear();
    }

    /// <summary>
    /// 비동기 처리 Level에 맞는 데이터만 가져오자.
    /// </summary>
    IEnumerator SetTeamDeckList_List()
    {
        // Zero means no deck is applied, which is why the current-deck check below also tests for
        // 0.
        int CurTeamDeck = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();        
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeckAddInventory(LEVEL_MANAGER.m_MyTeamPlayerCardManager, out m_TeamDeckIndexList);

        List<int> _TeamDeckSearchList = null;
        bool bSearchTeamDeck = false;
		
		m_preClickedList = null;

        // A team search only runs for a specific team; with a year of 0 the search gets whatever
        // SearchTeamDeckList returns for that pair.
        if (m_TeamSelectTeamIndex != TEAMDECK_SELECT_TEAM.eTST_ALL)
        {
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.SearchTeamDeckList(m_TeamDeckSelect_Team, m_TeamDeckSelect_Year, out _TeamDeckSearchList);
            bSearchTeamDeck = true;
        }

        int maxPage = 0;
        // Only the all-teams, all-decks view is paged: 21 display indices per pass (cur through
        // cur + 20), clamped to the table count. With 50 decks the passes cover 1-21, 22-42 and
        // 43-50. Every other view loads the whole table in one pass.
        if (m_TeamSelectTeamIndex == TEAMDECK_SELECT_TEAM.eTST_ALL && TEAMDECK_CHECK_AVAILABLE.eTCA_ALL == m_TeamCheckAvailable)
        {
            maxPage = m_nCurTeamDeckPage + 20;
            if (maxPage > m_BTeamDeckTBL.GetTeamDeckDataTotalCount())
                maxPage = m_BTeamDeckTBL.GetTeamDeckDataTotalCount();
        }
        else
        {
            maxPage = m_BTeamDeckTBL.GetTeamDeckDataTotalCount();
        }

        for (int i = m_nCurTeamDeckPage; i <= maxPage; ++i)
        {
            if (bSearchTeamDeck == true && false == _TeamDeckSearchList.Contains(i))
                continue;

            TeamDeckDataElementList listElementData = new TeamDeckDataElementList();

            BTeamDeckData Data = m_BTeamDeckTBL.GetTeamDeckData_ByDisplayIndex(i);
            
            if (null == Data)
                continue;

            listElementData.m_TeamDeckData = Data;

            bool bAble = false;
            // A null or empty available list leaves every deck unavailable, so the available view
            // ends up empty.
            if (m_TeamDeckIndexList != null && m_TeamDeckIndexList.Count > 0)
            {
                bAble = m_TeamDeckIndexList.Contains(Data.DisplayIndex);
            }
            
            listElementData.m_bAble = bAble;
            

            if (TEAMDECK_CHECK_AVAILABLE.eTCA_AVAILABLE == m_TeamCheckAvailable && bAble == false)  // '가능'일때는 불가 선수 배제 한다
                continue;

            yield return null;
            TeamDeckSuccessProgress _successProgress = null;
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetTeamDeckProgress(LEVEL_MANAGER.m_MyTeamPlayerCardManager, Data, out _successProgress);
            listElementData.m_successProgress = _successProgress;

            bool bAvail = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.m_AvailableInvenTeamDeck.ContainsKey(Data.DisplayIndex);
            listElementData.m_bInvenAbleTeamDeck = bAvail;

            if (CurTeamDeck != 0 && Data.Index == CurTeamDeck)
            {
                listElementData.m_bCurMyTeamDeck = true;
            }

            if (TEAMDECK_CHECK_AVAILABLE.eTCA_ALL == m_TeamCheckAvailable) // 전부보기
            {
                m_TeamDeckDataList.Add(listElementData);
            }
            else if (bAble)
            {
                m_TeamDeckDataList.Add(listElementData);
            }
        }
        // First load after a reset: the wrap is cleared, up to 10 row objects are created and
        // UIWrapContent recycles them for the rest.
        if (m_bDinamicListLoad == false)
        {
            int nMaxListCount = m_TeamDeckDataList.Count;

            if (nMaxListCount > 10)
                nMaxListCount = 10;

            Utility.ClearWrapList(ListGroup_Table);

            // The wrap runs realIndex from 0 down to minIndex, and OnInitializeItem_TeamList
            // negates it into a list index. In paged mode the range follows maxPage: after the
            // first page of 50 decks, maxPage 21 gives minIndex -20, 21 rows. Other views use the
            // data count, so 5 matching decks give minIndex -4.
            if (m_TeamSelectTeamIndex == TEAMDECK_SELECT_TEAM.eTST_ALL && TEAMDECK_CHECK_AVAILABLE.eTCA_ALL == m_TeamCheckAvailable)
            {
                ListGroup_Table.minIndex = -(maxPage - 1);
            }
            else
            {
                ListGroup_Table.minIndex = -(m_TeamDeckDataList.Count - 1);
            }
            ListGroup_Table.maxIndex = 0;

            for (int i = 0; i < nMaxListCount; ++i)
            {
                AddTeamDeckList(m_TeamDeckDataList[i]);
            }

            ListGroup_Table.SortAlphabetically();

            // With two rows or fewer the scroll view is reset and disabled.
            if (nMaxListCount <= 2)
            {
                ListGroup_Scroll.ResetPosition();
                ListGroup_Scroll.enabled = false;
            }
            else
            {
                ListGroup_Scroll.enabled = true;
                ListGroup_Scroll.ResetPosition();
            }
        }
        else
        {
            // A later page reuses the rows already created and only extends the range to the new
            // maxPage.
            ListGroup_Table.minIndex = -(maxPage - 1);
        }

        GameUI.ActiveLoadingUI(false, string.Empty);
    }

    /// <summary>
    /// 상단 팀 아이콘 그리드
    /// </summary>
    void SetTeamList()
    { 
		// The two arrays are parallel: entry 0 is the show-all icon and entries 1 to 10 are teams.
		// Icon names come from nameList, so after SortAlphabetically, names a to f place entries 5
		// to 10 before names g to k, entries 0 to 4.
		string[] teamLogoList = { "128_Q", "LOTTE", "KIA", "DOOSAN", "HANWHA", "SK", "SAMSUNG", "LG", "NEXEN", "NC", "KT" };
        string[] nameList = { "g", "h", "i", "j", "k", "a", "b", "c", "d", "e", "f" };


        for (int i = 0; i < teamLogoList.Length; ++i)
        {
            GameObject teamObj = Instantiate(TeamIcon) as GameObject;
            teamObj.name = nameList[i];
            
			Texture2D texTemp = null;
			// Only the show-all icon loads from the asset bundle; team icons pass their array
			// index as the team id.
			if( 0 == i )
			{
				string iconPath = string.Format("Texture/TeamLogo/{0}", teamLogoList[i]);
				texTemp = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_TeamLogo", iconPath) as Texture2D;
			}
			else
			{
				texTemp = Utility.GetTeamLogoTexture((uint)i, TEAM_LOGO_SIZE.eTLS_L);
			}
            
            if (null != texTemp)
            {
                teamObj.transform.FindChild("TeamIcon_Logo").GetComponent<UITexture>().mainTexture = texTemp;
            }
            
            teamObj.transform.localPosition = TeamGroup_Wrap.transform.position;
            teamObj.GetComponent<UIToggle>().optionCanBeNone = true;
            teamObj.transform.parent = TeamGroup_Wrap.transform;
            teamObj.transform.localScale = Vector3.one;
            TeamIconList.Add(teamObj);       
        }
        
        // Starts with the show-all icon on, which matches m_TeamSelectTeamIndex being eTST_ALL
        // after initialization.
        TeamIconList[0].GetComponent<UIToggle>().value = true;

		TeamGroup_Wrap.GetComponent<UIWrapContent>().SortAlphabetically();
        TeamGroup_Wrap.WrapContent();
    }

    /// <summary>
    /// 상단 군 정보 
    /// </summary>
    void SetTopInfo()
    {
        // Rebuilds the header for the applied deck: one buff row for each of the 12 effect slots
        // whose value is above 0, labelled from the parallel statTypeList. The grid is cleared
        // first so repeated calls do not stack rows.
        Utility.ClearGridList(TopGroup_Grid);

        int appliedTeamDeckIndex = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();

        // Zero means no deck is applied; that case shows a fixed label and an empty condition.
        if (appliedTeamDeckIndex != 0)
        {
            BTeamDeckData data = m_BTeamDeckTBL.GetTeamDeckData(appliedTeamDeckIndex);
            TopGroup_Name.text = data.DeckName;
            TopGroup_Condition.text = data.DeckDesc;

            string[] statTypeList = new string[12] { BCommonStringTBL.GetStringG(220008), BCommonStringTBL.GetStringG(220009), BCommonStringTBL.GetStringG(220010), BCommonStringTBL.GetStringG(220011), BCommonStringTBL.GetStringG(220012),
                                                         BCommonStringTBL.GetStringG(220003), BCommonStringTBL.GetStringG(220004), BCommonStringTBL.GetStringG(220005), BCommonStringTBL.GetStringG(220006), BCommonStringTBL.GetStringG(220007), BCommonStringTBL.GetStringG(220948), BCommonStringTBL.GetStringG(220949) };

            for (int i = 0; i < 12; ++i)
            {
                if (data.Effect[i] > 0)
                {
                    GameObject listObj = Instantiate(TeamDeck_BuffElement) as GameObject;
                    listObj.transform.FindChild("BuffElement_Name").GetComponent<UILabel>().text = statTypeList[i];
                    listObj.transform.FindChild("BuffElement_Value").GetComponent<UILabel>().text = data.Effect[i].ToString();
                    listObj.transform.position = TopGroup_Grid.transform.position;
                    listObj.transform.parent = TopGroup_Grid.transform;
                    listObj.transform.localScale = Vector3.one;
                    TopGroup_Grid.repositionNow = true;
                }
            }
        }
        else
        {
            TopGroup_Name.text = "적용 중인 팀덱 : -";
            TopGroup_Condition.text = "";
        }

        
    }

    /// <summary>
    /// 리스트 오브젝트 추가
    /// </summary>
    void AddTeamDeckList(TeamDeckDataElementList data)
    {
        // Assumes the prefab has a TeamDeck_ListElement, which is set up from the given element
        // data.
        GameObject listObj = Instantiate(TeamDeck_ElementList) as GameObject;
        listObj.GetComponent<TeamDeck_ListElement>().InitTeamDeck_ListElement(data);
        listObj.transform.position = ListGroup_Table.transform.position;
        listObj.transform.parent = ListGroup_Table.transform;
        listObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 리스트 전부 초기화
    /// </summary>
    void ClearTeamDeckList()
    {
        Utility.ClearWrapList(ListGroup_Table);
	}

    /// <summary>
    /// 팀 조건 검색
    /// </summary>
    void OnCenterCallback_Team(GameObject centeredObject)
    {
        // Ignores center events that arrive before InitializeTeamDeckTab finishes.
        if (false == m_bInit)
            return;

        for (int i = 0; i < TeamIconList.Count; ++i)
        {
            if (TeamIconList[i] == centeredObject)
            {
                // Icon 0 selects all teams. Icon i selects the enum value i - 1 and stores i
                // itself as the search team: icon 3 gives enum value 2 and m_TeamDeckSelect_Team
                // 3. Picking the already active choice returns without reloading.
                if (i == 0)
                {
                    if (m_TeamSelectTeamIndex == TEAMDECK_SELECT_TEAM.eTST_ALL)
                        return;
                    else
                    {
                        m_TeamSelectTeamIndex = TEAMDECK_SELECT_TEAM.eTST_ALL;
                    }
                }
                else
                {
                    TEAMDECK_SELECT_TEAM ___team = TEAMDECK_SELECT_TEAM.eTST_LOTTE;
					for( TEAMDECK_SELECT_TEAM j = TEAMDECK_SELECT_TEAM.eTST_LOTTE; TEAMDECK_SELECT_TEAM.eTST_ALL > j; j++ )
					{
						if( (int)j == (i - 1) )
                        {
                            ___team = j;
                            m_TeamDeckSelect_Team = i;
							break;
                        }
					}

                    if (m_TeamSelectTeamIndex == ___team)
                        return;
                    else
                    {
                        m_TeamSelectTeamIndex = ___team;
                    }
                }
                break;
            }
        }

        // The rows are cleared before the year list changes, so a team without a chosen year shows
        // nothing.
        ClearTeamDeckList();
        SetTeamDeckList_Year();
    }

    void OnCenterCallback_Year(GameObject centeredObject)
    {
        // In the all-teams view the one year entry always reloads; paging state is not reset here.
        if (m_TeamSelectTeamIndex == TEAMDECK_SELECT_TEAM.eTST_ALL)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);
            StartCoroutine(SetTeamDeckList_List());
            return;
        }

        // An object not found in YearIconList leaves year at 0, which returns early when no year
        // is selected yet.
        int year = 0;

        for (int i = 0; i < YearIconList.Count; i++)
        {
            if (YearIconList[i] == centeredObject)
            {
                // Matches the descending build order: entry 0 is 2015 and entry 15 is 2000.
                year = 2015 - i;
                break;
            }
        }

        if (m_TeamDeckSelect_Year == year)
            return;

        m_TeamDeckSelect_Year = year;
        GameUI.ActiveLoadingUI(true, string.Empty);
        InitTeamDeckList_List();
        StartCoroutine(SetTeamDeckList_List());
    }

	/// <summary>
	/// Called by UIWrapContent whenever a recycled row moves to a new realIndex, which runs from 0
	/// down to minIndex.
	/// </summary>
	void OnInitializeItem_TeamList(GameObject go, int wrapIndex, int realIndex)
	{
		int iRealIndex = -realIndex;

		if (m_TeamSelectTeamIndex == TEAMDECK_SELECT_TEAM.eTST_ALL && TEAMDECK_CHECK_AVAILABLE.eTCA_ALL == m_TeamCheckAvailable)
		{
			// Reaching the row at minIndex, the end of the loaded range, triggers the next page in
			// the paged view. Loading stops once the page start passes the table count.
			if (m_nCurTeamDeckPage < m_BTeamDeckTBL.GetTeamDeckDataTotalCount())
			{
				if (ListGroup_Table.minIndex == realIndex)
				{
					GameUI.ActiveLoadingUI(true, string.Empty);
					
					m_bDinamicListLoad = true;

					// Pages start at display index 1 and take 21 indices each (cur through cur +
					// 20 inclusive), so the next page starts 21 further on: 1, 22, 43. It is
					// clamped to one past the table count, so a table already fully loaded adds nothing.
					m_nCurTeamDeckPage += 21;
					if (m_nCurTeamDeckPage > m_BTeamDeckTBL.GetTeamDeckDataTotalCount() + 1)
						m_nCurTeamDeckPage = m_BTeamDeckTBL.GetTeamDeckDataTotalCount() + 1;

					StartCoroutine(SetTeamDeckList_List());
				}
			} 
		}

		// Rows outside the loaded data, such as those with no element yet while a page is still
		// loading, are left as they are.
		if (iRealIndex < 0 || iRealIndex >= m_TeamDeckDataList.Count)
		{
			return;
		}

		go.GetComponent<TeamDeck_ListElement>().InitTeamDeck_ListElement(m_TeamDeckDataList[iRealIndex]);

	}

    /// <summary>
    /// Sends the currently applied deck index to the server, so it must run after ApplyTeamDeck has
    /// changed it.
    /// </summary>
    void _NOTIFY_TEAMDECK_UPDATE()
    {
        int _teamdeckIndex = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMDECK_UPDATE);
        NETMANAGER.Write.Serialize(_teamdeckIndex);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Checks run in order: the deck already applied shows a message, a deck in
    /// m_AvailableInvenTeamDeck shows another, and a deck is applied only if
    /// IsInCurAvailableTeamDeck accepts it. A successful apply updates the manager, reports to the
    /// server, recalculates the team rate, redraws the header and reloads the list from page 1.
    /// </summary>
    public void Button_SelectTeamDeckList(TeamDeck_ListElement listObj)
    {       
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        int iIndex = listObj.m_ListIndex;

        int iAppliedTeamDeck = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
        
        if (iAppliedTeamDeck != 0)
        {
            BTeamDeckData appliedData = m_BTeamDeckTBL.GetTeamDeckData(iAppliedTeamDeck);
            // Rows carry display indices, so the applied deck's index is converted before
            // comparing.
            if (appliedData.DisplayIndex == listObj.m_ListIndex)
            {
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230173u), null);                
                return;
            }
        }
        if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.m_AvailableInvenTeamDeck.ContainsKey(iIndex) == true)
        {
            GameUI.ActiveOKPopup(true, 230015u);
            return;
        }

        if (iIndex != -1)
        {
            BTeamDeckData TargetData = m_BTeamDeckTBL.GetTeamDeckData_ByDisplayIndex(iIndex);

            if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(TargetData.Index) == true)
            {
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, TargetData.Index, true);

                // 서버한테 적용했다고 보고
                _NOTIFY_TEAMDECK_UPDATE();
                LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
                SetTopInfo();
                GameUI.ActiveLoadingUI(true, string.Empty);
                InitTeamDeckList_List();
                StartCoroutine(SetTeamDeckList_List());
            }
            else
            {
                GameUI.ActiveOKPopup(true, 230015u);
            }
        }       

    }

    /// <summary>
    /// Closes the popup of the previously clicked row. Clicking the same row again clears the
    /// reference first, so its own popup is not closed here and it stays tracked.
    /// </summary>
    public void ClickedTeamDeckList(TeamDeck_ListElement listObj)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        
        if (m_preClickedList == listObj)
        {
            m_preClickedList = null;
        }

		if (m_preClickedList != null)
		{
			m_preClickedList.CloseDescPopup();
		}

        m_preClickedList = listObj;
    }
    
    

    /// <summary>
    /// 토글 버튼 전체
    /// </summary>
    public void Button_Toggle_All()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // Keeps the toggle on when clicked while already active; an unchanged filter returns
        // without reloading.
        if (TopGroup_Toggle_All.value == false)
        {
            TopGroup_Toggle_All.value = true;
        }

        if (TEAMDECK_CHECK_AVAILABLE.eTCA_ALL == m_TeamCheckAvailable)
        {
            return;
        }

        m_TeamCheckAvailable = TEAMDECK_CHECK_AVAILABLE.eTCA_ALL;
        GameUI.ActiveLoadingUI(true, string.Empty);
        InitTeamDeckList_List();
        StartCoroutine(SetTeamDeckList_List());
    }

    /// <summary>
    /// 토글 버튼 사용 가능
    /// </summary>
    public void Button_Toggle_Able()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // Same as Button_Toggle_All, for the available-only filter.
        if (TopGroup_Toggle_Able.value == false)
        {
            TopGroup_Toggle_Able.value = true;
        }

        if (TEAMDECK_CHECK_AVAILABLE.eTCA_AVAILABLE == m_TeamCheckAvailable)
        {
            return;
        }

        m_TeamCheckAvailable = TEAMDECK_CHECK_AVAILABLE.eTCA_AVAILABLE;
        GameUI.ActiveLoadingUI(true, string.Empty);
        InitTeamDeckList_List();
        StartCoroutine(SetTeamDeckList_List());
    }

    /// <summary>
    /// 상단 팀 리스트 버튼 콜백
    /// </summary>
    public void Button_Click_Team(UIToggle toggle)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        // A click that switched the toggle off was a click on the already selected icon; it is
        // turned back on and nothing reloads.
        if (toggle.value == false)
        {
            toggle.value = true;
            return;
        }

        OnCenterCallback_Team(toggle.gameObject);
    }

    /// <summary>
    /// 상단 날짜 리스트 버튼 콜백
    /// </summary>
    public void Button_Click_Year(UIToggle toggle)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (toggle.value == false)
        {
            toggle.value = true;
            return;
        }

        // The toggle sits on a child of the year entry, so its parent is the object stored in
        // YearIconList.
        OnCenterCallback_Year(toggle.transform.parent.gameObject);
    }
}
