/*
 * Sets up and runs a baseball match scene. Initialize copies the saved match state (inning,
 * counts, scores, deciding pitchers, batting order, runners) from GlobalData.m_PlayData into the
 * shared AISimulationManager. It then loads the stadium, builds both teams in AIPlayerManager and
 * wires the current pitcher, batter, catcher and umpire into m_HDLHitScene. Each later plate
 * appearance passes through StartTurn, which can end the game, skip ahead with PlayToTBC, or drive
 * the entry sequence in PlayerAdmission. StartScene and OnHitButton handle a single pitch, and
 * StartEndTurn closes a turn or a half-inning. The simulator's m_InningType (0 for the top half)
 * is used throughout as the index of the batting team in m_Team and m_TeamManager.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    void Initialize()
    {
        // The guard makes Initialize run once per scene. The flag is set before any work is done,
        // so an early return further down (such as a missing ground row) leaves the scene half
        // built and a second call will not retry it.
        if (m_bInitialize == true)
            return;

        m_bInitialize = true;

        // Keeps the device screen from dimming during a match.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // A zero team UID means no team is stored yet. A default is derived from m_myTeam and
        // pushed to the card manager so later lookups have a team.
        if (m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID == 0)
        {
            m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_myTeam);
            m_LevelManager.m_MyTeamPlayerCardManager.SetDefaultMyTeamData(m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID);
        }

        _SetGamePlayLevel();

        m_AIPlayerManager = new AIPlayerManager();
        if (false == m_AIPlayerManager.Initilaize(true))
        {
            Debug.LogError(" AIPlayerManager Initialize Error!!");
        }

        m_DefenceFormation = new DefenceFormation();

        // Nearly all match state from here on is written into this simulator object held in
        // GlobalData. LateBuildTeam, _BuildRunner, ApplyGameData and StartTurn read it back from
        // there, not from a local copy.
        AISimulationManager aiSimulatonMgr = GlobalData.m_PlayData.AIsimulator;

        aiSimulatonMgr.Init();

        aiSimulatonMgr.m_aiSimulData = GlobalData.GetLevelManager().m_AISimulationData;

        aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID = GlobalData.m_PlayData.lineupUID[(int)TEAM_TYPE.eTT_HOME];
        aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_UID = GlobalData.m_PlayData.lineupUID[(int)TEAM_TYPE.eTT_VISITOR];

        aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_HOME].m_teamType = TEAM_TYPE.eTT_HOME;
        aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_teamType = TEAM_TYPE.eTT_VISITOR;
        aiSimulatonMgr.m_IsGameStart = true;
        aiSimulatonMgr.m_IsGameOn = GlobalData.m_PlayData.IsContinue;
        aiSimulatonMgr.m_Inning = GlobalData.m_PlayData.inning;
        aiSimulatonMgr.m_Ground = GlobalData.m_PlayData.groundIndex;
        // ballCount is ordered ball, strike, out, at indexes 0, 1 and 2.
        aiSimulatonMgr.m_OutCount = GlobalData.m_PlayData.ballCount[2];
        aiSimulatonMgr.m_StrikeCount = GlobalData.m_PlayData.ballCount[1];
        aiSimulatonMgr.m_BallCount = GlobalData.m_PlayData.ballCount[0];
        aiSimulatonMgr.m_InningType = GlobalData.m_PlayData.inningType;


        aiSimulatonMgr.m_Ground = GlobalData.m_PlayData.teamTbl[(int)TEAM_TYPE.eTT_HOME].m_HomeGround;
        aiSimulatonMgr.m_IsMyHomeGround = GlobalData.m_PlayData.IsMyHome;

        // These two flags record whether each side's lineup has already been presented. StartTurn
        // reads them at the start of inning 1 and routes into OnCallBackGround while the batting
        // side's flag is still false. For example, a fresh game at inning 1 top gives away=false
        // and home=false. A continued game at inning 1 bottom gives away=true and home=true.
        if(aiSimulatonMgr.m_Inning == 1 && GlobalData.m_PlayData.IsContinue == false)
        {
            aiSimulatonMgr.m_awayTeamLineUp = false;
        }
        else
        {
            aiSimulatonMgr.m_awayTeamLineUp = true;
        }

        if (aiSimulatonMgr.m_Inning == 1 && aiSimulatonMgr.m_InningType == 0)
        { 
            aiSimulatonMgr.m_homeTeamLineUp = false;
        }
        else
        {
            aiSimulatonMgr.m_homeTeamLineUp = true;
        }

        if (aiSimulatonMgr.m_eViewType == eGAME_VIEW_TYPE.eGVT_AI)
            aiSimulatonMgr.m_TextBroadCast = true;
        else
            aiSimulatonMgr.m_TextBroadCast = false;



        List<S_ScoreData> listScore = GlobalData.m_PlayData.listScore;
        if (null != listScore  && 0 < listScore.Count)
        {
            if (null == listScore || listScore.Count == 0)
            {
                return;
            }

            for (int i = 0; i < listScore.Count; ++i)
            {
                // Inning numbers are 1-based and the score array is 0-based, so a row for inning 3
                // lands in m_InningScore[2]. btInningType selects the team row directly.
                aiSimulatonMgr.m_Team[listScore[i].btInningType].m_InningScore[listScore[i].btInningNumber - 1] = listScore[i].nInningScore;
            }

            // Total scores are copied only when at least one inning row exists. Otherwise m_Score
            // keeps whatever Init left.
            for (int i = 0; i < 2; ++i)
            {
                aiSimulatonMgr.m_Team[i].m_Score = GlobalData.m_PlayData.score[i];
            }
        }

        m_SceneUI.ScoreUI.SetOldScore(aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score, aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score);

        int diff = aiSimulatonMgr.CompareScore();
        uint teamUID = (diff > 0) ? aiSimulatonMgr.m_Team[1].m_UID : aiSimulatonMgr.m_Team[0].m_UID;


        aiSimulatonMgr.m_winPitcher.m_PlayerUID = GlobalData.m_PlayData.issuePitchUID[0];
        aiSimulatonMgr.m_losePitcher.m_PlayerUID = GlobalData.m_PlayData.issuePitchUID[1];

        aiSimulatonMgr.m_winPitcher.m_TeamUID = (aiSimulatonMgr.m_winPitcher.m_PlayerUID == 0) ? 0 : teamUID;
        aiSimulatonMgr.m_losePitcher.m_TeamUID = (aiSimulatonMgr.m_losePitcher.m_PlayerUID == 0) ? 0 : ((diff < 0) ? aiSimulatonMgr.m_Team[1].m_UID : aiSimulatonMgr.m_Team[0].m_UID);

        // In Challenge mode the team and pitcher assignments are redone from diff alone, ignoring
        // zero UIDs. When diff > 0 the two issuePitchUID entries swap: the winner takes index 1
        // and the loser index 0.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            aiSimulatonMgr.m_winPitcher.m_TeamUID = (diff > 0) ? aiSimulatonMgr.m_Team[1].m_UID : aiSimulatonMgr.m_Team[0].m_UID;
            aiSimulatonMgr.m_losePitcher.m_TeamUID = (diff > 0) ? aiSimulatonMgr.m_Team[0].m_UID : aiSimulatonMgr.m_Team[1].m_UID;
            aiSimulatonMgr.m_winPitcher.m_PlayerUID = (diff > 0) ? GlobalData.m_PlayData.issuePitchUID[1] : GlobalData.m_PlayData.issuePitchUID[0];
            aiSimulatonMgr.m_losePitcher.m_PlayerUID = (diff > 0) ? GlobalData.m_PlayData.issuePitchUID[0] : GlobalData.m_PlayData.issuePitchUID[1];
        }

        aiSimulatonMgr.m_ChancePlayCancel = false;
        aiSimulatonMgr.m_PlayCount = 0;

        aiSimulatonMgr.m_winningHitBatter.m_PlayerUID = 0;
        aiSimulatonMgr.m_winningHitBatter.m_TeamUID = 0;

        for (int i = 0; i < 2; ++i)
        {
            aiSimulatonMgr.m_Team[i].m_CurrBatterLineUp = GlobalData.m_PlayData.currBatter[i];
        }

        // The intervention cost grows geometrically: the second-step gold is multiplied by the
        // increase unit once per prior intervention. With a base of 100, a unit of 2 and a count
        // of 3, the result is 100*2*2*2 = 800. The result is kept in an int.
        if (GlobalData.m_PlayData.inventionCount > 0)
        {
            BGameCommonTBL gameCommon_tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
            int inventionUnit = (int)gameCommon_tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_INCREASE_GOLD);
            int inventionGold = (int)gameCommon_tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_SECOND_GOLD);

            for (int i = 0; i < GlobalData.m_PlayData.inventionCount; ++i)
            {
                inventionGold *= inventionUnit;
            }

            GlobalData.m_PlayData.inventionGold = inventionGold;
        }

        m_PlayType = GlobalData.m_PlayData.GetScenePlayType();

        bool IsContinue = GlobalData.m_PlayData.IsContinue;
        bool IsMyHome = GlobalData.m_PlayData.IsMyHome;

        uint MyUniformUID = GlobalData.m_PlayData.uniform[(int)TEAM_TYPE.eTT_HOME];
        uint OpUniformUID = GlobalData.m_PlayData.uniform[(int)TEAM_TYPE.eTT_VISITOR];
        BTeam[] tableTeamDataArray = GlobalData.m_PlayData.teamTbl;

        // Chooses the stadium row. Tutorial uses a fixed ID. Promotion uses the home team's ground
        // only at season level 1 and a fixed ID otherwise. Practice keeps the groundIndex already
        // stored. Every other mode uses the home team's home ground.
        switch (GlobalData.m_PlayData.mode)
        {
            case E_GAME_MODE.Tutorial:
                GlobalData.m_PlayData.groundIndex = 200001;
                break;
            case E_GAME_MODE.Promotion:
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 1)
                {
                    GlobalData.m_PlayData.groundIndex = tableTeamDataArray[(int)TEAM_TYPE.eTT_HOME].m_HomeGround;
                }
                else
                {
                    GlobalData.m_PlayData.groundIndex = 200013;
                }

                break;
            case E_GAME_MODE.Practice:
                break;
            default:
                GlobalData.m_PlayData.groundIndex = tableTeamDataArray[(int)TEAM_TYPE.eTT_HOME].m_HomeGround;
                break;
        }
        BCommonGroundTBL tableCommonGroundData = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        BCommonGround stCommonGroundData = null;
        // A missing ground row stops the whole setup here, before any team, UI or runner is built.
        if (!tableCommonGroundData.FindFromTBL(GlobalData.m_PlayData.groundIndex, out stCommonGroundData))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + GlobalData.m_PlayData.groundIndex);
            return;
        }

        // The resource name without "stadium" becomes the shared ground suffix. A resource of
        // "stadium07" gives the suffix "07", the bundle "AssetBundle_Stadium_stadium07" and the
        // asset path "Stadium/Stadium07/stadium07".
        GlobalData.g_groundFileName = stCommonGroundData.m_Resource.Replace("stadium", string.Empty);
        string sRes = string.Format("Stadium/Stadium" + GlobalData.g_groundFileName + "/{0}", stCommonGroundData.m_Resource);

        Stadium_Object = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Stadium_stadium" + GlobalData.g_groundFileName, sRes);
        
        // The hit-mode zone is optional in a stadium prefab. It is hidden only when a child with
        // that exact name exists.
        Transform hitMode = Stadium_Object.transform.FindChild("HITMODE_ZONE_01");
        if (null != hitMode)
        {
            hitMode.gameObject.SetActive(false);
        }
        SetStadiumAD();
        //dirty 체크 매니저 생성
        InitializeDirtyManager(stCommonGroundData);
        InitializeBGManager(tableTeamDataArray[(int)TEAM_TYPE.eTT_HOME], MyUniformUID, tableTeamDataArray[(int)TEAM_TYPE.eTT_VISITOR], OpUniformUID);

        // Every material on the stadium, including those on inactive children, is rebound to the
        // shader the runtime finds under the same name. Materials whose shader name is not found
        // keep the shader they loaded with. sharedMaterials returns a new array, but its elements
        // are the material objects themselves, so setting .shader changes the shared material.
        Renderer[] renderers = Stadium_Object.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            Material[] mats = renderers[i].sharedMaterials;
            if (mats != null)
            {
                for (int m = 0; m < mats.Length; m++)
                {
                    if (mats[m] != null && mats[m].shader != null)
                    {
                        string shaderName = mats[m].shader.name;
                        Shader newShader = Shader.Find(shaderName);
                        if (newShader != null)
                        {
                            renderers[i].sharedMaterials[m].shader = newShader;
                        }
                    }
                }


            }
        }

        uint[] homeFormation = null;
        uint[] awayFormation = null;
        uint[] homeBullpen = null;
        uint[] awayBullpen = null;
        uint[] homeSPBullpen = null;
        // The out arrays are overwritten on each pass and handed straight to CreateTeam for the
        // same team index. Index 1 receives uniform[HOME] and index 0 receives uniform[VISITOR].
        for (int i = 0; i < 2; ++i)
        {
            BuildTeam((TEAM_TYPE)i, tableTeamDataArray[i], (int)GlobalData.m_PlayData.startPitcher[i], out homeFormation, out awayFormation, out homeBullpen, out awayBullpen, out homeSPBullpen);
            m_AIPlayerManager.CreateTeam((TEAM_TYPE)i, tableTeamDataArray[i].m_UID, (i == 1) ? MyUniformUID : OpUniformUID, aiSimulatonMgr.m_Team[i], homeFormation, awayFormation, homeBullpen, awayBullpen, homeSPBullpen);
        }

        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            GlobalData.m_PlayData.challengeMgr.SetRandomGameRecord();
        }

        INNING_TYPE inningType = aiSimulatonMgr.m_InningType;
        m_AIPlayerManager.m_HDLSceneManager = this;
        // Top half (0) puts team 0 at bat and team 1 in the field. Bottom half (1) reverses them.
        // InitializeInning runs before the saved batting order is restored, and InitializeTurn
        // runs after it.
        m_AIPlayerManager.SetAttackTeam((TEAM_TYPE)((int)inningType == 0 ? 0 : 1));
        m_AIPlayerManager.SetDefenseTeam((TEAM_TYPE)((int)inningType == 0 ? 1 : 0));
        m_AIPlayerManager.InitializeInning();

        // The stored lineup positions are restored after InitializeInning, so the next batter
        // resumes from the saved game instead of the top of the order.
        m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_HOME].SetCurrBatterOrder(aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_HOME].m_CurrBatterLineUp);
        m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].SetCurrBatterOrder(aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_CurrBatterLineUp);
        m_AIPlayerManager.InitializeTurn(true);

        m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();
        // 인게임 투수 ReleaseState 자세 설정. (타석이면 자연스러운 팔 배치 상태. 마운드면 언제든지 볼 던질수 있는 자세)
        m_HDLHitScene.SetPitcherReleaseStatePos(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER);
        m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
        m_HDLHitScene.m_PlayerCatcher = m_AIPlayerManager.GetCatcher();
        m_HDLHitScene.m_PlayerJudge = m_AIPlayerManager.m_JudgeManager.GetJudgePlayer(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
        m_HDLHitScene.Initialize();

        // SetPlayType needs the hit scene players assigned and initialized first.
        SetPlayType(m_PlayType);



        // Runners are resolved only after both teams exist in the simulator. The UI update and
        // ApplyGameData that follow depend on the runners placed here.
        LateBuildTeam();

        m_SceneUI.BallCountUI.UpdateInning(aiSimulatonMgr.m_InningType, aiSimulatonMgr.m_Inning);
        m_SceneUI.BallCountUI.UpdateScore(TEAM_TYPE.eTT_VISITOR, aiSimulatonMgr.m_Team[0].m_Score);
        m_SceneUI.BallCountUI.UpdateScore(TEAM_TYPE.eTT_HOME, aiSimulatonMgr.m_Team[1].m_Score);
        m_SceneUI.BallCountUI.UpdateBallCount(aiSimulatonMgr.m_BallCount);
        m_SceneUI.BallCountUI.UpdateStrikeCount(aiSimulatonMgr.m_StrikeCount);
        m_SceneUI.BallCountUI.UpdateOutCount(aiSimulatonMgr.m_OutCount);

        m_SceneUI.BallCountUI.SetTeamImage(TEAM_TYPE.eTT_VISITOR, aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_UID);
        m_SceneUI.BallCountUI.SetTeamImage(TEAM_TYPE.eTT_HOME, aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID);




        ApplyGameData();

        GlobalData.m_PlayData._SetPlayerRecordList();

        // The starting pitchers are read after the teams and batting order are set. Their card IDs
        // are stored back into the simulator's team rows.
        m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_HOME].GetPitcher();
        m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].GetPitcher();




        aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_HOME].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
        aiSimulatonMgr.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();

        BPlayerTeamTBL playerTeamTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam stPlayerTeam = null;
        // This loop only checks that each team has a row in the player-team table. A missing row
        // logs and ends setup before config, formation and the game start are applied.
        for (int i = 0; i < tableTeamDataArray.Length; ++i)
        {
            if (!playerTeamTbl.FindFromTBL(tableTeamDataArray[i].m_Team, out stPlayerTeam))
            {
                Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + tableTeamDataArray[i].m_Team);
                return;
            }
        }

        ApplyConfigData();

        SetDefenceFormation(DEF_FORMATION.eMMDF_NORMAL);    // Defult 기본 수비 포메이션 변경

        OnUIMainFoldButton();

        // A new game at inning 1 opens with the ground intro. A continued game, or any later
        // inning, goes straight to StartGame.
        if (!GlobalData.m_PlayData.IsContinue && aiSimulatonMgr.m_Inning == 1)
        {
            m_HDLHitScene.StartGround();
        }
        else
        {
            StartGame();
        }

        // In Battle mode both lineups are marked as shown after the start path is chosen. Later
        // StartTurn calls therefore never route back into OnCallBackGround.
        if( GlobalData.m_PlayData.mode == E_GAME_MODE.Battle )
        {
            GlobalData.m_PlayData.AIsimulator.m_homeTeamLineUp = true;
            GlobalData.m_PlayData.AIsimulator.m_awayTeamLineUp = true;
        }
        
        OnUIMainFullButton();

        InitEffVolume();

        m_WindMgr.SetWindDir();


        // Both powder objects are looked up by scene name and hidden at once. Each must exist in
        // the loaded scene, or SetActive is called on null.
        m_Powder = GameObject.Find("powder_01");
        m_Powder2 = GameObject.Find("powder_02");

        m_Powder.SetActive(false);
        m_Powder2.SetActive(false);

        if(GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            m_SceneUI.ChallengeStateUI.gameObject.SetActive(true);
            GlobalData.m_PlayData.challengeMgr.UpdateUI(false);
        }
    }
    void LateBuildTeam()
    {
        // Turns the saved base state into simulator runners. Only Challenge and Season restore
        // runners. Other modes leave the bases as Init left them.
        AISimulationManager simulMgr = GlobalData.m_PlayData.AIsimulator;

        switch (GlobalData.m_PlayData.mode)
        {
            case E_GAME_MODE.Challenge:

                // Hold pitchers are appended to the simulator's list, not replaced.
                for(int ibc = 0; ibc < GlobalData.m_PlayData.listHoldPitcher.Count; ++ibc)
                {
                    simulMgr.m_holdPitcher.Add(GlobalData.m_PlayData.listHoldPitcher[ibc]);
                }

                // For the three bases, runnerOrder holds a batting-order slot, and 100 marks an
                // empty base. Each filled slot is turned into the runner's card ID and the card ID
                // of the current pitcher of the fielding team. _BuildRunner then resolves both.
                for (int i = 0; i < 3; ++i)
                {
                    if (GlobalData.m_PlayData.runnerOrder[i] == 100)
                        continue;

                    AISimulationPlayer player = simulMgr.m_Team[(int)simulMgr.m_InningType].GetBatter(GlobalData.m_PlayData.runnerOrder[i]);
                    if (null == player)
                    {
                        Debug.LogError("GamePlayData::GetBatter() Not find Player - runner : " + GlobalData.m_PlayData.runnerOrder[i]);
                        continue;
                    }

                    GlobalData.m_PlayData.runnerPlayerUID[i] = player.GetPlayerCardInfo().GetCardID();

                    // The fielding team is the opposite index to the batting team: 0 becomes 1 and
                    // 1 becomes 0.
                    int otherTeam = ((int)simulMgr.m_InningType == 0) ? 1 : 0;
                    GlobalData.m_PlayData.runnerPitcherUID[i] = simulMgr.m_Team[otherTeam].m_Pitcher.GetPlayerCardInfo().GetCardID();
                }

                _BuildRunner();
                break;
            case E_GAME_MODE.Season:

                _BuildRunner();
                break;
        }
    }

    /// <summary>
    /// Resolves the stored runner and pitcher card IDs into simulator players on m_BaseRunner. A
    /// base whose UID is 0 is skipped.
    /// </summary>
    void _BuildRunner()
    {
        AISimulationManager simulMgr = GlobalData.m_PlayData.AIsimulator;

        AISimulationPlayer batter = simulMgr.GetCurrentBatter();
        uint currBatterCardID = 0;
        if (null != batter) currBatterCardID = batter.GetPlayerCardInfo().GetCardID();

        for (int i = 0; i < 3; ++i)
        {
            if (GlobalData.m_PlayData.runnerPlayerUID[i] == 0)
                continue;

            // A runner with the same card as the current batter is logged and not placed, so that
            // base stays empty.
            if (currBatterCardID == GlobalData.m_PlayData.runnerPlayerUID[i])
            {
                Debug.LogError("주자와 타자가 같은경우 예외처리 발생!!!");
                continue;
            }

            simulMgr.m_BaseRunner[i].m_Runner = simulMgr.m_Team[(int)simulMgr.m_InningType].GetPlayer(GlobalData.m_PlayData.runnerPlayerUID[i]);
            if (null == simulMgr.m_BaseRunner[i].m_Runner)
            {
                Debug.LogError("LateBuildTeam() Not find Player - runner : " + GlobalData.m_PlayData.runnerPlayerUID[i]);
                continue;
            }

            int otherTeam = ((int)simulMgr.m_InningType == 0) ? 1 : 0;
            simulMgr.m_BaseRunner[i].m_OnBasePitcher = simulMgr.m_Team[otherTeam].GetPlayer(GlobalData.m_PlayData.runnerPitcherUID[i]);
            if (null == simulMgr.m_BaseRunner[i].m_OnBasePitcher)
            {
                Debug.LogError("LateBuildTeam() Not find Player - other team pitcher : " + GlobalData.m_PlayData.runnerPitcherUID[i]);
                continue;
            }
        }
    }

    /// <summary>
    /// Copies the restored simulator state into AIPlayerManager. It must run after LateBuildTeam
    /// has filled m_BaseRunner.
    /// </summary>
    void ApplyGameData()
    {
        AISimulationManager simulMgr = GlobalData.m_PlayData.AIsimulator;

        for (int i = 0; i < simulMgr.m_BaseRunner.Length; ++i)
        {
            if (null != simulMgr.m_BaseRunner[i].m_Runner)
            {
                // The base index is cast directly to AIATK_PLAYER_ROLE, so base slots 0 to 2 map
                // to the first three role values.
                m_AIPlayerManager.AddRunner(simulMgr.m_BaseRunner[i].m_Runner.GetPlayerCardInfo().GetCardID(), (AIATK_PLAYER_ROLE)i);
            }
        }

        AIPlayer aiPlayer = null;
        for (int i = 0; i < 3; ++i)
        {
            aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer((AIATK_PLAYER_ROLE)i);
            if (null != aiPlayer)
            {
                if (simulMgr.m_BaseRunner[i].m_OnBasePitcher != null)
                {
                    // The simulator's pitcher is matched by card ID against the fielding team's
                    // manager, so the AI runner points at that manager's own player object.
                    aiPlayer.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[((int)GlobalData.m_PlayData.AIsimulator.m_InningType == 0) ? 1 : 0].GetPlayer(simulMgr.m_BaseRunner[i].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
                }
            }
        }

        
        for (int i = 0; i < 2; ++i)
        {
            // Twelve inning slots are copied for each team. The simulator's m_InningScore must
            // hold at least 12 entries.
            for (int j = 0; j < 12; ++j )
            {
                m_AIPlayerManager.m_TeamManager[i].SetInningScore(j, simulMgr.m_Team[i].m_InningScore[j]);
            }

            m_AIPlayerManager.m_TeamManager[i].SetHit(simulMgr.m_Team[i].m_HCount);
            m_AIPlayerManager.m_TeamManager[i].SetBall(simulMgr.m_Team[i].m_BBCount);
            m_AIPlayerManager.m_TeamManager[i].SetRun(simulMgr.m_Team[i].m_Score);
        }
    }

    public void ApplyConfigData()
    {
        // Reads the saved config into the scene's sound and control fields. Vibe and auto-tracking
        // are stored as ints, and only the value 1 counts as on.
        m_bgmVolume                 = m_LevelManager.m_GameDataStorage.save_Config.m_bgmVolume;
        m_effVolume                 = m_LevelManager.m_GameDataStorage.save_Config.m_effVolume;
        m_broadcastVolume           = m_LevelManager.m_GameDataStorage.save_Config.m_broadcastVolume;

        m_vibe                      = (m_LevelManager.m_GameDataStorage.save_Config.m_vibe == 1) ? true : false;
        m_autoTracking              = (m_LevelManager.m_GameDataStorage.save_Config.m_AutoTracking == 1) ? true : false;
        

        // Auto-tracking can only switch the auto-contact toggle on, and only when its button is
        // not already active. A saved value of off leaves the toggle unchanged.
        if (m_autoTracking)          
        {
            if (!m_SceneUI.BatterUI.GetPlayAutoContactButton())
            {
                UIToggle goAutoTrackingToggle = m_SceneUI.BatterUI.goAutoContact.GetComponent<UIToggle>();
                if (null != goAutoTrackingToggle)
                {
                    goAutoTrackingToggle.value = true;
                }
            }
        }
    }

    public void SetPlayGame()
    {
        m_SceneUI.BallCountUI.UpdateBallCount(GlobalData.m_PlayData.AIsimulator.m_BallCount);
        m_SceneUI.BallCountUI.UpdateStrikeCount(GlobalData.m_PlayData.AIsimulator.m_StrikeCount);
        m_SceneUI.BallCountUI.UpdateOutCount(GlobalData.m_PlayData.AIsimulator.m_OutCount);
    }
    /// <summary>
    /// Drives the entry sequence before each plate appearance. The first call in a half for a given
    /// side sets its pitcher-change flag and plays the pitcher entry: the home pitcher flag in the
    /// top half and the away pitcher flag in the bottom half. Later calls play the batter entry
    /// only when the next lineup slot differs from the last one shown. Otherwise they skip to
    /// OnCallBackBatterAdmission, unless promotion play has a batter character, which forces the
    /// batter entry through bBatterLock.
    /// </summary>
    public void PlayerAdmission()
    {
        bool bBatterLock = true;

        switch (GlobalData.m_PlayData.AIsimulator.m_InningType)
        {
            case INNING_TYPE.eIT_TOP:
                if (m_HomePitcherChange)
                {
                    // For example, if slot 4 was shown last and the next slot is 5, the batter
                    // entry plays and 5 is stored. A second call with slot 5 still next takes the
                    // else branch.
                    if (m_AwayBatterLineUp != m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP())
                    {
                        m_AwayBatterLineUp = m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP();
                        m_HDLHitScene.StartBatterAdmission();
                    }
                    else
                    {
                        if (GlobalData.m_PlayData.AIsimulator.m_Type == eGAME_PLAY_TYPE.eGPT_PROMOTION)
                        {
                            S_PROMOTION_CHARACTER promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);

                            if (null != promotionCharacter && promotionCharacter.bBatter == true)
                            {
                                bBatterLock = false;
                            }
                            else
                            {
                                OnCallBackBatterAdmission();
                            }
                        }
                        else
                        {
                            OnCallBackBatterAdmission();
                        }   
                    }
                }
                else
                {
                    m_HomePitcherChange = true;
                    m_HDLHitScene.StartPitcherAdmission();
                }
                break;

            case INNING_TYPE.eIT_BOTTOM:
                if (m_AwayPitcherChange)
                {
                    if (m_HomeBatterLineUp != m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP())
                    {
                        m_HomeBatterLineUp = m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP();
                        m_HDLHitScene.StartBatterAdmission();
                    }
                    else
                    {
                        if (GlobalData.m_PlayData.AIsimulator.m_Type == eGAME_PLAY_TYPE.eGPT_PROMOTION)
                        {
                            S_PROMOTION_CHARACTER promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);

                            if (null != promotionCharacter && promotionCharacter.bBatter == true)
                            {
                                bBatterLock = false;
                            }
                            else
                            {
                                OnCallBackBatterAdmission();
                            }
                        }
                        else
                        {
                            OnCallBackBatterAdmission();
                        }
                    }
                }
                else
                {
                    m_AwayPitcherChange = true;
                    m_HDLHitScene.StartPitcherAdmission();
                }
                break;
        }

        // bBatterLock is cleared only on the promotion path, so this is the only place that plays
        // the batter entry when the lineup slot has not changed.
        if (!bBatterLock)
        {
            m_HDLHitScene.StartBatterAdmission();
        }
    }
    public void ActiveBroadCastMinimap(bool active)
    {
    }
    public void ShowDefenceFormationList(bool active)
    {
        if (active == false)
        {
            m_bFormationOpen = false;
        }
    }

    // ------------------------------------------------------------------
    // PLAY METHOD
    // ------------------------------------------------------------------
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    /// <summary>
    /// Motion events go to the hit scene first and then to the AI manager.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
        m_HDLHitScene.OnMotionComplete(go, motion);
        m_AIPlayerManager.OnMotionComplete(go, motion);
    }

    /// <summary>
    /// Starts each plate appearance. The ball count is cleared only for a new batter, and leftover
    /// balls are always destroyed. bStartInning is passed through to InitializeTurn.
    /// </summary>
    public void StartTurn(bool bStartInning, bool bNextBatter)
    {
        if (bNextBatter)
        {
            ClearBallCount();
        }
        //
        GlobalData.DestroyAllBall();
        //
        m_AIPlayerManager.InitializeTurn(bStartInning);

        // In promotion play, the swing record is written only once per flagged swing, because the
        // flag is cleared right after. Pattern and situation records are written on every turn.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
        {
            if (m_HDLHitScene.m_bEnableSwingRecord == true)
            {
                GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingRecordResult();
                m_HDLHitScene.m_bEnableSwingRecord = false;
            }
            

            GlobalData.m_PlayData.m_PromotionRecordMgr.SetPatternRecordResult();

            S_PROMOTION_CHARACTER promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);

            if (null != promotionCharacter)
            {
                GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationRecordResult();
            }
        }
        //

        m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();
        // 인게임 투수 ReleaseState 자세 설정. (타석이면 자연스러운 팔 배치 상태. 마운드면 언제든지 볼 던질수 있는 자세)
        m_HDLHitScene.SetPitcherReleaseStatePos(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER);
        m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
        m_HDLHitScene.m_PlayerCatcher = m_AIPlayerManager.GetCatcher();
        // 타자변경 패킷
        if ((int)GlobalData.m_PlayData.mode == 0)
        {
            // Mode value 0 also sends the next-batter notice: the batting team's lineup slot for
            // the current hitter and the half-inning.
            m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_NEXT_BATTER((byte)m_AIPlayerManager.m_TeamManager[(int)GlobalData.m_PlayData.AIsimulator.m_InningType].GetBatterCurrLineUP(m_AIPlayerManager.GetHitter()), (int)GlobalData.m_PlayData.AIsimulator.m_InningType);
        }


        AISimulationManager aiSimulatorManager = GlobalData.m_PlayData.AIsimulator;
        if (bStartInning)
        {
            // At the start of inning 1, a batting side whose lineup flag is still false goes to
            // the ground intro instead. Nothing after this point runs for that turn.
            if (aiSimulatorManager.m_Inning == 1)
            {
                if ( ((int)aiSimulatorManager.m_InningType == 0 && aiSimulatorManager.m_awayTeamLineUp == false)
                    || (aiSimulatorManager.m_InningType == INNING_TYPE.eIT_BOTTOM && aiSimulatorManager.m_homeTeamLineUp == false)
                   )
                {
                    m_HDLHitScene.OnCallBackGround();
                    return;
                }
            }
        }
        else
        {
            // Outside an inning start, a bottom half from the 9th inning on with CompareScore
            // positive ends the game at once. The same comparison also sets the deciding pitchers
            // in Initialize.
            if (9 <= aiSimulatorManager.m_Inning )
            {
                if (aiSimulatorManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
                {
                    if (0 < aiSimulatorManager.CompareScore())
                    {
                        GameResult();
                        return;
                    }
                }
            }
        }

        


        // Simulated play types skip to PlayToTBC(false) unless m_ChancePlayCancel is set. Chance
        // skips when no runner is in scoring position, attack skips when my team is not batting,
        // and defence skips when my team is not fielding.
        switch (aiSimulatorManager.m_Type)
        {
            case eGAME_PLAY_TYPE.eGPT_CHANCE:
                if (aiSimulatorManager.m_ChancePlayCancel == false &&
                    !m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition())
                {
                    PlayToTBC(false);
                    return;
                }
                break;
            case eGAME_PLAY_TYPE.eGPT_ATTACK:
                if (aiSimulatorManager.m_ChancePlayCancel == false &&
                    !aiSimulatorManager.IsMyTeamAttack())
                {
                    PlayToTBC(false);
                    return;
                }
                break;
            case eGAME_PLAY_TYPE.eGPT_DEFENCE:
                if (aiSimulatorManager.m_ChancePlayCancel == false &&
                    !aiSimulatorManager.IsMyTeamDefence())
                {
                    PlayToTBC(false);
                    return;
                }
                break;
            case eGAME_PLAY_TYPE.eGPT_PROMOTION:
                {
                    // In promotion play, when a character exists but it is not my character's turn
                    // in the order, the turn is passed to PlayToTBC(true). The promotion end
                    // request is sent only when no fan buff check is pending, and that check is
                    // cleared afterward.
                    PromotionCharacterData promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);
                    if (promotionCharacter != null)
                    {
                        bool history = promotionCharacter.IsMyCharacterOrder(true);
                        if (history == false)
                        {
                            PlayToTBC(true);

                            if (!GlobalData.m_PlayData.m_PromotionRecordMgr.m_bFanBuffCheck)
                            {
                                REQ_PROMOTION_PLAY_END(promotionCharacter.GetCurrentCharacterData().bBatter, PLAYERCARD_RECORD.MAX);
                            }

                            GlobalData.m_PlayData.m_PromotionRecordMgr.m_bFanBuffCheck = false;

                            m_SceneUI.PromotionInfoUI.ActiveBuffGroup(false);

                            return;
                        }
                    }
                    
                    break;
                }
        }

        // In Battle mode every inning start is handed to PlayToTBC(true) before any change dialog
        // or entry runs.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle && bStartInning)
        {
            PlayToTBC(true);
            return;
        }

        bool bNextBatterInfo = false;

        // Which check runs depends on the half and on IsMyHome. A top half with IsMyHome runs
        // BatterChange, and the bottom half flips it. A false result means no change info is
        // shown, so the entry sequence starts directly.
        if ((int)GlobalData.m_PlayData.AIsimulator.m_InningType == 0)
        {
            bNextBatterInfo = (GlobalData.m_PlayData.IsMyHome == true) ? BatterChange() : PitcherChange();
        }
        else
        {
            bNextBatterInfo = (GlobalData.m_PlayData.IsMyHome == true) ? PitcherChange() : BatterChange();
        }


        if (bNextBatterInfo == false)
        {
            PlayerAdmission();
        }

        // Unused assets are unloaded and a full GC is forced on every turn that gets this far.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    public void DestroyHDBall()
    {
        if (m_HDLHitScene.m_HDBall != null)
        {
            Destroy(m_HDLHitScene.m_HDBall);
            m_HDLHitScene.m_HDBall = null;
        }
    }
    /// <summary>
    /// Starts a single pitch. The batter view begins with the steal-base phase and the pitcher view
    /// with the prepare phase. The leftover ball, runner calculation flag and stick state are then
    /// reset, and the game is saved.
    /// </summary>
    public void StartScene()
    {
        switch (m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_HDLHitScene.StartStealBase();
            break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_HDLHitScene.StartPrepare();
            break;
        }

        DestroyHDBall();
        m_AIPlayerManager.InitializeETCStatus();
        SaveOnGameData();
        m_AIPlayerManager.m_BaseRunnerManager.m_isCalc = false;
        m_HDLHitScene.ResetStickPressed();
        // Mode value 0 also broadcasts the ball count, runners, on-field records and the current
        // deciding pitchers after each pitch setup.
        if ((int)GlobalData.m_PlayData.mode == 0)
        {
            _NOTIFY_LEAGUE_ONGAME_BALLCOUNT();
            _NOTIFY_LEAGUE_ONGAME_RUNNER();
            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_ONPLAYER();
            m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_RESULT_PITCHER(GlobalData.m_PlayData.AIsimulator.m_winPitcher.m_PlayerUID, GlobalData.m_PlayData.AIsimulator.m_losePitcher.m_PlayerUID);
        }
    }

    public void PitcherSkipTimer()
    {
        // Invoke looks the target up by name, so the string must stay equal to the PitcherSkipFunc
        // method name. The 1.5 second delay lets the current pitcher motion play before it is
        // skipped.
        Invoke("PitcherSkipFunc", 1.5f);
    }

    void PitcherSkipFunc()
    {
        m_HDLHitScene.PlayerPitcherMothionSkipReturn();
    }

    public void OnHitButton(AIPlayer aiPlayer)
    {
        // The ball status set by OnHit2 picks the follow-up. A foul adds a Challenge cut only when
        // the hitter belongs to my team, a bunt out has its own path, and anything else waits for
        // user control.
        m_AIPlayerManager.OnHit2(aiPlayer);
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            OnEnterFoulBall();

            if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge && aiPlayer.GetTeamManager().GetTeamID() == GlobalData.m_PlayData.myTeamUID)
            {
                GlobalData.m_PlayData.challengeMgr.UpdateChallenge(E_CHALLENGE_TYPE.eCT_Cut, 1);
            }
        }
        else if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
        {
            OnEnterBuntOut();
        }
        else
        {
            OnEnterUserControlWait();
        }
        // This runs on every branch, so the hitter is tied to the pitcher who faced him whatever
        // the ball status was.
        aiPlayer.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
    }

    public void SetStealSign(AIATK_PLAYER_ROLE baseRole)
    {
    }

    public void StartCalcOut()
    {
        m_HDLHitScene.StartCalcOut();
    }

    public void StartEndTurn(bool bChangeInning)
    {
        // An inning change hides the game UI, starts the change on both the AI manager and the hit
        // scene, resets the auto-tracking start point and saves. A normal turn end only runs the
        // hit scene's turn-end phase.
        if (bChangeInning)
        {
            // 이닝 종료 중계되도록 한다.
            if (m_LevelManager.m_bDevelopNetLeague == true)
            {
                _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_ONPLAYER();
            }

            m_SceneUI.ShowGameUI(false);
            m_AIPlayerManager.StartChangeInning();
            m_HDLHitScene.StartChangeInning();

            m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

            SaveOnGameData();
        }
        else
        {
            m_HDLHitScene.StartTurnEnd();
        }
    }

    public void GameResult()
    {
        // The AI manager's inning-change reset runs before the result sequence starts.
        m_AIPlayerManager.StartChangeInning();
        m_HDLHitScene.StartGameResult();
    }

    public void RemoveFromMinimap(AIPlayer aiPlayer)
    {
    }
}
