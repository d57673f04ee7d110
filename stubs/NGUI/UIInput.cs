// Stands in for the NGUI UI kit (customised 3.x): UIInput, an editable text field whose text is shown on a label.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (mValue == v) return;
			mValue = v;
			if (label != null) label.text = v;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}

	public string text { get { return value; } set { this.value = value; } }
}
