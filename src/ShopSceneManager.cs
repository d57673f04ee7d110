/*
 * Runs the shop scene of a player-card game. On start it registers itself as the network handler,
 * tells the server the client is on the shop screen, loads the shop and item tables, requests
 * limited-time products and builds the banner, hot-item and category UI. Page toggles call
 * AddShopItemList, whose coroutine fills the product table from the shop table and the cached
 * limited products. The detail popup records the chosen product and price tier in m_SelectProduct
 * and m_btSelectProductIndex, and Button_BuyItem sends the purchase. OnReceiveServerMessage reads
 * each reply in packet order, updates balances and inventory through LEVEL_MANAGER, and opens
 * result popups or the card, skill and roulette effects. Those effects are instantiated under "UI
 * Root" and destroyed by their close handlers, while Update drives the timed card reveal, the
 * roulette countdown and the limited-product timers.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// MonoBehaviour for the shop scene that also implements INetwork, so it receives server replies
/// through OnReceiveServerMessage once Initialize has passed it to NETMANAGER.SetInterface. Most UI
/// references are assigned in the Inspector and are dereferenced without null checks by the methods
/// that use them.
/// </summary>
public class ShopSceneManager : MonoBehaviourExtend, INetwork 
{
	/// <summary>
	/// Located by object name in Initialize and used throughout for player data, tables, inventory
	/// managers and shop jump targets.
	/// </summary>
	private s_LevelManager	LEVEL_MANAGER;
	private s_NetManager	NETMANAGER;
	
	/// <summary>
	/// Guards Initialize so the setup, the network registration and the limited-shop request run
	/// once per component even if Initialize is called again.
	/// </summary>
	private bool			m_bInitialize = false;
	private BShopTBL		m_ShopTBL = null;
	private BItemTBL		m_ItemTBL = null;
	/// <summary>
	/// Regular products of the current page and subcategory; AddShopElementCoroutine replaces it
	/// with GetListByCategory each time a page loads.
	/// </summary>
	private List<ShopProductInfo>	m_shopList = null;
	/// <summary>
	/// The product whose detail popup was last opened. Buy replies and result popups read
	/// ProductName, ItemUID and the tier at m_btSelectProductIndex from it, so it must still point
	/// at the bought product when the replies arrive.
	/// </summary>
	private ShopProductInfo m_SelectProduct = null;
	/// <summary>
	/// Price tier from 0 to 2 that indexes arrPriceProperty, nBonusItem, nBonusMileage and
	/// nPrimeCost; the detail popup sets it and the buy request sends it.
	/// </summary>
	private byte			m_btSelectProductIndex = 0;
	/// <summary>
	/// Limited-time products keyed by shop UID, filled by ANS_LIMITED_SHOP; Dictionary.Add throws
	/// if the same UID is added twice.
	/// </summary>
	private Dictionary<int, ShopProductInfo>	m_LimitedShopProductList = null;
	/// <summary>
	/// ShopElement components of limited products on the current page only; AddShopItemList clears
	/// it, AddShopElement fills it, and Update and ANS_LIMITED_SHOP_BUY walk it.
	/// </summary>
	private List<ShopElement>	m_LimitedShopList = null;
	/// <summary>
	/// Limited products' remaining time is counted from this moment: Button_BuyItem passes
	/// RealTime.time minus this value to IsAbleLimitedList, and Update passes it to
	/// UpdateLimitedTime.
	/// </summary>
	private float				m_fStartSceneTime = 0f;

	//InitUI Start
	[SerializeField]
	private UIToggle[]		UI_BottomToggle = null;			//하단 토글

	[SerializeField]
	private GameObject		UIShop_DetailPopup = null;		//구매 디테일 팝업
	[SerializeField]
	private UITexture		DetailPopup_Icon = null;		//구매 디테일 팝업 아이콘
	[SerializeField]
	private UIGrid			DetailPopup_IconGrid = null;	//구매 디테일 팝업 하단 아이콘들 그리드
	[SerializeField]
	private UILabel			DetailPopup_Name = null;		//구매 디테일 팝업 이름
	[SerializeField]
	private UILabel			DetailPopup_Name_Bonus = null;	//구매 디테일 팝업 보너스
	[SerializeField]
	private UILabel			DetailPopup_Name_BonusMileage = null;	//구매 디테일 팝업 보너스 마일리지
	[SerializeField]
	private UILabel			DetailPopup_Name_MyMileage = null;		//구매 디테일 팝업 보유 마일리지
	[SerializeField]
	private UILabel			DetailPopup_Desc = null;					//구매 디테일 팝업 구매가격 표시

	/// <summary>
	/// Toggles of the detail popup's tier buttons, added in tier order but only for tiers whose
	/// ProductCount is above zero; SelectItem_DetailPopup0 to 2 index it by tier number, so list
	/// positions match tiers only while no lower tier is skipped.
	/// </summary>
	private List<UIToggle>	m_ItemToggle_DetailPopupList = null;		// 토글모음

	//내가 보유하고 있는 인벤토리 현황
	[SerializeField]
	private UILabel			UIShop_InvenLabel = null;		//보유중인 내 인벤토리 삐꼼이 몇개?
	/// <summary>
	/// Current bottom-tab page as a SHOP_CATEGORY value; it decides which limited timers Update
	/// advances, whether the mileage line is added to purchase popups and whether the VIP lock
	/// applies.
	/// </summary>
	byte		m_btSelectPage = 0;		//현재 보고있는 상점 페이지
	/// <summary>
	/// Subcategory numbers are 1-based here: the first sub-category button selects 1. The category
	/// tab handlers reset it to eSSC_CATEGORY_1.
	/// </summary>
	byte		m_btSelectSubCategory = 0; //서브 카테고리 선택 정보
	[SerializeField]
	private GameObject		UIShop_InvenLabelBG = null; 	//보유중인 내 인벤토리 라벨 밑에 깔리는 백판
	
	//메인에 상품 리스트 하는곳
	[SerializeField]
	private UIScrollView	UIShop_ScrollView = null;		//상품 리스트용 스크롤뷰
	[SerializeField]
	private UITable			UIShop_Table = null;			//상품 리스트용 테이블
	[SerializeField]
	private GameObject		UIDetailIcon_ItemIcon = null;	//구매 디테일 팝업 하단에 이벤트 연출용 에이콘 모음
	[SerializeField]
	private GameObject		UIShopElement = null;						//상품 리스트용 개별 상품 아이템
	[SerializeField]
	private GameObject		UIShopElement_Button = null;				//상품 리스트용 개별 상품 아이템 버튼
	[SerializeField]
	private GameObject		UIShopElement_OptionIcon = null;			//상품 리스트용 개별 상품 아이템 보너스 아이콘
	[SerializeField]
	private GameObject		UIShopElement_OptionDesc = null;			//상품 리스트용 개별 상품 아이템 보너스 아이템 설명

	//VIPGroup Start
	[SerializeField]
	private GameObject		UIShop_VIPGroup = null;			//VIP 그룹 상점
	[SerializeField]
	private UILabel			VIPGroup_Mileage = null;		//VIP 그룹 상점 마일리지
	[SerializeField]
	private UISprite		VIPGroup_Count = null;			//VIP 그룹 상점 - 개수
	
	[SerializeField]
	private GameObject		Eff_B_Item_BoxAll = null;
	[SerializeField]
	private GameObject		Eff_B_BackPage_Rare_All = null;
	[SerializeField]
	private GameObject		Eff_B_CardOpen_Normal_All = null;
	[SerializeField]
	private GameObject		Eff_B_CardOpen_All = null;
	[SerializeField]
	private GameObject		Eff_Skillpack_All = null;
	/// <summary>
	/// Skill-pack result popup currently on screen; CloseBuyResultSkill destroys the object this
	/// field refers to.
	/// </summary>
	private GameObject		_EffSkillPack_All = null;

	#region Banner_Start
	//--------------------------------------------------- Banner 관련 (시작)
	[SerializeField]
	private GameObject		UIShop_MainGroup = null;				//상점 메인 그룹
	[SerializeField]
	private UIScrollView	MainGroup_Banner_ScrollView = null;		//상점 메인 그룹 - 배너 뷰
    [SerializeField]
    private UIGrid MainGroup_Banner_Grid = null;              //상점 메인 그룹 - 배너 그리드
    [SerializeField]
    private GameObject UIShop_Banner_Element = null;         //상점 메인 그룹 - 배너 요소
	[SerializeField]
	private GameObject		MainGroup_Loading = null;				//상점 메인 그룹 - 상점 리스트 로딩중
	//--------------------------------------------------- Banner 관련 (끝)
	#endregion

	#region SubCategory_Start
	//--------------------------------------------------- UI_SubCategory 관련 (시작)
	[SerializeField]
	private UIGrid			UIShop_SubCategoryGrid = null;				//상점 서브 카테고리
	[SerializeField]
	private GameObject		UIShopElement_SubCategoryButton = null;		//상점 서브 카테고리 버튼
	[SerializeField]
	private GameObject		UIShopElement_SubCategoryButton_Small = null;		//상점 서브 카테고리 버튼
	/// <summary>
	/// Sub-category toggles in display order; Button_Toggle_SubCategory maps a toggle at position i
	/// to subcategory i + 1.
	/// </summary>
	private List<UIToggle>	m_SubCategoryList = null;									//상점 서브 카테고리 버튼 리스트
	//--------------------------------------------------- UI_SubCategory 관련 (끝)
	#endregion

	//카드뽑기 결과 관련 Effect
	private List<GameObject> EffCard_BackList = null;
	/// <summary>
	/// Face-up cards of a multi-card reveal, parallel to EffCard_BackList: entry i is the face of
	/// back i, and CloseBuyResult destroys both lists.
	/// </summary>
	private List<GameObject> EffCard_OpenList = null;
	private GameObject		m_Eff_B_Item_BoxAll = null;			// 아이템 상자가 올라오는 UI화면
	private GameObject		m_EffCardOpen_One = null;			// 카드 한장뽑기 (팩도 동일.) 는 이것좀 재생
	private GameObject		m_EffCardOpen_Background = null;	// 카드 10장뽑기 (선수카드만 10장.)는 이것좀 재생
	private GameObject		m_Eff_B_CloseButtonGroup = null;	// 닫기 버튼 포함 그룹.
	private GameObject		m_Eff_B_CardOpen_Eff = null;		// 한장 뽑기 카드 오픈 이펙트.
	private GameObject		m_Eff_B_AllOpenButton = null;		// 한장씩 까기 버튼.
	private GameObject		m_PreUIShopElement_Tween = null;
	/// <summary>
	/// E_SHOP_BUY_ITEM reads this when no items were listed, choosing the mailed message for 2 and
	/// the ResultShow popup for 1.
	/// </summary>
	private byte			m_btReturn = 0;						// 결과값.
	/// <summary>
	/// Kept after the reveal closes; ResultShow replays these cards only while m_btResultCount is
	/// above zero, and CloseBuyResult resets that count.
	/// </summary>
	private PlayerCard[]	m_strResultCard = null;				// 선수카드 주머니 결과.
	private byte			m_btResultCount = 0;				// 선수카드 주머니 개수.
	/// <summary>
	/// Select_EffectCardBack adds one per clicked card and AllOpenCardEffect one per 0.2 s tick;
	/// reaching m_btResultCount shows the close group.
	/// </summary>
	private byte			m_btCurResultOpenCount = 0;			// 현재 카드 오픈 개수
	private bool			m_bAllOpenCard = false;				// 모두 까기
	private float			m_fAllOpenCard_Time = 0f;			// 모두 까는 딜레이
	/// <summary>
	/// Set before a random-box card purchase is sent and cleared by failure replies, the code-2
	/// reply or CloseBuyResult; while true, the back key, the back button and the team-management
	/// button do nothing.
	/// </summary>
	private bool			m_bIsPlayingCardEffect = false;		// 지금 이펙트 출력중이니..

	[SerializeField]
	private GameObject		UIShop_RecommendPopup = null;		//추천 팝업
	[SerializeField]
	private UILabel			Recommend_Count = null;
	[SerializeField]
	private GameObject		UIShop_RoulettePopup = null;		//룰렛 팝업
	[SerializeField]
	private UIScrollView	Roulette_ScrollView = null;			//룰렛 스크롤 뷰
	[SerializeField]
	private UIGrid			Roulette_Grid = null;				//룰렛 그리드
	[SerializeField]
	private UILabel			Roulette_Time = null;				//룰렛 남은 기간
	[SerializeField]
	private UIButton[]		Roulette_Button = null;				//룰렛
	[SerializeField]
	private UILabel[]		Roulette_Button_Count = null;		//룰렛 티켓 개수
	[SerializeField]
	private GameObject		RouletteElement = null;				//룰렛 개별 item
	/// <summary>
	/// Texture cache shared by product icons keyed by item UID and banner images keyed by shop UID,
	/// so both kinds share one key space; a null from a failed bundle load is cached as well and is
	/// not loaded again.
	/// </summary>
	private Dictionary<int, Texture2D>	m_TextureList = null;			//공용으로 쓰이는 텍스쳐 리스트
	[SerializeField]
	private GameObject		Eff_Roulette_ALL = null;			//룰렛 뽑은 결과
	/// <summary>
	/// Roulette result popup or null; OnBackButton ignores the back key while it is active, and
	/// CloseRouletteEffect destroys it.
	/// </summary>
	private GameObject		m_Eff_Roulette_ALL = null;			//룰렛 뽑은 결과
	/// <summary>
	/// Roulette rewards keyed by slot index, rebuilt on each ANS_ROULETTE_INFO; RouletteEffectPopup
	/// draws random keys between 1 and Count, so slots outside that range never appear as decoys.
	/// </summary>
	private Dictionary<int, RouletteItem>	m_RouletteItemList = null;	//룰렛 리스트
	/// <summary>
	/// Expiry as an OLE Automation date, a double counting days, converted with DateTime.FromOADate
	/// for the countdown in Update.
	/// </summary>
	private double			m_dtRouletteExpireTime = 0;			// 만료 시간
	/// <summary>
	/// Inventory UID of one roulette ticket, written through the out parameter of
	/// GetItemCountEffectCategory in the GachaRadidButton methods and sent by GachaOkButton.
	/// </summary>
	private uint			m_nRouletteTicketUID = 0;			// 룰렛 티켓 UID
	private uint			m_nGachaTicketUID = 0;				// 룰렛 구입 티켓
	/// <summary>
	/// Time.time at which the roulette effect was spawned; CloseRouletteEffect ignores close clicks
	/// for 7 s after it.
	/// </summary>
	private float			m_fRouletteEffectTime = 0f;			// 룰렛 효과.

	[SerializeField]
	private UIGrid			MainGroup_HotItem_Grid = null;	//인기상품 아이콘 모음
	[SerializeField]
	private GameObject		MainGroup_ItemElement = null;	//인기상품 아이콘
	/// <summary>
	/// One entry per hot item whose item was found in the item table, in table order;
	/// Button_HotItem1 to 3 read entries 0 to 2.
	/// </summary>
	private List<HotItemInfo>		m_HotItemInfo = null;	//인기상품 아이콘 모음

	//VIP 레벨.
	private int				m_nVIPGrade = 0;

	/// <summary>
	/// Reward slot received in ANS_ROULETTE_INFO; btItemType 0 is displayed as an item looked up by
	/// nItemCode in the item table, and any other value as a player card whose card ID is
	/// nItemCode.
	/// </summary>
	private class RouletteItem
	{
		public int	nSlotIndex;
		public byte	btItemType;
		public int	nItemCode;
		public int  nItemCount;
	}

	/// <summary>
	/// Unity start hook; all setup is in Initialize.
	/// </summary>
	void			Start()
	{
		Initialize();
	}

	/// <summary>
	/// Sets up the scene in a fixed order. The managers are found first because _NOTIFY_GAME_SCENE,
	/// REQ_LIMITED_SHOP and InitUI dereference NETMANAGER or LEVEL_MANAGER, and the containers are
	/// created before InitUI and before the first Update, which iterates m_LimitedShopList.
	/// </summary>
	void	Initialize()
	{
		if( m_bInitialize == false )
			m_bInitialize = true;
		else
			return;
		
		// Frees assets that are no longer referenced before this scene loads its icons and
		// banners.
		Resources.UnloadUnusedAssets();
		
		GameObject kLevelObject = GameObject.Find( "LevelManager" );
		if( kLevelObject )
			LEVEL_MANAGER = kLevelObject.GetComponent<s_LevelManager>();
		
		GameObject kNetObject = GameObject.Find( "NetManager" );
		if( kNetObject )
		{
			NETMANAGER = kNetObject.GetComponent<s_NetManager>();
			// Routes server replies to OnReceiveServerMessage; without a "NetManager" object
			// NETMANAGER stays null and the scene notification below throws.
			NETMANAGER.SetInterface( this );
		}
		
		GlobalData.SetGameManager( this );
		GlobalData.SetLevelManager( LEVEL_MANAGER );
		
		// The inventory-extend popups later send a different scene value and call this again to
		// restore the shop value.
		_NOTIFY_GAME_SCENE();

		m_ShopTBL = GlobalData.GetTable( TBL_NAME.eTN_SHOP_TBL ) as BShopTBL;
		m_ItemTBL = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
		m_shopList = new List<ShopProductInfo>();
		m_btSelectSubCategory = (byte)SHOP_SUBCATEGORY.eSSC_CATEGORY_1;
		m_TextureList = new Dictionary<int, Texture2D>();
		m_RouletteItemList = new Dictionary<int, RouletteItem>();
		
		m_LimitedShopList = new List<ShopElement>();
		m_LimitedShopProductList = new Dictionary<int, ShopProductInfo>();
		m_fStartSceneTime = RealTime.time;
		
		// ANS_LIMITED_SHOP only fills m_LimitedShopProductList; the products appear when a page is
		// next built, because AddShopElementCoroutine reads that dictionary.
		REQ_LIMITED_SHOP ();
		
		InitUI();
	}

	/// <summary>
	/// Builds the static UI: title bar, VIP mileage and grade, banner download, hot items and
	/// inventory label. It then hides every popup and, if another scene requested a page, opens
	/// that page.
	/// </summary>
	void	InitUI()
	{
		GlobalUIManager.Instance.InitStart( GLOBALUI_TYPE.DEFAULT, "상점" );
		EffCard_BackList = new List<GameObject>();
		EffCard_OpenList = new List<GameObject>();

		m_SubCategoryList = new List<UIToggle>();
		m_HotItemInfo = new List<HotItemInfo>();

		m_ItemToggle_DetailPopupList = new List<UIToggle>();

		VIPGroup_Mileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );

		int nVipPoint = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint;

		BCommonVipTBL commonVipTBL = GlobalData.GetTable( TBL_NAME.eTN_COMMON_VIP_TBL ) as BCommonVipTBL;
		// The VIP grade is the UID of the row found for the player's VIP points; with no row it
		// stays 0, giving sprite "vip_0", and a row with UID 3 gives "vip_3".
		BCommonVipData commonVipData = commonVipTBL.FindFromTBLFromUID( nVipPoint );

		if(commonVipData != null)
			m_nVIPGrade = commonVipData.m_nUID;

		VIPGroup_Count.spriteName = string.Format( "vip_{0}", m_nVIPGrade );

		// With optionCanBeNone a click can switch a tab off; the Button_Toggle handlers detect
		// value == false and switch it back on instead of changing page.
		for( int i=0; i<UI_BottomToggle.Length; i++)
		{
			UI_BottomToggle[i].optionCanBeNone = true;	
		}

		// -1 means no page was requested; any other value is cast to byte and passed to
		// AddShopItemList, which also indexes UI_BottomToggle with it.
		int nJumpPage = (int)LEVEL_MANAGER.GetShopJumpPage();

		InitShopBanner();
		InitShopMainHotItem();
		UpdateMyCardCount();

		UIShop_DetailPopup.SetActive(false);
		UIShop_RecommendPopup.SetActive(false);
		UIShop_RoulettePopup.SetActive(false);
		UIShop_VIPGroup.SetActive(false);
		UIShop_InvenLabel.gameObject.SetActive( false );
		UIShop_InvenLabelBG.SetActive(false);

		if( nJumpPage != -1 )
			AddShopItemList((byte)nJumpPage);

		GameObject o = GameObject.Find("UI_Top_FreeStar_Button");
		// The free-star button stays visible only when GetOfferwallState returns -14; any other
		// state hides it, and nothing happens if the object is not found.
		if (C2SModule.Promotion.GetOfferwallState() != -14 && o != null)
		{
			o.SetActive(false);
		}
	}

	/// <summary>
	/// Runs three per-frame jobs: the timed all-open card reveal while m_bAllOpenCard is set, the
	/// roulette countdown while its popup is open, and the timers of limited elements on the
	/// current page.
	/// </summary>
	void Update()
	{
		if ( m_bAllOpenCard == true )
		{
			AllOpenCardEffect();
		}

		if ( UIShop_RoulettePopup.activeSelf == true )
		{
			// Remaining time is the expiry minus local now, shifted by
			// GlobalData.g_FirstPaymentGapTime.
			TimeSpan spanClock = DateTime.FromOADate( m_dtRouletteExpireTime ) - DateTime.Now + GlobalData.g_FirstPaymentGapTime;

			// Whole days are folded into the hour count: 2 days 5 hours 7 minutes becomes "053시간
			// 07분" with the D3 and D2 padding.
			int nTotalHour = spanClock.Hours;

			if ( spanClock.Days > 0 )
				nTotalHour += (spanClock.Days * 24);

			string strText = string.Format( "{0:D3}시간 {1:D2}분", nTotalHour, spanClock.Minutes );
			Roulette_Time.text = strText;
		}

		// Only elements whose category equals the selected page are advanced; AddShopItemList
		// clears the list whenever it loads a page.
		for ( int i = 0; i < m_LimitedShopList.Count; i++ )
		{
			if ( m_LimitedShopList[i].GetShopProductCategory() == m_btSelectPage )
				m_LimitedShopList[i].UpdateLimitedTime( m_fStartSceneTime );
		}
	}

	/// <summary>
	/// Sends N_GAME_SCENE with the shop scene value; no packet lock is set and no reply to it is
	/// handled here.
	/// </summary>
	void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)1 );	// 1 = GS_SHOP
		NETMANAGER.Write.SerializeEnd();
	}



	/// <summary>
	/// Returns a fixed class-type number for this scene.
	/// </summary>
	public override int	GetClassType()
	{
		return 50;
	}

	/// <summary>
	/// Handles the device back key one layer at a time: close the detail popup, ignore the key
	/// while the roulette result is up, close the roulette popup, ignore it during a card purchase.
	/// It returns true only when none of these apply; false means the press was handled here.
	/// </summary>
	public override bool OnBackButton()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PREV );
		if( UIShop_DetailPopup.activeSelf == true )
		{
			UIShop_DetailPopup.SetActive(false);	
			return false;
		}

		if ( null != m_Eff_Roulette_ALL && m_Eff_Roulette_ALL.activeSelf == true )
		{
			return false;
		}

		if ( UIShop_RoulettePopup.activeSelf == true )
		{
			UIShop_RoulettePopup.SetActive(false);
			return false;
		}

		if( m_bIsPlayingCardEffect == true )
			return false;

		return	true;
	}

	/// <summary>
	/// Connection events need no handling in this scene.
	/// </summary>
	public void	OnConnectServer()
	{
	}
	
	public void	OnDisconnectServer()
	{
	}
	
	/// <summary>
	/// Dispatches replies by protocol type. Each case reads its fields from NETMANAGER.Read in
	/// sequence, so the order and sizes of the reads must match the packet exactly; a missing or
	/// extra read shifts every later field.
	/// </summary>
	public void	OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
		case PROTOCAL_TYPE.A_SHOP_BUY:
			{
				// Results 0, 1 and 2 carry new balances; 3, 6 and 7 are refusals with their own
				// message; any other value is only logged.
				byte btReturn = NETMANAGER.Read.ReadByte();

				// Saved because E_SHOP_BUY_ITEM, a separate message, chooses its popup from it
				// when no items are listed.
				m_btReturn = btReturn;

				//구매에 성공
				if ( btReturn == 0 )
				{
					// On 0 the loading UI is left on and no popup opens; the E_SHOP_BUY_* cases
					// below turn the loading UI off.
					int nPoint = NETMANAGER.Read.ReadInt32();
					int nCash = NETMANAGER.Read.ReadInt32();
					int nMileage = NETMANAGER.Read.ReadInt32();

					// Balances are replaced by the totals the server sends rather than reduced by
					// the price.
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = nMileage;
					VIPGroup_Mileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );
					GlobalUIManager.Instance.RefreshPointAndCash();
				}
				else if ( btReturn == 1 )	// 1 = Success, Stacked Item.. Money 처리하기 때문에 다른 표시는 해줄 필욘없... 달성 조건에 포함되는지 체크 필요.
				{
					int nPoint = NETMANAGER.Read.ReadInt32();
					int nCash = NETMANAGER.Read.ReadInt32();
					int nMileage = NETMANAGER.Read.ReadInt32();

					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = nMileage;
					VIPGroup_Mileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );
					GlobalUIManager.Instance.RefreshPointAndCash();

					GameUI.ActiveLoadingUI( false );
					// OK on this popup calls ResultShow, which opens the card reveal if cards from
					// E_SHOP_BUY_CARD are pending.
					GameUI.ActiveOKPopup( true, m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + " " + BCommonStringTBL.GetStringG( 220528 ), this, "ResultShow" );
				}
				else if ( btReturn == 2 )	// 2 = Success, Chardge InventoryEmpty : Post Item Message.. - 외의 결과는 클라쪽에서 임의로 처리해주면 된다.
				{
					// Code 2 clears the card-effect flag because no reveal follows.
					GameUI.ActiveLoadingUI( false );
					m_bIsPlayingCardEffect = false;

					int nPoint = NETMANAGER.Read.ReadInt32();
					int nCash = NETMANAGER.Read.ReadInt32();
					int nMileage = NETMANAGER.Read.ReadInt32();

					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = nMileage;
					VIPGroup_Mileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );
					GlobalUIManager.Instance.RefreshPointAndCash();

					GameUI.ActiveOKPopup( true, m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + " " + BCommonStringTBL.GetStringG( 220529 ) );
				}
				else if ( btReturn == 3 )	// 3 = Failed (급여통장 사용, 아이템 구매 레벨 제한.)
				{
					// Each refusal clears the card-effect flag set in Button_BuyItem so the back
					// and team buttons work again.
					m_bIsPlayingCardEffect = false;

					GameUI.ActiveLoadingUI( false );
					GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( 220805 ) );
				}
				else if ( btReturn == 6 )	// 6 = Failed (AppGetCode 만능키 예외처리)
				{
					m_bIsPlayingCardEffect = false;

					GameUI.ActiveLoadingUI( false );
					GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( 220960 ) );
				}
				else if ( btReturn == 7 )	// 7 = Failed (Appstore 판매 차단된 아이템. GameEdition_Item BlockCategory == True)
				{
					m_bIsPlayingCardEffect = false;

					GameUI.ActiveLoadingUI( false );
					GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( 230206 ) );
				}
				else
				{
					m_bIsPlayingCardEffect = false;
					GameUI.ActiveLoadingUI( false );
					Debug.LogError( "Network: A_SHOP_BUY Error = " + btReturn );
				}
			}
			break;
		case PROTOCAL_TYPE.E_SHOP_BUY_CARD:
			{
				GameUI.ActiveLoadingUI( false );
				
				// The count sizes m_strResultCard; each card record is slot type, card ID, base
				// ID, position, batting type, enhancement level and state, read in that order.
				byte btCount = NETMANAGER.Read.ReadByte();
				
				BPlayerCardTBL			playerCardTBL = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL );
				BPlayerTBL				playerTBL = (BPlayerTBL)LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TBL );
				
				m_strResultCard = new PlayerCard[btCount];
				m_btResultCount = btCount;

				byte bPickLegendCount = 0;

				for( byte i=0;i <btCount; ++i )
				{
					byte slotType = NETMANAGER.Read.ReadByte();
					int cardID = NETMANAGER.Read.ReadInt32();
					int baseID = NETMANAGER.Read.ReadInt32();
					byte posType = NETMANAGER.Read.ReadByte();
					byte battingType = NETMANAGER.Read.ReadByte();
					byte lvGrade = NETMANAGER.Read.ReadByte();//#62129 새로 발급시 카드 강화도 0으로 초기화
					byte cardState = NETMANAGER.Read.ReadByte();

					// The 11 stat parameters are passed as zeros for every new card.
					int[] param = new int[11];
					
					for (int j = 0; j < 11; j++)
					{
						param[j] = 0;
					}
					///////////////////////////////////////////////
					BPlayerCard basePlayerCardData = null;
					uint refPlayerUID = 0;
					// The base card row gives the referenced player UID; if the base ID is not in
					// the table, the card is created with player UID 0.
					if(playerCardTBL.FindFromTBL((uint)baseID, out basePlayerCardData))
                    {
						refPlayerUID = basePlayerCardData.m_PlayerUID;
                    }
					
					uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
					// Cards are created in the team's card manager with zeros for the fields the
					// packet does not carry, and the returned objects are kept for the reveal.
					m_strResultCard[i] = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard( slotType, cardID, baseID, (byte)0, (byte)0, posType, battingType, (byte)0, 0f, lvGrade, refPlayerUID, teamUID, param, (int)cardState, (byte)0 );
					
					// basePlayerCardData stays null when the base ID is not in the card table, and
					// such a card is not counted. A kind of 5 counts toward the legend-pick
					// mission.
					if( basePlayerCardData != null && basePlayerCardData.m_Kind == 5u )
						++bPickLegendCount;
				}

				// Mission progress is reported once per reply with the number of kind-5 cards, so
				// two such cards in a ten-card pack report 2.
				if ( bPickLegendCount > 0 )
				{
					GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_PLAYERPICKLEGEND, bPickLegendCount );
				}

				GameUI.ActiveLoadingUI( false );

				// The reveal starts here only when the reply has as many cards as the chosen tier
				// promises, for example tier count 10 and 10 cards; otherwise the cards are kept
				// and ResultShow can show them from a code-1 popup.
				if( m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount == btCount )
					BuyCardResult( m_strResultCard, m_btResultCount );
			}
			break;
		case PROTOCAL_TYPE.E_SHOP_BUY_ITEM:
			{
				// The reply has two lists: increments to existing stacked inventory entries as
				// inventory UID and count, then new inventory objects with item UID, appear date
				// and count.
				int count = 0;

				//Stacked Item을 사용하는 객체는 이쪽으로 넘어 온다.
				byte slotType0 = NETMANAGER.Read.ReadByte();
				for( byte i=0;i <slotType0; ++i )
				{
					int invenUID = NETMANAGER.Read.ReadInt32();
					ushort itemCount = NETMANAGER.Read.ReadUInt16();
					count += (int)itemCount;

					if( GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData( (uint)invenUID, (Int16)itemCount ) == true )
					{
					}
				}

				//Item 활용 객체에 아이템을 넣어 줘야 한다.
				byte byteCount = NETMANAGER.Read.ReadByte();
				for( byte i=0;i <byteCount; ++i )
				{
					int nInvenObjectUID = NETMANAGER.Read.ReadInt32();
					int nItemUID = NETMANAGER.Read.ReadInt32();
					double dbAppearDate = NETMANAGER.Read.ReadDouble();
					ushort itemCount = NETMANAGER.Read.ReadUInt16();
					count += (int)itemCount;

					if( LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nInvenObjectUID, nItemUID, 0, dbAppearDate, 0, itemCount ) == true )
					{
					}
				}

				GameUI.ActiveLoadingUI( false );

				// When anything was added, the popup depends on the bought item's effect category
				// and property, and the two inventory-extend categories chain into a popup that
				// offers to use the item.
				if( byteCount > 0 || slotType0 > 0 )
				{
					ItemInfo itemInfo = null;
					string stdStr = BCommonStringTBL.GetStringG( 220405 );
					if ( m_ItemTBL.FindFromTBL ( (uint) this.m_SelectProduct.ItemUID, out itemInfo ) == true )
					{
						switch ( itemInfo.EffectCategory )
						{
						case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
							GameUI.ActiveOKPopup( true, m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + stdStr, this, "ActiveBatterInvenExtendPopup" );
							break;
						case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
							GameUI.ActiveOKPopup( true, m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + stdStr, this, "ActivePitcherInvenExtendPopup" );
							break;
						default:
							if( itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED )
							{
								// Stacked items bought on the mileage page get an extra line from
								// string 220234.
								if ( m_btSelectPage == (int)SHOP_CATEGORY.eSC_MILEAGE)
								{
									GameUI.ActiveOKPopup( true,
										m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + stdStr +
										Environment.NewLine + BCommonStringTBL.GetStringG( 220234 ) );
								}
								else
								{
									GameUI.ActiveOKPopup( true, m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + stdStr );
								}
							}
							else
							{
								// Non-stacked items use a different suffix string from stacked
								// ones.
								stdStr = BCommonStringTBL.GetStringG( 220526 );
								GameUI.ActiveOKPopup( true, m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + stdStr );
							}
							break;
						}
					}
				}
				else
				{
					// m_btReturn.	0 = Success,  1 = Success, Stacked Item.. Money 처리하기 때문에 다른 표시는 해줄 필욘없... 달성 조건에 포함되는지 체크 필요.
					ItemInfo itemInfo = null;
					// When nothing was added to inventory, the message comes from the A_SHOP_BUY
					// result saved in m_btReturn; results other than 1 and 2 show no popup.
					if ( m_ItemTBL.FindFromTBL ( (uint) this.m_SelectProduct.ItemUID, out itemInfo ) == true )
					{
						// 2 = Success, Chearge Inventory, Empty : Post Item Message.. - 외의 결과는 클라쪽에서 임의로 처리해주면 된다.
						if ( m_btReturn == 2 )
						{
							// The mailed-item message differs for stacked and non-stacked items.
							if( itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED )
								GameUI.ActiveOKPopup( true, m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + " " + BCommonStringTBL.GetStringG( 220529 ) );
							else
								GameUI.ActiveOKPopup( true, m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + " " + BCommonStringTBL.GetStringG( 220527 ) );
						}
						else if ( m_btReturn == 1 )
							GameUI.ActiveOKPopup( true, m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + " " + BCommonStringTBL.GetStringG( 220528 ), this, "ResultShow" );
					}
				}
			}
			break;
		// Reply to UseBattterInvenExtend or UsePitcherInvenExtend. On success one extend item is
		// removed, the matching capacity counter grows by the server's value, the card manager
		// adds the slot and the inventory label is redrawn.
		case PROTOCAL_TYPE.A_TEAMITEM_USEITEM:
			{
				int nInventoryUID = NETMANAGER.Read.ReadInt32 ();
				byte btReturn = NETMANAGER.Read.ReadByte ();
				byte byCategory = NETMANAGER.Read.ReadByte ();
				byte btValue = NETMANAGER.Read.ReadByte ();

				if ( btReturn == 0 )
				{
					bool bDelete = false;
					LEVEL_MANAGER.m_MyItemManager.DecreaseItemData( (uint) nInventoryUID, 1, out bDelete );		
					
					// Other effect categories only consume the item.
					switch ( (ItemInfo.E_EFFECT_CATEGORY)byCategory )
					{
					case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
						LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount += btValue;
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend ( PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER );
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
						LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount += btValue;
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend (PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER );
						break;
					}

					UpdateMyCardCount();
				}
			}
			break;
		// The skill index and level arrays are sized by the server's count.
		case PROTOCAL_TYPE.E_SHOP_BUY_SKILL:
			{
				// Each skill is an index and level pair that is applied to the item manager before
				// the result popup is built.
				byte btCount = NETMANAGER.Read.ReadByte();

				int [] nIndex = new int[btCount];
				int[] nLevel = new int[btCount];

				for( int i = 0; i < btCount; ++i )
				{
					nIndex[i] = NETMANAGER.Read.ReadInt32();
					nLevel[i] = NETMANAGER.Read.ReadInt32();

					GlobalData.GetLevelManager().m_MyItemManager.UpdateSkillItem(nIndex[i], nLevel[i]);
				}

				GameUI.ActiveLoadingUI( false );

				// The popup is parented under the "UI Root" object, which must exist.
				Transform rootTrans = GameObject.Find("UI Root").transform;

				// The prefab must contain Touch_Label, Skill_Pack_Logo, SkillItem and
				// Skill_All_Grid/Grid_SKILL, because FindChild results are dereferenced directly.
				_EffSkillPack_All = Instantiate(Eff_Skillpack_All) as GameObject;

				GameObject GoSkillPack_All_Touch = _EffSkillPack_All.transform.FindChild("Touch_Label").gameObject;
				GameObject GoSkillPackLogo = _EffSkillPack_All.transform.FindChild("Skill_Pack_Logo").gameObject;

				Texture2D tex = null;
				// The icon comes from m_TextureList when cached, otherwise from its asset bundle;
				// unlike BuyCardResult, this path does not add it to the cache.
				if( m_TextureList.TryGetValue( m_SelectProduct.ItemUID, out tex ) == false )
				{
					string strFileName = "Texture" + "/" + m_SelectProduct.ProductIcon;
					string strPureFileName = System.IO.Path.GetFileName( strFileName );
					string strBundleName = "AssetBundle_Texture_Icon_" + strPureFileName;

					tex = AssetBundleManager.LoadAssetBundleDataNew2( strBundleName, strFileName, true ) as Texture2D;
				}

				if ( tex != null )
					GoSkillPackLogo.GetComponent<UITexture>().mainTexture = tex;

				EventDelegate delegateButtonClose = new EventDelegate ( this, "CloseBuyResultSkill" );
				EventDelegate.Add ( GoSkillPack_All_Touch.GetComponent<UIButton> ().onClick, delegateButtonClose );

				// SkillItem inside the prefab is a template that is cloned once per skill into the
				// grid.
				GameObject GoSkillItem = _EffSkillPack_All.transform.FindChild("SkillItem").gameObject;
				GameObject GoSkillItem_Grid = _EffSkillPack_All.transform.FindChild("Skill_All_Grid/Grid_SKILL").gameObject;

				for( int i = 0; i < btCount; ++i )
				{
					GameObject obj = Instantiate(GoSkillItem) as GameObject;
					obj.GetComponent<TeamManagementSkillItem>().Initialize(nIndex[i], nLevel[i]);

					GameObject GoStatusText = obj.transform.FindChild("label_staus_text").gameObject;
					GameObject GoStatusValue = obj.transform.FindChild("label_staus_value").gameObject;
					GoStatusText.SetActive(false);
					GoStatusValue.SetActive(false);

					obj.transform.localPosition = GoSkillItem_Grid.transform.position;
					obj.transform.parent = GoSkillItem_Grid.transform ;
					obj.transform.localScale = Vector3.one;
				}

				// repositionNow makes the UIGrid lay out the clones on its next update.
				GoSkillItem_Grid.GetComponent<UIGrid>().repositionNow = true;

				_EffSkillPack_All.transform.parent = rootTrans;
				_EffSkillPack_All.transform.localScale = Vector3.one;
			}
			break;
		case PROTOCAL_TYPE.A_ROULETTE_INFO:
            ANS_ROULETTE_INFO();
			break;
		case PROTOCAL_TYPE.A_ROULETTE_PURCHASE:
			ANS_ROULETTE_PURCHASE();
			break;
		// Only the bought item's name is shown; no balance or inventory is updated for this
		// message.
		case PROTOCAL_TYPE.E_SHOP_BUY_PROMOTION:
			{
				GameUI.ActiveLoadingUI( false );
				int nItemUID = NETMANAGER.Read.ReadInt32();

				ItemInfo itemInfo1 = null;
				if ( m_ItemTBL.FindFromTBL ( (uint) nItemUID, out itemInfo1 ) == true )
				{
					string strName = itemInfo1.ItemName;
					GameUI.ActiveOKPopup( true, strName + " 을 구매 하였습니다.");
				}
			}
			break;
		case PROTOCAL_TYPE.A_LIMITED_SHOP:
			ANS_LIMITED_SHOP();
			break;
		case PROTOCAL_TYPE.A_LIMITED_SHOP_BUY:
			ANS_LIMITED_SHOP_BUY();
			break;
		}
	}

	/// <summary>
	/// Click handler of Touch_Label, bound by name in the E_SHOP_BUY_SKILL case.
	/// </summary>
	void	CloseBuyResultSkill()
	{
		Destroy(_EffSkillPack_All);
	}

	/// <summary>
	/// Sends R_SHOP_BUY with the shop UID and the tier index unchanged, 0 to 2. It refuses to send
	/// while NETMANAGER reports a packet lock and sets the lock before writing; the loading UI it
	/// turns on is turned off by the reply handlers.
	/// </summary>
	void _REQ_SHOP_BUY( uint uiShopUID, byte btPrice )
	{
		if ( NETMANAGER.GetPacketLock() == true )
		{
			Debug.LogError( "Packet Send is Locked!!!" );
			return;
		}

		GameUI.ActiveLoadingUI( true );

		NETMANAGER.SetPacketLock();
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_SHOP_BUY );
		NETMANAGER.Write.Serialize( uiShopUID );
		NETMANAGER.Write.Serialize( btPrice );
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Limited-product counterpart of _REQ_SHOP_BUY, with the same packet-lock handling but its own
	/// protocol.
	/// </summary>
	void _REQ_LIMITED_SHOP_BUY( int nShopIndex, byte btProductIndex )
	{
		if ( NETMANAGER.GetPacketLock() == true )
		{
			Debug.LogError( "Packet Send is Locked!!!" );
			return;
		}

		GameUI.ActiveLoadingUI( true );

		NETMANAGER.SetPacketLock();
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LIMITED_SHOP_BUY );
		NETMANAGER.Write.Serialize( nShopIndex );

		// Tiers are sent 1-based, so tier 0 goes out as 1; ANS_LIMITED_SHOP applies the reverse
		// shift to incoming price kinds.
		btProductIndex += 1;
		NETMANAGER.Write.Serialize( btProductIndex );
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Every field is read before the result is checked, so the layout is the same for each result
	/// code. On codes 0 to 2, balances are replaced and each limited element with the returned shop
	/// UID is given the remaining stock.
	/// </summary>
	void ANS_LIMITED_SHOP_BUY()
	{
		GameUI.ActiveLoadingUI( false );

		byte btReturn = NETMANAGER.Read.ReadByte();
		int nShopIndex = NETMANAGER.Read.ReadInt32();
		int nGold = NETMANAGER.Read.ReadInt32();
		int nCrystal = NETMANAGER.Read.ReadInt32();
		int nMileage = NETMANAGER.Read.ReadInt32();
		int nRemainItemcount = NETMANAGER.Read.ReadInt32();

		m_btReturn = btReturn;

		if ( btReturn == 0 )
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nGold;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCrystal;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = nMileage;
			VIPGroup_Mileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );
			GlobalUIManager.Instance.RefreshPointAndCash();

			// Elements are matched by shop UID, not position, because the list holds only the
			// elements of the current page.
			for ( int i = 0; i < m_LimitedShopList.Count; i++ )
			{
				if ( nShopIndex == (int)m_LimitedShopList[i].GetShopProductUID() )
				{
					m_LimitedShopList[i].SetLimitedItemInfo( nRemainItemcount );
				}
			}
		}
		else if ( btReturn == 1 )	// 1 = Success, Stacked Item.. Money 처리하기 때문에 다른 표시는 해줄 필욘없... 달성 조건에 포함되는지 체크 필요.
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nGold;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCrystal;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = nMileage;
			VIPGroup_Mileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );
			GlobalUIManager.Instance.RefreshPointAndCash();

			GameUI.ActiveLoadingUI( false );
			GameUI.ActiveOKPopup( true, m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + " " + BCommonStringTBL.GetStringG( 220528 ), this, "ResultShow" );

			for ( int i = 0; i < m_LimitedShopList.Count; i++ )
			{
				if ( nShopIndex == (int)m_LimitedShopList[i].GetShopProductUID() )
				{
					m_LimitedShopList[i].SetLimitedItemInfo( nRemainItemcount );
				}
			}
		}
		else if ( btReturn == 2 )	// 2 = Success, Chardge InventoryEmpty : Post Item Message.. - 외의 결과는 클라쪽에서 임의로 처리해주면 된다.
		{
			GameUI.ActiveLoadingUI( false );
			m_bIsPlayingCardEffect = false;

			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nGold;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCrystal;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = nMileage;
			VIPGroup_Mileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );
			GlobalUIManager.Instance.RefreshPointAndCash();

			GameUI.ActiveOKPopup( true, m_SelectProduct.arrPriceProperty[m_btSelectProductIndex].ProductCount.ToString() + " " + BCommonStringTBL.GetStringG( 220529 ) );

			for ( int i = 0; i < m_LimitedShopList.Count; i++ )
			{
				if ( nShopIndex == (int)m_LimitedShopList[i].GetShopProductUID() )
				{
					m_LimitedShopList[i].SetLimitedItemInfo( nRemainItemcount );
				}
			}
		}
		else if ( btReturn == 3 )	// 3 = Failed (급여통장 사용, 아이템 구매 레벨 제한.)
		{
			m_bIsPlayingCardEffect = false;

			GameUI.ActiveLoadingUI( false );
			GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( 220805 ) );
		}
		else if ( btReturn == 6 )	// 6 = Failed (AppGetCode 만능키 예외처리)
		{
			m_bIsPlayingCardEffect = false;

			GameUI.ActiveLoadingUI( false );
			GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( 220960 ) );
		}
		else if ( btReturn == 7 )	// 7 = Failed (Appstore 판매 차단된 아이템. GameEdition_Item BlockCategory == True)
		{
			m_bIsPlayingCardEffect = false;

			GameUI.ActiveLoadingUI( false );
			GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( 230206 ) );
		}
		else if ( btReturn == 9 )   //#62618 구매 제한 에러
		{
			m_bIsPlayingCardEffect = false;

			GameUI.ActiveLoadingUI(false);
			GameUI.ActiveOKPopup(true, 230351);
		}
		else
		{
			GameUI.ActiveLoadingUI( false );
			Debug.LogError( "Network: A_SHOP_BUY Error = " + btReturn );
		}
	}

	/// <summary>
	/// Asks for the roulette slots; the popup opens only when ANS_ROULETTE_INFO arrives.
	/// </summary>
	void _REQ_ROULETTE_INFO()
	{
		GameUI.ActiveLoadingUI( true );

		if ( NETMANAGER.Write != null )
		{
			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_ROULETTE_INFO );
			NETMANAGER.Write.SerializeEnd();
		}
	}

	/// <summary>
	/// Replaces the roulette slots with the server's list and then opens the popup; each slot is
	/// read as slot index, item type, item code and count.
	/// </summary>
	void ANS_ROULETTE_INFO()
	{
		GameUI.ActiveLoadingUI( false );

		m_dtRouletteExpireTime = NETMANAGER.Read.ReadDouble();

		byte btRouletteItemCount = NETMANAGER.Read.ReadByte();
		
		Debug.Log("btRouletteItemCount : " + btRouletteItemCount);

		// Cleared first so slots from an earlier opening do not remain.
		m_RouletteItemList.Clear();
		
		for( byte i= 0; i < (byte)btRouletteItemCount; ++i )
		{
			RouletteItem rItem = new RouletteItem();

			int nSlotIndex	= NETMANAGER.Read.ReadInt32();
			byte btItemType = NETMANAGER.Read.ReadByte();
			int nItemCode	= NETMANAGER.Read.ReadInt32();
			int nItemCount	= NETMANAGER.Read.ReadInt32();

			rItem.nSlotIndex = nSlotIndex;
			rItem.btItemType = btItemType;
			rItem.nItemCode	 = nItemCode;
			rItem.nItemCount = nItemCount;

			// Slot indices must be unique within a reply; Dictionary.Add throws on a repeated one.
			m_RouletteItemList.Add( rItem.nSlotIndex, rItem );

		}

		InitRoulettePopup();

	}

	/// <summary>
	/// Sends R_ROULETTE_PURCHASE with the ticket's inventory UID; no packet lock is involved in
	/// this request.
	/// </summary>
	void _REQ_ROULETTE_PURCHASE( uint nInvenUID )
	{
		if ( NETMANAGER.Write != null )
		{
			GameUI.ActiveLoadingUI( true );

			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_ROULETTE_PURCHASE );
			NETMANAGER.Write.Serialize( nInvenUID );
			NETMANAGER.Write.SerializeEnd();
		}
	}

	/// <summary>
	/// Reads the whole reply first. On 0 the used ticket is removed locally and, only if that
	/// succeeds, the effect plays, the mail count rises by one and the three ticket counts are
	/// recounted; 1 shows the not-enough-tickets message.
	/// </summary>
	void ANS_ROULETTE_PURCHASE()
	{
		GameUI.ActiveLoadingUI( false );

		byte btReturn		= NETMANAGER.Read.ReadByte();
		int	 nInvenUID		= NETMANAGER.Read.ReadInt32();
		byte btRouletteItemType	= NETMANAGER.Read.ReadByte();
		int nRouletteItemCode	= NETMANAGER.Read.ReadInt32();
		int nRouletteItemCount	= NETMANAGER.Read.ReadInt32();
		int nRouletteSlotIndex	= NETMANAGER.Read.ReadInt32();
		
		//성공.
		if ( btReturn == 0 )
		{

			// Ticket Decrease
			bool bBool = false;
			if ( LEVEL_MANAGER.m_MyItemManager.DecreaseItemData( (uint)nInvenUID, 1,  out bBool ) == true )
			{
				//룰렛 돌리는 효과 출력 .
				RouletteEffectPopup( btRouletteItemType, nRouletteItemCode, nRouletteItemCount, nRouletteSlotIndex );

				//쪽지 갯수 Increase
				GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_usMailCount++;

				uint nDummyValue;

				// Counts are recomputed from inventory rather than decremented; buttons 0, 1 and 2
				// show gold, star and mileage tickets.
				int nRouletteTicket_Gold	= LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_GOLD,	m_ItemTBL, out nDummyValue );
				int nRouletteTicket_Star	= LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_STAR,	m_ItemTBL, out nDummyValue );
				int nRouletteTicket_Mileage	= LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_MILEAGE,	m_ItemTBL, out nDummyValue );

				Roulette_Button_Count[0].text = nRouletteTicket_Gold.ToString();
				Roulette_Button_Count[1].text = nRouletteTicket_Star.ToString();
				Roulette_Button_Count[2].text = nRouletteTicket_Mileage.ToString();

			}
			else
				Debug.LogError( "Decrease Item Failed" );
		}
		else if ( btReturn == 1 )
		{
			GameUI.ActiveOKPopup( true, "티켓이 부족합니다." );
		}
		else
			Debug.LogWarning( "Error : " + btReturn );
	}

	/// <summary>
	/// Sent once from Initialize with no payload.
	/// </summary>
	void REQ_LIMITED_SHOP()
	{
		GameUI.ActiveLoadingUI( true );
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LIMITED_SHOP );
		NETMANAGER.Write.SerializeEnd();	
	}

	/// <summary>
	/// Reads two sections: products, each turned into a ShopProductInfo keyed by UID, then price
	/// rows that fill the tier arrays of those products. A price row whose shop UID was not in the
	/// first section is read and dropped.
	/// </summary>
	void ANS_LIMITED_SHOP()
	{
		GameUI.ActiveLoadingUI( false );

		byte btCount = NETMANAGER.Read.ReadByte();

		for ( byte i = 0; i < btCount; i++ )
		{
			ShopProductInfo shopInfo	= new ShopProductInfo();

			int nUID			= NETMANAGER.Read.ReadInt32();
			int nItemUID		= NETMANAGER.Read.ReadInt32();
			byte btBuyMethod	= NETMANAGER.Read.ReadByte();
			byte btShopType		= NETMANAGER.Read.ReadByte();
			byte btPriceIndex	= NETMANAGER.Read.ReadByte();
			int nItemCount		= NETMANAGER.Read.ReadInt32();
			byte btOrdervalue	= NETMANAGER.Read.ReadByte();
			string strWord		= NETMANAGER.Read.ReadString();
			double dbStartTime	= NETMANAGER.Read.ReadDouble();
			double dbNowTime	= NETMANAGER.Read.ReadDouble();

			shopInfo.UID				= (uint)nUID;
			shopInfo.ItemUID			= nItemUID;
			// The byte read as the buy method is stored in Category, which AddShopElementCoroutine
			// compares with the page number to decide where the product appears.
			shopInfo.Category			= btBuyMethod;
			shopInfo.m_btShopType		= btShopType;
			btPriceIndex++;										//Server 인덱스는 -1이므로 +1 해서 저장.
			// The shifted price index is what Button_BuyItem and the detail popup compare with
			// E_SHOP_BUY_METHOD to choose the currency.
			shopInfo.BuyMethod			= btPriceIndex;
			shopInfo.m_nRemainItemcount	= nItemCount;
			shopInfo.OrderValue			= btOrdervalue;
			shopInfo.ProductDesc		= strWord;

			// FromOADate works in days, so a start 0.25 days after now gives 21600 s; a start
			// already in the past gives a negative value, clamped to 0 below.
			TimeSpan timelimit			= DateTime.FromOADate( dbStartTime ) - DateTime.FromOADate( dbNowTime );
			shopInfo.m_dtLimitedTime	= timelimit.TotalSeconds;

			if ( shopInfo.m_dtLimitedTime < 0.0f )
				shopInfo.m_dtLimitedTime = 0.0f;

			// Marks the product as limited so Button_BuyItem checks its time and sends the limited
			// buy request.
			shopInfo.m_bLimitedItem		= true;
			shopInfo.IsOpen				= true;

			ItemInfo itemInfo = null;
			// Name and icon come from the item table; if the item is missing they stay unset.
			if ( m_ItemTBL.FindFromTBL ( (uint) nItemUID, out itemInfo ) == true )
			{
				shopInfo.ProductIcon = itemInfo.ItemIcon;
				shopInfo.ProductName = itemInfo.ItemName;
			}

			// All three tiers get a PriceProperty so tiers without a price row are not null when
			// the detail popup reads them.
			for ( int j = 0; j < 3; j++ )
			{
				shopInfo.arrPriceProperty[j] = new PriceProperty();
			}

			// Dictionary.Add throws on a duplicate UID.
			m_LimitedShopProductList.Add( nUID, shopInfo );
		}

		byte btPriceCount = NETMANAGER.Read.ReadByte();
		for ( byte i = 0; i < btPriceCount; i++ )
		{
			ShopProductInfo shopInfo = null;

			int nShopUID			= NETMANAGER.Read.ReadInt32 ();
			byte btPriceKind		= NETMANAGER.Read.ReadByte ();
			int nItemCount			= NETMANAGER.Read.ReadInt32();
			int nPrice				= NETMANAGER.Read.ReadInt32();
			byte btBonusKind		= NETMANAGER.Read.ReadByte();
			int nBonusItem			= NETMANAGER.Read.ReadInt32();
			int nBonusItemCount		= NETMANAGER.Read.ReadInt32();

			// Price kinds arrive 1-based, so kind 1 fills tier 0 and kind 3 fills tier 2.
			btPriceKind--;

			if ( m_LimitedShopProductList.TryGetValue( nShopUID, out shopInfo ) == true )
			{
				shopInfo.arrPriceProperty[btPriceKind]							= new PriceProperty();
				shopInfo.arrPriceProperty[btPriceKind].ProductCount				= (short)nItemCount;
				shopInfo.arrPriceProperty[btPriceKind].ProductPrice				= nPrice;
				// The bonus type is one field per product, so the last price row read for a
				// product sets it for all tiers.
				shopInfo.eBonusType												= (ShopProductInfo.E_SHOP_BONUS_TYPE)btBonusKind;
				shopInfo.nBonusItem[btPriceKind]								= nBonusItem;
				shopInfo.nBonusItemCount[btPriceKind]							= nBonusItemCount;

				if ( shopInfo.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_CASH )
				{
					// Cash products get 5 percent of the price as bonus mileage, truncated: 1000
					// gives 50 and 999 gives 49.
					shopInfo.nBonusMileage[btPriceKind] = (int)( nPrice * 0.05f );
				}
			}
		}
	}

	/// <summary>
	/// OK handler of the purchase popup for a batter inventory extender. It closes that popup,
	/// sends the inventory scene value while the use prompt is open, and asks whether to use the
	/// item now; both answers send the shop scene value again.
	/// </summary>
	void ActiveBatterInvenExtendPopup()
	{
		GameUI.ActiveOKPopup( false );
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)3 ); //	GS_INVENT
		NETMANAGER.Write.SerializeEnd();

		GameUI.ActiveOKCancelPopup( true, "", m_SelectProduct.ProductName + BCommonStringTBL.GetStringG( 220406 ), this, "UseBattterInvenExtend", "CloseUseExtendPopup" );
	}

	/// <summary>
	/// Pitcher counterpart of ActiveBatterInvenExtendPopup.
	/// </summary>
	void ActivePitcherInvenExtendPopup()
	{
		GameUI.ActiveOKPopup( false );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)3 ); //	GS_INVENT
		NETMANAGER.Write.SerializeEnd();

		GameUI.ActiveOKCancelPopup( true, "", m_SelectProduct.ProductName + BCommonStringTBL.GetStringG( 220406 ), this, "UsePitcherInvenExtend", "CloseUseExtendPopup" );
	}

	/// <summary>
	/// The out value is the inventory UID of an owned batter extender, sent with
	/// R_TEAMITEM_USEITEM; the A_TEAMITEM_USEITEM case handles the reply.
	/// </summary>
	void UseBattterInvenExtend()
	{
		uint uiValue = 0;
		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, m_ItemTBL, out uiValue );

		NETMANAGER.Write.SerializeStart ( PROTOCAL_TYPE.R_TEAMITEM_USEITEM );
		NETMANAGER.Write.Serialize ( (int) uiValue );
		NETMANAGER.Write.SerializeEnd ();

		GameUI.ActiveOKCancelPopup( false, "", "" );

		_NOTIFY_GAME_SCENE();
	}

	/// <summary>
	/// Pitcher counterpart of UseBattterInvenExtend.
	/// </summary>
	void UsePitcherInvenExtend()
	{
		uint uiValue = 0;
		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory (ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND , m_ItemTBL, out uiValue );

		NETMANAGER.Write.SerializeStart ( PROTOCAL_TYPE.R_TEAMITEM_USEITEM );
		NETMANAGER.Write.Serialize ( (int)uiValue );
		NETMANAGER.Write.SerializeEnd ();

		GameUI.ActiveOKCancelPopup( false, "", "");

		_NOTIFY_GAME_SCENE ();
	}



	/// <summary>
	/// Cancel path: closes the prompt and restores the shop scene value without using the item.
	/// </summary>
	void CloseUseExtendPopup()
	{
		GameUI.ActiveOKCancelPopup( false, "", "" );

		_NOTIFY_GAME_SCENE();
	}

	/// <summary>
	/// Builds the card reveal under "UI Root". One card is shown face up at once; several cards are
	/// laid out as backs in one grid and hidden faces in a second grid, opened by clicks or the
	/// all-open button and counted in m_btCurResultOpenCount.
	/// </summary>
	public void BuyCardResult( PlayerCard[] playerCard, byte Count )
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_ITEM_PACKAGE );
		UpdateMyCardCount();

		Transform rootTrans = GameObject.Find("UI Root").transform;

		GameObject obj = Instantiate(Eff_B_Item_BoxAll) as GameObject;

		m_Eff_B_Item_BoxAll = obj;
		// The close button group stays hidden until every card is face up.
		m_Eff_B_CloseButtonGroup = obj.transform.FindChild("Eff_B_CardOpen_BG/Eff_B_CloseButtonGroup").gameObject;

		Transform GoCloseButton = m_Eff_B_CloseButtonGroup.transform.FindChild("Eff_B_CloseButton");
		EventDelegate delegateButtonClose01 = new EventDelegate ( this, "CloseBuyResult" );
		EventDelegate.Add ( GoCloseButton.GetComponent<UIButton> ().onClick, delegateButtonClose01 );

		Texture2D tex = null;
		// The product icon is cached by item UID so later purchases of the same product reuse it.
		if( m_TextureList.TryGetValue( m_SelectProduct.ItemUID, out tex ) == false )
		{
			string strFileName = "Texture" + "/" + m_SelectProduct.ProductIcon;
			string strPureFileName = Path.GetFileName( strFileName);
			string strBundleName = "AssetBundle_Texture_Icon_" + strPureFileName;
			
			tex = AssetBundleManager.LoadAssetBundleDataNew2( strBundleName, strFileName, true ) as Texture2D;
			m_TextureList.Add( m_SelectProduct.ItemUID, tex );
		}

		Transform GoItemBox = obj.transform.FindChild("Eff_B_Item_Box001/Eff_B_Item_BoX_Eff/Eff_B_ItemBox/Item_Box");
		if( null != GoItemBox )
			GoItemBox.GetComponent<UITexture>().mainTexture = tex;

		// The same variable now holds the all-open button, whose click starts the timed reveal
		// driven by Update.
		GoCloseButton = obj.transform.FindChild("Eff_B_Item_Box002/A_CARD/Eff_B_AllOpenButton");
		m_Eff_B_AllOpenButton = GoCloseButton.gameObject;
		EventDelegate delegateAllOpenCard = new EventDelegate ( this, "Button_AllOpendCard" );
		EventDelegate.Add ( GoCloseButton.GetComponent<UIButton> ().onClick, delegateAllOpenCard );
		m_Eff_B_CloseButtonGroup.SetActive(false);

		obj.transform.parent = rootTrans;
		obj.transform.localScale = Vector3.one;
		
		// Backs and faces are in separate grids, and both lists are filled in card order, so index
		// i in each refers to the same card.
		UIGrid backList = obj.transform.FindChild("Eff_B_Item_Box002/A_CARD/Eff_B_Grid").GetComponent<UIGrid>();
		UIGrid openList = obj.transform.FindChild("Eff_B_Item_Box002/A_CARD/Eff_B_Grid2").GetComponent<UIGrid>();

		//뽑은 카드양이 10 개를 넘지 못한다. 구입할때 부터 막힐것임.
		if ( Count > 10 )
		    return;

		if( playerCard.Length == 1 )
		{
			BPlayerCardBaseInfo bpc = new BPlayerCardBaseInfo();
			bpc.initialize( playerCard[0].GetCardID(), true );

			// A single card goes straight to the large open effect and needs no all-open button.
			GameObject ChildObj = Instantiate(Eff_B_CardOpen_All) as GameObject;
			m_Eff_B_CardOpen_Eff = ChildObj.transform.FindChild("Eff_B_CardOpen_Eff").gameObject;
			m_Eff_B_CloseButtonGroup.SetActive(true);
			
			GameObject TargetObj = ChildObj.transform.FindChild("Eff_B_CardOpen_Eff/PlayerCard_Front").gameObject;
			PlayerCardDisplay2015.DisplayPlayerCard_Large( TargetObj, playerCard[0] );
			ChildObj.transform.parent = obj.transform;
			ChildObj.transform.localScale = Vector3.one;
			
			m_Eff_B_AllOpenButton.SetActive( false );
		}
		else
		{
			// The touch hint is hidden at scale zero until all cards are open.
			m_Eff_B_Item_BoxAll.transform.FindChild("Eff_B_CardOpen_BG/touch_text").localScale = Vector3.zero;

			for( int i = 0 ; i < Count ; i++ )
			{
				BPlayerCardBaseInfo bpc = new BPlayerCardBaseInfo();
				bpc.initialize( playerCard[i].GetCardID(), true );

				GameObject ChildObj = Instantiate(Eff_B_BackPage_Rare_All) as GameObject;

				Transform Btn_Select = ChildObj.transform.FindChild("CardBACK");
				// Each back's click is bound by name to Select_EffectCardBack0 to 9; only those
				// ten handlers exist, matching the limit of 10 checked above.
				EventDelegate delegateButton = new EventDelegate ( this, "Select_EffectCardBack" + i.ToString() );
				EventDelegate.Add ( Btn_Select.GetComponent<UIButton> ().onClick, delegateButton );

				ChildObj.transform.parent = backList.transform;
				ChildObj.transform.localScale = new Vector3( 0.7f, 0.7f, 1.0f );
				backList.repositionNow = true;

				EffCard_BackList.Add( ChildObj );

				// Backs of cards that are not high class lose their rare centre, frame and glow.
				if( bpc.IsHighClassCard() == false )
				{
					ChildObj.transform.FindChild("Eff_B_BackPage_Rare_Center").gameObject.SetActive(false);
					ChildObj.transform.FindChild("Eff_B_BackPage_Rare_Frame01").gameObject.SetActive(false);
					ChildObj.transform.FindChild("Eff_B_BackPage_Rare_Glow").gameObject.SetActive(false);
				}
			}

			// Faces are built in the same order as backs; each starts with its animation stopped
			// and at scale zero, so it stays invisible until a reveal sets scale 0.7 and plays it.
			for ( int i = 0; i < EffCard_BackList.Count; i++ )
			{
				BPlayerCardBaseInfo bpc = new BPlayerCardBaseInfo();
				bpc.initialize( playerCard[i].GetCardID(), true );

				GameObject ChildObj = Instantiate(Eff_B_CardOpen_Normal_All) as GameObject;

				ChildObj.transform.parent = openList.transform;
				ChildObj.transform.localScale = new Vector3( 0.7f, 0.7f, 1.0f );
				openList.repositionNow = true;

				GameObject TargetObj = ChildObj.transform.FindChild("Eff_B_CardOpen_Multiple/PlayerCard_Front").gameObject;
				PlayerCardDisplay2015.DisplayPlayerCard_Large( TargetObj, playerCard[i] );

				TargetObj = ChildObj.transform.FindChild("Eff_B_CardOpen_Multiple").gameObject;
				TargetObj.GetComponent<Animation>().Stop();

				EffCard_OpenList.Add( ChildObj );

				if( bpc.IsHighClassCard() == false )
				{
					ChildObj.transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001").gameObject.SetActive(false);
				}

				ChildObj.transform.localScale = Vector3.zero; 
			}
		}

	}

	/// <summary>
	/// Close handler for the card reveal. It checks each new card for a completed team deck and
	/// shows a popup for the last one found, then, unless a single-card animation is still playing,
	/// resets the counters, clears the purchase flag and destroys all effect objects.
	/// </summary>
	public void CloseBuyResult()
	{
		BTeamDeckData deckData = null;

		for( int i=0; i<m_strResultCard.Length; ++i )
		{
			BTeamDeckData retData = GameUI.Check_AchieveTeamdeck( m_strResultCard[i] );

			if( retData != null )
			{
				deckData = retData;
			}
		}

		if( deckData != null )
		{
			GameUI.OnTeamDeck_AchievePopup( deckData );
		}

		//한장 뽑기일 때 Eff_B_CardOpen_Eff 의 animation이 재생 중이면 닫지 않음.
		if ( m_btResultCount == 1 && m_Eff_B_CardOpen_Eff.GetComponent<Animation>().isPlaying ) 
		{
			return;
		}

		// Resetting m_btResultCount also keeps ResultShow from replaying these cards.
		m_btCurResultOpenCount = 0;
		m_btResultCount = 0;
		m_bIsPlayingCardEffect = false;
		m_Eff_B_CardOpen_Eff = null;

		for( int i=0; i<EffCard_BackList.Count; ++i )
		{
			Destroy(EffCard_BackList[i]);
		}

		EffCard_BackList.Clear();

		for( int i=0; i<EffCard_OpenList.Count; ++i )
		{
			Destroy(EffCard_OpenList[i]);
		}
		
		EffCard_OpenList.Clear();

		if ( m_Eff_B_Item_BoxAll != null )
		{
			Destroy(m_Eff_B_Item_BoxAll);
			m_Eff_B_Item_BoxAll = null;
		}
	}

	/// <summary>
	/// OK handler of the code-1 popup: closes it and opens the card reveal when cards from
	/// E_SHOP_BUY_CARD are pending.
	/// </summary>
	private void ResultShow()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_ITEM_PACKAGE );
		GameUI.ActiveOKPopup( false );
		
		if( m_btResultCount >0 )
			BuyCardResult( m_strResultCard, m_btResultCount );
	}

	/// <summary>
	/// Adds one main-page icon per hot item from the shop table. Each icon's click is bound by name
	/// to Button_HotItem plus its 1-based table position, while m_HotItemInfo gets entries only for
	/// items found in the item table, so the two stay aligned only while no item is skipped.
	/// </summary>
	void InitShopMainHotItem()
	{
		List< ShopProductInfo > shopHotitemList = null;
		// The list is read without a null check, so GetShopHotItemList must return a list,
		// possibly empty.
		m_ShopTBL.GetShopHotItemList(out shopHotitemList);

		if(shopHotitemList.Count > 0)
		{
			for(int i=0; i< shopHotitemList.Count; i++)
			{
				GameObject obj = Instantiate(MainGroup_ItemElement) as GameObject;
				Transform Child = null;

				ItemInfo itemInfo = null;
				if( m_ItemTBL.FindFromTBL( (uint)shopHotitemList[i].ItemUID, out itemInfo ) == false )
					continue;

				//아이콘 설정
				Child = obj.transform.FindChild("ItemElement_Icon");
				if(null != Child)
				{
					string strFileName = string.Format("Texture/{0}",itemInfo.ItemIcon );
					string strPureFileName = System.IO.Path.GetFileName( strFileName);
					string strBundleName = "AssetBundle_Texture_Icon_" + strPureFileName;
					
					Texture tex = AssetBundleManager.LoadAssetBundleDataNew2( strBundleName, strFileName, true ) as Texture2D;
					if( null != tex )
						Child.GetComponent<UITexture>().mainTexture = tex;
				}
				//이름 설정
				Child = obj.transform.FindChild("ItemElement_Name");
				if(null != Child)
					Child.GetComponent<UILabel>().text = itemInfo.ItemName;

				//클릭 이벤트 설정
				Child = obj.transform.FindChild("ItemElement_BG");
				if( null!=Child)
				{
					// Handlers exist for Button_HotItem1 to 3.
					EventDelegate delegateButtonClose01 = new EventDelegate ( this, "Button_HotItem" + (i+1).ToString() );
					EventDelegate.Add ( Child.GetComponent<UIButton> ().onClick, delegateButtonClose01 );
				}

				//월드 설정
				obj.transform.localPosition = MainGroup_HotItem_Grid.transform.localPosition;
				obj.transform.parent = MainGroup_HotItem_Grid.transform;
				obj.transform.localScale = Vector3.one;
				MainGroup_HotItem_Grid.repositionNow = true;

				HotItemInfo hotInfo = new HotItemInfo();
				hotInfo.itemUID = shopHotitemList[i].UID;
				hotInfo.nCategory = shopHotitemList[i].Category;

				m_HotItemInfo.Add( hotInfo );
			}
		}
	}

	/// <summary>
	/// 서브 카테고리 초기화 하기
	/// </summary>
	void IniSubCategory( byte btPage )
	{
		// Rebuilds the sub-category buttons for a page. Pages whose CategoryMaxSubIndex is not
		// above the first subcategory, and pages other than player cards, promotion and mileage,
		// end with an empty grid.
		Utility.ClearGridList( UIShop_SubCategoryGrid );
		m_SubCategoryList.Clear();

		if( m_ShopTBL.CategoryMaxSubIndex[btPage] > (byte)SHOP_SUBCATEGORY.eSSC_CATEGORY_1 )
		{
			switch( btPage)
			{
			// The name arrays hold 3, 5 and 6 labels, so CategoryMaxSubIndex for these pages must
			// not exceed those counts or enumName[i] throws.
			case (byte)SHOP_CATEGORY.eSC_PLAYERCARD: { //#61951 NSP상점 요청으로 인한 카테고리 리뉴얼
					UIShop_SubCategoryGrid.cellWidth = 155.0f;
					string[] enumName = new string[3];
					enumName[0] = BCommonStringTBL.GetStringG(230043);
					enumName[1] = BCommonStringTBL.GetStringG(230044);
					enumName[2] = BCommonStringTBL.GetStringG(230045);

					for(byte i=0;i<m_ShopTBL.CategoryMaxSubIndex[ (int)(btPage)];i++)
					{
						bool bColor = false;
						// The button whose 1-based number equals m_btSelectSubCategory starts
						// switched on; subcategory 2 lights the second button.
						if( i+1 == m_btSelectSubCategory )
							bColor = true;

						AddSubCategory( enumName[i], bColor);
					}
				}
				break;
			// Promotion and mileage use the small button prefab and a narrower cell.
			case (byte)SHOP_CATEGORY.eSC_PROMOTION: {
					UIShop_SubCategoryGrid.cellWidth = 124;
					string[] enumName = new string[5];
					enumName[0] = BCommonStringTBL.GetStringG(230319);
					enumName[1] = BCommonStringTBL.GetStringG(230320);
					enumName[2] = BCommonStringTBL.GetStringG(230321);
					enumName[3] = BCommonStringTBL.GetStringG(230322);
					enumName[4] = BCommonStringTBL.GetStringG(230323);

					for(byte i=0;i<m_ShopTBL.CategoryMaxSubIndex[ (int)(btPage)];i++)
					{
						bool bColor = false;
						if( i+1 == m_btSelectSubCategory )
							bColor = true;

						AddSubCategory( enumName[i], bColor, true);
					}
				}
				break;
			case (byte)SHOP_CATEGORY.eSC_MILEAGE: {
					UIShop_SubCategoryGrid.cellWidth = 124;
					string[] enumName = new string[6];
					enumName[0] = BCommonStringTBL.GetStringG(230046);
					enumName[1] = BCommonStringTBL.GetStringG(230047);
					enumName[2] = BCommonStringTBL.GetStringG(230048);
					enumName[3] = BCommonStringTBL.GetStringG(230049);
					enumName[4] = BCommonStringTBL.GetStringG(230050);
					enumName[5] = BCommonStringTBL.GetStringG(230051);

					for(byte i=0;i<m_ShopTBL.CategoryMaxSubIndex[ (int)(btPage)];i++)
					{
						bool bColor = false;
						if( i+1 == m_btSelectSubCategory )
							bColor = true;

						AddSubCategory( enumName[i], bColor, true);
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Switches to a product page: turns on its tab, hides the main group, clears the table, the
	/// limited element list and the scroll position, then starts AddShopElementCoroutine to fill
	/// the table over the next frames.
	/// </summary>
	void AddShopItemList( byte page )
	{
		if( UI_BottomToggle[page].value == false )
			UI_BottomToggle[page].value = true;

		UIShop_MainGroup.SetActive(false);

		m_btSelectPage = page;
		Utility.ClearTableList( UIShop_Table );
		// Cleared together with the table because Update and ANS_LIMITED_SHOP_BUY call into these
		// elements.
		m_LimitedShopList.Clear();
		UIShop_ScrollView.StopScrolling();
		UIShop_ScrollView.ResetScrollPosotion( 0.0f, 15.0f );
		UIShop_ScrollView.ResetPosition();

		if( m_shopList == null )
			m_shopList = new List<ShopProductInfo>();

		m_shopList.Clear();

		UIShop_InvenLabel.gameObject.SetActive( true );
		UIShop_InvenLabelBG.SetActive(true);

		// Returns at once; the page is filled by the coroutine, so code after a call to this
		// method runs before any element exists.
		StartCoroutine( AddShopElementCoroutine( page ) );
	}

	/// <summary>
	/// Fills the product table for a page. It applies any pending jump target by selecting its
	/// subcategory, adds the limited products of this page, then adds regular products one per
	/// frame, opening the detail popup for the jump target when it reaches it.
	/// </summary>
	IEnumerator AddShopElementCoroutine( byte page )
	{
		GameUI.ActiveLoadingUI( true );
		// Waiting one frame lets the loading UI appear before the work starts.
		yield return null;

		int nJumpItemID = LEVEL_MANAGER.GetShopJumpElemID();
		if( nJumpItemID != -1 )
		{
			// A jump target overrides the subcategory and rebuilds the sub-category buttons so the
			// matching one is lit.
			m_btSelectSubCategory = m_ShopTBL.GetSubCategoryByShopUID( (uint)nJumpItemID );
			IniSubCategory( page );
		}

		m_shopList = m_ShopTBL.GetListByCategory( page, m_btSelectSubCategory );

		int nItemCount = 0;
		bool bLock = false;

		// Mileage products above the player's VIP grade are shown locked; grade 2 locks
		// subcategories 3 and higher.
		if( m_btSelectPage == (byte)SHOP_CATEGORY.eSC_MILEAGE )
		{
			if( m_btSelectSubCategory > m_nVIPGrade )
				bLock = true;
		}

		// Limited products are added first and never locked; the dictionary lasts for the whole
		// scene, so each visit to the page adds them again.
		foreach ( KeyValuePair<int, ShopProductInfo> kvp in m_LimitedShopProductList ) 
		{
			float fCurTime = RealTime.time - m_fStartSceneTime;

			if ( page == kvp.Value.Category )
				AddShopElement( kvp.Value, false );	
		}

		
		foreach( ShopProductInfo info in m_shopList )
		{
			// One product per frame spreads instantiation over frames; the loading UI stays on
			// until the loop ends.
			yield return null;
			
			// nItemCount counts regular products only, so the scroll jump does not include limited
			// elements added before them.
			if( nJumpItemID != -1 && info.UID == nJumpItemID )
			{
				DebugLog("Find : " + nJumpItemID);
				JumpToItemIndex( nItemCount );
				// Clearing the jump keeps later page loads from reopening this popup.
				LEVEL_MANAGER.SetShopJump( s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_NONE, -1 );

				m_SelectProduct = info;
				// The popup opens on the eSEC_GOLD tier whatever the product's currency.
				ShopShopItem_DetailPopup( m_SelectProduct, (byte)SHOP_ELEMENT_CURRENCY.eSEC_GOLD );
			}
			
			
			AddShopElement( info, bLock );	
			nItemCount++;
		}
		
		// The VIP group is shown only on the mileage page.
		if( page == (byte)SHOP_CATEGORY.eSC_MILEAGE )
			UIShop_VIPGroup.SetActive(true);
		else
			UIShop_VIPGroup.SetActive(false);
		
		GameUI.ActiveLoadingUI( false );
	}

	/// <summary>
	/// Adds one sub-category toggle to the grid and records it in m_SubCategoryList, whose order
	/// Button_Toggle_SubCategory uses to number subcategories.
	/// </summary>
	public void AddSubCategory( string name, bool bActive, bool bSmall = false  )
	{
		GameObject obj = null;

		if(bSmall)
			obj = (UIShopElement_SubCategoryButton_Small) as GameObject;
		else
			obj = (UIShopElement_SubCategoryButton ) as GameObject;

		GameObject button = Instantiate(obj) as GameObject;

		button.GetComponent<UIToggle>().optionCanBeNone = true;

		if(bActive)
			button.GetComponent<UIToggle>().value = true;

		button.transform.FindChild("Label").GetComponent<UILabel>().text = name;
		button.transform.localPosition = UIShop_SubCategoryGrid.transform.localPosition;
		button.transform.parent = UIShop_SubCategoryGrid.transform;
		button.transform.localScale = Vector3.one;

		m_SubCategoryList.Add( button.GetComponent<UIToggle>() );

		UIShop_SubCategoryGrid.repositionNow = true;
	}

	/// <summary>
	/// Instantiates one product element, gives it the icon from m_TextureList or its asset bundle,
	/// and hands it the product, this manager and the lock flag. Limited products are also
	/// registered in m_LimitedShopList and shown with their remaining stock.
	/// </summary>
	public void AddShopElement( ShopProductInfo shopInfo, bool bLock )
	{
			GameObject obj = Instantiate(UIShopElement) as GameObject;

			Texture2D tex = null;
			if( m_TextureList.TryGetValue( shopInfo.ItemUID, out tex ) == false )
			{
				string strFileName = "Texture" + "/" + shopInfo.ProductIcon;
				string strPureFileName = Path.GetFileName( strFileName);
				string strBundleName = "AssetBundle_Texture_Icon_" + strPureFileName;
				
				tex = AssetBundleManager.LoadAssetBundleDataNew2( strBundleName, strFileName, true ) as Texture2D;
				m_TextureList.Add( shopInfo.ItemUID, tex );
			}

			obj.GetComponent<ShopElement>().Initialize( shopInfo, this, tex, bLock );
			obj.transform.parent = UIShop_Table.transform;
			obj.transform.localScale = Vector3.one;

			UIShop_Table.repositionNow = true;

			if ( shopInfo.m_bLimitedItem == true )
			{
				m_LimitedShopList.Add( obj.GetComponent<ShopElement>() );
				obj.GetComponent<ShopElement>().SetLimitedItemInfo( shopInfo.m_nRemainItemcount );
			}
	}

	/// <summary>
	/// Opens the detail popup for a product and tier and records them as the purchase selection.
	/// Name, bonus, mileage and price texts are rebuilt on each call; the tier buttons only when
	/// bClearToggle is true, so the tier handlers pass false to keep the existing toggles.
	/// </summary>
	public void ShopShopItem_DetailPopup( ShopProductInfo shopInfo, byte btItemIndex, bool bClearToggle = true )
	{
		UIShop_DetailPopup.SetActive(true);

		m_SelectProduct = shopInfo;
		m_btSelectProductIndex = btItemIndex;

		ItemInfo itemInfo = null;
		bool bStackedItem = false;
		// If the item is missing from the table the method stops after activating the popup and
		// recording the selection.
		if ( m_ItemTBL.FindFromTBL ( (uint) shopInfo.ItemUID, out itemInfo ) == false )
		{
			Debug.LogError( "Find Error Item : " + shopInfo.ItemUID );
			return;
		}

		if( itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED )
			bStackedItem = true;
		else
			bStackedItem = false;

		string strFileName = "Texture" + "/" + shopInfo.ProductIcon;
		string strPureFileName = Path.GetFileName( strFileName);
		string strBundleName = "AssetBundle_Texture_Icon_" + strPureFileName;

		// This load goes to the asset bundle directly rather than through m_TextureList.
		Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2( strBundleName, strFileName, true ) as Texture2D;
		if( tex != (Texture2D)null )
			DetailPopup_Icon.mainTexture = tex;

		string strName = string.Empty;
		// Stacked items show a count, for example count 10 gives "{name}^&x10"; other items show
		// the count as days, "{name}^&10일".
		if( bStackedItem )
			strName = string.Format( "{0}^&x{1}", shopInfo.ProductName, shopInfo.arrPriceProperty[m_btSelectProductIndex].ProductCount );
		else
			strName = string.Format( "{0}^&{1}일", shopInfo.ProductName, shopInfo.arrPriceProperty[m_btSelectProductIndex].ProductCount);

		DetailPopup_Name.text = Utility.GetLinePeedText( strName );

		// This raw number remains only for a bonus type that none of the cases below handle.
		DetailPopup_Name_Bonus.text = shopInfo.nBonusItem[m_btSelectProductIndex].ToString();
		switch ( shopInfo.eBonusType )
		{
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_STAR :
				DetailPopup_Name_Bonus.text = string.Format( "{0} 스타", Utility.BuildMoneyText( shopInfo.nBonusItem[m_btSelectProductIndex] ) );
				break;
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_GOLD :
				DetailPopup_Name_Bonus.text = string.Format( "{0} 골드", Utility.BuildMoneyText( shopInfo.nBonusItem[m_btSelectProductIndex] ) );
				break;
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_ITEM :
				ItemInfo itemBonusItemInfo = null;
				if ( m_ItemTBL.FindFromTBL ( (uint) shopInfo.nBonusItem[m_btSelectProductIndex], out itemBonusItemInfo ) == true )
				{
					string str = string.Format( "{0} {1}{2}", itemBonusItemInfo.ItemName, shopInfo.nBonusItemCount[ m_btSelectProductIndex ], BCommonStringTBL.GetStringG( 220746 ));
					DetailPopup_Name_Bonus.text = str;
				}
				else
					DetailPopup_Name_Bonus.text = string.Empty;
				break;
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_NONE :
				DetailPopup_Name_Bonus.text = string.Empty;
				break;
		}

		// The mileage bonus line is empty unless the tier's bonus mileage is above zero.
		if( shopInfo.nBonusMileage[ m_btSelectProductIndex ] > 0 )
		{
			DetailPopup_Name_BonusMileage.text =  Utility.BuildMoneyText( shopInfo.nBonusMileage[ m_btSelectProductIndex ] );
		}
		else
			DetailPopup_Name_BonusMileage.text = string.Empty;

		DetailPopup_Name_MyMileage.text = Utility.BuildMoneyText( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage );

		// If BuyMethod matches none of the three, the currency name stays empty.
		string strPriceIcon = string.Empty;
		if( shopInfo.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_GAME_POINT )
			strPriceIcon = "골드";

		if( shopInfo.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_CASH )
			strPriceIcon = "스타";

		if( shopInfo.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_MILEAGE)
			strPriceIcon = "마일리지";
		

		string strPrice = string.Empty;
		// With a sale the shown price is the tier's nPrimeCost instead of ProductPrice;
		// Button_BuyItem checks the balance against the same value.
		if( shopInfo.nSale > 0 )
		{
			strPrice = Utility.BuildMoneyText ( shopInfo.nPrimeCost[ m_btSelectProductIndex ] );
		}
		else
		{
			strPrice = Utility.BuildMoneyText ( shopInfo.arrPriceProperty[ m_btSelectProductIndex ].ProductPrice );
		}

		DetailPopup_Desc.text = string.Format( BCommonStringTBL.GetStringG( 230149 ), strPrice, strPriceIcon );

		if ( bClearToggle == true )
		{
			m_ItemToggle_DetailPopupList.Clear();
			Utility.ClearGridList( DetailPopup_IconGrid );
			for( byte i=0; i < 3; i++ )
			{
				// Tiers with ProductCount 0 get no button.
				if( shopInfo.arrPriceProperty[i].ProductCount > 0 )
				{
					GameObject obj = Instantiate(UIDetailIcon_ItemIcon) as GameObject;
					Transform Child = null;
					
					//Stacked!!! 언스택은 1번째 항목을 누르면 구매갯수 1개를 기본으로 보여주는 로직이 들어가는데
					//이때 1개와 기간 플레이 항목을 같이 보여주기 때문에 그와 별도로 1번 항목을 따로 보이지 않는다.
					if(bStackedItem)
					{
					        // For stacked items the eSEC_STAR tier is tinted orange and its label
					        // padded further.
					        if (i == (byte)SHOP_ELEMENT_CURRENCY.eSEC_STAR)
					        {
					            Child = obj.transform.FindChild("UIDetailIcon_Icon");
					            Child.GetComponent<UISprite>().color = new Color(0.988f, 0.662f, 0.0f);

					            Child = obj.transform.FindChild("UIDetailIcon_Label");
					            Child.GetComponent<UILabel>().text = string.Format("       x{0}", shopInfo.arrPriceProperty[i].ProductCount);
					            Child.GetComponent<UILabel>().color = new Color(0.988f, 0.662f, 0.0f);
					        }
					        else
					        {
					            Child = obj.transform.FindChild("UIDetailIcon_Label");
					            Child.GetComponent<UILabel>().text = "   x" + shopInfo.arrPriceProperty[i].ProductCount;
					        }
					}
					else
					{
						Child = obj.transform.FindChild("UIDetailIcon_Icon");
						Child.gameObject.SetActive( false );

						Child = obj.transform.FindChild("UIDetailIcon_Label");
						Child.GetComponent<UILabel>().text = string.Format( "{0}일", shopInfo.arrPriceProperty[i].ProductCount);
					}

					//아이콘 가격 표시
					Child = obj.transform.FindChild("UIDetailIcon_Price");
					if( shopInfo.nSale > 0 )
					{
						Child.GetComponent<UILabel>().text = Utility.BuildMoneyText( shopInfo.nPrimeCost[i] );
					}
					else
					{
						Child.GetComponent<UILabel>().text = Utility.BuildMoneyText( shopInfo.arrPriceProperty[i].ProductPrice );
					}
					
					Child = obj.transform.FindChild("UIDetailIcon_PriceIcon");
					if( shopInfo.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_GAME_POINT )
						Child.GetComponent<UISprite>().spriteName = "icon_coin";
					
					if( shopInfo.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_CASH )
						Child.GetComponent<UISprite>().spriteName = "icon_star";

					if( shopInfo.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_MILEAGE )
						Child.GetComponent<UISprite>().spriteName = "Mileage";
					
					// The toggle's click is bound by name to SelectItem_DetailPopup plus the tier
					// number, 0 to 2.
					Child = obj.transform.FindChild("UIDetailIcon_Toggle");
					Child.GetComponent<UIToggle>().optionCanBeNone = true;
					m_ItemToggle_DetailPopupList.Add( Child.GetComponent<UIToggle>() );
					
					if( i == btItemIndex )
						Child.GetComponent<UIToggle>().value = true;
					else
						Child.GetComponent<UIToggle>().value = false;
					
					EventDelegate delegateButton = new EventDelegate ( this, "SelectItem_DetailPopup" + i.ToString() );
					EventDelegate.Add ( Child.GetComponent<UIButton> ().onClick, delegateButton );
					
					obj.transform.position = DetailPopup_IconGrid.transform.position;
					obj.transform.parent = DetailPopup_IconGrid.transform;
					obj.transform.localScale = Vector3.one;
					
					DetailPopup_IconGrid.repositionNow = true;
				}
			}
		}
	}
	
	// UI Event Component~
	public void Button_CloseDetailPopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
		UIShop_DetailPopup.SetActive( false );
	}

	/// <summary>
	/// OK handler of the not-enough-gold prompt: closes it and opens the gold charge popup.
	/// </summary>
	private void _OnChargeGold()
	{
		GameUI.ActiveOKCancelPopup( false );
		LEVEL_MANAGER.OnGoldChargePopup( true );
	}

	/// <summary>
	/// Star counterpart of _OnChargeGold.
	/// </summary>
	private void _OnChargeStar()
	{
		GameUI.ActiveOKCancelPopup( false );
		LEVEL_MANAGER.OnStarChargePopup( true );
	}

	/// <summary>
	/// Validates the selection and sends the purchase. Limited products are refused once
	/// IsAbleLimitedList fails for the time since the scene started, and the balance in the
	/// product's currency must cover the tier price, the sale cost when nSale is above zero; a
	/// price of 500 with 499 gold opens the charge prompt instead.
	/// </summary>
	public void Button_BuyItem()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );

		if( m_SelectProduct == null )
		{
			Debug.LogError("SelectProduct is Null");
			return;
		}

		if ( m_SelectProduct.m_bLimitedItem == true ) 
		{
			float fCurTime = RealTime.time - m_fStartSceneTime;

			if ( m_SelectProduct.IsAbleLimitedList( fCurTime ) == false )
			{
				GameUI.ActiveOKPopup( true, 230350 );
				return;
			}
		}

		if ( m_SelectProduct.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_GAME_POINT )
		{
			int nPrice = 0;

			if ( m_SelectProduct.nSale > 0 )
				nPrice = m_SelectProduct.nPrimeCost[ m_btSelectProductIndex ];
			else
				nPrice = m_SelectProduct.arrPriceProperty[ m_btSelectProductIndex ].ProductPrice;

			if ( (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint < nPrice )
			{
				GameUI.ActiveOKCancelPopup( true, 220509, this, "_OnChargeGold", string.Empty, string.Empty );
				return;
			}
		}
		else if( m_SelectProduct.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_CASH )
		{
			int nPrice = 0;

			if ( m_SelectProduct.nSale > 0 )
				nPrice = m_SelectProduct.nPrimeCost[ m_btSelectProductIndex ];
			else
				nPrice = m_SelectProduct.arrPriceProperty[ m_btSelectProductIndex ].ProductPrice;

			if ( (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash < nPrice )
			{
				GameUI.ActiveOKCancelPopup( true, 220510, this, "_OnChargeStar", string.Empty, string.Empty );
				return;
			}
		}
		else if( m_SelectProduct.BuyMethod == (int)ShopProductInfo.E_SHOP_BUY_METHOD.E_MILEAGE )
		{
			int nPrice = 0;

			if ( m_SelectProduct.nSale > 0 )
				nPrice = m_SelectProduct.nPrimeCost[ m_btSelectProductIndex ];
			else
				nPrice = m_SelectProduct.arrPriceProperty[ m_btSelectProductIndex ].ProductPrice;

			if ( (int)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage < nPrice )
			{
				GameUI.ActiveOKPopup( true, 220945 );
				return;
			}
		}
		// The popup closes only after every check has passed.
		UIShop_DetailPopup.SetActive(false);

		ItemInfo itemInfo = null;
		if ( m_ItemTBL.FindFromTBL((uint)m_SelectProduct.ItemUID, out itemInfo) == true )
		{
			// Random card boxes set the effect flag before sending, so the back and team buttons
			// stay blocked until the reveal closes or a failure reply clears it.
			if ( itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARDKIND_RANDOMBOX )
				m_bIsPlayingCardEffect = true;
		}

		// Limited products use their own protocol and the 1-based tier shift in
		// _REQ_LIMITED_SHOP_BUY.
		if ( m_SelectProduct.m_bLimitedItem == true )
		{
			_REQ_LIMITED_SHOP_BUY( (int)m_SelectProduct.UID, m_btSelectProductIndex );
		}
		else
		{
			_REQ_SHOP_BUY( m_SelectProduct.UID, m_btSelectProductIndex );
		}
	}

	#region RoulettePopup_Functions
	/// <summary>
	/// Opens the roulette popup, fills its grid with one element per slot, then writes the three
	/// ticket counts to the buttons.
	/// </summary>
	void InitRoulettePopup()
	{
		UIShop_RoulettePopup.SetActive( true );

		Utility.ClearGridList( Roulette_Grid );

		foreach ( KeyValuePair<int, RouletteItem> kvp in m_RouletteItemList )
		{
			GameObject obj = Instantiate( RouletteElement ) as GameObject;

			if ( kvp.Value.btItemType == 0 )
			{
				obj.transform.FindChild("RouletteElement_CardGroup").gameObject.SetActive( false );
				Transform Child = null;

				ItemInfo itemInfo = null;
				if ( m_ItemTBL.FindFromTBL ( (uint) kvp.Value.nItemCode, out itemInfo ) == true )
				{
					string strName = string.Empty;

					// Point and cash rewards put the count first, so count 1000 gives "1000
					// {name}"; other items give "{name} x 1000".
					if ( itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT || itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH )
						strName = string.Format( "{0} {1}", kvp.Value.nItemCount, itemInfo.ItemName );
					else
						strName = string.Format( "{0} x {1}", itemInfo.ItemName, kvp.Value.nItemCount );

					if ( null != (Child = obj.transform.FindChild("RouletteElement_ItemGroup/RouletteElement_ItemName")) )
						Child.GetComponent<UILabel>().text = strName;
				}
			}
			else
			{
				// Card slots look up the card by nItemCode for the team logo, kind, grade and
				// name.
				BPlayerCardBaseInfo bpc = new BPlayerCardBaseInfo();
				bpc.initialize( (uint)kvp.Value.nItemCode, true );

				Transform Child = null;

				if ( null != (Child = obj.transform.FindChild( "RouletteElement_CardGroup/RouletteElement_TeamLogo" )) )
					Child.GetComponent<UISprite>().spriteName = Utility.GetTeamLogoInitial(bpc.GetTeamNo(), TEAM_LOGO_SIZE.eTLS_I);

				if ( null != (Child = obj.transform.FindChild( "RouletteElement_CardGroup/RouletteElement_Kind" )) )
					Child.GetComponent<UISprite>().spriteName = "CardClass_" + bpc.GetKind().ToString();

				if ( null != (Child = obj.transform.FindChild( "RouletteElement_CardGroup/RouletteElement_Grade" )) )
					Child.GetComponent<UISprite>().spriteName = "S_Grade_" + bpc.GetGrade().ToString();

				// The year is cut to its last two digits, so 2015 gives "15' " before the name.
				if ( null != (Child = obj.transform.FindChild( "RouletteElement_CardGroup/RouletteElement_Name" )) )
					Child.GetComponent<UILabel>().text = string.Format( "{0}' {1}", bpc.GetYear().ToString().Substring(2), bpc.GetName() );
			}

			obj.transform.localPosition = Roulette_Grid.transform.localPosition;
			obj.transform.parent = Roulette_Grid.transform;
			obj.transform.localScale = Vector3.one;

			Roulette_Grid.repositionNow = true;
		}

		uint nDummyValue;

		int nRouletteTicket_Gold	= LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_GOLD,		m_ItemTBL, out nDummyValue );
		int nRouletteTicket_Star	= LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_STAR,		m_ItemTBL, out nDummyValue );
		int nRouletteTicket_Mileage	= LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_MILEAGE,	m_ItemTBL, out nDummyValue );

		Roulette_Button_Count[0].text = nRouletteTicket_Gold.ToString();
		Roulette_Button_Count[1].text = nRouletteTicket_Star.ToString();
		Roulette_Button_Count[2].text = nRouletteTicket_Mileage.ToString();
	}

	/// <summary>
	/// Shows the roulette result. A previous result object is destroyed, a new one is placed under
	/// "UI Root", the prize goes on card point 10, and the other 13 points get distinct random
	/// slots from m_RouletteItemList as decoys.
	/// </summary>
	void RouletteEffectPopup( byte btItemType, int nItemCode, int nItemCount, int nSlotIndex )
	{
		if ( null != m_Eff_Roulette_ALL )
		{
			Destroy( m_Eff_Roulette_ALL );
		}

		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_ITEM_LUCKYBOX );

		m_Eff_Roulette_ALL = Instantiate( Eff_Roulette_ALL ) as GameObject;
		GameObject GoUIRoot = GameObject.Find( "UI Root" );

		m_Eff_Roulette_ALL.transform.localPosition = Vector3.zero;
		m_Eff_Roulette_ALL.transform.parent = GoUIRoot.transform;
		m_Eff_Roulette_ALL.transform.localScale = Vector3.one;

		m_fRouletteEffectTime = Time.time;

		Transform Child = null;

		// Template for item rewards inside the effect prefab; each item slot gets a clone of it.
		GameObject GoRouletteItemBg = m_Eff_Roulette_ALL.transform.FindChild("Eff_Roulette_ItemBG").gameObject;

		if ( null != (Child = m_Eff_Roulette_ALL.transform.FindChild("EVENT_BG")) )
		{
			EventDelegate onBgClick = new EventDelegate(this, "CloseRouletteEffect");
			EventDelegate.Add(Child.GetComponent<UIButton>().onClick, onBgClick);
		}

		// Card face template loaded from Resources; clones are parented to points and the template
		// itself is destroyed at the end.
		GameObject GoCardFront = Instantiate(Resources.Load( "UI/PlayerCard/PlayerCard_Front" )) as GameObject;

		GameObject[] CardPoint = new GameObject[14];
		Transform Group_B = m_Eff_Roulette_ALL.transform.FindChild("Eff_Roulette_Object/Group_B");
		Transform Group_C = m_Eff_Roulette_ALL.transform.FindChild("Eff_Roulette_Object/Group_C");

		// Points are children named by their 1-based number with three digits: index 0 finds "001"
		// under Group_B and index 13 finds "014" under Group_C.
		for( int i = 0; i < 14; i++ )
		{
			if( i < 7 ) Child = Group_B; else Child = Group_C; //0~6 : Group_B, 7~13 : Group_C 해당.

			Debug.Log ( ((Child as Transform).name) + " " + string.Format( "{0:D3}", (i+1) ) );
			CardPoint[i] = Child.transform.FindChild( string.Format( "{0:D3}", (i+1) ) ).gameObject;
		}

		// Slot indices already placed; only an item prize adds its own slot here, so a card
		// prize's slot can also be drawn as a decoy.
		List<int> tmpRouletteItemNumber = new List<int>();

		//아이템일때.
		if ( btItemType == 0 )
		{
			ItemInfo itemInfo = null;
			if ( m_ItemTBL.FindFromTBL ( (uint) nItemCode, out itemInfo ) == true )
			{
				GameObject Tmp_GoRouletteItemBg = Instantiate( GoRouletteItemBg ) as GameObject;

				string strFileName = "Texture" + "/" + itemInfo.ItemIcon;
				string strPureFileName = System.IO.Path.GetFileName( strFileName);
				string strBundleName = "AssetBundle_Texture_Icon_" + strPureFileName;

				Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2( strBundleName, strFileName, true ) as Texture2D;

				if( null != tex )
				{
					if( null != (Child = Tmp_GoRouletteItemBg.transform.FindChild("ITEM")) )
						Child.GetComponent<UITexture>().mainTexture = tex;
				}

				if( null != (Child = Tmp_GoRouletteItemBg.transform.FindChild("ITEM_Name")) )
					Child.GetComponent<UILabel>().text = string.Format( "{0} x {1}", itemInfo.ItemName,  nItemCount );

				Tmp_GoRouletteItemBg.transform.position = CardPoint[10].transform.position;
				Tmp_GoRouletteItemBg.transform.parent = CardPoint[10].transform;
				Tmp_GoRouletteItemBg.transform.localScale = new Vector3( 0.7f, 0.7f, 1.0f );

				tmpRouletteItemNumber.Add( nSlotIndex );
			}
			else
				Debug.LogError( "Failed Find : " + nItemCode );
		}
		else
		{
			BPlayerCardBaseInfo bpc = new BPlayerCardBaseInfo();
			bpc.initialize( (uint)nItemCode, true );

			GameObject Tmp_GoCardFront = Instantiate( GoCardFront ) as GameObject;

			PlayerCardDisplay2015.DisplayPlayerCard_Large( Tmp_GoCardFront, bpc );

			Tmp_GoCardFront.GetComponent<UIPanel>().depth = 21;
			Tmp_GoCardFront.transform.position = CardPoint[10].transform.position;
			Tmp_GoCardFront.transform.parent = CardPoint[10].transform;
			Tmp_GoCardFront.transform.localScale = new Vector3( 0.7f, 0.7f, 1.0f );
		}

		//룰렛 리스트 만들기
		int nPoint = 0;
		// Point 10 is skipped because the prize is already there; nPoint advances only when a
		// drawn key exists in the dictionary and has not been used.
		while ( nPoint < 14 )
		{
			if ( nPoint == 10 )
			{
				++nPoint;
				continue;
			}

			// Range(int, int) excludes the upper bound, so keys run from 1 to Count. Filling the
			// 13 slots needs at least 13 entries besides the prize with unique keys in that range.
			// With fewer, this loop never ends and the frame freezes.
			int nRand = UnityEngine.Random.Range( 1, m_RouletteItemList.Count + 1 );

			if ( tmpRouletteItemNumber.Contains( nRand ) == true )
			{
				continue;
			}
			else
			{
				RouletteItem rItem = null;
				// A key missing from the dictionary is simply drawn again.
				if ( true == m_RouletteItemList.TryGetValue( nRand, out rItem ) )
				{
					if ( rItem.btItemType == 0 )
					{
						ItemInfo itemInfo = null;
						if ( m_ItemTBL.FindFromTBL ( (uint) rItem.nItemCode, out itemInfo ) == true )
						{
							GameObject Tmp_GoRouletteItemBg = Instantiate( GoRouletteItemBg ) as GameObject;

							string strFileName = "Texture" + "/" + itemInfo.ItemIcon;
							string strPureFileName = System.IO.Path.GetFileName( strFileName);
							string strBundleName = "AssetBundle_Texture_Icon_" + strPureFileName;
							
							Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2( strBundleName, strFileName, true ) as Texture2D;
							
							if( tex != (Texture2D)null )
							{
								if( null != (Child = Tmp_GoRouletteItemBg.transform.FindChild("ITEM")) )
									Child.GetComponent<UITexture>().mainTexture = tex;
							}

							if( null != (Child = Tmp_GoRouletteItemBg.transform.FindChild("ITEM_Name")) )
								Child.GetComponent<UILabel>().text = string.Format( "{0} x {1}", itemInfo.ItemName,  rItem.nItemCount );

							Tmp_GoRouletteItemBg.transform.position = CardPoint[nPoint].transform.position;
							Tmp_GoRouletteItemBg.transform.parent = CardPoint[nPoint].transform;
							Tmp_GoRouletteItemBg.transform.localScale = new Vector3( 0.7f, 0.7f, 1.0f );

						}
						else
							Debug.LogError( "Failed Find : " + nItemCode );
					}
					else
					{
						BPlayerCardBaseInfo bpc = new BPlayerCardBaseInfo();
						bpc.initialize( (uint)rItem.nItemCode, true );
						
						GameObject Tmp_GoCardFront = Instantiate( GoCardFront ) as GameObject;

						PlayerCardDisplay2015.DisplayPlayerCard_Large( Tmp_GoCardFront, bpc );

						Tmp_GoCardFront.GetComponent<UIPanel>().depth = 21;
						Tmp_GoCardFront.transform.position = CardPoint[nPoint].transform.position;
						Tmp_GoCardFront.transform.parent = CardPoint[nPoint].transform;
						Tmp_GoCardFront.transform.localScale = new Vector3( 0.7f, 0.7f, 1.0f );
					}

					tmpRouletteItemNumber.Add( nRand );
					++nPoint;
				}
			}
		}

		// Only the template is destroyed; the clones stay under their points.
		Destroy( GoCardFront );
	}

	/// <summary>
	/// Background click handler for the roulette result. Clicks within 7 s of the spawn are
	/// ignored: spawned at 100 s, a click at 105 s does nothing and one at 107.5 s destroys the
	/// effect.
	/// </summary>
	public void CloseRouletteEffect()
	{
		if( null == m_Eff_Roulette_ALL )
			return;

		if( (Time.time - m_fRouletteEffectTime) < 7.0f )
			return;

		m_fRouletteEffectTime = 0.0f;

		Destroy( m_Eff_Roulette_ALL );
	}

	/// <summary>
	/// Confirm handler: sends the ticket UID chosen by the last GachaRadidButton call.
	/// </summary>
	void GachaOkButton()
	{
		GameUI.ActiveOKCancelPopup( false );

		_REQ_ROULETTE_PURCHASE( m_nRouletteTicketUID );
	}

	/// <summary>
	/// Closes the roulette and opens the item page with the gold ticket's shop UID as jump target,
	/// so AddShopElementCoroutine selects its subcategory and opens its detail popup.
	/// </summary>
	void GoToShopBuyGoldRouletteTicket()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		GameUI.ActiveOKCancelPopup( false );

		m_nGachaTicketUID = 3300006u;
		UIShop_RoulettePopup.SetActive( false );
		LEVEL_MANAGER.SetShopJump( s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, (int)m_nGachaTicketUID );
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_ITEM );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_ITEM );
	}

	void GoToShopBuyStarRouletteTicket()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		GameUI.ActiveOKCancelPopup( false );

		m_nGachaTicketUID = 3300007u;
		UIShop_RoulettePopup.SetActive( false );
		LEVEL_MANAGER.SetShopJump( s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, (int)m_nGachaTicketUID );
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_ITEM );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_ITEM );
	}

	void GoToShopBuyMileageRouletteTicket()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		GameUI.ActiveOKCancelPopup( false );

		m_nGachaTicketUID = 3400003u;
		UIShop_RoulettePopup.SetActive( false );
		LEVEL_MANAGER.SetShopJump( s_LevelManager.JUMP_SHOP_CATEGORY.eJSC_FUNCTION, (int)m_nGachaTicketUID );
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_MILEAGE );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_MILEAGE );
	}

	/// <summary>
	/// Finds the pressed button's position in Roulette_Button: 0 is gold, 1 star and 2 mileage; a
	/// button not in the array is ignored.
	/// </summary>
	public void Button_SelectRoulette( UIButton button )
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		int nSelectedRouletteButton = -1;
		for ( int i = 0; i < Roulette_Button.Length; i++ )
		{
			if ( button == Roulette_Button[i] )
			{
				nSelectedRouletteButton = i;
				break;
			}
		}

		if ( nSelectedRouletteButton == -1 ) 
			return;
		
		switch ( nSelectedRouletteButton )
		{
			case 0 :
				GachaRadidButtonGold();
				break;
			case 1 :
				GachaRadidButtonStar();
				break;
			case 2 :
				GachaRadidButtonMileage();
				break;
		}
	}

	/// <summary>
	/// Counts gold roulette tickets and records one ticket's inventory UID in m_nRouletteTicketUID.
	/// With zero tickets it offers to go and buy one; otherwise it asks for confirmation naming the
	/// ticket, and GachaOkButton sends the spin.
	/// </summary>
	void GachaRadidButtonGold()
	{
		int nRouletteTicketItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_GOLD, m_ItemTBL, out m_nRouletteTicketUID );

		InvenData invenData = null;
		string strMessage = string.Empty;
		if( LEVEL_MANAGER.m_MyItemManager.FindInven( m_nRouletteTicketUID, out invenData ) == true )
		{
			ItemInfo itemInfo = null;
			if( m_ItemTBL.FindFromTBL( invenData.ItemUID, out itemInfo ) == true )
			{
				m_nGachaTicketUID = itemInfo.UID;
				strMessage = string.Format( "{0} 1장을 소모하여 룰렛을 돌리시겠습니까?", itemInfo.ItemName );
			}
		}

		// If the ticket's inventory or item entry cannot be found, the confirmation message stays
		// empty.
		if ( nRouletteTicketItemCount == 0 )
		{
			strMessage = "티켓이 부족합니다. 티켓 구매를 위해 이동하시겠습니까?";
			GameUI.ActiveOKCancelPopup( true, string.Empty, strMessage, this, "GoToShopBuyGoldRouletteTicket" );
		}
		else
			GameUI.ActiveOKCancelPopup( true, string.Empty, strMessage, this, "GachaOkButton" );
	}

	/// <summary>
	/// Star counterpart of GachaRadidButtonGold.
	/// </summary>
	void GachaRadidButtonStar()
	{
		int nRouletteTicketItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_STAR, m_ItemTBL, out m_nRouletteTicketUID );
		
		InvenData invenData = null;
		string strMessage = string.Empty;
		if( LEVEL_MANAGER.m_MyItemManager.FindInven( m_nRouletteTicketUID, out invenData ) == true )
		{
			ItemInfo itemInfo = null;
			if( m_ItemTBL.FindFromTBL( invenData.ItemUID, out itemInfo ) == true )
			{
				m_nGachaTicketUID = itemInfo.UID;
				strMessage = string.Format( "{0} 1장을 소모하여 룰렛을 돌리시겠습니까?", itemInfo.ItemName );
			}
		}

		if ( nRouletteTicketItemCount == 0 )
		{
			strMessage = "티켓이 부족합니다. 티켓 구매를 위해 이동하시겠습니까?";
			GameUI.ActiveOKCancelPopup( true, string.Empty, strMessage, this, "GoToShopBuyStarRouletteTicket" );
		}
		else
			GameUI.ActiveOKCancelPopup( true, string.Empty, strMessage, this, "GachaOkButton" );
	}

	/// <summary>
	/// Mileage counterpart of GachaRadidButtonGold; it does not set m_nGachaTicketUID.
	/// </summary>
	void GachaRadidButtonMileage()
	{
		int nRouletteTicketItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory( ItemInfo.E_EFFECT_CATEGORY.E_ROULETTE_TICKET_MILEAGE, m_ItemTBL, out m_nRouletteTicketUID );

		InvenData invenData = null;
		string strMessage = string.Empty;
		if( LEVEL_MANAGER.m_MyItemManager.FindInven( m_nRouletteTicketUID, out invenData ) == true )
		{
			ItemInfo itemInfo = null;
			if( m_ItemTBL.FindFromTBL( invenData.ItemUID, out itemInfo ) == true )
			{
				strMessage = string.Format( "{0} 1장을 소모하여 룰렛을 돌리시겠습니까?", itemInfo.ItemName );
			}
		}

		if ( nRouletteTicketItemCount == 0 )
		{
			strMessage = "티켓이 부족합니다. 티켓 구매를 위해 이동하시겠습니까?";
			GameUI.ActiveOKCancelPopup( true, string.Empty, strMessage, this, "GoToShopBuyMileageRouletteTicket" );
		}
		else
			GameUI.ActiveOKCancelPopup( true, string.Empty, strMessage, this, "GachaOkButton" );
	}
	#endregion RoulettePopup_Functions

	/// <summary>
	/// Loads a page with m_bClickedToggleButton set; AddShopItemList only starts the coroutine, so
	/// the flag is set just for the duration of that call.
	/// </summary>
	void ChangeShopPage( byte btPage )
	{
		m_bClickedToggleButton = true;
		AddShopItemList( btPage );
		m_bClickedToggleButton = false;
	}

	/// <summary>
	/// Checked by Button_Toggle_Main and Button_Toggle_PlayerCard to ignore tab clicks while it is
	/// set.
	/// </summary>
	private bool	m_bClickedToggleButton = false;
	/// <summary>
	/// Variant that waits one frame with the loading UI shown before loading the page, keeping the
	/// flag set across that frame.
	/// </summary>
	IEnumerator Coroutain_Button_Toggle( byte btPage )
	{
		m_bClickedToggleButton = true;

		GameUI.ActiveLoadingUI( true );
		yield return null;
		AddShopItemList( btPage );
		GameUI.ActiveLoadingUI( false );

		m_bClickedToggleButton = false;
	}
	
	/// <summary>
	/// Returns to the main page: shows the banner and hot-item group and empties the product table
	/// and sub-category grid; no products are loaded.
	/// </summary>
	public void Button_Toggle_Main()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if ( m_bClickedToggleButton == true )
			return;

		if( UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_MAIN ].value == false )
		{
			UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_MAIN ].value = true;
			return;
		}

		//이전에 쓴 값과 지금 쓰려는 값이 같으면 처리하지 않는다.
		if( m_btSelectPage == (byte)SHOP_CATEGORY.eSC_MAIN )
			return;

		GlobalUIManager.Instance.SetChangeTitleName( "상점" );

		m_btSelectPage = (byte)SHOP_CATEGORY.eSC_MAIN;

		UIShop_MainGroup.SetActive(true);

		UIShop_ScrollView.ResetScrollPosotion( 0.0f, 15.0f );
		Utility.ClearTableList( UIShop_Table );
		Utility.ClearGridList( UIShop_SubCategoryGrid );
		UIShop_InvenLabel.gameObject.SetActive( false );
		UIShop_InvenLabelBG.SetActive(false);

		if ( UIShop_VIPGroup.activeSelf == true )
			UIShop_VIPGroup.SetActive(false);

		UIShop_InvenLabel.gameObject.SetActive( false );

		m_bClickedToggleButton = false;
	}
	
	/// <summary>
	/// Tab handler: re-enables a tab the click switched off, ignores a click on the page already
	/// shown, then sets the title, resets to the first subcategory, rebuilds the sub-category
	/// buttons and loads the page. The other category tabs follow the same steps.
	/// </summary>
	public void Button_Toggle_PlayerCard()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_PLAYERCARD ].value == false )
		{
			UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_PLAYERCARD ].value = true;
			return;
		}

		//이전에 쓴 값과 지금 쓰려는 값이 같으면 처리하지 않는다.
		if( m_btSelectPage == (byte)SHOP_CATEGORY.eSC_PLAYERCARD )
			return;

		if ( m_bClickedToggleButton == true )
			return;

		GlobalUIManager.Instance.SetChangeTitleName( "상점 - 선수카드" );
		m_btSelectSubCategory = (byte)SHOP_SUBCATEGORY.eSSC_CATEGORY_1;
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_PLAYERCARD );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_PLAYERCARD );
	}
	
	public void Button_Toggle_Uniform()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_UNIFORM ].value == false )
		{
			UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_UNIFORM ].value = true;
			return;
		}

		//이전에 쓴 값과 지금 쓰려는 값이 같으면 처리하지 않는다.
		if( m_btSelectPage == (byte)SHOP_CATEGORY.eSC_UNIFORM )
			return;

		GlobalUIManager.Instance.SetChangeTitleName( "상점 - 유니폼" );
		m_btSelectSubCategory = (byte)SHOP_SUBCATEGORY.eSSC_CATEGORY_1;
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_UNIFORM );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_UNIFORM );
	}
	
	public void Button_Toggle_Item()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		if ( UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_ITEM ].value == false )
		{
			UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_ITEM ].value = true;
			return;
		}

		//이전에 쓴 값과 지금 쓰려는 값이 같으면 처리하지 않는다.
		if( m_btSelectPage == (byte)SHOP_CATEGORY.eSC_ITEM )
			return;

		GlobalUIManager.Instance.SetChangeTitleName( "상점 - 소모성 아이템" );
		m_btSelectSubCategory = (byte)SHOP_SUBCATEGORY.eSSC_CATEGORY_1;
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_ITEM );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_ITEM );
	}
	
	public void Button_Toggle_Promotion()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if ( UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_PROMOTION ].value == false )
		{
			UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_PROMOTION ].value = true;
			return;
		}

		//이전에 쓴 값과 지금 쓰려는 값이 같으면 처리하지 않는다.
		if( m_btSelectPage == (byte)SHOP_CATEGORY.eSC_PROMOTION )
			return;
		
		GlobalUIManager.Instance.SetChangeTitleName( "상점 - 육성아이템" );
		m_btSelectSubCategory = (byte)SHOP_SUBCATEGORY.eSSC_CATEGORY_1;
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_PROMOTION );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_PROMOTION );
	}
	
	public void Button_Toggle_VIP()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_MILEAGE ].value == false )
		{
			UI_BottomToggle[ (byte)SHOP_CATEGORY.eSC_MILEAGE ].value = true;
			return;
		}

		//이전에 쓴 값과 지금 쓰려는 값이 같으면 처리하지 않는다.
		if( m_btSelectPage == (byte)SHOP_CATEGORY.eSC_MILEAGE )
			return;
		
		GlobalUIManager.Instance.SetChangeTitleName( "상점 - VIP상점" );
		m_btSelectSubCategory = (byte)SHOP_SUBCATEGORY.eSSC_CATEGORY_1;
		IniSubCategory( (byte)SHOP_CATEGORY.eSC_MILEAGE );
		ChangeShopPage( (byte)SHOP_CATEGORY.eSC_MILEAGE );
	}
	
	/// <summary>
	/// Re-enables a toggle the click switched off, then selects subcategory position + 1 and
	/// reloads the current page; a toggle not in m_SubCategoryList does nothing.
	/// </summary>
	public void Button_Toggle_SubCategory( UIToggle toggle )
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( toggle.value == false )
		{
			toggle.value = true;
			return;
		}

		for( byte i=0; (byte)m_SubCategoryList.Count > i ; i++ )
		{
			if( toggle == m_SubCategoryList[i] )
			{
				m_btSelectSubCategory = (byte)(i+1);
				ChangeShopPage( m_btSelectPage );
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Ignored during a card purchase so the scene is not left with the reveal pending.
	/// </summary>
	public void Button_TeamManagementScene()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( m_bIsPlayingCardEffect == true )
			return;
		
		LEVEL_MANAGER.PushScene( GameScene.TeamManagementScene, false );
	}

	#region TopBanner	

	/// <summary>
	/// ShopUID 0 marks a banner without a product. Otherwise the product's category is used both as
	/// the jump category and as the page to open, and the banner's shop UID as the jump target.
	/// </summary>
	public void Button_Banner( ShopBannerElement bannerObj )
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		if ( bannerObj.m_ShopUID == 0u )
			return;

		BShopTBL shopTbl = GlobalData.GetTable( TBL_NAME.eTN_SHOP_TBL ) as BShopTBL;
		ShopProductInfo shopInfo = null;

		shopTbl.GetShopData( bannerObj.m_ShopUID, out shopInfo );

		if ( shopInfo != null )
		{
			LEVEL_MANAGER.SetShopJump( (s_LevelManager.JUMP_SHOP_CATEGORY)shopInfo.Category, (int)bannerObj.m_ShopUID );
			AddShopItemList( shopInfo.Category );
		}
	}

	#endregion

	#region RecPop_Functions
	public void Button_RecommendOpenPopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );

		UIShop_RecommendPopup.SetActive( true );
	}

	public void Button_RecommendClosePopup()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );

		UIShop_RecommendPopup.SetActive( false );
	}

	/// <summary>
	/// Opens the page of hot item entry 0 with that item as jump target; Button_HotItem2 and 3 use
	/// entries 1 and 2, and the list must have that many entries.
	/// </summary>
	public void Button_HotItem1()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );

		if ( m_HotItemInfo != null )
		{
			LEVEL_MANAGER.SetShopJump( (s_LevelManager.JUMP_SHOP_CATEGORY)m_HotItemInfo[0].nCategory, (int)m_HotItemInfo[0].itemUID );
			AddShopItemList( (byte)m_HotItemInfo[0].nCategory );
		}
	}

	public void Button_HotItem2()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );

		if ( m_HotItemInfo != null )
		{
			LEVEL_MANAGER.SetShopJump( (s_LevelManager.JUMP_SHOP_CATEGORY)m_HotItemInfo[1].nCategory, (int)m_HotItemInfo[1].itemUID );
			AddShopItemList( (byte)m_HotItemInfo[1].nCategory );
		}
	}

	public void Button_HotItem3()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );

		if ( m_HotItemInfo != null )
		{
			LEVEL_MANAGER.SetShopJump( (s_LevelManager.JUMP_SHOP_CATEGORY)m_HotItemInfo[2].nCategory, (int)m_HotItemInfo[2].itemUID );
			AddShopItemList( (byte)m_HotItemInfo[2].nCategory );
		}
	}
	#endregion RecPop_Functions

	#region Roulette_Function
	/// <summary>
	/// The popup opens when the info reply arrives.
	/// </summary>
	public void Button_Roulette()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_OPEN_POPUP );

		_REQ_ROULETTE_INFO();
	}

	public void Button_Roulette_Close()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );

		UIShop_RoulettePopup.SetActive( false );
	}
	#endregion Roulette_Function


	#region OfferwallMethod
	//무료 별 받기(오퍼월)

	public void Button_FreeStar()
	{
		// Opens the offerwall promotion through the promotion module.
		HiveModuleDelegate.PromotionShow("offerwall", true);
	}

	#endregion OfferwallMethod

	/// <summary>
	/// On-screen back button; ignored during a card purchase, otherwise passes the request to
	/// GlobalData.onBackButton.
	/// </summary>
	public void	BackButtonClick()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PREV );

		if( m_bIsPlayingCardEffect == true )
			return;

		GlobalData.onBackButton( true );
	}

	/// <summary>
	/// Tier button handler: re-enables a toggle the click switched off, then redraws the popup for
	/// the eSEC_GOLD tier without rebuilding the tier buttons. SelectItem_DetailPopup1 and 2 do the
	/// same for eSEC_CRYSTAL and eSEC_STAR.
	/// </summary>
	public void SelectItem_DetailPopup0()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( m_ItemToggle_DetailPopupList[ (byte)SHOP_ELEMENT_CURRENCY.eSEC_GOLD ].value == false )
		{
			m_ItemToggle_DetailPopupList[ (byte)SHOP_ELEMENT_CURRENCY.eSEC_GOLD ].value = true;
			return;
		}

		m_btSelectProductIndex = (byte)SHOP_ELEMENT_CURRENCY.eSEC_GOLD;
		ShopShopItem_DetailPopup( m_SelectProduct, m_btSelectProductIndex, false );
	}
	
	public void SelectItem_DetailPopup1()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( m_ItemToggle_DetailPopupList[ (byte)SHOP_ELEMENT_CURRENCY.eSEC_CRYSTAL ].value == false )
		{
			m_ItemToggle_DetailPopupList[ (byte)SHOP_ELEMENT_CURRENCY.eSEC_CRYSTAL ].value = true;
			return;
		}

		m_btSelectProductIndex = (byte)SHOP_ELEMENT_CURRENCY.eSEC_CRYSTAL;
		ShopShopItem_DetailPopup( m_SelectProduct, m_btSelectProductIndex, false );
	}
	
	public void SelectItem_DetailPopup2()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );

		if( m_ItemToggle_DetailPopupList[ (byte)SHOP_ELEMENT_CURRENCY.eSEC_STAR ].value == false )
		{
			m_ItemToggle_DetailPopupList[ (byte)SHOP_ELEMENT_CURRENCY.eSEC_STAR ].value = true;
			return;
		}

		m_btSelectProductIndex = (byte)SHOP_ELEMENT_CURRENCY.eSEC_STAR;
		ShopShopItem_DetailPopup( m_SelectProduct, m_btSelectProductIndex, false );
	}
	
	/// <summary>
	/// Writes the inventory label as "{label} (a/b) {label} (c/d)": the pitcher last slot index and
	/// pitcher card count, then the batter pair, so 40 and 35 for pitchers give "(40/35)".
	/// </summary>
	public void UpdateMyCardCount()
	{
		int pitcherLastIdx = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
		int batterLastIdx = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
		
		int pitcherCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount( PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER );
		int batterCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount( PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER );
		
		UIShop_InvenLabel.text = string.Format( "{0}  ({1}/{2}) {3} ({4}/{5})", 
		                                       BCommonStringTBL.GetStringG(220785), // 보유한 내 인벤환황 : 
		                                       pitcherLastIdx.ToString(), 
		                                       pitcherCount.ToString(),
		                                       BCommonStringTBL.GetStringG(220786),
		                                       batterLastIdx.ToString(),
		                                       batterCount.ToString() );

	}

	/// <summary>
	/// All-open button. When every card is already open it only hides itself; otherwise it plays
	/// the five-card sound for fewer than 6 cards and the ten-card sound for 6 or more, starts the
	/// reveal that Update drives and shows the touch hint.
	/// </summary>
	public void Button_AllOpendCard()
	{
		if ( m_btCurResultOpenCount == m_btResultCount )
		{
			m_Eff_B_AllOpenButton.SetActive( false );
			return;
		}

		if ( m_btResultCount < 6 )
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_5 );
		else
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_10 );

		m_bAllOpenCard = true;
		m_Eff_B_AllOpenButton.SetActive( false );
		m_Eff_B_Item_BoxAll.transform.FindChild("Eff_B_CardOpen_BG/touch_text").localScale = Vector3.one;
	}

	/// <summary>
	/// Called each frame while m_bAllOpenCard is set. Every 0.2 s it increments
	/// m_btCurResultOpenCount and opens the first column whose top card i or bottom card i + 5 is
	/// still hidden; the reveal ends and the close group shows once the counter exceeds
	/// m_btResultCount.
	/// </summary>
	public void AllOpenCardEffect()
	{
		if ( m_btCurResultOpenCount > m_btResultCount )
		{
			m_bAllOpenCard = false;
			m_Eff_B_CloseButtonGroup.SetActive(true);
		}
		else
		{
			m_fAllOpenCard_Time += Time.deltaTime;

			if ( m_fAllOpenCard_Time >= 0.2f )
			{
				m_fAllOpenCard_Time = 0.0f;
				// The counter rises once per tick whether the tick opens two cards, one or none.
				// With 3 cards, ticks 1 to 3 open cards 0 to 2, the close group appears when the
				// counter reaches 3, and tick 4 ends the reveal.
				m_btCurResultOpenCount++;

				//한줄씩 하는거니까.. for문 돌리지 말구 강제로 출력해주자..
				for ( int i = 0; i < 5; i++ )
				{
					// Cards are laid out in rows of five, so i and i + 5 are the same column; a
					// hidden card is recognised by its zero scale.
					if ( EffCard_OpenList.Count >= i+1 && EffCard_OpenList[i].transform.localScale == Vector3.zero )
					{
						EffCard_OpenList[i].transform.localScale = new Vector3( 0.7f, 0.7f, 0.7f );

						Transform Child = EffCard_OpenList[i].transform.FindChild("Eff_B_CardOpen_Multiple");
						Child.GetComponent<Animation>().Play();

						Child = EffCard_OpenList[i].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");

						// Switching the active rare effect off and on restarts it.
						if ( null != Child && Child.gameObject.activeSelf == true )
						{
							Child.gameObject.SetActive(false);
							Child.gameObject.SetActive(true);
						}

						EffCard_BackList[i].SetActive( false );

						if ( m_btCurResultOpenCount == m_btResultCount )
						{
							m_Eff_B_CloseButtonGroup.SetActive( true );
							m_Eff_B_AllOpenButton.SetActive( false );
						}

						// The card below in the same column opens in the same tick.
						if ( EffCard_OpenList.Count >= i+6 && EffCard_OpenList[i+5].transform.localScale == Vector3.zero )
						{
							EffCard_OpenList[i+5].transform.localScale = new Vector3( 0.7f, 0.7f, 0.7f );

							Child = EffCard_OpenList[i+5].transform.FindChild("Eff_B_CardOpen_Multiple");
							Child.GetComponent<Animation>().Play();

							Child = EffCard_OpenList[i+5].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");
							if ( null != Child  && Child.gameObject.activeSelf == true )
							{
								Child.gameObject.SetActive(false);
								Child.gameObject.SetActive(true);
							}

							EffCard_BackList[i+5].SetActive( false );
						}

						break;
					}
					else if( EffCard_OpenList.Count >= i+6 && EffCard_OpenList[i+5].transform.localScale == Vector3.zero )
					{
						EffCard_OpenList[i+5].transform.localScale = new Vector3( 0.7f, 0.7f, 0.7f );
						
						Transform Child = EffCard_OpenList[i+5].transform.FindChild("Eff_B_CardOpen_Multiple");
						Child.GetComponent<Animation>().Play();
						
						Child = EffCard_OpenList[i+5].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");
						
						if( null != Child && Child.gameObject.activeSelf == true )
						{
							Child.gameObject.SetActive(false);
							Child.gameObject.SetActive(true);
						}
						
						EffCard_BackList[i+5].SetActive( false );
						
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Opens one card by index when its back is clicked, unless the timed all-open reveal is
	/// running. When the open count reaches the total, the touch hint and close group are shown and
	/// the all-open button is hidden.
	/// </summary>
	public void Select_EffectCardBack( int nIndex )
	{
		//모두 오픈 카드 처리중이면 리턴.
		if ( m_bAllOpenCard == true )
			return;

		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_1 );

		EffCard_OpenList[nIndex].transform.localScale = new Vector3( 0.7f, 0.7f, 0.7f );

		Transform Child = EffCard_OpenList[nIndex].transform.FindChild("Eff_B_CardOpen_Multiple");
		Child.GetComponent<Animation>().Play();

		Child = EffCard_OpenList[nIndex].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");

		if ( null != Child && Child.gameObject.activeSelf == true )
		{
			Child.gameObject.SetActive( false );
			Child.gameObject.SetActive( true );
		}

		EffCard_BackList[nIndex].SetActive( false );

		m_btCurResultOpenCount++;

		if ( m_btCurResultOpenCount == m_btResultCount )
		{
			m_Eff_B_Item_BoxAll.transform.FindChild("Eff_B_CardOpen_BG/touch_text").localScale = Vector3.one;
			m_Eff_B_CloseButtonGroup.SetActive( true );
			m_Eff_B_AllOpenButton.SetActive( false );
		}
	}

	/// <summary>
	/// Parameterless wrappers so each card back's EventDelegate, which is bound by method name, can
	/// pass its index.
	/// </summary>
	public void Select_EffectCardBack0()
	{
		Select_EffectCardBack(0);
	}

	public void Select_EffectCardBack1()
	{
		Select_EffectCardBack(1);
	}

	public void Select_EffectCardBack2()
	{
		Select_EffectCardBack(2);
	}

	public void Select_EffectCardBack3()
	{
		Select_EffectCardBack(3);
	}

	public void Select_EffectCardBack4()
	{
		Select_EffectCardBack(4);
	}

	public void Select_EffectCardBack5()
	{
		Select_EffectCardBack(5);
	}

	public void Select_EffectCardBack6()
	{
		Select_EffectCardBack(6);
	}

	public void Select_EffectCardBack7()
	{
		Select_EffectCardBack(7);
	}

	public void Select_EffectCardBack8()
	{
		Select_EffectCardBack(8);
	}

	public void Select_EffectCardBack9()
	{
		Select_EffectCardBack(9);
	}

	public void CloseTween( GameObject tweenObj )
	{
	}
	/// <summary>
	/// Scrolls the product table so a clicked element is in view. A middle element at index i
	/// scrolls by -180 × (i - 1) - 80, so index 3 gives -440; the last element scrolls to -2780,
	/// and the first element or an object not in the table leaves the view alone.
	/// </summary>
	public void RepositionClickButton( GameObject buttonObj )
	{
		List<Transform> gridData = UIShop_Table.GetChildList();
		
		int nClickIndex = -1;
		for ( int i = 0; i < gridData.Count; i++ )
		{
			if ( gridData[i].gameObject == buttonObj )
			{
				nClickIndex = i;
				break;
			}
			
		}
		if ( nClickIndex != -1 && nClickIndex != 0 && nClickIndex != gridData.Count - 1 )
		{
			int nJumpIndex = nClickIndex - 1;
			UIShop_ScrollView.transform.localPosition = new Vector3( 0.0f, 15.0f, 0.0f );
			UIShop_ScrollView.ResetScrollPosotion( 0.0f, 15.0f );
			UIShop_ScrollView.SetScrollPosotionRelative( -180 * nJumpIndex - 80, 0.0f );
		}
		else if ( nClickIndex == gridData.Count - 1 )
		{
			UIShop_ScrollView.transform.localPosition = new Vector3( 0.0f, 15.0f, 0.0f );
			UIShop_ScrollView.ResetScrollPosotion( 0.0f, 15.0f );
			UIShop_ScrollView.SetScrollPosotionRelative( -2780, 0.0f );
		}
	}

	/// <summary>
	/// Scrolls by the element background width times the element's index, negated; an object not
	/// found counts as index 0 and causes no movement. A width of 180 and index 4 give -720.
	/// </summary>
	public void SetPivotShopElement( GameObject shopElementObj )
	{
		List<Transform> gridData = UIShop_Table.GetChildList();

		int nClickIndex = 0;
		for ( int i = 0; i < gridData.Count; i++ )
		{
			if ( gridData[i].gameObject == shopElementObj )
			{
				nClickIndex = i;
				break;
			}
		}

		float fOffset = UIShopElement.transform.FindChild("UIShopElement_BG").GetComponent<UISprite>().localSize.x;
		fOffset = fOffset * -1.0f;

		UIShop_ScrollView.SetScrollPosotionRelative( fOffset * nClickIndex, 0.0f );
	}

	/// <summary>
	/// Same offset rule as SetPivotShopElement, applied to a known index such as a jump target's
	/// position among regular products.
	/// </summary>
	void JumpToItemIndex( int nItemIndex )
	{
		float fOffset = UIShopElement.transform.FindChild("UIShopElement_BG").GetComponent<UISprite>().localSize.x;
		fOffset = fOffset * -1.0f;

		UIShop_ScrollView.SetScrollPosotionRelative( fOffset * nItemIndex, 0.0f );
	}

	public void ResetShopScrollView()
	{
		UIShop_ScrollView.UpdatePosition();
	}

	/// <summary>
	/// Banner images load asynchronously in DownloadBannerTexture.
	/// </summary>
	void InitShopBanner()
	{
		StartCoroutine( DownloadBannerTexture() );
	}

    /// <summary>
    /// Downloads each banner image in turn from the texture name stored in the shop main table,
    /// adds a ShopBannerElement carrying the banner and shop UIDs, and hides the loading marker
    /// after the last one.
    /// </summary>
    IEnumerator DownloadBannerTexture()
    {
        BShopMainTBL shopMainTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_MAIN_TBL) as BShopMainTBL;
        Dictionary<uint, BShopMainData> shopMainList = shopMainTBL.GetShopDataList();

        foreach (KeyValuePair<uint, BShopMainData> kv in shopMainList)
        {
            WWW www = new WWW(kv.Value.m_TextureName);

            // Yielding the WWW suspends the coroutine until the request finishes, so isDone is
            // true afterwards whether or not the request succeeded.
            yield return www;

            if (www.isDone)
            {
                GameObject bannerObj = Instantiate(UIShop_Banner_Element) as GameObject;

                bannerObj.GetComponent<ShopBannerElement>().m_UID = kv.Value.m_UID;
                bannerObj.GetComponent<ShopBannerElement>().m_ShopUID = kv.Value.m_ShopUID;

                Texture2D bannerTexture = null;

                // Cached by shop UID; when the key is already present, the new download is dropped
                // and the cached texture is used.
                if (m_TextureList.TryGetValue((int)kv.Value.m_ShopUID, out bannerTexture) == false)
                {
                    bannerTexture = www.texture;
                    m_TextureList.Add( (int)kv.Value.m_ShopUID, bannerTexture);
                }

                bannerObj.transform.FindChild("Banner_Texture").GetComponent<UITexture>().mainTexture = bannerTexture;

                bannerObj.transform.localPosition = MainGroup_Banner_Grid.transform.localPosition;
                bannerObj.transform.parent = MainGroup_Banner_Grid.transform;
                bannerObj.transform.localScale = Vector3.one;

                MainGroup_Banner_Grid.repositionNow = true;
            }
        }

        MainGroup_Loading.SetActive( false );
    }

	/// <summary>
	/// Discards its message.
	/// </summary>
	private void DebugLog(string str)
	{
	}
}
