/*
 * Runs the promotion-mode character selection scene. Start finds the level and network managers,
 * registers this scene as the network callback target, and asks the server for the promotion slot
 * list. Requests go out through the REQ_ methods, which write a packet and usually raise the
 * loading overlay. Answers come back through OnReceiveServerMessage, which sends each protocol
 * type to its ANS_ or EVENT_ handler. Each handler reads its payload from NETMANAGER.Read in wire
 * order, writes the results into the promotion info and character data in the level manager's data
 * storage, then refreshes m_SceneUI or changes scene.
 */
using UnityEngine;

/// <summary>
/// Implements INetwork so the net manager can call back into it. Every handler uses LEVEL_MANAGER
/// or NETMANAGER, and those are only assigned in Start, so the handlers depend on Start having run.
/// </summary>
public class PromotionSelectCharacterScene : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Public on a MonoBehaviour, so Unity serializes it. The handlers call Initialize,
    /// InitializeSlot and OnMakeCardEffect on it, and they read and set its slot selection state.
    /// </summary>
    public PromotionSelectCharacterSceneUI m_SceneUI;
    ChallengeManager m_Mgr;
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    /// <summary>
    /// When true, the next select answer shows the fixed-character notice instead of pushing the
    /// promotion main scene. ANS_PROMOTION_SELECT sets it back to false whenever it reaches its
    /// end.
    /// </summary>
    public bool m_bFixedREQinfo = false;

    // Use this for initialization
    void Start()
    {
        GlobalData.g_LODObject = GameObject.Find("UI Camera");

        //레벨 매니저 스크립트 할당
        GameObject objLevelManager = GameObject.Find("LevelManager");
        // GameObject converts to bool, so if the object is missing the assignment is skipped and
        // LEVEL_MANAGER stays null.
        if (objLevelManager)
        {
            LEVEL_MANAGER = objLevelManager.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.PromotionSelectCharacter);
        }

        //네트워크 매니져 처리.
        GameObject objNetManager = GameObject.Find("NetManager");
        if (objNetManager)
        {
            NETMANAGER = objNetManager.GetComponent<s_NetManager>();
            // The interface is registered before any packet is sent, so the server's answers reach
            // OnReceiveServerMessage on this scene.
            NETMANAGER.SetInterface(this);
        }

        // Sends an N_GAME_SCENE packet carrying one byte. Every write sequence here is framed by
        // SerializeStart and SerializeEnd.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)11);
        NETMANAGER.Write.SerializeEnd();

        BGMManager.Instance.SetBGM(E_BGM.eBGM_PROMOTION);

        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.PROMOTION, "육성 모드 - 선수 선택");

        // 글로벌 데이터에 매니져 등록
        GlobalData.SetLevelManager(LEVEL_MANAGER);

        // 글로벌 매니저 등록 : NetWork Data CallBack 처리
        GlobalData.SetGameManager(this);

        //슬롯 유저 정보 요청.  데이터를 받은 후에 UI 초기화
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_SLOT_LIST);
        NETMANAGER.Write.SerializeEnd();

        // The user waits behind the overlay until ANS_PROMOTION_SLOT_LIST hides it and builds the
        // slot UI.
        GameUI.ActiveLoadingUI(true);
    }

    /// <summary>
    /// Reports this scene's SCENE_CLASS_TYPE value as an int.
    /// </summary>
    public override int GetClassType()
    {
        return (int)SCENE_CLASS_TYPE.PromotionSelectCharacter;
    }

    /// <summary>
    /// With no slot selected, it returns true only when the promotion info's m_bEnterMainScene is
    /// set. Otherwise it pushes the main menu scene and returns false. With a slot selected, it
    /// re-initializes the scene UI and returns false.
    /// </summary>
    public override bool OnBackButton()
    {
        if (m_SceneUI.m_bSelectSlot == false)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_bEnterMainScene)
            {
                return true;
            }

            GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
        }
        else
            m_SceneUI.Initialize();

        return false;
    }

    /// <summary>
    /// Dispatches by protocol type and ignores any type not listed. Each handler expects the read
    /// position to be at the start of its own payload.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_PROMOTION_SELECT: ANS_PROMOTION_SELECT(); break;
            case PROTOCAL_TYPE.A_PROMOTION_SLOT_LIST: ANS_PROMOTION_SLOT_LIST(); break;
            case PROTOCAL_TYPE.A_PROMOTION_OPEN_SLOT: ANS_PROMOTION_OPEN_SLOT(); break;
            case PROTOCAL_TYPE.A_PROMOTION_DELETE_CHARACTER: ANS_PROMOTION_DELETE_CHARACTER(); break;
            case PROTOCAL_TYPE.A_PROMOTION_BUILD_CARD: ANS_PROMOTION_BUILD_CARD(); break;
            case PROTOCAL_TYPE.E_PROMOTION_BUILD_CARDINFO: EVENT_PROMOTION_BUILD_CARDINFO(); break;
        }
    }

    public void OnConnectServer()
    {

    }

    public void OnDisconnectServer()
    {

    }

    /// <summary>
    /// The slot is cast to one byte before it is sent. Unlike the other requests, no loading
    /// overlay is raised here. The reply is handled by ANS_PROMOTION_SELECT.
    /// </summary>
    public void REQ_PROMOTION_SELECT(int nSlot)
    {
        Debug.Log(string.Format("R_PROMOTION_SELECT ({0})", nSlot));
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_SELECT);
        NETMANAGER.Write.Serialize((byte)nSlot);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Rebuilds the selected promotion character from the answer. Every field is read strictly in
    /// wire order, including values that are never used, because skipping one read would shift
    /// every field after it.
    /// </summary>
    public void ANS_PROMOTION_SELECT()
    {
        // The overlay is hidden first, so it is cleared even when the handler returns early below.
        GameUI.ActiveLoadingUI(false);

        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.ResetData();

        int nSlot = NETMANAGER.Read.ReadByte();
        byte btFixedFlag = NETMANAGER.Read.ReadByte();
        int nPlayerUID = NETMANAGER.Read.ReadInt32();
        string szPlayerName = NETMANAGER.Read.ReadString();
        int nPosition = NETMANAGER.Read.ReadByte();
        int nHand = NETMANAGER.Read.ReadByte();
        int nBackNum = NETMANAGER.Read.ReadByte();
        int nBodyUID = NETMANAGER.Read.ReadInt32();
        int nShirtStyle = NETMANAGER.Read.ReadByte();
        int nPantsStyle = NETMANAGER.Read.ReadByte();
        byte btRace = NETMANAGER.Read.ReadByte();
        int nMotionUID = NETMANAGER.Read.ReadInt32();
        int nExPartsUID = NETMANAGER.Read.ReadInt32();

        int nTrainingPoint = NETMANAGER.Read.ReadInt32();
        byte btTrainingType = NETMANAGER.Read.ReadByte();
        byte btTrainingLevel = NETMANAGER.Read.ReadByte();
        int nTrainingTime = NETMANAGER.Read.ReadInt32();

        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot = nSlot;

        PromotionCharacterData characterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true);
        // If no character data is found, the handler returns here. The rest of the payload stays
        // unread and the scene does not change.
        if (characterData == null)
            return;

        characterData.IsFixed = (btFixedFlag == 1) ? true : false;

        // Part UIDs arrive as index/value pairs. The array is sized by the pair count, so every
        // received index has to be below that count.
        int nPartsCount = NETMANAGER.Read.ReadByte();
        uint[] uParts = new uint[nPartsCount];
        for (int i = 0; i < nPartsCount; i++)
        {
            int nPartsIndex = NETMANAGER.Read.ReadByte();
            uParts[nPartsIndex] = (uint)NETMANAGER.Read.ReadInt32();
        }

        // The counter is reused for a second list: index/value byte pairs of added stats, written
        // straight into the current character's nAddStat.
        nPartsCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nPartsCount; i++)
        {
            int nPartsIndex = NETMANAGER.Read.ReadByte();
            int nAddStatValue = NETMANAGER.Read.ReadByte();
            characterData.GetCurrentCharacterData().nAddStat[nPartsIndex] = nAddStatValue;
        }

        int nSeasonNumber = NETMANAGER.Read.ReadByte();
        int nSeasonLevel = NETMANAGER.Read.ReadByte();

        // The season, round, series, checkpoint and condition bytes are read here but stored
        // further down, after the character has been loaded.
        int nRoundNumber = NETMANAGER.Read.ReadByte();
        int nSeriesType = NETMANAGER.Read.ReadByte();
        int nSeriesRank = NETMANAGER.Read.ReadByte();
        byte btMySlotIndex = NETMANAGER.Read.ReadByte();
        byte btCheckPoint = NETMANAGER.Read.ReadByte();
        byte btMyCondition = NETMANAGER.Read.ReadByte();

        // All three season records are replaced with new PlayerRecord objects before the list is
        // applied, so any record the server leaves out reads as a fresh one. nModeType picks one
        // of the three records and nRecordType picks the entry inside it.
        int nResetCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < 3; i++)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[i] = new PlayerRecord();
        }
        for (int i = 0; i < nResetCount; i++)
        {
            int nModeType = NETMANAGER.Read.ReadByte();
            int nRecordType = NETMANAGER.Read.ReadByte();
            int nRecordData = NETMANAGER.Read.ReadInt32();
            GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[nModeType].m_Record[nRecordType] = nRecordData;
        }

        characterData.GetCurrentCharacterData().nSlot = nSlot;
        // The card UID is derived from the slot: slot 5 gives 90000005. ANS_PROMOTION_SLOT_LIST
        // and EVENT_PROMOTION_BUILD_CARDINFO derive the same value from the slot.
        characterData.GetCurrentCharacterData().nPlayerCardUID = (uint)(90000000 + nSlot);
        characterData.GetCurrentCharacterData().nBodyUID = (uint)nBodyUID;
        characterData.GetCurrentCharacterData().szName = szPlayerName;
        characterData.GetCurrentCharacterData().nPosition = nPosition;
        characterData.GetCurrentCharacterData().nHand = nHand;
        characterData.GetCurrentCharacterData().nBackNumber = nBackNum;
        characterData.GetCurrentCharacterData().nShirtStyle = nShirtStyle;
        characterData.GetCurrentCharacterData().nPantsStyle = nPantsStyle;
        characterData.GetCurrentCharacterData().nRace = btRace;
        characterData.GetCurrentCharacterData().nMotionUID = (uint)nMotionUID;
        characterData.GetCurrentCharacterData().nExPartsUID = (uint)nExPartsUID;

        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningPoint = nTrainingPoint;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningType = btTrainingType;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btTraningLevel = btTrainingLevel;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nTraningTime = nTrainingTime;
        // Stores the moment this packet was processed next to the training time that came with it.
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.fTrainingPacketStartTime = RealTime.time;
        // True only for the three batter promotion slots; every other slot gets false.
        characterData.GetCurrentCharacterData().bBatter = (nSlot == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_01 || nSlot == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_02 || nSlot == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_03) ? true : false;
        characterData.GetCurrentCharacterData().nPartsUID = uParts;
        // Load is called after all the fields above are set, because it takes the filled current
        // character data as its input.
        characterData.Load(characterData.GetCurrentCharacterData());

        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber = nSeasonNumber;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel = nSeasonLevel;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber = nRoundNumber;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType = nSeriesType;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesRank = nSeriesRank;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex = btMySlotIndex;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btCheckPoint = btCheckPoint;
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMyCondition = btMyCondition;

        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nOrignalBatOrder = -1;//육성 모드로 선수 상태에 의해 타선 번호가 바뀌는것을 막는다.
        

        // The count is one byte, so at most 255 ranking rows can arrive.
        byte btTeamRecordCount = NETMANAGER.Read.ReadByte();

        // 순위 정보
        GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList = new System.Collections.Generic.List<LeagueTeamRanking>();
        for (int i = 0; i < btTeamRecordCount; ++i )
        {
            LeagueTeamRanking rTeamRanking = new LeagueTeamRanking();

            byte btPreviousRank = NETMANAGER.Read.ReadByte();   // 이전 순위
            byte btTeamID = NETMANAGER.Read.ReadByte();         // 랭킹 팀 ID
            byte btWin = NETMANAGER.Read.ReadByte();            // 승수
            byte btLose = NETMANAGER.Read.ReadByte();           // 패수
            byte btDraw = NETMANAGER.Read.ReadByte();           // 무승부
            short sConsecutive = NETMANAGER.Read.ReadInt16();   // 연승

            // Only the row whose team ID equals Utility.GetTeamUID of the player's team plus one
            // gets m_teamUID. For example, a GetTeamUID result of 2 matches team ID 3.
            if (btTeamID == (byte)(Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1))
            {
                rTeamRanking.m_teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
            }

            rTeamRanking.m_PrevRank = (int)btPreviousRank;
            rTeamRanking.m_team = (KBO_TEAM)btTeamID;
            rTeamRanking.m_Record.m_Win = btWin;
            rTeamRanking.m_Record.m_Lose = btLose;
            rTeamRanking.m_Record.m_Draw = btDraw;
            rTeamRanking.m_Successive = sConsecutive;

            GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList.Add(rTeamRanking);
        }

        // If no ranking rows were received, a placeholder table is built. Each team ID from 0 up
        // to, but not including, eKT_LEAGUE_MAX gets two rows, with m_PrevRank 1 and 2 and every
        // record count at zero.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList.Count == 0)
        {
            for (int i = 0; i < (byte)KBO_TEAM.eKT_LEAGUE_MAX; ++i)
            {
                for (int j = 1; j <= 2; ++j)
                {
                    LeagueTeamRanking rTeamRanking = new LeagueTeamRanking();

                    byte btTeamID = (byte)i;         // 랭킹 팀 ID

                    if (btTeamID == (byte)(Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1))
                    {
                        rTeamRanking.m_teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
                    }

                    rTeamRanking.m_PrevRank = (int)j;
                    rTeamRanking.m_team = (KBO_TEAM)btTeamID;
                    rTeamRanking.m_Record.m_Win = 0;
                    rTeamRanking.m_Record.m_Lose = 0;
                    rTeamRanking.m_Record.m_Draw = 0;
                    rTeamRanking.m_Successive = 0;

                    GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.mTeamRecordList.Add(rTeamRanking);
                }
            }
        }

        // Position values arrive as index/value byte pairs written into btPositionValue. The pitch
        // values that follow use the same shape.
        byte uPositionCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < uPositionCount; ++i)
        {
            byte btPositionIndex = NETMANAGER.Read.ReadByte();
            byte btValue = NETMANAGER.Read.ReadByte();
            
            // Each received value is raised by one and capped at 100: 0 becomes 1, and 99 or 150
            // becomes 100. Because btValue is a byte, a received 255 wraps to 0 and is stored as
            // 0.
            ++btValue;
            if (btValue >= 100)
                btValue = 100;

            characterData.GetCurrentCharacterData().btPositionValue[btPositionIndex] = btValue;
        }

        byte uPitchCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < uPitchCount; ++i)
        {
            byte btPitchIndex = NETMANAGER.Read.ReadByte();
            byte btValue = NETMANAGER.Read.ReadByte();

            ++btValue;
            if (btValue >= 100)
                btValue = 100;

            characterData.GetCurrentCharacterData().btPitchValue[btPitchIndex] = btValue;
        }

        // Item part IDs are collected in received order. ResetItemStat clears the previous item
        // stats before SetEquipItem applies these.
        byte btItemCount = NETMANAGER.Read.ReadByte();
        int[] nItemParts = new int[btItemCount];
        for (int i = 0; i < btItemCount; i++)
        {
            nItemParts[i] = NETMANAGER.Read.ReadInt32();
        }

        characterData.ResetItemStat();
        characterData.SetEquipItem(nItemParts);

        // Walks every stat from C_STAMINA up to, but not including, MAX.
        for (PLAYERCARD_ADD_STAT pcads = PLAYERCARD_ADD_STAT.C_STAMINA; pcads < PLAYERCARD_ADD_STAT.MAX; ++pcads)
        {
            // 캐릭터 데이터 수치를 card data 에 적용
            characterData.GetPlayerCard().AddStatus(pcads,
                characterData.GetTotalAddStat(pcads));
        }

        // 신규 경험치 계산기에 의한 다른 로직
        characterData.UpdatePlayerCardGrade();

        // Normally the promotion main scene is deleted and then pushed again. When m_bFixedREQinfo
        // is set, the user stays on this scene and sees the fixed notice instead.
        if (m_bFixedREQinfo == false)
        {
            LEVEL_MANAGER.DeleteScene(GameScene.PromotionMainScene);
            LEVEL_MANAGER.PushScene(GameScene.PromotionMainScene);
        }
        else
            m_SceneUI.goFixedNotify.ShowWindow(true);
        
        m_bFixedREQinfo = false;
    }

    /// <summary>
    /// Reloads the slot data from two lists: first the open slot indices, then the details of each
    /// slot. ResetSlotData runs first, so slots missing from this answer do not carry over from an
    /// earlier one.
    /// </summary>
    public void ANS_PROMOTION_SLOT_LIST()
    {
        GameUI.ActiveLoadingUI(false);

        LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.ResetSlotData();

        int nSlotListCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nSlotListCount; i++)
        {
            int nSlotIndex = NETMANAGER.Read.ReadByte();
            LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.AddSlot(nSlotIndex);
            Debug.Log(string.Format("Promotion Slot : {0}", nSlotIndex));
        }

        nSlotListCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nSlotListCount; i++)
        {
            byte btSlotIndex = NETMANAGER.Read.ReadByte();
            int nPlayerUID = NETMANAGER.Read.ReadInt32();
            string szPlayerName = NETMANAGER.Read.ReadString();
            byte btPlayerPos = NETMANAGER.Read.ReadByte();
            byte btFixed = NETMANAGER.Read.ReadByte();
            byte btTradeLock = NETMANAGER.Read.ReadByte();
            // The received player UID is overwritten with the slot-derived one: slot 2 becomes
            // 90000002.
            nPlayerUID = (int)(90000000 + btSlotIndex);

            // A flag counts as true only when its byte equals 1; any other value gives false.
            LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.AddSlotInfo(btSlotIndex, nPlayerUID, szPlayerName, btPlayerPos, (btFixed == 1) ? true : false, (btTradeLock == 1) ? true : false);
            Debug.Log(string.Format("Promotion Slot Info: {0} / {1} / {2} / {3}", btSlotIndex, nPlayerUID, szPlayerName, btPlayerPos));
        }

        // This is where the scene UI is first initialized after the request sent in Start.
        m_SceneUI.Initialize();
    }

    /// <summary>
    /// Asks the server to open a slot. The overlay stays up until ANS_PROMOTION_OPEN_SLOT hides it.
    /// </summary>
    public void REQ_PROMOTION_OPEN_SLOT(int nSlotIndex)
    {
        Debug.Log(string.Format("REQ_PROMOTION_OPEN_SLOT ({0})", nSlotIndex));
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_OPEN_SLOT);
        NETMANAGER.Write.Serialize((byte)nSlotIndex);
        NETMANAGER.Write.SerializeEnd();

        GameUI.ActiveLoadingUI(true);
    }

    /// <summary>
    /// The overlay is hidden before the result is checked, so every outcome clears it. Result 0
    /// carries the opened slot and the player's cash total, which replaces the stored cash rather
    /// than being added to it. Any other result is only logged.
    /// </summary>
    public void ANS_PROMOTION_OPEN_SLOT()
    {
        GameUI.ActiveLoadingUI(false);
        int nResult = NETMANAGER.Read.ReadByte();
        if (nResult == 0)
        {
            int nOpenSlotIndex = NETMANAGER.Read.ReadByte();
            int nCashPoint = NETMANAGER.Read.ReadInt32();
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCashPoint;
            GlobalUIManager.Instance.RefreshPointAndCash();
            GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.AddSlot(nOpenSlotIndex);
            // The argument is true when the opened slot is one of the three batter promotion
            // slots, so InitializeSlot can tell batter slots from all others.
            m_SceneUI.InitializeSlot(nOpenSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_01 || nOpenSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_02 || (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_03 == nOpenSlotIndex);
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230266));
        }
        else
        {
            Debug.LogError(string.Format("ANS_PROMOTION_OPEN_SLOT : ({0})", nResult));
        }
    }

    /// <summary>
    /// Sends the slot as one byte and raises the overlay. Every branch of
    /// ANS_PROMOTION_DELETE_CHARACTER hides it again.
    /// </summary>
    public void REQ_PROMOTION_DELETE_CHARACTER(int nSlotIndex)
    {
        Debug.Log(string.Format("REQ_PROMOTION_DELETE_CHARACTER ({0})", nSlotIndex));
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_DELETE_CHARACTER);
        NETMANAGER.Write.Serialize((byte)nSlotIndex);
        NETMANAGER.Write.SerializeEnd();

        GameUI.ActiveLoadingUI(true);
    }

    /// <summary>
    /// Result 0 removes the deleted character's card from the team inventory, frees its slot and
    /// shows a confirmation. PROMOTION_CHARACTER_USEMAIL shows its own message, and any other
    /// result is only logged.
    /// </summary>
    public void ANS_PROMOTION_DELETE_CHARACTER()
    {
        int nResult = NETMANAGER.Read.ReadByte();

        if (nResult == 0)
        {
            int nSlotIndex = NETMANAGER.Read.ReadByte();
            byte btCardType = NETMANAGER.Read.ReadByte();
            int nPlayerUID = NETMANAGER.Read.ReadInt32();

            // The received card type is one lower than the PLAYERCARD_SLOT_TYPE value it is cast
            // to: a received 0 is treated as value 1.
            btCardType = (byte)((int)btCardType + 1);

            int iTargetIndexInInven = -1;
            // The inventory index comes back through the out parameter, which is preset to -1
            // before the call.
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nPlayerUID, out iTargetIndexInInven);
            // Only the inventory batter and pitcher types remove a card. Any other type leaves the
            // inventory as it is, and the slot is still deleted below.
            switch ((PLAYERCARD_SLOT_TYPE)btCardType)
            {
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER: LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenBatter(iTargetIndexInInven); break;
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER: LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenPitcher(iTargetIndexInInven); break;
            }

            GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.DeleteSlot(nSlotIndex);
            m_SceneUI.InitializeSlot(nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_01 || nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_02 || (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_03 == nSlotIndex);

            GameUI.ActiveLoadingUI(false);
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230267));
        }
        else if (nResult == (int)E_PROMOTION_ERROR_CODE.PROMOTION_CHARACTER_USEMAIL)
        {
            GameUI.ActiveLoadingUI(false);
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230305));
        }
        else
        {
            GameUI.ActiveLoadingUI(false);
            Debug.LogError(string.Format("ANS_PROMOTION_DELETE_CHARACTER : ({0})", nResult));
        }
    }

    /// <summary>
    /// Asks the server to build a card for the slot and raises the loading overlay.
    /// </summary>
    public void REQ_PROMOTION_BUILD_CARD(int nSlotIndex)
    {
        Debug.Log(string.Format("REQ_PROMOTION_BUILD_CARD ({0})", nSlotIndex));
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_BUILD_CARD);
        NETMANAGER.Write.Serialize((byte)nSlotIndex);
        NETMANAGER.Write.SerializeEnd();

        GameUI.ActiveLoadingUI(true);
    }

    /// <summary>
    /// On result 0, the card is created in the team's card manager and the overlay is left up;
    /// EVENT_PROMOTION_BUILD_CARDINFO hides it at its end. Each listed error code hides the overlay
    /// and shows its own message. Unlisted codes show a general message.
    /// </summary>
    public void ANS_PROMOTION_BUILD_CARD()
    {
        byte btResult = NETMANAGER.Read.ReadByte();

        if (btResult == 0)
        {
            int nSlotIndex = NETMANAGER.Read.ReadByte();
            int nPosition = NETMANAGER.Read.ReadByte();
            int nPlayerUID = NETMANAGER.Read.ReadInt32();
            int nNumber = NETMANAGER.Read.ReadInt32();
            int nHand = NETMANAGER.Read.ReadByte();
            int nCardType = NETMANAGER.Read.ReadByte();
            int nCardGradeCode = NETMANAGER.Read.ReadByte();

            uint lTeamID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
            // The card is created with 91000000 plus the slot as an ID argument, and with a zeroed
            // added-stat array holding one entry per stat up to MAX.
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard((byte)nPosition, nPlayerUID, nNumber, (byte)nSlotIndex, 0, (byte)nHand, 0, 0, 0, (byte)nCardType, (uint)(91000000 + nSlotIndex), lTeamID, new int[(byte)PLAYERCARD_ADD_STAT.MAX], nCardGradeCode);
        }
        else if (btResult == (int)E_PROMOTION_ERROR_CODE.HAVE_ACTIVE_CHARACTER)
        {
            GameUI.ActiveLoadingUI(false);
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230327));
        }
        else if (btResult == (int)E_PROMOTION_ERROR_CODE.PROMOTION_CAUTION)
        {
            GameUI.ActiveLoadingUI(false);
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230349));
        }
        else
        {
            GameUI.ActiveLoadingUI(false);
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230303));
        }
    }

    /// <summary>
    /// Fills in the character built for a slot and copies its stats onto the matching team card.
    /// The appearance fields and the part, position, pitch and item lists are read in the same
    /// order and shape as in ANS_PROMOTION_SELECT. The fixed flag, player UID, training, season and
    /// ranking fields are not part of this packet. Existing data for the slot-derived UID is reused
    /// when found; otherwise a new object is filled.
    /// </summary>
    public void EVENT_PROMOTION_BUILD_CARDINFO()
    {
        int nSlotIndex = NETMANAGER.Read.ReadByte();
        string szPlayerName = NETMANAGER.Read.ReadString();
        int nPosition = NETMANAGER.Read.ReadByte();
        int nHand = NETMANAGER.Read.ReadByte();
        int nBackNum = NETMANAGER.Read.ReadByte();
        int nBodyUID = NETMANAGER.Read.ReadInt32();
        int nShirtStyle = NETMANAGER.Read.ReadByte();
        int nPantsStyle = NETMANAGER.Read.ReadByte();
        byte btRace = NETMANAGER.Read.ReadByte();
        int nMotionUID = NETMANAGER.Read.ReadInt32();
        int nExPartsUID = NETMANAGER.Read.ReadInt32();
        int nPlayerCardUID = 90000000 + nSlotIndex;

        bool bNewCreate = false;
        PromotionCharacterData promotionData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(false, (uint)nPlayerCardUID);
        if (promotionData == null)
        {
            bNewCreate = true;
            promotionData = new PromotionCharacterData();
        }

        int nPartsCount = NETMANAGER.Read.ReadByte();
        uint[] uParts = new uint[nPartsCount];
        for (int i = 0; i < nPartsCount; i++)
        {
            int nPartsIndex = NETMANAGER.Read.ReadByte();
            uParts[nPartsIndex] = (uint)NETMANAGER.Read.ReadInt32();
        }

        nPartsCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nPartsCount; i++)
        {
            int nPartsIndex = NETMANAGER.Read.ReadByte();
            int nAddStatValue = NETMANAGER.Read.ReadByte();
            promotionData.GetCurrentCharacterData().nAddStat[nPartsIndex] = nAddStatValue;
        }

        promotionData.GetCurrentCharacterData().nSlot = nSlotIndex;
        promotionData.GetCurrentCharacterData().nPlayerCardUID = (uint)(90000000 + nSlotIndex);
        promotionData.GetCurrentCharacterData().nBodyUID = (uint)nBodyUID;
        promotionData.GetCurrentCharacterData().szName = szPlayerName;
        promotionData.GetCurrentCharacterData().nPosition = nPosition;
        promotionData.GetCurrentCharacterData().nHand = nHand;
        promotionData.GetCurrentCharacterData().nBackNumber = nBackNum;
        promotionData.GetCurrentCharacterData().nShirtStyle = nShirtStyle;
        promotionData.GetCurrentCharacterData().nPantsStyle = nPantsStyle;
        promotionData.GetCurrentCharacterData().nRace = btRace;
        promotionData.GetCurrentCharacterData().nMotionUID = (uint)nMotionUID;
        promotionData.GetCurrentCharacterData().nExPartsUID = (uint)nExPartsUID;
        promotionData.GetCurrentCharacterData().bBatter = (nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_01 || nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_02 || nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_03) ? true : false;
        promotionData.GetCurrentCharacterData().nPartsUID = uParts;
        promotionData.Load(promotionData.GetCurrentCharacterData());


        byte btPositionCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < btPositionCount; ++i)
        {
            byte btPositionIndex = NETMANAGER.Read.ReadByte();
            byte btValue = NETMANAGER.Read.ReadByte();

            // Same raise-and-cap rule as in ANS_PROMOTION_SELECT: 0 becomes 1, and 99 through 254
            // become 100.
            ++btValue;
            if (btValue >= 100)
                btValue = 100;

            promotionData.GetCurrentCharacterData().btPositionValue[btPositionIndex] = btValue;
        }

        byte btPitchCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < btPitchCount; ++i)
        {
            byte btPitchIndex = NETMANAGER.Read.ReadByte();
            byte btValue = NETMANAGER.Read.ReadByte();

            ++btValue;
            if (btValue >= 100)
                btValue = 100;

            promotionData.GetCurrentCharacterData().btPitchValue[btPitchIndex] = btValue;
        }

        byte btItemCount = NETMANAGER.Read.ReadByte();
        int[] nItemParts = new int[btItemCount];
        for (int i = 0; i < btItemCount; i++)
        {
            nItemParts[i] = NETMANAGER.Read.ReadInt32();
        }

        promotionData.ResetItemStat();
        promotionData.SetEquipItem(nItemParts);

        // These totals go to the promotion data's own player card. The loop below writes them to
        // the team card.
        for (PLAYERCARD_ADD_STAT pcads = PLAYERCARD_ADD_STAT.C_STAMINA; pcads < PLAYERCARD_ADD_STAT.MAX; ++pcads)
        {
            // 캐릭터 데이터 수치를 card data 에 적용
            promotionData.GetPlayerCard().AddStatus(pcads,
                promotionData.GetTotalAddStat(pcads));
        }

        PlayerCard pcTarget = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID((uint)nPlayerCardUID);
        // If no matching team card exists, the handler hides the overlay and stops. A newly
        // created promotion object is then never registered, and the stamina and UI updates are
        // skipped.
        if (pcTarget == null)
        {
            GameUI.ActiveLoadingUI(false);
            Debug.LogError(string.Format("Not Found PlayerCard ({0})", nPlayerCardUID));
            return;
        }

        // Runs for every index of nAddStat and uses SetAddStatus, so the totals replace the card's
        // values rather than adding to them.
        for (int i = 0; i < promotionData.GetCurrentCharacterData().nAddStat.Length; ++i)
        {
            // 캐릭터 데이터 수치를 card data 에 적용
            pcTarget.SetAddStatus((PLAYERCARD_ADD_STAT)i, promotionData.GetTotalAddStat((PLAYERCARD_ADD_STAT)i));
        }

        // Data found earlier already came from the promotion manager, so only a newly created
        // object has to be stored under the slot.
        if (bNewCreate)
            GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.SetCharacterData(nSlotIndex, promotionData);

        // 스태미나 정보 갱신
        BPlayerCardBaseInfo rInfo = new BPlayerCardBaseInfo();
        rInfo.initialize(pcTarget.GetCardID(), true);

        // Both stamina maximums come from the common stamina in the card's base info. Both pools
        // are then filled up to those maximums.
        pcTarget.SetMaxLeagueStamina(rInfo.GetCommonStamina());
        pcTarget.SetMaxStamina(rInfo.GetCommonStamina());
        pcTarget.SetFullStamina();
        pcTarget.SetLeagueFullStamina();

        promotionData.UpdatePlayerCardGrade();

        PromotionSlotInfo pSlot = LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.GetSlotInfo(nSlotIndex);
        // When the slot is listed, the character is marked fixed in both the character data and
        // the slot info. The slot-info view is then selected and the slot group is refreshed, with
        // true passed for batter slots.
        if (pSlot != null)
        {
            promotionData.IsFixed = true;
            pSlot.bFixed = true;
            m_SceneUI.m_nSelectSlot = (int)PROMOTION_SELECTED_SLOT_TYPE.SLOTINFO;
            m_SceneUI.InitializeSlot(nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_01 || nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_02 || (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_03 == nSlotIndex);
        }

        bool bBatter = (nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_01 || nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_02 || nSlotIndex == (int)PLAYERCARD_SLOT_TYPE.eCR_TYPE_BATTER_PROMOTION_03) ? true : false;
        // Plays the card-build effect for the team card. bBatter repeats the three-slot batter
        // test used above.
        m_SceneUI.OnMakeCardEffect(pcTarget, bBatter);
        GameUI.ActiveLoadingUI(false);
    }
}
