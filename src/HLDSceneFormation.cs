/*
 * Lets the player pick a defensive shift. ShowWindow records the current shift id and fills the
 * labels, OnChangeFormation stores the id of the chosen toggle, and OnClickOK applies it to the
 * defense team and updates the pitcher UI label. Ids come from object names, and display names
 * come from the formation data table.
 */
using UnityEngine;
using System;

public class HLDSceneFormation : MonoBehaviour 
{
	public HDLSceneManager m_Mgr;

	[SerializeField] UILabel uiLabelCurrFormation;
	[SerializeField] UILabel uiLabelNextFormation;
	[SerializeField] UILabel[] uiLabelFormation;

	/// <summary>
	/// The shift id that OK will apply; it is set on open and on each toggle change.
	/// </summary>
	private UInt32 nFormationUID;

	public void ShowWindow(bool bShow)
	{
		if (bShow)
		{
			nFormationUID = m_Mgr.m_AIPlayerManager.m_DefenseTeam.GetDefenseShiftID();
			uiLabelCurrFormation.text = _GetFormationName( m_Mgr.m_AIPlayerManager.m_DefenseTeam.GetDefenseShiftID() );
			for (int i = 0; i < uiLabelFormation.Length; i++)
			{
				// Each option label takes its name from its parent object's name.
				uiLabelFormation[i].text = _GetFormationName( _GetFormationType( uiLabelFormation[i].transform.parent.name ) );
			}
		}
		gameObject.SetActive (bShow);
	}

	public void OnClickClose()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		ShowWindow (false);		
	}

	public void OnClickOK()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		// Applies the id from the last toggle change. If no toggle was changed since the window
		// opened, the field holds the shift that was current when it opened.
		m_Mgr.m_AIPlayerManager.m_DefenseTeam.ChangeDefenseShift (nFormationUID);
		m_Mgr.m_SceneUI.PitcherUI.uiLabelFormation.text = _GetFormationName (m_Mgr.m_AIPlayerManager.m_DefenseTeam.GetDefenseShiftID ());
		ShowWindow (false);
	}

	public void OnChangeFormation(UIToggle uiToggle)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		nFormationUID = _GetFormationType (uiToggle.name);
		uiLabelNextFormation.text = _GetFormationName (nFormationUID);
	}

	private UInt32 _GetFormationType(string szName)
	{
		// The number after the last underscore is added to 400000, so "Shift_3" gives 400003; a
		// name whose last part is not an integer makes int.Parse throw.
		string[] szTok = szName.Split('_');

		return (UInt32)(400000 + int.Parse (szTok [szTok.Length - 1]) );
	}

	private String _GetFormationName(UInt32 nFormIndex)
	{
		FormationData pData;
		if( GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(nFormIndex, out pData) )
		{
			return pData.m_Name;
		}
		// Unknown ids show as an empty label.
		return string.Empty;
	}
}
