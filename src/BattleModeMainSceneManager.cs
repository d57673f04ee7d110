/*
 * Drives the battle mode lobby scene. Start registers this component with the scene's net manager,
 * tells the server which scene is active and asks for the player's battle record; the class list,
 * my-info labels and ticket count are then filled as answers arrive through
 * OnReceiveServerMessage. m_battlemodeMainState and SetBattleModeMainState switch the visible
 * panels among class, rank, help and game, and m_bGameStart blocks navigation while a match
 * request is outstanding. A successful start answer builds both teams in GlobalData.m_PlayData. In
 * the normal path StartGame loads the match once m_FixedCardCount has been counted back to zero by
 * the card-info events.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Implements INetwork so that, after Start calls NETMANAGER.SetInterface(this), server replies
/// reach OnReceiveServerMessage.
/// </summary>
public class BattleModeMainSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Both managers are found by object name in Start; LEVEL_MANAGER serves the scene stack, the
    /// saved game data and the item managers.
    /// </summary>
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    /// <summary>
    /// Panels shown or hidden per state by SetBattleModeMainState; the help and game states leave
    /// ClassGroup and RankGroup as they were.
    /// </summary>
    [SerializeField] GameObject		GameGroup;
    [SerializeField] GameObject		HelpGroup;
    [SerializeField] GameObject     MainGroup;
    [SerializeField] GameObject     ClassGroup;
    [SerializeField] GameObject     RankGroup;

	/// <summary>
	/// Start sets optionCanBeNone on both toggles, and the toggle handlers and back handlers switch
	/// them back on, so a tab stays selected.
	/// </summary>
	[SerializeField] UIToggle		Toggle_Class;
	[SerializeField] UIToggle		Toggle_Help;

    /// <summary>
    /// Opponent display filled by ANS_BATTLE_START; Away_TeamGroup is hidden on entering the game
    /// state until ShowEnemyTeamInfo turns it on.
    /// </summary>
    [SerializeField] UITexture      Away_TeamLogo;
    [SerializeField] UILabel        Away_TeamName;
    [SerializeField] UILabel        Away_TeamRate;
    [SerializeField] UILabel		Away_TeamRateName;
    [SerializeField] GameObject     Away_TeamGroup;
    [SerializeField] GameObject     Away_RandomIcon;

	/// <summary>
	/// Turned off only in the branch of ANS_BATTLE_START where the answer's nHiddenTeamUID is not
	/// positive.
	/// </summary>
	[SerializeField] GameObject		Eff_Special_team;

    /// <summary>
    /// Home side of the match panel, filled from personal info by GameReady_SetMyInfo when the game
    /// state is entered.
    /// </summary>
    [SerializeField] GameObject     Home_MyTeam;
    [SerializeField] UITexture      Home_TeamLogo;
    [SerializeField] UILabel        Home_TeamName;
    [SerializeField] UILabel        Home_TeamRate;
    [SerializeField] UILabel		Home_TeamRateName;

    /// <summary>
    /// Start stops the animations and hides the two "_p" labels; they play and show again only when
    /// a start answer carries a positive nHiddenTeamUID.
    /// </summary>
    [SerializeField] UILabel		Game_Reward_Default;
	[SerializeField] UILabel		Game_Reward_Default_All;
	[SerializeField] UILabel		Game_Reward_Default_p;
    [SerializeField] UILabel		Game_Reward_Win;
	[SerializeField] UILabel		Game_Reward_Win_All;
	[SerializeField] UILabel		Game_Reward_Win_p;
	[SerializeField] UILabel		Game_Reward_WinPoint;

    /// <summary>
    /// Class_Grid receives one ClassElement clone per grade from InitClassList.
    /// </summary>
    [SerializeField] UIScrollView   Class_ScrollView;
    [SerializeField] UIGrid         Class_Grid;

    /// <summary>
    /// Written by SetMyInfo, except MyTeamInfo_Ticket, which EVENT_BATTLE_TICKET_REFILL sets from
    /// the recounted ticket total.
    /// </summary>
    [SerializeField] UILabel        MyTeamInfo_Class;
    [SerializeField] UILabel        MyTeamInfo_ClassName;
    [SerializeField] UILabel        MyTeamInfo_Matching;
    [SerializeField] UILabel        MyTeamInfo_Rank;
    [SerializeField] UILabel        MyTeamInfo_Record;
	[SerializeField] UILabel        MyTeamInfo_SuccessiveWin;
    [SerializeField] UILabel        MyTeamInfo_Ticket;
    [SerializeField] UILabel        MyTeamInfo_WinScore;

    /// <summary>
    /// Rank_WrapContent recycles rows; its onInitializeItem is hooked to RankOnInitializeItem in
    /// Start and its minIndex grows as pages arrive.
    /// </summary>
    [SerializeField] UIScrollView   Rank_ScrollView;
    [SerializeField] UIWrapContent  Rank_WrapContent;
    /// <summary>
    /// InitRankFirst indexes entries 0 to 9 directly, so this array needs at least ten rows.
    /// </summary>
    [SerializeField] GameObject[]	RankElement;

    /// <summary>
    /// Template cloned once per grade by SetClassList.
    /// </summary>
    [SerializeField] GameObject     ClassElement;

	/// <summary>
	/// Both buttons are hidden at the end of Start.
	/// </summary>
	[SerializeField] GameObject		Button_GameStart_Dev_Win;
	[SerializeField] GameObject		Button_GameStart_Dev_Lose;

	/// <summary>
	/// Grade change popup, shown by SetGradeInfo when the server grade differs from the one saved
	/// locally.
	/// </summary>
	[SerializeField] GameObject		UIPopup_Grade;
	[SerializeField] UILabel		UIGrade_Grade_Cur;
	[SerializeField] UILabel		UIGrade_Grade_Pre;
	[SerializeField] UISprite		UIGrade_Icon_Cur;
	[SerializeField] UISprite		UIGrade_Icon_Pre;
	[SerializeField] UILabel		UIGrade_Desc;

	/// <summary>
	/// Rank change popup, shown by SetRankInfo with a single row filled through SetRankList.
	/// </summary>
	[SerializeField] GameObject		UIPopup_Rank;
	[SerializeField] GameObject		UIRank_RankElement;
	[SerializeField] UILabel		UIRank_Cur;
	[SerializeField] UILabel		UIRank_Desc;
	[SerializeField] GameObject		UIRank_Arrow_Down;
	[SerializeField] GameObject		UIRank_Arrow_Up;

	/// <summary>
	/// Starts in the class state, which Start applies through SetBattleModeMainState.
	/// </summary>
	BATTLEMODE_MAIN_STATE m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Class;

	/// <summary>
	/// Keyed by zero-based rank (nRank - 1); RankOnInitializeItem looks entries up by -realIndex
	/// because wrap indices count down from 0. Dictionary.Add throws if the same rank arrives
	/// twice.
	/// </summary>
	Dictionary<int, BattlemodeRankList>		m_BattleModeRankList = null;
	/// <summary>
	/// Created in Start before the play info request; ANS_BATTLE_PLAYINFO fills it and SetMyInfo,
	/// InitClassList, GameReady_SetMyInfo and SetRankInfo read it.
	/// </summary>
	BattleModeMyInfo						m_battleModeMyInfo = null;
	BBattleGradeTBL							m_battleGradeTBL = null;
	BBattleModeCommonTBL					m_BBattleModeCommonTBL = null;

    /// <summary>
    /// Last ranking page requested; 0 means none yet. The first Rank click asks for page 1 and
    /// scrolling to the last row asks for 2 up to 5, then no more.
    /// </summary>
    ushort                                  m_wRankPage = 0;
    /// <summary>
    /// Total ranking rows received so far; kept as a byte, so the running sum is taken modulo 256.
    /// </summary>
    byte									m_btRankCount = 0;

	/// <summary>
	/// UID of the first battle ticket item found by the refill handler; sent with the start request
	/// and decremented locally when the start succeeds.
	/// </summary>
	uint 	m_BattleTicket;

	/// <summary>
	/// Set by Button_GameStart before the request goes out and cleared only by the failure codes of
	/// ANS_BATTLE_START; while set, the navigation buttons return early.
	/// </summary>
	bool	m_bGameStart = false;
    /// <summary>
    /// Ticket count from the last refill event; stays 0 until that event arrives, and
    /// Button_GameStart refuses to start at 0 or below.
    /// </summary>
    int     m_nItemCount = 0;

	/// <summary>
	/// When m_bDevStart is true, ANS_BATTLE_START writes fixed scores (10 to 7, the side chosen by
	/// m_bDevStart_win) and pushes the result scene instead of loading a match.
	/// </summary>
	bool	m_bDevStart = false;
	bool	m_bDevStart_win = false;

    /// <summary>
    /// Opponent cards with an ID above 90000000 in the start answer; each
    /// EVENT_PROMOTION_BATTLE_CARDINFO counts one down and the match loads when it reaches zero.
    /// </summary>
    int     m_FixedCardCount = 0;

    // Use this for initialization
    void Start()
    {
        // LEVEL_MANAGER is used below without a null check, so the scene must contain an object
        // named "LevelManager".
        GameObject objLEVEL_MANAGER = GameObject.Find("LevelManager");
        if (objLEVEL_MANAGER)
            LEVEL_MANAGER = objLEVEL_MANAGER.GetComponent<s_LevelManager>();
        GameObject objNETMANAGER = GameObject.Find("NetManager");
        if (objNETMANAGER)
        {
            NETMANAGER = objNETMANAGER.GetComponent<s_NetManager>();
            // From here on, server replies for this scene are routed to OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }

        // Hands the net manager to the player's own card manager.
        LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);

        GlobalData.SetGameManager(this);

        // Both tables are loaded before any request is sent, because SetMyInfo and InitClassList
        // read them while handling the answer.
        m_battleGradeTBL = GlobalData.GetTable(TBL_NAME.eTN_BATTLE_GRADE_TBL) as BBattleGradeTBL;
        m_BBattleModeCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;        

		// Writes to NETMANAGER.Write without the null check the other requests use.
		_NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_BATTLE);

		GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.BATTLE, "대전모드");

		UIPopup_Grade.SetActive(false);
		UIPopup_Rank.SetActive(false);

        // Must exist before the request below, since ANS_BATTLE_PLAYINFO writes its fields into
        // this object.
        m_battleModeMyInfo = new BattleModeMyInfo();

        REQ_BATTLE_PLAYINFO();

		Toggle_Class.optionCanBeNone= true;
		Toggle_Help.optionCanBeNone = true;

        // Created here so the ranking answer and RankOnInitializeItem have a dictionary to add to
        // and read from.
        m_BattleModeRankList = new Dictionary<int, BattlemodeRankList>();

        // The wrap content calls RankOnInitializeItem each time it recycles a row.
        Rank_WrapContent.onInitializeItem = RankOnInitializeItem;

		// Reward effects stay idle until a start answer with a positive nHiddenTeamUID plays them.
		Game_Reward_WinPoint.GetComponent<Animator>().enabled = false;            
		Game_Reward_Default_All.GetComponent<Animation>().Stop();
		Game_Reward_Default_p.gameObject.SetActive(false);
		Game_Reward_Win_All.GetComponent<Animation>().Stop();
		Game_Reward_Win_p.gameObject.SetActive(false);

        // Applies the initial class state: main and class panels on, the others off.
        SetBattleModeMainState();

		Button_GameStart_Dev_Win.SetActive(false);
		Button_GameStart_Dev_Lose.SetActive(false);
    }

    void Update()
    {
        if (Rank_ScrollView.isDragging)
        {
        }
    }

	/// <summary>
	/// Maps the current state to panel visibility; help and game hide MainGroup and leave the class
	/// and rank panels untouched.
	/// </summary>
	void SetBattleModeMainState()
	{
		switch (m_battlemodeMainState)
		{
		case BATTLEMODE_MAIN_STATE.eNMS_Class:
			GameGroup.SetActive(false);
            HelpGroup.SetActive(false);
            MainGroup.SetActive(true);
            ClassGroup.SetActive(true);
            RankGroup.SetActive(false);
			break;
		case BATTLEMODE_MAIN_STATE.eNMS_Rank:
            GameGroup.SetActive(false);
            HelpGroup.SetActive(false);
            MainGroup.SetActive(true);
            ClassGroup.SetActive(false);
            RankGroup.SetActive(true);
			break;
		case BATTLEMODE_MAIN_STATE.eNMS_Help:
            GameGroup.SetActive(false);
            HelpGroup.SetActive(true);
            MainGroup.SetActive(false);
			break;
		case BATTLEMODE_MAIN_STATE.eNMS_Game:
			GameGroup.SetActive(true);
            HelpGroup.SetActive(false);
            MainGroup.SetActive(false);
			break;
		}
	}

    /// <summary>
    /// Reads the player's grade row first; if it is missing, the method logs and returns before any
    /// label or stored value is changed.
    /// </summary>
    void SetMyInfo()
    {
        BBattleGradeData data = this.m_battleGradeTBL.GetBattleGradeData((int)this.m_battleModeMyInfo.btBattleGrade);
        if (data == null)
        {
            Debug.LogError("BBattleGradeData not find : " + this.m_battleModeMyInfo.btBattleGrade);
            return;
        }

        MyTeamInfo_Class.text = this.m_battleModeMyInfo.btBattleGrade.ToString();

		// A positive streak is formatted into the streak label; zero clears it.
		if (this.m_battleModeMyInfo.wNowWinningStreak > 0)
		{
			MyTeamInfo_SuccessiveWin.text = string.Format("{0} 연승중", this.m_battleModeMyInfo.wNowWinningStreak);
		}
		else
		{
			MyTeamInfo_SuccessiveWin.text = string.Empty;
		}

        MyTeamInfo_ClassName.text = data.szName;
        MyTeamInfo_Record.text = string.Format
            ("{0}승 {1}무 {2}패", 
            this.m_battleModeMyInfo.nWinCount, 
            this.m_battleModeMyInfo.nDrawCount, 
            this.m_battleModeMyInfo.nLoseCount);

        MyTeamInfo_WinScore.text = this.m_battleModeMyInfo.nTotalPoint.ToString();
        // A ranking of 0 is shown as blank.
        MyTeamInfo_Rank.text = this.m_battleModeMyInfo.nRanking != 0 ? this.m_battleModeMyInfo.nRanking.ToString() : string.Empty;

		// Works out the grade to match against. If streak >= N (the table's victory count), steps
		// = streak / N, capped at the promotion limit, and the matched grade is the own grade
		// minus steps, floored at 1. Example: grade 5, streak 7, N 3, limit 1 gives 7/3 = 2,
		// capped to 1, so grade 4. N must be positive, or the division throws.
		int nHighRankVictoryCount = m_BBattleModeCommonTBL.GetBattleModeCommonData(BATTLEMODE_COMMON.eGBC_MATCH_HIGHRANK_VICTORY_COUNT);
		int nGrade = m_battleModeMyInfo.btBattleGrade;
		if( m_battleModeMyInfo.wNowWinningStreak >= nHighRankVictoryCount )
		{
			nGrade = m_battleModeMyInfo.wNowWinningStreak / nHighRankVictoryCount;
			if( nGrade > m_BBattleModeCommonTBL.GetBattleModeCommonData(BATTLEMODE_COMMON.eGBC_MATCH_HIGHGRADE_PROMOTION_LIMIT) )
			{
				nGrade = m_BBattleModeCommonTBL.GetBattleModeCommonData(BATTLEMODE_COMMON.eGBC_MATCH_HIGHGRADE_PROMOTION_LIMIT);
			}

			nGrade = m_battleModeMyInfo.btBattleGrade - nGrade;
			if( nGrade < 1 )			nGrade = 1;
		}

		BBattleGradeData dataMatching = this.m_battleGradeTBL.GetBattleGradeData((int)nGrade);
		MyTeamInfo_Matching.text = dataMatching.szName;

        //MyInfo 저장...
        LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.sNowRanking = (short)this.m_battleModeMyInfo.nRanking;
        // Copies the ranking (narrowed to short), points, grade and grade name into
        // LEVEL_MANAGER's game data storage; this is reached only when the grade lookup at the top
        // succeeded.
        LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.nNowPoint = this.m_battleModeMyInfo.nTotalPoint;
        LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.btNowGrade = this.m_battleModeMyInfo.btBattleGrade;
        LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.szGradeName = data.szName;
    }

	/// <summary>
	/// Fills one ranking row by child name; the row object must have all six named children, each
	/// holding a UILabel.
	/// </summary>
	void SetRankList(GameObject rootObj, BattlemodeRankList netList)
	{
        Transform pTr = null;

        // FindChild looks only at direct children of the row.
        pTr = rootObj.transform.FindChild("RankElement_Rank");
        pTr.GetComponent<UILabel>().text = netList.nRank.ToString();

        pTr = rootObj.transform.FindChild("RankElement_Team");
        pTr.GetComponent<UILabel>().text = netList.szTeamName;

        pTr = rootObj.transform.FindChild("RankElement_Name");
        pTr.GetComponent<UILabel>().text = netList.szUserName;

        pTr = rootObj.transform.FindChild("RankElement_TeamRate");
        pTr.GetComponent<UILabel>().text = netList.nTeamRate.ToString();

        pTr = rootObj.transform.FindChild("RankElement_WinPoint");
        pTr.GetComponent<UILabel>().text = netList.nPoint.ToString();

        pTr = rootObj.transform.FindChild("RankElement_Class");
        pTr.GetComponent<UILabel>().text = netList.szClassName.ToString();

	}

    /// <summary>
    /// Walks grade indices from the table size down to 1 and clones one row each, so with 8 grades
    /// row 8 is added first; only the row whose index equals the player's grade keeps its
    /// current-grade marker.
    /// </summary>
    void InitClassList()
	{
        BBattleGradeData data;
        bool bCurrentClass;
		for (int n = this.m_battleGradeTBL.GetBattleGradeTBLSize(); n > 0; n--)
		{
			data = this.m_battleGradeTBL.GetBattleGradeData(n);

			bCurrentClass = (this.m_battleModeMyInfo.btBattleGrade == n) ? true: false;
			SetClassList(data, bCurrentClass);
		}
	}

    /// <summary>
    /// Builds one class row: icon by grade index, point and rank conditions, name, and up to two
    /// rewards laid out in the row's UITable.
    /// </summary>
    void SetClassList(BBattleGradeData data, bool bCurrentClass = false)
    {
		// The clone is parented under the grid at unit scale, and repositionNow asks the grid to
		// lay it out again.
		GameObject obj = Instantiate(ClassElement) as GameObject;
		
        obj.transform.position = Class_Grid.transform.position;
        obj.transform.parent = Class_Grid.transform;
		obj.transform.localScale = Vector3.one;
		Class_Grid.repositionNow = true;

        Transform pTr = obj.transform.FindChild("ClassElement_ClassIcon");

		string szClassIconName = string.Empty;
		// An index outside 1 to 8 leaves the sprite name empty.
		switch( data.nIndex )
		{
		case 1:		szClassIconName = "ClassLogo_Platinum";		break;
		case 2:		szClassIconName = "ClassLogo_Gold";			break;
		case 3:		szClassIconName = "ClassLogo_silver";		break;
		case 4:		szClassIconName = "ClassLogo_Bronze";		break;
		case 5:		szClassIconName = "ClassLogo_Minor";		break;
		case 6:		szClassIconName = "ClassLogo_Regular";		break;
		case 7:		szClassIconName = "ClassLogo_Rookie";		break;
		case 8:		szClassIconName = "ClassLogo_Basic";		break;
		}
        pTr.GetComponent<UISprite>().spriteName = szClassIconName;


        pTr = obj.transform.FindChild("ClassElement_ConditionWinPoint");
        string strWinPointMin = data.nPointMin.ToString();
		string strWinPointMax = string.Empty;
		// An upper bound of 99999999 or more is left blank, giving an open range: 1500 and
		// 99999999 show as "1500점 ~ ".
		if (data.nPointMax < 99999999)
		{
			strWinPointMax = data.nPointMax.ToString() + "점";
		}
        pTr.GetComponent<UILabel>().text = string.Format("{0}점 ~ {1}", strWinPointMin, strWinPointMax);

		// The rank condition label is written only when the first bound is nonzero; otherwise it
		// keeps the prefab's text.
		if( data.nRankCondition1 != 0 )
		{
			pTr = obj.transform.FindChild("ClassElement_ConditionRank");
			string strRank = string.Format("{0}위 ~ {1}위", data.nRankCondition1, data.nRankCondition2);
			pTr.GetComponent<UILabel>().text = strRank;
		}

		BItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo info = null;

		pTr = obj.transform.FindChild("ClassElement_ClassName");
		pTr.GetComponent<UILabel>().text = data.szName;

        // Every row but the player's grade hides its current-grade marker.
        if (!bCurrentClass)
        {
            pTr = obj.transform.FindChild("ClassElement_RewardGroup1/ClassElement_CurGroup");
            pTr.gameObject.SetActive(false);
        }

		// Reward 1 is looked up in the item table. Its icon comes from an asset bundle named after
		// the icon file: ItemIcon "Icons/abc" gives path "Texture/Icons/abc" and bundle
		// "AssetBundle_Texture_Icon_abc". A failed load keeps the prefab texture.
		if( data.nRewardItem1 != 0 )
		{
			tbl.FindFromTBL((uint)data.nRewardItem1, out info);
			
			pTr = obj.transform.FindChild("ClassElement_RewardGroup1/ClassElement_RewardIcon");
			
			string path = "Texture/" + info.ItemIcon;
			Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName(path), path, true) as Texture2D;
			if( tex != null )
			{
				pTr.GetComponent<UITexture>().mainTexture = tex;
			}
			
			pTr = obj.transform.FindChild("ClassElement_RewardGroup1/ClassElement_RewardItem");
			pTr.GetComponent<UILabel>().text = info.ItemName;
		}
		else
		{
			pTr = obj.transform.FindChild("ClassElement_RewardGroup1/ClassElement_RewardIcon");
			pTr.gameObject.SetActive(false);
			pTr = obj.transform.FindChild("ClassElement_RewardGroup1/ClassElement_RewardItem");
			pTr.GetComponent<UILabel>().text = string.Empty;
		}

		// Moving the reward groups under the UITable lets it lay them out; group 2 joins only when
		// a second reward exists, otherwise it stays where the prefab put it.
		UITable tb = obj.transform.FindChild("ClassElement_Table").GetComponent<UITable>();

		pTr = obj.transform.FindChild("ClassElement_RewardGroup1");
		pTr.transform.parent = tb.transform;
		pTr.transform.localScale = Vector3.one;
		tb.repositionNow = true;

		// The second reward is shown as "count name" in one label, without an icon.
		if( data.nRewardItem2 != 0 )
		{
			tbl.FindFromTBL((uint)data.nRewardItem2, out info);

			pTr = obj.transform.FindChild("ClassElement_RewardGroup2/ClassElement_RewardStar");
			pTr.GetComponent<UILabel>().text = string.Format("{0} {1}", data.nRewardItemCount2, info.ItemName);

			pTr = obj.transform.FindChild("ClassElement_RewardGroup2");
			pTr.transform.parent = tb.transform;
			pTr.transform.localScale = Vector3.one;
			tb.repositionNow = true;
		}
    }

	/// <summary>
	/// Called by the wrap content for each recycled row, with realIndex 0, -1, -2 and so on going
	/// down the list.
	/// </summary>
	void RankOnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
        Debug.Log(go.name + " " + wrapIndex + " " + realIndex);
        // Negating turns realIndex -3 into key 3, the fourth-ranked entry; a key not yet loaded
        // leaves the row's old text.
        int nIndex = -realIndex;
		
		BattlemodeRankList netList = null;
		if( m_BattleModeRankList.TryGetValue(nIndex, out netList) )
		{
            SetRankList(go, netList);
		}

        // Reaching minIndex, the last loaded row, requests the next page while fewer than 5 pages
        // have been asked for.
        if (realIndex == Rank_WrapContent.minIndex)
        {
            Debug.Log("Limit Scroll!!!");
            if (m_wRankPage < 5)
            {
                ++m_wRankPage;
                REQ_BATTLE_RANKINGLIST(m_wRankPage);
            }
        }
	}

    /// <summary>
    /// Fills the fixed rows from keys 0 to 9 on the first page. With 7 entries, rows 0 to 6 are
    /// filled, rows 7 to 9 are hidden and scrolling is switched off; with exactly 10 neither branch
    /// runs.
    /// </summary>
    void InitRankFirst()
    {
        int nMaxIndex = m_BattleModeRankList.Count;
        bool bDisable = false;

        // More than ten entries still fill only the ten rows; the wrap content takes over from
        // there.
        if (nMaxIndex > 10)
        {
            nMaxIndex = 10;
        }
        else if (nMaxIndex < 10)
        {
            bDisable = true;
        }

        for (int nIndex = 0; nIndex < nMaxIndex; ++nIndex)
        {
            BattlemodeRankList netList = null;

            if (m_BattleModeRankList.TryGetValue(nIndex, out netList))
            {
                SetRankList(RankElement[nIndex], netList);
            }
        }

        // With fewer than ten entries, the list cannot scroll and the unused rows are hidden.
        if (bDisable)
        {
            Rank_ScrollView.enabled = false;

            for (int nIndex = nMaxIndex; nIndex < 10; ++nIndex)
            {
                RankElement[nIndex].SetActive(false);
            }
        }
        
    }

	/// <summary>
	/// Fills the home side of the match panel from personal info and the player's grade name.
	/// </summary>
	void GameReady_SetMyInfo()
	{
		int     nTeamUID = (int)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
        // The logo lookup takes the team UID plus 1; ANS_BATTLE_START uses the same offset for the
        // opponent's logo.
        Texture2D teamLogo = Utility.GetTeamLogoTexture((uint)(nTeamUID + 1), TEAM_LOGO_SIZE.eTLS_L);
        if (teamLogo != null)
        {
            Home_TeamLogo.mainTexture = teamLogo;
        }

        Home_TeamName.text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName;

		int nMyTeamAvgRate = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate().GetAvg();
        Home_TeamRate.text = nMyTeamAvgRate.ToString();

		BBattleGradeData data = this.m_battleGradeTBL.GetBattleGradeData((int)this.m_battleModeMyInfo.btBattleGrade);
		Home_TeamRateName.text = data.szName;
	}

	/// <summary>
	/// Ignored while a match start is pending or when the class state is already shown.
	/// </summary>
	public void Button_ChageState_Class()
	{
		if (m_bGameStart == true)
			return;

		if (m_battlemodeMainState == BATTLEMODE_MAIN_STATE.eNMS_Class)
			return;

		m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Class;
		SetBattleModeMainState();
	}

	/// <summary>
	/// Plays the select sound before any guard, so the sound plays even when the click is ignored.
	/// </summary>
	public void Button_Toggle_Class( UIToggle toggleButton)
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		if (m_bGameStart == true)
			return;

		// Clicking a selected toggle would switch it off; forcing it back on keeps one tab
		// selected.
		if( !toggleButton.value )        toggleButton.value = true;
		
		if (m_battlemodeMainState == BATTLEMODE_MAIN_STATE.eNMS_Class)
			return;
		
		m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Class;
		SetBattleModeMainState();
	}

	public void Button_ChageState_Help()
	{
		if (m_bGameStart == true)
			return;

		if (m_battlemodeMainState == BATTLEMODE_MAIN_STATE.eNMS_Help)
			return;

		m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Help;
		SetBattleModeMainState();
	}
	public void Button_Toggle_Help( UIToggle toggleButton)
	{
		if (m_bGameStart == true)
			return;
		
		if( !toggleButton.value )        toggleButton.value = true;
		
		if (m_battlemodeMainState == BATTLEMODE_MAIN_STATE.eNMS_Help)
			return;
		
		m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Help;
		SetBattleModeMainState();
	}

	/// <summary>
	/// Rank tab: after switching panels, the first page is requested only on the first visit, when
	/// m_wRankPage is still 0.
	/// </summary>
	public void Button_ChageState_Rank()
	{        
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		if (m_bGameStart == true)
			return;

		if (m_battlemodeMainState == BATTLEMODE_MAIN_STATE.eNMS_Rank)
			return;

		m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Rank;
		SetBattleModeMainState();

        // Later visits reuse what the dictionary already holds.
        if (m_wRankPage == 0)
        {
            ++m_wRankPage;
            REQ_BATTLE_RANKINGLIST(m_wRankPage);
        }
	}

	/// <summary>
	/// Entering the game state fills the home side, resets the away tweens to their start and hides
	/// the opponent until a start answer and ShowEnemyTeamInfo.
	/// </summary>
	public void Button_ChageState_Game()
	{        
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		if (m_bGameStart == true)
			return;

		if (m_battlemodeMainState == BATTLEMODE_MAIN_STATE.eNMS_Game)
			return;

		GameReady_SetMyInfo();

		m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Game;

		// Tweens are stopped and rewound here; ANS_BATTLE_START turns them on and plays them
		// forward.
		Away_RandomIcon.GetComponent<TweenRotation>().enabled = false;
		Away_RandomIcon.GetComponent<TweenAlpha>().enabled = false;
		Away_RandomIcon.GetComponent<TweenRotation>().ResetToBeginning();
		Away_RandomIcon.GetComponent<TweenAlpha>().ResetToBeginning();

		Away_TeamGroup.SetActive(false);

		SetBattleModeMainState();
	}

	/// <summary>
	/// Sends the start request only when no start is pending and at least one ticket is counted.
	/// </summary>
	public void Button_GameStart()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

		if (m_bGameStart == true)
			return;

        // No tickets: shows a message popup and leaves m_bGameStart false, so the player can
        // navigate again.
        if (m_nItemCount <= 0)
        {

            GameUI.ActiveOKPopup(true, 220862u, null);
            return;
        }

        // Set before sending, so further taps and navigation are ignored until the answer arrives.
        m_bGameStart = true;

		REQ_BATTLE_START();
	}

	public void Button_Close_UIPopup_Grade()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		UIPopup_Grade.SetActive(false);
	}

	public void Button_Close_UIPopup_Rank()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);

		UIPopup_Rank.SetActive(false);
	}

	/// <summary>
	/// Back in the class or rank state leaves the scene; in help or game it returns to the class
	/// state and reselects its toggle.
	/// </summary>
	public void Button_Back()
	{
		if (m_bGameStart == true)
			return;

        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);


        switch (m_battlemodeMainState)
		{
		case BATTLEMODE_MAIN_STATE.eNMS_Class:
			LEVEL_MANAGER.PopScene(true);
			break;
		case BATTLEMODE_MAIN_STATE.eNMS_Rank:
			LEVEL_MANAGER.PopScene(true);
			break;
		// Help and game both fall back to the class state instead of leaving the scene.
		case BATTLEMODE_MAIN_STATE.eNMS_Help:
			m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Class;
			if( !Toggle_Class.value )        Toggle_Class.value = true;
			SetBattleModeMainState();
			break;
		case BATTLEMODE_MAIN_STATE.eNMS_Game:
			m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Class;
			if( !Toggle_Class.value )        Toggle_Class.value = true;
			SetBattleModeMainState();
			break;
		}
	}

    /// <summary>
    /// Opens the shop on the function category with a fixed item UID, pushing the shop scene on top
    /// of this one.
    /// </summary>
    public void Button_TicketCharge()
    {
        int nItemUID = -1;
        nItemUID = 3300005;    //배틀모드 입장권 

        LEVEL_MANAGER.SetShopJump(s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, nItemUID);
        LEVEL_MANAGER.PushScene(GameScene.ShopScene);
    }

	public void Button_ChangeSceneTeamManagement()
	{
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		if (m_bGameStart == true)
			return;

		LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene);
	}

    /// <summary>
    /// Called by name through Invoke; the target scene name is stored first so the loading scene
    /// knows what to load next.
    /// </summary>
    void StartGame()
    {
        LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// Reveals the opponent group that Button_ChageState_Game hid.
    /// </summary>
    public void ShowEnemyTeamInfo()
    {
		Away_TeamGroup.SetActive(true);
    }
	
	/// <summary>
	/// Each handler reads its payload from NETMANAGER.Read field by field, so the read order must
	/// match the server's layout exactly. Types not listed are ignored.
	/// </summary>
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )		// Events, Answer 에 대한 응답
	{
		switch( pType )
		{
		case PROTOCAL_TYPE.A_BATTLE_PLAYINFO:				ANS_BATTLE_PLAYINFO();			break;
		case PROTOCAL_TYPE.E_BATTLE_REWARDSEASON:			EVENT_BATTLE_REWARDSEASON();	break;
        case PROTOCAL_TYPE.A_BATTLE_RANKINGLIST:            ANS_BATTLE_RANKINGLIST();       break;
		case PROTOCAL_TYPE.A_BATTLE_START:					ANS_BATTLE_START();				break;
		case PROTOCAL_TYPE.E_BATTLE_TICKET_REFILL:			EVENT_BATTLE_TICKET_REFILL();	break;
		// The payload is a single result byte, read so the stream stays aligned; the popup shows
		// either way.
		case PROTOCAL_TYPE.E_BATTLE_BREAK_WINNING:
		{
			byte btReturn = NETMANAGER.Read.ReadByte();
			GameUI.ActiveOKPopup(true, 220926u, null);
		}
			break;
		case PROTOCAL_TYPE.E_PROMOTION_BATTLE_CARDINFO:		EVENT_PROMOTION_BATTLE_CARDINFO();	break;
		}
	}

	/// <summary>
	/// Sent after the play info answer; the loading UI it shows is cleared by
	/// EVENT_BATTLE_TICKET_REFILL.
	/// </summary>
	void NOTIFY_BATTLE_TICKET_REFILL()
	{
		// 티켓생성 요청
		if( NETMANAGER.Write != null )
		{
			GameUI.ActiveLoadingUI(true);
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_BATTLE_TICKET_REFILL);
			NETMANAGER.Write.SerializeEnd();
		}
	}

	/// <summary>
	/// Reads the refill result, then recounts tickets whatever the result was, so the label and
	/// m_BattleTicket reflect the inventory.
	/// </summary>
	void EVENT_BATTLE_TICKET_REFILL()
	{
		byte btReturn = NETMANAGER.Read.ReadByte();
		int nNextTicketRefillTime = NETMANAGER.Read.ReadInt32();
		byte btItemCount = NETMANAGER.Read.ReadByte();
		int nExpire = NETMANAGER.Read.ReadInt32();
		int nInvenItemUID = NETMANAGER.Read.ReadInt32();
		byte btItemCount_Add = NETMANAGER.Read.ReadByte();

		GameUI.ActiveLoadingUI(false);

		BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		// On success, a count of 1 adds a new inventory entry; any other count adds
		// btItemCount_Add to the existing item.
		if( btReturn == 0 )
		{
			if( btItemCount == 1 )
			{
				LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nInvenItemUID, nExpire, 0, 0.0d, 0, btItemCount_Add);
			}
			else 
			{
				LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nInvenItemUID, btItemCount_Add);
			}
		}

		uint nFirstItemUID = 0;
		// The count covers all battle ticket items, and nFirstItemUID is the one the next start
		// request will spend.
		m_nItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET, itemTBL, out nFirstItemUID);
		m_BattleTicket = nFirstItemUID;

		MyTeamInfo_Ticket.text = m_nItemCount.ToString();

		Debug.LogWarning( "btReturn:" + btReturn + ", nNextTicketRefillTime:" + nNextTicketRefillTime);
	}

	/// <summary>
	/// If Write is null, nothing is sent and the loading UI is not shown.
	/// </summary>
	void REQ_BATTLE_PLAYINFO()
	{
		if( NETMANAGER.Write != null )
		{
            GameUI.ActiveLoadingUI(true);
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_PLAYINFO);	
			NETMANAGER.Write.SerializeEnd();
		}
	}

	/// <summary>
	/// Reads the player's record, compares rank and grade with the locally saved copy to decide on
	/// the popups, saves the new values, then builds the info labels and class list and asks for a
	/// ticket refill.
	/// </summary>
	void ANS_BATTLE_PLAYINFO()
	{
        GameUI.ActiveLoadingUI(false);
		// Field order: season, grade, wins, losses, draws, streak, points, ranking.
		ushort wBattleModeSeason = NETMANAGER.Read.ReadUInt16();
		byte btGrade = NETMANAGER.Read.ReadByte();
		ushort wWinCount = NETMANAGER.Read.ReadUInt16();
		ushort wLoseCount = NETMANAGER.Read.ReadUInt16();
		ushort wDrawCount = NETMANAGER.Read.ReadUInt16();
		ushort wConsecutiveWin = NETMANAGER.Read.ReadUInt16();
		int nTotalPoint = NETMANAGER.Read.ReadInt32();
		ushort wRanking = NETMANAGER.Read.ReadUInt16();

		m_battleModeMyInfo.btBattleGrade = btGrade;
		m_battleModeMyInfo.nWinCount = wWinCount;
		m_battleModeMyInfo.nLoseCount = wLoseCount;
		m_battleModeMyInfo.nDrawCount = wDrawCount;
		m_battleModeMyInfo.wNowWinningStreak = wConsecutiveWin;
		m_battleModeMyInfo.nTotalPoint = nTotalPoint;
		m_battleModeMyInfo.nRanking = wRanking;

		// The saved rank and grade come from local save data written by the previous answer.
		ushort wPreRank = (ushort)LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeRank;

		// With no saved rank, no current rank or a new season, the values are only saved. Example:
		// saved rank 12, new rank 9, same season shows the rank popup with the up arrow.
		if (wPreRank == 0 || wRanking == 0 || LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeSeason != wBattleModeSeason)
		{
			LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeRank = wRanking;
			LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeGrade = btGrade;
			LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeSeason = wBattleModeSeason;
			LEVEL_MANAGER.m_GameDataStorage.UpdateLocalSaveData();
		}
		else
		{
			// Each popup opens only for a value that changed; both can open from one answer.
			if (wRanking != wPreRank)
			{
				SetRankInfo(wPreRank, wRanking);
			}

			byte btPreGrade = (byte)LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeGrade;
			if (btGrade != btPreGrade)
			{
				SetGradeInfo(btPreGrade, btGrade);
			}

			LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeRank = wRanking;
			LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeGrade = btGrade;
			LEVEL_MANAGER.m_GameDataStorage.save_LocalSaveData.m_nBattleModeSeason = wBattleModeSeason;
			LEVEL_MANAGER.m_GameDataStorage.UpdateLocalSaveData();
		}

		SetMyInfo();
		InitClassList();

		// Ticket refill is requested only after the record has been applied.
		NOTIFY_BATTLE_TICKET_REFILL();
	}

	/// <summary>
	/// Shows the previous season's rewards; an item with UID 0 or not in the table is left out, and
	/// the second reward carries a leading comma so the two join into one sentence.
	/// </summary>
	void EVENT_BATTLE_REWARDSEASON()
	{
		int nFristRewardItemUID = NETMANAGER.Read.ReadInt32();
		int nFristRewardItemCount = NETMANAGER.Read.ReadInt32();
		int nSecondRewardItemtUID = NETMANAGER.Read.ReadInt32();
		int nSecondRewardItemCount = NETMANAGER.Read.ReadInt32();
		byte btRealReward = NETMANAGER.Read.ReadByte();


		BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo info = null;

		string strFirstReward = string.Empty;
		string strSecondReward = string.Empty;
        
        if (nFristRewardItemUID != 0 &&
		    itemTBL.FindFromTBL((uint)nFristRewardItemUID, out info) )
		{
			strFirstReward = string.Format("{0} x{1}", info.ItemName, nFristRewardItemCount);
		}
		if (nSecondRewardItemtUID != 0 &&
		    itemTBL.FindFromTBL((uint)nSecondRewardItemtUID, out info) )
		{
			strSecondReward = string.Format(", {0} x{1}", info.ItemName, nSecondRewardItemCount);
		}
        
		string strText = string.Format("지난 시즌{0}{1} 획득", strFirstReward, strSecondReward);
		GameUI.ActiveOKPopup(true, strText, null, string.Empty, 40u, string.Empty, false);
	}

    /// <summary>
    /// Requests one ranking page; the loading UI stays until ANS_BATTLE_RANKINGLIST clears it.
    /// </summary>
    void REQ_BATTLE_RANKINGLIST(ushort nPage)
    {
        if (NETMANAGER.Write != null)
        {
            GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG(230127u));
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_RANKINGLIST);
            NETMANAGER.Write.Serialize(nPage);            
            NETMANAGER.Write.SerializeEnd();
        }
    }

    /// <summary>
    /// Adds each received row to m_BattleModeRankList and extends the wrap content's range to cover
    /// all rows so far.
    /// </summary>
    void ANS_BATTLE_RANKINGLIST()
	{
		BattlemodeRankList netList = null;
		byte btRankCount = NETMANAGER.Read.ReadByte();
        Debug.Log("btRankCount : " + btRankCount);

        GameUI.ActiveLoadingUI(false);
		// Row layout: team rate, team UID, team grade, rank, points, user name.
		for (int i = 0; i < btRankCount; ++i)
		{
			netList = new BattlemodeRankList();

			byte btTeamRate = NETMANAGER.Read.ReadByte();
			byte btTeamUID = NETMANAGER.Read.ReadByte();
			byte btTeamGrade = NETMANAGER.Read.ReadByte();
			int nRank = NETMANAGER.Read.ReadInt32();
			int nPoint = NETMANAGER.Read.ReadInt32();
			string strUserName = NETMANAGER.Read.ReadString();

			netList.nRank = nRank;
			netList.nTeamRate = btTeamRate;
			netList.szTeamName = Utility.GetTeamName((KBO_TEAM)btTeamUID, true);
			netList.szUserName = strUserName;
			netList.nPoint = nPoint;

			// The class name is worked out from points and rank; when no grade matches,
			// szClassName stays unset.
			BBattleGradeData data = m_battleGradeTBL.CalcBattleGrade(nPoint, nRank);
			if( data != null )      netList.szClassName = data.szName;

			// Rank 1 is stored at key 0, so key k maps to realIndex -k in RankOnInitializeItem.
			m_BattleModeRankList.Add(nRank - 1, netList);
		}
        

		Debug.Log(btRankCount);
		// After 20 rows, minIndex becomes -19: the row at realIndex -19 shows key 19, and reaching
		// it asks for the next page.
		if (btRankCount != 0)
		{
			m_btRankCount = (byte)(m_btRankCount + btRankCount);
            Rank_WrapContent.minIndex = -1 * m_btRankCount + 1;
		}

        // The fixed rows are filled only for the first page's answer.
        if (m_wRankPage == 1)
        {
            InitRankFirst();
        }
	}

	/// <summary>
	/// Sends the ticket UID chosen by the last refill event.
	/// </summary>
	void REQ_BATTLE_START()
	{
		if (NETMANAGER.Write != null)
		{
			GameUI.ActiveLoadingUI(true);
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_START);
			NETMANAGER.Write.Serialize((int)m_BattleTicket);
			NETMANAGER.Write.SerializeEnd();
		}
	}
	
	/// <summary>
	/// Code 0 builds the match; codes 1, 2, 3 and 100 clear m_bGameStart so the player can try
	/// again, and only code 1 shows a popup.
	/// </summary>
	void ANS_BATTLE_START()
	{
        GameUI.ActiveLoadingUI(false);

		byte btReturn = NETMANAGER.Read.ReadByte();
        switch( btReturn )
        {
        // Success layout: team name, team UID, team rate, points, hidden team UID, grade, then a
        // card list only when the hidden team UID is not positive.
        case 0:
            {
                string strTeamName = NETMANAGER.Read.ReadString();
                byte btTeamUID = NETMANAGER.Read.ReadByte();
                byte btTeamRate = NETMANAGER.Read.ReadByte();
                int nPoint = NETMANAGER.Read.ReadInt32();
                int nHiddenTeamUID = NETMANAGER.Read.ReadInt32();
                byte btGrade = NETMANAGER.Read.ReadByte();

                // A positive hidden team UID replaces the team UID with the one derived from it.
                if( nHiddenTeamUID > 0 )
                {
                    btTeamUID = (byte)(int)Utility.GetTeamUID((uint)nHiddenTeamUID);
                }

                // Team UID used for the opponent's cards and visitor team when no hidden team is
                // given.
                uint nHiddenTeamNetForData = Utility.GetTeamUID(TEAM_GROUP.eTG_LEAGUE_HIDDEN_SEASON, (KBO_TEAM)btTeamUID, false);

                GlobalData.m_PlayData.EnemyTeamName = strTeamName;
                Debug.Log("Team Name : " + strTeamName);

				Away_RandomIcon.GetComponent<TweenRotation>().enabled = true;
				Away_RandomIcon.GetComponent<TweenAlpha>().enabled = true;
				Away_RandomIcon.GetComponent<TweenAlpha>().PlayForward();
				Away_RandomIcon.GetComponent<TweenRotation>().PlayForward();
				
                Away_TeamName.text = strTeamName;
                Away_TeamRate.text = btTeamRate.ToString();

				BBattleGradeData data = m_battleGradeTBL.GetBattleGradeData(btGrade);
				if( data != null )			Away_TeamRateName.text = data.szName;


                Texture2D awatTeamLogo = Utility.GetTeamLogoTexture(btTeamUID + 1u, TEAM_LOGO_SIZE.eTLS_L);
                if (awatTeamLogo != null)
                {
                    Away_TeamLogo.mainTexture = awatTeamLogo;
                }

				// Resets the shared play data and builds a battle mode game against the AI before
				// adding the two teams.
				GlobalData.m_PlayData.Initialize();
				GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Battle, eGAME_PLAY_TYPE.eGPT_AI, 0, 0);

				uint nPlayerUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
				// Random.Range(1, 6) on ints gives 1 to 5.
				GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, true, nPlayerUID, false, (uint)UnityEngine.Random.Range(1, 6), 0, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_HOME, true, nPlayerUID));

                bool bLimitTime;
                // Spends one ticket locally as soon as the start succeeds.
                LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(m_BattleTicket, 1, out bLimitTime);

				// A positive hidden team UID builds the visitor from the team table and plays the
				// reward effects; no card list is read in this branch.
				if( nHiddenTeamUID > 0 )
				{
					BTeamTBL teamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
					BTeam teamData = null;
					teamTBL.FindFromTBL((uint)nHiddenTeamUID, out teamData);

					GlobalData.m_PlayData.EnemyTeamName = teamData.m_Name;
					Away_TeamName.text = GlobalData.m_PlayData.EnemyTeamName;

					GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, false, (uint)nHiddenTeamUID, false, (uint)UnityEngine.Random.Range(1, 6), 0, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_VISITOR, false, (uint)nHiddenTeamUID));

					Game_Reward_WinPoint.GetComponent<Animator>().enabled = true;
					Game_Reward_WinPoint.GetComponent<Animator>().Play("Game_Reward_WinPoint");
					Game_Reward_Default_p.gameObject.SetActive(true);
					Game_Reward_Win_p.gameObject.SetActive(true);
					Game_Reward_Default_All.GetComponent<Animation>().Play();
					Game_Reward_Win_All.GetComponent<Animation>().Play();
				}
				else
				{
					// Without a hidden team, the opponent's cards arrive in this message and are
					// built into the network card manager from scratch.
					Eff_Special_team.SetActive(false);

                    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.Clear();
                    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.InitPlayerCard();

					// Each card: slot, card ID, hand, back number, grade, grade exp, star grade,
					// then a count of (index, value) stat pairs.
					byte btHiddenTemaPlayerCardCount = NETMANAGER.Read.ReadByte();
					BPlayerCardTBL playerCardTBL = (BPlayerCardTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
					for (int i = 0; i < btHiddenTemaPlayerCardCount; ++i)
					{
						byte btSlot = NETMANAGER.Read.ReadByte();
						int nCardID = NETMANAGER.Read.ReadInt32();
						byte btHand = NETMANAGER.Read.ReadByte();
						byte btBackNumber = NETMANAGER.Read.ReadByte();
						byte btCardGrade = NETMANAGER.Read.ReadByte();
						byte btGradeExp = NETMANAGER.Read.ReadByte();
						byte btStarGrade = NETMANAGER.Read.ReadByte();

						// Eleven stats start at zero and only the indices sent are filled in.
						int[] nArrStat = new int[11];
						for (int j = 0; j < 11; ++j)
						{
							nArrStat[j] = 0;
						}
						byte nStatCount = NETMANAGER.Read.ReadByte();
						for (int j = 0; j < nStatCount; ++j)
						{
							byte btIndex = NETMANAGER.Read.ReadByte();
							byte btValue = NETMANAGER.Read.ReadByte();

							nArrStat[btIndex] = btValue;
						}

						// Cards above 90000000 get their details later through
						// EVENT_PROMOTION_BATTLE_CARDINFO, which builds IDs as 90000000 plus the
						// slot.
						if (90000000 < nCardID)
						{
							m_FixedCardCount++;
						}
						
						BPlayerCard tplayerCard = null;
						uint nBodyUID = 0;
						// A card missing from the table is skipped, but its fields were already
						// read, so the stream stays aligned.
						if (playerCardTBL.FindFromTBL((uint)nCardID, out tplayerCard))
						{
							nBodyUID = tplayerCard.m_PlayerUID;
							uint nFormationMemberInCard = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;

							BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();
							cardBaseInfo.initialize((uint)nCardID, false);

							// Random.Range(0, 5) on ints gives 0 to 4.
							byte n = (byte)UnityEngine.Random.Range(0, 5);

							LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.CreateCard(btSlot, 0, nCardID, btHand, btBackNumber, n, btGradeExp, btCardGrade, 0f, (byte)cardBaseInfo.GetCommonStamina(), nBodyUID, nHiddenTeamNetForData, nArrStat, 0, btStarGrade);
						}
						nArrStat = null;
					}
					LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.EndLoaded();
                    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.MakeEmptySlotLineUp();

                    // A positive point value is used to apply a team deck to the opponent's cards.
                    if (nPoint > 0)
                    {
                        LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager, nPoint, false);
                    }
					// Four equipped item values follow the card list.
					int nItem1 = NETMANAGER.Read.ReadInt32();
					int nItem2 = NETMANAGER.Read.ReadInt32();
					int nItem3 = NETMANAGER.Read.ReadInt32();
                    int nItem4 = NETMANAGER.Read.ReadInt32();
					int[] nItemArr = new int[]{nItem1, nItem2, nItem3, nItem4};
					GlobalData.SetEquipItemState(nItemArr);

					GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, false, nHiddenTeamNetForData, true, (uint)UnityEngine.Random.Range(1, 6), 0, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_VISITOR, false, nHiddenTeamNetForData), true);

				}


				// Dev path: writes fixed scores for the two teams and pushes the result scene
				// without loading a match.
				if (m_bDevStart == true)
				{
					// Test 셋팅
					if (m_bDevStart_win == true)
					{
						GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score = 10;
						GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score = 7;
					}
					else {
						GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score = 7;
						GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score = 10;
					}
					LEVEL_MANAGER.PushScene(GameScene.BattleMode_ResultScene, false);
				}
                else if (m_FixedCardCount == 0)
                {
                    // When no promotion cards are pending, the match loads after 2.5 seconds;
                    // otherwise the last card-info event starts it.
                    Invoke("StartGame", 2.5f);
                }
            }
            break;
        // Code 1 shows the same message popup that Button_GameStart shows when no tickets are
        // counted.
        case 1:
            GameUI.ActiveOKPopup(true, 220862u, null);
            m_bGameStart = false;
            break;
            // 상대팀 생성실패
        case 2:
            m_bGameStart = false;
            break;
            // 상대 aiDECK 생성 실패
        case 3:
            m_bGameStart = false;
            break;
        case 100:
            m_bGameStart = false;
            break;
        }
	}

	public void Button_ClickGameStart_Dev_Win()
	{
	}
	public void Button_ClickGameStart_Dev_Lose()
	{
	}

	/// <summary>
	/// Shows the previous and current grade names and icons, with a message picked by direction: a
	/// larger current index than before takes the first branch.
	/// </summary>
	void SetGradeInfo(byte btPreGrade, byte btCurGrade)
	{
		UIPopup_Grade.SetActive(true);

		BBattleGradeData dataPre = this.m_battleGradeTBL.GetBattleGradeData((int)btPreGrade);
		BBattleGradeData dataCur = this.m_battleGradeTBL.GetBattleGradeData((int)btCurGrade);

		UIGrade_Grade_Pre.text = dataPre.szName;
		UIGrade_Grade_Cur.text = dataCur.szName;
		
		string szDescRank = string.Empty;
		
		// Grade index 1 has the platinum icon and 8 the basic one, so a rising index moves toward
		// the basic icon.
		if( btPreGrade < btCurGrade )
		{
			szDescRank = BCommonStringTBL.GetStringG(230196u);
		}
		else 
		{
			szDescRank = BCommonStringTBL.GetStringG(230195u);
		}
		UIGrade_Desc.text = szDescRank;

		
		string szClassIconName = string.Empty;
		// The same index to sprite mapping as SetClassList; an index outside 1 to 8 leaves the
		// previous name, or an empty one for the first switch.
		switch( dataPre.nIndex )
		{
		case 1:		szClassIconName = "ClassLogo_Platinum";		break;
		case 2:		szClassIconName = "ClassLogo_Gold";			break;
		case 3:		szClassIconName = "ClassLogo_silver";		break;
		case 4:		szClassIconName = "ClassLogo_Bronze";		break;
		case 5:		szClassIconName = "ClassLogo_Minor";		break;
		case 6:		szClassIconName = "ClassLogo_Regular";		break;
		case 7:		szClassIconName = "ClassLogo_Rookie";		break;
		case 8:		szClassIconName = "ClassLogo_Basic";		break;
		}
		UIGrade_Icon_Pre.spriteName = szClassIconName;

		switch( dataCur.nIndex )
		{
		case 1:		szClassIconName = "ClassLogo_Platinum";		break;
		case 2:		szClassIconName = "ClassLogo_Gold";			break;
		case 3:		szClassIconName = "ClassLogo_silver";		break;
		case 4:		szClassIconName = "ClassLogo_Bronze";		break;
		case 5:		szClassIconName = "ClassLogo_Minor";		break;
		case 6:		szClassIconName = "ClassLogo_Regular";		break;
		case 7:		szClassIconName = "ClassLogo_Rookie";		break;
		case 8:		szClassIconName = "ClassLogo_Basic";		break;
		}
		UIGrade_Icon_Cur.spriteName = szClassIconName;
	}

	/// <summary>
	/// Builds a single ranking row for the player from personal info and the current record, shows
	/// the new rank, and picks the arrow by direction.
	/// </summary>
	void SetRankInfo(ushort wPreRank, ushort wCurRank)
	{
		UIPopup_Rank.SetActive(true);
		
		int nMyTeamAvgRate = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate().GetAvg();
		KBO_TEAM nTeamUID = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		BBattleGradeData data = this.m_battleGradeTBL.GetBattleGradeData((int)this.m_battleModeMyInfo.btBattleGrade);
		Home_TeamRateName.text = data.szName;


        BattlemodeRankList netList = new BattlemodeRankList();

		netList.szTeamName = Utility.GetTeamName(nTeamUID, true);
		netList.nTeamRate = nMyTeamAvgRate;
		netList.nRank = wCurRank;
		netList.szUserName = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName;
		netList.nPoint = this.m_battleModeMyInfo.nTotalPoint;
		UIRank_Cur.text = string.Format("{0}위", wCurRank);
		if( data != null )      netList.szClassName = data.szName;

		
		// A larger rank number than before shows the down arrow; anything else, including equal,
		// shows the up arrow.
		if (wPreRank < wCurRank)
		{
			UIRank_Arrow_Down.SetActive(true);
			UIRank_Arrow_Up.SetActive(false);
			UIRank_Desc.text = BCommonStringTBL.GetStringG(220952u);
		}
		else 
		{
			UIRank_Arrow_Down.SetActive(false);
			UIRank_Arrow_Up.SetActive(true);
			UIRank_Desc.text = BCommonStringTBL.GetStringG(220951u);
		}

        // Fills the popup's row the same way as the ranking list rows.
        SetRankList(UIRank_RankElement, netList);
	}

	#region Implementation of MonoBehaviourExtend

	public override int GetClassType()
	{
		return (int)eJMP_TYPE.JMP_BATTLEMODE_MAINSCENE;
	}

	/// <summary>
	/// Returns true in the class and rank states, leaving the back action to the caller; in help
	/// and game it switches to the class state and returns false.
	/// </summary>
	public override bool OnBackButton()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		switch (m_battlemodeMainState)
		{
		case BATTLEMODE_MAIN_STATE.eNMS_Class:
			return true;
		case BATTLEMODE_MAIN_STATE.eNMS_Rank:
			return true;
		case BATTLEMODE_MAIN_STATE.eNMS_Help:
			m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Class;
			if( !Toggle_Class.value )        Toggle_Class.value = true;
			SetBattleModeMainState();
			break;
		case BATTLEMODE_MAIN_STATE.eNMS_Game:
			m_battlemodeMainState = BATTLEMODE_MAIN_STATE.eNMS_Class;
			if( !Toggle_Class.value )        Toggle_Class.value = true;
			SetBattleModeMainState();
			break;
		}
		
		return false;
	}
	
	#endregion


	#region INetwork implementation
	
	public void OnConnectServer()
	{

	}
	
	public void OnDisconnectServer()
	{

	}

	#endregion 

	/// <summary>
	/// Tells the server which scene is active; sent once from Start.
	/// </summary>
	void _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE type)
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)type);
		NETMANAGER.Write.SerializeEnd();
	}


    /// <summary>
    /// Builds one promotion card's look, stats and items, registers it with the promotion manager,
    /// copies its added stats and full stamina onto the matching opponent card, and counts
    /// m_FixedCardCount down.
    /// </summary>
    public void EVENT_PROMOTION_BATTLE_CARDINFO()
    {
        int btSlot = NETMANAGER.Read.ReadByte();
        string szName = NETMANAGER.Read.ReadString();
        int btPosition = NETMANAGER.Read.ReadByte();
        int btHand = NETMANAGER.Read.ReadByte();
        int btBackNumber = NETMANAGER.Read.ReadByte();
        int btBodyUID = NETMANAGER.Read.ReadInt32();
        int btShirtSyle = NETMANAGER.Read.ReadByte();
        int btPantsStyle = NETMANAGER.Read.ReadByte();
        byte btRace = NETMANAGER.Read.ReadByte();
        int btPlayerMotionIFUID = NETMANAGER.Read.ReadInt32();
        int btExPartsUID = NETMANAGER.Read.ReadInt32();


        // Matches the IDs counted in ANS_BATTLE_START: slot 3 gives card 90000003.
        int nCardID = 90000000 + btSlot;
        PromotionCharacterData promotionCharacterData = new PromotionCharacterData();


        // The parts array is sized by the count, and each entry is placed at the index sent with
        // it.
        int nPartsUIDCount = NETMANAGER.Read.ReadByte();
        uint[] partsUIDArr = new uint[nPartsUIDCount];

        for (int i = 0; i < nPartsUIDCount; i++)
        {
            int nIndex = NETMANAGER.Read.ReadByte();
            partsUIDArr[nIndex] = (uint)NETMANAGER.Read.ReadInt32();
        }

        // Second list: (index, value) pairs written into the card's added stats.
        nPartsUIDCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nPartsUIDCount; i++)
        {
            // IDX + Value
            int nIndex = NETMANAGER.Read.ReadByte();
            int nValue = NETMANAGER.Read.ReadByte();

            promotionCharacterData.GetCurrentCharacterData().nAddStat[nIndex] = nValue;
        }

        promotionCharacterData.GetCurrentCharacterData().nSlot = btSlot;
        promotionCharacterData.GetCurrentCharacterData().nPlayerCardUID = (uint)nCardID;
        promotionCharacterData.GetCurrentCharacterData().nBodyUID = (uint)btBodyUID;
        promotionCharacterData.GetCurrentCharacterData().szName = szName;
        promotionCharacterData.GetCurrentCharacterData().nPosition = btPosition;
        promotionCharacterData.GetCurrentCharacterData().nHand = btHand;
        promotionCharacterData.GetCurrentCharacterData().nBackNumber = btBackNumber;
        promotionCharacterData.GetCurrentCharacterData().nShirtStyle = btShirtSyle;
        promotionCharacterData.GetCurrentCharacterData().nPantsStyle = btPantsStyle;
        promotionCharacterData.GetCurrentCharacterData().nRace =  btRace;
        promotionCharacterData.GetCurrentCharacterData().nMotionUID = (uint)btPlayerMotionIFUID;
        promotionCharacterData.GetCurrentCharacterData().nExPartsUID = (uint)btExPartsUID;
        // Slots 1, 2 and 3 are marked as batters.
        promotionCharacterData.GetCurrentCharacterData().bBatter = (btSlot == 1 || btSlot == 2 || btSlot == 3) ? true : false;
        promotionCharacterData.GetCurrentCharacterData().nPartsUID = partsUIDArr;

        // Loads the character from the values set above, before the position and pitch stats are
        // read.
        promotionCharacterData.Load(promotionCharacterData.GetCurrentCharacterData());


        // Position stats arrive as (index, value); each value is raised by 1 and capped at 100.
        byte nStatCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nStatCount; ++i)
        {
            byte btIndex = NETMANAGER.Read.ReadByte();
            byte btValue = NETMANAGER.Read.ReadByte();
            // Byte arithmetic: 99 becomes 100, 150 becomes 151 and is capped to 100, and 255 wraps
            // to 0.
            ++btValue;
            if (btValue >= 100)     btValue = 100;

            promotionCharacterData.GetCurrentCharacterData().btPositionValue[btIndex] = btValue;                
        }
        nStatCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nStatCount; ++i)
        {
            byte btIndex = NETMANAGER.Read.ReadByte();
            byte btValue = NETMANAGER.Read.ReadByte();
            ++btValue;
            if (btValue >= 100)     btValue = 100;

            promotionCharacterData.GetCurrentCharacterData().btPitchValue[btIndex] = btValue;
        }


        // Item indices for the card's equipment, applied after the item stats are reset.
        nStatCount = NETMANAGER.Read.ReadByte();
        int[] nItemIndex = new int[(int)nStatCount];
        for (int i = 0; i < nStatCount; ++i)
        {
            nItemIndex[i] = NETMANAGER.Read.ReadInt32();
        }

        promotionCharacterData.ResetItemStat();
        promotionCharacterData.SetEquipItem(nItemIndex);

        // Adds each total added stat to the promotion data's own player card, from C_STAMINA up to
        // MAX.
        for (PLAYERCARD_ADD_STAT i = PLAYERCARD_ADD_STAT.C_STAMINA; i < PLAYERCARD_ADD_STAT.MAX; ++i)
        {
            promotionCharacterData.GetPlayerCard().AddStatus(i, promotionCharacterData.GetTotalAddStat(i));            
        }

        // Registers the finished character with the promotion manager before its grade is updated.
        LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.AddOtherCharacterData(promotionCharacterData);

        promotionCharacterData.UpdatePlayerCardGrade();


        // ADD STAT
        PlayerCard playerCard = LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.GetPlayerCardtoCardID((uint)nCardID);
        // A missing card is still counted down, so the match starts once every card's info has come.
        if (playerCard == null)
        {
            GameUI.ActiveLoadingUI(false);
            Debug.LogError(string.Format("Not Found PlayerCard ({0})", nCardID));
            m_FixedCardCount--;
            if (m_FixedCardCount == 0)
            {
                Invoke("StartGame", 2.5f);
            }
            return;
        }

        // Copies each total added stat onto the opponent's card, one per entry of nAddStat.
        for (int i = 0; i < promotionCharacterData.GetCurrentCharacterData().nAddStat.Length; ++i)
        {
            playerCard.SetAddStatus((PLAYERCARD_ADD_STAT)i, promotionCharacterData.GetTotalAddStat((PLAYERCARD_ADD_STAT)i));     
        }
        
        // FULL_STAMINA
        BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();
        // Both stamina maxima are set from the card's common stamina, then filled.
        cardBaseInfo.initialize(playerCard.GetCardID(), true);
        playerCard.SetMaxLeagueStamina((int)cardBaseInfo.GetCommonStamina());
        playerCard.SetMaxStamina((int)cardBaseInfo.GetCommonStamina());
        playerCard.SetFullStamina();
        playerCard.SetLeagueFullStamina();

        // Start
        m_FixedCardCount--;

        // The last expected card starts the match after the same 2.5 second delay as
        // ANS_BATTLE_START.
        if (m_FixedCardCount == 0)
        {
            Invoke("StartGame", 2.5f);
        }
    }

}
