/*
 * Runs the challenge-mode result screen. Start registers the scene with the level manager and
 * GlobalData, tells the server the challenge scene is active, hides the three popups and asks the
 * challenge manager to set its result. The game-end answer reads the settlement, overwrites gold
 * and cash, fills the popups, shows the result popup and raises reward flags. CheckRewardPopup
 * then consumes one flag per call: the reward popup first, then the level reward. When neither
 * flag remains, the UnLockLevel state checks whether the cleared stage opens the next level and
 * advances `currLevel`. OnCallBackResult returns to the challenge main scene.
 */
using UnityEngine;

public class ChallengeModeResultScene : MonoBehaviourExtend, INetwork
{
	//Manager
	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

	public ChallengePopupResult		m_PopupResult;
	public ChallengePopupRewardStar	m_PopupReward;
	public ChallengePopupRewardStar	m_PopupLevelReward;

	public GameObject goNextBtn;
	/// <summary>
	/// Starts at Total; the setter acts on each newly assigned state.
	/// </summary>
	private E_CHALLENGE_REWARD m_eRewardState	= E_CHALLENGE_REWARD.Total;
	public E_CHALLENGE_REWARD rewardState
	{
		get{return m_eRewardState;}
		set
		{
			m_eRewardState = value;
			switch( m_eRewardState )
			{
			// Reward and LevelReward only play the sound and show their popup, so the state stays
			// at that value.
			case E_CHALLENGE_REWARD.Reward:
				GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
				m_PopupReward.ShowWindow( true );
				break;
			case E_CHALLENGE_REWARD.LevelReward:
				GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
				m_PopupLevelReward.ShowWindow( true );
				break;
			case E_CHALLENGE_REWARD.UnLockLevel:
				GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
				// UnLockLevel is reset to Total at once, so the scene never stays in that state.
				m_eRewardState = E_CHALLENGE_REWARD.Total;
				GlobalData.m_PlayData.challengeMgr.m_bUnlockLevel = _CheckUnLockLevel();
				if(GlobalData.m_PlayData.challengeMgr.m_bUnlockLevel)
				{
					GameUI.ActiveOKPopup(true, BCommonStringTBL.GetStringG(230076), null, string.Empty, 40);
					BChallengePropertyTBL tablePropery = GlobalData.GetTable( TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL ) as BChallengePropertyTBL;
					// currLevel rises only while it is below the table's level count; with 5
					// levels and currLevel at 5 it stays 5.
					if( GlobalData.m_PlayData.challengeMgr.currLevel + 1 <= tablePropery.LevelCount )
						GlobalData.m_PlayData.challengeMgr.currLevel++;
				}
				break;
			}
		}
	}

	//============================================================================
	// Unity Functions
	//============================================================================
	public override int GetClassType()
	{
		return (int)E_CLASSTYPE.CHALLENGE_MODE_RESULT_SCENE;
	}
	
	public override bool OnBackButton()
	{
		return false;
	}

	public void OnCallBackResult()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_NEXT);
		LEVEL_MANAGER.PushScene(GameScene.ChallengeMainScene, true);
	}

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
			LEVEL_MANAGER.SetCurrentScene(GameScene.ChallengeResultScene);
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
		}
		GameObject objNet = GameObject.Find("NetManager");
		if( objNet )
		{
			NETMANAGER = objNet.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
			// Announces the active scene as a one-byte challenge-mode scene type, framed by
			// SerializeStart and SerializeEnd.
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
			NETMANAGER.Write.Serialize((byte)SCENE_TYPE.CHALLENGE_MODE);
			NETMANAGER.Write.SerializeEnd();
		}
		
		if(BGMManager.Instance != null)
		{
			BGMManager.Instance.PlayBGM();
		}
		// Popup types and back-references are set before the popups are hidden, and SetResult runs
		// last.
		m_PopupReward.eType = E_Challenge_Popup.eCP_Reward;
		m_PopupLevelReward.eType = E_Challenge_Popup.eCP_RewardLevel;

		m_PopupReward.m_Scene = this;
		m_PopupLevelReward.m_Scene = this;
		m_PopupResult.ShowWIndow( false );
		m_PopupReward.ShowWindow( false );
		m_PopupLevelReward.ShowWindow( false );

		GlobalData.m_PlayData.challengeMgr.SetResult();
	}

	public void CheckRewardPopup()
	{
		// The reward flag is checked before the level reward flag. With both set, the first call
		// shows the reward popup, the second the level reward, and the third runs the unlock
		// check.
		if(GlobalData.m_PlayData.challengeMgr.m_bReward == true)
		{
			rewardState = E_CHALLENGE_REWARD.Reward;
			GlobalData.m_PlayData.challengeMgr.m_bReward = false;
		}
		else if(GlobalData.m_PlayData.challengeMgr.m_bLevelReward == true)
		{
			rewardState = E_CHALLENGE_REWARD.LevelReward;
			GlobalData.m_PlayData.challengeMgr.m_bLevelReward = false;
		}
		else
		{
			rewardState = E_CHALLENGE_REWARD.UnLockLevel;
		}
	}

	/// <summary>
	/// This toggles the popup's GameObject itself rather than calling ShowWindow; other popup types
	/// are ignored.
	/// </summary>
	public void ShowPopup( E_Challenge_Popup eType , bool bShow )
	{
		switch( eType )
		{
		case E_Challenge_Popup.eCP_Reward:m_PopupReward.gameObject.SetActive( bShow );break;
		case E_Challenge_Popup.eCP_Result:m_PopupResult.gameObject.SetActive( bShow );break;
		case E_Challenge_Popup.eCP_RewardLevel:m_PopupLevelReward.gameObject.SetActive( bShow );break;
		}
	}

	//level Unlock Check
	private bool _CheckUnLockLevel()
	{
		// A level can only unlock after the last played stage was cleared.
		if( false == GlobalData.m_PlayData.challengeMgr.m_bClearStage )
			return false;
		int nCurrLevel = GlobalData.m_PlayData.challengeMgr.level;
		int nCurrStage = GlobalData.m_PlayData.challengeMgr.stage;

		// 이미 열려있으면 끝!
		if( GlobalData.m_PlayData.challengeMgr.currLevel > nCurrLevel )
			return false;
		// 클리어한!!! 레벨로  달성조건 체크 시작
		BChallengeGroupTBL tableGroup = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_GROUP_TBL) as BChallengeGroupTBL;
		
		BChallengeGroup stGroup;
		// A missing group row, or the STAR_COUNT unlock type, ends in false; only STAGE_CLEAR can
		// unlock here.
		if( tableGroup.FindFromTBL(nCurrLevel, out stGroup) )
		{
			switch( stGroup.eUnlockType  )
			{
			case E_CHALLENGE_GROUP_UNLOCK.STAGE_CLEAR:
				// nValue is the stage that must be reached; with nValue 5, clearing stage 5
				// unlocks the next level.
				if( stGroup.nValue <= nCurrStage )
				{
					BChallengePropertyTBL tablePropery = GlobalData.GetTable( TBL_NAME.eTN_CHALLENGE_PROPERTY_TBL ) as BChallengePropertyTBL;
					// A new level entry is added to storage only below the table's level count.
					// Going from 2 to 3 fills stLevelData[2] with level 3, no clears, zero stars,
					// and a star array sized to level 3's stage count.
					if( LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nLevelCount + 1 <= tablePropery.LevelCount )
					{
						LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nLevelCount++;

						int nLevelCount = LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.nLevelCount;
						LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[ nLevelCount - 1 ].nLevel = nLevelCount;
						LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[ nLevelCount - 1 ].nClearStage = 0;
						LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[ nLevelCount - 1 ].nLevelStarCount = 0;
						LEVEL_MANAGER.m_GameDataStorage.m_ChallengeModeInfo.stLevelData[ nLevelCount - 1 ].nStageStarCount = new int[ tablePropery.GetStageCount( nLevelCount ) ];
					}

					// The stage resets to 1 and true is returned even when storage already held
					// every level.
					GlobalData.m_PlayData.challengeMgr.stage = 1;
					return true;
				}
				break;
			case E_CHALLENGE_GROUP_UNLOCK.STAR_COUNT:
				break;
			}
		}

		return false;
	}
	
	//============================================================================
	// Packet Functions
	//============================================================================
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
		// Only the game-end answer is handled; every other protocol is ignored.
		case PROTOCAL_TYPE.A_CHALLENGE_GAME_END:	ANS_CHALLENGE_GAME_END();	break;
		}
	}

	public void OnConnectServer()
	{

	}

	public void OnDisconnectServer()
	{

	}

	// 019 챌린지 모드 - 경기 종료, 결과 정산
	public void REQ_CHALLENGE_GAME_END( int nMyTeamScore, int nAITeamScore, int[] nValue )
	{
		// 자기팀 스코어
		// 상대팀 스코어
		// 경기에 따른 정산 내역
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_CHALLENGE_GAME_END);
		// Scores are sent as single bytes, so only the low 8 bits are kept; 300 is sent as 44.
		NETMANAGER.Write.Serialize( (byte)nMyTeamScore );
		NETMANAGER.Write.Serialize( (byte)nAITeamScore );
		// Each settlement value is written as an int in array order, with no count before them.
		for( int i = 0; i < nValue.Length; ++ i )
		{
			NETMANAGER.Write.Serialize( nValue[i] );
		}
		NETMANAGER.Write.SerializeEnd();
		// The loading UI stays up until the answer hides it.
		GameUI.ActiveLoadingUI( true, string.Empty );
	}

	public void ANS_CHALLENGE_GAME_END()
	{
		GameUI.ActiveLoadingUI( false, string.Empty );

		// A nonzero return code logs an error and returns to the main scene without reading the
		// rest of the packet.
		byte btReturn = NETMANAGER.Read.ReadByte();
		if( btReturn != 0 )
		{
			Debug.LogError("ANS_CHALLENGE_GAME_END -btReturn- False!");
			LEVEL_MANAGER.PushScene(GameScene.ChallengeMainScene, true);
			return;
		}

		// Each read advances the stream, so this order must match the layout of the server's
		// answer exactly.
		int nGold 					= NETMANAGER.Read.ReadInt32();		// 총 Gold
		int nCash 					= NETMANAGER.Read.ReadInt32();		// 총 Cash
		int nClearStar				= NETMANAGER.Read.ReadInt32();		// 클리어 별 보상 갯수
		int nStageClear				= NETMANAGER.Read.ReadInt32();		// 현 스테이지 클리어 했나
		// Any nonzero value counts as a cleared stage.
		GlobalData.m_PlayData.challengeMgr.m_bClearStage = (nStageClear == 0) ? false : true;
		GlobalData.m_PlayData.challengeMgr.m_nClearStar = nClearStar;

		// 보상 - 쎄트 아이템 
		int nItemUID				= NETMANAGER.Read.ReadInt32();		// 아이템 UID
		int nItemAmount				= NETMANAGER.Read.ReadInt32();		// 아이템 보상 갯수
		int nReserved				= NETMANAGER.Read.ReadInt32();

		int nLevelItemUID			= NETMANAGER.Read.ReadInt32();		// 레벨 클리어 보상 UID
		int nLevelItemAmount		= NETMANAGER.Read.ReadInt32();		// 레벨 클리어 보상 갯수
		int nType					= NETMANAGER.Read.ReadByte();

		Debug.Log( string.Format("Challenge Mode Result : RewardItemUID({0})/LevelRewardUID({1})/Gold({2})/Star({3})",nItemUID, nLevelItemUID, nGold, nCash));

		// The received totals replace the stored gold and cash rather than being added to them.
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint = nGold;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;

		// 팝업 보여줌
		m_PopupReward.SetResultData( nItemUID, nItemAmount );
		m_PopupLevelReward.SetResultData( nLevelItemUID, nLevelItemAmount );
		m_PopupResult.SetResultData( nClearStar );
		// Any clear stars select the Score state; zero selects All.
		m_PopupResult.state = (nClearStar > 0) ? E_CHALLENGE_RESULT.Score : E_CHALLENGE_RESULT.All;
		m_PopupResult.ShowWIndow( true );

		if(nItemUID > 0)
		{
			// Only a positive item UID raises the flag that CheckRewardPopup later consumes.
			GlobalData.m_PlayData.challengeMgr.m_bReward = true;
			Debug.LogError("달성도 보상 팝업 떠야한다!");
		}
		if(nLevelItemUID > 0)
		{
			GlobalData.m_PlayData.challengeMgr.m_bLevelReward = true;
			Debug.LogError("레벨클리어 보상 팝업 떠야한다!");
		}
	}
}
