/*
 * Runs the in-game direct-purchase flow for two storefronts: type 1 is the package shop and type 2
 * is the store. REQ_DIRECT_PURCHASE_LIST asks the server for this month's sale state.
 * ANS_DIRECT_PURCHASE_LIST then fills m_btNowMonth, m_btPurchaseType and the per-slot counts in
 * m_btPurchaseCount, and either opens the matching popup or flags that storefront as opened in the
 * level manager's game data. A purchase calls REQ_DIRECT_PURCHASE_START; its answer passes the
 * product code and a server-issued Guid to HiveModuleDelegate.Purchase. REQ_DIRECT_PURCHASE_END
 * sends that Guid back, and CompletePurchase updates the counts, mail badge and popup.
 * InitDirectPurchaseManager must run first, because every table and network call uses the fields
 * it sets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class DirectPurchaseManager
{
    #region > Variable Area.

    private BCommonDirectChargeItemTBL m_BCommonDirectChargeItemTBL = null;
    /// <summary>
    /// Charge table keyed by purchase ID. It gives each product's name, purchase code, slot number
    /// (m_btDefine) and max buy count, and it sizes the per-month count array.
    /// </summary>
    private BCommonDirectChargeTBL m_BCommonDirectChargeTBL = null;
    /// <summary>
    /// Products of the current purchase type, filled by GetListFromTBL in ANS_DIRECT_PURCHASE_LIST.
    /// CheckOpenPopup pairs this list with m_btPurchaseCount by position, so both must describe the
    /// same type and month.
    /// </summary>
    List<BCommonDirectChargeData> m_dataChargeList;

    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    /// <summary>
    /// Popup built by InitDirectPurchasePopup, and null until then. CompletePurchase and
    /// CheckClosePopup touch popup UI only while this is set.
    /// </summary>
    GameObject m_DirectPurchasePopup = null;

    //패키지 상점관련
    //현재 이달의 상점 달은 몇월인지?
    public byte m_btNowMonth = 0;
    //이달의 상점인지 패키지 상점인지?
    public byte m_btPurchaseType = 0;
    //0~29 까지 무슨 아이템이 구입가능한지 여부를 리턴해 준다.
    public byte[] m_btPurchaseCount;

    /// <summary>
    /// Product ID chosen by the UI. Both REQ_DIRECT_PURCHASE_START and REQ_DIRECT_PURCHASE_END send
    /// this field rather than a parameter, so it must be set before either call.
    /// </summary>
    public int m_nDirectPruchaeID;
    /// <summary>
    /// Key issued by the server in ANS_DIRECT_PURCHASE_START, passed to the payment call as text
    /// and echoed in REQ_DIRECT_PURCHASE_END. The START answer must therefore arrive before END is
    /// sent.
    /// </summary>
    private System.Guid m_UniqueKey = System.Guid.Empty;

    #endregion

    #region > Initialize.

    /// <summary> 초기화 </summary>
    public void InitDirectPurchaseManager( s_NetManager netMgr )
    {
        // Both tables must already be loaded in GlobalData. The as casts leave a field null if the
        // stored table has a different type.
        m_BCommonDirectChargeItemTBL = GlobalData.GetTable( TBL_NAME.eTN_COMMON_DIRECT_CHARGE_Item_TBL ) as BCommonDirectChargeItemTBL;
        m_BCommonDirectChargeTBL = GlobalData.GetTable( TBL_NAME.eTN_COMMON_DIRECT_CHARGE_TBL ) as BCommonDirectChargeTBL;

		LEVEL_MANAGER = GlobalData.GetLevelManager();

        NETMANAGER = netMgr;
    }

    /// <summary> 1 패키지팝업, 2 상점팝업 </summary>
    void InitDirectPurchasePopup()
    {
        // Each branch returns without building anything when the game data already flags that
        // storefront as opened. ANS_DIRECT_PURCHASE_LIST sets that flag once nothing is left to
        // buy.
        switch( m_btPurchaseType )
        {
            //패키지
        case 1:
            {
                if( LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Package == true )
                    return;

                //프리팹을 로드.
                m_DirectPurchasePopup = GameObject.Instantiate(Resources.Load("UI/UIDirectPackageStore")) as GameObject;
                // The popup is parented under the scene object named UI Root and copies its local
                // position with a unit scale. That object must exist in the loaded scene.
                GameObject objRoot = GameObject.Find("UI Root");
                m_DirectPurchasePopup.transform.localPosition = objRoot.transform.localPosition;
                m_DirectPurchasePopup.transform.parent = objRoot.transform;
                m_DirectPurchasePopup.transform.localScale = Vector3.one;

                // 데이터 초기화
                m_DirectPurchasePopup.GetComponent<UIDirectPackageStore>().InitUIDirectPackageStore();
            }
            break;
//상점
        case 2:
            {
                if ( LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Store == true )
                    return;

                //프리팹을 로드.
                m_DirectPurchasePopup = GameObject.Instantiate( Resources.Load( "UI/UIDirectPurchasePopupStore" ) ) as GameObject;
                GameObject objRoot = GameObject.Find("UI Root");
                m_DirectPurchasePopup.transform.localPosition = objRoot.transform.localPosition;
                m_DirectPurchasePopup.transform.parent = objRoot.transform;
                m_DirectPurchasePopup.transform.localScale = Vector3.one;

                // 데이터 초기화
                m_DirectPurchasePopup.GetComponent<UIDirectPurchasePopupStore>().InitUIDirectPurchasePopupStore(m_btNowMonth, m_btPurchaseCount);
            }
            break;
        }
    }

    /// <summary> 요 함수는 구매완료 후 답변이 끝날때 불린다 </summary>
    public void CompletePurchase(int nDirectPruchaeID)
    {
        // The ID comes from the server's completion answer. An ID missing from the table ends the
        // method with no count, mail or popup update.
        BCommonDirectChargeData data = m_BCommonDirectChargeTBL.FindFromTBL(nDirectPruchaeID);
        if (data == null)
        {
            return;
        }

        //구매한 아이템의 구매 횟수를 증가시킨다.
        byte btIndex = (byte)(data.m_btDefine - 1);
        if(m_btPurchaseCount != null && btIndex < m_btPurchaseCount.Length )
        {
            m_btPurchaseCount[btIndex]++;
        }

        // The purchased product's name is inserted into a format string taken from the common
        // string table.
        string strContents = string.Format(BCommonStringTBL.GetStringG(230280), data.m_szName);

        // 메일이 추가되었음을 알림
        {
            // The local mail counter is increased here. The new-mail badge is refreshed with the
            // new count only while the game manager reports the main menu scene.
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount++;
            {
                if (GlobalData.GetGameManager().GetClassType() == (byte)MODULE_CLASS_TYPE.eMCT_MAIN_MENU_SCENE)
                {
                    GlobalData.GetGameManager().GetComponent<MainMenuScene>().SetNewMail(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount);
                }
            }
        }

        // Type 1 reloads the package popup and attaches the OK message to it with the
        // BuyCompletePopupButton_Ok callback. Type 2 refreshes the store popup with the updated
        // counts. Any other type, or type 1 with no popup open, shows only the message.
        switch (m_btPurchaseType)
        {
            case 1:
                {
                    // 데이터 초기화.
                    if (null != m_DirectPurchasePopup)
                    {
                        m_DirectPurchasePopup.GetComponent<UIDirectPackageStore>().InitUIDirectPackageStore();
                        GameUI.ActiveOKPopup(true, strContents, m_DirectPurchasePopup.GetComponent<UIDirectPackageStore>(), "BuyCompletePopupButton_Ok");
                    }
                    else
                    {
                        GameUI.ActiveOKPopup(true, strContents);
                    }
                }
                break;
            case 2:
                {
                    // 데이터 초기화.
                    if (null != m_DirectPurchasePopup)
                    {
                        m_DirectPurchasePopup.GetComponent<UIDirectPurchasePopupStore>().InitUIDirectPurchasePopupStore(m_btNowMonth, m_btPurchaseCount);
                    }
                    GameUI.ActiveOKPopup(true, strContents);
                }
                break;
            default:
                //ErrorLog_Popup에 현재 상점 구매 완료 되셨습니다. 적지 말고 기본처리로 ㄱㄱ
                GameUI.ActiveOKPopup(true, strContents);
                break;
        }
    }

    /// <summary>
    /// 선행조건 체크
    /// 특정 구매 아이템에 대하여 선행조건을 체크한다.
    /// ex) 2번째 아이템을 구매하려하다면 첫번재 아이템이 기구매되었는지 확인한다.
    /// </summary>
    public bool CheckAbleBuy(int nIndex)
    {
        //하단패키지에서 선행조건을 요구한다.
        switch (m_btPurchaseType)
        {
            //패키지
            case 1:
                // Package slots must be bought in order. An index is buyable only while its own
                // count is 0 and every earlier slot has been bought. With counts {1,0,0}, index 1
                // gives true, index 2 gives false, and index 0 is buyable while unbought. Bought
                // slots and every store-type index return false.
                if (m_btPurchaseCount[nIndex] == 0)
                {
                    for (int i = 0, iCheckCount = nIndex; i < iCheckCount; ++i)
                    {
                        //아직 구매하지 않은 선행 아이템이 있으면 구매할 수 없다.
                        if (m_btPurchaseCount[i] == 0)
                        {
                            return false;
                        }
                    }
                    //선행 아이템을 모두 구매했을 경우에는 true가 나온다.
                    return true;
                }
                break;
            //상점
            case 2:
                //nothing
                break;
        }

        return false;
    }

    /// <summary>
    /// Decides whether anything is left to sell. For packages this means any slot still at 0; for
    /// the store, any product whose m_btMaxBuyCount exceeds its count. Every other type gives
    /// false.
    /// </summary>
    bool CheckOpenPopup()
    {
        switch( m_btPurchaseType )
        {
        //패키지
        case 1:
            {
                bool bChk = false;

                for( int index = 0; index < m_btPurchaseCount.Length; index++ )
                {
                    if( m_btPurchaseCount[index] == 0 )
                    {
                        bChk = true;
                    }
                }

                return bChk;
            }

        //상점
        case 2:
            {
                bool bChk = false;

                // The product list and the count array are matched by index here, while counts
                // were stored at m_btDefine - 1. The list order from GetListFromTBL therefore
                // decides which count each product is compared with.
                for( int index = 0; index < m_dataChargeList.Count; index++ )
                {
                    if(m_dataChargeList[index].m_btMaxBuyCount > m_btPurchaseCount[index])
                    {
                        bChk = true;
                    }
                }

                return bChk;
            }
        }

        return false;
    }

    /// <summary>
    /// 팝업이 열려 있으면 닫고 true를 리턴한다.
    /// </summary>
    public bool CheckClosePopup()
    {
        //열려 있는 팝업을 닫는다
        if(null != m_DirectPurchasePopup)
        {
            // Closing goes through each popup's own cancel or close handler. The method returns
            // true whenever a popup reference is held, even for a type other than 1 or 2 where
            // nothing is called, and the reference is not cleared here.
            switch (m_btPurchaseType)
            {
                //패키지
                case 1:
                    m_DirectPurchasePopup.GetComponent<UIDirectPackageStore>().Button_Cancel();
                    break;
                //상점
                case 2:
                    m_DirectPurchasePopup.GetComponent<UIDirectPurchasePopupStore>().Button_ClosePopup();
                    break;
            }

            return true;
        }

        return false;
    }

    #endregion

    #region > Common.

    /// <summary>
    /// Entry point for server answers. Only the list and start answers are acted on; every other
    /// protocol type falls through to the empty default.
    /// </summary>
    public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
    {
        switch( pType )
        {
        case PROTOCAL_TYPE.A_DIRECT_PURCHASE_LIST:
            {
                ANS_DIRECT_PURCHASE_LIST();
            }
            break;

        case PROTOCAL_TYPE.A_DIRECT_PURCHASE_START:
            {
                ANS_DIRECT_PURCHASE_START();
            }
            break;

        default : 
            break;
        }
    }

    #endregion

    #region > REQ & ANS.
    
    /// <summary>
    /// 직접 구입 이달의 상품   (A005100RT) 요청
    /// 페이지 1번일 경우 응답 서버에서 최초 조회 요청
    /// </summary>
    public void REQ_DIRECT_PURCHASE_LIST(byte btPage)
    {
        // While the network layer reports a packet lock, the request is dropped after a log. No
        // loading UI is shown and the caller receives no signal.
        if (NETMANAGER.GetPacketLock())
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        // The loading overlay stays up until ANS_DIRECT_PURCHASE_LIST hides it.
        GameUI.ActiveLoadingUI(true, string.Empty);

        // The build type and page are written in this order, and that order is the request layout.
        byte btBuildType = (byte)BuildInfo.buildType;

        // 서버 요청
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_DIRECT_PURCHASE_LIST);
        NETMANAGER.Write.Serialize(btBuildType);
        NETMANAGER.Write.Serialize(btPage);
        NETMANAGER.Write.SerializeEnd(); 
    }

    /// <summary>
    /// 직접 구입 이달의 상품   (A005100RT)
    /// 
    /// 전체 상품은 상점분이랑 패키지 분으로 나뉜다.
    /// 본 함수는 이 중 받은 구매 횟수를 m_btPurchaseCount에 넣고, 구매할 상품이 남아 있으면 팝업을 연다.
    /// </summary>
    public void ANS_DIRECT_PURCHASE_LIST()
    {
        // The answer is read in a fixed order: result, month, type, entry count, then one pair per
        // entry. The pairs are read even when the result is a failure, so the read position stays
        // aligned.
        GameUI.ActiveLoadingUI(false, string.Empty);

        // 응답 구조체 읽기      
        byte btResult = NETMANAGER.Read.ReadByte();
        m_btNowMonth = NETMANAGER.Read.ReadByte();
        m_btPurchaseType = NETMANAGER.Read.ReadByte();
        byte btCount = NETMANAGER.Read.ReadByte();

        // The array is sized from the table for this type and month and starts at all zeros, and
        // the server sends pairs only for the slots it lists. Example: a month with 6 package
        // items and pairs (1,1) and (3,2) gives {1,0,2,0,0,0}.
        int nMaxCount = m_BCommonDirectChargeTBL.GetMonthItemListCount(m_btPurchaseType, m_btNowMonth);
        m_btPurchaseCount = new byte[nMaxCount];
        for (byte i = 0; i < btCount; ++i)
        {
            byte btDefine = NETMANAGER.Read.ReadByte();
            byte btBuyCount = NETMANAGER.Read.ReadByte();
            // btDefine is 1-based, so every slot number sent must lie between 1 and nMaxCount.
            m_btPurchaseCount[btDefine - 1] = btBuyCount;
        }

        // OK
        if (btResult == 0)
        {
            // Open Popup 확인.
            m_BCommonDirectChargeTBL.GetListFromTBL(m_btPurchaseType, out m_dataChargeList);
            // If anything is still buyable, the popup opens. Otherwise the storefront is flagged
            // as opened, so InitDirectPurchasePopup skips it from then on.
            if ( CheckOpenPopup() == true )
            {
                // 팝업 오픈
                InitDirectPurchasePopup();
            }
            else
            {
                // 이번달은 다볼처리 ㅇㅋ.
                if(m_btPurchaseType == 1)
                {
                    LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Package = true;
                }
                else
                {
                    LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Store = true;
                }
            }
        }
        // 이번달- 상품없음, 기간이 아닌경우 또는 모두 팔린 경우(서버 검색))
        else
        {
            // Any non-zero result also flags the storefront. Every type other than 1, including
            // unknown types, sets the store flag.
            if (m_btPurchaseType == 1)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Package = true;
            }
            else
            {
                LEVEL_MANAGER.m_GameDataStorage.m_bOpenedDirectPurchase_Store = true;
            }
        }
    }

    /// <summary>
    /// 직접 구입 (A001110RT)
    /// </summary>
    public void REQ_DIRECT_PURCHASE_START()
    {
        if (NETMANAGER.GetPacketLock() == true)
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        GameUI.ActiveLoadingUI(true, string.Empty);

        // 서버 요청
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_DIRECT_PURCHASE_START);
        // The month from the last list answer and m_nDirectPruchaeID are sent, and the UI must set
        // the ID beforehand.
        NETMANAGER.Write.Serialize(m_btNowMonth);
        NETMANAGER.Write.Serialize(m_nDirectPruchaeID);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// 직접 구입 (A001110RT)
    /// </summary>
    public void ANS_DIRECT_PURCHASE_START()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        // 응답 구조체 읽기      
        byte btResult = NETMANAGER.Read.ReadByte();
        // The ID looked up below is the one the server returns, not m_nDirectPruchaeID.
        Int32 nDirectPruchaeID = NETMANAGER.Read.ReadInt32();
        // The Guid is read and stored even when the result is a failure, replacing any earlier
        // key.
        m_UniqueKey = NETMANAGER.Read.ReadGuid();

        // OK
        if (btResult == 0)
        {
            // 결제 시스템을 거친다
            BCommonDirectChargeTBL commonDirectChargeTBL = GlobalData.GetTable(TBL_NAME.eTN_COMMON_DIRECT_CHARGE_TBL) as BCommonDirectChargeTBL;
            // The table is fetched again from GlobalData here. A failure result or an unknown ID
            // starts no payment, and the loading UI has already been hidden.
            BCommonDirectChargeData directChargeData = commonDirectChargeTBL.FindFromTBL(nDirectPruchaeID);
            if (directChargeData != null)
            {
                // The product's purchase code and the key as a Guid string go to the payment
                // module, which reports the outcome outside this class.
                HiveModuleDelegate.Purchase(directChargeData.m_szPurchaseCode, m_UniqueKey.ToString());
            }
        }
    }
    
    /// <summary>
    /// 직접 구입 결제내역 (A001170RT)
    /// </summary>
    public void REQ_DIRECT_PURCHASE_END()
    {
        if (NETMANAGER.GetPacketLock() == true)
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        GameUI.ActiveLoadingUI(true, string.Empty);

        // 서버 요청
        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_DIRECT_PURCHASE_END );
		// Writes the product ID and the key from the START answer, then seven empty strings in the
		// market user, product and transaction slots. The field count and order form the request
		// layout.
		NETMANAGER.Write.Serialize( m_nDirectPruchaeID );
        NETMANAGER.Write.Serialize(m_UniqueKey );		
        //구글마켓유저식별ID
        NETMANAGER.Write.Serialize(string.Empty);
        NETMANAGER.Write.Serialize(string.Empty);
        //구글마켓 제품 ID
        NETMANAGER.Write.Serialize(string.Empty);
        NETMANAGER.Write.Serialize(string.Empty);
        //구글마켓 거래ID
        NETMANAGER.Write.Serialize(string.Empty);
        NETMANAGER.Write.Serialize(string.Empty);
        NETMANAGER.Write.Serialize(string.Empty);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary> 클라이언트가 편의에 따라 버튼을 선택한다. </summary>
    public void _NOTIFY_DIRECT_PURCHASE_HIDE()
    {
        // 서버 요청
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_DIRECT_PURCHASE_HIDE);
        // Unlike the REQ methods, this send neither checks the packet lock nor shows the loading
        // UI, and no matching answer is handled in this class.
        NETMANAGER.Write.Serialize(m_btNowMonth);
        NETMANAGER.Write.Serialize(m_btPurchaseType);
        NETMANAGER.Write.SerializeEnd();
    }

    #endregion
}
