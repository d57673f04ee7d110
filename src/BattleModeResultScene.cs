/*
 * Shows the result of a battle-mode match played by GlobalData.m_PlayData.AIsimulator, where
 * m_Team[0] is the away side and m_Team[1] the home side. Start finds the level and net managers
 * and tells the server the scene is now the battle scene. It then sends the final scores with
 * REQ_BATTLE_END and opens the result panel. The server's A_BATTLE_END answer comes in through
 * OnReceiveServerMessage, and ANS_BATTLE_END reads the rewards, grade and streak values, fills the
 * pitcher labels and then the score and reward panel. The record panel is built only when
 * OnMatchRecordClicked opens it; the team and position toggles flip btTeamRecordType and
 * btPositionRecordType and rebuild only the player grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Implements INetwork so it can be handed to the net manager in Start; OnReceiveServerMessage is
/// where the battle-end answer is handled.
/// </summary>
public class BattleModeResultScene : MonoBehaviourExtend ,INetwork
{
    /// <summary>
    /// Marks which of the two panels is visible. eBMRU_NONE is the field's default, so the first
    /// OnMatchResultClicked call made from Start is not stopped by its own guard.
    /// </summary>
    enum E_BATTLE_MATCH_RESULT_UI
    {
        eBMRU_NONE=0,
        eBMRU_RESULT           =1,
        eBMRU_RECORD           =2,
    };
    /// <summary>
    /// Both are found by GameObject name in Start and then used by the later methods.
    /// </summary>
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;
    
    /// <summary>
    /// Starts at eBMRU_NONE and is set only by the two panel handlers.
    /// </summary>
    E_BATTLE_MATCH_RESULT_UI eCurrentUI;
    [SerializeField]
    GameObject UI_Match_Result;
    [SerializeField]
    UILabel Label_BattleValue_1;
    [SerializeField]
    UILabel Label_BattleValue_2;
    [SerializeField]
    UILabel Label_BattleValue_3;
    [SerializeField]
    UILabel Label_Reward_Base;
    [SerializeField]
    UILabel Label_Reward_Result;
    [SerializeField]
    UILabel Label_Reward_Total;
    [SerializeField]
    UILabel Label_AwayScore;
    [SerializeField]
    UILabel Label_HomeScore;
    [SerializeField]
    UISprite Sprite_Result;
    [SerializeField]
    UITexture Texture_AwayLogo;
    [SerializeField]
    UITexture Texture_HomeLogo;
    [SerializeField]
    UILabel Label_WinPitcher;
    [SerializeField]
    UILabel Label_LosePitcher;
    [SerializeField]
    UILabel Label_SavePitcher;
    [SerializeField]
    GameObject UI_Match_Record;
    [SerializeField]
    UILabel Button_Position_Label;
    [SerializeField]
    UILabel Button_Team_Label;
    [SerializeField]
    UIScrollView UI_PlayerRecord_ScrollView;
    [SerializeField]
    UIGrid UI_PlayerRecord_Grid;
    [SerializeField]
    UILabel Label_Name;
    [SerializeField]
    UILabel Label_No;
    [SerializeField]
    UILabel Label_Position;
    [SerializeField]
    UILabel[] Label_Record_Name;
    [SerializeField]
    UIGrid UI_InningNumber_Grid;
    [SerializeField]
    UIGrid UI_InningScore_Grid;
    [SerializeField]
    UILabel Label_Reord_AwayTeamName;
    [SerializeField]
    UILabel Label_Reord_HomeTeamName;
    [SerializeField]
    UIGrid UI_TotalRecord_Grid;
    [SerializeField]
    UIGrid UI_TotalRecordTitle_Grid;


    /// <summary>
    /// Holds the losing-streak popup made in ANS_BATTLE_END; OnBackButton destroys it before
    /// anything else.
    /// </summary>
    GameObject uiSmartPopup;

    /// <summary>
    /// Only index 0 is read, in OnMatchRecordClicked, where it is compared with the player's
    /// KBO_TEAM to pick the team whose records are listed first.
    /// </summary>
    KBO_TEAM[] eMatchTeamUID=new KBO_TEAM[2];
    /// <summary>
    /// Index into AIsimulator.m_Team for the player grid: 0 is the team the scoreboard labels as
    /// away, 1 the home team. Only 0 and 1 are ever assigned.
    /// </summary>
    byte btTeamRecordType = 1;
    /// <summary>
    /// 0 lists batters and 1 lists pitchers. Only these two values are ever assigned, so the switch
    /// in UpdatePlayerRecord always sets recordStrings.
    /// </summary>
    byte btPositionRecordType = 1;

    /// <summary>
    /// Order matters: the managers must be found before DeleteScene, the scene notice and the
    /// battle-end request. The request's loading UI stays up until ANS_BATTLE_END hides it.
    /// </summary>
    void Start()
    {
        GameObject temp = GameObject.Find("LevelManager");
        if (temp)
        {
            LEVEL_MANAGER = temp.GetComponent<s_LevelManager>();
        }
        GameObject netObj = GameObject.Find("NetManager");
        if (netObj)
        {
            NETMANAGER = netObj.GetComponent<s_NetManager>();
            NETMANAGER.SetInterface(this);
        }

        LEVEL_MANAGER.DeleteScene(GameScene.BattleMode_ResultScene);

        if (BGMManager.Instance != null)
            BGMManager.Instance.PlayBGM();

        LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);

        GlobalData.SetGameManager(this);
        // Sent before the battle-end request; this packet has no encryption type and no packet
        // lock.
        _NOTIFY_GAME_SCENE( E_SERVER_GAME_SCENE.eGS_BATTLE );

        // The score, reward and pitcher labels are filled only when ANS_BATTLE_END runs, not here.
        REQ_BATTLE_END();       
        OnMatchResultClicked();       
    }

    
    void Update()
    {

    }

    /// <summary>
    /// Called with the server's default win/lose point, and a positive value counts as a win. The
    /// branches leave uMyTeamUID holding the winning side's UID and uAIteamUID the losing side's,
    /// whichever simulator team the player owns. Zero takes the loss branch.
    /// </summary>
    void SetPitcherInfo(int nRewardPoint)
    {
        int nWinP = 0;
        int nLoseP = 0;
        int nSaveP = 0;

        // These IDs are looked up in the player-card table below. An ID with no card makes that
        // label show the 없음 text instead of a name.
        nWinP = (int)GlobalData.m_PlayData.AIsimulator.GetWinPitcher();
        nLoseP = (int)GlobalData.m_PlayData.AIsimulator.GetLosePitcher();
        nSaveP = (int)GlobalData.m_PlayData.AIsimulator.GetSavePitcher();

        BPlayer bp = null;
        BPlayerCard pc = null;

        BPlayerCardTBL playercardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerTBL playerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;

        uint uMyTeamUID = 0;
        uint uAIteamUID = 0;

        // 승리
        if (nRewardPoint > 0)
        {
            uMyTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
            
            if (GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)
            {
                uAIteamUID = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_UID;
            }
            else
            {
                uAIteamUID = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID;
            }
        }
        // 폐배
        else
        {
            uAIteamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;

            if (GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)
            {
                uMyTeamUID = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_UID;
            }
            else
            {
                uMyTeamUID = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID;
            }
        }
        
        // WinPitcher
        if (playercardTBL.FindFromTBL((uint)nWinP, out pc))
        {
            // The win and save pitchers are named with the winning side's UID passed through
            // CheckBattleModeMyTeam, and the losing pitcher with the losing side's UID.
            BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();
            cardBaseInfo.initialize(pc.m_UID, Utility.CheckBattleModeMyTeam(uMyTeamUID));

            Label_WinPitcher.GetComponent<UILabel>().text = "승리투수 : " + cardBaseInfo.GetName();
        }
        else
        {
            Label_WinPitcher.GetComponent<UILabel>().text = "승리투수 : " +"없음";
        }
        
        // LosePitcher
        if (playercardTBL.FindFromTBL((uint)nLoseP, out pc))
        {
            BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();
            cardBaseInfo.initialize(pc.m_UID, Utility.CheckBattleModeMyTeam(uAIteamUID));

            Label_LosePitcher.GetComponent<UILabel>().text = "패전투수 : " + cardBaseInfo.GetName();
        }
        else
        {
            Label_LosePitcher.GetComponent<UILabel>().text = "패전투수 : " + "없음";
        }
        // SavePitcher
        if (playercardTBL.FindFromTBL((uint)nSaveP, out pc))
        {
            BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();
            cardBaseInfo.initialize(pc.m_UID, Utility.CheckBattleModeMyTeam(uMyTeamUID));

            Label_SavePitcher.GetComponent<UILabel>().text = "세이브 : " + cardBaseInfo.GetName(); 
        }
        else
        {
            Label_SavePitcher.GetComponent<UILabel>().text = "세이브 : " + "없음";
        }

    }

    /// <summary>
    /// Receives the win reward, lose reward, grade, default point and streak point read in
    /// ANS_BATTLE_END. All of them are zero when the server result was not success. The scores
    /// themselves always come from the simulator.
    /// </summary>
    void UpdateScore(int nRewardPoint, int nRewardPointBonus,byte btBattleGrade, int nDefaultPoint, int nWinningStreakPoint)
    {
        int homeScore = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score;
        int awayScore = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score;

        Label_AwayScore.text = awayScore.ToString();
        Texture2D _textureTeam = null;
        // The logo index is the KBO_TEAM value plus one. A null texture leaves the texture already
        // on the widget.
        _textureTeam = Utility.GetTeamLogoTexture( (uint)((int)Utility.GetTeamUID(GlobalData.m_PlayData.AIsimulator.m_Team[0].m_UID) + 1), TEAM_LOGO_SIZE.eTLS_L);
        if (_textureTeam != null) Texture_AwayLogo.mainTexture = _textureTeam;

        Label_HomeScore.text = homeScore.ToString();
        _textureTeam = null;
        // The home logo comes from the player's own team UID (team 1's), while the away logo
        // comes from team 0. The +1 offset is applied to both in the same way.
        _textureTeam = Utility.GetTeamLogoTexture( (uint)((int)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1), TEAM_LOGO_SIZE.eTLS_L);
        if (_textureTeam != null) Texture_HomeLogo.mainTexture = _textureTeam;

        string spriteName = string.Empty;
        
        // Team 1 (home) is always the player's side. The mission counts a win only when team 1
        // outscores team 0, and it is not checked again on later calls.
        if(homeScore >awayScore)
        {
            spriteName = "TXT_WIN";
            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_COMPLETE_BATTLEV, 1);
        }
        else if (homeScore < awayScore)
        {
            spriteName = "TXT_LOSE";
        }
        else
        {
            spriteName = "TXT_DRAW";
        }
        Sprite_Result.spriteName = spriteName;

        // Base shows the win reward and Result the lose reward, and Total is their sum; for
        // example 500 and 0 give Total 500 골드.
        Label_Reward_Base.text = string.Format("{0} 골드", Utility.BuildMoneyText(nRewardPoint));
        Label_Reward_Result.text = string.Format("{0} 골드", Utility.BuildMoneyText(nRewardPointBonus));
        Label_Reward_Total.text = string.Format("{0} 골드", Utility.BuildMoneyText(nRewardPoint + nRewardPointBonus));
        
        // 배틀 
        Label_BattleValue_1.text = nDefaultPoint.ToString();
        Label_BattleValue_2.text = nWinningStreakPoint.ToString();


        BBattleGradeTBL battleGradeTBL = GlobalData.GetTable(TBL_NAME.eTN_BATTLE_GRADE_TBL) as BBattleGradeTBL;

        // Battle Level 관련....
        BBattleModeCommonTBL battleCommonTBL = GlobalData.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;
        // Once the streak point reaches the promotion count, the grade drops by one for each full
        // count, capped at the promotion limit and floored at 1. Example: count 3, limit 2, grade
        // 5, streak 7 gives 7 / 3 = 2, within the cap, so 5 - 2 = 3. A streak point below the
        // count keeps the server grade.
        int nPromotionCount = battleCommonTBL.GetBattleModeCommonData(BATTLEMODE_COMMON.eGBC_MATCH_HIGHRANK_VICTORY_COUNT);          // 1단계 상승 연승 수 
        int nBattleLevel = btBattleGrade;
        if (nWinningStreakPoint >= nPromotionCount)
        {
            nBattleLevel = nWinningStreakPoint / nPromotionCount;
            if (nBattleLevel > battleCommonTBL.GetBattleModeCommonData(BATTLEMODE_COMMON.eGBC_MATCH_HIGHGRADE_PROMOTION_LIMIT))
            {
                nBattleLevel = battleCommonTBL.GetBattleModeCommonData(BATTLEMODE_COMMON.eGBC_MATCH_HIGHGRADE_PROMOTION_LIMIT);
            }
            nBattleLevel = btBattleGrade - nBattleLevel;
            if (nBattleLevel < 1)
            {
                nBattleLevel = 1;
            }
        }
        // If the grade table has no row for the level, Label_BattleValue_3 keeps its previous
        // text.
        BBattleGradeData battleGradeData = battleGradeTBL.GetBattleGradeData(nBattleLevel);

        if (battleGradeData != null)
        {
            Label_BattleValue_3.text = battleGradeData.szName;
        }
    }

    /// <summary>
    /// Rebuilds the player rows for team btTeamRecordType and rewrites the nine column headers
    /// Label_Record_Name_1 to _9. Each layout has exactly nine titles. The headers are found with
    /// GameObject.Find, which skips inactive objects, so the record panel must already be active.
    /// </summary>
    void UpdatePlayerRecord()
    {
        GameObject[] RecordLabels = new GameObject[9];
        
        for(int i=0; i < 9; ++i)
        {
            RecordLabels[i] = (GameObject)GameObject.Find("Label_Record_Name_"+(i+1).ToString());
        }

        GameObject lablel_No = (GameObject)GameObject.Find("Label_No");
        GameObject lablel_Position = (GameObject)GameObject.Find("Label_Position");
        GameObject label_Name = (GameObject)GameObject.Find("Label_Name");
        lablel_Position.GetComponent<UILabel>().text = "포지션";
        label_Name.GetComponent<UILabel>().text = "선수 이름";

        // Old rows are cleared before new ones are added, so repeated toggling does not stack
        // rows.
        Utility.ClearGridList(UI_PlayerRecord_Grid);
        string[] recordStrings = null;
        switch (btPositionRecordType)
        {
            case 0:     // 타자기록
                lablel_No.GetComponent<UILabel>().text = "타순";
                recordStrings = new string[]{"타율","타수","안타","홈런","타점","득점","사사구","도루","에러"};
                List<AIPlayerResultClass> batterList=null;
                // Rows follow the simulator's list order, and bStarting decides whether a row
                // shows the batting order or the ㄴ mark.
                GlobalData.m_PlayData.AIsimulator.m_Team[btTeamRecordType].GetPlayerListBatter(out batterList);
                for (int i = 0; i < batterList.Count; ++i)
                {
                    PlayerCard pc= batterList[i].m_PlayerData.GetPlayerCardInfo();
                    BPlayerCardBaseInfo cardbaseInfo = batterList[i].m_PlayerData.GetPlayerCardBaseInfo();
                    SetPlayerCardRecordBatter(UI_PlayerRecord_Grid, pc, cardbaseInfo,batterList[i].bStarting );
                }
                break;
            case 1:    // 투수기록
                lablel_No.GetComponent<UILabel>().text = "No.";
                recordStrings = new string[] { "방어율", "투구수", "이닝", "피안타", "실점", "사사구", "탈삼진", "피홈런", "에러" };
                List<AIPlayerResultClass> pitcherList=null;
                GlobalData.m_PlayData.AIsimulator.m_Team[btTeamRecordType].GetPlayerListPitcher(out pitcherList);
                for (int i = 0; i < pitcherList.Count; ++i)
                {
                    PlayerCard pc= pitcherList[i].m_PlayerData.GetPlayerCardInfo();
                    BPlayerCardBaseInfo cardbaseInfo = pitcherList[i].m_PlayerData.GetPlayerCardBaseInfo() ;
                    SetPlayerCardRecordPitcher(UI_PlayerRecord_Grid, pc, cardbaseInfo, pitcherList[i].bStarting);
                }
                break; 
        }
        // Tells the grid to lay out the rows just added.
        UI_PlayerRecord_Grid.repositionNow = true;

        for (int i = 0; i < 9; ++i)
        {
            RecordLabels[i].GetComponent<UILabel>().text = recordStrings[i];
        }
       
    }

    /// <summary>
    /// Builds one pitcher row from the shared result-row prefab: the name, the position from the
    /// pitcher slot, 선발 for a starter or ㄴ otherwise, and nine values in the order of the pitcher
    /// headers. ERA uses two decimals, so 3.5 shows 3.50. The ninth column is always written as 0.
    /// </summary>
    void SetPlayerCardRecordPitcher(UIGrid _grid, PlayerCard _recordCard, BPlayerCardBaseInfo _baseCard,bool bStarting)
    {
        GameObject element = (GameObject)Instantiate(Resources.Load(string.Format("UI/League/UI_League_PlayerRecord_MatchResult")));
        GameObject labelName = (GameObject)element.transform.FindChild("Label_Player_Name").gameObject;
        GameObject labelPosi = (GameObject)element.transform.FindChild("Label_Player_Position").gameObject;
        GameObject labelOrder = (GameObject)element.transform.FindChild("Label_Player_Order").gameObject;
        labelName.GetComponent<UILabel>().text = _baseCard.GetName();
        labelPosi.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)_recordCard.GetPitcherSlot());
        if(bStarting) labelOrder.GetComponent<UILabel>().text = "선발";
        else labelOrder.GetComponent<UILabel>().text ="ㄴ";

        GameObject label = null;

        label = (GameObject)element.transform.FindChild("Label_Record_Value_1").gameObject;        
        label.GetComponent<UILabel>().text = string.Format("{0:F2}", _recordCard.GetTodayRecord().GetERA());

        label = (GameObject)element.transform.FindChild("Label_Record_Value_2").gameObject;        
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT).ToString() ;

        label = (GameObject)element.transform.FindChild("Label_Record_Value_3").gameObject;       
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecord().GetInning();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_4").gameObject;
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_5").gameObject;
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_6").gameObject;
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_7").gameObject;       
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString(); 

        label = (GameObject)element.transform.FindChild("Label_Record_Value_8").gameObject;        
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_9").gameObject;        
        label.GetComponent<UILabel>().text = "0";

        // The MVP sprite sits under the order label and is always hidden in this panel.
        GameObject spriteMVP= (GameObject)labelOrder.transform.FindChild("Sprite_MVP").gameObject;
        spriteMVP.SetActive(false);
        
        // Scale is reset to one after parenting; the grid places the row when the caller sets
        // repositionNow.
        element.transform.parent = _grid.transform;
        element.transform.position = Vector3.zero;
        element.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Batter version of the row, built from the same prefab. The position comes from the current
    /// game's defensive position, except that the value 100 falls back to the card's own defense
    /// position. Starters show their batting order. The average uses three decimals, so 0.25 shows
    /// 0.250, and the ninth column is always 0.
    /// </summary>
    void SetPlayerCardRecordBatter(UIGrid _grid, PlayerCard _recordCard, BPlayerCardBaseInfo _baseCard,bool bStarting)
    {
        GameObject element = (GameObject)Instantiate(Resources.Load(string.Format("UI/League/UI_League_PlayerRecord_MatchResult")));
        GameObject labelName = (GameObject)element.transform.FindChild("Label_Player_Name").gameObject;
        GameObject labelPosi = (GameObject)element.transform.FindChild("Label_Player_Position").gameObject;
        GameObject labelOrder = (GameObject)element.transform.FindChild("Label_Player_Order").gameObject;
        labelName.GetComponent<UILabel>().text = _baseCard.GetName();

        if (_recordCard.GetCurrGameDefensePosition() == 100)
        {
            labelPosi.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName(_recordCard.GetDefensePosition());
        }
        else
        {
            labelPosi.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName(_recordCard.GetCurrGameDefensePosition());
        }
        if (bStarting)
            labelOrder.GetComponent<UILabel>().text =_recordCard.GetCurrGameBattingOrder().ToString();
        else labelOrder.GetComponent<UILabel>().text = "ㄴ";

        GameObject label = null;

        label = (GameObject)element.transform.FindChild("Label_Record_Value_1").gameObject;    
        label.GetComponent<UILabel>().text = string.Format("{0:F3}", _recordCard.GetTodayRecord().GetAVG());

        label = (GameObject)element.transform.FindChild("Label_Record_Value_2").gameObject;        
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecord().GetAB().ToString() ;

        label = (GameObject)element.transform.FindChild("Label_Record_Value_3").gameObject;       
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecord().GetHits().ToString();    

        label = (GameObject)element.transform.FindChild("Label_Record_Value_4").gameObject;
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_5").gameObject;        
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_6").gameObject;        
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.RUNS).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_7").gameObject;        
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.BALLS).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_8").gameObject;       
        label.GetComponent<UILabel>().text = _recordCard.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();

        label = (GameObject)element.transform.FindChild("Label_Record_Value_9").gameObject;        
        label.GetComponent<UILabel>().text = "0";

        GameObject spriteMVP = (GameObject)labelOrder.transform.FindChild("Sprite_MVP").gameObject;
        spriteMVP.SetActive(false);

        element.transform.parent = _grid.transform;
        element.transform.position = Vector3.zero;
        element.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Fills the line score: the team names, twelve inning headers, twelve away cells followed by
    /// twelve home cells, then the R/H/E/B totals. A team UID not found in the team table leaves
    /// that name label unchanged.
    /// </summary>
    void UpdateScoreBoard()
    {
        BTeam team = null;
        BTeamTBL teamTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        if (teamTbl.FindFromTBL(GlobalData.m_PlayData.AIsimulator.m_Team[0].m_UID, out team))
        {
            Label_Reord_AwayTeamName.text = team.m_Name;
        }

        if (teamTbl.FindFromTBL(GlobalData.m_PlayData.AIsimulator.m_Team[1].m_UID, out team))
        {
            Label_Reord_HomeTeamName.text = team.m_Name;
        }


        Utility.ClearGridList(UI_InningNumber_Grid);

        for (int i = 0; i < 12; ++i)
        {
            GameObject element = (GameObject)Instantiate(Resources.Load(string.Format("UI/League/UI_LeagueNumber_LabelOnly")));
            GameObject label = (GameObject)element.transform.FindChild("Label_Number").gameObject;
            label.GetComponent<UILabel>().text = (i+1).ToString();
            element.transform.parent = UI_InningNumber_Grid.transform;
            element.transform.localScale = Vector3.one;
            element.transform.localPosition = Vector3.zero;
        }
        UI_InningNumber_Grid.repositionNow = true;


        Utility.ClearGridList(UI_InningScore_Grid);
        INNING_TYPE inningType = GlobalData.m_PlayData.AIsimulator.m_InningType;
        // m_Inning counts from 1, so inning 9 gives index 8. Any cell after this index shows "-".
        int curInning = GlobalData.m_PlayData.AIsimulator.m_Inning - 1;

        Debug.Log(inningType);

        // 원정=>홈
        for (int i = 0; i < 12; ++i)
        {
            // Only indexes 0 to 11 are drawn, so innings after the twelfth never get a cell.
            GameObject element = (GameObject)Instantiate(Resources.Load(string.Format("UI/League/UI_LeagueNumber_LabelOnly")));
            GameObject label = (GameObject)element.transform.FindChild("Label_Number").gameObject;

            if (i >curInning )
            {
                label.GetComponent<UILabel>().text = "-";
            }
            else
            {
                label.GetComponent<UILabel>().text = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_InningScore[i].ToString();
            }
            element.transform.parent = UI_InningScore_Grid.transform;
            element.transform.localScale = Vector3.one;
            element.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 12; ++i)
        {
            GameObject element = (GameObject)Instantiate(Resources.Load(string.Format("UI/League/UI_LeagueNumber_LabelOnly")));
            GameObject label = (GameObject)element.transform.FindChild("Label_Number").gameObject;

            if (i > curInning)
            {
                label.GetComponent<UILabel>().text = "-";
            }
            else
            {
                label.GetComponent<UILabel>().text = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_InningScore[i].ToString();
            }
            // When the game ended in the top half, the home side has not batted in the current
            // inning, so that cell shows "-" too. Example: m_Inning 9 with eIT_TOP fills away
            // innings 1–9 and home innings 1–8.
            if (inningType == INNING_TYPE.eIT_TOP)
            {
                if(i==curInning)label.GetComponent<UILabel>().text = "-";
            }
            element.transform.parent = UI_InningScore_Grid.transform;
            element.transform.localScale = Vector3.one;
            element.transform.localPosition = Vector3.zero;
        }
        UI_InningScore_Grid.GetComponent<UIGrid>().repositionNow = true;

        // The title grid and the value grid are filled in matching order: the R, H, E, B titles,
        // then away R, H, E, B followed by home R, H, E, B.
        Utility.ClearGridList(UI_TotalRecordTitle_Grid);
        UpdateScoreBoardTotal(UI_TotalRecordTitle_Grid.gameObject, "R");
        UpdateScoreBoardTotal(UI_TotalRecordTitle_Grid.gameObject, "H");
        UpdateScoreBoardTotal(UI_TotalRecordTitle_Grid.gameObject, "E");
        UpdateScoreBoardTotal(UI_TotalRecordTitle_Grid.gameObject, "B");
        UI_TotalRecordTitle_Grid.repositionNow = true;

        Utility.ClearGridList(UI_TotalRecord_Grid);
        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject,GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score.ToString() );
        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject, GlobalData.m_PlayData.AIsimulator.m_Team[0].m_HCount.ToString());
        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject, GlobalData.m_PlayData.AIsimulator.m_Team[0].m_ErrorCount.ToString());
        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject, GlobalData.m_PlayData.AIsimulator.m_Team[0].m_BBCount.ToString());

        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score.ToString());
        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_HCount.ToString());
        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_ErrorCount.ToString());
        UpdateScoreBoardTotal(UI_TotalRecord_Grid.gameObject, GlobalData.m_PlayData.AIsimulator.m_Team[1].m_BBCount.ToString());

        UI_TotalRecord_Grid.repositionNow = true;
    }
    /// <summary>
    /// Adds one text cell from the number-label prefab to the given grid; the caller sets
    /// repositionNow afterwards.
    /// </summary>
    void UpdateScoreBoardTotal(GameObject _grid,string _value)
    {
        GameObject element = (GameObject)Instantiate(Resources.Load(string.Format("UI/League/UI_LeagueNumber_LabelOnly")));
        GameObject label = (GameObject)element.transform.FindChild("Label_Number").gameObject;
        label.GetComponent<UILabel>().text = _value;
        element.transform.parent = _grid.transform;
        element.transform.localScale = Vector3.one;
        element.transform.localPosition = Vector3.zero;
    }

    public void OnNextButtonClicked()
    {
        // Leaves this scene by popping the level manager's scene stack.
        LEVEL_MANAGER.PopScene(true, false);
    }

    /// <summary>
    /// Clicking again does nothing. This handler only switches panel visibility and rebuilds
    /// nothing.
    /// </summary>
    public void OnMatchResultClicked()
    {
        if (eCurrentUI == E_BATTLE_MATCH_RESULT_UI.eBMRU_RESULT)
            return;

        eCurrentUI = E_BATTLE_MATCH_RESULT_UI.eBMRU_RESULT;

        UI_Match_Result.SetActive(true);
        UI_Match_Record.SetActive(false);
    }

    /// <summary>
    /// Each switch to this panel rebuilds the scoreboard and player grid from the simulator and
    /// resets the list to batters.
    /// </summary>
    public void OnMatchRecordClicked()
    {
        if (eCurrentUI == E_BATTLE_MATCH_RESULT_UI.eBMRU_RECORD)
            return;

        bool bMyTeamAway = true;
        // bMyTeamAway stays true unless eMatchTeamUID[0] equals the player's KBO_TEAM. When it is
        // true, team index 1 is listed first; otherwise index 0.
        if (eMatchTeamUID[0] == Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID))
        {
            bMyTeamAway = false;
        }
        // 상대방 팀분석을 기본으로함
        btTeamRecordType = ( bMyTeamAway)?(byte)(1):(byte)(0);
        btPositionRecordType = (byte)(0);

        eCurrentUI = E_BATTLE_MATCH_RESULT_UI.eBMRU_RECORD;

        // The record panel is turned on before the updates, because UpdatePlayerRecord finds its
        // header labels by name and inactive objects are not found.
        UI_Match_Result.SetActive(false);
        UI_Match_Record.SetActive(true);

        UpdateScoreBoard();
        UpdatePlayerRecord();
    }

    /// <summary>
    /// Resets the scroll, flips between the two teams and rebuilds the rows. bMyTeamAway is fixed
    /// at true here, so team 0 puts the HOME string on the button and team 1 the AWAY string.
    /// </summary>
    public void OnTeamRecordChangeClicked()
    {
        UI_PlayerRecord_ScrollView.ResetScrollPosotion(0.0f, -125.0f);

        if (btTeamRecordType == 1)
        {
            btTeamRecordType = 0;
        }
        else
        {
            btTeamRecordType = 1;
        }
        bool bMyTeamAway = true;
        if (btTeamRecordType == 0)
        {
            Button_Team_Label.GetComponent<UILabel>().text = (!bMyTeamAway) ? BCommonStringTBL.GetStringG((uint)ENUM_STRING_TABLE_COMMON.eECST_EAUTY_AWAY) : BCommonStringTBL.GetStringG((uint)ENUM_STRING_TABLE_COMMON.eECST_EAUTY_HOME);
        }
        else
        {
            Button_Team_Label.GetComponent<UILabel>().text = bMyTeamAway ? BCommonStringTBL.GetStringG((uint)ENUM_STRING_TABLE_COMMON.eECST_EAUTY_AWAY) : BCommonStringTBL.GetStringG((uint)ENUM_STRING_TABLE_COMMON.eECST_EAUTY_HOME);
        }
        UpdatePlayerRecord();

    }
    /// <summary>
    /// Flips between batters (0) and pitchers (1) and rebuilds the rows. The button names the other
    /// list: 투수 기록 보기 while batters are shown.
    /// </summary>
    public void OnTeamPositionChangeClicked()
    {
        UI_PlayerRecord_ScrollView.ResetScrollPosotion(0.0f, -125.0f);

        if (btPositionRecordType == 1)
        {
            btPositionRecordType = 0;
        }
        else
        {
            btPositionRecordType = 1;
        }
        Button_Position_Label.GetComponent<UILabel>().text = (btPositionRecordType == 0) ? "투수 기록 보기" : "타자 기록 보기"; 

        UpdatePlayerRecord();
    }
    

    /// <summary>
    /// Only A_BATTLE_END is handled; any other protocol type is ignored.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
        case PROTOCAL_TYPE.A_BATTLE_END:
            ANS_BATTLE_END();
            break;
        }
    }
    #region Net Packet
    /// <summary>
    /// Sends the home score (team 1) and then the away score (team 0) as UInt16 values in an
    /// AES-encrypted R_BATTLE_END packet, then calls SetPacketLock. When the writer is null,
    /// nothing is sent and no loading UI is shown.
    /// </summary>
    private void REQ_BATTLE_END()
    {
        if (NETMANAGER.Write != null)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);
            // Home Score 
            // This Game Score     홈 점수, 원정 점수

            Debug.Log("Home : " + GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score + " Away : " + GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_END);
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);

            // Home must come before away to match the layout the receiving side reads.
            NETMANAGER.Write.Serialize((UInt16)GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score);      // Home    
            NETMANAGER.Write.Serialize((UInt16)GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score);   //Away

            NETMANAGER.Write.SerializeEnd();
            NETMANAGER.SetPacketLock();
        }
    }
    // 보상 돈 
    private void ANS_BATTLE_END()
    {
        // Hides the loading UI first. The reads below must follow the packet layout: the result
        // byte, then on success the win reward, lose reward, grade byte, default point, streak
        // point, a field byte and a streak count.
        GameUI.ActiveLoadingUI(false, string.Empty);

        byte result = NETMANAGER.Read.ReadByte();
        int nBattleModeWin = 0;         // int : 대전모드 드림캐쉬 보상(승리 시)       
        int nBattleModeLose = 0;        // int : 대전모드 드림캐쉬 보상(패배 시)       
        byte btBattleGrade = 0;         // byte : 선수 단계      
        int nDefaultPoint = 0;          // int : 기본 승패 배점(승리시 +, 패배시 -)       
        int nWinningStreakPoint = 0;    // int : 당일 연승/연패 배점(승리시 +, 패배시 -)       
        // Any result other than 0 reads nothing more and leaves every value at zero. UpdateScore
        // still runs, so the panel shows the simulator score with zero rewards.
        switch (result)
        {
            case 0://success
                nBattleModeWin = NETMANAGER.Read.ReadInt32();   // 승리 : 보상포인트
                nBattleModeLose = NETMANAGER.Read.ReadInt32();  // 패배 : 보상포인트
                btBattleGrade = NETMANAGER.Read.ReadByte();
                nDefaultPoint = NETMANAGER.Read.ReadInt32();
                nWinningStreakPoint = NETMANAGER.Read.ReadInt32();
                // Each positive reward is added to the player's game points; zero or negative
                // amounts are skipped.
                LEVEL_MANAGER.m_GameDataStorage.m_BattleModeInfo.m_BattleModeReceived = false;
                if (nBattleModeWin > 0)
                {
                    LEVEL_MANAGER.UpdateGamePoint(nBattleModeWin);
                }
                if (nBattleModeLose > 0)
                {
                    LEVEL_MANAGER.UpdateGamePoint(nBattleModeLose);
                }

                byte btFiled = NETMANAGER.Read.ReadByte();
                ushort usStreakCount = NETMANAGER.Read.ReadUInt16();


                // The default point's sign decides which side SetPitcherInfo treats as the winner.
                SetPitcherInfo(nDefaultPoint);

                // The popup appears only when the field byte is 0 and the streak count is exactly
                // 5. It is placed under the object named UI Root at unit scale and zero local
                // position.
                if (btFiled == 0 && usStreakCount == 5){
                    uiSmartPopup = (GameObject)Instantiate(Resources.Load("UI/UISmartPopup"));
                    uiSmartPopup.GetComponent<UISmartPopup>().InitUISmartPopup("대전모드 5패!!");

                    GameObject rootObj = GameObject.Find("UI Root");
                    uiSmartPopup.transform.parent = rootObj.transform;
                    uiSmartPopup.transform.localScale = Vector3.one;
                    uiSmartPopup.transform.localPosition = Vector3.zero;
                }
                                

                break;      // success
            case 1://fail
                break;      // fail
            case 2://time out              
                break;      // time out
            case 3://time over battle
                break;
            case 100://Unknown flag
                break;      // Unknown flag
        }

        // Runs for every result code; on success it runs after SetPitcherInfo.
        UpdateScore(nBattleModeWin, nBattleModeLose, btBattleGrade, nDefaultPoint, nWinningStreakPoint);
    }
    #endregion


    public override int GetClassType() { return (int)CLASSTYPE.CLASSTYPE_BATTLEMODEBEFORE; }

    /// <summary>
    /// A back press first closes the losing-streak popup if there is one. Destroy does not clear
    /// the field, but Unity reports a destroyed object as null, so a later press skips this branch.
    /// Both paths return false.
    /// </summary>
    public override bool OnBackButton()
    {
        if (uiSmartPopup != null)
        {
            Destroy(uiSmartPopup);
            return false;
        }

        // retuen true; : 로직 뒤로가기 : false; : 메세지 박스 OpenWindow
        return false;
    }
    /// <summary>
    /// Connection events need no handling in this scene.
    /// </summary>
    public void OnConnectServer()
    {
    }
    public void OnDisconnectServer()
    {
    }


    /// <summary>
    /// Writes a single byte scene code. Unlike REQ_BATTLE_END, it sets no encryption type and calls
    /// no packet lock.
    /// </summary>
    private void _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE type)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((Byte)type);
        NETMANAGER.Write.SerializeEnd();
    }
}
