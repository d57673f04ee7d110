public static class DEFINE
{
	public enum PLAYER_TEAM_UNIFORM_TYPE
	{
		PT_OFFENCE,
		PT_DEFENCE,
	}

	// One per mesh slot of a team uniform (TEAM_UNIFORM.e_TU_MAX).
	public enum RESOURCE_MESH_INDEX
	{
		MAX = (int)TEAM_UNIFORM.e_TU_MAX,
	}
}
