using UnityEngine;

//=================================================================================
// @brief : 바운드가 끝난 공이 땅을 구르는 한 구간 ( 멈추거나 벽에 닿을 때까지 )
//=================================================================================
public class BallRollItem2
{
	private Vector3		m_v3StartPos	= Vector3.zero;
	private Vector3		m_v3Dir			= Vector3.forward;
	private float		m_fVelocity;							// 초기 속도 m/s
	private float		m_fAcceleration;						// 감속 ( 음수 )
	private float		m_fStartTime;
	private float		m_fEndTime;
	private Vector3		m_v3ImpactPos	= Vector3.zero;			// 구간 끝 위치
	private bool		m_bCollision;							// 벽에 닿아서 끝났는지
	private bool		m_bUse;

	public void Set( Vector3 v3Start, Vector3 v3Dir, float fVelocity, float fAcceleration, float fStartTime )
	{
		m_v3StartPos	= new Vector3( v3Start.x, 0.0f, v3Start.z );
		m_v3Dir			= v3Dir;
		m_fVelocity		= fVelocity;
		m_fAcceleration	= fAcceleration;
		m_fStartTime	= fStartTime;
		m_bUse			= true;
		// 속도가 0 이 되는 시간 t = -v/a
		SetEnd( -( fVelocity / fAcceleration ), false );
	}

	public void SetEnd( float fTime, bool bCollision )
	{
		m_fEndTime		= m_fStartTime + fTime;
		m_v3ImpactPos	= CalcPosition( fTime );
		m_bCollision	= bCollision;
	}

	public void SetUnused( Vector3 v3Pos, float fTime )
	{
		m_v3StartPos = m_v3ImpactPos = v3Pos;
		m_fVelocity = 0.0f;
		m_fStartTime = m_fEndTime = fTime;
		m_bUse = false;
		m_bCollision = false;
	}

	// s = vt + ½at² ( fTime : 구간 시작부터의 시간, 멈춘 뒤는 멈춘 자리 )
	public Vector3 CalcPosition( float fTime )
	{
		if ( m_fAcceleration < 0.0f ) fTime = Mathf.Min( fTime, -( m_fVelocity / m_fAcceleration ) );
		fTime = Mathf.Max( fTime, 0.0f );
		return m_v3StartPos + m_v3Dir * ( m_fVelocity * fTime + 0.5f * m_fAcceleration * fTime * fTime );
	}

	// 구간 시작부터 fTime 후의 속도
	public float GetVelocity( float fTime )		{ return m_fVelocity + m_fAcceleration * fTime; }
	public Vector3 GetDir()						{ return m_v3Dir; }
	public Vector3 GetImpactPos()				{ return m_v3ImpactPos; }
	public bool GetCollision()					{ return m_bCollision; }
	public float GetStartTime()					{ return m_fStartTime; }
	public float GetEndTime()					{ return m_fEndTime; }
	public bool GetUseItem()					{ return m_bUse; }
}
