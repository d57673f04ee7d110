/*
 * A popup listing the choices for one customization category. Start builds a pool of 50 hidden
 * rows under the grid, so it must run before Initialize. Initialize fills the rows for a category:
 * equipment and motion rows come from the scene UI's UID list, and other categories use fixed
 * label sets with numeric values. Unused rows are hidden, then the grid and scroll view are reset
 * and rows the scene UI already has selected are switched on. ShowWindow slides the popup in or
 * out, and on close it restores the scene view and, after a motion selection, the idle animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class PromotionCreateSelectPopup : MonoBehaviour {
 
	/********************************************************
	 *	Parent Scene
	********************************************************/
	public PromotionCreateScene m_Scene;
	
	
	/********************************************************
	 *	Variables
	********************************************************/
	[SerializeField] private TweenPosition uiTween;
	[SerializeField] private TweenPosition uiTweenMenu;
	[SerializeField] private UIScrollView uiScroll;
	[SerializeField] private UIGrid uiGrid;
	[SerializeField] private UILabel uiLabelTitle;
	/// <summary>
	/// This is the row pool. It starts at 50 rows and grows in Initialize when a UID list is
	/// longer.
	/// </summary>
	private List<PromotionCreateSelectItem> goItem;
	/// <summary>
	/// It is written only by SetSelectType and indexed by the category enum value.
	/// </summary>
	private List<int> listSelectType;
	/// <summary>
	/// It is true when the last Initialize was for motion. ShowWindow(false) uses it to restore the
	/// idle pose, and it stays set until the next Initialize.
	/// </summary>
	private bool m_bMotionInit;
	private bool m_bShow;
	
	
	/********************************************************
	 *	Unity - Loop
	********************************************************/
	void Start () {
		
		goItem = new List<PromotionCreateSelectItem>();
		listSelectType = new List<int>();
		
		for(int i = 0; i < 50; i++)
			_CreateItem(i);
		
		for(int i = 0; i < 22; i++)
			listSelectType.Add(0);
		
	} // fiunction Start
	
	/********************************************************
	 *	Public - Initlalize
	********************************************************/
	public void Initialize(E_PROMOTION_SET_LIST eType, bool bBatter)
	{
		BPromotionCreateTBL create = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_TBL) as BPromotionCreateTBL;
		
		for(int i = 0; i < goItem.Count; i++)
		{
			// Each category gets its own nonzero NGUI toggle group (enum value + 881), so only one
			// row per category stays on.
			goItem[i].uiToggle.group = (int) eType + 881;
			goItem[i].uiToggle.startsActive = false;
			// With optionCanBeNone false, NGUI does not let the last active toggle in the group be
			// switched off by clicking it.
			goItem[i].uiToggle.optionCanBeNone = false;
			// Dragging is off by default. Only the non-motion item branch turns it back on.
			goItem[i].uiDrag.enabled = false;
		}
		
		m_bMotionInit = false;
		
		_SetCategoryName(eType);
		
		switch(eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_FACE:
		case E_PROMOTION_SET_LIST.ePSL_GLASS:
		case E_PROMOTION_SET_LIST.ePSL_BAT:
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
		case E_PROMOTION_SET_LIST.ePSL_SHOES:
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			{
				if(eType == E_PROMOTION_SET_LIST.ePSL_MOTION)
				{
					m_bMotionInit = true;
					m_Scene.m_SceneUI.goBtnAnimationPlay.SetActive(true);
				}
				
				List<uint> aryItem = m_Scene.m_SceneUI.GetItemList2Type(eType);
				// A null list returns before the grid reset and the reselect, so the rows keep
				// their previous contents.
				if(null == aryItem)
					return;
				
				// For example, 53 UIDs with 50 rows gives nDif 3, so three rows named Item_49,
				// Item_50 and Item_51 are added, since each name uses the count before it is
				// added.
				int nDif = aryItem.Count - goItem.Count;
				if( 0 < nDif)
				{
					for(int j = 0; j < nDif; j++)
						_CreateItem(goItem.Count - 1);
				}
				
				if( eType == E_PROMOTION_SET_LIST.ePSL_MOTION)
				{
					int roop = 0;
					if (!bBatter)
					{
						// For a non-batter, six rows show the list entries in the order 3, 0, 4,
						// 1, 5, 2, so the list needs at least six entries.
						goItem[0].Initialize(eType, 0, aryItem[3], 0, string.Empty, true);
						goItem[1].Initialize(eType, 1, aryItem[0], 0, string.Empty, true);
						goItem[2].Initialize(eType, 2, aryItem[4], 0, string.Empty, true);
						goItem[3].Initialize(eType, 3, aryItem[1], 0, string.Empty, true);
						goItem[4].Initialize(eType, 4, aryItem[5], 0, string.Empty, true);
						goItem[5].Initialize(eType, 5, aryItem[2], 0, string.Empty, true);
						roop = 6;
					}
					else
					{
						// For a batter, four rows show the entries in the order 2, 0, 3, 1, so the
						// list needs at least four entries.
						goItem[0].Initialize(eType, 0, aryItem[2], 0,  string.Empty, true);
						goItem[1].Initialize(eType, 1, aryItem[0], 0,  string.Empty, true);
						goItem[2].Initialize(eType, 2, aryItem[3], 0, string.Empty, true);
						goItem[3].Initialize(eType, 3, aryItem[1], 0, string.Empty, true);
						roop = 4;
					}
					
					// Every row past the motion entries is hidden.
					for(int i = roop; i < goItem.Count; i++)
						goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
				}
				else
				{
					for(int i = 0; i < goItem.Count; i++)
					{
						// 스크롤 드래그 설정
						goItem[i].uiDrag.enabled = (12 <= aryItem.Count);

						// A UID of 0 in the list would take the item's text-row path and show an
						// empty label.
						if(aryItem.Count > i)
							goItem[i].Initialize(eType, i, aryItem[i]);
						else
							goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
					}
				}
			}
			break;
		case E_PROMOTION_SET_LIST.ePSL_POSITION:
			{
				// A batter gets eight position rows valued 2 through 9. Otherwise a single row
				// valued 1 is shown.
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.bBatterCreate == true)
				{
					string[] aryPosition = new string[8]{"포수", "1루수", "2루수", "3루수", "유격수", "좌익수", "중견수", "우익수"};
					for(int i = 0; i < goItem.Count; i++)
					{
						goItem[i].uiDrag.enabled = false;
						
						if(aryPosition.Length > i)
							goItem[i].Initialize(eType, i, 0, 2+i, aryPosition[i]);
						else
							goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
					}
				}
				else
				{
					for(int i = 0; i < goItem.Count; i++)
					{
						goItem[i].uiDrag.enabled = false;

						if (i < 1)
							goItem[i].Initialize(eType, 0, 0, 1, "선발");
						else
							goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
					}
				}
			}
			break;
		case E_PROMOTION_SET_LIST.ePSL_RACE:
			{
				string[] aryRace = new string[3]{"황인", "백인", "흑인"};
				for(int i = 0; i < goItem.Count; i++)
				{
					goItem[i].uiDrag.enabled = false;
					
					if(aryRace.Length > i)
						goItem[i].Initialize(eType, i, 0, 1+i, aryRace[i]);
					else
						goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
				}
			}
			break;
		case E_PROMOTION_SET_LIST.ePSL_BODY:
			{
				string[] aryBody = new string[4]{"날씬함", "보통", "뚱뚱함", "아주 뚱뚱함"};
				for(int i = 0; i < goItem.Count; i++)
				{
					goItem[i].uiDrag.enabled = false;
					
					if(aryBody.Length > i)
						goItem[i].Initialize(eType, i, 0, i, aryBody[i]);
					else
						goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
				}
			}
			break;
		case E_PROMOTION_SET_LIST.ePSL_HEIGHT:
			{
				string[] aryHeight = new string[5]{"아주 작음", "작음", "보통", "큼", "아주 큼"};
				for(int i = 0; i < goItem.Count; i++)
				{
					goItem[i].uiDrag.enabled = false;
					
					if(aryHeight.Length > i)
						goItem[i].Initialize(eType, i, 0, i, aryHeight[i]);
					else
						goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
				}
			}
			break;
		case E_PROMOTION_SET_LIST.ePSL_SHIRTS:
			{
				string[] ary = new string[2]{"스타일 1", "스타일 2"};
				for(int i = 0; i < goItem.Count; i++)
				{
					goItem[i].uiDrag.enabled = false;
					
					if(ary.Length > i)
						goItem[i].Initialize(eType, i, 0, i, ary[i]);
					else
						goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
				}
			}
			break;
		case E_PROMOTION_SET_LIST.ePSL_PANTS:
			{
				string[] ary = new string[2]{"스타일 1", "스타일 2"};
				for(int i = 0; i < goItem.Count; i++)
				{
					goItem[i].uiDrag.enabled = false;
					
					if(ary.Length > i)
						goItem[i].Initialize(eType, i, 0, i, ary[i]);
					else
						goItem[i].Initialize(eType, i, 0, 0, string.Empty, false);
				}
			}
			break;
		}
		// The layout is rebuilt only after every row has been enabled or hidden, then the scroll
		// view returns to its start.
		uiGrid.Reposition();
		uiGrid.enabled = true;
		uiScroll.UpdatePosition();
		uiScroll.ResetPosition();	// 스크롤 이동 초기화
		
		// Rows that match the scene UI's current selection are switched on, hidden rows included
		// in the check.
		for(int i = 0; i < goItem.Count; i++)
		{
			if( m_Scene.m_SceneUI.IsAlreadySelect( goItem[i].type, goItem[i].data, goItem[i].index ) )
				goItem[i].toggle.value = true;
		}
	} // function Initialize
	
	
	/********************************************************
	 *	Public - Set Select Type
	********************************************************/
	public void SetSelectType(E_PROMOTION_SET_LIST eType, int nIndex)
	{
		// The cast enum value must be below 22, the size of the list built in Start.
		listSelectType[(int) eType] = nIndex;
	} // function SetSelectType
	
	
	
	/********************************************************
	 *	Public - Show
	********************************************************/
	//	. Is Show
	public bool IsShow()
	{
		return m_bShow;
	}
	
	//	. Show Window
	public void ShowWindow(bool bShow)
	{
		// m_bShow is set before the tweens, so IsShow reports the target state while the animation
		// is still running.
		m_bShow = bShow;
		if(bShow)
		{
			uiTween.PlayForward();
			uiTweenMenu.PlayForward();
			
			// The input group stays hidden while the popup is open and is shown again on close.
			m_Scene.m_SceneUI.ShowInputGroup(false);
		}
		else
		{
			uiTween.PlayReverse();
			uiTweenMenu.PlayReverse();
			
			m_Scene.ResetView(true);
			
			m_Scene.m_SceneUI.ShowStatusUI(E_PROMOTION_SET_LIST.TOTAL);
			m_Scene.m_SceneUI.ShowInputGroup(true);
			// This restoration runs only when the last Initialize was for motion, and only if a
			// card character is found.
			if(m_bMotionInit)
			{
				PromotionCharacterData cardData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.
						FindCardCharacter(true, 0, true);
				if(null != cardData)
				{
					// The idle clip depends on IsCheckLeftType(false), choosing between the left
					// and default idle animations.
					string szIdle = m_Scene.m_SceneUI.IsCheckLeftType(false) ? "D_L_idle_promotion" : "D_idle_promotion";
					cardData.m_CreateCharacter.m_goBase.animation.Play( szIdle );
					
					m_Scene.m_SceneUI.goBtnAnimationPlay.SetActive(false);
					m_Scene.m_SceneUI.ShowParts( E_PROMOTION_SET_LIST.TOTAL );
					m_Scene.m_SceneUI.SetRoleTypeHelmet(false);
				}
			}
		}
	} // function ShowWindow
	
	
	/********************************************************
	 *	On Event - UI BUtton (NGUI)
	********************************************************/
	//	. On Click Close
	public void OnClickClose()
	{
		// The cancel sound plays, then the normal close path runs.
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
		ShowWindow(false);
	} // function OnClickClose
	
	
	/********************************************************
	 *	Private - _Set Category Name
	********************************************************/
	private void _SetCategoryName(E_PROMOTION_SET_LIST eType)
	{
		// Left and right pieces share a title. Categories without a case, such as TOTAL, keep the
		// previous title.
		switch(eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_POSITION:		uiLabelTitle.text = "포지션\n설정"; 			break;
		case E_PROMOTION_SET_LIST.ePSL_HEIGHT:			uiLabelTitle.text = "키\n설정"; 				break;
		case E_PROMOTION_SET_LIST.ePSL_BODY:			uiLabelTitle.text = "체형\n설정"; 			break;
		case E_PROMOTION_SET_LIST.ePSL_RACE:			uiLabelTitle.text = "인종\n설정"; 			break;
		case E_PROMOTION_SET_LIST.ePSL_FACE:			uiLabelTitle.text = "얼굴\n설정"; 			break;
		case E_PROMOTION_SET_LIST.ePSL_GLASS:			uiLabelTitle.text = "안경\n설정";				break;
		case E_PROMOTION_SET_LIST.ePSL_BAT:				uiLabelTitle.text = "배트\n설정";				break;
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:			uiLabelTitle.text = "글러브\n설정";			break;
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:		uiLabelTitle.text = "타자\n장갑\n설정";		break;
		case E_PROMOTION_SET_LIST.ePSL_SHOES:			uiLabelTitle.text = "스파\n이크\n설정";		break;
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:			uiLabelTitle.text = "손목\n보호대\n설정";		break;
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:			uiLabelTitle.text = "손목\n보호대\n설정";		break;
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:			uiLabelTitle.text = "팔\n보호대\n설정";		break;
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:			uiLabelTitle.text = "팔\n보호대\n설정";		break;
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:			uiLabelTitle.text = "정강이\n보호대\n설정";	break;
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:			uiLabelTitle.text = "정강이\n보호대\n설정";	break;
		case E_PROMOTION_SET_LIST.ePSL_SHIRTS:			uiLabelTitle.text = "상의\n설정";				break;
		case E_PROMOTION_SET_LIST.ePSL_PANTS:			uiLabelTitle.text = "하의\n설정";				break;
		case E_PROMOTION_SET_LIST.ePSL_MOTION:			uiLabelTitle.text = "모션\n설정";				break;
		}
	} // function _SetCategoryName
	
	
	/********************************************************
	 *	Private - Create Item
	********************************************************/
	private void _CreateItem(int nIndex)
	{
		// The prefab is loaded for every row. If the load or the component lookup fails, nothing
		// is added and the pool ends up smaller.
		GameObject goObject = Instantiate(Resources.Load("UI/PromotionSelectItem")) as GameObject;
		if(null != goObject)
		{
			PromotionCreateSelectItem item = goObject.GetComponent<PromotionCreateSelectItem>();
			if(null != item)
			{
				item.gameObject.name = string.Format("Item_{0}", nIndex);
				item.transform.parent = uiGrid.transform;
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one;
				// The scene reference is passed down so the row can reach the scene UI in
				// OnChangeValue.
				item.m_Scene = m_Scene;
				
				goItem.Add(item);
				
				// New rows start inactive until Initialize enables them.
				goObject.SetActive(false);
				uiGrid.Reposition();
			}
		}
	} // function _CreateItem
	
} // class PromotionCreateSelectPopup
