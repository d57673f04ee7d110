/*
 * Drives the result screen shown after a promotion-mode game. It reads the finished game from
 * GlobalData.m_PlayData.AIsimulator, fills the score, reward, pitcher and record widgets,
 * simulates the other games of the round, and reports everything to the server. Start runs InitUI,
 * UpdateOtherTeamResult, SetPlayerRecord and SetTodayRecord in that order, because each later step
 * uses fields that an earlier step sets. Server replies arrive through OnReceiveServerMessage,
 * update the shared promotion info in the level manager's data storage, may send further requests
 * (check point, end of season), and start a reveal that taps or a timer step through. The two
 * button handlers then walk the result and coach popups and finally pop this scene and push the
 * promotion main scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements INetwork so that s_NetManager, once Start has passed this object to SetInterface,
/// delivers server replies to OnReceiveServerMessage.
/// </summary>
public class PromotionResultSceneManager : MonoBehaviourExtend , INetwork
{
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;
	
	private BPromotionScheduleTBL m_BPromotionScheduleTBL;
	private BPromotionTeamGroupTBL m_BPromotionTeamGroupTBL;
	/// <summary>
	/// The user's own simulation team. It is chosen by comparing team ids against
	/// AIsimulator.m_Team[1] (home) and m_Team[0] (away).
	/// </summary>
	private AISimulationTeam m_mySimulationTeam;
	/// <summary>
	/// Current step of the final result popup, advanced by Button_Next and Button_CloseResultPopup
	/// through TROPHY, RECORD and COACH.
	/// </summary>
	private PROMOTION_RESULTSCENE_STATE m_eSceneState;
	private GameObject m_coachPopup;
	/// <summary>
	/// Holds eTT_MAX until InitUI sets HOME or VISITOR from GlobalData.m_PlayData.IsMyHome.
	/// </summary>
	private TEAM_TYPE m_eMyTeamType = TEAM_TYPE.eTT_MAX;
	[SerializeField]
	private GameObject UI_Center;
	[SerializeField]
	private GameObject UI_Bottom;
	[SerializeField]
	private GameObject UI_Bottom_R;
	[SerializeField]
	private GameObject UI_Directed;
	
	[SerializeField]
	private UISprite[] uiSprScoreAway;		// 원정팀 점수
	[SerializeField]
	private UISprite[] uiSprScoreHome;		// 홈팀 점수
	[SerializeField]
	private UISprite Sprite_Result;			// 승패 이미지
	[SerializeField]
	private UITexture Texture_AwayLogo;
	[SerializeField]
	private UITexture Texture_HomeLogo;
	[SerializeField]
	private UILabel Label_Reward_Base;
	[SerializeField]
	private UILabel Label_LosePitcher;		// 패전 투수
	[SerializeField]
	private UILabel Label_SavePitcher;		// 세이브 투수
	[SerializeField]
	private UILabel Label_WinPitcher;		// 승리 투수
	[SerializeField]
	private UISprite[] uiSprScoreAwayUI;		// 원정팀 점수
	[SerializeField]
	private UISprite[] uiSprScoreHomeUI;		// 홈팀 점수
	[SerializeField]
	private GameObject UI_Score;
	[SerializeField]
	private UITexture Texture_HOME;
	[SerializeField]
	private UITexture Texture_AWAY;
	[SerializeField]
	private GameObject UI_Reward;
	[SerializeField]
	private UILabel Label_RewardGold;
	
	[SerializeField]
	private GameObject UI_Final_ResultPopup;				// 시즌 최종결과 팝업
	[SerializeField]
	private GameObject ResultPopup_ElementGroup;
	[SerializeField]
	private GameObject ResultPopup_ElementList;
	[SerializeField]
	private UIGrid ResultPopup_Grid;						// UIGrid
	[SerializeField]
	private UILabel ResultPopup_Title;
	[SerializeField]
	private GameObject ResultPopup_TrophyGroup;				// 퍼넌트 레이스 트로피
	[SerializeField]
	private UILabel TrophyGroup_Label_Desc;					// 퍼넌트 레이스 트로피 - 내 팀의 리그
	[SerializeField]
	private UILabel TrophyGroup_Label_Rank;					// 퍼넌트 레이스 트로피 - 내 팀의 랭크
	
	[SerializeField]
	private UILabel Record_Group_Label_DefaultPoint;
	[SerializeField]
	private UILabel Record_Group_Label_Point;				// 훈련점수
	[SerializeField]
	private GameObject Record_Element;						// 승점 기록 element
	[SerializeField]
	private UIGrid Record_Grid;								// 승점 기록 grid
	
	[SerializeField]
	private UILabel[] TodayRecord_Label_Title;				// 오늘의 기록 Title
	[SerializeField]
	private UILabel[] TodayRecord_Label_Value;				// 오늘의 기록 Value
	
	/// <summary>
	/// Card of the promotion character, found among the simulated team's players by the end-game
	/// request builders. SetTodayRecord reads it, so if no player matched it stays null and the
	/// screen shows dashes.
	/// </summary>
	private PlayerCard m_promotionPlayer;					// 승격 카드 플레이어 정보
	
	/// <summary>
	/// Both lists are created in InitUI, and only after the promotion character check passes.
	/// SortRank fills them from mTeamRecordList entries whose m_PrevRank is 1 or 2.
	/// </summary>
	private List<LeagueTeamRanking> m_TeamRankList1;		// 1군팀 순위
	private List<LeagueTeamRanking> m_TeamRankList2;		// 2군팀 순위
	
	/// <summary>
	/// Set by InitResultPopup. While it is set, Button_Next opens the trophy view instead of
	/// leaving the scene.
	/// </summary>
	private bool m_bFinalResultPopup = false;				// 퍼넌트 레이스&포스트시즌 종료 체크 플래그
	/// <summary>
	/// Set when a server reply carries a coach bonus index and m_coachPopup has been built hidden.
	/// The buttons show that popup before the scene is left.
	/// </summary>
	private bool m_bCoachPopup = false;						// 코치 적용 정보 팝업 체크 플래그
	/// <summary>
	/// Set after a successful postseason end-game reply. InitResultPopup then uses the series rank
	/// texts, and Button_CloseResultPopup leaves straight from the trophy view.
	/// </summary>
	private bool m_bPostSeasonEnd = false;
	/// <summary>
	/// True only when the promotion character is a pitcher whose slot matches this round's rotation
	/// slot. UpdateDirected uses it to decide whether to show the reward panel.
	/// </summary>
	private bool m_bRotationMyPitcher = false;
	
	private int nRewardPoint;
	private int nBonusPoint;
	
	/// <summary>
	/// Season number used in the popup title. ANS_PROMOTION_END_SEASON stores the number from
	/// before its update here, and InitResultPopup falls back to the current number while this is
	/// still 0.
	/// </summary>
	private int m_nOldSeasonNumber = 0;	
	/// <summary>
	/// Final scores copied from the simulator in InitUI. UpdateOtherTeamResult reuses them as the
	/// result of the user's own league game, so InitUI must run before it.
	/// </summary>
	private int m_nHomeTeamScore;
	private int m_nAwayTeamScore;
	
	//--------------------------------------------------------
	// Start
	//--------------------------------------------------------
	void Start()
	{
		// Both managers are looked up by object name. Registering this object through SetInterface
		// is what routes server replies to OnReceiveServerMessage.
		GameObject objLevelManager = GameObject.Find("LevelManager");
		if(objLevelManager)
			LEVEL_MANAGER = objLevelManager.GetComponent<s_LevelManager>();
		
		GameObject objNetManager = GameObject.Find("NetManager");
		if(objNetManager)
		{
			NETMANAGER = objNetManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}
		
		
		// Hands the network manager to the team card manager before any request is sent.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);
		
		GlobalData.SetGameManager(this);
		BGMManager.Instance.SetBGM(E_BGM.eBGM_PROMOTION);

		// InitUI and UpdateOtherTeamResult both need the schedule and team-group tables, so these
		// are loaded before either runs.
		m_BPromotionScheduleTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_SCHEDULE_TBL) as BPromotionScheduleTBL;
		m_BPromotionTeamGroupTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_TEAMGROUP_TBL) as BPromotionTeamGroupTBL;
		
		// The order matters. InitUI stores the scores that UpdateOtherTeamResult feeds into the
		// league results, and UpdateOtherTeamResult sends the request whose builder sets
		// m_promotionPlayer, which SetTodayRecord then reads.
		InitUI();
		UpdateOtherTeamResult();
		SetPlayerRecord();
		SetTodayRecord();
	}
	
	//--------------------------------------------------------
	// UI 초기화
	//--------------------------------------------------------
	private void InitUI()
	{
		// Every panel starts hidden; UpdateDirected and the server replies turn them on later.
		UI_Directed.SetActive(false);
		UI_Center.SetActive(false);
		UI_Bottom.SetActive(false);
		UI_Bottom_R.SetActive(false);
		UI_Final_ResultPopup.SetActive(false);
		
		// Collapses the season level to 0 for level 0 and to 1 for any higher level, for the
		// schedule lookup.
		byte seasonLevel = (byte)(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel > 0 ? 1 : 0);
		
		// Without a promotion character nothing below is set up, including the rank lists and the
		// score fields.
		S_PROMOTION_CHARACTER promotionCharacter = LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if(promotionCharacter == null)
			return ;
		
		List<BPromotionScheduleData> infoList = null;
		int promotionRound = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber;
		m_BPromotionScheduleTBL.FindFromTBL(seasonLevel, promotionRound + 1, out infoList);
		
		KBO_TEAM myTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		
		// 점수
		KBO_TEAM homeTeam = Utility.GetTeamUID (GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID);
		// Throughout this class, index 1 of the simulator's team array is treated as home and
		// index 0 as away.
		KBO_TEAM awayTeam = Utility.GetTeamUID (GlobalData.m_PlayData.AIsimulator.m_Team[0].m_UID);		
	
		m_TeamRankList1	= new List<LeagueTeamRanking>();
		m_TeamRankList2 = new List<LeagueTeamRanking>();

		bool isMyHome = false;
		bool isMyAway = false;
	
		if(GlobalData.m_PlayData.IsMyHome)
		{
			isMyHome = true;
			isMyAway = false;
		}
		else
		{
			isMyHome = false;
			isMyAway = true;
		}
		
		if(isMyHome)
			m_eMyTeamType = TEAM_TYPE.eTT_HOME;
		else
			m_eMyTeamType = TEAM_TYPE.eTT_VISITOR;
		
		m_nHomeTeamScore = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score;
		m_nAwayTeamScore = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score;
		
		// 0 means a loss, 1 a win and 2 a draw for the user's side. Example: home 5, away 3 with
		// the user at home gives 1 and TXT_WIN; the same score with the user away gives 0 and
		// TXT_LOSE.
		int bIsWin = 0;								
		
		
		
		if(m_nHomeTeamScore > m_nAwayTeamScore)
			bIsWin = isMyHome ? 1 : 0;
		else if(m_nHomeTeamScore < m_nAwayTeamScore)
			bIsWin = isMyHome ? 0 : 1;
		else if(m_nHomeTeamScore == m_nAwayTeamScore)
			bIsWin = 2;								// 무
		
		switch(bIsWin)
		{
		case 0:	// 패
			this.Sprite_Result.GetComponent<UISprite>().spriteName = "TXT_LOSE";
			break;
		case 1:	// 승
			this.Sprite_Result.GetComponent<UISprite>().spriteName = "TXT_WIN";
			break;
		case 2:	// 무
			this.Sprite_Result.GetComponent<UISprite>().spriteName = "TXT_DRAW";
			break;
		}
		
		
		// The logo id is the team enum plus one. Each logo fills both the reveal texture and the
		// result panel texture; if no texture is returned, the previous one stays.
		Texture2D texture = Utility.GetTeamLogoTexture((uint)homeTeam + 1, TEAM_LOGO_SIZE.eTLS_L);
		if (null != texture) 
		{
			this.Texture_HomeLogo.mainTexture = texture;
			this.Texture_HOME.mainTexture = texture;
		}
		
		texture = Utility.GetTeamLogoTexture((uint)awayTeam + 1, TEAM_LOGO_SIZE.eTLS_L);
		if (null != texture) 
		{
			this.Texture_AwayLogo.mainTexture = texture;
			this.Texture_AWAY.mainTexture = texture;
		}

		// Each score is drawn into two sprite sets, one for the reveal panel and one for the
		// result panel. Only the last argument differs between home and away.
		Utility.SetScoreSprite(m_nHomeTeamScore, uiSprScoreHome, true);
		Utility.SetScoreSprite(m_nAwayTeamScore, uiSprScoreAway, false);

		Utility.SetScoreSprite(m_nHomeTeamScore, uiSprScoreHomeUI, true);
		Utility.SetScoreSprite(m_nAwayTeamScore, uiSprScoreAwayUI, false);
		
		
		// 보상 결과
		BPromotionMatchresultTBL matchresultTbl = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_MATCHRESULT_TBL) as BPromotionMatchresultTBL;
		// Reward gold and the default training point come from the match-result row for the
		// current season. If no row is found, the reward stays 0 and no gold text is set at all.
		int rewardValue = 0;
		BPromotionMatchresult matchresult = null;
		int curSeason = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber;
		if (matchresultTbl.FindFromTBL(curSeason, out matchresult)){
			rewardValue = matchresult.nRewardGold;
			this.Record_Group_Label_DefaultPoint.text = matchresult.nRewardTrainingPoint.ToString();
		}

		if (rewardValue != 0) {
			// Batters always get the gold text. A pitcher gets it only when the slot index equals
			// this round's rotation slot, nRoundNumber % 5 + 1. For round 7 that is 7 % 5 + 1 = 3,
			// so slot 3 shows the gold and sets m_bRotationMyPitcher.
			if(!promotionCharacter.bBatter){
				if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex != GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1){
					this.Label_Reward_Base.text = "";
					this.Label_RewardGold.text = "";
					m_bRotationMyPitcher = false;
				}else{
					this.Label_Reward_Base.text = string.Format("{0} 골드", Utility.BuildMoneyText(rewardValue));
					this.Label_RewardGold.text = string.Format("{0} 골드", Utility.BuildMoneyText(rewardValue));
					m_bRotationMyPitcher = true;
				}
			}else{
				this.Label_Reward_Base.text = string.Format("{0} 골드", Utility.BuildMoneyText(rewardValue));
				this.Label_RewardGold.text = string.Format("{0} 골드", Utility.BuildMoneyText(rewardValue));
			}
		}
		
		BPlayer playerTbl = null;
		BPlayerCard cardTbl = null;
		BPlayerCardTBL playerCardTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerTBL basPlayerTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		
		// 승리 투수
		int winPitcher = (int)GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
		int losePitcher = (int)GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
		int savePitcher = (int)GlobalData.m_PlayData.AIsimulator.GetSavePitcher();
		
		// The promotion character's card id is used only when the character is a pitcher. For a
		// batter it stays 0, so every pitcher label falls through to the table lookups.
		PromotionCharacterData promotionCharater = LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		int promotionCharacterId = 0;
		if (promotionCharater != null && !promotionCharater.GetCurrentCharacterData().bBatter) {
			promotionCharacterId = (int)promotionCharater.GetPlayerCard().GetCardID();
				
		}
	
		string strWinPlayer = "승리투수 : 없음";
		// The same rule applies to the win, loss and save labels. If the character's card id
		// matches, the character's own name is used. Otherwise the card table gives a player id
		// and the player table gives the name. If either lookup fails, the "none" text stays.
		if(promotionCharacterId != 0 && promotionCharacterId == winPitcher) {
			strWinPlayer = string.Format("승리투수 : {0}", promotionCharacter.szName);
		}else if(playerCardTbl.FindFromTBL((uint)winPitcher, out cardTbl)) {
			if(basPlayerTbl.FindFromTBL(cardTbl.m_PlayerUID, out playerTbl))
				strWinPlayer = string.Format("승리투수 : {0}", playerTbl.m_Name);
		}
		Label_WinPitcher.text = strWinPlayer;
		
		// 패전 투수
		string strLosePlayer = "패전투수 : 없음";
		if(promotionCharacterId != 0 && promotionCharacterId == losePitcher) {
			strLosePlayer = string.Format("패전투수 : {0}", promotionCharacter.szName);
		}else if(playerCardTbl.FindFromTBL((uint)losePitcher, out cardTbl)){
			if(basPlayerTbl.FindFromTBL(cardTbl.m_PlayerUID, out playerTbl))
				strLosePlayer = string.Format("패전투수 : {0}", playerTbl.m_Name);
		}
		Label_LosePitcher.text = strLosePlayer;

		// 세이브
		string strSavePlayer = "세이브 : 없음";
		if(promotionCharacterId != 0 && promotionCharacterId == savePitcher) {
			strSavePlayer = string.Format("세이브 : {0}", promotionCharacter.szName);
		}else if(playerCardTbl.FindFromTBL((uint)savePitcher, out cardTbl)){
			if(basPlayerTbl.FindFromTBL(cardTbl.m_PlayerUID, out playerTbl))
				strSavePlayer = string.Format("세이브 : {0}", playerTbl.m_Name);
		}
		Label_SavePitcher.text = strSavePlayer;	
	}
	
	//--------------------------------------------------------
	// Update
	//--------------------------------------------------------
	void Update()
	{
		// A mouse-button release advances the reveal; UpdateDirected ignores it unless a reveal is
		// running.
		if (Input.GetMouseButtonUp(0))
			UpdateDirected();
	}

	//--------------------------------------------------------
	// 연출 Update
	//--------------------------------------------------------
	bool bDirection = false;
	/// <summary>
	/// bDirection is true only while the reveal runs. btDirectedStep is 0 for the score panel, 1
	/// for the reward panel, 2 for the result panels and 3 when finished; any value above 2 makes
	/// further calls do nothing.
	/// </summary>
	byte btDirectedStep = 0;
	void UpdateDirected() 
	{
		if(!bDirection)
			return ;
		
		if(btDirectedStep > 2)
			return ;
		
		switch (btDirectedStep)
		{
		case 0:	// 스코어 팝업
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);	
			UI_Score.SetActive(true);
			UI_Reward.SetActive(false);
			btDirectedStep = 1;
			// Schedules the next step in 2.2 seconds. A tap before then also advances, because
			// Update calls the same method.
			Invoke("UpdateDirected", 2.2f);
			break;
		case 1:	// 보상 팝업
			S_PROMOTION_CHARACTER promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
			if(promotionCharacter == null)
			{
				// 만약 데이터가 없으면 바로 결과 팝업으로 넘어가 버림
				UI_Center.SetActive(true);
				UI_Bottom.SetActive(true);
				UI_Bottom_R.SetActive(true);
				UI_Directed.SetActive(false);
				bDirection = false;
				btDirectedStep = 3;
				return ;
			}
			// A pitcher outside the rotation slot got no gold text in InitUI, so the reward panel
			// is skipped and the result panels open at once.
			if(!promotionCharacter.bBatter){
				if(!m_bRotationMyPitcher){
					UI_Center.SetActive(true);
					UI_Bottom.SetActive(true);
					UI_Bottom_R.SetActive(true);
					UI_Directed.SetActive(false);
					bDirection = false;
					btDirectedStep = 3;
				}else{
					UI_Score.SetActive(false);
					UI_Reward.SetActive(true);
					btDirectedStep = 2;
					Invoke("UpdateDirected", 2.2f);
					GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_GET_GOLD);
				}
			}else{
				UI_Score.SetActive(false);
				UI_Reward.SetActive(true);
				btDirectedStep = 2;
				Invoke("UpdateDirected", 2.2f);
				GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_GET_GOLD);
			}
			break;
		case 2:	// 결과 팝업
			// Final step: shows the result panels, hides the reveal layer and sets step 3, so
			// later taps and pending Invoke calls do nothing.
			UI_Center.SetActive(true);
			UI_Bottom.SetActive(true);
			UI_Bottom_R.SetActive(true);
			UI_Directed.SetActive(false);
			bDirection = false;
			btDirectedStep = 3;
			break;
		}
	}
		
	
	
	//--------------------------------------------------------
	// UpdateOtherTeamResult 
	//--------------------------------------------------------
	void UpdateOtherTeamResult()
	{
		KBO_TEAM myTeam		= Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		// Takes one of three paths. Level 0 reports only the user's game. A postseason round
		// reports through the postseason request. Any league level simulates every scheduled game
		// of both leagues before reporting.
		byte	seasonLevel = (byte)(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0 ?  0 : 1);
		
		if(seasonLevel == 0)
		{
			KBO_TEAM homeTeam = Utility.GetTeamUID (GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID);
			KBO_TEAM awayTeam = Utility.GetTeamUID (GlobalData.m_PlayData.AIsimulator.m_Team[0].m_UID);
	
			// Picks the user's side by comparing team ids; nothing from this branch is sent except
			// the request itself.
			if(myTeam == homeTeam)
				m_mySimulationTeam = GlobalData.m_PlayData.AIsimulator.m_Team[1];
			else
				m_mySimulationTeam = GlobalData.m_PlayData.AIsimulator.m_Team[0];
			
			REQ_PROMOTION_END_GAME();
		}
		else
		{
			if(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason)
			{
				REQ_PROMOTION_POSTSEASON_END_GAME();
			}
			else
			{
				List<BPromotionScheduleData> infoList = null;	// 정보
				// Looks up the schedule rows for the next round, nRoundNumber + 1. Both leagues
				// use these same pairings; only the team-group table differs.
				m_BPromotionScheduleTBL.FindFromTBL(seasonLevel, LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber + 1, out infoList);
				
				int[]	teamGroup = null;
				// teamGroup maps a 1-based schedule slot to a team id for league 1 of this season,
				// which is why the indexing subtracts one.
				m_BPromotionTeamGroupTBL.FindFromTBL(1, (byte)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out teamGroup);
				PromotionResultTeamData[] resultTeamList1 = new PromotionResultTeamData[infoList.Count];
				PromotionResultTeamData[] resultTeamList2 = new PromotionResultTeamData[infoList.Count];
				
				// One simulation manager is reused, and Init is called before every game so
				// results do not carry over between games.
				AISimulationManager simulationManager = new AISimulationManager();
				for(int i = 0; i < infoList.Count; i++)
				{
					int homeScore = 0;
					int awayScore = 0;
					resultTeamList1[i] = new PromotionResultTeamData();
					
					// The user's own game is not simulated again. In the league that matches
					// nSeasonLevel, a pairing that includes the user's team takes the real final
					// scores stored by InitUI.
					if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 1
						&& (infoList[i].m_btTeam_Home - 1 == (int)myTeam  || infoList[i].m_btTeam_Away - 1 == (int)myTeam))
					{
						homeScore = m_nHomeTeamScore;
						awayScore = m_nAwayTeamScore;
						if(infoList[i].m_btTeam_Home == (int)myTeam)
							m_mySimulationTeam = GlobalData.m_PlayData.AIsimulator.m_Team[1];
						else 
							m_mySimulationTeam = GlobalData.m_PlayData.AIsimulator.m_Team[0];
					}
					else
					{
						simulationManager.Init();
						// Both pitcher rotation arguments are nRoundNumber % 5, so every simulated
						// game in a round uses the same rotation index (round 12 gives 2).
						simulationManager.Simulation(E_GAME_MODE.Promotion, (uint)teamGroup[infoList[i].m_btTeam_Home - 1], (uint)teamGroup[infoList[i].m_btTeam_Away - 1], 
						                             false, false,
						                             LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5, LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5, 
						                             out homeScore, out awayScore
													);
					}
					
					// Stored team ids are the schedule slots minus one, and scores are narrowed to
					// short for the packet. SetTeamRecord applies the same result to the local
					// standings.
					resultTeamList1[i].m_btTeamUID_Home = (byte)(infoList[i].m_btTeam_Home-1);
					resultTeamList1[i].m_btTeamUID_Away = (byte)(infoList[i].m_btTeam_Away-1);
					resultTeamList1[i].m_nTeamScore_Home = (short)homeScore;
					resultTeamList1[i].m_nTeamScore_Away = (short)awayScore;
					SetTeamRecord(1, resultTeamList1[i].m_btTeamUID_Home, resultTeamList1[i].m_btTeamUID_Away, homeScore, awayScore);
				}
				
				// Reloads teamGroup for league 2 and repeats the same loop over the same schedule
				// rows.
				m_BPromotionTeamGroupTBL.FindFromTBL(2, (byte)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out teamGroup);
				for(int i = 0; i < infoList.Count; i++)
				{
					int homeScore = 0;
					int awayScore = 0;
					resultTeamList2[i] = new PromotionResultTeamData();
					
					if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 2
						&& (infoList[i].m_btTeam_Home - 1 == (int)myTeam  || infoList[i].m_btTeam_Away - 1 == (int)myTeam))
					{	
						homeScore = m_nHomeTeamScore;
						awayScore = m_nAwayTeamScore;
						if(infoList[i].m_btTeam_Home == (int)myTeam)
							m_mySimulationTeam = GlobalData.m_PlayData.AIsimulator.m_Team[1];
						else 
							m_mySimulationTeam = GlobalData.m_PlayData.AIsimulator.m_Team[0];
					}
					else
					{
						simulationManager.Init();
						simulationManager.Simulation(E_GAME_MODE.Promotion, (uint)teamGroup[infoList[i].m_btTeam_Home - 1], (uint)teamGroup[infoList[i].m_btTeam_Away - 1], 
						                             false, false,
						                             LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5, LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5, 
						                             out homeScore, out awayScore
						                             );
					}
					
					resultTeamList2[i].m_btTeamUID_Home = (byte)(infoList[i].m_btTeam_Home-1);
					resultTeamList2[i].m_btTeamUID_Away = (byte)(infoList[i].m_btTeam_Away-1);
					resultTeamList2[i].m_nTeamScore_Home = (short)homeScore;
					resultTeamList2[i].m_nTeamScore_Away = (short)awayScore;
					SetTeamRecord(2, resultTeamList2[i].m_btTeamUID_Home, resultTeamList2[i].m_btTeamUID_Away, homeScore, awayScore);
				}
				REQ_PROMOTION_END_GAME(resultTeamList1, resultTeamList2);
			}
		}
	}
	
	void InitResultPopup()
	{
		// Sets the flag so Button_Next opens the trophy view. The record grid is built before the
		// titles are filled.
		m_bFinalResultPopup = true;
		AddPlayerTeamRecord();
		// A value of 0 or less means no end-season reply has stored an older number, so the
		// current season number is used.
		if(m_nOldSeasonNumber <= 0)
		{
			m_nOldSeasonNumber = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber;
		}
		// After a postseason, the rank text uses nSeriesRank. Otherwise it uses nPennantRaceRank,
		// and the description includes the league level number.
		if(m_bPostSeasonEnd)
		{
			ResultPopup_Title.text = string.Format("{0}시즌 최종 결과", m_nOldSeasonNumber);
			
			KBO_TEAM myTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
			string strMyTeam = Utility.GetTeamName(myTeam, false);
			string strRound = Utility.BuindSeasonNameString((byte)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber);
			TrophyGroup_Label_Desc.text = Utility.GetLinePeedText(string.Format("{0} 1군 리그^&포스트시즌 최종순위", strMyTeam));
			TrophyGroup_Label_Rank.text = string.Format("{0}위", LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesRank);
		}
		else
		{
			ResultPopup_Title.text = string.Format("{0}시즌 최종 결과", m_nOldSeasonNumber);
			
			KBO_TEAM myTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
			string strMyTeam = Utility.GetTeamName(myTeam, false);
			TrophyGroup_Label_Desc.text = Utility.GetLinePeedText(string.Format("{0} {1}군 리그^&페넌트레이스 최종순위", strMyTeam, LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel));
			TrophyGroup_Label_Rank.text = string.Format("{0}위", LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nPennantRaceRank);
		}
	}
	
	void AddPlayerTeamRecord()
	{
		Transform tfChild = null;
		
		// Does nothing without a promotion card character.
		PromotionCharacterData promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if(promotionCharacter == null)
			return ;
		
		// Builds one group each for SeasonRecord[1] and SeasonRecord[2]. Each group holds eight
		// title/value rows, chosen by whether the character is a batter.
		for(int i = 1; i <= 2; i++)
		{
			PlayerRecord record = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[i];
			bool batter = promotionCharacter.GetCurrentCharacterData().bBatter;
			GameObject obj = GameObject.Instantiate(ResultPopup_ElementGroup) as GameObject;
			// Each instantiated element is placed at the grid, parented to it and reset to unit
			// scale, and the grid is told to reposition on its next update.
			obj.transform.localPosition = ResultPopup_Grid.transform.localPosition;
			obj.transform.parent = ResultPopup_Grid.transform;
			obj.transform.localScale = Vector3.one;
			ResultPopup_Grid.repositionNow = true;
			
			string[] strTitleList = null;
			string[] strRecordList = null;
			
			if((tfChild = obj.transform.FindChild("ResultPopup_ElementGroup_Title")) != null)
				tfChild.GetComponent<UILabel>().text = string.Format("{0}군 성적", i);

			if(batter)
			{
				strTitleList = new string[] {"타율", "타수", "안타", "홈런", "도루", "타점", "득점", "OPS"} ;
				strRecordList = new string[strTitleList.Length];
				// Batter rates (AVG, OPS) use three decimals and ERA uses two; the rest are raw
				// counters read from m_Record.
				strRecordList[0] = String.Format("{0:F3}",record.GetAVG());
				strRecordList[1] = record.GetAB().ToString();
				strRecordList[2] = record.GetHits().ToString();
				strRecordList[3] = record.m_Record[(int)PLAYERCARD_RECORD.HOMERUN].ToString();
				strRecordList[4] = record.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS].ToString();
				strRecordList[5] = record.m_Record[(int)PLAYERCARD_RECORD.RBI].ToString();
				strRecordList[6] = record.m_Record[(int)PLAYERCARD_RECORD.RUNS].ToString();
				strRecordList[7] = String.Format("{0:F3}", record.GetOPS());
			}
			else
			{
				strTitleList = new string[] {"방어율", "이닝", "승", "패", "피안타", "사사구", "탈삼진", "실점"} ;
				strRecordList = new string[strTitleList.Length];
				strRecordList[0] = String.Format("{0:F2}",record.GetERA());
				strRecordList[1] = record.GetInning();
				strRecordList[2] = record.m_Record[(int)PLAYERCARD_RECORD.WIN].ToString();
				strRecordList[3] = record.m_Record[(int)PLAYERCARD_RECORD.LOSE].ToString();
				strRecordList[4] = record.m_Record[(int)PLAYERCARD_RECORD.P_HITS].ToString();
				strRecordList[5] = record.m_Record[(int)PLAYERCARD_RECORD.P_BALLS].ToString();
				strRecordList[6] = record.m_Record[(int)PLAYERCARD_RECORD.P_STRIKEOUTS].ToString();
				strRecordList[7] = record.m_Record[(int)PLAYERCARD_RECORD.P_RUNS].ToString();
			}
			
			for(int j = 0; j < strRecordList.Length; j++)
			{
				// The grid node is searched again on every pass, because tfChild is reused below
				// for the name and value labels.
				if((tfChild = obj.transform.FindChild("ResultPopup_Element_Grid")) != null)
				{
					GameObject subObj = GameObject.Instantiate(ResultPopup_ElementList) as GameObject;
					subObj.transform.localPosition = tfChild.localPosition;
					subObj.transform.parent = tfChild;
					subObj.transform.localScale = Vector3.one;
					tfChild.GetComponent<UIGrid>().repositionNow = true;
					
					if((tfChild = subObj.transform.FindChild("ResultPopup_ElementList_Name")) != null)
					{
						tfChild.GetComponent<UILabel>().text = strTitleList[j];
					}
					if((tfChild = subObj.transform.FindChild("ResultPopup_ElementList_Value")) != null)
					{
						UILabel recordValue = tfChild.GetComponent<UILabel>();
						recordValue .text = strRecordList[j];
					}
				}
			}
		}
	}
	
	void SetPlayerRecord()
	{
		// Shows the point records gathered during the game, one row per record in Record_Grid.
		List<PromotionPointRecord> resultList = GlobalData.m_PlayData.m_PromotionRecordMgr.GetTotalPointRecord();
		bool isInningBoost = false;
		int sumPoint = 0;
		
		// With a point boost active, an extra row with nInning -1 is appended. Every label below
		// treats -1 as the item-effect row.
		if(0 < GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nPointBoostValue)
		{
			PromotionPointRecord newRecord = new PromotionPointRecord();
			newRecord.nInning = -1;
			newRecord.szTargetName = string.Empty;
			newRecord.nGetPoint = sumPoint;
			resultList.Add(newRecord);
			isInningBoost = true;
		}
		
		for(int i = 0; i < resultList.Count; i++)
		{
			// The boost row is last, so by the time it is reached sumPoint holds every earlier
			// positive point. Example: points 10, -2 and 20 with boost 50 give a sum of 30 and a
			// boost row of 30 * 50 / 100 = 15 (integer division).
			if(isInningBoost)
			{
				if(i != (resultList.Count - 1))
				{
					if(0 < resultList[i].nGetPoint)
					{
						sumPoint += resultList[i].nGetPoint;
					}
				}
				else
				{
					resultList[i].nGetPoint = sumPoint * GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nPointBoostValue / 100;
				}
			}
			
			GameObject recordObj = GameObject.Instantiate(Record_Element) as GameObject;

			Transform tfNode = null;
			recordObj.transform.localPosition = Record_Grid.transform.localPosition;
			recordObj.transform.parent = Record_Grid.transform;
			recordObj.transform.localScale = Vector3.one;
			Record_Grid.repositionNow = true;

			UILabel uiLabel = null;

			if((tfNode = recordObj.transform.FindChild("Record_Label_Inning")) != null)
			{
				uiLabel = tfNode.GetComponent<UILabel>();
				if(resultList[i].nInning != -1)
				{
					uiLabel.text = resultList[i].nInning.ToString();
				}
				else
				{
					uiLabel.text = string.Empty;
				}
			}
			
			if((tfNode = recordObj.transform.FindChild("Record_Label_Name")) != null)
			{
				uiLabel = tfNode.GetComponent<UILabel>();
				if(resultList[i].nInning != -1)
				{
					uiLabel.color = new Color32(150, 150, 150, 255);
					uiLabel.text =  resultList[i].szTargetName;
				}
				else
				{
					uiLabel.color = new Color32(255, 255, 255, 255);
					uiLabel.text = "아이템 효과";
				}
			}
			
			if((tfNode = recordObj.transform.FindChild("Record_Label_Result")) != null)
			{
				uiLabel = tfNode.GetComponent<UILabel>();
				if(resultList[i].nInning != -1)
				{
					uiLabel.text = BPromotionReceivePointTBL.GetType2String(resultList[i].ePointType);
				}
				else
					uiLabel.text = string.Empty;
			}

			if((tfNode = recordObj.transform.FindChild("Record_Label_Point")) != null)
			{
				uiLabel = tfNode.GetComponent<UILabel>();
				if(resultList[i].nInning != -1)
				{
					uiLabel.color = new Color32(255, 255, 255, 255);
					// When fFahBuff is 1f and nCoachBuff is 1, only GetCoachPoint is shown.
					// Otherwise the base points are followed by a coloured (+extra) part, where
					// extra is GetPoint() minus nGetPoint.
					if(resultList[i].fFahBuff == 1f && resultList[i].nCoachBuff == 1)
					{
						uiLabel.text = string.Format("{0}", resultList[i].GetCoachPoint());
					}
					else
					{
						uiLabel.text = string.Format("{0} [5270ccff](+{1})[-]", resultList[i].nGetPoint, resultList[i].GetPoint() - resultList[i].nGetPoint);
					}
				}
				else
				{
					// The boost row gets its own colour and a plain number.
					uiLabel.color = new Color32(81, 112, 204, 255);
					uiLabel.text = resultList[i].nGetPoint.ToString();
				}
			}
		}
	}
	
	void SetTeamRecord(int nLeagueLevel, byte btHomeTeam, byte btAwayTeam, int nHomeScore, int nAwayScore)
	{
		// Updates the running standings for one game. An entry belongs to the given league when
		// its m_PrevRank equals nLeagueLevel, and only the home and away teams' entries receive
		// UpdateResult, both with the same arguments.
		List<LeagueTeamRanking> recordList = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.mTeamRecordList;
		for(int i = 0; i < recordList.Count; i++)
		{
			if(recordList[i].m_PrevRank == nLeagueLevel)
			{
				if((int)recordList[i].m_team == btHomeTeam)
				{
					recordList[i].UpdateResult((KBO_TEAM)btHomeTeam, (KBO_TEAM)btAwayTeam, nHomeScore, nAwayScore);
				}
				else if((int)recordList[i].m_team == btAwayTeam)
				{
					recordList[i].UpdateResult((KBO_TEAM)btHomeTeam, (KBO_TEAM)btAwayTeam, nHomeScore, nAwayScore);
				}
			}
		}
	}
	
	void SortRank()
	{
		// Level 0 has no league standings to rank.
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0)
			return ;
		
		List<LeagueTeamRanking> recordList = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList;
		for(int i = 0; i < recordList.Count; i++)
		{
			// winAvg is W / (W + L) and rankWinAvg is W / (W + L + 1). With no games, 0/0 is NaN
			// and becomes 0. Example: 6 wins and 4 losses give 0.6 and 6 / 11 ≈ 0.545.
			float winAvg		= (float)recordList[i].m_Record.m_Win / (float)(recordList[i].m_Record.m_Win + recordList[i].m_Record.m_Lose);
			float rankWinAvg	= (float)recordList[i].m_Record.m_Win / (float)(recordList[i].m_Record.m_Win + recordList[i].m_Record.m_Lose + 1);
			recordList[i].m_Avg 		= float.IsNaN(winAvg) ? 0.0f : winAvg;
			recordList[i].m_RankAvg		= float.IsNaN(rankWinAvg) ? 0.0f : rankWinAvg;
			
			// m_PrevRank decides which league list an entry joins; any other value leaves the
			// entry out of both.
			if(recordList[i].m_PrevRank == 1)
				m_TeamRankList1.Add(recordList[i]);
			else if(recordList[i].m_PrevRank == 2)
				m_TeamRankList2.Add(recordList[i]);
		}
		
		if(m_TeamRankList1.Count > 0)
			m_TeamRankList1.Sort(new TeamRankComparer());
		if(m_TeamRankList2.Count > 0)
			m_TeamRankList2.Sort(new TeamRankComparer()); 
		
		// After sorting with TeamRankComparer, each entry's m_CurrRank becomes its 1-based
		// position.
		for(int i = 0; i < m_TeamRankList1.Count; i++)
		{
			m_TeamRankList1[i].m_CurrRank = i + 1;
		}
		for(int i = 0; i < m_TeamRankList2.Count; i++)
		{
			m_TeamRankList2[i].m_CurrRank = i + 1;
		}
	}
	
	//=========================================================
	// UI 이벤트
	//=========================================================
	// 다음 버튼
	public void Button_Next()
	{
		// Has three outcomes: the final popup opens on its trophy view, a prepared coach popup is
		// shown, or the scene returns to the promotion main scene.
		if(m_bFinalResultPopup)
		{
            m_eSceneState = PROMOTION_RESULTSCENE_STATE.ePRS_TROPHY;
            UI_Final_ResultPopup.SetActive(true);
            ResultPopup_TrophyGroup.SetActive(true);
            ResultPopup_Grid.gameObject.SetActive(false);
		}
		else 
		{
			if(m_bCoachPopup)
			{
				// If m_bCoachPopup is set but no popup object exists, the scene is left as if
				// there were no coach popup.
				if(m_coachPopup != null)
				{
					m_coachPopup.SetActive(true);
					m_eSceneState = PROMOTION_RESULTSCENE_STATE.ePRS_COACH;
				}
				else
				{
					GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
					LEVEL_MANAGER.PopScene(true, false);
					LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene, false);
				}					
			}
			else
			{
				GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
				LEVEL_MANAGER.PopScene(true, false);
				LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene, false);
			}
		}
	}
	
	// 결과 팝업 닫기
	public void Button_CloseResultPopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
		// Steps the popup. TROPHY goes to the record grid, or leaves the scene after a postseason.
		// RECORD goes to the coach popup if one was prepared, otherwise it leaves. COACH leaves
		// the scene.
		switch(m_eSceneState)
		{
		case PROMOTION_RESULTSCENE_STATE.ePRS_TROPHY:
			if(m_bPostSeasonEnd)
			{
				LEVEL_MANAGER.PopScene(true, false);
				LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene, false);
			}
			else
			{
				m_eSceneState = PROMOTION_RESULTSCENE_STATE.ePRS_RECORD;
				ResultPopup_TrophyGroup.SetActive(false);
				ResultPopup_Grid.gameObject.SetActive(true);
			}
			break;
		case PROMOTION_RESULTSCENE_STATE.ePRS_RECORD:
			if(m_bCoachPopup)
			{
				m_eSceneState = PROMOTION_RESULTSCENE_STATE.ePRS_COACH;
				if(m_coachPopup != null)
					m_coachPopup.SetActive(true);
			}
			else
			{
				m_bFinalResultPopup = false;
				LEVEL_MANAGER.PopScene(true, false);
				LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene, false);
			}
			break;
		case PROMOTION_RESULTSCENE_STATE.ePRS_COACH:
			m_bFinalResultPopup = false;
			LEVEL_MANAGER.PopScene(true, false);
			LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene, false);
			break;
		}
	}
	
	TeamRoundInfo UpdateGameResult()
	{
		// The series type value is reused as SERIES_TYPE to fetch that series' round list, which
		// is then indexed by nRoundNumber.
		E_LEAGUE_STATUS eSeriesType = (E_LEAGUE_STATUS)LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType;
		List<TeamRoundInfo> seriesInfoList = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)eSeriesType);
		KBO_TEAM eMyUID = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);

		TeamRoundInfo roundInfo = null;		
		roundInfo = seriesInfoList[LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber];

		int nHomeTeamScore = 0;
		int nAwayTeamScore = 0;
		
		nHomeTeamScore = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score;
		nAwayTeamScore = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score;
		
		// Writes the final scores (narrowed to byte) and the three pitchers into the stored round
		// entry and marks it played. The caller sends its values from this same entry.
		roundInfo.m_homeTeamScore = (byte)nHomeTeamScore;
		roundInfo.m_awayTeamScore = (byte)nAwayTeamScore;
		roundInfo.m_winPitcher = GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
		roundInfo.m_losePitcher = GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
		roundInfo.m_savePitcher = GlobalData.m_PlayData.AIsimulator.GetSavePitcher();
		roundInfo.m_result = true;
		
		return roundInfo;
	}
	
	void SetTodayRecord()
	{
		// Reads m_promotionPlayer, which the end-game request builders set. If it is null, every
		// value label shows a dash, but the titles are still set.
		PlayerCard promotionPlayer = m_promotionPlayer;
		S_PROMOTION_CHARACTER promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		if(promotionCharacter == null)
			return;
		
		bool batter = promotionCharacter.bBatter;
		string[] strRecordName = null;
		// Both title sets have eight entries, so both label arrays need at least eight labels.
		if(batter)
		{
			strRecordName = new string[]{"타율", "타수", "안타", "홈런", "타점", "득점","사사구", "도루"} ; 
		}
		else
		{
			strRecordName = new string[]{"방어율", "투구수", "이닝", "피안타", "실점", "사사구", "탈삼진", "피홈런"} ; 
		}
		
		if(promotionPlayer == null)
		{
			for(int i = 0; i < TodayRecord_Label_Value.Length; i++)
				TodayRecord_Label_Value[i].text = "-";
		}
		else if(batter)
		{
			TodayRecord_Label_Value[0].text = string.Format("{0:F3}", promotionPlayer.GetTodayRecord().GetAVG());
			TodayRecord_Label_Value[1].text = promotionPlayer.GetTodayRecord().GetAB().ToString();
			TodayRecord_Label_Value[2].text = promotionPlayer.GetTodayRecord().GetHits().ToString();
			TodayRecord_Label_Value[3].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
			TodayRecord_Label_Value[4].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
			TodayRecord_Label_Value[5].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.RUNS).ToString();
			TodayRecord_Label_Value[6].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.BALLS).ToString();
			TodayRecord_Label_Value[7].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
		}
		else
		{
			TodayRecord_Label_Value[0].text = string.Format("{0:F2}", promotionPlayer.GetTodayRecord().GetERA());
			TodayRecord_Label_Value[1].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT).ToString();
			TodayRecord_Label_Value[2].text = promotionPlayer.GetTodayRecord().GetInning();
			TodayRecord_Label_Value[3].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS).ToString();
			TodayRecord_Label_Value[4].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
			TodayRecord_Label_Value[5].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
			TodayRecord_Label_Value[6].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
			TodayRecord_Label_Value[7].text = promotionPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN).ToString();
		}
		
		for(int i = 0; i < strRecordName.Length; i++)
		{
			TodayRecord_Label_Title[i].text = strRecordName[i];
		}
		
	}
	//===================================================
	// 서버 메시지
	//===================================================
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// Hides the loading overlay for every reply, then dispatches by protocol type; any other
		// type is ignored.
		GameUI.ActiveLoadingUI(false);
		switch(pType)
		{
		case PROTOCAL_TYPE.A_PROMOTION_END_GAME:
			ANS_PROMOTION_END_GAME();
			break;
		case PROTOCAL_TYPE.A_PROMOTION_CHECK_POINT:
			ANS_PROMOTION_CHECK_POINT();
			break;
		case PROTOCAL_TYPE.A_PROMOTION_POSTSEASON_END_GAME:
			ANS_PROMOTION_POSTSEASON_END_GAME();
			break;
		case PROTOCAL_TYPE.A_PROMOTION_END_SEASON:
			ANS_PROMOTION_END_SEASON();
			break;
		}
	}
	
    //===================================================
    // R_PROMOTION_END_GAME
    //===================================================
	void REQ_PROMOTION_END_GAME(PromotionResultTeamData[] teamData1 = null, PromotionResultTeamData[] teamData2 = null)
	{
		// Packet layout: league 1 game count and games, league 2 count and games, the promotion
		// player's positive record counters, then the swing, pattern and situation lists. When no
		// arrays are passed (level 0), both counts are 0.
		byte teamCount1 = 0;
		byte teamCount2 = 0;
		
		if(teamData1 != null)
		{
			teamCount1 = (byte)teamData1.Length;
			teamCount2 = (byte)teamData2.Length;
		}
		
		// If the packet channel is locked, the request is dropped without sending.
		if(NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_END_GAME);
		
		// Each game is written as home id and away id (bytes), then home and away score (shorts).
		NETMANAGER.Write.Serialize(teamCount1);
		for(int i = 0; i < teamCount1; i++)
		{
			NETMANAGER.Write.Serialize(teamData1[i].m_btTeamUID_Home);
			NETMANAGER.Write.Serialize(teamData1[i].m_btTeamUID_Away);
			NETMANAGER.Write.Serialize(teamData1[i].m_nTeamScore_Home);
			NETMANAGER.Write.Serialize(teamData1[i].m_nTeamScore_Away);
		}
	
		NETMANAGER.Write.Serialize(teamCount2);
		for(int i = 0; i < teamCount2; i++)
		{
			NETMANAGER.Write.Serialize(teamData2[i].m_btTeamUID_Home);
			NETMANAGER.Write.Serialize(teamData2[i].m_btTeamUID_Away);
			NETMANAGER.Write.Serialize(teamData2[i].m_nTeamScore_Home);
			NETMANAGER.Write.Serialize(teamData2[i].m_nTeamScore_Away);
		}		

		// Every record type from GONG_POINT up to, but not including, MAX is checked.
		PLAYERCARD_RECORD start = PLAYERCARD_RECORD.GONG_POINT;
		PLAYERCARD_RECORD end = PLAYERCARD_RECORD.MAX;
		
		List<AIPlayerResultClass> result = null;
		PromotionCharacterData promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if(promotionCharacter == null) 
			return ;
		bool batter = promotionCharacter.GetCurrentCharacterData().bBatter;
		
		// The player list comes from the user's side: m_Team[1] when m_IsMyHomeGround, otherwise
		// m_Team[0]. It holds batters or pitchers depending on the character's role.
		if(batter)
		{
			if(GlobalData.m_PlayData.AIsimulator.m_IsMyHomeGround)
				GlobalData.m_PlayData.AIsimulator.m_Team[1].GetPlayerListBatter(out result);
			else
				GlobalData.m_PlayData.AIsimulator.m_Team[0].GetPlayerListBatter(out result);				
		}
		else
		{
			if(GlobalData.m_PlayData.AIsimulator.m_IsMyHomeGround)
				GlobalData.m_PlayData.AIsimulator.m_Team[1].GetPlayerListPitcher(out result);
			else
				GlobalData.m_PlayData.AIsimulator.m_Team[0].GetPlayerListPitcher(out result);	
		}
		
		// If several players belong to the promotion character, the last match is kept.
		for(int i = 0; i < result.Count; i++)
		{
			uint playerCardUid = result[i].m_PlayerData.GetPlayerCardInfo().GetCardID();
			
			if(promotionCharacter.IsPromotionCharacterCardUID(playerCardUid))
			{
				m_promotionPlayer = result[i].m_PlayerData.GetPlayerCardInfo();
			}
		}
		
		if(m_promotionPlayer != null)
		{
			
			int nSeasonLevel = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel;
			PlayerRecord recordInfo = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.SeasonRecord[nSeasonLevel];
			List<PromotionRecordData> recordList = new List<PromotionRecordData>();
			// Only positive counters are sent, as (type byte, value) pairs. Each one is also added
			// to the local SeasonRecord for the current level, so the season popup includes this
			// game.
			for(PLAYERCARD_RECORD i = start; i < end; i++)
			{
				int recordValue = m_promotionPlayer.GetTodayRecordValue(i);
				if(0 < recordValue)
				{
					PromotionRecordData recordData = new PromotionRecordData();
					recordData.m_btRecordType 	= (byte)i;
					recordData.m_nRecordValue   = recordValue;
					recordList.Add(recordData);
					
					recordInfo.m_Record[(int)i] += recordValue;
				}
			}
			NETMANAGER.Write.Serialize((byte)recordList.Count);
			
			for(int i = 0; i < recordList.Count; i++)
			{
				NETMANAGER.Write.Serialize(recordList[i].m_btRecordType);
				NETMANAGER.Write.Serialize(recordList[i].m_nRecordValue);
			}
		}
		else
		{
			// A zero count keeps the rest of the packet layout intact when no player matched.
			NETMANAGER.Write.Serialize((byte)0);
			Debug.LogError("Promotion : Match Result Player is NULL!!!!!");
		}
		
		// Each list sends Count - 1 and then (index, value) pairs from index 1, so index 0 is left
		// out. Example: four entries send 3, then pairs 1, 2 and 3. A null list writes nothing.
		List<int> recordSwing = GlobalData.m_PlayData.m_PromotionRecordMgr.GetRecordSwing();
		if(recordSwing != null)
		{
			NETMANAGER.Write.Serialize((byte)(recordSwing.Count - 1));
			for(int i=1; i<recordSwing.Count; i++)
			{
				NETMANAGER.Write.Serialize((byte)i);
				NETMANAGER.Write.Serialize((int)recordSwing[i]);
			}
		}
		List<int> recordPatern = GlobalData.m_PlayData.m_PromotionRecordMgr.GetRecordPatern();
		if(recordPatern != null)
		{
			NETMANAGER.Write.Serialize((byte)(recordPatern.Count - 1));
			for(int i=1; i<recordPatern.Count; i++)
			{
				NETMANAGER.Write.Serialize((byte)i);
				NETMANAGER.Write.Serialize((int)recordPatern[i]);
			}
		}
		List<POINT> recordSituation = GlobalData.m_PlayData.m_PromotionRecordMgr.GetRecordSituation();
		if(recordSituation != null)
		{
			NETMANAGER.Write.Serialize((byte)(recordSituation.Count - 1));
			for(int i=1; i<recordSituation.Count; i++)
			{
				NETMANAGER.Write.Serialize((byte)i);
				NETMANAGER.Write.Serialize(recordSituation[i].nX);
				NETMANAGER.Write.Serialize(recordSituation[i].nY);
			}
		}
		NETMANAGER.Write.SerializeEnd();	
	}
	
	void ANS_PROMOTION_END_GAME()
	{
        GameUI.ActiveLoadingUI(false);
		// Fields must be read in exactly this order and width. The second byte is read only to
		// move past it.
		byte btReturn				= NETMANAGER.Read.ReadByte();
		byte btUnused				= NETMANAGER.Read.ReadByte();
		byte nSeriesType			= NETMANAGER.Read.ReadByte();
		byte nPennantRaceRank 		= NETMANAGER.Read.ReadByte();
		byte nRoundNumber			= NETMANAGER.Read.ReadByte();
		byte bCheckPoint			= NETMANAGER.Read.ReadByte();
		short sTrainingPoint		= NETMANAGER.Read.ReadInt16();
		byte btMySlotIndex			= NETMANAGER.Read.ReadByte();
		byte btMyCondition			= NETMANAGER.Read.ReadByte();
		int nCoachBonusIndex		= NETMANAGER.Read.ReadInt32();
        int nSumPoint               = NETMANAGER.Read.ReadInt32();

		// A result of 0 means success: the reveal starts at once, then the shared promotion info
		// is updated.
		if(btReturn == 0) 
		{
			bDirection = true;
			UI_Directed.SetActive(true);
			UpdateDirected();
			
			// The previous slot index is saved in m_nOrignalBatOrder before the reply's slot
			// overwrites it.
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nOrignalBatOrder = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMySlotIndex;
			
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMySlotIndex 		= btMySlotIndex;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMyCondition 		= btMyCondition;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType 		= nSeriesType;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nPennantRaceRank 	= nPennantRaceRank;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber 		= nRoundNumber;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btCheckPoint 		= bCheckPoint;
			// Training points accumulate in storage. The label shows only this game's gain, and
			// the default label is zeroed when nothing was gained.
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint 		+= sTrainingPoint;
			

			
			Record_Group_Label_Point.text = sTrainingPoint.ToString();
			if(sTrainingPoint <= 0)
				Record_Group_Label_DefaultPoint.text = "0";
			LEVEL_MANAGER.UpdateGamePoint(nSumPoint);
			
			// At level 0, a check-point flag asks the server for the check point. Otherwise, a
			// positive coach bonus index builds the coach popup hidden, for the buttons to show
			// later.
			if(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0)
			{
				if(bCheckPoint == 1)
				{
					REQ_PROMOTION_CHECK_POINT();
				}
				else if(nCoachBonusIndex > 0)
				{
					m_bCoachPopup = true;
					m_coachPopup = GameObject.Instantiate(Resources.Load("UI/PromotionCoachPopup")) as GameObject;
					m_coachPopup.GetComponent<PromotionCoachPopup>().InitPromotionCoachPopup(nCoachBonusIndex, true);
					m_coachPopup.SetActive(false);
				}
			}
			else
			{
				if(bCheckPoint == 1)
				{
					REQ_PROMOTION_CHECK_POINT();
				}
				else if(nCoachBonusIndex > 0)
				{
					m_bCoachPopup = true;
					m_coachPopup = GameObject.Instantiate(Resources.Load("UI/PromotionCoachPopup")) as GameObject;
					m_coachPopup.GetComponent<PromotionCoachPopup>().InitPromotionCoachPopup(nCoachBonusIndex, true);
					m_coachPopup.SetActive(false);
				}
				
				// At league levels, series type 5 requests the end of the season. Types 1 to 4
				// mark the postseason as entered and open the season result popup right away.
				if(nSeriesType == 5)
				{
					REQ_PROMOTION_END_SEASON();
				}
				else if(LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType >= 1 
				   && LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType <= 4)
				{					
					LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason = true;
					
					InitResultPopup();
				}
			}
		}
		else 
		{
			Debug.Log("Return is Error : " + btReturn);
			// Everything stays hidden and back is off, so an error leaves for the main scene.
			LEVEL_MANAGER.PopScene(true, false);
			LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene, false);
		}
	}
	
    //===================================================
    // REQ_PROMOTION_POSTSEASON_END_GAME
    //===================================================

	void REQ_PROMOTION_POSTSEASON_END_GAME()
	{
		if(NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		GameUI.ActiveLoadingUI(true);
		// UpdateGameResult writes the result into the stored postseason round and returns that
		// entry. Team ids and scores are sent from it, followed by both pitcher rotations.
		TeamRoundInfo roundInfo = UpdateGameResult();		
		KBO_TEAM homeTeamUID = Utility.GetTeamUID(roundInfo.m_homeTeam);
		KBO_TEAM awayTeamUID = Utility.GetTeamUID(roundInfo.m_awayTeam);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_POSTSEASON_END_GAME);
		NETMANAGER.Write.Serialize((byte)homeTeamUID);
		NETMANAGER.Write.Serialize((byte)awayTeamUID);
		NETMANAGER.Write.Serialize((short)roundInfo.m_homeTeamScore);
		NETMANAGER.Write.Serialize((short)roundInfo.m_awayTeamScore);
		
		NETMANAGER.Write.Serialize(roundInfo.m_homeTeamPitcherRot);
		NETMANAGER.Write.Serialize(roundInfo.m_awayTeamPitcherRot);
		
		// Uses the same record, swing, pattern and situation layout as the league end-game
		// request, but here the record counters are not added to SeasonRecord.
		PLAYERCARD_RECORD start = PLAYERCARD_RECORD.GONG_POINT;
		PLAYERCARD_RECORD end = PLAYERCARD_RECORD.MAX;
		
		List<AIPlayerResultClass> result = null;
		PromotionCharacterData promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
		if(promotionCharacter == null)
			return ;
		bool batter = promotionCharacter.GetCurrentCharacterData().bBatter;
		
		if(batter)
		{
			if(GlobalData.m_PlayData.AIsimulator.m_IsMyHomeGround)
				GlobalData.m_PlayData.AIsimulator.m_Team[1].GetPlayerListBatter(out result);
			else
				GlobalData.m_PlayData.AIsimulator.m_Team[0].GetPlayerListBatter(out result);				
		}
		else
		{
			if(GlobalData.m_PlayData.AIsimulator.m_IsMyHomeGround)
				GlobalData.m_PlayData.AIsimulator.m_Team[1].GetPlayerListPitcher(out result);
			else
				GlobalData.m_PlayData.AIsimulator.m_Team[0].GetPlayerListPitcher(out result);	
		}
		
		for(int i = 0; i < result.Count; i++)
		{
			uint playerCardUid = result[i].m_PlayerData.GetPlayerCardInfo().GetCardID();
			
			if(promotionCharacter.IsPromotionCharacterCardUID(playerCardUid))
			{
				m_promotionPlayer = result[i].m_PlayerData.GetPlayerCardInfo();
			}
		}
		
		if(m_promotionPlayer != null)
		{
			List<PromotionRecordData> recordList = new List<PromotionRecordData>();
			for(PLAYERCARD_RECORD i = start; i < end; i++)
			{
				int recordValue = m_promotionPlayer.GetTodayRecordValue(i);
				if(recordValue > 0)
				{
					PromotionRecordData recordData = new PromotionRecordData();
					recordData.m_btRecordType 	= (byte)i;
					recordData.m_nRecordValue   = recordValue;
					recordList.Add(recordData);
				}
			}
			NETMANAGER.Write.Serialize((byte)recordList.Count);
			
			for(int i = 0; i < recordList.Count; i++)
			{
				NETMANAGER.Write.Serialize(recordList[i].m_btRecordType);
				NETMANAGER.Write.Serialize(recordList[i].m_nRecordValue);
			}
		}
		else
		{
			NETMANAGER.Write.Serialize((byte)0);
			Debug.LogError("Promotion : Match Result Player is NULL!!!!!");
		}
		
		List<int> recordSwing = GlobalData.m_PlayData.m_PromotionRecordMgr.GetRecordSwing();
		if(recordSwing != null)
		{
			NETMANAGER.Write.Serialize((byte)(recordSwing.Count - 1));
			for(int i=1; i<recordSwing.Count; i++)
			{
				NETMANAGER.Write.Serialize((byte)i);
				NETMANAGER.Write.Serialize((int)recordSwing[i]);
			}
		}
		List<int> recordPatern = GlobalData.m_PlayData.m_PromotionRecordMgr.GetRecordPatern();
		if(recordPatern != null)
		{
			NETMANAGER.Write.Serialize((byte)(recordPatern.Count - 1));
			for(int i=1; i<recordPatern.Count; i++)
			{
				NETMANAGER.Write.Serialize((byte)i);
				NETMANAGER.Write.Serialize((int)recordPatern[i]);
			}
		}
		List<POINT> recordSituation = GlobalData.m_PlayData.m_PromotionRecordMgr.GetRecordSituation();
		if(recordSituation != null)
		{
			NETMANAGER.Write.Serialize((byte)(recordSituation.Count - 1));
			for(int i=1; i<recordSituation.Count; i++)
			{
				NETMANAGER.Write.Serialize((byte)i);
				NETMANAGER.Write.Serialize(recordSituation[i].nX);
				NETMANAGER.Write.Serialize(recordSituation[i].nY);
			}
		}
		NETMANAGER.Write.SerializeEnd();
	}
	
	void ANS_PROMOTION_POSTSEASON_END_GAME()
	{
        GameUI.ActiveLoadingUI(false);
		// The read order differs from the league reply: the sum point int comes before the
		// training point short.
		byte btReturn	 		= NETMANAGER.Read.ReadByte();
		byte nSeriesType 		= NETMANAGER.Read.ReadByte();
		byte nSeriesRank 		= NETMANAGER.Read.ReadByte();
		byte nRoundNumber		= NETMANAGER.Read.ReadByte();
		byte btMyCondition		= NETMANAGER.Read.ReadByte();
        int nSumPoint           = NETMANAGER.Read.ReadInt32();
		short sTrainingPoint	= NETMANAGER.Read.ReadInt16();

		if(btReturn == 0) 
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType 		= nSeriesType;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesRank 		= nSeriesRank;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber 		= nRoundNumber;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMyCondition 		= btMyCondition;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nTraningPoint 		+= sTrainingPoint;
			
			Record_Group_Label_Point.text = sTrainingPoint.ToString();
			if(sTrainingPoint <= 0)
				Record_Group_Label_DefaultPoint.text = "0";
			
			
			if(nSeriesType == 5) // 포스트시즌이 끝나면 5로 들어옴
			{
				// Clears the postseason flag before requesting the season end; that reply builds
				// the result popup.
				LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.IsPostSeason = false;
				REQ_PROMOTION_END_SEASON();
			}
			LEVEL_MANAGER.UpdateGamePoint(nSumPoint);
			
			// m_bPostSeasonEnd is set before the reveal starts, so the popup texts and the buttons
			// later take the postseason path.
			m_bPostSeasonEnd = true;
			bDirection = true;
			UI_Directed.SetActive(true);
			UpdateDirected();
		}
		else
		{
			LEVEL_MANAGER.PopScene(true, false);
			LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene, false);
		}
	}
	
    //===================================================
    // R_PROMOTION_CHECK_POINT
    //===================================================
	void REQ_PROMOTION_CHECK_POINT()
	{
		if(NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		GameUI.ActiveLoadingUI(true);
		// The check-point request carries no payload.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_CHECK_POINT);
		NETMANAGER.Write.SerializeEnd();
	}
	
	void ANS_PROMOTION_CHECK_POINT()
	{
		// Reply fields in read order: result, check point, new season level, slot index, a byte
		// coach index and an int coach index.
		byte btReturn			= NETMANAGER.Read.ReadByte();
		byte btCheckPoint 		= NETMANAGER.Read.ReadByte();
		byte btSeasonLevel 		= NETMANAGER.Read.ReadByte();
		byte btMySlotIndex		= NETMANAGER.Read.ReadByte();
		byte btCoachBonusIndex 	= NETMANAGER.Read.ReadByte();
		int nCoachBonusIndex    = NETMANAGER.Read.ReadInt32();
		Debug.LogError("Promotion : Check Point !!! SeasonLevel : " +  btSeasonLevel + ", Return : " + btReturn);
		if(btReturn == 0) 
		{
			// On success, stores the new season level, saves the old slot into m_nOrignalBatOrder
			// before replacing it, and clears the check point.
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel				= btSeasonLevel;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.m_nOrignalBatOrder = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMySlotIndex;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btMySlotIndex 		= btMySlotIndex;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.btCheckPoint 		= 0;
			// The byte index takes precedence over the int index. The popup's second argument is
			// false for the byte index and true for the int index.
			if(btCoachBonusIndex > 0)
			{
				m_bCoachPopup = true;
				m_coachPopup = GameObject.Instantiate(Resources.Load("UI/PromotionCoachPopup")) as GameObject;
				m_coachPopup.GetComponent<PromotionCoachPopup>().InitPromotionCoachPopup(btCoachBonusIndex, false);
				m_coachPopup.SetActive(false);
			}else if(nCoachBonusIndex > 0)
			{
				m_bCoachPopup = true;
				m_coachPopup = GameObject.Instantiate(Resources.Load("UI/PromotionCoachPopup")) as GameObject;
				m_coachPopup.GetComponent<PromotionCoachPopup>().InitPromotionCoachPopup(nCoachBonusIndex, true);
				m_coachPopup.SetActive(false);
			}
		}
	}
	
    //===================================================
    // R_PROMOTION_END_SEASON
    //===================================================
	void REQ_PROMOTION_END_SEASON()
	{
		if(NETMANAGER.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		GameUI.ActiveLoadingUI(true);
		// Sends no payload; the reply is handled by ANS_PROMOTION_END_SEASON.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_END_SEASON);
		NETMANAGER.Write.SerializeEnd();
		
	}
	
	void ANS_PROMOTION_END_SEASON()
	{
        GameUI.ActiveLoadingUI(false);
		byte btReturn	 	= NETMANAGER.Read.ReadByte();
		byte btSeasonNumber = NETMANAGER.Read.ReadByte();

		// On success, the finished season number is kept in m_nOldSeasonNumber before the new one
		// is stored, so InitResultPopup titles the popup with the finished season. The popup is
		// built before series type, level, ranks, round and league records are reset.
		if(btReturn == 0) 
		{
			m_nOldSeasonNumber = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonNumber		= btSeasonNumber;
			InitResultPopup();
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType 		= 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeasonLevel 		= 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nPennantRaceRank 	= 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nRoundNumber 		= 0;
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.ResetLeagueRecord(); // 특별 리그 대진 초기화
		}
		else if(btReturn == 1)
		{
			// A result of 1 still shows the result popup, but sets series type 100 instead of
			// resetting the season.
			InitResultPopup();
			LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.nSeriesType = 100;
		}
		
	}
	//----------------------------------------------------
	public override int GetClassType() { return 65; }
	
	public override bool OnBackButton() { return false; }
	
	public void OnConnectServer(){}
	
	public void OnDisconnectServer(){}
	
	
	void DebugLog(string str)
	{
	}
	
	/// <summary>
	/// Counts the game's point records whose ePointType equals the given record type; an empty list
	/// gives 0.
	/// </summary>
	int CheckRecordCountFixed(PLAYERCARD_RECORD eType)
	{
		int count = 0;
		List<PromotionPointRecord> resultList = GlobalData.m_PlayData.m_PromotionRecordMgr.GetTotalPointRecord();
		foreach(PromotionPointRecord record in resultList)
		{
			if(record.ePointType == eType)
				count++;
		}
		
		return count;
	}
}
