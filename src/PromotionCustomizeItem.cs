/*
 * A clickable customization entry. On click it plays the select sound and tells the scene UI to
 * select its m_eType category.
 */
using UnityEngine;

public class PromotionCustomizeItem : MonoBehaviour
{
	public PromotionCreateScene m_Scene;
	
	public uint 					m_nPartsUID;
	public int						m_nIndex;
	public E_PROMOTION_SET_LIST 	m_eType = E_PROMOTION_SET_LIST.TOTAL;
	public E_PROMOTION_PARTS		m_ePartsType = E_PROMOTION_PARTS.TOTAL;
	
	public void OnClickItem()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );
		
		m_Scene.m_SceneUI.SelectItem(m_eType);
	}
}
