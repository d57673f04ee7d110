// Stand-in for the Google Play Games plugin's PlayGamesPlatform: no Play Games here, so sign-in
// never succeeds (as Social.localUser.authenticated says) and every callback reports failure next frame.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate() { return Instance; }

		static void Later<T>(Action<T> callback, T value) { if (callback != null) EngineHost.Post(() => callback(value)); }

		public void Authenticate(Action<bool> callback)
		{
			if (DebugLogEnabled) Debug.Log("Play Games: not available, not signed in");
			Later(callback, false);
		}

		public bool IsAuthenticated() { return false; }

		public void ShowAchievementsUI() { if (DebugLogEnabled) Debug.Log("Play Games: not signed in, no achievements UI"); }

		public void ReportProgress(string id, double progress, Action<bool> callback) { Later(callback, false); }

		public void IncrementAchievement(string id, int steps, Action<bool> callback) { Later(callback, false); }

		public void LoadAchievements(Action<IAchievement[]> callback) { Later(callback, new IAchievement[0]); }
	}
}
