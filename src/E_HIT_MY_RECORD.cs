/// <summary>
/// TOTAL is 4 and stays after the last record.
/// </summary>
public enum E_HIT_MY_RECORD
{
	eHMR_BestScore,				// 최고점수
	eHMR_Rank,					// 랭킹
	eHMR_MaxCombo,				// 최대콤보
	eHMR_Batter,				// 최대콤보 플레이어

	TOTAL,
}
