/*
 * Runs a three-step league season setup screen, with nNowDepth (0 to 2) as the step index that
 * every button handler and SetProcess share. Start finds the managers and step widgets, sends a
 * scene log and requests the season record; the reply builds the ten season entries through
 * AddLeagueSeason and locks or unlocks each one from the previous season's results. Next and Back
 * move between steps. Step 1 needs an unlocked season and warns when the team rate is below the
 * season's entry rating. Step 2 needs a match count; confirming its caution popup requests the
 * season start, and that reply switches to the league main scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueSetting : MonoBehaviourExtend, INetwork
{
    private s_LevelManager LEVEL_MANAGER;
    private s_NetManager NETMANAGER;

    private GameObject UISelectSeasonScrollView;

    /// <summary>
    /// Both arrays have three entries indexed by step depth, so nNowDepth must stay within 0 to 2
    /// whenever SetProcess runs.
    /// </summary>
    private GameObject[] UIProcess;
    private GameObject[] UIStep;

    /// <summary>
    /// Ten season toggles indexed by season number minus one; entries stay null until
    /// AddLeagueSeason fills them from the season record reply.
    /// </summary>
    private GameObject[] UILeagueSelectSeason;
    /// <summary>
    /// Toggle index i stands for LEAGUE_TYPE value i + 1 in OnSelectMatchCount.
    /// </summary>
    private GameObject[] UILeagueMatchCount;

    /// <summary>
    /// Maps season number to its locked flag. AddLeagueSeason uses Add, so adding the same season
    /// number twice throws.
    /// </summary>
    private Dictionary<byte, bool> dirLeagueStatus = new Dictionary<byte, bool>();
    private int nNowDepth = 0;

    /// <summary>
    /// Zero means no season is selected; both Next checks and OnSelectLeagueNumber rely on that.
    /// </summary>
    private byte btLeagueSeason;
    /// <summary>
    /// Holds the enum's zero value until OnSelectMatchCount sets it; OnNextButtonClicked rejects
    /// anything outside the three listed types.
    /// </summary>
    private LEAGUE_TYPE eLeagueType;

    public GameObject Popup_Caution;
    public GameObject Label_Caution_Title;
    public GameObject Label_Caution_Desc_1;
    public GameObject Label_Caution_Desc_2;

    public GameObject Sprite_MyRate;
    public GameObject Sprite_LeagueRate;
    public GameObject My_Label_Rate;
    public GameObject League_Label_Rate;
    public GameObject League_Label_Desc;

    public GameObject League_Setting_TeamLogo;
    public GameObject TeamLogo_Grid;
    /// <summary>
    /// Step 0 can be shown again after Back, and this flag keeps the logos from being created
    /// twice.
    /// </summary>
    private bool bInsertLogos = false;

    /// <summary>
    /// The caution popup serves two steps. At depth 1 it accepts entering with a low team rate and
    /// moves on to step 2. At depth 2 it sends the start request, and the scene only changes when
    /// A_LEAGUE_START_SEASON comes back.
    /// </summary>
    public void OnCautionOK()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        if (nNowDepth == 1)
        {
            // Depth is raised before SetProcess so the step 2 group and its reward labels are
            // shown.
            nNowDepth++;
            SetProcess(nNowDepth);
            Popup_Caution.SetActive(false);
        }
        else if (nNowDepth >= 2)
        {
            LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_START_SEASON(btLeagueSeason, eLeagueType);
            GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG(0x38329));
            Popup_Caution.SetActive(false);
        }
    }

    /// <summary>
    /// Creates ten team logos, for team ids 1 through 10, under the grid, then lets the grid lay
    /// them out.
    /// </summary>
    private void InsertLogos()
    {
        if (bInsertLogos)
            return;

        bInsertLogos = true;
        for (int i = 0; i < 10; i++)
        {
            GameObject logo = Instantiate(League_Setting_TeamLogo) as GameObject;
            Texture teamLogo = Utility.GetTeamLogoTexture((uint)(i + 1), TEAM_LOGO_SIZE.eTLS_M);
            // When no texture is found, the logo keeps the prefab's own texture.
            if (teamLogo != null)
                logo.GetComponent<UITexture>().mainTexture = teamLogo;
            logo.transform.localPosition = Vector3.zero;
            logo.transform.parent = TeamLogo_Grid.transform;
            // Scale is reset after parenting because assigning transform.parent keeps the world
            // scale, which would otherwise carry the grid's scaling into the logo.
            logo.transform.localScale = Vector3.one;
        }
        TeamLogo_Grid.GetComponent<UIGrid>().Reposition();
    }

    public void OnCautionCancel()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
        Popup_Caution.SetActive(false);
    }

    protected void Start()
    {
        GameObject levelManager = GameObject.Find("LevelManager");
        if (levelManager)
        {
            LEVEL_MANAGER = (levelManager.GetComponent("s_LevelManager") as s_LevelManager);
            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);
        }

        GameObject netManager = GameObject.Find("NetManager");
        if (netManager)
        {
            NETMANAGER = (netManager.GetComponent("s_NetManager") as s_NetManager);
            NETMANAGER.SetInterface(this);
        }

        UISelectSeasonScrollView = GameObject.Find("SelectSeasonScrollView");

        // All three process buttons start in Hover; SetProcess then changes the states that depend
        // on the current step.
        UIProcess = new GameObject[3];
        UIProcess[0] = GameObject.Find("ProcessButton_1");
        UIProcess[1] = GameObject.Find("ProcessButton_2");
        UIProcess[2] = GameObject.Find("ProcessButton_3");
        UIProcess[0].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
        UIProcess[1].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
        UIProcess[2].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);

        UIStep = new GameObject[3];
        UIStep[0] = GameObject.Find("Step1Group");
        UIStep[1] = GameObject.Find("Step2Group");
        UIStep[2] = GameObject.Find("Step3Group");

        UILeagueMatchCount = new GameObject[3];
        UILeagueMatchCount[0] = GameObject.Find("SelectCountToggle1");
        UILeagueMatchCount[1] = GameObject.Find("SelectCountToggle2");
        UILeagueMatchCount[2] = GameObject.Find("SelectCountToggle3");

        UILeagueSelectSeason = new GameObject[10];

        // Without league info the screen returns to the main menu, and the early return skips the
        // scene log, the record request and the popup setup below.
        if (!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_bLeagueInfoRecv)
        {
            LEVEL_MANAGER.PushScene(GameScene.MainMenuScene);
            return;
        }

        //로그 저장
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)(GameScene.LeagueSettingScene));
        NETMANAGER.Write.SerializeEnd();


        // The answer arrives as A_LEAGUE_SEASON_RECORD in OnReceiveServerMessage, which hides this
        // loading UI and builds the season list.
        LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_SEASON_RECORD();
        GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG(0x3832A));

        // Shows step 0, which also schedules InsertLogos.
        SetProcess(nNowDepth);

        Popup_Caution.SetActive(false);

        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.SEASON, "시즌 모드");

        GlobalData.SetGameManager(this);
    }

    /// <summary>
    /// Fills the shared popup for the current step. Depth 1 compares the player's average team rate
    /// with the season's entry rating. Depth 2 asks to confirm the match count, which cannot be
    /// changed afterwards. At any other depth the popup opens with whatever text it last held.
    /// </summary>
    private void OpenCaution()
    {
        Popup_Caution.SetActive(true);

        switch (nNowDepth)
        {
            case 1:
                {
                    Sprite_MyRate.SetActive(true);
                    Sprite_LeagueRate.SetActive(true);

                    Label_Caution_Title.GetComponent<UILabel>().text = "주의";
                    Label_Caution_Desc_1.GetComponent<UILabel>().text = "현재 팀 전력이 매우 낮습니다.";
                    Label_Caution_Desc_2.GetComponent<UILabel>().text = "그래도 다음 시즌으로 입장 하시겠습니까?";

                    BLeagueEnterTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ENTER_TBL) as BLeagueEnterTBL;
                    BLeagueEnter leagueEnter = null;
                    // If the season has no table row, the league rate label keeps its previous
                    // text.
                    if (tbl.GetSeasonData(btLeagueSeason, out leagueEnter))
                    {
                        League_Label_Rate.GetComponent<UILabel>().text = leagueEnter.nTeamRating.ToString();
                    }

                    League_Label_Desc.GetComponent<UILabel>().text = Utility.BuindSeasonNameString(btLeagueSeason) + "시즌 평균 팀레이트";

                    // The average is truncated to int, the same way OnNextButtonClicked compares
                    // it, so the shown value matches the check.
                    My_Label_Rate.GetComponent<UILabel>().text = ((int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate().GetAvg()).ToString();
                }
                break;
            case 2:
                {
                    Sprite_MyRate.SetActive(false);
                    Sprite_LeagueRate.SetActive(false);

                    Label_Caution_Title.GetComponent<UILabel>().text = Utility.BuindSeasonNameString(btLeagueSeason) + "시즌 페넌트 레이스";
                    // Only the three listed types set a line here; OnNextButtonClicked rejects any
                    // other type before this popup can open.
                    switch (eLeagueType)
                    {
                        case LEAGUE_TYPE.eLT_FULL_TIME:
                            Label_Caution_Desc_1.GetComponent<UILabel>().text = "Full-Time 시즌으로 진행 하시겠습니까?";
                            break;
                        case LEAGUE_TYPE.eLT_HALF:
                            Label_Caution_Desc_1.GetComponent<UILabel>().text = "1/2 시즌으로 진행 하시겠습니까?";
                            break;
                        case LEAGUE_TYPE.eLT_QUARTER:
                            Label_Caution_Desc_1.GetComponent<UILabel>().text = "1/4 시즌으로 진행 하시겠습니까?";
                            break;
                    }
                    Label_Caution_Desc_2.GetComponent<UILabel>().text = "입장 이후 경기 수를 변경할 수 없습니다.";
                }
                break;
        }
    }

    /// <summary>
    /// Only step 2 has extra data to show. For match-count options 1, 2 and 3 it looks up the
    /// season result row, with a fixed third key of 1, and writes that row's reward count into the
    /// matching toggle's label. A missing row leaves that label unchanged.
    /// </summary>
    private void SetStepInfo(int nDepth)
    {
        switch (nDepth)
        {
            case 2:
                {
                    BLeagueSeasonResultTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL) as BLeagueSeasonResultTBL;
                    BLeagueSeasonResult leagueSeasonReward = null;

                    if (tbl.FindFromTBL(btLeagueSeason, 1, 1, out leagueSeasonReward))
                    {
                        GameObject rewardMoeny = UILeagueMatchCount[0].transform.FindChild("SelectCountReward").gameObject;
                        rewardMoeny.GetComponent<UILabel>().text = Utility.BuildMoneyText((int)leagueSeasonReward.m_RewardItemCount);
                    }

                    if (tbl.FindFromTBL(btLeagueSeason, 2, 1, out leagueSeasonReward))
                    {
                        GameObject rewardMoeny = UILeagueMatchCount[1].transform.FindChild("SelectCountReward").gameObject;
                        rewardMoeny.GetComponent<UILabel>().text = Utility.BuildMoneyText((int)leagueSeasonReward.m_RewardItemCount);
                    }

                    if (tbl.FindFromTBL(btLeagueSeason, 3, 1, out leagueSeasonReward))
                    {
                        GameObject rewardMoeny = UILeagueMatchCount[2].transform.FindChild("SelectCountReward").gameObject;
                        rewardMoeny.GetComponent<UILabel>().text = Utility.BuildMoneyText((int)leagueSeasonReward.m_RewardItemCount);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Disables the current step's process button, shows only that step's group, then sets the
    /// other buttons. For example, depth 1 gives button 1 Disabled, button 0 Pressed (done) and
    /// button 2 Hover.
    /// </summary>
    private void SetProcess(int nDepth)
    {
        UIProcess[nDepth].GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        UIStep[nDepth].SetActive(true);
        SetStepInfo(nDepth);

        for (int i = 0; i < 3; i++)
        {
            if (nDepth != i)
                UIStep[i].SetActive(false);
        }

        switch (nDepth)
        {
            case 0:
                UIProcess[1].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                UIProcess[2].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);

                // Invoke calls InsertLogos by name after 0.2 seconds, each time step 0 is shown;
                // repeat calls return at once because of bInsertLogos.
                Invoke("InsertLogos", 0.2f);
                break;
            case 1:
                // Entering step 1 clears any season picked earlier, including the default one set
                // by AddLeagueSeason, so Next stays blocked until OnSelectLeagueNumber stores a
                // new choice.
                btLeagueSeason = 0;
                UIProcess[0].GetComponent<UIButton>().SetState(UIButtonColor.State.Pressed, true);
                UIProcess[2].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                break;
            case 2:
                UIProcess[0].GetComponent<UIButton>().SetState(UIButtonColor.State.Pressed, true);
                UIProcess[1].GetComponent<UIButton>().SetState(UIButtonColor.State.Pressed, true);
                break;
        }
    }

    public override int GetClassType()
    {
        return (int)ClassType.CONTENTS_SET;
    }

    /// <summary>
    /// Returns true only at step 0. At other steps it closes an open caution popup first; otherwise
    /// it steps back one level, and in both cases it returns false.
    /// </summary>
    public override bool OnBackButton()
    {
        if (nNowDepth == 0)
            return true;

        if (Popup_Caution.activeSelf)
        {
            Popup_Caution.SetActive(false);
            return false;
        }

        OnBackButtonClicked();
        return false;
    }

    public void OnBackButtonClicked()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
        // At step 0 it hands the back action to GlobalData.onBackButton instead of decrementing,
        // which keeps nNowDepth from going below 0.
        if (nNowDepth <= 0)
        {
            GlobalData.onBackButton(true);
            return;
        }

        nNowDepth--;
        SetProcess(nNowDepth);
    }

    /// <summary>
    /// Step 0 always advances. Step 1 needs a season and may open the rate caution, which advances
    /// through OnCautionOK. Step 2 only validates and opens the confirmation, because the start
    /// request is sent from OnCautionOK.
    /// </summary>
    public void OnNextButtonClicked()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);

        if (nNowDepth >= 2)
        {
            // Accepts only seasons 1 to 10, the same range as the season toggles.
            if ((btLeagueSeason <= 0) || (btLeagueSeason > 10))
            {
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(0x3832B));
                return;
            }
            if ((eLeagueType != LEAGUE_TYPE.eLT_FULL_TIME) &&
                (eLeagueType != LEAGUE_TYPE.eLT_HALF) &&
                (eLeagueType != LEAGUE_TYPE.eLT_QUARTER))
            {
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(0x3832C));
                return;
            }
            OpenCaution();
            return;
        }
        else if (nNowDepth == 1)
        {
            if (btLeagueSeason == 0)
            {
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(0x3832B));
                return;
            }

            BLeagueEnterTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ENTER_TBL) as BLeagueEnterTBL;
            BLeagueEnter leagueEnter = null;

            // A season missing from the entry table skips the rate check and advances directly.
            if (tbl.GetSeasonData(btLeagueSeason, out leagueEnter))
            {
                int requiredRate = leagueEnter.nTeamRating;
                int myRate = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.GetMyTeamRate().GetAvg();

                // Example: required 1200 and an average of 1150.7 give myRate 1150, so the caution
                // opens instead of advancing.
                if (requiredRate > myRate)
                {
                    OpenCaution();
                    return;
                }
            }
        }
        nNowDepth++;
        SetProcess(nNowDepth);
    }

    public void OnSelectMatchCount()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        // The last toggle that is on wins, and index 0, 1 or 2 becomes LEAGUE_TYPE 1, 2 or 3. With
        // none on, the previous type is kept.
        for (int i = 0; i < 3; i++)
        {
            if (UILeagueMatchCount[i].GetComponent<UIToggle>().value)
                eLeagueType = (LEAGUE_TYPE)(i + 1);
        }
    }

    public void OnSelectLeagueNumber()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        // count ends as the highest index that is on, plus one; for example, toggle index 3 gives
        // season 4. It stays 0 when every toggle is off.
        int count = 0;
        for (int i = 0; i < 10; i++)
        {
            if (UILeagueSelectSeason[i].GetComponent<UIToggle>().value)
                count = i + 1;
        }

        btLeagueSeason = 0;
        bool islocked = true;
        // The dictionary keys start at 1, so count 0 finds nothing and the selection stays
        // cleared.
        if (dirLeagueStatus.TryGetValue((byte)count, out islocked))
        {
            // A locked season is turned back off and a notice is shown, so btLeagueSeason remains
            // 0.
            if (islocked)
            {
                UILeagueSelectSeason[count - 1].GetComponent<UIToggle>().value = false;
                GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(0x3832D));
                btLeagueSeason = 0;
            }
            else
                btLeagueSeason = (byte)count;
        }
    }

    protected void Update()
    {
    }

    /// <summary>
    /// Builds one season element from the prefab, records its lock flag and toggle, and wires the
    /// toggle to OnSelectLeagueNumber. A locked season shows its status text. An unlocked one shows
    /// its description plus either its final rank and victory count, or the open label when the
    /// rank is 0. It returns true only for an unlocked season with rank 0.
    /// </summary>
    bool AddLeagueSeason(byte btLeagueSeasonNumber, string strLeagueName, string strLeagueStatus, string strLeagueDesc, byte btRank, int nVictoryCount, bool bLock)
    {
        bool bDefaultLeagueSelect = false;

        GameObject leagueSelectSeason = Instantiate(Resources.Load("UI/League/UI_SeasonElement")) as GameObject;

        GameObject objSelectSeason_Title = leagueSelectSeason.transform.FindChild("SelectSeason_Title").gameObject;
        objSelectSeason_Title.GetComponent<UILabel>().text = strLeagueName;

        GameObject objSelectSeason_Status = leagueSelectSeason.transform.FindChild("SelectSeason_Status").gameObject;
        GameObject objSpriteDesc          = leagueSelectSeason.transform.FindChild("Sprite_Desc").gameObject;
        GameObject objSpriteLock          = leagueSelectSeason.transform.FindChild("Sprite_Lock").gameObject;
        GameObject objToggle              = leagueSelectSeason.transform.FindChild("SelectSeason_Toggle").gameObject;
        dirLeagueStatus.Add(btLeagueSeasonNumber, bLock);
        // btLeagueSeasonNumber must be 1 to 10 to fit the ten-slot array.
        UILeagueSelectSeason[btLeagueSeasonNumber - 1] = objToggle;

        EventDelegate onSelect = new EventDelegate(this, "OnSelectLeagueNumber");
        objToggle.GetComponent<UIToggle>().onChange.Add(onSelect);
        // Lets every season toggle be off at once, which OnSelectLeagueNumber treats as no
        // selection.
        objToggle.GetComponent<UIToggle>().optionCanBeNone = true;

        if (bLock)
        {
            objSpriteDesc.SetActive(false);
            objSelectSeason_Status.GetComponent<UILabel>().text = Utility.GetLinePeedText(strLeagueStatus);
        }
        else
        {
            objSpriteLock.SetActive(false);

            GameObject objSelectSeason_Desc = objSpriteDesc.transform.FindChild("SelectSeason_Desc").gameObject;
            objSelectSeason_Desc.GetComponent<UILabel>().text = Utility.GetLinePeedText(strLeagueDesc);
            if (btRank == 0)
            {
                bDefaultLeagueSelect = true;
                objSelectSeason_Status.GetComponent<UILabel>().text = "입장가능";
                UILeagueSelectSeason[btLeagueSeasonNumber - 1].GetComponent<UIToggle>().value = false;
                // Selects an unlocked season that has no rank yet directly, without turning its
                // toggle on.
                btLeagueSeason = btLeagueSeasonNumber;
            }
            else
                objSelectSeason_Status.GetComponent<UILabel>().text = "최종순위 " + btRank.ToString() + "위" + System.Environment.NewLine + "우승횟수 " + nVictoryCount + "회";
        }

        leagueSelectSeason.transform.parent = UISelectSeasonScrollView.transform.FindChild("SelectSeasonGrid").transform;
        leagueSelectSeason.transform.localScale = Vector3.one;

        // The grid is repositioned after every element is added, so the layout is correct after
        // each call.
        UISelectSeasonScrollView.transform.FindChild("SelectSeasonGrid").GetComponent<UIGrid>().Reposition();

        return bDefaultLeagueSelect;
    }

    #region Interface Event

    public void OnConnectServer()
    {
    }
    public void OnDisconnectServer()
    {
    }

    /// <summary>
    /// Both replies are first passed to the league network manager, and the screen acts only when
    /// that call returns true.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_LEAGUE_START_SEASON:
                {
                    Debug.LogError("A_LEAGUE_START_SEASON 1");
                    if (LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
                    {
                        // This scene is deleted before the league main scene is pushed.
                        LEVEL_MANAGER.DeleteScene(GameScene.LeagueSettingScene);
                        LEVEL_MANAGER.PushScene(GameScene.LeagueMainScene);
                    }
                }
                break;

            case PROTOCAL_TYPE.A_LEAGUE_SEASON_RECORD:
                {
                    if (LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);

                        BLeagueEnterTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ENTER_TBL) as BLeagueEnterTBL;

                        int defaultLeagueSelect = 0;
                        // Season lock rules: a season whose previous season is 0 is always open.
                        // If the previous season's rank is 0, it stays locked. If btRanking is 1,
                        // it opens only when btRankCount is at least 1 and no more than the
                        // previous season's victories; for example, 2 needed with 1 victory stays
                        // locked. Any other btRanking opens it.
                        for (int i = 0; i < 10; i++)
                        {
                            bool bLockStatus = true;
                            byte btLeagueSeasonNumber = (byte)(i + 1);
                            byte btCurrentRank = 0;
                            int nVictoryCount = 0;

                            BLeagueEnter leagueEnter = null;
                            if (tbl.GetSeasonData(btLeagueSeasonNumber, out leagueEnter))
                            {
                                btCurrentRank = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank(btLeagueSeasonNumber);
                                nVictoryCount = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetVictoryCount(btLeagueSeasonNumber);

                                if (leagueEnter.btPreviousSeason == 0)
                                {//첫번째 시즌은 무조건 오픈
                                    bLockStatus = false;
                                }
                                else
                                {
                                    byte btPrevRank = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank(leagueEnter.btPreviousSeason);
                                    int nPrevVictoryCount = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetVictoryCount(leagueEnter.btPreviousSeason);

                                    Debug.Log("btLeagueSeason = " + btLeagueSeasonNumber + "btCurrentRank = " + btCurrentRank + "btPrevRank = " + btPrevRank + "leagueEnter.btPreviousSeason = " + leagueEnter.btPreviousSeason + "leagueEnter.btPreviousSeason = " + leagueEnter.btRanking);

                                    if (btPrevRank == 0)
                                        bLockStatus = true;
                                    else if (leagueEnter.btRanking == 1)
                                    {//전 시즌이 1위 일때만 다음시즌 우승횟수 >= 입장우승횟수
                                        if ((leagueEnter.btRankCount >= 1) && (leagueEnter.btRankCount <= nPrevVictoryCount))
                                            bLockStatus = false;
                                    }
                                    else //extra 승리 조건 같은
                                        bLockStatus = false;
                                }
                            }

                            // defaultLeagueSelect keeps the index of the last season for which
                            // AddLeagueSeason returned true.
                            if (AddLeagueSeason(btLeagueSeasonNumber, leagueEnter.strLeagueName, leagueEnter.strLeagueText, leagueEnter.strLeagueInfo, btCurrentRank, nVictoryCount, bLockStatus))
                                defaultLeagueSelect = i;
                        }

                        // The scroll index is capped at 6, and each element is 190 units wide; for
                        // example, index 8 becomes 6, giving target x = -1140.
                        if (defaultLeagueSelect > 6)
                            defaultLeagueSelect = 6;

                        UISelectSeasonScrollView.GetComponent<SpringPanel>().target = new Vector3(defaultLeagueSelect * (-190), 0, 0);

                        // A player with at least one cleared season skips straight to season
                        // selection at step 1.
                        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_btClearSeasonCount > 0)
                        {
                            nNowDepth++;
                            SetProcess(nNowDepth);
                        }
                    }
                }
                break;
        }
    }
    #endregion
}
