/*
 * Runs the pre-match info screen of the promotion mode. It builds the title bar, shows the home
 * and away starting pitcher cards, the ball (ticket) count with its refill countdown, the
 * condition item, the point-boost item picker and the match reward, and passes requests to
 * m_Scene. Initialize has to run first, because it fills the item lists, toggles and m_bMyRotation
 * that the button handlers read. Once InitBallCount starts the countdown, Update advances it every
 * frame. Ball purchases and condition use go through confirmation popups whose callbacks are named
 * by string, and the purchase result comes back through ANS_PROMOTION_BALL_PURCHASE.
 */
using UnityEngine;

public class PromotionMatchInfoSceneUI : MonoBehaviour {

	public PromotionMatchInfoScene m_Scene;

	// Ball charge timer
	#region variable
	private float m_fBallRefillTime;
	private float m_fBallTimeStart;
	/// <summary>
	/// True while the countdown runs. It is cleared at five or more balls, once the countdown
	/// passes zero, and when a purchase reaches five.
	/// </summary>
	private bool m_bBallTimer;
	private short m_wBallCount;
	/// <summary>
	/// Index into m_nBallChargeCost picked in the charge popup; BallCharge_Ok remaps it in place
	/// before sending the request.
	/// </summary>
	private int m_nBallSelectIndex;
	#endregion

	#region PointItem
	/// <summary>
	/// Owned count of each point-boost item, parallel by index to m_ItemInfoPointBoostList.
	/// </summary>
	private System.Collections.Generic.List<int> m_nTrainingPointBoostItemList;
	private System.Collections.Generic.List<ItemInfo> m_ItemInfoPointBoostList;
	/// <summary>
	/// 0 means no boost item; n means entry n-1 of the two lists above.
	/// </summary>
	private int m_nSelectPointBoostIndex;
	#endregion

	private int m_nConditionItemCount;
	/// <summary>
	/// Inventory unique ID filled by InitCondition and sent with the condition update request.
	/// </summary>
	private uint m_nItemUniqueID;

	public uint m_nPointBoostItemUID;//zero if no using


	[SerializeField]
	private UIToggle[] PGPlayer_Toggle_TicketIcon;
	[SerializeField]
	private UILabel PGPlayer_Label_Timer;

	[SerializeField]
	private GameObject PromotionGroup_BallChargePopup;
	#region BallCharge
	[SerializeField]
	private UIToggle[] BallCharge_Toggle;
	[SerializeField]
	private UILabel[] BallCharge_Toggle_Label;
	//cost - [0] = One, [1] = Full
	private int[] m_nBallChargeCost = new int[2];
	#endregion

	#region CenterGroup
	[SerializeField]
	private UILabel Label_Point_Count;
	[SerializeField]
	private UILabel Label_Point_Name;
	[SerializeField]
	private UILabel Label_Point_State;
	[SerializeField]
	private UILabel Label_ConditionCount;
	[SerializeField]
	private UISprite Sprite_Condition;
	[SerializeField]
	private UILabel Label_Notice;
	#endregion

	#region SettingChange
	[SerializeField]
	private GameObject Popup_SettingChange;
	/// <summary>
	/// Each entry has a child named "BG" carrying a UIToggle. Entry 0 stands for "no item", and
	/// entry i stands for list item i-1.
	/// </summary>
	[SerializeField]
	private GameObject[] PointBoostItem;
	[SerializeField]
	private UITexture SettingChange_ConditionIcon;
	[SerializeField]
	private UILabel SettingChange_Label_ConditionCount;
	[SerializeField]
	private UILabel SettingChange_Label_ConditionName;
	[SerializeField]
	private UITexture[] SettingChange_PointIcon;
	[SerializeField]
	private UILabel[] SettingChange_Label_PointName;
	[SerializeField]
	private UILabel[] SettingChange_Label_PointCount;
	#endregion

	/// <summary>
	/// True when the own character plays this match: always as a batter, and as a pitcher only in
	/// his rotation slot. It gates the point-boost picker and blanks the notice label.
	/// </summary>
	private bool m_bMyRotation;

	void Update()
	{
		UpdateBallTimer();
	}

	/// <summary>
	/// Sets the title, then shows the pitcher cards and resets the ball icons. It then loads the
	/// boost items with none selected, reads the condition item and shows the reward.
	/// </summary>
	public void Initialize(bool bIsMyHome)
	{
		SetTitleUI();


		uint nHomeUID = GlobalData.m_PlayData.m_PromotionRecordMgr.m_nHomeTeamUID;
		uint nAwayUID = GlobalData.m_PlayData.m_PromotionRecordMgr.m_nAwayTeamUID;

		// Index 0 is the away side and index 1 the home side, the same order parentCardObject uses
		// below.
		TeamRate[] rateInfo = new TeamRate[2];
		rateInfo[0] = new TeamRate();
		rateInfo[1] = new TeamRate();
		
		rateInfo[1].m_teamUID = nHomeUID;
		rateInfo[0].m_teamUID = nAwayUID;
		
		
		Utility.CalcTeamRate(rateInfo[1].m_teamUID, rateInfo[1]);
		Utility.CalcTeamRate(rateInfo[0].m_teamUID, rateInfo[0]);

		
		BTeamTBL teamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		teamTBL.FindFromTBL(nHomeUID, out team);
		uint nHomePitcherUID = 0;
		uint nAwayPitcherUID = 0;
		// Maps the round onto a five-slot rotation. For example, nRoundNumber 7 gives 7 % 5 + 1 =
		// 3, so slot 3 starts and m_StartingPitcher[2] is read. SetRewardGold and OnClickStart use
		// the same formula.
		uint dwPromotionRoundNumber = (uint)(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1);

		// Two separate card instances are created, one per side, and are parented below under
		// scene objects found by name.
		GameObject HomePlayerPrefab = UnityEngine.Object.Instantiate(Resources.Load ("UI/PlayerCard/PlayerCard_Front")) as GameObject;
		GameObject AwayPlayerPrefab = UnityEngine.Object.Instantiate(Resources.Load ("UI/PlayerCard/PlayerCard_Front")) as GameObject;
		
		GameObject[] parentCardObject = new GameObject[2];
		parentCardObject[0] = GameObject.Find("AwayPlayerCard");
		parentCardObject[1] = GameObject.Find("HomePlayerCard");
		BPlayerCardBaseInfo player = new BPlayerCardBaseInfo();
		
		PromotionCharacterData TobeData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);

		// Without character data the method stops here, before the cards are parented and before
		// the ball, item and condition UI are set up.
		if(TobeData == null)
		{
			return;
		}

		m_bMyRotation = false;
		if(TobeData.GetCurrentCharacterData().bBatter)
		{
			m_bMyRotation = true;
		}

		// The own pitcher card goes on the home side only when his slot matches this round and the
		// player is at home. Otherwise the team table's starter for the round is shown.
		if(TobeData.GetCurrentCharacterData().bBatter == false && GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex == dwPromotionRoundNumber && GlobalData.m_PlayData.IsMyHome == true)
		{//홈 선발이다.
			PlayerCardDisplay2015.DisplayPlayerCard_Large(HomePlayerPrefab, TobeData.GetPlayerCard());
			m_bMyRotation = true;
		}
		else
		{
			nHomePitcherUID = team.m_StartingPitcher[dwPromotionRoundNumber - 1];
			player.initialize(nHomePitcherUID, true);
			PlayerCardDisplay2015.DisplayPlayerCard_Large(HomePlayerPrefab, player);
		}

		// The same team variable is reused for the away lookup, and the check is mirrored with
		// IsMyHome false.
		teamTBL.FindFromTBL(nAwayUID, out team);
		if(TobeData.GetCurrentCharacterData().bBatter == false && GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex == dwPromotionRoundNumber && GlobalData.m_PlayData.IsMyHome == false)
		{//어웨이 선발이다.
			PlayerCardDisplay2015.DisplayPlayerCard_Large(AwayPlayerPrefab, TobeData.GetPlayerCard());
			m_bMyRotation = true;
		}
		else
		{
			nAwayPitcherUID = team.m_StartingPitcher[dwPromotionRoundNumber - 1];
			player.initialize(nAwayPitcherUID, true);
			PlayerCardDisplay2015.DisplayPlayerCard_Large(AwayPlayerPrefab, player);
		}

		// The notice text appears only when the own character does not play this match.
		Label_Notice.text = m_bMyRotation == true ? string.Empty : BCommonStringTBL.GetStringG(230328);


		// Home goes under parent 1 and away under parent 0. Position and scale are reset so each
		// card sits at its parent's origin at unit size.
		HomePlayerPrefab.transform.parent = parentCardObject[1].transform;
		AwayPlayerPrefab.transform.parent = parentCardObject[0].transform;
		HomePlayerPrefab.transform.localPosition = Vector3.zero;
		AwayPlayerPrefab.transform.localPosition = Vector3.zero;
		HomePlayerPrefab.transform.localScale = Vector3.one;
		AwayPlayerPrefab.transform.localScale = Vector3.one;

		PromotionGroup_BallChargePopup.SetActive(false);

		// All ticket icons are switched off here; InitBallCount later switches on the first count
		// of them.
		for(int i=0;i<PGPlayer_Toggle_TicketIcon.Length; i++)
		{
			PGPlayer_Toggle_TicketIcon[i].optionCanBeNone = true;
			PGPlayer_Toggle_TicketIcon[i].value = false;
		}

		InitPointBoostItem();
		// Index 0 starts with no boost item, which blanks the labels and zeroes
		// m_nPointBoostItemUID.
		SetPointBoostItemInfo(0);

		InitCondition();

		SetRewardGold();
		
	}

	void SetRewardGold()
	{
		// Gold is shown for a batter, or for a pitcher whose slot matches this round; this is the
		// same rule Initialize uses for the own card.
		bool bMyMake = false;
		S_PROMOTION_CHARACTER TobeData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		
		if(TobeData == null)
		{
			return;
		}

		if(TobeData.bBatter == false)
		{
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex == GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1)
			{
				bMyMake = true;
			}
			else
			{
				bMyMake = false;
			}
		}
		else
		{
			bMyMake = true;
		}

		GameObject goRewardLabel = GameObject.Find("Label_RewardBase");
		if(bMyMake) //내가 선발이면 골드
		{
			// The reward row is keyed by season number. When no row is found the gold stays 0 and
			// "0 골드" is shown.
			BPromotionMatchresultTBL tbl_PME = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_MATCHRESULT_TBL) as BPromotionMatchresultTBL;
			int gold = 0;
			BPromotionMatchresult data = null;
			if(tbl_PME.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out data))
			{
				gold = data.nRewardGold;
			}
			
			goRewardLabel.GetComponent<UILabel>().text = string.Format("{0} 골드", Utility.BuildMoneyText(gold));
		}
		else
		{
			goRewardLabel.GetComponent<UILabel>().text = "보상 없음";
		}

	}

	void SetTitleUI()
	{
		// Series type 5 shows the plain mode title. Other values are cast to E_LEAGUE_STATUS to
		// build a season, event and round title.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType == 5)
		{
			GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.PROMOTION, "육성모드");
		}
		else
		{
			E_LEAGUE_STATUS eStatus = (E_LEAGUE_STATUS)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType;
			
			string name = string.Format("육성모드 - {0}시즌 ", GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber);
			string eventName = string.Empty;
			
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsPostSeason)
			{
				// Statuses without a case leave eventName empty, so the title goes straight from
				// season to round.
				switch (eStatus)
				{
				case E_LEAGUE_STATUS.eLS_PENNANT_RACE:
					eventName = "페넌트레이스";
					break;
				case E_LEAGUE_STATUS.eLS_WILD_CARD:
					eventName = "와일드카드";
					break;
				case E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF:
					eventName = "준플레이오프";
					break;
				case E_LEAGUE_STATUS.eLS_PLAYOFF:
					eventName = "플레이오프";
					break;
				case E_LEAGUE_STATUS.eLS_KOREAN_SERIES:
					eventName = "한국시리즈";
					break;
				}

			}
			else
			{
				// Regular season level 0 shows the camp label, and any other level is printed as a
				// number in the league label.
				if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel == 0)
				{
					eventName = "스프링캠프";
				}
				else
				{
					eventName = string.Format("{0}군 리그", GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel);
				}
			}
			// The round is shown one-based, so nRoundNumber 0 prints " 1차전".
			string round = string.Format(" {0}차전", GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber + 1);

			string totalText = string.Format("{0}{1}{2}", name, eventName, round);
			
			GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.PROMOTION, totalText);
		}
	}

	public void OnClickStart()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PLAYBALL);

		// bAwayStart becomes true only for a pitcher whose slot is not this round. A batter or the
		// starting pitcher passes false.
		bool bAwayStart = false;
		S_PROMOTION_CHARACTER TobeData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true, 0);
		
		if(TobeData == null)
		{
			return;
		}

		if(TobeData.bBatter == false)
		{
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMySlotIndex != GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1)
			{
				bAwayStart = true;
			}
		}
		m_Scene.BuildGame(bAwayStart);
	}

	/// <summary>
	/// Switches on the first wBallCount icons. At five or more it shows MAX and stops the timer.
	/// Otherwise nBallRefillTime is taken as seconds already elapsed of an 1800-second refill, so
	/// 600 leaves 1200 seconds (20:00).
	/// </summary>
	public void InitBallCount(short wBallCount, int nBallRefillTime)
	{
		m_wBallCount = wBallCount;

		for(short i=0; i<wBallCount; i++)
		{
			PGPlayer_Toggle_TicketIcon[i].value = true;
		}

		if(wBallCount >= 5)//MAX
		{
			PGPlayer_Label_Timer.text = "MAX";
			m_bBallTimer = false;
		}
		else
		{
			m_bBallTimer = true;
			int remain = 1800;
			m_fBallTimeStart = RealTime.time;
			remain -= nBallRefillTime;
			m_fBallRefillTime = remain;
		}
	}

	/// <summary>
	/// The fixed item lookup only supplies the icon. The count and unique ID come from the
	/// inventory by the condition-up effect category.
	/// </summary>
	public void InitCondition()
	{
		BItemTBL temp = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo info = null;
		temp.FindFromTBL(43000001, out info);
		m_nConditionItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, temp, out m_nItemUniqueID);
		Label_ConditionCount.text = string.Format("{0}개 보유", m_nConditionItemCount);
		// Condition is zero-based, so condition 0 selects sprite "S_condition01".
		Sprite_Condition.spriteName = string.Format("S_condition0{0}", GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMyCondition + 1);

		SettingChange_Label_ConditionCount.text = string.Format("{0}개 보유", m_nConditionItemCount);

		string IconPath = "Texture/" + info.ItemIcon;
		Texture2D temptex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName(IconPath), IconPath, true) as Texture2D;
		if(temptex != null)
		{
			SettingChange_ConditionIcon.mainTexture = temptex;
		}
	}

	/// <summary>
	/// Rebuilds the two parallel lists from the item table and the inventory, clears every picker
	/// toggle, fills the name, count and icon for each found item, and hides the popup. The label
	/// and icon arrays are indexed by list position.
	/// </summary>
	private void InitPointBoostItem()
	{
		BItemTBL temp = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		
		//포인트 획득 증가 아이템 받아오기
		if (m_ItemInfoPointBoostList != null)
		{
			m_ItemInfoPointBoostList.Clear();
			m_ItemInfoPointBoostList = null;
		}
		if(temp.FindEffect(ItemInfo.E_EFFECT_CATEGORY.E_PROMOTION_POINTBOOSTE, out m_ItemInfoPointBoostList) == false)
		{
			Debug.LogError("Failed Item Load");
		}

		//아이템 갯수 받아오기
		if(m_nTrainingPointBoostItemList != null)
		{
			m_nTrainingPointBoostItemList.Clear();
			m_nTrainingPointBoostItemList = null;
		}
		m_nTrainingPointBoostItemList = new System.Collections.Generic.List<int>();
		for(int i = 0; i < m_ItemInfoPointBoostList.Count; i++)
		{
			int count = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount(m_ItemInfoPointBoostList[i].UID);
			m_nTrainingPointBoostItemList.Add(count);
		}
		//리스트 초기화
		for (int i = 0; i < PointBoostItem.Length; i++)
		{
			UIToggle toggle = PointBoostItem[i].transform.FindChild("BG").GetComponent<UIToggle>();
			if (null != toggle)
			{
				// optionCanBeNone is switched on only long enough to accept value false, then
				// switched off again so the group keeps one option chosen once the user picks.
				toggle.optionCanBeNone = true;
				toggle.value = false;
				toggle.optionCanBeNone = false;
			}
		}
		
		#region SetUiListItem
		for (int i = 0; i < m_nTrainingPointBoostItemList.Count; i++)
		{
			int count = m_nTrainingPointBoostItemList[i];
			string name = m_ItemInfoPointBoostList[i].ItemName;
			
			SettingChange_Label_PointName[i].text = name;
			SettingChange_Label_PointCount[i].text = string.Format("{0}개 보유", count);

			string IconPath = "Texture/" + m_ItemInfoPointBoostList[i].ItemIcon;
			Texture2D temptex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName(IconPath), IconPath, true) as Texture2D;
			if(temptex != null)
			{
				SettingChange_PointIcon[i].mainTexture = temptex;
			}
		}
		#endregion
		
		Popup_SettingChange.SetActive(false);
	}

	/// <summary>
	/// Index 0 clears the labels and the UID. Index n reads list entry n-1, so 2 shows the second
	/// item, and then looks up its inventory unique ID into m_nPointBoostItemUID.
	/// </summary>
	private void SetPointBoostItemInfo(int nSelectIndex)
	{
		m_nSelectPointBoostIndex = nSelectIndex;

		if(nSelectIndex == 0)
		{
			Label_Point_Count.text = string.Empty;
			Label_Point_Name.text = string.Empty;
			Label_Point_State.text = "사용 안함";
			m_nPointBoostItemUID = 0;
		}
		else
		{

			Label_Point_Count.text = m_nTrainingPointBoostItemList[nSelectIndex - 1].ToString();
			Label_Point_Name.text = m_ItemInfoPointBoostList[nSelectIndex - 1].ItemName;
			Label_Point_State.text = "사용중";
			
			BItemTBL temp = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PROMOTION_POINTBOOSTE, temp, m_ItemInfoPointBoostList[nSelectIndex - 1].UID, out m_nPointBoostItemUID);
		}
	}

	private void UpdateBallTimer()
	{
		if(m_bBallTimer)
		{
			// Example: with 1200 seconds to refill and 75 seconds elapsed, remain is 1125, which
			// gives 18 minutes and 45 seconds, shown as "18:45".
			float interval = RealTime.time - m_fBallTimeStart;
			float remain = m_fBallRefillTime - interval;
			if(remain < 0)
			{
				// Once the countdown passes zero, ball status is requested once, and the timer
				// stops so the request is not repeated each frame.
				m_Scene.REQ_PROMOTION_BALL_STATUS();
				m_bBallTimer = false;
			}
			else
			{
				int sMin = (int)(remain / 60.0f);
				int sSec = (int)(remain) % 60;
				
				string time = string.Format("{0:00}:{1:00}", sMin, sSec);
				PGPlayer_Label_Timer.text = time;
			}
		}

	}

	public void Button_Shop()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	/// <summary>
	/// Opens the popup with no option chosen and reads the one-ball and full costs from the common
	/// table into m_nBallChargeCost. The label text goes through GetLinePeedText with its "^&amp;"
	/// markers.
	/// </summary>
	public void Button_BallCharge_Open()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

		PromotionGroup_BallChargePopup.SetActive(true);
		for(int i=0;i<BallCharge_Toggle.Length; i++)
		{
			BallCharge_Toggle[i].optionCanBeNone = true;
			BallCharge_Toggle[i].value = false;
			BallCharge_Toggle[i].optionCanBeNone = false;
		}

		BGameCommonTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		int cost = (int)tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PROMOTION_BALL_CHARGE_ONE_STAR);
		m_nBallChargeCost[0] = cost;
		string returnString = Utility.GetLinePeedText(string.Format("{0} 스타를^& 사용하여^&공을 1개 채웁니다.",  cost));
		BallCharge_Toggle_Label[0].text = returnString;
		
		cost = (int)tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PROMOTION_BALL_CHARGE_FULL_STAR);
		m_nBallChargeCost[1] = cost;
		returnString = Utility.GetLinePeedText(string.Format("{0} 스타를^& 사용하여^&공을 모두 채웁니다.", cost));
		BallCharge_Toggle_Label[1].text = returnString;
	}

	public void Button_BallCharge_Close()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		PromotionGroup_BallChargePopup.SetActive(false);
	}

	public void Button_BallCharge_Ok()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		int nSelect = -1;

		// Every toggle is scanned, so if more than one is on, the last one wins. With none on, no
		// confirmation is shown.
		for(int i=0; i<BallCharge_Toggle.Length;i++)
		{
			if(BallCharge_Toggle[i].value)
			{
				nSelect = i;
			}
		}
		if(nSelect == -1) return;

		m_nBallSelectIndex = nSelect;

		int cost = m_nBallChargeCost[m_nBallSelectIndex];
		string ChargeCostString = BCommonStringTBL.GetStringG(230306);
		
		// The confirm button calls BallCharge_Ok on this component by name.
		GameUI.ActiveOKCancelPopup(true, string.Empty, string.Format(ChargeCostString, cost)
		                           , this, "BallCharge_Ok");
	}

	public void Button_BallCharge_Toggle()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
	}

	void BallCharge_Ok()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		GameUI.ActiveOKCancelPopup(false, string.Empty,string.Empty, null, string.Empty);
		int cost = m_nBallChargeCost[m_nBallSelectIndex];
		// Cost is checked against the locally held star count before any request is sent; if it is
		// short, a message is shown and nothing is sent.
		if(cost > GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash)
		{
			//코인 부족
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230307), null, string.Empty, 40);
			return;
		}

		// The popup index is remapped for the request: full (1) is sent as -1 and one ball (0) is
		// sent as 1.
		if(m_nBallSelectIndex == 1)
		{
			m_nBallSelectIndex = -1;
		}
		else if(m_nBallSelectIndex == 0)
		{
			m_nBallSelectIndex = 1;
		}
		else
		{
			return;
		}

		m_Scene.REQ_PROMOTION_BALL_PURCHASE(m_nBallSelectIndex);
	}

	public void Button_OnPointItemGroup()
	{
		// The boost picker is refused for matches the own character does not play. When it opens,
		// the items are reloaded so the counts match the inventory.
		if(m_bMyRotation == false)
		{
			GameUI.ActiveOKPopup(true, "선발 출전이 아닌 경기에는 사용할 수 없습니다.", null, string.Empty, 40, string.Empty);
			return;
		}
		Popup_SettingChange.SetActive(true);
		InitPointBoostItem();
		Popup_SettingChange.SetActive(true);
	}

	public void Button_ClosePointItemGroup()
	{
		Popup_SettingChange.SetActive(false);
	}

	public void Button_PointBoostItem_OK()
	{
		int nSelect = -1;
		// The first toggle that is on is taken, and toggle i maps to list item i-1. BG of entry 0
		// gives -1, which releases the item; entry 2 gives list item 1, selected as index 2.
		for (int i = 0; i < PointBoostItem.Length; i++)
		{
			Transform trToggle = PointBoostItem[i].transform.FindChild("BG");
			if (trToggle.GetComponent<UIToggle>().value)
			{
				nSelect = i - 1;
				break;
			}
		}

		Popup_SettingChange.SetActive(false);

		if (-1 == nSelect)
		{
			//해제
			SetPointBoostItemInfo(0);
		}
		else
		{
			//선택
			
			if (0 >= m_nTrainingPointBoostItemList[nSelect])
			{
				GameUI.ActiveOKPopup(true, "아이템의 수량이 모자라 적용할 수 없습니다.", null, string.Empty, 40, string.Empty);
				return;
			}
			
			SetPointBoostItemInfo(nSelect + 1);
		}
	}

	/// <summary>
	/// Builds the confirmation text from string table entries and the owned count; confirming calls
	/// UseConditionItemOK by name.
	/// </summary>
	public void Button_UseConditionItem()
	{

		string strTitle = string.Empty;
		
		string strText1 = string.Empty;
		string strText2 = string.Empty;
		string strText3 = string.Empty;
		
		strTitle = BCommonStringTBL.GetStringG(220478);
		
		strText1 = BCommonStringTBL.GetStringG(220221);
		strText2 = BCommonStringTBL.GetStringG(220225);
	
		//" CK(컨디션 정상 회복 이용권)^ 1 개를 이용 하시겠습니까? "
		string strInfo = Utility.GetLinePeedText(string.Format("{0}^&{1}{2}{3}{4}",strText1,BCommonStringTBL.GetStringG(220223),strText2,m_nConditionItemCount,BCommonStringTBL.GetStringG(220224)));
		
		GameUI.ActiveOKCancelPopup(true, strTitle, strInfo, this, "UseConditionItemOK");
	}

	public void UseConditionItemOK()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty);
		// Condition 4 only shows a message. With no items owned, a popup offers the shop through
		// OnItemBuyButton; otherwise the request is sent with the stored unique ID.
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMyCondition == 4)
		{
			GameUI.ActiveOKPopup(true, 220464, null, string.Empty, 40, 0);
		}
		else
		{
			if(m_nConditionItemCount <= 0)
			{
				string strMessage = string.Format(BCommonStringTBL.GetStringG(230171), BCommonStringTBL.GetStringG(220225));
				string strInfo = Utility.GetLinePeedText(strMessage);
				GameUI.ActiveOKCancelPopup(true, string.Empty, strInfo, this, "OnItemBuyButton");
			}
			else
			{
				m_Scene.REQ_PROMOTION_CONDITION_UPDATE(m_nItemUniqueID);
			}
		}
	}

	public void OnItemBuyButton()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty,string.Empty, null, string.Empty);
		int itemUID = 0;
		itemUID = 3300001;

		// Sets the shop to open at the function category and the given item before the shop scene
		// is pushed.
		GlobalData.GetLevelManager().SetShopJump(s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, itemUID);
	
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
		
	}

	public void Button_Charge_ConditionItem()
	{
		int itemUID = 0;
		//해당 아이템 UID 가져오기
		itemUID = 3300001;

		GlobalData.GetLevelManager().SetShopJump(s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, itemUID);

		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	public void Button_Charge_PointBoost1()
	{
		int itemUID = 0;
		itemUID = 3300057;

		// This button and the next two differ only in the item UID opened in the promotion shop
		// category.
		GlobalData.GetLevelManager().SetShopJump(s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_PROMOTION, itemUID);

		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	public void Button_Charge_PointBoost2()
	{
		int itemUID = 0;
		itemUID = 3300058;
		
		GlobalData.GetLevelManager().SetShopJump(s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_PROMOTION, itemUID);
		
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
		
	}

	public void Button_Charge_PointBoost3()
	{
		int itemUID = 0;
		itemUID = 3300059;
		
		GlobalData.GetLevelManager().SetShopJump(s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_PROMOTION, itemUID);
		
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
		
	}

	/// <summary>
	/// Icons are only switched on, from 0 up to sRemainBallCount, and the timer is stopped only
	/// when the new count reaches five.
	/// </summary>
	public void ANS_PROMOTION_BALL_PURCHASE(byte btReturn, int nRemainStar,short sRemainBallCount)
	{
		// The charge popup closes whatever the result. Only result 0 updates the count and the stars. Results 1
		// and 2 show their own messages, and other values show nothing.
		PromotionGroup_BallChargePopup.SetActive(false);
		if(btReturn == 0)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230308), null, string.Empty, 40, string.Empty);
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash = nRemainStar;
			GlobalUIManager.Instance.RefreshPointAndCash();
			m_wBallCount = sRemainBallCount;
			if(m_wBallCount >= 5)//MAX
			{
				PGPlayer_Label_Timer.text = "MAX";
				m_bBallTimer = false;
			}

			for(int i=0;i<sRemainBallCount;i++)
			{
				PGPlayer_Toggle_TicketIcon[i].optionCanBeNone = true;
				PGPlayer_Toggle_TicketIcon[i].value = true;
			}
		}
		else if(btReturn == 1)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230309), null, string.Empty, 40, string.Empty);
		}
		else if(btReturn == 2)
		{
			GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230310), null, string.Empty, 40, string.Empty);
		}
	}

	/// <summary>
	/// Returns whether the charge popup was open and has now been closed, so the caller knows if
	/// anything was dismissed.
	/// </summary>
	public bool CloseBallChargePopup()
	{
		if(PromotionGroup_BallChargePopup.activeSelf)
		{
			PromotionGroup_BallChargePopup.SetActive(false);
			return true;
		}
		return false;
	}


}

/// <summary>
/// Plain integer pair; the default constructor sets both to 0.
/// </summary>
public class POINT
{
	public int nX;
	public int nY;
	public POINT()
	{
		nX = 0;
		nY = 0;
	}
	public POINT(int nx, int ny)
	{nX = nx; nY = ny;}
}

// 경기진행 중 타격패턴에 관한 기록
public class RecordPattern
{
	public int nHitDirection; // 타구방향
	public int nSwingTiming; // 스윙타이밍
	public int nPitchKind;	// 투구종류
	public bool bHit;		// 적중여부
	/// <summary>
	/// A new record starts with the same values ResetRecordPattern sets, so one instance can be
	/// cleared and reused.
	/// </summary>
	public RecordPattern()
	{
		ResetRecordPattern();
	}

	public void ResetRecordPattern()
	{
		nHitDirection = -2;
		nSwingTiming = -2;
		nPitchKind = -1;
		bHit = false;
	}
}

// 경기진행 중 타격상황에 관한 기록
public class RecordSituation
{
	public int nStrikeZoneNO;
	public E_PROMOTION_SITUATION_RECORD eCurrTypeVS;
	public E_PROMOTION_SITUATION_RECORD eCurrTypeRunner;
	public bool bHit;
	public bool bAlreadyProcess;
	/// <summary>
	/// A new record starts in the cleared state, with both record types at ePSR_NONE and both flags
	/// false.
	/// </summary>
	public RecordSituation()
	{
		ResetRecordSituation();
	}

	public void ResetRecordSituation()
	{
		nStrikeZoneNO = 0;
		eCurrTypeVS = E_PROMOTION_SITUATION_RECORD.ePSR_NONE;
		eCurrTypeRunner = E_PROMOTION_SITUATION_RECORD.ePSR_NONE;
		bHit = false;
		bAlreadyProcess = false;
	}
}


// 경기진행 중 스윙상황에 관한 기록
public class RecordSwing
{
	public bool bSwingGround;
	public bool bSwingFly;
	public bool bSwingHit;
	public bool bSwingHR;
	public bool bSwingCkeckSwing;
	public bool bSwingFoul;
	public bool bOut;
	/// <summary>
	/// A new record starts with every swing flag false.
	/// </summary>
	public RecordSwing()
	{
		ResetSwingRecord();
	}

	public void ResetSwingRecord()
	{
		bSwingGround = false;
		bSwingFly = false;
		bSwingHit = false;
		bSwingHR = false;
		bSwingCkeckSwing = false;
		bSwingFoul = false;
		bOut = false;
	}
}

public class PromotionPointRecord
{
	public int nInning;
	public string szTargetName;
	public PLAYERCARD_RECORD ePointType;
	public int nGetPoint;
	public int nCoachBuff;
	public float fFahBuff;
	public PromotionPointRecord()
	{

	}

	/// <summary>
	/// Only positive points are scaled by both buffs, truncated toward zero. Example: 10 points,
	/// coach buff 2 and other buff 1.5 give 30. Zero or negative points are returned as they are,
	/// so -5 stays -5.
	/// </summary>
	public int GetPoint()
	{
		if(nGetPoint > 0)
		{
			return (int)(nGetPoint * nCoachBuff * fFahBuff);
		}
		else
		{
			return nGetPoint;
		}
	}

	/// <summary>
	/// Same as GetPoint but with the coach buff alone: 10 points and coach buff 2 give 20. A coach
	/// buff of 0 turns any positive points into 0.
	/// </summary>
	public int GetCoachPoint()
	{
		if(nGetPoint > 0)
		{
			return (int)(nGetPoint * nCoachBuff);
		}
		else
		{
			return nGetPoint;
		}
	}
}
