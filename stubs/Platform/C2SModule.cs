// Stand-in for the Hive platform SDK's C2SModule (API codes, promotion, SNS and push calls) used by the game.
public static class C2SModule
{
	// The answers the SDK delivers to the registered scene through OnHiveMessageRecv.
	public enum Api { Initialize, AutoLogin, Login, PromotionShow, PushDesc }

	public class Parameter { }

	public class Error { }

	// Push settings kept by the platform; usePush is what the option screen shows and flips.
	public class PushDesc { public bool usePush { get; set; } }

	public static class Promotion
	{
		// -14 would mean the offerwall is available; no offerwall here, so it stays hidden.
		public static int GetOfferwallState() { return 0; }
	}

	public static class Sns
	{
		// "platform": signed in with no SNS account behind it (the local guest); "none": signed out.
		public static string GetLoginType() { return HiveModuleDelegate.isLoginComplete ? "platform" : "none"; }
	}

	public static class Push
	{
		// Asks for the push settings; they arrive as Api.PushDesc a frame later.
		public static bool Description(Parameter param, out Error error)
		{
			error = null;
			HiveModuleDelegate.Answer(Api.PushDesc);
			return true;
		}
	}
}
