/*
 * Shows the outcome of a just-finished league or postseason game and reports it to the server.
 * Start reads the finished game from GlobalData.m_PlayData.AIsimulator through UpdateGameResult.
 * In the regular season that method also simulates the round's other games and writes every score
 * and pitcher into the shared LeagueData. It then sends the end-game request and shows a loading
 * UI, and Start fills the score, MVP, pitcher and reward labels. OnReceiveServerMessage parses the
 * answer and hands it to OnEndLeagueGame, which updates standings and player results and starts
 * the staged presentation in UpdateDirected; timers or mouse releases advance it. Afterwards three
 * tabs show this match, the other matches or the box score, and OnNextButtonClicked picks the next
 * scene from the league status.
 */
using UnityEngine;

public class LeagueMatchResult : MonoBehaviourExtend, INetwork
{
  /// <summary>
  /// Opponent of the user's game in the regular-season branch of UpdateGameResult: the away team
  /// when the user is home, else the home team. Its logo fills the sweep step of UpdateDirected. In
  /// the postseason it stays eKT_NONE.
  /// </summary>
  private KBO_TEAM eSweepTeam = KBO_TEAM.eKT_NONE;
  /// <summary>
  /// Together with nMVPPlayerCardUID this identifies the MVP row in the record tables. A row is
  /// flagged only when both its card ID and its team match.
  /// </summary>
  private KBO_TEAM eMVPPlayerTeam = KBO_TEAM.eKT_NONE;
  /// <summary>
  /// Starts at eLMRU_RESULT, the enum's first value, which matches the tab that Start creates
  /// selected. Each tab handler returns early when its tab is already current, so clicking the open
  /// tab does not rebuild it.
  /// </summary>
  private LeagueMatchResult.E_LEAGUE_MATCH_RESULT_UI eCurrentUI;
  /// <summary>
  /// League status taken before the server answer overwrites it, and only in the regular-season
  /// branch. OnNextButtonClicked compares it with eLS_PENNANT_RACE, so in the postseason branch it
  /// keeps eLS_MAX.
  /// </summary>
  private E_LEAGUE_STATUS eBeforeStatus = E_LEAGUE_STATUS.eLS_MAX;
  private s_LevelManager LEVEL_MANAGER;
  private s_NetManager NETMANAGER;
  /// <summary>
  /// The user's game results split by side. OnEndLeagueGame picks one of the two lists through
  /// bMyHomeGround.
  /// </summary>
  private System.Collections.Generic.List<PlayerGameResult> m_HomeResult;
  private System.Collections.Generic.List<PlayerGameResult> m_AwayResult;
  /// <summary>
  /// Results of every team except the user's. OnEndLeagueGame passes this list to
  /// UpdateLeagueGamePlayerResult with false and then clears it.
  /// </summary>
  private System.Collections.Generic.List<PlayerGameResult> m_OtherTeamResult;
  /// <summary>
  /// True when the user's team was the home side of its game. It picks m_HomeResult or m_AwayResult
  /// as the user's list in OnEndLeagueGame.
  /// </summary>
  private bool bMyHomeGround;
  /// <summary>
  /// Set only during the pennant race, when the round just played and the next round fall in
  /// different months. It sends Next to LeagueMonthResult instead of the main league scene.
  /// </summary>
  private bool bMonthEndGame;
  /// <summary>
  /// Slot 0 holds the away team and slot 1 the home team of the user's game. The record tab
  /// compares slot 0 with the user's team to tell which side is the user's.
  /// </summary>
  private KBO_TEAM[] eMatchTeamUID = new KBO_TEAM[2];
  /// <summary>
  /// Index into AIsimulator.m_Team for the record tab, where 0 is the away side and 1 the home
  /// side; UpdateScoreBoard reads the away name from m_Team[0].
  /// </summary>
  private byte btTeamRecordType = 1;
  /// <summary>
  /// 0 lists batters and 1 lists pitchers in UpdatePlayerRecord. OnMatchRecordClicked resets it to
  /// 0 each time the tab is opened.
  /// </summary>
  private byte btPositionRecordType = 1;
  /// <summary>
  /// Result from the user's side: 0 loss, 1 win, 2 draw. It chooses the result sprite and the bonus
  /// column of the reward table.
  /// </summary>
  private int nMyResult;
  private GameObject UI_Center;
  private GameObject UI_Bottom;
  private GameObject UI_Bottom_R;
  private GameObject UI_Directed;
  private GameObject UI_Score;
  private GameObject UI_Reward;
  private GameObject UI_MVP;
  private GameObject UI_Sweep;
  public GameObject Eff_Score;
  public GameObject Eff_Reward;
  public GameObject Eff_MVP;
  public GameObject Eff_Sweep;
  private GameObject UI_Match_Result;
  private GameObject UI_Match_Other;
  private GameObject UI_Match_Record;
  [SerializeField]
  private UISprite[] uiSprScoreAway;
  [SerializeField]
  private UISprite[] uiSprScoreHome;
  [SerializeField]
  private UISprite[] uiSprScoreAwayUI;
  [SerializeField]
  private UISprite[] uiSprScoreHomeUI;
  [SerializeField]
  private UIScrollView UI_PlayerRecord_ScrollView;
  [SerializeField]
  private GameObject VIP_Group;
  [SerializeField]
  private UISprite VIP_Class_Number;
  /// <summary>
  /// True only while the staged presentation runs. UpdateDirected ignores calls otherwise, so mouse
  /// releases before the server answer do nothing.
  /// </summary>
  private bool bDirection;
  /// <summary>
  /// Sent by the server. 0 skips the sweep step, 1 shows two logos with the winning sprite, and any
  /// other value shows three logos with the sweep sprite.
  /// </summary>
  private byte btSweep;
  /// <summary>
  /// Computed locally in Start from the reward table, while nBonusPoint comes from the server. The
  /// total label in the last step adds both plus a VIP share.
  /// </summary>
  private int nRewardPoint;
  private int nBonusPoint;
  private bool bMvp;
  private uint nMVPPlayerCardUID;
  /// <summary>
  /// Current stage of UpdateDirected, from 0 to 4. It becomes 5 when the presentation ends, which
  /// stops further steps.
  /// </summary>
  private byte btDirectedStep;
  /// <summary>
  /// Set when the user's team reaches an m_Successive of exactly -5 after this round. uiSmartPopup
  /// holds the popup built in the last step; OnBackButton destroys it.
  /// </summary>
  private bool bSmartPopup;
  private GameObject uiSmartPopup;

  private void Start()
  {
    // Both managers are looked up by object name. The rest of Start uses LEVEL_MANAGER and
    // NETMANAGER without null checks, so the scene needs both objects.
    GameObject levelManagerObject = GameObject.Find("LevelManager");
    if (levelManagerObject)
    {
      this.LEVEL_MANAGER = levelManagerObject.GetComponent<s_LevelManager>();
      GlobalData.SetLevelManager(this.LEVEL_MANAGER);
      GlobalData.SetGameManager(this);
    }
    GameObject netManagerObject = GameObject.Find("NetManager");
    if (netManagerObject)
    {
      this.NETMANAGER = netManagerObject.GetComponent<s_NetManager>();
      // Registers this component, so server answers reach OnReceiveServerMessage.
      this.NETMANAGER.SetInterface(this);
    }
    // GameObject.Find only returns active objects, so these panels must be looked up here, before
    // the end of Start deactivates UI_Directed, UI_Center, UI_Bottom and UI_Bottom_R.
    this.UI_Center = GameObject.Find("UI_Center");
    this.UI_Bottom = GameObject.Find("UI_Bottom");
    this.UI_Bottom_R = GameObject.Find("UI_Bottom_R");
    this.UI_Directed = GameObject.Find("UI_Directed");
    this.UI_Score = GameObject.Find("UI_Score");
    this.UI_Reward = GameObject.Find("UI_Reward");
    this.UI_MVP = GameObject.Find("UI_MVP");
    this.UI_Sweep = GameObject.Find("UI_Sweep");
    this.UI_Match_Result = GameObject.Find("UI_Match_Result");
    this.UI_Match_Other = GameObject.Find("UI_Match_Other");
    this.UI_Match_Record = GameObject.Find("UI_Match_Record");
    GlobalData.SetGameManager(this);
    // Sends an N_GAME_SCENE packet holding a single byte. It goes out before UpdateGameResult
    // sends its end-game request.
    this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
    this.NETMANAGER.Write.Serialize((byte) 8);
    this.NETMANAGER.Write.SerializeEnd();
    LeagueData mLeagueData = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
    int[] nTeamUID = null;
    int[] nTeamScore = null;
    int nWinPitcherUID = 0;
    int nLostPitcherUID = 0;
    int nSavePitcherUID = 0;
    // The lists are created before UpdateGameResult runs, because that method adds into
    // m_OtherTeamResult and may replace the other two.
    this.m_OtherTeamResult = new System.Collections.Generic.List<PlayerGameResult>();
    this.m_HomeResult = new System.Collections.Generic.List<PlayerGameResult>();
    this.m_AwayResult = new System.Collections.Generic.List<PlayerGameResult>();
    // Fills the out values from the simulator and sends the end-game request. The answer arrives
    // later in OnReceiveServerMessage, after Start has finished.
    this.UpdateGameResult(out nTeamUID, out nTeamScore, out nWinPitcherUID, out nLostPitcherUID, out nSavePitcherUID);
    if (BGMManager.Instance != null)
      BGMManager.Instance.PlayBGM();
    // UpdateGameResult allocates both arrays, so this test passes. In the regular season they stay
    // all zero if none of the round's five games involves the user's team.
    if (nTeamUID != null && nTeamScore != null)
    {
      this.eMatchTeamUID[0] = Utility.GetTeamUID((uint) nTeamUID[0]);
      this.eMatchTeamUID[1] = Utility.GetTeamUID((uint) nTeamUID[1]);
      GameObject textureHomeLogo = GameObject.Find("Texture_HomeLogo");
      GameObject textureAwayLogo = GameObject.Find("Texture_AwayLogo");
      GameObject textureAway = GameObject.Find("Texture_AWAY");
      GameObject textureHome = GameObject.Find("Texture_HOME");
      // The logo lookup takes the team enum value plus one; for example, enum value 3 is passed as
      // 4. Slot 0 feeds the away textures, and each texture is set only when the lookup finds one.
      Texture awayLogoTexture = Utility.GetTeamLogoTexture((uint) Utility.GetTeamUID((uint) nTeamUID[0]) + 1U, TEAM_LOGO_SIZE.eTLS_L);
      if (awayLogoTexture != null)
      {
        textureAwayLogo.GetComponent<UITexture>().mainTexture = awayLogoTexture;
        textureAway.GetComponent<UITexture>().mainTexture = awayLogoTexture;
      }
      Texture homeLogoTexture = Utility.GetTeamLogoTexture((uint) Utility.GetTeamUID((uint) nTeamUID[1]) + 1U, TEAM_LOGO_SIZE.eTLS_L);
      if (homeLogoTexture != null)
      {
        textureHomeLogo.GetComponent<UITexture>().mainTexture = homeLogoTexture;
        textureHome.GetComponent<UITexture>().mainTexture = homeLogoTexture;
      }
      // Home and away each have two sprite sets, one in the scene and one in the UI. They differ
      // only in the bool passed to SetScoreSprite.
      Utility.SetScoreSprite(nTeamScore[1], this.uiSprScoreHome, true);
      Utility.SetScoreSprite(nTeamScore[0], this.uiSprScoreAway, false);
      Utility.SetScoreSprite(nTeamScore[1], this.uiSprScoreHomeUI, true);
      Utility.SetScoreSprite(nTeamScore[0], this.uiSprScoreAwayUI, false);
      GameObject resultSprite = GameObject.Find("Sprite_Result");
      // Any nMyResult other than 0, 1 or 2 leaves the result sprite as it was.
      switch (this.nMyResult)
      {
        case 0:
          resultSprite.GetComponent<UISprite>().spriteName = "TXT_LOSE";
          break;
        case 1:
          resultSprite.GetComponent<UISprite>().spriteName = "TXT_WIN";
          break;
        case 2:
          resultSprite.GetComponent<UISprite>().spriteName = "TXT_DRAW";
          break;
      }
      // The MVP comes from the shared simulator. When it is null, bMvp stays false and
      // UpdateDirected skips the MVP step.
      PlayerCard mvpPlayer = GlobalData.m_PlayData.AIsimulator.GetMVPPlayer();
      if (mvpPlayer != null)
      {
        this.eMVPPlayerTeam = Utility.GetTeamUID(mvpPlayer.GetTeamID());
        this.nMVPPlayerCardUID = mvpPlayer.GetCardID();
        GameObject mvpCardPos = GameObject.Find("MVP_PlayerCardPos");
        // Each card prefab is parented first, then its local position and scale are reset, so it
        // sits on its anchor at unit size.
        GameObject mvpCard = Object.Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front")) as GameObject;
        PlayerCardDisplay2015.DisplayPlayerCard_Large(mvpCard, mvpPlayer, -1, -1);
        mvpCard.transform.parent = mvpCardPos.transform;
        mvpCard.transform.localPosition = Vector3.zero;
        mvpCard.transform.localScale = Vector3.one;
        GameObject dailyMvpCardPos = GameObject.Find("Daily_MVP_PlayerCardPos");
        GameObject dailyMvpCard = Object.Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Small")) as GameObject;
        PlayerCardDisplay2015.DisplayPlayerCard_Small(dailyMvpCard, mvpPlayer);
        dailyMvpCard.transform.parent = dailyMvpCardPos.transform;
        dailyMvpCard.transform.localPosition = Vector3.zero;
        dailyMvpCard.transform.localScale = Vector3.one;
        // Finds six label pairs by numbered names, from _1 to _6, and the branches below fill them
        // in that order.
        GameObject[] recordLabels = new GameObject[6];
        GameObject[] recordValueLabels = new GameObject[6];
        for (int index = 0; index < 6; ++index)
          recordLabels[index] = GameObject.Find("Label_Record_" + (index + 1).ToString());
        for (int index = 0; index < 6; ++index)
          recordValueLabels[index] = GameObject.Find("Label_RecordValue_" + (index + 1).ToString());
        // The headline rate uses season totals plus today's 35 record entries, added entry by
        // entry. For example, a stored total of 10 and a today value of 2 give 12.
        PlayerRecord playerRecord = new PlayerRecord();
        // For the user's team the totals come from the equipped card's total record; for any other
        // team they come from the league's LeaguePlayerData. If FindPlayerData fails, playerRecord
        // stays as constructed.
        if (Utility.GetTeamUID(mvpPlayer.GetTeamID()) == Utility.GetTeamUID(this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID))
        {
          PlayerCard equippedCard = this.LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipPlayerPlayerCardID(mvpPlayer.GetCardID());
          for (int index = 0; index < 35; ++index)
            playerRecord.m_Record[index] = equippedCard.GetTotalRecord().m_Record[index];
          for (int index = 0; index < 35; ++index)
            playerRecord.m_Record[index] += mvpPlayer.GetTodayRecord().m_Record[index];
        }
        else
        {
          LeaguePlayerData data = null;
          if (this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.FindPlayerData((int) mvpPlayer.GetCardID(), out data))
          {
            for (int index = 0; index < 35; ++index)
              playerRecord.m_Record[index] = data.m_TotalRecord[index];
            for (int index = 0; index < 35; ++index)
              playerRecord.m_Record[index] += mvpPlayer.GetTodayRecord().m_Record[index];
          }
        }
        // When the defense position is 1 or 101, the labels take pitching figures. Only the first
        // value, the ERA of the combined record with two decimals, spans the season; the other
        // five are today's values.
        if (mvpPlayer.GetDefensePosition() == 1 || mvpPlayer.GetDefensePosition() == 101)
        {
          recordLabels[0].GetComponent<UILabel>().text = "방어율";
          recordLabels[1].GetComponent<UILabel>().text = "피안타";
          recordLabels[2].GetComponent<UILabel>().text = "실점";
          recordLabels[3].GetComponent<UILabel>().text = "사사구";
          recordLabels[4].GetComponent<UILabel>().text = "탈삼진";
          recordLabels[5].GetComponent<UILabel>().text = "피홈런";
          recordValueLabels[0].GetComponent<UILabel>().text = string.Format("{0:F2}", playerRecord.GetERA());
          recordValueLabels[1].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS).ToString();
          recordValueLabels[2].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
          recordValueLabels[3].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
          recordValueLabels[4].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
          recordValueLabels[5].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN).ToString();
        }
        else
        {
          // Otherwise the labels take batting figures. The first value is the batting average of
          // the combined record with three decimals; at-bats, hits, home runs, RBI and steals come
          // from today only.
          recordLabels[0].GetComponent<UILabel>().text = "타율";
          recordLabels[1].GetComponent<UILabel>().text = "타수";
          recordLabels[2].GetComponent<UILabel>().text = "안타";
          recordLabels[3].GetComponent<UILabel>().text = "홈런";
          recordLabels[4].GetComponent<UILabel>().text = "타점";
          recordLabels[5].GetComponent<UILabel>().text = "도루";
          recordValueLabels[0].GetComponent<UILabel>().text = string.Format("{0:F3}", playerRecord.GetAVG());
          recordValueLabels[1].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecord().GetAB().ToString();
          recordValueLabels[2].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecord().GetHits().ToString();
          recordValueLabels[3].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
          recordValueLabels[4].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
          recordValueLabels[5].GetComponent<UILabel>().text = mvpPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
        }
        this.bMvp = true;
      }
      GameObject losePitcherLabel = GameObject.Find("Label_LosePitcher");
      GameObject savePitcherLabel = GameObject.Find("Label_SavePitcher");
      GameObject winPitcherLabel = GameObject.Find("Label_WinPitcher");
      // One card out-variable serves all three lookups. When a pitcher's UID is not found in the
      // card table, its label gets the fallback text instead of a name.
      BPlayerCard pitcherCard = null;
      BPlayerCardTBL bplayerCardTbl = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
      if (bplayerCardTbl.FindFromTBL((uint) nWinPitcherUID, out pitcherCard))
      {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(pitcherCard.m_UID, true);
        winPitcherLabel.GetComponent<UILabel>().text = "승리투수 : " + playerCardBaseInfo.GetName();
      }
      else
        winPitcherLabel.GetComponent<UILabel>().text = "승리투수 : 없음";
      if (bplayerCardTbl.FindFromTBL((uint) nLostPitcherUID, out pitcherCard))
      {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(pitcherCard.m_UID, true);
        losePitcherLabel.GetComponent<UILabel>().text = "패전투수 : " + playerCardBaseInfo.GetName();
      }
      else
        losePitcherLabel.GetComponent<UILabel>().text = "패전투수 : 없음";
      if (bplayerCardTbl.FindFromTBL((uint) nSavePitcherUID, out pitcherCard))
      {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(pitcherCard.m_UID, true);
        savePitcherLabel.GetComponent<UILabel>().text = "세이브 : " + playerCardBaseInfo.GetName();
      }
      else
        savePitcherLabel.GetComponent<UILabel>().text = "세이브 : 없음";
      // Reward = base + bonus for nMyResult + m_PlayCount × m_DirectPlayBonus, from the row keyed
      // by season. For example, 1000 + win bonus 500 + 3 × 100 = 1800. With no row, all three are
      // 0.
      BLeagueMatchResultTBL leagueMatchResultTbl = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL) as BLeagueMatchResultTBL;
      int baseReward = 0;
      int resultBonus = 0;
      int playBonus = 0;
      BLeagueMatchResult matchResultRow;
      if (leagueMatchResultTbl.FindFromTBL(mLeagueData.m_LeagueSeason, out matchResultRow))
      {
        baseReward = matchResultRow.m_Reward;
        switch (this.nMyResult)
        {
          case 0:
            resultBonus = matchResultRow.m_LoseBonus;
            break;
          case 1:
            resultBonus = matchResultRow.m_WinBonus;
            break;
          case 2:
            resultBonus = matchResultRow.m_DrawBonus;
            break;
        }
        playBonus = GlobalData.m_PlayData.AIsimulator.m_PlayCount * matchResultRow.m_DirectPlayBonus;
      }
      GameObject baseRewardLabel = GameObject.Find("Label_Reward_Base");
      GameObject resultRewardLabel = GameObject.Find("Label_Reward_Result");
      GameObject playRewardLabel = GameObject.Find("Label_Reward_Play");
      // BuildMoneyText formats each part separately. The same three values are then added into
      // nRewardPoint for the total shown in the last presentation step.
      baseRewardLabel.GetComponent<UILabel>().text = Utility.BuildMoneyText(baseReward) + "골드";
      resultRewardLabel.GetComponent<UILabel>().text = Utility.BuildMoneyText(resultBonus) + "골드";
      playRewardLabel.GetComponent<UILabel>().text = Utility.BuildMoneyText(playBonus) + "골드";
      this.nRewardPoint = baseReward + resultBonus + playBonus;
      // Looks up the user's next schedule entry with round + 1 and team enum + 1. When it exists
      // and its m_LeagueMax is 2, the sweep title label gets different text.
      BLeagueScheduleTBL scheduleTbl = GlobalData.GetTable(TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL) as BLeagueScheduleTBL;
      KBO_TEAM myTeam = Utility.GetTeamUID(this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
      BLeagueSchedule nextSchedule;
      if (scheduleTbl.FindFromTBL((byte) mLeagueData.m_LeagueType, (byte) (mLeagueData.m_LeagueRound + 1), (byte) ((int) myTeam + 1), out nextSchedule) && nextSchedule.m_LeagueMax == 2)
      {
        GameObject.Find("Label_Sweep").GetComponent<UILabel>().text = "위닝 시리즈 보너스";
      }
    }
    // Adds the tab buttons. The other-teams tab is left out in the postseason, and the first
    // button is created selected to match eCurrentUI's default.
    GameObject bottomButtonGrid = GameObject.Find("Grid_Bottom_Button");
    this.AddBottomMenuBtn("경기 결과", bottomButtonGrid, "OnMatchResultClicked", true);
    if (!mLeagueData.IsPostseason())
      this.AddBottomMenuBtn("타구장 결과", bottomButtonGrid, "OnMatchOtherTeamClicked", false);
    this.AddBottomMenuBtn("경기 기록", bottomButtonGrid, "OnMatchRecordClicked", false);
    bottomButtonGrid.GetComponent<UIGrid>().repositionNow = true;
    // These panels stay hidden until the server answer reaches OnEndLeagueGame, which turns on
    // UI_Directed and starts the presentation.
    this.UI_Directed.SetActive(false);
    this.UI_Center.SetActive(false);
    this.UI_Bottom.SetActive(false);
    this.UI_Bottom_R.SetActive(false);
  }

  /// <summary>
  /// Builds one toggle button in the bottom grid. Its click calls, through an EventDelegate, the
  /// method of this component named by _event, so the string must name a public method such as
  /// OnMatchResultClicked.
  /// </summary>
  private void AddBottomMenuBtn(string title, GameObject _grid, string _event, bool bSelected = false)
  {
    GameObject toggleObject = Object.Instantiate(Resources.Load("UI/League/UI_League_Toggle_MatchResult")) as GameObject;
    toggleObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, _event));
    toggleObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = title;
    toggleObject.GetComponent<UIToggle>().value = bSelected;
    // The grid's world position is copied into localPosition before parenting. The caller then
    // sets the grid's repositionNow, which lays the buttons out.
    toggleObject.transform.localPosition = _grid.transform.position;
    toggleObject.transform.parent = _grid.transform;
    toggleObject.transform.localScale = Vector3.one;
  }

  public override int GetClassType()
  {
    return 22;
  }

  /// <summary>
  /// In the postseason only the user's simulated game exists. In the regular season the loop walks
  /// the round's five games: it simulates the ones without the user, takes the user's from the
  /// shared simulator, and records each score and pitcher in the round's TeamRoundInfo entries.
  /// </summary>
  private void UpdateGameResult(out int[] nTeamUID, out int[] nTeamScore, out int nWinPitcherUID, out int nLostPitcherUID, out int nSavePitcherUID)
  {
    nTeamUID = new int[2];
    nTeamScore = new int[2];
    nWinPitcherUID = 0;
    nLostPitcherUID = 0;
    nSavePitcherUID = 0;
    int homeScore = 0;
    int awayScore = 0;
    KBO_TEAM myTeam = Utility.GetTeamUID(this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
    LeagueData mLeagueData = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
    if (mLeagueData.IsPostseason())
    {
      // The status, cast to SERIES_TYPE, selects the series, and m_LeagueRound selects the game
      // within it.
      E_LEAGUE_STATUS mLeagueStatus = mLeagueData.m_eLeagueStatus;
      TeamRoundInfo teamRoundInfo = mLeagueData.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE) mLeagueStatus)[mLeagueData.m_LeagueRound];
      System.Collections.Generic.List<PlayerGameResult> homeResult = null;
      System.Collections.Generic.List<PlayerGameResult> awayResult = null;
      GlobalData.m_PlayData.AIsimulator.GetTeamPlayResult(TEAM_TYPE.eTT_HOME, out homeResult);
      GlobalData.m_PlayData.AIsimulator.GetTeamPlayResult(TEAM_TYPE.eTT_VISITOR, out awayResult);
      // In the simulator m_Team[1] is the home side and m_Team[0] the away side. The out arrays
      // follow the same order: index 0 away, index 1 home.
      homeScore = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score;
      awayScore = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score;
      nTeamUID[0] = (int) teamRoundInfo.m_awayTeam;
      nTeamUID[1] = (int) teamRoundInfo.m_homeTeam;
      nTeamScore[0] = awayScore;
      nTeamScore[1] = homeScore;
      // Scores are stored as bytes, so each holds a value from 0 to 255.
      teamRoundInfo.m_homeTeamScore = (byte) homeScore;
      teamRoundInfo.m_awayTeamScore = (byte) awayScore;
      teamRoundInfo.m_winPitcher = GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
      teamRoundInfo.m_losePitcher = GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
      teamRoundInfo.m_savePitcher = GlobalData.m_PlayData.AIsimulator.GetSavePitcher();
      teamRoundInfo.m_result = true;
      nWinPitcherUID = (int) GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
      nLostPitcherUID = (int) GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
      nSavePitcherUID = (int) GlobalData.m_PlayData.AIsimulator.GetSavePitcher();
      bool isUserHome = Utility.GetTeamUID(teamRoundInfo.m_homeTeam) == myTeam;
      bool isUserAway = Utility.GetTeamUID(teamRoundInfo.m_awayTeam) == myTeam;
      this.m_HomeResult = homeResult;
      this.m_AwayResult = awayResult;
      this.bMyHomeGround = isUserHome;
      // Only the opponent's list goes to m_OtherTeamResult. The user's list stays in m_HomeResult
      // or m_AwayResult.
      this.m_OtherTeamResult.AddRange(isUserHome ? awayResult : homeResult);
      // Example: home 5, away 3 gives 1 when the user is home and 0 when away; equal scores give
      // 2.
      if (homeScore > awayScore)
        this.nMyResult = isUserHome ? 1 : 0;
      else if (homeScore < awayScore)
        this.nMyResult = isUserHome ? 0 : 1;
      else if (homeScore == awayScore)
        this.nMyResult = 2;
      // The answer returns as A_POSTSEASON_END_GAME, and the loading UI stays up until
      // OnEndLeagueGame hides it.
      this.LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._REQ_POSTSEASON_END_GAME(mLeagueData.m_LeagueRound);
      GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG(230176U));
    }
    else
    {
      // Captured here because _A_LEAGUE_END_GAME later overwrites m_eLeagueStatus with the
      // server's value.
      this.eBeforeStatus = mLeagueData.m_eLeagueStatus;
      RoundInfo roundInfo = mLeagueData.m_RoundInfo[mLeagueData.m_LeagueRound];
      this.m_OtherTeamResult.Clear();
      for (int game = 0; game < 5; ++game)
      {
        // A new simulation manager for each game keeps one simulated game's state out of the next.
        // The user's game does not use it.
        AISimulationManager simulationManager = new AISimulationManager();
        bool isUserGame = false;
        bool isUserHome = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[game].m_homeTeam) == myTeam;
        bool isUserAway = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[game].m_awayTeam) == myTeam;
        if (isUserHome || isUserAway)
        {
          isUserGame = true;
          this.bMyHomeGround = isUserHome;
        }
        if (!isUserGame)
        {
          simulationManager.Init();
          // The pitcher rotation fields are passed minus one, so a stored 1 becomes 0.
          simulationManager.Simulation(E_GAME_MODE.Season, roundInfo.m_TeamRoundInfo[game].m_homeTeam, roundInfo.m_TeamRoundInfo[game].m_awayTeam, isUserHome, isUserAway, roundInfo.m_TeamRoundInfo[game].m_homeTeamPitcherRot - 1, roundInfo.m_TeamRoundInfo[game].m_awayTeamPitcherRot - 1, out homeScore, out awayScore);
          System.Collections.Generic.List<PlayerGameResult> homeResult = null;
          System.Collections.Generic.List<PlayerGameResult> awayResult = null;
          simulationManager.GetTeamPlayResult(TEAM_TYPE.eTT_HOME, out homeResult);
          simulationManager.GetTeamPlayResult(TEAM_TYPE.eTT_VISITOR, out awayResult);
          // In a game without the user both flags are false, so the home and away lists are always
          // added here.
          if (!isUserHome)
          {
            for (int index = 0; index < homeResult.Count; ++index)
              this.m_OtherTeamResult.Add(homeResult[index]);
          }
          if (!isUserAway)
          {
            for (int index = 0; index < awayResult.Count; ++index)
              this.m_OtherTeamResult.Add(awayResult[index]);
          }
          roundInfo.m_TeamRoundInfo[game].m_homeTeamScore = (byte) homeScore;
          roundInfo.m_TeamRoundInfo[game].m_awayTeamScore = (byte) awayScore;
          roundInfo.m_TeamRoundInfo[game].m_winPitcher = simulationManager.GetWinPitcher();
          roundInfo.m_TeamRoundInfo[game].m_losePitcher = simulationManager.GetLosePitcher();
          roundInfo.m_TeamRoundInfo[game].m_savePitcher = simulationManager.GetSavePitcher();
        }
        else
        {
          System.Collections.Generic.List<PlayerGameResult> homeResult = null;
          System.Collections.Generic.List<PlayerGameResult> awayResult = null;
          GlobalData.m_PlayData.AIsimulator.GetTeamPlayResult(TEAM_TYPE.eTT_HOME, out homeResult);
          GlobalData.m_PlayData.AIsimulator.GetTeamPlayResult(TEAM_TYPE.eTT_VISITOR, out awayResult);
          // In the user's game only the opponent's list is added. The user's list is kept in
          // m_HomeResult or m_AwayResult for OnEndLeagueGame.
          if (!isUserHome)
          {
            for (int index = 0; index < homeResult.Count; ++index)
              this.m_OtherTeamResult.Add(homeResult[index]);
          }
          if (!isUserAway)
          {
            for (int index = 0; index < awayResult.Count; ++index)
              this.m_OtherTeamResult.Add(awayResult[index]);
          }
          homeScore = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score;
          awayScore = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score;
          this.m_HomeResult = homeResult;
          this.m_AwayResult = awayResult;
          if (homeScore > awayScore)
            this.nMyResult = isUserHome ? 1 : 0;
          else if (homeScore < awayScore)
            this.nMyResult = isUserHome ? 0 : 1;
          else if (homeScore == awayScore)
            this.nMyResult = 2;
          this.eSweepTeam = !isUserHome ? Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[game].m_homeTeam) : Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[game].m_awayTeam);
          // The out values are set only in the user's game, which is why Start may see zeros when
          // the user has no game this round.
          nTeamUID[0] = (int) roundInfo.m_TeamRoundInfo[game].m_awayTeam;
          nTeamUID[1] = (int) roundInfo.m_TeamRoundInfo[game].m_homeTeam;
          nTeamScore[0] = awayScore;
          nTeamScore[1] = homeScore;
          roundInfo.m_TeamRoundInfo[game].m_homeTeamScore = (byte) homeScore;
          roundInfo.m_TeamRoundInfo[game].m_awayTeamScore = (byte) awayScore;
          roundInfo.m_TeamRoundInfo[game].m_winPitcher = GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
          roundInfo.m_TeamRoundInfo[game].m_losePitcher = GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
          roundInfo.m_TeamRoundInfo[game].m_savePitcher = GlobalData.m_PlayData.AIsimulator.GetSavePitcher();
          nWinPitcherUID = (int) GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
          nLostPitcherUID = (int) GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
          nSavePitcherUID = (int) GlobalData.m_PlayData.AIsimulator.GetSavePitcher();
        }
      }
      // Sends the round and the simulator's play count. The answer returns as A_LEAGUE_END_GAME.
      this.LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._REQ_LEAGUE_END_GAME(mLeagueData.m_LeagueRound, GlobalData.m_PlayData.AIsimulator.m_PlayCount);
      GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG(230177U));
    }
  }

  /// <summary>
  /// A mouse release calls UpdateDirected at once. A pending Invoke is not cancelled here, and
  /// every call that passes the guard advances one step.
  /// </summary>
  private void Update()
  {
    if (!Input.GetMouseButtonUp(0))
      return;
    this.UpdateDirected();
  }

  /// <summary>
  /// Pops this scene before pushing the next. The error paths in OnReceiveServerMessage also call
  /// this method.
  /// </summary>
  public void OnNextButtonClicked()
  {
    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
    this.LEVEL_MANAGER.PopScene(true, false);
    LeagueData mLeagueData = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
    // When the league is finished, a postseason flag of 1 leads to PostSeasonResultScene, and
    // anything else to LeagueMonthResult.
    if (mLeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT)
    {
      if (mLeagueData.m_btPostSeason == 1)
        this.LEVEL_MANAGER.PushScene(GameScene.PostSeasonResultScene, false);
      else
        this.LEVEL_MANAGER.PushScene(GameScene.LeagueMonthResult, false);
    }
    else if (mLeagueData.IsPostseason())
    {
      // A postseason status after a game played in the pennant race means the last regular game
      // moved the league into the postseason, so the month result is shown first.
      if (this.eBeforeStatus != E_LEAGUE_STATUS.eLS_PENNANT_RACE)
        this.LEVEL_MANAGER.PushScene(GameScene.PostseasonMainScene, false);
      else
        this.LEVEL_MANAGER.PushScene(GameScene.LeagueMonthResult, false);
    }
    else if (this.bMonthEndGame)
      this.LEVEL_MANAGER.PushScene(GameScene.LeagueMonthResult, false);
    else
      this.LEVEL_MANAGER.PushScene(GameScene.LeagueMainScene, false);
  }

  public void OnConnectServer()
  {
  }

  public void OnDisconnectServer()
  {
  }

  /// <summary>
  /// Each answer is parsed only when the league network manager's handler returns true for it. Both
  /// the league and the postseason answers end in OnEndLeagueGame.
  /// </summary>
  public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
  {
    switch (pType)
    {
      case PROTOCAL_TYPE.A_LEAGUE_END_GAME:
        if (!this.LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
          break;
        int nLeagueRewardPoint = 0;
        byte btLeagueRoundNumber = 0;
        if (!this._A_LEAGUE_END_GAME(out nLeagueRewardPoint, out btLeagueRoundNumber))
        {
          // An error answer leaves as Next does; the screen would show no way out.
          this.OnNextButtonClicked();
          break;
        }
        this.OnEndLeagueGame(nLeagueRewardPoint, btLeagueRoundNumber);
        break;
      case PROTOCAL_TYPE.A_POSTSEASON_END_GAME:
        if (!this.LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
          break;
        int nPostseasonRewardPoint = 0;
        byte btPostseasonRoundNumber = 0;
        if (!this._A_POSTSEASON_END_GAME(out nPostseasonRewardPoint, out btPostseasonRoundNumber))
        {
          // An error answer leaves as Next does; the screen would show no way out.
          this.OnNextButtonClicked();
          break;
        }
        this.OnEndLeagueGame(nPostseasonRewardPoint, btPostseasonRoundNumber);
        break;
    }
  }

  /// <summary>
  /// Reads in the order the server writes: error byte, status byte, series rank byte, round byte,
  /// reward Int32, card count byte, per card UInt32, UInt32, byte, byte and float, then four Int32
  /// item counts. With an error code, nothing more is read.
  /// </summary>
  private bool _A_POSTSEASON_END_GAME(out int nRewardPoint, out byte btRoundNumber)
  {
    byte errorCode = this.NETMANAGER.Read.ReadByte();
    if (errorCode != 0)
    {
      btRoundNumber = 0;
      nRewardPoint = 0;
      Debug.LogError("ERROR : _ANS_POSTSEASON_END_GAME() error code : " + errorCode);
      return false;
    }
    Debug.Log(" ");
    Debug.Log("-------------------     _ANS_POSTSEASON_END_GAME     ------------------------------------");
    LeagueData mLeagueData = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
    // The old status is needed below to tell which series ended, because the next line replaces
    // it.
    E_LEAGUE_STATUS previousStatus = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus;
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueOnGameStatus = E_LEAGUE_GAME_STATUS.eLGS_BEFORE_START;
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus = (E_LEAGUE_STATUS) this.NETMANAGER.Read.ReadByte();
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btLeagueSeriesRank = this.NETMANAGER.Read.ReadByte();
    btRoundNumber = this.NETMANAGER.Read.ReadByte();
    nRewardPoint = this.NETMANAGER.Read.ReadInt32();
    // When the league is finished, a Korean series ending takes CalcSeriesAdvance and any other
    // series takes CalcPostseasonSimulation. When the status only advanced, the next series is
    // rebuilt from the finished series' advancing team and the new series' high-rank team.
    if (this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT)
    {
      if (previousStatus == E_LEAGUE_STATUS.eLS_KOREAN_SERIES)
        mLeagueData.m_PostSeasonInfo.CalcSeriesAdvance(SERIES_TYPE.eST_KOREAN_SERIES);
      else
        mLeagueData.m_PostSeasonInfo.CalcPostseasonSimulation((SERIES_TYPE) previousStatus);
    }
    else if (previousStatus < this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus)
    {
      PostseasonAdvanceInfo finishedSeriesAdvance = mLeagueData.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE) previousStatus);
      uint uiAdvanceTeamUid = finishedSeriesAdvance.m_uiAdvanceTeamUID;
      PostseasonAdvanceInfo nextSeriesAdvance = mLeagueData.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE) this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus);
      mLeagueData.m_PostSeasonInfo.RestructureSeries((SERIES_TYPE) this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus, nextSeriesAdvance.m_uiHighRankTeamUID, uiAdvanceTeamUid);
    }
    // Only a positive reward is applied to the game points.
    if (0 < nRewardPoint)
      this.LEVEL_MANAGER.UpdateGamePoint(nRewardPoint);
    // Every card's five fields are read even when the card is not found, so the following reads
    // stay in step with the stream.
    byte cardCount = this.NETMANAGER.Read.ReadByte();
    for (int index = 0; index < cardCount; ++index)
    {
      uint _CustomCount = this.NETMANAGER.Read.ReadUInt32();
      uint _CardID = this.NETMANAGER.Read.ReadUInt32();
      byte condition = this.NETMANAGER.Read.ReadByte();
      byte stamina = this.NETMANAGER.Read.ReadByte();
      float _CurrentPlayerExp = this.NETMANAGER.Read.ReadFloat();
      PlayerCard playerCard = this.LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(_CardID);
      if (playerCard == null)
      {
        Debug.LogError("ERROR : _ANS_LEAGUE_END_GAME() not find player " + _CardID);
      }
      else
      {
        playerCard.SetCondition(condition);
        playerCard.SetLeagueStamina(stamina);
        playerCard.SetCurrentExp(_CurrentPlayerExp);
      }
    }
    // The four counts are read in stream order and passed together to DecreaseEquipItem.
    int[] nAllItemEachCount = new int[4]
    {
      this.NETMANAGER.Read.ReadInt32(),
      this.NETMANAGER.Read.ReadInt32(),
      this.NETMANAGER.Read.ReadInt32(),
      this.NETMANAGER.Read.ReadInt32()
    };
    GlobalData.DecreaseEquipItem(nAllItemEachCount);
    return true;
  }

  /// <summary>
  /// Reads error, status, pennant rank, round, postseason flag, reward Int32, bonus Int32, sweep
  /// byte, then the card block. The status is stored only after every header field is read.
  /// </summary>
  private bool _A_LEAGUE_END_GAME(out int nRewardPoint, out byte btRoundNumber)
  {
    byte errorCode = this.NETMANAGER.Read.ReadByte();
    if (errorCode != 0)
    {
      nRewardPoint = 0;
      btRoundNumber = 0;
      Debug.LogError("ERROR : _ANS_LEAGUE_END_GAME() error code : " + errorCode);
      return false;
    }
    E_LEAGUE_STATUS leagueStatus = (E_LEAGUE_STATUS) this.NETMANAGER.Read.ReadByte();
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btPennentRaceSeriesRank = this.NETMANAGER.Read.ReadByte();
    btRoundNumber = this.NETMANAGER.Read.ReadByte();
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btPostSeason = this.NETMANAGER.Read.ReadByte();
    // This out parameter shadows the field of the same name. The field keeps Start's computed
    // reward, and only nBonusPoint and btSweep are stored on the object.
    nRewardPoint = this.NETMANAGER.Read.ReadInt32();
    this.nBonusPoint = this.NETMANAGER.Read.ReadInt32();
    this.btSweep = this.NETMANAGER.Read.ReadByte();
    // The returned reward includes the bonus. For example, 1500 + 300 gives 1800, which goes to
    // UpdateGamePoint and to the caller's reward label.
    nRewardPoint = nRewardPoint + this.nBonusPoint;
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus = leagueStatus;
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueOnGameStatus = E_LEAGUE_GAME_STATUS.eLGS_BEFORE_START;
    if (nRewardPoint > 0)
      this.LEVEL_MANAGER.UpdateGamePoint(nRewardPoint);
    // The card block has the same layout as in the postseason answer. Unknown cards are logged and
    // skipped, but their fields are still read.
    byte cardCount = this.NETMANAGER.Read.ReadByte();
    for (int index = 0; index < cardCount; ++index)
    {
      uint _CustomCount = this.NETMANAGER.Read.ReadUInt32();
      uint _CardID = this.NETMANAGER.Read.ReadUInt32();
      byte condition = this.NETMANAGER.Read.ReadByte();
      byte stamina = this.NETMANAGER.Read.ReadByte();
      float _CurrentPlayerExp = this.NETMANAGER.Read.ReadFloat();
      PlayerCard playerCard = this.LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(_CardID);
      if (playerCard == null)
      {
        Debug.LogError("ERROR : _ANS_LEAGUE_END_GAME() not find player " + _CardID);
      }
      else
      {
        playerCard.SetCondition(condition);
        playerCard.SetLeagueStamina(stamina);
        playerCard.SetCurrentExp(_CurrentPlayerExp);
      }
    }
    Debug.Log(" ");
    Debug.Log("-------------------     _ANS_LEAGUE_END_GAME     ------------------------------------");
    Debug.Log("Game Reward : " + nRewardPoint);
    // Logs the status only when its numeric value is 2 or more.
    if ((uint) leagueStatus >= 2U)
      Debug.Log("PostSeason Advance : " + leagueStatus);
    return true;
  }

  /// <summary>
  /// Starts the presentation like OnEndLeagueGame, but advances the round with IncRoundNumber
  /// instead of taking a round number from the server, and updates no standings or player results.
  /// </summary>
  private void OnEndPostSeasonGame(int nRewardPoint)
  {
    GameUI.ActiveLoadingUI(false, string.Empty);
    this.bDirection = true;
    this.UI_Center.SetActive(false);
    this.UI_Bottom.SetActive(false);
    this.UI_Bottom_R.SetActive(false);
    this.UI_Directed.SetActive(true);
    GameObject.Find("Label_RewardGold").GetComponent<UILabel>().text = Utility.BuildMoneyText(nRewardPoint) + "골드";
    this.UpdateDirected();
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IncRoundNumber();
  }

  /// <summary>
  /// Hides the loading UI, shows UI_Directed and runs presentation step 0 at once. The reward label
  /// gets the server's reward, which already includes the bonus.
  /// </summary>
  private void OnEndLeagueGame(int nRewardPoint, byte btRoundNumber)
  {
    GameUI.ActiveLoadingUI(false, string.Empty);
    this.bDirection = true;
    this.UI_Match_Other.SetActive(false);
    this.UI_Match_Record.SetActive(false);
    this.UI_Center.SetActive(true);
    this.UI_Center.SetActive(false);
    this.UI_Bottom.SetActive(false);
    this.UI_Bottom_R.SetActive(false);
    this.UI_Directed.SetActive(true);
    GameObject.Find("Label_RewardGold").GetComponent<UILabel>().text = Utility.BuildMoneyText(nRewardPoint) + "골드";
    this.UpdateDirected();
    if (!this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason())
    {
      KBO_TEAM myTeam = Utility.GetTeamUID(this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
      byte leagueRound = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
      RoundInfo roundInfo = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_RoundInfo[leagueRound];
      // For each of the round's five games this finds both teams among the 10 ranking entries.
      // Both must be present, and both get UpdateResult with the same arguments.
      for (int game = 0; game < 5; ++game)
      {
        TeamRoundInfo teamRoundInfo = roundInfo.m_TeamRoundInfo[game];
        LeagueTeamRanking homeRanking = null;
        LeagueTeamRanking awayRanking = null;
        for (int rank = 0; rank < 10; ++rank)
        {
          if (this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[rank].m_team == Utility.GetTeamUID(teamRoundInfo.m_homeTeam))
            homeRanking = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[rank];
          else if (this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[rank].m_team == Utility.GetTeamUID(teamRoundInfo.m_awayTeam))
            awayRanking = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRanking[rank];
        }
        homeRanking.UpdateResult(homeRanking.m_team, awayRanking.m_team, teamRoundInfo.m_homeTeamScore, teamRoundInfo.m_awayTeamScore);
        awayRanking.UpdateResult(homeRanking.m_team, awayRanking.m_team, teamRoundInfo.m_homeTeamScore, teamRoundInfo.m_awayTeamScore);
        // The popup flag is set when the user's team, home or away, shows an m_Successive of
        // exactly -5 after the update.
        if (myTeam == homeRanking.m_team && homeRanking.m_Successive == -5)
          this.bSmartPopup = true;
        if (myTeam == awayRanking.m_team && awayRanking.m_Successive == -5)
          this.bSmartPopup = true;
      }
    }
    // Other teams' results are applied first with false, then the list is cleared, and the user's
    // side is applied with true.
    this.LEVEL_MANAGER.m_GameDataStorage.UpdateLeagueGamePlayerResult(this.m_OtherTeamResult, false, this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason());
    this.m_OtherTeamResult.Clear();
    this.LEVEL_MANAGER.m_GameDataStorage.UpdateLeagueGamePlayerResult(this.bMyHomeGround ? this.m_HomeResult : this.m_AwayResult, true, this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsPostseason());
    // The round number from the server replaces the current one. OnMatchOtherTeamClicked then
    // reads m_LeagueRound - 1 as the round just played.
    this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = btRoundNumber;
    if (this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus != E_LEAGUE_STATUS.eLS_PENNANT_RACE)
      return;
    // Compares the month of the played round, btRoundNumber - 1, with the next one; for example,
    // round 12 compares round 11 with round 12. A round number of 0 makes the byte cast wrap to
    // 255.
    byte playedRoundMonth = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetLeagueMonthFromRound((byte) (btRoundNumber - 1));
    byte nextRoundMonth = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetLeagueMonthFromRound(btRoundNumber);
    this.bMonthEndGame = playedRoundMonth != nextRoundMonth;
  }

  /// <summary>
  /// Stages: 0 score, 1 MVP when bMvp is set, 2 sweep when btSweep &gt; 0, 3 reward, 4 summary.
  /// Each stage schedules the next after 2.2 s. For example, with no MVP and btSweep 1 the order is
  /// 0, 2, 3, 4.
  /// </summary>
  private void UpdateDirected()
  {
    if (!this.bDirection || this.btDirectedStep > 4)
      return;
    switch (this.btDirectedStep)
    {
      case 0:
        this.Eff_Score.SetActive(true);
        this.Eff_Reward.SetActive(false);
        this.Eff_MVP.SetActive(false);
        this.Eff_Sweep.SetActive(false);
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
        this.UI_Score.SetActive(true);
        this.UI_Reward.SetActive(false);
        this.UI_MVP.SetActive(false);
        this.UI_Sweep.SetActive(false);
        if (this.bMvp)
          this.btDirectedStep = 1;
        else if (this.btSweep > 0)
          this.btDirectedStep = 2;
        else
          this.btDirectedStep = 3;
        this.Invoke("UpdateDirected", 2.2f);
        break;
      case 1:
        this.Eff_Score.SetActive(false);
        this.Eff_Reward.SetActive(false);
        this.Eff_MVP.SetActive(true);
        this.Eff_Sweep.SetActive(false);
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
        this.UI_Score.SetActive(false);
        this.UI_MVP.SetActive(true);
        this.UI_Sweep.SetActive(false);
        this.UI_Reward.SetActive(false);
        if (this.btSweep > 0)
          this.btDirectedStep = 2;
        else
          this.btDirectedStep = 3;
        this.Invoke("UpdateDirected", 2.2f);
        break;
      case 2:
        this.Eff_Score.SetActive(false);
        this.Eff_Reward.SetActive(false);
        this.Eff_MVP.SetActive(false);
        this.Eff_Sweep.SetActive(true);
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
        this.UI_Score.SetActive(false);
        this.UI_MVP.SetActive(false);
        this.UI_Sweep.SetActive(true);
        this.UI_Reward.SetActive(false);
        GameObject winningSprite = GameObject.Find("Winning_Sprite");
        GameObject sweepSprite = GameObject.Find("Sweep_Sprite");
        GameObject sweepGrid = GameObject.Find("Sweep_Grid");
        // btSweep 1 gives two logos and hides the sweep sprite. Any other non-zero value gives
        // three logos and hides the winning sprite.
        int logoCount = this.btSweep == 1 ? 2 : 3;
        switch (logoCount)
        {
          case 2:
            sweepSprite.SetActive(false);
            break;
          case 3:
            winningSprite.SetActive(false);
            break;
        }
        // Every logo uses eSweepTeam's texture with the same plus-one lookup as Start. They are
        // added to the grid and laid out by Reposition.
        Texture teamLogoTexture = Utility.GetTeamLogoTexture((uint) this.eSweepTeam + 1U, TEAM_LOGO_SIZE.eTLS_L);
        for (int index = 0; index < logoCount; ++index)
        {
          GameObject sweepLogo = Object.Instantiate(Resources.Load("UI/League/UI_League_Texture_sweep")) as GameObject;
          sweepLogo.GetComponent<UITexture>().mainTexture = teamLogoTexture;
          sweepLogo.transform.localPosition = sweepGrid.transform.position;
          sweepLogo.transform.parent = sweepGrid.transform;
          sweepLogo.transform.localScale = Vector3.one;
        }
        sweepGrid.GetComponent<UIGrid>().Reposition();
        this.btDirectedStep = 3;
        this.Invoke("UpdateDirected", 2.2f);
        break;
      case 3:
        this.Eff_Score.SetActive(false);
        this.Eff_Reward.SetActive(true);
        this.Eff_MVP.SetActive(false);
        this.Eff_Sweep.SetActive(false);
        this.UI_Score.SetActive(false);
        this.UI_MVP.SetActive(false);
        this.UI_Sweep.SetActive(false);
        this.UI_Reward.SetActive(true);
        this.btDirectedStep = 4;
        this.Invoke("UpdateDirected", 2.2f);
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_GET_GOLD);
        break;
      case 4:
        this.Eff_Score.SetActive(false);
        this.Eff_Reward.SetActive(false);
        this.Eff_MVP.SetActive(false);
        this.Eff_Sweep.SetActive(false);
        this.UI_Center.SetActive(true);
        this.UI_Bottom.SetActive(true);
        this.UI_Bottom_R.SetActive(true);
        this.UI_Directed.SetActive(false);
        // With no sweep, both sweep labels are hidden when they can be found. Otherwise the sweep
        // reward label shows the server's bonus.
        if (this.btSweep == 0)
        {
          GameObject sweepRewardLabel = GameObject.Find("Label_Reward_Sweep");
          GameObject sweepLabel = GameObject.Find("Label_Sweep");
          if (sweepRewardLabel != null)
            sweepRewardLabel.SetActive(false);
          if (sweepLabel != null)
            sweepLabel.SetActive(false);
        }
        else
        {
          GameObject sweepRewardLabel = GameObject.Find("Label_Reward_Sweep");
          if (sweepRewardLabel != null)
            sweepRewardLabel.GetComponent<UILabel>().text = Utility.BuildMoneyText(this.nBonusPoint) + "골드";
        }
        int userVipPoint = this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint;
        // Finds the VIP row for the user's VIP point value. The loop below reads its five benefit
        // slots.
        BCommonVipData bcommonVipData = (this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_VIP_TBL) as BCommonVipTBL).FindFromTBLFromUID(userVipPoint);
        float vipBonusRate = 0.0f;
        // Only the first of the five VIP benefit slots with type 2 counts. Its value is a
        // percentage. With none, vipBonusRate stays 0 and the VIP group stays hidden.
        for (int index = 0; index < 5; ++index)
        {
          if (bcommonVipData.m_nBenefitType[index] == 2)
          {
            vipBonusRate = bcommonVipData.m_nBenefitValue[index] * 0.01f;
            this.VIP_Group.SetActive(true);
            this.VIP_Class_Number.GetComponent<UISprite>().spriteName = "vip_" + bcommonVipData.m_nUID;
            break;
          }
          this.VIP_Group.SetActive(false);
        }
        // VIP bonus = Ceil(rate × (reward + bonus)). For example, a benefit value of 10 gives 0.1,
        // and 1800 + 300 = 2100 gives 210, for a total of 2310. 2105 would give 210.5, which
        // rounds up to 211.
        int vipBonus = (int) Mathf.Ceil(vipBonusRate * (this.nRewardPoint + this.nBonusPoint));
        GameObject.Find("Label_Reward_Total").GetComponent<UILabel>().text = Utility.BuildMoneyText(this.nRewardPoint + this.nBonusPoint + vipBonus) + "골드";
        // Clearing bDirection and moving to step 5 makes later clicks and any pending Invoke
        // return at the guard.
        this.bDirection = false;
        this.btDirectedStep = 5;
        if (!this.bSmartPopup)
          break;
        // The popup is created only in this last step and hung under "UI Root" at unit scale and
        // origin.
        this.uiSmartPopup = Object.Instantiate(Resources.Load("UI/UISmartPopup")) as GameObject;
        this.uiSmartPopup.GetComponent<UISmartPopup>().InitUISmartPopup("시즌모드 5연패!!");
        this.uiSmartPopup.transform.parent = GameObject.Find("UI Root").transform;
        this.uiSmartPopup.transform.localScale = Vector3.one;
        this.uiSmartPopup.transform.localPosition = Vector3.zero;
        break;
    }
  }

  /// <summary>
  /// Destroys the popup when one exists. It returns false in both cases.
  /// </summary>
  public override bool OnBackButton()
  {
    if (this.uiSmartPopup == null)
      return false;
    Object.Destroy(this.uiSmartPopup);
    return false;
  }

  /// <summary>
  /// Walks back checkCount rounds from nCurrentRound. In each of these rounds, the user's games
  /// must have enemyTeamID on the given side with the user winning. For example, round 5 with count
  /// 3 checks rounds 5, 4 and 3.
  /// </summary>
  private bool CheckSweep(int nCurrentRound, TEAM_TYPE enemyTeamType, uint myTeamID, uint enemyTeamID, int checkCount)
  {
    // With fewer rounds than checkCount, the check fails at once.
    if (nCurrentRound < checkCount)
      return false;
    int round = nCurrentRound;
    for (int index = 0; index < checkCount; ++index)
    {
      if (round < 0)
        return false;
      for (int idx = 0; idx < 5; ++idx)
      {
        TeamRoundInfo teamRoundInfo = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_RoundInfo[round].m_TeamRoundInfo[idx];
        // Games without the user's team are skipped, so such rounds pass. The user's team is
        // compared through GetTeamUID, the enemy through its raw ID.
        if (Utility.GetTeamUID(teamRoundInfo.m_homeTeam) == Utility.GetTeamUID(myTeamID) || Utility.GetTeamUID(teamRoundInfo.m_awayTeam) == Utility.GetTeamUID(myTeamID))
        {
          switch (enemyTeamType)
          {
            // With the enemy away, the user needs the higher home score. With the enemy at home,
            // the away score must be higher.
            case TEAM_TYPE.eTT_VISITOR:
              if (teamRoundInfo.m_awayTeam != enemyTeamID)
                return false;
              if (teamRoundInfo.m_awayTeamScore >= teamRoundInfo.m_homeTeamScore)
                return false;
              break;
            case TEAM_TYPE.eTT_HOME:
              if (teamRoundInfo.m_homeTeam != enemyTeamID)
                return false;
              if (teamRoundInfo.m_awayTeamScore <= teamRoundInfo.m_homeTeamScore)
                return false;
              break;
          }
        }
      }
      --round;
    }
    return true;
  }

  /// <summary>
  /// The select sound plays even when the tab is already open. Only the panel visibility changes,
  /// and nothing is rebuilt.
  /// </summary>
  public void OnMatchResultClicked()
  {
    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
    if (this.eCurrentUI == LeagueMatchResult.E_LEAGUE_MATCH_RESULT_UI.eLMRU_RESULT)
      return;
    this.eCurrentUI = LeagueMatchResult.E_LEAGUE_MATCH_RESULT_UI.eLMRU_RESULT;
    this.UI_Match_Result.SetActive(true);
    this.UI_Match_Other.SetActive(false);
    this.UI_Match_Record.SetActive(false);
  }

  /// <summary>
  /// The grid is cleared and rebuilt each time the tab is entered. It uses m_LeagueRound - 1
  /// because OnEndLeagueGame has already moved the round to the next one.
  /// </summary>
  public void OnMatchOtherTeamClicked()
  {
    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
    if (this.eCurrentUI == LeagueMatchResult.E_LEAGUE_MATCH_RESULT_UI.eLMRU_OTHER)
      return;
    this.eCurrentUI = LeagueMatchResult.E_LEAGUE_MATCH_RESULT_UI.eLMRU_OTHER;
    this.UI_Match_Result.SetActive(false);
    this.UI_Match_Other.SetActive(true);
    this.UI_Match_Record.SetActive(false);
    GameObject otherMatchGrid = GameObject.Find("UI_Grid_OtherMatch");
    Utility.ClearGridList(otherMatchGrid.GetComponent<UIGrid>());
    LeagueData mLeagueData = this.LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
    int playedRound = mLeagueData.m_LeagueRound - 1;
    RoundInfo roundInfo = mLeagueData.m_RoundInfo[playedRound];
    KBO_TEAM myTeam = Utility.GetTeamUID(this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
    BTeamTBL teamTbl = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
    BCommonGroundTBL groundTbl = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
    BPlayerCard pitcherCard = null;
    BPlayer outPlayer = null;
    BPlayerCardTBL bplayerCardTbl = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
    BPlayerTBL playerTbl = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
    for (int index = 0; index < 5; ++index)
    {
      bool isUserHome = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[index].m_homeTeam) == myTeam;
      bool isUserAway = Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[index].m_awayTeam) == myTeam;
      // A row is made only for games without the user's team.
      if (!isUserHome && !isUserAway)
      {
        GameObject matchRow = Object.Instantiate(Resources.Load("UI/League/UI_League_OtherMatchResult")) as GameObject;
        GameObject awayScoreLabel = matchRow.transform.FindChild("AwayGroup/Label_Score").gameObject;
        GameObject awayPitcherLabel = matchRow.transform.FindChild("AwayGroup/Label_Pitcher").gameObject;
        GameObject homeScoreLabel = matchRow.transform.FindChild("HomeGroup/Label_Score").gameObject;
        GameObject homePitcherLabel = matchRow.transform.FindChild("HomeGroup/Label_Pitcher").gameObject;
        awayScoreLabel.GetComponent<UILabel>().text = roundInfo.m_TeamRoundInfo[index].m_awayTeamScore.ToString();
        homeScoreLabel.GetComponent<UILabel>().text = roundInfo.m_TeamRoundInfo[index].m_homeTeamScore.ToString();
        GameObject awayLogoObject = matchRow.transform.FindChild("AwayGroup/Texture").gameObject;
        GameObject homeLogoObject = matchRow.transform.FindChild("HomeGroup/Texture").gameObject;
        Texture awayLogoTexture = Utility.GetTeamLogoTexture((uint) Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[index].m_awayTeam) + 1U, TEAM_LOGO_SIZE.eTLS_L);
        if (awayLogoTexture != null)
          awayLogoObject.GetComponent<UITexture>().mainTexture = awayLogoTexture;
        Texture homeLogoTexture = Utility.GetTeamLogoTexture((uint) Utility.GetTeamUID(roundInfo.m_TeamRoundInfo[index].m_homeTeam) + 1U, TEAM_LOGO_SIZE.eTLS_L);
        if (homeLogoTexture != null)
          homeLogoObject.GetComponent<UITexture>().mainTexture = homeLogoTexture;
        string awayPitcherName = string.Empty;
        string homePitcherName = string.Empty;
        // The winning side's label gets the win pitcher and the losing side's the lose pitcher.
        // With equal scores both names stay empty. A name is set only when both the card table and
        // the player table find it.
        if (roundInfo.m_TeamRoundInfo[index].m_awayTeamScore < roundInfo.m_TeamRoundInfo[index].m_homeTeamScore)
        {
          if (bplayerCardTbl.FindFromTBL(roundInfo.m_TeamRoundInfo[index].m_winPitcher, out pitcherCard) && playerTbl.FindFromTBL(pitcherCard.m_PlayerUID, out outPlayer))
            homePitcherName = outPlayer.m_Name;
          if (bplayerCardTbl.FindFromTBL(roundInfo.m_TeamRoundInfo[index].m_losePitcher, out pitcherCard) && playerTbl.FindFromTBL(pitcherCard.m_PlayerUID, out outPlayer))
            awayPitcherName = outPlayer.m_Name;
        }
        if (roundInfo.m_TeamRoundInfo[index].m_awayTeamScore > roundInfo.m_TeamRoundInfo[index].m_homeTeamScore)
        {
          if (bplayerCardTbl.FindFromTBL(roundInfo.m_TeamRoundInfo[index].m_winPitcher, out pitcherCard) && playerTbl.FindFromTBL(pitcherCard.m_PlayerUID, out outPlayer))
            awayPitcherName = outPlayer.m_Name;
          if (bplayerCardTbl.FindFromTBL(roundInfo.m_TeamRoundInfo[index].m_losePitcher, out pitcherCard) && playerTbl.FindFromTBL(pitcherCard.m_PlayerUID, out outPlayer))
            homePitcherName = outPlayer.m_Name;
        }
        awayPitcherLabel.GetComponent<UILabel>().text = awayPitcherName;
        homePitcherLabel.GetComponent<UILabel>().text = homePitcherName;
        GameObject stadiumLabel = matchRow.transform.FindChild("Label_Stadium").gameObject;
        stadiumLabel.GetComponent<UILabel>().text = string.Empty;
        // The stadium label is cleared first and filled only when both the home team and its
        // ground are found.
        BTeam homeTeam;
        if (teamTbl.FindFromTBL(roundInfo.m_TeamRoundInfo[index].m_homeTeam, out homeTeam))
        {
          BCommonGround homeGround;
          if (groundTbl.FindFromTBL(homeTeam.m_HomeGround, out homeGround))
            stadiumLabel.GetComponent<UILabel>().text = homeGround.m_Name;
        }
        // The row goes to the origin before parenting. Setting the grid's repositionNow after the
        // loop lays the rows out.
        matchRow.transform.position = Vector3.zero;
        matchRow.transform.parent = otherMatchGrid.transform;
        matchRow.transform.localScale = Vector3.one;
      }
    }
    otherMatchGrid.GetComponent<UIGrid>().repositionNow = true;
  }

  /// <summary>
  /// The user counts as home unless away slot 0 holds the user's team. The record tab opens on the
  /// user's own side (1 home, 0 away) with batters.
  /// </summary>
  public void OnMatchRecordClicked()
  {
    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
    if (this.eCurrentUI == LeagueMatchResult.E_LEAGUE_MATCH_RESULT_UI.eLMRU_RECORD)
      return;
    bool isUserHome = true;
    if (this.eMatchTeamUID[0] == Utility.GetTeamUID(this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID))
      isUserHome = false;
    this.btTeamRecordType = isUserHome ? (byte) 1 : (byte) 0;
    this.btPositionRecordType = 0;
    this.eCurrentUI = LeagueMatchResult.E_LEAGUE_MATCH_RESULT_UI.eLMRU_RECORD;
    this.UI_Match_Result.SetActive(false);
    this.UI_Match_Other.SetActive(false);
    this.UI_Match_Record.SetActive(true);
    this.UpdateScoreBoard();
    this.UpdatePlayerRecord();
  }

  /// <summary>
  /// Clears the record grid and rebuilds one row per player of the simulator team at
  /// btTeamRecordType. The header texts depend on btPositionRecordType.
  /// </summary>
  private void UpdatePlayerRecord()
  {
    GameObject[] headerLabels = new GameObject[9];
    for (int index = 0; index < 9; ++index)
      headerLabels[index] = GameObject.Find("Label_Record_Name_" + (index + 1).ToString());
    GameObject orderHeader = GameObject.Find("Label_No");
    GameObject positionHeader = GameObject.Find("Label_Position");
    GameObject nameHeader = GameObject.Find("Label_Name");
    positionHeader.GetComponent<UILabel>().text = "포지션";
    nameHeader.GetComponent<UILabel>().text = "선수 이름";
    GameObject recordGrid = GameObject.Find("UI_PlayerRecord_Grid");
    GameObject scrollView = GameObject.Find("UI_PlayerRecord_ScrollView");
    Utility.ClearGridList(recordGrid.GetComponent<UIGrid>());
    string[] headers = null;
    switch (this.btPositionRecordType)
    {
      case 0:
        orderHeader.GetComponent<UILabel>().text = "타순";
        headers = new string[9]
        {
          "타율",
          "타수",
          "안타",
          "홈런",
          "타점",
          "득점",
          "사사구",
          "도루",
          "에러"
        };
        System.Collections.Generic.List<AIPlayerResultClass> batters = null;
        // m_Team is indexed by btTeamRecordType, so 0 lists the away side and 1 the home side.
        GlobalData.m_PlayData.AIsimulator.m_Team[this.btTeamRecordType].GetPlayerListBatter(out batters);
        for (int index = 0; index < batters.Count; ++index)
        {
          PlayerCard playerCardInfo = batters[index].m_PlayerData.GetPlayerCardInfo();
          BPlayerCardBaseInfo playerCardBaseInfo = batters[index].m_PlayerData.GetPlayerCardBaseInfo();
          bool isMvp = false;
          // A row is marked MVP only when both its card ID and its team match the MVP stored in
          // Start.
          if (playerCardInfo.GetCardID() == this.nMVPPlayerCardUID && Utility.GetTeamUID(playerCardInfo.GetTeamID()) == this.eMVPPlayerTeam)
            isMvp = true;
          this.SetPlayerCardRecordBatter(recordGrid, playerCardInfo, playerCardBaseInfo, isMvp, batters[index].bStarting);
        }
        break;
      case 1:
        orderHeader.GetComponent<UILabel>().text = "No.";
        headers = new string[9]
        {
          "방어율",
          "투구수",
          "이닝",
          "피안타",
          "실점",
          "사사구",
          "탈삼진",
          "피홈런",
          "에러"
        };
        System.Collections.Generic.List<AIPlayerResultClass> pitchers = null;
        GlobalData.m_PlayData.AIsimulator.m_Team[this.btTeamRecordType].GetPlayerListPitcher(out pitchers);
        for (int index = 0; index < pitchers.Count; ++index)
        {
          PlayerCard playerCardInfo = pitchers[index].m_PlayerData.GetPlayerCardInfo();
          BPlayerCardBaseInfo playerCardBaseInfo = pitchers[index].m_PlayerData.GetPlayerCardBaseInfo();
          bool isMvp = false;
          if (playerCardInfo.GetCardID() == this.nMVPPlayerCardUID && Utility.GetTeamUID(playerCardInfo.GetTeamID()) == this.eMVPPlayerTeam)
            isMvp = true;
          this.SetPlayerCardRecordPitcher(recordGrid, playerCardInfo, playerCardBaseInfo, isMvp, pitchers[index].bStarting);
        }
        break;
    }
    recordGrid.GetComponent<UIGrid>().repositionNow = true;
    // Headers are written after the switch. Any btPositionRecordType other than 0 or 1 leaves
    // headers null.
    for (int index = 0; index < 9; ++index)
      headerLabels[index].GetComponent<UILabel>().text = headers[index];
    // Returns the list to its fixed starting scroll offset after every rebuild.
    scrollView.GetComponent<UIScrollView>().ResetScrollPosotion(0.0f, -125f);
  }

  /// <summary>
  /// Builds one pitcher row. Starters get a fixed order text and relievers a marker. The first
  /// column is the card's GetERA with two decimals, the middle columns are today's figures, and the
  /// last column is always "0".
  /// </summary>
  private void SetPlayerCardRecordPitcher(GameObject _grid, PlayerCard _recordCard, BPlayerCardBaseInfo _baseCard, bool bMVPPlayer, bool bStarting)
  {
    GameObject row = Object.Instantiate(Resources.Load("UI/League/UI_League_PlayerRecord_MatchResult")) as GameObject;
    GameObject nameLabel = row.transform.FindChild("Label_Player_Name").gameObject;
    GameObject positionLabel = row.transform.FindChild("Label_Player_Position").gameObject;
    GameObject orderLabel = row.transform.FindChild("Label_Player_Order").gameObject;
    nameLabel.GetComponent<UILabel>().text = _baseCard.GetName();
    positionLabel.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int) _recordCard.GetPitcherSlot());
    if (bStarting)
      orderLabel.GetComponent<UILabel>().text = "선발";
    else
      orderLabel.GetComponent<UILabel>().text = "ㄴ";
    row.transform.FindChild("Label_Record_Value_1").gameObject.GetComponent<UILabel>().text = string.Format("{0:F2}", _recordCard.GetERA());
    row.transform.FindChild("Label_Record_Value_2").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT).ToString();
    row.transform.FindChild("Label_Record_Value_3").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecord().GetInning();
    row.transform.FindChild("Label_Record_Value_4").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS).ToString();
    row.transform.FindChild("Label_Record_Value_5").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
    row.transform.FindChild("Label_Record_Value_6").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
    row.transform.FindChild("Label_Record_Value_7").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
    row.transform.FindChild("Label_Record_Value_8").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN).ToString();
    row.transform.FindChild("Label_Record_Value_9").gameObject.GetComponent<UILabel>().text = "0";
    if (!bMVPPlayer)
    {
      // The MVP sprite sits under the order label and is hidden for every row except the MVP's.
      orderLabel.transform.FindChild("Sprite_MVP").gameObject.SetActive(false);
    }
    // The row is parented before its position is set to the grid's world position. The caller's
    // repositionNow then arranges the rows.
    row.transform.parent = _grid.transform;
    row.transform.position = _grid.transform.position;
    row.transform.localScale = Vector3.one;
  }

  /// <summary>
  /// Builds one batter row. The first column is GetAVG with three decimals, the other columns
  /// today's figures, and the last column always "0".
  /// </summary>
  private void SetPlayerCardRecordBatter(GameObject _grid, PlayerCard _recordCard, BPlayerCardBaseInfo _baseCard, bool bMVPPlayer, bool bStarting)
  {
    GameObject row = Object.Instantiate(Resources.Load("UI/League/UI_League_PlayerRecord_MatchResult")) as GameObject;
    GameObject nameLabel = row.transform.FindChild("Label_Player_Name").gameObject;
    GameObject positionLabel = row.transform.FindChild("Label_Player_Position").gameObject;
    GameObject orderLabel = row.transform.FindChild("Label_Player_Order").gameObject;
    nameLabel.GetComponent<UILabel>().text = _baseCard.GetName();
    // When the current-game defense position is 100, the card's own defense position is shown
    // instead.
    if (_recordCard.GetCurrGameDefensePosition() == 100)
      positionLabel.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName(_recordCard.GetDefensePosition());
    else
      positionLabel.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName(_recordCard.GetCurrGameDefensePosition());
    // Starters show their batting order, and substitutes a marker.
    if (bStarting)
      orderLabel.GetComponent<UILabel>().text = _recordCard.GetCurrGameBattingOrder().ToString();
    else
      orderLabel.GetComponent<UILabel>().text = "ㄴ";
    row.transform.FindChild("Label_Record_Value_1").gameObject.GetComponent<UILabel>().text = string.Format("{0:F3}", _recordCard.GetAVG());
    row.transform.FindChild("Label_Record_Value_2").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecord().GetAB().ToString();
    row.transform.FindChild("Label_Record_Value_3").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecord().GetHits().ToString();
    row.transform.FindChild("Label_Record_Value_4").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
    row.transform.FindChild("Label_Record_Value_5").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
    row.transform.FindChild("Label_Record_Value_6").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.RUNS).ToString();
    row.transform.FindChild("Label_Record_Value_7").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.BALLS).ToString();
    row.transform.FindChild("Label_Record_Value_8").gameObject.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
    row.transform.FindChild("Label_Record_Value_9").gameObject.GetComponent<UILabel>().text = "0";
    if (!bMVPPlayer)
    {
      orderLabel.transform.FindChild("Sprite_MVP").gameObject.SetActive(false);
    }
    row.transform.parent = _grid.transform;
    row.transform.position = _grid.transform.position;
    row.transform.localScale = Vector3.one;
  }

  /// <summary>
  /// Rebuilds the box score: team names, 12 inning numbers, 12 inning cells per team (away first,
  /// then home), and R/H/E/B totals. Every grid is cleared first so repeated visits do not stack
  /// cells.
  /// </summary>
  private void UpdateScoreBoard()
  {
    GameObject awayNameLabel = GameObject.Find("Label_Reord_AwayTeamName");
    GameObject homeNameLabel = GameObject.Find("Label_Reord_HomeTeamName");
    BTeam team = null;
    BTeamTBL teamTbl = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
    if (teamTbl.FindFromTBL(GlobalData.m_PlayData.AIsimulator.m_Team[0].m_UID, out team))
      awayNameLabel.GetComponent<UILabel>().text = team.m_Name;
    if (teamTbl.FindFromTBL(GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID, out team))
      homeNameLabel.GetComponent<UILabel>().text = team.m_Name;
    GameObject inningNumberGrid = GameObject.Find("UI_InningNumber_Grid");
    Utility.ClearGridList(inningNumberGrid.GetComponent<UIGrid>());
    for (int index = 0; index < 12; ++index)
    {
      GameObject cell = Object.Instantiate(Resources.Load("UI/League/UI_LeagueNumber_LabelOnly")) as GameObject;
      cell.transform.FindChild("Label_Number").gameObject.GetComponent<UILabel>().text = (index + 1).ToString();
      cell.transform.parent = inningNumberGrid.transform;
      cell.transform.localScale = Vector3.one;
      cell.transform.localPosition = Vector3.zero;
    }
    inningNumberGrid.GetComponent<UIGrid>().repositionNow = true;
    GameObject inningScoreGrid = GameObject.Find("UI_InningScore_Grid");
    Utility.ClearGridList(inningScoreGrid.GetComponent<UIGrid>());
    INNING_TYPE inningType = GlobalData.m_PlayData.AIsimulator.m_InningType;
    int inning = GlobalData.m_PlayData.AIsimulator.m_Inning;
    // Cells after the last played inning show "-". For example, with m_Inning 9 the away row fills
    // innings 1 to 9 and shows "-" for 10 to 12.
    int lastInningIndex = inning - 1;
    for (int index = 0; index < 12; ++index)
    {
      GameObject cell = Object.Instantiate(Resources.Load("UI/League/UI_LeagueNumber_LabelOnly")) as GameObject;
      UILabel label = cell.transform.FindChild("Label_Number").gameObject.GetComponent<UILabel>();
      label.text = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_InningScore[index].ToString();
      if (index > lastInningIndex)
        label.text = "-";
      else
        label.text = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_InningScore[index].ToString();
      cell.transform.parent = inningScoreGrid.transform;
      cell.transform.localScale = Vector3.one;
      cell.transform.localPosition = Vector3.zero;
    }
    for (int index = 0; index < 12; ++index)
    {
      GameObject cell = Object.Instantiate(Resources.Load("UI/League/UI_LeagueNumber_LabelOnly")) as GameObject;
      UILabel label = cell.transform.FindChild("Label_Number").gameObject.GetComponent<UILabel>();
      label.text = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_InningScore[index].ToString();
      if (index > lastInningIndex)
        label.text = "-";
      else
        label.text = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_InningScore[index].ToString();
      // When the game ended in the top half, the home cell of that inning also shows "-". For
      // example, eIT_TOP at inning 9 leaves home innings 1 to 8 filled.
      if (inningType == INNING_TYPE.eIT_TOP && index == lastInningIndex)
        label.text = "-";
      cell.transform.parent = inningScoreGrid.transform;
      cell.transform.localScale = Vector3.one;
      cell.transform.localPosition = Vector3.zero;
    }
    inningScoreGrid.GetComponent<UIGrid>().repositionNow = true;
    GameObject totalTitleGrid = GameObject.Find("UI_TotalRecordTitle_Grid");
    Utility.ClearGridList(totalTitleGrid.GetComponent<UIGrid>());
    // Titles and values rely on insertion order: four titles, then the away team's four totals
    // followed by the home team's four in the same order.
    this.UpdateScoreBoardTotal(totalTitleGrid, "R");
    this.UpdateScoreBoardTotal(totalTitleGrid, "H");
    this.UpdateScoreBoardTotal(totalTitleGrid, "E");
    this.UpdateScoreBoardTotal(totalTitleGrid, "B");
    totalTitleGrid.GetComponent<UIGrid>().repositionNow = true;
    GameObject totalGrid = GameObject.Find("UI_TotalRecord_Grid");
    Utility.ClearGridList(totalGrid.GetComponent<UIGrid>());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score.ToString());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[0].m_HCount.ToString());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[0].m_ErrorCount.ToString());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[0].m_BBCount.ToString());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score.ToString());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_HCount.ToString());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_ErrorCount.ToString());
    this.UpdateScoreBoardTotal(totalGrid, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_BBCount.ToString());
    totalGrid.GetComponent<UIGrid>().repositionNow = true;
  }

  /// <summary>
  /// Adds one text cell to the grid at unit scale and origin. The caller repositions the grid.
  /// </summary>
  private void UpdateScoreBoardTotal(GameObject _grid, string _value)
  {
    GameObject cell = Object.Instantiate(Resources.Load("UI/League/UI_LeagueNumber_LabelOnly")) as GameObject;
    cell.transform.FindChild("Label_Number").gameObject.GetComponent<UILabel>().text = _value;
    cell.transform.parent = _grid.transform;
    cell.transform.localScale = Vector3.one;
    cell.transform.localPosition = Vector3.zero;
  }

  /// <summary>
  /// Switches between the two teams, 0 and 1, and reloads the rows. The button label takes the text
  /// for the side not now shown, chosen from whether the user is home.
  /// </summary>
  public void OnTeamRecordChangeClicked()
  {
    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
    this.UI_PlayerRecord_ScrollView.ResetScrollPosotion(0.0f, -125f);
    this.btTeamRecordType = this.btTeamRecordType != 1 ? (byte) 1 : (byte) 0;
    GameObject buttonLabel = GameObject.Find("Button_Team").transform.FindChild("Label").gameObject;
    bool isUserHome = true;
    if (this.eMatchTeamUID[0] == Utility.GetTeamUID(this.LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID))
      isUserHome = false;
    if (this.btTeamRecordType == 0)
      buttonLabel.GetComponent<UILabel>().text = !isUserHome ? "상대팀 기록 보기" : "내팀 기록 보기";
    else
      buttonLabel.GetComponent<UILabel>().text = isUserHome ? "상대팀 기록 보기" : "내팀 기록 보기";
    this.UpdatePlayerRecord();
  }

  /// <summary>
  /// Switches between batters (0) and pitchers (1) and rebuilds the rows. The button label names
  /// the list not now shown.
  /// </summary>
  public void OnTeamPositionChangeClicked()
  {
    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
    this.UI_PlayerRecord_ScrollView.ResetScrollPosotion(0.0f, -125f);
    this.btPositionRecordType = this.btPositionRecordType != 1 ? (byte) 1 : (byte) 0;
    GameObject buttonLabel = GameObject.Find("Button_Position").transform.FindChild("Label").gameObject;
    buttonLabel.GetComponent<UILabel>().text = this.btPositionRecordType == 0 ? "투수 기록 보기" : "타자 기록 보기";
    this.UpdatePlayerRecord();
  }

  /// <summary>
  /// Tab identifiers. The tab handlers compare eCurrentUI with them to skip reopening the tab
  /// already shown.
  /// </summary>
  private enum E_LEAGUE_MATCH_RESULT_UI
  {
    eLMRU_RESULT,
    eLMRU_OTHER,
    eLMRU_RECORD,
  }
}
