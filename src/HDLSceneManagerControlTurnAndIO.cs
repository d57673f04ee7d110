#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend
									 , INetwork
{
	public void StartTBC()
	{
		OnOffGamePlayerStadiumObject(false);

		AISimulationManager sm = GlobalData.m_PlayData.AIsimulator;
		sm.InitializeUITextBroadCast(null);

		GlobalData.m_PlayData.AIsimulator.m_eViewType = eGAME_VIEW_TYPE.eGVT_AI;

		CreateTextBroadCastingUI();

		m_pause = true;
		if (m_UITextBroadCast != null)
		{
			m_UITextBroadCast.GAME_ON = true;
			m_UITextBroadCast.m_SimulationManager.SetScoreBoard();
			m_UITextBroadCast.m_SimulationManager.m_TextBroadCast = true;
			m_UITextBroadCast.m_Time = float.MaxValue;
			m_UITextBroadCast.m_InBatterBox = true;
			m_UITextBroadCast.m_SimulationManager.UpdateScoreBoard(true);
		}

		m_LevelManager.m_MissionManager.AutoPlay = true;
		m_UITextBroadCast.m_SimulationManager.SetScoreBoard();

		TBCToPlayPitcherInfo();
		PlayToTBCPitcherInfo();

		OnHomeLineupToggleButton();
		OnAwayLineupToggleButton();

		BItemTBL itemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint uid = 0;
		int nLeaguePlayEnter = m_LevelManager.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(
																ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, itemTBL, out uid);

		for (int i = 0; i < (int)TEAM_TYPE.eTT_MAX; ++i)
		{
			m_AIPlayerManager.m_TeamManager[i].CloseInning();
			m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
		}

		SaveOnGameData();

		// reinitialize team
		if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP)
		{
			m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTT_VISITOR);
		}
		else
		{
			m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTT_HOME);
		}

		GlobalData.GetSoundManager().FadeOutBGM(GAME_BGM.eGBGM_LINEUP);
		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
	}

	public void PlayToTBC(bool bTurnChangeOrStart = false)
	{
		m_SceneUI.m_goMenuButton.SetActive(false);

		OnOffGamePlayerStadiumObject(false);
		m_CommentaryManager.StopSound();
		CreateTextBroadCastingUI();
		GlobalData.GetSoundManager().StopCheerSong();

		m_pause = true;
		if (m_UITextBroadCast != null)
		{
			m_UITextBroadCast.GAME_ON = true;
			m_UITextBroadCast.m_SimulationManager.InBatterBox();
			m_UITextBroadCast.m_SimulationManager.SetScoreBoard();
		}

		m_LevelManager.m_MissionManager.AutoPlay = true;
		GlobalData.m_PlayData.AIsimulator.m_eViewType = eGAME_VIEW_TYPE.eGVT_AI;
		PlayToTBCPitcherInfo();

		if (m_UITextBroadCast != null)
		{
			m_UITextBroadCast.m_SimulationManager.m_TextBroadCast = true;
			m_UITextBroadCast.m_Time = float.MaxValue;
			m_UITextBroadCast.m_InBatterBox = true;
			m_UITextBroadCast.m_SimulationManager.UpdateScoreBoard(bTurnChangeOrStart);
		}

		OnHomeLineupToggleButton();
		OnAwayLineupToggleButton();

		BItemTBL itemTBL = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint uid = 0;
		int nLeaguePlayEnter = m_LevelManager.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(
																ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, itemTBL, out uid);

		for (int i = 0; i < (int)TEAM_TYPE.eTT_MAX; ++i)
		{
			m_AIPlayerManager.m_TeamManager[i].CloseInning();
			m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
		}

		SaveOnGameData();

		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
	}

	public void TBCToPlay()
	{
		AISimulationManager sm = GlobalData.m_PlayData.AIsimulator;

		m_SceneUI.m_goMenuButton.SetActive(true);

		m_SceneUI.ScoreUI.SetOldScore(sm.m_Team[0].m_Score, sm.m_Team[1].m_Score);

		OnOffGamePlayerStadiumObject(true);

		if (m_UITextBroadCast != null)
		{
			m_pause = false;
			m_UITextBroadCast.GAME_ON = false;
			m_UITextBroadCast.m_SimulationManager.m_TextBroadCast = false;
			m_LevelManager.m_MissionManager.AutoPlay = false;
			m_UITextBroadCast.gameObject.SetActive(false);
		}

		GlobalData.m_PlayData.AIsimulator.m_eViewType = eGAME_VIEW_TYPE.eGVT_PLAY;
		m_SceneUI.BallCountUI.UpdateInning(sm.m_InningType, sm.m_Inning);
		m_SceneUI.BallCountUI.UpdateBallCount(sm.m_BallCount);
		m_SceneUI.BallCountUI.UpdateStrikeCount(sm.m_StrikeCount);
		m_SceneUI.BallCountUI.UpdateOutCount(sm.m_OutCount);
		m_SceneUI.BallCountUI.UpdateScore(TEAM_TYPE.eTT_VISITOR, sm.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score);
		m_SceneUI.BallCountUI.UpdateScore(TEAM_TYPE.eTT_HOME, sm.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score);

		for (int i = 0; i < (int)TEAM_TYPE.eTT_MAX; ++i)
		{
			m_AIPlayerManager.m_TeamManager[i].SetAttackTeam(false);
			m_AIPlayerManager.m_TeamManager[i].CloseInning();
			m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
			m_AIPlayerManager.m_TeamManager[i].SetCurrBatterOrder(sm.m_Team[i].m_CurrBatterLineUp);
		}

		if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP)
		{
			m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTT_VISITOR);

			if (GlobalData.m_PlayData.IsMyHome == true)
			{
				SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
			}
			else
			{
				SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
			}
		}
		else
		{
			m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTT_HOME);

			if (GlobalData.m_PlayData.IsMyHome == true)
			{
				SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
			}
			else
			{
				SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
			}
		}

		TBCToPlayPitcherInfo();
		ApplyGameData();
		SaveOnGameData();

		if (m_LevelManager.m_bDevelopNetLeague == true)
		{
			_NOTIFY_LEAGUE_TBC_PLAY_CHANGE_MODE();
		}
		StartTurn(false, false);
	}

	public void PlayToTBCPitcherInfo()
	{
		// winning pitcher
		if(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null)
		{
			GlobalData.m_PlayData.AIsimulator.m_winPitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher.m_AIPlayerData);
		}
		else
		{
			GlobalData.m_PlayData.AIsimulator.m_winPitcher.Clear();
		}

		// losing pitcher
		if(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher != null)
		{
			GlobalData.m_PlayData.AIsimulator.m_losePitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher.m_AIPlayerData);
		}
		else
		{
			GlobalData.m_PlayData.AIsimulator.m_losePitcher.Clear();
		}

		// winning hit batter
		if(m_AIPlayerManager.m_WinningHitBatter != null)
		{
			GlobalData.m_PlayData.AIsimulator.m_winningHitBatter.SetPlayer(m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData);
		}
		else
		{
			GlobalData.m_PlayData.AIsimulator.m_winningHitBatter.Clear();
		}


		// hold pitcher
		GlobalData.m_PlayData.AIsimulator.m_holdPitcher.Clear();
		for(int i = 0; i < m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i)
		{
			SimulPlayerInfo info = new SimulPlayerInfo();
			info.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i].m_AIPlayerData);
			GlobalData.m_PlayData.AIsimulator.m_holdPitcher.Add(info);
		}

		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
			GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_HOLD_PITCHER(GlobalData.m_PlayData.AIsimulator.m_holdPitcher);
	}

	public void TBCToPlayPitcherInfo()
	{
		// winning pitcher
		if (GlobalData.m_PlayData.AIsimulator.CompareScore() > 0)
		{
			m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_HOME].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_winPitcher.m_PlayerUID);
			m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_losePitcher.m_PlayerUID);
			m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_HOME].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_winningHitBatter.m_PlayerUID);
		}
		else if (GlobalData.m_PlayData.AIsimulator.CompareScore() < 0)
		{
			m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_winPitcher.m_PlayerUID);
			m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_HOME].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_losePitcher.m_PlayerUID);
			m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_winningHitBatter.m_PlayerUID);
		}

		// hold pitcher
		AIPlayer player = null;
		m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Clear();
		for(int i = 0; i < GlobalData.m_PlayData.AIsimulator.m_holdPitcher.Count; ++i)
		{
			player = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_HOME].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_holdPitcher[i].m_PlayerUID);
			if(player != null)
			{
				m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
			}
			else
			{
				player = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].GetPlayer(GlobalData.m_PlayData.AIsimulator.m_holdPitcher[i].m_PlayerUID);
				if(player != null)
				{
					m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
				}
			}
		}

		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
			GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_HOLD_PITCHER(GlobalData.m_PlayData.AIsimulator.m_holdPitcher);
	}
	public void EffectEventCall()
	{
	}


	public void EventCall()
	{
	}


	#region callback
	public void OnCallBackGround()
	{
		AISimulationManager sm = GlobalData.m_PlayData.AIsimulator;

		if (sm.m_TextBroadCast == true)
		{
			sm.m_homeTeamLineUp = true;
			sm.m_awayTeamLineUp = true;
			StartGame();
			return;
		}

		switch (sm.m_Type)
		{
			case eGAME_PLAY_TYPE.eGPT_CHANCE:
				if (sm.m_ChancePlayCancel == false && m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() == false)
				{
					GlobalData.GetSoundManager().FadeOutBGM(GAME_BGM.eGBGM_LINEUP);
					PlayToTBC();
					return;
				}
				break;

			case eGAME_PLAY_TYPE.eGPT_ATTACK:
				if (sm.m_ChancePlayCancel == false && sm.IsMyTeamAttack() == false)
				{
					GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_LINEUP);
					PlayToTBC();
					return;
				}
				break;

			case eGAME_PLAY_TYPE.eGPT_DEFENCE:
				if (sm.m_ChancePlayCancel == false && sm.IsMyTeamDefence() == false)
				{
					GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_LINEUP);
					PlayToTBC();
					return;
				}
				break;

			case eGAME_PLAY_TYPE.eGPT_PROMOTION:
				{
					AISimulationManager AIsim = GlobalData.m_PlayData.AIsimulator;
					if (AIsim.m_Inning != 1 || //1이닝이 아닌경우
						AIsim.m_InningType != INNING_TYPE.eIT_TOP)//톱이 아닌경우
					{
						PromotionCharacterData promotionData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0u, true);
						if (promotionData != null && promotionData.IsMyCharacterOrder() == false)
						{
							GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_LINEUP);
							PlayToTBC();
							return;
						}
					}
				}
				break;
		}

		m_HDLHitScene.StartLineUp();
	}

	public void OnCallBackVisual()
	{
		switch (m_PlayType)
		{
			case PLAY_SCENE_TYPE.ePST_BATTER:
				SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
				break;
			case PLAY_SCENE_TYPE.ePST_PITCHER:
				SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
				break;
		}

		GlobalData.GetSoundManager().StopCheerSong();
		GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_INNING);

		
		m_SceneUI.BallCountUI.UpdateAllCount(0, 0, 0);
		
		m_SceneUI.ChangeInningUI.gameObject.SetActive(false);

		m_AIPlayerManager.EndChangeInning();
		CheckAndChangeDayLight();
		StartTurn(true, true);
	}

	public void OnCallBackFoulBall()
	{
		if(GlobalData.m_PlayData.AIsimulator.m_StrikeCount < 2)
		{
			IncStrikeCount();
		}

		m_AIPlayerManager.InitilaizeResetHitter();

		// visual ball move reset
		m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset();
		m_HDLHitScene.StartCalcPitching();
	}

	public void OnCallBackBuntOut()
	{
		IncStrikeCount();

		m_HDLHitScene.StartCalcPitching();

		// hit batter out porcess
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_STRIKEOUT;
		AIPlayer out_player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		m_AIPlayerManager.m_BaseRunnerManager.RunnerOut(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		out_player.OutProcess();
		RemoveFromMinimap(out_player);
	}

	public void OnCallBackBallDead()
	{
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			if (GlobalData.m_PlayData.AIsimulator.m_StrikeCount < 2)
			{
				IncStrikeCount();
			}

			m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL, false);

			m_AIPlayerManager.InitilaizeResetHitter();

			m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset();
            m_HDLHitScene.StartCalcPitching();
		}
		else
		{
			// base runner position adjust at ball dead
			m_AIPlayerManager.AdjustBallDeadRunnerPos();

			// goto scoring scene
			if (GetHomeInRunnerCount() != 0)
			{
				m_HDLHitScene.StartScore();
			}
			// turn end
			else
			{
				StartTurn(false, true);
			}
		}
     }

	public void OnCallBackDeadBall()
	{
		SetDeadBall();
	}

	public void OnCallBackUserControlWait()
	{
		if(m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			if (GlobalData.m_PlayData.AIsimulator.m_StrikeCount < 2)
			{
				IncStrikeCount();
			}

			m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL, false);

			m_AIPlayerManager.InitilaizeResetHitter();

			m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset();
			m_HDLHitScene.StartCalcPitching();
		}
		else if(m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
		{
			if (GetOutCount() == 3)
			{
				StartCalcOut();
			}
			else
			{
				m_AIPlayerManager.AdjustRunnerPos(false);
				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				m_AIPlayerManager.InitilaizeResetHitter();
				StartScene();
			}
		}
		else if(m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS)
		{
			if (GetOutCount() == 3)
			{
				StartCalcOut();
			}
			else
			{
				m_AIPlayerManager.AdjustRunnerPos(false);

				if (m_HDLHitScene.m_PlayerBatter.m_hitResult == AI_HIT_RESULT.eAHR_BALLS)
				{
					m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();
				}

				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				m_AIPlayerManager.InitilaizeResetHitter();
				m_HDLHitScene.StartCalcPitching();
			}
		}
		else if(m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			if (GetOutCount() == 3)
			{
				StartCalcOut();
			}
			else
			{
				GlobalData.DestroyAllBall();

				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				SetBaseOnBalls();
			}
		}
		else
		{
			StartCalcOut();
		}
	}


	public void OnCallDefencePosition()
	{
		GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_LINEUP);

		AISimulationManager sm = GlobalData.m_PlayData.AIsimulator;
		switch (sm.m_InningType)
		{
			case INNING_TYPE.eIT_TOP:
			{
				StartGame();
				break;
			}
			case INNING_TYPE.eIT_BOTTOM:
			{
				switch(sm.m_Type)
				{
					case eGAME_PLAY_TYPE.eGPT_ATTACK:
					{
						// Scouting at chance.
						if (sm.m_ChancePlayCancel == false && sm.IsMyTeamAttack() == false)
						{
							PlayToTBC();
							return;
						}
						break;
					}
				}

				m_AIPlayerManager.m_DefenseTeam.SetRepositionPitcher();

				SetPlayGame();
				PlayerAdmission();
				break;
			}
		}

	}

	#endregion

	#region init scene

	private bool AttachingLevelManager()
	{
		m_LevelManager = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		NETMANAGER = GameObject.Find("NetManager").GetComponent<s_NetManager>();
		NETMANAGER.SetInterface(this);
		if (NETMANAGER != null)
		{
			_NOTIFY_GAME_SCENE();
		}

		GlobalData.SetLevelManager(m_LevelManager);
		GlobalData.SetSoundManager(GameObject.Find("SoundManager").GetComponent<SoundManager>());
		return true;
	}

	#endregion

	public AIPlayerManager GetAIPlayerManager()
	{
		return m_AIPlayerManager;
	}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
		switch (reportType)
		{
			case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
			{
				// over fence check
				BALL_PHYSICS_STATUS temp_type;
				BallPhysics3 b = go.GetComponent<BallPhysics3>();
				if (b.IsOverFence(out temp_type))
				{
					// 홈런으로끝난다.
					if (BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT == temp_type)
					{
						m_HDLHitScene.StartHomeRunScene();
						m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN);

						if (m_AIPlayerManager.GetBaseRunnerCount() + GetHomeInRunnerCount() == 3)
						{
							m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_GRANDSLAM, false);
						}
						else
						{
							m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_HOMERUN, false);
						}
						GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HOMERUN);
					}
					else if (temp_type == BALL_PHYSICS_STATUS.eBPS_1_IMPACT)
					{
						Vector3 impact_position = b.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
						if (impact_position.y > 1f)
						{
							m_HDLHitScene.StartHomeRunScene();
							m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN);

							if (m_AIPlayerManager.GetBaseRunnerCount() + GetHomeInRunnerCount() == 3)
							{
								m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_GRANDSLAM, false);
							}
							else
							{
								m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_HOMERUN, false);
							}
							GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HOMERUN);
						}
						else
						{
							m_HDLHitScene.StartBallDead();
							if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
							{
								m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE);
								m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_TWOBASE, false);
							}
						}
					}
					else
					{
						m_HDLHitScene.StartBallDead();
						if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
						{
							m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE);
							m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_TWOBASE, false);
						}
					}

					GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD1);
				}
			}
			break;

			case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
			{
				m_HDLHitScene.OnHitballImpact();
			}
			break;
		}
	}


	public string GetAttackTeamPlayerPositionString(AIPlayer aiPlayer)
	{
		string def_string = Utility.GetDefPositionString(m_AIPlayerManager.m_AttackTeam.GetPlayerPosition(aiPlayer));
		return def_string;
	}

	public void AdjustForceRunner()
	{
		if (m_HDLHitScene.m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HIT)
		{
			m_AIPlayerManager.AdjustForceRunner();

			// goto scoring scene
			if (GetHomeInRunnerCount() != 0)
			{
				m_HDLHitScene.StartScore();
			}
			// turn end
			else
			{
				StartTurn(false, true);
			}
		}
	}

	public void OnEnterGround()
	{
		SetDayLight(DAY_LIGHT_STATE.eDLS_NOON);
		GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_LINEUP);

		m_AIPlayerManager.m_DefenseTeam.SetShowPlayer(false);
		if (m_AIPlayerManager.GetHitter() != null)
		{
			m_AIPlayerManager.GetHitter().GetGameObject().SetActive(false);
		}
	}

	public void OnEnterLineUp3()
	{
		m_AIPlayerManager.m_DefenseTeam.SetDefenderWait2Motion();
	}

	public void OnEnterLineUp2()
	{
		// batter ready
		// wait2 motion
		AIPlayer hitter = m_AIPlayerManager.GetHitter();
		if (hitter != null)
		{
			hitter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT2);
		}
		else
		{
			Debug.LogError("OnEnterLineUp GetHitter() is null");
		}

		// initialize defender position
		m_AIPlayerManager.m_DefenseTeam.InitializeDefPosition();
	}

	public void OnEnterLineUp()
	{
		m_AIPlayerManager.m_DefenseTeam.SetShowPlayer(true);
		m_AIPlayerManager.m_DefenseTeam.SetPitcherAdmission(GlobalData.m_PlayData.AIsimulator.m_InningType);

		AIPlayer hitter = m_AIPlayerManager.GetHitter();
		if (hitter != null)
		{
			m_AIPlayerManager.GetHitter().GetGameObject().SetActive(true);
			hitter.SetPosition(new Vector3((GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP) ? -15 : 15, 0.0f, 0.0f));
			hitter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT2);
		}
		else
		{
			Debug.LogError("OnEnterLineUp GetHitter() is null");
		}

		BTeamTBL teamTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;
		BPlayerTeamTBL playerTeamTable = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeamInfo = null;

		AIPlayer player = null;

		switch (GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			case INNING_TYPE.eIT_TOP:
			{
				if (teamTable.FindFromTBL(GlobalData.m_PlayData.lineupUID[0], out teamInfo) == false)
				{
					Debug.LogError("BTeamTBL ID not Exist!! ID : " +
					               GlobalData.m_PlayData.lineupUID[0]);
					return;
				}
				if (playerTeamTable.FindFromTBL(teamInfo.m_Team, out playerTeamInfo) == false)
				{
					Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " +
					               teamInfo.m_Team);
					return;
				}
				
				// away team lineup post
				GlobalData.m_PlayData.AIsimulator.m_awayTeamLineUp = true;
				break;
			}

			case INNING_TYPE.eIT_BOTTOM:
			{
				if (teamTable.FindFromTBL(GlobalData.m_PlayData.lineupUID[1], out teamInfo) == false)
				{
					Debug.LogError("BTeamTBL ID not Exist!! ID : " +
					               GlobalData.m_PlayData.lineupUID[1]);
					return;
				}
				if (playerTeamTable.FindFromTBL(teamInfo.m_Team, out playerTeamInfo) == false)
				{
					Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " +
					               teamInfo.m_Team);
					return;
				}

				// home team lineup post
				GlobalData.m_PlayData.AIsimulator.m_homeTeamLineUp = true;
				break;
			}
		}

		string s = "UITexture/Materials/" + playerTeamInfo.m_NewIcon_L + "_mat";


		// change lineup batter info
		for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; i < BATTER_LINEUP.eBL_MAX; ++i)
		{
			player = m_AIPlayerManager.m_AttackTeam.GetBatter(i);
		}
		player = m_AIPlayerManager.m_AttackTeam.GetPitcher();

		SaveOnGameData();

		m_LineUp = 0;
		SetFocusLineUp();
	}

	public void SetFocusLineUp()
	{
		m_SceneUI.IntroUI.SetFocusPlayer(m_LineUp, (m_LineUp == 9) ? false : true);
		SetFocusLineUpPlayer();
		m_LineUp++;
	}

	public void SetFocusLineUpPlayer()
	{
		AIPlayer player = null;
		if (m_LineUp == 9)
		{
			player = m_AIPlayerManager.m_AttackTeam.GetPitcher();
		}
		else
		{
			for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; i < BATTER_LINEUP.eBL_MAX; ++i)
			{
				if (m_LineUp == (int)i)
				{
					player = m_AIPlayerManager.m_AttackTeam.GetBatter(i);
					break;
				}
			}
		}

		if (player != null)
		{
			m_SceneUI.IntroUI.ShowPlayerCardInfo(player);
		}
	}
	public int GetFousLineUp()
	{
		return m_LineUp;
	}

	public void OnEnterDefencePosition()
	{
		BTeamTBL teamTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;
		BPlayerTeamTBL playerTeamTable = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeamInfo = null;
		AIPlayer player = null;

		switch (GlobalData.m_PlayData.AIsimulator.m_InningType)
		{
			case INNING_TYPE.eIT_TOP:
			{
				if (teamTable.FindFromTBL(GlobalData.m_PlayData.lineupUID[1], out teamInfo) == false)
				{
					Debug.LogError("BTeamTBL ID not Exist!! ID : " +
					               GlobalData.m_PlayData.lineupUID[1]);
					return;
				}
				if (playerTeamTable.FindFromTBL(teamInfo.m_Team, out playerTeamInfo) == false)
				{
					Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " +
					               teamInfo.m_Team);
					return;
				}
				break;
			}

			case INNING_TYPE.eIT_BOTTOM:
			{
				if (teamTable.FindFromTBL(GlobalData.m_PlayData.lineupUID[0], out teamInfo) == false)
				{
					Debug.LogError("BTeamTBL ID not Exist!! ID : " +
					               GlobalData.m_PlayData.lineupUID[0]);
					return;
				}
				if (playerTeamTable.FindFromTBL(teamInfo.m_Team, out playerTeamInfo) == false)
				{
					Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " +
					               teamInfo.m_Team);
					return;
				}
				break;
			}
		}

		string s = string.Format("UITexture/Materials/{0}", playerTeamInfo.m_NewIcon);


		// change lineup batter info
		for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; i < BATTER_LINEUP.eBL_MAX; ++i)
		{
			player = m_AIPlayerManager.m_DefenseTeam.GetBatter(i);
		}
		player = m_AIPlayerManager.m_DefenseTeam.GetPitcher();
	}
}
