/*
 * Runs the pre-game intro for the player's next league match and then asks the server to start it.
 * Start registers the scene with the level and network managers and calls Initialize. Initialize
 * finds the player's pairing in the current round, fills the shared away/home team and
 * pitcher-rotation slots, and sets up one match panel and two team panels. A 3-second timer in
 * Update, or a team panel's skip button, steps SetNextIntro through the match, away and home
 * panels. The last step calls StartGame to send the start request, and the server's
 * A_LEAGUE_START_GAME reply leads to OnStartLeagueGame, which builds both teams and loads the game
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeagueTodayMatchScene : MonoBehaviourExtend, INetwork
{
    #region UI변수

	/// <summary>
	/// Two team panels. SetNextIntro shows index 0 in the away step and index 1 in the home step,
	/// and Initialize fills index 1 with the home side and index 0 with the away side.
	/// </summary>
	[SerializeField]
    LeagueTodayMatchTeamInfo[] goTeamInfo;

	/// <summary>
	/// Match summary panel shown first. Initialize activates it and the first SetNextIntro step
	/// hides it.
	/// </summary>
	[SerializeField]
    LeagueTodayMatchInfo goMatchInfo;

    #endregion

    #region 변수



    /// <summary>
    /// Initialize only ever sets this to true, when the player's team is the home side of its
    /// pairing. It decides which slot holds the player's team and which ground type StartGame uses.
    /// </summary>
    bool bMyHomeGround = false;
    /// <summary>
    /// Slot 0 holds the away team uid and slot 1 the home team uid, matching the home-first
    /// argument order of the start request.
    /// </summary>
    int[] nNextMatchTeamUID = new int[2];
    /// <summary>
    /// Starting-pitcher rotation numbers in the same away/home slots. They are 1-based, so rotation
    /// 3 reads pitcher index 2.
    /// </summary>
    byte[] btNextMatchPitcherRotation = new byte[2];
    /// <summary>
    /// Current intro step. SetNextIntro cycles it through MATCH, AWAY and HOME, then back to MATCH.
    /// </summary>
    E_INTRO_MATCH eIntroOrder = E_INTRO_MATCH.eIM_MATCH;

    /// <summary>
    /// Time accumulated since the current intro step began, reset to 0 at each step change.
    /// </summary>
    float m_fSkipTick;
    /// <summary>
    /// While true, Update advances the tick and moves to the next intro step once 3 seconds have
    /// passed.
    /// </summary>
    bool m_bSkipTimer;
    #endregion


    #region 매니저

    s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

    #endregion
    #region start
    /// <summary>
    /// Registers this scene as the game manager and as the network callback target before
    /// Initialize runs, so the reply to the start request reaches OnReceiveServerMessage. If either
    /// manager object is not found, its field stays null, and later uses of it assume it was found.
    /// </summary>
    void Start ()
	{
		GameObject go = GameObject.Find("LevelManager");
		
		if(go)
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
            // Initialize and the other methods read the level manager back through GlobalData
            // rather than through the field.
            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);
		}
		
		GameObject goNet = GameObject.Find("NetManager");
		
		if(goNet)
		{
			NETMANAGER = goNet.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

        // The timer stays off until Initialize turns it on at its end.
        m_bSkipTimer = false;
        Initialize();
	}
    #endregion
    #region Implementation of interface

    // 뒤로가기 버튼.//
    public override bool OnBackButton()
    {
        return false;
    }

    // 네트워크 연결.//
    public void OnConnectServer()
    {
    }

    // 네트워크 연결 해제.//
    public void OnDisconnectServer()
    {
    }
    
    // 전달받은 데이터 처리.//
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Only the start-game reply is handled, and other protocol types fall through.
        switch (pType)
        {
            case PROTOCAL_TYPE.A_LEAGUE_START_GAME:

                // The league network manager processes the reply first, and the game starts only
                // when it returns true.
                if (LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
                {
                    OnStartLeagueGame();
                }

                break;
        }
    }
    #endregion


    /// <summary>
    /// Rebuilds both teams from the same pairing Initialize found, plays the play-ball sound, names
    /// HitDefenceLocalScene as the target and loads LoadingScene.
    /// </summary>
    void OnStartLeagueGame()
    {
        KBO_TEAM eMyTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
        LeagueData LGData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

        // The league game is marked as in play before the search, even if no pairing with the
        // player's team is found below.
        LGData.m_eLeagueOnGameStatus = E_LEAGUE_GAME_STATUS.eLGS_PLAY;
        if (LGData.IsPostseason())
        {
            E_LEAGUE_STATUS eLeagueStatus = LGData.m_eLeagueStatus;
            // Postseason pairings come from the series matching the current league status, indexed
            // by league round. The cast relies on E_LEAGUE_STATUS and SERIES_TYPE values lining
            // up.
            List<TeamRoundInfo> pPostseasonSeries = LGData.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)eLeagueStatus);
            TeamRoundInfo pInfo = pPostseasonSeries[(int)LGData.m_LeagueRound];
            bool bHome = Utility.GetTeamUID(pInfo.m_homeTeam) == eMyTeam;
            bool bAway = Utility.GetTeamUID(pInfo.m_awayTeam) == eMyTeam;
            // Equivalent to bHome || bAway, so teams are built only when the player's team is in
            // this pairing.
            if (!(!bHome && !bAway))
            {
                uint tPitcherAway = (uint)pInfo.m_awayTeamPitcherRot;
                uint tPitcherHome = (uint)pInfo.m_homeTeamPitcherRot;
                // The visitor team is built before the home team. Each call passes whether that
                // side is the player's team, its 1-based rotation and a uniform id chosen by
                // GameRule for that side.
                GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, bAway, pInfo.m_awayTeam, true, tPitcherAway, 0, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_VISITOR, bAway, pInfo.m_awayTeam), false);
                GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, bHome, pInfo.m_homeTeam, true, tPitcherHome, 0, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_HOME, bHome, pInfo.m_homeTeam), false);
                GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PLAYBALL);
                LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
                Application.LoadLevel("LoadingScene");
                return;
            }
        }
        else
        {
            // Regular season: each round holds five pairings, searched in order until the player's
            // team is found.
            RoundInfo runInfo = LGData.m_RoundInfo[(int)LGData.m_LeagueRound];

            for (int i = 0; i < 5; ++i)
            {
                bool bHome = Utility.GetTeamUID(runInfo.m_TeamRoundInfo[i].m_homeTeam) == eMyTeam;
                bool bAway = Utility.GetTeamUID(runInfo.m_TeamRoundInfo[i].m_awayTeam) == eMyTeam;
                if (bHome || bAway)
                {
                    uint tPitcherAway = (uint)runInfo.m_TeamRoundInfo[i].m_awayTeamPitcherRot;
                    uint tPitcherHome = (uint)runInfo.m_TeamRoundInfo[i].m_homeTeamPitcherRot;
                    GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, bAway, runInfo.m_TeamRoundInfo[i].m_awayTeam, true, tPitcherAway, 0, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_VISITOR, bAway, runInfo.m_TeamRoundInfo[i].m_awayTeam), false);
                    GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, bHome, runInfo.m_TeamRoundInfo[i].m_homeTeam, true, tPitcherHome, 0, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_HOME, bHome, runInfo.m_TeamRoundInfo[i].m_homeTeam), false);
                    // This is the side opposite the player's team. Each of its built players takes
                    // the condition stored in league player data for its card uid, and players
                    // with no stored record keep the value BuildTeam gave them.
                    TEAM_TYPE teamType = (bHome ? TEAM_TYPE.eTT_VISITOR : TEAM_TYPE.eTT_HOME);
                    for (int j = 0; j < GlobalData.m_PlayData.listPlayer[(int)teamType].Count; j++)
                    {
                        S_PlayerData playerData = GlobalData.m_PlayData.listPlayer[(int)teamType][j];
                        LeaguePlayerData outLeaguePlayerData = null;
                        if (LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)playerData.nPlayerCardUID, out outLeaguePlayerData))
                        {
                            playerData.nCondition = outLeaguePlayerData.nCondition;
                        }
                    }
                    GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PLAYBALL);
                    LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
                    Application.LoadLevel("LoadingScene");
                    // Stops at the first matching pairing so the loading scene is requested once.
                    break;
                }
            }
        }
    }
    

    #region NGUIClass의 상속inherit 메드소
    /// <summary>
    /// Identifies this screen to the UI system as the league today-match kind.
    /// </summary>
    public override int GetClassType()
    {
        return (int)UIKIND.eUIKIND_LEAGUE_TODAY_MATCH;
    }


    void Update()
    {
        if(m_bSkipTimer)
        {
            // Adds this frame's time. Once the total passes 3 seconds, the timer stops and the
            // intro moves one step, and SetNextIntro restarts the timer if another step follows.
            m_fSkipTick += Time.deltaTime * Time.timeScale;
            if (m_fSkipTick > 3f)
            {
                m_bSkipTimer = false;
                m_fSkipTick = 0f;
                SetNextIntro();
            }
        }
    }

    /// <summary>
    /// Must run before SetNextIntro or StartGame, because both read the slots it fills. It finds
    /// the player's pairing, looks up both starting pitchers and key players, fills the panels and
    /// ends by starting the intro timer.
    /// </summary>
    public void Initialize()
    {
        eIntroOrder = E_INTRO_MATCH.eIM_MATCH;

        KBO_TEAM eMyTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
        LeagueData LGData = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData;
        TeamRoundInfo tTeamRoundInfo = null;

        if (LGData.IsPostseason())
        {
            E_LEAGUE_STATUS eSearchLeagueStatus = LGData.m_eLeagueStatus;
            List<TeamRoundInfo> tSeriesTotalTeamRoundInfo = LGData.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)eSearchLeagueStatus);
             tTeamRoundInfo = tSeriesTotalTeamRoundInfo[(int)LGData.m_LeagueRound];
            // Player at home: the own team goes in slot 1 and the opponent in slot 0. Rotations
            // are stored home in 1 and away in 0 in both branches.
            if (eMyTeam == Utility.GetTeamUID(tTeamRoundInfo.m_homeTeam)) // 홈팀(불꽃)
            {
                nNextMatchTeamUID[1] = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
                nNextMatchTeamUID[0] = (int)tTeamRoundInfo.m_awayTeam;
                btNextMatchPitcherRotation[1] = (byte)tTeamRoundInfo.m_homeTeamPitcherRot;
                btNextMatchPitcherRotation[0] = (byte)tTeamRoundInfo.m_awayTeamPitcherRot;
                
                bMyHomeGround = true;
            }
            else if (eMyTeam == Utility.GetTeamUID(tTeamRoundInfo.m_awayTeam))
            {
                nNextMatchTeamUID[0] = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
                nNextMatchTeamUID[1] = (int)tTeamRoundInfo.m_homeTeam;
                btNextMatchPitcherRotation[1] = (byte)tTeamRoundInfo.m_homeTeamPitcherRot;
                btNextMatchPitcherRotation[0] = (byte)tTeamRoundInfo.m_awayTeamPitcherRot;
            }
            Debug.LogError("Home :"+ nNextMatchTeamUID[1] + ", AWAY : "+ nNextMatchTeamUID[0]+"Rot:"+btNextMatchPitcherRotation[1]+","+btNextMatchPitcherRotation[0]);
        }
        else
        {
            RoundInfo tRoundInfo = LGData.m_RoundInfo[(int)LGData.m_LeagueRound];
            // Stops at the first of the five pairings containing the player's team. If none
            // matches, the slots keep their earlier values.
            for (int i = 0; i < 5; i++)
            {
                tTeamRoundInfo = tRoundInfo.m_TeamRoundInfo[i];
                if (eMyTeam == Utility.GetTeamUID(tTeamRoundInfo.m_homeTeam)) // 홈팀(불꽃)
                {
                    nNextMatchTeamUID[1] = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
                    nNextMatchTeamUID[0] = (int)tTeamRoundInfo.m_awayTeam;
                    btNextMatchPitcherRotation[1] = (byte)tTeamRoundInfo.m_homeTeamPitcherRot;
                    btNextMatchPitcherRotation[0] = (byte)tTeamRoundInfo.m_awayTeamPitcherRot;
                    bMyHomeGround = true;

                    break;
                }
                else if (eMyTeam == Utility.GetTeamUID(tTeamRoundInfo.m_awayTeam))
                {
                    nNextMatchTeamUID[0] = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
                    nNextMatchTeamUID[1] = (int)tTeamRoundInfo.m_homeTeam;
                    btNextMatchPitcherRotation[1] = (byte)tTeamRoundInfo.m_homeTeamPitcherRot;
                    btNextMatchPitcherRotation[0] = (byte)tTeamRoundInfo.m_awayTeamPitcherRot;

                    break;
                }
            }
        }
        
        BTeamTBL teamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BPlayerTBL playerTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
        BPlayerCardTBL playercardTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        PlayerCard pitcherCard = null;
        PlayerCard myPitcherCard = null;
        BTeam pTeamData = null;
        KBO_TEAM eKBOTeam = KBO_TEAM.eKT_NONE;
        TeamRate[] aTeamRate = new TeamRate[2];

        // The player's pitcher is the equipped pitcher at rotation minus one. The opponent's
        // pitcher is a fresh card built from the team table's starting pitcher for its rotation,
        // with pitcher position and no grade. If either table lookup fails, pitcherCard stays
        // null.
        if (bMyHomeGround)
        {
            myPitcherCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, btNextMatchPitcherRotation[1] - 1);
            BPlayerCard pCardData = null;

            if (teamTBL.FindFromTBL((uint)nNextMatchTeamUID[0], out pTeamData))
            {
                // Rotation must be at least 1. For example, opponent rotation 2 reads
                // m_StartingPitcher[1].
                uint unCardID = pTeamData.m_StartingPitcher[btNextMatchPitcherRotation[0] - 1];
                if(playercardTBL.FindFromTBL(unCardID, out pCardData))
                {
                    pitcherCard = GameRule.BuildNewPlayerCard(nNextMatchTeamUID[0], (int)pCardData.m_PlayerUID, (int)pCardData.m_UID, BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_DEF_POSITION.eBPDP_PITCHER, (int)PLAYERCARD_GRADE.eCG_NONE);
                }
            }

            // eKBOTeam is the opponent, passed to the match panel and to the opponent's team
            // panel.
            eKBOTeam = Utility.GetTeamUID((uint)nNextMatchTeamUID[0]);

            aTeamRate[0] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetTeamRate((uint)nNextMatchTeamUID[0]);
            aTeamRate[1] = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.GetMyTeamRate();
        }
        else
        {
            myPitcherCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, btNextMatchPitcherRotation[0] - 1);

            if (teamTBL.FindFromTBL((uint)nNextMatchTeamUID[1], out pTeamData))
            {
                BPlayerCard pPlayerCard = null;
                uint unCardID = pTeamData.m_StartingPitcher[btNextMatchPitcherRotation[1] - 1];
                if (playercardTBL.FindFromTBL(unCardID, out pPlayerCard))
                {
                    pitcherCard = GameRule.BuildNewPlayerCard(nNextMatchTeamUID[1], (int)pPlayerCard.m_PlayerUID, (int)pPlayerCard.m_UID,BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_DEF_POSITION.eBPDP_PITCHER, (int)PLAYERCARD_GRADE.eCG_NONE);
                }
            }
            eKBOTeam = Utility.GetTeamUID((uint)nNextMatchTeamUID[1]);

            aTeamRate[1] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetTeamRate((uint)nNextMatchTeamUID[1]);
            aTeamRate[0] = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.GetMyTeamRate(); 
        }

        goMatchInfo.Initialize(eMyTeam, eKBOTeam, bMyHomeGround,this);
        goMatchInfo.gameObject.SetActive(true);



        // 구단의 키플레이어
        PlayerCard uiCardKeyPlayerAway = GetKeyPlayerCard(false,(bMyHomeGround ? TEAM_TYPE.eTT_VISITOR : TEAM_TYPE.eTT_HOME), eKBOTeam);
        // The variable named Away holds the opponent's key player (bMyTeam false), and the one
        // named Home holds the player's own.
        PlayerCard uiCardKeyPlayerHome = GetKeyPlayerCard(true, (bMyHomeGround ? TEAM_TYPE.eTT_HOME : TEAM_TYPE.eTT_VISITOR), eMyTeam);
        // The player's team goes to the home panel (index 1) when at home, otherwise to the away
        // panel (index 0). The opponent's panel gets bAIPlayer true, so its records come from
        // league data.
        if(bMyHomeGround)
        {
            goTeamInfo[1].Initialize(eMyTeam, myPitcherCard, uiCardKeyPlayerHome, this);
            goTeamInfo[0].Initialize(eKBOTeam, pitcherCard, uiCardKeyPlayerAway, this,true);
        }
        else
        {
            goTeamInfo[1].Initialize(eKBOTeam, pitcherCard, uiCardKeyPlayerAway, this, true);
            goTeamInfo[0].Initialize(eMyTeam, myPitcherCard, uiCardKeyPlayerHome, this);
                
        }

        m_fSkipTick = 0f;
        // Starts the 3-second auto-advance from the match summary step.
        m_bSkipTimer = true;
    }

    /// <summary>
    /// Picks a key batter by score: the higher of the first two batting stats, plus the third, plus
    /// a speed or common stat. For the player's team it scores the nine equipped batters and
    /// returns the equipped card at the best slot. For an opponent it scores the nine starting
    /// batters from the card table and returns a freshly built card, or null if the team is missing
    /// from the team table.
    /// </summary>
    public PlayerCard GetKeyPlayerCard(bool bMyTeam, TEAM_TYPE eTeam, KBO_TEAM eKBO)
    {
        if (bMyTeam)
        {
            int nMaxIndex = 3;
            int nMaxStat = 0;
            for (int i = 0; i < 9; ++i)
            {
                PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
                // Example: contact values 60 and 55, power 40 and speed 30 give 60 + 40 + 30 =
                // 130.
                int nTotalStat = Mathf.Max(playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT)) + playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER) + playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                if (nMaxStat < nTotalStat)
                {
                    nMaxStat = nTotalStat;
                    nMaxIndex = i;
                }
                else if (nMaxStat == nTotalStat)
                {
                    // On a tie, the slot farther from index 4 wins. Example: if all nine score 0,
                    // slot 0 replaces the initial 3 (|3-4| = 1 < |0-4| = 4), and no later slot is
                    // farther, so slot 0 is returned.
                    if (Mathf.Abs(nMaxIndex - 4) < Mathf.Abs(i - 4))
                    {
                        nMaxIndex = i;
                    }
                }
            }
            return GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nMaxIndex);
        }
        else
        {
            LeagueData LeagueData = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData;
            // The opponent's team rate is indexed by the KBO_TEAM value and supplies the team uid
            // for the table lookup.
            TeamRate TeamRate = LeagueData.m_TeamRate[(int)eKBO];
            BTeamTBL TeamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
            BPlayerTBL PlayerTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
            BPlayerCardTBL PlayerCardTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
            BTeam pTeamData = null;
            BPlayer pPlayerData = null;
            PlayerCard pPlayerCard = null;
            PlayerCard pKeyPlayerCard = null;

            if (TeamTBL.FindFromTBL(TeamRate.m_teamUID, out pTeamData))
            {
                BPlayerCard pCardData = null;
                int nMaxStat = 0;
                int nMaxIndex = 0;
                for (int i = 0; i < 9; ++i)
                {
                    // A new card is built only when both the card table and the player table know
                    // the entry. Otherwise pPlayerCard still holds the card from an earlier slot.
                    if ((PlayerCardTBL.FindFromTBL(pTeamData.m_StartingBatterLineUp[i], out pCardData)) &&
                        (PlayerTBL.FindFromTBL(pCardData.m_PlayerUID, out pPlayerData)))
                    {
                        pPlayerCard = GameRule.BuildNewPlayerCard((int)TeamRate.m_teamUID, (int)pCardData.m_PlayerUID, (int)pCardData.m_UID, pPlayerData.m_MainPosition, pPlayerData.m_MainPosition, (int)PLAYERCARD_GRADE.eCG_NONE);
                    }

                    // Same score shape as for the player's team, read from the card table's batter
                    // and common stat arrays.
                    int nTotalStat = Mathf.Max(pCardData.m_StatBatter[0], pCardData.m_StatBatter[1]) + pCardData.m_StatBatter[2] + pCardData.m_StatCommon[4];
                    if (nMaxStat < nTotalStat)
                    {
                        nMaxStat = nTotalStat;
                        nMaxIndex = i;
                        pKeyPlayerCard = pPlayerCard;
                    }
                    else if (nMaxStat == nTotalStat)
                    {
                        if (Mathf.Abs(nMaxIndex - 4) < Mathf.Abs(i - 4))
                        {
                            pKeyPlayerCard = pPlayerCard;
                        }
                    }
                }
            }

            return pKeyPlayerCard;
        }
    }
    #endregion

    /// <summary>
    /// Advances the intro one step: match summary, then the away panel, then the home panel, then
    /// StartGame. The first two steps restart the 3-second timer. The last step stops it and resets
    /// the order to MATCH, so a later Initialize starts from the beginning.
    /// </summary>
    public void SetNextIntro()
    {
        switch (eIntroOrder)
        {
            case E_INTRO_MATCH.eIM_MATCH:
                m_fSkipTick = 0f;
                m_bSkipTimer = true;
                eIntroOrder = E_INTRO_MATCH.eIM_AWAY;
                goMatchInfo.gameObject.SetActive(false);
                goTeamInfo[0].gameObject.SetActive(true);
                break;
            case E_INTRO_MATCH.eIM_AWAY:
                m_fSkipTick = 0f;
                m_bSkipTimer = true;
                eIntroOrder = E_INTRO_MATCH.eIM_HOME;
                goTeamInfo[0].gameObject.SetActive(false);
                goTeamInfo[1].gameObject.SetActive(true);
                break;
            case E_INTRO_MATCH.eIM_HOME:
                m_bSkipTimer = false;
                m_fSkipTick = 0f;
                eIntroOrder = E_INTRO_MATCH.eIM_MATCH;
                goTeamInfo[1].gameObject.SetActive(false);
                StartGame();
                break;
        }
    }

    /// <summary>
    /// Collects one team's roster data, sends the league start request and shows the loading UI.
    /// The reply arrives as A_LEAGUE_START_GAME in OnReceiveServerMessage.
    /// </summary>
    public void StartGame()
    {
        byte bLeagueMonth = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetLeagueMonth();

        List<uint> aPlayerCardUID = new List<uint>();
        List<byte> btCondition = new List<byte>();
        List<byte> aOverAll = new List<byte>();

        // The enum value cast to int picks the nNextMatchTeamUID slot, so its values must follow
        // the away-0/home-1 layout for the intended team to be read.
        E_GROUND_TYPE eGround = bMyHomeGround ? E_GROUND_TYPE.eGT_AWAY : E_GROUND_TYPE.eGT_HOME;

        BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam pTeamData = null;
        BPlayerCard pPlayerCard = null;
        BPlayerCardTBL pPlayerCardTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        if (teamTBL.FindFromTBL((uint)nNextMatchTeamUID[(int)eGround], out pTeamData))
        {
            LeaguePlayerData outLeaguePlayerCard = null;
            // Roster order is 9 starting batters, 5 starting pitchers, 6 sub batters and 6 sub
            // pitchers, up to 26 entries. A card is added only if both the league player data and
            // the card table know it, so the three lists stay equal in length and aligned by
            // index.
            for (int i = 0; i < 9; ++i)
            {
                outLeaguePlayerCard = null;
                if(GlobalData.GetLevelManager().m_GameDataStorage.FindLeaguePlayerData((int)pTeamData.m_StartingBatterLineUp[i], out outLeaguePlayerCard))
                {
                    if (pPlayerCardTBL.FindFromTBL(pTeamData.m_StartingBatterLineUp[i], out pPlayerCard))
                    {
                        aPlayerCardUID.Add(pTeamData.m_StartingBatterLineUp[i]);
                        btCondition.Add((byte)outLeaguePlayerCard.nCondition);
                        // The first common stat is narrowed to a byte for the overall list.
                        aOverAll.Add((byte)pPlayerCard.m_StatCommon[0]);
                    }
                }
                
            }
            for (int i = 0; i < 5; ++i)
            {
                outLeaguePlayerCard = null;
                if (GlobalData.GetLevelManager().m_GameDataStorage.FindLeaguePlayerData((int)pTeamData.m_StartingPitcher[i], out outLeaguePlayerCard))
                {
                    if (pPlayerCardTBL.FindFromTBL(pTeamData.m_StartingPitcher[i], out pPlayerCard))
                    {
                        aPlayerCardUID.Add(pTeamData.m_StartingPitcher[i]);
                        btCondition.Add((byte)outLeaguePlayerCard.nCondition);
                        aOverAll.Add((byte)pPlayerCard.m_StatCommon[0]);
                    }
                }
                
            }
            for (int i = 0; i < 6; ++i)
            {
                outLeaguePlayerCard = null;
                if (GlobalData.GetLevelManager().m_GameDataStorage.FindLeaguePlayerData((int)pTeamData.m_SubBatter[i], out outLeaguePlayerCard))
                {
                    if (pPlayerCardTBL.FindFromTBL(pTeamData.m_SubBatter[i], out pPlayerCard))
                    {
                        aPlayerCardUID.Add(pTeamData.m_SubBatter[i]);
                        btCondition.Add((byte)outLeaguePlayerCard.nCondition);
                        aOverAll.Add((byte)pPlayerCard.m_StatCommon[0]);
                    }
                }
                
            }
            for (int i = 0; i < 6; ++i)
            {
                outLeaguePlayerCard = null;
                if (GlobalData.GetLevelManager().m_GameDataStorage.FindLeaguePlayerData((int)pTeamData.m_SubPitcher[i], out outLeaguePlayerCard))
                {
                    if (pPlayerCardTBL.FindFromTBL(pTeamData.m_SubPitcher[i], out pPlayerCard))
                    {
                        aPlayerCardUID.Add(pTeamData.m_SubPitcher[i]);
                        btCondition.Add((byte)outLeaguePlayerCard.nCondition);
                        aOverAll.Add((byte)pPlayerCard.m_StatCommon[0]);
                    }
                }

            }
        }

        // Arguments go home before away: the slot 1 team and rotation come first, then slot 0.
        GlobalData.GetLevelManager().m_LeagueNetworkManager.HDLManager._REQ_LEAGUE_START_GAME(
            bLeagueMonth,
            Utility.GetTeamUID((uint)nNextMatchTeamUID[1]),
            Utility.GetTeamUID((uint)nNextMatchTeamUID[0]),
            btNextMatchPitcherRotation[1],
            btNextMatchPitcherRotation[0],
            GlobalData.m_PlayData.AIsimulator.m_Type,
            aPlayerCardUID, btCondition , aOverAll);
        // The loading UI stays up while the server reply is awaited.
        GameUI.ActiveLoadingUI(true, string.Empty);
    }
}
