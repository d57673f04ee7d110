/// <summary>
/// A result HLState sends in R_HOMERUN_SCORE, which the answer reads back as E_HOMERUN_HIT_RESULT: a strike
/// is the value whose answer shows the strike banner (HLSceneUI.ShowCommonStateEffect(3)).
/// </summary>
public enum HDLS_HITMODE_RESULT
{
	eHITMODE_STRIKE = E_HOMERUN_HIT_RESULT.eHHR_OUT,
}
