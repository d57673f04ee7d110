/// <summary>
/// Card slots: batters C through DH at 0–8, batter subs 9–14, starting pitchers 15–19, pitcher subs
/// 20–25; eTCC_MAX, 26, is the slot count.
/// </summary>
public enum E_TEAM_CREATE_CARD
{
	eTCC_BATTER_C = 0,
	eTCC_BATTER_1B,
	eTCC_BATTER_2B,
	eTCC_BATTER_3B,
	eTCC_BATTER_SS,
	eTCC_BATTER_LF,
	eTCC_BATTER_CF,
	eTCC_BATTER_RF,
	eTCC_BATTER_DH,
	eTCC_BATTER_SUB0,
	eTCC_BATTER_SUB1,
	eTCC_BATTER_SUB2,
	eTCC_BATTER_SUB3,
	eTCC_BATTER_SUB4,
	eTCC_BATTER_SUB5,

	eTCC_PITCHER_SP0,
	eTCC_PITCHER_SP1,
	eTCC_PITCHER_SP2,
	eTCC_PITCHER_SP3,
	eTCC_PITCHER_SP4,

	eTCC_PITCHER_SUB0,
	eTCC_PITCHER_SUB1,
	eTCC_PITCHER_SUB2,
	eTCC_PITCHER_SUB3,
	eTCC_PITCHER_SUB4,
	eTCC_PITCHER_SUB5,

	eTCC_MAX,
}
