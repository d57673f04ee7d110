/*
 * Represents one promotion slot button. Initialize stores the slot index and shows one of four
 * looks from the stored slot info: a fixed player card, an open slot with name, position and
 * photo, an empty owned slot, or a locked slot with its price. The toggle is enabled only when
 * slot info exists. Clicks either ask the scene UI to open the slot or push the create scene.
 */
using UnityEngine;


public class PromotionSlotItem : MonoBehaviour {
	public PromotionSelectCharacterScene	m_Scene;
	[SerializeField]
	GameObject		goOpen;
	[SerializeField]
	GameObject		goEmpty;
	[SerializeField]
	GameObject		goLock;
	[SerializeField]
	UILabel			uiLabelPrice;
	GameObject		goPlayerCard;
	[SerializeField]
	UILabel			uiLabelName;
	[SerializeField]
	UILabel			uiLabelPosition;
	[SerializeField]
	UISprite		uiSpriteGrade;
	[SerializeField]
	UITexture		uiTexturePhoth;
	[SerializeField]
	GameObject		goFixedState;
	[SerializeField]
	GameObject		goFrame;
	public int		m_nSlotIndex;
	/// <summary>
	/// Set by the scene UI from IsHaveSlot; this class never reads it.
	/// </summary>
	public bool		m_bLock;

	public void ResetSelect()
	{
		// Only the UIToggle on this same object is reset; nothing happens if there is none.
		UIToggle toggle = this.gameObject.GetComponent<UIToggle>();
		if(null != toggle)
		{
			toggle.Reset();
		}
	}
	public void OnClickOpenSlot()
	{
		m_Scene.m_SceneUI.CheckOpenSlot(m_nSlotIndex);
	}
	public void OnClickCreateCharacter()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot = m_nSlotIndex;
		// Slots 1 to 3 flag batter creation and every other index flags pitcher creation, which
		// matches the scene UI numbering.
		if( m_nSlotIndex == 1 || m_nSlotIndex == 2 || m_nSlotIndex == 3 )
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.bBatterCreate = true;
		}
		else
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.bBatterCreate = false;
		}
		GlobalData.GetLevelManager().PushScene(GameScene.PromotionCreateScene, false);
	}

	public void Initialize(int nSlotIndex)
	{

		bool bActive = false;
		m_nSlotIndex = nSlotIndex;
		
		uiSpriteGrade.gameObject.SetActive(false);
		PromotionSlotInfo info = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.GetSlotInfo(m_nSlotIndex);
		if(info != null)
		{//슬롯 정보가 있다.
			if(info.bFixed)
			{//고정되어 있을 때
				goFrame.SetActive(false);
				goOpen.SetActive(false);
				goEmpty.SetActive(false);
				goLock.SetActive(false);
				GameObject goCode = null;
				Transform trans = transform.FindChild("[CARD]");
				// An existing "[CARD]" child is reused, so calling Initialize again does not stack
				// a second card.
				if(null == trans)
				{
					goCode = (GameObject)Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front"));
				}
				else
				{
					goCode = trans.gameObject;
				}

				if(null != goCode)
				{
					goCode.name = "[CARD]";
					goCode.transform.parent = transform;
					goCode.transform.localPosition = Vector3.zero;
					goCode.transform.localScale = Vector3.one;
					goCode.GetComponent<UIPanel>().depth = 2;


					// The character is looked up by 90000000 plus the slot index; for example,
					// slot 2 gives 90000002.
					PromotionCharacterData data = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(false, (uint)(90000000 + nSlotIndex),true);
					if(data != null)
					{
						PlayerCardDisplay2015.DisplayPlayerCard_Large(goCode, data.GetPlayerCard(), -1, -1 );
					}
				}
			}
			else
			{
				goFrame.SetActive(true);
				Transform trans = transform.FindChild("[CARD]");
				if(null != trans)
				{
					// Removes a card left over from a fixed state so it does not cover the
					// open-slot view.
					GameObject.DestroyImmediate(trans.gameObject);
				}
				uiLabelName.enabled = true;
				uiLabelPosition.enabled = true;
				
				BPlayerPositionIdTBL playerPostionTBL = GlobalData.GetTable( TBL_NAME.eTN_PLAYER_POSITION_ID_TBL ) as BPlayerPositionIdTBL;
				BPlayerPositionId OutPut;
				string	strPosition	= string.Empty;
				if( playerPostionTBL.FindFromTBL((byte)info.nPosition, out OutPut ) )
				{
					strPosition = OutPut.m_EngPosition;
				}
				uiLabelName.text = info.szName;
				
				
				BPlayerCardTBL playerTBL = GlobalData.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
				// The card table UID is 91000000 plus the slot index; for example, slot 5 gives
				// 91000005.
				uint uiUID = (uint)(91000000 + m_nSlotIndex);
				BPlayerCard playerInfo = playerTBL.FindFromPlayerUIDTBL( uiUID );
				if( playerInfo != null )
				{
					BPlayerCardBaseInfo playerCardInfo = new BPlayerCardBaseInfo();
					playerCardInfo.initialize( playerInfo.m_UID, true );
					
					string strFilePath = string.Format( "Texture/PlayerPhoto/{0}", playerInfo.m_PhotoFileName );
					// The bundle name is the prefix plus only the file-name part of the photo
					// path.
					Texture2D SourceTexture = AssetBundleManager.LoadAssetBundleDataNew2(   "AssetBundle_Texture_PlayerPhoto_" + System.IO.Path.GetFileName(strFilePath),
                        strFilePath) as Texture2D;
					if( SourceTexture != null )
                    {
                        uiTexturePhoth.mainTexture = SourceTexture;
                    }
					
					// Appends the card year's last two digits and an apostrophe; for example,
					// position "SS" and year 2015 give "SS 15'".
					strPosition = string.Format("{0} {1}'", strPosition, playerCardInfo.GetYear().ToString().Substring(2));					
				}
				else
				{
					uiTexturePhoth.mainTexture = null;
				}
				uiLabelPosition.text = strPosition;
				// The fixed-state marker is shown only while bEnableCard is set.
				goFixedState.SetActive(info.bEnableCard);
				goOpen.SetActive(true);
				goEmpty.SetActive(false);
				goLock.SetActive(false);
			}
			bActive = true;
		}
		else
		{
			Transform trans = transform.FindChild("[CARD]");
			if(null != trans)
			{
				GameObject.DestroyImmediate(trans.gameObject);
			}
			
			uiLabelName.enabled = false;
			uiLabelPosition.enabled = false;
			
			// An owned slot with no info shows as empty; an unowned slot shows as locked with the
			// slot price.
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsHaveSlot(m_nSlotIndex))
			{
				goOpen.SetActive(false);
				goEmpty.SetActive(true);
				goLock.SetActive(false);
			}
			else
			{
				BGameCommonTBL gameCommon = GlobalData.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL ) as BGameCommonTBL;
				uiLabelPrice.text = string.Format("{0} 스타로\n슬롯오픈",(int)gameCommon.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PROMOTION_SLOT_CHARGE_STAR));
				goOpen.SetActive(false);
				goEmpty.SetActive(false);
				goLock.SetActive(true);
			}
		}
		
		UIToggle toggle = this.GetComponent<UIToggle>();
		if(null != toggle)
		{
			// Only slots with info can light or change their toggle.
			toggle.activeSprite.enabled = bActive;
			toggle.enabled = bActive;
		}
		ResetSelect();
	}
}
