/// <summary>
/// Two members, eCS_WORD_BOTTOM at zero and eCS_WORD_TOP at one.
/// </summary>
public enum eSTRING
{
	eCS_WORD_BOTTOM,
	eCS_WORD_TOP,
}
