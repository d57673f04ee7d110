/*
 * Keeps two arrow objects found by name in the scene and the last item index the caller passes to
 * AttachUI.
 */
using UnityEngine;

public class FunctionScrollArrow : MonoBehaviour {
	private GameObject m_ArrowUp;
	private GameObject m_ArrowDown;
	private int m_nLastIndex;
	
	public void AttachUI(GameObject scroll, int lastitemIndex)
	{
		m_ArrowUp = GameObject.Find("14K_Eff_Arrow_Up");
		m_ArrowDown = GameObject.Find("14K_Eff_Arrow_Down");
		m_nLastIndex = lastitemIndex;
	}
	void Update () {
	}
}
