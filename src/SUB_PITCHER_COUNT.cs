public enum SUB_PITCHER_COUNT
{
	eSPC_COUNT = 6,	// the sub pitcher slots the match fills (HDLSceneManager.BuildTeam)
}
