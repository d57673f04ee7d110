/*
 * Popup that shows the in-game tutorial reward. Initialize stores the calling scene, sets the
 * message and reads the reward item UID from the game common table. It then fills the item name
 * and, when the bundle texture loads, the icon. OnClickOK hides the popup and starts the team
 * management guide on the stored scene.
 */
using UnityEngine;

public class TutorialRewardpopup : MonoBehaviour 
{
	private MonoBehaviourExtend m_scene;
	
	[SerializeField] private UITexture uiTexItem;
	[SerializeField] private UILabel uiLabeItem;
	[SerializeField] private UILabel uiLabeText;
	
	public void Initialize( MonoBehaviourExtend scene )
	{
		m_scene = scene;
		uiLabeText.text = BCommonStringTBL.GetStringG(230074);
		
		BGameCommonTBL cGameCommonTbl = GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		uint reward = cGameCommonTbl.GetGameCommonDataUINT( GAMECOMMON_DATA.eGCOM_INGAME_TUTORIAL_REWARD_UID );
		
		// 아이템 넣기
		BItemTBL cItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		
		ItemInfo itemInfo;
		// If the UID is not in the item table, the icon and name keep the prefab's content.
		if( cItemTBL.FindFromTBL( reward, out itemInfo ) )
		{	
			string icon		= "Texture/" + itemInfo.ItemIcon;
			
			// The bundle name uses only the icon's file name, so an icon "Texture/a/b" loads from
			// "AssetBundle_Texture_Icon_b".
			Texture2D	texIcon = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName(icon), icon) as Texture2D; 
			if (texIcon != null)
			{
				uiTexItem.mainTexture = texIcon;
			}
			
			uiLabeItem.text   = itemInfo.ItemName;	
		}
	}
	
	
	public void OnClickOK()
	{
		// 닫고
		gameObject.SetActive(false);
		// 튜토리얼 시작.
		MainMenuScene newScene = (MainMenuScene)m_scene;
		// Initialize must receive a MainMenuScene: the explicit cast throws for any other type and
		// yields null only for a null scene.
		if (null != newScene)
		{
			newScene.OnTutorialTeamManagementGuide();
		}
	}
}
