// Stands in for the NGUI UI kit (customised 3.x): SpringPanel, which eases a scrolled panel's content to a target position.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * RealTime.deltaTime));
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		NGUITools.MovePanel(transform, after - before);
		if (!enabled && onFinished != null) onFinished();
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
