using UnityEngine;

#pragma warning disable 0618

/// <summary>
/// 디버그나 에디터에서만 동작하도록 하는 함수 셋팅 처리등을 진행
/// 일단 블로킹은 없을 예정이고 디버그 모드에서는 작동하도록 하는 자료 셋팅이 이 클래스에서 필요하다고 판단
/// </summary>
[ExecuteInEditMode]
public class DHDLSceneDevTest : MonoBehaviour {

	/// INSPECTOR ///////////////////////
	public bool bAutoHit = false;				// 자동 타격
	public bool bAutoHomerun = false;			// 자동 안타
	public bool bAutoStrike = false;			// 자동 스트라이크
	public bool bAutoAIHit	= false;			// 자동 타격 시 타격 코드
	public bool bHitPosAccept = false;			// 타격위치 적용여부
	public bool bChallengeCheat = false;		// 도전과제 치트
	///////////////////////////////////////
	public bool bUseWind = false;				// 바람사용
	public bool bAISteal = false;				// AI 도루 활성화
	public bool bAINoHit = false;				// AI 무타격
	public E_WIND_DIR eDir;						// 바람방향
	public int nWindSpd;						// 풍속
	public float m_fLH = 40f;					// 세로
	public float m_fLR = 20f;					// 좌우 방향
	public float m_fForce = 400f;				// 세기
	public Vector3 m_vHitPos = new Vector3( 0.06956874f, 0.8812063f, 1.263092f );	// 타격 방향

	/// <summary>
	/// Start
	/// </summary>
	private void Start() {
		// Start overwrites whatever values were set in the Inspector, so the hit-position fields
		// always begin at these defaults when play starts.
		m_fLH           = 40f;
		m_fLR           = 20f;
		m_fForce        = 400f;
		m_vHitPos       = new Vector3( 0.06956874f, 0.8812063f, 1.263092f );
	}

	/// <summary>
	/// 사용자 트분 타격위치 EX : 플레이어 투구 시
	/// </summary>
	public void EnableCustomHitPos() {
		// Every control here does nothing unless the current game manager is an HDLSceneManager,
		// so the tools are inert in other scenes.
		HDLSceneManager hsm = GlobalData.g_currGameManager as HDLSceneManager;
		if( null != hsm ) {
			hsm.HitPosSetting = bHitPosAccept;
			// The position values are pushed only when the override is turned on. Turning it off
			// leaves the last pushed values in the manager.
			if( bHitPosAccept ) {
				SetHitPos();
			}
		}
	}
	/// <summary>
	/// 타격 포지션 설정
	/// </summary>
	public void SetHitPos() {
		HDLSceneManager hsm = GlobalData.g_currGameManager as HDLSceneManager;
		if( null != hsm ) {
			hsm.HitPos_LH     = m_fLH;
			hsm.HitPos_LR     = m_fLR;
			hsm.HitPos_Force  = m_fForce;
			hsm.HitPos_Pos    = m_vHitPos;
		}
	}
	/// <summary>
	/// 바람 데이터
	/// </summary>
	public void SetWindData() {
		HDLSceneManager hsm = GlobalData.g_currGameManager as HDLSceneManager;
		if( null != hsm ) {
			// The wind manager and the ball count UI are set from the same pair, so the value
			// shown matches the value applied.
			hsm.m_WindMgr.SetWindData( eDir, nWindSpd );
			hsm.m_SceneUI.BallCountUI.SetWindData( eDir, nWindSpd );
		}
	}
	/// <summary>
	/// 자동타격 위치값을 초기화 
	/// </summary>
	public void ResetHitPos() {
		// This must stay equal to the default in the field initializer and in Start.
		m_vHitPos = new Vector3( 0.06956874f, 0.8812063f, 1.263092f );
	}
	
	/// <summary>
	/// 자동 타격 컨트롤
	/// </summary>
	public void SetAutoHit( DEBUG_E_VALUE eType ) {

		HDLSceneManager hsm = GlobalData.g_currGameManager as HDLSceneManager;
		if( null != hsm && null != hsm.m_HDLHitScene ) {
			switch( eType ) {
			case DEBUG_E_VALUE.AUTO_HIT :
				hsm.m_HDLHitScene.TOOLToggleAutoHit();
				break;
			// The home-run toggle also flips auto hit. Pressing it while auto hit is already on
			// turns auto hit off.
			case DEBUG_E_VALUE.AUTO_HOMERUN :
				hsm.m_HDLHitScene.TOOLToggleAutoHit();
				hsm.m_HDLHitScene.TOOLToggleAutoHomeRun();
				break;
			case DEBUG_E_VALUE.AUTO_STRIKE :
				hsm.m_HDLHitScene.TOOLToggleStrikeHit();
				break;
			case DEBUG_E_VALUE.AUTO_AIHIT :
				hsm.m_HDLHitScene.TOOLToggleAICodeHit();
				break;	
			}
		}
	}
	/// <summary>
	/// 스트라이크 증가 / 감소
	/// </summary>
	public void SetBallCount( DEBUG_E_VALUE eType, bool bInc ) {
		HDLSceneManager hsm = GlobalData.g_currGameManager as HDLSceneManager;
		if( null == hsm ) {
			return;
		}
		switch( eType ) {
		case DEBUG_E_VALUE.OUT :
			if( bInc ) hsm.IncOutCount();
			else hsm.DecOutCount();
			break;
		case DEBUG_E_VALUE.STRIKE :
			if( bInc ) hsm.IncStrikeCount();
			else hsm.DecStrikeCount();
			break;
		case DEBUG_E_VALUE.BALL :
			if( bInc ) hsm.IncBallCount();
			else hsm.DecBallCount();
			break;
		case DEBUG_E_VALUE.INNING :
			if( bInc ) hsm.IncInningCount();
			else hsm.DecInningCount();
			break;
		// The score control has no decrement. The increase button adds a point for the away team,
		// and the decrease button adds a point for the home team.
		case DEBUG_E_VALUE.SCORE :
			if(bInc) hsm.IncAwayTeamPoint();
			else hsm.IncHomeTeamPoint();
			break;
		case DEBUG_E_VALUE.PITCHER_STAMINA :
			// Stamina moves in steps of 5. This goes through m_HDLHitScene without the null check
			// that SetAutoHit makes.
			if( bInc ) hsm.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().AddLeagueStamina( 5.0f );
			else hsm.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().DecLeagueStamina( 5.0f );
			break;
		}
	}
	
	/// <summary>
	/// Runner 강제 투입
	/// </summary>
	/// <param name="eType">E type.</param>
	public void AddRunner( AIATK_PLAYER_ROLE eType ) {
		HDLSceneManager hsm = GlobalData.g_currGameManager as HDLSceneManager;
		if( null != hsm ) {
			hsm.GetAIPlayerManager().TOOLAddRunner( eType );
		}
		
	}
	/// <summary>
	/// 타격시 타자 현재 투입된 캐릭터 모션 확인
	/// </summary>
	public void ShowPlayerMotion() {
		HDLSceneManager hsm = GlobalData.g_currGameManager as HDLSceneManager;
		if( null != hsm ) {
			AIPlayer aip = hsm.GetAIPlayerManager().GetHitter();
			// The hitter is used without a null check, so calling this when there is no hitter
			// throws.
			uint[]	 an  = aip.GetMotionList();
			Debug.Log( "Player : " + aip.GetCardBaseInfo().GetName() );
			for( int i = 0; i < an.Length; ++i ) {
				Debug.Log( "Motion " + (i+1) + " : " + an[i] );
			}
		}
		
	}
	
	/// <summary>
	/// 튜토리얼 정지 후 메인 으로 복귀
	/// </summary>
	public void StopTutorial() {
		// This only acts during tutorial mode. Setting the status to 100 marks the tutorial as
		// finished before returning to the main menu.
		if( GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial ) {
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 100;
			GlobalData.GetLevelManager().PushScene( GameScene.MainMenuScene, true );
		}
	}
	 
}
