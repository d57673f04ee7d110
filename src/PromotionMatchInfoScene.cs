/*
 * Runs the screen shown before a promotion match. Start registers the scene as the network
 * interface, tells the server which scene is open, works out whether the player's team plays at
 * home, sets up the UI and asks for the ball charge status. Each REQ_ method writes one packet.
 * OnReceiveServerMessage sends each reply to its ANS_ method, which reads the fields in a fixed
 * order. BuildGame fills the shared GlobalData.m_PlayData and then asks the server to start. The
 * start reply uses m_bAutoPlay, which BuildGame sets, to choose between an AI simulation of the
 * whole match and loading the interactive game scene.
 */
using UnityEngine;

public class PromotionMatchInfoScene : MonoBehaviourExtend, INetwork
{
	public PromotionMatchInfoSceneUI m_SceneUI = null;

	s_LevelManager			LEVEL_MANAGER = null;
	s_NetManager			NETMANAGER = null;

	bool m_bAutoPlay = false;

	bool m_bMyHome = false;
	uint m_nHomeTeamUID = 0;
	uint m_nAwayTeamUID = 0;

	public override int GetClassType ()
	{
		return 70;
	}

	public override bool OnBackButton ()
	{
		// Returning false when the call only closed the ball charge popup keeps the scene open.
		// Returning true lets the back action go ahead.
		if( m_SceneUI.CloseBallChargePopup() )
		{
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
			return false;
		}

		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PREV );
		return true;
	}

	// Use this for initialization
	void Start ()
	{
		// Later lines in Start use LEVEL_MANAGER and NETMANAGER without checks, so both the
		// LevelManager and NetManager objects must exist in the scene.
		GameObject kLevelManager = GameObject.Find( "LevelManager" );
		if( kLevelManager )
		{
			LEVEL_MANAGER = kLevelManager.GetComponent<s_LevelManager>();
		}

		GameObject kNetManager = GameObject.Find( "NetManager" );
		if( kNetManager )
		{
			NETMANAGER = kNetManager.GetComponent<s_NetManager>();
			// After this call, server replies for this scene arrive in OnReceiveServerMessage.
			NETMANAGER.SetInterface( this );
		}

		LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager( NETMANAGER );
		GlobalData.SetGameManager( this );

		// Every packet in this class is written as SerializeStart, then its fields, then
		// SerializeEnd.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)11 ); // scentype
		NETMANAGER.Write.SerializeEnd();

		// Promotion M.I Data 초기화
		LEVEL_MANAGER.m_GameDataStorage.m_PromotionInfo.bPromotionRecieveData = false;

		// 스케줄에 맞춰서 홈/원정을 설정한다!!
		m_nHomeTeamUID = GlobalData.m_PlayData.m_PromotionRecordMgr.m_nHomeTeamUID;
		m_nAwayTeamUID = GlobalData.m_PlayData.m_PromotionRecordMgr.m_nAwayTeamUID;

		m_bMyHome = false;
		// Both UIDs go through Utility.GetTeamUID, so the home team and the player's team are
		// compared in the same form.
		m_bMyHome = Utility.GetTeamUID(m_nHomeTeamUID) == Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID) ? true : false;

		// 홈어드밴티지 관련
		byte btSeasonLevel = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel > 0 ? (byte)1 : (byte)0;
		if( 0 == btSeasonLevel )
		{
			System.Collections.Generic.List<BPromotionScheduleData> kPromotionSchedule = null;
			BPromotionScheduleTBL kTable = GlobalData.GetTable( TBL_NAME.eTN_PROMOTION_SCHEDULE_TBL ) as BPromotionScheduleTBL;
			kTable.FindFromTBL(btSeasonLevel, (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber + 1), out kPromotionSchedule);
			if( null != kPromotionSchedule && 0 == kPromotionSchedule[0].m_btTeam_Home)
			{
				m_bMyHome = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.IsMyHomeTeam_SpringCamp();
			}
		}

		// The result is stored in the shared play data so that later steps can read it. BuildGame
		// stores it again because Initialize resets that data.
		GlobalData.m_PlayData.IsMyHome = m_bMyHome;

		m_SceneUI.Initialize(m_bMyHome);

		REQ_PROMOTION_BALL_STATUS();
	}

	public void BuildGame(bool bAutoPlay)
	{
		m_bAutoPlay = bAutoPlay;

		if( m_bAutoPlay )
		{
			GameUI.ActiveLoadingUI( true, BCommonStringTBL.GetStringG( 230302 ) );
		}
		else
		{
			GameUI.ActiveLoadingUI( true, string.Empty );
		}

		// Initialize resets the play data, which is why IsMyHome and the other flags are set again
		// after it.
		GlobalData.m_PlayData.Initialize();

		GlobalData.m_PlayData.IsMyHome = m_bMyHome;
        GlobalData.m_PlayData.IsContinue = false;

		GlobalData.m_PlayData.testmode = false;

		GlobalData.m_PlayData.BuildGame( E_GAME_MODE.Promotion, eGAME_PLAY_TYPE.eGPT_PROMOTION, (byte)0, (uint)0 );

		BTeamTBL kTeamTable = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		// Index 1 of teamTbl holds the home team and index 0 the away team. The BuildTeam calls
		// below depend on this: the visitor takes teamTbl[0]'s away uniform and the home team
		// takes teamTbl[1]'s home uniform.
		kTeamTable.FindFromTBL(m_nHomeTeamUID, out GlobalData.m_PlayData.teamTbl[1]);
		kTeamTable.FindFromTBL(m_nAwayTeamUID, out GlobalData.m_PlayData.teamTbl[0]);

		// For a non-negative round, nRoundNumber % 5 + 1 gives 1 to 5; round 7 gives 3. The second
		// argument marks whether this side is the player's team.
		GlobalData.m_PlayData.BuildTeam( TEAM_TYPE.eTT_VISITOR, !m_bMyHome, m_nAwayTeamUID, true, (uint)(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1), 0, GlobalData.m_PlayData.teamTbl[0].m_AwayUniform, false );
		GlobalData.m_PlayData.BuildTeam( TEAM_TYPE.eTT_HOME, m_bMyHome, m_nHomeTeamUID, true, (uint)(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1), 0, GlobalData.m_PlayData.teamTbl[1].m_HomeUniform, false );

		GlobalData.m_PlayData.BuildInning(1, INNING_TYPE.eIT_TOP);

		// The start request goes out only after both teams and the first inning are built. Its
		// reply then reads m_bAutoPlay from above.
		REQ_PROMOTION_START_GAME();
	}

	//-------------------------------------------------------------------
	// 버튼 이벤트
	public void Button_Backbutton()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PREV );

		GlobalData.onBackButton(true);
	}

	public void Button_TeamManagement()
	{
		LEVEL_MANAGER.DeleteScene( GameScene.PromotionMatchInfoScene );
		LEVEL_MANAGER.PushScene( GameScene.TeamManagementScene, false );
	}
	//-------------------------------------------------------------------

	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
		case PROTOCAL_TYPE.A_PROMOTION_START_GAME:
			ANS_PROMOTION_START_GAME();
			break;

		case PROTOCAL_TYPE.A_PROMOTION_BALL_STATUS:
			ANS_PROMOTION_BALL_STATUS();
			break;

		case PROTOCAL_TYPE.A_PROMOTION_BALL_PURCHASE:
			ANS_PROMOTION_BALL_PURCHASE();
			break;

		case PROTOCAL_TYPE.A_PROMOTION_CONDITION_UPDATE:
			ANS_PROMOTION_CONDITION_UPDATE();
			break;
		}
	}

	public void OnConnectServer()
	{

	}

	public void OnDisconnectServer()
	{

	}



	public void REQ_PROMOTION_START_GAME()
	{
		// The point boost item UID chosen in the UI is sent as an int. A successful reply sends
		// back a ball item UID.
		int nBallItemUID = (int)m_SceneUI.m_nPointBoostItemUID;

		Debug.Log( "R_PROMOTION_START_GAME" );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_PROMOTION_START_GAME );
		// Team UIDs are sent as GetTeamUID + 1, cast to a single byte. The round value 1 to 5 is
		// sent twice, matching the two BuildTeam calls.
		NETMANAGER.Write.Serialize( (byte)(Utility.GetTeamUID(GlobalData.m_PlayData.m_PromotionRecordMgr.m_nHomeTeamUID) + 1) );
		NETMANAGER.Write.Serialize( (byte)(Utility.GetTeamUID(GlobalData.m_PlayData.m_PromotionRecordMgr.m_nAwayTeamUID) + 1) );
		NETMANAGER.Write.Serialize( (byte)(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1) );
		NETMANAGER.Write.Serialize( (byte)(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber % 5 + 1) );
		NETMANAGER.Write.Serialize( (int)nBallItemUID );
		NETMANAGER.Write.SerializeEnd();
	}
	public void ANS_PROMOTION_START_GAME()
	{
		// The seven header fields are read whatever the result. The two Int32 fields that follow
		// are read only when the result is OK_00.
		byte btReturn = NETMANAGER.Read.ReadByte();
		byte btSeasonNumber = NETMANAGER.Read.ReadByte();
		byte btLeagueLevel = NETMANAGER.Read.ReadByte();
		byte btRoundNumber = NETMANAGER.Read.ReadByte();
		byte btSeriesType = NETMANAGER.Read.ReadByte();
		byte btBuffType = NETMANAGER.Read.ReadByte();
		float fFanBuffPercent = NETMANAGER.Read.ReadFloat();

		Debug.Log( string.Format( "R_PROMOTION_START_GAME : btReturn({0})/btSeasonNumber({1})/btLeagueLevel({2})/btRoundNumber({3})/btSeriesType({4})/btBuffType({5})/btFanBuff({6})", btReturn, btSeasonNumber, btLeagueLevel, 
		                          btRoundNumber, btSeriesType, btBuffType, fFanBuffPercent ) );

		if( btReturn == (byte)eRESULT.OK_00 )
		{
			int nBallItemUID = NETMANAGER.Read.ReadInt32();
			int nPointBoostValue = NETMANAGER.Read.ReadInt32();

			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonNumber = btSeasonNumber;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel = btLeagueLevel;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber = btRoundNumber;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeriesType = btSeriesType;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nCoachExpect = btBuffType;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_fFanExpect = fFanBuffPercent;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nPointBoostValue = nPointBoostValue;

			// Local은 아이템을 여기서 차감 시켜 줍니다.
			if( nBallItemUID > 0 )
			{
				bool bDeleted = false;
				LEVEL_MANAGER.m_MyItemManager.DecreaseItemData( (uint)nBallItemUID, 1, out bDeleted );
			}

			if( m_bAutoPlay )
			{
				// 일단 AutoPlay는 끝까지 돌려줍니다.
				bool bIsMyHome = GlobalData.m_PlayData.IsMyHome;

				GlobalData.m_PlayData.Initialize();
				GlobalData.m_PlayData.AIsimulator.Init();

				GlobalData.m_PlayData.IsMyHome = bIsMyHome;

				// Here the game type is round % 5 and runs from 0 to 4, without the + 1 used in
				// the request and in BuildTeam.
				int nGameType = (GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nRoundNumber%5);
				GlobalData.m_PlayData.AIsimulator.InitializeSimulation( E_GAME_MODE.Promotion, m_nHomeTeamUID, m_nAwayTeamUID, bIsMyHome, !bIsMyHome, nGameType, nGameType );

				// InBatterBox runs before every BatterSimulation call. The loop ends the first
				// time BatterSimulation returns false, and then the result scene is pushed.
				GlobalData.m_PlayData.AIsimulator.InBatterBox();
				while( GlobalData.m_PlayData.AIsimulator.BatterSimulation() == true )
				{
					GlobalData.m_PlayData.AIsimulator.InBatterBox();
				}

				LEVEL_MANAGER.PushScene( GameScene.PromotionResultScene, true );
			}
			else
			{
				if( null != BGMManager.Instance )
				{
					BGMManager.Instance.StopBGM();
				}

				GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PLAYBALL );

				// The target scene name is stored in the level manager before the intermediate
				// LoadingScene is loaded.
				LEVEL_MANAGER.SetLoadSceneName( "HitDefenceLocalScene" );
				Application.LoadLevel( "LoadingScene" );
			}
		}

		// The loading overlay stays on after a successful start and is switched off after a
		// failed one, where nothing else follows.
		GameUI.ActiveLoadingUI( btReturn == (byte)eRESULT.OK_00, string.Empty );
	}

	public void REQ_PROMOTION_BALL_STATUS()
	{
		// While packets are locked the request is dropped: no overlay is shown and nothing is
		// sent.
		if ( NETMANAGER.GetPacketLock() == true )
		{
			Debug.LogError( "Packet Send is Locked!!!" );
			return;
		}

		GameUI.ActiveLoadingUI( true, string.Empty );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_PROMOTION_BALL_STATUS );

		NETMANAGER.Write.SerializeEnd();
	}
	public void ANS_PROMOTION_BALL_STATUS()
	{
		GameUI.ActiveLoadingUI( false, string.Empty );

		short ballCnt = NETMANAGER.Read.ReadInt16();
		int timeLeft = NETMANAGER.Read.ReadInt32();
		// The UI gets at most 5 charges: 7 becomes 5 and 3 stays 3. timeLeft is passed on
		// unchanged.
		short chargeCnt = ballCnt > 5 ? (short)5 : ballCnt;
        m_SceneUI.InitBallCount(chargeCnt, timeLeft);
	}


	public void REQ_PROMOTION_BALL_PURCHASE( int nIndex )
	{
		if ( NETMANAGER.GetPacketLock() == true )
		{
			Debug.LogError( "Packet Send is Locked!!!" );
			return;
		}

		GameUI.ActiveLoadingUI( true, string.Empty );
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_PROMOTION_BALL_PURCHASE );
		
		// The purchase index is written as an int, and the reply is handled in
		// ANS_PROMOTION_BALL_PURCHASE.
		NETMANAGER.Write.Serialize(nIndex);

		NETMANAGER.Write.SerializeEnd();
	}
	void ANS_PROMOTION_BALL_PURCHASE()
	{
		GameUI.ActiveLoadingUI( false, string.Empty );
		
		byte btReturn = NETMANAGER.Read.ReadByte();
		int nBallItemUID = NETMANAGER.Read.ReadInt32();	
		// Field order must match the server reply: result byte, the stars left, then charge count.
		short nResetCharge = NETMANAGER.Read.ReadInt16();
		
		// The reply fields go to the UI unchecked, so the UI handles the result code.
		m_SceneUI.ANS_PROMOTION_BALL_PURCHASE( btReturn, nBallItemUID, nResetCharge );
	}

    // 야구공 선택과 상관없는 정보.(20121211)
    // 선택 버튼을 클릭했을 때 서버에 정보를 요청하도록 구성.
    public void REQ_PROMOTION_CONDITION_UPDATE(uint nItemUniqueID)
    {
        if (NETMANAGER.GetPacketLock() == true)
        {
            Debug.LogError("Packet Send is Locked!!!");
            return;
        }

        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_CONDITION_UPDATE);

        // The item's unique ID is written as a uint, while the reply returns an Int32 item UID.
        NETMANAGER.Write.Serialize(nItemUniqueID);

        NETMANAGER.Write.SerializeEnd();

    }
    void ANS_PROMOTION_CONDITION_UPDATE()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        byte byReturn = NETMANAGER.Read.ReadByte();
        int nItemUID = NETMANAGER.Read.ReadInt32();
        byte btCondition = NETMANAGER.Read.ReadByte();

        // On success the new condition is stored, one of the used item is removed locally, the
        // condition UI is refreshed and a popup is shown. On failure the error is only logged and
        // no local state changes.
        if (byReturn == (byte)eRESULT.OK_00)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.btMyCondition = btCondition;

            bool bDeleted = false;
            LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nItemUID, 1, out bDeleted);

            m_SceneUI.InitCondition();

            // "컨디션이 향상되었습니다."
            GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(220962), null, string.Empty, 40, string.Empty, false);
        }
        else
        {
            Debug.LogError("Failed ANS_PROMOTION_CONDITION_UPDATE : " + byReturn);
        }
    }
}
