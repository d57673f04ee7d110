/*
 * Moves a ball object along a path worked out in advance. AddForce has BallBounce compute the
 * whole flight, bounce and roll, and each Update then places the transform at the point for the
 * time elapsed since that launch. The forwarding setters hand their values to BallBounce, so they
 * belong before AddForce. Queries by BALL_PHYSICS_STATUS read one stage of the precomputed path.
 * While the ball moves, Update reports the first impact, a dead ball, and the end of its live time
 * to the report object, each at most once per launch.
 */
using UnityEngine;

//=================================================================================
// @brief : 타구 / 송구 공의 물리 ( 공 오브젝트에 붙는다 )
//			궤적은 AddForce 때 BallBounce 로 모두 계산하고, Update 는 시간에 맞춰 공을 옮기며
//			첫 임팩트 / 죽은 공 / 멈춘 공을 보고 오브젝트에 알린다
//=================================================================================
public class BallPhysics3 : MonoBehaviour
{
	private BallBounce			m_Bounce		= new BallBounce();
	/// <summary>
	/// Set by a successful AddForce and cleared when the live time passes; Update does nothing
	/// while this is false.
	/// </summary>
	private bool				m_bAction		= false;
	private float				m_fActionTime	= 0.0f;		// 타구 후 지난 시간
	private float				m_fLRDegree		= 0.0f;		// 좌우각 ( + 가 1루 방향 )
	/// <summary>
	/// This may stay null, in which case Report sends nothing.
	/// </summary>
	private MonoBehaviourExtend	m_ReportObject	= null;
	/// <summary>
	/// AddForce clears both report flags, and each is set once its report goes out, so the impact
	/// and dead reports fire once per launch.
	/// </summary>
	private bool				m_bReportImpact;
	private bool				m_bReportDead;

	public void Initialize()
	{
		// A fresh BallBounce drops the old path along with every value the forwarding setters
		// stored in it, so those setters must be called again before the next AddForce.
		m_Bounce		= new BallBounce();
		m_bAction		= false;
		m_fActionTime	= 0.0f;
		m_fLRDegree		= 0.0f;
		m_ReportObject	= null;
		m_bReportImpact	= false;
		m_bReportDead	= false;
	}

	public void SetMass( float fMass )							{ m_Bounce.SetMass( fMass ); }
	public void SetStartPos( Vector3 pos )						{ m_Bounce.SetStartPos( pos ); }
	public void SetLHDegree( float fDegree )					{ m_Bounce.SetLHDegree( fDegree ); }
	/// <summary>
	/// Unlike the other setters, this angle is kept here and never handed to BallBounce.
	/// </summary>
	public void SetLRDegree( float fDegree )					{ m_fLRDegree = fDegree; }
	public void SetRotation( Quaternion qRot )					{ m_Bounce.SetRotation( qRot ); }
	public void SetReportObject( MonoBehaviourExtend rObj )	{ m_ReportObject = rObj; }

	public float GetLHDegree()				{ return m_Bounce.GetLHDegree(); }
	public float GetLRDegree()				{ return m_fLRDegree; }
	public Quaternion GetRotation()			{ return m_Bounce.GetRotation(); }
	public Vector3 GetStartPos()			{ return m_Bounce.GetStartPos(); }
	public float GetOrigForce()				{ return m_Bounce.GetOrigForce(); }
	public float GetActionTime()			{ return m_fActionTime; }
	// 공이 살아 있는 ( 멈출 때까지의 ) 시간
	public float GetLiveTime()				{ return m_Bounce.GetLiveTime(); }

	public bool AddForce( float fForce, bool bThrow )
	{
		// If BallBounce refuses the launch, nothing is reset and the ball keeps its previous state
		// and motion.
		if ( false == m_Bounce.AddForce( fForce, bThrow ) ) return false;
		m_fActionTime		= 0.0f;
		m_bReportImpact		= false;
		m_bReportDead		= false;
		m_bAction			= true;
		// Places the object at the start at once, so it isn't drawn where the last launch left it
		// until the next Update.
		transform.position	= m_Bounce.GetStartPos();
		return true;
	}

	public Vector3 GetPosition()									{ return GetPosition( m_fActionTime ); }
	public Vector3 GetPosition( float fTime )						{ return m_Bounce.GetPosition( fTime ); }
	// 단계 하나의 궤적으로 본 위치 ( fTime : 타구 후 시간 )
	public Vector3 GetPosition( BALL_PHYSICS_STATUS eStatus, float fTime )
	{
		BallBounceItem2 item = m_Bounce.GetBallBounceItem( eStatus );
		// Stage items take time from their own start, so launch time is shifted; for example, 2.5
		// s on a stage starting at 1.5 s samples it at 1.0 s.
		return item.CalcPosition( fTime - item.GetStartTime() );
	}
	public Vector3 GetImpactPosition( BALL_PHYSICS_STATUS eStatus )	{ return m_Bounce.GetImpactPosition( eStatus ); }
	public float GetImpactTime( BALL_PHYSICS_STATUS eStatus )		{ return m_Bounce.GetImpactTime( eStatus ); }
	public float GetZPosTime( BALL_PHYSICS_STATUS eStatus, float fDist )	{ return m_Bounce.GetBallBounceItem( eStatus ).GetZPosTime( fDist ); }
	public BallBounceItem2 GetBallBounceItem( BALL_PHYSICS_STATUS eStatus )	{ return m_Bounce.GetBallBounceItem( eStatus ); }
	public BallRollItem2 GetBallRollItem( BALL_PHYSICS_STATUS eStatus )		{ return m_Bounce.GetBallRollItem( eStatus ); }
	public bool IsOverFence( out BALL_PHYSICS_STATUS eStatus )		{ return m_Bounce.IsOverFence( out eStatus ); }
	/// <summary>
	/// Compares the elapsed time with the zero-impact stage's impact time, so this stays true from
	/// that moment on.
	/// </summary>
	public bool IsImpacted()	{ return m_fActionTime >= GetImpactTime( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ); }

	// 내려오면서 높이 fY 를 지나는 위치와 시간
	public Vector3 GetYPos( BALL_PHYSICS_STATUS eStatus, float fY, out float fTime )
	{
		// The crossing time from the stage item is then treated as time since launch when the
		// position is computed.
		fTime = m_Bounce.GetBallBounceItem( eStatus ).GetYPosTime( fY );
		return GetPosition( eStatus, fTime );
	}

	// 지금 굴러가는 중이면 그 구간
	public bool CheckBallisRoll( out BallRollItem2 roll )
	{
		roll = null;
		// Checks rolling stages 1 to 4 in enum order and takes the first one in use whose span
		// holds the current time, with both ends counted.
		for ( BALL_PHYSICS_STATUS i = BALL_PHYSICS_STATUS.eBPS_1_ROLLING ; i <= BALL_PHYSICS_STATUS.eBPS_4_ROLLING ; ++i ) {
			BallRollItem2 item = m_Bounce.GetBallRollItem( i );
			if ( item.GetUseItem() && m_fActionTime >= item.GetStartTime() && m_fActionTime <= item.GetEndTime() ) {
				roll = item;
				return true;
			}
		}
		return false;
	}

	// 지금 날거나 튀는 중이면 그 구간, 아니면 마지막 바운드 구간을 준다
	public bool CheckBallisBound( out BallBounceItem2 bound )
	{
		// Starts with the zero-impact stage so that an out value exists even when no stage is in
		// use.
		bound = m_Bounce.GetBallBounceItem( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		for ( BALL_PHYSICS_STATUS i = BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ; i <= BALL_PHYSICS_STATUS.eBPS_3_IMPACT ; ++i ) {
			BallBounceItem2 item = m_Bounce.GetBallBounceItem( i );
			// Stages after the first unused one are never checked.
			if ( false == item.GetUseItem() ) break;
			bound = item;
			// Returns true for the first used stage not yet over. If all used stages have ended,
			// bound keeps the last one and the result is false; for example, with stages ending at
			// 1.2 s and 2.0 s, a time of 2.4 s gives the second stage and false.
			if ( m_fActionTime <= item.GetEndTime() ) return true;
		}
		return false;
	}

	// 벽 ( 펜스 ) 에 처음 부딪힌 위치와 그 단계
	public bool IsCollision( out Vector3 v3Pos, out BALL_PHYSICS_STATUS eStatus )
	{
		for ( BALL_PHYSICS_STATUS i = BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ; i <= BALL_PHYSICS_STATUS.eBPS_4_ROLLING ; ++i ) {
			// Stages before eBPS_1_ROLLING are asked for a fence hit and the later ones for a roll
			// collision; the first stage that hits decides the result.
			bool bHit = i < BALL_PHYSICS_STATUS.eBPS_1_ROLLING ? GetBallBounceItem( i ).GetFenceCollision() : GetBallRollItem( i ).GetCollision();
			if ( bHit ) {
				v3Pos = GetImpactPosition( i );
				eStatus = i;
				return true;
			}
		}
		// With no hit, the out values are the zero vector and eBPS_NONE.
		v3Pos = Vector3.zero;
		eStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
		return false;
	}

	// 보고를 받은 쪽이 공을 캐시로 돌려보내면 ( Initialize ) 더 보고하지 않는다
	void Update()
	{
		if ( false == m_bAction ) return;
		// Elapsed time grows by the scaled frame time, so the path replays at the game's time
		// scale.
		m_fActionTime += Time.deltaTime;
		transform.position = GetPosition( m_fActionTime );

		if ( false == m_bReportImpact && IsImpacted() ) {
			m_bReportImpact = true;
			Report( OBJECT_REPORT_TYPE.eORT_BALL_IMPACT );
		}
		float fDeadTime = m_Bounce.GetDeadTime();
		// The m_bAction test matters because a report handler may have called Initialize during
		// the impact report. Only a dead time of zero or more can trigger this report.
		if ( m_bAction && false == m_bReportDead && fDeadTime >= 0.0f && m_fActionTime >= fDeadTime ) {
			m_bReportDead = true;
			Report( OBJECT_REPORT_TYPE.eORT_BALL_DEAD );
		}
		// Once the live time is over the ball stops moving, and the end report goes out only if no
		// dead report did, so a handler gets one of the two; for example, with a dead time of 3.0
		// s and a live time of 4.5 s, only the dead report is sent.
		if ( m_bAction && m_fActionTime >= GetLiveTime() ) {
			m_bAction = false;
			if ( false == m_bReportDead ) Report( OBJECT_REPORT_TYPE.eORT_BALL_END );
		}
	}

	private void Report( OBJECT_REPORT_TYPE eType )
	{
		if ( m_ReportObject != null ) m_ReportObject.OnReport( eType, gameObject );
	}
}
