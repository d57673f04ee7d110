/*
 * Runs the in-game side of a baseball scene. It shows out and safe results, copies the live game
 * into the shared AI simulator state, and carries out pitcher, fielder, pinch-hitter and
 * pinch-runner substitutions. A substitution enters through OnChangeButton, which sends it to one
 * of three completion methods. Each one swaps the player in m_AIPlayerManager, exchanges the
 * matching sub slot with the lineup slot in the team's simulation data, recomputes the new
 * player's stats and calls SaveOnGameData. When the network-league flag is set, it also sends a
 * change request and both teams' records. The other handlers cover formation shifts,
 * network-intervention popups, the text broadcast UI, sound settings and a first-base
 * hold-or-throw button.
 */
using UnityEngine;
using System;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{   
    /// <summary>
    /// Shows the out banner. A strikeout only plays its sound, while any other out sets the
    /// promotion record's swing-out flag instead.
    /// </summary>
    public void ShowOutUI(bool isStrikeOut)
    {
        m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT);
        if (isStrikeOut)
        {
            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKEOUT);
        }
        else
        {
            GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingOut(true);
        }

        // The pitcher's situation result is written only while situation recording is enabled.
        // False means no hit: an out is a success for the pitcher.
        if(GlobalData.m_PlayData.m_PromotionRecordMgr.IsEnableSituationRecord() == true)
        {
            GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationPitcherResult(false);            
        }
    }

    /// <summary>
    /// Shows the safe banner. Unlike ShowOutUI, it plays no sound and writes no record.
    /// </summary>
    public void ShowSafeUI()
    {
        m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SAFE);
    }

    public void AddPlayCount()
    {
        // Increments the simulator's play counter with no bound or reset here.
        GlobalData.m_PlayData.AIsimulator.m_PlayCount++;
    }

    // 게임진행 상황 저장
    public void SaveOnGameData()
    {
        // Overwrites the simulator snapshot from the live scene in a fixed order: game-on flag,
        // the three bases, win/lose pitchers, winning-hit batter, hold pitchers, then per-team
        // lineup, inning scores, hits and walks. Every slot is either set or cleared, so nothing
        // from an earlier save survives. Callers run it after each completed substitution.
        AISimulationManager simulator = GlobalData.m_PlayData.AIsimulator;

        simulator.m_IsGameOn = true;        

        // Base index 0 stores the first-base runner together with the pitcher he reached base
        // against. A runner found here must have a non-null m_OnBasePitcher, because its data is
        // read without a check.
        if(m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) != null)
        {
            simulator.m_BaseRunner[0].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER).m_AIPlayerData;
            simulator.m_BaseRunner[0].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;

            UInt32 runnerCardID = simulator.m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID();
            // GetBatterCurrLineUP returns -1 when the runner's card is not in the attacking
            // lineup. That case is only logged, and the runner is still stored.
            if (m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(runnerCardID) == -1)
            {
                GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
            }
        }
        else
        {
            // An empty base clears both the runner and the pitcher, so a runner from a previous
            // save is not left behind.
            simulator.m_BaseRunner[0].m_Runner = null;
            simulator.m_BaseRunner[0].m_OnBasePitcher = null;
        }

        // Second base, handled exactly like first base but stored in slot 1.
        if(m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) != null)
        {
            simulator.m_BaseRunner[1].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER).m_AIPlayerData;
            simulator.m_BaseRunner[1].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;

            UInt32 runnerCardID = simulator.m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID();
            if (m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(runnerCardID) == -1)
            {
                GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
            }
        }
        else
        {
            simulator.m_BaseRunner[1].m_Runner = null;
            simulator.m_BaseRunner[1].m_OnBasePitcher = null;
        }

        // Third base, handled the same way and stored in slot 2.
        if(m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) != null)
        {
            simulator.m_BaseRunner[2].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER).m_AIPlayerData;
            simulator.m_BaseRunner[2].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;

            UInt32 runnerCardID = simulator.m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID();
            if (m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(runnerCardID) == -1)
            {
                GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
            }
        }
        else
        {
            simulator.m_BaseRunner[2].m_Runner = null;
            simulator.m_BaseRunner[2].m_OnBasePitcher = null;
        }
        
        // The decision slots (win pitcher, lose pitcher, winning-hit batter) each mirror the live
        // value, and a null in the scene clears the simulator slot.
        if(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null)
        {
            simulator.m_winPitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher.m_AIPlayerData);
        }
        else
        {
            simulator.m_winPitcher.Clear();
        }

        if(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher != null)
        {
            simulator.m_losePitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher.m_AIPlayerData);            
        }
        else
        {
            simulator.m_losePitcher.Clear();
        }

        if(m_AIPlayerManager.m_WinningHitBatter != null)
        {            
            simulator.m_winningHitBatter.SetPlayer(m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData);            
        }
        else
        {
            simulator.m_winningHitBatter.Clear();
        }

        // The hold list is rebuilt from scratch: it is cleared, then gets a new SimulPlayerInfo
        // per current hold pitcher in the same order. Re-saving therefore never duplicates
        // entries.
        simulator.m_holdPitcher.Clear();
        for(int iCount = 0; iCount < m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++iCount)
        {
            SimulPlayerInfo player = new SimulPlayerInfo();
            player.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[iCount].m_AIPlayerData);
            simulator.m_holdPitcher.Add(player);
        }

        // Runs once per team type, from index 0 up to eTT_MAX.
        for(int iCount = 0; iCount < (int)TEAM_TYPE.eTT_MAX; ++iCount)
        {
            TeamManager teamManager = m_AIPlayerManager.m_TeamManager[iCount];

            // Each team is asked for the current hitter's lineup position. The team that does not
            // have the hitter gets -1 and stores its next lineup position instead, so both teams
            // always hold a valid batter position.
            simulator.m_Team[iCount].m_CurrBatterLineUp = teamManager.GetBatterCurrLineUP(m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER));
            if (simulator.m_Team[iCount].m_CurrBatterLineUp == -1)
            {
                simulator.m_Team[iCount].m_CurrBatterLineUp = (int)teamManager.GetBatterNextLineUP();
            }

            // Batting slots 1 through 9 map to array indices 0 through 8. Each GetBatter result is
            // dereferenced, so all nine slots must be filled.
            simulator.m_Team[iCount].m_BatterLineup[0] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_1).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[1] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_2).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[2] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_3).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[3] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_4).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[4] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_5).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[5] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_6).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[6] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_7).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[7] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_8).m_AIPlayerData;
            simulator.m_Team[iCount].m_BatterLineup[8] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_9).m_AIPlayerData;

            // Every inning up to MAX_INNING is copied, including innings not yet played.
            for(int inningCount = 0; inningCount < (int)INNING.MAX_INNING; ++inningCount)
            {
                simulator.m_Team[iCount].m_InningScore[inningCount] = teamManager.GetInningScore(inningCount);
            }

            // Hit and walk totals come from GetHit and GetBall and are stored as the H and BB
            // counts.
            simulator.m_Team[iCount].m_HCount = teamManager.GetHit();
            simulator.m_Team[iCount].m_BBCount = teamManager.GetBall();
             
        }

        // Battle mode stops after the snapshot, and every other mode goes on to SavePlayerData.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
            return;
        SavePlayerData();
    }

    public void SavePlayerData()
    {
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
        {
        }
        else
        {
            if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
            {
                return;
            }

            if(GlobalData.m_PlayData.testmode == true)
            {
                return;
            }
        }
    }
    
    private void SetAttackPlayer()
    {
        AIPlayer data = null;
        for (int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; i++)
        {
            data = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(i);
        }
    }

    private void SetDefencePlayer()
    {
        AIPlayer data = null;
        int iCount = 0;
        // In batter play the attack team's players are read, otherwise the defense team's. The
        // sub-player methods below make the same choice.
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            data = m_AIPlayerManager.m_AttackTeam.GetDHBatter();
        else
            data = m_AIPlayerManager.m_DefenseTeam.GetDHBatter();

        iCount++;
        for(AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; i < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++i)
        {
            // The pitcher position is skipped while walking the defensive roles from catcher to
            // eADPR_MAX.
            if(i == AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
                continue;
            if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
                data = m_AIPlayerManager.m_AttackTeam.GetDefensePlayer(i);
            else
                data = m_AIPlayerManager.m_DefenseTeam.GetDefensePlayer(i);
        }
    }

    private void SetBatterSubPlayer()
    {
        int iCount = 0;
        AIPlayer data = null;
        for (int i = 0; i < (int)BATTER_SUB.eBS_MAX; i++)
        {
            if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
                data = m_AIPlayerManager.m_AttackTeam.GetSubBatter(i);
            else
                data = m_AIPlayerManager.m_DefenseTeam.GetSubBatter(i);
            
            if(data != null)
            {
                Debug.Log("Today Record : " + data.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES));
                if (data.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                    iCount++;
            }
        }
    }

    private void SetPitcherSubPlayer()
    {
        int iCount = 0;
        AIPlayer data = null;
        for (int i = 0; i < (int)PITCHER_SUB.ePS_MAX; i++)
        {
            if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
                data = m_AIPlayerManager.m_AttackTeam.GetSubPitcher(i);
            else
                data = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(i);

            // A sub counts only when present and with a games-today value of 0. The completion
            // methods set that value to 1 when a sub enters, so used subs are excluded.
            if(data != null && data.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                iCount++;
        }
    }

    private void SetDefenceSubPlayer()
    {
        int iCount = 0;
        AIPlayer data = null;
        for (int i = 0; i < (int)BATTER_SUB.eBS_MAX; ++i)
        {
            if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
                data = m_AIPlayerManager.m_AttackTeam.GetSubBatter(i);
            else
                data = m_AIPlayerManager.m_DefenseTeam.GetSubBatter(i);

            if(data != null && data.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                iCount++;
        }
    }    

    // 선수교체창
    private void OnPlayerChangeButton()
    {       
        // Plays the change BGM, then refreshes the player lists. Batter play covers the attacking
        // and defending sides plus pitcher subs, while pitcher play covers only the defending side
        // and pitcher subs.
        GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_CHANGE);
        if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            SetAttackPlayer();
            SetBatterSubPlayer();
            OnSubTabRunner();
            SetDefencePlayer();
            SetDefenceSubPlayer();
            SetPitcherSubPlayer();
        }
        else if(m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            SetDefencePlayer();                          
            SetDefenceSubPlayer();
            SetPitcherSubPlayer();
        }        
    }

    // 갱신작업용용
    void ReflashPlayerList()
    {
        // Same refresh as opening the change window, minus the BGM and runner tab. OnChangeButton
        // calls it after every successful substitution.
        if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            SetPitcherSubPlayer();
            SetAttackPlayer();
            SetDefencePlayer();
            SetDefenceSubPlayer();
            SetBatterSubPlayer();
        }
        else if(m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            SetDefencePlayer();                        
            SetDefenceSubPlayer();
            SetPitcherSubPlayer();
        }
    }

    private void OnSubPlayerBatterTab()
    {
        // The sub-player tab opens the pinch-hitter tab in pitcher play and the pinch-runner tab
        // in batter play.
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
            OnSubTabBatter();
        else
            OnSubTabRunner();
    }

    private void OnSubPlayerPitcherTab()
    {
    }

    private void OnSelectDefence()
    {
        
    }

    private void OnSelectSubPlayer()
    {
        
    }   

    // 대타
    private void OnSubTabBatter()
    {
    }

    // 대주자
    private void OnSubTabRunner()
    {
    }

    // 투수
    private void OnSelectPitcher()
    {
    }

    // 수비 - 포지션은 타이즐을 참고 타이틀로 만들음
    private void OnSelectDefenceBatter()
    {
    }

    // 라운드
    private void OnSelectBatter()
    {  
    }

    // 일루
    private void OnSelect1stRunner()
    {
    }

    // 이루
    private void OnSelect2ndRunner()
    {
    }

    // 삼루
    private void OnSelect3ndRunner()
    {
    }


    // 공용 OK 버튼에 대응하는 함수
    public bool OnChangeButton(PLAYER_CHANGE_STATE playerChangeState, AIPlayer changePlayer, AIPlayer lineupPlayer, AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_NONE)
    {
        // Shared OK handler for the change window. It returns false without refreshing the lists
        // when the chosen change fails. Any state not listed here falls through and returns true
        // after the refresh.
        switch(playerChangeState)
        {
            case PLAYER_CHANGE_STATE.ePCS_PITCHER:
                if(!OnPitcherChangeComplateButton(changePlayer))
                {
                    Debug.LogError("Failed OnPitcherChangeComplateButton");
                    return false;
                }
                // The pitcher-change UI flag is set only after the change has succeeded.
                m_SceneUI.SetChangePitcher(true);
                break;

            case PLAYER_CHANGE_STATE.ePCS_DEFENCE:
                // The defence result is a code: 0 for success, 1 when the new player has no rating
                // for the position (shows a popup), and 2 for null input or a failed manager
                // change (logs an error).
                byte defencePlayerResult = OnDefenceChangeComplateButton(lineupPlayer, changePlayer);
                if(defencePlayerResult == 1)
                {
                    GameUI.ActiveOKPopup(true, "교체 할 수 없는 포지션입니다.");
                    return false;
                }
                else if(defencePlayerResult == 2)
                {
                    Debug.LogError("Failed OnDefenceChangeComplateButton Return : " + defencePlayerResult);
                    return false;
                }
                break;

            case PLAYER_CHANGE_STATE.ePCS_RUNNER:
                if(!OnAttackPlayerChangeComplateButton(changePlayer, lineupPlayer, role))
                {
                    Debug.LogError("Failed OnAttackPlayerChangeComplateButton");
                    return false;
                }
                // Pinch hitters and pinch runners both set the batter-change UI flag.
                m_SceneUI.SetChangeBatter(true);
                break;
        }

        
        
        ReflashPlayerList();
        return true;
    }

    private void OnChangeComplateButton()
    {
       
    }

    /// <summary>
    /// Replaces the current pitcher with changePlayer. A null changePlayer returns false silently,
    /// while a missing current pitcher logs an error and returns false. Both checks run before any
    /// state changes.
    /// </summary>
    public bool OnPitcherChangeComplateButton(AIPlayer changePlayer)
    {
        if(changePlayer == null)
        {
            return false;
        }

        AIPlayer lineupPlayer = m_AIPlayerManager.GetPitcher();
        if(lineupPlayer == null)
        {
            Debug.LogError("ERROR : OnPitcherChangeComplateButton() not find pitcher ") ;
            return false;
        }

        // The outgoing pitcher's IDs are captured before ChangePitcher, because afterwards
        // GetPitcher returns the new pitcher. The league request needs both old and new IDs.
        uint lineupCurrCardId = lineupPlayer.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
        uint lineupNumber = lineupPlayer.GetCardID();

        // If the manager refuses the change, the method returns before any hold check, scene
        // update or save.
        if(!m_AIPlayerManager.ChangePitcher(changePlayer, true))
        {
            return false;
        }
        

        // Hold eligibility is checked against the simulator's stored scores, home first and
        // visitor second.
        m_AIPlayerManager.CheckHoldCondition(GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score,
                                             GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score);

        if (GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager != null)
        {
            // The hold notification is sent for the pitcher now on the mound, and only when a
            // notify manager exists.
            GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_HOLD(m_AIPlayerManager.GetPitcher().m_AIPlayerData);
        }

        // The hit scene keeps its own pitcher reference, so it must be updated to the new pitcher
        // or the scene would keep using the old one.
        m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();

        m_AIPlayerManager.CheckSwitchBatter(m_AIPlayerManager.GetHitter());

        AISimulationTeam team = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();

        // Mirrors the swap into the simulation team. The loop finds the pitcher sub slot whose
        // card ID matches the new pitcher and puts the outgoing pitcher into that slot. If no slot
        // matches, the simulation data is left as it was. Every sub slot it reaches must be
        // non-null.
        for(int iCount = 0; iCount < (int)PITCHER_SUB.ePS_MAX; ++iCount)
        {
            if(m_HDLHitScene.m_PlayerPitcher.GetCardID() == team.m_PitcherSub[iCount].GetPlayerCardInfo().GetCardID())
            {
                AISimulationPlayer sub = null;

                sub = team.m_Pitcher;
                team.m_Pitcher = team.m_PitcherSub[iCount];
                team.m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);

                // The incoming pitcher's play order is one after the pitcher he replaces. For
                // example, a starter with order 1 is followed by a reliever with order 2.
                int changeOrder = sub.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
                team.m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = changeOrder;

                // The defensive position is copied from the outgoing pitcher both on the card and
                // in m_DefensePosition, so the two stay in step.
                team.m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(sub.GetPlayerCardInfo().GetCurrGameDefensePosition());
                team.m_Pitcher.m_DefensePosition = sub.m_DefensePosition;                

                team.m_PitcherSub[iCount] = sub;
                break;
            }
        }        
        
        // Stats are recomputed for the entering player before the game snapshot is saved.
        changePlayer.CalcAIStat();
        SaveOnGameData();

        // Only batter play starts the pitcher-entry sequence here.
        if(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_HDLHitScene.StartPitcherAdmission();
        }

        // The pitcher is fetched again after the save to get the new pitcher's IDs for the league
        // request. A null result logs and returns false even though the change itself has already
        // been applied.
        AIPlayer newPitcher = m_AIPlayerManager.GetPitcher();
        if (newPitcher == null)
        {
            Debug.LogError("ERROR : OnPitcherChangeComplateButton() not find pitcher ");
            return false;
        }

        uint newPitcherCardId = newPitcher.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
        uint newPitcherNumber = newPitcher.GetCardID();

        // In network-league games, a lineup-type change request is sent with old then new IDs.
        // Records follow for the visitor, then the home team.
        if (m_LevelManager.m_bDevelopNetLeague)
        {
            _REQ_LEAGUE_ONGAME_CHANGE_PLAYER(eLEAGUE_NOTIFY_PLAYERCHANGE.eLEAGUE_NOTIFY_PLAYERCHANGE_TYPE_LINEUP, lineupCurrCardId, lineupNumber, newPitcherCardId, newPitcherNumber);

            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_VISITOR);
            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_HOME);
        }

        return true;
    }

    /// <summary>
    /// Replaces fielder defencePlayer with changePlayer at the fielder's current position. It
    /// returns 2 on null input or manager failure, and 1 when changePlayer cannot play that
    /// position. Both cases return before any state changes.
    /// </summary>
    public byte OnDefenceChangeComplateButton(AIPlayer defencePlayer, AIPlayer changePlayer)
    {
        if(defencePlayer == null || changePlayer == null)
        {
            Debug.LogError("ERROR : OnDefenceChangeComplateButton() null reference ");
            return 2;
        }

        uint lineupCurrCardId = defencePlayer.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
        uint lineupNumber = defencePlayer.GetCardID();

        uint newCurrCardId = changePlayer.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
        uint newNumber = changePlayer.GetCardID();
        
        // Looks up changePlayer's rating for the outgoing fielder's current position. A negative
        // value means no rating, which is the only case that returns 1.
        PLAYER_POSITION_TYPE position = (PLAYER_POSITION_TYPE)changePlayer.m_AIPlayerData.GetPlayerCardInfo().GetBatterPositionStat((BPLAYER_DEF_POSITION)defencePlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
        if(position < 0)
        {
            return 1;
        }

        if(!m_AIPlayerManager.ChangeDefencePlayer(defencePlayer, changePlayer))
        {
            return 2;
        }

        // The hitter state is reset and the auto-tracking start position is zeroed after the
        // lineup change.
        m_AIPlayerManager.InitilaizeResetHitter();
        m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

        // The scene keeps a separate catcher reference, so it is refreshed when the new player
        // takes the catcher role.
        if(changePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            m_HDLHitScene.m_PlayerCatcher = changePlayer;
        }

        AISimulationTeam team = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();
       
        // The lineup index is read after ChangeDefencePlayer, so it points to the slot the new
        // player now holds. It indexes m_BatterLineup directly, so a matching sub must have a
        // lineup position other than -1.
        int batterLineup = m_AIPlayerManager.m_DefenseTeam.GetBatterCurrLineUP(changePlayer);

        // Swaps the matching bench slot with the lineup slot, as in the pitcher change. The
        // entering player also inherits the batting order here, along with position and a play
        // order one higher.
        for(int iCount = 0; iCount < (int)BATTER_SUB.eBS_MAX; ++iCount)
        {
            if(changePlayer.GetCardID() == team.m_BatterSub[iCount].GetPlayerCardInfo().GetCardID())
            {                
                AISimulationPlayer sub = null;

                sub = team.m_BatterLineup[batterLineup];
                team.m_BatterLineup[batterLineup] = team.m_BatterSub[iCount];
                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);

                int changeOrder = sub.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = changeOrder;

                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().SetCurrGameDefensePosition(sub.GetPlayerCardInfo().GetCurrGameDefensePosition());
                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().SetCurrGameBattingOrder(sub.GetPlayerCardInfo().GetCurrGameBattingOrder());
                team.m_BatterLineup[batterLineup].m_DefensePosition = sub.m_DefensePosition;

                team.m_BatterSub[iCount] = sub;
                break;
            }            
        }
        
        changePlayer.CalcAIStat();
        SaveOnGameData();

        // Batter entry is started regardless of play type after a defensive change.
        m_HDLHitScene.StartBatterAdmission();

        if (m_LevelManager.m_bDevelopNetLeague)
        {
            _REQ_LEAGUE_ONGAME_CHANGE_PLAYER(eLEAGUE_NOTIFY_PLAYERCHANGE.eLEAGUE_NOTIFY_PLAYERCHANGE_TYPE_LINEUP, lineupCurrCardId, lineupNumber, newCurrCardId, newNumber);

            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_VISITOR);
            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_HOME);

        }
        return 0;
    }

    /// <summary>
    /// Handles pinch hitters and pinch runners. The hitter role goes through ChangeBatter and
    /// updates the scene's batter. Any other role, including the default eAAPR_NONE, goes through
    /// ChangeRunner for that role.
    /// </summary>
    public bool OnAttackPlayerChangeComplateButton(AIPlayer changePlayer, AIPlayer lineupPlayer, AIATK_PLAYER_ROLE role)
    {
        if(changePlayer == null || lineupPlayer == null)
        {
            Debug.LogError("ERROR : OnAttackPlayerChangeComplateButton() null reference ");
            return false;
        }

        uint newCurrCardId = changePlayer.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
        uint newNumber = changePlayer.GetCardID();

        uint lineupCurrCardId = lineupPlayer.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID();
        uint lineupNumber = lineupPlayer.GetCardID();

        if(role == AIATK_PLAYER_ROLE.eAAPR_HITTER)
        {
            if(!m_AIPlayerManager.ChangeBatter(changePlayer))
            {
                return false;
            }
            m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();                     
        }
        else
        {
            if(!m_AIPlayerManager.ChangeRunner(role, changePlayer))
            {
                return false;
            }
        }

        m_AIPlayerManager.InitilaizeResetHitter();
        m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

        AISimulationTeam team = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();
        // The lineup index is read from the attacking team after the change, and the swap below
        // matches the one in the defensive change.
        int batterLineup = m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(changePlayer);

        for(int iCount = 0; iCount < (int)BATTER_SUB.eBS_MAX; ++iCount)
        {
            if(changePlayer.GetCardID() == team.m_BatterSub[iCount].GetPlayerCardInfo().GetCardID())
            {
                AISimulationPlayer sub = null;

                sub = team.m_BatterLineup[batterLineup];
                team.m_BatterLineup[batterLineup] = team.m_BatterSub[iCount];
                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);

                int changeOrder = sub.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = changeOrder;

                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().SetCurrGameDefensePosition(sub.GetPlayerCardInfo().GetCurrGameDefensePosition());
                team.m_BatterLineup[batterLineup].GetPlayerCardInfo().SetCurrGameBattingOrder(sub.GetPlayerCardInfo().GetCurrGameBattingOrder());
                team.m_BatterLineup[batterLineup].m_DefensePosition = sub.m_DefensePosition;

                team.m_BatterSub[iCount] = sub;
                break;
            }                        
        }

        changePlayer.CalcAIStat();
        SaveOnGameData();

        // Only pitcher play starts the batter-entry sequence after an attacking change.
        if(m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            m_HDLHitScene.StartBatterAdmission();
        }

        if (m_LevelManager.m_bDevelopNetLeague)
        {
            _REQ_LEAGUE_ONGAME_CHANGE_PLAYER(eLEAGUE_NOTIFY_PLAYERCHANGE.eLEAGUE_NOTIFY_PLAYERCHANGE_TYPE_LINEUP, lineupCurrCardId, lineupNumber, newCurrCardId, newNumber);

            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_VISITOR);
            _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM(TEAM_TYPE.eTT_HOME);

        }

        return true;
    }

    /// <summary>
    /// The formation enum value is passed as a uint shift code to the defense team.
    /// </summary>
    private void SetDefenceFormation(DEF_FORMATION def)
    {
        m_AIPlayerManager.m_DefenseTeam.ChangeDefenseShift((uint)def);
    }

    public bool IsFormationMenuOpen()
    {
        return m_bFormationOpen;
    }

    /// <summary>
    /// The formation menu toggles only during batter entry. In any other scene state the press is
    /// ignored and the open flag keeps its value.
    /// </summary>
    private void OnDefenceFormationMenuBtn()
    {
        if(m_HDLHitScene.m_SceneState.GetSceneState() != (int)PITCHER_SCENESTATE.ePS_BATTER_ADMISSION)
        {
            return;
        }

        m_bFormationOpen = !m_bFormationOpen;
    }

    /// <summary>
    /// The four formation buttons map, in order, to normal, bunt, outfield and infield shifts.
    /// </summary>
    private void OnDefenceFormation1Button()
    {
        SetDefenceFormation(DEF_FORMATION.eMMDF_NORMAL);
    }

    private void OnDefenceFormation2Button()
    {
        SetDefenceFormation(DEF_FORMATION.eMMDF_BUNT);
    }

    private void OnDefenceFormation3Button()
    {
        SetDefenceFormation(DEF_FORMATION.eMMDF_OUTFIELD);
    }

    private void OnDefenceFormation4Button()
    {
        SetDefenceFormation(DEF_FORMATION.eMMDF_INFIELD);
    }

    /// <summary>
    /// Closes the confirm popup, then enters play. The exhibition flag is checked first, then
    /// season mode goes to the league enter request, and every other mode sends the battle enter
    /// request.
    /// </summary>
    private void NetworkInterventionOK()
    {
        GameUI.ActiveOKCancelPopup(false);
        if (GlobalData.g_bNetworkExhibition)
        {
            TBCToPlay();
        }
        else if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
        {
            _REQ_LEAGUE_ONGAME_ENTER();
        }
        else
        {
            _REQ_BATTLE_ENTER_GAME();
        }
    }

    /// <summary>
    /// Closes both popup kinds, then resumes the text broadcast (when it exists) and mission auto
    /// play.
    /// </summary>
    private void NetworkInterventionOkPoupClose()
    {
        GameUI.ActiveOKPopup(false);
        GameUI.ActiveOKCancelPopup(false);
        if (m_UITextBroadCast != null)
        {
            m_UITextBroadCast.GAME_ON = true;
        }
        m_LevelManager.m_MissionManager.AutoPlay = true;
    }
    /// <summary>
    /// Closes the confirm popup and resumes the broadcast and auto play without entering the game.
    /// </summary>
    public void NetworkInterventionCancel()
    {
        GameUI.ActiveOKCancelPopup(false);
        GameObject tbcPauseButton = GameObject.Find("TBCPauseButton");
        if (m_UITextBroadCast != null)
        {
            m_UITextBroadCast.GAME_ON = true;
        }
        m_LevelManager.m_MissionManager.AutoPlay = true;
    }
    private void OnTBCOK()
    {
        OnMainMenuButton();
    }

    /// <summary>
    /// The text broadcast resumes only if its game has not ended, but auto play is turned back on
    /// either way.
    /// </summary>
    private void OnTBCCancel()
    {
        if(m_UITextBroadCast != null && m_UITextBroadCast.m_gameEnd == false)
            m_UITextBroadCast.GAME_ON = true;
        m_LevelManager.m_MissionManager.AutoPlay = true;
    }
    /// <summary>
    /// The first call loads the UITextBroadCast prefab, attaches it under the object named "UI
    /// Root" and applies the normal broadcast button. Later calls reactivate the existing instance.
    /// Both paths stop commentary sound before reinitializing the broadcast with this manager.
    /// </summary>
    public void CreateTextBroadCastingUI()
    {
        if (m_UITextBroadCast == null)
        {
            GameObject createObj = Instantiate(Resources.Load("UI/UITextBroadCast")) as GameObject;
            m_UITextBroadCast = createObj.GetComponent<UITextBroadCast>();
            // "UI Root" must exist, or this lookup throws. Setting parent keeps the world scale,
            // so localScale is reset to one afterwards.
            m_UITextBroadCast.transform.parent = GameObject.Find("UI Root").gameObject.transform;
            m_UITextBroadCast.transform.localScale = Vector3.one;
            OnTBCNormalButton();
            m_CommentaryManager.StopSound();
            m_UITextBroadCast.InitializeTextBroadCaset(this);
        }
        else
        {
            m_UITextBroadCast.gameObject.SetActive(true);
            m_CommentaryManager.StopSound();
            m_UITextBroadCast.InitializeTextBroadCaset(this);
        }
    }

    private void OnHomeLineupToggleButton()
    {
    }

    private void OnAwayLineupToggleButton()
    {        
    }

    /// <summary>
    /// Writes the edited volumes to the saved config, stores the booleans as 1 or 0, and persists
    /// them with UpdateConfig. It then closes the menu, reapplies the config and pushes the
    /// auto-tracking setting to the batter UI.
    /// </summary>
    private void OnConfigOKButton()
    {
        Debug.Log("OnConfigOKButton");

        m_LevelManager.m_GameDataStorage.save_Config.m_bgmVolume    = m_bgmVolume;
        m_LevelManager.m_GameDataStorage.save_Config.m_effVolume    = m_effVolume;
        m_LevelManager.m_GameDataStorage.save_Config.m_vibe         = m_vibe == true ? 1 : 0;
        m_LevelManager.m_GameDataStorage.save_Config.m_AutoTracking = m_autoTracking == true ? 1 : 0;
        m_LevelManager.m_GameDataStorage.UpdateConfig();

        m_SceneUI.OnClickMenuButton();
        ApplyConfigData();
        m_SceneUI.BatterUI.SetAutoContact(m_autoTracking);
    }

    /// <summary>
    /// Reapplies the config without first copying the edited fields into save_Config, unlike the OK
    /// path.
    /// </summary>
    private void OnConfigCancelButton()
    {
        ApplyConfigData();
        m_SceneUI.OnClickMenuButton();
    }

    /// <summary>
    /// Slider events are ignored until initialization finishes. The applied volume is the slider
    /// value scaled by SOUND_LIMIT_VALUE_INGAME, so 0.5 gives half the in-game limit.
    /// </summary>
    private void OnEffectSoundVolumeSlider()
    {
        if(m_bInitialize == false)
            return;

        GlobalData.GetSoundManager().SetEffectSoundVolume(m_effVolume * GlobalDefine.SOUND_LIMIT_VALUE_INGAME);

    }

    private void OnBgSoundVolumeSlider()
    {
        if (m_bInitialize == false)
            return;
    }

    /// <summary>
    /// Loads the effect volume from the saved config and applies it with the same in-game scaling
    /// as the slider.
    /// </summary>
    private void InitEffVolume()
    {
        if (m_bInitialize == false)
            return;
        
        m_effVolume = m_LevelManager.m_GameDataStorage.save_Config.m_effVolume;
        GlobalData.GetSoundManager().SetEffectSoundVolume(m_effVolume * GlobalDefine.SOUND_LIMIT_VALUE_INGAME);

    }

    /// <summary>
    /// Commentary volume is applied only after initialization.
    /// </summary>
    private void OnBroadCastVolumeSlider()
    {
        if (m_bInitialize == false)
            return;

        m_CommentaryManager.SetVolume();
    }

    private void OnVibrationButton()
    {
     
    }

    private void OnPushButton()
    {
      
    }

    private void OnAutoContactButton()
    {
        
    }

    private void OnUIMainFoldButton()
    {
    }

    private void OnUIMainFullButton()
    {        
        OnUIMainDefaultType();
    }
        
    public void OnUIMainBroadCastType()
    {
    }

    public void OnUIMainDefaultType()
    {
    }

    /// <summary>
    /// Base buttons are ignored during the hit state and act only outside batter play. During a
    /// steal the fielder holds at first base, and otherwise the ball is thrown to first.
    /// </summary>
    public void On1BButton()
    {
        if(m_HDLHitScene.m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HIT)
            return;

        if(m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER)
        {
            if(m_HDLHitScene.m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE)
            {
                m_HDLHitScene.OnHoldButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE);                
            }
            else
            {
                m_HDLHitScene.OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE);                
            }
        }
    }
}
