// Stand-in for the Unity engine (UnityEngine.Input, Touch): the device's touch screen and keys, as the Player types them
// (Tap, Finger, PressKey). A tap is at the origin; a finger (a drag) is down where the Player puts it, moves and comes up
// where it was last; the mouse follows the one touch. Each press is down for one frame and up the next.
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
		static bool s_tap, s_finger, s_held, s_down, s_up, s_moved;
		static Vector2 s_pos, s_to;
		static readonly List<KeyCode> s_pressed = new List<KeyCode>(), s_keysHeld = new List<KeyCode>(), s_keysUp = new List<KeyCode>();

		public static Vector3 mousePosition => s_pos;
		public static int touchCount => s_held || s_up ? 1 : 0;
		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.", nameof(index));
			return new Touch { fingerId = 0, position = s_pos, phase = s_down ? TouchPhase.Began : s_up ? TouchPhase.Ended : s_moved ? TouchPhase.Moved : TouchPhase.Stationary };
		}
		public static bool GetMouseButton(int button) => button == 0 && s_held;
		public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_up;
		public static bool GetKey(KeyCode key) => s_keysHeld.Contains(key);
		public static bool GetKeyDown(KeyCode key) => s_keysHeld.Contains(key);
		public static bool GetKeyUp(KeyCode key) => s_keysUp.Contains(key);
		public static float GetAxis(string axisName) => 0f;

		// ---- host API (not Unity's), used by stubs/Player: a touch or key asked for goes down in the next frame.
		public static void Tap() { s_tap = true; s_to = Vector2.zero; }
		// The finger in the next frame: down at (or moved to) pos, or lifted.
		public static void Finger(Vector2 pos, bool down) { s_finger = down; if (down) s_to = pos; }
		public static void PressKey(KeyCode key) => s_pressed.Add(key);

		// Called before each frame: what was down last frame comes up, what was asked for goes down or moves.
		public static void BeginFrame()
		{
			bool was = s_held;
			s_held = s_tap || s_finger; s_tap = false;
			s_down = s_held && !was; s_up = was && !s_held;
			s_moved = s_held && !s_down && s_to != s_pos;
			if (s_held) s_pos = s_to;
			s_keysUp.Clear(); s_keysUp.AddRange(s_keysHeld);
			s_keysHeld.Clear(); s_keysHeld.AddRange(s_pressed); s_pressed.Clear();
		}
	}
}
