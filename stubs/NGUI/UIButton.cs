// Stands in for the NGUI UI kit (customised 3.x): UIButtonColor (tints its target by state) and UIButton (runs onClick).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;

	protected State mState = State.Normal;
	protected Color mDefaultColor, mStartingColor;
	protected UIWidget mWidget;
	bool mInitDone;

	public Color defaultColor
	{
		get { Init(); return mDefaultColor; }
		set { Init(); mDefaultColor = value; if (mState == State.Normal) Apply(); }
	}

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	public void ResetDefaultColor() { defaultColor = mStartingColor; }

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		mDefaultColor = mStartingColor = mWidget != null ? mWidget.color : Color.white;
	}

	protected virtual void Awake() { Init(); }
	protected virtual void OnEnable() { SetState(isEnabled ? State.Normal : State.Disabled, true); }
	protected virtual void OnDisable() { if (mInitDone) SetState(State.Normal, true); }

	/// <summary>
	/// In this stub the instant flag is ignored and the color is set at once, whereas NGUI's
	/// UIButtonColor fades to it over its duration unless instant is true.
	/// </summary>
	public virtual void SetState(State s, bool instant)
	{
		Init();
		mState = s;
		Apply();
	}

	void Apply()
	{
		if (mWidget == null) return;
		mWidget.color = mState == State.Hover ? hover : mState == State.Pressed ? pressed : mState == State.Disabled ? disabledColor : mDefaultColor;
	}

	protected virtual void OnHover(bool isOver) { if (isEnabled) SetState(isOver ? State.Hover : State.Normal, false); }
	protected virtual void OnPress(bool isPressed) { if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false); }
}

public class UIButton : UIButtonColor
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// A button takes clicks while it is enabled and its collider (if any) is on.
	public override bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return enabled && (c == null || c.enabled); }
		set
		{
			if (isEnabled == value) return;
			Collider c = GetComponent<Collider>();
			if (c != null) { c.enabled = value; SetState(value ? State.Normal : State.Disabled, false); }
			else enabled = value;
		}
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}
