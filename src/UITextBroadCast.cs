/*
 * Drives the text-broadcast view of a simulated baseball game, passing simulator state to labels,
 * toggles, popups and a ball-trail effect. InitializeTextBroadCaset must run first: it takes the
 * scene manager, reads the simulator from GlobalData, hands this view to it, and fills in team
 * names, logos, lineups, pitcher panels and option toggles. UpdateUITextBroadCaset is then called
 * repeatedly. Each call either advances a chance or inning alarm countdown, or, while GAME_ON is
 * set, steps the simulator once per m_Interval seconds and finishes the game one second after the
 * simulator reports its end. The public Set, Show and BroadCast_Hit methods only write UI from the
 * values they are given or read from the two teams, and the buttons change speed, pause, store the
 * alarm setting in the saved config, or open the intervention popup, whose answers go to
 * HDLSceneManager methods named by string.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds the two team references, the step timer and the flags that decide which phase each update
/// call runs: alarm countdown, batter step or game end.
/// </summary>
public class UITextBroadCast : MonoBehaviour
{
    /// <summary>
    /// Gate for the simulation step in UpdateUITextBroadCaset. Setting it false pauses stepping and
    /// the end-of-game handling, but not the alarm countdowns, which run before this gate is
    /// checked. Button_Speed only advances the speed while it is true.
    /// </summary>
    public bool GAME_ON
    {
        get
        {
            return this.m_On;
        }
        set
        {
            this.m_On = value;
        }
    }

    /// <summary>
    /// Must be called once before any update or setter, because every other method reads
    /// m_SimulationManager, the two team references or the timer created here. Team index 1 is
    /// treated as home and index 0 as away throughout.
    /// </summary>
    public void InitializeTextBroadCaset(HDLSceneManager _HDLSceneManager)
    {
        this.m_HDLSceneManager = _HDLSceneManager;
        this.m_SimulationManager = GlobalData.m_PlayData.AIsimulator;
        this.m_SimulationManager.InitializeUITextBroadCast(this);
        this.m_homeTeam = this.m_SimulationManager.m_Team[1];
        this.m_awayTeam = this.m_SimulationManager.m_Team[0];
        // Both the chance-play popup and the network inning popup use this one timer, so starting
        // one countdown restarts the other.
        this.m_ChancePlayAlarmPopupTimer = new CustomTimer();
        // The first simulation step places a batter in the box instead of simulating a plate
        // appearance.
        this.m_InBatterBox = true;
        // Challenge mode hides the intervention button and the alarm toggle.
        // UpdateUITextBroadCaset and ShowChancePlayMsgBox also skip the chance popup in this mode.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            this.goIntervention.SetActive(false);
            this.UIButton_Alram.gameObject.SetActive(false);
        }
        KBO_TEAM team_uid = Utility.GetTeamUID(this.m_awayTeam.m_UID);
        string teamName = string.Empty;
        // Score_Player[0] marks the away row and [1] marks the home row as the player's side.
        // Promotion decides by IsMyHome. Other modes compare the saved team UID with the away
        // team, so a player whose team is not the away team gets the home marker.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
        {
            if (GlobalData.m_PlayData.IsMyHome)
            {
                this.Score_Player[0].SetActive(false);
                this.Score_Player[1].SetActive(true);
            }
            else
            {
                this.Score_Player[0].SetActive(true);
                this.Score_Player[1].SetActive(false);
            }
        }
        else
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID == this.m_awayTeam.m_UID)
            {
                this.Score_Player[0].SetActive(true);
                this.Score_Player[1].SetActive(false);
            }
            else
            {
                this.Score_Player[0].SetActive(false);
                this.Score_Player[1].SetActive(true);
            }
        }
        // Battle mode takes logos and short names from the team UIDs. For the team names it shows
        // the opponent name from PlayData on the away side and the player's saved team name on the
        // home side. Other modes use table names for both sides.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
        {
            teamName = Utility.GetTeamName(team_uid);
            this.ALG_Logo.spriteName = teamName;
            this.APIG_Logo.spriteName = teamName;
            teamName = Utility.GetTeamName(team_uid, false);
            this.ALG_TeamName.text = GlobalData.m_PlayData.EnemyTeamName;
            this.APIG_TeamName.text = GlobalData.m_PlayData.EnemyTeamName;
            teamName = Utility.GetTeamName(team_uid, true);
            this.ScoreAway_Team.text = teamName;
            team_uid = Utility.GetTeamUID(this.m_homeTeam.m_UID);
            teamName = Utility.GetTeamName(team_uid);
            this.HLG_Logo.spriteName = teamName;
            this.HPIG_Logo.spriteName = teamName;
            teamName = Utility.GetTeamName(team_uid, false);
            this.HLG_TeamName.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamName;
            this.HPIG_TeamName.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamName;
            teamName = Utility.GetTeamName(team_uid, true);
            this.ScoreHome_Team.text = teamName;
        }
        else
        {
            teamName = Utility.GetTeamName(team_uid);
            this.ALG_Logo.spriteName = teamName;
            this.APIG_Logo.spriteName = teamName;
            teamName = Utility.GetTeamName(team_uid, false);
            this.ALG_TeamName.text = teamName;
            this.APIG_TeamName.text = teamName;
            teamName = Utility.GetTeamName(team_uid, true);
            this.ScoreAway_Team.text = teamName;
            team_uid = Utility.GetTeamUID(this.m_homeTeam.m_UID);
            teamName = Utility.GetTeamName(team_uid);
            this.HLG_Logo.spriteName = teamName;
            this.HPIG_Logo.spriteName = teamName;
            teamName = Utility.GetTeamName(team_uid, false);
            this.HLG_TeamName.text = teamName;
            this.HPIG_TeamName.text = teamName;
            teamName = Utility.GetTeamName(team_uid, true);
            this.ScoreHome_Team.text = teamName;
        }
        // The deck shown is always the player's currently applied deck. It goes on the home labels
        // when the player is home and on the away labels otherwise. A deck id of 0 leaves the
        // labels as they are.
        string deckName = string.Empty;
        if (GlobalData.m_PlayData.IsMyHome)
        {
            int curAppliedTeamDeck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
            if (curAppliedTeamDeck != 0)
            {
                BTeamDeckTBL teamDeckTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
                BTeamDeckData teamDeckData = teamDeckTBL.GetTeamDeckData(curAppliedTeamDeck);
                deckName = teamDeckData.DeckName;
                this.HLG_TeamDeck.text = deckName;
                this.HPIG_TeamDeck.text = deckName;
            }
        }
        else
        {
            int curAppliedTeamDeck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
            if (curAppliedTeamDeck != 0)
            {
                BTeamDeckTBL teamDeckTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
                BTeamDeckData teamDeckData = teamDeckTBL.GetTeamDeckData(curAppliedTeamDeck);
                deckName = teamDeckData.DeckName;
                this.ALG_TeamDeck.text = deckName;
                this.APIG_TeamDeck.text = deckName;
            }
        }
        // Promotion overwrites all four deck labels with one fixed text. This runs after the
        // branch above, so it replaces any deck name set there.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
        {
            this.HLG_TeamDeck.text = "팀덱 없음";
            this.HPIG_TeamDeck.text = "팀덱 없음";
            this.ALG_TeamDeck.text = "팀덱 없음";
            this.APIG_TeamDeck.text = "팀덱 없음";
        }
        // Exactly nine rows per side are expected in AIPlayerList_Away/Home and in m_BatterLineup.
        // optionCanBeNone allows every toggle to be off, so no batter is highlighted until one of
        // the SetCur...BatterTBCSelect methods picks one.
        for (int i = 0; i < 9; i++)
        {
            this.AIPlayerList_Away[i].GetComponent<UIToggle>().optionCanBeNone = true;
            this.AIPlayerList_Home[i].GetComponent<UIToggle>().optionCanBeNone = true;
            this.AIPlayerList_Away[i].GetComponent<UIToggle>().value = false;
            this.AIPlayerList_Home[i].GetComponent<UIToggle>().value = false;
            this.SetPlayerInfoList(this.AIPlayerList_Away[i], this.m_awayTeam.m_BatterLineup[i].GetPlayerCardInfo(), this.m_awayTeam.m_BatterLineup[i].GetPlayerCardBaseInfo());
            this.SetPlayerInfoList(this.AIPlayerList_Home[i], this.m_homeTeam.m_BatterLineup[i].GetPlayerCardInfo(), this.m_homeTeam.m_BatterLineup[i].GetPlayerCardBaseInfo());
        }
        // Both panels start on the pitcher view. SetAwayPitcherInfo runs before SetHomePitcherInfo
        // and both write the shared PitcherInfo widget, so the home pitcher ends up there.
        this.SetPitcherInfo_List();
        this.ShowPitcherInfo_Away();
        this.ShowPitcherInfo_Home();
        this.SetAwayPitcherInfo();
        this.SetHomePitcherInfo();
        // Clears and hides the broadcast line without starting the fade.
        this.SetBroadCaseText(string.Empty, TEXT_EFFECT_TYPE.eTET_NONE, false);
        // Season mode saves the chance-play push setting from the play type: 1 for eGPT_CHANCE and
        // 0 otherwise. It shows the alarm controls only for that play type, and the saved value
        // then decides the toggle's starting state below.
        switch (GlobalData.m_PlayData.mode)
        {
            case E_GAME_MODE.Season:
                if (GlobalData.m_PlayData.playType != eGAME_PLAY_TYPE.eGPT_CHANCE)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_ChancePlayPush = 0;
                    GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
                }
                else
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_ChancePlayPush = 1;
                    GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
                }
                this.UIButton_Alram.gameObject.SetActive((GlobalData.m_PlayData.playType != eGAME_PLAY_TYPE.eGPT_CHANCE) ? false : true);
                this.OptionInfo_Alram.gameObject.SetActive((GlobalData.m_PlayData.playType != eGAME_PLAY_TYPE.eGPT_CHANCE) ? false : true);
                break;
            // Promotion hides both the alarm toggle and the intervention button.
            case E_GAME_MODE.Promotion:
                this.UIButton_Alram.gameObject.SetActive(false);
                this.goIntervention.gameObject.SetActive(false);
                break;
        }
        this.UIButton_Alram.optionCanBeNone = true;
        this.UpdateNextEnterPoint();
        // Shows only the icon for the current speed. m_nGameSpeed is 0 on the first call and must
        // be a valid index into Icon_Speed.
        for (int j = 0; j < this.Icon_Speed.Length; j++)
        {
            this.Icon_Speed[j].SetActive(false);
        }
        this.Icon_Speed[this.m_nGameSpeed].SetActive(true);
        // Hides every base-runner marker. pCard is not read when a marker is being hidden.
        for (int k = 0; k < this.BaseRunner.Length; k++)
        {
            this.SetBaseRunner(false, k, null);
        }
        // The alarm toggle starts from the saved config: the network inning alarm in Battle mode
        // and the chance-play push in other modes. Only a stored 1 counts as on.
        bool isOn = false;
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
        {
            isOn = ((GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_NetworkInningAlarm != 1) ? false : true);
        }
        else
        {
            isOn = ((GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_ChancePlayPush != 1) ? false : true);
        }
        this.SetInterventionInfo(isOn);
        this.SetSpeedInfo(this.m_nGameSpeed);
    }

    /// <summary>
    /// Runs one tick. The alarm countdowns come first and are timed with deltaTime multiplied by
    /// timeScale. The batter step after the GAME_ON gate uses smoothDeltaTime. The chance countdown
    /// returns early, so the batter step is frozen while that popup is open. The Battle countdown
    /// does not return and relies on ShowNetworkInningAlarmMsgBox having cleared m_On.
    /// </summary>
    public void UpdateUITextBroadCaset()
    {
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
        {
            // 네트워크 이닝 알람입니다.
            if (this.m_ChancePlayAlarmPopupTimer.Active)
            {
                // After 10 seconds with no answer, the Battle popup closes and the intervention is
                // cancelled through the scene manager. ShowNetworkInningAlarmMsgBox(false) also
                // sets m_On back to true, so stepping resumes.
                this.m_ChancePlayAlarmPopupTimer.Time += Time.deltaTime * Time.timeScale;
                if (this.m_ChancePlayAlarmPopupTimer.Time > 10f)
                {
                    this.ShowNetworkInningAlarmMsgBox(false);
                    this.m_HDLSceneManager.NetworkInterventionCancel();
                }
                else
                {
                    int nPoint = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint;
                    int inventionGold = GlobalData.m_PlayData.inventionGold;
                    // The popup body is rebuilt on every tick so the countdown stays current. It
                    // is a prefix, the inning line for top or bottom, a blank line, the formatted
                    // points and intervention cost, and then the countdown after ^&.
                    string pointsText = string.Concat(new string[]
                    {
                        BCommonStringTBL.GetStringG(220872u),
                        " ",
                        Utility.BuildMoneyText(nPoint),
                        ", ",
                        BCommonStringTBL.GetStringG(220873u),
                        " ",
                        Utility.BuildMoneyText(inventionGold)
                    });
                    string alarmText = string.Empty;
                    if (this.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
                    {
                        string inningFormat = BCommonStringTBL.GetStringG(220868u);
                        alarmText = string.Format(inningFormat, this.m_SimulationManager.m_Inning) + "\n\n" + pointsText;
                    }
                    else
                    {
                        string inningFormat = BCommonStringTBL.GetStringG(220869u);
                        alarmText = string.Format(inningFormat, this.m_SimulationManager.m_Inning) + "\n\n" + pointsText;
                    }
                    // The countdown shows whole seconds left, truncated. At Time 3.4 it shows 6,
                    // and at Time 9.5 it already shows 0.
                    string countdownText = string.Format(BCommonStringTBL.GetStringG(220425u), (int)(10f - this.m_ChancePlayAlarmPopupTimer.Time));
                    string popupText = BCommonStringTBL.GetStringG(220919u) + alarmText + "^&" + countdownText;
                    GameUI.UpdateOKCancelPopupString(Utility.GetLinePeedText(popupText), false);
                }
            }
        }
        else
        {
            if (GlobalData.m_PlayData.mode != E_GAME_MODE.Challenge)
            {
                if (this.m_ChancePlayAlarmPopupTimer.Active)
                {
                    this.m_ChancePlayAlarmPopupTimer.Time += Time.deltaTime * Time.timeScale;
                    // On timeout the chance is dropped: the timer stops, the popup closes, and
                    // m_ChancePlayInterventionCancel blocks another chance popup until the next
                    // inning change clears it.
                    if (this.m_ChancePlayAlarmPopupTimer.Time > 10f)
                    {
                        this.m_ChancePlayAlarmPopupTimer.Active = false;
                        this.m_ChancePlayInterventionCancel = true;
                        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
                    }
                    else
                    {
                        string countdownText = string.Format(BCommonStringTBL.GetStringG(220425u), (int)(10f - this.m_ChancePlayAlarmPopupTimer.Time));
                        // The text depends on whether the player's team is batting, the same
                        // choice ShowChancePlayMsgBox makes when the popup opens.
                        if (this.m_SimulationManager.IsMyTeamAttack())
                        {
                            string popupText = BCommonStringTBL.GetStringG(220524u) + "^&" + countdownText;
                            GameUI.UpdateOKCancelPopupString(Utility.GetLinePeedText(popupText), false);
                        }
                        else
                        {
                            string popupText = BCommonStringTBL.GetStringG(220525u) + "^&" + countdownText;
                            GameUI.UpdateOKCancelPopupString(Utility.GetLinePeedText(popupText), false);
                        }
                    }
                    // Returning here holds the batter step for the whole countdown, including the
                    // tick on which it times out.
                    return;
                }
            }
        }

        if (!this.m_On)
        {
            return;
        }
        // m_Time counts seconds since the last step. It can start negative after an inning change.
        this.m_Time += Time.smoothDeltaTime;
        // m_gameEnd is set by a failed BatterSimulation. m_Time was reset to 0 on that step, or
        // pushed negative by an inning change, so the end handling waits at least one second.
        if (this.m_gameEnd)
        {
            if (this.m_Time > 1f)
            {
                // Clearing GAME_ON first makes this block run only once.
                this.GAME_ON = false;
                int homescore = 0;
                int awayscore = 0;
                // Final scores are copied into the simulator's own teams, index 1 home and index 0
                // away, before any scene change reads them.
                this.m_SimulationManager.GameResult(out homescore, out awayscore);
                GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score = homescore;
                GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score = awayscore;
                E_GAME_MODE mode = GlobalData.m_PlayData.mode;
                // Non-Season modes leave at once. Season notifies the league, then shows the
                // league experience screen if PlayCount is positive and that screen is not already
                // processing. If it is processing, nothing more happens here, because GAME_ON is
                // now false.
                if (mode != E_GAME_MODE.Season)
                {
                    this.m_HDLSceneManager.GameEndMoveNextScene();
                }
                else
                {
                    m_HDLSceneManager._NOTIFY_LEAGUE_TBC_ENDGAME();
                    if (GlobalData.m_PlayData.AIsimulator.m_PlayCount > 0)
                    {
                        if (!this.m_HDLSceneManager.m_SceneUI.LeagueEXP.m_bProcess)
                        {
                            this.m_HDLSceneManager.m_SceneUI.ResultUI.gameObject.SetActive(false);
                            this.m_HDLSceneManager.m_SceneUI.ShowAllUI(false);
                            this.m_HDLSceneManager.m_SceneUI.LeagueEXP.Initialize();
                            this.m_HDLSceneManager.m_SceneUI.LeagueEXP.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        this.m_HDLSceneManager.GameEndMoveNextScene();
                    }
                }
            }
        }
        else
        {
            if (this.m_Time > this.m_Interval)
            {
                // A scoring chance first checks the push setting. When the setting is on, the
                // popup opens and the tick returns early. When it is off, and always in Challenge
                // mode, which has no chance popup, control hands directly to TBCToPlay.
                if (this.m_SimulationManager.IsScoringPosition() && !this.m_ChancePlayInterventionCancel)
                {
                    if (GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_ChancePlayPush == 1 && GlobalData.m_PlayData.mode != E_GAME_MODE.Challenge)
                    {
                        this.m_ChancePlayAlarmPopupTimer.Active = true;
                        this.m_ChancePlayAlarmPopupTimer.Time = 0f;
                        // Shows the alarm toggle as on while the countdown runs.
                        this.SetInterventionInfo(this.m_ChancePlayAlarmPopupTimer.Active);
                        if (GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_vibe == 1)
                        {
                            Handheld.Vibrate();
                        }
                        this.ShowChancePlayMsgBox(true);
                        return;
                    }
                    else
                    {
                        this.m_HDLSceneManager.TBCToPlay();
                        return;
                    }
                }
                // In each of these three cases the batting turn goes to the played scene through
                // TBCToPlay instead of being simulated. Which turns qualify is decided inside the
                // simulator.
                if (this.m_HDLSceneManager != null && this.m_SimulationManager.IsAttackModeAttack())
                {
                    this.m_HDLSceneManager.TBCToPlay();
                }
                else if (this.m_HDLSceneManager != null && this.m_SimulationManager.IsDefenceModeAttack())
                {
                    this.m_HDLSceneManager.TBCToPlay();
                }
                else if (this.m_HDLSceneManager != null && this.m_SimulationManager.IsPromotionModeAttack())
                {
                    this.m_HDLSceneManager.TBCToPlay();
                }
                else if (this.m_InBatterBox)
                {
                    this.m_SimulationManager.InBatterBox();
                    this.m_InBatterBox = false;
                    this.m_SimulationManager.DisplayStateUI();
                }
                else
                {
                    // If BatterSimulation returns false, the game ends. If m_turn is true, the
                    // plate appearance is over and the next step must place a new batter.
                    if (!this.m_SimulationManager.BatterSimulation())
                    {
                        this.m_gameEnd = true;
                    }
                    else if (this.m_SimulationManager.m_turn)
                    {
                        this.m_InBatterBox = true;
                    }
                    // Player data is saved after every simulated step, not only at the end of the
                    // game.
                    if (this.m_HDLSceneManager != null)
                    {
                        this.m_HDLSceneManager.SavePlayerData();
                    }

                    if (GlobalData.g_LevelManager.m_bDevelopNetLeague)
                    {
                        m_HDLSceneManager._NOTIFY_LEAGUE_TBC_PLAY_START_SCENE();
                    }
                }
                // Restarts the interval for the next step. An inning change instead sets m_Time to
                // -2 × m_Interval: with an interval of 1.5 s, the next step comes 4.5 s later. It
                // also re-enables the chance popup for the new half inning.
                this.m_Time = 0f;
                if (this.m_SimulationManager.m_InningChange)
                {
                    this.m_ChancePlayInterventionCancel = false;
                    this.m_Time = -2f * this.m_Interval;
                    this.m_SimulationManager.m_InningChange = false;
                }
            }
            // Fades the broadcast line by 0.002 alpha per call regardless of frame time, so from
            // full opacity it takes about 500 calls to disappear. It is then cleared and hidden.
            if (this.m_bBroadCastText)
            {
                Color color = this.BroadCastText.color;
                color.a -= 0.002f;
                if (color.a <= 0f)
                {
                    this.SetBroadCaseText(string.Empty, TEXT_EFFECT_TYPE.eTET_NONE, false);
                    this.m_bBroadCastText = false;
                }
                else
                {
                    this.BroadCastText.color = color;
                }
            }
        }
    }

    /// <summary>
    /// Fills one lineup row. rootObj needs children named Position, Year, Icon_Kind, Grade and Name
    /// with the matching UILabel or UISprite. A missing child makes FindChild return null and the
    /// GetComponent call after it throw. The position comes from the card's current in-game
    /// defensive position, and the rest comes from the base info.
    /// </summary>
    public void SetPlayerInfoList(GameObject rootObj, PlayerCard pCard, BPlayerCardBaseInfo baseInfo)
    {
        Transform child = rootObj.transform.FindChild("Position");
        string defPositionString = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)pCard.GetCurrGameDefensePosition());
        child.GetComponent<UILabel>().text = defPositionString;
        child = rootObj.transform.FindChild("Year");
        // Keeps the year from its third character on, so 2015 shows as 15. A year with fewer than
        // two digits makes Substring throw.
        string yearText = baseInfo.GetYear().ToString().Substring(2);
        child.GetComponent<UILabel>().text = yearText;
        Color playerCardKindColor = Utility.GetPlayerCardKindColor((int)baseInfo.GetKind());
        child = rootObj.transform.FindChild("Icon_Kind");
        child.GetComponent<UISprite>().color = playerCardKindColor;
        child = rootObj.transform.FindChild("Grade");
        string gradeText = baseInfo.GetGrade().ToString();
        child.GetComponent<UILabel>().text = gradeText;
        child = rootObj.transform.FindChild("Name");
        string name = baseInfo.GetName();
        child.GetComponent<UILabel>().text = name;
    }

    /// <summary>
    /// Refreshes the pitcher row of each side's lineup list from that team's current m_Pitcher.
    /// </summary>
    public void SetPitcherInfo_List()
    {
        PlayerCard awayPitcherCard = this.m_awayTeam.m_Pitcher.GetPlayerCardInfo();
        BPlayerCardBaseInfo awayPitcherBaseInfo = this.m_awayTeam.m_Pitcher.GetPlayerCardBaseInfo();
        this.SetPlayerInfoList(this.ALG_AIPlayerList_Pitcher, awayPitcherCard, awayPitcherBaseInfo);
        PlayerCard homePitcherCard = this.m_homeTeam.m_Pitcher.GetPlayerCardInfo();
        BPlayerCardBaseInfo homePitcherBaseInfo = this.m_homeTeam.m_Pitcher.GetPlayerCardBaseInfo();
        this.SetPlayerInfoList(this.HLG_AIPlayerList_Pitcher, homePitcherCard, homePitcherBaseInfo);
    }

    /// <summary>
    /// Builds a new base-info object from the card id, passing the flag CheckBattleModeMyTeam gives
    /// for the card's team id. It then sets the Kind sprite colour and the Name label under
    /// rootObj. The current-batter, next-batter, pitcher and base-runner widgets all use it.
    /// </summary>
    public void SetPlayerInfo_Small(GameObject rootObj, PlayerCard pCard)
    {
        BPlayerCardBaseInfo bplayerCardBaseInfo = new BPlayerCardBaseInfo();
        bplayerCardBaseInfo.initialize(pCard.GetCardID(), Utility.CheckBattleModeMyTeam(pCard.GetTeamID()));
        Color playerCardKindColor = Utility.GetPlayerCardKindColor((int)bplayerCardBaseInfo.GetKind());
        Transform child = rootObj.transform.FindChild("Kind");
        child.GetComponent<UISprite>().color = playerCardKindColor;
        child = rootObj.transform.FindChild("Name");
        string name = bplayerCardBaseInfo.GetName();
        child.GetComponent<UILabel>().text = name;
    }

    /// <summary>
    /// Only one next-batter widget is visible at a time. The other side's widget is hidden before
    /// this one is filled.
    /// </summary>
    public void SetAwayNextBatterInfo(PlayerCard pCard)
    {
        this.BatterInfo_NextHome.SetActive(false);
        this.BatterInfo_NextAway.SetActive(true);
        this.SetPlayerInfo_Small(this.BatterInfo_NextAway, pCard);
    }

    public void SetHomeNextBatterInfo(PlayerCard pCard)
    {
        this.BatterInfo_NextAway.SetActive(false);
        this.BatterInfo_NextHome.SetActive(true);
        this.SetPlayerInfo_Small(this.BatterInfo_NextHome, pCard);
    }

    /// <summary>
    /// Shows the home pitcher on the home player card and on the shared PitcherInfo widget. ERA
    /// comes from today's record outside Season and from the card's overall ERA in Season, with two
    /// decimals, so 3.456 shows as 3.46.
    /// </summary>
    public void SetHomePitcherInfo()
    {
        PlayerCard playerCardInfo = this.m_homeTeam.m_Pitcher.GetPlayerCardInfo();
        PlayerCardDisplay2015.DisplayPlayerCard_Small(this.HPIG_PlayerCard, playerCardInfo);
        this.SetPlayerInfo_Small(this.PitcherInfo, playerCardInfo);
        string inning = playerCardInfo.GetTodayRecord().GetInning();
        // Today's runs allowed are shown next to innings pitched.
        int runsAllowed = playerCardInfo.GetTodayRecord().m_Record[(int)PLAYERCARD_RECORD.P_RUNS];
        string recordText = inning + BCommonStringTBL.GetStringG(220039u) + " " + runsAllowed + BCommonStringTBL.GetStringG(220043u);
        this.HPIG_PitcherTodayRecord.text = recordText;
        this.HPIG_PitcherEraTitle.text = BCommonStringTBL.GetStringG(220038u);
        E_GAME_MODE mode = GlobalData.m_PlayData.mode;
        if (mode != E_GAME_MODE.Season)
        {
            this.HPIG_PitcherEra.text = string.Format("{0:F2}", playerCardInfo.GetTodayRecord().GetERA());
        }
        else
        {
            this.HPIG_PitcherEra.text = string.Format("{0:F2}", playerCardInfo.GetERA());
        }
    }

    /// <summary>
    /// Reuses the home panel's pitcher labels for the current home batter. The record line becomes
    /// today's at-bats and hits, and the ERA label becomes the batting average with three decimals,
    /// so 0.3333 shows as 0.333. Whichever of SetHomePitcherInfo and SetHomeBatterInfo ran last
    /// decides what the panel shows.
    /// </summary>
    public void SetHomeBatterInfo()
    {
        PlayerCard playerCardInfo = this.m_homeTeam.GetCurrBatter().GetPlayerCardInfo();
        PlayerCardDisplay2015.DisplayPlayerCard_Small(this.HPIG_PlayerCard, playerCardInfo);
        this.SetCurBatterInfo_Small(playerCardInfo);
        int ab = playerCardInfo.GetTodayRecord().GetAB();
        int hits = playerCardInfo.GetTodayRecord().GetHits();
        string recordText = ab + BCommonStringTBL.GetStringG(220044u) + " " + hits + BCommonStringTBL.GetStringG(220046u);
        this.HPIG_PitcherTodayRecord.text = recordText;
        this.HPIG_PitcherEraTitle.text = BCommonStringTBL.GetStringG(220045u);
        E_GAME_MODE mode = GlobalData.m_PlayData.mode;
        if (mode != E_GAME_MODE.Season)
        {
            this.HPIG_PitcherEra.text = string.Format("{0:F3}", playerCardInfo.GetTodayRecord().GetAVG());
        }
        else
        {
            this.HPIG_PitcherEra.text = string.Format("{0:F3}", playerCardInfo.GetAVG());
        }
    }

    /// <summary>
    /// Writes the single BatterInfo widget, so the home and away batters overwrite each other.
    /// </summary>
    private void SetCurBatterInfo_Small(PlayerCard playercardInfo)
    {
        this.SetPlayerInfo_Small(this.BatterInfo, playercardInfo);
    }

    /// <summary>
    /// Mirrors SetHomePitcherInfo for the away panel and writes the same shared PitcherInfo widget.
    /// </summary>
    public void SetAwayPitcherInfo()
    {
        PlayerCard playerCardInfo = this.m_awayTeam.m_Pitcher.GetPlayerCardInfo();
        PlayerCardDisplay2015.DisplayPlayerCard_Small(this.APIG_PlayerCard, playerCardInfo);
        this.SetPlayerInfo_Small(this.PitcherInfo, playerCardInfo);
        string inning = playerCardInfo.GetTodayRecord().GetInning();
        int runsAllowed = playerCardInfo.GetTodayRecord().m_Record[(int)PLAYERCARD_RECORD.P_RUNS];
        string recordText = inning + BCommonStringTBL.GetStringG(220039u) + " " + runsAllowed + BCommonStringTBL.GetStringG(220043u);
        this.APIG_PitcherTodayRecord.text = recordText;
        this.APIG_PitcherEraTitle.text = BCommonStringTBL.GetStringG(220038u);
        E_GAME_MODE mode = GlobalData.m_PlayData.mode;
        if (mode != E_GAME_MODE.Season)
        {
            this.APIG_PitcherEra.text = string.Format("{0:F2}", playerCardInfo.GetTodayRecord().GetERA());
        }
        else
        {
            this.APIG_PitcherEra.text = string.Format("{0:F2}", playerCardInfo.GetERA());
        }
    }

    /// <summary>
    /// Mirrors SetHomeBatterInfo for the away panel, using the same label reuse.
    /// </summary>
    public void SetAwayBatterInfo()
    {
        PlayerCard playerCardInfo = this.m_awayTeam.GetCurrBatter().GetPlayerCardInfo();
        PlayerCardDisplay2015.DisplayPlayerCard_Small(this.APIG_PlayerCard, playerCardInfo);
        this.SetCurBatterInfo_Small(playerCardInfo);
        int ab = playerCardInfo.GetTodayRecord().GetAB();
        int hits = playerCardInfo.GetTodayRecord().GetHits();
        string recordText = ab + BCommonStringTBL.GetStringG(220044u) + " " + hits + BCommonStringTBL.GetStringG(220046u);
        this.APIG_PitcherTodayRecord.text = recordText;
        this.APIG_PitcherEraTitle.text = BCommonStringTBL.GetStringG(220045u);
        E_GAME_MODE mode = GlobalData.m_PlayData.mode;
        if (mode != E_GAME_MODE.Season)
        {
            this.APIG_PitcherEra.text = string.Format("{0:F3}", playerCardInfo.GetTodayRecord().GetAVG());
        }
        else
        {
            this.APIG_PitcherEra.text = string.Format("{0:F3}", playerCardInfo.GetAVG());
        }
    }

    /// <summary>
    /// inning is used directly as the index into ScoreHome, so the caller's numbering must match
    /// the label array. An index outside the array throws.
    /// </summary>
    public void SetHomeTeamInningScore(int inning, int score)
    {
        this.ScoreHome[inning].text = score.ToString();
    }

    public void SetAwayTeamInningScore(int inning, int score)
    {
        this.ScoreAway[inning].text = score.ToString();
    }

    /// <summary>
    /// Passes an inning change on to the scene manager's league notification.
    /// </summary>
    public void NotifyTBCPlayChangeInnig(INNING_TYPE eAfterInning)
    {
        this.m_HDLSceneManager._NOTIFY_LEAGUE_TBC_PLAY_CHANGE_INNING(eAfterInning);
    }

    /// <summary>
    /// This setter and the seven like it below write a count straight into the matching R, H, B or
    /// E scoreboard label. They keep no totals of their own.
    /// </summary>
    public void SetHomeTeamRun(int run)
    {
        this.ScoreHome_R.text = run.ToString();
    }

    public void SetAwayTeamRun(int run)
    {
        this.ScoreAway_R.text = run.ToString();
    }

    public void SetHomeTeamHit(int hit)
    {
        this.ScoreHome_H.text = hit.ToString();
    }

    public void SetAwayTeamHit(int hit)
    {
        this.ScoreAway_H.text = hit.ToString();
    }

    public void SetHomeTeamBall(int ball)
    {
        this.ScoreHome_B.text = ball.ToString();
    }

    public void SetAwayTeamBall(int ball)
    {
        this.ScoreAway_B.text = ball.ToString();
    }

    public void SetHomeTeamError(int error)
    {
        this.ScoreHome_E.text = error.ToString();
    }

    public void SetAwayTeamError(int error)
    {
        this.ScoreAway_E.text = error.ToString();
    }

    public void SetCurHomeBatterTBCSelect(int CurBatter)
    {
        // 홈팀 타순 셋팅, 이전 타자가 선택되지 않도록
        int i = CurBatter - 1;
        // Slot 0's previous batter is slot 8, the last of nine. With CurBatter 0, the ninth hitter
        // is cleared and the leadoff hitter is set.
        if (i == -1)
        {
            i = 8;
        }
        this.AIPlayerList_Home[i].GetComponent<UIToggle>().value = false;
        // CurBatter must be 0 to 8. Only the previous slot is cleared, so any other row that is
        // lit stays lit.
        this.AIPlayerList_Home[CurBatter].GetComponent<UIToggle>().value = true;
    }

    public void SetCurAwayBatterTBCSelect(int CurBatter)
    {
        // 원정팀 타순 셋팅, 이전 타자가 선택되지 않도록
        int i = CurBatter - 1;
        // Same wrap as the home list: slot 0 clears slot 8.
        if (i == -1)
        {
            i = 8;
        }
        this.AIPlayerList_Away[i].GetComponent<UIToggle>().value = false;
        this.AIPlayerList_Away[CurBatter].GetComponent<UIToggle>().value = true;
    }

    /// <summary>
    /// Opens or closes the Battle inning alarm. Opening it pauses stepping through m_On and starts
    /// the shared 10-second countdown, and closing it resumes stepping. In both cases it sets
    /// m_bNetworkAutoIntervention on the scene manager. The OK and Cancel answers go to the scene
    /// manager's OnChancePlayOKButton and OnChancePlayCancelButton.
    /// </summary>
    public void ShowNetworkInningAlarmMsgBox(bool show)
    {
        this.m_On = !show;
        this.m_HDLSceneManager.m_bNetworkAutoIntervention = true;
        this.m_ChancePlayAlarmPopupTimer.Active = show;
        if (show)
        {
            this.m_ChancePlayAlarmPopupTimer.Time = 0f;
            // The points here are raw numbers without BuildMoneyText. The next Battle tick of
            // UpdateUITextBroadCaset replaces this body with the formatted version.
            string pointsText = BCommonStringTBL.GetStringG(220872u) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString() + ", " + BCommonStringTBL.GetStringG(220873u) + GlobalData.m_PlayData.inventionGold.ToString();
            string alarmText;
            if (this.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
            {
                alarmText = string.Format(BCommonStringTBL.GetStringG(220868u), this.m_SimulationManager.m_Inning) + "\n\n" + pointsText;
            }
            else
            {
                alarmText = string.Format(BCommonStringTBL.GetStringG(220869u), this.m_SimulationManager.m_Inning) + "\n\n" + pointsText;
            }
            // The countdown text starts at 10, matching the 10-second timeout in
            // UpdateUITextBroadCaset.
            string countdownText = string.Format(BCommonStringTBL.GetStringG(220425u), 10);
            // The prefix string depends on whether the player's team is attacking.
            if (this.m_SimulationManager.IsMyTeamAttack())
            {
                string popupText = BCommonStringTBL.GetStringG(220919u) + alarmText + "^&" + countdownText;
                GameUI.ActiveOKCancelPopup(true, string.Empty, Utility.GetLinePeedText(popupText), this.m_HDLSceneManager, "OnChancePlayOKButton", "OnChancePlayCancelButton", string.Empty, string.Empty, false, false);
            }
            else
            {
                string popupText = BCommonStringTBL.GetStringG(220920u) + alarmText + "^&" + countdownText;
                GameUI.ActiveOKCancelPopup(true, string.Empty, Utility.GetLinePeedText(popupText), this.m_HDLSceneManager, "OnChancePlayOKButton", "OnChancePlayCancelButton", string.Empty, string.Empty, false, false);
            }
        }
    }

    /// <summary>
    /// Opens or closes the chance-play popup in every mode except Challenge. Unlike the Battle
    /// alarm, it does not touch m_On or reset the timer's Time. UpdateUITextBroadCaset sets Time to
    /// 0 before calling it with true, and the early return there is what pauses stepping.
    /// </summary>
    public void ShowChancePlayMsgBox(bool show)
    {
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
        {
            return;
        }

        this.m_ChancePlayAlarmPopupTimer.Active = show;
        if (show)
        {
            string countdownText = string.Format(BCommonStringTBL.GetStringG(220425u), 10);
            if (this.m_SimulationManager.IsMyTeamAttack())
            {
                string popupText = BCommonStringTBL.GetStringG(220524u) + "^&" + countdownText;
                GameUI.ActiveOKCancelPopup(true, string.Empty, Utility.GetLinePeedText(popupText), this.m_HDLSceneManager, "OnChancePlayOKButton", "OnChancePlayCancelButton", string.Empty, string.Empty, false, false);
                Debug.Log(popupText);
            }
            else
            {
                string popupText = BCommonStringTBL.GetStringG(220525u) + "^&" + countdownText;
                GameUI.ActiveOKCancelPopup(true, string.Empty, Utility.GetLinePeedText(popupText), this.m_HDLSceneManager, "OnChancePlayOKButton", "OnChancePlayCancelButton", string.Empty, string.Empty, false, false);
                Debug.Log(popupText);
            }
        }
    }

    /// <summary>
    /// Re-reads both teams from the simulator and refreshes all nine lineup rows per side and both
    /// pitcher rows. It leaves the highlight toggles unchanged.
    /// </summary>
    public void SetLineup()
    {
        this.m_homeTeam = this.m_SimulationManager.m_Team[1];
        this.m_awayTeam = this.m_SimulationManager.m_Team[0];
        for (int i = 0; i < 9; i++)
        {
            this.SetPlayerInfoList(this.AIPlayerList_Away[i], this.m_awayTeam.m_BatterLineup[i].GetPlayerCardInfo(), this.m_awayTeam.m_BatterLineup[i].GetPlayerCardBaseInfo());
            this.SetPlayerInfoList(this.AIPlayerList_Home[i], this.m_homeTeam.m_BatterLineup[i].GetPlayerCardInfo(), this.m_homeTeam.m_BatterLineup[i].GetPlayerCardBaseInfo());
        }
        this.SetPitcherInfo_List();
    }

    public void SetOutCount(int nOutCount)
    {
        this.OutCount.text = nOutCount.ToString();
    }

    /// <summary>
    /// Sets the broadcast line and its effect sprite. With bActive true, the text becomes fully
    /// opaque and the fade in UpdateUITextBroadCaset starts. With false, the group is hidden but
    /// m_bBroadCastText keeps its value.
    /// </summary>
    public void SetBroadCaseText(string szText, TEXT_EFFECT_TYPE type, bool bActive = true)
    {
        if (bActive)
        {
            this.BroadCastText.color = new Color(1f, 1f, 1f, 1f);
            this.m_bBroadCastText = bActive;
        }
        this.BroadCastGroup.SetActive(bActive);
        this.BroadCastText.text = szText;
        // The effect is hidden first, so any type not listed below, such as eTET_NONE, shows text
        // only.
        this.BroadCast_Effect.gameObject.SetActive(false);
        switch (type)
        {
            case TEXT_EFFECT_TYPE.eTET_2BASE:
            case TEXT_EFFECT_TYPE.eTET_3BASE:
                this.BroadCast_Effect.gameObject.SetActive(true);
                this.BroadCast_Effect.spriteName = "uitextbroadcast_effect_hit";
                break;
            case TEXT_EFFECT_TYPE.eTET_HOMERUN:
            case TEXT_EFFECT_TYPE.eTET_HOMERUN2:
            case TEXT_EFFECT_TYPE.eTET_HOMERUN3:
            case TEXT_EFFECT_TYPE.eTET_HOMERUN4:
                this.BroadCast_Effect.gameObject.SetActive(true);
                this.BroadCast_Effect.spriteName = "uitextbroadcast_effect_score";
                break;
            case TEXT_EFFECT_TYPE.eTET_STRIKEOUT:
                this.BroadCast_Effect.gameObject.SetActive(true);
                this.BroadCast_Effect.spriteName = "uitextbroadcast_effect_3out";
                break;
            case TEXT_EFFECT_TYPE.eTET_TEAMCHANGE:
                this.BroadCast_Effect.gameObject.SetActive(true);
                this.BroadCast_Effect.spriteName = "uitextbroadcast_effect_change";
                break;
            case TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY:
                this.BroadCast_Effect.gameObject.SetActive(true);
                this.BroadCast_Effect.spriteName = "uitextbroadcast_effect_double";
                break;
            case TEXT_EFFECT_TYPE.eTET_2BASESCORE:
            case TEXT_EFFECT_TYPE.eTET_3BASESCORE:
            case TEXT_EFFECT_TYPE.eTET_SCORE:
                this.BroadCast_Effect.gameObject.SetActive(true);
                this.BroadCast_Effect.spriteName = "uitextbroadcast_effect_score";
                break;
        }
    }

    /// <summary>
    /// Picks a string id for the hit sub-type, turns it into a ball-trail effect index through
    /// AIBallEffectTBL, and plays it at once. Unity's integer Random.Range excludes its upper
    /// bound, so Range(1030026, 1030040) picks one of the 14 ids from 1030026 to 1030039.
    /// </summary>
    public void BroadCast_Hit(BROADECAST_SUB_TYPE eSubType)
    {
        uint stringID = 0u;
        Debug.Log(eSubType);
        switch (eSubType)
        {
            case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT:
                stringID = (uint)UnityEngine.Random.Range(1030026, 1030040);
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_1POINT:
                stringID = 1030025u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_2POINT:
                stringID = 1020326u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT:
                stringID = 1030041u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_1POINT:
                stringID = 1030042u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_2POINT:
                stringID = 1030043u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_3POINT:
                stringID = 1030044u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT:
                stringID = 1030045u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_1POINT:
                stringID = 1030046u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_2POINT:
                stringID = 1030047u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_3POINT:
                stringID = 1030048u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN:
                stringID = 1030102u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_2POINT:
                stringID = 1030103u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_3POINT:
                stringID = 1030104u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_4POINT:
                // Picks 1030102, 1030103 or 1030104, the same three ids as the fixed home-run
                // cases above.
                stringID = (uint)UnityEngine.Random.Range(1030102, 1030105);
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1RUN_BOUT:
                stringID = 1030085u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BRUN:
                stringID = 1030086u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_2RUN_BOUT:
                stringID = 1030087u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1POINT_BOUT:
                stringID = 1030090u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_3OUT_BRUN:
                stringID = 1030091u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN:
                stringID = 1030092u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT:
                stringID = 1030093u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_1POINT:
                stringID = 1030094u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT:
                stringID = 1030095u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_2RUN_3OUT:
                stringID = 1030097u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_2RUN_3RUN:
                stringID = 1030096u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN_1POINT:
                stringID = 1030100u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT_1POINT:
                stringID = 1030101u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_2RUN_3OUT:
                stringID = 1030099u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY:
                stringID = 1030084u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BOUT:
                stringID = 1030084u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_INFIELD_FLY:
                // Picks one of the five ids from 1030049 to 1030053.
                stringID = (uint)UnityEngine.Random.Range(1030049, 1030054);
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY:
                // Range(1030041, 1030043) yields only 1030041 or 1030042.
                stringID = (uint)UnityEngine.Random.Range(1030041, 1030043);
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1RUN:
                stringID = 1030042u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2RUN_1POINT:
                stringID = 1030041u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1POINT:
                stringID = (uint)UnityEngine.Random.Range(1030041, 1030043);
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1OUT:
                stringID = 1030041u;
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2OUT:
                stringID = (uint)UnityEngine.Random.Range(1030041, 1030043);
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND:
                // Picks one of the eleven ids from 1030072 to 1030082.
                stringID = (uint)UnityEngine.Random.Range(1030072, 1030083);
                break;
        }
        // An unmatched sub-type leaves stringID at 0. GetBallEffectG then decides the index, and
        // OnHitAniStart plays nothing if that index is -1.
        this.m_CurBallEffectIdx = AIBallEffectTBL.GetBallEffectG((int)stringID);
        this.OnHitAniStart();
    }

    /// <summary>
    /// Plays the pending effect once, at speed (m_nGameSpeed + 1) × 0.5, so speeds 0, 1 and 2 give
    /// 0.5, 1.0 and 1.5. The index is then reset, so a second call with nothing new pending does
    /// nothing.
    /// </summary>
    public void OnHitAniStart()
    {
        if (this.m_CurBallEffectIdx != -1)
        {
            this.MLB14_Eff_AITrail.Play(this.m_CurBallEffectIdx, ((float)this.m_nGameSpeed + 1f) * 0.5f);
            this.m_CurBallEffectIdx = -1;
        }
    }

    /// <summary>
    /// Drops any pending effect index and stops the trail.
    /// </summary>
    public void OnHitAniStop()
    {
        this.m_CurBallEffectIdx = -1;
        this.MLB14_Eff_AITrail.Stop();
    }

    /// <summary>
    /// Shows the current intervention cost from PlayData in money format.
    /// </summary>
    public void UpdateNextEnterPoint()
    {
        int inventionGold = GlobalData.m_PlayData.inventionGold;
        this.Intervention_Cost.text = Utility.BuildMoneyText(inventionGold);
    }

    public void SetPlaySpeedButton(int nSpeed)
    {
    }

    /// <summary>
    /// Handler for the alarm toggle. Battle mode stores the value as the network inning alarm and
    /// other modes as the chance-play push, 1 for on and 0 for off. It then updates the labels and
    /// saves the config.
    /// </summary>
    public void Button_Alram(UIToggle toggleButton)
    {
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_NetworkInningAlarm = ((!toggleButton.value) ? 0 : 1);
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_ChancePlayPush = ((!toggleButton.value) ? 0 : 1);
        }
        this.SetInterventionInfo(toggleButton.value);
        GlobalData.GetLevelManager().m_GameDataStorage.UpdateConfig();
    }

    /// <summary>
    /// Does nothing once the game has ended or at three outs. Otherwise it pauses stepping, turns
    /// off mission auto-play and opens a popup: a charge prompt if points are below the
    /// intervention cost, or else a confirmation that names the half inning.
    /// </summary>
    public void Button_Intervention()
    {
        if (this.m_gameEnd)
        {
            return;
        }

        if (this.m_SimulationManager.m_OutCount == 3)
        {
            return;
        }

        this.m_HDLSceneManager.m_bNetworkAutoIntervention = false;
        this.GAME_ON = false;
        GlobalData.GetLevelManager().m_MissionManager.AutoPlay = false;
        int nPoint = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint;
        int inventionGold = GlobalData.m_PlayData.inventionGold;
        string pointsText = string.Concat(new string[]
        {
            BCommonStringTBL.GetStringG(220872u),
            " ",
            Utility.BuildMoneyText(nPoint),
            ", ",
            BCommonStringTBL.GetStringG(220873u),
            " ",
            Utility.BuildMoneyText(inventionGold)
        });
        // Points equal to the cost count as enough: 500 points against a cost of 500 reach the
        // confirmation.
        bool bShortOfPoints = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint < GlobalData.m_PlayData.inventionGold;
        if (bShortOfPoints)
        {
            string chargeText = BCommonStringTBL.GetStringG(220905u) + "\n";
            GameUI.ActiveOKCancelPopup(true, string.Empty, chargeText + pointsText, this.m_HDLSceneManager, "OpenGoldChargePopup", "NetworkInterventionOkPoupClose", string.Empty, string.Empty, false, false);
        }
        else
        {
            if (this.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
            {
                string inningText = string.Format(BCommonStringTBL.GetStringG(220868u), this.m_SimulationManager.m_Inning) + "\n";
                GameUI.ActiveOKCancelPopup(true, string.Empty, inningText + pointsText, this.m_HDLSceneManager, "NetworkInterventionOK", "NetworkInterventionCancel", string.Empty, string.Empty, false, false);
            }
            else
            {
                string inningText = string.Format(BCommonStringTBL.GetStringG(220869u), this.m_SimulationManager.m_Inning) + "\n";
                GameUI.ActiveOKCancelPopup(true, string.Empty, inningText + pointsText, this.m_HDLSceneManager, "NetworkInterventionOK", "NetworkInterventionCancel", string.Empty, string.Empty, false, false);
            }
        }

        // During the tutorial's intervention step, the tutorial guide panels are swapped as well.
        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && this.m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_COMMON_INTERVENTION)
        {
            this.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUI[12].SetActive(false);
            this.m_HDLSceneManager.m_TutorialInGame.SetText(this.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[8]);
            this.m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[8].SetActive(true);
        }
    }

    /// <summary>
    /// Cycles the speed 0, 1, 2 and back to 0, but only while GAME_ON is true. When paused,
    /// pressing it keeps the speed and re-applies it through the scene manager. The label shows the
    /// speed plus one.
    /// </summary>
    public void Button_Speed()
    {
        if (GAME_ON)
        {
            this.m_nGameSpeed++;
            if (this.m_nGameSpeed >= 3)
            {
                this.m_nGameSpeed = 0;
            }
        }
        this.SetSpeedInfo(this.m_nGameSpeed);
        for (int i = 0; i < this.Icon_Speed.Length; i++)
        {
            this.Icon_Speed[i].SetActive(false);
        }
        this.Icon_Speed[this.m_nGameSpeed].SetActive(true);
        switch (this.m_nGameSpeed)
        {
            case 0:
                this.m_HDLSceneManager.OnTBCSlowButton();
                break;
            case 1:
                this.m_HDLSceneManager.OnTBCNormalButton();
                break;
            case 2:
                this.m_HDLSceneManager.OnTBCFastButton();
                break;
        }
    }

    /// <summary>
    /// Pauses through the scene manager. -1 makes SetSpeedInfo show the paused text.
    /// </summary>
    public void Button_Stop()
    {
        this.m_HDLSceneManager.OnTBCPauseButton();
        this.SetSpeedInfo(-1);
    }

    /// <summary>
    /// This and the next three methods switch a side's panel between the lineup list and the
    /// player-info group, showing one and hiding the other.
    /// </summary>
    public void ShowLineupList_Away()
    {
        this.PlayerInfoGroup_Away.SetActive(false);
        this.LineupGroup_Away.SetActive(true);
    }

    public void ShowLineupList_Home()
    {
        this.PlayerInfoGroup_Home.SetActive(false);
        this.LineupGroup_Home.SetActive(true);
    }

    public void ShowPitcherInfo_Away()
    {
        this.PlayerInfoGroup_Away.SetActive(true);
        this.LineupGroup_Away.SetActive(false);
    }

    public void ShowPitcherInfo_Home()
    {
        this.PlayerInfoGroup_Home.SetActive(true);
        this.LineupGroup_Home.SetActive(false);
    }

    /// <summary>
    /// index must be within BaseRunner. pCard is read only when bActive is true.
    /// </summary>
    public void SetBaseRunner(bool bActive, int index, PlayerCard pCard = null)
    {
        this.BaseRunner[index].SetActive(bActive);
        if (bActive)
        {
            this.SetPlayerInfo_Small(this.BaseRunner[index], pCard);
        }
    }

    /// <summary>
    /// Brings the alarm toggle and its two labels in line with bActive. The toggle value is written
    /// only when it differs.
    /// </summary>
    private void SetInterventionInfo(bool bActive)
    {
        if (this.UIButton_Alram.value != bActive)
        {
            this.UIButton_Alram.value = bActive;
        }
        if (bActive)
        {
            this.OptionInfo_Alram.text = BCommonStringTBL.GetStringG(230080u);
            this.UIButton_Alram_Title.text = BCommonStringTBL.GetStringG(220426u);
        }
        else
        {
            this.OptionInfo_Alram.text = BCommonStringTBL.GetStringG(230081u);
            this.UIButton_Alram_Title.text = BCommonStringTBL.GetStringG(220427u);
        }
    }

    /// <summary>
    /// -1 selects the paused text. Speeds 0 to 2 are shown as 1 to 3.
    /// </summary>
    private void SetSpeedInfo(int nKind)
    {
        if (nKind == -1)
        {
            this.OptionInfo_Speed.text = BCommonStringTBL.GetStringG(230082u);
        }
        else
        {
            this.OptionInfo_Speed.text = string.Format(BCommonStringTBL.GetStringG(230083u), nKind + 1);
        }
    }

    /// <summary>
    /// Marks the batting side: the top of the inning means the away team attacks, and any other
    /// value means the home team.
    /// </summary>
    public void ActiveFocusAttackTeam(INNING_TYPE type)
    {
        if (type == INNING_TYPE.eIT_TOP)
        {
            this.ALG_Attack.SetActive(true);
            this.ScoreAway_Attack.SetActive(true);
            this.HLG_Attack.SetActive(false);
            this.ScoreHome_Attack.SetActive(false);
        }
        else
        {
            this.ALG_Attack.SetActive(false);
            this.ScoreAway_Attack.SetActive(false);
            this.HLG_Attack.SetActive(true);
            this.ScoreHome_Attack.SetActive(true);
        }
    }

    /// <summary>
    /// Back-key handling, which returns false on every path. An open countdown popup is cancelled
    /// through the scene manager in every mode. Otherwise an open common popup is closed when the
    /// tutorial status is 100 or 7, and in every other case the game is paused.
    /// </summary>
    public bool OnBackButton()
    {
        if (this.m_ChancePlayAlarmPopupTimer.Active)
        {
            if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
            {
                this.m_HDLSceneManager.OnChancePlayCancelButton();
                return false;
            }
            this.m_HDLSceneManager.OnChancePlayCancelButton();
            return false;
        }
        if (GameUI.s_IsActive_CommonPopup)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 100 || GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 7)
            {
                GameUI.DeactiveCommonPopup();
                return false;
            }
        }
        this.Button_Stop();
        return false;
    }

    /// <summary>
    /// Set only by InitializeTextBroadCaset. It receives popup answers, speed changes and scene
    /// transitions.
    /// </summary>
    private HDLSceneManager m_HDLSceneManager;

    /// <summary>
    /// Taken from GlobalData at initialization. It supplies the teams, inning, inning half, out
    /// count and step logic.
    /// </summary>
    public AISimulationManager m_SimulationManager;

    /// <summary>
    /// Refers to m_Team[1] and m_Team[0]. SetLineup re-reads both.
    /// </summary>
    private AISimulationTeam m_homeTeam;

    private AISimulationTeam m_awayTeam;

    /// <summary>
    /// Seconds since the last step, added from smoothDeltaTime. It is negative after an inning
    /// change.
    /// </summary>
    public float m_Time;

    /// <summary>
    /// Set when BatterSimulation returns false. It blocks intervention and switches the update to
    /// end handling.
    /// </summary>
    public bool m_gameEnd;

    private bool m_On;

    /// <summary>
    /// True when the next step should place a batter instead of simulating one.
    /// </summary>
    public bool m_InBatterBox;

    /// <summary>
    /// Ranges 0 to 2 and starts at 0. It indexes Icon_Speed.
    /// </summary>
    private int m_nGameSpeed;

    /// <summary>
    /// Seconds between simulation steps. It is not assigned anywhere in this class.
    /// </summary>
    public float m_Interval;

    public int m_beforeTime;

    /// <summary>
    /// Set on a chance-popup timeout and cleared on an inning change. While it is set, scoring
    /// positions neither open the popup nor hand off to TBCToPlay.
    /// </summary>
    public bool m_ChancePlayInterventionCancel;

    /// <summary>
    /// The shared 10-second countdown for both popup kinds. While it is Active, the back button
    /// cancels the popup instead of pausing.
    /// </summary>
    public CustomTimer m_ChancePlayAlarmPopupTimer;

    /// <summary>
    /// True while the broadcast line is fading.
    /// </summary>
    private bool m_bBroadCastText;

    public bool m_bIsShowInterventionPopup;

    [SerializeField]
    private UILabel OutCount;

    [SerializeField]
    private GameObject BatterInfo;

    [SerializeField]
    private GameObject BatterInfo_NextAway;

    [SerializeField]
    private GameObject BatterInfo_NextHome;

    /// <summary>
    /// Shared by both pitchers. The last SetHomePitcherInfo or SetAwayPitcherInfo call decides what
    /// it shows.
    /// </summary>
    [SerializeField]
    private GameObject PitcherInfo;

    /// <summary>
    /// One marker per base slot, indexed by SetBaseRunner.
    /// </summary>
    [SerializeField]
    private GameObject[] BaseRunner;

    [SerializeField]
    private GameObject BroadCastGroup;

    [SerializeField]
    private UILabel BroadCastText;

    [SerializeField]
    private UISprite BroadCast_Effect;

    [SerializeField]
    private GameObject LineupGroup_Away;

    [SerializeField]
    private GameObject ALG_AIPlayerList_Pitcher;

    [SerializeField]
    private GameObject ALG_Attack;

    /// <summary>
    /// Nine rows expected, one per batting-order slot. AIPlayerList_Home follows the same rule.
    /// </summary>
    [SerializeField]
    private GameObject[] AIPlayerList_Away;

    [SerializeField]
    private UISprite ALG_Logo;

    [SerializeField]
    private UILabel ALG_TeamDeck;

    [SerializeField]
    private UILabel ALG_TeamName;

    [SerializeField]
    private GameObject LineupGroup_Home;

    [SerializeField]
    private GameObject HLG_AIPlayerList_Pitcher;

    [SerializeField]
    private GameObject HLG_Attack;

    [SerializeField]
    private GameObject[] AIPlayerList_Home;

    [SerializeField]
    private UISprite HLG_Logo;

    [SerializeField]
    private UILabel HLG_TeamDeck;

    [SerializeField]
    private UILabel HLG_TeamName;

    [SerializeField]
    private UILabel OptionInfo_Alram;

    [SerializeField]
    private UILabel OptionInfo_Speed;

    [SerializeField]
    private GameObject PlayerInfoGroup_Away;

    [SerializeField]
    private UISprite APIG_Logo;

    [SerializeField]
    private UILabel APIG_PitcherEraTitle;

    [SerializeField]
    private UILabel APIG_PitcherEra;

    [SerializeField]
    private UILabel APIG_PitcherTodayRecord;

    [SerializeField]
    private GameObject APIG_PlayerCard;

    [SerializeField]
    private UILabel APIG_TeamDeck;

    [SerializeField]
    private UILabel APIG_TeamName;

    [SerializeField]
    private GameObject PlayerInfoGroup_Home;

    [SerializeField]
    private UISprite HPIG_Logo;

    [SerializeField]
    private UILabel HPIG_PitcherEraTitle;

    [SerializeField]
    private UILabel HPIG_PitcherEra;

    [SerializeField]
    private UILabel HPIG_PitcherTodayRecord;

    [SerializeField]
    private GameObject HPIG_PlayerCard;

    [SerializeField]
    private UILabel HPIG_TeamDeck;

    [SerializeField]
    private UILabel HPIG_TeamName;

    [SerializeField]
    private UIToggle UIButton_Alram;

    [SerializeField]
    private UILabel UIButton_Alram_Title;

    [SerializeField]
    private UILabel Intervention_Cost;

    [SerializeField]
    private GameObject goIntervention;

    /// <summary>
    /// One icon per speed, so three entries are expected.
    /// </summary>
    [SerializeField]
    private GameObject[] Icon_Speed;

    [SerializeField]
    private GameObject ScoreAway_Attack;

    [SerializeField]
    private GameObject ScoreHome_Attack;

    /// <summary>
    /// One label per inning, indexed directly by SetAwayTeamInningScore. ScoreHome works the same
    /// way.
    /// </summary>
    [SerializeField]
    private UILabel[] ScoreAway;

    [SerializeField]
    private UILabel ScoreAway_R;

    [SerializeField]
    private UILabel ScoreAway_H;

    [SerializeField]
    private UILabel ScoreAway_E;

    [SerializeField]
    private UILabel ScoreAway_B;

    [SerializeField]
    private UILabel[] ScoreHome;

    [SerializeField]
    private UILabel ScoreHome_R;

    [SerializeField]
    private UILabel ScoreHome_H;

    [SerializeField]
    private UILabel ScoreHome_E;

    [SerializeField]
    private UILabel ScoreHome_B;

    [SerializeField]
    private UILabel ScoreAway_Team;

    [SerializeField]
    private UILabel ScoreHome_Team;

    /// <summary>
    /// Index 0 marks the away row and index 1 the home row as the player's side.
    /// </summary>
    [SerializeField]
    private GameObject[] Score_Player;

    [SerializeField]
    private AI_BallTrail_Effect MLB14_Eff_AITrail;

    /// <summary>
    /// -1 means no ball-trail effect is pending.
    /// </summary>
    private int m_CurBallEffectIdx = -1;
}
