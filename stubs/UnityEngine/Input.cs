// Stand-in for the Unity engine (UnityEngine.Input, Touch): the device's touch screen and keys, as the Player types them
// (Tap, PressKey); the mouse and the one touch stay at the origin. Each press is down for one frame and up the next.
using System;
using System.Collections.Generic;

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
		static bool s_tap, s_held, s_down, s_up;
		static readonly List<KeyCode> s_pressed = new List<KeyCode>(), s_keysHeld = new List<KeyCode>(), s_keysUp = new List<KeyCode>();

		public static Vector3 mousePosition => Vector3.zero;
		public static int touchCount => s_held || s_up ? 1 : 0;
		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.", nameof(index));
			return new Touch { fingerId = 0, position = Vector2.zero, phase = s_held ? TouchPhase.Began : TouchPhase.Ended };
		}
		public static bool GetMouseButton(int button) => button == 0 && s_held;
		public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_up;
		public static bool GetKey(KeyCode key) => s_keysHeld.Contains(key);
		public static bool GetKeyDown(KeyCode key) => s_keysHeld.Contains(key);
		public static bool GetKeyUp(KeyCode key) => s_keysUp.Contains(key);
		public static float GetAxis(string axisName) => 0f;

		// ---- host API (not Unity's), used by stubs/Player: a touch or key asked for goes down in the next frame.
		public static void Tap() => s_tap = true;
		public static void PressKey(KeyCode key) => s_pressed.Add(key);

		// Called before each frame: what was down last frame comes up, what was asked for goes down.
		public static void BeginFrame()
		{
			s_up = s_held; s_down = s_held = s_tap; s_tap = false;
			s_keysUp.Clear(); s_keysUp.AddRange(s_keysHeld);
			s_keysHeld.Clear(); s_keysHeld.AddRange(s_pressed); s_pressed.Clear();
		}
	}
}
