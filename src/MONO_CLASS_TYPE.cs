/// <summary>
/// Enum with a single member, MCT_INGAME, fixed at value six.
/// </summary>
public enum MONO_CLASS_TYPE
{
	MCT_INGAME = 6,
}
