/*
 * Simulates a baseball game as a series of plate appearances between the two teams in m_Team, with
 * m_InningType deciding which team bats. A driver calls InitializeSimulation, optionally
 * InitializeUITextBroadCast, then InBatterBox and BatterSimulation in turn until BatterSimulation
 * returns false, and then GameResult; Simulation runs exactly this loop. Each plate appearance
 * tries steals, then a forced opponent hit, strikeout, walk or ball in play. The outcome method
 * moves runners through the three m_BaseRunner slots, scores runs with AddPoint and counts outs
 * with AddOut, and those two also update the win, loss and hold records. Display updates are
 * skipped when m_UITextBroadCast is null.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All fields are public or plain private state. Several flags (m_Type, m_TextBroadCast,
/// m_ChancePlayCancel) are read here but assigned here only by Init, if at all, so their live
/// values come from whoever holds this object.
/// </summary>
public class AISimulationManager
{
	/// <summary>
	/// Broadcast UI target. Every scoreboard and text update checks it for null first, so a null
	/// value runs the game with no display. InitializeSimulation sets it to null, so
	/// InitializeUITextBroadCast has to be called after InitializeSimulation for any text to
	/// appear.
	/// </summary>
	public UITextBroadCast					m_UITextBroadCast;


	/// <summary>
	/// Two teams, indexed by (int)TEAM_TYPE.eTT_HOME and (int)TEAM_TYPE.eTT_VISITOR. In the top
	/// half the visitor bats and the home team fields; in the bottom half it is the reverse. Most
	/// methods pick a team from m_InningType this way.
	/// </summary>
	public AISimulationTeam[]				m_Team;


	public bool								m_IsGameStart = false;
	/// <summary>
	/// Set true by InitializeSimulation after Init has cleared it.
	/// </summary>
	public bool								m_IsGameOn = false;
	public bool								m_homeTeamLineUp = false;
	public bool								m_awayTeamLineUp = false;

	/// <summary>
	/// Only eIT_TOP and eIT_BOTTOM are ever assigned here. GetCurrentAtkTeam falls back to eTT_MAX
	/// and GetDefenseTeam to null for any other value, while GetCurrentPitcher and GetCurrentBatter
	/// treat any value other than top as the bottom half.
	/// </summary>
	public INNING_TYPE						m_InningType = INNING_TYPE.eIT_TOP;	

	/// <summary>
	/// Play mode chosen by the holder of this object. Init does not reset it, so it must already be
	/// set when InitializeSimulation runs, because chance mode there sets m_PlayCount to 999.
	/// </summary>
	public eGAME_PLAY_TYPE					m_Type;
	public eGAME_VIEW_TYPE					m_eViewType;

	/// <summary>
	/// Gates the drawing in OnDrawGizmos; Init clears it.
	/// </summary>
	public bool								m_TextBroadCast = false;
	/// <summary>
	/// When true, IsAttackModeAttack, IsDefenceModeAttack and IsScoringPosition all return false,
	/// whatever the game state.
	/// </summary>
	public bool								m_ChancePlayCancel = false;
	/// <summary>
	/// Reset to 0 by Init and set to 999 by InitializeSimulation in chance mode.
	/// </summary>
	public int								m_PlayCount = 0;

	public bool								m_IsMyHomeGround = false;

	public uint								m_Ground = 0;

	/// <summary>
	/// True when the user's team takes part. InitializeUITextBroadCast derives it from the team
	/// UIDs, while InitializeSimulation derives it from the lineup flags.
	/// </summary>
	public bool								m_IsMyTeamMatch = false;

	/// <summary>
	/// 1-based inning number. Score arrays are indexed with m_Inning - 1. It rises only when a
	/// bottom half ends, so the top and bottom of one inning share the same value.
	/// </summary>
	public int								m_Inning = 1;
	/// <summary>
	/// Outs in the current half, from 0 to 3. AddOut clamps it at 3, and a 3 stays in place through
	/// the waiting calls until BatterSimulation changes sides and resets it to 0.
	/// </summary>
	public int								m_OutCount = 0;
	public int								m_StrikeCount = 0;
	public int								m_BallCount = 0;

	/// <summary>
	/// Second step of the three-out handshake. BatterSimulation sets it once enough scaled frame
	/// time has built up in m_fInningChangeTime; the next call then performs the side change and
	/// clears it.
	/// </summary>
	private bool							m_bOutCountMax = false;

	/// <summary>
	/// True from the first BatterSimulation call that sees three outs until the side actually
	/// changes. Simulation checks it to skip InBatterBox during that wait.
	/// </summary>
	public bool								m_bWaitChangeTeam = false;
	/// <summary>
	/// Accumulates Time.deltaTime * Time.timeScale over the waiting calls. It is reset to 0 only
	/// when the side changes.
	/// </summary>
	private float							m_fInningChangeTime = 0.0f;

	/// <summary>
	/// The win, loss and winning-hit records share one convention: an m_PlayerUID of 0 means no
	/// player is recorded. Each field keeps the same object for the whole game, and SetPlayer and
	/// Clear change what it records.
	/// </summary>
	public SimulPlayerInfo					m_winPitcher;
	public SimulPlayerInfo					m_losePitcher;
	/// <summary>
	/// Relief pitchers credited with a hold in this game. An entry is added only when IsInHold
	/// finds no match, so a pitcher appears at most once. PitcherStateCheckScore removes entries
	/// when a run ties the game.
	/// </summary>
	public List<SimulPlayerInfo>			m_holdPitcher;

	/// <summary>
	/// First RBI batter since the score was last tied. PitcherStateCheckScore clears it on a tie
	/// and sets it only while its m_PlayerUID is 0.
	/// </summary>
	public SimulPlayerInfo					m_winningHitBatter;

	/// <summary>
	/// Three base slots: index 0 is first base, 1 is second and 2 is third. Each slot holds the
	/// runner and the pitcher who put him on base (m_OnBasePitcher); AddPoint charges the run to
	/// that pitcher. A slot is empty when m_Runner is null, and Init empties it.
	/// </summary>
	public AISimulationRunner[]				m_BaseRunner;

	//-------------for simulator-------------
	public AISimulationDataReader			m_aiSimulData;

	/// <summary>
	/// Inning in which SetMyTeamBuffValue last stored a buff; 0 after ClearMyTeamBuffValue.
	/// </summary>
	public int								m_TeamBuffInning = 0;
	/// <summary>
	/// Ten buff slots indexed by (int)eBUFF_TYPE. An enum value of 10 or more throws
	/// IndexOutOfRangeException in the setter and both getters.
	/// </summary>
	public BuffInfo[]						m_TeamBuff;
	/// <summary>
	/// Cleared by ClearMyTeamBuffValue.
	/// </summary>
	public bool								m_bTeamBuff = false;

	/// <summary>
	/// False after a call in which a steal attempt, or three outs already standing, took the place
	/// of the plate appearance. True after a plate appearance was resolved.
	/// </summary>
	public bool								m_turn = false;
	/// <summary>
	/// True only on the BatterSimulation call that switches sides; it is cleared near the end of
	/// every call before the game-over check.
	/// </summary>
	public bool								m_InningChange = false;

	/// <summary>
	/// Landing point of the last ball in play computed by OnHit; OnDrawGizmos draws it.
	/// </summary>
	private Vector3							m_BallPos = Vector3.zero;

	/// <summary>
	/// Home ground length taken from the team and ground tables; a hit whose length exceeds it is a
	/// home run. If either table lookup fails it keeps its previous value, which is 0.0f for a new
	/// manager, so every positive length then counts as a home run.
	/// </summary>
	private float							m_GroundLength = 0.0f;

	/// <summary>
	/// Game-wide tallies, zeroed in Init. m_so rises in IsStrikeOut and m_bb in IsBaseOnBalls. m_sb
	/// and m_sbx rise on successful and failed steals, m_h once per hit, m_r once per scoring
	/// runner and m_ab once per resolved plate appearance. m_if, m_of and m_gb count infield flies,
	/// outfield flies and ground balls, m_dp each extra out a ground-ball handler adds, and m_as
	/// each runner thrown out after an outfield fly.
	/// </summary>
	private int								m_so = 0;
	private int								m_sb = 0;
	private int								m_sbx = 0;
	private int								m_if = 0;
	private int								m_of = 0;
	private int								m_gb = 0;
	private int								m_bb = 0;
	private int								m_h = 0;
	private int								m_r = 0;
	private int								m_ab = 0;
	private int								m_dp = 0;
	private int								m_as = 0;
	//---------------------------------------

	public AISimulationManager()
	{
		// All owned objects are allocated once here. Init and the other reset paths clear them in
		// place and never reallocate, so references to the teams, runner slots and pitcher records
		// stay the same for the life of the manager.
		m_BaseRunner = new AISimulationRunner[3];
		m_BaseRunner[0] = new AISimulationRunner();
		m_BaseRunner[1] = new AISimulationRunner();
		m_BaseRunner[2] = new AISimulationRunner();

		m_holdPitcher = new List<SimulPlayerInfo>();

		m_winPitcher = new SimulPlayerInfo();
		m_losePitcher = new SimulPlayerInfo();

		m_winningHitBatter = new SimulPlayerInfo();

		m_Team = new AISimulationTeam[2];
		m_Team[0] = new AISimulationTeam();
		m_Team[1] = new AISimulationTeam();

		// The literal 10 must match the loop bound in ClearMyTeamBuffValue and cover every
		// eBUFF_TYPE value used as an index.
		m_TeamBuff = new BuffInfo[10];
		for ( int i = 0; i < 10; ++i )
		{
			m_TeamBuff[i] = new BuffInfo();
		}
	}

	/// <summary>
	/// Decides the end of the game from inning 9 on. A bottom half ends it in three cases: three
	/// outs with unequal scores; fewer than three outs once the home team leads, so a walk-off
	/// stops play at once; or three outs in inning 12 even when tied. A top half ends it only with
	/// three outs and the home team ahead, so the bottom half is not played. Example: top of 9 ends
	/// 3 to 2 for home, game over; if it ends 2 to 3, the bottom half is played.
	/// </summary>
	private bool IsGameOver()
	{
		if ( m_Inning >= 9 )
		{
			if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				if ( m_OutCount == 3 && m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score != m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
				{
					return true;
				}
				else if ( m_OutCount < 3 && m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
				{
					return true;
				}
				else if ( m_Inning == 12 && m_OutCount == 3 )
				{
					return true;
				}
			}
			else if(m_InningType == INNING_TYPE.eIT_TOP)
			{
				if ( m_OutCount == 3 && m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// The top half means the visitor bats and the bottom half the home team. Any other
	/// m_InningType yields eTT_MAX, which callers must not use as an array index.
	/// </summary>
	public TEAM_TYPE GetCurrentAtkTeam()
	{
		if ( m_InningType == INNING_TYPE.eIT_TOP )
			return TEAM_TYPE.eTT_VISITOR;
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			return TEAM_TYPE.eTT_HOME;

		return TEAM_TYPE.eTT_MAX;
	}

	/// <summary>
	/// Searches the teams in array order and returns the first player whose card matches, so a card
	/// found on both teams resolves to the lower index. Returns null when no team has it.
	/// </summary>
	private AISimulationPlayer FindPlayerCardData( uint cardID )
	{
		AISimulationPlayer playerCardData = null;

		for ( int i = 0; i < m_Team.Length; ++i )
		{
			playerCardData = m_Team[i].GetPlayer( cardID );
			if ( playerCardData != null )
			{
				return playerCardData;
			}
		}

		return null;
	}

	/// <summary>
	/// Resets the counters, runner slots, pitcher records and both teams for a new game, and starts
	/// the top of inning 1 with the play view. It does not touch m_Type, m_UITextBroadCast, the
	/// buff slots, m_GroundLength or the three-out handshake fields, so those carry over from an
	/// earlier game.
	/// </summary>
	public void Init()
	{
		m_IsGameOn = false;
		m_IsGameStart = false;

		m_IsMyHomeGround = false;

		//------------------
		m_TextBroadCast = false;
		m_ChancePlayCancel = false;
		m_IsMyTeamMatch = false;

		m_turn = false;
		//------------------

		m_BaseRunner[0].Init();
		m_BaseRunner[1].Init();
		m_BaseRunner[2].Init();

		m_Ground = 0;

		m_PlayCount = 0;
		m_Inning = 1;
		m_OutCount = 0;
		m_StrikeCount = 0;
		m_BallCount = 0;

		m_holdPitcher.Clear();
		m_winPitcher.Clear();
		m_losePitcher.Clear();

		m_winningHitBatter.Clear();

		// The loop bound is eTT_MAX, so m_Team must hold at least that many teams.
		for ( int i = 0; i < (int)TEAM_TYPE.eTT_MAX; ++i )
		{
			m_Team[i].Init();
		}

		m_so = 0;
		m_sb = 0;
		m_sbx = 0;
		m_if = 0;
		m_of = 0;
		m_gb = 0;
		m_bb = 0;
		m_h = 0;
		m_r = 0;
		m_ab = 0;
		m_dp = 0;
		m_as = 0;

		m_InningType = INNING_TYPE.eIT_TOP;

		m_eViewType = eGAME_VIEW_TYPE.eGVT_PLAY;
	}

	/// <summary>
	/// Attaches the broadcast UI and brings it up to date with the current score and attacking
	/// side. It then reloads the simulation data, recomputes m_IsMyTeamMatch from the team UIDs and
	/// reloads the ground length. It relies on the team UIDs set by InitializeSimulation, and it
	/// must come after that call because InitializeSimulation clears m_UITextBroadCast.
	/// </summary>
	public void InitializeUITextBroadCast( UITextBroadCast uiTextBroadCast )
	{
		m_UITextBroadCast = uiTextBroadCast;

		if ( null != m_UITextBroadCast )
		{
			SetScoreBoard();
			m_UITextBroadCast.ActiveFocusAttackTeam( m_InningType );
		}

		//--------------------------------
		m_aiSimulData = GlobalData.GetLevelManager().m_AISimulationData;

		uint userTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		// Here the match counts as the user's when either team UID equals the user's team UID.
		// InitializeSimulation uses the lineup flags instead, so calling this method can change
		// the value.
		if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID == userTeamUID ||
			 m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_UID == userTeamUID )
		{
			m_IsMyTeamMatch = true;
		}
		else
		{
			m_IsMyTeamMatch = false;
		}
		//--------------------------------

		SetGroundLength();
	}

	/// <summary>
	/// Prepares a fresh game. Init resets all state, the team UIDs and sides are assigned, and each
	/// team builds its players with its own rotation value. The UI is detached, so
	/// InitializeUITextBroadCast must follow for any display. The ground length is read for the
	/// home team set here.
	/// </summary>
	public void InitializeSimulation( E_GAME_MODE eGameMode, uint homeTeam, uint awayTeam, bool bHomeMyLineup, bool bAwayMyLineup, int homeRot, int awayRot )
	{
		Init();

		m_IsGameOn = true;

		m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID = homeTeam;
		m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_UID = awayTeam;
		m_Team[(int)TEAM_TYPE.eTT_HOME].m_teamType = TEAM_TYPE.eTT_HOME;
		m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_teamType = TEAM_TYPE.eTT_VISITOR;

		// In Promotion mode the my-lineup flags are ignored when building the teams, though they
		// still decide m_IsMyTeamMatch below.
		if( eGameMode == E_GAME_MODE.Promotion )
		{
			m_Team[(int)TEAM_TYPE.eTT_HOME].TeamPlayerSettingSimulation( eGameMode, homeRot, false);
			m_Team[(int)TEAM_TYPE.eTT_VISITOR].TeamPlayerSettingSimulation( eGameMode, awayRot, false);
		}
		else
		{
			m_Team[(int)TEAM_TYPE.eTT_HOME].TeamPlayerSettingSimulation( eGameMode, homeRot, bHomeMyLineup);
			m_Team[(int)TEAM_TYPE.eTT_VISITOR].TeamPlayerSettingSimulation( eGameMode, awayRot, bAwayMyLineup);
		}

		m_UITextBroadCast = null;

		//--------------------------------
		m_aiSimulData = GlobalData.GetLevelManager().m_AISimulationData;

		uint userTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		// m_IsMyTeamMatch follows the caller's lineup flags, not a UID comparison.
		if ( bHomeMyLineup == true || bAwayMyLineup == true )
		{
			m_IsMyTeamMatch = true;
		}
		else
		{
			m_IsMyTeamMatch = false;
		}

		// Chance mode starts with m_PlayCount at 999 instead of the 0 set by Init.
		if ( m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE )
		{
			m_PlayCount = 999;
		}
		//--------------------------------

		SetGroundLength();
	}

	/// <summary>
	/// Stores a value and its add type in the slot for the buff type and records the current inning
	/// in m_TeamBuffInning. A second call for the same type overwrites the first; the other slots
	/// keep their values.
	/// </summary>
	public void SetMyTeamBuffValue( eBUFF_TYPE type, int addType, int value )
	{
		m_TeamBuffInning = m_Inning;

		m_TeamBuff[(int)type].m_value = value;
		m_TeamBuff[(int)type].m_type = addType;
	}

	/// <summary>
	/// Returns the value stored for the buff type; after ClearMyTeamBuffValue it is whatever
	/// BuffInfo.Init leaves.
	/// </summary>
	public int GetMyTeamBuffValue( eBUFF_TYPE type )
	{
		return m_TeamBuff[(int)type].m_value;
	}

	/// <summary>
	/// Returns the add type stored alongside the value by SetMyTeamBuffValue.
	/// </summary>
	public int GetMyTeamBuffAddType( eBUFF_TYPE type )
	{
		return m_TeamBuff[(int)type].m_type;
	}

	/// <summary>
	/// Re-initializes all ten slots and resets the buff inning and flag. The loop bound must stay
	/// equal to the array size set in the constructor.
	/// </summary>
	public void ClearMyTeamBuffValue()
	{
		m_TeamBuffInning = 0;

		for ( int i = 0; i < 10; ++i )
		{
			m_TeamBuff[i].Init();
		}

		m_bTeamBuff = false;
	}

	/// <summary>
	/// Decides from the half inning and GlobalData.m_PlayData.IsMyHome whether the user's side is
	/// batting: the top half when the user is the visitor, the bottom half when the user is home.
	/// It reads the global flag, not the team UIDs in m_Team.
	/// </summary>
	public bool IsMyTeamAttack()
	{
		if ( ( m_InningType == INNING_TYPE.eIT_TOP && false == GlobalData.m_PlayData.IsMyHome ) ||
			 ( m_InningType == INNING_TYPE.eIT_BOTTOM && true == GlobalData.m_PlayData.IsMyHome ) )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Mirror of IsMyTeamAttack for fielding. For TOP and BOTTOM exactly one of the two returns
	/// true; for any other half-inning value both return false.
	/// </summary>
	public bool IsMyTeamDefence()
	{		
		if ( ( m_InningType == INNING_TYPE.eIT_TOP && true == GlobalData.m_PlayData.IsMyHome ) ||
			 ( m_InningType == INNING_TYPE.eIT_BOTTOM && false == GlobalData.m_PlayData.IsMyHome ) )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// True only in attack play type, without cancellation, with fewer than three outs, while the
	/// user's side bats.
	/// </summary>
	public bool IsAttackModeAttack()
	{
		if ( m_ChancePlayCancel == true || m_Type != eGAME_PLAY_TYPE.eGPT_ATTACK )
			return false;

		// Reads the out count of the simulator stored in GlobalData.m_PlayData.AIsimulator, not
		// this instance's m_OutCount. The two agree only when that global refers to this object.
		if ( GlobalData.m_PlayData.AIsimulator.m_OutCount >= 3 )
			return false;

		if ( true == IsMyTeamAttack() )
			return true;

		return false;
	}

	/// <summary>
	/// True in defence play type, without cancellation, while the user's side fields. Unlike the
	/// attack check it has no out-count limit.
	/// </summary>
	public bool IsDefenceModeAttack()
	{
		if ( m_ChancePlayCancel == true || m_Type != eGAME_PLAY_TYPE.eGPT_DEFENCE )
			return false;

		if ( true == IsMyTeamDefence() )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// True only in Promotion mode with fewer than three outs on the global simulator, when a
	/// promotion character is found and IsMyCharacterOrder(false) returns true for it. A missing
	/// character returns false.
	/// </summary>
	public bool IsPromotionModeAttack()
	{
		if( GlobalData.m_PlayData.AIsimulator.m_OutCount >= 3 || GlobalData.m_PlayData.mode != E_GAME_MODE.Promotion )
			return false;

		PromotionCharacterData myCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter( true, 0, true );

		if( myCharacter == null )
			return false;

		return myCharacter.IsMyCharacterOrder(false);
	}

	/// <summary>
	/// Looks up the home team's record, then its home ground, and copies that ground's length into
	/// m_GroundLength. A failed lookup at either step logs an error and returns early, leaving
	/// m_GroundLength unchanged.
	/// </summary>
	private void SetGroundLength()
	{
		BTeamTBL teamTable = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamData = null;

		if ( teamTable.FindFromTBL( m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID, out teamData ) == false )
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID );
			return;
		}

		BCommonGroundTBL homeGroundTable = GlobalData.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
		BCommonGround homeGroundData = null;
		if ( homeGroundTable.FindFromTBL( teamData.m_HomeGround, out homeGroundData ) == false )
		{
			Debug.LogError( "BCommonGroundTBL ID not Exist!! ID : " + teamData.m_HomeGround );
			return;
		}

		m_GroundLength = homeGroundData.m_Length;
	}

	public void SaveOnGameData()
	{
	}

	/// <summary>
	/// Prepares the next plate appearance. The pitcher is settled before the batter because
	/// BatterChange reads the fielding pitcher's hand to choose a pinch hitter. The display is
	/// refreshed last so it shows both changes.
	/// </summary>
	public void InBatterBox()
	{
		PitcherChange();

		BatterChange();

		DisplayStateUI();
	}

	/// <summary>
	/// Rewrites every inning cell played so far, plus the run, hit, walk and error totals. In a top
	/// half the home team's cell for the current inning is skipped because that team has not batted
	/// yet. Example: in the top of 3 it writes away cells 0, 1 and 2 and home cells 0 and 1; in the
	/// bottom of 3 it writes cells 0 to 2 for both. Each team's m_InningScore must hold at least
	/// m_Inning entries.
	/// </summary>
	public void SetScoreBoard()
	{
		if ( null == m_UITextBroadCast )
			return;

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			for ( int i = 0; i < m_Inning; ++i )
			{
				m_UITextBroadCast.SetAwayTeamInningScore( i, m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_InningScore[i] );

				if ( m_Inning - 1 == i )
					continue;

				m_UITextBroadCast.SetHomeTeamInningScore( i, m_Team[(int)TEAM_TYPE.eTT_HOME].m_InningScore[i] );
			}
		}
		else
		{
			for ( int i = 0; i < m_Inning; ++i )
			{
				m_UITextBroadCast.SetAwayTeamInningScore( i, m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_InningScore[i] );
				m_UITextBroadCast.SetHomeTeamInningScore( i, m_Team[(int)TEAM_TYPE.eTT_HOME].m_InningScore[i] );
			}
		}

		m_UITextBroadCast.SetAwayTeamRun( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score );
		m_UITextBroadCast.SetHomeTeamRun( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score );

		m_UITextBroadCast.SetAwayTeamHit( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_HCount );
		m_UITextBroadCast.SetHomeTeamHit( m_Team[(int)TEAM_TYPE.eTT_HOME].m_HCount );

		m_UITextBroadCast.SetAwayTeamBall( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_BBCount );
		m_UITextBroadCast.SetHomeTeamBall( m_Team[(int)TEAM_TYPE.eTT_HOME].m_BBCount );

		m_UITextBroadCast.SetAwayTeamError( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_ErrorCount );
		m_UITextBroadCast.SetHomeTeamError( m_Team[(int)TEAM_TYPE.eTT_HOME].m_ErrorCount );
	}

	/// <summary>
	/// Shows the current batter, the opposing pitcher, the next batter in order, the three bases
	/// and the out count. The next-batter index wraps after the ninth slot, so m_BatterLineup needs
	/// at least nine entries. Example: current index 8 shows index 0 as next.
	/// </summary>
	public void DisplayStateUI()
	{
		if ( null == m_UITextBroadCast )
			return;

		int nextBatterIndex = 0;

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			nextBatterIndex = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_CurrBatterLineUp;

			m_UITextBroadCast.SetAwayBatterInfo();
			m_UITextBroadCast.SetHomePitcherInfo();

			m_UITextBroadCast.SetCurAwayBatterTBCSelect( nextBatterIndex );

			nextBatterIndex += 1;
			if ( nextBatterIndex >= 9 )
				nextBatterIndex = 0;

			m_UITextBroadCast.SetAwayNextBatterInfo( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_BatterLineup[nextBatterIndex].GetPlayerCardInfo() );
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			nextBatterIndex = m_Team[(int)TEAM_TYPE.eTT_HOME].m_CurrBatterLineUp;

			m_UITextBroadCast.SetHomeBatterInfo();
			m_UITextBroadCast.SetAwayPitcherInfo();

			m_UITextBroadCast.SetCurHomeBatterTBCSelect( nextBatterIndex );

			nextBatterIndex += 1;
			if ( nextBatterIndex >= 9 )
				nextBatterIndex = 0;

			m_UITextBroadCast.SetHomeNextBatterInfo( m_Team[(int)TEAM_TYPE.eTT_HOME].m_BatterLineup[nextBatterIndex].GetPlayerCardInfo() );
		}

		//--------------------------------
		if ( null != m_UITextBroadCast )
		{
			// Each base shows its runner's card, or is cleared with null when the slot is empty.
			if ( null != m_BaseRunner[0].m_Runner )
			{
				m_UITextBroadCast.SetBaseRunner( true, 0, m_BaseRunner[0].m_Runner.GetPlayerCardInfo() );
			}
			else
			{
				m_UITextBroadCast.SetBaseRunner( false, 0, null );
			}

			if ( null != m_BaseRunner[1].m_Runner )
			{
				m_UITextBroadCast.SetBaseRunner( true, 1, m_BaseRunner[1].m_Runner.GetPlayerCardInfo() );
			}
			else
			{
				m_UITextBroadCast.SetBaseRunner( false, 1, null );
			}

			if ( null != m_BaseRunner[2].m_Runner )
			{
				m_UITextBroadCast.SetBaseRunner( true, 2, m_BaseRunner[2].m_Runner.GetPlayerCardInfo() );
			}
			else
			{
				m_UITextBroadCast.SetBaseRunner( false, 2, null );
			}
		}

		m_UITextBroadCast.SetOutCount( m_OutCount );
	}

	/// <summary>
	/// Returns the fielding team: home in a top half, visitor in a bottom half, null for any other
	/// half-inning value.
	/// </summary>
	public AISimulationTeam GetDefenseTeam()
	{
		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			return m_Team[(int)TEAM_TYPE.eTT_HOME];
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			return m_Team[(int)TEAM_TYPE.eTT_VISITOR];
		}

		return null;
	}

	/// <summary>
	/// Simulates one step and returns false once the game is over. The step is either a steal
	/// attempt, which takes the place of the plate appearance, or a full plate appearance: forced
	/// opponent hit, strikeout, walk or ball in play. The game-over test runs next. At three outs,
	/// a handshake across calls then changes sides. Because the game-over test comes first, a final
	/// third out ends the game instead of switching halves.
	/// </summary>
	public bool BatterSimulation()
	{
		AISimulationPlayer batter = null;
		AISimulationPlayer pitch = null;

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			batter = m_Team[(int)TEAM_TYPE.eTT_VISITOR].GetCurrBatter();
			// Each skill manager that is present is checked with its player's own team side before
			// any outcome roll.
			pitch = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;

			//skill check
			if ( batter.GetPlayerCardInfo().GetSkillManager() != null )
				batter.GetPlayerCardInfo().GetSkillManager().CheckSkill( TEAM_TYPE.eTT_VISITOR );
			if ( pitch.GetPlayerCardInfo().GetSkillManager() != null )
				pitch.GetPlayerCardInfo().GetSkillManager().CheckSkill( TEAM_TYPE.eTT_HOME );
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			batter = m_Team[(int)TEAM_TYPE.eTT_HOME].GetCurrBatter();
			pitch = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;

			//skill check
			if ( batter.GetPlayerCardInfo().GetSkillManager() != null )
				batter.GetPlayerCardInfo().GetSkillManager().CheckSkill( TEAM_TYPE.eTT_HOME );
			if ( pitch.GetPlayerCardInfo().GetSkillManager() != null )
				pitch.GetPlayerCardInfo().GetSkillManager().CheckSkill( TEAM_TYPE.eTT_VISITOR );
		}

		//check steal base
		if ( true == IsStealBase(pitch) )
		{
			// A steal attempt, or three outs already standing, uses up the call: the batter keeps
			// his place in the order and no pitches are counted.
			m_turn = false;
		}
		else	
		{
			//check opponent force hit
			if ( true == IsOpponentForceHit(batter, pitch) )
			{
				//ai is forcehit
			}
			else
			{
				//check strikeout
				if ( true == IsStrikeOut(batter, pitch) )
				{
					//ai is strikeout
					batter.AddBatterSO();
					pitch.AddPitcherSO();

					// The out goes through AddOut so the pitcher's out and the win and hold checks
					// also run for strikeouts.
					AddOut();

					if ( null != m_UITextBroadCast )
					{
						string text = batter.GetPlayerCardBaseInfo().GetName() + " " + BCommonStringTBL.GetStringG(GAME_TEXT.eGT_220067) + " " +
						BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

						m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_STRIKEOUT, true );
					}
				}
				else
				{
					//check base on balls
					if ( true == IsBaseOnBalls(batter, pitch) )
					{
						// Walk statistics are recorded before the runners are moved.
						batter.AddBatterBB();
						pitch.AddPitcherBB();

						//ai is base on balls
						OnBaseOnBallsRunnerAdvance( batter, pitch );
					}
					else
					{
						//ai is hit
						OnHit( batter, pitch );
					}
				}
			}

			// Pitches thrown in this plate appearance. The integer overload of Random.Range
			// excludes its upper bound, so a table maximum of 8 gives 1 to 7 pitches. The count is
			// added to the pitcher's today record and current throw count and passed to
			// CalcPitcherStrength.
			int tossingBall = UnityEngine.Random.Range( 1, m_aiSimulData.GetDataInt( AI_SIMULATION_DATA.eASD_AB_PITCHING_COUNT_MAX ) );
			pitch.GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.PITCHCOUNT, tossingBall );
			pitch.GetPlayerCardInfo().SetCurrentThrowCount( pitch.GetPlayerCardInfo().GetCurrentThrowCount() + tossingBall );
			m_StrikeCount = UnityEngine.Random.Range( 0, tossingBall );
			if ( m_StrikeCount > 3 )
				m_StrikeCount = 3;
			m_BallCount = tossingBall - m_StrikeCount;
			if ( m_BallCount > 4 )
				m_BallCount = 4;

			CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_THROW, tossingBall );

			// The batting team moves to its next batter after every resolved plate appearance,
			// including one that made the third out, so that team's next half starts with the
			// following hitter.
			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].AddNextLineUp();
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].AddNextLineUp();
			}

			// m_turn marks that a plate appearance was completed on this call.
			m_ab++;
			m_StrikeCount = 0;
			m_BallCount = 0;
			m_turn = true;
		}

		//end game
		m_InningChange = false;

		// Checked before the side change so IsGameOver still sees three outs on the board. The
		// result text names the leading team from the team table, or uses the tie text.
		if ( IsGameOver() == true )
		{
			if ( null != m_UITextBroadCast )
			{
				string text = string.Empty;

				if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
				{
					BTeamTBL teamTable = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
					BTeam teamData = null;

					// teamData must be found here whenever a broadcast is attached, because its
					// name is read right after.
					teamTable.FindFromTBL( m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID, out teamData );

					text = teamData.m_Name + " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220089 );
				}
				else if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score < m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
				{
					BTeamTBL teamTable = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
					BTeam teamData = null;

					teamTable.FindFromTBL( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_UID, out teamData );

					text = teamData.m_Name + " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220089 );
				}
				else
				{
					text = BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220212 );
				}

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_END, true );
			}

			return false;
		}

		//check out 3
		if ( m_OutCount == 3 )
		{
			// First stage. The first call with three outs raises m_bWaitChangeTeam and adds scaled
			// frame time; once the sum reaches 0.01 the next call takes the other branch. Example:
			// deltaTime 0.016 with timeScale 1 reaches it on the first call, so the change happens
			// on the second. While outs stay at three, IsStealBase ends by returning true, so
			// these calls simulate no plate appearance.
			if ( false == m_bOutCountMax )
			{
				m_bWaitChangeTeam = true;
				m_fInningChangeTime += ( Time.deltaTime * Time.timeScale );
				if ( m_fInningChangeTime >= 0.01f )
				{
					m_bOutCountMax = true;
				}
			}
			else
			{
				// Second stage: clears the handshake and flips the half inning.
				m_bOutCountMax = false;

				m_bWaitChangeTeam = false;
				m_fInningChangeTime = 0;

				m_InningChange = true;

				if ( m_InningType == INNING_TYPE.eIT_TOP )
				{
					if ( null != m_UITextBroadCast )
					{
						string text = BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220087 ) + " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220093 );
						TEXT_EFFECT_TYPE textEffect = TEXT_EFFECT_TYPE.eTET_TEAMCHANGE;

						if ( m_UITextBroadCast.m_gameEnd == true )
						{
							textEffect = TEXT_EFFECT_TYPE.eTET_NONE;
						}
						else
						{
							text += " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220101 );
						}

						// The inning number is prefixed to the text by string concatenation. In
						// the bottom branch it still holds the finished inning because the
						// increment comes later.
						m_UITextBroadCast.SetBroadCaseText( m_Inning + text,  textEffect, true );
						m_UITextBroadCast.OnHitAniStop();
					}

					m_InningType = INNING_TYPE.eIT_BOTTOM;
				}
				else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
				{
					if ( null != m_UITextBroadCast )
					{
						string text = BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220088 ) + " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220093 );
						TEXT_EFFECT_TYPE textEffect = TEXT_EFFECT_TYPE.eTET_TEAMCHANGE;

						if ( m_UITextBroadCast.m_gameEnd == true )
						{
							textEffect = TEXT_EFFECT_TYPE.eTET_NONE;
						}
						else
						{
							text += " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220101 );
						}

						m_UITextBroadCast.SetBroadCaseText( m_Inning + text, textEffect, true );
						m_UITextBroadCast.OnHitAniStop();
					}

					// Only the end of a bottom half advances the inning.
					m_Inning += 1;
					m_InningType = INNING_TYPE.eIT_TOP;
				}

				// Runners and outs are reset for the new half before the scoreboard and state
				// display are refreshed for it.
				m_BaseRunner[0].Init();
				m_BaseRunner[1].Init();
				m_BaseRunner[2].Init();
				m_OutCount = 0;

				if ( null != m_UITextBroadCast )
				{
					m_UITextBroadCast.NotifyTBCPlayChangeInnig( m_InningType );
				}

				// Passing true lets Battle mode show the inning alarm at each side change.
				UpdateScoreBoard( true );

				DisplayStateUI();
			}
		}

		return true;
	}

	/// <summary>
	/// Does nothing without a broadcast UI. Otherwise it writes the inning cell of the team now
	/// batting, syncs the scene's old-score display when a scene manager is present, and moves the
	/// attack focus. In Battle mode, when bTurnChangeOrStart is set and the config alarm value is
	/// 1, it also refreshes the state display, turns mission auto play off and shows the alarm box.
	/// </summary>
	public void UpdateScoreBoard( bool bTurnChangeOrStart = false )
	{
		if ( null != m_UITextBroadCast )
		{
			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_UITextBroadCast.SetAwayTeamInningScore( (m_Inning - 1), m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_InningScore[(m_Inning - 1)] );
			}
			else
			{
				m_UITextBroadCast.SetHomeTeamInningScore( (m_Inning - 1), m_Team[(int)TEAM_TYPE.eTT_HOME].m_InningScore[(m_Inning - 1)] );
			}

			// Casting a null game manager gives null, which skips the score sync.
			HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
			if( null != sceneMgr )
				sceneMgr.m_SceneUI.ScoreUI.SetOldScore(
										m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score,
										m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score
										);

			m_UITextBroadCast.ActiveFocusAttackTeam( m_InningType );


			if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Battle )
			{
				//자동 전광판 알림
				if ( bTurnChangeOrStart )
				if ( GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_NetworkInningAlarm == 1 )
				{
                    DisplayStateUI();

					GlobalData.GetLevelManager().m_MissionManager.AutoPlay = false;
                    if ( null != m_UITextBroadCast )
                    {
                        m_UITextBroadCast.ShowNetworkInningAlarmMsgBox(true);
                    }
				}
			}
		}
	}

	/// <summary>
	/// Reports the final scores and hands each team its result together with the shared win, loss,
	/// hold and winning-hit records; on a tie both teams get false. resultWin is true only when the
	/// side given by GlobalData.m_PlayData.IsMyHome won, and it feeds the Challenge mode win count.
	/// </summary>
	public void GameResult( out int nHomeScore, out int nAwayScore )
	{
		nHomeScore = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score;
		nAwayScore = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score;

		bool resultWin = false;

		if ( nHomeScore > nAwayScore )
		{
			m_Team[(int)TEAM_TYPE.eTT_HOME].PlayerResult( true, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );
			m_Team[(int)TEAM_TYPE.eTT_VISITOR].PlayerResult( false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );

			if ( true == GlobalData.m_PlayData.IsMyHome )
			{
				resultWin = true;
			}
		}
		else if ( nHomeScore < nAwayScore )
		{
			m_Team[(int)TEAM_TYPE.eTT_HOME].PlayerResult( false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );
			m_Team[(int)TEAM_TYPE.eTT_VISITOR].PlayerResult( true, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );

			if ( false == GlobalData.m_PlayData.IsMyHome )
			{
				resultWin = true;
			}
		}
		else
		{
			m_Team[(int)TEAM_TYPE.eTT_HOME].PlayerResult( false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );
			m_Team[(int)TEAM_TYPE.eTT_VISITOR].PlayerResult( false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );
		}

		// In Challenge mode the win is counted first. The result UI is then set and the challenge
		// is marked as having a result, whether the game was won, lost or tied.
		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge )
		{
			if ( resultWin == true )
			{
				GlobalData.m_PlayData.challengeMgr.UpdateChallenge( E_CHALLENGE_TYPE.eCT_Game_Win, 1 );
			}

			GlobalData.m_PlayData.challengeMgr.SetResultUI();
			GlobalData.m_PlayData.challengeMgr.result = true;
		}
	}

	/// <summary>
	/// Plays a whole game with no display, since InitializeSimulation detaches the broadcast UI,
	/// and returns the final scores. InBatterBox runs once before the first plate appearance and
	/// again after each call, except while a side change is pending.
	/// </summary>
	public void Simulation( E_GAME_MODE eGameMode, uint homeTeam, uint awayTeam, bool bHomeMyLineup, bool bAwayMyLineup, int homeRot, int awayRot,
		out int homeScore, out int awayScore )
	{
		InitializeSimulation( eGameMode, homeTeam, awayTeam, bHomeMyLineup, bAwayMyLineup, homeRot, awayRot );

		InBatterBox();

		// The loop ends only when BatterSimulation reports game over through IsGameOver.
		while ( true == BatterSimulation() )
		{
			// During the three-out handshake no new batter is set up, because the next call only
			// finishes the side change. InBatterBox runs again once the new half has begun.
			if ( m_OutCount == 3 && m_bWaitChangeTeam == true )
			{
				//delay..
			}
			else
			{
				InBatterBox();
			}
		}

		GameResult( out homeScore, out awayScore );
	}

	/// <summary>
	/// Finds the home team's pitcher by card ID: the current pitcher first, then the six relief
	/// slots. Returns null if none match. m_PitcherSub must have at least six entries.
	/// </summary>
	private AISimulationPlayer GetHomeTeamPitcher( uint cardID )
	{
		if ( cardID == m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.GetPlayerCardInfo().GetCardID() )
		{
			return m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;
		}

		for ( int i = 0; i < 6; ++i )
		{
			if ( cardID == m_Team[(int)TEAM_TYPE.eTT_HOME].m_PitcherSub[i].GetPlayerCardInfo().GetCardID() )
			{
				return m_Team[(int)TEAM_TYPE.eTT_HOME].m_PitcherSub[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Visitor counterpart of GetHomeTeamPitcher, with the same search order and the same six-slot
	/// requirement.
	/// </summary>
	private AISimulationPlayer GetAwayTeamPitcher( uint cardID )
	{
		if ( cardID == m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.GetPlayerCardInfo().GetCardID() )
		{
			return m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;
		}

		for ( int i = 0; i < 6; ++i )
		{
			if ( cardID == m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_PitcherSub[i].GetPlayerCardInfo().GetCardID() )
			{
				return m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_PitcherSub[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Counts occupied base slots, 0 to 3; GetHoldConditionOutCount uses it.
	/// </summary>
	private int GetRunnerCount()
	{
		int count = 0;

		for ( int i = 0; i < 3; ++i )
		{
			if ( null != m_BaseRunner[i].m_Runner )
			{
				count += 1;
			}
		}

		return count;
	}

	/// <summary>
	/// True only in chance play type, when not cancelled, with a runner on second or third. Every
	/// other play type returns false, even with runners in scoring position.
	/// </summary>
	public bool IsScoringPosition()
	{
		if ( m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE )
		{
			if ( m_ChancePlayCancel == true )
				return false;

			if ( null != m_BaseRunner[2].m_Runner )
			{
				return true;
			}

			if ( null != m_BaseRunner[1].m_Runner )
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Credits one run for the runner in runRunner. The runner gets AddBatterR, his on-base pitcher
	/// gets the allowed run, the batting team's score and current inning cell rise, and
	/// PitcherStateCheckScore updates the pitcher records. Callers must call it before clearing the
	/// slot with Init, because it reads both m_Runner and m_OnBasePitcher from that slot. rbiBatter
	/// may be null, as on double-play runs; then no winning-hit batter is recorded.
	/// </summary>
	private void AddPoint( AISimulationRunner runRunner, AISimulationPlayer rbiBatter, AISimulationPlayer pitcher )
	{
		MonoBehaviourExtend ghdlSceneManager = GlobalData.GetGameManager();
		// The crowd sound plays only when the game manager reports the eT_HDLSceneManager class
		// type.
		if ( ghdlSceneManager.GetClassType() == (int)MONOBEHAVIOUR.eT_HDLSceneManager )
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD1 );

		}
		runRunner.m_Runner.AddBatterR();
		runRunner.m_OnBasePitcher.AddPitcherR();

		// AddScore receives the 1-based inning, while the display reads m_InningScore at m_Inning
		// - 1.
		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			//---------------------------score
			m_Team[(int)TEAM_TYPE.eTT_VISITOR].AddScore( m_Inning );

			if ( null != m_UITextBroadCast )
			{
				m_UITextBroadCast.SetAwayTeamRun( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score );

				m_UITextBroadCast.SetAwayTeamInningScore( ( m_Inning - 1 ), m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_InningScore[( m_Inning - 1 )] );
			}
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			//---------------------------score
			m_Team[(int)TEAM_TYPE.eTT_HOME].AddScore( m_Inning );

			if ( null != m_UITextBroadCast )
			{
				m_UITextBroadCast.SetHomeTeamRun( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score );

				m_UITextBroadCast.SetHomeTeamInningScore( ( m_Inning - 1 ), m_Team[(int)TEAM_TYPE.eTT_HOME].m_InningScore[( m_Inning - 1 )] );
			}
		}

		// Runs after the score has changed, so the tie and lead checks see the new score.
		PitcherStateCheckScore( runRunner.m_OnBasePitcher, rbiBatter, pitcher );

	}

	/// <summary>
	/// Records one out for the fielding team's current pitcher and for the half inning, clamping
	/// the count at 3, then re-evaluates the win and hold records. Every out in this class goes
	/// through here.
	/// </summary>
	private void AddOut()
	{
		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.AddPitcherOut();
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.AddPitcherOut();
		}

		m_OutCount += 1;

		if ( m_OutCount > 3 )
			m_OutCount = 3;

		// Runs after the count changes, once per out.
		PitcherStateCheckOutCount();
	}

	/// <summary>
	/// Tries a steal of third, then a steal of second, each at most once per call. Returns true if
	/// either was attempted, or if three outs stand after the first attempt. The order matters: a
	/// successful steal of third empties second, so the runner from first may try for second in the
	/// same call. A caught runner is removed and charged through AddOut; a successful one moves up
	/// one slot together with his on-base pitcher.
	/// </summary>
	public bool IsStealBase( AISimulationPlayer pitcher )
	{
		int randomPer = 0;
		bool bStealBaseRunner1 = false;
		bool bStealBaseRunner0 = false;
		bool ableStealBase = false;
		bool ableStealSecondBase = false;

		// The catcher's steal-throw stat is read once and used for both attempts.
		float catcherBaseRunningStat = GetDefenseTeam().GetDefensePlayer( BPLAYER_DEF_POSITION.eBPDP_CATCHER ).GetSBThrowStat();

		// Third is tried only with a runner on second and third empty. The runner must reach the
		// fast-runner speed and then roll, from 0 to 99, under the try rate; slower runners never
		// try for third.
		if ( null != m_BaseRunner[1].m_Runner &&
			 null == m_BaseRunner[2].m_Runner )
		{
			randomPer = UnityEngine.Random.Range( 0, 100 );

			if ( m_BaseRunner[1].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetDataInt( AI_SIMULATION_DATA.eASD_3BASE_SB_FAST_RUN ) )
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_3BASE_SB_FAST_RUN_TRY ) )
				{
					ableStealBase = true;
				}
			}
		}

		if ( ableStealBase == true )
		{
			m_BaseRunner[1].m_Runner.AddBatterTrySB();

			bool success = false;
			randomPer = UnityEngine.Random.Range( 0, 100 );
			// Catcher stat minus runner stat picks the success rate by band: -70 to -40, -40 to
			// -10, -10 to 20 and 20 to 40, each with its lower bound inclusive, then 40 to 56
			// inclusive. Example: catcher 50 and runner 70 give -20, so the roll must be under the
			// -40 to -10 rate. A difference outside -70 to 56 leaves success false and the runner
			// is caught.
			float difSBBaserunningStat = catcherBaseRunningStat - m_BaseRunner[1].m_Runner.GetBaseRunningStat();

			if ( -70.0f <= difSBBaserunningStat && difSBBaserunningStat < -40.0f )
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SB_M70TOM40_RUNNER ) )
				{
					success = true;
				}
			}
			else if ( -40.0f <= difSBBaserunningStat && difSBBaserunningStat < -10.0f )
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SB_M40TOM10_RUNNER ) )
				{
					success = true;
				}
			}
			else if ( -10.0f <= difSBBaserunningStat && difSBBaserunningStat < 20.0f )
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SB_M10TO20_RUNNER ) )
				{
					success = true;
				}
			}
			else if ( 20.0f <= difSBBaserunningStat && difSBBaserunningStat < 40.0f )
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SB_20TO40_RUNNER ) )
				{
					success = true;
				}
			}
			else if ( 40.0f <= difSBBaserunningStat && difSBBaserunningStat <= 56.0f )
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SB_40TO56_RUNNER ) )
				{
					success = true;
				}
			}

			if ( success == true )
			{
				//success
				m_sb++;

				if ( null != m_UITextBroadCast )
				{
					string text = BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
								  m_BaseRunner[1].m_Runner.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220091 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220098 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_STEAL, true );
				}
				
				m_BaseRunner[1].m_Runner.AddBatterSB();

				//--------------------------
				m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
				// The runner and his on-base pitcher move together, so a later run is charged to
				// the pitcher who let him on.
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
				m_BaseRunner[1].Init();
			}
			else
			{
				//failure
				m_sbx++;

				if ( null != m_UITextBroadCast )
				{
					string text = BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
								  m_BaseRunner[1].m_Runner.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220091 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220099 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_STEALFAIL, true );
				}

				// The caught runner is removed before AddOut, so a third out leaves second base
				// empty.
				m_BaseRunner[1].Init();
				AddOut();
			}

			bStealBaseRunner1 = true;
		}

		//out count is 3
        if ( m_OutCount == 3 )
        {
            // With three outs, whether from this caught steal or already standing, the second-base
            // attempt is skipped and the call counts as used.
            return true;
        }

		// Second is tried with a runner on first and second empty. Unlike third, slower runners
		// may try too, at the slow-runner rate.
		if ( null != m_BaseRunner[0].m_Runner &&
			 null == m_BaseRunner[1].m_Runner )
		{
			randomPer = UnityEngine.Random.Range( 0, 100 );

			if ( m_BaseRunner[0].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetDataInt( AI_SIMULATION_DATA.eASD_2BASE_SB_FAST_RUN ) )
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_2BASE_SB_FAST_RUN_TRY ) )
				{
					ableStealSecondBase = true;
				}
			}
			else
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_2BASE_SB_SLOW_RUN_TRY ) )
				{
					ableStealSecondBase = true;
				}
			}
		}

		if ( ableStealSecondBase == true )
		{
			m_BaseRunner[0].m_Runner.AddBatterTrySB();

			bool success = false;
			randomPer = UnityEngine.Random.Range( 0, 100 );

			// Success here depends only on which side is better: a runner stat at least equal to
			// the catcher stat uses the better-runner rate, otherwise the better-catcher rate
			// applies.
			if ( catcherBaseRunningStat <= m_BaseRunner[0].m_Runner.GetBaseRunningStat() )
			{
				// runner better
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SB_BETTER_RUNNER ) )
				{
					success = true;
				}
			}
			else
			{
				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SB_BETTER_CATCHER ) )
				{
					success = true;
				}
			}

			if ( success == true )
			{
				//success
				m_sb++;

				if ( null != m_UITextBroadCast )
				{
					string text = BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220073 ) + " " +
								  m_BaseRunner[0].m_Runner.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220091 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220098 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_STEAL, true );
				}
				m_BaseRunner[0].m_Runner.AddBatterSB();

				//------
				m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
				// As for third base, the on-base pitcher follows the runner to his new slot.
				m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
				m_BaseRunner[0].Init();
			}
			else
			{
				//failure
				m_sbx++;

				if ( null != m_UITextBroadCast )
				{
					string text = BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220073 ) + " " +
								  m_BaseRunner[0].m_Runner.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220091 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220099 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_STEALFAIL, true );
				}

				m_BaseRunner[0].Init();
				AddOut();
			}

			bStealBaseRunner0 = true;
		}

		// Both flags come only from attempts, so a call with no attempt and fewer than three outs
		// returns false and the plate appearance goes ahead.
		return (bStealBaseRunner1 || bStealBaseRunner0);
	}

	/// <summary>
	/// Gives the user's opponent an extra hit chance in innings 5, 6 and 7. With the user's side
	/// batting it returns false at once. In other innings, or with three outs, every rate stays 0
	/// and no roll passes. A hit needs two independent rolls under the per-out rate and the inning
	/// rate; a third roll then picks single, double, triple or home run from cumulative shares.
	/// </summary>
	public bool IsOpponentForceHit( AISimulationPlayer batter, AISimulationPlayer pitcher )
	{
		if ( IsMyTeamAttack() == true )
		{
			return false;
		}

		int randomPer = UnityEngine.Random.Range( 0, 100 );
		int randomForceHit = UnityEngine.Random.Range( 0, 100 );
		int randomForceHitType = UnityEngine.Random.Range( 0, 100);

		float forceHitPer = 0;
		float forceHitRate = 0;
		float forceHitPer1B = 0;
		float forceHitPer2B = 0;
		float forceHitPer3B = 0;
		float forceHitPerHR = 0;

		// Fixed angle and length for each forced hit type. They are turned into a field position
		// the same way OnHit does, so the runner-advance methods get a definite landing point.
		float singleAngle = 0.0f;
		float singleLength = 60.0f;
		float doubleAngle = 15.0f;
		float doubleLength = 80.0f;
		float tripleAngle = 44.0f;
		float tripleLength = 94.0f;

		if ( m_Inning == 5 )
		{
			if ( m_OutCount == 0 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_0OUT_FORCE_HIT );
			}
			else if ( m_OutCount == 1 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_1OUT_FORCE_HIT );
			}
			else if ( m_OutCount == 2 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_2OUT_FORCE_HIT );
			}

			forceHitRate = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT );
			forceHitPer1B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_1B );
			forceHitPer2B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_2B );
			forceHitPer3B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_3B );
			forceHitPerHR = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_HR );

		}
		else if ( m_Inning == 6 )
		{
			if ( m_OutCount == 0 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_0OUT_FORCE_HIT );
			}
			else if ( m_OutCount == 1 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_1OUT_FORCE_HIT );
			}
			else if ( m_OutCount == 2 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_2OUT_FORCE_HIT );
			}

			forceHitRate = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT );
			forceHitPer1B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_1B );
			forceHitPer2B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_2B );
			forceHitPer3B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_3B );
			forceHitPerHR = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_HR );
		}
		else if ( m_Inning == 7 )
		{
			if ( m_OutCount == 0 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_0OUT_FORCE_HIT );
			}
			else if ( m_OutCount == 1 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_1OUT_FORCE_HIT );
			}
			else if ( m_OutCount == 2 )
			{
				forceHitPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_2OUT_FORCE_HIT );
			}

			forceHitRate = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT );
			forceHitPer1B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_1B );
			forceHitPer2B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_2B );
			forceHitPer3B = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_3B );
			forceHitPerHR = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_HR );
		}

		// Example: rates 30 and 50 need one roll under 30 and a separate roll under 50. With
		// shares 40, 30, 20 and 10, a type roll of 75 picks the triple, because 70 ≤ 75 < 90.
		if ( randomPer < forceHitPer &&
			 randomForceHit < forceHitRate )
		{
			if ( randomForceHitType < forceHitPer1B )
			{
				// Quaternion.AngleAxis turns the forward vector about the up axis by the angle in
				// degrees. With angle 0 the single lands at (0, 0, 60).
				Quaternion rot = Quaternion.AngleAxis( singleAngle, Vector3.up );

				//check hit base advance
				Vector3 dst = Vector3.forward * singleLength;
				dst = rot * dst;

				OnSingleHitRunnerAdvance( batter, pitcher,
								singleAngle, singleLength, dst );
			}
			else if ( randomForceHitType < forceHitPer1B + forceHitPer2B )
			{
				Quaternion rot = Quaternion.AngleAxis( doubleAngle, Vector3.up );

				//check hit base advance
				Vector3 dst = Vector3.forward * doubleLength;
				dst = rot * dst;

				OnDoubleHitRunnerAdvance( batter, pitcher,
								doubleAngle, doubleLength, dst );
			}
			else if ( randomForceHitType < forceHitPer1B + forceHitPer2B + forceHitPer3B )
			{
				Quaternion rot = Quaternion.AngleAxis( tripleAngle, Vector3.up );

				//check hit base advance
				Vector3 dst = Vector3.forward * tripleLength;
				dst = rot * dst;

				OnTripleHitRunnerAdvance( batter, pitcher,
								tripleAngle, tripleLength, dst );
			}
			else if ( randomForceHitType < forceHitPer1B + forceHitPer2B + forceHitPer3B + forceHitPerHR )
			{
				OnHomeRunRunnerAdvance( batter, pitcher );
			}

			// True tells BatterSimulation to skip the strikeout, walk and in-play checks.
			return true;
		}
		

		return false;
	}

	/// <summary>
	/// Strikeout chance from the pitcher's strikeout stat minus the batter's contact. The bands are
	/// -60 to -30, -30 to 0 and 0 to 30, each with its lower bound inclusive, then 30 to 60
	/// inclusive; each band has its own rate against a roll from 0 to 99. Example: stat 70 minus
	/// contact 55 is 15, which falls in the 0 to 30 band. A difference outside -60 to 60 never
	/// strikes out.
	/// </summary>
	public bool IsStrikeOut( AISimulationPlayer batter, AISimulationPlayer pitcher )
	{
		bool isLeftVsRight = false;

		// Pitcher hand LTLH or LTRH sets the flag that GetBatterContact takes, so the contact
		// value depends on this pitcher's hand.
		if ( pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
			 pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH )
		{
			isLeftVsRight = true;
		}

		int randomPer = UnityEngine.Random.Range( 0, 100 );
		float difPGBBatting = pitcher.GetStrikeOutStat() - batter.GetBatterContact( isLeftVsRight );

		if ( -60 <= difPGBBatting && difPGBBatting < -30 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SO_M60TOM30_BATTER ) )
			{
				m_so++;

				return true;
			}
		}
		else if ( -30 <= difPGBBatting && difPGBBatting < 0 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SO_M30TO0_BATTER ) )
			{
				m_so++;

				return true;
			}
		}
		else if ( 0 <= difPGBBatting && difPGBBatting < 30 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SO_0TO30_BATTER ) )
			{
				m_so++;

				return true;
			}
		}
		else if ( 30 <= difPGBBatting && difPGBBatting <= 60 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_SO_30TO60_BATTER ) )
			{
				m_so++;

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Walk chance, built like IsStrikeOut but from the pitcher's walk stat minus batter contact
	/// and the walk rate table. A difference outside -60 to 60 never walks.
	/// </summary>
	public bool IsBaseOnBalls( AISimulationPlayer batter, AISimulationPlayer pitcher )
	{
		bool isLeftVsRight = false;

		if ( pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
			 pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH )
		{
			isLeftVsRight = true;
		}

		int randomPer = UnityEngine.Random.Range( 0, 100 );
		float difPBBBatting = pitcher.GetBaseOnBallsStat() - batter.GetBatterContact( isLeftVsRight );

		if ( -60 <= difPBBBatting && difPBBBatting < -30 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_BB_M60TOM30_BATTER ) )
			{
				m_bb++;

				return true;
			}
		}
		else if ( -30 <= difPBBBatting && difPBBBatting < 0 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_BB_M30TO0_BATTER ) )
			{
				m_bb++;

				return true;
			}
		}
		else if ( 0 <= difPBBBatting && difPBBBatting < 30 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_BB_0TO30_BATTER ) )
			{
				m_bb++;

				return true;
			}
		}
		else if ( 30 <= difPBBBatting && difPBBBatting <= 60 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_BB_30TO60_BATTER ) )
			{
				m_bb++;

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Resolves a ball in play in four stages: draw a length from a short, mid or long band; adjust
	/// it by a power-based revision; draw a direction from contact and the matchup; then turn
	/// length and angle into a field position. A length beyond m_GroundLength is a home run.
	/// Otherwise the batter-pitcher difference may force an out or a hit. If neither applies,
	/// fielder coverage at the landing point decides between catches, ground balls and hits.
	/// </summary>
	public void OnHit( AISimulationPlayer batter, AISimulationPlayer pitcher )
	{
		//check hit base advance
		bool isLeftVsRight = false;

		if ( pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
			 pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH )
		{
			isLeftVsRight = true;
		}

		// Batter hand LTLH or RTLH marks a left-side batter, whose final angle is mirrored.
		bool isleft = false;
		if ( batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
			 batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_RTLH )
		{
			isleft = true;
		}

		int randomPer = 0;

		float angle = 0;
		float length = 0;

		float shortPer = 0.0f;
		float midPer = 0.0f;

		// Batter length stat minus pitcher length stat picks the length-band shares: above 20 the
		// batter table, -20 to 20 the even table, below -20 the pitcher table. midPer is
		// cumulative, so a roll under shortPer is short, a roll under midPer is mid, and the rest
		// is long. This difference is reused below for forced outs and hits.
		float difBatterPitcher = batter.GetBatterLength( isLeftVsRight ) - pitcher.GetPitcherLength();
		if ( difBatterPitcher > 20 )
		{
			shortPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_SHORT );
			midPer = shortPer + m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_MID );
		}
		else if ( difBatterPitcher >= -20 )
		{
			shortPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_SAME_SHORT );
			midPer = shortPer + m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_SAME_MID );
		}
		else
		{
			shortPer = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_PITCHER_SHORT );
			midPer = shortPer + m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_PITCHER_MID );
		}

		randomPer = UnityEngine.Random.Range( 0, 100 );
		if ( randomPer < shortPer )
		{
			// Float Random.Range includes both ends, so the length falls between MIN and MAX + 1.
			length = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_SHORT_MIN ),
				m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_SHORT_MAX ) + 1.0f );
		}
		else if ( randomPer < midPer )
		{
			length = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_MID_MIN ),
				m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_MID_MAX ) + 1.0f );
		}
		else
		{
			length = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_LONG_MIN ),
				m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_LONG_MAX ) + 1.0f );
		}

		// Five table keys give the weights of the revision bands. They are chosen by batter power
		// in tiers of at least 90, 80, 70, 60, 50 or 40; below 40, all five keep this initial key.
		AI_SIMULATION_DATA probrevMaxD = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
		AI_SIMULATION_DATA probrevD = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
		AI_SIMULATION_DATA probrevI = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
		AI_SIMULATION_DATA probrevM = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
		AI_SIMULATION_DATA probrevMaxI = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;

		if ( batter.BatterPower( false ) >= 90 )
		{
			probrevMaxD = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
			probrevD = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_DECREASE;
			probrevI = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MIDDLE;
			probrevM = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_INCREASE;
			probrevMaxI = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_INCREASE;
		}
		else if ( batter.BatterPower( false ) >= 80 )
		{
			probrevMaxD = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MAX_DECREASE;
			probrevD = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_DECREASE;
			probrevI = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MIDDLE;
			probrevM = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_INCREASE;
			probrevMaxI = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MAX_INCREASE;
		}
		else if ( batter.BatterPower( false ) >= 70 )
		{
			probrevMaxD = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MAX_DECREASE;
			probrevD = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_DECREASE;
			probrevI = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MIDDLE;
			probrevM = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_INCREASE;
			probrevMaxI = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MAX_INCREASE;
		}
		else if ( batter.BatterPower( false ) >= 60 )
		{
			probrevMaxD = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MAX_DECREASE;
			probrevD = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_DECREASE;
			probrevI = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MIDDLE;
			probrevM = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_INCREASE;
			probrevMaxI = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MAX_INCREASE;
		}
		else if ( batter.BatterPower( false ) >= 50 )
		{
			probrevMaxD = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MAX_DECREASE;
			probrevD = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_DECREASE;
			probrevI = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MIDDLE;
			probrevM = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_INCREASE;
			probrevMaxI = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MAX_INCREASE;
		}
		else if ( batter.BatterPower( false ) >= 40 )
		{
			probrevMaxD = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MAX_DECREASE;
			probrevD = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_DECREASE;
			probrevI = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MIDDLE;
			probrevM = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_INCREASE;
			probrevMaxI = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MAX_INCREASE;
		}

		float min = 0.0f;
		float max = 0.0f;

		// A float roll from 0 to 100 is compared with running sums of the five weights to pick max
		// decrease, decrease, middle, increase or max increase; the last band takes the rest.
		// Example: weights 5, 15, 60, 15 and 5 with a roll of 12 give decrease, because 5 ≤ 12 <
		// 20.
		float lenRevisionPer = UnityEngine.Random.Range( 0.0f, 100.0f );
		if ( lenRevisionPer < m_aiSimulData.GetData( probrevMaxD ) )
		{
			min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MIN );
			max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MAX );
		}
		else if ( lenRevisionPer < ( m_aiSimulData.GetData( probrevMaxD ) + m_aiSimulData.GetData( probrevD ) ) )
		{
			min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_DECREASE_MIN );
			max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_DECREASE_MAX );
		}
		else if ( lenRevisionPer < ( m_aiSimulData.GetData( probrevMaxD ) + m_aiSimulData.GetData( probrevD ) + m_aiSimulData.GetData( probrevI ) ) )
		{
			min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MIDDLE_MIN );
			max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MIDDLE_MAX );
		}
		else if ( lenRevisionPer < ( m_aiSimulData.GetData( probrevMaxD ) + m_aiSimulData.GetData( probrevD ) + m_aiSimulData.GetData( probrevI ) + m_aiSimulData.GetData( probrevM ) ) )
		{
			min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_INCREASE_MIN );
			max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_INCREASE_MAX );
		}
		else
		{
			min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_INCREASE_MIN );
			max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_INCREASE_MAX );
		}

		// The offset drawn from the chosen band is added to the length, and a negative result is
		// clamped to 0.
		lenRevisionPer = UnityEngine.Random.Range( min, max );
		length += lenRevisionPer;

		if ( length < 0 )
		{
			length = 0;
		}

		min = 0.0f;
		max = 0.0f;

		// Lengths up to the infield distance use the infield direction weights, longer ones the
		// outfield weights. In each case, contact at or above the X_CONTACT threshold selects the
		// other table. min and max are reused here as the right and center weights.
		if ( length <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_RENGTH ) )
		{
			if ( batter.GetBatterContact( isLeftVsRight ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CONTACT ) )
			{
				min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_RIGHT );
				max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_CENTER );
			}
			else
			{
				min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_UNDER_RIGHT );
				max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_UNDER_CENTER );
			}
		}
		else
		{
			if ( batter.GetBatterContact( isLeftVsRight ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CONTACT ) )
			{
				min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_OVER_RIGHT );
				max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_OVER_CENTER );
			}
			else
			{
				min = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_UNDER_RIGHT );
				max = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_UNDER_CENTER );
			}
		}

		// Pitcher strikeout stat minus batter contact picks the push, center or pull angle table.
		// Within a table, a 0 to 99 roll under the right weight picks the right range, a roll
		// under right plus center picks the center range, and anything else picks the left range.
		float difContactStrikeOutStat = pitcher.GetStrikeOutStat() - batter.GetBatterContact( isLeftVsRight );

		randomPer = UnityEngine.Random.Range( 0, 100 );
		if ( difContactStrikeOutStat >= 20 )
		{
			//push
			if ( randomPer < min )
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PUSH_RIGHT_MIN ), 
					45.0f + 1.0f );
			}
			else if ( randomPer < ( min + max ) )
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PUSH_CENTER_MIN ), 
					m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PUSH_CENTER_MAX ) + 1.0f );
			}
			else
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MIN ), 
					m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MAX ) + 1.0f );
			}
		}
		else if ( difContactStrikeOutStat >= -min + max )
		{
			//center
			if ( randomPer < min )
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CENTER_RIGHT_MIN ), 
					m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CENTER_RIGHT_MAX ) + 1.0f );
			}
			else if ( randomPer < ( min + max ) )
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CENTER_CENTER_MIN ), 
					m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CENTER_CENTER_MAX ) + 1.0f );
			}
			else
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MIN ), 
					m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MAX ) + 1.0f );
			}
		}
		else
		{
			//pull
			if ( randomPer < min )
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PULL_RIGHT_MIN ), 
					m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PULL_RIGHT_MAX ) + 1.0f );
			}
			else if ( randomPer < ( min + max ) )
			{
				angle = UnityEngine.Random.Range( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MIN ), 
					m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MAX ) + 1.0f );
			}
			else
			{
				angle = UnityEngine.Random.Range( -45.0f, m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_X_PULL_LEFT_MAX ) + 1.0f );
			}
		}

		// Mirroring after the draw lets one set of tables serve both sides: an angle of 30 becomes
		// -30 for a left-side batter.
		if ( isleft == true )
		{
			angle *= -1;
		}

		// The home-run test comes before any fielding check, so length alone decides it.
		if ( length > m_GroundLength )
		{
			//home run
			OnHomeRunRunnerAdvance( batter, pitcher );
			return;
		}

		// With angle 30 and length 100 the position is about (50, 0, 86.6); m_BallPos keeps it for
		// the gizmo.
		Quaternion rot2 = Quaternion.AngleAxis( angle, Vector3.up );

		Vector3 dst2 = Vector3.forward * length;
		dst2 = rot2 * dst2;

		m_BallPos = dst2;

		randomPer = UnityEngine.Random.Range( 0, 100 );

		// success means a forced out and forceHit a forced hit. Differences from -60 up to 0 can
		// force outs, differences from 0 to 60 can force hits, and outside -60 to 60 neither
		// applies.
		bool success = false;
		bool forceHit = false;
		//------------
		if ( -60 <= difBatterPitcher && difBatterPitcher < -30 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHOUT_M60TOM30_BATTER ) )
			{
				success = true;
			}
		}
		else if ( -30 <= difBatterPitcher && difBatterPitcher < 0 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_M30TO0_BATTER ) )
			{
				success = true;
			}
		}
		else if ( 0 <= difBatterPitcher && difBatterPitcher < 30 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_0TO30_BATTER ) )
			{
				forceHit = true;
			}
		}
		else if ( 30 <= difBatterPitcher && difBatterPitcher <= 60 )
		{
			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_30TO60_BATTER ) )
			{
				forceHit = true;
			}
		}

		// A forced out becomes an infield fly, a ground ball or an outfield fly by cumulative
		// shares. The three tests cover every roll, so this branch always returns.
		if ( success == true )
		{
			randomPer = UnityEngine.Random.Range( 0, 100 );

			if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY ) )
			{
				OnFlyBallInField( batter, pitcher,
					angle, length, dst2 );
				return;
			}
			else if ( randomPer >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY ) && 
				randomPer < ( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY ) + m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_GROUND ) ) )
			{
				// A forced ground ball gets a new integer length from 0 to 49 and a recomputed
				// position, so the ground-ball handlers see a short infield ball.
				length = UnityEngine.Random.Range( 0, 50 );

				rot2 = Quaternion.AngleAxis( angle, Vector3.up );

				dst2 = Vector3.forward * length;
				dst2 = rot2 * dst2;

				m_BallPos = dst2;

				OnGroundBallInField( batter, pitcher, 
					angle, length, dst2 );
				return;
			}
			else if ( randomPer >= ( m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY ) + m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_GROUND ) ) )
			{
				OnFlyBallOutField( batter, pitcher, 
					angle, length, dst2 );
				return;
			}
		}
		else if ( forceHit == true )
		{
			// A forced hit uses the defender nearest the landing point. If there is none, the
			// normal coverage check below decides instead.
			AISimulationPlayer defensePlayer = GetDefenseTeam().PositionNearPlayer( dst2 );
			if ( defensePlayer != null )
			{
				// Batter speed minus the mean of the defender's defence, throw and position stats
				// picks the single and double shares. Example: speed 80 against 60, 70 and 50
				// gives 80 - 60 = 20, the 0 to 30 band. A difference outside -60 to 60 leaves both
				// thresholds at 0, so the roll always gives a triple.
				float difBatterRunningDefense =
				( batter.CommonSpeed( AIPLAYER_ROLE.eAPR_HITTER ) -
				  ( defensePlayer.CommonDefence() + defensePlayer.CommonThrow() + defensePlayer.GetPositionStat() ) / 3f );

				randomPer = UnityEngine.Random.Range( 0, 100 );
				float basePercent = 0.0f;
				float basePercent2 = 0.0f;

				if ( -60 <= difBatterRunningDefense && difBatterRunningDefense < -30 )
				{
					basePercent = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M60TOM30_BATTER );
					basePercent2 = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M60TOM30_BATTER ) + 
									m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_2B_M60TOM30_BATTER );
				}
				else if ( -30 <= difBatterRunningDefense && difBatterRunningDefense < 0 )
				{
					basePercent = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M30TO0_BATTER );
					basePercent2 = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M30TO0_BATTER ) +
									m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_2B_M30TO0_BATTER );
				}
				else if ( 0 <= difBatterRunningDefense && difBatterRunningDefense < 30 )
				{
					basePercent = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_0TO30_BATTER );
					basePercent2 = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_0TO30_BATTER ) +
									m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_2B_0TO30_BATTER );
				}
				else if ( 30 <= difBatterRunningDefense && difBatterRunningDefense <= 60 )
				{
					basePercent = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_30TO60_BATTER );
					basePercent2 = m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_30TO60_BATTER ) +
									m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_2B_30TO60_BATTER );
				}

				if ( randomPer < basePercent )
				{
					OnSingleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
				}
				else if ( randomPer < basePercent2 )
				{
					OnDoubleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
				}
				else
				{
					OnTripleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
				}

				return;
			}
		}

		// Normal resolution: CatchPlayer looks for a fielder at the landing point.
		AISimulationPlayer innerPlayer = GetDefenseTeam().CatchPlayer( dst2 );

		// Inside the infield, an uncovered ball is a single and a covered one is a fly or ground
		// ball by the infield fly share.
		if ( length <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_RENGTH ) )
		{
			if ( null == innerPlayer )
			{
				OnSingleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
			}
			else
			{
				randomPer = UnityEngine.Random.Range( 0, 100 );

				if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_FLY ) )
				{
					OnFlyBallInField( batter, pitcher, angle, length, dst2 );
				}
				else
				{
					OnGroundBallInField( batter, pitcher, angle, length, dst2 );
				}
			}
		}
		else
		{
			// In the outfield a covered ball is a fly out. An uncovered ball is a single if
			// BoundCatchPlayer finds a fielder or the length is within the first-base distance;
			// past that, a roll picks double or triple.
			if ( innerPlayer == null )
			{
				AISimulationPlayer boundPlayer = GetDefenseTeam().BoundCatchPlayer( dst2 );
				if ( boundPlayer == null )
				{
					if ( length <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_1BASE_RENGTH ) )
					{
						OnSingleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
					}
					else
					{
						randomPer = UnityEngine.Random.Range( 0, 100 );

						if ( randomPer < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_2BASE ) )
						{
							OnDoubleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
						}
						else
						{
							OnTripleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
						}
					}
				}
				else
				{
					OnSingleHitRunnerAdvance( batter, pitcher, angle, length, dst2 );
				}

				return;
			}
			else
			{
				OnFlyBallOutField( batter, pitcher, angle, length, dst2 );
			}
		}
	}



	/// <summary>
	/// Walk: only forced runners move. Runners are shifted from third down to first so no slot is
	/// overwritten, and with the bases loaded the runner on third scores. Example: runners on first
	/// and third become runners on second and third, with no run. The batter then takes first with
	/// the current pitcher as his on-base pitcher.
	/// </summary>
	private void OnBaseOnBallsRunnerAdvance( AISimulationPlayer batter, AISimulationPlayer pitcher )
	{
		int RBI = 0;
		if ( null != m_BaseRunner[0].m_Runner )
		{
			if ( null != m_BaseRunner[1].m_Runner )
			{
				if ( null != m_BaseRunner[2].m_Runner )
				{
					//1, 2, 3 -> 2, 3, score
					batter.AddBatterRBI();

					// The run is scored before the slot is cleared, because AddPoint reads the
					// slot.
					AddPoint( m_BaseRunner[2], batter, pitcher );
					m_BaseRunner[2].Init();
					RBI++;
					m_r++;
				}

				m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
				m_BaseRunner[1].Init();
			}

			m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
			m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
			m_BaseRunner[0].Init();
		}
		//-----------
		m_BaseRunner[0].m_OnBasePitcher = pitcher;
		m_BaseRunner[0].m_Runner = batter;
        
        if ( null != m_UITextBroadCast )
		{
			string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220068 );

			if ( RBI != 0 )
			{
				text += " " + 
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220133 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220075 );
			}

			m_UITextBroadCast.SetBroadCaseText( text, ( RBI == 0 ) ? TEXT_EFFECT_TYPE.eTET_WALK : TEXT_EFFECT_TYPE.eTET_WALKSCORE, true );

			// The team walk total is incremented inside this broadcast branch, so it changes only
			// when a UI is attached.
			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].AddBB();
				m_UITextBroadCast.SetAwayTeamBall( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_BBCount );
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].AddBB();
				m_UITextBroadCast.SetHomeTeamBall( m_Team[(int)TEAM_TYPE.eTT_HOME].m_BBCount );
			}
		}
	}

	/// <summary>
	/// Single: the runner on third always scores. The runner on second scores if the ball's length
	/// y passes the advance threshold and he is fast enough; otherwise he goes to third. The runner
	/// on first is handled last, after third and second are settled, and goes to second unless he
	/// can take third. The batter takes first. At most two runs can score, so RBI is 0 to 2, which
	/// the broadcast switch covers.
	/// </summary>
	private void OnSingleHitRunnerAdvance( AISimulationPlayer batter, AISimulationPlayer pitcher,
		float x, float y, Vector3 pos )
	{
		batter.AddBatter1B();
		pitcher.AddPitcherHit();
		bool fastAdvance = false;
		int RBI = 0;
		m_h++;

		if ( null != m_BaseRunner[2].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[2], batter, pitcher );
			m_BaseRunner[2].Init();
			RBI += 1;
			m_r++;
		}

		if ( null != m_BaseRunner[1].m_Runner )
		{
			if ( y > m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y ) && 
				 m_BaseRunner[1].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED ) )
			{
				fastAdvance = true;
			}

			if ( fastAdvance == true )
			{
				batter.AddBatterRBI();

				AddPoint( m_BaseRunner[1], batter, pitcher );
				m_BaseRunner[1].Init();
				RBI += 1;

				// Reset so the runner on first is judged on his own speed and the base state, not
				// on the runner ahead.
				fastAdvance = false;
				m_r++;
			}
			else
			{
				m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
				m_BaseRunner[1].Init();
			}
		}

		if ( null != m_BaseRunner[0].m_Runner )
		{
			// A runner on first may go to third only when third is empty. Otherwise
			// he stops at second, so runners never share a base.
			if ( y > m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y ) && null == m_BaseRunner[2].m_Runner &&
				m_BaseRunner[0].m_Runner.CommonSpeed( AIPLAYER_ROLE. eAPR_1ST_RUNNER) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED ) )
			{
				fastAdvance = true;
			}

			if ( fastAdvance == true )
			{
				m_BaseRunner[2].m_Runner = m_BaseRunner[0].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
				m_BaseRunner[0].Init();

				fastAdvance = false;
			}
			else
			{
				m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
				m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
				m_BaseRunner[0].Init();
			}
		}

		//-----------
		m_BaseRunner[0].m_OnBasePitcher = pitcher;
		// The batter is placed last, after the runner on first has left the slot.
		m_BaseRunner[0].m_Runner = batter;

		CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HIT, 0 );

		if ( null != m_UITextBroadCast )
		{
			switch ( RBI )
			{
			case 0:
					{
						string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
						BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220046 );

						m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_HIT, true );
						m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT );
					}
				break;
			case 1:
					{
						string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
						BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220075 ) + " " +
						BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220046 );

						m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_SCORE, true );
						m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_1POINT );
					}
				break;
			case 2:
					{
						string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
						BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220077 ) + " " +
						BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220046 );

						m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_SCORE, true );
						m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_2POINT );
					}
				break;
			}

			// As with walks, the team hit total changes only inside this broadcast branch.
			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].AddHit();
				m_UITextBroadCast.SetAwayTeamHit( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_HCount );
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].AddHit();
				m_UITextBroadCast.SetHomeTeamHit( m_Team[(int)TEAM_TYPE.eTT_HOME].m_HCount );
			}
		}
	}

	/// <summary>
	/// Double: runners on third and second always score. The runner on first scores when the
	/// nearest defender's throw is at or below the threshold and he is fast enough; otherwise he
	/// stops at third. The batter takes second, so RBI ranges from 0 to 3.
	/// </summary>
	private void OnDoubleHitRunnerAdvance( AISimulationPlayer batter, AISimulationPlayer pitcher,
		float x, float y, Vector3 pos )
	{
		batter.AddBatter2B();
		pitcher.AddPitcherHit();
		int RBI = 0;

		m_h++;

		if ( null != m_BaseRunner[2].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[2], batter, pitcher );
			m_BaseRunner[2].Init();
			RBI += 1;
			m_r++;
		}

		if ( null != m_BaseRunner[1].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[1], batter, pitcher );
			m_BaseRunner[1].Init();
			RBI += 1;
			m_r++;
		}

		if ( null != m_BaseRunner[0].m_Runner )
		{
			// PositionNearPlayer must return a defender here, since its throw stat is read
			// directly.
			AISimulationPlayer defensePlayer = GetDefenseTeam().PositionNearPlayer( pos );

			if ( (defensePlayer.CommonThrow() <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_THROW ) && 
				m_BaseRunner[0].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_SPEED ) ) )
			{
				batter.AddBatterRBI();

				AddPoint( m_BaseRunner[0], batter, pitcher );
				m_BaseRunner[0].Init();
				RBI += 1;
				m_r++;
			}
			else
			{
				m_BaseRunner[2].m_Runner = m_BaseRunner[0].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
				m_BaseRunner[0].Init();
			}
		}

		//-----------
		m_BaseRunner[1].m_OnBasePitcher = pitcher;
		m_BaseRunner[1].m_Runner = batter;

		CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HIT, 0 );

		if ( null != m_UITextBroadCast )
		{
			switch ( RBI )
			{
				case 0:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220076 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_2BASE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT );
				}
				break;
				case 1:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220075 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220076 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_2BASESCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_1POINT );
				}
				break;
				case 2:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220077 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220076 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_2BASESCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_2POINT );
				}
				break;
				case 3:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220079 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220076 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_2BASESCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_3POINT );
				}
				break;
			}

			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].AddHit();
				m_UITextBroadCast.SetAwayTeamHit( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_HCount );
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].AddHit();
				m_UITextBroadCast.SetHomeTeamHit( m_Team[(int)TEAM_TYPE.eTT_HOME].m_HCount );
			}
		}
	}

	/// <summary>
	/// Triple: every runner scores and the batter takes third, so RBI equals the number of runners,
	/// 0 to 3.
	/// </summary>
	private void OnTripleHitRunnerAdvance( AISimulationPlayer batter, AISimulationPlayer pitcher,
		float x, float y, Vector3 pos )
	{
		batter.AddBatter3B();
		pitcher.AddPitcherHit();
		int RBI = 0;

		m_h++;

		if ( null != m_BaseRunner[2].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[2], batter, pitcher );
			m_BaseRunner[2].Init();
			RBI += 1;
			m_r++;
		}

		if ( null != m_BaseRunner[1].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[1], batter, pitcher );
			m_BaseRunner[1].Init();
			RBI += 1;
			m_r++;
		}

		if ( null != m_BaseRunner[0].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[0], batter, pitcher );
			m_BaseRunner[0].Init();
			RBI += 1;
			m_r++;
		}

		//-----------
		m_BaseRunner[2].m_OnBasePitcher = pitcher;
		m_BaseRunner[2].m_Runner = batter;

		CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HIT, 0 );

		if ( null != m_UITextBroadCast )
		{
			switch ( RBI )
			{
				case 0:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220078 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_3BASE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT );
				}
				break;
				case 1:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220075 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220078 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_3BASESCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_1POINT );
				}
				break;
				case 2:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220077 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220078 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_3BASESCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_2POINT );
				}
				break;
				case 3:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220079 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220078 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_3BASESCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_3POINT );
				}
				break;
			}

			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].AddHit();
				m_UITextBroadCast.SetAwayTeamHit( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_HCount );
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].AddHit();
				m_UITextBroadCast.SetHomeTeamHit( m_Team[(int)TEAM_TYPE.eTT_HOME].m_HCount );
			}
		}
	}

	/// <summary>
	/// Home run: every runner scores. The batter is then put on first just long enough for AddPoint
	/// to credit his own run, with the current pitcher as the charged pitcher, and the slot is
	/// cleared again. RBI is 1 to 4, matching the broadcast cases.
	/// </summary>
	private void OnHomeRunRunnerAdvance( AISimulationPlayer batter, AISimulationPlayer pitcher )
	{
		batter.AddBatterHR();
		pitcher.AddPitcherHit();
		pitcher.AddPitcherHR();
		int RBI = 0;

		m_h++;

		if ( null != m_BaseRunner[2].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[2], batter, pitcher );
			m_BaseRunner[2].Init();
			RBI += 1;
			m_r++;
		}

		if ( null != m_BaseRunner[1].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[1], batter, pitcher );
			m_BaseRunner[1].Init();
			RBI += 1;
			m_r++;
		}

		if ( null != m_BaseRunner[0].m_Runner )
		{
			batter.AddBatterRBI();
			AddPoint( m_BaseRunner[0], batter, pitcher );
			m_BaseRunner[0].Init();
			RBI += 1;
			m_r++;
		}

		m_BaseRunner[0].m_OnBasePitcher = pitcher;
		m_BaseRunner[0].m_Runner = batter;

		batter.AddBatterRBI();
		AddPoint( m_BaseRunner[0], batter, pitcher );
		m_BaseRunner[0].Init();
		RBI += 1;
		m_r++;

		// Uses the home-run adjustment instead of the hit adjustment.
		CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HOMERUN, 0 );

		if ( null != m_UITextBroadCast )
		{
			switch ( RBI )
			{
				case 1:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220083 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220092 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_HOMERUN, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN );
				}
				break;
				case 2:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220084 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220092 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_HOMERUN2, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_2POINT );
				}
				break;
				case 3:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220085 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220092 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_HOMERUN3, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_3POINT );
				}
				break;
				case 4:
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220086 ) + " " +
					BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220092 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_HOMERUN4, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_4POINT );
				}
				break;
			}

			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].AddHit();
				m_UITextBroadCast.SetAwayTeamHit( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_HCount );
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].AddHit();
				m_UITextBroadCast.SetHomeTeamHit( m_Team[(int)TEAM_TYPE.eTT_HOME].m_HCount );
			}
		}

		// Under the scene manager, the regular crowd sound is stopped and the second crowd sound
		// is played.
		MonoBehaviourExtend ghdlSceneManager = GlobalData.GetGameManager();
		if ( ghdlSceneManager.GetClassType() == (int)MONOBEHAVIOUR.eT_HDLSceneManager )
		{
			GlobalData.GetSoundManager().StopSound( GAME_SOUND.eGS_SPECTATOR_CROWD1 );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD2 );
		}
	}

	/// <summary>
	/// Infield fly: the batter is out and no runner moves.
	/// </summary>
	private void OnFlyBallInField( AISimulationPlayer batter, AISimulationPlayer pitcher,
		float x, float y, Vector3 pos )
	{
		batter.AddBatterBat();

		AddOut();
		m_if++;

		if ( null != m_UITextBroadCast )
		{
			string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
						  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220080 ) + " " +
						  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

			m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT_FLY, true );
			m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_BATTER_INFIELD_FLY );
		}
	}

	/// <summary>
	/// Outfield fly: the batter is out first, and a third out ends the play. Otherwise only the
	/// lead runner, on third if present or else on second, can be thrown out trying to advance: the
	/// nearest defender's throw must beat the threshold and the runner must be below the speed
	/// threshold. A runner on third who is not thrown out scores as a sacrifice fly; a runner on
	/// second who is not thrown out moves to third. A runner on first never moves.
	/// </summary>
	private void OnFlyBallOutField( AISimulationPlayer batter, AISimulationPlayer pitcher,
		float x, float y, Vector3 pos )
	{
		batter.AddBatterBat();

		AddOut();
		m_of++;

		if ( m_OutCount == 3 )
		{
			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BOUT );
			}

			return;
		}

		// outsPlayer is decided once, for the lead runner only.
		bool outsPlayer = false;
		if ( null != m_BaseRunner[2].m_Runner )
		{
			AISimulationPlayer defensePlayer = GetDefenseTeam().PositionNearPlayer( pos );

			if ( ( defensePlayer.CommonThrow() > m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_THROW ) && 
				m_BaseRunner[2].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_SPEED ) ) )
			{
				outsPlayer = true;
			}
		}
		else if ( null != m_BaseRunner[1].m_Runner )
		{
			AISimulationPlayer defensePlayer = GetDefenseTeam().PositionNearPlayer( pos );

			if ( ( defensePlayer.CommonThrow() > m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_THROW ) &&
				m_BaseRunner[1].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) < m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_SPEED ) ) )
			{
				outsPlayer = true;
			}
		}

		int RBI = 0;

		// runnerBaseNum records which runner was thrown out (2 for third, 1 for second, 0 for
		// none) and picks the broadcast text.
		int runnerBaseNum = 0;
		if ( null != m_BaseRunner[2].m_Runner )
		{
			if ( outsPlayer == true )
			{
				m_BaseRunner[2].m_Runner.AddRunningOut();
				m_BaseRunner[2].Init();

				// This out can be the third of the half. outsPlayer is cleared so the runner on
				// second still moves up rather than also being thrown out; BatterSimulation clears
				// all bases at the side change.
				AddOut();
				outsPlayer = false;

				runnerBaseNum = 2;
				m_as++;
			}
			else
			{
				batter.AddBatterRBI();
				batter.AddBatterSFly();

				AddPoint( m_BaseRunner[2], batter, pitcher );
				m_BaseRunner[2].Init();
				RBI += 1;
				m_r++;
			}
		}

		if ( null != m_BaseRunner[1].m_Runner )
		{
			if ( outsPlayer == true )
			{
				m_BaseRunner[1].m_Runner.AddRunningOut();
				m_BaseRunner[1].Init();

				AddOut();
				outsPlayer = false;

				runnerBaseNum = 1;
				m_as++;
			}
			else
			{
				m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
				m_BaseRunner[1].Init();
			}
		}

		if ( null != m_UITextBroadCast )
		{
			TEXT_EFFECT_TYPE textEffect = TEXT_EFFECT_TYPE.eTET_OUT_FLY;
			BROADECAST_SUB_TYPE sub_type = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY;
			string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
						  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220081 ) + " " +
						  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

			// With no runner out: no run but a runner now on third means the runner from second
			// moved up; a run with a runner on third means a score plus an advance; a run alone
			// means just the score.
			switch ( runnerBaseNum )
			{
			case 0:
				{
					if ( RBI == 0 )
					{
						if ( null != m_BaseRunner[2].m_Runner )
						{
							text += " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
									BCommonStringTBL.GetStringG(GAME_TEXT.eGT_220102);
							sub_type = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1RUN;
						}
					}
					else if ( null != m_BaseRunner[2].m_Runner )
					{
						text += " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220094 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220075 );
						textEffect = TEXT_EFFECT_TYPE.eTET_SCORE;
						sub_type = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2RUN_1POINT;
					}
					else
					{
						text += " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220075 );
						textEffect = TEXT_EFFECT_TYPE.eTET_SCORE;
						sub_type = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1POINT;
					}
				}
				break;
			case 1:
				{
					text += " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220211 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );
							sub_type = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2OUT;
				}
				break;
			case 2:
				{
					text += " " + BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220103 ) + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );
					sub_type = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2OUT;
				}
				break;
			}

			m_UITextBroadCast.SetBroadCaseText( text, textEffect, true );
			m_UITextBroadCast.BroadCast_Hit( sub_type );
		}
	}

	/// <summary>
	/// Ground ball: the batter's out is counted first, and a third out ends the play with no runner
	/// movement. Otherwise the handler for the current base state decides what the runners do,
	/// given the angle as x and the length as y. An extra AddOut inside a handler makes a double
	/// play. Handlers that put the batter on first treat the out already counted as the out on a
	/// forced runner.
	/// </summary>
	private void OnGroundBallInField( AISimulationPlayer batter, AISimulationPlayer pitcher,
		float x, float y, Vector3 pos )
	{
		batter.AddBatterBat();
		AddOut();
		m_gb++;

		// The third-out return guarantees every handler below starts with fewer than three outs.
		if ( m_OutCount == 3 )
		{
			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BOUT );
			}

			return;
		}

		// The runner state is read after the batter's out but before any runner moves.
		E_BASE_RUNNER_STATE runnerState = GetRunnerState();
		switch ( runnerState )
		{
		case E_BASE_RUNNER_STATE.None:
			_ProcessRunnerNone( batter );
			break;
		case E_BASE_RUNNER_STATE.Base_1:
			_ProcessRunnerBase1( batter, pitcher, x, y );
			break;
		case E_BASE_RUNNER_STATE.Base_2:
			_ProcessRunnerBase2( batter, pitcher, x, y );
			break;
		case E_BASE_RUNNER_STATE.Base_3:
			_ProcessRunnerBase3( batter, pitcher, x, y );
			break;
		case E_BASE_RUNNER_STATE.Base_1_2:
			_ProcessRunnerBase1_2( batter, pitcher, x, y );
			break;
		case E_BASE_RUNNER_STATE.Base_1_3:
			_ProcessRunnerBase1_3( batter, pitcher, x, y );
			break;
		case E_BASE_RUNNER_STATE.Base_2_3:
			_ProcessRunnerBase2_3( batter, pitcher, x, y, pos );
			break;
		case E_BASE_RUNNER_STATE.Base_1_2_3:
			_ProcessRunnerBase1_2_3( batter, pitcher, x, y );
			break;
		}
	}

	/// <summary>
	/// Updates the win and hold records after each out, for the fielding team's current pitcher,
	/// with diff as that team's lead. A pitcher who is already the win pitcher is left alone. A
	/// starter becomes the win pitcher once his team leads and he has at least 15 outs today. A
	/// reliever with at least one out and a lead becomes the win pitcher if none is recorded or the
	/// recorded one is on the other team. Otherwise he earns a hold once his outs reach his hold
	/// condition, added only once.
	/// </summary>
	public void PitcherStateCheckOutCount()
	{
		//rule
		int diff = 0;
		uint startPitcher = 0;
		AISimulationPlayer pitcher = null;

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			diff = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score;

			startPitcher = m_Team[(int)TEAM_TYPE.eTT_HOME].m_StartPitcher;
			pitcher = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			diff = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score - m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score;

			startPitcher = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_StartPitcher;
			pitcher = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;
		}

		if ( true == m_winPitcher.IsPlayer( pitcher ) )
		{
			return;
		}

		// Example: a starter leading 3 to 1 who records his 15th out becomes the win pitcher; at
		// 14 outs he does not.
		if ( startPitcher == pitcher.GetPlayerCardInfo().GetCardID() )
		{
			if ( diff > 0 )
			{
				if ( pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 15 )
				{
					m_winPitcher.SetPlayer( pitcher );
				}
			}
		}
		else
		{
			if ( pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 1 && diff > 0 )
			{
				if ( m_winPitcher.m_PlayerUID == 0 )
				{
					m_winPitcher.SetPlayer( pitcher );
				}
				else if ( m_winPitcher.m_TeamUID != pitcher.GetPlayerCardInfo().GetTeamID() )
				{
					m_winPitcher.SetPlayer( pitcher );
				}
				else
				{
					if ( pitcher.m_HoldConditionOutCount > 0 )
					{
						if ( pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= pitcher.m_HoldConditionOutCount )
						{
							SimulPlayerInfo holdPlayer = IsInHold( pitcher );
							if ( holdPlayer == null )
							{
								holdPlayer = new SimulPlayerInfo();
								holdPlayer.SetPlayer( pitcher );
								m_holdPitcher.Add( holdPlayer );

								// The league notify manager receives the whole hold list after
								// each addition.
								GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_HOLD_PITCHER( m_holdPitcher );
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Updates pitcher records after each run. A tie clears the win, loss and winning-hit records.
	/// The pitcher charged with the run then gets AddPitchingBS if he had a hold condition, and
	/// both he and the pitcher passed in lose any hold. Otherwise, when the batting team leads, the
	/// charged pitcher becomes the loser, the first RBI batter since the last tie becomes the
	/// winning-hit batter, and the batting team's pitcher is checked for a win or hold under the
	/// same rules as PitcherStateCheckOutCount.
	/// </summary>
	public void PitcherStateCheckScore( AISimulationPlayer runPitcher, AISimulationPlayer rbiBatter, AISimulationPlayer pitcher )
	{
		if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score == m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
		{
			m_winPitcher.Clear();
			m_losePitcher.Clear();

			// runPitcher comes from the scoring runner's slot; the hold-list cleanup and
			// notification run only when it is set.
			if ( null != runPitcher )
			{
				if ( runPitcher.m_HoldConditionOutCount > 0 )
				{
					runPitcher.AddPitchingBS();			
				}

				SimulPlayerInfo holdPlayer = IsInHold( runPitcher );
				if ( holdPlayer != null )
				{
					m_holdPitcher.Remove( holdPlayer );
				}

				holdPlayer = IsInHold( pitcher );
				if ( holdPlayer != null )
				{
					m_holdPitcher.Remove( holdPlayer );
				}

				GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_HOLD_PITCHER( m_holdPitcher );
			}

			m_winningHitBatter.Clear();
		}
		else
		{
			// Here diff is the batting team's lead, the opposite sign to the fielding lead used in
			// PitcherStateCheckOutCount.
			int diff = 0;
			uint startPitcher = 0;
			AISimulationPlayer currPitcher = null;

			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				diff = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score - m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score;
				startPitcher = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_StartPitcher;
				currPitcher = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				diff = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score;
				startPitcher = m_Team[(int)TEAM_TYPE.eTT_HOME].m_StartPitcher;
				currPitcher = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;
			}

			if ( diff > 0 )
			{
				//lose
				SetLosePitcher( runPitcher );
			}

			//winning hit..
			if ( m_winningHitBatter.m_PlayerUID == 0 && null != rbiBatter )
			{
				m_winningHitBatter.SetPlayer( rbiBatter );
			}

			// currPitcher is the current pitcher of the team that just scored; he can gain the win
			// only while diff is positive.
			if ( true == m_winPitcher.IsPlayer( currPitcher ) )
			{
				return;
			}

			if ( startPitcher == currPitcher.GetPlayerCardInfo().GetCardID() )
			{
				if ( diff > 0 )
				{
					if ( currPitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 15 )
					{
						m_winPitcher.SetPlayer( currPitcher );
					}
				}
			}
			else
			{
				if ( currPitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 1 && diff > 0 )
				{
					if ( m_winPitcher.m_PlayerUID == 0 )
					{
						m_winPitcher.SetPlayer( currPitcher );
					}
					else if ( m_winPitcher.m_TeamUID != currPitcher.GetPlayerCardInfo().GetTeamID() )
					{
						m_winPitcher.SetPlayer( currPitcher );
					}
					else
					{
						if ( currPitcher.m_HoldConditionOutCount > 0 )
						{
							if ( currPitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= currPitcher.m_HoldConditionOutCount )
							{
								SimulPlayerInfo holdPlayer = IsInHold( currPitcher );
								if ( holdPlayer == null )
								{
									holdPlayer = new SimulPlayerInfo();
									holdPlayer.SetPlayer( currPitcher );
									m_holdPitcher.Add( holdPlayer );

									GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_HOLD_PITCHER( m_holdPitcher );
								}
							}
						}
					}
				}
			}			
		}
	}

	/// <summary>
	/// The first loser is kept while later runs are charged to the same team. A pitcher from the
	/// other team replaces him, so after a lead change the loser belongs to the team now trailing.
	/// A null argument does nothing.
	/// </summary>
	public void SetLosePitcher( AISimulationPlayer runPitcher )
	{
		if ( runPitcher == null )
			return;

		if ( m_losePitcher.m_PlayerUID == 0 )
		{
			m_losePitcher.SetPlayer( runPitcher );
		}
		else if ( m_losePitcher.m_TeamUID != runPitcher.GetPlayerCardInfo().GetTeamID() )
		{
			m_losePitcher.SetPlayer( runPitcher );
		}
	}

	/// <summary>
	/// Linear search of the hold list by IsPlayer; returns null when the player is absent.
	/// </summary>
	public SimulPlayerInfo IsInHold( AISimulationPlayer aiPlayer )
	{
		for ( int i = 0; i < m_holdPitcher.Count; ++i )
		{
			if ( true == m_holdPitcher[i].IsPlayer( aiPlayer ) )
			{
				return m_holdPitcher[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Applies the adjustment to the fielding team's current pitcher, then passes him to
	/// UpdatePitcherStrengthToServer.
	/// </summary>
	public void CalcPitcherStrength( PITCHER_ADJ_STRENGTH adjStrength, int pitchCount )
	{
		AISimulationPlayer player = null;

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			player = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			player = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;
		}
		
		player.CalcPitcherStrength( adjStrength, pitchCount );

		UpdatePitcherStrengthToServer( player );
	}

	/// <summary>
	/// Outs a reliever must record for a hold, from the fielding team's lead: 1 when the lead is at
	/// most the runner count plus 2, 3 when the lead is at most 3, 9 otherwise, and 0 without a
	/// lead. Examples: lead 2 with no runners gives 1; lead 3 with no runners gives 3, since 0 + 2
	/// &lt; 3; lead 5 with one runner gives 9.
	/// </summary>
	public int GetHoldConditionOutCount()
	{
		int diff = 0;

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			diff = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score;
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			diff = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score - m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score;
		}

		if ( diff > 0 )
		{
			if ( GetRunnerCount() + 2 >= diff )
				return 1;
			else if ( diff <= 3 )
				return 3;
			else
				return 9;
		}

		return 0;
	}

	/// <summary>
	/// Stores the hold condition on the fielding team's current pitcher and notifies the league
	/// manager. With no lead, the pitcher's previous value is left. ChangePitcher calls it after
	/// the swap, so the value goes to the new pitcher.
	/// </summary>
	public void CheckHoldCondition()
	{
		int outCnt = GetHoldConditionOutCount();

		if ( outCnt > 0 )
		{
			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.m_HoldConditionOutCount = outCnt;
				GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_HOLD( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher );
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.m_HoldConditionOutCount = outCnt;
				GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_HOLD( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher );
			}
		}
	}

	/// <summary>
	/// May swap in a pinch hitter before the plate appearance. In Promotion mode it stops when the
	/// user's promotion character is a batter. From the table's change inning on, a change is
	/// allowed with a runner on second or third, or from inning 8 when the current batter already
	/// has a hit today. The batting team's ChangeBatter then makes the choice using the pitcher's
	/// hand.
	/// </summary>
	private void BatterChange()
	{
		if( GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion )
		{
			S_PROMOTION_CHARACTER myCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData( true, 0 );
			if ( myCharacter != null && myCharacter.bBatter == true )
			{
				return;
			}
		}


		if ( m_Inning >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING ) )
		{
			AISimulationPlayer pitcher = null;
			AISimulationPlayer batter = null;

			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				pitcher = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;
				batter = m_Team[(int)TEAM_TYPE.eTT_VISITOR].GetCurrBatter();
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				pitcher = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;
				batter = m_Team[(int)TEAM_TYPE.eTT_HOME].GetCurrBatter();
			}

			bool ableChange = false;

			if ( null != m_BaseRunner[1].m_Runner || null != m_BaseRunner[2].m_Runner )
			{
				ableChange = true;
			}
			else if ( batter.GetPlayerCardInfo().GetTodayRecord().GetHits() > 0 && m_Inning >= 8 )
			{
				ableChange = true;
			}

			if ( ableChange == true )
			{
				bool bInputPlayerLeft = false;
				if ( pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
					pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH )
				{
					bInputPlayerLeft = true;
				}

				if ( m_InningType == INNING_TYPE.eIT_TOP )
				{
					if ( m_Team[(int)TEAM_TYPE.eTT_VISITOR].ChangeBatter( bInputPlayerLeft ) == true )
					{
						if ( null != m_UITextBroadCast )
						{
							m_UITextBroadCast.SetLineup();
							
							// batter still refers to the replaced player, so the text shows the
							// old name followed by the new one.
							string text = batter.GetPlayerCardBaseInfo().GetName() + " -> " + 
								m_Team[(int)TEAM_TYPE.eTT_VISITOR].GetCurrBatter().GetPlayerCardBaseInfo().GetName() + " " +
								BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220100 );

							m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_PLAYERCHANGE, true );
						}

						SaveOnGameData();
					}
				}
				else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
				{
					if ( m_Team[(int)TEAM_TYPE.eTT_HOME].ChangeBatter( bInputPlayerLeft ) == true )
					{
						if ( null != m_UITextBroadCast )
						{
							m_UITextBroadCast.SetLineup();

							string text = batter.GetPlayerCardBaseInfo().GetName() + " -> " +
											m_Team[(int)TEAM_TYPE.eTT_HOME].GetCurrBatter().GetPlayerCardBaseInfo().GetName() + " " +
											BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220100 );

							m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_PLAYERCHANGE, true );
						}

						SaveOnGameData();
					}
				}
			}
		}
	}

	/// <summary>
	/// Decides whether the fielding team changes pitchers, with diff as the fielding team's lead. A
	/// starter may leave only after allowing the run threshold or dropping to the stamina
	/// threshold; otherwise the method returns. A reliever stays in from inning 6 on when leading
	/// by 1 to 3, and from inning 11 on whatever the score; otherwise the same run and stamina
	/// tests apply. A needed change picks a relief slot by score and inning; when none fits,
	/// late-inning role changes to closer, setup or win-AC follow.
	/// </summary>
	private void PitcherChange()
	{
		AISimulationPlayer pitcher = null;
		int diff = 0;
		int addCount = 0;
		uint startPitcher = 0;

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			diff = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score;

			pitcher = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher;
			startPitcher = m_Team[(int)TEAM_TYPE.eTT_HOME].m_StartPitcher;
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			diff = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score - m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score;

			pitcher = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;
			startPitcher = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_StartPitcher;
		}

		bool ableChangeStarting = false;
		bool ableChangeRelief = false;

		//startPitcher
		if ( pitcher.GetPlayerCardInfo().GetCardID() == startPitcher )
		{
			if ( pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) >= m_aiSimulData.GetDataInt( AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN ) )
			{
				ableChangeStarting = true;
			}

			// The table value is a percentage compared with the stamina rate as a fraction: 30
			// means a rate at or below 0.3.
			if ( pitcher.GetPlayerCardInfo().GetCurrentStaminaRate() <=
				 m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA )/100.0f )
			{
				ableChangeStarting = true;
			}

			if ( ableChangeStarting == false )
			{
				return;
			}
		}
		else
		{
			bool ableChange = true;

			if ( m_Inning >= 6 )
			{
				if ( diff <= 3 && diff > 0 )
				{
					ableChange = false;
				}
				else if ( m_Inning >= 11 )
				{
					ableChange = false;
				}
			}

			if ( ableChange == true )
			{
				if ( pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) >= m_aiSimulData.GetDataInt( AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN ) )
				{
					ableChangeRelief = true;
				}

				if ( pitcher.GetPlayerCardInfo().GetCurrentStaminaRate() <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA )/100.0f )
				{
					ableChangeRelief = true;
				}
			}
		}

		if ( ableChangeRelief == true || ableChangeStarting == true )
		{
			if ( ableChangeRelief == true )
			{
				// Integer Random.Range(0, 4) gives 0 to 3, so a reliever who has reached a change
				// threshold stays in one time in four.
				int randomChange = UnityEngine.Random.Range( 0, 4 );
				if ( randomChange == 0 )
					return;
			}

			// Slots by situation, each tried in turn and returning on success. Inning 5 or earlier
			// with a lead, inning 10 tied, or a lead above 3 use eBRPS_WIN. A diff from -2 to 0
			// uses eBRPS_CHASE, and trailing by more than 3 uses eBRPS_LOSE. Trailing by exactly 3
			// matches none.
			if ( m_Inning <= 5 && diff > 0 )
			{
				if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN ) == true )
					return;
			}

			if ( m_Inning == 10 && diff == 0 )
			{
				if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN ) == true )
					return;
			}

			if ( diff > 3 )
			{
				if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN ) == true )
					return;
			}

			if ( diff <= 0 && diff >= -2 )
			{
				if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_CHASE ) == true )
					return;
			}

			if ( diff < -3 )
			{
				if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_LOSE ) == true )
					return;
			}
		}

		// Role changes run for a starter whose needed change found no slot above, and for a
		// reliever when no run or stamina change was demanded.
		if ( ableChangeRelief == false || ableChangeStarting == true )
		{
			if ( m_Inning >= 9 )
			{
				// From inning 9, the closer comes in when the outs left in the half cover the hold
				// condition. Example: lead 2, no runners and one out give a condition of 1 with 2
				// outs left, so the closer enters unless he is already pitching.
				int outCnt = GetHoldConditionOutCount();

				if ( ( 3 - m_OutCount ) >= outCnt )
				{
					if ( pitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER )
					{
						//go closer
						if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_CLOSER ) == true )
							return;
					}
				}
			}

			// Inning 8 with a lead of 1 to 3, or inning 12 tied, calls the setup slot. Innings 6
			// and 7 with such a lead, or inning 11 tied, call the win-AC slot.
			if ( m_Inning == 8 && diff <= 3 && diff > 0 )
			{
				if ( pitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP )
				{
					if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) == true )
						return;
				}
			}

			if ( m_Inning == 12 && diff == 0 )
			{
				if ( pitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP )
				{
					if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) == true )
						return;
				}
			}

			if ( m_Inning == 6 || m_Inning == 7 )
			{
				if ( diff <= 3 && diff > 0 )
				{
					if ( pitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC )
					{
						if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN_AC ) == true )
							return;
					}
				}
			}

			if ( m_Inning == 11 && diff == 0 )
			{
				if ( pitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC )
				{
					if ( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_WIN_AC ) == true )
						return;
				}
			}
		}
	}

	/// <summary>
	/// Asks the fielding team to bring in a pitcher for the slot. On success it announces the
	/// change, stamps the new pitcher's relief slot, sets his hold condition and returns true. The
	/// old name is read before the swap because m_Pitcher then refers to the new pitcher.
	/// </summary>
	private bool ChangePitcher( BPLAYER_RP_SLOT slot )
	{
		string prePlayerName = null;
		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			prePlayerName = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.GetPlayerCardBaseInfo().GetName();
			if ( m_Team[(int)TEAM_TYPE.eTT_HOME].ChangePitcher( slot ) == true )
			{
				if ( null != m_UITextBroadCast )
				{
					m_UITextBroadCast.SetLineup();

					string text = prePlayerName + " -> " +
								  m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220100 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_PLAYERCHANGE, true );
				}

				// The slot is stamped before CheckHoldCondition, and PitcherChange later compares
				// it to avoid calling the same role twice.
				m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.m_ReliefSlot = slot;
				CheckHoldCondition();

				SaveOnGameData();

				return true;
			}
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			prePlayerName = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.GetPlayerCardBaseInfo().GetName(); 
			if ( m_Team[(int)TEAM_TYPE.eTT_VISITOR].ChangePitcher( slot ) == true )
			{
				if ( null != m_UITextBroadCast )
				{
					m_UITextBroadCast.SetLineup();

					string text = prePlayerName + " -> " +
								  m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220100 );
					
					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_PLAYERCHANGE, true );
				}

				m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.m_ReliefSlot = slot;
				CheckHoldCondition();

				SaveOnGameData();

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// m_PlayerUID is 0 when no win pitcher is recorded.
	/// </summary>
	public uint GetWinPitcher()
	{
		return m_winPitcher.m_PlayerUID;
	}

	public uint GetLosePitcher()
	{
		return m_losePitcher.m_PlayerUID;
	}

	/// <summary>
	/// The save goes to the leading team's current pitcher if he is in the hold list, matched by
	/// card ID. A tie or no match returns 0.
	/// </summary>
	public uint GetSavePitcher()
	{
		if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
		{
			for ( int i = 0; i < m_holdPitcher.Count; ++i )
			{
				if ( m_holdPitcher[i].m_PlayerUID == m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.GetPlayerCardInfo().GetCardID() )
				{
					return m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher.GetPlayerCardInfo().GetCardID();
				}
			}
		}
		else if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score < m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
		{
			for ( int i = 0; i < m_holdPitcher.Count; ++i )
			{
				if ( m_holdPitcher[i].m_PlayerUID == m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.GetPlayerCardInfo().GetCardID() )
				{
					return m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher.GetPlayerCardInfo().GetCardID();
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// With m_TextBroadCast set, draws the fielding team's gizmos and a 1 by 30 by 1 yellow box at
	/// the last landing point.
	/// </summary>
	public void OnDrawGizmos()
	{
		if ( m_TextBroadCast == true )
		{
			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_Team[(int)TEAM_TYPE.eTT_HOME].OnDrawGizmos();
			}
			else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				m_Team[(int)TEAM_TYPE.eTT_VISITOR].OnDrawGizmos();
			}

			Gizmos.color = Color.yellow;
			Gizmos.DrawCube( m_BallPos, new Vector3( 1.0f, 30.0f, 1.0f ) );
		}
	}

	private void UpdatePitcherStrengthToServer( AISimulationPlayer pitcher )
	{
		if ( false == m_TextBroadCast  ||  null == m_UITextBroadCast )
			return;
	}

	/// <summary>
	/// Here and in the two getters below, any half other than the top is treated as the bottom,
	/// unlike GetDefenseTeam.
	/// </summary>
	public AISimulationPlayer GetCurrentPitcher()
	{
		return ( m_InningType == INNING_TYPE.eIT_TOP ) ? m_Team[(int)TEAM_TYPE.eTT_HOME].m_Pitcher : m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Pitcher;
	}

	public AISimulationPlayer GetCurrentBatter()
	{
		return ( m_InningType == INNING_TYPE.eIT_TOP ) ? m_Team[(int)TEAM_TYPE.eTT_VISITOR].GetCurrBatter() : m_Team[(int)TEAM_TYPE.eTT_HOME].GetCurrBatter();
	}

	public int GetCurrentBatterLineup()
	{
		return ( m_InningType == INNING_TYPE.eIT_TOP ) ? m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_CurrBatterLineUp : m_Team[(int)TEAM_TYPE.eTT_HOME].m_CurrBatterLineUp;
	}

	/// <summary>
	/// Maps base occupancy to the enum that OnGroundBallInField switches on, testing first, then
	/// second, then third.
	/// </summary>
	public E_BASE_RUNNER_STATE GetRunnerState()
	{
		if ( null != m_BaseRunner[0].m_Runner )
		{
			if ( null != m_BaseRunner[1].m_Runner )
			{
				if ( null != m_BaseRunner[2].m_Runner )
					return E_BASE_RUNNER_STATE.Base_1_2_3;
				else
					return E_BASE_RUNNER_STATE.Base_1_2;
			}

			if ( null != m_BaseRunner[2].m_Runner )
				return E_BASE_RUNNER_STATE.Base_1_3;
			else
				return E_BASE_RUNNER_STATE.Base_1;
		}

		if ( null != m_BaseRunner[1].m_Runner )
		{
			if ( null != m_BaseRunner[2].m_Runner )
				return E_BASE_RUNNER_STATE.Base_2_3;
			else
				return E_BASE_RUNNER_STATE.Base_2;
		}

		if ( null != m_BaseRunner[2].m_Runner )
			return E_BASE_RUNNER_STATE.Base_3;

		return E_BASE_RUNNER_STATE.None;
	}

	/// <summary>
	/// Bases empty: only the announcement, since the caller has already counted the out.
	/// </summary>
	private void _ProcessRunnerNone( AISimulationPlayer batter )
	{
		if ( null != m_UITextBroadCast )
		{
			string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
						  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
						  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

			m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
			m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BOUT );
		}
	}

	/// <summary>
	/// Runner on first. Against a fast batter, a slow runner is forced out and the batter reaches
	/// first with the current pitcher charged. Otherwise a fast runner reaches second while the
	/// batter is out. Otherwise both are out, with the extra out added here.
	/// </summary>
	private void _ProcessRunnerBase1( AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y )
	{
		//1base
		if ( batter.CommonSpeed( AIPLAYER_ROLE.eAPR_HITTER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_BATTER_SPEED ) && 
			m_BaseRunner[0].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_RUNNER_SPEED ) )
		{
			// Init clears the forced runner before the batter takes his slot.
			m_BaseRunner[0].Init();
			m_BaseRunner[0].m_OnBasePitcher = pitcher;
			m_BaseRunner[0].m_Runner = batter;

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220073 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220104 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BRUN );
			}
		}
		else if ( m_BaseRunner[0].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_BATTER_OUT_RUNNER_SPEED ) )
		{
			// The runner moves up with his on-base pitcher; the batter's out was already counted
			// by the caller.
			m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
			m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
			m_BaseRunner[0].Init();

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220073 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_1RUN_BOUT );
			}
		}
		else
		{
			// The runner is removed before AddOut, so a third out leaves the bases clear of him.
			m_BaseRunner[0].Init();
			AddOut();
			batter.AddBatterDoublePlay( pitcher );
			m_dp++;

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY );
			}
		}
	}

	/// <summary>
	/// The runner on second moves to third when he is fast enough and the angle x exceeds the
	/// minimum; otherwise he holds.
	/// </summary>
	private void _ProcessRunnerBase2( AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y )
	{
		//2base
		if ( m_BaseRunner[1].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_RUNNER_SPEED )
		    && x > m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_X_MIN ) )
		{
			m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
			m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
			m_BaseRunner[1].Init();

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BRUN );
			}
		}
		else
		{
			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
			}
		}
	}

	/// <summary>
	/// The runner on third scores, with an RBI for the batter, when he is fast enough and x and y
	/// are at or above their minimums. Otherwise a runner meeting the second speed threshold, with
	/// x at or below its limit and y at or above its minimum, is out at home and the batter reaches
	/// first, the caller's out standing for the runner. Otherwise he holds.
	/// </summary>
	private void _ProcessRunnerBase3( AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y )
	{
		//3base
		if ( m_BaseRunner[2].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_RUNNER_SPEED )
		    && x >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_X_MIN ) && y >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_Y_MIN ) )
		{
			batter.AddBatterRBI();

			AddPoint( m_BaseRunner[2], batter, pitcher );
			m_BaseRunner[2].Init();
			m_r++;

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220075 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_SCORE, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_1POINT_BOUT );
			}
		}
		else if ( m_BaseRunner[2].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_RUNNER_OUT_RUNNER_SPEED )
				 && x <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_BATTER_OUT_X_MIN ) && y >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_BATTER_OUT_Y_MIN ) )
		{
			// The running out is recorded before the slot is cleared, since AddRunningOut is
			// called on the runner in it.
			m_BaseRunner[2].m_Runner.AddRunningOut();
			m_BaseRunner[2].Init();

			m_BaseRunner[0].m_Runner = batter;
			m_BaseRunner[0].m_OnBasePitcher = pitcher;

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220103 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_3OUT_BRUN );
			}
		}
		else
		{
			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
			}
		}
	}

	/// <summary>
	/// Runners on first and second, always a double play split by the angle x. At or above the
	/// limit, the runner from first is out and, with outs left, the runner from second moves to
	/// third. Below it, the runner from second is out and the runner from first moves to second.
	/// When the extra out ends the half, no one advances.
	/// </summary>
	private void _ProcessRunnerBase1_2( AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y )
	{
		//1, 2
		if ( x >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_2BASE_2_1_DOUBLE_X_MAX ) )
		{
			m_BaseRunner[0].Init();
			AddOut();
			batter.AddBatterDoublePlay( pitcher );
			m_dp++;

			// Advancing only with fewer than three outs keeps a runner from moving on the play
			// that ended the half.
			if ( m_OutCount < 3 )
			{
				m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
				m_BaseRunner[1].Init();

				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN );
				}
			}
			else
			{
				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
				}
			}
		}
		else
		{
			m_BaseRunner[1].Init();
			AddOut();
			batter.AddBatterDoublePlay( pitcher );
			m_dp++;

			if ( m_OutCount < 3 )
			{
				m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
				m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
				m_BaseRunner[0].Init();

				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220073 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT );
				}
			}
			else
			{
				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
				}
			}
		}
	}

	/// <summary>
	/// Runners on first and third. With x and y at or above their limits, the runner from first is
	/// doubled off and, with outs left, the runner from third scores with no RBI. Otherwise the
	/// runner from third is out, the runner from first moves to second and the batter reaches
	/// first.
	/// </summary>
	private void _ProcessRunnerBase1_3( AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y )
	{
		//1, 3
		if ( x >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_X_MAX ) 
			 && y >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_Y_MAX ) )
		{
			m_BaseRunner[0].Init();
			AddOut();
			batter.AddBatterDoublePlay( pitcher );
			m_dp++;

			if ( m_OutCount < 3 )
			{
				// Passing null as the RBI batter keeps this run from setting the winning-hit
				// batter.
				AddPoint( m_BaseRunner[2], null, pitcher );
				m_BaseRunner[2].Init();
				m_r++;

				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220106 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_SCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_1POINT );
				}
			}
			else
			{
				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
				}
			}
		}
		else
		{
			// Third is cleared first; then the runner on first moves to second and the batter
			// takes first, each slot emptied before it is filled.
			m_BaseRunner[2].Init();

			m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
			m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
			m_BaseRunner[0].Init();

			m_BaseRunner[0].m_Runner = batter;
			m_BaseRunner[0].m_OnBasePitcher = pitcher;

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT );
			}
		}
	}

	/// <summary>
	/// Runners on second and third. A fast runner on third with x at or below the limit is out at
	/// home, the runner from second takes third and the batter reaches first. Otherwise, a nearest
	/// defender whose throw is at or below the threshold, with x at or above its minimum, lets the
	/// runner on third score with an RBI and the runner from second take third. Otherwise everyone
	/// holds.
	/// </summary>
	private void _ProcessRunnerBase2_3( AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos )
	{
		//2, 3
		AISimulationPlayer defensePlayer = GetDefenseTeam().PositionNearPlayer( pos );

		if ( m_BaseRunner[2].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_SPEED )
				&& x <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_X_MAX ) )
		{
			m_BaseRunner[2].m_Runner.AddRunningOut();
			m_BaseRunner[2].Init();

			// Third is cleared before the runner from second is copied in, so the moves run from
			// the lead base back.
			m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
			m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
			m_BaseRunner[1].Init();

			m_BaseRunner[0].m_Runner = batter;
			m_BaseRunner[0].m_OnBasePitcher = pitcher;

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220103 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT );
			}
		}
		else if ( defensePlayer.CommonThrow() <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_BATTER_OUT_THROW )
						&& x >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_BATTER_OUT_X_MIN ) )
		{
			// The batter stays out here; only the two runners move.
			batter.AddBatterRBI();

			AddPoint( m_BaseRunner[2], batter, pitcher );
			m_BaseRunner[2].Init();
			m_r++;

			m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
			m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
			m_BaseRunner[1].Init();

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220074 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT );
			}
		}
		else
		{
			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220082 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
			}
		}
	}

	/// <summary>
	/// Bases loaded. Two double-play cases, chosen by the speed of the runner on third and by x,
	/// each score the runner from third with no RBI when outs remain. One removes the runner from
	/// first and moves second to third; the other removes the runner from second and moves first to
	/// second. Otherwise the runner from third is out at home and everyone else moves up one base,
	/// the batter to first.
	/// </summary>
	private void _ProcessRunnerBase1_2_3( AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y )
	{
		//1, 2, 3
		if ( m_BaseRunner[2].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_SPEED ) &&
			x >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MIN ) && x <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MAX ) )
		{
			m_BaseRunner[0].Init();
			AddOut();
			batter.AddBatterDoublePlay( pitcher );
			m_dp++;

			if ( m_OutCount < 3 )
			{
				AddPoint( m_BaseRunner[2], null, pitcher );
				m_BaseRunner[2].Init();
				m_r++;

				// The scoring runner's slot is freed by AddPoint and Init before the runner from
				// second moves into it.
				m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
				m_BaseRunner[1].Init();

				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220094 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220106 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_SCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_1POINT );
				}
			}
			else
			{
				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
				}
			}
		}
		else if ( m_BaseRunner[2].m_Runner.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER ) >= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_SPEED ) &&
			x <= m_aiSimulData.GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_X_MAX ) )
		{
			m_BaseRunner[1].Init();
			AddOut();
			batter.AddBatterDoublePlay( pitcher );
			m_dp++;

			if ( m_OutCount < 3 )
			{
				AddPoint( m_BaseRunner[2], null, pitcher );
				m_BaseRunner[2].Init();
				m_r++;

				m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
				m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
				m_BaseRunner[0].Init();

				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220105 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220106 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_SCORE, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_1POINT );
				}
			}
			else
			{
				if ( null != m_UITextBroadCast )
				{
					string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
								  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220096 );

					m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_DOUBLEPLAY, true );
					m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND );
				}
			}
		}
		else
		{
			// Runners shift from third back toward first so each slot is emptied before it is
			// filled, ending with the batter on first.
			m_BaseRunner[2].Init();
			if ( m_OutCount < 3 )
			{
				m_BaseRunner[2].m_Runner = m_BaseRunner[1].m_Runner;
				m_BaseRunner[2].m_OnBasePitcher = m_BaseRunner[1].m_OnBasePitcher;
				m_BaseRunner[1].Init();

				m_BaseRunner[1].m_Runner = m_BaseRunner[0].m_Runner;
				m_BaseRunner[1].m_OnBasePitcher = m_BaseRunner[0].m_OnBasePitcher;
				m_BaseRunner[0].Init();

				m_BaseRunner[0].m_Runner = batter;
				m_BaseRunner[0].m_OnBasePitcher = pitcher;
			}

			if ( null != m_UITextBroadCast )
			{
				string text = batter.GetPlayerCardBaseInfo().GetName() + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220102 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220095 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220103 ) + " " +
							  BCommonStringTBL.GetStringG( GAME_TEXT.eGT_220090 );

				m_UITextBroadCast.SetBroadCaseText( text, TEXT_EFFECT_TYPE.eTET_OUT, true );
				m_UITextBroadCast.BroadCast_Hit( BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT );
			}
		}
	}

    /// <summary>
    /// Delegates to the team at (int)eTeamType; an index outside m_Team throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void GetTeamPlayResult(TEAM_TYPE eTeamType, out List<PlayerGameResult> pResult)
    {
        m_Team[(int)eTeamType].GetPlayResult(out pResult);
    }
    public void GetScore(out int nHomeScore, out int nAwayScore)
    {
        nHomeScore = m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score;
        nAwayScore = m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score;
    }

    /// <summary>
    /// Positive when the home team leads, negative when the visitor leads, 0 on a tie.
    /// </summary>
    public int CompareScore()
    {
        return m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score;
    }

	/// <summary>
	/// Picks the player with the highest GONG_POINT record from the winning team; on a tie it uses
	/// the visitor unless the home team is flagged m_bMyTeam. Lineup batters are checked first,
	/// then the current pitcher, then every relief slot, and CalcBatterGongPoint runs before each
	/// read. A strict comparison keeps the earliest player on equal points, and null is returned
	/// when no one is above 0.
	/// </summary>
	public PlayerCard GetMVPPlayer()
	{
		PlayerCard mvpCard = null;
		AISimulationTeam team = null;

		if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
		{
			team = m_Team[(int)TEAM_TYPE.eTT_HOME];
		}
		else if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score < m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score )
		{
			team = m_Team[(int)TEAM_TYPE.eTT_VISITOR];
		}
		else
		{
			team = m_Team[(int)TEAM_TYPE.eTT_VISITOR];

			if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_bMyTeam == true )
			{
				team = m_Team[(int)TEAM_TYPE.eTT_HOME];
			}
		}

		int mvpValue = 0;
		PlayerRecord playerRecord = null;
		for ( int i = 0; i < team.m_BatterLineup.Length; ++i )
		{
			playerRecord = team.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecord();
			playerRecord.CalcBatterGongPoint();
			if ( mvpValue < playerRecord.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] )
			{
				mvpValue = playerRecord.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT];
				mvpCard = team.m_BatterLineup[i].GetPlayerCardInfo();
			}
		}

		playerRecord = team.m_Pitcher.GetPlayerCardInfo().GetTodayRecord();
		playerRecord.CalcBatterGongPoint();
		if ( mvpValue < playerRecord.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] )
		{
			mvpValue = playerRecord.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT];
			mvpCard = team.m_Pitcher.GetPlayerCardInfo();
		}

		for ( int i = 0; i < team.m_PitcherSub.Length; ++i )
		{
			playerRecord = team.m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecord();
			playerRecord.CalcBatterGongPoint();
			if ( mvpValue < playerRecord.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] )
			{
				mvpValue = playerRecord.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT];
				mvpCard = team.m_PitcherSub[i].GetPlayerCardInfo();
			}
		}

		return mvpCard;
	}

    /// <summary>
    /// Returns 1 for the home UID, -1 for the visitor UID and 0 for neither. The visitor is checked
    /// first, so a UID matching both teams returns -1.
    /// </summary>
    public Int32 IsHome(uint nTeamUID)
    {
        if( m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_UID == nTeamUID )
        {
            return -1;
        }
        else if ( m_Team[(int)TEAM_TYPE.eTT_HOME].m_UID == nTeamUID )
        {
            return 1;
        }

        return 0;
    }
}
