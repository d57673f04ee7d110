using UnityEngine;

//------------------------------------------------------------------------------

// @brief : 물리에 사용되는 공식을 정리해 놓는다.
public class		PhysicsUtil
{
	/// <summary>
	/// Physics formulas for throws and trajectories; angles are in degrees unless a name says
	/// otherwise.
	/// </summary>
	public const float			cfGravity				= 9.81f;
	public const float			cfRadian				= 0.01745329238f;
	public const float			cfRad2Angle				= 57.29577637f;
	public const float			cfBallMass				= 0.149f;
	/// <summary>
	/// Used only by ConvertForce; for example, a force of 160 converts to 2.71.
	/// </summary>
	private const float			cfUnitForce				= 160.0f;
	private const float			cfUnitConvertForce		= 2.71f;
	public const float			cfBallImpactY			= 0.02f;

	//------------------------------------ 바운드 변수 정리 ------------------------------------
	public static int cfBallImpactCount = 4;		// 바운드 되는 횟수
	public static int cfBallRollCount = 2;			// 구른는 횟수

	public static float cfBoundNormal = 0.77f;	// 일반 바운드		
	public static float cfBoundWire = 0.30f;	// 철조망 바운드		
	public static float cfBoundCement = 0.10f;	// 시멘트 바운드		
	public static float cfBoundStand = 0.10f;	// 관중석 바운드		
	public static float cfBoundFense = 0.25f;	// 휀스 바운드		
	public static float cfBoundWeb = 0.10f;		// 철조망 바운드		
	public static float cfBoundMound = 0.50f;	// 마운드 바운드		

	public static float cfRollingNormal = 0.65f;	// 일반 구름		
	public static float cfRollingFense = 0.20f;		// 휀스 구름		

	public static float cfBoundAtten1 = 1.04f;		// 임시 감속치 1
	public static float cfBoundAtten2 = 0.82f;		// 임시 감속치 2
	public static float cfBoundAtten3 = 0.50f;		// 임시 감속치 3
	public static float cfBoundAtten4 = 0.15f;		// 임시 감속치 4
	public static float cfVelocity80PerTime = 3.00f;	// 임시 감속 시간
	public static float cfVelocity0PerTime = 0.70f;		// 임시 감속 시간
	public static float cfTimeAdjustValue = 0.6f;		// 타임 가중치
	//-----------------------------------------------------------------------------------------


	//--------------------------------------------------------------------------

	public static float		CalcForce( Vector3 srcPos, Vector3 dstPos, float fDegree, float fMass )
	{
		// 정지마찰력 무시, 질량의 변화 무시, 중력, 공기의 저항 무시
		//
		// Sx = (Vx0)*t
		// Sy = (Vy0)*t - (1/2)g*t*t
		// vx = (S/t) = Vx0
		// vy = ((2*Sy) + (0.5*g*t*t))/t = Vy0
		// vox = v * cos(degree);
		// voy = v * sin(degree);
		// f.Mag() = sqrt(v * v + v * v);
		// x = (vx * t) = Sx
		// y = ((voy * t) + (0.5 * g * t * t)) = Sy
		//

		float fInterval = Vector3.Distance( srcPos, dstPos );			// 거리
		float fRad = fDegree * PhysicsUtil.cfRadian;
		float fSin2 = Mathf.Sin( fRad * 2 );

		// Range formula R = v²·sin(2θ)/g, solved for v. At 45 degrees sin(2θ) is 1, so a distance
		// of 9.81 gives v = 9.81 and force = 9.81 × mass. At 0 or 90 degrees the divisor is zero.
		float fFSQRT = ( PhysicsUtil.cfGravity * fInterval ) / ( fSin2 );
		float fSqrt = Mathf.Sqrt( fFSQRT );

		float fForce = ( fSqrt * fMass );								// 힘

		return fForce;
	}

	//--------------------------------------------------------------------------

	public static float CalcAngle(float fForce,  float fTime)
	{
		float fV = fForce / PhysicsUtil.cfBallMass;
		// Time of flight t = 2·v·sinθ/g, solved for θ; Asin gives NaN when the value goes past 1,
		// meaning the ball is too slow for that time.
		float fRad = Mathf.Asin(0.5f * fTime * PhysicsUtil.cfGravity / fV);			// 아주 약간의 오차가 있음, 보정치
		float fAngle = fRad * PhysicsUtil.cfRad2Angle;

		return fAngle;
	}

	//--------------------------------------------------------------------------

	public static float CalcAngle2(float fForce,  float fTime, float fdist)
	{
		float fV = fForce / PhysicsUtil.cfBallMass;
		// Gives NaN when the distance exceeds the time multiplied by the speed.
		float fRad = Mathf.Asin(fdist / (fTime * fV));
		float fAngle = fRad * PhysicsUtil.cfRad2Angle;

		return fAngle;
	}

	//--------------------------------------------------------------------------

	public	static	float	ConvertForce( float fForce )
	{
		return	PhysicsUtil.cfUnitConvertForce * fForce / PhysicsUtil.cfUnitForce;
	}

	/// <summary>
	/// Projects the player's position onto the ball's direction line and returns that point, plus
	/// the time the ball reaches it through fballTime.
	/// </summary>
	public static		Vector3	GetNearestPosition( BallPhysics3 ball, BALL_PHYSICS_STATUS BPStatus, Vector3 playerPos, out float fballTime )
	{
		Vector3		impactPos	= ball.GetImpactPosition( BPStatus );		//	임팩트위치를 대입
		float		bAngle		= Utility.Vector2Angle( new Vector2( 0.0f, 0.0f ), new Vector2( playerPos.x, playerPos.z ) );
		float		pAngle		= Utility.Vector2Angle( new Vector2( 0.0f, 0.0f ), new Vector2( impactPos.x, impactPos.z ) );
		float		pLength		= Utility.FABS ( bAngle - pAngle );	// 각도의 차이
		float		length		= Vector2.Distance ( Vector2.zero, new Vector2 ( playerPos.x, playerPos.z ) );
		// The player's distance from the origin multiplied by the cosine of the angle gap gives
		// their position along the ball's line.
		float		dist		= Utility.FABS ( length * Mathf.Cos ( pLength * PhysicsUtil.cfRadian ) );

		Vector3		pos			= new Vector3 ( 0.0f, 0.0f, dist );
		
		fballTime				= ball.GetZPosTime ( BPStatus, dist );
		
		// The point is built on the Z axis, then rotated into the ball's heading.
		pos						= ball.GetRotation() * pos;

		return	pos;
	}
	
	//--------------------------------------------------------------------------

	// 공이 지나갈 땅 위의 점 가운데 선수에게 가장 가까운 점과 그때의 시간, 공이 멀어지기만 하면 false
	public static		bool	GetNearestPosition( BallPhysics3 ball, Vector3 playerPos, out Vector3 rPos, out float fballTime )
	{
		fballTime		= 0.0f;
		float fMinDist	= float.MaxValue;
		for ( float fT = 0.0f ; fT <= ball.GetLiveTime() ; fT += 0.02f )
		{
			Vector3 v3Pos	= ball.GetPosition( fT );
			float fDist		= Vector2.Distance( new Vector2( v3Pos.x, v3Pos.z ), new Vector2( playerPos.x, playerPos.z ) );
			if ( fDist < fMinDist )
			{
				fMinDist	= fDist;
				fballTime	= fT;
			}
		}
		rPos			= ball.GetPosition( fballTime );
		rPos.y			= 0.0f;
		return fballTime > 0.0f;
	}

	//--------------------------------------------------------------------------

	public static int MakeLayer( GAMEOBJECT_LAYER eGO1Layer )
	{
		// The layer number must be between 0 and 31, or the bit shift wraps around.
		int LayerMask1 = 1 << (int)eGO1Layer;

		return	LayerMask1;
	}


	//--------------------------------------------------------------------------

	public static int MakeLayer( GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer )
	{
		int LayerMask1 = 1 << (int)eGO1Layer;
		int LayerMask2 = 1 << (int)eGO2Layer;
		int FinalMask = LayerMask1 | LayerMask2;
		
		return	FinalMask;
	}

	//--------------------------------------------------------------------------


	public static int MakeLayer( GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer, GAMEOBJECT_LAYER eGO3Layer )
	{
		int LayerMask1 = 1 << (int)eGO1Layer;
		int LayerMask2 = 1 << (int)eGO2Layer;
		int LayerMask3 = 1 << (int)eGO3Layer;
		int FinalMask = LayerMask1 | LayerMask2 | LayerMask3;
		
		return	FinalMask;
	}

	//--------------------------------------------------------------------------


	public	static	float	CalcThrowAngle( Vector3 srcPos, Vector3 dstPos, float fForce, float fMass )
	{
		//수직축 가속도 z = -gt^2 / (vo*vo)
		//수평축 가속도 x = v0^2 / g * sin0cos0
		//수직축 가속도는 0으로 가정
		//--- 중략 후 정리
		//z = g*l / (v*v) * 두더각의 1/2
		//--- 중략 후 정리
		//sin0 = z*(v*v) / (g*l)	== 투구 가능한 변위 0는 90도 각도를 의미 하기 때문에 sin0 = 1, z의 최대 범위 = (g*l) / (v*v)

		//여기서 구해지는 각도는 평행으로 날았다가 착지시 갈라지는 각도(즉, 구간별 나누어져 있는 매 0.3초 직선 스플라인 각도)

		float	fAngle			= 0.0f;

		float	fL				= Vector3.Distance ( srcPos, dstPos );					// 거리
		
		float	fVel			= fForce / fMass;
		float	fVelSQ			= fVel * fVel;

		float	value			= ( PhysicsUtil.cfGravity * fL ) / fVelSQ;
		float	value2			= value * 0.5f;
		// Asin of g·L/(2v²); a throw out of reach gives NaN, and the limit check below catches
		// that.
		float	fRad			= Mathf.Asin ( value2 );
		
		fAngle					= fRad / PhysicsUtil.cfRadian;

		AIConstantsDataReader		ac		= GlobalData.GetLevelManager().m_AIConstantsData;

		// The limit comes from the AI constants data, and it is also used as the fallback angle
		// when the result is NaN.
		if ( float.IsNaN ( fAngle ) || ac.GetData ( AI_CONSTATNTS.eAIC_THROWANGLELIMIT ) < fAngle )					// stackoverflow.com 에서 받아옴
		{
			fAngle				= ac.GetData ( AI_CONSTATNTS.eAIC_THROWANGLELIMIT );
		}

		return fAngle;
	}

	//--------------------------------------------------------------------------


	public	static	float	XZNormalAngle ( Vector3 v3Pos1, Vector3 v3Pos2 )
	{
		// Atan2(dx, dz) measures the angle from +Z toward +X, which matches Unity's Y rotation;
		// AngleToXZNormal reverses it.
		float	fSin	= Mathf.Atan2 ( v3Pos2.x - v3Pos1.x, v3Pos2.z - v3Pos1.z );

		return	fSin * PhysicsUtil.cfRad2Angle;
	}

	//--------------------------------------------------------------------------

	public	static	Vector3	AngleToXZNormal ( float fAngle )
	{
		// angle to radian
		float	fSin	= Mathf.Sin ( fAngle * PhysicsUtil.cfRadian );
		float	fCos	= Mathf.Cos ( fAngle * PhysicsUtil.cfRadian );

		return new Vector3 ( fSin, 0.0f, fCos );
	}

	//--------------------------------------------------------------------------

	public	static	float	CalcDgreeDiff ( Quaternion qStart, Quaternion qEnd )
	{
		float		fStart		= qStart.eulerAngles.y;
		float		fFinal		= qEnd.eulerAngles.y;
		
		// The raw difference does not wrap; for example, 350 and 10 give 340, not 20.
		float		fDiff		= Utility.FABS ( fStart - fFinal );
		
		return		fDiff;
	}

	//--------------------------------------------------------------------------
	
	public	static	Vector3	CalcMidRotPosition ( Quaternion qStart, Quaternion qEnd, bool bLeft )
	{
		float		fStart		= qStart.eulerAngles.y;
		float		fFinal		= qEnd.eulerAngles.y;
		
		float		fMinA		= 0.0f;
		float		fMaxA		= 0.0f;
		
		if ( fStart < fFinal )
		{
			fMinA				= fStart;
			fMaxA				= fFinal;
		} else
		{
			// When the start is past the end, the end is moved up by 360 so the span stays
			// positive across the wrap.
			fMinA				= fStart;
			fMaxA				= fFinal + 360.0f;
		}
		
		float		fAng1 		= ( fMaxA - fMinA ) * 0.5f;		//	값

		if ( bLeft )
		{
			fFinal	= fMinA	+ fAng1;
		} else
		{
			float		fAng2 = Utility.FABS ( fMinA - fMaxA );
			// For the right side, when the span is 120 degrees or more the midpoint is flipped to
			// the opposite side.
			if ( fAng2 < 120.0f )
			{
				fFinal	= fMinA + fAng1;
			} else
			{
				fFinal	= fMinA + fAng1 + 180.0f;
			}
		}
		
		Vector3		vOffset	= new Vector3 ( 0.0f, 0.0f, 1.0f );
		Vector3		vResult	= Quaternion.Euler ( 0.0f, fFinal, 0.0f ) * vOffset;

		return	vResult;
	}

	//--------------------------------------------------------------------------
} // end PhysicsUtil
