/*
 * Holds one promotion player's character record together with a PlayerCard built from it, and
 * turns that record into table rows, a network packet and a 3D model for the rest of the game.
 * Load prepares incoming data, stores it through Save without sending, then rebuilds the card;
 * Save with sending writes the record to the server. Each stat is the card's base value plus
 * added, item and skill bonuses, capped at 150. The grade derived from those stats is clamped by
 * UpdatePlayerCardGrade. Several builders read m_PromotionCard and m_nGrade, so BuildPlayerCard
 * and UpdatePlayerCardGrade should run again after the record changes.
 */
using UnityEngine;

/* 타자 투수 선택후 드레이프트, 선수 만들기, 컴펌빌드까지 넘어오는 캐릭터 상세 정보 */
public class PromotionCharacterData
{
	/// <summary>
	/// Replaced as a whole by BuildPlayerCard; its card ID keys the base stats in GetPlayerStat and
	/// the matching in IsPromotionCharacterCardUID and IsMyCharacterOrder.
	/// </summary>
	private PlayerCard				m_PromotionCard;
	/// <summary>
	/// Character record. Save swaps in the caller's object, while SetEquipItem and ResetItemStat
	/// edit its arrays in place.
	/// </summary>
	private S_PROMOTION_CHARACTER	m_Character;
	/// <summary>
	/// Model builder; BuildCharacter loads it from the record, and the confirm popup calls its own
	/// Save before BuildPlayerCard.
	/// </summary>
	public PromotionBuildCharacter	m_CreateCharacter;
	/// <summary>
	/// Starts at 1. Within this class only UpdatePlayerCardGrade recomputes it, and
	/// GetPlayerCardTBLFromCharacterData writes it into the card row's grade and kind.
	/// </summary>
	public int						m_nGrade;

	/// <summary>
	/// Read only by GetPlayerCardTBLFromCharacterData, where a fixed batter takes its stamina from
	/// the game common table.
	/// </summary>
	private bool					m_bFixed;

	/// <summary>
	/// Creates an empty record, an initialized build character and a placeholder card so the
	/// getters work before Load; the grade starts at 1.
	/// </summary>
	public PromotionCharacterData()
	{
		if (null == m_Character)
		{
			m_Character = new S_PROMOTION_CHARACTER();
		}

		if (null == m_CreateCharacter)
		{
			m_CreateCharacter = new PromotionBuildCharacter();
		}

		m_CreateCharacter.Initialize();

		if (null == m_PromotionCard)
		{
			m_PromotionCard = new PlayerCard();
		}

		m_nGrade = 1;
	}

	public bool IsFixed
	{
		get { return m_bFixed; }
		set { m_bFixed = value; }
	}

	#region IdolMaster Interface

	public S_PROMOTION_CHARACTER GetCurrentCharacterData()
	{
		return m_Character;
	}
	public bool IsBatter()
	{
		return m_Character.bBatter;
	}
	/// <summary>
	/// Batters are graded from six stats (both contacts, power, defence, throw, speed), pitchers
	/// from control, pitch speed, mental, recovery and the pitch value array. Each stat comes
	/// through GetPlayerStat, so it already includes item bonuses and is capped at 150.
	/// </summary>
	public int GetPlayerCardGrade()
	{
		if (m_Character.bBatter == true)
		{
			return Utility.CalcBatterStatus2Grade(GetPlayerStat(PLAYERCARD_ADD_STAT.B_LCONTACT),
													GetPlayerStat(PLAYERCARD_ADD_STAT.B_RCONTACT),
													GetPlayerStat(PLAYERCARD_ADD_STAT.B_POWER),
													GetPlayerStat(PLAYERCARD_ADD_STAT.B_DEFENCE),
													GetPlayerStat(PLAYERCARD_ADD_STAT.C_THROW),
													GetPlayerStat(PLAYERCARD_ADD_STAT.C_SPEED));
		}
		else
		{
			return Utility.CalcPitcherStatus2Grade(GetPlayerStat(PLAYERCARD_ADD_STAT.P_CONTROL),
													GetPlayerStat(PLAYERCARD_ADD_STAT.P_SPEED),
													GetPlayerStat(PLAYERCARD_ADD_STAT.C_MENTAL),
													GetPlayerStat(PLAYERCARD_ADD_STAT.C_RECOVERY),
													m_Character.btPitchValue);
		}
	}
	/// <summary>
	/// Recomputes m_nGrade and clamps it: the cap is 12 when the game common table's maximum card
	/// kind is PLATINUM and 15 otherwise, so a computed 14 under a PLATINUM limit is stored as 12.
	/// </summary>
	public void UpdatePlayerCardGrade()
	{
		// 제한등급 내에서만 놀아야 한다!
		m_nGrade = GetPlayerCardGrade();
		int nMaxGrade = 0;

		BGameCommonTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		PLAYERCARD_KIND eMaxKind = (PLAYERCARD_KIND)(int)tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE);
		if (eMaxKind == PLAYERCARD_KIND.PLATINUM)
		{
			nMaxGrade = 12;
		}
		else
		{
			nMaxGrade = 15;
		}

		// 제한등급보다 높다면 제한등급에 해당하는 갑으로 재계산한다.
		if (m_nGrade > nMaxGrade)
		{
			m_nGrade = nMaxGrade;
		}
	}
	/// <summary>
	/// Sum of the record's added stat, its item stat (left out when bExceptItemStat is set) and the
	/// card's skill bonus; e.g. 10 added, 5 from items and 3 from skills gives 18, or 13 with items
	/// excluded.
	/// </summary>
	public int GetTotalAddStat(PLAYERCARD_ADD_STAT eStat, bool bExceptItemStat = false)
	{
		if (bExceptItemStat)
		{
			return m_Character.nAddStat[(int)eStat] + m_PromotionCard.GetSkillAddStat(eStat);
		}
		else
		{
			return m_Character.nAddStat[(int)eStat] + m_Character.nAddItemStat[(int)eStat] + m_PromotionCard.GetSkillAddStat(eStat);
		}
	}
	/// <summary>
	/// Looks up the card's base values by its current card ID and adds GetTotalAddStat; stat types
	/// with no case here return 0. A new base info object is built on every call.
	/// </summary>
	public int GetPlayerStat(PLAYERCARD_ADD_STAT eStatType)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize(m_PromotionCard.GetCardID(), true);

		int result = 0;
		switch (eStatType)
		{
			case PLAYERCARD_ADD_STAT.B_LCONTACT: result = info.GetBatterContactL() + GetTotalAddStat(PLAYERCARD_ADD_STAT.B_LCONTACT); break; 
			case PLAYERCARD_ADD_STAT.B_RCONTACT: result = info.GetBatterContactR() + GetTotalAddStat(PLAYERCARD_ADD_STAT.B_RCONTACT); break; 
			case PLAYERCARD_ADD_STAT.B_POWER: result = info.GetBatterPower() + GetTotalAddStat(PLAYERCARD_ADD_STAT.B_POWER); break; 
			case PLAYERCARD_ADD_STAT.C_SPEED: result = info.GetCommonSpeed() + GetTotalAddStat(PLAYERCARD_ADD_STAT.C_SPEED); break; 
			case PLAYERCARD_ADD_STAT.C_THROW: result = info.GetCommonThrow() + GetTotalAddStat(PLAYERCARD_ADD_STAT.C_THROW); break; 
			case PLAYERCARD_ADD_STAT.B_DEFENCE: result = info.GetCommonDefence() + GetTotalAddStat(PLAYERCARD_ADD_STAT.B_DEFENCE); break; 
			case PLAYERCARD_ADD_STAT.P_CONTROL: result = (int)info.GetPitcherControl() + GetTotalAddStat(PLAYERCARD_ADD_STAT.P_CONTROL); break; 
			case PLAYERCARD_ADD_STAT.P_SPEED: result = (int)info.GetPitcherSpeed() + GetTotalAddStat(PLAYERCARD_ADD_STAT.P_SPEED); break; 
			case PLAYERCARD_ADD_STAT.C_STAMINA: result = info.GetCommonStamina() + GetTotalAddStat(PLAYERCARD_ADD_STAT.C_STAMINA); break; 
			case PLAYERCARD_ADD_STAT.C_RECOVERY: result = info.GetCommonRecovery() + GetTotalAddStat(PLAYERCARD_ADD_STAT.C_RECOVERY); break; 
			case PLAYERCARD_ADD_STAT.C_MENTAL: result = info.GetCommonMental() + GetTotalAddStat(PLAYERCARD_ADD_STAT.C_MENTAL); break; 
		}

		// Final stats are capped at 150: a base of 90 plus a 70 bonus gives 150, not 160.
		if (result > 150) result = 150;

		return result;
	}
	/// <summary>
	/// Any UID at or above the promotion base counts, which covers the base-plus-slot IDs
	/// BuildPlayerCard assigns.
	/// </summary>
	public bool IsPromotionCharacterPlayerUID(uint nPlayerUID)
	{
		return nPlayerUID >= GameRule.g_PromotionPlayerUID;
	}
	public bool IsPromotionCharacterCardUID(uint nCardUID)
	{
		return (m_PromotionCard != null && nCardUID == m_PromotionCard.GetCardID());
	}
	/// <summary>
	/// nSlot is always -1 on return. Returns false when the record is missing or its role differs;
	/// a pitcher matches any position, a batter only when the card's defense position equals
	/// nPosition.
	/// </summary>
	public bool IsHaveDefPosition(bool bBatter, int nPosition, out int nSlot)
	{
		nSlot = -1;


		bool bIsBatter = (m_Character != null && bBatter == m_Character.bBatter);
		if (false == bIsBatter)
		{
			return false;
		}

		// 투수면 슬롯은 가리지 않는다( 슬롯이 어떨지 알 수도 없지만 )
		if (false == bBatter)
		{
			return true;
		}

		return (m_PromotionCard != null && m_PromotionCard.GetDefensePosition() == nPosition);
	}
	public PlayerCard GetPlayerCard()
	{
		return m_PromotionCard;
	}
	/// <summary>
	/// Replaces the stored record with stData; only when bSendPacket is true does it then write the
	/// create-character packet.
	/// </summary>
	public void Save(S_PROMOTION_CHARACTER stData, bool bSendPacket = true)
	{
		if (null == m_Character)
		{
			m_Character = new S_PROMOTION_CHARACTER();
		}

		m_Character = stData;

		if (bSendPacket == true)
		{
			// 프로모션 선수 생성 후 플레이어 팩토리까지 서버에 보내준다.
			GlobalData.GetLevelManager().GetNetManager().Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_NEW_CHARACTER);
			// Field order after SerializeStart is the packet layout: slot, card ID, name,
			// position, hand, back number, body, shirt, pants, parts count, index/UID pairs, race,
			// motion and extra parts. The reader must expect the same order and widths. The card
			// ID is whatever m_PromotionCard holds at call time.
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nCurrSlot);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((int)m_PromotionCard.GetCardID());


			GlobalData.GetLevelManager().GetNetManager().Write.Serialize(m_Character.szName);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)m_Character.nPosition);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)m_Character.nHand);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)m_Character.nBackNumber);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize(m_Character.nBodyUID);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)m_Character.nShirtStyle);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)m_Character.nPantsStyle);
			// Parts go out as a byte count followed by each part's array index (a byte) and UID,
			// so the array length must fit in a byte.
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)m_Character.nPartsUID.Length);
			for (int i = 0; i < m_Character.nPartsUID.Length; ++i)
			{
				GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)i);
				GlobalData.GetLevelManager().GetNetManager().Write.Serialize(m_Character.nPartsUID[i]);
			}

			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((byte)m_Character.nRace);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((int)m_Character.nMotionUID);
			GlobalData.GetLevelManager().GetNetManager().Write.Serialize((int)m_Character.nExPartsUID);
			GlobalData.GetLevelManager().GetNetManager().Write.SerializeEnd();


			Debug.Log("Send Promotion CharacterData!");
		}
	}
	/// <summary>
	/// For batters the extra reverse part comes from the race table row: the left-hand UID when
	/// IsLeftHand returns 2, else the right-hand UID; a race missing from the table leaves the
	/// field unchanged. The record is then stored without sending and the card rebuilt, in that
	/// order because BuildPlayerCard reads the stored record.
	/// </summary>
	public void Load(S_PROMOTION_CHARACTER stData)
	{
		// 여기서 데이터 정리하자.
		// 타자 특수 파츠는 동종족의 좌
		if (stData.bBatter == true)
		{
			BPromotionCreateRaceTBL raceTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_RACE_TBL) as BPromotionCreateRaceTBL;
			BPromotionCreateRace raceInfo;
			if (raceTBL.FindFromTBL(stData.nRace, out raceInfo) == true)
			{
				if (IsLeftHand(stData.bBatter, stData.nHand) == 2)
				{
					stData.nExPartsReverseUID = raceInfo.nHandLeftUID;
				}
				else
				{
					stData.nExPartsReverseUID = raceInfo.nHandRightUID;
				}
			}
		}

		Save(stData, false);

		BuildPlayerCard();
	}

	public void BuildPlayerCard()
	{
		// 생성된 데이터 빌드 캐릭터.
		int[] itemList = new int[4];
		// Four empty item slots, passed to whichever card is built below.
		for (int i = 0; i < itemList.Length; ++i)
		{
			itemList[i] = 0;
		}

		// With no record the previous card is kept. Batters use the record's position for both
		// position arguments, while pitchers always get the pitcher position. Player and card IDs
		// are the promotion bases plus the record's slot, so slot 1 gives base + 1 for both.
		if (m_Character != null)
		{
			if (m_Character.bBatter == true)
			{
				m_PromotionCard = GameRule.BuildNewPlayerCard((int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID, // 팀UID, 
																GameRule.g_PromotionPlayerUID + m_Character.nSlot, // player id
																GameRule.g_PromotionPlayerCardUID + m_Character.nSlot, // card id
																(BPLAYER_DEF_POSITION)m_Character.nPosition,
																(BPLAYER_DEF_POSITION)m_Character.nPosition,
																1,
																itemList
																);
			}
			else
			{
				m_PromotionCard = GameRule.BuildNewPlayerCard((int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID,
																GameRule.g_PromotionPlayerUID + m_Character.nSlot, // player id
																GameRule.g_PromotionPlayerCardUID + m_Character.nSlot, // card id
																BPLAYER_DEF_POSITION.eBPDP_PITCHER, 
																BPLAYER_DEF_POSITION.eBPDP_PITCHER,
																0,
																itemList
																);
			}
		}
	}

	/// <summary>
	/// The build character is loaded from the current record first, so model parts set by
	/// SetEquipItem appear only after this call.
	/// </summary>
	public void BuildCharacter(GameObject goBase, PLAYER_EQUIP_TYPE eType)
	{
		m_CreateCharacter.Load(m_Character);
		m_CreateCharacter.BuildCharacter(goBase, eType);
	}
	/// <summary>
	/// Batters match when the attacking team's current batter, or with bHDLPlay the HDL scene's
	/// hitter, has this card's ID. Pitchers match against the defending team's pitcher, the defence
	/// being whichever of home and visitor is not attacking.
	/// </summary>
	public bool IsMyCharacterOrder(bool bHDLPlay = false)
	{
		AISimulationManager simulationMgr = GlobalData.m_PlayData.AIsimulator;
		TEAM_TYPE eAtkTeam		= simulationMgr.GetCurrentAtkTeam();
		TEAM_TYPE eDeffTeam		= ((eAtkTeam == TEAM_TYPE.eTT_HOME) ? TEAM_TYPE.eTT_VISITOR : TEAM_TYPE.eTT_HOME);

		if (m_Character.bBatter == true)
		{
			AISimulationPlayer aiSimulationPlayer = simulationMgr.m_Team[(int)eAtkTeam].GetCurrBatter();
			
			if (bHDLPlay == true)
			{
				// In HDL play the hitter comes from the scene's AI player manager rather than the
				// simulation team.
				HDLSceneManager comp = (HDLSceneManager)GlobalData.GetGameManager();
				if (null != comp)
				{
					AIPlayer aiPlayer = comp.m_AIPlayerManager.GetHitter();
					if (null != aiPlayer && aiPlayer.GetCardID() == m_PromotionCard.GetCardID())
					{
						return true;
					}
				}
			}
			else
			{
				if (null != aiSimulationPlayer && m_PromotionCard.GetCardID() == aiSimulationPlayer.GetPlayerCardInfo().GetCardID())
				{
					return true;
				}
			}
		}
		else
		{
			AISimulationPlayer aiSimulationPlayer = simulationMgr.m_Team[(int)eDeffTeam].m_Pitcher;
			if (null != aiSimulationPlayer && m_PromotionCard.GetCardID() == aiSimulationPlayer.GetPlayerCardInfo().GetCardID())
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Must run before equipment is applied again: SetEquipItem adds item stats with +=, so
	/// applying the same list twice doubles them, and a +5 power item would count as +10.
	/// </summary>
	public void ResetItemStat()
	{
		for (int i = 0; i < m_Character.nAddItemStat.Length; ++i)
		{
			m_Character.nAddItemStat[i] = 0;
		}
	}

	// 스텟변경작업 - 스텟 분리
	public void SetEquipItem(int[] nEquipItem)
	{
		// Item IDs not found in the table are skipped. Each item first sets one model slot by its
		// effect category, then adds every promotion stat it carries into the item stats; a later
		// item in the list overwrites an earlier one in the same slot.
		BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		for (int i = 0; i < nEquipItem.Length; ++i)
		{
			ItemInfo itemInfo;
			if (itemTBL.FindFromTBL((uint)nEquipItem[i], out itemInfo) == true)
			{
				switch (itemInfo.EffectCategory)
				{
					// 캐릭터 공통
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_FACE:		// 스트로크 존 : 나중에 약속된 스트로크존 벨류가 0이상으로 바뀔수 있다.
						m_Character.nPartsUID[(int)PARTS_TYPE.CHR_FACE] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_GLASS:		// 안경
						m_Character.nPartsUID[(int)PARTS_TYPE.B_EYE_GLASS] = itemInfo.EffectValue;
						break;
					
					// 투수
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_SHOES:	// 신발
						m_Character.nPartsUID[(int)PARTS_TYPE.CHR_SHOES] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_FOOT_GUARD:
						m_Character.nPartsUID[(int)PARTS_TYPE.P_FOOT_GUARD_R] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_FOOT_GUARD:
						m_Character.nPartsUID[(int)PARTS_TYPE.P_FOOT_GUARD_L] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ELBOW_GUARD:
						m_Character.nPartsUID[(int)PARTS_TYPE.P_ELBOW_GUARD_R] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ELBOW_GUARD:
						m_Character.nPartsUID[(int)PARTS_TYPE.P_ELBOW_GUARD_L] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_ARM_GUARD:
						m_Character.nPartsUID[(int)PARTS_TYPE.P_ARM_GUARD_R] = itemInfo.EffectValue;			
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_ARM_GUARD:
						m_Character.nPartsUID[(int)PARTS_TYPE.P_ARM_GUARD_L] = itemInfo.EffectValue;
						break;

					// 타자
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT:
						m_Character.nPartsUID[(int)PARTS_TYPE.R_BAT] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT:
						m_Character.nPartsUID[(int)PARTS_TYPE.L_BAT] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_BAT_GLOVE:
						m_Character.nPartsUID[(int)PARTS_TYPE.B_HAND_GLOVE_R] = itemInfo.EffectValue;
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_BAT_GLOVE:
						m_Character.nPartsUID[(int)PARTS_TYPE.B_HAND_GLOVE_L] = itemInfo.EffectValue;
						break;

					// 공통
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION:
					// Both motion categories take the motion from the player table row named by
					// the effect value; only a pitcher motion also copies that row's pitcher hand
					// into the record.
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_BATTER_MOTION:
						BPlayerTBL playerTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
						BPlayer playerData;
						if (playerTBL.FindFromTBL(itemInfo.EffectValue, out playerData))
						{
							m_Character.nMotionUID = playerData.m_PartsUID;
						}

						// 임시 코드 : 투, 타 장비 동시에 달고 있을 가능성을 고려한다.
						if (playerData != null && itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION)
						{
							m_Character.nHand = (int)playerData.m_PitcherHand;
						}
						break;
					// For a batter both glove categories write the single extra part field, so the
					// later glove in the list wins; a pitcher gets separate left and right glove
					// parts.
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_R_GLOVE:
						if (m_Character.bBatter == true)
						{
							m_Character.nExPartsUID = itemInfo.EffectValue;
						}
						else
						{
							m_Character.nPartsUID[(int)PARTS_TYPE.P_HAND_GLOVE_R] = itemInfo.EffectValue;
						}
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PARTS_L_GLOVE:
						if (m_Character.bBatter == true)
						{
							m_Character.nExPartsUID = itemInfo.EffectValue;
						}
						else
						{
							m_Character.nPartsUID[(int)PARTS_TYPE.P_HAND_GLOVE_L] = itemInfo.EffectValue;
						}
						break;
					// 장비 : 스텟 관련 타입도 있지만 무시 한다.
				}

				// 추가 스텟
				for (int n = 0; n < itemInfo.arrStat.Length; ++n)
				{
					// Stat categories other than the promotion stats listed here add nothing.
					switch (itemInfo.arrStat[n].StatCategory)
					{
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_L_CONTACT: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.B_LCONTACT] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_R_CONTACT: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.B_RCONTACT] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_POWER: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.B_POWER] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_SPEED: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.C_SPEED] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_THROW: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.C_THROW] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_DEFENCE: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.B_DEFENCE] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_CONTROL: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.P_CONTROL] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_P_SPEED: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.P_SPEED] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_STAMINA: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.C_STAMINA] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_MENTAL: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.C_MENTAL] += itemInfo.arrStat[n].StatValue; break;
						case ItemStat.E_STAT_CATEGORY.E_PROMOTION_RECOVERY: m_Character.nAddItemStat[(int)PLAYERCARD_ADD_STAT.C_RECOVERY] += itemInfo.arrStat[n].StatValue; break;
					}
				}
			}
		}	
	}

	/// <summary>
	/// Returns null when the record's motion UID is not in the parts table. Motion and form fields
	/// come from that row; body, shirt and pants come from the record, while UID, name texture and
	/// cap colour are fixed.
	/// </summary>
	public BPlayerParts GetPlayerPartsTBLFromCharacterData()
	{
		BPlayerPartsTBL partsTBL  = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partsData = new BPlayerParts();
		BPlayerParts refPartsData;
		if (partsTBL.FindFromTBL(m_Character.nMotionUID, out refPartsData) == true)
		{
			partsData.m_UID					= 0;
			partsData.m_BodyType			= m_Character.nBodyUID;
			partsData.m_MotionFileNmae		= refPartsData.m_MotionFileNmae;
			partsData.m_FormHit				= refPartsData.m_FormHit;
			partsData.m_FormHit2			= refPartsData.m_FormHit2;
			partsData.m_FormThrow			= refPartsData.m_FormThrow;
			// The defence form follows the throwing side, so the hand is checked with the character's own hand numbering.
			partsData.m_FormDefence			= IsLeftHand(m_Character.bBatter, m_Character.nHand) == 2 ? (byte)GameRule.E_PLAY_CHAR_HD_ID.BTH_ID_FD_MOTION_LEFT : (byte)GameRule.E_PLAY_CHAR_HD_ID.BTH_ID_FD_MOTION_RIGHT;
			partsData.m_PartsNameTexture	= "Btexture/NAM99999";
			partsData.m_bShirtsStyle		= (byte)m_Character.nShirtStyle;
			partsData.m_bPantsStyle			= (byte)m_Character.nPantsStyle;
			partsData.m_bCapStyle			= (byte)GameRule.E_PLAY_CHAR_CAP_COLOR.BTCAP_RED;
		}
		else
		{
			return null;
		}

		return partsData;
	}
	/// <summary>
	/// Every position starts at -1 and only positive record values are copied, so a 0 entry stays
	/// -1; the record's array must not be longer than m_Position.
	/// </summary>
	public BPlayerPosition GetPlayerPositionTBLFromCharacterData()
	{
		BPlayerPosition data = new BPlayerPosition();

		for (int i = 0; i < data.m_Position.Length; ++i)
		{
			data.m_Position[i] = -1;
		}

		for (int i = 0; i < m_Character.btPositionValue.Length; ++i)
		{
			if (m_Character.btPositionValue[i] > 0)
			{
				data.m_Position[i] = m_Character.btPositionValue[i];
			}
		}

		return data;
	}
	/// <summary>
	/// Returns null after a log line when no base card exists for the slot's card ID. Otherwise it
	/// copies that card and sets grade and kind from m_nGrade, so call UpdatePlayerCardGrade first
	/// for a current grade. It then overwrites base stats with the promotion stat row for position,
	/// hand class and body type.
	/// </summary>
	public BPlayerCard GetPlayerCardTBLFromCharacterData()
	{
		// player card uid 만들기 : 투, 타인 별로 아이디가 다르다.
		uint cardID = (uint)(GameRule.g_PromotionPlayerCardUID + m_Character.nSlot);

		// 기본값이 될 카드( PlayerCardBase.xxx ) 
		BPlayerCardTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

		BPlayerCard refCard;
		if (tbl.FindFromTBL(cardID, out refCard) == true)
		{
			BPlayerCard playerCardData = new BPlayerCard();

			playerCardData.m_UID					= cardID;
			playerCardData.m_Kind					= (uint)(int)Utility.GetGrade2Kind(m_nGrade);	// grade -> kind
			playerCardData.m_Grade					= (uint)m_nGrade;
			playerCardData.m_PlayerUID				= (uint)(GameRule.g_PromotionPlayerUID + m_Character.nSlot);	// player uid

			// 사진
			playerCardData.m_PhotoFileName			= refCard.m_PhotoFileName;

			// common
			for (int i = 0; i < (int)BPLAYERCARD_STAT_COMMON.eBPSC_MAX; ++i)
			{
				playerCardData.m_StatCommon[i] = refCard.m_StatCommon[i];
			}

			// batter
			for (int i = 0; i < (int)BPLAYERCARD_STAT_BATTER.eBPSB_MAX; ++i)
			{
				playerCardData.m_StatBatter[i] = refCard.m_StatBatter[i];
			}

			// pitcher
			for (int i = 0; i < (int)BPLAYERCARD_PITCHER_PITCH.eBPPT_MAX; ++i)
			{
				playerCardData.m_PitcherPitch[i] = refCard.m_PitcherPitch[i];
			}

			// pitcher pitch skill value
			for (int i = 0; i < (int)BPLAYERCARD_PITCHER_PITCH.eBPPT_MAX; ++i)
			{
				playerCardData.m_PitchValue[i] = refCard.m_PitchValue[i];
			}

			playerCardData.m_HitParamUID			= refCard.m_HitParamUID;
			playerCardData.m_PitcherControl			= refCard.m_PitcherControl;
			playerCardData.m_PitcherSpeed			= refCard.m_PitcherSpeed;
			playerCardData.m_szPlayerCardIcon		= refCard.m_szPlayerCardIcon;
			playerCardData.m_MixTryCount			= refCard.m_MixTryCount;
			playerCardData.m_PlayerUniqueValue		= refCard.m_PlayerUniqueValue;

			// 파츠 테이블에서 손이 우타, 양타 인 경우 2개의 파츠에서 뒤져서 얻어오면 된다( 이미 들어있는 데이터로 사용 )
			int nPromotionHand = 0;
			// Hand class for the stat lookup: batter codes 0 and 2, which bat right according to
			// the confirm popup labels, give 4 and other batter codes give 3. Pitcher codes 0 to
			// 2, which throw right, give 2, and codes 3 to 5 give 1.
			if (m_Character.bBatter == true)
			{
				if (m_Character.nHand == 0 || m_Character.nHand == 2) // 우투 우타, 좌투 우타
				{
					nPromotionHand = 4;
				}
				else
				{
					nPromotionHand = 3;
				}
			}
			else
			{
				if (m_Character.nHand == 0 || m_Character.nHand == 1 || m_Character.nHand == 2) // 우투인 경우
				{
					nPromotionHand = 2;
				}
				else
				{
					nPromotionHand = 1;
				}
			}
			
			BPromotionBaseStat statInfo;
			BPromotionBaseStatTBL statTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_CREATE_STAT_TBL) as BPromotionBaseStatTBL;
			if (statTBL.FindFromTBL(m_Character.nPosition, (E_PROMOTION_HAND)nPromotionHand, (E_BODY_TYPE)m_Character.nBodyUID, out statInfo) == true) // 파츠유아이디랑 바디타입이 같다!!
			{
				playerCardData.m_PitcherSpeed					= (uint)statInfo.GetPitcherStat(E_PROMOTION_STAT_PITCHER.Speed);
				playerCardData.m_PitcherControl					= (uint)statInfo.GetPitcherStat(E_PROMOTION_STAT_PITCHER.Control);

				// The stat row's values are spread across the card arrays: run, defence and throw
				// come from its batter columns, and stamina, recovery and mental from its pitcher
				// columns.
				playerCardData.m_StatCommon[(int)BPLAYERCARD_STAT_COMMON.eBPSC_RUN]		= statInfo.GetBatterStat(E_PROMOTION_STAT_BATTER.Run);
				playerCardData.m_StatCommon[(int)BPLAYERCARD_STAT_COMMON.eBPSC_ST]		= statInfo.GetPitcherStat(E_PROMOTION_STAT_PITCHER.Stamina);
				playerCardData.m_StatCommon[(int)BPLAYERCARD_STAT_COMMON.eBPSC_DEFENSE]	= statInfo.GetBatterStat(E_PROMOTION_STAT_BATTER.Defence);
				playerCardData.m_StatCommon[(int)BPLAYERCARD_STAT_COMMON.eBPSC_THROW]	= statInfo.GetBatterStat(E_PROMOTION_STAT_BATTER.Throw);
				playerCardData.m_StatCommon[(int)BPLAYERCARD_STAT_COMMON.eBPSC_CT]		= statInfo.GetPitcherStat(E_PROMOTION_STAT_PITCHER.Recovery);
				playerCardData.m_StatCommon[(int)BPLAYERCARD_STAT_COMMON.eBPSC_MT]		= statInfo.GetPitcherStat(E_PROMOTION_STAT_PITCHER.Mental);
				
				playerCardData.m_StatBatter[(int)BPLAYERCARD_STAT_BATTER.eBPSB_LC]		= statInfo.GetBatterStat(E_PROMOTION_STAT_BATTER.L_Contact);
				playerCardData.m_StatBatter[(int)BPLAYERCARD_STAT_BATTER.eBPSB_RC]		= statInfo.GetBatterStat(E_PROMOTION_STAT_BATTER.R_Contact);
				playerCardData.m_StatBatter[(int)BPLAYERCARD_STAT_BATTER.eBPSB_POWER]	= statInfo.GetBatterStat(E_PROMOTION_STAT_BATTER.Power);

				// 성장형 타자는 성장 타자 스텟에 차이가 있다.
				if (m_Character.bBatter == true && IsFixed == true)
				{
					// For a fixed batter, the stamina taken from the stat row is replaced by the
					// batter stamina value in the game common table.
					BGameCommonTBL tableGameCommon = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
					playerCardData.m_StatCommon[(int)BPLAYERCARD_STAT_COMMON.eBPSC_ST] = (int)tableGameCommon.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PROMOTION_STAMINA_BATTER);
				}
			}

			// 투수는 구종 설정을 하면 바뀔수 있음, 타자는 포메이션에 따라 바뀔 수 있음.
			if (m_Character.bBatter == false)
			{
				// Batters keep the pitch data copied from the base card. For pitchers, pitches are
				// looked up by pitching type nHand + 1 and pitch key i + 1. A slot keeps its type
				// and value only when its value is positive and the key exists; otherwise both
				// become -1. E.g. btPitchValue[0] = 3 with key 1 present stores that pitch's UID
				// and 3.
				BPlayerStatePitcherPitchTBL pitchTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
				System.Collections.Generic.Dictionary<int, BPlayerStatePitcherPitch> outDict = null;
				pitchTBL.FindFromTBLByPitchingType((byte)(m_Character.nHand+1), out outDict);
				for (int i = 0; i < m_Character.btPitchValue.Length; ++i)
				{
					if (m_Character.btPitchValue[i] > 0)
					{
						BPlayerStatePitcherPitch outData = null;
						if (true == outDict.TryGetValue(i+1, out outData))
						{
							playerCardData.m_PitcherPitch[i] = (int)outData.m_UID;
							playerCardData.m_PitchValue[i] = m_Character.btPitchValue[i];
						}
						else
						{
							playerCardData.m_PitcherPitch[i] = -1;
							playerCardData.m_PitchValue[i] = -1;
						}
					}
					else
					{
						playerCardData.m_PitcherPitch[i] = -1;
						playerCardData.m_PitchValue[i] = -1;
					}
				}
			}

			return playerCardData;
		}
		else
		{
			Debug.Log("Not Found BPlayerCardTBL Promotion Default Data!");
		}

		return null;
	}
	/// <summary>
	/// The main position comes from the current card, so BuildPlayerCard must have run for the
	/// present record; the report UIDs are fixed defaults.
	/// </summary>
	public BPlayer GetPlayerTBLFromCharacterData()
	{
		BPlayer playerData = new BPlayer();

		playerData.m_UID					= (uint)(GameRule.g_PromotionPlayerUID + m_Character.nSlot);
		playerData.m_Year					= 2015;
		playerData.m_TeamNo					= (ushort)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		playerData.m_BackNo					= (byte)m_Character.nBackNumber;
		playerData.m_Name					= m_Character.szName;
		playerData.m_Player_Foreigner		= 0;
		playerData.m_ReportBatterUID		= 95000001; // 타자임포트 유아이디 -> LoadInitScene 에서 Default 데이터로 강제 넣어줌
		playerData.m_ReportPitcherUID		= 96000001; // 투수임포트 유아이디 -> LoadInitScene 에서 Default 데이터로 강제 넣어줌
		playerData.m_MainPosition			= (BPLAYER_DEF_POSITION)m_PromotionCard.GetCurrGameDefensePosition();
		playerData.m_Age					= 20;

		if (m_Character.bBatter == false)
		{
			playerData.m_SubPosition		= BPLAYER_SUB_POSITION.eBPP_SPITCHER;
		}

		// The stored code is the batting hand for batters and the pitching form for pitchers; the
		// other hand is derived through IsLeftHand and is left when it returns 2.
		if (m_Character.bBatter == true)
		{
			playerData.m_Hand				= (BPLAYER_HAND)m_Character.nHand;
			playerData.m_PitcherHand		= (BPLAYER_PITCHER_HAND)((IsLeftHand(m_Character.bBatter, m_Character.nHand) == 2) ? (int)BPLAYER_PITCHER_HAND.eBPPH_LEFT : (int)BPLAYER_PITCHER_HAND.eBPPH_RIGHT);
		}
		else
		{
			playerData.m_Hand				= (BPLAYER_HAND)((IsLeftHand(m_Character.bBatter, m_Character.nHand) == 2) ? (int)BPLAYER_HAND.eBPH_LEFT : (int)BPLAYER_HAND.eBPH_RIGHT);
			playerData.m_PitcherHand		= (BPLAYER_PITCHER_HAND)m_Character.nHand;
		}
		return playerData;
	}
	/// <summary>
	/// Returns the left formation ID for codes that throw left and the right one otherwise: batter
	/// codes 2, 3 and 5, pitcher codes 3, 4 and 5. Codes outside 0 to 5 count as right.
	/// </summary>
	public int IsLeftHand(bool bBatter, int nHand)
	{
		// 포메이션는 타자 투수에 따라 다르다
		if (bBatter == true)
		{
			switch (nHand)
			{
				case 2:
				case 3:
				case 5: return (int)E_PLAY_CHAR_FM_ID.BTF_ID_LEFT; // 좌투
			}
		}
		else // 투구 동작은 오버스로우, 사이드, 언더가 있어서 결과가 다르다
		{
			switch (nHand)
			{
				case 3:
				case 4:
				case 5: return (int)E_PLAY_CHAR_FM_ID.BTF_ID_LEFT; // 좌투
			}
		}

		return (int)E_PLAY_CHAR_FM_ID.BTF_ID_RIGHT;
	}
	#endregion
}
