/*
 * Initializes the assigned stick UI with the UICamera on the scene object named Camera.
 */
using UnityEngine;

public class StickUITestScene : MonoBehaviour {

	public HDLSceneStickUI m_StickUI;

	// Use this for initialization
	void Start () {

		if( null != m_StickUI ) {
			m_StickUI.Initialize( GameObject.Find( "Camera" ).GetComponent<UICamera>() );
		}
	}
}
