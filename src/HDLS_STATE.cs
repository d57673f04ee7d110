/// <summary>
/// The home-run derby's states as HLSceneManager names them; HLState reads them as PITCHER_SCENESTATE,
/// and HLSceneUI sets 2, 5 and 9 by number (batter reselect, the next pitch after the "ready" banner or a
/// restart, the throw when the countdown runs out). Each takes the value whose HLState handlers do its work.
/// </summary>
public enum HDLS_STATE
{
	eHDLS_CREATE_BALL = (int)PITCHER_SCENESTATE.ePS_INITIALIZE,		// the scene's UI and camera set up
	eHDLS_GAMING = (int)PITCHER_SCENESTATE.ePS_LINEUP,				// the batter being picked (HLSceneUI's reselect: 2)
	eHDLS_WAIT_PITCH_THROW = (int)PITCHER_SCENESTATE.ePS_STEAL_BASE,	// the batter reset, the countdown on (HLSceneUI: 5)
	eHDLS_BEFORE_PITCH_THROW = (int)PITCHER_SCENESTATE.ePS_THROWMOTION,	// StartThrowMotion (HLSceneUI's countdown end: 9)
	eHDLS_HITTING = (int)PITCHER_SCENESTATE.ePS_THROWTIMING,		// where HLState goes when a hit ball is done
	eHDLS_WAIT_ANIMATE = (int)PITCHER_SCENESTATE.ePS_THROW,			// the ball in flight, a press swings
	eHDLS_CANCEL = (int)PITCHER_SCENESTATE.ePS_TURN_END,				// the pitch taken, the stick shows skip
	eHDLS_WAIT_RESULT = (int)PITCHER_SCENESTATE.ePS_BALL_DEAD,		// the hit ball dead
	eHDLS_RESULT = (int)PITCHER_SCENESTATE.ePS_HIT,					// the hit ball in play
	eHDLS_GAME_END = (int)PITCHER_SCENESTATE.ePS_GAME_RESULT,
}
