/*
 * Bridges the socket layer and the game: it owns a GameNetworkManager, a PacketWriter and a
 * PacketReader, and turns incoming packets into game-state changes, popups and scene changes.
 * Start builds those objects, but SetDataManager and SetInterface must run before any packet
 * arrives, because the handlers dereference LEVEL_MANAGER and m_Interface. Every frame, Update
 * pumps the network manager, sends a heartbeat once the connection is complete and the 5-second
 * deadline has passed, and releases a stuck send lock. When the link drops, OnDisconnect starts a
 * reconnect loop: ReConnect, then OnConnect sends the reconnect request, and the server's answer
 * either restores the session or sends the player to LogoScene.
 */
using UnityEngine;
using System.Net.Sockets;

/// <summary>
/// Registered with the network manager through SetNetDelegate(this), so connection events and
/// received packets are called back into this object.
/// </summary>
public class s_NetManager : MonoBehaviour, INetworkExtend {

	[HideInInspector]
	public GameNetworkManager m_NetworkManager;
	[HideInInspector]
	public PacketWriter m_Writer;
	[HideInInspector]
	public PacketReader m_Reader;

	/// <summary>
	/// Chooses what OnConnect does after a socket connects; it is switched to GSERVER when the
	/// login server hands over a game server address.
	/// </summary>
	private SERVER_TYPE m_sType;
	private INetwork	m_Interface;				// Callback Interface
	private bool 		m_bConnect;					// 접속 체크
	private bool		m_bConnectFail;				// 접속 실패
	/// <summary>
	/// True while a reconnect is in progress: set by OnDisconnect and cleared by OnConnect, by the
	/// reconnect answer, or by MoveNextScene.
	/// </summary>
	private bool 		m_bReConnect;				// 재접속?
	private bool		m_bReConnectFail_GotoLogo;	// 재접속 실패
	/// <summary>
	/// Counts failed reconnect attempts in OnReDisconnect; OnDisconnect and MoveNextScene reset it
	/// to 0.
	/// </summary>
	private int 		m_nConnectCount;			// 접속 시도 카운터
	/// <summary>
	/// An absolute realtimeSinceStartup deadline. Each send, connect and heartbeat pushes it 5
	/// seconds ahead, so heartbeats only go out after 5 idle seconds.
	/// </summary>
	private float		m_fHeartBeat;				// 하트 비트
	private float		m_fNow;						// 현재 시간
	
	private s_LevelManager LEVEL_MANAGER;			// 게임 데이터 클래스 포인터

	/// <summary>
	/// Filled from NETCONNECT_RESULT; OnDisconnect copies it into m_ReConnectConIndex so the
	/// reconnect request can name the old session.
	/// </summary>
	private uint 		m_ConIndex;
	private uint 		m_ReConnectConIndex;
	private int 		m_nPayLoad;
	
	// Packet Send Lock
	private bool 		m_bSendPacketLock;
	/// <summary>
	/// Seconds the send lock has been held, accumulated in Update and reset by SetPacketLock.
	/// </summary>
	private float 		m_fLockTime;

	// 결제 결과
	private byte		m_btPayResult = 1;

	void Start() {

		Initialize();
	}
	
	/// <summary>
	/// If GameNetworkManager.Initialize fails, this returns before the writer and reader are
	/// created, so m_Writer and m_Reader stay null.
	/// </summary>
	private bool Initialize() {
		
		m_NetworkManager = new GameNetworkManager();
		if( !m_NetworkManager.Initialize() ) {
			return false;
		}
		// 콜백 인터페이스 설정
		m_NetworkManager.SetNetDelegate(this);
		
		m_Writer = new PacketWriter();
		m_Writer.SetNetworkManager(m_NetworkManager);
		m_Reader = new PacketReader();

		// The first heartbeat is due 5 seconds after initialization; for example, initialized at
		// 12.0 gives a deadline of 17.0.
		m_fHeartBeat = Time.realtimeSinceStartup+ 5f;
		m_fNow = Time.realtimeSinceStartup;
		
		return true;
	}
	
	/// <summary>
	/// Also hands this manager to the mission manager so it can send its own packets.
	/// </summary>
	public void SetDataManager( s_LevelManager lv ) {

		LEVEL_MANAGER = lv;
		LEVEL_MANAGER.m_MissionManager.SetNetworkManager(this);
	}

	/// <summary>
	/// Swapping the receiver clears the send lock, so a lock left by the previous receiver does not
	/// carry over.
	/// </summary>
	public void SetInterface( INetwork Interface ) {

		m_bSendPacketLock = false;
		m_Interface = Interface;
	}

	/// <summary>
	/// Passes 7000 to ConnectWithCallBack and records a failed attempt in m_bConnectFail. If the
	/// socket is already connected, it returns true without reconnecting.
	/// </summary>
	public bool ConnectServer() {
		
		if( false == m_NetworkManager.isConnected() ) {
			
			//접속 하면 OnConnect() 불림

			bool result = m_NetworkManager.ConnectWithCallBack(7000);
			if(!result)
				m_bConnectFail = true;
			return result;
		}
		// 비정상 접속이다~!!!
		return true;
	}
	
	public bool IsConnected() {
		
		if( null == m_NetworkManager ) {
			return false;
		}
		return m_NetworkManager.isConnected();
	}
	
	/// <summary>
	/// Returns false when the network manager was never created; otherwise it forwards the select
	/// mode to the manager's check.
	/// </summary>
	public bool ConnectCheck( SelectMode socket ) {
		
		if( null == m_NetworkManager ) {
			return false;
		}
		return m_NetworkManager.ConnectCheck(socket);
	}
	

	// 인터넷이 접속 상태인가..?
	public bool IsConnect() {
	
		// Forwards to IsConnected, a different method from the isConnected used by IsConnected
		// above; both wrappers return false without a manager.
		if( null == m_NetworkManager ) {
			return false;
		}
		return m_NetworkManager.IsConnected();
	}
	
	// 서버에 패킷을 보냈니..???
	// 아직 안보냈으면 그안에 있는 변수는 쓰레기 값이다....
	public bool IsConnectComplete() {
	
		// Connect-complete is set only after NETCONNECT_RESULT or a successful reconnect answer.
		if( null == m_NetworkManager ) {
			return false;
		}
		return m_NetworkManager.IsConnectComplete();
	}

	public PacketWriter  Write {
		
		set { m_Writer = value;}
		get { return m_Writer; }
	}
	
	public PacketReader  Read {
		
		set { m_Reader = value;}
		get { return m_Reader; }
	}
	
	public bool GetPacketLock() {

		return m_bSendPacketLock;
	}

	/// <summary>
	/// Restarts the 4-second timeout. The lock is also released by SetInterface and by the default
	/// branch of OnReceivePacket when a reply is forwarded.
	/// </summary>
	public void SetPacketLock() {

		m_fLockTime = 0.0f;
		m_bSendPacketLock = true;
	}
	
	void Update () {

		// Packet Lock
		if( m_bSendPacketLock ) {

			// Measured in accumulated frame time, so a lock with no reply is released after
			// roughly 4 seconds and logged as an error.
			m_fLockTime += Time.smoothDeltaTime;
			if(m_fLockTime > 4f)
			{
				m_bSendPacketLock = false;
				Debug.LogError("Packet Lock is Time over!!");
			}
		}

		m_fNow = Time.realtimeSinceStartup;
		
		if( null != m_NetworkManager ) {

			m_NetworkManager.Update();
			
			// 서버에 접속해 있을 경우 
			if( m_NetworkManager.IsConnectComplete() ){
	
				// Heartbeats go out only after connect-complete. For example, with now at 20.3 and
				// a deadline of 20.0, one is sent and the deadline becomes 25.3.
				if( m_fHeartBeat < m_fNow ) {

					m_fHeartBeat = m_fNow + 5f;
					_HEART_BEAT();
				}
			}

		}

		// OnReDisconnect clears m_bConnect once retries run out; with a reconnect still flagged,
		// this gives up and loads LogoScene.
		if( m_bReConnect && !m_bConnect ) {
			
			m_bReConnect = false;
			GameUI.ActiveLoadingUI(false);
			MoveNextScene();
		}
	}

	# region 접속 처리
	
	public void Disconnect() {
		
		if( null != m_NetworkManager ) {
			m_NetworkManager.Disconnect();
		}
	}

	/// <summary>
	/// Acts only on a live socket. It clears the manager's connected flag before disconnecting,
	/// then calls OnDisconnect directly, which starts the reconnect loop.
	/// </summary>
	public void DisconnectForce()
	{
		if( null != m_NetworkManager && m_NetworkManager.isConnected() ) {
			m_NetworkManager.m_bConnected = false;
			m_NetworkManager.Disconnect();
			OnDisconnect();
		}
	}

	// 서버에서 데이터가 왔을 경우
	public void OnReceivePacket( PROTOCAL_TYPE pType, byte[] pPacket )
	{
		// One reader session per packet, closed by DeSerializeEnd at the bottom. Each case must
		// read its fields in wire order, and all reads must happen before that close.
		Read.DeSerializeStart( pPacket );
		
		switch(pType)
		{

		# region 접속 처리
		case PROTOCAL_TYPE.NETCONNECT_RESULT :
			{
				// Reads the connection index, then a success flag. A false flag is treated as a
				// version mismatch and leads to the error scene.
				m_ConIndex =  Read.ReadUInt32();
				bool result = Read.ReadBoolean();
				if( result ) {
				
					// 재접속일 경우 재접속이 끝난 후에 넷코넥트 업데이트를 해줌
					if(!m_bReConnect)
						m_NetworkManager.SetConnectComplete( true );

					OnConnect();
					
				}
				else {

					GameUI.ActiveLoadingUI(false);

					LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.dDT_DIFFERNT_VERSION);
				}
			}
			break;

		// All four fields are read before the socket is dropped. Result 0 moves to the given IP
		// and port as the game server with a 2000 timeout, 1 shows a disconnect error, and any
		// other value means maintenance.
		case PROTOCAL_TYPE.A_USER_CONNECT :
			{
				byte btResultCode = 	m_Reader.ReadByte();		
				uint unIP =	m_Reader.ReadUInt32();
				ushort usPort = m_Reader.ReadUInt16();
				ushort usServerType = m_Reader.ReadUInt16();

				m_NetworkManager.Disconnect();

				if( btResultCode == 0 ) {

					m_NetworkManager.ChangeServerInfo( unIP, usPort );
					m_sType = SERVER_TYPE.GSERVER;
					if( m_NetworkManager.ConnectWithCallBack(2000) ==false){
						LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.eDT_DISCONNECT);
					}
				}	
				else if( btResultCode == 1 ) {	//fail

					LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.eDT_DISCONNECT);
				}
				else {	// 서버 점검

					LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.eDP_MAINTENANCE);

				}
			}
			break;
		#endregion
		// 서버 점검
		case PROTOCAL_TYPE.E_MAINTENANCE:		



			LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.eDP_MAINTENANCE);
			break;

		# region 게임서버 거점 처리
		// The server's answer to the reconnect request. Code 7 leads to the maintenance scene. Any
		// other nonzero code drops the socket, resets the reconnect state and returns to
		// LogoScene. Zero restores the session.
		case PROTOCAL_TYPE.A_GAMEACCOUNT_RECONNECT : 
			{
				m_bReConnect = true;

				byte btResultCode = m_Reader.ReadByte();
				GameUI.ActiveLoadingUI(false);

				// 실패
				if ( btResultCode != 0 )
				{
					if (btResultCode == 7)
					{
						//파괴 점검
						LEVEL_MANAGER.GotoErrorScene(DISCONNECT_TYPE.eDP_MAINTENANCE);
					}
					else
					{
						m_NetworkManager.Disconnect();

						// 재접속 끝
						m_bReConnect = false;
						m_bConnect = false;
						m_nConnectCount = 0;

						MoveNextScene();
					}

				}
				else {
					// 순서가 바뀌면 아이에러가 난다 -_-;;
					// 넷코넥트컴플릿을 끝내 놔야 SEND 가 먹는다.
					m_NetworkManager.SetConnectComplete( true );
					m_bReConnect = false;
				
					if( null != m_Interface ) {
					
						m_Interface.OnConnectServer();
					}
					
					
				}
			}
			break;
		#endregion

		# region 미션 데이터
		// These mission packets are forwarded by type to the mission manager while the reader
		// session is still open.
		case PROTOCAL_TYPE.A_MISSION_DAILY :
		case PROTOCAL_TYPE.A_MISSION_WEEKLY :
		case PROTOCAL_TYPE.A_MISSION_SUCCESS :
		case PROTOCAL_TYPE.A_MISSION_SUCCESS_DAILY :
			LEVEL_MANAGER.m_MissionManager.onNetworkEventHandler( pType );
			break;
		# endregion 미션 데이터


		# region NEW MAIL 알림
		case PROTOCAL_TYPE.E_NEW_MAIL :
			
			// The byte count is added to the stored mail count, not assigned to it.
			byte btMailCount = Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount += (ushort)btMailCount;
			break;
		# endregion NEW MAIL 알림
		
			
		# region 결제관련 처리
		case PROTOCAL_TYPE.A_INAPP_PURCHASE_START : //결제 시작
		case PROTOCAL_TYPE.A_VIP_INFO : //vip 정보 응답

			// If no star-charge popup exists, the packet is dropped.
			if(LEVEL_MANAGER.m_GlobalStarChargePopup!=null)
			{
				LEVEL_MANAGER.m_GlobalStarChargePopup.GetComponent<GlobalStarChargePopup>().OnReceiveServerMessage(pType);
			}
			break;

		case PROTOCAL_TYPE.A_INAPP_PURCHASE_END : //결제 완료
			{
				GameUI.ActiveLoadingUI(false);

				byte btResultCode = Read.ReadByte();

				// The amount fields are read only on success; codes 1 and 2 only close the in-app
				// flow.
				if( btResultCode == 0 ) { //성공시

					int nAddCash = Read.ReadInt32();
					int nTotalCash = Read.ReadInt32();
					int nVIPPoint = Read.ReadInt32();
					byte btFirstPaymentMonth = Read.ReadByte();

					GlobalData.g_btFirstPaymentMonth = btFirstPaymentMonth;

					HiveModuleDelegate.InAppFinish();
					GameUI.ActiveOKPopup(true, Utility.BuildMoneyText(nAddCash) + "스타 " + BCommonStringTBL.GetStringG(220753u), null, string.Empty, TABLE.SYSTEM, string.Empty);

					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nTotalCash;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint = nVIPPoint;
					// The charge popup is rebuilt only when it is showing, so it reflects the new
					// cash.
					if ( null != LEVEL_MANAGER.m_GlobalStarChargePopup && LEVEL_MANAGER.m_GlobalStarChargePopup.activeSelf)
					{
						LEVEL_MANAGER.m_GlobalStarChargePopup.GetComponent<GlobalStarChargePopup>().InitGlobalStarChargPopup(LEVEL_MANAGER, this);
					}
					GlobalUIManager.Instance.SetTopInfo();

					GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_GET_GOLD);

					MonoBehaviourExtend MBE = GlobalData.GetGameManager();
					if (MBE != null)
					{
						// The point/cash display is not refreshed while the game manager reports
						// the battle level.
						if(MBE.GetClassType() != (int)GAMELEVEL.BATTLE)
						{
							GlobalUIManager.Instance.RefreshPointAndCash();
						}
					}

					// Reports the purchase with its name, a quantity of 1, the KRW currency code
					// and the stored price.
					Partytrack.sendPayment(HiveModuleDelegate.strPurchaseName, 1, "KRW", HiveModuleDelegate.dbPurchasePrice );
				}
				else if( btResultCode == 1 ) {	//fail

					HiveModuleDelegate.InAppFinish();
				}
				else if( btResultCode == 2 ) {	//fail

					HiveModuleDelegate.InAppFinish();
				}
			}
			break;
		# endregion
		
		# region 골드 충전
		case PROTOCAL_TYPE.A_CHARGE_GOLD : //결제 완료
			{
				GameUI.ActiveLoadingUI(false);

				byte btResultCode = Read.ReadByte();
				
				// On success, three ints are read in order, the popup shows the first, and the
				// second and third are stored into cash and point.
				if( btResultCode == 0 ) { //성공시
					int nGold = Read.ReadInt32();  
					int nAddCash = Read.ReadInt32();
					int nTotalCash = Read.ReadInt32(); 

					GameUI.ActiveOKPopup(true, Utility.BuildMoneyText(nGold) + "골드 " + BCommonStringTBL.GetStringG(220753u), null, string.Empty, TABLE.SYSTEM, string.Empty);

					GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint = nTotalCash;
					GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash = nAddCash;

					GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_GET_GOLD);

					MonoBehaviourExtend MBE = GlobalData.GetGameManager();
					if (MBE != null)
					{
						if(MBE.GetClassType() != (int)GAMELEVEL.BATTLE)
						{
							GlobalUIManager.Instance.RefreshPointAndCash();
						}
					}
				}
			}
			break;
		# endregion
			
		# region 유저 자랑 / 공지
		case PROTOCAL_TYPE.E_CELEBRATION:
			
			byte celebrationType = Read.ReadByte();
			byte btGotType = Read.ReadByte() ;			
			int tempNum = Read.ReadInt32();
			int tempGrade = Read.ReadInt32();
			int tempStar = Read.ReadInt32();
			int tempCount = Read.ReadInt32();
			string playerName = Read.ReadString();

			// The boast popup is loaded from Resources once and kept on LEVEL_MANAGER; later
			// celebrations reuse it.
			if(LEVEL_MANAGER.m_GlobalUserBoastPopup == null)
			{
				LEVEL_MANAGER.m_GlobalUserBoastPopup = Instantiate(Resources.Load("UI/GlobalUserBoastPopup")) as GameObject;
				LEVEL_MANAGER.m_GlobalUserBoastPopup.GetComponent<GlobalUserBoastPopup>().InitGlobalUserBoast();
			}
			// Type 3 shows an item boast with grade, star and count; every other type shows a user
			// boast, using the first int as an unsigned number.
			if(celebrationType == 3)
			{
				LEVEL_MANAGER.m_GlobalUserBoastPopup.GetComponent<GlobalUserBoastPopup>().SetItemBoast(playerName, tempGrade, tempStar, tempCount ,celebrationType);
			}
			else
			{
				LEVEL_MANAGER.m_GlobalUserBoastPopup.GetComponent<GlobalUserBoastPopup>().SetUserBoast(playerName, (uint)tempNum, btGotType, celebrationType);
			}
			
			break;
		case PROTOCAL_TYPE.E_NOTICE:
			
			byte btNoticeType = Read.ReadByte();
			string fEmessage = Read.ReadString();


			GameUI.OnBroadCast(true, fEmessage , btNoticeType);
			break;
			
		# endregion

		// 중복 로그아웃일 경우만 여기서 처리
		case PROTOCAL_TYPE.E_USER_LOGOUT:
			// A logout notice arriving here is always treated as a duplicate login.
			LEVEL_MANAGER.GotoErrorScene( DISCONNECT_TYPE.eDT_DUPLICATE );
			break;

		// 공통 팝업 상점 - 타입별 결제 규격 동적 조정
		case PROTOCAL_TYPE.E_POPUP_SHOP_NEW:
			// A header (type, message, image path under the popup-shop URL, entry count) is
			// followed by that many entries of ten fields each. A new store object is instantiated
			// for every packet.
			int tempType = Read.ReadInt32();
			byte popMessage = Read.ReadByte();
			string image_filepath = string.Format("{0}{1}", GlobalData.GetAssetPatchManager().m_PopupShop_URL, Read.ReadString());
			byte startNum = Read.ReadByte();

			LEVEL_MANAGER.m_UIPopupStore = Instantiate(Resources.Load("UI/UIPopupStore")) as GameObject;
			LEVEL_MANAGER.m_UIPopupStore.GetComponent<UIPopupStore>().InitUIPopupStore(tempType, popMessage, image_filepath, startNum ,this);
			// With an entry count of 0, no entries are read and the store is left empty.
			for(byte i = 0; i < startNum; i++)
			{
				byte type = Read.ReadByte();
				int itemCnt = Read.ReadInt32();
				int goldCnt = Read.ReadInt32();
				int goldCnt2 = Read.ReadInt32();
				int cashCnt = Read.ReadInt32();
				byte deal = Read.ReadByte();
				byte isjoy = Read.ReadByte();
				int addcash = Read.ReadInt32();
				int adddeal = Read.ReadInt32();
				string shopid = Read.ReadString();

				LEVEL_MANAGER.m_UIPopupStore.GetComponent<UIPopupStore>().AddPopupStoreList(type, itemCnt, goldCnt, goldCnt2, cashCnt, deal, isjoy, addcash, adddeal, shopid);

			}
			break;


// 공통 팝업 상점 - 아이템 구매
		case PROTOCAL_TYPE.A_POPUP_SHOP_BUY:
			GameUI.ActiveLoadingUI(false);
			
			// All eight fields are read before the result is checked, so the reader stays aligned
			// for every result code.
			byte btPopupResultCode = Read.ReadByte();
			int nPopupStarPoint = Read.ReadInt32();  
			int nPopupGold = Read.ReadInt32();  
			int nPopupPoint = Read.ReadInt32();  
			int tempUID = Read.ReadInt32();
			int tempUID2 = Read.ReadInt32();
			int nPopupItemCnt = Read.ReadInt32();
			int nPopupItemCnt2 = Read.ReadInt32();
			
			switch (btPopupResultCode)
			{
			// On success, balances are stored and a message is built from item names. For example,
			// with a second UID it reads "A x 2 / B x 1"; the mail count goes up by one.
			case 0:
				// cash, Point 저장
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPopupStarPoint;
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nPopupGold;
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = nPopupPoint;
				if(GlobalUIManager.Instance != null)
					GlobalUIManager.Instance.RefreshPointAndCash();

				BItemTBL invItemTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
				ItemInfo invItemInfo = null;

				invItemTbl.FindFromTBL((uint)tempUID, out invItemInfo);
				string equipmentinv_name = string.Format("{0} x {1}", invItemInfo.ItemName , nPopupItemCnt);

				if(tempUID2 != 0)
				{
					invItemTbl.FindFromTBL((uint)tempUID2, out invItemInfo);
					equipmentinv_name = string.Format("{0} / {1} x {2}", equipmentinv_name , invItemInfo.ItemName, nPopupItemCnt2);
				}

				equipmentinv_name = string.Format("{0} 구매가 완료 되었습니다.", equipmentinv_name);
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount += 1;
				GameUI.ActiveOKPopup(true, equipmentinv_name, null, string.Empty, TABLE.SYSTEM, string.Empty);
				break;
			case 1:
				// 사용자 못찾음
				GameUI.ActiveOKPopup(true, 220805u, null, string.Empty, TABLE.SYSTEM, 0u);
				break;
			case 2:
				// 재료 부족
				GameUI.ActiveOKPopup(true, 220735u, null, string.Empty, TABLE.SYSTEM, 0u);
				break;
			case 3:
				// DB 업데이트 실패
				GameUI.ActiveOKPopup(true, 230016u, null, string.Empty, TABLE.SYSTEM, 0u);
				break;
			default:
				GameUI.ActiveOKPopup(true, "아이템을 구매하는 도중 오류가 발생하였습니다.", null, string.Empty, TABLE.SYSTEM, string.Empty);
				break;
			}
			break;

		// 조각 획득
		case PROTOCAL_TYPE.E_PIECE_GET:
			// Only stored in globals, with g_bGetPiece raised so other code can pick up the
			// pending piece.
			int nPieceUID		= Read.ReadInt32();
			int nPieceCount	= Read.ReadInt32();
			
			GlobalData.g_bGetPiece	= true;
			GlobalData.g_nPieceUID	= nPieceUID;
			GlobalData.g_nPieceCount= nPieceCount;

			Debug.Log("nPieceUID : " + nPieceUID + " nPieceCount : " + nPieceCount);
			break;


		case PROTOCAL_TYPE.A_DIRECT_PURCHASE_LIST:
		case PROTOCAL_TYPE.A_DIRECT_PURCHASE_START:
			// The direct-purchase manager is created lazily on first use and bound to this network
			// manager.
			if(LEVEL_MANAGER.m_DirectPurchaseManager == null)
			{
				LEVEL_MANAGER.m_DirectPurchaseManager = new DirectPurchaseManager();
				LEVEL_MANAGER.m_DirectPurchaseManager.InitDirectPurchaseManager(this);
			}
			LEVEL_MANAGER.m_DirectPurchaseManager.OnReceiveServerMessage(pType);
			break;

		# region 결제관련 처리
		case PROTOCAL_TYPE.A_DIRECT_PURCHASE_END : //결제 완료
			{
				GameUI.ActiveLoadingUI(false);
				
				// All four fields are read before branching; the key identifies which purchase
				// CompletePurchase finalizes.
				byte btResultCode = Read.ReadByte();
				int nKey = Read.ReadInt32();
				int nGold = Read.ReadInt32();
				int nVIPPoint = Read.ReadInt32();
				
				if( btResultCode == 0 ) { //성공시

					HiveModuleDelegate.InAppFinish();

					if(LEVEL_MANAGER.m_DirectPurchaseManager == null)
					{
						LEVEL_MANAGER.m_DirectPurchaseManager = new DirectPurchaseManager();
						LEVEL_MANAGER.m_DirectPurchaseManager.InitDirectPurchaseManager(this);
					}
					LEVEL_MANAGER.m_DirectPurchaseManager.CompletePurchase(nKey);

					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nVIPPoint = nVIPPoint;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount += 1;
				}
				else if( btResultCode == 1 ) {	//fail
					GameUI.ActiveOKPopup(true, 230279u, null, string.Empty, TABLE.SYSTEM, 0u);
					HiveModuleDelegate.InAppFinish();
				}
				else if( btResultCode == 2 ) {	//fail
					GameUI.ActiveOKPopup(true, 230279u, null, string.Empty, TABLE.SYSTEM, 0u);
					HiveModuleDelegate.InAppFinish();
				}
			}
			break;
		# endregion
			
		default :

			// Replies not handled above go to the current receiver, which must be set; receiving
			// one also releases the send lock.
			m_Interface.OnReceiveServerMessage( pType );
			m_bSendPacketLock = false;
			break;
		}
		Read.DeSerializeEnd();
	}
	// 게임종료시 서버와 접속을 끊어줌
	void OnApplicationQuit() {
	
		// Drops the server connection when the application quits.
		Debug.Log("NETMANAGER::~OnApplicationQuit");
		
		if( m_NetworkManager != null ) {
			
			m_NetworkManager.Disconnect();
		}
	}
	
	/// <summary>
	/// Every outgoing packet postpones the heartbeat by 5 seconds from now.
	/// </summary>
	public void OnSend () {
	
		m_fHeartBeat = m_fNow + 5f;
	}
	
	// 수신 처리
	public void OnConnect() {
	
		m_fHeartBeat = m_fNow + 5f;

		if( m_bReConnect ) {
			
			m_bReConnect = false;
			_REQ_GAMEACCOUNT_RECONNECT();
			
		} else {

			m_bConnect = true;
			switch( m_sType ) {
			
			case SERVER_TYPE.MAINSERVER :
				Write.SerializeStart( PROTOCAL_TYPE.R_USER_CONNECT );
				Write.Serialize(0u);
				Write.Serialize((ushort)0);
				Write.SerializeEnd();
				break;			
			
			case SERVER_TYPE.GSERVER :		// 게임 서버 접속
				m_Interface.OnConnectServer();
				break;
			}
		}
	}

	// 재접속 루틴
	public void OnReDisconnect() {
		
		// 끊어지는 순간 처리할 로직으로 넘어간다...
		// 리트라이 카운터를 검사 해줌...
		if( m_bReConnect ) {
			
			m_nConnectCount++;
			if( m_nConnectCount > 7 ) {
				
				m_bConnect = false;
			} else {
				
				ReConnect();
			}
		}
	}
	
	/// <summary>
	/// Called by name through Invoke in OnDisconnect, so renaming it would break the scheduled
	/// call. It closes the old socket before the asynchronous reconnect.
	/// </summary>
	private void ReConnect() {											// Recall되야 되기 때문에 Invoke로 호출 (Delegate)
		
		Disconnect();
		m_NetworkManager.ReConnectAsync();
	}

	// 접속이 완전히 끊어진 상태
	public void OnDisconnect() {

		m_nConnectCount = 0;
		m_Interface.OnDisconnectServer();
		m_ReConnectConIndex = m_ConIndex;
		m_bReConnect		= true;
		
		GameUI.ActiveLoadingUI(true, "서버 접속중...");
		Invoke("ReConnect", 0.5f);
	}

	/// <summary>
	/// Clears all reconnect state before loading LogoScene, then raises a flag that stays set until
	/// ClearReConnectFail.
	/// </summary>
	private void MoveNextScene() {
		
		m_bConnect = false;
		m_nConnectCount = 0;
		m_bReConnect = false;
		Application.LoadLevel( "LogoScene" );
		m_bReConnectFail_GotoLogo = true;
	}
	
	public bool IsReConnectFail_GotoLogo() {
		
		return m_bReConnectFail_GotoLogo;
	}

	public void ClearReConnectFail() {
		
		m_bReConnectFail_GotoLogo = false;
	}
	#endregion
	
	
	/// <summary>
	/// Sends the current time truncated to whole seconds; for example, 123.9 becomes 123.
	/// </summary>
	private void _HEART_BEAT() {
		
		Write.SerializeStart( PROTOCAL_TYPE.HEART_BEAT );
		Write.Serialize((int)m_fNow);
		Write.SerializeEnd();
	}
	
	/// <summary>
	/// Sends the saved session index and the game index, and ends with SerializeDirectBuffer
	/// instead of the SerializeEnd the other senders use.
	/// </summary>
	private void _REQ_GAMEACCOUNT_RECONNECT() {
		
		Write.SerializeStart( PROTOCAL_TYPE.R_GAMEACCOUNT_RECONNECT );
		Write.Serialize( m_ReConnectConIndex );
		Write.Serialize((uint)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
		Write.SerializeDirectBuffer();		// 도큐멘트 8-1 _R_USER_RECONNECT 참조
	}

	/// <summary>
	/// Stores the payment result and payload for GetPayResult and GetPayLoad to return.
	/// </summary>
	public void SetPayResult( byte btPayResult, int nPayLoad ) {

		m_btPayResult = btPayResult;
		m_nPayLoad = nPayLoad;
	}

	public int GetPayLoad() {

		return m_nPayLoad;
	}

	public byte GetPayResult() {

		return m_btPayResult;
	}

	/// <summary>
	/// Returns null when no network manager exists.
	/// </summary>
	public string GetServerAddress() 
	{
		if( null != m_NetworkManager ) 
		{
			return m_NetworkManager.GetServerAddress();
		}
		return null;
	}

}
