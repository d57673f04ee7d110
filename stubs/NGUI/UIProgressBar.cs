// Stands in for the NGUI UI kit (customised 3.x): UIProgressBar and UISlider, a 0..1 value shown by a foreground widget.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			ForceUpdate();
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	// A filled sprite shows the value as its fill amount; any other widget as its alpha.
	public void ForceUpdate()
	{
		UIBasicSprite s = foregroundWidget as UIBasicSprite;
		if (s != null) s.fillAmount = value;
		else if (foregroundWidget != null) foregroundWidget.alpha = value > 0.001f ? 1f : 0f;
	}

	protected virtual void Start() { ForceUpdate(); }
}

public class UISlider : UIProgressBar
{
}
