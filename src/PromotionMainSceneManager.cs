/*
 * Runs the main screen of the promotion (player development) mode. Start caches the level and net
 * managers, registers this object to receive server replies, loads the promotion tables and
 * requests the ball count. It then builds the card, stat, record and popup UI and picks a path
 * from the stored series type: season end, postseason, check point, or the regular next-match
 * setup. Each frame Update advances the ball refill countdown and the training countdown; when
 * either runs out, it asks the server again until a reply arrives. Buttons check their inputs and
 * open confirm popups whose OK handlers are named by string. Those handlers send REQ_ packets
 * through NETMANAGER, and OnReceiveServerMessage routes each reply to an ANS_ method that reads
 * fields in a fixed order, updates the shared PromotionInfo and redraws. Pending stat additions,
 * the selected training, the selected position or pitch and the ball purchase index live in fields
 * shared between the opening handler and its confirm callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Scene controller that is both a MonoBehaviourExtend (with GetClassType and OnBackButton
/// overrides) and an INetwork receiver; Start hands it to NETMANAGER.SetInterface, and replies then
/// arrive through OnReceiveServerMessage.
/// </summary>
public class PromotionMainSceneManager : MonoBehaviourExtend, INetwork
{
	#region Member
	
	// Cache LevelManaber
	private s_LevelManager				LEVEL_MANAGER;
	
	// Cache NetManaber;
	private s_NetManager				NETMANAGER;
	
	// Table
	private BPromotionScheduleTBL		m_BPromotionScheduleTBL;
	/// <summary>
	/// Promotion tables looked up once in Start through GlobalData.GetTable and cast with "as", so
	/// a table that is missing or of another type leaves its field null. The schedule table is
	/// keyed by league type and 1-based round. The team group table maps a group type and season
	/// number to an array of team UIDs.
	/// </summary>
	private BPromotionTeamGroupTBL		m_BPromotionTeamGroupTBL;
	private BPromotionTrainingTBL		m_BPromotionTrainingTBL;
	private BPromotionAddStatsTBL		m_BPromotionAddStatsTBL;
	private BPromotionAddGradeTBL		m_BPromotionAddGradeTBL;
	private BTeamTBL					m_BTeamTBL;
	
	// State
	private PROMOTION_MAIN_STATE		m_PromotionMainState = PROMOTION_MAIN_STATE.ePMS_NONE;

	// Training
	private int							m_nSelectTraining_Type = -1;
	/// <summary>
	/// Training chosen in the training popup, where -1 means nothing chosen. SelectTrainingList
	/// fills these from a list element. Closing the popup, pressing back, or receiving a new list
	/// resets type, level and gold to -1, but not the max level.
	/// </summary>
	private int							m_nSelectTraining_Level = -1;
	private int							m_nSelectTraining_MaxLevel = -1;
	private int							m_nSelectTraining_Gold = -1;
	
	// Add Grade
	private BPromotionAddGradeData		m_AddGradeSelectData;
	
	// UI
	private PromotionGradeProgressUI	goProgressUI;
	/// <summary>
	/// Card of the current promotion character, taken in Start. Its card ID is used to find the
	/// owned card whose skills are applied or added when the character is fixed.
	/// </summary>
	private PlayerCard					m_PromotionPlayerCard;
	private BPlayerCardBaseInfo			m_PromotionBaseInfo;

	/// <summary>
	/// Per-row stat arrays, sized six in InitUI because a batter shows six stats and a pitcher uses
	/// the first five. m_nStatValue holds the values last drawn on the main panel. m_nAddStatValue
	/// holds the increments still pending in the stat popup, and m_nAddStatPointValue holds the
	/// points those increments cost. The index always matches the stat row order used when the rows
	/// were built.
	/// </summary>
	private int[]						m_nStatValue;
	private int[]						m_nAddStatValue;
	private int[]						m_nAddStatPointValue;

	// Ball
	private float						m_fBallRefillTime;
	/// <summary>
	/// Ball refill state. m_fBallRefillTime is the number of seconds left, measured from
	/// m_fBallTimeStart (RealTime). m_bBallTimer enables the countdown in UpdateBallTimer.
	/// m_bSendBallStatus marks a status request still waiting for its reply, and m_fSendBallStatus
	/// records when it was last sent so it can be repeated every second.
	/// </summary>
	private float						m_fBallTimeStart;
	private bool						m_bBallTimer = false;
	private short						m_wBallCount = 0;
	private bool						m_bSendBallStatus = false;
	private float						m_fSendBallStatus = 0f;
		
	// Next Match Team
	private uint						m_nHomeTeamUID = 0;
	/// <summary>
	/// Next regular-season match. The uint fields are team UIDs taken from the team group table;
	/// the byte fields are 1-based team slots (team enum plus one) used for logos and schedule
	/// matching. The lineup flags mark which side is the player's own team, and Button_NextMatch
	/// copies m_bHomeLineup into the play data.
	/// </summary>
	private uint						m_nAwayTeamUID = 0;
	private byte						m_btHomeTeamUID = 0;
	private byte						m_btAwayTeamUID = 0;
	private bool						m_bHomeLineup = false;
	private bool						m_bAwayLineup = false;
	/// <summary>
	/// Postseason matchup: index 1 always holds the home team UID and index 0 the away team UID.
	/// btNextMatchPitcherRotation uses the same order.
	/// </summary>
	private int[]						nNextMatchTeamUID = new int[2];
	
	// Match
	private bool						m_bDevStart = false;
	
	// Rank
	private List<LeagueTeamRanking>		m_TeamRankList1;
	/// <summary>
	/// League rankings split by m_PrevRank value 1 or 2. SortRank appends to them, sorts them and
	/// numbers their ranks; the rank popup and next-match labels read them.
	/// </summary>
	private List<LeagueTeamRanking>		m_TeamRankList2;
	
	// Team Rank
	private int							m_nCurShowTeamRank;
	
	// Training
	private bool							m_bCurTraining = false;
	/// <summary>
	/// Running training. m_bCurTraining gates UpdateTrainingInfo. m_nTrainingComleteTime is the
	/// table duration in minutes, since the progress bar multiplies it by 60. m_TrainingInfo is the
	/// table row for the current type and level. The send-status pair repeats the completion
	/// request every two seconds until a reply clears the training.
	/// </summary>
	private float							m_fTrainingTime = 0f;
	private int								m_nTrainingComleteTime = 0;
	private BPromotionTrainingInfo			m_TrainingInfo;
	private bool							m_bSendTrainingStatus = false;
	private float							m_fSendTrainingStatus = 0f;
	
	// ReduceTraining
	private List<ItemInfo>					m_ItemInfo_ReduceTraining;
	/// <summary>
	/// Parallel lists rebuilt by InitReduceTrainingPopup and read by the same index: the item
	/// definitions, the toggle of each popup element, and the owned count of each item.
	/// </summary>
	private List<UIToggle>					m_ReduceTrainingElementList;
	private List<int>						m_nReduceTrainingItemCount;
	
	// Post Season
	private bool							m_bPostSeasonEnd = false;
	
	// Pitcher Rotation
	private byte[]							btNextMatchPitcherRotation = new byte[2];

	// Position Grade
	private byte							m_btMainPositionType = 0;
	/// <summary>
	/// Main position index and grade value found by SetPromotionPlayer_StatPopup for a batter; the
	/// position upgrade button for the main position reads them.
	/// </summary>
	private byte							m_btMainPositionValue;
	private byte							m_btSubPositionValue;
	
	/// <summary>
	/// Sub position index; 200 means the character has no second graded position yet, so the second
	/// position button opens the add-grade popup instead of upgrading.
	/// </summary>
	private byte							m_btSubPositionType = 200;
	
	/// <summary>
	/// Position or pitch index that the next upgrade request targets. The button that opens a
	/// confirm popup sets it and the popup's OK handler reads it; cancel paths and server replies
	/// reset it to 0.
	/// </summary>
	private byte							m_btSelectPositionType;
	
	// Ball Charge
	private int[]							m_nBallChargeCost = new int[2];
	/// <summary>
	/// Index of the chosen ball charge toggle. BallCharge_Ok overwrites it with the value sent to
	/// the server.
	/// </summary>
	private int								m_nBallSelectIndex;
	
	// DetailRecord
	GameObject								m_PromotionGroup_DetailRecord = null;
	
	// Expection
	private bool							m_bLoadedReduceTrainingPopup = false;
	
	#endregion
	
	#region Instance
	
	#region GameObject Main
	
	/// <summary>
	/// Inspector-wired objects of the main player panel; the next-match, training and ticket
	/// widgets below it are shown, hidden and filled by the setup methods.
	/// </summary>
	[SerializeField] GameObject				PromotionGroup_Player;
	
	[SerializeField] UIButton				PGPlayer_Button_Training;
	[SerializeField] UIButton				PGPlayer_Button_CancelTraining;
	[SerializeField] UIButton				PGPlayer_Button_CompleteTraining;
	[SerializeField] UILabel				PGPlayer_Label_CompleteTraining;
	[SerializeField] UIButton				PGPlayer_Button_NextMatch;
	[SerializeField] UILabel				PGPlayer_Label_Point;

	[SerializeField] GameObject				PGPlayer_CardNoticeGroup;
	/// <summary>
	/// Two notice labels filled from the string table in SetNextMatchTeam; they are shown when the
	/// series type is 100.
	/// </summary>
	[SerializeField] UILabel[]				PGPlayer_CardNotice_Label;
	
	// For Promotion Fixed
	[SerializeField] GameObject				PGPlayer_FixedNotice;
	[SerializeField] UILabel				PGPlayer_FixedNotice_Label;
	
	[SerializeField] GameObject				PGPlayer_NextMatch;	
	[SerializeField] UILabel				PGPlayer_NextMatch_Label_AwayRank;
	[SerializeField] UILabel				PGPlayer_NextMatch_Label_AwayScore;
	[SerializeField] UILabel				PGPlayer_NextMatch_Label_Count;
	[SerializeField] UILabel				PGPlayer_NextMatch_Label_HomeRank;
	[SerializeField] UILabel				PGPlayer_NextMatch_Label_HomeScore;
	[SerializeField] UITexture				PGPlayer_NextMatch_Texture_Away;
	[SerializeField] UITexture				PGPlayer_NextMatch_Texture_Home;
	[SerializeField] UILabel				PGPlayer_NextMatch_Label_MyTurn_A;
	[SerializeField] UILabel				PGPlayer_NextMatch_Label_MyTurn_H;
	
	[SerializeField] GameObject				PGPlayer_Button_ReduceTrainingItem;

	[SerializeField] GameObject				PGPlayer_Element_FuturesRecord;
	[SerializeField] GameObject				PGPlayer_Element_Stat;
	
	[SerializeField] UIGrid					PGPlayer_Grid_FuturesLeague_Record;
	[SerializeField] UIGrid					PGPlayer_Grid_Stat;
	
	// Ticket
	[SerializeField] UIToggle[]				PGPlayer_Toggle_TicketIcon;
	
	// Player Info
	[SerializeField] UILabel				PGPlayer_Label_PlayerName;
	/// <summary>
	/// Ball count label in "count/5" form and the refill timer label that shows mm:ss or MAX.
	/// </summary>
	[SerializeField] UILabel				PGPlayer_Label_BallCount;
	[SerializeField] UILabel				PGPlayer_Label_RecordTitle;
	[SerializeField] UILabel				PGPlayer_Label_Timer;
	[SerializeField] UISprite 				PGPlayer_PlayerGrade;
	
	// Training Group
	[SerializeField] GameObject				PGPlayer_TrainingGroup;
	[SerializeField] UILabel				PGPlayer_TrainingGroup_Label_Cur;
	[SerializeField] UILabel				PGPlayer_TrainingGroup_Label_Time;
	[SerializeField] UIProgressBar			PGPlayer_TrainingGroup_Progress;
	
	[SerializeField] GameObject				PGPlayer_TrainingGroup_Label_Empty;
	
	// PlayerCard
	[SerializeField] GameObject				goPlayerCard;	
	
	/// <summary>
	/// Developer button, hidden by InitUI.
	/// </summary>
	[SerializeField] GameObject				PGPlayer_Button_Dev;
	
	#endregion
	
	#region GameObeject Stat
	
	[SerializeField] GameObject				PromotionGroup_StatPopup;
	
	[SerializeField] GameObject				_BatterGroup;
	/// <summary>
	/// One toggle per batter position, indexed like btPositionValue. A toggle's value is switched
	/// on when that position's grade letter is S.
	/// </summary>
	[SerializeField] UIToggle[]				BatterPos;	
	[SerializeField] UILabel[]				PGStat_Batter_Label_Possition;
	[SerializeField] UILabel[]				PGStat_Batter_Label_PossitionGrade;
	[SerializeField] UILabel				PGStat_Batter_Label_Desc;
	
	[SerializeField] GameObject				_PitcherGroup;
	/// <summary>
	/// Pitch toggles and their name labels, indexed by pitch type minus one.
	/// </summary>
	[SerializeField] UIToggle[]				PitcherPos;
	[SerializeField] UILabel[]				PitchText;
	[SerializeField] GameObject				PGStat_Element_Pitching;
	/// <summary>
	/// Pitch rows keyed by the 1-based pitch type. It is used to map a clicked row back to its type
	/// and to update a row's grade label after an upgrade.
	/// </summary>
	private Dictionary<int, GameObject>		m_PGStat_Element_Pitching;
	
	[SerializeField] UIGrid					PGStat_Grid_Pitching;
	[SerializeField] UILabel				PGStat_Pitcher_Label_Desc;
	
	[SerializeField] UIGrid					PGStat_Grid_Stat;
	[SerializeField] UIGrid					PGStat_Grid_Stat2;

	[SerializeField] UILabel				PGStat_Label_PlayerName;
	[SerializeField] UILabel				PGStat_Label_UsePoint;
	[SerializeField] UILabel				PGStat_Label_Point;
	[SerializeField] UISprite				PGStat_Sprite_PlayerGrade;

	[SerializeField] GameObject				goStatPlayerCard;
	[SerializeField] GameObject				PGStat_Element_Stat;
	/// <summary>
	/// Stat popup rows in the same order as the stat arrays; the plus and minus handlers find a
	/// row's index by reference equality.
	/// </summary>
	private List<GameObject>				m_PGStat_Element_Stat;
	
	[SerializeField] GameObject				PGStat_Element_Stat2;
	/// <summary>
	/// Summary rows, one per stat. Each is parked under the popup root until its first increment,
	/// then moved into PGStat_Grid_Stat2; when the increment returns to zero it is moved back out.
	/// </summary>
	private List<GameObject>				m_PGStat_Element_Stat2;
	
	#endregion
	
	#region GameObject RankPopup
	
	[SerializeField] GameObject				PromotionGroup_RankPopup;
	
	/// <summary>
	/// Fixed rank popup rows. SetRankList fills row i from ranking entry i, so the ranking list
	/// needs at least as many entries as there are rows.
	/// </summary>
	[SerializeField] GameObject[]			RankPopup_Element;
	
	[SerializeField] UILabel				RankPopup_Label_League;
	[SerializeField] UILabel				RankPopup_Label_Title;
	[SerializeField] UILabel				RankPopup_Label_ChangeLeague;
		
	#endregion
	
	#region GameObject TrainingPopup
	
	[SerializeField] GameObject				PromotionGroup_TrainingPopup;
	
	[SerializeField] UIScrollView			TrainingPopup_Scrollview;
	[SerializeField] UIGrid					TrainingPopup_Grid;
	
	[SerializeField] GameObject				TrainingPopup_Element;
	
	#endregion
	
	#region GameObject UseTrainingItemPopup
	
	[SerializeField] GameObject				PromotionGroup_UseTrainingItemPopup;
	
	[SerializeField] UIScrollView			UseTrainingItemPopup_Scrollview;
	[SerializeField] UIGrid					UseTrainingItemPopup_Grid;
	
	[SerializeField] GameObject				UseTrainingItemPopup_Element;
	
	#endregion
	
	#region GameObject AddGradePopup
	
	[SerializeField] GameObject				PromotionGroup_AddGradePopup;
	
	[SerializeField] UIToggle				AddGrade_Element_Toggle;
	/// <summary>
	/// Reassigned in Start and refilled by InitAddGradePopup with one toggle per position, from
	/// catcher to right fielder; the index of the toggle that is on is used directly as the
	/// position type.
	/// </summary>
	[SerializeField] List<UIToggle>			m_AddGrade_Element_ToggleList;
	
	[SerializeField] UIGrid					AddGrade_Grid;
	
	[SerializeField] UILabel				AddGrade_Label_Desc;

	#endregion
	
	#region GameObject MotionGainPopup
	
	[SerializeField] GameObject				MotionGainPopup;
	[SerializeField] UILabel				MotionGainPopup_Name;
	[SerializeField] UISprite				MotionGainPopup_Icon;
	[SerializeField] UILabel				MotionGainPopup_Desc;
	
	#endregion
	
	#region GameObject PointInfo
	[SerializeField] GameObject				PromotionGroup_PointInfo;
	[SerializeField] UILabel				PointInfo_Label_MyPoint;
	[SerializeField] UILabel				PointInfo_Label_Title;
	[SerializeField] UILabel				PointInfo_Label_Total;
	[SerializeField] UILabel[]				Title_Label;
	/// <summary>
	/// Point info columns. SetPointInfo writes nine record types into them, so Title_Label, which
	/// also sizes the type array, and the other three arrays need at least nine entries.
	/// </summary>
	[SerializeField] UILabel[]				Point_Label;
	[SerializeField] UILabel[]				MyRecord_Label;
	[SerializeField] UILabel[]				Total_Label;
	[SerializeField] GameObject				PointInfo_SortGroup;
	[SerializeField] UIToggle[]				SortGroup_Toggle;
	#endregion
	
	#region GameObject BallChargePopup
	
	[SerializeField] GameObject				PromotionGroup_BallChargePopup;
	/// <summary>
	/// Two charge options: index 0 is the single-ball price and index 1 the full-charge price, as
	/// filled in Button_BallCharge_Open.
	/// </summary>
	[SerializeField] UIToggle[]				BallCharge_Toggle;
	[SerializeField] UILabel[]				BallCharge_Toggle_Label;
	
	#endregion

	#region GameObject ExpectionUI

	/// <summary>
	/// Coach expectation banner pieces animated in and out by _CheckCoachBuff.
	/// </summary>
	[SerializeField] GameObject				goExpectBGDeco;
	[SerializeField] UISprite				uiSprExpectTitle;
	[SerializeField] UISprite				uiSprExpectPoint;
	
	#endregion

	#region GameObject Etc

	// ### For Fixed Promotion ##############################################
	[SerializeField] GameObject[]			goHideFixedObject;

	#endregion
	
	#endregion
	
	#region Process
	
	/// <summary>
	/// Entry point. The order matters: managers and the network interface first, then the scene
	/// notice, the tables, the ball status request, the character card and base info, and only then
	/// InitUI, which reads all of them.
	/// </summary>
	private void Start()
	{
		// Hides any loading overlay still showing when the scene opens.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		GameObject lmObj = GameObject.Find ("LevelManager");
		if (lmObj)
		{
			LEVEL_MANAGER = lmObj.GetComponent<s_LevelManager>();
		}
		
		GameObject nmObj = GameObject.Find ("NetManager");
		if (nmObj)
		{
			NETMANAGER = nmObj.GetComponent<s_NetManager>();
			// Registers this scene as the receiver of server replies; without it no ANS_ handler
			// here would run.
			NETMANAGER.SetInterface(this);
		}
		
		// Gives the player card manager the same net manager so it can send its own packets.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);
		
		GlobalData.SetGameManager(this);
		
		// Tells the server which scene the client is in before any promotion request is sent.
		_NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_PROMOTION);
		
		m_BPromotionScheduleTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_SCHEDULE_TBL) as BPromotionScheduleTBL;
		m_BPromotionTeamGroupTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_TEAMGROUP_TBL) as BPromotionTeamGroupTBL;
		m_BPromotionTrainingTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_TRAINING_TBL) as BPromotionTrainingTBL;
		m_BPromotionAddStatsTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_ADDSTAT_TBL) as BPromotionAddStatsTBL;
		m_BPromotionAddGradeTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_ADDGRADE_TBL) as BPromotionAddGradeTBL;
		m_BTeamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		
		// Clears the stored receive flag on entering this scene.
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.bPromotionRecieveData = false;
		
		BGMManager.Instance.SetBGM(E_BGM.eBGM_PROMOTION);
		
		// Request Data
		REQ_PROMOTION_BALL_STATUS();
		
		m_TeamRankList1 = new List<LeagueTeamRanking>();
		m_TeamRankList2 = new List<LeagueTeamRanking>();
		
		// Replaces the inspector list with an empty one; InitAddGradePopup fills it later.
		m_AddGrade_Element_ToggleList = new List<UIToggle>();
		
		m_PromotionPlayerCard = null;
		// CareerMode, Promotion Card Setting
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData != null)
		{
			m_PromotionPlayerCard = cData.GetPlayerCard();
		}

		m_PromotionBaseInfo = new BPlayerCardBaseInfo();
		// Base card info for the character's card, used by GetStatus to combine base stats with
		// added stats.
		m_PromotionBaseInfo.initialize(m_PromotionPlayerCard.GetCardID(), true);
		
		InitUI();
		
		// ### For Fixed Promotion ##############################################
		// ### Auto Accept SKill ##############################################
		if (cData.IsFixed)
		{
			// For a fixed card, skills are applied once on entry and the player panel is redrawn
			// so the skill bonuses appear in the stat values.
			_AcceptSkill();
			SetPromotionPlayer_Info();
		}
		// Marks in shared promotion info that the main scene has been entered.
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_bEnterMainScene = true;
		// ### For Fixed Promotion ##############################################
	}
	
	/// <summary>
	/// Builds every panel from stored data, hides all popups, and then chooses the data request or
	/// setup that the stored series type calls for.
	/// </summary>
	private void InitUI()
	{
		// Sets up the global top bar for the promotion mode with its title text.
		GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.PROMOTION, "육성모드");
		
		m_PGStat_Element_Stat = new List<GameObject>();
		m_PGStat_Element_Stat2 = new List<GameObject>();
		// Sized six to hold a batter's six stats; a pitcher fills only the first five slots.
		m_nStatValue = new int[6];
		m_nAddStatValue = new int[6];
		m_nAddStatPointValue = new int[6];
		
		// Rebuilt by SetPromotionPlayer_StatPopup with one entry per pitch type.
		m_PGStat_Element_Pitching = new Dictionary<int, GameObject>();
		
		// 티켓아이콘 초기화
		for (int i=0; i < PGPlayer_Toggle_TicketIcon.Length; i++)
		{
			// optionCanBeNone is set before clearing the value so a toggle group can end up with
			// every icon off; ANS_PROMOTION_BALL_STATUS later turns on one icon per ball.
			PGPlayer_Toggle_TicketIcon[i].optionCanBeNone = true;
			PGPlayer_Toggle_TicketIcon[i].value = false;
		}
		
		// Two separate card fronts from the same prefab: one for the main panel and one inside the
		// stat popup.
		goPlayerCard = Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front")) as GameObject;
		goStatPlayerCard = Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front")) as GameObject;
		
		
		if(null != goPlayerCard)
		{
            // Parent is looked up by object name; the local position places the card beside the
            // main panel.
            goPlayerCard.transform.parent = GameObject.Find("PGPlayer_UIGroup").transform;
			goPlayerCard.transform.localScale = Vector3.one;
			goPlayerCard.transform.localPosition = new Vector3(-292f, 16f, 0f);
		}
		
		if(null != goStatPlayerCard)
		{
            goStatPlayerCard.transform.parent = PromotionGroup_StatPopup.transform.FindChild("Detailpopup");
			goStatPlayerCard.transform.localScale = Vector3.one;
			goStatPlayerCard.transform.localPosition = new Vector3(-283f, 31f, 0f);
			// Raises the popup card's panel depth so it draws above the popup background.
			goStatPlayerCard.GetComponent<UIPanel>().depth = 23;
		}
		
		// Draws the current character card into both card objects.
		UpdateGrade();
		
		// 정렬토글 초기화
		for (int i = 0; i < SortGroup_Toggle.Length; i++)
		{
			// Same reset as the ticket icons: allow none, then clear each sort toggle.
			SortGroup_Toggle[i].optionCanBeNone = true;
			SortGroup_Toggle[i].value = false;
		}
		
		UpdateGrade();
		
		// Main panel, season record, stat popup and training group are filled in this order; each
		// re-reads the character and returns early when none is found.
		SetPromotionPlayer_Info();
		
		SetPromotionPlayer_FuturesLeagueInfo();
		
		SetPromotionPlayer_StatPopup();
		
		SetTrainingInfo();

		// All popups start hidden; the popups are opened only by buttons or replies.
		PromotionGroup_RankPopup.SetActive(false);
		PromotionGroup_TrainingPopup.SetActive(false);
		PromotionGroup_AddGradePopup.SetActive(false);
		MotionGainPopup.SetActive(false);
		PromotionGroup_BallChargePopup.SetActive(false);
		PromotionGroup_UseTrainingItemPopup.SetActive(false);
		
		// Series type 5 sends a season end request; its reply resets the season fields or sets
		// type 100, then calls SetNextMatchTeam.
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType == 5)
		{
			REQ_PROMOTION_END_SEASON();
		}
		else
		{
			// The four playoff stages set the stored postseason flag, which later code reads
			// instead of recomputing from the series type.
			E_LEAGUE_STATUS eStatus = (E_LEAGUE_STATUS)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType;
			if (eStatus == E_LEAGUE_STATUS.eLS_WILD_CARD 
				||  eStatus == E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF
				||  eStatus == E_LEAGUE_STATUS.eLS_PLAYOFF
				||  eStatus == E_LEAGUE_STATUS.eLS_KOREAN_SERIES
				)
			{
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason = true;
			}
			
			if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason)
			{
				// Postseason matchups need server series data, so the next match is drawn by
				// ANS_PROMOTION_POSTSEASON_INFO or ANS_PROMOTION_MAKE_DATA instead of here.
				REQ_PROMOTION_POSTSEASON_INFO();
			}
			else
			{
				// A positive check point asks the server for the current slot and league first;
				// ANS_PROMOTION_CHECK_POINT then calls SetNextMatchTeam. Otherwise the match is
				// drawn right away from the tables.
				if (0 < LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btCheckPoint)
				{
					REQ_PROMOTION_CHECK_POINT();
				}
				else
				{
					SetNextMatchTeam();
				}
			}
		}
		
		// Fills the description texts of the batter and pitcher sections of the stat popup from
		// the string table.
		PGStat_Batter_Label_Desc.text = BCommonStringTBL.GetStringG(230330);
		PGStat_Pitcher_Label_Desc.text = BCommonStringTBL.GetStringG(230331);
		
		PGPlayer_Button_Dev.SetActive(false);
		
		// Shows the main player panel and hides the stat and point panels.
		SetMainState(PROMOTION_MAIN_STATE.ePMS_MAIN);
		
		// For the regular season the rotation marks are drawn here; in the postseason
		// ANS_PROMOTION_POSTSEASON_INFO calls _CheckRotation after the round data has arrived.
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason == false)
		{
			_CheckRotation();
		}
		
		// Check Coach Buff
		_CheckCoachBuff();
	}
	
	/// <summary>
	/// Runs both timers every frame. They use RealTime.time, so the countdowns keep their pace even
	/// if Unity's time scale changes.
	/// </summary>
	void Update()
	{
		UpdateBallTimer();
		
		UpdateTrainingInfo();
	}
	
	/// <summary>
	/// Builds the top bar title. Series type 100, or a fixed card, gets the plain mode title.
	/// Otherwise the title joins the season number, a stage name and the next round, which is the
	/// stored zero-based round plus one; with season 3, league level 2 and round 9 it reads season
	/// 3, league 2, round 10.
	/// </summary>
	private void SetTitleUI(bool bFixed = false)
	{
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType == 100 || bFixed)
		{
			GlobalUIManager.Instance.SetChangeTitleName("육성모드");
		}
		else
		{		
			E_LEAGUE_STATUS eStatus = (E_LEAGUE_STATUS)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType;
			string strSeasonTotal = string.Format("육성모드 - {0}시즌 ", 
                                                  LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber);
			string strSeason = string.Empty;
			if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason)
			{
				// In the postseason the stage name comes from the league status; a status not
				// listed in the switch leaves the stage empty.
				switch (eStatus)
				{
				case E_LEAGUE_STATUS.eLS_PENNANT_RACE: strSeason = "페넌트레이스"; break;
				case E_LEAGUE_STATUS.eLS_WILD_CARD: strSeason = "와일드카드"; break;
				case E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF: strSeason = "준플레이오프"; break;
				case E_LEAGUE_STATUS.eLS_PLAYOFF: strSeason = "플레이오프"; break;
				case E_LEAGUE_STATUS.eLS_KOREAN_SERIES: strSeason = "한국시리즈"; break;
				}
			}
			else
			{
				// League level 0 has its own stage name; any other level is written as that
				// level's league number.
				if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0)
				{
					strSeason = "스프링캠프";
				}
				else
				{
					strSeason = string.Format("{0}군 리그", LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel);
				}
			}
			string strRound = string.Format(" {0}차전", LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber+1);
			
			string strTotal = string.Format("{0}{1}{2}", strSeasonTotal, strSeason, strRound);
			GlobalUIManager.Instance.SetChangeTitleName( strTotal );
		}
	}
	
	//---------------------------------------------------------------------------------------------
	// Promotion Main Scene Logic
	//---------------------------------------------------------------------------------------------
	
	// 다음 대전상대 설정
	private void SetNextMatchTeam()
	{
		// Draws the next regular-season match panel. It chooses one of three layouts: fixed-card
		// notice, card notice for series type 100, or the match panel. For the match panel it
		// finds both teams from the schedule and team group tables, sorts rankings, and fills
		// logos, records and rank or name labels before setting the title.
		PGPlayer_CardNotice_Label[0].text = BCommonStringTBL.GetStringG(230287);
		PGPlayer_CardNotice_Label[1].text = BCommonStringTBL.GetStringG(230288);
		
		PGPlayer_FixedNotice_Label.text = BCommonStringTBL.GetStringG(230299);
		
		// ### For Fixed Promotion ##############################################
		// 확정 카드 일때, NextMatchTeam 에서 확정 텍스트가 나오도록 수정
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData != null && cData.IsFixed == true)
		{
			PGPlayer_FixedNotice.SetActive(true);
			
			PGPlayer_CardNoticeGroup.SetActive(false);
			PGPlayer_NextMatch.SetActive(false);		
			
			// Title Name
			SetTitleUI(true);
			
			return;
		}
		else
		{
			// Series type 100 shows the card notice group in place of the match panel.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == 100)
			{
				PGPlayer_CardNoticeGroup.SetActive(true);
				PGPlayer_NextMatch.SetActive(false);
				PGPlayer_FixedNotice.SetActive(false);
			}
			else
			{
				PGPlayer_CardNoticeGroup.SetActive(false);
				PGPlayer_FixedNotice.SetActive(false);
				PGPlayer_NextMatch.SetActive(true);
				// Round cap is 144 in the leagues and 36 at league level 0; the label shows the
				// next round 1-based, so stored round 0 at level 0 shows "1/36".
				int nMaxRound = 144;
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0) nMaxRound = 36;
				PGPlayer_NextMatch_Label_Count.text = string.Format("{0}/{1}", LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber + 1, nMaxRound);
				
				// The schedule table takes league type 0 for level 0 and 1 for both leagues 1 and
				// 2, plus the 1-based round.
				byte btLeagueType = (byte)(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel > 0 ? 1 : 0);
				List<BPromotionScheduleData> pList = null;
				m_BPromotionScheduleTBL.FindFromTBL(btLeagueType, GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber + 1, out pList);
				
				// The player's team as a zero-based enum; schedule entries store teams as that
				// enum plus one.
				KBO_TEAM eKBO_TEAM = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
				
				// All team fields are cleared first, so a schedule with no entry for the player's
				// team leaves zero UIDs, which REQ_PROMOTION_START_GAME refuses to send.
				m_nHomeTeamUID = 0;
				m_nAwayTeamUID = 0;
				m_btHomeTeamUID = 0;
				m_btAwayTeamUID = 0;
				m_bHomeLineup = false;
				m_bAwayLineup = false;
				
				// At level 0 a first entry with home slot 0 is a day with no scheduled race. Both
				// sides are then the player's own club, taken from team group 1 and group 2 at the
				// same index, and IsMyHomeTeam_SpringCamp decides which side is the player's
				// lineup.
				if (btLeagueType == (byte)0 && pList[0].m_btTeam_Home == 0) // 스프링캠프 , 레이스 없는 날
				{
					int[] pUIDList1 = null;
					int[] pUIDList2 = null;
					m_BPromotionTeamGroupTBL.FindFromTBL(1, (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out pUIDList1);
					m_BPromotionTeamGroupTBL.FindFromTBL(2, (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out pUIDList2);
					
					m_nHomeTeamUID = (uint)(pUIDList1[(int)eKBO_TEAM]);
					m_nAwayTeamUID = (uint)(pUIDList2[(int)eKBO_TEAM]);
					m_btHomeTeamUID = (byte)((int)eKBO_TEAM + 1);
					m_btAwayTeamUID = (byte)((int)eKBO_TEAM + 1);
					m_bHomeLineup = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsMyHomeTeam_SpringCamp();
					m_bAwayLineup = !GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsMyHomeTeam_SpringCamp();
				}
				else
				{
					int[] pUIDList = null;
					// League 2 reads team group 2; league 1 and level 0 read group 1.
					byte btGroupType = (byte)(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 2 ? 2 : 1);
					m_BPromotionTeamGroupTBL.FindFromTBL(btGroupType, (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out pUIDList);
					
					// Scans the round's fixtures for the player's slot and converts each 1-based
					// slot to an index into the group UID array (home slot 3 reads pUIDList[2]).
					// If several fixtures match, the last one wins.
					for (int i=0; i < pList.Count; i++)
					{
						if (pList[i].m_btTeam_Home == (byte)eKBO_TEAM + 1
							|| pList[i].m_btTeam_Away == (byte)eKBO_TEAM + 1)
						{
							m_nHomeTeamUID = (uint)(pUIDList[pList[i].m_btTeam_Home-1]);
							m_nAwayTeamUID = (uint)(pUIDList[pList[i].m_btTeam_Away-1]);
							m_btHomeTeamUID = pList[i].m_btTeam_Home;
							m_btAwayTeamUID = pList[i].m_btTeam_Away;
							if (pList[i].m_btTeam_Home == (byte)eKBO_TEAM + 1)
							{
								m_bHomeLineup = true;
							}
							else
							{
								m_bAwayLineup = true;
							}
						}
					}
				}
				
				// Rankings must be sorted before FindRankTeamFromID reads m_CurrRank below.
				SortRank();
				
				// The record manager keeps both UIDs so the match scenes know who plays.
				GlobalData.m_PlayData.m_PromotionRecordMgr.m_nHomeTeamUID = m_nHomeTeamUID;
				GlobalData.m_PlayData.m_PromotionRecordMgr.m_nAwayTeamUID = m_nAwayTeamUID;
	
				// Logos are looked up by 1-based slot; a missing texture leaves the previous one
				// in place.
				Texture2D homeTexture = Utility.GetTeamLogoTexture(m_btHomeTeamUID, TEAM_LOGO_SIZE.eTLS_L);
				if(null != homeTexture)
				{
					PGPlayer_NextMatch_Texture_Home.mainTexture = homeTexture;
				}
				
				Texture2D awayTexture = Utility.GetTeamLogoTexture(m_btAwayTeamUID, TEAM_LOGO_SIZE.eTLS_L);
				if(null != awayTexture)
				{
					PGPlayer_NextMatch_Texture_Away.mainTexture = awayTexture;
				}
								
				List<LeagueTeamRanking> pLeagueTeamRanking = null;
	
				if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 1)
				{
					pLeagueTeamRanking = m_TeamRankList1;
				}
				else if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 2)
				{
					pLeagueTeamRanking = m_TeamRankList2;
				}
				
				// In a league the labels show each team's record and rank; at level 0 they show
				// names only.
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel != 0)
				{
					// Home 표기
					LeagueTeamRanking teamRank = FindRankTeamFromID((byte)(m_btHomeTeamUID-1));
					if (teamRank != null)
					{
						string strRecord = string.Format("{0}승 {1}무 {2}패", teamRank.m_Record.m_Win, teamRank.m_Record.m_Draw, teamRank.m_Record.m_Lose);
						PGPlayer_NextMatch_Label_HomeScore.text = strRecord;
					}
					
					if (teamRank != null)
					{
						// Before the first game of a league, round 0 shows first place for both
						// teams instead of the sorted rank.
						if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber == 0)
						{
							PGPlayer_NextMatch_Label_HomeRank.text = "1위";	
						}
						else
						{
							PGPlayer_NextMatch_Label_HomeRank.text = string.Format("{0}위", teamRank.m_CurrRank);
						}
					}
					else
					{
						// With no ranking entry, the team table name is used, and the utility team
						// name is the fallback after that.
						BTeam teamTable = null;
						if (m_BTeamTBL.FindFromTBL((uint)m_nHomeTeamUID, out teamTable))
						{
							PGPlayer_NextMatch_Label_HomeRank.text = teamTable.m_Name;		
						}
						else
						{
							PGPlayer_NextMatch_Label_HomeRank.text = Utility.GetTeamName((KBO_TEAM)(m_btHomeTeamUID-1), true);		
						}
					}
					
					// Away 표기
					teamRank = FindRankTeamFromID((byte)(m_btAwayTeamUID-1));
					if (teamRank != null)
					{
						string strRecord = string.Format("{0}승 {1}무 {2}패", teamRank.m_Record.m_Win, teamRank.m_Record.m_Draw, teamRank.m_Record.m_Lose);
						PGPlayer_NextMatch_Label_AwayScore.text = strRecord;
					}
	
					if (teamRank != null)
					{
						if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber == 0)
						{
							PGPlayer_NextMatch_Label_AwayRank.text = "1위";	
						}
						else
						{		
							PGPlayer_NextMatch_Label_AwayRank.text = string.Format("{0}위", teamRank.m_CurrRank);
						}
					}
					else
					{
						BTeam teamTable = null;
						if (m_BTeamTBL.FindFromTBL((uint)m_nAwayTeamUID, out teamTable))
						{
							PGPlayer_NextMatch_Label_AwayRank.text = teamTable.m_Name;		
						}
						else
						{
							PGPlayer_NextMatch_Label_AwayRank.text = Utility.GetTeamName((KBO_TEAM)(m_btAwayTeamUID-1), true);		
						}
					}
				}
				else
				{
					// Level 0 shows only team names, trying the team table first and then the
					// utility name.
					BTeam teamTable = null;
					if (m_BTeamTBL.FindFromTBL((uint)m_nHomeTeamUID, out teamTable))
					{
						PGPlayer_NextMatch_Label_HomeRank.text = teamTable.m_Name;		
					}
					else
					{
						PGPlayer_NextMatch_Label_HomeRank.text = Utility.GetTeamName((KBO_TEAM)(m_btHomeTeamUID-1), true);		
					}
					
					if (m_BTeamTBL.FindFromTBL((uint)m_nAwayTeamUID, out teamTable))
					{
						PGPlayer_NextMatch_Label_AwayRank.text = teamTable.m_Name;		
					}
					else
					{
						PGPlayer_NextMatch_Label_AwayRank.text = Utility.GetTeamName((KBO_TEAM)(m_btAwayTeamUID-1), true);		
					}
				}
			}
		}
		
		// Set Title Name
		SetTitleUI();
	}
	
	// 포스트시즌 하는 날 다음 대전상대 설정
	private void SetNextMatchTeam_PostSeason()
	{
		// Draws the postseason matchup for the current series and round from the stored postseason
		// data. It fills nNextMatchTeamUID with the away team at index 0 and the home team at
		// index 1, then applies the same fixed, type-100 and match-panel layout choice as
		// SetNextMatchTeam.
		E_LEAGUE_STATUS eStatus = (E_LEAGUE_STATUS)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType;
		// The advance info supplies each team's series record string; the series list holds one
		// TeamRoundInfo per round of the current stage.
		PostseasonAdvanceInfo pAdvanceInfo = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE)eStatus);
		List<TeamRoundInfo> infoList = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)eStatus);
		
		KBO_TEAM eKBO_TEAM = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		TeamRoundInfo pInfo = null;
		
		// The stored round number indexes the round list directly, so it is zero-based here.
		pInfo = infoList[LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber];
		
		// Both branches store the teams in the same slots; they differ only in which lineup flag
		// marks the player's side.
		if (eKBO_TEAM == Utility.GetTeamUID(pInfo.m_homeTeam) )
		{
			nNextMatchTeamUID[1] = (int)pInfo.m_homeTeam;
			nNextMatchTeamUID[0] = (int)pInfo.m_awayTeam;
			// pitcher rotation
			btNextMatchPitcherRotation[1] = (byte)pInfo.m_homeTeamPitcherRot;
			btNextMatchPitcherRotation[0] = (byte)pInfo.m_awayTeamPitcherRot;
			
			m_bHomeLineup = true;
			m_bAwayLineup = false;
		}
		else if (eKBO_TEAM == Utility.GetTeamUID(pInfo.m_awayTeam))
		{
			nNextMatchTeamUID[0] = (int)pInfo.m_awayTeam;
			nNextMatchTeamUID[1] = (int)pInfo.m_homeTeam;
			// pitcher rotation
			btNextMatchPitcherRotation[1] = (byte)pInfo.m_homeTeamPitcherRot;
			btNextMatchPitcherRotation[0] = (byte)pInfo.m_awayTeamPitcherRot;
			
			m_bHomeLineup = false;
			m_bAwayLineup = true;
		}
		else
		{
			// If the player's team is in neither slot, the panel is left unchanged and the title
			// is not updated.
			Debug.LogError("Failed Find My Team");
			return;
		}

		// ### For Fixed Promotion ##############################################
		// 확정 카드 일때, NextMatchTeam 에서 확정 텍스트가 나오도록 수정
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData != null && cData.IsFixed == true)
		{
			PGPlayer_FixedNotice.SetActive(true);
			
			PGPlayer_CardNoticeGroup.SetActive(false);
			PGPlayer_NextMatch.SetActive(false);		
			
			// Title Name
			SetTitleUI(true);
			
			return;
		}
		
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == 100)
		{
			PGPlayer_CardNoticeGroup.SetActive(true);
			PGPlayer_NextMatch.SetActive(false);
			PGPlayer_FixedNotice.SetActive(false);
		}
		else
		{
			PGPlayer_CardNoticeGroup.SetActive(false);
			PGPlayer_NextMatch.SetActive(true);
			PGPlayer_FixedNotice.SetActive(false);
			
			// The postseason has no round cap, so the count label is cleared.
			PGPlayer_NextMatch_Label_Count.text = string.Empty;
			
			GlobalData.m_PlayData.m_PromotionRecordMgr.m_nHomeTeamUID = (uint)nNextMatchTeamUID[1];
			GlobalData.m_PlayData.m_PromotionRecordMgr.m_nAwayTeamUID = (uint)nNextMatchTeamUID[0]; 
			m_nHomeTeamUID = (uint)nNextMatchTeamUID[1];
			m_nAwayTeamUID = (uint)nNextMatchTeamUID[0];
			
			// Logos need a 1-based slot, so the team UID is converted to its enum and one is
			// added.
			byte btHomeTeam = (byte)((int)Utility.GetTeamUID((uint)nNextMatchTeamUID[1]) + 1);
			Texture2D homeTexture = Utility.GetTeamLogoTexture(btHomeTeam, TEAM_LOGO_SIZE.eTLS_L);
			if(null != homeTexture)
			{
				PGPlayer_NextMatch_Texture_Home.mainTexture = homeTexture;
			}
			
			byte btAwayTeam = (byte)((int)Utility.GetTeamUID((uint)nNextMatchTeamUID[0]) + 1);
			homeTexture = Utility.GetTeamLogoTexture(btAwayTeam, TEAM_LOGO_SIZE.eTLS_L);
			if(null != homeTexture)
			{
				PGPlayer_NextMatch_Texture_Away.mainTexture = homeTexture;
			}
			
			BTeam teamTable = null;
			if (m_BTeamTBL.FindFromTBL(m_nHomeTeamUID, out teamTable))
			{
				PGPlayer_NextMatch_Label_HomeRank.text = teamTable.m_Name;		
			}
			else
			{
				PGPlayer_NextMatch_Label_HomeRank.text = Utility.GetTeamName((KBO_TEAM)(btHomeTeam-1), true);		
			}
			
			teamTable = null;
			if (m_BTeamTBL.FindFromTBL((uint)m_nAwayTeamUID, out teamTable))
			{
				PGPlayer_NextMatch_Label_AwayRank.text = teamTable.m_Name;
			}
			else
			{
				PGPlayer_NextMatch_Label_AwayRank.text = Utility.GetTeamName((KBO_TEAM)(btAwayTeam-1), true);		
			}
			
			// Series records are looked up by the zero-based team enum, the slot minus one.
			string strRecord = pAdvanceInfo.GetSeriesRecordString((KBO_TEAM)(btHomeTeam-1));
			PGPlayer_NextMatch_Label_HomeScore.text = strRecord;
			
			strRecord = pAdvanceInfo.GetSeriesRecordString((KBO_TEAM)(btAwayTeam-1));
			PGPlayer_NextMatch_Label_AwayScore.text = strRecord;
		}
		
		// Set Title Name
		SetTitleUI();
	}
	
	// 트레이닝 정보 세팅
	private void SetTrainingInfo()
	{
		// Switches the training area between idle and running. Type 0 with level 0 means no
		// training: the idle buttons are shown and the send-retry state is cleared. Any other pair
		// shows the progress group and loads the matching table row for the duration and
		// immediate-complete cost.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType == 0
			&& GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel == 0)
		{
			// Idle layout: the next-match and start-training buttons are shown, and the complete
			// and cancel buttons are hidden.
			PGPlayer_TrainingGroup.SetActive(false);
			PGPlayer_Button_CompleteTraining.gameObject.SetActive(false);
			PGPlayer_Button_NextMatch.gameObject.SetActive(true);
			PGPlayer_TrainingGroup_Label_Empty.SetActive(true);
			PGPlayer_Button_CancelTraining.gameObject.SetActive(false);
			PGPlayer_Button_Training.gameObject.SetActive(true);
			
			m_bCurTraining = false;
			m_bSendTrainingStatus = false;
			m_fSendTrainingStatus = 0f;
			
			PGPlayer_Button_ReduceTrainingItem.SetActive(false);
			
			// ### For Fixed Promotion ##############################################
			// 캐릭터 확정 여부에 따른 UI 비/활성화
			_ActiveFixedMenu();
		}
		else
		{
			PGPlayer_TrainingGroup.SetActive(true);
			PGPlayer_Button_CompleteTraining.gameObject.SetActive(true);
			PGPlayer_Button_NextMatch.gameObject.SetActive(false);
			PGPlayer_TrainingGroup_Label_Empty.SetActive(false);
			PGPlayer_Button_CancelTraining.gameObject.SetActive(true);
			PGPlayer_Button_Training.gameObject.SetActive(false);
			
			// Setting m_bCurTraining lets UpdateTrainingInfo drive the countdown from the next
			// frame.
			m_fTrainingTime = RealTime.time;
			m_bCurTraining = true;
						
			// ### For Fixed Promotion ##############################################
			// 캐릭터 확정 여부에 따른 UI 비/활성화
			goHideFixedObject[0].SetActive(false);
			// Ends with the first fixed-dependent object active.
			goHideFixedObject[0].SetActive(true);
			// ### For Fixed Promotion ##############################################
			
			PGPlayer_Button_ReduceTrainingItem.SetActive(true);
			
			S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( pPromotionCharacter == null ) return;
			
			// Cost type 1 is a batter and 2 a pitcher; the same convention is used for every
			// training and point table lookup in this class.
			int cost_type = pPromotionCharacter.bBatter ? 1 : 2;
			m_TrainingInfo = m_BPromotionTrainingTBL.FindFromTBL((int)cost_type, (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType, (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel);
			if (m_TrainingInfo != null)
			{
				// The complete button label shows the star cost of finishing at once; the duration
				// is kept for the progress bar.
				PGPlayer_Label_CompleteTraining.text = string.Format("{0}스타로", m_TrainingInfo.m_nImmediateStar);
				m_nTrainingComleteTime = m_TrainingInfo.m_nTime;
			}
			else
			{
				// UI Reset
				PGPlayer_TrainingGroup.SetActive(false);
				PGPlayer_TrainingGroup_Label_Empty.SetActive(true);
				PGPlayer_Button_CompleteTraining.gameObject.SetActive(false);
				
				m_bCurTraining = false;
				m_fTrainingTime = 0;
				m_bSendTrainingStatus = false;
				m_fSendTrainingStatus = 0f;
			}
		}
	}
	
	/// <summary>
	/// Counts down the running training from the server's remaining seconds. At zero it sends the
	/// completion request with star flag 0 and repeats it every two seconds until a reply calls
	/// SetTrainingInfo, which clears m_bCurTraining or the send flag.
	/// </summary>
	private void UpdateTrainingInfo()
	{
		if (m_bCurTraining == false)
		{
			return;
		}
		
		if (m_bSendTrainingStatus == true)
		{
			// While a completion request is pending, this branch only repeats it and skips
			// drawing.
			if (RealTime.time - m_fSendTrainingStatus >= 2f)
			{
				m_fSendTrainingStatus = RealTime.time;
				REQ_PROMOTION_TRAINING_COMPLETE(0);
			}
			return;
		}

		// Remaining time equals the server's remaining seconds minus the time passed since that
		// reply was received; with 600 seconds sent 150 seconds ago, 450 remain.
		float fRestTick = RealTime.time - GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.fTrainingPacketStartTime;
		float fLeftTick = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningTime - fRestTick;		
		
		if (fLeftTick <= 0f && m_bSendTrainingStatus == false)
		{
			m_bSendTrainingStatus = true;
			m_fSendTrainingStatus = RealTime.time;
			REQ_PROMOTION_TRAINING_COMPLETE(0);
		}
		else
		{
			// Progress is the time used over the full duration in seconds: for a 10-minute
			// training with 450 seconds left, (600 - 450) / 600 = 0.25.
			float fTemp = (float)m_nTrainingComleteTime * 60f - fLeftTick;
			float fTotalTick = fTemp / (float)(m_nTrainingComleteTime * 60f);
			PGPlayer_TrainingGroup_Progress.value = fTotalTick;
			
			// Minutes and seconds of the remaining time, so 450 seconds reads 07:30.
			int nMin = (int)(fLeftTick / 60f);
			int nSec = (int)(fLeftTick - nMin * 60f);
			PGPlayer_TrainingGroup_Label_Time.text = string.Format("{0:D2}:{1:D2}", nMin, nSec);
			
			if (m_TrainingInfo != null)
			{
				S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
				if ( pPromotionCharacter == null ) return;
				
				int cost_type = pPromotionCharacter.bBatter ? 1 : 2;
				string strName = m_BPromotionTrainingTBL.GetDateName(cost_type, GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType);
				// The current-training label shows the training name and the progress as a whole
				// percent, 25 in the example above.
				PGPlayer_TrainingGroup_Label_Cur.text = string.Format("{0} 진행중 - {1}%", strName, (int)(fTotalTick * 100f));
			}
		}
	}
	
	// Team Rank 정렬
	private void SortRank()
	{
		// Computes win rates for every team record and splits the records into the two league
		// lists by m_PrevRank. Each list is then sorted with TeamRankComparer and given 1-based
		// ranks. At league level 0 nothing is done.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0)
		{
			return;
		}
		
		List<LeagueTeamRanking> teamRecord = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList;
		for(int i=0; i < teamRecord.Count; i++)
		{
			// Two rates per team: the shown rate W/(W+L), and a ranking rate W/(W+L+1). For a 6-4
			// team these are 0.600 and about 0.545. A team with no decisions gives 0/0, which is
			// NaN and is stored as 0.
			float fvalue = (float)teamRecord[i].m_Record.m_Win / (float)(teamRecord[i].m_Record.m_Win + teamRecord[i].m_Record.m_Lose);
			float fvalueRank = (float)teamRecord[i].m_Record.m_Win / (float)(teamRecord[i].m_Record.m_Win + teamRecord[i].m_Record.m_Lose + 1);
			
			teamRecord[i].m_Avg = float.IsNaN(fvalue) ? 0.0f : fvalue;
			teamRecord[i].m_RankAvg = float.IsNaN(fvalueRank) ? 0.0f : fvalueRank;

			if(teamRecord[i].m_PrevRank == 1)
			{
				m_TeamRankList1.Add(teamRecord[i]);
			}
			else if(teamRecord[i].m_PrevRank == 2)
			{
				m_TeamRankList2.Add(teamRecord[i]);
			}
		}
		
		// Only non-empty lists are sorted.
		if (m_TeamRankList1.Count > 0)
		{
			m_TeamRankList1.Sort(new TeamRankComparer());
		}
		if (m_TeamRankList2.Count > 0)
		{
			m_TeamRankList2.Sort(new TeamRankComparer());
		}
		
		// Ranks follow the sorted order starting at 1.
		for(int i=0; i < m_TeamRankList1.Count; i++)
		{
			m_TeamRankList1[i].m_CurrRank = (i+1);
		}
		
		for(int i=0; i < m_TeamRankList2.Count; i++)
		{
			m_TeamRankList2[i].m_CurrRank = (i+1);
		}
	}
	
	// Rank 정보 가져오기
	private LeagueTeamRanking FindRankTeamFromID(byte btTeamID)
	{
		// Returns the record for the zero-based team ID whose m_PrevRank equals the current league
		// level, or null when there is none (which is always the case at level 0, since no record
		// is split into a level 0 list).
		List<LeagueTeamRanking> teamRecord = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList;
		
		for(int i=0; i < teamRecord.Count; i++)
		{
			if ((int)teamRecord[i].m_team == btTeamID && teamRecord[i].m_PrevRank == GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel)
			{
				return teamRecord[i];
			}
		}
		
		return null;
	}
	
	// 메인 상태 관리
	private void SetMainState(PROMOTION_MAIN_STATE state)
	{
		// Records the state and shows exactly one of the player, detail or point panels. The
		// detail and point states also hide the stat popup, and the point state refreshes the
		// point table for the current league level.
		m_PromotionMainState = state;
		
		switch(state)
		{
		case PROMOTION_MAIN_STATE.ePMS_MAIN:
			PromotionGroup_Player.SetActive(true);
			PromotionGroup_StatPopup.SetActive(false);
			PromotionGroup_PointInfo.SetActive(false);

			// The detail record object exists only after the first detail toggle, so it is
			// null-checked before it is hidden.
			if (m_PromotionGroup_DetailRecord != null)
			{
				if (m_PromotionGroup_DetailRecord.activeSelf == true)
				{
					m_PromotionGroup_DetailRecord.SetActive(false);
				}
			}
		
			break;
			
		case PROMOTION_MAIN_STATE.ePMS_DETAIL:
			PromotionGroup_Player.SetActive(false);
			PromotionGroup_StatPopup.SetActive(false);
			PromotionGroup_PointInfo.SetActive(false);
			break;
			
		case PROMOTION_MAIN_STATE.ePMS_POINTINFO:
			PromotionGroup_PointInfo.SetActive(true);
			PromotionGroup_Player.SetActive(false);
			PromotionGroup_StatPopup.SetActive(false);
			PointInfo_SortGroup.SetActive(false);
			
			if (m_PromotionGroup_DetailRecord != null)
			{
				if (m_PromotionGroup_DetailRecord.activeSelf == true)
				{
					m_PromotionGroup_DetailRecord.SetActive(false);
				}
			}
			
			// Point info opens on the current league level; the sort popup can switch it
			// afterwards.
			SetPointInfo(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel);
			break;
		}
	}
	
	// Player 정보
	private void SetPromotionPlayer_Info()
	{
		// Redraws the main panel's training point label and stat rows. Batters get six rows and
		// pitchers five, each with a name from the string table and the character's stat value.
		// For a fixed card, the owned card's skill bonus is added to each value.
		PGPlayer_Label_Point.text = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint.ToString();
		
		// Old rows are removed before new ones are added so repeated calls do not stack rows.
		Utility.ClearGridList(PGPlayer_Grid_Stat);
		
		string[] pArrayStatString = null;
		int[] pArrayStat = null;
	
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData == null) return;
		bool bBatter = cData.GetCurrentCharacterData().bBatter;
		if(bBatter)
		{
			pArrayStatString = new string[6];
			pArrayStat = new int[6];
			
			// Stat
			pArrayStatString[0] = BCommonStringTBL.GetStringG(220003);
			pArrayStatString[1] = BCommonStringTBL.GetStringG(220004);
			pArrayStatString[2] = BCommonStringTBL.GetStringG(220005);
			pArrayStatString[3] = BCommonStringTBL.GetStringG(220006);
			pArrayStatString[4] = BCommonStringTBL.GetStringG(220007);
			pArrayStatString[5] = BCommonStringTBL.GetStringG(220001);
			
			pArrayStat[0] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_LCONTACT);
			pArrayStat[1] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_RCONTACT);
			pArrayStat[2] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_POWER);
			pArrayStat[3] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_SPEED);
			pArrayStat[4] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_THROW);
			pArrayStat[5] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_DEFENCE);
			
			// ### For Fixed Promotion ##############################################
			// Fixed Card 스킬 반영하기
			PlayerCard pFixedCard = null;
			if (cData.IsFixed)
			{	
				// The fixed card's bonuses come from the owned card with the same card ID; if it
				// cannot be found, the plain values are shown.
				pFixedCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(m_PromotionPlayerCard.GetCardID());
				if (pFixedCard != null)
				{
					pArrayStat[0] = pArrayStat[0] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.B_LCONTACT);
					pArrayStat[1] = pArrayStat[1] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.B_RCONTACT);
					pArrayStat[2] = pArrayStat[2] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.B_POWER);
					pArrayStat[3] = pArrayStat[3] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.C_SPEED);
					pArrayStat[4] = pArrayStat[4] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.C_THROW);
					pArrayStat[5] = pArrayStat[5] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.B_DEFENCE);
				}
			}
			// ### For Fixed Promotion ##############################################
		}
		else
		{
			pArrayStatString = new string[5];
			pArrayStat = new int[5];
			
			// Stat
			pArrayStatString[0] = BCommonStringTBL.GetStringG(220008);
			pArrayStatString[1] = BCommonStringTBL.GetStringG(220009);
			pArrayStatString[2] = BCommonStringTBL.GetStringG(220010);
			pArrayStatString[3] = BCommonStringTBL.GetStringG(220011);
			pArrayStatString[4] = BCommonStringTBL.GetStringG(220012);
			
			pArrayStat[0] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.P_CONTROL);
			pArrayStat[1] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.P_SPEED);
			pArrayStat[2] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_STAMINA);
			pArrayStat[3] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_RECOVERY);
			pArrayStat[4] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_MENTAL);
			
			// ### For Fixed Promotion ##############################################
			// Fixed Card 스킬 반영하기
			PlayerCard pFixedCard = null;
			if (cData.IsFixed)
			{
				pFixedCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(m_PromotionPlayerCard.GetCardID());
				if (pFixedCard != null)
				{
					pArrayStat[0] = pArrayStat[0] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.P_CONTROL);
					pArrayStat[1] = pArrayStat[1] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.P_SPEED);
					pArrayStat[2] = pArrayStat[2] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.C_STAMINA);
					pArrayStat[3] = pArrayStat[3] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.C_RECOVERY);
					pArrayStat[4] = pArrayStat[4] + pFixedCard.GetSkillAddStat(PLAYERCARD_ADD_STAT.C_MENTAL);
				}
			}
			// ### For Fixed Promotion ##############################################
		}
		
		// One row per stat name; the row order sets the stat index used everywhere else.
		for(int i=0; i < pArrayStatString.Length; i++)
		{
			GameObject oStat = Instantiate(PGPlayer_Element_Stat) as GameObject;
			
			Transform wTransform = null;
			
			if(null != (wTransform = oStat.transform.FindChild("PGPlayer_Element_Stat_Label_Name")))
			{
				wTransform.GetComponent<UILabel>().text = pArrayStatString[i];
			}
			
			if(null != (wTransform = oStat.transform.FindChild("PGPlayer_Element_Stat_Label_Value")))
			{
				wTransform.GetComponent<UILabel>().text = pArrayStat[i].ToString();
			}
			
			// Cached for the plus handler, which caps value plus pending at 150 against this
			// number.
			m_nStatValue[i] = pArrayStat[i];			
			
			// Position, then parent, then unit scale: the same placement order is used for every
			// instantiated row in this class; the grid is repositioned on its next update.
			oStat.transform.localPosition = PGPlayer_Grid_Stat.transform.localPosition;
			oStat.transform.parent = PGPlayer_Grid_Stat.transform;
			oStat.transform.localScale = Vector3.one;
			
			PGPlayer_Grid_Stat.repositionNow = true;
		}
	}
	
	// 후반기 리그 기록
	private void SetPromotionPlayer_FuturesLeagueInfo()
	{
		// Fills the season record panel for the current league level: eight batting or eight
		// pitching figures from the stored season record.
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		
		if (cData == null)
		{
			return;
		}
		
		PlayerCard cPlayerCard = cData.GetPlayerCard();
		
		// Stat
		string[] pArrayStatString;
		string[] pArrayStat;

		// League level indexes both the season record array and the three-entry title array, so it
		// must be 0, 1 or 2.
		int nSeasonLevel = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel;
		
		PlayerRecord pSeasonRecord = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[nSeasonLevel];
		string[] pRecordTitle = {
			"스프링캠프 기록",
			"1군 리그 기록",
			"2군 리그 기록",
		};

		PGPlayer_Label_RecordTitle.text = pRecordTitle[nSeasonLevel];
		
		bool bBatter = cData.GetCurrentCharacterData().bBatter;
		if (bBatter)
		{
			pArrayStatString = new string[8] {
				"타율",
				"타수",
				"안타",
				"홈런",
				"도루",
				"타점",
                "득점",
				"OPS",
			};
			
			pArrayStat = new string[pArrayStatString.Length];
			// Average and OPS use three decimals; the other batting figures are raw counts from
			// the record array.
			pArrayStat[0] = string.Format ("{0:F3}", pSeasonRecord.GetAVG());
			pArrayStat[1] = pSeasonRecord.GetAB().ToString();
			pArrayStat[2] = pSeasonRecord.GetHits().ToString();
			pArrayStat[3] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN].ToString();
			pArrayStat[4] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS].ToString();
			pArrayStat[5] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.RBI].ToString();
			pArrayStat[6] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.RUNS].ToString();
			pArrayStat[7] = string.Format ("{0:F3}", pSeasonRecord.GetOPS());
		}
		else
		{
			pArrayStatString = new string[8] {
				"방어율",
				"이닝",
				"승",
				"패",
				"피안타",
				"사사구",
				"탈삼진",
				"실점",
			};
			
			pArrayStat = new string[pArrayStatString.Length];
			// ERA uses two decimals; innings come as a string from GetInning, and the rest are raw
			// record counts.
			pArrayStat[0] = string.Format ("{0:F2}", pSeasonRecord.GetERA());
			pArrayStat[1] = pSeasonRecord.GetInning();
			pArrayStat[2] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.WIN].ToString();
			pArrayStat[3] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.LOSE].ToString();
			pArrayStat[4] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS].ToString();
			pArrayStat[5] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS].ToString();
			pArrayStat[6] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.P_STRIKEOUTS].ToString();
			pArrayStat[7] = pSeasonRecord.m_Record[(int)PLAYERCARD_RECORD.P_RUNS].ToString();
		}
		
		for(int i=0; i < pArrayStatString.Length; i++)
		{
			GameObject oStat = Instantiate(PGPlayer_Element_FuturesRecord) as GameObject;
			
			Transform wTransform = null;
			
			if(null != (wTransform = oStat.transform.FindChild("PGPlayer_Element_Record_Label_Name")))
			{
				wTransform.GetComponent<UILabel>().text = pArrayStatString[i];
			}
			
			if(null != (wTransform = oStat.transform.FindChild("PGPlayer_Element_Record_Label_Value")))
			{
				wTransform.GetComponent<UILabel>().text = pArrayStat[i];
			}
			
			oStat.transform.localPosition = PGPlayer_Grid_FuturesLeague_Record.transform.localPosition;
			oStat.transform.parent = PGPlayer_Grid_FuturesLeague_Record.transform;
			oStat.transform.localScale = Vector3.one;
			
			PGPlayer_Grid_FuturesLeague_Record.repositionNow = true;
		}
	}
	

	// 육성기능 별 상세 페이지 정보
	private void SetPromotionPlayer_StatPopup()
	{
		// Rebuilds the stat popup from scratch. For a batter it sets position grade toggles and
		// main/sub labels; for a pitcher it builds one row per pitch in the table. It then
		// rebuilds the stat rows and summary rows and zeroes every pending addition, so reopening
		// the popup discards unconfirmed changes.
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		
		if (cData == null)
		{
			return;
		}
		bool bBatter = cData.GetCurrentCharacterData().bBatter;
		if(bBatter)
		{
			// Position
			_BatterGroup.SetActive(true);
			_PitcherGroup.SetActive(false);
			
			// Init UI
			for (int i = 0; i < BatterPos.Length; i++)
			{
				// Each position toggle is cleared first and then shows the grade letter for a
				// positive value; a grade of S switches the toggle on, and a zero value leaves an
				// empty label.
				BatterPos[i].optionCanBeNone = true;
				BatterPos[i].value = false;
				int nPosValue = cData.GetCurrentCharacterData().btPositionValue[i];
				

				if (nPosValue > 0)
				{
					BatterPos[i].gameObject.SetActive(true);
                    string eAlphabet = Utility.GetStatusAlphabetGrade(nPosValue);
                    BatterPos[i].transform.FindChild("Label").GetComponent<UILabel>().text = eAlphabet;
                    if (eAlphabet == "S" || eAlphabet == "s")
                    {
                        BatterPos[i].value = true;
                    }
                    else
                    {
                        BatterPos[i].value = false;
                    }
				}
				else
				{
					BatterPos[i].value = false;
                    BatterPos[i].transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
				}
			}
			
			// The main position comes from the character's defensive position. Every other
			// position with a positive value becomes the sub position shown in the second label,
			// and the last such position wins. m_btSubPositionType is only set here, so it stays
			// 200 when there is no other graded position.
			BPLAYER_POSITION eMainPosition = Utility.ConvertAIPlayerPosition((BPLAYER_DEF_POSITION)cData.GetCurrentCharacterData().nPosition);
			
			for (byte i = 0; i < cData.GetCurrentCharacterData().btPositionValue.Length; i++)
			{
				byte btValue = cData.GetCurrentCharacterData().btPositionValue[i];
				if ( 0 < cData.GetCurrentCharacterData().btPositionValue[i] && eMainPosition != BPLAYER_POSITION.eBPP_MAX)
				{
					if (i == (byte)eMainPosition)
					{
						PGStat_Batter_Label_Possition[0].text = Utility.GetCardPositionCompactName((int)Utility.ConvertPlayerPosition((BPLAYER_POSITION)i));
						PGStat_Batter_Label_PossitionGrade[0].text = Utility.GetStatusAlphabetGrade(btValue);
						
						m_btMainPositionType = i;
						m_btMainPositionValue = btValue;
					}
					else
					{
						PGStat_Batter_Label_Possition[1].text = Utility.GetCardPositionCompactName((int)Utility.ConvertPlayerPosition((BPLAYER_POSITION)i));
						PGStat_Batter_Label_PossitionGrade[1].text = Utility.GetStatusAlphabetGrade(btValue);
	
						m_btSubPositionType = i;
						m_btSubPositionValue = btValue;
					}			
				}				
			}
		}
		else
		{
			// Position
			_BatterGroup.SetActive(false);
			_PitcherGroup.SetActive(true);
			
			// 구종 설정
			Utility.ClearGridList (PGStat_Grid_Pitching);
			
			Transform wTransform = null;
			
			// The pitch table is filtered by hand value plus one. Each pitch's 1-based m_Type
			// selects btPitchValue[type - 1] and the matching toggle and label.
			BPlayerStatePitcherPitchTBL pPitcherTable = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
			Dictionary<int, BPlayerStatePitcherPitch> pPitcherDic = null;
			byte btHand = (byte)(cData.GetCurrentCharacterData().nHand+1);
			pPitcherTable.FindFromTBLByPitchingType(btHand, out pPitcherDic);

			// Toggles and names are cleared and hidden before the loop, so only pitches with a
			// positive value are shown again.
			m_PGStat_Element_Pitching.Clear();			
			for (int i=0; i < PitcherPos.Length; i++)
			{
				PitcherPos[i].optionCanBeNone = true;
				PitcherPos[i].value = false;
				PitcherPos[i].gameObject.SetActive(false);
				PitchText[i].text = string.Empty;
			}
			foreach (KeyValuePair<int, BPlayerStatePitcherPitch> _pitch in pPitcherDic)
			{
				byte btValue = cData.GetCurrentCharacterData().btPitchValue[_pitch.Value.m_Type-1];
				
				string strPitch = null;
				
				if (btValue > 0)
				{
					strPitch = _pitch.Value.m_EngName;	
				}
				
				if (strPitch != null)
				{
					PitchText[_pitch.Value.m_Type-1].text = strPitch;
					PitcherPos[_pitch.Value.m_Type-1].gameObject.SetActive(true);
					
					// Pitch position grade text, color set
					byte btPitchValue = cData.GetCurrentCharacterData().btPitchValue[_pitch.Value.m_Type-1];
                    string eAlphabet = Utility.GetStatusAlphabetGrade(btPitchValue);
                    PitcherPos[_pitch.Value.m_Type - 1].transform.FindChild("Label").GetComponent<UILabel>().text = eAlphabet;
                    if (eAlphabet == "S" || eAlphabet == "s")
                    {
                        PitcherPos[_pitch.Value.m_Type - 1].value = true;
                    }
                    else
                    {
                        PitcherPos[_pitch.Value.m_Type - 1].value = false;
                    }
				}
				
				// Every pitch in the table gets a row, including ungraded ones shown as "-". The
				// row is registered under its type so a click can find the pitch again.
				GameObject oStat = Instantiate(PGStat_Element_Pitching) as GameObject;
				
				if(null != (wTransform = oStat.transform.FindChild("PGStat_Element_Label_Name")))
				{
					wTransform.GetComponent<UILabel>().text = _pitch.Value.m_EngName;
				}
			
				if(null != (wTransform = oStat.transform.FindChild("PGStat_Element_Label_Value")))
				{
					if (btValue == 0)
					{
						wTransform.GetComponent<UILabel>().text = "-";
					}
					else
					{
						wTransform.GetComponent<UILabel>().text = Utility.GetStatusAlphabetGrade(btValue);	
					}
				}
			
				oStat.transform.localPosition = PGStat_Grid_Pitching.transform.localPosition;
				oStat.transform.parent = PGStat_Grid_Pitching.transform;
				oStat.transform.localScale = Vector3.one;
				
				PGStat_Grid_Pitching.repositionNow = true;
				
				m_PGStat_Element_Pitching.Add((int)_pitch.Value.m_Type, oStat);
			}
		}
		
		// Stat
		Utility.ClearGridList(PGStat_Grid_Stat);
		// Summary rows may still be parked under the popup root instead of a grid, so they are
		// destroyed explicitly before the lists are cleared.
		Utility.ClearGridList(PGStat_Grid_Stat2);
		
		for(int i=0; i < m_PGStat_Element_Stat2.Count; i++)
		{
			Destroy(m_PGStat_Element_Stat2[i]);
		}
		
		m_PGStat_Element_Stat.Clear();
		m_PGStat_Element_Stat2.Clear();
		
		string[] pArrayStatString = null;
		int[] pArrayStat = null;
	
		if(bBatter)
		{
			pArrayStatString = new string[6];
			pArrayStat = new int[6];
			
			// Stat
			pArrayStatString[0] = BCommonStringTBL.GetStringG(220003);
			pArrayStatString[1] = BCommonStringTBL.GetStringG(220004);
			pArrayStatString[2] = BCommonStringTBL.GetStringG(220005);
			pArrayStatString[3] = BCommonStringTBL.GetStringG(220006);
			pArrayStatString[4] = BCommonStringTBL.GetStringG(220007);
			pArrayStatString[5] = BCommonStringTBL.GetStringG(220001);
			
			pArrayStat[0] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_LCONTACT);
			pArrayStat[1] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_RCONTACT);
			pArrayStat[2] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_POWER);
			pArrayStat[3] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_SPEED);
			pArrayStat[4] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_THROW);
			pArrayStat[5] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.B_DEFENCE);		
		}
		else
		{
			pArrayStatString = new string[5];
			pArrayStat = new int[5];
			
			// Stat
			pArrayStatString[0] = BCommonStringTBL.GetStringG(220008);
			pArrayStatString[1] = BCommonStringTBL.GetStringG(220009);
			pArrayStatString[2] = BCommonStringTBL.GetStringG(220010);
			pArrayStatString[3] = BCommonStringTBL.GetStringG(220011);
			pArrayStatString[4] = BCommonStringTBL.GetStringG(220012);
			
			pArrayStat[0] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.P_CONTROL);
			pArrayStat[1] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.P_SPEED);
			pArrayStat[2] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_STAMINA);
			pArrayStat[3] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_RECOVERY);
			pArrayStat[4] = cData.GetPlayerStat(PLAYERCARD_ADD_STAT.C_MENTAL);
		}
		
		// Stat rows of the popup: both progress bars start at value / 150, so 75 gives 0.5, and
		// the add bar grows as pending points are added.
		for(int i=0; i < pArrayStatString.Length; i++)
		{
			Transform wTransform = null;
			
			GameObject oStat = Instantiate(PGStat_Element_Stat) as GameObject;
			if(null != (wTransform = oStat.transform.FindChild("Element_Stat_Name")))
			{
				wTransform.GetComponent<UILabel>().text = pArrayStatString[i];
			}
			
			if(null != (wTransform = oStat.transform.FindChild("Element_Stat_Value")))
			{
				wTransform.GetComponent<UILabel>().text = pArrayStat[i].ToString();
			}
			
			if(null != (wTransform = oStat.transform.FindChild("Element_Stat_Progress")))
			{
				wTransform.GetComponent<UIProgressBar>().value = ((float)pArrayStat[i] / 150f);
			}
			
			if(null != (wTransform = oStat.transform.FindChild("Element_Stat_AddProgress")))
			{
				wTransform.GetComponent<UIProgressBar>().value = ((float)pArrayStat[i] / 150f);
			}
			
			oStat.transform.localPosition = PGStat_Grid_Stat.transform.localPosition;
			oStat.transform.parent = PGStat_Grid_Stat.transform;
			oStat.transform.localScale = Vector3.one;
			
			PGStat_Grid_Stat.repositionNow = true;
			
			m_PGStat_Element_Stat.Add (oStat);
		}
		
		// Summary rows start parked at x = 2000 under the popup root; the first increment of a
		// stat moves its row into PGStat_Grid_Stat2.
		for(int i=0; i < pArrayStatString.Length; i++)
		{
			Transform wTransform = null;
			
			GameObject oStat = Instantiate(PGStat_Element_Stat2) as GameObject;
			if(null != (wTransform = oStat.transform.FindChild("Element_Stat_Name")))
			{
				wTransform.GetComponent<UILabel>().text = pArrayStatString[i];
			}
			
			if(null != (wTransform = oStat.transform.FindChild("Element_Stat_Value")))
			{
				wTransform.GetComponent<UILabel>().text = string.Format("{0} >", pArrayStat[i]);
			}
			
			if(null != (wTransform = oStat.transform.FindChild("Element_Stat_AddValue")))
			{
				wTransform.GetComponent<UILabel>().text = string.Format("{0}", pArrayStat[i]);
			}
			
			oStat.transform.localPosition = new Vector3(2000f, 0f, 0f);
			oStat.transform.parent = PromotionGroup_StatPopup.transform;
			oStat.transform.localScale = Vector3.one;
			
			m_PGStat_Element_Stat2.Add(oStat);
		}
		
		// Used points start at 0 and available points come from the stored training points.
		PGStat_Label_UsePoint.text = "0";
		PGStat_Label_Point.text = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint.ToString();
		
		// Clearing both pending arrays ties them to the rows just built.
		for (int i = 0; i < m_nAddStatPointValue.Length; i++)
		{
			m_nAddStatPointValue[i] = 0;
		}
		
		for(int i=0; i < m_nAddStatValue.Length; i++)
		{
			m_nAddStatValue[i] = 0;
		}
	}
	
	/// <summary>
	/// Called by a training list element to record what the player picked; Button_TrainingPopup_Ok
	/// and TrainingPopup_Ok read the values.
	/// </summary>
	public void SelectTrainingList(int nType, int nLevel, int nMaxLevel, int nGold)
	{
		m_nSelectTraining_Type = nType;
		m_nSelectTraining_Level = nLevel;
		m_nSelectTraining_MaxLevel = nMaxLevel;
		m_nSelectTraining_Gold = nGold;
	}
	
	/// <summary>
	/// Opens the add-grade popup with one toggle per position, from catcher to right fielder. The
	/// main position is disabled. When nHand is 2 or 3, catcher and infield positions are disabled
	/// with a notice; every other position hides its "MainPos" marker by scaling it to zero.
	/// </summary>
	private void InitAddGradePopup()
	{
		PromotionGroup_AddGradePopup.SetActive(true);
		m_AddGrade_Element_ToggleList.Clear();
		Utility.ClearGridList(AddGrade_Grid);
		
		// Enum order decides list order, and Button_AddGrade_Button_Ok uses the list index as the
		// position type.
		for (BPLAYER_POSITION i = BPLAYER_POSITION.eBPP_CATCHER; i <= BPLAYER_POSITION.eBPP_RFIELDER; ++i)
		{
			GameObject oObj = Instantiate(AddGrade_Element_Toggle.gameObject) as GameObject;
			
			oObj.transform.localPosition = AddGrade_Grid.transform.localPosition;
			oObj.transform.parent = AddGrade_Grid.transform;
			oObj.transform.localScale = Vector3.one;
			
			AddGrade_Grid.repositionNow = true;
			
			UIToggle pToggle = oObj.GetComponent<UIToggle>();
			m_AddGrade_Element_ToggleList.Add(pToggle);
			
			Transform trans = null;
			
			S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( pPromotionCharacter == null ) return;
		
			
			// Main position converted from the character's defensive position so it can be
			// compared with the loop's position.
			BPLAYER_POSITION eMainPosition = Utility.ConvertAIPlayerPosition((BPLAYER_DEF_POSITION)pPromotionCharacter.nPosition);
			BPLAYER_DEF_POSITION eCurrentPos = Utility.ConvertPlayerPosition(i);
			
			if (eMainPosition == i)
			{
				// Disabling the button and zeroing the collider makes the toggle unclickable.
				pToggle.GetComponent<UIButton>().enabled = false;
				pToggle.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
				pToggle.GetComponent<BoxCollider>().size = Vector3.zero;
			}
			else if (pPromotionCharacter.nHand == 3 || pPromotionCharacter.nHand == 2) // 좌우 투수
			{
				if (i == BPLAYER_POSITION.eBPP_CATCHER
					|| i == BPLAYER_POSITION.eBPP_1STBASE
					|| i == BPLAYER_POSITION.eBPP_2STBASE
					|| i == BPLAYER_POSITION.eBPP_3STBASE
					|| i == BPLAYER_POSITION.eBPP_SSMAN)
				{
					pToggle.GetComponent<UIButton>().enabled = false;
					pToggle.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
					pToggle.GetComponent<BoxCollider>().size = Vector3.zero;
					
					if (null != (trans = oObj.transform.FindChild("MainPos/Label1")))
					{
						trans.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230333);
					}
				}
				else
				{
					if (null != (trans = oObj.transform.FindChild("MainPos")))
					{
						trans.localScale = Vector3.zero;
					}
				}
			}
			else
			{
				if (null != (trans = oObj.transform.FindChild("MainPos")))
				{
					trans.localScale = Vector3.zero;
				}
			}
			
			// Label shows the compact name of the position after converting it back to the
			// defensive enum.
			if (null != (trans = oObj.transform.FindChild("Label")))
			{
				trans.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)eCurrentPos);
			}
		}
	}
	
	/// <summary>
	/// 정렬옵션 선택
	/// </summary>
	private void SetPointInfo(int nIndex)
	{
		// Fills the point table for league level nIndex (0-2): nine record types per role, each
		// with the table point value, the player's count and their product. The products are
		// summed into the total.
		switch(nIndex)
		{
		case 0: PointInfo_Label_Title.text = BCommonStringTBL.GetStringG(230241); break;
		case 1: PointInfo_Label_Title.text = BCommonStringTBL.GetStringG(230242); break;
		case 2: PointInfo_Label_Title.text = BCommonStringTBL.GetStringG(230243); break;
		}
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		int cost_type = pPromotionCharacter.bBatter ? 1 : 2;
		
		// The type array is sized from Title_Label and written up to index 8, which sets the
		// nine-entry requirement.
		PLAYERCARD_RECORD[] eType = new PLAYERCARD_RECORD[Title_Label.Length];
		if(pPromotionCharacter.bBatter)
		{
			eType[0] = PLAYERCARD_RECORD.HIT1;
			eType[1] = PLAYERCARD_RECORD.HIT2;
			eType[2] = PLAYERCARD_RECORD.HIT3;
			eType[3] = PLAYERCARD_RECORD.HOMERUN;
			eType[4] = PLAYERCARD_RECORD.RUNS;
			eType[5] = PLAYERCARD_RECORD.RBI;
			eType[6] = PLAYERCARD_RECORD.BALLS;
			eType[7] = PLAYERCARD_RECORD.STEAL_SUCCESS;
			eType[8] = PLAYERCARD_RECORD.STRIKEOUTS;
		}
		else
		{
			eType[0] = PLAYERCARD_RECORD.OUTS;
			eType[1] = PLAYERCARD_RECORD.WIN;
			eType[2] = PLAYERCARD_RECORD.P_STRIKEOUTS;
			eType[3] = PLAYERCARD_RECORD.P_BALLS;
			eType[4] = PLAYERCARD_RECORD.P_RUNS;
			eType[5] = PLAYERCARD_RECORD.P_HITS;
			eType[6] = PLAYERCARD_RECORD.P_HOMERUN;
			eType[7] = PLAYERCARD_RECORD.CG;
			eType[8] = PLAYERCARD_RECORD.QS;
		}
		
		for(int i = 0; i < eType.Length; ++i)
		{
			Title_Label[i].text = BPromotionReceivePointTBL.GetType2String(eType[i]);
		}
		
		// Recent 기록
		PromotionInfo pRecordInfo = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo;
		BPromotionReceivePointTBL pTable = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL) as BPromotionReceivePointTBL;
		
		int nTotalPoint = 0;
		
		for(int i = 0; i < eType.Length; ++i)
		{
			string strPoint = "-";
			string strRecord = "-";
			string strTotal = "-";
			BPromotionReceivePoint pReceivePoint = null;
			// The count comes from the season record of the chosen level; with no table entry, the
			// point and total columns stay "-".
			strRecord = pRecordInfo.SeasonRecord[nIndex].m_Record[(int)eType[i]].ToString();
			
			if(pTable.FindFromTBL((int)cost_type, nIndex, eType[i], out pReceivePoint))
			{
				strPoint = pReceivePoint.nPoint.ToString();
				
				// Each total is point times count, so 3 points for 4 home runs gives 12, and the
				// sum of all such totals is shown below.
				int nSum = pReceivePoint.nPoint * pRecordInfo.SeasonRecord[nIndex].m_Record[(int)eType[i]];
				strTotal = nSum.ToString();
				nTotalPoint += pReceivePoint.nPoint * pRecordInfo.SeasonRecord[nIndex].m_Record[(int)eType[i]];
			}
		
			Point_Label[i].text = strPoint;
			MyRecord_Label[i].text = strRecord;
			Total_Label[i].text = strTotal;
		}
		
		PointInfo_Label_MyPoint.text = pRecordInfo.nTraningPoint.ToString();
		PointInfo_Label_Total.text = nTotalPoint.ToString();
	}
	
	// 특수 모션 획득 팝업 창 띄우기
	private void OnMotionGainPopup(int nMotionUID)
	{
		// Shows the special motion popup for the item with this UID, using a batter or pitcher
		// icon and the item name; nothing is shown when the item is not in the table.
		BItemTBL pTable =GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo pItemInfo = null;
		
		if (pTable.FindFromTBL((uint)nMotionUID, out pItemInfo))
		{
			S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( pPromotionCharacter == null ) return;
		
			if (pPromotionCharacter.bBatter)
				MotionGainPopup_Icon.spriteName = "icon_special motion_batter";
			else
				MotionGainPopup_Icon.spriteName = "icon_special motion_pitcher";
			
			MotionGainPopup_Name.text = pItemInfo.ItemName;
			
			MotionGainPopup.SetActive(true);
			
			// Line Speed Text
			MotionGainPopup_Desc.text = Utility.GetLinePeedText(string.Format( BCommonStringTBL.GetStringG(230244), pItemInfo.ItemName));
		}
	}
	
	#endregion
	
	#region Instance Method
	
	//--------------------------------------------------
	// Popup
	//--------------------------------------------------
	
	#region Popup Motion

	// 특수모션 획득 확인 창 닫기
	public void Button_CloseMotionGainPopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		MotionGainPopup.SetActive(false);
	}
	
	#endregion
	
	#region Popup State

	// 능력치 변경
	public void Button_OpenStatPopup()
	{
		// Stat editing is blocked for a fixed card (series type ignored) and during training.
		// Otherwise the popup is opened and rebuilt, so pending additions always start at zero.
		if (IsFixedCard(true))
		{
			GameUI.ActiveOKPopup(true, 230289);
			return;
		}
		
		if (m_bCurTraining) 
		{
            GameUI.ActiveOKPopup(true, "훈련이 진행중이면 육성 포인트를 올릴 수 없습니다.", null, string.Empty, 40, string.Empty, false);
			return;
		}
		
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		
		PromotionGroup_StatPopup.SetActive(true);
		
		SetPromotionPlayer_StatPopup();
	}
	
	/// <summary>
	/// Sums the pending point costs and asks for confirmation only when it is positive. The OK
	/// button calls Button_PGState_OkPopup_Ok by name, so renaming that method breaks the popup.
	/// </summary>
	public void Button_PGState_OkPopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		int nCount = 0;
		for (int i = 0; i < m_nAddStatPointValue.Length; i++)
		{
			nCount += m_nAddStatPointValue[i];
		}
		
		if (0 < nCount)
		{
			string str = string.Format(BCommonStringTBL.GetStringG(230290), nCount);
			
			GameUI.ActiveOKCancelPopup(true, string.Empty, str,	this, "Button_PGState_OkPopup_Ok", string.Empty, string.Empty, string.Empty);
		}
	}
	
	/// <summary>
	/// Closes the confirm popup, re-sums the pending cost and stops if it exceeds the stored
	/// training points; otherwise sends the additions.
	/// </summary>
	public void Button_PGState_OkPopup_Ok()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty,	null, string.Empty, string.Empty, string.Empty, string.Empty);

		int nCount = 0;
		for (int i = 0; i < m_nAddStatPointValue.Length; i++)
		{
			nCount += m_nAddStatPointValue[i];
		}
		
		if (nCount > LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230245));
			return;
		}
		
		REQ_PROMOTION_ADD_STAT();
	}
	
	public void Button_PGState_ClosePopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		PromotionGroup_StatPopup.SetActive(false);
	}
	
	/// <summary>
	/// Upgrades the main position. The current value's grade letter selects the add-grade row for
	/// the character's role, and the confirm text shows that row's from and to grades and
	/// description. OK goes to Button_AddGrade_Ok.
	/// </summary>
	public void Button_PGStat_Batter_Button_Position1()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		byte btType = pPromotionCharacter.bBatter ? (byte)1 : (byte)2;
		string strGrade = Utility.GetStatusAlphabetGrade(pPromotionCharacter.btPositionValue[m_btMainPositionType]);
		
		BPromotionAddGradeData pData = m_BPromotionAddGradeTBL.FindFromTBL(btType, strGrade);
		
		if (null == pData)
		{
			return;
		}
		
		// The target is stored before the popup opens because the OK handler only reads the field.
		m_btSelectPositionType = m_btMainPositionType;
		
		string str = Utility.GetLinePeedText( string.Format("{0} -> {1}^&{2}", pData.m_szGrade1, pData.m_szGrade2, pData.m_szText));
		GameUI.ActiveOKCancelPopup(true, string.Empty, str, this, "Button_AddGrade_Ok", "Button_AddGrade_Cancel", string.Empty, string.Empty);
	}
	
	/// <summary>
	/// Without a sub position (200) this opens the position picker; otherwise it works like the
	/// main-position button on the stored sub position.
	/// </summary>
	public void Button_PGStat_Batter_Button_Position2()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		
		if (m_btSubPositionType == 200)
		{
			InitAddGradePopup();
		}
		else
		{
			S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( pPromotionCharacter == null ) return;
			
			byte btType = pPromotionCharacter.bBatter ? (byte)1 : (byte)2;
			string strGrade = Utility.GetStatusAlphabetGrade(pPromotionCharacter.btPositionValue[m_btSubPositionType]);
			
			BPromotionAddGradeData pData = m_BPromotionAddGradeTBL.FindFromTBL(btType, strGrade);
			
			if (null == pData)
			{
				return;
			}
			
			m_btSelectPositionType = m_btSubPositionType;
			
			string str = Utility.GetLinePeedText( string.Format("{0} -> {1}^&{2}", pData.m_szGrade1, pData.m_szGrade2, pData.m_szText));
			GameUI.ActiveOKCancelPopup(true, string.Empty, str, this, "Button_AddGrade_Ok", "Button_AddGrade_Cancel", string.Empty, string.Empty);
		}
	}
	
	/// <summary>
	/// Confirms the position picked in the add-grade popup. The first toggle that is on gives the
	/// index, and 200 means none. Its cost comes from the row for grade key "0", since a new
	/// position has no grade yet. OK goes to Button_AddGrade_Ok_Sub.
	/// </summary>
	public void Button_AddGrade_Button_Ok()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		byte btIndex = 200;
		
		for (byte i = 0; i < m_AddGrade_Element_ToggleList.Count; ++i)
		{
			if (m_AddGrade_Element_ToggleList[i].value)
			{
				btIndex = i;
				break;
			}
		}
		
		// 토글이 활성화 되지 않았다면
		if (btIndex == 200)
		{
			return;
		}

		m_btSelectPositionType = btIndex;
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		byte btType = pPromotionCharacter.bBatter ? (byte)1 : (byte)2;
		
		BPromotionAddGradeData pAddGradeTBL = m_BPromotionAddGradeTBL.FindFromTBL(btType, ((byte)(0)).ToString());
		
		// When points are short, the sub position is reset to 200 so the next press opens the
		// picker again.
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint < pAddGradeTBL.m_nUsePoint)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230245));
			
			m_btSubPositionType = 200;
			return;
		}
		
		if (null == pAddGradeTBL)
		{
			return;
		}

		BPLAYER_DEF_POSITION pos = Utility.ConvertPlayerPosition( (BPLAYER_POSITION)m_btSelectPositionType);
		string strPos = Utility.GetCardPositionCompactName((int)pos);
		string str = Utility.GetLinePeedText( string.Format( BCommonStringTBL.GetStringG(230246), strPos, pAddGradeTBL.m_szText));
		GameUI.ActiveOKCancelPopup(true, string.Empty, str, this, "Button_AddGrade_Ok_Sub", "Button_AddGrade_Cancel", string.Empty, string.Empty);
	}
	
	// 능력치 상승 확인 팝업창 2
	public void Button_AddGrade_Ok()
	{
		// Confirm handler for upgrading an existing position. It rechecks the cost for the current
		// grade, sends the update for the stored target and closes the picker.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		byte btType = pPromotionCharacter.bBatter ? (byte)1 : (byte)2;
		string strGrade = Utility.GetStatusAlphabetGrade(pPromotionCharacter.btPositionValue[m_btSelectPositionType]);
		
		BPromotionAddGradeData pAddGradeTBL = m_BPromotionAddGradeTBL.FindFromTBL(btType, strGrade);
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint < pAddGradeTBL.m_nUsePoint)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230245));
			
			m_btSelectPositionType = 0;
			return;
		}
		
		REQ_PROMOTION_UPDATE_POSITION_STAT((byte)m_btSelectPositionType);
		
		PromotionGroup_AddGradePopup.SetActive(false);
	}
	
	/// <summary>
	/// Confirm handler for a new sub position. The target is recorded as the sub position before
	/// sending, so later presses of the second position button upgrade it. When points are short,
	/// both fields are reset.
	/// </summary>
	public void Button_AddGrade_Ok_Sub()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		byte btType = pPromotionCharacter.bBatter ? (byte)1 : (byte)2;
		string strGrade = Utility.GetStatusAlphabetGrade(pPromotionCharacter.btPositionValue[m_btSelectPositionType]);
		
		BPromotionAddGradeData pAddGradeTBL = m_BPromotionAddGradeTBL.FindFromTBL(btType, strGrade);
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint < pAddGradeTBL.m_nUsePoint)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230245));
			
			m_btSelectPositionType = 0;
			m_btSubPositionType = 200;
			return;
		}
		
		
		m_btSubPositionType = m_btSelectPositionType;
		REQ_PROMOTION_UPDATE_POSITION_STAT((byte)m_btSelectPositionType);
		
		PromotionGroup_AddGradePopup.SetActive(false);
	}
	
	/// <summary>
	/// Cancel of either position confirm: closes the popup and resets the target to 0.
	/// </summary>
	public void Button_AddGrade_Cancel()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		m_btSelectPositionType = 0;
	}
	
	public void Button_AddGrade_Button_Cancel()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		PromotionGroup_AddGradePopup.SetActive(false);
	}

	#endregion
	
	#region Popup Rank

	// 팀순위
	public void Button_TeamRank()
	{
		// Opens the rank popup. It refuses, with a message for each case, in this order: fixed
		// card, series type 100, league level 0, postseason. It then shows the league the player
		// is in.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		
		if (IsFixedCard(true))
		{
			GameUI.ActiveOKPopup(true, 230295);
			return;
		}
		
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType == 100)
		{
			GameUI.ActiveOKPopup(true, 230348);
			return;
		}
		
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0)
		{
			GameUI.ActiveOKPopup(true, 230247);
			return;
		}

		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason)
		{
			GameUI.ActiveOKPopup(true, 230291);
			return;
		}
		
		PromotionGroup_RankPopup.SetActive(true);
		
		m_nCurShowTeamRank = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel;
		
		SetRankList (m_nCurShowTeamRank);
	}
	
	/// <summary>
	/// Fills the fixed rank rows for league 1 or 2 from the sorted list: rank, name, wins, draws,
	/// losses, rate, games, games behind, own-team highlight and streak. Any other league number
	/// leaves the list null.
	/// </summary>
	private void SetRankList(int nLeagueNumber)
	{
		List<LeagueTeamRanking> pLeagueTeamRanking = null;

		if(nLeagueNumber == 1)
		{
			pLeagueTeamRanking = m_TeamRankList1;
		}
		else if(nLeagueNumber == 2)
		{
			pLeagueTeamRanking = m_TeamRankList2;
		}

		RankPopup_Label_Title.text = string.Format("{0}군 팀 순위", nLeagueNumber);
		RankPopup_Label_League.text = string.Format("{0}군 리그", nLeagueNumber);
		
		// The switch button always names the other league: 1 becomes 2, anything else becomes 1.
		int nChangedLeague = ((nLeagueNumber == 1) ? 2 : 1);
		RankPopup_Label_ChangeLeague.text = string.Format("{0}군 순위 보기", nChangedLeague);
		
		// The first entry's record is the base for games behind.
		int nFirstWin = pLeagueTeamRanking[0].m_Record.m_Win;
		int nFirstLose = pLeagueTeamRanking[0].m_Record.m_Lose;
		
		for(int i=0; i < RankPopup_Element.Length; i++)
		{
			Transform wTransform = null;
			
			// 순위
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Rank")))
			{
				wTransform.GetComponent<UILabel>().text = pLeagueTeamRanking[i].m_CurrRank.ToString();
			}
			
			// 팀이름
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Name")))
			{
				wTransform.GetComponent<UILabel>().text = Utility.GetTeamName(pLeagueTeamRanking[i].m_team, false);
			}
			
			// 승수
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Win")))
			{
				wTransform.GetComponent<UILabel>().text = pLeagueTeamRanking[i].m_Record.m_Win.ToString();
			}
			
			// 무승부
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Draw")))
			{
				wTransform.GetComponent<UILabel>().text = pLeagueTeamRanking[i].m_Record.m_Draw.ToString();
			}
			
			// 패수
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Lose")))
			{
				wTransform.GetComponent<UILabel>().text = pLeagueTeamRanking[i].m_Record.m_Lose.ToString();
			}
			
			// 승률
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Rate")))
			{
				wTransform.GetComponent<UILabel>().text = string.Format("{0:F3}", pLeagueTeamRanking[i].m_Avg);
			}
			
			// 경기수
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_MatchCount")))
			{
				// Every row shows the same games count, the stored round number.
				wTransform.GetComponent<UILabel>().text = (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber).ToString();
			}
			
			// 게임차
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Gap")))
			{
				if (pLeagueTeamRanking[i].m_CurrRank == 1)
				{
					wTransform.GetComponent<UILabel>().text = "-";
				}
				else
				{
					// Games behind = ((leader wins - wins) + (losses - leader losses)) / 2. With a
					// 10-4 leader and an 8-6 team: (2 + 2) / 2 = 2.0. The leader row shows "-".
					wTransform.GetComponent<UILabel>().text = string.Format("{0:F1}", ((nFirstWin-pLeagueTeamRanking[i].m_Record.m_Win+(pLeagueTeamRanking[i].m_Record.m_Lose-nFirstLose))/2f));
				}
				
			}
			
			// 내팀 색상
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_BG_MyTeam")))
			{
				// The own-team highlight is shown only while viewing the league the player is in.
				bool bMyTeam = (pLeagueTeamRanking[i].m_team == Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID)? true : false);
				
				if(bMyTeam && nLeagueNumber == LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel)
				{
					wTransform.GetComponent<UISprite>().gameObject.SetActive(bMyTeam);
				}
				else
				{
					wTransform.GetComponent<UISprite>().gameObject.SetActive(false);
				}
			}
			
			// A positive streak value is a win streak, a negative one a losing streak shown as its
			// absolute value, and zero is "-".
			string strSuccessive = "-";
			if (pLeagueTeamRanking[i].m_Successive > 0)
			{
                strSuccessive = pLeagueTeamRanking[i].m_Successive.ToString() + "승";
			}
			else if (pLeagueTeamRanking[i].m_Successive < 0)
			{
                strSuccessive = Utility.FABS(pLeagueTeamRanking[i].m_Successive) + "패";
			}
			// 연승/연패
			if(null != (wTransform = RankPopup_Element[i].transform.FindChild("Element_Successive")))
			{
				wTransform.GetComponent<UILabel>().text = strSuccessive;
			}
		}
	}
	
	// 닫기
	public void Button_RankPopup_Close()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		PromotionGroup_RankPopup.SetActive(false);
	}
	
	// 리그 변경
	public void Button_RankPopup_ChangeLeague()
	{
		// Flips between leagues 1 and 2 and redraws.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		
		m_nCurShowTeamRank = ((m_nCurShowTeamRank == 1) ? 2 : 1);
		
		SetRankList (m_nCurShowTeamRank);
	}

	#endregion
	
	#region Button Training
	
	// 훈련팝업 열기
	public void Button_TrainingPopup_Open()
	{
		// Fixed cards cannot train. Otherwise the training list is requested, and the popup opens
		// only when ANS_PROMOTION_TRAININGLIST arrives.
		if (IsFixedCard(true))
		{
			GameUI.ActiveOKPopup(true, 230292);
			return;
		}
		
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		
		REQ_PROMOTION_TRAININGLIST();
	}
	
	/// <summary>
	/// Asks for confirmation; OK calls TrainingCancelOk by name.
	/// </summary>
	public void Button_TrainingCancel()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		
		GameUI.ActiveOKCancelPopup(true, string.Empty, BCommonStringTBL.GetStringG(230248),	this, "TrainingCancelOk", string.Empty, string.Empty, string.Empty);
	}
	
	/// <summary>
	/// Closes the confirm popup and sends the cancel; the reply clears the training.
	/// </summary>
	public void TrainingCancelOk()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		REQ_PROMOTION_TRAINING_CANCEL();
	}
	
	public void Button_Shop()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
	}
	
	// 훈련시간 바로 완료
	public void Button_TrainingImmediateComplete()
	{
		// Confirms immediate completion with the current row's star cost; does nothing without a
		// row.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		if (m_TrainingInfo != null)
		{
			string str = string.Format(BCommonStringTBL.GetStringG(230249), m_TrainingInfo.m_nImmediateStar);
			
			GameUI.ActiveOKCancelPopup(true, string.Empty, str, this, "TrainingImmediateCompleteOk", string.Empty, string.Empty, string.Empty);
		}
	}
	
	/// <summary>
	/// Checks cash against the star cost and then sends completion with star flag 1, unlike the
	/// automatic completion in UpdateTrainingInfo, which sends 0.
	/// </summary>
	public void TrainingImmediateCompleteOk()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		
		if (m_TrainingInfo != null)
		{
			if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash < m_TrainingInfo.m_nImmediateStar)
			{
				GameUI.ActiveOKPopup(true, 230174);
				return;
			}
			
			REQ_PROMOTION_TRAINING_COMPLETE(1);
		}
	}
	
	/// <summary>
	/// Clears the selection and closes the popup; the max level is left as it was.
	/// </summary>
	public void Button_TrainingPopup_Close()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		m_nSelectTraining_Type = -1;
		m_nSelectTraining_Level = -1;
		m_nSelectTraining_Gold = -1;
		
		PromotionGroup_TrainingPopup.SetActive(false);
	}
	
	public void Button_TrainingPopup_Ok()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		// Selecting a training already at its maximum level is refused, unless nothing is selected
		// (-1 on both sides).
		if (m_nSelectTraining_Level == m_nSelectTraining_MaxLevel && m_nSelectTraining_Level != -1)
		{
			GameUI.ActiveOKPopup(true, 230250);
			return;
		}
		
		// Gold cost is checked against the player's point balance; an unselected cost of -1 always
		// passes.
		if (m_nSelectTraining_Gold > LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint)
		{
			GameUI.ActiveOKPopup(true, 230251);
			return;
		}
		
		// Looks up the name of the selected type in the role's training list for the confirm text;
		// OK calls TrainingPopup_Ok by name.
		if (m_nSelectTraining_Type != -1 && m_nSelectTraining_Level != -1)
		{
			S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( pPromotionCharacter == null ) return;
			
			int cost_type = pPromotionCharacter.bBatter ? 1 : 2;
			List<BPromotionTrainingData> pList = null;
			m_BPromotionTrainingTBL.GetDataList((int)cost_type, out pList);
			
			for (int i=0; i < pList.Count; i++)
			{
				if (pList[i].m_nType == m_nSelectTraining_Type)
				{
					string str = string.Format(BCommonStringTBL.GetStringG(230252), pList[i].m_szNmae);
					GameUI.ActiveOKCancelPopup(true, string.Empty, str, this, "TrainingPopup_Ok", string.Empty, string.Empty, string.Empty);
				}
			}
		}
	}
	
	/// <summary>
	/// Closes the confirm popup, refuses a type whose stat is already capped, and sends the start
	/// request with the selected type and level.
	/// </summary>
	public void TrainingPopup_Ok()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		
		if (CheckAbleTraining((byte)m_nSelectTraining_Type) == false) return;
		
		REQ_PROMOTION_TRAINING_UPDATE((byte)m_nSelectTraining_Type, (byte)m_nSelectTraining_Level);
	}
	
	/// <summary>
	/// The training type is cast straight to a stat enum, so the two share values; a stat at 150 or
	/// more cannot be trained.
	/// </summary>
	private bool CheckAbleTraining(byte btTrainingType)
	{
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		
		if (cData == null)
		{
			return false;
		}
		
		int nStat = cData.GetPlayerStat((PLAYERCARD_ADD_STAT)btTrainingType);

		if (nStat >= 150.0f)
		{
			GameUI.ActiveOKPopup(true, 230283);
			return false;
		}
		
		return true;
	}
			
	#endregion
	
	#region Reduce Training
	
	/// <summary>
	/// 홈화면 : 육성일시정지 토글
	/// </summary>
	public void Button_ReduceTrainingItem()
	{
		// Fixed cards cannot use reduce items; otherwise the item popup is rebuilt from the item
		// table and the owned counts.
		if (IsFixedCard(true))
		{
			GameUI.ActiveOKPopup(true, 230292);
			return;
		}
		
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		
		InitReduceTrainingPopup();
	}
	
	/// <summary>
	/// 훈련댑 : 육성일시정지 팝업 확인 버튼
	/// </summary>
	public void Button_ReduceTrainingItemOk()
	{
		// 체크된 항목은?
		bool bHave = false;
		// At least one item toggle must be on before the use confirm is shown; OK calls
		// ReduceTrainingItemOk by name.
		for (int i = 0; i < m_ReduceTrainingElementList.Count; ++i)
		{
			if (m_ReduceTrainingElementList[i].value)
				bHave = true;
		}
		
		if (bHave == false)
		{
			GameUI.ActiveOKPopup(true, 230101);
			return;
		}
		
		GameUI.ActiveOKCancelPopup(true, string.Empty, "아이템을 사용하시겠습니까?",	this, "ReduceTrainingItemOk", string.Empty, string.Empty, string.Empty);
	}
	
	/// <summary>
	/// Uses the first item whose toggle is on. It refuses when no training is running or none is
	/// owned, then resolves the owned item's unique ID and sends the decrease request. A zero ID
	/// sends nothing.
	/// </summary>
	public void ReduceTrainingItemOk()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		
		if (m_bCurTraining == false)
		{
			GameUI.ActiveOKPopup(true, "진행중인 훈련이 없습니다.", null, string.Empty, 40, string.Empty, false);
			
			return;
		}
		
		int nTargetIndex = -1;
		
		for (int i = 0; i < m_ReduceTrainingElementList.Count; ++i)
		{
			if (m_ReduceTrainingElementList[i].value)
			{
				nTargetIndex = i;
				break;
			}
		}
		
		if (0 >= m_nReduceTrainingItemCount[nTargetIndex])
		{
			GameUI.ActiveOKPopup(true, "아이템의 보유 수량이 모자라 적용할 수 없습니다.", null, string.Empty, 40, string.Empty, false);
			return;
		}
		
		BItemTBL pTable = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		
		uint uiITEM_UID = 0;
		// Looks up the owned item in the promotion training category that matches the chosen
		// definition's UID and returns its unique ID.
		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PROMOTION_TRAINING, pTable, m_ItemInfo_ReduceTraining[nTargetIndex].UID, out uiITEM_UID);
		
		if (uiITEM_UID != 0)
		{
			// Request
			REQ_PROMOTION_TRAINING_DECREASE(((int)uiITEM_UID));
		}
	}
	
	/// <summary>
	/// Closes the reduce popup; ANS_PROMOTION_TRAINING_DECREASE also calls this after a success.
	/// </summary>
	public void Button_ReduceTrainingItemCancel()
	{
		PromotionGroup_UseTrainingItemPopup.SetActive(false);
	}
	
	/// <summary>
	/// 육성 일시 정지 팝업
	/// </summary>
	private void InitReduceTrainingPopup()
	{
		// Rebuilds the reduce popup from every item with the promotion training effect. When the
		// table has none, it returns before the popup is shown. The three parallel lists are
		// recreated and one element is added per item, with icon, owned count and toggle.
		BItemTBL pTable = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		
		if (m_ItemInfo_ReduceTraining != null)
		{
			m_ItemInfo_ReduceTraining.Clear();
			m_ItemInfo_ReduceTraining = null;
		}
		if (pTable.FindEffect(ItemInfo.E_EFFECT_CATEGORY.E_PROMOTION_TRAINING, out m_ItemInfo_ReduceTraining) == false)
			return;
		
		PromotionGroup_UseTrainingItemPopup.SetActive(true);

		if (m_ReduceTrainingElementList != null)
		{
			m_ReduceTrainingElementList.Clear();
			m_ReduceTrainingElementList = null;
		}
		m_ReduceTrainingElementList = new List<UIToggle>();
		
		if (m_nReduceTrainingItemCount != null)
		{
			m_nReduceTrainingItemCount.Clear();
			m_nReduceTrainingItemCount = new List<int>();
		}
		m_nReduceTrainingItemCount = new List<int>();
		
		Utility.ClearGridList(UseTrainingItemPopup_Grid);
		
		UseTrainingItemPopup_Scrollview.StopScrolling();
		UseTrainingItemPopup_Scrollview.ResetScrollPosotion(0f, 0f);
		
		for (int i = 0; i < m_ItemInfo_ReduceTraining.Count; ++i)
		{
			ItemInfo pInfo = m_ItemInfo_ReduceTraining[i];
			
			// Owned count is cached in the same index as the item and its toggle, and
			// ReduceTrainingItemOk reads it to refuse items with zero count.
			int nCount = LEVEL_MANAGER.m_MyItemManager.GetItemCount(pInfo.UID);
			m_nReduceTrainingItemCount.Add(nCount);
			
			GameObject oTrainingElement = Instantiate(UseTrainingItemPopup_Element) as GameObject;
			Transform trans = null;
			
			if (null != (trans = oTrainingElement.transform.FindChild("Element_Icon")))
			{
                // Icon sprite name is built from the item's effect value.
                trans.GetComponent<UISprite>().spriteName = string.Format("use_training_item_{0}", pInfo.EffectValue);
			}

			if (null != (trans = oTrainingElement.transform.FindChild("Element_Count")))
			{
				trans.GetComponent<UILabel>().text = string.Format("{0}{1}{2}", BCommonStringTBL.GetStringG(220223), nCount, BCommonStringTBL.GetStringG(220224));
			}
			
			// The toggle is only added when the child exists, and the lists stay aligned only if
			// every element has one.
			if (null != (trans = oTrainingElement.transform.FindChild("Element_Toggle")))
			{
				m_ReduceTrainingElementList.Add(trans.GetComponent<UIToggle>());
			}
			
			oTrainingElement.transform.localPosition = UseTrainingItemPopup_Grid.transform.localPosition;
			oTrainingElement.transform.parent = UseTrainingItemPopup_Grid.transform;
			oTrainingElement.transform.localScale = Vector3.one;
			
			UseTrainingItemPopup_Grid.repositionNow = true;
		}
	}
	
	#endregion
	
	#region Button Element
	
	// 능력치 올리기
	public void Button_PGStat_Stat_Plus(GameObject statObj)
	{
		// Adds one pending point to the clicked stat. It finds the row index by reference, rejects
		// a total above 150, and asks the add-stat table what the next point costs given the
		// already-applied additions plus the pending ones. It then updates the row, the summary
		// row and the used-point label.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		int nIndex = -1;
		
		for (int i = 0; i < m_PGStat_Element_Stat.Count; ++i)
		{
			if (m_PGStat_Element_Stat[i] == statObj)
			{
				nIndex = i;
				break;
			}
		}
		
		if (nIndex == -1) return;
		
		// The increment happens first and is undone on every rejection below, so the arrays stay
		// unchanged when the click fails.
		m_nAddStatValue[nIndex]++;
		
		// The cap uses the value shown on the main panel: 148 shown plus 3 pending is 151, so the
		// third click is undone.
		if (m_nStatValue[nIndex] + m_nAddStatValue[nIndex] > 150.0f)
		{
			m_nAddStatValue[nIndex]--;
			GameUI.ActiveOKPopup(true, 230253);
			return;
		}
		
		// Maps the row index to a stat enum in the same order the rows were built, so batter row 2
		// is power and pitcher row 0 is control.
		bool bBatter = pPromotionCharacter.bBatter;
		PLAYERCARD_ADD_STAT eStat = PLAYERCARD_ADD_STAT.MAX;
		int[] pArrayStat = new int[6] { 0, 0, 0, 0, 0, 0, };
		if(bBatter)
		{
			PLAYERCARD_ADD_STAT[] pArray = new PLAYERCARD_ADD_STAT[6] {
				PLAYERCARD_ADD_STAT.B_LCONTACT,
				PLAYERCARD_ADD_STAT.B_RCONTACT,
				PLAYERCARD_ADD_STAT.B_POWER,
				PLAYERCARD_ADD_STAT.C_SPEED,
				PLAYERCARD_ADD_STAT.C_THROW,
				PLAYERCARD_ADD_STAT.B_DEFENCE,
			};
			eStat = pArray[nIndex];
		}
		else
		{
			PLAYERCARD_ADD_STAT[] pArray = new PLAYERCARD_ADD_STAT[5] {
				PLAYERCARD_ADD_STAT.P_CONTROL,
				PLAYERCARD_ADD_STAT.P_SPEED,
				PLAYERCARD_ADD_STAT.C_STAMINA,
				PLAYERCARD_ADD_STAT.C_RECOVERY,
				PLAYERCARD_ADD_STAT.C_MENTAL,
			};
			
			eStat = pArray[nIndex];
		}
		
		// The cost lookup key is the total addition after this click: 4 already applied plus 1
		// pending asks for the cost of the 5th addition. A result of -1 or -2 undoes the click.
		int nTempValue = m_nAddStatValue[nIndex] + pPromotionCharacter.nAddStat[(int)eStat];

		int nNext = m_BPromotionAddStatsTBL.FindFromTBL(nTempValue);
		if(-1 == nNext || -2 == nNext)
		{
			m_nAddStatValue[nIndex]--;
			return;
		}
			
		// Adds the cost to this stat's pending points and recomputes the total used.
		m_nAddStatPointValue[nIndex] += nNext;
		
		int nStatPoint = 0;
		for (int i = 0; i < m_nAddStatPointValue.Length; i++)
		{
			nStatPoint += m_nAddStatPointValue[i];
		}
		
		Transform trans = null;
		
		// The base bar stays at the panel value; the value label and add bar show value plus
		// pending.
		if(null != (trans = statObj.transform.FindChild("Element_Stat_Progress")))
		{
			trans.GetComponent<UIProgressBar>().value = ((float)m_nStatValue[nIndex] / 150f);
		}
			
		if(null != (trans = statObj.transform.FindChild("Element_Stat_Value")))
		{
			trans.GetComponent<UILabel>().text = string.Format("{0}",
                                                               m_nStatValue[nIndex] + m_nAddStatValue[nIndex]);
		}
			
		if(null != (trans = statObj.transform.FindChild("Element_Stat_AddProgress")))
		{
			trans.GetComponent<UIProgressBar>().value = ((float)(m_nStatValue[nIndex] + m_nAddStatValue[nIndex]) / 150f);
		}
		
		// On the first pending point the summary row moves from its parked spot into the second
		// grid.
		if (m_nAddStatValue[nIndex] == 1)
		{
			// 처음 등록할 경우.
			m_PGStat_Element_Stat2[nIndex].transform.localPosition = PGStat_Grid_Stat2.transform.localPosition;
			m_PGStat_Element_Stat2[nIndex].transform.parent = PGStat_Grid_Stat2.transform;
			m_PGStat_Element_Stat2[nIndex].transform.localScale = Vector3.one;

			PGStat_Grid_Stat2.repositionNow = true;
		}

		if(null != (trans = m_PGStat_Element_Stat2[nIndex].transform.FindChild("Element_Stat_Value")))
		{
			trans.GetComponent<UILabel>().text = string.Format("{0}>",
                                                               m_nStatValue[nIndex]);
		}
		
		if(null != (trans = m_PGStat_Element_Stat2[nIndex].transform.FindChild("Element_Stat_AddValue")))
		{
			trans.GetComponent<UILabel>().text = string.Format("{0}",
			                                                   m_nStatValue[nIndex] + m_nAddStatValue[nIndex]);
		}
		
		if(null != (trans = m_PGStat_Element_Stat2[nIndex].transform.FindChild("Element_Stat_Point")))
		{
			trans.GetComponent<UILabel>().text = string.Format("(+{0}Point)",
			                                                   m_nAddStatPointValue[nIndex]);
		}
		
		PGStat_Label_UsePoint.text = nStatPoint.ToString();
	}
	
	// 능력치 내리기
	public void Button_PGStat_Stat_Minus(GameObject statObj)
	{
		// Removes one pending point from the clicked stat and refunds its cost. It does nothing
		// when nothing is pending. When the last pending point is removed, the summary row is
		// moved back out of the grid.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		int nIndex = -1;
		
		for (int i = 0; i < m_PGStat_Element_Stat.Count; ++i)
		{
			if (m_PGStat_Element_Stat[i] == statObj)
			{
				nIndex = i;
				break;
			}
		}
		
		if (nIndex == -1) return;
		
		if (m_nAddStatValue[nIndex] <= 0) return;
		
		bool bBatter = pPromotionCharacter.bBatter;
		PLAYERCARD_ADD_STAT eStat = PLAYERCARD_ADD_STAT.MAX;
		int[] pArrayStat = new int[6] { 0, 0, 0, 0, 0, 0, };
		if(bBatter)
		{
			PLAYERCARD_ADD_STAT[] pArray = new PLAYERCARD_ADD_STAT[6] {
				PLAYERCARD_ADD_STAT.B_LCONTACT,
				PLAYERCARD_ADD_STAT.B_RCONTACT,
				PLAYERCARD_ADD_STAT.B_POWER,
				PLAYERCARD_ADD_STAT.C_SPEED,
				PLAYERCARD_ADD_STAT.C_THROW,
				PLAYERCARD_ADD_STAT.B_DEFENCE,
			};
			eStat = pArray[nIndex];
		}
		else
		{
			PLAYERCARD_ADD_STAT[] pArray = new PLAYERCARD_ADD_STAT[5] {
				PLAYERCARD_ADD_STAT.P_CONTROL,
				PLAYERCARD_ADD_STAT.P_SPEED,
				PLAYERCARD_ADD_STAT.C_STAMINA,
				PLAYERCARD_ADD_STAT.C_RECOVERY,
				PLAYERCARD_ADD_STAT.C_MENTAL,
			};
			
			eStat = pArray[nIndex];
		}
		
		// The refund lookup uses the total before decrementing, which is the key the matching plus
		// used: with 4 applied and 2 pending, the key is 6, the cost added by the second plus.
		int nTemp = m_nAddStatValue[nIndex] + pPromotionCharacter.nAddStat[(int)eStat];
		
		int nNext = m_BPromotionAddStatsTBL.FindFromTBL(nTemp);
		if (-1 == nNext || -2 == nNext)
		{
			m_nAddStatValue[nIndex]--;
			return;
		}
			
		m_nAddStatPointValue[nIndex] -= nNext;
		
		int nStatPoint = 0;
		for (int i = 0; i < m_nAddStatPointValue.Length; i++)
		{
			nStatPoint += m_nAddStatPointValue[i];
		}
		
		// The decrement comes after the lookup so the key matches the one the plus handler used.
		m_nAddStatValue[nIndex]--;
		
		Transform trans = null;
		
		if(null != (trans = statObj.transform.FindChild("Element_Stat_Progress")))
		{
			trans.GetComponent<UIProgressBar>().value = ((float)m_nStatValue[nIndex] / 150f);
		}
		
		if(null != (trans = statObj.transform.FindChild("Element_Stat_Value")))
		{
			trans.GetComponent<UILabel>().text = string.Format("{0}",
			                                                   m_nStatValue[nIndex] + m_nAddStatValue[nIndex]);
		}
		
		if(null != (trans = statObj.transform.FindChild("Element_Stat_AddProgress")))
		{
			trans.GetComponent<UIProgressBar>().value = ((float)(m_nStatValue[nIndex] + m_nAddStatValue[nIndex]) / 150f);
		}
		
		if(null != (trans = m_PGStat_Element_Stat2[nIndex].transform.FindChild("Element_Stat_Value")))
		{
			trans.GetComponent<UILabel>().text = string.Format("{0}>",
			                                                   m_nStatValue[nIndex]);
		}
		
		if(null != (trans = m_PGStat_Element_Stat2[nIndex].transform.FindChild("Element_Stat_AddValue")))
		{
			trans.GetComponent<UILabel>().text = string.Format("{0}",
			                                                   m_nStatValue[nIndex] + m_nAddStatValue[nIndex]);
		}
		
		if(null != (trans = m_PGStat_Element_Stat2[nIndex].transform.FindChild("Element_Stat_Point")))
		{
			trans.GetComponent<UILabel>().text = string.Format("(+{0}Point)",
			                                                   m_nAddStatPointValue[nIndex]);
		}
		
		// At zero pending, the summary row is put back under the popup root and the grid is
		// repositioned.
		if (m_nAddStatValue[nIndex] == 0)
		{
			m_PGStat_Element_Stat2[nIndex].transform.localPosition = PromotionGroup_StatPopup.transform.localPosition;
			m_PGStat_Element_Stat2[nIndex].transform.parent = PromotionGroup_StatPopup.transform;
			m_PGStat_Element_Stat2[nIndex].transform.localScale = new Vector3(2000f, 0f, 0f);
				
			PGStat_Grid_Stat2.repositionNow = true;
		}
		
		PGStat_Label_UsePoint.text = nStatPoint.ToString();
	}
	
	/// <summary>
	/// 선택된 투수 포지션 정보 변경
	/// </summary>
	/// <param name="pitchingObj">
	/// 선택된 포지션 index를 가져온다.
	/// </param>
	public void Button_PGStat_Stat_Pitching(GameObject pitchingObj)
	{
		// Opens the upgrade confirm for the clicked pitch row. The row's dictionary key is its
		// 1-based type, and 200 means the row was not found. An ungraded pitch uses grade key "0"
		// and the new-pitch text; a graded one uses its letter and the from/to text. The pitcher
		// row (type 2) of the add-grade table gives the cost kept in m_AddGradeSelectData.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		byte btPitchingIndex = 200;
		
		foreach (KeyValuePair<int, GameObject> pGameObject in m_PGStat_Element_Pitching)
		{
			if (pGameObject.Value == pitchingObj)
			{
				btPitchingIndex = (byte)pGameObject.Key;
				break;
			}
		}
		
		if (btPitchingIndex == 200)
		{
			return;
		}
		
		Debug.Log(btPitchingIndex);
		// The target sent to the server is the zero-based pitch index.
		m_btSelectPositionType = (byte)(btPitchingIndex-1);
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		int nValue = pPromotionCharacter.btPitchValue[btPitchingIndex-1];
		string strStat = string.Empty;
		
		if (nValue == 0)
		{
			strStat = "0";
		}
		else
		{
			strStat = Utility.GetStatusAlphabetGrade(pPromotionCharacter.btPitchValue[btPitchingIndex-1]);
		}
		
		// No matching table row means no confirm is shown.
		m_AddGradeSelectData = m_BPromotionAddGradeTBL.FindFromTBL(2, strStat);
		
		if (m_AddGradeSelectData == null)
		{
			return;
		}
		string strMessage = string.Empty;
		if (nValue == 0)
		{
			string strPitch = pitchingObj.transform.FindChild("PGStat_Element_Label_Name").GetComponent<UILabel>().text;
			
			// Line Speed
			strMessage = Utility.GetLinePeedText( string.Format( BCommonStringTBL.GetStringG(230293), strPitch, m_AddGradeSelectData.m_szText));
		}
		else
		{
			string strPitch = pitchingObj.transform.FindChild("PGStat_Element_Label_Name").GetComponent<UILabel>().text;
			
			// Line Speed
			strMessage = Utility.GetLinePeedText( string.Format( BCommonStringTBL.GetStringG(230294), strPitch, m_AddGradeSelectData.m_szGrade1, m_AddGradeSelectData.m_szGrade2, m_AddGradeSelectData.m_szText));
		}
		
		
		GameUI.ActiveOKCancelPopup(true, string.Empty, strMessage, this, "Button_AddGrade_Pitch_Ok", "Button_AddGrade_Pitch_Cancel", string.Empty, string.Empty);
	}
	
	/// <summary>
	/// Closes the confirm, refuses when points are below the chosen row's cost, and otherwise sends
	/// the pitch upgrade for the stored zero-based index.
	/// </summary>
	public void Button_AddGrade_Pitch_Ok()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		
		if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint < m_AddGradeSelectData.m_nUsePoint)
		{
			GameUI.ActiveOKPopup(true, 230245);
			m_AddGradeSelectData = null;
			
			return;
		}
		
		REQ_PROMOTION_UPDATE_PITCH_STAT((byte)m_btSelectPositionType);
	}
	
	/// <summary>
	/// Clears both the target and the chosen row.
	/// </summary>
	public void Button_AddGrade_Pitch_Cancel()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		
		m_btSelectPositionType = 0;
		m_AddGradeSelectData = null;
	}

	/// <summary>
	/// 뒤로가기
	/// </summary>
	public void Button_BackButton()
	{
		// Hands the back action to the global back handler.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
		GlobalData.onBackButton(true);
	}
	
	#region Button GlobalUI - Futures League
	
	/// <summary>
	/// 훈련 타입이 <리그 시즌에 따른 타입> 월드시리즈 / 후반기 / 스프링캠프
	/// </summary>
	private int CalcOptionSeasonLevel()
	{
		// Maps league level to an option index: 0 → 2, 1 → 0, 2 → 1, and any other level → 0.
		switch(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel)
		{
		case 0: return 2;	// 스프링캠프
		case 1: return 0;	// 1군리그
		case 2: return 1;	// 2군리그
		}
		
		return 0;
	}
	
	
	#endregion
	
	#region Button GlobalUI - Point Info
	
	/// <summary>
	/// Shows the sort options with every toggle off; optionCanBeNone is allowed during the clear
	/// and then turned off so a picked option cannot be unpicked.
	/// </summary>
	public void Button_PointInfo_OpenSortGroup()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		PointInfo_SortGroup.SetActive(true);
		
		for (int i = 0; i < SortGroup_Toggle.Length; i++)
		{
			SortGroup_Toggle[i].value = false;
			SortGroup_Toggle[i].optionCanBeNone = true;
			SortGroup_Toggle[i].optionCanBeNone = false;
		}
	}
	
	/// <summary>
	/// The last toggle that is on wins. Options map to league levels 0 → 1, 1 → 2, 2 → 0 before the
	/// point table is redrawn; with none on, the popup just closes.
	/// </summary>
	public void Button_PointInfo_SortOk()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		int nIndex = -1;
		for (int i = 0; i < SortGroup_Toggle.Length; i++)
		{
			if (SortGroup_Toggle[i].value)
			{
				nIndex = i;
			}
		}
		
		if (nIndex == -1)
		{
			PointInfo_SortGroup.SetActive(false);
			return;
		}
		
		switch(nIndex)
		{
		case 0: SetPointInfo(1); break;
		case 1: SetPointInfo(2); break;
		case 2: SetPointInfo(0); break;
		}
		
		Button_PointInfo_SortCancel();
	}
	
	public void Button_PointInfo_SortCancel()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		PointInfo_SortGroup.SetActive(false);
	}
	
	#endregion
	
	#endregion

	/// <summary>
	/// 다음 진행하기
	/// </summary>
	public void Button_NextMatch()
	{
		// ### For Fixed Promotion ##############################################
		// 확정 카드 여부 체크
		if (IsFixedCard(false))
		{
			// IsFixedCard(false) also treats series type 100 as fixed, so no match can start in
			// either case.
			GameUI.ActiveOKPopup(true, 230295);
			return;
		}
		// ### For Fixed Promotion ##############################################
		
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
		
		// Ball Count
		if (m_wBallCount <= 0)
		{
			// A match needs at least one ball.
			GameUI.ActiveOKPopup(true, 230254);
			return;
		}
		
		// The match scenes read the player's side from IsMyHome.
		GlobalData.m_PlayData.IsMyHome =m_bHomeLineup;
		LEVEL_MANAGER.PushScene(GameScene.PromotionMatchInfoScene, false);
	}
	
	/// <summary>
	/// Runs the same ball and fixed checks as the next-match button, and then does nothing more.
	/// </summary>
	public void Button_GameImmediatelyEnd_Dev()
	{
		if (m_wBallCount <= 0)
		{
			return;
		}
		
		// ### For Fixed Promotion ##############################################
		// 확정 카드 여부 체크
		if (IsFixedCard(false))
		{
			GameUI.ActiveOKPopup(true, 230295);
			return;
		}
		// ### For Fixed Promotion ##############################################
	}
	
	//---------------------------------------------------------------------------------------------
	// Ball
	//---------------------------------------------------------------------------------------------
	
	/// <summary>
	/// 공티켓 리필 타이머 업데이트
	/// </summary>
	private void UpdateBallTimer()
	{
		// Ticks the refill countdown. At zero it asks for the ball status once, stops the
		// countdown and marks a request pending. While a request is pending, it resends every
		// second until ANS_PROMOTION_BALL_STATUS clears the flag.
		if (m_bBallTimer)
		{
			// Remaining time equals the refill seconds minus the time since they were received.
			float fRestTick = RealTime.time - m_fBallTimeStart;
			float fLeftTick = m_fBallRefillTime - fRestTick;
			
			if (fLeftTick <= 0f && m_bSendBallStatus == false)
			{
				REQ_PROMOTION_BALL_STATUS();
				m_bBallTimer = false;
				m_bSendBallStatus = true;
				m_fSendBallStatus = RealTime.time;
				return;
			}
			
			// Whole minutes and seconds; 125.7 seconds left shows 02:05.
			int nMin = (int)(fLeftTick / 60f);
			int nSec = (int)fLeftTick % 60;
			
			string str = string.Format("{0:00}:{1:00}", nMin, nSec);
			
			PGPlayer_Label_Timer.text = str;
		}
		
		// Retry path for a status reply that has not come back.
		if (m_bSendBallStatus && RealTime.time - m_fSendBallStatus >= 1f)
		{
			REQ_PROMOTION_BALL_STATUS();
			m_fSendBallStatus = RealTime.time;
		}
	}

	//---------------------------------------------------------------------------------------------
	// Button Toggle
	//---------------------------------------------------------------------------------------------
	
	public void Button_Toggle_Player()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		SetMainState(PROMOTION_MAIN_STATE.ePMS_MAIN);
	}
	
	/// <summary>
	/// Shows the detail record. The prefab is created once under "UI Root" and set up with both
	/// managers and the role; later presses only reactivate it. Its reply is forwarded from
	/// OnReceiveServerMessage.
	/// </summary>
	public void Button_Toggle_Detail()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		if (null == m_PromotionGroup_DetailRecord)
		{
			m_PromotionGroup_DetailRecord = Instantiate(Resources.Load("UI/Promotion/PromotionGroup_DetailRecord")) as GameObject;
			
			GameObject uiRoot = GameObject.Find("UI Root");
			m_PromotionGroup_DetailRecord.transform.localPosition = uiRoot.transform.localPosition;
			m_PromotionGroup_DetailRecord.transform.parent = uiRoot.transform;
			m_PromotionGroup_DetailRecord.transform.localScale = Vector3.one;
			
			
			m_PromotionGroup_DetailRecord.GetComponent<PromotionDetailRecord>().InitDetailInfo(NETMANAGER, LEVEL_MANAGER, pPromotionCharacter.bBatter);
		}
		else
		{
			m_PromotionGroup_DetailRecord.SetActive(true);
		}
		
		SetMainState(PROMOTION_MAIN_STATE.ePMS_DETAIL);
	}
	
	/// <summary>
	/// Asks before leaving for character selection; OK and cancel call OnClickSelectCharacter and
	/// OnClickCancel by name.
	/// </summary>
	public void Button_Toggle_SelectCharacter()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		GameUI.ActiveOKCancelPopup(true, string.Empty, BCommonStringTBL.GetStringG(230255),	
		                           this, "OnClickSelectCharacter", "OnClickCancel", string.Empty, string.Empty);
	}
	
	/// <summary>
	/// Closes the confirm and pushes the character selection scene.
	/// </summary>
	public void OnClickSelectCharacter()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		LEVEL_MANAGER.PushScene(GameScene.PromotionSelectCharacter, false);
	}
	
	/// <summary>
	/// Only closes the confirm.
	/// </summary>
	public void OnClickCancel()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	public void Button_Toggle_MakeCard()
	{
	}
	
	/// <summary>
	/// Pushes the promotion inventory scene.
	/// </summary>
	public void Button_Toggle_Inventory()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		LEVEL_MANAGER.PushScene(GameScene.PromotionInventoryScene, false);
	}
	
	/// <summary>
	/// Shows the point info panel for the current league level.
	/// </summary>
	public void Button_Toggle_PointInfo()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		SetMainState(PROMOTION_MAIN_STATE.ePMS_POINTINFO);
	}
	
	//---------------------------------------------------------------------------------------------
	// Ball Charge
	//---------------------------------------------------------------------------------------------
	
	public void Button_BallCharge_Open()
	{
		// Opens the ball charge popup with both options cleared and reads the single and full
		// prices from the common table into m_nBallChargeCost for the later cash check.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		PromotionGroup_BallChargePopup.SetActive(true);
		
		for (int i = 0; i < BallCharge_Toggle.Length; i++)
		{
			BallCharge_Toggle[i].optionCanBeNone = true;
			BallCharge_Toggle[i].value = false;
			BallCharge_Toggle[i].optionCanBeNone = false;
		}
		
		// Price
		BGameCommonTBL gameCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		
		int onePrice = (int)gameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PROMOTION_BALL_CHARGE_ONE_STAR);
		m_nBallChargeCost[0] = onePrice;
		
		string strCost = Utility.GetLinePeedText(string.Format(BCommonStringTBL.GetStringG(230256), onePrice));
		BallCharge_Toggle_Label[0].text = strCost;
		
		int fullPrice = (int)gameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PROMOTION_BALL_CHARGE_FULL_STAR);
		m_nBallChargeCost[1] = fullPrice;
		
		strCost = Utility.GetLinePeedText(string.Format(BCommonStringTBL.GetStringG(230257), fullPrice));
		BallCharge_Toggle_Label[1].text = strCost;
	}
	
	public void Button_BallCharge_Close()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		PromotionGroup_BallChargePopup.SetActive(false);
	}
	
	/// <summary>
	/// Stores the chosen option and shows a confirm with its price; BallCharge_Ok is called by name
	/// even though it is private.
	/// </summary>
	public void Button_BallCharge_Ok()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		int nIndex = -1;
		
		for (int i = 0; i < BallCharge_Toggle.Length; i++)
		{
			if (BallCharge_Toggle[i].value)
			{
				nIndex = i;
			}
		}
		
		if (nIndex == -1)
		{
			return;
		}
		
		// The chosen index must stay as it is until BallCharge_Ok reads the price.
		m_nBallSelectIndex = nIndex;
		
		int nPrice = m_nBallChargeCost[m_nBallSelectIndex];
		string str = string.Format(BCommonStringTBL.GetStringG(230258), nPrice);
		GameUI.ActiveOKCancelPopup(true, string.Empty, str, this, "BallCharge_Ok", string.Empty, string.Empty, string.Empty);
	}
	
	public void Button_BallCharge_Toggle()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
	}
	
	// 구매 확인
	private void BallCharge_Ok()
	{
		// Closes the confirm, checks cash against the stored price, then turns the option into the
		// value sent: the full charge (1) is sent as -1 and the single ball (0) as 1.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);

		int nPrice = m_nBallChargeCost[m_nBallSelectIndex];
		
		if (nPrice > LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash)
		{
			GameUI.ActiveOKPopup(true, 230259);
			return;
		}
		
		if (m_nBallSelectIndex == 1)
		{
			m_nBallSelectIndex = -1;
		}
		else if (m_nBallSelectIndex == 0)
		{
			m_nBallSelectIndex = 1;
		}
		else
		{
			return;
		}
		
		REQ_PROMOTION_BALL_PURCHASE(m_nBallSelectIndex);
	}
	
	/// <summary>
	/// Redraws both card objects from the current character; with no character, both keep their old
	/// display.
	/// </summary>
	public void UpdateGrade()
	{
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData == null)
		{
			return;
		}
		else
		{
			PlayerCardDisplay2015.DisplayPlayerCard_Large( goPlayerCard, cData.GetPlayerCard());
			PlayerCardDisplay2015.DisplayPlayerCard_Large( goStatPlayerCard, cData.GetPlayerCard());
		}
	}
	#endregion
	
	#region / Process Custom Packet ////////////////////////////////////////

	/// <summary>
	/// Entry point for every server reply while this scene is the registered interface. Each reply
	/// type goes to its ANS_ handler, which reads the packet body; detail info goes to the detail
	/// record only when it exists, and unknown types are ignored.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
		case PROTOCAL_TYPE.A_PROMOTION_BALL_STATUS:		// 공 갯수 갱신
			ANS_PROMOTION_BALL_STATUS();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_START_GAME:
			ANS_PROMOTION_START_GAME();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_TRAININGLIST:
			ANS_PROMOTION_TRAININGLIST();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_TRAINING_UPDATE:
			ANS_PROMOTION_TRAINING_UPDATE();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_TRAINING_COMPLETE:
			ANS_PROMOTION_TRAINING_COMPLETE();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_ADD_STAT:
			ANS_PROMOTION_ADD_STAT();
			break;
	
		case PROTOCAL_TYPE.A_PROMOTION_DETAIL_INFO:
			if (m_PromotionGroup_DetailRecord != null)
			{
				m_PromotionGroup_DetailRecord.GetComponent<PromotionDetailRecord>()._ANS_PROMOTION_DETAIL_INFO();
			}
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_END_SEASON:
			ANS_PROMOTION_END_SEASON();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_POSTSEASON_INFO:
			ANS_PROMOTION_POSTSEASON_INFO();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_POSTSEASON_MAKE_DATA:
			ANS_PROMOTION_MAKE_DATA();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_UPDATE_POSITION_STAT:
			ANS_PROMOTION_UPDATE_POSITION_STAT();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_UPDATE_PITCH_STAT:
			ANS_PROMOTION_UPDATE_PITCH_STAT();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_CHECK_POINT:
			ANS_PROMOTION_CHECK_POINT();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_TRAINING_CANCEL:
			ANS_PROMOTION_TRAINING_CANCEL();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_BALL_PURCHASE:
			ANS_PROMOTION_BALL_PURCHASE();
			break;
			
		case PROTOCAL_TYPE.A_PROMOTION_TRAINING_DECREASE:
			ANS_PROMOTION_TRAINING_DECREASE();
			break;
			
		default:
			break;
		}
	}
	
	#region Response Packet
	/// <summary>
	/// 패킷 요청 : 육성모드에서는 CommonSenario는 요청할 수 없도록 서버 체크하고 있다.
	/// </summary>
	private void REQ_PROMOTION_CHECK_POINT()
	{
		// Requests the check point state with an empty body. Unlike most requests here, it has no
		// packet lock check.
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_CHECK_POINT);
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 육성모드에서는 CommonSenario는 요청할 수 없도록 서버 체크하고 있다.
	/// </summary>
	private void ANS_PROMOTION_CHECK_POINT()
	{
		// Reads five bytes in fixed order. On success it clears the check point, takes the league
		// level, saves the previous slot index as the original batting order before storing the
		// new slot, and redraws the next match.
		GameUI.ActiveLoadingUI(false, string.Empty);
		byte Return = NETMANAGER.Read.ReadByte();
		byte btPlay_Num = NETMANAGER.Read.ReadByte();
		byte btSeasonLevel = NETMANAGER.Read.ReadByte();
		byte btMyTurn = NETMANAGER.Read.ReadByte();
		byte btSlotNo = NETMANAGER.Read.ReadByte();
		
		Debug.LogError("Promotion : Check Point !!! SeasonLevel : "+ btSeasonLevel + ", Return : " + Return);
		if (Return == 0)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btCheckPoint = 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel = btSeasonLevel;
			
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_nOrignalBatOrder
				= LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMySlotIndex;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMySlotIndex = btMyTurn;

			SetNextMatchTeam();
		}
	}

	/// <summary>
	/// 패킷 요청 : 씬 변경
	/// </summary>
	private void _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE currentScene)
	{
		// Sends the scene ID as one byte.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		
		NETMANAGER.Write.Serialize((byte)currentScene);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 요청 : 공 개수
	/// </summary>
	private void REQ_PROMOTION_BALL_STATUS()
	{
		// Every request below except the check point begins with the same guard: when the net
		// manager reports a packet lock, nothing is sent and only an error is logged.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_BALL_STATUS);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 공 개수
	/// </summary>
	private void ANS_PROMOTION_BALL_STATUS()
	{
		// Reads the ball count and the elapsed refill seconds, draws the count, and clears the
		// pending flag. It turns on one ticket icon per ball, up to five, and then either shows
		// MAX or restarts the countdown.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		short wCurrentBall = NETMANAGER.Read.ReadInt16();
		int nBallRefillTime = NETMANAGER.Read.ReadInt32(); // 충전 타임 0~1800초 (30분).
		
		// Set Ball Count
		m_wBallCount = wCurrentBall;
		PGPlayer_Label_BallCount.text = string.Format("{0}/5", m_wBallCount);
		
		m_bSendBallStatus = false;
		m_fSendBallStatus = RealTime.time;
		
		// At most five icons are set, so the icon array needs at least five toggles.
		short count = wCurrentBall > 5 ? (short)5 : wCurrentBall;
		for (short i=0; i < count; i++)
		{
			PGPlayer_Toggle_TicketIcon[i].value = true;
		}

		if (wCurrentBall >= 5)
		{
			PGPlayer_Label_Timer.text = "MAX";
			
			m_bBallTimer = false;
		}
		else
		{
			// Set Timer
			m_bBallTimer = true;
			
			// Remaining refill time is 1800 minus the elapsed seconds sent; 600 elapsed gives 1200
			// seconds, shown as 20:00.
			int nMaxTick = 1800;
			m_fBallTimeStart = RealTime.time;
			
			nMaxTick -= nBallRefillTime;
			m_fBallRefillTime = nMaxTick;
		}
	}

	/// <summary>
	/// 패킷 요청 : 경기 시작
	/// </summary>
	private void REQ_PROMOTION_START_GAME()
	{
		// Sends a start request only when both team UIDs are set. Teams go as slots (enum plus
		// one), the rotation byte round % 5 + 1 goes once for each side (round 7 sends 3), and the
		// ticket UID is 0.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		if (0 == m_nHomeTeamUID || 0 == m_nAwayTeamUID)
		{
			return;
		}
		
		int nTicketUID = 0; // 일반 공

		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_START_GAME);
		
		NETMANAGER.Write.Serialize((byte)((byte)Utility.GetTeamUID(m_nHomeTeamUID) + 1));
		NETMANAGER.Write.Serialize((byte)((byte)Utility.GetTeamUID(m_nAwayTeamUID) + 1));
		NETMANAGER.Write.Serialize((byte)((GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5) + 1));
		NETMANAGER.Write.Serialize((byte)((GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5) + 1));
		
		NETMANAGER.Write.Serialize(nTicketUID);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 경기 시작
	/// - 응답 : 요청에 대한 결과(0)	// 0: 성공
	/// - 응답 : 시즌 Index(1)		// 몇번째 시즌
	/// - 응답 : 리그 Index(2)		// 몇군 리그
	/// - 응답 : Round Index(3)		// 몇라운드
	/// - 응답 : Series Type(4)		// 팀순위/플레이추어/준플레이오프/플레이오프/한국시리즈 둘중에 어떤거 시작하는지
	/// - 응답 : 예상 정보 Index(5)	// 1,2,3 중 1개
	/// - 응답 : 예상 정보 수치(6)	// 1(강), 1.5(중), 2(약)
	/// </summary>
	private void ANS_PROMOTION_START_GAME()
	{
		// Reads the header fields in order; on success it also reads the ticket and play UIDs,
		// stores the new season, league, round, series and expectation values, and leaves the
		// scene.
		GameUI.ActiveLoadingUI(false, string.Empty);
		byte btReturn = NETMANAGER.Read.ReadByte();
		byte btSeasonNumber = NETMANAGER.Read.ReadByte();
		byte btLeagueLevel = NETMANAGER.Read.ReadByte();
		byte btRoundNumber = NETMANAGER.Read.ReadByte();
		byte btSeriesType = NETMANAGER.Read.ReadByte();
		byte btCoachBuff = NETMANAGER.Read.ReadByte();
		float fFanBuff = NETMANAGER.Read.ReadFloat();
		
		if (btReturn == 0)
		{
			int nTicketCount = NETMANAGER.Read.ReadInt32();
			int nPlayUID = NETMANAGER.Read.ReadInt32();
			
			// 경기 회차
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber = btSeasonNumber;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel = btLeagueLevel;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber = btRoundNumber;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType = btSeriesType;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nCoachExpect = btCoachBuff;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_fFanExpect = fFanBuff;
		
			// 개수는 체크할 수 없으니 여하튼 삭제	
			if (nTicketCount > 0)
			{
				// A positive ticket UID removes one of that item locally.
				bool bRemoveItem = false;
				LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nTicketCount, 1, out bRemoveItem);
			}
			
			// With m_bDevStart the result scene loads directly; otherwise the music stops and the
			// loading scene is loaded with the match scene as its target.
			if (m_bDevStart)
			{
				Application.LoadLevel("PromotionResultScene");
			}
			else
			{
                if (null != BGMManager.Instance) 
				{
					BGMManager.Instance.StopBGM();
				}
                
                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PLAYBALL);
                
				LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
				Application.LoadLevel("LoadingScene");
			}
		}
	}
	
	/// <summary>
	/// 패킷 요청 : 훈련 목록
	/// </summary>
	private void REQ_PROMOTION_TRAININGLIST()
	{
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_TRAININGLIST);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 훈련 목록
	/// </summary>
	private void ANS_PROMOTION_TRAININGLIST()
	{
		// Opens the training popup and builds one element per table training for the role. A
		// training the server reports shows its level and the info of the next level, capped at
		// the table maximum; one it does not report shows level 0 and the level 1 info.
		GameUI.ActiveLoadingUI(false, string.Empty);
		PromotionGroup_TrainingPopup.SetActive(true);

		// The selection is reset because the list is rebuilt from the reply.
		m_nSelectTraining_Type = -1;
		m_nSelectTraining_Level = -1;
		m_nSelectTraining_Gold = -1;
		
		Utility.ClearGridList(TrainingPopup_Grid);
		
		// The server sends a count followed by type/level byte pairs; a repeated type would make
		// Dictionary.Add throw.
		byte btCount = NETMANAGER.Read.ReadByte();
		
		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;
		
		int cost_type = pPromotionCharacter.bBatter ? 1 : 2;
		List<BPromotionTrainingData> pList = null;
		m_BPromotionTrainingTBL.GetDataList((int)cost_type, out pList);
		
		Dictionary<byte, byte> pInfoPacketData = new Dictionary<byte, byte>();
		
		for (int i=0; i < btCount; i++)
		{
			byte btType = NETMANAGER.Read.ReadByte();
			byte btLevel = NETMANAGER.Read.ReadByte();
			
			pInfoPacketData.Add(btType, btLevel);
		}
		
		for (int i = 0; i < pList.Count; i++)
		{
			GameObject oTrainingElement = Instantiate(TrainingPopup_Element) as GameObject;
			oTrainingElement.transform.localPosition = TrainingPopup_Grid.transform.localPosition;
			oTrainingElement.transform.parent = TrainingPopup_Grid.transform;
			oTrainingElement.transform.localScale = Vector3.one;
			
			TrainingPopup_Grid.repositionNow = true;
			
			if (pInfoPacketData.ContainsKey((byte)pList[i].m_nType))
			{
				byte btLevel = 0;
				if (pInfoPacketData.TryGetValue((byte)pList[i].m_nType, out btLevel))
				{					
					// Next level is the reported level plus one, capped at the last info's
					// maximum: level 4 with max 5 shows level 5 info, and level 5 stays at 5.
					byte btNextLevel = (byte)(btLevel+1);
					if (btNextLevel > pList[i].m_Info[pList[i].m_Info.Length-1].m_nLevelMax)
					{
						btNextLevel = (byte)pList[i].m_Info[pList[i].m_Info.Length-1].m_nLevelMax;
					}
					
					BPromotionTrainingInfo pInfoPacket = m_BPromotionTrainingTBL.FindFromTBL((int)cost_type, pList[i].m_nType, btNextLevel);
					oTrainingElement.GetComponent<PromotionTrainingElement>().InitTrainingElement(this, pList[i].m_nType, btLevel, pList[i].m_Info[pList[i].m_Info.Length-1].m_nLevelMax,
                                                                                                  pList[i].m_szNmae, pInfoPacket);
				}
			}
			else
			{
				BPromotionTrainingInfo pInfoPacket = m_BPromotionTrainingTBL.FindFromTBL((int)cost_type, pList[i].m_nType, 1);
				oTrainingElement.GetComponent<PromotionTrainingElement>().InitTrainingElement(this, pList[i].m_nType, 0, pList[i].m_Info[pList[i].m_Info.Length-1].m_nLevelMax,
                                                                                              pList[i].m_szNmae, pInfoPacket);
			}
		}
	}

	/// <summary>
	/// 패킷 요청 : 훈련 시작
	/// </summary>
	private void REQ_PROMOTION_TRAINING_UPDATE(byte btTrainingType, byte btTrainingLevel)
	{
		// Sends the training type and the level plus one.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_TRAINING_UPDATE);
		
		NETMANAGER.Write.Serialize(btTrainingType);
		// A byte plus 1 is an int in C#, so this field uses the int overload of Serialize, not the
		// byte one used for the type.
		NETMANAGER.Write.Serialize(btTrainingLevel + 1); // 0 based 에서 1 based로 
		
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// 패킷 응답 : 훈련 시작
	/// </summary>
	private void ANS_PROMOTION_TRAINING_UPDATE()
	{
		// Closes the training popup. On success it stores type, level and remaining seconds with
		// the receive time as the countdown start, updates the gold balance and redraws the
		// training area. Code 2 shows a character error message.
		GameUI.ActiveLoadingUI(false, string.Empty);
		PromotionGroup_TrainingPopup.SetActive(false);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		byte btCurTrainingType = NETMANAGER.Read.ReadByte();
		byte btCurTrainingLevel = NETMANAGER.Read.ReadByte();
		int btRestTime = NETMANAGER.Read.ReadInt32();
		int nPoint = NETMANAGER.Read.ReadInt32();
		
		if (btReturn == 0)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType = btCurTrainingType;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel = btCurTrainingLevel;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningTime = btRestTime;
			// The countdown in UpdateTrainingInfo is measured from this moment.
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.fTrainingPacketStartTime = RealTime.time;

			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
			GlobalUIManager.Instance.RefreshPointAndCash();
			
			// UI Setting
			SetTrainingInfo();
		}
		else
		{
		    if (btReturn == 2)
            {
                GameUI.ActiveOKPopup( true,
                                      "캐릭터 정보 오류",
                                      null, string.Empty,
                                      40,
                                      string.Empty,
                                      false );
            }
		}
	}
	
	/// <summary>
	/// 패킷 요청 : 훈련 완료
	/// </summary>
	private void REQ_PROMOTION_TRAINING_COMPLETE(byte btStar)
	{
		// Sends the current training type and level and the star flag: 0 when the timer ran out, 1
		// when paying for immediate completion.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_TRAINING_COMPLETE);
		
		NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType);	// 현재 진행한 훈련 타입(3)
		NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel);	// 현재 진행한 훈련 레벨(4)
		NETMANAGER.Write.Serialize(btStar);														// 즉시 완료 스타(1)
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 훈련 완료
	/// </summary>
	private void ANS_PROMOTION_TRAINING_COMPLETE()
	{
		// On success it clears the training, increments the added stat at the returned index,
		// updates cash and redraws. A motion popup appears for a positive motion UID, and the
		// grade result UI is shown if the card grade went up. Code 2 turns the loading overlay
		// back on while UpdateTrainingInfo keeps resending.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		byte btTableIndex = NETMANAGER.Read.ReadByte();
		int nCash = NETMANAGER.Read.ReadInt32();
		int nMotionUID = NETMANAGER.Read.ReadInt32();
		
		if (btReturn == 0)
		{
			GameUI.ActiveOKPopup(true, 230260);
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType = 0;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel = 0;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningTime = 0;
			
			m_bCurTraining = false;
			
			S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( pPromotionCharacter == null ) return;
			
			// The returned index is used as an index into the character's added-stat array.
			pPromotionCharacter.nAddStat[(int)btTableIndex]++;
			
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;
			GlobalUIManager.Instance.RefreshPointAndCash();
			
			SetTrainingInfo();
			SetPromotionPlayer_Info();
			
			if (nMotionUID > 0)
			{
				OnMotionGainPopup(nMotionUID);
			}
			
			// The grade is read before UpdatePlayerCardGrade so it can be compared afterwards.
			int nOldGrade = 0;
			PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
			if (cData != null)
			{
				nOldGrade = cData.m_nGrade;				
			}
			cData.UpdatePlayerCardGrade();
			UpdateGrade();
			if (nOldGrade < cData.m_nGrade)
			{
				ShowUpgradeResultUI(nOldGrade);
			}
		}
		else if (btReturn == 2)
		{
			GameUI.ActiveLoadingUI(true, string.Empty);
		}
	}
	
	/// <summary>
	/// 패킷 요청 : 능력치 증가
	/// </summary>
	private void REQ_PROMOTION_ADD_STAT()
	{
		// Sends the pending additions as a count followed by (stat enum, amount) byte pairs, only
		// for rows above zero; nothing is sent when none are pending.
		byte btCount = 0;
		for (int i=0; i<m_nAddStatValue.Length; i++)
		{
			if (m_nAddStatValue[i] > 0)
			{
				btCount++;
			}
		}
		
		if (btCount == 0)
		{
			return;
		}
		
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);

		S_PROMOTION_CHARACTER pPromotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if ( pPromotionCharacter == null ) return;

		bool bBatter = pPromotionCharacter.bBatter;
		PLAYERCARD_ADD_STAT eStat = PLAYERCARD_ADD_STAT.MAX;
		int[] pArrayStat = new int[6] { 0, 0, 0, 0, 0, 0, };
		// Same row-to-stat order as the plus handler; the pitcher list leaves the sixth slot
		// unused.
		PLAYERCARD_ADD_STAT[] pArray = new PLAYERCARD_ADD_STAT[6];
		if(bBatter)
		{
			pArray[0] = PLAYERCARD_ADD_STAT.B_LCONTACT;
			pArray[1] = PLAYERCARD_ADD_STAT.B_RCONTACT;
			pArray[2] = PLAYERCARD_ADD_STAT.B_POWER;
			pArray[3] = PLAYERCARD_ADD_STAT.C_SPEED;
			pArray[4] = PLAYERCARD_ADD_STAT.C_THROW;
			pArray[5] = PLAYERCARD_ADD_STAT.B_DEFENCE;
		}
		else
		{
			pArray[0] = PLAYERCARD_ADD_STAT.P_CONTROL;
			pArray[1] = PLAYERCARD_ADD_STAT.P_SPEED;
			pArray[2] = PLAYERCARD_ADD_STAT.C_STAMINA;
			pArray[3] = PLAYERCARD_ADD_STAT.C_RECOVERY;
			pArray[4] = PLAYERCARD_ADD_STAT.C_MENTAL;
		}
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_ADD_STAT);
		
		// Amounts are written as bytes; the 150 cap keeps them well below 255.
		NETMANAGER.Write.Serialize(btCount);
		for (int i=0; i < m_nAddStatValue.Length; i++)
		{
			if (m_nAddStatValue[i] > 0)
			{
				NETMANAGER.Write.Serialize((byte)pArray[i]);
				NETMANAGER.Write.Serialize((byte)m_nAddStatValue[i]);
			}
		}
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 능력치 증가
	/// </summary>
	private void ANS_PROMOTION_ADD_STAT()
	{
		// On success it stores the new point balance and applies each returned (type, amount) pair
		// to both the character's added stats and its card. It then rebuilds the popup, which
		// zeroes the pending arrays, and the panel, and checks for a grade increase. On failure it
		// closes the popup.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		
		if (btReturn == 0)
		{
			int nPoint = NETMANAGER.Read.ReadInt32();
			byte btStatCount = NETMANAGER.Read.ReadByte();
			
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint = nPoint;
			
			PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
			if (cData == null)
			{
				return;
			}
			
			// Each pair updates two places, the character data and the player card, so both show
			// the new stat.
			for (byte i=0; i < btStatCount; i++)
			{
				byte bType = NETMANAGER.Read.ReadByte();
				byte bValue = NETMANAGER.Read.ReadByte();
				
				cData.GetCurrentCharacterData().nAddStat[bType] += bValue;	
				cData.GetPlayerCard().AddStatus((PLAYERCARD_ADD_STAT)bType, (int)bValue);
			}
			
			// The success message is shown only when at least one stat changed.
			if(btStatCount > 0)
				GameUI.ActiveOKPopup(true, 230261);
			
			// UI Setting
			SetPromotionPlayer_StatPopup();
			SetPromotionPlayer_Info();
			
			int nOldGrade = 0;
			PromotionCharacterData pc = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
			if (pc != null)
			{
				nOldGrade = pc.m_nGrade;				
			}
			cData.UpdatePlayerCardGrade();
			if (nOldGrade < pc.m_nGrade)
			{
				ShowUpgradeResultUI(nOldGrade);
			}
		}
		else
		{
			// 실패. UI 다시 그림
			PromotionGroup_StatPopup.SetActive(false);
		}
		// Card visuals are redrawn after both success and failure.
		UpdateGrade();
	}

	/// <summary>
	/// 패킷 요청 : 포스트 시즌 정보 요청
	/// </summary>
	private void REQ_PROMOTION_POSTSEASON_INFO()
	{
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_POSTSEASON_INFO);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 포스트 시즌 정보 요청
	/// </summary>
	private void ANS_PROMOTION_POSTSEASON_INFO()
	{
		// Rebuilds the postseason data from the server. It sets rank teams from group IDs,
		// computes the series schedules, and overwrites rounds already played. It then finds the
		// first unfinished series, fills its pairing from the previous winner, and draws the
		// matchup and rotation. When no series data exists during a playoff stage, the client
		// simulates the earlier series instead.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		
		if (btReturn == 0)
		{
			// A fresh info object means no data from a previous entry survives.
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo = new PostSeasonInfo();
			byte btRankTeamCount = NETMANAGER.Read.ReadByte();
			int[] pGroupList = null;
			
			// Group UIDs for the current league level and season; here the server's group ID
			// indexes the array directly, unlike the 1-based schedule slots.
			m_BPromotionTeamGroupTBL.FindFromTBL((byte)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel, (byte)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out pGroupList);
			
			for (byte i = 0; i < btRankTeamCount; ++i)
			{
				byte btRank = NETMANAGER.Read.ReadByte();
				byte btTeamGroupID = NETMANAGER.Read.ReadByte();
				// Ranks arrive 1-based, so rank 1 fills index 0.
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[btRank - 1] = (uint)(pGroupList[(int)btTeamGroupID]);
			}
			
			byte btSeriesNum = NETMANAGER.Read.ReadByte();
			
			// Zero series rows during a playoff stage means nothing has been played yet;
			// REQ_POSTSEASON_MAKE_DATA simulates locally, and its reply draws the matchup.
			if (btSeriesNum == 0)
			{
				E_LEAGUE_STATUS eStatus = (E_LEAGUE_STATUS)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType;
				
				if (eStatus == E_LEAGUE_STATUS.eLS_WILD_CARD 
					||  eStatus == E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF
					||  eStatus == E_LEAGUE_STATUS.eLS_PLAYOFF
					||  eStatus == E_LEAGUE_STATUS.eLS_KOREAN_SERIES
					)
				{
					REQ_POSTSEASON_MAKE_DATA();
					return;
				}
			}
			
			// Schedules by seed: rank 1 goes to the final series, rank 2 to the playoff, rank 3 to
			// the semi-playoff, and ranks 4 and 5 meet in the wild card.
			LEVEL_MANAGER.m_GameDataStorage.CalcKoreanSeriesSchedule_Promotion(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[0], 0);
			LEVEL_MANAGER.m_GameDataStorage.CalcPlayOffSchedule_Promotion(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[1], 0);
			LEVEL_MANAGER.m_GameDataStorage.CalcSemiPlayOffSchedule_Promotion(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[2], 0);
			LEVEL_MANAGER.m_GameDataStorage.CalcWildCardSchedule_Promotion(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[3], LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[4]);
			
			// Each row is one played round: series type, round, team group IDs, scores and
			// pitchers.
			for (byte i = 0; i < btSeriesNum; ++i)
			{
				byte btSeriesType = NETMANAGER.Read.ReadByte();
				byte btRoundNum = NETMANAGER.Read.ReadByte();
				byte btHomeTeam = NETMANAGER.Read.ReadByte();
				byte btAwayTeam = NETMANAGER.Read.ReadByte();
				short shHomeTeamScore = NETMANAGER.Read.ReadInt16();
				short shAwayTeamScore = NETMANAGER.Read.ReadInt16();
				
				int nWinPitcher = NETMANAGER.Read.ReadInt32();
				int nLosePitcher = NETMANAGER.Read.ReadInt32();

				List<TeamRoundInfo> pInfoList = null;
				
				if (btSeriesType == (byte)SERIES_TYPE.eST_KOREAN_SERIES)
				{
					pInfoList = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_KoreanSeriesInfo;
				}
				else if (btSeriesType == (byte)SERIES_TYPE.eST_PLAYOFF)
				{
					pInfoList = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PlayOffInfo;
				}
				else if (btSeriesType == (byte)SERIES_TYPE.eST_SEMI_PLAYOFF)
				{
					pInfoList = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_SemiPlayOffInfo;
				}
				else if (btSeriesType == (byte)SERIES_TYPE.eST_WILD_CARD)
				{
					pInfoList = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_WildCardInfo;
				}
				
				// The round list is extended with placeholder rounds until index btRoundNum
				// exists; each placeholder gets the reported teams and a rotation of round % 5 +
				// 1.
				if (pInfoList.Count <= btRoundNum)
				{
					int nCount = btRoundNum + 1 - pInfoList.Count;
					for (int k=0; k < nCount; ++k)
					{
						TeamRoundInfo info = new TeamRoundInfo();
						info.Init();
						
						info.m_type = (SERIES_TYPE)btSeriesType;
						info.m_round = (pInfoList.Count + 1);
						info.m_homeTeam = (uint)(pGroupList[(int)btHomeTeam]);
						info.m_awayTeam = (uint)(pGroupList[(int)btAwayTeam]);
						
						info.m_homeTeamPitcherRot = (info.m_round % 5) + 1;
						info.m_awayTeamPitcherRot = (info.m_round % 5) + 1;
						
						pInfoList.Add(info);
					}
				}
				
				// The reported round is treated as 1-based, so round 2 overwrites index 1 and
				// marks it played.
				pInfoList[btRoundNum - 1].m_homeTeam = (uint)(pGroupList[(int)btHomeTeam]);
				pInfoList[btRoundNum - 1].m_awayTeam = (uint)(pGroupList[(int)btAwayTeam]);
				pInfoList[btRoundNum - 1].m_homeTeamScore = (byte)shHomeTeamScore;
				pInfoList[btRoundNum - 1].m_awayTeamScore = (byte)shAwayTeamScore;
				pInfoList[btRoundNum - 1].m_winPitcher = (uint)nWinPitcher;
				pInfoList[btRoundNum - 1].m_losePitcher = (uint)nLosePitcher;
				pInfoList[btRoundNum - 1].m_savePitcher = 0;
				pInfoList[btRoundNum - 1].m_result = true;
			}
		}
		
		// Walks the series in order (1 wild card through 4). The first unfinished series k above 1
		// is rebuilt with the rank team at index 4 - k against the winner of series k - 1; for the
		// playoff (k = 3) that is rank index 1 against the semi-playoff winner. If all four are
		// finished, the postseason is marked over.
		for (int k = 1; k <= 4; ++k)
		{
			PostseasonAdvanceInfo pPostSeasonAdvanceInfo = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE)k);
			if (pPostSeasonAdvanceInfo.m_bSeriesEnd == false)
			{
				if (1 < k)
				{
					pPostSeasonAdvanceInfo = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE)(k - 1));
					LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.RestructureSeries((SERIES_TYPE)k, LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[4 - k], pPostSeasonAdvanceInfo.m_uiAdvanceTeamUID);
				}
				break;
			}
			else
			{
				if (k == 4)
				{
					m_bPostSeasonEnd = true;
				}
			}
		}
		
		// The matchup and the pitcher turn marks are drawn only after the series data is complete.
		SetNextMatchTeam_PostSeason();
		_CheckRotation();
	}
	
	/// <summary>
	/// 패킷 요청 : 포스트 시즌 시뮬레이션
	/// </summary>
	private void REQ_POSTSEASON_MAKE_DATA()
	{
		// Simulates every series before the current stage on the client and sends all simulated
		// rounds to the server. The wild card opener is a fixed 1-0 home win. Every other round
		// runs the AI simulation until one side reaches the win count: 2 for the wild card, 3 for
		// the others.
		AISimulationManager cAI = new AISimulationManager();
		ArrayList m_pInfoList = new ArrayList();
		
		uint uiWinTeam = 0;
		uint uiLoseTeam = 0;
		int nRound = 0;
		int nHomeTeamWin = 0;
		int nAwayTeamWin = 0;
		int nHomeScore = 0;
		int nAwayScore = 0;
		int nWinCondition = 0;
        
        // The loading overlay stays up until ANS_PROMOTION_MAKE_DATA hides it.
        GameUI.ActiveLoadingUI( true, BCommonStringTBL.GetStringG( 230190 ) );

        // 코리안 시리즈, 플레이오프, 준플레이오프 (와일드카드는 아래에서 계산하도록...)
        LEVEL_MANAGER.m_GameDataStorage.CalcKoreanSeriesSchedule_Promotion(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[0], 0);
		LEVEL_MANAGER.m_GameDataStorage.CalcPlayOffSchedule_Promotion(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[1], 0);
		LEVEL_MANAGER.m_GameDataStorage.CalcSemiPlayOffSchedule_Promotion(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[2], 0);
		
		E_LEAGUE_STATUS eStatus = (E_LEAGUE_STATUS)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType;
		// Series 1 up to the current stage are visited; the loop breaks when it reaches the
		// current stage, after that stage's setup, so the current stage itself is not simulated.
		for (int i = 1; i <= (int)(eStatus); ++i)
		{
			nRound = 0;
			nHomeTeamWin = 0;
			nAwayTeamWin = 0;
			
			if (i == 1) // 와일드카드
			{
				nWinCondition = 2;
				
				uiWinTeam = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[3];
				uiLoseTeam = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[4];
				
				LEVEL_MANAGER.m_GameDataStorage.CalcWildCardSchedule_Promotion(uiWinTeam, uiLoseTeam);
						
				// Wild card round 0 is not simulated: the home side (rank index 3) is recorded as
				// a 1-0 winner, giving it one of the two wins it needs.
				TeamRoundInfo info = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_WildCardInfo[nRound];
				
				if (null != info)
				{
					info.m_awayTeamScore = 0;
					info.m_homeTeamScore = 1;
					info.m_result = true;
					
					m_pInfoList.Add(info);
					
					nHomeTeamWin = nHomeTeamWin + 1;
					nRound = nRound + 1;
				}
			}
			else if (i == 2) // 준플레이오프
			{
				nWinCondition = 3;
				
				uiWinTeam = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[2];
			}
			else if (i == 3) // 플레이오프
			{
				nWinCondition = 3;
				
				uiWinTeam = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[1];
			}
			else if (i == 4) // 코리안 시리즈
			{
				nWinCondition = 3;
				
				uiWinTeam = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[0];
			}		
			
			// Stops before simulating the stage the player is about to play.
			if (i == (int)eStatus)
			{
				break;
			}
			
			while (true)
			{
				// More than six rounds in one series stops the method before anything is sent.
				if (nRound > 5)
				{
					Debug.LogError("ERROR : _REQ_POSTSEASON_MAKE_DATA() make round error " + nRound);
					return;
				}
				
				TeamRoundInfo info = new TeamRoundInfo();

				info.Init();
				
				// Each round reuses the existing TeamRoundInfo from the schedule; the new object
				// above is replaced for stages 1-3.
				if (i == 2)
				{
					info = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_SemiPlayOffInfo[nRound];
				}
				else if (i == 3)
				{
					info = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PlayOffInfo[nRound];
				}
				else if (i == 1)
				{
					info = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_WildCardInfo[nRound];
				}

				cAI.Init();
				
				// Rotation for both sides is round % 5, so round 6 uses rotation 1.
				cAI.Simulation(E_GAME_MODE.Promotion, 
				               info.m_homeTeam, 
				               info.m_awayTeam, 
				               false,
				               false,
				               (int)(nRound%5),
				               (int)(nRound%5),
				               out nHomeScore, out nAwayScore);
				
				info.m_homeTeamScore = (byte)nHomeScore;
				info.m_awayTeamScore = (byte)nAwayScore;	
				info.m_winPitcher = cAI.GetWinPitcher();
				info.m_losePitcher = cAI.GetLosePitcher();
				info.m_result = true;
				
				// A tie is not counted: the same round is simulated again with nRound unchanged.
				if (info.m_homeTeamScore == info.m_awayTeamScore)
				{
					continue;
				}
				else
				{
					// nHomeTeamWin counts wins of the higher seed uiWinTeam and nAwayTeamWin
					// counts wins of the other team, whichever side they play on.
					if (info.m_homeTeamScore > info.m_awayTeamScore)
					{
						if (info.m_homeTeam == uiWinTeam)
						{
							nHomeTeamWin = nHomeTeamWin + 1;
						}
						else
						{
							nAwayTeamWin = nAwayTeamWin + 1;
						}
					}
					else if (info.m_homeTeamScore < info.m_awayTeamScore)
					{
						if (info.m_homeTeam == uiWinTeam)
						{
							nAwayTeamWin = nAwayTeamWin + 1;
						}
						else
						{
							nHomeTeamWin = nHomeTeamWin + 1;
						}
					}
				}
				
				m_pInfoList.Add(info);
				
				// The series ends once either count reaches the win count; the lose team is
				// updated only when the higher seed won.
				if (nWinCondition <= nHomeTeamWin || nWinCondition <= nAwayTeamWin)
				{
					uiLoseTeam = (nHomeTeamWin > nAwayTeamWin) ? uiWinTeam : uiLoseTeam;
					break;
				}
				
				nRound = nRound + 1;
			}
			
			
			// After a series ends, the next series is rebuilt with the rank team at index 4 - (i +
			// 1) against the advancing team; the end of series 4 ends the postseason.
			PostseasonAdvanceInfo pPostSeasonAdvanceInfo = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE)i);
			
            // 시리즈가 종료되었을 경우.
			if (null != pPostSeasonAdvanceInfo && pPostSeasonAdvanceInfo.m_bSeriesEnd)
			{
				if (i == 4)
				{
					m_bPostSeasonEnd = true;
				}
				else
				{
					uint uiAdvanceTeamUID = pPostSeasonAdvanceInfo.m_uiAdvanceTeamUID;
					LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.RestructureSeries((SERIES_TYPE)(i+1), 
			        	LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_PostSeasonRankTeam[4 - (i+1)], uiAdvanceTeamUID);
				}
			}
			
			
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_seriesType = (SERIES_TYPE)i;
		}

		// A league result status with an unfinished postseason runs the remaining simulation from
		// the last series type; any other status stores it as the current series type.
		if (eStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT) // 리그 결과를 본 상태 
		{
			if (m_bPostSeasonEnd == false)
			{
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.CalcPostseasonSimulation(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_seriesType);
			}
		}
		else
        {
            LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.m_seriesType = (SERIES_TYPE)eStatus;
        }
		
		Debug.Log(" ");
		Debug.Log("-------------------     _REQ_POSTSEASON_MAKE_DATA     ------------------------------------");
		
		// Packet: round count, then per round the type, round, zero-based team enums, scores as
		// ushort and pitchers as uint.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_POSTSEASON_MAKE_DATA);
		
		NETMANAGER.Write.Serialize((byte)m_pInfoList.Count);
		for (int i = 0; i < m_pInfoList.Count; ++i)
		{			
			TeamRoundInfo info = (TeamRoundInfo)m_pInfoList[i];
			
			NETMANAGER.Write.Serialize((byte)(info.m_type));
			NETMANAGER.Write.Serialize((byte)(info.m_round));
			NETMANAGER.Write.Serialize((byte)(Utility.GetTeamUID(info.m_homeTeam)));
			NETMANAGER.Write.Serialize((byte)(Utility.GetTeamUID(info.m_awayTeam)));
			NETMANAGER.Write.Serialize((ushort)(info.m_homeTeamScore));
			NETMANAGER.Write.Serialize((ushort)(info.m_awayTeamScore));
			
			NETMANAGER.Write.Serialize((uint)(info.m_winPitcher));
			NETMANAGER.Write.Serialize((uint)(info.m_losePitcher));
			
			Debug.Log("Make Post Season : " + info.m_type + " " + info.m_round + "Round - HomeTeam(" + info.m_homeTeam + ")(" + info.m_homeTeamScore + ") VS AwayTeam(" + info.m_awayTeam + ")(" + info.m_awayTeamScore + ")");
		}
		
		NETMANAGER.Write.SerializeEnd();
		
		// The round list is local, so clearing it only frees the references.
		m_pInfoList.Clear();
	}
	
	/// <summary>
	/// 패킷 응답 : 포스트 시즌 시뮬레이션
	/// </summary>
	private void ANS_PROMOTION_MAKE_DATA()
	{
		// The simulation has been stored, so only the overlay and the matchup need updating.
		GameUI.ActiveLoadingUI(false, string.Empty);
		SetNextMatchTeam_PostSeason();
	}
	
	/// <summary>
	/// 패킷 요청 : 시즌 종료
	/// </summary>
	private void REQ_PROMOTION_END_SEASON()
	{
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_END_SEASON);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 시즌 종료
	/// </summary>
	private void ANS_PROMOTION_END_SEASON()
	{
		// On success (0) it resets series, league, rank and round to zero, starts the returned
		// season number and resets league records. Code 1 sets series type 100. Either way
		// SetNextMatchTeam redraws, and for type 100 it shows the card notice.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		byte btSeasonNumber = NETMANAGER.Read.ReadByte();
		
		if (btReturn == 0)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType = 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel = 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nPennantRaceRank = 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber = 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber = btSeasonNumber;
			
			// Record 초기화
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.ResetLeagueRecord();
		}
		else if (btReturn == 1)
		{
			// 확정일때.
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType = 100;
		}
		
		SetNextMatchTeam();
	}

	/// <summary>
	/// 패킷 요청 : 포지션 업데이트
	/// </summary>
	private void REQ_PROMOTION_UPDATE_POSITION_STAT(byte btPosition)
	{
		// Sends the position index of the upgrade target.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_UPDATE_POSITION_STAT);
		
		NETMANAGER.Write.Serialize(btPosition);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 포지션 업데이트
	/// </summary>
	private void ANS_PROMOTION_UPDATE_POSITION_STAT()
	{
		// Reads every field first and clears the target in all cases. On success it stores the
		// returned level plus one, capped at 100 (99 becomes 100), as the position value. It then
		// updates points, the main or sub grade labels and the position toggle, and shows a
		// message. Code 2 means points were short.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		byte btPosition = NETMANAGER.Read.ReadByte();
		byte btLevel = NETMANAGER.Read.ReadByte();
		int btPoint = NETMANAGER.Read.ReadInt32();
		
		m_btSelectPositionType = 0;
		
		if (btReturn == 0)
		{
			S_PROMOTION_CHARACTER cObj = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( cObj == null ) return;

			btLevel++;
			if (btLevel >= 100)
			{
				btLevel = 100;
			}
			cObj.btPositionValue[btPosition] = btLevel;
			
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint = btPoint;
			PGPlayer_Label_Point.text = btPoint.ToString();
			PGStat_Label_Point.text = btPoint.ToString();
			
			BPLAYER_DEF_POSITION ePosition = Utility.ConvertPlayerPosition((BPLAYER_POSITION)btPosition);
			string strPosition = Utility.GetCardPositionCompactName((int)ePosition);
			
			// Only the grade changes for the main position; any other position also replaces the
			// sub position name.
			if (m_btMainPositionType == btPosition)
			{
				PGStat_Batter_Label_PossitionGrade[0].text = Utility.GetStatusAlphabetGrade((byte)btLevel);
			}
			else
			{
				PGStat_Batter_Label_Possition[1].text = strPosition;
				PGStat_Batter_Label_PossitionGrade[1].text = Utility.GetStatusAlphabetGrade((byte)btLevel);
			}
			
			// Position grade text, color set
			BatterPos[btPosition].gameObject.SetActive(true);
			// Grade S switches this position's toggle on, the same rule as the popup build.
			string strAlphabet = Utility.GetStatusAlphabetGrade((byte)btLevel);
			BatterPos[btPosition].transform.FindChild("Label").GetComponent<UILabel>().text = strAlphabet;
            if (strAlphabet == "S" || strAlphabet == "s")
			{
				BatterPos[btPosition].value = true;
			}
			else
			{
				BatterPos[btPosition].value = false;
			}
			
			// Line Text
			string str = Utility.GetLinePeedText(string.Format("{0}포지션 능력치가 증가하였습니다.^&현재 포지션 등급 : {1}", strPosition, strAlphabet));
			GameUI.ActiveOKPopup(true, str, null, string.Empty, 40, string.Empty, false);
		}
		else
		{
			if (btReturn == 2)
			{
				GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230245));
			}
		}
	}
	
	/// <summary>
	/// 패킷 요청 : 구질 업데이트
	/// </summary>
	private void REQ_PROMOTION_UPDATE_PITCH_STAT(byte btPitchID)
	{
		// Sends the zero-based pitch index.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_UPDATE_PITCH_STAT);
		
		NETMANAGER.Write.Serialize(btPitchID);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 구질 업데이트
	/// </summary>
	private void ANS_PROMOTION_UPDATE_PITCH_STAT()
	{
		// Same level handling as the position reply, stored in btPitchValue. It finds the pitch
		// name by index plus one, updates that pitch row's grade label and rebuilds the popup.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		byte btPitchID = NETMANAGER.Read.ReadByte();
		byte btLevel = NETMANAGER.Read.ReadByte();
		int btPoint = NETMANAGER.Read.ReadInt32();
		
		m_btSelectPositionType = 0;
		
		if (btReturn == 0)
		{
			S_PROMOTION_CHARACTER cObj = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if ( cObj == null ) return;
			
			btLevel++;
			if (btLevel >= 100)
			{
				btLevel = 100;
			}
			cObj.btPitchValue[btPitchID] = btLevel;			
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint = btPoint;
			
			PGPlayer_Label_Point.text = btPoint.ToString();
			PGStat_Label_Point.text = btPoint.ToString();
			
			BPlayerStatePitcherPitchTBL pPitcherTable = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
			Dictionary<int, BPlayerStatePitcherPitch> pPitcherDic = null;
			byte btHand = (byte)(cObj==null?0:(cObj.nHand+1));
			pPitcherTable.FindFromTBLByPitchingType(btHand, out pPitcherDic);
			
			string strPitch = string.Empty;
			
			if (pPitcherDic != null)
			{
				BPlayerStatePitcherPitch cPitcher = null;
				// The table and the row dictionary are keyed by the 1-based pitch type, hence the
				// plus one; the dictionary indexer throws if that row does not exist.
				if (pPitcherDic.TryGetValue(btPitchID+1, out cPitcher))
				{
					strPitch = cPitcher.m_EngName;
				}
			}
			
			Transform trans = null;
			
			string strAlphabet = string.Empty;
			
			if(null != (trans = m_PGStat_Element_Pitching[btPitchID+1].transform.FindChild("PGStat_Element_Label_Value")))
			{
				trans.GetComponent<UILabel>().text = Utility.GetStatusAlphabetGrade(btLevel);
				strAlphabet = Utility.GetStatusAlphabetGrade(btLevel);
			}
			
			string strMessage = Utility.GetLinePeedText(string.Format("{0}포지션 능력치가 증가하였습니다.^&현재 포지션 등급 : {1}", strPitch, strAlphabet));
			
			GameUI.ActiveOKPopup(true, strMessage, null, string.Empty, 40, string.Empty, false);
			
			// Rebuilding also refreshes the pitch toggles, which this reply does not touch
			// directly.
			SetPromotionPlayer_StatPopup();
		}
	}
	
	/// <summary>
	/// 패킷 요청 : 훈련 취소
	/// </summary>
	private void REQ_PROMOTION_TRAINING_CANCEL()
	{
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_TRAINING_CANCEL);

		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 훈련 취소
	/// </summary>
	private void ANS_PROMOTION_TRAINING_CANCEL()
	{
		// On success it clears the stored training and redraws both the training area and the
		// panel.
		GameUI.ActiveLoadingUI(false, string.Empty);
		byte btReturn = NETMANAGER.Read.ReadByte();
		
		if (btReturn == 0)
		{
			GameUI.ActiveOKPopup(true, 230263);
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType = 0;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel = 0;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningTime = 0;
			
			// UI Setting
			SetTrainingInfo();
			SetPromotionPlayer_Info();
		}
	}
	
	/// <summary>
	/// 패킷 요청 : 공 구매
	/// </summary>
	private void REQ_PROMOTION_BALL_PURCHASE(int nIndex)
	{
		// Sends the purchase value chosen in BallCharge_Ok as an int.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_BALL_PURCHASE);
		NETMANAGER.Write.Serialize(nIndex);
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 공구매
	/// </summary>
	private void ANS_PROMOTION_BALL_PURCHASE()
	{
		// Closes the charge popup. On success it sets the ball count, cash and ticket icons, and
		// stops the timer at five or more. Codes 1 and 2 show their own messages.
		GameUI.ActiveLoadingUI(false, string.Empty);
		PromotionGroup_BallChargePopup.SetActive(false);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		int nCash = NETMANAGER.Read.ReadInt32();
		short nBallCount = NETMANAGER.Read.ReadInt16();
		
		if (btReturn == 0)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230264));
			
			m_wBallCount = nBallCount;
			PGPlayer_Label_BallCount.text = string.Format("{0}/5", m_wBallCount);
			
			if (m_wBallCount >= 5)
			{
				PGPlayer_Label_Timer.text = "MAX";
				m_bBallTimer = false;
			}
			
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;
			GlobalUIManager.Instance.RefreshPointAndCash();
			
			// Icons are turned on up to the new count and the array length.
			for (int i = 0; i < nBallCount && i < PGPlayer_Toggle_TicketIcon.Length; i++)
			{
				PGPlayer_Toggle_TicketIcon[i].optionCanBeNone = true;
				PGPlayer_Toggle_TicketIcon[i].value = true;
			}
		}
		else if (btReturn == 1)
		{
			GameUI.ActiveOKPopup(true, 230259);
		}
		else if (btReturn == 2)
		{
			GameUI.ActiveOKPopup(true, 230265);
		}
	}
	
	/// <summary>
	/// 패킷 요청 : 훈련 감소 시간 요청
	/// </summary>
	private void REQ_PROMOTION_TRAINING_DECREASE(int nItemUniqueID)
	{
		// Sends the unique ID of the owned item to use.
		if (NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_TRAINING_DECREASE);

		NETMANAGER.Write.Serialize(nItemUniqueID);		// 아이템 고유 ID
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// 패킷 응답 : 훈련 감소 시간
	/// </summary>
	private void ANS_PROMOTION_TRAINING_DECREASE()
	{
		// On success one of the item is removed locally, and the countdown restarts from the new
		// remaining seconds at the receive time. Codes 1 and 2 show a message instead.
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		int nItemUniqueID = NETMANAGER.Read.ReadInt32();
		int nTrainingTime = NETMANAGER.Read.ReadInt32();
		
		if (btReturn == 0)
		{
			// 아이템 삭제
			bool bRemove = false;
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nItemUniqueID, 1, out bRemove);
			
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningTime = nTrainingTime;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.fTrainingPacketStartTime = RealTime.time;

			Button_ReduceTrainingItemCancel();
		}
		else if (btReturn == 1)
		{
			GameUI.ActiveOKPopup(true, "아이템이 없습니다.", null, string.Empty, 40, string.Empty, false);
		}
		else if (btReturn == 2)
		{
			GameUI.ActiveOKPopup(true, "진행중인 훈련이 없습니다.", null, string.Empty, 40, string.Empty, false);
		}
	}

	#endregion
	
	#endregion
	
	#region / Override Method //////////////////////////////////////////////
	
	public override int GetClassType()
	{
		// Returns this scene's fixed class type value.
		return 65;
	}
	
	public override bool OnBackButton()
	{
		// Closes the first open layer in this order: stat popup, ball charge, training list, item
		// popup, then sort options. With none open, it returns to the main menu. It always returns
		// false.
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		
		if (PromotionGroup_StatPopup.activeSelf)
		{
			Button_PGState_ClosePopup();
			return false;
		}
		else if (PromotionGroup_BallChargePopup.activeSelf)
		{
			PromotionGroup_BallChargePopup.SetActive(false);
			return false;
		}
		else if (PromotionGroup_TrainingPopup.activeSelf)
		{
			m_nSelectTraining_Type = -1;
			m_nSelectTraining_Level = -1;
			m_nSelectTraining_Gold = -1;
			PromotionGroup_TrainingPopup.SetActive(false);
			return false;
		}
		else if (PromotionGroup_UseTrainingItemPopup.activeSelf)
		{
			PromotionGroup_UseTrainingItemPopup.SetActive(false);
			return false;
		}
		else if (PromotionGroup_PointInfo.activeSelf && PointInfo_SortGroup.activeSelf)
		{
			PointInfo_SortGroup.SetActive(false);
			return false;
		}
		GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
		return false;
	}
	
	#endregion
	
	#region / INetwork //////////////////////////////////////////////////////
	
	/// <summary>
	/// Connection callbacks required by INetwork; this scene does nothing on connect or disconnect.
	/// </summary>
	public void OnConnectServer()
	{
	}
	
	public void OnDisconnectServer()
	{
	}
	
	#endregion
	
	private void DebugLog(string str)
	{
	}
	
	/// <summary>
	/// 능력치 계산 (최대 150)
	/// </summary>
	private int GetStatus(PLAYERCARD_ADD_STAT eStatType)
	{
		// Returns the base card stat for the type plus the character's total added stat, capped at
		// 150 (140 + 15 gives 150). Types not in the switch, or no character, give 0.
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData == null)
			return 0;
		
		int nStatus = 0;
		switch (eStatType)
		{
			case PLAYERCARD_ADD_STAT.B_LCONTACT :
				nStatus = m_PromotionBaseInfo.GetBatterContactL() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.B_LCONTACT, false);
				break;
				
			case PLAYERCARD_ADD_STAT.B_RCONTACT :
				nStatus = m_PromotionBaseInfo.GetBatterContactR() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.B_RCONTACT, false);
				break;
				
			case PLAYERCARD_ADD_STAT.B_POWER :
				nStatus = m_PromotionBaseInfo.GetBatterPower() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.B_POWER, false);
				break;
				
			case PLAYERCARD_ADD_STAT.C_SPEED :
				nStatus = m_PromotionBaseInfo.GetCommonSpeed() +cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.C_SPEED, false);
				break;
				
			case PLAYERCARD_ADD_STAT.C_THROW :
				nStatus = m_PromotionBaseInfo.GetCommonThrow() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.C_THROW, false);
				break;
				
			case PLAYERCARD_ADD_STAT.B_DEFENCE :
				nStatus = m_PromotionBaseInfo.GetCommonDefence() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.B_DEFENCE, false);
				break;
			
			case PLAYERCARD_ADD_STAT.P_CONTROL :
				nStatus = (int)m_PromotionBaseInfo.GetPitcherControl() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.P_CONTROL, false);
				break;
				
			case PLAYERCARD_ADD_STAT.P_SPEED :
				nStatus = (int)m_PromotionBaseInfo.GetPitcherSpeed()+ cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.P_SPEED, false);
				break;
				
			case PLAYERCARD_ADD_STAT.C_STAMINA :
				nStatus = m_PromotionBaseInfo.GetCommonStamina() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.C_STAMINA, false);
				break;
				
			case PLAYERCARD_ADD_STAT.C_RECOVERY :
				nStatus = m_PromotionBaseInfo.GetCommonRecovery() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.C_RECOVERY, false);
				break;
				
			case PLAYERCARD_ADD_STAT.C_MENTAL :
				nStatus = m_PromotionBaseInfo.GetCommonMental() + cData.GetTotalAddStat(PLAYERCARD_ADD_STAT.C_MENTAL, false);
				break;
		}
		
		if(nStatus > 150)
		{
			nStatus = 150;
		}
		return nStatus;
	}
	
	public void ShowProgressUI(bool bDebug = false, int nMatch = 0)
	{
		// Reuses the progress window when it exists. Otherwise it creates the prefab under
		// "UI_Center" and names it so later searches find it. The window is shown with the debug
		// flag and nMatch times 36.
		if (null == goProgressUI)
		{
			GameObject pProgressUI = GameObject.Find("PromotionProgressUI");
			if (null == pProgressUI)
			{
				pProgressUI = Instantiate(Resources.Load("UI/Promotion/PromotionGradeProgressUI")) as GameObject;
				if (null != pProgressUI)
				{
					pProgressUI.name = "PromotionProgressUI";
					pProgressUI.transform.parent = GameObject.Find("UI_Center").transform;
					pProgressUI.transform.localScale = Vector3.one;
					pProgressUI.transform.localPosition = Vector3.zero;
					
					goProgressUI = pProgressUI.GetComponent<PromotionGradeProgressUI>();
				}
			}
		}
		
		if (null != goProgressUI)
		{
			goProgressUI.SetDebug(bDebug, nMatch*36);
			goProgressUI.ShowWindow(true);
		}
		
	}
	
	private void _CheckCoachBuff()
	{
		// No banner at league level 0 or during any positive series type.
		if (0 == GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel 
		    || 0 < GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType)
		{
			uiSprExpectTitle.gameObject.SetActive(false);
			uiSprExpectPoint.gameObject.SetActive(false);
			
			return;
		}
		
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		
		if (cData == null)
		{
			return;
		}
		
		bool bBatter = cData.GetCurrentCharacterData().bBatter;
		PlayerRecord pSeasonRecord = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel];
		BPromotionCoachExpectTBL pBPromotionCoachExpectTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_COACH_EXPECT_TBL) as BPromotionCoachExpectTBL;
		
		int nResult = -1;
		// Batters are checked against the next round number. Pitchers are checked only in rounds
		// where round % 5 + 1 equals their slot, using group round / 5 + 1: round 12 gives slot 3
		// and group 3.
		if (bBatter)
		{
			nResult = pBPromotionCoachExpectTBL.IsCoachExpectProcess(true, (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber+1));
		}
		else
		{
			int nSeason = (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber / 5);
			
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1 == GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex)
			{
				nResult = pBPromotionCoachExpectTBL.IsCoachExpectProcess(false, (nSeason+1));
			}
		}
		
		if (nResult == -1)
		{
			goExpectBGDeco.SetActive(false);
			uiSprExpectTitle.gameObject.SetActive(false);
			uiSprExpectPoint.gameObject.SetActive(false);
			return;
		}
		else
		{
			// Result -1 hides the banner; result 2 picks one point sprite and any other result the
			// other.
			uiSprExpectPoint.spriteName = (nResult == 2) ? "010_point2" : "010_point3";
			
			// Tweens start just off screen at half the width plus 100 and scale their duration by
			// that distance over 580; a 1280-wide screen gives a start of 740 and a scale of about
			// 1.28.
			float MAX_TEXTWIDTH = (Screen.width / 2f) + 100f;
			float fScale = MAX_TEXTWIDTH / 580f;
			TweenPosition tpTitle = uiSprExpectTitle.gameObject.GetComponent<TweenPosition>();
			if (null != tpTitle)
			{
				tpTitle.from.x = MAX_TEXTWIDTH;				
				tpTitle.duration = tpTitle.duration * fScale;
				tpTitle.ResetToBeginning();
				
				TweenAlpha taTitle = uiSprExpectTitle.gameObject.GetComponent<TweenAlpha>();
				if (null != taTitle)
				{
					taTitle.duration = tpTitle.duration;
					taTitle.ResetToBeginning();
				}
			}
			
			TweenPosition tpValue = uiSprExpectPoint.gameObject.GetComponent<TweenPosition>();
			if (null != tpValue)
			{
				tpValue.from.x = MAX_TEXTWIDTH;
				tpValue.duration = tpValue.duration * fScale;
				// The point tween starts when the title tween ends, and each alpha tween copies
				// its position tween's timing.
				tpValue.delay = (tpTitle.duration + tpTitle.delay);
				tpValue.ResetToBeginning();
				
				TweenAlpha taValue = uiSprExpectPoint.gameObject.GetComponent<TweenAlpha>();
				if (null != taValue)
				{
					taValue.delay = tpValue.delay;
					taValue.duration = tpValue.duration;
					taValue.ResetToBeginning();
				}
			}
			
			goExpectBGDeco.SetActive(true);
			
			uiSprExpectTitle.gameObject.SetActive(true);
			uiSprExpectPoint.gameObject.SetActive(true);
		}
	}

	private bool IsFixedCard(bool bIgnore = false)
	{
		// ### For Fixed Promotion ##############################################
		// MainState는 시즌 체크를 무시하고 체크
		if (bIgnore == false)
		{
			// Without bIgnore, series type 100 also counts as fixed; with it, only the character's
			// own fixed flag counts.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == 100)
			{
				return true;
			}
		}
		
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData != null && cData.IsFixed)
		{
			return true;
		}
		// ### For Fixed Promotion ##############################################
		
		return false;
	}
	
	//---------------------------------------------------------------------------------------------
	// Dlg
	//---------------------------------------------------------------------------------------------

	private void _CheckRotation()
	{
		// Shows the progress window when the progress table enables the current season and round
		// outside league level 0. For a non-fixed card, it then marks whether the player takes the
		// field in the next match on the home or away side.
		BPromotionProgressTBL pBPromotionProgressTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_PROGRESS_TBL) as BPromotionProgressTBL;
		if (0 != GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel
		    && pBPromotionProgressTBL.IsEnableState(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber,
		    										GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber))
		{
			ShowProgressUI();
		}
		
		// ### For Fixed Promotion ##############################################
		// If Standard Promotion Card
		if (IsFixedCard(false) == false)
		{
			// Pitcher Rotation UI
			S_PROMOTION_CHARACTER cPlayerCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if (cPlayerCharacter != null)
			{			
				KBO_TEAM eKBO_TEAM = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
				int nLeagueType = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel;
				// Pitchers pitch when round % 5 + 1 equals their slot index. In the postseason the
				// side comes from the round list; in the regular season it comes from the
				// schedule, or from IsMyHomeTeam_SpringCamp on an open level 0 day.
				if (!cPlayerCharacter.bBatter)
				{
					if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == (byte)E_LEAGUE_STATUS.eLS_WILD_CARD
					    || GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == (byte)E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF
					    || GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == (byte)E_LEAGUE_STATUS.eLS_PLAYOFF
					    || GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == (byte)E_LEAGUE_STATUS.eLS_KOREAN_SERIES)
					{
						PostseasonAdvanceInfo pAdvanceInfo = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType);
						List<TeamRoundInfo> infoList = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType);
						TeamRoundInfo pRoundInfo = infoList[GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber];
						uint myTurn = (uint)((GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5) + 1);
						if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex == (byte)myTurn)
						{
							if (eKBO_TEAM == Utility.GetTeamUID(pRoundInfo.m_homeTeam))
							{
								PGPlayer_NextMatch_Label_MyTurn_H.gameObject.SetActive(true);
								PGPlayer_NextMatch_Label_MyTurn_A.gameObject.SetActive(false);
							}
							else if (eKBO_TEAM == Utility.GetTeamUID(pRoundInfo.m_awayTeam))
							{
								PGPlayer_NextMatch_Label_MyTurn_H.gameObject.SetActive(false);
								PGPlayer_NextMatch_Label_MyTurn_A.gameObject.SetActive(true);
							}
							else
							{
								Debug.LogError("Failed Find My Team");
								return;
							}
						}
					}
					else
					{
						// League types above 1 are clamped to 1 for the schedule lookup, the same
						// as SetNextMatchTeam.
						List<BPromotionScheduleData> pList = null;
						m_BPromotionScheduleTBL.FindFromTBL((byte)Mathf.Min(nLeagueType, 1), GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber + 1, out pList);
						
						uint myTurn = (uint)((GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5) + 1);
						
						if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex == (byte)myTurn)
						{
							if (nLeagueType == 0 && pList[0].m_btTeam_Home == 0)
							{
								bool bIsHome = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsMyHomeTeam_SpringCamp();
								PGPlayer_NextMatch_Label_MyTurn_H.gameObject.SetActive(bIsHome);
								PGPlayer_NextMatch_Label_MyTurn_A.gameObject.SetActive(!bIsHome);
							}
							else
							{
								int[] pList2 = null;
								m_BPromotionTeamGroupTBL.FindFromTBL(
									(byte)nLeagueType,
									(byte)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber,
									out pList2);
								
								for (int i =0; i < pList.Count; i++)
								{
									if (pList[i].m_btTeam_Home == (byte)eKBO_TEAM + 1
									    || pList[i].m_btTeam_Away == (byte)eKBO_TEAM + 1)
									{
										bool bIsHome = pList[i].m_btTeam_Home == (byte)eKBO_TEAM + 1 ? true : false;
										PGPlayer_NextMatch_Label_MyTurn_H.gameObject.SetActive(bIsHome);
										PGPlayer_NextMatch_Label_MyTurn_A.gameObject.SetActive(!bIsHome);
									}
								}
							}
						}		
					}
				}
				else
				{
					// Batters are only marked at level 0, when the schedule's opposing slot is 0.
					if (nLeagueType == 0)
					{
						List<BPromotionScheduleData> pList = null;
						m_BPromotionScheduleTBL.FindFromTBL(0, GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber+1, out pList);
						bool bIsHome = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsMyHomeTeam_SpringCamp();
						if ((bIsHome && pList[0].m_btTeam_Away == 0) || (!bIsHome && pList[0].m_btTeam_Home == 0))
						{
							PGPlayer_NextMatch_Label_MyTurn_H.gameObject.SetActive(bIsHome);
							PGPlayer_NextMatch_Label_MyTurn_A.gameObject.SetActive(!bIsHome);
						}
					}
				}
			}
		}
		// ### For Fixed Promotion ##############################################
	}
	
	/// <summary>
	/// Reuses or creates the grade result window under "UI_Center", passes it the previous grade
	/// and shows it; it is called after a grade increase.
	/// </summary>
	public void ShowUpgradeResultUI(int nOldGrade)
	{
		PromotionCharacterData cData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if (cData != null)
		{
			GameObject pDlgObjAlert = GameObject.Find("PromotionUpgradeResultUI");
			if (null == pDlgObjAlert)
			{
				pDlgObjAlert = Instantiate(Resources.Load("UI/Promotion/PromotionGradeResultUI")) as GameObject;
			
				if (null != pDlgObjAlert)
				{
					pDlgObjAlert.name = "PromotionUpgradeResultUI";
					pDlgObjAlert.transform.parent = GameObject.Find("UI_Center").transform;
					pDlgObjAlert.transform.localScale = Vector3.one;
					pDlgObjAlert.transform.localPosition = Vector3.zero;
				}
			}
			
			if (null != pDlgObjAlert)
			{
				PromotionUpgradeResultUI pBody = pDlgObjAlert.GetComponent<PromotionUpgradeResultUI>();
				if (null != pBody)
				{
					pBody.SetOldGrade(nOldGrade);
					pBody.ShowWindow(true);
				}
			}
		}
	}

	private void _AcceptSkill()
	{
		// Fixed Card는 스킬 바로 적용
		PlayerCard pFixedCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(m_PromotionPlayerCard.GetCardID());
		// Applies a fixed card's stat skills to the owned card that has the promotion card's ID.
		if (pFixedCardData != null)
		{
			PlayerCardSkillManager pManager = pFixedCardData.GetSkillManager();
			if (pManager != null)
			{
				pManager.CheckFixedStatSkill();
			}
		}
	}
	
	/// <summary>
	/// The fixed-dependent objects are shown only when neither check passes, which means the card
	/// is not fixed and the series type is not 100.
	/// </summary>
	public void _ActiveFixedMenu()
	{
		bool bZero = false;
		if (!IsFixedCard(true) && !IsFixedCard(false))
		{
			bZero = true;
		}
		
		for (int i=0; i < goHideFixedObject.Length; i++)
		{
			goHideFixedObject[i].SetActive(bZero);
		}
	}
}
