/*
 * Shows the press-key screen: it registers with the level manager, labels the version, keeps the
 * screen awake, and on a mouse-button release moves on.
 */
using UnityEngine;

public class PressKeyScene : MonoBehaviourExtend
{
	s_LevelManager		LEVEL_MANAGER;

	void Start () 
	{
		GameObject levelManager = GameObject.Find("LevelManager");

		// If no LevelManager exists, LEVEL_MANAGER stays null and MoveMainMenu fails on the first
		// release.
		if( levelManager  )
		{
			LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene( GameScene.LogoScene );
		}

		GameObject.Find("Label_VersionName").GetComponent<UILabel>().text = "version " +HiveModuleDelegate.getVersion();
		HiveModuleDelegate.PromotionShow("fullBanner",false);

		GlobalData.g_PreLoading = true;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Update () 
	{
		if( Input.GetMouseButtonUp( 0 ) )
		{
			MoveMainMenu();
		}
	}

	public override int GetClassType( )
	{
		return (int)CLASS_TYPE.eCT_PRESS_KEY;
	}

	void MoveMainMenu()
	{
		// A team UID of 0 means no team yet, so the team creation scene comes first.
		if( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID == 0 )
		{
			LEVEL_MANAGER.PushScene( GameScene.TeamCreateScene, false );
		}
		else
		{
			LEVEL_MANAGER.PushScene( GameScene.MainMenuScene, true );
		}
	}
}
