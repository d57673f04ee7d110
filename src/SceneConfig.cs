/*
 * Holds the same two static logo timings as LogoSceneConfig, 1 and 3.5.
 */
using UnityEngine;

public class SceneConfig
{
    public static float fRalratiaLogoShowTime = 1f;
    public static float fGarlaNiaLogoShowTime = 3.5f;
}
