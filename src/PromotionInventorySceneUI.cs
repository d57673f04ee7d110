/*
 * Drives a promotion inventory screen that previews equipment on a 3D character, points the camera
 * at the chosen body part and shows stat bars with the gain or loss a previewed item would bring.
 * m_CurrCharacterData holds the look being previewed and m_OldCharacterData holds a snapshot to
 * roll back to. Initialize fills both from the promotion manager, and BuildCharacter then rebuilds
 * the model from the current data. The Change* methods act on the character object returned by
 * FindCardCharacter and record each new UID through SaveChangePartsUID, so the model and the data
 * stay in step. The selected slot in m_eSelectType routes SetChangeValue and picks animations;
 * equipping sends a request through m_Scene, and SaveParts applies that request and takes a new
 * snapshot.
 */
using System.Collections.Generic;
using UnityEngine;

public class PromotionInventorySceneUI : MonoBehaviour
{
    /// <summary>
    /// Owning scene. ApplyCharacterData sends equip requests through it.
    /// </summary>
    public PromotionInventoryScene m_Scene;

    [SerializeField]
    private GameObject goName;
    [SerializeField]
    private GameObject goStatGroup;
    [SerializeField]
    private GameObject goBtnMotionPlay;
    [SerializeField]
    private GameObject goTooltip;
    [SerializeField]
    private GameObject goTooltipEquip;

    /// <summary>
    /// One stat row per entry. A row's index is the value GetStatType returns and the nIndex that
    /// _GetStatus and _SetAddStatus take, so the order of these rows must match those switch
    /// statements.
    /// </summary>
    [SerializeField]
    private GameObject[] goStatItem;

    /// <summary>
    /// Objects that only take part for batters. BuildCharacter raises their panel depth and enables
    /// their colliders for batters, and pushes them to depth -1 with colliders off for pitchers.
    /// </summary>
    [SerializeField]
    private GameObject[] goBatterOnly;
    /// <summary>
    /// Shown for batters whose sorted left-type check is false. ShowCategory hides them otherwise.
    /// </summary>
    [SerializeField]
    private GameObject[] goBatterLeft;
    /// <summary>
    /// Shown for batters whose sorted left-type check is true. ShowCategory hides them otherwise.
    /// </summary>
    [SerializeField]
    private GameObject[] goBatterRight;

    [SerializeField]
    private UILabel uiLabelNameGroup;

    [SerializeField]
    private UILabel uiLabelTooltipName;
    [SerializeField]
    private UILabel uiLabelTooltipDesc;

    [SerializeField]
    private UILabel uiLabelEquipTooltipName;
    [SerializeField]
    private UILabel uiLabelEquipTooltipDesc;

    [SerializeField]
    private UILabel uiLabelMotionName;

    [SerializeField]
    private GameObject m_DefaultCam;

    public PromotionInventoryListPopup goItemListPopup;

    /// <summary>
    /// Set from the promotion data in Initialize. Every model change in this class goes through the
    /// object that FindCardCharacter returns, not through this field.
    /// </summary>
    private PromotionBuildCharacter m_BuildCharacter;
    /// <summary>
    /// The look being previewed. It is an independent copy: _SetCharacterData copies it field by
    /// field, so editing it does not change the manager's stored data.
    /// </summary>
    public S_PROMOTION_CHARACTER m_CurrCharacterData;
    /// <summary>
    /// Rollback snapshot. It is taken in Initialize and again after each SaveParts, and ResetParts
    /// restores from it.
    /// </summary>
    public S_PROMOTION_CHARACTER m_OldCharacterData;

    /// <summary>
    /// Keeps the loading UI up for a short time after a rebuild. BuildCharacter starts it and
    /// Update stops it.
    /// </summary>
    private CustomTimer m_ChangeTimer = new CustomTimer();

    /// <summary>
    /// The slot currently open in the item list. SetChangeValue uses it to decide which Change*
    /// method applies an item, and _PlayDefaultAnimation uses it to choose between idle and motion
    /// clips. TOTAL means no slot is open.
    /// </summary>
    private E_PROMOTION_SET_LIST m_eSelectType;
    /// <summary>
    /// While this is false, ResetParts rolls the preview back to the snapshot. SelectItem clears it
    /// every time a slot is opened.
    /// </summary>
    public bool m_bChangeParts = false;

    private BPlayerCardBaseInfo m_PromotionBaseInfo;

    /// <summary>
    /// The item picked in the list and whether it may be equipped. OnClickEquip reads both, and
    /// ApplyCharacterData and ResetParts clear them.
    /// </summary>
    private uint m_nSelectItemUID;
    private bool m_bEnableEquip;

    /// <summary>
    /// Stats of the equipped items, keyed by effect category. UpdateItemStat fills it, and
    /// SetAddStatus uses it to find what a previewed item would replace.
    /// </summary>
    private Dictionary<ItemInfo.E_EFFECT_CATEGORY, ItemStat[]> hashItemStat;

	private void Update()
	{
		// Pressing Q dumps current and stored part UIDs to the log through _DebugLog.
		if( Input.GetKeyUp( KeyCode.Q ) )
		{
			_DebugLog();
		}

        if( true == m_ChangeTimer.Active )
        {
            // The step is scaled by timeScale as well, so the delay stretches when the game is
            // slowed and stops while timeScale is 0.
            m_ChangeTimer.Time += Time.deltaTime * Time.timeScale;

            // After about 0.7 s of scaled time since BuildCharacter, the timer resets and the
            // loading UI is hidden.
            if( m_ChangeTimer.Time > 0.7f )
            {
                m_ChangeTimer.Time = 0.0f;
                m_ChangeTimer.Active = false;

                GameUI.ActiveLoadingUI( false );
            }
        }
	}

    /// <summary>
    /// Rebuilds the category-to-stats map from the item manager's list of equipped item UIDs. UIDs
    /// that are not in the item table are skipped.
    /// </summary>
    public void UpdateItemStat()
    {
        if( null == hashItemStat )
        {
            hashItemStat = new Dictionary<ItemInfo.E_EFFECT_CATEGORY, ItemStat[]>();
        }

        // The map is cleared each time, so it reflects only the equipment at the moment of the
        // call.
        hashItemStat.Clear();

        int[] arrItemUID = GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.GetEquipItemUIDList();
        BItemTBL tblItem = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

        for( int i = 0; i < arrItemUID.Length; ++i )
        {
            ItemInfo kItemInfo;
            if( true == tblItem.FindFromTBL( (uint)arrItemUID[ i ], out kItemInfo ) )
            {
                // Dictionary.Add throws on a duplicate key, so the equipped list must contain at
                // most one item per effect category.
                hashItemStat.Add( kItemInfo.EffectCategory, kItemInfo.arrStat );
            }
        }
    }

    /// <summary>
    /// Sets up the screen in this order: loading UI, character data, model, stats, then locker
    /// room. The character is the first card character the promotion manager finds for this player.
    /// </summary>
    public void Initialize()
    {
        GameUI.ActiveLoadingUI( true );

        m_BuildCharacter = null;

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            m_BuildCharacter = kData.m_CreateCharacter;

            // The same source is copied twice, into the working data and into the rollback
            // snapshot, so a ResetParts right after entry returns to the starting look.
            _SetCharacterData( kData.GetCurrentCharacterData() );
            _SetCharacterData( kData.GetCurrentCharacterData(), true );

            // Base stats of the card. _GetStatus initialises this again on every call, so it
            // always follows the current card.
            m_PromotionBaseInfo = new BPlayerCardBaseInfo();
            m_PromotionBaseInfo.initialize( kData.GetPlayerCard().GetCardID(), true );
        }

        ShowMotionPlayButton( false );

        // BuildCharacter needs the copied data above, because it reads hand, race, body and every
        // part UID from m_CurrCharacterData.
        BuildCharacter();

        UpdateItemStat();
        // An add value of zero makes each row show the plain current stat in white, with the add
        // bar matching the base value.
        for( int i = 0; i < goStatItem.Length; ++i )
        {
            _SetAddStatus( i, 0 );
        }

		Utility.SetLockerRoom( GameObject.Find("room") );
    }

    /// <summary>
    /// For batters, shows one side's objects and hides the other's, based on the sorted left-type
    /// check. Hand types 1 and 3 show the right-side set. Pitchers leave both sets as they were.
    /// </summary>
    public void ShowCategory()
    {
        if( true == m_CurrCharacterData.bBatter )
        {
            bool bSortBatter = IsCheckLeftType( true );

            for( int i = 0 ; i < goBatterLeft.Length ; ++i )
            {
                goBatterLeft[ i ].SetActive( !bSortBatter );
            }

            for( int i = 0 ; i < goBatterRight.Length ; ++i )
            {
                goBatterRight[ i ].SetActive( bSortBatter );
            }
        }
    }

    /// <summary>
    /// Records a UID in the working data only. Extra parts go into the single nExPartsUID field
    /// whatever eType is, so eType is ignored when bExPart is true.
    /// </summary>
    public void SaveChangePartsUID( E_PROMOTION_PARTS eType, uint nValue,bool bExPart = false )
    {
        if( false == bExPart )
        {
            m_CurrCharacterData.nPartsUID[ (int)eType ] = nValue;
        }
        else
        {
            m_CurrCharacterData.nExPartsUID = nValue;
        }
    }

    /// <summary>
    /// Rebuilds the whole model from m_CurrCharacterData. The base body is created first because
    /// the part changes that follow attach to it; then race, face, glasses and shoes are applied,
    /// then the role-specific gear.
    /// </summary>
    public void BuildCharacter()
    {
        m_ChangeTimer.Active = true;
        GameUI.ActiveLoadingUI( true );

        _CreateBasicCharacter( m_CurrCharacterData.nHand );

        ChangeRace( m_CurrCharacterData.nRace );
        ChangeFace( m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_FACE ] );
        ChangeGlass( m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_GLASS ] );
        ChangeShoes( m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_SHOES ] );

        // The two checks differ: the plain one picks the glove side and the sorted one
        // (bSortBatter) picks bat and guard sides. For example, a batter with hand 1 is
        // sorted-left but not plain-left.
        bool bLeftType = IsCheckLeftType( false );
        bool bLeftBatterType = IsCheckLeftType( true );
        if( true == m_CurrCharacterData.bBatter )
        {
            // A batter's fielding glove is stored as the extra part, not in the parts array, so it
            // is applied from nExPartsUID.
            ChangeGlove( m_CurrCharacterData.nExPartsUID, E_PROMOTION_PARTS.TOTAL );
            ChangeBat( m_CurrCharacterData.nPartsUID[ bLeftBatterType ? (int)E_PROMOTION_PARTS.ePP_R_BAT : (int)E_PROMOTION_PARTS.ePP_L_BAT ] );
            ChangeBatGlove( m_CurrCharacterData.nPartsUID[ bLeftBatterType ? (int)E_PROMOTION_PARTS.ePP_L_GLOVE : (int)E_PROMOTION_PARTS.ePP_R_GLOVE ] );

            // Only the guards on the side chosen by the sorted check are applied here.
            // ChangeMotion applies both sides.
            if( true == bLeftBatterType )
            {
                ChangeArmGuard( E_PROMOTION_SET_LIST.ePSL_R_ARM, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_ARM_GUARD ] );
                ChangeElbowGuard( E_PROMOTION_SET_LIST.ePSL_R_ELBOW, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_ELBOW ] );
                ChangeFootGuard( E_PROMOTION_SET_LIST.ePSL_R_FOOT, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_FOOT_GUARD ] );                
            }
            else
            {
                ChangeArmGuard( E_PROMOTION_SET_LIST.ePSL_L_ARM, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_ARM_GUARD ] );
                ChangeElbowGuard( E_PROMOTION_SET_LIST.ePSL_L_ELBOW, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_ELBOW ] );
                ChangeFootGuard( E_PROMOTION_SET_LIST.ePSL_L_FOOT, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_FOOT_GUARD ] );
            }
        }
        else
        {
            ChangeGlove( m_CurrCharacterData.nPartsUID[ bLeftType ? (int)E_PROMOTION_PARTS.ePP_R_GLOVE : (int)E_PROMOTION_PARTS.ePP_L_GLOVE ] );
        }

        ChangeMotion( m_CurrCharacterData.nMotionUID );

        for( int i = 0 ; i < goBatterOnly.Length ; ++i )
        {
            // Batters get depth 11 and working colliders. Pitchers get depth -1 and disabled
            // colliders, so these controls cannot be clicked.
            goBatterOnly[ i ].GetComponent<UIPanel>().depth = (true == m_CurrCharacterData.bBatter) ? 11 : -1;
            goBatterOnly[ i ].GetComponent<BoxCollider>().enabled = (true == m_CurrCharacterData.bBatter) ? true : false;
        }

        ShowCategory();
        _SetStatus();

        // The selection is reset before the default animation is played, because
        // _PlayDefaultAnimation reads m_eSelectType. Leaving it on the motion slot would play a
        // wait clip instead of the idle clip.
        m_eSelectType = E_PROMOTION_SET_LIST.TOTAL;
        _PlayDefaultAnimation( m_eSelectType );

        // With bDefault, ShowParts takes the role from the manager's stored character data and
        // shows either batting gear or the fielding glove.
        ShowParts( false, true );

        ShowTooltip( 0, false );
        ShowToolTipEquip( false );
    }

    /// <summary>
    /// Rolls the preview back to the last snapshot and rebuilds the model, unless m_bChangeParts is
    /// set. The selection is dropped in both cases.
    /// </summary>
    public void ResetParts()
    {
        if( false == m_bChangeParts )
        {
            _SetCharacterData( m_OldCharacterData );
            BuildCharacter();
        }

        m_nSelectItemUID = 0;
        m_bEnableEquip = false;
    }

    /// <summary>
    /// Sends the equip request for the selected item. The selection is cleared right away, so a
    /// second click is rejected by OnClickEquip until SelectItem runs again.
    /// </summary>
    public void ApplyCharacterData()
    {
        m_Scene.REQ_PROMOTION_ITEM_EQUIP( m_nSelectItemUID );

        m_nSelectItemUID = 0;
        m_bEnableEquip = false;
    }

    /// <summary>
    /// Applies a completed equip. The item manager swaps the new item in and the old one out, the
    /// new item's effect value is applied to the model through the current slot, and the working
    /// data becomes the new rollback snapshot.
    /// </summary>
    public void SaveParts( int nUniqueID, int nItemUID, int nTakeOffUID, int nTakeOffUniqueID )
    {
        GlobalData.GetLevelManager().m_MyItemManager.m_PromotionItem.ChangeItem( nUniqueID, nItemUID, nTakeOffUID, nTakeOffUniqueID );

        BItemTBL tblItem = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

        ItemInfo kItemInfo;
        if( true == tblItem.FindFromTBL( (uint)nItemUID, out kItemInfo ) )
        {
            // An item's EffectValue is used as a parts UID. SetChangeValue routes it to the
            // Change* method for m_eSelectType, so the right slot must still be selected when this
            // runs.
            SetChangeValue( kItemInfo.EffectValue );
        }

        S_PROMOTION_CHARACTER kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData( true, 0 );
        // When the manager has no stored data, the method returns without taking a snapshot, and a
        // later ResetParts rolls back to the previous one.
        if( null == kData )
        {
            return;
        }

        _SetCharacterData( m_CurrCharacterData, true );
    }

    public void ResetSelect()
    {
        m_eSelectType = E_PROMOTION_SET_LIST.TOTAL;
    }

    /// <summary>
    /// Shows the character's name and rebuilds the back number on the model, using the home
    /// uniform's textures. The back number is skipped when the uniform or the character is not
    /// found.
    /// </summary>
    public void SetNameGroup()
    {
        int nBackNumber = m_CurrCharacterData.nBackNumber;

        uiLabelNameGroup.text = string.Format( "{0}", m_CurrCharacterData.szName );

		BplayerTeamUniformTBL tblUniform = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL ) as BplayerTeamUniformTBL;
		BPlayerTeamUniform kUniform;
		if( true == tblUniform.FindFromTBL( GameRule.GetUniformID( true ), out kUniform ) )
		{
			PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
			if( null != kData )
			{
				kData.m_CreateCharacter.BuildBackNumber( nBackNumber, kUniform, "Btexture/NAM99999" );
			}
		}
    }

    /// <summary>
    /// Shows what a previewed item would change. Every row is first reset to its plain value, and
    /// then each stat the item touches gets an add value through _SetAddStatus.
    /// </summary>
    public void SetAddStatus( uint nItemUID )
    {
        // _SetAddStatus writes absolute values, recomputed from the base stat each time, so when
        // one index is written more than once the last call wins.
        for ( int i = 0; i < goStatItem.Length; ++i ) 
        {
            _SetAddStatus( i, 0 );
        }

        BItemTBL tblItem = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

        ItemInfo kInfo;
        if( true == tblItem.FindFromTBL( nItemUID, out kInfo ) )
        {
            PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
            if( null == kData )
            {
                return;
            }

            ItemStat[] arrStat = kInfo.arrStat;
            ItemStat[] arrMyStat = null;

            // Compares the previewed item against the item already equipped in the same effect
            // category. The result is a per-stat delta; a stat the equipped item has and the new
            // one lacks is shown as lost, and one only the new item has as a gain.
            if( true == hashItemStat.TryGetValue( kInfo.EffectCategory, out arrMyStat ) )
            {
                bool bNewStatus = false;
                bool bFindStat = false;

                // Example: equipped power 5 against new power 8 gives +3 on the power row. If the
                // new item has no power stat, the row shows -5.
                for( int i = 0; i < arrMyStat.Length; ++i )
                {
                    if( arrMyStat[ i ].StatCategory != ItemStat.E_STAT_CATEGORY.E_INVALID )
                    {
                        bNewStatus = true;
                        bFindStat = false;

                        for( int j = 0; j < arrStat.Length; ++j )
                        {
                            if( arrMyStat[ i ].StatCategory == arrStat[ j ].StatCategory )
                            {
                                bFindStat = true;

                                int nStatType = GetStatType( kData.GetCurrentCharacterData().bBatter, arrStat[ j ].StatCategory );
                                if( -1 != nStatType )
                                {
                                    // The delta is new minus equipped. A negative result makes
                                    // both the add bar and the number red.
                                    _SetAddStatus( nStatType, arrStat[ j ].StatValue - arrMyStat[ i ].StatValue );
                                }
                            }
                        }

                        // bFindStat is reset for each equipped stat, so each one the new item
                        // lacks is shown as lost.
                        if( false == bFindStat )
                        {
                            int nStatType = GetStatType( kData.GetCurrentCharacterData().bBatter, arrMyStat[ i ].StatCategory );
                            if( -1 != nStatType )
                            {
                                _SetAddStatus( nStatType, -arrMyStat[ i ].StatValue );
                            }
                        }
                    }
                }

                // A stat the new item has and the equipped one lacks is shown as a gain.
                for( int j = 0; j < arrStat.Length; ++j )
                {
                    // GetStatType returns -1 for categories outside the current role, so stats for
                    // the other role are never shown.
                    int nStatType = GetStatType( kData.GetCurrentCharacterData().bBatter, arrStat[ j ].StatCategory );
                    if( -1 != nStatType && false == System.Array.Exists( arrMyStat, kMyStat => kMyStat.StatCategory == arrStat[ j ].StatCategory ) )
                    {
                        _SetAddStatus( nStatType, arrStat[ j ].StatValue );
                    }
                }

                // bNewStatus stays false when every stat in the equipped entry is E_INVALID. In
                // that case the new item's stats are written again as full gains.
                if( false == bNewStatus )
                {
                    for( int i = 0; i < arrStat.Length; ++i )
                    {
                        int nStatType = GetStatType( kData.GetCurrentCharacterData().bBatter, arrStat[ i ].StatCategory );
                        if( -1 != nStatType )
                        {
                            bFindStat = true;
                            _SetAddStatus( nStatType, arrStat[ i ].StatValue );
                        }
                    }

                    // If none of the new item's stats maps to a row for this role, the rows are
                    // written back to zero add, counting up to the number of stats the item has.
                    if( false == bFindStat )
                    {
                        for( int i = 0; i < arrStat.Length; ++i )
                        {
                            _SetAddStatus( i, 0 );
                        }
                    }
                }
            }
            else
            {
                // Nothing equipped in this category, so every mappable stat of the new item counts
                // as a full gain.
                for( int i = 0; i < arrStat.Length; ++i )
                {
                    int nStatType = GetStatType( kData.GetCurrentCharacterData().bBatter, arrStat[ i ].StatCategory );
                    if( -1 != nStatType )
                    {
                        _SetAddStatus( nStatType, arrStat[ i ].StatValue );
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps an item stat category to a stat row for the given role. Batters use rows 0 to 5 for
    /// contact L, contact R, power, speed, throw and defence. Pitchers use rows 0 to 4 for control,
    /// pitch speed, stamina, recovery and mental, matching the indices in _GetStatus. A category
    /// that belongs to the other role falls through to -1.
    /// </summary>
    public int GetStatType( bool bBatter, ItemStat.E_STAT_CATEGORY eType )
    {
        switch( eType )
        {
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_L_CONTACT:
            {
                if( true == bBatter )
                {
                    return 0;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_R_CONTACT:
            {
                if( true == bBatter )
                {
                    return 1;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_POWER:
            {
                if( true == bBatter )
                {
                    return 2;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_SPEED:
            {
                if( true == bBatter )
                {
                    return 3;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_THROW:
            {
                if( true == bBatter )
                {
                    return 4;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_DEFENCE:
            {
                if( true == bBatter )
                {
                    return 5;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_CONTROL:
            {
                if( false == bBatter )
                {
                    return 0;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_P_SPEED:
            {
                if( false == bBatter )
                {
                    return 1;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_STAMINA:
            {
                if( false == bBatter )
                {
                    return 2;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_MENTAL:
            {
                // Mental goes to row 4 and recovery to row 3, in the same order as the pitcher
                // labels in _SetStatus and the cases in _GetStatus.
                if( false == bBatter )
                {
                    return 4;
                }
            }
            break;
            case ItemStat.E_STAT_CATEGORY.E_PROMOTION_RECOVERY:
            {
                if( false == bBatter )
                {
                    return 3;
                }
            }
            break;
        }

        return -1;
    }

    public void OnClickEquip()
    {
        // SelectItem must have marked the item as equippable. Otherwise an OK popup is shown and
        // nothing is sent.
        if( false == m_bEnableEquip )
        {
            GameUI.ActiveOKPopup( true, "장착할 수 없는 아이템 입니다." );
            return;
        }

        GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );

        ApplyCharacterData();
    }

    /// <summary>
    /// Leaves the inventory for the promotion main scene. An in-field player with hand type
    /// eBPH_LTRH or eBPH_LTLH is held on this screen with a popup instead.
    /// </summary>
    public void OnClickExitInventory()
    {
        GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );

        if( true == IsInFieldPlayer() )
        {
            switch( (BPLAYER_HAND)m_CurrCharacterData.nHand )
            {
                case BPLAYER_HAND.eBPH_LTRH:
                case BPLAYER_HAND.eBPH_LTLH:
                {
                    GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eENCHANT_CHANGE_HAND_MSG_2 ) );
                    return;
                }
            }
        }

        // The inventory scene is deleted before the main scene is pushed.
        GlobalData.GetLevelManager().DeleteScene( GameScene.PromotionInventoryScene );

        GlobalData.GetLevelManager().PushScene( GameScene.PromotionMainScene, true );
    }

    /// <summary>
    /// True for positions 2 to 6, inclusive. For example, 2 and 6 are true, and 1 and 7 are false.
    /// </summary>
    public bool IsInFieldPlayer()
    {
        return ( 2 <= m_CurrCharacterData.nPosition && m_CurrCharacterData.nPosition <= 6 ) ? true : false;
    }

    /// <summary>
    /// Called from the item list. It stores the candidate and whether it may be equipped, for
    /// OnClickEquip.
    /// </summary>
    public void SelectItem( uint nItemUID, bool bEnableEquip )
    {
        m_nSelectItemUID = nItemUID;
        m_bEnableEquip = bEnableEquip;
    }

    /// <summary>
    /// Fills and shows the equip tooltip. With an item UID, the tooltip describes that item.
    /// Without one, it describes what is equipped in slot eType of the manager's stored character
    /// data, which is the saved state and not the preview.
    /// </summary>
    public void ShowToolTipEquip( bool bShow, E_PROMOTION_SET_LIST eType = E_PROMOTION_SET_LIST.TOTAL, uint nItemUID = 0 )
    {
        if( true == bShow )
        {
            if( 0 != nItemUID )
            {
                BItemTBL tblItem = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

                ItemInfo kItem;
                if( true == tblItem.FindFromTBL( nItemUID, out kItem ) )
                {
                    uiLabelEquipTooltipName.text = kItem.ItemName;
                    uiLabelEquipTooltipDesc.text = Utility.GetLinePeedText( kItem.ItemDesc );
                }
            }
            else
            {
                // The stored slot value is a parts UID, not an item UID, so the item is found
                // below through its effect category and value.
                S_PROMOTION_CHARACTER kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData( true, 0 );
                if( null != kData )
                {
                    ItemInfo.E_EFFECT_CATEGORY eCategory = ItemInfo.E_EFFECT_CATEGORY.TOTAL;
                    uint nUID = 0;

                    switch( eType )
                    {
                        case E_PROMOTION_SET_LIST.ePSL_FACE:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_FACE ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_FACE;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_GLASS:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_GLASS ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_GLASS;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_SHOES:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_SHOES ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_SHOES;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_L_ARM:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_ARM_GUARD ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ARM_GUARD;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_R_ARM:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_ARM_GUARD ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ARM_GUARD;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_ELBOW ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ELBOW_GUARD;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_ELBOW ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ELBOW_GUARD;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_FOOT_GUARD ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_FOOT_GUARD;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
                        {
                            nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_FOOT_GUARD ];
                            eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_FOOT_GUARD;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_MOTION:
                        {
                            nUID = kData.nMotionUID;
                            eCategory = kData.bBatter ? ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION : ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION;
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
                        {
                            // Hand types 1 and 3 are the same set that IsCheckLeftType treats as
                            // left for sorted batters, so they take the left bat glove and the
                            // right bat.
                            if( ( 1 == kData.nHand ) ||
                                ( 3 == kData.nHand ) )
                            {
                                nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_GLOVE ];
                                eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT_GLOVE;
                            }
                            else
                            {
                                nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_GLOVE ];
                                eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT_GLOVE;
                            }
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_BAT:
                        {
                            if( ( 1 == kData.nHand ) ||
                                ( 3 == kData.nHand ) )
                            {
                                nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_BAT ];
                                eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT;
                            }
                            else
                            {
                                nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_BAT ];
                                eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT;
                            }
                        }
                        break;
                        case E_PROMOTION_SET_LIST.ePSL_GLOVE:
                        {
                            // A batter's fielding glove is the extra part. Its category side
                            // follows hand 2 or 3, which is the plain left-type set for batters.
                            if( true == kData.bBatter )
                            {
                                nUID = kData.nExPartsUID;
                                eCategory = ( ( 2 == kData.nHand ) || ( 3 == kData.nHand ) ) ? ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE : ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE;
                            }
                            else if( ( 2 == kData.nHand ) ||
                                     ( 3 == kData.nHand ) )
                            {
                                nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_GLOVE ];
                                eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE;
                            }
                            else
                            {
                                nUID = kData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_GLOVE ];
                                eCategory = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE;
                            }
                        }
                        break;
                    }

                    // A slot with nothing equipped, or a slot not listed in the switch, leaves
                    // nUID at 0 and hides the tooltip.
                    if( 0 == nUID )
                    {
                        bShow = false;
                    }
                    else
                    {
                        BItemTBL tblItem = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

                        ItemInfo kItem;
                        if( true == tblItem.FindEffectValue( eCategory, nUID, out kItem ) )
                        {
                            uiLabelEquipTooltipName.text = kItem.ItemName;
                            uiLabelEquipTooltipDesc.text = Utility.GetLinePeedText( kItem.ItemDesc ); 
                        }
                        else
                        {
                            bShow = false;
                        }
                    }
                }
            }
        }

        goTooltipEquip.SetActive( bShow );
    }

    /// <summary>
    /// Fills the item tooltip when the UID is found in the table, then shows or hides it. The
    /// labels keep their old text when the UID is not found.
    /// </summary>
    public void ShowTooltip( uint nItemUID, bool bShow )
    {
        BItemTBL tblItem = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

        ItemInfo kItem;
        if( true == tblItem.FindFromTBL( nItemUID, out kItem ) )
        {
            uiLabelTooltipName.text = kItem.ItemName;
            uiLabelTooltipDesc.text = Utility.GetLinePeedText( kItem.ItemDesc );
        }

        goTooltip.SetActive( bShow );
    }

    public void ShowStatusUI( bool bShow )
    {
        goStatGroup.SetActive( bShow );
    }

    public void ShowNameUI( bool bShow )
    {
        goName.SetActive( bShow );
    }

    public void ShowMotionPlayButton( bool bShow )
    {
        goBtnMotionPlay.SetActive( bShow );
    }

    public void ShowItemListPopup( bool bShow )
    {
        goItemListPopup.ShowWindow( bShow );
    }

    /// <summary>
    /// Plays the character's animation for the current role on the shared model.
    /// </summary>
    public void PlayeAnimation()
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.PlayAnimation( m_CurrCharacterData.bBatter );
        }
    }

    /// <summary>
    /// Opens the item list for a slot. With bUpdate, the current slot is kept and only the list and
    /// view are refreshed. The popup, the equip tooltip, the pose, the gear visibility and the
    /// camera all follow m_eSelectType, so it is set first.
    /// </summary>
    public void SelectItem( E_PROMOTION_SET_LIST eType, bool bUpdate = false )
    {
        if( false == bUpdate )
        {
            m_eSelectType = eType;
        }

        m_bChangeParts = false;
        goItemListPopup.Initialize( m_eSelectType, m_CurrCharacterData.bBatter );
        goItemListPopup.ShowWindow( true );

        ShowToolTipEquip( true, m_eSelectType );

        _PlayDefaultAnimation( m_eSelectType );

        // Batter-only slots show batting gear. Other slots show the fielding glove, except the
        // motion slot, which follows the role.
        ShowParts( CheckBatterParts( m_eSelectType ) );

        SetPartView( m_eSelectType );
    }

    /// <summary>
    /// Applies a parts UID to the slot in m_eSelectType. Slots without a case, such as race,
    /// shirts, pants or TOTAL, are ignored.
    /// </summary>
    public void SetChangeValue( uint nPartsUID )
    {
        switch( m_eSelectType )
        {
            case E_PROMOTION_SET_LIST.ePSL_GLASS:
            {
                ChangeGlass( nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_FACE:
            {
                ChangeFace( nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_SHOES:
            {
                ChangeShoes( nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_GLOVE:
            {
                ChangeGlove( nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_BAT:
            {
                ChangeBat( nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
            {
                ChangeBatGlove( nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_MOTION:
            {
                // bInit false makes ChangeMotion replay the motion-slot animation after the swap.
                ChangeMotion( nPartsUID, false );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_L_ARM:
            case E_PROMOTION_SET_LIST.ePSL_R_ARM:
            {
                ChangeArmGuard( m_eSelectType, nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
            case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
            {
                ChangeElbowGuard( m_eSelectType, nPartsUID );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
            case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
            {
                ChangeFootGuard( m_eSelectType, nPartsUID );
            }
            break;
        }
    }

    /// <summary>
    /// Changes the motion. When nPartsUID is a player table entry, that player's parts UID becomes
    /// the animation ID, and for pitchers their throwing hand replaces nHand. Because the hand can
    /// change, the base model may be rebuilt, and so all visible parts are applied again before the
    /// animation is swapped.
    /// </summary>
    public void ChangeMotion( uint nPartsUID, bool bInit = true )
    {
        uint nPartsUniqueID = nPartsUID;
        
        BPlayerTBL tblPlayer = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;
        BPlayer kPlayer;
        if( true == tblPlayer.FindFromTBL( nPartsUID, out kPlayer ) )
        {
            nPartsUniqueID = kPlayer.m_PartsUID;

            if( false == m_CurrCharacterData.bBatter )
            {
                m_CurrCharacterData.nHand = (int)kPlayer.m_PitcherHand;
            }

            BPlayerPartsTBL tblPitchingParts = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_PARTS_TBL ) as BPlayerPartsTBL;
            BPlayerParts kPitchingType;
            // The body is rebuilt only when the player's parts entry exists. After that, every
            // part below must be put back on the new model.
            if( true == tblPitchingParts.FindFromTBL( kPlayer.m_PartsUID, out kPitchingType ) )
            {
                _CreateBasicCharacter( m_CurrCharacterData.nHand );
            }
        }

        // The requested UID is stored, not the resolved animation ID, so BuildCharacter can
        // resolve it the same way later.
        m_CurrCharacterData.nMotionUID = nPartsUID;

        ChangeRace( m_CurrCharacterData.nRace );

        ChangeFace( m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_FACE ] );
        ChangeGlass( m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_GLASS ] );

        bool bLeftType = IsCheckLeftType( false );
        bool bLeftBatterType = IsCheckLeftType( true );
        // Unlike BuildCharacter, both sides' guards are applied here for batters. Shoes are not
        // applied again on this path.
        if( true == m_CurrCharacterData.bBatter )
        {
            ChangeGlove( m_CurrCharacterData.nExPartsUID, E_PROMOTION_PARTS.TOTAL );
            ChangeBat( m_CurrCharacterData.nPartsUID[ bLeftBatterType ? (int)E_PROMOTION_PARTS.ePP_R_BAT : (int)E_PROMOTION_PARTS.ePP_L_BAT ] );
            ChangeBatGlove( m_CurrCharacterData.nPartsUID[ bLeftBatterType ? (int)E_PROMOTION_PARTS.ePP_L_GLOVE : (int)E_PROMOTION_PARTS.ePP_R_GLOVE ] );
            ChangeArmGuard( E_PROMOTION_SET_LIST.ePSL_R_ARM, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_ARM_GUARD ] );
            ChangeElbowGuard( E_PROMOTION_SET_LIST.ePSL_R_ELBOW, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_ELBOW ] );
            ChangeFootGuard( E_PROMOTION_SET_LIST.ePSL_R_FOOT, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_R_FOOT_GUARD ] );
            ChangeArmGuard( E_PROMOTION_SET_LIST.ePSL_L_ARM, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_ARM_GUARD ] );
            ChangeElbowGuard( E_PROMOTION_SET_LIST.ePSL_L_ELBOW, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_ELBOW ] );
            ChangeFootGuard( E_PROMOTION_SET_LIST.ePSL_L_FOOT, m_CurrCharacterData.nPartsUID[ (int)E_PROMOTION_PARTS.ePP_L_FOOT_GUARD ] );
        }
        else
        {
            ChangeGlove( m_CurrCharacterData.nPartsUID[ bLeftType ? (int)E_PROMOTION_PARTS.ePP_R_GLOVE : (int)E_PROMOTION_PARTS.ePP_L_GLOVE ] );
        }

        ShowParts( m_CurrCharacterData.bBatter );

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            // The left-type value is the sorted check for batters and the plain check for
            // pitchers, because the role is passed as the bSortBatter argument.
            kData.m_CreateCharacter.ChangeAnimation( nPartsUniqueID, m_CurrCharacterData.bBatter, IsCheckLeftType( m_CurrCharacterData.bBatter ), m_CurrCharacterData.nHand );
        }

        if( false == bInit )
        {
            _PlayDefaultAnimation( E_PROMOTION_SET_LIST.ePSL_MOTION );
        }
    }

    /// <summary>
    /// Sets the race and puts the race's bare hands and limb mesh on the model. The limb mesh is
    /// recorded as the undershirt. When the shirt style is not 1, the home uniform's undershirt
    /// mesh replaces the limb on the model, while the recorded UID stays the race limb. The glove
    /// is equipped again last, so it sits over the race's bare hand.
    /// </summary>
    public void ChangeRace( int nRace )
    {
        bool bLeftType = true;

        m_CurrCharacterData.nRace = nRace;

        BPromotionCreateRaceTBL tblRace = GlobalData.GetTable( TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL ) as BPromotionCreateRaceTBL;
        BPromotionCreateRace kRace;
        if( true == tblRace.FindFromTBL( nRace, out kRace ) )
        {
            PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
            if( null != kData )
            {
                kData.m_CreateCharacter.ChangeParts( (int)E_PROMOTION_PARTS.ePP_L_GLOVE, kRace.nHandLeftUID, false );
                kData.m_CreateCharacter.ChangeParts( (int)E_PROMOTION_PARTS.ePP_R_GLOVE, kRace.nHandRightUID, false );
                kData.m_CreateCharacter.ChangeParts( (int)E_PROMOTION_PARTS.ePP_UNDER_SHIRTS, kRace.nLimb, false );
            }

            SaveChangePartsUID( E_PROMOTION_PARTS.ePP_UNDER_SHIRTS, kRace.nLimb );

			BplayerTeamUniformTBL tblUniform = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL ) as BplayerTeamUniformTBL;
			BPlayerTeamUniform kUniform = null;
			if( true == tblUniform.FindFromTBL( GameRule.GetUniformID( true ), out kUniform ) )
			{
				bool bActiveType = (kData.GetCurrentCharacterData().nShirtStyle == 1) ? true : false;
				if( false == bActiveType )
				{
					kData.m_CreateCharacter.ChangeParts( (int)E_PROMOTION_PARTS.ePP_UNDER_SHIRTS, (uint)kUniform.m_Mesh[ 1 ], false );
				}
			}
        }

        if( true == m_CurrCharacterData.bBatter )
        {
            ChangeGlove( m_CurrCharacterData.nExPartsUID, E_PROMOTION_PARTS.TOTAL );
        }
        else
        {
            // true == true is always true, so bLeftType ends up equal to IsCheckLeftType(false).
            bLeftType = ( true == bLeftType ) == IsCheckLeftType( false );
            ChangeGlove( m_CurrCharacterData.nPartsUID[ bLeftType ? (int)E_PROMOTION_PARTS.ePP_R_GLOVE : (int)E_PROMOTION_PARTS.ePP_L_GLOVE ] );
        }
    }

    /// <summary>
    /// Applies the body scale UID and rebuilds the uniform to match. The order is scale data, then
    /// uniform, then activation, the same as in _CreateBasicCharacter.
    /// </summary>
    public void SetBodyScale()
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.SetScaleData( m_CurrCharacterData.nBodyUID );
            kData.m_CreateCharacter.BuildUniform( m_CurrCharacterData.bBatter, IsCheckLeftType( false ), true, (m_CurrCharacterData.nPantsStyle == 1) ? true : false, (m_CurrCharacterData.nShirtStyle == 1) ? true : false );
            kData.m_CreateCharacter.ActiveScaleData( m_CurrCharacterData.nBodyUID );
        }
    }

    /// <summary>
    /// Equips the fielding glove on the glove hand and the race's bare hand on the other. For plain
    /// left types the glove goes in the right slot and the left slot gets the race's left hand. For
    /// batters the glove is an extra part, so it is saved to nExPartsUID. Only pitchers record the
    /// bare hand in the parts array.
    /// </summary>
    public void ChangeGlove( uint nPartsUID, E_PROMOTION_PARTS eParts = E_PROMOTION_PARTS.TOTAL )
    {
        int nPartsType;
        int nOtherType;

        if( true == IsCheckLeftType( false ) )
        {
            nPartsType = (int)E_PROMOTION_PARTS.ePP_R_GLOVE;
            nOtherType = (int)E_PROMOTION_PARTS.ePP_L_GLOVE;
        }
        else
        {
            nPartsType = (int)E_PROMOTION_PARTS.ePP_L_GLOVE;
            nOtherType = (int)E_PROMOTION_PARTS.ePP_R_GLOVE;
        }

        // Passing the role as bExParts routes batters through ChangPartsEx and the extra-part
        // field, and pitchers through ChangeParts and the parts array.
        _SetChangeParts( (E_PROMOTION_PARTS)nPartsType, nPartsUID, true, m_CurrCharacterData.bBatter, (E_PROMOTION_PARTS)nPartsType );

        BPromotionCreateRaceTBL tblRace = GlobalData.GetTable( TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL ) as BPromotionCreateRaceTBL;
        BPromotionCreateRace kRace;
        if( true == tblRace.FindFromTBL( m_CurrCharacterData.nRace, out kRace ) )
        {
            uint nRaceGlove = ( true == IsCheckLeftType( false ) ) ? kRace.nHandLeftUID : kRace.nHandRightUID;

            PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
            if( null != kData )
            {
                kData.m_CreateCharacter.ChangeParts( nOtherType, nRaceGlove, true );
            }

            if( false == m_CurrCharacterData.bBatter )
            {
                SaveChangePartsUID( (E_PROMOTION_PARTS)nOtherType, nRaceGlove );
            }
        }
    }

    /// <summary>
    /// Shoes, glasses and the guards all follow one pattern. The list slot is mapped to a part
    /// index, the model's part index is updated, and then the part is changed or destroyed and
    /// recorded. An unmapped slot does nothing.
    /// </summary>
    public void ChangeShoes( uint nPartsUID )
    {
        int nPartsType = GetType2ListType( E_PROMOTION_SET_LIST.ePSL_SHOES );
        if( -1 == nPartsType )
        {
            return;
        }

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.UpdatePartsIndex( nPartsType, (int)nPartsUID );
        }

        _SetChangeParts( nPartsType, (int)nPartsUID );
    }

    /// <summary>
    /// Puts the bat in the right-bat slot for sorted-left batters (hand 1 or 3), and in the
    /// left-bat slot otherwise.
    /// </summary>
    public void ChangeBat( uint nPartsUID )
    {
        int nPartsType = IsCheckLeftType( true ) ? (int)E_PROMOTION_PARTS.ePP_R_BAT : (int)E_PROMOTION_PARTS.ePP_L_BAT;
        _SetChangeParts( (E_PROMOTION_PARTS)nPartsType, nPartsUID, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE );
    }

    /// <summary>
    /// Puts the bat glove on the left hand for sorted-left batters and on the right hand otherwise.
    /// A mirrored piece is put on the other hand.
    /// </summary>
    public void ChangeBatGlove( uint nPartsUID )
    {
        bool bSortType = IsCheckLeftType( true );
        E_PROMOTION_PARTS ePartsType = ( true == bSortType ) ? E_PROMOTION_PARTS.ePP_L_GLOVE : E_PROMOTION_PARTS.ePP_R_GLOVE;
        E_PROMOTION_PARTS eOtherType = ( ePartsType == E_PROMOTION_PARTS.ePP_L_GLOVE ) ? E_PROMOTION_PARTS.ePP_R_GLOVE : E_PROMOTION_PARTS.ePP_L_GLOVE;

        _SetChangeParts( ePartsType, nPartsUID, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE );

        if( true == bSortType )
        {
            // The bat glove is a mirrored pair: the off-hand piece's ID is the chosen ID plus
            // 100000 when the left-type batter flag is set. For example, 2100 gives 102100 on the
            // other hand. An empty slot (0) leaves the other hand empty too.
            _SetChangeParts( eOtherType, 0 == nPartsUID ? 0 : nPartsUID + 100000, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE );
        }
        else
        {
            // In the other direction the offset is subtracted. For example, 102100 gives 2100 on
            // the other hand, and 0 still leaves it empty.
            _SetChangeParts( eOtherType, 0 == nPartsUID ? 0 : nPartsUID - 100000, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE );
        }
    }

    /// <summary>
    /// A face belongs to a race, so choosing one first changes the race, which also reapplies hands
    /// and glove, and then attaches the face. A UID that is not in the parts-item table changes
    /// nothing.
    /// </summary>
    public void ChangeFace( uint nPartsUID )
    {
        BPlayerPartsItemTBL tblItem = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_PARTSITEM_TBL ) as BPlayerPartsItemTBL;
        BPlayerPartsItem kItem;
        if( true == tblItem.FindFromTBL( nPartsUID, out kItem ) )
        {
            ChangeRace( (int)kItem.m_nRace );
            _SetChangeParts( E_PROMOTION_PARTS.ePP_FACE, nPartsUID, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE );
        }
    }

    public void ChangeGlass( uint nPartsUID )
    {
        int nPartsType = GetType2ListType( E_PROMOTION_SET_LIST.ePSL_GLASS );
        if( -1 == nPartsType )
        {
            return;    
        }

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.UpdatePartsIndex( nPartsType, (int)nPartsUID );
        }

        _SetChangeParts( nPartsType, (int)nPartsUID );
    }

    public void ChangeArmGuard( E_PROMOTION_SET_LIST eType, uint nPartsUID )
    {
        int nPartsType = GetType2ListType( eType );
        if( -1 == nPartsType )
        {
            return;
        }

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.UpdatePartsIndex( nPartsType, (int)nPartsUID );
        }

        _SetChangeParts( nPartsType, (int)nPartsUID );
    }

    public void ChangeElbowGuard( E_PROMOTION_SET_LIST eType, uint nPartsUID )
    {
        int nPartsType = GetType2ListType( eType );
        if( -1 == nPartsType )
        {
            return;
        }

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.UpdatePartsIndex( nPartsType, (int)nPartsUID );
        }

        _SetChangeParts( nPartsType, (int)nPartsUID );
    }
    
    public void ChangeFootGuard( E_PROMOTION_SET_LIST eType, uint nPartsUID )
    {
        int nPartsType = GetType2ListType( eType );

        if( -1 == nPartsType )
        {
            return;
        }

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.UpdatePartsIndex( nPartsType, (int)nPartsUID );
        }

        _SetChangeParts( nPartsType, (int)nPartsUID );
    }

    /// <summary>
    /// Part change by raw index. A value of 0 removes the part from the model; any other value
    /// attaches it. Either way the value is recorded, so the data matches the model.
    /// </summary>
    private void _SetChangeParts( int nType, int nValue )
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null == kData )
        {
            return;
        }

        if( 0 == nValue )
        {
            kData.m_CreateCharacter.DestroyParts( nType );
            SaveChangePartsUID( (E_PROMOTION_PARTS)nType, (uint)nValue );
            return;
        }

        kData.m_CreateCharacter.ChangeParts( nType, (uint)nValue, true );
        SaveChangePartsUID( (E_PROMOTION_PARTS)nType, (uint)nValue );
    }

    /// <summary>
    /// Part change by enum, with no removal case: 0 is passed to the model like any other UID.
    /// bSave is forwarded to the model call, and bExParts chooses both the model call and whether
    /// the UID is saved as the extra part.
    /// </summary>
    private void _SetChangeParts( E_PROMOTION_PARTS eType, uint nPartsUID, bool bSave = true, bool bExParts = false, E_PROMOTION_PARTS eParts = E_PROMOTION_PARTS.ePP_L_GLOVE )
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null == kData )
        {
            return;
        }

        if( false == bExParts )
        {
            kData.m_CreateCharacter.ChangeParts( (int)eType, nPartsUID, bSave );
        }
        else
        {
            kData.m_CreateCharacter.ChangPartsEx( (int)eType, nPartsUID, bSave );
        }

        SaveChangePartsUID( eType, nPartsUID,bExParts );
    }

    /// <summary>
    /// Default full-body view: a pelvis target, a 30° field of view and the model turned 180° about
    /// Y. In the motion slot, or when bCameraLookat is false, the look-at is switched off and the
    /// camera keeps its own position while the animation plays.
    /// </summary>
    public void ResetView( bool bCameraLookat = true )
    {
        if( true == bCameraLookat &&
            E_PROMOTION_SET_LIST.ePSL_MOTION != m_eSelectType )
        {
            SetPartView( "Bip001 Pelvis", new Vector3( 0.24f, 0.7f, 0.0f ), Quaternion.Euler( new Vector3( 0.0f, 180.0f, 0.0f ) ), 30.0f, true, 3.5f );
        }
        else
        {
            SetPartView( null, new Vector3( 0.24f, 0.7f, 0.0f ), Quaternion.Euler( new Vector3( 0.0f, 180.0f, 0.0f ) ), 30.0f, true );
        }
    }

    /// <summary>
    /// Frames the camera for a slot with a bone target, an offset, a model rotation and a field of
    /// view. Smaller fields of view zoom closer, for example 11° on the head against 30° for the
    /// full body.
    /// </summary>
    public void SetPartView( E_PROMOTION_SET_LIST eType )
    {
        switch( eType )
        {
            case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
            case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
            {
				// The back number is rebuilt before this framing, because it is the only one that
				// leaves the model at zero rotation instead of 180° about Y.
				BplayerTeamUniformTBL tblUniform = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL ) as BplayerTeamUniformTBL;
				BPlayerTeamUniform kUniform;
				if( true == tblUniform.FindFromTBL( GameRule.GetUniformID( true ), out kUniform ) )
				{
					PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
					if( null != kData )
					{
						kData.m_CreateCharacter.BuildBackNumber( m_CurrCharacterData.nBackNumber, kUniform, "Btexture/NAM99999" );
					}
				}

                SetPartView( "Bip001 Head", new Vector3( 0.15f, -0.28f, 0.0f ), Quaternion.Euler( Vector3.zero ), 15.0f, false );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_RACE:
            case E_PROMOTION_SET_LIST.ePSL_FACE:
            case E_PROMOTION_SET_LIST.ePSL_GLASS:
            {
                SetPartView( "Bip001 Head", new Vector3( 0.08f, -0.13f, 0.0f ), Quaternion.Euler( new Vector3( 0.0f, 180.0f, 0.0f ) ), 11.0f, false );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
            {
                SetPartView( "Bip001 Spine", new Vector3( 0.06f, 0.0f, 0.0f ), Quaternion.Euler( new Vector3( 0.0f, 180.0f, 0.0f ) ), 10.0f, false );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_GLOVE:
            case E_PROMOTION_SET_LIST.ePSL_L_ARM:
            case E_PROMOTION_SET_LIST.ePSL_R_ARM:
            {
                SetPartView( "Bip001 Spine1", new Vector3( 0.08f, 0.19f, 0.0f ), Quaternion.Euler( new Vector3( 0.0f, 180.0f, 0.0f ) ), 11.0f, false );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_SHOES:
            case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
            case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
            {
                SetPartView( "Bip001 L Foot", new Vector3( 0.0f, 0.16f, 0.0f ), Quaternion.Euler( new Vector3( 0.0f, 180.0f, 0.0f ) ), 12.0f, false );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_SHIRTS:
            case E_PROMOTION_SET_LIST.ePSL_PANTS:
            {
                SetPartView( "Bip001 Pelvis", new Vector3( 0.5f, 0.0f, 0.0f ), Quaternion.Euler( new Vector3( 0.0f, 180.0f, 0.0f ) ), 25.0f, false );
            }
            break;
            case E_PROMOTION_SET_LIST.ePSL_MOTION:
            {
                ResetView( false );
            }
            break;
            default:
            {
                ResetView();
            }
            break;
        }
    }

    /// <summary>
    /// Points the default camera at a bone of the shared model. A null bone name disables the
    /// look-at component. The field of view and model rotation are set in both cases. fCamRotXPos
    /// is passed on to UpdateCameraLookat, and -1 is its default.
    /// </summary>
    public void SetPartView( string szTargetName, Vector3 vCamOffset, Quaternion qRot, float fFov, bool bYAxisLock = false, float fCamRotXPos = -1.0f )
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null == kData )
        {
            return;
        }

        CameraLookAt kLookat = m_DefaultCam.GetComponent<CameraLookAt>();
        if( null != kLookat )
        {
            if( null == szTargetName )
            {
                kLookat.enabled = false;
            }
            else
            {
                kLookat.enabled = true;

                // The bone is looked up by name through the model's biped linker, so the names
                // must match the model's skeleton, such as "Bip001 Head".
                kLookat.SetTarget( kData.m_CreateCharacter.m_BipedLinker.FindBiped( szTargetName ), false );
                kLookat.m_v3Offset = vCamOffset;
                kLookat.m_bAxisYPosLock = bYAxisLock;
            }
        }

        Camera kCam = m_DefaultCam.GetComponent<Camera>();
        if( null != kCam )
        {
            kCam.fieldOfView = fFov;
        }

        kData.m_CreateCharacter.m_goBase.transform.rotation = qRot;

        UpdateCameraLookat( fCamRotXPos );
    }

    /// <summary>
    /// Creates the base body for a hand type. Scale data is set before creation and activated after
    /// the biped is set up, and the uniform and team equipment follow the role and the plain
    /// left-type check. The name, back number and camera come last so they use the new model.
    /// </summary>
    private void _CreateBasicCharacter( int nHand )
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null == kData )
        {
            return;
        }

        kData.m_CreateCharacter.SetScaleData( m_CurrCharacterData.nBodyUID );
        kData.m_CreateCharacter.CreateBasicPlayer( m_CurrCharacterData.bBatter, nHand, (E_BODY_TYPE)m_CurrCharacterData.nBodyUID );
        kData.m_CreateCharacter.BuildUniform( m_CurrCharacterData.bBatter, IsCheckLeftType( false ), true, (m_CurrCharacterData.nPantsStyle == 1) ? true : false, (m_CurrCharacterData.nShirtStyle == 1) ? true : false );
        kData.m_CreateCharacter.InitializeType( m_CurrCharacterData.bBatter, nHand );
        kData.m_CreateCharacter.SetTeamEquip( m_CurrCharacterData.bBatter, IsCheckLeftType( false ) );
        kData.m_CreateCharacter.InitializeBiped();
        kData.m_CreateCharacter.ActiveScaleData( m_CurrCharacterData.nBodyUID );
        // Resets the model to its parent's origin, because the camera offsets in SetPartView are
        // measured from bones on this model.
        kData.m_CreateCharacter.m_goBase.transform.localPosition = Vector3.zero;

        SetNameGroup();

        ResetView();
    }

    /// <summary>
    /// Copies a character record into the working data, or into the snapshot when bBackup is true.
    /// The parts array is allocated once, at the source's length, and then filled element by
    /// element, so the two records never share an array.
    /// </summary>
    private void _SetCharacterData( S_PROMOTION_CHARACTER stData, bool bBackup = false )
    {
        if( false == bBackup )
        {
            if( null == m_CurrCharacterData )
            {
                m_CurrCharacterData = new S_PROMOTION_CHARACTER();
                m_CurrCharacterData.nPartsUID = new uint[ stData.nPartsUID.Length ];
            }

            for( int i = 0; i < stData.nPartsUID.Length; ++i )
            {
                m_CurrCharacterData.nPartsUID[ i ] = stData.nPartsUID[ i ];
            }

            m_CurrCharacterData.nExPartsUID = stData.nExPartsUID;
            m_CurrCharacterData.nExPartsReverseUID = stData.nExPartsReverseUID;
            m_CurrCharacterData.nMotionUID = stData.nMotionUID;
            m_CurrCharacterData.nBodyUID = stData.nBodyUID;
            m_CurrCharacterData.szName = stData.szName;
            m_CurrCharacterData.nBackNumber = stData.nBackNumber;
            m_CurrCharacterData.nPosition = stData.nPosition;
            m_CurrCharacterData.nHand = stData.nHand;
            m_CurrCharacterData.nShirtStyle = stData.nShirtStyle;
            m_CurrCharacterData.nPantsStyle = stData.nPantsStyle;
            m_CurrCharacterData.bBatter = stData.bBatter;
            m_CurrCharacterData.nRace = stData.nRace;
        }
        else
        {
            if( null == m_OldCharacterData )
            {
                m_OldCharacterData = new S_PROMOTION_CHARACTER();
                m_OldCharacterData.nPartsUID = new uint[ stData.nPartsUID.Length ];
            }

            for( int i = 0; i < stData.nPartsUID.Length; ++i )
            {
                m_OldCharacterData.nPartsUID[ i ] = stData.nPartsUID[ i ];
            }

            m_OldCharacterData.nExPartsUID = stData.nExPartsUID;
            m_OldCharacterData.nExPartsReverseUID = stData.nExPartsReverseUID;
            m_OldCharacterData.nMotionUID = stData.nMotionUID;
            m_OldCharacterData.nBodyUID = stData.nBodyUID;
            m_OldCharacterData.szName = stData.szName;
            m_OldCharacterData.nBackNumber = stData.nBackNumber;
            m_OldCharacterData.nPosition = stData.nPosition;
            m_OldCharacterData.nHand = stData.nHand;
            m_OldCharacterData.nShirtStyle = stData.nShirtStyle;
            m_OldCharacterData.nPantsStyle = stData.nPantsStyle;
            m_OldCharacterData.bBatter = stData.bBatter;
            m_OldCharacterData.nRace = stData.nRace;
        }
    }

    /// <summary>
    /// Left-type rule by role and hand. Sorted batters: hands 1 and 3. Other batters: hands 2 and
    /// 3. Pitchers: hands 3, 4 and 5. For example, a batter with hand 2 is left for gloves but not
    /// for bats.
    /// </summary>
    public bool IsCheckLeftType( bool bBatter, int nHandType, bool bSortBatter = false )
    {
        if( true == bBatter )
        {
            if( true == bSortBatter )
            {
                if( ( nHandType == 3 ) ||
                    ( nHandType == 1 ) )
                {
                    return true;
                }
            }
            else
            {
                if( ( nHandType == 3 ) ||
                    ( nHandType == 2 ) )
                {
                    return true;
                }
            }
        }
        else
        {
            if( ( nHandType == 3 ) ||
                ( nHandType == 4 ) ||
                ( nHandType == 5 ) )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Shortcut that applies the rule to the working data's role and hand.
    /// </summary>
    public bool IsCheckLeftType( bool bSortBatter = false )
    {
        return IsCheckLeftType( m_CurrCharacterData.bBatter, m_CurrCharacterData.nHand, bSortBatter );
    }
    
    /// <summary>
    /// Maps an item effect category to a part slot. Bat-glove categories share the glove slots of
    /// their side. Categories without a slot, such as motions, give TOTAL.
    /// </summary>
    public E_PROMOTION_PARTS GetCategory2Parts( ItemInfo.E_EFFECT_CATEGORY eCategory )
    {
        switch( eCategory )
        {
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_FACE:
            {
                return E_PROMOTION_PARTS.ePP_FACE;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_GLASS:
            {
                return E_PROMOTION_PARTS.ePP_GLASS;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT_GLOVE:
            {
                return E_PROMOTION_PARTS.ePP_R_GLOVE;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE:
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT_GLOVE:
            {
                return E_PROMOTION_PARTS.ePP_L_GLOVE;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_SHOES:
            {
                return E_PROMOTION_PARTS.ePP_SHOES;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_FOOT_GUARD:
            {
                return E_PROMOTION_PARTS.ePP_R_FOOT_GUARD;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_FOOT_GUARD:
            {
                return E_PROMOTION_PARTS.ePP_L_FOOT_GUARD;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ELBOW_GUARD:
            {
                return E_PROMOTION_PARTS.ePP_R_ELBOW;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ELBOW_GUARD:
            {
                return E_PROMOTION_PARTS.ePP_L_ELBOW;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ARM_GUARD:
            {
                return E_PROMOTION_PARTS.ePP_R_ARM_GUARD;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ARM_GUARD:
            {
                return E_PROMOTION_PARTS.ePP_L_ARM_GUARD;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT:
            {
                return E_PROMOTION_PARTS.ePP_R_BAT;
            }
            case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT:
            {
                return E_PROMOTION_PARTS.ePP_L_BAT;
            }
        }

        return E_PROMOTION_PARTS.TOTAL;
    }

    /// <summary>
    /// Part indices that the guard, shoe and glass Change* methods pass to the model and cast to
    /// E_PROMOTION_PARTS when recording. Any other list slot gives -1, which those methods treat as
    /// "do nothing".
    /// </summary>
    private int GetType2ListType( E_PROMOTION_SET_LIST eType )
    {
        switch( eType )
        {
            case E_PROMOTION_SET_LIST.ePSL_GLASS:
            {
                return 15;
            }
            case E_PROMOTION_SET_LIST.ePSL_SHOES:
            {
                return 6;
            }
            case E_PROMOTION_SET_LIST.ePSL_L_ARM:
            {
                return 16;
            }
            case E_PROMOTION_SET_LIST.ePSL_R_ARM:
            {
                return 17;
            }
            case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
            {
                return 10;
            }
            case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
            {
                return 11;
            }
            case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
            {
                return 7;
            }
            case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
            {
                return 8;
            }
        }

        return -1;
    }

    /// <summary>
    /// Tells whether a slot shows the batting pose. Bat, bat-glove and guard slots always do,
    /// motion and TOTAL follow the character's role, and every other slot uses the fielding pose.
    /// </summary>
    public bool CheckBatterParts( E_PROMOTION_SET_LIST eType )
    {
        switch( eType )
        {
            case E_PROMOTION_SET_LIST.ePSL_BAT:
            case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
            case E_PROMOTION_SET_LIST.ePSL_L_ARM:
            case E_PROMOTION_SET_LIST.ePSL_R_ARM:
            case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
            case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
            case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
            case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
            {
                return true;
            }
            case E_PROMOTION_SET_LIST.ePSL_MOTION:
            case E_PROMOTION_SET_LIST.TOTAL:
            {
                return m_CurrCharacterData.bBatter;
            }
        }

        return false;
    }

    /// <summary>
    /// Plays the resting clip for a slot's pose and then fits the helmet to that pose. Outside the
    /// motion slot this is an idle clip chosen by role pose and left type. In the motion slot the
    /// model picks its own wait clip, with "wait" for the batting pose and "wait_2" otherwise.
    /// </summary>
    public void _PlayDefaultAnimation( E_PROMOTION_SET_LIST eType )
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null == kData )
        {
            return;
        }

        bool bBatter = CheckBatterParts( eType );

        string szAni = string.Empty;

        // The branch tests the stored m_eSelectType and not the argument, so callers set the
        // selection before calling.
        if( m_eSelectType != E_PROMOTION_SET_LIST.ePSL_MOTION )
        {
            if( true == bBatter )
            {
                szAni = ( true == IsCheckLeftType( true ) ) ? "B_L_idle_promotion" : "B_idle_promotion";
            }
            else
            {
                szAni = ( true == IsCheckLeftType( false ) ) ? "D_L_idle_promotion" : "D_idle_promotion";
            }
        }
        else
        {
            if( true == bBatter )
            {
                szAni = kData.m_CreateCharacter._SortAnimationUtil( "wait", false );
            }
            else
            {
                szAni = kData.m_CreateCharacter._SortAnimationUtil( "wait_2", false );
            }
        }

        kData.m_CreateCharacter.m_goBase.animation.Play( szAni );

        SetRoleTypeHelmet( bBatter );
    }

    /// <summary>
    /// Switches between batting gear and the fielding glove, and toggles the visibility of bats and
    /// guards. With bDefault, the pose comes from the manager's stored data instead of the
    /// argument.
    /// </summary>
    public void ShowParts( bool bBatterMotion, bool bDefault = false )
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null == kData )
        {
            return;
        }

        if( true == bDefault )
        {
            bBatterMotion = kData.GetCurrentCharacterData().bBatter;
        }

        bool bLeftType = IsCheckLeftType( true );
        if( true == bBatterMotion )
        {
            // Bat and bat-glove UIDs are read from the parts array by fixed index, with the side
            // chosen by the sorted left-type check.
            ChangeBat( m_CurrCharacterData.nPartsUID[ bLeftType ? 19 : 18 ] );
			ChangeBatGlove( bLeftType ? m_CurrCharacterData.nPartsUID[4] : m_CurrCharacterData.nPartsUID[5] );
        }
        else if( true == m_CurrCharacterData.bBatter )
        {
            // A batter in a fielding pose wears the extra-part glove.
            ChangeGlove( m_CurrCharacterData.nExPartsUID, E_PROMOTION_PARTS.TOTAL );
        }
        else
        {
            ChangeGlove( m_CurrCharacterData.nPartsUID[ bLeftType ? 5 : 4 ], E_PROMOTION_PARTS.TOTAL );
        }

		// Guards and bats are hidden, not destroyed, outside the batting pose, so their records
		// stay in the data.
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_L_ELBOW, bBatterMotion );
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_R_ELBOW, bBatterMotion );
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_L_ARM_GUARD, bBatterMotion );
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_R_ARM_GUARD, bBatterMotion );
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_L_FOOT_GUARD, bBatterMotion );
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_R_FOOT_GUARD, bBatterMotion );
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_L_BAT, bBatterMotion );
		kData.m_CreateCharacter.SetVisibleParts( (int)E_PROMOTION_PARTS.ePP_R_BAT, bBatterMotion );
    }

    /// <summary>
    /// Puts the helmet from the home uniform on the model and records it. A batter in the batting
    /// pose gets one of two side-specific meshes based on the sorted check; every other case gets
    /// the common mesh. Nothing happens when the uniform is not found.
    /// </summary>
    public void SetRoleTypeHelmet( bool bBatterMotion = true )
    {
		BplayerTeamUniformTBL tblUniform = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL ) as BplayerTeamUniformTBL;
		BPlayerTeamUniform kUniform = null;
		if( false == tblUniform.FindFromTBL( GameRule.GetUniformID( true ), out kUniform ) )
		{
			return;
		}

		uint nUniformUniqueID;
        if( true == m_CurrCharacterData.bBatter && true == bBatterMotion )
        {
			nUniformUniqueID = (uint)( (IsCheckLeftType( true ) == true) ? kUniform.m_Mesh[ 5 ] : kUniform.m_Mesh[ 4 ] );
        }
        else
        {
			nUniformUniqueID = (uint)kUniform.m_Mesh[ 2 ];
        }

        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null != kData )
        {
            kData.m_CreateCharacter.ChangeParts( (int)E_PROMOTION_PARTS.ePP_HELMET, nUniformUniqueID, true );
        }

        SaveChangePartsUID( E_PROMOTION_PARTS.ePP_HELMET, nUniformUniqueID );
    }

    /// <summary>
    /// Fills the stat rows for the current role. Batters use six rows and pitchers five. Each row
    /// is activated first and then hidden when it is beyond the role's count, so rows return after
    /// a switch from pitcher to batter.
    /// </summary>
    private void _SetStatus()
    {
        string[] szStatus = new string[ 6 ]
        {
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_8 ), 
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_9 ),
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_10 ), 
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_11 ), 
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_12 ),
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_6 )
        };

        string[] szPitcherStatus = new string[ 5 ]
        {
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_13 ),
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_14 ),
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_15 ),
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_16 ),
            BCommonStringTBL.GetStringG( (uint)TableStringCommonHeader.eBASE_3_STAT_TXT_17 )
        };

        int nTotalCount = ( true == m_CurrCharacterData.bBatter ) ? 6 : 5;

        for( int i = 0 ; i < goStatItem.Length ; ++i )
        {
            goStatItem[ i ].SetActive( true );

            if( i >= nTotalCount )
            {
                goStatItem[ i ].SetActive( false );
            }
            else if( true == m_CurrCharacterData.bBatter )
            {
                _SetStatusData( goStatItem[ i ].transform, szStatus[ i ], _GetStatus( true, i ) );
            }
            else
            {
                _SetStatusData( goStatItem[ i ].transform, szPitcherStatus[ i ], _GetStatus( false, i ) );
            }
        }
    }

    /// <summary>
    /// Returns a card's stat for a row: base value plus added stats, with bAcceptItem passed to
    /// GetTotalAddStat. Results above 150 are capped, so 180 becomes 150. Pitchers have no sixth
    /// row, so index 5 gives 0 for them.
    /// </summary>
    private int _GetStatus( bool bBatter, int nIndex, bool bAcceptItem = false )
    {
        PromotionCharacterData kData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );
        if( null == kData )
        {
            return 0;
        }

        PlayerCard kCard = kData.GetPlayerCard();
        if( null == kCard )
        {
            return 0;
        }

        // Base info is initialised again on every call, so the values follow the current card.
        m_PromotionBaseInfo.initialize( kData.GetPlayerCard().GetCardID(), true );

        int nStat = 0;
        switch( nIndex )
        {
            case 0:
            {
                if( true == bBatter )
                {
                    nStat = m_PromotionBaseInfo.GetBatterContactL() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.B_LCONTACT, bAcceptItem );
                }
                else
                {
                    nStat = (int)m_PromotionBaseInfo.GetPitcherControl() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.P_CONTROL, bAcceptItem );
                }
            }
            break;
            case 1:
            {
                if( true == bBatter )
                {
                    nStat = m_PromotionBaseInfo.GetBatterContactR() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.B_RCONTACT, bAcceptItem );
                }
                else
                {
                    nStat = (int)m_PromotionBaseInfo.GetPitcherSpeed() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.P_SPEED, bAcceptItem );
                }
            }
            break;
            case 2:
            {
                if( true == bBatter )
                {
                    nStat = m_PromotionBaseInfo.GetBatterPower() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.B_POWER, bAcceptItem );
                }
                else
                {
                    nStat = (int)m_PromotionBaseInfo.GetCommonStamina() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.C_STAMINA, bAcceptItem );
                }
            }
            break;
            case 3:
            {
                if( true == bBatter )
                {
                    nStat = (int)m_PromotionBaseInfo.GetCommonSpeed() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.C_SPEED, bAcceptItem );
                }
                else
                {
                    nStat = (int)m_PromotionBaseInfo.GetCommonRecovery() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.C_RECOVERY, bAcceptItem );
                }
            }
            break;
            case 4:
            {
                if( true == bBatter )
                {
                    nStat = (int)m_PromotionBaseInfo.GetCommonThrow() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.C_THROW, bAcceptItem );
                }
                else
                {
                    nStat = (int)m_PromotionBaseInfo.GetCommonMental() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.C_MENTAL, bAcceptItem );
                }
            }
            break;
            case 5:
            {
                if( true == bBatter )
                {
                    nStat = (int)m_PromotionBaseInfo.GetCommonDefence() + kData.GetTotalAddStat( PLAYERCARD_ADD_STAT.B_DEFENCE, bAcceptItem );
                }
                else
                {
                    nStat = 0;
                }
            }
            break;
        }

		if( 150.0f < nStat ) nStat = 150;

        return nStat;
    }

    /// <summary>
    /// Fills one stat row by child name. The label text, the number in white, a full background
    /// bar, and a fill of stat/150 for the common bar, so 75 gives 0.5. Missing children are
    /// skipped.
    /// </summary>
    private void _SetStatusData( Transform tm, string szName, int nStat )
    {
        Transform tmName = tm.Find( "Label" );
        if( null != tmName )
        {
            UILabel kLabelName = tmName.GetComponent<UILabel>();
            if( null != kLabelName )
            {
                kLabelName.text = szName;
            }
        }

        tmName = tm.Find( "Label_Stat" );
        if( null != tmName )
        {
            UILabel kLabelStat = tmName.GetComponent<UILabel>();
            if( null != kLabelStat )
            {
                kLabelStat.text = nStat.ToString();
                kLabelStat.color = new Color32( 255, 255, 255, 255 );
            }
        }

        tmName = tm.Find( "0_Back" );
        if( null != tmName )
        {
            UISprite kSpriteBack = tmName.GetComponent<UISprite>();
            if( null != kSpriteBack )
            {
                kSpriteBack.fillAmount = 1.0f ;
            }
        }

        tmName = tm.Find( "2_Common" );
        if( null != tmName )
        {
            UISprite kSpriteStat = tmName.GetComponent<UISprite>();
            if( null != kSpriteStat )
            {
                kSpriteStat.fillAmount = (float)nStat / 150.0f;
            }
        }
    }

    /// <summary>
    /// Shows a row's value with an add amount. The number becomes base plus add, and the add bar
    /// fill is that sum over 150, capped at 1. Example: base 90 and add 20 show 110 in blue with a
    /// fill of about 0.73; base 90 and add -30 show 60 in red with a fill of 0.4. An add of zero
    /// shows a blue bar and a white number.
    /// </summary>
    private void _SetAddStatus( int nIndex, int nAddValue )
    {
        int nStat = _GetStatus( m_CurrCharacterData.bBatter, nIndex );
        nStat += nAddValue;

        Transform tm = goStatItem[ nIndex ].transform.Find( "1_Add" );
        if( null != tm )
        {
            UISprite kSprite = tm.GetComponent<UISprite>();
            if( null != kSprite )
            {
                kSprite.fillAmount = Mathf.Min( 1.0f, (float)nStat / 150.0f );
                if( nAddValue >= 0 )
                {
                    kSprite.color = new Color32( 82, 112, 204, 255 );
                }
                else
                {
                    kSprite.color = new Color32( 255, 0, 0, 255 );
                }
            }
        }

        tm = goStatItem[ nIndex ].transform.Find( "Label_Stat" );
        if( null != tm )
        {
            UILabel kLabel = tm.GetComponent<UILabel>();
            if( null != kLabel )
            {
                kLabel.text = nStat.ToString();

                if( nAddValue > 0 )
                {
                    kLabel.color = new Color32( 82, 112, 204, 255 );
                }
                else if( nAddValue < 0 )
                {
                    kLabel.color = new Color32( 255, 0, 0, 255 );
                }
                else
                {
                    kLabel.color = new Color32( 255, 255, 255, 255 );
                }
            }
        }
    }

    /// <summary>
    /// Turns the look-at off through SetLookatOff, passing fCamRotXPos on. Every SetPartView call
    /// ends here.
    /// </summary>
    public void UpdateCameraLookat( float fCamRotXPos = -1.0f )
    {
        CameraLookAt kLookat = m_DefaultCam.GetComponent<CameraLookAt>();
        if( null != kLookat && null != kLookat )
        {
            kLookat.SetLookatOff( true, fCamRotXPos );
        }
    }
    
    /// <summary>
    /// Logs every part slot up to TOTAL as "slot : previewed / stored", comparing the working data
    /// with the manager's record. It uses LogError, so the dump stands out in the console.
    /// </summary>
    private void _DebugLog()
	{
        S_PROMOTION_CHARACTER kData = m_CurrCharacterData;

        S_PROMOTION_CHARACTER kData2 = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData( true, 0 );
        if( null == kData2 )
        {
            return;
        }

        string szStr = "Parts Log\n";

        for( int i = 0; i < (int)E_PROMOTION_PARTS.TOTAL; ++i )
        {
           szStr +=  string.Format( "{0} : {1} / {2}\n", (E_PROMOTION_PARTS)i, kData.nPartsUID[ i ], kData2.nPartsUID[ i ] );
        }

        Debug.LogError( szStr );
	}
}
