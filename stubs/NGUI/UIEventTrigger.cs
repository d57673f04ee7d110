// Stands in for the NGUI UI kit (customised 3.x): UIEventTrigger, which runs EventDelegate lists on an object's UI events.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;

	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void Run(List<EventDelegate> list)
	{
		if (current != null || !enabled) return;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = null; }
	}

	void OnPress(bool pressed) { Run(pressed ? onPress : onRelease); }
}
