/*
 * Shows the end-of-game results. SetData writes the best score, score, distance, homeruns, combo
 * and gold into labels. Each button plays a confirm sound and hides the window first. The buttons
 * then open batter selection, restart the game or load the HitMain scene.
 */
using UnityEngine;

public class HLResultUI : MonoBehaviour{
	public HLSceneManager m_Mgr;
	
	[SerializeField] private UILabel uiLabelBestScore;
	[SerializeField] private UILabel uiLabelScore;
	[SerializeField] private UILabel uiLabelDistance;
	[SerializeField] private UILabel uiLabelHomerun;
	[SerializeField] private UILabel uiLabelCombo;
	[SerializeField] private UILabel uiLabelObstainGold;	
	
	
	
	public void Initialize(HLSceneManager mgr){
		m_Mgr = mgr;
		this.gameObject.SetActive( false );
	}
	
	
	public void ShowWindow( bool bShow ){
		
		this.gameObject.SetActive( bShow );

	}

	
	
	
	
	/// <summary>
	/// SetData only fills the labels. The window stays hidden until ShowWindow(true) is called.
	/// </summary>
	public void SetData( int nBest , int nScore , int nDist , int nHR , int nCombo , int nGold){
		
		uiLabelBestScore.text = Utility.BuildMoneyText( nBest );
		uiLabelScore.text = Utility.BuildMoneyText( nScore );
		uiLabelDistance.text = Utility.BuildMoneyText( nDist );
		uiLabelHomerun.text	= Utility.BuildMoneyText( nHR );
		uiLabelCombo.text = Utility.BuildMoneyText( nCombo );
		uiLabelObstainGold.text = Utility.BuildMoneyText( nGold );
		
		
	}
	
	
	public void OnClickSelectBatter(){
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		
		ShowWindow(false);
		
		//타자선택창에 들어감
		m_Mgr.InitializeInfo();
		m_Mgr.m_SceneUI.SelectBatterUI.Initialize(m_Mgr);
		m_Mgr.m_SceneUI.SelectBatterUI.ShowWIndow(true);
	}
	
	public void OnClickRestart(){
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		
		ShowWindow(false);
		// Info is reset before StartGame(true), matching the pause menu's replay.
		m_Mgr.InitializeInfo();
		
		m_Mgr.StartGame(true);
	}
	
	public void OnClickOK(){
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		
		ShowWindow(false);
		GlobalData.GetLevelManager().PushScene(GameScene.HitMain , true );
	}
}
