/*
 * Fills a player-card widget hierarchy by looking up named child transforms and writing text,
 * sprite names, textures and scales onto them. The large and small layouts each have two entry
 * points: one takes an owned card and resolves its base record through
 * BPlayerCardBaseInfo.initialize, so it can add instance data such as enchant totals, key-player
 * marks, skills, stamina, condition and boosted stats; the other takes a base record alone and
 * hides those instance-only parts. Visibility is switched by setting localScale to one or zero
 * rather than by activating objects. The private helpers turn a card kind into sprite names, label
 * colours and effect objects, and are shared by the entry points. Lookups guarded by a null check
 * skip a missing child, so a prefab without that part still gets the rest filled.
 */
using UnityEngine;

/// <summary>
/// Holds only static methods and no fields, so calls share no state beyond the widget hierarchy
/// they write to and the global data read for the key-player and scene checks.
/// </summary>
public class PlayerCardDisplay2015 
{
	/// <summary>
	/// 대 사이즈의 카드 정보를 보여준다.
	/// </summary>
	/// <param name="rootObj"></param>
	/// <param name="cardinfo"></param>
	public static void DisplayPlayerCard_Large(GameObject rootObj, PlayerCard cardinfo,int nGrade = -1, int nKind = -1)
	{
		// A null card or root returns before anything on the widget changes, so whatever the
		// hierarchy showed before stays on screen.
		if (cardinfo == null || rootObj == null) return;
		
		// The base record is looked up from the card id, and the second argument is the result of
		// Utility.CheckBattleModeMyTeam for the card's team id; if initialize reports failure the
		// method returns with the widget untouched.
		BPlayerCardBaseInfo PlayerCard_BaseInfo = new BPlayerCardBaseInfo();
		if (!PlayerCard_BaseInfo.initialize(cardinfo.GetCardID(), Utility.CheckBattleModeMyTeam(cardinfo.GetTeamID())))
			return;

		Transform trFind = rootObj.transform;
		
		Transform trTemp;

		// Later holds the "_M" suffix passed to _SetCardClass when the card is at its maximum
		// enchant.
		string szLogo = string.Empty;	
		// The kind and grade start from the base record and are replaced only when the caller
		// passes something other than -1; for example nKind = (int)PLAYERCARD_KIND.LEGEND gives
		// legend styling to a card whose record says BASIC, and nGrade = 3 gives the grade sprite
		// "L_Grade3".
		PLAYERCARD_KIND eKind = (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind();
		if (nKind != -1) eKind = (PLAYERCARD_KIND)nKind;
		uint nGradeValue = PlayerCard_BaseInfo.GetGrade();
		if (nGrade != -1) nGradeValue = (uint)nGrade;
		// PLATINUM, LIMITED, ELITE and SUPERSTAR use the high-rank group and every other kind uses
		// the common group; each group has its own name, year, position and key-player children,
		// so the same data is written into whichever group is shown while the hidden group keeps
		// its old contents.
		if (eKind == PLAYERCARD_KIND.PLATINUM || eKind == PLAYERCARD_KIND.LIMITED || eKind == PLAYERCARD_KIND.ELITE || eKind == PLAYERCARD_KIND.SUPERSTAR)
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup")))
			{
				trTemp.localScale = Vector3.one;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup")))
			{
				trTemp.localScale = Vector3.zero;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_Name")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetName();
				// Text colour is set on every pass rather than only for special kinds, because
				// _SetTextColor also resets outline and gradient for plain kinds on a reused
				// label.
				_SetTextColor(trTemp.GetComponent<UILabel>(), eKind);
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_Year")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetYear().ToString();
				_SetTextColor(trTemp.GetComponent<UILabel>(), eKind);
			}


			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_Position")))
			{
				_SetPosition(trTemp.GetComponent<UILabel>(), PlayerCard_BaseInfo.GetMainPosition(), PlayerCard_BaseInfo.GetSubPosition());

				_SetTextColor(trTemp.GetComponent<UILabel>(), eKind);
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_KeyPlayer")))
			{
				// The key-player check uses the card's unique instance id, not its card id, so two
				// copies of the same card can differ; the high-rank group uses the sprite
				// "iconL_MainPlayer2" while the common group uses "iconL_MainPlayer".
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(cardinfo.GetUniqueID()))
				{
						trTemp.localScale = Vector3.one;
						trTemp.GetComponent<UISprite>().spriteName = "iconL_MainPlayer2";
				}
				else
				{
					trTemp.localScale = Vector3.zero;
				}
				
			}
		
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Enchant")))
			{
				// The shown enchant is the sum of accrued, current and extra enchant, e.g. 5 + 3 +
				// 1 gives "9"; the high-rank branch turns the outline on and the common branch
				// turns it off, so a reused label never keeps the other style.
				int nEC = cardinfo.GetAccrueEnchant() + cardinfo.GetCurrentEnchant() + cardinfo.GetCurrentExtraEnchant();
				trTemp.GetComponent<UILabel>().text = nEC.ToString();
				trTemp.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
			}

		}
		else		
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup")))
			{
				trTemp.localScale = Vector3.zero;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup")))
			{
				trTemp.localScale = Vector3.one;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_Name")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetName();
				_SetTextColor(trTemp.GetComponent<UILabel>(), eKind);
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_Year")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetYear().ToString();
				_SetTextColor(trTemp.GetComponent<UILabel>(), eKind);
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_Position")))
			{
				_SetPosition(trTemp.GetComponent<UILabel>(), PlayerCard_BaseInfo.GetMainPosition(), PlayerCard_BaseInfo.GetSubPosition());
				_SetTextColor(trTemp.GetComponent<UILabel>(), eKind);
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_KeyPlayer")))
			{
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(cardinfo.GetUniqueID()))
				{
					trTemp.localScale = Vector3.one;
					trTemp.GetComponent<UISprite>().spriteName = "iconL_MainPlayer";
				}
				else
				{
					trTemp.localScale = Vector3.zero;
				}
				
			}
			
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Enchant")))
			{
				int nEC = cardinfo.GetAccrueEnchant() + cardinfo.GetCurrentEnchant() + cardinfo.GetCurrentExtraEnchant();
				trTemp.GetComponent<UILabel>().text = nEC.ToString();
				trTemp.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
			}
		}

		// Frame, team logo and background are applied after the group choice and for every kind,
		// each helper picking its sprite from the effective kind.
		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Frame")))
		{
			_SetCardClassFrame(trTemp.GetComponent<UISprite>(), eKind);
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_TeamLogo")))
		{
			_SetTeamLogo(trTemp.GetComponent<UISprite>(), PlayerCard_BaseInfo.GetCardLogo());
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_BG")))
		{
			_SetCardClassBG(trTemp.GetComponent<UISprite>(), eKind);
		}

		// A null icon name hides the label icon; otherwise it is shown and _SetCardLabel resizes
		// it to the sprite's own size.
		if (PlayerCard_BaseInfo.GetPlayerCardIconName() != null)
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_LabelIcon")))
			{
				trTemp.transform.localScale = Vector3.one;
				_SetCardLabel(trTemp.GetComponent<UISprite>(), PlayerCard_BaseInfo.GetPlayerCardIconName());
			}
		}
		else
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_LabelIcon")))
			{
				trTemp.transform.localScale = Vector3.zero;
			}
		}

		// "_M" is chosen only when the current enchant equals the record's maximum exactly: with a
		// maximum of 10, a current enchant of 10 gives "_M" and 9 gives an empty suffix, which for
		// the four high-rank kinds hides the class sprite in _SetCardClass.
		int nMaxEnchant = PlayerCard_BaseInfo.GetMaxEnchant();
		int nCurrentEnchant = cardinfo.GetCurrentEnchant();
		szLogo = (nCurrentEnchant == nMaxEnchant) ? "_M" : string.Empty;

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Class")))
		{
			_SetCardClass(trTemp.GetComponent<UISprite>(), eKind, szLogo);
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Grade")))
		{
			// The grade number is appended directly, e.g. grade 4 gives "L_Grade4"; an override
			// from nGrade is used here in place of the record's grade.
			trTemp.GetComponent<UISprite>().spriteName = "L_Grade" + nGradeValue;
		}

		// 카드 뒷면 효과 처리
		_SetCardBackEffect(trFind, eKind);

		// Skill slots are read from the card's skill manager, so this part appears only in the
		// owned-card overload.
		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_SKILL")))
		{
			PlayerCardSkillManager skill_manager = cardinfo.GetSkillManager();

			int nSkillNotAssignCount = 0;

			// Children skill_1 to skill_4 map to equip indices 0 to 3; a SkillID of -1 hides the
			// slot and is counted, 0 shows a gray slot, and any other id shows a green slot; a
			// null skill leaves that slot as it was and is not counted.
			for (int i = 0; i < 4; i++)
			{
				Transform trSkill = trTemp.FindChild(string.Format("skill_{0}",i + 1));
				if (null != trSkill)
				{
					UISprite icon = trSkill.GetComponent<UISprite>();

					PlayerCardSkill _skill = skill_manager.GetEquipSkill(i);

					if (_skill != null)
					{
						if (_skill.SkillID == -1)
						{
							nSkillNotAssignCount = nSkillNotAssignCount + 1;

							trSkill.localScale = Vector3.zero;
						}
						else if (_skill.SkillID == 0)
						{
							if (null != icon)
							{
								icon.spriteName = "skill slot gray";
							}

							trSkill.localScale = Vector3.one;
						}
						else
						{
							if (null != icon)
							{
								icon.spriteName = "skill slot green";
							}
							trSkill.localScale = Vector3.one;
						}
					}

				}
			}

			// The whole skill panel is hidden only when all four slots reported -1; for example
			// three slots at -1 and one null gives a count of 3, so the panel stays visible.
			trTemp.localScale = (nSkillNotAssignCount == 4) ? Vector3.zero : Vector3.one;
			
		}
		
		// The enchant backing is shown here; the base-record overload hides it because there is no
		// enchant to display.
		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_EnchantBG")))
		{
			trTemp.transform.localScale = Vector3.one;
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Photo")))
		{
			// The photo file name is used twice: as the suffix of the asset bundle name and inside
			// the asset path under Texture/PlayerPhoto.
			_SetPlayerPhoto(trTemp.GetComponent<UITexture>(),PlayerCard_BaseInfo.GetPhotoFileName(), string.Format("Texture/PlayerPhoto/{0}", PlayerCard_BaseInfo.GetPhotoFileName()));
		}
	}

	/// <summary>
	/// Shows a card from its base record alone: kind and grade come straight from the record with
	/// no override, the key-player mark, skill panel and enchant backing are hidden, the enchant
	/// text is cleared, and the class suffix is always empty.
	/// </summary>
	public static void DisplayPlayerCard_Large(GameObject rootObj, BPlayerCardBaseInfo PlayerCard_BaseInfo)
	{
		if (PlayerCard_BaseInfo == null || rootObj == null) return;

		Transform trFind = rootObj.transform;

		Transform trTemp;

		string szLogo = string.Empty;
		if (PlayerCard_BaseInfo.GetKind() == (int)PLAYERCARD_KIND.PLATINUM ||
			PlayerCard_BaseInfo.GetKind() == (int)PLAYERCARD_KIND.LIMITED ||
			PlayerCard_BaseInfo.GetKind() == (int)PLAYERCARD_KIND.ELITE ||
			PlayerCard_BaseInfo.GetKind() == (int)PLAYERCARD_KIND.SUPERSTAR)
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup")))
			{
				trTemp.localScale = Vector3.one;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup")))
			{
				trTemp.localScale = Vector3.zero;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_Name")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetName();
				_SetTextColor(trTemp.GetComponent<UILabel>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_Year")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetYear().ToString();
				_SetTextColor(trTemp.GetComponent<UILabel>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_Position")))
			{
				_SetPosition(trTemp.GetComponent<UILabel>(), PlayerCard_BaseInfo.GetMainPosition(), PlayerCard_BaseInfo.GetSubPosition());
				_SetTextColor(trTemp.GetComponent<UILabel>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
			}

			// There is no owned card to test, so the key-player mark is hidden in both groups.
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup/PlayerCard_Front_KeyPlayer")))
			{
				trTemp.localScale = Vector3.zero;
			}

		}
		else
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_HighRankGroup")))
			{
				trTemp.localScale = Vector3.zero;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup")))
			{
				trTemp.localScale = Vector3.one;
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_Name")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetName();
				_SetTextColor(trTemp.GetComponent<UILabel>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_Year")))
			{
				trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetYear().ToString();
				_SetTextColor(trTemp.GetComponent<UILabel>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_Position")))
			{
				_SetPosition(trTemp.GetComponent<UILabel>(), PlayerCard_BaseInfo.GetMainPosition(), PlayerCard_BaseInfo.GetSubPosition());
				_SetTextColor(trTemp.GetComponent<UILabel>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
			}

			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_CommonGroup/PlayerCard_Front_KeyPlayer")))
			{
				trTemp.localScale = Vector3.zero;
			}
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Frame")))
		{
			_SetCardClassFrame(trTemp.GetComponent<UISprite>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_TeamLogo")))
		{
			szLogo = _SetTeamLogo(trTemp.GetComponent<UISprite>(), PlayerCard_BaseInfo.GetCardLogo());
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_BG")))
		{
			_SetCardClassBG(trTemp.GetComponent<UISprite>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Class")))
		{
			// With an empty suffix, _SetCardClass hides the class sprite for PLATINUM, LIMITED,
			// ELITE and SUPERSTAR and shows the plain sprite for BASIC to LEGEND.
			_SetCardClass(trTemp.GetComponent<UISprite>(), (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind(),string.Empty);
		}
		

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Grade")))
		{
			trTemp.GetComponent<UISprite>().spriteName = "L_Grade" + PlayerCard_BaseInfo.GetGrade();
		}

		if (PlayerCard_BaseInfo.GetPlayerCardIconName() != null)
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_LabelIcon")))
			{
				trTemp.transform.localScale = Vector3.one;
				_SetCardLabel(trTemp.GetComponent<UISprite>(), PlayerCard_BaseInfo.GetPlayerCardIconName());
			}
		}
		else
		{
			if (null != (trTemp = trFind.FindChild("PlayerCard_Front_LabelIcon")))
			{
				trTemp.transform.localScale = Vector3.zero;
			}
		}
		

		// Skill panel, enchant backing and enchant text are per-instance data, so they are hidden
		// or cleared to avoid showing values left by an earlier card on the same widget.
		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_SKILL")))
		{
			trTemp.localScale = Vector3.zero;
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_EnchantBG")))
		{
			trTemp.transform.localScale = Vector3.zero;
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Enchant")))
		{			
			trTemp.GetComponent<UILabel>().text = string.Empty;
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Front_Photo")))
		{
			_SetPlayerPhoto(trTemp.GetComponent<UITexture>(), PlayerCard_BaseInfo.GetPhotoFileName(), string.Format("Texture/PlayerPhoto/{0}", PlayerCard_BaseInfo.GetPhotoFileName()));
		}

		// 카드 뒷면 효과 처리
		_SetCardBackEffect(trFind, (PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
	}

	/// <summary>
	/// 작은 사이즈의 카드 정보를 보여준다.
	/// </summary>
	/// <param name="rootObj"></param>
	/// <param name="cardinfo"></param>
	public static void DisplayPlayerCard_Small(GameObject rootObj, PlayerCard cardinfo)
	{
		// Fills the small card: year, name and stamina on the root, photo, grade, position, master
		// mark, condition and background on the front group, and five stat titles and values on
		// the back group, which is left hidden.
		if (cardinfo == null || rootObj == null) return;
            
        BPlayerCardBaseInfo PlayerCard_BaseInfo = new BPlayerCardBaseInfo();
		if (!PlayerCard_BaseInfo.initialize(cardinfo.GetCardID(), Utility.CheckBattleModeMyTeam(cardinfo.GetTeamID())))
			return;

		Transform trFind = rootObj.transform;

		Transform trTemp;

		string szLogo = string.Empty;

		if (null != (trTemp = trFind.FindChild("PlayerCard_Small_Year")))
		{
			// Substring(2) drops the first two characters of the year, so 2015 shows as "15".
			trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetYear().ToString().Substring(2);
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Small_Name")))
		{
			trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetName();
		}

		if (null != (trTemp = trFind.FindChild("PlayerCard_Small_Stamina")))
		{
			trTemp.transform.localScale = Vector3.one;
			// The stamina rate call receives true only while the current scene is the team
			// management scene, and its result is written to the progress bar.
			float nStaminaRate = cardinfo.GetCurrentStaminaRate(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene);
			trTemp.GetComponent<UIProgressBar>().value = nStaminaRate;
		}

		// 카드 앞면을 처리한다.
		Transform trFront = trFind.FindChild("FrontGroup");
		if (null != trFront)
		{
			trFront.localScale = Vector3.one;

			if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Photo")))
			{
				_SetPlayerPhoto(trTemp.GetComponent<UITexture>(),PlayerCard_BaseInfo.GetPhotoFileName(), string.Format("Texture/PlayerPhoto/{0}", PlayerCard_BaseInfo.GetPhotoFileName()));
			}

			if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Grade")))
			{
				// The small grade sprite uses an underscore before the number, e.g. grade 3 gives
				// "S_Grade_3", unlike the large layout's "L_Grade3".
				szLogo = "S_Grade_" + PlayerCard_BaseInfo.GetGrade().ToString();
				trTemp.GetComponent<UISprite>().spriteName = szLogo;
			}

			if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Position")))
			{
				_SetPosition(trTemp.GetComponent<UILabel>(), PlayerCard_BaseInfo.GetMainPosition(), PlayerCard_BaseInfo.GetSubPosition());
			}

			// The master mark shows when the current enchant is at or above the maximum, so 10 of
			// 10 and 11 of 10 both show it, while 9 of 10 hides it.
			int nMaxEnchant = PlayerCard_BaseInfo.GetMaxEnchant();
			int nCurrentEnchant = cardinfo.GetCurrentEnchant();
			if (nCurrentEnchant < nMaxEnchant)
			{
				if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Master")))
				{
					trTemp.transform.localScale = Vector3.zero;
				}
			}
			else
			{
				if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Master")))
				{
					trTemp.transform.localScale = Vector3.one;
				}
			}

			// This second check runs after the enchant check and overrides it: for a kind value of
			// 1, ELITE or SUPERSTAR the mark is hidden whatever the enchant.
			if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Master")))
			{
				if (PlayerCard_BaseInfo.GetKind() == 1 ||
					PlayerCard_BaseInfo.GetKind() == (int)PLAYERCARD_KIND.ELITE ||
					PlayerCard_BaseInfo.GetKind() == (int)PLAYERCARD_KIND.SUPERSTAR
					)
				{
					trTemp.transform.localScale = Vector3.zero;
				}
			}
	
			if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Condition")))
			{
				trTemp.transform.localScale = Vector3.one;
				UISprite sprCondition = trTemp.GetComponent<UISprite>();
				if (null != sprCondition)
				{
					// The sprite name appends the condition plus one, e.g. condition 2 gives
					// "S_condition03".
					sprCondition.spriteName = "S_condition0" + (cardinfo.GetCondition() + 1);
				}
			}

			// The background sprite is looked up on the root but its cover is under the front
			// group; both must exist before _SetCardBG is called.
			if (null != (trTemp = trFind.FindChild("PlayerCard_Small_BG")))
			{
				Transform trCoverImg = trFront.FindChild("PlayerCard_Small_BG2");
				if (null != trCoverImg)
				{
					_SetCardBG(trTemp.GetComponent<UISprite>(),trCoverImg.GetComponent<UISprite>(),(PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
				}
			}
		}

		Transform trBack = trFind.FindChild("BackGroup");
		if (null != trBack)
		{
			// Slot i of each array holds the child named Title i or Value i when it exists and
			// stays null otherwise.
			GameObject[] aTitleTypeObj = new GameObject[5];
			GameObject[] aValueTypeObj = new GameObject[5];
			// 초기화
			for (int i = 0; i < 5; i++)
			{
				if (null != (trTemp = trBack.FindChild("PlayerCard_Small_Title" + i)))
				{
					aTitleTypeObj[i] = trTemp.gameObject;
				}

				if (null != (trTemp = trBack.FindChild("PlayerCard_Small_Value" + i)))
				{
					aValueTypeObj[i] = trTemp.gameObject;
				}
			}

			// The card type picks batter or pitcher stats; any other type leaves the back labels
			// as they were.
			switch ((PLAYERCARD_SLOT_TYPE)cardinfo.GetCardType())
			{
				case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
				case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
					{						
						aTitleTypeObj[0].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220693);
						aTitleTypeObj[1].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220005);// 파워
						aTitleTypeObj[2].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220006);// 주루
						aTitleTypeObj[3].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220007);
						aTitleTypeObj[4].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220001);
						// Contact is the average of left and right contact, each with its bonus,
						// using integer division: (80 + 5 + 90 + 4) / 2 = 179 / 2 = 89.
						int nTemp = (PlayerCard_BaseInfo.GetBatterContactL() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT) +
									PlayerCard_BaseInfo.GetBatterContactR() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT)) / 2;
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[0].GetComponent<UILabel>().text = nTemp.ToString();
						// Every other stat is the record value plus the card's total bonus for
						// that stat, capped at 150 from above only, e.g. 140 + 15 = 155 is shown
						// as "150".
						nTemp = PlayerCard_BaseInfo.GetBatterPower() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[1].GetComponent<UILabel>().text = nTemp.ToString();
						nTemp = PlayerCard_BaseInfo.GetCommonSpeed() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[2].GetComponent<UILabel>().text = nTemp.ToString();
						nTemp = PlayerCard_BaseInfo.GetCommonThrow() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[3].GetComponent<UILabel>().text = nTemp.ToString();
						nTemp = PlayerCard_BaseInfo.GetCommonDefence() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[4].GetComponent<UILabel>().text = nTemp.ToString();						
					}
					break;
				case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
				case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
					{
						aTitleTypeObj[0].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220008);// 콘트롤
						aTitleTypeObj[1].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220009);// 구속
						aTitleTypeObj[2].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220010);// 스태미너
						aTitleTypeObj[3].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220011);// 회복
						aTitleTypeObj[4].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220012);// 멘탈

						// Pitcher control and speed are cast to int before the bonus is added,
						// then capped at 150 like the rest.
						int nTemp = (int)PlayerCard_BaseInfo.GetPitcherControl() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[0].GetComponent<UILabel>().text = nTemp.ToString();
						nTemp = (int)PlayerCard_BaseInfo.GetPitcherSpeed() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[1].GetComponent<UILabel>().text = nTemp.ToString();
						nTemp = PlayerCard_BaseInfo.GetCommonStamina() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[2].GetComponent<UILabel>().text = nTemp.ToString();
						nTemp = PlayerCard_BaseInfo.GetCommonRecovery() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[3].GetComponent<UILabel>().text = nTemp.ToString();
						nTemp = PlayerCard_BaseInfo.GetCommonMental() + cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL);
						if (nTemp > 150) nTemp = 150;
						aValueTypeObj[4].GetComponent<UILabel>().text = nTemp.ToString();
					}
					break;
			}

			// The back group is filled but hidden, so the card first shows its front;
			// FlipDisplayPlayerCard_Small reveals the back later.
			trBack.localScale = Vector3.zero;
		}
	}

	/// <summary>
	///  카드 정보가 아닌 아바타 용으로 사용한다.
	/// </summary>
	/// <param name="rootObj"></param>
	/// <param name="PlayerCard_BaseInfo"></param>
    public static void DisplayPlayerCard_Small(GameObject rootObj, BPlayerCardBaseInfo PlayerCard_BaseInfo)
    {
        // The avatar overload fills year, name, photo, grade, position and background from the
        // record and hides master mark, condition, stamina and the back group, which hold instance
        // data it does not have.
        if (PlayerCard_BaseInfo == null || rootObj == null) return;

        Transform trFind = rootObj.transform;

        Transform trTemp;

        string szLogo = string.Empty;

        if (null != (trTemp = trFind.FindChild("PlayerCard_Small_Year")))
        {
            trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetYear().ToString().Substring(2);
        }

        if (null != (trTemp = trFind.FindChild("PlayerCard_Small_Name")))
        {
            trTemp.GetComponent<UILabel>().text = PlayerCard_BaseInfo.GetName();
        }

        Transform trFront = trFind.FindChild("FrontGroup");

		if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Photo"))) 
		{
			_SetPlayerPhoto(trTemp.GetComponent<UITexture>(), PlayerCard_BaseInfo.GetPhotoFileName(), string.Format("Texture/PlayerPhoto/{0}", PlayerCard_BaseInfo.GetPhotoFileName()));
		}

        // Same "S_Grade_" naming as the owned-card overload, e.g. grade 5 gives "S_Grade_5".
        szLogo = "S_Grade_" + PlayerCard_BaseInfo.GetGrade().ToString();
        if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Grade")))
        {
            trTemp.GetComponent<UISprite>().spriteName = szLogo;
        }

        if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Position")))
        {
            _SetPosition(trTemp.GetComponent<UILabel>(), PlayerCard_BaseInfo.GetMainPosition(), PlayerCard_BaseInfo.GetSubPosition());
        }

        if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Master")))
        {
            trTemp.transform.localScale = Vector3.zero;
        }

        if (null != (trTemp = trFront.FindChild("PlayerCard_Small_Condition")))
        {
            trTemp.transform.localScale = Vector3.zero;
        }

		// As in the owned-card overload, the background comes from the root and its cover from the
		// front group, and both must be found.
		Transform trCoverImg = trFind.FindChild("PlayerCard_Small_BG");
		Transform trCoverImg2 = trFront.FindChild("PlayerCard_Small_BG2");
		if(null != trCoverImg && null != trCoverImg2)
		{
			_SetCardBG(trCoverImg.GetComponent<UISprite>(),trCoverImg2.GetComponent<UISprite>(),(PLAYERCARD_KIND)PlayerCard_BaseInfo.GetKind());
		}		

		if (null != (trTemp = trFind.FindChild("PlayerCard_Small_Stamina")))
		{
			trTemp.transform.localScale = Vector3.zero;
		}

        Transform trBack = trFind.FindChild("BackGroup");
        if (null != trBack)
        {
            trBack.localScale = Vector3.zero;
        }
	}
	/// <summary>
	/// nState 0 shows the front and hides the back; any other value, such as 1 or -1, shows the
	/// back; both groups are expected to exist under the root.
	/// </summary>
	public static void FlipDisplayPlayerCard_Small(GameObject rootObj, int nState)
	{
		Transform trFind = rootObj.transform;
		
		Transform trFront = trFind.FindChild("FrontGroup");
		Transform trBack  = trFind.FindChild("BackGroup");
		
		if(nState == 0)
		{
			trFront.localScale = Vector3.one;
			trBack.localScale  = Vector3.zero;
		}
		else
		{
			trFront.localScale = Vector3.zero;
			trBack.localScale  = Vector3.one;
		}
	}
    
	/// <summary>
	/// Sets a matching background and cover pair for each of the nine listed kinds; both sprites
	/// must be present, and any other kind leaves both sprites unchanged, unlike the large helpers
	/// which fall back to the basic sprite.
	/// </summary>
	private static void _SetCardBG(UISprite sprBG1, UISprite sprBG2, PLAYERCARD_KIND eKind)
	{
		if(null != sprBG1 && null != sprBG2)
		{
			switch (eKind)
			{
				case PLAYERCARD_KIND.BASIC:		
					sprBG1.spriteName = "S_BG_Basic";
					sprBG2.spriteName = "S_Cover_Basic";
					break;
				case PLAYERCARD_KIND.REGULAR: 			
					sprBG1.spriteName = "S_BG_Regular";
					sprBG2.spriteName = "S_Cover_Regular";
					break;									
				case PLAYERCARD_KIND.STAR: 			
					sprBG1.spriteName = "S_BG_Star";
					sprBG2.spriteName = "S_Cover_Star";
					break;				
				case PLAYERCARD_KIND.GOLDEN:			
					sprBG1.spriteName = "S_BG_Golden";
					sprBG2.spriteName = "S_Cover_Golden";
					break;
				case PLAYERCARD_KIND.LEGEND:			
					sprBG1.spriteName = "S_BG_Legend";
					sprBG2.spriteName = "S_Cover_Legend";
					break;
				case PLAYERCARD_KIND.ELITE:			
					sprBG1.spriteName = "S_BG_Elite";
					sprBG2.spriteName = "S_Cover_elite";
					break;
				case PLAYERCARD_KIND.PLATINUM:			
					sprBG1.spriteName = "S_BG_Platinum";
					sprBG2.spriteName = "S_Cover_platinum";
					break;
				case PLAYERCARD_KIND.LIMITED:			
					sprBG1.spriteName = "S_BG_Limited";
					sprBG2.spriteName = "S_Cover_Limited";
					break;
				case PLAYERCARD_KIND.SUPERSTAR:			
					sprBG1.spriteName = "S_BG_Superstar";
					sprBG2.spriteName = "S_Cover_superstar";
					break;
				default:				
					break;
			}
		}		
	}
	
	/// <summary>
	/// Resolves the logo name with Utility.GetTeamLogoInitial at card-logo size and returns it even
	/// when there is no sprite to assign it to.
	/// </summary>
	private static string _SetTeamLogo(UISprite sprTeamLogo, uint eTeamNo)
	{
		string szLogo = string.Empty;

		// 팀로고명
		szLogo = Utility.GetTeamLogoInitial(eTeamNo, TEAM_LOGO_SIZE.eTLS_CARDLOGO);
		if (null != sprTeamLogo)
		{
			sprTeamLogo.spriteName = szLogo;
		}

		return szLogo;
	}

	/// <summary>
	/// The scale is reset to one first so a class sprite hidden for an earlier card reappears;
	/// BASIC ignores the suffix, REGULAR to LEGEND append it (e.g. "L_Star_M"), the four high-rank
	/// kinds share "L_Platinum_M" and are hidden without "_M", and unknown kinds are hidden.
	/// </summary>
	private static void _SetCardClass(UISprite sprClass, PLAYERCARD_KIND eKind,string tempstr = "")
	{
		if (null != sprClass)
		{
			sprClass.transform.localScale = Vector3.one;
			switch (eKind)
			{
				case PLAYERCARD_KIND.BASIC: sprClass.spriteName = "L_Basic"; break;
				case PLAYERCARD_KIND.REGULAR: sprClass.spriteName = "L_regular"+tempstr; break;
				case PLAYERCARD_KIND.STAR: sprClass.spriteName = "L_Star"+tempstr; break;
				case PLAYERCARD_KIND.GOLDEN: sprClass.spriteName = "L_Golden"+tempstr; break;
				case PLAYERCARD_KIND.LEGEND: sprClass.spriteName = "L_Legend"+tempstr; break;
				case PLAYERCARD_KIND.PLATINUM:
				case PLAYERCARD_KIND.LIMITED:
				case PLAYERCARD_KIND.ELITE:
				case PLAYERCARD_KIND.SUPERSTAR:
					if("_M" == tempstr)
						sprClass.spriteName = "L_Platinum"+tempstr;
					else
						sprClass.transform.localScale = Vector3.zero;
					break;
				default: sprClass.transform.localScale = Vector3.zero; break;
			}
		}
	}
	

	/// <summary>
	/// Unknown kinds fall back to the basic background rather than keeping the previous sprite.
	/// </summary>
	private static void _SetCardClassBG(UISprite sprClass, PLAYERCARD_KIND eKind)
	{
		if (null != sprClass)
		{
			switch (eKind)
			{
				case PLAYERCARD_KIND.BASIC: sprClass.spriteName = "L_bg_basic"; break;
				case PLAYERCARD_KIND.REGULAR: sprClass.spriteName = "L_bg_regular"; break;
				case PLAYERCARD_KIND.STAR: sprClass.spriteName = "L_bg_star"; break;
				case PLAYERCARD_KIND.GOLDEN: sprClass.spriteName = "L_bg_golden"; break;
				case PLAYERCARD_KIND.LEGEND: sprClass.spriteName = "L_bg_legend"; break;
				case PLAYERCARD_KIND.ELITE: sprClass.spriteName = "L_bg_elite"; break;
				case PLAYERCARD_KIND.PLATINUM: sprClass.spriteName = "L_bg_platinum"; break;
				case PLAYERCARD_KIND.LIMITED: sprClass.spriteName = "L_bg_limited"; break;
				case PLAYERCARD_KIND.SUPERSTAR: sprClass.spriteName = "L_bg_superstar"; break;
				default: sprClass.spriteName = "L_bg_basic"; break;
			}
		}
	}

	/// <summary>
	/// MakePixelPerfect sizes the sprite to its own pixel dimensions, since the label icons differ
	/// in size.
	/// </summary>
	private static void _SetCardLabel(UISprite sprLabel, string szName)
	{
		if (null != sprLabel)
		{
			sprLabel.spriteName = szName;
			sprLabel.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Unknown kinds fall back to the basic frame; the frame is then resized to its sprite's pixel
	/// size.
	/// </summary>
	private static void _SetCardClassFrame(UISprite sprClass, PLAYERCARD_KIND eKind)
	{
		if (null != sprClass)
		{
			switch (eKind)
			{
				case PLAYERCARD_KIND.BASIC: sprClass.spriteName = "frame_BASIC"; break;
				case PLAYERCARD_KIND.REGULAR: sprClass.spriteName = "frame_REGULAR"; break;
				case PLAYERCARD_KIND.STAR: sprClass.spriteName = "frame_STAR"; break;
				case PLAYERCARD_KIND.GOLDEN: sprClass.spriteName = "frame_GOLDEN"; break;
				case PLAYERCARD_KIND.LEGEND: sprClass.spriteName = "frame_LEGEND"; break;
				case PLAYERCARD_KIND.ELITE: sprClass.spriteName = "frame_ELITE"; break;
				case PLAYERCARD_KIND.PLATINUM: sprClass.spriteName = "frame_PLATINUM"; break;
				case PLAYERCARD_KIND.LIMITED: sprClass.spriteName = "frame_LIMITED"; break;
				case PLAYERCARD_KIND.SUPERSTAR: sprClass.spriteName = "frame_SUPERSTAR"; break;
				default: sprClass.spriteName = "frame_BASIC"; break;
			}
		}

		sprClass.MakePixelPerfect();
	}

	/// <summary>
	/// First loads the photo from the bundle named after the file; if that yields no texture, a
	/// fixed fallback photo is loaded instead, and if that also fails the texture keeps whatever it
	/// showed before.
	/// </summary>
	private static void _SetPlayerPhoto(UITexture texPhoto, string szFileName, string szName)
	{
		if (null != texPhoto)
		{
			Texture2D tex2Phto = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_"+ szFileName, szName, false) as Texture2D;
			if (tex2Phto != null)
			{
				texPhoto.mainTexture = tex2Phto;
			}
			else
			{
				// 해당 이미지가 없는 경우..
				tex2Phto = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_PlayerPhoto_99999991", "Texture/PlayerPhoto/PlayerPhoto_99999991", false) as Texture2D;
				if (tex2Phto != null)
				{
					texPhoto.mainTexture = tex2Phto;
				}
			}
		}
	}

	/// <summary>
	/// Pitchers show their sub-position and all other players their main position, both turned into
	/// short text by Utility.GetCardPositionCompactName.
	/// </summary>
	private static void _SetPosition(UILabel labelPosition, BPLAYER_DEF_POSITION eMainPos, BPLAYER_SUB_POSITION eSubPos)
	{
		string szValue;
		// 투수인 경우에는 서브포지션으로 처리한다
		if (eMainPos == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			szValue = Utility.GetCardPositionCompactName((int)eSubPos);
		}
		else
		{
			szValue = Utility.GetCardPositionCompactName((int)eMainPos);
		}

		labelPosition.text = szValue;
	}

	/// <summary>
	/// LEGEND, LIMITED and SUPERSTAR share an outlined gradient from (1, 1, 0.4) to (1, 0.4, 0);
	/// PLATINUM and ELITE share one from white to (0.6, 0.6, 0.6); every other kind turns outline
	/// and gradient off, which clears styling left on a reused label.
	/// </summary>
	private static void _SetTextColor(UILabel nameObj, PLAYERCARD_KIND eKind)
	{
		switch (eKind)
		{
			case PLAYERCARD_KIND.LEGEND:
				nameObj.effectStyle = UILabel.Effect.Outline;
				nameObj.applyGradient = true;
				nameObj.gradientTop = new Color(1.0f,1.0f,0.4f);
				nameObj.gradientBottom = new Color(1.0f, 0.4f, 0.0f);
				break;
			case PLAYERCARD_KIND.PLATINUM:				
				nameObj.effectStyle = UILabel.Effect.Outline;
				nameObj.applyGradient = true;
				nameObj.gradientTop = new Color(1.0f, 1.0f, 1.0f);
				nameObj.gradientBottom = new Color(0.6f, 0.6f, 0.6f);
				break;
			case PLAYERCARD_KIND.LIMITED:				
				nameObj.effectStyle = UILabel.Effect.Outline;
				nameObj.applyGradient = true;
				nameObj.gradientTop = new Color(1.0f, 1.0f, 0.4f);
				nameObj.gradientBottom = new Color(1.0f, 0.4f, 0.0f);
				break;
			case PLAYERCARD_KIND.ELITE:				
				nameObj.effectStyle = UILabel.Effect.Outline;
				nameObj.applyGradient = true;
				nameObj.gradientTop = new Color(1.0f, 1.0f, 1.0f);
				nameObj.gradientBottom = new Color(0.6f, 0.6f, 0.6f);
				break;
			case PLAYERCARD_KIND.SUPERSTAR:				
				nameObj.effectStyle = UILabel.Effect.Outline;
				nameObj.applyGradient = true;
				nameObj.gradientTop = new Color(1.0f, 1.0f, 0.4f);
				nameObj.gradientBottom = new Color(1.0f, 0.4f, 0.0f);
				break;
			default:
				nameObj.effectStyle = UILabel.Effect.None;
				nameObj.applyGradient = false;
				break;
		}
	}

	/// <summary>
	/// All five effect children are hidden first and then at most one is shown for the matching
	/// kind, so BASIC, REGULAR, STAR and GOLDEN end with none visible and a reused widget never
	/// keeps an earlier card's effect.
	/// </summary>
	private static void _SetCardBackEffect(Transform tm, PLAYERCARD_KIND eKind)
	{
		Transform trFind = null;
		if (null != (trFind = tm.FindChild("Eff_Legend_BG")))
		{
			trFind.localScale = Vector3.zero;
		}

		if (null != (trFind = tm.FindChild("Eff_Platinum_BG")))
		{
			trFind.localScale = Vector3.zero;
		}

		if (null != (trFind = tm.FindChild("Eff_Limiterd_BG")))
		{
			trFind.localScale = Vector3.zero;
		}

		if (null != (trFind = tm.FindChild("Eff_Elite_BG")))
		{
			trFind.localScale = Vector3.zero;
		}

		if (null != (trFind = tm.FindChild("Eff_Superstar_BG")))
		{
			trFind.localScale = Vector3.zero;
		}
		
		switch (eKind)
		{
			case PLAYERCARD_KIND.LEGEND:
				if (null != (trFind = tm.FindChild("Eff_Legend_BG")))
				{
					trFind.localScale = Vector3.one;
				}		
				break;
			case PLAYERCARD_KIND.PLATINUM:
				if (null != (trFind = tm.FindChild("Eff_Platinum_BG")))
				{
					trFind.localScale = Vector3.one;
				}		
				break;
			case PLAYERCARD_KIND.LIMITED:
				if (null != (trFind = tm.FindChild("Eff_Limiterd_BG")))
				{
					trFind.localScale = Vector3.one;
				}
				break;
			case PLAYERCARD_KIND.ELITE:
				if (null != (trFind = tm.FindChild("Eff_Elite_BG")))
				{
					trFind.localScale = Vector3.one;
				}
				break;
			case PLAYERCARD_KIND.SUPERSTAR:
				if (null != (trFind = tm.FindChild("Eff_Superstar_BG")))
				{
					trFind.localScale = Vector3.one;
				}
				break;
		}
	}

}
