using UnityEngine;

/// <summary>
/// States of the local pitching scene: prepare (pick a pitch), the timing gauge, the throw
/// motion, then the ball's flight (END), in which the AI batter swings, and hit or score.
/// SetSceneState runs the old state's OnExit, then the new state's OnEnter.
/// </summary>
public class PitcherLocalSceneState : SceneState
{
	PitcherLocalSceneManager	m_SceneManager;
	STATE_PITCHLOCAL			m_SceneState;
	CustomTimer					m_StateTimer;

	public PitcherLocalSceneState()
	{}

	public override bool Initialize(MonoBehaviourExtend obj)
	{
		m_SceneManager	= obj as PitcherLocalSceneManager;
		m_StateTimer	= new CustomTimer();

		return m_SceneManager != null;
	}

	public override void Destroy()
	{
		m_StateTimer.Active = false;
		m_SceneManager = null;
	}

	public override ClassObject GetClassObject( int classObject )
	{
		return ( classObject == m_StateTimer.GetClassType() ) ? m_StateTimer : null;
	}

	public override void Update()
	{
		switch( m_SceneState )
		{
		case STATE_PITCHLOCAL.ePITCHLOCAL_THROW_TIMING:	OnFUpdateThrowTiming();	break;
		case STATE_PITCHLOCAL.ePITCHLOCAL_END:			OnFUpdateFlight();		break;
		}
	}

	public override void SetSceneState( int state )
	{
		OnExit();
		STATE_PITCHLOCAL lastState = m_SceneState;
		m_SceneState = (STATE_PITCHLOCAL)state;
		OnEnter( (int)lastState );
	}

	public override int GetSceneState()
	{
		return (int)m_SceneState;
	}

	public override void OnEnter( int lastScene )
	{
		switch( m_SceneState )
		{
		case STATE_PITCHLOCAL.ePITCHLOCAL_INITIALIZE:	m_SceneManager.OnEnterInitiaize();	break;
		case STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE:		m_SceneManager.OnEnterPrepare();	break;
		case STATE_PITCHLOCAL.ePITCHLOCAL_THROW_TIMING:
			m_SceneManager.OnEnterThrowTiming();
			m_StateTimer.Active = true;
			break;
		case STATE_PITCHLOCAL.ePITCHLOCAL_THROW_MOTION:
			m_SceneManager.StartThrowMotion();
			m_SceneManager.m_SceneUI.OnOffGUI( false );
			break;
		case STATE_PITCHLOCAL.ePITCHLOCAL_END:
			m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_READY );
			m_StateTimer.Active = true;
			break;
		}
	}

	public override void OnExit()
	{
		switch( m_SceneState )
		{
		case STATE_PITCHLOCAL.ePITCHLOCAL_PREPARE:		m_SceneManager.OnExitPrepare();		break;
		case STATE_PITCHLOCAL.ePITCHLOCAL_THROW_TIMING:
			m_StateTimer.Active = false;
			m_SceneManager.OnExitThrowTiming();
			break;
		case STATE_PITCHLOCAL.ePITCHLOCAL_END:			m_StateTimer.Active = false;		break;
		}
	}

	/// <summary>
	/// The gauge follows the timer; with no input for 5 seconds the pitch is thrown anyway.
	/// </summary>
	void OnFUpdateThrowTiming()
	{
		m_SceneManager.SetPitchTiming( m_SceneManager.m_SceneUI.UpdatePitchGauge( m_StateTimer.Time ) );

		m_StateTimer.Time += Time.deltaTime;
		if( m_StateTimer.Time > 5.0f )
		{
			m_SceneManager.OnReadyButton();
		}
	}

	/// <summary>
	/// Moves the ball along the pitch spline (Time / m_fSecPrtMeter from 0 to 1). Once the ball is
	/// past the batter's timing point the AI swings; a ball that reaches the end is caught.
	/// </summary>
	void OnFUpdateFlight()
	{
		if( m_StateTimer.Active == false )
			return;

		m_StateTimer.Time += Time.deltaTime;
		if( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter )
		{
			Vector3 vecPos = m_SceneManager.m_Spline.FindPosition( m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter );
			if( GlobalData.GetPitcherThrowBall() == null )
				return;

			GlobalData.GetPitcherThrowBall().transform.position = vecPos;
			float fZ = Utility.FABS( vecPos.z - (GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f) );
			if( fZ > m_SceneManager.m_fHitTime )
			{
				m_SceneManager.OnHitAI();
			}
			return;
		}

		m_StateTimer.Active = false;
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_CATCHER_CATCH );
		m_SceneManager.OnEnterThrowEnd();
	}
}
