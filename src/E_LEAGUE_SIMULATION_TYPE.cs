/// <summary>
/// The values are set explicitly: 0 means no simulation, and the three modes are 1 to 3.
/// </summary>
public enum E_LEAGUE_SIMULATION_TYPE
{
    eLST_NONE = 0,                                                              // 해당되지 않음.

    eLST_LEAGUE_FULL_SIMULATION = 1,                                              // 리그 전체 시뮬레이션.
    eLST_LEAGUE_MONTH_SIMULATION = 2,																			// 리그 월별 시뮬레이션.
    eLST_LEAGUE_GAME_SIMULATION = 3,                                              // 리그 경기 시뮬레이션.
}
