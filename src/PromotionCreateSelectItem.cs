/*
 * A single row in the promotion selection list. Initialize gives it a category, a slot index, a
 * stored value and a label, or hides it. When its toggle turns on, OnChangeValue passes the row's
 * category, value and index to the scene UI, unless that choice is already selected. Rows are
 * reused, so each call to Initialize overwrites the previous setup.
 */
using UnityEngine;

public class PromotionCreateSelectItem : MonoBehaviour
{
	/********************************************************
	 *	Parent Scene
	********************************************************/
	public PromotionCreateScene m_Scene;
	
	/********************************************************
	 *	Variable
	********************************************************/
	[SerializeField] private UILabel uiLabelName;
	[SerializeField] private UISprite uiSprDisable;
	public UIToggle uiToggle;
	public UIDragScrollView uiDrag;
	private E_PROMOTION_SET_LIST m_eType;
	private int m_nIndex;
	/// <summary>
	/// This holds the value reported to the scene UI: the item UID cast to int, or the caller's
	/// nData, or 0 for the fixed-label item row.
	/// </summary>
	private int m_nData;
	/********************************************************
	 *	Property - Get
	********************************************************/
	public UIToggle toggle { get { return uiToggle; } }
	
	
	/********************************************************
	 *	Public - Unity
	********************************************************/
	void Start()
	{
		if(null != uiToggle)
			uiToggle.optionCanBeNone = true;
	}
	
	/********************************************************
	 *	Public - Get
	********************************************************/
	//	. Get Type
	public E_PROMOTION_SET_LIST type { get { return m_eType; } }
	//	. Get Index
	public int index { get { return m_nIndex; } }
	//	. Get Data
	public int data { get { return m_nData; } }
	
	//	. Initlalize
	public void Initialize( E_PROMOTION_SET_LIST eType, int nIndex, uint nItemUID = 0, int nData = 0, string szText = "", bool bEnable = true )
	{
		// The toggle is reset first because a reused row may still be on from its previous
		// category.
		uiToggle.Reset();
		m_eType = eType;
		m_nIndex = nIndex;

		// When bEnable is false, only the type and index are updated before the row is
		// deactivated, so the old label and data stay on the hidden row.
		if( bEnable )
		{
			// A nonzero nItemUID marks an item row, whose label comes from the item table. Zero
			// marks a text row, which uses nData and szText as given.
			if( 0 != nItemUID )
			{
				// For this UID the table lookup is skipped: data becomes 0 and a fixed label is
				// shown.
				if ( 99999999 == nItemUID )
				{
					m_nData = 0 ;
					uiLabelName.text = "장착 안함";
				}
				else
				{
					// UIDs above int.MaxValue wrap to negative values in this cast.
					m_nData = (int) nItemUID;
					
					BItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
					ItemInfo info;
					// If the lookup fails, the label is cleared, not left with the row's old text.
					if(null != tbl && tbl.FindFromTBL(nItemUID, out info))
						uiLabelName.text = info.ItemName;
					else
						uiLabelName.text = string.Empty;
					
					// This runs only inside the bEnable branch, so it always hides the disable
					// sprite.
					uiSprDisable.enabled = !bEnable;
				}
				
				// Only item rows touch the collider. Text rows leave it in whatever state an
				// earlier item setup left.
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				if( null != box )
					box.enabled = bEnable;
			}
			else
			{
				m_nData = nData;
				uiLabelName.text = szText;
			}
		}
		gameObject.SetActive(bEnable);
	}
	
	//	. On Change Value
	public void OnChangeValue()
	{
		// Toggle-off events are ignored. The sound and the update are skipped when the scene UI
		// already records this category, value and index.
		if( uiToggle.value && !m_Scene.m_SceneUI.IsAlreadySelect(m_eType, m_nData, m_nIndex))
		{
			GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_SELECT );
			m_Scene.m_SceneUI.SetChangeValue(m_eType, m_nData, m_nIndex);
		}
	}
}
