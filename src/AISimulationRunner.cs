/*
 * Turns a player card into the stats a baseball match simulation uses and records that player's
 * game events. AISimulationPlayer keeps its own PlayerCard copy and a base-info object, and both
 * are filled by SetPlayerCardInfo, which must run before any stat method because they all read
 * m_pCardBaseInfo. Each stat combines base value, added status, uniform bonus and game condition
 * through GameRule.CalcStat. It is then scaled by a pitcher-slot weight or by stamina, passed
 * through the team buff and clamped by LimitStat. The Add… event methods write today's record
 * through SetRecord and pass the event on to challenge, promotion and mission managers, which act
 * only in their own game modes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a simulation player with a flag; the comparer below orders these pairs by today's play
/// order.
/// </summary>
public class AIPlayerResultClass
{
	public bool bStarting;
	public AISimulationPlayer m_PlayerData;
}

public class PlayerOrderCompare : IComparer<AIPlayerResultClass>
{
	public int Compare(AIPlayerResultClass a, AIPlayerResultClass b)
	{
		// Sorts ascending by today's m_PlayOrder, so a lower order comes first; a null
		// m_PlayerData in either pair would throw here.
		return a.m_PlayerData.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder.CompareTo(b.m_PlayerData.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder);
	}
}

/// <summary>
/// Holds the pitcher and the runner references; Init drops both so no player carries over into the
/// next use.
/// </summary>
public class AISimulationRunner
{
	public AISimulationPlayer m_OnBasePitcher;	// 주자 투수
	public AISimulationPlayer m_Runner;			// 주자

	public void Init()
	{
		m_OnBasePitcher = null;
		m_Runner = null;
	}
}

public class AISimulationPlayer
{
	/// <summary>
	/// Private copy of the card: SetPlayerCardInfo copies game info into it, so record and stamina
	/// changes below touch this copy and not the caller's card.
	/// </summary>
	private PlayerCard m_PlayerCard = new PlayerCard();
	/// <summary>
	/// Null until SetPlayerCardInfo runs, and Init does not clear it, so it keeps the last player's
	/// base info until the next SetPlayerCardInfo call.
	/// </summary>
	private BPlayerCardBaseInfo m_pCardBaseInfo;

	public BPLAYER_RP_SLOT m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;

	public int m_HoldConditionOutCount;

	/// <summary>
	/// Fielder's spot on the field; IsCatch, IsBoundCatch and OnDrawGizmos measure from here.
	/// </summary>
	public Vector3 m_DefensePosition = new Vector3( 0, 0, 0 );

	public void Init()
	{
		m_PlayerCard.Init();
		m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;
		m_HoldConditionOutCount = 0;
		m_DefensePosition = new Vector3( 0, 0, 0 );
	}


	/// <summary>
	/// Copies card data, defense position and batting order, then builds fresh base info for the
	/// card ID and sets max stamina, max league stamina and max exp from it. For a starter, today's
	/// GAMES record is set to 1.
	/// </summary>
	public void SetPlayerCardInfo(PlayerCard playerCard, bool bStarting)
	{
		// 정보 쉽게 체크하기 위해 새로 생성
		m_PlayerCard.SetCardInfoGame( playerCard );
		m_PlayerCard.SetDefensePosition( playerCard.GetDefensePosition() );
		m_PlayerCard.SetCurrGameBattingOrder( playerCard.GetCurrGameBattingOrder() );
		
		if ( bStarting )
		{
			m_PlayerCard.SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
		}
		
		// Whether the card's team is the player's own in battle mode; it is passed to base-info
		// initialize so the stats can differ by side.
		bool bMyTeam = Utility.CheckBattleModeMyTeam( m_PlayerCard.GetTeamID() );
		//Fix : BugFix2_273
		m_pCardBaseInfo = new BPlayerCardBaseInfo();
		m_pCardBaseInfo.initialize( playerCard.GetCardID(), bMyTeam );
		m_PlayerCard.SetMaxStamina( m_pCardBaseInfo.GetCommonStamina() );
		m_PlayerCard.SetMaxLeagueStamina( m_pCardBaseInfo.GetCommonStamina() );
		//Fix : BugFix2_59275
		m_PlayerCard.SetMaxExp( m_pCardBaseInfo.GetMaxExp() );
	}
	public PlayerCard GetPlayerCardInfo()			{ return m_PlayerCard; }
	public BPlayerCardBaseInfo GetPlayerCardBaseInfo() { return m_pCardBaseInfo; }




	// Stat
	// 베이스 훔치기 수비측 능력치 =(수비위치능력치+송구정확성)/2
	public float GetSBThrowStat()		{ return (GetPositionStat() + CommonThrow() )/2; }

	/// <summary>
	/// Blends defence, half the position stat and half the throw, e.g. defence 100, position 80,
	/// throw 60 give (100+40+30)/2 = 85. Outfielders and infielders each read their own min, max
	/// and per-stat factor from the simulation data.
	/// </summary>
	public float GetCatchRange()
	{
		// 활동 범위 = ((수비력 + (수비위치능력치/2) + (송구정확성/2))/2)  + 범위 보정값
		float catchRange = ((CommonDefence() + GetPositionStat()/2 + CommonThrow()/2)/2);
		float min = 0;
		float max = 0;

		float ratio = Utility.Rate( 40f, 150f, catchRange );
		float range = 0;
		// 위치가 외야인 경우
		if ( m_PlayerCard.GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBDP_RF ||
			 m_PlayerCard.GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBDP_CF ||
			 m_PlayerCard.GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBDP_LF  )
		{
			min = GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MIN );
			max = GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MAX );

			// Mathf.Lerp clamps ratio to 0..1, so the result never leaves the min..max band before
			// the stat-based bonus is added.
			range = Mathf.Lerp( min, max, ratio );
			range = range + catchRange * GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE );
		}
		else
		{
		    min = GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MIN );
			max = GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MAX );
			range = Mathf.Lerp( min, max, ratio );
			range = range + catchRange * GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_INFIELDER_STAT_PER_RANGE );
		}

		return range;
	}

	// 수비 Tracking 아웃 판단
	public bool	IsCatch( Vector3 pos )
	{
		float result = GetCatchRange();
		// Strict less-than: a ball exactly at the catch-range distance is not caught.
		return Vector3.Distance( m_DefensePosition, pos ) < result ? true : false;
	}

	// 아웃바운드가 되어도 공을 잡는 (나가리 처리 안됨.)
	public bool IsBoundCatch( Vector3 pos )
	{
		float result = GetCatchRange();
		// Widens the range by a percentage of itself, e.g. range 10 and a factor of 20 give 2
		// more, so a ball is caught within 12. The factor always comes from the outfielder
		// per-range entry.
		float addRange = result * GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE ) / 100;
		return Vector3.Distance( m_DefensePosition, pos ) < result + addRange ? true : false;
	}

	/// <summary>
	/// Returns orig unchanged for a card with unique ID 0, for a card of another team, or when the
	/// team buff is off. Otherwise the add type sets the bonus: type 1 scales orig, type 2 adds a
	/// flat value, and any other type adds nothing.
	/// </summary>
	private float GetMyTeamBuffValue( eBUFF_TYPE type, float orig )
	{
		if ( m_PlayerCard.GetUniqueID() == 0 )
			return orig;

		if ( m_PlayerCard.GetTeamID() != GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID )
			return orig;

		AISimulationManager aiManager = GlobalData.m_PlayData.AIsimulator;

		if ( aiManager.m_bTeamBuff == false )
			return orig;

		// 0 : no add, 1 : rate add, 2 : only add
		float addValue = 0;
		switch ( aiManager.GetMyTeamBuffAddType( type ) )
		{
		case 1:
			{
				//Relative Value
				float affectValue = aiManager.GetMyTeamBuffValue( type ) / 150;
				// Relative bonus: buff value 15 gives 15/150 = 0.1, so orig 100 becomes 110.
				addValue = orig * affectValue;
			}
			break;

		case 2:
			// Flat bonus, e.g. buff value 5 turns 100 into 105.
			addValue = aiManager.GetMyTeamBuffValue( type );
			break;
		}

		return orig + addValue;
	}

	public float PitcherControl(bool bDisplay=false )
	{
		// The Orig value is already clamped with display set, so the Season random league bonus in
		// LimitStat is added only once, at the final clamp below.
		float retStat = PitcherOrigControl();		

		// Team Effect
		float final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_PITCHER_CONTROL, retStat );

		//Fix : 2Bug_55332
		final = LimitStat( final, bDisplay, false );
		return final;
	}
	//투수용 사용중,
	//0927 투수 구속, 제구 스텟에 위치별 차이
	public float PitcherOrigControl()
	{
		// 종합제구
		// 종합 제구 = ( 제구력 + 추가 제구력 + 유니폼제구령 ) * 위치가중치
		int uniformStat = (int)GameRule.GetUniformItemStat( m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_CONTROL, m_PlayerCard.GetUniqueID() != 0 );
		// Base control, added status, uniform stat and game condition are combined; the uniform
		// stat is looked up with a flag for whether the card has a unique ID.
		float retStat = GameRule.CalcStat( (int)m_pCardBaseInfo.GetPitcherControl(), m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.P_CONTROL ), uniformStat, m_PlayerCard.GetGameCondition() );
		// The pitcher's slot weight divided by 100 scales the combined stat.
		float pos = m_pCardBaseInfo.GetPitcherPositionStat( m_PlayerCard.GetPitcherSlot() ) / 100;
		retStat = retStat * pos;

		//Fix : 2Bug_55332
		retStat = LimitStat( retStat, true, false );
		return retStat;
	}
	// 종합 구속(스피드) =  (구속 + 추가 구속 + 유니폼구속) * 위치가중치
	// 글로벌스텟 제한 코드 제거 2Bug_30126
	public float PitcherSpeed(bool bDisplay=false )
	{
		float retStat = PitcherOrigSpeed();
		// Team Effect
		float final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_PITCHER_SPEED, retStat );

		//Fix : 2Bug_55332
		final = LimitStat( final, bDisplay, false );
		return final;
	}

	public float PitcherOrigSpeed()
	{
		int uniformStat = (int)GameRule.GetUniformItemStat( m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_SPEED, m_PlayerCard.GetUniqueID() != 0 );
		float retStat = GameRule.CalcStat( (int)m_pCardBaseInfo.GetPitcherSpeed(), m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.P_SPEED ), uniformStat, m_PlayerCard.GetGameCondition() );
		float pos = m_pCardBaseInfo.GetPitcherPositionStat( m_PlayerCard.GetPitcherSlot() ) / 100;
		retStat = retStat * pos;

		//Fix : 2Bug_55332
		retStat = LimitStat( retStat, true, false );
		return retStat;
	}

	// 종합구위(구위력) = 구위력 * 위치가중치
	// 선발, 구원, 넥스트, 클로저 용 사용중
	public float PitcherBallPower( bool bDisplay=false )
	{
		// Ball power takes no added status or uniform bonus, only the base value and condition,
		// and no team buff is applied before the clamp.
		float retStat = GameRule.CalcStat( m_pCardBaseInfo.GetPitcherBallPower(), 0, 0, m_PlayerCard.GetGameCondition() );
		float pos = m_pCardBaseInfo.GetPitcherPositionStat( m_PlayerCard.GetPitcherSlot() ) / 100;
		float final = retStat * pos;

		return LimitStat( final, bDisplay, false );

	}

	/// <summary>
	/// Pitch values are position-type stats, so LimitStat clamps them to 40..100, not 40..150.
	/// </summary>
	public float PitcherPitchValue( BPLAYER_PITCH pitch, bool bDisplay=false )
	{
		// 변화구에 유니폼이 영향을 주지 않음
		float retStat = GameRule.CalcStat( m_PlayerCard.GetPitcherPitchValue( pitch ), 0, 0, m_PlayerCard.GetGameCondition() );
		float pos = m_pCardBaseInfo.GetPitcherPositionStat( m_PlayerCard.GetPitcherSlot() ) / 100;
		float final = retStat * pos;

		return LimitStat( final, bDisplay, true );
	}

	// 종합 컨택(컨트렉트) = (컨트렉트 + 추가 컨트렉트 + 유니폼컨택령)  * 선수체력
	// 글로벌스텟 제한 코드 제거 2Bug_30126
	public float BatterContact( bool bDisplay=false, bool bLeft = false  )
	{
		// bLeft picks the left or right contact value; the team buff and clamp are the same for
		// both.
		float retStat = bLeft ? BatterOrigContactL() : BatterOrigContactR();
		float final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_BATTER_CONTACT, retStat );

		return LimitStat( final, bDisplay, false );
	}
	public float BatterOrigContactR()
	{
		int uniformStat = (int)GameRule.GetUniformItemStat( m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_R_CONTACT, m_PlayerCard.GetUniqueID() != 0 );
		float retStat = GameRule.CalcStat( m_pCardBaseInfo.GetBatterContactR(), m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.B_RCONTACT ), uniformStat, m_PlayerCard.GetGameCondition() );
		// Batter stats are also scaled by the current stamina rate, so a tired batter loses
		// contact as the game goes on.
		retStat = GameRule.CalcBatterStaminaStat( retStat, m_PlayerCard.GetCurrentStaminaRate() );
		return LimitStat( retStat, true, false );
	}

	// 종합 파워(파워) = (파워 + 추가 파워 + 유니폼파워령)  * 선수체력
	// 글로벌스텟 제한 코드 제거 2Bug_30126
	public float BatterPower( bool bDisplay=false)
	{
		float retStat = BatterOrigPower();
		// Team Effect
		float final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_BATTER_POWER, retStat );

		return LimitStat( final, bDisplay, false );
	}

	public float BatterOrigPower()
	{
		int uniformStat = (int)GameRule.GetUniformItemStat( m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_POWER, m_PlayerCard.GetUniqueID() != 0 );
		float retStat = GameRule.CalcStat( m_pCardBaseInfo.GetBatterPower(), m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.B_POWER ), uniformStat, m_PlayerCard.GetGameCondition() );
		retStat = GameRule.CalcBatterStaminaStat( retStat, m_PlayerCard.GetCurrentStaminaRate() );
		return LimitStat( retStat, true, false );
	}

	// 종합 컨택(컨트렉트) = (컨트렉트 + 추가 컨트렉트 + 유니폼컨택령)  * 선수체력
	// 글로벌스텟 제한 코드 제거 2Bug_30126
	public float BatterOrigContactL()
	{
		int uniformStat = (int)GameRule.GetUniformItemStat( m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_L_CONTACT, m_PlayerCard.GetUniqueID() != 0 );
		float retStat = GameRule.CalcStat( m_pCardBaseInfo.GetBatterContactL(), m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.B_LCONTACT ), uniformStat, m_PlayerCard.GetGameCondition() );
		retStat = GameRule.CalcBatterStaminaStat( retStat, m_PlayerCard.GetCurrentStaminaRate() );
		return LimitStat( retStat, true, false );
	}

	// 종합 스피드(주력)= (주력 + 추가 주력 + 유니폼스피드령))*체력
	// 글로벌스텟 제한 코드 제거 2Bug_30126
	public float CommonSpeed( AIPLAYER_ROLE role, bool bDisplay=false )
	{
		float retStat = CommonOrigSpeed( role );
		float final = retStat;
		// Team buff is chosen by role: hitters take the batter-speed buff and the three runner
		// roles take runner speed. Any other role (a fielder, the pitcher) keeps his own speed
		// without a buff.
		if ( role == AIPLAYER_ROLE.eAPR_HITTER )
		{
			final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_BATTER_SPEED, retStat );
		}
		else if (role == AIPLAYER_ROLE.eAPR_1ST_RUNNER || 
				 role == AIPLAYER_ROLE.eAPR_2ST_RUNNER || 
				 role == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
		{
			final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_RUNNER_SPEED, retStat );
		}

		return LimitStat( final, bDisplay, false );
	}

	public float CommonOrigSpeed( AIPLAYER_ROLE role )
	{
		float retStat = GameRule.CalcStat( m_pCardBaseInfo.GetCommonSpeed(), m_PlayerCard.GetTotalAddStatus(	PLAYERCARD_ADD_STAT.C_SPEED ), 0, m_PlayerCard.GetGameCondition() );
		// Pitchers skip the stamina scaling for speed; batters and fielders are scaled by their
		// current stamina rate.
		if ( m_pCardBaseInfo.IsPitcher() == false )
		{
			retStat = GameRule.CalcBatterStaminaStat( retStat, m_PlayerCard.GetCurrentStaminaRate() );
		}

		return LimitStat( retStat, true, false );
	}

	// 종합 송구((송구정확성))= (송구정확성 + 추가 송구정확성)*체력
	// 글로벌스텟 제한 코드 제거 2Bug_30126
	public float CommonThrow( bool bDisplay=false )
	{
		// Throw uses base value, added status and condition with no uniform bonus, then stamina
		// scaling for non-pitchers.
		float retStat = GameRule.CalcStat( m_pCardBaseInfo.GetCommonThrow(), m_PlayerCard.GetTotalAddStatus( PLAYERCARD_ADD_STAT.C_THROW ), 0, m_PlayerCard.GetGameCondition() );
		if ( m_pCardBaseInfo.IsPitcher() == false )
		{
			retStat = GameRule.CalcBatterStaminaStat( retStat, m_PlayerCard.GetCurrentStaminaRate() );
		}

		float final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_BATTER_SPEED, retStat );
		return LimitStat( final, bDisplay, false );
	}

	// 수비력 (<수비력) = (수비력 + 추가 수비력)*체력
	// 글로벌스텟 제한 코드 제거 2Bug_30126
	public float CommonDefence( bool bDisplay=false )
	{
		// Defence uses the B_DEFENCE added status and, like throw, gets stamina scaling only for
		// non-pitchers.
		float retStat = GameRule.CalcStat( m_pCardBaseInfo.GetCommonDefence(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE), 0, m_PlayerCard.GetGameCondition() );
		if ( m_pCardBaseInfo.IsPitcher() == false )
		{
			retStat = GameRule.CalcBatterStaminaStat( retStat, m_PlayerCard.GetCurrentStaminaRate() );
		}

		float final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_BATTER_SPEED, retStat );
		return LimitStat( final, bDisplay, false );
	}

	// 40 ~ 150
	// 40 ~ 100 : 포지션 값
	private float LimitStat( float inStat, bool bIsDisplay = false, bool bPositionStat = false )
	{
		MonoBehaviourExtend mgr = GlobalData.GetGameManager();
		if ( mgr != null && mgr.GetClassType() == CONST_TYPE.COBJECT_TYPE_GAME_MGR && 
			 m_PlayerCard.GetUniqueID() == 0 &&
			 bIsDisplay == false &&
			 GlobalData.m_PlayData.mode == E_GAME_MODE.Season )
		{
			inStat += GlobalData.g_nLeagueBuffRandomStat;
		}

		if ( bPositionStat == false )
		{
			if ( inStat > 150f )
				return 150f;
			else if ( inStat < 40f )
				return 40f;
		}
		else
		{
			if ( inStat > 100f )
				return 100f;
			else if ( inStat < 40f )
				return 40f;
		}

		return inStat;
	}

	/// <summary>
	/// 종합 멘탈
	/// </summary>
	public float CommonSpirits( bool bIsDisplay=false )
	{
		// The base mental value is used as is, with no added status, condition or stamina, before
		// the team buff and clamp.
		float retStat = m_pCardBaseInfo.GetCommonMental();		
		// Team Effect
		float final = GetMyTeamBuffValue( eBUFF_TYPE.eBT_PITCHER_SPIRIT, retStat );

		return LimitStat( final, bIsDisplay, false );
	}

	public float GetStrikeOutStat()
	{
		// Average of pitcher speed and control, e.g. 120 and 100 give 110.
		return (PitcherSpeed() + PitcherControl()) / 2;
	}

	public float GetBaseOnBallsStat()
	{
		return PitcherControl();
	}

	public float GetPitcherLength()
	{
		return (PitcherBallPower() + PitcherControl() ) / 2;
	}

	public float GetBatterContact( bool leftPitcher )
	{
		return BatterContact(false,leftPitcher);
	}

	public float GetBatterLength( bool leftPitcher )
	{
		// Halves the base-info stat against left or right pitchers; no buff or clamp is applied
		// here.
		if ( leftPitcher )
			return m_pCardBaseInfo.GetBatterStatLP() / 2;

		return m_pCardBaseInfo.GetBatterStatRP() / 2;
	}

	public float GetBaseRunningStat()
	{
		// Passing the first-runner role makes CommonSpeed apply the runner-speed buff; the result
		// is then scaled by the steal-run revision factor.
		return CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) * GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_SB_RUN_REVISION );
	}

	public float GetPositionStat()
	{
		return m_PlayerCard.GetBatterPositionStat( (BPLAYER_DEF_POSITION)m_PlayerCard.GetCurrGameDefensePosition() );
	}


	/// <summary>
	/// Works out a stamina cost from the event type and takes it off league stamina in Season mode,
	/// otherwise off regular stamina. An unmatched type costs 0.
	/// </summary>
	public void CalcPitcherStrength( PITCHER_ADJ_STRENGTH adjStrength, int pitchCount )
	{
		float strength = 0;

		switch ( adjStrength )
		{
		case PITCHER_ADJ_STRENGTH.ePAS_THROW:
			{
				// Maps mental 40..150 onto 0..1, e.g. mental 95 gives 0.5 and so the midpoint
				// between the 40 and 100 rule values.
				float ratio = ( CommonSpirits() - 40 ) / 110;
				float max = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_THROW_100 );
				float min = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_THROW_40 );
				float value = Mathf.Lerp( min, max, ratio );
				// Only the throw case scales by pitchCount; the hit, home-run and winning-shot
				// cases charge a single lerped value.
				strength = value * pitchCount;
			}

			break;

		case PITCHER_ADJ_STRENGTH.ePAS_HIT:
			{
				float ratio = ( CommonSpirits() - 40 ) / 110;
				float max = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_HIT_100 );
				float min = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_HIT_40 );
				float value = Mathf.Lerp( min, max, ratio );
				strength = value;
			}
			break;

		case PITCHER_ADJ_STRENGTH.ePAS_HOMERUN:
			{
				float ratio = ( CommonSpirits() - 40 ) / 110;
				float max = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_HOMERUN_100 );
				float min = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_HOMERUN_40 );
				float value = Mathf.Lerp( min, max, ratio );
				strength = value;
			}
			break;

		case PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD:
			// Runner-hold cost is a flat rule value that does not depend on mental.
			strength = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_CHECK_STRENGTHMINUS );
			break;

		case PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW:
			{
				float ratio = ( CommonSpirits() - 40 ) / 110;
				float max = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_100 );
				float min = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_40 );
				float value = Mathf.Lerp( min, max, ratio );
				strength = value;
			}
			break;
		}

		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Season )
		{
			m_PlayerCard.DecLeagueStamina( strength );
		}
		else
		{
			m_PlayerCard.DecStamina( strength );
		}
	}

	public void AddBatterSO()
	{
		SetRecord(PLAYERCARD_RECORD.BATS, 1); 
		SetRecord(PLAYERCARD_RECORD.STRIKEOUTS, 1);

		// The false flag counts this strikeout for the challenge from the side opposite the
		// batter's team.
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitSO, 1, false );
	}

	public void AddPitcherSO()
	{
		SetRecord(PLAYERCARD_RECORD.P_STRIKEOUTS, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_StrikeOut, 1, true );

		if ( GlobalData.m_PlayData.m_PromotionRecordMgr.IsEnableSituationRecord() )
		{
			// False marks the pitcher's situation result as a strikeout; the hit and home-run
			// events pass true.
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationPitcherResult( false );
		}
	}

	public void AddBatterBat()
	{
		SetRecord(PLAYERCARD_RECORD.BATS, 1);
	}

	public void AddPitcherOut()
	{
		SetRecord(PLAYERCARD_RECORD.OUTS, 1);
	}

	// 투수 : 볼넷으로 누상에 나간 주자
	public void AddBatterBB()
	{
		SetRecord(PLAYERCARD_RECORD.BATS, 1);
		SetRecord(PLAYERCARD_RECORD.BALLS, 1);
	}

	public void AddPitcherBB()
	{
		SetRecord(PLAYERCARD_RECORD.P_BALLS, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitBB, 1, true );
		_CheckLimitBaseRunner( false );
	}

	/// <summary>
	/// Awards the cycle at most once per game, and only when today's record has at least one
	/// single, double, triple and home run. Callers record the hit first, so the current hit
	/// counts.
	/// </summary>
	private void AddBatterCyclingHit()
	{
		if ( m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.B_CYCLINGHIT ) > 0 )
			return;
		if ( m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.HIT1 ) < 1 )
			return;
		if ( m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.HIT2 ) < 1 )
			return;
		if ( m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.HIT3 ) < 1 )
			return;
		if ( m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.HOMERUN ) < 1 )
			return;

		SetRecord( PLAYERCARD_RECORD.B_CYCLINGHIT, 1 );
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_CyclingHit, 1, true );
	}

	private void AddBatter3030Club()
	{
		// Season totals plus today's count, e.g. 28 earlier home runs plus 2 today reach 30.
		if ( m_PlayerCard.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ) + m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.HOMERUN ) < 30 )
			return;
		if ( m_PlayerCard.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ) + m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ) < 30 )
			return;

		if ( m_PlayerCard.GetTotalRecordValue( PLAYERCARD_RECORD.B_3030CLUB ) > 0 ||
			 m_PlayerCard.GetTodayRecordValue( PLAYERCARD_RECORD.B_3030CLUB ) > 0 )
			return;
		
		// Both thresholds are met and the flag is not yet set in total or today, so it is recorded
		// once, in today's record.
		SetRecord( PLAYERCARD_RECORD.B_3030CLUB, 1, true, true, false );
	}

	public void AddBatter1B()
	{
		SetRecord(PLAYERCARD_RECORD.BATS, 1);

		SetRecord(PLAYERCARD_RECORD.HIT1, 1);
		AddBatterCyclingHit();

		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_Hit, 1, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingHit( true, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationHitBatter( true );
	}

	public void AddBatter2B()
	{
		SetRecord(PLAYERCARD_RECORD.BATS, 1);

		SetRecord(PLAYERCARD_RECORD.HIT2, 1);
		AddBatterCyclingHit();

		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_Hit, 1, true );
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_Double, 1, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingHit( true, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationHitBatter( true );
	}

	public void AddBatter3B()
	{
		SetRecord(PLAYERCARD_RECORD.BATS, 1);
		SetRecord(PLAYERCARD_RECORD.HIT3, 1);
		AddBatterCyclingHit();

		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_Hit, 1, true );
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_Triple, 1, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingHit( true, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationHitBatter( true );
	}

	public void AddBatterHR()
	{
		SetRecord(PLAYERCARD_RECORD.BATS, 1);
		SetRecord(PLAYERCARD_RECORD.HOMERUN, 1);
		AddBatterCyclingHit();
		AddBatter3030Club();

		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_Hit, 1, true );
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_Homerun, 1, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingHR( true, true );
		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationHitBatter( true );
	}

	// 투수 : 피홈런, 피안타
	// 2Bug_16159 주자로 상대 공격 중에 홈런을 치면 승,패 방어율에 적용됨
	public void AddPitcherHit()
	{
		SetRecord(PLAYERCARD_RECORD.P_HITS, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitHit, 1, true );
		// False: each occupied base is counted for the limit-base challenge. Events that score or
		// advance runners pass true instead.
		_CheckLimitBaseRunner( false );

		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingHit( true, false );
		if ( GlobalData.m_PlayData.m_PromotionRecordMgr.IsEnableSituationRecord() )
		{
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationPitcherResult( true );
		}
	}

	public void AddPitcherHR()
	{
		SetRecord(PLAYERCARD_RECORD.P_HOMERUN, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitHit, 1, true );
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitHomeRun, 1, true );
		_CheckLimitBaseRunner( true );

		GlobalData.m_PlayData.m_PromotionRecordMgr.SetSwingHR( true, false );
		if ( GlobalData.m_PlayData.m_PromotionRecordMgr.IsEnableSituationRecord() )
		{
			GlobalData.m_PlayData.m_PromotionRecordMgr.SetSituationPitcherResult( true );
		}
	}

	public void AddBatterR()
	{
		SetRecord(PLAYERCARD_RECORD.RUNS, 1);
	}

	// 투수 : 실점
	public void AddPitcherR()
	{
		SetRecord(PLAYERCARD_RECORD.P_RUNS, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitScore, 1, true );
		_CheckLimitBaseRunner( true );
	}

	// 타자 : 도루 시도
	public void AddBatterTrySB()
	{
		SetRecord(PLAYERCARD_RECORD.STEAL_TRY, 1);
	}

	public void AddRunningOut()
	{
		SetRecord(PLAYERCARD_RECORD.RUNNING_OUT, 1);
	}

	// 타자 : 도루성공
	public void AddBatterSB()
	{
		SetRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 1);
		AddBatter3030Club();

		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_StealBase, 1, true );
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitSteal, 1, false );
		_CheckLimitBaseRunner( true );
	}

	// 타점
	public void AddBatterRBI()
	{
		SetRecord(PLAYERCARD_RECORD.RBI, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_RBI, 1, true );
	}

	public void AddBatterSFly()
	{
		SetRecord(PLAYERCARD_RECORD.SACRIFICE_FLY, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_SacrificeFly, 1, true );
		_CheckLimitBaseRunner( true );
	}

	public void AddBatterSBunt()
	{
		SetRecord(PLAYERCARD_RECORD.SACRIFICE_HIT, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_SacrificeBunt, 1, true );
		_CheckLimitBaseRunner( true );
	}

	public void AddBatterDoublePlay( AISimulationPlayer pitcher )
	{
		SetRecord(PLAYERCARD_RECORD.DOUBLE_PLAY, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_DoublePlay, 1, true );

		// The double-play mission counts only when the pitcher's card has a unique ID above 0 and
		// the mission status check passes.
		if ( pitcher.GetPlayerCardInfo().GetUniqueID() > 0 &&
			 GameRule.CheckMissionStatus() )
		{
			GlobalData.GetLevelManager().m_MissionManager.MissionSuccess( E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_DOUBLEPLAY, 1 );
		}
	}

	public void AddPitchingCount()
	{
		SetRecord(PLAYERCARD_RECORD.PITCHCOUNT, 1);
		SetChallengeCheck( E_CHALLENGE_TYPE.eCT_LimitPitching, 1, true );
	}

	public void AddPitchingBS()
	{
		SetRecord(PLAYERCARD_RECORD.BLOWN, 1);
	}

	/// <summary>
	/// Draws the catch range as a red sphere at the defense position; it needs base info to be set.
	/// </summary>
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere( m_DefensePosition, GetCatchRange() );
	}

	// 리그모드에선 오늘 기록은 리그별 쌓이기에 따로 프로모션 보상 처리하지 않음.

	public void SetRecord( PLAYERCARD_RECORD eType, int nValue )
	{
		SetRecord( eType, nValue, false, true, false );

		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion )
		{
			PromotionCharacterData curCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true );
			if ( null != curCharacter && curCharacter.IsPromotionCharacterCardUID( m_PlayerCard.GetCardID()) )
			{
				HDLSceneManager hdlSceneMgr = GlobalData.g_currGameManager as HDLSceneManager;
				if ( null != hdlSceneMgr )
				{
					hdlSceneMgr.m_SceneUI.PromotionInfoUI.Initialize( false, (int)eType, 0 );
				}
			}
		}
	}

	// 리그모드에선 오늘 기록은 리그별 쌓이기에 따로 프로모션 보상 처리하지 않음.
	public void SetRecord( PLAYERCARD_RECORD eType, int nValue, bool bTotal, bool bToday, bool bMonth )
	{
		if ( bToday )
			m_PlayerCard.AddTodayRecord( eType, nValue );
	}

	/// <summary>
	/// Acts only in Challenge mode. With bMyTeam the challenge is counted when its attack type
	/// matches whether the player's team is batting; without it, when the two differ.
	/// </summary>
	public void SetChallengeCheck( E_CHALLENGE_TYPE eType, int nValue, bool bMyTeam )
	{
		if ( GlobalData.m_PlayData.mode != E_GAME_MODE.Challenge )
			return;

		bool bIsAttack = BChallengePropertyTBL.IsAtkType( eType );
		bool bMyAttack = GlobalData.m_PlayData.AIsimulator.IsMyTeamAttack();


		if ( bMyTeam )
		{
			// 공격/수비 타입이 일치하고 / 내 팀 공격차례 일때
			// 공격/수비 타입이 일치하지않고 / 내 팀 수비차례 일때
			if ( (bIsAttack && bMyAttack == true) ||
				 (bIsAttack == false && bMyAttack == false))
			{
				GlobalData.m_PlayData.challengeMgr.UpdateChallenge( eType, 1 );
			}
		}
		else
		{
			// 공격/수비 타입이 일치하지않고 / 내 팀 공격차례 일때
			// 공격/수비 타입이 일치하고 / 내 팀 수비차례 일때
			if ( (bIsAttack == false && bMyAttack == true) ||
				 (bIsAttack == true && bMyAttack == false) )
			{
				GlobalData.m_PlayData.challengeMgr.UpdateChallenge( eType, 1 );
			}
		}

	}


	/// <summary>
	/// Acts only for the player's own team, only while an HDLSceneManager is active and in the play
	/// type chosen by bBatterCheck (pitcher by default), and only in Challenge mode.
	/// </summary>
	private void _CheckLimitBaseRunner( bool bRun, bool bBatterCheck=false )
	{
		HDLSceneManager gMgr = GlobalData.g_currGameManager as HDLSceneManager;
		if ( null == gMgr || m_PlayerCard.GetTeamID() != GlobalData.m_PlayData.myTeamUID )
		{
			return;
		}

		if ( bBatterCheck )
		{
			if ( gMgr.m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER ) 
			{
				return;
			}
		}
		else
		{
			if ( gMgr.m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER )
			{
				return;
			}
		}

		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge )
		{
			if ( bRun == false )
			{
				// Checks bases 0..2 and adds i+1 for each occupied one, e.g. runners on first and
				// third add 1 and 3.
				for ( int i = 0; i < 3; ++i )
				{
					if ( gMgr.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer( i ) != null )
					{
						GlobalData.m_PlayData.challengeMgr.UpdateChallenge( E_CHALLENGE_TYPE.eCT_LimitBase, i+1 );
					}
				}
			}
			else
			{
				// A run or advance event always adds 4, whatever runners are on base.
				GlobalData.m_PlayData.challengeMgr.UpdateChallenge( E_CHALLENGE_TYPE.eCT_LimitBase, 4 );
			}
		}
	}
}
