/*
 * Promotion intro scene: on Start it registers itself and the UI camera globally, and its buttons
 * push either the main menu or the promotion create scene.
 */
using UnityEngine;

public class PromotionIntroScene : MonoBehaviourExtend {
	void Start () {
		GlobalData.g_LODObject	= GameObject.Find( "UI Camera" );
		GlobalData.SetGameManager(this);
	}

	// 클래스 타입 반환
	public override int GetClassType()
	{
		return 67;
	}

	// 뒤로가기
	public void OnClickBack()
	{
		GlobalData.GetLevelManager().PushScene( GameScene.MainMenuScene, false );
	}

	// 다음으로
	public void OnClickNext()
	{
		GlobalData.GetLevelManager().PushScene( GameScene.PromotionCreateScene, true );
	}
}
