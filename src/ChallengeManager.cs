/*
 * Tracks the goals of one challenge-mode stage and sets up the baseball match that is played for
 * it. Init stores a stage's property and setting. It fills listChallenge with the main goal first,
 * then each non-empty sub goal, and asks a ChallengeModeScene to start. StartChallenge builds
 * teams, pitchers, base runners, inning, ball count and an earlier-innings score line into
 * GlobalData.m_PlayData from the setting, then loads the play scene. During play, UpdateChallenge
 * feeds events into listChallenge and refreshes the HUD. At the end, SetResultUI settles the limit
 * goals and SetResult sends the scores and per-goal values to the result scene. Because
 * m_stSetting is read by most steps, Init has to run before them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeManager  
{
    ///////////////////////////////////////////////////////
    //! 결과
    ///////////////////////////////////////////////////////
    int                                 nLevel;
    int                                 nStage;

    /// <summary>
    /// Position 0 holds the main goal and later positions hold the sub goals in table order. The
    /// list is created in the constructor and cleared by each Init.
    /// </summary>
    List<S_ChallengeData>               listChallenge;

    bool                                m_bResult;

    int                                 m_nCurrLevel;

    int                                 nTotalStar;
    uint                                nTotalStartRewardUID;
    ///////////////////////////////////////////////////////
    //! 데이터 저장
    ///////////////////////////////////////////////////////
    S_ChallengeProperty                 m_stProperty;
    /// <summary>
    /// Stage setup read by StartChallenge and its helpers: which side is home, the starting inning
    /// and half, the count, occupied bases, both scores, lineups and pitcher roles.
    /// </summary>
    S_ChallengeSetting                  m_stSetting;

    //! 보상 여부
    public bool                         m_bReward;
    public bool                         m_bLevelReward;
    public bool                         m_bClearStage;
    public int                          m_nClearStar;

    //! 다음 스테이지 공개 여부
    public bool                         m_bUnlockLevel;

    //! 디버그용 강제 결과 발동 체크
    public bool                         m_bDebugResult;
                
    //-------------------------------------------------------------------------------
    //! 생성자
    public ChallengeManager()
    {
        if (null == listChallenge)
        {
            listChallenge = new List<S_ChallengeData>();
        }
        nTotalStar = 0;
        nLevel = 0;
        nStage = 0;
    }

    //! get, set
    #region accesors

    //-------------------------------------------------------------------------
    //! 결과
    public bool result
    {
        get { return m_bResult; }
        set { m_bResult = value; }
    }

    public int level 
    {
        get { return nLevel; }
        set { nLevel = value; }
    }

    public int stage
    {
        get { return nStage; }
        set { nStage = value; }
    }
    
    public int currLevel
    {
        get { return m_nCurrLevel; }
        set { m_nCurrLevel = value; }
    }
    //-------------------------------------------------------------------------
    //! 총 보상
    public uint totalRewardUID
    {
        get { return nTotalStartRewardUID; }
        set { nTotalStartRewardUID = value; }
    }

    //! 총 별
    public int totalStar
    {
        get { return nTotalStar; }
        set { nTotalStar = value; }
    }

    //-------------------------------------------------------------------------
    //! 챌린지 값
    public S_ChallengeProperty property
    {
        get { return m_stProperty; }
    }
  
    //-------------------------------------------------------------------------
    //! 기본 세팅
    public S_ChallengeSetting setting
    {
        get { return m_stSetting; }
    }

    //-------------------------------------------------------------------------
    //! 확인용
    public List<S_ChallengeData> resultData
    {
        get { return listChallenge; }
    }

    #endregion


    //-------------------------------------------------------------------------
    //! 소멸자
    ~ChallengeManager()
    {
        listChallenge.Clear();
        listChallenge = null;
    }

    //-------------------------------------------------------------------------
    //! 초기화
    public void Init(S_ChallengeProperty stProperty, S_ChallengeSetting stSetting)
    {
        //! 챌린지 값 초기화
        m_stProperty = stProperty;
        m_stSetting = stSetting;

        // Clearing first means a later Init for another stage starts from an empty goal list
        // rather than appending to the previous stage's goals.
        listChallenge.Clear();
        
        //! main
        S_ChallengeData stData = new S_ChallengeData();
        stData.nIndex = 0;
        stData.eType = stProperty.eMainType;
        stData.nGoalValue = stProperty.nMainQualify;
        stData.nValue = 0;
        stData.bMain = true;
        stData.bComplete = false;

        // The main goal is added first, so index 0 in listChallenge, in SetResult's value array
        // and in the HUD slots is the main goal.
        listChallenge.Add(stData);

        //! sub
        for(int i = 0; i < stProperty.eSubType.Length; ++i)
        {
            // Empty sub slots are skipped, but nIndex still follows the slot number. With sub
            // types [Hit, None, Homerun] the entries get nIndex 1 and 3 while sitting at list
            // positions 1 and 2. nSubQualify must be at least as long as eSubType.
            if (E_CHALLENGE_TYPE.eCT_None == stProperty.eSubType[i])
            {
                continue;
            }

            S_ChallengeData sub = new S_ChallengeData();

            sub.nIndex = 1 + i;
            sub.eType = stProperty.eSubType[i];
            sub.nGoalValue = stProperty.nSubQualify[i];
            sub.nValue = 0;
            sub.bMain = false;
            sub.bComplete = false;

            listChallenge.Add(sub);
        }

        //! 클라 시간 리셋
        ChallengeModeScene scene = GlobalData.GetGameManager() as ChallengeModeScene;
        // The start request is sent only when the current game manager is a ChallengeModeScene;
        // otherwise Init only prepares the goals.
        if (null != scene)
        {
            scene.REQ_CHALLENGE_GAME_START(m_stProperty.nLevel, m_stProperty.nStage);
        }
    }


    //-------------------------------------------------------------------------
    //! 챌린지 시작
    public void StartChallenge()
    {
        // The shared play data is reset before anything is built, so nothing from a previous game
        // is carried into the teams, inning or score set below.
        GlobalData.m_PlayData.Initialize();

        GlobalData.m_PlayData.IsContinue = false;
        GlobalData.m_PlayData.testmode = false;

        GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Challenge, m_stSetting.ePlayType, 0, 0u);

        //! 선공 만들기
        bool bFirstAway = false;
        if (false == m_stSetting.bTop &&  true == m_stSetting.bHome || 
            true == m_stSetting.bTop && false == m_stSetting.bHome)
        {
            bFirstAway = true;
        }

        // A lineup UID of 0 means the player's own team UID from the personal info is used.
        uint nMyTeamIndex   = 0 == m_stSetting.nMyLineupUID ? GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID : m_stSetting.nMyLineupUID;
        uint nAITeamIndex   = m_stSetting.nAILineupUID;

        //! 선발 순서
        int nStartOrder     = Random.Range(0, 9);

        //! 선발 투수 (swap)
        uint[] arrPitcher    = new uint[2] { GetStartPitcherIndex(m_stSetting.bHome ? m_stSetting.eAIPitcher : m_stSetting.eMyPitcher), 
                                             GetStartPitcherIndex(m_stSetting.bHome ? m_stSetting.eMyPitcher : m_stSetting.eAIPitcher) };

        // Only numbers 1-5 count as starters. A reliever or closer (6-11) is replaced in BuildTeam
        // by a random starter 1-5, and the chosen pitcher is put in later by SwapPitcher.
        bool[] arrUsing     = new bool[2] { arrPitcher[0] > 5 ? false : true, arrPitcher[1] > 5 ? false : true};

        //! 첫번째 팀
        BTeamTBL TeamTbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        // The table row is filled before BuildTeam because GetUniform reads
        // GlobalData.m_PlayData.teamTbl for that side's uniform.
        TeamTbl.FindFromTBL(m_stSetting.bHome ? nAITeamIndex : nMyTeamIndex, out GlobalData.m_PlayData.teamTbl[0]);

        // The visitor is the player's team only when bHome is false. It takes nStartOrder when
        // play starts in the top half, since it bats then; otherwise its order is random. The last
        // GetUniform argument is true when the player's team is the personal team.
        GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, m_stSetting.bHome ? false : true, m_stSetting.bHome ? nAITeamIndex : nMyTeamIndex,
                                        false, arrUsing[0] ? arrPitcher[0] : (uint)Random.Range(1, 6), m_stSetting.bTop ? nStartOrder : Random.Range(0, 9),
                                        GetUniform(TEAM_TYPE.eTT_VISITOR, m_stSetting.bHome ? false : true, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID == nMyTeamIndex ? true : false),false);

        //! 두번째 팀
        TeamTbl.FindFromTBL(m_stSetting.bHome ? nMyTeamIndex : nAITeamIndex, out GlobalData.m_PlayData.teamTbl[1]);

        // Mirrors the visitor setup: the home side bats in the bottom half, so it takes
        // nStartOrder only when bTop is false.
        GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, m_stSetting.bHome ? true : false, m_stSetting.bHome ? nMyTeamIndex : nAITeamIndex,
                                        false, arrUsing[1] ? arrPitcher[1] : (uint)Random.Range(1, 6), !m_stSetting.bTop ? nStartOrder : Random.Range(0, 9),
                                        GetUniform(TEAM_TYPE.eTT_HOME, m_stSetting.bHome ? true : false, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID == nMyTeamIndex ? true : false), false);

        //! swap?
        for(int i=0; i < arrUsing.Length; ++i)
        {
            // Runs after both BuildTeam calls so the relief or closing pitcher replaces that
            // side's placeholder starter. The loop index is cast straight to TEAM_TYPE.
            if (false == arrUsing[i])
            {
                GlobalData.m_PlayData.SwapPitcher((TEAM_TYPE)i, (int)arrPitcher[i]);
            }
        }

        //! 기존 상대 선택
        uint[] arrTeam      = new uint[2] { m_stSetting.bHome ? nAITeamIndex : m_stSetting.nMyLineupUID, m_stSetting.bHome ? m_stSetting.nMyLineupUID : nAITeamIndex };

        //! 베이스 러너 배치 ( 1루, 2루, 3루)
        GlobalData.m_PlayData.runnerOrder = SetBaseRunner(arrTeam, nStartOrder, m_stSetting.bTop ? arrPitcher[1] : arrPitcher[0]);

        //! 이닝
        GlobalData.m_PlayData.BuildInning(m_stSetting.nStartIninning, m_stSetting.bTop ? INNING_TYPE.eIT_TOP : INNING_TYPE.eIT_BOTTOM);

        //! 볼카운트
        GlobalData.m_PlayData.BuildBallCount(m_stSetting.nBall, m_stSetting.nStrike, m_stSetting.nOut);

        //! 점수 리스트 랜덤
        GlobalData.m_PlayData.listScore = SetRandomScoreList();

        //! 점수판 작업
        GlobalData.m_PlayData.BuildScore(m_stSetting.bHome ? m_stSetting.nAIScore : m_stSetting.nMyScore,
                                         m_stSetting.bHome ? m_stSetting.nMyScore : m_stSetting.nAIScore);

        //! 결승 투구
        GlobalData.m_PlayData.issuePitchUID = SetWinLosePitcher(arrUsing, nAITeamIndex, nMyTeamIndex);

        // The play-ball sound is started before the scene change.
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PLAYBALL);

        // The target scene name is stored before LoadingScene is loaded, so it is already set when
        // that scene runs.
        GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
        Application.LoadLevel("LoadingScene");
    }
    
    
    //-------------------------------------------------------------------------
    //! 랜덤 값 셋
    public void SetRandomGameRecord()
    {
        AISimulationManager stSimulator = GlobalData.m_PlayData.AIsimulator;

        for(int i=0; i<2; ++i)
        {
            // Teams that scored nothing keep their existing hit, walk, home run and error counts.
            if (0 == stSimulator.m_Team[i].m_Score)
            {
                continue;
            }

            // Box-score figures are drawn from the score with exclusive int maxima. A score of 5
            // gives 5-9 hits, 0-1 walks, no home runs (5/4 = 1, Range(0, 1) = 0) and no errors.
            // For a score of 1, every bound after the hits collapses to Range(0, 0) = 0.
            stSimulator.m_Team[i].m_HCount = Random.Range(stSimulator.m_Team[i].m_Score, stSimulator.m_Team[i].m_Score * 2);
            stSimulator.m_Team[i].m_BBCount = Random.Range(0, stSimulator.m_Team[i].m_Score / 2);
            stSimulator.m_Team[i].m_HomerunCount = Random.Range(0, stSimulator.m_Team[i].m_Score / 4);
            stSimulator.m_Team[i].m_ErrorCount = Random.Range(0, stSimulator.m_Team[i].m_Score / 3);
        }
    }

    //-------------------------------------------------------------------------
    //! 결과
    public void SetResult()
    {
        // Both scores stay 0 unless the current manager is a ChallengeModeResultScene.
        ChallengeModeResultScene scene = GlobalData.GetGameManager() as ChallengeModeResultScene;
        int nAIScore = 0;
        int nMyScore = 0;
        if (null != scene)
        {
            int nRight = GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score;
            int nLeft = GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score;

            // When bHome, simulator team 1's score is sent as the AI score and team 0's as the
            // player's; otherwise the reverse.
            if (m_stSetting.bHome)
            {
                nAIScore = nRight;
                nMyScore = nLeft;
            }
            else
            {
                nAIScore = nLeft;
                nMyScore = nRight;
            }
        }

        // The request carries exactly five goal values in list order. Missing goals are sent as 0,
        // and goals beyond the fifth are not sent.
        int[] arrChallenge = new int[5];
        for (int i = 0; i < arrChallenge.Length; ++i)
        {
            if (i < listChallenge.Count)
            {
                arrChallenge[i] = listChallenge[i].nValue;
            }
            else
            {
                arrChallenge[i] = 0;
            }
        }

        scene.REQ_CHALLENGE_GAME_END(nAIScore, nMyScore, arrChallenge);
    }

    //-------------------------------------------------------------------------
    //! UI
    public void SetResultUI()
    {
        for (int i = 0; i < listChallenge.Count; ++i)
        {
            if (false == listChallenge[i].bFailed)
            {
                S_ChallengeData stChallenge = listChallenge[i];
                // Limit goals never complete during play because _ProcessValue can only fail them.
                // Any limit goal that reaches the end without failing is marked complete here.
                if (true == IsLimitType(stChallenge.eType) && false == stChallenge.bComplete && false == stChallenge.bFailed)
                {
                    stChallenge.bComplete = true;
                }
            }
        }

        // UpdateUI(true) then paints every goal that is still not complete, counting goals
        // included, as failed.
        UpdateUI(true);
    }

    //! 데이터 얻어오기
    public bool FindChallengeData(int nIndex, out S_ChallengeData stData)
    {
        // An index at or past the goal count returns false with a default-constructed entry. The
        // index is a list position, not the entry's nIndex field.
        if (listChallenge.Count <= nIndex)
        {
            stData = new S_ChallengeData();
            return false;
        }

        stData = listChallenge[nIndex];
        return true;
    }

    //-------------------------------------------------------------------------
    //! 챌린지 수행
    public void UpdateChallenge(E_CHALLENGE_TYPE eType, int nValue)
    {
        for (int i = 0; i < listChallenge.Count; ++i)
        {
            // Failed goals are frozen: later events no longer change their value or state.
            if (true == listChallenge[i].bFailed)
            {
                continue;
            }

            // Every non-failed goal of the reported type is updated, so two goals that share a
            // type both advance.
            if( eType == listChallenge[i].eType)
            {
                S_ChallengeData stChallenge = listChallenge[i];

                if (E_CHALLENGE_TYPE.eCT_LimitBase == eType)
                {   //! base는 최대값 셋팅
                    // Reports of 1, 3 and 2 leave nValue at 3. Against a goal of 2, the goal fails
                    // at the report of 3.
                    if (stChallenge.nValue < nValue)
                    {
                        stChallenge.nValue = nValue;
                    }
                }
                else
                {
                    // Other types accumulate: a Hit goal of 3 completes on the third report of 1.
                    stChallenge.nValue += nValue;
                }

                //! 완료 여부
                bool bDataComplete = false;
                if( true == _ProcessValue(eType, stChallenge.nValue, stChallenge.nGoalValue, out stChallenge.bFailed))
                {
                    // The bComplete check makes the completion notice fire only the first time the
                    // goal is met, while later reports keep adding to nValue.
                    if (false == stChallenge.bComplete)
                    {
                        stChallenge.bComplete = true;
                        bDataComplete = true;
                    }
                }

                if (true == bDataComplete)
                {
                    _NotifyCompleteUI(i);
                }
            }
        }

        // The HUD is refreshed after every call, even when no goal matched the type.
        UpdateUI();
    }

    //-------------------------------------------------------------------------
    //! UI 업데이트
    public void UpdateUI(bool bResult = false)
    {
        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();

        // Outside the hit/defence scene manager this method leaves the UI untouched.
        if (gameManager.GetClassType() == (int)eCLASS_TYPE.CLASS_TYPE_HDLSCENEMANAGER)
        {
            HDLSceneManager hdlSceneManager = gameManager as HDLSceneManager;

            ChallengeStateInHDLScene challengeStateInHDLScene = hdlSceneManager.m_SceneUI.ChallengeStateUI;

            BChallengeStringTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_STRING_TBL) as BChallengeStringTBL;

            // Walks the fixed set of HUD slots rather than the goal list, so slot i always shows
            // goal i.
            for (int i = 0; i < challengeStateInHDLScene.uiLabelCount.Length; i++)
            {
                //! UI count 확인
                if (listChallenge.Count <= i)
                {
                    // Slots without a goal are hidden along with their mission.
                    challengeStateInHDLScene.uiLabelCount[i].enabled = false;
                    challengeStateInHDLScene.uiLabelText[i].enabled = false;
                    challengeStateInHDLScene.ShowMission(i, false);
                    continue;
                }

                challengeStateInHDLScene.ShowMission(i, true);
                //! 목표 TXT
                string strQualTxt;
                // The table text for the goal type is a format string filled with the goal value;
                // it is formatted only when the lookup succeeds.
                if (true == tbl.FindFromTBLType((int)listChallenge[i].eType, out strQualTxt))
                {
                    strQualTxt = string.Format(strQualTxt, listChallenge[i].nGoalValue);
                }

                // In-progress goals stay white with state Total, completed goals turn green and
                // failed goals turn red.
                Color32 challengeColor = new Color32(255, 255, 255, 255);
                E_CHALLENGE_STATE_UI eChallengeState = E_CHALLENGE_STATE_UI.Total;
                if (listChallenge[i].bComplete)
                {
                    challengeColor = new Color32(0, 255, 0, 255);
                    eChallengeState = E_CHALLENGE_STATE_UI.Success;
                }
                else if (listChallenge[i].bFailed)
                {
                    challengeColor = new Color32(255, 0, 0, 255);
                    eChallengeState = E_CHALLENGE_STATE_UI.Failed;
                }

                // On the result pass, any goal not completed is shown as failed, even one that
                // never formally failed.
                if (bResult == true && listChallenge[i].bComplete == false)
                {
                    challengeColor = new Color32(255, 0, 0, 255);
                    eChallengeState = E_CHALLENGE_STATE_UI.Failed;
                }

                // For pass/fail types the (value/goal) count is hidden, although the count string
                // is still built and passed on.
                bool bCountValue = CheckShowCountType(listChallenge[i].eType);

                string strKOR = string.Format("{0}", strQualTxt);
                string strENG = string.Format("({0}/{1})", listChallenge[i].nValue, listChallenge[i].nGoalValue);
                challengeStateInHDLScene.UpdateInfo(i, eChallengeState, challengeColor, strKOR, bCountValue, strENG);
            }
        }
    }

    //! 타자 교체
    public bool IsEnableChangeBatter()
    {
        return m_stSetting.bEnableChange;
    }


    //! 투수 교체
    public bool IsEnableChangePitcher()
    {
        // Pitcher changes need the setting to allow changes and the simulator's inning to be past
        // the starting inning.
        if ( true == m_stSetting.bEnableChange && m_stSetting.nStartIninning < GlobalData.m_PlayData.AIsimulator.m_Inning)
        {
            return true;
        }

        return false;
    }

    //-------------------------------------------------------------------------
    //! 완료 알림
    void _NotifyCompleteUI(int nIndex)
    {
        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();

        HDLSceneManager hdlSceneManager = gameManager as HDLSceneManager;

        // Only acts when the current manager is an HDLSceneManager.
        if (null != hdlSceneManager)
        {
            ChallengeStateInHDLScene challengeStateInHDLScene = hdlSceneManager.m_SceneUI.ChallengeStateUI;

            BChallengeStringTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_STRING_TBL) as BChallengeStringTBL;

            //! 목표 TXT
            string strQualTxt;
            if (true == tbl.FindFromTBLType((int)listChallenge[nIndex].eType, out strQualTxt))
            {
                strQualTxt = string.Format(strQualTxt, listChallenge[nIndex].nGoalValue);
            }

            bool bCountValue = CheckShowCountType(listChallenge[nIndex].eType);


            string strENG = string.Format("({0}/{1})", listChallenge[nIndex].nValue, listChallenge[nIndex].nGoalValue);

            // The completed goal's text and count are drawn through UpdateInfo slot 0 as a green
            // success, with the trailing flag set to true.
            challengeStateInHDLScene.UpdateInfo(0, E_CHALLENGE_STATE_UI.Success, new Color32(0, 255, 0, 255), strQualTxt, bCountValue, strENG,true);
        }
    }

    //-------------------------------------------------------------------------
    //!UI에 ( now / value) 글자 보일지 정함
    public bool CheckShowCountType(E_CHALLENGE_TYPE eType)
    {
        // The listed types return false, which hides the count text; every other type shows it.
        if (E_CHALLENGE_TYPE.eCT_Game_Win == eType || E_CHALLENGE_TYPE.eCT_WorkOffHit == eType || E_CHALLENGE_TYPE.eCT_WorkOffHomeRun == eType
            || E_CHALLENGE_TYPE.eCT_CompleteGame == eType || E_CHALLENGE_TYPE.eCT_ShutOut == eType || E_CHALLENGE_TYPE.eCT_NoHitNoRun == eType 
            || E_CHALLENGE_TYPE.eCT_Perfect == eType || E_CHALLENGE_TYPE.eCT_Save == eType || E_CHALLENGE_TYPE.eCT_Hold == eType 
            || E_CHALLENGE_TYPE.eCT_LimitBase == eType)
        {
            return false;
        }

        return true;
    }

    //-------------------------------------------------------------------------
    //! type 별로 분류
    bool _ProcessValue(E_CHALLENGE_TYPE eType, int nValue, int nGoalValue, out bool bFailed)
    {
        bFailed = false;
        switch(eType)
        {
            case E_CHALLENGE_TYPE.eCT_Game_Win:
            case E_CHALLENGE_TYPE.eCT_Hit:
            case E_CHALLENGE_TYPE.eCT_Double:
            case E_CHALLENGE_TYPE.eCT_Triple:
            case E_CHALLENGE_TYPE.eCT_Homerun:
            case E_CHALLENGE_TYPE.eCT_SacrificeBunt:
            case E_CHALLENGE_TYPE.eCT_StealBase:
            case E_CHALLENGE_TYPE.eCT_SacrificeFly:
            case E_CHALLENGE_TYPE.eCT_CyclingHit:
            case E_CHALLENGE_TYPE.eCT_StrikeOut:
            case E_CHALLENGE_TYPE.eCT_CompleteGame:
            case E_CHALLENGE_TYPE.eCT_ShutOut:
            case E_CHALLENGE_TYPE.eCT_NoHitNoRun:
            case E_CHALLENGE_TYPE.eCT_Perfect:
            case E_CHALLENGE_TYPE.eCT_Save:
            case E_CHALLENGE_TYPE.eCT_DoublePlay:
            case E_CHALLENGE_TYPE.eCT_WorkOffHomeRun:
            case E_CHALLENGE_TYPE.eCT_WorkOffHit:
            case E_CHALLENGE_TYPE.eCT_Cut:
            case E_CHALLENGE_TYPE.eCT_TriplePlay:
            case E_CHALLENGE_TYPE.eCT_RBI:
            case E_CHALLENGE_TYPE.eCT_Hold:
                // Count goals complete once the value reaches the goal: with a goal of 3, a value
                // of 3 returns true.
                return (nGoalValue <= nValue) ? true : false;

            case E_CHALLENGE_TYPE.eCT_LimitBB:
            case E_CHALLENGE_TYPE.eCT_LimitSteal:
            case E_CHALLENGE_TYPE.eCT_LimitBase:
            case E_CHALLENGE_TYPE.eCT_LimitSO:
            case E_CHALLENGE_TYPE.eCT_LimitPitching:
            case E_CHALLENGE_TYPE.eCT_LimitHit:
            case E_CHALLENGE_TYPE.eCT_LimitHomeRun:
            case E_CHALLENGE_TYPE.eCT_LimitScore:
            {
                // Limit goals never return true; they fail only once the value passes the goal.
                // With a goal of 2, a value of 2 still holds and 3 fails.
                if (nGoalValue < nValue)
                {
                    bFailed = true;
                }

                return false;
            }
        }

        // Types in neither list neither complete nor fail.
        return false;
    }

    //-------------------------------------------------------------------------
    //! 제한형
    public bool IsLimitType(E_CHALLENGE_TYPE eType)
    {
        // Same set as the limit cases in _ProcessValue, so the two lists have to be changed
        // together.
        switch (eType)
        {
            case E_CHALLENGE_TYPE.eCT_LimitBB:
            case E_CHALLENGE_TYPE.eCT_LimitSteal:
            case E_CHALLENGE_TYPE.eCT_LimitBase:
            case E_CHALLENGE_TYPE.eCT_LimitSO:
            case E_CHALLENGE_TYPE.eCT_LimitPitching:
            case E_CHALLENGE_TYPE.eCT_LimitHit:
            case E_CHALLENGE_TYPE.eCT_LimitHomeRun:
            case E_CHALLENGE_TYPE.eCT_LimitScore:
                return true;
        }

        return false;
    }


    //-------------------------------------------------------------------------
    //! 다음 스테이지 정보 얻어들이기
    public void GetNextStageInfo(int nLevel, int nStage, out int nNextLV, out int nNextStage)
    {
        BChallengePropertyTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL) as BChallengePropertyTBL;

        int nStageCount = tbl.GetStageCount(nLevel);

        // On the last level or beyond, the stage advances but is clamped to that level's stage
        // count, so the final stage returns itself.
        if (nLevel >= tbl.LevelCount)
        {
            nNextLV = nLevel;
            if( nStage + 1 > nStageCount )
            {
                nNextStage = nStageCount;
            }
            else
            {
                nNextStage = nStage + 1;
            }
        }
        else
        {
            // Below the last level, passing the stage count rolls over to stage 1 of the next
            // level. With 5 stages, level 2 stage 5 gives level 3 stage 1, and stage 3 gives level
            // 2 stage 4.
            if( nStage + 1 > nStageCount)
            {
                nNextLV = nLevel + 1;
                nNextStage = 1;
            }
            else
            {
                nNextLV = nLevel;
                nNextStage = nStage + 1;
            }
        }
    }

    //-------------------------------------------------------------------------
    //! 점수 리스트 셋팅
    List<S_ScoreData> SetRandomScoreList()
    {
        // nAIScore ends up holding the visitor's score and nMyScore the home side's, matching the
        // visitor-first order given to BuildScore.
        int nMyScore = m_stSetting.bHome ? m_stSetting.nMyScore : m_stSetting.nAIScore;
        int nAIScore = m_stSetting.bHome ? m_stSetting.nAIScore : m_stSetting.nMyScore;
        List<S_ScoreData> scoreList = new List<S_ScoreData>();

        // Only innings before the starting inning get rows: top (type 0, visitor) then bottom
        // (type 1, home). A start in inning 1 yields an empty list.
        for (int j = 0; j < m_stSetting.nStartIninning - 1; j++)
        {
            //! 짤림
            for (int k = 0; k < 2; k++)
            {
                S_ScoreData stScore = new S_ScoreData();
                stScore.btInningType = (byte)(k == 0 ? 0 : 1);
                stScore.btInningNumber = (byte)(j + 1);
                if (k == 0)
                {
                    // Innings past half the start inning may take up to all that remains; earlier
                    // innings take less than half. With a start in inning 4 the cut is 4/2 = 2, so
                    // innings 1-3 (j 0-2) all use the half rule. Once the remainder is 0 or 1,
                    // Range(0, 0) gives 0.
                    stScore.nInningScore = j > m_stSetting.nStartIninning / 2 ? Random.Range(0, nAIScore + 1) : Random.Range(0, nAIScore / 2);
                    nAIScore -= stScore.nInningScore;
                }
                else
                {
                    stScore.nInningScore = j > m_stSetting.nStartIninning / 2 ? Random.Range(0, nMyScore + 1) : Random.Range(0, nMyScore / 2);
                    nMyScore -= stScore.nInningScore;
                }

                // The last inning before the start also takes what is left, so each side's
                // innings add up to its set score.
                if (j == m_stSetting.nStartIninning - 2)
                {
                    // Example: visitor score 6, start inning 4. Draws of 2 and 1 leave 3, then
                    // Range(0, 1) gives 0, so the third inning becomes 0 + 3 = 3.
                    if (k == 0 && 0 < nAIScore)
                    {
                        stScore.nInningScore += nAIScore;
                    }

                    if (k == 1 && 0 < nMyScore)
                    {
                        stScore.nInningScore += nMyScore;
                    }
                }

                scoreList.Add(stScore);
            }
        }

        return scoreList;
    }

    //-------------------------------------------------------------------------
    //! 선발투수 넘버
    uint GetStartPitcherIndex(E_PITCHER_TYPE eType)
    {
        // SP gives 1-5 and RP 6-10, both with exclusive int maxima. CP is always 11, and any other
        // type gives 1.
        switch( eType)
        {
            case E_PITCHER_TYPE.ePT_SP:
                return (uint)Random.Range(1, 6);
            case E_PITCHER_TYPE.ePT_RP:
                return (uint)Random.Range(6, 11);
            case E_PITCHER_TYPE.ePT_CP:
                return 11;
        }

        return 1;
    }

    //-------------------------------------------------------------------------
    //! Uniform 
    uint GetUniform(TEAM_TYPE eTeam, bool bMyTeam, bool bTblMyTeam)
    {
        // Only the player's side, when it is the personal team, gets GameRule's home or away
        // uniform. Every other case takes the away or home uniform from that side's team table
        // row.
        if (true == bMyTeam && true == bTblMyTeam)
        {
            return GameRule.GetUniformID(eTeam == TEAM_TYPE.eTT_HOME ? true : false);
        }

        return eTeam == TEAM_TYPE.eTT_VISITOR ? GlobalData.m_PlayData.teamTbl[(int)eTeam].m_AwayUniform : GlobalData.m_PlayData.teamTbl[(int)eTeam].m_HomeUniform; 
    }

    //-------------------------------------------------------------------------
    //! 베이스 러너 셋팅
    int[] SetBaseRunner(uint[] nLineUp, int nStartBatterOrder, uint nStartPithcher)
    {
        int nHomePitcher = m_stSetting.nOut;
        // 100 marks an empty base; an occupied base ends up holding a batting-order slot from 0 to
        // 8.
        int[] nRunner = new int[3]; 

        nRunner[0]      = m_stSetting.b1Base ? 100 : 0;
        nRunner[1]      = m_stSetting.b2Base ? 100 : 0;
        nRunner[2]      = m_stSetting.b3Base ? 100 : 0;

        int nBaseOnBool = 0;
        for (int i = 0; i < nRunner.Length; ++i )
        {
            if (nRunner[i] == 100 )
            {
                nBaseOnBool++;
            }
        }

        // Occupied bases get the batters just before the starting batter, nearest base first. With
        // start batter 1 and runners on first and third, first gets slot 0 and third gets slot -1.
        switch (nBaseOnBool)
        {
            case 3:
                {
                    nRunner[0] = nStartBatterOrder - 1; //! 1
                    nRunner[1] = nStartBatterOrder - 2; //! 2
                    nRunner[2] = nStartBatterOrder - 3; //! 3
                }
                break;
            case 2:
                {
                    int stepCount = 1;
                    for (int k = 0; k < nRunner.Length; ++k)
                    {
                        if (nRunner[k] == 100)
                        {
                            nRunner[k] = nStartBatterOrder - stepCount;
                            stepCount++;
                        }
                        else
                        {
                            nRunner[k] = 100;
                        }
                    }
                }
                break;
            case 1:
                {
                    for (int k = 0; k < nRunner.Length; ++k)
                    {
                        if (nRunner[k] == 100)
                        {
                            nRunner[k] = nStartBatterOrder - 1;
                        }
                        else
                        {
                            nRunner[k] = 100;
                        }
                    }
                }
                break;
            case 0:
                {
                    nRunner[0] = 100;
                    nRunner[1] = 100;
                    nRunner[2] = 100;
                }
                break;
        }

        for (int i = 0; i < nRunner.Length; ++i)
        {
            if (100 == nRunner[i])
            {
                continue;
            }

            if (0 > nRunner[i])
            {
                // One wrap is enough because offsets go down to -3 at most and the start order is
                // 0 or more; the -1 from the example above becomes 8.
                nRunner[i] += 9;
            }
        }

        return nRunner;
    }

    //! 승리, 패배 투수 셋팅
    uint[] SetWinLosePitcher(bool[] bSP, uint nAITeam, uint nMyTeam)
    {
        // Entries stay 0 unless the player is home. For a side whose chosen pitcher was not a
        // starter (bSP false), a random starting pitcher is picked from a list.
        uint[] arrWinLose = new uint[2] { 0, 0 };
        uint[] arrSP;

        if (false == bSP[0] && true == m_stSetting.bHome )
        {
            arrSP = GlobalData.m_PlayData.teamTbl[0].m_StartingPitcher;
            arrWinLose[0] = arrSP[Random.Range(0, arrSP.Length)];
        }

        if (false == bSP[1] && true == m_stSetting.bHome)
        {
            // With no lineup UID, the home side's team table row supplies the list; otherwise the
            // player's card manager's starting pitchers are used.
            if (0 == m_stSetting.nMyLineupUID)
            {
                arrSP = GlobalData.m_PlayData.teamTbl[1].m_StartingPitcher;
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherList(out arrSP);
            }

            arrWinLose[1] = arrSP[Random.Range(0, arrSP.Length)];
        }

        return arrWinLose;
    }
}
