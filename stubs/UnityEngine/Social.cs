// Stand-in for the Unity engine (UnityEngine.Social and UnityEngine.SocialPlatforms): no social platform is
// reachable, so the local user is never signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}

	public interface IAchievementDescription
	{
		string id { get; set; }
		string title { get; }
	}

	public interface IScore
	{
		string leaderboardID { get; set; }
		long value { get; set; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : SocialPlatforms.ILocalUser
		{
			public bool authenticated => false;
			public string userName => "";
			public string id => "0";
			public void Authenticate(Action<bool> callback) { if (callback != null) EngineHost.Post(() => callback(false)); }
		}

		public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();
	}
}
