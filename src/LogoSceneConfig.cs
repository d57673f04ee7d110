/*
 * Holds two static float logo display timings, 1 and 3.5.
 */
using UnityEngine;

public class LogoSceneConfig 
{
    public static float fRalratiaLogoShowTime = 1f;
    public static float fGarlaNiaLogoShowTime = 3.5f;
};
