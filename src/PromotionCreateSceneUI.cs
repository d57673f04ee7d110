/*
 * Runs the player-creation screen. It keeps the chosen value for each category in m_CustomList and
 * applies every change to the one character that FindCardCharacter(true, 0u, true) returns,
 * updating its meshes, uniform pieces, animation, stats and camera framing. A pick starts in
 * SelectItem, which opens the popup list, and goes on to SetChangeValue, which hands off to a
 * Change* method for that category. Those methods call the _SetChange* helpers that read the item,
 * race, uniform and motion tables. Changing the hand rebuilds the whole character in
 * _SetChangeCharacter and starts the timer that Update uses to hide the loading UI. The shared
 * fields m_bBatter, m_nHand and m_bUniformHome choose left or right variants, which parts apply
 * and which uniform row is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class PromotionCreateSceneUI : MonoBehaviour
{
	private void Start()
	{
		// Batter or pitcher mode is fixed for the screen's lifetime from the stored promotion
		// info. Every left/right test, animation name and batter-only part below depends on it.
		this.m_bBatter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.bBatterCreate;
		this.m_bUniformHome = true;

		// With no creation character there is nothing to build, so the screen stays uninitialised:
		// Reset, the first parts pass and the tween flag are all skipped.
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData == null)
		{
			return;
		}

		promotionCharacterData.m_CreateCharacter.currSlot = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot;
		// Reset must run before ShowParts, because ShowParts re-applies the glove and bat values
		// that Reset has just recorded in m_CustomList.
		this.Reset();
		this.ShowParts(E_PROMOTION_SET_LIST.TOTAL);
		this.goBtnAnimationPlay.SetActive(false);
		this.goPopupList.ShowWindow(false);
		this.m_Scene.ResetView(true);
		this.m_bTween = true;
		Utility.SetLockerRoom(GameObject.Find("room"));
	}

	private void Update()
	{
		// The timer is only armed by _SetChangeCharacter. While it is inactive, Update does
		// nothing.
		if (!this.m_ChangeTimer.Active)
		{
			return;
		}
		
		// Scaling by timeScale means the 0.7 s delay stretches or stops when game time is slowed
		// or paused.
		this.m_ChangeTimer.Time += Time.deltaTime * Time.timeScale;
		// Once more than 0.7 s has gone by since the rebuild, the timer is cleared and the loading
		// overlay that _SetChangeCharacter opened is hidden.
		if (this.m_ChangeTimer.Time > 0.7f)
		{
			this.m_ChangeTimer.Time = 0f;
			this.m_ChangeTimer.Active = false;
			GameUI.ActiveLoadingUI(false, string.Empty);
		}
	}

	/// <summary>
	/// Shows the batter-only controls for batters and hides them for pitchers, and for batters
	/// picks one of two sets of three list entries by handedness. m_CustomList is indexed by
	/// E_PROMOTION_SET_LIST value, so indices 13 to 18 are the entries for those enum values.
	/// </summary>
	public void ShowUI2Type(bool bBatter, bool bLeft)
	{

		for (int i = 0; i < this.m_goBatterOnly.Length; i++)
		{
			// Pitchers do not get the batter-only panels removed from the scene: they are pushed
			// to depth 0 and their colliders switched off so they can't be clicked.
			this.m_goBatterOnly[i].GetComponent<UIPanel>().depth = ((!bBatter) ? 0 : 2);
			this.m_goBatterOnly[i].GetComponent<BoxCollider>().enabled = ((!bBatter) ? false : true);
		}

		// Nothing is switched for pitchers, so entries 13 to 18 keep whatever state they had
		// before.
		if (bBatter)
		{
			if (bLeft)
			{
				this.m_CustomList[14].gameObject.SetActive(true);
				this.m_CustomList[16].gameObject.SetActive(true);
				this.m_CustomList[18].gameObject.SetActive(true);
				this.m_CustomList[13].gameObject.SetActive(false);
				this.m_CustomList[15].gameObject.SetActive(false);
				this.m_CustomList[17].gameObject.SetActive(false);
			}
			else
			{
				this.m_CustomList[14].gameObject.SetActive(false);
				this.m_CustomList[16].gameObject.SetActive(false);
				this.m_CustomList[18].gameObject.SetActive(false);
				this.m_CustomList[13].gameObject.SetActive(true);
				this.m_CustomList[15].gameObject.SetActive(true);
				this.m_CustomList[17].gameObject.SetActive(true);
			}
		}
	}

	public void OnClickBack()
	{
		this.m_Scene.OnClickBack();
	}

	public void PlayAnimation()
	{
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			promotionCharacterData.m_CreateCharacter.PlayAnimation(this.m_bBatter);
		}
	}

	/// <summary>
	/// The in-field check runs before the save check. An in-field position combined with either of
	/// the two listed hand values shows message 230239 and stops without saving.
	/// </summary>
	public void OnClickNext()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
		this.goPopupList.ShowWindow(false);
		if (this.IsInFieldPlayer())
		{
			if ((BPLAYER_HAND)this.m_nHand == BPLAYER_HAND.eBPH_LTRH || (BPLAYER_HAND)this.m_nHand == BPLAYER_HAND.eBPH_LTLH)
			{
				GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230239u), null, string.Empty, 40u, string.Empty, false);
				return;
			}
		}

		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		// The confirm popup opens only when the character reports IsEnableSave. It gets the name,
		// batter flag, position and hand from the character's own data, not from this class's
		// fields.
		if (promotionCharacterData != null && promotionCharacterData.m_CreateCharacter.IsEnableSave())
		{
			S_PROMOTION_CHARACTER data = promotionCharacterData.m_CreateCharacter.GetData();
			this.goConfirmPopup.Initialize(data.szName, data.bBatter, data.nPosition, data.nHand);
			this.goConfirmPopup.gameObject.SetActive(true);
			return;
		}

		// This is reached when there is no character or the character is not ready to save.
		GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230315u), null, string.Empty, 40u, string.Empty, false);
	}

	public void OnClickConfirmPopupClose()
	{
	}

	/// <summary>
	/// Opens the option list for the category and frames the character for it. The popup list is
	/// set up before m_eSelectType changes, so it opens with the new category.
	/// </summary>
	public void SelectItem(E_PROMOTION_SET_LIST eType)
	{
		this.goPopupList.Initialize(eType, this.m_bBatter);
		this.goPopupList.ShowWindow(true);
		this.m_eSelectType = eType;
		// The flag chooses a batting idle or a fielding idle and also drives the helmet choice
		// below. For ePSL_MOTION it just follows m_bBatter.
		bool flag = this.CheckBatterParts(eType);
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			string text = string.Empty;
			if (flag)
			{
				text = ((!this.IsCheckLeftType(true)) ? "B_idle_promotion" : "B_L_idle_promotion");
			}
			else
			{
				text = ((!this.IsCheckLeftType(false)) ? "D_idle_promotion" : "D_L_idle_promotion");
			}
			promotionCharacterData.m_CreateCharacter.m_goBase.animation.Play(text);
		}
		this.ShowStatusUI(eType);
		this.ShowParts(eType);
		this.SetRoleTypeHelmet(flag);
		// OnClickBackNumber moves the camera to the back-number view. _SetPartView then runs last,
		// so the final framing is the one for eType.
		this.OnClickBackNumber();
		this._SetPartView(eType);
	}

	public void ShowInputGroup(bool bShow)
	{
		this.m_goInput.SetActive(bShow);
	}

	/// <summary>
	/// The stat panel and its background are shown only for position, height, body and the TOTAL
	/// overview. Every other category hides both.
	/// </summary>
	public void ShowStatusUI(E_PROMOTION_SET_LIST eType)
	{
		switch (eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_POSITION:
		case E_PROMOTION_SET_LIST.ePSL_HEIGHT:
		case E_PROMOTION_SET_LIST.ePSL_BODY:
		case E_PROMOTION_SET_LIST.TOTAL:
			this.m_goStat.SetActive(true);
			this.m_goBG.SetActive(true);
			return;
		default:
			this.m_goStat.SetActive(false);
			this.m_goBG.SetActive(false);
			return;
		}
	}

	/// <summary>
	/// Re-applies the parts for the pose that matches eType. Batter parts re-apply the stored bat
	/// and bat glove. Everything else re-applies the glove and hides the guard slots, so a fielding
	/// pose shows no batting gear.
	/// </summary>
	public void ShowParts(E_PROMOTION_SET_LIST eType)
	{
		if (this.CheckBatterParts(eType))
		{
			this.ChangeBat(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BAT), false);
			this.ChangeBatGlove(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BATGLOVE), false);
			return;
		}
		this.ChangeGlove(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_GLOVE), false);
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData == null)
		{
			return;
		}
		// Slots 10, 11, 16, 17, 7 and 8 are the elbow, arm and foot guard slots that
		// GetType2ListType maps to. Slots 18 and 19 are hidden in the same way.
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(10, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(11, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(16, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(17, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(7, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(8, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(18, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(19, false);
	}

	/// <summary>
	/// Tells whether a category is shown in the batting pose. Motion counts as batting only when
	/// the character is a batter, the bat-only and guard categories always do, and every other
	/// category never does.
	/// </summary>
	public bool CheckBatterParts(E_PROMOTION_SET_LIST eType)
	{
		switch (eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			return this.m_bBatter;
		case E_PROMOTION_SET_LIST.ePSL_BAT:
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Applies one option picked from the popup list. It records the selection in the list, hands
	/// off to the matching Change* method, then plays an idle or wait animation that suits the
	/// category. The flag is raised for the categories CheckBatterParts treats as batting gear, and
	/// for motion when a batter is being made.
	/// </summary>
	public void SetChangeValue(E_PROMOTION_SET_LIST eType, int nValue, int nIndex = 0)
	{
		this.m_eSelectType = eType;
		this.goPopupList.SetSelectType(eType, nIndex);
		bool flag = false;
		switch (this.m_eSelectType)
		{
		case E_PROMOTION_SET_LIST.ePSL_POSITION:
			this.ChangePositionRole(nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			this.ChangeMotion(nValue, false);
			flag = this.m_bBatter;
			break;
		case E_PROMOTION_SET_LIST.ePSL_HAND:
			this.ChangeHand(nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_HEIGHT:
			this.ChangeHeight(nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_BODY:
			this.ChangeBody(nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_RACE:
			this.ChangeRace(nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_SHIRTS:
			this.ChangeShirtStyle(nValue);
			break;
		case E_PROMOTION_SET_LIST.ePSL_PANTS:
			this.ChangePantsStyle(nValue);
			break;
		case E_PROMOTION_SET_LIST.ePSL_FACE:
			this.ChangeFace(nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_BAT:
			this.ChangeBat(nValue, false);
			flag = true;
			break;
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:
			this.ChangeGlove(nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
			this.ChangeBatGlove(nValue, false);
			flag = true;
			break;
		case E_PROMOTION_SET_LIST.ePSL_GLASS:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_GLASS, nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_SHOES:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_SHOES, nValue, false);
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_L_ARM, nValue, false);
			flag = true;
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_R_ARM, nValue, false);
			flag = true;
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_L_ELBOW, nValue, false);
			flag = true;
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_R_ELBOW, nValue, false);
			flag = true;
			break;
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_L_FOOT, nValue, false);
			flag = true;
			break;
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
			this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_R_FOOT, nValue, false);
			flag = true;
			break;
		}
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			string text = string.Empty;
			// Animation choice: for a non-motion category the flag picks a B_ (batting) or D_
			// idle, and a left-type hand adds the _L_ variant. For a motion pick, batters get a B_
			// wait loop and pitchers get a name built by _SortAnimationUtil.
			if (this.m_eSelectType != E_PROMOTION_SET_LIST.ePSL_MOTION)
			{
				text = ((!flag) ? ((!this.IsCheckLeftType(false)) ? "D_idle_promotion" : "D_L_idle_promotion") : ((!this.IsCheckLeftType(true)) ? "B_idle_promotion" : "B_L_idle_promotion"));
			}
			else if (flag)
			{
				text = ((!this.IsCheckLeftType(true)) ? "B_wait" : "B_L_wait");
			}
			else
			{
				text = promotionCharacterData.m_CreateCharacter._SortAnimationUtil("wait_2", false);
			}
			promotionCharacterData.m_CreateCharacter.m_goBase.animation.Play(text);
		}
		// Parts are re-applied after the animation so the visible gear matches the pose just
		// started, and the helmet is swapped to suit that pose.
		this.ShowParts(eType);
		this.SetRoleTypeHelmet(flag);
	}

	/// <summary>
	/// m_CustomList is indexed by enum value. TOTAL and categories without a list entry give -1,
	/// and callers pass that -1 on: for example the scale formula, or a race lookup that then finds
	/// nothing.
	/// </summary>
	public int GetTypeIndex(E_PROMOTION_SET_LIST eType)
	{
		if (eType == E_PROMOTION_SET_LIST.TOTAL || null == this.m_CustomList[(int)eType])
		{
			return -1;
		}
		return this.m_CustomList[(int)eType].m_nIndex;
	}

	/// <summary>
	/// Returns the value now stored, or -1 when the category has no entry. OnChangeBackNumber
	/// relies on this return to normalise its label.
	/// </summary>
	public int SetTypeIndex(E_PROMOTION_SET_LIST eType, int nValue)
	{
		if (eType == E_PROMOTION_SET_LIST.TOTAL || null == this.m_CustomList[(int)eType])
		{
			return -1;
		}
		this.m_CustomList[(int)eType].m_nIndex = nValue;
		return this.m_CustomList[(int)eType].m_nIndex;
	}

	/// <summary>
	/// Adds nValue as an offset to the stored index with no bounds check, and returns the result,
	/// or -1 when the category has no entry.
	/// </summary>
	public int ChangeTypeIndex(E_PROMOTION_SET_LIST eType, int nValue)
	{
		if (eType == E_PROMOTION_SET_LIST.TOTAL || null == this.m_CustomList[(int)eType])
		{
			return -1;
		}
		this.m_CustomList[(int)eType].m_nIndex += nValue;
		return this.m_CustomList[(int)eType].m_nIndex;
	}

	/// <summary>
	/// Only the uniform is rebuilt with the new home/away flag. The back number is rebuilt with the
	/// home/away uniform the next time OnChangeBackNumber runs.
	/// </summary>
	public void ChangeUniformHomeAway()
	{
		this.m_bUniformHome = !this.m_bUniformHome;
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			// A pants or shirts index of 1 is passed as true, which matches the values
			// ChangePantsStyle and ChangeShirtStyle store.
			promotionCharacterData.m_CreateCharacter.BuildUniform(this.m_bBatter, this.IsCheckLeftType(false), this.m_bUniformHome, this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_PANTS) == 1, this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_SHIRTS) == 1, 0);
		}
	}

	/// <summary>
	/// A motion item leads through three tables: item UID, then the item's EffectValue as a player
	/// row, then that row's m_PartsUID as a promotion motion row. The motion row decides the hand,
	/// so picking a motion also rebuilds the character through ChangeHand.
	/// </summary>
	public void ChangeMotion(int nValue, bool bInit = false)
	{
		if (bInit || nValue == 0)
		{
			nValue = this.GetDafaultValue(E_PROMOTION_SET_LIST.ePSL_MOTION);
		}
		// The index is recorded before any lookup, so a failed table lookup leaves the selection
		// stored while the character keeps its old motion.
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_MOTION, nValue);
		ItemInfo itemInfo;
		if (((BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL)).FindFromTBL((uint)nValue, out itemInfo))
		{
			BPlayer baseTable;
			if (((BPlayerTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL)).FindFromTBL(itemInfo.EffectValue, out baseTable))
			{
				BPromotionMotion motionTable;
				if (((BPromotionMotionTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_MOTION_TBL)).FindFromTBL((int)baseTable.m_PartsUID, out motionTable))
				{
					// ChangeHand rebuilds the whole character, so the motion number and animation
					// are set afterwards on the rebuilt model.
					this.ChangeHand(motionTable.nHand, false);
					PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
					if (promotionCharacterData != null)
					{
						promotionCharacterData.m_CreateCharacter.SetMotionNO(baseTable.m_PartsUID);
						promotionCharacterData.m_CreateCharacter.ChangeAnimation(baseTable.m_PartsUID, this.m_bBatter, this.IsCheckLeftType(this.m_bBatter), this.m_nHand);
					}
				}
			}
		}
	}

	/// <summary>
	/// Changing the hand rebuilds the character from scratch. Glove, bat and bat glove go back to
	/// their defaults because the left/right slots and item lists depend on the hand.
	/// </summary>
	public void ChangeHand(int nValue, bool bInit = false)
	{
		this.m_nHand = nValue;
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			promotionCharacterData.m_CreateCharacter.SetHand(this.m_nHand);
		}
		if (!this._SetChangeHand())
		{
			this.ChangeHand(nValue, false);
		}
		if (promotionCharacterData != null)
		{
			string text = string.Empty;
			if (this.m_bBatter)
			{
				text = ((!this.IsCheckLeftType(true)) ? "B_idle_promotion" : "B_L_idle_promotion");
			}
			else
			{
				text = ((!this.IsCheckLeftType(false)) ? "D_idle_promotion" : "D_L_idle_promotion");
			}
			promotionCharacterData.m_CreateCharacter.m_goBase.animation.Play(text);
		}
	}

	/// <summary>
	/// Rebuilds the character without moving the camera to its default position (bDefaultPos
	/// false), re-equips the hand-dependent gear and shows the motion-pose parts and the matching
	/// batter controls.
	/// </summary>
	private bool _SetChangeHand()
	{
		this._SetChangeCharacter(false);
		this.ChangeGlove(0, true);
		if (this.m_bBatter)
		{
			this.ChangeBatGlove(0, true);
			this.ChangeBat(0, true);
		}
		this.ShowParts(E_PROMOTION_SET_LIST.ePSL_MOTION);
		this.ShowUI2Type(this.m_bBatter, this.IsCheckLeftType(true));
		return true;
	}

	/// <summary>
	/// The position index also feeds the stat table lookup and the in-field check in OnClickNext,
	/// so the stats are refreshed straight away.
	/// </summary>
	public void ChangePositionRole(int nValue, bool bInit = false)
	{
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_POSITION, nValue);
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			promotionCharacterData.m_CreateCharacter.SetPosition(this.m_bBatter, nValue);
		}
		this._SetStatus();
	}

	/// <summary>
	/// Height and body are stored on their own and then combined into one scale code by
	/// _SetChangeScaleData.
	/// </summary>
	public void ChangeHeight(int nValue, bool bInit = false)
	{
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_HEIGHT, nValue);
		this._SetChangeScaleData();
	}

	public void ChangeBody(int nValue, bool bInit = false)
	{
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BODY, nValue);
		this._SetChangeScaleData();
	}

	/// <summary>
	/// The scale code puts height above body: (height + 10) * 100000 + body. With Reset's defaults,
	/// height 2 and body 1, that gives 12 * 100000 + 1 = 1200001. The same formula is used in
	/// _SetChangeCharacter and in the stat lookup.
	/// </summary>
	private void _SetChangeScaleData()
	{
		uint scaleData = (uint)((this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_HEIGHT) + 10) * 100000 + this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BODY));
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			promotionCharacterData.m_CreateCharacter.SetScaleData(scaleData);
			// The uniform is rebuilt after the scale data is set, and the back number is redrawn,
			// so both fit the new body size.
			promotionCharacterData.m_CreateCharacter.BuildUniform(this.m_bBatter, this.IsCheckLeftType(false), this.m_bUniformHome, this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_PANTS) == 1, this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_SHIRTS) == 1, 0);
			promotionCharacterData.m_CreateCharacter.ActiveScaleData(scaleData);
			this.OnChangeBackNumber();
		}
		this._SetStatus();
	}

	/// <summary>
	/// Reads the back number from its label, stores it, and writes back what was stored. Text that
	/// is not a number becomes 0, and input such as "07" comes back as "7".
	/// </summary>
	public void OnChangeBackNumber()
	{
		int num;
		if (!int.TryParse(this.uiLabelBackNumber.text, out num))
		{
			num = 0;
		}
		num = this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_NUMBER, num);
		this.uiLabelBackNumber.text = num.ToString();
		BPlayerTeamUniform baseTable;
		// The number texture is built from the home or away uniform row, depending on
		// m_bUniformHome.
		if (((BplayerTeamUniformTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL)).FindFromTBL(GameRule.GetUniformID(this.m_bUniformHome), out baseTable))
		{
			PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
			if (promotionCharacterData != null)
			{
				promotionCharacterData.m_CreateCharacter.BuildBackNumber(num, baseTable, "Btexture/NAM99999", null);
			}
		}
	}

	public void OnClickBackNumber()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		this.OnChangeBackNumber();
		this._SetPartView(E_PROMOTION_SET_LIST.ePSL_NUMBER);
	}

	/// <summary>
	/// Race 0, or an init call, falls back to race 1. Changing race resets the face to the first
	/// face for that race and swaps in the race's hand and limb meshes.
	/// </summary>
	public void ChangeRace(int nValue, bool bInit = false)
	{

		if (bInit || nValue == 0)
		{
			nValue = 1;
		}
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_RACE, nValue);
		// m_bCameraLock stays raised only while the race parts are rebuilt and is lowered again
		// before the race value is handed to the character.
		this.m_bCameraLock = true;
		this._SetChangeRace();
		this.m_bCameraLock = false;
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			promotionCharacterData.m_CreateCharacter.SetRace(nValue);
		}
	}

	private void _SetChangeRace()
	{
		this.ChangeFace(0, true);
		this.ChangeRaceParts();
	}

	/// <summary>
	/// Uses the race row to put the bare left hand, right hand and limb meshes into slots 4, 5 and
	/// 21, then resets the shirt style to 1. The glove is re-applied last so it goes over the
	/// bare-hand mesh.
	/// </summary>
	public void ChangeRaceParts()
	{
		int typeIndex = this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_RACE);
		BPromotionCreateRace raceTable;
		if (((BPromotionCreateRaceTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL)).FindFromTBL(typeIndex, out raceTable))
		{
			PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
			if (promotionCharacterData != null)
			{
				promotionCharacterData.m_CreateCharacter.ChangeParts(4, raceTable.nHandLeftUID, false, null, false);
				promotionCharacterData.m_CreateCharacter.ChangeParts(5, raceTable.nHandRightUID, false, null, false);
				promotionCharacterData.m_CreateCharacter.ChangeParts(21, raceTable.nLimb, false, null, false);
			}
			this.ChangeShirtStyle(1);
		}
		// This runs even when the race lookup fails, so the glove always ends up at its default.
		this.ChangeGlove(0, true);
	}

	/// <summary>
	/// The stored glove is re-applied before the face item. Face items are resolved to a slot by
	/// their item category in _SetChangeParts, so the last parameter plays no part here.
	/// </summary>
	public void ChangeFace(int nValue, bool bInit = false)
	{
		if (bInit || nValue == 0)
		{
			nValue = this.GetDafaultValue(E_PROMOTION_SET_LIST.ePSL_FACE);
		}
		this.ChangeGlove(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_GLOVE), false);
		this._SetChangeParts((uint)nValue, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE);
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_FACE, nValue);
	}

	/// <summary>
	/// A 0 or init request uses the first glove item that GetItemList2Type lists for the current
	/// hand. When that list is empty the value becomes -1.
	/// </summary>
	public void ChangeGlove(int nValue, bool bInit = false)
	{
		if (bInit || nValue == 0)
		{
			nValue = this.GetDafaultValue(E_PROMOTION_SET_LIST.ePSL_GLOVE);
		}
		this._SetChangeGlove(nValue, bInit);
	}

	/// <summary>
	/// The glove goes on one hand and the bare race hand on the other. Left-type characters wear
	/// the glove in slot 5 and show the bare hand in slot 4, and right-type characters the other
	/// way round.
	/// </summary>
	private void _SetChangeGlove(int nValue, bool bInit)
	{
		int typeIndex = this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_RACE);
		int nGloveParts, nHandParts;
		if (this.IsCheckLeftType(false))
		{
			nGloveParts = 5;
			nHandParts = 4;
		}
		else
		{
			nGloveParts = 4;
			nHandParts = 5;
		}
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_GLOVE, nValue);
		// Batters use the extra-parts path (ChangPartsEx) for the glove and bare hand, and
		// pitchers use the ordinary ChangeParts path.
		this._SetChangeParts((uint)nValue, true, this.m_bBatter, (E_PROMOTION_PARTS)nGloveParts);
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			BPromotionCreateRace baseTable;
			if (!((BPromotionCreateRaceTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL)).FindFromTBL(typeIndex, out baseTable))
			{
				return;
			}
			if (this.m_bBatter)
			{
				promotionCharacterData.m_CreateCharacter.ChangPartsEx(nHandParts, (!this.IsCheckLeftType(false)) ? baseTable.nHandRightUID : baseTable.nHandLeftUID, false, null);
			}
			else
			{
				promotionCharacterData.m_CreateCharacter.ChangeParts(nHandParts, (!this.IsCheckLeftType(false)) ? baseTable.nHandRightUID : baseTable.nHandLeftUID, true, null, false);
			}
		}
	}

	public void ChangeBat(int nValue, bool bInit = false)
	{
		if (bInit || nValue == 0)
		{
			nValue = this.GetDafaultValue(E_PROMOTION_SET_LIST.ePSL_BAT);
		}
		this._SetChangeBat(nValue, bInit);
	}

	/// <summary>
	/// Bat items carry their own category, which GetCategory2Parts turns into the left or right bat
	/// slot, so the passed slot argument is not used for them.
	/// </summary>
	private void _SetChangeBat(int nValue, bool bInit = false)
	{
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BAT, nValue);
		this._SetChangeParts((uint)nValue, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE);
	}

	public void ChangeBatGlove(int nValue, bool bInit = false)
	{
		if (bInit || nValue == 0)
		{
			nValue = this.GetDafaultValue(E_PROMOTION_SET_LIST.ePSL_BATGLOVE);
		}
		this._SetChangeBatGlove(nValue, bInit);
	}

	/// <summary>
	/// Two items are applied: the chosen bat glove, and a paired item whose UID is 100 lower for a
	/// left-type batter or 100 higher otherwise. For example, an nValue of 1200 also applies 1100
	/// for a left-type batter and 1300 otherwise.
	/// </summary>
	private void _SetChangeBatGlove(int nValue, bool bInit)
	{
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BATGLOVE, nValue);
		this._SetChangeParts((uint)nValue, true, false, E_PROMOTION_PARTS.ePP_L_GLOVE);
		if (this.IsCheckLeftType(true))
		{
			this._SetChangeParts((uint)(nValue - 100), true, false, E_PROMOTION_PARTS.ePP_L_GLOVE);
		}
		else
		{
			this._SetChangeParts((uint)(nValue + 100), true, false, E_PROMOTION_PARTS.ePP_L_GLOVE);
		}
	}

	/// <summary>
	/// Only a value of 1 counts as the set style, and anything else is stored as 0. The camera is
	/// moved to the shirt view only when shirts is the open category, so Reset and race changes
	/// that call this leave the view alone.
	/// </summary>
	public void ChangeShirtStyle(int nValue)
	{
		if (this.m_eSelectType == E_PROMOTION_SET_LIST.ePSL_SHIRTS)
		{
			this._SetPartView(E_PROMOTION_SET_LIST.ePSL_SHIRTS);
		}
		int typeIndex = this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_RACE);
		bool flag = (nValue == 1) ? true : false;
		this.ChangeGlove(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_GLOVE), false);
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_SHIRTS, (!flag) ? 0 : 1); 
		BPlayerTeamUniform baseTable;
		if (!((BplayerTeamUniformTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL)).FindFromTBL(GameRule.GetUniformID(true), out baseTable))
		{
			return;
		}
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			BPromotionCreateRace raceTable;
			if (((BPromotionCreateRaceTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL)).FindFromTBL(typeIndex, out raceTable))
			{
				// The race limb mesh goes back into slot 21 first. When the flag is false it is
				// then replaced by mesh 1 of the home uniform row.
				promotionCharacterData.m_CreateCharacter.ChangeParts(21, raceTable.nLimb, false, null, false);
			}
			if (!flag)
			{
				promotionCharacterData.m_CreateCharacter.ChangeParts(21, (uint)baseTable.m_Mesh[1], false, null, false);
			}
			promotionCharacterData.m_CreateCharacter.SetSleeve(flag);
		}
	}

	/// <summary>
	/// Pants follow the same 1-or-0 rule as shirts. The mesh comes from the home or away uniform
	/// row, depending on m_bUniformHome.
	/// </summary>
	public void ChangePantsStyle(int nValue)
	{
		if (this.m_eSelectType == E_PROMOTION_SET_LIST.ePSL_PANTS)
		{
			this._SetPartView(E_PROMOTION_SET_LIST.ePSL_PANTS);
		}
		bool flag = (nValue == 1) ? true : false;
		this.ChangeGlove(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_GLOVE), false);
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_PANTS, (!flag) ? 0 : 1);
		BPlayerTeamUniform baseTable;
		if (!((BplayerTeamUniformTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL)).FindFromTBL(GameRule.GetUniformID(this.m_bUniformHome), out baseTable))
		{
			return;
		}
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			bool bBodyType3 = false;
			// Body UIDs whose last digit is 3 use uniform meshes 10 and 11, and all others use 8
			// and 9. The flag picks the higher of each pair: a body UID ending in 3 with flag true
			// gives m_Mesh[11].
			if (promotionCharacterData.m_CreateCharacter.GetData().nBodyUID % 10u == 3u)
			{
				bBodyType3 = true;
			}
			if (bBodyType3)
			{
				promotionCharacterData.m_CreateCharacter.ChangeParts(1, (uint)baseTable.m_Mesh[(!flag) ? 10 : 11], true, null, false);
			}
			else
			{
				promotionCharacterData.m_CreateCharacter.ChangeParts(1, (uint)baseTable.m_Mesh[(!flag) ? 8 : 9], true, null, false);
			}
			promotionCharacterData.m_CreateCharacter.SetPants(flag);
		}
	}

	/// <summary>
	/// Handles glasses, shoes and the six guard categories through one path. 0 or init means the
	/// first listed item, and the value 99999999 is turned into 0, which makes _SetChangeParts
	/// destroy the part instead of equipping it.
	/// </summary>
	public void ChangeCommonParts(E_PROMOTION_SET_LIST eType, int nValue, bool bInit = false)
	{
		int type2ListType = this.GetType2ListType(eType);
		if (type2ListType == -1)
		{
			return;
		}
		if (bInit || nValue == 0)
		{
			nValue = this.GetDafaultValue(eType);
		}
		if (nValue == 99999999)
		{
			nValue = 0;
		}
		// Parts that are not batting gear are shown in the fielding pose, so the stored glove is
		// re-applied before them.
		if (!this.CheckBatterParts(eType))
		{
			this.ChangeGlove(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_GLOVE), false);
		}
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			// The character's part index is updated before the mesh changes. Reset sets these same
			// eight slots back to -1.
			promotionCharacterData.m_CreateCharacter.UpdatePartsIndex(type2ListType, nValue);
		}
		this._SetChangeParts(eType, type2ListType, nValue);
		this.SetTypeIndex(eType, nValue);
	}

	/// <summary>
	/// Maps each common category to the character part slot it fills. Any other category gives -1,
	/// and ChangeCommonParts then ignores the request.
	/// </summary>
	private int GetType2ListType(E_PROMOTION_SET_LIST eType)
	{
		switch (eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_GLASS:
			return 15;
		case E_PROMOTION_SET_LIST.ePSL_SHOES:
			return 6;
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
			return 16;
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
			return 17;
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
			return 10;
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
			return 11;
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
			return 7;
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
			return 8;
		}
		return -1;
	}

	/// <summary>
	/// A value of 0 removes whatever is in the slot. Any other value is used as the part UID
	/// directly, with no item table lookup, unlike the uint overload below.
	/// </summary>
	private void _SetChangeParts(E_PROMOTION_SET_LIST eType, int nType, int nValue)
	{
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData == null)
		{
			return;
		}
		if (nValue == 0)
		{
			promotionCharacterData.m_CreateCharacter.DestroyParts(nType);
			return;
		}
		promotionCharacterData.m_CreateCharacter.ChangeParts(nType, (uint)nValue, true, null, false);
	}

	/// <summary>
	/// Looks up the item and fills the slot named by the item's effect category with its
	/// EffectValue. An item UID not in the table changes nothing.
	/// </summary>
	private void _SetChangeParts(uint nPartsUID, bool bSave = true, bool bExParts = false, E_PROMOTION_PARTS eParts = E_PROMOTION_PARTS.ePP_L_GLOVE)
	{
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData == null)
		{
			return;
		}
		ItemInfo itemInfo;
		if (((BItemTBL)GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL)).FindFromTBL(nPartsUID, out itemInfo))
		{
			if (!bExParts)
			{
				promotionCharacterData.m_CreateCharacter.ChangeParts((int)this.GetCategory2Parts(itemInfo.EffectCategory), itemInfo.EffectValue, bSave, null, false);
				return;
			}
			promotionCharacterData.m_CreateCharacter.ChangPartsEx((int)this.GetCategory2Parts(itemInfo.EffectCategory), itemInfo.EffectValue, bSave, null);
		}
	}

	/// <summary>
	/// Left and right gloves share slots with left and right batting gloves. Categories with no
	/// mapping give TOTAL.
	/// </summary>
	public E_PROMOTION_PARTS GetCategory2Parts(ItemInfo.E_EFFECT_CATEGORY eCategory)
	{
		switch (eCategory)
		{
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_FACE:
			return E_PROMOTION_PARTS.ePP_FACE;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_GLASS:
			return E_PROMOTION_PARTS.ePP_GLASS;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE:
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT_GLOVE:
			return E_PROMOTION_PARTS.ePP_R_GLOVE;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE:
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT_GLOVE:
			return E_PROMOTION_PARTS.ePP_L_GLOVE;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_SHOES:
			return E_PROMOTION_PARTS.ePP_SHOES;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_FOOT_GUARD:
			return E_PROMOTION_PARTS.ePP_R_FOOT_GUARD;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_FOOT_GUARD:
			return E_PROMOTION_PARTS.ePP_L_FOOT_GUARD;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ELBOW_GUARD:
			return E_PROMOTION_PARTS.ePP_R_ELBOW;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ELBOW_GUARD:
			return E_PROMOTION_PARTS.ePP_L_ELBOW;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ARM_GUARD:
			return E_PROMOTION_PARTS.ePP_R_ARM_GUARD;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ARM_GUARD:
			return E_PROMOTION_PARTS.ePP_L_ARM_GUARD;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT:
			return E_PROMOTION_PARTS.ePP_R_BAT;
		case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT:
			return E_PROMOTION_PARTS.ePP_L_BAT;
		}
		return E_PROMOTION_PARTS.TOTAL;
	}

	/// <summary>
	/// Rebuilds the creation character from its current settings: body and hand, uniform, type,
	/// race (which in turn resets face, limbs, shirt style and glove), position, camera, stats,
	/// team gear and back number.
	/// </summary>
	private void _SetChangeCharacter(bool bDefaultPos = true)
	{
		// The loading overlay and the timer start before the null check, so even without a
		// character Update hides the overlay after 0.7 s.
		this.m_ChangeTimer.Active = true;
		GameUI.ActiveLoadingUI(true, string.Empty);
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData == null)
		{
			return;
		}
		uint scaleData = (uint)((this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_HEIGHT) + 10) * 100000 + this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BODY));
		// The scale code from _SetChangeScaleData is passed as the body type, so CreateBasicPlayer
		// gets height and body in one value.
		promotionCharacterData.m_CreateCharacter.CreateBasicPlayer(this.m_bBatter, this.m_nHand, (E_BODY_TYPE)scaleData);
		promotionCharacterData.m_CreateCharacter.BuildUniform(this.m_bBatter, this.IsCheckLeftType(false), this.m_bUniformHome, this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_PANTS) == 1, this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_SHIRTS) == 1, 0);
		promotionCharacterData.m_CreateCharacter.InitializeType(this.m_bBatter, this.m_nHand);
		this.ChangeRace(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_RACE), false);
		promotionCharacterData.m_CreateCharacter.m_goBase.transform.localPosition = Vector3.zero;
		this.m_Scene.ResetView(bDefaultPos);
		this._SetStatus();
		// The second argument is true only when m_nHand is 0.
		promotionCharacterData.m_CreateCharacter.SetTeamEquip(this.m_bBatter, (this.m_nHand != 0) ? false : true);
		this.OnChangeBackNumber();
	}

	/// <summary>
	/// Fits the helmet slot (9) to the pose. A batter in a batting pose gets mesh 4 or, if
	/// left-type, mesh 5 from the home uniform row. Everything else gets mesh 2.
	/// </summary>
	public void SetRoleTypeHelmet(bool bBatterMotion = true)
	{
		BPlayerTeamUniform baseTable;
		if (!((BplayerTeamUniformTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL)).FindFromTBL(GameRule.GetUniformID(true), out baseTable))
		{
			return;
		}
		uint nPartsUID;
		if (this.m_bBatter && bBatterMotion)
		{
			nPartsUID = (uint)((!this.IsCheckLeftType(true)) ? baseTable.m_Mesh[4] : baseTable.m_Mesh[5]);
		}
		else
		{
			nPartsUID = (uint)baseTable.m_Mesh[2];
		}
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			promotionCharacterData.m_CreateCharacter.ChangeParts(9, nPartsUID, true, null, false);
		}
	}

	/// <summary>
	/// Sets every category back to its starting value and rebuilds the character. Height 2 and body
	/// 1 are stored before _SetChangeCharacter, because that rebuild reads them to make the scale
	/// code.
	/// </summary>
	public void Reset()
	{
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData == null)
		{
			return;
		}

		this.m_bCameraLock = true;
		promotionCharacterData.m_CreateCharacter.SetName(string.Empty);
		this.uiLabelBackNumber.text = "0";
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_NUMBER, 0);
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_HEIGHT, 2);
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BODY, 1);
		this._SetChangeCharacter(true);
		// The motion default calls ChangeHand, which rebuilds the character a second time with the
		// hand taken from the first listed motion.
		this.ChangeMotion(0, true);
		this.ChangeGlove(0, true);
		this.ChangeCommonParts(E_PROMOTION_SET_LIST.ePSL_SHOES, 0, true);
		if (this.m_bBatter)
		{
			// Starting position is 3 for batters and 1 for pitchers, and ChangePositionRole
			// refreshes the stats for it.
			this.ChangePositionRole(3, false);
			this.ChangeBatGlove(0, true);
			this.ChangeBat(0, true);
			promotionCharacterData.m_CreateCharacter.SetVisibleParts(18, false);
			promotionCharacterData.m_CreateCharacter.SetVisibleParts(19, false);
		}
		else
		{
			this.ChangePositionRole(1, false);
		}
		// -1 marks each of the eight common-part slots (glasses, shoes, arm, elbow and foot
		// guards) as having no part chosen.
		promotionCharacterData.m_CreateCharacter.partsIndex[15] = -1;
		promotionCharacterData.m_CreateCharacter.partsIndex[6] = -1;
		promotionCharacterData.m_CreateCharacter.partsIndex[16] = -1;
		promotionCharacterData.m_CreateCharacter.partsIndex[17] = -1;
		promotionCharacterData.m_CreateCharacter.partsIndex[10] = -1;
		promotionCharacterData.m_CreateCharacter.partsIndex[11] = -1;
		promotionCharacterData.m_CreateCharacter.partsIndex[7] = -1;
		promotionCharacterData.m_CreateCharacter.partsIndex[8] = -1;
		// With no category open, a later ChangeShirtStyle or ChangePantsStyle won't move the
		// camera.
		this.m_eSelectType = E_PROMOTION_SET_LIST.TOTAL;
		// Shirts and pants indexes are set straight to 1 to match the SetSleeve(true) and
		// SetPants(true) calls below, without reloading the meshes.
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_PANTS, 1);
		this.SetTypeIndex(E_PROMOTION_SET_LIST.ePSL_SHIRTS, 1);

		promotionCharacterData.m_CreateCharacter.SetSleeve(true);
		promotionCharacterData.m_CreateCharacter.SetPants(true);
		this.SetRoleTypeHelmet(false);
		promotionCharacterData.m_CreateCharacter.m_goBase.animation.Play((!this.IsCheckLeftType(false)) ? "D_idle_promotion" : "D_L_idle_promotion");

		this.m_bCameraLock = false;

		// Slots 18 and 19 are hidden again after the rebuilds above, for batters and pitchers
		// alike.
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(18, false);
		promotionCharacterData.m_CreateCharacter.SetVisibleParts(19, false);
		this.ShowUI2Type(this.m_bBatter, this.IsCheckLeftType(true));
	}

	/// <summary>
	/// Puts the first scroll view under go back at its start: spring target, local position and
	/// vertical clip offset are all zeroed.
	/// </summary>
	private void _InitScroll(GameObject go)
	{
		UIScrollView scrollView = go.GetComponentInChildren<UIScrollView>();
		if (null != scrollView)
		{
			SpringPanel springPanel = scrollView.gameObject.GetComponent<SpringPanel>();
			if (null != springPanel)
			{
				springPanel.target = Vector3.zero;
			}
			if (scrollView.transform.localPosition != Vector3.zero)
			{
				scrollView.transform.localPosition = Vector3.zero;
			}
			UIPanel panel = scrollView.GetComponent<UIPanel>();
			if (null != panel && panel.clipOffset.y != 0f)
			{
				panel.clipOffset = Vector2.zero;
			}
		}
	}

	/// <summary>
	/// Fills the stat panel from the base stat row for the current position, hand type and scale
	/// code. Batters show six stats and pitchers five, and any further Stat_ children are hidden.
	/// If no row matches, the panel keeps what it last showed.
	/// </summary>
	private void _SetStatus()
	{
		string[] batterStatNames = new string[]
		{
			BCommonStringTBL.GetStringG(220003u),
			BCommonStringTBL.GetStringG(220004u),
			BCommonStringTBL.GetStringG(220005u),
			BCommonStringTBL.GetStringG(220006u),
			BCommonStringTBL.GetStringG(220007u),
			BCommonStringTBL.GetStringG(220001u)
		};
		string[] pitcherStatNames = new string[]
		{
			BCommonStringTBL.GetStringG(220008u),
			BCommonStringTBL.GetStringG(220009u),
			BCommonStringTBL.GetStringG(220010u),
			BCommonStringTBL.GetStringG(220011u),
			BCommonStringTBL.GetStringG(220012u)
		};
		BPromotionBaseStat baseTable;
		if (((BPromotionBaseStatTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_STAT_TBL)).FindFromTBL(this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_POSITION), this._GetHandType(), (E_BODY_TYPE)((this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_HEIGHT) + 10) * 100000 + this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_BODY)), out baseTable))
		{
			int nStatCount = (!this.m_bBatter) ? 5 : 6;
			for (int i = 0; i < this.m_goStat.transform.GetChildCount(); i++)
			{
				// Each stat row is found by the child name "Stat_" plus its index, so the panel's
				// children must be named Stat_0, Stat_1 and so on.
				Transform transform = this.m_goStat.transform.Find("Stat_" + i);
				transform.gameObject.SetActive(true);
				if (i >= nStatCount)
				{
					transform.gameObject.SetActive(false);
				}
				else
				{
					if (this.m_bBatter)
					{
						this._SetStatusData(transform, batterStatNames[i], baseTable.GetBatterStat((E_PROMOTION_STAT_BATTER)i));
					}
					else
					{
						this._SetStatusData(transform, pitcherStatNames[i], baseTable.GetPitcherStat((E_PROMOTION_STAT_PITCHER)i));
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes one stat row. The value is tinted blue when above 45, and the add bar fills in
	/// proportion to a maximum of 150: a stat of 60 fills 0.4 of the bar. The back bar is always
	/// full and the common bar always 0.3.
	/// </summary>
	private void _SetStatusData(Transform tm, string szName, int nStat)
	{
		Transform transform = tm.Find("Label");
		if (null != transform)
		{
			UILabel nameLabel = transform.GetComponent<UILabel>();
			if (null != nameLabel)
			{
				nameLabel.text = szName;
			}
		}
		transform = tm.Find("Label_Stat");
		if (null != transform)
		{
			UILabel statLabel = transform.GetComponent<UILabel>();
			if (null != statLabel)
			{
				statLabel.text = nStat.ToString();
				statLabel.color = ((nStat <= 45) ? new Color(1f, 1f, 1f, 1f) : new Color(0.32156864f, 0.4392157f, 0.8f, 1f));
			}
		}
		transform = tm.Find("0_Back");
		if (null != transform)
		{
			UISprite backSprite = transform.GetComponent<UISprite>();
			if (null != backSprite)
			{
				backSprite.fillAmount = 1f;
			}
		}
		transform = tm.Find("1_Add");
		if (null != transform)
		{
			UISprite addSprite = transform.GetComponent<UISprite>();
			if (null != addSprite)
			{
				addSprite.fillAmount = (float)nStat / 150f;
			}
		}
		transform = tm.Find("2_Common");
		if (null != transform)
		{
			UISprite commonSprite = transform.GetComponent<UISprite>();
			if (null != commonSprite)
			{
				commonSprite.fillAmount = 0.3f;
			}
		}
	}

	/// <summary>
	/// The hand type used for the stat lookup. Pitchers use the plain left test, and batters the
	/// sorted variant (bSortBatter true).
	/// </summary>
	private E_PROMOTION_HAND _GetHandType()
	{
		if (!this.m_bBatter)
		{
			return ((!this.IsCheckLeftType(false)) ? E_PROMOTION_HAND.ePH_RIGHT : E_PROMOTION_HAND.ePH_LEFT);
		}
		return ((!this.IsCheckLeftType(true)) ? E_PROMOTION_HAND.ePH_RIGHT_HIT : E_PROMOTION_HAND.ePH_LEFT_HIT);
	}

	/// <summary>
	/// The left-type hand values differ by mode. Batters count 2 and 3 as left, or 1 and 3 when
	/// bSortBatter is set, and pitchers count 3, 4 and 5. Any other value, 0 included, is right.
	/// </summary>
	public bool IsCheckLeftType(bool bBatter, int nHandType, bool bSortBatter = false)
	{
		if (bBatter)
		{
			if (bSortBatter)
			{
				if (nHandType == 3 || nHandType == 1)
				{
					return true;
				}
			}
			else if (nHandType == 3 || nHandType == 2)
			{
				return true;
			}
		}
		else if (nHandType == 3 || nHandType == 4 || nHandType == 5)
		{
			return true;
		}
		return false;
	}

	public bool IsCheckLeftType(bool bSortBatter = false)
	{
		return this.IsCheckLeftType(this.m_bBatter, this.m_nHand, bSortBatter);
	}

	/// <summary>
	/// Position indexes 2 to 6, both ends included, count as in-field.
	/// </summary>
	public bool IsInFieldPlayer()
	{
		int typeIndex = this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_POSITION);
		return 2 <= typeIndex && typeIndex <= 6;
	}

	public void SetName(UIInput uiInput)
	{
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
		if (promotionCharacterData != null)
		{
			promotionCharacterData.m_CreateCharacter.SetName(uiInput.value);
		}
	}

	/// <summary>
	/// Moves the camera to the bone that shows the category, with a fixed offset, yaw and distance.
	/// Motion resets the view without the default position, and any unlisted category resets it to
	/// the default.
	/// </summary>
	private void _SetPartView(E_PROMOTION_SET_LIST eType)
	{
		switch (eType)
		{
		case E_PROMOTION_SET_LIST.ePSL_NUMBER:
			this.m_Scene.SetPartView("Bip001 Head", new Vector3(0.12f, -0.28f, 0f), Quaternion.Euler(Vector3.zero), 13f, false, -1f);
			return;
		case E_PROMOTION_SET_LIST.ePSL_L_ELBOW:
		case E_PROMOTION_SET_LIST.ePSL_R_ELBOW:
			this.m_Scene.SetPartView("Bip001 Head", new Vector3(0.3f, -0.28f, 0f), Quaternion.Euler(Vector3.zero), 13f, false, -1f);
			return;
		case E_PROMOTION_SET_LIST.ePSL_RACE:
		case E_PROMOTION_SET_LIST.ePSL_FACE:
		case E_PROMOTION_SET_LIST.ePSL_GLASS:
			this.m_Scene.SetPartView("Bip001 Head", new Vector3(0.25f, -0.13f, 0f), Quaternion.Euler(new Vector3(0f, 180f, 0f)), 11f, false, -1f);
			return;
		case E_PROMOTION_SET_LIST.ePSL_BATGLOVE:
			this.m_Scene.SetPartView("Bip001 Spine", new Vector3(0.17f, 0f, 0f), Quaternion.Euler(new Vector3(0f, 180f, 0f)), 8f, false, -1f);
			return;
		case E_PROMOTION_SET_LIST.ePSL_GLOVE:
		case E_PROMOTION_SET_LIST.ePSL_L_ARM:
		case E_PROMOTION_SET_LIST.ePSL_R_ARM:
			this.m_Scene.SetPartView("Bip001 Spine1", new Vector3(0.25f, 0.19f, 0f), Quaternion.Euler(new Vector3(0f, 180f, 0f)), 11f, false, -1f);
			return;
		case E_PROMOTION_SET_LIST.ePSL_SHOES:
		case E_PROMOTION_SET_LIST.ePSL_L_FOOT:
		case E_PROMOTION_SET_LIST.ePSL_R_FOOT:
			this.m_Scene.SetPartView("Bip001 L Foot", new Vector3(0.12f, 0.16f, 0f), Quaternion.Euler(new Vector3(0f, 180f, 0f)), 10f, false, -1f);
			return;
		case E_PROMOTION_SET_LIST.ePSL_SHIRTS:
		case E_PROMOTION_SET_LIST.ePSL_PANTS:
			this.m_Scene.SetPartView("Bip001 Pelvis", new Vector3(0.5f, 0f, 0f), Quaternion.Euler(new Vector3(0f, 180f, 0f)), 25f, false, -1f);
			return;
		case E_PROMOTION_SET_LIST.ePSL_MOTION:
			this.m_Scene.ResetView(false);
			return;
		default:
			this.m_Scene.ResetView(true);
			return;
		}
	}

	/// <summary>
	/// Returns the item UIDs offered for a category. Face lists are filtered by race and all other
	/// lists are not filtered by race. The left test uses the sorted variant only for batter
	/// categories other than the glove.
	/// </summary>
	public List<uint> GetItemList2Type(E_PROMOTION_SET_LIST eType)
	{
		BPromotionCreateTBL bpromotionCreateTBL = (BPromotionCreateTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_TBL);
		int nRaceType = -1;
		if (eType == E_PROMOTION_SET_LIST.ePSL_FACE)
		{
			nRaceType = this.GetTypeIndex(E_PROMOTION_SET_LIST.ePSL_RACE);
		}
		bool bLeft = true;
		if (this.m_bBatter)
		{
			if (eType == E_PROMOTION_SET_LIST.ePSL_GLOVE)
			{
				bLeft = false;
			}
		}
		else
		{
			bLeft = false;
		}
		// The check goes through the scene's m_SceneUI reference rather than this object. A TOTAL
		// category means no list, and callers get null.
		ItemInfo.E_EFFECT_CATEGORY parts2Category = bpromotionCreateTBL.GetParts2Category(eType, this.m_Scene.m_SceneUI.IsCheckLeftType(bLeft), this.m_bBatter);
		if (parts2Category == ItemInfo.E_EFFECT_CATEGORY.TOTAL)
		{
			return null;
		}
		// Glove and bat categories are swapped left-for-right after the table lookup, so the list
		// that comes back is for the opposite side from the one GetParts2Category reports.
		if (parts2Category == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE)
		{
			parts2Category = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE;
		}
		else if (parts2Category == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE)
		{
			parts2Category = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE;
		}
		else if (parts2Category == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT)
		{
			parts2Category = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT;
		}
		else if (parts2Category == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT)
		{
			parts2Category = ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT;
		}
		List<uint> categoryTypeList = bpromotionCreateTBL.GetCategoryTypeList(parts2Category, nRaceType);
		return categoryTypeList;
	}

	/// <summary>
	/// The default for a category is the first item in its list, or -1 when the list is null or
	/// empty.
	/// </summary>
	private int GetDafaultValue(E_PROMOTION_SET_LIST eType)
	{
		List<uint> itemList2Type = this.GetItemList2Type(eType);
		if (itemList2Type == null || itemList2Type.Count == 0)
		{
			return -1;
		}
		return (int)itemList2Type[0];
	}

	/// <summary>
	/// Sets up a one-inning promotion game. The player's team bats top of the first as visitor in
	/// its away uniform, against a fixed opponent team at home in its home uniform, and the game is
	/// then loaded through the loading scene.
	/// </summary>
	private void _StartHDLScene()
	{
		GlobalData.m_PlayData.Initialize();
		GlobalData.m_PlayData.IsContinue = false;
		GlobalData.m_PlayData.testmode = false;
		GlobalData.m_PlayData.BuildGame(E_GAME_MODE.Promotion, eGAME_PLAY_TYPE.eGPT_ALL, 0, 0u);
		uint nUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		uint nOpponentUID = 20000007u;
		BTeamTBL bteamTBL = (BTeamTBL)GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL);
		bteamTBL.FindFromTBL(nUID, out GlobalData.m_PlayData.teamTbl[0]);
		bteamTBL.FindFromTBL(nOpponentUID, out GlobalData.m_PlayData.teamTbl[1]);
		GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, true, nUID, false, 1u, 0, GlobalData.m_PlayData.teamTbl[0].m_AwayUniform, false);
		GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, false, nOpponentUID, false, 1u, 0, GlobalData.m_PlayData.teamTbl[1].m_HomeUniform, false);
		GlobalData.m_PlayData.BuildInning(1, INNING_TYPE.eIT_TOP);
		GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// Marks an option as chosen when its value equals the stored index for the category.
	/// </summary>
	public bool IsAlreadySelect(E_PROMOTION_SET_LIST eType, int nData, int nIndex)
	{
		return nData == this.GetTypeIndex(eType);
	}

	public PromotionCreateScene m_Scene;

	[SerializeField]
	private GameObject m_goDefault;

	[SerializeField]
	private GameObject m_goInfo;

	[SerializeField]
	private GameObject m_goStat;

	[SerializeField]
	private GameObject m_goBG;

	[SerializeField]
	private GameObject m_goInput;

	/// <summary>
	/// Indexed by E_PROMOTION_SET_LIST value. Each entry's m_nIndex holds the current choice for
	/// that category and is read back by GetTypeIndex.
	/// </summary>
	[SerializeField]
	private PromotionCustomizeItem[] m_CustomList;

	/// <summary>
	/// Panels that only batters can use. ShowUI2Type changes their depth and collider.
	/// </summary>
	[SerializeField]
	private GameObject[] m_goBatterOnly;

	[SerializeField]
	private UILabel uiLabelValue;

	[SerializeField]
	private UILabel uiLabelBackNumber;

	public PromotionConfirmPopup goConfirmPopup;

	public GameObject goBtnAnimationPlay;

	public PromotionCreateSelectPopup goPopupList;

	public GameObject goMainMenu;

	/// <summary>
	/// The open category. ChangeShirtStyle and ChangePantsStyle read it to decide whether to move
	/// the camera, and Reset sets it to TOTAL.
	/// </summary>
	private E_PROMOTION_SET_LIST m_eSelectType;

	/// <summary>
	/// Raised during Reset and while ChangeRace rebuilds race parts.
	/// </summary>
	private bool m_bCameraLock;

	[SerializeField]
	private TweenPosition uiTween;

	private bool m_bTween;

	private bool m_bBatter;

	/// <summary>
	/// The current hand value. It is set by ChangeHand, which ChangeMotion calls with the motion
	/// row's hand, and it is read by every left/right test.
	/// </summary>
	private int m_nHand;

	/// <summary>
	/// True for the home uniform. ChangeUniformHomeAway toggles it, and uniform builds, pants
	/// meshes and back numbers all read it.
	/// </summary>
	private bool m_bUniformHome;

	/// <summary>
	/// Counts real time after a character rebuild so Update can hide the loading overlay once more
	/// than 0.7 s has passed.
	/// </summary>
	private CustomTimer m_ChangeTimer = new CustomTimer();
}
