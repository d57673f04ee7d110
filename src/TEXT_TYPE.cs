/// <summary>
/// Two members, TEXT at zero and TITLE at one.
/// </summary>
public enum TEXT_TYPE
{
	TEXT,
	TITLE,
}
