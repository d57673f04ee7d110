/// <summary>
/// The card kinds a piece mix can give, one chance column each in BPieceMixRuleTBL.
/// </summary>
public enum e_PieceCardType
{
	Basic = 0,
	Regular,
	Star,
	Golden,
	Legend,
	Max,
}
