using UnityEngine;

/// <summary>
/// Challenge level and stage selection scene; asks the server for stage progress and starts
/// matches.
/// </summary>
public class ChallengeModeScene : MonoBehaviourExtend, INetwork
{
	[SerializeField]	public  ChallengeModeSceneUI m_SceneUI;
	
	//Manager
	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

	public bool m_bCheatGame = false;

	//============================================================================
	// Unity Functions
	//============================================================================
	void Start()
	{
		// Manager를 찾아서 참조한다.
		GameObject objLevel = GameObject.Find("LevelManager");
		if( objLevel )
		{
			LEVEL_MANAGER = objLevel.GetComponent<s_LevelManager>();
			// 현재 자기 자신의 신(Scene)을 알려준다.
			LEVEL_MANAGER.SetCurrentScene(GameScene.ChallengeMainScene);
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
		}
		GameObject objNet = GameObject.Find("NetManager");
		if( objNet )
		{
			NETMANAGER = objNet.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
			NETMANAGER.Write.Serialize((byte)SCENE_TYPE.CHALLENGE_MODE);
			NETMANAGER.Write.SerializeEnd();
		}
		
		//GLOBALUI
		GlobalUIManager.Instance.InitStart( GLOBALUI_TYPE.CHALLENGE, BCommonStringTBL.GetStringG(230077) );
		
		m_SceneUI.Init();

		// Cleared each time the scene starts so the next challenge info packet is treated as new.
		LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.ChallengeInfoReceived = false;
		
		m_SceneUI.SetChallengeInfo( LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nTotalCount, LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nRewardStarCount );
		
		int nLevelCount = LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nLevelCount;
		for( int i = 0; i < nLevelCount; ++ i )
		{
			int levelNum = LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nLevel;
			int clearStage = LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nClearStage;
			int levelStarCount = LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[i].nLevelStarCount;
			
			m_SceneUI.SetLevelData( levelNum, clearStage, levelStarCount );
		}
		
		m_SceneUI.RepositionScrollLevel( GlobalData.m_PlayData.challengeMgr.currLevel );
		m_SceneUI.SetSelectLevel( GlobalData.m_PlayData.challengeMgr.currLevel );
		
		// 결과를 초기화했다면?
		if( GlobalData.m_PlayData.challengeMgr.result )
		{
			ChallengeModeItemLevel item = m_SceneUI.FindLevel( GlobalData.m_PlayData.challengeMgr.level );
			if( null != item )
			{
				// 스텟 클리어 여부가 있으면
				if( GlobalData.m_PlayData.challengeMgr.m_bClearStage || GlobalData.m_PlayData.challengeMgr.m_nClearStar != 0 )
				{
					if(GlobalData.m_PlayData.challengeMgr.m_bClearStage && GlobalData.m_PlayData.challengeMgr.m_nClearStar >= 1)
					{
						// 다음 스테이지를 클리어 한 것과 동일하게 체크함.
						BChallengePropertyTBL tablePropery = GlobalData.GetTable( TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL ) as BChallengePropertyTBL;
						// clearStage only rises while it stays below the stage count, so on the
						// last stage the count stays put.
						if( item.clearStage+1 < tablePropery.GetStageCount( GlobalData.m_PlayData.challengeMgr.level ) )
							item.clearStage++;
						
						m_SceneUI.UpdateStar( GlobalData.m_PlayData.challengeMgr.level, item.clearStage, GlobalData.m_PlayData.challengeMgr.m_nClearStar, false ); // 포인트만 업데이트
					}
					else
					{
						m_SceneUI.UpdateStar( GlobalData.m_PlayData.challengeMgr.level, item.clearStage, GlobalData.m_PlayData.challengeMgr.m_nClearStar, true ); // 포인트만 업데이트
					}
				}
				// 현재 Stage로 응답 요구.
				item.ProcessLevel();
			}
		}
	}
	
	public override int GetClassType()
	{
		return (int)E_CLASSTYPE.CHALLENGE_MODE_SCENE;
	}

	void OnDestroy()
	{
		
	}

	public override bool OnBackButton()
	{
		// Back closes the topmost popup first, detail before reward, and only then leaves the
		// scene.
		if( null != m_SceneUI.m_PopupDetail )
		{
			if( m_SceneUI.m_PopupDetail.gameObject.activeSelf == true )
			{
				m_SceneUI.ShowDetailPopup( false );
				return false;
			}
		}
		
		if( null != m_SceneUI.m_PopupRewardUI )
		{
			if( m_SceneUI.m_PopupRewardUI.gameObject.activeSelf == true )
			{
				m_SceneUI.m_PopupRewardUI.gameObject.SetActive( false );
				return false;
			}
		}
		
		m_SceneUI.OnClickBack();
		return false;
	}

	public void OnClickTeamManagement()
	{
		GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, false);
	}

	//============================================================================
	// Packet Functions
	//============================================================================
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
			case PROTOCAL_TYPE.A_CHALLENGE_STAGE:		ANS_CHALLENGE_STAGE();		break;
			case PROTOCAL_TYPE.A_CHALLENGE_GAME_START:	ANS_CHALLENGE_GAME_START();	break;
		}
	}

	public void OnConnectServer()
	{

	}

	public void OnDisconnectServer()
	{

	}

	public void REQ_CHALLENGE_STAGE( int nLevel )
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_CHALLENGE_STAGE);
		NETMANAGER.Write.Serialize( nLevel );
		NETMANAGER.Write.SerializeEnd();
		
		GameUI.ActiveLoadingUI(true, string.Empty);
	}

	public void ANS_CHALLENGE_STAGE()
	{
		// 보여줄 레벨
		int level = NETMANAGER.Read.ReadByte();
		GlobalData.m_PlayData.challengeMgr.level = level;

		int nCurrStage = 1;
		int nReceiveStageCount = NETMANAGER.Read.ReadByte();
		int nLastReplayStage = -1;
		for( int i = 0; i < nReceiveStageCount; ++ i )
		{
			int stage = NETMANAGER.Read.ReadByte();
			int nStarCount = NETMANAGER.Read.ReadByte();
			
			// Stage 0 entries are skipped and do not count toward the current stage.
			if( stage == 0 )
				continue;
			
			// A later zero-star stage overwrites an earlier one, so the last zero-star stage in
			// the packet is the replay target.
			if( 0 == nStarCount ) // STAR가 0이면 재시작스테이지
				nLastReplayStage = stage;
			
			if( nCurrStage < stage ) // 응답에 온 Stage를 비교하여 가장 마지막 온 Stage를 현재 스테이지로 인식함.
				nCurrStage = stage;
			
			m_SceneUI.SetStageData( stage, nStarCount );
		}
		
		Debug.Log( string.Format( "nLevel({0}) / nCurrStage({1})", level, nCurrStage ) );
		BChallengePropertyTBL tablePropery = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL) as BChallengePropertyTBL;
		int nCountStage = tablePropery.GetStageCount( level );
		// With stages 1 to 3 received and 5 in the level, the next stage to show is 4; with no
		// data it stays at stage 1.
		if( 0 < nReceiveStageCount && nCurrStage+1 <= nCountStage ) // 해당 레벨에 데이터 값이 있으면 다음 스테이지를 활성화 한다.
			nCurrStage++;
		
		// 챌린지 모드 스테이지를 클리어 했으면?
		if( GlobalData.m_PlayData.challengeMgr.m_bClearStage == false )
		{
			m_SceneUI.SetSelectStage( GlobalData.m_PlayData.challengeMgr.stage );
		}
		else
		{
			// The scene UI keeps its own clear flag; it chooses between the next stage and the
			// replay stage and is cleared once used.
			if( m_SceneUI.m_bClearStage == false )
			{
				// 다시시작 스테이지 보여줌
				m_SceneUI.SetSelectStage( (nLastReplayStage != -1) ? nLastReplayStage : nCurrStage );
			}
			else
			{
				// 다음 스테이지 보여줌
				m_SceneUI.SetSelectStage( nCurrStage );
				m_SceneUI.m_bClearStage = false;
			}
		}
		
		m_SceneUI.uiState = E_Challenge_UI_STATE.eCUS_Stage;
		
		GameUI.ActiveLoadingUI(false, string.Empty);
	}
	
	public void REQ_CHALLENGE_GAME_START( int nLevel, int nStage )
	{
		Debug.LogWarning( string.Format("Challenge Game Start! Level({0}) / Stage({1}) / Cheat ({2})", nLevel, nStage, m_bCheatGame ) );

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_CHALLENGE_GAME_START);
		// Level and stage are cast to bytes, matching the one-byte fields read back in the answer.
		NETMANAGER.Write.Serialize( (byte)nLevel );
		NETMANAGER.Write.Serialize( (byte)nStage );
		NETMANAGER.Write.SerializeEnd();

		GameUI.ActiveLoadingUI( true, string.Empty );
	}

	public void ANS_CHALLENGE_GAME_START()
	{
		byte btReturn = NETMANAGER.Read.ReadByte();
		if( btReturn != 0 )
		{
			Debug.LogError("ANS_CHALLENGE_GAME_START -btReturn- False!");
			return;
		}

		// Level and stage are read only to consume the packet and are not used further.
		int nLevel = NETMANAGER.Read.ReadByte();
		int nStage = NETMANAGER.Read.ReadByte();

		if( m_bCheatGame == false )
		{
			GlobalData.m_PlayData.challengeMgr.StartChallenge();
		}
		else
		{
			// 결과 스킵 해버림...
			GlobalData.m_PlayData.challengeMgr.result = true;
			GlobalData.GetLevelManager().PushScene(GameScene.ChallengeResultScene, true);
		}
		
		GameUI.ActiveLoadingUI( false, string.Empty );
	}
}
