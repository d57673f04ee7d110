/*
 * Builds the daily check-in reward popup for a month. It spawns one toggle element per gift entry
 * into a grid and checks the entries up to the current day count. It also fills a detail popup for
 * today's reward, which stays hidden until OpenItemPopup shows it.
 */
using UnityEngine;

public class DailyCheckPopup : MonoBehaviour 
{
	// -------------------------------------------------------------------------
    [SerializeField] GameObject 	DailyCheck_Element;
    [SerializeField] UIGrid 		DailyCheck_Grid;
    [SerializeField] UILabel 		DailyCheck_Title;
    [SerializeField] GameObject 	DailyCheck_ItemPopup;
    [SerializeField] UITexture 		ItemPopup_Icon;
    [SerializeField] UILabel 		ItemPopup_Day;
    [SerializeField] UILabel 		ItemPopup_Name;
	// -------------------------------------------------------------------------
	public void InitDailyCheckPopup( byte month, byte count )
	{
		BDailyGiftTBL table = GlobalData.GetTable( TBL_NAME.eTN_DAILY_GIFT_TBL ) as BDailyGiftTBL;
		BItemTBL item_table = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
		ItemInfo iteminfo = null;

		BDailyGiftData[] info = null;
		// If the month has no gift list, it logs and destroys the whole popup, so nothing is
		// shown.
		if( table.FindFromTBL( month, out info ) == false )
		{
			Debug.LogError( "Failed Find Item : " + month );
			Destroy( this.gameObject );
			return;
		}
		
		ItemPopup_Day.text = string.Format( "{0}일차", count );

		for( int i = 0; i < info.Length; ++i )
		{
			GameObject obj = Instantiate( DailyCheck_Element ) as GameObject;

			// An entry whose item id is not found is dropped, but i still advances, so day
			// numbering and checking keep following the table's order.
			if( item_table.FindFromTBL( (uint)info[i].m_UID, out iteminfo ) == false )
			{
				Destroy( obj );
				continue;
			}

			obj.GetComponent<UIToggle>().optionCanBeNone = true;
			// The first count entries are checked; with count 3, entries 0, 1 and 2 are on and the
			// rest are off.
			if( (i + 1) <= count )
			{
				obj.GetComponent<UIToggle>().value = true;
			}
			else
			{
				obj.GetComponent<UIToggle>().value = false;
			}

			Transform find;
			if( (find = obj.transform.FindChild( "DailyCheck_Element_Day" )) != null )
				find.GetComponent<UILabel>().text = info[i].m_count.ToString();

			if( (find = obj.transform.FindChild( "DailyCheck_Element_Value" )) != null )
			{
				// Points and cash are shown as "+N", other items as "xN".
				if( iteminfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT || iteminfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH )
					find.GetComponent<UILabel>().text = string.Format( "+{0}", info[i].m_ItemCount );
				else
					find.GetComponent<UILabel>().text = string.Format( "x{0}", info[i].m_ItemCount );
			}

			if( (find = obj.transform.FindChild( "DailyCheck_Element_Icon" )) != null )
			{
				string iconPath = "Texture/" + iteminfo.ItemIcon;
				// The bundle name comes from the icon's file name; for example, ItemIcon
				// "Icon/gold" gives the path "Texture/Icon/gold" and the bundle
				// "AssetBundle_Texture_Icon_gold".
				Texture2D texture = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName( iconPath ) , iconPath, true ) as Texture2D;
				if( texture != null ) find.GetComponent<UITexture>().mainTexture = texture;
			}

			// Today's entry fills the detail popup; if count is 0, beyond the list, or its item
			// was not found, the popup keeps its prefab content.
			if( (i + 1) == count )
			{
				string iconPath = "Texture/" + iteminfo.ItemIcon;
				Texture2D texture = AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_Texture_Icon_" + System.IO.Path.GetFileName( iconPath ) , iconPath, true ) as Texture2D;
				ItemPopup_Icon.mainTexture = texture;
				if( iteminfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT || iteminfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH )
					ItemPopup_Name.text = string.Format( "{0} +{1}", iteminfo.ItemName, info[i].m_ItemCount );
				else
					ItemPopup_Name.text = string.Format( "{0} x{1}", iteminfo.ItemName, info[i].m_ItemCount );
			}

			obj.transform.localPosition = DailyCheck_Grid.transform.localPosition;
			obj.transform.parent = DailyCheck_Grid.transform;
			// The scale is reset after reparenting, and repositionNow asks the grid to lay the
			// elements out again.
			obj.transform.localScale = Vector3.one;
			DailyCheck_Grid.repositionNow = true;
		}
		DailyCheck_ItemPopup.SetActive( false );
	}

	public void OpenItemPopup()
	{
		DailyCheck_ItemPopup.SetActive( true );
	}

	public void CloseDailyCheckPopup()
	{
		Destroy( this.gameObject );
	}
}
