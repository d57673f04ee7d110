/*
 * Wraps Google Play Games sign-in and achievement calls in static methods, and Init must run first
 * so that PlayGamesPlatform is activated as Unity's Social platform. Sign-in results arrive
 * through HandleAuthenticate, which records the outcome and, when signed in, loads achievements to
 * log them. The achievement calls do nothing unless the local user is authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
//=================================================================================
public static class SocialManager {
 
	public static bool m_bLoginSuccess;
	/// <summary>
	/// Set before the first sign-in request, so AutoLogin asks at most once per run even if that
	/// attempt fails; Login has no such guard.
	/// </summary>
	public static bool m_bLoginTry	= false;
    public static void Init()
    {

        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();
    }

    public static void AutoLogin()
    {
		if ( m_bLoginTry )
		{
			return;
		}
		
        m_bLoginTry	= true;

        Debug.Log("Signin called");
        PlayGamesPlatform.Instance.Authenticate( HandleAuthenticate );
    }
    public static bool IsLogin()
    {
        return PlayGamesPlatform.Instance.IsAuthenticated();
    }
    public static void Login()
    {
        Debug.Log("Signin called");
 
        PlayGamesPlatform.Instance.Authenticate( HandleAuthenticate );
    }
 
    public static void ShowAchievements()
    {
        if (Social.localUser.authenticated){
 
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
    }
    public static void ReportProgress(string szName, double progress)
    {
        if (Social.localUser.authenticated)
        {
 
            // The result goes to HandleProgressReported, which ignores it, so the caller gets no
            // outcome.
            PlayGamesPlatform.Instance.ReportProgress(szName, progress, HandleProgressReported);

        }

    }

    public static void IncrementAchievement(string szName, int progress)
    {
        if (Social.localUser.authenticated)
        {
 
            PlayGamesPlatform.Instance.IncrementAchievement(szName, progress, HandleProgressReported);
        }
    }
 
    static void HandleAuthenticate(bool bSuccess)
    {
		// Stored on failure too, so it reflects the latest attempt.
		m_bLoginSuccess	= bSuccess;
        Debug.Log("*** HandleAuthenticate: success = " + bSuccess);
		if ( bSuccess )
		{
	        PlayGamesPlatform.Instance.LoadAchievements(HandleAchievementsLoaded);
		}
    }

    static void HandleFriendsLoaded(bool bSuccess)
    {

    }

    static void HandleReadeboardLoaded(IScore[] score)
    {
    	
    }
	static void HandleAchievementsLoaded(IAchievement[] achievements)
	{
	    Debug.Log("*** HandleAchievementsLoaded");
	    if (achievements.Length > 0)
	    {
	 
	        foreach (IAchievement achievement in achievements)
	        {
 	            Debug.LogError("*   achievement id = " + achievement.id);
	            Debug.LogError("*   achievement percent = " + achievement.percentCompleted);
	        }
	    }

	}
 
	static void HandleAchievementsDescription(IAchievementDescription[] achievementDescription)
	{
	}

    static void HandleProgressReported(bool bSuccess)
    {
 
    }
    static void HandleScoreRepored(bool bSuccess)
    {
 
    }
}
//=================================================================================
