/// <summary>
/// Enum with a single member, CONTENTS_SET, fixed at value 21.
/// </summary>
public enum ClassType
{
	CONTENTS_SET = 21,
}
