// Stand-in for the Unity engine: small enums and constant holders (WrapMode, Space, TouchPhase, KeyCode, SleepTimeout, TextureFormat).
namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
	public enum Space { World = 0, Self = 1 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha5 = 53, F = 102, Q = 113,
		UpArrow = 273, DownArrow = 274, F5 = 286, F6 = 287, F7 = 288, F8 = 289
	}
	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
