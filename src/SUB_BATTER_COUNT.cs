public enum SUB_BATTER_COUNT
{
	eSBC_COUNT = 6,	// the sub batter slots the match fills (HDLSceneManager.BuildTeam)
}
