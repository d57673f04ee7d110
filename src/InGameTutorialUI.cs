/*
 * Holds the tutorial step panels and a position image for in-game scripts to toggle.
 */
using UnityEngine;

public class InGameTutorialUI : MonoBehaviour
{
	public GameObject[] goStepUI;
	public GameObject[] goStepUIEx;
	public GameObject goPosImage;
}
