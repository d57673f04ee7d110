/*
 * Drives a mission screen with two tabs: a list of the player's open daily and weekly missions
 * with a detail panel, and an emblem list whose entries can be equipped through server requests.
 * Start finds the level and network managers, registers this object as the network callback
 * target, loads the lookup tables and builds the mission tab. The emblem tab asks the server for
 * owned emblems on its first opening. Emblem and equip responses arrive through
 * OnReceiveServerMessage, which updates m_EmblemList or the player's personal info and rebuilds
 * the emblem grid. Each list row and detail view is a prefab clone placed under an NGUI grid.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Implements INetwork so the net manager can deliver server responses and connection events to
/// this screen once Start has passed it to SetInterface.
/// </summary>
public class MissionSceneManager : MonoBehaviourExtend, INetwork {

    //==============================================================
    //inspector 뷰
    #region Inspector
    [SerializeField]
    GameObject MissionEmblem_Effect_Element = null;
    [SerializeField]
    GameObject MissionEmblem_List_Element = null;
    [SerializeField]
    GameObject MissionProgress_ConditionElement = null;
    [SerializeField]
    GameObject MissionProgress_List_Element = null;
    [SerializeField]
    GameObject MissionProgress_MissionReward = null;

    [SerializeField]
    GameObject MissionGroup_Emblem = null;
    [SerializeField]
    UIButton MissionEmblem_Button_Active = null;
    [SerializeField]
    UIGrid MissionEmblem_EffectGrid = null;
    [SerializeField]
    UILabel MissionEmblem_EmblemDesc = null;
    [SerializeField]
    UILabel MissionEmblem_EmblemEffectTitle = null;
    [SerializeField]
    UILabel MissionEmblem_EmblemNotGetTitle = null;
    [SerializeField]
    UIScrollView MissionEmblem_List_ScrollView = null;
    [SerializeField]
    UIGrid MissionEmblem_List_Grid = null;
    [SerializeField]
    UILabel MissionEmblem_Mission = null;
    [SerializeField]
    UILabel MissionEmblem_MissionCount = null;
    [SerializeField]
    UILabel MissionEmblem_MissionReward = null;
    [SerializeField]
    UILabel MissionEmblem_Name = null;

    [SerializeField]
    GameObject MissionGroup_Progress = null;
    [SerializeField]
    UIGrid MissionProgress_ConditionGrid = null;
    [SerializeField]
    UILabel MissionProgress_Desc = null;
    [SerializeField]
    UILabel MissionProgress_Equip = null;
    [SerializeField]
    UIScrollView MissionProgress_List_ScrollView = null;
    [SerializeField]
    UIGrid MissionProgress_List_Grid = null;
    [SerializeField]
    UILabel MissionProgress_Name = null;
    [SerializeField]
    UIGrid MissionProgress_RewardGrid = null;

    /// <summary>
    /// Hidden in Start and not shown again anywhere in this class.
    /// </summary>
    [SerializeField]
    GameObject MissionEmblem_Button_SendMission = null;

    #endregion

    //==============================================================
    //필드
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    /// <summary>
    /// Start creates this empty.
    /// </summary>
    public Dictionary<int, Texture2D> m_MissionEmblemTextureList;   		        //각 문양들의 텍스쳐 리스트
    BEmblemMissionTBL m_BEmblemMissionTBL = null;                              //엠블럼 미션 TBL
    BEmblemTBL m_BEmblemTBL = null;                                            //엠블럼 TBL
    BMissionStringTBL m_BMissionStringTBL = null;                              //미션 String TBL
    BItemTBL m_BItemTBL = null;                                                //아이템 TBL
    BMissionConditionTypeTBL m_BMissionConditionTypeTBL = null;                //미션 조건 TBL
    BEmblemStatusTBL m_BEmblemStatusTBL = null;                                //엠블럼 효과 목록 TBL
    /// <summary>
    /// Keyed by the emblem-mission uid read from the server, and holds only emblems the server
    /// reported. ANS_MISSION_EMBLEM clears and refills it on every response, and SetEmblemList
    /// shows any table entry missing here as locked.
    /// </summary>
    Dictionary<int, MissionSceneEmblemData> m_EmblemList = null;         //플레이어의 엠블럼 리스트
    /// <summary>
    /// Set by SetSelectEmblem_Info and read by Button_ActiveEmblem; it stays null until an emblem
    /// has been selected.
    /// </summary>
    MissionSceneEmblemData m_SelectEmblemData = null;                    //선택된 엠블럼의 정보

    /// <summary>
    /// Holds the last tab passed to OnToggleMissionSceneTab.
    /// </summary>
    E_MISSION_SCENE_TAB m_MissionSceneTab = E_MISSION_SCENE_TAB.eMST_PROGRESSMISSION;
    bool m_bOpenedMission = false;                              //미션패널이 열린 것을 처리 했는가?
    /// <summary>
    /// Set on the first emblem tab click and not cleared anywhere in this class, so the emblem
    /// request goes out at most once for each instance of this screen.
    /// </summary>
    bool m_bSendEmblemPacket = false;                           //엠블럼 패킷 전송 여부

    /// <summary>
    /// Tabs of the screen; each value maps to one of the two root groups switched in
    /// OnToggleMissionSceneTab.
    /// </summary>
    enum E_MISSION_SCENE_TAB
    {
        eMST_PROGRESSMISSION, //진행중인 미션
        eMST_EMBLEM,          //엠블럼
    }

	/// <summary>
	/// Order matters here: the managers must be found and the tables loaded before InitUI, because
	/// building the mission list reads m_BMissionStringTBL and m_BItemTBL.
	/// </summary>
	void Start () {

        GameObject LevelManagerObj = GameObject.Find("LevelManager");

        if (LevelManagerObj)
        {
            LEVEL_MANAGER = LevelManagerObj.GetComponent<s_LevelManager>();
        }

        GameObject NetManagerObj = GameObject.Find("NetManager");

        if (NetManagerObj)
        {
            NETMANAGER = NetManagerObj.GetComponent<s_NetManager>();
            // From here on, responses for this connection are delivered to OnReceiveServerMessage
            // on this object.
            NETMANAGER.SetInterface(this);
        }
        LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);


        GlobalData.SetGameManager(this);

        // Each table is fetched with an "as" cast, so a table of a different type yields null, and
        // the first lookup on it would throw.
        m_BEmblemMissionTBL = GlobalData.GetTable(TBL_NAME.eTN_MISSION_EMBLEM_TBL) as BEmblemMissionTBL;
        m_BEmblemTBL = GlobalData.GetTable(TBL_NAME.eTN_EMBLEM_TBL) as BEmblemTBL;
        m_BMissionStringTBL = GlobalData.GetTable(TBL_NAME.eTN_MISSION_STRING_TBL) as BMissionStringTBL;
        m_BItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        m_BMissionConditionTypeTBL = GlobalData.GetTable(TBL_NAME.eTN_MISSION_CONDITION_TBL) as BMissionConditionTypeTBL;
        m_BEmblemStatusTBL = GlobalData.GetTable(TBL_NAME.eTN_EMBLEM_STATUS_TBL) as BEmblemStatusTBL;

        // Allocated before any request can be sent, so ANS_MISSION_EMBLEM can always clear
        // m_EmblemList.
        m_MissionEmblemTextureList = new Dictionary<int, Texture2D>();
        m_EmblemList = new Dictionary<int, MissionSceneEmblemData>();

        MissionEmblem_Button_SendMission.SetActive(false);

        InitUI();
	}

    void Update()
    {
    }

    /// <summary>
    /// Starts on the mission tab, hides both emblem effect titles until SetSelectEmblem_Info picks
    /// which one to show, fills the emblem description from common string 230213 and builds the
    /// mission list.
    /// </summary>
    void InitUI()
    {
        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.DEFAULT, "미션");

        OnToggleMissionSceneTab(E_MISSION_SCENE_TAB.eMST_PROGRESSMISSION);

        MissionEmblem_EmblemEffectTitle.gameObject.SetActive(false);
        MissionEmblem_EmblemNotGetTitle.gameObject.SetActive(false);
        MissionEmblem_EmblemDesc.text = BCommonStringTBL.GetStringG(230213);

        SetProgressMissionList();
    }

    /// <summary>
    /// Exactly one of the two group roots is active after this call; the tab's content is not
    /// rebuilt here.
    /// </summary>
    void OnToggleMissionSceneTab(E_MISSION_SCENE_TAB tab)
    {
        m_MissionSceneTab = tab;

        switch (tab)
        {
            case E_MISSION_SCENE_TAB.eMST_PROGRESSMISSION:
                MissionGroup_Progress.SetActive(true);
                MissionGroup_Emblem.SetActive(false);

                break;
            case E_MISSION_SCENE_TAB.eMST_EMBLEM:
                MissionGroup_Progress.SetActive(false);
                MissionGroup_Emblem.SetActive(true);

                break;
        }
    }

    #region Network

    /// <summary>
    /// The loading indicator is hidden for every message, including protocols this switch ignores.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        switch (pType)
        {
                
            case PROTOCAL_TYPE.A_MISSION_EMBLUM:                     
                this.ANS_MISSION_EMBLEM();
                break;
            case PROTOCAL_TYPE.A_MISSION_EMBLUM_EQUIP:
                this.ANS_MISSION_EMBLUM_EQUIP();
                break;
        }
    }

    /// <summary>
    /// 유저의 엠블럼 요청
    /// </summary>
    void REQ_MISSION_EMBLUM()
    {
        DebugLog("REQ_MISSION_EMBLUM");
        if (NETMANAGER.GetPacketLock())
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_EMBLUM);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// 유저의 엠블럼 응답
    /// </summary>
    void ANS_MISSION_EMBLEM()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        byte btEmblemCount = NETMANAGER.Read.ReadByte();
        m_EmblemList.Clear();

        for (byte i = 0; i < btEmblemCount; i++)
        {
            MissionSceneEmblemData emblemData = new MissionSceneEmblemData();

            // Both values are read before the table check, so a skipped unknown uid still consumes
            // its eight bytes and the next entry stays aligned.
            int uid = NETMANAGER.Read.ReadInt32();
            int nCount = NETMANAGER.Read.ReadInt32();

            BEmblemMissionData tempBEmblemData;
            if (!m_BEmblemMissionTBL.FindFromTBL(uid, out tempBEmblemData))
            {
                Debug.LogError("BEmblemMissionTBL find Error : " + uid);
                continue;
            }

            //네트워크에서 받아온 테이블은 server에서 한번 가공된 상태이기 때문에 Attributed를 시켜줄 필요가 없다.
            emblemData.m_EmblemData = tempBEmblemData;

            emblemData.m_nEmblemCount = nCount;

            emblemData.m_bLock = false;
            // Dictionary.Add throws on a key already present, so a uid repeated within one
            // response would stop this loop.
            m_EmblemList.Add(uid, emblemData);
        }

        // Rebuilds the grid even when no entry was accepted; every emblem then shows as locked.
        SetEmblemList();
    }

    /// <summary>
    /// 엠블럼 변경 요청
    /// </summary>
    void REQ_MISSION_EMBLUM_EQUIP(int nUID, int nLevel)
    {
        if (NETMANAGER.GetPacketLock())
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }
        DebugLog("UID : " + nUID + " Level : " + nLevel);

        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_EMBLUM_EQUIP);
        NETMANAGER.Write.Serialize(nUID);
        NETMANAGER.Write.Serialize(nLevel);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// 엠블럼 변경 응답
    /// </summary>
    void ANS_MISSION_EMBLUM_EQUIP()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        // All three fields are read before the result is checked, so the packet is fully consumed
        // even when the result is nonzero and nothing changes.
        byte btResult = NETMANAGER.Read.ReadByte();
        int nEmblumUID = NETMANAGER.Read.ReadInt32();
        byte btEmblumLevel = NETMANAGER.Read.ReadByte();

        if (btResult == 0)
        {
            DebugLog("nEmblumUID : " + nEmblumUID + " btEmblumLevel : " + btEmblumLevel);

            // The stored uid is compared against m_nRewardEmblemID in SetSelectEmblem_Info, which
            // is how the equipped emblem is recognized.
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nEmblemUID = nEmblumUID;
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btEmblemLevel = btEmblumLevel;

            // The grid is rebuilt so the new equipped state is reflected, then the team rate is
            // recalculated from the updated personal info.
            SetEmblemList();
            LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
        }
    }


    #endregion

    /// <summary>
    /// 선택한 엠블럼의 정보 출력
    /// </summary>
    /// <param name="data"></param>
    public void SetSelectEmblem_Info(MissionSceneEmblemData data)
    {
        // Stored before any lookup, so the selection changes even if the lookups below fail and
        // return early.
        m_SelectEmblemData = data;

        MissionEmblem_Name.text = m_BMissionStringTBL.GetString((uint)data.m_EmblemData.m_nMissionTitleID);

        BEmblemStatusData emblemStatus = null;
        EmblemData emblemData = null;
        // If the reward emblem is unknown, the text labels are cleared and the method returns; the
        // effect grid and the button keep their previous state.
        if (!m_BEmblemTBL.FindFromTBL((uint)data.m_EmblemData.m_nRewardEmblemID, out emblemData))
        {
            Debug.LogError("Failed Find Item + " + data.m_EmblemData.m_nRewardEmblemID);
            MissionEmblem_Name.text = string.Empty;
            MissionEmblem_Mission.text = string.Empty;
            MissionEmblem_MissionCount.text = string.Empty;
            MissionEmblem_MissionReward.text = string.Empty;
            return;
        }

        //그리드에 있는 정보들 삭제
        Utility.ClearGridList(MissionEmblem_EffectGrid);

        //엠블럼 효과 출력(1레벨 보유 시 획득하지 않았다 표시)
        if (data.m_bLock)
        {
            MissionEmblem_EmblemEffectTitle.gameObject.SetActive(false);
            MissionEmblem_EmblemNotGetTitle.gameObject.SetActive(true);
        }
        else if (data.m_btEmblemLevel == 1 && data.m_nEmblemCount < data.m_EmblemData.m_nClearCondition[data.m_btEmblemLevel - 1])
        {
            MissionEmblem_EmblemEffectTitle.gameObject.SetActive(false);
            MissionEmblem_EmblemNotGetTitle.gameObject.SetActive(true);
        }
        else
        {
            MissionEmblem_EmblemEffectTitle.gameObject.SetActive(true);
            MissionEmblem_EmblemNotGetTitle.gameObject.SetActive(false);
            // One row is made for each positive entry in the status array of the current level,
            // named by its index as an EMBLEM_STATUS. For example, m_Status {0, 5, 0, 2} produces
            // two rows, "+5" and "+2".
            if (m_BEmblemStatusTBL.FindFromTBL(emblemData.m_nStatusID[data.m_btEmblemLevel - 1], out emblemStatus))
            {
                for (int i = 0; i < emblemStatus.m_Status.Length; i++)
                {
                    if (emblemStatus.m_Status[i] > 0)
                    {
                        GameObject EmblemEffect = Instantiate(MissionEmblem_Effect_Element) as GameObject;

                        Transform effectName = null;
                        if (null != (effectName = EmblemEffect.transform.FindChild("Effect_Element_Name")))
                        {
                            effectName.GetComponent<UILabel>().text = m_BEmblemStatusTBL.GetStatusName((EMBLEM_STATUS)i);
                        }
                        Transform effectValue = null;
                        if (null != (effectValue = EmblemEffect.transform.FindChild("Effect_Element_Value")))
                        {
                            effectValue.GetComponent<UILabel>().text = string.Format("+{0}", emblemStatus.m_Status[i]);
                        }

                        // The grid's repositionNow flag has UIGrid lay out its children again, so
                        // this first position is replaced by the grid's layout.
                        EmblemEffect.transform.localPosition = MissionEmblem_EffectGrid.transform.localPosition;
                        EmblemEffect.transform.parent = MissionEmblem_EffectGrid.transform;
                        EmblemEffect.transform.localScale = Vector3.one;

                        MissionEmblem_EffectGrid.repositionNow = true;
                    }
                }
            }
        }


        //미션 정보 출력
        int nCurClear = data.m_nEmblemCount;
        int nNextClear = -1;
        int nRewardLevel = -1;
        for (int i = 0; i < data.m_EmblemData.m_nClearCondition.Length; i++)
        {
            if (data.m_nEmblemCount < data.m_EmblemData.m_nClearCondition[i])
            {
                nNextClear = data.m_EmblemData.m_nClearCondition[i];
                nRewardLevel = i;
                break;
            }
        }
        // With count 60 and those thresholds, no threshold is greater, so the last one (50) is
        // shown as "(60/50)" and nRewardLevel stays -1.
        if (nNextClear == -1)
        {
            nNextClear = data.m_EmblemData.m_nClearCondition[data.m_EmblemData.m_nClearCondition.Length - 1];
        }

        MissionEmblem_MissionCount.text = string.Format("({0}/{1})", nCurClear, nNextClear);
        // The mission objective string is a format string whose {0} receives the next threshold.
        MissionEmblem_Mission.text = string.Format(m_BMissionStringTBL.GetString((uint)data.m_EmblemData.m_nMissionObjectID), nNextClear);

        // -1 means every threshold is met, so the fixed completion text is shown instead of a
        // reward.
        if (nRewardLevel == -1)
        {
            MissionEmblem_MissionReward.text = "승급 완료";
        }
        else
        {
            ItemInfo tempInfo = null;

            // On a failed lookup the method returns here, leaving the reward label, the equip
            // label and the button as they were.
            if (!m_BItemTBL.FindFromTBL((uint)emblemData.m_nReward_ItemId[nRewardLevel], out tempInfo))
            {
                Debug.LogError("Failed Find Item TBL : " + data.m_EmblemData.m_nRewardEmblemID);
                return;
            }

            string levelupMessage = string.Empty;
            // The promotion prefix, numbered nRewardLevel + 1, is added for every reward level
            // except the last threshold's.
            if (nRewardLevel != data.m_EmblemData.m_nClearCondition.Length - 1)
            {
                levelupMessage = string.Format("엠블럼{0}로 승급^&", nRewardLevel + 1);
            }
            string rewardMessage = string.Empty;
            // Cash and point rewards show the count with a fixed unit word; any other category
            // shows "name x count".
            if (tempInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH)
            {
                rewardMessage = string.Format("{0} 스타", emblemData.m_nReward_ItemCount[nRewardLevel]);
            }
            else if (tempInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
            {
                rewardMessage = string.Format("{0} 골드", emblemData.m_nReward_ItemCount[nRewardLevel]);
            }
            else
            {
                rewardMessage = string.Format("{0} x {1}", tempInfo.ItemName, emblemData.m_nReward_ItemCount[nRewardLevel]);
            }
            MissionEmblem_MissionReward.text = Utility.GetLinePeedText(levelupMessage + rewardMessage);
        }

        // Cleared first so the equipped label appears only when the second branch below matches.
        MissionProgress_Equip.text = string.Empty;
        // Button priority: locked is disabled; the currently equipped emblem and level shows the
        // equipped label and is disabled; a count at or above the current level's threshold is
        // enabled; anything else is disabled.
        if (data.m_bLock)
        {
            MissionEmblem_Button_Active.enabled = false;
            MissionEmblem_Button_Active.SetState(UIButtonColor.State.Disabled, true);
        }
        else if (data.m_EmblemData.m_nRewardEmblemID == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nEmblemUID
            && data.m_btEmblemLevel == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btEmblemLevel)
        {
            MissionProgress_Equip.text = "장착중";
            MissionEmblem_Button_Active.enabled = false;
            MissionEmblem_Button_Active.SetState(UIButtonColor.State.Disabled, true);
        }
        else if (data.m_nEmblemCount >= data.m_EmblemData.m_nClearCondition[data.m_btEmblemLevel - 1])
        {
            MissionEmblem_Button_Active.enabled = true;
            MissionEmblem_Button_Active.SetState(UIButtonColor.State.Normal, true);
        }
        else
        {
            MissionEmblem_Button_Active.enabled = false;
            MissionEmblem_Button_Active.SetState(UIButtonColor.State.Disabled, true);
        }
    }
    
    /// <summary>
	/// 일일미션 띄우기
	/// </summary>
    void SetProgressMissionList()
    {
        int nAddIndex = 0;
        Color addLabelColor = new Color();
        for (int i = 0; i < 6; i++)
        {
            CDailyMission tempDailyMission = GlobalData.GetLevelManager().m_MissionManager.GetDailyMission((uint)i);

            //DailyMission이 null일 경우 해당 Index는 미션 정보가 없음
            if (tempDailyMission == null) continue;
            //DailyMission 정보가 없거나
            if (tempDailyMission.m_bDailyEnable == false) continue;
            //DailyMission 수행 완료 된건 호출 하면 안되
            if (tempDailyMission.m_bDailyComplete == true) continue;

            // Even indices get alpha 100/255 (about 0.39); odd indices get 1/20 (0.05).
            if (nAddIndex % 2 == 0)
            {
                addLabelColor = new Color(0f, 0f, 0f, 100f / 255f);
            }
            else
            {
                addLabelColor = new Color(0f, 0f, 0f, 255f / 255f / 20f);
            }
            bool bIsFirstList = false;
            // Only slot 0 fills the detail panel and is flagged as first, and only if it passed
            // the filters above.
            if (i == 0)
            {
                bIsFirstList = true;
                SetProgressMissionInfo(tempDailyMission);
            }
            if (tempDailyMission.m_MissionInfo.m_MissionType == (uint)E_MISSION_TYPE.DAILY)
            {
                AddProgressMissionList(tempDailyMission, addLabelColor, bIsFirstList);
            }
            nAddIndex++;
        }
        for (int i = 0; i < 6; i++)
        {
            CDailyMission tempDailyMission = GlobalData.GetLevelManager().m_MissionManager.GetDailyMission((uint)i);

            //DailyMission이 null일 경우 해당 Index는 미션 정보가 없음
            if (tempDailyMission == null) continue;
            //DailyMission 정보가 없거나
            if (tempDailyMission.m_bDailyEnable == false) continue;
            //DailyMission 수행 완료 된건호출 하면 안되
            if (tempDailyMission.m_bDailyComplete == true) continue;

            if (nAddIndex % 2 == 0)
            {
                addLabelColor = new Color(0f, 0f, 0f, 100f / 255f);
            }
            else
            {
                addLabelColor = new Color(0f, 0f, 0f, 255f / 255f / 20f);
            }
            // Incremented before the type check, so daily slots seen in this pass also shift the
            // parity for the weekly rows after them.
            nAddIndex++;
            if (tempDailyMission.m_MissionInfo.m_MissionType == (uint)E_MISSION_TYPE.WEEKLY)
            {
                AddProgressMissionList(tempDailyMission, addLabelColor, false);
            }
        }
    }


    /// <summary>
    /// 미션 하나씩 List에 추가
    /// </summary>
    /// <param name="mission"></param>
    void AddProgressMissionList(CDailyMission mission, Color bgColor, bool _bFirstList)
    {

        
        GameObject MissionElement = Instantiate(MissionProgress_List_Element) as GameObject;

        MissionProgressElement proElement = MissionElement.GetComponent<MissionProgressElement>();

        proElement.InitMissionProgressElement(this, mission, bgColor, _bFirstList);

        MissionElement.transform.localPosition = MissionProgress_List_Grid.transform.localPosition;
        MissionElement.transform.parent = MissionProgress_List_Grid.transform;
        MissionElement.transform.localScale = Vector3.one;

        MissionProgress_List_Grid.repositionNow = true;    
    }

    /// <summary>
    /// 엠블럼 정보 List에 추가
    /// </summary>
    void SetEmblemList()
    {
        Utility.ClearGridList(MissionEmblem_List_Grid);

        bool bFirst = true;
        // Rows follow the table's enumeration order, so the first-flagged row is the table's first
        // entry.
        foreach (var emblemTBL in m_BEmblemMissionTBL.GetEmblemMissionTBL())
        {
            MissionSceneEmblemData data = null;

            GameObject MissionElement = Instantiate(MissionEmblem_List_Element) as GameObject;

            if (m_EmblemList.ContainsKey(emblemTBL.Key))
            {
                data = m_EmblemList[emblemTBL.Key];
            }
            else
            {
                data = new MissionSceneEmblemData();
                data.m_EmblemData = emblemTBL.Value;
                data.m_bLock = true;
                data.m_nEmblemCount = 0;
            }

            MissionEmblemElement emblemElement = MissionElement.GetComponent<MissionEmblemElement>();
            emblemElement.InitEmblemElement(this, data, m_BEmblemTBL, bFirst);

            if (bFirst)
            {
                bFirst = false;
            }

            MissionElement.transform.localPosition = MissionEmblem_List_Grid.transform.localPosition;
            MissionElement.transform.parent = MissionEmblem_List_Grid.transform;
            MissionElement.transform.localScale = Vector3.one;

            MissionEmblem_List_Grid.repositionNow = true;    
        }

        // The arguments evaluate to 156 and 24.
        MissionEmblem_List_ScrollView.ResetScrollPosotion((360f/2f) - (48f/2f), 24f);

        //Mission 성공 리스트 초기화(놋치 클리어 시)
        GlobalData.GetLevelManager().m_MissionManager.m_MissionSuccessList.Clear();
    }

    /// <summary>
    /// 진행중인 미션 클릭 시 해당 정보로 변경
    /// </summary>
    /// <param name="mission"></param>
    public void SetProgressMissionInfo(CDailyMission mission)
    {
        //미션 이름
        MissionProgress_Name.text = m_BMissionStringTBL.GetString(mission.m_MissionInfo.m_MissionTitleUID);

        //미션 성공 조건
        Utility.ClearGridList(MissionProgress_ConditionGrid);
        for (int i = 0; i < mission.m_MissionInfo.m_MissionConditionType.Length; i++)
        {
            // Condition slots with a type of 0 or less are skipped.
            if (mission.m_MissionInfo.m_MissionConditionType[i] <= 0)
            {
                continue;
            }
            GameObject MissionCondition = Instantiate(MissionProgress_ConditionElement) as GameObject;

            Transform effectName = null;
            if (null != (effectName = MissionCondition.transform.FindChild("ConditionElement_Desc")))
            {
                // Each condition row uses the mission's sub-title format string with that
                // condition's target value in {0}.
                effectName.GetComponent<UILabel>().text =
                    string.Format(
                                    m_BMissionStringTBL.GetString(mission.m_MissionInfo.m_MissionSubTitleUID),
                                    mission.m_MissionInfo.m_MissionConditionValue[i]);
            }

            //미션 설명
            MissionProgress_Desc.text = m_BMissionStringTBL.GetString(mission.m_MissionInfo.m_MissionDescUID);

            // The current progress comes from the mission manager for this condition type. With
            // current 2 and target 5, the row reads "2/5".
            uint currentValue = GlobalData.GetLevelManager().
                                m_MissionManager.
                                GetMissionEnvironmentValue((E_MISSION_NEW_CONDITION_TYPE)mission.m_MissionInfo.m_MissionConditionType[i]);

            Transform effectValue = null;
            if (null != (effectValue = MissionCondition.transform.FindChild("ConditionElement_Count")))
            {
                effectValue.GetComponent<UILabel>().text = string.Format("{0}/{1}", currentValue, mission.m_MissionInfo.m_MissionConditionValue[i]);
            }

            MissionCondition.transform.localPosition = MissionProgress_ConditionGrid.transform.localPosition;
            MissionCondition.transform.parent = MissionProgress_ConditionGrid.transform;
            MissionCondition.transform.localScale = Vector3.one;

            MissionProgress_ConditionGrid.repositionNow = true;
        }

        //보상 정보
        Utility.ClearGridList(MissionProgress_RewardGrid);
        // m_RewardValue is indexed in parallel with m_RewardUID; reward IDs missing from the item
        // table are skipped without a row.
        for (int i = 0; i < mission.m_MissionInfo.m_RewardUID.Length; i++)
        {
            ItemInfo itemInfo = null;

            if (!m_BItemTBL.FindFromTBL(mission.m_MissionInfo.m_RewardUID[i], out itemInfo))
            {
                continue;
            }

            GameObject MissionRemindElement = Instantiate(MissionProgress_MissionReward) as GameObject;

            string rewardMessage = string.Empty;
            // Point and cash rewards show the amount followed by a common string unit; other items
            // show "name x amount".
            if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
            {
                rewardMessage = string.Format("{0} {1}", mission.m_MissionInfo.m_RewardValue[i], BCommonStringTBL.GetStringG(220744));
            }
            else if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH)
            {
                rewardMessage = string.Format("{0} {1}", mission.m_MissionInfo.m_RewardValue[i], BCommonStringTBL.GetStringG(220745));
            }
            else
            {
                rewardMessage = string.Format("{0} x {1}", itemInfo.ItemName, mission.m_MissionInfo.m_RewardValue[i]);
            }
            Transform effectName = null;
            if (null != (effectName = MissionRemindElement.transform.FindChild("MissionProgress_MissionReward_Label")))
            {
                effectName.GetComponent<UILabel>().text = rewardMessage;
            }

            MissionRemindElement.transform.localPosition = MissionProgress_RewardGrid.transform.localPosition;
            MissionRemindElement.transform.parent = MissionProgress_RewardGrid.transform;
            MissionRemindElement.transform.localScale = Vector3.one;

            MissionProgress_RewardGrid.repositionNow = true;
        }
    }

    #region UnityUIButtonFunc

    /// <summary>
    /// 진행 중인 미션 버튼
    /// </summary>
    public void Button_Toggle_ProgressMission()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        OnToggleMissionSceneTab(E_MISSION_SCENE_TAB.eMST_PROGRESSMISSION);
    }

    /// <summary>
    /// 엠블럼 버튼
    /// </summary>
    public void Button_Toggle_Emblem()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        OnToggleMissionSceneTab(E_MISSION_SCENE_TAB.eMST_EMBLEM);

        //엠블럼 리스트를 누를 때 마다 전송하게 하지 않는다.
        if (m_bSendEmblemPacket == false)
        {
            m_bSendEmblemPacket = true;
            this.REQ_MISSION_EMBLUM();
        }
    }

    /// <summary>
    /// 엠블럼 장착 버튼
    /// </summary>
    public void Button_ActiveEmblem()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        //선택된 엠블럼 정보가 없는 경우
        if (m_SelectEmblemData == null)
        {
            return;
        }

        //엠블럼 획드하지 않은 경우
        if (m_SelectEmblemData.m_bLock == true)
        {
            return;
        }

        //선택된 엠블럼 UID값으로 전송
        this.REQ_MISSION_EMBLUM_EQUIP(m_SelectEmblemData.m_EmblemData.m_nRewardEmblemID, m_SelectEmblemData.m_btEmblemLevel);
    }

    public void Button_SendMission()
    {
    }

    /// <summary>
    /// 팀 관리 화면으로 이동
    /// </summary>
    public void Button_TeamManagement()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
    }

    #endregion

    /// <summary>
    /// 뒤로가기 버튼 클릭 시 이벤트 정의
    /// </summary>
    /// <returns></returns>
    public override bool OnBackButton()
    {
        return true;
    }

    /// <summary>
    /// 뒤로가기 버튼
    /// </summary>
    public void Button_Back()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
        GlobalData.GetLevelManager().PopScene(true, false);
    }

    /// <summary>
    /// GetClassType 기본 타입
    /// </summary>
    /// <returns>클래스 타입</returns>
    public override int GetClassType()
    {
        return (int)E_CLASS_TYPE.MISSION_MANAGER;
    }

    public void OnConnectServer()
    {

    }

    public void OnDisconnectServer()
    {

    }

    #region Debug
    /// <summary>
    /// The body is empty, so the DebugLog calls above produce no output.
    /// </summary>
    void DebugLog(string str)
    {
    }
    #endregion
}
