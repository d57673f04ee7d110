/*
 * Runs a mailbox scene with three tabs (mail, inventory items and uniforms) and turns button
 * presses into server packets whose answers arrive in OnReceiveServerMessage. Start finds the
 * level and network managers, registers this object as the network callback target and asks for
 * the first mail page. Later pages load when the mail list is scrolled to its end. Response
 * handlers update the mail list, the shared item manager and the on-screen grids, and spawn
 * overlays for card, random box and skill pack results. Shared state such as the selected
 * inventory element, category and home/away index must still match a request when its answer
 * arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements INetwork so the network manager can deliver connect, disconnect and message
/// callbacks. Start hands this object to SetInterface, and from then on every server answer for
/// this scene is handled in OnReceiveServerMessage.
/// </summary>
public class MailboxSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Chooses which of the three UI groups SetSceneState shows. eMSS_NONE is only the value held
    /// before Start switches to the mail tab.
    /// </summary>
    private enum MAIL_SCENE_STATE
    {
        eMSS_NONE = -1,
        eMSS_MAIL,
        eMSS_INVEN,
        eMSS_UNIFORM
    };

    private s_LevelManager LEVEL_MANAGER;
    private s_NetManager NETMANAGER;
    private BItemTBL m_BItemTBL;

    /// <summary>
    /// Texture cache shared by mail icons, inventory icons and uniform photos. Item UIDs, item
    /// codes and uniform IDs are all keys in this one dictionary, so a texture cached under a
    /// number is returned for any later lookup with that same number. Only successful loads are
    /// added, so a failed load is retried on the next lookup.
    /// </summary>
    private Dictionary<uint, Texture2D> m_MailIconTextureList;
    /// <summary>
    /// Mails in the order they were added from server pages. m_SelectMailList holds references to
    /// the same MailDesc objects, so a bCheck change made through either list affects the same
    /// mail. Button_ClickMailList keeps the selection at five or fewer.
    /// </summary>
    private List<MailDesc> m_MailList;
    private List<MailDesc> m_SelectMailList;
    /// <summary>
    /// Page number used for mail list requests. Start sets it to 1, scrolling to the end increments
    /// it, and every A_MAIL_LIST answer overwrites it with the page the server reports. m_bReqMail
    /// is true while a scroll-triggered page request is outstanding, which blocks a second one
    /// until the answer clears it.
    /// </summary>
    private byte m_btPage;
    private bool m_bReqMail;
    /// <summary>
    /// m_nTotalCount is the server's mail total from each A_MAIL_LIST. m_nNowCount rises by one for
    /// each new mail added and drops by the number deleted after receive or delete answers. Scroll
    /// paging stops once the two are equal.
    /// </summary>
    private int m_nTotalCount;
    private int m_nNowCount;
    /// <summary>
    /// Set after a receive or delete packet is written and cleared when A_MAIL_RECV or
    /// A_MAIL_DELETE arrives. While it is set, further receive and delete presses return without
    /// sending.
    /// </summary>
    private bool m_bPacketSendWait_Mail;

    /// <summary>
    /// Element last toggled on in the inventory or uniform grid, or null. The use, delete and
    /// open-count buttons act on it, and BuyCardResult and OnRandomPackagePopup read its item for
    /// the overlay icon, so it must still be set when those answers arrive.
    /// </summary>
    private InvenElement m_SelectedInvenList;
    private MAIL_SCENE_STATE m_SceneState = MAIL_SCENE_STATE.eMSS_NONE;

    /// <summary>
    /// Item category shown in the current tab: coupon for inventory, uniform for uniforms.
    /// InitInventoryList filters by it, and it is sent as the category byte in use, open and delete
    /// requests.
    /// </summary>
    private ItemInfo.E_ITEM_CATEGORY m_eTeamItem_SelectCategory = ItemInfo.E_ITEM_CATEGORY.E_COUPON;
    /// <summary>
    /// Counts behind the up to three buttons of the open-count popup. OnOpenItemPopup fills them
    /// and Button_OpenItembutton0 to 2 send the matching entry.
    /// </summary>
    private byte[] m_btSelectItemCount = new byte[3];

    /// <summary>
    /// 1 selects the home uniform and 2 the away one. SetSceneState resets it to 1 and
    /// Button_ChangeUniformTeam flips it. The home and away fields below cache the equipped uniform
    /// for each side; InitUniform fills them and equip answers replace or clear them.
    /// </summary>
    private byte m_btUniformIndex;
    private ItemInfo m_Uniform_ItemInfo_Home;
    private ItemInfo m_Uniform_ItemInfo_Away;
    private InvenData m_Uniform_InvenData_Home;
    private InvenData m_Uniform_InvenData_Away;

    /// <summary>
    /// m_btResultCount is the number of cards in the last card-box answer. m_btCurResultOpenCount
    /// counts reveals, whether from single taps or reveal-all ticks. CloseBuyResult resets both.
    /// </summary>
    private byte m_btResultCount;
    private byte m_btCurResultOpenCount;
    /// <summary>
    /// While m_bAllOpenCard is true, Update calls AllOpenCardEffect every frame.
    /// m_fAllOpenCard_Time accumulates frame time between its 0.2 second reveal steps.
    /// </summary>
    private bool m_bAllOpenCard;
    private float m_fAllOpenCard_Time;
    /// <summary>
    /// While the random box popup is open, Update adds frame time to m_fRandomBoxTime. The popup's
    /// close button ignores presses until six seconds have passed.
    /// </summary>
    private bool m_bOnRandomBox;
    private float m_fRandomBoxTime;
    /// <summary>
    /// Player cards created from the last card-box or mail-receive answer. CloseBuyResult scans
    /// them for team deck achievements after the reveal overlay closes.
    /// </summary>
    private PlayerCard[] m_strResultCard;

    /// <summary>
    /// Live objects inside the current card result overlay, found by child path in BuyCardResult
    /// and used by the reveal methods. The serialized fields that follow are the prefabs they are
    /// cloned from.
    /// </summary>
    private GameObject m_Eff_B_Item_BoxAll;
    private GameObject m_Eff_B_CloseButtonGroup;
    private GameObject m_Eff_B_CardOpen_Eff;
    private GameObject m_Eff_B_AllOpenButton;

    [SerializeField]
    private GameObject Eff_B_Item_BoxAll;
    [SerializeField]
    private GameObject Eff_B_BackPage_Rare_All;
    [SerializeField]
    private GameObject Eff_B_CardOpen_Normal_All;
    [SerializeField]
    private GameObject Eff_B_CardOpen_All;

    /// <summary>
    /// Parallel lists built in BuyCardResult: entry i of each holds the back and the face of
    /// playerCard[i]. A face scaled to zero marks a card that has not been revealed yet.
    /// </summary>
    private List<GameObject> EffCard_BackList;
    private List<GameObject> EffCard_OpenList;
    private GameObject m_EffCardOpen_One;
    private GameObject m_EffCardOpen_Background;

    [SerializeField]
    private GameObject Mail_Element;
    [SerializeField]
    private GameObject UIGroup_Mail;
    [SerializeField]
    private GameObject Mail_EmptyGroup;
    [SerializeField]
    private UIScrollView Mail_ScrollView;
    [SerializeField]
    private UIGrid Mail_Grid;

    [SerializeField]
    private GameObject Inven_Element;
    /// <summary>
    /// Elements currently in the inventory or uniform grid. ArrangeInventory and RemoveInventory
    /// search it by unique ID, and InitInventoryList clears and refills it.
    /// </summary>
    private List<GameObject> m_Inven_Element_List;
    [SerializeField]
    private GameObject UIGroup_Inven;
    [SerializeField]
    private GameObject Inven_EmptyGroup;
    [SerializeField]
    private GameObject Inven_InfoGroup;
    [SerializeField]
    private UIScrollView Inven_ScrollView;
    [SerializeField]
    private UIGrid Inven_Grid;
    [SerializeField]
    private UILabel Inven_SelectItem_Desc;
    [SerializeField]
    private UITexture Inven_SelectItem_Icon;
    [SerializeField]
    private UILabel Inven_SelectItem_Name;
    [SerializeField]
    private UIButton InvenButton_Use;
    [SerializeField]
    private GameObject Inven_ItemOpenCountPopup;
    [SerializeField]
    private UIGrid IOC_Grid;
    [SerializeField]
    private GameObject IOC_ItemButton;

    [SerializeField]
    private GameObject UIGroup_Uniform;
    [SerializeField]
    private GameObject Uniform_InfoGroup;
    [SerializeField]
    private UILabel Uniform_Button_Change_Label;
    [SerializeField]
    private UIButton Uniform_Button_Use;
    [SerializeField]
    private UIButton Uniform_Button_Delete;
    [SerializeField]
    private GameObject Uniform_EmptyGroup;
    [SerializeField]
    private UIScrollView Uniform_ScrollView;
    [SerializeField]
    private UIGrid Uniform_Grid;
    [SerializeField]
    private UILabel Uniform_SelectItem_Desc;
    [SerializeField]
    private UILabel Uniform_SelectItem_Name;
    [SerializeField]
    private UILabel Uniform_SelectItem_TeamLabel;
    [SerializeField]
    private UITexture Uniform_SelectItem_Icon;
    [SerializeField]
    private UIButton Uniform_Button_Release;

    [SerializeField]
    private GameObject Eff_B_Random_BoxAll;

    /// <summary>
    /// Random box result overlay. It is created on first use, then only hidden and shown again,
    /// with its grid cleared before each new result.
    /// </summary>
    private GameObject m_Eff_B_Random_BoxAll;
    private UIGrid m_Eff_B_Random_BoxAll_Grid;
    private GameObject m_Eff_B_Random_BoxAll_Item;

    [SerializeField]
    private GameObject Eff_Skillpack_All;
    /// <summary>
    /// Skill pack result overlay for the latest E_RANDOMBOX_SKILL answer. CloseResultSkillOpen
    /// destroys it.
    /// </summary>
    private GameObject _EffSkillPack_All; 
    
    /// <summary>
    /// Runs once when the scene starts. The network interface is registered before
    /// _NOTIFY_GAME_SCENE and _REQ_MAIL_LIST write packets, so their answers reach this object. The
    /// mail lists are created before the first request, so the A_MAIL_LIST answer has somewhere to
    /// add to.
    /// </summary>
    private void Start()
    {
        GameObject levelManager = GameObject.Find("LevelManager");
        if (levelManager)
        {
            LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
        }

        GameObject netManager = GameObject.Find("NetManager");
        if (netManager)
        {
            NETMANAGER = netManager.GetComponent<s_NetManager>();
            NETMANAGER.SetInterface(this);
        }

        // LEVEL_MANAGER is used here without a null check, so the scene expects an object named
        // LevelManager carrying s_LevelManager.
        LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);

        GlobalData.SetGameManager(this);
        GlobalUIManager.Instance.InitStart(GLOBALUI_TYPE.DEFAULT, "보관함");

        m_MailIconTextureList = new Dictionary<uint, Texture2D>();
        m_BItemTBL = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);

        m_MailList = new List<MailDesc>();
        m_SelectMailList = new List<MailDesc>();

        // Tells the server the mail scene is active. SetSceneState below writes the same
        // notification again for the mail tab.
        _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MAIL);

        // The scroll view calls this when its list end is reached, which drives loading of the
        // next mail page.
        Mail_ScrollView.OnItemListEnd = OnInitializeItem_LoadMail;

        m_btPage = 1;
        _REQ_MAIL_LIST(m_btPage);

        m_SceneState = MAIL_SCENE_STATE.eMSS_MAIL;
        SetSceneState(m_SceneState);

        // These are created after SetSceneState, which the mail tab allows because it touches none
        // of them. If the first tab ever becomes inventory or uniform, InitInventoryList would
        // reach m_Inven_Element_List before it exists.
        m_Inven_Element_List = new List<GameObject>();

        EffCard_BackList = new List<GameObject>();
        EffCard_OpenList = new List<GameObject>();

        Inven_ItemOpenCountPopup.SetActive(false);

        // Clears the locally stored mail count when the mailbox is entered.
        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = 0;
    }

    /// <summary>
    /// Per-frame driver for the timed reveal of all cards and for the random box popup's minimum
    /// display time.
    /// </summary>
    private void Update()
    {
        if (m_bAllOpenCard)
        {
            AllOpenCardEffect();
        }

        if (m_bOnRandomBox)
        {
            m_fRandomBoxTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Linear search by MailID. A_MAIL_LIST uses it to drop mails already held, since re-requested
    /// pages can repeat entries.
    /// </summary>
    private bool IsExistsMail(uint uiMailUID)
    {
        foreach (var mail in m_MailList)
        {
            if (mail.MailID == uiMailUID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds the mail grid from the first mails in m_MailList. Every selected mail is unchecked
    /// and the selection emptied first, because the rows that showed those toggles are destroyed by
    /// ClearGridList.
    /// </summary>
    private void LoadMail()
    {
        Utility.ClearGridList(Mail_Grid);

        for (int i = 0; i < m_SelectMailList.Count; ++i)
            m_SelectMailList[i].bCheck = false;

        m_SelectMailList.Clear();
        int nCount =  m_MailList.Count;
        // At most eight rows are built. With 12 mails, only indexes 0 to 7 are added.
        if (nCount > 8)
            nCount = 8;

        for (int i = 0; i < nCount; ++i)
        {
            AddElement_Mail(m_MailList[i], i);
        }

        Debug.Log(nCount);
        // Scrolling is turned off for five or fewer rows and on for more. With 3 mails it is
        // disabled; with 12 (capped to 8) it is enabled.
        if (nCount <= 5)
        {
            Mail_ScrollView.enabled = false;
        }
        else
        {
            Mail_ScrollView.enabled = true;
        }
    }

    /// <summary>
    /// Finds a mail by ID. On a miss, mail is null and the result is false.
    /// </summary>
    private bool GetMail(uint uiMailUID, out MailDesc mail)
    {
        foreach (var m in m_MailList)
        {
            if (m.MailID == uiMailUID)
            {
                mail = m;
                return true;
            }
        }
        mail = null;
        return false;
    }

    /// <summary>
    /// Removes one mail from m_MailList and destroys its row, then shows the empty group if no mail
    /// is left. Remaining rows keep the index and background shade they were given when added.
    /// </summary>
    private void DeleteMail(uint uiMailUID)
    {
        foreach (var m in m_MailList)
        {
            if (m.MailID == uiMailUID)
            {
                // The break right after Remove is required: continuing to enumerate a List after
                // changing it throws.
                m_MailList.Remove(m);
                Destroy(m.mailObj);
                Mail_Grid.repositionNow = true;
                break;
            }
        }

        if (m_MailList.Count == 0)
        {
            Mail_EmptyGroup.SetActive(true);
        }
    }

    /// <summary>
    /// If the scroll view's local y has reached the list height of 64 per mail, the scroll is
    /// reset. For example, with 10 mails the limit is 640, so a view at y 700 snaps back after
    /// deletions shrink the list.
    /// </summary>
    private void CheckMailScrollHeight()
    {
        float ScrollMaxHeight = m_MailList.Count * 64;
        float ScrollMinHeight = 30;

        if (Mail_ScrollView.transform.localPosition.y >= ScrollMaxHeight)
        {
            Mail_ScrollView.ResetScrollPosotion(0, 30);
        }
    }

    /// <summary>
    /// Page loader for the scroll end. It does nothing until the view's local y is at least 35, or
    /// while a page request is outstanding, or once every mail the server reported is loaded. With
    /// 25 total and 20 loaded, it asks for page m_btPage + 1.
    /// </summary>
    private void OnInitializeItem_LoadMail()
    {
        if (Mail_ScrollView.transform.localPosition.y < 35)
            return;

        if (m_bReqMail == false && m_nNowCount != m_nTotalCount)
        {
            m_bReqMail = true;
            ++m_btPage;
            _REQ_MAIL_LIST(m_btPage);
        }
    }

    /// <summary>
    /// Fills a mail row from a MailDesc, either instantiating a new row or refreshing the given
    /// mailObj. Only a new row is parented under Mail_Grid. The index picks the background shade
    /// and is stored on the row's MailBoxElement with the mail ID.
    /// </summary>
    private void AddElement_Mail(MailDesc m, int nIndex, GameObject mailObj = null)
    {
        GameObject element = null;

        if (mailObj == null)
        {
            element = GameObject.Instantiate(Mail_Element) as GameObject;
        }
        else
        {
            element = mailObj;
        }

        // Links the mail to its row. DeleteMail destroys it through this link, and
        // Button_ReceiveMail_5 unchecks its toggle through it.
        m.mailObj = element;

        element.GetComponent<MailBoxElement>().m_nMailIndex = nIndex;
        element.GetComponent<MailBoxElement>().m_nMailUID = m.MailID;

        Transform child = null;

        child = element.transform.FindChild("Mail_Element_Toggle");
        child.GetComponent<UIToggle>().optionCanBeNone = true;
        child.GetComponent<UIToggle>().value = m.bCheck;

        // Odd indexes get the lighter 0.05 alpha shade and even indexes the 0.392 shade.
        // A_MAIL_LIST passes the list count after adding, so the first mail from the server gets
        // index 1 and the lighter shade, while LoadMail passes 0-based indexes.
        if (nIndex % 2 == 1)
        {
            element.transform.FindChild("Mail_Element_Background").GetComponent<UISprite>().color = new Color(0, 0, 0, 0.05f);
            child.GetComponent<UIButton>().hover = new Color(0, 0, 0, 0.05f);
            child.GetComponent<UIButton>().pressed = new Color(0, 0, 0, 0.05f);
        }
        else
        {
            element.transform.FindChild("Mail_Element_Background").GetComponent<UISprite>().color = new Color(0, 0, 0, 0.392f);
            child.GetComponent<UIButton>().hover = new Color(0, 0, 0, 0.392f);
            child.GetComponent<UIButton>().pressed = new Color(0, 0, 0, 0.392f);
        }

        child = element.transform.FindChild("Mail_Element_Label_DeleteDay");
        // Values of 24 or more are shown as whole days by integer division, followed by one table
        // suffix; smaller values are shown unchanged with another suffix. For example, 50 becomes
        // 2 and 23 stays 23.
        if (m.usRemainHour >= 24)
        {
            child.GetComponent<UILabel>().text = string.Format("삭제 {0}{1}", (m.usRemainHour / 24).ToString(), BCommonStringTBL.GetStringG(220748));
        }
        else
        {
            child.GetComponent<UILabel>().text = string.Format("삭제 {0}{1}", m.usRemainHour.ToString(), BCommonStringTBL.GetStringG(220749));
        }

        child = element.transform.FindChild("Mail_Element_Label_Name");

        UILabel nameLabel = null;
        if (null != child)
            nameLabel = child.GetComponent<UILabel>();

        // If the name label is missing, the method returns here, so the system tag, item icon and
        // item text stay unset, and a newly instantiated row is never parented to the grid.
        if (null == nameLabel)
            return;

        // Sets the row title by mail type, mostly from the common string table. Event mails use
        // their own title and GMS mails format nItemCount into the string. Types without a case
        // keep the prefab's text.
        switch ((E_MAIL_TYPE)m.MailType)
        {
            case E_MAIL_TYPE.eMT_LEAGUE_REWARD:
                nameLabel.text = BCommonStringTBL.GetStringG(220739);
                break;

            case E_MAIL_TYPE.eMT_MISSION_REWARD:
                nameLabel.text = BCommonStringTBL.GetStringG(220740);
                break;

            case E_MAIL_TYPE.eMT_REG_REWARD:
                nameLabel.text = BCommonStringTBL.GetStringG(220741);
                break;

            case E_MAIL_TYPE.eMT_ATTEND:
                nameLabel.text = "출석체크 보상";
                break;

            case E_MAIL_TYPE.eMT_EVENT_REWARD:
                nameLabel.text = m.strTitle;
                break;

            case E_MAIL_TYPE.eMT_SHOP:
                nameLabel.text = BCommonStringTBL.GetStringG(220530);
                break;

            case E_MAIL_TYPE.eMT_USER:
                nameLabel.text = string.Empty;
                break;

            case E_MAIL_TYPE.eMT_NETWORK_REWARD:
                nameLabel.text = BCommonStringTBL.GetStringG(220901);
                break;

            case E_MAIL_TYPE.eMT_HOMERUN:
                nameLabel.text = "타격모드 보상";
                break;
            case E_MAIL_TYPE.eMT_CHALLENGE:
                nameLabel.text = "도전모드 보상";
                break;
            case E_MAIL_TYPE.eMT_NETWORK_WNNING_STREAK:
                nameLabel.text = BCommonStringTBL.GetStringG(220963);
                break;
            case E_MAIL_TYPE.eMT_FASYSTEM:
                nameLabel.text = "FA 낙찰";
                break;
            case E_MAIL_TYPE.eMT_POPUPSTORE:
                nameLabel.text = "팝업상점 아이템 구매";
                break;
            case E_MAIL_TYPE.eMT_FIRSTPAYMENT:
                nameLabel.text = "최초 구매 이벤트 보상";
                break;
            case E_MAIL_TYPE.eMT_GACHA:
                nameLabel.text = "행운의 뽑기 보상";
                break;
            case E_MAIL_TYPE.eMT_PIECE_REWARD:
                nameLabel.text = "카드 제작";
                break;
            case E_MAIL_TYPE.eMT_RECOMMEND:
                nameLabel.text = "추천인 등록 보상";
                break;
            case E_MAIL_TYPE.eMT_RECOMMENDED:
                nameLabel.text = "추천인 보상";
                break;

            case E_MAIL_TYPE.eMT_VIP:
                nameLabel.text = "VIP 보상";
                break;

            case E_MAIL_TYPE.eMT_COUPON:
                nameLabel.text = BCommonStringTBL.GetStringG(230211);
                break;

            case E_MAIL_TYPE.eMT_SYSTEM:
                nameLabel.text = BCommonStringTBL.GetStringG(230210);
                break;

            case E_MAIL_TYPE.eMT_GMS:
                nameLabel.text = string.Format(BCommonStringTBL.GetStringG(230209), m.nItemCount);
                break;
            case E_MAIL_TYPE.eMT_LEAGUE_BEST_POSITION:
                nameLabel.text = BCommonStringTBL.GetStringG(230052);
                break;
            case E_MAIL_TYPE.eMT_LEAGUE_TITLE_HOLDER:
                nameLabel.text = BCommonStringTBL.GetStringG(230053);
                break;
            case E_MAIL_TYPE.eMT_LEAGUE_MONTH_MVP:
                nameLabel.text = BCommonStringTBL.GetStringG(230054);
                break;
            case E_MAIL_TYPE.eMT_LEAGUE_POSTSESION_MVP:
                nameLabel.text = BCommonStringTBL.GetStringG(230055);
                break;
            case E_MAIL_TYPE.eMT_LEAGUE_MONTH_TARGET:
                nameLabel.text = BCommonStringTBL.GetStringG(230056);
                break;
            case E_MAIL_TYPE.eMT_LEAGUE_PENNENTRACE_RESULT:
                nameLabel.text = BCommonStringTBL.GetStringG(230057);
                break;
            case E_MAIL_TYPE.eMT_LEAGUE_POSTSEASON_RESULT:
                nameLabel.text = BCommonStringTBL.GetStringG(230058);
                break;
            case E_MAIL_TYPE.eMT_MISSION_DAILY:
                nameLabel.text = BCommonStringTBL.GetStringG(230059);
                break;
            case E_MAIL_TYPE.eMT_MISSION_WEEKLY:
                nameLabel.text = BCommonStringTBL.GetStringG(230060);
                break;
            case E_MAIL_TYPE.eMT_CHALLENGE_REWARD:
                nameLabel.text = BCommonStringTBL.GetStringG(230061);
                break;
            case E_MAIL_TYPE.eMT_CHALLENGE_CLEAR:
                nameLabel.text = BCommonStringTBL.GetStringG(230062);
                break;
            case E_MAIL_TYPE.eMT_MISSION_EMBLUM_REWARD:
                nameLabel.text = BCommonStringTBL.GetStringG(230063);
                break;
            case E_MAIL_TYPE.eMT_TUTORIAL_REWARD:
                nameLabel.text = BCommonStringTBL.GetStringG(230064);
                break;
            case E_MAIL_TYPE.eMT_PROMOTION_ITEM:
                nameLabel.text = BCommonStringTBL.GetStringG(230361);
                break;
            case E_MAIL_TYPE.eMT_PROMOTION_BALL:
                nameLabel.text = BCommonStringTBL.GetStringG(230361);
                break;
            case E_MAIL_TYPE.eMT_DIRECT_PURCHASE:
                nameLabel.text = BCommonStringTBL.GetStringG(230282);
                break;
        }

        child = element.transform.FindChild("Mail_Element_Label_System");
        // Event mails get one tag text in green; every other type gets the other tag text in
        // orange.
        switch ((E_MAIL_TYPE)m.MailType)
        {
            case E_MAIL_TYPE.eMT_EVENT_REWARD:
                child.GetComponent<UILabel>().text = "이벤트";
                child.GetComponent<UILabel>().color = new Color(0.321f, 0.796f, 0.321f);
                break;
            default:
                child.GetComponent<UILabel>().text = "시스템";
                child.GetComponent<UILabel>().color = new Color(0.988f, 0.78f, 0.549f);
                break;
        }


        // Icon and item text are filled only for a positive ItemCode found in the item table;
        // otherwise those children keep their prefab contents.
        if (m.ItemCode > 0)
        {
            ItemInfo itemInfo = null;
            if (m_BItemTBL.FindFromTBL(m.ItemCode, out itemInfo))
            {
                child = element.transform.FindChild("Mail_Element_Label_ItemName");

                Transform icon = element.transform.FindChild("Mail_Element_Icon");
                Texture2D textureIcon = null;

                // Loads the icon on a cache miss. The asset bundle name is the icon prefix plus
                // the file name of "Texture/<ItemIcon>".
                if (m_MailIconTextureList.TryGetValue(m.ItemCode, out textureIcon) == false)
                {
                    string filename = string.Format("Texture/{0}", itemInfo.ItemIcon);
                    textureIcon = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
                    if (textureIcon != null)
                        m_MailIconTextureList.Add(m.ItemCode, textureIcon);
                }
                icon.GetComponent<UITexture>().mainTexture = textureIcon;

                // Point and cash rewards show the amount with group separators, so 12345 becomes
                // "12,345" followed by the currency word.
                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
                {
                    child.GetComponent<UILabel>().text = string.Format("{0} {1}", string.Format("{0:n0}", m.nItemCount), BCommonStringTBL.GetStringG(220744));
                }
                else if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH)
                {
                    child.GetComponent<UILabel>().text = string.Format("{0} {1}", string.Format("{0:n0}", m.nItemCount), BCommonStringTBL.GetStringG(220745));
                }
                else if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_PLAYERCARD)
                {
                    BPlayerCardTBL playerCardTBL = (BPlayerCardTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                    BPlayerTBL playerTBL = (BPlayerTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL);


                    BPlayerCard playerCardInfo = null;
                    uint uiPlayerUID = 0;

                    // For player card mails, nItemCount carries the card table ID rather than a
                    // count. The label is set only when both the card and its player are found in
                    // their tables.
                    if (playerCardTBL.FindFromTBL((uint)m.nItemCount, out playerCardInfo))
                    {
                        uiPlayerUID = playerCardInfo.m_PlayerUID;

                        BPlayer playerInfo = null;
                        if (playerTBL.FindFromTBL(playerCardInfo.m_PlayerUID, out playerInfo))
                        {
                            child.GetComponent<UILabel>().text = string.Format("{0} {1}성 {2}년 {3} {4}", "선수카드 : ", 
                                playerCardInfo.m_Grade, playerInfo.m_Year.ToString(), playerInfo.m_Name, Utility.GetPlayerKindText((PLAYERCARD_KIND)playerCardInfo.m_Kind));
                        }
                    } 
                }
				else if (itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED)
				{
				    child.GetComponent<UILabel>().text = string.Format("{0} {1} {2}", itemInfo.ItemName, m.nItemCount.ToString(), BCommonStringTBL.GetStringG(220746));
				}
				else
				{
				    child.GetComponent<UILabel>().text = string.Format("{0} {1} {2}", itemInfo.ItemName, m.nItemCount.ToString(), BCommonStringTBL.GetStringG(220747));
				}
            }
        }

        // Only rows created here are parented to the grid and scaled. repositionNow makes the grid
        // lay its children out again.
        if (mailObj == null)
        {
            element.transform.parent = Mail_Grid.transform;
            element.transform.localPosition = Mail_Grid.transform.localPosition;
            element.transform.localScale = Vector3.one;
            Mail_Grid.repositionNow = true;
        }
    }

    private void RefreshTeamItem_EquipItemList()
    {
        List<InvenData> iTemList = LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
        foreach (var invenData in iTemList)
        {
            ItemInfo itemInfo = null;
            if (m_BItemTBL.FindFromTBL(invenData.ItemUID, out itemInfo) == false)
            {
                continue;
            }

            switch (itemInfo.ItemCategory)
            {
                case ItemInfo.E_ITEM_CATEGORY.E_UNIFORM:
                    break;

                case ItemInfo.E_ITEM_CATEGORY.E_ITEM:
                    break;
            }
        }
    }

    /// <summary>
    /// Called from a mail row's toggle with the new checked state. It returns false only when a
    /// check is refused because five mails are already selected; in that case the mail's bCheck is
    /// set back to false.
    /// </summary>
    public bool Button_ClickMailList(uint nMailID, bool bCheck)
    {
        int nIndex = 0;

        for (int i = 0; i < m_MailList.Count; ++i)
        {
            if (m_MailList[i].MailID == nMailID)
            {
                nIndex = i;
                break;
            }
        }

        // The flag is written before the limit check, which is why the refusal path resets it.
        m_MailList[nIndex].bCheck = bCheck;
        if (bCheck == true)
        {
            // With five mails already selected, a sixth check shows the popup and is not added.
            if (m_SelectMailList.Count >= 5)
            {
                GameUI.ActiveOKPopup(true, "우편함을 5개 이상 선택할 수 없습니다.", null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
                m_MailList[nIndex].bCheck = false;
                return false;
            }
            m_SelectMailList.Add(m_MailList[nIndex]);
            return true;
        }
        m_SelectMailList.Remove(m_MailList[nIndex]);
        return true;
    }

    /// <summary>
    /// Reads the toggle on the element's background child. In the inventory tab, the selection
    /// fills or clears the info panel. In the uniform tab, it enables or disables the use and
    /// delete buttons. The mail tab does nothing beyond the sound.
    /// </summary>
    public void Button_ClickInvenList(InvenElement element)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        Transform child = element.transform.FindChild("Inven_Element_BG");
        UIToggle toggle = child.GetComponent<UIToggle>();

        switch (m_SceneState)
        {
            case MAIL_SCENE_STATE.eMSS_INVEN:
                if (toggle.value == true)
                {
                    m_SelectedInvenList = element;
                    SelectInvenInfo(element.m_Item, element.m_ItemInfo);
                }
                else
                {
                    m_SelectedInvenList = null;
                    SelectInvenInfo(null, null);
                }
                break;

            case MAIL_SCENE_STATE.eMSS_UNIFORM:
                if (toggle.value == true)
                {
                    m_SelectedInvenList = element;
                    SetUniformButtonState(element.m_Item);
                }
                else
                {
                    m_SelectedInvenList = null;
                    SetUniformButtonState(null);
                }
                break;
        }
    }

    /// <summary>
    /// Routes the selected item by its ItemUsing value. Equip items send an equip request, usable
    /// random boxes send an open request or show the count popup, and inventory extension keep
    /// items send a use request. Usings other than use, keep or equip leave eType as NONE and send
    /// nothing.
    /// </summary>
    public void Button_UseItem()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        if (m_SelectedInvenList == null)
        {
            GameUI.ActiveOKPopup(true, "사용할 아이템을 선택해주세요.", null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
            return;
        }

        USEITEM_TYPE eType = USEITEM_TYPE.NONE;

        switch ((ItemInfo.E_ITEM_USING)m_SelectedInvenList.m_Item.ItemUsing)
        {
            case ItemInfo.E_ITEM_USING.E_USE:
                eType = USEITEM_TYPE.USE;
                break;
            case ItemInfo.E_ITEM_USING.E_KEEP:
                eType = USEITEM_TYPE.KEEP;
                break;
            case ItemInfo.E_ITEM_USING.E_EQUIP:
                eType = USEITEM_TYPE.EQUIP;
                break;
        }

        Debug.Log(eType.ToString());

        switch (eType)
        {
            case USEITEM_TYPE.EQUIP:
                {
                    InvenData itemData = null;
                    uint uiUniqueID = m_SelectedInvenList.m_Item.ItemUniqueID;

                    // The item is looked up again in the item manager by unique ID, and its table
                    // row must agree that it is equippable before any request is sent.
                    if (LEVEL_MANAGER.m_MyItemManager.FindInven(uiUniqueID, out itemData))
                    {
                        ItemInfo itemInfo = null;
                        if (m_BItemTBL.FindFromTBL(itemData.ItemUID, out itemInfo))
                        {
                            if (itemInfo.ItemUsing != ItemInfo.E_ITEM_USING.E_EQUIP)
                            {
                                Debug.LogError("This item is not Takeon!!! " + itemInfo.UID);
                                return;
                            }

                            if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM || itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_ITEM)
                            {
                                // The slot is the effect category's numeric value minus 29; for
                                // uniforms it is replaced by m_btUniformIndex, so a uniform goes
                                // to slot 1 (home) or 2 (away). Other categories take the first
                                // free slot from FindEmptySlotIndex.
                                int nEquipSlot = (int)itemInfo.EffectCategory - 29;

                                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
                                {
                                    nEquipSlot = m_btUniformIndex;
                                }

                                if (uiUniqueID > 0)
                                {
                                    _REQ_TEAMITEM_EQUIP((byte)m_eTeamItem_SelectCategory, (int)uiUniqueID, 1, (byte)nEquipSlot);
                                }
                                else
                                {
                                    Debug.LogWarning("m_SceneUI.GetInvenEquipSelectItem()" + uiUniqueID);
                                }
                            }
                            else
                            {
                                byte btEmptySlot = 0;
                                if (FindEmptySlotIndex(out btEmptySlot))
                                {
                                    _REQ_TEAMITEM_EQUIP((byte)m_eTeamItem_SelectCategory, (int)uiUniqueID, 1, btEmptySlot);
                                }
                                else
                                {
                                    Debug.LogError("Not Enough Slot!!!");
                                }
                            }
                        }
                    }
                }
                break;

            case USEITEM_TYPE.USE:
                {
                    Debug.Log("USEITEM_TYPE.USE");
                    InvenData itemData = null;
                    uint uiUniqueID = m_SelectedInvenList.m_Item.ItemUniqueID;


                    if (LEVEL_MANAGER.m_MyItemManager.FindInven(uiUniqueID, out itemData))
                    {
                        ItemInfo itemInfo = null;
                        if (m_BItemTBL.FindFromTBL(itemData.ItemUID, out itemInfo))
                        {
                            if (itemInfo.ItemUsing != ItemInfo.E_ITEM_USING.E_USE)
                            {
                                Debug.LogError("This item is not Using!!! " + itemInfo.UID);
                                return;
                            }
                        }

                        // Player card boxes, card kind boxes and skill packs can be opened several
                        // at once. Gold star and item boxes always open one. Battle reward items
                        // send nothing.
                        switch (itemInfo.EffectCategory)
                        {
                            case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARD_RANDOMBOX:
                            case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARDKIND_RANDOMBOX:
                            case ItemInfo.E_EFFECT_CATEGORY.E_SKILL:
                                {
                                    // A stack of exactly one opens immediately. Larger stacks show
                                    // the count popup, whose buttons send the open request with
                                    // the chosen count.
                                    if (itemData.StackCount == 1)
                                    {
                                        _REQ_RANDOMBOX_OPEN((byte)m_eTeamItem_SelectCategory, (int)uiUniqueID);
                                    }
                                    else
                                    {
                                        OnOpenItemPopup(itemData.StackCount);
                                    }
                                }
                                break;

                            case ItemInfo.E_EFFECT_CATEGORY.E_GOLD_STAR_RANDOM:
                            case ItemInfo.E_EFFECT_CATEGORY.E_ITEM_RANDOMBOX:
                                {
                                    _REQ_RANDOMBOX_OPEN((byte)m_eTeamItem_SelectCategory, (int)uiUniqueID);
                                }
                                break;
                            case ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_REWARD:
                                break;
                        }
                    }
                }
                break;

            case USEITEM_TYPE.KEEP:
                {
                    ItemInfo itemInfo = null;

                    if (m_BItemTBL.FindFromTBL(m_SelectedInvenList.m_Item.ItemUID, out itemInfo))
                    {
                        // Only pitcher or batter inventory extension items are usable from the
                        // keep branch; other keep items send nothing.
                        if (itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND ||
                            itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND)
                        {
                            // Three packets are written in order: a scene notification for the
                            // card scene, the use request with the item's unique ID, and a
                            // notification back to the item scene, so the use request is sent
                            // while the server-side scene is set to the card scene.
                            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                            NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_MYCARD);
                            NETMANAGER.Write.SerializeEnd();

                            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
                            NETMANAGER.Write.Serialize((int)m_SelectedInvenList.m_Item.ItemUniqueID);
                            NETMANAGER.Write.SerializeEnd();

                            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                            NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_MYITEM);
                            NETMANAGER.Write.SerializeEnd();
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Asks for confirmation before deleting the selected item. The popup gets the callback as the
    /// method name "DeleteItemOk", so renaming that method also requires changing this argument.
    /// </summary>
    public void Button_DeleteItem()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_SelectedInvenList == null)
        {
            GameUI.ActiveOKPopup(true, "삭제할 아이템을 선택해주세요.", null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
            return;
        }

        GameUI.ActiveOKCancelPopup(true, 220399, this, "DeleteItemOk", "", "", "", false);
    }

    /// <summary>
    /// Confirmation callback. It closes the popup and sends the delete with the current category
    /// and the selected element's unique ID, so the selection must not have been cleared in
    /// between.
    /// </summary>
    public void DeleteItemOk()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
        _REQ_TEAMITEM_DELETE((byte)m_eTeamItem_SelectCategory, (int)m_SelectedInvenList.m_Item.ItemUniqueID);
    }

    /// <summary>
    /// Fills the inventory info panel for a selection, or clears it when both arguments are null.
    /// The icon comes through the shared texture cache. The use button is enabled for use and equip
    /// items and for inventory extension keep items, and disabled for other keep items.
    /// </summary>
    private void SelectInvenInfo(InvenData itemData, ItemInfo itemInfo)
    {
        if (itemData == null && itemInfo == null)
        {
            Inven_SelectItem_Icon.mainTexture = null;
            Inven_SelectItem_Name.text = string.Empty;
            Inven_SelectItem_Desc.text = string.Empty;
            return;
        }
        Texture2D textureIcon = null;
        if (m_MailIconTextureList.TryGetValue(itemData.ItemUID, out textureIcon) == false)
        {
            string filename = string.Format("Texture/{0}", itemInfo.ItemIcon);
            textureIcon = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
            if (textureIcon != null)
                m_MailIconTextureList.Add(itemData.ItemUID, textureIcon);
        }

        Inven_SelectItem_Icon.mainTexture = textureIcon;
        Inven_SelectItem_Name.text = itemInfo.ItemName;
        Inven_SelectItem_Desc.text = Utility.GetLinePeedText(itemInfo.ItemDesc);

        Debug.Log((ItemInfo.E_ITEM_USING)itemData.ItemUsing);
        // Reads the ItemUsing value copied into InvenData by InitInventoryList. A value outside
        // use, equip and keep leaves the button in whatever state the previous selection set.
        switch ((ItemInfo.E_ITEM_USING)itemData.ItemUsing)
        {
            case ItemInfo.E_ITEM_USING.E_USE:
                InvenButton_Use.SetState(UIButtonColor.State.Normal, true);
                InvenButton_Use.enabled = true;
                break;
            case ItemInfo.E_ITEM_USING.E_EQUIP:
                InvenButton_Use.SetState(UIButtonColor.State.Normal, true);
                InvenButton_Use.enabled = true;
                break;
            case ItemInfo.E_ITEM_USING.E_KEEP:
                {
                    if (itemInfo != null)
                    {
                        if (itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND ||
                            itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND)
                        {
                            InvenButton_Use.SetState(UIButtonColor.State.Normal, true);
                            InvenButton_Use.enabled = true;
                        }
                        else
                        {
                            InvenButton_Use.enabled = false;
                            InvenButton_Use.SetState(UIButtonColor.State.Disabled, true);
                        }
                    }
                    else
                    {
                        InvenButton_Use.enabled = false;
                        InvenButton_Use.SetState(UIButtonColor.State.Disabled, true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds the grid of the current tab from the item manager's inventory list, keeping only
    /// items whose table category equals m_eTeamItem_SelectCategory. The selection panel is cleared
    /// first because the old elements are destroyed. Items missing from the item table are skipped.
    /// </summary>
    private void InitInventoryList()
    {
        if (m_SceneState == MAIL_SCENE_STATE.eMSS_INVEN)
        {
            Utility.ClearGridList(Inven_Grid);
        }
        else if (m_SceneState == MAIL_SCENE_STATE.eMSS_UNIFORM)
        {
            Utility.ClearGridList(Uniform_Grid);
        }

        SelectInvenInfo(null, null);

        m_Inven_Element_List.Clear();

        List<InvenData> itemList = LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM);
        int nElementCount = 0;
        foreach (var invenData in itemList)
        {
            ItemInfo itemInfo = null;
            if (m_BItemTBL.FindFromTBL(invenData.ItemUID, out itemInfo) == false)
            {
                continue;
            }

            if (itemInfo.ItemCategory != m_eTeamItem_SelectCategory)
            {
                continue;
            }


            GameObject element = GameObject.Instantiate(Inven_Element) as GameObject;

            Texture2D textureIcon = null;
            if (m_MailIconTextureList.TryGetValue(invenData.ItemUID, out textureIcon) == false)
            {
                string filename = string.Format("Texture/{0}", itemInfo.ItemIcon);
                textureIcon = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
                if (textureIcon != null)
                    m_MailIconTextureList.Add(invenData.ItemUID, textureIcon);
            }
            // Copies the table's using type onto the inventory record; SelectInvenInfo and
            // Button_UseItem read it from there later.
            invenData.ItemUsing = (byte)itemInfo.ItemUsing;

            // nElementCount is the running index of shown elements, so skipped items leave no
            // gaps.
            element.GetComponent<InvenElement>().InitInvenData(invenData, itemInfo, textureIcon, nElementCount);

            if (m_SceneState == MAIL_SCENE_STATE.eMSS_INVEN)
            {
                m_Inven_Element_List.Add(element);
                element.transform.localPosition = Inven_Grid.transform.localPosition;
                element.transform.parent = Inven_Grid.transform;
                element.transform.localScale = Vector3.one;
                Inven_Grid.repositionNow = true;
            }
            else if (m_SceneState == MAIL_SCENE_STATE.eMSS_UNIFORM)
            {
                m_Inven_Element_List.Add(element);
                element.transform.localPosition = Uniform_Grid.transform.localPosition;
                element.transform.parent = Uniform_Grid.transform;
                element.transform.localScale = Vector3.one;
                Uniform_Grid.repositionNow = true;
            }

            nElementCount++;
        }

        // With no matching items, the tab's empty group is shown, and in the inventory tab the
        // info group is hidden; otherwise the opposite.
        if (nElementCount == 0)
        {
            if (m_SceneState == MAIL_SCENE_STATE.eMSS_INVEN)
            {
                Inven_InfoGroup.SetActive(false);
                Inven_EmptyGroup.SetActive(true);
                SelectInvenInfo(null, null);
            }
            else if (m_SceneState == MAIL_SCENE_STATE.eMSS_UNIFORM)
            {
                Uniform_EmptyGroup.SetActive(true);
            }
        }
        else
        {
            if (m_SceneState == MAIL_SCENE_STATE.eMSS_INVEN)
            {
                Inven_InfoGroup.SetActive(true);
                Inven_EmptyGroup.SetActive(false);
            }
            else if (m_SceneState == MAIL_SCENE_STATE.eMSS_UNIFORM)
            {
                Uniform_EmptyGroup.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refreshes the stack label of the element whose unique ID matches, using the StackCount
    /// already updated in the item manager. Only the first match is updated.
    /// </summary>
    private void ArrangeInventory(uint uiUniqueID, short IncreaseValue)
    {
        foreach (var ep in m_Inven_Element_List)
        {
            InvenElement element = ep.GetComponent<InvenElement>();

            if (element.m_Item.ItemUniqueID == uiUniqueID)
            {
                element.SetItemStackCount(element.m_Item.StackCount);
                break;
            }
        }

        if (m_Inven_Element_List.Count == 0)
        {
            if (m_SceneState == MAIL_SCENE_STATE.eMSS_INVEN)
            {
                SelectInvenInfo(null, null);
                Inven_EmptyGroup.SetActive(true);
            }
            else if (m_SceneState == MAIL_SCENE_STATE.eMSS_UNIFORM)
            {
                Uniform_EmptyGroup.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Removes and destroys the element with the given unique ID, then repositions the inventory
    /// grid, resets its scroll and clears the info panel. The break directly after Remove keeps the
    /// enumeration from continuing over the changed list.
    /// </summary>
    private void RemoveInventory(uint uiUniqueID)
    {
        foreach (var ep in m_Inven_Element_List)
        {
            InvenElement element = ep.GetComponent<InvenElement>();

            if (element.m_Item.ItemUniqueID == uiUniqueID)
            {
                m_Inven_Element_List.Remove(ep);
                Destroy(ep);
                Inven_Grid.repositionNow = true;
                Inven_ScrollView.ResetScrollPosotion(130, 26);
                SelectInvenInfo(null, null);
                break;
            }
        }

        if (m_Inven_Element_List.Count == 0)
        {
            if (m_SceneState == MAIL_SCENE_STATE.eMSS_INVEN)
            {
                SelectInvenInfo(null, null);
                Inven_EmptyGroup.SetActive(true);
            }
            else if (m_SceneState == MAIL_SCENE_STATE.eMSS_UNIFORM)
            {
                Uniform_EmptyGroup.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the count popup with buttons for 1, then multiples of 5, up to the stack count capped
    /// at 10. With 7 the buttons are 1, 5 and 7; with 3 they are 1 and 3; with 10 they are 1, 5 and
    /// 10. The third button always reaches the cap, so at most three buttons are made, matching
    /// m_btSelectItemCount.
    /// </summary>
    private void OnOpenItemPopup(int nCount)
    {
        Inven_ItemOpenCountPopup.SetActive(true);
        Utility.ClearGridList(IOC_Grid);

        if (nCount > 10)
        {
            nCount = 10;
        }
        int par = 1;
        int bIndex = 0;
        bool bloop = true;
        while (bloop)
        {
            GameObject itemButton = GameObject.Instantiate(IOC_ItemButton) as GameObject;
            itemButton.transform.localPosition = IOC_Grid.transform.localPosition;
            itemButton.transform.parent = IOC_Grid.transform;
            itemButton.transform.localScale = Vector3.one;
            IOC_Grid.repositionNow = true;

            Transform label = null;

            // Each button is bound by method name to Button_OpenItembutton0, 1 or 2, so those
            // names must stay in step with bIndex.
            EventDelegate ev = new EventDelegate(this, "Button_OpenItembutton" + bIndex);
            EventDelegate.Add(itemButton.GetComponent<UIButton>().onClick, ev);

            // par becomes 1 for the first button and bIndex * 5 after that. Once par reaches
            // nCount, it is clamped to nCount and the loop stops.
            par = bIndex * 5;
            if (par == 0)
                par = 1;

            if (par >= nCount)
            {
                par = nCount;
                bloop = false;
            }
            m_btSelectItemCount[bIndex] = (byte)par;

            if ((label = itemButton.transform.FindChild("IOC_ItemCount")) != null)
            {
                label.GetComponent<UILabel>().text = string.Format("{0}개", par);
            }
            ++bIndex;
        }

    }

    public void Button_CloseItemOpenPopup()
    {
        Inven_ItemOpenCountPopup.SetActive(false);
    }

    /// <summary>
    /// The three handlers below differ only in which m_btSelectItemCount entry they send. Each one
    /// hides the popup and sends an open request for the selected element, or logs and returns if
    /// nothing is selected.
    /// </summary>
    public void Button_OpenItembutton0()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
        Inven_ItemOpenCountPopup.SetActive(false);
        if (null == m_SelectedInvenList)
        {
            Debug.LogError("m_SelectedInvenList is Null!!!");
            return;
        }
        _REQ_RANDOMBOX_OPEN((byte)m_eTeamItem_SelectCategory, (int)m_SelectedInvenList.m_Item.ItemUniqueID, m_btSelectItemCount[0]);
    }

    public void Button_OpenItembutton1()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

        Inven_ItemOpenCountPopup.SetActive(false);

        if (null == m_SelectedInvenList)
        {
            Debug.LogError("m_SelectedInvenList is Null!!!");
            return;
        }
        _REQ_RANDOMBOX_OPEN((byte)m_eTeamItem_SelectCategory, (int)m_SelectedInvenList.m_Item.ItemUniqueID, m_btSelectItemCount[1]);
    }

    public void Button_OpenItembutton2()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);

        Inven_ItemOpenCountPopup.SetActive(false);

        if (null == m_SelectedInvenList)
        {
            Debug.LogError("m_SelectedInvenList is Null!!!");
            return;
        }
        _REQ_RANDOMBOX_OPEN((byte)m_eTeamItem_SelectCategory, (int)m_SelectedInvenList.m_Item.ItemUniqueID, m_btSelectItemCount[2]);
    }

    /// <summary>
    /// Builds the card reveal overlay under "UI Root" for the cards from a card box answer. One
    /// card is shown large and face up at once. Several cards are laid out face down in a back
    /// grid, with their faces made in the open grid at zero scale, and reveal by tapping or by the
    /// reveal-all button. The close group stays hidden until every card is shown.
    /// </summary>
    public void BuyCardResult(PlayerCard[] playerCard, byte Count)
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_ITEM_PACKAGE);

        Transform UI_ROOT = GameObject.Find("UI Root").transform;

        GameObject mCardResultALL = GameObject.Instantiate(Eff_B_Item_BoxAll) as GameObject;
        m_Eff_B_Item_BoxAll = mCardResultALL;

        m_Eff_B_CloseButtonGroup = mCardResultALL.transform.FindChild("Eff_B_CardOpen_BG/Eff_B_CloseButtonGroup").gameObject;
        Transform findObject = m_Eff_B_CloseButtonGroup.transform.FindChild("Eff_B_CloseButton");
        EventDelegate mEvent = new EventDelegate(this, "CloseBuyResult");
        EventDelegate.Add(findObject.GetComponent<UIButton>().onClick, mEvent);

        Texture2D textureIcon = null;
        // The overlay's box icon is the selected inventory item's icon, so m_SelectedInvenList
        // must still point at the opened box.
        if (m_MailIconTextureList.TryGetValue(m_SelectedInvenList.m_Item.ItemUID, out textureIcon) == false)
        {
            ItemInfo itemInfo = null;
            if (m_BItemTBL.FindFromTBL(m_SelectedInvenList.m_Item.ItemUID, out itemInfo))
            {
                string filename = string.Format("Texture/{0}", itemInfo.ItemIcon);
                textureIcon = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
                m_MailIconTextureList.Add(m_SelectedInvenList.m_Item.ItemUID, textureIcon);
            }
        }

        Transform TexturObj = mCardResultALL.transform.FindChild("Eff_B_Item_Box001/Eff_B_Item_BoX_Eff/Eff_B_ItemBox/Item_Box");
        if (null != TexturObj)
        {
            TexturObj.GetComponent<UITexture>().mainTexture = textureIcon;
        }

        findObject = mCardResultALL.transform.FindChild("Eff_B_Item_Box002/A_CARD/Eff_B_AllOpenButton");
        m_Eff_B_AllOpenButton = findObject.gameObject;
        mEvent = new EventDelegate(this, "Button_AllOpendCard");
        EventDelegate.Add(findObject.GetComponent<UIButton>().onClick, mEvent);

        m_Eff_B_CloseButtonGroup.SetActive(false);

        mCardResultALL.transform.parent = UI_ROOT;
        mCardResultALL.transform.localScale = Vector3.one;
        UIGrid mBackGrid = mCardResultALL.transform.FindChild("Eff_B_Item_Box002/A_CARD/Eff_B_Grid").GetComponent<UIGrid>();
        UIGrid mOpenGrid = mCardResultALL.transform.FindChild("Eff_B_Item_Box002/A_CARD/Eff_B_Grid2").GetComponent<UIGrid>();

        // For more than ten cards it returns here, after the overlay is parented and before any
        // card is built.
        if (Count > 10)
            return;

        // The single-card layout depends on the array length, not on Count. The close group is
        // shown at once and the reveal-all button hidden.
        if (playerCard.Length == 1)
        {
            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            baseInfo.initialize(playerCard[0].GetCardID(), true);

            GameObject Eff_CardOpen = GameObject.Instantiate(Eff_B_CardOpen_All) as GameObject;
            m_Eff_B_CardOpen_Eff = Eff_CardOpen.transform.FindChild("Eff_B_CardOpen_Eff").gameObject;

            m_Eff_B_CloseButtonGroup.SetActive(true);

            GameObject Eff_CardOpen_Front = Eff_CardOpen.transform.FindChild("Eff_B_CardOpen_Eff/PlayerCard_Front").gameObject;
            PlayerCardDisplay2015.DisplayPlayerCard_Large(Eff_CardOpen_Front, playerCard[0], -1, -1);
            Eff_CardOpen.transform.parent = mCardResultALL.transform;
            Eff_CardOpen.transform.localScale = Vector3.one;

            m_Eff_B_AllOpenButton.SetActive(false);
        }
        else
        {
            // The touch hint is hidden by scaling it to zero; Button_AllOpendCard and the last
            // single reveal scale it back.
            m_Eff_B_Item_BoxAll.transform.FindChild("Eff_B_CardOpen_BG/touch_text").localScale = Vector3.zero;

            for (int i = 0; i < Count; ++i)
            {
                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                baseInfo.initialize(playerCard[i].GetCardID(), true);

                GameObject Eff_CardOpen_Back = GameObject.Instantiate(Eff_B_BackPage_Rare_All) as GameObject;
                findObject = Eff_CardOpen_Back.transform.FindChild("CardBACK");

                // Each back is bound by name to Select_EffectCardBack0 to 9. That fixed set is why
                // more than ten cards cannot be laid out.
                mEvent = new EventDelegate(this, string.Format("Select_EffectCardBack{0}", i));
                EventDelegate.Add(findObject.GetComponent<UIButton>().onClick, mEvent);

                Eff_CardOpen_Back.transform.parent = mBackGrid.transform;
                Eff_CardOpen_Back.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                mBackGrid.repositionNow = true;
                EffCard_BackList.Add(Eff_CardOpen_Back);
                // High-class cards keep the rare decoration on their back; the others have its
                // three parts turned off.
                if (baseInfo.IsHighClassCard())
                    continue;

                Eff_CardOpen_Back.transform.FindChild("Eff_B_BackPage_Rare_Center").gameObject.SetActive(false);
                Eff_CardOpen_Back.transform.FindChild("Eff_B_BackPage_Rare_Frame01").gameObject.SetActive(false);
                Eff_CardOpen_Back.transform.FindChild("Eff_B_BackPage_Rare_Glow").gameObject.SetActive(false);
            }

            // Runs once per back created above, which equals Count because CloseBuyResult empties
            // both lists after each overlay.
            for (int i = 0; i < EffCard_BackList.Count; ++i)
            {
                BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                baseInfo.initialize(playerCard[i].GetCardID(), true);

                GameObject Eff_CardOpen_Open = GameObject.Instantiate(Eff_B_CardOpen_Normal_All) as GameObject;
                Eff_CardOpen_Open.transform.parent = mOpenGrid.transform;
                Eff_CardOpen_Open.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                mOpenGrid.repositionNow = true;

                GameObject Eff_CardOpen_Open_Front = Eff_CardOpen_Open.transform.FindChild("Eff_B_CardOpen_Multiple/PlayerCard_Front").gameObject;
                PlayerCardDisplay2015.DisplayPlayerCard_Large(Eff_CardOpen_Open_Front, playerCard[i], -1, -1);

                Eff_CardOpen_Open_Front = Eff_CardOpen_Open.transform.FindChild("Eff_B_CardOpen_Multiple").gameObject;
                Eff_CardOpen_Open_Front.GetComponent<Animation>().Stop();
                EffCard_OpenList.Add(Eff_CardOpen_Open);
                if (!baseInfo.IsHighClassCard())
                    Eff_CardOpen_Open.transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001").gameObject.SetActive(false);

                // Zero scale marks the face as unrevealed; the reveal methods test for it and set
                // 0.7 scale to show it.
                Eff_CardOpen_Open.transform.localScale = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Starts the timed reveal of every card still face down. If all are already open, it only
    /// hides the button.
    /// </summary>
    public void Button_AllOpendCard()
    {
        if (m_btCurResultOpenCount == m_btResultCount)
        {
            m_Eff_B_AllOpenButton.SetActive(false);
            return;
        }
        // Results of fewer than seven cards play one sound, larger results the other.
        if (m_btResultCount < 7)
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_5);
        }
        else
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_10);
        }

        m_bAllOpenCard = true;
        m_Eff_B_AllOpenButton.SetActive(false);
        m_Eff_B_Item_BoxAll.transform.FindChild("Eff_B_CardOpen_BG/touch_text").localScale = Vector3.one;
    }

    /// <summary>
    /// Called from Update each frame while m_bAllOpenCard is set. Every 0.2 seconds it adds one to
    /// the open count and reveals one column pair: the first front-row card (index 0 to 4) still
    /// hidden, together with the card five places after it. If a front card is already open, its
    /// hidden partner is revealed instead.
    /// </summary>
    public void AllOpenCardEffect()
    {
        // The reveal stops, and the close group appears, once the count has passed the result
        // total. With ten hidden cards, five ticks reveal all pairs, but the count only passes 10
        // on the eleventh tick, about 2.2 seconds in.
        if (m_btCurResultOpenCount > m_btResultCount)
        {
            m_bAllOpenCard = false;
            m_Eff_B_CloseButtonGroup.SetActive(true);
            return;
        }


        m_fAllOpenCard_Time += Time.deltaTime;
        if (m_fAllOpenCard_Time >= 0.2f)
        {
            m_fAllOpenCard_Time = 0;
            ++m_btCurResultOpenCount;

            for (int j = 0; j < 5; ++j)
            {
                if (EffCard_OpenList.Count >= j + 1)
                {
                    if (EffCard_OpenList[j].transform.localScale == Vector3.zero)
                    {
                        EffCard_OpenList[j].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        Transform findObject = EffCard_OpenList[j].transform.FindChild("Eff_B_CardOpen_Multiple");
                        findObject.GetComponent<Animation>().Play();
                        findObject = EffCard_OpenList[j].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");

                        if (findObject != null)
                        {
                            if (findObject.gameObject.activeSelf == true)
                            {
                                findObject.gameObject.SetActive(false);
                                findObject.gameObject.SetActive(true);
                            }
                        }

                        EffCard_BackList[j].SetActive(false);

                        // Reached during a tick only when the count hits the total exactly. For
                        // example, three cards open on ticks 1 to 3, and the third tick shows the
                        // close group.
                        if (m_btCurResultOpenCount == m_btResultCount)
                        {
                            m_Eff_B_CloseButtonGroup.SetActive(true);
                            m_Eff_B_AllOpenButton.SetActive(false);
                        }

                        if (EffCard_OpenList.Count >= j + 6)
                        {
                            if (EffCard_OpenList[j + 5].transform.localScale == Vector3.zero)
                            {
                                EffCard_OpenList[j + 5].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                                Transform findObject2 = EffCard_OpenList[j + 5].transform.FindChild("Eff_B_CardOpen_Multiple");
                                findObject2.GetComponent<Animation>().Play();
                                findObject2 = EffCard_OpenList[j + 5].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");

                                if (findObject2 != null)
                                {
                                    if (findObject2.gameObject.activeSelf == true)
                                    {
                                        findObject2.gameObject.SetActive(false);
                                        findObject2.gameObject.SetActive(true);
                                    }
                                }

                                EffCard_BackList[j + 5].SetActive(false);
                            }
                        }
                        break;
                    }
                    else
                    {
                        if (EffCard_OpenList.Count >= j + 6)
                        {
                            if (EffCard_OpenList[j + 5].transform.localScale == Vector3.zero)
                            {
                                EffCard_OpenList[j + 5].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                                Transform findObject2 = EffCard_OpenList[j + 5].transform.FindChild("Eff_B_CardOpen_Multiple");
                                findObject2.GetComponent<Animation>().Play();
                                findObject2 = EffCard_OpenList[j + 5].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");

                                if (findObject2 != null)
                                {
                                    if (findObject2.gameObject.activeSelf == true)
                                    {
                                        findObject2.gameObject.SetActive(false);
                                        findObject2.gameObject.SetActive(true);
                                    }
                                }

                                EffCard_BackList[j + 5].SetActive(false);

                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The ten fixed callbacks bound by name in BuyCardResult; each forwards its card index.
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

    /// <summary>
    /// Reveals one tapped card: it shows its face, plays its animation, hides its back and counts
    /// it. Taps are ignored during reveal-all so the two paths do not reveal the same card twice.
    /// </summary>
    public void Select_EffectCardBack(int nIndex)
    {
        if (m_bAllOpenCard == true)
            return;

        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_1);

        EffCard_OpenList[nIndex].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        Transform findObject = EffCard_OpenList[nIndex].transform.FindChild("Eff_B_CardOpen_Multiple");
        findObject.GetComponent<Animation>().Play();
        findObject = EffCard_OpenList[nIndex].transform.FindChild("Eff_B_CardOpen_Multiple/Eff_B_CardOpen_rare_001");

        if (findObject != null)
        {
            // Turning an active rare effect off and on again enables it anew so it plays from the
            // start.
            if (findObject.gameObject.activeSelf == true)
            {
                findObject.gameObject.SetActive(false);
                findObject.gameObject.SetActive(true);
            }
        }

        EffCard_BackList[nIndex].SetActive(false);

        ++m_btCurResultOpenCount;

        // When this tap makes the count equal the total, the close group and touch hint appear and
        // the reveal-all button is hidden.
        if (m_btCurResultOpenCount == m_btResultCount)
        {
            m_Eff_B_CloseButtonGroup.SetActive(true);
            m_Eff_B_Item_BoxAll.transform.FindChild("Eff_B_CardOpen_BG/touch_text").localScale = Vector3.one;
            m_Eff_B_AllOpenButton.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the card result overlay, destroys every card object and resets the counts. Then it
    /// checks each result card for a team deck achievement and shows the popup for the last card
    /// that returns one.
    /// </summary>
    public void CloseBuyResult()
    {
        // For a single card, closing is refused while its open animation still plays.
        if (m_btResultCount == 1)
        {
            if (m_Eff_B_CardOpen_Eff.GetComponent<Animation>().isPlaying == true)
                return;
            else
                m_Eff_B_CardOpen_Eff.GetComponent<Animation>().Stop();
        }

        m_btCurResultOpenCount = 0;
        m_btResultCount = 0;
        m_Eff_B_CardOpen_Eff = null;

        for (int i = 0; i < EffCard_BackList.Count; ++i)
        {
            Destroy(EffCard_BackList[i]);
        }
        EffCard_BackList.Clear();

        for (int i = 0; i < EffCard_OpenList.Count; ++i)
        {
            Destroy(EffCard_OpenList[i]);
        }
        EffCard_OpenList.Clear();

        if (m_Eff_B_Item_BoxAll != null)
        {
            Destroy(m_Eff_B_Item_BoxAll);
            m_Eff_B_Item_BoxAll = null;
        }

        BTeamDeckData data = null;
        for (int i = 0; i < m_strResultCard.Length; i++)
        {
            BTeamDeckData _data = GameUI.Check_AchieveTeamdeck(m_strResultCard[i]);
            if (_data != null)
                data = _data;
        }
        if (data != null)
            GameUI.OnTeamDeck_AchievePopup(data);
    }

    /// <summary>
    /// Shows the group for the given tab and tells the server which scene is active. The inventory
    /// and uniform tabs set m_eTeamItem_SelectCategory before InitInventoryList, because that
    /// method filters by it.
    /// </summary>
    private void SetSceneState(MAIL_SCENE_STATE state)
    {
        switch (state)
        {
            case MAIL_SCENE_STATE.eMSS_MAIL:
                UIGroup_Mail.SetActive(true);
                UIGroup_Inven.SetActive(false);
                UIGroup_Uniform.SetActive(false);
                _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MAIL);
                break;

            case MAIL_SCENE_STATE.eMSS_INVEN:
                UIGroup_Mail.SetActive(false);
                UIGroup_Inven.SetActive(true);
                UIGroup_Uniform.SetActive(false);
                Inven_ItemOpenCountPopup.SetActive(false);
                _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYITEM);
                m_eTeamItem_SelectCategory = ItemInfo.E_ITEM_CATEGORY.E_COUPON;
                

                SelectInvenInfo(null, null);
                InitInventoryList();
                break;

            case MAIL_SCENE_STATE.eMSS_UNIFORM:
                UIGroup_Mail.SetActive(false);
                UIGroup_Inven.SetActive(false);
                UIGroup_Uniform.SetActive(true);

                _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYITEM);
                m_eTeamItem_SelectCategory = ItemInfo.E_ITEM_CATEGORY.E_UNIFORM;

                InitInventoryList();

                // Each entry to the uniform tab starts on the home uniform before InitUniform
                // shows it.
                m_btUniformIndex = 1;
                InitUniform();
                break;
        }
    }

    /// <summary>
    /// The three tab handlers ignore a press on the current tab, so a reselect does not rebuild the
    /// lists or resend the scene notification.
    /// </summary>
    public void ToggleButton_Mail()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        if (m_SceneState == MAIL_SCENE_STATE.eMSS_MAIL)
        {
            return;
        }

        m_SceneState = MAIL_SCENE_STATE.eMSS_MAIL;
        SetSceneState(m_SceneState);
    }

    public void ToggleButton_Inven()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (m_SceneState == MAIL_SCENE_STATE.eMSS_INVEN)
        {
            return;
        }

        m_SceneState = MAIL_SCENE_STATE.eMSS_INVEN;
        SetSceneState(m_SceneState);
    }

    public void ToggleButton_Uniform()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (m_SceneState == MAIL_SCENE_STATE.eMSS_UNIFORM)
        {
            return;
        }

        m_SceneState = MAIL_SCENE_STATE.eMSS_UNIFORM;
        SetSceneState(m_SceneState);
    }

    /// <summary>
    /// Sends a receive request for the selected mails. It returns without sending if there are no
    /// mails, none are selected, or a mail request is still awaiting its answer. The loading UI
    /// stays up until the answer arrives.
    /// </summary>
    public void Button_ReceiveMail()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_MailList.Count == 0)
        {
            return;
        }

        if (m_SelectMailList.Count == 0)
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230103), null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
            return;
        }

        if (m_bPacketSendWait_Mail == true)
        {
            return;
        }

        GameUI.ActiveLoadingUI(true, string.Empty);
            
        //MAIL_RECV
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_RECV);
        // This packet is AES encrypted. The count is written as one byte, which the five-mail
        // limit keeps small. Each mail's ID, type, item code and count follow in that order.
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize((byte)m_SelectMailList.Count);
        for (int i = 0; i < m_SelectMailList.Count; ++i)
        {
            NETMANAGER.Write.Serialize((int)m_SelectMailList[i].MailID);
            NETMANAGER.Write.Serialize(m_SelectMailList[i].MailType);
            NETMANAGER.Write.Serialize((int)m_SelectMailList[i].ItemCode);
            NETMANAGER.Write.Serialize(m_SelectMailList[i].nItemCount);
        }

        NETMANAGER.Write.SerializeEnd();

        // Blocks further receive and delete sends until A_MAIL_RECV clears the flag.
        m_bPacketSendWait_Mail = true;

        Mail_ScrollView.ResetScrollPosotion(0, 30);
        //강제 스크롤 초기화
    }

    /// <summary>
    /// Receives the first five mails in list order, whatever was selected before. The current
    /// selection is unchecked and emptied first, then replaced, and Button_ReceiveMail sends it.
    /// The new selection's toggles are not changed.
    /// </summary>
    public void Button_ReceiveMail_5()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_MailList.Count == 0)
            return;

        if (m_bPacketSendWait_Mail)
            return;


        if (m_SelectMailList.Count != 0)
        {
            for (int i = m_SelectMailList.Count - 1; i >= 0; --i)
            {
                m_SelectMailList[i].mailObj.transform.FindChild("Mail_Element_Toggle").GetComponent<UIToggle>().value = false;
                m_SelectMailList[i].bCheck = false;
                m_SelectMailList.RemoveAt(i);
            }
            m_SelectMailList.Clear();
        }

        // With eight mails loaded, mails 0 to 4 are sent; with three, all three.
        int nCount = m_MailList.Count;
        if (nCount > 5)
            nCount = 5;

        for (int i = 0; i < nCount; ++i)
        {
            m_SelectMailList.Add(m_MailList[i]);
        }

        if (m_SelectMailList.Count == 0)
        {
            GameUI.ActiveOKPopup(true, "받을 우편을 선택해주세요.", null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
            return;
        }

        Button_ReceiveMail();
    }


    /// <summary>
    /// Asks to confirm deleting the selected mails, once the first selected mail is confirmed to be
    /// still in the list. The confirmation calls OnDeleteMailOk by name.
    /// </summary>
    public void Button_DeleteMail()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        if (m_MailList.Count == 0)
        {
            return;
        }

        if (m_SelectMailList.Count == 0)
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230104), null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
            return;
        }

        MailDesc mail = null;
        if (GetMail(m_SelectMailList[0].MailID, out mail))
        {
            GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
            GameUI.ActiveOKCancelPopup(true, 220415, this, "OnDeleteMailOk", "", "", "", false);
        }
    }

    /// <summary>
    /// Sends the delete request for every selected mail, with its ID, item code and item count per
    /// mail, unless a mail request is still awaiting its answer. Unlike the receive request, this
    /// packet is written without SetEncrpt.
    /// </summary>
    private void OnDeleteMailOk()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
        if (m_SelectMailList.Count > 0)
        {
            if (m_bPacketSendWait_Mail == true)
            {
                return;
            }
            GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);

            GameUI.ActiveLoadingUI(true, string.Empty);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_DELETE);
            NETMANAGER.Write.Serialize((byte)m_SelectMailList.Count);

            for (int i = 0; i < m_SelectMailList.Count; ++i)
            {
                NETMANAGER.Write.Serialize((int)m_SelectMailList[i].MailID);
                NETMANAGER.Write.Serialize((int)m_SelectMailList[i].ItemCode);
                NETMANAGER.Write.Serialize(m_SelectMailList[i].nItemCount);
            }

            NETMANAGER.Write.SerializeEnd();

            m_bPacketSendWait_Mail = true;
        }
    }

    /// <summary>
    /// Scans the equipped items for uniforms and caches them by the slot they sit in. It then
    /// disables the use and delete buttons and shows the home side. A missing item table row stops
    /// the scan at that item, and the method returns before the buttons and display are updated.
    /// </summary>
    private void InitUniform()
    {
        List<InvenData> itemList = LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);

        foreach (var invenData in itemList)
        {
            ItemInfo itemInfo = null;
            if (m_BItemTBL.FindFromTBL(invenData.ItemUID, out itemInfo) == false)
            {
                Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + invenData.ItemUID);
                return;
            }

            if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM && itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
            {
                // The stored equip slot is the ITEM_SLOT_TYPE the uniform was put on in (HOME 1, AWAY 2).
                if (invenData.ItemEquipSlot == (int)ITEM_SLOT_TYPE.AWAY)
                {
                    m_Uniform_ItemInfo_Away = itemInfo;
                    m_Uniform_InvenData_Away = invenData;
                }
                else if (invenData.ItemEquipSlot == (int)ITEM_SLOT_TYPE.HOME)
                {
                    m_Uniform_ItemInfo_Home = itemInfo;
                    m_Uniform_InvenData_Home = invenData;
                }
            }
        }

        SetUniformButtonState(null);
        SelectInvenInfo_Uniform(m_Uniform_ItemInfo_Home);
    }

    /// <summary>
    /// Shows the uniform photo and text for one side. With no item, it shows the team's default
    /// home or away uniform from the team table and clears the texts. With an item, the photo ID
    /// comes from GameRule.GetUniformID, with true meaning home. Both paths share the texture cache
    /// and refresh the release button.
    /// </summary>
    private void SelectInvenInfo_Uniform(ItemInfo itemInfo)
    {
        BplayerTeamUniformTBL uniformTBL = (BplayerTeamUniformTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL);
        BPlayerTeamUniform uniformInfo = null;
        Texture2D textureUniform = null;
        uint nUniformID = 0;

        if (itemInfo == null)
        {
            Uniform_SelectItem_Name.text = string.Empty;
            Uniform_SelectItem_Desc.text = string.Empty;

            BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL);
            BTeam team = null;

            if (teamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID, out team) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
                return;
            }

            // Only index 1 selects home; any other value, including 2, selects away.
            if (m_btUniformIndex == 1)
            {
                nUniformID = team.m_HomeUniform;
            }
            else
            {
                nUniformID = team.m_AwayUniform;
            }

            if (uniformTBL.FindFromTBL(nUniformID, out uniformInfo) == false)
            {
                Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + nUniformID);
                return;
            }

            if (m_MailIconTextureList.TryGetValue(nUniformID, out textureUniform) == false)
            {
                string filename = string.Format("Texture/{0}", uniformInfo.m_UniformPhoto);
                textureUniform = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_UniformPhoto_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
                if (textureUniform != null)
                    m_MailIconTextureList.Add(nUniformID, textureUniform);
            }
            Uniform_SelectItem_Icon.mainTexture = textureUniform;
            SetUniformReleaseButtonState();
            return;
        }

        if (m_btUniformIndex == 1)
        {
            nUniformID = GameRule.GetUniformID(true);
        }
        else
        {
            nUniformID = GameRule.GetUniformID(false);
        }

        if (m_MailIconTextureList.TryGetValue(nUniformID, out textureUniform) == false)
        {
            if (uniformTBL.FindFromTBL(nUniformID, out uniformInfo) == false)
            {
                Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + nUniformID);
                return;
            }

            string filename = string.Format("Texture/{0}", uniformInfo.m_UniformPhoto);
            textureUniform = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_UniformPhoto_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
            if (textureUniform != null)
                m_MailIconTextureList.Add(nUniformID, textureUniform);
        }
        Uniform_SelectItem_Icon.mainTexture = textureUniform;
        Uniform_SelectItem_Name.text = itemInfo.ItemName;
        Uniform_SelectItem_Desc.text = Utility.GetLinePeedText(itemInfo.ItemDesc);
        SetUniformReleaseButtonState();
    }

    /// <summary>
    /// With nothing selected, or with an equipped uniform selected, the use and delete buttons are
    /// disabled; an unequipped uniform enables both.
    /// </summary>
    private void SetUniformButtonState(InvenData invenData)
    {
        if (invenData == null)
        {
            Uniform_Button_Delete.enabled = false;
            Uniform_Button_Delete.SetState(UIButtonColor.State.Disabled, true);

            Uniform_Button_Use.enabled = false;
            Uniform_Button_Use.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            if (invenData.bEquip)
            {
                Uniform_Button_Delete.enabled = false;
                Uniform_Button_Delete.SetState(UIButtonColor.State.Disabled, true);

                Uniform_Button_Use.enabled = false;
                Uniform_Button_Use.SetState(UIButtonColor.State.Disabled, true);
            }
            else
            {
                Uniform_Button_Delete.enabled = true;
                Uniform_Button_Delete.SetState(UIButtonColor.State.Normal, true);

                Uniform_Button_Use.enabled = true;
                Uniform_Button_Use.SetState(UIButtonColor.State.Normal, true);
            }
        }
    }

    /// <summary>
    /// Enables release only when the side in m_btUniformIndex has a cached equipped uniform.
    /// </summary>
    private void SetUniformReleaseButtonState()
    {
        if (m_btUniformIndex == 1)
        {
            if (m_Uniform_ItemInfo_Home == null)
            {
                Uniform_Button_Release.enabled = false;
                Uniform_Button_Release.SetState(UIButtonColor.State.Disabled, true);
            }
            else
            {
                Uniform_Button_Release.enabled = true;
                Uniform_Button_Release.SetState(UIButtonColor.State.Normal, true);
            }
        }
        else if (m_btUniformIndex == 2)
        {
            if (m_Uniform_ItemInfo_Away == null)
            {
                Uniform_Button_Release.enabled = false;
                Uniform_Button_Release.SetState(UIButtonColor.State.Disabled, true);
            }
            else
            {
                Uniform_Button_Release.enabled = true;
                Uniform_Button_Release.SetState(UIButtonColor.State.Normal, true);
            }
        }
    } 

    /// <summary>
    /// Flips between home and away, shows that side's cached uniform or the team default, and
    /// updates the button and team labels.
    /// </summary>
    public void Button_ChangeUniformTeam()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_btUniformIndex == 1)
        {
            m_btUniformIndex = 2;
            SelectInvenInfo_Uniform(m_Uniform_ItemInfo_Away);
            Uniform_Button_Change_Label.text = BCommonStringTBL.GetStringG(230105);
            Uniform_SelectItem_TeamLabel.text = "AWAY";
        }
        else if (m_btUniformIndex == 2)
        {
            m_btUniformIndex = 1;
            SelectInvenInfo_Uniform(m_Uniform_ItemInfo_Home);
            Uniform_Button_Change_Label.text = BCommonStringTBL.GetStringG(230106);
            Uniform_SelectItem_TeamLabel.text = "HOME";
        }

        SetUniformReleaseButtonState();
    } 

    /// <summary>
    /// Sends an unequip request (equip flag 0) for the current side's uniform with category 0 and
    /// the HOME or AWAY slot. If that side has nothing equipped, it shows a message instead.
    /// </summary>
    public void Button_ReleaseUniform()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        bool bRelease = false;
        if (m_btUniformIndex == 1)
        {
            if (m_Uniform_ItemInfo_Home != null)
            {
                bRelease = true;
            }
        }
        else
        {
            if (m_Uniform_ItemInfo_Away != null)
            {
                bRelease = true;
            }
        }

        if (bRelease == true)
        {
            uint uiInven = 0;
            ITEM_SLOT_TYPE slot = ITEM_SLOT_TYPE.AWAY;
            if (m_btUniformIndex == 1)
            {
                uiInven = m_Uniform_InvenData_Home.ItemUniqueID;
                slot = ITEM_SLOT_TYPE.HOME;
            }
            else
            {
                uiInven = m_Uniform_InvenData_Away.ItemUniqueID;
                slot = ITEM_SLOT_TYPE.AWAY;
            }

            _REQ_TEAMITEM_EQUIP(0, (int)uiInven, 0, (byte)slot);
        }
        else
        {
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230107), null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
            return;
        }
    } 

    /// <summary>
    /// Marks each slot index used by an equipped item, then returns the first unmarked index plus
    /// 2. With indexes 0 and 1 used and 2 free, btEmptySlot is 4. Every equipped item's
    /// ItemEquipSlot must be below ITEM_SLOT_TYPE.TOTAL, since it is used directly as an array
    /// index.
    /// </summary>
    private bool FindEmptySlotIndex(out byte btEmptySlot)
    {
        List<InvenData> iTemList = LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
        short[] arrEmptySlot = new short[(int)ITEM_SLOT_TYPE.TOTAL];

        for (int i = 0; i < arrEmptySlot.Length; ++i)
            arrEmptySlot[i] = -1;

        foreach (var invenData in iTemList)
        {
            arrEmptySlot[invenData.ItemEquipSlot] = 0;
        }

        for (int i = 0; i < arrEmptySlot.Length; ++i)
        {
            if (arrEmptySlot[i] != 0)
            {
                btEmptySlot = (byte)(i + 2);
                return true;
            }
        }

        Debug.LogError("Can't Find Empty Slot!!!");
        btEmptySlot = 0;
        return false;
    }

    /// <summary>
    /// Close handler bound when the random box overlay is created. Presses in the first six seconds
    /// after opening are ignored.
    /// </summary>
    public void Button_CloseRandomBoxPopup()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);

        if (m_fRandomBoxTime < 6f)
        {
            return;
        }

        OnRandomPackagePopup(false);
    }

    /// <summary>
    /// Shows or hides the random box overlay. The first show instantiates it under "UI Root", finds
    /// its grid and item template, and binds the close button; later shows reactivate it and clear
    /// the grid, so the button is bound only once. Hiding also resets the display timer.
    /// </summary>
    private void OnRandomPackagePopup(bool bActive)
    {
        m_bOnRandomBox = bActive;
        if (bActive)
        {
            GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_ITEM_RANDOMBOX);
            if (null == m_Eff_B_Random_BoxAll)
            {
                GameObject UI_ROOT = GameObject.Find("UI Root");

                m_Eff_B_Random_BoxAll = GameObject.Instantiate(Eff_B_Random_BoxAll) as GameObject;
                m_Eff_B_Random_BoxAll.transform.parent = UI_ROOT.transform;
                m_Eff_B_Random_BoxAll.transform.localScale = Vector3.one;
                m_Eff_B_Random_BoxAll.transform.localPosition = Vector3.zero;

                m_Eff_B_Random_BoxAll_Grid = m_Eff_B_Random_BoxAll.transform.FindChild("Eff_B_Item_Box001/Eff_B_Item_BoX_Eff/ITem_Object/Eff_B_Item_Grid").GetComponent<UIGrid>();
                m_Eff_B_Random_BoxAll_Item = m_Eff_B_Random_BoxAll.transform.FindChild("Eff_B_Item_Box001/Eff_B_Item_BoX_Eff/ItemBG").gameObject;

                Transform zoom = m_Eff_B_Random_BoxAll.transform.FindChild("Eff_B_CardOpen_BG/Eff_B_CloseButtonGroup/Eff_B_CloseButton");
                EventDelegate ev = new EventDelegate(this, "Button_CloseRandomBoxPopup");
                EventDelegate.Add(zoom.GetComponent<UIButton>().onClick, ev);
            }
            else
            {
                m_Eff_B_Random_BoxAll.SetActive(true);
                Utility.ClearGridList(m_Eff_B_Random_BoxAll_Grid);
            }

            // The box icon comes from the selected element's item, so m_SelectedInvenList must
            // still be set when the answer arrives.
            string filename = string.Format("Texture/{0}", m_SelectedInvenList.m_ItemInfo.ItemIcon);
            Texture2D texturePackage = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
            if (null != texturePackage)
            {
                m_Eff_B_Random_BoxAll.transform.FindChild("Eff_B_Item_Box001/Eff_B_Item_BoX_Eff/Eff_B_ItemBox/Item_Box").GetComponent<UITexture>().mainTexture = texturePackage;
            }
        }
        else
        {
            m_Eff_B_Random_BoxAll.SetActive(false);
            m_fRandomBoxTime = 0f;
        }
    }

    /// <summary>
    /// Adds one reward entry to the random box grid by cloning the overlay's item template. Cash
    /// and point entries read "count name", for example "500 &lt;name&gt;"; other items read "name
    /// x count", for example "&lt;name&gt; x 3", with no group separators.
    /// </summary>
    private void SetPackageList(ItemInfo.E_ITEM_CATEGORY eItemType, int nCount, string szItemName, string szIconName)
    {
        GameObject PackageElement = GameObject.Instantiate(m_Eff_B_Random_BoxAll_Item) as GameObject;

        Transform child = null;
        if (null != (child = PackageElement.transform.FindChild("ItemBG_Icon")))
        {
            string filename = string.Format("Texture/{0}", szIconName);
            Texture2D textureIcon = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
            if (textureIcon != null)
            {
                child.GetComponent<UITexture>().mainTexture = textureIcon;
            }
        }

        if (null != (child = PackageElement.transform.FindChild("ItemBG_Label")))
        {
            string strResult = string.Empty;

            if (eItemType == ItemInfo.E_ITEM_CATEGORY.E_CASH || eItemType == ItemInfo.E_ITEM_CATEGORY.E_POINT)
            {
                strResult = string.Format("{0} {1}", nCount, szItemName);
            }
            else
            {
                strResult = string.Format("{0} x {1}", szItemName, nCount);
            }

            child.GetComponent<UILabel>().text = strResult;
        }

        PackageElement.transform.localPosition = m_Eff_B_Random_BoxAll_Grid.transform.localPosition;
        PackageElement.transform.parent = m_Eff_B_Random_BoxAll_Grid.transform;
        PackageElement.transform.localScale = Vector3.one;
        m_Eff_B_Random_BoxAll_Grid.repositionNow = true;
    }

    public void Button_TeamManagement()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
    }

    public void Button_Back()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_PREV);
        GlobalData.onBackButton(true);
    }

    /// <summary>
    /// Requests one mail page. The page size comes from E_MAIL_PAGESIZE, and the loading UI stays
    /// up until the answer hides it.
    /// </summary>
    private void _REQ_MAIL_LIST(byte btPage)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        byte btPageSize = (byte)E_MAIL_PAGE_OPTION.E_MAIL_PAGESIZE;

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_LIST);
        NETMANAGER.Write.Serialize(btPage);
        NETMANAGER.Write.Serialize(btPageSize);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Single-mail AES encrypted delete request.
    /// </summary>
    private void _REQ_MAIL_DELETE(int nMailUID)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_DELETE);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(nMailUID);
        NETMANAGER.Write.SerializeEnd();
    }

    private void _REQ_TEAMITEM_DELETE(byte btCategory, int nInvenUID)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_DELETE);
        NETMANAGER.Write.Serialize(btCategory);
        NETMANAGER.Write.Serialize(nInvenUID);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Opens a random box from the inventory. The count defaults to one, and the popup buttons pass
    /// 1 to 10.
    /// </summary>
    private void _REQ_RANDOMBOX_OPEN(byte btCategory, int nInvenUID, byte btItemCount = 1)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RANDOMBOX_OPEN_NEW);
        NETMANAGER.Write.Serialize(btCategory);
        NETMANAGER.Write.Serialize(nInvenUID);
        NETMANAGER.Write.Serialize(btItemCount);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends an equip or unequip request. btEquiped is 1 for equip and 0 for release in the calls
    /// shown, and btEquipSlot is the target slot.
    /// </summary>
    private void _REQ_TEAMITEM_EQUIP(byte btCategory, int nInvenUID, byte btEquiped, byte btEquipSlot)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_EQUIP);
        NETMANAGER.Write.Serialize(btCategory);
        NETMANAGER.Write.Serialize(nInvenUID);
        NETMANAGER.Write.Serialize(btEquiped);
        NETMANAGER.Write.Serialize(btEquipSlot);
        NETMANAGER.Write.SerializeEnd();
    }

    public override int GetClassType()
    {
        return (int)MONOBEHAVIOUR_CLASS_TYPE.MCT_MAILBOX_SCENE_MANAGER;
    }

    /// <summary>
    /// Returning true lets the back button proceed for this scene.
    /// </summary>
    public override bool OnBackButton()
    {
        return true;
    }

    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    /// <summary>
    /// Single entry point for this scene's server answers. Each case reads its fields in exact wire
    /// order from NETMANAGER.Read, so reading one field more or less, or in another order,
    /// misaligns every later read. The loading UI is hidden first for every packet.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
        switch (pType)
        {
            // Page answer. It reads the page number, the server's total and the number of mails in
            // this page, then appends any mail not already held.
            case PROTOCAL_TYPE.A_MAIL_LIST:
                {
                    m_btPage = NETMANAGER.Read.ReadByte();
                    m_nTotalCount = NETMANAGER.Read.ReadInt32();
                    byte btSize = NETMANAGER.Read.ReadByte();

                    // All six fields of every entry are read even for a duplicate that is skipped,
                    // which keeps the stream aligned.
                    for (int i = 0; i < btSize; ++i)
                    {
                        int nMailUID = NETMANAGER.Read.ReadInt32();
                        byte btMailType = NETMANAGER.Read.ReadByte();
                        string strTitle = NETMANAGER.Read.ReadString();
                        int nItemCode = NETMANAGER.Read.ReadInt32();
                        int nItemCount = NETMANAGER.Read.ReadInt32();
                        UInt16 usRemainDay = NETMANAGER.Read.ReadUInt16();

           
                        if (IsExistsMail((uint)nMailUID))
                            continue;

                        MailDesc mail = new MailDesc();
                        mail.MailID = (uint)nMailUID;
                        mail.MailType = btMailType;
                        mail.strTitle = strTitle;
                        mail.usRemainHour = usRemainDay;
                        mail.ItemCode = (uint)nItemCode;
                        mail.nItemCount = nItemCount;

                        m_MailList.Add(mail);
                        // The index passed is the count after adding, so the first mail gets 1;
                        // only these new rows go into the grid.
                        AddElement_Mail(mail, m_MailList.Count);

                        ++m_nNowCount;
                    }

					Mail_ScrollView.StopScrolling();
                    m_bReqMail = false;

                    // The empty group follows the server total, not the number of rows held.
                    if (m_nTotalCount == 0)
                    {
                        Mail_EmptyGroup.SetActive(true);
                    }
                    else
                    {
                        Mail_EmptyGroup.SetActive(false);
                    }
                }
                break;

            // Answer to a receive. On success it applies currency, deletes the received mails,
            // adds items, cards, skills and card pieces, builds a reward summary for a popup,
            // refetches the mail page if more mail exists, and may show a team deck achievement.
            case PROTOCAL_TYPE.A_MAIL_RECV:
                {
                    m_bPacketSendWait_Mail = false;
                    byte btReturnValue = NETMANAGER.Read.ReadByte();

                    if (btReturnValue == (byte)E_ERRORCODE_TYPE.eET_NOERROR)
                    {
                        // The summary gathers each reward followed by " / ".
                        string strReward = string.Empty;
                        int nAddPoint = NETMANAGER.Read.ReadInt32();
                        int nAddCash = NETMANAGER.Read.ReadInt32();

                        if (nAddPoint > 0 || nAddCash > 0)
                        {
                            LEVEL_MANAGER.UpdateGamePoint(nAddPoint);
                            LEVEL_MANAGER.UpdateGameCash(nAddCash);
                            
                            if (GlobalUIManager.Instance != null)
                            {
                                GlobalUIManager.Instance.RefreshPointAndCash();
                            }

                            if (nAddPoint > 0)
                            {
                                strReward += string.Format("{0}{1}", (string.Format("{0:n0}", nAddPoint) + " "), (BCommonStringTBL.GetStringG(220271) + " / "));
                            }

                            if (nAddCash > 0)
                            {
                                strReward += string.Format("{0}{1}", (string.Format("{0:n0}", nAddCash) + " "), (BCommonStringTBL.GetStringG(220414) + " / "));
                            }
                        }

                        m_SelectMailList.Clear();
                        byte btDeleteMailCount = NETMANAGER.Read.ReadByte();
                        for (int i = 0; i < btDeleteMailCount; ++i)
                        {
                            int nMailUID = NETMANAGER.Read.ReadInt32();
							DeleteMail((uint)nMailUID);
                        }

                        CheckMailScrollHeight();

                        // Items in this section are new or replaced records. With IsNew 1, the
                        // received day value goes in the last argument with a zero date. Otherwise
                        // it becomes a date nDeleteDay days from now, stored as an OLE Automation
                        // date, with 1 as the last argument; for example, 7 gives now plus seven
                        // days.
                        byte btNSCount = NETMANAGER.Read.ReadByte();

                        for (int i = 0; i < btNSCount; ++i)
                        {
                            int nUniq = NETMANAGER.Read.ReadInt32();
                            int nItemUID = NETMANAGER.Read.ReadInt32();
                            int nDeleteDay = NETMANAGER.Read.ReadInt32();
                            byte IsNew = NETMANAGER.Read.ReadByte();

                            if (IsNew == 1)
                            {
                                LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nUniq, nItemUID, 0, 0, 0, nDeleteDay);
                            }
                            else
                            {
                                TimeSpan time = new TimeSpan(nDeleteDay, 0, 0, 0);
                                DateTime deleteDate = DateTime.Now + time;
                                LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nUniq, nItemUID, 0, deleteDate.ToOADate(), 0, 1);
                            }

                            ItemInfo itemInfo;
                            if (m_BItemTBL.FindFromTBL((uint)nItemUID, out itemInfo))
                            {
                                strReward += string.Format("{0}{1}", itemInfo.ItemName, " / ");
                            }
                        }

                        // Stack increases for existing records. The summary adds "<count>" plus
                        // the counter text only when the increase is positive.
                        byte btItemCount = NETMANAGER.Read.ReadByte();
                        for (int i = 0; i < btItemCount; ++i)
                        {
                            int nUniq = NETMANAGER.Read.ReadInt32();
                            int nItemUID = NETMANAGER.Read.ReadInt32();
                            int nIncreaseValue = NETMANAGER.Read.ReadInt32();
                            byte IsUniq = NETMANAGER.Read.ReadByte();

                            LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nUniq, nIncreaseValue);

                            ItemInfo itemInfo;
                            if (m_BItemTBL.FindFromTBL((uint)nItemUID, out itemInfo))
                            {
                                string strStacked = string.Empty;
                                if (nIncreaseValue > 0)
                                {
                                    strStacked = string.Format("{0}개", nIncreaseValue);
                                }
                                strReward += string.Format("{0} {1} / ", itemInfo.ItemName, strStacked);
                            }
                        }

                        BPlayerCardTBL playerCardTBL = (BPlayerCardTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                        BPlayerTBL playerTBL = (BPlayerTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL);

                        // Each card is created in the player card manager with zeroed stats. Cards
                        // whose table kind is 5 are counted toward the mission condition reported
                        // below.
                        byte btCardCount = NETMANAGER.Read.ReadByte();
                        m_strResultCard = new PlayerCard[btCardCount];
                        byte btLegendCount = 0;

                        for (int i = 0; i < btCardCount; ++i)
                        {
                            byte btSlotType = NETMANAGER.Read.ReadByte();
                            int nUniqueID = NETMANAGER.Read.ReadInt32();
                            int nClassID = NETMANAGER.Read.ReadInt32();
                            byte nLevel = NETMANAGER.Read.ReadByte();
                            byte nAwk = 0;
                            byte nLockFlag = NETMANAGER.Read.ReadByte();
                            byte nPackageID = NETMANAGER.Read.ReadByte();
                            int[] arrStatus = new int[(int)E_PLAYERCARD_PROPERTY.ePCD_MAX];
                            for (int j = 0; j < (int)E_PLAYERCARD_PROPERTY.ePCD_MAX; ++j)
                            {
                                arrStatus[j] = 0;
                            }

                            BPlayerCard playerCardInfo = null;
                            uint uiPlayerUID = 0;
                            if (playerCardTBL.FindFromTBL((uint)nClassID, out playerCardInfo))
                            {
                                uiPlayerUID = playerCardInfo.m_PlayerUID;

                                BPlayer playerInfo = null;
                                if (playerTBL.FindFromTBL(playerCardInfo.m_PlayerUID, out playerInfo))
                                {
                                    strReward += string.Format("{0}{1} / ", playerInfo.m_Name, " 선수카드 ");
                                }
                            }

                            uint uiTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                            m_strResultCard[i] = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btSlotType, nUniqueID, nClassID, 0, 0, nLevel, nAwk, 0, 0, nLockFlag, uiPlayerUID, uiTeamUID, arrStatus, nPackageID, 0);

                            if(playerCardInfo != null && playerCardInfo.m_Kind == 5)
                            {
                                ++btLegendCount;
                            }
                        }

                        // Skill rewards are read here only for the summary; this branch does not
                        // update the skill items.
                        byte btSkillCount = NETMANAGER.Read.ReadByte();

                        for (int i = 0; i < btSkillCount; ++i)
                        {
                            int nUniq = NETMANAGER.Read.ReadInt32();
                            int nItemUID = NETMANAGER.Read.ReadInt32();
                            int nAmount = NETMANAGER.Read.ReadInt32();
                            byte btIsUnique = NETMANAGER.Read.ReadByte();

                            ItemInfo itemInfo = null;
                            if (m_BItemTBL.FindFromTBL((uint)nItemUID, out itemInfo))
                            {
                                strReward += string.Format("{0}{1}", itemInfo.ItemName, " / ");
                            }
                        }

                        // A positive remaining piece count adds the name of one fixed item ID to
                        // the summary.
                        int nRemainCardPieceCnt = NETMANAGER.Read.ReadInt32();
                        if (nRemainCardPieceCnt > 0)
                        {
                            ItemInfo itemInfo = null;
                            if (m_BItemTBL.FindFromTBL(43000024, out itemInfo))
                            {
                                strReward += string.Format("{0}{1}", itemInfo.ItemName, " / ");
                            }
                        }

                        if (btLegendCount > 0)
                        {
                            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_PLAYERPICKLEGEND, btLegendCount);
                        }

                        Debug.Log(strReward);
                        // Two characters are cut from the end before the table suffix is added.
                        // Since every entry ends in " / ", "Bat / " becomes "Bat " and keeps its
                        // trailing space.
                        GameUI.ActiveOKPopup(true, (strReward.Length >= 2 ? strReward.Substring(0, strReward.Length - 2) : strReward) + BCommonStringTBL.GetStringG(220413), null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);

                        // Checked before the deleted count is subtracted. With 30 total, 20 loaded
                        // and 5 received, the current page is requested again and m_nNowCount
                        // becomes 15. IsExistsMail filters the repeated entries.
                        if (m_nNowCount != m_nTotalCount)
                        {
                            _REQ_MAIL_LIST(m_btPage);
                        }

                        m_nNowCount -= btDeleteMailCount;

                        if (m_nNowCount == 0)
                        {
                            Mail_EmptyGroup.SetActive(true);
                        }

                        //스페셜 보상이 있어 보상으로 뽑은 카드가 추가되었다면 추가된 카드에 해당하는 팀덱츠 보여주어라.
                        int curAppliedDeckIndex = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
                        // Runs only when a team deck is applied and cards were received. It finds
                        // the next deck in the chain: UpLevelTeamDeckIndex 0 ends the handler, -1
                        // takes the deck for the player's team kind, and any other value is a
                        // table lookup.
                        if (curAppliedDeckIndex != 0 && btCardCount > 0)
                        {
                            BTeamDeckTBL deckTbl = (BTeamDeckTBL)GlobalData.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                            BTeamDeckData data = deckTbl.GetTeamDeckData(curAppliedDeckIndex);

                            List<int> teamDeckIndex = new List<int>();
                            bool bCheckUp = false;
                            BTeamDeckData _data = null;

                            if (data.UpLevelTeamDeckIndex == 0)
                            {
                                GameUI.ActiveLoadingUI(false, string.Empty);
                                return;
                            }
                            else if (data.UpLevelTeamDeckIndex == -1)
                            {
                                // The team kind is GetTeamUID of the player's team UID, plus one.
                                int _teamKind = (int)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1;
                                _data = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetTeamDeckDataByTeam(_teamKind);
                            }
                            else
                            {
                                _data = deckTbl.GetTeamDeckData(data.UpLevelTeamDeckIndex);
                            }

                            if (_data == null)
                            {
                                Debug.LogError("Not Find TeamDeck Data " + data.UpLevelTeamDeckIndex);
                                GameUI.ActiveLoadingUI(false, string.Empty);
                                return;
                            }

                            // The popup appears when any received card lists the target deck's
                            // DisplayIndex among its available decks; the search stops at the
                            // first match.
                            bool bCanQuestTeamDeck = false;
                            if (m_strResultCard != null)
                            {
                                for (int i = 0; i < m_strResultCard.Length; i++)
                                {
                                    teamDeckIndex.Clear();
                                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetAvailableTeamDeckList(LEVEL_MANAGER.m_MyTeamPlayerCardManager, m_strResultCard[i], out teamDeckIndex);

                                    foreach (var idx in teamDeckIndex)
                                    {
                                        if (idx == _data.DisplayIndex)
                                        {
                                            bCanQuestTeamDeck = true;
                                            break;
                                        }
                                    }
                                    if (bCanQuestTeamDeck)
                                        break;
                                }
                            }

                            if (bCanQuestTeamDeck)
                            {
                                GameUI.OnTeamDeck_AchievePopup(_data);
                            }
                        }
                    }
                    else if (btReturnValue == (byte)(MAIL_ERRORTYPE.E_MAIL_NOITEM))
                    {
                        // The failure branches empty the selection without unchecking rows, so
                        // rows may still show a check.
                        m_SelectMailList.Clear();
                        GameUI.ActiveOKPopup(true, 220532, null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, 0, false);
                    }
                    else if (btReturnValue == (byte)(MAIL_ERRORTYPE.E_MAIL_FULLITEM))
                    {
                        m_SelectMailList.Clear();
                        GameUI.ActiveOKPopup(true, 220531, null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, 0, false);
                    }
                    else
                    {
                        m_SelectMailList.Clear();
                        Debug.LogError("Network : A_MAIL_RECV Error : " + btReturnValue);
                    }

                    GameUI.ActiveLoadingUI(false, string.Empty);
                }
                break;

            // Answer to a delete. On success it removes each listed mail, refetches the current
            // page when more mail exists, and lowers the loaded count. The confirmation popup and
            // loading UI are closed whatever the result.
            case PROTOCAL_TYPE.A_MAIL_DELETE:
                {
                    m_bPacketSendWait_Mail = false;
                    byte btReturnValue = NETMANAGER.Read.ReadByte();
                    if (btReturnValue == (byte)E_ERRORCODE_TYPE.eET_NOERROR)
                    {
                        m_SelectMailList.Clear();
                        byte btDeleteMailCount = NETMANAGER.Read.ReadByte();
                        for (int i = 0; i < btDeleteMailCount; ++i)
                        {
                            int nMailUID = NETMANAGER.Read.ReadInt32();

                            DeleteMail((uint)nMailUID);
                        }
                       CheckMailScrollHeight();

                        if (m_nNowCount != m_nTotalCount)
                        {
                            _REQ_MAIL_LIST(m_btPage);
                        }

                        m_nNowCount -= btDeleteMailCount;
                    }

                    GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
                    GameUI.ActiveLoadingUI(false, string.Empty);
                }
                break;

            // Answer to an item box open. The category and inventory ID are read before the result
            // code. On success, the overlay is shown first so its grid is cleared before
            // SetPackageList adds the currency and item entries.
            case PROTOCAL_TYPE.A_RANDOMBOX_ITEM:
                {
                    byte btItemCategory = NETMANAGER.Read.ReadByte();
                    uint nInvenUID = (uint)NETMANAGER.Read.ReadInt32();
                    byte btReturnValue = NETMANAGER.Read.ReadByte();
                    if (btReturnValue == (byte)E_ERRORCODE_TYPE.eET_NOERROR)
                    {
                        OnRandomPackagePopup(true);

                        int nAddPoint = NETMANAGER.Read.ReadInt32();
                        int nAddCash = NETMANAGER.Read.ReadInt32();

                        if (nAddCash > 0 || nAddPoint > 0)
                        {
                            LEVEL_MANAGER.UpdateGameCash(nAddCash);
                            LEVEL_MANAGER.UpdateGamePoint(nAddPoint);
                            GlobalUIManager.Instance.RefreshPointAndCash();

                            ItemInfo itemInfo = null;
                            if (nAddCash > 0 && m_BItemTBL.FindFromCategory(ItemInfo.E_ITEM_CATEGORY.E_CASH, out itemInfo))
                            {
                                SetPackageList(ItemInfo.E_ITEM_CATEGORY.E_CASH, nAddCash, itemInfo.ItemName, itemInfo.ItemIcon);
                            }
                            if (nAddPoint > 0 && m_BItemTBL.FindFromCategory(ItemInfo.E_ITEM_CATEGORY.E_POINT, out itemInfo))
                            {
                                SetPackageList(ItemInfo.E_ITEM_CATEGORY.E_POINT, nAddPoint, itemInfo.ItemName, itemInfo.ItemIcon);
                            }

                            if (GlobalUIManager.Instance != null)
                            {
                                GlobalUIManager.Instance.RefreshPointAndCash();
                            }

                        }
                        // One box is consumed per answer. An expired record is removed from the
                        // grid; otherwise its stack label is refreshed.
                        bool IsExpired = false;
                        if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenUID, 1, out IsExpired))
                        {
                            if (IsExpired)
                                RemoveInventory(nInvenUID);
                            else
                                ArrangeInventory((uint)nInvenUID, 1);
                        }

                        byte btCount = NETMANAGER.Read.ReadByte();
                        for (int i = 0; i < btCount; ++i)
                        {
                            byte btIsNew = NETMANAGER.Read.ReadByte();
                            int nUniq = NETMANAGER.Read.ReadInt32();
                            int nItemUID = NETMANAGER.Read.ReadInt32();
                            int nIncreaseValue = NETMANAGER.Read.ReadInt32();
                            byte IsStacked = NETMANAGER.Read.ReadByte();

                            Debug.Log("A_RANDOMBOX_ITEM btIsNew=" + btIsNew + ",nUniqueUID=" + nUniq + ",nItemUID=" + nItemUID + ",nItemCount=" + nIncreaseValue + ",IsStacked=" + IsStacked);

                            // A unique ID of -1 means no inventory record is touched, but the
                            // reward is still listed in the overlay.
                            if (nUniq != -1)
                            {
                                if (btIsNew == 1)
                                {
                                    double deleteDay = 0;
                                    // For a new non-stacked item, the received value is a day
                                    // count: it becomes an expiry date and the count is set to 1.
                                    // For example, 30 gives an expiry 30 days out, and the overlay
                                    // shows "x 1".
                                    if (IsStacked != 1)
                                    {
                                        TimeSpan time = new TimeSpan(nIncreaseValue, 0, 0, 0);
                                        DateTime deleteDate = DateTime.Now + time;
                                        deleteDay = deleteDate.ToOADate();
                                        nIncreaseValue = 1;
                                    }
                                    LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nUniq, nItemUID, 0, deleteDay, 0, (ushort)nIncreaseValue);
                                    ItemInfo itemInfo = null;
                                    if (m_BItemTBL.FindFromTBL((uint)nItemUID, out itemInfo) && m_eTeamItem_SelectCategory == itemInfo.ItemCategory)
                                    {
                                        InitInventoryList();
                                    }
                                }
                                else
                                {
                                    ItemInfo itemInfo = null;
                                    if (m_BItemTBL.FindFromTBL((uint)nItemUID, out itemInfo))
                                    {
                                        if (LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nUniq, (short)nIncreaseValue))
                                        {
                                            // An increase to an item in one of the four equip-item
                                            // effect categories updates the item manager without
                                            // refreshing a grid element.
                                            if (!(itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_EQUIPITEM_GOLD || itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_EQUIPITEM_AI
                                                || itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_EQUIPITEM_EXP || itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_EQUIPITEM_CONDITION))
                                            {
                                                ArrangeInventory((uint)nUniq, (short)nIncreaseValue);
                                            }
                                        }
                                    }
                                }
                            }

                            ItemInfo _itemInfo = null;
                            if (m_BItemTBL.FindFromTBL((uint)nItemUID, out _itemInfo))
                            {
                                SetPackageList(ItemInfo.E_ITEM_CATEGORY.E_ITEM, nIncreaseValue, _itemInfo.ItemName, _itemInfo.ItemIcon);
                            }
                        }

                    }
                    else if (btReturnValue == 2)
                    {
                        // Result code 2 shows a message popup; other failures are only logged.
                        GameUI.ActiveOKPopup(true, 220531, null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, 0, false);
                    }
                    else
                    {
                        Debug.LogError("Network:A_RANDOMBOX_ITEM Error Return:" + btReturnValue);
                    }
                }
                break;

            // Skill pack answer. Success is 0. The handler reads the category, pack ID, number
            // used and the skill list, updates each skill item, and builds the skill pack overlay
            // under "UI Root" with the pack's icon and one element per skill.
            case PROTOCAL_TYPE.E_RANDOMBOX_SKILL:
                byte IsSkillSuccess =  NETMANAGER.Read.ReadByte();
                if (IsSkillSuccess == 0)
                {
                    byte btCategory = NETMANAGER.Read.ReadByte();
                    uint nInvenUID2 = (uint)NETMANAGER.Read.ReadInt32();
                    byte btUseCount = NETMANAGER.Read.ReadByte();

                    // The buffers are sized by the server's skill count. The loop below indexes
                    // them by that count.
                    byte btSkillCount = NETMANAGER.Read.ReadByte();
                    int[] nSkillItemUID = new int[btSkillCount];
                    int[] nSkillItemCount = new int[btSkillCount];

                    for (int i = 0; i < btSkillCount; ++i)
                    {
                        nSkillItemUID[i] = NETMANAGER.Read.ReadInt32();
                        nSkillItemCount[i] = NETMANAGER.Read.ReadInt32();

                        // Skill counts are updated in the item manager before the overlay is
                        // built, so the overlay elements can show them.
                        LEVEL_MANAGER.m_MyItemManager.UpdateSkillItem(nSkillItemUID[i], nSkillItemCount[i]);
                    }

                    GameUI.ActiveLoadingUI(false, string.Empty);

                    InvenData item = null;
                    if (LEVEL_MANAGER.m_MyItemManager.FindInven(nInvenUID2, out item))
                    {
                        GameObject UI_ROOT = GameObject.Find("UI Root");

                        // Each answer creates a new overlay and keeps only the latest in
                        // _EffSkillPack_All; tapping its touch label destroys that one.
                        _EffSkillPack_All = GameObject.Instantiate(Eff_Skillpack_All) as GameObject;

                        GameObject _TouchText = _EffSkillPack_All.transform.FindChild("Touch_Label").gameObject;
                        GameObject _TitleStaticon = _EffSkillPack_All.transform.FindChild("Skill_Pack_Logo").gameObject;

                        Texture2D _textureIcon = null;
                        ItemInfo itemInfo = null;
                        BItemTBL itemTBL = (BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL);
                        if (itemTBL.FindFromTBL(item.ItemUID, out itemInfo))
                        {
                            string filename = string.Format("Texture/{0}", itemInfo.ItemIcon);
                            _textureIcon = AssetBundleManager.LoadAssetBundleDataNew2(string.Format("AssetBundle_Texture_Icon_{0}", System.IO.Path.GetFileName(filename)), filename, true) as Texture2D;
                        }
                        if (_textureIcon != null)
                        {
                            _TitleStaticon.GetComponent<UITexture>().mainTexture = _textureIcon;
                        }

                        EventDelegate ev = new EventDelegate(this, "CloseResultSkillOpen");
                        EventDelegate.Add(_TouchText.GetComponent<UIButton>().onClick, ev);

                        GameObject _SkillList = _EffSkillPack_All.transform.FindChild("SkillItem").gameObject;
                        GameObject _SkillGRid = _EffSkillPack_All.transform.FindChild("Skill_All_Grid/Grid_SKILL").gameObject;

                        for (int i = 0; i < btSkillCount; ++i)
                        {
                            GameObject _SkillElement = GameObject.Instantiate(_SkillList) as GameObject;
                            _SkillElement.GetComponent<TeamManagementSkillItem>().Initialize(nSkillItemUID[i], nSkillItemCount[i]);

                            GameObject _t = _SkillElement.transform.FindChild("label_staus_text").gameObject;
                            GameObject _v = _SkillElement.transform.FindChild("label_staus_value").gameObject;
                            _t.SetActive(false);
                            _v.SetActive(false);

                            // The element's local position is set from the grid's world position
                            // before parenting; the grid's reposition then lays the elements out.
                            _SkillElement.transform.localPosition = _SkillGRid.transform.position;
                            _SkillElement.transform.parent = _SkillGRid.transform;
                            _SkillElement.transform.localScale = Vector3.one;
                        }
                        _SkillGRid.GetComponent<UIGrid>().repositionNow = true;

                        _EffSkillPack_All.transform.parent = UI_ROOT.transform;
                        _EffSkillPack_All.transform.localScale = Vector3.one;

                        bool IsExpired = false;
                        // The pack stack is lowered by the number used. When it expires, its
                        // element is removed and the grid rebuilt if it shows that category.
                        if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenUID2, btUseCount, out IsExpired))
                        {
                            if (IsExpired)
                            {
                                RemoveInventory(nInvenUID2);

                                if ((int)m_eTeamItem_SelectCategory == btCategory)
                                {
                                    InitInventoryList();
                                }
                            }
                            else
                            {
                                ArrangeInventory(nInvenUID2, 1);
                            }
                        }
                    }
                }
                break;

            // Card box answer. The result code comes first here, unlike in the item box answer. On
            // success it creates each card, lowers the box stack, reports cards of kind 5 to the
            // mission manager, and builds the reveal overlay.
            case PROTOCAL_TYPE.A_RANDOMBOX_CARD_NEW:
                {
                    byte btReturnValue = NETMANAGER.Read.ReadByte();
                    byte btItemCategory = NETMANAGER.Read.ReadByte();
                    uint nInvenUID = (uint)NETMANAGER.Read.ReadInt32();
                    byte btItemTotalCount = NETMANAGER.Read.ReadByte();                    

                    // Cleared before the result check, so a failed open leaves no old cards for
                    // CloseBuyResult.
                    m_strResultCard = null;

                    if (btReturnValue == (byte)E_ERRORCODE_TYPE.eET_NOERROR)
                    {
                        byte btCount = NETMANAGER.Read.ReadByte();
                        m_strResultCard = new PlayerCard[btCount];
                        m_btResultCount = btCount;
                        byte btLegendCount = 0;

                        for (byte i = 0; i < btCount; ++i)
                        {
                            byte btSlotType = NETMANAGER.Read.ReadByte();
                            int nUniqueID = NETMANAGER.Read.ReadInt32();
                            int nClassID = NETMANAGER.Read.ReadInt32();
                            byte nLevel = NETMANAGER.Read.ReadByte();
                            byte nLockFlag = NETMANAGER.Read.ReadByte();
                            float fLearningCoeficient = NETMANAGER.Read.ReadFloat();
                            byte nPackageID = NETMANAGER.Read.ReadByte();

                            bool IsExpired = false;
                            // Runs once per card, so an answer with three cards lowers the box
                            // stack three times by one.
                            if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenUID, 1, out IsExpired))
                            {
                                if (IsExpired)
                                {
                                    RemoveInventory(nInvenUID);

                                    if ((int)m_eTeamItem_SelectCategory == btItemCategory)
                                    {
                                        InitInventoryList();
                                    }
                                }
                                else
                                {
                                    ArrangeInventory(nInvenUID, 1);
                                }
                            }

                            int[] arrStatus = new int[(int)E_PLAYERCARD_PROPERTY.ePCD_MAX];
                            for (int j = 0; j < (int)E_PLAYERCARD_PROPERTY.ePCD_MAX; ++j)
                            {
                                arrStatus[j] = 0;
                            }

                            BPlayerCard playerCardInfo = null;
                            BPlayerCardTBL playerCardTBL = (BPlayerCardTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                            BPlayerTBL playerTBL = (BPlayerTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL);

                            uint uiPlayerUID = 0;
                            if (playerCardTBL.FindFromTBL((uint)nClassID, out playerCardInfo))
                            {
                                uiPlayerUID = playerCardInfo.m_PlayerUID;
                            }



                            if (playerCardInfo != null && playerCardInfo.m_Kind == 5)
                            {
                                ++btLegendCount;
                            }

                            //setPlayerCard
                            uint uiTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID;
                            // Unlike the mail path, this passes the learning coefficient read from
                            // the packet.
                            m_strResultCard[i] = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btSlotType, nUniqueID, nClassID, 0, 0, nLevel, 0, 0, fLearningCoeficient, nLockFlag, uiPlayerUID, uiTeamUID, arrStatus, (int)nPackageID, 0);
                        }

                        Debug.Log(btLegendCount);
                        if (btLegendCount > 0)
                        {
                            GlobalData.GetLevelManager().m_MissionManager.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_PLAYERPICKLEGEND, btLegendCount);
                        }

                        BuyCardResult(m_strResultCard, btCount);
                    }
                    else if (btReturnValue == 2)
                    {
                        GameUI.ActiveOKPopup(true, 220532, null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, 0, false);
                    }
                    else
                    {
                        Debug.LogError("Network:A_RANDOMBOX_CARD Error Return:" + btReturnValue);
                    }
                }
                break;

            // Answer to using an inventory extension item. On success it lowers the item stack,
            // adds the received count to the batter or pitcher inventory size, extends the card
            // manager's slots, and refreshes or removes the grid element. Result code 1 shows a
            // message popup.
            case PROTOCAL_TYPE.A_TEAMITEM_USEITEM:
                {
                    int nInvenUID = NETMANAGER.Read.ReadInt32();
                    byte btReturnValue = NETMANAGER.Read.ReadByte();
                    byte btEffectType = NETMANAGER.Read.ReadByte();
                    byte btIncreaseInvenCount = NETMANAGER.Read.ReadByte();
                    if (btReturnValue == 0)
                    {
                        bool IsExpired = false;
                        LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInvenUID, 1, out IsExpired);

                        switch ((ItemInfo.E_EFFECT_CATEGORY)btEffectType)
                        {
                            case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount += btIncreaseInvenCount;
                                LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend((PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER));
                                break;
                            case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount += btIncreaseInvenCount;
                                LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend((PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER));
                                break;
                        }
                        if (IsExpired == false)
                        {
                            ArrangeInventory((uint)nInvenUID, 1);
                        }
                        else
                        {
                            SelectInvenInfo(null, null);
                            RemoveInventory((uint)nInvenUID);
                        }

                        GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220330), null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
                    }
                    else if (btReturnValue == 1)
                    {
                        GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220960), null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, string.Empty, false);
                    }
                }
                break;

            // Answer to an item delete. After the item manager drops the record, the list is
            // rebuilt and its scroll reset.
            case PROTOCAL_TYPE.A_TEAMITEM_DELETE:
                {
                    Debug.Log("PROTOCAL_TYPE.A_TEAMITEM_DELETE");
                    byte btItemCategory = NETMANAGER.Read.ReadByte();
                    int nInvenUID = NETMANAGER.Read.ReadInt32();
                    byte btReturnValue = NETMANAGER.Read.ReadByte();
                    if (btReturnValue == (byte)E_ERRORCODE_TYPE.eET_NOERROR)
                    {
                        if (LEVEL_MANAGER.m_MyItemManager.DeleteMyItemData((uint)nInvenUID))
                        {
                            SelectInvenInfo(null, null);
                            InitInventoryList();
                            Inven_ScrollView.ResetScrollPosotion(130, 26);
                            GameUI.ActiveOKPopup(true, 220398, null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, 0, false);
                        }
                    }
                    else
                    {
                        Debug.LogError("Network:A_TEAMITEM_DELETE Error Return:" + btReturnValue);
                    }
                }
                break;

            // Answer to an equip or unequip. The item is found in the inventory when equipping and
            // in the equipped list when releasing. Any item taken off the slot is moved back
            // first, then the target item is moved.
            case PROTOCAL_TYPE.A_TEAMITEM_EQUIP:
                {
                    GameUI.ActiveLoadingUI(false, string.Empty);

                    byte btItemCategory = NETMANAGER.Read.ReadByte();
                    int nInvenUID = NETMANAGER.Read.ReadInt32();
                    byte btEquiped = NETMANAGER.Read.ReadByte();
                    byte btEquipSlot = NETMANAGER.Read.ReadByte();
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    int nTakeOffInvenUID = NETMANAGER.Read.ReadInt32();
                    Debug.Log("btItemCategory : " + btItemCategory + " nInvenUID : " + nInvenUID + " btEquiped : " + btEquiped + " btEquipSlot : " + btEquipSlot + " btReturn : " + btReturn + " nTakeOffInvenUID : " + nTakeOffInvenUID);
                    if (btReturn == (byte)E_ERRORCODE_TYPE.eET_NOERROR)
                    {
                        InvenData item = null;
                        if (btEquiped == 1)
                        {
                            if (LEVEL_MANAGER.m_MyItemManager.FindInven((uint)nInvenUID, out item) == false)
                            {
                                Debug.LogError("FindInven error InvenUID:" + nInvenUID);
                                return;
                            }
                        }
                        else
                        {
                            if (LEVEL_MANAGER.m_MyItemManager.FindEquip((uint)nInvenUID, out item) == false)
                            {
                                Debug.LogError("FindEquip error InvenUID:" + nInvenUID);
                                return;
                            }
                        }

                        ItemInfo itemInfo = null;

                        if (m_BItemTBL.FindFromTBL(item.ItemUID, out itemInfo))
                        {
                            if (nTakeOffInvenUID > 0)
                            {
                                InvenData takeOffInven = null;
                                if (LEVEL_MANAGER.m_MyItemManager.TakeOnOff((uint)nTakeOffInvenUID, btEquipSlot, false))
                                {
                                    ItemInfo takeOffItemInfo = null;

                                    if (LEVEL_MANAGER.m_MyItemManager.FindInven((uint)nTakeOffInvenUID, out takeOffInven))
                                    {
                                        if (m_BItemTBL.FindFromTBL(takeOffInven.ItemUID, out takeOffItemInfo))
                                        {
                                            InitInventoryList();
                                            Debug.LogWarning("m_SceneUI.AddInventory" + takeOffInven.ItemUniqueID);
                                        }
                                        else
                                        {
                                            Debug.LogError("itemTbl.FindFromTBL");
                                        }
                                    }
                                }
                                else
                                {
                                    Debug.LogError("LEVEL_MANAGER.m_MyItemManager.FindInven false");
                                }
                            }

                            // The third argument is false when btEquiped equals eIST_INVEN and
                            // true otherwise.
                            if (LEVEL_MANAGER.m_MyItemManager.TakeOnOff((uint)nInvenUID, btEquipSlot, btEquiped == (byte)(ITEM_SELECT_TYPE.eIST_INVEN) ? false : true) == false)
                            {
                                Debug.LogError("TakeOnOff Item Error nInvenUID:" + nInvenUID + "|btEquipSlot:" + btEquipSlot + "|btEquiped:" + btEquiped);
                                return;
                            }

                            if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
                            {
                                // This branch runs when btEquiped equals the numeric value of
                                // eET_NOERROR. It clears the cached uniform for the side in
                                // m_btUniformIndex and shows the team default. The other branch
                                // caches the equipped item for that side and shows it.
                                if (btEquiped == (byte)E_ERRORCODE_TYPE.eET_NOERROR)
                                {
                                    Debug.Log("Uniform Take Off");

                                    if (m_btUniformIndex == 1)
                                    {
                                        m_Uniform_ItemInfo_Home = null;
                                        m_Uniform_InvenData_Home = null;
                                    }
                                    else
                                    {
                                        m_Uniform_ItemInfo_Away = null;
                                        m_Uniform_InvenData_Away = null;
                                    }

                                    SelectInvenInfo_Uniform(null);

                                    if (m_eTeamItem_SelectCategory == itemInfo.ItemCategory)
                                    {
                                        InitInventoryList();
                                    }
                                }
                                else
                                {
                                    InitInventoryList();
                                    if (m_btUniformIndex == 1)
                                    {
                                        m_Uniform_ItemInfo_Home = itemInfo;
                                        m_Uniform_InvenData_Home = item;
                                    }
                                    else
                                    {
                                        m_Uniform_ItemInfo_Away = itemInfo;
                                        m_Uniform_InvenData_Away = item;
                                    }
                                    SelectInvenInfo_Uniform(itemInfo);
                                }
                            }
                            else if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_ITEM)
                            {
                            }
                            else
                            {
                                Debug.LogError(itemInfo.ItemCategory.ToString() + " : " + itemInfo.ItemName);
                            }
                        }
                    }
                    else
                    {
                        // A failed equip shows a message popup and is logged.
                        GameUI.ActiveOKPopup(true, 230029, null, string.Empty, (int)E_COMMON_POPUP_IMG.ePOPUPIMG_1, 0, false);
                        Debug.LogError("Network:A_TEAMITEM_EQUIP Error Return:" + btReturn);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Tells the server which screen is active. Start, SetSceneState and the keep-item use request
    /// send it.
    /// </summary>
    private void _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE type)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)type);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Touch callback of the skill pack overlay, bound by method name.
    /// </summary>
    private void CloseResultSkillOpen()
    {
        GameObject.Destroy(_EffSkillPack_All);
    }


}
