/// <summary>
/// Slots of BPlayer.m_baseRecord, the player table's last-season record: six batter slots, then
/// five pitcher slots.
/// </summary>
public enum BPlayer_BaseRecord
{
	eBBR_AB = 0,
	eBBR_AVG,
	eBBR_H,
	eBBR_RBI,
	eBBR_HR,
	eBBR_SB,
	eBBR_ERA,
	eBBR_INNING,
	eBBR_WIN,
	eBBR_LOSE,
	eBBR_SO,
}
