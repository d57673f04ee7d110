/*
 * Runs the pitcher side of a pitch as a state machine: SetSceneState exits the current state and
 * then enters the new one, passing the previous state in. Update gives per-frame work only to the
 * prepare, timing, throw and throw-end states. These states share one CustomTimer and a cached
 * countdown value, and they hand most visible work to the PitcherLocalSceneManager. Throw and
 * throw-end advance themselves; the other steps are moved on by calls into the manager.
 */
using UnityEngine;

public class PitcherSceneState : SceneState 
{
	PitcherLocalSceneManager	m_SceneManager;
	PITCHER_SCENESTATE		m_SceneState;
	CustomTimer				m_StateTimer;
	int						m_LastCount = 0;
	
	public PitcherSceneState()
	{}

	public override bool Initialize(MonoBehaviourExtend obj)
	{
		// The cast uses 'as', so an object of any other type leaves the manager null and the later
		// state handlers fail on it.
		m_SceneManager		= obj as PitcherLocalSceneManager;
		m_StateTimer		= new CustomTimer();

		return true;
	}

	public override void Destroy()
	{}

	public override ClassObject GetClassObject( int classObject )
	{
		return null;
	}

	public override void Update () 
	{
		switch( m_SceneState )
		{
		// Only these four states do per-frame work; the rest act solely on enter and exit.
		case PITCHER_SCENESTATE.ePS_PREPARE:				OnFUpdatePrepare();			break;
		case PITCHER_SCENESTATE.ePS_THROWTIMING:			OnFUpdateThrowTiming();		break;
		case PITCHER_SCENESTATE.ePS_THROW:					OnFUpdateThrow();			break;
		case PITCHER_SCENESTATE.ePS_THROWEND:				OnFUpdateThrowEnd();		break;

		case PITCHER_SCENESTATE.ePS_HIT:															break;
		case PITCHER_SCENESTATE.ePS_VISUAL:															break;
		}
	}

	public override void	SetSceneState( int state )
	{

		// Exit runs while m_SceneState still holds the old state, so the matching exit handler is
		// chosen before the switch.
		OnExit();
		PITCHER_SCENESTATE lastState = m_SceneState;
		m_SceneState = (PITCHER_SCENESTATE)state;
		OnEnter( (int)lastState );
	}

	public override int		GetSceneState( )
	{
		return (int)m_SceneState;
	}

	public override void OnEnter( int lastScene )
	{
		Debug.Log(" EnterScene : " + m_SceneState);
		switch( m_SceneState )
		{
		case PITCHER_SCENESTATE.ePS_NONE:																break;
		case PITCHER_SCENESTATE.ePS_INITIALIZE:				OnEnterInitiaize();							break;
		case PITCHER_SCENESTATE.ePS_PREPARE:				OnEnterPrepare( lastScene );				break;
		case PITCHER_SCENESTATE.ePS_THROWTIMING:			OnEnterThrowTiming();						break;
		case PITCHER_SCENESTATE.ePS_THROWMOTION:			OnEnterThrowMotion();						break;
		case PITCHER_SCENESTATE.ePS_THROW:					OnEnterThrow();								break;
		case PITCHER_SCENESTATE.ePS_THROWEND:				OnEnterThrowEnd();							break;
		case PITCHER_SCENESTATE.ePS_TURN_END:				OnEnterTurnEnd();							break;
		case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:			OnEnterTurnEndWait();						break;
		case PITCHER_SCENESTATE.ePS_HIT:					OnEnterHit();								break;
		case PITCHER_SCENESTATE.ePS_VISUAL:															break;
		}
	}

	public override void OnExit()
	{
		Debug.Log(" OnExit Scene : " + m_SceneState);
		switch( m_SceneState )
		{
		case PITCHER_SCENESTATE.ePS_NONE:																break;
		case PITCHER_SCENESTATE.ePS_INITIALIZE:															break;

		case PITCHER_SCENESTATE.ePS_PREPARE:				OnExitPrepare();							break;
		case PITCHER_SCENESTATE.ePS_THROWTIMING:			OnExitThrowTiming();						break;
		case PITCHER_SCENESTATE.ePS_THROWMOTION:			OnExitThrowMotion();						break;
		case PITCHER_SCENESTATE.ePS_THROW:					OnExitThrow();								break;
		case PITCHER_SCENESTATE.ePS_THROWEND:				OnExitThrowEnd();							break;
		case PITCHER_SCENESTATE.ePS_TURN_END:				OnExitTurnEnd();							break;

		case PITCHER_SCENESTATE.ePS_HIT:					OnExitHit();								break;
		case PITCHER_SCENESTATE.ePS_VISUAL:															break;
		}
	}

	void OnEnterInitiaize()
	{
		m_SceneManager.OnEnterInitiaize();
	}

	void OnEnterPrepare( int lastScene )
	{
		m_SceneManager.OnEnterPrepare();
		
		m_StateTimer.Active = true;
		// -1 can never equal a computed count, so the first frame always pushes a value to the UI.
		m_LastCount = -1;
	}

	void OnFUpdatePrepare()
	{
		//	숫자 카운트
		int newCount = 5- (int)( m_StateTimer.Time / 1.0f );
		if( newCount != m_LastCount )
		{
			m_LastCount = newCount;
			m_SceneManager.m_SceneUI.UpdateThrowCount( m_LastCount );
		}

		m_StateTimer.Time += Time.deltaTime;
		// This is checked every frame, so SetActiveThrowTiming is called again on each frame until
		// the state changes.
		if( m_StateTimer.Time > 5.0f )
		{
			m_SceneManager.SetActiveThrowTiming();
		}
	}

	void OnExitPrepare()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitPrepare();
	}

	void OnEnterThrowTiming()
	{
		m_SceneManager.OnEnterThrowTiming();

		m_StateTimer.Active = true;
		m_LastCount = -1;
	}

	void OnFUpdateThrowTiming()
	{
		//	숫자 카운트
		int newCount = 5- (int)( m_StateTimer.Time / 1.0f );
		if( newCount != m_LastCount )
		{
			m_LastCount = newCount;
			m_SceneManager.m_SceneUI.UpdateThrowCount( m_LastCount );
		}

		//	피치 미터
		float fPitchTime = m_SceneManager.m_SceneUI.UpdatePitchGauge( m_StateTimer.Time );
		m_SceneManager.SetPitchTiming( fPitchTime );

		m_StateTimer.Time += Time.deltaTime;
		if( m_StateTimer.Time > 5.0f )
		{
			// Once the five seconds run out, the ready action fires as though the player had
			// pressed it.
			m_SceneManager.OnReadyButton();
		}
	}
	
	void OnExitThrowTiming()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitThrowTiming();
	}

	void OnEnterThrowMotion()
	{
		m_SceneManager.StartThrowMotion();	
		m_SceneManager.m_SceneUI.OnOffGUI( false );
	}

	void OnExitThrowMotion()
	{}

	void OnEnterThrow()
	{
		m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_READY );

		m_StateTimer.Active = true;
	}

	void OnFUpdateThrow()
	{
		m_StateTimer.Time += Time.deltaTime;
		// m_fSecPrtMeter is the flight time; the spline parameter is the fraction flown, so 0.4 of
		// 0.8 seconds gives 0.5.
		if( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter )
		{
			Vector3 vecPos = m_SceneManager.m_Spline.FindPosition( m_StateTimer.Time/ m_SceneManager.m_fSecPrtMeter );
			if( GlobalData.GetPitcherThrowBall() != null )
			{
				GlobalData.GetPitcherThrowBall().transform.position = vecPos;
			}
		}
		else
		{
			m_StateTimer.Active = false;
			// Changing state from inside Update runs OnExitThrow first, in the same frame.
			SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROWEND );
		}
	}
	
	void OnExitThrow()
	{
		m_StateTimer.Active = false;
	}

	void OnEnterThrowEnd()
	{
		m_StateTimer.Active = true;

		//	볼 삭제
		GlobalData.DestroyPitcherThrowBall();
		
		//	포수 
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_CATCHER_CATCH );

		m_SceneManager.OnEnterThrowEnd();
	}

	void OnFUpdateThrowEnd()
	{
		m_StateTimer.Time += Time.deltaTime;
		if( m_StateTimer.Time > 0.5f )
		{
			// There is no exit handler for the wait state, so the timer stays inactive from
			// OnExitThrowEnd onward.
			SetSceneState( (int)PITCHER_SCENESTATE.ePS_TURN_END_WAIT );
		}
	}

	void OnExitThrowEnd()
	{
		m_StateTimer.Active = false;
	}

	void OnEnterHit()
	{
	}

	void OnFUpdateHit()
	{}

	void OnExitHit()
	{}

	void OnEnterTurnEnd()
	{
		m_SceneManager.m_SceneUI.SetActiveRStick( true );
	}

	void OnExitTurnEnd()
	{
	}

	void OnEnterTurnEndWait()
	{
		m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
		m_SceneManager.m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
	}
}
