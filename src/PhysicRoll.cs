using UnityEngine;

public class PhysicRoll : MonoBehaviour {

	// 폼 적용여무
	private bool m_bAction 				= false;
	// 폼
	private float m_fForce;
	// 질량
	private float m_fMass;
	// 초기 속도 ( 진행속도 )
	private float m_fVelocity;
	// 진행시 가속 속도
	private float m_fAcceleration;
	// 현재까지 도달하기 위해 걸리는 시간
	private float m_fReachTime;
	// 현재 진행된 시간
	private float m_fActionTime;
	// 출발지 포지션
	private Vector3 m_v3StartPos = Vector3.zero;
	
	/// <summary>
	/// Set the mass and the acceleration first. The velocity divides by the mass, and the reach
	/// time divides by the acceleration.
	/// </summary>
	public void Addforce( float fForce ) {
		// 폼 + 질량 + 속력 + 가속 계산
		m_fForce       = PhysicsUtil.ConvertForce( fForce );
		m_fVelocity    = m_fForce / m_fMass;
		SetAction( true );
		// The reach time is the moment the velocity falls to zero, t = -v/a. The acceleration must
		// be negative for it to be positive. For example, v = 10 and a = -5 give 2 seconds.
		m_fReachTime   = -( m_fVelocity / m_fAcceleration );
		m_fActionTime  = 0;
		Debug.LogWarning( " m_fReachTime : " + m_fReachTime );
	}
	
	public void SetMass( float fMass ) {
		m_fMass        = fMass;
	}
	public void SetAction( bool bAction ) {
		m_bAction      = bAction;
	}
	public void SetStartPos( Vector3 pos ) {
		m_v3StartPos   = pos;
	}
	public void SetAcceleration( float fAccel ) {
		m_fAcceleration = fAccel;
	}
	
	public Vector3 GetPosition( float fTime ) {
		// This uses s = vt + ½at². Only z is kept, and x and y are always 0.
		float fPos =  m_fVelocity * fTime + ( 0.5f * m_fAcceleration * fTime * fTime );
		Vector3 v3Pos = new Vector3( 0, 0, m_v3StartPos.z + fPos );
		return v3Pos;
	}
	
	// Update is called once per frame
	void Update () {
		if( m_bAction == true ) {
			m_fActionTime += Time.deltaTime;
			if( m_fActionTime < m_fReachTime ) {
				Vector3 v3Pos = GetPosition( m_fActionTime );
				gameObject.transform.position = v3Pos;
			} else {
				// The rolling stops once the reach time passes. The last frame before that is not
				// snapped to the final position.
				m_bAction = false;
			}
		}
	}
	
	void OnDrawGizmos() {
		Gizmos.color = Color.blue;
		
		Vector3 v3Start = m_v3StartPos;
		Vector3 v3Pos = GetPosition( m_fReachTime );
		
		Gizmos.DrawLine( v3Start, v3Pos );
	}
}
