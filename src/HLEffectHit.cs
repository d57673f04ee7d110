/*
 * Shows a popup for a hit that is not a homerun, with its distance and score. Initialize stores
 * the scene manager and starts the popup hidden. SetData fills the labels and clears the scene
 * UI's homerun flag. ShowWIndow switches visibility, and only a call with bAutoClose arms the
 * timer that Update uses to hide the popup after 1.5 seconds.
 */
using UnityEngine;

public class HLEffectHit : MonoBehaviour{
	
	[SerializeField] private UILabel			uiLabelDist;
	[SerializeField] private UILabel			uiLabelScore;

	public HLSceneManager			m_Mgr;

	private bool m_bShow;
	private float m_fTick;



	void Update(){
		if( m_bShow ){
			// Multiplying by timeScale keeps the countdown still while the pause menu holds
			// timeScale at 0.
			m_fTick += ( Time.deltaTime * Time.timeScale );
			if( m_fTick > 1.5f ){
				m_fTick = 0;
				ShowWIndow( false , false );
			}
		}
	}
	
	
	
	
	public void Initialize(HLSceneManager mgr){
		this.m_Mgr = mgr;
		this.gameObject.SetActive( false );
	}





	public void SetData(int nDist , int nScore, int nZone){
		
		m_Mgr.m_SceneUI.IsHomerun = false;


		uiLabelDist.text	= Utility.BuildMoneyText( nDist ) + " M";
		uiLabelScore.text	= "+ " + Utility.BuildMoneyText(nScore);

		BBattingRuleTBL battingRuleTbl = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGRULE_TBL ) as BBattingRuleTBL;
		BBattingRule rule = battingRuleTbl.FindFromTBL();
		// Zone text is added only when the distance reaches the rule's in-field distance and the
		// zone ID exists in the table. For example, a zone named C with bonus 1.5 turns the score
		// text 300 into "+ 300 (C X 1.5)".
		if( nDist >= rule.nInFieldDist ){
			
			BBattingZoneTBL battingZoneTbl = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGZONE_TBL ) as BBattingZoneTBL;
			
			BBattingZone zone ;
			if( battingZoneTbl.FindFromTBL( nZone , out zone ) ){
				uiLabelScore.text += string.Format( " ({0} X {1})" , zone.szName, zone.fBonus );
			}
		}


	}




	public void ShowWIndow( bool bShow , bool bAutoClose = false ){
		
		// Only an auto-close call changes m_bShow, while every call restarts the 1.5-second count.
		if( bAutoClose )
			m_bShow = bShow;
		
		m_fTick = 0.0f;
		
		this.gameObject.SetActive( bShow );

	}



}
