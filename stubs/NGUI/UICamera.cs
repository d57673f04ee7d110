// Stands in for the NGUI UI kit (customised 3.x): UICamera, which sends UI events (OnPress, OnClick, OnDrag...) to the objects touched. The touched object is named by the caller (the Player's typed `tap NAME`, `drag`).
using System.Reflection;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static UICamera current;
	public static GameObject hoveredObject;
	public static GameObject pressedObject;

	void Awake() { if (current == null) current = this; }
	void OnDestroy() { if (current == this) current = null; }

	// Calls funcName (with obj, if any) on every script of go that has it, as the camera does for a touch.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		object[] args = obj == null ? null : new object[] { obj };
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo mi = mb != null ? EventDelegate.Find(mb.GetType(), funcName, args == null ? 0 : 1) : null;
			if (mi != null) EventDelegate.Invoke(mi, mb, args);
		}
	}

	// A tap: press, release and click on go.
	public static void Click(GameObject go)
	{
		hoveredObject = pressedObject = go;
		Notify(go, "OnPress", true);
		pressedObject = null;
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
	}

	// A finger's drag, frame by frame, as the camera sends it: pressed on go; moved by delta (in pixels) with the object
	// under the finger (the drag starts on the first move); released over the object last under it.
	static bool s_dragging;
	public static void Press(GameObject go)
	{
		hoveredObject = pressedObject = go;
		s_dragging = false;
		Notify(go, "OnPress", true);
	}

	public static void Move(Vector2 delta, GameObject over)
	{
		if (!s_dragging) { s_dragging = true; Notify(pressedObject, "OnDragStart", null); }
		hoveredObject = over;
		Notify(pressedObject, "OnDrag", delta);
	}

	public static void Release()
	{
		GameObject go = pressedObject;
		if (s_dragging) Notify(go, "OnDragEnd", null);
		s_dragging = false;
		pressedObject = null;
		Notify(go, "OnPress", false);
	}
}
