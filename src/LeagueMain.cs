/*
 * Runs the league lobby screen. It shows five panels, switched by bottom toggles: team ranking,
 * player and team records, a monthly schedule, monthly targets and a hall of fame. Start finds
 * scene objects by name, registers this object with the level and network managers and draws the
 * ranking panel. After that, OnBottomMenuClicked and MenuOpen rebuild whichever panel is chosen by
 * clearing its grid and instantiating prefabs from Resources, using data held by LEVEL_MANAGER.
 * Server replies come in through OnReceiveServerMessage. A simulated round keeps its player
 * results in fields until the end-game reply lets OnEndLeagueGame apply them and advance the
 * round.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Implementing INetwork lets NETMANAGER, once Start calls SetInterface(this), deliver connect,
/// disconnect and message callbacks to this object. Start uses LEVEL_MANAGER and NETMANAGER without
/// further checks, so the scene must contain objects named LevelManager and NetManager.
/// </summary>
public class LeagueMain : MonoBehaviourExtend, INetwork
{
	s_LevelManager LEVEL_MANAGER;
	
	s_NetManager NETMANAGER;
	
	/// <summary>
	/// eLMM_MAX is outside the valid range of UI_Menu indexes. Start replaces it with eLMM_LOBBY,
	/// and OnBottomMenuClicked then keeps it in step with the toggle that is on.
	/// </summary>
	private E_LEAGUE_MAIN_MENU	eCurrentMenu = E_LEAGUE_MAIN_MENU.eLMM_MAX;
	/// <summary>
	/// Index 0 holds the away team and index 1 the home team of my next match. SetTeamRankingInfo
	/// fills both with raw team uids (m_teamUID or the round's team field), so every comparison
	/// runs them through Utility.GetTeamUID first.
	/// </summary>
	private int[] nNextMatchTeamUID = new int[2];
	private byte[] btNextMatchPitcherRotation = new byte[2];//0:away, 1:home
	/// <summary>
	/// Set by SetTeamRankingInfo. OnEndLeagueGame uses it to choose which simulated result list
	/// counts as my team's, and OnStartGameClicked_Dev uses it to choose which entry of
	/// nNextMatchTeamUID to read.
	/// </summary>
	private bool bMyHomeGround = false;//true:me, false:opponent
	
	GameObject	UI_MissionPopup=null;

	GameObject mvpPopup = null;
	
	// Bottom Menu
	GameObject[]	UI_BottomBtn = null;
	
	GameObject[]	UI_Menu = null;
	
	/// <summary>
	/// Both month fields are reset to the current round's month by SetTeamRankingInfo. Only
	/// btScheduleMonth moves with the prev and next buttons. btNowMatchMonth stays fixed and marks
	/// up to which month the schedule needs round data from the server.
	/// </summary>
	byte 	btNowMatchMonth = 0;//최근 경기한 게임의 월.
	byte	btScheduleMonth = 0;//일정 표시 하는 월.
	
	
	// Record Mode
	GameObject UIButton_Left_Record;
	GameObject UIButton_Right_Record;
	GameObject	UIPopup_Setting;
	GameObject	UI_RecordScrollView;
	GameObject	UI_RecordGrid;
	GameObject	UI_Record_EveryOne;
	GameObject	UI_Record_Team;
	GameObject[]	UI_Record_RecordTitleToggle;
	GameObject[]	UI_Record_TeamTitleToggle; 
	string[]	UI_Record_RecordTitle = null;
	/// <summary>
	/// btRecordView, btRecordMode and btRecordPage together decide what SetRecordInfo draws. Each
	/// view handler below changes them as a set and resets the page to 1.
	/// </summary>
	byte	btRecordView = 0; //0:탑5, 1:전체목록, 2:자기팀만, 3:팀기록
	byte	btRecordMode = 0;//0:타자, 1:투수
	byte	btRecordPage = 1;//1:1페이지, 2:2페이지.
	BATTER_RANK_TYPE	eRecordEveryOne_BatterType = BATTER_RANK_TYPE.eBRT_AVG;
	PITCHER_RANK_TYPE	eRecordEveryOne_PitcherType = PITCHER_RANK_TYPE.ePRT_ERA;
	/// <summary>
	/// Holds 1 to 6, matching Toggle_TeamRecord_1 to _6. It stays 0 until OnTeamRecord sets it to 1
	/// or a team toggle is clicked.
	/// </summary>
	byte	btRecordTeam_Type = 0;
	[SerializeField]GameObject		Label_RecordPage;
	
	bool	bLoadRecord = false;
	
	/// <summary>
	/// The home and away lists of the pairing my team played, kept by OnStartLeagueGameSimulation
	/// until OnEndLeagueGame stores one of them and clears both.
	/// </summary>
	private List<PlayerGameResult> m_HomeResult;
	private List<PlayerGameResult>	m_AwayResult;
	
	/// <summary>
	/// Collects the results of every player not on my team across all five pairings of a simulated
	/// round. OnEndLeagueGame stores and clears it.
	/// </summary>
	private List<PlayerGameResult> m_OtherTeamResult;
	
	/// <summary>
	/// From my team's side: 1 for a win, 0 for a loss, 2 for a draw. It is set in
	/// OnStartLeagueGameSimulation.
	/// </summary>
	private int	nMyResult;
	
	bool	bDevWin = false;
	
	// Hall Of Fame Mode
	bool	m_bInit_HallOfFame = false;
	/// <summary>
	/// Hall-of-fame records built from A_LEAGUE_PLAYER_RECORD replies, one entry per card ID.
	/// m_bInit_HallOfFame ensures the request is sent only the first time the panel opens in this
	/// scene.
	/// </summary>
	List<RecordDataPlayer>	m_TotalPlayerRecord_Pitcher;
	List<RecordDataPlayer>	m_TotalPlayerRecord_Batter;

	[SerializeField] GameObject HallOfFameMode;
	[SerializeField] GameObject HallOfFame_SettingPopup;
	[SerializeField] GameObject[] HallOfFame_Button_Setting;
	[SerializeField] UIGrid HallOfFameMode_RankGrid;
	[SerializeField] UILabel HallOfFameMode_ModeName;
	[SerializeField] UILabel HallOfFameMode_Count;
	[SerializeField] GameObject HallOfFameMode_RankElement;
	[SerializeField] UILabel HallOfFameMode_Record;
	[SerializeField] UILabel HallOfFameMode_TitleText;
	[SerializeField] GameObject Label_MonthName;
	
	[SerializeField] GameObject Popup_OtherTeamSchedule;

	void Start()
	{
		// Level Manager 
		GameObject obj = GameObject.Find( "LevelManager" );
		if( obj )
		{
			LEVEL_MANAGER = obj.GetComponent<s_LevelManager>();
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			// Registers this component globally as the current game manager, next to the level
			// manager.
			GlobalData.SetGameManager(this);
		}
		
		// Net Manager 
		GameObject net = GameObject.Find( "NetManager" );
		if( net )
		{
			NETMANAGER = net.GetComponent<s_NetManager>();
			// From here on, server messages for this scene arrive in OnReceiveServerMessage.
			NETMANAGER.SetInterface( this );
		}
		
		GlobalUIManager.Instance.InitStart( GLOBALUI_TYPE.SEASON, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.BuildSeasonSeriesType());

		// Sends an N_GAME_SCENE packet whose whole payload is one byte. SerializeStart and
		// SerializeEnd must enclose every write of a packet.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)8 );
		NETMANAGER.Write.SerializeEnd();
	
		//Record Mode
		UIButton_Left_Record = GameObject.Find("Button_Left_Record");
		UIButton_Right_Record = GameObject.Find("Button_Right_Record");
		UIPopup_Setting = GameObject.Find("Popup_Setting");
		// GameObject.Find only returns active objects. The popup is therefore found first and
		// hidden second, and the menu panels below are hidden only after every lookup inside them
		// has run.
		UIPopup_Setting.SetActive(false);
		UI_RecordGrid = GameObject.Find("Record_Grid");
		UI_RecordScrollView = GameObject.Find("UI_Record_EveryOne_ScrollView");
		UI_Record_EveryOne = GameObject.Find("Record_EveryOne");
		UI_Record_Team = GameObject.Find("Record_Team");
		// Exactly nine title toggles, Toggle_Record_1 to _9, are stored at index i for name suffix
		// i+1. SetRecordEvenyOneTitle loops over all nine.
		UI_Record_RecordTitleToggle = new GameObject[9];
		for( int i = 0; i< 9; i++)
		{
			UI_Record_RecordTitleToggle[i] = GameObject.Find("Toggle_Record_" + (i+1));
		}

		// Six team-record toggles. Index i is on when btRecordTeam_Type equals i+1.
		UI_Record_TeamTitleToggle = new GameObject[(int)6];
		for( int i = 0; i< (int)6; i++)
		{
			UI_Record_TeamTitleToggle[i] = GameObject.Find("Toggle_TeamRecord_" + (i+1));
		}
		
		// Bottom Menu 
		UI_BottomBtn = new GameObject[(int)E_LEAGUE_MAIN_MENU.eLMM_MAX];
		UI_Menu = new GameObject[(int)E_LEAGUE_MAIN_MENU.eLMM_MAX];

		// This popup is a serialized reference rather than a Find result, so it can be hidden
		// before the lookups that follow.
		HallOfFame_SettingPopup.SetActive(false);
		
		UI_BottomBtn[(int)E_LEAGUE_MAIN_MENU.eLMM_LOBBY] = GameObject.Find( "Toggle_MainLobby" );
		UI_BottomBtn[(int)E_LEAGUE_MAIN_MENU.eLMM_RECORD] = GameObject.Find( "Toggle_Record" );
		UI_BottomBtn[(int)E_LEAGUE_MAIN_MENU.eLMM_SCHEDULE] = GameObject.Find( "Toggle_Schedule" );
		UI_BottomBtn[(int)E_LEAGUE_MAIN_MENU.eLMM_TARGET] = GameObject.Find( "Toggle_Target" );
		UI_BottomBtn[(int)E_LEAGUE_MAIN_MENU.eLMM_FAME] = GameObject.Find( "Toggle_Fame" );
		
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_LOBBY] = GameObject.Find( "RankingMode" );
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_RECORD] = GameObject.Find( "RecordMode" );
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_SCHEDULE] = GameObject.Find( "ScheduleMode" );
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_TARGET] = GameObject.Find( "TargetMode" );
		// The hall-of-fame panel comes from a serialized field, not from Find.
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_FAME] = HallOfFameMode;
		
		// Every panel except the lobby starts hidden. Later GameObject.Find calls for labels and
		// grids inside a panel only succeed while OnBottomMenuClicked has that panel active.
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_RECORD].SetActive(false);
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_SCHEDULE].SetActive(false);
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_TARGET].SetActive(false);
		UI_Menu[(int)E_LEAGUE_MAIN_MENU.eLMM_FAME].SetActive(false);

		
		eCurrentMenu = E_LEAGUE_MAIN_MENU.eLMM_LOBBY;

		m_OtherTeamResult = new List<PlayerGameResult>();

		// The ranking list must be sorted before SetTeamRankingInfo reads m_TeamRankList below.
		LEVEL_MANAGER.m_GameRankManager.TeamRankSort();

		// When the monthly player records are not cached yet, they are requested and the loading
		// overlay stays up until the A_LEAGUE_PLAYER_RECORD_MONTH reply hides it.
		if( !LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_bMonthlyRecordRecv )
		{
			
			GameUI.ActiveLoadingUI( true, string.Empty );

			LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_PLAYER_RECORD_MONTH();
		}
		
		SetTeamRankingInfo();

		LeagueData league = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

		bool bCheckMission = false;

		// If any of the three monthly targets is 0, the mission popup opens after half a second.
		// Invoke finds the method by its string name, so renaming OnLoadLeagueMission breaks this
		// call.
		for(int i=0;i<3;++i)
		{

			if( league.m_MonthlyTarget[(int)i] == 0)
				bCheckMission = true;
			
		}

		if( bCheckMission == true )
			Invoke("OnLoadLeagueMission", 0.5f);

		m_TotalPlayerRecord_Pitcher = new List<RecordDataPlayer>();
		m_TotalPlayerRecord_Batter = new List<RecordDataPlayer>();

		//DEV
		GameObject obj_Win = GameObject.Find("ButtonStartGame_Dev");
		obj_Win.SetActive(false);
		GameObject obj_Win_win = GameObject.Find("ButtonStartGame_Dev_win");
		obj_Win_win.SetActive(false);
	}
	void OnLoadLeagueMission()
	{
		// The popup is kept in UI_MissionPopup so the A_LEAGUE_MISSION reply can destroy it.
		UI_MissionPopup = Instantiate(Resources.Load("UI/League/UI_League_MonthMission")) as GameObject;

		UI_MissionPopup.GetComponent<LeagueMissionPopup>().InitializeLeagueMission( LEVEL_MANAGER , NETMANAGER );
		
		GameObject RootUI = GameObject.Find("UI Root");
		// Assigning transform.parent keeps the world scale, so localScale is set back to one to
		// fit the UI root's scaling.
		UI_MissionPopup.transform.parent = RootUI.transform;
		UI_MissionPopup.transform.localScale = Vector3.one;

	}

	//////////////////////////////////////////////////////////////////////////////////////
	
	void MenuOpen(E_LEAGUE_MAIN_MENU eMenu)
	{
		// Rebuilds the content of the panel that OnBottomMenuClicked has just activated. Opening
		// the record panel always starts at the top-five batter view on page 1.
		switch(eMenu)
		{
		case E_LEAGUE_MAIN_MENU.eLMM_LOBBY:
			SetTeamRankingInfo();
			break;
		case E_LEAGUE_MAIN_MENU.eLMM_RECORD:
			btRecordView = 0;
			btRecordMode = 0;
			btRecordPage = 1;
			UI_RecordGrid.SetActive(true);
			UI_Record_EveryOne.SetActive(false);
			UI_Record_Team.SetActive(false);
			SetRecordInfo();
			break;
		case E_LEAGUE_MAIN_MENU.eLMM_SCHEDULE:
			// Opens on the last month that was browsed, not necessarily the month of the next
			// match.
			SetScheduleInfo( btScheduleMonth );
			
			break;
		case E_LEAGUE_MAIN_MENU.eLMM_TARGET:
			SetTargetInfo();
			break;
		case E_LEAGUE_MAIN_MENU.eLMM_FAME:
			SetHallOfFameInfo();
			break;
		}
	}
	
	/// <summary>
	/// Builds one large record block for a batter category and adds it to _Grid. The entry at list
	/// index 0 gets a small player card with labels at PlayerCardPos. Entries 1 to 4 become rows in
	/// RecordTop_Grid ranked 2 to 5. For example, a list of seven fills the card and four rows and
	/// stops at i = 5.
	/// </summary>
	private void SetRecordElementBatter(BATTER_RANK_TYPE eRankType, GameObject _Grid)
	{
		
		GameObject obj = Instantiate(Resources.Load("UI/League/UI_LeagueRecord_L")) as GameObject;
		
		BPlayerCardTBL pPlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		
		BPlayerTBL pPlayerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		
		List<RecordDataPlayer> list = null;
		
		// The rank order comes entirely from the list that BatterRankComparer returns. This method
		// only cuts it to five entries.
		LEVEL_MANAGER.m_GameRankManager.BatterRankComparer(eRankType, false, out list, false);
		
		GameObject topGrid = obj.transform.FindChild("RecordTop_Grid").gameObject;
		
		GameObject posPlayerCard = obj.transform.FindChild("PlayerCardPos").gameObject;
		
		string szRecordType = string.Empty;
		switch(eRankType)
		{
		case BATTER_RANK_TYPE.eBRT_AVG :							szRecordType = "타율왕";							break;
		case BATTER_RANK_TYPE.eBRT_HR :							szRecordType = "홈런왕";							break;
		case BATTER_RANK_TYPE.eBRT_RBI :							szRecordType = "타점왕";							break;
		case BATTER_RANK_TYPE.eBRT_HIT :							szRecordType = "안타왕";							break;
		case BATTER_RANK_TYPE.eBRT_SB :							szRecordType = "도루왕";							break;
		case BATTER_RANK_TYPE.eBRT_RUNS :							szRecordType = "득점왕";							break;
		}
			
		GameObject label_title = obj.transform.FindChild("Label_Title").gameObject;
		label_title.GetComponent<UILabel>().text = szRecordType;
		
		// With no ranked players, only the category title stays visible and the block is added to
		// the grid without card or rows.
		if(list.Count==0)
		{
			GameObject PlayerCard_Spr = obj.transform.FindChild("PlayerCardPos/Sprite").gameObject;
			GameObject PlayerCard_Grade = obj.transform.FindChild("PlayerCardPos/Label_Grade").gameObject;
			GameObject PlayerCard_Team = obj.transform.FindChild("PlayerCardPos/Label_Team").gameObject;
			GameObject PlayerCard_Record = obj.transform.FindChild("PlayerCardPos/Label_Record").gameObject;
			GameObject PlayerCard_PlayerName = obj.transform.FindChild("PlayerCardPos/Label_Name").gameObject;
			
			PlayerCard_PlayerName.SetActive(false);
			PlayerCard_Grade.SetActive(false);
			PlayerCard_Team.SetActive(false);
			PlayerCard_Record.SetActive(false);
			PlayerCard_Spr.SetActive(false);
			
			obj.transform.localPosition = _Grid.transform.position;
			obj.transform.parent = _Grid.transform;
			obj.transform.localScale = Vector3.one;
			
			return;

		}
		
		for(int i=0;i<list.Count;++i)
		{
			if(i>=5)
				break;
			
			
			BPlayerCard pBPlayerCard = null;
			
			BPlayer pBPlayer = null;
			
			// These table lookups only feed the debug log. The displayed name and grade come from
			// BPlayerCardBaseInfo.
			if(pPlayerCardTBL.FindFromTBL((uint)list[i].m_nPlayerCardUID, out pBPlayerCard))
			{
				if(pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
				{
					Debug.LogWarning("타율 Ranking " + (i+1) + "위, 팀:" + list[i].m_TeamUID + ", 선수:" + pBPlayer.m_Name + ",기록:" + string.Format("{0:F3}",list[i].GetTotalRecord().GetAVG() ));
				}
					
			}
			
			string szRecordValue = string.Empty;
			// The average uses three decimals, so 0.31234 shows as "0.312". Counting categories
			// print the whole stored value.
			switch(eRankType)
			{
			case BATTER_RANK_TYPE.eBRT_AVG :									szRecordValue = string.Format("{0:F3}",list[i].GetTotalRecord().GetAVG() );					break;
			case BATTER_RANK_TYPE.eBRT_HR :									szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();				break;
			case BATTER_RANK_TYPE.eBRT_RBI :									szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();					break;
			case BATTER_RANK_TYPE.eBRT_HIT :									szRecordValue = list[i].GetTotalRecord().GetHits().ToString();									break;
			case BATTER_RANK_TYPE.eBRT_SB :									szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();				break;
			case BATTER_RANK_TYPE.eBRT_RUNS :									szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.RUNS).ToString();					break;
			}
			
			
			// The card labels call GetTeamName with one argument, while the smaller rows pass true
			// as a second argument.
			if(i==0)
			{
				GameObject objCard = Instantiate( Resources.Load("UI/PlayerCard/PlayerCard_Small")) as GameObject;
				
				BPlayerCardBaseInfo pInfo = new BPlayerCardBaseInfo();
				
				pInfo.initialize( (uint)list[i].m_nPlayerCardUID, true );
				
				PlayerCardDisplay2015.DisplayPlayerCard_Small(objCard, pInfo);
								
				objCard.transform.parent = posPlayerCard.transform;
				objCard.transform.localPosition = Vector3.zero;
				objCard.transform.localScale = Vector3.one;

				GameObject PlayerCard_PlayerName = obj.transform.FindChild("PlayerCardPos/Label_Name").gameObject;
				GameObject PlayerCard_Grade = obj.transform.FindChild("PlayerCardPos/Label_Grade").gameObject;
				GameObject PlayerCard_Team = obj.transform.FindChild("PlayerCardPos/Label_Team").gameObject;
				GameObject PlayerCard_Record = obj.transform.FindChild("PlayerCardPos/Label_Record").gameObject;
				
				PlayerCard_Record.GetComponent<UILabel>().text = szRecordValue;
				PlayerCard_Team.GetComponent<UILabel>().text = Utility.GetTeamName((KBO_TEAM)list[i].m_TeamUID);
				PlayerCard_Grade.GetComponent<UILabel>().text = pInfo.GetGrade().ToString();
				PlayerCard_PlayerName.GetComponent<UILabel>().text = pInfo.GetPlayerName2();

				
			}
			else
			{
				GameObject objTop = Instantiate(Resources.Load("UI/League/UI_LeagueRecord_S")) as GameObject;
				
				GameObject PlayerName_Label = objTop.transform.FindChild("Label_Name").gameObject;
				GameObject Grade_Label = objTop.transform.FindChild("Label_Grade").gameObject;
				GameObject TeamName_Label = objTop.transform.FindChild("Label_Team").gameObject;
				GameObject Value_Label = objTop.transform.FindChild("Label_Record").gameObject;
				GameObject Rank_Label = objTop.transform.FindChild("Label_Rank").gameObject;
				
				BPlayerCardBaseInfo pInfo = new BPlayerCardBaseInfo();
				
				pInfo.initialize( (uint)list[i].m_nPlayerCardUID, true );
				
				Rank_Label.GetComponent<UILabel>().text = (i + 1).ToString();
				Value_Label.GetComponent<UILabel>().text = szRecordValue;
				TeamName_Label.GetComponent<UILabel>().text = Utility.GetTeamName((KBO_TEAM)list[i].m_TeamUID, true);
				Grade_Label.GetComponent<UILabel>().text = pInfo.GetGrade().ToString();
				PlayerName_Label.GetComponent<UILabel>().text = pInfo.GetPlayerName2();
				
				// The row is placed at the grid's position before being parented. Scale is then
				// reset, because reparenting keeps the world scale.
				objTop.transform.localPosition = topGrid.transform.position;
				objTop.transform.parent = topGrid.transform;
				objTop.transform.localScale = Vector3.one;
				
				
			}
			
		}
		
		// Repositioning happens at once, before the block itself is added to _Grid.
		topGrid.GetComponent<UIGrid>().Reposition();
		
		obj.transform.position = _Grid.transform.position;
		obj.transform.parent = _Grid.transform;
		obj.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Works the same way as SetRecordElementBatter for a pitcher category: a card for the entry at
	/// index 0, rows for the next four entries, and early return on an empty list. The ePRT_ERA and
	/// ePRT_WHIP values use two decimals, so 3.456 shows as "3.46".
	/// </summary>
	private void SetRecordElementPitcher(PITCHER_RANK_TYPE eRankType, GameObject _Grid)
	{
		
		GameObject obj = Instantiate(Resources.Load("UI/League/UI_LeagueRecord_L")) as GameObject;
		
		BPlayerCardTBL pPlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		
		BPlayerTBL pPlayerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		
		List<RecordDataPlayer> list = null;
		
		// The rank order comes from PitcherRankComparer. Only the first five entries are drawn.
		LEVEL_MANAGER.m_GameRankManager.PitcherRankComparer(eRankType, false, out list, false);
		
		GameObject topGrid = obj.transform.FindChild("RecordTop_Grid").gameObject;
		
		GameObject posPlayerCard = obj.transform.FindChild("PlayerCardPos").gameObject;
		
		string szRecordType = string.Empty;
		switch(eRankType)
		{
		case PITCHER_RANK_TYPE.ePRT_WIN :							szRecordType = "다승왕";							break;
		case PITCHER_RANK_TYPE.ePRT_ERA :							szRecordType = "방어율왕";						break;
		case PITCHER_RANK_TYPE.ePRT_SO :							szRecordType = "삼진왕";							break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :							szRecordType = "홀드왕";							break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :							szRecordType = "세이브왕";						break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :							szRecordType = "WHIP";							break;
		}
		
		GameObject label_title = obj.transform.FindChild("Label_Title").gameObject;
		label_title.GetComponent<UILabel>().text = szRecordType;
		
		if(list.Count==0)
		{
			GameObject PlayerCard_Spr = obj.transform.FindChild("PlayerCardPos/Sprite").gameObject;
			GameObject PlayerCard_Grade = obj.transform.FindChild("PlayerCardPos/Label_Grade").gameObject;
			GameObject PlayerCard_Team = obj.transform.FindChild("PlayerCardPos/Label_Team").gameObject;
			GameObject PlayerCard_Record = obj.transform.FindChild("PlayerCardPos/Label_Record").gameObject;
			GameObject PlayerCard_PlayerName = obj.transform.FindChild("PlayerCardPos/Label_Name").gameObject;
			
			PlayerCard_PlayerName.SetActive(false);
			PlayerCard_Grade.SetActive(false);
			PlayerCard_Team.SetActive(false);
			PlayerCard_Record.SetActive(false);
			PlayerCard_Spr.SetActive(false);
			
			obj.transform.position = _Grid.transform.position;
			obj.transform.parent = _Grid.transform;
			obj.transform.localScale = Vector3.one;
			
			return;
			
		}
		
		for(int i=0;i<list.Count;++i)
		{
			if(i>=5)
				break;
			
			
			BPlayerCard pBPlayerCard = null;
			
			BPlayer pBPlayer = null;
			
			if(pPlayerCardTBL.FindFromTBL((uint)list[i].m_nPlayerCardUID, out pBPlayerCard))
			{
				if(pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
				{
					Debug.LogWarning("타율 Ranking " + (i+1) + "위, 팀:" + list[i].m_TeamUID + ", 선수:" + pBPlayer.m_Name + ",기록:" + string.Format("{0:F3}",list[i].GetTotalRecord().GetAVG() ));
				}
				
			}
			
			string szRecordValue = string.Empty;
			switch(eRankType)
			{
			case PITCHER_RANK_TYPE.ePRT_WIN :			szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN).ToString();							break;
			case PITCHER_RANK_TYPE.ePRT_ERA :			szRecordValue = string.Format("{0:F2}",list[i].GetTotalRecord().GetERA() );									break;
			case PITCHER_RANK_TYPE.ePRT_SO :			szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();						break;
			case PITCHER_RANK_TYPE.ePRT_HOLD :			szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).ToString();									break;
			case PITCHER_RANK_TYPE.ePRT_SAVE :			szRecordValue = list[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).ToString();								break;
			case PITCHER_RANK_TYPE.ePRT_WHIP :			szRecordValue = string.Format("{0:F2}",list[i].GetTotalRecord().GetWHIP() );									break;
			}
			
			
			if(i==0)
			{
				GameObject objCard = Instantiate( Resources.Load("UI/PlayerCard/PlayerCard_Small")) as GameObject;
				
				BPlayerCardBaseInfo pInfo = new BPlayerCardBaseInfo();
				
				pInfo.initialize( (uint)list[i].m_nPlayerCardUID, true );
				
				PlayerCardDisplay2015.DisplayPlayerCard_Small(objCard, pInfo);

				objCard.transform.parent = posPlayerCard.transform;
				objCard.transform.localPosition = Vector3.zero;
				objCard.transform.localScale = Vector3.one;
				
				GameObject PlayerCard_PlayerName = obj.transform.FindChild("PlayerCardPos/Label_Name").gameObject;
				GameObject PlayerCard_Grade = obj.transform.FindChild("PlayerCardPos/Label_Grade").gameObject;
				GameObject PlayerCard_Team = obj.transform.FindChild("PlayerCardPos/Label_Team").gameObject;
				GameObject PlayerCard_Record = obj.transform.FindChild("PlayerCardPos/Label_Record").gameObject;
				
				PlayerCard_Record.GetComponent<UILabel>().text = szRecordValue;
				PlayerCard_Team.GetComponent<UILabel>().text = Utility.GetTeamName((KBO_TEAM)list[i].m_TeamUID);
				PlayerCard_Grade.GetComponent<UILabel>().text = pInfo.GetGrade().ToString();

				PlayerCard_PlayerName.GetComponent<UILabel>().text = pInfo.GetPlayerName2();
				
				
			}
			else
			{
				GameObject objTop = Instantiate(Resources.Load("UI/League/UI_LeagueRecord_S")) as GameObject;
				
				GameObject PlayerName_Label = objTop.transform.FindChild("Label_Name").gameObject;
				GameObject Grade_Label = objTop.transform.FindChild("Label_Grade").gameObject;
				GameObject TeamName_Label = objTop.transform.FindChild("Label_Team").gameObject;
				GameObject Value_Label = objTop.transform.FindChild("Label_Record").gameObject;
				GameObject Rank_Label = objTop.transform.FindChild("Label_Rank").gameObject;
				
				BPlayerCardBaseInfo pInfo = new BPlayerCardBaseInfo();
				
				pInfo.initialize( (uint)list[i].m_nPlayerCardUID, true );
				
				Value_Label.GetComponent<UILabel>().text = szRecordValue;
				TeamName_Label.GetComponent<UILabel>().text = Utility.GetTeamName((KBO_TEAM)list[i].m_TeamUID, true);
				Grade_Label.GetComponent<UILabel>().text = pInfo.GetGrade().ToString();
				PlayerName_Label.GetComponent<UILabel>().text = pInfo.GetPlayerName2();
				Rank_Label.GetComponent<UILabel>().text = (i + 1).ToString();
				
				objTop.transform.position = topGrid.transform.position;
				objTop.transform.parent = topGrid.transform;
				objTop.transform.localScale = Vector3.one;
				
				
			}
			
		}
		
		topGrid.GetComponent<UIGrid>().Reposition();
		
		obj.transform.position = _Grid.transform.position;
		obj.transform.parent = _Grid.transform;
		obj.transform.localScale = Vector3.one;
	}
	
	
	
	/// <summary>
	/// There are only two pages, so these handlers only switch between 1 and 2 and do nothing when
	/// already there. The page applies to whichever record view is active.
	/// </summary>
	public void OnRecordPageMovePrev()
	{
		if(btRecordPage==1)
			return;
		
		btRecordPage = 1;
		
		SetRecordInfo();
	}
	
	public void OnRecordPageMoveNext()
	{
		if(btRecordPage==2)
			return;
		
		btRecordPage = 2;
		
		SetRecordInfo();
	}
     
     // Sorting
		 public void OnRecordTeamSortClicked( GameObject obj )
		 {
           // The team column toggles are named Toggle_TeamRecord_N, and the sort type comes from
           // that name.
           GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT); 
                string strTemp = obj.name;
                
                // "Toggle_TeamRecord_" is 18 characters long, so index 18 holds the digit. For
                // "Toggle_TeamRecord_3" it reads "3". Only one-digit suffixes work. A shorter name
                // makes Substring throw, and a non-digit makes int.Parse throw.
                strTemp = strTemp.Substring(18, 1);
                int nTemp = int.Parse(strTemp);
                
							  btRecordTeam_Type = (byte)nTemp;

						SetRecordInfo();
		}
     
     
     public void OnRecordSortClicked( GameObject obj )
		 {
           GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT); 
                string strTemp = obj.name;
                
                // "Toggle_Record_" is 14 characters long, so "Toggle_Record_7" yields 7. That
                // position is mapped to a rank type for the current mode and page. For a batter on
                // page 1, position 7 gives eBRT_SINGLE_HIT.
                strTemp = strTemp.Substring(14, 1);
                int nTemp = int.Parse(strTemp);
                
                
		// Only the rank type of the current mode changes. The other mode keeps its last choice.
		if(btRecordMode == 0)
			eRecordEveryOne_BatterType = CalcRecordTitleClickedPosBatter(nTemp);
		else if(btRecordMode == 1)
			eRecordEveryOne_PitcherType = CalcRecordTitleClickedPosPitcher(nTemp);
		
		SetRecordInfo();
	}
	
	/// <summary>
	/// Each view handler closes the settings popup and returns early when this view and mode are
	/// already shown. Otherwise it sets view, mode and page 1, shows the matching container and
	/// redraws. View 0 uses UI_RecordGrid, views 1 and 2 use UI_Record_EveryOne, and view 3 uses
	/// UI_Record_Team.
	/// </summary>
	public void OnTop5Batter()
	{
		UIPopup_Setting.SetActive(false);
		if(btRecordMode== 0 && btRecordView == 0)
			return;
		
		btRecordView = 0;
		UI_RecordGrid.SetActive(true);
		UI_Record_EveryOne.SetActive(false);
		UI_Record_Team.SetActive(false);
		btRecordMode = 0;
		btRecordPage = 1;
		SetRecordInfo();

	}
	
	public void OnTop5Pitcher()
	{	
		UIPopup_Setting.SetActive(false);
		if(btRecordMode== 1 && btRecordView == 0)
			return;
		
		btRecordView = 0;
		UI_RecordGrid.SetActive(true);
		UI_Record_EveryOne.SetActive(false);
		UI_Record_Team.SetActive(false);
		btRecordMode = 1;
		btRecordPage = 1;
		SetRecordInfo();
		
	}
	
	public void OnAllBatter()
	{
		UIPopup_Setting.SetActive(false);
		if(btRecordMode== 0 && btRecordView == 1)
			return;

		btRecordPage = 1;
		btRecordView = 1;
		btRecordMode = 0;
		UI_Record_EveryOne.SetActive(true);
		UI_RecordGrid.SetActive(false);
		UI_Record_Team.SetActive(false);
		
		SetRecordInfo();
	}
	
	public void OnAllPitcher()
	{
		UIPopup_Setting.SetActive(false);
		if(btRecordMode== 1 && btRecordView == 1)
			return;

		btRecordPage = 1;
		btRecordView = 1;
		btRecordMode = 1;
		UI_Record_EveryOne.SetActive(true);
		UI_RecordGrid.SetActive(false);
		UI_Record_Team.SetActive(false);
		
		SetRecordInfo();
	}
	
	public void OnMyTeamBatter()
	{
		UIPopup_Setting.SetActive(false);
		if(btRecordMode== 0 && btRecordView == 2)
			return;

		btRecordPage = 1;
		btRecordView = 2;
		btRecordMode = 0;
		UI_Record_EveryOne.SetActive(true);
		UI_RecordGrid.SetActive(false);
		UI_Record_Team.SetActive(false);
		
		SetRecordInfo();

	}
	
	public void OnMyTeamPitcher()
	{
		UIPopup_Setting.SetActive(false);
		if(btRecordMode== 1 && btRecordView == 2)
			return;

		btRecordPage = 1;
		btRecordView = 2;
		btRecordMode = 1;
		UI_Record_EveryOne.SetActive(true);
		UI_RecordGrid.SetActive(false);
		UI_Record_Team.SetActive(false);
		
		SetRecordInfo();

	}
	
	/// <summary>
	/// Switching to team records always starts at type 1, the first team toggle. That also keeps
	/// SetRecordInfo from running with the initial value 0.
	/// </summary>
	public void OnTeamRecord()
	{
		UIPopup_Setting.SetActive(false);
		if(btRecordView == 3)
			return;
		
		btRecordPage = 1;
		btRecordView = 3;
		btRecordTeam_Type = 1;
		UI_Record_EveryOne.SetActive(false);
		UI_RecordGrid.SetActive(false);
		UI_Record_Team.SetActive(true);

		SetRecordInfo();
	}
	
	public void OnClickSettingRecordMode()
	{
		UIPopup_Setting.SetActive(true);
		
	}
	
	/// <summary>
	/// Builds the header text as the view name and the mode name joined by " / ". The team view
	/// returns its name alone, because team records are not split into batters and pitchers.
	/// </summary>
	private string BuildRecordType()
	{
		string szRecordViewType = string.Empty;
		switch(btRecordView)
		{
		case 0 :			szRecordViewType = "TOP5";			break;
		case 1 :			szRecordViewType = "전체보기";		break;
		case 2 :				szRecordViewType = "내팀보기";		break;
		case 3 :			szRecordViewType = "팀기록";			return szRecordViewType;
		}
		
		string szRecordModelType = string.Empty;
		switch(btRecordMode)
		{
		case 0:			szRecordModelType = "타자";				break;
		case 1:			szRecordModelType = "투수";				break;
		}
		
		
		return szRecordViewType + " / " + szRecordModelType;
	}
	
	
	
	/// <summary>
	/// Redraws the record panel for the current view, mode and page. The loading overlay is raised
	/// and dropped around this build, which runs within this one call.
	/// </summary>
	private void SetRecordInfo()
	{
		// The rank manager rebuilds its lists before any comparer below reads them. SetTargetInfo
		// makes the same call with true instead of false.
		LEVEL_MANAGER.m_GameRankManager.SetRankList(false);
		// Find only reaches this label while RecordMode is active, which holds because MenuOpen
		// and the record handlers run only after the panel is shown.
		GameObject label = GameObject.Find("Label_RecordDPTitle");
		label.GetComponent<UILabel>().text = BuildRecordType();

		GameUI.ActiveLoadingUI(true, string.Empty);
		bLoadRecord = true;
		
		switch(btRecordView)
		{
		case 0:
			UIButton_Left_Record.SetActive(true);
			UIButton_Right_Record.SetActive(true);
			Label_RecordPage.SetActive(true);
			// Top-five view: each page is made of three category blocks, stacked in UI_RecordGrid
			// after the old ones are cleared.
			Utility.ClearGridList( UI_RecordGrid.GetComponent<UIGrid>());
			switch(btRecordMode)
			{
			case 0:
				switch(btRecordPage)
				{
				case 1:
					{
						Label_RecordPage.GetComponent<UILabel>().text = "PAGE 1/2";
						
						SetRecordElementBatter(BATTER_RANK_TYPE.eBRT_AVG, UI_RecordGrid);
						SetRecordElementBatter(BATTER_RANK_TYPE.eBRT_HR, UI_RecordGrid);
						SetRecordElementBatter(BATTER_RANK_TYPE.eBRT_RBI, UI_RecordGrid);
						
					}
					break;
				case 2:
					{
						Label_RecordPage.GetComponent<UILabel>().text = "PAGE 2/2";
						
						SetRecordElementBatter(BATTER_RANK_TYPE.eBRT_HIT, UI_RecordGrid);
						SetRecordElementBatter(BATTER_RANK_TYPE.eBRT_SB, UI_RecordGrid);
						SetRecordElementBatter(BATTER_RANK_TYPE.eBRT_RUNS, UI_RecordGrid);
						
						
					}
					break;
				}
				break;
				
			case 1:
				switch(btRecordPage)
				{
				case 1:
					{
						Label_RecordPage.GetComponent<UILabel>().text = "PAGE 1/2";
						
						SetRecordElementPitcher(PITCHER_RANK_TYPE.ePRT_WIN, UI_RecordGrid);
						SetRecordElementPitcher(PITCHER_RANK_TYPE.ePRT_ERA, UI_RecordGrid);
						SetRecordElementPitcher(PITCHER_RANK_TYPE.ePRT_SO, UI_RecordGrid);
					}
					break;
				case 2:
					{
						Label_RecordPage.GetComponent<UILabel>().text = "PAGE 2/2";					
						SetRecordElementPitcher(PITCHER_RANK_TYPE.ePRT_HOLD, UI_RecordGrid);
						SetRecordElementPitcher(PITCHER_RANK_TYPE.ePRT_SAVE, UI_RecordGrid);
						SetRecordElementPitcher(PITCHER_RANK_TYPE.ePRT_WHIP, UI_RecordGrid);
						
						
					}
					break;
				}
				
				break;
			}
			// repositionNow asks the grid to lay out its children later, unlike the immediate
			// Reposition calls inside the block builders.
			UI_RecordGrid.GetComponent<UIGrid>().repositionNow = true;
			
			
			break;
		case 1:
		case 2:
			UIButton_Left_Record.SetActive(true);
			UIButton_Right_Record.SetActive(true);
			Label_RecordPage.SetActive(true);
			
			// Views 1 and 2 share one grid. The page label reads "PAGE 1/2" or "PAGE 2/2", and the
			// titles must be set before the rows so the highlighted toggle matches the sort type.
			GameObject gridEveryOne = GameObject.Find("UI_Record_EveryOne_Grid");
			Utility.ClearGridList(gridEveryOne.GetComponent<UIGrid>());
			
			
			SetRecordEvenyOneTitle();
			Label_RecordPage.GetComponent<UILabel>().text = "PAGE " + btRecordPage + "/2";
			switch(btRecordMode)
			{
			case 0:
				// Passes true as bMyTeam only for view 2, so view 1 lists every team's players and
				// view 2 only my team's.
				SetRecordElementBatterEveryOne(eRecordEveryOne_BatterType, btRecordView==1?false:true, gridEveryOne, btRecordPage);
				break;
			case 1:
				SetRecordElementPitcherEveryOne(eRecordEveryOne_PitcherType, btRecordView==1?false:true, gridEveryOne, btRecordPage);
				break;
			}
			
			
			gridEveryOne.GetComponent<UIGrid>().repositionNow = true;
			// Scrolls the list back to its start so a new sort or page is not shown mid-scroll.
			UI_RecordScrollView.GetComponent<UIScrollView>().ResetScrollPosotion(0f, 0f);
			
			
			
			break;
		case 3:
			UIButton_Left_Record.SetActive(false);
			UIButton_Right_Record.SetActive(false);
			Label_RecordPage.SetActive(false);
			
			// The team view has no pages, so the page controls are hidden. Only the toggle for the
			// current btRecordTeam_Type is switched on.
			for(int i=0; i<6; ++i)
			{
				if(i + 1 == btRecordTeam_Type)
				{
					UI_Record_TeamTitleToggle[i].GetComponent<UIToggle>().value = true;
				}
				else
				{
					UI_Record_TeamTitleToggle[i].GetComponent<UIToggle>().value = false;
				}
			}
			
			
			GameObject gridTeam = GameObject.Find("RecordTeam_Grid");
			Utility.ClearGridList(gridTeam.GetComponent<UIGrid>());
			
			List<RecordDataPlayer> listRank = null;
			
			// Types 1 to 5 sort by a batting rank type and type 6 by pitcher ERA. listRank is set
			// only for types 1 to 6, and OnTeamRecord ensures at least 1.
			switch(btRecordTeam_Type)
			{
			case 1:
				LEVEL_MANAGER.m_GameRankManager.BatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, false, out listRank, true);
				break;
			case 2:
				LEVEL_MANAGER.m_GameRankManager.BatterRankComparer(BATTER_RANK_TYPE.eBRT_HIT, false, out listRank, true);
				break;
			case 3:
				LEVEL_MANAGER.m_GameRankManager.BatterRankComparer(BATTER_RANK_TYPE.eBRT_HR, false, out listRank, true);
				break;
			case 4:
				LEVEL_MANAGER.m_GameRankManager.BatterRankComparer(BATTER_RANK_TYPE.eBRT_RBI, false, out listRank, true);
				break;
			case 5:
				LEVEL_MANAGER.m_GameRankManager.BatterRankComparer(BATTER_RANK_TYPE.eBRT_SB, false, out listRank, true);
				break;
			case 6:
				LEVEL_MANAGER.m_GameRankManager.PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_ERA, false, out listRank, true);
				break;
			}
			
			Vector3 position = Vector3.zero;
			for(int i=0; i<listRank.Count; ++i)
			{
				
				
				
				GameObject objTop = Instantiate(Resources.Load("UI/League/UI_LeagueRecord_Team")) as GameObject;
				
				GameObject Rank_Label = objTop.transform.FindChild("Label_Rank").gameObject;
				GameObject TeamName_Label = objTop.transform.FindChild("Label_TitleName").gameObject;
				GameObject TeamLogo_Texture = objTop.transform.FindChild("Texture_logo").gameObject;
				GameObject bg_Sprite = objTop.transform.FindChild("Sprite_bg").gameObject;
				
				Rank_Label.GetComponent<UILabel>().text = (i + 1).ToString();
				TeamName_Label.GetComponent<UILabel>().text = Utility.GetTeamName((KBO_TEAM)listRank[i].m_TeamUID);
				// Logo indexes run one above the team enum value, so team value 0 loads logo 1. A
				// missing texture leaves the prefab's image in place.
				Texture tLogo = Utility.GetTeamLogoTexture((uint)listRank[i].m_TeamUID+1,TEAM_LOGO_SIZE.eTLS_I);
				if( tLogo != null )
				{
					TeamLogo_Texture.GetComponent<UITexture>().mainTexture = tLogo;
				}
				
				// Alternates row shading: even rows use alpha 0.3 and odd rows 0.5, so row 0 is
				// lighter than row 1.
				if(i%2!=0)
				{
					bg_Sprite.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.5f);
				}
				else
				{
					bg_Sprite.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.3f);
				}
				
				
				// Six fixed columns, Label_Record_1 to _6. Three of them show raw m_Record slots
				// read by index, and the others use computed values.
				for(int nRecord=0; nRecord<6; ++nRecord)
				{
					GameObject record_Label = objTop.transform.FindChild("Label_Record_" + (nRecord + 1).ToString()).gameObject;
					switch(nRecord)
					{
					case 0:
						record_Label.GetComponent<UILabel>().text = string.Format("{0:F3}",listRank[i].GetTotalRecord().GetAVG() );
						break;
					case 1:
						record_Label.GetComponent<UILabel>().text = listRank[i].GetTotalRecord().GetHits().ToString();
						break;
					case 2:
						record_Label.GetComponent<UILabel>().text = listRank[i].GetTotalRecord().m_Record[6].ToString();
						break;
					case 3:
						record_Label.GetComponent<UILabel>().text = listRank[i].GetTotalRecord().m_Record[9].ToString();
						break;
					case 4:
						record_Label.GetComponent<UILabel>().text = listRank[i].GetTotalRecord().m_Record[12].ToString();
						break;
					case 5:
						record_Label.GetComponent<UILabel>().text = string.Format("{0:F2}",listRank[i].GetTotalRecord().GetERA() );
						break;
					}
				}

				// Each row starts at the previous row's world position. The grid reposition below
				// then sets the final layout.
				objTop.transform.position = position;
				objTop.transform.parent = gridTeam.transform;
				objTop.transform.localScale = Vector3.one;
				position = objTop.transform.position;
			}
						
			
			gridTeam.GetComponent<UIGrid>().repositionNow = true;
			
			
			
			break;
		}
		
		GameUI.ActiveLoadingUI(false, string.Empty);
	}
	
	/// <summary>
	/// Turns a clicked column position (1 to 9) into a batter rank type for the current page. It
	/// returns eBRT_NONE when the mode is not batter or the position is out of range. The order
	/// must match the titles in SetRecordEvenyOneTitle and the inverse table in
	/// CalcRecordTitleSelectIndex.
	/// </summary>
	private BATTER_RANK_TYPE CalcRecordTitleClickedPosBatter(int nPos)
	{
		switch(btRecordMode)
		{
		case 0:
			if(btRecordPage==1)
			{
				switch(nPos)
				{
				case 1:		return BATTER_RANK_TYPE.eBRT_GAME;
				case 2:		return BATTER_RANK_TYPE.eBRT_BATS;
				case 3:		return BATTER_RANK_TYPE.eBRT_AVG;
				case 4:		return BATTER_RANK_TYPE.eBRT_RBI;
				case 5:		return BATTER_RANK_TYPE.eBRT_HIT;
					
				case 6:		return BATTER_RANK_TYPE.eBRT_HR;
				case 7:		return BATTER_RANK_TYPE.eBRT_SINGLE_HIT;
				case 8:		return BATTER_RANK_TYPE.eBRT_DOUBLE_HIT;
				case 9:		return BATTER_RANK_TYPE.eBRT_TRIPLE_HIT;
				}
			}
			else
			{
				switch(nPos)
				{
				case 1:		return BATTER_RANK_TYPE.eBRT_RUNS;
				case 2:		return BATTER_RANK_TYPE.eBRT_SB;
				case 3:		return BATTER_RANK_TYPE.eBRT_SB_FAIL;
				case 4:		return BATTER_RANK_TYPE.eBRT_BALLS;
				case 5:		return BATTER_RANK_TYPE.eBRT_STRIKEOUT;
					
				case 6:		return BATTER_RANK_TYPE.eBRT_OBP;
				case 7:		return BATTER_RANK_TYPE.eBRT_SLG;
				case 8:		return BATTER_RANK_TYPE.eBRT_OPS;
				case 9:		return BATTER_RANK_TYPE.eBRT_S_GP;
				}
			}
			break;
		}
		return BATTER_RANK_TYPE.eBRT_NONE;
	}
	
	/// <summary>
	/// The pitcher counterpart of CalcRecordTitleClickedPosBatter. It returns ePRT_NONE for batter
	/// mode or a position outside 1 to 9.
	/// </summary>
	private PITCHER_RANK_TYPE CalcRecordTitleClickedPosPitcher(int nPos)
	{
		switch(btRecordMode)
		{
		case 1:
			if(btRecordPage==1)
			{
				switch(nPos)
				{
				case 1:		return PITCHER_RANK_TYPE.ePRT_GAME;
				case 2:		return PITCHER_RANK_TYPE.ePRT_INNING;
				case 3:		return PITCHER_RANK_TYPE.ePRT_ERA;
				case 4:		return PITCHER_RANK_TYPE.ePRT_WIN;
				case 5:		return PITCHER_RANK_TYPE.ePRT_LOSE;
					
				case 6:		return PITCHER_RANK_TYPE.ePRT_SAVE;
				case 7:		return PITCHER_RANK_TYPE.ePRT_HOLD;
				case 8:		return PITCHER_RANK_TYPE.ePRT_QS;
				case 9:		return PITCHER_RANK_TYPE.ePRT_SO;
					
				}
			}
			else
			{
				switch(nPos)
				{
				case 1:		return PITCHER_RANK_TYPE.ePRT_BB;
				case 2:		return PITCHER_RANK_TYPE.ePRT_KBB;
				case 3:		return PITCHER_RANK_TYPE.ePRT_RUN;
				case 4:		return PITCHER_RANK_TYPE.ePRT_HITS;
				case 5:		return PITCHER_RANK_TYPE.ePRT_HOMERUN;
					
				case 6:		return PITCHER_RANK_TYPE.ePRT_SHO;
				case 7:		return PITCHER_RANK_TYPE.ePRT_CG;
				case 8:		return PITCHER_RANK_TYPE.ePRT_WHIP;
				case 9:		return PITCHER_RANK_TYPE.ePRT_S_GP;
				}
			}
			break;
		}
		return PITCHER_RANK_TYPE.ePRT_NONE;
	}
	
	
	
	/// <summary>
	/// The inverse of the two click mappings: it gives the 0-based column of the current sort type
	/// on the current page. A type from the other page gives -1 and no toggle is highlighted. For
	/// example, the default eBRT_AVG gives 2 on page 1 and -1 on page 2, while the list stays
	/// sorted by it.
	/// </summary>
	private int CalcRecordTitleSelectIndex()
	{
		switch(btRecordMode)
		{
		case 0:
			if(btRecordPage==1)
			{
				switch(eRecordEveryOne_BatterType)
				{
				case BATTER_RANK_TYPE.eBRT_GAME:				return 0;
				case BATTER_RANK_TYPE.eBRT_BATS:			return 1;
				case BATTER_RANK_TYPE.eBRT_AVG:			return 2;
				case BATTER_RANK_TYPE.eBRT_RBI:			return 3;
				case BATTER_RANK_TYPE.eBRT_HIT:				return 4;
					
				case BATTER_RANK_TYPE.eBRT_HR:			return 5;
				case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:			return 6;
				case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:			return 7;
				case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:			return 8;
				}
			}
			else
			{
				switch(eRecordEveryOne_BatterType)
				{
				case BATTER_RANK_TYPE.eBRT_RUNS:				return 0;
				case BATTER_RANK_TYPE.eBRT_SB:			return 1;
				case BATTER_RANK_TYPE.eBRT_SB_FAIL:			return 2;
				case BATTER_RANK_TYPE.eBRT_BALLS:			return 3;
				case BATTER_RANK_TYPE.eBRT_STRIKEOUT:			return 4;
					
				case BATTER_RANK_TYPE.eBRT_OBP:			return 5;
				case BATTER_RANK_TYPE.eBRT_SLG:			return 6;
				case BATTER_RANK_TYPE.eBRT_OPS:			return 7;
				case BATTER_RANK_TYPE.eBRT_S_GP:		return 8;
				}
			}
			break;
			
		case 1:
			if(btRecordPage==1)
			{
				switch(eRecordEveryOne_PitcherType)
				{
				case PITCHER_RANK_TYPE.ePRT_GAME:		return 0;
				case PITCHER_RANK_TYPE.ePRT_INNING:		return 1;
				case PITCHER_RANK_TYPE.ePRT_ERA:		return 2;
				case PITCHER_RANK_TYPE.ePRT_WIN:		return 3;
				case PITCHER_RANK_TYPE.ePRT_LOSE:		return 4;
					
				case PITCHER_RANK_TYPE.ePRT_SAVE:		return 5;
				case PITCHER_RANK_TYPE.ePRT_HOLD:		return 6;
				case PITCHER_RANK_TYPE.ePRT_QS:		return 7;
				case PITCHER_RANK_TYPE.ePRT_SO:		return 8;
					
				}
			}
			else
			{
				switch(eRecordEveryOne_PitcherType)
				{
				case PITCHER_RANK_TYPE.ePRT_BB:			return 0;
				case PITCHER_RANK_TYPE.ePRT_KBB:		return 1;
				case PITCHER_RANK_TYPE.ePRT_RUN:		return 2;
				case PITCHER_RANK_TYPE.ePRT_HITS:		return 3;
				case PITCHER_RANK_TYPE.ePRT_HOMERUN:	return 4;
					
				case PITCHER_RANK_TYPE.ePRT_SHO:		return 5;
				case PITCHER_RANK_TYPE.ePRT_CG:		return 6;
				case PITCHER_RANK_TYPE.ePRT_WHIP:		return 7;
				case PITCHER_RANK_TYPE.ePRT_S_GP:	return 8;
				}
			}
			break;
		}
		
		return -1;
	}
	
	/// <summary>
	/// Writes the nine column titles for the current mode and page and highlights the sorted
	/// column. Title order, click mapping and the column values in the EveryOne row builders must
	/// stay aligned position by position.
	/// </summary>
	private void SetRecordEvenyOneTitle()
	{
		switch(btRecordMode)
		{
		case 0:
			if(btRecordPage==1)
			{
				UI_Record_RecordTitle = new string[9] {"경기", "타수", "타율", "타점", "안타", "홈런", "1루타", "2루타", "3루타"};
			}
			else
			{
				UI_Record_RecordTitle = new string[9] {"득점", "도루", "도루실패", "사사구", "삼진", "출루율", "장타율", "OPS", "시즌GP"};
			}
			break;
		case 1:
			if(btRecordPage==1)
			{
				UI_Record_RecordTitle = new string[9] {"경기", "이닝","방어율", "승", "패", "세이브", "홀드", "QS", "탈삼진"};
			}
			else
			{
				UI_Record_RecordTitle = new string[9] {"사사구", "K/BB", "실점", "피안타", "피홈런", "완봉", "완투", "WHIP", "시즌GP"};
			}
			break;
		}
		
		int nSeletIndex = CalcRecordTitleSelectIndex ();
		for(int i=0; i< 9; i++)
		{
			GameObject label = UI_Record_RecordTitleToggle[i].transform.FindChild("Label").gameObject;
			label.GetComponent<UILabel>().text = UI_Record_RecordTitle[i];
			if(i==nSeletIndex)
			{
				UI_Record_RecordTitleToggle[i].GetComponent<UIToggle>().value = true;
			}
			else
			{
				UI_Record_RecordTitleToggle[i].GetComponent<UIToggle>().value = false;
			}
		}
	}
	
	/// <summary>
	/// Adds one row per ranked pitcher to _Grid, with no five-entry limit. Each row gets rank,
	/// grade and name, the team logo, and nine values for nPage 1 or 2. Any other page number
	/// leaves the value labels as they are in the prefab.
	/// </summary>
	private void SetRecordElementPitcherEveryOne(PITCHER_RANK_TYPE eRankType, bool bMyTeam, GameObject _Grid, int nPage)
	{
		
		BPlayerCardTBL pPlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		
		BPlayerTBL pPlayerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		
		List<RecordDataPlayer> list = null;
		
		LEVEL_MANAGER.m_GameRankManager.PitcherRankComparer(eRankType, bMyTeam, out list, false);
		
		for(int i=0;i<list.Count;++i)
		{
			
			BPlayerCard pBPlayerCard = null;
			
			BPlayer pBPlayer = null;
			
			// The table lookups only log an error when a card's player is missing. Display data
			// comes from BPlayerCardBaseInfo.
			if(pPlayerCardTBL.FindFromTBL((uint)list[i].m_nPlayerCardUID, out pBPlayerCard))
			{
				if(!pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
				{
					Debug.LogError("SetRecordElementBatterEveryOne PlayerCardUID:" + list[i].m_nPlayerCardUID);
				}
				
			}
			
			GameObject objTop = Instantiate(Resources.Load("UI/League/UI_LeagueRecord_EveryOne")) as GameObject;
			
			GameObject Rank_Label = objTop.transform.FindChild("Label_Rank").gameObject;
			GameObject TitleName_Label = objTop.transform.FindChild("Label_TitleName").gameObject;
			GameObject TeamName_Texture = objTop.transform.FindChild("Texture_logo").gameObject;
			GameObject bg_Sprite = objTop.transform.FindChild("Sprite_bg").gameObject;
			
			BPlayerCardBaseInfo pInfo = new BPlayerCardBaseInfo();
			
			pInfo.initialize( (uint)list[i].m_nPlayerCardUID, true );
			
			Rank_Label.GetComponent<UILabel>().text = string.Format("{0}", (i + 1));
			TitleName_Label.GetComponent<UILabel>().text = pInfo.GetGrade().ToString() + " " + pInfo.GetPlayerName2();
			Texture tLogo = Utility.GetTeamLogoTexture((uint)list[i].m_TeamUID+1,TEAM_LOGO_SIZE.eTLS_I);
			if( tLogo != null )
			{
				TeamName_Texture.GetComponent<UITexture>().mainTexture = tLogo;
			}
			
			
			if(i%2!=0)
			{
				
				bg_Sprite.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.5f);
			}
			else
			{
				bg_Sprite.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.3f);
			}
			
			switch(nPage)
			{
			case 1:
				
				// Columns Label_Record_1 to _9 follow the page's title order. Most show raw
				// m_Record slots by index, while innings and ERA use computed getters.
				for(int nRecord=0; nRecord< 9; ++nRecord)
				{
					GameObject record_Label = objTop.transform.FindChild("Label_Record_" + (nRecord + 1).ToString()).gameObject;
					switch(nRecord)
					{
					case 0: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[1].ToString(); break;
							
					case 1: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().GetInning(); break;
							
					case 2: record_Label.GetComponent<UILabel>().text = string.Format("{0:F2}", list[i].GetTotalRecord().GetERA());	 break;
							
					case 3: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[21].ToString(); break;
							
					case 4: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[22].ToString(); break;
							
					case 5: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[23].ToString(); break;
							
					case 6: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[24].ToString(); break;
							
					case 7: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[20].ToString(); break;
							
					case 8: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[31].ToString(); break;
							
					}
				}
				break;
			case 2:
				for(int nRecord=0; nRecord< 9; ++nRecord)
				{
					GameObject record_Label = objTop.transform.FindChild("Label_Record_" + (nRecord + 1).ToString()).gameObject;
					switch(nRecord)
					{
					case 0: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[30].ToString(); break;
							
					// K/BB is shown with one decimal, WHIP with two.
					case 1: record_Label.GetComponent<UILabel>().text = string.Format("{0:F1}" , list[i].GetTotalRecord().GetKBB()); break;
							
					case 2: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[32].ToString(); break;
							
					case 3: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[28].ToString(); break;
							
					case 4: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[29].ToString(); break;
							
					case 5: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[27].ToString(); break;
							
					case 6: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[26].ToString(); break;
							
					case 7: record_Label.GetComponent<UILabel>().text = string.Format("{0:F2}" , list[i].GetTotalRecord().GetWHIP());break;
							
					case 8: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[0].ToString(); break;
							
					}
				}
				break;
			}
			
			
			objTop.transform.position = _Grid.transform.position;
			objTop.transform.parent = _Grid.transform;
			objTop.transform.localScale = Vector3.one;
		}
		
	}
	
	/// <summary>
	/// The batter counterpart of SetRecordElementPitcherEveryOne. It draws one row per ranked
	/// batter, with nine page-specific values per row.
	/// </summary>
	private void SetRecordElementBatterEveryOne(BATTER_RANK_TYPE eRankType, bool bMyTeam, GameObject _Grid, int nPage)
	{
		
		BPlayerCardTBL pPlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		
		BPlayerTBL pPlayerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		
		List<RecordDataPlayer> list = null;
		
		LEVEL_MANAGER.m_GameRankManager.BatterRankComparer(eRankType, bMyTeam, out list, false);
		
		for(int i=0;i<list.Count;++i)
		{
			
			BPlayerCard pBPlayerCard = null;
			
			BPlayer pBPlayer = null;
			
			if(pPlayerCardTBL.FindFromTBL((uint)list[i].m_nPlayerCardUID, out pBPlayerCard))
			{
				if(!pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
				{
					Debug.LogError("SetRecordElementBatterEveryOne PlayerCardUID:" + list[i].m_nPlayerCardUID);
				}
				
			}
			
			BPlayerCardBaseInfo pInfo = new BPlayerCardBaseInfo();
			
			pInfo.initialize( (uint)list[i].m_nPlayerCardUID, true );
			
			GameObject objTop = Instantiate(Resources.Load("UI/League/UI_LeagueRecord_EveryOne")) as GameObject;
			
			GameObject Rank_Label = objTop.transform.FindChild("Label_Rank").gameObject;
			GameObject TitleName_Label = objTop.transform.FindChild("Label_TitleName").gameObject;
			GameObject TeamName_Texture = objTop.transform.FindChild("Texture_logo").gameObject;
			GameObject bg_Sprite = objTop.transform.FindChild("Sprite_bg").gameObject;
			
			Rank_Label.GetComponent<UILabel>().text = (i + 1).ToString();
			TitleName_Label.GetComponent<UILabel>().text = pInfo.GetGrade().ToString() + " " + pInfo.GetPlayerName2();
			Texture tLogo = Utility.GetTeamLogoTexture((uint)list[i].m_TeamUID+1,TEAM_LOGO_SIZE.eTLS_I);
			if( tLogo != null )
			{
				TeamName_Texture.GetComponent<UITexture>().mainTexture = tLogo;
			}
			
			if(i%2!=0)
			{
				bg_Sprite.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.5f);
			}
			else
			{
				bg_Sprite.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.3f);
			}
			
			switch(nPage)
			{
			case 1:
				
				for(int nRecord=0; nRecord< 9; ++nRecord)
				{
					GameObject record_Label = objTop.transform.FindChild("Label_Record_" + (nRecord + 1).ToString()).gameObject;
					switch(nRecord)
					{
					case 0: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[1].ToString();								break;
							
					case 1: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().GetAB().ToString();	break;
							
					case 2: record_Label.GetComponent<UILabel>().text = string.Format("{0:F3}", list[i].GetTotalRecord().GetAVG());							break;
							
					case 3: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[9].ToString(); break;
							
					case 4: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().GetHits().ToString(); break;
							
					case 5: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[6].ToString(); break;
							
					case 6: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[3].ToString(); break;
							
					case 7: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[4].ToString(); break;
							
					case 8: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[5].ToString(); break;
							
					}
				}
				break;
			case 2:
				for(int nRecord=0; nRecord< 9; ++nRecord)
				{
					GameObject record_Label = objTop.transform.FindChild("Label_Record_" + (nRecord + 1).ToString()).gameObject;
					switch(nRecord)
					{
					case 0: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[10].ToString(); break;
							
					case 1: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[12].ToString(); break;
							
					// This column is the difference of two slots. With slot 11 at 5 and slot 12 at
					// 3 it shows 2.
					case 2: record_Label.GetComponent<UILabel>().text = (list[i].GetTotalRecord().m_Record[11] - list[i].GetTotalRecord().m_Record[12]).ToString(); break;
							
					case 3: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[7].ToString(); break;
							
					case 4:  record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[8].ToString(); break;
							
					// OBP, SLG and OPS use three decimals, as the average does.
					case 5: record_Label.GetComponent<UILabel>().text = string.Format("{0:F3}",list[i].GetTotalRecord().GetOBP() );	break;
							
					case 6: record_Label.GetComponent<UILabel>().text = string.Format("{0:F3}",list[i].GetTotalRecord().GetSLG() );	break;
							
					case 7: record_Label.GetComponent<UILabel>().text = string.Format("{0:F3}",list[i].GetTotalRecord().GetOPS() );		 break;
							
					case 8: record_Label.GetComponent<UILabel>().text = list[i].GetTotalRecord().m_Record[0].ToString(); break;
							
					
							
					}
				}
				break;
			}
			
			objTop.transform.position = _Grid.transform.position;
			objTop.transform.parent = _Grid.transform;
			objTop.transform.localScale = Vector3.one;
		}
		
	}
	
	
	/// <summary>
	/// Draws a calendar for btCurrentMonth, with weeks starting on Sunday. There are leading blank
	/// cells up to the 1st, then one cell per day, then trailing blanks that fill the last week.
	/// Each non-Monday day from league start uses the next round index, starting from the first
	/// round of the month. Past rounds show their score and open OnSelectSchedule. The next match
	/// day gets a marker, and later days show no result.
	/// </summary>
	private void SetScheduleInfo( byte btCurrentMonth )
	{
		
		
		GameObject gridSchedule = GameObject.Find("Schedule_Grid");
		Utility.ClearGridList(gridSchedule.GetComponent<UIGrid>());
		
		LeagueData league = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		
		// The first pairing of the current round gives the date of the next match.
		RoundInfo roundInfo = league.m_RoundInfo[league.m_LeagueRound];
		
		// The league start date comes from round 0. Both dates use a fixed year, so comparisons
		// only work within one season.
		DateTime leagueStartTime = new DateTime(2015, league.m_RoundInfo[0].m_TeamRoundInfo[0].m_month, league.m_RoundInfo[0].m_TeamRoundInfo[0].m_day);

		byte matchDay = roundInfo.m_TeamRoundInfo[0].m_day;
		byte matchMonth = roundInfo.m_TeamRoundInfo[0].m_month;
		DateTime leagueCurrentTime = new DateTime(2015, matchMonth, matchDay);
		
		DateTime time = new DateTime(2015, btCurrentMonth, 1);
		
		// DayOfWeek runs from Sunday = 0 to Saturday = 6. If the 1st is a Wednesday, three blank
		// cells come first.
		int nEmpty= (int)time.DayOfWeek;
		int nEmptyCount = 0;
		DayOfWeek _lastDay = (DayOfWeek)0;
		
		Debug.LogWarning("nowMonth=" + btCurrentMonth);
		Label_MonthName.GetComponent<UILabel>().text = "2015년 " + btCurrentMonth + "월 경기일정";

 		byte nCurrentRound = league.GetRoundInfoMonth(btCurrentMonth);
		
		KBO_TEAM myTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		while (time.Month == btCurrentMonth)
		{
			GameObject obj = (GameObject)Instantiate(Resources.Load("UI/League/UI_LeagueSchedule"));
			// Leading blanks do not advance time. nEmptyCount is raised instead, so the loop
			// returns to the same date until all blanks are drawn.
			if( nEmpty>nEmptyCount)
			{
				GameObject gameInfo = obj.transform.FindChild("DisplayGroup").gameObject;

				GameObject button_schedule = obj.transform.FindChild("Button_Schedule").gameObject;
				// A zero-size collider plus the Disabled state makes the cell impossible to click.
				button_schedule.GetComponent<BoxCollider>().size = Vector3.zero;
				button_schedule.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);

				gameInfo.SetActive(false);

				obj.transform.position = gridSchedule.transform.position;
				obj.transform.parent = gridSchedule.transform;
				obj.transform.localScale = Vector3.one;
				GameObject sprite_empty = obj.transform.FindChild("Button_Schedule/Background").gameObject;
				sprite_empty.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.1f);
				
				++nEmptyCount;
			}//지난 달 처음 비는 곳 누르지 못하게.
			else if(leagueStartTime > time) //리그 시작되기 전.
			{
				// Days before league start show only the day number and cannot be clicked.
				GameObject noCommingGame = obj.transform.FindChild("DisplayGroup/MatchResultGroup").gameObject;
				GameObject restInfo = obj.transform.FindChild("DisplayGroup/RestInfoGroup").gameObject;
				
				GameObject button_schedule = obj.transform.FindChild("Button_Schedule").gameObject;
				button_schedule.GetComponent<BoxCollider>().size = Vector3.zero;
				button_schedule.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
				noCommingGame.SetActive(false);
				restInfo.SetActive(false);
				
				GameObject scheduleDay = obj.transform.FindChild("DisplayGroup/Label_Schedule_Day").gameObject;
				scheduleDay.GetComponent<UILabel>().text = time.Day.ToString();

				obj.transform.position = gridSchedule.transform.position;
				obj.transform.parent = gridSchedule.transform;
				obj.transform.localScale = Vector3.one;
				
				_lastDay = time.DayOfWeek;
				time = time.AddDays(1);
			}//다음 달 혼 때, 리그 끝.
			else if(league.GetLeagueMaxRound()<=nCurrentRound)
			{
				
				// nCurrentRound rises with each game day, so once the rounds run out within a
				// month, the remaining days land here and show only the day number.
				GameObject noCommingGame = obj.transform.FindChild("DisplayGroup/MatchResultGroup").gameObject;
				GameObject restInfo = obj.transform.FindChild("DisplayGroup/RestInfoGroup").gameObject;
				
				GameObject button_schedule = obj.transform.FindChild("Button_Schedule").gameObject;
				button_schedule.GetComponent<BoxCollider>().size = Vector3.zero;
				button_schedule.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
				noCommingGame.SetActive(false);
				restInfo.SetActive(false);
				
				GameObject scheduleDay = obj.transform.FindChild("DisplayGroup/Label_Schedule_Day").gameObject;
				scheduleDay.GetComponent<UILabel>().text = time.Day.ToString();
				
				obj.transform.position = gridSchedule.transform.position;
				obj.transform.parent = gridSchedule.transform;
				obj.transform.localScale = Vector3.one;
				
				_lastDay = time.DayOfWeek;
				time = time.AddDays(1);
			}
			else
			{
				GameObject scheduleDay = obj.transform.FindChild("DisplayGroup/Label_Schedule_Day").gameObject;
				scheduleDay.GetComponent<UILabel>().text = time.Day.ToString();
				
				GameObject rest_result = obj.transform.FindChild("DisplayGroup/RestInfoGroup").gameObject;
				GameObject match_result = obj.transform.FindChild("DisplayGroup/MatchResultGroup").gameObject;
				
				// _lastDay records the weekday of the most recent real day, which decides how many
				// trailing blanks are needed.
				_lastDay = time.DayOfWeek;
				
				// No games on Monday
				if(_lastDay==DayOfWeek.Monday)
				{
					// A Monday keeps the rest display and uses up no round index. The calendar
					// therefore assumes exactly one round per non-Monday day.
					match_result.SetActive(false);
				}
				else
				{
					GameObject matchScore = obj.transform.FindChild("DisplayGroup/MatchResultGroup/Label_Schedule_Score").gameObject;
					GameObject matchResult = obj.transform.FindChild("DisplayGroup/MatchResultGroup/Sprite_Schedule_Result").gameObject;
					GameObject nextmatch = obj.transform.FindChild("DisplayGroup/MatchResultGroup/Spirte_NextNatch").gameObject;
					rest_result.SetActive(false);
					
					KBO_TEAM opponentTeam = KBO_TEAM.eKT_NONE;
					RoundInfo matchResultRoundInfo = league.m_RoundInfo[nCurrentRound];
					
					string szMatchScore = string.Empty;
					
					byte nMatchResult = 0;//0:패, 1:승, 2:무

					for(int i=0; i<5; ++i)
					{
						if(Utility.GetTeamUID(matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeam)==myTeam)
						{
							if(matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeamScore==matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeamScore)
							{
								nMatchResult = 2;
							}
							else if(matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeamScore<matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeamScore)
							{
								nMatchResult = 1;
							}

							szMatchScore = matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeamScore + " : " + matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeamScore;
							opponentTeam = Utility.GetTeamUID(matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeam);
							break;
						}
						else if(Utility.GetTeamUID(matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeam)==myTeam)
						{
							if(matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeamScore==matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeamScore)
							{
								nMatchResult = 2;
							}
							else if(matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeamScore>matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeamScore)
							{
								nMatchResult = 1;
							}

							szMatchScore = matchResultRoundInfo.m_TeamRoundInfo[i].m_awayTeamScore + " : " + matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeamScore;
							opponentTeam = Utility.GetTeamUID(matchResultRoundInfo.m_TeamRoundInfo[i].m_homeTeam);
							break;
						}

					}
					
					GameObject opponentLogo = obj.transform.FindChild("DisplayGroup/MatchResultGroup/Texture").gameObject;
					// If my team is in none of the five pairings, opponentTeam stays eKT_NONE and
					// the logo lookup uses that value plus one.
					Texture tLogo = Utility.GetTeamLogoTexture((uint)opponentTeam+1,TEAM_LOGO_SIZE.eTLS_I);
					if( tLogo != null )
					{
						opponentLogo.GetComponent<UITexture>().mainTexture = tLogo;
					}
					
					// The next match day shows only the next-match marker.
					if(matchDay==time.Day && matchMonth == time.Month)
					{
						matchScore.SetActive(false);
						matchResult.SetActive(false);
					}
					else
					{
						nextmatch.SetActive(false);
						
						// Days after the next match show no score. Earlier days become clickable,
						// and their name carries the round index.
						if(leagueCurrentTime<time)
						{
							matchScore.SetActive(false);
							matchResult.SetActive(false);
						}
						else
						{
						
							// The "schedule_" prefix and round number in the name are what
							// OnSelectSchedule parses to find the round.
							obj.name = "schedule_" + nCurrentRound;
							GameObject button = obj.transform.FindChild("Button_Schedule").gameObject;
							EventDelegate delegate_button = new EventDelegate();
							// SetEx binds obj as the argument, so the click calls OnSelectSchedule
							// with this cell.
							delegate_button.SetEx(this, "OnSelectSchedule", obj );
							
							EventDelegate.Add(button.GetComponent<UIButton>().onClick, delegate_button);
							
							matchScore.GetComponent<UILabel>().text = szMatchScore;
							
							if(nMatchResult==0)
							{
								matchResult.GetComponent<UISprite>().spriteName = "TXT_LOSE";
							}
							else if(nMatchResult==1)
							{
								matchResult.GetComponent<UISprite>().spriteName = "TXT_WIN";						
							}
							else if(nMatchResult==2)
							{
								matchResult.GetComponent<UISprite>().spriteName = "TXT_DRAW"; 
							}
						}
					}
					
					++nCurrentRound;
				}
				
				time = time.AddDays(1);
				
				obj.transform.position = gridSchedule.transform.position;
				obj.transform.parent = gridSchedule.transform;
				obj.transform.localScale = Vector3.one;
			}
			
		}
		
		
		// Fills the last week up to Saturday. A month ending on a Thursday (4) adds two blank
		// cells, and one ending on a Saturday adds none.
		for(int i=0;i<(6-(int)_lastDay );++i)
		{
			GameObject objEmpty = (GameObject)Instantiate(Resources.Load("UI/League/UI_LeagueSchedule"));
			
			GameObject gameInfo = objEmpty.transform.FindChild("DisplayGroup").gameObject;
			
			GameObject button_schedule = objEmpty.transform.FindChild("Button_Schedule").gameObject;
			button_schedule.GetComponent<BoxCollider>().size = Vector3.zero;
			button_schedule.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);

			gameInfo.SetActive(false);
			
			GameObject sprite_empty = objEmpty.transform.FindChild("Button_Schedule/Background").gameObject;
			sprite_empty.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.1f);
			objEmpty.transform.position = gridSchedule.transform.position;
			objEmpty.transform.parent = gridSchedule.transform;
			objEmpty.transform.localScale = Vector3.one;
		}
		
		gridSchedule.GetComponent<UIGrid>().Reposition();
	}


	/// <summary>
	/// Opens the popup with the results of the other pairings of one past round. The round index
	/// comes from the clicked cell's name set in SetScheduleInfo.
	/// </summary>
	public void OnSelectSchedule( GameObject _obj )
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		Popup_OtherTeamSchedule.SetActive(true);
		
		string strRound = _obj.name;
		// "schedule_" is 9 characters long. For "schedule_12" the length is 11, so Substring(9, 2)
		// yields "12".
		int nLength = strRound.Length - 9;
		strRound = strRound.Substring(9, nLength);
		
		int nRound = int.Parse( strRound );
		
		GameObject gridOtherTeamSchedule = Popup_OtherTeamSchedule.transform.FindChild("OtherTeamSchedule").gameObject;
		GameObject labelTitle = Popup_OtherTeamSchedule.transform.FindChild("PopupSchedule_title").gameObject;
		
		Utility.ClearGridList(gridOtherTeamSchedule.GetComponent<UIGrid>());
		
		LeagueData league = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		
		RoundInfo roundInfo = league.m_RoundInfo[nRound];
		
		labelTitle.GetComponent<UILabel>().text = "2015년 " + roundInfo.m_TeamRoundInfo[0].m_month + "월" + roundInfo.m_TeamRoundInfo[0].m_day + "일 경기결과";
		
		KBO_TEAM myTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		BTeamTBL pTeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		
		BCommonGroundTBL pCommonGroundTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
		
		BPlayerCard pBPlayerCard = null;
		
		BPlayer pBPlayer = null;
		
		BPlayerCardTBL pPlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		
		BPlayerTBL pPlayerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		
		// Pairings that include my team are skipped, so at most four rows appear.
		for(int i=0; i<5; ++i)
		{
			bool bTeamHome = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_homeTeam) == myTeam?true:false;
			
			bool bTeamAway = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_awayTeam) == myTeam?true:false;
			
			if(bTeamHome || bTeamAway)
				continue;
			
			GameObject objAway = Instantiate(Resources.Load("UI/League/UI_League_OtherMatchResult2")) as GameObject;
			
			GameObject AwayScore_Label = objAway.transform.FindChild("AwayGroup/Label_Score").gameObject;
			GameObject AwayPitcherName_Label = objAway.transform.FindChild("AwayGroup/Label_PitcherName").gameObject;
			GameObject AwayPitcher_Label = objAway.transform.FindChild("AwayGroup/Label_Pitcher").gameObject;
			GameObject HomeScore_Label = objAway.transform.FindChild("HomeGroup/Label_Score").gameObject;
			GameObject HomePitcherName_Label = objAway.transform.FindChild("HomeGroup/Label_PitcherName").gameObject;
			GameObject HomePitcher_Label = objAway.transform.FindChild("HomeGroup/Label_Pitcher").gameObject;
			
			AwayScore_Label.GetComponent<UILabel>().text = roundInfo.m_TeamRoundInfo[i].m_awayTeamScore.ToString();
			HomeScore_Label.GetComponent<UILabel>().text = roundInfo.m_TeamRoundInfo[i].m_homeTeamScore.ToString();
			
			GameObject AwayLogo_Texture = objAway.transform.FindChild("AwayGroup/Texture").gameObject;
			GameObject HomeLogo_Texture = objAway.transform.FindChild("HomeGroup/Texture").gameObject;
			
			Texture tLogo = Utility.GetTeamLogoTexture((uint)Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_awayTeam)+1,TEAM_LOGO_SIZE.eTLS_L);
			if( tLogo != null )
			{
				AwayLogo_Texture.GetComponent<UITexture>().mainTexture = tLogo;
			}
			
			tLogo = Utility.GetTeamLogoTexture((uint)Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_homeTeam)+1,TEAM_LOGO_SIZE.eTLS_L);
			if( tLogo != null )
			{
				HomeLogo_Texture.GetComponent<UITexture>().mainTexture = tLogo;
			}
			
			string loserPitcher = string.Empty;
			string winPitcher = string.Empty;
			AwayPitcher_Label.GetComponent<UILabel>().text = string.Empty;
			HomePitcher_Label.GetComponent<UILabel>().text = string.Empty;
			AwayPitcherName_Label.GetComponent<UILabel>().text = string.Empty;
			HomePitcherName_Label.GetComponent<UILabel>().text = string.Empty;
			// Home win: the m_winPitcher name goes to the home side and the m_losePitcher name to
			// the away side.
			if(roundInfo.m_TeamRoundInfo[i].m_awayTeamScore < roundInfo.m_TeamRoundInfo[i].m_homeTeamScore)
			{
				if(pPlayerCardTBL.FindFromTBL(roundInfo.m_TeamRoundInfo[i].m_winPitcher, out pBPlayerCard))
				{
					if(pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
					{
						winPitcher = pBPlayer.m_Name;
					}
				}
				
				if(pPlayerCardTBL.FindFromTBL(roundInfo.m_TeamRoundInfo[i].m_losePitcher, out pBPlayerCard))
				{
					if(pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
					{
						loserPitcher = pBPlayer.m_Name;
					}
				}
				
				AwayPitcher_Label.GetComponent<UILabel>().text = "패전투수";
				HomePitcher_Label.GetComponent<UILabel>().text = "승리투수";
			}
			
			// Away win: the same two name variables swap sources. winPitcher and loserPitcher
			// track the home and away side, not the result, so the winning pitcher's name always
			// sits under the side labelled as winner. A draw leaves all four pitcher labels empty.
			if(roundInfo.m_TeamRoundInfo[i].m_awayTeamScore > roundInfo.m_TeamRoundInfo[i].m_homeTeamScore)
			{
				if(pPlayerCardTBL.FindFromTBL(roundInfo.m_TeamRoundInfo[i].m_winPitcher, out pBPlayerCard))
				{
					if(pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
					{
						loserPitcher = pBPlayer.m_Name;
					}
				}
				
				if(pPlayerCardTBL.FindFromTBL(roundInfo.m_TeamRoundInfo[i].m_losePitcher, out pBPlayerCard))
				{
					if(pPlayerTBL.FindFromTBL((uint)pBPlayerCard.m_PlayerUID, out pBPlayer))
					{
						winPitcher = pBPlayer.m_Name;
					}
				}
				
				AwayPitcher_Label.GetComponent<UILabel>().text = "승리투수";
				HomePitcher_Label.GetComponent<UILabel>().text = "패전투수";
			}
			
			AwayPitcherName_Label.GetComponent<UILabel>().text = loserPitcher;
			HomePitcherName_Label.GetComponent<UILabel>().text = winPitcher;
			                                                                     
			GameObject loaction_Label = objAway.transform.FindChild("Label_Stadium").gameObject;
			loaction_Label.GetComponent<UILabel>().text = string.Empty;
			
			BTeam pBTeam = null;
			// The stadium name comes from the home team's home ground. If either lookup fails, the
			// label stays empty.
			if(pTeamTBL.FindFromTBL(roundInfo.m_TeamRoundInfo[i].m_homeTeam, out pBTeam))
			{
				BCommonGround pCommonGround = null;
				if(pCommonGroundTBL.FindFromTBL(pBTeam.m_HomeGround, out pCommonGround))
				{
					loaction_Label.GetComponent<UILabel>().text = pCommonGround.m_Name;
				}
			}
			
			objAway.transform.position = Vector3.zero;
			objAway.transform.parent = gridOtherTeamSchedule.transform;
			objAway.transform.localScale = Vector3.one;
			
		}
		
		gridOtherTeamSchedule.GetComponent<UIGrid>().repositionNow = true;
	}

	public void OnCloseSchedule()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		Popup_OtherTeamSchedule.SetActive(false);
	}
	
	/// <summary>
	/// Shows one card for each of the three monthly targets found in the goal table. Target ids not
	/// found are skipped. Progress and pass or fail come from IsSuccessGoal checked against my
	/// team's total record.
	/// </summary>
	private void SetTargetInfo()
	{
		// Rank data is rebuilt before GetTeamRecord reads my team's totals.
		LEVEL_MANAGER.m_GameRankManager.SetRankList(true);
		GameObject gridTarget = GameObject.Find("UI_Target_Grid");
		Utility.ClearGridList(gridTarget.GetComponent<UIGrid>());
		
		BLeagueGoalTBL pTableGoal = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_GOAL_TBL) as BLeagueGoalTBL;
		
		RecordDataPlayer pResultTeam = LEVEL_MANAGER.m_GameRankManager.GetTeamRecord(Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID));
		
		CLeagueGoalInfo goalInfo = null;

		int nLeagueType = (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;
		
		for(int i=0;i<3;++i)
		{
			if(pTableGoal.FindFromTBL((uint)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_MonthlyTarget[i], out goalInfo ))
			{
				GameObject objTop = Instantiate(Resources.Load("UI/League/UI_SeasonTarget")) as GameObject;
				
				GameObject F_Target_Title =  objTop.transform.FindChild("Label_Target_Title").gameObject;
				GameObject F_Target_Content =  objTop.transform.FindChild("Label_TargetCount").gameObject;
				GameObject B_Success =  objTop.transform.FindChild("Success_T").gameObject;
				GameObject B_Fail =  objTop.transform.FindChild("Fail_T").gameObject;
				GameObject B_Fail_Count =  objTop.transform.FindChild("Fail_T/Label_Value").gameObject;
				GameObject B_Success_Label =  objTop.transform.FindChild("Fail_T/Label").gameObject;
				GameObject B_Reward =  objTop.transform.FindChild("Reward_T/Label_RewardGold").gameObject;
				GameObject G_Sprite_In =  objTop.transform.FindChild("Sprite_Progress").gameObject;
				
				F_Target_Title.GetComponent<UILabel>().text = goalInfo.m_Title;
				F_Target_Content.GetComponent<UILabel>().text = goalInfo.m_SubTitle;
				
				// m_LeagueType indexes the reward array starting from 1, so league type 1 reads
				// m_nRewardValue[0].
				B_Reward.GetComponent<UILabel>().text = Utility.BuildMoneyText(goalInfo.m_nRewardValue[nLeagueType-1]);
				
				float nRate = 0.0f;
				
				string szGoal = string.Empty;
				
				string szRecordValue = string.Empty;
				
				bool bResult = goalInfo.IsSuccessGoal( pResultTeam, out nRate, out szGoal, out szRecordValue);
							
				G_Sprite_In.GetComponent<UISprite>().fillAmount = nRate;
				
				if(bResult)
				{
					B_Success_Label.GetComponent<UILabel>().text = "목표 달성 성공";
				}
				else
				{
					B_Success_Label.GetComponent<UILabel>().text = "목표 달성 실패";
				}
				
				// Success_T is hidden in every case. The pass or fail text goes into the label
				// under Fail_T, next to "current / goal", for example "12 / 20".
				B_Success.SetActive(false);
				B_Fail_Count.GetComponent<UILabel>().text = szRecordValue + " / " + szGoal;
				
				objTop.transform.position = Vector3.zero;
				objTop.transform.parent = gridTarget.transform;
				objTop.transform.localScale = Vector3.one;
				
			}
		}
		
		gridTarget.GetComponent<UIGrid>().repositionNow = true;
	}
	
	/// <summary>
	/// Redraws the ranking table and the next-match header. It first finds my pairing in the
	/// current round and stores the two teams, their pitcher rotations and the home flag. It then
	/// adds one row per entry of m_TeamRankList, in list order.
	/// </summary>
	private void SetTeamRankingInfo()
	{
		int[] NextMatchRank = new int[2];
		string[] NextMatchRecord = new string[2];
		
		KBO_TEAM myTeam = Utility.GetTeamUID( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID );
		
		LeagueData league = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		
		RoundInfo roundInfo = league.m_RoundInfo[league.m_LeagueRound];
		
		for(int i=0; i<5; ++i)
		{
			TeamRoundInfo matchInfo = roundInfo.m_TeamRoundInfo[i];

			// Both months are written for each pairing scanned. They end up with the month of my
			// pairing, or of the last pairing if my team is not in this round. This resets any
			// month the schedule was browsed to.
			btScheduleMonth = matchInfo.m_month;

			btNowMatchMonth = matchInfo.m_month;

			// If my team appears in none of the five pairings, the next-match fields keep their
			// earlier values.
			if(myTeam == Utility.GetTeamUID(matchInfo.m_homeTeam))
			{
				nNextMatchTeamUID[1] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
				nNextMatchTeamUID[0] = (int)matchInfo.m_awayTeam;
				btNextMatchPitcherRotation[0] = (byte)roundInfo.m_TeamRoundInfo[i].m_awayTeamPitcherRot;
				btNextMatchPitcherRotation[1] = (byte)roundInfo.m_TeamRoundInfo[i].m_homeTeamPitcherRot;

				bMyHomeGround = true;
				break;
			}
			else if(myTeam == Utility.GetTeamUID(matchInfo.m_awayTeam))
			{
				nNextMatchTeamUID[0] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
				nNextMatchTeamUID[1] = (int)matchInfo.m_homeTeam;
				btNextMatchPitcherRotation[0] = (byte)roundInfo.m_TeamRoundInfo[i].m_awayTeamPitcherRot;
				btNextMatchPitcherRotation[1] = (byte)roundInfo.m_TeamRoundInfo[i].m_homeTeamPitcherRot;

				bMyHomeGround = false;
				break;
			}
		}

		GameObject gridRank = GameObject.Find("UIGrid_Ranking");
		
		// DestroyImmediate removes the children at once, whereas Destroy waits until the end of
		// the frame. That way the grid is already empty when Reposition runs and the new rows are
		// added.
		if (gridRank.transform.childCount > 0)
		{
			for(int i = gridRank.transform.childCount - 1; i >= 0; --i)
			{
				Transform child = gridRank.transform.GetChild(i);
				gridRank.GetComponent<UIGrid>().RemoveChild(child);
				DestroyImmediate(child.gameObject);
			}
		}
		
		gridRank.GetComponent<UIGrid>().Reposition ();
		
		List<LeagueTeamRanking> TeamRankList = LEVEL_MANAGER.m_GameRankManager.m_TeamRankList;
		
		int i_Count = 0;
		
		int standardRank = 0;
		
		int standardWin = 0;
		
		int standardlose = 0;
		
		foreach(LeagueTeamRanking _List in TeamRankList)
		{
			GameObject obj = (GameObject)Instantiate(Resources.Load("UI/League/UI_SeasonRankingElement"));
			
			GameObject Label_Rank = obj.transform.FindChild("Label_Rank").gameObject;
			
			Label_Rank.GetComponent<UILabel>().text = _List.m_CurrRank.ToString ();
			
			// The first entry of the list serves as the reference for games behind. The check
			// relies on rank values being at least 1.
			if(standardRank==0)
			{
				standardRank = _List.m_CurrRank;
				standardWin = _List.m_Record.m_Win;
				standardlose = _List.m_Record.m_Lose;
			}
			
			GameObject Label_Team_Name = obj.transform.FindChild("Label_TeamName").gameObject;
			GameObject Label_Count_Win = obj.transform.FindChild("Label_WinCount").gameObject;
			GameObject Label_Count_Draw = obj.transform.FindChild("Label_DrawCount").gameObject;
			GameObject Label_Count_Lost = obj.transform.FindChild("Label_LostCount").gameObject;
			GameObject Label_Count_Match = obj.transform.FindChild("Label_MatcCount").gameObject;
			GameObject Label_Win_Continue = obj.transform.FindChild("Label_WinContinue").gameObject;
			GameObject Label_Win_Percent = obj.transform.FindChild("Label_WinPercent").gameObject;
			GameObject Label_Win_Different = obj.transform.FindChild("Label_WinGap").gameObject;
			
			GameObject bg_Box = obj.transform.FindChild("Sprite_BgBox").gameObject;
			
			GameObject bg = obj.transform.FindChild("Sprite_Bg").gameObject;
			
			Label_Team_Name.GetComponent<UILabel>().text = Utility.GetTeamName (_List.m_team);
			
			int nCount = _List.m_Record.m_Win + _List.m_Record.m_Draw + _List.m_Record.m_Lose;

			Label_Count_Match.GetComponent<UILabel>().text = (_List.m_Record.m_Win + _List.m_Record.m_Draw + _List.m_Record.m_Lose).ToString ();
			Label_Count_Win.GetComponent<UILabel>().text = _List.m_Record.m_Win.ToString ();
			Label_Count_Draw.GetComponent<UILabel>().text = _List.m_Record.m_Draw.ToString ();
			Label_Count_Lost.GetComponent<UILabel>().text = _List.m_Record.m_Lose.ToString ();
			
			// Games behind = ((leader wins - wins) + (losses - leader losses)) / 2. With the
			// leader at 30-10 and this team at 25-14, it shows (5 + 4) / 2 = "4.5". Teams with the
			// leader's rank show "-".
			if(standardRank<_List.m_CurrRank)
			{
				Label_Win_Different.GetComponent<UILabel>().text = (((standardWin-_List.m_Record.m_Win)+(_List.m_Record.m_Lose-standardlose))/2f).ToString("F1");
			}
			else
			{
				Label_Win_Different.GetComponent<UILabel>().text = "-";
			}
			
			Label_Win_Percent.GetComponent<UILabel>().text = _List.m_Avg.ToString ("F3");
			
			// Only my team's row keeps its highlight box.
			if (myTeam != _List.m_team)
				bg_Box.SetActive(false);

			// Collects rank and win-draw-loss text for the two next-match teams shown in the
			// header.
			if(_List.m_team == Utility.GetTeamUID((uint)nNextMatchTeamUID[0]))
			{
				NextMatchRank[0] = _List.m_CurrRank;
				NextMatchRecord[0] = _List.m_Record.m_Win + "승 " + _List.m_Record.m_Draw + "무 " + _List.m_Record.m_Lose + "패";
			}
			if(_List.m_team == Utility.GetTeamUID((uint)nNextMatchTeamUID[1]))
			{
				NextMatchRank[1] = _List.m_CurrRank;
				NextMatchRecord[1] = _List.m_Record.m_Win + "승 " + _List.m_Record.m_Draw + "무 " + _List.m_Record.m_Lose + "패";
			}
			
			if(i_Count % 2 != 0)
			{
				bg.GetComponent<UISprite>().color	= new Color( 0f, 0f, 0f, 0.5f );
			}
			else
			{
				bg.GetComponent<UISprite>().color	= new Color( 0f, 0f, 0f, 0.3f );
			}
			
			// A positive m_Successive is a run of wins and a negative one a run of losses. -3
			// shows as 3 with the loss suffix, and 0 shows "-".
			if(_List.m_Successive > 0)
			{
				Label_Win_Continue.GetComponent<UILabel>().text = _List.m_Successive.ToString () + "승";
			}
			else if(_List.m_Successive < 0)
			{
				Label_Win_Continue.GetComponent<UILabel>().text = Utility.FABS(_List.m_Successive).ToString () + "패";
			}
			else
				Label_Win_Continue.GetComponent<UILabel>().text = "-";
			
			obj.transform.position = gridRank.transform.position;
			obj.transform.parent = gridRank.transform;
			obj.transform.localScale = Vector3.one;
			
			i_Count++;
		}
		
		gridRank.GetComponent<UIGrid>().Reposition ();
		
		GameObject homeTeamLogo = GameObject.Find("HomeTeamLogo");
		GameObject awayTeamLogo = GameObject.Find("AwayTeamLogo");
		GameObject label_Home_Rank = GameObject.Find("Label_HomeRank");
		GameObject label_Away_Rank = GameObject.Find("Label_AwayRank");
		GameObject label_Home_RankDesc = GameObject.Find("Label_HomeRankDesc");
		GameObject label_Away_RankDesc = GameObject.Find("Label_AwayRankDesc");

		// Index 0 of nNextMatchTeamUID is the away side and index 1 the home side. They fill the
		// away and home logos, ranks and records.
		KBO_TEAM awayTeam = Utility.GetTeamUID((uint)nNextMatchTeamUID[0]);

		KBO_TEAM homeTeam = Utility.GetTeamUID((uint)nNextMatchTeamUID[1]);

		Texture tLogo = Utility.GetTeamLogoTexture((uint)awayTeam+1,TEAM_LOGO_SIZE.eTLS_L);
		if( tLogo != null )
		{
			awayTeamLogo.GetComponent<UITexture>().mainTexture = tLogo;
		}
		tLogo = Utility.GetTeamLogoTexture((uint)homeTeam+1,TEAM_LOGO_SIZE.eTLS_L);
		if( tLogo != null )
		{
			homeTeamLogo.GetComponent<UITexture>().mainTexture = tLogo;
		}
		
		label_Home_Rank.GetComponent<UILabel>().text = NextMatchRank[1] + "위";
		label_Away_Rank.GetComponent<UILabel>().text = NextMatchRank[0] + "위";
		
		label_Home_RankDesc.GetComponent<UILabel>().text = NextMatchRecord[1];
		label_Away_RankDesc.GetComponent<UILabel>().text = NextMatchRecord[0];
	}
	
	
	/// <summary>
	/// Parses the A_LEAGUE_ONGAME_DATA reply to resume an unfinished game. Every Read call advances
	/// the stream, so the order and width of each read must match the server layout exactly. A
	/// non-zero result byte hides the loading overlay and stops. Otherwise it rebuilds
	/// GlobalData.m_PlayData and loads the play scene through LoadingScene.
	/// </summary>
	private void OnContinueLeagueGame()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		if(btResult!=0)
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
			Debug.LogError("ERROR : _ANS_LEAGUE_ONGAME_DATA() error code : " + btResult);
			return;
		}
		
		eGAME_PLAY_TYPE ePlayType = (eGAME_PLAY_TYPE)NETMANAGER.Read.ReadByte();
		eGAME_VIEW_TYPE eView = (eGAME_VIEW_TYPE)NETMANAGER.Read.ReadByte();
		byte btPhase = NETMANAGER.Read.ReadByte();
		byte btRound = NETMANAGER.Read.ReadByte();
		int nInning = NETMANAGER.Read.ReadByte();
		INNING_TYPE eInningType = (INNING_TYPE)NETMANAGER.Read.ReadByte();
		int nBStep = NETMANAGER.Read.ReadByte();
		int nPStep = NETMANAGER.Read.ReadByte();
		
		// Team uids are one byte, player uids two bytes and the two pitchers four bytes.
		uint nPTeamUid = NETMANAGER.Read.ReadByte();
		uint nBTeamUid = NETMANAGER.Read.ReadByte();
		int nBPlayerUid = NETMANAGER.Read.ReadUInt16();
		int nPPlayerUid = NETMANAGER.Read.ReadUInt16();
		int nOut = NETMANAGER.Read.ReadByte();
		
		uint nPPitcher = (uint)NETMANAGER.Read.ReadInt32();
		uint nBPitcher = (uint)NETMANAGER.Read.ReadInt32();
		
		// Play data is reset before the game, inning and batting steps are built on top of it.
		GlobalData.m_PlayData.Initialize();
		GlobalData.m_PlayData.IsContinue = true;
		GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Season, ePlayType, nOut, 0);
		GlobalData.m_PlayData.BuildInning(nInning, eInningType);
		// Index 0 is the visitor and index 1 the home side. BuildTeam below matches this: the
		// visitor gets nBTeamUid and nPStep, and home gets nPTeamUid and nBStep.
		GlobalData.m_PlayData.currBatter[1] = nBStep;
		GlobalData.m_PlayData.currBatter[0] = nPStep;
		
		GlobalData.m_PlayData.issuePitchUID = new uint[] { nPPitcher, nBPitcher };
		
		// Each scoring entry holds an away byte, a home byte and a two-byte run value. The count
		// is one byte, so the byte loop counter cannot overflow.
		int scorInningCount = NETMANAGER.Read.ReadByte();
		
		for(byte i=0; (int)i<scorInningCount; ++i)
		{
			byte away, home;
			
			away = NETMANAGER.Read.ReadByte();
			home = NETMANAGER.Read.ReadByte();
			
			int runScore = NETMANAGER.Read.ReadUInt16();//0 or 1
			
			GlobalData.m_PlayData.AddScore( away, home, runScore);
			
		}
		
		KBO_TEAM myTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		LeagueData league = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		
		RoundInfo roundInfo = league.m_RoundInfo[league.m_LeagueRound];
		
		for(int i=0; i<5; ++i)
		{
			bool bTeamHome = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_homeTeam) == myTeam?true:false;
			
			bool bTeamAway = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_awayTeam) == myTeam?true:false;
			
			// Everything after the score entries is read only inside my pairing's branch. If my
			// team is not in the current round, the rest of the packet stays unread and no scene
			// is loaded.
			if(bTeamHome || bTeamAway)
			{
				uint nOrginalAwayPitcher = (uint)roundInfo.m_TeamRoundInfo[i].m_awayTeamPitcherRot;
				uint nOrginalHomePitcher = (uint)roundInfo.m_TeamRoundInfo[i].m_homeTeamPitcherRot;
				
				GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, bTeamAway, roundInfo.m_TeamRoundInfo[i].m_awayTeam, true, nBTeamUid, nPStep, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_VISITOR, bTeamAway, roundInfo.m_TeamRoundInfo[i].m_awayTeam), false);
				GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, bTeamHome, roundInfo.m_TeamRoundInfo[i].m_homeTeam, true, nPTeamUid, nBStep, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_HOME, bTeamHome, roundInfo.m_TeamRoundInfo[i].m_homeTeam), false);
				
				TEAM_TYPE eMyType = bTeamHome? TEAM_TYPE.eTT_VISITOR: TEAM_TYPE.eTT_HOME;
				
				int nCount = NETMANAGER.Read.ReadByte();
				for (int j = 0; j < nCount; j++)
				{
					uint nBatterPitcherUid = (uint)NETMANAGER.Read.ReadInt32();
					uint nPlayerUid = (uint)NETMANAGER.Read.ReadInt32();
					byte btSlotIndex = NETMANAGER.Read.ReadByte();
					int nCurrentPosition = NETMANAGER.Read.ReadByte();
					byte btStatus = NETMANAGER.Read.ReadByte();
					
					byte btCurrentOrder = NETMANAGER.Read.ReadByte();
					byte btCondition = NETMANAGER.Read.ReadByte();
					float fStamina = NETMANAGER.Read.ReadByte();
					int nDurability = NETMANAGER.Read.ReadByte();
					
					TEAM_TYPE PlayerTeamType = TEAM_TYPE.eTT_VISITOR;
					if(nBatterPitcherUid > 0)
					{
						PlayerTeamType = bTeamHome?TEAM_TYPE.eTT_HOME: TEAM_TYPE.eTT_VISITOR;
					}
					else
					{
						PlayerTeamType = bTeamHome?TEAM_TYPE.eTT_VISITOR: TEAM_TYPE.eTT_HOME;
					}
					
					// Entries at position 1 are kept only for that side's starting pitcher. The
					// 0-based slot plus one must equal the round's rotation, so with a home
					// rotation of 3, slot 2 is kept and slot 0 is skipped.
					if(nCurrentPosition == 1)
					{
						int nPitcherOrderTemp = btSlotIndex + 1;
						if(PlayerTeamType == TEAM_TYPE.eTT_HOME && nPitcherOrderTemp != nOrginalHomePitcher)
							continue;
						else if(PlayerTeamType == TEAM_TYPE.eTT_VISITOR && nPitcherOrderTemp != nOrginalAwayPitcher)
							continue;
					}
					
					
					S_PlayerData pPlayerData = null;
					
					if(GlobalData.m_PlayData.FindPlayerData(PlayerTeamType, nPlayerUid, out pPlayerData))
					{
						// Slot and batting order are stored 1-based. Entries not found in play
						// data are logged and skipped.
						pPlayerData.fStamina = fStamina;
						pPlayerData.nCondition = nDurability;
						pPlayerData.nCurrentPosition = nCurrentPosition;
						pPlayerData.btSlotIndex = (byte)(btSlotIndex + 1);
						pPlayerData.btStatus = btStatus;
						
						pPlayerData.btCurrentOrder = (byte)(btCurrentOrder + 1);
					}
					else
					{
						Debug.LogError("League : OnGamePlayer Not Find:"+ nPlayerUid + ", ePlayerTeamType=" + PlayerTeamType );
					}
				}
				
				
				nCount = NETMANAGER.Read.ReadByte();
				
				for (int nIndex = 0; nIndex < nCount; nIndex++)
				{
					uint nBatterPitcherUid = (uint)NETMANAGER.Read.ReadInt32();
					uint nPlayerUid = (uint)NETMANAGER.Read.ReadInt32();
					byte btPlayerRecordType = NETMANAGER.Read.ReadByte();
					int nCount2 = NETMANAGER.Read.ReadByte();
					
					TEAM_TYPE PlayerTeamType = TEAM_TYPE.eTT_VISITOR;
					if(nBatterPitcherUid > 0)
						PlayerTeamType = bTeamHome?TEAM_TYPE.eTT_HOME: TEAM_TYPE.eTT_VISITOR;
					else
					{
						PlayerTeamType = bTeamHome?TEAM_TYPE.eTT_VISITOR: TEAM_TYPE.eTT_HOME;
					}	
					
					GlobalData.m_PlayData.AddPlayerRecordList(PlayerTeamType, nPlayerUid, btPlayerRecordType, nCount2);
				}
				
				nCount = NETMANAGER.Read.ReadByte();
				for (int j = 0; j < nCount; j++)
				{
					//서버에서 정의된 것과 맞추기 위해 사용
					byte btInning = NETMANAGER.Read.ReadByte();
					byte btAwayScore = NETMANAGER.Read.ReadByte();
					byte btHomeScore = (byte)NETMANAGER.Read.ReadUInt16();
					byte btRunnerOrder = (byte)NETMANAGER.Read.ReadUInt16();
					int aHomeRunner = (int)NETMANAGER.Read.ReadUInt32();
					int nHomeRunner = (int)NETMANAGER.Read.ReadUInt32();
				}
				
				uint[] nRunnerUid = new uint[3];
				uint[] nRunnerPitcherUIDs = new uint[3];
				
				// Three base-runner uids followed by three matching pitcher uids, one for each
				// base slot.
				nRunnerUid[0] = (uint)NETMANAGER.Read.ReadInt32();
				nRunnerUid[1] = (uint)NETMANAGER.Read.ReadInt32();
				nRunnerUid[2] = (uint)NETMANAGER.Read.ReadInt32();
				for(int i1 = 0; i1 < 3; i1++)
				{
					GlobalData.m_PlayData.runnerPlayerUID[i1] = nRunnerUid[i1];
				}
				
				nRunnerPitcherUIDs[0] = (uint)NETMANAGER.Read.ReadInt32();
				nRunnerPitcherUIDs[1] = (uint)NETMANAGER.Read.ReadInt32();
				nRunnerPitcherUIDs[2] = (uint)NETMANAGER.Read.ReadInt32();
				for(int i1 = 0; i1 < 3; i1++)
				{
					GlobalData.m_PlayData.runnerPitcherUID[i1] = nRunnerPitcherUIDs[i1];
				}
				
				
				// Strike count comes before ball count on the wire, but BuildBallCount takes
				// runner count, balls and strikes in that order.
				int nStrikeCount = NETMANAGER.Read.ReadByte();
				int nBallCount = NETMANAGER.Read.ReadByte();//0~2
				int nRunnerListCount = NETMANAGER.Read.ReadByte();
				
				GlobalData.m_PlayData.BuildBallCount(nRunnerListCount, nBallCount, nStrikeCount);
				
				int nRunnerInfo = NETMANAGER.Read.ReadInt32();
				
				int[] nBits = new int[10];
				
				for(int i1=0; i1<10; i1++)
				{
					// The mask keeps each bit in place instead of shifting it down to 0 or 1. For
					// the value 5, nBits[0] is 1, nBits[2] is 4 and the rest are 0.
					nBits[i1] = nRunnerInfo & (1 << i1);
				}
				
				// Each hold-pitcher entry is a team uid and a player uid, appended to
				// listHoldPitcher.
				byte btCount = NETMANAGER.Read.ReadByte();
				
				for(int j = 0; j < btCount; j++)
				{
					SimulPlayerInfo playerInfo = new SimulPlayerInfo();
					
					playerInfo.m_TeamUID = (uint)NETMANAGER.Read.ReadInt32();	//Team Uid
					playerInfo.m_PlayerUID = (uint)NETMANAGER.Read.ReadInt32();	//Player UID
					
					GlobalData.m_PlayData.listHoldPitcher.Add(playerInfo);
				}
				
				
				GlobalData.g_nLeagueBuffRandomStat = NETMANAGER.Read.ReadInt16();
				
				int[] equipItemUIDlist = new int[] {
					NETMANAGER.Read.ReadInt32(),	// 장착된 소모 아이템 1번 UID
					NETMANAGER.Read.ReadInt32(),	// 장착된 소모 아이템 2번 UID
					NETMANAGER.Read.ReadInt32(),	// 장착된 소모 아이템 3번 UID
					NETMANAGER.Read.ReadInt32() };	// 장착된 소모 아이템 4번
				
				GlobalData.SetEquipItemState ( equipItemUIDlist );

				// The destination scene name must be set before LoadingScene starts, so the
				// loading scene knows what to load next.
				LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
				
				Application.LoadLevel( "LoadingScene" );
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Plays out a whole round locally. Each of the five pairings gets its own simulator run, and
	/// the scores and deciding pitchers are written back into the round data. My team's players'
	/// results are sent to the server. All other players' results and my pairing's two lists are
	/// kept for OnEndLeagueGame. The round-end request comes last, and the loading overlay stays up
	/// until A_LEAGUE_END_GAME arrives.
	/// </summary>
	private void OnStartLeagueGameSimulation()
	{
		KBO_TEAM myTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		LeagueData league = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		
		RoundInfo roundInfo = league.m_RoundInfo[league.m_LeagueRound];
		
		m_OtherTeamResult.Clear();

		for(int i=0; i<5; ++i)
		{
			// A new simulator is created for every pairing, so no state carries over between
			// games.
			AISimulationManager ai = new AISimulationManager();
			
			int nHomeScore = 0;
			
			int nAwayScore = 0;
			
			bool bResult = false;
			
			bool bTeamHome = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_homeTeam) == myTeam?true:false;
			
			bool bTeamAway = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[i].m_awayTeam) == myTeam?true:false;
			
			if(bTeamHome || bTeamAway)
			{
				bResult = true;
			}
			
			ai.Init();
			
			ai.Simulation(E_GAME_MODE.Season, roundInfo.m_TeamRoundInfo[i].m_homeTeam, roundInfo.m_TeamRoundInfo[i].m_awayTeam
			              , bTeamHome, bTeamAway, roundInfo.m_TeamRoundInfo[i].m_homeTeamPitcherRot, roundInfo.m_TeamRoundInfo[i].m_awayTeamPitcherRot
			              , out nHomeScore, out nAwayScore);
			
			List<PlayerGameResult> homeTeamList = null;
			
			ai.GetTeamPlayResult(TEAM_TYPE.eTT_HOME, out homeTeamList);
			
			List<PlayerGameResult> awayTeamList = null;
			
			ai.GetTeamPlayResult(TEAM_TYPE.eTT_VISITOR, out awayTeamList);
			
			// A side is added to m_OtherTeamResult only when it is not my team. Pairings without
			// my team add both sides.
			if(!bTeamHome)
			{
				for(int j=0; j<homeTeamList.Count; ++j )
				{
					m_OtherTeamResult.Add(homeTeamList[j]);
				}				
			}
			
			if(!bTeamAway)
			{
				for(int j=0; j<awayTeamList.Count; ++j )
				{
					m_OtherTeamResult.Add(awayTeamList[j]);					
				}
			}
			
			
			if(bTeamHome)
				LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(homeTeamList);
			
			if(bTeamAway)
				LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(awayTeamList);
			
			
			// Scores are stored as bytes, so a value above 255 would wrap around.
			roundInfo.m_TeamRoundInfo[i].m_homeTeamScore = (byte)nHomeScore;

			roundInfo.m_TeamRoundInfo[i].m_awayTeamScore = (byte)nAwayScore;
			
			roundInfo.m_TeamRoundInfo[i].m_winPitcher = ai.GetWinPitcher();
			
			roundInfo.m_TeamRoundInfo[i].m_losePitcher = ai.GetLosePitcher();
			
			roundInfo.m_TeamRoundInfo[i].m_savePitcher = ai.GetSavePitcher();
			
			if( bResult)
			{
				m_HomeResult = homeTeamList;
				m_AwayResult = awayTeamList;
				
				if(nHomeScore>nAwayScore)
				{
					nMyResult = bTeamHome?1:0;
				}
				else if(nHomeScore<nAwayScore)
				{
					nMyResult = bTeamHome?0:1;
				}
				else
				{
					nMyResult = 2;
				}
				
			}
			
		}
		
		
		MonthlyPlayer sendMVP = new MonthlyPlayer();
		sendMVP.Init();
		
		// Only on the month's last game is the rank list rebuilt and the month's best player
		// looked up. A null result leaves sendMVP as Init set it.
		bool bIsMonthLast = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsMonthLastGame();
		
		if(bIsMonthLast)
		{
			LEVEL_MANAGER.m_GameRankManager.SetRankList(true);
			RecordDataPlayer ResultMVP = LEVEL_MANAGER.m_GameRankManager.GetMonthGPBestPlayer();
			
			if(ResultMVP!=null)
			{
				sendMVP.m_teamUID = ResultMVP.m_TeamUID;
				sendMVP.m_PlayerCardID = (uint)ResultMVP.m_nPlayerCardUID;
				sendMVP.m_gp = ResultMVP.GetTotalRecord().m_Record[0];
				Debug.LogError("Monthly MVP Team : " + sendMVP.m_teamUID + ", PlayerCard : " + sendMVP.m_PlayerCardID);
			}
		}
		
		LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._REQ_LEAGUE_END_GAME(league.m_LeagueRound, 0);
		GameUI.ActiveLoadingUI(true, string.Empty);
	}
	
	/// <summary>
	/// Handles a bottom toggle click. The last toggle whose value is on becomes the current menu.
	/// Nothing happens if that panel is already visible. Otherwise only that panel is activated and
	/// then filled. The schedule first needs round data for btScheduleMonth: if it is missing, it
	/// is requested, and the A_LEAGUE_ROUND reply calls MenuOpen instead.
	/// </summary>
	public void OnBottomMenuClicked()
	{
          GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);    
		for (int i = 0; i < (int)E_LEAGUE_MAIN_MENU.eLMM_MAX; ++i)
		{
			if (UI_BottomBtn[i].GetComponent<UIToggle>().value)
			{
				eCurrentMenu = (E_LEAGUE_MAIN_MENU)i;
			}
		}
		
		if( UI_Menu[(int)eCurrentMenu].activeSelf )
			return;
		
		for (int i = 0; i < (int)E_LEAGUE_MAIN_MENU.eLMM_MAX; ++i)
		{
			UI_Menu[i].SetActive((int)eCurrentMenu == i ? true : false);
		}
		
		if(eCurrentMenu==E_LEAGUE_MAIN_MENU.eLMM_SCHEDULE)
		{
			if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsRecvRoundInfo(btScheduleMonth))
			{
				LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_ROUND(btScheduleMonth);
				GameUI.ActiveLoadingUI(true, string.Empty);
				return;
			}
		}
		MenuOpen(eCurrentMenu);
	}

	public void OnStartGameClicked_Dev_win()
	{
		bDevWin = true;
		OnStartGameClicked_Dev();
	}
	
	public void OnStartGameClicked_Dev()
	{
		byte btMonth = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetLeagueMonth();
		List<uint> recvUIDList = new List<uint>();
		List<byte> conditionList = new List<byte>();
		List<byte> staminaList = new List<byte>();
		
		E_GROUND_TYPE eGroundType = (E_GROUND_TYPE)(bMyHomeGround == true ? 0 : 1);
		
		BTeamTBL pTeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		
		BTeam pBTeam = null;
		if(pTeamTBL.FindFromTBL((uint)nNextMatchTeamUID[(int)eGroundType], out pBTeam))
		{
			LeaguePlayerData pPlayerData = null;
			
			// Batter 9명
			for(int i=0; i<9; ++i)
			{
				pPlayerData = null;
				
				if(LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)pBTeam.m_StartingBatterLineUp[i], out pPlayerData))
				{
					recvUIDList.Add(pBTeam.m_StartingBatterLineUp[i]);
					
					conditionList.Add((byte)pPlayerData.nCondition);
					staminaList.Add((byte)pPlayerData.nStamina);
				}
			}
			
			// Pitcher 5명
			for(int i=0; i<5; ++i)
			{
				pPlayerData = null;
				
				if(LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)pBTeam.m_StartingPitcher[i], out pPlayerData))
				{
					recvUIDList.Add(pBTeam.m_StartingPitcher[i]);
					
					conditionList.Add((byte)pPlayerData.nCondition);
					staminaList.Add((byte)pPlayerData.nStamina);
				}
			}
			
			for(int i=0; i<6; ++i)
			{
				pPlayerData = null;
				
				if(LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)pBTeam.m_SubBatter[i], out pPlayerData))
				{
					recvUIDList.Add(pBTeam.m_SubBatter[i]);
					
					conditionList.Add((byte)pPlayerData.nCondition);
					staminaList.Add((byte)pPlayerData.nStamina);
				}
			}
			
			for(int i=0; i<6; ++i)
			{
				pPlayerData = null;
				
				if(LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)pBTeam.m_SubPitcher[i], out pPlayerData))
				{
					recvUIDList.Add(pBTeam.m_SubPitcher[i]);
					
					conditionList.Add((byte)pPlayerData.nCondition);
					staminaList.Add((byte)pPlayerData.nStamina);
				}
			}
		}
		
		// Home team and rotation (index 1) are passed before away (index 0).
		LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._REQ_LEAGUE_START_GAME(btMonth
		                                                                       , Utility.GetTeamUID((uint)nNextMatchTeamUID[1])
		                                                                       , Utility.GetTeamUID((uint)nNextMatchTeamUID[0])
		                                                                       , btNextMatchPitcherRotation[1]
		                                                                       , btNextMatchPitcherRotation[0]
		                                                                       , eGAME_PLAY_TYPE.eGPT_AI, recvUIDList, conditionList, staminaList);
		GameUI.ActiveLoadingUI( true, string.Empty );
	}

	/// <summary>
	/// If a game is still in progress, its state is requested and the reply reaches
	/// OnContinueLeagueGame. Otherwise the play settings scene is pushed on top of this one.
	/// </summary>
	public void OnStartGameClicked()
	{

		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueOnGameStatus == E_LEAGUE_GAME_STATUS.eLGS_PLAY )
		{
			LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_ONGAME_DATA();
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PLAYBALL);
			GameUI.ActiveLoadingUI( true, string.Empty );
		}
		else
		{
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
			LEVEL_MANAGER.PushScene(GameScene.LeaguePlaySettingScene, false);
		}
	}

	public override int GetClassType()
	{
        return 20;
	}
	
	void Update()
	{
	}
	
	public void OnConnectServer()
	{
	}
	
	public void OnDisconnectServer()
	{
	}
	
	/// <summary>
	/// Routes the server replies this scene handles. Several cases first let
	/// m_LeagueNetworkManager.onNetworkEventHandler process the packet and continue only when it
	/// returns true.
	/// </summary>
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
		case PROTOCAL_TYPE.A_LEAGUE_ONGAME_DATA:
			{
				OnContinueLeagueGame();
			}
			break;
		case PROTOCAL_TYPE.A_LEAGUE_END_GAME:
			{
				if(LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler( pType ))
				{
					OnEndLeagueGame();
				}
			}
			break;
		case PROTOCAL_TYPE.A_LEAGUE_ROUND:
			{
				// This reply answers the round requests from OnBottomMenuClicked and the month
				// buttons. Reopening the current menu redraws the schedule with the updated
				// btScheduleMonth.
				GameUI.ActiveLoadingUI( false, string.Empty );
				if(LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler( pType ))
				{
					MenuOpen(eCurrentMenu);
				}
			}
			break;
		case PROTOCAL_TYPE.A_LEAGUE_PLAYER_RECORD_MONTH:
			{
				GameUI.ActiveLoadingUI( false, string.Empty );
				LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler( pType );

				LeagueData pLeague = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
				byte btLeagueMonth = pLeague.m_btLeagueMonth;
				byte btLeagueRound = pLeague.m_LeagueRound;
				// Round 0 has no previous round to compare with, so no month result is possible.
				if(btLeagueRound == 0)
					break;

				byte btCurrentMonth = pLeague.GetLeagueMonthFromRound( btLeagueRound );
				byte btPrevMonth = pLeague.GetLeagueMonthFromRound( (byte)(btLeagueRound-1) );

				
				bool bMonthResult = false;

				// The month result scene opens when the previous round's month differs from both
				// m_btLeagueMonth and the current round's month, and either m_btLeagueMonth is 0
				// or it is not the previous month minus two. Example: current month 5, previous
				// month 4, m_btLeagueMonth 3 gives true, while m_btLeagueMonth 2 gives false.
				if( btLeagueMonth != btPrevMonth)
				{
					if( btCurrentMonth != btPrevMonth)
					{
						if(btLeagueMonth == 0)
							bMonthResult = true;
						else
						{
							if(btPrevMonth -2 != btLeagueMonth)
								bMonthResult = true;
						}
					}
				}

				if(bMonthResult)
				{
					// This scene is popped before the month result scene is pushed.
					LEVEL_MANAGER.PopScene(true, false);
					LEVEL_MANAGER.PushScene(GameScene.LeagueMonthResult, false);
				}
			}
			break;
		case PROTOCAL_TYPE.A_LEAGUE_MISSION:
			{
				GameUI.ActiveLoadingUI( false, string.Empty );
				if(LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler( pType ))
				{

					// Once the mission reply is handled, the popup created by OnLoadLeagueMission
					// is destroyed and its reference cleared.
					if( UI_MissionPopup != null )
					{
						Destroy(UI_MissionPopup);
						UI_MissionPopup=null;
					}
				}
			}
			break;
			
		case PROTOCAL_TYPE.A_LEAGUE_PLAYER_RECORD:
			{
				ANS_LEAGUE_PLAYER_RECORD();
			}
			break;
		}
	}
	
	/// <summary>
	/// Sends a request with an empty payload. Its reply is handled by ANS_LEAGUE_PLAYER_RECORD.
	/// Nothing is sent, and no overlay shown, when Write is null.
	/// </summary>
	public void REQ_LEAGUE_PLAYER_RECORD()
	{
		if(NETMANAGER.Write != null )
		{
			GameUI.ActiveLoadingUI( true, string.Empty );
			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LEAGUE_PLAYER_RECORD );
			NETMANAGER.Write.SerializeEnd();
		}
	}
	
	/// <summary>
	/// Reads three season counts in the order wins, losses, draws. Shown as total, wins, draws,
	/// losses, counts of 3, 1 and 2 give a total of 6. Next comes a two-byte count of triplets:
	/// card uid, record slot index and value. Triplets for cards not in my team are skipped. The
	/// rest go to the batter list for card type 1 and the pitcher list otherwise, keyed by card ID.
	/// Each triplet sets one slot of one player, so a later reply overwrites values rather than
	/// adding to them.
	/// </summary>
	private void ANS_LEAGUE_PLAYER_RECORD()
	{
		GameUI.ActiveLoadingUI( false, string.Empty );
		int nSeasonCount = NETMANAGER.Read.ReadInt32 ();
		int nLoseSeasonCount = NETMANAGER.Read.ReadInt32 ();
		int nDrawSeasonCount = NETMANAGER.Read.ReadInt32 ();
		HallOfFameMode_Record.text = ( nSeasonCount + nLoseSeasonCount + nDrawSeasonCount ) + "전 " + nSeasonCount + "승 " + nDrawSeasonCount + "무 " + nLoseSeasonCount + "패";
		int nListCount = NETMANAGER.Read.ReadUInt16();
		for(int i = 0 ; i < nListCount ; i++ )
		{
			int nPlayerCardUid = NETMANAGER.Read.ReadInt32 ();
			int nRecordIndex = NETMANAGER.Read.ReadByte ();
			int nRecordValue = NETMANAGER.Read.ReadInt32 ();
			PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((uint)nPlayerCardUid);
			if( pCard != null  )
			{
				RecordDataPlayer rec = null;
				if( pCard.GetCardType() == 1 )
				{
					rec = TryFindListToPlayerCardID( m_TotalPlayerRecord_Batter , (int)pCard.GetCardID() );
				}
				else
				{
					rec = TryFindListToPlayerCardID( m_TotalPlayerRecord_Pitcher , (int)pCard.GetCardID() );
				}
				if( rec == null  )
				{
					rec = new RecordDataPlayer();
					rec.m_nPlayerCardUID = (int)pCard.GetCardID();
					if( pCard.GetCardType() == 1 )
					{
						m_TotalPlayerRecord_Batter.Add( rec );
					}
					else
					{
						m_TotalPlayerRecord_Pitcher.Add( rec );
					}
				}
				if( rec != null )
				{
					// The one-byte index is used directly as the m_Record slot, so it must fall
					// inside that array.
					rec.m_Record.m_Record[nRecordIndex] = nRecordValue;
				}
			}
		}
		// The first view after loading is sort type 0.
		SortHallOfFamePlayer( 0 );
	}
	/// <summary>
	/// Linear search that returns the first record whose m_nPlayerCardUID equals nCardID, or null
	/// if none does.
	/// </summary>
	private RecordDataPlayer TryFindListToPlayerCardID( List<RecordDataPlayer> list , int nCardID )
	{
		for( int i = 0 ; i < list.Count; i++ )
		{
			if( list[i].m_nPlayerCardUID == nCardID )
			{
				return list[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Applies a finished simulated round. For each pairing it updates both teams' ranking entries,
	/// then saves the other teams' results and my team's results. After that it clears the kept
	/// lists, advances the round, re-sorts the ranking and redraws the lobby. btRound is read
	/// before IncRoundNumber, so the round just played is the one applied.
	/// </summary>
	private void OnEndLeagueGame()
	{
		byte btRound = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
		
		RoundInfo roundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_RoundInfo[btRound];
		
		for(int i = 0; i < 5; ++i)
		{
			
			TeamRoundInfo teamRound = roundInfo.m_TeamRoundInfo[i];
			
			LeagueTeamRanking homeRanking = null;
			
			LeagueTeamRanking awayRanking = null;
			
			// Scans all ten ranking entries to find the two teams of the pairing.
			for(int j=0; j<10; ++j)
			{
				if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[j].m_team == Utility.GetTeamUID(teamRound.m_homeTeam))
				{
					homeRanking = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[j];
				}
				else if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[j].m_team == Utility.GetTeamUID(teamRound.m_awayTeam))
				{
					awayRanking = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[j];
				}
			}
			
			// Both entries get the same arguments: both team ids and both scores. UpdateResult
			// takes the whole pairing for each team's entry.
			homeRanking.UpdateResult(homeRanking.m_team, awayRanking.m_team, teamRound.m_homeTeamScore, teamRound.m_awayTeamScore );
			awayRanking.UpdateResult(homeRanking.m_team, awayRanking.m_team, teamRound.m_homeTeamScore, teamRound.m_awayTeamScore );
		}
		
		// Other teams' results are saved with false and mine with true. bMyHomeGround chooses
		// which side's list counts as mine.
		LEVEL_MANAGER.m_GameDataStorage.UpdateLeagueGamePlayerResult(m_OtherTeamResult, false, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason() );
		
		m_OtherTeamResult.Clear();

		LEVEL_MANAGER.m_GameDataStorage.UpdateLeagueGamePlayerResult(bMyHomeGround?m_HomeResult:m_AwayResult , true, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason() );
		m_HomeResult.Clear();
		m_AwayResult.Clear();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IncRoundNumber();
		GameUI.ActiveLoadingUI( false, string.Empty );
		
		LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
		
		SetTeamRankingInfo();
	}

	/// <summary>
	/// Back closes the topmost open popup in this order: MVP popup, other-team schedule, record
	/// settings, hall-of-fame settings. It returns false when it closed something and true when
	/// nothing was open.
	/// </summary>
	public override bool OnBackButton()
	{
		if( mvpPopup != null )
		{
			DestoryMVPPopup();
			return false;
		}

		if(Popup_OtherTeamSchedule!=null)
			if( Popup_OtherTeamSchedule.activeSelf )
			{
				Popup_OtherTeamSchedule.SetActive(false);
				
				return false;
			}
		
		if( UIPopup_Setting.activeSelf){
				UIPopup_Setting.SetActive(false);
			return false;
		}
		if( HallOfFame_SettingPopup.activeSelf ){
			HallOfFame_SettingPopup.SetActive(false);
			return false;
		}
		return true;
	}
	
	public void BackButtonClick()
	{
		GlobalData.onBackButton( true );
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
	}
	
	public void TeamManageClick()
	{
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
            LEVEL_MANAGER.PushScene( GameScene.TeamManagementScene, false );
	}
	
	/// <summary>
	/// Goes back one month, but not before the month of round 0. If that month's round data is
	/// missing, it is requested and the A_LEAGUE_ROUND reply draws it. In that case no sound plays
	/// here.
	/// </summary>
	public void OnSchedulePrevMonth()
	{

		byte btMinMonth = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetLeagueMonthFromRound(0);

		if( btMinMonth >= btScheduleMonth )
			return;
		
		btScheduleMonth--;

		if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsRecvRoundInfo(btScheduleMonth))
		{
			GameUI.ActiveLoadingUI(true, string.Empty);
			LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_ROUND(btScheduleMonth);
			return;
		}
		
		SetScheduleInfo(btScheduleMonth);
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
	}
	
	public void OnScheduleNextMonth()
	{
		
		// btMaxMonth holds the round count from GetLeagueMaxRound. The last month is the month of
		// round btMaxMonth - 1.
		byte btMaxMonth = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetLeagueMaxRound();

		byte btCurrentMontn = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetLeagueMonthFromRound((byte)(btMaxMonth - 1));

		if( btCurrentMontn <= btScheduleMonth )
			return;
		
		btScheduleMonth++;

		// Months up to the next match month need round data from the server. Later months are
		// drawn at once, since they show no results.
		if( btNowMatchMonth >= btScheduleMonth)
		{
			if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsRecvRoundInfo(btScheduleMonth))
			{
				LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_ROUND(btScheduleMonth);
			}
			else
			{
				SetScheduleInfo(btScheduleMonth);
			}
		}
		else
		{
			SetScheduleInfo(btScheduleMonth);
		}
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
	}
	
	/// <summary>
	/// Builds a sprite name by putting "Initial_" before the team name.
	/// </summary>
	public string GetTeamLogoSmall( KBO_TEAM eTeam )
	{
		return "Initial_" + Utility.GetTeamName( eTeam );
	}

	/// <summary>
	/// Opens at most one MVP popup, parented under UI Root. It is given the browsed month, the next
	/// match month and this object.
	/// </summary>
	public void OnMVPPlayerClick()
	{
		if(mvpPopup!=null)
			return;
                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		mvpPopup = Instantiate(Resources.Load("UI/League/UI_League_MVP_Popup")) as GameObject;
		
		LeagueMonthMVP_Popup mvpScript =  mvpPopup.GetComponent<LeagueMonthMVP_Popup>();
		mvpScript.InitializeMonthMVPPopup(LEVEL_MANAGER, btScheduleMonth, btNowMatchMonth, this);
		
		GameObject RootUI = GameObject.Find("UI Root");
		mvpPopup.transform.parent = RootUI.transform;
		mvpPopup.transform.localScale = Vector3.one;
		mvpPopup.transform.localPosition = Vector3.zero;
	}


	/// <summary>
	/// Clears the reference even when no popup existed, so OnMVPPlayerClick and OnBackButton treat
	/// the popup as closed. The cancel sound plays in both cases.
	/// </summary>
	public void DestoryMVPPopup()
	{
		if(mvpPopup!=null)
			Destroy(mvpPopup);
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		mvpPopup = null;
	}
	

	// Hall Of Fame Functions
	 void SetHallOfFameInfo()
	{
		// The panel's Animator is turned off while the content is rebuilt. SortHallOfFamePlayer
		// turns it back on and plays the panel animation. The first visit requests the records and
		// draws them when ANS_LEAGUE_PLAYER_RECORD arrives, and later visits redraw from the
		// cached lists.
		HallOfFameMode.GetComponent<Animator>().enabled = false;
		HallOfFame_SettingPopup.SetActive(false);
		if( !m_bInit_HallOfFame )
		{
			m_bInit_HallOfFame = true;
			REQ_LEAGUE_PLAYER_RECORD();
			GameUI.ActiveLoadingUI(true, string.Empty);
		}
		else
		{
			SortHallOfFamePlayer(0);
		}
		
		HallOfFameMode_TitleText.text = string.Format("{0} 님의 명예의 전당", LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamName );
	}
	
	
	 /// <summary>
	 /// Adds one hall-of-fame row. Ranks 1 to 3 get the Gold, Silver or Bronze sprite, and other
	 /// ranks an empty sprite name. Float values use two decimals for sort types 6 and 11 and three
	 /// decimals otherwise. Whole values use the {0:n0} pattern with group separators, so 1234
	 /// shows as "1,234".
	 /// </summary>
	 void AddHallOfFame_RankPlayer( int nRank , int nYear, string szName, float fRecord, bool bRankValueIsFloat, int nSortType)
	{
		GameObject rankElement = Instantiate(HallOfFameMode_RankElement) as GameObject;
		
		string szRankIconName = string.Empty;
		switch( nRank )
		{
		case 1:
			szRankIconName = "Gold";
			break;
		case 2:
			szRankIconName = "Silver";
			break;
		case 3:
			szRankIconName = "Bronze";
			break;
		default:
			break;
		}
		
		Transform trans = rankElement.transform.FindChild("RankElement_BG");
		trans.GetComponent<UISprite>().spriteName = szRankIconName;
		
		trans = rankElement.transform.FindChild("RankElement_Year");
		trans.GetComponent<UILabel>().text = nYear.ToString();
		
		trans = rankElement.transform.FindChild("RankElement_Name");
		trans.GetComponent<UILabel>().text = szName;
		
		if(bRankValueIsFloat)
		{
			trans = rankElement.transform.FindChild("RankElement_Record");
			if( nSortType == 6 || nSortType == 11)
			{
				trans.GetComponent<UILabel>().text = string.Format("{0:F2}", fRecord);
			}
			else
			{
				trans.GetComponent<UILabel>().text = string.Format("{0:F3}", fRecord);
			}
		}
		else
		{
			trans = rankElement.transform.FindChild("RankElement_Record");
			trans.GetComponent<UILabel>().text =string.Format("{0:n0}", fRecord);
		}
		rankElement.transform.localPosition = HallOfFameMode_RankGrid.transform.localPosition;
		rankElement.transform.parent = HallOfFameMode_RankGrid.transform;
		rankElement.transform.localScale = Vector3.one;
		
		HallOfFameMode_RankGrid.repositionNow = true;
	}
	/// <summary>
	/// Shows the top three and a team-wide figure for nSortType 0 to 11. Types 0 to 5 use the
	/// batter list and the rest the pitcher list. The list is filtered into a new list, sorted with
	/// the type's comparer, and its first three entries with a value above zero become the podium.
	/// Values above zero from every filtered entry add to totalValue.
	/// </summary>
	void SortHallOfFamePlayer( int nSortType )
	{
		Utility.ClearGridList(HallOfFameMode_RankGrid);
		
		List<RecordDataPlayer> pBatter = null;
		if( nSortType >= 0 && nSortType <= 5 )
		{
			pBatter = m_TotalPlayerRecord_Batter;
		}
		else
		{
			pBatter = m_TotalPlayerRecord_Pitcher;
		}
		List<RecordDataPlayer> batter = null;
		FilterByType( pBatter , nSortType , out batter );
		SortByType( batter , nSortType );
		List<HallOfFameRankClass> SortList = new List<HallOfFameRankClass>();
		float totalValue = 0.0f;
		string[] SortTypeName = new string[12];
		
		SortTypeName[0] 		= "팀 통산 타율";
		SortTypeName[1] 			= "팀 통산 안타";
		SortTypeName[2] 		= "팀 통산 홈런";
		SortTypeName[3] 			= "팀 통산 득점";
		SortTypeName[4] 	= "팀 통산 도루";
		SortTypeName[5] 			= "팀 통산 타점";
		SortTypeName[6] 				= "팀 통산 방어율";
		SortTypeName[7] 				= "팀 통산 다승";
		SortTypeName[8] 		= "팀 통산 삼진";
		SortTypeName[9] 				= "팀 통산 홀드";
		SortTypeName[10] 				= "팀 통산 세이브";
		SortTypeName[11] 				= "팀 통산 WHIP";
		
		// SortTypeName has twelve entries, so a sort type above 11 throws here.
		HallOfFameMode_ModeName.text = SortTypeName[nSortType];
		
		int nCount = 0;
		for( int i = 0; i < batter.Count; i++ )
		{
			HallOfFameRankClass hallOfClass = new HallOfFameRankClass();
			float recvalue = 0.0f;
			switch(nSortType)
			{
			case 0: recvalue = batter[i].GetTotalRecord().GetAVG();
				break;
			case 1: recvalue = batter[i].GetTotalRecord().GetHits();
				break;
			case 2: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
				break;
			case 3: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.RUNS);
				break;
			case 4: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
				break;
			case 5: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
				break;
			case 6: recvalue = batter[i].GetTotalRecord().GetERA();
				break;
			case 7: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
				break;
			case 8: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
				break;
			case 9: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOLD);
				break;
			case 10: recvalue = batter[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
				break;
			case 11: recvalue = batter[i].GetTotalRecord().GetWHIP();
				break;
			}
			
			if( nCount < 3 && recvalue > 0.0f )
			{
				BPlayerCardBaseInfo pInfo = new BPlayerCardBaseInfo();
				pInfo.initialize( (uint)batter[i].m_nPlayerCardUID, true );
				
				hallOfClass.m_szName = pInfo.GetName();
				hallOfClass.m_nYear = pInfo.GetYear();
				hallOfClass.m_fRecord = recvalue;
				SortList.Add( hallOfClass );
				nCount++;
			}
			
			
			if( recvalue > 0.0f )
			{
				totalValue += recvalue;
			}
		}
		// With three winners the rows are added in index order 1, 0, 2. The first-place entry
		// therefore sits in the middle while keeping rank 1. For a sorted A, B, C the rows are B
		// (2), A (1), C (3). With fewer than three they stay in order.
		int[] TopOrder = new int[SortList.Count];
		if( SortList.Count < 3 )
		{
			for( int i = 0 ; i < SortList.Count ; i++ )
			{
				TopOrder[i] = i;
			}
		}
		else
		{
			TopOrder[0] = 1;
			TopOrder[1] = 0;
			TopOrder[2] = 2;
		}
		bool FloatValue = false;
		if(0 == nSortType ||
		   6 == nSortType ||
		   11 == nSortType )
			FloatValue = true;
		else
			FloatValue = false;
		
		for( int i = 0 ; i < TopOrder.Length ; i++ )
			AddHallOfFame_RankPlayer( TopOrder[i]+1 , SortList[TopOrder[i]].m_nYear ,SortList[TopOrder[i]].m_szName , SortList[TopOrder[i]].m_fRecord, FloatValue , nSortType );
		
		// Averages divide the positive-value total by the size of the whole unfiltered list. Two
		// values of 0.3 and 0.2 in a list of four give 0.5 / 4 = "0.125". An empty list gives 0/0
		// = NaN, which is shown as 0.
		if(FloatValue)
		{
			if(0 == nSortType ||
			   6 == nSortType ||
			   11 == nSortType )
			{
				totalValue /= pBatter.Count;
			}
			if(float.IsNaN(totalValue))
				totalValue = 0f;
			if(6 == nSortType || 11 == nSortType)
			{
				HallOfFameMode_Count.text = string.Format("{0:F2}", totalValue);
			}
			else
			{
				HallOfFameMode_Count.text = string.Format("{0:F3}", totalValue);
			}
		}
		else
		{
			HallOfFameMode_Count.text = string.Format("{0:n0}", totalValue);
		}
		
		HallOfFameMode.GetComponent<Animator>().enabled = true;
		HallOfFameMode.GetComponent<Animator>().Play("HallOfFameMode");
	}
	
	/// <summary>
	/// Sorts in place with the comparer for the sort type. Types outside 0 to 11 leave the order as
	/// it is.
	/// </summary>
	void SortByType( List<RecordDataPlayer> sortList , int nSortType )
	{
		switch( nSortType )
		{
		case 0:
			sortList.Sort(new BatterAVGRankComparer());
			break;
		case 1:
			sortList.Sort(new BatterHitRankComparer());
			break;
		case 2:
			sortList.Sort(new BatterHRRankComparer());
			break;
		case 3:
			sortList.Sort(new BatterRUNRankComparer());
			break;
		case 4:
			sortList.Sort(new BatterSBRankComparer());
			break;
		case 5:
			sortList.Sort(new BatterRBIRankComparer());
			break;
		case 6:
			sortList.Sort(new PitcherERARankComparer());
			break;
		case 7:
			sortList.Sort(new PitcherWinRankComparer());
			break;
		case 8:
			sortList.Sort(new PitcherSORankComparer());
			break;
		case 9:
			sortList.Sort(new PitcherHoldRankComparer());
			break;
		case 10:
			sortList.Sort(new PitcherSaveRankComparer());
			break;
		case 11:
			sortList.Sort(new PitcherWHIPRankComparer());
			break;
		}
	}
	
	/// <summary>
	/// Builds a new list of entries whose chosen stat is positive. Type 0 checks BATS rather than
	/// the average, and types 6 and 11 check GAMES. The input list is left unchanged.
	/// </summary>
	void  FilterByType( List<RecordDataPlayer> sortList , int nSortType , out List<RecordDataPlayer> _FilterList)
	{
		bool find = false;
		_FilterList = new List<RecordDataPlayer>();
		for( int i = 0 ; i < sortList.Count ; i++ )
		{
			find = false;
			switch( nSortType )
			{
			case 0:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0 )
				{
					find = true;
				}
				break;
			case 1:
				if( sortList[i].GetTotalRecord ().GetHits() > 0 )
				{
					find = true;
				}
				break;
			case 2:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) > 0 )
				{
					find = true;
				}
				break;
			case 3:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.RUNS) > 0 )
				{
					find = true;
				}
				break;
			case 4:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) > 0 )
				{
					find = true;
				}
				break;
			case 5:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI) > 0 )
				{
					find = true;
				}
				break;
			case 6:

				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					find = true;
				}
				break;
			case 7:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN) > 0 )
				{
					find = true;
				}
				break;
			case 8:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) > 0 )
				{
					find = true;
				}
				break;
			case 9:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOLD) > 0 )
				{
					find = true;
				}
				break;
			case 10:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) > 0 )
				{
					find = true;
				}
				break;
			case 11:
				if( sortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				{
					find = true;
				}
				break;
			}
			
			if( find )
			{
				_FilterList.Add( sortList[i] );
			}
		}
	}
	
	/// <summary>
	/// The button's index in HallOfFame_Button_Setting becomes the sort type, so the array must be
	/// ordered like the 0 to 11 table. An unknown button falls back to type 0.
	/// </summary>
	public void Button_HallOfFameOption( GameObject buttonObj )
	{
		HallOfFame_SettingPopup.SetActive(false);
		
		int nSortType = 0;
		for( int i = 0; i < HallOfFame_Button_Setting.Length; i++ )
		{
			if( HallOfFame_Button_Setting[i] == buttonObj )
			{
				nSortType = i;
				break;
			}
		}
		SortHallOfFamePlayer( nSortType );
	}
	
	public void Button_ShowOptionPopup()
	{
		HallOfFame_SettingPopup.SetActive(true);
	}

	/// <summary>
	/// The values double as indexes into UI_BottomBtn and UI_Menu. eLMM_MAX is both their length
	/// and the value before any menu is chosen.
	/// </summary>
	private enum E_LEAGUE_MAIN_MENU
	{
		eLMM_LOBBY		= 0,
		eLMM_RECORD		= 1,
		eLMM_SCHEDULE	= 2,
		eLMM_TARGET		= 3,
		eLMM_FAME		= 4,
		eLMM_MAX		= 5
	}

	/// <summary>
	/// One podium entry: year and name from the card info, plus the displayed record value.
	/// </summary>
	private class HallOfFameRankClass
	{
		public int 		m_nYear;
		public string 	m_szName;
		public float	m_fRecord;
	}
}
