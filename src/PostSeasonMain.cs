/*
 * Drives the postseason bracket screen, from fetching its data to starting the next game. On Start
 * it registers itself as the game manager and network interface, reports the scene to the server
 * and, unless postseason data is already held, requests it. Server answers arrive through
 * OnReceiveServerMessage. _ANS_POSTSEASON_INFO rebuilds the series schedules from the server's
 * match list; when that list is empty during a postseason stage, _REQ_POSTSEASON_MAKE_DATA
 * simulates the earlier series locally with AISimulationManager and uploads them, and the later
 * make-data answer redraws the screen. Starting a game either resumes a server-held game through
 * OnContinueLeagueGame or requests a new simulated one, whose teams and rotations are stored in
 * nNextMatchTeamUID and btNextMatchPitcherRotation for OnStartLeagueGame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene component that implements INetwork, so after Start has passed it to SetInterface, the
/// NetManager delivers protocol events to OnReceiveServerMessage and the handlers read the answer
/// bodies straight from NETMANAGER.Read.
/// </summary>
public class PostSeasonMain : MonoBehaviourExtend, INetwork
{
    private s_LevelManager LEVEL_MANAGER;
    private s_NetManager NETMANAGER;

    /// <summary>
    /// Set to true once the fourth series has ended, either in the make-data simulation or in the
    /// answer parsing; while it is false a league-result status triggers CalcPostseasonSimulation.
    /// </summary>
    private bool bPostSeasonEnd = false;

    /// <summary>
    /// Once OnGameStart_DevWin has set this, OnStartLeagueGame overwrites the simulated scores with
    /// a 5 to 3 result for the user's side.
    /// </summary>
    private bool bDevWin = false;

    /// <summary>
    /// Set to true only in the home branch of OnGameStart_Dev; it picks the ground type whose entry
    /// of nNextMatchTeamUID supplies the roster sent with the start request.
    /// </summary>
    private bool bMyHomeGround = false;

    public float fScollAmount = 220;

    public int nSelectElement = 3;

    /// <summary>
    /// Team UIDs of the next match, indexed by TEAM_TYPE home and visitor; written by
    /// OnGameStart_Dev and read back by OnStartLeagueGame.
    /// </summary>
    int[] nNextMatchTeamUID = new int[2];

    /// <summary>
    /// Starting pitcher rotation of each side, indexed by TEAM_TYPE like nNextMatchTeamUID;
    /// OnStartLeagueGame subtracts one from each value before passing it to the simulator.
    /// </summary>
    byte[] btNextMatchPitcherRotation = new byte[2];

    /// <summary>
    /// Unity entry point; it wires the managers, announces the scene and either requests the
    /// postseason data or leaves it as it is, in which case the bracket is drawn only once a server
    /// answer calls UpdatePostSeasonInfo.
    /// </summary>
    void Start()
    {
        GameObject levelManager = GameObject.Find("LevelManager");

        // Unity's implicit bool conversion on GameObject is false when Find returned nothing, so
        // without a LevelManager object the level manager is neither cached nor published to
        // GlobalData.
        if (levelManager)
        {
            LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();


            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);
        }

        GameObject netManager = GameObject.Find("NetManager");

        if (netManager)
        {
            NETMANAGER = netManager.GetComponent<s_NetManager>();
            // Registering the interface here is what routes later server answers to
            // OnReceiveServerMessage on this instance.
            NETMANAGER.SetInterface(this);
        }

        GlobalData.SetGameManager(this);

        // Everything below assumes both manager objects were found, since NETMANAGER and
        // LEVEL_MANAGER are used without a further check. The Serialize calls between
        // SerializeStart and SerializeEnd make up one N_GAME_SCENE message carrying a single byte.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)8);
        NETMANAGER.Write.SerializeEnd();

        // Only when the postseason data has not been received yet does the screen show the loading
        // UI and ask for it; _ANS_POSTSEASON_INFO or the make-data answer later hides the loading
        // UI again.
        if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_bPostSeasonDataRecv == false )
        {
            GameUI.ActiveLoadingUI(true , string.Empty );
            LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_POSTSEASON_INFO();
        }
        

        // The global UI is started in season mode with the series type the league data derives
        // from its current state.
        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.SEASON , LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.BuildSeasonSeriesType() );

        
        // GameObject.Find only returns active objects, so both alternate start buttons must be
        // present and active in the scene when Start runs, or SetActive is called on null and
        // throws.
        GameObject objDev2 = GameObject.Find("Button_GameStart_Dev");
        objDev2.SetActive(false);

        GameObject objDev = GameObject.Find("Button_GameStart_DevWin");
        objDev.SetActive(false);
    }

    public override int GetClassType()
    {
        return 20;
    }

    /// <summary>
    /// Maps a series to the sprite that shows its name on a bracket card; any value without a case,
    /// such as a non-postseason series, gets an empty sprite name.
    /// </summary>
    private string GetSeriesSpriteName(SERIES_TYPE eSeries)
    {
        switch (eSeries)
        {
            case SERIES_TYPE.eST_KOREAN_SERIES:
                return "Txt_Korean_Serise";
            case SERIES_TYPE.eST_PLAYOFF:
                return "Txt_PlayOff";
            case SERIES_TYPE.eST_SEMI_PLAYOFF:
                return "Txt_Semi_PlayOff";

            case SERIES_TYPE.eST_WILD_CARD:
                return "Txt_WildCard";

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Builds the bracket: one card per series from the last series down to series 1, then an
    /// optional reward card, then repositions the grid and scrolls to the series in progress. When
    /// the league has already reached its result status it instead replaces this scene with the
    /// postseason result scene and builds nothing.
    /// </summary>
    private void UpdatePostSeasonInfo()
    {

        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT)
        {
            // The current scene is deleted before the result scene is pushed, so backing out of
            // the result screen does not land on this bracket again.
            LEVEL_MANAGER.DeleteScene(GameScene.PostseasonMainScene);
            LEVEL_MANAGER.PushScene(GameScene.PostSeasonResultScene, false);
            return;
        }

        

        GameObject UI_PostSeason_GridObj = GameObject.Find("UI_PostSeason_Grid");

        LeagueData leagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
        PostSeasonInfo postseasonInfo = leagueData.m_PostSeasonInfo;
        // League status and series type share numbering for the postseason stages, so the status
        // cast to int is compared with series numbers below.
        int currentSeriseType = (int)leagueData.m_eLeagueStatus;

        // Any status numbered above the last series is clamped to it, so the loop below still
        // finds a current card; for example a status value of 5 is treated as the last series.
        if (currentSeriseType > (int)SERIES_TYPE.eST_KOREAN_SERIES)
            currentSeriseType = (int)SERIES_TYPE.eST_KOREAN_SERIES;


        // nSelect records the card position of the series in progress and nIndex counts cards in
        // the order they are created, starting at 0 for the last series.
        int nSelect = 0;
        int nIndex = 0;
        // Counts down so the last series is created first; with the cards treated in this order, i
        // above, below or equal to the current series picks the future, finished or current
        // layout.
        for (int i = (int)SERIES_TYPE.eST_KOREAN_SERIES; i > 0; i--)
        {
            GameObject objet = GameObject.Instantiate(Resources.Load("UI/League/UI_Season_PostSeason")) as GameObject;

            // Advance info supplies both team UIDs, each side's series record and whether the
            // higher ranked team advanced.
            PostseasonAdvanceInfo advanceInfo = postseasonInfo.CalcSeriesAdvance((SERIES_TYPE)i);
            GameObject HighRankTeamResultObj = objet.transform.FindChild("UI_TeamGrouop/Sprite_HighTeamResult").gameObject;
            GameObject LowRankTeamResultObj = objet.transform.FindChild("UI_TeamGrouop/Sprite_LowTeamResult").gameObject;

            GameObject HighRankTeamResultObj2 = objet.transform.FindChild("UI_TeamGrouop/Texture_HighTeam_Logo").gameObject;
            GameObject LowRankTeamResultObj2 = objet.transform.FindChild("UI_TeamGrouop/Texture_LowTeam_Logo").gameObject;

            GameObject HighRankTeamTxtObj = objet.transform.FindChild("UI_TeamGrouop/Label_HighTeamResult").gameObject;
            GameObject LowRankTeamTxtObj = objet.transform.FindChild("UI_TeamGrouop/Label_LowTeamResult").gameObject;

            GameObject SeriesTypeTxtObj = objet.transform.FindChild("UI_TeamGrouop/Sprite_SeriesName").gameObject;

            SeriesTypeTxtObj.GetComponent<UISprite>().spriteName = GetSeriesSpriteName((SERIES_TYPE)i);

            GameObject RewardGroupObj = objet.transform.FindChild("UI_RewardGrouop").gameObject;
            // Series cards reuse the same prefab as the reward card, so the reward group is hidden
            // on each of them.
            RewardGroupObj.SetActive(false);

            // Future series: only the higher ranked team is known, so the result sprites are
            // hidden and the lower side gets the placeholder texture and a placeholder record
            // text.
            if (i > currentSeriseType)
            {
                HighRankTeamResultObj.SetActive(false);
                LowRankTeamResultObj.SetActive(false);

                KBO_TEAM eKboTeam = Utility.GetTeamUID(advanceInfo.m_uiHighRankTeamUID);
                // Logo lookups take the team enum value plus one, so a team whose enum value is 0
                // asks for logo 1; a null texture leaves the prefab's default in place.
                Texture teamLogoTexture = Utility.GetTeamLogoTexture((uint)eKboTeam + 1, TEAM_LOGO_SIZE.eTLS_L);

                if (teamLogoTexture != null)
                {
                    HighRankTeamResultObj2.GetComponent<UITexture>().mainTexture = teamLogoTexture;
                }

                LowRankTeamResultObj2.GetComponent<UITexture>().mainTexture = Resources.Load("UITexture/128_Q") as Texture;

                HighRankTeamTxtObj.GetComponent<UILabel>().text = advanceInfo.GetSeriesRecordString(eKboTeam);
                LowRankTeamTxtObj.GetComponent<UILabel>().text = "??승 ??무 ??패";
                HighRankTeamTxtObj.GetComponent<UILabel>().text = "0승 0무 0패";
            }
            else if (i < currentSeriseType)
            {
                KBO_TEAM tHighKboTeam = Utility.GetTeamUID(advanceInfo.m_uiHighRankTeamUID);
                KBO_TEAM tLowKboTeam = Utility.GetTeamUID(advanceInfo.m_uiLowRankTeamUID);

                HighRankTeamTxtObj.GetComponent<UILabel>().text = advanceInfo.GetSeriesRecordString(tHighKboTeam);
                LowRankTeamTxtObj.GetComponent<UILabel>().text = advanceInfo.GetSeriesRecordString(tLowKboTeam);

                Texture teamLogoTexture2 = Utility.GetTeamLogoTexture((uint)tHighKboTeam + 1, TEAM_LOGO_SIZE.eTLS_L);

                if (teamLogoTexture2 != null)
                {
                    HighRankTeamResultObj2.GetComponent<UITexture>().mainTexture = teamLogoTexture2;
                }

                teamLogoTexture2 = Utility.GetTeamLogoTexture((uint)tLowKboTeam + 1, TEAM_LOGO_SIZE.eTLS_L);

                if (teamLogoTexture2 != null)
                {
                    LowRankTeamResultObj2.GetComponent<UITexture>().mainTexture = teamLogoTexture2;
                }

                if (advanceInfo.m_bHighRankTeamAdvance)
                {
                    HighRankTeamResultObj.GetComponent<UISprite>().spriteName = "TXT_WIN";
                    LowRankTeamResultObj.GetComponent<UISprite>().spriteName = "TXT_LOSE";

                }
                else
                {
                    HighRankTeamResultObj.GetComponent<UISprite>().spriteName = "TXT_LOSE";
                    LowRankTeamResultObj.GetComponent<UISprite>().spriteName = "TXT_WIN";
                }

            }
            else
            {
                nSelect = nIndex;

                KBO_TEAM tHighKboTeam = Utility.GetTeamUID(advanceInfo.m_uiHighRankTeamUID);
                KBO_TEAM tLowKboTeam = Utility.GetTeamUID(advanceInfo.m_uiLowRankTeamUID);

                HighRankTeamTxtObj.GetComponent<UILabel>().text = advanceInfo.GetSeriesRecordString(tHighKboTeam);
                LowRankTeamTxtObj.GetComponent<UILabel>().text = advanceInfo.GetSeriesRecordString(tLowKboTeam);

                Texture teamLogoTexture2 = Utility.GetTeamLogoTexture((uint)tHighKboTeam + 1, TEAM_LOGO_SIZE.eTLS_L);

                if (teamLogoTexture2 != null)
                {
                    HighRankTeamResultObj2.GetComponent<UITexture>().mainTexture = teamLogoTexture2;
                }

                teamLogoTexture2 = Utility.GetTeamLogoTexture((uint)tLowKboTeam + 1, TEAM_LOGO_SIZE.eTLS_L);

                if (teamLogoTexture2 != null)
                {
                    LowRankTeamResultObj2.GetComponent<UITexture>().mainTexture = teamLogoTexture2;
                }

                HighRankTeamResultObj.SetActive(false);
                LowRankTeamResultObj.SetActive(false);

                
            }



            // Each card is placed at the grid's position, parented to it and reset to unit scale,
            // because parenting through transform.parent keeps the world scale the prefab was
            // instantiated with.
            objet.transform.position = UI_PostSeason_GridObj.transform.position;
            objet.transform.parent = UI_PostSeason_GridObj.transform;
            objet.transform.localScale = Vector3.one;

            nIndex++;
        }

        GameObject UI_PostSeason_Scroll = GameObject.Find("UI_PostSeason_Scroll");




        ItemInfo itemInfo = null;
        // Both tables are looked up by name and cast, so a missing or differently typed table
        // gives null here and throws at the first FindFromTBL.
        BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        BLeaguePostSeasonResultTBL postSeasonResulTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL)  as BLeaguePostSeasonResultTBL;

        BLeagueSeasonResult rewardInfo = null;
        // The reward card exists only when the table has a rank 1 reward for this season and
        // league type; without it ranks 2 to 4 are not looked up either.
        if (postSeasonResulTBL.FindFromTBL(leagueData.m_LeagueSeason , (int)leagueData.m_LeagueType , 1 , out rewardInfo))
        {
            GameObject RewardObjet = GameObject.Instantiate(Resources.Load("UI/League/UI_Season_PostSeason")) as GameObject;

            GameObject GridObjet = RewardObjet.transform.FindChild("UI_RewardGrouop/UI_RewardGrid").gameObject;
            // The team group is hidden and the reward group is left as the prefab has it, which
            // turns the series card prefab into a reward list.
            GameObject TeamGroopObj = RewardObjet.transform.FindChild("UI_TeamGrouop").gameObject;
            TeamGroopObj.SetActive(false);

            GameObject RankItemObjet = GameObject.Instantiate(Resources.Load("UI/League/UI_PostSeason_Reward")) as GameObject;

            GameObject LabelRankObj = RankItemObjet.transform.FindChild("Label_Postseason_Rank").gameObject;
            GameObject LabelItemNameObj = RankItemObjet.transform.FindChild("Label_ItemName").gameObject;
            GameObject LabelItemCountObj = RankItemObjet.transform.FindChild("Label_ItemCount").gameObject;
            GameObject TextureItemIconObj = RankItemObjet.transform.FindChild("Texture_ItemIcon").gameObject;

            // Name, count and icon are filled only when the reward item exists in the item table;
            // otherwise the row keeps the prefab's labels but still gets its rank text.
            if (itemTBL.FindFromTBL(rewardInfo.m_RewardItemUID, out itemInfo))
            {
                LabelItemNameObj.GetComponent<UILabel>().text = itemInfo.ItemName;
                LabelItemCountObj.GetComponent<UILabel>().text =  "x" +  rewardInfo.m_RewardItemCount.ToString();
                string tmpIconFilePath = "Texture/" + itemInfo.ItemIcon;
                // The icon bundle name is built from the icon's file name alone: an ItemIcon of
                // "icons/a" gives the path "Texture/icons/a" and the bundle
                // "AssetBundle_Texture_Icon_a".
                Texture2D itemIconTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName(tmpIconFilePath) , tmpIconFilePath, true) as Texture2D;

                if (itemIconTexture != null)
                {
                    TextureItemIconObj.GetComponent<UITexture>().mainTexture = itemIconTexture;
                }
            }




            // The rank label is the rank number followed by a fixed suffix, here for rank 1.
            LabelRankObj.GetComponent<UILabel>().text = ("1위");
            RankItemObjet.transform.position = GridObjet.transform.position;
            RankItemObjet.transform.parent = GridObjet.transform;
            RankItemObjet.transform.localScale = Vector3.one;

            // Looks up ranks 2, 3 and 4 as i + 2; a rank with no table entry is skipped, so the
            // list can hold fewer than four rows.
            for (int i = 0; i < 3; i++)
            {
                if (postSeasonResulTBL.FindFromTBL(
                    leagueData.m_LeagueSeason,
                    (int)leagueData.m_LeagueType,
                    (i + 2), out rewardInfo))
                {
                    RankItemObjet = GameObject.Instantiate(Resources.Load("UI/League/UI_PostSeason_Reward")) as GameObject;

                    LabelRankObj = RankItemObjet.transform.FindChild("Label_Postseason_Rank").gameObject;
                    LabelItemNameObj = RankItemObjet.transform.FindChild("Label_ItemName").gameObject;
                    LabelItemCountObj = RankItemObjet.transform.FindChild("Label_ItemCount").gameObject;
                    TextureItemIconObj = RankItemObjet.transform.FindChild("Texture_ItemIcon").gameObject;

                    

                    if (itemTBL.FindFromTBL(rewardInfo.m_RewardItemUID, out itemInfo))
                    {
                        LabelItemNameObj.GetComponent<UILabel>().text = itemInfo.ItemName;
                        LabelItemCountObj.GetComponent<UILabel>().text = "x" + rewardInfo.m_RewardItemCount;
                        string tmpIconFilePath = "Texture/" + itemInfo.ItemIcon;
                        Texture2D itemIconTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName(tmpIconFilePath) , tmpIconFilePath, true) as Texture2D;

                        if (itemIconTexture != null)
                        {
                            TextureItemIconObj.GetComponent<UITexture>().mainTexture = itemIconTexture;
                        }
                    }




                    LabelRankObj.GetComponent<UILabel>().text = ((i + 2).ToString() + "위");
                    RankItemObjet.transform.position = GridObjet.transform.position;
                    RankItemObjet.transform.parent = GridObjet.transform;
                    RankItemObjet.transform.localScale = Vector3.one;
                }

            }
            // The inner grid is marked for reposition after all reward rows are parented, so the
            // rows are laid out together.
            GridObjet.GetComponent<UIGrid>().repositionNow = true;

            RewardObjet.transform.position = UI_PostSeason_GridObj.transform.position;
            RewardObjet.transform.parent = UI_PostSeason_GridObj.transform;
            RewardObjet.transform.localScale = Vector3.one;
        }


        // The outer grid repositions once after every series card and the reward card have been
        // added.
        UI_PostSeason_GridObj.GetComponent<UIGrid>().repositionNow = true;

        // A current series at position 0 leaves the scroll untouched; otherwise the spring panel
        // targets 210 units per card, for example position 2 gives a y target of 420.
        if (nSelect > 0)
        {
            UI_PostSeason_Scroll.GetComponent<SpringPanel>().target = new Vector3(0, nSelect * 210, 0);
        }
    }

    /// <summary>
    /// Opens the team management scene on top of this one; TeamManageClick at the end does the
    /// same.
    /// </summary>
    public void OnTeamManagerClick()
    {

        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
    }

    /// <summary>
    /// Returns true for the base class's back button query; the back press itself is handled by
    /// OnBackButtonClick through GlobalData.onBackButton.
    /// </summary>
    public override bool OnBackButton()
    {
        return true;
    }

    public void OnBackButtonClick()
    {
        GlobalData.onBackButton( true );
    }

    /// <summary>
    /// A game already in play is resumed by asking the server for its state, whose
    /// A_LEAGUE_ONGAME_DATA answer is read by OnContinueLeagueGame; otherwise the play settings
    /// scene is opened.
    /// </summary>
    public void OnGameStart()
    {
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueOnGameStatus == E_LEAGUE_GAME_STATUS.eLGS_PLAY )
        {
            LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_ONGAME_DATA();
        }
        else
        {
            LEVEL_MANAGER.PushScene(GameScene.LeaguePlaySettingScene, false);
        }
    }

    /// <summary>
    /// Requests a new AI-played game for the current postseason round without the settings scene.
    /// It does nothing outside the postseason, and it expects m_LeagueRound to be a valid index
    /// into the current series list.
    /// </summary>
    public void OnGameStart_Dev()
    {
        KBO_TEAM myTeamUID = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
        LeagueData leagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

        if (leagueData.IsPostseason())
        {

            TeamRoundInfo NextRoundInfo = null;

            E_LEAGUE_STATUS type = leagueData.m_eLeagueStatus;
            List<TeamRoundInfo> roundInfo = null;
            // The league status is cast to a series type to choose the list of rounds of the
            // series in progress.
            roundInfo = leagueData.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)type);

            NextRoundInfo = roundInfo[leagueData.m_LeagueRound];

            // The user's team fills its own side of the arrays and the round's other team fills
            // the opposite one. If the user's team is neither home nor away, both arrays keep the
            // values from the previous call.
            if (myTeamUID == Utility.GetTeamUID(NextRoundInfo.m_homeTeam))
            {
                nNextMatchTeamUID[(int)TEAM_TYPE.eTT_HOME] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                nNextMatchTeamUID[(int)TEAM_TYPE.eTT_VISITOR] = (int)NextRoundInfo.m_awayTeam;
                btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_HOME] = (byte)NextRoundInfo.m_homeTeamPitcherRot;
                btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_VISITOR] = (byte)NextRoundInfo.m_awayTeamPitcherRot;
                bMyHomeGround = true;
            }
            else if (myTeamUID == Utility.GetTeamUID(NextRoundInfo.m_awayTeam))
            {
                nNextMatchTeamUID[(int)TEAM_TYPE.eTT_VISITOR] = (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                nNextMatchTeamUID[(int)TEAM_TYPE.eTT_HOME] = (int)NextRoundInfo.m_homeTeam;
                btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_HOME] = (byte)NextRoundInfo.m_homeTeamPitcherRot;
                btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_VISITOR] = (byte)NextRoundInfo.m_awayTeamPitcherRot;
            }

            Debug.LogError("Home :" + nNextMatchTeamUID[(int)TEAM_TYPE.eTT_HOME] + ", AWAY : " + nNextMatchTeamUID[(int)TEAM_TYPE.eTT_VISITOR] + "Rot:" + btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_HOME] + "," + btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_VISITOR]);


            byte iMonth = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetLeagueMonth();

            List<uint> PlayerUIDList = new List<uint>();
            List<byte> PlayerStatusArray = new List<byte>();
            List<byte> PlayerStaminaArray = new List<byte>();

            // The ground type value is used as the index into nNextMatchTeamUID to choose whose
            // roster is sent with the request.
            E_GROUND_TYPE eGroundType = (bMyHomeGround ? E_GROUND_TYPE.eGT_HOME : E_GROUND_TYPE.eGT_AWAY);

            BTeamTBL teamTBLInfo = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
            BTeam teamInfo = null;

            if (teamTBLInfo.FindFromTBL((uint)nNextMatchTeamUID[(int)eGroundType] , out teamInfo))
            {
                LeaguePlayerData leaguePlayerData = null;

                // Collects the roster in a fixed order: 9 starting batters, 5 starting pitchers, 6
                // substitute batters and 6 substitute pitchers. A player without league data is
                // skipped, so the lists can hold fewer than 26 entries, but the three lists always
                // grow together and stay aligned by index.
                for (int i = 0; i < 9; i++)
                {
                    leaguePlayerData = null;
                    if (LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)teamInfo.m_StartingBatterLineUp[i], out leaguePlayerData))
                    {
                        PlayerUIDList.Add(teamInfo.m_StartingBatterLineUp[i]);
                        PlayerStatusArray.Add((byte)leaguePlayerData.nCondition);
                        PlayerStaminaArray.Add((byte)leaguePlayerData.nStamina);
                    }
                }

                for (int i = 0; i < 5; i++)
                {
                    leaguePlayerData = null;
                    if (LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)teamInfo.m_StartingPitcher[i], out leaguePlayerData))
                    {
                        PlayerUIDList.Add(teamInfo.m_StartingPitcher[i]);
                        PlayerStatusArray.Add((byte)leaguePlayerData.nCondition);
                        PlayerStaminaArray.Add((byte)leaguePlayerData.nStamina);
                    }
                }

                for (int i = 0; i < 6; i++)
                {
                    leaguePlayerData = null;
                    if (LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)teamInfo.m_SubBatter[i], out leaguePlayerData))
                    {
                        PlayerUIDList.Add(teamInfo.m_SubBatter[i]);
                        PlayerStatusArray.Add((byte)leaguePlayerData.nCondition);
                        PlayerStaminaArray.Add((byte)leaguePlayerData.nStamina);
                    }
                }

                for (int i = 0; i < 6; i++)
                {
                    leaguePlayerData = null;
                    if (LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)teamInfo.m_SubPitcher[i], out leaguePlayerData))
                    {
                        PlayerUIDList.Add(teamInfo.m_SubPitcher[i]);
                        PlayerStatusArray.Add((byte)leaguePlayerData.nCondition);
                        PlayerStaminaArray.Add((byte)leaguePlayerData.nStamina);
                    }
                }


            }
            // The request carries the month, both team enums, both rotations, the AI play type and
            // the three parallel lists; the loading UI stays on until the answer moves on.
            LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._REQ_LEAGUE_START_GAME(
                iMonth, 
                Utility.GetTeamUID((uint)nNextMatchTeamUID[(int)TEAM_TYPE.eTT_HOME]) , 
                Utility.GetTeamUID((uint)nNextMatchTeamUID[(int)TEAM_TYPE.eTT_VISITOR]) ,
                btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_HOME] ,  
                btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_VISITOR] , 
                eGAME_PLAY_TYPE.eGPT_AI ,
                PlayerUIDList , 
                PlayerStatusArray , 
                PlayerStaminaArray);
            GameUI.ActiveLoadingUI(true, string.Empty);

        }
    }

    /// <summary>
    /// Same request as OnGameStart_Dev, but first sets bDevWin so that OnStartLeagueGame forces a
    /// win for the user's side; the flag is not cleared afterwards.
    /// </summary>
    public void OnGameStart_DevWin()
    {
        bDevWin = true;
        OnGameStart_Dev();
    }

    /// <summary>
    /// Simulates the whole stored next match locally, reports the user's player records and loads
    /// the match result scene. It relies on nNextMatchTeamUID and btNextMatchPitcherRotation having
    /// been filled by OnGameStart_Dev.
    /// </summary>
    private void OnStartLeagueGame()
    {
        KBO_TEAM myTeamUID = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
        LeagueData leagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

        bool blsHome = (Utility.GetTeamUID((uint)nNextMatchTeamUID[(int)TEAM_TYPE.eTT_HOME]) == myTeamUID) ? true : false;
        bool blsAway = (Utility.GetTeamUID((uint)nNextMatchTeamUID[(int)TEAM_TYPE.eTT_VISITOR]) == myTeamUID) ? true : false;
        // Play data and the simulator are reset before InitializeSimulation so that nothing from
        // an earlier game carries over.
        GlobalData.m_PlayData.Initialize();

        GlobalData.m_PlayData.AIsimulator.Init();

        uint nAwayPitcherRot = (uint)btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_VISITOR];
        uint nHomePitcherRot = (uint)btNextMatchPitcherRotation[(int)TEAM_TYPE.eTT_HOME];

        // Rotations are stored one based and passed zero based: a stored 3 becomes 2, while a
        // stored 0 wraps as an unsigned value and reaches the simulator as -1.
        GlobalData.m_PlayData.AIsimulator.InitializeSimulation(
            E_GAME_MODE.Season ,
            (uint)nNextMatchTeamUID[(int)TEAM_TYPE.eTT_HOME], //Home
            (uint)nNextMatchTeamUID[(int)TEAM_TYPE.eTT_VISITOR], //Away 
           blsHome,
           blsAway,
                (int)(nHomePitcherRot - 1),
           (int)(nAwayPitcherRot - 1)      

        );

        // Puts the first batter in the box, then keeps simulating at-bats and placing the next
        // batter while BatterSimulation returns true.
        GlobalData.m_PlayData.AIsimulator.InBatterBox();

        while (GlobalData.m_PlayData.AIsimulator.BatterSimulation())
        {
            GlobalData.m_PlayData.AIsimulator.InBatterBox();
        }

        int nHomeScore = 0;
        int nAwayScore = 0;

        // The home and away scores are read before the forced result below, so nHomeScore and
        // nAwayScore keep the simulated values and only the team objects get the 5 to 3 override.
        GlobalData.m_PlayData.AIsimulator.GameResult(out nHomeScore, out nAwayScore);

        List<PlayerGameResult> homePlayerRecord = null;
        List<PlayerGameResult> awayPlayerRecord = null;

        GlobalData.m_PlayData.AIsimulator.GetTeamPlayResult(TEAM_TYPE.eTT_HOME, out homePlayerRecord);
        GlobalData.m_PlayData.AIsimulator.GetTeamPlayResult(TEAM_TYPE.eTT_VISITOR, out awayPlayerRecord);

        // Only the record list of the side the user's team plays on is sent; if the user's team
        // matched neither side, nothing is sent before the scene loads.
        if (blsHome)
        {
            if (bDevWin)
            {
                GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score = 5;
                GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score = 3;
            }

            LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(homePlayerRecord);
        }

        if (blsAway)
        {
            if (bDevWin)
            {
                GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score = 3;
                GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score = 5;
            }

            LEVEL_MANAGER.m_LeagueNetworkManager.HDLManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(awayPlayerRecord);
        }
        Application.LoadLevel("LeagueMatchResultScene");
    }

    #region 
    // Update is called once per frame
    void Update()
    {


    }

    #endregion

    #region INetwork
    public void OnConnectServer()
    {

    }
    public void OnDisconnectServer()
    {

    }
    /// <summary>
    /// Dispatches server answers: the postseason info and make-data answers run only when the
    /// league network manager's handler accepts the event, while the ongoing game data goes
    /// straight to its reader.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch(pType)
        {
            case PROTOCAL_TYPE.A_POSTSEASON_INFO:
                if (LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
                {
                    _ANS_POSTSEASON_INFO();
                }
                break;

            case PROTOCAL_TYPE.A_POSTSEASON_MAKE_DATA:
                if (LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
                {
                    // After the server accepts the locally simulated results, the league data is
                    // reinitialised, the loading UI hidden and the bracket rebuilt.
                    LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
                    GameUI.ActiveLoadingUI(false, string.Empty);
                    UpdatePostSeasonInfo();
                }
                break;

            case PROTOCAL_TYPE.A_LEAGUE_ONGAME_DATA:
                OnContinueLeagueGame();
                break;
        }
    }

    /// <summary>
    /// Reads the A_LEAGUE_ONGAME_DATA body and rebuilds the interrupted game in
    /// GlobalData.m_PlayData, then loads the play scene through the loading scene. Each Read
    /// advances the stream, so fields must be read in exactly this order and every counted block
    /// consumed even where an entry is dropped, or everything after it is misread.
    /// </summary>
    private void OnContinueLeagueGame()
    {
        #region ANSWER
        byte ErrorCode = NETMANAGER.Read.ReadByte();  //에러 코드
        // A nonzero error code stops here, before any other field is read or any play data is
        // reset.
        if (ErrorCode != (byte)0)
        {
            Debug.LogError("ERROR : _ANS_LEAGUE_ONGAME_DATA() error code : " + ErrorCode);
            return;
        }
        eGAME_PLAY_TYPE play_type = (eGAME_PLAY_TYPE)NETMANAGER.Read.ReadByte(); //play type
        eGAME_VIEW_TYPE view_type = (eGAME_VIEW_TYPE)NETMANAGER.Read.ReadByte(); //view type

        byte month = NETMANAGER.Read.ReadByte();  //시즌 월
        byte day = NETMANAGER.Read.ReadByte();  //날짜

        int inningIndex = NETMANAGER.Read.ReadByte();  //이닝
        INNING_TYPE inningType = (INNING_TYPE)NETMANAGER.Read.ReadByte() ;  //초 말 
        int nHomeOrder = NETMANAGER.Read.ReadByte();
        int nAwayOreder = NETMANAGER.Read.ReadByte();

        // Team UIDs travel as single bytes in this message.
        uint homeTeamUid = NETMANAGER.Read.ReadByte();  //홈 팀
        uint awayTeamUid = NETMANAGER.Read.ReadByte();  //어웨이 팀

        int AwayPitcheRate = NETMANAGER.Read.ReadUInt16();  //에이스 로테이션 - 어웨이
        int HomePitcheRate = NETMANAGER.Read.ReadUInt16();  //에이스 로테이션 - 홈

        int ScoreboardGround = NETMANAGER.Read.ReadByte();  //말 : 0,  초 : 1

        uint AwayPitcherUID = (uint)NETMANAGER.Read.ReadInt32();  //Away 선발 UID
        uint HomePitcherUID = (uint)NETMANAGER.Read.ReadInt32();  //Home 선발 UID

        #region GameDataStorage.m_PlayData에 정보 저장
        // Play data is reset and marked as a continued game before the game, inning and batting
        // orders are rebuilt from the header.
        GlobalData.m_PlayData.Initialize();
        GlobalData.m_PlayData.IsContinue = true;  //Continue

        GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Season, play_type, ScoreboardGround, 0);
        GlobalData.m_PlayData.BuildInning(inningIndex, inningType);
        GlobalData.m_PlayData.currBatter[(int)TEAM_TYPE.eTT_HOME] = nHomeOrder;
        GlobalData.m_PlayData.currBatter[(int)TEAM_TYPE.eTT_VISITOR] = nAwayOreder;
        GlobalData.m_PlayData.issuePitchUID = new uint[] { AwayPitcherUID, HomePitcherUID };
        #endregion

        #region 스코어 보드
        // Score board entries are an inning byte, a team byte and a 16-bit point value each,
        // repeated ScoreSize times.
        int ScoreSize = NETMANAGER.Read.ReadByte();
        for (byte i = 0; i < ScoreSize; i++)
        {
            byte innning = NETMANAGER.Read.ReadByte();
            byte team = NETMANAGER.Read.ReadByte();
            int point = NETMANAGER.Read.ReadUInt16();
            GlobalData.m_PlayData.AddScore(innning, team, point);
        }
        #endregion

        #region RecordInfo
        KBO_TEAM myTeamUID = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
        LeagueData leagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
        // Home and away sides come from the locally held round of the series in progress, at
        // m_LeagueRound, not from the team UIDs in the message.
        List<TeamRoundInfo> roundInfos = leagueData.m_PostSeasonInfo.GetPostseasonSeries((SERIES_TYPE)(leagueData.m_eLeagueStatus));
        TeamRoundInfo teamRoundInfo = roundInfos[leagueData.m_LeagueRound];
        bool blsHome = (Utility.GetTeamUID(teamRoundInfo.m_homeTeam) == myTeamUID) ? true : false;
        bool blsAway = (Utility.GetTeamUID(teamRoundInfo.m_awayTeam) == myTeamUID) ? true : false;


        uint awayRate = (uint)teamRoundInfo.m_awayTeamPitcherRot;
        uint homeRate = (uint)teamRoundInfo.m_homeTeamPitcherRot;

        #region Build Team
        // Both teams are built before the player loop below, because that loop can only update
        // players that FindPlayerData finds in these lists.
        GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, blsAway, teamRoundInfo.m_awayTeam,
            true, awayTeamUid, nAwayOreder, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_VISITOR, 
            blsAway, teamRoundInfo.m_awayTeam), false);
        GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, blsHome, teamRoundInfo.m_homeTeam,
            true, homeTeamUid, nHomeOrder, GameRule.GetUniformIDEx(TEAM_TYPE.eTT_HOME, blsHome, 
            teamRoundInfo.m_homeTeam), false);
        #endregion

        // The opposing side's players take their condition and stamina from the stored league
        // player data.
        TEAM_TYPE otherTeamType = (blsHome ? TEAM_TYPE.eTT_VISITOR : TEAM_TYPE.eTT_HOME);
        for (int i = 0; i < GlobalData.m_PlayData.listPlayer[(int)otherTeamType].Count; i++)
        {
            S_PlayerData otherPlayerData = GlobalData.m_PlayData.listPlayer[(int)otherTeamType][i];
            LeaguePlayerData leaguePlayerData = null;

            if (LEVEL_MANAGER.m_GameDataStorage.FindLeaguePlayerData((int)otherPlayerData.nPlayerCardUID, out leaguePlayerData))
            {
                otherPlayerData.nCondition = leaguePlayerData.nCondition;
                otherPlayerData.fStamina = leaguePlayerData.nStamina;
            }
        }
        #endregion

        int playerCount = NETMANAGER.Read.ReadByte();

        for (int i = 0; i < playerCount; i++)
        {
            uint uiTeamID = (uint)NETMANAGER.Read.ReadInt32();  //팀 UID
            uint uiPlayerID = (uint)NETMANAGER.Read.ReadInt32();  //선수 UID

            byte playerBatterOrder = NETMANAGER.Read.ReadByte();  //타순
            int playerSlotIndex = NETMANAGER.Read.ReadByte();  //선수 포지션
            byte playerStatus = NETMANAGER.Read.ReadByte();  //선수 컨디션
            byte playerPitcherOrder = NETMANAGER.Read.ReadByte();  //투수 순서
            float playerStamina = NETMANAGER.Read.ReadByte();    //스테미너
            int playerReboundCount = NETMANAGER.Read.ReadByte(); //리바운

            TEAM_TYPE teamType = TEAM_TYPE.eTT_VISITOR;
            // A nonzero team ID marks the user's team, mapped to home or visitor by blsHome; zero
            // marks the opponent's side.
            if (uiTeamID > 0)
            {
                teamType = ( blsHome ? TEAM_TYPE.eTT_HOME : TEAM_TYPE.eTT_VISITOR);
            }
            else
            {
                teamType = (blsHome ? TEAM_TYPE.eTT_VISITOR : TEAM_TYPE.eTT_HOME);
            }

            // Entries in slot 1 are kept only for the side's current starter: batter order plus
            // one must equal that side's rotation, so with rotation 3 only the entry with order 2
            // is applied.
            if (playerSlotIndex == 1)
            {
                int tmpRot = playerBatterOrder + 1;
                if ( teamType == TEAM_TYPE.eTT_HOME)
                {
                    if (tmpRot != homeRate)
                    {
                        continue;
                    }
                }
                else if(teamType == TEAM_TYPE.eTT_VISITOR)
                {
                    if (tmpRot != awayRate)
                    {
                        continue;
                    }
                }
               
            }


            S_PlayerData playerData = null;

            if (GlobalData.m_PlayData.FindPlayerData(teamType, uiPlayerID, out playerData))
            {
                playerData.fStamina = playerStamina;
                playerData.nCondition = playerReboundCount;
                playerData.nCurrentPosition = playerSlotIndex;
                // Batter and pitcher orders arrive zero based and are stored one based, so an
                // order byte of 0 becomes 1.
                playerData.btSlotIndex = (byte)(playerBatterOrder + 1);
                playerData.btStatus = playerStatus;
                playerData.btCurrentOrder = (byte)(playerPitcherOrder + 1);
            }
            else
            {
                Debug.LogError("League : OnGamePlayer Not Find:" + uiPlayerID + ", ePlayerTeamType=" + teamType);
            }
        }

        int RecordCount = NETMANAGER.Read.ReadByte();  //선수 기록 정보 갯수

        for (int i = 0; i < RecordCount; i++)
        {
            uint uiTeamID = (uint)NETMANAGER.Read.ReadInt32();  //팀 UID
            uint uiPlayerID = (uint)NETMANAGER.Read.ReadInt32();  //선수 UID

            byte recordType = NETMANAGER.Read.ReadByte();  //기록 타입
            int recordParam = NETMANAGER.Read.ReadByte();  //기록 파라미터

            // Only record types above 35 are added to the play data; lower types are still read so
            // the stream stays aligned.
            if (recordType > 35)
            {
                TEAM_TYPE teamType = TEAM_TYPE.eTT_VISITOR;
                if (uiTeamID > 0)
                {
                    teamType = (blsHome ? TEAM_TYPE.eTT_HOME : TEAM_TYPE.eTT_VISITOR);
                }
                else
                {
                    teamType = (blsHome ? TEAM_TYPE.eTT_VISITOR : TEAM_TYPE.eTT_HOME);
                }

                GlobalData.m_PlayData.AddPlayerRecordList(teamType, uiPlayerID, recordType, recordParam);
            }
        }

        int TurnCount = NETMANAGER.Read.ReadByte();//턴 정보 갯수


        // Turn entries are read only to move past them; none of their values are stored.
        for (int i = 0; i < TurnCount ; i++)
        {
            byte iTurnTypd = NETMANAGER.Read.ReadByte(); //턴 타입
            byte iTurnOut = NETMANAGER.Read.ReadByte();      //OUT 횟수    



            ushort userResultTeamPoint = NETMANAGER.Read.ReadUInt16(); //유저의 득점
            ushort aiResultTeamPoint = NETMANAGER.Read.ReadUInt16(); //AI 팀의, 득점


            int remainTime = NETMANAGER.Read.ReadInt32();
            int remainAITime = NETMANAGER.Read.ReadInt32();
        }


        uint[] iRunnerPlayerUID = new uint[3];
        uint[] iRunnerPitcherUID = new uint[3];



        // Three runner player UIDs are followed by three runner pitcher UIDs, each copied into
        // play data slot by slot.
        iRunnerPlayerUID[0] = (uint)NETMANAGER.Read.ReadInt32();
        iRunnerPlayerUID[1] = (uint)NETMANAGER.Read.ReadInt32();
        iRunnerPlayerUID[2] = (uint)NETMANAGER.Read.ReadInt32();

        for (int i = 0; i < 3; i++)
        {
            GlobalData.m_PlayData.runnerPlayerUID[i] = iRunnerPlayerUID[i];
        }


        iRunnerPitcherUID[0] = (uint)NETMANAGER.Read.ReadInt32();
        iRunnerPitcherUID[1] = (uint)NETMANAGER.Read.ReadInt32();
        iRunnerPitcherUID[2] = (uint)NETMANAGER.Read.ReadInt32();

        for (int i = 0; i < 3; i++)
        {
            GlobalData.m_PlayData.runnerPitcherUID[i] = iRunnerPitcherUID[i];
        }

        int iBall = NETMANAGER.Read.ReadByte();
        int iStrike = NETMANAGER.Read.ReadByte();
        int iOut = NETMANAGER.Read.ReadByte();   
        // The wire order is ball, strike, out, while BuildBallCount takes out, strike, ball.
        GlobalData.m_PlayData.BuildBallCount(iOut, iStrike, iBall);


        int iRunner = NETMANAGER.Read.ReadInt32();    //주자 
        int[] Runner = new int[10];
        // Each entry keeps its bit masked but unshifted: for iRunner = 5, Runner[0] is 1,
        // Runner[2] is 4 and the rest are 0.
        for (int i = 0; i < 10; i++)
        {
            Runner[i] = (iRunner & (1 << i));
        }

        int iSizeHoldPitcher = NETMANAGER.Read.ReadByte(); //HoldPitcher 리스트
        for (byte i = 0; i < iSizeHoldPitcher; i++)
        {
            SimulPlayerInfo tmp = new SimulPlayerInfo();
            tmp.m_TeamUID = (uint)NETMANAGER.Read.ReadInt32();    //팀 정보
            tmp.m_PlayerUID = (uint)NETMANAGER.Read.ReadInt32();    //선수 UID

            // Hold pitchers are appended to the list that Initialize reset above, so only this
            // message's entries are in it.
            GlobalData.m_PlayData.listHoldPitcher.Add(tmp);
        }

        GlobalData.g_nLeagueBuffRandomStat = NETMANAGER.Read.ReadInt16();

        // Array initializer elements are evaluated left to right in C#, so the four equipment
        // values keep their wire order.
        int[] LeagueEquipItems = new int[] { NETMANAGER.Read.ReadInt32() , NETMANAGER.Read.ReadInt32(), NETMANAGER.Read.ReadInt32(), NETMANAGER.Read.ReadInt32()};
        GlobalData.SetEquipItemState(LeagueEquipItems);

        

        // The target scene name is set before loading the loading scene, which then goes on to
        // that target.
        LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
        Application.LoadLevel("LoadingScene");

        #endregion
    }

        #region REQUEST
    /// <summary>
    /// Simulates every series that precedes the current league status, uploads all generated games
    /// in one R_POSTSEASON_MAKE_DATA message and resets the league round. It runs when the server
    /// reports no matches during a postseason stage, and the server's A_POSTSEASON_MAKE_DATA answer
    /// then refreshes the screen.
    /// </summary>
    private void _REQ_POSTSEASON_MAKE_DATA()
    {
        AISimulationManager tmpAISim = new AISimulationManager();
        ArrayList tmpAddList = new ArrayList();
        uint HighRankTeamUID = 0;
        uint LowRankTeamUID = 0;

        int iSeriesIndex = 0;
        int HighScore = 0;
        int LowScore = 0;
        int nHomeScore = 0;
        int nAwayScore = 0;
        int LowHomeCount = 0;


        GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG( 230190));

        Debug.LogError("_REQ_POSTSEASON_MAKE_DATA");

        // The last three series schedules are built from rank slots 0, 1 and 2 before simulating;
        // the wild card schedule is built inside the loop from slots 3 and 4.
        LEVEL_MANAGER.m_GameDataStorage.CalcKoreanSeriesSchedule(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[0] , 0);
        LEVEL_MANAGER.m_GameDataStorage.CalcPlayOffSchedule(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[1] , 0);
        LEVEL_MANAGER.m_GameDataStorage.CalcSemiPlayOffSchedule(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[2] , 0 );
       
        //순서대로 시뮬레이션 한다.
        for (int seriesType = 1; seriesType <= (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus; seriesType++)
        {
            // Game index and both win counts restart for each series, while tmpAddList keeps
            // collecting games across all series for the single upload.
            iSeriesIndex = 0;
            HighScore = 0;
            LowScore = 0;

            // The first wild card game is preset as a 1 to 0 home win counted for the higher
            // ranked team, so it leads 1 to 0 and needs one more win, against two for the lower
            // team, with LowHomeCount at 2.
            if (seriesType == (int)SERIES_TYPE.eST_WILD_CARD)
            {
                LowHomeCount = 2;
                HighRankTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[3];
                LowRankTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[4];
                LEVEL_MANAGER.m_GameDataStorage.CalcWildCardSchedule(HighRankTeamUID, LowRankTeamUID);

                TeamRoundInfo tmpWildCardSchedule = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_WildCardInfo[iSeriesIndex];
                if(tmpWildCardSchedule != null)
                {
                    tmpWildCardSchedule.m_awayTeamScore = 0;
                    tmpWildCardSchedule.m_homeTeamScore = 1;
                    tmpWildCardSchedule.m_result = true;
                    tmpAddList.Add(tmpWildCardSchedule);
                    HighScore++;
                    iSeriesIndex++;
                }
            }
            else if (seriesType == (int)SERIES_TYPE.eST_SEMI_PLAYOFF)
            {
                // The other series are first to 3 wins, so each lasts at most five decisive games.
                LowHomeCount = 3;
                HighRankTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[2];
            }
            else if (seriesType == (int)SERIES_TYPE.eST_PLAYOFF)
            {
                LowHomeCount = 3;
                HighRankTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[1];
            }
            else if (seriesType == (int)SERIES_TYPE.eST_KOREAN_SERIES)
            {
                LowHomeCount = 3;
                HighRankTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[0];
            }

            // The series matching the current status is only set up, not simulated, so the loop
            // stops before playing it.
            if (seriesType == (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus)
                break;

            

            while (true)
            {
                // A series still undecided after game index 5 logs an error and returns before
                // anything is sent or the round reset.
                if (iSeriesIndex >= 6)
                {
                    Debug.LogError("ERROR : _REQ_POSTSEASON_MAKE_DATA() make round error " + iSeriesIndex);
                    return;
                }

                TeamRoundInfo tmpRoundInfo = new TeamRoundInfo();
                tmpRoundInfo.Init();

                if (seriesType == (int)SERIES_TYPE.eST_SEMI_PLAYOFF)
                {
                    // The round is the stored schedule entry itself, so the scores written below
                    // are what CalcSeriesAdvance later reads for this series.
                    tmpRoundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_SemiPlayOffInfo[iSeriesIndex];
                }
                else if (seriesType == (int)SERIES_TYPE.eST_PLAYOFF)
                {
                    tmpRoundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PlayOffInfo[iSeriesIndex];
                }
                else if (seriesType == (int)SERIES_TYPE.eST_WILD_CARD)
                {
                    tmpRoundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_WildCardInfo[iSeriesIndex];
                }

                tmpAISim.Init();
                
                // Both sides use rotation iSeriesIndex % 5, so game index 0 uses rotation 0 for
                // both teams.
                tmpAISim.Simulation( E_GAME_MODE.Season , tmpRoundInfo.m_homeTeam, tmpRoundInfo.m_awayTeam, false, false, iSeriesIndex % 5, iSeriesIndex % 5, out nHomeScore, out nAwayScore);

                tmpRoundInfo.m_homeTeamScore = (byte)nHomeScore;
                tmpRoundInfo.m_awayTeamScore = (byte)nAwayScore;
                tmpRoundInfo.m_winPitcher = tmpAISim.GetWinPitcher();
                tmpRoundInfo.m_losePitcher = tmpAISim.GetLosePitcher();

                tmpRoundInfo.m_result = true;

                // A tie skips the tallies and repeats the loop without advancing the index, so
                // that game is simulated again until it has a winner.
                if (tmpRoundInfo.m_homeTeamScore == tmpRoundInfo.m_awayTeamScore)
                    continue;

                // The win goes to the higher or lower ranked side by comparing the home team with
                // HighRankTeamUID, whichever side that team played on.
                if (tmpRoundInfo.m_homeTeamScore > tmpRoundInfo.m_awayTeamScore)
                {
                    if (tmpRoundInfo.m_homeTeam == HighRankTeamUID)
                        HighScore++;
                    else
                        LowScore++;
                }
                else if (tmpRoundInfo.m_homeTeamScore < tmpRoundInfo.m_awayTeamScore)
                {
                    if (tmpRoundInfo.m_homeTeam == HighRankTeamUID)
                        LowScore++;
                    else
                        HighScore++;
                }

                tmpAddList.Add(tmpRoundInfo);

                // The series ends once either side reaches LowHomeCount wins; for example a 3 to 1
                // semi-playoff stops after its fourth game.
                if (LowHomeCount <= HighScore || LowHomeCount <= LowScore)
                {
                    LowRankTeamUID = (HighScore > LowScore) ? HighRankTeamUID : LowRankTeamUID;
                    break;
                }
                iSeriesIndex++;
            }

            PostseasonAdvanceInfo tmpPostseasonInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.CalcSeriesAdvance( (SERIES_TYPE)seriesType );
            // When the series is decided, series 4 marks the postseason as ended; otherwise the
            // next series is rebuilt with its waiting higher seed, rank slot 4 - (seriesType + 1),
            // so finishing series 1 fills series 2 from slot 2, against the advancing team.
            if (tmpPostseasonInfo != null && tmpPostseasonInfo.m_bSeriesEnd)
            {
                if (seriesType == 4)
                {
                    bPostSeasonEnd = true;
                }
                else
                {
                    uint ReverseWinTeamUID = tmpPostseasonInfo.m_uiAdvanceTeamUID;
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.RestructureSeries((SERIES_TYPE)seriesType + 1, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[4 - (seriesType + 1)], ReverseWinTeamUID);
                }
            }

            // Records the last series handled, which the result-status branch below passes to
            // CalcPostseasonSimulation.
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_seriesType = (SERIES_TYPE)seriesType;
        }

        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT)
        {
            if (bPostSeasonEnd == false)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.CalcPostseasonSimulation(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_seriesType);
            }
        }
        else
        {
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_seriesType = (SERIES_TYPE)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus;
        }

        Debug.Log(" ");
        Debug.Log("-------------------     _REQ_POSTSEASON_MAKE_DATA     ------------------------------------");
        //포스트 시즌 정보 송신 
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_POSTSEASON_MAKE_DATA);
        // The game count is written as one byte, followed per game by type, round, both team UIDs
        // as bytes, both scores as 16-bit values and the win and lose pitcher UIDs as 32-bit
        // values, the same layout _ANS_POSTSEASON_INFO reads back.
        NETMANAGER.Write.Serialize((byte)tmpAddList.Count);
        for (int i = 0; i < tmpAddList.Count; i++)
        {
            TeamRoundInfo tmpTeamRoundInfo = (TeamRoundInfo)tmpAddList[i];

            NETMANAGER.Write.Serialize((byte)tmpTeamRoundInfo.m_type);  //시리즈 타입
            NETMANAGER.Write.Serialize((byte)tmpTeamRoundInfo.m_round); //시리즈 라운드
            NETMANAGER.Write.Serialize((byte)Utility.GetTeamUID(tmpTeamRoundInfo.m_homeTeam)); //home 팀 uid
            NETMANAGER.Write.Serialize((byte)Utility.GetTeamUID(tmpTeamRoundInfo.m_awayTeam)); //away팀 uid
            NETMANAGER.Write.Serialize((ushort)tmpTeamRoundInfo.m_homeTeamScore);  //home 점수
            NETMANAGER.Write.Serialize((ushort)tmpTeamRoundInfo.m_awayTeamScore);  //away 점수
            NETMANAGER.Write.Serialize((uint)tmpTeamRoundInfo.m_winPitcher);  //승리 투수
            NETMANAGER.Write.Serialize((uint)tmpTeamRoundInfo.m_losePitcher);  //패전 투수
        }
        NETMANAGER.Write.SerializeEnd();

        // During the wild card stage the round starts at 1 because game 0 was already recorded as
        // the preset result; other stages start at 0.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus == E_LEAGUE_STATUS.eLS_WILD_CARD)
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = 1;
        else
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;

        tmpAddList.Clear();
        #endregion
    }
    /// <summary>
    /// Parses A_POSTSEASON_INFO into the rank table and the four series schedules, works out which
    /// series is in progress, then draws the bracket. It returns false on an error code or when it
    /// hands off to the local simulation, and true after drawing.
    /// </summary>
    private bool _ANS_POSTSEASON_INFO()
    {
        #region ANSWER

        byte ErrorCode = NETMANAGER.Read.ReadByte();  //에러 코드
        if (ErrorCode != (byte)0)
        {
            Debug.LogError("ERROR : _ANS_POSTSEASON_INFO() error code : " + ErrorCode);
            return false ;
        }


        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.UpdateLeagueTeamUID();
        byte LeaugeRound = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
        // The status is captured before parsing because the branches below depend on the status
        // the client held when the answer arrived.
        E_LEAGUE_STATUS m_ePreLeagueStatus = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_eLeagueStatus;
        byte teamRankingSize = NETMANAGER.Read.ReadByte();  //포스트 시즌 팀 순위 조회
        for (int i = 0; i < teamRankingSize; i++)
        {
            byte Rank = NETMANAGER.Read.ReadByte();  //순위
            byte TeamIndex = NETMANAGER.Read.ReadByte();  //팀 순번
            // Ranks arrive one based and team positions index m_TeamRate, so rank 1 with position
            // 4 stores the UID of m_TeamRate[4] in slot 0.
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[Rank - 1] = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamRate[TeamIndex].m_teamUID;
        }



        byte MatchInfoSize = NETMANAGER.Read.ReadByte();
        // An empty match list during any postseason stage means nothing has been played on record
        // yet, so the earlier series are simulated and uploaded locally; the loading UI stays up
        // until that answer arrives.
        if (MatchInfoSize == 0)
        {                              

            if (m_ePreLeagueStatus == E_LEAGUE_STATUS.eLS_WILD_CARD || 
                m_ePreLeagueStatus == E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF ||
                        m_ePreLeagueStatus == E_LEAGUE_STATUS.eLS_PLAYOFF || m_ePreLeagueStatus == E_LEAGUE_STATUS.eLS_KOREAN_SERIES)
            {
                _REQ_POSTSEASON_MAKE_DATA();
                return false ;
            }
        }

        GameUI.ActiveLoadingUI(false, string.Empty);

        //포스트 시즌 대진 ui

        LEVEL_MANAGER.m_GameDataStorage.CalcKoreanSeriesSchedule(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[0], 0);
        LEVEL_MANAGER.m_GameDataStorage.CalcPlayOffSchedule(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[1], 0);
        LEVEL_MANAGER.m_GameDataStorage.CalcSemiPlayOffSchedule(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[2], 0);
        LEVEL_MANAGER.m_GameDataStorage.CalcWildCardSchedule(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[3], LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[4]);

        for (byte i = 0; i < MatchInfoSize; i++)
        {
            byte MatchInfoIndex = NETMANAGER.Read.ReadByte(); //이건 types임
            // Rounds on the wire are one based, which is why the results below go to entry Index -
            // 1.
            byte Index = NETMANAGER.Read.ReadByte();  //이건 round
            byte UID1 = NETMANAGER.Read.ReadByte();  //팀 UID
            byte UID2 = NETMANAGER.Read.ReadByte();  //팀 UID
            byte Score1 = (byte)NETMANAGER.Read.ReadUInt16();  //팀 스코어
            byte Score2 = (byte)NETMANAGER.Read.ReadUInt16();  //팀 스코어
            uint winPitcher = NETMANAGER.Read.ReadUInt32();//승리투수 uid
            uint losePicher = NETMANAGER.Read.ReadUInt32();//패전투수 uid


            List<TeamRoundInfo> roundInfo = null;

            if (MatchInfoIndex == (byte)SERIES_TYPE.eST_KOREAN_SERIES)
                roundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_KoreanSeriesInfo;
            else if (MatchInfoIndex == (byte)SERIES_TYPE.eST_PLAYOFF)
                roundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PlayOffInfo;
            else if (MatchInfoIndex == (byte)SERIES_TYPE.eST_SEMI_PLAYOFF)
                roundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_SemiPlayOffInfo;
            else if (MatchInfoIndex == (byte)SERIES_TYPE.eST_WILD_CARD)
                roundInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_WildCardInfo;

            // When the stored list is too short for this round it is padded with new rounds
            // numbered from Count + 1, each with rotation round % 5 + 1; with Count 3 and Index 3
            // one round numbered 4 with rotation 5 is added.
            if (roundInfo.Count <= Index)
            {
                int iDiff = Index + 1 - roundInfo.Count;

                for (int count = 0; count < iDiff; count++)
                {
                    TeamRoundInfo round = new TeamRoundInfo();
                    round.Init();
                    round.m_type = (SERIES_TYPE)MatchInfoIndex;
                    round.m_round = (byte)roundInfo.Count + 1;

                    round.m_homeTeam = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamRate[UID1].m_teamUID;
                    round.m_awayTeam = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamRate[UID2].m_teamUID;
                    round.m_homeTeamPitcherRot = (round.m_round % 5) + 1;
                    round.m_awayTeamPitcherRot = (round.m_round % 5) + 1;

                    roundInfo.Add(round);
                }
            }

            roundInfo[Index - 1].m_homeTeam = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamRate[UID1].m_teamUID;
            roundInfo[Index - 1].m_awayTeam = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamRate[UID2].m_teamUID;
            roundInfo[Index - 1].m_homeTeamScore = Score1;
            roundInfo[Index - 1].m_awayTeamScore = Score2;
            roundInfo[Index - 1].m_winPitcher = winPitcher;
            roundInfo[Index - 1].m_losePitcher = losePicher;
            roundInfo[Index - 1].m_savePitcher = 0;
            roundInfo[Index - 1].m_result = true;
        }

        // Walks series 1 to 4 and stops at the first one not yet decided; a later series is then
        // rebuilt with rank slot 4 - seriesType and the team advancing from the previous series,
        // while an undecided series 1 is left as scheduled.
        for (int seriesType = 1; seriesType <= 4; seriesType++)
        {
            PostseasonAdvanceInfo tmpPostseasonInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.CalcSeriesAdvance( (SERIES_TYPE)seriesType );
            if (tmpPostseasonInfo.m_bSeriesEnd == false)
            {
                if (seriesType > (int)SERIES_TYPE.eST_WILD_CARD)
                {
                    tmpPostseasonInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.CalcSeriesAdvance((SERIES_TYPE)(seriesType - 1));
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.RestructureSeries((SERIES_TYPE)seriesType, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_PostSeasonRankTeam[4 - seriesType], tmpPostseasonInfo.m_uiAdvanceTeamUID);
                }

                break;
            }

            // Reaching series 4 without a break means every series is decided and the postseason
            // has ended.
            if (seriesType == 4)
            {
                bPostSeasonEnd = true;
            }
        }

        // In the league-result status an unfinished postseason is completed by
        // CalcPostseasonSimulation from the last recorded series; in a postseason stage the series
        // type simply follows the captured status.
        if (m_ePreLeagueStatus == E_LEAGUE_STATUS.eLS_LEAGUE_RESULT)
        {
            Debug.LogError("bPostSeasonEnd=" + bPostSeasonEnd);
            if (bPostSeasonEnd == false)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.CalcPostseasonSimulation(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_seriesType);
            }

        }
        else
        {
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonInfo.m_seriesType = (SERIES_TYPE)m_ePreLeagueStatus;
        }


        // The bracket is drawn last, after schedules, advancement and series type are settled,
        // because UpdatePostSeasonInfo reads all of them.
        UpdatePostSeasonInfo();




        return true;

        #endregion
    }
    #endregion


    public void TeamManageClick()
    {
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
    }
}
