/// <summary>
/// The store this build sells through; its value is the market column of the charge tables.
/// </summary>
public static class BuildInfo
{
	public static eBuildType	buildType = eBuildType.Android;
}
