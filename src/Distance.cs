/*
 * Logs the world-space distance between two assigned objects each time Unity draws gizmos, but
 * only while both are set.
 */
using UnityEngine;

public class Distance : MonoBehaviour
{
	public GameObject m_StartObject;
	public GameObject m_TargetObject;

	private void OnDrawGizmos()
	{
		if( m_TargetObject != null && m_StartObject != null )
		{
			float fDist = Vector3.Distance( m_StartObject.transform.position, m_TargetObject.transform.position );
			string strTemp = " fDist : " + fDist;
			Debug.Log( strTemp );
		}
	}
}
