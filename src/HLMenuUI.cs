/*
 * Works as a pause menu. Showing it freezes time and marks the manager paused. Its buttons resume
 * play, restart, open batter selection or load the main menu.
 */
using UnityEngine;

public class HLMenuUI : MonoBehaviour{
	private HLSceneManager m_Mgr;



	public void Initialize(HLSceneManager mgr){
		m_Mgr = mgr;				
	}
	
	public void ShowWindow( bool bShow ){
		
		// Hiding sets timeScale to 1.25, not 1. Each button hides the menu before acting, so a
		// replay or batter selection starts at that speed.
		Time.timeScale = bShow ? 0.0f : 1.25f;
		
		// Only OnClickClose clears m_bPause. The other buttons hide the menu without changing it.
		if( bShow )
			m_Mgr.m_bPause = true;
		
		this.gameObject.SetActive( bShow );
		
	}
	
	
	
	public void OnClickClose(){
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
		m_Mgr.m_bPause = false;
		ShowWindow( false );
	}
	
	public void OnClickSelectBatter(){
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		ShowWindow( false );
		
		m_Mgr.InitializeInfo();
		m_Mgr.m_SceneUI.SelectBatterUI.Initialize(m_Mgr);
		m_Mgr.m_SceneUI.SelectBatterUI.ShowWIndow(true);
	}
	
	public void OnClickRePlay(){
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
        ShowWindow(false);
		m_Mgr.InitializeInfo();
		m_Mgr.StartGame(true);
	}
	
	public void OnClickMainMenu(){
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
        ShowWindow(false);
		GlobalData.GetLevelManager().PushScene(GameScene.MainMenuScene, true);
	}
}
