/*
 * Turns the child icon 30 degrees about its forward axis each time 0.1 seconds of frame time add
 * up, giving a stepped loading spinner.
 */
using UnityEngine;

public class CommonLoading : MonoBehaviour {
	private GameObject CommonLoading_icon;

	private float m_fRotateTime;
	private int m_nRotateAngle = 30;
	private float m_fRotateSpeed = 0.1f;
	
	void Start () {
		CommonLoading_icon 	= this.gameObject.transform.FindChild("CommonLoading_icon").gameObject;
	}
	
	void Update () {
		if( CommonLoading_icon != null )
		{
			m_fRotateTime += Time.deltaTime;
			if( m_fRotateTime >= m_fRotateSpeed )
			{
				// Reset to zero, so any time past 0.1 s is dropped.
				m_fRotateTime = 0;
				CommonLoading_icon.transform.Rotate(Vector3.forward * m_nRotateAngle);
			}
		}
	}
}
