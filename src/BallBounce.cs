using UnityEngine;

//=================================================================================
// @brief : 타구 / 송구의 궤적 계산 ( 비행, 바운드, 구름, 펜스 )
//			홈플레이트가 원점, +z 가 중견수 방향, +x 가 1루 방향, 단위는 m, 초
//			펜스와 관중석은 홈에서의 좌우각으로 정한 거리의 벽으로 계산한다
//=================================================================================
public class BallBounce
{
	private const float		cfFenceHeight	= 2.5f;		// 외야 펜스 높이
	private const float		cfFenceLine		= 98.0f;	// 파울라인 끝 펜스 거리
	private const float		cfFenceCenter	= 122.0f;	// 중앙 펜스 거리
	private const float		cfStandGap		= 18.0f;	// 파울라인에서 관중석까지
	private const float		cfBackStop		= 18.0f;	// 홈에서 백스톱 그물까지
	private const float		cfMoundZ		= 18.44f;
	private const float		cfMoundRadius	= 2.74f;
	private const float		cfRollFriction	= 0.35f;	// 잔디 구름 마찰 계수
	private const float		cfMinBoundSpeed	= 1.0f;		// 이보다 약한 바운드는 구름으로 넘긴다
	private const float		cfMinRollSpeed	= 0.1f;
	private const float		cfCheckStep		= 0.02f;	// 벽 충돌 검사 간격 ( 초 )

	private float			m_fMass			= PhysicsUtil.cfBallMass;
	private float			m_fLHDegree;
	private float			m_fOrigForce;
	private Vector3			m_v3StartPos	= Vector3.zero;
	private Quaternion		m_qRotation		= Quaternion.identity;

	private BallBounceItem2[]	m_BounceItems;
	private BallRollItem2[]		m_RollItems;
	private BALL_PHYSICS_STATUS	m_eOverFence	= BALL_PHYSICS_STATUS.eBPS_NONE;
	private float			m_fDeadTime		= -1.0f;		// 펜스를 넘거나 관중석에 닿은 시간
	private float			m_fLiveTime;					// 공이 멈추는 시간
	private Vector3			m_v3RestPos		= Vector3.zero;

	public BallBounce()
	{
		m_BounceItems = new BallBounceItem2[ PhysicsUtil.cfBallImpactCount ];
		for ( int i = 0 ; i < m_BounceItems.Length ; ++i ) m_BounceItems[i] = new BallBounceItem2();
		m_RollItems = new BallRollItem2[ BALL_PHYSICS_STATUS.eBPS_4_ROLLING - BALL_PHYSICS_STATUS.eBPS_1_ROLLING + 1 ];
		for ( int i = 0 ; i < m_RollItems.Length ; ++i ) m_RollItems[i] = new BallRollItem2();
	}

	public void SetMass( float fMass )				{ m_fMass = fMass; }
	public void SetStartPos( Vector3 pos )			{ m_v3StartPos = pos; }
	public void SetLHDegree( float fDegree )		{ m_fLHDegree = fDegree; }
	public void SetRotation( Quaternion qRot )		{ m_qRotation = qRot; }
	public Vector3 GetStartPos()					{ return m_v3StartPos; }
	public Quaternion GetRotation()					{ return m_qRotation; }
	public float GetLHDegree()						{ return m_fLHDegree; }
	public float GetOrigForce()						{ return m_fOrigForce; }
	public float GetDeadTime()						{ return m_fDeadTime; }
	public float GetLiveTime()						{ return m_fLiveTime; }

	/// <summary>
	/// Launches the ball along the rotation's heading at the LH angle. A thrown ball's force is
	/// its momentum (speed = force / mass, as PhysicsUtil.CalcThrowAngle and CalcForce solve it);
	/// a batted ball's force is first converted with PhysicsUtil.ConvertForce. Returns false when
	/// the ball cannot leave the ground (start on the ground, angle not above it).
	/// </summary>
	public bool AddForce( float fForce, bool bThrow )
	{
		m_fOrigForce	= fForce;
		float fV		= ( bThrow ? fForce : PhysicsUtil.ConvertForce( fForce ) ) / m_fMass;
		float fRad		= m_fLHDegree * PhysicsUtil.cfRadian;
		float fVY		= fV * Mathf.Sin( fRad );
		if ( float.IsNaN( fV ) || ( m_v3StartPos.y <= 0.0f && fVY <= 0.0f ) ) return false;

		Vector3 v3Dir	= Quaternion.Euler( 0.0f, m_qRotation.eulerAngles.y, 0.0f ) * Vector3.forward;
		Build( v3Dir, fV * Mathf.Cos( fRad ), fVY );
		return true;
	}

	private void Build( Vector3 v3Dir, float fVH, float fVY )
	{
		m_eOverFence	= BALL_PHYSICS_STATUS.eBPS_NONE;
		m_fDeadTime		= -1.0f;
		Vector3 v3Pos	= m_v3StartPos;
		float fTime		= 0.0f;
		bool bDead		= false;
		float[] aAtten	= { PhysicsUtil.cfBoundAtten1, PhysicsUtil.cfBoundAtten2, PhysicsUtil.cfBoundAtten3, PhysicsUtil.cfBoundAtten4 };

		// 비행 + 바운드
		for ( int i = 0 ; i < m_BounceItems.Length ; ++i ) {
			BallBounceItem2 item = m_BounceItems[i];
			if ( bDead || ( i > 0 && v3Pos.y < 0.01f && fVY < cfMinBoundSpeed ) ) {
				item.SetUnused( v3Pos, fTime );
				continue;
			}
			item.Set( v3Pos, v3Dir, fVH, fVY, fTime );
			float fG = PhysicsUtil.cfGravity;
			float fGround = ( fVY + Mathf.Sqrt( fVY * fVY + 2.0f * fG * Mathf.Max( v3Pos.y, 0.0f ) ) ) / fG;
			float fWall = FindWallTime( item.CalcPosition, fGround );
			if ( fWall < 0.0f ) {
				MESH_ATTRIBUTE eAttr = GetGroundAttribute( item.CalcPosition( fGround ) );
				item.SetImpact( fGround, eAttr, false );
				fVY = -item.GetVY( fGround ) * GetBound( eAttr );
				fVH *= aAtten[ Mathf.Min( i, aAtten.Length - 1 ) ];
			}
			else {
				Vector3 v3Wall = item.CalcPosition( fWall );
				float fYaw = Mathf.Abs( PhysicsUtil.XZNormalAngle( Vector3.zero, v3Wall ) );
				if ( fYaw <= 45.0f && v3Wall.y > cfFenceHeight ) {
					// 펜스를 넘어감 : 관중석에 떨어지고 죽은 공
					m_eOverFence	= (BALL_PHYSICS_STATUS)i;
					m_fDeadTime		= fTime + fWall;
					item.SetImpact( fGround, MESH_ATTRIBUTE.eMATTR_HD_STAND, false );
					bDead			= true;
				}
				else if ( fYaw <= 45.0f ) {
					// 펜스에 맞고 튕겨 나온다
					item.SetImpact( fWall, MESH_ATTRIBUTE.eMATTR_FS_FENSE, true );
					v3Dir	= Reflect( v3Dir, v3Wall );
					fVH		*= PhysicsUtil.cfBoundFense;
					fVY		= item.GetVY( fWall );
				}
				else {
					// 파울 지역 관중석 / 백스톱 그물
					item.SetImpact( fWall, fYaw >= 135.0f ? MESH_ATTRIBUTE.eMATTR_WB_WEB : MESH_ATTRIBUTE.eMATTR_HD_STAND, false );
					m_fDeadTime		= fTime + fWall;
					bDead			= true;
				}
			}
			v3Pos	= item.GetImpactPos();
			fTime	= item.GetEndTime();
		}

		// 구름 : 벽에 닿으면 다음 구간은 되돌아 구른다
		float fVR = bDead ? 0.0f : fVH * PhysicsUtil.cfRollingNormal;
		float fAccel = -cfRollFriction * PhysicsUtil.cfGravity;
		for ( int i = 0 ; i < m_RollItems.Length ; ++i ) {
			BallRollItem2 roll = m_RollItems[i];
			if ( i >= PhysicsUtil.cfBallRollCount || fVR < cfMinRollSpeed ) {
				roll.SetUnused( v3Pos, fTime );
				continue;
			}
			roll.Set( v3Pos, v3Dir, fVR, fAccel, fTime );
			float fWall = FindWallTime( roll.CalcPosition, roll.GetEndTime() - fTime );
			fVR = 0.0f;
			if ( fWall >= 0.0f ) {
				roll.SetEnd( fWall, true );
				Vector3 v3Wall = roll.GetImpactPos();
				v3Dir	= Reflect( v3Dir, v3Wall );
				fVR		= roll.GetVelocity( fWall ) * PhysicsUtil.cfRollingFense;
			}
			v3Pos	= roll.GetImpactPos();
			fTime	= roll.GetEndTime();
		}
		m_v3RestPos		= v3Pos;
		m_fLiveTime		= fTime;
	}

	// 구간 안에서 벽 ( 펜스, 관중석, 백스톱 ) 에 처음 닿는 시간, 없으면 -1
	private float FindWallTime( System.Func<float, Vector3> calcPos, float fEndTime )
	{
		if ( IsOutside( calcPos( 0.0f ) ) ) return -1.0f;
		float fPrev = 0.0f;
		for ( float fT = cfCheckStep ; fPrev < fEndTime ; fT += cfCheckStep ) {
			fT = Mathf.Min( fT, fEndTime );
			if ( IsOutside( calcPos( fT ) ) ) {
				for ( int i = 0 ; i < 12 ; ++i ) {
					float fMid = ( fPrev + fT ) * 0.5f;
					if ( IsOutside( calcPos( fMid ) ) ) fT = fMid; else fPrev = fMid;
				}
				return fT;
			}
			fPrev = fT;
		}
		return -1.0f;
	}

	// 벽 ( 홈을 향한 면 ) 에 맞고 튕긴 수평 방향
	private static Vector3 Reflect( Vector3 v3Dir, Vector3 v3Wall )
	{
		Vector3 v3Normal = new Vector3( v3Wall.x, 0.0f, v3Wall.z ).normalized;
		return v3Dir - 2.0f * Vector3.Dot( v3Dir, v3Normal ) * v3Normal;
	}

	private static bool IsOutside( Vector3 pos )
	{
		float fDist = new Vector2( pos.x, pos.z ).magnitude;
		return fDist >= GetWallDistance( PhysicsUtil.XZNormalAngle( Vector3.zero, pos ) );
	}

	// 홈에서 좌우각 fYaw 방향으로 벽까지 거리
	public static float GetWallDistance( float fYaw )
	{
		float fA = Mathf.Abs( fYaw );
		if ( fA <= 45.0f ) return cfFenceLine + ( cfFenceCenter - cfFenceLine ) * Mathf.Cos( 2.0f * fA * PhysicsUtil.cfRadian );
		if ( fA >= 135.0f ) return cfBackStop;
		return Mathf.Min( cfFenceLine, cfStandGap / Mathf.Sin( ( fA - 45.0f ) * PhysicsUtil.cfRadian ) );
	}

	private static MESH_ATTRIBUTE GetGroundAttribute( Vector3 pos )
	{
		if ( new Vector2( pos.x, pos.z - cfMoundZ ).magnitude < cfMoundRadius ) return MESH_ATTRIBUTE.eMATTR_MD_MOUND;
		if ( Mathf.Abs( pos.x ) > pos.z ) return MESH_ATTRIBUTE.eMATTR_HD_CEMENT;
		return MESH_ATTRIBUTE.eMATTR_NN_NORMAL;
	}

	private static float GetBound( MESH_ATTRIBUTE eAttr )
	{
		switch ( eAttr ) {
		case MESH_ATTRIBUTE.eMATTR_IR_WIREMESH:	return PhysicsUtil.cfBoundWire;
		case MESH_ATTRIBUTE.eMATTR_HD_CEMENT:	return PhysicsUtil.cfBoundCement;
		case MESH_ATTRIBUTE.eMATTR_FS_FENSE:	return PhysicsUtil.cfBoundFense;
		case MESH_ATTRIBUTE.eMATTR_WB_WEB:		return PhysicsUtil.cfBoundWeb;
		case MESH_ATTRIBUTE.eMATTR_MD_MOUND:	return PhysicsUtil.cfBoundMound;
		case MESH_ATTRIBUTE.eMATTR_HD_STAND:	return PhysicsUtil.cfBoundStand;
		}
		return PhysicsUtil.cfBoundNormal;
	}

	public BallBounceItem2 GetBallBounceItem( BALL_PHYSICS_STATUS eStatus )
	{
		return m_BounceItems[ Mathf.Clamp( (int)eStatus, 0, m_BounceItems.Length - 1 ) ];
	}

	public BallRollItem2 GetBallRollItem( BALL_PHYSICS_STATUS eStatus )
	{
		return m_RollItems[ Mathf.Clamp( eStatus - BALL_PHYSICS_STATUS.eBPS_1_ROLLING, 0, m_RollItems.Length - 1 ) ];
	}

	public bool IsOverFence( out BALL_PHYSICS_STATUS eStatus )
	{
		eStatus = m_eOverFence;
		return m_eOverFence != BALL_PHYSICS_STATUS.eBPS_NONE;
	}

	// 단계의 끝 위치 ( 바운드는 임팩트 위치, 구름은 멈춘 / 부딪힌 위치 )
	public Vector3 GetImpactPosition( BALL_PHYSICS_STATUS eStatus )
	{
		if ( eStatus >= BALL_PHYSICS_STATUS.eBPS_1_ROLLING ) return GetBallRollItem( eStatus ).GetImpactPos();
		return GetBallBounceItem( eStatus ).GetImpactPos();
	}

	public float GetImpactTime( BALL_PHYSICS_STATUS eStatus )
	{
		if ( eStatus >= BALL_PHYSICS_STATUS.eBPS_1_ROLLING ) return GetBallRollItem( eStatus ).GetEndTime();
		return GetBallBounceItem( eStatus ).GetEndTime();
	}

	// 타구 후 fTime 초의 위치, 멈춘 뒤는 멈춘 자리
	public Vector3 GetPosition( float fTime )
	{
		fTime = Mathf.Max( fTime, 0.0f );
		foreach ( BallBounceItem2 item in m_BounceItems ) {
			if ( item.GetUseItem() && fTime <= item.GetEndTime() ) return item.CalcPosition( fTime - item.GetStartTime() );
		}
		foreach ( BallRollItem2 roll in m_RollItems ) {
			if ( roll.GetUseItem() && fTime <= roll.GetEndTime() ) return roll.CalcPosition( fTime - roll.GetStartTime() );
		}
		return m_v3RestPos;
	}
}
