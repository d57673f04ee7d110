/// <summary>
/// None 0, directions 1–3, speeds 4–6, pitches 7–14; TOTAL is 15.
/// </summary>
public enum E_PROMOTION_PATTERN
{
	ePP_NONE = 0,
	ePP_LEFT,
	ePP_CENTER,
	ePP_RIGHT,
	ePP_SLOW,
	ePP_NORMAL,
	ePP_FAST,
	ePP_PITCH_1,
	ePP_PITCH_2,
	ePP_PITCH_3,
	ePP_PITCH_4,
	ePP_PITCH_5,
	ePP_PITCH_6,
	ePP_PITCH_7,
	ePP_PITCH_8,

	TOTAL,
}
