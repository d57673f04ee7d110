using UnityEngine;

//=================================================================================
// @brief : 곡선 경로를 따라 움직이며 목표 ( 공 ) 를 바라보는 카메라
//			m_Points 의 위치를 잇는 경로를 m_fMoveTime 초 동안 지나간다
//=================================================================================
public class BSplineMover : MonoBehaviour
{
	public Camera		m_RenderCamera;
	public GameObject	m_CameraTarget;
	public Transform[]	m_Points;
	public float		m_fMoveTime		= 3.0f;

	private Spline		m_Spline;
	private float		m_fTime;

	// 경로 처음부터 다시 움직인다
	public void SetActive()
	{
		m_fTime		= 0.0f;
		m_Spline	= null;
		if ( m_Points == null ) return;
		Vector3[] points = new Vector3[m_Points.Length];
		for ( int i = 0 ; i < m_Points.Length ; ++i ) points[i] = m_Points[i].position;
		Spline spline = new Spline();
		if ( spline.Initialize( points.Length, points ) ) m_Spline = spline;
	}

	void LateUpdate()
	{
		if ( m_RenderCamera == null || false == m_RenderCamera.enabled ) return;
		m_fTime += Time.deltaTime;
		if ( m_Spline != null ) m_RenderCamera.transform.position = m_Spline.FindPosition( m_fTime / m_fMoveTime );
		if ( m_CameraTarget != null ) m_RenderCamera.transform.LookAt( m_CameraTarget.transform.position );
	}
}
