/*
 * Points are copied in Initialize, which must succeed before any evaluation because every other
 * method reads that array. A ratio is mapped onto the segments between points and evaluated on the
 * piece holding it. The one-argument FindPosition turns and moves that local point by the stored
 * rotation and start position only when rotation is switched on, while the other overload takes a
 * rotation and position on each call.
 */
using UnityEngine;

//=================================================================================
// @brief : 점들을 지나는 곡선 ( Catmull-Rom ), 0 ~ 1 의 비율로 위치를 찾는다
//			SetApplyRotate 이면 곡선을 회전시켜 시작 위치에 놓는다 ( 투구 궤적 )
//=================================================================================
public class Spline
{
	private Vector3[]	m_Points;
	private Vector3		m_v3StartPos	= Vector3.zero;
	private Quaternion	m_qRotation		= Quaternion.identity;
	private bool		m_bApplyRotate	= false;

	public bool Initialize( int nCount, Vector3[] points )
	{
		// Requires at least two points and an array holding nCount of them; otherwise it returns
		// false and keeps any earlier points.
		if ( points == null || nCount < 2 || points.Length < nCount )
		{
			return false;
		}
		m_Points = new Vector3[nCount];
		System.Array.Copy( points, m_Points, nCount );
		return true;
	}

	public void SetStartPos( Vector3 pos )			{ m_v3StartPos = pos; }
	public void SetRotation( Quaternion qRot )		{ m_qRotation = qRot; }
	public void SetApplyRotate( bool bApply )		{ m_bApplyRotate = bApply; }

	public Vector3 FindPosition( float fRatio )
	{
		Vector3 v3Pos = CalcPoint( fRatio );
		return m_bApplyRotate ? m_v3StartPos + m_qRotation * v3Pos : v3Pos;
	}

	public Vector3 FindPosition( Quaternion qRot, Vector3 pos, float fRatio )
	{
		return pos + qRot * CalcPoint( fRatio );
	}

	// 곡선이 곧은 정도 : 첫 점 ~ 끝 점 직선 거리 / 점을 이은 길이 ( 곧으면 1 )
	public float GetRatio()
	{
		float fLength = 0.0f;
		for ( int i = 1 ; i < m_Points.Length ; ++i )
		{
			fLength += Vector3.Distance( m_Points[i - 1], m_Points[i] );
		}
		// Points that all sit at one place give 1 instead of dividing by zero.
		return fLength > 0.0f ? Vector3.Distance( m_Points[0], m_Points[m_Points.Length - 1] ) / fLength : 1.0f;
	}

	private Vector3 CalcPoint( float fRatio )
	{
		int nLast	= m_Points.Length - 1;
		// The clamped ratio spreads over nLast segments; for example, 4 points and a ratio of 0.5
		// give fPos 1.5, segment 1 and t 0.5. A ratio of 1 gives segment nLast-1 with t 1, so the
		// last point is reached.
		float fPos	= Mathf.Clamp01( fRatio ) * nLast;
		int i		= Mathf.Min( (int)fPos, nLast - 1 );
		float t		= fPos - i;
		// At either end the missing neighbour repeats the end point.
		Vector3 p0	= m_Points[Mathf.Max( i - 1, 0 )];
		Vector3 p1	= m_Points[i];
		Vector3 p2	= m_Points[i + 1];
		Vector3 p3	= m_Points[Mathf.Min( i + 2, nLast )];
		return 0.5f * ( 2.0f * p1 + ( p2 - p0 ) * t + ( 2.0f * p0 - 5.0f * p1 + 4.0f * p2 - p3 ) * t * t + ( 3.0f * p1 - p0 - 3.0f * p2 + p3 ) * t * t * t );
	}

	/// <summary>
	/// Draws 20 straight pieces. Spline is a plain class rather than a component, so this runs only
	/// when some caller invokes it.
	/// </summary>
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Vector3 v3Prev = FindPosition( 0.0f );
		for ( int i = 1 ; i <= 20 ; ++i )
		{
			Vector3 v3Pos = FindPosition( i / 20.0f );
			Gizmos.DrawLine( v3Prev, v3Pos );
			v3Prev = v3Pos;
		}
	}
}
