using UnityEngine;

//=================================================================================
// @brief : 공의 비행 한 구간 ( 출발 또는 바운드에서 다음 임팩트까지 )
//=================================================================================
public class BallBounceItem2
{
	public Vector3			m_v3StartPos	= Vector3.zero;		// 구간 출발 위치
	private Vector3			m_v3Dir			= Vector3.forward;	// 수평 진행 방향 ( 단위 벡터 )
	private float			m_fVH;								// 수평 속도 m/s
	private float			m_fVY;								// 수직 속도 m/s ( 출발시 )
	private float			m_fStartTime;						// 타구 후 구간 시작 시간
	private float			m_fEndTime;							// 타구 후 임팩트 시간
	private Vector3			m_v3ImpactPos	= Vector3.zero;
	private bool			m_bFenceCollision;					// 임팩트가 펜스에 부딪힌 것인지
	private bool			m_bUse;
	private MESH_ATTRIBUTE	m_eImpactAttr	= MESH_ATTRIBUTE.eMATTR_NONE;

	public void Set( Vector3 v3Start, Vector3 v3Dir, float fVH, float fVY, float fStartTime )
	{
		m_v3StartPos	= v3Start;
		m_v3Dir			= v3Dir;
		m_fVH			= fVH;
		m_fVY			= fVY;
		m_fStartTime	= fStartTime;
		m_bUse			= true;
	}

	// 구간 끝 ( fTime : 구간 시작부터의 시간 )
	public void SetImpact( float fTime, MESH_ATTRIBUTE eAttr, bool bFence )
	{
		m_fEndTime			= m_fStartTime + fTime;
		m_v3ImpactPos		= CalcPosition( fTime );
		m_eImpactAttr		= eAttr;
		m_bFenceCollision	= bFence;
	}

	// 사용하지 않는 구간 : 이전 구간의 끝에 길이 0 으로 둔다
	public void SetUnused( Vector3 v3Pos, float fTime )
	{
		m_v3StartPos = m_v3ImpactPos = v3Pos;
		m_fVH = m_fVY = 0.0f;
		m_fStartTime = m_fEndTime = fTime;
		m_bUse = false;
		m_bFenceCollision = false;
		m_eImpactAttr = MESH_ATTRIBUTE.eMATTR_NONE;
	}

	// s = vt , y = vy*t - ½gt²
	public Vector3 CalcPosition( float fTime )
	{
		Vector3 v3Pos = m_v3StartPos + m_v3Dir * ( m_fVH * fTime );
		v3Pos.y = m_v3StartPos.y + m_fVY * fTime - 0.5f * PhysicsUtil.cfGravity * fTime * fTime;
		return v3Pos;
	}

	// 구간 시작부터 fTime 후의 수직 속도
	public float GetVY( float fTime )		{ return m_fVY - PhysicsUtil.cfGravity * fTime; }
	public float GetVH()					{ return m_fVH; }
	public Vector3 GetDir()					{ return m_v3Dir; }

	// 구간 출발점에서 수평 거리 fDist 에 이르는 시간 ( 타구 후 시간 )
	public float GetZPosTime( float fDist )
	{
		return m_fStartTime + fDist / m_fVH;
	}

	// 내려오면서 높이 fY 를 지나는 시간, 닿지 못하면 가장 가까운 구간 끝
	public float GetYPosTime( float fY )
	{
		float fD = m_fVY * m_fVY + 2.0f * PhysicsUtil.cfGravity * ( m_v3StartPos.y - fY );
		float fT = fD < 0.0f ? m_fVY / PhysicsUtil.cfGravity : ( m_fVY + Mathf.Sqrt( fD ) ) / PhysicsUtil.cfGravity;
		return m_fStartTime + Mathf.Clamp( fT, 0.0f, m_fEndTime - m_fStartTime );
	}

	public float GetMaxY()
	{
		if ( m_fVY <= 0.0f ) return m_v3StartPos.y;
		return m_v3StartPos.y + m_fVY * m_fVY / ( 2.0f * PhysicsUtil.cfGravity );
	}

	public Vector3 GetImpactPos()						{ return m_v3ImpactPos; }
	public bool GetFenceCollision()						{ return m_bFenceCollision; }
	public MESH_ATTRIBUTE GetImapctMeshAttribute()		{ return m_eImpactAttr; }
	public float GetStartTime()							{ return m_fStartTime; }
	public float GetEndTime()							{ return m_fEndTime; }
	public bool GetUseItem()							{ return m_bUse; }
}
