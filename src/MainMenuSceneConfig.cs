/*
 * Holds one static float auto-scroll check timing, set to 5.
 */
using UnityEngine;

public class MainMenuSceneConfig 
{
    public static float fAutoScrollCheckTime = 5f;
};
