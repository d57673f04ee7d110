/*
 * Shows the homerun popup and sets the scene UI's homerun flag. The labels show distance, total
 * score, a combo line and, past the in-field distance, the zone bonus and a zone-scaled score.
 * Initialize stores the manager and hides the popup. ShowWIndow and the Update timer hide the
 * popup after 1.5 seconds on the same rules as the plain hit popup.
 */
using UnityEngine;

public class HLEffectHomerun : MonoBehaviour{
	
	[SerializeField] private UILabel			uiLabelDist;
	[SerializeField] private UILabel			uiLabelScore;
	[SerializeField] private UILabel			uiLabelBonus;
	
	[SerializeField] private UILabel			uiLabelComboText;
	[SerializeField] private UILabel			uiLabelCombo;
	
	[SerializeField] private UILabel			uiLabelTotal;
	

	
	
	public HLSceneManager			m_Mgr;
	
	private bool m_bShow;
	private float m_fTick;
	
	
	
	void Update(){
		if( m_bShow ){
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

	
	public void SetData(int nDist, int nZone, int nCombo, int nTotalScore){
		
		m_Mgr.m_SceneUI.IsHomerun = true;
		
		
		uiLabelDist.text		= Utility.BuildMoneyText( nDist ) + " M";

		uiLabelTotal.text	= Utility.BuildMoneyText(nTotalScore);

		
		// Each combo after the first adds 50 on the label, so a combo of 3 gives (3-1)*50 = 100,
		// and a combo of 1 or 0 gives 0. This value is only displayed here, because the total
		// arrives already computed in nTotalScore.
		int nComboBonus = nCombo > 1 ? ( nCombo - 1 ) * 50 : 0;
		uiLabelComboText.text	= Utility.BuildMoneyText(nCombo) + " COMBO";
		uiLabelCombo.text	= "+ " + Utility.BuildMoneyText(nComboBonus);
		
		
		BBattingRuleTBL battingRuleTbl = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGRULE_TBL ) as BBattingRuleTBL;
		BBattingRule rule = battingRuleTbl.FindFromTBL();
		// The bonus and score labels are written only past the in-field distance with a known
		// zone. Otherwise they keep their earlier text.
		if( nDist >= rule.nInFieldDist ){
			
			BBattingZoneTBL battingZoneTbl = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGZONE_TBL ) as BBattingZoneTBL;
			
			BBattingZone zone ;
			if( battingZoneTbl.FindFromTBL( nZone , out zone ) ){
				uiLabelBonus.text = "+ " + Utility.BuildMoneyText(zone.nHomerunBonus);
				
				// The cast truncates, so 123 M in a zone with bonus 1.5 gives 184.5, shown as 184.
				int nScore = (int)( (float)nDist * zone.fBonus ) ;
				uiLabelScore.text = "+ " + Utility.BuildMoneyText( nScore );
				uiLabelScore.text += string.Format( " ({0} X {1})" , zone.szName, zone.fBonus );
			}
		}
		
		
	}

	
	
	
	public void ShowWIndow( bool bShow , bool bAutoClose = false ){
		
		if( bAutoClose )
			m_bShow = bShow;
		
		m_fTick = 0.0f;
		
		this.gameObject.SetActive( bShow );
		
	}
}
