// Stand-in for the Unity engine (UnityEngine.Input, Touch): a headless device with no touches, no keys and the mouse at the origin.
using System;

namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition => Vector3.zero;
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.", nameof(index));
		public static bool GetMouseButton(int button) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
		public static float GetAxis(string axisName) => 0f;
	}
}
