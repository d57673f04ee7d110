/// <summary>
/// Result codes the server sends for a card upgrade or enchant.
/// </summary>
public static class UpgradeCallBack
{
	public enum RESULT_CODE : byte
	{
		Success = 1,
	}
}
