/*
 * Fills one inventory row from an item record and its info: icon, background shade alternating by
 * row index, name, description, remaining days or stack count, and the equipped marker.
 * SetItemStackCount later rewrites only the count label.
 */
using System;
using UnityEngine;

public class InvenElement : MonoBehaviour
{
	public InvenData m_Item;
	public ItemInfo m_ItemInfo;

	[SerializeField]
	private UITexture Inven_Element_Icon;

	[SerializeField]
	private UIToggle Inven_Element_BG;

	[SerializeField]
	private UILabel Inven_Element_Count;

	[SerializeField]
	private UILabel Inven_Element_Desc;

	[SerializeField]
	private UILabel Inven_Element_Name;

	[SerializeField]
	private GameObject Inven_Element_Equip;

	public void InitInvenData(InvenData _Item, ItemInfo _ItemInfo, Texture2D iconTexture, int nIndex)
	{
		this.m_Item = _Item;
		this.m_ItemInfo = _ItemInfo;
		this.Inven_Element_Icon.mainTexture = iconTexture;
		this.Inven_Element_BG.optionCanBeNone = true;
		// Even rows get alpha 0.05 and odd rows 0.392; every button state gets the same colour so
		// hover and press keep the row's shade.
		if (nIndex % 2 == 0)
		{
			this.Inven_Element_BG.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.05f);
			this.Inven_Element_BG.GetComponent<UIButton>().defaultColor = new Color(0f, 0f, 0f, 0.05f);
			this.Inven_Element_BG.GetComponent<UIButton>().hover = new Color(0f, 0f, 0f, 0.05f);
			this.Inven_Element_BG.GetComponent<UIButton>().pressed = new Color(0f, 0f, 0f, 0.05f);
		}
		else
		{
			this.Inven_Element_BG.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.392f);
			this.Inven_Element_BG.GetComponent<UIButton>().defaultColor = new Color(0f, 0f, 0f, 0.392f);
			this.Inven_Element_BG.GetComponent<UIButton>().hover = new Color(0f, 0f, 0f, 0.392f);
			this.Inven_Element_BG.GetComponent<UIButton>().pressed = new Color(0f, 0f, 0f, 0.392f);
		}
		this.Inven_Element_Name.text = _ItemInfo.ItemName;
		this.Inven_Element_Desc.text = Utility.GetLinePeedText(_ItemInfo.ItemDesc);
		if (!_ItemInfo.IsStacked)
		{
			// ItemExpire is an OLE Automation date; the cast truncates hours before the integer
			// division, so 30 hours left gives 30 / 24 + 1 = 2 days.
			TimeSpan timeSpan = DateTime.FromOADate(_Item.ItemExpire) - DateTime.Now;
			int num = (int)timeSpan.TotalHours / 24 + 1;
			string text = string.Format("{0}{1}", num.ToString(), BCommonStringTBL.GetStringG(220055u));
			this.Inven_Element_Count.text = text;
		}
		else
		{
			this.Inven_Element_Count.text = _Item.StackCount + BCommonStringTBL.GetStringG(220334u);
		}
		this.Inven_Element_Equip.SetActive(_Item.bEquip);
	}

	public void SetItemStackCount(int nStack)
	{
		// Uses the same suffix as the stacked branch of InitInvenData, so the label keeps its
		// format.
		this.Inven_Element_Count.text = nStack + BCommonStringTBL.GetStringG(220334u);
	}
}
