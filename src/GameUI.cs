/*
 * Static helpers for a baseball game's UI. They size the strike zone and contact box from game
 * config values, and they test or clamp pointer positions against an inset rectangle. They also
 * create and destroy popup prefabs under the "UI Root" object. Popups are found again by their
 * "(Clone)" instance names, so the open and close methods must agree on prefab names, and a set of
 * static flags records which popups the open methods have shown and the close methods have
 * removed. Button callbacks are bound through EventDelegate by target script and method name; when
 * no target is given, a UIConnector handler on the popup itself is used.
 */
using UnityEngine;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

public class GameUI{
	public static float m_fPopupZValue_PAUSE = 1.5f;
	public static float m_fPopupZValue_LOADING = 2.0f;
	public static float m_fPopupZValue_MESSAGEBOX = 3.0f;
	public static float m_fPopupZValue_PAYMENT = 3.5f;
	public static float m_fPopupZValue_MISSION_WEEKLY = 3.75f;
	public static float m_fPopupZValue_MISSION_DAILY = 4.0f;
	public static float m_fPopupZValue_MISSION_GUIDE = 6.0f;
	public static float m_fPopupZValue_MISSION_SINGLE = 5.0f;
	public static float m_fPopupZValue_MISSION_BETWEEN_SINGLE_GUIDE = 6.25f;
	public static float m_fPopupZValue_MISSION_GUIDEALARM = 6.5f;

	public static  float s_timeScale;

	/// <summary>
	/// Scale factors for the inset that CheckStickOnMouse applies to each edge of a rectangle: the
	/// inset is size * adjust / 10. With a width of 100, batting trims 17.5 from each side and
	/// pitching trims 12.
	/// </summary>
	public static  float s_PitchingAdjust = 1.2f;
	public static  float s_BattingAdjust = 1.75f;

	// some details for playdata, playercard
	public static void ApplyPlayerDataToPredictGroup(PlayerCard pData, BPlayerCardBaseInfo pBase, GameObject[] controlObject, UILabel[] labelValue = null)
	{
		// 구질 8개 루프
		for(int i = 0; i < 8; ++i)
		{
			// A pitch type's control is shown only when the base info gives a non-negative value
			// for that type. controlObject must hold at least 8 entries. labelValue is optional,
			// and its null entries are skipped.
			controlObject[i].SetActive(0 <= pBase.GetPitcherPitchType((BPLAYER_PITCH)i));

			if(null != labelValue && null != labelValue[i])
			{
				// The grade text and its color both come from the same per-card pitch value, so
				// the label and its tint always agree.
				labelValue[i].text = Utility.GetStatusAlphabetGrade(pData.GetPitcherPitchValue((BPLAYER_PITCH)i));
				labelValue[i].color = Utility.GetStatusAlphabetColor(pData.GetPitcherPitchValue((BPLAYER_PITCH)i));
			}
		}
	}

	public static void SetActiveControl(GameObject go, bool bActive)
	{
		// A missing BoxCollider is tolerated. When one is present, it is switched together with
		// the object's active state.
		BoxCollider box = go.GetComponent<BoxCollider>();
		if(null != box){
			box.enabled = bActive;
		}
		go.SetActive(bActive);
	}

	public static void ShowControl(GameObject go, bool bActive)
	{
		// Unlike SetActiveControl, this leaves any collider's enabled flag untouched.
		go.SetActive(bActive);
	}

	// ------------------------------------------------------
	// Description	: 2014-05-29 (목) 17:04:52
	// Purpose		: 투구,타격 UI의 사이즈 및 위치 보정
	// ------------------------------------------------------
	// Parameter	: zoneObject-스트라이크 존, mainCamera-메인카메라
	// ------------------------------------------------------
	public static void AdjustStrikeZoneUI(GameObject zoneObject, GameObject mainCamera) {
		//스트라이크 존
		UISprite zone = zoneObject.GetComponent<UISprite>();
		// The config supplies the strike zone in world units: horizontal width, vertical size, and
		// the height of its bottom edge.
		GameConfigReader config = GlobalData.GetLevelManager().m_GameConfig;
		Camera UICam = GameObject.Find("UICamera").GetComponent<Camera>();
		float zone_XWidth = config.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float zone_YWidth = config.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float zone_YHeight = config.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		// start is the top-right corner and end is the bottom-left corner. For example, XWidth
		// 0.5, YWidth 0.6 and YHeight 0.5 give start (0.25, 1.1, 0) and end (-0.25, 0.5, 0).
		Vector3 start = new Vector3(zone_XWidth/2, zone_YWidth+zone_YHeight, 0);
		Vector3 end = new Vector3(zone_XWidth/-2, zone_YHeight, 0);
		// Each corner is projected to screen space by the main camera and then back into the UI
		// camera's world space, so it lines up with the 3D zone on screen.
		Vector3 calcedStart = UICam.ScreenToWorldPoint(mainCamera.camera.WorldToScreenPoint(start));
		Vector3 calcedEnd = UICam.ScreenToWorldPoint(mainCamera.camera.WorldToScreenPoint(end));
		// The zone's midpoint; in the example above its y is 0.6 * 0.5 + 0.5 = 0.8. It is mapped
		// through viewport coordinates rather than screen pixels.
		Vector3 calcCenter = new Vector3(0, zone_YWidth*0.5f + zone_YHeight, 0);
		Vector3 calcedCenter = UICam.ViewportToWorldPoint(mainCamera.camera.WorldToViewportPoint(calcCenter));
		GameObject CenterUI = GameObject.Find("CenterUI");
		// The corners are converted into CenterUI's local space, so the width and height below are
		// measured in that object's units rather than world units.
		calcedStart = CenterUI.transform.worldToLocalMatrix.MultiplyPoint3x4(calcedStart);
		calcedEnd = CenterUI.transform.worldToLocalMatrix.MultiplyPoint3x4(calcedEnd);
		// Keeps the sprite's existing z, so only its on-screen x and y move to the projected
		// center.
		calcedCenter.z = zone.transform.position.z;
		zone.transform.position = calcedCenter;
		// Mathf.Abs makes the corner order irrelevant. The int cast truncates fractional sizes.
		zone.width = (int)Mathf.Abs(calcedStart.x - calcedEnd.x);
		zone.height = (int)Mathf.Abs(calcedStart.y - calcedEnd.y);
	}

	public static void AdjustPredictButton(GameObject controlObj, GameObject mainCamera, Vector3 calcedPos) {
		UISprite button = controlObj.GetComponent<UISprite>();
	}
	
	public static void RepositionBattingArea(float contact, GameObject hitIndicator) {
		// Maps contact 40 to 0 and contact 150 to 1. Mathf.Lerp clamps its t to [0, 1], so contact
		// below 40 gives the minimum box and contact above 150 gives the maximum. Contact 95 gives
		// t 0.5, the midpoint size.
		float contactRatio = (contact-40)/110.0f;
		float maxBoxSize = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
		float minBoxSize = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
		float calcedSize = Mathf.Lerp(minBoxSize, maxBoxSize, contactRatio);
		float boxsize = calcedSize;
		// The same size is applied to x and y, giving a square indicator with z scale 0.
		Vector3 queryArea = new Vector3(boxsize, boxsize, 0);
		hitIndicator.transform.localScale = queryArea;
	}
	
	// ------------------------------------------------------
	// Description	: 2014-05-29 (목) 16:58:25
	// Purpose		: 포커싱된 구역을 확인 할 때
	// ------------------------------------------------------
	public static bool CheckStickOnMouse(Vector3 vLocalPos, float fWidth, float fHeight, Vector2 mousePos, bool bPitching = false){
		// vLocalPos is one corner, and the rectangle extends by positive width and height, so RB
		// is the larger coordinate on both axes.
		Vector2 LT = new Vector2(vLocalPos.x, vLocalPos.y);
		Vector2 RB = new Vector2(vLocalPos.x + fWidth, vLocalPos.y + fHeight);
		
		float fAdjust = s_BattingAdjust;
		if(bPitching == true){
			fAdjust = s_PitchingAdjust;
		}
 
		// Each edge moves inward by size * adjust / 10. For example, a batting width of 200 loses
		// 35 on each side, leaving 130 in the middle. If adjust exceeded 5, LT would pass RB and
		// no point could match.
		LT.x += fWidth/(10.0f/fAdjust);		// offset
		LT.y += fHeight/(10.0f/fAdjust);	// offset
		RB.x -= fWidth/(10.0f/fAdjust);		// offset
		RB.y -= fHeight/(10.0f/fAdjust);	// offset
		
		Vector2 checkVec = new Vector2(mousePos.x, mousePos.y);
		// The comparisons are strict, so a pointer lying exactly on the inset border counts as
		// outside.
		if(LT.x < checkVec.x && LT.y < checkVec.y && RB.x > checkVec.x && RB.y > checkVec.y){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Same inset rectangle as the bool overload, but instead of testing the pointer it clamps the
	/// pointer inside the rectangle.
	/// </summary>
	public static void CheckStickOnMouse(Vector3 vLocalPos, float fWidth, float fHeight, Vector2 mousePos,out Vector2 OutMousePos, bool bPitching = false){
		Vector2 LT = new Vector2(vLocalPos.x, vLocalPos.y);
		Vector2 RB = new Vector2(vLocalPos.x + fWidth, vLocalPos.y + fHeight);
		
		float fAdjust = s_BattingAdjust;
		if(bPitching == true){
			fAdjust = s_PitchingAdjust;
		}

		LT.x += fWidth/(10.0f/fAdjust);		// offset
		LT.y += fHeight/(10.0f/fAdjust);	// offset
		RB.x -= fWidth/(10.0f/fAdjust);		// offset
		RB.y -= fHeight/(10.0f/fAdjust);	// offset
		
		// Each axis is clamped on its own. With LT.x 35 and RB.x 165, x 10 becomes 35, x 200
		// becomes 165, and x 100 is unchanged. mousePos is a struct parameter, so the caller sees
		// the result only through OutMousePos.
		if(LT.x > mousePos.x){mousePos.x = LT.x;} else if(RB.x < mousePos.x){mousePos.x = RB.x;}
		if(LT.y > mousePos.y){mousePos.y = LT.y;} else if(RB.y < mousePos.y){mousePos.y = RB.y;}
		OutMousePos = mousePos;
	}
	
	public static void ActiveLoadingUI(bool active, string strText = "")
	{
		// Instantiating "UI/CommonLoading" produces an object named "CommonLoading(Clone)", which
		// is the name this lookup matches.
		GameObject obj = GameObject.Find("CommonLoading(Clone)");
		
		if(active == true){
			if(obj != null){
				
				obj.SetActive(true);

				// An empty string keeps whatever text the label already shows.
				if(strText != string.Empty){
					GameObject LoadingText = obj.transform.FindChild("CommonLoading_text").gameObject;
					if(LoadingText != null){
						LoadingText.GetComponent<UILabel>().text = strText;
					}
				}
			}else{
				// A new instance is parented under UI Root with unit scale and zero local
				// position, so it keeps its prefab layout.
				obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/CommonLoading"));
				
				GameObject parent = GameObject.Find ("UI Root");
				obj.transform.parent = parent.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;

				if(strText != string.Empty){
					GameObject LoadingText = obj.transform.FindChild("CommonLoading_text").gameObject;
					if(LoadingText != null){
						LoadingText.GetComponent<UILabel>().text = strText;
					}
				}
			}
		}
		else{
			// Deactivating destroys the loading UI rather than hiding it, so the next activation
			// instantiates a fresh copy.
			if(obj != null){
				GameObject.Destroy(obj);
			}
		}
	}
	
	/// <summary>
	/// s_IsActive_CommonPopup is set by the OK and OK/Cancel openers. It is cleared by calling them
	/// with active false or by DeactiveCommonPopup.
	/// </summary>
	public static bool s_IsActive_CommonPopup = false;
	public static bool s_IsActive_MissionSuccessPopup=false;
	public static bool s_IsActive_MissionNoticePopup=false;
	public static bool s_IsActive_MissionWeeklyPopup=false;
	public static bool s_IsActive_MissionGuidePopup=false;
	public static bool s_IsActive_GamePausePopup=false;
	
	public static bool IsActive_CommonDlg(){
		return s_IsActive_CommonPopup;
	}
	
	/// <summary>
	/// Closes only the first active common popup found, checked in this order: OK, large OK,
	/// large OK/Cancel, then OK/Cancel.
	/// </summary>
	public static void DeactiveCommonPopup(){
		// The flag is cleared before the search, so it ends up false even when no popup is found.
		s_IsActive_CommonPopup = false;
		
		GameObject obj = GameObject.Find("CommonOK(Clone)");
		if(obj != null && obj.activeSelf){
			UIButton[] pBtnArr = obj.GetComponentsInChildren<UIButton>();
			
			for(int i=0; i<pBtnArr.Length;i++)
			{
				if(pBtnArr[i].name == "Ok_OK")
				{
					
				}
			}
			
			// Returning right after one Destroy means each call closes at most one popup.
			GameObject.Destroy(obj);
			return;
		}
		
		obj = GameObject.Find("CommonOK_Large(Clone)");
		if(obj != null && obj.activeSelf){
			GameObject.Destroy(obj);
			return;
		}
		
		obj = GameObject.Find("CommonOKCancel_Large(Clone)");
		if(obj != null && obj.activeSelf){
			GameObject.Destroy(obj);
			return;
		}
		
		obj = GameObject.Find("CommonOKCancel(Clone)");
		if(obj != null && obj.activeSelf){
			UIButton[] pBtnArr = obj.GetComponentsInChildren<UIButton>();
			
			for(int i=0; i<pBtnArr.Length;i++)
			{
				if(pBtnArr[i].name == "OkCancel_Cancel")
				{
					
				}
			}
			
			GameObject.Destroy(obj);
			return;
		}
	}
	
	/// <summary>
	/// An ID of 0 yields an empty string without a table lookup, for both the body and the title.
	/// </summary>
	public static void ActiveOKPopup(bool active, uint stringID, MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvoke = "", uint FontSize = 40,uint stringID_title=0,bool isLarge=false)
	{
		string string_text = string.Empty;
		if(0 != stringID)
			string_text = BCommonStringTBL.GetStringG(stringID);

		string string_title = string.Empty;
		if(0 != stringID_title)
			string_title = BCommonStringTBL.GetStringG(stringID_title);

		ActiveOKPopup(active, string_text, scriptWithMethodToInvoke, MethodToInvoke, FontSize, string_title, isLarge);
	}

	/// <summary>
	/// Only the prefab of the requested size is replaced; an open popup of the other size stays.
	/// </summary>
	public static void ActiveOKPopup(bool active, string strText = "", MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvoke = "", uint FontSize = 40,string strTitle = "", bool isLarge = false)
	{
		string buttonSize = string.Empty;
		if(isLarge){
			buttonSize = "CommonOK_Large(Clone)";
		}
		else{
			buttonSize = "CommonOK(Clone)";
		}
		GameObject obj = GameObject.Find(buttonSize);
		
		if(obj != null){
			// An existing popup of the same size is destroyed first, so repeated calls replace it
			// instead of stacking. Destroy takes effect at the end of the frame, so a Find later
			// in the same frame can still return the old clone.
			GameObject.Destroy(obj);
		}
		
		// Calling with active false only removes the popup and clears the flag.
		if(active == true){

			s_IsActive_CommonPopup = true;
			
			if(isLarge) {
				obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/CommonOK_Large"));
			}
			else {
				obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/CommonOK"));
			}
			
			GameObject parent = GameObject.Find ("UI Root").gameObject;
			if(null != parent) {
				obj.transform.parent = parent.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
			}
			// The title and body labels are found by child paths, so both the large and normal
			// prefabs need "Pop_UP/txt_CommonOK_title" and "Pop_UP/txt_CommonOk".
			GameObject TitleLabel = obj.transform.FindChild("Pop_UP/txt_CommonOK_title").gameObject;
			if(TitleLabel != null){
				TitleLabel.GetComponent<UILabel>().text = strTitle;
			}
			TitleLabel = null;
			TitleLabel = obj.transform.FindChild("Pop_UP/txt_CommonOk").gameObject;
			if(TitleLabel != null){
				TitleLabel.GetComponent<UILabel>().text = strText;
			}
			
			
			// The caller's handler is bound only when both a script and a method name are given. A
			// script with an empty method name leaves the OK button with no handler from here.
			// With no script, the popup's own UIConnector "OnCommonDlg_Ok_btn" is bound.
			if(scriptWithMethodToInvoke != null){
				if(MethodToInvoke != string.Empty) {
					GameObject btnCommonOk = obj.transform.FindChild("Pop_UP/btnCommonOK").gameObject;
					if(btnCommonOk != null) {
						EventDelegate EventBtnCheck = new EventDelegate(scriptWithMethodToInvoke, MethodToInvoke);
						
						EventDelegate.Add(btnCommonOk.GetComponent<UIButton>().onClick, EventBtnCheck);
					}
				}
				
			}else{
				GameObject btnCommonOk = obj.transform.FindChild("Pop_UP/btnCommonOK").gameObject;
				if(btnCommonOk != null) {
					EventDelegate EventBtnCheck = new EventDelegate(obj.GetComponent<UIConnector>(), "OnCommonDlg_Ok_btn");
					
					EventDelegate.Add(btnCommonOk.GetComponent<UIButton>().onClick, EventBtnCheck);
				}
			}
		}
		else{
			s_IsActive_CommonPopup = false;
		}
	}
	/// <summary>
	/// Replaces the body text of an OK/Cancel popup of the chosen size that is already open. It
	/// does nothing when none is found.
	/// </summary>
	public static void UpdateOKCancelPopupString(string szReplace,bool bLarge=false)
	{
		string buttonSize = string.Empty;
		if(bLarge){
			buttonSize = "CommonOKCancel_Large(Clone)";
		}
		else{
			buttonSize = "CommonOKCancel(Clone)";
		}		
		GameObject obj = GameObject.Find(buttonSize);
		if(null != obj)
		{
			var descTransform = obj.transform.FindChild("Pop_UP/txt_CommonOk");
			if(null != descTransform)
				descTransform.GetComponent<UILabel>().text = szReplace;
		}
	}
	public static void ActiveOKCancelPopup(bool active
		, uint stringID
		, MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvokeOK = "", string MethodToInvokeCancel = ""
		, string strOkButName = "", string strCancelButName = ""
		, bool isLarge = false)
	{
		
		string string_text = string.Empty;
		if(0 != stringID)
			string_text = BCommonStringTBL.GetStringG(stringID);

		// The ID form always passes an empty title and leaves the body color unchanged.
		ActiveOKCancelPopup(active,string.Empty, string_text,scriptWithMethodToInvoke,MethodToInvokeOK,MethodToInvokeCancel,strOkButName,strCancelButName,isLarge,false);
	}
	public static void ActiveOKCancelPopup(bool active
		, string strTitle = ""
		, string strText = ""
		, MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvokeOK = "", string MethodToInvokeCancel = ""
		, string strOkButName = "", string strCancelButName = ""
		, bool isLarge = false,bool bTextColorEff=false)
	{
		string buttonSize = string.Empty;
		if(isLarge){
			buttonSize = "CommonOKCancel_Large(Clone)";
		}
		else{
			buttonSize = "CommonOKCancel(Clone)";
		}
		GameObject obj = GameObject.Find(buttonSize);
		
		// As with the OK popup, any existing popup of the same size is destroyed first, at the end
		// of the frame.
		if(obj != null){
			GameObject.Destroy(obj);
		}
		
		if(active == true){
			
			s_IsActive_CommonPopup = true;
			
			if(isLarge) {
				obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/CommonOKCancel_Large"));
			}
			else {
				obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/CommonOKCancel"));
			}
			
			GameObject parent = GameObject.Find ("UI Root").gameObject;
			if(null != parent) {
				obj.transform.parent = parent.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
			}
			GameObject TitleLabel = obj.transform.FindChild("Pop_UP/txt_CommonOK_title").gameObject;
			if(TitleLabel != null){
				TitleLabel.GetComponent<UILabel>().text = strTitle;
			}
			TitleLabel = null;
			TitleLabel = obj.transform.FindChild("Pop_UP/txt_CommonOk").gameObject;
			if(TitleLabel != null){
				UILabel uiTitle = TitleLabel.GetComponent<UILabel>();
				// With bTextColorEff set, the body is forced to opaque white; otherwise the
				// prefab's color remains.
				if (bTextColorEff)
					uiTitle.color = new Color(1.0f,1.0f,1.0f,1.0f);
				uiTitle.text = strText;
			}
			
			// Tracks whether the Cancel button received the caller's handler. If it did not, the
			// popup's UIConnector handler is bound to Cancel instead. The OK button gets no
			// fallback here.
			bool bMethodBindLocal = false;
			
			if(scriptWithMethodToInvoke != null){
				if(MethodToInvokeOK != string.Empty) {
					GameObject btnCommonOk = obj.transform.FindChild("Pop_UP/btnCommonOK").gameObject;
					if(btnCommonOk != null) {
						EventDelegate EventBtnCheck = new EventDelegate(scriptWithMethodToInvoke, MethodToInvokeOK);
						
						EventDelegate.Add(btnCommonOk.GetComponent<UIButton>().onClick, EventBtnCheck);
						
						// A custom button caption is applied only when that button's method was
						// bound.
						if(strOkButName != string.Empty) {
							GameObject txt_MainText = btnCommonOk.transform.FindChild("txt_CommonOK_ok").gameObject;
							txt_MainText.GetComponent<UILabel>().text = strOkButName;
						}
					}
				}
				if(MethodToInvokeCancel != string.Empty) {
					GameObject btnCommonCancel = obj.transform.FindChild("Pop_UP/btnCommonCancel").gameObject;
					if(btnCommonCancel != null) {
						EventDelegate EventBtnCheck = new EventDelegate(scriptWithMethodToInvoke, MethodToInvokeCancel);
						
						EventDelegate.Add(btnCommonCancel.GetComponent<UIButton>().onClick, EventBtnCheck);
						bMethodBindLocal = true;
						
						if(strCancelButName != string.Empty) {
							// The Cancel button's caption label uses the same child name,
							// "txt_CommonOK_ok", as the OK button's caption label.
							GameObject txt_MainText = btnCommonCancel.transform.FindChild("txt_CommonOK_ok").gameObject;
							txt_MainText.GetComponent<UILabel>().text = strCancelButName;
						}
					}
				}
				
			}

			if(bMethodBindLocal == false) {
				GameObject btnCommonCancel = obj.transform.FindChild("Pop_UP/btnCommonCancel").gameObject;
				if(btnCommonCancel != null) {
					EventDelegate EventBtnCheck = new EventDelegate(obj.GetComponent<UIConnector>(), "OnCommonDlg_Ok_btn");
					
					EventDelegate.Add(btnCommonCancel.GetComponent<UIButton>().onClick, EventBtnCheck);
				}
			}
		}
		else{
			s_IsActive_CommonPopup = false;
		}
	}
	
	public static bool IsActive_MissionPopup()
	{
		// True when any of the four mission flags is set. The pause flag is not part of this
		// check.
		if(s_IsActive_MissionSuccessPopup ||s_IsActive_MissionGuidePopup ||s_IsActive_MissionNoticePopup || s_IsActive_MissionWeeklyPopup ){
			return true;
		}
		return false;
	}
	public static bool IsActive_MissionSuccessPopup()
	{	
		return s_IsActive_MissionSuccessPopup;
	}
	public static bool IsActive_MissionNoticePopup()
	{	
		return s_IsActive_MissionNoticePopup;
	}
	
	public static bool IsActive_MissionWeeklyPopup()
	{	
		return s_IsActive_MissionWeeklyPopup;
	}
	
	public static bool IsActive_MissionGuidePopup()
	{
		return s_IsActive_MissionGuidePopup;
	}

	public static bool IsActive_GamePausePopup()
	{
		return s_IsActive_GamePausePopup;
	}

	public static void SetOKCancelPopupButtonString(string ok_string,string cancel_string)
	{
		GameObject obj = GameObject.Find("CommonDlg_OkCancel(Clone)");
		if(obj != null){
			UIButton[] pBtnArr = obj.GetComponentsInChildren<UIButton>();
		}
		
	}

	public static GameObject OpenMissionNoticeDailyMissionPopup()
	{
		// The popup is initialized before it is parented. The method then clears the mission
		// manager's DailyPopup flag, so that pending daily notice counts as shown.
		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/MissionGetPopup"));
		
		obj.GetComponent<MissionGetPopup>().InitMissionGetPopup(E_MISSION_DAY_TYPE.eMDT_DAILY);
		
		GameObject parent = GameObject.Find ("UI Root");
		obj.transform.parent = parent.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		
		s_IsActive_MissionNoticePopup = true;
		
		GlobalData.GetLevelManager().m_MissionManager.DailyPopup = false;
		
		return obj;
	}

	public static GameObject OpenMissionNoticeWeeklyMissionPopup()
	{
		
		Debug.Log("OpenMissionNoticeWeeklyMissionPopup");
		
		// Daily and weekly notices use the same prefab, so both appear as
		// "MissionGetPopup(Clone)".
		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/MissionGetPopup"));
		
		obj.GetComponent<MissionGetPopup>().InitMissionGetPopup(E_MISSION_DAY_TYPE.eMDT_WEEKLY);
		
		s_IsActive_MissionWeeklyPopup = true;
		
		GameObject parent = GameObject.Find ("UI Root");
		obj.transform.parent = parent.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		
		s_IsActive_MissionWeeklyPopup = true;
		
		GlobalData.GetLevelManager().m_MissionManager.WeeklyPopup = false;
		
		return obj;
	}
	
	public static void OpenGetMissionEmblemPopup()
	{
		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/MissioEmblemPopup"));
		
		// Uses the most recent success entry, which is the last element of the list. An empty list
		// makes this index -1 and throws.
		MissionSuccessElement element = GlobalData.GetLevelManager().m_MissionManager.m_MissionSuccessList[GlobalData.GetLevelManager().m_MissionManager.m_MissionSuccessList.Count-1];
		obj.GetComponent<MissioEmblemPopup>().InitMissioEmblemPopup( element.m_nEmblemUID,element.m_btEmblumLevel);
		
		GameObject parent = GameObject.Find ("UI Root");
		if(null != parent) {
			obj.transform.parent = parent.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;
		}
	}

	public static void CloseMissionNoticeDailyMissionPopup()
	{
		// Looks up the clone name of the prefab opened by the daily open method.
		GameObject obj = GameObject.Find("MissionGetPopup(Clone)");
		if(obj != null){
			GameObject.Destroy(obj);
		}
		
		s_IsActive_MissionNoticePopup = false;
	}
	
	public static void CloseMissionNoticeWeeklyMissionPopup()
	{
		// The name lookup is shared with the daily notice, so this can destroy whichever
		// MissionGetPopup is found first, while clearing only the weekly flag.
		GameObject obj = GameObject.Find("MissionGetPopup(Clone)");
		if(obj != null){
			GameObject.Destroy(obj);
		}
		
		s_IsActive_MissionWeeklyPopup = false;
	}
	
	public static void OpenGamePausePopup()
	{
		// The flag guard prevents a second pause popup while one is marked open.
		if(s_IsActive_GamePausePopup == true){
			return;
		}
		
		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/GamePausePrefab"));
		
		GameObject parent = GameObject.Find ("UI Root");
		if (parent != null) {
			obj.transform.parent = parent.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;
		}
		
		s_IsActive_GamePausePopup = true;
	}

	public static void CloseGamePausePopup()
	{
		GameObject obj = GameObject.Find("GamePausePrefab(Clone)");
		GameObject.Destroy(obj);
		// The flag is cleared whether or not a pause popup was found.
		s_IsActive_GamePausePopup = false;
	}

	public static void OnBroadCast(bool bActive,string szText,byte btType)
	{
		// Broadcasts are ignored before a real scene is running, in the None and PreLoadingScene
		// states.
		if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None ||
			GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene)
			return;

		if(btType == (int)DEF_BROADCAST.BROADCAST_RESULT)
		{
			// Result broadcasts are suppressed during the two NPC game class types.
			if(GlobalData.GetGameManager().GetClassType() == (int)eGameClassType.NPCBASEBALL ||
				GlobalData.GetGameManager().GetClassType() == (int)eGameClassType.NPC_VS_NPC)
			{
				return;
			}
		}

		// bActive false does nothing, and it does not remove earlier broadcasts; each true call
		// adds another instance.
		if(bActive)
		{
			GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/GlobalBroadCastGroup"));
			obj.transform.parent = GameObject.Find ("UI Root").transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;

			// The popup is handed a 5-second timer through its UIConnector.
			obj.GetComponent<UIConnector>().SetPopupTimer(true,5.0f);

			Transform tr = obj.transform.FindChild("BroadCastText");
			tr.GetComponent<UILabel>().text = szText;
		}
	}

	// 2014-10-16, 팀덱이 예약시스템으로 변경되는 부분에 대한 팝업 처리
	// 해당 팀덱으로 다운그레이드하면 안됨. 그래서 결국 체크해야 하는 팀덱이 아래 팀덱까지 내려가 부가효과를
	// 얻을수 있으면 팝업 띄우기. 일단은 현재 시점에서 내 위치에 보유 가능한 팀덱을 찾아서, 그보다 높은 (존재하지 않거나)
	// 팀덱의 진행도가 50% 이상인 경우 일때 확인 하고 있음. 
	// [팀덱 개선] 단계적 레벨업 시스템에서는 단계 내 포지션값으로 체크해서 비교.
	public static BTeamDeckData Check_AchieveTeamdeck(PlayerCard TeamDeckPopup_PlayerCard)
	{
		// An index of 0 means no applied deck, and the method then returns null.
		int index = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
		bool bCheck = false;

		if(index != 0)
		{
			BTeamDeckTBL t_teamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
			BTeamDeckData curData = t_teamDeckTbl.GetTeamDeckData(index);
			List<int> availIndexList = new List<int>();

			if(TeamDeckPopup_PlayerCard == null)
				return null;

			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetAvailableTeamDeckList(
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager, TeamDeckPopup_PlayerCard, out availIndexList);

			BTeamDeckData nextData = null;

			// An UpLevelTeamDeckIndex of 0 means there is no higher deck. -1 selects the next deck
			// by team, using the team UID plus 1.
			if(curData.UpLevelTeamDeckIndex == 0)
				return null;

			if(curData.UpLevelTeamDeckIndex == -1)
			{
				int uiTeamID = (int)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1;
				nextData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetTeamDeckDataByTeam(uiTeamID);
			}
			else
			{
				nextData = t_teamDeckTbl.GetTeamDeckData(curData.UpLevelTeamDeckIndex);
			}

			if(nextData == null)
			{
				Debug.LogError("Not Find TeamDeck Data " + curData.UpLevelTeamDeckIndex);
				return null;
			}
			
			// The next deck is returned only if its DisplayIndex appears among the decks available
			// for this card.
			foreach(int availableIndex in availIndexList)
			{
				if (availableIndex == nextData.DisplayIndex)
				{
					bCheck = true;
				}
			}
			
			if (bCheck )
			{
				return nextData;
			}
		}
		return null;
	}

	public static void OnTeamDeck_AchievePopup(BTeamDeckData nextData)
	{
		TeamDeckSuccessProgress progress;


		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetTeamDeckProgress(
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager, nextData, out progress);

		// The achieve popup is shown once progress reaches half. For example, 3 of 6 gives 0.5 and
		// shows it, while 2 of 6 gives 0.33 and does not. A need count of 0 gives NaN when the
		// success count is also 0 (no popup) and infinity otherwise (popup).
		float result = (float)progress.m_nSuccessCount / (float)progress.m_nNeedCount;
		
		if (result >= 0.5f)
		{
			GameObject obj = GameObject.Find(string.Empty);
			if(null != obj)
			{
				GameObject.Destroy(obj);
			}
			
			GameObject mainRoot = GameObject.Find("UI Root");

			// The popup is placed under UI Root with unit scale and zero local position, like the
			// other popups here.
			obj = (GameObject)GameObject.Instantiate(Resources.Load ("UI/Teamdeck_Achieve_Popup"));

			obj.transform.parent = mainRoot.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;

			if(result > 1.0f)
			{
				result = 1.0f;
			}
			// The popup receives the deck data and the raw progress struct, not the computed
			// ratio.
			obj.GetComponent<TeamdeckAchievePopup>().InitTeamdeckAchieve(nextData, progress);

		}
	}
}
