// Stands in for the NGUI UI kit (customised 3.x): UIToggle, a checkbox or (with a group) a radio button, with the game's Reset/activeGameObject/IsCreateNoCallFunction/IsResetSelect.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public UIWidget activeSprite;
	public GameObject activeGameObject;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	// When set, the first state applied at Start does not call onChange.
	public bool IsCreateNoCallFunction = false;
	// True after Reset() cleared the toggle, until it is switched on again.
	public bool IsResetSelect = false;

	bool mIsActive = true;
	bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value, true);
		}
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		bool on = startsActive;
		mIsActive = !on;
		mStarted = true;
		if (on) Set(true, !IsCreateNoCallFunction);
		else { mIsActive = false; Show(false); }
	}

	void OnClick() { if (enabled) value = !value; }

	// The game's addition: switch off without group or optionCanBeNone checks and without onChange.
	public void Reset()
	{
		if (!mStarted) startsActive = false;
		mIsActive = false;
		IsResetSelect = true;
		Show(false);
	}

	void Show(bool on)
	{
		if (activeSprite != null) activeSprite.alpha = on ? 1f : 0f;
		if (activeGameObject != null) activeGameObject.SetActive(on);
	}

	public void Set(bool state, bool notify)
	{
		if (!mStarted) { startsActive = state; return; }
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			for (int i = 0, n = list.Count; i < list.Count; )
			{
				UIToggle t = list[i];
				if (t != this && t != null && t.group == group) t.Set(false, true);
				if (list.Count != n) { n = list.Count; i = 0; } else ++i;
			}
		}
		mIsActive = state;
		if (state) IsResetSelect = false;
		Show(state);
		if (notify && current == null)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}
}
