/*
 * Runs the in-game baseball scene. Start wires up commentary, UI, the hit scene, wind, the ball
 * cache and timers, then calls Initialize, and Update and FixedUpdate drive the hit scene and AI
 * players each frame unless paused. Ball, strike, out, inning and score state lives in
 * GlobalData.m_PlayData.AIsimulator; each change here writes that shared state and then mirrors it
 * to the ball-count UI. StartGame chooses between the text broadcast and live play, and the Add*
 * methods apply the count rules: third strike, third out, fourth ball, inning halves and walk-off
 * runs. Button handlers route back, auto-play, chance-play and broadcast-speed input, and helpers
 * pick cameras and daylight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend ,INetwork
{
	#region UI
	[HideInInspector]
	public GameObject m_Powder;
	[HideInInspector]
	public GameObject m_Powder2;
	[HideInInspector]
	public bool m_bFormationOpen;

	[HideInInspector]
	public bool m_bBuffFailMessage;
	public HDLSceneUI m_SceneUI;

	public HDLHitScene m_HDLHitScene;
	#endregion


	public UITextBroadCast m_UITextBroadCast;

	public s_LevelManager m_LevelManager;
	public s_NetManager NETMANAGER;

	#region AI
	public AIPlayerManager m_AIPlayerManager;
	private StadiumBGManager m_StadiumBGManager;
	public CommentaryManager m_CommentaryManager;
	#endregion

	#region Wind
	public WindManager m_WindMgr;
	#endregion
	public bool m_bUseShadow = true;

	/// <summary>
	/// Created inactive in Start.
	/// </summary>
	public CustomTimer m_TurnEndTimer;

	/// <summary>
	/// Created in Start after Initialize runs, so it exists even when Initialize throws.
	/// </summary>
	public CustomTimer m_bBuffPacketLock;


	[HideInInspector]
	public bool m_bNetworkAutoIntervention;


	public HomerunCamera m_HomerunCam;

	public DefenceFormation m_DefenceFormation;

	public InGameTutorialMgr m_TutorialInGame;

	[HideInInspector]
	public bool m_bChangePitcherByBtn;
	[HideInInspector]
	public bool m_bChangePitcherStatus;

	[HideInInspector]
	public bool m_bChangeBatterByBtn;

	public bool m_bPlayerTool;

	public PLAY_SCENE_TYPE m_PlayType;

	public bool m_HomeGround = true;

	public KBO_TEAM m_myTeam = KBO_TEAM.eKT_NONE;
	public KBO_TEAM m_otherTeam = KBO_TEAM.eKT_NONE;

	public bool HitPosSetting = false;
	public float HitPos_LH = 0;
	public float HitPos_LR = 0;
	public float HitPos_Force = 0;
	public Vector3 HitPos_Pos = Vector3.zero;

	/// <summary>
	/// Both lineups start at eBL_MAX.
	/// </summary>
	private BATTER_LINEUP				m_HomeBatterLineUp = BATTER_LINEUP.eBL_MAX;
	private BATTER_LINEUP				m_AwayBatterLineUp = BATTER_LINEUP.eBL_MAX;


	public int m_LineUp = 0;

	private List<CPLAYER_TEMP_LIST_RECORD> m_PlayerRecordList;

	private bool m_bInitialize = false;

	private bool m_HomePitcherChange = false;
	private bool m_AwayPitcherChange = false;

	[HideInInspector]
	private List<ERROR_ICON_ELEM>		m_ErrorIconList = new List<ERROR_ICON_ELEM>();

	private float m_bgmVolume;
	private float m_effVolume;

	private float m_broadcastVolume;

	private bool m_vibe;

	private bool m_push;

	public bool m_autoTracking;

	private byte m_graphic;

	/// <summary>
	/// Step added to the runner lead level on each OnLeadChangeBtn press; it is either +1 or -1 and
	/// flips at the bounds.
	/// </summary>
	private int m_RunnerLeadValue = 1;

	/// <summary>
	/// These three flags are rewritten on every AddOutCount and read back through LastIsStrikeOut
	/// and the isPossible* getters.
	/// </summary>
	private bool m_LastIsStrikeOut = false;
	private bool m_PossiblePointSituation = false;
	private bool m_PossibleLeadChangePointSituation = false;

	//---------- 점수에 영향을 미치는 홈카메라 연출 On/Off --------
	public bool m_UseHomerunCamera = true;
	//-------------------------------------------------------------

	public bool m_bOnLeagueExpPopup = false;

	private bool m_bSkipTBC = false;

	public bool m_pause = false;
	[SerializeField]
	private GameObject Attacker_Object;
	[SerializeField]
	private GameObject Defender_Object;
	[SerializeField]
	private GameObject Judgement_Object;
	private GameObject Stadium_Object;
	public override int GetClassType() { return (int)e_GET_CLASSTYPE.GET_CLASSTYPE_HDLSCENEMANAGER; }
	public bool m_bTutorialPause = false;

	#region Unity Functions
	void OnEnable ()
	{
		// The scene plays at 1.25x speed while enabled, and OnDisable restores 1.0.
		Time.timeScale = 1.25f;
	}

	void OnDisable ()
	{
		// Releases the ball cache that Start creates with CreateBallCacheManager.
		GlobalData.DestroyBallCacheManager();
		Time.timeScale = 1.0f ;
	}
	#endregion
	void Start()
	{
		GlobalData.g_bUseShadow = m_bUseShadow;
		AttachingLevelManager();

		// Find needs an object named CommentaryManager in the scene; Initialize runs before the
		// scene manager is handed over.
		m_CommentaryManager = GameObject.Find("CommentaryManager").GetComponent<CommentaryManager>();
		m_CommentaryManager.Initialize(); /// 해설에 대한 콜백.
		m_CommentaryManager.SetHDLSceneManager(this);

		m_SceneUI.Initialize();

		// The hit scene gets its back-reference before Start is called on it.
		m_HDLHitScene = new HDLHitScene();
		m_HDLHitScene.m_HDLSceneManager = this;
		m_HDLHitScene.Start();

		m_WindMgr = new WindManager( this );

		GameObject l_PlayerFont = GameObject.Find("PlayerFontLabel");
		if( null != l_PlayerFont )
		{
			// The font label is optional; when the object is absent the player cache keeps
			// whatever label it had.
			GlobalData.GetPlayerCacheManager().PlayerFontLabel = l_PlayerFont.GetComponent<UILabel>();
		}

		GlobalData.CreateBallCacheManager();

		m_TurnEndTimer = new CustomTimer();
		m_TurnEndTimer.Active = false;

		GlobalData.SetGameManager( this );

		if( null != m_HomerunCam )
		{
			m_HomerunCam.Initialize();
		}


		// An exception from Initialize is logged to the level manager's log file and Start carries
		// on, so the buff timer and tutorial manager below are still set up.
		try
		{
			Initialize();
		}
		catch (Exception e)
		{
			GlobalData.GetLevelManager().ReportLogFile("---- HDLSceneManager ---");
			GlobalData.GetLevelManager().ReportLogFile(e);
		}

		m_bBuffPacketLock = new CustomTimer();
		// Only Tutorial mode without an assigned manager builds one at runtime, parented under the
		// [HDLScene] object and linked back to this manager.
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && null == m_TutorialInGame)
		{
			GameObject l_TutorialInGame = new GameObject("[TUTORIAL_INGAME]");
			l_TutorialInGame.transform.parent = GameObject.Find("[HDLScene]").transform;
			m_TutorialInGame = l_TutorialInGame.AddComponent<InGameTutorialMgr>();
			m_TutorialInGame.m_Mgr = this;
		}

	}

	private void		FixedUpdate()
	{
		// AI players advance on the fixed step and stop entirely while paused.
		if( m_pause )
		{
			return;
		}
		if( null != m_AIPlayerManager )
		{
			m_AIPlayerManager.Update();
		}
	}

	private void		Update()
	{
		// The text broadcast keeps updating before the buff-wait and pause checks, so it runs even
		// when the rest of the frame is skipped.
		if( null != m_UITextBroadCast )
		{
			m_UITextBroadCast.UpdateUITextBroadCaset();
		}

		// While UpdateBuffPaketWait returns true, the hit scene and error icon cleanup are skipped
		// for this frame.
		if(UpdateBuffPaketWait())
		{
			return;
		}

		if (m_pause)
		{
			return;
		}
		if( null != m_HDLHitScene )
		{
			m_HDLHitScene.Update();
		}

		// Expired indices are collected in ascending order and then removed from the highest down,
		// so each RemoveAt leaves the lower indices still pointing at the right entries. For
		// example, with expired indices 1 and 3, removing 3 first keeps 1 valid.
		List<int> eraseErrorIconList = new List<int>();
		for( int i = 0; i < m_ErrorIconList.Count; i++ )
		{
			if( m_ErrorIconList[i].fTargetTime < Time.time )
			{
				Destroy( m_ErrorIconList[i].ErrorIcon );
				eraseErrorIconList.Add( i );
			}
		}

		for( int i = eraseErrorIconList.Count - 1; i >= 0; i-- )
		{
			m_ErrorIconList.RemoveAt( eraseErrorIconList[i] );
		}
	}

	public void		StartGame()
	{
		// Each case decides whether this half plays as a text broadcast; a play type not listed
		// leaves m_TextBroadCast as it already was.
		AISimulationManager aiSimulator = GlobalData.m_PlayData.AIsimulator;

		switch (aiSimulator.m_Type)
		{
		case eGAME_PLAY_TYPE.eGPT_ATTACK:
			{
				// When my team is not the one attacking, the lineup BGM stops and the half is
				// broadcast as text.
				if (!aiSimulator.IsMyTeamAttack())
				{
					GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_LINEUP);
					aiSimulator.m_TextBroadCast = true;
				}
				break;
			}
		case eGAME_PLAY_TYPE.eGPT_CHANCE:
			{
				// A chance play goes to text only when it was not cancelled and no runner is in
				// scoring position.
				if( !aiSimulator.m_ChancePlayCancel && !m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() )
				{
					aiSimulator.m_TextBroadCast = true;
				}
				break;
			}
		case eGAME_PLAY_TYPE.eGPT_AI:
			{
				aiSimulator.m_TextBroadCast = true;
				break;
			}
		case eGAME_PLAY_TYPE.eGPT_DEFENCE:
			{
				if (!aiSimulator.IsMyTeamDefence())
				{
					aiSimulator.m_TextBroadCast = true;
				}
				break;
			}
		case eGAME_PLAY_TYPE.eGPT_PROMOTION:
			{
				aiSimulator.m_TextBroadCast = true;
				break;
			}
		}


		// Text broadcast starts the TBC flow; otherwise the scene switches to play, repositions
		// the defending pitcher and starts the game.
		if (aiSimulator.m_TextBroadCast)
		{
			StartTBC();
		}
		else
		{
			TBCToPlay();
			m_AIPlayerManager.m_DefenseTeam.SetRepositionPitcher();

			SetPlayGame();
		}

	}

	/// <summary>
	/// In normal modes nothing ends before inning 9. From then on, a positive CompareScore in the
	/// top half ends the game, and in the bottom half a negative CompareScore ends it, as does
	/// inning 12. Challenge mode uses Min(9, nLimitInning) as the first inning checked, and the
	/// bottom half of the inning equal to nLimitInning ends it. For example, with nLimitInning 5,
	/// checks start at inning 5 and the bottom of the 5th ends the game; with nLimitInning 12,
	/// checks start at 9.
	/// </summary>
	public bool		IsGameEnd()
	{
		int l_inning = GlobalData.m_PlayData.AIsimulator.m_Inning;
		int l_score = GlobalData.m_PlayData.AIsimulator.CompareScore();

		INNING_TYPE l_InningType = GlobalData.m_PlayData.AIsimulator.m_InningType;

		if(GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge)
		{
			if(l_inning < Mathf.Min(9, GlobalData.m_PlayData.challengeMgr.setting.nLimitInning) )
			{
				return false;
			}

			if (INNING_TYPE.eIT_TOP == l_InningType)
			{
				if (0 < l_score)
				{
					return true;
				}
			}
			else if (INNING_TYPE.eIT_BOTTOM == l_InningType)
			{
				if (0 > l_score)
				{
					return true;
				}
				else if (GlobalData.m_PlayData.challengeMgr.setting.nLimitInning == l_inning)
				{
					return true;
				}
			}
		}
		else
		{
			// 9이닝 이상
			if (l_inning < 9)
			{
				return false;
			}
			if (INNING_TYPE.eIT_TOP == l_InningType)
			{
				if (0 < l_score)
				{
					return true;
				}
			}
			else if (INNING_TYPE.eIT_BOTTOM == l_InningType)
			{
				if (0 > l_score)
				{
					return true;
				}
				else if (l_inning == 12)
				{
					return true;
				}
			}
		}

		return false;
	}

	public int		GetStrikeCount()
	{
		return GlobalData.m_PlayData.AIsimulator.m_StrikeCount;
	}

	public int		GetBallCount()
	{
		return GlobalData.m_PlayData.AIsimulator.m_BallCount;
	}

	public int		GetInning()
	{
		return GlobalData.m_PlayData.AIsimulator.m_Inning;
	}

	/// <summary>
	/// Clears balls and strikes but not outs; ClearOutCount handles outs.
	/// </summary>
	public void		ClearBallCount()
	{
		ResetBallCount();
		ResetStrikeCount();
	}
	public void		ClearOutCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_OutCount = 0;
		m_SceneUI.BallCountUI.UpdateOutCount(0);
	}
	public int		GetOutCount()
	{
		return GlobalData.m_PlayData.AIsimulator.m_OutCount;
	}
	private void	ResetBallCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_BallCount = 0;
		m_SceneUI.BallCountUI.UpdateBallCount(0);
	}
	private void	ResetStrikeCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_StrikeCount = 0;
		m_SceneUI.BallCountUI.UpdateStrikeCount(0);
	}

	/// <summary>
	/// The Inc/Dec helpers change the simulator counter first and then push the new value to the
	/// UI. Strike and ball changes also call SaveOnGameData; out changes do not, and only
	/// IncOutCount runs the pitcher out-count check.
	/// </summary>
	public void	IncOutCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_OutCount++;
		m_AIPlayerManager.PitcherStateCheckOutCount();
		m_SceneUI.BallCountUI.UpdateOutCount(GlobalData.m_PlayData.AIsimulator.m_OutCount);
	}
	public void	DecOutCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_OutCount--;
		m_SceneUI.BallCountUI.UpdateOutCount(GlobalData.m_PlayData.AIsimulator.m_OutCount);
	}
	public void	IncStrikeCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_StrikeCount++;
		m_SceneUI.BallCountUI.UpdateStrikeCount(GlobalData.m_PlayData.AIsimulator.m_StrikeCount);
		SaveOnGameData();
	}
	public void	DecStrikeCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_StrikeCount--;
		m_SceneUI.BallCountUI.UpdateStrikeCount(GlobalData.m_PlayData.AIsimulator.m_StrikeCount);
		SaveOnGameData();
	}
	public void 	IncBallCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_BallCount++;
		m_SceneUI.BallCountUI.UpdateBallCount(GlobalData.m_PlayData.AIsimulator.m_BallCount);

		SaveOnGameData();
	}
	public void	DecBallCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_BallCount--;
		m_SceneUI.BallCountUI.UpdateBallCount(GlobalData.m_PlayData.AIsimulator.m_BallCount);
		SaveOnGameData();
	}

	/// <summary>
	/// Index 1 of the team manager and simulator teams is the home side, index 0 the visitor. The
	/// UI reads the simulator score after AddInningScore for the current inning.
	/// </summary>
	public void	IncHomeTeamPoint()
	{
		m_AIPlayerManager.m_TeamManager[1].AddInningScore(GlobalData.m_PlayData.AIsimulator.m_Inning);
		m_SceneUI.BallCountUI.UpdateScore(TEAM_TYPE.eTT_HOME,GlobalData.m_PlayData.AIsimulator.m_Team[1].m_Score);
		m_AIPlayerManager.PitcherStateCheckScore();
	}
	public void	IncAwayTeamPoint()
	{
		m_AIPlayerManager.m_TeamManager[0].AddInningScore(GlobalData.m_PlayData.AIsimulator.m_Inning);
		m_SceneUI.BallCountUI.UpdateScore(TEAM_TYPE.eTT_VISITOR,GlobalData.m_PlayData.AIsimulator.m_Team[0].m_Score);
		m_AIPlayerManager.PitcherStateCheckScore();
	}

	public void	IncInningCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_Inning++;
		m_SceneUI.BallCountUI.UpdateInning(GlobalData.m_PlayData.AIsimulator.m_InningType, GlobalData.m_PlayData.AIsimulator.m_Inning);
	}
	public void	DecInningCount()
	{
		GlobalData.m_PlayData.AIsimulator.m_Inning--;
		m_SceneUI.BallCountUI.UpdateInning(GlobalData.m_PlayData.AIsimulator.m_InningType, GlobalData.m_PlayData.AIsimulator.m_Inning);
	}

	public string GetRunnerName(AIATK_PLAYER_ROLE role)
	{
		AIPlayer aiPlayer = m_AIPlayerManager.GetBaseRunnerManager().GetPlayer(role);
		if (null == aiPlayer)
		{
			return "-";
		}
		return aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetName();
	}

	public bool IsAutoTracking()
	{
		return m_autoTracking;
	}

	#region delegates
	public void	OnCallBackBatterAdmission()
	{
		StartScene();							// 타석 준비(카메라, 조명 연출, 대기 및 동작 변화, 공 생성 및 투구 시작)	
	}
	public void	OnCallBackPitcherAdmission()
	{
		PlayerAdmission();
	}
	
	/// <summary>
	/// Top moves to bottom of the same inning; bottom moves to the top of the next, so the bottom
	/// of 3 becomes the top of 4. Only the default game mode sends the league next-batter, inning
	/// and hold-pitcher notifications.
	/// </summary>
	public void AddInnigCount()
	{
		if( INNING_TYPE.eIT_TOP == GlobalData.m_PlayData.AIsimulator.m_InningType )
		{
			GlobalData.m_PlayData.AIsimulator.m_InningType = INNING_TYPE.eIT_BOTTOM;
		}
		else
		{
			GlobalData.m_PlayData.AIsimulator.m_InningType = INNING_TYPE.eIT_TOP;
			IncInningCount();
		}
		if( default( E_GAME_MODE ) == GlobalData.m_PlayData.mode )
		{
			_NOTIFY_LEAGUE_ONGAME_NEXT_BATTER(true);
			_REQ_LEAGUE_ONGAME_INNING( GlobalData.m_PlayData.AIsimulator.m_InningType, GlobalData.m_PlayData.AIsimulator.m_Inning );
			GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_HOLD_PITCHER(GlobalData.m_PlayData.AIsimulator.m_holdPitcher);
		}
	}
	public void AddOutCount( bool isStrikeOut = false )
	{
		m_LastIsStrikeOut = isStrikeOut;
		// Before counting the out, records whether a runner is on second or third; the lead-change
		// flag is always cleared here.
		m_PossiblePointSituation = false;
		m_PossibleLeadChangePointSituation = false;
		if( 
			null != m_AIPlayerManager.GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ) ||
			null != m_AIPlayerManager.GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER )
			)
		{
			m_PossiblePointSituation = true;
		}
		IncOutCount();
		// On the third out, the AI manager clears its throw target.
		if (3 <= GlobalData.m_PlayData.AIsimulator.m_OutCount)
		{
			m_AIPlayerManager.ClearToThrowPlayer();
		}
		// Strikeouts skip this, because AddStrikeCount already showed the out UI with true.
		if (false == isStrikeOut)
		{
			if (m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_BROADCASTCAM1)
			{
				m_HDLHitScene.m_CameraManager.ResetChangeCamera();
			}
			ShowOutUI(false);
		}
		GlobalData.GetSoundManager().StartCheerSongVolumeDecrease();
	}
	public void AddStrikeCount()
	{
		IncStrikeCount();
		// A strike count above 2 is the third strike: the hitter is marked as struck out and
		// retired. Strikes 1 and 2 only play their sounds.
		if (2 < GlobalData.m_PlayData.AIsimulator.m_StrikeCount)
		{
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_STRIKEOUT;
			
			m_AIPlayerManager.HitterOut();

			ShowOutUI( true );
		}
		else
		{
			switch (GlobalData.m_PlayData.AIsimulator.m_StrikeCount)
			{
				case 1:
				{
					GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKE);
					break;
				}
				case 2:
				{
					GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKE2);
					break;
				}
			}
		}
	}

	public void AddBallCount()
	{
		IncBallCount();
		
		// A fourth ball sets base-on-balls status, records the walk and the pitcher it came off.
		// The sound switch below covers only 1 to 3, so a walk plays just the four-ball sound.
		if (3 < GlobalData.m_PlayData.AIsimulator.m_BallCount)
		{
			m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOURBALL, false);
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_FOURBALL);
			
			
			m_AIPlayerManager.SetAIBallStatus(AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS);
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_BALLS;
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
			
		}

		switch (GlobalData.m_PlayData.AIsimulator.m_BallCount)
		{
			case 1:
			{
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BALL);
				break;
			}
			case 2:
			{
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BALL2);
				break;
			}
			case 3:
			{
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BALL3);
				break;
			}
		}
	}

	public void	AddGamePoint(bool bAction)
	{
		// Runs in the bottom half go to home and in the top half to away.
		switch (GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			case INNING_TYPE.eIT_BOTTOM:
			{
				IncHomeTeamPoint();
				// With bAction false, a home run scored in the bottom of inning 9 or later that
				// makes CompareScore positive settles runner positions and ends the game
				// immediately.
				if(!bAction && GlobalData.m_PlayData.AIsimulator.m_Inning >= 9 && GlobalData.m_PlayData.AIsimulator.CompareScore() > 0 )
				{
					m_AIPlayerManager.AdjustRunnerPos(false);
					GameResult();
					return ;
				}
				break;
			}
			case INNING_TYPE.eIT_TOP:
			{
				IncAwayTeamPoint();
				break;
			}
		}
	}

	public void AddPitcherPitchingCount()
	{
		m_AIPlayerManager.AddPitchingCount();
	}

	public void ShowUIMenuButtonGroup(bool show)
	{
	}

	#endregion
	#region controller
	public void OnPressRJoyStck()
	{
		m_SceneUI.OnPressRJoyStck();
	}
	
	public void OnReleaseRJoyStck()
	{
		m_SceneUI.OnReleaseRJoyStck();
	}

	/// <summary>
	/// The lead level bounces between 0 and the LEADOFF_REPEAT_MAX constant. With a maximum of 3,
	/// repeated presses give 0→1→2→3→2→1→0→1, because the step flips to -1 at the top and back to
	/// +1 at zero.
	/// </summary>
	public void OnLeadChangeBtn()
	{
		int l_LeadLevel = m_AIPlayerManager.m_BaseRunnerManager.GetLeadLevel();
		AIConstantsDataReader l_AIConstantsData = GlobalData.GetLevelManager().m_AIConstantsData;

		if( l_LeadLevel >= l_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_LEADOFF_REPEAT_MAX ) )
		{
			m_RunnerLeadValue = -1;
		}
		else if( l_LeadLevel <= 0 )
		{
			m_RunnerLeadValue = 1;
		}
		l_LeadLevel += m_RunnerLeadValue;

		m_AIPlayerManager.m_BaseRunnerManager.SetLeadLevel(l_LeadLevel);
		m_SceneUI.BatterUI.SetLeadChangeBtnLevel(l_LeadLevel);
	}
	#endregion
	#region play control

	public override bool	OnBackButton()
	{
		// Tutorial mode ignores the back button.
		if ( E_GAME_MODE.Tutorial == GlobalData.m_PlayData.mode )
		{
			return false;
		}

		// Each press closes only the first open item, in this order: formation, player change,
		// settings, buff-fail message, popups, then the text broadcast. Whichever branch runs, the
		// result is false.
		if (((Component)m_SceneUI.Formation).gameObject.activeSelf)
		{
			((Component)m_SceneUI.Formation).gameObject.GetComponent<HLDSceneFormation>().OnClickClose();
			return false;
		}
		if ( null != m_SceneUI.GetPlayerChangeUI() && ((Component)m_SceneUI.GetPlayerChangeUI()).gameObject.activeSelf)
		{
			((Component)m_SceneUI.GetPlayerChangeUI()).GetComponent<HDLSceneMenuPlayerChange>().Button_Close();
			return false;
		}
		if (null != m_SceneUI.SettingUI && ((Component)m_SceneUI.SettingUI).gameObject.activeSelf)
		{
			m_SceneUI.SettingUI.OnClickClose();
			return false;
		}
		if (m_bBuffFailMessage)
		{
			CancelBuff();
			return false;
		}
		if (!m_SceneUI.CheckPopup())
		{
			return false;
		}
		if (null != m_UITextBroadCast && m_UITextBroadCast.m_SimulationManager.m_TextBroadCast)
		{
			m_UITextBroadCast.OnBackButton();
			return false;
		}
		return false;
	}

	void OnHelpButton()
	{
	}

	void OnMainMenuButton()
	{
		m_HDLHitScene.OnMenuButton();
	}

	public void OnAutoPlayButton()
	{
		// Switches to text broadcast. In Battle mode the chance play is also marked as cancelled
		// so it isn't offered again.
		PlayToTBC(false);
		if( E_GAME_MODE.Battle == GlobalData.m_PlayData.mode )
		{
			if(null != m_UITextBroadCast)
			{
				m_UITextBroadCast.m_SimulationManager.m_ChancePlayCancel = true;
			}
		}
		if( true == m_LevelManager.m_bDevelopNetLeague )
		{
			_REQ_LEAGUE_ONGAME_PLAYTYPE_CHANGE( eGAME_PLAY_TYPE.eGPT_AI, eGAME_VIEW_TYPE.eGVT_AI );
		}
	}

	void OnChancePlayOKButton()
	{
		// Battle mode hides the network inning alarm and halts the broadcast. When the player's
		// points are below inventionGold, it opens a confirm popup whose OK and Cancel call the
		// named methods on this object; otherwise it proceeds with NetworkInterventionOK.
		if( E_GAME_MODE.Battle == GlobalData.m_PlayData.mode )
		{
			if(null != m_UITextBroadCast)
			{
				m_UITextBroadCast.ShowNetworkInningAlarmMsgBox(false);
				m_UITextBroadCast.GAME_ON = false;
			}
			if (m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint < GlobalData.m_PlayData.inventionGold)
			{
				string firstStr = BCommonStringTBL.GetStringG(220872);
				firstStr += m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString();
				firstStr += ", " + BCommonStringTBL.GetStringG(220873);
				firstStr += GlobalData.m_PlayData.inventionGold.ToString();

				string exStr = BCommonStringTBL.GetStringG(220905);
				exStr = exStr + "\n" + firstStr;

				GameUI.ActiveOKCancelPopup(true, string.Empty, exStr, this, "OpenGoldChargePopup", "NetworkInterventionOkPoupClose",string.Empty,string.Empty, false, false);
				return ;
			}
			else
			{
				NetworkInterventionOK();
			}
		}
		else
		{
			// Other modes stop the chance-play alarm timer, close the message box and any
			// OK/Cancel popup, and switch from text to live play.
			if(null != m_UITextBroadCast)
			{
				m_UITextBroadCast.m_ChancePlayAlarmPopupTimer.Active = false;
				m_UITextBroadCast.ShowChancePlayMsgBox(false);
				m_UITextBroadCast.GAME_ON = false;
			}
			m_UITextBroadCast.m_ChancePlayAlarmPopupTimer.Active = false;
			GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false );
			TBCToPlay();
			if( true == m_LevelManager.m_bDevelopNetLeague )
			{
				_REQ_LEAGUE_ONGAME_PLAYTYPE_CHANGE( eGAME_PLAY_TYPE.eGPT_CHANCE, eGAME_VIEW_TYPE.eGVT_PLAY );
			}
		}
	}
	public void OnChancePlayCancelButton()
	{
		// Declining keeps the text broadcast running; m_ChancePlayInterventionCancel records the
		// refusal on the broadcast.
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false );
		if(null != m_UITextBroadCast)
		{
			m_UITextBroadCast.m_ChancePlayAlarmPopupTimer.Active = false;
			m_UITextBroadCast.m_ChancePlayInterventionCancel = true;
			if( E_GAME_MODE.Battle == GlobalData.m_PlayData.mode )
			{
				m_UITextBroadCast.ShowNetworkInningAlarmMsgBox (false);
			}
			else
			{
				m_UITextBroadCast.ShowChancePlayMsgBox(false);
			}
		}
	}

	
	public void OnTBCFastButton()
	{
		// The broadcast step interval is 0.5 seconds divided by the equipped speed item's value,
		// or by 1 when that value is not positive. For example, a value of 2 gives 0.25. Playback
		// resumes unless the game has ended.
		float fSpeed = GlobalData.g_EquipItemValue[(int)EquipItemDefine.EquipItemType.TextBroadCast_Speed];
		
		if (null != m_UITextBroadCast)
		{
			if (false == m_UITextBroadCast.m_gameEnd)
			{
				m_UITextBroadCast.GAME_ON = true;
			}
			m_UITextBroadCast.m_Interval = 0.5f / ((0.0f < fSpeed) ? fSpeed : 1.0f);
		}
	}
	
	public void OnTBCNormalButton()
	{
		// Same rule with a 1.0 second base, so a speed value of 2 gives 0.5.
		float fSpeed = GlobalData.g_EquipItemValue[(int)EquipItemDefine.EquipItemType.TextBroadCast_Speed];
		
		if (null != m_UITextBroadCast)
		{
			if (false == m_UITextBroadCast.m_gameEnd)
			{
				m_UITextBroadCast.GAME_ON = true;
			}
			m_UITextBroadCast.m_Interval = 1.0f / ((0.0f < fSpeed) ? fSpeed  : 1.0f);
		}
	}

	public void OnTBCSlowButton()
	{
		// Same rule with a 1.5 second base, so a speed value of 2 gives 0.75.
		float fSpeed = GlobalData.g_EquipItemValue[(int)EquipItemDefine.EquipItemType.TextBroadCast_Speed];
		
		if (null != m_UITextBroadCast)
		{
			if (false == m_UITextBroadCast.m_gameEnd)
			{
				m_UITextBroadCast.GAME_ON = true;
			}
			m_UITextBroadCast.m_Interval = 1.5f / ((0.0f < fSpeed) ? fSpeed  : 1.0f);
		}
	}

	public void OnTBCPauseButton()
	{
		if (null != m_UITextBroadCast)
		{
			// Once the broadcast has ended, pausing returns early and leaves mission AutoPlay
			// untouched. Otherwise, including when there is no broadcast, AutoPlay is turned off.
			if ( true == m_UITextBroadCast.m_gameEnd )
			{
				return ;
			}
			else
			{
				m_UITextBroadCast.GAME_ON = false;
			}
		}
		m_LevelManager.m_MissionManager.AutoPlay = false;
	}
	//----------------------------------------------------------------------------------------------
	public void InsertErrorIcon( GameObject ErrorIcon, float fTime )
	{
		// fTime must be an absolute time such as Time.time + 2, because Update compares it
		// directly against Time.time.
		ERROR_ICON_ELEM errorIcon = new ERROR_ICON_ELEM();
		errorIcon.ErrorIcon = ErrorIcon;
		errorIcon.fTargetTime = fTime;
		m_ErrorIconList.Add( errorIcon );
	}

	public bool LastIsStrikeOut()
	{
		return m_LastIsStrikeOut;
	}
	public bool isPossiblePointSituation()
	{
		return m_PossiblePointSituation;
	}
	public bool isPossibleLeadChangePointSituation()
	{
		return m_PossibleLeadChangePointSituation;
	}
	//----------------------------------------------------------------------------------------------


	private void OnPitcherBadRelease()
	{
		m_HDLHitScene.SetPitcherBadRelease( false );
	}
	private void OnHelpBtn()
	{
		GameObject camera = GameObject.Find("UICamera");
		Vector3 camPos = camera.transform.position;
		camPos.z -= 7.0f;
		switch (m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			break;
		}
	}
	//-------------------------------------------
	public void CalcBall()
	{
		m_HDLHitScene.CalcBallJu();
	}

	public bool CheckDeadBall()
	{
		return m_HDLHitScene.CheckDeadBall();
	}


	public AI_BALL_STATUS GetAIBallStatus()
	{
		return m_AIPlayerManager.GetAIBallStatus();
	}
	public void InvokeActiveCamera()
	{
		// The four swing-out cameras are aimed at the batter's GameObject; any other invoked
		// camera is activated without a target.
		if (( m_HDLHitScene.m_InvokeCamera == eCameraType.eCT_SWINGOUTCAMERA1 ) ||
		    ( m_HDLHitScene.m_InvokeCamera == eCameraType.eCT_SWINGOUTCAMERA2 ) ||
		    ( m_HDLHitScene.m_InvokeCamera == eCameraType.eCT_SWINGOUTCAMERA1L ) ||
		    ( m_HDLHitScene.m_InvokeCamera == eCameraType.eCT_SWINGOUTCAMERA2L ) )
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera( m_HDLHitScene.m_InvokeCamera,  m_HDLHitScene.m_PlayerBatter.GetGameObject(), true);
		}
		else
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera( m_HDLHitScene.m_InvokeCamera, null, true);
		}
	}
	public void ActiveBroadCastCamera()
	{
		m_HDLHitScene.m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA, null, true);
	}

	public void ActiveHomeInCamera(AIPlayer aiPlayer)
	{
		// Outer-role players use home-in camera 2 and all others camera 1.
		if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera(eCameraType.eCT_HOMEIN_CAMERA2, null, true);
		}
		else
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera(eCameraType.eCT_HOMEIN_CAMERA1, null, true);
		}
	}

    public void CheckActiveBroadCastCamera(AIPlayer aiPlayer)
    {
        // Only when a home-in camera is active does it switch to the broadcast camera, targeting
        // the hit ball.
        if (m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA1 ||
            m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA2
            )
        {
            m_HDLHitScene.m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA, GlobalData.GetSMHitBall(), true);
        }
    }

	#endregion

	public void OnEnterVisual()
	{
		// Wind and daylight are set for the new inning before saving, then the inning BGM starts,
		// the defence pulls out and every judge returns to the basic motion.
		m_WindMgr.SetWindDir();
		CheckAndChangeDayLight();
		SaveOnGameData();
		GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_INNING);
		m_AIPlayerManager.m_DefenseTeam.SetDefencePullOut();
		m_AIPlayerManager.m_JudgeManager.JudgeMotionforAll(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
	}

	#region DayLight
	public void SetDayLight(DAY_LIGHT_STATE dayLight)
	{
		// Needs a DayLightManager on this same GameObject.
		gameObject.GetComponent<DayLightManager>().SetDayLight( dayLight );
	}

	public void CheckAndChangeDayLight()
	{
		// Innings 1–2 are noon and 3–5 sunset. Every other value falls to night, including extra
		// innings and anything below 1.
		switch (GlobalData.m_PlayData.AIsimulator.m_Inning)
		{
		case 1:
		case 2:
			SetDayLight(DAY_LIGHT_STATE.eDLS_NOON);
			break;
		case 3:
		case 4:
		case 5:
			SetDayLight(DAY_LIGHT_STATE.eDLS_SUNSET);
			break;
		default:
			SetDayLight(DAY_LIGHT_STATE.eDLS_NIGHT);
			break;
		}
	}
	#endregion
}
