/// <summary>
/// Four members, NONE, EQUIP, KEEP and USE, valued zero to three.
/// </summary>
public enum USEITEM_TYPE
{
	NONE,
	EQUIP,
	KEEP,
	USE,
}
