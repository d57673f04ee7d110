/*
 * Drives the hit-mode main screen: a start button, three toggled tabs (lobby, ranking, help) and a
 * reward popup. Each panel is instantiated from a Resources prefab on first access and parented
 * under the scene's "CenterUI" object. The lazy properties cache the created component, so later
 * reads reuse the same instance, but any handler that touches a property creates that panel. Tab
 * handlers show one panel and hide the others, and the ranking tab asks m_Mgr for the first page
 * only once. Leaving the screen goes through the level manager, to the loading scene, team
 * management or the main menu.
 */
using UnityEngine;

public class HitModeMainSceneUI : MonoBehaviour
{
    //	UI init.
    public HitModeMainScene m_Mgr;
    [SerializeField]
    private UIButton uiBtnStart;

    //	lobby.
    private HitModMainLobby m_LobbyUI = null;
    public HitModMainLobby LobbyUI
    {
        get
        {
            // The panel is created on first read only. If instantiation yields nothing, the field
            // stays null and the next read tries again.
            if( null == m_LobbyUI )
            {
                GameObject go = Instantiate(Resources.Load("UI/HitScene/HitModeMainLobbyUI")) as GameObject;
                if( null != go )
                {
                    // Scale and position are reset after reparenting, so the panel sits at the
                    // centre anchor at unit scale whatever the prefab's saved transform.
                    go.transform.parent = GameObject.Find("CenterUI").transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;

                    m_LobbyUI = go.GetComponent<HitModMainLobby>();
                }
            }

            return m_LobbyUI;
        }
    }

    //	ranking.
    private HitModeRankUI m_RankUI = null;
    public HitModeRankUI RankUI
    {
        get
        {
            if( null == m_RankUI )
            {
                GameObject go = Instantiate(Resources.Load("UI/HitScene/HitModeRankingUI")) as GameObject;
                if( null != go )
                {
                    go.transform.parent = GameObject.Find("CenterUI").transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;

                    m_RankUI = go.GetComponent<HitModeRankUI>();
					// The rank list starts at page 1 and gets the scene manager so it can request
					// further pages itself.
					m_RankUI.m_nPage = 1;
                    m_RankUI.m_Mgr = m_Mgr;
                }
            }

            return m_RankUI;
        }
    }

    //	help.
    private HitModeHelpUI m_HelpUI = null;
    public HitModeHelpUI HelpUI
    {
        get
        {
            if( null == m_HelpUI )
            {
                GameObject go = Instantiate(Resources.Load("UI/HitScene/HitModeHelpUI")) as GameObject;
                if( null != go )
                {
                    go.transform.parent = GameObject.Find("CenterUI").transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;

                    m_HelpUI = go.GetComponent<HitModeHelpUI>();
                }
            }

            return m_HelpUI;
        }
    }

    private HitModeReward m_RewardUI = null;
    public HitModeReward RewardUI
    {
        get
        {
            if (null == m_RewardUI)
            {
                GameObject go = Instantiate(Resources.Load("UI/HitScene/HitModeReward")) as GameObject;
                if (null != go)
                {
                    go.transform.parent = GameObject.Find("CenterUI").transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;

                    m_RewardUI = go.GetComponent<HitModeReward>();
                }
            }

            return m_RewardUI;
        }
    }

    
    //	methods.
    void Start()
    {
        // The BGM manager may be absent, so it is checked before use.
        if ( null != BGMManager.Instance )
            BGMManager.Instance.PlayBGM();

        // Reading LobbyUI here creates the lobby panel at scene start.
        LobbyUI.SetBatterInfo();
        LobbyUI.SetPitcherInfo();
    }

    void Update()
    {
    }

	public void OnClickStart()	//	play button.
	{
        if (null != BGMManager.Instance)
            BGMManager.Instance.StopBGM();

		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PLAYBALL );

		// The target scene name is stored on the level manager first, and then the intermediate
		// loading scene is loaded.
		GlobalData.GetLevelManager().SetLoadSceneName( "HitLocalScene" );
		Application.LoadLevel("LoadingScene");
	}

	public void OnClickMainLobby(UIToggle uiToggle)	//	타격모드 메인 홈.
	{
        // Toggle handlers also fire when a tab is switched off; only the call for the newly
        // selected tab does the work.
        if (uiToggle.value)
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

            LobbyUI.gameObject.SetActive(true);
            RankUI.gameObject.SetActive(false);
            HelpUI.gameObject.SetActive(false);

            // The start button shows on the lobby tab and is hidden by the ranking tab; the help
            // tab leaves it as it was.
            uiBtnStart.gameObject.SetActive(true);
        }
	}

    public void OnClickRanking(UIToggle uiToggle)	//	타격모드 랭킹.
    {
        if (uiToggle.value)
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

            LobbyUI.gameObject.SetActive(false);
            RankUI.gameObject.SetActive(true);
            HelpUI.gameObject.SetActive(false);

            uiBtnStart.gameObject.SetActive(false);

            // bLoad stops repeated visits to the ranking tab from re-requesting the first page;
            // later pages are requested by the rank list itself.
            if (false == RankUI.bLoad)
            {
                m_Mgr.REQ_HITMODE_RANK(RankUI.m_nPage);
                RankUI.bLoad = true;
            }
        }
    }

    public void OnClickHelp(UIToggle uiToggle)	//	타격모드 도움말.
    {
        if (uiToggle.value)
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

            LobbyUI.gameObject.SetActive(false);
            RankUI.gameObject.SetActive(false);
            HelpUI.gameObject.SetActive(true);
        }
    }

    public void OnClickTeamManagement()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, false);
    }

    public void OnClickBack()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
        GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
    }
}
