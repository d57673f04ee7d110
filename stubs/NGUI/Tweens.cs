// Stands in for the NGUI UI kit (customised 3.x): the Tween* components, each easing one value of its object from 'from' to 'to'.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f, bool isFinished) { transform.localRotation = Quaternion.Euler(from * (1f - f) + to * f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = from * (1f - f) + to * f; }
}

// Alpha of the widget or panel on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float f, bool isFinished)
	{
		float a = from + (to - from) * f;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) { w.alpha = a; return; }
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.alpha = a;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void OnUpdate(float f, bool isFinished)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = from * (1f - f) + to * f;
	}
}

// Field of view of the camera on the same object.
public class TweenFOV : UITweener
{
	public float from = 45f, to = 45f;
	protected override void OnUpdate(float f, bool isFinished)
	{
		Camera c = GetComponent<Camera>();
		if (c != null) c.fieldOfView = from + (to - from) * f;
	}
}
