/// <summary>
/// A player's throwing and batting hands (BPlayerTBL's hand column). A batter's value is the hand
/// code the game uses throughout: 0 right throw right bat, 1 right throw left bat, 2 left throw
/// right bat, 3 left throw left bat, 4 right throw both, 5 left throw both (the confirm popup's
/// 우투 우타 .. 좌투 양타, PromotionCharacterData.IsLeftHand, a promotion batter's nHand). A pitcher's
/// is only the throwing side.
/// </summary>
public enum BPLAYER_HAND
{
	eBPH_RTRH = 0,
	eBPH_RTLH,
	eBPH_LTRH,
	eBPH_LTLH,
	eBPH_RTBH,
	eBPH_LTBH,

	eBPH_RIGHT,
	eBPH_LEFT,
}
