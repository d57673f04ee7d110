/*
 * Holds one player card's identity, lineup slots, condition, stamina, enchant and experience
 * values, stat bonuses and three record sets, and derives game-facing numbers from them. Base
 * stats are looked up through BPlayerCardBaseInfo by card ID on every call, then raised by
 * team-deck step counts through a stepwise loop capped at 150. Condition goes through an equipment
 * bonus from GlobalData, and several methods branch on GlobalData.m_PlayData.mode. SetCardInfo and
 * SetCardInfoGame copy another card but share its condition, stamina, position and skill manager
 * objects, so changes through either card show in both until Clear replaces them.
 */
using UnityEngine;
using System;

public class PlayerCard
{
	/// <summary>
	/// Stays -1 until Init(...) or a copy sets it; IsBatter treats types 2 and 4 as non-batters.
	/// </summary>
	private  int m_CardType = -1;
	private  uint m_UniqueID;
	private  uint m_CardID;
	private  uint m_PlayerID;
	private  uint m_TeamID;
	private  int m_BattingOrder;
	private int m_CurrGameBattingOrder;
	/// <summary>
	/// Lineup position, -1 after construction, Init() and Clear(); IsBatter reads this field, not
	/// the current-game position.
	/// </summary>
	private  int m_Position = -1;
	private	 BPLAYER_SUB_POSITION	m_PitcherSlot	= BPLAYER_SUB_POSITION.eBPDP_NONE;
	/// <summary>
	/// Kept apart from m_Position; Init(...) seeds it from the same value, and SetCardInfo may
	/// share this object with another card.
	/// </summary>
	private  PlayerPosition m_CurrGamePosition = new PlayerPosition();
	private  int m_CurrentEnchant;
	private int m_CurrentExtraEnchant;
	private  int m_AccruedEnchant;
	private  float m_CurrentExp;
	private  float m_MaxExp;
	/// <summary>
	/// Read by GetGameCondition in Battle and Challenge modes; m_Condition is read in every other
	/// mode.
	/// </summary>
	private PlayerCondition m_ExCondition = new PlayerCondition();
	/// <summary>
	/// Every stamina accessor, the League-named ones included, reads and writes this object, so
	/// both method families see the same current, max and before values.
	/// </summary>
	private PlayerStamina m_ExStamina = new PlayerStamina();
	/// <summary>
	/// Eleven slots indexed by casting PLAYERCARD_ADD_STAT; the copy and reset loops assume this
	/// same count.
	/// </summary>
	private int[] m_AddStatus = new int[11];
	private PlayerCondition m_Condition = new PlayerCondition();
	/// <summary>
	/// Set by Init(...), replaced by Clear and read by SetBeforeConditionStamina; no stamina
	/// accessor here touches it.
	/// </summary>
	private PlayerStamina m_LeagueStamina = new PlayerStamina();

	private int[] m_TeamDeckAddStatus = new int[11];
	private PlayerRecord m_TotalRecord = new PlayerRecord();
	private PlayerRecord m_MonthRecord = new PlayerRecord();
	private PlayerRecord m_TodayRecord = new PlayerRecord();
	private int m_CurrentThrowCount;
	/// <summary>
	/// A count of bonus steps, not a flat amount: GetBatterPosValue and GetBatterPositionStat add
	/// 10 or 5 per step.
	/// </summary>
	private int m_PositionStatAddValueTeamDeck;
	/// <summary>
	/// Step count for GetPitcherPitchValue, applied the same stepwise way.
	/// </summary>
	private int m_PitchStatAddValueTeamDeck;
	private int m_PositionStatAddValueSkill;
	private int m_PitchStatAddValueSkill;
	/// <summary>
	/// Null until Init, GetSkillManager or a SetCardInfo copy assigns it; while null,
	/// GetSkillAddStat yields 0.
	/// </summary>
	private PlayerCardSkillManager m_SkillMgr;
	//====================================================================
	// 생성자
	public PlayerCard()
	{  }


	//! 초기화한다.
	public void Init( uint UID, uint cardID, uint playerID, uint teamID, int cardType, int battingOrder, int position, int condition, int stamina, float maxExp  )
	{
		// Sets identity, both positions, both conditions and both stamina objects, but leaves
		// enchant, experience, records and bonus arrays as they were.
		m_UniqueID = UID;
		m_CardID = cardID;
		m_PlayerID = playerID;
		m_TeamID = teamID;
		m_CardType = cardType;
		m_BattingOrder = battingOrder;
		m_Position = position;
		m_CurrGamePosition.m_Position = position;
		// Current and before both take the starting condition, so no change shows until a game
		// updates one of them.
		m_Condition.m_Currnt = condition;
		m_Condition.m_Before = condition;
		m_ExCondition.m_Currnt = condition;
		m_ExCondition.m_Before = condition;
		// Max, current and before all start at the given stamina, so the card begins at full
		// stamina.
		m_LeagueStamina.m_max = stamina;
		m_LeagueStamina.m_Current = stamina;
		m_LeagueStamina.m_Before = stamina;
		m_ExStamina.m_max = stamina;
		m_ExStamina.m_Current = stamina;
		m_ExStamina.m_Before = stamina;
		m_MaxExp = maxExp;

		// A new manager replaces any earlier or shared one, and Initialize receives this card.
		m_SkillMgr = new PlayerCardSkillManager();
		m_SkillMgr.Initialize(this);
	}

	//! 초기화한다.
	public void Init()
	{
		// Resets ids, order, enchant, experience, throw count, bonus arrays and all records, but
		// keeps card type, conditions and stamina objects.
		m_UniqueID = 0;
		m_CardID = 0;
		m_PlayerID = 0;
		m_TeamID = 0;
		m_BattingOrder = 0;
		m_Position = -1;
		m_CurrentEnchant = 0;
		m_CurrentExtraEnchant = 0;
		m_AccruedEnchant = 0;
		m_CurrentExp = 0.0f;
		m_MaxExp = 0.0f;
		m_CurrentThrowCount = 0;

		for (int i = 0; i < 11; i++)
		{
			m_AddStatus[i] = 0;
			m_TeamDeckAddStatus[i] = 0;
		}
		ClearRecord();

		m_SkillMgr = new PlayerCardSkillManager();
		m_SkillMgr.Initialize(this);
	}

	//! 초기화한다.
	public void Clear()
	{
		// Unlike Init(), records, m_ExCondition, card type and the skill manager are left in
		// place.
		m_UniqueID = 0;
		m_CardID = 0;
		m_PlayerID = 0;
		m_TeamID = 0;
		m_BattingOrder = 0;
		m_Position = -1;
		m_CurrentEnchant = 0;
		m_CurrentExtraEnchant = 0;
		m_AccruedEnchant = 0;
		m_CurrentExp = 0.0f;
		m_MaxExp = 0.0f;
		m_CurrentThrowCount = 0;
		// New objects are swapped in instead of zeroing fields; after SetCardInfo these may be
		// shared with another card, and replacing them cuts that link so the other card keeps its
		// values.
		if (null != m_CurrGamePosition)
		{
			m_CurrGamePosition = null;
			m_CurrGamePosition = new PlayerPosition();
		}
		if (null != m_Condition)
		{
			m_Condition = null;
			m_Condition = new PlayerCondition();
		}
		if (null != m_LeagueStamina)
		{
			m_LeagueStamina = null;
			m_LeagueStamina = new PlayerStamina();
		}
		if (null != m_ExStamina)
		{
			m_ExStamina = null;
			m_ExStamina = new PlayerStamina();
		}
		for (int i = 0; i < 11; i++)
		{
			m_AddStatus[i] = 0;
			m_TeamDeckAddStatus[i] = 0;
		}
	}

	//! 초기화한다.
	public void ClearTeamDeckAddStatus()
	{
		// Only the team-deck slots are reset; the team-deck step counts stay, whereas
		// ReSetTeamDeckAddStatus clears both.
		for (int i = 0; i < 11; i++)
		{
			m_TeamDeckAddStatus[i] = 0;
		}
	}

	//! 초기화한다.
	public void ClearRecord()
	{
		m_TotalRecord.Init();
		m_TodayRecord.Init();
		m_MonthRecord.Init();
		ClearAllPlayerTempRecord();
	}

	//! 초기화한다.
	public void ClearTodayRecord()
	{
		// Total and month records stay, so GetERA and GetAVG then reflect totals only.
		m_TodayRecord.Init();
		ClearAllPlayerTempRecord();
	}

	//! 정보를 설정한다.
	public void SetCardInfoGame(PlayerCard card)
	{
		// Copies identity, order, position, slot, enchant and experience; unlike SetCardInfo it
		// skips throw count, both bonus arrays and team-deck step counts.
		m_UniqueID = card.GetUniqueID();
		m_CardID = card.GetCardID();
		m_PlayerID = card.GetPlayerID();
		m_TeamID = card.GetTeamID();
		m_CardType = card.GetCardType();
		m_BattingOrder = card.GetBattingOrder();
		m_Position = card.GetDefensePosition();
		m_PitcherSlot = card.GetPitcherSlot();
		m_CurrentEnchant = card.GetCurrentEnchant();
		m_CurrentExtraEnchant = card.GetCurrentExtraEnchant();
		m_AccruedEnchant = card.GetAccrueEnchant();
		m_CurrentExp = card.GetCurrentExp();
		m_MaxExp = card.GetMaxExp();

		// Reference assignment: afterwards both cards share these condition, stamina and position
		// objects, so a change made through either card shows in both.
		m_CurrGamePosition = card.m_CurrGamePosition;
		m_Condition = card.m_Condition;
		m_ExCondition = card.m_ExCondition;
		m_LeagueStamina = card.m_LeagueStamina;
		m_ExStamina = card.m_ExStamina;
		// GetSkillManager creates the source's manager if it has none, so both cards end up
		// sharing one manager initialized for the source card.
		m_SkillMgr = card.GetSkillManager();
	}

	//! 정보를 설정한다.
	public void SetCardInfo(PlayerCard card)
	{
		m_UniqueID = card.GetUniqueID();
		m_CardID = card.GetCardID();
		m_PlayerID = card.GetPlayerID();
		m_TeamID = card.GetTeamID();
		m_CardType = card.GetCardType();
		m_BattingOrder = card.GetBattingOrder();
		m_Position = card.GetDefensePosition();
		m_PitcherSlot = card.GetPitcherSlot();
		m_CurrentEnchant = card.GetCurrentEnchant();
		m_CurrentExtraEnchant = card.GetCurrentExtraEnchant();
		m_AccruedEnchant = card.GetAccrueEnchant();
		m_CurrentExp = card.GetCurrentExp();
		m_MaxExp = card.GetMaxExp();
		m_CurrentThrowCount = card.GetCurrentThrowCount();

		m_CurrGamePosition = card.m_CurrGamePosition;
		m_Condition = card.m_Condition;
		m_ExCondition = card.m_ExCondition;
		m_LeagueStamina = card.m_LeagueStamina;
		m_ExStamina = card.m_ExStamina;

		// Bonus arrays are copied slot by slot through the getters, so later changes on either
		// card stay separate.
		for (int i = 0; i < 11; i++)
		{
			m_AddStatus[i] = card.GetAddStatus((PLAYERCARD_ADD_STAT)i);
		}

		for (int i = 0; i < 11; i++)
		{
			m_TeamDeckAddStatus[i] = card.GetTeamDeckAddStatus((PLAYERCARD_ADD_STAT)i);
		}

		// Only the team-deck step counts are copied; the skill-based step fields are not.
		m_PositionStatAddValueTeamDeck = card.GetPositionStatAddValue();
		m_PitchStatAddValueTeamDeck = card.GetPitchStatAddValue();
		m_SkillMgr = card.GetSkillManager();
	}

	public void SetLinkRecord(PlayerCard card)
	{	//! 기록 정보.
		// Takes the source card's record objects; GetERA and GetAVG on this card then read those
		// records.
		m_TotalRecord = card.m_TotalRecord;
		m_MonthRecord = card.m_MonthRecord;
		m_TodayRecord = card.m_TodayRecord;
	}

	//! 유니크 ID를 설정한다.
	public void SetUniqueID( uint id )
	{
		m_UniqueID = id;
	}

	public uint GetUniqueID()
	{
		return m_UniqueID;
	}

	//! 선수 카드 ID를 설정한다.
	public void SetCardID( uint ID )
	{
		m_CardID = ID;
	}

	//! 선수 카드 ID를 반환한다.
	public uint GetCardID()
	{
		return m_CardID;
	}

	//! 선수 ID를 설정한다.
	public void SetPlayerID( uint ID )
	{
		m_PlayerID = ID;
	}

	//! 선수 ID를 반환한다.
	public uint GetPlayerID()
	{
		return m_PlayerID;
	}

	//! 팀 ID를 설정한다.
	public void SetTeamID( uint ID )
	{
		m_TeamID = ID;
	}

	//! 플레이어 팀 ID를 반환한다.
	public uint GetTeamID()
	{
		return m_TeamID;
	}

	public void SetCardType( int type )
	{
		m_CardType = type;
	}

	public int GetCardType()
	{
		return m_CardType; 
	}

	//! 타순을 설정한다.
	public void SetBattingOrder( int num )
	{
		m_BattingOrder = num;
	}

	//! 타순을 반환한다.
	public int GetBattingOrder()
	{
		return m_BattingOrder;
	}

	public void SetPitcherSlot( BPLAYER_SUB_POSITION PitcherSlot )
	{
		m_PitcherSlot = PitcherSlot;
	}

	public BPLAYER_SUB_POSITION GetPitcherSlot()
	{
		return m_PitcherSlot;
	}

	//! 수비 위치를 설정한다.
	public void SetDefensePosition( int position )
	{
		m_Position = position;
	}

	//! 수비 위치를 반환한다.
	public int GetDefensePosition()
	{
		return m_Position;
	}

	//! 수비 위치를 설정한다.
	public void SetCurrGameDefensePosition(int position)
	{
		// Writes into the position object, which may be shared with another card after
		// SetCardInfo.
		m_CurrGamePosition.m_Position = position;
	}

	//! 수비 위치를 반환한다.
	public int GetCurrGameDefensePosition()
	{
		return m_CurrGamePosition.m_Position;
	}

	//! 현재 컨디션을 설정한다.
	public void SetCondition( int condition )
	{
		m_Condition.m_Currnt = condition;
	}

	//! 현재 컨디션을 반환한다.
	public int GetCondition()
	{
		return m_Condition.m_Currnt;
	}

	//! 경기전 컨디션으로 설정한다.
	public void SetBeforeCondition(int condition)
	{
		m_Condition.m_Before = condition;
	}

	//! 경기전 컨디션으로 반환한다.
	public int GetBeforeCondition()
	{
		return m_Condition.m_Before;
	}


	//! 현재 컨디션을 설정한다.
	public void SetExCondition(int condition)
	{
		m_ExCondition.m_Currnt = condition;
	}

	//! 현재 컨디션을 반환한다.
	public int GetExCondition()
	{
		return m_ExCondition.m_Currnt;
	}

	//! 경기에서 사용될 컨디션 반환
	public int GetGameCondition()
	{
		// Both branches go through _GetIncreaseCondition; only the source condition differs by
		// mode.
		if( E_GAME_MODE.Battle == GlobalData.m_PlayData.mode
            || E_GAME_MODE.Challenge == GlobalData.m_PlayData.mode)
		{
			return _GetIncreaseCondition(m_ExCondition.m_Currnt);
		}
		else
		{
			return _GetIncreaseCondition(m_Condition.m_Currnt);
		}
	}

	//! 현재 강화수치 증가
	public void  AddCurrentEnchant()
	{
		++m_CurrentEnchant;
	}

	//! 현재 강화수치 감소
	public void  DecCurrentEnchant()
	{
		// No lower bound, so the value can drop below zero.
		--m_CurrentEnchant;
	}

	//! 현재 강화수치 설정
	public void  SetCurrentEnchant( int enchant )
	{
		m_CurrentEnchant = enchant;
	}

	//! 현재 강화수치 반환
	public int  GetCurrentEnchant()
	{
		return m_CurrentEnchant;
	}

	//! 현재 보조 강화수치 설정
	public void SetCurrentExtraEnchant(int enchant)
	{
		m_CurrentExtraEnchant = enchant;
	}

	//! 현재 보조 강화수치 반환
	public int GetCurrentExtraEnchant()
	{
		return m_CurrentExtraEnchant;
	}

	//! 선수 카드 레벨업시 누적 강화수치 설정
	public void SetAccrueEnchant(int value)
	{
		m_AccruedEnchant = value;
	}

	//! 선수 카드 레벨업시 누적 강화수치 반환
	public int GetAccrueEnchant()
	{
		return m_AccruedEnchant;
	}

	//! 경험치 증가
	public void  AddExp( float exp )
	{
		// Not capped at m_MaxExp, so GetCurrentExpRate can exceed 1.
		m_CurrentExp += exp;
	}

	//! 현재 경험치 설정
	public void  SetCurrentExp( float exp )
	{
		m_CurrentExp = exp;
	}

	//! 현재 경험치 반환
	public float  GetCurrentExp()
	{
		return m_CurrentExp;
	}

	//! 최대 경험치 설정
	public void  SetMaxExp( float exp )
	{
		m_MaxExp = exp;
	}

	//! 최대 경험치 반환
	public float  GetMaxExp()
	{
		return m_MaxExp;
	}

	//! 경험치 비율 반환
	public float  GetCurrentExpRate()
	{
		// For example 50 / 200 gives 0.25; a max of 0 yields infinity, or NaN when current is also
		// 0.
		return m_CurrentExp / m_MaxExp;
	}

	//! 체력 증가
	public void AddStamina( float value )
	{
		// Only the upper bound is enforced; a negative value is not checked against zero.
		m_ExStamina.m_Current += value;

		if( m_ExStamina.m_Current > m_ExStamina.m_max )
		{
			m_ExStamina.m_Current = m_ExStamina.m_max;
		}
	}

	//! 체력 감소
	public void DecStamina( float value )
	{
		// Floors at zero: current 10 minus 15 leaves 0.
		m_ExStamina.m_Current -= value;

		if( m_ExStamina.m_Current < 0 )
		{
			m_ExStamina.m_Current = 0.0f;
		}
	}

	//! 현재 체력 설정
	public void SetStamina( float stamina )
	{
		// Stored without clamping to max or zero.
		m_ExStamina.m_Current = stamina;
	}

	//! 현재 체력을 맥스치로 설정
	public void SetFullStamina()
	{
		m_ExStamina.m_Current = m_ExStamina.m_max;
	}

	//! 현재 체력 반환
	public float GetCurrentStamina()
	{
		return m_ExStamina.m_Current;
	}
	
	//! 맥스 체력 설정
	public void SetMaxStamina( float stamina )
	{
		// Lowering max pulls current down with it: current 80 with a new max of 60 leaves 60.
		// Raising max leaves current alone.
		m_ExStamina.m_max = stamina;
		if( m_ExStamina.m_Current > m_ExStamina.m_max )
		{
			m_ExStamina.m_Current = m_ExStamina.m_max;
		}
	}

	//! 맥스 체력 반환
	public float GetMaxStamina()
	{
		// Both branches return the same max, so the mode makes no difference.
		if( E_GAME_MODE.Season == GlobalData.m_PlayData.mode )
		{
			return m_ExStamina.m_max;
		}
		else
		{
			return m_ExStamina.m_max;
		}
	}

	//! 체력 비율
	public float GetCurrentStaminaRate( bool bLeagueStamina = false )
	{
		// The flag and both branches all give current / max of m_ExStamina; a max of 0 yields
		// infinity or NaN.
		if( E_GAME_MODE.Season == GlobalData.m_PlayData.mode || true == bLeagueStamina)
		{
			return m_ExStamina.m_Current / m_ExStamina.m_max;
		}
		else
		{
			return m_ExStamina.m_Current / m_ExStamina.m_max;
		}
	}

	//! 체력 비율
	public float GetLeagueStaminaRate()
	{
		return m_ExStamina.m_Current / m_ExStamina.m_max;
	}

	//! 체력 증가
	public void AddLeagueStamina( float value )
	{
		m_ExStamina.m_Current += value;

		if( m_ExStamina.m_Current > m_ExStamina.m_max )
		{
			m_ExStamina.m_Current = m_ExStamina.m_max;
		}
	}

	//! 체력 감소
	public void DecLeagueStamina( float value )
	{
		m_ExStamina.m_Current -= value;

		if( m_ExStamina.m_Current < 0 )
		{
			m_ExStamina.m_Current = 0.0f;
		}
	}

	//! 현재 체력 설정
	public void SetLeagueStamina( float stamina )
	{
		m_ExStamina.m_Current = stamina;
	}

	//! 현재 체력을 맥스치로 설정
	public void SetLeagueFullStamina()
	{
		m_ExStamina.m_Current = m_ExStamina.m_max;
	}

	//! 현재 체력 반환
	public float GetCurrentLeagueStamina()
	{
		return m_ExStamina.m_Current;
	}

	public void SetLeagueBeforeStamina( float stamina )
	{
		// This before value is written only here and by Init(...); SetBeforeConditionStamina
		// writes m_LeagueStamina instead.
		m_ExStamina.m_Before = stamina;
	}

	//! 현재 체력 반환
	public float GetCurrentLeagueBeforeStamina()
	{
		return m_ExStamina.m_Before;
	}

	//! 맥스 체력 설정
	public void SetMaxLeagueStamina( float stamina )
	{
		m_ExStamina.m_max = stamina;
		if( m_ExStamina.m_Current > m_ExStamina.m_max )
		{
			m_ExStamina.m_Current = m_ExStamina.m_max;
		}
	}

	//! 현재 투구 수를 증가시킨다.
	public void AddCurrentThrowCount()
	{
		++m_CurrentThrowCount;
	}
	
	//! 현재 투구 수를 설정한다.
	public void SetCurrentThrowCount( int count )
	{
		m_CurrentThrowCount = count;
	}

	//! 현재 투구수를 반환한다.
	public int GetCurrentThrowCount()
	{
		return m_CurrentThrowCount;
	}

	//! 통산 기록을 추가한다.
	public void AddTotalRecord( PLAYERCARD_RECORD type, int value )
	{
		// The enum is cast to index the record array, as in every record getter and setter below.
		m_TotalRecord.m_Record[(int)type] += value;
	}

	//! 당일 기록을 추가한다.
	public void AddTodayRecord( PLAYERCARD_RECORD type, int value )
	{
		m_TodayRecord.m_Record[(int)type] += value;

		// Only Season mode appends to today's temp record list.
		if( E_GAME_MODE.Season == GlobalData.m_PlayData.mode )
		{
			m_TodayRecord.AddPlayerTempRecord( type, value );
		}

		// Cards with unique ID 0 never update missions; the value is narrowed to a byte for the
		// mission manager.
		if (m_UniqueID > 0 && GameRule.CheckMissionStatus())
		{
			GlobalData.GetLevelManager().m_MissionManager.UpdateMissionEnvironment(type, (Byte)value);
		}

	}

	public void ClearAllPlayerTempRecord()
	{
		m_TodayRecord.ClearPlayerAllTempRecord();
	}

	public CPLAYER_TEMP_RECORD GetPlayerTempRecord( int nIndex )
	{
		return m_TodayRecord.GetPlayerTempRecord( nIndex );
	}

	public int GetPlayerTempRecordCount()
	{
		return m_TodayRecord.GetPlayerTempRecordCount();
	}
	
	//! 월간 기록을 추가한다.
	public void AddMonthRecord( PLAYERCARD_RECORD type, int value )
	{
		m_MonthRecord.m_Record[(int)type] += value;
	}

	//! 통산 기록을 반환한다.
	public int GetTotalRecordValue( PLAYERCARD_RECORD type )
	{
		return m_TotalRecord.m_Record[(int)type];
	}

	//! 당일 기록을 반환한다.
	public int GetTodayRecordValue( PLAYERCARD_RECORD type )
	{
		return m_TodayRecord.m_Record[(int)type];
	}

	//! 월간 기록을 반환한다.
	public int GetMonthRecordValue( PLAYERCARD_RECORD type )
	{
		return m_MonthRecord.m_Record[(int)type];
	}

	//! 통산 기록을 설정한다.
	public void SetTotalRecordValue( PLAYERCARD_RECORD type, int value )
	{
		m_TotalRecord.m_Record[(int)type] = value;
	}

	//! 당일 기록을 설정한다.
	public void SetTodayRecordValue( PLAYERCARD_RECORD type, int value )
	{
		// The listed types act as per-day flags: any positive value is stored as 1, so setting WIN
		// to 3 stores 1, while zero and negatives pass through.
		if( type == PLAYERCARD_RECORD.GAMES && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.WIN && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.LOSE && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.SAVE && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.HOLD && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.QS && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.CG && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.SHO && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.B_CYCLINGHIT && 0 < value )
		{
			value = 1;
		}

		if( type == PLAYERCARD_RECORD.B_3030CLUB && 0 < value )
		{
			value = 1;
		}

		m_TodayRecord.m_Record[(int)type] = value;

		// Only GAMES adds a temp record, and its value is already 1 here.
		if( type == PLAYERCARD_RECORD.GAMES && 0 < value )
		{
			m_TodayRecord.AddPlayerTempRecord( PLAYERCARD_RECORD.GAMES, value );
		}
	}

	//! 월간 기록을 설정한다.
	public void SetMonthRecordValue( PLAYERCARD_RECORD type, int value )
	{
		m_MonthRecord.m_Record[(int)type] = value;
	}

	//! 통산 기록을 반환한다.
	public PlayerRecord GetTotalRecord()
	{
		return m_TotalRecord;
	}

	//! 당일 기록을 반환한다.
	public PlayerRecord GetTodayRecord()
	{
		return m_TodayRecord;
	}

	// 월간 기록을 반환한다.
	public PlayerRecord GetMonthRecord()
	{
		return m_MonthRecord;
	}

	//! 경기 출장 전 컨디션과 체력을 설정한다.
	public void SetBeforeConditionStamina()
	{
		// Copies current into before for m_Condition and m_LeagueStamina; the m_ExCondition and
		// m_ExStamina before values are untouched.
		m_Condition.m_Before = m_Condition.m_Currnt;
		m_LeagueStamina.m_Before = (float)m_LeagueStamina.m_Current;
	}

	//! 마스터 선수인지 반환한다.
	public  bool IsMasterCard()
	{
		BPlayerCardBaseInfo CardInfo = new BPlayerCardBaseInfo();
		CardInfo.initialize( m_CardID, true );
	
		// These four kinds never count as master whatever the enchant; any other kind does once
		// enchant reaches the base info's max.
		switch ( (PLAYERCARD_KIND)CardInfo.GetKind() )
		{
			case PLAYERCARD_KIND.ELITE:
			case PLAYERCARD_KIND.SUPERSTAR:
			case PLAYERCARD_KIND.BASIC:
			case PLAYERCARD_KIND.LEGEND:
				{
					return false;
				}
		}

		if( m_CurrentEnchant < CardInfo.GetMaxEnchant() )
		{
			return false;
		}

		return true;
	}

	//! 타자 수비 포지션에 맞는 능력치 값을 반환한다.
	public int GetBatterPosValue( int i )
	{
		BPlayerCardBaseInfo CardInfo = new BPlayerCardBaseInfo();
		CardInfo.initialize( m_CardID, true );
		int value = CardInfo.GetBatterPosValue(i);
		
		// With zero steps the base value returns unchanged, even above 150 or below 0.
		if(m_PositionStatAddValueTeamDeck == 0)
		{
			return value;
		}
		
		// Early check adds the step count itself, not the stepped gain: base 149 with 2 steps sums
		// to 151 and returns 150 at once.
		int ResultValue = value + m_PositionStatAddValueTeamDeck;
		
		if(ResultValue > 150)
		{
			return 150;
		}
		else if(value <= 0)
		{
			return 0;
		}
		
		// Each bonus point adds 10 while the running value is under 75 and 5 from 75 upward.
		// Example: base 70 with bonus 2 gives 70 -> 80 -> 85. The result is also held at 150 when
		// the sum checked above did not pass it.
		int UpValue = m_PositionStatAddValueTeamDeck;
		int rValue = value;
		
		while(UpValue > 0)
		{
			int UpStatValue = 0;
			
			if(rValue >= 75)
			{
				UpStatValue = 5;
			}
			else
			{
				UpStatValue = 10;
			}

			rValue += UpStatValue;
			UpValue--;
		}
		
		return Math.Min(rValue, 150);
	}

	/// <summary>
	/// Float counterpart of GetBatterPosValue keyed by BPLAYER_DEF_POSITION, with the same rules:
	/// base 70 with 2 steps gives 85.
	/// </summary>
	public float GetBatterPositionStat(BPLAYER_DEF_POSITION pos)
	{
		BPlayerCardBaseInfo CardInfo = new BPlayerCardBaseInfo();
		CardInfo.initialize(m_CardID, true);
		float value = CardInfo.GetBatterPositionStat(pos);

		if (m_PositionStatAddValueTeamDeck == 0)
		{
			return value;
		}

		float ResultValue = value + m_PositionStatAddValueTeamDeck;

		if (ResultValue > 150)
		{
			return 150;
		}
		else if (value <= 0)
		{
			return 0;
		}

		int UpValue = m_PositionStatAddValueTeamDeck;
		float rValue = value;

		while (UpValue > 0)
		{
			int UpStatValue = 0;

			if (rValue >= 75)
			{
				UpStatValue = 5;
			}
			else
			{
				UpStatValue = 10;
			}

			rValue += UpStatValue;
			UpValue--;
		}

		return Math.Min(rValue, 150f);
	}

	//! 투수 구질의 투구 순서와 횟수를 반환한다.
	public void GetPitcherPitchTurnAndCount(BPLAYER_PITCH pitch, out byte turn, out byte count)
	{
		// Outputs are zeroed first so both early returns report turn 0 and count 0.
		turn = count = (byte)0;

		BPlayerCardBaseInfo CardInfo = new BPlayerCardBaseInfo();
		CardInfo.initialize(GetCardID(), true);
		int SaveKind = CardInfo.GetPitcherPitchType(pitch);

		// A kind of -1 returns before any table lookup.
		if (SaveKind == -1)
			return;

		BPlayerStatePitcherPitch PitchData = null;
		BPlayerStatePitcherPitchTBL BsPitchTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
		// A missing table row logs an error and leaves both outputs at zero.
		if (false == BsPitchTbl.FindFromTBL((uint)SaveKind, out PitchData))
		{
			Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + SaveKind);
			return;
		}

		turn = PitchData.m_PitchTurn;

		// The band uses the adjusted pitch value, emblem and team-deck steps included, so bonuses
		// can move a pitch into a higher count band.
		int PitchValue = GetPitcherPitchValue(pitch);

		// Bands are above 90, 81-90, 71-80, 61-70, 51-60, and 50 or below; a value of 85 picks
		// m_PitchTurnCount8190.
		if(PitchValue > 90)
		{
			count = PitchData.m_PitchTurnCount91100;
		}
		else if(PitchValue > 80)
		{
			count = PitchData.m_PitchTurnCount8190;
		}
		else if(PitchValue > 70)
		{
			count = PitchData.m_PitchTurnCount7180;
		}
		else if(PitchValue > 60)
		{
			count = PitchData.m_PitchTurnCount6170;
		}
		else if(PitchValue > 50)
		{
			count = PitchData.m_PitchTurnCount5160;
		}
		else
		{
			count = PitchData.m_PitchTurnCount4050;
		}
	}

	//! 투수 구질 스텟 수치를 반환한다.
	public int GetPitcherPitchValue( BPLAYER_PITCH pitch )
	{
		BPlayerCardBaseInfo CardInfo = new BPlayerCardBaseInfo();
		CardInfo.initialize( m_CardID, true );
		// Emblem status for PLAYERCARD_ADD_STAT.MAX is added before the zero-step return, so it
		// applies even without team-deck steps.
		int value = CardInfo.GetPitcherPitchValue(pitch) + Utility.GetEmblemStatus(PLAYERCARD_ADD_STAT.MAX);

		if(m_PitchStatAddValueTeamDeck == 0)
		{
			return value;
		}

		int ResultValue = value + m_PitchStatAddValueTeamDeck;

		// Same early caps as the batter methods, checked on the emblem-included value.
		if(ResultValue > 150)
		{
			return 150;
		}
		else if(value <= 0)
		{
			return 0;
		}

		int UpValue = m_PitchStatAddValueTeamDeck;
		int rValue = value;

		while(UpValue > 0)
		{
			int UpStatValue = 0;

			// Strictly greater than 75: a value of exactly 75 still gains 10, so base 75 with 1
			// step gives 85, where the batter methods give 80.
			if(rValue > 75)
			{
				UpStatValue = 5;
			}
			else
			{
				UpStatValue = 10;
			}

			rValue += UpStatValue;
			UpValue--;
		}

		return Math.Min(rValue, 150);
	}

	public void SetTeamDeckPositionStatAddValue(int value)
	{
		m_PositionStatAddValueTeamDeck = value;
	}

	public int GetPositionStatAddValue()
	{
		return m_PositionStatAddValueTeamDeck;
	}

	public void SetTeamDeckPitchStatAddValue(int value)
	{
		m_PitchStatAddValueTeamDeck = value;
	}

	public int GetPitchStatAddValue()
	{
		return m_PitchStatAddValueTeamDeck;
	}

	public void SetCurrGameBattingOrder(int order)
	{
		m_CurrGameBattingOrder = order;
	}

	public int GetCurrGameBattingOrder()
	{
		return m_CurrGameBattingOrder;
	}

	private int _GetIncreaseCondition(int nCurrnt)
	{

		// m_UniqueID is unsigned, so this only catches 0.
		if (m_UniqueID <= 0)
		{
			// 유니크 ID가 없으면 경기가 연습경기이다. 연습 경기에서는 아이템 효과가 적용되지 않도록 수정 계획안 003687
			return nCurrnt;
		}

		// The bonus comes from index 3 of GlobalData.g_EquipItemValue; zero or negative leaves the
		// condition unchanged.
		int nIncreaseEffect = GlobalData.g_EquipItemValue[3];

		if(nIncreaseEffect > 0)
		{
			int nValue = nCurrnt + nIncreaseEffect;

			// Capped at 4: condition 3 plus bonus 2 gives 5, returned as 4.
			if(nValue >= 5)
			{
				nValue = 4;
			}

			return nValue;
		}

		return nCurrnt;
	}

	public PlayerCardSkillManager GetSkillManager()
	{
		// Lazy creation gives cards that skipped Init, and copy sources, a manager bound to
		// themselves.
		if (m_SkillMgr == null)
		{
			m_SkillMgr = new PlayerCardSkillManager();
			m_SkillMgr.Initialize(this);
		}

		return m_SkillMgr;
	}

	public bool IsBatter()
	{
		// Position 1 or 101, or card type 2 or 4, marks a non-batter; the defaults of -1 count as
		// a batter.
		if (m_Position == 1 || m_Position == 101 || m_CardType == 2 || m_CardType == 4)
		{
			return false;
		}
		else
			return true;
	}

	//! 추가 스테이터스를 더한다
	public void AddStatus(PLAYERCARD_ADD_STAT type, int value)
	{
		// Accumulates onto the slot, while SetAddStatus overwrites it.
		m_AddStatus[(int)type] += value;
	}

	//! 추가 스테이터스 반환
	public int GetAddStatus(PLAYERCARD_ADD_STAT type)
	{
		return m_AddStatus[(int)type];
	}

	//! 추가 스테이터스를 설정
	public void SetAddStatus(PLAYERCARD_ADD_STAT type, int value)
	{
		m_AddStatus[(int)type] = value;
	}

	//! 팀덱에 의한 추가 스테이터스를 초기화 한다.
	public void ReSetTeamDeckAddStatus()
	{
		for (int i = 0; i < 11; i++)
		{
			m_TeamDeckAddStatus[i] = 0;
		}

		// Also zeroes both team-deck step counts, unlike ClearTeamDeckAddStatus.
		m_PositionStatAddValueTeamDeck = 0;
		m_PitchStatAddValueTeamDeck = 0;
	}

	//! 팀덱에 의한 추가 스테이터스를 설정
	public void SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type, int value)
	{
		m_TeamDeckAddStatus[(int)type] = value;
	}

	//! 팀덱에 의한 추가 스테이터스 반환
	public int GetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type)
	{
		return m_TeamDeckAddStatus[(int)type];
	}
	
	//! 토탈 추가 스테이터스 반환
	public int GetTotalAddStatus(PLAYERCARD_ADD_STAT type)
	{
		// Sums own, team-deck, skill and emblem values: 3 + 2 + 1 + 0 gives 6.
		return m_AddStatus[(int)type] + m_TeamDeckAddStatus[(int)type] + GetSkillAddStat(type) + Utility.GetEmblemStatus(type);
	}

	//! 토탈 추가 스테이터스 반환
	public int GetTotalAddStatusExceptSkill(PLAYERCARD_ADD_STAT type)
	{
		// Leaves out the emblem contribution as well as the skill one.
		return m_AddStatus[(int)type] + m_TeamDeckAddStatus[(int)type];
	}
	
	//! 스킬에 의한 추가 스테이터스 반환
	public int GetSkillAddStat(PLAYERCARD_ADD_STAT type)
	{
		//! 스킬이 없는 선수카드는 0을 반환
		if (m_SkillMgr == null) return 0;

		// The whole skill array is fetched on each call, then one slot is read.
		int[] pArAddStat = m_SkillMgr.GetTotalAddSkillStat();
		return pArAddStat[(int)type];
	}
	
	//! 방어율 계산
	public float GetERA()
	{
		// Today plus total: 27 * runs / outs, so 3 runs over 27 outs gives 3.0.
		int iTotal = GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) + GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS);
		int iOut = GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) + GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
		
		float fERA = 27f * iTotal / iOut;
       
		// Runs with zero outs give infinity, shown as 99.99; larger values are capped the same
		// way.
		if(float.IsInfinity(fERA) || fERA > 99.99f )
		{
			fERA = 99.99f;
		}

		// Zero runs over zero outs is NaN and is reported as 0.
		if ( float.IsNaN(fERA) )
		{
			fERA = 0f;
		}

		return fERA;
	}
	
	//! 타율 계산
	public float	GetAVG()
	{
		// Today plus total hits over at-bats: 3 over 10 gives 0.300, and 0 over 0 gives NaN,
		// reported as 0.
		int iHit = GetTodayRecord().GetHits() + GetTotalRecord().GetHits();
		int iAB = GetTodayRecord().GetAB() + GetTotalRecord().GetAB();
		
		float fAVG = (float)iHit / (float)iAB;
		if ( float.IsNaN(fAVG) )
		{
			fAVG = 0f;
		}

		return fAVG;
	}
};
