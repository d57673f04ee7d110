/*
 * Owns the three league handlers, builds them once with shared level and network managers, ticks
 * them each frame and routes incoming league protocol types to them. Initialize must run first: it
 * locates the scene managers, creates the info, HDL and notify handlers and sets the flag that
 * Update checks. Callers reach the handlers through the read-only properties.
 * onNetworkEventHandler sends game start and end results to the HDL handler, and season,
 * postseason and record data to the info handler.
 */
using UnityEngine;

public class LeagueNetworkManager
{
    private s_LevelManager       m_LevelManager     = null;
    private s_NetManager         m_NetManager       = null;

    private LeagueNetworkInfo    m_LeagueInfoManager   = null;
    private LeagueNetworkHDL     m_LeagueHdlManager    = null;
    private LeagueNetworkNotify  m_LeagueNotifyManager = null;

    /// <summary>
    /// Set only at the end of Initialize; Update does nothing until it is true, and repeat
    /// Initialize calls return at once.
    /// </summary>
    private bool m_bInitialize = false;

    public LeagueNetworkManager()
    {
    }

    public LeagueNetworkInfo InfoManager
    {
        get
        {
            return m_LeagueInfoManager;
        }
    }

    public LeagueNetworkHDL HDLManager
    {
        get
        {
            return m_LeagueHdlManager;
        }
    }

    public LeagueNetworkNotify NotifyManager
    {
        get
        {
            return m_LeagueNotifyManager;
        }
    }

    public void Initialize()
    {
        if (m_bInitialize)
            return;

        // Looked up once by scene object name and then handed to all three handlers below.
        if (m_LevelManager == null)
        {
            GameObject levelManagerObj = GameObject.Find("LevelManager");
            m_LevelManager = levelManagerObj.GetComponent<s_LevelManager>();
        }

        if (m_NetManager == null)
        {
            GameObject netManagerObj = GameObject.Find("NetManager");
            m_NetManager = netManagerObj.GetComponent<s_NetManager>();
        }


        // Each handler is created and initialized with the same two manager references, so all of
        // them work through one network manager.
        if (m_LeagueInfoManager == null)
        {
            m_LeagueInfoManager = new LeagueNetworkInfo();
            m_LeagueInfoManager.Initialize(m_LevelManager, m_NetManager);
        }

        if (m_LeagueHdlManager == null)
        {
            m_LeagueHdlManager = new LeagueNetworkHDL();
            m_LeagueHdlManager.Initialize(m_LevelManager, m_NetManager);
        }

        if (m_LeagueNotifyManager == null)
        {
            m_LeagueNotifyManager = new LeagueNetworkNotify();
            m_LeagueNotifyManager.Initialize(m_LevelManager, m_NetManager);
        }

        m_bInitialize = true;
    }

    public void Update()
    {
        // The notify handler is not ticked here; it sends only when its methods are called
        // directly.
        if (m_bInitialize)
        {
            m_LeagueInfoManager.Process();
            m_LeagueHdlManager.Process();
        }
    }

    public bool onNetworkEventHandler(PROTOCAL_TYPE eProtocolType)
    {
        // The handlers stay null until Initialize has run, so this routing expects Initialize to
        // have been called already; unlisted protocol types are logged and reported as unhandled
        // by returning false.
        switch (eProtocolType)
        {
            case PROTOCAL_TYPE.A_LEAGUE_START_SEASON:
            case PROTOCAL_TYPE.A_LEAGUE_INFO:
            case PROTOCAL_TYPE.A_LEAGUE_MISSION:
            case PROTOCAL_TYPE.A_LEAGUE_MONTH_MVP:
            case PROTOCAL_TYPE.A_LEAGUE_ROUND:
            case PROTOCAL_TYPE.A_LEAGUE_PLAYER_RECORD_MONTH:
            case PROTOCAL_TYPE.A_LEAGUE_ONGAME_DATA:
            case PROTOCAL_TYPE.A_POSTSEASON_INFO:
            case PROTOCAL_TYPE.A_POSTSEASON_MAKE_DATA:
            case PROTOCAL_TYPE.A_LEAGUE_END_SEASON:
            case PROTOCAL_TYPE.A_LEAGUE_CANCEL:
            case PROTOCAL_TYPE.A_LEAGUE_SEASON_RECORD:
            case PROTOCAL_TYPE.A_LEAGUE_FAME:
                return m_LeagueInfoManager.onNetworkEventHandler(eProtocolType);
            case PROTOCAL_TYPE.A_LEAGUE_START_GAME:
            case PROTOCAL_TYPE.A_LEAGUE_END_GAME:
            case PROTOCAL_TYPE.A_POSTSEASON_END_GAME:
                return m_LeagueHdlManager.onNetworkEventHandler(eProtocolType);
            default:
                Debug.LogError("ERROR : LeagueNetworkManager::onNetworkEventHandler() Not Defined Protocol Type : " + eProtocolType);
                return false;
        }
    }
}
