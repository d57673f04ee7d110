/// <summary>
/// A player's throwing hand and delivery (BPlayerTBL's pitcher-hand column). A pitcher's value is
/// the hand code the game uses throughout: 0 to 2 right overhand, sidearm and underhand, 3 to 5
/// the same left (the confirm popup's 우투 오버 .. 좌투 언더, formPitch in GameRule, a promotion
/// pitcher's nHand). A batter's is only the throwing side.
/// </summary>
public enum BPLAYER_PITCHER_HAND
{
	eBPPH_RP_OVER = 0,
	eBPPH_RP_SIDE,
	eBPPH_RP_UNDER,
	eBPPH_LP_OVER,
	eBPPH_LP_SIDE,
	eBPPH_LP_UNDER,

	eBPPH_RIGHT,
	eBPPH_LEFT,
	eBPPH_LP,
}
