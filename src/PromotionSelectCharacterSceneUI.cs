/*
 * Drives the promotion character-select screen through three panels: guide, role and slot.
 * Initialize shows the guide when the stored slot list is empty and the role panel otherwise, and
 * clears the selection. Picking the same role toggle twice fills the slot items for batters or
 * pitchers and shows the slot panel. Slot, delete, open and make-card clicks check m_nSelectSlot
 * against stored slot info and show popups. Confirmed actions go to the scene manager m_Mgr as
 * requests. Popup buttons call methods on this object by name ("DeleteCharacter",
 * "OnClickOpenSlot", "OnClickCancel"), so renaming those methods breaks the popups.
 */
using UnityEngine;


public class PromotionSelectCharacterSceneUI : MonoBehaviour {
	/// <summary>
	/// Each value maps to one panel that SetSceneState shows, hiding the other two.
	/// </summary>
	public enum PROMOTION_SELECT_SCENE_STATE
	{
		ePSSS_GUIDE = 0,
		ePSSS_Role,
		ePSSS_Slot,
	}
	/// <summary>
	/// Written only by SetSceneState; OnClickRole swaps panels directly and leaves this value
	/// unchanged.
	/// </summary>
	PROMOTION_SELECT_SCENE_STATE m_eSceneState;

	[SerializeField]
	PromotionSelectCharacterScene m_Mgr;
	[SerializeField]
	GameObject		goGuide;
	[SerializeField]
	GameObject		goRole;
	[SerializeField]
	GameObject		goSlot;
	[SerializeField]
	PromotionSlotItem[] goItem;
	[SerializeField]
	GameObject		UI_Bottom_R;
	[SerializeField]
	UILabel			label_Guide;
	[SerializeField]
	GameObject		Eff_MakeCard_All;
	public PromotionFixedNotify	goFixedNotify;
	/// <summary>
	/// True once a role is confirmed and the slot panel is shown; OnClickBack then re-runs
	/// Initialize instead of leaving the scene.
	/// </summary>
	public bool		m_bSelectSlot;
	/// <summary>
	/// Selected slot index. 0 means nothing is selected, and every action checks for 0 first and
	/// shows a popup.
	/// </summary>
	public int		m_nSelectSlot;
	/// <summary>
	/// 0 means no role is picked yet, 1 means the toggle named "Batter" and 2 means any other
	/// toggle; a second click on the same role confirms it.
	/// </summary>
	public int		m_nBatterSelect;
	/// <summary>
	/// RealTime.time when the make-card effect opened; OnClickCloseMakeCardEffect measures its
	/// 4-second wait from here.
	/// </summary>
	private float	m_fMakeCardTime;
	
	/// <summary>
	/// Chooses guide or role from the stored slot count, then clears the slot and role selection,
	/// resets every slot toggle and hides the card effect.
	/// </summary>
	public void Initialize()
	{
		int nSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.listSlotInfo.Count;
		if(nSlotCount == 0)
		{
			SetSceneState(PROMOTION_SELECT_SCENE_STATE.ePSSS_GUIDE);
		}
		else
		{
			SetSceneState(PROMOTION_SELECT_SCENE_STATE.ePSSS_Role);
		}
		m_nSelectSlot = 0;
		m_nBatterSelect = 0;
		m_bSelectSlot = false;
		for(int i = 0; i < goItem.Length; i++)
		{
			goItem[i].ResetSelect();
		}
		Eff_MakeCard_All.SetActive(false);
	}
	public void SetSceneState(PROMOTION_SELECT_SCENE_STATE eState)
	{
		m_eSceneState = eState;
		switch(m_eSceneState)
		{
		case PROMOTION_SELECT_SCENE_STATE.ePSSS_GUIDE:
			goGuide.SetActive(true);
			goRole.SetActive(false);
			goSlot.SetActive(false);
			label_Guide.text = BCommonStringTBL.GetStringG(230274);
			break;
		case PROMOTION_SELECT_SCENE_STATE.ePSSS_Role:
			goGuide.SetActive(false);
			goRole.SetActive(true);
			goSlot.SetActive(false);
			// UI_Bottom_R is hidden only here; the other states leave it as it was.
			UI_Bottom_R.SetActive(false);
			break;
		case PROMOTION_SELECT_SCENE_STATE.ePSSS_Slot:
			goGuide.SetActive(false);
			goRole.SetActive(false);
			goSlot.SetActive(true);
			break;
		}
	}
	public void OnClickBack()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PREV );
		// From the slot panel, Back returns to the guide or role panel through Initialize; from
		// any other panel it leaves for the main menu.
		if(m_bSelectSlot)
		{
			Initialize();
		}
		else
		{
			GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, false);
		}
	}
	public void OnClickNext()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_NEXT );
	}
	public void OnClickDelete()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		if(m_nSelectSlot == 0)
		{
			GameUI.ActiveOKPopup(	true, 
									BCommonStringTBL.GetStringG(230311),
									null,
									string.Empty,
									40,
									string.Empty );
		}
		else
		{
			// A nonzero selection may still have no stored slot info, which gets its own popup.
			PromotionSlotInfo info = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.GetSlotInfo(m_nSelectSlot);
			if(info == null)
			{
				GameUI.ActiveOKPopup(	true, 
										BCommonStringTBL.GetStringG(230268),
										null,
										string.Empty,
										40,
										string.Empty );
			}
			else 
			{
				
				// OK calls DeleteCharacter on this object by name and Cancel calls OnClickCancel.
				GameUI.ActiveOKCancelPopup( true, string.Empty, BCommonStringTBL.GetStringG(230269),
											this, "DeleteCharacter" , "OnClickCancel",
											string.Empty, string.Empty, false, false );
			}
		}
	}
	public void OnClickMakeCard()
	{
		// ShowFixedCard(false) is reached only when a slot is selected, has info, is not fixed and
		// has bEnableCard set; every other case shows an OK popup and stops.
		if(m_nSelectSlot == 0)
		{
			GameUI.ActiveOKPopup(	true, 
									BCommonStringTBL.GetStringG(230311),
									null,
									string.Empty,
									40,
									string.Empty );
		}
		else
		{
			PromotionSlotInfo info = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.GetSlotInfo(m_nSelectSlot);
			if(info != null)
			{
				if(info.bFixed)
				{//고정일 때
					GameUI.ActiveOKPopup(	true, 
											BCommonStringTBL.GetStringG(230312),
											null,
											string.Empty,
											40,
											string.Empty );
					return;
				}
				else if(!info.bEnableCard)
				{//역민이 고정되어 있지 않았으면..
					GameUI.ActiveOKPopup(	true, 
											BCommonStringTBL.GetStringG(230313),
											null,
											string.Empty,
											40,
											string.Empty );
					return;
				}
			}
			else
			{
				GameUI.ActiveOKPopup(	true, 
										BCommonStringTBL.GetStringG(230311),
										null,
										string.Empty,
										40,
										string.Empty );
				return;
			}

			ShowFixedCard(false);
		}
	}
	public void OnCallBackBuildCardOK()
	{
		// Passing false as the first argument closes the OK/Cancel popup;
		// OnCallBackBuildCardCancel and OnClickCancel make the same call.
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, 
									null, string.Empty, string.Empty, 
									string.Empty, string.Empty, false, false );
	}
	public void BuildCard()
	{
		// Sends the selected slot as it is, without the checks that OnClickMakeCard makes.
		m_Mgr.REQ_PROMOTION_BUILD_CARD( m_nSelectSlot );
	}
	public void OnCallBackBuildCardCancel()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, 
									null, string.Empty, string.Empty, 
									string.Empty, string.Empty, false, false );
	}
	/// <summary>
	/// Shows the effect and moves the unused card, hitter or pitcher, to x = 100000 to push it far
	/// aside. The chosen card goes to the origin. The player card is then drawn on the chosen
	/// card's front, and the close button is hooked up.
	/// </summary>
	public void OnMakeCardEffect( PlayerCard pCard, bool bBatter )
	{
		m_fMakeCardTime = RealTime.time;
		Eff_MakeCard_All.SetActive(true);
		Transform trans = null;
		string strPath = string.Empty;
		if(bBatter)
		{
			trans = Eff_MakeCard_All.transform.FindChild("Eff_MakeCard_Player/Eff_Hitter_Card_All");
			if(null != trans)
			{
				trans.transform.localPosition = new Vector3(0,0,0);
			}			
			trans = Eff_MakeCard_All.transform.FindChild("Eff_MakeCard_Player/Eff_Pitcher_Card_All");
			if(null != trans)
			{
				trans.transform.localPosition = new Vector3(100000,0,0);
			}			
			strPath = "Eff_MakeCard_Player/Eff_Hitter_Card_All/Hitter_Playercard/PlayerCard_Front";
		}
		else
		{
			trans = Eff_MakeCard_All.transform.FindChild("Eff_MakeCard_Player/Eff_Hitter_Card_All");
			if(null != trans)
			{
				trans.transform.localPosition = new Vector3(100000,0,0);
			}
			
			trans = Eff_MakeCard_All.transform.FindChild("Eff_MakeCard_Player/Eff_Pitcher_Card_All");
			if(null != trans)
			{
				trans.transform.localPosition = new Vector3(0,0,0);
			}
			strPath = "Eff_MakeCard_Player/Eff_Pitcher_Card_All/Pitcher_Playercard/PlayerCard_Front";
		}
		// strPath now points at the front of whichever card was moved to the origin.
		trans = Eff_MakeCard_All.transform.FindChild(strPath);
		if(null != trans)
		{
			PlayerCardDisplay2015.DisplayPlayerCard_Large(trans.gameObject, pCard, -1, -1 );
		}
		trans = Eff_MakeCard_All.transform.FindChild("Eff_MakeCard_Player/Button_Close");
		if(null != trans)
		{
			EventDelegate ev = new EventDelegate(this, "OnClickCloseMakeCardEffect");
			EventDelegate.Add(trans.GetComponent<UIButton>().onClick, ev);
		}
	}
	/// <summary>
	/// Clicks within 4 seconds of opening are ignored. For example, if the effect opened at 10.0, a
	/// click at 13.5 does nothing and a click at 14.0 closes it and shows the result popup.
	/// </summary>
	public void OnClickCloseMakeCardEffect()
	{
		if(RealTime.time - m_fMakeCardTime >= 4.0f)
		{
			Eff_MakeCard_All.SetActive(false);
			m_fMakeCardTime = 0;
			GameUI.ActiveOKPopup(	true, 
									BCommonStringTBL.GetStringG(230304),
									null,
									string.Empty,
									40,
									string.Empty );
		}
	}
	public void DeleteCharacter()
	{
		// The confirmation popup is closed before the delete request is sent for the current
		// selection.
		GameUI.ActiveOKCancelPopup( /*mode*/false, string.Empty, string.Empty, 
									null, string.Empty, string.Empty, 
									string.Empty, string.Empty, false, false );

		m_Mgr.REQ_PROMOTION_DELETE_CHARACTER( m_nSelectSlot );
	}
	/// <summary>
	/// The first click on a slot only selects it and copies its index to nCurrSlot. A second click
	/// on the same slot offers to open it if it is not owned. Otherwise the second click removes
	/// this scene and sends a select request when slot info exists.
	/// </summary>
	public void OnClickSlot(PromotionSlotItem item)
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		if(m_nSelectSlot == item.m_nSlotIndex)
		{
			if(!GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsHaveSlot(item.m_nSlotIndex))
			{//슬롯이 없을 때.
				CheckOpenSlot(item.m_nSlotIndex);
			}
			else
			{
				GlobalData.GetLevelManager().DeleteScene(GameScene.PromotionSelectCharacter);
				if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.GetSlotInfo(m_nSelectSlot) != null)
				{
					m_Mgr.REQ_PROMOTION_SELECT(item.m_nSlotIndex);
				}
			}
		}
		else
		{
			m_nSelectSlot = item.m_nSlotIndex;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot = item.m_nSlotIndex;
		}
	}
	public void OnClickCancel()
	{
		GameUI.ActiveOKCancelPopup(	false, string.Empty, string.Empty, 
									null, string.Empty, string.Empty, 
									string.Empty, string.Empty, false, false );
	}
	public void CheckOpenSlot(int nSlot)
	{
		// The selection is updated even when the popup below rejects the slot.
		m_nSelectSlot = nSlot;
		if(m_nSelectSlot == 0)
		{
			GameUI.ActiveOKPopup(	true, 
									BCommonStringTBL.GetStringG(230311),
									null,
									string.Empty,
									40,
									string.Empty );
			return;
		}
		BGameCommonTBL gameCommon = GlobalData.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL ) as BGameCommonTBL;
		// The cost comes from the game common table. The confirmation only appears when cash
		// covers it and the slot is 1 to 6. For example, with a cost of 50 and cash of 40, the
		// not-enough popup shows.
		int nNeedCash = (int)gameCommon.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PROMOTION_SLOT_CHARGE_STAR);
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash >= nNeedCash && m_nSelectSlot > 0 && m_nSelectSlot < 7)
		{
			GameUI.ActiveOKCancelPopup( true, string.Empty, string.Format(BCommonStringTBL.GetStringG(230270), nNeedCash),
										this, "OnClickOpenSlot" , "OnClickCancel", 
										string.Empty, string.Empty, false, false );
		}
		else
		{
			GameUI.ActiveOKPopup(	true, 
									BCommonStringTBL.GetStringG(230271),
									null,
									string.Empty,
									40,
									string.Empty );
		}			
	}
	public void OnClickOpenSlot()
	{
		GameUI.ActiveOKCancelPopup(	false, string.Empty, string.Empty, 
									null, string.Empty, string.Empty, 
									string.Empty, string.Empty, false, false );
		// m_nSelectSlot still holds the slot that CheckOpenSlot stored when it opened this popup.
		m_Mgr.REQ_PROMOTION_OPEN_SLOT( m_nSelectSlot );
	}
	public void OnClickRole(UIToggle toggle)
	{	
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );
		// Only a toggle turning on counts; turning one off does nothing.
		if(toggle.value)
		{
			// For example, Batter, Batter opens the batter slots. Batter, then the other toggle,
			// only changes m_nBatterSelect to 2 and needs one more click on it.
			if(m_nBatterSelect == ((toggle.name == "Batter") == true? 1: 2))
			{//두번 선택했을 때
				bool bBatter = ((toggle.name == "Batter") == true? true: false);
				m_bSelectSlot = true;
				InitializeSlot(bBatter);
				goRole.SetActive(false);
				goSlot.SetActive(true);
			}
			else
			{//처음 선택했을 때
				m_nBatterSelect = ((toggle.name == "Batter") == true? 1: 2);
			}
		}
	}
	
	/// <summary>
	/// m_bLock receives the IsHaveSlot result for each item's current index. With three items,
	/// batters get indices 1 to 3 and pitchers get 4 to 6.
	/// </summary>
	public void InitializeSlot(bool bBatter)
	{
		for(int i = 0; i < goItem.Length; i++)
		{
			goItem[i].m_Scene = m_Mgr;
			goItem[i].m_bLock = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsHaveSlot(goItem[i].m_nSlotIndex);
			goItem[i].Initialize(bBatter == true? (i+1): (4+i));
		}
	}
	public void Button_Guide_Next()
	{
		SetSceneState(PROMOTION_SELECT_SCENE_STATE.ePSSS_Role);
	}
	/// <summary>
	/// Finds or creates the notify object under "UI_Center" and caches it. It then passes the
	/// manager and flag, marks m_bFixedREQinfo, requests the selected slot and shows the loading
	/// UI.
	/// </summary>
	public void ShowFixedCard(bool bFixed)
	{
		if(null == goFixedNotify)
		{
			GameObject go = GameObject.Find("PromotionFixedNotify");
			if(null == go)
			{
				go = (GameObject)Instantiate(Resources.Load("UI/Promotion/PromotionFixedNotify"));
				if(null != go)
				{
					go.name = "PromotionFixedNotify";
					go.transform.parent = GameObject.Find("UI_Center").transform;
					go.transform.localScale = Vector3.one;
					go.transform.localPosition = Vector3.zero;
					// The object is created inactive, so it stays hidden until SetFixed or the
					// manager shows it.
					go.SetActive(false);
					goFixedNotify = go.GetComponent<PromotionFixedNotify>();
					goFixedNotify.gameObject.SetActive(false);
				}
			}
		}
		if(null != goFixedNotify)
		{
			goFixedNotify.m_mgr = m_Mgr;
			goFixedNotify.SetFixed(bFixed);
			m_Mgr.m_bFixedREQinfo = true;
			m_Mgr.REQ_PROMOTION_SELECT(m_nSelectSlot);
			GameUI.ActiveLoadingUI(true, string.Empty);
		}
	}
}
