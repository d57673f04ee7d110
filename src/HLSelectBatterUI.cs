/*
 * Runs the batter-selection window. It fills its items from the equipped batter slots. On OK it
 * reports the first enabled, checked item to the scene manager and starts the game.
 */
using UnityEngine;

public class HLSelectBatterUI : MonoBehaviour
{
	[SerializeField] HLSelectBatterItem[]	itemList;
	[SerializeField] UILabel				Label_Desc;

	public HLSceneManager					m_Mgr;

	/// <summary>
	/// Only slots that hold a card fill their item; the others keep their prefab state. The grid is
	/// repositioned after each item that is filled.
	/// </summary>
	public void Initialize( HLSceneManager mgr )
	{
		m_Mgr = mgr;

		GameObject goGrid = GameObject.Find("Grid");

		UIGrid grid = null;
		if( null != goGrid )		grid = goGrid.GetComponent<UIGrid>();

		uint[] pStarting;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList( out pStarting );

		for (int i = 0; i < itemList.Length; i ++)
		{
			PlayerCard player = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i );
			if( player != null )
			{
				if( i == 0 )	itemList[i].uiToggle.IsCreateNoCallFunction = true;
				itemList[i].Initialize( i, player );
				if( null != grid )		grid.Reposition();
			}
		}
	}

	public void ShowWIndow( bool bShow )
	{
		gameObject.SetActive( bShow );
	}

	#region NGUI_BUTTON_EVENT_FUNCTION
	/// <summary>
	/// Leaves the hitting scene for the main menu scene.
	/// </summary>
	public void OnClickMainMenu()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
		ShowWIndow( false );
		GlobalData.GetLevelManager().PushScene( GameScene.MainMenuScene, true );
	}

	public void OnClickSelectOK()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_OK );
		ShowWIndow( false );

		// Disabled toggles are skipped and the first checked item wins. StartGame(true) still runs
		// when nothing is checked, with no selection sent.
		for( int i = 0 ; i < itemList.Length ; i ++ )
		{
			if( !itemList[i].uiToggle.enabled ) continue;

			if( itemList[i].uiToggle.value )
			{
				m_Mgr.SetSelectBatterIndex( i, itemList[i].GetCardUID() );
				break;
			}
		}

		m_Mgr.StartGame( true );
	}
	#endregion

}
