/*
 * Holds one player card's equipped skills and turns them into integer stat bonuses, kept in four
 * arrays: fixed and situational bonuses for the batter and the pitcher stat sets. Initialize must
 * run before any other call, because it binds the card, fills the empty slots and allocates the
 * arrays. CheckSkill clears all bonuses, asks each slot's skill which situation applies for a
 * team, and routes the answer through AcceptSkill. Fixed skills add to the card's own fixed array.
 * Situational skills either add to its own situational array or, through _CheckSkillTarget, reach
 * another player's manager via SetSkillStat. The getters then read fixed plus situational sums.
 */
using UnityEngine;

public class PlayerCardSkillManager
{
	/// <summary>
	/// The owning card, set by Initialize. Every write to the stat arrays branches on its IsBatter,
	/// so the arrays for the card's other role stay zero.
	/// </summary>
	PlayerCard m_PlayerCard;

	/// <summary>
	/// One entry per slot, sized by E_SKILL_SLOT.eSC_MAX.
	/// </summary>
	public PlayerCardSkill[]	m_Skill;
	/// <summary>
	/// Situational bonuses indexed by the batter or pitcher stat enums. Other cards' managers also
	/// add into these through SetSkillStat, so they do not hold only this card's own effects.
	/// </summary>
	public int[]				m_BatterStatSituation;
	public int[]				m_PitcherStatSituation;

	/// <summary>
	/// Bonuses from skills whose situation is fixed, filled by AcceptSkill or CheckFixedStatSkill.
	/// </summary>
	public int[]				m_BatterStatFixed;
	public int[]				m_PitcherStatFixed;

	public PlayerCardSkillManager()
	{
		// Only the slot array is made here; its entries stay null until Initialize fills them.
		if (m_Skill == null) 
		{
			m_Skill = new PlayerCardSkill[(int)E_SKILL_SLOT.eSC_MAX];
		}
	}

	/// <summary>
	/// Calling this again keeps the existing skill objects but replaces all four stat arrays with
	/// zeroed ones, which drops any bonuses already computed.
	/// </summary>
	public void Initialize(PlayerCard pCard)
	{
		m_PlayerCard = pCard;

		for (int i =0 ; i < (int) E_SKILL_SLOT.eSC_MAX ; i++)
		{
			if (m_Skill[i] == null)
			{
				m_Skill[i] = new PlayerCardSkill();
				m_Skill[i].Initialize(m_PlayerCard.GetCardID(), -1);
			}
		}

		m_BatterStatSituation = new int[(int)E_SKILL_STAT_BATTER.eSS_B_TOTAL];
		m_PitcherStatSituation = new int[(int)E_SKILL_STAT_PITCHER.eSS_P_TOTAL];

		m_BatterStatFixed = new int[(int)E_SKILL_STAT_BATTER.eSS_B_TOTAL];
		m_PitcherStatFixed = new int[(int)E_SKILL_STAT_PITCHER.eSS_P_TOTAL];
	}

	// 슬롯에 스킬 ID 셋팅
	public void	InitSkill(int nSlot, int nSkillID)
	{
		// Only indices past the end are rejected. The slot object must already exist, so
		// Initialize has to come first.
		if(nSlot >= m_Skill.Length)
		{
			Debug.LogError(string.Format("Skill Initialize Slot Over! {0}", nSlot));
			return;
		}

		m_Skill[nSlot].Initialize(m_PlayerCard.GetCardID(), nSkillID);
	}

	// 스킬 셋팅할 빈 슬롯 가져오기
	public bool	EnableSkillSlot(out int nSlot)
	{
		// Returns the lowest slot whose SkillID is 0. For example, IDs {12, 0, 0} give slot 1.
		// When no slot is 0, nSlot is -1 and the result is false.
		for (int i = 0 ; i < m_Skill.Length ; i++ )
		{
			if (m_Skill[i].SkillID == 0)
			{
				nSlot = i;
				return true;
			}
		}

		nSlot = -1;
		return false;
	}

	// 슬롯에 스킬 ID조회
	public int GetSkillID(int nSlot)
	{
		// An index past the end is logged and yields -1 instead of throwing.
		if(nSlot >= m_Skill.Length)
		{
			Debug.LogError(string.Format("Skill Slot Over! {0}", nSlot));
			return -1;
		}

		return m_Skill[nSlot].SkillID;
	}

	public void CheckSkill(TEAM_TYPE eTeam)
	{
		// All four arrays are cleared first so that repeated checks do not stack bonuses. This
		// also wipes bonuses that teammates pushed in through SetSkillStat, so this card's check
		// must run before theirs for those pushes to survive.
		System.Array.Clear(m_BatterStatFixed, 0, m_BatterStatFixed.Length);
		System.Array.Clear(m_PitcherStatFixed, 0, m_PitcherStatFixed.Length);

		System.Array.Clear(m_BatterStatSituation, 0, m_BatterStatSituation.Length);
		System.Array.Clear(m_PitcherStatSituation, 0, m_PitcherStatSituation.Length);


		for (int i = 0; i < m_Skill.Length ; i++)
		{
			// Each slot's CheckSKill decides, for the given team, whether its effect is none,
			// fixed or situational, and AcceptSkill applies it by slot index.
			AcceptSkill(i, m_Skill[i].CheckSKill(eTeam));
		}
	}

	/// <summary>
	/// Adds element by element onto the situational array of this card's role; other managers call
	/// it from _CheckSkillTarget. nStats must be at least as long as that array, because the loop
	/// runs to the array's length.
	/// </summary>
	public void	SetSkillStat(int[] nStats)
	{
		if(m_PlayerCard.IsBatter())
		{
			for (int i = 0; i < m_BatterStatSituation.Length ; i++)
			{
				m_BatterStatSituation[i] += nStats[i];
			}	

		}
		else
		{
			for (int i = 0; i < m_PitcherStatSituation.Length ; i++)
			{
				m_PitcherStatSituation[i] += nStats[i];
			}	
		}
	}

	// 장착된 스킬 반환
	public PlayerCardSkill GetEquipSkill(int nSlot)
	{
		// An index past the end is logged and yields null, so callers have to check the result.
		if(nSlot >= m_Skill.Length)
		{
			Debug.LogError(string.Format("Skill Slot Over! {0}", nSlot));
			return null;
		}

		return m_Skill[nSlot];
	}

	// 스킬 반영
	public void AcceptSkill(int nIndex, E_SKILL_SITUATION eSituation)
	{
		// A fixed effect adds only the skill's up stat, into the fixed array. A situational effect
		// applies the up stat and the down stat separately, skips either one whose type is -1, and
		// may land on this card or on a teammate.
		switch(eSituation)
		{
		case E_SKILL_SITUATION.eSS_NONE : break;
		case E_SKILL_SITUATION.eSS_FIXED :
			{	
				if(m_PlayerCard.IsBatter())
				{
					m_BatterStatFixed = _SetStatValue(m_BatterStatFixed, nIndex, true);
				}
				else
				{
					m_PitcherStatFixed = _SetStatValue(m_PitcherStatFixed, nIndex, false);
				}
			} 
			break;
		case E_SKILL_SITUATION.eSS_SITUATION :
			{
				if(m_Skill[nIndex].m_stSituation.nSituationUpStatType != -1)
					_CheckSkillTarget(nIndex, m_Skill[nIndex].m_stSituation.nSituationUpStatType, m_Skill[nIndex].m_stSituation.nSituationUpStatTargetPosition, m_PlayerCard.IsBatter());

				if(m_Skill[nIndex].m_stSituation.nSituationDownStatType != -1)
					_CheckSkillTarget(nIndex, m_Skill[nIndex].m_stSituation.nSituationDownStatType, m_Skill[nIndex].m_stSituation.nSituationDownStatTargetPosition, m_PlayerCard.IsBatter(), true);
			}
			break;
		}
	}


	/// <summary>
	/// Works like CheckSkill without the situation checks. After clearing everything, only slots
	/// with a real ID (neither 0 nor -1) and a stored fixed situation type contribute, so the
	/// situational bonuses stay zero.
	/// </summary>
	public void CheckFixedStatSkill()
	{
		System.Array.Clear(m_BatterStatFixed, 0, m_BatterStatFixed.Length);
		System.Array.Clear(m_PitcherStatFixed, 0, m_PitcherStatFixed.Length);

		System.Array.Clear(m_BatterStatSituation, 0, m_BatterStatSituation.Length);
		System.Array.Clear(m_PitcherStatSituation, 0, m_PitcherStatSituation.Length);


		for (int i = 0; i < m_Skill.Length ; i++)
		{
			if(m_Skill[i].SkillID == 0 || m_Skill[i].SkillID == -1 || m_Skill[i].m_stSituation.eSituationType != E_SKILL_SITUATION.eSS_FIXED)
				continue; 

			if(m_PlayerCard.IsBatter())
			{
				m_BatterStatFixed = _SetStatValue(m_BatterStatFixed, i, true);
			}
			else
			{
				m_PitcherStatFixed = _SetStatValue(m_PitcherStatFixed, i, false);
			}
		}

	}

	/// <summary>
	/// Converts a percentage into points of the card's base stat. Base stats come from promotion
	/// character data when it exists, otherwise from the player card table; if neither has the
	/// card, the result is 0. nType is read as a batter or a pitcher type depending on bBatter. The
	/// result is truncated toward zero: a base of 83 at rate 15 gives 12.45, returned as 12, and
	/// rate -15 gives -12.
	/// </summary>
	public int _CalcCardBaseStatus(int nType, int nRate, bool bBatter)
	{
		float fCalcValue = 0.0f;
		
		// 원본 Stat 검색
		BPlayerCardTBL table = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard stTable;
		
		bool bFind = true;

		PromotionCharacterData characterData = GlobalData.GetLevelManager().
				m_GameDataStorage.m_PromotionMgr.FindCardCharacter(false,m_PlayerCard.GetCardID(),
				Utility.CheckBattleModeMyTeam(m_PlayerCard.GetTeamID()));

		if (characterData!=null)
			stTable = characterData.GetPlayerCardTBLFromCharacterData();
		else if (!table.FindFromTBL(m_PlayerCard.GetCardID(), out stTable))
		{
			bFind = false;	
		}


		if (bFind)
		{
			if (bBatter)
			{
				// Condition has no base stat and yields 0. Run, defence, throw and stamina read
				// the shared common stats rather than batter-only fields.
				switch ((E_SKILL_STAT_BATTER) nType)
				{
				case E_SKILL_STAT_BATTER.eSS_B_LCONTACT :
					fCalcValue = stTable.m_StatBatter[(int)E_SKILL_BASESTAT_BATTER.eSS_B_BASE_LCONTACT] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_BATTER.eSS_B_RCONTACT :
					fCalcValue = stTable.m_StatBatter[(int)E_SKILL_BASESTAT_BATTER.eSS_B_BASE_RCONTACT] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_BATTER.eSS_B_POWER :
					fCalcValue = stTable.m_StatBatter[(int)E_SKILL_BASESTAT_BATTER.eSS_B_BASE_POWER] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_BATTER.eSS_B_RUN :
					fCalcValue = stTable.m_StatCommon[(int)E_SKILL_BASESTAT_COMMON.eSS_COMMON_BASE_SPEED] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_BATTER.eSS_B_DEFENCE :
					fCalcValue = stTable.m_StatCommon[(int)E_SKILL_BASESTAT_COMMON.eSS_COMMON_BASE_SENSE] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_BATTER.eSS_B_THROW :
					fCalcValue = stTable.m_StatCommon[(int)E_SKILL_BASESTAT_COMMON.eSS_COMMON_BASE_THROW] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_BATTER.eSS_B_STAMINA :
					fCalcValue = stTable.m_StatCommon[(int)E_SKILL_BASESTAT_COMMON.eSS_COMMON_BASE_STAMINA] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_BATTER.eSS_B_CONDITION :
					fCalcValue = 0.0f;
					break;
				}
			}
			else
			{
				// Power and condition yield 0. Control and speed come from dedicated pitcher
				// fields, and the remaining types come from the common stats.
				switch ((E_SKILL_STAT_PITCHER) nType)
				{
				case E_SKILL_STAT_PITCHER.eSS_P_POWER :
					fCalcValue = 0.0f;
					break;
				case E_SKILL_STAT_PITCHER.eSS_P_CONDITION :
					fCalcValue = 0.0f;
					break;
				case E_SKILL_STAT_PITCHER.eSS_P_CONTROL :
					fCalcValue = (float) stTable.m_PitcherControl * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_PITCHER.eSS_P_SPEED :
					fCalcValue = (float) stTable.m_PitcherSpeed * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_PITCHER.eSS_P_RECOVERY :
					fCalcValue = stTable.m_StatCommon[(int)E_SKILL_BASESTAT_COMMON.eSS_COMMON_BASE_RECOVER] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_PITCHER.eSS_P_MENTAL :
					fCalcValue = stTable.m_StatCommon[(int)E_SKILL_BASESTAT_COMMON.eSS_COMMON_BASE_MENTAL] * ((float) nRate/100.0f);
					break;
				case E_SKILL_STAT_PITCHER.eSS_P_STAMINA :
					fCalcValue = stTable.m_StatCommon[(int)E_SKILL_BASESTAT_COMMON.eSS_COMMON_BASE_STAMINA] * ((float) nRate/100.0f);
					break;
				}
			}
		}


		
		return (int) fCalcValue;
	}

	/// <summary>
	/// 스킬 스탯 값 반영; bDown takes the skill's down type and lowers that stat by its value.
	/// </summary>
	private int[] _SetStatValue(int[] nStat, int nIndex, bool bBatter, bool bDown = false)
	{
		// Selecting the down side negates the value, so the same addition further down lowers the
		// stat.
		BSkillSituation st = m_Skill[nIndex].m_stSituation;
		int nType = bDown ? st.nSituationDownStatType : st.nSituationUpStatType;
		int nValue = bDown ? -st.nSituationDownStatValue : st.nSituationUpStatValue;

		// A type beyond the array's length leaves the array unchanged apart from a log message;
		// both branches return the same result.
		if(nStat.Length <= nType)
		{
			if(m_Skill.Length <= nIndex)
			{
				Debug.Log("_SetStatValue m_Skill Index OutOfRange!");
				return nStat;
			}
			Debug.Log("_SetStatValue nStat Index OutOfRange!");
			return nStat;
		}
		
		// 고정 수치형
		if(bDown ? st.bSituationDownStatValueType : st.bSituationUpStatValueType)
		{
			// In flat mode the raw value is added, so an up value of 5 adds exactly 5 points.
			nStat[nType] += nValue;
		}
		// % 비율형
		else
		{
			// In percentage mode the value scales the base stat of this manager's own card, even
			// when the array belongs to a teammate. For example, a down value of 10 becomes -10,
			// and with a base of 70 it subtracts 7.
			nStat[nType] 
				+= _CalcCardBaseStatus(nType, 
					nValue, bBatter);

		}

		// The array is changed in place and returned, so the callers' reassignment keeps the same
		// reference.
		return nStat;
	}

	/// <summary>
	/// Routes one side of a situational skill, either up or down. Stat type 7 on a batter card, or
	/// 6 on a pitcher card, marks an effect aimed at a team member by defense position. Any other
	/// type goes into this card's own situational array.
	/// </summary>
	private void _CheckSkillTarget(int nIndex, int nStatType , int nTargetPos , bool bBatter, bool bDown = false)
	{
		bool bTeam = false;

		if(nStatType != 0)
		{
			if((bBatter && nStatType == 7) || (!bBatter && nStatType == 6))
			{
				bTeam = true;
			}
		}

		if(bTeam)
		{
			// A result of 0 stops the team effect; -1 selects the home side, and any other value
			// selects the visitor side.
			int nHome = GlobalData.m_PlayData.AIsimulator.IsHome(m_PlayerCard.GetTeamID());
			if(nHome == 0)
			{
				return;
			}
			
			AISimulationManager manager = GlobalData.m_PlayData.AIsimulator; 
			TEAM_TYPE eType = (nHome == -1 ? TEAM_TYPE.eTT_HOME : TEAM_TYPE.eTT_VISITOR);

			// Positions 2 to 9 are searched in the batter lineup, and 10 to 12 are compared with
			// the team's pitcher. Any other position applies nothing.
			switch(nTargetPos)
			{
			case 2 : 
			case 3 : 
			case 4 : 
			case 5 : 
			case 6 : 
			case 7 : 
			case 8 : 
			case 9 : 
				{
					AISimulationPlayer[] batterList = manager.m_Team[(int)eType].m_BatterLineup;

					for (int i = 0 ; i < batterList.Length ; i++ )
					{
						// Only the first lineup player at the target position receives the effect.
						if(batterList[i].GetPlayerCardInfo().GetCurrGameDefensePosition() == nTargetPos)
						{
							// A fresh zero array carries only this skill's delta, which the target
							// adds through SetSkillStat. The stat type is read against the batter
							// layout here, whatever this card's role.
							int [] nStat = new int [(int)E_SKILL_STAT_BATTER.eSS_B_TOTAL];
							nStat = _SetStatValue(nStat, nIndex, true, bDown);

							batterList[i].GetPlayerCardInfo().GetSkillManager().SetSkillStat(nStat);
							break;
						}
					}
				}
				break;
			case 10 : 
			case 11 : 
			case 12 : 
					// The pitcher is affected only when its current defense position matches the
					// target.
					if(manager.m_Team[(int)eType].m_Pitcher.GetPlayerCardInfo().GetCurrGameDefensePosition()== nTargetPos)
					{
					int [] nStat = new int [(int)E_SKILL_STAT_PITCHER.eSS_P_TOTAL];
						nStat = _SetStatValue(nStat, nIndex, false, bDown);
						
						manager.m_Team[(int)eType].m_Pitcher.GetPlayerCardInfo().GetSkillManager().SetSkillStat(nStat);
					}
				break;
			}	
		}
		else
		{
			if(m_PlayerCard.IsBatter())
			{
				m_BatterStatSituation = _SetStatValue(m_BatterStatSituation, nIndex, true, bDown);				
			}
			else
			{
				m_PitcherStatSituation = _SetStatValue(m_PitcherStatSituation, nIndex, false, bDown);				
			}
		}

		
	}

	// 스킬 스탯 결과 반환
	public int[] GetTotalAddSkillStat()
	{
		// 스킬 수치를 포함한 Total Stat
		int[] nStats = new int [11];

		// Fills eleven slots in a fixed order that mixes batter and pitcher getters. Getters for
		// the card's other role read arrays that stay zero, so slots 5 to 7 are 0 for a pitcher.
		// Slot 0 picks stamina by role, and slot 3 is forced to 0 for pitchers.
		nStats[0] = m_PlayerCard.IsBatter() ? GetSkillStat_B_Stamina() : GetSkillStat_P_Stamina();
		nStats[1] = GetSkillStat_P_Recovery();
		nStats[2] = GetSkillStat_B_Throw();
		nStats[3] = m_PlayerCard.IsBatter() ? GetSkillStat_B_Speed() : 0;

		nStats[4] = GetSkillStat_P_Mental();
		nStats[5] = GetSkillStat_B_LContact();
		nStats[6] = GetSkillStat_B_RContact();
		nStats[7] = GetSkillStat_B_Power();

		nStats[8] = GetSkillStat_P_Control();
		nStats[9] = GetSkillStat_P_Speed();

		nStats[10] = GetSkillStat_B_Defence();
		
		return nStats;
	}

	// 스킬 스탯 결과 반환
	public int[] GetTotalSkillStat()
	{
		int[] nStats;
		// Sums the fixed and situational bonus at each index for the card's role, so the result's
		// length follows that role's stat enum.
		if(m_PlayerCard.IsBatter())
		{
			nStats = new int[(int)E_SKILL_STAT_BATTER.eSS_B_TOTAL];
			for (int i = 0 ; i < nStats.Length ; i++)
			{
				nStats[i] = m_BatterStatFixed[i] + m_BatterStatSituation[i];
			}
		}
		else
		{
			nStats = new int[(int)E_SKILL_STAT_PITCHER.eSS_P_TOTAL];
			for (int i = 0 ; i < nStats.Length ; i++)
			{
				nStats[i] = m_PitcherStatFixed[i] + m_PitcherStatSituation[i];
			}
		}
		return nStats;
	}

	/// <summary>
	/// Each getter returns the fixed plus situational bonus of one stat. Values are only current
	/// after CheckSkill or CheckFixedStatSkill has run.
	/// </summary>
	public int GetSkillStat_B_LContact()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_LCONTACT] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_LCONTACT];
	}

	public int GetSkillStat_B_RContact()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_RCONTACT] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_RCONTACT];
	}

	public int GetSkillStat_B_Power()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_POWER] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_POWER];
	}

	public int GetSkillStat_B_Speed()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_RUN] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_RUN];
	}

	public int GetSkillStat_B_Defence()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_DEFENCE] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_DEFENCE];
	}

	public int GetSkillStat_B_Throw()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_THROW] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_THROW];
	}

	public int GetSkillStat_B_Stamina()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_STAMINA] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_STAMINA];
	}

	public int GetSkillStat_B_Condition()
	{
		return m_BatterStatFixed[(int)E_SKILL_STAT_BATTER.eSS_B_CONDITION] + m_BatterStatSituation[(int)E_SKILL_STAT_BATTER.eSS_B_CONDITION];
	}


	public int GetSkillStat_P_Control()
	{
		return m_PitcherStatFixed[(int)E_SKILL_STAT_PITCHER.eSS_P_CONTROL] + m_PitcherStatSituation[(int)E_SKILL_STAT_PITCHER.eSS_P_CONTROL];
	}

	public int GetSkillStat_P_Speed()
	{
		return m_PitcherStatFixed[(int)E_SKILL_STAT_PITCHER.eSS_P_SPEED] + m_PitcherStatSituation[(int)E_SKILL_STAT_PITCHER.eSS_P_SPEED];
	}

	public int GetSkillStat_P_Recovery()
	{
		return m_PitcherStatFixed[(int)E_SKILL_STAT_PITCHER.eSS_P_RECOVERY] + m_PitcherStatSituation[(int)E_SKILL_STAT_PITCHER.eSS_P_RECOVERY];
	}

	public int GetSkillStat_P_Mental()
	{
		return m_PitcherStatFixed[(int)E_SKILL_STAT_PITCHER.eSS_P_MENTAL] + m_PitcherStatSituation[(int)E_SKILL_STAT_PITCHER.eSS_P_MENTAL];
	}

	public int GetSkillStat_P_Power()
	{
		return m_PitcherStatFixed[(int)E_SKILL_STAT_PITCHER.eSS_P_POWER] + m_PitcherStatSituation[(int)E_SKILL_STAT_PITCHER.eSS_P_POWER];
	}

	public int GetSkillStat_P_Stamina()
	{
		return m_PitcherStatFixed[(int)E_SKILL_STAT_PITCHER.eSS_P_STAMINA] + m_PitcherStatSituation[(int)E_SKILL_STAT_PITCHER.eSS_P_STAMINA];
	}

	public int GetSkillStat_P_Condition()
	{
		return m_PitcherStatFixed[(int)E_SKILL_STAT_PITCHER.eSS_P_CONDITION] + m_PitcherStatSituation[(int)E_SKILL_STAT_PITCHER.eSS_P_CONDITION];
	}


}
