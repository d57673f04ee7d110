/// <summary>
/// Three members: Android at zero, Ios at one and a third at two.
/// </summary>
public enum eBuildType
{
	Android,
	Ios,
	Vng,
}
