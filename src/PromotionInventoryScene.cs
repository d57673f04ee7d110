/*
 * Runs the promotion item inventory screen. On start it shows the loading UI and registers itself
 * as the game manager and as the network manager's message handler. It then sends a scene
 * notification and requests the item list. Server replies come in through OnReceiveServerMessage,
 * which passes list and equip answers to their handlers. The list handler rebuilds the local
 * promotion item store and reapplies equipped items to the character before initializing the UI.
 * An equip request sends the item's stored position, and its reply updates parts, tooltips and
 * stats.
 */
using UnityEngine;

public class PromotionInventoryScene : MonoBehaviourExtend, INetwork
{
    public PromotionInventorySceneUI m_SceneUI;
    
    private s_LevelManager LEVEL_MANAGER;   ///< 레벨 매니저.
    private s_NetManager NETMANAGER;    ///< 네트워크 매니저.
  
    // Use this for initialization
    void Start()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        GlobalData.g_LODObject = GameObject.Find("UI Camera");
        GlobalData.SetGameManager(this);
        // 레벨 매니저.( 각종 매니저 포인터 보관 )
        GameObject LevelManager = GameObject.Find("LevelManager");
        if (LevelManager)
        {
            LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.PromotionInventoryScene);
        }

        // 네트워크 매니저.
        GameObject NetManager = GameObject.Find("NetManager");
        if (NetManager)
        {
            NETMANAGER = NetManager.GetComponent<s_NetManager>();
            NETMANAGER.SetInterface(this);
        }

        // The scene notification is written before the list request, so the server receives the
        // two messages in that order.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)11);
        NETMANAGER.Write.SerializeEnd();
        REQ_PROMOTION_ITEM_LIST();
    }

    public override int GetClassType()
    {
        return 71;
    }

    /// <summary>
    /// Each back press closes one layer at a time: first the common popup, with a cancel sound,
    /// then the item list popup. It returns true only when neither popup was open.
    /// </summary>
    public override bool OnBackButton()
    {
        if (GameUI.s_IsActive_CommonPopup)
        {
            GameUI.DeactiveCommonPopup();
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
            return false;
        }
		
		if (m_SceneUI.goItemListPopup.IsShow())
		{
			m_SceneUI.goItemListPopup.ShowWindow(false);
			return false;
		}

        return true;
    }


	/// <summary>
	/// Only the equip and list replies are handled here, and any other protocol type is ignored.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_PROMOTION_ITEM_EQUIP:     ANS_PROMOTION_ITEM_EQUIP();    break;
            case PROTOCAL_TYPE.A_PROMOTION_ITEM_LIST:       ANS_PROMOTION_ITEM_LIST();      break;
        }
    }

    public void OnConnectServer() { }
    public void OnDisconnectServer() { }
    
    public void REQ_PROMOTION_ITEM_EQUIP(uint nItemUID)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

		POINT Point;
		 
		// The request carries the item's X/Y point from FindItem rather than its UID. If the item
		// is not found, nothing is sent and the loading UI is hidden at once, since no reply will
		// come to hide it.
		if (GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.FindItem((int)nItemUID, out Point))
		{
			GlobalData.GetLevelManager().GetNetManager().Write.SerializeStart( PROTOCAL_TYPE.R_PROMOTION_ITEM_EQUIP );
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize( Point.nX );
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize( Point.nY );
			GlobalData.GetLevelManager().GetNetManager().Write.SerializeEnd();
		}
		else
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
		}

    }

    public void ANS_PROMOTION_ITEM_EQUIP()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
        
        // The result byte must be read before the four Int32 fields, in the order the server
        // writes them: part index, removed UID, part number, new UID.
        byte bRet = (byte)NETMANAGER.Read.ReadByte();
        // On a nonzero result the four fields are left unread, and only the item stats are
        // refreshed below.
        if (bRet == 0)
        {
            GameUI.ActiveOKPopup(true, "아이템이 장착되었습니다.", null, string.Empty, 40u, string.Empty, false);
            m_SceneUI.m_bChangeParts = true;

            int nEquipPartsIndex= NETMANAGER.Read.ReadInt32();      //장착 부위 Index ENUM_PARTS_INDEX
            int nEquipUID = NETMANAGER.Read.ReadInt32();			//벗는 장비 UID
            int nEquipPartsNumber= NETMANAGER.Read.ReadInt32();
            int nNewEquipUID = NETMANAGER.Read.ReadInt32();


            m_SceneUI.SaveParts( nEquipPartsIndex, nEquipUID, nEquipPartsNumber , nNewEquipUID);

            m_SceneUI.SelectItem(E_PROMOTION_SET_LIST.TOTAL, true);


			// The character's item stats are reset, then every currently equipped UID is
			// reapplied, so its stats reflect the new equipment.
			PromotionCharacterData pCharData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0 , true );
			if( null != pCharData )
			{
				pCharData.ResetItemStat();
				pCharData.SetEquipItem( GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.GetEquipItemUIDList() );
			}
			

            m_SceneUI.ShowTooltip(0, false);

            // The equip tooltip is shown for nEquipUID, the UID of the piece that was taken off.
            m_SceneUI.ShowToolTipEquip(true, E_PROMOTION_SET_LIST.TOTAL, (uint)nEquipUID);
        }

        m_SceneUI.UpdateItemStat();		
    }



    public void REQ_PROMOTION_ITEM_LIST()
    {
        GlobalData.GetLevelManager().GetNetManager().Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_ITEM_LIST);
        GlobalData.GetLevelManager().GetNetManager().Write.SerializeEnd();
    }

    public void ANS_PROMOTION_ITEM_LIST()
    {
        // Clearing first makes each reply replace the stored list instead of adding to it.
        GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.Clear();

        // The count is a single byte, so at most 255 entries arrive. Each entry is two Int32
        // values followed by a flag byte, read in that order.
        byte bTotalCount = (byte)NETMANAGER.Read.ReadByte();

        for (int i = 0; i < bTotalCount; i++)
        {
            POINT Point = new POINT();

            Point.nX = NETMANAGER.Read.ReadInt32();
            Point.nY = NETMANAGER.Read.ReadInt32();
            // Only a flag of exactly 1 marks an item as equipped, and any other value stores it as
            // unequipped.
            bool bIsEquip = NETMANAGER.Read.ReadByte() == 1 ? true : false;

            if (bIsEquip)
            {
                GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.AddPromotionEquipItem(Point.nX, Point.nY);
            }
            else
            { 
                GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.AddPromotionItem(Point.nX, Point.nY);
            }
        }

		// This is the same reset-then-apply step as after an equip, so the character's stats match
		// the fresh list before the UI is initialized.
		PromotionCharacterData pCharData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0 , true );
		if( null != pCharData )
		{
			pCharData.ResetItemStat();
			pCharData.SetEquipItem( GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.GetEquipItemUIDList() );
		}

        m_SceneUI.Initialize();
    }

}
