/*
 * Empty MonoBehaviour: Start and Update do nothing.
 */
using UnityEngine;

public class HitModeHelpUI : MonoBehaviour {

    
	void Start () {
	
	}
	
	void Update () {
	
	}
}
