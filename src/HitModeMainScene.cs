/*
 * Connects the hit-mode main scene to the shared managers and the server, and turns ranking and
 * reward packets into UI updates. On Start it registers itself with the level manager and global
 * data, makes itself the net manager's interface so incoming packets reach OnReceiveServerMessage,
 * and tells the server which scene is now active. REQ_HITMODE_RANK sends a page request and shows
 * the loading overlay. The matching answer fills the rank list through m_SceneUI and hides the
 * overlay again.
 */
using UnityEngine;

public class HitModeMainScene : MonoBehaviourExtend, INetwork
{
    [SerializeField]
    public HitModeMainSceneUI m_SceneUI;


    /// <summary>
    /// Each of these stays null when Start finds no scene object with the matching name.
    /// </summary>
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    void Start()
    {
        GameObject go = GameObject.Find("LevelManager");
        if (go)
        {
            LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.HitMain);
            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);
        }

        GameObject go2 = GameObject.Find("NetManager");
        if (go2)
        {
            NETMANAGER = go2.GetComponent<s_NetManager>();
            // From here on, server messages are routed to this object's OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)GameScene.HitMain);
            NETMANAGER.Write.SerializeEnd();
        }

		GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.HIT, "타격 모드");
    }

    public override int GetClassType()
    {
        return (int)A_CLASS_TYPE.eCT_GAME_HITMODE_MGR;
    }

    public override bool OnBackButton()
    {
        return true;
    }

    //  네트워크 메시지 수신.
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Protocol types other than the two below are ignored.
        switch (pType)
        {
            case PROTOCAL_TYPE.A_HOMERUN_RANKING:	//	타격모드 랭킹 요청에 대한 답변.
                ANS_HITMODE_RANK();
                break;
            case PROTOCAL_TYPE.E_HOMERUN_REWARD:	//	타격모드 보상.
                NOTIFY_HITMODE_REWARD();
                break;
        }
    }

    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    public void REQ_HITMODE_RANK(int nPage)	//	순위 요청.
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_HOMERUN_RANKING);
        NETMANAGER.Write.Serialize((ushort)nPage);
        NETMANAGER.Write.SerializeEnd();

        // The overlay stays up until ANS_HITMODE_RANK hides it.
        GameUI.ActiveLoadingUI(true, string.Empty);
    }

    public void ANS_HITMODE_RANK()
    {
        // Fields must be read in the order the server wrote them. These header values are consumed
        // so the per-target entries that follow line up, although only those entries reach the UI.
        ushort nPageRow = NETMANAGER.Read.ReadUInt16();
        int nResult = NETMANAGER.Read.ReadInt32();
        uint nPlayerCardUID = (uint)NETMANAGER.Read.ReadInt32();
        string szMyName = NETMANAGER.Read.ReadString();
        int nMyScore = NETMANAGER.Read.ReadInt32();
        // The entry count is a single byte, so one answer carries at most 255 entries.
        int nTarget = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < nTarget; ++i)
        {
            int nRank = NETMANAGER.Read.ReadInt32();
            uint nTargetPlayerCardUID = (uint)NETMANAGER.Read.ReadInt32();
            string szName = NETMANAGER.Read.ReadString();
            int nScore = NETMANAGER.Read.ReadInt32();

            // AddRankItem skips ranks it already holds, so a repeated page adds no duplicate rows.
            m_SceneUI.RankUI.AddRankItem(nRank, szName, nTargetPlayerCardUID, nScore);
        }

        GameUI.ActiveLoadingUI(false, string.Empty);
    }

    public void NOTIFY_HITMODE_REWARD()	//	순위 보상.
    {
        int nRank = NETMANAGER.Read.ReadInt32();
        uint nItemUID = (uint)NETMANAGER.Read.ReadInt32();
        int nChargeCount = NETMANAGER.Read.ReadInt32();

        m_SceneUI.RewardUI.Initialize(nRank, nItemUID, nChargeCount);
        m_SceneUI.RewardUI.ShowWindow(true);

        //	미션 갱신.( 100 위 안에 들기 ).
        if( nRank <= 100)
            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_BATTINGRANK100, 1);
    }

}
