/// <summary>
/// The team-management tutorial types, the values of BTeamManagemenTutorialData.m_nTutorialType.
/// </summary>
public static class DTutorialTBL
{
	public const int	TUTORIALTYPE_1_PLAYERCHANGE	= 1;
	public const int	TUTORIALTYPE_2_ENCHANT		= 2;
	public const int	TUTORIALTYPE_3_UPGRADE		= 3;
	public const int	TUTORIALTYPE_4_MIX			= 4;
}
