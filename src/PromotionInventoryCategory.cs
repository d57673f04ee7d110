/*
 * Category button: plays the select sound and tells the inventory scene UI to open its eType.
 */
using UnityEngine;

public class PromotionInventoryCategory : MonoBehaviour {
	public PromotionInventoryScene	m_Scene;
	public E_PROMOTION_SET_LIST		eType;

	public void	OnClickItem()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		m_Scene.m_SceneUI.SelectItem(eType);
	}
}
