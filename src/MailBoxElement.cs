/*
 * Sends a mail row's toggle state and UID to the manager, turns the toggle back off if the manager
 * returns false, then plays a select sound.
 */
using UnityEngine;

public class MailBoxElement : MonoBehaviour
{
	[SerializeField]
	private MailboxSceneManager m_Manager;

	public int m_nMailIndex;

	public uint m_nMailUID;

	public void OnToggleButton(UIToggle toggleButton)
	{
		if (!this.m_Manager.Button_ClickMailList(this.m_nMailUID, toggleButton.value))
		{
			toggleButton.value = false;
		}
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
	}
}
