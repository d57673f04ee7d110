/*
 * Three shared sound limit values, static rather than const, so runtime code can change them.
 */
using UnityEngine;

public static class GlobalDefine
{

	public static float SOUND_LIMIT_VALUE = 0.2f;
	public static float SOUND_LIMIT_VALUE_INGAME = 0.4f;
	public static float SOUND_LIMIT_VALUE_CHEERSONG = 0.6f;
}
