/*
 * Runs the skill-equip tab for one player card. Initialize must run first, because it stores the
 * managers and card and allocates the six-entry stat arrays. It then draws the card, clears the
 * description, builds the stat rows and fills the list with owned skills that target the card's
 * role. Selecting a row or an equipped slot fills the description and, for rows, previews the
 * skill's stat boost on the total bars. Equipping goes OnClickEquip, then a confirm popup, then
 * REQ_TEAMCARD_SKILLEQUIP, and ANS_TEAMCARD_SKILLEQUIP applies the server reply and rebuilds every
 * panel.
 */
using UnityEngine;

public class TeamManagementSkillTab : MonoBehaviour {
	TeamManagementSceneManager m_Manager;
	s_LevelManager LEVEL_MANAGER;
	s_NetManager   NETMANAGER;
	
	public PlayerCard m_PlayerCard;

	[SerializeField] GameObject goPlayerCard;

	[SerializeField] private UILabel[]		uiLabelStatName;
	[SerializeField] private UILabel[]		uiLabelStatValue;
	[SerializeField] private UIProgressBar[]	uiProgressStatDefault;
	[SerializeField] private UIProgressBar[]	uiProgressStatAdd;
	[SerializeField] private UIProgressBar[]	uiProgressStatTotal;

	[SerializeField] private GameObject[] goEquipSkill;
	[SerializeField] private UILabel[] uiLabelEquipSkill;
	[SerializeField] private UISprite[] uiSprGrade;
	[SerializeField] private UISprite[] uiSprGradeBG;	
	[SerializeField] private UISprite[] uiSprSkillBG;

	[SerializeField] private GameObject[] uiEffSkill;	
	[SerializeField] private GameObject[] uiEffSkillCard;	

	[SerializeField] private GameObject	goDescInfo;
	[SerializeField] private UISprite uiSprDescIcon;
	[SerializeField] private UILabel	uiLabelDescName;
	[SerializeField] private UILabel	uiLabelDescStat;
	[SerializeField] private UILabel	uiLabelDescStatValue;
	[SerializeField] private UILabel	uiLabelDesc;
	
	[SerializeField] private UILabel	uiLabelNoSelect;
	
	[SerializeField] private UIScrollView	uiScroll;	
	[SerializeField] private UIGrid	uiGridList;
	[SerializeField] private UILabel	uiLabelEmpty;
	

	[SerializeField] private UIButton	uiBtnEquip;

	/// <summary>
	/// 0 means no skill is selected; OnClickEquip refuses to send with 0.
	/// </summary>
	private int m_nSelectSkillID;

	/// <summary>
	/// Zero-based slot written by EnableSkillSlot, -1 until then; it goes into the request as slot
	/// plus one.
	/// </summary>
	private int m_nSelectSlot;

	/// <summary>
	/// Table base stats per row for batters; the pitcher path keeps its base directly in m_nStat
	/// instead.
	/// </summary>
	private int[] m_nDefaultStat;
	/// <summary>
	/// Displayed stat per row: base plus the card's added status, clamped to 40..150. The selection
	/// preview adds to this value.
	/// </summary>
	private int[] m_nStat;

	public void Initialize( TeamManagementSceneManager manager, s_LevelManager levelManager, s_NetManager netManager, PlayerCard pCard ) {
		LEVEL_MANAGER	= levelManager;
		NETMANAGER		= netManager;
		m_Manager		= manager;
		m_PlayerCard	= pCard;

		m_nSelectSkillID = 0;
		m_nSelectSlot = -1;
        
		PlayerCardDisplay2015.DisplayPlayerCard_Large( goPlayerCard, m_PlayerCard, -1, -1);

		m_PlayerCard.GetSkillManager().CheckFixedStatSkill();

		UpdateEquipSkill();

		// The init path only blanks the description panel and never reads m_nStat, which is why it
		// can run before the arrays below are allocated.
		_SetSelectSkill(0, true);

		// Six entries, one per stat row; the UI arrays indexed by row must have at least six
		// elements.
		m_nStat = new int[6];
		m_nDefaultStat = new int[6];
		UpdateStatus();

		_SetItemList();
		// Hides the equip effects on the first four slots, so both effect arrays need at least
		// four entries.
		for(int i=0; i<4; ++i) {
			uiEffSkill[i].SetActive(false);
			uiEffSkillCard[i].SetActive(false);
		}
		uiScroll.ResetPosition();
	}

	/// <summary>
	/// Rebuilds the six stat rows. The default bar shows the table base. The add bar and value
	/// label show base plus bonus, clamped. All preview bars are then cleared.
	/// </summary>
	public void UpdateStatus() {
		BPlayerCardTBL	cPlayerCardTable    = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard		player;
		
		// The card table supplies the base stats, but a promotion character record for the same
		// card ID replaces it when one exists.
		if(!cPlayerCardTable.FindFromTBL(m_PlayerCard.GetCardID(), out player)) {
			player = null;
		}
		
		PromotionCharacterData data;
		data = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(false, m_PlayerCard.GetCardID());
		if (data != null)
		{
			player = data.GetPlayerCardTBLFromCharacterData();
		}

		// If neither source yields a record, the rows keep their old values and only the preview
		// bars are reset.
		if(null != player) {
			bool isBatter = m_PlayerCard.IsBatter();
			if(isBatter) {
				// Batter rows are L contact, R contact and power from m_StatBatter, then common
				// indices 4, 3 and 2. This order must match the labels below and the bonus type
				// used for each row.
				m_nDefaultStat[0] = player.m_StatBatter[ 0 ];				
				m_nDefaultStat[1] = player.m_StatBatter[ 1 ];				
				m_nDefaultStat[2] = player.m_StatBatter[ 2 ];				
				m_nDefaultStat[3] = player.m_StatCommon[ 4 ];		
				m_nDefaultStat[4] = player.m_StatCommon[ 3 ];		
				m_nDefaultStat[5] = player.m_StatCommon[ 2 ];

				string[] szStatName = new string[]{"L 컨택", "R 컨택", "파워", "주력", "송구", "수비"};

				for(int i=0; i<m_nDefaultStat.Length; ++i) {
					_SetDefaultProgress(i, szStatName[i], m_nDefaultStat[i]);
				}

				m_nStat[0] = m_nDefaultStat[0] + m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.B_LCONTACT );
				m_nStat[1] = m_nDefaultStat[1] + m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.B_RCONTACT );
				m_nStat[2] = m_nDefaultStat[2] + m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.B_POWER );
				m_nStat[3] = m_nDefaultStat[3] + m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.C_SPEED );
				m_nStat[4] = m_nDefaultStat[4] + m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.C_THROW );
				m_nStat[5] = m_nDefaultStat[5] + m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.B_DEFENCE );
				for(int i=0; i<m_nStat.Length; ++i) {
					// Example: base 140 with a +20 bonus shows 150, and base 35 with no bonus
					// shows 40.
					if(m_nStat[i] > 150) {
						m_nStat[i] = 150;
					}
					if(m_nStat[i] < 40) {
						m_nStat[i] = 40;
					}
					_SetAddProgress(i, m_nStat[i]);
				}
			} else {
				// Pitchers use five rows; the base goes straight into m_nStat and gets the bonuses
				// added in place below.
				m_nStat[0] = (int)player.m_PitcherControl;
				m_nStat[1] = (int)player.m_PitcherSpeed;
				m_nStat[2] = player.m_StatCommon[ 0 ];
				m_nStat[3] = player.m_StatCommon[ 1 ];
				m_nStat[4] = player.m_StatCommon[ 5 ];
				m_nStat[5] = 0;

				string[] szStatName = new string[]{"제구", "구속", "체력", "회복", "정신", ""};

				for(int i=0; i<m_nStat.Length; ++i) {
					// The empty sixth name passes false, which hides that row's parent object.
					_SetDefaultProgress(i, szStatName[i], m_nStat[i], ""!=szStatName[i]);
				}

				m_nStat[0] += m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.P_CONTROL );	
				m_nStat[1] += m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.P_SPEED );	
				m_nStat[2] += m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.C_STAMINA );	
				m_nStat[3] += m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.C_RECOVERY );	
				m_nStat[4] += m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.C_MENTAL );

				// Row 5 starts at 0 with no bonus, so the clamp sets it to 40 even though the row
				// is hidden.
				for(int i=0; i<m_nStat.Length; ++i) {
					if(m_nStat[i] > 150) {
						m_nStat[i] = 150;
					}
					if(m_nStat[i] < 40) {
						m_nStat[i] = 40;
					}
					_SetAddProgress(i, m_nStat[i]);
				}
			}
		}

		// 초기화
		for(int i=0; i<uiProgressStatTotal.Length; ++i) {
			// Clearing here drops any skill preview left over from before the stats changed.
			uiProgressStatTotal[i].value = 0;
		}
	}

	/// <summary>
	/// Used by list rows and slot clicks; it always takes the non-init path.
	/// </summary>
	public void SetSelectSkill(int nSkillID, bool bEquip = false) {
		_SetSelectSkill(nSkillID, false, bEquip);
	}

	/// <summary>
	/// The slot object's name must begin with its slot index followed by '_', so a name like "2_x"
	/// reads slot 2; int.Parse throws on anything else. bEquip true shows the description without a
	/// stat preview.
	/// </summary>
	public void OnChangeValueSkill(GameObject go) {
		string[] names =  go.name.Split(new char[]{'_'});
		PlayerCardSkill skill = m_PlayerCard.GetSkillManager().GetEquipSkill(int.Parse(names[0]));
		if(skill != null) {
			SetSelectSkill( skill.SkillID, true );
		}
	}

	public void OnClickEquip() {
		// EnableSkillSlot both checks for a free slot and writes its index into m_nSelectSlot,
		// which the request later sends.
		if(!m_PlayerCard.GetSkillManager().EnableSkillSlot(out m_nSelectSlot)) {
			GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG(230123), null);
			return;
		}

		if(m_nSelectSkillID == 0) {
			GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG(230124), null);
			return;
		}
		
		// The popup receives both handler names as strings, so renaming REQ_TEAMCARD_SKILLEQUIP or
		// OnEquipSkillCancle must be matched here.
		GameUI.ActiveOKCancelPopup( true, "", BCommonStringTBL.GetStringG(230198), this, "REQ_TEAMCARD_SKILLEQUIP", "OnEquipSkillCancle");
	}

	public void OnEquipSkillCancle() {
		GameUI.ActiveOKCancelPopup( false, "", "", null, "", "", "", "");
	}

	/// <summary>
	/// Per slot: SkillID -1 hides the slot, 0 shows an empty grey slot without a grade, and any
	/// other ID shows the skill's grade colour and name. Slots returned as null are left untouched.
	/// </summary>
	public void UpdateEquipSkill() {
		PlayerCardSkillManager kSkillMgr = m_PlayerCard.GetSkillManager();	
		
		if(kSkillMgr != null) {
			int numLocked = 0;
			// The loop is bounded by goEquipSkill, so the grade, background and label arrays must
			// be at least as long.
			for(int i=0; i<goEquipSkill.Length; ++i) {
				PlayerCardSkill cSkill = kSkillMgr.GetEquipSkill(i);
				
				if(cSkill == null) continue;
				
				if(cSkill.SkillID == -1) {
					goEquipSkill[i].SetActive(false);
					++numLocked;
				}
				else if(cSkill.SkillID == 0) {
					uiSprGrade[i].gameObject.SetActive(false);
					uiSprGradeBG[i].gameObject.SetActive(false);
					uiSprSkillBG[i].color = new Color32(136,136,136,145);
					
					goEquipSkill[i].SetActive(true);
					uiLabelEquipSkill[i].text = BCommonStringTBL.GetStringG(230125);
					uiLabelEquipSkill[i].color = Color.white;
				}
				else {
					uiSprGrade[i].gameObject.SetActive(true);
					uiSprGradeBG[i].gameObject.SetActive(true);
					uiSprSkillBG[i].color = new Color32(255,255,255,145);
					uiSprGrade[i].spriteName	= "S_Grade_" + cSkill.m_stSkill.nSkillGrade.ToString();
					uiSprGradeBG[i].color = Utility.GetSkillGradeColor(cSkill.m_stSkill.nSkillGrade);
					
					goEquipSkill[i].SetActive(true);
					uiLabelEquipSkill[i].text = cSkill.m_stSkill.szSkillName;
					uiLabelEquipSkill[i].color = Color.black;
				}
			}
		}
	}

	/// <summary>
	/// Instantiates the row prefab from Resources under the grid and names it after the skill ID.
	/// It links the row to this tab before Initialize, so the row's stat labels get filled. With
	/// bSelect, it switches the toggle on and calls OnChangeValue directly, which routes back into
	/// SetSelectSkill.
	/// </summary>
	void _AddSkillItem(int nSkillID, int nAmount, bool bSelect) {
		GameObject obj = Instantiate(Resources.Load("UI/Teammanagement_Skill_Item")) as GameObject;
		if(null != obj) {
			obj.name = "SkillItem_" + nSkillID.ToString();
			obj.transform.parent = uiGridList.transform;
			// Assigning the parent keeps the world transform, so the scale is reset to one under
			// the grid.
			obj.transform.localScale = Vector3.one;			
			
			TeamManagementSkillItem skillItem = obj.GetComponent<TeamManagementSkillItem>();
			if(null != skillItem) {
				skillItem.m_SkillUI = this;
				skillItem.Initialize(nSkillID, nAmount);
				if(bSelect) {
					m_nSelectSkillID = nSkillID;
					UIToggle toggle = skillItem.GetComponent<UIToggle>();
					if(null != toggle) {
						toggle.value = true;
						skillItem.OnChangeValue(toggle);
					}
				}
			}

			uiGridList.Reposition();
		}
	}

	void _SetDefaultProgress(int nIndex, string szName, int nStat, bool bActive = true) {
		uiLabelStatName[nIndex].transform.parent.gameObject.SetActive(bActive);
		uiLabelStatName[nIndex].text = szName;
		// 150, the clamp ceiling, fills the bar; for example, 75 gives 0.5.
		uiProgressStatDefault[nIndex].value = nStat / 150.0f;
	}

	void _SetAddProgress(int nIndex, int nStat) {
		uiLabelStatValue[nIndex].text = nStat.ToString();
		// A zero stat gives an empty bar; any other value uses the same /150 scale.
		uiProgressStatAdd[nIndex].value = ( (nStat == 0) ? 0 : nStat / 150.0f );
	}

	/// <summary>
	/// With bInit it only blanks the description. Otherwise it resets every row's preview bar and
	/// value label to the current stat, then fills the description from the skill and its
	/// situation. Unless bEquip is set, it also previews the situation's boost on one row.
	/// </summary>
	void _SetSelectSkill(int nSkillID = 0, bool bInit = false, bool bEquip = false) {
		bool bActive = false;
		if( !bInit ) {
			// 초기화
			for(int i=0; i<uiProgressStatTotal.Length; ++i) {
				uiProgressStatTotal[i].value = 0;
				uiLabelStatValue[i].text = m_nStat[i].ToString();	
				uiLabelStatValue[i].color = Color.white;
			}
			
			// Stored before the lookup, so an unknown ID still becomes the selection.
			m_nSelectSkillID = nSkillID;
			BSkillTBL			cSkill       = GlobalData.GetTable(TBL_NAME.eTN_SKILL_TBL) as BSkillTBL;

			BSkill	skill;
            if (cSkill.FindFromTBL(nSkillID, out skill))
            {
                BSkillSituationTBL	cSituationTB = GlobalData.GetTable(TBL_NAME.eTN_SKILL_SITUATION_TBL) as BSkillSituationTBL;

                BSkillSituation situation;
                if (cSituationTB.FindFromTBL(skill.nSituationUID, out situation))
                {
                    uiLabelDescName.text = skill.szSkillName;
                    uiLabelDesc.text = skill.szSkillDesc;

                    string szStatBase, szStatValue;
                    bool bMatchedStat = BSkillSituationTBL.GetStatName(situation, m_PlayerCard.IsBatter(), out szStatBase, out szStatValue);
					
                    uiLabelDescStat.text = szStatBase;
                    uiLabelDescStatValue.text = szStatValue;

                    uiLabelDescStat.color = bMatchedStat ? new Color32(82, 112, 204, 255) : new Color32(255, 0, 0, 255);
                    uiLabelDescStatValue.color = bMatchedStat ? new Color32(82, 112, 204, 255) : new Color32(255, 0, 0, 255);

                    uiSprDescIcon.spriteName = skill.szSkillIcon;
                    uiSprDescIcon.gameObject.SetActive(true);
                    bActive = true;

                    if (!bEquip)
                    {
                        // For batters, up-types 1 to 6 map to rows 0, 1, 2, 3, 5 and 4, so types 5
                        // and 6 swap. Any other type returns with no preview drawn.
                        int nUpType = situation.nSituationUpStatType;
						int[] nUpValue = new int[]{0,0,0,0,0,0};
						int nIndex = -1;
                        switch (situation.eSituationPosType)
                        {
                            case E_SKILL_SITUATION_POS.eSSP_BATTER:
                                {
									if(1 == nUpType)		nIndex = 0;	
									else if(2 == nUpType)	nIndex = 1;	
									else if(3 == nUpType)	nIndex = 2;
									else if(4 == nUpType)	nIndex = 3;
									else if(5 == nUpType)	nIndex = 5;
									else if(6 == nUpType)	nIndex = 4;
									else return;
									
									// The boost is a flat value when bSituationUpStatValueType is
									// true. Otherwise it is a percentage of the current stat,
									// using integer division: stat 80 at 15 gives 80*15/100 = 12,
									// shown as 92. The sum is not clamped to 150 here.
									nUpValue[nIndex] = situation.bSituationUpStatValueType ? situation.nSituationUpStatValue : (m_nStat[nIndex] * situation.nSituationUpStatValue / 100);
									uiProgressStatTotal[nIndex].value = (m_nStat[nIndex] + nUpValue[nIndex]) / 150.0f;
									uiLabelStatValue[nIndex].text = (m_nStat[nIndex] + nUpValue[nIndex]).ToString();	
									uiLabelStatValue[nIndex].color = new Color32(82,112,204,255);
								}
                                break;
                            case E_SKILL_SITUATION_POS.eSSP_PITCHER:
                                {
									// For pitchers, up-types 1, 2, 7, 3 and 4 map to rows 0
									// through 4; other types leave every row without a preview.
									if(1 <= nUpType && nUpType <= 4 || 7 == nUpType) {
										if(1 == nUpType)		nIndex = 0;	
										else if(2 == nUpType)	nIndex = 1;	
										else if(7 == nUpType)	nIndex = 2;
										else if(3 == nUpType)	nIndex = 3;
										else if(4 == nUpType)	nIndex = 4;
										else return;
										
										nUpValue[nIndex] = situation.bSituationUpStatValueType ? situation.nSituationUpStatValue : (m_nStat[nIndex] * situation.nSituationUpStatValue / 100);	
										uiProgressStatTotal[nIndex].value = (m_nStat[nIndex] + nUpValue[nIndex]) / 150.0f;	
										uiLabelStatValue[nIndex].text = (m_nStat[nIndex] + nUpValue[nIndex]).ToString();	
										uiLabelStatValue[nIndex].color = new Color32(82,112,204,255);
									}
								}
                                break;
                        }
                    }
                }
            }
			else
			{
				// An unknown ID leaves the description showing the previous skill.
				Debug.LogWarning( string.Format("SKILL ID invalid {0}", nSkillID) );
			}
		} else {
			uiSprDescIcon.gameObject.SetActive(false);
			uiLabelDescName.text = string.Empty;
			uiLabelDesc.text = string.Empty;
			uiLabelDescStat.text = string.Empty;
			uiLabelDescStatValue.text = string.Empty;
		}
	}

	/// <summary>
	/// Clears the grid and adds one row per inventory skill whose table target matches the card's
	/// batter or pitcher role. Items missing from the skill table are skipped. The empty label
	/// shows when the grid has no children afterwards.
	/// </summary>
	void _SetItemList() {
		Utility.ClearGridList( uiGridList );

		E_SKILL_TARGET skillTarget = m_PlayerCard.IsBatter() ? E_SKILL_TARGET.eST_BATTER : E_SKILL_TARGET.eST_PITCHER;

		// 조건 체크해서 넣기
		BSkillTBL cSkill = GlobalData.GetTable(TBL_NAME.eTN_SKILL_TBL) as BSkillTBL;

		System.Collections.Generic.List<InvenData_Skill> vec = GlobalData.GetLevelManager().m_MyItemManager.GetAllSkillItem(); 
		foreach(InvenData_Skill data in vec) {
			BSkill skill;
			if(cSkill.FindFromTBL(data.nSkillID, out skill)) {
				if(skillTarget == skill.eSkillTarget) {
					_AddSkillItem(data.nSkillID, data.nAmount, false);
				}
			}
		}
		
		uiLabelEmpty.gameObject.SetActive(0==uiGridList.transform.childCount ? true : false);
	}
	
	/// <summary>
	/// Closes the confirm popup and writes the equip request: card type minus one as a byte, the
	/// card's unique ID, the selected skill ID, and the zero-based slot plus one. The loading UI
	/// stays on until the answer handler hides it.
	/// </summary>
	public void REQ_TEAMCARD_SKILLEQUIP() {
		GameUI.ActiveOKCancelPopup( false, "", "", null, "", "", "", "");

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMCARD_SKILLEQUIP );

		NETMANAGER.Write.Serialize( (byte)(m_PlayerCard.GetCardType()-1) );
		NETMANAGER.Write.Serialize( m_PlayerCard.GetUniqueID() );
		NETMANAGER.Write.Serialize( (int)m_nSelectSkillID );		
		NETMANAGER.Write.Serialize( (int)m_nSelectSlot+1 );
		
		NETMANAGER.Write.SerializeEnd();	
		
		GameUI.ActiveLoadingUI( true );
	}
	
	/// <summary>
	/// A result byte of 1 is treated as failure and only hides the loading UI. Otherwise the
	/// handler reads the card ID, the one-based slot and the skill ID in that order. It equips the
	/// skill locally, removes one of that item from the inventory, and rebuilds the selection,
	/// slots, stats and list before showing the slot effects.
	/// </summary>
	public void ANS_TEAMCARD_SKILLEQUIP() {		
		byte bResult	= NETMANAGER.Read.ReadByte();
		if( bResult == 1 )
		{
			Debug.LogError("ANS_TEAMCARD_SKILLEQUIP! ERROR!");
			GameUI.ActiveLoadingUI( false );
			return;
		}

		uint	nCardUniqueID	= (uint)NETMANAGER.Read.ReadInt32();
		int 	nSlot			= (int)NETMANAGER.Read.ReadByte();
		int 	nSkillUID		= (int)NETMANAGER.Read.ReadInt32();

		// The reply slot is one-based, matching the +1 in the request, so nSlot-1 indexes the slot
		// and the effect arrays.
		m_PlayerCard.GetSkillManager().InitSkill( nSlot-1, nSkillUID );
		m_PlayerCard.GetSkillManager().CheckFixedStatSkill();

		GlobalData.GetLevelManager().m_MyItemManager.UpdateSkillItem( nSkillUID, -1 );

		m_nSelectSkillID = 0;

		_SetSelectSkill(0, true);		
		
		UpdateEquipSkill();
		UpdateStatus();
		_SetItemList();
		
		uiEffSkill[nSlot-1].SetActive(true);
		uiEffSkillCard[nSlot-1].SetActive(true);
		
		// Invoked by name after 2.5 seconds, so the effects play before the card is redrawn and
		// the completion popup appears.
		Invoke("_ReflashCard", 2.5f);

		Debug.LogWarning("nPlayerCardUniqueUID="+nCardUniqueID+", nslot="+nSlot+", nskill="+nSkillUID);
		
		GameUI.ActiveLoadingUI( false );
	}

	void _ReflashCard() {
		PlayerCardDisplay2015.DisplayPlayerCard_Large( goPlayerCard, m_PlayerCard, -1, -1);
		GameUI.ActiveOKPopup( true, BCommonStringTBL.GetStringG(230126), null);
	}
}
