/*
 * Drives the challenge mode selection screen, which switches between a level list and a stage list
 * through the uiState property. Init must run first: it creates the item lists, caches the
 * challenge property table, spawns the two popups under the UI root and builds the level items.
 * Callers then fill progress through SetChallengeInfo, SetLevelData and SetStageData, and
 * InitStageUI rebuilds the stage grid for a chosen level. Shared state lives in
 * GlobalData.m_PlayData.challengeMgr (current level and stage) and in the stored
 * m_ChallengeModeInfo, which SetStageData and UpdateStar write back. OnClickStart hands the chosen
 * stage's property row and game setting row to challengeMgr.Init.
 */
using System.Collections.Generic;
using UnityEngine;


public class ChallengeModeSceneUI : MonoBehaviour {	
	public	ChallengeModeScene m_Scene;
	public	GameObject	goUITop;
	public	GameObject	goUICenter;
	public	GameObject	goUIBottom;
	public	GameObject	goUIBottomL;
	public	GameObject	goUIBottomR;

	public	GameObject	goInfoGourp;
	public	GameObject	goLevelGroup;
	public	GameObject	goStageGroup;

	public	UISprite	uiSprBGCover;

	public	UILabel		uiLabelStarCurr;
	public	UILabel		uiLabelStarMax;

	/// <summary>
	/// Level items built by _InitLevelUI and searched by FindLevel; null until Init runs.
	/// </summary>
	List<ChallengeModeItemLevel>	listLevel;
	public	UIScrollView		uiScrollLevel;
	public	UIGrid		uiGridLevel;

	/// <summary>
	/// Stage items for the level shown in the stage grid; each InitStageUI call clears and refills
	/// it.
	/// </summary>
	List<ChallengeModeItemStage>	listStage;
	public	UIScrollView		uiScrollStage;
	public	UIGrid		uiGridStage;
	public	UILabel		uiLabelStageInLevel;

	public	ChallengePopupDetail	m_PopupDetail;
	public	ChallengePopupRewardUI	m_PopupRewardUI;

	/// <summary>
	/// Challenge property table cached by Init; used for level count, stage counts and per-stage
	/// lookups.
	/// </summary>
	BChallengePropertyTBL	m_tbl;	

	public	bool	m_bClearStage;
	/// <summary>
	/// Next reward UID found by SetChallengeInfo and passed to the reward popup on its first
	/// opening.
	/// </summary>
	private	uint	m_nRewardUID;

	/// <summary>
	/// Set once the reward popup has been initialized, so later openings only reactivate it without
	/// rebuilding it.
	/// </summary>
	public	bool	m_bRewardLoaded;

	#region Property
	/// <summary>
	/// Starts as Total so the first assignment, in Start, passes the equality check and applies the
	/// Level layout.
	/// </summary>
	private	E_Challenge_UI_STATE	m_eState = E_Challenge_UI_STATE.Total;
	public	E_Challenge_UI_STATE	uiState {
		get { return m_eState; }
		set {
			// Re-assigning the current state does nothing, so the layout only changes on a real
			// switch; states other than Level and Stage only store the value.
			if(value == m_eState) return;
			m_eState = value;
			switch(m_eState) {
			case E_Challenge_UI_STATE.eCUS_Level:
				goInfoGourp.SetActive(true);
				goLevelGroup.SetActive(true);
				goStageGroup.SetActive(false);
				break;
			case E_Challenge_UI_STATE.eCUS_Stage:
				// The title reads challengeMgr.level at switch time, so the level must be set
				// before switching to Stage.
				uiLabelStageInLevel.text = "LEVEL " + GlobalData.m_PlayData.challengeMgr.level.ToString();
				goInfoGourp.SetActive(false);
				goLevelGroup.SetActive(false);
				goStageGroup.SetActive(true);
				break;
			}
		}
	}
	#endregion

	// Use this for initialization
	void Start () 
	{
		uiState = E_Challenge_UI_STATE.eCUS_Level;
	}

	void OnDestroy() {
		listLevel.Clear();
		listLevel = null;
		listStage.Clear();
		listStage = null;
	}
			
	/// <summary>
	/// Must run before any Set, Find or InitStageUI call, since those use the lists and m_tbl
	/// prepared here; the null checks keep existing lists when called again.
	/// </summary>
	public	void	Init() {
		if(listLevel == null) listLevel = new  List<ChallengeModeItemLevel>();
		if(listStage == null) listStage = new List<ChallengeModeItemStage>();

		m_tbl = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL) as BChallengePropertyTBL;		

		if(_SetPopup() == false) return;

		_InitLevelUI();

	}

	#region LEVEL
	/// <summary>
	/// Unlocks an existing level item with its progress and reward item; does nothing if nLevel has
	/// no item. rewardItem is only overwritten when the group table has the level.
	/// </summary>
	public	void	SetLevelData(int nLevel, int nClearStageCount, int nLevelStarCount) {
		ChallengeModeItemLevel item = FindLevel(nLevel);
		if(item != null) {
			item.open = true;
			item.clearStage = nClearStageCount;
			item.totalStarCount = nLevelStarCount;

			BChallengeGroupTBL tbl =  GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_GROUP_TBL) as BChallengeGroupTBL;
			BChallengeGroup group;
			if(tbl.FindFromTBL(nLevel, out group ) == true) {
				item.rewardItem = group.nRewardItemUID;
			}
			
			// Level toggles start disabled in _InitLevelUI, so enabling here is what makes an
			// unlocked level selectable.
			UIToggle tg = item.gameObject.GetComponent<UIToggle>();
			if(tg != null) {
				tg.group = (int)E_STAGE_LEVEL.eEL_LEVEL;
				tg.enabled = true;
			}
		}		

	}

	/// <summary>
	/// Marks a stage open with its star count and writes that count into the stored data for the
	/// current challengeMgr.level, so the level must be set first; both indexes are 1-based, e.g.
	/// level 2 stage 3 writes stLevelData[1].nStageStarCount[2].
	/// </summary>
	public	void	SetStageData(int nStage, int nValue) {
		ChallengeModeItemStage item = FindStage(nStage);
		if(item != null) {
			item.open = true;
			item.SetComplete(nValue);
			
			// 저장되있던 별별 갯수로 보정해준다
			GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.stLevelData[GlobalData.m_PlayData.challengeMgr.level-1].nStageStarCount[nStage-1] = nValue;
			
			UIToggle tg = item.gameObject.GetComponent<UIToggle>();
			if(tg != null) {
				tg.group = (int)E_STAGE_LEVEL.eEL_STAGE;
				tg.enabled = true;
			}
		}
	}
	#endregion

	#region INITIALIZE
	/// <summary>
	/// Stores the total star count and looks up the next reward for nRewardStarCount; the labels
	/// change only when that reward exists, showing the current total against its required stars.
	/// </summary>
	public	void	SetChallengeInfo(int nTotalCount, int nRewardStarCount) {
		GlobalData.m_PlayData.challengeMgr.totalStar = nTotalCount;

		BChallengeModeRewardTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE__REWARD_TBL) as BChallengeModeRewardTBL;
		tbl.GetNextRewardUID2Star(nRewardStarCount, out m_nRewardUID);
		S_ChallengeReward data;
		if(tbl.FindFromTBL(m_nRewardUID, out data)) {
			uiLabelStarMax.text = data.nReqStar.ToString();
			uiLabelStarCurr.text = GlobalData.m_PlayData.challengeMgr.totalStar.ToString();		
		}
	}

	public	void	SetSelectLevel(int nLevel) {
		ChallengeModeItemLevel item = FindLevel(nLevel);
		if(item != null) {
			// Turning this toggle on lets its group switch off the other level toggles.
			item.uiToggle.value = true;
		}
	}

	public	void	SetSelectStage(int nStage) {
		ChallengeModeItemStage item = FindStage(nStage);
		if(item != null) {
			item.uiToggle.value = true;

			// Scrolls the stage list toward the selected stage of the current level.
			RepositionScroll(GlobalData.m_PlayData.challengeMgr.level, nStage);
		}
	}

	public	void	SetActiveStage(bool bShow) {
		goUICenter.SetActive(bShow);	// stage message

		// When shown, the item of the current challengeMgr.level also runs ProcessLevel.
		if(bShow) {
			ChallengeModeItemLevel iTemp = FindLevel(GlobalData.m_PlayData.challengeMgr.level);
			if(iTemp != null) {
				iTemp.ProcessLevel();
			}
		}		
	}

	/// <summary>
	/// Rebuilds the stage grid for nLevel: switches to the Stage layout, destroys old stage
	/// objects, creates one item per table stage and then picks the stage to select.
	/// </summary>
	public	void	InitStageUI(int nLevel) {	
		listStage.Clear();

		uiState = E_Challenge_UI_STATE.eCUS_Stage;

		// set clear stage
		int nClearStage = 0;
		ChallengeModeItemLevel item = FindLevel(nLevel);
		if(item != null) {
			nClearStage = item.clearStage;
		}

		// One past the last stage, so the loop below covers stages 1 to GetStageCount; e.g. 8
		// stages gives nMaxStage 9 and i runs 1 to 8.
		int nMaxStage = m_tbl.GetStageCount(nLevel)+1;		

		int nChildCount = uiGridStage.transform.childCount;			
		// Always removes child 0 because DestroyImmediate takes it out of the hierarchy at once
		// and the next child shifts down; the count is captured first for the same reason.
		for(int i=0; i < nChildCount; i++) {
			DestroyImmediate(uiGridStage.transform.GetChild(0).gameObject);			
		}

		uiGridLevel.Reposition();

		for(int i=1;i<nMaxStage;i++) {		
			S_ChallengeProperty tableInfo;
			// Stages missing from the table are logged and skipped, so listStage can have gaps.
			if(m_tbl.FindFromTBL(nLevel, i, out tableInfo) == false) {
				Debug.LogError("ChallengeMode Stage Load Error! : " + nLevel.ToString() + " / " + i.ToString() );
				continue;
			}

			string szTemp = string.Format ("Item_Stage_{0}", i.ToString("D2"));
			// Reuses an object already named for this stage if one exists, otherwise instantiates
			// the stage prefab.
			GameObject go = GameObject.Find(szTemp);
			if(go == null) {
				go = Instantiate(Resources.Load("UI/ChallengeMode/Challenge_Stage_Item")) as GameObject;				
			}
			
			if(go != null) {
				go.layer = LayerMask.NameToLayer("UI");
				go.name = szTemp;
				go.transform.parent = uiGridStage.transform;
				go.transform.localScale = Vector3.one;

				ChallengeModeItemStage iTemp = go.GetComponent<ChallengeModeItemStage>();
				if(iTemp != null) {		
					iTemp.stage = i;	
											
					iTemp.data = tableInfo;
					// Cleared stages and the next one are open: with nClearStage 3, stages 1 to 4
					// open and 5 onward stay locked.
					iTemp.open = ( nClearStage+1 >= i ) ? true:false ;
					// Resets the star display to zero; SetStageData later applies the real count.
					iTemp.SetComplete(0);
					listStage.Add(iTemp);

					UIToggle tg = go.GetComponent<UIToggle>();
					if(tg != null) {
						tg.group = (int)E_STAGE_LEVEL.eEL_STAGE;
						// Locked stages get a disabled toggle so they cannot be selected.
						tg.enabled = iTemp.open;
						tg.IsCreateNoCallFunction = true;
					}
				}

				UIDragScrollView drag = go.GetComponent<UIDragScrollView>();
				if(drag != null) {
					drag.scrollView = uiScrollStage;
				}
			}

			uiGridStage.Reposition();

		}

		// After a game result the flag is consumed and the stage already in challengeMgr stays;
		// otherwise the next unplayed stage is chosen, capped at the last one: with 8 stages, 3
		// cleared gives stage 4 and 8 cleared gives stage 8.
		if(GlobalData.m_PlayData.challengeMgr.result ) {
			GlobalData.m_PlayData.challengeMgr.result = false;
		}
		else {
			if(m_tbl.GetStageCount(nLevel) < nClearStage + 1) {
				GlobalData.m_PlayData.challengeMgr.stage = nClearStage;
			}
			else GlobalData.m_PlayData.challengeMgr.stage = nClearStage + 1;
		}	
	}

	/// <summary>
	/// Sets the level scroll spring target to the grid's negated x minus cellWidth*(nLevel-1), plus
	/// 90*(MaxLevel+1); enabling the SpringPanel starts the motion.
	/// </summary>
	public	void	RepositionScrollLevel(int nLevel) {
		SpringPanel sp = uiScrollLevel.gameObject.GetComponent<SpringPanel>();
		if(sp != null) {
			int nTemp = 90 * (m_tbl.MaxLevel+1);
			int n = nLevel -1;
			
			sp.target.x = ((-uiGridLevel.transform.localPosition.x) - uiGridLevel.cellWidth * n) + nTemp;
			sp.enabled = true;
		}
	}

	/// <summary>
	/// Stages 1 and 2 of a level up to currLevel snap the stage scroll back to x 0; others move
	/// left by cellWidth*(nStage-1), e.g. grid at x 0, cellWidth 200, stage 5 gives -800.
	/// </summary>
	public	void	RepositionScroll(int nLevel, int nStage) {
		SpringPanel sp = uiScrollStage.gameObject.GetComponent<SpringPanel>();
		if(sp != null) {
			int n = nStage -1;

			if(nLevel <= GlobalData.m_PlayData.challengeMgr.currLevel &&
				nStage <= 2) {

				sp.target.x = 0f;
			}
			else {
				sp.target.x = ((-uiGridStage.transform.localPosition.x) - uiGridStage.cellWidth * n);
			}
			sp.enabled = true;
		}	
	}
	#endregion

	#region POPUP
	public	void	ShowDetailPopup(bool bActive) {
		// The global UI is hidden while the detail popup is visible and shown again when it
		// closes.
		GlobalUIManager.Instance.gameObject.SetActive(!bActive);

		m_PopupDetail.gameObject.SetActive(bActive);
	}
	#endregion

	#region FIND
	/// <summary>
	/// Linear search returning the first item with a matching level, or null; listLevel must
	/// already exist.
	/// </summary>
	public	ChallengeModeItemLevel	FindLevel(int nLevel) {		
		foreach(ChallengeModeItemLevel iTemp in listLevel) {
			if(iTemp.level == nLevel ) {
				return iTemp;
			}
		}

		return null;
	}

	/// <summary>
	/// Same search over the stage items of the level last built by InitStageUI.
	/// </summary>
	public	ChallengeModeItemStage	FindStage(int nStage) {	
		foreach(ChallengeModeItemStage iTemp in listStage) {
			if(iTemp.stage == nStage ) {
				return iTemp;
			}
		}

		return null;		
	}
	#endregion

	#region BUTTONS
	public	void	OnClickBack() {	
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
		// Back leaves the stage list for the level list, and from the level list returns to the
		// main menu scene; other states ignore it.
		switch(m_eState) {
		case E_Challenge_UI_STATE.eCUS_Stage:
			uiState = E_Challenge_UI_STATE.eCUS_Level;
			break;
		case E_Challenge_UI_STATE.eCUS_Level:
			GlobalData.GetLevelManager().PushScene (GameScene.MainMenuScene , true);
			break;
		}

	}


	public	void	OnClickTeamManagement() {
		m_Scene.OnClickTeamManagement();
	}

	public	void	OnClickDetail() {
		// Forwards to the first stage item whose toggle is on; nothing happens when no stage is
		// selected.
		for(int i=0;i<uiGridStage.transform.childCount;i++) {
			Transform child = uiGridStage.transform.GetChild(i);
			UIToggle tg = child.GetComponent<UIToggle>();
			if(tg != null && tg.value == true) {
				ChallengeModeItemStage iTemp = child.GetComponent<ChallengeModeItemStage>();
				if(iTemp != null) {
					iTemp.OnClickDetail();
					break;
				}
			}
		}
	}

	public	void	OnClickTotalRewardList() {
		if( m_bRewardLoaded == false) {
			m_PopupRewardUI.Initialize(m_nRewardUID);
			m_bRewardLoaded = true;
		}

		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
		m_PopupRewardUI.gameObject.SetActive(true);
	}
	#endregion	

	#region START
	/// <summary>
	/// Reads the current level and stage from challengeMgr; the property row for them names the
	/// game setting row, and both go to challengeMgr.Init.
	/// </summary>
	public	void	OnClickStart() {		
		int nLevel = GlobalData.m_PlayData.challengeMgr.level;
		int nStage = GlobalData.m_PlayData.challengeMgr.stage;

		S_ChallengeProperty property;	
		BChallengePropertyTBL tblProperty = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL) as BChallengePropertyTBL;
		tblProperty.FindFromTBL(nLevel, nStage, out property);

		S_ChallengeSetting setting;	
		BChallengeGameSettingTBL tblSetting = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_SETTING_TBL) as BChallengeGameSettingTBL;
		tblSetting.FindFromTBL(property.nGamesettingUID, out setting);

		GlobalData.m_PlayData.challengeMgr.Init(property, setting);
	}
	#endregion

	#region INNER_FUNCTION
	#region RESULT
	/// <summary>
	/// Adds earned stars to the stored totals for level nLevel and refreshes labels. On a first
	/// clear all of nIncStar counts; on a replay only the gain over the stored stage count does,
	/// e.g. stored 2 and new 3 adds 1, new 1 adds 0. This method does not write nStageStarCount.
	/// </summary>
	public	void	UpdateStar(int nLevel, int nStage, int nIncStar, bool bAlreadyClear = false) {
		if(bAlreadyClear == false) {
			GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.nTotalCount += nIncStar;
			GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.stLevelData[nLevel-1].nLevelStarCount += nIncStar;
		}
		else {
			int nGain = Mathf.Max(0, nIncStar - GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.stLevelData[nLevel-1].nStageStarCount[nStage-1]);
			GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.nTotalCount += nGain;
			GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.stLevelData[nLevel-1].nLevelStarCount += nGain;
		}

		// nStage is the level's clear stage as ChallengeModeScene passes it (one up after a new
		// clear), never lower than the stored one.
		GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.stLevelData[nLevel-1].nClearStage = nStage;

		GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.UpdateStaticStarLocal();

		ChallengeModeItemLevel item = FindLevel(nLevel);
		if(item != null) {
			item.uiLabelStarCurr.text = GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.stLevelData[nLevel-1].nLevelStarCount.ToString();
		}

		// The header labels are refreshed from the stored totals, replacing what SetChallengeInfo
		// showed.
		uiLabelStarCurr.text = GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.nTotalCount.ToString();
		uiLabelStarMax.text = GlobalData.GetLevelManager().m_GameDataStorage.m_ChallengeModeInfo.nRewardStarCount.ToString();
	}
	#endregion

	/// <summary>
	/// Builds LevelCount+1 level items for levels 1 to LevelCount+1 (e.g. LevelCount 5 gives items
	/// 1 to 6), reusing scene objects named Item_Level_NN before instantiating the prefab.
	/// </summary>
	private	void	_InitLevelUI() {
		listLevel.Clear();

		for(int i=1;i<m_tbl.LevelCount+2;i++) {
			string szName = string.Format ("Item_Level_{0}", i.ToString("D2"));
			GameObject go = GameObject.Find(szName);
			if(go == null) {
				go = Instantiate(Resources.Load("UI/ChallengeMode/Challenge_Level_Item")) as GameObject;				
			}
			
			if(go != null) {
				go.layer = LayerMask.NameToLayer("UI");
				go.name = szName;
				go.transform.parent = uiGridLevel.transform;
				go.transform.localScale = Vector3.one;

				ChallengeModeItemLevel iTemp = go.GetComponent<ChallengeModeItemLevel>();
				if(iTemp != null) {		
					iTemp.level = i;	
					iTemp.open = false;
					// Three stars per stage, so a level of 8 stages shows a maximum of 24.
					iTemp.uiLabelStarMax.text = (m_tbl.GetStageCount(i) * 3).ToString();
					listLevel.Add(iTemp);
				}

				UIToggle tg = go.gameObject.GetComponent<UIToggle>();
				if(tg != null) {
					tg.group = (int)E_STAGE_LEVEL.eEL_LEVEL;
					tg.enabled = false;		// 나중에 보상셋팅하면서 SetData에서 변경해준당!
				}
					
				UIDragScrollView drag = go.GetComponent<UIDragScrollView>();
				if(drag != null) {
					drag.scrollView = uiScrollLevel;
				}
			}
		}
		uiGridLevel.Reposition();
	}

	private	bool	_SetPopup() {		
		// A popup that fails to load leaves its field as it was.
		GameObject go = _InitPopup("UI/ChallengeMode/ChallengePopupDetail");
		if(go != null)  m_PopupDetail = go.GetComponent<ChallengePopupDetail>();

		go = _InitPopup("UI/ChallengeMode/ChallengePopupReward");
		if(go != null)  m_PopupRewardUI = go.GetComponent<ChallengePopupRewardUI>();

		return true;
	}

	/// <summary>
	/// Instantiates a popup prefab under the UI Root object with a reset transform and leaves it
	/// inactive; returns null without loading when no UI Root exists, and logs and returns null
	/// when instantiation fails.
	/// </summary>
	private	GameObject	_InitPopup(string szName) {
		GameObject goRoot = GameObject.Find ("UI Root");
		if(goRoot == null) return null;

		GameObject goTemp = Instantiate( Resources.Load(szName) ) as GameObject;
		
		if(goTemp != null) {
			goTemp.transform.parent = goRoot.transform;
			goTemp.transform.localScale = Vector3.one;
			goTemp.transform.rotation = Quaternion.Euler(Vector3.zero);
			goTemp.transform.localPosition = Vector3.zero;
			goTemp.SetActive(false);

			return goTemp;
		}

		Debug.Log("Challenge Mode Popup Load Failed! (" + szName + ")");
		return null;
	}
	#endregion
}
