/*
 * Drives the shared top bar shown over game scenes: gold and star balances, a title, charge-event
 * badges, and charge buttons that open popups through the level manager. A lazily created
 * singleton finds or loads the GlobalUI prefab and parents it under "UI Root". Callers then run
 * InitStart, which builds a fresh GlobalUI, sets up the help panel and calls Init. Init runs once
 * until CleanInit clears its flag, and SetTopInfo reads the cached GlobalUI, so it depends on
 * InitStart having run. The boast setters start a timer that Update switches off after ten
 * seconds.
 */
using UnityEngine;

public class GlobalUIManager : MonoBehaviour
{	
	private static GlobalUIManager g_instance;
	
	private bool				m_bInitialize;
	
	public static float	m_fOrigTutoBtnZPos;
	
	private GlobalUI			m_UI;
	
	s_NetManager			NETMANAGER;
	
	string					m_strTID = string.Empty;
	uint[]					m_PID = new uint[6];
	byte					m_btResult = 1;
	
	uint					m_MailCount;
	
	CustomTimer				m_UserBoastTimer;
	CustomTimer				m_BroadCastTimer;

	GLOBALUI_TYPE			m_eType = GLOBALUI_TYPE.NONE;
	
	string					m_szTitmeName = string.Empty;
	
	int						m_nPayLoad;
	
	int						m_SelectedGoldID;
	
	int						m_nUID;
	
	bool					m_bPurchase;
	
	bool					m_bExistsInventory;
	
	bool					m_NewMission;
	
	
	[HideInInspector]
	public GameObject		m_StaticUIElement;
	
	GameObject				m_FirstChargeEventPopup;
	GameObject				m_FirstChargePopup;
	
	private static RuntimePlatform _platform = Application.platform;
	
	/// <summary>
	/// On first access it looks for an existing "GlobalUI(Clone)" object or else instantiates the
	/// prefab from Resources, then reparents it under "UI Root" at unit scale; that root must exist
	/// or the reparenting throws.
	/// </summary>
	public static GlobalUIManager Instance
	{
		get
		{
			if( g_instance == null )
			{
				GameObject go = GameObject.Find("GlobalUI(Clone)");
				
				if( go == null )
					go = Instantiate(Resources.Load("UI/GlobalUI")) as GameObject;
				
				GameObject newRoot = GameObject.Find("UI Root");
				go.transform.parent = newRoot.transform;
				go.transform.localScale = Vector3.one;
				
				
				g_instance = go.GetComponent<GlobalUIManager>();
				
				return g_instance;
			}
			
			return g_instance;
		}
	}
	
	

	
	/// <summary>
	/// Each call replaces both timers and the GlobalUI cache and moves the object to its parent's
	/// origin before the one-time Init.
	/// </summary>
	public void InitStart(GLOBALUI_TYPE eType = GLOBALUI_TYPE.DEFAULT, string szTitleName = "")
	{
		m_eType = eType;
		m_szTitmeName = szTitleName;
		
		m_UserBoastTimer		= new CustomTimer();
		m_BroadCastTimer		= new CustomTimer();
		
		m_UI = new GlobalUI();
		m_UI.Init(gameObject);
		m_UI.InitHelpUI(gameObject, eType);

		transform.localPosition = Vector3.zero;
		
		Init();
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
		// Adds up seconds only while a boast is active; past 10 the boast is switched off and its
		// time reset to zero.
		if( m_UserBoastTimer != null && m_UserBoastTimer.Active == true)
		{
			m_UserBoastTimer.Time += Time.deltaTime;
			if( m_UserBoastTimer.Time > 10)
				ShowUserBoast(false);
		}
		

	}
	
	
	public void Init()
	{
		// Keeps the net manager lookup and the first top-bar fill to a single run until CleanInit
		// clears the flag.
		if( m_bInitialize == true )
		{
			return;
		}
	
		GameObject go = GameObject.Find("NetManager");
		if( go )
		{
			NETMANAGER = go.GetComponent<s_NetManager>();
		}
		
		m_bInitialize = true;

		SetTopInfo();
	}
	
	public void SetChangeTitleName(string szTitle)
	{
		m_szTitmeName = szTitle;
		SetTopInfo();
	}
	
	public void SetTopInfo()
	{
		RefreshPointAndCash();
		m_UI.m_TopBar_TitleText.GetComponent<UILabel>().text = m_szTitmeName;
		
		// A negative state hides both event badges, zero shows the first-charge badge, and any
		// positive value shows the monthly badge.
		int nState = GlobalData.CalcChargeEvent();
		
		if( nState < 0 ) 
		{
			m_UI.m_UITop_StarEvent_First.SetActive(false);
			m_UI.m_UITop_StarEvent_Month.SetActive(false);
		}
		else if( nState == 0)
		{
			m_UI.m_UITop_StarEvent_First.SetActive(true);
			m_UI.m_UITop_StarEvent_Month.SetActive(false);
		}
		else
		{
			m_UI.m_UITop_StarEvent_First.SetActive(false);
			m_UI.m_UITop_StarEvent_Month.SetActive(true);
		}
	}
	
	public void SetTeamRate(TeamRate teamRate)
	{
		if( m_UI == null)
			return;
		
		int nTeamRate = (int)teamRate.GetAvg();
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		
	}
	
	public void OnStarChargeButton()
	{
		// The direct-purchase packet is sent only while the store is not yet marked opened; the
		// popup opens either way.
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_bOpenedDirectPurchase_Store == false )
		{
			GlobalData.GetLevelManager().SendDirectPurchasePacket(1);
		}
		
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		GlobalData.GetLevelManager().OnStarChargePopup(true);
		
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
	}
	
	public void OnGoldChargeButton()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		GlobalData.GetLevelManager().OnGoldChargePopup(true);
		
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
	}
	

	public void RefreshPointAndCash()
	{
		if( m_UI == null )
			return;

		if( m_UI.m_UITop_GoldValue == null || m_UI.m_UITop_StarValue == null )
			return;
		
		m_UI.m_UITop_GoldValue.GetComponent<UILabel>().text		= Utility.BuildMoneyText(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint);
		m_UI.m_UITop_StarValue.GetComponent<UILabel>().text	= Utility.BuildMoneyText(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash);
	}
	
	public bool IsNewMission()
	{
		return m_NewMission;
	}
		
	public void CleanInit()
	{
		m_bInitialize		= false;
	}
	
	void ShowUserBoast(bool show)
	{
		m_UserBoastTimer.Active		= show;
		m_UserBoastTimer.Time		= 0;
	}
	
	public void SetItemBoast(string userName, int nItemUID, int nObtainItemUID, int nItemCount, byte type)
	{
		if( m_UI == null)
			return;
		
		// Boasts are skipped before a real scene is loaded and for class types 6 and 2.
		if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None ||
			GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene)
			return;
		
		if( GlobalData.GetGameManager().GetClassType() == 6 || GlobalData.GetGameManager().GetClassType() == 2 )
		{
			return;
		}
		
		ShowUserBoast(true);
		
		BItemTBL BTBL					= GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		string boastText = userName + "님께서 ";
		ItemInfo info = null;
		if( BTBL.FindFromTBL((uint)nItemUID, out info) == true )
		{
			boastText += info.ItemName + " 에서";
		}
		
	}
	
	public void SetUserBoast(string userName, uint playerUID, int enchantCount, byte type)
	{
		if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None ||
			GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene)
			return;
		
		if( GlobalData.GetGameManager().GetClassType() == 6 || GlobalData.GetGameManager().GetClassType() == 2 )
		{
			return;
		}
		
		BPlayerCardBaseInfo card 		= new BPlayerCardBaseInfo();
		// A player UID that fails to initialize ends the call before the boast timer starts.
		if( card.initialize(playerUID, true) == false )
		{
			Debug.Log("false");
			return;
		}
		
		ShowUserBoast(true);
	}
	
	void ShowBroadCast(bool bActive)
	{
	}
	
	public  void AdviceButton()
	{
		m_UI.m_HelpGroup.SetActive(true);
	}
}
