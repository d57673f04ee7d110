/*
 * Fills one row of a team deck list from a TeamDeckDataElementList: deck name, a coloured
 * success/need count, a status label, the description popup's texts, and one buff entry in the
 * grid for each positive effect value. InitTeamDeck_ListElement rebuilds the row and can be called
 * again. CloseDescPopup plays the popup's scale and colour tweens backwards.
 */
using UnityEngine;

public class TeamDeck_ListElement : MonoBehaviour
{
	public int m_ListIndex;

	[SerializeField]
	private GameObject ListElement_Cur;

	[SerializeField]
	private UIGrid ListElement_Grid;

	[SerializeField]
	private UILabel ListElement_Name;

	[SerializeField]
	private UILabel ListElement_Value;

	[SerializeField]
	private UILabel ListElement_Condition;

	[SerializeField]
	private GameObject tween;

	[SerializeField]
	private UIButton Desc_Button;

	[SerializeField]
	private UILabel Desc_Condition;

	[SerializeField]
	private UILabel Desc_Name;

	[SerializeField]
	private GameObject TeamDeck_BuffElement;

	public void InitTeamDeck_ListElement(TeamDeckDataElementList data)
	{
		// Clearing first keeps buff entries from an earlier call from piling up in the grid.
		Utility.ClearGridList(ListElement_Grid);
		m_ListIndex = data.m_TeamDeckData.DisplayIndex;
		ListElement_Name.text = data.m_TeamDeckData.DeckName;
		// Colour tag put before the count: white when the deck is not able, blue when it is.
		string text = "[FFFFFF]";
		if (data.m_bAble)
		{
			text = "[197DFF]";
			// Checked in order: being the current deck wins over the inventory condition, which
			// wins over plain ability.
			if (data.m_bCurMyTeamDeck)
			{
				ListElement_Condition.text = "[52CC52]적용중";
			}
			else if (data.m_bInvenAbleTeamDeck)
			{
				ListElement_Condition.text = "[FFFFFF]조건 만족";
			}
			else if (data.m_bAble)
			{
				ListElement_Condition.text = "[197DFF]적용 가능";
			}
		}
		else
		{
			ListElement_Condition.text = string.Empty;
		}
		// For example, 3 successes of 5 needed on an able deck gives "[197DFF]3/5".
		ListElement_Value.text = string.Format("{0}{1}/{2}", text, data.m_successProgress.m_nSuccessCount, data.m_successProgress.m_nNeedCount);
		Desc_Name.text = data.m_TeamDeckData.DeckName;
		Desc_Condition.text = data.m_TeamDeckData.DeckDesc;
		ListElement_Cur.SetActive(data.m_bCurMyTeamDeck);
		// Position i names effect slot Effect[i], so this order must match the effect layout;
		// Effect needs at least 12 entries.
		string[] array = new string[12]
		{
			BCommonStringTBL.GetStringG(220008u),
			BCommonStringTBL.GetStringG(220009u),
			BCommonStringTBL.GetStringG(220010u),
			BCommonStringTBL.GetStringG(220011u),
			BCommonStringTBL.GetStringG(220012u),
			BCommonStringTBL.GetStringG(220003u),
			BCommonStringTBL.GetStringG(220004u),
			BCommonStringTBL.GetStringG(220005u),
			BCommonStringTBL.GetStringG(220006u),
			BCommonStringTBL.GetStringG(220007u),
			BCommonStringTBL.GetStringG(220948u),
			BCommonStringTBL.GetStringG(220949u)
		};
		tween.SetActive(true);
		for (int i = 0; i < 12; i++)
		{
			if (data.m_TeamDeckData.Effect[i] > 0)
			{
				GameObject gameObject = Object.Instantiate(TeamDeck_BuffElement) as GameObject;
				gameObject.transform.FindChild("BuffElement_Name").GetComponent<UILabel>().text = array[i];
				gameObject.transform.FindChild("BuffElement_Value").GetComponent<UILabel>().text = data.m_TeamDeckData.Effect[i].ToString();
				gameObject.transform.localPosition = ListElement_Grid.transform.localPosition;
				gameObject.transform.parent = ListElement_Grid.transform;
				gameObject.transform.localScale = Vector3.one;
				// Has the UIGrid lay out its children again to include the new entry.
				ListElement_Grid.repositionNow = true;
			}
		}
		tween.SetActive(false);
	}

	public void CloseDescPopup()
	{
		Debug.Log("CloseDescPopup");
		tween.GetComponent<TweenScale>().PlayReverse();
		tween.GetComponent<TweenColor>().PlayReverse();
	}
}
