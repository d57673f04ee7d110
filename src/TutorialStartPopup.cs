/*
 * Runs the tutorial start popup. Closing it opens a confirmation popup whose buttons call back
 * into this component by method name. Start launches a practice match with tutorial data, and
 * cancel records the tutorial as finished on both server and client.
 */
using UnityEngine;

public class TutorialStartPopup : MonoBehaviour
{
	public MainMenuScene m_Scene;

	[SerializeField]
    private UILabel uiLabelText;
	[SerializeField]
	private UILabel uiLabelWarning;

	void Start () {
	}

	public void OnClickClose()
	{
		this.gameObject.SetActive(false);
		GameUI.ActiveOKCancelPopup(true , string.Empty , BCommonStringTBL.GetStringG(230066) , this , "OnClickStart" , "OnClickCancel" , BCommonStringTBL.GetStringG(230069) , BCommonStringTBL.GetStringG(230070) , false , false );
	}

	public void OnClickStart()
	{
		this.gameObject.SetActive(false);
		// Tutorial data is set before StartGame so the match begins with it.
		m_Scene.PracticeMatch.SetTutorialData();
		m_Scene.PracticeMatch.StartGame(false);
	}

	public void OnClickCancel()
	{
		GameUI.ActiveOKCancelPopup(false , string.Empty , string.Empty , null , string.Empty , string.Empty , string.Empty , string.Empty , false , false );
		GlobalData.GetLevelManager().GetNetManager().Write.SerializeStart(PROTOCAL_TYPE.N_TUTORIAL_UPDATE);
		GlobalData.GetLevelManager().GetNetManager().Write.Serialize( System.Convert.ToByte(100) );//튜토리얼 최종 수료
		GlobalData.GetLevelManager().GetNetManager().Write.SerializeEnd();

		// The local status is set to the same value that was sent to the server.
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 100;
	}
}
