/*
 * Builds the pre-match settings screen for a season game: it finds the user's next fixture, shows
 * both starting pitchers, the ballpark, the head-to-head record, team ratings and rewards, and
 * lets the user pick a play type before starting. Start resolves the managers, registers itself as
 * the network callback, tells the server the lineup scene was entered, restores the saved play
 * type, and then calls SetPlaySettingInfo, which fills the home/away team and rotation arrays that
 * the rest of that method reads. The button handlers swap scenes or open the lineup popup, and
 * OnReceiveServerMessage handles card-use replies while that popup is open. PostseasonAdvanceInfo
 * turns a postseason series result into win/draw/loss text from either team's side.
 */
using UnityEngine;
using System;

//------------------------------------------------------------------------------
public class LeaguePlaySetting : MonoBehaviourExtend, INetwork
{
    private s_LevelManager  LEVEL_MANAGER = null;
    private s_NetManager    NETMANAGER = null;

    /// <summary>
    /// Five play-type toggles. Their index order is what ChangePlayTypeButtonClick turns back into
    /// a play type.
    /// </summary>
    private GameObject[]    UI_ToggleBtn = null;

	/// <summary>
	/// Set to true only when the user's team is found as the home side of the next match. It stays
	/// false when the team is away, and also when no fixture matches.
	/// </summary>
	private bool			bMyHomeGround = false;

    /// <summary>
    /// Indexed through HOME_AWAY. The parent card objects and the rating labels also use 0 for away
    /// and 1 for home.
    /// </summary>
    private int[]			nNextMatchTeamUID = new int[2];			// 0: AWAY, 1: HOME
    /// <summary>
    /// Rotation numbers copied from the round info. They are used as one-based values: each use
    /// subtracts 1 to get a slot or array index.
    /// </summary>
    private byte[]          btNextMatchPitcherRotation = new byte[2];

    private GameObject      PlayTypeGroup = null;
    private GameObject      GameInfoGroup = null;

    /// <summary>
    /// The play type currently chosen on this screen. It is loaded from the saved config in Start
    /// and written back to the config by DisplayPlayTypeDesc.
    /// </summary>
    private eGAME_PLAY_TYPE eLeaguePlayType;

    /// <summary>
    /// Non-null only while the lineup popup is open. OnBackButton and OnReceiveServerMessage use
    /// this to decide whether the popup is showing.
    /// </summary>
    private GameObject      lineupPopup = null;

	//------------------------------------------------------------------------------
    void Start()
    {
        GameObject LevelManagerObj = GameObject.Find("LevelManager");
        if (LevelManagerObj)
        {
            LEVEL_MANAGER = LevelManagerObj.GetComponent<s_LevelManager>();
            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);
        }

        GameObject NetManagerObj = GameObject.Find("NetManager");
        if (NetManagerObj)
        {
            NETMANAGER = NetManagerObj.GetComponent<s_NetManager>();
            // Registering here routes server replies to OnReceiveServerMessage below.
            NETMANAGER.SetInterface((INetwork)this);
        }

        // LEVEL_MANAGER is used from here on without a null check, so the scene must contain a
        // LevelManager object with an s_LevelManager component.
        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.SEASON, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.BuildSeasonSeriesType ());
    
		GlobalData.SetGameManager(this);

        // 패킷부터 보내고
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)P_GAME_SCENE.LineUp);	// 경기 게임씬 진입
        NETMANAGER.Write.SerializeEnd();

        GameInfoGroup = GameObject.Find("GameInfoGroup");
        PlayTypeGroup = GameObject.Find("PlayTypeGroup");

        // The saved config keeps the play type as an int, and it is cast straight back to the
        // enum.
        eLeaguePlayType = (eGAME_PLAY_TYPE)LEVEL_MANAGER.m_GameDataStorage.save_Config.m_nLeaguePlayType;

        UI_ToggleBtn = new GameObject[5];
        UI_ToggleBtn[0] = GameObject.Find("Toggle_all");
        UI_ToggleBtn[1] = GameObject.Find("Toggle_chance");
        UI_ToggleBtn[2] = GameObject.Find("Toggle_ai");
        UI_ToggleBtn[3] = GameObject.Find("Toggle_attack");
        UI_ToggleBtn[4] = GameObject.Find("Toggle_def");
        // A saved value outside the five cases sets no toggle. In that case
        // ChangePlayTypeButtonClick falls back to index 0 if it is pressed with nothing selected.
        switch (eLeaguePlayType)
        {
            case eGAME_PLAY_TYPE.eGPT_ALL:
                UI_ToggleBtn[0].GetComponent<UIToggle>().value = true;
                break;

            case eGAME_PLAY_TYPE.eGPT_CHANCE:
                UI_ToggleBtn[1].GetComponent<UIToggle>().value = true;
                break;

            case eGAME_PLAY_TYPE.eGPT_AI:
                UI_ToggleBtn[2].GetComponent<UIToggle>().value = true;
                break;

            case eGAME_PLAY_TYPE.eGPT_ATTACK:
                UI_ToggleBtn[3].GetComponent<UIToggle>().value = true;
                break;

            case eGAME_PLAY_TYPE.eGPT_DEFENCE:
                UI_ToggleBtn[4].GetComponent<UIToggle>().value = true;
                break;
        }

        // Besides showing the description, this call also saves the play type to the config, so
        // entering the screen writes the config once.
        DisplayPlayTypeDesc(eLeaguePlayType);
        DisplayPlayType(eLeaguePlayType);
		DisplayReward (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason);

        // The play-type picker starts hidden. GamePlayTypeButtonClick swaps it with GameInfoGroup.
        PlayTypeGroup.SetActive(false);

        SetPlaySettingInfo();
    }

	//------------------------------------------------------------------------------
    private void SetPlaySettingInfo()
    {
        // 다음 매치에 대한 정보를 가져와서 넣어주자

        // 우리가 홈그라운드인지 점검
        // 날짜, 구장, 상대 정보.

        // 우리 팀이 어딘지 판단해서 간다.
        KBO_TEAM eCurrTeamUID = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);

        LeagueData l = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

        TeamRoundInfo roundInfo = null;

        // In the postseason the fixture comes from the current series list, indexed by league
        // round. In the regular season it comes from scanning that round's team pairings.
        if (l.IsPostseason())
        {
            // 포스트 시즌 경기
			E_LEAGUE_STATUS eLeagueStatus = l.m_eLeagueStatus;
            // The league status is cast directly to SERIES_TYPE, which treats the two enums as
            // sharing values for postseason stages.
            var seriesList = l.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)eLeagueStatus);
            roundInfo = seriesList[(int)l.m_LeagueRound];

            // The user's team UID is placed in its own side's slot and the opponent in the other,
            // while both rotations are copied as-is. If the team is on neither side, both arrays
            // keep their earlier contents.
            if (eCurrTeamUID == Utility.GetTeamUID(roundInfo.m_homeTeam))  // Home 팀이 우리 팀이라면
            {
                nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM] = (int)roundInfo.m_awayTeam;
                btNextMatchPitcherRotation[(int)HOME_AWAY.HOME_TEAM] = (byte)roundInfo.m_homeTeamPitcherRot;
                btNextMatchPitcherRotation[(int)HOME_AWAY.AWAY_TEAM] = (byte)roundInfo.m_awayTeamPitcherRot;
                bMyHomeGround = true;
            }
            else if (eCurrTeamUID == Utility.GetTeamUID(roundInfo.m_awayTeam)) // Away 팀이 우리 팀이라면
            {
                nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM] = (int)roundInfo.m_homeTeam;
                btNextMatchPitcherRotation[(int)HOME_AWAY.HOME_TEAM] = (byte)roundInfo.m_homeTeamPitcherRot;
                btNextMatchPitcherRotation[(int)HOME_AWAY.AWAY_TEAM] = (byte)roundInfo.m_awayTeamPitcherRot;
            }

		    Debug.LogError("Home :" + nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM] +", AWAY : "+ nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM]+ "Rot:" + btNextMatchPitcherRotation[(int)HOME_AWAY.HOME_TEAM] + "," + btNextMatchPitcherRotation[(int)HOME_AWAY.AWAY_TEAM]);
        }
        else
        {
            RoundInfo regularSeasonRoundInfo = l.m_RoundInfo[(int)l.m_LeagueRound]; // 값이 비정상인 경우 Overflow가서 서버가 뻑난다.

            // Exactly five pairings are scanned. If none contains the user's team, the arrays keep
            // their earlier contents and roundInfo is left at the fifth pairing, which the date
            // label below then reads.
            for (int t = 0; t < 5; ++t)
            {
                roundInfo = regularSeasonRoundInfo.m_TeamRoundInfo[t];
                if (eCurrTeamUID == Utility.GetTeamUID(roundInfo.m_homeTeam))
                {
                    nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                    nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM] = (int)roundInfo.m_awayTeam;
                    btNextMatchPitcherRotation[(int)HOME_AWAY.HOME_TEAM] = (byte)roundInfo.m_homeTeamPitcherRot;
                    btNextMatchPitcherRotation[(int)HOME_AWAY.AWAY_TEAM] = (byte)roundInfo.m_awayTeamPitcherRot;
                    bMyHomeGround = true;
                    break;
                }
                else if (eCurrTeamUID == Utility.GetTeamUID(roundInfo.m_awayTeam))
                {
                    nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                    nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM] = (int)roundInfo.m_homeTeam;
                    btNextMatchPitcherRotation[(int)HOME_AWAY.HOME_TEAM] = (byte)roundInfo.m_homeTeamPitcherRot;
                    btNextMatchPitcherRotation[(int)HOME_AWAY.AWAY_TEAM] = (byte)roundInfo.m_awayTeamPitcherRot;
                    break;
                }
            }
        }

        // Index 0 is the away card slot and index 1 is the home slot, matching HOME_AWAY as the
        // field comment on nNextMatchTeamUID describes.
        GameObject[] parentPlayerCard = new GameObject[2];
		parentPlayerCard [0] = GameObject.Find ("AwayPlayerCard");
		parentPlayerCard [1] = GameObject.Find ("HomePlayerCard");

        BTeamTBL TeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BPlayerTBL PlayerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
        BPlayerCardTBL PlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        // 선발 투수 정보 가져오기 (로테이션 별)
        PlayerCard MyPitcher=null, OpponentPitcher=null;
		BTeam team = null;
        uint uiHomeGroundID = 0;
        KBO_TEAM teamUID = KBO_TEAM.eKT_NONE;

		// Filled per side: the opponent's rate comes from league data and the user's comes from
		// personal info.
		TeamRate[] teamRate = new TeamRate[2];

        if (bMyHomeGround)
        {
            // The user's pitcher is taken from their equipped pitcher slots, using their own
            // side's rotation minus one. For example, rotation 3 reads slot 2.
            MyPitcher = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (btNextMatchPitcherRotation[(int)HOME_AWAY.HOME_TEAM]) - 1);
            BPlayerCard opponentCard = null;
            if (TeamTBL.FindFromTBL((uint)nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM], out team))
            {
                // The opponent's starter is looked up by rotation index in the team table. If the
                // team or card lookup fails, OpponentPitcher stays null and is passed to the
                // display as null.
                uint uiPlayerUID = team.m_StartingPitcher[btNextMatchPitcherRotation[(int)HOME_AWAY.AWAY_TEAM] - 1];
                if (PlayerCardTBL.FindFromTBL(uiPlayerUID, out opponentCard))
                {
                    OpponentPitcher = GameRule.BuildNewPlayerCard((int)nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM], (int)opponentCard.m_PlayerUID, (int)opponentCard.m_UID, BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_DEF_POSITION.eBPDP_PITCHER);
                }
            }
            // In both branches teamUID ends up as the opponent, and the regular-season
            // head-to-head lookup uses it as an index.
            teamUID = Utility.GetTeamUID((uint)nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM]);
			teamRate [(int)HOME_AWAY.AWAY_TEAM] = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetTeamRate ((uint)nNextMatchTeamUID[(int)HOME_AWAY.AWAY_TEAM]);
			teamRate [(int)HOME_AWAY.HOME_TEAM] = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate ();
        }
        else
        {
            MyPitcher = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (btNextMatchPitcherRotation[(int)HOME_AWAY.AWAY_TEAM]) - 1);
            if (TeamTBL.FindFromTBL((uint)nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM], out team))
            {
                BPlayerCard opponentCard = null;
                uint uiPlayerUID = team.m_StartingPitcher[btNextMatchPitcherRotation[(int)HOME_AWAY.HOME_TEAM] - 1];
                if (PlayerCardTBL.FindFromTBL(uiPlayerUID, out opponentCard))
                {
                    OpponentPitcher = GameRule.BuildNewPlayerCard((int)nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM], (int)opponentCard.m_PlayerUID, (int)opponentCard.m_UID, BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_DEF_POSITION.eBPDP_PITCHER);
                }
            }
            teamUID = Utility.GetTeamUID((uint)nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM]);
			teamRate [(int)HOME_AWAY.HOME_TEAM] = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetTeamRate ((uint)nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM]);
			teamRate [(int)HOME_AWAY.AWAY_TEAM] = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate ();
        }

        // 구장 정보
        if (TeamTBL.FindFromTBL((uint)nNextMatchTeamUID[(int)HOME_AWAY.HOME_TEAM], out team))
            uiHomeGroundID = team.m_HomeGround;

        // pc2015_1 always shows the home side's pitcher and pc2015_2 the away side's. The
        // ternaries pick the user's or the opponent's card depending on bMyHomeGround.
        var pc2015_1 = (GameObject)Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front"));
        var pc2015_2 = (GameObject)Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front"));
        PlayerCardDisplay2015.DisplayPlayerCard_Large(pc2015_1, (bMyHomeGround == true) ? MyPitcher : OpponentPitcher);
        PlayerCardDisplay2015.DisplayPlayerCard_Large(pc2015_2, (bMyHomeGround == true) ? OpponentPitcher : MyPitcher);
		// The home card goes under HomePlayerCard and the away card under AwayPlayerCard. Local
		// position and scale are then reset so each card sits exactly on its parent.
		pc2015_1.transform.parent = parentPlayerCard [(int)HOME_AWAY.HOME_TEAM].transform;
		pc2015_2.transform.parent = parentPlayerCard [(int)HOME_AWAY.AWAY_TEAM].transform;
		pc2015_1.transform.localPosition = Vector3.zero;
		pc2015_2.transform.localPosition = Vector3.zero;
		pc2015_1.transform.localScale = Vector3.one;
		pc2015_2.transform.localScale = Vector3.one;

		// Only regular-season round info carries a month and day. In the postseason the date label
		// is cleared.
		if (!l.IsPostseason ()) {
			var date = new DateTime (2015, roundInfo.m_month, roundInfo.m_day);
			GameObject labelDate = GameObject.Find ("Label_Date");
			labelDate.GetComponent<UILabel> ().text = date.Year + "년 " + date.Month + "월 " + date.Day + "일 " + "(" + Utility.DayOfWeek (date) + ")";
		} else {
			GameObject labelDate = GameObject.Find ("Label_Date");
			labelDate.GetComponent<UILabel> ().text = string.Empty;
		}

        // uiHomeGroundID comes from the home team's table entry and stays 0 if that lookup failed.
        // If no ground row matches, the ground label is left unchanged.
        BCommonGroundTBL CommonGroundTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        BCommonGround CommonGround = null;
        if (CommonGroundTBL.FindFromTBL(uiHomeGroundID, out CommonGround))
        {
            GameObject GroundLabel = GameObject.Find("Label_Ground");
            GroundLabel.GetComponent<UILabel>().text = CommonGround.m_Name;
        }

		// 상대전적 VS
		string sRecord = string.Empty;
		// In the postseason the record is the current series score, seen from the user's team. An
		// empty result from CalcSeriesAdvance leaves the text empty.
		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason ()) {
			PostseasonAdvanceInfo sim = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.CalcSeriesAdvance ((SERIES_TYPE)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus);
			if (sim != null)
				sRecord = sim.GetSeriesRecordString (eCurrTeamUID);
		} else {
			// In the regular season the user's ranking row holds per-opponent win and loss counts
			// indexed by the opponent's team enum. A missing ranking leaves only the label prefix.
			LeagueTeamRanking leagueTeamRanking = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetTeamRanking (Utility.GetTeamUID (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID));
			if (leagueTeamRanking != null)
				sRecord = leagueTeamRanking.m_match [(int)teamUID].m_Win + "승 " + leagueTeamRanking.m_match [(int)teamUID].m_Lose + "패";
		}

		GameObject labelVsRecord = GameObject.Find ("Label_vsRecord");
		labelVsRecord.GetComponent<UILabel> ().text = "상대전적 " + sRecord;



		// Each pair holds the away label at index 0 and the home label at index 1, the same order
		// as teamRate.
		GameObject[] ratingBatting		= new GameObject[2];
		GameObject[] ratingPitching 	= new GameObject[2];
		GameObject[] ratingRunning 		= new GameObject[2];
		GameObject[] ratingFielding 	= new GameObject[2];

		ratingBatting [0] = GameObject.Find ("Label_BATTING_A");
		ratingBatting [1] = GameObject.Find ("Label_BATTING_H");

		ratingPitching [0] = GameObject.Find ("Label_PITCHING_A");
		ratingPitching [1] = GameObject.Find ("Label_PITCHING_H");

		ratingRunning [0] = GameObject.Find ("Label_RUNNING_A");
		ratingRunning [1] = GameObject.Find ("Label_RUNNING_H");

		ratingFielding [0] = GameObject.Find ("Label_FIELDING_A");
		ratingFielding [1] = GameObject.Find ("Label_FIELDING_H");


		// Ratings are truncated to int for display, so a value of 72.9 is shown as 72.
		ratingBatting [0].GetComponent<UILabel> ().text = ((int)teamRate [0].m_Batting).ToString ();
		ratingPitching [0].GetComponent<UILabel> ().text = ((int)teamRate [0].m_Pitching).ToString ();
		ratingRunning [0].GetComponent<UILabel> ().text = ((int)teamRate [0].m_Running).ToString ();
		ratingFielding [0].GetComponent<UILabel> ().text = ((int)teamRate [0].m_Fielding).ToString ();

		ratingBatting [1].GetComponent<UILabel> ().text = ((int)teamRate [1].m_Batting).ToString ();
		ratingPitching [1].GetComponent<UILabel> ().text = ((int)teamRate [1].m_Pitching).ToString ();
		ratingRunning [1].GetComponent<UILabel> ().text = ((int)teamRate [1].m_Running).ToString ();
		ratingFielding [1].GetComponent<UILabel> ().text = ((int)teamRate [1].m_Fielding).ToString ();
	}

    //------------------------------------------------------------------------------
    void Update()
    {
    }

    //------------------------------------------------------------------------------
    public override int GetClassType()
    {
        // Identifies this component to the shared class-type scheme through the E_CLASS_BASE
        // value.
        return (int)Defines.E_CLASS_BASE.eCB_LEAGUE_PLAY_SETTING;
    }

    //------------------------------------------------------------------------------
    public void OnConnectServer()
    {
    }

    //------------------------------------------------------------------------------
    public void OnDisconnectServer()
    {
    }

    //------------------------------------------------------------------------------
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Only card-use replies are handled. Every other protocol type is ignored on this screen.
        switch (pType)
        {
            case PROTOCAL_TYPE.A_TEAMITEM_USECARD:
                // The loading UI is closed before the payload is read, whatever the result is.
                GameUI.ActiveLoadingUI(false, string.Empty);

                // The fields must be read in exactly this order to match the reply layout. Reading
                // out of order would misparse every field after it.
                byte btSlotPosition = NETMANAGER.Read.ReadByte();
                int nPlayerCardUID = NETMANAGER.Read.ReadInt32();
                int nCoolTime = NETMANAGER.Read.ReadInt32();
                byte btResult = NETMANAGER.Read.ReadByte();
                byte btEffectCategory = NETMANAGER.Read.ReadByte();
                byte btMatchPosition = NETMANAGER.Read.ReadByte();
                float fEffectValue = NETMANAGER.Read.ReadFloat();
                // The received slot is incremented before use, so a received 0 is passed to
                // onTeamItem_UseCard as 1.
                btSlotPosition++;

                // Only a success updates the card manager. The two failure codes each show their
                // own popup, and any other result code shows nothing.
                if (btResult == (byte)P_TEAMITEM_USECARD.Success)	// 내 스로보가 슬롯에서 적용 완료
                {
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.onTeamItem_UseCard(btSlotPosition, nPlayerCardUID, nCoolTime, (ItemInfo.E_EFFECT_CATEGORY)btEffectCategory, btMatchPosition, fEffectValue);

                    // The list refresh and effect popups happen only while the lineup popup is
                    // open. The card-manager update above happens either way.
                    if (lineupPopup != null)
                    {
                        LeagueLineupPopup LineUpPopup = lineupPopup.GetComponent<LeagueLineupPopup>();
                        LineUpPopup.UpdateList();

                        if ((int)ItemInfo.E_EFFECT_CATEGORY.eEC_SUPER == btEffectCategory)
                        {
							GameUI.ActiveOKPopup(true, (uint)STRING_INDEX.UI_TEXT_TSTRING_4746/*슈퍼 슬로보가 효과를 발동했습니다.*/);
                        }
                        else if ((int)ItemInfo.E_EFFECT_CATEGORY.eEC_THIRD == btEffectCategory)
                        {
							GameUI.ActiveOKPopup(true, (uint)STRING_INDEX.UI_TEXT_TSTRING_4745/*슬로보가 효과를 발동했습니다.*/);
                        }
                    }
                }
                else if (btResult == (byte)P_TEAMITEM_USECARD.NoNumber)
                    GameUI.ActiveOKPopup(true, (uint)STRING_INDEX.UI_TEXT_TSTRING_4254/*보유한 슈퍼슬로보가 없습니다.*/);
                else if (btResult == (byte)P_TEAMITEM_USECARD.NoT0Number)
                    GameUI.ActiveOKPopup(true, (uint)STRING_INDEX.UI_TEXT_TSTRING_4255/*보유한 슬로보가 없습니다.*/);

                break;
        }
    }

    //------------------------------------------------------------------------------
    public override bool OnBackButton()
    {
        // A back press first closes an open lineup popup and returns false. It returns true only
        // when no popup is open.
        if (lineupPopup != null)
        {
            OnLineupPopupClose();
            return false;
        }

        return true;
    }

    //------------------------------------------------------------------------------
    public void BackButtonClick()
    {
        // Routes the on-screen back button through the shared back handling, which reaches
        // OnBackButton above.
        GlobalData.onBackButton(true);
    }

    //------------------------------------------------------------------------------
    public void TeamManageButtonClick()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // The current scene is deleted before the next one is pushed, so it is replaced rather
        // than stacked. GameStartButtonClick does the same.
        LEVEL_MANAGER.DeleteScene(GameScene.LeaguePlaySettingScene);
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
    }

    //------------------------------------------------------------------------------
    public void GameStartButtonClick()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // Play data is reset first, and then the season game is built with the type chosen on this
        // screen.
        GlobalData.m_PlayData.Initialize();
        GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Season, eLeaguePlayType, 0, 0);
        // Choosing chance play turns the chance-play push setting on and saves the config at once.
        if (eLeaguePlayType == eGAME_PLAY_TYPE.eGPT_CHANCE)
        {
            LEVEL_MANAGER.m_GameDataStorage.save_Config.m_ChancePlayPush = (int)E_PUSH_STATUS.E_ON;     // 푸시 스위치 On으로 변경 (Default 설정)
	    	GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();  // 바뀐 내용을 업데이트하여 Config 파일에 적용
		}

        LEVEL_MANAGER.DeleteScene(GameScene.LeaguePlaySettingScene);
        LEVEL_MANAGER.PushScene(GameScene.LeagueTodayMatchScene, false);
    }

    //------------------------------------------------------------------------------
    public void GamePlayTypeButtonClick()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        // Toggles between the info panel and the play-type picker. Closing the picker refreshes
        // the play-type label, because ChangePlayTypeButtonClick only updates the description.
        if (PlayTypeGroup.activeSelf == false)
        {
            GameInfoGroup.SetActive(false);
            PlayTypeGroup.SetActive(true);
        }
        else
        {
            GameInfoGroup.SetActive(true);
            PlayTypeGroup.SetActive(false);
            DisplayPlayType(eLeaguePlayType);
        }
    }

    //------------------------------------------------------------------------------
    public void OnLineupPopupClose()
    {
        // 패킷부터 보내고
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        // Sends the same lineup-scene packet that Start sends, before the popup is destroyed.
        NETMANAGER.Write.Serialize((byte)P_GAME_SCENE.LineUp);	// 경기 게임씬 진입
        NETMANAGER.Write.SerializeEnd();

        if (lineupPopup != null)
        {
            Destroy(lineupPopup);
            lineupPopup = null;
        }
    }

    //------------------------------------------------------------------------------
    public void LineupButtonClick()
    {
        // Only one lineup popup can exist at a time, so a second click while it is open does
        // nothing.
        if (lineupPopup != null)
            return;

        lineupPopup = (GameObject)Instantiate(Resources.Load("UI/League/UI_LeagueLineupPopup"));
        LeagueLineupPopup LineupPopup = lineupPopup.GetComponent<LeagueLineupPopup>();
        // The popup receives both managers and this screen, so it can reach back into
        // OnLineupPopupClose and the shared network link.
        LineupPopup.InitializeLineupPopup(LEVEL_MANAGER, NETMANAGER, this);
        // The popup is parented under the central UI node, and then its scale and position are
        // reset so it shows centered at full size.
        GameObject LineUpPopupParent = GameObject.Find("UI Root/UI_Center");
        LineupPopup.transform.parent = LineUpPopupParent.transform;
        LineupPopup.transform.localScale = Vector3.one;
        LineupPopup.transform.localPosition = Vector3.zero;
    }

    //------------------------------------------------------------------------------
    public void ChangePlayTypeButtonClick()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        int nType = 0;
        // The first toggle found on wins. If none is on, nType stays 0.
        for (int i = 0; i < 5; ++i)
        {
            if (UI_ToggleBtn[i].GetComponent<UIToggle>().value == true)
            {
                nType = i;
                break;
            }
        }

        // Toggle indexes 0 to 2 are cast as they are, and indexes 3 and 4 are raised by one before
        // the cast. For example, the defence toggle at index 4 becomes play-type value 5.
        if (nType >= 3)
            ++nType;

        // Only the description is refreshed here, which also saves the choice to the config.
        eLeaguePlayType = (eGAME_PLAY_TYPE)nType;
        DisplayPlayTypeDesc(eLeaguePlayType);
    }

    //------------------------------------------------------------------------------
    private void DisplayPlayType(eGAME_PLAY_TYPE eType)
    {
        GameObject labelPlayType = GameObject.Find("Label_PlayType");
        // Types outside the five cases leave the label text unchanged.
        switch (eType)
        {
            case eGAME_PLAY_TYPE.eGPT_ALL:
                labelPlayType.GetComponent<UILabel>().text = "직접 플레이";
                break;

            case eGAME_PLAY_TYPE.eGPT_CHANCE:
                labelPlayType.GetComponent<UILabel>().text = "찬스 플레이";
                break;

            case eGAME_PLAY_TYPE.eGPT_AI:
                labelPlayType.GetComponent<UILabel>().text = "AI 플레이";
                break;

            case eGAME_PLAY_TYPE.eGPT_ATTACK:
                labelPlayType.GetComponent<UILabel>().text = "공격 플레이";
                break;

            case eGAME_PLAY_TYPE.eGPT_DEFENCE:
                labelPlayType.GetComponent<UILabel>().text = "수비 플레이";
                break;
        }
    }

    //------------------------------------------------------------------------------
    private void DisplayPlayTypeDesc(eGAME_PLAY_TYPE eType)
    {
        GameObject labelPlayTypeDesc = GameObject.Find("Label_PlayTypeDesc");
        switch (eType)
        {           
            case eGAME_PLAY_TYPE.eGPT_ALL:
                labelPlayTypeDesc.GetComponent<UILabel>().text = "전체 이닝을\n직접 플레이 합니다";
                break;

            case eGAME_PLAY_TYPE.eGPT_CHANCE:
                labelPlayTypeDesc.GetComponent<UILabel>().text = "찬스 상황에\n직접 플레이 합니다";
                break;

            case eGAME_PLAY_TYPE.eGPT_AI:
                labelPlayTypeDesc.GetComponent<UILabel>().text = "전체 이닝을\nAI 플레이 합니다";
                break;

            case eGAME_PLAY_TYPE.eGPT_ATTACK:
                labelPlayTypeDesc.GetComponent<UILabel>().text = "공격 이닝을\n직접 플레이 합니다";
                break;

            case eGAME_PLAY_TYPE.eGPT_DEFENCE:
                labelPlayTypeDesc.GetComponent<UILabel>().text = "수비 이닝을\n직접 플레이 합니다";
                break;
        }

        // Every description refresh also saves the type to the config, so the choice persists even
        // if the game is not started.
        LEVEL_MANAGER.m_GameDataStorage.save_Config.m_nLeaguePlayType = (int)eType;
        LEVEL_MANAGER.m_GameDataStorage.UpdateConfig();
    }

    //------------------------------------------------------------------------------
    private void DisplayReward(byte btSeasonNumber)
    {
        GameObject labelBaseReward = GameObject.Find("Label_RewardBase");
        GameObject labelWinReward = GameObject.Find("Label_RewardWinBonus");

        BLeagueMatchResultTBL table = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL) as BLeagueMatchResultTBL;
        BLeagueMatchResult record = null;

        // Rewards are looked up by season number. If no row exists, both reward labels keep their
        // previous text.
        if (table.FindFromTBL(btSeasonNumber, out record))
        {
            labelBaseReward.GetComponent<UILabel>().text = record.m_Reward.ToString() + "골드";
            labelWinReward.GetComponent<UILabel>().text = record.m_WinBonus.ToString() + "골드";
        }
    }
}

//-------------------------------------------------------------------------
public class PostseasonAdvanceInfo
{
	/// <summary>
	/// A postseason series summary. The win, draw and lose counts are always from the advancing
	/// team's point of view.
	/// </summary>
	public SERIES_TYPE						m_eSeries;
	public uint 							m_uiHighRankTeamUID;
	public uint								m_uiLowRankTeamUID;
	public uint								m_uiHighRankTeamPennantraceRank;
	public uint								m_uiLowRankTeamPennantraceRank;
	public bool								m_bSeriesEnd;
	public uint								m_uiAdvanceTeamUID;		// 승자 팀
	public int								m_nAdvanceTeamWin;
	public int								m_nAdvanceTeamDraw;
	public int								m_nAdvanceTeamLose;
	/// <summary>
	/// Decides which side the advance counts belong to in GetSeriesRecordString.
	/// </summary>
	public bool								m_bHighRankTeamAdvance;  // 상위 팀이 진출했다.;

	public PostseasonAdvanceInfo()
	{
	}

	/// <summary>
	/// Resets every field. Unlike a freshly constructed object, it sets the high-rank team as the
	/// one advancing and the series to the semi-playoff.
	/// </summary>
	public void Initialize()
	{
		m_eSeries = SERIES_TYPE.eST_SEMI_PLAYOFF;
		m_uiHighRankTeamUID = 0;
		m_uiLowRankTeamUID = 0;
		m_uiHighRankTeamPennantraceRank = 0;
		m_uiLowRankTeamPennantraceRank = 0;
		m_uiAdvanceTeamUID = 0;
		m_bSeriesEnd = false;
		m_bHighRankTeamAdvance = true;
		m_nAdvanceTeamWin = 0;
		m_nAdvanceTeamDraw = 0;
		m_nAdvanceTeamLose = 0;
	}

	/// <summary>
	/// Formats the advancing team's record and includes the draw segment only when there is at
	/// least one draw. For example, 4 wins, 0 draws and 1 loss gives the win and loss parts only.
	/// </summary>
	public string GetAdvancedTeamSeriesRecordString() // 진출자
	{
		if (0 < m_nAdvanceTeamDraw) {
			return m_nAdvanceTeamWin.ToString () + "승 " + m_nAdvanceTeamDraw.ToString () + "무 "+ m_nAdvanceTeamLose.ToString () + "패";
		} else {
			return m_nAdvanceTeamWin.ToString () + "승 " + m_nAdvanceTeamLose.ToString () + "패";
		}
	}

	/// <summary>
	/// Returns the series record for the given team. The stored counts are shown as-is for the
	/// advancing team and with wins and losses swapped for the other. Any team that is not the
	/// high-rank team is treated as the low-rank one.
	/// </summary>
	public string GetSeriesRecordString(KBO_TEAM eTeamUID)
	{
		var sRecord = string.Empty;
		// For example, if the high-rank team advanced with 3 wins, 1 draw and 2 losses, the
		// high-rank team gets 3 wins, 1 draw and 2 losses, and the other team gets 2 wins, 1 draw
		// and 3 losses.
		if (m_bHighRankTeamAdvance) {
			if (eTeamUID == Utility.GetTeamUID(m_uiHighRankTeamUID)) {
				if (0 < m_nAdvanceTeamDraw) {
					sRecord = m_nAdvanceTeamWin + "승 " + m_nAdvanceTeamDraw + "무 " + m_nAdvanceTeamLose + "패";
				} else {
					sRecord = m_nAdvanceTeamWin + "승 " + m_nAdvanceTeamLose + "패";
				}
			} else {
				if (0 < m_nAdvanceTeamDraw) {
					sRecord = m_nAdvanceTeamLose + "승 " + m_nAdvanceTeamDraw + "무 " + m_nAdvanceTeamWin + "패";
				} else {
					sRecord = m_nAdvanceTeamLose + "승 " + m_nAdvanceTeamWin + "패";
				}
			}
		} else {
			// When the low-rank team advanced, the high-rank team is the non-advancing side and
			// gets the swapped counts.
			if (eTeamUID == Utility.GetTeamUID(m_uiHighRankTeamUID)) {
				if (0 < m_nAdvanceTeamDraw) {
					sRecord = m_nAdvanceTeamLose + "승 " + m_nAdvanceTeamDraw + "무 " + m_nAdvanceTeamWin + "패";
				} else {
					sRecord = m_nAdvanceTeamLose + "승 " + m_nAdvanceTeamWin + "패";
				}
			} else {
				if (0 < m_nAdvanceTeamDraw) {
					sRecord = m_nAdvanceTeamWin + "승 " + m_nAdvanceTeamDraw + "무 " + m_nAdvanceTeamLose + "패";
				} else {
					sRecord = m_nAdvanceTeamWin + "승 " + m_nAdvanceTeamLose + "패";
				}
			}
		}

		return sRecord;
	}
}
