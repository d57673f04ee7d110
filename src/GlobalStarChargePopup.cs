/*
 * Star charge shop popup with a VIP benefits panel. InitGlobalStarChargPopup must run before the
 * other members, since it stores the managers. It also calls the store restore once per component
 * and fills the button slots from type-0 charge rows matching the build's market, taking bonus
 * labels from the row itself or, during a charge event, from the first-charge table. It then
 * builds the VIP view and hides it. A slot click sends R_INAPP_PURCHASE_START, and a successful
 * A_INAPP_PURCHASE_START reply hands the product ID and a server GUID to the platform purchase.
 * The VIP panel opens at once or waits for A_VIP_INFO, which supplies the monthly drop values that
 * InitVIPInfo shows.
 */
using UnityEngine;
public class GlobalStarChargePopup : MonoBehaviour
{
	// Star Button
	[SerializeField] private UILabel StarCharge_Label_CurVIPClass;
	[SerializeField] private UILabel StarCharge_Label_CurVIPClassDesc;
	[SerializeField] private UILabel StarCharge_Label_CurVIPGauge_Cur;
	[SerializeField] private UILabel StarCharge_Label_CurVIPGauge_Next;
	[SerializeField] private UILabel StarCharge_Label_CurVIPGauge_Value;
	[SerializeField] private UIProgressBar StarCharge_ProgressBar;

	[SerializeField] private GameObject	StarChargeGroup;

	
	[SerializeField] private UIGrid	StarCharge_Grid;
	[SerializeField] private GameObject[]	StarCharge_Button;
	[SerializeField] private UILabel[]	SCButton_Label;
	[SerializeField] private UILabel[]	SCButton_Label_Bonus;
	[SerializeField] private UILabel[]	SCButton_Price;


	[SerializeField] private GameObject[]	Sprite_Event;
	[SerializeField] private GameObject[]	Lable_Event;
	
	[SerializeField] private UILabel StarCharge_Sprite_Rule;
	
	//VIP
	[SerializeField] private GameObject VIPGroup;
	
	[SerializeField] private UISprite VIP_Class_Number;
	[SerializeField] private UILabel VIP_Label_Desc2;
	[SerializeField] private UILabel VIP_Label_Desc3;
	[SerializeField] private UILabel VIP_Label_Title;
	
	[SerializeField] private GameObject VIP_Reward;

	[SerializeField] private UILabel VIP_CurVIPPoint;
	
	[SerializeField] private GameObject VIP_ExpireGroup;
	[SerializeField] private UILabel VIP_Label_VIP_ExprireDate;
	[SerializeField] private UILabel VIP_Label_ExpirePoint;
	[SerializeField] private UILabel VIP_Label_After_Class;

	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;
	
	bool	m_bSendPacket = false;		// 서버에게 패킷을 보내고 결과를 기다리는 상태인지.
	bool	m_bPurchase	= false;		// 플랫폼이 구매 옵션을 실행했는지.

	//-------------------------------------------------------------------
	// Table
	BCommonChargeTBL	m_BCommonChargeTBL;
	BCommonFirstChargeTBL	m_BFirstCommonChargeTBL;

	/// <summary>
	/// Zero-based button slot to charge table UID, filled in table order by
	/// InitGlobalStarChargPopup.
	/// </summary>
	uint[]		m_StarUID;
	
	int			m_nUID;					// 현재 선택한 인덱스
	int			m_nMyVIPLevel;			// 현재 열람중인 VIP 인덱스 -1.

	//VIP
	int			m_nVIPLosePoint;		// 이달 하락치.
	double		m_dVIPLoseDate;			// 다음 하락일.

	/// <summary>
	/// Once true, Button_ShowVIP stops asking the server and reuses the stored drop point and date.
	/// </summary>
	bool		m_bRecvVipInfo = false;

	/// <summary>
	/// Keeps HiveModuleDelegate.Restore to one call per component, however often the popup is
	/// initialised.
	/// </summary>
	bool bRestore = false;

	public void InitGlobalStarChargPopup(s_LevelManager levelManager, s_NetManager netManager)
	{
		if(!bRestore)
			HiveModuleDelegate.Restore();

		bRestore = true;

		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_OPEN_POPUP );

		m_BCommonChargeTBL = GlobalData.GetTable( TBL_NAME.eTN_COMMON_CHARGE_TBL ) as BCommonChargeTBL;
		m_BFirstCommonChargeTBL = GlobalData.GetTable( TBL_NAME.eTN_FIRSTCHARGE_TBL ) as BCommonFirstChargeTBL;
		// A negative value means no event. Otherwise it indexes each row's m_nFirstChargeList, and
		// 0 picks the first-purchase icon while any other value picks the monthly one; with 1,
		// m_nFirstChargeList[1] is looked up and the monthly icon shown.
		int	nEventType = GlobalData.CalcChargeEvent();

		LEVEL_MANAGER 		= levelManager;
		NETMANAGER 			= netManager;
		m_bPurchase			= false;

		m_StarUID = new uint[6];
		
		// The matching rows must number at most six and fit every slot array, because TmpCount
		// indexes all of them.
		int	TmpCount = 0;
		
		foreach(System.Collections.Generic.KeyValuePair<uint, BCommonCharge> obj in m_BCommonChargeTBL.GetChargeTBL())
		{
			if(obj.Value.m_Type == 0 && obj.Value.m_Market == (byte)BuildInfo.buildType )
			{
				m_StarUID[TmpCount] = obj.Value.m_UID;
				SCButton_Label[TmpCount].text = string.Format("{0} {1}", Utility.BuildMoneyText(obj.Value.m_Star), BCommonStringTBL.GetStringG(220745));

				if(nEventType < 0)		// 이벤트가 없을때.
				{
					if(obj.Value.m_StarBonus > 0)
						SCButton_Label_Bonus[TmpCount].text = string.Format("BONUS +{0}", Utility.BuildMoneyText(obj.Value.m_StarBonus));
					else
						SCButton_Label_Bonus[TmpCount].text = string.Empty;

					if( obj.Value.m_BonusIconType == 0 )		// event
					{

					}

					Sprite_Event[TmpCount].SetActive(false);
					Lable_Event[TmpCount].SetActive(false);
				}
				else
				{
					BCommonFirstCharge CommonFirstCharge = m_BFirstCommonChargeTBL.GetFirstChargeDataByUID((uint)obj.Value.m_nFirstChargeList[nEventType]);
					// When the first-charge lookup returns null, this slot's bonus label and event
					// objects keep whatever state they already had.
					if( CommonFirstCharge != null )
					{
						if(CommonFirstCharge.m_nChargeStarBonus > 0)
							SCButton_Label_Bonus[TmpCount].text = string.Format("BONUS +{0}", Utility.BuildMoneyText(CommonFirstCharge.m_nChargeStarBonus));
						else
							SCButton_Label_Bonus[TmpCount].text = string.Empty;

						Sprite_Event[TmpCount].SetActive(true);
						Lable_Event[TmpCount].SetActive(true);		
						if(nEventType == 0)		// 첫구매
						{
							Sprite_Event[TmpCount].GetComponent<UISprite>().spriteName = "Shop_First_Icon";
							Lable_Event[TmpCount].GetComponent<UILabel>().text = CommonFirstCharge.m_BonusValue;
							Lable_Event[TmpCount].GetComponent<UILabel>().color = new Color(0xfd / (float)255, 0xad / (float)255, 0xb / (float)255);
						}
						else
						{
							Sprite_Event[TmpCount].GetComponent<UISprite>().spriteName = "Shop_MonthFirst_Icon";
							Lable_Event[TmpCount].GetComponent<UILabel>().text = CommonFirstCharge.m_BonusValue;
							Lable_Event[TmpCount].GetComponent<UILabel>().color = new Color(0xc6 / (float)255, 0xd6 / (float)255, 0xe7 / (float)255);
						}
					}
				}

				// Vng builds show the cost cast to int with a table string suffix. All other
				// builds prefix a dollar sign to the cost's default text.
				switch( BuildInfo.buildType)
				{
				case eBuildType.Vng:
					SCButton_Price[TmpCount].text = string.Format("{0}{1}", Utility.BuildMoneyText((int)obj.Value.m_MoneyCost), BCommonStringTBL.GetStringG(220796));
					break;
				default:
					SCButton_Price[TmpCount].text = string.Format("${0}", obj.Value.m_MoneyCost);
					break;
				}


				TmpCount++;
			}
		}

		StarCharge_Sprite_Rule.text = BCommonStringTBL.GetStringG(230285);

		// The VIP data is built here because it also fills the current-grade header and gauge
		// shown in the star group. The VIP group is hidden afterwards so the star group is what
		// opens.
		InitVIPInfo();

		VIPGroup.SetActive(false);
	}

	void SetRewardInfo()
	{
		VIP_Reward.SetActive(true);

		// The reward object needs a child named "Label".
		GameObject Label = VIP_Reward.transform.FindChild("Label").gameObject;
		// Levels 1 to 6 pick a benefit string; any other value leaves the label text unchanged.
		switch(m_nMyVIPLevel)
		{
		case 1:
			{
				//DenyReward
				Label.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230072);
			}
			break;
		case 2:
			{
				//Beginer
				Label.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230220);
			}
			break;
		case 3:
			{
				//Silver
				Label.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230221);
			}
			break;
		case 4:
			{
				//Gold
				Label.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230222);
			}
			break;
		case 5:
			{
				//Platinium
				Label.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230223);
			}
			break;
		case 6:
			{
				//Dia
				Label.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230224);
			}
			break;
		}
	}

	public void VIPNext()
	{
		// Paging stays within levels 1 to 6. At 6, Next returns before changing anything or
		// playing a sound.
		if(m_nMyVIPLevel >= 6)
			return;

		m_nMyVIPLevel++;
		ShowVIPInfo(m_nMyVIPLevel);


		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_NEXT );
	}

	public void VIPPrev()
	{
		if(m_nMyVIPLevel <= 1)
			return;
		
		m_nMyVIPLevel--;
		ShowVIPInfo(m_nMyVIPLevel);

		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PREV );
	}

	public void ShowVIPInfo(int nVIPLevel)
	{
		BCommonVipTBL vipTBL = GlobalData.GetTable(TBL_NAME.eTN_COMMON_VIP_TBL) as BCommonVipTBL;
		// The level lookup must return a row, because its fields are used without a null check.
		BCommonVipData vipData = vipTBL.FindFromTBLFromLevel(nVIPLevel);
		
		VIP_Class_Number.GetComponent<UISprite>().spriteName = "vip_" + vipData.m_nUID;
		VIP_Label_Title.GetComponent<UILabel>().text = vipData.m_szName + " 혜택 안내";
		
		SetRewardInfo();
	}

	public void InitVIPInfo()
	{
		int nVIPPoint = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint;

		// Before any A_VIP_INFO reply, m_dVIPLoseDate still holds its default of 0, which this
		// conversion turns into a date anyway.
		System.DateTime nowTime = System.DateTime.FromOADate(m_dVIPLoseDate);

		// VIP정보를 가져옵니다.
		BCommonVipTBL vipTBL = GlobalData.GetTable(TBL_NAME.eTN_COMMON_VIP_TBL) as BCommonVipTBL;
		// The point total is passed to FindFromTBLFromUID, and the returned row's m_nUID is then
		// treated as the level, both for m_nMyVIPLevel and for finding the next level.
		BCommonVipData vipData = vipTBL.FindFromTBLFromUID(nVIPPoint);
		BCommonVipData nextVipData = vipTBL.FindFromTBLFromLevel(vipData.m_nUID+1);

		m_nMyVIPLevel = vipData.m_nUID;		// 새로받았기 때문에.

		StarCharge_Label_CurVIPClass.text = string.Format("현재 등급 : {0} 등급", vipData.m_szName);
		StarCharge_Label_CurVIPGauge_Cur.text = vipData.m_szName;
		string szNextVIPName = string.Empty;
		string szGaugeDesc = string.Empty;
		// At the top level there is no next row, so the next-grade name and the gauge description
		// stay empty.
		if(nextVipData != null)
		{
			szNextVIPName = nextVipData.m_szName;
			// Points still needed are the current row's max plus one minus current points; with a
			// max of 999 and 750 points, the text asks for 250 more.
			szGaugeDesc = string.Format("추가 {0}스타 충전시 {1} 등급으로 상승", vipData.m_nVIPPoint_Max+1 - nVIPPoint, szNextVIPName);
		}
		StarCharge_Label_CurVIPGauge_Next.text = szNextVIPName;
		StarCharge_Label_CurVIPClassDesc.text = szGaugeDesc;

		StarCharge_Label_CurVIPGauge_Value.text = string.Format("{0} / {1}", nVIPPoint, vipData.m_nVIPPoint_Max);
		// Fill ratio of points to the current row's max; 750 of 999 gives about 0.75.
		StarCharge_ProgressBar.value = (float)nVIPPoint / (float)vipData.m_nVIPPoint_Max;

		VIP_Class_Number.GetComponent<UISprite>().spriteName = "vip_" + vipData.m_nUID;
		VIP_Label_Title.GetComponent<UILabel>().text = vipData.m_szName + " 혜택 안내";
		VIP_Label_Desc2.text = BCommonStringTBL.GetStringG(230073);
		VIP_Label_Desc3.text = BCommonStringTBL.GetStringG(230205);

		VIP_CurVIPPoint.text = "VIP POINT : " + nVIPPoint;

		// The expiry block only appears with points above zero, which is also the only case where
		// Button_ShowVIP asks the server for the drop values.
		if(nVIPPoint > 0)
		{
			VIP_ExpireGroup.SetActive(true);
			VIP_Label_VIP_ExprireDate.text = string.Format("{0}년 {1}월 {2}일", nowTime.Year, nowTime.Month, nowTime.Day);
			VIP_Label_ExpirePoint.text = string.Format("{0} POINT ", m_nVIPLosePoint);

			// 이달이 바뀌면 하락할 등급을 표시
			BCommonVipData AfterVipData = vipTBL.FindFromTBLFromUID(nVIPPoint - m_nVIPLosePoint);
			// The grade after the monthly drop is found from the points left once m_nVIPLosePoint
			// is subtracted; 750 points minus 300 looks up 450.
			VIP_Label_After_Class.text = string.Format("VIP {0}등급", AfterVipData.m_nUID);
		}
		else
			VIP_ExpireGroup.SetActive(false);

		SetRewardInfo();
	}

	/// <summary>
	/// An object not found in StarCharge_Button, or any call made while m_bSendPacket is already
	/// true, returns without changing anything.
	/// </summary>
	public void Button_StarChargeButton(GameObject ButtonObj)
	{
		int n = -1;
		for(int i=0; i<StarCharge_Button.Length; i++)
		{
			if(StarCharge_Button[i] == ButtonObj)
			{
				n = i;
				break;
			}
		}

		if(n == -1)
			return ;

		if( m_bSendPacket == true)
			return ;

		m_bSendPacket = true;
	}

	public void Button_ShowVIP()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		int nVIPPoint = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint;
		// The panel is only shown here when no server request is needed; otherwise the A_VIP_INFO
		// case of OnReceiveServerMessage switches the groups once the reply arrives.
		if(!m_bRecvVipInfo && nVIPPoint > 0)
		{
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_VIP_INFO);
			NETMANAGER.Write.SerializeEnd();
		}
		else
		{
			StarChargeGroup.SetActive(false);
			VIPGroup.SetActive(true);
			
			InitVIPInfo();
		}
	}

	public void Button_ShowChargeStar()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		StarChargeGroup.SetActive(true);
		VIPGroup.SetActive(false);
	}

	public void Button_ShowRule()
	{
		Application.OpenURL("http://terms.withhive.com/terms/policy/view/M31");
	}

	public void Button_CloseButton()
	{
		LEVEL_MANAGER.OnStarChargePopup(false);

		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
	}

	//------------------------------------------------------------------------------------------------------
	// Net
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// The loading UI is hidden for every protocol type, including types this switch does not
		// handle.
		GameUI.ActiveLoadingUI(false, string.Empty);

		switch( pType )
		{
		case PROTOCAL_TYPE.A_INAPP_PURCHASE_START:
			{
				// A result byte of 0 means the purchase may go ahead. The reads must follow the
				// reply's layout: int32 table UID, then a GUID.
				byte nRet = NETMANAGER.Read.ReadByte();
				if(nRet == 0)
				{
					int nTbl_uid = NETMANAGER.Read.ReadInt32();
					System.Guid nPacket_uid = NETMANAGER.Read.ReadGuid();

					BCommonCharge structCommonCharge = null;
					// If the returned UID is not in the charge table, nothing is purchased and no
					// message is shown.
					if( m_BCommonChargeTBL.FindFromTBL( (uint)nTbl_uid, out structCommonCharge) == true )
					{
						HiveModuleDelegate.Purchase(structCommonCharge.m_PID, nPacket_uid.ToString());
					}
				}

				break;
			}
		case PROTOCAL_TYPE.A_VIP_INFO:
			{
				// The reply carries the monthly drop points as int32, then the drop date as a
				// double.
				m_nVIPLosePoint = NETMANAGER.Read.ReadInt32();
				m_dVIPLoseDate = NETMANAGER.Read.ReadDouble();

				StarChargeGroup.SetActive(false);
				VIPGroup.SetActive(true);

				m_bRecvVipInfo = true;

				InitVIPInfo();
			}
			break;
		}

		Debug.Log("PROTOCAL_TYPE:"+pType.ToString());
	}

	// 충전 진행하기
	void OnChargeStarOk()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	void OnChargeStarCancel()
	{
		m_nUID = 0;

		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	public void PayOkPopupClose()
	{
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40, string.Empty, false);
		
		// Only the HDL scene manager is told the payment ended; the cast relies on the class type
		// check just before it.
		if(GlobalData.GetGameManager().GetClassType() == (int)CLASS_TYPE.LEVEL_MANAGER_HDL )
		{
			HDLSceneManager structHDLSceneManager = (HDLSceneManager)GlobalData.GetGameManager();
			structHDLSceneManager.PaymentEnd();
		}
	}

	public void OnStarChargeClicked( GameObject _obj)
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );
			
		string szButtonName = _obj.name;
		// The 18th character of the button name must be a one-based slot digit; '2' sends
		// m_StarUID[1].
		szButtonName = szButtonName.Substring(17, 1);
		int nIndex = int.Parse(szButtonName);

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_INAPP_PURCHASE_START );
		NETMANAGER.Write.Serialize( m_StarUID[nIndex-1] );
		NETMANAGER.Write.SerializeEnd();

		// The loading UI stays up until OnReceiveServerMessage handles the reply and hides it.
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		Debug.LogError(nIndex);
	}
}
