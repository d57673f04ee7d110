/*
 * Part of the scene manager that sends and answers game-mode network messages and drives a few
 * in-game UI reactions. Outgoing packets are built on NETMANAGER.Write as SerializeStart, any
 * number of Serialize calls, then SerializeEnd. Replies are read from NETMANAGER.Read in the exact
 * order the packet holds its fields. Most league functions return at once unless the play mode is
 * Season. They read shared match state from GlobalData.m_PlayData.AIsimulator, and they collect
 * per-card records in m_PlayerRecordList until a flush sends and clears them. The file also picks
 * the result scene at game end, sets the AI difficulty per mode and textures stadium ad boards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Sends N_GAME_SCENE with one byte that depends on the mode, for Battle, Challenge, Season and
    /// Promotion only. Any other mode, such as Practice, sends nothing, and nothing is sent when
    /// the writer is null.
    /// </summary>
    void _NOTIFY_GAME_SCENE()
	{
		if( NETMANAGER.Write != null )
		{
			switch (GlobalData.m_PlayData.mode)
            {
                case E_GAME_MODE.Battle:
                    NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                    NETMANAGER.Write.Serialize((byte)7);
                    NETMANAGER.Write.SerializeEnd();
                    break;
                case E_GAME_MODE.Challenge:
                    NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                    NETMANAGER.Write.Serialize((byte)9);
                    NETMANAGER.Write.SerializeEnd();
                    break;
                case E_GAME_MODE.Season:
                    NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                    NETMANAGER.Write.Serialize((byte)8);
                    NETMANAGER.Write.SerializeEnd();
                    break;
                case E_GAME_MODE.Promotion:
                    NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                    NETMANAGER.Write.Serialize((byte)11);
                    NETMANAGER.Write.SerializeEnd();
                    break;
            }
		}
	}

	/// <summary>
	/// Shows the hit group unless a motion has already hidden it, then schedules
	/// AddPitchingZone_Batter 0.4 seconds later.
	/// </summary>
	void BallResult_Batter()
	{
		if( !m_SceneUI.m_bHitGroupHideByMotion ) 
		{
            m_SceneUI.SetActiveHitGroup(true);
		}

		// Invoke finds the method by its name string, so renaming AddPitchingZone_Batter silently
		// stops this delayed call.
		base.Invoke("AddPitchingZone_Batter", 0.4f);
	}

	/// <summary>
	/// Runs after BallResult_Batter. m_bHideBallResult is a one-shot flag: when it is set, this
	/// call clears it and skips the hit gauge. The pitch-zone ball is added in both cases.
	/// </summary>
	void AddPitchingZone_Batter( )
	{
		if( m_SceneUI.m_bHideBallResult )
		{
			m_SceneUI.m_bHideBallResult = false;
		}
		else
		{
			// The gauge receives whether the hit scene counted a hit and the current ball type.
			// The hit rate is pushed only when the batter UI reports a hit.
			m_SceneUI.BatterUI.OnOffHitGauge(true, m_HDLHitScene.m_SceneState.isHit, m_HDLHitScene.GetCurrBallTypeID());

			if (m_SceneUI.BatterUI.m_IsHit)
			{
				m_SceneUI.UpdateHitGuage(m_HDLHitScene.m_fHitRate);
			}
		}

		m_SceneUI.BatterUI.AddPitchZoneBall(true);
	}


	#region BallResult
	/// <summary>
	/// Pitcher-side counterpart of the batter path. A set hide flag is consumed and the ball result
	/// popup is not shown for this pitch.
	/// </summary>
	void BallResult()
	{
		if (m_SceneUI.m_bHideBallResult)
		{
			m_SceneUI.m_bHideBallResult = false;
			return;
		}

		m_SceneUI.PitcherUI.OnOffPitchBallResult(true);
	}
	#endregion
	
	public void ShowStickGroup( bool bShow )
	{
		m_SceneUI.StickUI.gameObject.SetActive( bShow );
	}
	
	public void DeactivePowder( )
	{
		m_Powder.SetActive(false);
	}
	
	public void DeactivePowder2( )
	{
		m_Powder2.SetActive(false);
	}
	
	public void DeactiveHitEff( )
	{
	}

	/// <summary>
	/// Looks up the ad row keyed by "stadium" plus the ground file name and does nothing if there
	/// is none. Up to 7 slots are processed. A slot named "0" is skipped, as is a slot whose scene
	/// object is not found or whose texture fails to load.
	/// </summary>
	void SetStadiumAD()
	{
		BStadiumAdTBL stadiumAdTbl = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;
		BStadiumAd stadiumAd;
		if( !stadiumAdTbl.FindFromTBL("stadium"+GlobalData.g_groundFileName, out stadiumAd) ) return;

		for ( int i = 0; i < 7; i++ )
		{
			if(stadiumAd.m_ObjectName[i]!= "0")
			{
				GameObject obj = GameObject.Find(stadiumAd.m_ObjectName[i]);
				if( obj!= null)
				{
					var nameString =  "Texture/COMMERCIAL/" + stadiumAd.m_TextureName[i];
					Debug.Log ("========================" + nameString);
					// The bundle name is the fixed prefix plus only the file-name part of the
					// texture path. For example, "Texture/COMMERCIAL/ad1" gives the bundle
					// "AssetBundle_Texture_COMMERCIAL_ad1".
					Texture2D tex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_COMMERCIAL_" + System.IO.Path.GetFileName(nameString),nameString, true) as Texture2D;

					if(tex != null)
					{
					
						// Renderer.material gives this renderer its own material instance, so only
						// this board's texture changes.
						obj.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", tex);
					}
				}
			}

		}
	}

	#region s_League 관련 함수
	/// <summary>
	/// Sends the simulator's current inning and its win and lose pitchers through the four-argument
	/// overload.
	/// </summary>
	void _REQ_LEAGUE_ONGAME_INNING()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		_REQ_LEAGUE_ONGAME_INNING( 
		                          GlobalData.m_PlayData.AIsimulator.m_InningType, 
		                          GlobalData.m_PlayData.AIsimulator.m_Inning,
		                          GlobalData.m_PlayData.AIsimulator.m_winPitcher.m_PlayerUID,
		                          GlobalData.m_PlayData.AIsimulator.m_losePitcher.m_PlayerUID );
	}

	/// <summary>
	/// Same as above, but the caller supplies the inning half and number while the pitchers still
	/// come from the simulator.
	/// </summary>
	void _REQ_LEAGUE_ONGAME_INNING( INNING_TYPE eInningType, int nInningNumber )
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		_REQ_LEAGUE_ONGAME_INNING( 
		                          eInningType, 
		                          nInningNumber,
		                          GlobalData.m_PlayData.AIsimulator.m_winPitcher.m_PlayerUID,
		                          GlobalData.m_PlayData.AIsimulator.m_losePitcher.m_PlayerUID );
	}

	/// <summary>
	/// The inning number is narrowed to a byte. The unsigned pitcher UIDs are written as 32-bit
	/// ints with the same bits. The reply is handled by _ANS_LEAGUE_ONGAME_INNING.
	/// </summary>
	void _REQ_LEAGUE_ONGAME_INNING( INNING_TYPE eInningType, int nInningNumber, uint uiWinPitcherUID, uint uiLosePitcher )
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ONGAME_INNING);
		NETMANAGER.Write.Serialize((byte)eInningType);
		NETMANAGER.Write.Serialize((byte)nInningNumber);
		NETMANAGER.Write.Serialize((int)uiWinPitcherUID);
		NETMANAGER.Write.Serialize((int)uiLosePitcher);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Field order is change type, destination card and player card, then source card and player
	/// card. The server must read them in that order.
	/// </summary>
	public void _REQ_LEAGUE_ONGAME_CHANGE_PLAYER( eLEAGUE_NOTIFY_PLAYERCHANGE eChangeType, 
	                                              uint uiDestCardUID, 
	                                              uint uiDestPlayerCardUID, 
	                                              uint uiSrcCardUID, 
	                                              uint uiSrcPlayerCardUID )
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ONGAME_CHANGE_PLAYER);
		NETMANAGER.Write.Serialize((byte)eChangeType);
		NETMANAGER.Write.Serialize((int)uiDestCardUID);
		NETMANAGER.Write.Serialize((int)uiDestPlayerCardUID);
		NETMANAGER.Write.Serialize((int)uiSrcCardUID);
		NETMANAGER.Write.Serialize((int)uiSrcPlayerCardUID);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Only view types 0 and 1 pass the check; anything higher is logged and nothing is sent. The
	/// simulator state is updated before sending, so it already holds the new types even if the
	/// server later returns an error code.
	/// </summary>
	void _REQ_LEAGUE_ONGAME_PLAYTYPE_CHANGE( eGAME_PLAY_TYPE ePlayType, eGAME_VIEW_TYPE eViewType )
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
        if ((int)eViewType >= 2)
        {
            Debug.LogError("_REQ_LEAGUE_ONGAME_PLAYTYPE_CHANGE() not defined type");
            return;
        }

		GlobalData.m_PlayData.AIsimulator.m_Type	   = ePlayType;
		GlobalData.m_PlayData.AIsimulator.m_eViewType  = eViewType;

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ONGAME_PLAYTYPE_CHANGE);
		NETMANAGER.Write.Serialize((byte)GlobalData.m_PlayData.AIsimulator.m_Type);
		NETMANAGER.Write.Serialize((byte)GlobalData.m_PlayData.AIsimulator.m_eViewType);
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// Shows the loading UI after the request goes out. The reply handler hides it on success and
	/// on error alike.
	/// </summary>
	void _REQ_LEAGUE_ONGAME_ENTER()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ONGAME_ENTER);
		NETMANAGER.Write.SerializeEnd();
        // The loading UI stays up until _ANS_LEAGUE_ONGAME_ENTER hides it.
        GameUI.ActiveLoadingUI(true, string.Empty);
	}
	
	/// <summary>
	/// The buff lock and the loading UI stay on until _ANS_LEAGUE_ONGAME_BUFF clears them.
	/// </summary>
	void _REQ_LEAGUE_ONGAME_BUFF( uint uiUseItemUID )
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		
		// 패킷을 보내고 멈춰 있는 플래그를 걸어준다.
		m_bBuffPacketLock.Active = true;
		
        GameUI.ActiveLoadingUI(true, string.Empty);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ONGAME_BUFF);
		NETMANAGER.Write.Serialize((int)uiUseItemUID);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The pitcher belongs to the team that is not batting. When the inning type is bottom, the
	/// stamina comes from the top team's pitcher, and otherwise from the bottom team's. This
	/// overload has no Season check of its own.
	/// </summary>
	public void _NOTIFY_LEAGUE_ONGAME_BALLCOUNT()
	{
        INNING_TYPE eCurrTeamType = (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM) ? INNING_TYPE.eIT_TOP : INNING_TYPE.eIT_BOTTOM;        
        m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_BALLCOUNT( GlobalData.m_PlayData.AIsimulator.m_InningType,
                                                                                     GlobalData.m_PlayData.AIsimulator.m_Team[(int)eCurrTeamType].m_Pitcher.GetPlayerCardInfo().GetCurrentLeagueStamina(),
                                                                                     GlobalData.m_PlayData.AIsimulator.m_OutCount,
                                                                                     GlobalData.m_PlayData.AIsimulator.m_StrikeCount,
                                                                                     GlobalData.m_PlayData.AIsimulator.m_BallCount );
	}

	/// <summary>
	/// Lets callers pass the inning type and pitcher stamina directly. The out, strike and ball
	/// counts still come from the simulator.
	/// </summary>
	public void _NOTIFY_LEAGUE_ONGAME_BALLCOUNT( INNING_TYPE eInningType, float fCurrentPitcherStamina )
	{
		m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_BALLCOUNT( eInningType,
		                                                                             fCurrentPitcherStamina,
		                                                                             GlobalData.m_PlayData.AIsimulator.m_OutCount,
		                                                                             GlobalData.m_PlayData.AIsimulator.m_StrikeCount,
		                                                                             GlobalData.m_PlayData.AIsimulator.m_BallCount );
	}

	/// <summary>
	/// Each of the three bases gets a runner card ID and the ID of the pitcher on the mound when he
	/// reached base. An empty base keeps 0 in both arrays.
	/// </summary>
	void _NOTIFY_LEAGUE_ONGAME_RUNNER()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		
		uint[] uiRunnerUID = new uint[3]{0,0,0};
		uint[] uiRunnerPitcherUID = new uint[3]{0,0,0};
			
		for( int nLoop = 0; nLoop < 3; nLoop++ )
		{
			if( GlobalData.m_PlayData.AIsimulator.m_BaseRunner[nLoop].m_Runner == null ) continue;
			uiRunnerUID[nLoop] = GlobalData.m_PlayData.AIsimulator.m_BaseRunner[nLoop].m_Runner.GetPlayerCardInfo().GetCardID();
			// The on-base pitcher is read only when a runner is present, so it is assumed to be
			// set for every occupied base.
			uiRunnerPitcherUID[nLoop] = GlobalData.m_PlayData.AIsimulator.m_BaseRunner[nLoop].m_OnBasePitcher.GetPlayerCardInfo().GetCardID();
		}
		
		m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_RUNNER( uiRunnerUID, uiRunnerPitcherUID );
	}

	/// <summary>
	/// Copies every temporary record on the card into m_PlayerRecordList and then clears the card's
	/// records, so each record is queued once. The very first call only creates the list and
	/// returns, leaving that card's records in place. A null card is logged and ignored.
	/// </summary>
	public void Add_LeaguePlayerRecord( PlayerCard playerCard )
	{
		if( m_PlayerRecordList == null )
		{
			m_PlayerRecordList = new List<CPLAYER_TEMP_LIST_RECORD>();
			return;
		}

		if( playerCard == null )
		{
			Debug.LogError("ERROR : Add_LeaguePlayerRecord() null reference");
			return;
		}
		
		int nRecordCount = playerCard.GetPlayerTempRecordCount();
		if( nRecordCount == 0 ) return;
		for( int nLoop = 0; nLoop < nRecordCount; nLoop++ )
		{
			CPLAYER_TEMP_RECORD cTempRecord;
			cTempRecord = playerCard.GetPlayerTempRecord( nLoop );
			
			// Each entry stores the card's unique ID, card ID, record type and record value.
			m_PlayerRecordList.Add( new CPLAYER_TEMP_LIST_RECORD( playerCard.GetUniqueID(), playerCard.GetCardID(), cTempRecord.RecordType, cTempRecord.RecordValue ) );
		}
		
		playerCard.ClearAllPlayerTempRecord();
	}

	public void ClearLeaguePlayerRecord()
	{
		m_PlayerRecordList.Clear();
	}

	/// <summary>
	/// Queues records for the current pitcher and for the four attacking roles 0 to 3 that have a
	/// player, then flushes the queue to the server.
	/// </summary>
	public void _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_ONPLAYER()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		if( m_AIPlayerManager.GetPitcher() != null )
		{
			Add_LeaguePlayerRecord( m_AIPlayerManager.GetPitcher().m_AIPlayerData.GetPlayerCardInfo() );
		}
		for( int nLoop = 0; nLoop < 4; nLoop++ )
		{
			if( m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( (AIATK_PLAYER_ROLE)nLoop ) != null )
			{
				Add_LeaguePlayerRecord( m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( (AIATK_PLAYER_ROLE)nLoop ).m_AIPlayerData.GetPlayerCardInfo() );
			}
		}
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_LIST();
	}
	
	/// <summary>
	/// Queues one team's pitcher, 9 lineup batters, 6 bench batters and 6 bench pitchers, 22 cards
	/// in all. Every slot must hold a player, then the queue is flushed.
	/// </summary>
	public void _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE eTeamType )
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		Add_LeaguePlayerRecord( GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeamType].m_Pitcher.GetPlayerCardInfo() );
		for( int nLoop = 0; nLoop < 9; nLoop++ )
		{
			Add_LeaguePlayerRecord( GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeamType].m_BatterLineup[nLoop].GetPlayerCardInfo() );
		}
		for( int nLoop = 0; nLoop < 6; nLoop++ )
		{
			Add_LeaguePlayerRecord( GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeamType].m_BatterSub[nLoop].GetPlayerCardInfo() );
		}
        for (int nLoop = 0; nLoop < 6; nLoop++)
        {
            Add_LeaguePlayerRecord(GlobalData.m_PlayData.AIsimulator.m_Team[(int)eTeamType].m_PitcherSub[nLoop].GetPlayerCardInfo());
        }

		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_LIST();
	}

	/// <summary>
	/// Sends the queued records between StartPlayerRecord and EndPlayerRecord. Nothing is sent when
	/// the list is missing or empty.
	/// </summary>
	public void _NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_LIST()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		if( m_PlayerRecordList == null ) return;
		int nCount = m_PlayerRecordList.Count;
		if( nCount == 0 ) return;
		
		m_LevelManager.m_LeagueNetworkManager.NotifyManager.StartPlayerRecord();
		for( int nLoop = 0; nLoop < nCount; nLoop++ )
		{
			// The record type and value are cast to byte, so only the low 8 bits of the value are
			// sent; for example, 300 arrives as 44.
			m_LevelManager.m_LeagueNetworkManager.NotifyManager.SetPlayerRecord( m_PlayerRecordList[nLoop].PlayerUID,
			                                                                     m_PlayerRecordList[nLoop].CardUID,
			                                                                     (byte)m_PlayerRecordList[nLoop].RecordType,
			                                                                     (byte)m_PlayerRecordList[nLoop].RecordValue );
		}
		m_LevelManager.m_LeagueNetworkManager.NotifyManager.EndPlayerRecord();

		// Emptying the list after sending keeps the next flush from resending the same records.
		ClearLeaguePlayerRecord();
	}

	/// <summary>
	/// Reports the current lineup slot of the batting team. With bInningChange the team index is
	/// flipped first: 0 becomes 1 and 1 becomes 0. This reports the team that bats after the
	/// change.
	/// </summary>
	void _NOTIFY_LEAGUE_ONGAME_NEXT_BATTER(bool bInningChange = false )
	{
		int nTeamType = (int)GlobalData.m_PlayData.AIsimulator.m_InningType;
		if (bInningChange)
		{
			nTeamType = (nTeamType == 0) ? 1 : 0;
		}
		byte byIndex = (byte)GlobalData.m_PlayData.AIsimulator.m_Team[nTeamType].m_CurrBatterLineUp;
        Debug.Log("Batter inningtype " + nTeamType + ", index : " + byIndex);
		m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_NEXT_BATTER( byIndex, nTeamType );
	}

	/// <summary>
	/// Only checks the error code, and a nonzero code is just logged.
	/// </summary>
	void _ANS_LEAGUE_ONGAME_INNING()
	{
		byte byErrorCode = NETMANAGER.Read.ReadByte();
		switch( byErrorCode )
		{
			case 0:
			break;
			default:
				Debug.LogError( "ERROR : _ANS_LEAGUE_ONGAME_INNING() error code" + byErrorCode );
			break;
		}
	}

	/// <summary>
	/// A nonzero error code is logged and nothing else changes.
	/// </summary>
	void _ANS_LEAGUE_ONGAME_CHANGE_PLAYER()
	{
		byte byErrorCode = NETMANAGER.Read.ReadByte();
		switch( byErrorCode )
		{
			case 0:
			break;
			default:
				Debug.LogError( "ERROR : _ANS_LEAGUE_ONGAME_CHANGE_PLAYER() error code" + byErrorCode );
			break;
		}
	}

	/// <summary>
	/// A nonzero error code is logged, and the simulator keeps the types that were set before the
	/// request.
	/// </summary>
	void _ANS_LEAGUE_ONGAME_PLAYTYPE_CHANGE()
	{
		byte byErrorCode = NETMANAGER.Read.ReadByte();
		switch( byErrorCode )
		{
			case 0:
			break;
			default:
				Debug.LogError( "ERROR : _ANS_LEAGUE_ONGAME_PLAYTYPE_CHANGE() error code" + byErrorCode );
			break;
		}
	}

	/// <summary>
	/// The error code, points and invention gold are always read, in that order, before the code is
	/// checked. This keeps the reads in step with the packet layout.
	/// </summary>
	void _ANS_LEAGUE_ONGAME_ENTER()
	{
		byte byErrorCode = NETMANAGER.Read.ReadByte();
		Int32 nPoint = NETMANAGER.Read.ReadInt32();
		Int32 nInventionGold = NETMANAGER.Read.ReadInt32();
		switch( byErrorCode )
		{
			case 0:
			{
                GameUI.ActiveLoadingUI(false, string.Empty);

                GlobalData.m_PlayData.inventionGold = nInventionGold;
                GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
				if( m_UITextBroadCast != null ) m_UITextBroadCast.UpdateNextEnterPoint();
				if( m_UITextBroadCast != null ) m_UITextBroadCast.m_SimulationManager.m_ChancePlayCancel = true;
				// After the simulation resumes, the play type is reset to all-play in the play
				// view, which sends one more request.
				TBCToPlay(); // 시뮬레이션 진행
				_REQ_LEAGUE_ONGAME_PLAYTYPE_CHANGE( eGAME_PLAY_TYPE.eGPT_ALL, eGAME_VIEW_TYPE.eGVT_PLAY );
			}
			break;
			default:
				GameUI.ActiveLoadingUI(false, string.Empty);
				Debug.LogError( "ERROR : _ANS_LEAGUE_ONGAME_ENTER() error code" + byErrorCode );
			break;
		}
	}
	
	/// <summary>
	/// Releases the lock set by _REQ_LEAGUE_ONGAME_BUFF and hides the loading UI before anything is
	/// read. This way an error code still unblocks the UI. All four fields are read before the
	/// switch.
	/// </summary>
	void _ANS_LEAGUE_ONGAME_BUFF()
	{
		// 버프 대기 패킷이 돌아왔으니 풀어준다.
		m_bBuffPacketLock.Active = false;
		
		GameUI.ActiveLoadingUI(false, string.Empty);
        byte byErrorCode = NETMANAGER.Read.ReadByte();
		eBUFF_TYPE eBuffType = (eBUFF_TYPE)NETMANAGER.Read.ReadByte();
		Int32 nCash = NETMANAGER.Read.ReadInt32();
		Int32 nPoint = NETMANAGER.Read.ReadInt32();
		
		switch( byErrorCode )
		{
			case 0:
			{
				// Cash and points are stored before the buff lookup, so they are updated even when
				// the buff row is missing and the method returns early.
				m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash  = nCash;
				m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
				// 먼저 아이템 타입을 가져온다.
				BGameBuff cBuff = null;
				
				BGameBuffTBL cBuffTBL = (BGameBuffTBL)m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_GAME_BUFF_TBL );
				if( !cBuffTBL.FindFromTBL( (uint)eBuffType, out cBuff ) )
				{
					Debug.LogError( "ERROR : _ANS_LEAGUE_ONGAME_BUFF() not find buffitem" + eBuffType );
					return;
				}
				
				// 패킷 리턴으로 팀의 버프 정보를 갱신해준다.
				GlobalData.m_PlayData.AIsimulator.m_Inning = GlobalData.m_PlayData.AIsimulator.m_Inning;
				// Applies the buff to the player's team, then refreshes the hit scene player info
				// and the AI stats, and saves the in-game data. Later play then uses the buffed
				// values.
				GlobalData.m_PlayData.AIsimulator.SetMyTeamBuffValue( eBuffType, cBuff.m_ValueType, cBuff.m_Value );
				m_HDLHitScene.SetPlayerInfo();
				m_AIPlayerManager.UpdateTeamCalcAIStat();
				SaveOnGameData( );
			}
			break;
			case 1:
			{
				// Code 1 shows an OK/Cancel popup with the player's current cash, from the cash
				// value stored before this reply. OK calls OpenStarChargePopup on this object by
				// name.
				string szMsg = string.Format(BCommonStringTBL.GetStringG(220548), m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash);
				GameUI.ActiveOKCancelPopup(true, string.Empty, szMsg, this, "OpenStarChargePopup", string.Empty, string.Empty, string.Empty);
			}
			break;
			default:
			{
				Debug.LogError( "ERROR : _ANS_LEAGUE_ONGAME_BUFF() error code" + byErrorCode );
			}
			break;
		}
	}
	#endregion

	//--------------------------------------

	#region 챌린지 관련

	void _ANS_CHALLENGE_GAME_ENTER()
	{
		// Code 100 is logged and the method stops. Code 1 reads nothing more. Code 0 reads points
		// and invention gold. Any other code is ignored without reading.
		byte btReturn = NETMANAGER.Read.ReadByte();
		if (btReturn == 100)
		{
			Debug.LogError("btReturn Error : " + btReturn);
			return;
		}

		switch (btReturn)
		{
			case 1: //NO_CHALLENGE = 1,                 // 챌린지모드 아님(1)
				break;
			case 0://NO_ERROR = 0,                     // 챌린지모드 성공(0)
				{
					Int32 nPoint = NETMANAGER.Read.ReadInt32();
					Int32 nInventionGold = NETMANAGER.Read.ReadInt32();
					GlobalData.m_PlayData.inventionGold = nInventionGold;
					GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
					if (m_UITextBroadCast != null) m_UITextBroadCast.UpdateNextEnterPoint();
				}
				break;
		}
	}
	#endregion
	//--------------------------------------

	#region 시뮬레이션 패널 이벤트 핸들러
	public void _NOTIFY_LEAGUE_TBC_PLAY_START_SCENE()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		_NOTIFY_LEAGUE_ONGAME_NEXT_BATTER();
		_NOTIFY_LEAGUE_ONGAME_BALLCOUNT();
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_HOME );
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_VISITOR );
	}
	
	/// <summary>
	/// The team index is 1 when the next half is top and 0 otherwise. The defending index is 0 when
	/// that team index equals eTT_HOME and 1 otherwise.
	/// </summary>
	public void _NOTIFY_LEAGUE_TBC_PLAY_CHANGE_INNING( INNING_TYPE eAfterInning )
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		
		TEAM_TYPE eInningType = (TEAM_TYPE)( (eAfterInning==INNING_TYPE.eIT_TOP) ? 1 : 0 );
		TEAM_TYPE eDefenceType = (TEAM_TYPE)( (eInningType==TEAM_TYPE.eTT_HOME) ? 0 : 1 );
		
		_NOTIFY_LEAGUE_ONGAME_NEXT_BATTER(true);
		// Picks the array slot of the inning just finished. Home uses m_Inning-2 and the other
		// team m_Inning-1. For example, with m_Inning 5 the home slot is 3 and the visitor slot is
		// 4. An index outside 0 to 11 ends the method before any record, score, ball count or
		// inning packet is sent.
		int nTeamScoreIndex = ( eInningType == TEAM_TYPE.eTT_HOME ) ? ( GlobalData.m_PlayData.AIsimulator.m_Inning-2 ) : ( GlobalData.m_PlayData.AIsimulator.m_Inning-1 );
		if( nTeamScoreIndex < 0 || nTeamScoreIndex > 11 ) return;
		int nScore = GlobalData.m_PlayData.AIsimulator.m_Team[(int)eInningType].m_InningScore[nTeamScoreIndex];
		string szPitcherName = GlobalData.m_PlayData.AIsimulator.m_Team[(int)eDefenceType].m_Pitcher.GetPlayerCardBaseInfo().GetName();
		float fStaminaPercent = GlobalData.m_PlayData.AIsimulator.m_Team[(int)eDefenceType].m_Pitcher.GetPlayerCardInfo().GetCurrentLeagueStamina();
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_HOME );
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_VISITOR );
		// A score is sent only when it is not zero, with the inning as a 1-based number (slot +
		// 1).
		if( nScore != 0 ) m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_SCORE_2( (byte)(nTeamScoreIndex+1), (byte)eInningType, nScore );
		_NOTIFY_LEAGUE_ONGAME_BALLCOUNT( (INNING_TYPE)eInningType, fStaminaPercent );
		// The inning request goes last, after the records and the ball count for the new half.
		_REQ_LEAGUE_ONGAME_INNING();
	}
	
	/// <summary>
	/// Resyncs the server when play mode changes: inning, ball count, runners, next batter and
	/// on-field records, in that order.
	/// </summary>
	public void _NOTIFY_LEAGUE_TBC_PLAY_CHANGE_MODE()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		
		_REQ_LEAGUE_ONGAME_INNING();
		_NOTIFY_LEAGUE_ONGAME_BALLCOUNT();
		_NOTIFY_LEAGUE_ONGAME_RUNNER();
		_NOTIFY_LEAGUE_ONGAME_NEXT_BATTER();
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_ONPLAYER();
	}
	
	public void _NOTIFY_LEAGUE_TBC_ENDGAME()
	{
		if( GlobalData.m_PlayData.mode != E_GAME_MODE.Season ) return;
		// Uses the slot of the current inning for the team now batting. An index outside 0 to 11
		// stops the method, and then the end-game notice is not sent either.
		int nTeamScoreIndex = GlobalData.m_PlayData.AIsimulator.m_Inning-1;
		if( nTeamScoreIndex < 0 || nTeamScoreIndex > 11 ) return;
		int nScore = GlobalData.m_PlayData.AIsimulator.m_Team[(int)GlobalData.m_PlayData.AIsimulator.m_InningType].m_InningScore[nTeamScoreIndex];
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_HOME );
		_NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD_TEAM( TEAM_TYPE.eTT_VISITOR );
		_NOTIFY_LEAGUE_ONGAME_BALLCOUNT();
		// m_Inning is sent as the inning number, which equals the slot plus one.
		if( nScore != 0 ) m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_SCORE_2( (byte)GlobalData.m_PlayData.AIsimulator.m_Inning, (byte)GlobalData.m_PlayData.AIsimulator.m_InningType, nScore );
		// The final scores are narrowed to ushort and sent along with the win and lose pitcher
		// UIDs.
		m_LevelManager.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_END_GAME(
		                                                                            (ushort)GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_HOME].m_Score,
		                                                                            (ushort)GlobalData.m_PlayData.AIsimulator.m_Team[(int)TEAM_TYPE.eTT_VISITOR].m_Score,
		                                                                            GlobalData.m_PlayData.AIsimulator.m_winPitcher.m_PlayerUID,
		                                                                            GlobalData.m_PlayData.AIsimulator.m_losePitcher.m_PlayerUID );
	}

	/// <summary>
	/// Clears the player cache and then pushes the result scene for the current mode. Practice goes
	/// back to the main menu. Any mode not listed only clears the cache.
	/// </summary>
	public void GameEndMoveNextScene()
	{
        GlobalData.GetPlayerCacheManager().ClearAll();
		switch(GlobalData.m_PlayData.mode)
		{
		case E_GAME_MODE.Season:
			m_LevelManager.PushScene(GameScene.LeagueMatchResultScene);
			break;
        case E_GAME_MODE.Challenge:
            m_LevelManager.PushScene(GameScene.ChallengeResultScene, true);
            break;
		case E_GAME_MODE.Battle:
			m_LevelManager.PushScene(GameScene.BattleMode_ResultScene);
			break;
		case E_GAME_MODE.Practice:
			GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
			break;
        case E_GAME_MODE.Promotion:
            GlobalData.GetLevelManager().PushScene(GameScene.PromotionResultScene, true);
            break;
		}
	}
	
	//---------------------------------------------------------
	
	void _REQ_BATTLE_ENTER_GAME()
	{
        GameUI.ActiveLoadingUI(true, string.Empty);
        // The score index depends on IsMyHome: when it is true, the home score comes from team 1
        // and the away score from team 0, and otherwise the other way round. Both scores are
        // narrowed to a byte.
        byte byHomeScore = (byte)GlobalData.m_PlayData.AIsimulator.m_Team[GlobalData.m_PlayData.IsMyHome == true ? 1 : 0].m_Score;
		byte byAwayScore = (byte)GlobalData.m_PlayData.AIsimulator.m_Team[GlobalData.m_PlayData.IsMyHome == true ? 0 : 1].m_Score;
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENTER_GAME);
		NETMANAGER.Write.Serialize((byte)GetInning());
		NETMANAGER.Write.Serialize(byHomeScore);
		NETMANAGER.Write.Serialize(byAwayScore);
		NETMANAGER.Write.SerializeEnd();
	}
	
	void _REQ_CHALLENGE_ENTER_GAME()
	{

	}

	//---------------------------------------------------------

	#endregion
	//--------------------------------------

	#region 승급전 관련
	public void REQ_PROMOTION_PLAY_END(bool bBatter, PLAYERCARD_RECORD eType, bool bInit = false)
	{
		int nRecordType = 0;

		if (!bInit)
		{
			bool bIsPossibleSend = false;
			switch (eType)
			{
				case PLAYERCARD_RECORD.HIT1:
				case PLAYERCARD_RECORD.HIT2:
				case PLAYERCARD_RECORD.HIT3:
				case PLAYERCARD_RECORD.HOMERUN:
					if (bBatter)
						bIsPossibleSend = true;
					break;
				case PLAYERCARD_RECORD.OUTS:
					// A strikeout sets m_bPitcherOut, so the OUTS call for the same play is not
					// sent. The flag is cleared on every OUTS call, so the next out is counted.
					if (!bBatter && !GlobalData.m_PlayData.m_PromotionRecordMgr.m_bPitcherOut)
						bIsPossibleSend = true;
					//staticout으로 한번 체크하였으므로 패킷처리 후 다른것은 다시 false로
					GlobalData.m_PlayData.m_PromotionRecordMgr.m_bPitcherOut = false;
					break;
				case PLAYERCARD_RECORD.P_STRIKEOUTS:
					if (!bBatter)
					{
						bIsPossibleSend = true;
						GlobalData.m_PlayData.m_PromotionRecordMgr.m_bPitcherOut = true;
						// The current fan expectation is kept in m_fFanBuffExcept before the reset
						// below replaces it.
						GlobalData.m_PlayData.m_PromotionRecordMgr.m_fFanBuffExcept = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_fFanExpect;
					}
					break;
				default:
					break;
			}

			nRecordType = (bIsPossibleSend == true) ? (int)eType : (-1);

			//-1일경우 전송하지 않음
			if (nRecordType == -1)
			{
				return;
			}

			GlobalData.m_PlayData.m_PromotionRecordMgr.m_bFanBuffCheck = true;
		}

		//관람객 임시로 저장하고, 초기화
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_fFanExpect = 1f;

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_PLAY_END);
		NETMANAGER.Write.Serialize((byte)nRecordType);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Reads one float and stores it as the new fan expectation, replacing the 1 set when the
	/// request was sent.
	/// </summary>
	public void ANS_PROMOTION_PLAY_END()
	{
		float fPosFanBuff = NETMANAGER.Read.ReadFloat();
		GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_fFanExpect = fPosFanBuff;

        Debug.Log(string.Format("ANS_PROMOTION_PLAY_END : btFanBuff({0})", fPosFanBuff));
	}
	#endregion
	//--------------------------------------

	void _SetGamePlayLevel( )
	{
		// Hard is the default, so it applies to Practice and to any failed table lookup.
		BGlobalConstTBL cDifficultyTable = (BGlobalConstTBL)m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL );
		GLOBAL_CONST_LEVEL eAILevel = GLOBAL_CONST_LEVEL.eGCL_HARD;
		switch (GlobalData.m_PlayData.mode)
		{
			case E_GAME_MODE.Season:
				BLeagueMatchResult _BLeagueMatchResult = null;

				BLeagueMatchResultTBL _BLeagueMatchResultTBL = (BLeagueMatchResultTBL)GlobalData.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL);
				if (_BLeagueMatchResultTBL.FindFromTBL(m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueSeason, out _BLeagueMatchResult))
				{
					// Head mode values of 0 or less are raised to 1, and then 1 is subtracted. For
					// example, 3 gives level 2, while 0 and 1 both give level 0.
					int nTmp = (int)_BLeagueMatchResult.m_eHeadMode;
					if (nTmp <= 0)
						nTmp = 1;
					eAILevel = (GLOBAL_CONST_LEVEL)(nTmp - 1);
				}
				break;
			case E_GAME_MODE.Battle:
				eAILevel = GLOBAL_CONST_LEVEL.eGCL_HARD;
				break;
			case E_GAME_MODE.Challenge:
				eAILevel = GlobalData.m_PlayData.challengeMgr.setting.eLevel;
				break;
			case E_GAME_MODE.Promotion:
				BPromotionMatchresultTBL _BPromotionMatchresultTBL = (BPromotionMatchresultTBL)GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_MATCHRESULT_TBL);
				BPromotionMatchresult _BPromotionMatchresult = null;
				if (_BPromotionMatchresultTBL.FindFromTBL(m_LevelManager.m_GameDataStorage.m_PromotionInfo.nSeasonNumber, out _BPromotionMatchresult))
				{
					// The table's play level is 1-based. For example, 2 becomes level 1.
					eAILevel = (GLOBAL_CONST_LEVEL)(_BPromotionMatchresult.nPlayLevel - 1);
				}
				break;
		}

        Debug.LogError("게임난이도 : " +eAILevel);
		cDifficultyTable.SetLevel(eAILevel);
	}


	/// <summary>
	/// Returns false and logs the ID when the team row is missing. Callers should use bTeamData
	/// only when the result is true.
	/// </summary>
	bool _SetTeamTable( uint nUID, out BTeam bTeamData  )
	{
		BTeamTBL cTeamTable = (BTeamTBL)m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL );

		if( cTeamTable.FindFromTBL( nUID, out bTeamData ) == false ) 
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + nUID);
			return false;	
		}

		return true;
	}

    public void ShowPlayerChangePopup()
    {
        m_SceneUI.ShowPlayerChangePopup();
    }
}
